using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class FormPopup2 : Form
	{
		//コンストラクタ
		public FormPopup2()
		{
			InitializeComponent();
		}
	}
}

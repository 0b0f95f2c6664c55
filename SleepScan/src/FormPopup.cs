/*
 * Creates the one-button message popup from its designer-built controls.
 */
using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class FormPopup : Form
	{
		//コンストラクタ
		public FormPopup()
		{
			InitializeComponent();
		}
	}
}

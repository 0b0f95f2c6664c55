using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class UpdateForm : Form
	{
		//コンストラクタ
		public UpdateForm()
		{
			InitializeComponent();
		}

		#region 画面遷移系

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion
	}
}

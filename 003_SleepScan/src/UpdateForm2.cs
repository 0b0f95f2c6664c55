using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class UpdateForm2 : Form
	{
		#region メンバ変数

		//新しい解析方法を使用する場合はtrue
		public bool isFirst = false;

		#endregion

		//コンストラクタ
		public UpdateForm2()
		{
			InitializeComponent();
		}

		#region 画面遷移系

		private void btnYes_Click(object sender, EventArgs e)
		{
			this.isFirst = true;
			this.Close();
		}

		private void btnNo_Click(object sender, EventArgs e)
		{
			this.isFirst = false;
			this.Close();
		}

		#endregion
	}
}

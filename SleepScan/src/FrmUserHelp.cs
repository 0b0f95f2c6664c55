/*
 * Shows a fixed help dialog for one registration option, with the topic chosen by the index passed
 * to the constructor. The close control is a Label that swaps its image and text colour on mouse
 * events to look like a button, and a click closes the form.
 */
using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class FrmUserHelp : Form
	{
		#region メンバ変数

		//操作説明情報コントロール
		private ControlNewLoginHelpInfo ctl_loginHelpInfo = new ControlNewLoginHelpInfo();

		#endregion

		//コンストラクタ
		public FrmUserHelp(int index)
		{
			// Index 0 to 3 picks the topic InitializeComponent lays out; any other index leaves
			// the "Text" title and empty help labels.
			InitializeComponent(index);
		}

		#region ラベル枠画像変更

		private void btnClose_MouseEnter(object sender, EventArgs e)
		{
			this.btnClose.Image = global::SleepScan.Properties.Resources.btn_Close_on;
			this.btnClose.ForeColor = System.Drawing.Color.White;
		}

		private void btnClose_MouseLeave(object sender, EventArgs e)
		{
			this.btnClose.Image = global::SleepScan.Properties.Resources.btn_Close;
			this.btnClose.ForeColor = System.Drawing.Color.White;
		}

		private void btnClose_MouseDown(object sender, MouseEventArgs e)
		{
			this.btnClose.Image = global::SleepScan.Properties.Resources.btn_Close_clk;
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(180, 97, 0);
		}

		/// <summary>
		/// Releasing restores the normal image, not the hover one, even while the pointer is still
		/// over the control.
		/// </summary>
		private void btnClose_MouseUp(object sender, MouseEventArgs e)
		{
			this.btnClose.Image = global::SleepScan.Properties.Resources.btn_Close;
			this.btnClose.ForeColor = System.Drawing.Color.White;
		}


		#endregion

		#region 画面遷移系

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion
	}
}

/*
 * Displays three advice titles and notes taken from a SleepData. The caller must set the data
 * field after construction and before showing the form, because the Load handler reads it only
 * once. The close label acts as a button by swapping images and colours on mouse events, and a
 * click closes the form.
 */
using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class FrmSleepAdvice : Form
	{
		#region メンバ変数

		//表示する睡眠データ（アドバイスのタイトルと内容）
		internal SleepData data;

		#endregion

		//コンストラクタ
		public FrmSleepAdvice()
		{
			InitializeComponent();
		}

		#region アドバイス表示

		/// <summary>
		/// With no data the labels stay as laid out. Otherwise adviceTitle and adviceNote must each
		/// hold at least three entries, or the indexing below fails while the form loads.
		/// </summary>
		private void FrmSleepAdvice_Load(object sender, EventArgs e)
		{
			if (data == null) { return; }

			this.lblAdviceTitle1.Text = data.adviceTitle[0];
			this.lblAdviceTitle2.Text = data.adviceTitle[1];
			this.lblAdviceTitle3.Text = data.adviceTitle[2];
			this.lblAdviceNote1.Text = data.adviceNote[0];
			this.lblAdviceNote2.Text = data.adviceNote[1];
			this.lblAdviceNote3.Text = data.adviceNote[2];
		}

		#endregion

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

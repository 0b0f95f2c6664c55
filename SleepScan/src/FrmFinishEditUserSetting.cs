/*
 * Shows a read-only summary of a user's edited settings. The constructor fills the ID, gender,
 * birth date and password labels from the UserData it is given. The close label acts as a button
 * by swapping its image and text colour on mouse enter, leave, down and up, and a click closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace SleepScan
{
	public partial class FrmFinishEditUserSetting : Form
	{
		//コンストラクタ
		public FrmFinishEditUserSetting(UserData user)
		{
			InitializeComponent();

			//ユーザ詳細
			this.lblID.Text = "　　　I　D：" + user.name;

			this.lblGender.Text = "　性　　別：";
			// Any sex value other than exactly "woman", including null or an unexpected string, is
			// shown as male.
			if (user.sex == "woman")
			{
				this.lblGender.Text += "女性";
			}
			else
			{
				this.lblGender.Text += "男性";
			}

			this.lblDate.Text = "　生年月日：" + user.birth.ToString("yyyy年MM月dd日");

			// The password text is never shown: a null or empty one leaves the field blank, and
			// any other gets a fixed row of dots whose count does not depend on its length.
			if (String.IsNullOrEmpty(user.pass))
			{
				this.lblPassword.Text = "パスワード：";
			}
			else
			{
				this.lblPassword.Text = "パスワード：●●●●●●●●●●●●";
			}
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

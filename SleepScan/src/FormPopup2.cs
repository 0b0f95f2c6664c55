/*
 * Extends the OK popup with a Cancel button bound to Esc, placed beside OK after the base
 * constructor has already built the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SleepScan
{
	// メッセージ画面（OK・キャンセル）：FormPopupにキャンセルボタンを加える
	public class FormPopup2 : FormPopup
	{
		//キャンセルボタン
		protected Button btnCancel;

		//コンストラクタ
		public FormPopup2()
		{
			this.SuspendLayout();
			this.btnCancel = new Button();
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = this.btnOK.Font;
			// With OK at x 160 and width 100, Cancel starts at 260 + 20 = 280; both then shift
			// left 60, giving 100 and 220, a 20-pixel gap centred in the 420-wide form.
			this.btnCancel.Location = new Point(this.btnOK.Right + this.btnOK.Width / 5, this.btnOK.Top);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = this.btnOK.Size;
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnOK.Left -= this.btnOK.Width * 3 / 5;
			this.btnCancel.Left -= this.btnOK.Width * 3 / 5;
			this.Controls.Add(this.btnCancel);
			//Escキーの割り当て
			this.CancelButton = this.btnCancel;
			this.Name = "FormPopup2";
			this.ResumeLayout(false);
		}
	}
}

/*
 * Reuses the FormPopup2 layout as a yes/no choice, relabelling its buttons and reporting the
 * answer in useNewAnalysis.
 */
using System;
using System.Windows.Forms;

namespace SleepScan
{
	// 解析方法選択画面（初回起動時）
	public class UpdateForm2 : FormPopup2
	{
		#region メンバ変数

		//新しい解析方法を使用する場合はtrue
		public bool useNewAnalysis = false;

		#endregion

		//コンストラクタ
		public UpdateForm2()
		{
			this.Name = "UpdateForm2";
			this.label1.Text = "睡眠データの解析方法が新しくなりました。\r\n新しい解析方法を使用しますか？\r\n\r\n※「いいえ」を選んだ場合は、従来の解析方法で解析します。";
			this.btnOK.Text = "はい";
			this.btnCancel.Text = "いいえ";
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Only a DialogResult of OK counts as yes; closing the form any other way leaves the
			// field false.
			this.useNewAnalysis = (this.DialogResult == DialogResult.OK);
			base.OnFormClosed(e);
		}
	}
}

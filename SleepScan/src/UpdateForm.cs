/*
 * Reuses the FormPopup layout as a notice, replacing only its form name, message text and start
 * position.
 */
using System;
using System.Windows.Forms;

namespace SleepScan
{
	// 説明画面（解析方法が新しくなっていない間、起動毎に表示）
	public class UpdateForm : FormPopup
	{
		//コンストラクタ
		public UpdateForm()
		{
			this.Name = "UpdateForm";
			this.label1.Text = "このソフトウェアは、従来の解析方法で睡眠データを解析します。\r\n\r\n新しい解析方法とは解析結果が異なる場合がありますので、ご了承ください。";
			this.StartPosition = FormStartPosition.CenterScreen;
		}
	}
}

/*
 * Builds the sleep-stage result screen on the main form and redraws its chart when the horizontal
 * scroll bar is released. InitializeSutenji makes sure a current sleep record is selected and
 * creates fresh labels, a calendar, day and zoom buttons and a scroll bar. It fills the text
 * labels from that record and works out how many whole hours the chart spans, with start, middle
 * and end axis labels. It then attaches everything to a base picture box and draws the stage chart
 * onto that box's image through stage_g. The two methods share current_sleep_data, defHour,
 * NowHour and stage_g. defHour is recorded only on a call with displayhour 0, so that full-span
 * call must come before any zoomed call for the scroll bar to be sized from it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Management;
using System.Windows.Forms;
using MyCalendar;
using MyCheckBox;
using MyProgressBar;
using MyRadio;

namespace SleepScan
{
    /// <summary>
    /// 睡眠ステージ画面を表示します。
    /// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// 睡眠ステージ画面を表示します。
		/// </summary>
        /// <param name="displayhour">ステージを描写する時間（時間単位）ズームイン用</param>
        private void InitializeSutenji(int displayhour)
		{
            // The screen id is recorded before InitScene and InitializeMenu run, so the id already
            // names this screen while they run.
            this.currentgamen_id = GAMENID.MENU_SUTENJI;
            InitScene();
			InitializeMenu("結果表示 > 睡眠ステージ");

            // 日付をいじっていると睡眠データが読めないのでここで再取得
            if (this.current_sleep_data == null && 0 < this.sleep.sleep_data.Count)
            {
                // FindLastIndex with a non-null test picks the newest stored record, skipping
                // trailing null slots. The index and the record are both kept so the selected
                // position and the data stay paired. The Count check skips this when the list is
                // empty.
                this.current_sleep_index = this.sleep.sleep_data.FindLastIndex(p => p != null);
                this.current_sleep_data = this.sleep.sleep_data[this.current_sleep_index];
            }

			// 結果表示（睡眠ステージ画面)で使用するものを宣言
            ctl_kekka.printDialog1 = new PrintDialog();
            // Every control on this screen is created anew on each call, including zoom redraws.
            // Earlier instances are dropped when the form's controls are cleared further down.
            ctl_kekka.pictureBoxBase = new PictureBox();
            ctl_kekka.userControl = new MyCalendar.UserControl1("sutenji");
            ctl_kekka.labelHiduke = new Label();
            ctl_kekka.labelSokuteiKaisi = new Label();
            ctl_kekka.labelSokuteiKaisi_data = new Label();
            ctl_kekka.labelSokuteiSyuuryou = new Label();
            ctl_kekka.labelSokuteiSyuuryou_data = new Label();
            ctl_kekka.labelSuiminJikan = new Label();
            ctl_kekka.labelSuiminJikan_data = new Label();
            ctl_kekka.labelSuiminTensuu_ten = new Label();
            ctl_kekka.labelGurafuKaishi = new Label();
            ctl_kekka.labelGurafuCenter = new Label();
            ctl_kekka.labelGurafuSyuuryou = new Label();
            ctl_kekka.picBoxMae = new Label();
            ctl_kekka.picBoxTugi = new Label();
            ctl_kekka.labelMisuiminJikan = new Label();
            ctl_kekka.labelMisuiminJikan_data = new Label();
            ctl_kekka.labelWakingup = new Label();
            ctl_kekka.labelWakingup_data = new Label();
            ctl_kekka.labelWakingup_rate = new Label();
            ctl_kekka.labelREM = new Label();
            ctl_kekka.labelREM_data = new Label();
            ctl_kekka.labelREM_rate = new Label();
            ctl_kekka.labelLightSleep = new Label();
            ctl_kekka.labelLightSleep_data = new Label();
            ctl_kekka.labelLightSleep_rate = new Label();
            ctl_kekka.labelDeepSleep = new Label();
            ctl_kekka.labelDeepSleep_data = new Label();
            ctl_kekka.labelDeepSleep_rate = new Label();
            ctl_kekka.labelWakingup_chart = new Label();
            ctl_kekka.labelREM_chart = new Label();
            ctl_kekka.labelLightSleep_chart = new Label();
            ctl_kekka.labelDeepSleep_chart = new Label();
            ctl_kekka.btnZoom = new Label();
            ctl_kekka.btnZoomin = new Label();
            ctl_kekka.btnZoomReset = new Label();
            // The scroll bar sits under the chart area, x 120 to 700, and starts hidden. It is
            // made visible further down only when a zoomed hour count is smaller than the stored
            // full span.
            ctl_kekka.bar = new HScrollBar();
            ctl_kekka.bar.Location = new Point(120, 260);
            ctl_kekka.bar.Width = 580;
            ctl_kekka.bar.Minimum = 0;
            ctl_kekka.bar.Visible = false;
            ctl_kekka.bar.Scroll += new ScrollEventHandler(bar_Scroll);

			// サスペンド。レイアウト計算停止。
			this.SuspendLayout();

			// 共通部品
            ctl_Common.lblTabTitle.Text = "睡眠ステージ";

            // The label rows use font12B. The font is switched to font15B for the chart row
            // captions and back to font12B for the zoom buttons.
            Font font = font12B;
            int tempposx = 0;
            int tempposy = 0;
            int addposy = 0;

			// 全体背景
            SetPictureBox(ctl_kekka.pictureBoxBase, 
                "kekka_base",                          // 画像連続再生用の名前
                "kekka_base",                          // イメージファイルの名前
                0, 38, 1024, 562, false);

            // カレンダーデフォルト設定
            DateTime dt = System.DateTime.Now;
            // The calendar month and the date label both use dt. A record starting before 13:00 is
            // shifted back one day, so a measurement starting 02:30 on the 3rd shows the 2nd, the
            // evening the night began. With no record, dt stays at the current date.
            if (current_sleep_data != null)
            {
                DateTime temp = current_sleep_data.A01;
                if (temp.Hour < 13) temp = temp.AddDays(-1);
                dt = temp;
            }
            SetCalendar(ctl_kekka.userControl, 
                735, 56, dt.Year, dt.Month);

            // 日付
            if (current_sleep_data != null)
            {
                // The date heading is configured only when a record exists. It is also attached to
                // the base only in that case.
                SetLabel(ctl_kekka.labelHiduke,
                    "hiduke",
                    dt.ToString("yyyy年MM月dd日(ddd)"),
                    font13B,
                    grey89Color, 
                    90, 65);
            }

            // Previous-day button at x 32 and next-day button at x 307, both 49×25. They share the
            // same hover and press handlers as the other image buttons; only the click handler
            // differs.
            SetLabel2(ctl_kekka.picBoxMae,
                "btn_day",
                "btn_day",
                "  前日",
                font10B,
                grey89Color,
                32, 60, 49, 25,
                new System.EventHandler(kekka_mae_Click),
                new System.EventHandler(label_MouseEnter),
                new System.EventHandler(label_MouseLeave),
                new System.EventHandler(label_MouseDown),
                new System.EventHandler(label_MouseUp));

            SetLabel2(ctl_kekka.picBoxTugi,
                "btn_backday",
                "btn_backday",
                "次日  ",
                font10B,
                grey89Color,
                307, 60, 49, 25,
                new System.EventHandler(kekka_tughi_Click),
                new System.EventHandler(label_MouseEnter),
                new System.EventHandler(label_MouseLeave),
                new System.EventHandler(label_MouseDown),
                new System.EventHandler(label_MouseUp));

            // The four summary rows start at y 110 and step 34 pixels: 110, 144, 178, 212. The
            // same y values are reused for the value columns so each value lines up with its
            // caption.
            tempposx = 26;
            tempposy = 110;
            addposy = 34;

            SetLabel(ctl_kekka.labelSokuteiKaisi,                   // インスタンス
                "",                                                 // 画像名称
                "測定開始",                                         // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy);                                // ロケーション

            SetLabel(ctl_kekka.labelSokuteiSyuuryou,                // インスタンス
                "",                                                 // 画像名称
                "測定終了",                                         // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy);                      // ロケーション

            SetLabel(ctl_kekka.labelSuiminJikan,                    // インスタンス
                "",                                                 // 画像名称
                "睡眠時間",                                         // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy * 2);                  // ロケーション

            SetLabel(ctl_kekka.labelMisuiminJikan,                  // インスタンス
                "",                                                 // 画像名称
                "実睡眠時間",                                       // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                        // ラベルの文字色
                tempposx, tempposy + addposy * 3);                  // ロケーション

            // The stage captions form a second column at x 388 on the same four rows as the
            // measurement captions.
            tempposx = 388;

            SetLabel(ctl_kekka.labelWakingup,                       // インスタンス
                "",                                                 // 画像名称
                "覚　醒",                                           // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy);                                // ロケーション

            SetLabel(ctl_kekka.labelREM,                            // インスタンス
                "",                                                 // 画像名称
                "R E M",                                            // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy);                      // ロケーション

            SetLabel(ctl_kekka.labelLightSleep,                     // インスタンス
                "",                                                 // 画像名称
                "浅睡眠",                                           // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy * 2);                  // ロケーション

            SetLabel(ctl_kekka.labelDeepSleep,                      // インスタンス
                "",                                                 // 画像名称
                "深睡眠",                                           // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy * 3);                  // ロケーション

            // UIへのデータ表示
            if (current_sleep_data != null)
            {
                // Measurement values go at x 148, to the right of the captions placed at x 26.
                tempposx = 148;

                // 睡眠始終日時
                string temp11 = string.Format("{0}{1:00}:{2:00}",
                    current_sleep_data.A01.ToString("MM月dd日　　     "),
                    current_sleep_data.A01.Hour,
                    current_sleep_data.A01.Minute);

                string temp12 = string.Format("{0}{1:00}:{2:00}",
                    current_sleep_data.A02.ToString("MM月dd日　　     "),
                    current_sleep_data.A02.Hour,
                    current_sleep_data.A02.Minute);

                // 睡眠時間
                string temp13 = Common.GetTime(current_sleep_data.C03);

                // 実睡眠時間
                string temp14 = Common.GetTime(current_sleep_data.C04);

                SetLabel(ctl_kekka.labelSokuteiKaisi_data,          // インスタンス
                    "",                                             // 画像名称
                    temp11,                                         // ラベルの名称
                    font,                                           // 使用するフォント
                    grey89Color,                                    // ラベルの文字色
                    tempposx, tempposy);                            // ロケーション

                SetLabel(ctl_kekka.labelSokuteiSyuuryou_data,       // インスタンス
                    "",                                             // 画像名称
                    temp12,                                         // ラベルの名称
                    font,                                           // 使用するフォント
                    grey89Color,                                    // ラベルの文字色
                    tempposx, tempposy + addposy);                  // ロケーション

                SetLabel(ctl_kekka.labelSuiminJikan_data,           // インスタンス
                    "",                                             // 画像名称
                    temp13,                                         // ラベルの名称
                    font,                                           // 使用するフォント
                    grey89Color,                                    // ラベルの文字色
                    tempposx, tempposy + addposy * 2);              // ロケーション

                SetLabel(ctl_kekka.labelMisuiminJikan_data,         // インスタンス
                    "",                                             // 画像名称
                    temp14,                                         // ラベルの名称
                    font,                                           // 使用するフォント
                    grey89Color,                                    // ラベルの文字色
                    tempposx, tempposy + addposy * 3);              // ロケーション

                // Stage durations go in a column at x 460. Wake uses D01, REM D03, light sleep D05
                // and deep sleep D07.
                tempposx = 460;

                // 覚醒データ
                string temp21 = Common.GetTime(current_sleep_data.D01);             // 時間
                string temp22 = Common.GetTime(current_sleep_data.D03);             // 時間
                string temp23 = Common.GetTime(current_sleep_data.D05);             // 時間
                string temp24 = Common.GetTime(current_sleep_data.D07);             // 時間

                SetLabel(ctl_kekka.labelWakingup_data,          // インスタンス
                    "",                                         // 画像名称
                    temp21,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy);                        // ロケーション

                SetLabel(ctl_kekka.labelREM_data,               // インスタンス
                    "",                                         // 画像名称
                    temp22,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy + addposy);              // ロケーション

                SetLabel(ctl_kekka.labelLightSleep_data,        // インスタンス
                    "",                                         // 画像名称
                    temp23,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy + addposy * 2);          // ロケーション

                SetLabel(ctl_kekka.labelDeepSleep_data,         // インスタンス
                    "",                                         // 画像名称
                    temp24,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy + addposy * 3);          // ロケーション

                // The four duration labels are passed TopRight and 160 so they share one alignment
                // and width.
                Common.SetLabelAlign(ctl_kekka.labelWakingup_data, System.Drawing.ContentAlignment.TopRight, 160);
                Common.SetLabelAlign(ctl_kekka.labelREM_data, System.Drawing.ContentAlignment.TopRight, 160);
                Common.SetLabelAlign(ctl_kekka.labelLightSleep_data, System.Drawing.ContentAlignment.TopRight, 160);
                Common.SetLabelAlign(ctl_kekka.labelDeepSleep_data, System.Drawing.ContentAlignment.TopRight, 160);

                tempposx = 630;

                // 覚醒データ
                string temp31 = String.Format("{0}%", current_sleep_data.D02);
                string temp32 = String.Format("{0}%", current_sleep_data.D04);
                string temp33 = String.Format("{0}%", current_sleep_data.D06);
                string temp34 = String.Format("{0}%", current_sleep_data.D08);

                SetLabel(ctl_kekka.labelWakingup_rate,          // インスタンス
                    "",                                         // 画像名称
                    temp31,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy);                        // ロケーション

                SetLabel(ctl_kekka.labelREM_rate,               // インスタンス
                    "",                                         // 画像名称
                    temp32,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy + addposy);              // ロケーション

                SetLabel(ctl_kekka.labelLightSleep_rate,        // インスタンス
                    "",                                         // 画像名称
                    temp33,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy + addposy * 2);          // ロケーション

                SetLabel(ctl_kekka.labelDeepSleep_rate,         // インスタンス
                    "",                                         // 画像名称
                    temp34,                                     // ラベルの名称
                    font,                                       // 使用するフォント
                    grey89Color,                                // ラベルの文字色
                    tempposx, tempposy + addposy * 3);          // ロケーション

                // The percentage labels get the same TopRight treatment as the durations, with 80
                // instead of 160.
                Common.SetLabelAlign(ctl_kekka.labelWakingup_rate, System.Drawing.ContentAlignment.TopRight, 80);
                Common.SetLabelAlign(ctl_kekka.labelREM_rate, System.Drawing.ContentAlignment.TopRight, 80);
                Common.SetLabelAlign(ctl_kekka.labelLightSleep_rate, System.Drawing.ContentAlignment.TopRight, 80);
                Common.SetLabelAlign(ctl_kekka.labelDeepSleep_rate, System.Drawing.ContentAlignment.TopRight, 80);
            }

            // Chart row captions sit at x 26 from y 284, stepping 62 pixels: 284, 346, 408, 470.
            // This stacks one caption per stage band beside the chart drawn from y 295.
            font = font15B;
            tempposx = 26;
            tempposy = 284;
            addposy = 62;

            SetLabel(ctl_kekka.labelWakingup_chart,                 // インスタンス
                "",                                                 // 画像名称
                "覚　醒",                                           // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy);                                // ロケーション

            SetLabel(ctl_kekka.labelREM_chart,                      // インスタンス
                "",                                                 // 画像名称
                "R E M",                                            // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy);                      // ロケーション

            SetLabel(ctl_kekka.labelLightSleep_chart,               // インスタンス
                "",                                                 // 画像名称
                "浅睡眠",                                           // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy * 2);                  // ロケーション

            SetLabel(ctl_kekka.labelDeepSleep_chart,                // インスタンス
                "",                                                 // 画像名称
                "深睡眠",                                           // ラベルの名称
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                tempposx, tempposy + addposy * 3);                  // ロケーション

            // ズームボタン
            font = font12B;
            // All three zoom buttons sit on y 508. The "－" button is stored in btnZoomin and wired
            // to ZoomOut_Click at x 773. 全体表示 is at x 810 and resets the zoom. The "＋" button is
            // stored in btnZoom and wired to ZoomIn_Click at x 931.
            tempposy = 508;
            SetLabel2(ctl_kekka.btnZoom,                     // インスタンス
                "btn_ChangeSpan",                                       // 画像の名前
                "btn_ChangeSpan",                                       // 画像の名前
                "＋",                                               // ラベルの名前
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                931, tempposy, 29, 29,                              // ロケーション
                new System.EventHandler(ZoomIn_Click),                // クリックイベント
                new System.EventHandler(label_MouseEnter),          // マウスドラッグイベント
                new System.EventHandler(label_MouseLeave),          // マウスドラッグイベント
                new System.EventHandler(label_MouseDown),           // マウスドラッグイベント
                new System.EventHandler(label_MouseUp));            // マウスドラッグイベント

            SetLabel2(ctl_kekka.btnZoomin,                     // インスタンス
                "btn_ChangeSpan",                                       // 画像の名前
                "btn_ChangeSpan",                                       // 画像の名前
                "－",                                               // ラベルの名前
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                773, tempposy, 29, 29,                              // ロケーション
                new System.EventHandler(ZoomOut_Click),                // クリックイベント
                new System.EventHandler(label_MouseEnter),          // マウスドラッグイベント
                new System.EventHandler(label_MouseLeave),          // マウスドラッグイベント
                new System.EventHandler(label_MouseDown),           // マウスドラッグイベント
                new System.EventHandler(label_MouseUp));            // マウスドラッグイベント

            SetLabel2(ctl_kekka.btnZoomReset,                // インスタンス
                "btn_DispAll",                                          // 画像の名前
                "btn_DispAll",                                          // 画像の名前
                "全体表示",                                         // ラベルの名前
                font,                                               // 使用するフォント
                grey89Color,                                           // ラベルの文字色
                810, tempposy, 113, 29,                             // ロケーション
                new System.EventHandler(ZoomReset_Click),           // クリックイベント
                new System.EventHandler(label_MouseEnter),          // マウスドラッグイベント
                new System.EventHandler(label_MouseLeave),          // マウスドラッグイベント
                new System.EventHandler(label_MouseDown),           // マウスドラッグイベント
                new System.EventHandler(label_MouseUp));            // マウスドラッグイベント

            // 睡眠ステージグラフ
            int hour = 0;
            if (current_sleep_data != null)
            {
                //横軸
                tempposx = 100;
                // The axis labels sit on y 520 at x 100, 393 and 686. The step of 293 is half of
                // the chart width 586 passed to DrawStage, so the middle label falls at the
                // chart's centre.
                tempposy = 520;
                addposy = 293;
                // The start label shows only the start hour with literal minutes "00". The chart's
                // left edge is the start time truncated to a whole hour.
                string temp = String.Format("{0:00}:{1:00}", current_sleep_data.A01.Hour, "00");
                SetLabel(ctl_kekka.labelGurafuKaishi,                //データを割り当てるためのインスタンス
                    "",                                         //画像名称
                    temp,                                       //ラベルの名称
                    fontMUG12,                                  //使用するフォント
                    grey89Color,                                      //ラベルの文字色
                    tempposx, tempposy);                        //ロケーション

                // hour becomes the number of whole clock hours from the start hour, truncated, to
                // the end time rounded up to a full hour. Both on the hour: 23:00 to 07:00 gives
                // 8. End minute at or past the start minute: 23:15 to 06:40 is 7h25m, plus 1, so
                // 8. End exactly on the hour: 23:40 to 07:00 is 7h20m, plus 1, so 8. Otherwise:
                // 23:40 to 06:10 is 6h30m, plus 2, so 8. Each case spans 23:00 to 07:00.
                System.TimeSpan spnTime = current_sleep_data.A02.Subtract(current_sleep_data.A01);
                if ((current_sleep_data.A02.Minute == 0 && current_sleep_data.A01.Minute == 0 && current_sleep_data.A02.Second == 0))
                {
                    hour = spnTime.Hours;
                }
                else if (current_sleep_data.A02.Minute >= current_sleep_data.A01.Minute)
                    hour = (spnTime.Hours) + 1;
                else if (current_sleep_data.A02.Minute == 0 && current_sleep_data.A02.Second == 0)
                    hour = (spnTime.Hours) + 1;
                else
                    hour = (spnTime.Hours) + 2;

                // TimeSpan.Hours excludes whole days, so each full day in the span is added back
                // as 24 hours.
                if(spnTime.Days > 0)
                {
                    hour += (spnTime.Days * 24);
                }

                //範囲外を選択した場合にも、00分スタートの時刻が取れるようにする
                DateTime start = System.DateTime.Parse(current_sleep_data.A01.ToString("yyyy-MM-dd HH:00:00"));
                DateTime hanbun = start.AddMinutes(((double)hour / 2) * 60);

                String temp1 = String.Format("{0:00}:{1:00}", hanbun.Hour, hanbun.Minute);
                // The three axis labels are always computed from the full span hour, not from
                // displayhour. They therefore show the full range even on a zoomed call.
                SetLabel(ctl_kekka.labelGurafuCenter,                //データを割り当てるためのインスタンス
                    "",                                           //画像名称
                    temp1,                                         //ラベルの名称
                    fontMUG12,                                      //使用するフォント
                    grey89Color,                                         //ラベルの文字色
                    tempposx + addposy, tempposy);                             //ロケーション
                String temp2;
                DateTime end;

                // The end label rounds the end time up to the next whole hour unless it is already
                // exactly on the hour. 06:40 gives 07:00, and 07:00:00 stays 07:00. Only the hour
                // is printed, followed by "00".
                if (current_sleep_data.A02.Minute == 0 && current_sleep_data.A02.Second == 0)
                {
                    end = current_sleep_data.A02.AddHours(0);
                }
                else
                {
                    end = current_sleep_data.A02.AddHours(1);
                }
                temp2 = String.Format("{0:00}:{1:00}", end.Hour, "00");
                SetLabel(ctl_kekka.labelGurafuSyuuryou,                 //データを割り当てるためのインスタンス
                    "",
                    temp2,
                    fontMUG12,
                    grey89Color,
                    tempposx + (addposy*2), tempposy);
            }
            // 子コンポーネントをフォームに追加。
            this.AutoScaleDimensions = new SizeF(6, 12);
            this.AutoScaleMode = AutoScaleMode.Font;
            // All controls of the previous screen are removed before the menu and this screen's
            // base picture box are added back. Every other control of this screen is then placed
            // inside the base rather than on the form.
            this.Controls.Clear();
            AddMenu();
            this.Controls.Add(ctl_kekka.pictureBoxBase);
            // The tab title is added as a child of the base picture box so it is shown over the
            // background image.
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_Common.lblTabTitle);

            // The btnDataExist button is attached only while IsHaveNoAnalysisFile is true.
            if(this.IsHaveNoAnalysisFile)
            {
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_Common.btnDataExist);
            }
            
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelSokuteiKaisi);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelSokuteiSyuuryou);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelSuiminJikan);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelMisuiminJikan);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.picBoxMae);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.picBoxTugi);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.userControl);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelWakingup);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelREM);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelLightSleep);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelDeepSleep);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelWakingup_chart);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelREM_chart);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelLightSleep_chart);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelDeepSleep_chart);
            // Labels that carry record values, and the axis labels, are attached only when a
            // record exists. Without one they are created and configured in part but never shown.
            if (current_sleep_data != null)
            {
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelHiduke);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelSokuteiKaisi_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelSokuteiSyuuryou_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelSuiminJikan_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelMisuiminJikan_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelGurafuKaishi);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelGurafuCenter);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelGurafuSyuuryou);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelMisuiminJikan);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelMisuiminJikan_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelWakingup_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelWakingup_rate);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelREM_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelREM_rate);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelLightSleep_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelLightSleep_rate);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelDeepSleep_data);
                ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.labelDeepSleep_rate);
            }
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.btnZoom);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.btnZoomin);
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.btnZoomReset);
            // The scroll bar is attached in every case, but stays hidden unless the zoom check
            // below makes it visible.
            ctl_kekka.pictureBoxBase.Controls.Add(ctl_kekka.bar);

            // レイアウト計算再開
            this.ResumeLayout(false);
            this.PerformLayout();

            // The chart is drawn only when there is at least one stored record. stage_g is taken
            // from the image that SetPictureBox gave the base, so that call must come before this
            // one.
            if (0 < this.sleep.sleep_data.Count)
            {
                this.stage_g = Graphics.FromImage(ctl_kekka.pictureBoxBase.Image);

                // A nonzero displayhour is a zoomed view and replaces the computed span. A zero
                // displayhour is the full view, and its span is stored in defHour as the reference
                // for later zoom calls.
                if (displayhour != 0)
                {
                    hour = displayhour;
                }
                else
                {
                    this.defHour = hour;
                }

                // NowHour keeps the hour count actually drawn so bar_Scroll can redraw with the
                // same span.
                this.NowHour = hour;

                // The bar is shown only when the drawn span is shorter than the full span. With
                // Maximum defHour − 1 and LargeChange hour, the bar's value can reach defHour −
                // hour. For example, full 8 and zoomed 4 gives positions 0 to 4, one per hour.
                if (this.defHour > hour)
                {
                    ctl_kekka.bar.Visible = true;
                    ctl_kekka.bar.Maximum = this.defHour - 1;
                    ctl_kekka.bar.LargeChange = hour;
                    ctl_kekka.bar.SmallChange = 1;
                }
                else
                {
                    ctl_kekka.bar.Visible = false;
                }

                // The chart rectangle is 120, 295, 586 by 186, below the row captions and above
                // the axis labels. bar_Scroll repeats these exact arguments.
                this.DrawStage(120, 295, 586, 186, hour, current_sleep_data.A01, current_sleep_data.A02);
            }

            this.AutoScroll = true;
            flag_checknull = false;
        }
        /// <summary>
        /// Redraws the chart only when scrolling ends, not on each intermediate scroll event, so
        /// dragging the bar triggers a single redraw.
        /// </summary>
        void bar_Scroll(object sender, ScrollEventArgs e)
        {

            if (e.Type == ScrollEventType.EndScroll)
            {
                // Without a current record there is nothing to draw, and the existing image is
                // left as it is.
                if (current_sleep_data == null) return;

                // The same SetPictureBox call used when the screen is built runs again before
                // drawing. A new Graphics is then taken from the base's current image, since the
                // one stored earlier belonged to the image in place at that time.
                SetPictureBox(ctl_kekka.pictureBoxBase,
                    "kekka_base",                          // 画像連続再生用の名前
                    "kekka_base",                          // イメージファイルの名前
                    0, 38, 1024, 562, false);

                this.stage_g = Graphics.FromImage(ctl_kekka.pictureBoxBase.Image);

                // DrawStage gets the same rectangle and times as the initial draw, with the span
                // kept in NowHour. Nothing about the scroll position is passed in its arguments.
                DrawStage(120, 295, 586, 186, NowHour, current_sleep_data.A01, current_sleep_data.A02);

                // The chart is drawn directly into the image, so Refresh is needed to repaint the
                // picture box and show the new drawing.
                ctl_kekka.pictureBoxBase.Refresh();
            }
        }

	}
}

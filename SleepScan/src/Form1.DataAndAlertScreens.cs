/*
 * Builds the two screens of the data-summary tab. The summary screen shows the measurement count,
 * the average, longest and shortest sleep time, and the average, highest and lowest sleep score
 * with their dates. The alert screen lists per-entry alert counts in a grid beside a large level
 * label. Each builder first records the screen id and calls InitScene, then creates fresh controls
 * in ctl_data and positions them with SetPictureBox, SetLabel and SetLabel2 inside
 * SuspendLayout/ResumeLayout. It then clears the form, re-adds the menu, and places everything
 * inside a background picture box. Values are read from data_syuukei and data_alertlist, so these
 * must be filled before either method runs.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using MyCalendar;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns without touching the form when current_sleep_data is null, so the previous
        /// screen stays visible. Otherwise every control below is created anew on each call,
        /// replacing whatever ctl_data held before.
        /// </summary>
        private void InitializeData()
        {
            if (this.current_sleep_data == null)
            {
                return;
            }

            // 画面再生成時用に現在時の画面種別を指定しておく
            this.currentgamen_id = GAMENID.MENU_DATA;

            // 現在時表示されている画面を初期化
            this.InitScene();

            #region 表示用、入力用オブジェクト宣言

            // The calendar UserControl1 is created here with "data". The alert screen does not
            // create its own; it reuses the instance held in ctl_data.userControl.
            this.ctl_data.pictureBoxBase = new PictureBox();
            this.ctl_data.btnSuiminJikanSaitan = new Label();
            this.ctl_data.btnSuiminJikanSaityou = new Label();
            this.ctl_data.btnSuiminTensuSaikou = new Label();
            this.ctl_data.btnSuiminTensuSaitei = new Label();
            this.ctl_data.btnSuiminJikanAlert = new Label();
            this.ctl_data.labelSokuteiKaisu = new Label();
            this.ctl_data.labelSokuteiKaisu_data = new Label();
            this.ctl_data.labelSuiminJikan = new Label();
            this.ctl_data.labelSuiminJikanHeikin = new Label();
            this.ctl_data.labelSuiminJikanHeikin_data = new Label();
            this.ctl_data.labelSuiminJikanSaityou = new Label();
            this.ctl_data.labelSuiminJikanSaityou_data = new Label();
            this.ctl_data.labelSuiminJikanSaityou_data1 = new Label();
            this.ctl_data.labelSuiminJikanSaitan = new Label();
            this.ctl_data.labelSuiminJikanSaitan_data = new Label();
            this.ctl_data.labelSuiminJikanSaitan_data1 = new Label();
            this.ctl_data.labelSuiminTensu = new Label();
            this.ctl_data.labelSuiminTensuHeikin = new Label();
            this.ctl_data.labelSuiminTensuHeikin_data = new Label();
            this.ctl_data.labelSuiminTensuSaikou = new Label();
            this.ctl_data.labelSuiminTensuSaikou_data = new Label();
            this.ctl_data.labelSuiminTensuSaikou_data1 = new Label();
            this.ctl_data.labelSuiminTensuSaitei = new Label();
            this.ctl_data.labelSuiminTensuSaitei_data = new Label();
            this.ctl_data.labelSuiminTensuSaitei_data1 = new Label();
            this.ctl_data.userControl = new UserControl1("data");
            this.ctl_data.comboBoxChoose = new ComboBox();
            this.ctl_data.labelChoose = new Label();

            #endregion 表示用、入力用オブジェクト宣言

            // Layout is suspended while all the controls are created and positioned.
            // ResumeLayout(false) and PerformLayout at the end then lay the screen out once.
            this.SuspendLayout();

            #region プロパティの設定
            // These are defaults for the button column at x 520, with 184×36 buttons. Space is one
            // button height plus a 2 px gap, so the second button of each pair sits 38 px lower:
            // 227 and 265 for the sleep-time pair, 417 and 455 for the score pair.
            Font font = this.font14B;
            Color col = this.grey89Color;
            int lft = 520;
            int top = 227;
            int wdh = 184;
            int ht = 36;
            int Space = ht + 2;
            // The tab title label is shared through ctl_Common. Only its text is set here; it is
            // moved into this screen's picture box further down.
            this.ctl_Common.lblTabTitle.Text = "データ集計";

            // 背景画像
            SetPictureBox(this.ctl_data.pictureBoxBase, "data_base", "data_base", 0, 38, 1024, 562);

            // アラート確認
            top = 66;
            // The alert button is always created and wired, but it is only added to the screen
            // when the alert condition further down holds.
            SetLabel2(this.ctl_data.btnSuiminJikanAlert, "data_btn_GotoAlert", "data_btn_GotoAlert", "アラート確認", font12B, whiteColor, lft, top, wdh, ht, datasyuukei_GotoAlertClick, label_MouseEnter, label_MouseLeave, this.label_MouseDown, this.label_MouseUp);

            // 睡眠時間：　睡眠ステージを見る ボタン( 最長 )
            top = 227;
            // The four result buttons share the same image keys and differ only in position, text
            // and click handler.
            SetLabel2(this.ctl_data.btnSuiminJikanSaityou, "data_btn_GotoTotalData", "data_btn_GotoTotalData", "睡眠ステージを見る", font12B, whiteColor, lft, top, wdh, ht, datasyuukei_JikanSaityouClick, label_MouseEnter, label_MouseLeave, this.label_MouseDown, this.label_MouseUp);

            // 睡眠時間：　睡眠ステージを見る ボタン( 最短 )
            SetLabel2(this.ctl_data.btnSuiminJikanSaitan, "data_btn_GotoTotalData", "data_btn_GotoTotalData", "睡眠ステージを見る", font12B, whiteColor, lft, top + Space, wdh, ht, datasyuukei_JikanSaitanClick, label_MouseEnter, label_MouseLeave, this.label_MouseDown, this.label_MouseUp);

            // 睡眠点数：　睡眠点数を見る ボタン( 最高 )
            top = 417;
            SetLabel2(this.ctl_data.btnSuiminTensuSaikou, "data_btn_GotoTotalData", "data_btn_GotoTotalData", "睡眠点数を見る", font12B, whiteColor, lft, top, wdh, ht, datasyuukei_TensuSaikouClick, label_MouseEnter, label_MouseLeave, this.label_MouseDown, this.label_MouseUp);

            // 睡眠点数：　睡眠点数を見る ボタン( 最低 )
            SetLabel2(this.ctl_data.btnSuiminTensuSaitei, "data_btn_GotoTotalData", "data_btn_GotoTotalData", "睡眠点数を見る", font12B, whiteColor, lft, top + Space, wdh, ht, datasyuukei_TensuSaiteiClick, label_MouseEnter, label_MouseLeave, this.label_MouseDown, this.label_MouseUp);
			
			// Captions and values use a left column starting at x 26.
			lft = 26;

            // ------------------期間選択-----------------
            top = 78;

            SetLabel(this.ctl_data.labelChoose, "", "期間選択", font, col, lft, top);

            // ------------------測定回数(全て)-----------------
            top = 78;

            SetLabel(this.ctl_data.labelSokuteiKaisu, "", "測定回数", font, col, lft, top);

            // ------------------睡眠時間-----------------
            top = 160;
            // topPlus steps rows by 38 px. The sleep-time captions land at y 160, 198, 236 and
            // 274, and the score captions at 349, 387, 425 and 463. The value labels below reuse
            // the same offsets, so each value lines up with its caption.
            int topPlus = 38;

            // 睡眠時間
            SetLabel(this.ctl_data.labelSuiminJikan, "", "睡眠時間", font, col, lft, top);

            // 睡眠時間：　平均
            SetLabel(this.ctl_data.labelSuiminJikanHeikin, "", "平　　均", font, col, lft, top + topPlus);

            // 睡眠時間：　最長
            SetLabel(this.ctl_data.labelSuiminJikanSaityou, "", "最　　長", font, col, lft, top + topPlus * 2);

            // 睡眠時間：　最短
            SetLabel(this.ctl_data.labelSuiminJikanSaitan, "", "最　　短", font, col, lft, top + topPlus * 3);

            // ------------------睡眠点数-----------------
            top = 349;

            // 睡眠点数
            SetLabel(this.ctl_data.labelSuiminTensu, "", "睡眠点数", font, col, lft, top);

            // 睡眠点数：　平均
            SetLabel(this.ctl_data.labelSuiminTensuHeikin, "", "平　　均", font, col, lft, top + topPlus);

            // 睡眠点数：　最高
            SetLabel(this.ctl_data.labelSuiminTensuSaikou, "", "最　　高", font, col, lft, top + topPlus * 2);

            // 睡眠点数：　最低
            SetLabel(this.ctl_data.labelSuiminTensuSaitei, "", "最　　低", font, col, lft, top + topPlus * 3);

            // comboBox
            this.ctl_data.comboBoxChoose.Font = this.font15B;
            this.ctl_data.comboBoxChoose.FormattingEnabled = true;
            this.ctl_data.comboBoxChoose.Location = new System.Drawing.Point(170, 81);
            this.ctl_data.comboBoxChoose.Name = "choose";
            this.ctl_data.comboBoxChoose.Size = new System.Drawing.Size(92, 15);
            this.ctl_data.comboBoxChoose.TabIndex = 3;
            this.ctl_data.comboBoxChoose.FlatStyle = FlatStyle.Flat;
            this.ctl_data.comboBoxChoose.KeyDown += new KeyEventHandler(combo_KeyDown);
            this.ctl_data.comboBoxChoose.KeyPress += new KeyPressEventHandler(combo_KeyPress);
            // Seven period choices are offered, with すべて selected by default. DropDownList lets
            // the user pick an item but not type free text.
            this.ctl_data.comboBoxChoose.Items.Add("すべて");
            this.ctl_data.comboBoxChoose.Items.Add("１週間");
            this.ctl_data.comboBoxChoose.Items.Add("２週間");
            this.ctl_data.comboBoxChoose.Items.Add("１ヶ月");
            this.ctl_data.comboBoxChoose.Items.Add("３ヶ月");
            this.ctl_data.comboBoxChoose.Items.Add("半年");
            this.ctl_data.comboBoxChoose.Items.Add("１年");
            this.ctl_data.comboBoxChoose.SelectedItem = "すべて";
            this.ctl_data.comboBoxChoose.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctl_data.comboBoxChoose.SelectedIndexChanged += new System.EventHandler(comboBoxChoose_SelectedIndexChanged);
            // The period box is fully configured with key and selection handlers but is left
            // hidden and disabled, so the period cannot be changed from this screen as it is built
            // here.
            this.ctl_data.comboBoxChoose.Visible = false;
            this.ctl_data.comboBoxChoose.Enabled = false;
            #endregion プロパティの設定

            #region 値（測定回数）の設定

            // ---- データの挿入---
             wdh = 210;
            // ht drops from 36 to 20 for the value labels. wdh 210 is used only for the date
            // labels.
            ht = 20;
            lft = 185;
            // Value rows start one step below the 睡眠時間 heading, 160 + 38 = 198, which is the 平均
            // caption row.
            top = 160 + topPlus;
            string strData = "";

            // ---------- 測定回数 -----------
            // 全データ数
            SetLabel(this.ctl_data.labelSokuteiKaisu_data, "", data_syuukei.total.ToString() + "回", font, col, lft, 78 );

            // ------------------睡眠時間-----------------

            // ---------- 睡眠時間値　平均 -----------

            strData = Common.GetTime(data_syuukei.JikanAverage);

            // Times are turned into text by Common.GetTime and right-aligned in a 130 px box
            // starting at x 185. Values of different length therefore all end at x 315.
            SetLabel2(this.ctl_data.labelSuiminJikanHeikin_data, "", strData, font, col, lft, top, 130, ht, ContentAlignment.MiddleRight);


            // ---------- 睡眠時間値　最長 -----------

            // 時間
            strData = string.Format("{0}", Common.GetTime(data_syuukei.JikanLongest));
            SetLabel2(this.ctl_data.labelSuiminJikanSaityou_data, "", strData, font, col, lft, top + topPlus, 130, ht, ContentAlignment.MiddleRight);

            // 日付
            strData = string.Format("({0})", data_syuukei.JikanLongestDate.ToString("yyyy年MM月dd日"));
            // Each date sits 132 px right of its time (x 317), 2 px past the time box. Dates are
            // formatted as yyyy年MM月dd日 inside parentheses.
            SetLabel2(this.ctl_data.labelSuiminJikanSaityou_data1, "", strData, font, col, lft + 132, top + topPlus, wdh, ht, ContentAlignment.MiddleRight);

            // ---------- 睡眠時間値　最短 -----------

            // 時間
            strData = string.Format("{0}", Common.GetTime(data_syuukei.JikanShortest));
            SetLabel2(this.ctl_data.labelSuiminJikanSaitan_data, "", strData, font, col, lft, top + topPlus * 2, 130, ht, ContentAlignment.MiddleRight);

            // 日付
            strData = string.Format("({0})", data_syuukei.JikanShortestDate.ToString("yyyy年MM月dd日"));
            SetLabel2(this.ctl_data.labelSuiminJikanSaitan_data1, "", strData, font, col, lft + 132, top + topPlus * 2, wdh, ht, ContentAlignment.MiddleRight);


            // ------------------睡眠点数-----------------
            lft = 175;
            // The score block uses x 175 and starts at 349 + 38 = 387. Score boxes are only 74 px
            // wide, so their dates start at 175 + 76 = 251.
            top = 349 + topPlus;

            // ---------- 睡眠点数値　平均 -----------

            strData = string.Format("{0}点", data_syuukei.TensuAverage);

            // TensuAverage is formatted with {0} and no format specifier, so how it shows,
            // including any decimals, follows its type's default text form.
            SetLabel2(this.ctl_data.labelSuiminTensuHeikin_data, "", strData, font, col, lft, top, 74, ht, ContentAlignment.MiddleRight);


            // ---------- 睡眠点数値　最高 -----------

            // 点数
            strData = string.Format("{0}点", data_syuukei.TensuHighest);
            SetLabel2(this.ctl_data.labelSuiminTensuSaikou_data, "", strData, font, col, lft, top + topPlus, 74, ht, ContentAlignment.MiddleRight);

            // 日付
            strData = string.Format("({0})", data_syuukei.TensuHighestDate.ToString("yyyy年MM月dd日"));
            SetLabel2(this.ctl_data.labelSuiminTensuSaikou_data1, "", strData, font, col, lft + 76, top + topPlus, wdh, ht, ContentAlignment.MiddleRight);

            // ---------- 睡眠点数値　最低 -----------

            // 点数
            strData = string.Format("{0}点", data_syuukei.TensuLowest);
            SetLabel2(this.ctl_data.labelSuiminTensuSaitei_data, "", strData, font, col, lft, top + topPlus * 2, 74, ht, ContentAlignment.MiddleRight);

            // 日付
            strData = string.Format("({0})", data_syuukei.TensuLowestDate.ToString("yyyy年MM月dd日"));
            SetLabel2(this.ctl_data.labelSuiminTensuSaitei_data1, "", strData, font, col, lft + 76, top + topPlus * 2, wdh, ht, ContentAlignment.MiddleRight);
            //-----------カレンダー選択の設定 -------------

            DateTime dt = DateTime.Now;
            // The method already returned when current_sleep_data was null, so this branch is
            // taken here and the calendar opens at the measurement month.
            if (this.current_sleep_data != null)
            {
                dt = this.current_sleep_data.sokutei_hiduke;
            }

            // SetCalendar places the calendar at (735, 56) and opens it at dt's year and month.
            SetCalendar(this.ctl_data.userControl, 735, 56, dt.Year, dt.Month);

            #endregion 値（測定回数）の設定


            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            //フォームに追加


            this.Controls.Clear();

            // The form's controls were just cleared, removing the previous screen's background and
            // children. The menu is added back before the new background so it sits first in the
            // collection.
            this.AddMenu();
            this.Controls.Add(this.ctl_data.pictureBoxBase);
            // Everything below is a child of the background picture box, not the form. It draws
            // over the background image, and its coordinates are relative to the box, which sits
            // at y 38 on the form.
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_Common.lblTabTitle);
            // The shared data-exists button appears only when IsHaveNoAnalysisFile is true.
            if (this.IsHaveNoAnalysisFile == true)
            {
                this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_Common.btnDataExist);
            }
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.btnSuiminJikanSaitan);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.btnSuiminJikanSaityou);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.btnSuiminTensuSaikou);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.btnSuiminTensuSaitei);
            // The alert button is shown when the PC configuration enables alerts, or when
            // EnableAlertInAdmin is set.
            if ((ConfigControl._configPC.AlertEnable == true) || (this.EnableAlertInAdmin == true))
            {
                this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.btnSuiminJikanAlert);
            }
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSokuteiKaisu);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSokuteiKaisu_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikan);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanHeikin);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanHeikin_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanSaityou);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanSaityou_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanSaityou_data1);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanSaitan);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanSaitan_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminJikanSaitan_data1);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensu);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuHeikin);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuHeikin_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuSaikou);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuSaikou_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuSaikou_data1);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuSaitei);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuSaitei_data);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.labelSuiminTensuSaitei_data1);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.userControl);

            // ResumeLayout(false) skips an immediate layout pass. PerformLayout then lays out once
            // with all children present.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //--------------------------------
        //  アラート確認画面を表示します。
        //--------------------------------
        private void InitializeDataAlert()
        {
            // 画面再生成時用に現在時の画面種別を指定しておく
            this.currentgamen_id = GAMENID.MENU_DATA_ALERT;

            // 現在時表示されている画面を初期化
            this.InitScene();

            #region 表示用、入力用オブジェクト宣言

            // Unlike the summary screen, there is no null check on current_sleep_data, and the
            // calendar is not created here. ctl_data.userControl must already hold an instance for
            // the ClearDispDate call below.
            this.ctl_data.pictureBoxBase = new PictureBox();
            this.ctl_data.lblAlert = new Label();
            this.ctl_data.btnGotoData = new Label();
            this.ctl_data.lblAlertLevel = new Label();
            this.ctl_data.lblAlertLevel_result = new Label();
            this.ctl_data.dgvAlert = new DataGridView();

            #endregion 表示用、入力用オブジェクト宣言

            this.SuspendLayout();

            #region プロパティの設定
            // The caption font and colour match the summary screen. The single button uses the
            // summary alert button's spot, (520, 66) at 184×36.
            Font font = this.font14B;
            Color col = this.grey89Color;
            int lft = 520;
            int top = 66;
            int wdh = 184;
            int ht = 36;
            this.ctl_Common.lblTabTitle.Text = "データ集計";

            // 背景画像
            SetPictureBox(this.ctl_data.pictureBoxBase, "data_alert_base", "data_alert_base", 0, 38, 1024, 562);

            // アラート確認ラベル
            SetLabel(this.ctl_data.lblAlert, "lblAlert", "アラート確認", font, col, 26, 78);

            // データ集計へボタン
            SetLabel2(this.ctl_data.btnGotoData, "data_btn_GotoTotalData", "data_btn_GotoTotalData", "データ集計を見る", font12B, whiteColor, lft, top, wdh, ht, datasyuukei_GotoDataClick, label_MouseEnter, label_MouseLeave, this.label_MouseDown, this.label_MouseUp);

            // アラートレベルラベル
            SetLabel(this.ctl_data.lblAlertLevel, "lblAlertLabel", "アラートレベル", font, red230Color, 538, 225);

            // アラート結果値
            SetLabel(this.ctl_data.lblAlertLevel_result, "lblAlertLabel_result", "?", this.font28B, red230Color, 594, 293);

            // アラート確認グリッド
            this.ctl_data.dgvAlert.Location = new System.Drawing.Point(28, 135);
            this.ctl_data.dgvAlert.Name = "dgvAlert";
            this.ctl_data.dgvAlert.Size = new System.Drawing.Size(465, 360);
            this.ctl_data.dgvAlert.Font = this.font12B;
            this.ctl_data.dgvAlert.ForeColor = grey89Color;
            // With headers hidden, read-only cells and adding, deleting and resizing all turned
            // off, the grid behaves as a plain two-column text list.
            this.ctl_data.dgvAlert.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ctl_data.dgvAlert.ColumnHeadersVisible = false;
            this.ctl_data.dgvAlert.RowHeadersVisible = false;
            this.ctl_data.dgvAlert.RowTemplate.Height = 21;
            this.ctl_data.dgvAlert.AllowUserToAddRows = false;
            this.ctl_data.dgvAlert.AllowUserToDeleteRows = false;
            this.ctl_data.dgvAlert.AllowUserToResizeColumns = false;
            this.ctl_data.dgvAlert.AllowUserToResizeRows = false;
            this.ctl_data.dgvAlert.ReadOnly = true;
            this.ctl_data.dgvAlert.BackgroundColor = whiteColor;
            // The selection colours equal the normal colours, so a clicked cell shows no
            // highlight.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.SelectionBackColor = whiteColor;
            style.SelectionForeColor = grey89Color;
            style.Font = this.font12B;
            style.ForeColor = grey89Color;
            this.ctl_data.dgvAlert.DefaultCellStyle = style;

            // The calendar opens at the measured month when current_sleep_data is set, and at the
            // current month otherwise.
            DateTime dt = DateTime.Now;
            if (this.current_sleep_data != null)
            {
                dt = this.current_sleep_data.sokutei_hiduke;
            }

            // The reused calendar is cleared with ClearDispDate before SetCalendar positions it
            // again.
            this.ctl_data.userControl.ClearDispDate();
            SetCalendar(this.ctl_data.userControl, 735, 56, dt.Year, dt.Month);

            #endregion プロパティの設定

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            //フォームに追加
            this.Controls.Clear();

            this.AddMenu();
            this.Controls.Add(this.ctl_data.pictureBoxBase);
            // The calendar goes into this screen's picture box first; the rest follow in the same
            // pattern as the summary screen.
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.userControl);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_Common.lblTabTitle);
            if (this.IsHaveNoAnalysisFile == true)
            {
                this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_Common.btnDataExist);
            }
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.lblAlert);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.btnGotoData);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.lblAlertLevel);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.lblAlertLevel_result);
            this.ctl_data.pictureBoxBase.Controls.Add(this.ctl_data.dgvAlert);

            this.ResumeLayout(false);
            this.PerformLayout();

            // ====アラート確認グリッド==== //

            // カラムヘッダーのセットと幅の設定
            this.ctl_data.dgvAlert.Columns.Add("Col1", "Col1");
            this.ctl_data.dgvAlert.Columns.Add("Col2", "Col2");
            this.ctl_data.dgvAlert.Columns[0].Width = 120;
            this.ctl_data.dgvAlert.Columns[1].Width = 342;
            this.ctl_data.dgvAlert.Columns[1].DefaultCellStyle.Font = font12;
            // Each alert entry yields 14 rows, or 12 after the trimming below when there is one
            // entry. At 21 px per row, those 12 rows (252 px) fit in the 360 px grid. Two entries
            // give 26 rows (546 px), which overflow and bring a vertical scroll bar, so column 1
            // is narrowed by 17 px.
            if (this.data_alertlist.dataAlertList.Count > 1)
            {
                this.ctl_data.dgvAlert.Columns[1].Width = 325;
            }

            // レベル表示
            if (this.data_alertlist.dataAlertList.Count > 0)
            {
                // Only the first entry's level is shown in the large label, taken in whatever
                // order data_alertlist holds.
                this.ctl_data.lblAlertLevel_result.Text = this.data_alertlist.dataAlertList[0].level.ToString();
            }

            // The same two-element array is refilled before every Rows.Add, and each call builds a
            // new row from its current values.
            string[] tmpStr = new string[2];
            foreach (DataAlert alert in this.data_alertlist.dataAlertList)
            {
                // 日付
                tmpStr[0] = alert.dateMonth;
                // Each entry gets a heading row of dateMonth and level, then four three-row blocks
                // (sleep depth E03, sleep cycle E04, sleep time E05, waking during sleep E06),
                // then a blank separator. That makes 1 + 12 + 1 = 14 rows.
                tmpStr[1] = "アラートレベル：" + alert.level;
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);

                // E03
                tmpStr[0] = "睡眠深度";
                // The measurement-count row repeats alert.total in every block; only the alert and
                // consecutive-alert counts differ by category.
                tmpStr[1] = string.Format("測定回数　　 ： {0}回", alert.total); //測定回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("アラート回数 ： {0}回", alert.E03AlertTotal); //アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("連続アラート ： {0}回", alert.E03SerialAlertTotal); //連続アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);

                // E04
                tmpStr[0] = "睡眠周期";
                tmpStr[1] = string.Format("測定回数　　 ： {0}回", alert.total); //測定回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("アラート回数 ： {0}回", alert.E04AlertTotal); //アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("連続アラート ： {0}回", alert.E04SerialAlertTotal); //連続アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);

                // E05
                tmpStr[0] = "睡眠時間";
                tmpStr[1] = string.Format("測定回数　　 ： {0}回", alert.total); //測定回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("アラート回数 ： {0}回", alert.E05AlertTotal); //アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("連続アラート ： {0}回", alert.E05SerialAlertTotal); //連続アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);

                // E06
                tmpStr[0] = "中途覚醒";
                tmpStr[1] = string.Format("測定回数　　 ： {0}回", alert.total); //測定回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("アラート回数 ： {0}回", alert.E06AlertTotal); //アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
                tmpStr[0] = "";
                tmpStr[1] = string.Format("連続アラート ： {0}回", alert.E06SerialAlertTotal); //連続アラート回数
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);

                // 空行
                tmpStr[0] = "";
                tmpStr[1] = "";
                this.ctl_data.dgvAlert.Rows.Add(tmpStr);
            }
            // 先頭行「表題：12月レベル：1」と最終行「空行」を削除
            if (this.ctl_data.dgvAlert.Rows.Count > 0)
            {
                // The trailing blank separator is removed first, then row 0, which is the first
                // entry's heading whose level already appears in the large label. Later entries
                // keep their headings. Any non-empty list gives at least 14 rows, so both removals
                // stay in range, and an empty list adds no rows and skips this.
                this.ctl_data.dgvAlert.Rows.RemoveAt(this.ctl_data.dgvAlert.Rows.Count - 1);
                this.ctl_data.dgvAlert.Rows.RemoveAt(0);
            }
        }
    }
}

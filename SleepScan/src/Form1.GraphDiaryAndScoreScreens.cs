/*
 * Builds three screens of the main form on demand: a trend graph, a sleep diary and a sleep-score
 * view, each for the measurement held in current_sleep_data. Each initializer returns at once when
 * there is no current record. Otherwise it records which screen is active, calls InitScene and
 * creates fresh controls into its ctl_ holder. It lays them out with SetLabel, SetLabel2,
 * SetPictureBox and SetCalendar, then clears the form, re-adds the menu and hangs everything on a
 * 1024×562 base picture at y 38. The graph and diary screens derive a start date with a 13:00
 * cutoff and finish by calling DrawGurafu and DrawNissi, while the score screen draws its diamond
 * chart itself through DrawTensuu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Management;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 推移グラフ画面を初期化
        /// </summary>
        private void InitializeGurafu()
        {
            // Without a current record nothing is touched: currentgamen_id, the scene and the
            // form's controls stay as they were, and A01 is read unconditionally further down.
            if (current_sleep_data == null)
            {
                //データーない場合return
                return;
            }

            // 現在の画面
            currentgamen_id = GAMENID.MENU_GURAFU;

            // 画面Sceneを初期化
            InitScene();

            #region インスタンス化

            // 推移グラフ
            ctl_gurafu.pictureBoxBase = new PictureBox();
            // New control instances are created on every entry, replacing whatever the ctl_gurafu
            // holder referenced from a previous visit.
            ctl_gurafu.picBoxItiniti = new Label();
            ctl_gurafu.picBoxSyuu = new Label();
            ctl_gurafu.picBoxTuki = new Label();
            ctl_gurafu.picBoxYoubi = new Label();
            ctl_gurafu.picBoxMae = new Label();
            ctl_gurafu.picBoxTugi = new Label();

            // ラベル
            ctl_gurafu.lblTitle = new Label();
            ctl_gurafu.lblTime = new Label();
            ctl_gurafu.lblPoint = new Label();
            ctl_gurafu.lblSleepTime = new Label();
            ctl_gurafu.lblSleepPoint = new Label();

            //Calendar
            ctl_gurafu.userControl = new MyCalendar.UserControl1("gurafu");

            // Layout stays suspended while controls are configured and added, and is resumed only
            // after the last Add, so the form lays out once rather than once per control.
            this.SuspendLayout();
            #endregion

            // タブタイトル
            ctl_Common.lblTabTitle.Text = "推移グラフ";

            // ラベルタイトル
            this.SetLabel(ctl_gurafu.lblTitle, "lblTitle", "1日単位", font13B, grey89Color, 320, 55);

            // メモリ名
            this.SetLabel(ctl_gurafu.lblTime, "lblTime", "時間", font10B, grey89Color, 6, 57);
            this.SetLabel(ctl_gurafu.lblPoint, "lblPoint", "点数", font10B, grey89Color, 680, 57);

            // 下の文字
            this.SetLabel(ctl_gurafu.lblSleepTime, "lblSleepTime", "睡眠時間", font10B, grey89Color, 55, 300);
            this.SetLabel(ctl_gurafu.lblSleepPoint, "lblSleepPoint", "睡眠点数", font10B, grey89Color, 600, 150);

            // ベースBackground
            this.SetPictureBox(ctl_gurafu.pictureBoxBase, "gurafu_base", "gurafu_base", 0, 38, 1024, 562, false, null, null, null);

            //時間単位
            int buttonX = 733;
            int buttonY = 511;
            int buttonWidth = 60;
            int buttonHeight = 23;
            // Four 60-pixel unit buttons spaced 67 pixels apart give x = 733, 800, 867 and 934;
            // the last ends at 994, inside the 1024-wide base. Only the daily button starts with
            // the active image.
            int buttonStepX = buttonWidth + 7;
            this.SetLabel2(ctl_gurafu.picBoxItiniti, "gurafu_btn_time_active", "gurafu_btn_time_active", "1日単位", font9B, whiteColor, buttonX, buttonY, buttonWidth, buttonHeight, new EventHandler(this.gurafu_itinitiClick), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));
            this.SetLabel2(ctl_gurafu.picBoxSyuu, "gurafu_btn_syuu", "gurafu_btn_time", "週平均", font9B, whiteColor, buttonX + buttonStepX, buttonY, buttonWidth, buttonHeight, new EventHandler(this.gurafu_syuuClick), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));
            this.SetLabel2(ctl_gurafu.picBoxTuki, "gurafu_btn_tuki", "gurafu_btn_time", "月平均", font9B, whiteColor, buttonX + (buttonStepX * 2),buttonY, buttonWidth, buttonHeight, new EventHandler(this.gurafu_tukiClick),new EventHandler( this.label_MouseEnter),new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown),new EventHandler( this.label_MouseUp));
            this.SetLabel2(ctl_gurafu.picBoxYoubi, "gurafu_btn_youbi", "gurafu_btn_time", "曜日平均", font9B, whiteColor, buttonX + (buttonStepX * 3),buttonY, buttonWidth, buttonHeight, new EventHandler(this.gurafu_youbiClick),new EventHandler( this.label_MouseEnter),new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));

            // 表示切りかえのボタン
            this.SetLabel2(ctl_gurafu.picBoxMae, "gurafu_btn_mae", "gurafu_btn_mae", 15,buttonY, 22, 22, new EventHandler(this.gurafumae_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));
            // Previous and next are 22×22 buttons on the same row as the unit buttons, and they
            // share the hover and press handlers used by every button here.
            this.SetLabel2(ctl_gurafu.picBoxTugi, "gurafu_btn_tugi", "gurafu_btn_tugi", 682, buttonY, 22, 22,new EventHandler( this.gurafutugi_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));

            //Calendar
            DateTime date = DateTime.Now;
            // Given the guard at the top, the calendar opens on the month of sokutei_hiduke;
            // DateTime.Now is only the fallback value.
            if(current_sleep_data !=null)
                date=current_sleep_data.sokutei_hiduke;

            this.SetCalendar(ctl_gurafu.userControl, 735, 56, date.Year, date.Month);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
        
            // Clearing removes the previous screen's controls from the form. AddMenu has to run
            // after the clear so the menu is present again, and the base picture is added after
            // the menu.
            this.Controls.Clear();
            this.AddMenu();
            this.Controls.Add((ctl_gurafu.pictureBoxBase));
            // The tooltip box is created hidden and added to the base before anything else. In
            // WinForms the earliest-added child is frontmost, so when shown it draws above the
            // labels added after it.
            ctl_gurafu.tipBox = new PicBox();
            ctl_gurafu.tipBox.Width = 180;
            ctl_gurafu.tipBox.Height = 153;
            ctl_gurafu.tipBox.BackColor = Color.Transparent;
            ctl_gurafu.tipBox.Hide();
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.tipBox);
            // lblTabTitle is one shared control whose text was set above; adding it here moves it
            // from whichever base held it before.
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_Common.lblTabTitle);
            if (IsHaveNoAnalysisFile)
                ctl_gurafu.pictureBoxBase.Controls.Add(this.ctl_Common.btnDataExist);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.lblTitle);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.lblTime);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.lblPoint);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.lblSleepTime);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.lblSleepPoint);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.picBoxItiniti);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.picBoxSyuu);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.picBoxTuki);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.picBoxYoubi);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.picBoxMae);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.picBoxTugi);
            ctl_gurafu.pictureBoxBase.Controls.Add(ctl_gurafu.userControl);
            this.ResumeLayout(false);
            this.PerformLayout();

            // The 13:00 cutoff assigns early starts to the previous night. An A01 of 02:30 on the
            // 5th gives a gurafu_time of 02:30 on the 4th, while 22:00 on the 4th stays on the
            // 4th. DrawGurafu runs last, once the controls exist.
            gurafu_time = current_sleep_data.A01;
            if (13 > current_sleep_data.A01.Hour)
                gurafu_time = gurafu_time.AddDays(-1.0);            
            DrawGurafu();
        }//InitializeGurafu
           
        /// <summary>
        /// 日誌画面を初期化
        /// </summary>
        private void InitializeNisshi()
        {

            // This uses the same guard as the graph screen: without a current record the active
            // screen id and the controls are left unchanged.
            if (current_sleep_data == null)
            {
                //データーない場合return
                return;
            }

            // 現在の画面
            currentgamen_id = GAMENID.MENU_NISSI;

            // 画面Sceneを初期化
            InitScene();

            #region インスタンス化

            // 日誌
            ctl_nissi.pictureBoxBase = new PictureBox();

            // 日付変更のボタン
            ctl_nissi.btnDateUp = new Label();
            ctl_nissi.btnDateDown = new Label();

            //Calendar
            ctl_nissi.userControl = new MyCalendar.UserControl1("nisshi");

            // 下のテキスト
            ctl_nissi.lblInfo1 = new Label();
            ctl_nissi.lblInfo2 = new Label();

            // ラベル（メモリ）
            for (int i = 0; i < this.ctl_nissi.labellistMemori.Length; i++)
            {
                this.ctl_nissi.labellistMemori[i] = new Label();
                this.ctl_nissi.labellistMemori2[i] = new Label();
            }

            ((System.ComponentModel.ISupportInitialize)(this.ctl_nissi.pictureBoxBase)).BeginInit();
            // Layout is suspended twice here and resumed twice below. The calls nest, so the
            // counts must stay matched or layout remains suspended.
            this.SuspendLayout();
            this.SuspendLayout();
            #endregion

            // タブタイトル
            ctl_Common.lblTabTitle.Text = "睡眠日誌";

            // 下のテキスト
            this.SetLabel(this.ctl_nissi.lblInfo1, "lblInfo1", "睡眠点数", font12B, grey89Color, 538, 74);
            this.SetLabel(this.ctl_nissi.lblInfo2, "lblInfo2", "睡眠時間", font12B, grey89Color, 628, 74);

            // 日付変更のボタン
            this.SetLabel2(ctl_nissi.btnDateUp, "nisshi_btn_Up", "nisshi_btn_Up", "", font12, grey89Color, 28, 62, 80, 23, new EventHandler(this.nissimae_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));
            this.SetLabel2(ctl_nissi.btnDateDown, "nisshi_btn_Down", "nisshi_btn_Down", "", font12, grey89Color, 28, 509, 80, 23, new EventHandler(this.nissitugi_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));

            // メモリ
            int x = 0;
            // Only the hour of this fixed date matters. The top scale starts at 15:00 and steps 3
            // hours per label, placed 54 pixels apart from x 123, so the labels read 15:00, 18:00,
            // 21:00, 00:00 and onward.
            DateTime dt = DateTime.Parse("2001/01/01 15:00");
            foreach (Label label in ctl_nissi.labellistMemori)
            {
                string memori = String.Format("{0:00}:00", dt.Hour);
                this.SetLabel(label, "", memori, fontMUG12, grey89Color, 123 + (x * 54), 56);
                dt = dt.AddHours(3.0);
                x++;
            }

            // dt is not reset, so the bottom scale continues three hours after the top row's last
            // label. With eight labels the top row ends at 12:00 and the bottom row starts again
            // at 15:00.
            x = 0;
            foreach (Label label2 in ctl_nissi.labellistMemori2)
            {
                string memori = String.Format("{0:00}:00", dt.Hour);
                this.SetLabel(label2, "", memori, fontMUG12, grey89Color, 123 + (x * 54), 520);
                dt = dt.AddHours(3.0);
                x++;
            }           

            //Calendar
            DateTime date = DateTime.Now;
            if (current_sleep_data != null)
                date = current_sleep_data.sokutei_hiduke;

            this.SetCalendar(ctl_nissi.userControl, 735, 56, date.Year, date.Month);

            // ベースBackground
            this.ctl_nissi.pictureBoxBase.Image = new Bitmap(1024, 562);
            this.ctl_nissi.pictureBoxBase.Location = new System.Drawing.Point(0, 38);
            this.ctl_nissi.pictureBoxBase.Size = new Size(1024, 562);

            // UserControlから貼り付け
            this.ctl_nissi.pictureBoxBase.Controls.Add(ctl_nissi.userControl);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Clear();
            this.AddMenu();
            this.Controls.Add(this.ctl_nissi.pictureBoxBase);         
            // ラベル（下のテキスト）
            this.ctl_nissi.pictureBoxBase.Controls.Add(ctl_nissi.lblInfo1);
            this.ctl_nissi.pictureBoxBase.Controls.Add(ctl_nissi.lblInfo2);
            this.ctl_nissi.pictureBoxBase.Controls.Add(ctl_Common.lblTabTitle);

            if (IsHaveNoAnalysisFile)
                this.ctl_nissi.pictureBoxBase.Controls.Add(this.ctl_Common.btnDataExist);

            // ラベル（メモリ）    
            foreach (Label label in ctl_nissi.labellistMemori)
            {
                this.ctl_nissi.pictureBoxBase.Controls.Add(label);
            }

            foreach (Label label2 in ctl_nissi.labellistMemori2)
            {
                this.ctl_nissi.pictureBoxBase.Controls.Add(label2);
            }

            this.ctl_nissi.pictureBoxBase.Controls.Add(this.ctl_nissi.btnDateDown);
            this.ctl_nissi.pictureBoxBase.Controls.Add(ctl_nissi.btnDateUp);

            this.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            // The same 13:00 cutoff as the graph screen is applied to nissi_time before DrawNissi
            // runs.
            nissi_time = current_sleep_data.A01;
            if (13 > current_sleep_data.A01.Hour)
                nissi_time = nissi_time.AddDays(-1.0);

            DrawNissi();
        }//InitializeNisshi

        /// <summary>
        /// 睡眠点数画面を初期化
        /// </summary>
        private void InitializeTensuu()
        {
            // This is the same guard again; everything below dereferences current_sleep_data
            // without checking.
            if (current_sleep_data == null)
            {
                //データーない場合return
                return;
            }

            // 現在の画面
            currentgamen_id = GAMENID.MENU_TENSUI;

            // 画面Sceneを初期化
            InitScene();

            #region インスタンス化

            // 睡眠点数
            ctl_Tensuu.pictureBoxBase = new PictureBox();
            //Calendar
            ctl_Tensuu.userControl = new MyCalendar.UserControl1("tensuu");

            // 日付
            ctl_Tensuu.labelHiduke = new Label();

            // 日付変更
            ctl_Tensuu.picBoxMae = new Label();
            ctl_Tensuu.picBoxTugi = new Label();

            // 睡眠得点
            ctl_Tensuu.lblPoint = new Label();
            ctl_Tensuu.lblPoint_data = new Label();

            // 睡眠タイプ
            ctl_Tensuu.lblSleepType = new Label();
            ctl_Tensuu.lblSleepType_data = new Label();

            // 分析グラフ
            ctl_Tensuu.lblDiagram = new Label();
            ctl_Tensuu.lblDiagramTime = new Label();
            ctl_Tensuu.lblDiagramRhythm = new Label();
            ctl_Tensuu.lblDiagramDeepSleep = new Label();
            ctl_Tensuu.lblDiagramWakingup = new Label();
            ctl_Tensuu.lblDiagramTime_data = new Label();
            ctl_Tensuu.lblDiagramRhythm_data = new Label();
            ctl_Tensuu.lblDiagramDeepSleep_data = new Label();
            ctl_Tensuu.lblDiagramWakingup_data = new Label();

            // 快眠アドバイス
            ctl_Tensuu.btnSleepAdvice = new Label();

            this.SuspendLayout();
            #endregion

            // タブタイトル
            ctl_Common.lblTabTitle.Text = "睡眠点数";

            // ベースBackground
            this.SetPictureBox(ctl_Tensuu.pictureBoxBase, "tensuu_base", "tensuu_base", 0, 38, 1024, 562, false, null, null, null);

            // 日付
            DateTime time = DateTime.Now;
            // Here the calendar follows the shifted record date, not sokutei_hiduke. A record
            // starting at 01:00 on 1 March counts as the night of 28 or 29 February, so the
            // calendar opens on February.
            if (current_sleep_data != null)
            {
                time = current_sleep_data.A01;
                if (13 > time.Hour)
                    time = time.AddDays(-1.0);
            }
            this.SetCalendar(ctl_Tensuu.userControl, 735, 56, time.Year, time.Month);

            // 日付ラベル
            this.SetLabel(this.ctl_Tensuu.labelHiduke, "hiduke", "", font13B, grey89Color, 90, 65);
            // The ddd specifier writes the abbreviated weekday name of the current culture inside
            // the parentheses.
            if (current_sleep_data != null)
                ctl_Tensuu.labelHiduke.Text = String.Format("{0}", time.ToString("yyyy年MM月dd日(ddd)"));

            // 日付変更
            this.SetLabel2(ctl_Tensuu.picBoxMae, "btn_day", "btn_day", "  前日", font10B, grey89Color, 32, 60, 49, 25, new EventHandler(this.Tensui_mae_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));
            this.SetLabel2(ctl_Tensuu.picBoxTugi, "btn_backday", "btn_backday", "次日  ", font10B, grey89Color, 307, 60, 49, 25, new EventHandler(this.Tensui_tughi_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));

            // 睡眠得点

            Color colorGrey89 = grey89Color;

            // The score is B01 as text, right-aligned in a 150-pixel box ending at x 245, so the
            // digits end beside the 点 label whatever their count.
            this.SetLabel2(ctl_Tensuu.lblPoint_data, "lblPoint_data", current_sleep_data.B01.ToString(), font40B, green177Color, 95, 155, 150, 60, ContentAlignment.MiddleRight);
            this.SetLabel(ctl_Tensuu.lblPoint, "lblPoint", "点", font26B, colorGrey89, 235, 172);

            // 睡眠タイプ
            if (current_sleep_data.G01 != 0)
            {
                // When G01 is nonzero, the type name and description come from E02 alone.
                // Otherwise they are computed from E03 and E06, with C03 and F01 added for the
                // description. The two branches place the title box slightly differently: x 25 and
                // width 330 here, x 33 and width 322 below.
                this.SetLabel2(ctl_Tensuu.lblSleepType, "lblSleepType", "", String.Format("「 {0} 」", Common.GetSleepTypes(current_sleep_data.E02)), font19B, colorGrey89, 25, 270, 330, 30 , ContentAlignment.MiddleCenter);
                this.SetLabel(ctl_Tensuu.lblSleepType_data, "lblSleepType_data", Common.GetSleepTypeDescriptions(current_sleep_data.E02), font16, colorGrey89, 48, 320);
            }
            else
            {
                this.SetLabel2(ctl_Tensuu.lblSleepType, "lblSleepType", "", String.Format("「 {0} 」", Common.GetSleepType(current_sleep_data.E03, current_sleep_data.E06)), font19B, colorGrey89, 33, 270, 322, 30, ContentAlignment.MiddleCenter);
                this.SetLabel(ctl_Tensuu.lblSleepType_data, "lblSleepType_data", Common.GetSleepTypeDescription(current_sleep_data.E03
                    , current_sleep_data.E06, current_sleep_data.C03
                    , current_sleep_data.F01), font16, colorGrey89, 48, 320);
            }
            // AutoSize is switched off after SetLabel so the description keeps a fixed 285×100
            // box; while AutoSize is on, a Label sizes itself to its text.
            ctl_Tensuu.lblSleepType_data.AutoSize = false;
            ctl_Tensuu.lblSleepType_data.Size = new Size(285, 100);

            // 快眠アドバイス
            this.SetLabel2(ctl_Tensuu.btnSleepAdvice, "tensuu_btn_advice", "tensuu_btn_advice", "快眠アドバイス", font18B, whiteColor, 28, 465, 332, 56, new EventHandler(this.tensuu_btnSleepAdviceClick), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));

            // 分析グラフ
            this.SetLabel(ctl_Tensuu.lblDiagram, "lblDiagram", "分析ダイヤグラム", font16B, green177Color, 450, 120);
            
            // 睡眠時間

            this.SetLabel(ctl_Tensuu.lblDiagramTime, "lblDiagramTime", "睡眠時間", font12B, colorGrey89, 515, 158);
            // Each diagram value comes from Common.Format of the same field that DrawTensuu plots
            // on that side, and is centered in a 66×15 box under its caption.
            this.SetLabel2(ctl_Tensuu.lblDiagramTime_data, "lblDiagramTime_data", Common.Format(current_sleep_data.E05), font10B, colorGrey89, 520, 180,66,15,ContentAlignment.MiddleCenter);
            // 睡眠リズム

            this.SetLabel(ctl_Tensuu.lblDiagramRhythm, "lblDiagramRhythm", "睡　眠リズム", font12B, colorGrey89, 382, 292);
            // A fixed 75×35 box replaces the auto size, so the caption wraps inside that area.
            ctl_Tensuu.lblDiagramRhythm.AutoSize = false;
            ctl_Tensuu.lblDiagramRhythm.Size = new Size(75, 35);
            this.SetLabel2(ctl_Tensuu.lblDiagramRhythm_data, "lblDiagramRhythm_data", Common.Format(current_sleep_data.E04), font10B, colorGrey89, 378, 330, 66, 15,ContentAlignment.MiddleCenter);

            // 途中の覚醒

            this.SetLabel(ctl_Tensuu.lblDiagramWakingup, "lblDiagramWakingup", "途中の覚　醒", font12B, colorGrey89, 668, 292);
            ctl_Tensuu.lblDiagramWakingup.AutoSize = false;
            ctl_Tensuu.lblDiagramWakingup.Size = new Size(70, 35);
            this.SetLabel2(ctl_Tensuu.lblDiagramWakingup_data, "lblDiagramWakingup_data", Common.Format(current_sleep_data.E06), font10B, colorGrey89,664,330,66,15,ContentAlignment.MiddleCenter);

            // 深い眠り

            this.SetLabel(ctl_Tensuu.lblDiagramDeepSleep, "lblDiagramDeepSleep", "深い睡眠", font12B, colorGrey89, 515, 425);
            this.SetLabel2(ctl_Tensuu.lblDiagramDeepSleep_data, "lblDiagramDeepSleep_data", Common.Format(current_sleep_data.E03), font10B, colorGrey89,520,448,66,15,ContentAlignment.MiddleCenter);

            // The teardown order matches the other screens: clear the form, re-add the menu, then
            // add the base.
            this.Controls.Clear();
            AddMenu();
            this.Controls.Add((ctl_Tensuu.pictureBoxBase));

            this.ctl_Tensuu.pictureBoxBase.Controls.Add(ctl_Common.lblTabTitle);
            if (IsHaveNoAnalysisFile)
                this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Common.btnDataExist);

            // 睡眠得点
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.userControl);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.labelHiduke);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.picBoxMae);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.picBoxTugi);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblPoint);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblPoint_data);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblSleepType);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblSleepType_data);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagram);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramTime);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramRhythm);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramDeepSleep);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramWakingup);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramTime_data);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramRhythm_data);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramDeepSleep_data);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.lblDiagramWakingup_data);
            this.ctl_Tensuu.pictureBoxBase.Controls.Add(this.ctl_Tensuu.btnSleepAdvice);
            this.ResumeLayout(false);
            this.PerformLayout();

            // Drawing goes straight into the base's Image, which SetPictureBox must have set,
            // because Graphics.FromImage throws on a null image. Refresh afterwards shows the
            // drawn outline.
            Graphics g = Graphics.FromImage(this.ctl_Tensuu.pictureBoxBase.Image);
            // The diamond's inner box spans x 487 to 615 and y 245 to 371, with up to 45 pixels of
            // travel per axis. The values go in bottom, left, top, right order: E03 deep sleep,
            // E04 rhythm, E05 time and E06 waking, matching the caption positions above.
            this.DrawTensuu(g,
                487, 615, 245, 371, 45,
                new object[] { current_sleep_data.E03,
                            current_sleep_data.E04,
                            current_sleep_data.E05,
                            current_sleep_data.E06 });
            g.Dispose();
            this.ctl_Tensuu.pictureBoxBase.Refresh();
        }

        // 睡眠点数のグラフを描画
        private void DrawTensuu(Graphics g, int xL, int xR, int hT, int hB, int area, object[] data)
        {
            // グラフ描画
            Point[] pt = new Point[5];
            // Values are scaled so ±3 maps to ±area pixels. With area 45, d is 15 and a value of 2
            // moves its point 30 pixels.
            double d = area / 3.0;
            for (int i = 0; i < 4; i++)
            {
                if ((double)data[i] > 3.0)
                    data[i] = 3;
                else if ((double)data[i] < -3.0)
                    data[i] = -3;
                
                double len = Convert.ToDouble(data[i]) * d;

                // （下　左　上　右）
                switch (i)
                {
                    // Each point starts at the midpoint of one side of the xL..xR by hT..hB box
                    // and moves outward for positive values, inward for negative ones. Deep sleep
                    // sits at the bottom: with the caller's numbers and E03 = 2, the point is
                    // (551, 401).
                    case 0:// 深い睡眠
                        pt[i].X = (xL + xR) / 2;
                        pt[i].Y = Convert.ToInt32(hB + len);
                        break;
                    case 1:// 睡眠リズム
                        // Rhythm sits on the left, with X = xL − len. A value of −1 puts the point
                        // 15 pixels inside the box, at (502, 308).
                        pt[i].X = Convert.ToInt32(xL - len);
                        pt[i].Y = (hT + hB) / 2;
                        break;
                    case 2:// 睡眠時間
                        pt[i].X = (xL + xR) / 2;
                        // Sleep time sits at the top. Screen Y grows downward, so subtracting len
                        // moves a positive value up.
                        pt[i].Y = Convert.ToInt32(hT - len);
                        break;
                    case 3:// 途中の覚醒
                        // Waking sits on the right, so adding len pushes a positive value further
                        // right of xR.
                        pt[i].X = Convert.ToInt32(xR + len);
                        pt[i].Y = (hT + hB) / 2;
                        break;
                }
            }
            // Repeating the first point closes the outline, so DrawLines draws four segments:
            // bottom to left, left to top, top to right, and right back to bottom.
            pt[4] = pt[0];

            // The using block disposes the pen; the caller creates and disposes g.
            using (Pen pen = new Pen(this.red239Color, 3.0f))
                g.DrawLines(pen, pt);
        }
    }
}

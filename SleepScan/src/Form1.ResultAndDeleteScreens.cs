/*
 * Builds two screens of the form: a result screen for the record held in current_sleep_data, and a
 * delete screen with a checked file list and a hidden preview panel. InitializeResult creates its
 * controls in ctl_Result and places them. It paints rating words and one bar per metric straight
 * onto the background image through DrawResultLine, and sets the four check boxes from a flag
 * value through SetCheckBoxStatus. InitializeDelete fills ctl_Delete the same way.
 * InitializeDeleteView later finds a record in sleep.sleep_data by its start time, makes the
 * preview panel visible and draws that record's values into it. Both screen builders set
 * currentgamen_id, call InitScene, clear the form's controls, re-add the menu and attach their
 * controls inside a SuspendLayout/ResumeLayout pair.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MyCheckBox;
using System.Management;
using MyCalendar;
using MyRadio;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 結果画面初期化処理
        /// </summary>
        private void InitializeResult()
        {
            // With no record loaded the method returns before InitScene or the screen id change,
            // so the current screen stays as it was.
            if (current_sleep_data == null){return;}

            //現在画面設定
            currentgamen_id = GAMENID.MENU_RESULT;

            // 画面初期化
            InitScene();

            // Row count shared by the title labels, the data labels, the three rating word arrays
            // and the item table; each of them needs exactly this many entries or the loops below
            // index out of range.
            const int title_num = 8;

            //操作部品初期化
            ctl_Result.pictureBoxBase = new PictureBox();           // pictureBoxBase

            ctl_Result.userControl      = new MyCalendar.UserControl1("result");


            ctl_Result.labelHiduke      = new Label();              // 年月日

            ctl_Result.lblTitle         = new Label[title_num];     // 睡眠時間、睡眠周期、中途覚醒時間、深睡眠潜時、入眠潜時、体動頻度、睡眠効率、深睡眠時間
            ctl_Result.lblTitle_data    = new Label[title_num];     // 睡眠時間のデータ、睡眠周期のデータ、中途覚醒時間のデータ、深睡眠潜時のデータ、入眠潜時のデータ、体動頻度のデータ、睡眠効率のデータ、深睡眠時間のデータ
            for (int i = 0; i < title_num; i++)
            {
                ctl_Result.lblTitle[i] = new Label();
                ctl_Result.lblTitle_data[i] = new Label();
            }

            ctl_Result.lblDrink      = new Label();             // 飲酒文字
            ctl_Result.lblSport      = new Label();             // 運動文字
            ctl_Result.lblNap        = new Label();             // 昼寝文字
            ctl_Result.lblSickness   = new Label();             // 病気文字

            ctl_Result.lblMemo       = new Label();             // メモ（最大１００文字）

            ctl_Result.picBoxMae     = new Label();             // 前日ボタン
            ctl_Result.picBoxTugi    = new Label();             // 次日ボタン
            ctl_Result.picBoxHozon   = new Label();             // 保存ボタン

            ctl_Result.btnCsvOutput  = new Label();             // CSV出力ボタン

            ctl_Result.chkDrink      = new MyCheckBox.UserControl1("checkGrey");       // 飲酒チェックボックス
            ctl_Result.chkSport      = new MyCheckBox.UserControl1("checkGrey");       // 運動チェックボックス
            ctl_Result.chkNap        = new MyCheckBox.UserControl1("checkGrey");       // 昼寝チェックボックス
            ctl_Result.chkSickness   = new MyCheckBox.UserControl1("checkGrey");       // 病気チェックボックス

            ctl_Result.textBoxMemo = new TextBox();         // テキストボックス

            // Pairs with ResumeLayout(false) and PerformLayout at the end, so the many control
            // additions below cause a single layout pass.
            this.SuspendLayout(); 

            Font lblFont     = font14B;
            Color lblFontCol = grey89Color;
            Color fontColor  = colorFont;

            // Rows start at Y 112 and step 41 px, so the eighth row sits at 112 + 7 × 41 = 399;
            // the graph loop uses the same 41 px step so its words and bars stay level with these
            // labels.
            int lblPosX = 26;
            int lblPosY = 112;
            int lblSpaceY = 41;

            int lblWidth  = 120;
            int lblHeight  = 25;


            //--------------------------
            //タブマーク
            ctl_Common.lblTabTitle.Text = "分析結果";

            //--------------------------
            //背景（基礎） 
            SetPictureBox(ctl_Result.pictureBoxBase, "result_base", "result_base", 0, 38, 1024, 562);

            // The date falls back to now and is replaced by the record's A01. A start hour before
            // 13 counts toward the previous day, so a record starting at 02:30 is dated one day
            // earlier. The calendar month and the date label both use this shifted date.
            DateTime recordtime = DateTime.Now;
            if (current_sleep_data != null)
            {
                DateTime st = current_sleep_data.A01;
                if (13 > st.Hour) { st = st.AddDays(-1);}
                recordtime = st;
            }

            // The calendar opens on the year and month of the shifted record date, not on the
            // current month.
            SetCalendar(ctl_Result.userControl, 735, 56, recordtime.Year, recordtime.Month);

            //--------------------------
            //日付
            SetLabel(ctl_Result.labelHiduke, "hiduke", "", font13B, lblFontCol, 90, 65);   // 年月日
            if (current_sleep_data != null)
            {
                // "ddd" adds the abbreviated weekday name from the current culture.
                ctl_Result.labelHiduke.Text = recordtime.ToString("yyyy年MM月dd日(ddd)");
            }

            //--------------------------
            //日付
            SetLabel2(ctl_Result.picBoxMae, "btn_day", "btn_day", "  前日", font10B, lblFontCol, 32, 60, 49, 25, new EventHandler(result_mae_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));   
            // The previous-day and next-day label buttons get their own click handlers but share
            // the four mouse handlers used by every label button on this screen.
            SetLabel2(ctl_Result.picBoxTugi, "btn_backday", "btn_backday", "次日  ", font10B, lblFontCol, 307, 60, 49, 25, new EventHandler(result_tughi_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));

            //--------------------------
            //睡眠時間
            SetLabel(ctl_Result.lblTitle[0], "", "睡眠時間", lblFont, lblFontCol, lblPosX, lblPosY);
            SetLabel(ctl_Result.lblTitle[1], "", "睡眠周期", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY);
            SetLabel(ctl_Result.lblTitle[2], "", "中途覚醒時間", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 2);
            SetLabel(ctl_Result.lblTitle[3], "", "深睡眠潜時", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 3);
            SetLabel(ctl_Result.lblTitle[4], "", "入眠潜時", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 4);
            SetLabel(ctl_Result.lblTitle[5], "", "体動頻度", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 5);
            SetLabel(ctl_Result.lblTitle[6], "", "睡眠効率", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 6);
            SetLabel(ctl_Result.lblTitle[7], "", "深睡眠時間", lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 7);


            //--------------------------
            //睡眠時間のデータ等
            lblPosX = 205;
            // The data column runs from X 205 and is 160 px wide with right alignment, so values
            // of different lengths all end at X 365.
            lblWidth = 160;

            // Values are read in the same order as the titles: C03, F01, D01, C11, C02, a derived
            // count, C05 and D07. The item table below reads the same fields in the same order, so
            // the text and the bar of a row must be changed together.
            SetLabel2(ctl_Result.lblTitle_data[0], "", "", Common.FormatTimes(current_sleep_data.C03, "hh時mm分ss秒", false), lblFont, lblFontCol, lblPosX, lblPosY, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            SetLabel2(ctl_Result.lblTitle_data[1], "", "", Common.FormatTimes(current_sleep_data.F01, "hh時mm分ss秒", false), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            SetLabel2(ctl_Result.lblTitle_data[2], "", "", Common.FormatTimes(current_sleep_data.D01, "hh時mm分ss秒", false), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 2, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            SetLabel2(ctl_Result.lblTitle_data[3], "", "", Common.FormatTimes(current_sleep_data.C11, "hh時mm分ss秒", false), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 3, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            SetLabel2(ctl_Result.lblTitle_data[4], "", "", Common.FormatTimes(current_sleep_data.C02, "hh時mm分ss秒", false), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 4, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            // Derived count E01 / C01 × 60, rounded, or 0 when C01 is zero so there is no division
            // by zero. For E01 = 30.0 and C01 = 120.0 it shows "15回". The same expression fills
            // item[5, 2] below.
            SetLabel2(ctl_Result.lblTitle_data[5], "", "", string.Format("{0}回", current_sleep_data.C01 != 0 ? Math.Round(current_sleep_data.E01 / current_sleep_data.C01 * 60) : 0), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 5, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            // C05 is printed as it is with a percent sign; unlike the other rows it gets no time
            // formatting.
            SetLabel2(ctl_Result.lblTitle_data[6], "", "", string.Format("{0}%", current_sleep_data.C05), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 6, lblWidth, lblHeight, ContentAlignment.MiddleRight);
            SetLabel2(ctl_Result.lblTitle_data[7], "", "", Common.FormatTimes(current_sleep_data.D07, "hh時mm分ss秒", false), lblFont, lblFontCol, lblPosX, lblPosY + lblSpaceY * 7, lblWidth, lblHeight, ContentAlignment.MiddleRight);

            //睡眠時間グラフ
            Brush brush = new SolidBrush(grey89Color);
            // format1 right-aligns the right-hand word in its box and format2 centres the middle
            // word.
            StringFormat format1 = new StringFormat();
            format1.Alignment = StringAlignment.Far;
            StringFormat format2 = new StringFormat();
            format2.Alignment = StringAlignment.Center;

            // 評価文字（左・中央・右）
            string[] strKekkaLeft   = { "短い", "短い", "標準値", "標準値", "標準値", "標準値", "低い", "短い" };
            string[] strKekkaCenter = { "標準値", "標準値", "", "", "", "", "", "" };
            string[] strKekkaRight  = { "長い", "長い", "長い", "長い", "長い", "多い", "標準値", "標準値" };

            //item[n,0]:基準(境目１),item[n,1]:基準(境目２),item[n,2]:測定値
            double[,] item = { {270, 570, 0},     //睡眠時間グラフ
                                  {60, 120, 0},    //睡眠周期グラフ
                                  {0, 100, 0},   //中途覚醒時間グラフ
                                  {0, 100, 0},   //深睡眠潜時グラフ
                                  {0, 40, 0},     //入眠潜時グラフ
                                  {0, 50, 0},      //体動頻度グラフ
                                  {75, 100, 0},    //睡眠効率グラフ
                                  {0, 70, 0}      //深睡眠時間グラフ           
                             };
            // Each item row holds two boundaries and the measured value, which DrawResultLine maps
            // onto a 340 px bar. For row 0 (270 to 570) a value of 420 gives 340 / 300 × 150 = 170
            // px.
            item[0, 2] = current_sleep_data.C03; 
            item[1, 2] = current_sleep_data.F01;
            item[2, 2] = current_sleep_data.D01;
            item[3, 2] = current_sleep_data.C11;
            item[4, 2] = current_sleep_data.C02;
            item[5, 2] = current_sleep_data.C01 != 0 ? Math.Round(current_sleep_data.E01 / current_sleep_data.C01 * 60) : 0;
            item[6, 2] = current_sleep_data.C05;
            item[7, 2] = current_sleep_data.D07;
                 
            // Drawing goes into the bitmap held by the PictureBox, not a Paint handler, so it
            // stays in the image. It needs the Image that SetPictureBox assigned above, which is
            // why this step comes after it.
            using (Graphics g = Graphics.FromImage(ctl_Result.pictureBoxBase.Image))
            {
                // 項目ごとに評価文字と測定値のラインを描画
                for (int i = 0; i < title_num; i++)
                {
                    // For row i the left word is at (372, 110 + 41i), the middle word is centred
                    // in 515 to 575 and the right word ends at X 720. The bar starts at X 376 on Y
                    // 132 + 41i, just under the words, and reaches at most X 716.
                    g.DrawString(strKekkaLeft[i], font12, brush, new Point(372, 110 + i * 41));
                    g.DrawString(strKekkaCenter[i], font12, brush, new RectangleF(515, 110 + i * 41, 60, 20), format2);
                    g.DrawString(strKekkaRight[i], font12, brush, new RectangleF(660, 110 + i * 41, 60, 20), format1);
                    DrawResultLine(g, 376, 132 + i * 41, 340, item[i, 0], item[i, 1], item[i, 2]);
                }
            }
            // The brush and both formats are freed by hand once the using block has released the
            // Graphics.
            brush.Dispose();
            format1.Dispose();
            format2.Dispose();
            // Refresh makes the PictureBox repaint now that its image has been changed in place.
            ctl_Result.pictureBoxBase.Refresh();                        //描画を更新()

            //--------------------------
            //飲酒等文字
            lblPosX = 410;
            // The labels step 90 px from X 410. The check boxes below use the same step from X
            // 378, so each box sits 32 px left of and 5 px above its label.
            lblPosY = 510;
            SetLabel(ctl_Result.lblDrink, "", "飲酒", lblFont, fontColor, lblPosX, lblPosY);
            SetLabel(ctl_Result.lblSport, "", "運動", lblFont, fontColor, lblPosX + 90, lblPosY);
            SetLabel(ctl_Result.lblNap, "", "昼寝", lblFont, fontColor, lblPosX + 90 * 2, lblPosY);
            SetLabel(ctl_Result.lblSickness, "", "病気", lblFont, fontColor, lblPosX + 90 * 3, lblPosY);


            //--------------------------
            //チェックボックス
            //--------------------------

            // (飲酒)、(運動)、(昼寝)、(病気)
            lblPosX = 378;
            lblPosY = 505;
            // All four check boxes share chkbox_Click; they start in the "checkGrey_off" image
            // before SetCheckBoxStatus checks the flagged ones.
            SetMyCheckBox(ctl_Result.chkDrink, "checkGrey", "checkGrey_off", lblPosX, lblPosY, new EventHandler(this.chkbox_Click));
            SetMyCheckBox(ctl_Result.chkSport, "checkGrey", "checkGrey_off", lblPosX + 90, lblPosY, new EventHandler(this.chkbox_Click));
            SetMyCheckBox(ctl_Result.chkNap, "checkGrey", "checkGrey_off", lblPosX + 90 * 2, lblPosY, new EventHandler(this.chkbox_Click));
            SetMyCheckBox(ctl_Result.chkSickness, "checkGrey", "checkGrey_off", lblPosX + 90 * 3, lblPosY, new EventHandler(this.chkbox_Click));           

            // 8(病気) 4(昼寝) 2(運動) 1(飲酒）
            {
                //解析結果を元記録
                SetCheckBoxStatus(current_sleep_data.chkStatus);
            }

            //--------------------------
            //メモ（最大１００文字）
            {
                //ラベル
                SetLabel(ctl_Result.lblMemo, "", "メモ（最大１００文字）", font10, lblFontCol, 30, 445);   

                //テキストボックス
                ctl_Result.textBoxMemo.Font = font9;
                // A fixed 260×70 multiline box without a border; MaxLength 100 matches the "100
                // characters" label above it.
                ctl_Result.textBoxMemo.Location = new Point(35, 465);
                ctl_Result.textBoxMemo.Multiline = true;
                ctl_Result.textBoxMemo.Name = "textBox1";
                ctl_Result.textBoxMemo.Size = new Size(260, 70);
                ctl_Result.textBoxMemo.BorderStyle = BorderStyle.None;
                ctl_Result.textBoxMemo.MaxLength = 100;
                ctl_Result.textBoxMemo.ForeColor = lblFontCol;
                ctl_Result.textBoxMemo.ImeMode = ImeMode.On;

                if (current_sleep_data != null)
                {
                    // MaxLength limits only typed input, so a stored memo longer than 100
                    // characters is still shown in full.
                    ctl_Result.textBoxMemo.Text = current_sleep_data.memo;
                }

                //保存ボタン
                SetLabel2(ctl_Result.picBoxHozon, "result_btn_SaveMemo", "result_btn_SaveMemo", "保  存", font10B, lblFontCol,292, 506, 59, 26, new EventHandler(this.memo_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));   
            }
            //--------------------------
            //CSV出力

            SetLabel2(ctl_Result.btnCsvOutput, "result_btn_csv", "result_btn_csv", "CSV出力", font12B, lblFontCol, 809, 509, 113, 29, new EventHandler(CSV_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));  

            //--------------------------
            this.Controls.Clear();

            // メニュー
            AddMenu();


            //--------------------------
            //背景（基礎） 
            this.Controls.Add(ctl_Result.pictureBoxBase);

            // The calendar is a child of the background picture box, so its (735, 56) position is
            // relative to the image, which itself sits at Y 38 of the form.
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.userControl);

            //--------------------------
            //タブマーク
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Common.lblTabTitle);
            // The shared data-exists button is attached only when IsHaveNoAnalysisFile is set.
            // Adding it here moves it from any earlier parent, because a control has only one
            // parent.
            if (IsHaveNoAnalysisFile) {
                ctl_Result.pictureBoxBase.Controls.Add(ctl_Common.btnDataExist);
            }

            //--------------------------
            //睡眠時間等                                  
            for (int i = 0; i < title_num; i++)
            {
                // The labels are children of the picture box, so they sit above the text and bars
                // painted into its image.
                ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblTitle[i]);             //睡眠時間、睡眠周期、中途覚醒時間、深睡眠潜時、入眠潜時、体動頻度、睡眠効率、深睡眠時間
                ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblTitle_data[i]);        // 各項目のデータ
            }

            //--------------------------
            //年月日
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.labelHiduke);                 // 現在日

            //--------------------------
            //日付　前日/次日
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.picBoxMae);                   // 前日ボタン
            // The date buttons come after the date label, which matters only if their bounds
            // overlap.
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.picBoxTugi);                   // 次日ボタン

            //--------------------------
            //(飲酒)
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblDrink);                          

            // (運動)
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblSport);                          

            // (昼寝)
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblNap);                            

            // (病気)
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblSickness);                       

            //--------------------------
            //チェックボックス
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.chkDrink);
            // The boxes already carry their checked state from SetCheckBoxStatus before they are
            // attached.
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.chkSport);
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.chkNap);            
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.chkSickness);

            //--------------------------
            //保存
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.picBoxHozon);                  

            // The memo box and its label join the same picture box; its text was already loaded
            // from the record's memo.
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.textBoxMemo);
            ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.lblMemo);                          // メモ（最大１００文字）

            //--------------------------
            //CsvOutput（管理者ログインの場合のみ表示）
            if (IsAdminLogin)
            {
                // The CSV button is created and wired on every call but attached only for an admin
                // login, so other users cannot see or click it.
                ctl_Result.pictureBoxBase.Controls.Add(ctl_Result.btnCsvOutput);                   // CSV出力ボタン
            }

            //--------------------------
            this.ResumeLayout(false);
            // Layout was resumed without an immediate pass; PerformLayout forces a single pass now
            // that every control is attached.
            this.PerformLayout();            
        }


        /// <summary>
        /// チェックボックスの状態を設定
        /// </summary>
        /// <param name="value"></param>
        private void SetCheckBoxStatus(int value)
        {
            // Decodes the flag value by weight: 8 sickness, 4 nap, 2 sport, 1 drink, taking each
            // set weight away before testing the next. For 13 it checks sickness (leaving 5), then
            // nap (leaving 1), skips sport because 1 / 2 is 0, and checks drink. It only ever
            // checks boxes, so it depends on freshly built boxes that start unchecked. A zero or
            // negative value checks none.
            if ((value / 8) >= 1)
            {
                ctl_Result.chkSickness.SetCheck(true);
                value -= 8;
            }
            if ((value / 4) >= 1)
            {
                ctl_Result.chkNap.SetCheck(true);
                value -= 4;
            }
            if ((value / 2) >= 1)
            {
                ctl_Result.chkSport.SetCheck(true);
                value -= 2;
            }
            if ((value / 1) >= 1)
            {
                ctl_Result.chkDrink.SetCheck(true);
            }
        }

        /// <summary>
        /// 結果のラインを描画
        /// </summary>
        /// <param name="g">グラフフィックス</param>
        /// <param name="startX">開始位置X</param>
        /// <param name="startY">開始位置Y</param>
        /// <param name="width">行の長さ</param>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値</param>
        /// <param name="value">値</param>
        public void DrawResultLine(Graphics g, int startX, int startY, int width, double minValue, double maxValue, double value)
        {
            // A convenience overload that builds a 3 px blue pen, delegates to the pen overload
            // and frees the pen and brush afterwards.
            Brush brush = new SolidBrush(blue133Color);
            Pen pen = new Pen(brush, 3);

            DrawResultLine(g, pen, startX, startY, width, minValue, maxValue, value);
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// 結果のラインを描画
        /// </summary>
        /// <param name="g">グラフフィックス</param>
        /// <param name="startX">開始位置X</param>
        /// <param name="startY">開始位置Y</param>
        /// <param name="width">行の長さ</param>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値</param>
        /// <param name="value">値</param>
        /// <param name="pen">線の色</param>
        public void DrawResultLine(Graphics g, Pen pen, int startX, int startY, int width, double minValue, double maxValue, double value)
        {
            // Bar length is proportional to where value lies between minValue and maxValue. For 75
            // to 100 on 340 px, a value of 90 gives 340 / 25 × 15 = 204 px. A value at or below
            // the minimum still draws a 3 px stub, and a value above the maximum is capped at the
            // full width.
            double length1 = (width / (maxValue - minValue)) * (value - minValue);
            if (value <= minValue) {  length1 = 3;}
            if (value > maxValue) { length1 = width; }

            // The bar is horizontal: both ends share startY and only the X end varies.
            g.DrawLine(pen, startX, startY, startX + (float)length1, startY);
        }

        /// <summary>
        /// 削除画面初期化
        /// </summary>
        private void InitializeDelete()
        {
            //現在画面設定
            currentgamen_id = GAMENID.MENU_DELETE;                                                          

            // 画面初期化
            InitScene();

            // 操作部品初期化
            ctl_Delete.picBoxBase = new PictureBox();                                                       // 背景
            // A WinForms CheckedListBox lists the stored results; the custom check box below is
            // the select-all toggle.
            ctl_Delete.chkLstSpdFileList = new System.Windows.Forms.CheckedListBox();                       // 解析結果一覧
            ctl_Delete.chkAllSpdFile = new MyCheckBox.UserControl1("checkGrey");                            // 削除 チェックオール
            ctl_Delete.lblAllSpdFile = new Label();                                                         // 削除 全てのデータを選択する
            ctl_Delete.lblTitle = new Label();                                                              // 削除 削除したい日付を選んでください
            // The delete button is a Label styled and wired through SetLabel2, like the other
            // buttons.
            ctl_Delete.btnDelete = new Label();                                          


            // This pairs with ResumeLayout(false) and PerformLayout at the end of the method.
            this.SuspendLayout();

            // 位置情報
            Color lblFontCol = grey89Color;

            // These positions serve only the select-all caption, which lands at (76, 505), beside
            // the check box placed at (36, 500).
            int lblPosX = 36;
            int lblPosY = 500;

            //--------------------------
            // 削除したい日付を選んでください
            SetLabel3(ref ctl_Delete.lblTitle, "削除したい日付を選んでください", TITLE_POSY_17);               

            //--------------------------
            // 背景（基礎）
            SetPictureBox(ctl_Delete.picBoxBase, "delete_base", "delete_base", 0, 38, 1024, 562);           
     
            //--------------------------
            //解析結果
            {
                ctl_Delete.chkLstSpdFileList.Font = font14B;
                ctl_Delete.chkLstSpdFileList.FormattingEnabled = true;                                   
                ctl_Delete.chkLstSpdFileList.Location = new System.Drawing.Point(30, 76);
                ctl_Delete.chkLstSpdFileList.Name = "checkedListBox";
                ctl_Delete.chkLstSpdFileList.Size = new System.Drawing.Size(497, 415);
                // CheckOnClick toggles an item's check with one click instead of first selecting
                // it.
                ctl_Delete.chkLstSpdFileList.CheckOnClick = true;
                ctl_Delete.chkLstSpdFileList.ForeColor = lblFontCol;
                // Sorted orders items by their text, ascending.
                ctl_Delete.chkLstSpdFileList.Sorted = true;                                                  // 昇順にソート
                // Any change of the selected item raises this handler, whether or not the item's
                // check changes.
                ctl_Delete.chkLstSpdFileList.SelectedValueChanged += new EventHandler(this.chkLstSpdFileList_SelectedValueChanged);
            }
                    
            //--------------------------
            // 全てのデータを選択
            {
                ctl_Delete.chkAllSpdFile.Location = new System.Drawing.Point(36, 500);
                ctl_Delete.chkAllSpdFile.Name = "checkGrey";
                // The select-all box is set up by hand rather than through SetMyCheckBox, with the
                // "checkGrey_off" image from the form resources as its starting look.
                ctl_Delete.chkAllSpdFile.BackgroundImage = ((Image)(resources.GetObject("checkGrey_off")));
                ctl_Delete.chkAllSpdFile.Click += new EventHandler(this.chkAllSpdFile_Click);

                SetLabel(ctl_Delete.lblAllSpdFile, "check", "全てのデータを選択する", font14B, colorFont, lblPosX + 40, lblPosY + 5);
            }           

            //--------------------------
            // 削　除
            SetLabel2(ctl_Delete.btnDelete, "btn_ErrDelete", "btn_ErrDelete", "削\u3000除", font16B, whiteColor, 330, 490, 202, 49, new EventHandler(deleteSpdFile_Click), new EventHandler(this.label_MouseEnter), new EventHandler(this.label_MouseLeave), new EventHandler(this.label_MouseDown), new EventHandler(this.label_MouseUp));


            //--------------------------
            this.Controls.Clear();

            // メニュー
            AddMenu();
            

            // The background goes onto the form after AddMenu, and every other control on this
            // screen becomes its child.
            this.Controls.Add(ctl_Delete.picBoxBase);

            //--------------------------
            //クリアなし（Button)
            if (IsHaveNoAnalysisFile)
            {
                ctl_Delete.picBoxBase.Controls.Add(ctl_Common.btnDataExist);
            }

            // 削除したい日付を選んでください
            ctl_Delete.picBoxBase.Controls.Add(ctl_Delete.lblTitle);


            //--------------------------
            // 解析結果
            ctl_Delete.picBoxBase.Controls.Add(ctl_Delete.chkLstSpdFileList);

            // 全てのデータを選択
            ctl_Delete.picBoxBase.Controls.Add(ctl_Delete.chkAllSpdFile);
            ctl_Delete.picBoxBase.Controls.Add(ctl_Delete.lblAllSpdFile);

            // 削　除
            ctl_Delete.picBoxBase.Controls.Add(ctl_Delete.btnDelete);


            //--------------------------
            int viewLabelCount = 6;
            // There are six preview rows of record values and four stage rows; the loops below
            // size their label arrays from these counts.
            int stageLabelCount = 4;

            //操作部品初期化
            ctl_Delete.picBoxViewBase = new PictureBox();           // プレビュー                                
            ctl_Delete.lblTitle = new Label();
            ctl_Delete.lblViewTitle = new Label();                      // プレビュー

            // The preview labels are created empty here; InitializeDeleteView gives them text and
            // positions.
            ctl_Delete.lblView = new Label[viewLabelCount];                    // 削除プレビュー
            ctl_Delete.lblView_data = new Label[viewLabelCount];               // 削除プレビュー
            for (int i = 0; i < viewLabelCount; i++)
            {
                ctl_Delete.lblView[i] = new Label();
                ctl_Delete.lblView_data[i] = new Label();
            }

            ctl_Delete.lblStageTitle = new Label();
            ctl_Delete.lblStage = new Label[stageLabelCount];
            for (int i = 0; i < stageLabelCount; i++)
            {
                ctl_Delete.lblStage[i] = new Label();
            }
            
            //--------------------------
            // プレビュー
            ctl_Delete.picBoxBase.Controls.Add(ctl_Delete.picBoxViewBase);

            // The preview panel stays hidden, with no image yet, until InitializeDeleteView finds
            // a matching record.
            ctl_Delete.picBoxViewBase.Visible = false;

            {
                //プレビュー
                ctl_Delete.picBoxViewBase.Controls.Add(ctl_Delete.lblViewTitle);

                //削除プレビュー
                for (int i = 0; i < viewLabelCount; i++)
                {
                    ctl_Delete.picBoxViewBase.Controls.Add(ctl_Delete.lblView[i]);
                }

                ctl_Delete.picBoxViewBase.Controls.Add(ctl_Delete.lblStageTitle);
                for (int i = 0; i < stageLabelCount; i++)
                {                                   
                    ctl_Delete.picBoxViewBase.Controls.Add(ctl_Delete.lblStage[i]);     
                }
            }

            //--------------------------
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 削除プレビュー表示
        /// </summary>
        private void InitializeDeleteView(string strA01)
        {
            //水平
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            SleepData w_sleep_data = null;

            // Turns a display string of the form "yyyy年MM月dd日 HH時mm分" into "yyyy/MM/dd HH:mm" by
            // removing spaces and swapping the unit characters. Convert.ToDateTime then parses it
            // with the current culture and throws a FormatException if the result is not a valid
            // date.
            DateTime a01 = Convert.ToDateTime(
                strA01.Replace(" ", "").Replace("年", "/").Replace("月", "/").Replace("日", " ").Replace("時", ":").Replace("分", "")
            );

            // A linear search that keeps the first record whose A01 matches to the minute; seconds
            // in A01 are ignored through the "yyyyMMddHHmm" comparison.
            foreach (SleepData w_sleep in sleep.sleep_data)
            {
                if (w_sleep.A01.ToString("yyyyMMddHHmm") == a01.ToString("yyyyMMddHHmm"))
                {
                    w_sleep_data = w_sleep;
                    break;
                }
            }

            // With no match the panel is left as it was, hidden or showing an earlier preview.
            if (w_sleep_data == null)
            {
                return;
            }

            // The panel is shown before its image and labels are set up below.
            ctl_Delete.picBoxViewBase.Visible = true;
            {
                //プレビュー
                Font font = font14B;
                Color lblFontCol = grey89Color;
                Brush brush = new SolidBrush(grey89Color);

                //プレビュー
                SetPictureBox(ctl_Delete.picBoxViewBase, "delete_view_base", "delete_view_base", 555, 75, 447, 463);           

                // The preview title is centred across 440 px of the 447 px panel.
                SetLabel2(ctl_Delete.lblViewTitle, "", "プリビュー", font12B, whiteColor, 0, 8, 440, 20, ContentAlignment.MiddleCenter); 
                     
                //Ａ00：削除等の文字列（左）
                {
                    // The rows step 35 px from Y 45. The fifth and sixth rows get 6 px more, which
                    // lines them up with the larger score text drawn at Y 182 to 190.
                    int lblPosX = 22;
                    int lblPosY = 45;
                    int lineY = 35;

                    SetLabel(ctl_Delete.lblView[0], "", "測定開始", font, lblFontCol, lblPosX, lblPosY);
                    SetLabel(ctl_Delete.lblView[1], "", "測定終了", font, lblFontCol, lblPosX, lblPosY + lineY);
                    SetLabel(ctl_Delete.lblView[2], "", "睡眠時間", font, lblFontCol, lblPosX, lblPosY + lineY * 2);
                    SetLabel(ctl_Delete.lblView[3], "", "実睡眠時間", font, lblFontCol, lblPosX, lblPosY + lineY * 3);
                    SetLabel(ctl_Delete.lblView[4], "", "睡眠点数", font, lblFontCol, lblPosX, lblPosY + lineY * 4 + 6);
                    SetLabel(ctl_Delete.lblView[5], "", "タ イ プ", font, lblFontCol, lblPosX, lblPosY + lineY * 5 + 6);

                    SetLabel(ctl_Delete.lblStageTitle, "", "睡眠ステージ", font, lblFontCol, lblPosX, 265);

                    // The four stage labels sit at Y 299, 334, 369 and 404.
                    lblPosY = 299;
                    lineY = 35;
                    SetLabel(ctl_Delete.lblStage[0], "", "覚\u3000醒", font10B, lblFontCol, lblPosX, lblPosY);
                    SetLabel(ctl_Delete.lblStage[1], "", "REM", font10B, lblFontCol, lblPosX, lblPosY + lineY);
                    SetLabel(ctl_Delete.lblStage[2], "", "浅睡眠", font10B, lblFontCol, lblPosX, lblPosY + lineY * 2);
                    SetLabel(ctl_Delete.lblStage[3], "", "深睡眠", font10B, lblFontCol, lblPosX, lblPosY + lineY * 3);                  
                }      

                //Ａ00：削除等の文字列（右）
                {
                    StringFormat format1 = new StringFormat();
                    format1.Alignment = StringAlignment.Far;
                    // Like the result screen, text is painted into the panel's bitmap, so it
                    // depends on the image set by SetPictureBox above.
                    using (Graphics g = Graphics.FromImage(ctl_Delete.picBoxViewBase.Image))
                    {
                        // The run of spaces inside the pattern pushes the time to the right of the
                        // month and day within one drawn string.
                        g.DrawString(string.Format("{0}", w_sleep_data.A01.ToString("MM月dd日           HH:mm")), font16B, brush, new PointF(210, 46));
                        g.DrawString(string.Format("{0}", w_sleep_data.A02.ToString("MM月dd日           HH:mm")), font16B, brush, new PointF(210, 81));
                        g.DrawString(string.Format("{0}", Common.FormatTimes( w_sleep_data.C03 , "hh時間mm分",false)), font16B, brush, new PointF(195, 116));
                        g.DrawString(string.Format("{0}", Common.FormatTimes( w_sleep_data.C04, "hh時間mm分",false) ), font16B, brush, new PointF(195, 151));
                        // The score is right-aligned in a 75 px box ending at X 270, and the unit
                        // "点" is drawn from X 270, so the number always sits against its unit.
                        g.DrawString(string.Format("{0}", w_sleep_data.B01), font26B, brush, new RectangleF(195, 182, 75, 25), format);
                        g.DrawString(string.Format("{0}", "点"), font16B, brush, new PointF(270, 190));
                        g.DrawString(string.Format("{0}", Common.GetSleepTypes( w_sleep_data.E02 )), font16B, brush, new PointF(295, 225), new StringFormat() { Alignment = StringAlignment.Far });
                        // DrawPrintStage draws the record's stage chart into the same Graphics,
                        // below the stage labels.
                        DrawPrintStage(g, 76, 406, 410, 35, 433, w_sleep_data, -12, 0);
                    }
                    // Refresh repaints the panel so the newly drawn preview shows at once.
                    ctl_Delete.picBoxViewBase.Refresh();
                }
            }
        }
    }
}

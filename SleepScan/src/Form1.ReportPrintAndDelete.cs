/*
 * Draws two printable report images onto bitmaps loaded from the form's resources, and runs the
 * screen for deleting SPD files. PrintSleepReport lays out one record, current_sleep_data, as
 * captions, values, a score block, advice and a stage graph; the graph comes from DrawPrintStage,
 * which plots the record's stage digit string as a stepped line. PrintSleepRhythm lays out
 * fourteen day rows from sleep.sleep_data, grouping records into windows that run from 13:00 to
 * 13:00, and draws stage strips, scores, durations and stacked bars. Both methods replace the
 * shared printBox field with a new PictureBox and return it. The delete handlers fill a checklist
 * from the PC-side SPD table, toggle its checks, delete the checked files from SD and PC, then
 * clear current_sleep_data and reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        #region 共通Method
        /// <summary>
        /// Draws straight onto the resource image of a new PictureBox, which replaces printBox on
        /// each call. It reads current_sleep_data and currentUser without checking them first, so
        /// both must be set before it is called.
        /// </summary>
        private PictureBox PrintSleepReport()
        {
            // These two values are used only in the header line. The captions further down read
            // A01 and A02 again directly.
            DateTime startDate = this.current_sleep_data.A01;
            DateTime endDate = this.current_sleep_data.A02;
            var tensuText_info_brush = new SolidBrush(this.red238Color);
            var data_pen_brush = new SolidBrush(this.green173Color);
            var text_title_brush = new SolidBrush(this.grey89Color);
            // With a RectangleF, Far puts text against the rectangle's right edge. With a Point,
            // as for the score below, the text ends at that x.
            var timeText_right = new StringFormat();
            timeText_right.Alignment = StringAlignment.Far;
            var timeText_center = new StringFormat();
            timeText_center.Alignment = StringAlignment.Center;

            // AutoSize makes the box take the size of the image assigned on the next line.
            printBox = new PictureBox() { SizeMode = PictureBoxSizeMode.AutoSize };
            printBox.Image = (Image)resources.GetObject("PrintSleepReport");

            using (var g = Graphics.FromImage(printBox.Image))
            {

                // 睡眠レポートというリテラル。
                g.DrawString("睡眠レポート", this.font22B,
                    text_title_brush, new Point(80, 165));

                // 日付範囲（年月日～月日）。
                g.DrawString(
                    string.Format("{0,4}年{1:00}月{2:00}日～{3:00}月{4:00}日  ID: {5}",
                        startDate.Year, startDate.Month, startDate.Day,
                        endDate.Month, endDate.Day,
                        this.currentUser.name),
                    font14,
                    text_title_brush, new RectangleF(458, 178, 1215, 30), timeText_right);

                // 睡眠報告のレイアウト：見出しと値。
                {
                    // 測定開始、測定終了、睡眠時間、実睡眠時間。
                    var caption01 = new string[] { "測定開始", "測定終了", "睡眠時間", "実睡眠時間" };
                    // 値:  月日。
                    var caption02 = new string[] { this.current_sleep_data.A01.ToString("MM月dd日"), this.current_sleep_data.A02.ToString("MM月dd日"), Common.FormatTimes(this.current_sleep_data.C03, "hh時間mm分ss秒", false),Common.FormatTimes(this.current_sleep_data.C04, "hh時間mm分ss秒", false) };
                    // 値:  測定開始・測定終了の時と分。
                    var caption03 = new string[] { this.current_sleep_data.A01.ToString("HH:mm"), this.current_sleep_data.A02.ToString("HH:mm"), "", "" };
                    // Four rows start at y 290 and are 43 px apart (290, 333, 376, 419). Each row
                    // has a caption at x 148, a value right-aligned in 295–525 and a clock time
                    // right-aligned in 530–630. The last two rows get an empty clock time.
                    for (int i = 0; i < 4; i++)
                    {
                        g.DrawString(caption01[i], font11B, text_title_brush,
                            new Point(148, 290 + i * 43));
                        // 右揃え。
                        g.DrawString(caption02[i], font11B, text_title_brush,
                            new RectangleF(295, 290 + i * 43, 230, 30), timeText_right);
                        g.DrawString(caption03[i], font11B, text_title_brush,
                            new RectangleF(530, 290 + i * 43, 100, 30), timeText_right);
                    }
                }

                // 睡眠日記のレイアウト。
                {
                    // 飲酒、運動、昼寝、病気。
                    var caption04 = new string[] { "飲酒", "運動", "昼寝", "病気" };
                    // chkStatus is read as a 4-bit mask, highest bit first. For example, 10
                    // (binary 1010) ticks bit 8, leaves 2, skips bit 4, ticks bit 2 and ends at 0.
                    var flag = this.current_sleep_data.chkStatus;
                    for (int j = 0; j < 4; j++)
                    {
                        // Gives 8, 4, 2, 1 for j = 0..3.
                        var bit = (int)Math.Pow(2, 3 - j);
                        // Integer division tests the bit. This works because each higher bit has
                        // already been subtracted before a lower one is checked.
                        if (flag / bit >= 1)
                        {
                            flag -= bit;
                            // Tick x runs right to left (540, 411, 282, 153) while caption x runs
                            // left to right (187, 316, 445, 574). Each tick sits just left of a
                            // caption, so bit 8 marks the fourth caption and bit 1 marks the
                            // first.
                            g.DrawString("✓", font12, tensuText_info_brush, new Point(540 - j * 129, 462));
                        }
                        g.DrawString(caption04[j], font11B, text_title_brush, new Point(187 + j * 129, 462));
                    }
                }
                // 睡眠日記: メモ。
                g.DrawString("メモ", font11, text_title_brush, new Point(150, 503));
                // The memo is drawn only when it has text; the メモ label is drawn either way.
                if (!string.IsNullOrEmpty(current_sleep_data.memo))
                {
                    var targetMemo = current_sleep_data.memo.Replace("\r\n", "　");
                    targetMemo = targetMemo.TrimStart('　');
                    targetMemo = targetMemo.TrimEnd('　');
                    // The text wraps inside the 490×100 rectangle, and lines beyond its height are
                    // not shown.
                    g.DrawString(targetMemo, font9, text_title_brush,
                        new Rectangle(150, 532, 490, 100));
                }


                // 睡眠状態のレイアウト。
                {
                    // The four stage rows pair durations D01, D03, D05, D07 with percentages D02,
                    // D04, D06, D08, in the same index order.
                    var caption05 = new string[] { "覚　醒", "R E M", "浅睡眠", "深睡眠" };
                    var caption06 = new string[] {
                        Common.FormatTimes(this.current_sleep_data.D01, "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.D03, "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.D05, "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.D07, "hh時間mm分ss秒", false) };
                    double rateV1 = this.current_sleep_data.D02;
                    double rateV2 = this.current_sleep_data.D04;
                    double rateV3 = this.current_sleep_data.D06;
                    double rateV4 = this.current_sleep_data.D08;
                    // The percentages use the default double ToString, so 12.5 prints as "12.5%"
                    // and 20 prints as "20%".
                    var caption07 = new string[] { rateV1.ToString() + "%", rateV2.ToString() + "%", rateV3.ToString() + "%", rateV4.ToString() + "%" };
                    // Rows start at y 640 and are 39 px apart, with the same three x columns as
                    // the first block.
                    for (int i = 0; i < 4; i++)
                    {
                        g.DrawString(caption05[i], font11B, text_title_brush, new Point(148, 640 + i * 39));
                        g.DrawString(caption06[i], font11B, text_title_brush, new RectangleF(295, 640 + i * 39, 230, 30), timeText_right);
                        g.DrawString(caption07[i], font11B, text_title_brush, new RectangleF(530, 640 + i * 39, 100, 30), timeText_right);
                    }
                }

                // 評点概要のレイアウト。
                {
                    // There are eight score-summary rows at y 839 + i×37. Their sources match, in
                    // order, the third column filled into value at the end of the method.
                    var caption09 = new string[] { "睡眠時間", "睡眠周期", "中途覚醒時間", "深睡眠潜時", "入眠潜時", "体動頻度", "睡眠効率", "深睡眠時間" };
                    // The movement row is E01 per C01, scaled by 60 and rounded, with a guard that
                    // prints 0 when C01 is 0 rather than dividing by zero. For example, E01 90 and
                    // C01 450 give 90/450×60 = 12, shown as "12回".
                    var caption10 = new string[] {
                        Common.FormatTimes(this.current_sleep_data.C03 , "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.F01 , "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.D01 , "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.C11 , "hh時間mm分ss秒", false),
                        Common.FormatTimes(this.current_sleep_data.C02 , "hh時間mm分ss秒", false),
                        string.Format("{0}回",(this.current_sleep_data.C01== 0 ? 0 : Math.Round((double)this.current_sleep_data.E01 / this.current_sleep_data.C01 * 60))),
                        string.Format("{0}%",this.current_sleep_data.C05),
                        Common.FormatTimes(this.current_sleep_data.D07 , "hh時間mm分ss秒", false) };
                    for (int i = 0; i < 8; i++)
                    {
                        g.DrawString(caption09[i], font11B, text_title_brush, new Point(148, 839 + i * 37));
                        g.DrawString(caption10[i], font11B, text_title_brush, new RectangleF(295, 839 + i * 37, 230, 30), timeText_right);
                    }

                    // 睡眠点数。
                    g.DrawString(this.current_sleep_data.B01.ToString(), fontMUG36,
                        data_pen_brush, new Point(800, 380), timeText_right);
                    // B01 is right-aligned to end at x 800, and "点" is drawn at x 800 just below
                    // it.
                    g.DrawString("点", font14B, text_title_brush, new Point(800, 415));

                    // A non-zero G01 picks the type and description keyed by E02 alone. Otherwise
                    // they come from E03 and E06, and the description also uses C03 and F01.
                    if (current_sleep_data.G01 != 0)
                    {
                        g.DrawString(Common.GetSleepTypes(this.current_sleep_data.E02), font11B, tensuText_info_brush, new Point(688, 270));
                        g.DrawString(Common.GetSleepTypeDescriptions(this.current_sleep_data.E02), this.font9, text_title_brush, new RectangleF(688, 300, 435, 90));
                    }
                    else
                    {
                        g.DrawString(Common.GetSleepType(this.current_sleep_data.E03, this.current_sleep_data.E06), font11B, tensuText_info_brush, new Point(688, 270));
                        g.DrawString(Common.GetSleepTypeDescription(this.current_sleep_data.E03, this.current_sleep_data.E06, this.current_sleep_data.C03, this.current_sleep_data.F01), this.font9, text_title_brush, new RectangleF(688, 300, 435, 90));
                    }

                    // Each label below has its value drawn beside it in the red info brush through
                    // Common.Format: 睡眠時間 uses E05, 睡眠リズム E04, 途中の覚醒 E06 and 深い睡眠 E03.
                    g.DrawString("睡眠時間", this.font9B, text_title_brush, new Point(908, 388));
                    g.DrawString(Common.Format(this.current_sleep_data.E05).ToString(), this.font9B, tensuText_info_brush, new Point(995, 388));

                    g.DrawString("睡眠リズム", this.font9B, text_title_brush, new Point(758, 488));
                    g.DrawString(Common.Format(this.current_sleep_data.E04).ToString(), this.font9B, tensuText_info_brush, new Point(795, 510));

                    g.DrawString("途中の覚醒", this.font9B, text_title_brush, new Point(1038, 488));
                    g.DrawString(Common.Format(this.current_sleep_data.E06).ToString(), this.font9B, tensuText_info_brush, new Point(1068, 510));

                    g.DrawString("深い睡眠", this.font9B, text_title_brush, new Point(908, 588));
                    g.DrawString(Common.Format(this.current_sleep_data.E03).ToString(), this.font9B, tensuText_info_brush, new Point(995, 588));

                    // DrawTensuu receives the same four values, in the order E03, E04, E05, E06.
                    var values = new object[] { current_sleep_data.E03, current_sleep_data.E04, current_sleep_data.E05, current_sleep_data.E06 };
                    this.DrawTensuu(g, 898, 998, 446, 546, 36, values);
                }

                // 睡眠点数のレイアウト（睡眠リズムグラフ）
                {
                    // 快眠アドバイス表示
                    g.DrawString("快眠アドバイス", this.font11B, data_pen_brush, new Point(1166, 274));

                    var adviceText = new string[] { "", "", "" };
                    var adviceNote = new string[] { "", "", "" };

                    // 初期化
                    if (string.IsNullOrEmpty(current_sleep_data.adviceTitle[0]) || string.IsNullOrEmpty(current_sleep_data.adviceNote[0]))
                    {
                        // Advice is built only when the first title or first note is empty. The
                        // arrays are then read back from current_sleep_data, so the report shows
                        // whatever CreateSleepAdvice leaves there.
                        CreateSleepAdvice();
                    }
                    // 取得
                    adviceText = current_sleep_data.adviceTitle;
                    adviceNote = current_sleep_data.adviceNote;

                    // Indices 0–2 are read, so both advice arrays need at least three entries.
                    // Each item takes a 100 px band starting at y 308.
                    for (int i = 0; i < 3; i++)
                    {
                        var stringSize = g.MeasureString(adviceText[i], this.font9B);
                        // The yellow highlight starts at the bullet (x 1166) and is the title's
                        // measured width plus 24 px wide. This covers the bullet and the title,
                        // which is drawn 24 px further right at x 1190. It is 2 px taller than the
                        // text.
                        using (var brush = new SolidBrush(this.yellow247153Color)) g.FillRectangle(brush, 1166, 308 + i * 100, (int)stringSize.Width + 24, (int)stringSize.Height + 2);
                        g.DrawString("●", this.font9B, text_title_brush, new Point(1166, 310 + i * 100));
                        g.DrawString(adviceText[i], this.font9B, text_title_brush, new Point(1190, 310 + i * 100));
                        g.DrawString(adviceNote[i], this.font9, text_title_brush, new RectangleF(1190, 336 + i * 100, 425, 65));
                    }

                    // 睡眠リズムグラフ
                    int minX = 675;
                    // The stage graph spans x 675–1600 (925 px). The lowest stage row is at y 760
                    // and rows are 38 px apart going up; hour ticks sit on y 780.
                    int maxX = 1600;
                    int maxY = 760;
                    int spaceY = 38;
                    int lineY = 780;
                    DrawPrintStage(g, minX, maxX, maxY, spaceY, lineY);
                }

                // 評点概要（結果ライン）
                {
                    // Each row holds {first bound, second bound, value}. The third column starts
                    // at 0 and is filled below from the same fields as the summary rows.
                    var value = new double[,]
                    {
                        {270, 570, 0},{60, 120, 0},{0, 100, 0},{0, 100, 0},{0, 40, 0},{0, 50, 0},{75, 100, 0},{0, 70, 0}
                    };
                    value[0, 2] = this.current_sleep_data.C03;
                    value[1, 2] = this.current_sleep_data.F01;
                    value[2, 2] = this.current_sleep_data.D01;
                    value[3, 2] = this.current_sleep_data.C11;
                    value[4, 2] = this.current_sleep_data.C02;
                    // This is the same guarded E01/C01×60 figure as the 回 row, so the line and the
                    // text agree.
                    value[5, 2] = (this.current_sleep_data.C01 == 0 ? 0 : Math.Round((double)this.current_sleep_data.E01 / this.current_sleep_data.C01 * 60));
                    value[6, 2] = this.current_sleep_data.C05;
                    value[7, 2] = this.current_sleep_data.D07;

                    // These are the left, middle and right scale labels for each row. Only the
                    // first two rows have a middle label.
                    var caption11 = new string[] { "短　い", "短　い", "標準値", "標準値", "標準値", "標準値", "低　い", "短　い" };
                    var caption12 = new string[] { "標準値", "標準値", "", "", "", "", "", "" };
                    var caption13 = new string[] { "長　い", "長　い", "長　い", "長　い", "長　い", "多　い", "標準値", "標準値" };
                    for (int i = 0; i < 8; i++)
                    {
                        g.DrawString(caption11[i], font7B, text_title_brush, new Point(662, 834 + i * 37));
                        g.DrawString(caption12[i], font7B, text_title_brush, 
                            new RectangleF(1120, 834 + i * 37, 60, 20), timeText_center);
                        g.DrawString(caption13[i], font7B, text_title_brush, 
                            new RectangleF(1570, 834 + i * 37, 60, 20), timeText_right);
                        // A 5 px pen is created and disposed for each row. DrawResultLine gets the
                        // row's y, its two bounds and its value.
                        using (var pen = new Pen(this.blue133Color, 5f)) this.DrawResultLine(g, pen, 660, 855 + i * 37, 973, value[i, 0], value[i, 1], value[i, 2]);
                    }
                }
            }

            // Refresh is called after the Graphics is disposed, so the box repaints with the
            // finished drawing. The caller receives the same object that printBox now holds.
            this.printBox.Refresh();
            return printBox;
        }

        /// <summary>
        /// Plots current_sleep_data and shifts the time labels 22 px left and 18 px down from each
        /// tick.
        /// </summary>
        private void DrawPrintStage(Graphics g, int minX, int maxX, int maxY, int spaceY, int lineY)
        {
            this.DrawPrintStage(g, minX, maxX, maxY, spaceY, lineY, this.current_sleep_data, -22, 18);
        }

        /// <summary>
        /// Draws hour ticks and three time labels on lineY. It then walks the stage string one
        /// digit at a time, drawing a horizontal segment per non-zero digit and a black vertical
        /// step to the next level.
        /// </summary>
        private void DrawPrintStage(Graphics g, int minX, int maxX, int maxY, int spaceY, int lineY, SleepData data, int balanceX, int balanceY)
        {
            var font = fontMUG10B;

            //読みとり時間
            var hours = Math.Round((data.A02 - data.A01.AddMinutes(-data.A01.Minute).AddSeconds(-data.A01.Second)).TotalHours + 0.5);        //時間単位に丸める
            var stageTri = (Image)resources.GetObject("stage_tri_s");

            //トライアングル位置
            for (int i = 0; i <= hours; i++)
            {
                // hours + 1 ticks are spread evenly across the axis. With 8 hours the spacing is
                // 925/8 = 115.625 px.
                var pxs = (float)(minX + ((maxX - minX) / (float)hours * i));
                g.DrawImage(stageTri, pxs, (float)(lineY - 15));
            }

            //ブラシ
            Brush brush = new SolidBrush(this.grey89Color);

            //時刻表示
            g.DrawString(string.Format("{0:00}:{1:00}", data.A01.Hour, "00"),
                         font, brush, new Point(minX + balanceX, lineY + balanceY));
            // The middle label is A01's hour plus half the span. An odd span adds ":30": with 7
            // hours, colHour is 3 and the label reads three hours after A01's hour, then ":30".
            // With 8 hours it is four hours later, then ":00". The label sits at the axis
            // midpoint, 462 px from minX.
            var colHour = (int)(hours / 2);
            g.DrawString(string.Format("{0:00}:{1:00}", data.A01.AddHours(colHour).Hour, hours % 2 * 30),
                font, brush, new Point(minX + balanceX + (int)((maxX - minX) / 2), lineY + balanceY));
            // The end label is the hour of A01 plus the rounded span. The minutes are always "00"
            // because the literal string "00" is passed.
            g.DrawString(string.Format("{0:00}:{1:00}", data.A01.AddHours(hours).Hour, "00"),
                font, brush, new Point(maxX + balanceX, lineY + balanceY));

            //ペン生成
            Pen stage_pen_blue = new Pen(Common.deepSleep_Color, 6);
            // Stages that match none of the cases below keep stage_pen_black.
            Pen stage_pen_light = new Pen(Common.lightSleep_Color, 6);
            Pen stage_pen_rem = new Pen(Common.REM_Color, 6);

            //長さ、表示位置
            var stage = data.stage;
            // The axis width is reduced by GetStageXMove-based amounts for A01's minute and for
            // the minutes left in A02's hour. The remainder is shared out per stage character, and
            // drawing starts past the A01-minute offset.
            var visibleX = (double)(maxX - minX);
            var stageX = this.GetStageXMove(visibleX, hours);
            var startMin = this.GetStageXMove(data.A01.Minute, 60);
            var endMin = this.GetStageXMove(60 - data.A02.Minute, 60);
            visibleX = visibleX - (stageX * startMin) - (stageX * endMin);
            var stageLength = this.GetStageXMove(visibleX, stage.Length);
            var posX = startMin * stageX;

            //Y座標
            int[] posY = new int[] { maxY, maxY - spaceY, maxY - (spaceY * 2), maxY - (spaceY * 3) }; //醒,REM,浅睡,深睡

            //睡眠ステージ表示
            Point start = new Point(0, 0); //線描画座標(始点)
            Point end = new Point(0, 0);   //線描画座標(終点)
            // Each character is one stage digit. int.Parse throws on anything that is not a digit.
            for (int i = 0; i < stage.Length; i++)
            {
                var nowStage = int.Parse(stage.Substring(i, 1));                         //現在(nowStage)の睡眠状況
                var nextStage = nowStage;                                                //次段階(nextStage)の睡眠状況
                // The last character has no successor, so its next stage is set to itself and it
                // ends with a zero-length vertical.
                if (i + 1 < stage.Length)
                {
                    nextStage = int.Parse(data.stage.Substring(i + 1, 1));
                }

                start.X = minX + (int)posX; //始点
                // A digit 0 draws nothing, but posX still advances below, which leaves a gap.
                // Digits 1–4 map to posY rows from maxY upward; 5–9 would index past the
                // four-entry posY array.
                if (nowStage != 0)
                {
                    // start and end share this y, so the segment is horizontal and one stageLength
                    // long.
                    end.Y = start.Y = posY[nowStage - 1];   //現在の値を入力
                    end.X = minX + (int)(posX + stageLength); //終点

                    Pen bufPen = this.stage_pen_black;
                    switch (nowStage)
                    {
                        case (int)DataDefine.SleepStage.Waking:     //醒
                            bufPen = stage_pen_blue;
                            break;
                        case (int)DataDefine.SleepStage.SemiSleep:  //浅睡
                            bufPen = stage_pen_light;
                            break;
                        case (int)DataDefine.SleepStage.REM:        //REM
                            bufPen = stage_pen_rem;
                            break;
                        case (int)DataDefine.SleepStage.Sleep:      //睡眠
                            bufPen = this.stage_pen_red;
                            break;
                    }
                    g.DrawLine(bufPen, start, end);         //水平線

                    // The vertical connector starts where the horizontal segment ends and keeps
                    // the same x. It is skipped when the next digit is 0.
                    start = end;
                    if (nextStage != 0)
                    {
                        end.Y = posY[nextStage - 1];            //次回の値を入力

                        g.DrawLine(this.stage_pen_black, start, end);   //垂直線
                    }
                }
                // The cursor advances for every character, including the zeros that were not
                // drawn.
                posX += stageLength;        //次回への始点の差分
            }
        }
        #endregion

        #region PrintSleepRhythm
        /// <summary>
        /// Builds the 14-row rhythm chart. Row j = 0 is the day window that holds A04, and each
        /// later row is one day earlier, drawn higher up. A second pass then adds per-day score
        /// bars and stacked stage bars, from the oldest row at the top.
        /// </summary>
        private PictureBox PrintSleepRhythm()
        {
            // The header shows the 14 days ending 13 days after this date, that is A01 minus 14
            // through A01 minus 1.
            DateTime AssignmentDate = this.current_sleep_data.A01.AddDays(-14);
 
            //睡眠リズム
            int GRAPH_W = 14;
            int HM_POSY = 994;   /* 日付・点数表示位置Y座標 */

            // 横書き方向を指定。
            var text_rltext_right = new StringFormat();
            text_rltext_right.Alignment = StringAlignment.Far;
            var text_rltext_center = new StringFormat();
            text_rltext_center.Alignment = StringAlignment.Center;
            // ブラシ：タイトル。
            Brush text_title_brush = new SolidBrush(this.grey89Color);
            // ブラシ：土曜日。
            this.text_SatDay_brush = new SolidBrush(this.blue236Color);
            // ブラシ：日曜日。
            this.text_Sunday_brush = new SolidBrush(this.red232Color);

            printBox = new PictureBox() { SizeMode = PictureBoxSizeMode.AutoSize }; ;
            printBox.Image = (Image)resources.GetObject("PrintSleepRhythm");

            using (var g = Graphics.FromImage(printBox.Image))
            {
                // 眠りのリズムというリテラル。
                g.DrawString("眠りのリズム", this.font22B,
                    text_title_brush, new Point(80, 165));

                // 日付範囲（年月日～月日）。
                g.DrawString(
                    string.Format("{0,4}年{1:00}月{2:00}日～{3:00}月{4:00}日  ID: {5}",
                        AssignmentDate.Year, AssignmentDate.Month, AssignmentDate.Day,
                        AssignmentDate.AddDays(13).Month, AssignmentDate.AddDays(13).Day,
                        this.currentUser.name),
                    this.font14,
                    text_title_brush, new RectangleF(458, 178, 1215, 30), text_rltext_right);

                // 横軸のレイアウト。
                {

                    // Only the hour of this parsed time is used. It produces eight labels every 3
                    // hours (15, 18, 21, 00, 03, 06, 09, 12), 76 px apart, drawn at both the top
                    // (y 255) and the bottom (y 1065).
                    DateTime tmp_stTime = DateTime.Parse("2001/01/01 15:00");
                    var colX = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        string tmp_Time = string.Format("{0:00}:00",tmp_stTime.Hour);
                        g.DrawString(tmp_Time, this.fontMUG12, text_title_brush, new Point(280 + colX +     0, 255));
                        g.DrawString(tmp_Time, this.fontMUG12, text_title_brush, new Point(280 + colX + 0, 1065));

                        colX = colX + 76;
                        tmp_stTime = tmp_stTime.AddHours(3);
                    }
                }


                // タイトルのレイアウト。
                {
                    g.DrawString("睡眠点数", this.font12B, text_title_brush, 870, 280);
                    g.DrawString("睡眠時間", this.font12B, text_title_brush, 985, 280);
                    g.DrawString("覚　醒", this.font12B, text_title_brush, 156, 1053);
                    g.DrawString("睡　眠", this.font12B, text_title_brush, 156, 1085);

                    // タイトル「時間」。
                    g.DrawString("時間", this.font11B, text_title_brush, 1600, 250);
                    string horizontal;
                    // Thirteen labels, 0, 2, …, 24, are centred 42 px apart from x 1098. Each 42
                    // px column therefore covers two units.
                    for (int i = 0; i < 13; i++)
                    {
                        horizontal = ((i * 2)).ToString();
                        g.DrawString(horizontal, this.fontMUG12B,
                            text_title_brush,
                            new RectangleF(1098 + (i * 42), 275, 50, 22), text_rltext_center);
                    }

                    g.DrawString("睡眠点数", this.font12B, text_title_brush, 1532, 1098);
                    string vertical;
                    // Six labels run 100, 80, … 0 left to right, 44 px apart, because the score
                    // bars grow leftward from the right edge.
                    for (int i = 0; i < 6; i++)
                    {
                        vertical = ((100 - i*20)).ToString();
                        g.DrawString(vertical, this.fontMUG12B,
                            text_title_brush,
                            new RectangleF(1392 + (i * 44), 1050, 50, 22), text_rltext_center);
                    }
                                
                    g.DrawString("浅睡眠", this.font12B, text_title_brush, 1110, 1053);
                    g.DrawString("深睡眠", this.font12B, text_title_brush, 1110, 1085);
                    g.DrawString("覚　醒", this.font12B, text_title_brush, 1225, 1053);
                    g.DrawString("R E M", this.font12B, text_title_brush, 1225, 1085);
                }

                float PAwx = 1121, PARx = 988, PAlx = 1634;
                float PArx = 998, PAry = 20;
                int PAw_width = 42, PArh_height = 120, PAbh_height = 20;
                // PArh = 42/120 = 0.35 px per unit, so 120 units of a D value fill one 42 px
                // column of the 0–24 axis. PAbh = 42/20 = 2.1 px per score point, so a score of
                // 100 gives a 210 px bar.
                double PArh = (double)PAw_width / (double)PArh_height, PAbh = (double)PAw_width / (double)PAbh_height;

                Brush brush1 = new SolidBrush(this.red231Color);         /* 睡眠区間（赤）ブラシ */
                Brush brush2 = new SolidBrush(this.blue242Color);        /* 睡眠ステージ（青）ブラシ */
                Brush wakingUp_brush, rem_brush, lightSleep_brush, deepSleep_brush, asleepOtherBrush;
                wakingUp_brush = new SolidBrush(Common.wakingUp_Color);     //醒
                rem_brush = new SolidBrush(Common.REM_Color);               //REM
                lightSleep_brush = new SolidBrush(Common.lightSleep_Color); //浅睡
                deepSleep_brush = new SolidBrush(Common.deepSleep_Color);   //深睡
                // This brush fills the score bars. The four stage brushes fill the stacked bars in
                // the second pass.
                asleepOtherBrush = new SolidBrush(Color.FromArgb(69, 64, 136)); /* 睡眠点数ブラシ */

                // RATE is pixels per hour on the strip. TNTV equals RATE/120, the width of one
                // 30-second stage character (25.416666 / 120 ≈ 0.2118).
                const float RATE = 25.416666f; /* 1時間あたりの横幅 */
                const float TNTV = 0.21180555f;               /* 30秒間隔 */
                Pen pen1 = new Pen(brush2, 36);       // 覚醒・浅睡眠・REM
                Pen pen2 = new Pen(brush1, 36);       // 深睡眠
                // The white pen paints segments in the background colour, which blanks digit 0,
                // unknown digits and characters flagged 1 in unexist.
                Pen pen3 = new Pen(Color.White, 36);  // 計測外

                DateTime workDate; // 日付処理用
                DateTime cssD;    // 日付処理用
                DateTime wkDS;    // 日付処理用
                int diffDays;     // 日数差

                PointF startP = default(PointF);
                PointF endP = default(PointF);

                workDate = this.current_sleep_data.A01;
                // Days are counted from 13:00, so a start before 13:00 belongs to the previous
                // day's window. For example, a start at 02:30 is moved back one day.
                if (workDate.Hour < 13) // 指定開始時刻が13時より前の場合、一日引く
                {
                    workDate = workDate.AddDays(-1);
                }

                //  指定開始日の日付部分だけ取り込む
                cssD = Convert.ToDateTime(workDate.ToShortDateString());
                // A04のDate部分だけ取り込む
                wkDS = Convert.ToDateTime((this.current_sleep_data.A04).ToShortDateString());
                //　A01日付が先頭で一致しない場合終了時刻を合わせる
                diffDays = wkDS.Subtract(cssD).Days; // 終了時刻-開始時刻
                // diffDays moves workDate forward into the window that contains A04. Suppose the
                // start is day D at 22:00 and A04 is day D+2 at 15:00. Then diffDays is 2; because
                // 15:00 is after 13:00, workDate becomes D+2 and row 0 is A04's window. At 13:00
                // exactly or earlier, A04 belongs to the previous window, hence diffDays − 1.
                if (diffDays == 1)
                {
                    if ((this.current_sleep_data.A04.Hour > 13) ||
                        ((this.current_sleep_data.A04.Hour == 13) && (this.current_sleep_data.A04.Minute > 0)))
                    {
                        workDate = workDate.AddDays(1); // 一日足して日付合わせ
                    }
                }
                else if (diffDays > 1)
                {
                    if ((this.current_sleep_data.A04.Hour > 13) ||
                        ((this.current_sleep_data.A04.Hour == 13) && (this.current_sleep_data.A04.Minute > 0)))
                    {
                        workDate = workDate.AddDays(diffDays); // 日付差分足して日付合わせ
                    }
                    else
                    { // 13時丁度 または 13時未満 
                        workDate = workDate.AddDays(diffDays - 1); // 日付差分足して日付合わせ
                    }
                }

                // Row j's y is 1007 − j×51.3, so j = 0 is the bottom row and j = 13 is the top.
                for (int j = 0; j < GRAPH_W; j++)
                {
                    // Every record whose start falls in the window is drawn on the same row,
                    // scanning from the end of the list. Several records in one window overlap,
                    // and the last one drawn sets the score text.
                    for (int i = (sleep.sleep_data.Count - 1); i >= 0; i--)
                    {
                        SleepData data = this.sleep.sleep_data[i];
                        // The window runs from 13:00 on workDate's date up to 13:00 on the next
                        // date.
                        if ((workDate.Date == data.A01.Date && data.A01.Hour >= 13) ||
                            (workDate.AddDays(1).Date == data.A01.Date && data.A01.Hour < 13))
                        {

                            //　睡眠開始時刻を２４時間計算に補正
                            DateTime Fst_Stage;
                            // workDate.Date is midnight, so this is true only for a record on the
                            // next date before 13:00. Both branches shift the start by 13 hours,
                            // so the X below is RATE × (hours since 13:00) + 261. For example,
                            // 22:30 + 11 h = 09:30, giving 25.4167 × 9.5 + 261 ≈ 502.5. And 02:00
                            // − 13 h = 13:00, giving ≈ 591.4.
                            if (workDate.Date > data.A01)
                            {
                                Fst_Stage = data.A01.AddHours(-13);
                            }
                            else
                            {
                                Fst_Stage = data.A01.AddHours(11);
                            }
                            // グラフの表示開始位置 横（X座標）
                            float bw = RATE * Fst_Stage.Hour + RATE * Fst_Stage.Minute / 60f + 261f;

                            // 睡眠状態グラフの作成
                            string target = data.stage;
                            // unexist is read character by character alongside stage, so it must
                            // be at least as long. A shorter string makes Substring throw.
                            string target2 = data.unexist;
                            List<MyPoint> reDrawList = new List<MyPoint>();
                            // Once a record wraps, plusValue stays 51 for the rest of that record.
                            float plusValue = 0;

                            for (int j2 = 0; j2 < target.Length; j2++)
                            {
                                var value = int.Parse(target.Substring(j2, 1));
                                var flg = int.Parse(target2.Substring(j2, 1));
                                Pen pen;
                                switch (value)
                                {
                                    case (int)DataDefine.SleepStage.Waking: // 醒
                                    case (int)DataDefine.SleepStage.SemiSleep: // 浅睡
                                    case (int)DataDefine.SleepStage.REM: // レム
                                        pen = pen1;
                                        break;
                                    case (int)DataDefine.SleepStage.Sleep: // 深睡
                                        pen = pen2;
                                        break;
                                    default:/* 値が0,又は設定外の場合背景色に統一 */
                                        pen = pen3;
                                        break;
                                }
                                // 計測外時は線の色を背景色と同じにする
                                if (flg == 1)
                                {
                                    pen = pen3;
                                }
                                startP.X = bw + j2 * TNTV;
                                // Past x 870 the strip wraps 608 px back, which is about 23.9
                                // hours (870 − 608 = 262, the left edge). It also drops 51 px onto
                                // the row below, the next newer day. Row 0 has no row below, so
                                // its record stops at the wrap. For example, starting at 502.5,
                                // character 1736 is the first to reach 870.
                                if (startP.X >= 870F)
                                {
                                    plusValue = 51;
                                    startP.X = startP.X - 608;
                                    if (j == 0)
                                    {
                                        /*表示始点位置に達した場合描画しない*/
                                        break;
                                    }
                                }
                                startP.Y = 1007 - j * 51.3f + plusValue;
                                endP.X = startP.X + TNTV;
                                endP.Y = startP.Y;

                                // Deep-sleep characters are not drawn here. Runs on the same y are
                                // merged instead: a character extends the entry whose last index
                                // is j2 − 1, otherwise it starts a new entry with Cnt 0. A run
                                // that crosses the wrap starts a new entry on the lower row.
                                if (pen == pen2)
                                {
                                    var rp = reDrawList.Where(p => p.StartP.Y == startP.Y && p.Idx == j2 - 1).FirstOrDefault();
                                    if (rp == null)
                                    {
                                        reDrawList.Add(new MyPoint() { Idx = j2, Pen = pen, StartP = startP, EndP = endP });
                                    }
                                    else
                                    {
                                        rp.Cnt = rp.Cnt + 1;
                                        rp.Idx = j2;
                                    }
                                }
                                else
                                {
                                    g.DrawLine(pen, startP, endP);
                                }
                            }

                            //睡眠区間の再描画処理を実施
                            if (reDrawList.Count > 0)
                            {
                                // Merged runs are drawn after everything else, so they paint over
                                // the other segments. A run of n characters arrives with Cnt n − 1
                                // and becomes n here.
                                foreach (MyPoint me in reDrawList)
                                {
                                    me.Cnt = me.Cnt + 1;
                                    // Runs of 2–5 characters are widened to 6 widths past the
                                    // first character's end. For example, a 3-character run is
                                    // drawn 7 TNTV long in red. A single character keeps Cnt 1 and
                                    // is drawn 2 widths long with the blue pen instead.
                                    if (me.Cnt >= 2 && me.Cnt < 6)
                                    {
                                        me.Cnt = 6;
                                    }

                                    PointF re_end = me.EndP;
                                    re_end.X = re_end.X + (me.Cnt * TNTV);
                                    if (me.Cnt >= 6)
                                    {
                                        g.DrawLine(me.Pen, me.StartP, re_end);
                                    }
                                    else
                                    {
                                        g.DrawLine(pen1, me.StartP, re_end);
                                    }
                                }
                            }

                            // 睡眠ステージグラフ　ここまで
                            // 各日の睡眠点数と睡眠時間を表示する
                            Brush numbrush = new SolidBrush(Color.White);
                            // The white box clears the score and duration area first, so the last
                            // matching record's text replaces an earlier one instead of
                            // overprinting it.
                            g.FillRectangle(numbrush, 876, HM_POSY - j * 51 - 6, 215, 35);
                            numbrush.Dispose();
                            g.DrawString(data.B01.ToString(), font11B, text_title_brush, new RectangleF(870, HM_POSY - j * 51, 70, 22), text_rltext_right);
                            // C03 is split into hours and minutes with padding. For example, 425
                            // gives 7 and 5, printed as " 7時間05分".
                            g.DrawString(string.Format("{0,2}時間{1,2}分", Math.Floor(data.C03 / 60).ToString("0"), (data.C03 % 60).ToString("00")), font10B, text_title_brush,
                              new RectangleF(950, (HM_POSY - j * 51) + 2, 140, 22), text_rltext_right);
                        }
                    }
                    // 左端に日時を表示する
                    workDate = workDate.AddDays(-1);

                    // workDate has already been stepped back one day, so adding one day gives the
                    // date of the row just drawn.
                    DateTime assDateJp = workDate.AddDays(1);
                    Brush date_brush;

                    if (assDateJp.DayOfWeek == DayOfWeek.Saturday)
                    {
                        //土曜日は青文字にする
                        date_brush = this.text_SatDay_brush;
                    }
                    else if (assDateJp.DayOfWeek == DayOfWeek.Sunday)
                    {
                        //日曜日は赤文字にする
                        date_brush = this.text_Sunday_brush;
                    }
                    else
                    {
                        //平日は標準の文字色にする
                        date_brush = text_title_brush;
                    }

                    // ddd is the abbreviated weekday name in the current culture. Saturday and
                    // Sunday use the blue and red brushes chosen above.
                    g.DrawString(assDateJp.ToString("MM/dd(ddd)"), fontMUG10B, date_brush, 160.0F, (float)(HM_POSY - j * 51));

                } // 横方向 14日分のデータまで

                // 睡眠点数グラフ・睡眠リズムグラフ
                float begin_posR = 335.0F;
                // The stage-bar row sits 10 px above the score-bar row within each day band.
                float begin_posS = 325.0F;

                // 開始日付の次の日にセット
                workDate = workDate.AddDays(1);
                // After the first loop, workDate plus one day is the oldest row's date. So i = 0
                // here is the top row, matching j = 13 above, and i = 13 is the bottom row.
                for (int i = 0; i < GRAPH_W; i++)
                {
                    // Here the list is scanned from the front and only the first matching record
                    // per window is drawn. In the strip pass, every match is drawn.
                    bool nextFlg = false;
                    for (int j = 0; j < sleep.sleep_data.Count; j++)
                    {
                        SleepData data = this.sleep.sleep_data[j];
                        if ((workDate.Date == data.A01.Date && data.A01.Hour >= 13) ||
                            (workDate.AddDays(1).Date == data.A01.Date && data.A01.Hour < 13))
                        {
                            // 睡眠点数グラフ
                            if (nextFlg == false)
                            {
                                float s_Posy = (begin_posR + i * 51f);
                                float sleep_value = (float)PAbh * data.B01;
                                // The score bar grows leftward from x 1634: a score of 80 gives
                                // 168 px, starting at x 1466.
                                g.FillRectangle(asleepOtherBrush, PAlx - sleep_value, s_Posy, sleep_value, PAry);

                                // 睡眠リズムグラフ
                                s_Posy = (begin_posS + i * 51f);
                                // The stacked bar order is deep (D07), light (D05), REM (D03),
                                // then wake (D01). Each bar starts where the sum of the earlier
                                // ones ends; for example, D07 = 90 gives 31.5 px.
                                g.FillRectangle(deepSleep_brush, PAwx, s_Posy, (float)(PArh * data.D07), PAry);
                                g.FillRectangle(lightSleep_brush, PAwx + (float)(PArh * data.D07), s_Posy, (float)(PArh * data.D05), PAry);
                                g.FillRectangle(rem_brush, PAwx + (float)(PArh * (data.D07 + data.D05)), s_Posy, (float)(PArh * data.D03), PAry);
                                g.FillRectangle(wakingUp_brush, PAwx + (float)(PArh * (data.D07 + data.D05 + data.D03)), s_Posy, (float)(PArh * data.D01), PAry);
                                nextFlg = true;
                            }
                        }
                    }
                    workDate = workDate.AddDays(1);
                }
            }

            this.printBox.Refresh();
            return printBox;
        }

        /// <summary>
        /// Sessions without an SD card leave this screen untouched. Otherwise the controls are
        /// reset, the menu is updated, and then the list is filled.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            // ゲストユーザの場合何もしない
            if (IsLoginWithoutSdCard)
            {
                return;
            }

            InitializeDelete();            // コントロールを初期化して
            UpdateMenuState();             // GUIに変更を反映する
            UpdateDeleteChkListData();  // データを更新する                
        }

        /// <summary>
        ///	削除画面の表示データを更新します。
        /// </summary>
        private void UpdateDeleteChkListData()
        {
            // The list is rebuilt only when both the PC and the SD GetSpdFile calls return true;
            // otherwise it keeps its previous items. Names come from the keys of the PC table
            // only, in Hashtable order, which is unordered.
            if (ConfigControl._configPC.GetSpdFile(selectUserIndex, true) &&
                ConfigControl._configSD.GetSpdFile(selectUserIndex, true))
            {
                ctl_Delete.chkLstSpdFileList.Items.Clear();

                foreach (DictionaryEntry de in ConfigControl._configPC.htSpdFile)
                {
                    ctl_Delete.chkLstSpdFileList.Items.Add(de.Key.ToString());
                }
            }
        }

        /// <summary>
        /// SPD削除用ファイル一覧の全選択ボタンをクリックした時に呼ばれる処理です。
        /// </summary>
        private void chkAllSpdFile_Click(object sender, EventArgs e)
        {
            // チェックリストボックスを取得
            CheckedListBox chkLst = ctl_Delete.chkLstSpdFileList;

            // 何チェックか調べる
            if (ctl_Delete.chkAllSpdFile.GetCheck())
            {
                // Every item takes the header checkbox's state, so a single click checks or
                // unchecks the whole list.
                for (int i = 0; i < chkLst.Items.Count; i++)
                {
                    chkLst.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < chkLst.Items.Count; i++)
                {
                    chkLst.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// SPD削除用ファイルを削除するボタンをクリックに呼ばれる処理です。
        /// </summary>
        private void deleteSpdFile_Click(object sender, EventArgs e)
        {
            // 削除用ファイル一覧が無いorチェックが無ければ
            if (ctl_Delete.chkLstSpdFileList.Items.Count == 0 ||
                ctl_Delete.chkLstSpdFileList.CheckedItems.Count < 1)
            {
                // Nothing happens when the list is empty or nothing is checked, so the SD check
                // and the confirmation below are never reached.
                return;
            }

            // SDカードが挿入されていなければ終了
            if (!ConfigControl.IsExistSD())
            {
                Common.ShowMessageBox("SDメモリーカードを入れてください。");
                return;
            }

            // 「本当に削除しますか?」と聞く
            if (Common.ShowMessageBox("本当に削除しますか？", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
            {
                return;
            }

            // 削除用ファイル一覧からチェックしてるファイルを削除
            int i = 0;
            string sourcePath = string.Empty;

            foreach (string strText in ctl_Delete.chkLstSpdFileList.Items)
            {
                // The i++ sits on the left of && and runs for every item, so i stays equal to the
                // item's index even when the key test fails. An item is deleted only if its name
                // is still a key in the PC table.
                if (ctl_Delete.chkLstSpdFileList.GetItemChecked(i++) &&
                    ConfigControl._configPC.htSpdFile.ContainsKey(strText))
                {
                    // SPD削除用ファイルが存在すれば削除する
                    if (ConfigControl._configSD.htSpdFile.ContainsKey(strText))
                    {
                        // The SD-side file is deleted only when the SD table has the same key. The
                        // PC-side file below is deleted in either case.
                        sourcePath = ConfigControl._configSD.htSpdFile[strText].ToString();
                        Common.FileDelete(sourcePath);
                    }

                    // SPDファイルを削除する
                    sourcePath = ConfigControl._configPC.htSpdFile[strText].ToString();
                    // After the loop, the list is rebuilt, the view is hidden and
                    // current_sleep_data is set to null before LoadSleepData runs. Code that runs
                    // between these steps must not rely on the old record.
                    Common.FileDelete(sourcePath);
                }
            }

            // SPD削除用ファイル一覧を更新
            UpdateDeleteChkListData();

            // 閲覧画面を初期化する
            ctl_Delete.picBoxViewBase.Visible = false;

            // 表示中のデータとグラフを削除する
            current_sleep_data = null;

            // 新たにデータを読み直す
            LoadSleepData();
        }
        #endregion
    }
}

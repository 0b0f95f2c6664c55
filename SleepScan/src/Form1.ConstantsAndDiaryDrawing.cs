/*
 * Holds layout constants for the graph, stage and diary screens, and draws the sleep diary onto
 * the image of ctl_nissi.pictureBoxBase: fourteen day rows of bars, scores and dates. DrawNissi
 * picks the anchor day from current_sleep_data and moves the shared nissi_time. It then lays each
 * record of sleep.sleep_data in the window out as a bar, handing its stage and movement strings to
 * DrawStage and DrawExist, which paint runs of one character value across the bar. Each row spans
 * 24 hours from 13:00, so times before 13:00 count as the previous day throughout. dateclick reads
 * nissi_time and datelist to switch current_sleep_data to the clicked day.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Management;
using System.Media;

using Microsoft.Win32;

using System.Resources;

namespace SleepScan
{
    public partial class Form1 : System.Windows.Forms.Form
    { 
#region 定数宣言
        public static string MAMETISIKI_FILENAME = "mame.txt";
        public static int GURAFU_HYOUJI_MAX_DAY = 14;
        public static int GURAFU_HYOUJI_MAX_WEEK = 14;
        public static int GURAFU_HYOUJI_MAX_MONTH = 14;
        public static int GURAFU_HYOUJI_MAX_YOUBIHEIKIN = 7;

        private static float GURAFU_HEIGHT_EPOCH = 0.125f;
        private static float GURAFU_HEIGHT_ONEPOINT = 4f;

        public static int GURAFU_HEIGHT_MAX = 387;
        public static int GURAFU_HIDARI = 45;
        public static int GURAFU_WIDTH = 24;
        public static int GURAFU_WIDTH_YOUBI = 49;
        public static int GURAFU_KANKAKU = 45;
        public static int GURAFU_KANKAKU_YOUBI = 90;
        public static int GURAFU_SOKO = 490;

        public static int GURAFU_SUIMINJIKAN_MAX = 2880;
        public static int GURAFU_SUIMINTENSU_MAX = 100;

        public static string KARADA_NINSYOU_OK = "0001";
        public static string KARADA_NINSYOU_ERROR = "0003";
        public static string KARADA_NINSYOU_DBERROR = "0004";
        public static string KARADA_NINSYOU_OTHERERROR = "0050";
        public static int KARADA_SEND_NUM = 5;

        /// <summary>
        /// Stage chart positions, with one set for the screen and one for printing.
        /// </summary>
        public static int STAGE_WIDTH = 880;
        public static int STAGE_HIDARI = 90;
        public static int STAGE_Y1 = 95;
        public static int STAGE_Y2 = 70;
        public static int STAGE_Y3 = 45;
        public static int STAGE_Y4 = 20;
        public static int STAGE_WIDTH_PRINTER = 460;
        public static int STAGE_HIDARI_PRINTER = 200;
        public static int STAGE_Y1_PRINTER = 630;
        public static int STAGE_Y2_PRINTER = 605;
        public static int STAGE_Y3_PRINTER = 580;
        public static int STAGE_Y4_PRINTER = 555;

        /// <summary>
        /// Diary row geometry in pixels: a row is 432 wide for 24 hours. Rows start at x 107 and y
        /// 97, and sit 29 apart.
        /// </summary>
        public static int NISSI_WIDTH = 432;
        public static int NISSI_HEIGHT = 21;
        public static int NISSI_JIKAN_WIDTH = 19;

        public static int NISSI_LEFT = 107;
        public static int NISSI_TOP = 97;
        public static int NISSI_TATE_KANKAKU = 29;
        public static int NISSI_NUM = 14;
        /// <summary>
        /// Minutes after midnight at which a diary row begins: 780 is 13:00, matching the rule that
        /// records before 13:00 belong to the previous day.
        /// </summary>
        public static int NISSI_START_TIME = 780;
        public static int NISSI_SOKUTEIHIDUKE_LEFT = 32;
        public static int NISSI_DATE_LEFT = 28;
        public static int NISSI_SCORE_LEFT = 540;
        public static int NISSI_SCORE_HEIGHT = 29;
        public static int NISSI_SCORE_WIDTH = 180;
        public static int NISSI_DATE_TOP = 94;
        public static int NISSI_DATE_HEIGHT = 29;
        public static int NISSI_DATE_WIDTH = 80;
        /// <summary>
        /// Derived columns: score text at 540 + 20 = 560, and sleep time at 560 + 55 = 615.
        /// </summary>
        public static int NISSI_TENSU_LEFT = NISSI_SCORE_LEFT + 20;
        public static int NISSI_SUIMINJIKAN_LEFT = NISSI_TENSU_LEFT + 55;
#endregion
        public void DrawNissi()
        {
            datelist.Clear();
            // Draws straight into the picture box's image, so the result shows only after the
            // Refresh at the end.
            Graphics g = Graphics.FromImage(ctl_nissi.pictureBoxBase.Image);
            g.Clear(Color.White);
            //色設定
            Brush brush_end = new SolidBrush(grey89Color);
            Brush brush_start = new SolidBrush(blue242Color);//青
            Brush brush_ihln = new SolidBrush(Color.FromArgb( 235,  235,  235));//灰色
            Brush brush_kagetu = new SolidBrush(Color.White);
            Brush brush_week_normal = new SolidBrush(grey89Color);
            Brush brush_week_sat = new SolidBrush(blue236Color);
            Brush brush_week_sun = new SolidBrush(red232Color);
            
            //今月を表示 あわせてオリジナルタイムの記録がない場合今月で表示
            DateTime date_now = DateTime.Now;
            // The anchor day is the selected record's start, moved back a day when it starts
            // before 13:00. With no selection it stays today.
            if(current_sleep_data != null)
            {
                DateTime wk_date = current_sleep_data.A01;
                if (13 > wk_date.Hour)
                    wk_date = wk_date.AddDays(-1);
                date_now = wk_date;
            }
            ctl_nissi.userControl.ClearDispDate();
            SetCalendar(ctl_nissi.userControl, 735, 56, date_now.Year, date_now.Month);

            // Pixels per stage character: 432 / 2880 = 0.15. A row holds 2880 characters at two
            // per minute (as in ReturnA03A04Stage), which is 24 hours.
            double pos = NISSI_WIDTH / 2880.0;
            DateTime base_day = Convert.ToDateTime(date_now.ToShortDateString());
            DateTime end_day = Convert.ToDateTime(current_sleep_data.A04.ToShortDateString());

            // nissi_time is a shared field and is moved on every call. It moves by wk_day days
            // when the record ends after 13:00, otherwise by wk_day - 1. It is not moved for
            // wk_day 1 ending at or before 13:00, or for wk_day 0 or below. dateclick uses the
            // moved value.
            int wk_day = end_day.Subtract(base_day).Days;
            if (wk_day == 1)
            {
                if (current_sleep_data.A04.Hour > 13 || (current_sleep_data.A04.Hour == 13 && current_sleep_data.A04.Minute > 0)) 
                    nissi_time = nissi_time.AddDays(1);
            }
            else if (wk_day > 1)
            {
                if (current_sleep_data.A04.Hour > 13 || (current_sleep_data.A04.Hour == 13 && current_sleep_data.A04.Minute > 0))
                    nissi_time = nissi_time.AddDays(wk_day);
                else
                    nissi_time = nissi_time.AddDays(wk_day - 1);
            }
            // The window is 15 calendar days, nissi_time - 14 through nissi_time + 1; records are
            // picked by the date of A03.
            DateTime startschedule = nissi_time.AddDays(-NISSI_NUM);
            DateTime endschedule = nissi_time.AddDays(1);

            Rectangle r = new Rectangle();
            r.Height = NISSI_HEIGHT;
            // A fixed grey band is painted under the bars before any record is drawn.
            Rectangle rIhln = new Rectangle(252, 96, 189, 400);
            g.FillRectangle(brush_ihln, rIhln);

            //選択中データの日付（13時前は前日扱い）
            DateTime wkSokuteiDate = current_sleep_data.A01;
            if (13 > current_sleep_data.A01.Hour)
                wkSokuteiDate = wkSokuteiDate.AddDays(-1);

            for (int i = sleep.sleep_data.Count - 1; i >= 0; i--)
            {
                SleepData d = sleep.sleep_data[i];
                if ((startschedule.Date <= d.A03.Date) && (d.A03.Date <= endschedule.Date))
                {
                    //ステージ情報、体動情報を整形する
                    String stage = d.stage;
                    String unexist = d.unexist;

                    //何日前から
                    TimeSpan tms_day = (d.A01.Date - startschedule.Date);
                    // Row index: a record starting on nissi_time's date gives 14 - 1 = 13, the
                    // last row. Earlier days get smaller indices, and a start on startschedule's
                    // own date gives -1.
                    int day_ago = (int)tms_day.TotalDays - 1;
                    //開始時刻（表示開始時刻からの分）
                    double start_min = (d.A01.Hour * 60 + d.A01.Minute) - NISSI_START_TIME;
                    //左上の座標
                    r.X = NISSI_LEFT + (int)(start_min * pos * 2);					//左上X
                    r.Y = NISSI_TOP + NISSI_TATE_KANKAKU * day_ago;	//左上Y
                    // Example: a record starting 23:00 has start_min 1380 - 780 = 600, so X = 107
                    // + 600 × 2 × 0.15 = 287. Eight hours of stage (1920 characters) gives width
                    // 288, ending at 575, past the row end of 539.
                    r.Width = (int)(stage.Length * pos);					//X座標幅
					
					//レコードが左端リミットより前で、前日、０：００～１２：５８
                    if (r.X < NISSI_LEFT && day_ago >= 1)
                    {
						// A record starting before 13:00 lands left of the row, so it moves onto
						// the row above. Example: start 01:00 gives start_min -720 and X = 107 -
						// 216 = -109. A 6 hour bar of width 216 ends at 107, so dumr gets width
						// 216 placed at 539 - 216 = 323, and r keeps the rest, here width 0.
						Rectangle dumr = r;
                        //左端から右へ分散
                        if (r.X + r.Width >= NISSI_LEFT)
                        {
                            dumr.Width = NISSI_LEFT - r.X;
                            dumr.X = NISSI_LEFT + NISSI_WIDTH - dumr.Width;
                            r.X = NISSI_LEFT;
                            r.Width = r.Width - dumr.Width;//ズレ修正用
                        }
                        else
                        {
                            // If the bar ends before the row's left edge, the whole bar shifts one
                            // row width right, onto the row above.
                            dumr.X = r.X + NISSI_WIDTH;
                        }
                        dumr.Y = r.Y - NISSI_TATE_KANKAKU;
                        g.FillRectangle(brush_start, dumr);

                        DrawStage(g, dumr, pos, stage);
                        // Drops the characters just drawn (dumr.Width / pos of them), so the
                        // remaining piece starts at its own time.
                        stage = stage.Remove(0, (int)(dumr.Width / pos));

                        DrawExist(g, dumr, pos, unexist);
                        unexist = unexist.Remove(0, (int)(dumr.Width / pos));
                    }
                    //レコードが右端リミット以上で、０：００～１２：５７
					if(( NISSI_LEFT + NISSI_WIDTH  ) < r.X + r.Width)
                    {
                        // A bar running past 539 wraps onto the next row from the left edge. The
                        // last row has no row below, so there the bar is only cut.
                        if (day_ago != NISSI_NUM - 1)
                        {
                            Rectangle dumr = r;
                            dumr.X = ( NISSI_LEFT  );
                            dumr.Y = r.Y + NISSI_TATE_KANKAKU;
                            // Example: the 23:00 bar ending at 575 puts a 36 wide piece at 107 on
                            // the next row. Its characters start at (539 - 287) / 0.15 = 1680.
                            dumr.Width = (r.X + r.Width) - (NISSI_LEFT + NISSI_WIDTH);
                            g.FillRectangle(brush_start, dumr);

                            DrawStage(g, dumr, (int)((NISSI_LEFT + NISSI_WIDTH - r.X) / pos), pos, stage);
                            // Keeps only the characters before the row's right edge, for the main
                            // bar drawn below.
                            stage = stage.Remove((int)((NISSI_LEFT + NISSI_WIDTH - r.X) / pos), stage.Length - (int)((NISSI_LEFT + NISSI_WIDTH - r.X) / pos));

                            DrawExist(g, dumr, (int)((NISSI_LEFT + NISSI_WIDTH - r.X) / pos), pos, unexist);
                            unexist = unexist.Remove((int)((NISSI_LEFT + NISSI_WIDTH - r.X) / pos), unexist.Length - (int)((NISSI_LEFT + NISSI_WIDTH - r.X) / pos));
                        }
						// The main bar is clipped to end at the right edge: 539 - 287 = 252 in the
						// example.
						r.Width = NISSI_LEFT  + NISSI_WIDTH - r.X;
                    }
                    //表示部分を描画する
                    if (day_ago >= 0 && r.X >= NISSI_LEFT)
                    {
                        // Only pieces inside the row area are drawn; a row index below 0 or a bar
                        // still left of 107 is skipped.
                        g.FillRectangle(brush_start, r);
                        DrawStage(g, r, pos, stage);
                        DrawExist(g, r, pos, unexist);
                    }
                    //日付
                    if (13 > d.A01.Hour)
                        day_ago--;

                    // Date and score text follow the record's day. For a start before 13:00,
                    // day_ago was lowered by one just above, so the text sits on the row above.
                    Brush wk_bru = brush_end;
                    //13時前の記録は前日扱い
                    DateTime sleep_day = d.A01;
                    if (13 > d.A01.Hour)
                        sleep_day = sleep_day.AddDays(-1);
                    // The selected day gets a grey89Color background with white text. Other days
                    // get a white background with grey89Color text.
                    if (sleep_day.Date == wkSokuteiDate.Date)
                    {
                        wk_bru = brush_kagetu;
                        g.FillRectangle(brush_end, NISSI_DATE_LEFT, NISSI_DATE_TOP + day_ago * NISSI_TATE_KANKAKU, NISSI_DATE_WIDTH, NISSI_DATE_HEIGHT);
                        g.FillRectangle(brush_end, NISSI_SCORE_LEFT, NISSI_DATE_TOP + day_ago * NISSI_TATE_KANKAKU, NISSI_SCORE_WIDTH, NISSI_SCORE_HEIGHT);
                    }
                    else
                    {
                        g.FillRectangle(brush_kagetu, NISSI_DATE_LEFT, NISSI_DATE_TOP + day_ago * NISSI_TATE_KANKAKU, NISSI_DATE_WIDTH, NISSI_DATE_HEIGHT);
                        g.FillRectangle(brush_kagetu, NISSI_SCORE_LEFT, NISSI_DATE_TOP + day_ago * NISSI_TATE_KANKAKU, NISSI_SCORE_WIDTH, NISSI_SCORE_HEIGHT);
                    }
                    // With Far alignment the score text ends at x 590. C03 is in minutes, so 425
                    // shows as 7 hours 05 minutes in the format below.
                    g.DrawString(d.B01.ToString(), font12B, wk_bru, NISSI_TENSU_LEFT + 30, NISSI_TOP + day_ago * NISSI_TATE_KANKAKU + 2, new StringFormat() { Alignment = StringAlignment.Far });			//スコア
                    g.DrawString(string.Format("{0,2}時間{1:00}分", Math.Floor(d.C03 / 60), d.C03 % 60), font11B, wk_bru, NISSI_SUIMINJIKAN_LEFT, NISSI_TOP + day_ago * NISSI_TATE_KANKAKU + 3);	//睡眠時間
                }
            }
            // The base artwork is drawn over the bars and text, and the date labels drawn after it
            // sit on top of it.
            g.DrawImage((Image)this.resources.GetObject("nisshi_base"), 0, 0, 1024, 562);
            // Starting one day later matches the rows: row i shows startschedule + 1 + i, and row
            // 13 is nissi_time's date.
            startschedule = startschedule.AddDays(1);
            for (int i = 0; i < NISSI_NUM; i++ )
            {
                Brush wk_bru = brush_end;
                // The Saturday and Sunday colours override the selected-day colour.
                if (startschedule.Date == wkSokuteiDate.Date)
                    wk_bru = brush_kagetu;
                //日付色
                if (Common.IsSaturday(startschedule))
                {
                    wk_bru = brush_week_sat;
                }
                else if (Common.IsSunday(startschedule))
                {
                    wk_bru = brush_week_sun;
                }
                g.DrawString(startschedule.ToString("MM/dd(ddd)"), font10B, wk_bru, NISSI_SOKUTEIHIDUKE_LEFT, NISSI_TOP + (i) * NISSI_TATE_KANKAKU + 4);			//測定日付
                startschedule = startschedule.AddDays(1);
            }

            // The Graphics and brushes are made per call and disposed here. Refresh then repaints
            // the changed image.
            g.Dispose();
            brush_end.Dispose();
            brush_start.Dispose();
            brush_ihln.Dispose();
            brush_kagetu.Dispose();
            brush_week_normal.Dispose();
            brush_week_sat.Dispose();
            brush_week_sun.Dispose();
            ctl_nissi.pictureBoxBase.Refresh();
        }

        //==========================================================================================================
		//
		//解析前のステージ情報を作成
		//
		private string ReturnA03A04Stage(string stage,SleepData d)
		{
    		//解析前の利用者が設定した就床時間と昨朝時間と同じ長さへ調整
			TimeSpan span = d.A02 - d.A04;
			// Stage strings hold two characters per minute, so a gap of span minutes is span × 2
			// characters. Example: A04 06:30 and A02 07:00 give 30 minutes, so 60 characters are
			// cut from the end. The string must be at least haba long, or Remove throws.
			int haba = (int)(span.TotalMinutes * (1 / 0.5));
			if (haba > 0)
			{
				stage = stage.Remove( stage.Length - haba );
			}
			// Likewise, A01 22:00 and A03 22:30 cut 60 characters from the start. A zero or
			// negative span leaves the string as it is.
			span = d.A03 - d.A01;
			haba = (int)(span.TotalMinutes * (1 / 0.5));
			if (haba > 0)
			{
				stage = stage.Remove( 0 , haba );
			}
            
			return stage;
		}
        //==========================================================================================================

		#region オーバーロード
		/// <summary>
		/// データを表示する日の「感じ」（ステージ）を描画
		/// </summary>
		/// <param name="g">GDIオブジェクト</param>
		/// <param name="rect">描画矩形</param>
		/// <param name="pos">座標</param>
		/// <param name="data">解析ステージ</param>
		/// <returns>作成した矩形</returns>
		private void DrawStage(Graphics g, Rectangle rect, double pos, String data)
		{
			DrawStage(g, rect, 0, pos, data);
		}
		
		/// <summary>
		/// データを表示する日の「感じ」（ステージ）を描画
		/// </summary>
		/// <param name="g">GDIオブジェクト</param>
		/// <param name="rect">描画矩形</param>
		/// <param name="start">ステージの開始位置</param>
		/// <param name="pos">座標</param>
		/// <param name="data">解析ステージ</param>
		/// <returns>作成した矩形</returns>
		private void DrawStage(Graphics g, Rectangle rect, int start, double pos, String data)
		{
			int sx = 0;
			int count = 0;
			bool flag = false;

			// Number of characters the rectangle covers, rect.Width / pos rounded and capped at
			// the string length. Each character read must be a digit, or Int32.Parse throws.
			int width = Convert.ToInt32(rect.Width / pos);
			
			if(width > data.Length)
			{
				width = data.Length;
			}

			for (int i = start; i < width+start; i++)
			{
				int stage = Int32.Parse(data.Substring(i, 1));
				// Collects runs of '4'; a run of at least 2 is painted in red231Color when it
				// ends.
				if (stage == 4)	//深い睡眠
				{
					if (!flag)
					{
						sx = i;
					}
					count++;
					flag = true;
				}
				else
				{
					if (flag && count >=2)
					{
                        // A run shorter than 6 is widened to 6, then one more character is added.
                        // So a run of 3 paints 7 × 0.15 = 1.05 pixels, and a run of 10 paints 11
                        // characters.
                        if (count >= 2 && count < 6)
                        {
                            count = 6;
                        }
                        count++;

                        // X is taken from the run's first index minus start, so a piece drawn from
                        // a later start still begins at rect.X.
                        using (Brush brush = new SolidBrush(red231Color)) g.FillRectangle(brush,
							rect.X + (sx - start) * (float)pos,
							rect.Y,
							count*(float)pos,
							rect.Height);
                    }
					flag = false;
					sx = count = 0;
				}
			}
			// A run reaching the end of the range is painted here; runs of 2 to 6 are widened to
			// 6, with no character added.
			if (flag && count >= 2)
			{
                if (count >= 2 && count <= 6)
                {
                    count = 6;
                }

                using (Brush brush = new SolidBrush(red231Color)) g.FillRectangle(brush,
					rect.X + (sx - start) * (float)pos, 
					rect.Y, 
					count * (float)pos, 
					rect.Height);
    		}
			
			// A second pass over the same range paints runs of at least 2 '0' characters white, at
			// their exact length, after and over the red runs.
			flag = false;
			sx = count = 0;
			for (int i = start; i < width+start; i++)
			{
				int stage = Int32.Parse(data.Substring(i, 1));
				if (stage == 0)	//浅い睡眠
                {
					if (!flag)
					{
						sx = i;
					}
					count++;
					flag = true;
				}
				else
                {
					if (flag && count >=2)
					{
						using (Brush brush = new SolidBrush(Color.White)) g.FillRectangle(brush,
							rect.X + (sx - start) * (float)pos,
							rect.Y,
							count*(float)pos,
							rect.Height);
    				}
					flag = false;
					sx = count = 0;
				}
			}
			if (flag && count >= 2)
			{
				using (Brush brush = new SolidBrush(Color.White)) g.FillRectangle(brush,
					rect.X + (sx - start) * (float)pos, 
					rect.Y, 
					count * (float)pos, 
					rect.Height);
    		}
		}
		
		
		/// <summary>
		/// データを表示する日の「体動ありなし」情報を描画
		/// </summary>
		/// <param name="g">GDIオブジェクト</param>
		/// <param name="rect">描画矩形</param>
		/// <param name="pos">座標</param>
		/// <param name="datas">解析ありなし情報</param>
		/// <returns>作成した矩形</returns>
		private void DrawExist(Graphics g, Rectangle rect, double pos, string datas)
		{
			DrawExist(g, rect, 0, pos, datas);
		}
		
		/// <summary>
		/// データを表示する日の「体動ありなし」情報を描画
		/// </summary>
		/// <param name="g">GDIオブジェクト</param>
		/// <param name="rect">描画矩形</param>
		/// <param name="start">ステージの開始位置</param>
		/// <param name="pos">座標</param>
		/// <param name="datas">解析ありなし情報</param>
		/// <returns>作成した矩形</returns>
		private void DrawExist(Graphics g, Rectangle rect, int start, double pos, string datas)
		{
			int sx = 0;
			int count = 0;
			bool flag = false;

			int width = Convert.ToInt32(rect.Width / pos);
			
			if(width > datas.Length)
			{
				width = datas.Length;
			}
			
			for (int i = start; i < width+start; i++)
			{
				// Same scan as DrawStage, over the movement string. Runs of '1' at least 2 long
				// are painted in whiteColor and widened as in the stage pass; a non-digit makes
				// Int32.Parse throw.
				int existinfo = Int32.Parse(datas.Substring(i, 1));
				if (existinfo == 1)	//体動あり
				{
					if (!flag)
					{
						sx = i;
	                }
					count++;
					flag = true;
				}
				else
				{
					if (flag && count >=2)
					{
                        if (count >= 2 && count < 6)
                        {
                            count = 6;
                        }
                        count++;

                        using (Brush brush = new SolidBrush(whiteColor)) g.FillRectangle(brush,
							rect.X + (sx - start) * (float)pos,
							rect.Y,
							count*(float)pos,
							rect.Height);
                    }
					flag = false;
					sx = count = 0;
				}
			}
			if (flag && count >= 2)
			{
                if (count >= 2 && count <= 6)
                {
                    count = 6;
                }

                using (Brush brush = new SolidBrush(whiteColor)) g.FillRectangle(brush,
					rect.X + (sx - start) * (float)pos, 
					rect.Y, 
					count * (float)pos, 
					rect.Height);
    		}
		}
		
		
		
		private void dateclick(object sender, EventArgs e)
		{
			// The clicked picture box is matched by its Name against the keys in datelist, which
			// DrawNissi clears on each redraw.
			string name = ((PictureBox)sender).Name;
			
			// Uses the same 15 day window as DrawNissi, here by sokutei_hiduke, so it depends on
			// nissi_time as DrawNissi left it.
			DateTime startschedule = nissi_time.AddDays(-NISSI_NUM);
			DateTime endschedule = nissi_time.AddDays(1);

			foreach (KeyValuePair<String, DateTime> dat in datelist)
			{
				if (name == dat.Key)
				{
					DateTime senddate = dat.Value;
					
					foreach (SleepData d in sleep.sleep_data)
					{
                        if ((startschedule.Date <= d.sokutei_hiduke.Date) && (d.sokutei_hiduke.Date <= endschedule.Date))
						{
							DateTime sleep_day = d.A01;
							// As in the diary, a record starting before 13:00 counts as the
							// previous day.
							if (13 > d.A01.Hour) sleep_day = sleep_day.AddDays(-1);
							if (senddate.Date == sleep_day.Date)
							{
								current_sleep_data = d;
								InitializeSutenji();
								// break ends only the search of sleep_data; the outer loop still
								// checks the remaining entries of datelist.
								break;
							}
						}
					}
				}
			}
		}
		#endregion
		
	public static string SITES_URL = "http://app1.partners.example/xml/partnerSite.xml";
		/// <summary>
		/// Unlike SetPictureBox, this also gives the box a transparent background.
		/// </summary>
		private void SetPictureBox1(PictureBox picturebox, string resorce_name, string name, int x, int y, int width, int height, bool TabStop, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave)
        {
            picturebox.Image = ((System.Drawing.Image)(this.resources.GetObject(resorce_name)));
            picturebox.Location = new System.Drawing.Point(x, y);
            picturebox.BackColor = System.Drawing.Color.Transparent;
            picturebox.Name = name;
            picturebox.Size = new System.Drawing.Size(width, height);
            picturebox.TabStop = TabStop;
            if (Click != null)
            {
                picturebox.Click += new System.EventHandler(Click);
                sleep.Load(currentUser.id);
            }
            if (MouseEnter != null)
            {
                picturebox.MouseEnter += new System.EventHandler(MouseEnter);
            }
            if (MouseLeave != null)
            {
                picturebox.MouseLeave += new System.EventHandler(MouseLeave);
            }
        }
        
        private delegate void deleFinishSdCheckThread(int checkRet);
        private delegate void deleFinishSdInitThread();
    }
}

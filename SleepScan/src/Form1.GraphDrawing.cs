/*
 * Renders the sleep graph on the graph control. DrawGurafu swaps in the background and tab-button
 * images for the period in gurafu_kikan (0 to 3), rebuilds the shared Graphics and brushes over
 * the new background, and then calls the matching period routine. Each period routine first fills
 * a PicBox array and a score array from sleep.sleep_data through a Get method. A Draw method then
 * places the bars, a score dot per column, the captions and a connecting line, starting from the
 * date the Get method returned. The boxes field, gurafu_g and the brushes are shared form state,
 * so DrawGurafu must run before any period routine draws. Hovering over a box shows a
 * speech-bubble tip with that box's sleep figures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;

using System.Drawing;

using MyCalendar;
using MyProgressBar;
using MyCheckBox;
using MyRadio;
using System.Deployment.Application;

namespace SleepScan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each branch sets all four tab buttons: the selected period's button gets the active
        /// image and the name "gurafu_btn_time_active", and the others get the plain image and
        /// their own names. Only period 3, the weekday average, uses the gurafu_base2 background.
        /// </summary>
        public void DrawGurafu()
        {
            // Kept so the previous background can be disposed once the new one is in place.
            Image old_image = ctl_gurafu.pictureBoxBase.Image;
            if (gurafu_kikan == 0)
            {
                ctl_gurafu.pictureBoxBase.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_base")));

                ctl_gurafu.picBoxItiniti.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time_active")));
                ctl_gurafu.picBoxItiniti.Name = "gurafu_btn_time_active";

                ctl_gurafu.picBoxSyuu.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxSyuu.Name = "gurafu_btn_syuu";

                ctl_gurafu.picBoxTuki.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxTuki.Name = "gurafu_btn_tuki";

                ctl_gurafu.picBoxYoubi.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxYoubi.Name = "gurafu_btn_youbi";
            }
            else if (1 == gurafu_kikan)
            {
                ctl_gurafu.pictureBoxBase.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_base")));

                ctl_gurafu.picBoxItiniti.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxItiniti.Name = "gurafu_btn_itiniti";

                ctl_gurafu.picBoxSyuu.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time_active")));
                ctl_gurafu.picBoxSyuu.Name = "gurafu_btn_time_active";

                ctl_gurafu.picBoxTuki.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxTuki.Name = "gurafu_btn_tuki";

                ctl_gurafu.picBoxYoubi.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxYoubi.Name = "gurafu_btn_youbi";
            }
            else if (2 == gurafu_kikan)
            {
                ctl_gurafu.pictureBoxBase.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_base")));

                ctl_gurafu.picBoxItiniti.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxItiniti.Name = "gurafu_btn_itiniti";

                ctl_gurafu.picBoxSyuu.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxSyuu.Name = "gurafu_btn_syuu";

                ctl_gurafu.picBoxTuki.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time_active")));
                ctl_gurafu.picBoxTuki.Name = "gurafu_btn_time_active";

                ctl_gurafu.picBoxYoubi.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxYoubi.Name = "gurafu_btn_youbi";
            }
            else if (3 == gurafu_kikan)
            {
                ctl_gurafu.pictureBoxBase.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_base2")));

                ctl_gurafu.picBoxItiniti.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxItiniti.Name = "gurafu_btn_itiniti";

                ctl_gurafu.picBoxSyuu.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxSyuu.Name = "gurafu_btn_syuu";
                
                ctl_gurafu.picBoxTuki.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time")));
                ctl_gurafu.picBoxTuki.Name = "gurafu_btn_tuki";

                ctl_gurafu.picBoxYoubi.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_btn_time_active")));
                ctl_gurafu.picBoxYoubi.Name = "gurafu_btn_time_active";
            }

            // The old Graphics was created over the previous background, so it is released before
            // that image is disposed and before a new Graphics is made over the new background.
            if (gurafu_g != null)
            {
                gurafu_g.Dispose();
            }
            old_image.Dispose();
            // All later drawing in this file goes through gurafu_g, so dots, lines and captions
            // land on the background image itself; Refresh in the period routines then shows the
            // result.
            gurafu_g = System.Drawing.Graphics.FromImage(ctl_gurafu.pictureBoxBase.Image);

            // Brushes and the dot pen are recreated on every call. point_pen is built from
            // text_brush, so the connecting line has the same colour as the dots.
            text_brush = new SolidBrush(grey89Color);
            text_brush_white = new SolidBrush(Color.White);
            gurafu_brush = new SolidBrush(Color.FromArgb(180, 220, 241));
            point_brush = new SolidBrush(Color.FromArgb(233, 82, 132));
            point_pen = new Pen(text_brush, 1.6f);
            orange_brush = new SolidBrush(Color.FromArgb(246, 169, 36));
            text_SatDay_brush = new SolidBrush(blue236Color);
            text_Sunday_brush = new SolidBrush(red232Color);
            pink_brush = new SolidBrush(red232Color);

            // Dispatch uses the same gurafu_kikan values as the image choice above: 0 per night, 1
            // weekly average, 2 monthly average, 3 weekday average.
            if (gurafu_kikan == 0)
            {
                DrawGurafuDay();
            }
            else if (1 == gurafu_kikan)
            {
                DrawGurafuWeek();
            }
            else if (2 == gurafu_kikan)
            {
                DrawGurafuMonth();
            }
            else if (3 == gurafu_kikan)
            {
                DrawGurafuYoubiHeikin();
            }
        }

        /// <summary>
        /// Draws one column per night for the last GURAFU_HYOUJI_MAX_DAY nights, ending at
        /// gurafu_time.
        /// </summary>
        public void DrawGurafuDay()
        {
            ctl_gurafu.lblTitle.Text = "1日単位";

            // InitialPicBoxes returns the current boxes when the count already matches, so stale
            // values are cleared inside GetGurafuDay rather than here.
            boxes = InitialPicBoxes(GURAFU_HYOUJI_MAX_DAY);
            int[] suimin_tensu_array = new int[GURAFU_HYOUJI_MAX_DAY];

            // The returned date is one day before the first column; DrawGurafuDay advances it by
            // one day before writing each caption.
            System.DateTime start_date = GetGurafuDay(boxes, suimin_tensu_array);

            DrawGurafuDay(start_date, boxes, suimin_tensu_array);

            ctl_gurafu.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// Draws one column per Sunday-to-Saturday week, averaging only the nights that have
        /// records.
        /// </summary>
        public void DrawGurafuWeek()
        {
            ctl_gurafu.lblTitle.Text = "週平均";

            boxes = InitialPicBoxes(GURAFU_HYOUJI_MAX_WEEK);
            int[] suimin_tensu_array = new int[GURAFU_HYOUJI_MAX_WEEK];

            // Returns the Saturday just before the first week's Sunday.
            System.DateTime start_date = GetGurafuWeek(boxes, suimin_tensu_array);

            DrawGurafuWeek(start_date, boxes, suimin_tensu_array);
            ctl_gurafu.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// Draws one column per calendar month, the last column being the month of gurafu_time.
        /// </summary>
        public void DrawGurafuMonth()
        {
            ctl_gurafu.lblTitle.Text = "月平均";

            boxes = InitialPicBoxes(GURAFU_HYOUJI_MAX_MONTH);
            int[] suimin_tensu_array = new int[GURAFU_HYOUJI_MAX_MONTH];

            // Returns a date inside the first column's month.
            System.DateTime start_date = GetGurafuMonth(boxes, suimin_tensu_array);

            DrawGurafuMonth(start_date, boxes, suimin_tensu_array);
            ctl_gurafu.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// Draws one column per weekday starting at Sunday, averaged over all loaded records, using
        /// the GURAFU_WIDTH_YOUBI box width.
        /// </summary>
        public void DrawGurafuYoubiHeikin()
        {
            ctl_gurafu.lblTitle.Text = "曜日平均";

            boxes = InitialPicBoxes(GURAFU_HYOUJI_MAX_YOUBIHEIKIN, GURAFU_WIDTH_YOUBI);
            int[] suimin_tensu_array = new int[GURAFU_HYOUJI_MAX_DAY];

            GetGurafuYoubiHeikin(boxes, suimin_tensu_array);
            
            DrawGurafuYoubiHeikin(boxes, suimin_tensu_array);
            ctl_gurafu.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// Fills the columns from the last index down and steps start_date back one day per column.
        /// Column N-1 is gurafu_time and column 0 is N-1 days earlier. Example with N = 7 and
        /// gurafu_time on 10 May: the columns hold 4 to 10 May and the returned date is 3 May.
        /// </summary>
        private System.DateTime GetGurafuDay(PicBox[] pBoxes, int[] suimin_tensu_array)
        {
            System.DateTime start_date = gurafu_time;

            for (int i = GURAFU_HYOUJI_MAX_DAY - 1; i >= 0; i--)
            {
                pBoxes[i].ClearData();
                suimin_tensu_array[i] = 0;

                foreach(SleepData sd in sleep.sleep_data)
                {
                    // A record belongs to start_date's night if its A01 falls on that date from
                    // 13:00 on, or on the next date before 13:00. For example, a record at 01:30
                    // on 11 May counts for the 10 May column. If several records match, the last
                    // one in the list wins.
                    if (
                        (start_date.Date == sd.A01.Date              && 13 <= sd.A01.Hour)
                     || (start_date.AddDays(1.0).Date == sd.A01.Date && 13 > sd.A01.Hour))
                    {

                        pBoxes[i].D1 = sd.D01;
                        pBoxes[i].D3 = sd.D03;
                        pBoxes[i].D5 = sd.D05;
                        pBoxes[i].D7 = sd.D07;
                        // The score goes both to the box and to the array that sets the dot
                        // height. A night with no record keeps the 0 set above.
                        pBoxes[i].Point = suimin_tensu_array[i] = sd.B01;
                    }
                }

                start_date = start_date.AddDays(-1);
            }

            return start_date;
        }

        /// <summary>
        /// Column i is centred at GURAFU_HIDARI + i*GURAFU_KANKAKU + GURAFU_KANKAKU/2. Its dot is
        /// raised GURAFU_HEIGHT_ONEPOINT pixels per score point above GURAFU_SOKO, so a score of 0
        /// sits on the base line.
        /// </summary>
        private void DrawGurafuDay(System.DateTime start_date, PicBox[] suimin_jikan_array, int[] suimin_tensu_array)
        {
            System.DateTime time;
            int px;

            System.Drawing.Point[] points = new System.Drawing.Point[GURAFU_HYOUJI_MAX_DAY];
            time = start_date;

            for (int i = 0; i < GURAFU_HYOUJI_MAX_DAY; ++i)
            {
                points[i].X = GURAFU_HIDARI + (i * GURAFU_KANKAKU) + (GURAFU_KANKAKU / 2);
                points[i].Y = GURAFU_SOKO - (int)(suimin_tensu_array[i] * GURAFU_HEIGHT_ONEPOINT);

                // DrawGurafu lays out and attaches the bar box, draws the dot, and returns the x
                // used to place this column's caption.
                px = DrawGurafu(suimin_jikan_array[i], i, 10, points[i]);

                // Advancing before the caption turns the returned start date into this column's
                // own date.
                time = time.AddDays(1);
                SolidBrush text_brush = this.text_brush;
                // Saturday and Sunday captions use their own brushes. The local text_brush hides
                // the field of the same name, which stays the default.
                if (Common.IsSaturday(time))
                {
                    text_brush = text_SatDay_brush;
                }
                else if (Common.IsSunday(time))
                {
                    text_brush = text_Sunday_brush;
                }
                // The caption text and brush are also stored on the box itself, matching what is
                // drawn on the background.
                boxes[i].DateTimeCaption = time.ToString(" M/d"); //M/d
                boxes[i].DateTimeCaptionBrush = text_brush;
                this.gurafu_g.DrawString(time.ToString(" M/d"), this.fontMUG12B, text_brush, px - 7, GURAFU_SOKO + 27);


            }

            // Connects the dots of all columns in order with one polyline.
            this.gurafu_g.DrawLines(point_pen, points);
        }

        /// <summary>
        /// start_date is first moved forward to a Saturday, and is left unchanged if it already is
        /// one. Each column then walks back day by day until it reaches the previous Saturday,
        /// covering Saturday down to Sunday. Every column is therefore one Sunday-to-Saturday week,
        /// and column N-1 is the week that holds gurafu_time.
        /// </summary>
        private System.DateTime GetGurafuWeek(PicBox[] pBoxes, int[] suimin_tensu_array)
        {
            System.DateTime start_date = gurafu_time;

            while (DayOfWeek.Saturday != start_date.DayOfWeek)
            {
                start_date = start_date.AddDays(1);
            }

            for (int i = GURAFU_HYOUJI_MAX_WEEK - 1; i >= 0; --i)
            {
                pBoxes[i].ClearData();
                suimin_tensu_array[i] = 0;

                int count = 0;

                do {
                    double wake = 0, rem = 0, light = 0, deep = 0;
                    int tensu = 0;
                    bool found = false;

                    foreach (SleepData sd in sleep.sleep_data)
                    {
                        // Same night rule as GetGurafuDay; if several records match the same day,
                        // the last one in the list wins.
                        if (
                            (start_date.Date == sd.A01.Date && 13 <= sd.A01.Hour)
                            || (start_date.AddDays(1.0).Date == sd.A01.Date && 13 > sd.A01.Hour))
                        {
                            wake = sd.D01;
                            rem = sd.D03;
                            light = sd.D05;
                            deep = sd.D07;
                            tensu = sd.B01;
                            found = true;
                        }
                    }

                    // Only days with a record are added and counted, so days without data do not
                    // pull the average down.
                    if (found)
                    {
                        pBoxes[i].Plus(wake, rem, light, deep);
                        suimin_tensu_array[i] += tensu;
                        pBoxes[i].Point = suimin_tensu_array[i];
                        count++;
                    }

                    start_date = start_date.AddDays(-1);

                } while (DayOfWeek.Saturday != start_date.DayOfWeek);

                // The sums become averages over the days that had records. The score uses integer
                // division: for example, scores 70, 75 and 81 give 226 / 3 = 75. A week with no
                // records keeps zeros.
                if (0 < count)
                {
                    pBoxes[i].Divide(count);
                    suimin_tensu_array[i] /= count;
                    pBoxes[i].Point = suimin_tensu_array[i];
                }
            }

            // After the loop, start_date is the Saturday before column 0's Sunday.
            return start_date;
        }

        private void DrawGurafuWeek(System.DateTime start_date, PicBox[] pBoxes, int[] suimin_tensu_array)
        {
            System.DateTime time;
            int px;

            System.Drawing.Point[] points = new System.Drawing.Point[GURAFU_HYOUJI_MAX_WEEK];
            time = start_date;

            for (int i = 0; i < GURAFU_HYOUJI_MAX_WEEK; ++i)
            {
                points[i].X = GURAFU_HIDARI + (i * GURAFU_KANKAKU) + (GURAFU_KANKAKU / 2);
                points[i].Y = GURAFU_SOKO - (int)(suimin_tensu_array[i] * GURAFU_HEIGHT_ONEPOINT);

                px = DrawGurafu(pBoxes[i], i, 10, points[i]);

                // Moving forward to the next Sunday gives each column the date of its week's
                // Sunday. From the returned Saturday, the first step lands directly on Sunday.
                do {
                    time = time.AddDays(1);
                } while (time.DayOfWeek != DayOfWeek.Sunday);

                boxes[i].DateTimeCaption = time.ToString(" M/d");//M/d
                // Week captions always use the plain text brush, with no weekend colouring.
                boxes[i].DateTimeCaptionBrush = text_brush;
                this.gurafu_g.DrawString(time.ToString(" M/d"), this.fontMUG12B, text_brush, px - 7, GURAFU_SOKO + 27);

            }

            this.gurafu_g.DrawLines(point_pen, points);
        }

        /// <summary>
        /// Walks the columns from the last one back, one month per column, starting with
        /// gurafu_time's month. Each column scans every record.
        /// </summary>
        private System.DateTime GetGurafuMonth(PicBox[] pBoxes, int[] suimin_tensu_array)
        {
            System.DateTime start_date = gurafu_time;

            for (int i = GURAFU_HYOUJI_MAX_MONTH - 1; i >= 0; i--)
            {
                pBoxes[i].ClearData();
                int count = 0;

                for (int j = 0; j < sleep.sleep_data.Count; j++)
                {
                    // t0 is the record's night date: records before 13:00 count for the previous
                    // day.
                    System.DateTime t0 = sleep.sleep_data[j].A01;
                    if (13 > sleep.sleep_data[j].A01.Hour) t0 = t0.AddDays(-1);

                    System.DateTime t1;
                    // t1 is the next record's night date, or the day after t0 for the last record,
                    // so the last record is never skipped by the check below.
                    if ((j + 1) == sleep.sleep_data.Count)
                    {
                        t1 = t0.AddDays(1);
                    }
                    else
                    {
                        t1 = sleep.sleep_data[j + 1].A01;
                        if (13 > sleep.sleep_data[j + 1].A01.Hour) t1 = t1.AddDays(-1);
                    }


                    // When the next record falls on the same night, this record is skipped. Of
                    // consecutive records on one night, only the later one is counted.
                    if (DateTime.Compare(t0.Date, t1.Date) == 0) continue;

                    // Month and year must both match, so January 2023 and January 2024 go to
                    // different columns.
                    if ((start_date.Month == t0.Month) && (start_date.Year == t0.Year))
                    {
                        pBoxes[i].Plus(sleep.sleep_data[j].D01, sleep.sleep_data[j].D03, sleep.sleep_data[j].D05, sleep.sleep_data[j].D07);
                        suimin_tensu_array[i] += sleep.sleep_data[j].B01;
                        pBoxes[i].Point = suimin_tensu_array[i];
                        count++;
                    }
                }

                // The sums become averages over the nights counted, using integer division for the
                // score. A month with no records keeps zeros.
                if (0 < count)
                {
                    pBoxes[i].Divide(count);
                    suimin_tensu_array[i] /= count;
                    pBoxes[i].Point = suimin_tensu_array[i];
                }

                start_date = start_date.AddMonths(-1);
            }

            // The loop leaves start_date one month before column 0, so one month is added back.
            start_date = start_date.AddMonths(1);

            return start_date;
        }

        /// <summary>
        /// The months advance by one per column, starting from the first column's month.
        /// </summary>
        private void DrawGurafuMonth(System.DateTime start_date, PicBox[] pBoxes, int[] suimin_tensu_array)
        {

            System.DateTime time;
            int px;

            System.Drawing.Point[] points = new System.Drawing.Point[GURAFU_HYOUJI_MAX_MONTH];
            time = start_date;

            for (int i = 0; i < GURAFU_HYOUJI_MAX_MONTH; ++i)
            {
                points[i].X = GURAFU_HIDARI + (i * GURAFU_KANKAKU) + (GURAFU_KANKAKU / 2);
                points[i].Y = GURAFU_SOKO - (int)(suimin_tensu_array[i] * GURAFU_HEIGHT_ONEPOINT);

                px = DrawGurafu(pBoxes[i], i, 10, points[i]);
                
                // January columns show year and month in the pink brush, shifted 6 pixels left for
                // the longer text. Other months show only the month number.
                if (time.Month == 1)
                {
                    boxes[i].DateTimeCaption = time.ToString("yyyy.M");
                    boxes[i].DateTimeCaptionBrush = pink_brush;
                    this.gurafu_g.DrawString(time.ToString("yyyy.M"), this.fontMUG12B, pink_brush, px - 6, GURAFU_SOKO + 27);
                }
                else
                {
                    boxes[i].DateTimeCaption = time.ToString(" M");
                    boxes[i].DateTimeCaptionBrush = text_brush;
                    this.gurafu_g.DrawString(time.ToString(" M"), this.fontMUG12B, text_brush, px, GURAFU_SOKO + 27);
                }

                time = time.AddMonths(1);
            }

            this.gurafu_g.DrawLines(point_pen, points);
        }

        /// <summary>
        /// Column i covers every night that falls on weekday i, counted from Sunday. It uses the
        /// same night-date and same-night rules as GetGurafuMonth.
        /// </summary>
        private void GetGurafuYoubiHeikin(PicBox[] pBoxes, int[] suimin_tensu_array)
        {
            DayOfWeek youbi = DayOfWeek.Sunday;

            for (int i = 0; i < GURAFU_HYOUJI_MAX_YOUBIHEIKIN; i++)
            {
                pBoxes[i].ClearData();

                int count = 0;

                for (int j = 0; j < sleep.sleep_data.Count; j++)
                {
                    System.DateTime t0 = sleep.sleep_data[j].A01;

                    if (13 > sleep.sleep_data[j].A01.Hour) t0 = t0.AddDays(-1);

                    System.DateTime t1;
                    if ((j + 1) == sleep.sleep_data.Count)
                    {
                        t1 = t0.AddDays(1);
                    }
                    else
                    {
                        t1 = sleep.sleep_data[j + 1].A01;
                        if (13 > sleep.sleep_data[j + 1].A01.Hour) t1 = t1.AddDays(-1);
                    }


                    if (DateTime.Compare(t0.Date, t1.Date) == 0) continue;

                    if (youbi == t0.DayOfWeek)
                    {
                        count++;
                        pBoxes[i].Plus(sleep.sleep_data[j].D01, sleep.sleep_data[j].D03, sleep.sleep_data[j].D05, sleep.sleep_data[j].D07);
                        suimin_tensu_array[i] += sleep.sleep_data[j].B01;
                        pBoxes[i].Point = suimin_tensu_array[i];
                    }
                }

                // The division runs only when the box's Sum() is positive. The score and the bar
                // values are then divided by the number of nights counted.
                if (0 < pBoxes[i].Sum())
                {
                    pBoxes[i].Divide(count);
                    suimin_tensu_array[i] /= count;
                    pBoxes[i].Point = suimin_tensu_array[i];
                }

                // Steps to the next DayOfWeek value for the next column.
                youbi = (DayOfWeek)((int)youbi + 1);
            }
        }

        /// <summary>
        /// Uses GURAFU_KANKAKU_YOUBI spacing and a position offset of 20 instead of the 10 used by
        /// the other periods. Columns are labelled with weekday characters, Sunday in the Sunday
        /// brush and Saturday in the Saturday brush.
        /// </summary>
        private void DrawGurafuYoubiHeikin(PicBox[] pBoxes, int[] suimin_tensu_array)
        {
            int px;

            System.Drawing.Point[] points = new System.Drawing.Point[GURAFU_HYOUJI_MAX_YOUBIHEIKIN];
            DayOfWeek youbi = DayOfWeek.Sunday;

            for (int i = 0; i < GURAFU_HYOUJI_MAX_YOUBIHEIKIN; i++)
            {
                points[i].X = GURAFU_HIDARI + (i * GURAFU_KANKAKU_YOUBI) + (GURAFU_KANKAKU_YOUBI / 2);
                points[i].Y = GURAFU_SOKO - (int)(suimin_tensu_array[i] * GURAFU_HEIGHT_ONEPOINT);

                px = DrawGurafu(pBoxes[i], i, GURAFU_KANKAKU_YOUBI, 20, points[i]);

                SolidBrush text_brush = this.text_brush;
                string youbi_str = "";
                switch (youbi)
                {
                    case DayOfWeek.Sunday:
                        youbi_str = "日";
                        text_brush = text_Sunday_brush;
                        break;
                    case DayOfWeek.Monday:
                        youbi_str = "月";
                        break;
                    case DayOfWeek.Tuesday:
                        youbi_str = "火";
                        break;
                    case DayOfWeek.Wednesday:
                        youbi_str = "水";
                        break;
                    case DayOfWeek.Thursday:
                        youbi_str = "木";
                        break;
                    case DayOfWeek.Friday:
                        youbi_str = "金";
                        break;
                    case DayOfWeek.Saturday:
                        youbi_str = "土";
                        text_brush = text_SatDay_brush;
                        break;
                }

                boxes[i].DateTimeCaption = youbi_str;
                boxes[i].DateTimeCaptionBrush = text_brush;
                // Weekday captions use font12B and sit 11 pixels right of the returned x.
                this.gurafu_g.DrawString(youbi_str, this.font12B, text_brush, px + 11, GURAFU_SOKO + 27);
                
                youbi = (DayOfWeek)((int)youbi + 1);
            }

            this.gurafu_g.DrawLines(point_pen, points);
        }

        /// <summary>
        /// Uses the standard column spacing GURAFU_KANKAKU.
        /// </summary>
        private int DrawGurafu(PicBox box, int idx, int pos, System.Drawing.Point point)
        {
            return DrawGurafu(box, idx, GURAFU_KANKAKU, pos, point);
        }
        /// <summary>
        /// Lays out the box for column idx and adds it to the background control. The first column
        /// also moves lblSleepTime to 465 minus the box height, and the last column moves
        /// lblSleepPoint 25 pixels above its dot. A 7 by 7 dot centred on the point is drawn on the
        /// background. The return value is GURAFU_HIDARI + idx*kankaku + pos; for example, with
        /// GURAFU_HIDARI 40, kankaku 50, pos 10 and idx 2 it is 150.
        /// </summary>
        private int DrawGurafu(PicBox box, int idx, int kankaku, int pos, System.Drawing.Point point)
        {
            box.InitialLayout(idx, kankaku, pos, gurafu_g);
            ctl_gurafu.pictureBoxBase.Controls.Add(box);

            if (idx == 0)
            {
                ctl_gurafu.lblSleepTime.Location = new Point(ctl_gurafu.lblSleepTime.Location.X, 465 - box.Height);
            }
            else if (idx == (boxes.Length - 1))
            {
                ctl_gurafu.lblSleepPoint.Location = new Point(ctl_gurafu.lblSleepPoint.Location.X, point.Y - 25);
            }

            // 点
            this.gurafu_g.FillEllipse(this.text_brush, point.X - 3.5f, point.Y - 3.5f, 7, 7);

            return GURAFU_HIDARI + (idx * kankaku) + pos;
        }

        private PicBox[] InitialPicBoxes(int count)
        {
            return InitialPicBoxes(count, GURAFU_WIDTH);
        }

        /// <summary>
        /// Returns the current boxes unchanged when they already number count, so the callers'
        /// ClearData calls must reset them. Otherwise every existing box is removed from the
        /// background control and disposed, and count new boxes of the given width are built.
        /// </summary>
        private PicBox[] InitialPicBoxes(int count, int width)
        {
            if (boxes != null)
            {
                if (boxes.Length == count)
                {
                    return boxes;
                }
                
                foreach (PicBox box in boxes)
                {
                    if (box != null)
                    {
                        ctl_gurafu.pictureBoxBase.Controls.Remove(box);
                        box.Dispose();
                    }
                }
 
            }

            PicBox[] retBoxes = new PicBox[count];

            for (int i = 0; i < count; i++)
            {
                // Each new box gets a transparent background and hover handlers that show and hide
                // the shared tip bubble.
                retBoxes[i] = new PicBox(width, 0.2777777777777778);
                retBoxes[i].BackColor = Color.Transparent;
                retBoxes[i].MouseEnter += (sender, e) => { TipBoxShow((PicBox)sender); };
                retBoxes[i].MouseLeave += (sender, e) => { TipBoxHide(); };
            }

            return retBoxes;
        }

        /// <summary>
        /// Places the bubble 153 pixels above the box. If that would go above the top edge, it is
        /// pinned to 0 and shifted 10 pixels right. Boxes right of x 520 use the mirrored bubble,
        /// placed 143 pixels left of the box and a further 20 pixels left when pinned. Example: a
        /// box at (560, 100) gives y -53, which is pinned to 0, and the mirrored bubble goes to
        /// (397, 0).
        /// </summary>
        private void TipBoxShow(PicBox box)
        {
            int additionalX = 0;
            int x = 0;
            int y = box.Location.Y - 153 ;

            if (y < 0)
            {
                y = 0;
                additionalX = 10;
                x = 20;
            }

            ctl_gurafu.tipBox.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_bubble")));
            ctl_gurafu.tipBox.Location = new Point(box.Location.X + additionalX, y);

            if (520 < box.Location.X)
            {
                ctl_gurafu.tipBox.Image = ((System.Drawing.Image)(resources.GetObject("gurafu_bubble2")));
                ctl_gurafu.tipBox.Location = new Point(box.Location.X - 143 - x, y);
            }

            // The box writes its own sleep figures onto the bubble before the bubble is shown.
            box.PrintSleepInfo(ctl_gurafu.tipBox, fontMUG12B, grey89Color);
            ctl_gurafu.tipBox.Show();
        }

        private void TipBoxHide()
        {
            ctl_gurafu.tipBox.Hide();
        }
    }
}

/*
 * Shows a six-week month grid of picture-box day cells. Each cell gets a pre-rendered day-number
 * image, chosen by whether the day is in the shown month, is today, or falls on a Saturday or
 * Sunday, and is stamped with an overlay when the host has registered a displayed date or a sleep
 * record for it. The host adds timestamps through SetSleepDate and SetDispDate, then calls
 * SetMonth or set_CalendarImage to repaint. set_CalendarImage first clamps the shown month to a
 * lower bound; init_CalendarStatus then works out the grid offsets that both painting and
 * day_Click rely on. The prev and next labels page one month at a time, a clicked cell's grid
 * position is turned back into a date for the host's DlgtDayClick delegate, and the constructor
 * argument only picks the caption texts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace MyCalendar
{
	/// <summary>
	/// UserControl1 の概要の説明です。
	/// </summary>
	public class UserControl1 : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Month paging buttons: their Name doubles as the resource key for their normal, hover
		/// ("_on") and pressed ("_clk") images in the mouse handlers below.
		/// </summary>
		private System.Windows.Forms.Label prev;
        private System.Windows.Forms.Label next;
        /// <summary>
        /// Forty-two day cells named "day" plus a two-digit grid position, laid out row by row with
        /// seven per row and the Sunday column at the left (day00 at x=14, day06 at x=218).
        /// day_Click parses the position out of the name, so the names must keep exactly this form.
        /// </summary>
        private System.Windows.Forms.PictureBox day06;
        private System.Windows.Forms.PictureBox day05;
        private System.Windows.Forms.PictureBox day04;
        private System.Windows.Forms.PictureBox day03;
        private System.Windows.Forms.PictureBox day02;
        private System.Windows.Forms.PictureBox day01;
        private System.Windows.Forms.PictureBox day00;
        private System.Windows.Forms.PictureBox day13;
        private System.Windows.Forms.PictureBox day12;
        private System.Windows.Forms.PictureBox day11;
        private System.Windows.Forms.PictureBox day10;
        private System.Windows.Forms.PictureBox day09;
        private System.Windows.Forms.PictureBox day08;
        private System.Windows.Forms.PictureBox day07;
        private System.Windows.Forms.PictureBox day20;
        private System.Windows.Forms.PictureBox day19;
        private System.Windows.Forms.PictureBox day18;
        private System.Windows.Forms.PictureBox day17;
        private System.Windows.Forms.PictureBox day16;
        private System.Windows.Forms.PictureBox day15;
        private System.Windows.Forms.PictureBox day14;
        private System.Windows.Forms.PictureBox day27;
        private System.Windows.Forms.PictureBox day26;
        private System.Windows.Forms.PictureBox day25;
        private System.Windows.Forms.PictureBox day24;
        private System.Windows.Forms.PictureBox day23;
        private System.Windows.Forms.PictureBox day22;
        private System.Windows.Forms.PictureBox day21;
        private System.Windows.Forms.PictureBox day34;
        private System.Windows.Forms.PictureBox day33;
        private System.Windows.Forms.PictureBox day32;
        private System.Windows.Forms.PictureBox day31;
        private System.Windows.Forms.PictureBox day30;
        private System.Windows.Forms.PictureBox day29;
        private System.Windows.Forms.PictureBox day28;
        private System.Windows.Forms.PictureBox day41;
        private System.Windows.Forms.PictureBox day40;
        private System.Windows.Forms.PictureBox day39;
        private System.Windows.Forms.PictureBox day38;
        private System.Windows.Forms.PictureBox day37;
        private System.Windows.Forms.PictureBox day36;
        private System.Windows.Forms.PictureBox day35;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// The month being shown; only its year and month pick the grid, but the full value is
        /// compared against the lower bound in set_CalendarImage.
        /// </summary>
        private DateTime dtNowMonth;
        /// <summary>
        /// Neighbouring months, recomputed by init_CalendarStatus from dtNowMonth and used to name
        /// the leading and trailing cells.
        /// </summary>
        private DateTime dtPrevMonth;
        private DateTime dtNextMonth;
        /// <summary>
        /// Lower bound for the shown month when no sleep dates are registered; it is parsed with
        /// DateTime.Parse on every repaint, so it must stay a parseable date string.
        /// </summary>
        public string MIN_MONTH = "2010/04/01";

        /// <summary>
        /// Grid offset of the 1st of the shown month (0 = Sunday column … 6 = Saturday column) and
        /// the day counts of the shown and previous months; all three are valid only after
        /// init_CalendarStatus has run for the current dtNowMonth.
        /// </summary>
        private int nStartWeek = 0;
        private int nNowMonthDays = 0;
        private int nPrevMonthDays = 0;

        /// <summary>
        /// Host callback that receives the date of a clicked cell; when it is null, clicks do
        /// nothing visible.
        /// </summary>
        public DlgtDayClick dlgtDayClick;

        /// <summary>
        /// Font for the plain caption labels; font10B is the bold version used by the paging
        /// buttons.
        /// </summary>
        private Font font10 = new Font("HG丸ｺﾞｼｯｸM-PRO", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font10B = new Font("HG丸ｺﾞｼｯｸM-PRO", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        /// <summary>
        /// Text colours for the paging buttons: grey89Color at rest, yellow138Color while hovered
        /// or pressed.
        /// </summary>
        private Color grey89Color = Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
        private Color yellow138Color = Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));

        /// <summary>
        /// Six rows of seven cells, enough for any month: the worst case is a 31-day month starting
        /// on Saturday, 6 + 31 = 37 cells.
        /// </summary>
        public static int CALENDAR_DAY_NUM = 42;
        /// <summary>
        /// Cells in grid order, so listDay[k] is the cell named dayk; every image list below is
        /// instead indexed by day number minus one (31 entries each).
        /// </summary>
        private ArrayList listDay = new ArrayList(CALENDAR_DAY_NUM);
        /// <summary>
        /// Image sets by state: Active for days of the shown month, InActive for spill-over days of
        /// the neighbouring months, Today for the current date, each in a weekday, Sunday and
        /// Saturday variant.
        /// </summary>
        private ArrayList listDayImageActive = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageInActive = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageToday = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageActiveSunday = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageInActiveSunday = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageTodaySunday = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageActiveSaturday = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageInActiveSaturday = new ArrayList(CALENDAR_DAY_NUM);
        private ArrayList listDayImageTodaySaturday = new ArrayList(CALENDAR_DAY_NUM);

        private ArrayList listMonthNumberImage = new ArrayList(10);
        /// <summary>
        /// Overlays drawn over a day image: bmpDisp marks a registered displayed date, bmpData a
        /// day with a sleep record.
        /// </summary>
        private Bitmap bmpData;
        private Bitmap bmpDisp;

        /// <summary>
        /// Timestamps the host registers; a timestamp before 13:00 counts for the previous calendar
        /// day (see check_SleepData). listSleepDate[0] also sets the earliest month that can be
        /// shown.
        /// </summary>
        private List<DateTime> listSleepDate = new List<DateTime>();
        private List<DateTime> listDispDate = new List<DateTime>();

        /// <summary>
        /// Caption labels whose texts the constructor replaces according to the hosting screen.
        /// </summary>
        private System.Windows.Forms.Label lblShowing;
        private System.Windows.Forms.Label lblExist;
        private System.Windows.Forms.Label lblDirection1;
        private System.Windows.Forms.Label lblDirection2;

		/// <summary>
		/// gamen selects the caption set; any value outside the six handled cases keeps the texts
		/// set in InitializeComponent.
		/// </summary>
		public UserControl1(string gamen)
		{
            // Must be created before InitializeComponent, because SetLabel reads button images
            // through this field while the designer code runs.
            this.resources = new ComponentResourceManager(typeof(UserControl1));

			// この呼び出しはデザイナで必要です。
            dtNowMonth = DateTime.Now;
			// dtNowMonth is already set to the current date, so the first repaint below starts at
			// the current month unless the lower bound in set_CalendarImage moves it.
			InitializeComponent();

            // Only the four caption labels depend on the screen; grid painting and click handling
            // are the same for every case.
            switch (gamen)
            {
                case "sutenji":
                    lblShowing.Text = "… 睡眠ステージ表示中";
                    lblExist.Text = "… 睡眠ステージあり";
                    lblDirection1.Text = "日付をクリックするとその日の";
                    lblDirection2.Text = "睡眠ステージが表示されます。";
                    break;
                case "data":
                    lblShowing.Text = "… 睡眠解析データ表示中";
                    lblExist.Text = "… 睡眠データあり";
                    lblDirection1.Text = "日付をクリックするとその日の";
                    lblDirection2.Text = "睡眠解析データが表示されます。";
                    break;
                case "result":
                    lblShowing.Text = "… 分析結果表示中";
                    lblExist.Text = "… 分析結果あり";
                    lblDirection1.Text = "日付をクリックするとその日の";
                    lblDirection2.Text = "分析結果が表示されます。";
                    break;
                case "gurafu":
                    lblShowing.Text = "… 推移グラフ表示中";
                    lblExist.Text = "… 睡眠データあり";
                    // The graph and diary screens use a caption for "from that day", since their
                    // views start at the clicked date rather than showing a single day.
                    lblDirection1.Text = "日付をクリックするとその日からの";
                    lblDirection2.Text = "推移グラフが表示されます。";
                    break;
                case "nisshi":
                    lblShowing.Text = "… 睡眠日誌表示中";
                    lblExist.Text = "… 睡眠日誌あり";
                    lblDirection1.Text = "日付をクリックするとその日から";
                    lblDirection2.Text = "2週間の睡眠日誌が表示されます。";
                    break;
                case "tensuu":
                    lblShowing.Text = "… 睡眠点数表示中";
                    lblExist.Text = "… 睡眠点数あり";
                    lblDirection1.Text = "日付をクリックするとその日の";
                    lblDirection2.Text = "睡眠点数が表示されます。";
                    break;
                // An unknown screen name keeps the designer's default captions.
                default:
                    break;
            }

            // Added in grid order so that listDay's index equals the number in each cell's name;
            // day_Click and set_CalendarImage both depend on this match.
            listDay.Add(day00);     //0
            listDay.Add(day01);
            listDay.Add(day02);
            listDay.Add(day03);
            listDay.Add(day04);
            listDay.Add(day05);
            listDay.Add(day06);
            listDay.Add(day07);
            listDay.Add(day08);
            listDay.Add(day09);
            listDay.Add(day10);     //10
            listDay.Add(day11);
            listDay.Add(day12);
            listDay.Add(day13);
            listDay.Add(day14);
            listDay.Add(day15);
            listDay.Add(day16);
            listDay.Add(day17);
            listDay.Add(day18);
            listDay.Add(day19);
            listDay.Add(day20);     //20
            listDay.Add(day21);
            listDay.Add(day22);
            listDay.Add(day23);
            listDay.Add(day24);
            listDay.Add(day25);
            listDay.Add(day26);
            listDay.Add(day27);
            listDay.Add(day28);
            listDay.Add(day29);
            listDay.Add(day30);     //30
            listDay.Add(day31);
            listDay.Add(day32);
            listDay.Add(day33);
            listDay.Add(day34);
            listDay.Add(day35);
            listDay.Add(day36);
            listDay.Add(day37);
            listDay.Add(day38);
            listDay.Add(day39);
            listDay.Add(day40);     //40
            listDay.Add(day41);     //41

            // Entry n is the image for day n+1, so a lookup always subtracts one from the day
            // number.
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("1")));		//0
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("2")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("3")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("4")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("5")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("6")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("7")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("8")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("9")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("10")));		//10
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("11")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("12")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("13")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("14")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("15")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("16")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("17")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("18")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("19")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("20")));		//20
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("21")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("22")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("23")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("24")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("25")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("26")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("27")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("28")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("29")));
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("30")));		//30
            listDayImageActive.Add((System.Drawing.Image)(resources.GetObject("31")));		//31
            // Lighter images for days of the previous or next month shown around the current one.
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light1")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light2")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light3")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light4")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light5")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light6")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light7")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light8")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light9")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light10")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light11")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light12")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light13")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light14")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light15")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light16")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light17")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light18")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light19")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light20")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light21")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light22")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light23")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light24")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light25")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light26")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light27")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light28")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light29")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light30")));
            listDayImageInActive.Add((System.Drawing.Image)(resources.GetObject("light31")));
            // Highlight images for the current date, used only when the date falls inside the
            // shown month.
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today1")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today2")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today3")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today4")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today5")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today6")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today7")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today8")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today9")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today10")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today11")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today12")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today13")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today14")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today15")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today16")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today17")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today18")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today19")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today20")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today21")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today22")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today23")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today24")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today25")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today26")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today27")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today28")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today29")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today30")));
            listDayImageToday.Add((System.Drawing.Image)(resources.GetObject("today31")));
            // Sunday and Saturday variants follow in the same one-based-name, zero-based-index
            // layout.
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun1")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun2")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun3")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun4")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun5")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun6")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun7")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun8")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun9")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun10")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun11")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun12")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun13")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun14")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun15")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun16")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun17")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun18")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun19")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun20")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun21")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun22")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun23")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun24")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun25")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun26")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun27")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun28")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun29")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun30")));
            listDayImageActiveSunday.Add((System.Drawing.Image)(resources.GetObject("sun31")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun1")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun2")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun3")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun4")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun5")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun6")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun7")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun8")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun9")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun10")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun11")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun12")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun13")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun14")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun15")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun16")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun17")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun18")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun19")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun20")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun21")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun22")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun23")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun24")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun25")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun26")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun27")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun28")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun29")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun30")));
            listDayImageInActiveSunday.Add((System.Drawing.Image)(resources.GetObject("light-sun31")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today1")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today2")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today3")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today4")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today5")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today6")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today7")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today8")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today9")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today10")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today11")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today12")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today13")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today14")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today15")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today16")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today17")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today18")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today19")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today20")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today21")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today22")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today23")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today24")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today25")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today26")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today27")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today28")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today29")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today30")));
            listDayImageTodaySunday.Add((System.Drawing.Image)(resources.GetObject("sun-today31")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat1")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat2")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat3")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat4")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat5")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat6")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat7")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat8")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat9")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat10")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat11")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat12")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat13")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat14")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat15")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat16")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat17")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat18")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat19")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat20")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat21")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat22")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat23")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat24")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat25")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat26")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat27")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat28")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat29")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat30")));
            listDayImageActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("sat31")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat1")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat2")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat3")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat4")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat5")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat6")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat7")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat8")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat9")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat10")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat11")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat12")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat13")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat14")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat15")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat16")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat17")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat18")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat19")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat20")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat21")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat22")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat23")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat24")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat25")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat26")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat27")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat28")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat29")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat30")));
            listDayImageInActiveSaturday.Add((System.Drawing.Image)(resources.GetObject("light-sat31")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today1")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today2")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today3")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today4")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today5")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today6")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today7")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today8")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today9")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today10")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today11")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today12")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today13")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today14")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today15")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today16")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today17")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today18")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today19")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today20")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today21")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today22")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today23")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today24")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today25")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today26")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today27")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today28")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today29")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today30")));
            listDayImageTodaySaturday.Add((System.Drawing.Image)(resources.GetObject("sat-today31")));

            // Copied into new Bitmaps once here and then drawn again on every repaint by
            // SetDayFrame.
            bmpData = new Bitmap((System.Drawing.Image)resources.GetObject("data"));
            bmpDisp = new Bitmap((System.Drawing.Image)resources.GetObject("disp"));

            // First paint; before this the cells have no images.
            set_CalendarImage();

            // Full double-buffered user painting, so the 42 image changes during a repaint appear
            // without flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true ) ;
		}

		/// <summary>
		/// Registers the host's click callback; it replaces any earlier one rather than adding to
		/// it.
		/// </summary>
		public DlgtDayClick DayClick
		{
			set { dlgtDayClick = value; }
		}


        /// <summary>
        /// Turns a clicked cell into a date and sends it to the host. Cells before nStartWeek
        /// belong to the previous month, cells at or past nStartWeek + nNowMonthDays belong to the
        /// next month, and the rest belong to the shown month.
        /// </summary>
        private void day_Click(Object sender, EventArgs e)
        {
            // Recomputes the offsets from dtNowMonth first, so the mapping matches the grid now on
            // screen.
            init_CalendarStatus();

            PictureBox obj = sender as PictureBox;

            // Reads the grid position from the digits after the three-letter "day" prefix, e.g.
            // "day07" gives 7.
            int day = int.Parse(obj.Name.Substring(3));
            DateTime dateSetMonth = dtNowMonth;
            int dateSetDay = 0;

            // Example: a 30-day month starting on Wednesday (nStartWeek 3) after a 31-day month.
            // Cell 1 gives 31 - 3 + 1 + 1 = 30 of the previous month, cell 35 gives 35 - 33 + 1 =
            // 3 of the next month, and cell 10 gives 10 - 3 + 1 = 8 of the shown month.
            if (nStartWeek > day)
            {
                dateSetMonth = dateSetMonth.AddMonths(-1);
                dateSetDay = nPrevMonthDays - nStartWeek + day + 1;
            }
            else if (day >= nStartWeek + nNowMonthDays)
            {
                dateSetMonth = dateSetMonth.AddMonths(1);
                dateSetDay = day - (nNowMonthDays + nStartWeek) + 1;
            }
            else
            {
                dateSetDay = day - nStartWeek + 1;
            }
            // The date is built only when a callback is registered; its year and month come from
            // the shifted month, so clicks at year edges also roll the year, e.g. a leading cell
            // of January gives a December date of the previous year.
            if (dlgtDayClick != null)
            {
                dlgtDayClick(new DateTime(dateSetMonth.Year, dateSetMonth.Month, dateSetDay));
            }
        }


        /// <summary>
        /// Repaints every cell for dtNowMonth: it clamps the month to the lower bound, recomputes
        /// the offsets, writes the caption, then fills the shown month's cells, the leading cells
        /// of the previous month and the trailing cells of the next month. Registered dates only
        /// show after this runs, so hosts call it (or SetMonth) after changing the date lists.
        /// </summary>
        public void set_CalendarImage()
        {
            DateTime dtTmp;
            // With no sleep dates the lower bound is MIN_MONTH; otherwise it is the month of the
            // first registered sleep date.
            if (this.listSleepDate.Count == 0)
            {
                if (dtNowMonth < DateTime.Parse(this.MIN_MONTH))
                {
                    dtNowMonth = DateTime.Parse(this.MIN_MONTH);
                }
            }
            else
            {
                // Uses the first entry as registered, not a sorted minimum, so the host must add
                // sleep dates oldest first for this bound to hold.
                dtTmp = this.listSleepDate[0];
                // Same 13:00 rule as check_SleepData: a record at 03:00 on the 1st belongs to the
                // last day of the month before, which then becomes the earliest month that can be
                // shown.
                if (13 > dtTmp.Hour)
                {
                    dtTmp = dtTmp.AddDays(-1);
                }
                // The comparison includes the time of day, and when it moves the month it resets
                // dtNowMonth to the 1st of that month.
                if (dtNowMonth < dtTmp)
                {
                    dtNowMonth = DateTime.Parse(dtTmp.Year.ToString("0000") + "/" + dtTmp.Month.ToString("00") + "/01");
                }
            }

            // Offsets must be recomputed after any clamp, or the cells below would be indexed for
            // the wrong month.
            init_CalendarStatus();

            // Caption in year-and-month form, with the year and month markers between the numbers.
            label1.Text = (dtNowMonth.ToString("yyyy年MM月"));

            DateTime date = new DateTime(dtNowMonth.Year, dtNowMonth.Month, 1);

            // Walks the days of the shown month; date advances by one each pass, so date.Day - 1
            // is the image index and nStartWeek + i is the cell.
            for (int i = 0; i < nNowMonthDays; ++i)
            {
                System.Windows.Forms.PictureBox nowpicture = listDay[nStartWeek + i] as System.Windows.Forms.PictureBox;
                bool flag_sleepdata = this.check_SleepData(date);
                bool flag_dispdata = this.check_DispData(date);
                bool flag_today = false;
                // Today is highlighted only when the shown month is the current year and month and
                // the day numbers match; DateTime.Now is read again on every pass.
                if (DateTime.Now.Date.Year == dtNowMonth.Year)
                {
                    if (DateTime.Now.Date.Month == dtNowMonth.Month)
                    {
                        if (DateTime.Now.Date.Day == date.Day)
                        {
                            flag_today = true;
                        }
                    }
                }

                // The column is the cell position modulo 7, with column 6 for Saturday and column
                // 0 for Sunday, matching the DayOfWeek numbering used for nStartWeek. Example:
                // nStartWeek 3 and i = 3 give cell 6, so day 4 is painted as a Saturday.
                if (6 == (nStartWeek + i) % 7)
                {
                    if (flag_today)
                    {
                        // Each cell gets a clone so that SetDayFrame draws its overlay on the copy
                        // and never on the cached image reused for other months.
                        nowpicture.Image = (Image)(listDayImageTodaySaturday[date.Day - 1] as Image).Clone();
                    }
                    else
                    {
                        nowpicture.Image = (Image)(listDayImageActiveSaturday[date.Day - 1] as Image).Clone();
                    }
                }
                else if (0 == (nStartWeek + i) % 7)
                {
                    if (flag_today)
                    {
                        nowpicture.Image = (Image)(listDayImageTodaySunday[date.Day - 1] as Image).Clone();
                    }
                    else
                    {
                        nowpicture.Image = (Image)(listDayImageActiveSunday[date.Day - 1] as Image).Clone();
                    }
                }
                else
                {
                    if (flag_today)
                    {
                        nowpicture.Image = (Image)(listDayImageToday[date.Day - 1] as Image).Clone();
                    }
                    else
                    {
                        nowpicture.Image = (Image)(listDayImageActive[date.Day - 1] as Image).Clone();
                    }
                }

                // Adds the displayed or sleep-data overlay to the clone just assigned; the
                // PictureBox shows the changed clone.
                SetDayFrame(nowpicture.Image, flag_dispdata, flag_sleepdata);

                date = date.AddDays(1);
            }
		
            // Leading cells show the last nStartWeek days of the previous month. Example:
            // nStartWeek 3 and a 31-day previous month fill cells 0, 1 and 2 with days 29, 30 and
            // 31 (image indexes 28, 29 and 30). When the 1st falls on a Sunday there are no
            // leading cells.
            for (int i = 0; i < nStartWeek; ++i)
            {
                System.Windows.Forms.PictureBox prevpicture = listDay[i] as System.Windows.Forms.PictureBox;

                DateTime dtPSetMonth = DateTime.Parse(dtPrevMonth.Year + "/" + dtPrevMonth.Month.ToString("00") + "/" + (nPrevMonthDays - nStartWeek + i + 1).ToString("00"));
                bool flag_sleepdata = this.check_SleepData(dtPSetMonth);
                bool flag_dispdata = this.check_DispData(dtPSetMonth);

                // Here i alone is the column, since leading cells always sit in the first row.
                if (6 == i % 7)
                {
                    prevpicture.Image = (Image)(listDayImageInActiveSaturday[nPrevMonthDays - nStartWeek + i] as Image).Clone();
                }
                else if (0 == i % 7)
                {
                    prevpicture.Image = (Image)(listDayImageInActiveSunday[nPrevMonthDays - nStartWeek + i] as Image).Clone();
                }
                else
                {
                    prevpicture.Image = (Image)(listDayImageInActive[nPrevMonthDays - nStartWeek + i] as Image).Clone();
                }
                SetDayFrame(prevpicture.Image, flag_dispdata, flag_sleepdata);
            }

            // Trailing cells fill the rest of the 42 with the next month's days 1, 2 and so on.
            // Example: 3 leading cells and 30 days use 33 cells, leaving 9 cells for days 1 to 9.
            // The most ever needed is 42 - 28 = 14, within the 31 images.
            for (int i = 0; i < CALENDAR_DAY_NUM - (nNowMonthDays + nStartWeek); ++i)
            {
                PictureBox nextpicture = listDay[nNowMonthDays + nStartWeek + i] as PictureBox;

                DateTime dtNSetMonth = DateTime.Parse(dtNextMonth.Year + "/" + dtNextMonth.Month.ToString("00") + "/" + (i + 1).ToString("00"));
                bool flag_sleepdata = this.check_SleepData(dtNSetMonth);
                bool flag_dispdata = this.check_DispData(dtNSetMonth);

                // The column comes from the absolute cell position, so Saturdays and Sundays stay
                // in their columns across the month boundary.
                if (6 == (nNowMonthDays + nStartWeek + i) % 7)
                {
                    nextpicture.Image = (Image)(listDayImageInActiveSaturday[i] as Image).Clone();
                }
                else if (0 == (nNowMonthDays + nStartWeek + i) % 7)
                {
                    nextpicture.Image = (Image)(listDayImageInActiveSunday[i] as Image).Clone();
                }
                else
                {
                    nextpicture.Image = (Image)(listDayImageInActive[i] as Image).Clone();
                }
                SetDayFrame(nextpicture.Image, flag_dispdata, flag_sleepdata);
            }
        }

        /// <summary>
        /// Draws one overlay at the image's top-left corner. A displayed date wins over sleep data;
        /// with neither flag set the image is left unchanged.
        /// </summary>
        void SetDayFrame(Image image, bool flag_dispdata, bool flag_sleepdata)
        {
            if (flag_dispdata)
            {
                Graphics g = Graphics.FromImage(image);
                g.DrawImage(bmpDisp, 0, 0);
                g.Dispose();
            }
            else if (flag_sleepdata)
            {
                Graphics g = Graphics.FromImage(image);
                g.DrawImage(bmpData, 0, 0);
                g.Dispose();
            }
        }

        /// <summary>
        /// Derives everything the grid needs from dtNowMonth: the neighbouring months, the day
        /// counts of the shown and previous months, and the column of the 1st. Every method that
        /// maps between cells and dates calls this first.
        /// </summary>
        private void init_CalendarStatus()
        {
            // AddMonths keeps the day where it can and clamps it otherwise, e.g. the 31st minus
            // one month gives the 30th. Only year and month are read from the results.
            this.dtPrevMonth = this.dtNowMonth.AddMonths(-1);
            this.dtNextMonth = this.dtNowMonth.AddMonths(1);

            nNowMonthDays = System.DateTime.DaysInMonth(dtNowMonth.Year, dtNowMonth.Month);
            nPrevMonthDays = System.DateTime.DaysInMonth(dtPrevMonth.Year, dtPrevMonth.Month);

            DateTime date = new DateTime(dtNowMonth.Year, dtNowMonth.Month, 1);
            // DayOfWeek counts Sunday as 0 up to Saturday as 6, which is the column of the 1st in
            // a grid whose first column is Sunday.
            nStartWeek = (int)date.DayOfWeek;
        }

        /// <summary>
        /// Moves back one month and repaints; set_CalendarImage may clamp it forward again, so at
        /// the lower bound this leaves the month unchanged.
        /// </summary>
        private void prev_Click(Object sender, EventArgs e)
        {
            dtNowMonth = dtNowMonth.AddMonths(-1);

            set_CalendarImage();
        }

        /// <summary>
        /// Moves forward one month and repaints; there is no upper bound.
        /// </summary>
        private void next_Click(Object sender, EventArgs e)
        {
            dtNowMonth = dtNowMonth.AddMonths(1);

            set_CalendarImage();
        }

        /// <summary>
        /// Shows the given month. The "yyyy/MM" string parses to the 1st of that month at midnight,
        /// and the repaint still applies the lower-bound clamp.
        /// </summary>
        public void SetMonth(int year, int month )
        {
            this.dtNowMonth = DateTime.Parse(year.ToString("0000") + "/" + month.ToString("00"));
            this.set_CalendarImage();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but does nothing; the first paint already happens
        /// in the constructor.
        /// </summary>
        private void UserControl1_Load(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Appends without checking duplicates and without repainting; call set_CalendarImage or
        /// SetMonth afterwards to show the change.
        /// </summary>
        public void SetSleepDate(DateTime date )
        {
            this.listSleepDate.Add(date);
        }

        /// <summary>
        /// Empties the sleep-date list; with it empty, MIN_MONTH becomes the lower bound on the
        /// next repaint.
        /// </summary>
        public void ClearSleepDate()
        {
            this.listSleepDate.Clear();
        }

        /// <summary>
        /// Appends a displayed date, shown with the bmpDisp overlay on the next repaint.
        /// </summary>
        public void SetDispDate(DateTime date)
        {
            this.listDispDate.Add(date);
        }

        public void ClearDispDate()
        {
            this.listDispDate.Clear();
        }

        /// <summary>
        /// Tells whether any sleep record belongs to the calendar day date, scanning the whole list
        /// (false when it is empty). A record counts for a day when it falls on that day at 13:00
        /// or later, or on the next day before 13:00. Examples: 22:00 on the 9th and 02:30 on the
        /// 10th both count for the 9th, while 14:00 on the 10th counts for the 10th.
        /// </summary>
        private bool check_SleepData( DateTime date )
        {
            foreach (DateTime d in this.listSleepDate)
            {
                if (((date.Date == d.Date) && (13 <= d.Hour)) || ((date.AddDays(1).Date == d.Date) && (13 > d.Hour)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same 13:00 day-attribution rule as check_SleepData, applied to the displayed dates.
        /// </summary>
        private bool check_DispData(DateTime date)
        {
            foreach (DateTime d in this.listDispDate)
            {
                if (((date.Date == d.Date) && (13 <= d.Hour)) || ((date.AddDays(1).Date == d.Date) && (13 > d.Hour)))
                {
                    return true;
                }
            }
            return false;
        }


        #region Paging button effects

        /// <summary>
        /// Hover effect for the paging labels: swaps in the image stored under the label's Name
        /// plus "_on" and sets the highlight colour.
        /// </summary>
        private void button_MouseEnter(object sender, System.EventArgs e)
        {
            Label btnLabel = (Label)sender;
            Image img_on = (Image)resources.GetObject(btnLabel.Name + "_on");
            // Without a matching "_on" image the label keeps its current image and colour, so
            // labels that have no button images ignore the effect.
            if (img_on == null) return;

            btnLabel.Image = img_on;
            btnLabel.ForeColor = this.yellow138Color;
        }

        /// <summary>
        /// Restores the resting image stored under the label's Name and the grey text colour.
        /// </summary>
        private void button_MouseLeave(object sender, System.EventArgs e)
        {
            Label btnLabel = (Label)sender;
            Image img = (Image)resources.GetObject(btnLabel.Name);
            if (img == null) return;

            btnLabel.Image = img;
            btnLabel.ForeColor = this.grey89Color;
        }

        /// <summary>
        /// Pressed effect: the "_clk" image and the highlight colour. MouseUp below restores the
        /// resting state even while the pointer is still over the label.
        /// </summary>
        private void button_MouseDown(object sender, System.EventArgs e)
        {
            Label btnLabel = (Label)sender;
            Image img_clk = (Image)resources.GetObject(btnLabel.Name + "_clk");
            if (img_clk == null) return;

            btnLabel.Image = img_clk;
            btnLabel.ForeColor = this.yellow138Color;
        }

        /// <summary>
        /// Back to the resting look on release; on the next pointer move MouseEnter does not fire
        /// again, so the hover image stays off until the pointer leaves and re-enters.
        /// </summary>
        private void button_MouseUp(object sender, System.EventArgs e)
        {
            Label btnLabel = (Label)sender;
            Image img = (Image)resources.GetObject(btnLabel.Name);
            if (img == null) return;

            btnLabel.Image = img;
            btnLabel.ForeColor = this.grey89Color;
        }

        #endregion



		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalisation; the base class then disposes the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
			this.prev = new System.Windows.Forms.Label();
			this.next = new System.Windows.Forms.Label();
            this.day06 = new System.Windows.Forms.PictureBox();
            this.day05 = new System.Windows.Forms.PictureBox();
            this.day04 = new System.Windows.Forms.PictureBox();
            this.day03 = new System.Windows.Forms.PictureBox();
            this.day02 = new System.Windows.Forms.PictureBox();
            this.day01 = new System.Windows.Forms.PictureBox();
            this.day00 = new System.Windows.Forms.PictureBox();
            this.day13 = new System.Windows.Forms.PictureBox();
            this.day12 = new System.Windows.Forms.PictureBox();
            this.day11 = new System.Windows.Forms.PictureBox();
            this.day10 = new System.Windows.Forms.PictureBox();
            this.day09 = new System.Windows.Forms.PictureBox();
            this.day08 = new System.Windows.Forms.PictureBox();
            this.day07 = new System.Windows.Forms.PictureBox();
            this.day20 = new System.Windows.Forms.PictureBox();
            this.day19 = new System.Windows.Forms.PictureBox();
            this.day18 = new System.Windows.Forms.PictureBox();
            this.day17 = new System.Windows.Forms.PictureBox();
            this.day16 = new System.Windows.Forms.PictureBox();
            this.day15 = new System.Windows.Forms.PictureBox();
            this.day14 = new System.Windows.Forms.PictureBox();
            this.day27 = new System.Windows.Forms.PictureBox();
            this.day26 = new System.Windows.Forms.PictureBox();
            this.day25 = new System.Windows.Forms.PictureBox();
            this.day24 = new System.Windows.Forms.PictureBox();
            this.day23 = new System.Windows.Forms.PictureBox();
            this.day22 = new System.Windows.Forms.PictureBox();
            this.day21 = new System.Windows.Forms.PictureBox();
            this.day34 = new System.Windows.Forms.PictureBox();
            this.day33 = new System.Windows.Forms.PictureBox();
            this.day32 = new System.Windows.Forms.PictureBox();
            this.day31 = new System.Windows.Forms.PictureBox();
            this.day30 = new System.Windows.Forms.PictureBox();
            this.day29 = new System.Windows.Forms.PictureBox();
            this.day28 = new System.Windows.Forms.PictureBox();
            this.day41 = new System.Windows.Forms.PictureBox();
            this.day40 = new System.Windows.Forms.PictureBox();
            this.day39 = new System.Windows.Forms.PictureBox();
            this.day38 = new System.Windows.Forms.PictureBox();
            this.day37 = new System.Windows.Forms.PictureBox();
            this.day36 = new System.Windows.Forms.PictureBox();
            this.day35 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblShowing = new System.Windows.Forms.Label();
            this.lblExist = new System.Windows.Forms.Label();
            this.lblDirection1 = new System.Windows.Forms.Label();
            this.lblDirection2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.day06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.day35)).BeginInit();
            this.SuspendLayout();
            // 
            // prev
            // 
            this.SetLabel(this.prev, "btn_day", "btn_day", "  前月", this.font10B, this.grey89Color, 14, 13, 49, 25, new System.EventHandler(this.prev_Click), new System.EventHandler(this.button_MouseEnter), new System.EventHandler(this.button_MouseLeave), new System.EventHandler(this.button_MouseDown), new System.EventHandler(this.button_MouseUp));
            // 
            // next
            // 
            this.SetLabel(this.next, "btn_backday", "btn_backday", "次月  ", this.font10B, this.grey89Color, 200, 13, 49, 25, new System.EventHandler(this.next_Click), new System.EventHandler(this.button_MouseEnter), new System.EventHandler(this.button_MouseLeave), new System.EventHandler(this.button_MouseDown), new System.EventHandler(this.button_MouseUp));
            // 
            // day06
            // 
            this.day06.Location = new System.Drawing.Point(218, 80);
            this.day06.Name = "day06";
            this.day06.Size = new System.Drawing.Size(31, 31);
            this.day06.TabIndex = 16;
            this.day06.TabStop = false;
            this.day06.Click += new System.EventHandler(this.day_Click);
            // 
            // day05
            // 
            this.day05.Location = new System.Drawing.Point(184, 80);
            this.day05.Name = "day05";
            this.day05.Size = new System.Drawing.Size(31, 31);
            this.day05.TabIndex = 15;
            this.day05.TabStop = false;
            this.day05.Click += new System.EventHandler(this.day_Click);
            // 
            // day04
            // 
            this.day04.Location = new System.Drawing.Point(150, 80);
            this.day04.Name = "day04";
            this.day04.Size = new System.Drawing.Size(31, 31);
            this.day04.TabIndex = 14;
            this.day04.TabStop = false;
            this.day04.Click += new System.EventHandler(this.day_Click);
            // 
            // day03
            // 
            this.day03.Location = new System.Drawing.Point(116, 80);
            this.day03.Name = "day03";
            this.day03.Size = new System.Drawing.Size(31, 31);
            this.day03.TabIndex = 13;
            this.day03.TabStop = false;
            this.day03.Click += new System.EventHandler(this.day_Click);
            // 
            // day02
            // 
            this.day02.Location = new System.Drawing.Point(82, 80);
            this.day02.Name = "day02";
            this.day02.Size = new System.Drawing.Size(31, 31);
            this.day02.TabIndex = 12;
            this.day02.TabStop = false;
            this.day02.Click += new System.EventHandler(this.day_Click);
            // 
            // day01
            // 
            this.day01.Location = new System.Drawing.Point(48, 80);
            this.day01.Name = "day01";
            this.day01.Size = new System.Drawing.Size(31, 31);
            this.day01.TabIndex = 11;
            this.day01.TabStop = false;
            this.day01.Click += new System.EventHandler(this.day_Click);
            // 
            // day00
            // 
            this.day00.Location = new System.Drawing.Point(14, 80);
            this.day00.Name = "day00";
            this.day00.Size = new System.Drawing.Size(31, 31);
            this.day00.TabIndex = 10;
            this.day00.TabStop = false;
            this.day00.Click += new System.EventHandler(this.day_Click);
            // 
            // day13
            // 
            this.day13.Location = new System.Drawing.Point(218, 114);
            this.day13.Name = "day13";
            this.day13.Size = new System.Drawing.Size(31, 31);
            this.day13.TabIndex = 23;
            this.day13.TabStop = false;
            this.day13.Click += new System.EventHandler(this.day_Click);
            // 
            // day12
            // 
            this.day12.Location = new System.Drawing.Point(184, 114);
            this.day12.Name = "day12";
            this.day12.Size = new System.Drawing.Size(31, 31);
            this.day12.TabIndex = 22;
            this.day12.TabStop = false;
            this.day12.Click += new System.EventHandler(this.day_Click);
            // 
            // day11
            // 
            this.day11.Location = new System.Drawing.Point(150, 114);
            this.day11.Name = "day11";
            this.day11.Size = new System.Drawing.Size(31, 31);
            this.day11.TabIndex = 21;
            this.day11.TabStop = false;
            this.day11.Click += new System.EventHandler(this.day_Click);
            // 
            // day10
            // 
            this.day10.Location = new System.Drawing.Point(116, 114);
            this.day10.Name = "day10";
            this.day10.Size = new System.Drawing.Size(31, 31);
            this.day10.TabIndex = 20;
            this.day10.TabStop = false;
            this.day10.Click += new System.EventHandler(this.day_Click);
            // 
            // day09
            // 
            this.day09.Location = new System.Drawing.Point(82, 114);
            this.day09.Name = "day09";
            this.day09.Size = new System.Drawing.Size(31, 31);
            this.day09.TabIndex = 19;
            this.day09.TabStop = false;
            this.day09.Click += new System.EventHandler(this.day_Click);
            // 
            // day08
            // 
            this.day08.Location = new System.Drawing.Point(48, 114);
            this.day08.Name = "day08";
            this.day08.Size = new System.Drawing.Size(31, 31);
            this.day08.TabIndex = 18;
            this.day08.TabStop = false;
            this.day08.Click += new System.EventHandler(this.day_Click);
            // 
            // day07
            // 
            this.day07.Location = new System.Drawing.Point(14, 114);
            this.day07.Name = "day07";
            this.day07.Size = new System.Drawing.Size(31, 31);
            this.day07.TabIndex = 17;
            this.day07.TabStop = false;
            this.day07.Click += new System.EventHandler(this.day_Click);
            // 
            // day20
            // 
            this.day20.Location = new System.Drawing.Point(218, 148);
            this.day20.Name = "day20";
            this.day20.Size = new System.Drawing.Size(31, 31);
            this.day20.TabIndex = 30;
            this.day20.TabStop = false;
            this.day20.Click += new System.EventHandler(this.day_Click);
            // 
            // day19
            // 
            this.day19.Location = new System.Drawing.Point(184, 148);
            this.day19.Name = "day19";
            this.day19.Size = new System.Drawing.Size(31, 31);
            this.day19.TabIndex = 29;
            this.day19.TabStop = false;
            this.day19.Click += new System.EventHandler(this.day_Click);
            // 
            // day18
            // 
            this.day18.Location = new System.Drawing.Point(150, 148);
            this.day18.Name = "day18";
            this.day18.Size = new System.Drawing.Size(31, 31);
            this.day18.TabIndex = 28;
            this.day18.TabStop = false;
            this.day18.Click += new System.EventHandler(this.day_Click);
            // 
            // day17
            // 
            this.day17.Location = new System.Drawing.Point(116, 148);
            this.day17.Name = "day17";
            this.day17.Size = new System.Drawing.Size(31, 31);
            this.day17.TabIndex = 27;
            this.day17.TabStop = false;
            this.day17.Click += new System.EventHandler(this.day_Click);
            // 
            // day16
            // 
            this.day16.Location = new System.Drawing.Point(82, 148);
            this.day16.Name = "day16";
            this.day16.Size = new System.Drawing.Size(31, 31);
            this.day16.TabIndex = 26;
            this.day16.TabStop = false;
            this.day16.Click += new System.EventHandler(this.day_Click);
            // 
            // day15
            // 
            this.day15.Location = new System.Drawing.Point(48, 148);
            this.day15.Name = "day15";
            this.day15.Size = new System.Drawing.Size(31, 31);
            this.day15.TabIndex = 25;
            this.day15.TabStop = false;
            this.day15.Click += new System.EventHandler(this.day_Click);
            // 
            // day14
            // 
            this.day14.Location = new System.Drawing.Point(14, 148);
            this.day14.Name = "day14";
            this.day14.Size = new System.Drawing.Size(31, 31);
            this.day14.TabIndex = 24;
            this.day14.TabStop = false;
            this.day14.Click += new System.EventHandler(this.day_Click);
            // 
            // day27
            // 
            this.day27.Location = new System.Drawing.Point(218, 182);
            this.day27.Name = "day27";
            this.day27.Size = new System.Drawing.Size(31, 31);
            this.day27.TabIndex = 37;
            this.day27.TabStop = false;
            this.day27.Click += new System.EventHandler(this.day_Click);
            // 
            // day26
            // 
            this.day26.Location = new System.Drawing.Point(184, 182);
            this.day26.Name = "day26";
            this.day26.Size = new System.Drawing.Size(31, 31);
            this.day26.TabIndex = 36;
            this.day26.TabStop = false;
            this.day26.Click += new System.EventHandler(this.day_Click);
            // 
            // day25
            // 
            this.day25.Location = new System.Drawing.Point(150, 182);
            this.day25.Name = "day25";
            this.day25.Size = new System.Drawing.Size(31, 31);
            this.day25.TabIndex = 35;
            this.day25.TabStop = false;
            this.day25.Click += new System.EventHandler(this.day_Click);
            // 
            // day24
            // 
            this.day24.Location = new System.Drawing.Point(116, 182);
            this.day24.Name = "day24";
            this.day24.Size = new System.Drawing.Size(31, 31);
            this.day24.TabIndex = 34;
            this.day24.TabStop = false;
            this.day24.Click += new System.EventHandler(this.day_Click);
            // 
            // day23
            // 
            this.day23.Location = new System.Drawing.Point(82, 182);
            this.day23.Name = "day23";
            this.day23.Size = new System.Drawing.Size(31, 31);
            this.day23.TabIndex = 33;
            this.day23.TabStop = false;
            this.day23.Click += new System.EventHandler(this.day_Click);
            // 
            // day22
            // 
            this.day22.Location = new System.Drawing.Point(48, 182);
            this.day22.Name = "day22";
            this.day22.Size = new System.Drawing.Size(31, 31);
            this.day22.TabIndex = 32;
            this.day22.TabStop = false;
            this.day22.Click += new System.EventHandler(this.day_Click);
            // 
            // day21
            // 
            this.day21.Location = new System.Drawing.Point(14, 182);
            this.day21.Name = "day21";
            this.day21.Size = new System.Drawing.Size(31, 31);
            this.day21.TabIndex = 31;
            this.day21.TabStop = false;
            this.day21.Click += new System.EventHandler(this.day_Click);
            // 
            // day34
            // 
            this.day34.Location = new System.Drawing.Point(218, 216);
            this.day34.Name = "day34";
            this.day34.Size = new System.Drawing.Size(31, 31);
            this.day34.TabIndex = 51;
            this.day34.TabStop = false;
            this.day34.Click += new System.EventHandler(this.day_Click);
            // 
            // day33
            // 
            this.day33.Location = new System.Drawing.Point(184, 216);
            this.day33.Name = "day33";
            this.day33.Size = new System.Drawing.Size(31, 31);
            this.day33.TabIndex = 50;
            this.day33.TabStop = false;
            this.day33.Click += new System.EventHandler(this.day_Click);
            // 
            // day32
            // 
            this.day32.Location = new System.Drawing.Point(150, 216);
            this.day32.Name = "day32";
            this.day32.Size = new System.Drawing.Size(31, 31);
            this.day32.TabIndex = 49;
            this.day32.TabStop = false;
            this.day32.Click += new System.EventHandler(this.day_Click);
            // 
            // day31
            // 
            this.day31.Location = new System.Drawing.Point(116, 216);
            this.day31.Name = "day31";
            this.day31.Size = new System.Drawing.Size(31, 31);
            this.day31.TabIndex = 48;
            this.day31.TabStop = false;
            this.day31.Click += new System.EventHandler(this.day_Click);
            // 
            // day30
            // 
            this.day30.Location = new System.Drawing.Point(82, 216);
            this.day30.Name = "day30";
            this.day30.Size = new System.Drawing.Size(31, 31);
            this.day30.TabIndex = 47;
            this.day30.TabStop = false;
            this.day30.Click += new System.EventHandler(this.day_Click);
            // 
            // day29
            // 
            this.day29.Location = new System.Drawing.Point(48, 216);
            this.day29.Name = "day29";
            this.day29.Size = new System.Drawing.Size(31, 31);
            this.day29.TabIndex = 46;
            this.day29.TabStop = false;
            this.day29.Click += new System.EventHandler(this.day_Click);
            // 
            // day28
            // 
            this.day28.Location = new System.Drawing.Point(14, 216);
            this.day28.Name = "day28";
            this.day28.Size = new System.Drawing.Size(31, 31);
            this.day28.TabIndex = 45;
            this.day28.TabStop = false;
            this.day28.Click += new System.EventHandler(this.day_Click);
            // 
            // day41
            // 
            this.day41.Location = new System.Drawing.Point(218, 250);
            this.day41.Name = "day41";
            this.day41.Size = new System.Drawing.Size(31, 31);
            this.day41.TabIndex = 58;
            this.day41.TabStop = false;
            this.day41.Click += new System.EventHandler(this.day_Click);
            // 
            // day40
            // 
            this.day40.Location = new System.Drawing.Point(184, 250);
            this.day40.Name = "day40";
            this.day40.Size = new System.Drawing.Size(31, 31);
            this.day40.TabIndex = 57;
            this.day40.TabStop = false;
            this.day40.Click += new System.EventHandler(this.day_Click);
            // 
            // day39
            // 
            this.day39.Location = new System.Drawing.Point(150, 250);
            this.day39.Name = "day39";
            this.day39.Size = new System.Drawing.Size(31, 31);
            this.day39.TabIndex = 56;
            this.day39.TabStop = false;
            this.day39.Click += new System.EventHandler(this.day_Click);
            // 
            // day38
            // 
            this.day38.Location = new System.Drawing.Point(116, 250);
            this.day38.Name = "day38";
            this.day38.Size = new System.Drawing.Size(31, 31);
            this.day38.TabIndex = 55;
            this.day38.TabStop = false;
            this.day38.Click += new System.EventHandler(this.day_Click);
            // 
            // day37
            // 
            this.day37.Location = new System.Drawing.Point(82, 250);
            this.day37.Name = "day37";
            this.day37.Size = new System.Drawing.Size(31, 31);
            this.day37.TabIndex = 54;
            this.day37.TabStop = false;
            this.day37.Click += new System.EventHandler(this.day_Click);
            // 
            // day36
            // 
            this.day36.Location = new System.Drawing.Point(48, 250);
            this.day36.Name = "day36";
            this.day36.Size = new System.Drawing.Size(31, 31);
            this.day36.TabIndex = 53;
            this.day36.TabStop = false;
            this.day36.Click += new System.EventHandler(this.day_Click);
            // 
            // day35
            // 
            this.day35.Location = new System.Drawing.Point(14, 250);
            this.day35.Name = "day35";
            this.day35.Size = new System.Drawing.Size(31, 31);
            this.day35.TabIndex = 52;
            this.day35.TabStop = false;
            this.day35.Click += new System.EventHandler(this.day_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(137)))), ((int)(((byte)(137)))));
            this.label1.Location = new System.Drawing.Point(66, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 21);
            this.label1.TabIndex = 59;
            // 
            // lblShowing
            // 
            this.SetLabel(this.lblShowing, "… 睡眠ステージ表示中", 52, 304, 180, 20, System.Drawing.ContentAlignment.MiddleLeft);
            // 
            // lblExist
            // 
            this.SetLabel(this.lblExist, "… 睡眠データあり", 52, 338, 180, 20, System.Drawing.ContentAlignment.MiddleLeft);
            // 
            // lblDirection1
            // 
            this.SetLabel(this.lblDirection1, "日付をクリックするとその日の", 15, 382, 232, 20, System.Drawing.ContentAlignment.MiddleCenter);
            // 
            // lblDirection2
            // 
            this.SetLabel(this.lblDirection2, "睡眠ステージが表示されます。", 15, 402, 232, 20, System.Drawing.ContentAlignment.MiddleCenter);
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("base")));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.day41);
            this.Controls.Add(this.day40);
            this.Controls.Add(this.day39);
            this.Controls.Add(this.day38);
            this.Controls.Add(this.day37);
            this.Controls.Add(this.day36);
            this.Controls.Add(this.day35);
            this.Controls.Add(this.day34);
            this.Controls.Add(this.day33);
            this.Controls.Add(this.day32);
            this.Controls.Add(this.day31);
            this.Controls.Add(this.day30);
            this.Controls.Add(this.day29);
            this.Controls.Add(this.day28);
            this.Controls.Add(this.day27);
            this.Controls.Add(this.day26);
            this.Controls.Add(this.day25);
            this.Controls.Add(this.day24);
            this.Controls.Add(this.day23);
            this.Controls.Add(this.day22);
            this.Controls.Add(this.day21);
            this.Controls.Add(this.day20);
            this.Controls.Add(this.day19);
            this.Controls.Add(this.day18);
            this.Controls.Add(this.day17);
            this.Controls.Add(this.day16);
            this.Controls.Add(this.day15);
            this.Controls.Add(this.day14);
            this.Controls.Add(this.day13);
            this.Controls.Add(this.day12);
            this.Controls.Add(this.day11);
            this.Controls.Add(this.day10);
            this.Controls.Add(this.day09);
            this.Controls.Add(this.day08);
            this.Controls.Add(this.day07);
            this.Controls.Add(this.day06);
            this.Controls.Add(this.day05);
            this.Controls.Add(this.day04);
            this.Controls.Add(this.day03);
            this.Controls.Add(this.day02);
            this.Controls.Add(this.day01);
            this.Controls.Add(this.day00);
            this.Controls.Add(this.next);
            this.Controls.Add(this.prev);
            this.Controls.Add(this.lblShowing);
            this.Controls.Add(this.lblExist);
            this.Controls.Add(this.lblDirection1);
            this.Controls.Add(this.lblDirection2);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(263, 439);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            ((System.ComponentModel.ISupportInitialize)(this.day06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.day35)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Sets up a label in one call: font, colour, position, name, text, alignment, transparent
        /// background and an image read through the resources field. Each handler that is not null
        /// is attached. Because it reads this.resources, it only works after the constructor has
        /// assigned that field.
        /// </summary>
        private void SetLabel(Label label, string name, string resource_name, string text, Font font, Color color, int x, int y, int width, int height, ContentAlignment alignment, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave, EventHandler MouseDown, EventHandler MouseUp)
        {
            label.Font = font;
            label.ForeColor = color;
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Text = text;
            label.TextAlign = alignment;
            label.BackColor = Color.Transparent;
            label.Image = ((System.Drawing.Image)(resources.GetObject(resource_name)));

            // A positive width and height fix the size; zero or a negative value in either
            // switches to AutoSize and ignores both.
            if (width > 0 && height > 0)
            {
                label.AutoSize = false;
                label.Width = width;
                label.Height = height;
            }
            else
            {
                label.AutoSize = true;
            }

            if (Click != null)
            {
                label.Click += new EventHandler(Click);
            }
            if (MouseEnter != null)
            {
                label.MouseEnter += new EventHandler(MouseEnter);
            }
            if (MouseLeave != null)
            {
                label.MouseLeave += new EventHandler(MouseLeave);
            }
            if (MouseDown != null)
            {
                // The mouse handlers are passed in as EventHandler and rewrapped as
                // MouseEventHandler, so they receive MouseEventArgs through their EventArgs
                // parameter.
                label.MouseDown += new System.Windows.Forms.MouseEventHandler(MouseDown);
            }
            if (MouseUp != null)
            {
                label.MouseUp += new System.Windows.Forms.MouseEventHandler(MouseUp);
            }
        }

        /// <summary>
        /// Overload for the paging buttons, with text centred in the label.
        /// </summary>
        private void SetLabel(Label label, string name, string resource_name, string text, Font font, Color color, int x, int y, int width, int height, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave, EventHandler MouseDown, EventHandler MouseUp)
        {
            this.SetLabel(label, name, resource_name, text, font, color, x, y, width, height, ContentAlignment.MiddleCenter, Click, MouseEnter, MouseLeave, MouseDown, MouseUp); 
        }
        /// <summary>
        /// Overload for the plain caption labels: small font, grey text, empty name and resource
        /// key, and no handlers.
        /// </summary>
        private void SetLabel(Label label, string text, int x, int y, int width, int height, ContentAlignment textalign)
        {
            this.SetLabel(label, "", "", text, this.font10, this.grey89Color, x, y, width, height, textalign, null, null, null, null, null);
        }
        #endregion
    }
}

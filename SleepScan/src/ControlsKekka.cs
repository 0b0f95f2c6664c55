/*
 * Gathers the controls of a detailed result view: a print dialog, a base picture box, a calendar
 * control, time and score labels, four sleep-stage label groups, navigation and zoom labels, and a
 * horizontal scroll bar.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// 結果コントロールのパーツ
    /// </summary>
    class ControlsKekka
    {
        public PrintDialog printDialog1;
        public PictureBox pictureBoxBase;
        public MyCalendar.UserControl1 userControl;        
        public Label labelHiduke;
        public Label labelSokuteiKaisi;
        public Label labelSokuteiKaisi_data;
        public Label labelSokuteiSyuuryou;
        public Label labelSokuteiSyuuryou_data;
        public Label labelSuiminJikan;
        public Label labelSuiminJikan_data;
        public Label labelMisuiminJikan;
        public Label labelMisuiminJikan_data;
        public Label labelSuiminTensuu_ten;
        public Label labelGurafuKaishi;      
        public Label labelGurafuCenter;
        public Label labelGurafuSyuuryou;
        /// <summary>
        /// Each stage group has four labels sharing one stem, in plain, _data, _rate and _chart
        /// forms, for Wakingup, REM, LightSleep and DeepSleep.
        /// </summary>
        public Label labelWakingup;
        public Label labelWakingup_data;
        public Label labelWakingup_rate;
        public Label labelWakingup_chart;
        public Label labelREM;
        public Label labelREM_data;
        public Label labelREM_rate;
        public Label labelREM_chart;
        public Label labelLightSleep;
        public Label labelLightSleep_data;
        public Label labelLightSleep_rate;
        public Label labelLightSleep_chart;
        public Label labelDeepSleep;
        public Label labelDeepSleep_data;
        public Label labelDeepSleep_rate;
        public Label labelDeepSleep_chart;       
        public Label picBoxMae;
        public Label picBoxTugi;
        /// <summary>
        /// The zoom and navigation buttons are Labels, so clicks on them arrive through Label
        /// events; bar is the only scroll bar here.
        /// </summary>
        public Label btnZoom;
        public Label btnZoomin;
        public Label btnZoomReset;
        public HScrollBar bar;
    }
}

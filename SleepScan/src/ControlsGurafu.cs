/*
 * Holds a base picture box, six button-like labels, five text labels, a calendar control and a tip
 * field as public references.
 */
using System.Windows.Forms;


namespace SleepScan
{
    /// <summary>
    /// グラフコントロールのパーツ
    /// </summary>
    class ControlsGurafu
    {
        public PictureBox pictureBoxBase;
        public Label picBoxItiniti;
        public Label picBoxSyuu;
        public Label picBoxTuki;
        public Label picBoxYoubi;
        public Label picBoxMae;
        public Label picBoxTugi;
        public Label lblTitle;
        public Label lblTime;
        public Label lblPoint;
        public Label lblSleepTime;
        public Label lblSleepPoint;
        public MyCalendar.UserControl1 userControl;
        /// <summary>
        /// tipBox is typed PicBox, not PictureBox.
        /// </summary>
        public PicBox tipBox;
    }
}

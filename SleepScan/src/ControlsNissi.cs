/*
 * Holds a picture box, a calendar control and four labels, plus two label arrays.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// メモ・行動記録コントロールのパーツ
    /// </summary>
    class ControlsNissi
    {
        public PictureBox pictureBoxBase;
        public MyCalendar.UserControl1 userControl;
        
        public Label btnDateUp;
        public Label btnDateDown;
        public Label lblInfo1;
        public Label lblInfo2;
        /// <summary>
        /// Each array is created with eight slots, but the slots hold null until Labels are stored
        /// in them.
        /// </summary>
        public Label[] labellistMemori = new Label[8];
        public Label[] labellistMemori2 = new Label[8];
    }
}

/*
 * Groups a base picture box, a calendar control, caption labels, a memo text box and four check
 * boxes as public fields.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlResult
    {
        public PictureBox pictureBoxBase;
        public MyCalendar.UserControl1 userControl;
        public Label labelHiduke;
        /// <summary>
        /// Both arrays stay null until assigned, and nothing here requires them to have equal
        /// length.
        /// </summary>
        public Label[] lblTitle;
        public Label[] lblTitle_data;
        public Label lblDrink;
        public Label lblSport;
        public Label lblNap;
        public Label lblSickness;
        public Label lblMemo;
        public Label picBoxMae;
        public Label picBoxTugi;
        public Label picBoxHozon;
        public Label btnCsvOutput;
        public TextBox textBoxMemo;

        public MyCheckBox.UserControl1 chkDrink;
        public MyCheckBox.UserControl1 chkSport;
        public MyCheckBox.UserControl1 chkNap;
        public MyCheckBox.UserControl1 chkSickness;
    }
}

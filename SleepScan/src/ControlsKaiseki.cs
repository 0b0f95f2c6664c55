/*
 * Holds a checked list, one text box, five picture boxes and seven labels as public fields with no
 * logic.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// 解析コントロールのパーツ
    /// </summary>
    class ControlsKaiseki
    {
        public PictureBox pictureBoxTextBox1;
        public CheckedListBox checkedListBox;
        public TextBox textboxSansyou;
        public PictureBox pictureBoxSansyou;
        public PictureBox pictureBoxCancel;
        public PictureBox pictureBoxKaiseki;
        public PictureBox pictureBoxCheck;
        /// <summary>
        /// The five labelSetumei labels are separate fields rather than an array, so each one is
        /// set by name.
        /// </summary>
        public Label labelSetumei1;
        public Label labelSetumei2;
        public Label labelSetumei3;
        public Label labelSetumei4;
        public Label labelSetumei5;
        public Label labelListbox;
        public Label labelCheck;
    }
}

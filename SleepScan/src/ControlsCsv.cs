/*
 * Groups a checked list, two text boxes, seven picture boxes and seven labels as public fields.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// 解析結果出力(CSV)コントロールのパーツ
    /// </summary>
    class ControlsCsv
    {
        /// <summary>
        /// The class only holds references and creates none of these controls, so every field is
        /// null until the owning code assigns it.
        /// </summary>
        public CheckedListBox checkedListBox;
        public TextBox textboxFilename;
        public TextBox textboxSansyou;
        public PictureBox pictureBoxSansyou;
        public PictureBox pictureBoxCancel;
        public PictureBox pictureBoxSyuturyoku;
        public PictureBox pictureBoxCheck;
        public PictureBox pictureBoxLine;
        public PictureBox pictureBoxTextBox1;
        public PictureBox pictureBoxTextBox2;
        public Label labelSetumei1;
        public Label labelSetumei2;
        public Label labelTitle;
        public Label labelListbox;
        public Label labelFilename;
        public Label labelSansyou;
        public Label labelCheck;
    }
}

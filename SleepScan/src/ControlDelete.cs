/*
 * Bundles two picture boxes, a checked file list, a select-all check box and several labels as
 * public fields.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlDelete
    {
        public PictureBox picBoxBase;
        public PictureBox picBoxViewBase;
        public CheckedListBox chkLstSpdFileList;

        public MyCheckBox.UserControl1 chkAllSpdFile;
        public Label lblAllSpdFile;
        
        public Label lblTitle;

        public Label lblViewTitle;
        /// <summary>
        /// Both arrays are null until assigned, and nothing here fixes their length.
        /// </summary>
        public Label[] lblView;
        public Label[] lblView_data;

        public Label lblStageTitle;
        public Label[] lblStage;

        public Label btnDelete;
    }
}

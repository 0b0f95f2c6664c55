/*
 * Holds one checked list, label, check box and progress bar as public fields.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlAnalysis
    {
        public CheckedListBox checkedListBox;
        public Label lblCheck;
        public MyCheckBox.UserControl1 chkAllSel;
        public MyProgressBar.UserControl1 progressbar;
    }
}

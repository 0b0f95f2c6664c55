/*
 * Holds five help labels, lblHelpInfo1 to lblHelpInfo5, as public fields.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlNewLoginHelpInfo
    {
        public Label lblHelpInfo1;
        public Label lblHelpInfo2;
        public Label lblHelpInfo3;
        public Label lblHelpInfo4;
        public Label lblHelpInfo5;
    }
}

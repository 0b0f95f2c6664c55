/*
 * Holds four user labels, lblUser1 to lblUser4, as public fields.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlMultiLogin
    {
        public Label lblUser1;
        public Label lblUser2;
        public Label lblUser3;
        public Label lblUser4;
    }
}

/*
 * Holds six Label fields, including lblYes and lblNo, as plain public references.
 */
using System.Windows.Forms;


namespace SleepScan
{
    class ControlNewLogin
    {
        public Label label1;
        public Label label2;
        public Label lblNewLogin;
        public Label lblDataInherit;
        public Label lblYes;
        public Label lblNo;
    }
}

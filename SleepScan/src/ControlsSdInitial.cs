/*
 * Holds two Label fields and a logo picture box as public references.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlsSdInitial
    {
        public Label lblNotRead;
        public Label lblRetryRead;
        public PictureBox picLogo;
    }
}

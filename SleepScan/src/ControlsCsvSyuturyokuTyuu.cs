/*
 * Groups the progress bar, two labels and cancel picture shown while CSV output runs.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// CSV出力中のコントロールのパーツ
    /// </summary>
    class ControlsCsvSyuturyokuTyuu
    {
        public MyProgressBar.UserControl1 myprogressbar;
        public Label label1;
        public Label label2;
        public PictureBox picturebox_cancel;
    }
}

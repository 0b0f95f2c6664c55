/*
 * Groups the progress bar, two labels and cancel picture shown while analysis runs.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// 解析中のコントロールのパーツ
    /// </summary>
    class ControlsKaisekiTyuu
    {
        public MyProgressBar.UserControl1 myprogressbar;
        public Label label1;
        public Label label2;
        public PictureBox picturebox_cancel;
    }
}

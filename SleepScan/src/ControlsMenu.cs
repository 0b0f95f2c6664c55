/*
 * Holds the menu picture box and seven labels, including labelName and lblLogout, as public
 * references.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// Menuコントロールのパーツ
    /// </summary>
    class ControlsMenu
    {
        public PictureBox pictureBoxMenu;
        public Label lblTop;
        public Label lblPrint;
        public Label lblDelete;
        public Label lblMametisiki;
        public Label lblUserSetting;
        public Label labelName;
        public Label lblLogout;
    }
}

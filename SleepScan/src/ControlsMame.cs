/*
 * Holds a title label, a base picture box, three numbered labels and a Label array that stays null
 * until assigned.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlsMame
    {
        public Label lblTitle;
        public PictureBox pictureBoxBase;        
        public Label labelSyouKoumokuTitle;
        public Label labelDaiKoumoku1;
        public Label labelDaiKoumoku2;
        public Label labelDaiKoumoku3;
        public Label[] labelSyouKoumoku;
    }
}

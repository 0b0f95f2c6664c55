/*
 * A radio mark shown through its BackgroundImage (radio_on / radio_off), unchecked at first.
 * The host sets the state of each radio itself; a click does not change it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MyRadio
{
    public partial class UserControl1 : UserControl
    {
        private bool isCheck = false;

        public UserControl1()
        {
            InitializeComponent();
            SetCheck(false);
        }

        public void SetCheck(bool check)
        {
            isCheck = check;
            this.BackgroundImage = (Image)resources.GetObject(check ? "radio_on" : "radio_off");
        }

        public bool GetCheck()
        {
            return isCheck;
        }
    }
}

/*
 * A check box shown through its BackgroundImage (name_on when checked, name_off when not).
 * A click toggles it before the Click handlers run; while disabled it does not toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyCheckBox
{
    public partial class UserControl1 : UserControl
    {
        private string imageName;
        private bool isCheck = false;
        private bool isEnable = true;

        public UserControl1(string name)
        {
            InitializeComponent();
            imageName = name;
            SetCheck(false);
        }

        public void SetCheck(bool check)
        {
            isCheck = check;
            this.BackgroundImage = (Image)resources.GetObject(imageName + (check ? "_on" : "_off"));
        }

        public bool GetCheck()
        {
            return isCheck;
        }

        public void SetEnable(bool enable)
        {
            isEnable = enable;
        }

        public bool IsEnable()
        {
            return isEnable;
        }

        protected override void OnClick(EventArgs e)
        {
            if (isEnable)
            {
                SetCheck(!isCheck);
            }
            base.OnClick(e);
        }
    }
}

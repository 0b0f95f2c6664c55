/*
 * Builds a bar of twenty blocks over a background; each fills per five counts.
 */
using System.Windows.Forms;

namespace MyProgressBar
{
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}

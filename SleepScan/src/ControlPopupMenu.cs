/*
 * Wraps one Label array for popup menu entries; it is null until assigned.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlPopupMenu
    {
        public Label[] popupMenu;
    }
}

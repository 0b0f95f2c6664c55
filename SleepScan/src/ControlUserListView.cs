/*
 * Holds one DataGridView and two Label fields as public references.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlUserListView
    {
        public DataGridView dgvViewUsers;

        public Label lblChangeAdminInfo;
        public Label lblLogout;
    }
}

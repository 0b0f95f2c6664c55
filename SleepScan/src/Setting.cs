/*
 * Exposes the administrator login flag, read from application settings when the class initializes.
 */
using System.Windows.Forms;
using System.Management;

namespace SleepScan
{
    public static class Setting
    {
        /// <summary>
        /// 管理者ログイン判定フラグ
        /// </summary>
        public static bool IsAdminLogin = Properties.Settings.Default.AdminLogin;
    }
}

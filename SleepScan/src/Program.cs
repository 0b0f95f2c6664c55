/*
 * Starts the application. It exits if another copy is already running, then runs a network
 * deployment update check. Unless that check ends in an update and restart, it reads update flags
 * from Common, shows UpdateForm2 on first run and UpdateForm when IsUpdated is false, and then
 * runs Form1 as the main window.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;



namespace SleepScan
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            //既に起動していたら終了
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // Every running process with this process's name counts, including this one, so a
                // count above one means another copy exists, and this one returns before any form
                // is made.
                Common.ShowMessageBox("既に起動しています。多重起動はできません。");
                return;
            }

            #region ここからはフォームのみの処理

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            //AppDeployment変換
            if (!InstallUpdateSyncWithInfo())
            {
                //取扱説明書の表示がまだの場合
                Common.getUpdateFlag();
                // getUpdateFlag is called before each flag is read, so IsUpdated below is read
                // after the first-run branch has run updateFile or updateFirstFlag.
                if (Common.IsFirst)
                {
                    UpdateForm2 form2 = new UpdateForm2();
                    form2.ShowDialog();

                    if (form2.useNewAnalysis)
                    {
                        Common.updateFile();
                    }
                    else
                    {
                        Common.updateFirstFlag();
                    }
                    form2.Dispose();
                }

                //説明画面の表示を行っていない場合
                Common.getUpdateFlag();
                if (!Common.IsUpdated)
                {
                    UpdateForm infoForm = new UpdateForm();
                    infoForm.ShowDialog();
                    infoForm.Dispose();
                }
                Application.Run(new Form1());

            }

            #endregion
        }

        /// <summary>
        /// Returns true only after a successful update that has requested a restart. Not being
        /// network deployed, a failed check, no update, a declined update and a failed update all
        /// return false, so Main continues.
        /// </summary>
        private static bool InstallUpdateSyncWithInfo()
        {
            System.Deployment.Application.UpdateCheckInfo info = null;

            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                System.Deployment.Application.ApplicationDeployment ad =
                    System.Deployment.Application.ApplicationDeployment.CurrentDeployment;

                try
                {
                    info = ad.CheckForDetailedUpdate();

                }
                catch (Exception)
                {
                    // 更新確認エラー
                    return false;
                }

                if (info.UpdateAvailable)
                {
                    Boolean doUpdate = true;

                    // A required update skips the question, so doUpdate stays true.
                    if (!info.IsUpdateRequired)
                    {
                        DialogResult dr = Common.ShowMessageBox(
                           "新しいバージョンが利用可能です。今すぐ更新しますか？",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr == DialogResult.No)
                            doUpdate = false;
                    }

                    if (doUpdate)
                    {
                        try
                        {
                            ad.Update();
                            Common.ShowMessageBox("更新終了。再起動します。");
                            Application.Restart();
                            Application.Exit();
                            // True makes Main skip the startup forms while the restart proceeds.
                            return true;

                        }
                        catch (Exception)
                        {
                            Common.ShowMessageBox("更新失敗。\r\nネットワーク接続をチェックしてくださるか、あるいは後で再び試みてください。");
                            return false;
                        }

                    }
                }
            }
            return false;
        }






    }
}

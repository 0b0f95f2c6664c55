/*
 * Handles the login and setup screens and the raw-data analysis flow. The new-user and
 * administrator forms validate their inputs and store them through ConfigControl. They then show a
 * finishing screen and move on after a delay that a background thread waits out before handing
 * control back with Invoke. A user login checks the card identifiers and the password. It then
 * either synchronises stored results on a background thread or goes straight to DataAnalysis,
 * which analyses unprocessed files automatically or lists them for selection. StartDataAnalyzing
 * runs each file through the import routines, deletes or moves successful files, and collects
 * failures in ConfigControl._configSD.htErrDatFile for the error list. The remaining handlers
 * switch the menu highlight, load sleep data for the top screen, and step or zoom through records.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using SleepScan.Properties;

using System.IO.Ports;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        #region 新規起動処理

        /// <summary>
        /// Does nothing while the four-user box is disabled. When the box is checked, auto analysis
        /// is forced off and raw-data delete forced on, with both locked. When it is unchecked,
        /// both are unlocked and set off. lblUser_Click applies the same locking for a new user,
        /// and lblNewInputOK_Click stores the forced values.
        /// </summary>
        private void chkFourUser_Click(object sender, EventArgs e)
        {
            if (!ctl_loginInfo.chkFourUser.IsEnable())
            {
                return;
            }

            if (ctl_loginInfo.chkFourUser.GetCheck())
            {
                //「睡眠分析する」のチェックをOFFにし かつ変更させない。
                ctl_loginInfo.chkAutoAnalysis.SetEnable(false);
                ctl_loginInfo.chkAutoAnalysis.SetCheck(false);

                //「Rawデータを削除する」のチェックをONにし かつ変更させない。
                ctl_loginInfo.chkDataDelete.SetEnable(false);
                ctl_loginInfo.chkDataDelete.SetCheck(true);

            }
            else
            {
                //「睡眠分析する」のチェックをONにし かつ変更可能にする。
                ctl_loginInfo.chkAutoAnalysis.SetEnable(true);
                ctl_loginInfo.chkAutoAnalysis.SetCheck(false);

                //「Rawデータを削除する」のチェックは「ユーザー設定情報.xml」の内容に従う かつ変更可能にする。
                ctl_loginInfo.chkDataDelete.SetEnable(true);
                ctl_loginInfo.chkDataDelete.SetCheck(false);

            }
        }

        /// <summary>
        /// Validates the new-user form and saves the user into slot selectUserIndex.
        /// Convert.ToInt32 throws if a date combo holds text that is not a number.
        /// </summary>
        private void lblNewInputOK_Click(object sender, EventArgs e)
        {
            string sex = "man";
            // radio1 is the woman choice; any other state saves as man.
            if (ctl_loginInfo.radio1.GetCheck()) sex = "woman";

            string name = ctl_loginInfo.txtUserName.Text;
            string pass = ctl_loginInfo.txtPassword.Text;
            string pass2 = ctl_loginInfo.txtPasswordKakunin.Text;

            DateTime d = new DateTime(Convert.ToInt32(ctl_loginInfo.cboYear.Text), Convert.ToInt32(ctl_loginInfo.cboMonth.Text), Convert.ToInt32(ctl_loginInfo.cboDay.Text));
            string bDay = d.ToString("yyyy/mm/dd");

            // A name already registered on the PC is rejected first, before the other checks run.
            if (ConfigControl.IsExistSameNameInPC(name))
            {
                ctl_loginInfo.lblTitle1.Visible = false;
                ctl_loginInfo.lblTitle2.Text = Settings.Default.Setting1;//"入力された名前は既に登録されています";
                ctl_loginInfo.lblTitle2.Visible = true;
                return;
            }
            else if (string.IsNullOrEmpty(name.Trim()) || pass != pass2 || (d - DateTime.Now).TotalDays >= 0)
            {
                // Reached for a blank or whitespace name, mismatched password fields, or a birth
                // date not before now. A birth date of today passes because d is midnight and now
                // is later, while tomorrow fails.
                ctl_loginInfo.lblTitle1.Visible = false;
                ctl_loginInfo.lblTitle2.Text = "各項目を正しく入力してください";
                ctl_loginInfo.lblTitle2.Visible = true;
                return;
            }
            else
            {
                UserData newUserdata = new UserData();
                newUserdata.id = selectUserIndex;
                newUserdata.name = name;
                newUserdata.sex = sex;
                newUserdata.birth = d;
                newUserdata.pass = pass;

                // A fresh UserConfig(false) is filled in for this slot and written out;
                // currentUser points at the stored entry.
                UserConfig _configPC = new UserConfig(false);
                _configPC.data[selectUserIndex] = newUserdata;
                currentUser = _configPC.data[selectUserIndex];

                _configPC.SdResultDataStore = ctl_loginInfo.chkDataStore.GetCheck();
                _configPC.SdCardFourUsers = ctl_loginInfo.chkFourUser.GetCheck();

                //「四人分取りまとめてデータを取り込む」にチェックをつけていない場合
                if (_configPC.SdCardFourUsers == false)
                {
                    _configPC.AutoAnalysis = ctl_loginInfo.chkAutoAnalysis.GetCheck();
                    _configPC.SdRawDataDelete = ctl_loginInfo.chkDataDelete.GetCheck();

                }
                else
                {
                    // Four-user mode stores the same forced values the locked checkboxes show: no
                    // auto analysis, and raw data deleted.
                    _configPC.AutoAnalysis = false;
                    _configPC.SdRawDataDelete = true;
                }

                // Only a successful write moves on to the finishing screen; otherwise the form
                // stays open and shows an error.
                if (ConfigControl.UpdateConfigfile(_configPC, selectUserIndex))
                {
                    InitFinishNewLogin();
                    return;
                }
                else
                {
                    ctl_loginInfo.lblTitle1.Visible = false;
                    ctl_loginInfo.lblTitle2.Text = "ユーザー設定情報を保存できません";
                    ctl_loginInfo.lblTitle2.Visible = true;
                }

            }
        }

        /// <summary>
        /// Shows the finishing screen, then waits Settings.Default.SleepTime on a background thread
        /// before moving on. IsBackground lets the process exit without waiting for that thread.
        /// </summary>
        public void InitFinishNewLogin()
        {
            InitializeFinishNewLogin();
            new System.Threading.Thread(NewLoginThread) { IsBackground = true }.Start();
        }

        public void NewLoginThread()
        {
            System.Threading.Thread.Sleep(Settings.Default.SleepTime);
            FinishNewLoginThread();
        }

        private delegate void deleFinishNewLoginThread();

        /// <summary>
        /// Called from the background thread, so it first re-enters itself on the UI thread through
        /// Invoke before touching any controls. It then opens the four-user login when the PC
        /// config is in four-user mode, and the single-user login otherwise.
        /// </summary>
        private void FinishNewLoginThread()
        {
            if (this.InvokeRequired)
            {
                deleFinishNewLoginThread d = new deleFinishNewLoginThread(FinishNewLoginThread);
                this.Invoke(d);
                return;
            }
            else
            {
                if (ConfigControl.IsFourUserInConfigPC())
                {
                    InitializeFourUserLogin();
                    return;
                }
                else
                {
                    InitializeUserLogin(false);
                    return;
                }
            }
        }

        /// <summary>
        /// Checks the administrator login. A blank name, or no match on name, password, sex and
        /// birth date together, shows label2 in place of label1. A match stores the administrator
        /// in currentAdmin, which lblAdminInputOK_Click later edits.
        /// </summary>
        private void lblAdminLoginOK_Click(object sender, EventArgs e)
        {
            //管理者名チェック
            if (string.IsNullOrEmpty(ctl_loginInfo.txtUserName.Text.Trim()))
            {
                label1.Visible = false;
                label2.Visible = true;
                return;
            }

            string adminName = ctl_loginInfo.txtUserName.Text;
            string adminPass = ctl_loginInfo.txtPassword.Text;

            //性別
            string adminSex = "man";
            if (ctl_loginInfo.radio1.GetCheck()) adminSex = "woman";

            //生年月日
            DateTime adminBirth = new DateTime(Convert.ToInt32(ctl_loginInfo.cboYear.Text), Convert.ToInt32(ctl_loginInfo.cboMonth.Text), Convert.ToInt32(ctl_loginInfo.cboDay.Text));

            // 名前、パス、性別、生年月日共に管理者名と合致したか？
            currentAdmin = ConfigControl.CompareAdminInfoInAdmin(adminName, adminPass, adminSex, adminBirth);
            if (currentAdmin == null )
            {
                label1.Visible = false;
                label2.Visible = true;
                return;
            }
            else
            {
                InitializeAdminInput();
                return;
            }
        }

        /// <summary>
        /// 管理者名OKボタン押下
        /// </summary>
        private void lblAdminInputOK_Click(object sender, EventArgs e)
        {
            //生年月日
            DateTime adminBirth = new DateTime(Convert.ToInt32(ctl_loginInfo.cboYear.Text), Convert.ToInt32(ctl_loginInfo.cboMonth.Text), Convert.ToInt32(ctl_loginInfo.cboDay.Text));

            // Same rules as the new-user form: a name that is not blank, matching password fields,
            // and a birth date before now.
            if (string.IsNullOrEmpty(ctl_loginInfo.txtUserName.Text.Trim())
                || ctl_loginInfo.txtPassword.Text != ctl_loginInfo.txtPasswordKakunin.Text
                || (adminBirth - DateTime.Now).TotalDays >= 0)
            {
                label1.Visible = false;
                label2.Visible = true;
            }
            else
            {
                string adminName = ctl_loginInfo.txtUserName.Text;
                string adminPass = ctl_loginInfo.txtPassword.Text;

                //性別
                string adminSex = "man";
                if (ctl_loginInfo.radio1.GetCheck()) adminSex = "woman";

                // currentAdmin was set by lblAdminLoginOK_Click, so this screen depends on a
                // successful admin login having run first.
                currentAdmin.name = adminName;
                currentAdmin.pass = adminPass;
                currentAdmin.sex = adminSex;
                currentAdmin.birth = adminBirth;

                ConfigControl.UpdateAdminConfigInAdmin(currentAdmin);

                InitFinishAdminEdit();
            }
        }

        public void InitFinishAdminEdit()
        {
            //処理 管理者ログイン情報をUIに反映
            InitializeFinishAdminInput();

            // After the SleepTime delay, FinishAdminEditThread opens the user list on the UI
            // thread.
            new System.Threading.Thread(AdminEditThread) { IsBackground = true }.Start();
        }

        public void AdminEditThread()
        {
            System.Threading.Thread.Sleep(Settings.Default.SleepTime);
            FinishAdminEditThread();
        }

        private delegate void deleFinishAdminEditThread();

        /// <summary>
        /// Marshals itself to the UI thread the same way as FinishNewLoginThread, then shows the
        /// user list.
        /// </summary>
        private void FinishAdminEditThread()
        {
            if (this.InvokeRequired)
            {
                deleFinishAdminEditThread d = new deleFinishAdminEditThread(FinishAdminEditThread);
                this.Invoke(d);
                return;
            }
            else
            {
                InitializeUserList();
            }
        }

        #endregion

        #region ログイン処理

        /// <summary>
        /// The card must hold an identifier, and the PC identifier, the card config and their match
        /// must all check out before the password is tried. Any failure shows one message and
        /// stops.
        /// </summary>
        private void lblUserLogin_Click(object sender, EventArgs e)
        {
            bool isError = false;

            //CIDチェック
            if (!ConfigControl.IsHaveCIDInSD())
            {
                isError = true;
            }
            else if (!ConfigControl.IsHaveCIDInPC() || !ConfigControl.IsHaveConfigInSD() || !ConfigControl.CompareConfigAndCID())
            {
                isError = true;
            }

            if (isError)
            {
                //照合できない
                Common.ShowMessageBox("ユーザー情報を照合できません。\r\n「戻る」を押してください。");
                return;
            }

            string pass = ctl_loginInfo.txtPassword.Text;

            //現在ログイン中のユーザー名と入力されたパスワードで照合
            UserData auth = ConfigControl.ComparePasswordInPC(currentUser.name, pass);
            // The password is checked against currentUser's name, so a user must already have been
            // chosen in lblUser_Click.
            if (auth == null)
            {
                //該当なしの場合
                label2.Visible = true;
                label1.Visible = false;
                return;
            }
            else
            {
                //PCに保存された「ユーザー設定情報」と「ID」を照合。一致しなければ内容を更新
                ConfigControl.SynchronousConfigFile();

                //データ同期
                if (ConfigControl.IsSdResultDataStorePC())
                {
                    DataSynchronous();
                    return;
                }
                else
                {
                    DataAnalysis();
                    return;
                }
            }

        }

        /// <summary>
        /// Maps the clicked label's name to a slot from 0 to 3, treating registered and
        /// unregistered buttons alike. An unknown name falls back to slot 0.
        /// </summary>
        private void lblUser_Click(object sender, EventArgs e)
        {
            int currentUserIndex = 0;

            Label lbl = (Label)sender;
            switch (lbl.Name)
            {
                case "btn_unregist4-1":
                case "btn_registered4-1":
                    currentUserIndex = 0;
                    break;
                case "btn_unregist4-2":
                case "btn_registered4-2":
                    currentUserIndex = 1;
                    break;
                case "btn_unregist4-3":
                case "btn_registered4-3":
                    currentUserIndex = 2;
                    break;
                case "btn_unregist4-4":
                case "btn_registered4-4":
                    currentUserIndex = 3;
                    break;
                default:
                    currentUserIndex = 0;
                    break;
            }

            currentUser = ConfigControl.GetCurrentUserdata(currentUserIndex);
            selectUserIndex = currentUserIndex;
            // An empty name marks an unregistered slot. It opens the new-user form with the
            // four-user and store options copied from the PC config. The four-user box is locked,
            // and four-user mode locks the other two boxes just as chkFourUser_Click does.
            if (string.IsNullOrEmpty(currentUser.name))
            {
                //未登録ユーザーの場合
                InitializeNewUser();
                ctl_loginInfo.chkFourUser.SetCheck(ConfigControl._configPC.SdCardFourUsers);
                ctl_loginInfo.chkFourUser.SetEnable(false);

                ctl_loginInfo.chkDataStore.SetCheck(ConfigControl._configPC.SdResultDataStore);
                if (ctl_loginInfo.chkFourUser.GetCheck())
                {
                    //「睡眠分析する」のチェックをOFFにし かつ変更させない。
                    ctl_loginInfo.chkAutoAnalysis.SetEnable(false);
                    ctl_loginInfo.chkAutoAnalysis.SetCheck(false);

                    // 「Rawデータを削除する」のチェックをONにし かつ変更させない。
                    ctl_loginInfo.chkDataDelete.SetEnable(false);
                    ctl_loginInfo.chkDataDelete.SetCheck(true);
                }
                return;
            }
            else
            {
                //登録済みの場合
                InitializeUserLogin(true);
                return;
            }
        }


        /// <summary>
        /// If the card has unanalysed files and auto analysis is on, every file in htDatFile goes
        /// to StartDataAnalyzing. If auto analysis is off, the file list is shown for selection.
        /// Without unanalysed files, the top screen opens.
        /// </summary>
        private void DataAnalysis()
        {
            if (ConfigControl.IsHaveNoAnalysisFileInSD(selectUserIndex))
            {
                //睡眠分析の設定が自動の場合
                if (ConfigControl.IsAutoAnalysisPC())
                {
                    List<string> analysisFileslist = new List<string>();

                    foreach (DictionaryEntry de in ConfigControl._configSD.htDatFile)
                    {
                        analysisFileslist.Add(de.Value.ToString());
                    }

                    StartDataAnalyzing(analysisFileslist);
                    return;
                }

                InitializeAnalysisList();
                return;
            }

            InitializeTop();
        }

        #endregion

        #region データ解析処理

        /// <summary>
        /// Needs at least one checked file. Items are walked with a separate index so each item's
        /// text can be looked up in htDatFile; checked items missing from the table are skipped.
        /// </summary>
        private void lblAnalysis_Click(object sender, EventArgs e)
        {
            if (ctl_Analysis.checkedListBox.CheckedItems.Count == 0)
            {
                //ファイルが選択されていません
                Common.ShowMessageBox("ファイルを選択して下さい。");
                return;
            }

            int ii = 0;
            List<string> analysisFileslist = new List<string>();
            foreach (string itm in ctl_Analysis.checkedListBox.Items)
            {
                if (ctl_Analysis.checkedListBox.GetItemChecked(ii))
                {
                    if (ConfigControl._configSD.htDatFile.ContainsKey(itm))
                    {
                        analysisFileslist.Add(ConfigControl._configSD.htDatFile[itm].ToString());
                    }
                }
                ii++;
            }

            StartDataAnalyzing(analysisFileslist);
        }

        private void lblAnalysisCancel_Click(object sender, EventArgs e)
        {
            InitializeTop();
        }

        /// <summary>
        /// Sets every list item to the state of the select-all box.
        /// </summary>
        private void chkAnalysisAllSel_Click(object sender, EventArgs e)
        {
            CheckedListBox chkLstBx = ctl_Analysis.checkedListBox;
            bool isAllSel = ctl_Analysis.chkAllSel.GetCheck();
            for (int i = 0; i < chkLstBx.Items.Count; i++)
            {
                chkLstBx.SetItemChecked(i, isAllSel);
            }
        }

        /// <summary>
        /// Clears the select-all box when any item is unchecked; this handler never turns it back
        /// on.
        /// </summary>
        private void checkedListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            int ck = ctl_Analysis.checkedListBox.Items.Count;
            for (int i = 0; i < ck; i++)
            {
                if (!ctl_Analysis.checkedListBox.GetItemChecked(i))
                {
                    ctl_Analysis.chkAllSel.SetCheck(false);
                }
            }
        }

        /// <summary>
        /// StartDataAnalyzing checks this flag before each file, so a file already in progress
        /// still finishes.
        /// </summary>
        private void lblAnalyzingCancel_Click(object sender, EventArgs e)
        {
            flag_kaisekityuu = false;
        }

        /// <summary>
        /// Runs the given files through the analysis import, using either the UpdatedImport set or
        /// the form's own set depending on Common.IsUpdated. Progress is shown as a percentage bar
        /// floored at 5 and a count label.
        /// </summary>
        private void StartDataAnalyzing(List<string> analysisFileslist)
        {
            InitializeAnalyzing();
            if (Common.IsUpdated)
            {
                UpdatedImport.pgInit(this.Handle, IntPtr.Zero);
            }
            else
            {
                pgInit(this.Handle, IntPtr.Zero);
            }

            flag_kaisekityuu = true;

            double allcount = analysisFileslist.Count();
            // dCount is the percentage per file: for example, 4 files give 25 and 40 files give
            // 2.5.
            double dCount = 100 / allcount;
            double dCountSum = 0;
            int ret = 0;
            
            string filename = string.Empty;
            string sernum = string.Empty;
            string filepath = string.Empty;

            //解析中状況表示
            int nCount = 1;
            label4.Text = string.Format("{0}/{1}",nCount,allcount);

            //今以て解析中のERRファイルを捨てる
            ConfigControl._configSD.htErrDatFile.Clear();

            // This user's result folders on the PC and on the card are created before any import
            // writes to them.
            string strDat = ConfigControl.GetSleepFilePathInPC(selectUserIndex);
            string strDatSD = ConfigControl.GetSleepFilePathInSD(selectUserIndex);

            Common.DirCreateDirectory(strDat);
            Common.DirCreateDirectory(strDatSD);

            //プログレスバーの最初の表示は　５％
            if (nCount == allcount)
            {
                ctl_Analysis.progressbar.SetCount(100);
            }
            else
            {
                // The bar starts one step ahead. With 4 files it shows 25 before the first file;
                // with 40 files the 2.5 is raised to the floor of 5.
                dCountSum += dCount;
                if (dCountSum < 5)
                {
                    ctl_Analysis.progressbar.SetCount(5);
                }
                else
                {
                    ctl_Analysis.progressbar.SetCount((int)dCountSum);
                }
            }

            foreach (string fname in analysisFileslist)
            {
                if (!flag_kaisekityuu)
                {
                    break;//処理をキャンセルした
                }

                filename = Path.GetFileName(fname);

                // Files that fail both name checks are skipped without entering the error list or
                // advancing the progress. IsSL503datFile or IsSL501datFile also supplies sernum,
                // the key later used for errors.
                if (!Common.Format503StdfileName(filename, ref filepath)
                 && !Common.Format501StdfileName(filename, ref filepath))
                {
                    continue;
                }

                if (!Common.IsSL503datFile(filename, ref sernum)
                    && !Common.IsSL501datFile(filename, ref sernum))
                {
                    continue;
                }

                //TN12SLP.DLLで解析。
                try
                {
                    if (Common.IsUpdated)
                    {
                        // The output folder is set before each Execute. With storage enabled, a
                        // successful PC run is repeated into the card folder, and ret then holds
                        // that second result.
                        UpdatedImport.sDPath(strDat);

                        //対象ファイルの属性を解除しておく
                        Common.ChangeFileAttributes(fname);

                        //対象ファイルの属性を確認して、ReadOnlyの場合は解析しない
                        FileAttributes fileattibutes = File.GetAttributes(fname);
                        if ((fileattibutes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            ConfigControl._configSD.htErrDatFile.Add(sernum, fname);
                            continue;
                        }

                        ret = UpdatedImport.Execute(fname);

                        if (ret == 0 && ConfigControl.IsSdResultDataStorePC())
                        {
                            UpdatedImport.sDPath(strDatSD);
                            ret = UpdatedImport.Execute(fname);
                        }
                    }
                    else
                    {
                        sDPath(strDat);

                        //対象ファイルの属性を解除しておく
                        Common.ChangeFileAttributes(fname);

                        //対象ファイルの属性を確認して、ReadOnlyの場合は解析しない
                        FileAttributes fileattibutes = File.GetAttributes(fname);
                        if ((fileattibutes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            ConfigControl._configSD.htErrDatFile.Add(sernum, fname);
                            continue;
                        }

                        ret = Execute(fname);

                        if (ret == 0 && ConfigControl.IsSdResultDataStorePC())
                        {
                            sDPath(strDatSD);
                            ret = Execute(fname);
                        }
                    }

                }
                catch (System.Exception)
                {
                    // Any exception from the import or the file calls records the file as an error
                    // and moves on without updating the progress.
                    ConfigControl._configSD.htErrDatFile.Add(sernum, fname);
                    continue;
                }

                //0:正常終了、-1以下:異常終了したので、ERRファイルリストに登録しておく
                if (ret == 0)
                {
                    // The condition reduces to four-user mode or the delete setting; in either
                    // case the raw file is deleted. Otherwise the file is moved to the user's
                    // folder on the card.
                    if (ConfigControl.IsFourUserInConfigPC() || (!ConfigControl.IsFourUserInConfigPC() && ConfigControl.IsSdRawDataDeletePC()))
                    {
                        Common.FileDelete(fname);
                    }
                    else
                    {
                        ConfigControl.MoveAnalyzedDatFileToSD(selectUserIndex, fname);
                    }
                }
                else
                {
                    ConfigControl._configSD.htErrDatFile.Add(sernum, fname);
                }

                dCountSum += dCount;
                if (dCountSum < 5)
                {
                    ctl_Analysis.progressbar.SetCount(5);
                }
                else
                {
                    ctl_Analysis.progressbar.SetCount((int)dCountSum);
                }

                // nCount starts at 1, so the label shows the number of the next file against the
                // total.
                nCount += 1;
                label4.Text = string.Format("{0}/{1}", nCount, allcount);

                if (nCount == allcount)
                {
                    ctl_Analysis.progressbar.SetCount(100);
                }
            }

            // Failures switch to the error list, which shows the serial numbers that key
            // htErrDatFile. lblDelete_Click and lblDeleteCancel_Click handle that list.
            if (ConfigControl._configSD.htErrDatFile.Count > 0)
            {
                InitializeAnalysisErrorList();
                ctl_Analysis.checkedListBox.Items.Clear();
                foreach (DictionaryEntry de in ConfigControl._configSD.htErrDatFile)
                {
                    ctl_Analysis.checkedListBox.Items.Add(de.Key);
                }
            }
            else
            {
                InitializeTop();
            }

            // The flag is cleared last, whether the loop finished or was cancelled.
            flag_kaisekityuu = false;
        }

        #endregion

        #region データ同期

        /// <summary>
        /// Shows the synchronising screen and runs the sync on a background thread so the UI stays
        /// responsive.
        /// </summary>
        private void DataSynchronous()
        {
            InitializeDataSynchronous();

            new System.Threading.Thread(DataSynchronousThread) { IsBackground = true }.Start();
        }

        //データ同期処理
        private void DataSynchronousThread()
        {
            // Ret stays 0; it is only carried through to the UI-thread callback.
            int Ret = 0;
            if (ConfigControl.IsNeedSpdDataSynchronous(selectUserIndex))
            {
                ConfigControl.SpdDataSynchronous(selectUserIndex);
            }
            FinishDataSynchronousThread(Ret);
        }

        private delegate void deleFinishDataSynchronousThread(int Ret);

        /// <summary>
        /// Back on the UI thread, it shows STR_INFO1 and continues into DataAnalysis through
        /// DealInheritAnalysis.
        /// </summary>
        private void FinishDataSynchronousThread(int Ret)
        {
            if (this.InvokeRequired)
            {
                deleFinishDataSynchronousThread d = new deleFinishDataSynchronousThread(FinishDataSynchronousThread);
                this.Invoke(d, new object[] { Ret });
                return;
            }
            else
            {
                InitializeShowInfo(STR_INFO1);

                DealInheritAnalysis(STR_INFO1);
            }
        }

        #endregion

        /// <summary>
        /// STR_INFO1 leads to DataAnalysis. STR_INFO2 renames the identifier folder, rewrites the
        /// config and continues into STR_INFO3, which opens the four-user or single-user login. Any
        /// other string does nothing.
        /// </summary>
        private void DealInheritAnalysis(string info)
        {
            if (info == STR_INFO1)
            {
                DataAnalysis();
            }
            else if (info == STR_INFO2)
            {
                ConfigControl.RenameCIDFolderInPC();
                ConfigControl.UpdateConfigfile();
                InitializeShowInfo(STR_INFO3);

                DealInheritAnalysis(STR_INFO3);
            }
            else if (info == STR_INFO3)
            {
                if (ConfigControl.IsFourUserInConfigPC())
                {
                    InitializeFourUserLogin();
                    return;
                }
                else
                {
                    InitializeUserLogin(false);
                    return;
                }
            }
        }

        private void lblChangeAdminInfo_Click(object sender, EventArgs e)
        {
            InitializeAdminLogin();
            return;
        }

        /// <summary>
        /// A header click gives row index -1 and is ignored. Column 5 holds the index into
        /// _configListPC and column 6 the user slot. Clearing current_sleep_data makes
        /// LoadSleepData pick that user's latest record.
        /// </summary>
        private void dgvViewUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowselect = e.RowIndex;
            if (rowselect < 0)
            {
                return;
            }

            int PcIndex = Convert.ToInt32(ctl_UserList.dgvViewUsers.Rows[rowselect].Cells[5].Value);
            ConfigControl._configPC = ConfigControl._configListPC[PcIndex];

            selectUserIndex = Convert.ToInt32(ctl_UserList.dgvViewUsers.Rows[rowselect].Cells[6].Value);
            currentUser = ConfigControl._configPC.data[selectUserIndex];

            current_sleep_data = null;
            InitializeTop();
        }

        /// <summary>
        /// Columns 0 to 6 cannot be resized: the change is cancelled and the current width is kept.
        /// </summary>
        private void lstViewUsers_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4 || e.ColumnIndex == 5 || e.ColumnIndex == 6)
            {
                e.Cancel = true;
                e.NewWidth = ctl_UserList.dgvViewUsers.Columns[e.ColumnIndex].Width;
            }
        }

        /// <summary>
        /// Deletes the checked files in the error list. The loop runs from the end so that RemoveAt
        /// does not shift the indices still to visit. Each item's text is the serial-number key
        /// into htErrDatFile. Afterwards MoveErrDatFileToSDCard runs for this user and the top
        /// screen opens.
        /// </summary>
        private void lblDelete_Click(object sender, EventArgs e)
        {
            if (ctl_Analysis.checkedListBox.CheckedItems.Count < 1)
            {
                return;
            }

            string sernum = string.Empty;
            string filepath = string.Empty;

            for (int i = ctl_Analysis.checkedListBox.Items.Count - 1; i >= 0; i--)
            {
                if (ctl_Analysis.checkedListBox.GetItemChecked(i))
                {
                    sernum = ctl_Analysis.checkedListBox.Items[i].ToString();
                    filepath = ConfigControl._configSD.htErrDatFile[sernum].ToString();

                    Common.ChangeFileAttributes(filepath);
                    Common.FileDelete(filepath);
                    ConfigControl._configSD.htErrDatFile.Remove(sernum);

                    ctl_Analysis.checkedListBox.Items.RemoveAt(i);
                }
            }

            ConfigControl.MoveErrDatFileToSDCard(selectUserIndex);
            InitializeTop();
            return;
        }

        /// <summary>
        /// Nothing is deleted here; MoveErrDatFileToSDCard runs for this user and the top screen
        /// opens.
        /// </summary>
        private void lblDeleteCancel_Click(object sender, EventArgs e)
        {
            ConfigControl.MoveErrDatFileToSDCard(selectUserIndex);
            InitializeTop();
            return;
        }

        /// <summary>
        /// 解析対象ﾌｧｲﾙ一覧表示(全て選択ﾘｽﾄﾎﾞｯｸｽ) - 全選択ﾁｪｯｸﾎﾞｯｸｽ
        /// </summary>
        private void chkErrAnalysisAllSel_Click(object sender, EventArgs e)
        {
            CheckedListBox chkLstBx = ctl_Analysis.checkedListBox;
            bool isAllSel = ctl_Analysis.chkAllSel.GetCheck();

            for (int i = 0; i < chkLstBx.Items.Count; i++)
            {
                chkLstBx.SetItemChecked(i, isAllSel);
            }
        }

        /// <summary>
        /// 解析対象ﾌｧｲﾙ一覧表示(全て選択ﾘｽﾄﾎﾞｯｸｽ) - 選択後のリストボックスにチェックを入れる
        /// </summary>
        private void checkedErrListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            int ck = ctl_Analysis.checkedListBox.Items.Count;
            for (int i = 0; i < ck; i++)
            {
                if (!ctl_Analysis.checkedListBox.GetItemChecked(i))
                {
                    ctl_Analysis.chkAllSel.SetCheck(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds the day list for the chosen month and year. It keeps the chosen day but caps it
        /// at the month's length: for example, day 31 with February 2023 becomes 28. A blank year
        /// counts as the current year, which decides whether February has 29 days.
        /// </summary>
        private void login_SetComboDay()
        {
            string yearStr = ctl_loginInfo.cboYear.Text;

            int year = DateTime.Now.Year;
            if ("" != yearStr)
            {
                year = int.Parse(ctl_loginInfo.cboYear.Text);
            }

            int month = int.Parse(ctl_loginInfo.cboMonth.Text);
            int daysInCurrentMonth = DateTime.DaysInMonth(year, month);

            int intDay = 0;
            if ("" != ctl_loginInfo.cboDay.Text)
            {
                intDay = int.Parse(ctl_loginInfo.cboDay.Text);//選択されていた値 
            }

            ctl_loginInfo.cboDay.Items.Clear();

            for (int i = 0; i < daysInCurrentMonth; i++)
            {
                ctl_loginInfo.cboDay.Items.Add((i + 1).ToString());
            }

            if (daysInCurrentMonth < intDay)
            {
                intDay = daysInCurrentMonth;
            }

            ctl_loginInfo.cboDay.SelectedItem = intDay.ToString();
        }

        /// <summary>
        /// radio1 is the woman choice and radio2 the man choice; each handler checks one and clears
        /// the other.
        /// </summary>
        private void login_rdoSexWomen_Click(object sender, EventArgs e)
        {
            ctl_loginInfo.radio1.SetCheck(true);
            ctl_loginInfo.radio2.SetCheck(false);
        }

        private void login_rdoSexMan_Click(object sender, EventArgs e)
        {
            ctl_loginInfo.radio1.SetCheck(false);
            ctl_loginInfo.radio2.SetCheck(true);
        }

        private void UpdateMenuState()
        {
            UpdateMenuState(string.Empty);
        }

        /// <summary>
        /// Highlights one menu item with its active image, name and grey89 text, and resets the
        /// others to their plain image and white text. The result-screen group is tested first, so
        /// the "print" state only applies when the current screen is not one of those. If nothing
        /// matches, the images stay as they were. The popup menu is hidden at the end in every
        /// case.
        /// </summary>
        private void UpdateMenuState(string state)
        {
            //[結果]が押された場合ﾒﾆｭｰ状態変更・集計データを表示
            if (currentgamen_id == GAMENID.MENU_SUTENJI || currentgamen_id == GAMENID.MENU_GURAFU || currentgamen_id == GAMENID.MENU_TENSUI
                || currentgamen_id == GAMENID.MENU_RESULT || currentgamen_id == GAMENID.MENU_NISSI || currentgamen_id == GAMENID.MENU_DATA)
            {
                ctl_menu.lblTop.Image = (Image)this.resources.GetObject("menu_result_active");
                ctl_menu.lblTop.Name = "menu_result_active";
                ctl_menu.lblTop.ForeColor = grey89Color;


                ctl_menu.lblPrint.Image = (Image)this.resources.GetObject("menu_print");
                ctl_menu.lblPrint.Name = "menu_print";
                ctl_menu.lblPrint.ForeColor = whiteColor;

                ctl_menu.lblDelete.Image = (Image)resources.GetObject("menu_delete");
                ctl_menu.lblDelete.Name = "menu_delete";
                ctl_menu.lblDelete.ForeColor = whiteColor;

                ctl_menu.lblMametisiki.Image = (Image)resources.GetObject("menu_mame");
                ctl_menu.lblMametisiki.Name = "menu_mame";
                ctl_menu.lblMametisiki.ForeColor = whiteColor;

                ctl_menu.lblUserSetting.Image = (Image)resources.GetObject("menu_usersetting");
                ctl_menu.lblUserSetting.Name = "menu_usersetting";
                ctl_menu.lblUserSetting.ForeColor = whiteColor;
            }
            //[ﾌﾟﾘﾝﾄ]が押された場合
            else if (currentgamen_id == GAMENID.MENU_PRINT || state == "print")
            {
                ctl_menu.lblTop.Image = (Image)this.resources.GetObject("menu_result");
                ctl_menu.lblTop.Name = "menu_result";
                ctl_menu.lblTop.ForeColor = whiteColor;

                ctl_menu.lblPrint.Image = (Image)resources.GetObject("menu_print_active");
                ctl_menu.lblPrint.Name = "menu_print_active";
                ctl_menu.lblPrint.ForeColor = grey89Color;

                ctl_menu.lblDelete.Image = (Image)resources.GetObject("menu_delete");
                ctl_menu.lblDelete.Name = "menu_delete";
                ctl_menu.lblDelete.ForeColor = whiteColor;

                ctl_menu.lblMametisiki.Image = (Image)resources.GetObject("menu_mame");
                ctl_menu.lblMametisiki.Name = "menu_mame";
                ctl_menu.lblMametisiki.ForeColor = whiteColor;

                ctl_menu.lblUserSetting.Image = (Image)resources.GetObject("menu_usersetting");
                ctl_menu.lblUserSetting.Name = "menu_usersetting";
                ctl_menu.lblUserSetting.ForeColor = whiteColor;

            }
            //[ﾃﾞｰﾀ削除]が押された場合
            else if (currentgamen_id == GAMENID.MENU_DELETE)
            {
                ctl_menu.lblTop.Image = (Image)this.resources.GetObject("menu_result");
                ctl_menu.lblTop.Name = "menu_result";
                ctl_menu.lblTop.ForeColor = whiteColor;

                ctl_menu.lblPrint.Image = (Image)resources.GetObject("menu_print");
                ctl_menu.lblPrint.Name = "menu_print";
                ctl_menu.lblPrint.ForeColor = whiteColor;

                ctl_menu.lblDelete.Image = (Image)resources.GetObject("menu_delete_active");
                ctl_menu.lblDelete.Name = "menu_delete_active";
                ctl_menu.lblDelete.ForeColor = grey89Color;

                ctl_menu.lblMametisiki.Image = (Image)resources.GetObject("menu_mame");
                ctl_menu.lblMametisiki.Name = "menu_mame";
                ctl_menu.lblMametisiki.ForeColor = whiteColor;

                ctl_menu.lblUserSetting.Image = (Image)resources.GetObject("menu_usersetting");
                ctl_menu.lblUserSetting.Name = "menu_usersetting";
                ctl_menu.lblUserSetting.ForeColor = whiteColor;
            }
            //[豆知識]が押された場合
            else if (currentgamen_id == GAMENID.MENU_MAME)
            {
                ctl_menu.lblTop.Image = (Image)this.resources.GetObject("menu_result");
                ctl_menu.lblTop.Name = "menu_result";
                ctl_menu.lblTop.ForeColor = whiteColor;

                ctl_menu.lblPrint.Image = (Image)resources.GetObject("menu_print");
                ctl_menu.lblPrint.Name = "menu_print";
                ctl_menu.lblPrint.ForeColor = whiteColor;

                ctl_menu.lblDelete.Image = (Image)resources.GetObject("menu_delete");
                ctl_menu.lblDelete.Name = "menu_delete";
                ctl_menu.lblDelete.ForeColor = whiteColor;

                ctl_menu.lblMametisiki.Image = (Image)resources.GetObject("menu_mame_active");
                ctl_menu.lblMametisiki.Name = "menu_mame_active";
                ctl_menu.lblMametisiki.ForeColor = grey89Color;

                ctl_menu.lblUserSetting.Image = (Image)resources.GetObject("menu_usersetting");
                ctl_menu.lblUserSetting.Name = "menu_usersetting";
                ctl_menu.lblUserSetting.ForeColor = whiteColor;
            }
            //[個人設定]が押された場合
            else if (currentgamen_id == GAMENID.MENU_USERSETTING)
            {
                ctl_menu.lblTop.Image = (Image)this.resources.GetObject("menu_result");
                ctl_menu.lblTop.Name = "menu_result";
                ctl_menu.lblTop.ForeColor = whiteColor;

                ctl_menu.lblPrint.Image = (Image)resources.GetObject("menu_print");
                ctl_menu.lblPrint.Name = "menu_print";
                ctl_menu.lblPrint.ForeColor = whiteColor;

                ctl_menu.lblDelete.Image = (Image)resources.GetObject("menu_delete");
                ctl_menu.lblDelete.Name = "menu_delete";
                ctl_menu.lblDelete.ForeColor = whiteColor;

                ctl_menu.lblMametisiki.Image = (Image)resources.GetObject("menu_mame");
                ctl_menu.lblMametisiki.Name = "menu_mame";
                ctl_menu.lblMametisiki.ForeColor = whiteColor;

                ctl_menu.lblUserSetting.Image = (Image)resources.GetObject("menu_usersetting_active");
                ctl_menu.lblUserSetting.Name = "menu_usersetting_active";
                ctl_menu.lblUserSetting.ForeColor = grey89Color;

            }
            SetPopupMenuShowState(false);
        }

        /// <summary>
        /// 1)「睡眠分析結果」を表示する。
        /// 2)ﾒﾆｭｰの「睡眠分析」をハイライト表示する。
        /// 3)コンボボックスに登録ユーザーを表示する。
        /// 4)解析結果データを表示する。
        /// 睡眠深度,ｻｰｶﾃﾞｨｱﾝ変動,いびき,寝返り,日付,時間,体動,呼吸数,心拍数の最新のもの。
        /// </summary>

        public void InitializeTop()
        {
            // IsHaveNoAnalysisFile is refreshed for this user before the screen is drawn.
            IsHaveMainMenu = true;
            IsHaveNoAnalysisFile = ConfigControl.IsHaveNoAnalysisFileInSD(currentUser.id);

            // Data is loaded before InitializeSutenji draws the current record.
            LoadSleepData();

            InitializeSutenji();
            UpdateMenuState();
            return;
        }

        /// <summary>
        /// ﾃﾞｰﾀを読み込む
        /// </summary>
        private void LoadSleepData()
        {
            sleep.sleep_data.Clear();
            sleep.Load(currentUser.id);
            // The export totals and the alert list are built only when records exist.
            if (0 < sleep.sleep_data.Count)
            {
                data_syuukei.data_Syuukei(sleep.sleep_data);//エクセル出力用データ集計
                data_alertlist.GetDataAlertList(sleep.sleep_data);
            }

            // An existing selection is kept. Only when none exists does the last non-null record
            // become current.
            if (current_sleep_data == null)
            {
                if (0 < sleep.sleep_data.Count)
                {
                    current_sleep_index = sleep.sleep_data.FindLastIndex(p => p != null);
                    current_sleep_data = sleep.sleep_data[current_sleep_index];//最新のデータのみ読む
                }
            }
        }

        private void btnDataExist_Click(object sender, EventArgs e)
        {
            InitializeAnalysisList();
        }

        #region Click

        /// <summary>
        /// ポップアップメニューを出すトップ部分をクリックした時に、ポップアップメニューを表示する
        /// </summary>
        private void top_Click(object sender, EventArgs e)
        {
            SetPopupMenuShowState(true);
        }

        /// <summary>
        /// ポップアップメニュー　睡眠分析結果をクリック
        /// </summary>
        private void PopupMenuSleepStage_Click(object sender, EventArgs e)
        {
            // When the result screen is already showing, the click only closes the popup.
            if (currentgamen_id == GAMENID.MENU_SUTENJI)
            {
                SetPopupMenuShowState(false);
                return;
            }
            InitializeTop();
            return;
        }

        /// <summary>
        /// 前の週の睡眠分析ボタンをクリック　
        /// </summary>
        private void kekka_mae_Click(object sender, EventArgs e)
        {
            // Steps back one record in sleep.sleep_data and stops at the first; kekka_tughi_Click
            // does the same forward and stops at the last.
            if (0 < current_sleep_index)
            {
                current_sleep_index--;
                current_sleep_data = sleep.sleep_data[current_sleep_index];
                InitializeSutenji();
            }
        }

        /// <summary>
        /// 次の週の睡眠分析ボタンをクリック
        /// </summary>
        private void kekka_tughi_Click(object sender, EventArgs e)
        {
            if (sleep.sleep_data.Count - 1 > current_sleep_index)
            {
                current_sleep_index++;
                current_sleep_data = sleep.sleep_data[current_sleep_index];
                InitializeSutenji();
            }
        }

        /// <summary>
        /// データメニューより　詳細グラフ（拡大）
        /// </summary>
        private void ZoomIn_Click(object sender, EventArgs e)
        {
            if (current_sleep_data == null)
            {
                return;
            }

            // NowHour 2 is the closest zoom, so a further zoom-in is ignored; otherwise GetHour
            // gives the next level.
            if (NowHour == 2)
            {
                return;
            }

            int ii = GetHour(NowHour, '+');
            InitializeSutenji(ii);
        }

        /// <summary>
        /// データメニューより　詳細グラフ（縮小）
        /// </summary>
        private void ZoomOut_Click(object sender, EventArgs e)
        {
            // Returns when the zoom is already at defHour. Below defHour, GetHour gives the next
            // wider level, and the result is capped at defHour. If NowHour is above defHour, ii
            // stays at defHour.
            if (current_sleep_data == null)
            {
                return;
            }

            int ii = defHour;
            if (defHour == NowHour)
            {
                return;
            }

            if (defHour > NowHour)
            {
                ii = GetHour(NowHour, '-');
            }

            ii = ((ii > defHour) ? defHour : ii);
            InitializeSutenji(ii);
        }

        /// <summary>
        /// データメニューより　詳細グラフ（元に戻す）
        /// </summary>
        private void ZoomReset_Click(object sender, EventArgs e)
        {
            if (current_sleep_data == null)
            {
                return;
            }

            // Being at defHour leaves nothing to reset; otherwise InitializeSutenji is called
            // without an hour argument.
            if (NowHour == defHour)
            {
                return;
            }

            InitializeSutenji();
        }

        #endregion Click
    }
}

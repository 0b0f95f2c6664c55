/*
 * Keeps up to four user slots plus analysis flags for one CID folder, loads and saves them through
 * ConfigFile, and moves sleep data files between the device and per-user folders. The paths must
 * be set first, normally by ReadCID or by CreateCIDFolder with arguments, which fill cidPath,
 * errPath, analyzedPath and datPath for the file operations to build on. Sleep-file
 * synchronisation is a sequence over shared hashtables: GetSpdFile fills htSpdFile for one slot,
 * CompareSpdFile fills htNoExistFile from a device listing, and SpdDataSynchronous copies those
 * entries into that slot's folder. IsHaveNoAnalysisFile fills htDatFile, and MoveErrDatFile
 * empties htErrDatFile into the error folder. Many operations report failure by returning false
 * rather than throwing.
 */
using System;
using System.Collections;
using System.IO;

namespace SleepScan
{
    /// <summary>
    /// One user slot as read from or written to the configuration file; id is the slot index that
    /// UserConfig assigns, and flg starts as the text "0".
    /// </summary>
    public class UserData
    {
        public int id;
        public string name;
        public string pass;
        public string sex;
        /// <summary>
        /// The default birth parses to January 1 of year 1, and GetUserIdList and
        /// CompareUserInConfigfile compare it like any other date.
        /// </summary>
        public DateTime birth = DateTime.Parse("0001/1/1");
        public string flg = "0";
    }

    public class UserConfig
    {
        /// <summary>
        /// Slot count used to size data and bound the per-slot loops; IsReadConfigfile and
        /// GetUserFolderByIndex still handle exactly four slots by hand.
        /// </summary>
        public static int MAX = 4;
        /// <summary>
        /// ReadConfigfile and Update(UserConfig) take over the other instance's array rather than
        /// copying it, so later edits through either instance are seen by both.
        /// </summary>
        public UserData[] data;
        /// <summary>
        /// cidPath is the CID folder (path plus CID), errPath and analyzedPath sit inside it, and
        /// datPath is the given path with its trailing ConfigControl.PATH_INFO part removed.
        /// </summary>
        private string analyzedPath;
        private string errPath;
        private string cidPath;
        private string datPath;
        public string CID { get; set; }
        /// <summary>
        /// Decides whether only slot 0 (User1) or all MAX slots are used for folder creation and
        /// password checks.
        /// </summary>
        public bool SdCardFourUsers { get; set; }
        public bool AutoAnalysis { get; set; }
        public bool SdRawDataDelete { get; set; }
        public bool SdRawDataDeleteOptVisible { get; set; }
        public bool SdResultDataStore { get; set; }
        public bool SdResultDataStoreOptVisible { get; set; }
        public bool AlertEnable { get; set; }
        public bool WriteSdRawDataDeleteOptVisible { get; set; }
        public bool WriteSdResultDataStoreOptVisible { get; set; }
        public bool WriteAlertEnable { get; set; }

        public Hashtable htSpdFile; // 記録済みの睡眠データ(spd/spp)
        public Hashtable htNoExistFile; // 睡眠データ(spd/spp)の差分(SDカード - ローカル)
        public Hashtable htDatFile; // 睡眠/温度データ(dat)
        public Hashtable htErrDatFile; // 解析エラーであった睡眠データ(dat)
        /// <summary>
        /// Only passed on to the temporary instance that ReadConfigfile builds.
        /// </summary>
        private bool IsSDCard;

        /// <summary>
        /// Starts with every slot empty except its id (0 to MAX-1), the four hashtables empty, both
        /// option-visible flags on, the Write flags and AlertEnable off, and the other settings at
        /// the bool default of false.
        /// </summary>
        public UserConfig(bool isSDCard)
        {
            IsSDCard = isSDCard;
            AlertEnable = false;
            SdRawDataDeleteOptVisible = true;
            SdResultDataStoreOptVisible = true;
            WriteSdRawDataDeleteOptVisible = false;
            WriteSdResultDataStoreOptVisible = false;
            WriteAlertEnable = false;
            data = new UserData[MAX];
            for (int i = 0; i < MAX; i++)
            {
                data[i] = new UserData();
                data[i].id = i;
            }
            htSpdFile = new Hashtable();
            htNoExistFile = new Hashtable();
            htDatFile = new Hashtable();
            htErrDatFile = new Hashtable();
        }

        // CIDを取得（利用者IDのフォルダが取得できること）
        // @param path デバイスのルートディレクトリパス
        public bool ReadCID(string path)
        {
            // Takes the first immediate subfolder whose name passes Common.IsCID, in the order
            // GetDirectories returns them. path is joined to the CID with no separator, so it must
            // already end with one. On false, no field is changed.
            if (Directory.Exists(path))
            {
                foreach (string dirName in Directory.GetDirectories(path))
                {
                    DirectoryInfo info = new DirectoryInfo(dirName);
                    string folderName = info.Name;
                    if (Common.IsCID(folderName))
                    {
                        // フォルダがCID形式の場合は、利用者ID・解析済み等のパスが正しいかチェック
                        CID = folderName;
                        cidPath = path + CID;
                        errPath = cidPath + @"\error";
                        analyzedPath = cidPath + @"\analyzed";
                        // path must end with ConfigControl.PATH_INFO for this cut to yield the
                        // device root; a path shorter than that suffix makes Remove throw.
                        datPath = path.Remove(path.Length - ConfigControl.PATH_INFO.Length);
                        return true;
                    }
                }
            }
            return false; // ユーザ選択フォルダにCIDフォルダが存在しない（作成必要か？）
        }
        // CIDを取得（CIDの値まで確認できること）
        // @param path デバイスのルートディレクトリパス
        public bool ReadCID(string path, string cid)
        {
            // Unlike the one-argument form, all paths are set from the requested cid before the
            // search, so they point at that CID even when false is returned because the folder is
            // absent.
            CID = cid;
            cidPath = path + cid;
            errPath = cidPath + @"\error";
            analyzedPath = cidPath + @"\analyzed";
            datPath = path.Remove(path.Length - ConfigControl.PATH_INFO.Length);
            if (Directory.Exists(path))
            {
                foreach (string dirName in Directory.GetDirectories(path))
                {
                    DirectoryInfo info = new DirectoryInfo(dirName);
                    string folderName = info.Name;
                    // A folder is accepted only if it both looks like a CID and equals the
                    // requested one under culture-sensitive CompareTo.
                    if (Common.IsCID(folderName) &&
                        folderName.CompareTo(cid) == 0)
                    {
                        // フォルダがCID形式の場合は、利用者ID・解析済み等のパスが正しいかチェック
                        CID = folderName;
                        cidPath = path + CID;
                        errPath = cidPath + @"\error";
                        analyzedPath = cidPath + @"\analyzed";
                        datPath = path.Remove(path.Length - ConfigControl.PATH_INFO.Length);
                        return true;
                    }
                }
            }
            return false; // ユーザ選択フォルダにCIDフォルダが存在しない（作成必要か？）
        }

        /// <summary>
        /// Sets only CID and cidPath; errPath, analyzedPath and datPath keep whatever they held, so
        /// the error, analyzed and dat operations still use the earlier location.
        /// </summary>
        public void SetCID(string cidvalue, string path)
        {
            CID = cidvalue;
            cidPath = path + CID;
        }

        // 解析用設定ファイルがあるか確認
        public bool IsHaveConfigFile()
        {
            // Without a CID path there is nothing to look in, so this reports no file.
            if (string.IsNullOrEmpty(cidPath))
            {
                return false;
            }
            string fileName = cidPath + @"\" + ConfigControl.CONFIG_FILENAME;
            if (File.Exists(fileName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 利用者情報が読み取られているか確認
        public bool IsReadConfigfile()
        {
            // Treats the configuration as loaded once any of the four slot names is non-null; an
            // empty-string name counts as loaded.
            if (data[0].name == null && data[1].name == null &&
                data[2].name == null && data[3].name == null)
            {
                return false;
            }
            return true;
        }

        // 解析用設定ファイルを読込
        public bool ReadConfigfile()
        {
            try
            {
                // Reads into a fresh instance, so a failed or throwing read leaves this object's
                // slots and settings untouched.
                UserConfig uConfig = new UserConfig(IsSDCard);
                if (ReadConfigfile(ref uConfig))
                {
                    // On success, the temporary's data array itself is taken over and each setting
                    // is copied.
                    data = uConfig.data;
                    SdCardFourUsers = uConfig.SdCardFourUsers;
                    AutoAnalysis = uConfig.AutoAnalysis;
                    SdRawDataDelete = uConfig.SdRawDataDelete;
                    SdRawDataDeleteOptVisible = uConfig.SdRawDataDeleteOptVisible;
                    SdResultDataStore = uConfig.SdResultDataStore;
                    SdResultDataStoreOptVisible = uConfig.SdResultDataStoreOptVisible;
                    AlertEnable = uConfig.AlertEnable;
                    WriteAlertEnable = uConfig.WriteAlertEnable;
                    WriteSdRawDataDeleteOptVisible = uConfig.WriteSdRawDataDeleteOptVisible;
                    WriteSdResultDataStoreOptVisible = uConfig.WriteSdResultDataStoreOptVisible;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        // 利用者情報、解析設定を取得（ファイルをUserConfigクラスで読み込み）
        public bool ReadConfigfile(ref UserConfig value)
        {
            try
            {
                // Uses cidPath, so the paths must already be set; any exception from ConfigFile is
                // swallowed and reported as false.
                ConfigFile conFile = new ConfigFile();
                string filePath = cidPath + @"\" + ConfigControl.CONFIG_FILENAME;
                if (conFile.ReadCfgFile(filePath, ref value))
                {
                    return true;
                }
            }
            catch
            {
                // ERROR
            }
            return false;
        }

        // 利用者情報をファイルと比較
        public bool CompareUserInConfigfile(UserConfig value)
        {
            // 利用者情報を比較
            for (int i = 0; i < MAX; i++)
            {
                // Compares name, pass, sex and birth for all MAX slots, whatever SdCardFourUsers
                // says; id and flg are not compared. String != is value equality, so two null
                // names match.
                if (data[i].name != value.data[i].name ||
                    data[i].pass != value.data[i].pass ||
                    data[i].sex != value.data[i].sex ||
                    data[i].birth != value.data[i].birth)
                {
                    return false;
                }
            }
            // スロット数を比較
            if (SdCardFourUsers != value.SdCardFourUsers)
            {
                return false;
            }
            return true;
        }
        // 解析設定情報をファイルと比較
        public bool CompareSettingInConfigfile(UserConfig value)
        {
            // Only these three settings count; AlertEnable and the visibility flags are ignored.
            if (SdRawDataDelete != value.SdRawDataDelete ||
                SdResultDataStore != value.SdResultDataStore ||
                AutoAnalysis != value.AutoAnalysis)
            {
                return false;
            }
            return true;
        }

        // 解析用ユーザ情報・設定を更新（指定したインデックスのユーザ情報）
        public bool Update(UserConfig value, int index)
        {
            // Takes slot index from value (the same UserData object, not a copy) and four
            // settings; the option-visible, Write and alert flags keep this instance's values, and
            // this instance is what gets written.
            try
            {
                // 指定したユーザ情報だけ更新
                data[index] = value.data[index];
                SdCardFourUsers = value.SdCardFourUsers;
                AutoAnalysis = value.AutoAnalysis;
                SdRawDataDelete = value.SdRawDataDelete;
                SdResultDataStore = value.SdResultDataStore;
                // スロット数・解析フォルダ数
                int createFolderLength = MAX;
                // With SdCardFourUsers false, only User1 is created; with true, User1 to User4.
                // Existing folders are left alone, and folders of other slots are not removed
                // here.
                if (!SdCardFourUsers)
                {   // スロット数・解析フォルダ数が"1"の場合は、#1分だけ作成する
                    createFolderLength = 1;
                }
                string path = string.Empty;
                // 解析用フォルダ（SDカード上の睡眠データコピー先）を作成
                for (int i = 0; i < createFolderLength; i++)
                {
                    path = cidPath + @"\" + GetUserFolderByIndex(i);
                    if (!Directory.Exists(path))
                    {
                        Common.DirCreateDirectory(path);
                    }
                }
                // 解析用設定ファイルを更新
                ConfigFile cfgFile = new ConfigFile();
                string filePath = cidPath + @"\" + ConfigControl.CONFIG_FILENAME;
                // Returns what WriteCfgFile reports; an exception from the folder work or the
                // write becomes false, possibly after some folders were already made.
                return cfgFile.WriteCfgFile(filePath, this);
            }
            catch
            {
            }
            return false;
        }

        // 解析用ユーザ情報・設定を更新（---）
        public bool Update(UserConfig value)
        {
            // Takes value's whole data array and every listed setting, then writes value itself to
            // the file rather than this instance.
            try
            {
                // ユーザ情報を更新
                data = value.data;
                SdCardFourUsers = value.SdCardFourUsers;
                AutoAnalysis = value.AutoAnalysis;
                SdRawDataDelete = value.SdRawDataDelete;
                SdResultDataStore = value.SdResultDataStore;
                AlertEnable = value.AlertEnable;
                SdRawDataDeleteOptVisible = value.SdRawDataDeleteOptVisible;
                SdResultDataStoreOptVisible = value.SdResultDataStoreOptVisible;
                WriteAlertEnable = value.WriteAlertEnable;
                WriteSdRawDataDeleteOptVisible = value.WriteSdRawDataDeleteOptVisible;
                WriteSdResultDataStoreOptVisible = value.WriteSdResultDataStoreOptVisible;
                // スロット数・解析フォルダ数
                int createFolderLength = MAX;
                // Same folder rule as Update(value, index): one folder unless SdCardFourUsers is
                // set.
                if (!SdCardFourUsers)
                {   // スロット数・解析フォルダ数が"1"の場合は、#1分だけ作成する
                    createFolderLength = 1;
                }
                string path = string.Empty;
                // 解析用フォルダ（SDカード上の睡眠データコピー先）を作成
                for (int i = 0; i < createFolderLength; i++)
                {
                    path = cidPath + @"\" + GetUserFolderByIndex(i);
                    if (!Directory.Exists(path))
                    {
                        Common.DirCreateDirectory(path);
                    }
                }

                ConfigFile cfgFile = new ConfigFile();
                string filePath = cidPath + @"\" + ConfigControl.CONFIG_FILENAME;
                return cfgFile.WriteCfgFile(filePath, value);
            }
            catch
            {
            }
            return false;
        }
        // 解析用ユーザ情報・設定を更新（---）
        public bool Update()
        {
            // Writes the current state as it stands, after making sure the user folders exist.
            try
            {
                // スロット数・解析フォルダ数
                int createFolderLength = MAX;
                if (!SdCardFourUsers)
                {   // スロット数・解析フォルダ数が"1"の場合は、#1分だけ作成する
                    createFolderLength = 1;
                }
                string path = string.Empty;
                // 解析用フォルダ（SDカード上の睡眠データコピー先）を作成
                for (int i = 0; i < createFolderLength; i++)
                {
                    path = cidPath + @"\" + GetUserFolderByIndex(i);
                    if (!Directory.Exists(path))
                    {
                        Common.DirCreateDirectory(path);
                    }
                }
                ConfigFile cfgFile = new ConfigFile();
                string filePath = cidPath + @"\" + ConfigControl.CONFIG_FILENAME;
                return cfgFile.WriteCfgFile(filePath, this);
            }
            catch
            {
            }
            return false;
        }

        // 生年月日＋性別で一致する利用者情報のリストを取得
        public ArrayList GetUserIdList(string sex, DateTime birth)
        {
            // 解析用設定ファイルがあるか確認（必須）
            ArrayList userArray = new ArrayList();
            // Without the configuration file, the result is an empty list, not null.
            if(!IsHaveConfigFile())
            {
                return userArray;
            }
            // 利用者情報を取得
            if (!IsReadConfigfile())
            {
                // Loads only when every name is still null; the read's result is not checked.
                ReadConfigfile();
            }
            // 利用者情報（4名分）から該当チェック
            for (int i = 0; i < MAX; i++)
            {
                // Matches on exact birth (date and time) and sex; the list holds each matching
                // slot's name, in slot order.
                if (data[i].birth.CompareTo(birth) == 0 &&
                    data[i].sex.CompareTo(sex) == 0)
                {
                    userArray.Add(data[i].name);
                }
            }
            return userArray;
        }

        // 利用者IDとパスワードで一致する利用者情報を取得
        public UserData ComparePassword(string user, string password)
        {
            UserData userData = null;
            int loopCnt = 1; // モード2利用者以外はチェックに使わない
            if (SdCardFourUsers)
            {
                loopCnt = MAX; // モード2利用者4名でチェック
            }
            // The first slot whose name and pass both match wins, using culture-sensitive
            // CompareTo. The returned object is the live slot, so changes to it change this
            // configuration; null means no match. Example: with SdCardFourUsers false, a user
            // stored only in slot 2 is never found.
            for (int i = 0; i < loopCnt; i++)
            {
                if (data[i].name != null && data[i].pass != null &&
                    data[i].name.CompareTo(user) == 0 &&
                    data[i].pass.CompareTo(password) == 0)
                {
                    userData = data[i];
                    break;
                }
            }
            return userData;
        }

        // 現在の利用者データを取得
        public UserData GetCurrentUserdata(int index)
        {
            // 最大4名からインデックスで指定したユーザ情報
            return data[index];
        }

        // 解析用フォルダを新規作成
        public bool CreateCIDFolder()
        {
            // Empty arguments fail the check below, so this call changes nothing and returns true.
            return CreateCIDFolder(string.Empty, string.Empty);
        }
        public bool CreateCIDFolder(string path, string cid)
        {
            try
            {
                // path || cid NULLは、作成済みの状態
                if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(cid))
                {
                    CID = cid;
                    cidPath = path + cid;
                    errPath = cidPath + @"\error";
                    analyzedPath = cidPath + @"\analyzed";
                    // An exception, for example from Remove when path is shorter than
                    // ConfigControl.PATH_INFO, yields false, after CID, cidPath, errPath and
                    // analyzedPath were already changed.
                    datPath = path.Remove(path.Length - ConfigControl.PATH_INFO.Length);
                    // フォルダ作成は、解析ファイルの読込と書込時に行う
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 解析用フォルダ名の変更
        public bool RenameCIDFolder(string cidInSD)
        {
            // CID and cidPath must be set before this is called. When the names already match,
            // nothing is touched; otherwise the target is cidPath with the old CID text replaced
            // by the new one.
            if (CID.CompareTo(cidInSD) != 0)
            {
                string cidPathTo = cidPath.Replace(CID, cidInSD);
                try
                {
                    // If a folder with the new name already exists, it is adopted as is: no move
                    // happens, and the old folder stays where it was.
                    if (!Directory.Exists(cidPathTo))
                    {
                        // フォルダ名変更
                        Directory.Move(cidPath, cidPathTo);
                    }
                    CID = cidInSD;
                    cidPath = cidPathTo;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        // インデックスによりユーザ名取得
        public string GetUserNameByIndex(int index)
        {
            // A null slot gives the empty string, but a slot whose name is null gives null.
            if (data[index] != null)
            {
                return data[index].name;
            }
            return string.Empty;
        }

        // インデックスにより解析用フォルダ名を取得
        public string GetUserFolderByIndex(int index)
        {
            string folderName = string.Empty;
            // Index 0 to 3 maps to User1 to User4. An index outside data throws at data[index]
            // before the switch; a null slot gives the empty string, and callers append that to
            // cidPath, so their path ends in a bare backslash.
            if (data[index] != null)
            {
                switch (index)
                {
                    case 0:
                        folderName = "User1";
                        break;
                    case 1:
                        folderName = "User2";
                        break;
                    case 2:
                        folderName = "User3";
                        break;
                    case 3:
                        folderName = "User4";
                        break;
                    default:
                        break;
                }
            }
            return folderName;
        }

        // 解析用フォルダ配下に睡眠データ(*.*.spd or *.*.spp)が存在するか確認
        public bool IsHaveSpdFile()
        {
            string destPath;
            // All four folders are scanned whatever SdCardFourUsers says, and the first hit ends
            // the search.
            for (int index = 0; index < MAX; index++) // #1～#4利用者分
            {
                destPath = cidPath + @"\" + GetUserFolderByIndex(index);
                if (Directory.Exists(destPath))
                {
                    foreach (string fileName in Directory.GetFiles(destPath))
                    {
                        FileInfo info = new FileInfo(fileName);
                        string name = info.Name;
                        // Path.GetExtension returns only the last extension with its dot, so for a
                        // name a.b.c only .c is compared.
                        if (Path.GetExtension(name).CompareTo(Sleep.SLEEPDATA_EXP) == 0 || Path.GetExtension(name).CompareTo(Sleep.SLEEPDATA_EXPS) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        // 解析用フォルダ配下の睡眠データ(*.*.spd or spp)をハッシュ一覧に登録
        public bool GetSpdFile(int index)
        {
            // Keys are the raw file names.
            return GetSpdFile(index, false);
        }
        public bool GetSpdFile(int index, bool format)
        {
            // Cleared first, so the table only holds the files of the slot index last passed.
            htSpdFile.Clear();
            string destPath = cidPath + @"\" + GetUserFolderByIndex(index);
            if (Directory.Exists(destPath))
            {
                foreach (string fileName in Directory.GetFiles(destPath))
                {
                    FileInfo info = new FileInfo(fileName);
                    string path = info.FullName;
                    string name = info.Name;
                    if (Path.GetExtension(name).CompareTo(Sleep.SLEEPDATA_EXP) == 0)
                    {
                        if (format)
                        {
                            // With format set, the key is the name as rewritten by
                            // Common.FormatStdfileName2; the value is always the full local path.
                            // Hashtable.Add throws on a duplicate key, and this method does not
                            // catch it.
                            Common.FormatStdfileName2(info.Name, ref name);
                            htSpdFile.Add(name, path);
                        }
                        else
                        {
                            htSpdFile.Add(name, path);
                        }
                    }
                    else if(Path.GetExtension(name).CompareTo(Sleep.SLEEPDATA_EXPS) == 0)
                    {
                        if (format)
                        {
                            Common.FormatStdfileName2(info.Name, ref name);
                            htSpdFile.Add(name, path);
                        }
                        else
                        {
                            htSpdFile.Add(name, path);
                        }
                    }
                }
            }
            // Returns true even when the folder is missing; htSpdFile is then left empty.
            return true;
        }
        // 解析用フォルダ配下のspd一覧とSDカード配下のspd一覧を比較
        public int CompareSpdFile(Hashtable ht, bool isSdCard)
        {
            // Relies on GetSpdFile having filled htSpdFile for the same slot, with keys in the
            // same form as ht. Entries missing locally are always added; with isSdCard every entry
            // is added, so the count equals ht.Count. Example: ht holds A, B, C and htSpdFile
            // holds A and B, which gives 1 with isSdCard false and 3 with true.
            htNoExistFile.Clear();
            foreach (DictionaryEntry fileName in ht)
            {
                if (!htSpdFile.ContainsKey(fileName.Key))
                {
                    htNoExistFile.Add(fileName.Key, fileName.Value);
                }
                else
                {
                    if (isSdCard)
                    {
                        htNoExistFile.Add(fileName.Key, fileName.Value);
                    }
                }
            }
            return htNoExistFile.Count;
        }
        // 睡眠データをSDカードから自動コピー（同期）
        public bool SpdDataSynchronous(int index)
        {
            // Nothing to copy counts as success. CompareSpdFile must run first, since this copies
            // exactly what it left in htNoExistFile.
            if (htNoExistFile.Count == 0)
            {
                return true;
            }
            // Each file is copied under its key as the destination name, overwriting any local
            // copy.
            string destFilePath = cidPath + @"\" + GetUserFolderByIndex(index) + @"\";
            try
            {
                if (!Directory.Exists(destFilePath))
                {
                    Common.DirCreateDirectory(destFilePath);
                }
                foreach (DictionaryEntry file in htNoExistFile)
                {
                    string key = file.Key.ToString();
                    Common.FileCopy(file.Value.ToString(), destFilePath + key, true);
                    string tmpKey = file.Key.ToString();
                    string tmpVal = file.Value.ToString();
                    // Companion files are found by swapping the sleep-extension text for .memo,
                    // and below for .chk, in both key and source path; each is copied only if it
                    // exists beside the source.
                    if (key.Contains(Sleep.SLEEPDATA_EXP))
                    {
                        tmpKey = tmpKey.Replace(Sleep.SLEEPDATA_EXP, ".memo");
                        tmpVal = tmpVal.Replace(Sleep.SLEEPDATA_EXP, ".memo");
                    }
                    else if (key.Contains(Sleep.SLEEPDATA_EXPS))
                    {
                        tmpKey = tmpKey.Replace(Sleep.SLEEPDATA_EXPS, ".memo");
                        tmpVal = tmpVal.Replace(Sleep.SLEEPDATA_EXPS, ".memo");
                    }
                    if (File.Exists(tmpVal))
                    {
                        Common.FileCopy(tmpVal, destFilePath + tmpKey, true);
                    }
                    tmpKey = file.Key.ToString();
                    tmpVal = file.Value.ToString();
                    if (key.Contains(Sleep.SLEEPDATA_EXP))
                    {
                        tmpKey = tmpKey.Replace(Sleep.SLEEPDATA_EXP, ".chk");
                        tmpVal = tmpVal.Replace(Sleep.SLEEPDATA_EXP, ".chk");
                    }
                    else if (key.Contains(Sleep.SLEEPDATA_EXPS))
                    {
                        tmpKey = tmpKey.Replace(Sleep.SLEEPDATA_EXPS, ".chk");
                        tmpVal = tmpVal.Replace(Sleep.SLEEPDATA_EXPS, ".chk");
                    }
                    if (File.Exists(tmpVal))
                    {
                        Common.FileCopy(tmpVal, destFilePath + tmpKey, true);
                    }
                }
            }
            catch
            {
                // An exception stops the loop and returns false; files already copied stay in
                // place.
                return false;
            }
            return true;
        }

        // 解析前の睡眠データ(dat)がSDカード上に存在するか確認
        public int IsHaveNoAnalysisFile(int index)
        {
            // Rebuilds htDatFile from the .dat files directly in datPath, not from subfolders. The
            // key is the name set by IsSL503datFile or IsSL501datFile, and the value is the full
            // path. Returns the count found, or 0 when datPath does not exist; a duplicate key
            // makes Add throw.
            htDatFile.Clear();
            // SDカード上の睡眠データ(dat)がセットされている想定
            if (Directory.Exists(datPath)) // datPath)c:\\ or d:\\
            {
                foreach (string fileName in Directory.GetFiles(datPath)) // 直下の全てのファイル
                {
                    FileInfo info = new FileInfo(fileName);
                    string file = info.Name;
                    string path = info.FullName;
                    if (Path.GetExtension(file).CompareTo(".dat") == 0)
                    {
                        string tmpFile = string.Empty;
                        if (Common.IsSL503datFile(file, ref tmpFile) || Common.IsSL501datFile(file, ref tmpFile))
                        {
                            htDatFile.Add(tmpFile, path);
                        }
                    }
                }
            }
            return htDatFile.Count;
        }

        // SDカード上の睡眠データフォルダパス（表示用）
        public string GetSleepFilePath(int index)
        {
            // Only builds the string; the folder need not exist.
            return cidPath + @"\" + GetUserFolderByIndex(index);
        }

        // 解析エラーの睡眠データをErrorへ移動（エラー詳細リンク先）
        public bool MoveErrDatFile(int index)
        {
            string destFilePath = string.Empty;
            // Each htErrDatFile value is a source path, and its file keeps its own name under
            // errPath\UserN\.
            destFilePath = errPath + @"\" + GetUserFolderByIndex(index) + @"\";
            if (!Directory.Exists(destFilePath))
            {
                if (!Common.DirCreateDirectory(destFilePath))
                {
                    return false;
                }
            }
            string fileName = string.Empty;
            string srcFilePath = string.Empty;
            foreach (DictionaryEntry file in htErrDatFile) // エラー睡眠データファイル分
            {
                fileName = Path.GetFileName(file.Value.ToString());
                srcFilePath = file.Value.ToString();
                // The copy comes before the delete, so a failed copy never loses the source. On
                // any failure the method returns at once without clearing htErrDatFile, so entries
                // already moved stay listed.
                try
                {
                    Common.ChangeFileAttributes(srcFilePath);
                    if (!Common.FileCopy(srcFilePath, destFilePath + fileName, true))
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
                if (!Common.FileDelete(srcFilePath))
                {
                    return false;
                }
            }
            // Cleared only after every file was copied and deleted.
            htErrDatFile.Clear();
            return true;
        }

        // 睡眠データファイルを解析済みフォルダへ移動
        public bool MoveAnalyzedDatFile(int index, string currentPath)
        {
            string tmp = string.Empty;
            // Moves one file into analyzedPath\UserN\ by copy, then delete.
            tmp = analyzedPath + @"\" + GetUserFolderByIndex(index) + @"\";
            if (!Directory.Exists(tmp))
            {
                if (!Common.DirCreateDirectory(tmp))
                {
                    return false;
                }
            }
            try
            {
                string tmpfileName = Path.GetFileName(currentPath);
                Common.ChangeFileAttributes(currentPath);
                if (!Common.FileCopy(currentPath, tmp + tmpfileName, true))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            // The delete result is not checked, so true is returned once the copy succeeded, even
            // if the source remains.
            Common.FileDelete(currentPath);
            return true;
        }

        // SDカード配下の睡眠データファイル(spd)を解析用フォルダへコピー（SDカードのデータ削除有）
        public bool CopySpdFile(int index, string sourceFile)
        {
            string fileName = string.Empty;
            try
            {
                fileName = Path.GetFileName(sourceFile);
                string destFile = cidPath + "\\" + GetUserFolderByIndex(index) + "\\" + fileName;
                // FileCopy's return value is ignored, so false comes only from an exception.
                Common.FileCopy(sourceFile, destFile, true);
            }
            catch
            {
                return false;
            }
            return true;
        }

        // WXユーザIDでSDカードの睡眠データ配下のフォルダを削除
        public bool DeleteConfigAndSpdFile()
        {
            // Removes the whole CID folder, with its configuration file and user folders; returns
            // true even when nothing existed.
            if (Directory.Exists(cidPath))
            {
                Common.DeleteDirectory(cidPath);
            }
            return true;
        }

        public void Clear()
        {
            // Resets only the slots, each to an empty UserData keeping its index as id; settings,
            // paths and hashtables are untouched.
            data = new UserData[MAX]; // UserDataコンストラクタ
            for (int i = 0; i < MAX; i++)
            {
                data[i] = new UserData();
                data[i].id = i;
            }
        }

        public bool IsExistSameName(string username)
        {
            // A null or empty name never counts as taken.
            if (string.IsNullOrEmpty(username))
            {
                return false;
            }
            for (int i = 0; i < MAX; i++)
            {
                if (data[i].name != null)
                {
                    // string.Compare with ignoreCase true, so names that differ only by case count
                    // as the same; all MAX slots are checked.
                    if (string.Compare(data[i].name, username, true) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool Exist()
        {
            // Also false when cidPath was never set, since Directory.Exists returns false for null
            // or empty paths.
            return Directory.Exists(cidPath);
        }

        public bool IsExistUserInfo()
        {
            // Same file test as IsHaveConfigFile, plus a check that the folder itself exists.
            if (Directory.Exists(cidPath) &&
                File.Exists(cidPath + @"\" + ConfigControl.CONFIG_FILENAME))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

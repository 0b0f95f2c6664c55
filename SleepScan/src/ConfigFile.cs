/*
 * Saves user and option settings as a text file of `Key = Value;` lines and loads them back into a
 * UserConfig. ReadCfgFile reads every non-blank line first, then splits each line at its first
 * '=', strips quotes and the trailing semicolon with TrimValue, and copies known keys onto fields.
 * Yes/No values go through StringToBool and passwords through DecodePassword. WriteCfgFile builds
 * the whole line list in the same format with BoolToString and EncodePassword before it opens the
 * file. The Write* flags set on read decide which optional keys are written back.
 */
using System;
using System.Collections;
using System.IO;

namespace SleepScan.Conf
{
    // Configure構造体
    // ユーザデータ管理構造体
    struct UserData
    {
        public string name;    // データID
        public string pass;    // パスワード
        public string sex;     // 性別
        /// <summary>
        /// An unset birth keeps the struct default, which is the date 1/1/1; EncodePassword treats
        /// that date as "no birth entered".
        /// </summary>
        public DateTime birth; // 生年月日
    }

    // 各オプション設定構造体
    struct UserConfig
    {
        /// <summary>
        /// Both methods index entries 0 to 3, so this array needs at least four entries whenever
        /// User2 to User4 keys are read or four-user mode is written.
        /// </summary>
        public UserData[] data;                       // UserData構造体
        public bool SdCardFourUsers;                  // 保存先 4ユーザ登録有無
        public bool AutoAnalysis;                     // 自動解析確認有無
        public bool SdRawDataDelete;                  // 解析後、計測データ削除有無
        public bool SdResultDataStore;                // 解析後、解析結果データ保存有無
        /// <summary>
        /// ReadCfgFile sets this to true when the key's value is neither Yes nor No.
        /// </summary>
        public bool SdRawDataDeleteOptVisible;        // 計測データ削除：オプション画面表示有無
        public bool SdResultDataStoreOptVisible;      // 解析結果データ保存：オプション画面表示有無

        /// <summary>
        /// ReadCfgFile sets this to true only when a valid Yes/No was read for the matching key;
        /// WriteCfgFile writes that key only when this is true, so a key that was absent or invalid
        /// stays out of the rewritten file.
        /// </summary>
        public bool WriteSdRawDataDeleteOptVisible;   // 計測データ削除：オプション画面表示有無保存制御
        public bool WriteSdResultDataStoreOptVisible; // 解析結果データ保存：オプション画面表示有無保存制御
        /// <summary>
        /// ReadCfgFile sets this to false when the key's value is neither Yes nor No.
        /// </summary>
        public bool AlertEnable;                      // 警告灯動作設定
        public bool WriteAlertEnable;                 // 警告灯動作設定保存制御
    }
}

namespace SleepScan
{


    /// <summary>
    /// コンフィグファイルの読込み・書込み
    /// </summary>
    class ConfigFile
    {
        /// <summary>
        /// コンフィグファイルを読込む
        /// </summary>
        /// <param name="cfgpath">ファイルパス</param>
        /// <param name="usercfg">UserConfigName</param>
        /// <returns>true – 読込み成功</returns>
        public bool ReadCfgFile (string cfgpath, ref UserConfig usercfg)
        {
            // Returns false without touching usercfg for a null, empty or missing path; exceptions
            // from opening or parsing propagate to the caller.
            if (string.IsNullOrEmpty (cfgpath) || !File.Exists (cfgpath)) { return false; }

            StreamReader readfile = new StreamReader (cfgpath);

            string line = string.Empty;
            ArrayList strlist = new ArrayList ();

            // line starts as Empty so the loop is entered, and it ends when ReadLine returns null
            // at end of file; the file is closed before any parsing starts.
            while (line != null) {
                line = readfile.ReadLine ();
                if (line != null && !line.Equals ("")) { strlist.Add (line); }
            }

            readfile.Close ();

            string[] linesep;
            string key;
            string value;
            int pos;
            bool val;

            foreach (string str in strlist) {
                // Example: `Birth User1 = "2000/01/02";` splits into two parts; the key becomes
                // `Birth User1` and the value becomes `2000/01/02`. A line with no '=' yields one
                // part and is ignored.
                linesep = str.Split ("=".ToCharArray ());
                if (linesep.Length >= 2) {
                    value = string.Empty;
                    key   = TrimValue (linesep[0]);
                    // When the value itself contains '=', the value is cut after the first '=' of
                    // the whole line: `Password User1 = "ab=cd";` gives `ab=cd`.
                    if (linesep.Length > 2) {
                        pos = str.IndexOf ("=");
                        value = TrimValue (str.Substring (pos + 1));
                    }
                    else {
                        value = TrimValue (linesep[1]);
                    }

                    // Reset for each line, so an unparseable Yes/No value stores false for the
                    // plain boolean keys.
                    val = false;

                    // Keys match exactly and case-sensitively; unknown keys are skipped, and a
                    // repeated key overwrites the earlier value.
                    switch (key) {
                        case "SD Card Four Users":
                            StringToBool (value, out val);
                            usercfg.SdCardFourUsers = val;
                            break;
                        case "Auto Analysis":
                            StringToBool (value, out val);
                            usercfg.AutoAnalysis = val;
                            break;
                        case "SD Raw Data Delete":
                            StringToBool (value, out val);
                            usercfg.SdRawDataDelete = val;
                            break;
                        case "SD Raw Data Delete Option Visible":
                            // A valid value is stored and marked for writing back. An invalid
                            // value leaves the option visible but unmarked, so WriteCfgFile drops
                            // the key.
                            if (StringToBool (value, out val)) {
                                usercfg.SdRawDataDeleteOptVisible = val;
                                usercfg.WriteSdRawDataDeleteOptVisible = true;
                            }
                            else {
                                usercfg.SdRawDataDeleteOptVisible = true;
                                usercfg.WriteSdRawDataDeleteOptVisible = false;
                            }
                            break;
                        case "SD Result Data Store":
                            StringToBool (value, out val);
                            usercfg.SdResultDataStore = val;
                            break;
                        case "SD Result Data Store Option Visible":
                            if (StringToBool (value, out val)) {
                                usercfg.SdResultDataStoreOptVisible = val;
                                usercfg.WriteSdResultDataStoreOptVisible = true;
                            }
                            else {
                                usercfg.SdResultDataStoreOptVisible = true;
                                usercfg.WriteSdResultDataStoreOptVisible = false;
                            }
                            break;
                        case "Alert Enable":
                            // Unlike the visibility options, an invalid value here turns the alert
                            // off as well as dropping the key on write.
                            if (StringToBool (value, out val)) {
                                usercfg.AlertEnable = val;
                                usercfg.WriteAlertEnable = true;
                            }
                            else {
                                usercfg.AlertEnable = false;
                                usercfg.WriteAlertEnable = false;
                            }
                            break;

                        case "User1 ID":
                            // IDs and sexes are stored as the trimmed text, with the surrounding
                            // quotes removed.
                            usercfg.data[0].name = value;
                            break;
                        case "User2 ID":
                            usercfg.data[1].name = value;
                            break;
                        case "User3 ID":
                            usercfg.data[2].name = value;
                            break;
                        case "User4 ID":
                            usercfg.data[3].name = value;
                            break;
                        case "Password User1":
                            // DecodePassword turns the empty-password literal back into an empty
                            // string.
                            usercfg.data[0].pass = DecodePassword (value);
                            break;
                        case "Password User2":
                            usercfg.data[1].pass = DecodePassword (value);
                            break;
                        case "Password User3":
                            usercfg.data[2].pass = DecodePassword (value);
                            break;
                        case "Password User4":
                            usercfg.data[3].pass = DecodePassword (value);
                            break;
                        case "Sex User1":
                            usercfg.data[0].sex = value;
                            break;
                        case "Sex User2":
                            usercfg.data[1].sex = value;
                            break;
                        case "Sex User3":
                            usercfg.data[2].sex = value;
                            break;
                        case "Sex User4":
                            usercfg.data[3].sex = value;
                            break;
                        case "Birth User1":
                            // Convert.ToDateTime parses with the current culture, matching the
                            // ToShortDateString output that WriteCfgFile produces on the same
                            // culture.
                            usercfg.data[0].birth = Convert.ToDateTime (value);
                            break;
                        case "Birth User2":
                            usercfg.data[1].birth = Convert.ToDateTime (value);
                            break;
                        case "Birth User3":
                            usercfg.data[2].birth = Convert.ToDateTime (value);
                            break;
                        case "Birth User4":
                            usercfg.data[3].birth = Convert.ToDateTime (value);
                            break;
                    }
                }
            }

            // Returns true even when no line matched a known key.
            return true;
        }

        /// <summary>
        /// コンフィグファイルを書き込む
        /// </summary>
        /// <param name="cfgfilename">ファイルパス</param>
        /// <param name="usercfg">UserConfigName</param>
        /// <returns>true – 書込み成功</returns>
        public bool WriteCfgFile (string cfgfilename, UserConfig usercfg)
        {
            // Only a null or empty name is rejected; the file does not need to exist yet.
            if (string.IsNullOrEmpty (cfgfilename)) { return false; }

            // The containing directory is created first when it does not exist.
            string dirpath = Path.GetDirectoryName (cfgfilename);

            if (!Directory.Exists (dirpath)) { Common.DirCreateDirectory (dirpath); }

            ArrayList strlist = new ArrayList ();
            string str = string.Empty;
            // The try covers only the building of lines, such as array indexing and
            // EncodePassword, so a failure there returns false before the file is opened.
            try {
                str = "SD Card Four Users = " + BoolToString (usercfg.SdCardFourUsers) + ";";
                strlist.Add (str);
                str = "User1 ID = \"" + usercfg.data[0].name + "\";";
                strlist.Add (str);
                str = "Password User1 = " + "\"" + EncodePassword (usercfg.data[0]) + "\"" + ";";
                strlist.Add (str);
                str = "Sex User1 = " + "\"" + usercfg.data[0].sex + "\"" + ";";
                strlist.Add (str);
                str = "Birth User1 = " + "\"" + usercfg.data[0].birth.ToShortDateString () + "\"" + ";";
                strlist.Add (str);

                // Users 2 to 4 are written only in four-user mode; otherwise their keys are left
                // out, and a later read leaves those entries as the caller set them.
                if (usercfg.SdCardFourUsers) {
                    str = "User2 ID = \"" + usercfg.data[1].name + "\";";
                    strlist.Add (str);
                    str = "Password User2 = " + "\"" + EncodePassword (usercfg.data[1]) + "\"" + ";";
                    strlist.Add (str);
                    str = "Sex User2 = " + "\"" + usercfg.data[1].sex + "\"" + ";";
                    strlist.Add (str);
                    str = "Birth User2 = " + "\"" + usercfg.data[1].birth.ToShortDateString () + "\"" + ";";
                    strlist.Add (str);

                    str = "User3 ID = \"" + usercfg.data[2].name + "\";";
                    strlist.Add (str);
                    str = "Password User3 = " + "\"" + EncodePassword (usercfg.data[2]) + "\"" + ";";
                    strlist.Add (str);
                    str = "Sex User3 = " + "\"" + usercfg.data[2].sex + "\"" + ";";
                    strlist.Add (str);
                    str = "Birth User3 = " + "\"" + usercfg.data[2].birth.ToShortDateString () + "\"" + ";";
                    strlist.Add (str);

                    str = "User4 ID = \"" + usercfg.data[3].name + "\";";
                    strlist.Add (str);
                    str = "Password User4 = " + "\"" + EncodePassword (usercfg.data[3]) + "\"" + ";";
                    strlist.Add (str);
                    str = "Sex User4 = " + "\"" + usercfg.data[3].sex + "\"" + ";";
                    strlist.Add (str);
                    str = "Birth User4 = " + "\"" + usercfg.data[3].birth.ToShortDateString () + "\"" + ";";
                    strlist.Add (str);
                }

                // The order of keys does not matter to ReadCfgFile, which matches each line by its
                // key alone.
                str = "Auto Analysis = " + BoolToString (usercfg.AutoAnalysis) + ";";
                strlist.Add (str);
                str = "SD Raw Data Delete = " + BoolToString (usercfg.SdRawDataDelete) + ";";
                strlist.Add (str);
                str = "SD Result Data Store = " + BoolToString (usercfg.SdResultDataStore) + ";";
                strlist.Add (str);

                // These three optional keys appear only when their Write* flag is set, normally by
                // an earlier ReadCfgFile that found a valid value.
                if (usercfg.WriteSdRawDataDeleteOptVisible) {
                    str = "SD Raw Data Delete Option Visible = " + BoolToString (usercfg.SdRawDataDeleteOptVisible) + ";";
                    strlist.Add (str);
                }
                if (usercfg.WriteSdResultDataStoreOptVisible) {
                    str = "SD Result Data Store Option Visible = " + BoolToString (usercfg.SdResultDataStoreOptVisible) + ";";
                    strlist.Add (str);
                }
                if (usercfg.WriteAlertEnable) {
                    str = "Alert Enable = " + BoolToString (usercfg.AlertEnable) + ";";
                    strlist.Add (str);
                }
            }
            catch {
                return false;
            }

            // Called before the stream is opened on the path.
            Common.ChangeFileAttributes (cfgfilename);

            // FileMode.Create replaces any existing file with the new lines.
            FileStream fs = new FileStream (cfgfilename, FileMode.Create);
            StreamWriter sw = new StreamWriter (fs);

            foreach(string item in strlist) {
                sw.WriteLine (item);
            }

            // The writer is flushed and closed before the stream is closed, so buffered lines
            // reach the file.
            sw.Flush ();
            sw.Close ();
            fs.Close ();

            return true;
        }

        /// <summary>
        /// 文字列を状況に応じてYes/Noに変換
        /// </summary>
        /// <param name="value">true-Yes/false-No</param>
        /// <returns>YesまたはNo</returns>
        private string BoolToString (bool value)
        { return value ? "Yes" : "No"; }

        /// <summary>
        /// Yes/Noを状況に応じて文字列に変換
        /// </summary>
        /// <param name="value">変換前文字列</param>
        /// <param name="retvalue">変換後文字列</param>
        /// <returns>true-変換成功</returns>
        private bool StringToBool (string value, out bool retvalue)
        {
            // The out value must be set on every path; it stays false when the text is neither Yes
            // nor No.
            retvalue = false;

            // The comparison ignores case, so "yes" and "YES" give true, while "Y" or an empty
            // string make the method return false.
            if (string.Compare (value, "Yes", true) == 0) {
                retvalue = true;
            }
            else if (string.Compare (value, "No", true) == 0) {
                retvalue = false;
            }
            else {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列の前後にあるダブル・クウォートを削除
        /// </summary>
        /// <param name="strvalue">変換前文字列</param>
        /// <returns>変換後文字列</returns>
        private string TrimValue (string strvalue)
        {
            // Trailing whitespace comes off first, then semicolons, then quotes; at the front
            // whitespace comes off before quotes. Example: ` "abc";` becomes `abc`.
            string retvalue = strvalue;

            retvalue = retvalue.TrimEnd ();
            retvalue = retvalue.TrimEnd (';');
            retvalue = retvalue.TrimEnd ('"');
            retvalue = retvalue.TrimStart ();
            retvalue = retvalue.TrimStart ('"');

            return retvalue;
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="user">UserData構造体</param>
        private string EncodePassword (UserData user)
        {
          	string strValue = user.pass;

            // When a user has a name, a sex and a birth date but no password, a fixed literal is
            // encrypted instead of the empty password.
            if (!string.IsNullOrEmpty (user.name) && 
                !string.IsNullOrEmpty (user.sex) &&
                user.birth.CompareTo (new DateTime (1, 1, 1)) != 0 &&
                string.IsNullOrEmpty (user.pass)) {
                strValue = "braravia!#$%&'()=";
            }

            // The chosen text, either the password or the literal, is passed to Des.Encrypt, and
            // its result is written between quotes.
            return Des.Encrypt (strValue);
        }

        /// <summary>
        /// 復号化
        /// </summary>
        /// <param name="pwd">パスワード</param>
        /// <returns>復号化した値を返します</returns>
        private string DecodePassword (string pwd)
        {
            string retpwd = Des.Decrypt (pwd);

            // A decrypted value equal to the literal from EncodePassword maps back to an empty
            // password, so an empty password survives a write and read.
            if (retpwd.CompareTo ("braravia!#$%&'()=") == 0) {
                retpwd = string.Empty;
            }

            return retpwd;
        }
    }
}

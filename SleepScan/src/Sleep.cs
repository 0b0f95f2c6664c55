using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SleepScan
{
    /// <summary>
    /// Record filled only by Sleep.ReadSleepData; a record that reaches callers always has A01, A02
    /// and stage set from the file.
    /// </summary>
    class SleepData 
    {
        //A01（not null）A02（not null）
        public DateTime A01 { get; set; }       //測定開始 
        public DateTime A02 { get; set; }       //測定終了 
        /// <summary>
        /// Falls back to A01 when the file has no A03 line.
        /// </summary>
        public DateTime A03 { get; set; }       //解析開始（就床）
        /// <summary>
        /// Falls back to A02 when the file has no A04 line.
        /// </summary>
        public DateTime A04 { get; set; }       //解析終了（起床）

        public double C01 { get; set; }         // 体動数
        public double C02 { get; set; }         // 総入眠潜時
        public double C03 { get; set; }         // 総睡眠時間
        public double C04 { get; set; }         // 総就寝時間
        /// <summary>
        /// Parsed with int.Parse, so a fractional value such as "85.5" throws and the whole file is
        /// discarded.
        /// </summary>
        public int C05 { get; set; }            // 睡眠効率
        public double C08 { get; set; }         // 総覚醒数
        public double C09 { get; set; }         // ２分以上の覚醒数
        public double C10 { get; set; }
        public double C11 { get; set; }         // 深睡眠潜時
        public double D01 { get; set; }         // 中途覚醒時間
        public double D02 { get; set; }         // 中途覚醒率
        public double D03 { get; set; }         // レム睡眠時間
        public double D04 { get; set; }         // レム睡眠率
        public double D05 { get; set; }         // 浅睡眠時間
        public double D06 { get; set; }         // 浅睡眠率
        public double D07 { get; set; }         // 深睡眠時間
        public double D08 { get; set; }         // 深睡眠率

        public double E01 { get; set; }         // 体動値

        /// <summary>
        /// Integer field; a non-integer value in the file rejects the file, as with C05.
        /// </summary>
        public int E02 { get; set; }            // 睡眠タイプ

        public double E03 { get; set; }         // 深睡眠評価
        public double E04 { get; set; }         // リズム評価
        public double E05 { get; set; }         // 睡眠時間評価
        public double E06 { get; set; }         // 目覚め評価

        public double F01 { get; set; }         // 睡眠周期

        public int G01 { get; set; }            // アドバイスコード１
        public int G02 { get; set; }            // アドバイスコード２
        public int G03 { get; set; }            // アドバイスコード３

        public string chkDEB { get; set; }      // 解析参考指標

        // 解析結果
        public int B01 { get; set; }            // 睡眠点数
        public string B05 { get; set; }         // 睡眠タイプ
        public string B06 { get; set; }         // 総睡眠時間
        public string B07 { get; set; }         // 深睡眠日数
        public string B08 { get; set; }         // 入眠潜時
        public string B09 { get; set; }         // 身体可動化時間
        public string B10 { get; set; }         // 体動頻度

        //測定日
        public DateTime sokutei_hiduke { get; set; }

        //快眠アドバイス
        public string[] adviceTitle { get; set; }
        /// <summary>
        /// Both advice arrays are set by the loader to three empty strings each.
        /// </summary>
        public string[] adviceNote { get; set; }

        //ステージ（1エポック30秒毎に１文字 1:深睡眠 2:浅睡眠 3:レム 4:覚醒）
        public string stage { get; set; }
        /// <summary>
        /// Copied from stage.Length after loading, so it counts stage characters.
        /// </summary>
        public int stage_len { get; set; }
        //未計測（'1'＝計測なし）
        public string unexist { get; set; }

        //メモ
        public string memo { get; set; }

        //チェックボックスの状態
        //病気＝８、　昼寝＝４、　運動＝２、　飲酒＝１
        //チェックしてない状態で「０」
        public int chkStatus { get; set; }      

        //ファイル情報
        public string folder { get; set; }      // フォルダ
        public string file_name { get; set; }   // ファイル名
        /// <summary>
        /// Built as folder plus a backslash plus file_name; the .memo and .chk paths are derived
        /// from it.
        /// </summary>
        public string file_path { get; set; }   // ファイルパス
        /// <summary>
        /// Holds the full raw text as read, including comment and unknown lines.
        /// </summary>
        public string src { get; set; }         // ファイルの内容

    }

    class Sleep
    {
        /// <summary>
        /// Load accepts only files whose extension matches one of these two values exactly.
        /// </summary>
        public const string SLEEPDATA_EXP = ".spd";
        public const string SLEEPDATA_EXPS = ".spp";

        private const string DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";

        public DateTime preview_process { get; set; }
        /// <summary>
        /// Load refills this list in place rather than assigning a new one.
        /// </summary>
        public List<SleepData> sleep_data { get; set; }

        public Sleep()
        {
            // Created here so callers can read an empty list before Load runs.
            sleep_data = new List<SleepData>();
        }

        /// <summary>
        /// 利用者の睡眠データ(*.spd, *.spp)を読み込む（測定開始の古い順）
        /// </summary>
        /// <param name="userIndex">利用者Index</param>
        public void Load(int userIndex)
        {
            // Results are gathered in a local list so sleep_data changes only after the whole scan
            // and sort are done.
            List<SleepData> list = new List<SleepData>();
            string folder = ConfigControl.GetSleepFilePathInPC(userIndex);

            // A missing folder gives an empty list, and sleep_data is still cleared below.
            if (Directory.Exists(folder))
            {
                foreach (string fileName in Directory.GetFiles(folder))
                {
                    FileInfo info = new FileInfo(fileName);
                    string name = info.Name;
                    string ext = Path.GetExtension(name);
                    if (ext.CompareTo(SLEEPDATA_EXP) != 0 && ext.CompareTo(SLEEPDATA_EXPS) != 0)
                    {
                        continue;
                    }

                    // Null means the file could not be read or parsed, or lacked A01, A02 or
                    // STAGE; such files are skipped without error.
                    SleepData data = ReadSleepData(folder, name);
                    if (data != null)
                    {
                        list.Add(data);
                    }
                }
            }

            // Orders by A01 ascending; ties are broken by ordinal file name, so "a.spd" sorts
            // before "b.spd" when both start at the same moment.
            list.Sort((a, b) => a.A01 != b.A01 ? a.A01.CompareTo(b.A01) : string.CompareOrdinal(a.file_name, b.file_name));

            // Clear plus AddRange keeps the same list instance, so code holding a reference to
            // sleep_data sees the new records.
            sleep_data.Clear();
            sleep_data.AddRange(list);
        }

        /// <summary>
        /// メモを保存する
        /// </summary>
        /// <param name="path">睡眠データのファイルパス</param>
        /// <param name="text">メモ</param>
        public void SaveMemo(string path, string text)
        {
            // Overwrites any existing memo; for "x.spd" it writes "x.memo" in the same folder.
            File.WriteAllText(GetSubFilePath(path, ".memo"), text, Encoding.UTF8);
        }

        /// <summary>
        /// チェックボックスの状態を保存する
        /// </summary>
        /// <param name="path">睡眠データのファイルパス</param>
        /// <param name="status">チェックボックスの状態</param>
        public void SaveChkStatus(string path, string status)
        {
            // Stored as text; ReadSleepData parses it as an invariant integer and falls back to 0
            // when parsing fails.
            File.WriteAllText(GetSubFilePath(path, ".chk"), status, Encoding.UTF8);
        }

        /// <summary>
        /// 睡眠データファイルを１件読み込む
        /// </summary>
        /// <returns>読めない、または必須項目(A01,A02,STAGE)が無い場合はnull</returns>
        private SleepData ReadSleepData(string folder, string name)
        {
            SleepData data = new SleepData();
            data.folder = folder;
            data.file_name = name;
            data.file_path = folder + "\\" + name;

            // Flags record which dates appeared, because a DateTime property cannot show that it
            // was never set.
            bool hasA01 = false, hasA02 = false, hasA03 = false, hasA04 = false;

            try
            {
                data.src = File.ReadAllText(data.file_path, Encoding.UTF8);

                // Splitting on both "\r\n" and "\n" accepts either line-ending style.
                foreach (string str in data.src.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                {
                    string line = str.Trim();
                    // Lines that are blank after trimming, or that start with "#", are ignored.
                    if (line.Length == 0 || line.StartsWith("#")) { continue; }

                    // Only the first comma splits a line, so "STAGE,12,34" gives the value
                    // "12,34"; a line without a comma is skipped.
                    int pos = line.IndexOf(',');
                    if (pos < 0) { continue; }

                    string key = line.Substring(0, pos).Trim();
                    string value = line.Substring(pos + 1).Trim();

                    // Unknown keys are ignored, and a repeated key keeps its last value.
                    switch (key)
                    {
                        case "A01": data.A01 = ToDate(value); hasA01 = true; break;
                        case "A02": data.A02 = ToDate(value); hasA02 = true; break;
                        case "A03": data.A03 = ToDate(value); hasA03 = true; break;
                        case "A04": data.A04 = ToDate(value); hasA04 = true; break;
                        case "B01": data.B01 = ToInt(value); break;
                        case "C01": data.C01 = ToDouble(value); break;
                        case "C02": data.C02 = ToDouble(value); break;
                        case "C03": data.C03 = ToDouble(value); break;
                        case "C04": data.C04 = ToDouble(value); break;
                        case "C05": data.C05 = ToInt(value); break;
                        case "C08": data.C08 = ToDouble(value); break;
                        case "C09": data.C09 = ToDouble(value); break;
                        case "C10": data.C10 = ToDouble(value); break;
                        case "C11": data.C11 = ToDouble(value); break;
                        case "D01": data.D01 = ToDouble(value); break;
                        case "D02": data.D02 = ToDouble(value); break;
                        case "D03": data.D03 = ToDouble(value); break;
                        case "D04": data.D04 = ToDouble(value); break;
                        case "D05": data.D05 = ToDouble(value); break;
                        case "D06": data.D06 = ToDouble(value); break;
                        case "D07": data.D07 = ToDouble(value); break;
                        case "D08": data.D08 = ToDouble(value); break;
                        case "E01": data.E01 = ToDouble(value); break;
                        case "E02": data.E02 = ToInt(value); break;
                        case "E03": data.E03 = ToDouble(value); break;
                        case "E04": data.E04 = ToDouble(value); break;
                        case "E05": data.E05 = ToDouble(value); break;
                        case "E06": data.E06 = ToDouble(value); break;
                        case "F01": data.F01 = ToDouble(value); break;
                        case "G01": data.G01 = ToInt(value); break;
                        case "G02": data.G02 = ToInt(value); break;
                        case "G03": data.G03 = ToInt(value); break;
                        case "STAGE": data.stage = value; break;
                        case "UNEXIST": data.unexist = value; break;
                    }
                }
            }
            catch
            {
                // Any read error or value that fails to parse discards the whole file, not only
                // that line.
                return null;
            }

            // A01, A02 and STAGE are required; A03, A04 and UNEXIST get defaults below.
            if (!hasA01 || !hasA02 || data.stage == null)
            {
                return null;
            }

            if (!hasA03) { data.A03 = data.A01; }
            if (!hasA04) { data.A04 = data.A02; }
            // Without UNEXIST, a zero string of matching length is used; stage "1223" gives
            // unexist "0000".
            if (data.unexist == null) { data.unexist = new string('0', data.stage.Length); }
            data.stage_len = data.stage.Length;
            // The measurement day is the date part of A01, with the time cut to midnight.
            data.sokutei_hiduke = data.A01.Date;
            data.adviceTitle = new string[] { "", "", "" };
            data.adviceNote = new string[] { "", "", "" };

            // メモ
            data.memo = "";
            string memoPath = GetSubFilePath(data.file_path, ".memo");
            // A memo file that is missing or fails to read leaves memo as "".
            if (File.Exists(memoPath))
            {
                try
                {
                    data.memo = File.ReadAllText(memoPath, Encoding.UTF8);
                }
                catch
                {
                }
            }

            // チェックボックスの状態
            data.chkStatus = 0;
            string chkPath = GetSubFilePath(data.file_path, ".chk");
            if (File.Exists(chkPath))
            {
                try
                {
                    int status;
                    // Surrounding whitespace is trimmed first, so a file containing " 5 " followed
                    // by a newline yields 5; non-numeric text leaves chkStatus at 0.
                    if (int.TryParse(File.ReadAllText(chkPath, Encoding.UTF8).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out status))
                    {
                        data.chkStatus = status;
                    }
                }
                catch
                {
                }
            }

            return data;
        }

        /// <summary>
        /// 睡眠データと同名のメモ(.memo)、チェック(.chk)ファイルのパス
        /// </summary>
        private string GetSubFilePath(string path, string ext)
        {
            // Swaps the extension for the given one, for example "x.spd" with ".chk" becomes
            // "x.chk".
            return path.Replace(Path.GetExtension(path), ext);
        }

        private DateTime ToDate(string value)
        {
            // Requires the exact DATE_FORMAT pattern; any other layout throws, which makes
            // ReadSleepData return null.
            return DateTime.ParseExact(value, DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        private double ToDouble(string value)
        {
            // Invariant culture makes "." the decimal separator whatever the machine's locale is.
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        private int ToInt(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

    }

}

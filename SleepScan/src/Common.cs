/*
 * Shared helpers for a sleep-analysis desktop program, all in one static class. Lookup tables turn
 * numeric results from a SleepData object into sleep-type names, descriptions and lists of advice.
 * Filename helpers decode hex-packed measurement file names into readable dates and decimal names.
 * Windows helpers list removable drives, read WMI volume and adapter data, show message boxes with
 * the application caption, and retry file operations until they succeed or the user cancels. The
 * Advice entries that GetAdvice returns are the static table objects themselves, and each call
 * rewrites their Time field. A small text file in the working directory holds an update flag that
 * getUpdateFlag reads and updateFile and updateFirstFlag write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.IO;

namespace SleepScan
{
    /// <summary>
    /// The colour and flag fields are public, non-readonly statics, so a change made by any caller
    /// is seen everywhere in the process.
    /// </summary>
    static class Common
    {
        /// <summary>
        /// パスワード暗号化キー
        /// </summary>
        public const string CFGPASS = "<password-encryption-key>";

        public const string CFGVALUE_MAN = "man";
        public const string CFGVALUE_WOMAN = "woman";

        /// <summary>
        /// Each constant is the literal key text for a stored setting, so changing a string changes
        /// which stored value is read or written.
        /// </summary>
        public const string CFGKEY01 = "SD Card Four Users";
        public const string CFGKEY02 = "Auto Analysis";
        public const string CFGKEY03 = "SD Raw Data Delete";
        public const string CFGKEY04 = "SD Raw Data Delete Option Visible";
        public const string CFGKEY05 = "SD Result Data Store";
        public const string CFGKEY06 = "SD Result Data Store Option Visible";
        public const string CFGKEY07 = "Alert Enable";

        /// <summary>
        /// There is one key per user slot, 1 to 4. The ID, password, sex and birth groups use the
        /// same numbering, so slot n uses the nth key of each group.
        /// </summary>
        public const string CFGKEY_ID1 = "User1 ID";
        public const string CFGKEY_ID2 = "User2 ID";
        public const string CFGKEY_ID3 = "User3 ID";
        public const string CFGKEY_ID4 = "User4 ID";

        public const string CFGKEY_PWD1 = "Password User1";
        public const string CFGKEY_PWD2 = "Password User2";
        public const string CFGKEY_PWD3 = "Password User3";
        public const string CFGKEY_PWD4 = "Password User4";

        public const string CFGKEY_SEX1 = "Sex User1";
        public const string CFGKEY_SEX2 = "Sex User2";
        public const string CFGKEY_SEX3 = "Sex User3";
        public const string CFGKEY_SEX4 = "Sex User4";

        public const string CFGKEY_BIRTH1 = "Birth User1";
        public const string CFGKEY_BIRTH2 = "Birth User2";
        public const string CFGKEY_BIRTH3 = "Birth User3";
        public const string CFGKEY_BIRTH4 = "Birth User4";

        /// <summary>
        /// 睡眠状態の清醒期の色
        /// </summary>
        public static Color wakingUp_Color = Color.FromArgb(231, 51, 110);

        /// <summary>
        /// 睡眠状態のレム睡眠期の色
        /// </summary>
        public static Color REM_Color = Color.FromArgb(246, 171, 0);

        /// <summary>
        /// 睡眠状態の浅睡眠期の色
        /// </summary>
        public static Color lightSleep_Color = Color.FromArgb(84, 195, 241);

        /// <summary>
        /// 睡眠状態の深睡眠期の色
        /// </summary>
        public static Color deepSleep_Color = Color.FromArgb(66, 56, 133);

        /// <summary>
        /// update flag values
        /// </summary>
        public static String NO_UPDATE_FLAG = "1";

        public static String FISET_FLAG = "0";

        /// <summary>
        /// updated flag and update config filename
        /// </summary>
        public const String UPDATED_FLAG = "2";

        /// <summary>
        /// This is a relative path, so getUpdateFlag, updateFile and updateFirstFlag resolve it
        /// against the current working directory, not the executable's folder.
        /// </summary>
        public const String UPDATE_CONFIG_FILENAME = "UpdateConfig.txt";

        /// <summary>
        /// update config file content prefix
        /// </summary>
        public static String FILE_CONTENT = "UpdateFile=";

        /// <summary>
        /// update state flags
        /// </summary>
        public static bool IsUpdated = false;

        /// <summary>
        /// IsFirst starts true and IsUpdated starts false, the same state getUpdateFlag sets when
        /// the file is missing or unreadable. The flags therefore look the same before a read and
        /// after a failed one.
        /// </summary>
        public static bool IsFirst = true;
        

        /// <summary>
        /// popup menu display constant definition
        /// </summary>
        public const int POPUPMENU_MAX = 6;

        /// <summary>
        /// string config definition
        /// </summary>
        public const String CONFIG_TEXT = "";

        /// <summary>
        /// 睡眠タイプ名
        /// </summary>
        private static string[] sleepTypes = { "理想的睡眠タイプ",
                                         "睡眠持続タイプ",
                                         "浅睡眠持続タイプ",
                                         "深睡眠タイプ",
                                         "標準睡眠タイプ",
                                         "浅睡眠タイプ",
                                         "非効率睡眠タイプ",
                                         "睡眠分断タイプ",
                                         "睡眠改善タイプ" };
        /// <summary>
        /// description of analysis
        /// </summary>
        private static string[] sleepTypeDescriptions = { "深い睡眠が十分にあり、中途覚醒が少ない睡眠内容です。{0}",
                                           "中途覚醒が少なく、持続性のある睡眠内容です。{0}",
                                           "持続性はありますが、全体的に浅い睡眠内容です。{0}",
                                           "深い睡眠が十分にある睡眠内容です。{0}",
                                           "深い睡眠の量、中途覚醒ともに標準的な睡眠内容です。{0}",
                                           "全体的に浅い睡眠内容です。{0}",
                                           "深い睡眠が十分にありますが、中途覚醒も多い睡眠内容です。{0}",
                                           "中途覚醒が多く、分断された睡眠内容です。{0}",
                                           "全体的に浅く、分断された睡眠内容です。{0}" };
        /// <summary>
        /// 睡眠タイプ名
        /// </summary>
        private static string[] sleepTypesE02 = { "理想的睡眠タイプ",
                                          "深睡眠タイプ",
                                          "標準睡眠タイプ",
                                          "周期不調タイプ",
                                          "浅睡眠タイプ",
                                          "覚醒過多タイプ",
                                          "睡眠要改善タイプ",
                                          "長時間睡眠タイプ",
                                          "短時間睡眠タイプ",
                                          "超短時間睡眠タイプ",
                                          "入眠困難タイプ" };
        /// <summary>
        /// description of analysis
        /// </summary>
        private static string[] sleepTypeDescriptionsE02 = { "深い睡眠が十分にあり、中途覚醒が少ない理想的な睡眠です。",
                                            "深い睡眠が十分にある睡眠です。",
                                            "深い睡眠の量、中途覚醒ともに標準的な睡眠です。",
                                            "睡眠周期が標準よりも不調です。",
                                            "全体的に浅い睡眠です。",
                                            "覚醒が多い睡眠です。",
                                            "全体的に浅く、中途覚醒が多い睡眠です。",
                                            "睡眠時間が標準よりも長めです。",
                                            "睡眠時間が標準よりも短めです。",
                                            "睡眠時間が標準よりも極めて短めです。",
                                            "寝つきまでの時間が標準よりも長めです。" };

        /// <summary>
        /// Sleep Types
        /// </summary>
        /// <param name="valE02"></param>
        /// <returns></returns>
        public static string GetSleepTypes(int valE02)
        {
            // Codes are 1-based: a valE02 of 1 returns the first name, and any value outside 1..11
            // throws IndexOutOfRangeException.
            return sleepTypesE02[valE02 - 1];
        }

        /// <summary>
        ///  Sleep Types Description
        /// </summary>
        /// <param name="valE02"></param>
        /// <returns></returns>
        public static string GetSleepTypeDescriptions(int valE02)
        {
            // This uses the same 1-based index into the parallel description table, whose entries
            // line up position by position with sleepTypesE02. These strings have no {0}
            // placeholder, so no argument is passed.
            return string.Format(sleepTypeDescriptionsE02[valE02 - 1]);
        }

        /// <summary>
        /// Advice(title)
        /// </summary>
        private static List<Advicetitle> adviceTitles =
            new List<Advicetitle>
            {
                new Advicetitle
                {
                    // Title numbers 1 to 11 are the leading part of the advice codes: GetTitle
                    // maps a code such as 42 to No 4 by integer division.
                    No = 1,
                    Title = "睡眠時間にこだわり過ぎない",
                },
                new Advicetitle
                {
                    No = 2,
                    Title = "自分に合った睡眠儀式",
                },
                new Advicetitle
                {
                    No = 3,
                    Title = "寝床には眠くなってから",
                },
                new Advicetitle
                {
                    No = 4,
                    Title = "規則正しい睡眠習慣を",
                },
                new Advicetitle
                {
                    No = 5,
                    Title = "光を有効に活用",
                },
                new Advicetitle
                {
                    No = 6,
                    Title = "睡眠を助ける運動と食事の習慣",
                },
                new Advicetitle
                {
                    No = 7,
                    Title = "昼寝のしかた",
                },
                new Advicetitle
                {
                    No = 8,
                    Title = "寝床から離れてみる",
                },
                new Advicetitle
                {
                    No = 9,
                    Title = "お酒には注意",
                },
                new Advicetitle
                {
                    No = 10,
                    Title = "特別な睡眠のお悩みはありませんか",
                },
                new Advicetitle
                {
                    No = 11,
                    Title = "睡眠と健康の関係",
                },
            };

        /// <summary>
        /// Builds three titles from data.G01, G02 and G03, in that order, with one entry per code.
        /// Repeated codes give repeated entries.
        /// </summary>
        public static List<Advicetitle> GetTitle(SleepData data)
        {
            int value1 = data.G01, value2 = data.G02, value3 = data.G03;
            List<Advicetitle> list = new List<Advicetitle>();
            // Every title in the shared table gets Time = 100 before selection, so no value left
            // by an earlier call carries over.
            adviceTitles.ForEach(a => { a.Time = 100; });

            // Integer division drops the last digit: 42 / 10 = 4 selects title No 4, and 101 / 10
            // = 10 selects title 10. Single throws InvalidOperationException when no title has
            // that number, for example for a code below 10 or above 119.
            list.Add(adviceTitles.Single(a => a.No == value1 / 10));
            list.Add(adviceTitles.Single(a => a.No == value2 / 10));
            list.Add(adviceTitles.Single(a => a.No == value3 / 10));

            return list;
        }

        /// <summary>
        /// Advice(notes)
        /// </summary>
        private static List<Advicenotes> adviceNotes =
            new List<Advicenotes>
            {
                new Advicenotes
                {
                   // Each Num is a two- or three-digit code. The digits before the last one give
                   // the title number in adviceTitles, and the last digit picks a note under that
                   // title; for example, 52 is the second note for title 5.
                   Num=11,
                   Note="睡眠時間は人それぞれですので、あまりこだわり過ぎないようにしましょう。",
                },
                new Advicenotes
                {
                   Num=12,
                   Note="日中の眠気で困らなければ、睡眠は十分と言えるでしょう。",
                },
                new Advicenotes
                {
                   Num=13,
                   Note="睡眠時間は年齢や季節など、色々な要因で変化することを覚えておきましょう。",
                },
                new Advicenotes
                {
                   Num=21,
                   Note="コーヒーなどのカフェイン摂取や喫煙など、就寝前は刺激物をできるだけ避けましょう。",
                },
                new Advicenotes
                {
                   Num=22,
                   Note="軽い読書、ストレッチなど、就寝前の自分なりのリラックス法を見つけましょう。",
                },
                new Advicenotes
                {
                   Num=23,
                   Note="就寝１～２時間前のぬるめの入浴は、睡眠に効果的です。",
                },
                new Advicenotes
                {
                   Num=31,
                   Note="無理に眠ろうとすると、かえって寝つきが悪くなりますので注意しましょう。",
                },
                new Advicenotes
                {
                   Num=32,
                   Note="就寝時刻にはこだわりすぎず、眠れないときは床を出てリラックスすることも一つの方法です。",
                },
                new Advicenotes
                {
                   Num=33,
                   Note="必要な時以外は寝室に行かず、眠くなってから床に就くようにしましょう。",
                },
                new Advicenotes
                {
                   Num=41,
                   Note="早寝よりも早起きを心がけると、睡眠習慣は整えやすくなります。",
                },
                new Advicenotes
                {
                   Num=42,
                   Note="週末に寝だめをされている場合、それは週明けの辛さの原因になりますので注意しましょう。",
                },
                new Advicenotes
                {
                   Num=43,
                   Note="できるだけ毎日、同じ時刻に起床するように心がけましょう。",
                },
                new Advicenotes
                {
                   Num=51,
                   Note="朝の目覚めには光の利用が効果的。朝日を取り入れて体内時計のスイッチを切り替えましょう。",
                },
                new Advicenotes
                {
                   Num=52,
                   Note="夜の明るすぎる照明は、睡眠の妨げになりますので注意しましょう。",
                },
                new Advicenotes
                {
                   Num=53,
                   Note="就寝前は少し暗めの照明で過ごし、自然に眠気をくるようにしましょう。",
                },
                new Advicenotes
                {
                   Num=61,
                   Note="規則正しい３度の食事は睡眠を整えるポイントです。朝食でしっかり目覚め、夜食はごく軽くを心がけましょう。",
                },
                new Advicenotes
                {
                   Num=62,
                   Note="継続的な運動習慣は熟眠を促進します。運動の強度とタイミングを調整して、より良い睡眠をとりましょう。",
                },
                new Advicenotes
                {
                   Num=71,
                   Note="長い昼寝はかえってぼんやりします。夕方前に２０～３０分を目安に上手にとりましょう。",
                },
                new Advicenotes
                {
                   Num=72,
                   Note="夕方以降の昼寝は夜の睡眠に悪影響を及ぼしますので注意しましょう。",
                },
                new Advicenotes
                {
                   Num=81,
                   Note="眠りが浅いと感じるときは、むしろ積極的に遅寝・早起きで睡眠習慣を調整しましょう。",
                },
                new Advicenotes
                {
                   Num=82,
                   Note="寝床でだらだらと長く過ごすと、熟眠感が減ってしまうことに注意しましょう。",
                },
                new Advicenotes
                {
                   Num=91,
                   Note="お酒は睡眠を妨げます。睡眠薬代わりの寝酒は不眠の原因にもなりますので注意しましょう。",
                },
                new Advicenotes
                {
                   Num=101,
                   Note="イビキが激しい、呼吸が止まっているなど言われていませんか。気になる場合は専門医に相談されるのも一つの方法です。",
                },
                new Advicenotes
                {
                   Num=102,
                   Note="日中に強い眠気を感じることはありませんか。気になる場合は専門医に相談されるのも一つの方法です。",
                },
                new Advicenotes
                {
                   Num=103,
                   Note="もし睡眠でお困りの場合は、医師にご相談の上で、睡眠薬を利用することも考えてみましょう。",
                },
                new Advicenotes
                {
                   Num=111,
                   Note="睡眠時間が長すぎたり短すぎたりする場合には、生活習慣病のリスクが高まるので注意しましょう。",
                },
                new Advicenotes
                {
                   Num=112,
                   Note="睡眠時間が長すぎたり短すぎたりする場合には、肥満になり易い傾向にあります。",
                },
            };

        /// <summary>
        /// Returns the notes whose Num equals data.G01, G02 and G03 exactly. For the same data,
        /// each note belongs to the matching title that GetTitle returns.
        /// </summary>
        public static List<Advicenotes> GetNote(SleepData data)
        {
            int value1 = data.G01, value2 = data.G02, value3 = data.G03;
            List<Advicenotes> list = new List<Advicenotes>();
            // Resets Times to 100 on every note in the shared table before the lookups.
            adviceNotes.ForEach(b => { b.Times = 100; });
            // The match is exact. A code such as 14 throws InvalidOperationException from Single
            // because no note has that Num, even though GetTitle accepts it as title 1.
            list.Add(adviceNotes.Single(b => b.Num == value1));
            list.Add(adviceNotes.Single(b => b.Num == value2));
            list.Add(adviceNotes.Single(b => b.Num == value3));

            return list;
        }

        /// <summary>
        /// 睡眠タイプ判定
        /// </summary>
        /// <returns></returns>
        public static string GetSleepType(Double valE03, Double valE06)
        {

            // The 1-based code from GetSleepTypeIndex selects one of the nine names. A code of 0
            // would give index -1 and throw.
            int code = GetSleepTypeIndex(valE03, valE06);

            return sleepTypes[code - 1];
        }

        /// <summary>
        /// Combines two scores into a code from 1 to 9 laid out as a 3×3 grid. valE03 picks the
        /// column (above 1 gives 1, -1 to 1 inclusive gives 2, below -1 gives 3), and valE06 adds a
        /// row offset (above 1 adds 0, within ±1 adds 3, below -1 adds 6). For example, valE03 =
        /// 1.5 and valE06 = 0 give 1 + 3 = 4, and valE03 = -2 and valE06 = -2 give 3 + 6 = 9.
        /// </summary>
        private static int GetSleepTypeIndex(Double valE03, Double valE06)
        {
            int code = 0;
            // For ordinary numbers the three tests on each value exclude each other, so exactly
            // one assignment runs. NaN fails every test and leaves code at 0.
            if (valE03 > 1)
            {
                code = 1;
            }
            if (-1 <= valE03 && valE03 <= 1)
            {
                code = 2;
            }
            if (valE03 < -1)
            {
                code = 3;
            }
            if (valE06 > 1)
            {
                // Adding 0 keeps the first row, so a valE06 above 1 leaves the column code as it
                // is.
                code = code + 0;
            }
            if (-1 <= valE06 && valE06 <= 1)
            {
                code = code + 3;
            }
            if (valE06 < -1)
            {
                code = code + 6;
            }
            return code;
        }

        /// <summary>
        /// 睡眠タイプ詳細説明
        /// </summary>
        /// <returns></returns>
        public static string GetSleepTypeDescription(Double valE03, Double valE06, double sleepTime, double sleepPeriod)
        {
            // Builds the sentence that fills the {0} slot of the chosen description. It stays
            // empty when neither the sleep time nor the sleep period falls outside its band.
            string addStr = "";

            // A sleepTime above 480 or below 360 picks a length message; the two tests cannot both
            // be true.
            if (sleepTime > 480)
            {
                addStr = "睡眠時間が標準よりも長めでした。";
            }
            if (sleepTime < 360)
            {
                addStr = "睡眠時間が標準よりも短めでした。";
            }
            // The period check runs only when sleepTime is within 360..480, so a length message
            // always wins. For example, sleepTime 500 with sleepPeriod 70 reports only the long
            // sleep. Otherwise a period above 102 or below 78 picks its own message.
            if (string.IsNullOrEmpty(addStr))
            {
                if (sleepPeriod > 102)
                {
                    addStr = "睡眠周期が標準よりも長めでした。";
                }
                if (sleepPeriod < 78)
                {
                    addStr = "睡眠周期が標準よりも短めでした。";
                }
            }
            // This is the same 1..9 code that GetSleepType uses, so for the same scores the
            // description always matches the type name.
            int code = GetSleepTypeIndex(valE03, valE06);

            // Example: valE03 2, valE06 0, sleepTime 400 and sleepPeriod 90 give code 4 and no
            // added sentence, so the text is the fourth description with an empty {0}.
            return string.Format(sleepTypeDescriptions[code - 1], addStr);
        }

        /// <summary>
        /// No.1,2,…10  (アドバイス全10種類)
        /// Title ： アドバイスのタイトル
        /// Des ： アドバイスの属性
        /// Notes : アドバイス本文
        /// </summary>
        private static List<Advice> adviceView =
            new List<Advice>
            {
                 new Advice
                {
                    // Nums 1 to 10 identify each entry, and Des is the key GetAdvice filters on.
                    // Entries 2, 4 and 5 have an empty Des and are reached only through
                    // AddRandomAdvice. Entries 9 and 10 are picked only by their Nums.
                    Nums=1,
                    Title = "睡眠時間にこだわり過ぎない",
                    Des = "睡眠時間",
                    Notes = new List<string> {"睡眠時間は人それぞれですので、あまりこだわり過ぎないようにしましょう。",
                                              "日中の眠気で困らなければ、睡眠は十分と言えるでしょう。",
                                              "睡眠時間は年齢や季節など、色々な要因で変化することを覚えておきましょう。" }
                },
                new Advice
                {
                    Nums=2,
                    Title = "自分に合った睡眠儀式",
                    Des = "",
                    Notes = new List<string> {"コーヒーなどのカフェイン摂取や喫煙など、就寝前は刺激物をできるだけ避けましょう。",
                                              "軽い読書、ストレッチなど、就寝前の自分なりのリラックス法を見つけましょう。",
                                              "就寝１～２時間前のぬるめの入浴は、睡眠に効果的です。"},
                },
                new Advice
                {
                    Nums=3,
                    Title = "寝床には眠くなってから",
                    Des = "中途覚醒",
                    Notes = new List<string> {"無理に眠ろうとすると、かえって寝つきが悪くなりますので注意しましょう。",
                                              "就寝時刻にはこだわりすぎず、眠れないときは床を出てリラックスすることも一つの方法です。",
                                              "必要な時以外は寝室に行かず、眠くなってから床に就くようにしましょう。"},
                },
                new Advice
                {
                    Nums=4,
                    Title = "規則正しい睡眠習慣を",
                    Des = "",
                    Notes = new List<string> {"早寝よりも早起きを心がけると、睡眠習慣は整えやすくなります。",
                                              "週末に寝だめをされている場合、それは週明けの辛さの原因になりますので注意しましょう。",
                                              "できるだけ毎日、同じ時刻に起床するように心がけましょう。"},
                },
                new Advice
                {
                    Nums=5,
                    Title = "光を有効に活用",
                    Des = "",
                    Notes = new List<string> {"朝の目覚めには光の利用が効果的。朝日を取り入れて体内時計のスイッチを切り替えましょう。",
                                              "夜の明るすぎる照明は、睡眠の妨げになりますので注意しましょう。",
                                              "就寝前は少し暗めの照明で過ごし、自然に眠気をくるようにしましょう。"},
                },
                new Advice
                {
                    Nums=6,
                    Title = "睡眠を助ける運動と食事の習慣",
                    Des = "運動",
                    Notes = new List<string> {"規則正しい３度の食事は睡眠を整えるポイントです。朝食でしっかり目覚め、夜食はごく軽くを心がけましょう。",
                                              "継続的な運動習慣は熟眠を促進します。運動の強度とタイミングを調整して、より良い睡眠をとりましょう。"},
                },
                new Advice
                {
                    Nums=7,
                    Title = "昼寝のしかた",
                    Des = "昼寝",
                    Notes = new List<string> {"長い昼寝はかえってぼんやりします。夕方前に２０～３０分を目安に上手にとりましょう。",
                                              "夕方以降の昼寝は夜の睡眠に悪影響を及ぼしますので注意しましょう。"},
                },

                new Advice
                {
                    Nums=8,
                    Title = "寝床から離れてみる",
                    Des = "深睡眠",
                    Notes = new List<string> {"眠りが浅いと感じるときは、むしろ積極的に遅寝・早起きで睡眠習慣を調整しましょう。",
                                              "寝床でだらだらと長く過ごすと、熟眠感が減ってしまうことに注意しましょう。"},
                },
                new Advice
                {
                    Nums=9,
                    Title = "お酒には注意",
                    Des = "飲酒",
                    Notes = new List<string>{"お酒は睡眠を妨げます。睡眠薬代わりの寝酒は不眠の原因にもなりますので注意しましょう。"},
                },
                new Advice
                {
                    Nums=10,
                    Title = "特別な睡眠のお悩みはありませんか",
                    Des = "睡眠点数",
                    Notes = new List<string> {"イビキが激しい、呼吸が止まっているなど言われていませんか。気になる場合は専門医に相談されるのも一つの方法です。",
                                              "日中に強い眠気を感じることはありませんか。気になる場合は専門医に相談されるのも一つの方法です。",
                                              "もし睡眠でお困りの場合は、医師にご相談の上で、睡眠薬を利用することも考えてみましょう。"},
                }
            };

        /// <summary>
        /// Picks advice for one SleepData in three steps. First come fixed entries triggered by
        /// flags and a score, then the stage entries with the most negative scores, then random
        /// general advice to fill the remaining places. Every branch below ends with exactly three
        /// entries, because the list holds at most two before the stage step.
        /// </summary>
        public static List<Advice> GetAdvice(SleepData data)
        {
            Double valE03 = data.E03;
            Double valE04 = data.E04;
            Double valE05 = data.E05;
            Double valE06 = data.E06;
            bool isDrink = false; // 飲酒有り
            bool isNap = false;   // 昼寝有り
            bool isExer = false;  // 運動有り
            // chkStatus is read as four bit flags from the top down: 8 is removed and ignored, 4
            // sets isNap, 2 sets isExer and 1 sets isDrink. For example, 13 = 8 + 4 + 1 sets isNap
            // and isDrink and leaves isExer false.
            int chkStatus = data.chkStatus;

            // Each subtraction clears the bit just tested, so the next division sees only the
            // lower bits; values from 0 to 15 decode completely.
            if (chkStatus / 8 >= 1)
            {
                chkStatus = chkStatus - 8;
            }
            if (chkStatus / 4 >= 1)
            {
                isNap = true;
                chkStatus = chkStatus - 4;
            }
            if (chkStatus / 2 >= 1)
            {
                isExer = true;
                chkStatus = chkStatus - 2;
            }
            if (chkStatus / 1 >= 1)
            {
                chkStatus = chkStatus - 1;
                isDrink = true;
            }

            // This generator is seeded from the current millisecond and is used only for the
            // random choice between the two lifestyle entries.
            Random r = new Random(DateTime.Now.Millisecond);
            List<Advice> list = new List<Advice>();
            // The entries are shared static objects. Resetting Time to 100 means entries that get
            // no score below carry 100 instead of a value left from a previous call.
            adviceView.ForEach(a => { a.Time = 100; });
            // Holds entries 6 and 7 in table order, so First on a Des value picks one of them.
            List<Advice> adviceLifestyle = adviceView.Where(a => a.Des == "運動" || a.Des == "昼寝").ToList();
            // A data.B01 below 10 adds advice 10 before anything else.
            if (data.B01 < 10)
            {
                list.Add(adviceView.Single(a => a.Nums == 10));
            }
            // Drinking takes precedence: with isDrink set, advice 9 is added and the nap and
            // exercise cases are skipped. Otherwise, exercise without a nap picks entry 6 or 7 at
            // random, nap with exercise gives entry 7, neither gives entry 6, and a nap without
            // exercise adds nothing.
            if (isDrink == true)
            {
                list.Add(adviceView.Single(a => a.Nums == 9));
            }
            else if (isNap == false && isExer == true)
            {
                Advice ak = adviceLifestyle[r.Next(0, adviceLifestyle.Count)];
                // No is written on the shared entry and this method never resets it, so entry 6
                // keeps No = 1 on later calls.
                if (ak.Nums == 6)
                    ak.No = 1;
                list.Add(ak);
            }
            else if (isNap == true && isExer == true)
            {
                Advice al = adviceLifestyle.Where(a => a.Des == "昼寝").First();
                list.Add(al);
            }
            else if (isNap == false && isExer == false)
            {
                // With neither flag set, entry 6 is added with No = 1, the same value the random
                // branch gives it.
                Advice am = adviceLifestyle.Where(a => a.Des == "運動").First();
                am.No = 1;
                list.Add(am);
            }
            // The three stage entries receive this call's scores in Time: E05 on entry 1, E06 on
            // entry 3 and E03 on entry 8.
            List<Advice> adviceRest = adviceView.Where(a => a.Des == "睡眠時間" || a.Des == "中途覚醒" || a.Des == "深睡眠").ToList();
            adviceRest.Where(a => a.Des == "睡眠時間").First().Time = valE05;
            adviceRest.Where(a => a.Des == "中途覚醒").First().Time = valE06;
            adviceRest.Where(a => a.Des == "深睡眠").First().Time = valE03;

            // Ascending order puts the most negative score first, so each Take(n) below returns
            // the n worst-scoring stages.
            adviceRest = adviceRest.OrderBy(a => a.Time).ToList();

            // A score at or below -0.51 counts as negative. For example, E05 = -1.0, E06 = 0.2 and
            // E03 = -0.6 sort as entries 1, 8, 3, with two of them in adviceMinus.
            List<Advice> adviceMinus = adviceRest.Where(a => a.Time <= -0.51).ToList();
            if (adviceMinus.Count > 0)
            {
                // With two fixed entries already listed, only the worst stage is added, even when
                // more stages are negative.
                if (list.Count == 2)
                {
                    list.Add(adviceRest.Take(1).ToList()[0]);
                }
                else if (list.Count == 1)
                {
                    // With one fixed entry, two or more negative stages add the two worst. Exactly
                    // one negative stage adds that stage, and then a random entry brings the list
                    // to three.
                    IEnumerable<Advice> adviceMinus2;
                    if (adviceMinus.Count >= 2)
                    {
                        adviceMinus2 = adviceRest.Take(2);
                        foreach (Advice add in adviceMinus2)
                        {
                            list.Add(add);
                        }
                    }
                    else
                    {
                        list.Add(adviceRest.Take(1).ToList()[0]);
                        if (list.Count == 2)
                        {
                            AddRandomAdvice(list);
                        }
                        else if (list.Count == 1)
                        {
                            AddRandomAdvice(list);
                            AddRandomAdvice(list);
                        }
                        else
                        {
                            AddRandomAdvice(list);
                            AddRandomAdvice(list);
                            AddRandomAdvice(list);
                        }
                    }
                }
                else
                {
                    // With no fixed entries, all negative stages are added (up to three), and
                    // random entries fill whatever is left.
                    if (adviceMinus.Count == 3)
                    {
                        foreach (Advice add3 in adviceRest)
                        {
                            list.Add(add3);
                        }
                    }
                    else if (adviceMinus.Count == 2)
                    {
                        IEnumerable<Advice> adviceMinus3;
                        adviceMinus3 = adviceRest.Take(2);
                        foreach (Advice add4 in adviceMinus3)
                        {
                            list.Add(add4);
                        }
                    }
                    else if (adviceMinus.Count == 1)
                    {
                        list.Add(adviceRest.Take(1).ToList()[0]);
                    }

                    // Each branch adds three minus the current count, which is the same fill-up
                    // rule as the no-negative branch below.
                    if (list.Count == 2)
                    {
                        AddRandomAdvice(list);
                    }
                    else if (list.Count == 1)
                    {
                        AddRandomAdvice(list);
                        AddRandomAdvice(list);
                    }
                    else if (list.Count == 0)
                    {
                        AddRandomAdvice(list);
                        AddRandomAdvice(list);
                        AddRandomAdvice(list);
                    }
                }
            }
            else
            {
                // With no negative stage, random general advice fills the list up to three
                // entries.
                if (list.Count == 2)
                {
                    AddRandomAdvice(list);
                }
                else if (list.Count == 1)
                {
                    AddRandomAdvice(list);
                    AddRandomAdvice(list);
                }
                else
                {
                    AddRandomAdvice(list);
                    AddRandomAdvice(list);
                    AddRandomAdvice(list);
                }
            }
            return list;
        }

        /// <summary>
        /// AddRandomAdvice
        /// </summary>
        /// <param name="list"></param>
        private static void AddRandomAdvice(List<Advice> list)
        {
            // Candidate pool of general advice: 2, 4, 5 and 6. The first draw covers all four; if
            // it gives 6 while 6 is already listed, it redraws from 2, 4 and 5 only.
            int[] advice = { 2, 4, 5, 6, };
            // Each call creates a new generator seeded from the current millisecond.
            Random r = new Random(DateTime.Now.Millisecond);

            int nums = advice[r.Next(0, 4)];
            if (nums == 6 && list.Count(a => a.Nums == 6) == 1)
            {
                nums = advice[r.Next(0, 3)];
            }
            // Redraws from 2, 4 and 5 while the choice is already in the list, so 6 can come only
            // from the first draw. The loop ends because GetAdvice calls this with at most two
            // entries listed, which leaves at least one of 2, 4 and 5 free.
            while (list.Count(a => a.Nums == nums) == 1)
            {
                nums = advice[r.Next(0, 3)];
            }

            // Adds the shared entry from adviceView itself, so later changes to its fields appear
            // in every list that holds it.
            list.Add(adviceView.Single(a => a.Nums == nums));
        }

        #region Functions
        /// <summary>
        /// Vista以降のOSか
        /// </summary>
        /// 
        public static bool IsWindowsVistaOrNewer
        {
            get
            {
                // Windows Vista and later report a major version of 6 or higher on the NT
                // platform.
                return Environment.OSVersion.Platform == PlatformID.Win32NT &&
                       Environment.OSVersion.Version.Major >= 6;
            }
        }

        /// <summary>
        /// USBのドライバ情報を取得する
        /// </summary>
        /// <returns></returns>
        public static List<string> GetUsbInfo()
        {
            // Collects the root paths of removable drives that are ready, skipping A:, B: and C:
            // by case-insensitive name. It then appends a configured folder that is treated like a
            // card.
            List<string> usbList = new List<string>();

            DriveInfo[] drives = DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                if (string.Compare(drives[i].Name, "a:\\", true) != 0 &&
                    string.Compare(drives[i].Name, "b:\\", true) != 0 &&
                    string.Compare(drives[i].Name, "c:\\", true) != 0 &&
                    drives[i].DriveType == DriveType.Removable && drives[i].IsReady)
                {
                    usbList.Add(drives[i].RootDirectory.Name);
                }
            }
            // カードとして扱うフォルダ（設定）
            string sdCardPath = Properties.Settings.Default.SdCardPath;
            // The configured path is added only if it exists. Trailing slashes and backslashes are
            // trimmed and one separator is appended, so the path ends with exactly one separator
            // however it was stored.
            if (Directory.Exists(sdCardPath))
            {
                usbList.Add(sdCardPath.TrimEnd('\\', '/') + Path.DirectorySeparatorChar);
            }
            return usbList;
        }

        /// <summary>
        /// CIDの文字列かどうか
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static bool IsCID(string cid)
        {
            // Only the length is checked: any 32-character string passes, which matches the 32 hex
            // digits of a GUID in "N" format as produced by GetGUID. No characters are inspected.
            if (string.IsNullOrEmpty(cid))
            {
                return false;
            }
            if (cid.Length != "335eb36d5d7248aba634dd3dff5d1740".Length)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// アプリケーション データ用のフォルダのパスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetBaseFolder()
        {
            // Returns the current user's roaming application data folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        }

        /// <summary>
        /// SL501のデータファイルか
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsSL501datFile(string fileName, ref string datfileName)
        {
            // Expects a bare file name of 12 characters whose first letter is S or s. The seven
            // characters before the extension hold the year, month and minute-of-month in
            // hexadecimal, and only the total length is compared, not the extension text.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (string.Compare(fileName.Substring(0, 1), "S", true) != 0)
            {
                return false;
            }

            if (fileName.Length != "syymnnnn.dat".Length)
            {
                return false;
            }

            try
            {
                // Two hex digits give the year offset from 2000, one hex digit gives the month,
                // and four hex digits give the minutes since the start of the month. For example,
                // 0x0DB6 = 3510 minutes gives day 3510 / 1440 + 1 = 3 and remainder 630, which is
                // hour 10 and minute 30.
                int iYY = Convert.ToInt32(fileName.Substring(1, 2), 16) + 2000;
                int iM = Convert.ToInt32(fileName.Substring(3, 1), 16);
                int i = Convert.ToInt32(fileName.Substring(4, 4), 16);
                int iD = i / 1440 + 1;
                i = i % 1440;
                int iH = i / 60;
                int iMM = i % 60;

                datfileName = string.Format("{0:0000}年{1:00}月{2:00}日  {3:00}時{4:00}分", iYY, iM, iD, iH, iMM);
                // The formatted text is passed to Convert.ToDateTime, which parses using the
                // current culture. Any exception there or in the hex conversions clears
                // datfileName and returns false; otherwise the formatted text stays in
                // datfileName.
                Convert.ToDateTime(datfileName);
            }
            catch
            {
                datfileName = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// SL503のデータファイルか
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsSL503datFile(string fileName, ref string datfileName)
        {
            // Uses the same layout and checks as IsSL501datFile, but for names starting with T or
            // t.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (string.Compare(fileName.Substring(0, 1), "T", true) != 0)
            {
                return false;
            }

            if (fileName.Length != "Tyymnnnn.dat".Length)
            {
                return false;
            }

            try
            {
                // Decoding is identical to the S form; for example, a month digit "A" means month
                // 10.
                int iYY = Convert.ToInt32(fileName.Substring(1, 2), 16) + 2000;
                int iM = Convert.ToInt32(fileName.Substring(3, 1), 16);
                int i = Convert.ToInt32(fileName.Substring(4, 4), 16);
                int iD = i / 1440 + 1;
                i = i % 1440;
                int iH = i / 60;
                int iMM = i % 60;

                datfileName = string.Format("{0:0000}年{1:00}月{2:00}日  {3:00}時{4:00}分", iYY, iM, iD, iH, iMM);
                Convert.ToDateTime(datfileName);
            }
            catch
            {
                datfileName = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// フルファイル名を16進数から10進数に変換
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool Format503StdfileName(string fileName, ref string spdfileName)
        {
            // Accepts 12-character names (".dat" or ".std" form) and 13-character names (".nstd"
            // form) starting with T, and decodes the hex date as in IsSL503datFile.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (string.Compare(fileName.Substring(0, 1), "T", true) != 0)
            {
                return false;
            }

            if (fileName.Length != "Tyymnnnn.dat".Length && fileName.Length != "Tyymnnnn.nstd".Length)
            {
                return false;
            }

            try
            {
                int iYY = Convert.ToInt32(fileName.Substring(1, 2), 16) + 2000;
                int iM = Convert.ToInt32(fileName.Substring(3, 1), 16);
                int i = Convert.ToInt32(fileName.Substring(4, 4), 16);
                int iD = i / 1440 + 1;
                i = i % 1440;
                int iH = i / 60;
                int iMM = i % 60;

                // Here the date check uses a slash-separated text, and the output name spells the
                // same values in decimal.
                string strDate = string.Format("{0:0000}/{1:00}/{2:00} {3:00}:{4:00}", iYY, iM, iD, iH, iMM);
                Convert.ToDateTime(strDate);

                // "nstd" is tested first because it also contains "std". For example,
                // "T0C50DB6.nstd" becomes "T", a four-digit year, then "05031030.nstd".
                if (fileName.Contains("nstd"))
                    spdfileName = string.Format("T{0:0000}{1:00}{2:00}{3:00}{4:00}.nstd", iYY, iM, iD, iH, iMM);
                else if (fileName.Contains("std"))
                    spdfileName = string.Format("T{0:0000}{1:00}{2:00}{3:00}{4:00}.std", iYY, iM, iD, iH, iMM);
            }
            catch
            {
                spdfileName = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// フルファイル名を16進数から10進数に変換
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool Format501StdfileName(string fileName, ref string spdfileName)
        {
            // Works like Format503StdfileName but for names starting with S or s; the output name
            // always starts with a lowercase "s".
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (string.Compare(fileName.Substring(0, 1), "S", true) != 0)
            {
                return false;
            }

            if (fileName.Length != "syymnnnn.dat".Length && fileName.Length != "syymnnnn.nstd".Length)
            {
                return false;
            }

            try
            {
                int iYY = Convert.ToInt32(fileName.Substring(1, 2), 16) + 2000;
                int iM = Convert.ToInt32(fileName.Substring(3, 1), 16);
                int i = Convert.ToInt32(fileName.Substring(4, 4), 16);
                int iD = i / 1440 + 1;
                i = i % 1440;
                int iH = i / 60;
                int iMM = i % 60;

                string strDate = string.Format("{0:0000}/{1:00}/{2:00} {3:00}:{4:00}", iYY, iM, iD, iH, iMM);
                Convert.ToDateTime(strDate);

                if (fileName.Contains("nstd"))
                    spdfileName = string.Format("s{0:0000}{1:00}{2:00}{3:00}{4:00}.nstd", iYY, iM, iD, iH, iMM);
                else if (fileName.Contains("std"))
                    spdfileName = string.Format("s{0:0000}{1:00}{2:00}{3:00}{4:00}.std", iYY, iM, iD, iH, iMM);
            }
            catch
            {
                spdfileName = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// フルファイル名をコンピュータが見える形式に変換
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool FormatStdfileName2(string fileName, ref string stdfileName)
        {
            // Turns a decimal name of 19 characters, or 20 for the ".nstd" form, into display
            // text. The first character is not checked.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            
            if (fileName.Length != "S20120509002300.std".Length &&
                fileName.Length != "S20120509002300.nstd".Length)
            {
                return false;
            }

            try
            {
                // Reads fixed offsets: year at 1–4, month at 5–6, day at 7–8, hour at 9–10 and
                // minute at 11–12. The two digits after the minute are not read.
                int iYY = Convert.ToInt32(fileName.Substring(1, 4));
                int iM = Convert.ToInt32(fileName.Substring(5, 2));
                int iD = Convert.ToInt32(fileName.Substring(7, 2));
                int iH = Convert.ToInt32(fileName.Substring(9, 2));
                int iMM = Convert.ToInt32(fileName.Substring(11, 2));

                string strDate = string.Format("{0:0000}/{1:00}/{2:00} {3:00}:{4:00}", iYY, iM, iD, iH, iMM);
                Convert.ToDateTime(strDate);

                // The display text has four spaces between the date and time parts, while the
                // hex-name helpers use two.
                stdfileName = string.Format("{0:0000}年{1:00}月{2:00}日    {3:00}時{4:00}分", iYY, iM, iD, iH, iMM);
            }
            catch
            {
                stdfileName = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// フルファイル名をxml保存用に変換
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool FormatStdfileName3(string fileName, ref string stdfileName)
        {
            try
            {
                // Accepts any text Convert.ToDateTime can parse in the current culture. It builds
                // "S" plus year, month, day, hour and minute in decimal, with no seconds and no
                // extension.
                DateTime d = Convert.ToDateTime(fileName);

                stdfileName = string.Format("S{0:0000}{1:00}{2:00}{3:00}{4:00}", d.Year, d.Month, d.Day, d.Hour, d.Minute);
            }
            catch
            {
                stdfileName = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定したファイルが読み取り専用の場合、その属性を変更する
        /// </summary>
        /// <param name="filePath"></param>
        public static void ChangeFileAttributes(string filePath)
        {
            // A missing file is ignored. Only the read-only flag is cleared; other attributes are
            // left unchanged.
            if (File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                if (fi.IsReadOnly)
                {
                    fi.IsReadOnly = false;
                }
            }
        }

        /// <summary>
        /// 指定されたディレクトリ、およびそのサブディレクトリとファイルを削除するメソッド。
        /// </summary>
        /// <param name="target_dir">削除するディレクトリ</param>
        public static bool DeleteDirectory(string target_dir)
        {
            // Files get Normal attributes before deletion because File.Delete fails on read-only
            // files. Subdirectories are emptied recursively first, so the final non-recursive
            // Directory.Delete finds the folder empty. Any failure throws out of the method, so
            // true is returned only after a complete delete.
            string[] files = System.IO.Directory.GetFiles(target_dir);
            string[] dirs = System.IO.Directory.GetDirectories(target_dir);

            foreach (string file in files)
            {
                System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                System.IO.File.Delete(file);
            }

            foreach (string dir in dirs)
            {
                DeleteDirectory(dir);
            }

            System.IO.Directory.Delete(target_dir, false);

            return true;
        }
        
        /// <summary>
        /// 土曜日かを判定する
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsSaturday(DateTime date)
        {
            //土曜日の場合はTrueを返す
            if (date.DayOfWeek == DayOfWeek.Saturday)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 日曜日かを判定する
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsSunday(DateTime date)
        {
            //日曜日の場合はTrueを返す
            if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 時間と分の表示
        /// </summary>
        /// <param name="minute"></param>
        /// <returns></returns>
        public static string GetTime(double minute)
        {
            // Shows minutes with the fractional part as seconds and drops leading zero parts:
            // 125.5 gives "02時間05分30秒", 5.5 gives "05分30秒", and 0 gives an empty string.
            return FormatTimes(minute, "hh時間mm分ss秒", false);
        }

        /// <summary>
        /// 時間と分の表示 3
        /// </summary>
        /// <param name="minute"></param>
        /// <returns></returns>
        public static string GetTime2(double minute)
        {
            // Values under 60 show minutes only: 45 gives "45m" and 135 gives "02h15m". The "00"
            // format rounds any fraction, so 45.6 shows "46m".
            if (minute < 60)
            {
                return string.Format("{0:00}m", minute);
            }
            else
            {
                return string.Format("{0:00}h{1:00}m", Math.Floor(minute / 60), minute % 60);
            }
        }

        /// <summary>
        /// ラベルのテキストのアライメント
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="align"></param>
        public static void SetLabelAlign(Label lbl, ContentAlignment align)
        {
            // Every label overload ends in the list version; a width of -1 means the current width
            // is kept.
            SetLabelAlign(new List<Label> { lbl }, align, -1);
        }

        /// <summary>
        /// ラベルのテキストのアライメント
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="align"></param>
        /// <param name="width"></param>
        public static void SetLabelAlign(Label lbl, ContentAlignment align, int width)
        {
            SetLabelAlign(new List<Label> { lbl }, align, width);
        }

        /// <summary>
        /// ラベルのテキストのアライメント
        /// </summary>
        /// <param name="lbls"></param>
        /// <param name="align"></param>
        public static void SetLabelAlign(List<Label> lbls, ContentAlignment align)
        {
            SetLabelAlign(lbls, align, -1);
        }

        /// <summary>
        /// ラベルのテキストのアライメント
        /// </summary>
        /// <param name="lbls"></param>
        /// <param name="align"></param>
        /// <param name="width"></param>
        public static void SetLabelAlign(List<Label> lbls, ContentAlignment align, int width)
        {
            foreach (Label lbl in lbls)
            {
                // AutoSize is switched off first, because an auto-sized label resizes itself to
                // its text and would ignore the alignment and the assigned width.
                lbl.AutoSize = false;
                lbl.TextAlign = align;
                if (width != -1)
                {
                    lbl.Width = width;
                }
            }
        }

        /// <summary>
        /// 値のフォーマット
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Format(double value)
        {
            // Clamps to -3..3, then rounds after moving the value 0.01 away from zero, so exact
            // halves round outward instead of to even. Examples: 0.5 becomes 0.51 and then "＋1",
            // 2.5 becomes "＋3", -1.2 becomes "－1", 0.3 becomes "0" with no sign, and 7 is clamped
            // to "＋3".
            if (value > 3)
            {
                value = 3;
            }
            else if (value < -3)
            {
                value = -3;
            }

            string h = string.Empty;
            double d = 0;
            if (value > 0)
            {
                d = Math.Round(value + 0.01);
            }
            else if (value < 0)
            {
                d = Math.Round(value - 0.01);
            }

            if (d > 0)
            {
                h = "＋";
            }
            if (d < 0)
            {
                h = "－";
            }

            return h + Math.Abs(d).ToString();
        }

        /// <summary>
        /// アラートレベル判定
        /// </summary>
        /// <param name="total"></param>
        /// <param name="altertotal"></param>
        /// <returns></returns>
        public static int GetAlertLevel(int total, int altertotal)
        {
            // Picks a tier by total (28, 20, 14, 10, 7 or 5 and up) and compares altertotal with
            // that tier's four thresholds, giving 4 at the top down to 1. Below the lowest
            // threshold, or with total under 5, the level stays 0. For example, total 15 and
            // altertotal 8 use the 14 tier, where 8 is under 11 but at least 7, giving 2.
            int level = 0;

            //level = 1 ---> 注意
            //level = 2 ---> 警戒
            //level = 3 ---> 警告
            //level = 4 ---> 危険            
            if (total >= 28)
            {
                if (altertotal >= 28)
                {
                    level = 4;
                }
                else if (altertotal >= 22)
                {
                    level = 3;
                }
                else if (altertotal >= 14)
                {
                    level = 2;
                }
                else if (altertotal >= 8)
                {
                    level = 1;
                }
            }
            else if (total >= 20)
            {
                if (altertotal >= 20)
                {
                    level = 4;
                }
                else if (altertotal >= 16)
                {
                    level = 3;
                }
                else if (altertotal >= 10)
                {
                    level = 2;
                }
                else if (altertotal >= 6)
                {
                    level = 1;
                }
            }
            else if (total >= 14)
            {
                if (altertotal >= 14)
                {
                    level = 4;
                }
                else if (altertotal >= 11)
                {
                    level = 3;
                }
                else if (altertotal >= 7)
                {
                    level = 2;
                }
                else if (altertotal >= 4)
                {
                    level = 1;
                }
            }
            else if (total >= 10)
            {
                if (altertotal >= 10)
                {
                    level = 4;
                }
                else if (altertotal >= 8)
                {
                    level = 3;
                }
                else if (altertotal >= 5)
                {
                    level = 2;
                }
                else if (altertotal >= 3)
                {
                    level = 1;
                }
            }
            else if (total >= 7)
            {
                if (altertotal >= 7)
                {
                    level = 4;
                }
                else if (altertotal >= 6)
                {
                    level = 3;
                }
                else if (altertotal >= 4)
                {
                    level = 2;
                }
                else if (altertotal >= 2)
                {
                    level = 1;
                }
            }
            else if (total >= 5)
            {
                if (altertotal >= 5)
                {
                    level = 4;
                }
                else if (altertotal >= 4)
                {
                    level = 3;
                }
                else if (altertotal >= 2)
                {
                    level = 2;
                }
                else if (altertotal >= 1)
                {
                    level = 1;
                }
            }
            return level;
        }

        /// <summary>
        /// マッセージボックスを表示する
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowMessageBox(string msg)
        {
            // Defaults to an OK button and the Exclamation icon; every overload takes its caption
            // from the application settings.
            return ShowMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// マッセージボックスを表示する
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowMessageBox(string msg, MessageBoxButtons msgbtns)
        {
            return ShowMessageBox(msg, msgbtns, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// マッセージボックスを表示する
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowMessageBox(string msg, MessageBoxButtons msgbtns, MessageBoxIcon msgico)
        {
            return MessageBox.Show(msg, SleepScan.Properties.Settings.Default.AppCaption, msgbtns, msgico);

        }

        /// <summary>
        /// WMIを使用してMACアドレスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddressByNetBios()
        {
            // Queries WMI for network adapter configurations and keeps the MacAddress of the last
            // adapter whose IPEnabled property is true. Any failure in the query leaves an empty
            // string.
            string mac = string.Empty;

            try
            {
                ManagementClass adapterClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection adapters = adapterClass.GetInstances();
                foreach (ManagementObject adapter in adapters)
                {
                    if (adapter["IPEnabled"].ToString() == "True")
                    {
                        mac = adapter["MacAddress"].ToString();
                    }
                }
            }
            catch { }

            return mac;
        }

        /// <summary>
        /// SDカード格納用のフォルダ名を取得
        /// </summary>
        /// <returns></returns>
        public static string GetSDCardFolderName()
        {
            // The folder name is the MAC address without colons, then a hyphen, then the local
            // time as yyyyMMddHHmmss. An empty MAC gives an empty name.
            string mac = GetMacAddressByNetBios();
            string folder = string.Empty;
            string now = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(mac))
                {
                    return folder;
                }

                now = DateTime.Now.ToString("yyyyMMddHHmmss");

                folder = string.Format("{0}-{1}", mac.Replace(":", ""), now);
            }
            catch
            {
            }

            return folder;
        }

        /// <summary>
        /// SDカードの連番情報を取得する
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        public static string GetSDCardFolderName2(string volume)
        {
            try
            {
                // Only the first character of volume is used as the drive letter, so "E:\" and "E"
                // query the same disk. Null or empty input, or a failed WMI lookup, returns an
                // empty string.
                volume = volume.Substring(0, 1);

                ManagementObject dskPartition = new ManagementObject();
                dskPartition.Path = new ManagementPath("Win32_LogicalDisk='" + volume + ":'");

                return dskPartition["VolumeSerialNumber"].ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// SDカードの識別情報を取得（処理速度重視版）
        /// </summary>
        /// <returns></returns>
        public static string GetSDCardFolderName3()
        {
            string ssCAvolumeSerialNo;			//Ｃドライブのボリュームシリアル
            string ssBACKvolumeSerialNo;		//バックアップのボリュームシリアル
            string sDateFolderName;			//日付をキーにしたフォルダ名

            ssCAvolumeSerialNo = "";
            ssBACKvolumeSerialNo = "";
            sDateFolderName = "";

            //ボリュームシリアル番号取得
            ManagementObject dskPartition = new ManagementObject();

            //sDrivesにPC内の全ドライブ情報を取得
            string[] sDrives = Directory.GetLogicalDrives();
            // One ManagementObject is pointed at each logical drive in turn, in the order
            // GetLogicalDrives returns them. It keeps the C: serial, and the first drive after C
            // whose WMI DriveType is 2 (removable disk) supplies the second serial.
            foreach (string zzSSStrVolume in sDrives)
            {
                //フォルダパス設定
                dskPartition.Path = new ManagementPath("Win32_LogicalDisk='" + zzSSStrVolume[0] + ":'");
                //ドライブレター取得
                string sDriveAlpha = Convert.ToString(zzSSStrVolume[0]);
                //C のボリュームシリアル
                if (sDriveAlpha == "C")
                {
                    ssCAvolumeSerialNo = Convert.ToString(dskPartition["VolumeSerialNumber"]);
                }

                //バックアップドライブ取得
                //ドライブタイプ
                Int16 iDriveType = Convert.ToInt16(dskPartition["DriveType"]);
                if (iDriveType == 2)
                {
                    if (ssBACKvolumeSerialNo == "")
                    {
                        //Cよりあとのシンボルのドライブはバックアップ
                        if (zzSSStrVolume[0] > 'C')
                        {
                            ssBACKvolumeSerialNo = Convert.ToString(dskPartition["VolumeSerialNumber"]);
                        }
                    }
                }
            }
            dskPartition.Dispose();	//ManagementObjectのdispose

            System.DateTime dt = System.DateTime.Now;
            string ssDateTime;
            // Builds two four-digit lowercase hex parts from the clock: Month*256 + Day +
            // Second*256 + hundredths, then Hour*256 + Minute + Year. "0000" is put in front so
            // the last four characters always exist. For example, month 5, day 3, second 10 and
            // hundredths 25 give 1280 + 3 + 2560 + 25 = 3868 = 0xf1c, kept as "0f1c".
            ssDateTime = "0000" + Convert.ToString((Convert.ToInt16(dt.Month) * 256 + Convert.ToInt16(dt.Day) + (Convert.ToInt16(dt.Second) * 256 + Convert.ToInt16(dt.ToString("ff")))), 16);
            ssDateTime = ssDateTime.Substring(ssDateTime.Length - 4, 4);
            string ssDateTimeYM;
            ssDateTimeYM = "0000" + Convert.ToString((Convert.ToInt16(dt.Hour) * 256 + Convert.ToInt16(dt.Minute) + Convert.ToInt16(dt.Year)), 16);
            ssDateTimeYM = ssDateTimeYM.Substring(ssDateTimeYM.Length - 4, 4);
            string ssDateTimeYD;
            ssDateTimeYD = ssDateTime + ssDateTimeYM;

            // Without such a removable drive the result is an empty string, even though the C:
            // serial and the time parts were computed.
            if (ssBACKvolumeSerialNo != "")
            {
                //データ格納先フォルダ名設定
                sDateFolderName = ssCAvolumeSerialNo + ssBACKvolumeSerialNo + ssDateTimeYD;
            }

            return sDateFolderName;
        }

        /// <summary>
        /// SDカードの識別情報を取得（セキュリティ重視版）
        /// </summary>
        /// <returns></returns>
        public static string GetSDCardFolderName4()
        {
            // Returns a new GUID as 32 hex digits without hyphens, the length IsCID accepts.
            return GetGUID();
        }

        /// <summary>
        /// GUID文字列を取得する
        /// </summary>
        /// <returns></returns>
        private static string GetGUID()
        {
            string tmp = Guid.NewGuid().ToString("N");
            if (string.IsNullOrEmpty(tmp))
            {
                tmp = "335eb36d5d7248aba634dd3dff5d1740";
            }

            return tmp;
        }

        /// <summary>
        /// 管理者ログイン機能があるか
        /// </summary>
        /// <returns></returns>
        public static bool IsHaveAdminLoginFunc()
        {
            // Reads the flag from Setting on every call.
            return Setting.IsAdminLogin;
        }

        /// <summary>
        /// ファイル削除実行
        /// </summary>
        /// <param name="filepath"></param>
        public static bool FileDelete(string filepath)
        {
            bool Result = true;
            bool isexec = true;

            // Retries until the delete succeeds or the user cancels. Any exception shows the same
            // Retry/Cancel box: Retry tries again, and Cancel returns false.
            while (isexec)
            {
                try
                {
                    File.Delete(filepath);
                    isexec = false;
                }
                catch
                {
                    DialogResult uRes = Common.ShowMessageBox("ディスクは書き込み禁止です。ボリュームの書き込み禁止を解除してください。\r\n", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
                    if (uRes == DialogResult.Cancel)
                    {
                        isexec = false;
                        Result = false;
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// ファイルコピー実行
        /// </summary>
        /// <param name="sourcefile"></param>
        /// <param name="destfile"></param>
        /// <param name="overwrite"></param>
        public static bool FileCopy(string sourcefile, string destfile, bool overwrite)
        {
            bool Result = true;
            bool isexec = true;

            // Uses the same retry pattern as FileDelete and passes overwrite through to File.Copy.
            while (isexec)
            {
                try
                {
                    File.Copy(sourcefile, destfile, overwrite);
                    isexec = false;
                }
                catch
                {
                    DialogResult uRes = Common.ShowMessageBox("ディスクは書き込み禁止です。ボリュームの書き込み禁止を解除してください。\r\n", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
                    if (uRes == DialogResult.Cancel)
                    {
                        isexec = false;
                        Result = false;
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// ディレクトリ作成実行
        /// </summary>
        /// <param name="filepath"></param>
        public static bool DirCreateDirectory(string filepath)
        {
            bool Result = true;

            bool isexec = true;
            // Uses the same retry pattern. A directory that already exists is not an error for
            // Directory.CreateDirectory.
            while (isexec)
            {
                try
                {
                    Directory.CreateDirectory(filepath);
                    isexec = false;
                }
                catch
                {
                    DialogResult uRes = Common.ShowMessageBox("ディスクは書き込み禁止です。ボリュームの書き込み禁止を解除してください。\r\n", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
                    if (uRes == DialogResult.Cancel)
                    {
                        isexec = false;
                        Result = false;
                    }
                }
            }

            return Result;
        }

     
        #endregion

        #region staticPublicBlock

        /// <summary>
        /// 分を時分に変換する
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static string FormatTimes(double minutes, string format)
        {
            // Keeps every part, even when the hours are zero.
            return FormatTimes(minutes, format, true);
        }

        /// <summary>
        /// 分を時分に変換する
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static string FormatTimes(double minutes, string format, bool isFullShow)
        {
            string sTimes = "";
            // Hours and minutes are floored, and seconds come from the fractional minute: 125.5
            // gives 2, 5 and 30.
            double hours = Math.Floor(minutes / 60);
            double time_min = Math.Floor(minutes % 60);
            double time_sec = (minutes - Math.Truncate(minutes)) * 60;

            if (isFullShow == false && hours == 0)
            {
                // When leading parts are hidden, the format is cut to start at "mm", and also at
                // "ss" when minutes are zero. The format must therefore contain both tokens in
                // that order, or Substring throws; for example, 0.5 with "hh時間mm分ss秒" becomes
                // "30秒".
                format = format.Substring(format.IndexOf("mm"), (format.Length - format.IndexOf("mm")));
                if (time_min == 0)
                {
                    format = format.Substring(format.IndexOf("ss"), (format.Length - format.IndexOf("ss")));
                }

                // When all three parts are zero the result is an empty string rather than "00秒".
                if (hours == 0 && time_min == 0 && time_sec == 0)
                {
                    return "";
                }
            }

            // Seconds use the "00" format, which rounds, so 30.6 seconds shows as "31".
            sTimes = format.Replace("hh", hours.ToString("00")).Replace("mm", time_min.ToString("00")).Replace("ss", time_sec.ToString("00"));

            return sTimes;
        }
        #endregion

        #region staticPublicBlock
        ///function to get the update flag
        public static void getUpdateFlag()
        {
            StreamReader sr = null;
            try
            {
                // Only the first line is read. "UpdateFile=2" sets IsUpdated, and "UpdateFile=1"
                // marks a later run without an update. Any other text, a missing file, or an empty
                // file (ReadLine returns null, so Equals throws) leaves IsUpdated false and
                // IsFirst true.
                sr = new StreamReader(UPDATE_CONFIG_FILENAME);
                string line = sr.ReadLine();
                if (line.Equals(FILE_CONTENT + UPDATED_FLAG))
                {
                    IsUpdated = true;
                    IsFirst = false;
                }
                else if (line.Equals(FILE_CONTENT + NO_UPDATE_FLAG))
                {
                    IsUpdated = false;
                    IsFirst = false;
                }
                else
                {
                    IsUpdated = false;
                    IsFirst = true;
                }
            }
            catch (Exception)
            {
                IsUpdated = false;
                IsFirst = true;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

        }

        ///function to update the file
        public static void updateFile()
        {
            StreamWriter sw = null;
            try
            {
                // StreamWriter overwrites the file, so afterwards it holds only "UpdateFile=2".
                // Write errors are swallowed, and the static flags are not changed here.
                sw = new StreamWriter(UPDATE_CONFIG_FILENAME);
                sw.WriteLine(FILE_CONTENT + UPDATED_FLAG);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

        }

        ///function to update the first flag
        public static void updateFirstFlag()
        {
            StreamWriter sw = null;
            try
            {
                // Writes "UpdateFile=1", which getUpdateFlag reads back as IsFirst false and
                // IsUpdated false.
                sw = new StreamWriter(UPDATE_CONFIG_FILENAME);
                sw.WriteLine(FILE_CONTENT + NO_UPDATE_FLAG);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

        }
        #endregion
    }

}

/*
 * Declares enumerations shared across the program: GAMENID, whose values the main form keeps in
 * currentgamen_id; the SD card check results; and the sleep-stage codes nested in DataDefine.
 */
using System.Windows.Forms;
using static System.Windows.Forms.ListView;

namespace SleepScan
{
    internal enum GAMENID
    {
        /// <summary>
        /// Only USERLIST and TOP have explicit values, and each later member counts up by one from
        /// TOP, so inserting a member renumbers every member after it.
        /// </summary>
        USERLIST = 0,
        TOP = 1,
        KAISEKI,
        KAISEKITYUU,
        GURAFU,
        TENSUI,
        KEKKA,
        NISSI,
        DATA,
        MAME,
        SETTEI,
        SETTEIKAKUNIN,
        KARADAKARUTE,
        CSV,
        CSVSYTURYOKUTYUU,
        KARADAKARUTE_SOUSIN,
        SITEDOWNLOAD,
        GAMEN_1_1,
        GAMEN_1_3,
        GAMEN_1_4,
        GAMEN_1_6,
        GAMEN_2_2,
        GAMEN_2_4,
        GAMEN_2_6,
        GAMEN_2_6_HELP,
        GAMEN_3_3,
        GAMEN_3_5,
        GAMEN_4_2,
        GAMEN_4_3,
        GAMEN_4_4,
        GAMEN_4_5,
        MENU_SUTENJI,
        MENU_GURAFU,
        MENU_TENSUI,
        MENU_RESULT,
        MENU_NISSI,
        MENU_DATA,
        MENU_DATA_ALERT,
        MENU_PRINT,
        MENU_DELETE,
        MENU_MAME,
        MENU_USERSETTING,
    }

    // SDカード状態チェック結果
    internal enum SDSTATECHECK
    {
        NONE,
        EMPTY,
        EXIST,
        REGISTERED,
    }

    internal static class DataDefine
    {
        // 睡眠ステージ（ステージ文字列の値）
        internal enum SleepStage
        {
            /// <summary>
            /// Values start at 1, so a SleepStage left at its default of 0 matches no named stage.
            /// </summary>
            Waking = 1,
            SemiSleep = 2,
            REM = 3,
            Sleep = 4,
        }
    }
}

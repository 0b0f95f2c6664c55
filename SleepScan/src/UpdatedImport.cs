/*
 * Declares native entry points through P/Invoke. These methods contain no logic, and each call
 * goes straight into the named DLL, which must be found at run time or the call throws
 * DllNotFoundException.
 */
using System;
using System.Runtime.InteropServices;

namespace SleepScan
{
    class UpdatedImport
    {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="hWnd">ウインドウハンドル</param>
        [DllImport("TN15SLP.dll")]
        public static extern void pgInit(IntPtr hWnd, IntPtr hPG);
        
        /// <summary>
        /// 実行する
        /// </summary>
        /// <param name="fileName">パス</param>
        [DllImport("TN15SLP.dll")]
        public static extern int Execute(string fileName);

        [DllImport("TN15SLP.dll")]
        public static extern void pgCansel();

        [DllImport("TN15SLP.dll")]
        public static extern int sDPath(string fn);

        [DllImport("TN15SLP.dll")]
        public static extern string gDPath();
    }
}

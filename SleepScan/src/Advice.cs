/*
 * Plain data classes with settable properties and no behavior beyond one default. Advice bundles a
 * title, a list of notes, a description and numeric values. Advicetitle and Advicenotes each hold
 * one title or note string along with integer counters.
 */
using System.Collections.Generic;

namespace SleepScan
{
    public class Advice
    {
        /// <summary>納数</summary>
        public int Nums{ get;set; }

        /// <summary>タイトル</summary>
        public string Title { get; set; }

        /// <summary>ヒント</summary>
        public List<string> Notes { get; set; }

        /// <summary>説明</summary>
        public string Des { get; set; }

        /// <summary>短くしたい睡眠時間</summary>
        public double Time { get; set; }

        /// <summary>ユーザー番号</summary>
        public int No { get; set; }

        /// <summary>
        /// No starts at -1 rather than 0, while Notes stays null until a list is assigned to it.
        /// </summary>
        public Advice()
        {
            No = -1;
        }
    }

    public class Advicetitle
    {
        /// <summary>使用回数</summary>
        public int Time{ get; set; }

        /// <summary>個人ID</summary>
        public int No { get; set; }

        /// <summary>タイトル</summary>
        public string Title { get; set; }
    }

    public class Advicenotes
    {
        /// <summary>使用回数</summary>
        public int Times { get; set; }

        /// <summary>納数</summary>
        public int Num { get; set; }

        /// <summary>テキスト</summary>
        public string Note { get; set; }
    }
}

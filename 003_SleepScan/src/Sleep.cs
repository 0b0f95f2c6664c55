using System;
using System.Collections.Generic;

namespace SleepScan
{
    class SleepData 
    {
        //A01（not null）A02（not null）
        public DateTime A01 { get; set; }       //測定開始 
        public DateTime A02 { get; set; }       //測定終了 

        public double C01 { get; set; }         // 体動数
        public double C02 { get; set; }         // 総入眠潜時
        public double C03 { get; set; }         // 総睡眠時間
        public double C04 { get; set; }         // 総就寝時間
        public double C05 { get; set; }         // 睡眠効率
        public double C08 { get; set; }         // 総覚醒数
        public double C09 { get; set; }         // ２分以上の覚醒数
        public double C10 { get; set; }
        public double C11 { get; set; }         // 深睡眠潜時
        public double D01 { get; set; }         // 中途覚醒時間
        public double D07 { get; set; }         // 深睡眠時間

        public double E01 { get; set; }         // 体動値

        public int E02 { get; set; }            // 睡眠タイプ

        public double F01 { get; set; }         // 睡眠周期

        public string chkDEB { get; set; }      // 解析参考指標

        // 解析結果
        public string B01 { get; set; }         // 睡眠点数
        public string B05 { get; set; }         // 睡眠タイプ
        public string B06 { get; set; }         // 総睡眠時間
        public string B07 { get; set; }         // 深睡眠日数
        public string B08 { get; set; }         // 入眠潜時
        public string B09 { get; set; }         // 身体可動化時間
        public string B10 { get; set; }         // 体動頻度

        //メモ
        public string memo { get; set; }

        //チェックボックスの状態
        //病気＝８、　昼寝＝４、　運動＝２、　飲酒＝１
        //チェックしてない状態で「０」
        public int chkStatus { get; set; }      

        //ファイル情報
        public string folder { get; set; }      // フォルダ
        public string file_name { get; set; }   // ファイル名

    }

    class Sleep
    {
        public DateTime preview_process { get; set; }
        public List<SleepData> sleep_data { get; set; }

    }

}

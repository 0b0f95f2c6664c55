/*
 * Holds the references for a score view: a picture box, a calendar control, a date label, value
 * labels and button-like labels.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// 睡眠点数コントロールのパーツ
    /// </summary>
    class ControlSleepTensuu
    {
        public PictureBox pictureBoxBase;
        public MyCalendar.UserControl1 userControl;
        public Label labelHiduke;
        /// <summary>
        /// Each caption label, such as lblPoint, has a matching field with a _data suffix, so the
        /// caption and the value sit in separate labels.
        /// </summary>
        public Label lblPoint;
        public Label lblPoint_data;
        public Label lblSleepType;
        public Label lblSleepType_data;
        public Label lblDiagram;  
        public Label lblDiagramTime;
        public Label lblDiagramRhythm;
        public Label lblDiagramDeepSleep;
        public Label lblDiagramWakingup;
        public Label lblDiagramTime_data;
        public Label lblDiagramRhythm_data;
        public Label lblDiagramDeepSleep_data;
        public Label lblDiagramWakingup_data;
        /// <summary>
        /// picBoxMae and picBoxTugi are Labels despite their prefix.
        /// </summary>
        public Label picBoxMae;
        public Label picBoxTugi;

        /// <summary>睡眠点数アドバイス取得ボタン</summary>
        public Label btnSleepAdvice;
    }
}

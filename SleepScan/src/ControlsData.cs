/*
 * Groups the controls of a statistics view: count, sleep time and score labels, five button-like
 * labels, a combo box, a calendar control, and an alert area with a grid.
 */
using System.Windows.Forms;

namespace SleepScan
{
    /// <summary>
    /// データの傾向コントロールのパーツ
    /// </summary>
    class ControlsData
    {
        public PictureBox pictureBoxBase;
        /// <summary>
        /// Fields ending in _data and _data1 share a stem with a caption label, so some stems, such
        /// as labelSuiminJikanSaityou, have two value labels.
        /// </summary>
        public Label labelSokuteiKaisu;
        public Label labelSokuteiKaisu_data;
        public Label labelSuiminJikan;
        public Label labelSuiminJikanHeikin;
        public Label labelSuiminJikanHeikin_data;
        public Label labelSuiminJikanSaityou;
        public Label labelSuiminJikanSaityou_data;
        public Label labelSuiminJikanSaityou_data1;
        public Label labelSuiminJikanSaitan;
        public Label labelSuiminJikanSaitan_data;
        public Label labelSuiminJikanSaitan_data1;
        public Label labelSuiminTensu;        
        public Label labelSuiminTensuHeikin;
        public Label labelSuiminTensuHeikin_data;
        public Label labelSuiminTensuSaikou;
        public Label labelSuiminTensuSaikou_data;
        public Label labelSuiminTensuSaikou_data1;
        public Label labelSuiminTensuSaitei;
        public Label labelSuiminTensuSaitei_data;
        public Label labelSuiminTensuSaitei_data1;
        public Label btnSuiminJikanAlert;
        public Label btnSuiminJikanSaityou;
        public Label btnSuiminJikanSaitan;
        public Label btnSuiminTensuSaikou;
        public Label btnSuiminTensuSaitei;
        public ComboBox comboBoxChoose;
        public Label labelChoose;
        public MyCalendar.UserControl1 userControl;


        //どきどき通知
        public Label lblAlert;
        /// <summary>
        /// btnGotoData is a Label like the other button fields, and dgvAlert is the only grid held
        /// here.
        /// </summary>
        public Label btnGotoData;
        public Label lblAlertLevel;
        public Label lblAlertLevel_result;
        public DataGridView dgvAlert;
    }
}

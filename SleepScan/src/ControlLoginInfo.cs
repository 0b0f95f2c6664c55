/*
 * Holds the references for a form made of labels, two radio controls, user name and password
 * inputs, year, month and day combo boxes and four check boxes. All of them are public fields, and
 * the class has no logic.
 */
using System.Windows.Forms;
using MyCheckBox;
using MyRadio;

namespace SleepScan
{
    class ControlLoginInfo
    {
        public Label lblTitle1;
        public Label lblTitle2;

        public Label lblGender;
        public Label lblDate;

        public Label lblFemale;
        public Label lblMale;

        public Label lblYear;
        public Label lblMonth;
        public Label lblDay;

        public Label lblID;
        public Label lblChanges;
        public Label lblPassword;
        public Label lblPwdNotice;
        public Label lblRePassword;

        public Label lblFourUsers;
        public Label lblFourUsersHelp;
        public Label lblAutoAnalysis;
        public Label lblAutoAnalysisHelp;
        public Label lblSdDataDelete;
        public Label lblSdDataDeleteHelp;
        public Label lblSdDataStore;
        public Label lblSdDataStoreHelp;

        public Label lblHelp1;
        public Label lblHelp2;
        public Label lblHelp3;
        public Label lblHelp4;
        public Label lblClickBtn;

        /// <summary>
        /// These are two separate radio controls, and nothing here ties them into a group, so any
        /// exclusive selection depends on the code that uses them.
        /// </summary>
        public MyRadio.UserControl1 radio1;
        public MyRadio.UserControl1 radio2;

        public ComboBox cboUserName;
        public TextBox txtUserName;
        public TextBox txtPassword;
        public TextBox txtPasswordKakunin;

        /// <summary>
        /// The date parts are three independent combo boxes, so no rule here keeps the day valid
        /// for the chosen month.
        /// </summary>
        public ComboBox cboYear;
        public ComboBox cboMonth;
        public ComboBox cboDay;

        public MyCheckBox.UserControl1 chkFourUser;
        public MyCheckBox.UserControl1 chkAutoAnalysis;
        public MyCheckBox.UserControl1 chkDataDelete;
        public MyCheckBox.UserControl1 chkDataStore;
    }
}

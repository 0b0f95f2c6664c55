using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Net.Mail;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing.Printing;
using System.Management;
using System.Security.Principal;
using SleepScan.Properties;

namespace SleepScan
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        #region 宣言

        [DllImport("TN12SLP.dll")]
        public static extern void pgInit(IntPtr hWnd ,IntPtr hPG);
        [DllImport("TN12SLP.dll")]
        public static extern int Execute(string fileName);
        [DllImport("TN12SLP.dll")]
        public static extern void pgCansel();
        [DllImport("TN12SLP.dll")]
        public static extern int sDPath(string fn);
        [DllImport("TN12SLP.dll")]
        public static extern string gDPath();
 
        const int PASSWORD_MAXLENGTH = 12;
        
        //titleの複数書かれた座標で使用する
        public const int TITLE_POSY_17 = 17;
        public const int TITLE_POSY_42 = 42;
        public const int TITLE_POSY_52 = 52;
        public const int TITLE_POSY_60 = 60;

        //夢内容の表示画面
        const int MAME_TEXT_X = 55;
        const int MAME_TEXT_Y = 145;
        const int MAME_TEXT_WIDTH = 612;
        const int MAME_TEXT_HEIGHT = 375;
        const int MAME_TEXT_LINE_HEIGHT = 22;

        public const int GURAFUKIKAN_DAY = 0;		// グラフの表示期間　日間
        public const int GURAFUKIKAN_WEEK = 1;	// グラフの表示期間　週間
        public const int GURAFUKIKAN_MONTH = 2;	// グラフの表示期間　月間
        public const int GURAFUKIKAN_YOUBIHEIKIN = 3;

        System.ComponentModel.ComponentResourceManager resources;

        public int selectUserIndex;
        public int select_id;
        int current_sleep_index;
        SleepData current_sleep_data;
        int gurafu_kikan;	// 月か週か日か
        bool flag_kaisekityuu;
        bool flag_checkall;
        bool flag_checknull;
        GAMENID returngamen_id;
        GAMENID prereturngamen_id;
        // 現在の表示ID
        GAMENID currentgamen_id;

        private PictureBox printBox;
        int NowHour,defHour;

        private System.ComponentModel.IContainer components;

        public Graphics gurafu_g;
        public Font gurafu_font;
        private SolidBrush gurafu_brush;
        private SolidBrush text_brush;
        private SolidBrush text_brush_white;
        private SolidBrush point_brush;
        private SolidBrush orange_brush;
        private SolidBrush text_SatDay_brush;
        private SolidBrush text_Sunday_brush;
        private SolidBrush pink_brush;
        private PicBox[] boxes;
        private Pen point_pen;
        private Thread sdReadThread;
        private FrmSleepAdvice frmAdvice;

        public Graphics stage_g;
        public SolidBrush stage_brush;
        public Font stage_font;
        public Pen stage_pen_black;
        public Pen stage_pen_red;

        public DateTime nissi_time;
        
        #endregion

        public bool IsLoginWithoutSdCard { get; set; }
        public bool IsAdminLogin { get; set; }
        public bool IsHaveMainMenu { get; set; }
        public bool IsHaveNoAnalysisFile { get; set; }
        public bool EnableAlertInAdmin { get; set; }

        protected override void Dispose( bool disposing )
        {
            if ( flag_kaisekityuu )
            {
                //アプリケーションを隔離
                if ( Common.IsUpdated )
                {
                    UpdatedImport.pgCansel();
                }
                else
                {
                    pgCansel();
                }
                flag_kaisekityuu = false;
            }
          
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void AddMenu()
        {
            this.Controls.Add(ctl_menu.lblTop);
            this.Controls.Add(ctl_menu.lblPrint);
            this.Controls.Add(ctl_menu.lblDelete);
            this.Controls.Add(ctl_menu.lblMametisiki);
            this.Controls.Add(ctl_menu.lblUserSetting);
            this.Controls.Add(ctl_menu.labelName);
            this.Controls.Add(ctl_menu.lblLogout);
            this.Controls.Add(ctl_menu.pictureBoxMenu);
            
            InitializePopupMenu();
        }

        public void InitScene()
        {
            this.BackgroundImage = null;
            this.AutoScrollPosition = new Point( 0, 0 );
            if ( flag_kaisekityuu )
            {
                //アプリケーションを隔離
                if ( Common.IsUpdated )
                {
                    UpdatedImport.pgCansel();
                }
                else
                {
                    pgCansel();
                }
                flag_kaisekityuu = false;
            }
        }

        public void InitializeComponent()
        {
            IsHaveMainMenu = false;
            IsLoginWithoutSdCard = false;
            IsAdminLogin = false;
            EnableAlertInAdmin = false;

            currentgamen_id = GAMENID.GAMEN_1_1;
            prereturngamen_id = returngamen_id = currentgamen_id;

            InitScene();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form1 ) );
            ctl_sdInit.lblNotRead = new System.Windows.Forms.Label();
            ctl_sdInit.picLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(ctl_sdInit.picLogo)).BeginInit();
            this.SuspendLayout();

            current_sleep_data = null;
            current_sleep_index = 0;

            SetLabel3(ref label2, "個人認証をおこないます", 240);
            SetLabel3(ref label3, "SDメモリーカードを入れてください", 300);

            SetLabel2(ctl_sdInit.lblNotRead, "btn_SdRead_Cognizance", "btn_SdRead_Cognizance", "SDメモリーカードなしで閲覧する", font16B, whiteColor,
                310, 492, 420, 68, new EventHandler(lblSdReadCognizance_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            
            ctl_sdInit.picLogo.Image = ((System.Drawing.Image)(resources.GetObject( "head1" )));
            ctl_sdInit.picLogo.Location = new System.Drawing.Point( 0, 0 );
            ctl_sdInit.picLogo.Name = "pictureBox1";
            ctl_sdInit.picLogo.Size = new System.Drawing.Size( 1024, 30 );
            ctl_sdInit.picLogo.TabIndex = 1;
            ctl_sdInit.picLogo.TabStop = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Shown += new System.EventHandler( this.frmSdInit_Shown );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
            // 画面の大きさを最小にした時にスクロールバーを表示する
            // ※これがないと小さくすると表示されるようにはなるが、ドラッグしたり閉じるボタンをできなくなる
            this.AutoScroll = true;
            this.AutoScrollMinSize = this.ClientSize;
            this.Icon = SleepScan.Properties.Resources.SleepScanSmall;

            this.Controls.Clear();
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.ctl_sdInit.lblNotRead );
            this.BackColor = System.Drawing.Color.FromArgb( 255, 255, 255 );
            this.Name = "SleepScan";
            this.Text = Properties.Settings.Default.AppCaption;
            this.BackColor = Color.White;
            this.MaximizeBox = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(ctl_sdInit.picLogo)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

            ctl_Common.lblReturn = new System.Windows.Forms.Label();
            SetLabel2(ctl_Common.lblReturn, "btn_Return", "btn_Return", "戻　る", font16B, whiteColor,
                800, 532, 202, 49, new EventHandler(modoru_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            ctl_Common.btnDataExist = new System.Windows.Forms.Label();
            SetLabel2(ctl_Common.btnDataExist, "btn_dataexist", "btn_dataexist", "未解析データあり", font11B, red230Color,
                874, 2, 143, 23, new EventHandler(btnDataExist_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            ctl_Common.lblTabTitle = new System.Windows.Forms.Label();
            SetLabel(ctl_Common.lblTabTitle, "lblTabTitle", "", font15B, whiteColor,
                26, 12 );
        }

        public void InitializeSdRead()
        {
            InitScene();

            SetLabel3(ref label2, "SDメモリーカードを確認しています", 240);
            SetLabel3(ref label3, "少々おまちください", 300);

            this.Controls.Clear();
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
        }

        public void InitializeSdReadErr()
        {
            currentgamen_id = GAMENID.GAMEN_1_3;
            InitScene();

            ctl_sdInit.lblRetryRead = new System.Windows.Forms.Label();

            SetLabel3("SDメモリーカードを認識できませんでした", 235);

            SetLabel2(ctl_sdInit.lblRetryRead, "btn_SdRetryRead", "btn_SdRetryRead", "再認識", font26B, whiteColor,
                338, 310, 359, 113, new EventHandler(lblSdRetryRead_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            this.Controls.Clear();
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_sdInit.lblRetryRead);
            this.Controls.Add(this.ctl_Common.lblReturn);
        }


        /// <summary>
        /// 初回起動画面
        /// </summary>
        public void InitializeNewInherit()
        {
            currentgamen_id = GAMENID.GAMEN_1_4;
            prereturngamen_id = returngamen_id;
            returngamen_id = currentgamen_id;

            InitScene();

            ctl_newLogin.label1 = new Label();
            ctl_newLogin.lblNewLogin = new Label();
            ctl_newLogin.lblDataInherit = new Label();

            SetLabel(ctl_newLogin.label1, "label1", "", font24, grey89Color,
                180, 420 );
            ctl_newLogin.label1.Visible = false;

            // 新規登録ボタン
            SetLabel2(ctl_newLogin.lblNewLogin, "btn_NewLogin", "btn_NewInherit", "新規登録", font26B, whiteColor,
                145, 215, 355, 140, new EventHandler(lblNewLogin_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            

            // データ継承ボタン
            SetLabel2(ctl_newLogin.lblDataInherit, "btn_DataInherit", "btn_NewInherit", "データ継承", font26B, whiteColor,
                533, 215, 355, 140, new EventHandler(lblDataInherit_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            
            this.Controls.Clear();
            this.Controls.Add(this.ctl_newLogin.label1);
            this.Controls.Add(this.ctl_newLogin.lblNewLogin);
            this.Controls.Add(this.ctl_newLogin.lblDataInherit);
            this.Controls.Add(this.ctl_Common.lblReturn);
        }

        /// <summary>
        /// 新規登録／初期化確認
        /// </summary>
        public void InitializeNewInit()
        {
            InitScene();

            ctl_newLogin.label1 = new Label();
            ctl_newLogin.label2 = new Label();
            ctl_newLogin.lblYes = new System.Windows.Forms.Label();
            ctl_newLogin.lblNo = new System.Windows.Forms.Label();

            SetLabel3("登録済みのユーザー情報があります");

            SetLabel(ctl_newLogin.label2, "label2", "初期化しますか？", font24, grey89Color,
                380, 200 );

            SetLabel2(ctl_newLogin.lblYes, "btn_Yes", "btn_Yes", "は　い", font26B, whiteColor,
                145, 305, 357, 113, new EventHandler(lblNewYes_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            SetLabel2(ctl_newLogin.lblNo, "btn_No", "btn_No", "いいえ", font26B, whiteColor,
                533, 305, 357, 113, new EventHandler(lblNewNo_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));


            this.Controls.Clear();
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_newLogin.label2);
            this.Controls.Add(this.ctl_newLogin.lblYes);
            this.Controls.Add(this.ctl_newLogin.lblNo);
            // 背景色変更
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "bg_NewInit" )));
        }
        /// <summary>
        /// データ継承／認証(ユーザー作成)
        /// </summary>
        public void InitializeDataInheritCertification()
        {
            currentgamen_id = GAMENID.GAMEN_1_6;

            InitScene();

            ctl_loginInfo.lblGender = new System.Windows.Forms.Label();
            ctl_loginInfo.lblDate = new System.Windows.Forms.Label();
            ctl_loginInfo.lblFemale = new System.Windows.Forms.Label();
            ctl_loginInfo.lblMale = new System.Windows.Forms.Label();
            ctl_loginInfo.lblYear = new System.Windows.Forms.Label();
            ctl_loginInfo.lblMonth = new System.Windows.Forms.Label();
            ctl_loginInfo.lblDay = new System.Windows.Forms.Label();
            ctl_loginInfo.lblClickBtn = new System.Windows.Forms.Label();

            ctl_loginInfo.radio1 = new MyRadio.UserControl1();
            ctl_loginInfo.radio2 = new MyRadio.UserControl1();
            ctl_loginInfo.cboYear = new System.Windows.Forms.ComboBox();
            ctl_loginInfo.cboMonth = new System.Windows.Forms.ComboBox();
            ctl_loginInfo.cboDay = new System.Windows.Forms.ComboBox();

            SetLabel3("次の項目を入力してください", TITLE_POSY_52);

            // エラーメッセージ
            SetLabel3(ref label2, "認証できませんでした", 32, false, red230Color);
            SetLabel3(ref label3, "入力しなおしてください", 72, false, red230Color);

            SetLabel(ctl_loginInfo.lblGender, "lblGender", "性　　別：", font15, grey89Color,
                260, 218 );
            SetLabel(ctl_loginInfo.lblFemale, "lblFemale", "女性", font12, grey89Color,
                410, 218 );
            SetLabel(ctl_loginInfo.lblMale, "lblMale", "男性", font12, grey89Color,
                600, 218 );
            SetLabel(ctl_loginInfo.lblDate, "lblDate", "生年月日：", font15, grey89Color,
                260, 275 );
            SetLabel(ctl_loginInfo.lblYear, "lblYear", "年（西暦）", font12, grey89Color,
                478, 278);
            SetLabel(ctl_loginInfo.lblMonth, "lblMonth", "月", font12, grey89Color,
                632, 278 );
            SetLabel(ctl_loginInfo.lblDay, "lblDay", "日", font12, grey89Color,
                740, 278 );

            SetLabel2(ctl_loginInfo.lblClickBtn, "btn_Certification", "btn_Check", "認　証", font26B, whiteColor,
                339, 359, 357, 113, new EventHandler(lblCertification_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));


            int pos_x = 380;
            int pos_y = 268;
            int height = 26;
            int[] width = new int[] { 92, 58, 58 };

            // 性別ラジオボタン
            this.ctl_loginInfo.radio1.Location = new System.Drawing.Point(373, 212);
            this.ctl_loginInfo.radio1.Name = "radio1";
            this.ctl_loginInfo.radio1.Click += new System.EventHandler(this.login_rdoSexWomen_Click);
            this.ctl_loginInfo.radio1.SetCheck(true);
            this.ctl_loginInfo.radio1.TabStop = false;
            this.ctl_loginInfo.radio2.Location = new System.Drawing.Point(564, 212);
            this.ctl_loginInfo.radio2.Name = "radio2";
            this.ctl_loginInfo.radio2.Click += new System.EventHandler(this.login_rdoSexMan_Click);
            this.ctl_loginInfo.radio2.TabStop = false;

            // コンボボックス
            ctl_loginInfo.cboYear.Font = fontMUG18;
            this.ctl_loginInfo.cboYear.FormattingEnabled = true;
            this.ctl_loginInfo.cboYear.Location = new System.Drawing.Point(pos_x, pos_y);
            this.ctl_loginInfo.cboYear.Name = "year";
            this.ctl_loginInfo.cboYear.Size = new System.Drawing.Size(width[0], height);
            this.ctl_loginInfo.cboYear.TabIndex = 1;
            ctl_loginInfo.cboYear.FlatStyle = FlatStyle.Flat;
            this.ctl_loginInfo.cboYear.KeyDown += new System.Windows.Forms.KeyEventHandler(combo_KeyDown);
            this.ctl_loginInfo.cboYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(combo_KeyPress);

            // コンボ
            int n;
            int nYear;
            nYear = DateTime.Now.Year;
            for (n = 0; n < 120; n++)
            {
                ctl_loginInfo.cboYear.Items.Add( nYear.ToString() );
                nYear--;
            }
            ctl_loginInfo.cboYear.SelectedItem = DateTime.Now.Year.ToString();
            ctl_loginInfo.cboYear.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboYear.SelectedIndexChanged += new System.EventHandler(this.comboBirth_SelectedIndexChanged);
            ctl_loginInfo.cboYear.ForeColor = grey89Color;

            pos_x = 566;
            ctl_loginInfo.cboMonth.Font = fontMUG18;
            this.ctl_loginInfo.cboMonth.FormattingEnabled = true;
            this.ctl_loginInfo.cboMonth.Location = new System.Drawing.Point(pos_x, pos_y);
            this.ctl_loginInfo.cboMonth.Name = "month";
            this.ctl_loginInfo.cboMonth.Size = new System.Drawing.Size(width[1], height);
            this.ctl_loginInfo.cboMonth.TabIndex = 2;
            ctl_loginInfo.cboMonth.FlatStyle = FlatStyle.Flat;
            this.ctl_loginInfo.cboMonth.Items.AddRange( new object[]{"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"} );
            this.ctl_loginInfo.cboMonth.SelectedItem = "1";
            ctl_loginInfo.cboMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboMonth.SelectedIndexChanged += new System.EventHandler(this.comboBirth_SelectedIndexChanged);
            this.ctl_loginInfo.cboMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(combo_KeyDown);
            this.ctl_loginInfo.cboMonth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(combo_KeyPress);
            ctl_loginInfo.cboMonth.ForeColor = grey89Color;

            pos_x = 676;
            ctl_loginInfo.cboDay.Font = fontMUG18;
            this.ctl_loginInfo.cboDay.FormattingEnabled = true;
            this.ctl_loginInfo.cboDay.Location = new System.Drawing.Point(pos_x, pos_y);
            this.ctl_loginInfo.cboDay.Name = "day";
            this.ctl_loginInfo.cboDay.Size = new System.Drawing.Size(width[2], height);
            this.ctl_loginInfo.cboDay.TabIndex = 3;
            ctl_loginInfo.cboDay.FlatStyle = FlatStyle.Flat;
            login_SetComboDay();
            this.ctl_loginInfo.cboDay.SelectedItem = "1";
            ctl_loginInfo.cboDay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctl_loginInfo.cboDay.KeyDown += new System.Windows.Forms.KeyEventHandler(combo_KeyDown);
            this.ctl_loginInfo.cboDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(combo_KeyPress);
            ctl_loginInfo.cboDay.ForeColor = grey89Color;


            this.Controls.Clear();
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctl_loginInfo.lblGender);
            this.Controls.Add(this.ctl_loginInfo.lblFemale);
            this.Controls.Add(this.ctl_loginInfo.lblMale);
            this.Controls.Add(this.ctl_loginInfo.lblDate);
            this.Controls.Add(this.ctl_loginInfo.lblYear);
            this.Controls.Add(this.ctl_loginInfo.lblMonth);
            this.Controls.Add(this.ctl_loginInfo.lblDay);
            this.Controls.Add(this.ctl_loginInfo.lblClickBtn);
            this.Controls.Add(this.ctl_Common.lblReturn);
            this.Controls.Add(this.ctl_loginInfo.radio1);
            this.Controls.Add(this.ctl_loginInfo.radio2);
            this.Controls.Add(this.ctl_loginInfo.cboYear);
            this.Controls.Add(this.ctl_loginInfo.cboMonth);
            this.Controls.Add(this.ctl_loginInfo.cboDay);
            // 背景色変更
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bg_Inherit")));
        }
        /// <summary>
        /// データ継承／認証（認証）
        /// </summary>
        public void InitializeDataInherit(List<ComboBoxUserItem> userList)
        {
            currentgamen_id = GAMENID.GAMEN_2_2;

            InitScene();

            ctl_loginInfo.lblID = new System.Windows.Forms.Label();
            ctl_loginInfo.lblPassword = new System.Windows.Forms.Label();
            ctl_loginInfo.lblClickBtn = new System.Windows.Forms.Label();

            ctl_loginInfo.cboUserName = new System.Windows.Forms.ComboBox();
            ctl_loginInfo.txtPassword = new System.Windows.Forms.TextBox();

            SetLabel3("次の項目を入力してください", TITLE_POSY_52);

            // エラーメッセージ
            SetLabel3(ref label2, "パスワードがちがいます", TITLE_POSY_52, false, red230Color);

            SetLabel(ctl_loginInfo.lblID, "lblID", "I　D：", font15, grey89Color,
                295, 218 );
            SetLabel(ctl_loginInfo.lblPassword, "lblPassword", "パスワード：", font15, grey89Color,
                233, 275 );

            SetLabel2(ctl_loginInfo.lblClickBtn, "btn_Inherit", "btn_Check", "継　承", font26B, whiteColor,
                339, 359, 357, 113, new EventHandler(lblInherit_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            int pos_x = 380;
            int pos_y = 211;
            int height = 26;
            int width = 352;
            int height_text = 26;
            
            ctl_loginInfo.cboUserName.Font = fontMUG18;
            this.ctl_loginInfo.cboUserName.FormattingEnabled = true;
            this.ctl_loginInfo.cboUserName.Location = new System.Drawing.Point(pos_x, pos_y);
            this.ctl_loginInfo.cboUserName.Name = "userlist";
            this.ctl_loginInfo.cboUserName.Size = new System.Drawing.Size(width, height);
            this.ctl_loginInfo.cboUserName.TabIndex = 1;
            ctl_loginInfo.cboUserName.FlatStyle = FlatStyle.Flat;
            ctl_loginInfo.cboUserName.Sorted = true;
            ctl_loginInfo.cboUserName.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboUserName.ForeColor = grey89Color;
            foreach ( ComboBoxUserItem item in userList )
            {
                ctl_loginInfo.cboUserName.Items.Add( item );
            }
            if ( ctl_loginInfo.cboUserName.Items.Count > 0 )
            {
                ctl_loginInfo.cboUserName.SelectedIndex = 0;
            }

            ctl_loginInfo.txtPassword.Font = fontMUG18;
            this.ctl_loginInfo.txtPassword.Location = new System.Drawing.Point( pos_x, 272);
            this.ctl_loginInfo.txtPassword.Name = "newpassword";
            this.ctl_loginInfo.txtPassword.Size = new System.Drawing.Size( width, height_text );
            this.ctl_loginInfo.txtPassword.TabIndex = 2;
            this.ctl_loginInfo.txtPassword.Text = "";
            this.ctl_loginInfo.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_loginInfo.txtPassword.MaxLength = PASSWORD_MAXLENGTH;
            this.ctl_loginInfo.txtPassword.PasswordChar = '●';
            this.ctl_loginInfo.txtPassword.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            ctl_loginInfo.txtPassword.ForeColor = grey89Color;


            this.Controls.Clear();
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_loginInfo.lblID);
            this.Controls.Add(this.ctl_loginInfo.lblPassword);
            this.Controls.Add(this.ctl_loginInfo.lblClickBtn);
            this.Controls.Add(this.ctl_Common.lblReturn);
            this.Controls.Add(this.ctl_loginInfo.cboUserName);
            this.Controls.Add(this.ctl_loginInfo.txtPassword);

            // 背景色変更
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bg_InheritCheck")));
        }
    }
}

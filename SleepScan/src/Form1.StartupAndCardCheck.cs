/*
 * Runs the main window's startup flow: wait for a recorder memory card, work out how the card and
 * this PC relate, then open the matching registration, login or data-inheritance screen. Two
 * background threads do the waiting and checking. SdReadThread polls until a card appears and then
 * hands control to the UI thread, which starts SdCheckThread. SdCheckThread sorts the card and PC
 * state into an SDSTATECHECK value, and FinishSdCheckThread turns that value back into a screen on
 * the UI thread. Label mouse handlers swap button images taken from the form's resource manager,
 * and the click handlers ask ConfigControl about stored users. Those handlers set currentUser,
 * currentAdmin, selectUserIndex, IsLoginWithoutSdCard and IsAdminLogin, which the next screens
 * rely on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets the login flags and loads resources before building the controls. The label mouse
        /// handlers look up images through resources, so it has to be assigned before any of those
        /// events can fire.
        /// </summary>
        public Form1()
        {
            // Start with the first user entry, login with a card, and no main menu shown yet. The
            // back button and the certification handlers branch on these values.
            selectUserIndex = 0;
            IsLoginWithoutSdCard = false;
            IsHaveMainMenu = false;
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(SleepScan.Form1));
            load_MametisikiText();
            ClientSize = new Size(1024, 600);
            // ClientSize is fixed to 1024x600 first. base.Size then holds the outer size including
            // borders, so the window can never be enlarged past its starting size.
            this.MaximumSize = base.Size;
            this.InitializeComponent();

            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together let WinForms
            // paint into an off-screen buffer, which cuts flicker when whole screens of controls
            // are swapped.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

        }

        /// <summary>
        /// Replaced by the login and inheritance handlers with the result of a ConfigControl
        /// password check. A failed check stores null here, so after a rejected password
        /// currentUser stays null until the next successful lookup.
        /// </summary>
        public UserData currentUser = new UserData();
        /// <summary>
        /// Set only on the administrator path of lblInheritCheck_Click, and it is null after a
        /// rejected administrator password.
        /// </summary>
        public AdminData currentAdmin = new AdminData();
        public Hashtable htUserInfo = new Hashtable();
        private Sleep sleep = new Sleep();

        /// <summary>
        /// Each screen's control set is created once along with the form. Handlers in this file
        /// write straight into ctl_newLogin and ctl_loginInfo instead of creating new controls.
        /// </summary>
        private ControlsMenu ctl_menu = new ControlsMenu();
        private ControlsKaiseki ctl_kaiseki = new ControlsKaiseki();
        private ControlsKekka ctl_kekka = new ControlsKekka();
        private ControlsMame ctl_mame = new ControlsMame();
        private ControlsGurafu ctl_gurafu = new ControlsGurafu();
        private ControlsNissi ctl_nissi = new ControlsNissi();
        private ControlsData ctl_data = new ControlsData();
        private ControlsKaisekiTyuu ctl_kaisekityuu = new ControlsKaisekiTyuu();
        private ControlsCsv ctl_csv = new ControlsCsv();
        private ControlsCsvSyuturyokuTyuu ctl_csvsyuturyokutyuu = new ControlsCsvSyuturyokuTyuu();

        /// <summary>
        /// Status texts for the information screen. lblInherit_Click passes STR_INFO2 both to
        /// InitializeShowInfo and to DealInheritAnalysis, so the same text is shown while the
        /// inherited data is processed.
        /// </summary>
        readonly string STR_INFO1 = "データを同期しました";
        readonly string STR_INFO2 = "データを継承しています";
        readonly string STR_INFO3 = "データの継承が完了しました";

        private ControlsSdInitial ctl_sdInit = new ControlsSdInitial();
        private ControlNewLogin ctl_newLogin = new ControlNewLogin();
        private ControlMultiLogin ctl_multiLogin = new ControlMultiLogin();
        private ControlLoginInfo ctl_loginInfo = new ControlLoginInfo();
        private ControlNewLoginHelpInfo ctl_loginHelpInfo = new ControlNewLoginHelpInfo();
        private ControlAnalysis ctl_Analysis = new ControlAnalysis();
        private ControlUserListView ctl_UserList = new ControlUserListView();
        private ControlCommon ctl_Common = new ControlCommon();
        private ControlPopupMenu ctl_PopupMenu = new ControlPopupMenu();
        private ControlSleepTensuu ctl_Tensuu = new ControlSleepTensuu();
        private ControlResult ctl_Result = new ControlResult();
        private ControlDelete ctl_Delete = new ControlDelete();
        OpenFileDialog dialog = new OpenFileDialog();             //ファイルダイヤログを表示(睡眠脳波)
        PrintDocument print_doc = new PrintDocument();
        private DateTime gurafu_time = new DateTime();

        List<string> mametisiki_text = new List<string>();
        List<string> files_suimin = new List<string>();

        DataSyuukei data_syuukei = new DataSyuukei();
        DataAlertList data_alertlist = new DataAlertList();

        public Dictionary<string,DateTime> datelist = new Dictionary<string,DateTime>();

        /// <summary>
        /// Same typeface as every font field below whose name does not start with fontMUG.
        /// </summary>
        private string default_fontname = "HG丸ｺﾞｼｯｸM-PRO";

        /// <summary>
        /// Each colour is named after one of its RGB components. For example, grey89Color is (89,
        /// 87, 87), the same value as colorFont further down.
        /// </summary>
        private Color grey89Color = Color.FromArgb(89, 87, 87);
        private Color grey212Color = Color.FromArgb(212, 212, 212);
        private Color grey239Color = Color.FromArgb(239, 239, 241);
        private Color grey224Color = Color.FromArgb(224, 224, 224);
        private Color whiteColor = Color.FromArgb(255, 255, 255);
        private Color darkBlueColor = Color.FromArgb(0, 79, 126);
        private Color orangeColor = Color.FromArgb(180, 97, 0);
        private Color red230Color = Color.FromArgb(230, 0, 18);
        private Color red182Color = Color.FromArgb(182, 0, 5);
        private Color red164Color = Color.FromArgb(164, 0, 44);
        private Color red231Color = Color.FromArgb(231, 51, 110);
        private Color red232Color = Color.FromArgb(232, 82, 152);
        private Color red238Color = Color.FromArgb(238, 28, 37);
        private Color red239Color = Color.FromArgb(239, 60, 118);
        private Color blue164Color = Color.FromArgb(0, 103, 164);
        private Color blue242Color = Color.FromArgb(181, 220, 242);
        private Color blue236Color = Color.FromArgb(0, 175, 236);
        private Color blue169Color = Color.FromArgb(0, 117, 169);
        private Color blue186Color = Color.FromArgb(0, 130, 186);
        private Color blue203Color = Color.FromArgb(0, 141, 203);
        private Color blue194Color = Color.FromArgb(0, 125, 194);
        private Color blue133Color = Color.FromArgb(66, 56, 133);
        private Color yellow138Color = Color.FromArgb(138, 128, 0);
        private Color yellow247153Color = Color.FromArgb(255, 247, 153);
        private Color green102Color = Color.FromArgb(74, 102, 53);
        private Color green177Color = Color.FromArgb(129, 177, 26);
        private Color green101Color = Color.FromArgb(53, 101, 7);
        private Color green173Color = Color.FromArgb(121, 173, 55);

        /// <summary>
        /// Fonts are built once per form, all in points and with the same character-set value. The
        /// name gives the size, and a trailing B means bold: font14B is 14 pt bold.
        /// </summary>
        private Font font8 = new Font("HG丸ｺﾞｼｯｸM-PRO", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font9 = new Font("HG丸ｺﾞｼｯｸM-PRO", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font10 = new Font("HG丸ｺﾞｼｯｸM-PRO", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font11 = new Font("HG丸ｺﾞｼｯｸM-PRO", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font12 = new Font("HG丸ｺﾞｼｯｸM-PRO", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font13 = new Font("HG丸ｺﾞｼｯｸM-PRO", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font14 = new Font("HG丸ｺﾞｼｯｸM-PRO", 14, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font15 = new Font("HG丸ｺﾞｼｯｸM-PRO", 15, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font16 = new Font("HG丸ｺﾞｼｯｸM-PRO", 16, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font18 = new Font("HG丸ｺﾞｼｯｸM-PRO", 18, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font20 = new Font("HG丸ｺﾞｼｯｸM-PRO", 20, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font22 = new Font("HG丸ｺﾞｼｯｸM-PRO", 22, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font24 = new Font("HG丸ｺﾞｼｯｸM-PRO", 24, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font26 = new Font("HG丸ｺﾞｼｯｸM-PRO", 26, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font28 = new Font("HG丸ｺﾞｼｯｸM-PRO", 28, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font font36 = new Font("HG丸ｺﾞｼｯｸM-PRO", 36, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

        private Font font7B = new Font("HG丸ｺﾞｼｯｸM-PRO", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font8B = new Font("HG丸ｺﾞｼｯｸM-PRO", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font9B = new Font("HG丸ｺﾞｼｯｸM-PRO", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font10B = new Font("HG丸ｺﾞｼｯｸM-PRO", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font11B = new Font("HG丸ｺﾞｼｯｸM-PRO", 11, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font12B = new Font("HG丸ｺﾞｼｯｸM-PRO", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font13B = new Font("HG丸ｺﾞｼｯｸM-PRO", 13, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font14B = new Font("HG丸ｺﾞｼｯｸM-PRO", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font15B = new Font("HG丸ｺﾞｼｯｸM-PRO", 15, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font16B = new Font("HG丸ｺﾞｼｯｸM-PRO", 16, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font18B = new Font("HG丸ｺﾞｼｯｸM-PRO", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font19B = new Font("HG丸ｺﾞｼｯｸM-PRO", 19, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font20B = new Font("HG丸ｺﾞｼｯｸM-PRO", 20, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font22B = new Font("HG丸ｺﾞｼｯｸM-PRO", 22, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font24B = new Font("HG丸ｺﾞｼｯｸM-PRO", 24, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font26B = new Font("HG丸ｺﾞｼｯｸM-PRO", 26, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font28B = new Font("HG丸ｺﾞｼｯｸM-PRO", 28, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font36B = new Font("HG丸ｺﾞｼｯｸM-PRO", 36, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font font40B = new Font("HG丸ｺﾞｼｯｸM-PRO", 40, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));

        /// <summary>
        /// Second typeface, following the same naming rule with an fontMUG prefix. For example,
        /// fontMUG36B is 36 pt bold.
        /// </summary>
        private Font fontMUG10 = new Font("MS UI Gothic", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG12 = new Font("MS UI Gothic", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG13 = new Font("MS UI Gothic", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG14 = new Font("MS UI Gothic", 14, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG18 = new Font("MS UI Gothic", 18, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG20 = new Font("MS UI Gothic", 20, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG36 = new Font("MS UI Gothic", 36, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG48 = new Font("MS UI Gothic", 48, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

        private Font fontMUG9B = new Font("MS UI Gothic", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG10B = new Font("MS UI Gothic", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG12B = new Font("MS UI Gothic", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG14B = new Font("MS UI Gothic", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG20B = new Font("MS UI Gothic", 20, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG28B = new Font("MS UI Gothic", 28, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        private Font fontMUG36B = new Font("MS UI Gothic", 36, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));

        private Font fontLabelText = new Font("HG丸ｺﾞｼｯｸM-PRO", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

        /// <summary>
        /// Text colour; it has the same RGB value as grey89Color.
        /// </summary>
        private Color colorFont = Color.FromArgb(89, 87, 87);
        public string masterPassword = "<MASTER_PASSWORD>";      //マスタパスワード
        private Color mameBackColor = Color.White;             //マメティシキ

        /// <summary>
        /// lblCertification_Click and the two inherit handlers hide label1 and show label2 (and
        /// label3) to signal a failed lookup or password.
        /// </summary>
        private System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
        private System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
        private System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
        private System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();

        /// <summary>
        /// Adds ResizeRedraw and Opaque on top of the constructor's styles. With Opaque set, the
        /// framework skips painting the background before the form paints itself.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Opaque, true);
        }

        #region イベント処理
        /// <summary>
        /// ラベルにマウスが入ったときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_MouseEnter(object sender, System.EventArgs e)
        {
            // The cast requires every wired sender to be a Label. GetLabelName turns the control
            // name into a resource key, and "_on" is appended to get the hover image, e.g. key
            // "menu_result" looks up "menu_result_on".
            Label label = (Label)sender;
            string key = GetLabelName(label.Name, "on");

            object obj = resources.GetObject(key + "_on");
            // If no hover image exists, nothing changes. The hint text below is not shown either,
            // because the method returns before reaching it.
            if (obj == null) return;
            label.Image = (Image)obj;
            label.ForeColor = GetLabelForeColor(key, "on");

            // Only these two buttons put a hint on the registration screen's label1;
            // label_MouseLeave hides it again.
            if (label.Name == "btn_NewLogin")
            {
                ctl_newLogin.label1.Text = "このSDメモリーカードで新規登録をおこないます";
                ctl_newLogin.label1.Visible = true;
            }
            else if (label.Name == "btn_DataInherit")
            {
                ctl_newLogin.label1.Text = "保存されているデータの引き継ぎを行ないます";
                ctl_newLogin.label1.Visible = true;
            }

            // Moving onto any of these five menu entries closes the pop-up menu.
            if (key == "menu_result" || key == "menu_mame" || key == "menu_print" || key == "menu_delete" || key == "menu_usersetting")
            {
                SetPopupMenuShowState(false);
            }


        }
        /// <summary>
        /// ラベルを離したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_MouseLeave(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            // Without a suffix the key names the resting image, so leaving restores the normal
            // look and colour.
            string key = GetLabelName(label.Name);

            object obj = resources.GetObject(key);
            if (obj == null) return;
            label.Image = (Image)obj;
            label.ForeColor = GetLabelForeColor(key);

            if (label.Name == "btn_NewLogin")
            {
                ctl_newLogin.label1.Visible = false;
            }
            else if (label.Name == "btn_DataInherit")
            {
                ctl_newLogin.label1.Visible = false;
            }
        }

        /// <summary>
        /// ラベルが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_MouseDown(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            // Same pattern as hover, but with the "_clk" suffix for the pressed image. A missing
            // pressed image leaves the label unchanged.
            string key = GetLabelName(label.Name, "clk");

            object obj = resources.GetObject(key + "_clk");
            if (obj == null) return;
            label.Image = (Image)obj;
            label.ForeColor = GetLabelForeColor(key, "clk");
        }
        /// <summary>
        /// ラベルのボタンが離されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_MouseUp(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            string key = GetLabelName(label.Name);

            // These two keys return to the resting image when released. Every other key returns to
            // the hover image, because the pointer is still over the label right after a click.
            if (key == "menu_print" || key == "btn_Help" )
            {
                object obj = resources.GetObject(key);
                if (obj == null) return;
                label.Image = (Image)obj;
                label.ForeColor = GetLabelForeColor(key);
            }
            else
            {
                object obj = resources.GetObject(key + "_on");
                if (obj == null) return;
                label.Image = (Image)obj;
                label.ForeColor = GetLabelForeColor(key, "on");
            }
        }

        /// <summary>
        /// ポップアップメッセージの表示処理：No
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private DialogResult show_popup(string text)
        {
            // Shows the message modally and blocks until FormPopup closes. The caller gets
            // whatever DialogResult that form sets.
            FormPopup form_popup = new FormPopup();
            form_popup.label1.Text = text;
            DialogResult result = form_popup.ShowDialog();
            form_popup.Dispose();
            return result;
        }
        /// <summary>
        /// ポップアップメッセージの表示処理：OKCancel
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private DialogResult show_popupOkCancel(string text)
        {
            // Same as show_popup, but uses FormPopup2, whose result the caller compares against OK
            // or Cancel.
            FormPopup2 form_popup = new FormPopup2();
            form_popup.label1.Text = text;
            DialogResult result = form_popup.ShowDialog();
            form_popup.Dispose();
            return result;
        }

        /// <summary>
        /// フォルダ選択ダイアログの表示
        /// </summary>
        /// <param name="defaultPath">デフォルトのパス</param>
        /// <returns></returns>
        private string show_FolderSelectDialog(string defaultPath)
        {

            // A new dialog is built on each call. It starts at the desktop root and preselects
            // defaultPath, or the Windows folder when defaultPath is null.
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            // 選択するフォルダーの説明をします。
            dialog.Description = "フォルダを指定してください。";
            //ルートフォルダのデスクトップを設定します。
            dialog.RootFolder = Environment.SpecialFolder.Desktop;
            // デフォルトのパスがnullなら？
            if (defaultPath == null)
            {
                // "C:\Windows"　フォルダを選択状態にします。
                dialog.SelectedPath = @"C:\Windows";
            }
            else
            {
                dialog.SelectedPath = defaultPath;
            }
            // ユーザーが新しいフォルダーを作成するための [新しいフォルダー] ボタンを表示するかどうかを示す値を取得または設定します 
            dialog.ShowNewFolderButton = true;
            // ダイアログを表示します。
            // OK button－ＤｉａｌｏｇＲｅｓｕｌｔ．Ｏｋだったら？
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // 選択したパスを返す。
                return dialog.SelectedPath;
            }
            // Any result other than OK yields an empty string, so callers must treat an empty
            // return as "no folder chosen".
            return "";
        }

        private void comboBoxChoose_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /*
         * 戻るボタン
         */
        private void modoru_Click(object sender, EventArgs e)
        {
            // Where "back" goes depends on the current screen id. Most listed screens restart card
            // polling; GAMEN_2_2 reopens certification and GAMEN_3_3/GAMEN_3_5 reopen the user
            // list. MENU_USERSETTING does nothing, and unlisted screens fall through to
            // prereturngamen_id.
            switch (currentgamen_id)
            {
                case GAMENID.GAMEN_1_3:
                    this.StartSdRead();
                    break;
                case GAMENID.GAMEN_1_4:
                    this.StartSdRead();
                    break;
                case GAMENID.GAMEN_2_2:
                    InitializeDataInheritCertification();
                    break;
                case GAMENID.GAMEN_2_4:
                    this.StartSdRead();
                    break;
                case GAMENID.GAMEN_4_2:
                    this.StartSdRead();
                    break;
                case GAMENID.GAMEN_4_3:
                    this.StartSdRead();
                    break;
                case GAMENID.GAMEN_3_3:
                    InitializeUserList();
                    break;
                case GAMENID.GAMEN_3_5:
                    InitializeUserList();
                    break;
                case GAMENID.GAMEN_2_6_HELP:
                    // The help screen goes back to user settings once a main menu has been
                    // reached. Otherwise it goes to the new-user screen, passing true.
                    if (IsHaveMainMenu)
                        InitializeUserSetting();
                    else
                        InitializeNewUser(true);
                    break;
                case GAMENID.MENU_USERSETTING:
                    break;

                // Unlisted screens fall back on the screen recorded in prereturngamen_id.
                // GAMEN_1_3 and any id not listed here leave the current screen as it is.
                default:
                    switch (prereturngamen_id)
                    {
                        case GAMENID.GAMEN_1_1:
                            this.StartSdRead();
                            break;
                        case GAMENID.GAMEN_4_3:
                            InitializeFourUserLogin();
                            break;
                        case GAMENID.GAMEN_1_3:
                            break;
                        case GAMENID.GAMEN_1_4:
                            InitializeNewInherit();
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// SD読み込み開始
        /// </summary>
        private void StartSdRead()
        {
            // Clears the cached configuration state and rebuilds the form's controls before
            // polling starts again. The thread is stored in sdReadThread so
            // lblSdReadCognizance_Click can stop it.
            ConfigControl.Clear();
            InitializeComponent();
            sdReadThread = new Thread(SdReadThread);
            // A background thread does not keep the process alive, so closing the window ends
            // polling even when no card ever appears.
            sdReadThread.IsBackground = true;
            sdReadThread.Start();
        }

        /// <summary>
        /// SD認識　画面表示時：睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSdInit_Shown(object sender, EventArgs e)
        {
            // Card polling begins only once this screen is actually on display.
            StartSdRead();
        }

        /// <summary>
        /// SDメモリーカードなしでログインする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSdReadCognizance_Click(object sender, EventArgs e)
        {
            // The polling thread is stopped first so it cannot later switch screens over the
            // certification screen. Setting IsLoginWithoutSdCard then sends lblCertification_Click
            // and lblInheritCheck_Click down their no-card branches.
            if (sdReadThread.IsAlive)
                sdReadThread.Abort();

            IsLoginWithoutSdCard = true;
            InitializeDataInheritCertification();
        }

        /// <summary>
        /// SDカード状態の再チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSdRetryRead_Click(object sender, EventArgs e)
        {
            // Runs the card/PC state check directly and skips the wait for a card. If no card is
            // present, SdCheckThread reports NONE and the error screen follows.
            StartSdCheck();
        }

        /// <summary>
        /// && → 新規ログイン画面　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNewLogin_Click(object sender, EventArgs e)
        {
            // If the card already holds user info and the user answers Yes, the PC configuration
            // is refreshed from the card and login opens right away. Answering No, or a card
            // without user info, falls through to the PC-only checks below.
            if (ConfigControl.IsExistUserInfoInSD())
            {
                if (Common.ShowMessageBox("SDメモリーカードの情報で登録しますか？", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Configファイル更新
                    bool ret = ConfigControl.UpdateConfigfileFromSDInPC();
                    // 更新が失敗した場合はメッセージ表示して終了
                    if (!ret)
                    {
                        // When the copy fails, a message is shown and the flow stops on the
                        // current screen with currentUser unchanged.
                        Common.ShowMessageBox("ユーザー設定情報を保存できません");
                        return;
                    }
                    // Reset to the first entry before reading it, so currentUser is user 0 of the
                    // refreshed configuration. Four-user configurations then get the multi-user
                    // login instead of the single-user one.
                    selectUserIndex = 0;
                    currentUser = ConfigControl.GetCurrentUserdata(selectUserIndex);
                    if (ConfigControl.IsFourUserInConfigPC())
                    {
                        InitializeFourUserLogin();
                    }
                    else
                        InitializeUserLogin(false);
                    return;

                }
            }

            // If the PC already has user info, the screen that asks about the existing settings
            // comes first (answered by lblNewYes_Click or lblNewNo_Click). Otherwise new-user
            // entry starts directly.
            if (ConfigControl.IsHaveUserInfoInPC())
                InitializeNewInit();
            else
                InitializeNewUser();
        }

        /// <summary>
        /// && → データ引き継ぎ処理　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDataInherit_Click(object sender, EventArgs e)
        {
            // Inheritance is refused for a card that already carries user info, and the user stays
            // on the current screen.
            if (ConfigControl.IsExistUserInfoInSD())
            {
                Common.ShowMessageBox("既にユーザー登録されたSDメモリーカードです。");
               return;
            }

            InitializeDataInheritCertification();
        }

        /// <summary>
        /// && → 既存設定ファイルデータのY処理　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNewYes_Click(object sender, EventArgs e)
        {
            // 既存設定ファイルを削除
            bool ret = ConfigControl.DeleteUserInfoInPC(); 
            // Only a successful delete moves on to new-user entry. If the delete returns false,
            // the screen stays as it is and no message is shown.
            if (ret)
               InitializeNewUser();          
        }

        /// <summary>
        /// && → 既存設定ファイルデータのN処理　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNewNo_Click(object sender, EventArgs e)
        {
           // Keeps the existing settings and returns to the choice between new registration and
           // inheritance.
           InitializeNewInherit();
        }

        /// <summary>
        /// データ引き継ぎ情報入力画面　認証ボタン　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblCertification_Click(object sender, EventArgs e)
        {
            // Sex defaults to "man" and becomes "woman" only when radio1 is checked. The birth
            // date comes from the three combo texts, so non-numeric text throws a FormatException
            // and an impossible date such as year 2001, month 2, day 30 throws from the DateTime
            // constructor.
            string sex = "man";
            DateTime dt = new DateTime(Convert.ToInt32(this.ctl_loginInfo.cboYear.Text), Convert.ToInt32(this.ctl_loginInfo.cboMonth.Text), Convert.ToInt32(this.ctl_loginInfo.cboDay.Text));

            if (this.ctl_loginInfo.radio1.GetCheck())
            {
                sex = "woman";
            }

           // Without a card, every known id is searched with GetAllIdList. With a card, the search
           // covers only users stored on this PC. Both lists are filtered by the same sex and
           // date.
           if (IsLoginWithoutSdCard)
            {
                List<ComboBoxUserItem> userlist = ConfigControl.GetAllIdList(sex, dt);
                if (userlist.Count < 1)
                {
                    // An empty match list hides label1, shows label2 and label3, and keeps the
                    // user on this screen to correct the input.
                    this.label1.Visible = false;

                    this.label2.Visible = true;
                    this.label3.Visible = true;
                    return;
                }
                InitializeDataInheritCheck(userlist);

            }
            else
            {
                List<ComboBoxUserItem> userlist = ConfigControl.GetAllUserIdListInPC(sex, dt);

                if (userlist.Count < 1)
                {
                    this.label1.Visible = false;


                    this.label2.Visible = true;
                    this.label3.Visible = true;
                    return;
                }
                InitializeDataInherit(userlist);
            }
        }

        /// <summary>
        /// データ引き継ぎ情報入力画面　引き継ぐボタン押下時　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblInherit_Click(object sender, EventArgs e)
        {
            // SelectedItem must be a ComboBoxUserItem. With nothing selected the cast gives null
            // and reading IdIndex throws.
            int id = ((ComboBoxUserItem)(this.ctl_loginInfo.cboUserName.SelectedItem)).IdIndex;
            int index = ((ComboBoxUserItem)(this.ctl_loginInfo.cboUserName.SelectedItem)).ListIndex;
            string userName = this.ctl_loginInfo.cboUserName.Text;
            string password = this.ctl_loginInfo.txtPassword.Text;


            // The checked user is written straight into currentUser, so a wrong password leaves it
            // null before the error labels are shown.
            currentUser = ConfigControl.CompareAllPasswordInPC(userName, password, index, id);
            if (currentUser == null)
            {
                this.label2.Visible = true;
                this.label1.Visible = false;
                return;
            }
            selectUserIndex = currentUser.id;
            // The information screen is shown before DealInheritAnalysis runs, and both receive
            // the same STR_INFO2 text.
            InitializeShowInfo(
                    STR_INFO2);
            DealInheritAnalysis(STR_INFO2);
        }

        /// <summary>
        /// データ引き継ぎ情報入力画面　認証引き継ぎボタン押下時　睡眠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblInheritCheck_Click(object sender, EventArgs e)
        {
            int id = ((ComboBoxUserItem)(this.ctl_loginInfo.cboUserName.SelectedItem)).IdIndex;
            int index = ((ComboBoxUserItem)(this.ctl_loginInfo.cboUserName.SelectedItem)).ListIndex;
            string userName = this.ctl_loginInfo.cboUserName.Text;
            string password = this.ctl_loginInfo.txtPassword.Text;
            // Only an item whose IdIndex and ListIndex are both -1 counts as the administrator. If
            // just one of them is -1, the item is handled as a normal user.
            if (id == -1 && index == -1)
                IsAdminLogin = true;
            else
                IsAdminLogin = false;

            // The administrator path exists only for login without a card. With a card,
            // IsAdminLogin is still set, but the password is checked by name alone through
            // ComparePasswordInPC.
            if (IsLoginWithoutSdCard)
            {
                // ログイン情報、ユーザーデータ取得
                if (IsAdminLogin)
                {
                    currentAdmin = ConfigControl.ComparePasswordInAdmin(userName, password);
                    if (currentAdmin == null)
                    {
                        this.label2.Visible = true;
                        this.label1.Visible = false;
                        return;
                    }
                    // Loads every user stored on the PC before the user list screen reads them.
                    ConfigControl.GetAllUserListInPC();
                    InitializeUserList();
                    return;
                }
                else
                {
                    currentUser = ConfigControl.CompareAllPasswordInPC(userName, password, index, id);
                    if (currentUser == null)
                    {
                        this.label2.Visible = true;
                        this.label1.Visible = false;
                        return;
                    }
                    // Takes the matched user's id, so later screens address the same configuration
                    // entry that passed the password check.
                    selectUserIndex = currentUser.id;
                    InitializeTop();
                }
            }
            else
            {
                currentUser = ConfigControl.ComparePasswordInPC(userName, password);
                if (currentUser == null)
                {
                    this.label2.Visible = true;
                    this.label1.Visible = false;
                    return;
                }
                InitializeTop();
            }


        }


        private void lblHelp_Click(object sender, EventArgs e)
        {
            // Maps btn_Help1 to btn_Help4 onto view modes 0 to 3. Any other sender name, including
            // btn_Help, keeps mode 0. The help window is modal, so this handler returns only after
            // it closes.
            int view_mode = 0;

            Label ctl_Label = (Label)sender;
            string ctlName = ctl_Label.Name;

            switch (ctlName)
            {
                case "btn_Help1":
                    view_mode = 0;
                    break;
                case "btn_Help2":
                    view_mode = 1;
                    break;
                case "btn_Help3":
                    view_mode = 2;
                    break;
                case "btn_Help4":
                    view_mode = 3;
                    break;
                default:
                    break;
            }

            FrmUserHelp frmHelp = new FrmUserHelp(view_mode);
            frmHelp.ShowDialog();
            frmHelp.Dispose();

        }
        #endregion

        #region スレッド処理
        /// <summary>
        /// SDチェックスレッド
        /// </summary>
        public void SdReadThread()
        {
            //SDメモリがあるまで、スリープする
            while (!ConfigControl.IsHaveSdCard())
                Thread.Sleep(1);

            // Reached only once a card is detected, or never if the thread is stopped while
            // polling. The 1 ms sleep keeps each pass of the loop short.
            FinishSdInitThread();
        }

        /// <summary>
        /// 「SDカードを認識中です」画面から再生で表示するの処理
        /// </summary>
        private void FinishSdInitThread()
        {
            // Called from the polling thread, where InvokeRequired is true, so the method
            // re-enters itself on the UI thread. The worker blocks inside Invoke until
            // StartSdCheck has returned, and the second call sees false and does the work.
            if (this.InvokeRequired)
            {
                deleFinishSdInitThread deleg = FinishSdInitThread;
                Invoke(deleg, null);
            }
            else
            {
                StartSdCheck();
            }
        }


        /// <summary>
        /// SDカード状態チェック開始、睡眠
        /// </summary>
        public void StartSdCheck()
        {
            // The card-reading screen is shown first, then a fresh background thread runs the
            // check. Unlike sdReadThread, this thread is not kept in a field.
            InitializeSdRead();
            Thread thread = new Thread(SdCheckThread);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// PC,SDの状態チェックスレッド
        /// </summary>
        public void SdCheckThread()
        {
            // Starts as NONE, so a missing card leads to the error screen. Trace: card present but
            // no CID on it gives NONE; a CID on both sides, config on the card and a matching
            // CompareConfigAndCID gives EXIST for a four-user configuration or REGISTERED
            // otherwise; a card CID with no PC CID gives EMPTY.
            int checkRet = (int)SDSTATECHECK.NONE;
            if (ConfigControl.IsHaveSdCard())
            {
                if (!ConfigControl.IsHaveCIDInSD())
                {
                    checkRet = (int)SDSTATECHECK.NONE;
                }
                else if (ConfigControl.IsHaveCIDInPC() && ConfigControl.IsHaveConfigInSD() &&
                         ConfigControl.CompareConfigAndCID())
                {
                    if (ConfigControl.IsFourUserInConfigPC())
                    {
                        checkRet = (int)SDSTATECHECK.EXIST;
                    }
                    else
                        checkRet = (int)SDSTATECHECK.REGISTERED;
                }
                else
                {
                    checkRet = (int)SDSTATECHECK.EMPTY;
                }
            }
            // The result is passed as an int and compared back against the SDSTATECHECK values on
            // the UI thread.
            FinishSdCheckThread(checkRet);
        }

        /// <summary>
        /// スレッド終了時
        /// </summary>
        /// <param name="checkRet"></param>
        private void FinishSdCheckThread(int checkRet)
        {
            // The result is boxed into the argument array for Invoke. The return after it stops
            // the worker-thread call from also running the screen switch itself.
            if (this.InvokeRequired)
            {
                deleFinishSdCheckThread deleg = FinishSdCheckThread;
                Invoke(deleg, new object[] { checkRet });
                return;
            }
            if (checkRet == (int)SDSTATECHECK.EMPTY)
            {
                // EMPTY leads to the choice between new registration and inheritance, and EXIST
                // leads to the multi-user login.
                InitializeNewInherit();
            }
            else if (checkRet == (int)SDSTATECHECK.EXIST)
            {
                InitializeFourUserLogin();
            }
            else if (checkRet == (int)SDSTATECHECK.REGISTERED)
            {
                // REGISTERED logs in as the first entry of the PC configuration, so that data list
                // must hold at least one user by this point.
                currentUser = ConfigControl._configPC.data[0];
                selectUserIndex = currentUser.id;
                InitializeUserLogin(false);
            }
            else
            {
                // 失敗画面へ
                InitializeSdReadErr();
            }
        }
        #endregion
    }

}

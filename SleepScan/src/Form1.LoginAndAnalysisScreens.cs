/*
 * Builds each login, registration and analysis screen of the form by filling shared control
 * holders (ctl_loginInfo, ctl_Common, ctl_Analysis, ctl_multiLogin) with new controls, positioning
 * them, clearing this.Controls and adding only the controls that screen needs. Most builders
 * record the screen in currentgamen_id, call InitScene first and finish by choosing a background
 * image from resources. The admin login screen is built by running the admin input builder and
 * then trimming it, so that builder must leave the confirm-password controls and the input OK
 * handler in place. The two finish screens route through one private builder that takes the user's
 * values as parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using MyCalendar;
using System.Management;
using MyProgressBar;
using System.Runtime;


namespace SleepScan
{
    public partial class Form1 : Form
    {
        #region//////////////////////////////////////////////////メソッド
        /// <summary>
        /// ユーザー管理　ユーザー情報入力
        /// </summary>
        public void InitializeAdminInput()
        {
            // The screen id is assigned before the controls are built; InitializeAdminLogin calls
            // this method and then overwrites the id with its own.
            currentgamen_id = GAMENID.GAMEN_3_5;

            InitScene();

            // Every control is a new instance on each call, so the ctl_loginInfo fields always
            // point at the controls of the screen being shown, and earlier instances drop out when
            // Controls.Clear runs below.
            ctl_loginInfo.lblID = new Label();
            ctl_loginInfo.lblChanges = new Label();
            ctl_loginInfo.lblGender = new Label();
            ctl_loginInfo.lblDate = new Label();
            ctl_loginInfo.lblFemale = new Label();
            ctl_loginInfo.lblMale = new Label();
            ctl_loginInfo.lblYear = new Label();
            ctl_loginInfo.lblMonth = new Label();
            ctl_loginInfo.lblDay = new Label();
            ctl_loginInfo.lblPassword = new Label();
            ctl_loginInfo.lblPwdNotice = new Label();
            ctl_loginInfo.lblRePassword = new Label();

            ctl_loginInfo.radio1 = new MyRadio.UserControl1();
            ctl_loginInfo.radio2 = new MyRadio.UserControl1();
            ctl_loginInfo.txtUserName = new TextBox();
            ctl_loginInfo.txtPassword = new TextBox();
            ctl_loginInfo.txtPasswordKakunin = new TextBox();
            ctl_loginInfo.cboYear = new ComboBox();
            ctl_loginInfo.cboMonth = new ComboBox();
            ctl_loginInfo.cboDay = new ComboBox();

            ctl_Common.lblOK = new Label();

            //ゴシック
            SetLabel3("新たに設定する情報を入力してください");
            // The error message is placed in label2 in red at TITLE_POSY_42; label2 is added to
            // the form below together with the title in label1.
            SetLabel3(ref label2, "各項目を正しく入力してください", TITLE_POSY_42, false, red230Color);

            // Captions sit left of the input column at x = 379, with longer captions starting
            // further left (300, 260, 240, 160) and the notes in smaller type placed at x = 736,
            // right of the 345-pixel inputs.
            SetLabel(ctl_loginInfo.lblID, "lblID", "I　D：", font15, grey89Color, 300, 185, null, null, null);
            SetLabel(ctl_loginInfo.lblChanges, "lblChanges", "（全角半角20文字以内）", font12, grey89Color, 736, 193, null, null, null);
            SetLabel(ctl_loginInfo.lblGender, "lblGender", "性　　別：", font15, grey89Color, 260, 242, null, null, null);
            SetLabel(ctl_loginInfo.lblFemale, "lblFemale", "女性", font12, grey89Color, 410, 245, null, null, null);
            SetLabel(ctl_loginInfo.lblMale, "lblMale", "男性", font12, grey89Color, 600, 245, null, null, null);
            SetLabel(ctl_loginInfo.lblDate, "lblDate", "生年月日：", font15, grey89Color, 260, 302, null, null, null);
            SetLabel(ctl_loginInfo.lblYear, "lblYear", "年（西暦）", font12, grey89Color, 478, 310, null, null, null);
            SetLabel(ctl_loginInfo.lblMonth, "lblMonth", "月", font12, grey89Color, 632, 310, null, null, null);
            SetLabel(ctl_loginInfo.lblDay, "lblDay", "日", font12, grey89Color, 740, 310, null, null, null);
            SetLabel(ctl_loginInfo.lblPassword, "lblPassword", "パスワード：", font15, grey89Color, 240, 360, null, null, null);
            SetLabel(ctl_loginInfo.lblPwdNotice, "lblPwdNotice", "（半角英数字12文字以内）", font12, grey89Color, 736, 368, null, null, null);
            SetLabel(ctl_loginInfo.lblRePassword, "lblRePassword", "パスワード（確認）：", font15, grey89Color, 160, 420, null, null, null);

            // The OK label gets its click handler plus four hover and press handlers;
            // InitializeAdminLogin later detaches lblAdminInputOK_Click by method, so the handler
            // attached here must stay the same method.
            SetLabel2(ctl_Common.lblOK, "btn_OK", "btn_OK", "O K", font16B, whiteColor, 594, 532, 202, 49, new EventHandler(lblAdminInputOK_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            //テキストボックス
            int x = 379;
            int birthY = 297;
            int txtWidth = 345;
            int txtHeight = 26;
            int cboHeight = 26;

            // The female option (radio1) starts checked and the male option (radio2) does not;
            // each has its own click handler.
            ctl_loginInfo.radio1.Location = new Point(373, 238);
            ctl_loginInfo.radio1.Name = "radio1";
            ctl_loginInfo.radio1.Click += new System.EventHandler(login_rdoSexWomen_Click);
            ctl_loginInfo.radio1.SetCheck(true);
            // Both radios have TabStop off, so Tab walks the TabIndex order: user name 1, year 2,
            // month 3, day 4, password 5, confirmation 6.
            ctl_loginInfo.radio1.TabStop = false;

            ctl_loginInfo.radio2.Location = new Point(564, 238);
            ctl_loginInfo.radio2.Name = "radio2";
            ctl_loginInfo.radio2.Click += new System.EventHandler(login_rdoSexMan_Click);
            ctl_loginInfo.radio2.TabStop = false;

            //テキストボックス　usermei
            ctl_loginInfo.txtUserName.Font = this.fontMUG20;
            ctl_loginInfo.txtUserName.Location = new System.Drawing.Point(x, 180);
            ctl_loginInfo.txtUserName.Name = "usermei";
            ctl_loginInfo.txtUserName.Size = new System.Drawing.Size(txtWidth, txtHeight);
            ctl_loginInfo.txtUserName.TabIndex = 1;
            ctl_loginInfo.txtUserName.Text = "";
            ctl_loginInfo.txtUserName.BorderStyle = BorderStyle.None;
            // A MaxLength of 20 matches the 20-character limit named in the caption next to the
            // box.
            ctl_loginInfo.txtUserName.MaxLength = 20;
            ctl_loginInfo.txtUserName.ForeColor = grey89Color;

            //テキストボックス　newpassword
            ctl_loginInfo.txtPassword.Font = this.fontMUG18;
            ctl_loginInfo.txtPassword.Location = new System.Drawing.Point(x, 361);
            ctl_loginInfo.txtPassword.Name = "newpassword";
            ctl_loginInfo.txtPassword.Size = new System.Drawing.Size(txtWidth, txtHeight);
            ctl_loginInfo.txtPassword.TabIndex = 5;
            ctl_loginInfo.txtPassword.Text = "";
            ctl_loginInfo.txtPassword.BorderStyle = BorderStyle.None;
            ctl_loginInfo.txtPassword.MaxLength = PASSWORD_MAXLENGTH;
            // PasswordChar masks the typed text, and ImeMode.Alpha switches the Japanese input
            // method to alphanumeric input for this box.
            ctl_loginInfo.txtPassword.PasswordChar = '●';
            ctl_loginInfo.txtPassword.ImeMode = ImeMode.Alpha;
            ctl_loginInfo.txtPassword.ForeColor = grey89Color;

            //テキストボックス　newpasswordkakunin
            ctl_loginInfo.txtPasswordKakunin.Font = this.fontMUG18;
            ctl_loginInfo.txtPasswordKakunin.Location = new System.Drawing.Point(x, 421);
            ctl_loginInfo.txtPasswordKakunin.Name = "newpasswordkakunin";
            ctl_loginInfo.txtPasswordKakunin.Size = new System.Drawing.Size(txtWidth, txtHeight);
            ctl_loginInfo.txtPasswordKakunin.TabIndex = 6;
            ctl_loginInfo.txtPasswordKakunin.Text = "";
            ctl_loginInfo.txtPasswordKakunin.BorderStyle = BorderStyle.None;
            ctl_loginInfo.txtPasswordKakunin.MaxLength = PASSWORD_MAXLENGTH;
            ctl_loginInfo.txtPasswordKakunin.PasswordChar = '●';
            ctl_loginInfo.txtPasswordKakunin.ImeMode = ImeMode.Alpha;
            ctl_loginInfo.txtPasswordKakunin.ForeColor = grey89Color;

            // コンボ　year
            ctl_loginInfo.cboYear.Font = this.fontMUG18;
            ctl_loginInfo.cboYear.FormattingEnabled = true;
            ctl_loginInfo.cboYear.Location = new System.Drawing.Point(x, birthY);
            ctl_loginInfo.cboYear.Name = "year";
            ctl_loginInfo.cboYear.Size = new System.Drawing.Size(92, cboHeight);
            ctl_loginInfo.cboYear.TabIndex = 2;
            ctl_loginInfo.cboYear.FlatStyle = FlatStyle.Flat;

            ctl_loginInfo.cboYear.KeyDown += new System.Windows.Forms.KeyEventHandler(combo_KeyDown);
            ctl_loginInfo.cboYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(combo_KeyPress);

            int yearItem;
            int count;

            // The year list holds 120 entries counting down from the current year Y: Y, Y-1, …,
            // Y-119, so the preselected current year is item 0.
            yearItem = DateTime.Now.Year;
            for (count = 0; count < 120; count++)
            {
                ctl_loginInfo.cboYear.Items.Add(yearItem.ToString());
                yearItem--;
            }
            // The selection is made before SelectedIndexChanged is attached on the line after
            // next, so comboBirth_SelectedIndexChanged does not fire while the screen is being
            // built.
            ctl_loginInfo.cboYear.SelectedItem = DateTime.Now.Year.ToString();
            ctl_loginInfo.cboYear.DropDownStyle = ComboBoxStyle.DropDownList; // ドロップダウンリストのみ
            ctl_loginInfo.cboYear.SelectedIndexChanged += new System.EventHandler(comboBirth_SelectedIndexChanged);
            ctl_loginInfo.cboYear.ForeColor = grey89Color;

            // コンボ　month
            ctl_loginInfo.cboMonth.Font = this.fontMUG18;
            ctl_loginInfo.cboMonth.FormattingEnabled = true;
            ctl_loginInfo.cboMonth.Location = new System.Drawing.Point(566, birthY);
            ctl_loginInfo.cboMonth.Name = "month";
            ctl_loginInfo.cboMonth.Size = new System.Drawing.Size(58, cboHeight);
            ctl_loginInfo.cboMonth.TabIndex = 3;
            ctl_loginInfo.cboMonth.FlatStyle = FlatStyle.Flat;
            ctl_loginInfo.cboMonth.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            // As with the year, month "1" is selected before the change handler is attached; year
            // and month share comboBirth_SelectedIndexChanged, while the day box gets no change
            // handler.
            ctl_loginInfo.cboMonth.SelectedItem = "1";
            ctl_loginInfo.cboMonth.DropDownStyle = ComboBoxStyle.DropDownList; // ドロップダウンリストのみ
            ctl_loginInfo.cboMonth.SelectedIndexChanged += new System.EventHandler(comboBirth_SelectedIndexChanged);
            ctl_loginInfo.cboMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(combo_KeyDown);
            ctl_loginInfo.cboMonth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(combo_KeyPress);
            ctl_loginInfo.cboMonth.ForeColor = grey89Color;

            // コンボ　day
            ctl_loginInfo.cboDay.Font = this.fontMUG18;
            ctl_loginInfo.cboDay.FormattingEnabled = true;
            ctl_loginInfo.cboDay.Location = new System.Drawing.Point(676, birthY);
            ctl_loginInfo.cboDay.Name = "day";
            ctl_loginInfo.cboDay.Size = new System.Drawing.Size(58, cboHeight);
            ctl_loginInfo.cboDay.TabIndex = 4;
            ctl_loginInfo.cboDay.FlatStyle = FlatStyle.Flat;

            // The day items are filled after the year and month have their first selection and
            // before the day's SelectedItem is set, so the list built here must contain "1".
            login_SetComboDay();

            ctl_loginInfo.cboDay.SelectedItem = "1";
            ctl_loginInfo.cboDay.DropDownStyle = ComboBoxStyle.DropDownList;// ドロップダウンリストのみ
            ctl_loginInfo.cboDay.KeyDown += new System.Windows.Forms.KeyEventHandler(combo_KeyDown);
            ctl_loginInfo.cboDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(combo_KeyPress);
            ctl_loginInfo.cboDay.ForeColor = grey89Color;

            // Clearing removes every control of the previous screen; the Add calls that follow set
            // the screen's contents and their order sets the controls' stacking.
            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Controls.Add(ctl_loginInfo.lblID);
            this.Controls.Add(ctl_loginInfo.lblChanges);
            this.Controls.Add(ctl_loginInfo.lblGender);
            this.Controls.Add(ctl_loginInfo.lblFemale);
            this.Controls.Add(ctl_loginInfo.lblMale);
            this.Controls.Add(ctl_loginInfo.lblDate);
            this.Controls.Add(ctl_loginInfo.lblYear);
            this.Controls.Add(ctl_loginInfo.lblMonth);
            this.Controls.Add(ctl_loginInfo.lblDay);
            this.Controls.Add(ctl_loginInfo.lblPassword);
            this.Controls.Add(ctl_loginInfo.lblPwdNotice);
            this.Controls.Add(ctl_loginInfo.lblRePassword);
            this.Controls.Add(ctl_Common.lblOK);  // "OK"
            // lblReturn is added but not created here, so it must already exist in ctl_Common when
            // this screen is built.
            this.Controls.Add(ctl_Common.lblReturn);
            this.Controls.Add(ctl_loginInfo.radio1);
            this.Controls.Add(ctl_loginInfo.radio2);
            this.Controls.Add(ctl_loginInfo.txtUserName);
            this.Controls.Add(ctl_loginInfo.txtPassword);
            this.Controls.Add(ctl_loginInfo.txtPasswordKakunin);
            this.Controls.Add(ctl_loginInfo.cboYear);
            this.Controls.Add(ctl_loginInfo.cboMonth);
            this.Controls.Add(ctl_loginInfo.cboDay);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bg_AdminInput")));
        }

        /// <summary>
        /// ユーザー管理　管理者認証（現在の管理者情報を入力）
        /// </summary>
        public void InitializeAdminLogin()
        {
            // The full input screen is built first and then reduced: same fields, minus the
            // confirm-password row.
            InitializeAdminInput();
            currentgamen_id = GAMENID.GAMEN_3_3;

            SetLabel3("現在の管理者情報を入力してください");
            // Only the confirmation caption and box are removed; the other controls and their
            // positions stay as InitializeAdminInput placed them.
            this.Controls.Remove(ctl_loginInfo.lblRePassword);
            this.Controls.Remove(ctl_loginInfo.txtPasswordKakunin);
            // Removal matches the delegate by target and method, so the input handler is detached
            // before the login handler is attached; without the removal both handlers would run on
            // one OK click.
            ctl_Common.lblOK.Click -= new EventHandler(lblAdminInputOK_Click);
            ctl_Common.lblOK.Click += new EventHandler(lblAdminLoginOK_Click);
        }

        /// <summary>
        /// ユーザー管理　ユーザー登録完了画面
        /// </summary>
        public void InitializeFinishAdminInput()
        {
            // The registered admin's name, sex, birth date and password are passed to the shared
            // finish screen.
            InitializeFinishInput(currentAdmin.name, currentAdmin.sex, currentAdmin.birth, currentAdmin.pass);
        }

        /// <summary>
        /// ユーザー登録完了画面
        /// </summary>
        public void InitializeFinishNewLogin()
        {
            // The same finish screen is shown for a newly registered user, fed from currentUser.
            InitializeFinishInput(currentUser.name, currentUser.sex, currentUser.birth, currentUser.pass);
        }

        /// <summary>
        /// Shows a read-only summary of what was registered; it does not set currentgamen_id and
        /// adds no buttons, only label1 and four detail labels.
        /// </summary>
        private void InitializeFinishInput(string name, string sex, DateTime birth, string pass)
        {
            InitScene();

            ctl_loginInfo.lblID = new Label();
            ctl_loginInfo.lblGender = new Label();
            ctl_loginInfo.lblDate = new Label();
            ctl_loginInfo.lblPassword = new Label();

            //ゴシック
            SetLabel3("新たな登録が完了しました");

            //ユーザ詳細
            Font fontDetail = this.font16;
            Color colorDetail = grey89Color;
            int posX = 340;
            int posY = 180;
            int gap = 70;
            // The rows share X = 340 and step down by 70: Y = 180, 250, 320 and 390.
            SetLabel(ctl_loginInfo.lblID, "lblID", "", fontDetail, colorDetail, posX, posY, null, null, null);
            SetLabel(ctl_loginInfo.lblGender, "lblGender", "", fontDetail, colorDetail, posX, (posY + gap), null, null, null);
            SetLabel(ctl_loginInfo.lblDate, "lblDate", "", fontDetail, colorDetail, posX, (posY + gap * 2), null, null, null);
            SetLabel(ctl_loginInfo.lblPassword, "lblPassword", "", fontDetail, colorDetail, posX, (posY + gap * 3), null, null, null);

            ctl_loginInfo.lblID.Text = "　　　I　D：" + name;

            ctl_loginInfo.lblGender.Text = "　性　　別：";
            // Only the exact string "woman" shows female; any other value, null included, shows
            // male.
            if (sex == "woman")
            {
                ctl_loginInfo.lblGender.Text += "女性";
            }
            else
            {
                ctl_loginInfo.lblGender.Text += "男性";
            }

            // The custom format writes the year, month and day with zero padding and the kanji as
            // literals, e.g. 5 March becomes 03月05日.
            ctl_loginInfo.lblDate.Text = "　生年月日：" + birth.ToString("yyyy年MM月dd日");

            // The password itself is never displayed: an empty or null password shows only the
            // caption, any other shows twelve mask characters whatever its real length.
            if (String.IsNullOrEmpty(pass))
            {
                ctl_loginInfo.lblPassword.Text = "パスワード：";
            }
            else
            {
                ctl_loginInfo.lblPassword.Text = "パスワード：●●●●●●●●●●●●";
            }

            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(ctl_loginInfo.lblID);
            this.Controls.Add(ctl_loginInfo.lblGender);
            this.Controls.Add(ctl_loginInfo.lblDate);
            this.Controls.Add(ctl_loginInfo.lblPassword);

            // The finish screen uses the bg_InputFinish resource as its background.
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bg_InputFinish")));
        }

        /// <summary>
        /// ユーザーログイン
        /// </summary>
        public void InitializeUserLogin(bool fourUserLogin)
        {
            // The current screen is saved as the previous return target before it is replaced.
            this.prereturngamen_id = this.currentgamen_id;
            this.currentgamen_id = GAMENID.GAMEN_4_2;

            // The four-user flow is marked GAMEN_4_4 and the single-user flow GAMEN_4_2; the rest
            // of the screen is the same.
            if (fourUserLogin == true)
            {
                this.currentgamen_id = GAMENID.GAMEN_4_4;
            }

            InitScene();

            ctl_loginInfo.lblPassword = new Label();
            ctl_loginInfo.lblClickBtn = new Label();
            ctl_loginInfo.txtPassword = new TextBox();

            //ゴシック
            SetLabel3("次の項目を入力してください", TITLE_POSY_52);
            // label2 carries the wrong-password message in red at the same Y as the title.
            SetLabel3(ref label2, "パスワードがちがいます", TITLE_POSY_52, false, red230Color);

            SetLabel(ctl_loginInfo.lblPassword, "lblPassword", "パスワード：", font15, grey89Color, 233, 250, null, null, null);

            // The login button is a large 357 x 113 label wired to lblUserLogin_Click, with the
            // same hover and press handlers as the other buttons.
            SetLabel2(ctl_loginInfo.lblClickBtn, "btn_UserLogin", "btn_Check", "ログイン", font26B, whiteColor, 339, 359, 357, 113, new EventHandler(lblUserLogin_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            //テキストボックス
            int textPosX = 380;
            int txtWidth = 352;
            int txtHeight = 26;

            //テキストボックス　newpassword
            ctl_loginInfo.txtPassword.Font = this.fontMUG18;
            // The password box at X 380 lines up with its caption at X 233, Y 250.
            ctl_loginInfo.txtPassword.Location = new System.Drawing.Point(textPosX, 249);
            ctl_loginInfo.txtPassword.Name = "newpassword";
            ctl_loginInfo.txtPassword.Size = new System.Drawing.Size(txtWidth, txtHeight);
            ctl_loginInfo.txtPassword.TabIndex = 1;
            ctl_loginInfo.txtPassword.Text = "";
            ctl_loginInfo.txtPassword.BorderStyle = BorderStyle.None;
            ctl_loginInfo.txtPassword.MaxLength = PASSWORD_MAXLENGTH;
            ctl_loginInfo.txtPassword.PasswordChar = '●';
            ctl_loginInfo.txtPassword.ImeMode = ImeMode.Alpha;
            // The password box reuses the name "newpassword" and the masking and alphanumeric
            // input settings of the registration screens.
            ctl_loginInfo.txtPassword.ForeColor = grey89Color;

            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Controls.Add(ctl_loginInfo.lblPassword);
            this.Controls.Add(ctl_loginInfo.lblClickBtn);
            this.Controls.Add(ctl_Common.lblReturn);
            this.Controls.Add(ctl_loginInfo.txtPassword);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bg_UserLogin")));
        }

        /// <summary>
        /// 4ユーザーログイン
        /// </summary>
        public void InitializeFourUserLogin()
        {
            // The return chain shifts one step: the old return target becomes the previous one and
            // this screen becomes the return target.
            this.currentgamen_id = GAMENID.GAMEN_4_3;

            // 戻る画面IDを一つ前の画面IDにセット
            prereturngamen_id = returngamen_id;

            // 画面IDを更新
            this.returngamen_id = currentgamen_id;

            InitScene();

            ctl_multiLogin.lblUser1 = new Label();
            ctl_multiLogin.lblUser2 = new Label();
            ctl_multiLogin.lblUser3 = new Label();
            ctl_multiLogin.lblUser4 = new Label();

            //ゴシック
            SetLabel3("ユーザーIDを選んでください", TITLE_POSY_52);

            //ユーザー情報
            int x = 280;
            int y = 206;
            int width = 475;
            int height = 65;
            int gap = 67;
            string nameTemp = string.Empty;

            // The four slots start with placeholder captions that say the slot can be newly
            // registered; the loop replaces the caption of any slot that has a stored user name.
            string[] name = new string[UserConfig.MAX];
            name[0] = @"ユーザー１（新規登録できます）";
            name[1] = @"ユーザー２（新規登録できます）";
            name[2] = @"ユーザー３（新規登録できます）";
            name[3] = @"ユーザー４（新規登録できます）";
            string[] buttonName = new string[UserConfig.MAX];
            string[] buttonImage = new string[UserConfig.MAX];
            for (int i = 0; i < UserConfig.MAX; i++)
            {
                // For slot i, a null or empty name keeps the placeholder and the unregistered
                // image; otherwise the name, the registered image and a matching control name are
                // used, e.g. slot 0 becomes "btn_unregist4-1" or "btn_registered4-1".
                nameTemp = ConfigControl.GetUserNameByIndexInPC(i);
                buttonName[i] = "btn_unregist4-" + (i + 1);
                buttonImage[i] = "btn_unregist4";
                if (!String.IsNullOrEmpty(nameTemp))
                {
                    name[i] = nameTemp;
                    buttonImage[i] = "btn_registered4";
                    buttonName[i] = "btn_registered4-" + (i + 1);
                }
            }

            // The four buttons share X 280 and step down by 67 from Y 206 (206, 273, 340, 407);
            // all use lblUser_Click, which receives the clicked label as sender.
            SetLabel2(ctl_multiLogin.lblUser1, buttonName[0], buttonImage[0], name[0], font14B, whiteColor, x, y, width, height, new EventHandler(lblUser_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_multiLogin.lblUser2, buttonName[1], buttonImage[1], name[1], font14B, whiteColor, x, (y + gap), width, height, new EventHandler(lblUser_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_multiLogin.lblUser3, buttonName[2], buttonImage[2], name[2], font14B, whiteColor, x, (y + gap * 2), width, height, new EventHandler(lblUser_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_multiLogin.lblUser4, buttonName[3], buttonImage[3], name[3], font14B, whiteColor, x, (y + gap * 3), width, height, new EventHandler(lblUser_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(ctl_multiLogin.lblUser1);
            this.Controls.Add(ctl_multiLogin.lblUser2);
            this.Controls.Add(ctl_multiLogin.lblUser3);
            this.Controls.Add(ctl_multiLogin.lblUser4);
            this.Controls.Add(ctl_Common.lblReturn);

            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bg_FourUser")));
        }

        /// <summary>
        /// 解析リスト
        /// </summary>
        public void InitializeAnalysisList()
        {
            // Lists the analysable data keys so the user can tick the dates to analyse.
            this.currentgamen_id = GAMENID.GAMEN_4_5;
            InitScene();

            ctl_Analysis.checkedListBox = new CheckedListBox();
            ctl_Analysis.lblCheck = new Label();
            ctl_Analysis.chkAllSel = new MyCheckBox.UserControl1("checkGrey");

            ctl_Common.lblCancel = new Label();
            ctl_Common.lblAnalysis = new Label();

            //ゴシック
            SetLabel3("解析したい日付を選んでください");

            // チェックリスト
            int x = 30;
            int y = 114;

            ctl_Analysis.checkedListBox.Font = this.font18B;
            ctl_Analysis.checkedListBox.FormattingEnabled = true;
            ctl_Analysis.checkedListBox.Location = new System.Drawing.Point(x, y);
            ctl_Analysis.checkedListBox.Name = "checkedListBox";
            ctl_Analysis.checkedListBox.Size = new System.Drawing.Size(963, 395);
            ctl_Analysis.checkedListBox.TabIndex = 1;
            // CheckOnClick ticks an item with one click, and Sorted keeps the items in text order,
            // since enumerating a Hashtable gives no defined order.
            ctl_Analysis.checkedListBox.CheckOnClick = true;
            ctl_Analysis.checkedListBox.ForeColor = grey89Color;
            ctl_Analysis.checkedListBox.Sorted = true;
            ctl_Analysis.checkedListBox.Items.Clear();
            // The list is cleared before filling, so building the screen again does not duplicate
            // entries.
            ctl_Analysis.checkedListBox.SelectedValueChanged += new EventHandler(checkedListBox_SelectedValueChanged);

            // Only the keys of htDatFile are listed; the values stay in the table for whatever
            // later reads it.
            foreach (DictionaryEntry de in ConfigControl._configSD.htDatFile)
            {
                ctl_Analysis.checkedListBox.Items.Add(de.Key);
            }

            // チェックbox
            y = 539;
            // The select-all checkbox sits 7 pixels right of the list's left edge, and its caption
            // starts at x + 40 on the same row (Y 539).
            ctl_Analysis.chkAllSel.Location = new Point(x + 7, y);
            ctl_Analysis.chkAllSel.Name = "checkGrey";
            ctl_Analysis.chkAllSel.BackgroundImage = (Image)resources.GetObject("checkGrey_off");
            ctl_Analysis.chkAllSel.Click += new System.EventHandler(chkAnalysisAllSel_Click);

            // ラベル
            SetLabel(ctl_Analysis.lblCheck, "check", "全てのデータを選択する", font20B, colorFont, x + 40, y, null, null, null);

            //ボタン
            SetLabel2(ctl_Common.lblCancel, "btn_Cancel", "btn_Return", "キャンセル", font16B, whiteColor, 800, 532, 202, 49, new EventHandler(lblAnalysisCancel_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_Common.lblAnalysis, "btn_Analysis", "btn_OK", "解　析", font16B, whiteColor, 594, 532, 202, 49, new EventHandler(lblAnalysis_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            //画面パーツ
            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(ctl_Analysis.checkedListBox);
            this.Controls.Add(ctl_Analysis.chkAllSel);
            this.Controls.Add(ctl_Analysis.lblCheck);
            this.Controls.Add(ctl_Common.lblAnalysis);
            this.Controls.Add(ctl_Common.lblCancel);
            // This screen shows no background image.
            this.BackgroundImage = null;
        }

        /// <summary>
        /// 解析中
        /// </summary>
        public void InitializeAnalyzing()
        {
            // Unlike the list screen, this method does not change currentgamen_id.
            InitScene();

            ctl_Analysis.progressbar = new MyProgressBar.UserControl1();
            ctl_Common.lblCancel = new Label();

            //ゴシック
            int posY = 100;
            int gap = 40;
            // The two message lines are centred by the true argument, 40 pixels apart at Y 100 and
            // 140; label4 starts with the count text 20/20 at Y 260.
            SetLabel3(ref label2, "解析を行っています", posY, true, grey89Color);
            SetLabel3(ref label3, "少々お待ちください", posY + gap, true, grey89Color);
            SetLabel3(ref label4, "20/20", 260, true, grey89Color);

            //プログレスバー
            ctl_Analysis.progressbar.Location = new Point(30, 345);

            //ボタン
            SetLabel2(ctl_Common.lblCancel, "btn_Cancel", "btn_Return", "キャンセル", font16B, whiteColor, 800, 532, 202, 49, new EventHandler(lblAnalyzingCancel_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave), new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            //画面パーツ
            this.Controls.Clear();
            this.Controls.Add(label2);
            this.Controls.Add(label3);
            this.Controls.Add(label4);
            this.Controls.Add(ctl_Analysis.progressbar);
            this.Controls.Add(ctl_Common.lblCancel);
            this.BackgroundImage = null;
        }

        /// <summary>
        /// データ移行中
        /// </summary>
        public void InitializeDataSynchronous()
        {
            // Shows only two message lines with no buttons, and this method does not assign
            // BackgroundImage or a screen id.
            InitScene();

            //ゴシック
            SetLabel3(ref label2, "データを同期しています", 240);
            SetLabel3(ref label3, "少々おまちください", 300);

            //画面パーツ
            this.Controls.Clear();
            this.Controls.Add(label2);
            this.Controls.Add(label3);
        }

        /// <summary>
        /// インフォメーション
        /// </summary>
        public void InitializeShowInfo(string info)
        {
            // Shows the caller's text as the title at Y 285 on a blank screen with no buttons.
            InitScene();

            //ゴシック
            SetLabel3(info, 285);

            //画面パーツ
            this.Controls.Clear();
            this.Controls.Add(label1);
            this.BackgroundImage = null;
        }
        #endregion
    }
}

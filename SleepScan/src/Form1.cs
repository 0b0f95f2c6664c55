/*
 * Builds two screens on the main form by swapping out its whole control set: a password check
 * where an existing user is picked from a list, and a new-user entry screen. Each screen sets its
 * screen id, calls InitScene, creates fresh controls in ctl_loginInfo, clears this.Controls,
 * re-adds what it shows and takes a background image from resources by key. The new-user path must
 * run LayoutUserSetting before it adds the OK and return labels and before it restores values,
 * because that layout clears the form and replaces every input with a new default one.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;



namespace SleepScan
{
	public partial class Form1 : Form
	{
        /// <summary>
        /// Builds the screen that checks an existing user's password.
        /// </summary>
        public void InitializeDataInheritCheck(List<ComboBoxUserItem> userList)
        {
            // Only the screen id is set here; unlike InitializeNewUser, this screen does not copy
            // the current id into prereturngamen_id first.
            currentgamen_id = GAMENID.GAMEN_2_4;
            InitScene();

            // New controls are created on every call, so nothing typed or selected on an earlier
            // visit carries over; the old controls are only taken off the form by the Clear below.
            ctl_loginInfo.lblID = new Label();
            ctl_loginInfo.lblPassword = new Label();
            ctl_loginInfo.lblClickBtn = new Label();
            ctl_loginInfo.cboUserName = new ComboBox();
            ctl_loginInfo.txtPassword = new TextBox();

            SetLabel3("次の項目を入力してください", TITLE_POSY_52);
            SetLabel3(ref label2, "パスワードがちがいます", TITLE_POSY_52, false, red230Color);

            // The labels line up with the inputs at x 380: the ID label at y 218 with the combo at
            // y 211, and the password label at y 275 with the box at y 272.
            SetLabel(ctl_loginInfo.lblID, "lblID", "I\u3000D：", font15, grey89Color, 295, 218, null, null, null);
            SetLabel(ctl_loginInfo.lblPassword, "lblPassword", "パスワード：", font15, grey89Color, 233, 275, null, null, null);
            // The check button gets its own click handler plus the shared enter, leave, down and
            // up handlers that the other clickable labels on these screens also use.
            SetLabel2(ctl_loginInfo.lblClickBtn, "btn_Check", "btn_Check", "照\u3000会", font26B, whiteColor, 339, 359, 357, 113,
                new EventHandler(lblInheritCheck_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave),
                new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            int inputX = 380;
            int inputY = 211;
            int comboHeight = 26;
            int inputWidth = 352;
            int passwordHeight = 26;

            ctl_loginInfo.cboUserName.Font = fontMUG18;
            ctl_loginInfo.cboUserName.FormattingEnabled = true;
            ctl_loginInfo.cboUserName.Location = new Point(inputX, inputY);
            ctl_loginInfo.cboUserName.Name = "userlist";
            ctl_loginInfo.cboUserName.Size = new Size(inputWidth, comboHeight);
            ctl_loginInfo.cboUserName.TabIndex = 1;
            ctl_loginInfo.cboUserName.FlatStyle = FlatStyle.Flat;
            // With Sorted on, items are kept in order of their display text, so index 0 below is
            // the first name in that order, not the first entry of userList.
            ctl_loginInfo.cboUserName.Sorted = true;
            // DropDownList blocks typing, so only names taken from userList can be chosen.
            ctl_loginInfo.cboUserName.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboUserName.ForeColor = grey89Color;
            // Each item is added as the object itself, so the selected entry can be read back as a
            // ComboBoxUserItem and not only as its text.
            foreach (ComboBoxUserItem item in userList)
            {
                ctl_loginInfo.cboUserName.Items.Add(item);
            }
            // With an empty userList nothing is selected and SelectedIndex stays at -1.
            if (ctl_loginInfo.cboUserName.Items.Count > 0)
            {
                ctl_loginInfo.cboUserName.SelectedIndex = 0;
            }

            ctl_loginInfo.txtPassword.Font = fontMUG18;
            ctl_loginInfo.txtPassword.Location = new Point(inputX, 272);
            ctl_loginInfo.txtPassword.Name = "newpassword";
            ctl_loginInfo.txtPassword.Size = new Size(inputWidth, passwordHeight);
            ctl_loginInfo.txtPassword.TabIndex = 2;
            ctl_loginInfo.txtPassword.Text = "";
            ctl_loginInfo.txtPassword.BorderStyle = BorderStyle.None;
            // The length limit, mask character and Alpha input mode match the password boxes of
            // the new-user screen, so a password is entered the same way on both screens.
            ctl_loginInfo.txtPassword.MaxLength = PASSWORD_MAXLENGTH;
            ctl_loginInfo.txtPassword.PasswordChar = '●';
            ctl_loginInfo.txtPassword.ImeMode = ImeMode.Alpha;
            ctl_loginInfo.txtPassword.ForeColor = grey89Color;

            // Clear removes the previous screen before this one is added; ctl_Common.lblReturn is
            // not created here, so it must already exist when this method runs.
            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Controls.Add(ctl_loginInfo.lblID);
            this.Controls.Add(ctl_loginInfo.lblPassword);
            this.Controls.Add(ctl_loginInfo.lblClickBtn);
            this.Controls.Add(ctl_Common.lblReturn);
            this.Controls.Add(ctl_loginInfo.cboUserName);
            this.Controls.Add(ctl_loginInfo.txtPassword);
            this.BackgroundImage = (Image)resources.GetObject("bg_InheritCheck");
        }

        /// <summary>
        /// Builds the new user screen, optionally restoring the values entered before.
        /// </summary>
        public void InitializeNewUser(bool restoreValue)
        {
            // The current id is saved before it is overwritten, so prereturngamen_id holds the
            // screen that opened this one; swapping these two lines would store GAMEN_2_6 itself.
            prereturngamen_id = currentgamen_id;
            currentgamen_id = GAMENID.GAMEN_2_6;
            InitScene();
            // LayoutUserSetting clears the form and recreates every input with defaults, so it has
            // to come before the OK label is added and before any value is restored, or both would
            // be lost.
            LayoutUserSetting();

            ctl_Common.lblOK = new Label();
            // The OK label calls lblNewInputOK_Click and shares the hover and press handlers of
            // the other clickable labels.
            SetLabel2(ctl_Common.lblOK, "btn_OK", "btn_OK", "O K", font16B, whiteColor, 594, 532, 202, 49,
                new EventHandler(lblNewInputOK_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave),
                new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            this.Controls.Add(ctl_Common.lblOK);
            this.Controls.Add(ctl_Common.lblReturn);

            // Every key read below must be present in htUserInfo, since a missing key gives null
            // and ToString then throws.
            if (restoreValue)
            {
                ctl_loginInfo.txtUserName.Text = htUserInfo["UserID"].ToString();
                ctl_loginInfo.txtPassword.Text = htUserInfo["Password"].ToString();
                ctl_loginInfo.txtPasswordKakunin.Text = htUserInfo["RePassword"].ToString();
                // Both radios are set explicitly because each is a separate control and the layout
                // left radio1 checked by default.
                if (Convert.ToBoolean(htUserInfo["SexFemale"]))
                {
                    ctl_loginInfo.radio1.SetCheck(true);
                    ctl_loginInfo.radio2.SetCheck(false);
                }
                else
                {
                    ctl_loginInfo.radio2.SetCheck(true);
                    ctl_loginInfo.radio1.SetCheck(false);
                }
                // Setting Text on these drop-down lists selects the matching item; year and month
                // come before day, so anything their SelectedIndexChanged handler changes happens
                // before the day value is applied.
                ctl_loginInfo.cboYear.Text = htUserInfo["Year"].ToString();
                ctl_loginInfo.cboMonth.Text = htUserInfo["Month"].ToString();
                ctl_loginInfo.cboDay.Text = htUserInfo["Day"].ToString();
                // Convert.ToBoolean accepts a bool or a string such as "True"; a string it cannot
                // read throws FormatException.
                ctl_loginInfo.chkFourUser.SetCheck(Convert.ToBoolean(htUserInfo["IsFourUser"]));
                ctl_loginInfo.chkDataStore.SetCheck(Convert.ToBoolean(htUserInfo["DataStore"]));
                ctl_loginInfo.chkDataDelete.SetCheck(Convert.ToBoolean(htUserInfo["DataDelete"]));
                ctl_loginInfo.chkAutoAnalysis.SetCheck(Convert.ToBoolean(htUserInfo["AutoAnalysis"]));
                // After the restore, four-user mode overrides two stored options: auto analysis is
                // disabled and cleared and data delete is disabled and forced on, whatever
                // htUserInfo held.
                if (ctl_loginInfo.chkFourUser.GetCheck())
                {
                    ctl_loginInfo.chkAutoAnalysis.SetEnable(false);
                    ctl_loginInfo.chkAutoAnalysis.SetCheck(false);
                    ctl_loginInfo.chkDataDelete.SetEnable(false);
                    ctl_loginInfo.chkDataDelete.SetCheck(true);
                }
            }
        }

        /// <summary>
        /// Opens the new-user screen with the layout defaults and nothing restored.
        /// </summary>
        public void InitializeNewUser()
        {
            InitializeNewUser(false);
        }

        /// <summary>
        /// Lays out the controls of the user setting screen.
        /// </summary>
        public void LayoutUserSetting()
        {
            // Every label and input is recreated on each call, so the screen starts from the
            // defaults set below; earlier values only come back through the restore in
            // InitializeNewUser.
            ctl_loginInfo.lblChanges = new Label();
            ctl_loginInfo.lblTitle1 = new Label();
            ctl_loginInfo.lblTitle2 = new Label();
            ctl_loginInfo.lblID = new Label();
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
            ctl_loginInfo.lblFourUsers = new Label();
            ctl_loginInfo.lblFourUsersHelp = new Label();
            ctl_loginInfo.lblAutoAnalysis = new Label();
            ctl_loginInfo.lblAutoAnalysisHelp = new Label();
            ctl_loginInfo.lblSdDataDelete = new Label();
            ctl_loginInfo.lblSdDataDeleteHelp = new Label();
            ctl_loginInfo.lblSdDataStore = new Label();
            ctl_loginInfo.lblSdDataStoreHelp = new Label();
            ctl_loginInfo.lblHelp1 = new Label();
            ctl_loginInfo.lblHelp2 = new Label();
            ctl_loginInfo.lblHelp3 = new Label();
            ctl_loginInfo.lblHelp4 = new Label();
            ctl_loginInfo.radio1 = new MyRadio.UserControl1();
            ctl_loginInfo.radio2 = new MyRadio.UserControl1();
            ctl_loginInfo.txtUserName = new TextBox();
            ctl_loginInfo.txtPassword = new TextBox();
            ctl_loginInfo.txtPasswordKakunin = new TextBox();
            ctl_loginInfo.cboYear = new ComboBox();
            ctl_loginInfo.cboMonth = new ComboBox();
            ctl_loginInfo.cboDay = new ComboBox();
            ctl_loginInfo.chkFourUser = new MyCheckBox.UserControl1("check");
            ctl_loginInfo.chkAutoAnalysis = new MyCheckBox.UserControl1("check");
            ctl_loginInfo.chkDataDelete = new MyCheckBox.UserControl1("check");
            ctl_loginInfo.chkDataStore = new MyCheckBox.UserControl1("check");

            SetLabel3(ref ctl_loginInfo.lblTitle1, "新たに設定する情報を入力してください", TITLE_POSY_42);
            SetLabel3(ref ctl_loginInfo.lblTitle2, "各項目を正しく入力してください", TITLE_POSY_42, false, red230Color);
            // With the main menu shown, both titles are moved to x 0, y TITLE_POSY_60 instead of
            // the TITLE_POSY_42 row given to SetLabel3.
            if (IsHaveMainMenu)
            {
                ctl_loginInfo.lblTitle1.Location = new Point(0, TITLE_POSY_60);
                ctl_loginInfo.lblTitle2.Location = new Point(0, TITLE_POSY_60);
            }

            // The hint labels at x 736 sit just right of the input boxes, which start at 380 and
            // are 345 wide, so they end at 725.
            SetLabel(ctl_loginInfo.lblID, "lblID", "I\u3000D：", font15, grey89Color, 300, 138, null, null, null);
            SetLabel(ctl_loginInfo.lblChanges, "lblChanges", "（全角半角20文字以内）", font12, grey89Color, 736, 142, null, null, null);
            SetLabel(ctl_loginInfo.lblGender, "lblGender", "性\u3000\u3000別：", font15, grey89Color, 260, 178, null, null, null);
            SetLabel(ctl_loginInfo.lblFemale, "lblFemale", "女性", font12, grey89Color, 410, 182, null, null, null);
            SetLabel(ctl_loginInfo.lblMale, "lblMale", "男性", font12, grey89Color, 600, 182, null, null, null);
            SetLabel(ctl_loginInfo.lblDate, "lblDate", "生年月日：", font15, grey89Color, 260, 218, null, null, null);
            SetLabel(ctl_loginInfo.lblYear, "lblYear", "年（西暦）", font12, grey89Color, 478, 224, null, null, null);
            SetLabel(ctl_loginInfo.lblMonth, "lblMonth", "月", font12, grey89Color, 632, 224, null, null, null);
            SetLabel(ctl_loginInfo.lblDay, "lblDay", "日", font12, grey89Color, 740, 224, null, null, null);
            SetLabel(ctl_loginInfo.lblPassword, "lblPassword", "パスワード：", font15, grey89Color, 240, 257, null, null, null);
            SetLabel(ctl_loginInfo.lblPwdNotice, "lblPwdNotice", "（半角英数字12文字以内）", font12, grey89Color, 736, 262, null, null, null);
            SetLabel(ctl_loginInfo.lblRePassword, "lblRePassword", "パスワード（確認）：", font15, grey89Color, 160, 296, null, null, null);
            SetLabel(ctl_loginInfo.lblFourUsers, "lblFourUsers", "4人管理：", font15, grey89Color, 265, 356, null, null, null);
            SetLabel(ctl_loginInfo.lblFourUsersHelp, "lblFourUsersHelp", "1つのSDメモリーカードで4人までユーザー登録する", font12, grey89Color, 415, 356, null, null, null);
            SetLabel(ctl_loginInfo.lblAutoAnalysis, "lblAutoAnalysis", "自動解析：", font15, grey89Color, 260, 392, null, null, null);
            SetLabel(ctl_loginInfo.lblAutoAnalysisHelp, "lblAutoAnalysisHelp", "ログインした時に自動的に睡眠解析を行う", font12, grey89Color, 415, 394, null, null, null);
            SetLabel(ctl_loginInfo.lblSdDataDelete, "lblSdDataDelete", "自動消去：", font15, grey89Color, 260, 430, null, null, null);
            SetLabel(ctl_loginInfo.lblSdDataDeleteHelp, "lblSdDataDeleteHelp", "睡眠解析した測定データを自動的に消去する", font12, grey89Color, 415, 432, null, null, null);
            SetLabel(ctl_loginInfo.lblSdDataStore, "lblSdDataStore", "データ同期：", font15, grey89Color, 240, 468, null, null, null);
            SetLabel(ctl_loginInfo.lblSdDataStoreHelp, "lblSdDataStoreHelp", "SDメモリーカードに解析結果を保存する", font12, grey89Color, 415, 470, null, null, null);

            // The four help buttons are stacked at x 854 beside the option rows and all call
            // lblHelp_Click; only their position and the second argument, btn_Help1 to btn_Help4,
            // differ.
            SetLabel2(ctl_loginInfo.lblHelp1, "btn_Help1", "btn_Help", "", font16B, whiteColor, 854, 348, 36, 36,
                new EventHandler(lblHelp_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave),
                new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_loginInfo.lblHelp2, "btn_Help2", "btn_Help", "", font16B, whiteColor, 854, 385, 36, 36,
                new EventHandler(lblHelp_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave),
                new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_loginInfo.lblHelp3, "btn_Help3", "btn_Help", "", font16B, whiteColor, 854, 423, 36, 36,
                new EventHandler(lblHelp_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave),
                new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));
            SetLabel2(ctl_loginInfo.lblHelp4, "btn_Help4", "btn_Help", "", font16B, whiteColor, 854, 461, 36, 36,
                new EventHandler(lblHelp_Click), new EventHandler(label_MouseEnter), new EventHandler(label_MouseLeave),
                new EventHandler(label_MouseDown), new EventHandler(label_MouseUp));

            // Shared layout values: text boxes are 345 by 26 at x 380, and the three birth date
            // combos share the row at y 213.
            int inputX = 380;
            int birthY = 213;
            int textWidth = 345;
            int textHeight = 26;
            int comboHeight = 26;

            // Sex
            ctl_loginInfo.radio1.Location = new Point(373, 174);
            ctl_loginInfo.radio1.Name = "radio1";
            ctl_loginInfo.radio1.Click += new EventHandler(login_rdoSexWomen_Click);
            // radio1 starts checked, which matches the SexFemale true branch of the restore in
            // InitializeNewUser.
            ctl_loginInfo.radio1.SetCheck(true);
            // Radios and option boxes have TabStop off, so Tab moves only through ID (1), year
            // (2), month (3), day (4), password (5) and confirmation (6).
            ctl_loginInfo.radio1.TabStop = false;
            ctl_loginInfo.radio2.Location = new Point(564, 174);
            ctl_loginInfo.radio2.Name = "radio2";
            ctl_loginInfo.radio2.Click += new EventHandler(login_rdoSexMan_Click);
            ctl_loginInfo.radio2.TabStop = false;

            // User ID
            ctl_loginInfo.txtUserName.Font = fontMUG20;
            ctl_loginInfo.txtUserName.Location = new Point(inputX, 136);
            ctl_loginInfo.txtUserName.Name = "usermei";
            ctl_loginInfo.txtUserName.Size = new Size(textWidth, textHeight);
            ctl_loginInfo.txtUserName.TabIndex = 1;
            ctl_loginInfo.txtUserName.Text = "";
            ctl_loginInfo.txtUserName.BorderStyle = BorderStyle.None;
            // MaxLength counts characters, so full-width and half-width characters each count as
            // one toward the limit of 20 shown in lblChanges.
            ctl_loginInfo.txtUserName.MaxLength = 20;
            ctl_loginInfo.txtUserName.ForeColor = grey89Color;

            // Password
            ctl_loginInfo.txtPassword.Font = fontMUG18;
            ctl_loginInfo.txtPassword.Location = new Point(inputX, 257);
            ctl_loginInfo.txtPassword.Name = "newpassword";
            ctl_loginInfo.txtPassword.Size = new Size(textWidth, textHeight);
            ctl_loginInfo.txtPassword.TabIndex = 5;
            ctl_loginInfo.txtPassword.Text = "";
            ctl_loginInfo.txtPassword.BorderStyle = BorderStyle.None;
            ctl_loginInfo.txtPassword.MaxLength = PASSWORD_MAXLENGTH;
            ctl_loginInfo.txtPassword.PasswordChar = '●';
            // ImeMode.Alpha switches the input method to alphanumeric when the box takes focus,
            // while PasswordChar shows each typed character as '●'.
            ctl_loginInfo.txtPassword.ImeMode = ImeMode.Alpha;
            ctl_loginInfo.txtPassword.ForeColor = grey89Color;

            // Password confirmation
            ctl_loginInfo.txtPasswordKakunin.Font = fontMUG18;
            ctl_loginInfo.txtPasswordKakunin.Location = new Point(inputX, 297);
            ctl_loginInfo.txtPasswordKakunin.Name = "newpasswordkakunin";
            ctl_loginInfo.txtPasswordKakunin.Size = new Size(textWidth, textHeight);
            ctl_loginInfo.txtPasswordKakunin.TabIndex = 6;
            ctl_loginInfo.txtPasswordKakunin.Text = "";
            ctl_loginInfo.txtPasswordKakunin.BorderStyle = BorderStyle.None;
            ctl_loginInfo.txtPasswordKakunin.MaxLength = PASSWORD_MAXLENGTH;
            ctl_loginInfo.txtPasswordKakunin.PasswordChar = '●';
            ctl_loginInfo.txtPasswordKakunin.ImeMode = ImeMode.Alpha;
            ctl_loginInfo.txtPasswordKakunin.ForeColor = grey89Color;

            // Birth year
            ctl_loginInfo.cboYear.Font = fontMUG18;
            ctl_loginInfo.cboYear.FormattingEnabled = true;
            ctl_loginInfo.cboYear.Location = new Point(inputX, birthY);
            ctl_loginInfo.cboYear.Name = "year";
            ctl_loginInfo.cboYear.Size = new Size(92, comboHeight);
            ctl_loginInfo.cboYear.TabIndex = 2;
            ctl_loginInfo.cboYear.FlatStyle = FlatStyle.Flat;
            // The year combo gets the key handlers here; month and day get the same two below.
            ctl_loginInfo.cboYear.KeyDown += new KeyEventHandler(combo_KeyDown);
            ctl_loginInfo.cboYear.KeyPress += new KeyPressEventHandler(combo_KeyPress);
            // The list runs newest first from the current year back 119 years: with current year Y
            // the 120 items are Y, Y-1, down to Y-119.
            int year = DateTime.Now.Year;
            for (int count = 0; count < 120; count++)
            {
                ctl_loginInfo.cboYear.Items.Add(year.ToString());
                year--;
            }
            // The current year is always index 0; it is selected before the SelectedIndexChanged
            // handler is attached below, so this first choice raises no handler call.
            ctl_loginInfo.cboYear.SelectedItem = DateTime.Now.Year.ToString();
            ctl_loginInfo.cboYear.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboYear.SelectedIndexChanged += new EventHandler(comboBirth_SelectedIndexChanged);
            ctl_loginInfo.cboYear.ForeColor = grey89Color;

            // Birth month
            ctl_loginInfo.cboMonth.Font = fontMUG18;
            ctl_loginInfo.cboMonth.FormattingEnabled = true;
            ctl_loginInfo.cboMonth.Location = new Point(566, birthY);
            ctl_loginInfo.cboMonth.Name = "month";
            ctl_loginInfo.cboMonth.Size = new Size(58, comboHeight);
            ctl_loginInfo.cboMonth.TabIndex = 3;
            ctl_loginInfo.cboMonth.FlatStyle = FlatStyle.Flat;
            ctl_loginInfo.cboMonth.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            // Month defaults to 1 and, as with the year, the change handler is attached only after
            // this initial selection.
            ctl_loginInfo.cboMonth.SelectedItem = "1";
            ctl_loginInfo.cboMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboMonth.SelectedIndexChanged += new EventHandler(comboBirth_SelectedIndexChanged);
            ctl_loginInfo.cboMonth.KeyDown += new KeyEventHandler(combo_KeyDown);
            ctl_loginInfo.cboMonth.KeyPress += new KeyPressEventHandler(combo_KeyPress);
            ctl_loginInfo.cboMonth.ForeColor = grey89Color;

            // Birth day
            ctl_loginInfo.cboDay.Font = fontMUG18;
            ctl_loginInfo.cboDay.FormattingEnabled = true;
            ctl_loginInfo.cboDay.Location = new Point(676, birthY);
            ctl_loginInfo.cboDay.Name = "day";
            ctl_loginInfo.cboDay.Size = new Size(58, comboHeight);
            ctl_loginInfo.cboDay.TabIndex = 4;
            ctl_loginInfo.cboDay.FlatStyle = FlatStyle.Flat;
            // login_SetComboDay fills the day list before "1" is selected; only year and month get
            // a SelectedIndexChanged handler, the day combo does not.
            login_SetComboDay();
            ctl_loginInfo.cboDay.SelectedItem = "1";
            ctl_loginInfo.cboDay.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_loginInfo.cboDay.KeyDown += new KeyEventHandler(combo_KeyDown);
            ctl_loginInfo.cboDay.KeyPress += new KeyPressEventHandler(combo_KeyPress);
            ctl_loginInfo.cboDay.ForeColor = grey89Color;

            // Options
            ctl_loginInfo.chkFourUser.Location = new Point(inputX - 6, 352);
            ctl_loginInfo.chkFourUser.Name = "check";
            // Only chkFourUser gets a click handler; the other three boxes are just read and set
            // by code.
            ctl_loginInfo.chkFourUser.Click += new EventHandler(chkFourUser_Click);
            ctl_loginInfo.chkFourUser.TabStop = false;
            ctl_loginInfo.chkAutoAnalysis.Location = new Point(inputX - 6, 389);
            ctl_loginInfo.chkAutoAnalysis.Name = "check";
            ctl_loginInfo.chkAutoAnalysis.TabStop = false;
            ctl_loginInfo.chkDataDelete.Location = new Point(inputX - 6, 426);
            ctl_loginInfo.chkDataDelete.Name = "check";
            ctl_loginInfo.chkDataDelete.TabStop = false;
            ctl_loginInfo.chkDataStore.Location = new Point(inputX - 6, 463);
            ctl_loginInfo.chkDataStore.Name = "check";
            ctl_loginInfo.chkDataStore.TabStop = false;

            // Clear drops the previous screen's controls, so callers that add more, such as the OK
            // label in InitializeNewUser, must do so after this method returns.
            this.Controls.Clear();
            if (IsHaveMainMenu)
            {
                // When IsHaveMainMenu is set, the menu is added first, right after Clear.
                AddMenu();
            }
            this.Controls.Add(ctl_loginInfo.lblTitle1);
            this.Controls.Add(ctl_loginInfo.lblTitle2);
            this.Controls.Add(ctl_loginInfo.lblID);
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
            this.Controls.Add(ctl_loginInfo.lblFourUsers);
            this.Controls.Add(ctl_loginInfo.lblFourUsersHelp);
            this.Controls.Add(ctl_loginInfo.lblAutoAnalysis);
            this.Controls.Add(ctl_loginInfo.lblAutoAnalysisHelp);
            this.Controls.Add(ctl_loginInfo.lblSdDataDelete);
            this.Controls.Add(ctl_loginInfo.lblSdDataDeleteHelp);
            this.Controls.Add(ctl_loginInfo.lblSdDataStore);
            this.Controls.Add(ctl_loginInfo.lblSdDataStoreHelp);
            this.Controls.Add(ctl_loginInfo.lblHelp1);
            this.Controls.Add(ctl_loginInfo.lblHelp2);
            this.Controls.Add(ctl_loginInfo.lblHelp3);
            this.Controls.Add(ctl_loginInfo.lblHelp4);
            this.Controls.Add(ctl_loginInfo.radio1);
            this.Controls.Add(ctl_loginInfo.radio2);
            this.Controls.Add(ctl_loginInfo.txtUserName);
            this.Controls.Add(ctl_loginInfo.txtPassword);
            this.Controls.Add(ctl_loginInfo.txtPasswordKakunin);
            this.Controls.Add(ctl_loginInfo.cboYear);
            this.Controls.Add(ctl_loginInfo.cboMonth);
            this.Controls.Add(ctl_loginInfo.cboDay);
            this.Controls.Add(ctl_loginInfo.chkFourUser);
            this.Controls.Add(ctl_loginInfo.chkAutoAnalysis);
            this.Controls.Add(ctl_loginInfo.chkDataDelete);
            this.Controls.Add(ctl_loginInfo.chkDataStore);
            this.Controls.Add(ctl_loginInfo.lblChanges);
            this.BackgroundImage = (Image)resources.GetObject("bg_UserInput");

            // A hidden option hides its label, check box, help text and help button together,
            // leaving an empty row; the controls still exist and keep their values.
            if (!ConfigControl.IsSdRawDataDeleteOptVisible())
            {
                ctl_loginInfo.lblSdDataDelete.Visible = false;
                ctl_loginInfo.chkDataDelete.Visible = false;
                ctl_loginInfo.lblSdDataDeleteHelp.Visible = false;
                ctl_loginInfo.lblHelp3.Visible = false;
            }
            if (!ConfigControl.IsSdResultDataStoreOptVisible())
            {
                ctl_loginInfo.lblSdDataStore.Visible = false;
                ctl_loginInfo.chkDataStore.Visible = false;
                ctl_loginInfo.lblSdDataStoreHelp.Visible = false;
                ctl_loginInfo.lblHelp4.Visible = false;
            }
        }
    }
}

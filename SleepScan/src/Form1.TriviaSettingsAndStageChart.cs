/*
 * Event handlers and drawing helpers for the main form: the delete-screen file list, the
 * sleep-knowledge ("mame") pages, saving user settings, logout, birth-date combo boxes, calendar
 * day selection, label colour and resource-name lookup, and sleep-stage charts for the printed
 * report and the on-screen graph. Sleep-knowledge text is loaded once from a tab-separated file
 * into mametisiki_text, and DrawMameText picks an entry from it by index. topDayClick sets
 * current_sleep_data, which every stage-drawing method then reads. A stage string holds one digit
 * from '1' to '4' per entry, and each digit picks a row in a four-element Y array. The
 * stage_pen_black and stage_pen_red fields are shared, so DrawStagePrinter must set them before it
 * calls DrawStageLine.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using SleepScan.Conf;
using System.Management;
using MyProgressBar;

namespace SleepScan {
    /// <summary>
    /// Sleepスキャンのメインフォーム
    /// </summary>
    public partial class Form1 : Form {

        /// <summary>
        /// ファイルリストの選択が変わった時に、全選択チェックを更新して削除画面を表示し直す
        /// </summary>
        private void chkLstSpdFileList_SelectedValueChanged(object sender, EventArgs e) {
            // With no selected item there is no file name to show, so the handler stops here.
            if (((CheckedListBox)sender).SelectedItem == null) { return; }

            // 一つでもチェックが外れている場合、全選択するチェックボックスのチェックを外す
            int count = ctl_Delete.chkLstSpdFileList.Items.Count;
            // Any unchecked item clears the select-all box; this handler never sets it back to
            // checked.
            for (int i = 0; i < count; i++) {
                if (!ctl_Delete.chkLstSpdFileList.GetItemChecked(i))
                    ctl_Delete.chkAllSpdFile.SetCheck(false);
            }

            // The selected item's text names the file whose delete view is rebuilt.
            InitializeDeleteView(((CheckedListBox)sender).SelectedItem.ToString());
        }

        /// <summary>
        /// 眠り目ボタンクリック時に、「眠り目について」メニュー画面に遷移
        /// </summary>
        private void mame_Click(object sender, EventArgs e) {
            //非ログインのプログラムを起動した時、メニュー操作を禁止
            if (IsLoginWithoutSdCard) { return; }

            //眠り目の画面を表示する
            InitializeMame();

            //メニューのボタンの状態をアップデートする
            UpdateMenuState();
        }

        // 中項目ボタンのイベント
        #region 中項目ボタンイベント
        /// <summary>
        /// 中項目ボタンクリック時のイベント
        /// </summary>
        private void mameindex_Click(object sender, EventArgs e) {
            // The cast assumes every control wired to this handler is a Label; any other sender
            // throws InvalidCastException.
            Label sender_label = (Label)sender;

            ctl_mame.labelSyouKoumokuTitle.Text = sender_label.Text.Trim();

            // The control name "mame_N" maps to text index N-1, so "mame_11" draws entry 10; any
            // other name draws nothing new, but the picture box is still refreshed.
            switch (sender_label.Name) {
            case "mame_1":
                DrawMameText(0); break;
            case "mame_2":
                DrawMameText(1); break;
            case "mame_3":
                DrawMameText(2); break;
            case "mame_4":
                DrawMameText(3); break;
            case "mame_5":
                DrawMameText(4); break;
            case "mame_6":
                DrawMameText(5); break;
            case "mame_7":
                DrawMameText(6); break;
            case "mame_8":
                DrawMameText(7); break;
            case "mame_9":
                DrawMameText(8); break;
            case "mame_10":
                DrawMameText(9); break;
            case "mame_11":
                DrawMameText(10); break;
            case "mame_12":
                DrawMameText(11); break;
            case "mame_13":
                DrawMameText(12); break;
            case "mame_14":
                DrawMameText(13); break;
            case "mame_15":
                DrawMameText(14); break;
            case "mame_16":
                DrawMameText(15); break;
            case "mame_17":
                DrawMameText(16); break;
            case "mame_18":
                DrawMameText(17); break;
            case "mame_19":
                DrawMameText(18); break;
            case "mame_20":
                DrawMameText(19); break;
            case "mame_21":
                DrawMameText(20); break;
            case "mame_22":
                DrawMameText(21); break;
            case "mame_23":
                DrawMameText(22); break;
            case "mame_24":
                DrawMameText(23); break;
            case "mame_25":
                DrawMameText(24); break;
            case "mame_26":
                DrawMameText(25); break;
            case "mame_27":
                DrawMameText(26); break;
            case "mame_28":
                DrawMameText(27); break;
            }
            // Refresh makes the picture box repaint so the newly drawn text shows.
            ctl_mame.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// 眠り目文書の指定された文章を描画する
        /// </summary>
        /// <param name="index">描写するインデックス</param>
        private void DrawMameText(int index) {
            // An index past the loaded list does nothing, for example when the text file was
            // missing and the list stayed empty.
            if (index >= mametisiki_text.Count) { return; }
            DrawTextMultiLine(ctl_mame.pictureBoxBase, mametisiki_text[index], font14, grey89Color, mameBackColor, MAME_TEXT_X,
                MAME_TEXT_Y, MAME_TEXT_WIDTH, MAME_TEXT_HEIGHT, MAME_TEXT_LINE_HEIGHT);
        }

        /// <summary>
        /// マウスオーバー時に、中項目ボタンに画像をセットする
        /// </summary>
        private void mameindex_MouseEnter(object sender, EventArgs e) {
            // The label's image is set only when the resource exists, so a missing resource leaves
            // the label unchanged.
            Label sender_label = (Label)sender;

            // 画像リソースがなければ処理を抜ける
            object mame_mamelist = resources.GetObject("mame_mamelist");
            if (mame_mamelist == null) { return; }

            sender_label.Image = (Image)mame_mamelist;
        }

        /// <summary>
        /// マウスが離れた時に、中項目ボタンの画像を消去する
        /// </summary>
        private void mameindex_MouseLeave(object sender, EventArgs e) {
            Label sender_label = (Label)sender;
            // Clearing the image is the only undo for the hover image set in mameindex_MouseEnter.
            sender_label.Image = null;
        }
        #endregion

        /// <summary>
        /// 眠りのアドバイスの文章データ、眠り目データをロードする関数
        /// </summary>
        private void load_MametisikiText() {
            // 眠り目のテキスト格納場所が存在しない場合は抜ける
            if (!File.Exists(MAMETISIKI_FILENAME)) { return; }

            // 眠り目のテキストをすべて格納する
            StreamReader sr = new StreamReader(MAMETISIKI_FILENAME);
            string data;
            string[] result;
            // The whole file is read at once; an empty file still gives one empty entry, because
            // Split on "" returns a single empty string.
            data = sr.ReadToEnd();
            // Each tab-separated segment becomes one page, and its position is the index that
            // DrawMameText and mameindex_Click use.
            result = data.Split('\t');
            for (int i = 0; i < result.Length; i++) {
                // Entries are appended without clearing the list, so the indices stay valid only
                // if this runs once.
                mametisiki_text.Add(result[i]);
            }
            // Close is reached only when the read succeeds; an exception skips it.
            sr.Close();
        }

        #region 眠り目の大項目ボタンクリックイベント
        /// <summary>
        /// 眠りのアドバイス大項目1ボタンクリック時のイベント
        /// </summary>
        private void labelDaiKoumoku1_Click(object sender, EventArgs e) {
            // 選択中の表示を変える
            SetSyouKoumokuState(1);
            // Name is rewritten as well as Image because GetLabelForeColor matches on label names
            // such as "mame_btn_mame_active".
            ctl_mame.labelDaiKoumoku1.Image = (Image)resources.GetObject("mame_btn_mame_active");
            ctl_mame.labelDaiKoumoku1.Name = "mame_btn_mame_active";
            ctl_mame.labelDaiKoumoku1.ForeColor = whiteColor;
            ctl_mame.labelDaiKoumoku2.Image = (Image)resources.GetObject("mame_btn_mame");
            ctl_mame.labelDaiKoumoku2.Name = "mame_btn_mame";
            ctl_mame.labelDaiKoumoku3.Image = (Image)resources.GetObject("mame_btn_mame");
            ctl_mame.labelDaiKoumoku3.Name = "mame_btn_mame";

            // 中項目のラベルを初期化
            ctl_mame.labelSyouKoumokuTitle.Text = "01.良い睡眠とは";
            // 眠り目の内容を表示
            DrawMameText(0);
            // Section 1 opens on text entry 0, the same page that mame_1 selects.
            ctl_mame.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// 眠りのアドバイス大項目2ボタンクリック時のイベント
        /// </summary>
        private void labelDaiKoumoku2_Click(object sender, EventArgs e) {
            // 選択中の表示を変える
            SetSyouKoumokuState(2);
            ctl_mame.labelDaiKoumoku1.Image = (Image)resources.GetObject("mame_btn_mame");
            ctl_mame.labelDaiKoumoku1.Name = "mame_btn_mame";
            ctl_mame.labelDaiKoumoku2.Image = (Image)resources.GetObject("mame_btn_mame_active");
            ctl_mame.labelDaiKoumoku2.Name = "mame_btn_mame_active";
            ctl_mame.labelDaiKoumoku2.ForeColor = whiteColor;
            ctl_mame.labelDaiKoumoku3.Image = (Image)resources.GetObject("mame_btn_mame");
            ctl_mame.labelDaiKoumoku3.Name = "mame_btn_mame";

            // 中項目のラベルを初期化
            ctl_mame.labelSyouKoumokuTitle.Text = "01.睡眠ステージ";
            // 眠り目の内容を表示
            DrawMameText(10);
            // Section 2 opens on text entry 10, the page mame_11 selects, so the section 1 pages
            // are the entries before it.
            ctl_mame.pictureBoxBase.Refresh();
        }

        /// <summary>
        /// 眠りのアドバイス大項目3ボタンクリック時のイベント
        /// </summary>
        private void labelDaiKoumoku3_Click(object sender, EventArgs e) {
            // 選択中の表示を変える
            SetSyouKoumokuState(3);
            ctl_mame.labelDaiKoumoku1.Image = (Image)resources.GetObject("mame_btn_mame");
            ctl_mame.labelDaiKoumoku1.Name = "mame_btn_mame";
            ctl_mame.labelDaiKoumoku2.Image = (Image)resources.GetObject("mame_btn_mame");
            ctl_mame.labelDaiKoumoku2.Name = "mame_btn_mame";
            ctl_mame.labelDaiKoumoku3.Image = (Image)resources.GetObject("mame_btn_mame_active");
            ctl_mame.labelDaiKoumoku3.Name = "mame_btn_mame_active";
            ctl_mame.labelDaiKoumoku3.ForeColor = whiteColor;

            // 中項目のラベルを初期化
            ctl_mame.labelSyouKoumokuTitle.Text = "01.測定結果について";
            // 眠り目の内容を表示
            DrawMameText(22);
            // Section 3 opens on text entry 22, the page mame_23 selects.
            ctl_mame.pictureBoxBase.Refresh();
        }
        #endregion

        /// <summary>
        /// ユーザ設定中項目ボタンクリック時に、ユーザ設定画面を表示する
        /// </summary>
        private void settei_Click(object sender, EventArgs e) {
            //非ログインのプログラムを起動した時、メニュー操作を禁止
            if (IsLoginWithoutSdCard) { return; }

            //ユーザ設定の画面を表示する
            InitializeUserSetting();

            //メニューのボタンの状態をアップデートする
            UpdateMenuState();
        }

        /// <summary>
        /// ユーザ設定ボタンクリック時に、入力されたユーザ名、パスワードなどをユーザデータに反映させる
        /// </summary>
        private void lblUserEditOK_Click(object sender, EventArgs e) {
            // Nothing is saved without the SD card; the user gets a message box and the form stays
            // as it is.
            if (!ConfigControl.IsExistSD()) { Common.ShowMessageBox("SDメモリーカードを入れてください。"); return; }

            //データ処理を実行
            string sex = "man";

            //女性が選択されている場合
            if (ctl_loginInfo.radio1.GetCheck()) {
                // The value stays "man" unless radio1 is checked.
                sex = "woman";
            }

            string name = ctl_loginInfo.txtUserName.Text;
            string pass = ctl_loginInfo.txtPassword.Text;
            string pass2 = ctl_loginInfo.txtPasswordKakunin.Text;
            // Empty or non-numeric combo text makes Convert.ToInt32 throw, and an impossible day
            // such as the 30th of February makes the DateTime constructor throw; neither is caught
            // here.
            DateTime birth = new DateTime(Convert.ToInt32(ctl_loginInfo.cboYear.Text), Convert.ToInt32(ctl_loginInfo.cboMonth.Text), Convert.ToInt32(ctl_loginInfo.cboDay.Text));

            // 入力されたユーザ名がすでに他者に登録されているかを判定する
            if (string.Compare(name, currentUser.name, true) != 0 
                && ConfigControl.IsExistSameNameInPC(name)) {
                // This path runs when the new name differs from the current user's name, compared
                // case-insensitively, and another user on the PC already has it; "ABC" versus
                // "abc" counts as unchanged and skips the check.
                ctl_loginInfo.lblTitle1.Visible = false;
                ctl_loginInfo.lblTitle2.Text = SleepScan.Properties.Settings.Default.Setting1;
                ctl_loginInfo.lblTitle2.Visible = true;
                return;
            }

            // 入力チェック
            if (string.IsNullOrEmpty(name.Trim())
                || (pass != pass2)
                || ((birth - DateTime.Now).TotalDays >= 0)
                ) {
                // This rejects a blank or whitespace-only name, passwords that differ, or a birth
                // date that is not earlier than now. A birth date of today at 00:00 checked at
                // 10:00 gives about -0.42 days, so it is accepted.
                ctl_loginInfo.lblTitle1.Visible = false;
                ctl_loginInfo.lblTitle2.Text = "各項目を正しく入力してください";
                ctl_loginInfo.lblTitle2.Visible = true;
                return;
            }

            // The record keeps the slot index of the selected user as its id.
            UserData userData = new UserData();
            userData.id = selectUserIndex;
            userData.name = name;
            userData.sex = sex;
            userData.birth = birth;
            userData.pass = pass;

            // パソコンから取得
            UserConfig _userConfig = new UserConfig(false);
            _userConfig.data[selectUserIndex] = userData;
            // currentUser takes the new data before the save is tried; the failure branch below
            // reloads it.
            currentUser = _userConfig.data[selectUserIndex];

            // データ格納と生データ削除の値を取得
            _userConfig.SdResultDataStore = ctl_loginInfo.chkDataStore.GetCheck();
            _userConfig.SdCardFourUsers = ctl_loginInfo.chkFourUser.GetCheck();

            if (_userConfig.SdCardFourUsers) {
                // 4人のユーザ登録有りの場合は、生データ削除する
                _userConfig.AutoAnalysis = false;
                // In four-user mode the checkboxes are ignored: auto analysis is forced off and
                // raw-data deletion is forced on.
                _userConfig.SdRawDataDelete = true;
            } else {
                _userConfig.AutoAnalysis = ctl_loginInfo.chkAutoAnalysis.GetCheck();
                _userConfig.SdRawDataDelete = ctl_loginInfo.chkDataDelete.GetCheck();
            }

            // 内容を更新
            if (ConfigControl.UpdateConfigfile(_userConfig, selectUserIndex)) {
                // ユーザ設定完了画面を表示
                FrmFinishEditUserSetting frmFinishEditUserSetting = new FrmFinishEditUserSetting(currentUser);
                // ShowDialog blocks until the completion dialog closes, and only then does the top
                // screen load.
                frmFinishEditUserSetting.ShowDialog();

                // トップ画面に戻る
                InitializeTop();
            } else {
                // On a failed save the error is shown and currentUser is reloaded from the PC
                // configuration, which undoes the assignment made above.
                ctl_loginInfo.lblTitle1.Visible = false;
                ctl_loginInfo.lblTitle2.Text = "ユーザー設定情報を保存できません";
                ctl_loginInfo.lblTitle2.Visible = true;
                // 失敗した場合、再取得
                currentUser = ConfigControl._configPC.GetCurrentUserdata(selectUserIndex);
            }
        }

        /// <summary>
        /// ユーザ設定キャンセルボタンクリック時に、画面をTOP画面に戻す
        /// </summary>
        private void lblUserEditCancel_Click(object sender, EventArgs e) {
            //ユーザ設定ログイン画面に移動する
            InitializeTop();
        }

        /// <summary>
        /// ログアウトボタンクリック時に、SD再読み込みボタンを反応可能にする
        /// </summary>
        private void logout_Click(object sender, EventArgs e) {
            // Administrators return to the user list; other users go through SD reading again.
            if (IsAdminLogin) {     // 管理者モードの場合は、ユーザ選択に移る
                InitializeUserList();
            } else {                // 非管理者モードの場合、トップ画面に移る
                StartSdRead();
            }
        }

        /// <summary>
        /// 管理者モードの場合、ログアウトボタンクリック時に、SD再読み込みボタンを反応可能にする
        /// </summary>
        private void adminlogout_Click(object sender, EventArgs e) {
            // The administrator logout skips the user list and goes straight to reading the SD
            // card.
            StartSdRead();
        }

        /// <summary>
        /// 年月のコンボボックスが変わったときに、日を読み込み直してコンボボックスに格納する
        /// 年、月のコンボボックスが変化した場合のみ使用可
        /// </summary>
        private void comboBirth_SelectedIndexChanged(object sender, System.EventArgs e) {
            // This is wired to the year and month combos so the day list can be rebuilt for that
            // month.
            login_SetComboDay();
        }

        /// <summary>
        /// テンキーの数字入力を無効にする
        /// </summary>
        private void combo_KeyDown(object sender, KeyEventArgs e) {
            // Only numeric-keypad digits are blocked here; top-row digits are stopped in
            // combo_KeyPress.
            if (Keys.NumPad0 <= e.KeyCode && e.KeyCode <= Keys.NumPad9) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 数字キーの入力を無効にする
        /// </summary>
        private void combo_KeyPress(object sender, KeyPressEventArgs e) {
            // Any single character that int.Parse accepts is a digit from 0 to 9.
            string keyText = e.KeyChar.ToString();
            int keyInt = 0;

            // A character that fails to parse is not a digit, so the key is let through untouched.
            try {
                keyInt = int.Parse(keyText);
            } catch (System.Exception) {
                return;
            }
            // Marking the event handled stops the digit from reaching the combo text.
            if (0 <= keyInt && keyInt <= 9) { e.Handled = true; }
        }

        /// <summary>
        /// カレンダー日付クリック時に、その日の睡眠データを選択して現在の画面を表示し直す
        /// </summary>
        private void topDayClick(DateTime dtClickDay) {

            // count tracks the position of data in sleep_data so the match can be stored as
            // current_sleep_index.
            int count = 0;
            //睡眠データをすべて確認する。
            //睡眠データ内の入眠時刻が、クリックした日の13時以降か
            //クリックした日の翌日の13時以前の場合
            foreach (SleepData data in sleep.sleep_data) {
                // A record belongs to the clicked day D if it starts on D at 13:00 or later, or on
                // D+1 before 13:00. A start at 23:30 on D or 02:00 on D+1 matches; 09:00 on D
                // belongs to D-1. dtClickDay must have no time part, or it never equals a .Date
                // value.
                if (((dtClickDay == data.A01.Date)
                    && (13 <= data.A01.Hour)) 
                    || ((dtClickDay.AddDays(1) == data.A01.Date)
                    && (data.A01.Hour < 13))) {
                    current_sleep_index = count;
                    current_sleep_data = data;
                    // The screen being shown is rebuilt for the new record.
                    switch (currentgamen_id) {
                    case GAMENID.MENU_SUTENJI:
                        this.InitializeSutenji();   //睡眠ステージ画面を表示
                        break;
                    case GAMENID.MENU_GURAFU:       //経過メニュー画面
                            this.InitializeGurafu();
                            break;
                    case GAMENID.MENU_TENSUI:       //睡眠スコアメニュー画面
                        this.InitializeTensuu();
                        break;
                    case GAMENID.MENU_RESULT:       //アドバイス画面
                        this.InitializeResult();
                        break;
                    case GAMENID.MENU_NISSI:        //睡眠日誌画面
                            this.InitializeNisshi();
                            break;
                    case GAMENID.MENU_DATA:         //データ管理画面
                        this.InitializeData();
                        break;
                    case GAMENID.MENU_DATA_ALERT:   //データ管理アラート画面
                            this.InitializeDataAlert();
                        break;
                    // Any other screen id falls back to the sleep-stage screen.
                    default:
                        this.InitializeSutenji();
                        break;
                    }
                    // The first matching record wins; if nothing matches, the current selection
                    // and screen stay as they were.
                    break;
                }
                count++;
            }
        }

        /// <summary>
        /// 睡眠データのある日付をカレンダーに設定する
        /// </summary>
        /// <param name="calendar">カレンダー用のコントロールを渡す</param>
        private void set_CalendarSleepDate(MyCalendar.UserControl1 calendar) {
            // This marks dates on top of existing marks; set_CalendarSleepDate1 clears the marks
            // first.
            foreach (SleepData data in sleep.sleep_data) {
                calendar.SetSleepDate(data.A01);
            }

            // The calendar images are refreshed once, after every date is marked.
            calendar.set_CalendarImage();
        }

        /// <summary>
        /// カレンダーの日付をクリアしてから、睡眠データのある日付を設定する
        /// </summary>
        private void set_CalendarSleepDate1(MyCalendar.UserControl1 calendar) {
            // 睡眠データのある日付をクリアする
            calendar.ClearSleepDate();

            // 表示日付をクリアする
            calendar.ClearDispDate();

            // The marks are cleared just above, so afterwards the calendar shows only the current
            // sleep data.
            foreach (SleepData data in sleep.sleep_data) {
                calendar.SetSleepDate(data.A01);
            }

            calendar.set_CalendarImage();
        }

        /// <summary>
        /// ピクチャボックスに画像リソースがあれば画像セット
        /// </summary>
        private void picturebox_SetImage(PictureBox picturebox, string name) {
            // A missing resource leaves the picture box's current image in place.
            object resource = resources.GetObject(name);
            if (resource == null) { return; }
            picturebox.Image = (Image)resource;
        }

        /// <summary>
        /// 文字色を返す
        /// </summary>
        private Color GetLabelForeColor(string labelName, string action) {
            // 文字色（白）
            Color ret = whiteColor;
            // The same label can get different colours by action: "btn_ChangeSpan" is blue186 on
            // "clk" but grey89 on "on" and by default, and "btn_dataexist" is red230 except on
            // "clk", where it stays white.
            switch (action) {
            case "clk":     // アクションがクリックの場合
                switch (labelName) {
                // リンク色（ダークブルー）
                case "btn_SdRead_Cognizance":
                    ret = darkBlueColor;
                    break;

                // 選択文字色（緑）
                case "btn_SdRetryRead":
                case "btn_Yes":
                case "btn_Check":
                case "btn_OK":
                    ret = green102Color;
                    break;

                // 選択文字色（オレンジ）
                case "btn_Return":
                case "btn_No":
                    ret = orangeColor;
                    break;

                // 認証時のラベル文字色
                case "btn_NewInherit":
                    ret = blue164Color;
                    break;

                // 未検診処置用の文字色
                case "btn_ErrDelete":
                    ret = red182Color;
                    break;

                // グラフの更新時間の文字色
                case "gurafu_btn_time_active":
                case "gurafu_btn_time":
                    ret = blue169Color;
                    break;

                // ユーザ名や、ログアウトなどの文字色
                case "menu_result":
                case "menu_print":
                case "menu_delete":
                case "menu_mame":
                case "menu_usersetting":
                    ret = grey89Color;
                    break;

                // 有効年月日時の文字色
                case "btn_ChangeSpan":
                case "btn_DispAll":
                    ret = blue186Color;
                    break;

                // 経過時間の文字色
                case "btn_day":
                case "btn_backday":
                    ret = yellow138Color;
                    break;

                case "tensuu_btn_advice": 
                    ret = blue164Color;
                    break;

                // 未検診処置用の文字色
                case "data_btn_GotoTotalData":
                    ret = green101Color;
                    break;

                // 未検診処置用の文字色
                case "data_btn_GotoAlert":
                    ret = red164Color;
                    break;

                // 未検診処置用の文字色
                case "result_btn_SaveMemo":
                case "result_btn_csv":
                    ret = blue186Color;
                    break;

                case "mame_btn_mame_active":
                case "mame_btn_mame": 
                    ret = blue203Color;
                    break;

                // ユーザ名.ログアウト
                case "menu_logout":
                    ret = blue194Color;
                    break;

                default:
                    break;
                }
                break;

            // Mouse-over colours are set only for date pop-ups, period and time buttons, result
            // buttons and btn_dataexist; every other label stays white.
            case "on":      // アクションがマウスオーバーの場合
                switch (labelName) {
                // 右上まるまる日付変更
                case "menupopup_dd":
                case "menupopup_dds":
                // 有効年月日時の文字色
                case "btn_ChangeSpan":
                case "btn_DispAll":
                // 経過時間の文字色
                case "btn_day":
                case "btn_backday":
                case "result_btn_SaveMemo":
                case "result_btn_csv": 
                    ret = grey89Color;
                    break;

                // 未検診処置用の文字色
                case "btn_dataexist":
                    ret = red230Color;
                    break;

                default:
                    break;
                }
                break;

            // The "_active" menu names are matched only here, because GetLabelName strips that
            // suffix for "clk" and "on".
            default:    // それ以外の場合
                switch (labelName) {
                // 日付変更
                case "menupopup_dd":
                case "menupopup_dds":

                // 標示メニュー文字色
                case "menu_result_active":  // 結果確認
                case "menu_print_active":   // 印刷
                case "menu_delete_active":  // データ削除
                case "menu_mame_active":    // 眠り目
                case "menu_usersetting_active": // 設定

                // 有効年月日時の文字色
                case "btn_ChangeSpan":
                case "btn_DispAll":

                // 経過時間の文字色
                case "btn_day":
                case "btn_backday":

                case "result_btn_SaveMemo":
                case "result_btn_csv":
                    ret = grey89Color;
                    break;

                // 未検診処置用の文字色
                case "btn_dataexist":
                    ret = red230Color;
                    break;

                default:
                    break;
                }
                break;
            }

            // Any label or action not listed falls through to white.
            return ret;
        }

        /// <summary>
        /// 文字色を返す
        /// </summary>
        private Color GetLabelForeColor(string labelName) {
            // The empty action selects the default branch, the colours for an idle label.
            return GetLabelForeColor(labelName, string.Empty);
        }

        /// <summary>
        /// 画像・テキスト名を返す
        /// </summary>
        private string GetLabelName(string labelName, string action) {
            // With no rule matched, the name comes back unchanged.
            string ret = labelName;
            // "_active" is removed only for click and mouse-over; Replace removes it wherever it
            // occurs, not only at the end.
            if ((action == "clk") || (action == "on")) {    // アクションがクリックまたはマウスオーバーの場合
                if (labelName.LastIndexOf("_active") > -1) {
                    ret = labelName.Replace("_active", "");
                }
            }

            // The switch tests the original name, so a match here replaces the stripped result;
            // "btn_Help2" becomes "btn_Help" for any action.
            switch (labelName) {
            case "btn_NewLogin":
            case "btn_DataInherit":
                ret = "btn_NewInherit";
                break;
            case "btn_Certification":
            case "btn_UserLogin":
            case "btn_Inherit":
                ret = "btn_Check";
                break;
            case "btn_Help1":
            case "btn_Help2":
            case "btn_Help3":
            case "btn_Help4":
                ret = "btn_Help";
                break;
            case "btn_unregist4-1":
            case "btn_unregist4-2":
            case "btn_unregist4-3":
            case "btn_unregist4-4":
                ret = "btn_unregist4";
                break;
            case "btn_registered4-1":
            case "btn_registered4-2":
            case "btn_registered4-3":
            case "btn_registered4-4":
                ret = "btn_registered4";
                break;
            case "btn_Cancel":
                ret = "btn_Return";
                break;
            case "btn_Analysis":
            case "btn_ChangeAdminInfo":
                ret = "btn_OK";
                break;

            // グラフの表示期間ボタン
            case "gurafu_btn_itiniti":
            case "gurafu_btn_syuu":
            case "gurafu_btn_tuki":
            case "gurafu_btn_youbi":
                ret = "gurafu_btn_time";
                break;
            }
            // Grouped buttons share one name, so "gurafu_btn_tuki" and the other three period
            // buttons all give "gurafu_btn_time".
            return ret;
        }



        /// <summary>
        /// 画像リソース名・ラベルテキストを返す
        /// </summary>
        private string GetLabelName(string labelName) {
            // The empty action keeps any "_active" suffix unless a switch rule maps the name.
            return GetLabelName(labelName, string.Empty);
        }

        /// <summary>
        /// 帳票表示睡眠ステージ折れ線
        /// </summary>
        public void DrawStagePrinter(Graphics _g, Font _font, Brush _brush) {
            // New pens go into the shared fields because DrawStageLine reads stage_pen_black and
            // stage_pen_red rather than taking pens as arguments.
            stage_pen_black = new Pen(Color.Black);
            stage_pen_red = new Pen(Color.Red);

            // 睡眠ステージのラベル描画
            _g.DrawString("覚醒", _font, _brush, 152, 556);
            _g.DrawString("浅い", _font, _brush, 152, 580);
            _g.DrawString("深い", _font, _brush, 152, 627);

            // The vertical axis, then the horizontal baseline, at fixed page coordinates.
            _g.DrawLine(stage_pen_black, 190, 545, 190, 641);
            _g.DrawLine(stage_pen_black, 190, 641, 673, 641);

            // 1移動あたりの長さ
            double x_move = GetStageXMove(STAGE_WIDTH_PRINTER, current_sleep_data.stage_len);

            // Digit '1' uses STAGE_Y1_PRINTER and digit '4' uses STAGE_Y4_PRINTER; index is digit
            // minus one.
            int[] stage_point_y = new int[4];
            stage_point_y[0] = STAGE_Y1_PRINTER;
            stage_point_y[1] = STAGE_Y2_PRINTER;
            stage_point_y[2] = STAGE_Y3_PRINTER;
            stage_point_y[3] = STAGE_Y4_PRINTER;

            // x_move is one stage entry's width; with a width of 480 and stage_len of 960, each
            // entry is 0.5 units wide.
            DrawStageLine(_g, STAGE_HIDARI_PRINTER, stage_point_y, x_move);

            // "：" is a full-width character, not a format symbol, so it prints as literal text
            // between hours and minutes; A01 goes at the left end and A02 at the right.
            _g.DrawString(current_sleep_data.A01.ToString("HH：mm"), _font, _brush, 190, 659);
            _g.DrawString(current_sleep_data.A02.ToString("HH：mm"), _font, _brush, 620, 659);
        }

        /// <summary>
        /// 経過時間グラフに睡眠ステージを表示する
        /// </summary>
        public void DrawStage(int _left, int _top, int _width, int _height, int _hour, DateTime _startDate, DateTime _endDate) {
            // The shared pens are disposed before they are replaced, because each redraw creates
            // new ones.
            if (stage_pen_black != null) stage_pen_black.Dispose();
            if (stage_pen_red != null) stage_pen_red.Dispose();
            // The thin light pen is used for the vertical connectors; the coloured pens below draw
            // the horizontal stage segments.
            stage_pen_black = new Pen(Color.FromArgb(181, 223, 247), 2f);
            stage_pen_red = new Pen(Common.wakingUp_Color, 9f);
            Pen stage_pen_BlueDeep = new Pen(Common.deepSleep_Color, 9f);
            Pen stage_pen_blue = new Pen(Common.lightSleep_Color, 6f);
            Pen stage_pen_rem = new Pen(Common.REM_Color, 6f);

            // deltaX is the pixel width the drawn entries spread across after the partial-hour
            // offsets are removed.
            double deltaX;      // 描画範囲の幅

            // 1移動あたりの長さ
            double x_move = GetStageXMove(_width, _hour);
            
            // 開始時刻の分の分だけ描画開始点をずらす
            double minOffset = GetStageXMove(_startDate.Minute, 60);

            // 終了時刻までの差分
            TimeSpan ajustSpan = _startDate.AddMinutes(-_startDate.Minute).AddHours(_hour) - _endDate;
            // Per the existing comments, x_move is pixels per hour and minOffset is the start
            // minute as a fraction of an hour. minOffset1 is the unused tail of the end hour:
            // ending at 05:40 gives 20/60, and ending exactly on the hour gives 0. ajustSpan
            // compares the window end (start rounded down plus _hour) with the data end.
            double minOffset1 = (_endDate.Minute == 0 && _endDate.Second == 0) ? 0 : GetStageXMove(60 - _endDate.Minute, 60);

            // When the data ends after the window, only the leading offset is removed. Example:
            // width 600, _hour 8, start 22:15, end 05:40 gives a 06:00 window end, x_move 75, and
            // deltaX = 600 - 18.75 - 25 = 556.25.
            if (ajustSpan.TotalHours < 0) {
                deltaX = _width - (x_move * minOffset);
            }
            else {
                deltaX = _width - (x_move * minOffset) - (x_move * minOffset1);
            }

            double ajustMinute, ajustX;
            // There are two entries per minute: with _hour 8 and a start at :15 the window holds
            // (480 - 15) * 2 = 930 entries.
            ajustMinute = ((_hour * 60) - _startDate.Minute) * 2;
            // ステージ数が経過時間内のマックス数を超えてる時は書かない
            if (ajustMinute >= current_sleep_data.stage_len) {
                // The count is capped at the data length so a short night is not read past its
                // end.
                ajustX = current_sleep_data.stage_len;
            } else {
                ajustX = ajustMinute;
            }

            // 表示ブロックを移動した場合
            int ajustMiniStage; 
            // ajustMiniStage is the first entry to draw; it stays 0 unless the view is scrolled.
            ajustMiniStage = 0;
            if (ctl_kekka.bar.Visible && ctl_kekka.bar.Value != 0) {
                // bar.Value counts hours, so Value 2 with a :15 start skips (120 - 15) * 2 = 210
                // entries.
                ajustMiniStage = ((ctl_kekka.bar.Value * 60) - _startDate.Minute) * 2;

                // Value + LargeChange == Maximum + 1 is the furthest a scroll bar can go, so the
                // last page draws to the end of the data and leaves out only the tail offset.
                if (ctl_kekka.bar.Value + ctl_kekka.bar.LargeChange == ctl_kekka.bar.Maximum + 1) {
                    deltaX = _width - (x_move * minOffset1);
                    ajustX = current_sleep_data.stage_len;
                } else {
                    // Other pages draw NowHour hours of entries (120 per hour) after the first
                    // shown entry, and the leading offset is given back to the width.
                    ajustX = NowHour * 60 * 2 + ajustMiniStage;   
                    deltaX += x_move * minOffset;
                }
                // The scrolled view starts drawing at _left.
                minOffset = 0;  // スクロール時は開始時刻の分のずれを使わない
            }

            // 1ブロックあたりのX軸移動量
            double x_step = GetStageXMove(deltaX, ajustX - ajustMiniStage);
            // x_step is pixels per entry; continuing the example, 556.25 / 930 is about 0.598, and
            // the first entry starts 0.25 * 75 = 18.75 pixels in.
            double x_hajime = minOffset * x_move;

            // ステージ折れ線のY座標リスト
            int[] stage_point_y = new int[4];
            // 覚醒、浅い睡眠、深い睡眠部分のY座標
            stage_point_y[0] = _top + _height;
            // Digit '1' maps to the bottom row (_top + _height) and digit '4' to the top (_top),
            // because GDI's Y axis grows downward.
            stage_point_y[1] = (int)(_top + _height * (2 / 3f));
            stage_point_y[2] = (int)(_top + _height * (1 / 3f));
            stage_point_y[3] = _top;

            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);

            // A local copy is used so smoothing never changes the stored stage string.
            string stage = current_sleep_data.stage;
            // スクロールバーが表示されていない場合は、短いステージを前後に寄せる
            if (!ctl_kekka.bar.Visible) {
                // Only the unscrolled view is smoothed; CheckStage with 2 turns single '4' entries
                // into a neighbouring stage.
                stage = CheckStage(current_sleep_data.stage, 2);
            }
            // Every digit in the range must be '1' to '4'; any other character breaks int.Parse or
            // the level-1 index.
            for (int i = ajustMiniStage; i <= ajustX - 1; i++) {
                int level0 = int.Parse(stage.Substring(i, 1));
                int level1 = level0;
                // The last entry looks ahead to itself, so its vertical connector has zero height.
                if (i + 1 <= ajustX - 1) {
                    level1 = int.Parse(stage.Substring(i + 1, 1));
                }

                // The X values are cast from the running double each time, so rounding does not
                // build up across hundreds of entries.
                p1.X = _left + (int)x_hajime;
                p2.Y = p1.Y = stage_point_y[level0 - 1];
                p2.X = _left + (int)(x_hajime + x_step);

                // The pen is chosen by the entry's own level; levels outside 1 to 4 would keep the
                // thin connector pen.
                Pen line_pen = stage_pen_black;
                switch (level0) {
                case 1:
                    line_pen = stage_pen_BlueDeep;
                    break;
                case 2:
                    line_pen = stage_pen_blue;
                    break;
                case 3:
                    line_pen = stage_pen_rem;
                    break;
                case 4:
                    line_pen = stage_pen_red;
                    break;
                }

                //睡眠ステージの折れ線描画
                Point p0 = p1;
                // The horizontal segment runs from p0 to p1 at level0's row, and the connector
                // runs down or up from p1 to level1's row at the same X.
                p1 = p2;
                p2.Y = stage_point_y[level1 - 1];
                // Both lines go to the stage_g field, not to a Graphics passed in.
                stage_g.DrawLine(stage_pen_black, p1, p2);     // たて  線
                stage_g.DrawLine(line_pen, p0, p1);     // よこ 線

                x_hajime += x_step;
            }
            // Only the pens local to this call are disposed; the two shared pens live until the
            // next call replaces them.
            stage_pen_BlueDeep.Dispose();
            stage_pen_blue.Dispose();
            stage_pen_rem.Dispose();

            // 経過時間のX座標描画
            Image drawImage = (Image)resources.GetObject("stage_tri_s");
            for (int i = 1; i < _hour; i++) {
                // Integer division spaces the ticks: _hour 8 gives 73-pixel steps at x = 193, 266
                // and so on, with none at either end.
                int start_x = 120 + ((586 / _hour) * i);
                stage_g.DrawImage(drawImage, start_x, 503);
            }

            // ラベル：表示時刻
            ctl_kekka.labelGurafuKaishi.Text = String.Format("{0:00}:{1:00}", _startDate.AddHours(ctl_kekka.bar.Value).Hour, "00");
            // The centre label uses integer division for hours and adds 30 minutes for an odd
            // span: _hour 7 gives start + 3 hours and ":30". The edge labels pass the string "00",
            // which the numeric format ignores and prints as is.
            ctl_kekka.labelGurafuCenter.Text = String.Format("{0:00}:{1:00}", _startDate.AddHours(_hour / 2 + ctl_kekka.bar.Value).Hour, (_hour % 2) * 30);
            // All three labels use the start hour shifted by the scroll position; the start
            // minutes are left out.
            ctl_kekka.labelGurafuSyuuryou.Text = String.Format("{0:00}:{1:00}", _startDate.AddHours(_hour + ctl_kekka.bar.Value).Hour, "00");
        }

        //覚醒('4')の連続数がlens未満の場合、前後のステージで置き換える
        private string CheckStage(string stage, int lens) {
            // Runs of '4' shorter than lens are replaced. "2242" with lens 2 becomes "2222" (the
            // preceding stage is used), "422" becomes "222" (a run at the start takes the
            // following stage), and "2244" is unchanged.
            string _stage = "";
            char[] stageary = stage.ToCharArray();
            int run_length = 0;
            for (int i = 0; i < stageary.Length; i++) {
                if (stageary[i] == '4') {
                    run_length += 1;
                    // A run is closed only when a different character is reached or the string
                    // ends.
                    if (i != (stageary.Length - 1)) {
                        continue;
                    }
                    // The trailing case moves i one past the end so that i - run_length still
                    // points at the run's first index, as it does for an inner run; "224" becomes
                    // "222".
                    i++;    // 末尾の覚醒：連続の次の位置とする
                }
                if (run_length > 0 && run_length < lens) {
                    // A run starting at index 0 has nothing before it, so it copies the character
                    // that ends the run.
                    if ((i - run_length) == 0) {
                        for (int j = run_length; j > 0; j--) {
                            stageary[(i - j)] = stageary[i];
                        }
                    }
                    else {
                        for (int j = run_length; j > 0; j--) {
                            // Otherwise every entry in the run takes the character just before the
                            // run.
                            stageary[(i - j)] = stageary[(i - run_length - 1)];
                        }
                    }
                }
                // The count is reset after each non-'4' character, so only consecutive '4's add
                // up.
                run_length = 0;
            }
            // The result is rebuilt from the changed array one character at a time.
            foreach (char s in stageary) {
                _stage += s.ToString();
            }
            return _stage;
        }

        /// <summary>
        /// 経過時間の目盛り線を描画する
        /// </summary>
        public void DrawStage1(int _left, int _top, int _width, int _height, int Hour) {
            // The shared pen fields are replaced here, as in DrawStagePrinter.
            stage_pen_black = new Pen(Color.Black);
            stage_pen_red = new Pen(Color.Red);

            // 1移動あたりの長さ
            double x_move = GetStageXMove(_width, Hour);

            // The first tick is drawn one hour in, so Hour gives Hour - 1 ticks with none at the
            // left edge.
            double x_hajime = 0;//  初回での描き始めは、0をセットする
            // ステージ折れ線のY座標リスト
            int[] stage_point_y = new int[4];
            // 覚醒、浅い睡眠、深い睡眠部分のY座標
            stage_point_y[0] = _top + _height;
            stage_point_y[1] = (int)(_top + _height * (2 / 3f));
            stage_point_y[2] = (int)(_top + _height * (1 / 3f));
            stage_point_y[3] = _top;

            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);
            // Each pass draws one tick line; the stage digits read in the loop do not affect what
            // is drawn.
            for (int i = 0; i < Hour - 1; i++) {
                int level0 = int.Parse((current_sleep_data.stage.Substring(i, 1)));
                int level1 = level0;

                if (i + 1 < current_sleep_data.stage_len - 1) {
                    level1 = int.Parse((current_sleep_data.stage.Substring(i + 1, 1)));
                }

                // Both ends share one X, so each tick is a vertical line.
                p1.X = p2.X = _left + (int)(x_hajime + x_move);
                // The tick is 10 pixels tall, and its Y values come from _left and _height.
                p1.Y = _left + (_height * 2) - 10 ;
                p2.Y = _left + (_height * 2);
                stage_g.DrawLine(stage_pen_black, p1, p2);
                x_hajime += x_move;
            }
        }

        /// <summary>
        /// 睡眠ステージの1ブロックのX軸移動量を返す
        /// </summary>
        public double GetStageXMove(double width, double len) {
            // This is plain double division: width 600 over 8 gives 75. A len of 0 gives infinity
            // or NaN, not an exception.
            return (width / len);
        }
        /// <summary>
        /// 指定されたGraphicsに睡眠ステージの折れ線を表示する
        /// </summary>
        public void DrawStageLine(Graphics _g, int _stage_hidari, int[] _stage_point_y, double _x_move) {
            // Drawing covers the whole stage string from its first entry, with no minute offsets
            // or scrolling.
            double x_hajime = 0;// 描き始めのX座標

            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);
            // One horizontal segment is drawn per entry, so stage_len entries span stage_len *
            // _x_move units.
            for (int i = 0; i <= current_sleep_data.stage_len - 1; i++) {
                int level0 = int.Parse((current_sleep_data.stage.Substring(i, 1)));
                int level1 = level0;
                // The last entry looks ahead to itself, so its closing vertical line has zero
                // length.
                if (i + 1 <= current_sleep_data.stage_len - 1) {
                    level1 = int.Parse((current_sleep_data.stage.Substring(i + 1, 1)));
                }

                // X is recomputed from the double running total each time to keep cumulative
                // rounding out.
                p1.X = _stage_hidari + (int)x_hajime;
                p2.Y = p1.Y = _stage_point_y[level0 - 1];
                p2.X = _stage_hidari + (int)(x_hajime + _x_move);

                // Only level 4 uses the red pen; levels 1 to 3 use black, unlike the four colours
                // in DrawStage.
                Pen line_pen = stage_pen_black;
                if (4 == level0) {
                    line_pen = stage_pen_red;
                }

                // 睡眠ステージの折れ線描画
                _g.DrawLine(line_pen, p1, p2);     // よこ 線
                // Unlike DrawStage, the horizontal segment is drawn before the vertical connector
                // to the next entry's row.
                p1 = p2;
                p2.Y = _stage_point_y[level1 - 1];
                _g.DrawLine(stage_pen_black, p1, p2);     // たて  線

                x_hajime += _x_move;
            }
        }
    }
}

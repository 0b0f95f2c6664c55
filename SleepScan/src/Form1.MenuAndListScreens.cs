/*
 * Builds the drop-down popup menu, the user list, the analysis error list and the top menu bar of
 * the form, and forwards the sleep-stage screen to its indexed overload. The user list reads every
 * PC config in ConfigControl._configListPC, loads each named user's sleep data and totals it into
 * one grid row, with the config and slot indexes kept in hidden columns for the cell click
 * handler. InitializePopupMenu adds its six items to this.Controls without clearing, so it must
 * run after a screen's Controls.Clear, and SetPopupMenuShowState needs it to have run first.
 * InitializeMenu only creates and sets up the bar's controls in ctl_menu; it does not add them to
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyCheckBox;
using MyRadio;
using MyCalendar;
using System.Security;
using System.Drawing.Drawing2D;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        #region Private メソッド - 画面切り替え - 共通

        private void InitializePopupMenu()
        {
            // The popup always has six items; SetPopupMenuShowState walks the same six indexes, so
            // both loops must change together if an item is added.
            ctl_PopupMenu.popupMenu = new Label[6];
            for (int x = 0; x < 6; x++)
            {
                ctl_PopupMenu.popupMenu[x] = new Label();
            }
            Font font = font12B;
            Color color = grey89Color;
            // The items stack down from Y 34 in 30-pixel steps, at 34, 64, 94, 124, 154 and 184;
            // the last one is 36 pixels tall and uses a different image.
            int posX = 66;
            int posY = 34;
            int width = 177;
            int height = 30;

            SetLabel2(ctl_PopupMenu.popupMenu[0],
                     "menupopup_dds", "menupopup_dds", "睡眠ステージ",
                     font, color, posX, posY, width, height,
                     new System.EventHandler(this.PopupMenuSleepStage_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            SetLabel2(ctl_PopupMenu.popupMenu[1],
                     "menupopup_dds", "menupopup_dds", "睡眠点数　　",
                     font, color, posX, posY + height, width, height,
                     new System.EventHandler(this.PopupMenuSleepTensui_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            SetLabel2(ctl_PopupMenu.popupMenu[2],
                     "menupopup_dds", "menupopup_dds", "分析結果　　",
                    font, color, posX, posY + height * 2, width, height,
                     new System.EventHandler(this.PopupMenuAnalysisResult_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            SetLabel2(ctl_PopupMenu.popupMenu[3],
                     "menupopup_dds", "menupopup_dds", "睡眠日誌　　",
                     font, color, posX, posY + height * 3, width, height,
                     new System.EventHandler(this.PopupMenuSleepNissi_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            SetLabel2(ctl_PopupMenu.popupMenu[4],
                     "menupopup_dds", "menupopup_dds", "推移グラフ　",
                    font, color, posX, posY + height * 4, width, height,
                     new System.EventHandler(this.PopupMenuSuiiGraph_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            SetLabel2(ctl_PopupMenu.popupMenu[5],
                     "menupopup_dd", "menupopup_dd", "データ集計　",
                    font, color, posX, posY + height * 5, width, 36,
                     new System.EventHandler(this.PopupMenuDataTotalize_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            for (int i = 0; i < 6; i++)
            {
                // Items are added hidden, on top of the controls already on the form, and appear
                // only when SetPopupMenuShowState(true) is called.
                ctl_PopupMenu.popupMenu[i].Visible = false;
                this.Controls.Add(ctl_PopupMenu.popupMenu[i]);

            }

        }
        /// <summary>
        /// Calling this before InitializePopupMenu fails, because the popupMenu array does not
        /// exist until that method creates it.
        /// </summary>
        private void SetPopupMenuShowState(bool isShow)
        {
            for (int i = 0; i < 6; i++)
            {
                ctl_PopupMenu.popupMenu[i].Visible = isShow;
            }
        }
        #endregion

        #region Public メソッド　- 画面切り替え - 遷移先

        #region Public メソッド　- 画面切り替え - 遷移先 - ユーザー一覧
        ///*****************************************************************
        /// <summary>
        ///   ・ユーザー一覧画面に遷移して、ユーザー１覧のデータを表示 
        /// </summary>
        /// <returns> 
        /// <para>     void</para>
        /// </returns>
        ///*****************************************************************
        public void InitializeUserList()
        {
            // Shows one row for each named user slot of each PC config, with that user's average
            // score, time, efficiency and top alert level.
            InitScene();

            ctl_UserList.dgvViewUsers = new DataGridView();
            ctl_UserList.lblChangeAdminInfo = new Label();
            ctl_UserList.lblLogout = new Label();
            SetLabel3("ユーザー一覧");//ラベルを表示

            ctl_UserList.dgvViewUsers.Location = new System.Drawing.Point(30, 115);
            ctl_UserList.dgvViewUsers.Name = "lstViewUsers";
            ctl_UserList.dgvViewUsers.Size = new System.Drawing.Size(960, 400);
            ctl_UserList.dgvViewUsers.CellClick += new DataGridViewCellEventHandler(dgvViewUsers_CellClick);
            ctl_UserList.dgvViewUsers.AllowUserToAddRows = false;
            ctl_UserList.dgvViewUsers.AllowUserToDeleteRows = false;
            ctl_UserList.dgvViewUsers.AllowUserToResizeColumns = false;
            ctl_UserList.dgvViewUsers.AllowUserToResizeRows = false;
            ctl_UserList.dgvViewUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ctl_UserList.dgvViewUsers.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ctl_UserList.dgvViewUsers.RowTemplate.Height = 27;     // 21 では代替フォントの文字が描画されない
            ctl_UserList.dgvViewUsers.RowHeadersVisible = false;
            ctl_UserList.dgvViewUsers.DefaultCellStyle.Font = fontMUG14B;
            ctl_UserList.dgvViewUsers.DefaultCellStyle.ForeColor = grey89Color;
            ctl_UserList.dgvViewUsers.BackgroundColor = whiteColor;


            DataGridViewCellStyle Style1;

            Style1 = new DataGridViewCellStyle();
            Style1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Style1.BackColor = grey224Color;
            Style1.Font = font14;
            Style1.ForeColor = grey89Color;
            ctl_UserList.dgvViewUsers.ColumnHeadersDefaultCellStyle = Style1;
            ctl_UserList.dgvViewUsers.EnableHeadersVisualStyles = false;
            // Columns are reached by index below, so this order matters: 0 ID, 1 score, 2 time, 3
            // efficiency, 4 alert level, 5 config index, 6 slot index.
            ctl_UserList.dgvViewUsers.Columns.Add("col1", "ユーザーID");
            ctl_UserList.dgvViewUsers.Columns.Add("col2", "睡眠点数");
            ctl_UserList.dgvViewUsers.Columns.Add("col3", "睡眠時間");
            ctl_UserList.dgvViewUsers.Columns.Add("col4", "睡眠効率");
            ctl_UserList.dgvViewUsers.Columns.Add("col5", "アラートレベル");
            ctl_UserList.dgvViewUsers.Columns.Add("col6", "Index");
            ctl_UserList.dgvViewUsers.Columns.Add("col7", "UserIndex");

            ctl_UserList.dgvViewUsers.Columns[1].Width = 165;
            ctl_UserList.dgvViewUsers.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ctl_UserList.dgvViewUsers.Columns[2].Width = 165;
            ctl_UserList.dgvViewUsers.Columns[3].Width = 165;
            ctl_UserList.dgvViewUsers.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ctl_UserList.dgvViewUsers.Columns[4].Width = 170;
            ctl_UserList.dgvViewUsers.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Columns 5 and 6 are hidden and carry the indexes that identify which config and slot
            // a clicked row belongs to.
            ctl_UserList.dgvViewUsers.Columns[5].Visible = false;
            ctl_UserList.dgvViewUsers.Columns[6].Visible = false;

            // ===================================================
            int posY = 532;
            int width = 202;
            int height = 49;

            // 管理者情報変更
            SetLabel2(ctl_UserList.lblChangeAdminInfo,
                      "btn_ChangeAdminInfo", "btn_OK", "管理者情報変更",
                      font16B, whiteColor, 594, posY, width, height,
                      new System.EventHandler(this.lblChangeAdminInfo_Click),
                      new System.EventHandler(this.label_MouseEnter),
                      new System.EventHandler(this.label_MouseLeave),
                      new System.EventHandler(this.label_MouseDown),
                      new System.EventHandler(this.label_MouseUp));

            // ログアウト
            SetLabel2(ctl_UserList.lblLogout,
              "btn_Logout", "btn_Logout", "ログアウト",
              font16B, whiteColor, 800, posY, width, height,
              new System.EventHandler(this.adminlogout_Click),
              new System.EventHandler(this.label_MouseEnter),
              new System.EventHandler(this.label_MouseLeave),
              new System.EventHandler(this.label_MouseDown),
              new System.EventHandler(this.label_MouseUp));
            // ===================================================
            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(ctl_UserList.dgvViewUsers);
            this.Controls.Add(ctl_UserList.lblChangeAdminInfo);
            this.Controls.Add(ctl_UserList.lblLogout);
            //ユーザー一覧のデータをセット

            int i = 0;
            // The alert column is shown if any config has AlertEnable set, even a config with no
            // named users.
            EnableAlertInAdmin = false;
            foreach (var userConfig in ConfigControl._configListPC)
            {
                if (userConfig.AlertEnable) EnableAlertInAdmin = true;

                for (int index = 0; index < UserConfig.MAX; index++)
                {
                    var userId = userConfig.data[index].name;
                    if (!string.IsNullOrEmpty(userId))
                    {
                        var sleep = new Sleep();
                        // Sleep.Load receives only the slot index, so the current config is
                        // pointed at this userConfig first; after the loop _configPC is left on
                        // the last config that had a named slot.
                        ConfigControl._configPC = userConfig;
                        sleep.Load(index);

                        var tenSuu = string.Empty;
                        var jikan = string.Empty;
                        var koritsu = string.Empty;
                        var level = string.Empty;
                        // A user with no sleep data still gets a row, with the ID and index
                        // columns filled and the four value cells blank.
                        if (sleep.sleep_data.Count > 0)
                        {
                            var total = new DataSyuukei();
                            total.data_Syuukei(sleep.sleep_data);
                            // The score is shown with the 点 suffix, the efficiency (C05Average)
                            // with %, and the time is formatted by Common.GetTime2.
                            tenSuu = total.TensuAverage.ToString() + "点";
                            jikan = Common.GetTime2(total.JikanAverage);
                            koritsu = total.C05Average.ToString() + "%";

                            var tabAlert = new DataAlertList();
                            tabAlert.GetDataAlertList(sleep.sleep_data);
                            // Only the level of the first entry in the alert list is shown; an
                            // empty list leaves the cell blank.
                            if (tabAlert.dataAlertList.Count > 0)
                            {
                                level = tabAlert.dataAlertList[0].level.ToString();
                            }
                        }

                        var list = new[] { 
                            userId, tenSuu, jikan, koritsu, level, i.ToString(),index.ToString()
                        };
                        ctl_UserList.dgvViewUsers.Rows.Add(list);
                    }
                }

                i++;
            }

            // Both layouts fill the same width: 290 + 165 × 3 + 170 = 955 with the alert column,
            // and 460 + 165 × 3 = 955 without it, inside the 960-pixel grid.
            if (EnableAlertInAdmin)
            {
                ctl_UserList.dgvViewUsers.Columns[0].Width = 290;
                ctl_UserList.dgvViewUsers.Columns[4].Visible = true;
            }
            else
            {
                ctl_UserList.dgvViewUsers.Columns[0].Width = 285 + 175;
                ctl_UserList.dgvViewUsers.Columns[4].Visible = false;
            }

            // 17 行を超える場合
            if (ctl_UserList.dgvViewUsers.Rows.Count > 17)
            {
                ctl_UserList.dgvViewUsers.Columns[0].Width = 275;
            }
            // ==============================================================

            this.BackgroundImage = null;
        }
        #endregion

        #region Public メソッド　- 画面切り替え - 遷移先 - 解析エラー
        ///*****************************************************************
        /// <summary>
        ///   ・解析エラーのデータ表示  
        /// </summary>
        /// <returns> 
        /// <para>     void</para>
        /// </returns>
        ///*****************************************************************
        public void InitializeAnalysisErrorList()
        {
            // Lays out the error list with select-all, Delete and Cancel; this method adds no
            // items to the new list and does not change currentgamen_id.
            InitScene();

            ctl_Analysis.checkedListBox = new System.Windows.Forms.CheckedListBox();

            ctl_Analysis.lblCheck = new Label();
            ctl_Analysis.chkAllSel = new MyCheckBox.UserControl1("checkGrey");
            ctl_Common.lblCancel = new Label();
            ctl_Common.lblDelete = new Label();
            SetLabel3("解析エラーの測定データがあります");//解析エラーの測定データがありますと表示

            // The title is turned red after SetLabel3, so this screen's title differs from the
            // other list screens.
            label1.ForeColor = red230Color;

            //checkedErrListBox
            int posX = 30;
            int posY = 114;
            ctl_Analysis.checkedListBox.Font = font18B;
            ctl_Analysis.checkedListBox.FormattingEnabled = true;
            ctl_Analysis.checkedListBox.Location = new System.Drawing.Point(posX, posY);
            ctl_Analysis.checkedListBox.Name = "checkedListBox";
            ctl_Analysis.checkedListBox.Size = new System.Drawing.Size(963, 395);
            ctl_Analysis.checkedListBox.TabIndex = 5;
            ctl_Analysis.checkedListBox.CheckOnClick = true;
            ctl_Analysis.checkedListBox.ForeColor = grey89Color;
            // Sorted keeps the entries in text order however they are added later.
            ctl_Analysis.checkedListBox.Sorted = true;
            ctl_Analysis.checkedListBox.SelectedValueChanged += checkedErrListBox_SelectedValueChanged;

            posY = 539;
            //chkErrAnalysisAllSel
            //checkGrey for Analysis
            this.ctl_Analysis.chkAllSel.Location = new System.Drawing.Point(posX + 7, posY);
            this.ctl_Analysis.chkAllSel.Name = "checkGrey";
            this.ctl_Analysis.chkAllSel.BackgroundImage = ((System.Drawing.Image)(this.resources.GetObject("checkGrey_off")));
            this.ctl_Analysis.chkAllSel.Click += new EventHandler(chkErrAnalysisAllSel_Click);

            // lblChkDataAllSelect
            SetLabel(ctl_Analysis.lblCheck,
                     "check", "全てのデータを選択する", font20B, colorFont, posX + 40, posY,
                     null, null, null);

            //削除をキャンセルする
            SetLabel2(ctl_Common.lblCancel,
                     "btn_Cancel", "btn_Return", "キャンセル", font16B, whiteColor, 800, 532, 202, 49,
                     new System.EventHandler(this.lblDeleteCancel_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            //削除する
            SetLabel2(ctl_Common.lblDelete,
                     "btn_ErrDelete", "btn_ErrDelete", "削　除", font16B, whiteColor, 594, 532, 202, 49,
                     new System.EventHandler(this.lblDelete_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            // フィールドのコントロールの一覧にすべて入れている。
            this.Controls.Clear();
            this.Controls.Add(label1);
            this.Controls.Add(ctl_Analysis.checkedListBox);
            this.Controls.Add(ctl_Analysis.chkAllSel);
            this.Controls.Add(ctl_Analysis.lblCheck);
            this.Controls.Add(ctl_Common.lblDelete);
            this.Controls.Add(ctl_Common.lblCancel);

            this.BackgroundImage = null;
        }
        #endregion

        #region Public メソッド　- 画面切り替え - 遷移先 - メニュー
        /// <summary>
        /// Creates the menu bar and name label in ctl_menu and sets form-wide scaling, colour and
        /// caption; the page_text parameter is not used, and nothing is added to this.Controls
        /// here.
        /// </summary>
        public void InitializeMenu(string page_text)
        {
            // 画面をクリアして大枠を準備する
            InitScene();

            ctl_menu.pictureBoxMenu = new PictureBox();
            ctl_menu.lblTop = new Label();
            ctl_menu.lblPrint = new Label();
            ctl_menu.lblDelete = new Label();
            ctl_menu.lblMametisiki = new Label();
            ctl_menu.lblUserSetting = new Label();
            ctl_menu.labelName = new Label();
            ctl_menu.lblLogout = new Label();

            // ■　pictureBoxMenu 
            // pictureBoxMenu
            // Bac:menu.png
            Font font = font14B;
            Color color = whiteColor;
            int posX = 0;
            int posY = 0;
            int height = 34;

            // The background strip spans the full 1024-pixel width, 34 pixels tall, and the
            // buttons are drawn over it.
            SetPictureBox(ctl_menu.pictureBoxMenu,
                          "menu", "menu", posX, posY, 1024, height,
                          false, null, null, null);

            // ■　lblTop 
            // 結果表示
            SetLabel2(ctl_menu.lblTop,
                      "menu_result", "menu_result", "結果表示  ",
                      font, color, posX, posY, 131, height,
                      new System.EventHandler(this.top_Click),
                      new System.EventHandler(this.label_MouseEnter),
                      new System.EventHandler(this.label_MouseLeave),
                      new System.EventHandler(this.label_MouseDown),
                      new System.EventHandler(this.label_MouseUp));

            // ■　lblPrint　
            // 印刷
            SetLabel2(ctl_menu.lblPrint,
                     "menu_print", "menu_print", "印刷",
                     font, color, posX + 131, posY, 109, height,
                     new System.EventHandler(this.Print_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            // ■　lblDelete　
            // 削除
            SetLabel2(ctl_menu.lblDelete,
                     "menu_delete", "menu_delete", "削除",
                     font, color, posX + 240, posY, 109, height,
                     new System.EventHandler(this.Delete_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            // ■　lblMametisiki　
            // 睡眠豆知識
            SetLabel2(ctl_menu.lblMametisiki,
                     "menu_mame", "menu_mame", "睡眠豆知識",
                     font, color, posX + 349, posY, 136, height,
                     new System.EventHandler(this.mame_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            // ■　lblUserSetting　
            // ユーザ設定
            SetLabel2(ctl_menu.lblUserSetting,
                     "menu_usersetting", "menu_usersetting", "ユーザー設定",
                     font, color, posX + 485, posY, 136, height,
                     new System.EventHandler(this.settei_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            // ■　lblLogout　
            // ログアウト
            SetLabel2(ctl_menu.lblLogout,
                     "menu_logout", "menu_logout", "ログアウト",
                     font10B, color, posX + 925, posY + 5, 92, 24,
                     new System.EventHandler(this.logout_Click),
                     new System.EventHandler(this.label_MouseEnter),
                     new System.EventHandler(this.label_MouseLeave),
                     new System.EventHandler(this.label_MouseDown),
                     new System.EventHandler(this.label_MouseUp));

            // Without an SD card only Delete, the sleep tips item and User Settings are disabled;
            // Results, Print and Logout stay enabled.
            if (this.IsLoginWithoutSdCard)
            {
                ctl_menu.lblDelete.Enabled = false;
                ctl_menu.lblMametisiki.Enabled = false;
                ctl_menu.lblUserSetting.Enabled = false;
            }

            // ユーザー名
            if (currentUser != null)
            {
                ctl_menu.labelName.Text = currentUser.name;
            }

            ctl_menu.labelName.Location = new System.Drawing.Point(646, 12);
            ctl_menu.labelName.AutoSize = true;
            ctl_menu.labelName.Font = fontMUG9B;
            ctl_menu.labelName.BackColor = Color.White;
            ctl_menu.labelName.ForeColor = grey89Color;

            //フォーム全体の初期設定
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Text = SleepScan.Properties.Settings.Default.AppCaption;
        }

        #endregion

        #region Public メソッド　- 画面切り替え - 遷移先 - 睡眠ステージ
        /// <summary>
        /// The parameterless form opens the sleep-stage screen with index 0.
        /// </summary>
        private void InitializeSutenji()
        {
            InitializeSutenji(0);
        }
        #endregion
        #endregion
    }
}

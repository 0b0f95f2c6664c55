/*
 * Builds the topic menu screen and the account settings screen, and holds shared helpers that
 * place and wire pictures, labels, titles, calendars and check boxes. Each screen sets
 * currentgamen_id, calls InitScene, creates its controls, configures them through the helpers and
 * adds them to the form. The helpers attach handlers with +=, so calling one twice on the same
 * control attaches its handlers twice. Shorter overloads of SetPictureBox, SetLabel2 and SetLabel3
 * fill in defaults and pass on to the fullest version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

using MyCalendar;
using MyCheckBox;
using MyRadio;
using MyProgressBar;

namespace SleepScan
{
    public partial class Form1 : Form
    {
//-------「mame」メニュー選択画面
		private void InitializeMame()
		{
			Font font1 = font9;
			currentgamen_id = GAMENID.MENU_MAME;
			//背景表示
			InitScene();
			// The 27 topic labels form three groups that share one screen area. Indices 0 to 9
			// belong to the first heading, 10 to 21 to the second, and 22 to 26 to the third.
			int labelSyouKoumokuNum = 27;
			//新規作成
			ctl_mame.pictureBoxBase = new System.Windows.Forms.PictureBox();
			ctl_mame.lblTitle = new System.Windows.Forms.Label();
			
			ctl_mame.labelSyouKoumokuTitle = new System.Windows.Forms.Label();
			ctl_mame.labelDaiKoumoku1 = new System.Windows.Forms.Label();
			ctl_mame.labelDaiKoumoku2 = new System.Windows.Forms.Label();
			ctl_mame.labelDaiKoumoku3 = new System.Windows.Forms.Label();
			ctl_mame.labelSyouKoumoku = new System.Windows.Forms.Label[labelSyouKoumokuNum];
			for( int i = 0; i < labelSyouKoumokuNum; ++i)
			{
				ctl_mame.labelSyouKoumoku[i] = new System.Windows.Forms.Label();
			}
			
			// Layout stays suspended while controls are set up, and resumes once all are added.
			this.SuspendLayout();

			// 
			// pictureBoxBase
			// 			
			SetPictureBox(ctl_mame.pictureBoxBase, "mame_base", "mame_base", 0, 38, 1024, 562, false, null, null, null);

			//------------メッセージ（）
			SetLabel3(ref ctl_mame.lblTitle, "知りたい項目を選んでください", TITLE_POSY_60);
			ctl_mame.lblTitle.BackColor = Color.White;

			//------------メッセージ（選択時表示題目）
			SetLabel(ctl_mame.labelSyouKoumokuTitle, "mame_title", "01.良い睡眠とは", font14B, grey89Color, 55, 145);
			ctl_mame.labelSyouKoumokuTitle.BackColor = whiteColor;

			// 
			// label
			// 			
			int posx_max = 730;
			// Topic rows start at y 268 and sit 24 apart (22 high plus 2). So item 9 of a group is
			// at 268 + 24 × 9 = 484, and item 11 of the second group at 532.
			int posy = 268;
			int width = 250;
			int height = 22;
			int step = height + 2;
			// Spaces that indent each topic's text inside its label.
			string title_header = "       ";

			//------------メッセージ（大項目）

			SetLabel2(ctl_mame.labelDaiKoumoku1, "mame_btn_mame_active", "mame_btn_mame_active", "睡眠豆知識", font14B, whiteColor, posx_max - 3, 130, 256, 38, labelDaiKoumoku1_Click, label_MouseEnter, label_MouseLeave, label_MouseDown, label_MouseUp);
			// The first heading above uses the active button image, matching group 1, which
			// SetSyouKoumokuState(1) makes visible. Each topic label is named mame_N and gets the
			// shared mameindex_ handlers.
			SetLabel2(ctl_mame.labelSyouKoumoku[0], "mame_1", "", title_header + "01.良い睡眠とは", font1, grey89Color, posx_max, posy, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[1], "mame_2", "", title_header + "02.睡眠時間について", font1, grey89Color, posx_max, posy +　step, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[2], "mame_3", "", title_header + "03.睡眠のリズムとは", font1, grey89Color, posx_max, posy + step * 2, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[3], "mame_4", "", title_header + "04.睡眠のタイミングについて", font1, grey89Color, posx_max, posy + step * 3, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[4], "mame_5", "", title_header + "05.睡眠のためにすべきこととは", font1, grey89Color, posx_max, posy + step * 4, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[5], "mame_6", "", title_header + "06.寝室の環境について", font1, grey89Color, posx_max, posy + step * 5, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[6], "mame_7", "", title_header + "07.アルコールと睡眠について", font1, grey89Color, posx_max, posy + step * 6, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[7], "mame_8", "", title_header + "08.運動と睡眠について", font1, grey89Color, posx_max, posy + step * 7, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[8], "mame_9", "", title_header + "09.光と睡眠について", font1, grey89Color, posx_max, posy + step * 8, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[9], "mame_10", "", title_header + "10.健康と睡眠について", font1, grey89Color, posx_max, posy + step * 9, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);

			// The second heading sits 43 pixels below the first. Its topics reuse the same rows,
			// since only one group is visible at a time.
			SetLabel2(ctl_mame.labelDaiKoumoku2, "mame_btn_mame", "mame_btn_mame", "用語の説明", font14B, whiteColor, posx_max - 3, 173, 256, 38, labelDaiKoumoku2_Click, label_MouseEnter, label_MouseLeave, label_MouseDown, label_MouseUp);
			SetLabel2(ctl_mame.labelSyouKoumoku[10], "mame_11", "", title_header + "01.睡眠ステージ", font1, grey89Color, posx_max, posy, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[11], "mame_12", "", title_header + "02.睡眠時間", font1, grey89Color, posx_max, posy + step, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[12], "mame_13", "", title_header + "03.睡眠点数", font1, grey89Color, posx_max, posy + step * 2, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[13], "mame_14", "", title_header + "04.分析ダイアグラム", font1, grey89Color, posx_max, posy + step * 3, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[14], "mame_15", "", title_header + "05.睡眠効率", font1, grey89Color, posx_max, posy + step * 4, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[15], "mame_16", "", title_header + "06.睡眠周期", font1, grey89Color, posx_max, posy + step * 5, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[16], "mame_17", "", title_header + "07.中途覚醒時間", font1, grey89Color, posx_max, posy + step * 6, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[17], "mame_18", "", title_header + "08.深睡眠潜時", font1, grey89Color, posx_max, posy + step * 7, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[18], "mame_19", "", title_header + "09.入眠潜時", font1, grey89Color, posx_max, posy + step * 8, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[19], "mame_20", "", title_header + "10.体動頻度", font1, grey89Color, posx_max, posy + step * 9, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[20], "mame_21", "", title_header + "11.深睡眠時間", font1, grey89Color, posx_max, posy + step * 10, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[21], "mame_22", "", title_header + "12.睡眠日誌", font1, grey89Color, posx_max, posy + step * 11, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);

			// The third heading sits 42 below the second and has five topics.
			SetLabel2(ctl_mame.labelDaiKoumoku3, "mame_btn_mame", "mame_btn_mame", "使用上の注意", font14B, whiteColor, posx_max - 3, 215, 256, 38, labelDaiKoumoku3_Click, label_MouseEnter, label_MouseLeave, label_MouseDown, label_MouseUp);
			SetLabel2(ctl_mame.labelSyouKoumoku[22], "mame_23", "", title_header + "01.測定結果について", font1, grey89Color, posx_max, posy, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[23], "mame_24", "", title_header + "02.対象年齢について", font1, grey89Color, posx_max, posy + step, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[24], "mame_25", "", title_header + "03.測定可能な人数について", font1, grey89Color, posx_max, posy + step * 2, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[25], "mame_26", "", title_header + "04.ユーザー登録について", font1, grey89Color, posx_max, posy + step * 3, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);
			SetLabel2(ctl_mame.labelSyouKoumoku[26], "mame_27", "", title_header + "05.登録したユーザー情報について", font1, grey89Color, posx_max, posy + step * 4, width, height, ContentAlignment.MiddleLeft, mameindex_Click, mameindex_MouseEnter, mameindex_MouseLeave, null, null);

			// Shows group 1 and hides the other 17 labels before the form is rebuilt.
			SetSyouKoumokuState(1);
			//
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			
			//------フォームから全部消去----
			this.Controls.Clear();
			//メニュー表示
			AddMenu();
			// WinForms draws earlier children on top, so the title and labels added here lie over
			// pictureBoxBase, which is added last.
			this.Controls.Add(ctl_mame.lblTitle);
			this.Controls.Add(ctl_mame.labelSyouKoumokuTitle);
			this.Controls.Add(ctl_mame.labelDaiKoumoku1);
			this.Controls.Add(ctl_mame.labelDaiKoumoku2);
			this.Controls.Add(ctl_mame.labelDaiKoumoku3);
			for( int i = 0; i < labelSyouKoumokuNum; ++i)
			{
				this.Controls.Add(ctl_mame.labelSyouKoumoku[i]);
			}
			this.Controls.Add(ctl_mame.pictureBoxBase);
			this.ResumeLayout(false);
			this.PerformLayout();
			
			DrawMameText(0);
		}
		private void SetSyouKoumokuState(int field)
		{
			// Hides all 27 labels, then shows one group: 1 shows 0 to 9, 2 shows 10 to 21, 3 shows
			// 22 to 26. Any other value leaves all hidden. The bounds are written out, so they
			// must change along with labelSyouKoumokuNum and the group layout.
			for( int i = 0; i < 27; ++i)
			{
				ctl_mame.labelSyouKoumoku[i].Visible = false;
			}
			if( field == 1)
			{
				for( int i = 0; i < 10; ++i)
				{
					ctl_mame.labelSyouKoumoku[i].Visible = true;
				}
				return;
			}
			if( field == 2)
			{
				for( int i = 10; i < 22; ++i)
				{
					ctl_mame.labelSyouKoumoku[i].Visible = true;
				}
				return;
			}

			if( field == 3)
			{
				for( int i = 22; i < 27; ++i)
				{
					ctl_mame.labelSyouKoumoku[i].Visible = true;
				}
				return;
			}
		}
//-------「アカウント情報」登録編集画面
		private void InitializeUserSetting()
		{

			currentgamen_id = GAMENID.MENU_USERSETTING;
			//背景表示
			InitScene();
			LayoutUserSetting();
			
			// The OK and Cancel labels are created anew each time the screen is built, and are
			// added after LayoutUserSetting runs.
			ctl_Common.lblOK = new System.Windows.Forms.Label();
			SetLabel2(ctl_Common.lblOK, "btn_OK", "btn_OK", "O K", font16B, whiteColor, 594, 532, 202, 49, lblUserEditOK_Click, label_MouseEnter, label_MouseLeave, label_MouseDown, label_MouseUp);
			this.Controls.Add(ctl_Common.lblOK);
			
			ctl_Common.lblCancel = new System.Windows.Forms.Label();
			// The label is named btn_Cancel but shows the btn_Return image.
			SetLabel2(ctl_Common.lblCancel, "btn_Cancel", "btn_Return", "キャンセル", font16B, whiteColor, 800, 532, 202, 49, lblUserEditCancel_Click, label_MouseEnter, label_MouseLeave, label_MouseDown, label_MouseUp);
			this.Controls.Add(ctl_Common.lblCancel);

			ctl_loginInfo.txtUserName.Text = currentUser.name;
			ctl_loginInfo.txtPassword.Text = currentUser.pass;
			// Only "woman" selects radio1; any other value, empty included, selects radio2. Both
			// radios are set, because clicking a MyRadio does not change its state.
			if( currentUser.sex == "woman")
			{
				ctl_loginInfo.radio1.SetCheck(true);
				ctl_loginInfo.radio2.SetCheck(false);
			}
			else
			{
				ctl_loginInfo.radio2.SetCheck(true);
				ctl_loginInfo.radio1.SetCheck(false);
			}
			
			// The birth date is shown as plain numbers, e.g. month 3 as "3", not "03".
			ctl_loginInfo.cboYear.Text = currentUser.birth.Year.ToString();
			ctl_loginInfo.cboMonth.Text = currentUser.birth.Month.ToString();
			ctl_loginInfo.cboDay.Text = currentUser.birth.Day.ToString();
			
			// The four-user setting is shown but locked, since a disabled MyCheckBox ignores
			// clicks.
			ctl_loginInfo.chkFourUser.SetCheck(ConfigControl.IsFourUserInConfigPC());
			ctl_loginInfo.chkFourUser.SetEnable(false);
			
			// The store, delete and auto-analysis boxes start from the PC config values.
			ctl_loginInfo.chkDataStore.SetCheck(ConfigControl.IsSdResultDataStorePC());
			ctl_loginInfo.chkDataDelete.SetCheck(ConfigControl.IsSdRawDataDeletePC());
			ctl_loginInfo.chkAutoAnalysis.SetCheck(ConfigControl.IsAutoAnalysisPC());
			//4人使用の場合は自動分析不可、データ削除要
			if( ctl_loginInfo.chkFourUser.GetCheck())
			{
				// In four-user mode the loaded config values are overridden on screen: auto
				// analysis is forced off and data deletion on, both locked. These calls must come
				// after the config values are loaded, or they would be overwritten.
				ctl_loginInfo.chkAutoAnalysis.SetEnable(false);
				ctl_loginInfo.chkAutoAnalysis.SetCheck(false);
				ctl_loginInfo.chkDataDelete.SetEnable(false);
				ctl_loginInfo.chkDataDelete.SetCheck(true);
			}
		}

		/// <summary>
		/// Loads the image by name from the form's resources and places the box. Null handlers are
		/// skipped.
		/// </summary>
		private void SetPictureBox(PictureBox picturebox, string resorce_name, string name, int x, int y, int width, int height, bool TabStop, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave)
		{
			picturebox.Image = (Image)resources.GetObject(resorce_name);
			picturebox.Location = new System.Drawing.Point(x, y);
			picturebox.Name = name;
			picturebox.Size = new System.Drawing.Size(width, height);
			picturebox.TabStop = TabStop;
			if( Click != null)
			{
				picturebox.Click += new System.EventHandler(Click);
			}
			if( MouseEnter != null)
			{
				picturebox.MouseEnter += new System.EventHandler(MouseEnter);
			}
			if( MouseLeave != null)
			{
				picturebox.MouseLeave += new System.EventHandler(MouseLeave);
			}
		}

		/// <summary>
		/// The shorter overloads pass TabStop false and no handlers.
		/// </summary>
		private void SetPictureBox(PictureBox picturebox, string resorce_name, string name, int x, int y, int width, int height)
		{
			SetPictureBox(picturebox, resorce_name, name, x, y, width, height, false);
		}

		private void SetPictureBox(PictureBox picturebox, string resorce_name, string name, int x, int y, int width, int height, bool TabStop)
		{
			SetPictureBox(picturebox, resorce_name, name, x, y, width, height, TabStop, null, null, null);
		}

		private void SetPictureBox2(PictureBox picturebox, string resorce_name, string name, int x, int y, int width, int height, bool TabStop, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave, EventHandler MouseDown, EventHandler MouseUp)
		{
			picturebox.Image = (Image)resources.GetObject(resorce_name);
			picturebox.Location = new System.Drawing.Point(x, y);
			picturebox.Name = name;
			picturebox.Size = new System.Drawing.Size(width, height);
			picturebox.TabStop = TabStop;
			if( Click != null)
			{
				picturebox.Click += new System.EventHandler(Click);
			}
			if( MouseEnter != null)
			{
				picturebox.MouseEnter += new System.EventHandler(MouseEnter);
			}
			if( MouseLeave != null)
			{
				picturebox.MouseLeave += new System.EventHandler(MouseLeave);
			}
			if( MouseDown != null)
			{
				// MouseDown and MouseUp are typed EventHandler here and wrapped as
				// MouseEventHandler, so the handlers receive the MouseEventArgs as plain
				// EventArgs.
				picturebox.MouseDown += new System.Windows.Forms.MouseEventHandler(MouseDown);
			}
			if( MouseUp != null)
			{
				picturebox.MouseUp += new System.Windows.Forms.MouseEventHandler(MouseUp);
			}
		}
		//画像をファイルから読み込む（直接ファイル指定）
		private void SetPictureBoxFromFile(PictureBox picturebox, string file_name, string name, int x, int y, int width, int height, bool TabStop, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave)
		{
			// A missing file returns at once and leaves the box untouched, keeping its old image,
			// place and size.
			if( !File.Exists(file_name))
			{
				return;
			}
			// Image.FromFile keeps the file open for as long as the image is in use.
			Image img = Image.FromFile(file_name);
			
			
			picturebox.Image = img;
			picturebox.Location = new System.Drawing.Point(x, y);
			picturebox.Name = name;
			picturebox.Size = new System.Drawing.Size(width, height);
			picturebox.TabStop = TabStop;
			if( Click != null)
			{
				picturebox.Click += new System.EventHandler(Click);
			}
			if( MouseEnter != null)
			{
				picturebox.MouseEnter += new System.EventHandler(MouseEnter);
			}
			if( MouseLeave != null)
			{
				picturebox.MouseLeave += new System.EventHandler(MouseLeave);
			}
		}
		///通常ラベル
		private void SetLabel(Label label, string name, string text, Font font, Color color, int x, int y, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave)
		{
			// AutoSize makes the label take the size of its text. The transparent background lets
			// the parent show through.
			label.AutoSize = true;
			label.Font = font;
			label.ForeColor = color;
			label.Location = new System.Drawing.Point(x, y);
			label.Name = name;
			label.Text = text;
			label.BackColor = Color.Transparent;
			if( Click != null)
			{
				label.Click += new System.EventHandler(Click);
			}
			if( MouseEnter != null)
			{
				label.MouseEnter += new System.EventHandler(MouseEnter);
			}
			if( MouseLeave != null)
			{
				label.MouseLeave += new System.EventHandler(MouseLeave);
			}
		}
		
		//イベント無しラベル
		private void SetLabel(Label label, string name, string text, Font font, Color color, int x, int y)
		{
			SetLabel(label, name, text, font, color, x, y, null, null, null);
		}
		
		///ボタン用ラベル
		//Imageからテキスト&サイズ指定可能
		private void SetLabel2(Label label, string name, string resorce_name, string text, Font font, Color color, int x, int y, int width, int height, ContentAlignment alignment, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave, EventHandler MouseDown, EventHandler MouseUp)
		{
			label.BackColor = Color.Transparent;
			label.Font = font;
			label.ForeColor = color;
			label.Location = new System.Drawing.Point(x, y);
			label.Name = name;
			label.Text = text;
			label.TextAlign = alignment;
			label.BackColor = Color.Transparent;
			
			// The image is looked up by name in the form's resources and drawn inside the label
			// behind its text.
			label.Image = (Image)resources.GetObject(resorce_name);
			
			// Width and height both above 0 fix the size. Otherwise, e.g. 0 and 0, the label sizes
			// itself to its text.
			if( width > 0 && height > 0)
			{
				label.AutoSize = false;
				label.Width = width;
				label.Height = height;
			}
			else
			{
				label.AutoSize = true;
				
			}
			if( Click != null)
			{
				label.Click += new System.EventHandler(Click);
			}
			if( MouseEnter != null)
			{
				label.MouseEnter += new System.EventHandler(MouseEnter);
			}
			if( MouseLeave != null)
			{
				label.MouseLeave += new System.EventHandler(MouseLeave);
			}
			if( MouseDown != null)
			{
				label.MouseDown += new System.Windows.Forms.MouseEventHandler(MouseDown);
			}
			if( MouseUp != null)
			{
				label.MouseUp += new System.Windows.Forms.MouseEventHandler(MouseUp);
			}
		}
		//ラベルにイメージもセットする場合(テキスト中央固定)
		private void SetLabel2(Label label, string name, string resorce_name, string text, Font font, Color color, int x, int y, int width, int height, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave, EventHandler MouseDown, EventHandler MouseUp)
		{
			// Same as the full overload, with the text centered.
			SetLabel2(label, name, resorce_name, text, font, color, x, y, width, height, ContentAlignment.MiddleCenter, Click, MouseEnter, MouseLeave, MouseDown, MouseUp);
		}
		///ラベルにイメージもセットする場合(テキスト無し)
		private void SetLabel2(Label label, string name, string resorce_name, int x, int y, int width, int height, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave, EventHandler MouseDown, EventHandler MouseUp)
		{
			// Image-only label: empty text in font12 and grey89Color.
			SetLabel2(label, name, resorce_name, "", font12, grey89Color, x, y, width, height, ContentAlignment.MiddleCenter, Click, MouseEnter, MouseLeave, MouseDown, MouseUp);
		}
		///ラベルにイメージもセットする場合(リソース無し)
		private void SetLabel2(Label label, string name, string text, Font font, Color color, int x, int y, int width, int height, ContentAlignment alignment)
		{
			SetLabel2(label, name, "", text, font, color, x, y, width, height, alignment, null, null, null, null, null);
		}
		private void SetLabel2(Label label, string name, string resorce_name, string text, Font font, Color color, int x, int y, int width, int height, ContentAlignment alignment)
		{
			SetLabel2(label, name, resorce_name, text, font, color, x, y, width, height, alignment, null, null, null, null, null);
		}

		///ラベルに表示
		private void SetLabel3(string title)
		{
			// The default title goes to the form's label1 at TITLE_POSY_42.
			SetLabel3(title, TITLE_POSY_42);
		}

		private void SetLabel3(string title, int y)
		{
			SetLabel3(ref label1, title, y);
		}

		//-------------------高さ指定
		//画面左上タイトル
		private void SetLabel3(ref Label label, string title, int y)
		{
			SetLabel3(ref label, title, y, true);
		}

		//-------------------高さ指定
		//画面左上タイトル
		private void SetLabel3(ref Label label, string title, int y, bool visible)
		{
			// Visible titles default to grey89Color.
			SetLabel3(ref label, title, y, visible, grey89Color);
		}
		//-------------------高さ指定+表示T/F+Color.
		//画面左上タイトル
		private void SetLabel3(ref Label label, string title, int y, bool visible, System.Drawing.Color foreColor)
		{
			// A title spans the full width of 1024 and is 35 high, with text centered, at x 0 and
			// the given y.
			label.Font = font24B;
			label.ForeColor = foreColor;
			label.Location = new System.Drawing.Point(0, y);
			label.Text = title;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.BackColor = Color.Transparent;
			label.AutoSize = false;
			label.Width = 1024;
			label.Height = 35;
			label.Visible = visible;
		}

		private void SetCalendar(MyCalendar.UserControl1 calendar, int x, int y, int year, int month)
		{
			// Fixed position and a size of 269 × 442. DayClick is assigned, not added, so it
			// replaces any earlier handler.
			calendar.Location = new System.Drawing.Point(x, y);
			calendar.Name = "userControl11";
			calendar.Size = new System.Drawing.Size(269, 442);
			calendar.DayClick = topDayClick;
			// Sleep dates and the selected day are set before SetMonth, which comes last and shows
			// the given year and month.
			set_CalendarSleepDate(calendar);
			if( current_sleep_data != null)
			{
				calendar.SetDispDate(current_sleep_data.A01);
			}
			
			calendar.SetMonth(year, month);
		}
		
		private void DrawTextMultiLine(PictureBox basePictureBox, string text, Font font, Color fontColor, Color backColor, int x, int y, int width, int height, int lineHeight)
		{
			SolidBrush fontBrush = new SolidBrush(fontColor);
			SolidBrush backBrush = new SolidBrush(backColor);
			// Draws into the picture box's image, so the caller must refresh the box to show it.
			// The area is filled with backColor first, so old text is covered.
			Graphics gra = Graphics.FromImage(basePictureBox.Image);			

			gra.FillRectangle(backBrush, x, y, width , height);
			
			// dy is the bottom of the area; a line is drawn only while its top plus font.Height is
			// above it. Example: y 10, height 100, lineHeight 20 and font height 16 draw lines at
			// 10, 30, 50, 70 and 90, then stop at 110, since 126 is not below 110.
			int dy = y + height;
			
			for (int i = 0; dy > (y + font.Height) && i < text.Length; y = y + lineHeight)
			{
				string drawText = "";
				
				while (true)
				{
					// The end of the text or a '\n' ends the line; i steps past the newline, so it
					// is not drawn.
					if (i >= text.Length || text[i] == '\n')
					{
						++i;
						break;
					}
					else
					{
						drawText += text[i];
						// Characters are added one by one until the measured width passes width.
						// The last one is then taken back off and i is not advanced, so it begins
						// the next line; text is split at any character.
						if (gra.MeasureString(drawText, font).Width > width)
						{
							drawText = drawText.Substring(0, drawText.Length - 1);
							break;
						}
						++i;
					}
				}
				
				gra.DrawString(drawText, font, fontBrush, x, y);
			}
			gra.Dispose();
			fontBrush.Dispose();
			backBrush.Dispose();
		}
		
		//チェックボックスUserControl1
		private void SetMyCheckBox(MyCheckBox.UserControl1 checkbox, string name, string resorce_name, int x, int y, EventHandler Click)
		{
			checkbox.Location = new System.Drawing.Point(x, y);
			checkbox.Name = name;
			
			// A non-empty resource name replaces the BackgroundImage. The overload below passes an
			// empty name, so the box keeps the on or off image that SetCheck chose.
			if (resorce_name != null && resorce_name != "")
			{
				checkbox.BackgroundImage = (Image)resources.GetObject(resorce_name);
			}
			// MyCheckBox toggles itself in OnClick before raising Click, so a handler reading
			// GetCheck sees the new state.
			if (Click != null)
			{
				checkbox.Click += new System.EventHandler(Click);
			}
		}
		//メソッドオーバーロード
		private void SetMyCheckBox(MyCheckBox.UserControl1 checkbox, string name, int x, int y, EventHandler Click)
		{
			SetMyCheckBox(checkbox, name, "", x, y, Click);
		}
    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SleepScan {
    /// <summary>
    /// 操作説明画面　クラス定義
    /// </summary>
    public partial class FrmUserHelp : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components;
        //タイトルラベル
        private System.Windows.Forms.Label lblTitle;
        //×ボタンラベル
        private System.Windows.Forms.Label btnClose;

        //オーバーライド
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォーム定義メソッド
        /// </summary>
        private void InitializeComponent(int index) {
            //リソース
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUserHelp));
            //フォーム
            //ラベル
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Label();

            ctl_loginHelpInfo.lblHelpInfo1 = new System.Windows.Forms.Label();
            ctl_loginHelpInfo.lblHelpInfo2 = new System.Windows.Forms.Label();
            ctl_loginHelpInfo.lblHelpInfo3 = new System.Windows.Forms.Label();
            ctl_loginHelpInfo.lblHelpInfo4 = new System.Windows.Forms.Label();
            ctl_loginHelpInfo.lblHelpInfo5 = new System.Windows.Forms.Label();

            this.SuspendLayout();

            //lblTitle
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 24F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(89,87,87);
            this.lblTitle.Location = new System.Drawing.Point(388, 42);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(246, 33);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Text";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //btnClose
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 16F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Image = global::SleepScan.Properties.Resources.btn_Close;
            this.btnClose.Location = new System.Drawing.Point(800, 532);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(202, 49);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "戻　る";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
            this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);

            // 
            // FrmUserHelp
            // 
            //自動スケール設定
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            //背景色
            this.BackColor = System.Drawing.Color.White;
            //背景画像
            this.BackgroundImage = global::SleepScan.Properties.Resources.tensuu_advice_base;
            //フォームサイズ
            this.ClientSize = new System.Drawing.Size(1024, 600);
            //戻るボタンの表示
            this.Controls.Add(this.btnClose);
            //アプリ名のラベルの表示
            this.Controls.Add(this.lblTitle);
            //フォームのアイコン
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            //フォームの最大化ボタンを無効状態
            this.MaximizeBox = false;
            //フォームの名前
            this.Name = "FrmUserHelp";
            //フォーム表示の位置
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            //フォームのタイトル
            this.Text = "SleepScan3.0.2";
            //フォームの境界の設定(固定、サイズ変更不可)
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

            ////////////////////////
            // 説明ラベルの初期設定
            ////////////////////////
            Font font = new Font("HG丸ｺﾞｼｯｸM-PRO", 15, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Color color = System.Drawing.Color.FromArgb(89, 87, 87);
            int baseX = 80;
            int baseY = 160;
            int labelHeight = 45;

            switch (index) {
                case 0:
                    //スタッフ用操作説明
                    this.lblTitle.Text = "4人登録";

                    //説明１
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo1, "lblHelpInfo1", "1つのSDメモリーカードで最大4人まで登録できるようになります。", font, color, baseX, baseY, null, null, null);
                    //説明２
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo2, "lblHelpInfo2", "チェックをしない場合、1つのSDメモリーカードで最大1人の個別登録となります。", font, color, baseX, baseY + labelHeight, null, null, null); ;
                    //説明３
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo3, "lblHelpInfo3", "なお、こちらの機能を選択すると「自動解析」と「自動消去」の設定が固定されます。", font, color, baseX, baseY + labelHeight * 2, null, null, null);
                    //説明４
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo4, "lblHelpInfo4", "（自動解析；OFF、自動消去；ON　それぞれの詳細な説明は別項参照のこと）", font, color, baseX, baseY + labelHeight * 3, null, null, null); ;
                    //説明５
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo5, "lblHelpInfo5", "※4人登録から個別登録への変更はできませんので、ご注意ください。", font, color, baseX, baseY + labelHeight * 4, null, null, null);
                    break;
                case 1:
                    //スタッフ用操作説明
                    this.lblTitle.Text = "自動解析";

                    //説明１
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo1, "lblHelpInfo1", "ログインした時に、未解析の測定データがある場合に、自動的に解析を実行します。", font, color, baseX, baseY, null, null, null);
                    //説明２
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo2, "lblHelpInfo2", "この機能が無効の場合、測定データを一覧から選択して解析を実行する画面が表示されるよう", font, color, baseX, baseY + labelHeight, null, null, null);
                    //説明３
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo3, "lblHelpInfo3", "になります。", font, color, baseX, baseY + labelHeight * 2, null, null, null);
                    //説明４
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo4, "lblHelpInfo4", "個別登録の場合のみ、一旦ユーザー登録をした後からでも、ユーザー設定画面において設定を", font, color, baseX, baseY + labelHeight * 3, null, null, null);
                    //説明５
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo5, "lblHelpInfo5", "変更することができます。", font, color, baseX, baseY + labelHeight * 4, null, null, null);
                    break;
                case 2:
                    //スタッフ用操作説明
                    this.lblTitle.Text = "自動消去";

                    //説明１
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo1, "lblHelpInfo1", "睡眠解析を実行した後に、解析済みの測定データが自動的に消去されるようになります。", font, color, baseX, baseY, null, null, null);
                    //説明２
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo2, "lblHelpInfo2", "この機能が無効の場合、測定データは消去されずにＳＤメモリーカードに残ります。", font, color, baseX, baseY + labelHeight, null, null, null);
                    //説明３
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo3, "lblHelpInfo3", "個別登録の場合のみ、一旦ユーザー登録をした後からでも、ユーザー設定画面において設定を", font, color, baseX, baseY + labelHeight * 2, null, null, null);
                    //説明４
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo4, "lblHelpInfo4", "変更することができます。", font, color, baseX, baseY + labelHeight * 3, null, null, null);
                    break;
                case 3:
                    //スタッフ用操作説明
                    this.lblTitle.Text = "データ同期";

                    //説明１
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo1, "lblHelpInfo1", "パソコンとＳＤメモリーカードの両方に解析結果が保存されるようになります。", font, color, baseX, baseY, null, null, null);
                    //説明２
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo2, "lblHelpInfo2", "この機能が無効の場合、パソコンにのみ解析結果が保存されます。", font, color, baseX, baseY + labelHeight, null, null, null);
                    //説明３
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo3, "lblHelpInfo3", "※ここで云うパソコンとは、専用データ管理ソフトをインストールしたパソコンを指します。", font, color, baseX, baseY + labelHeight * 2, null, null, null);
                    //説明４
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo4, "lblHelpInfo4", "４人登録と個人登録のいずれの場合でも、一旦ユーザー登録をした後からでも、ユーザー設定", font, color, baseX, baseY + labelHeight * 3, null, null, null);
                    //説明５
                    SetLabel(ctl_loginHelpInfo.lblHelpInfo5, "lblHelpInfo5", "画面において設定を変更することができます。", font, color, baseX, baseY + labelHeight * 4, null, null, null);
                    break;
            }

            //説明表示
            this.Controls.Add(ctl_loginHelpInfo.lblHelpInfo1);
            this.Controls.Add(ctl_loginHelpInfo.lblHelpInfo2);
            this.Controls.Add(ctl_loginHelpInfo.lblHelpInfo3);
            this.Controls.Add(ctl_loginHelpInfo.lblHelpInfo4);
            this.Controls.Add(ctl_loginHelpInfo.lblHelpInfo5);


            this.ResumeLayout(false);

        }

        /// <summary>
        /// ラベル設定
        /// </summary>
        /// <param name="label"></param>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="color"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="Click"></param>
        /// <param name="MouseEnter"></param>
        /// <param name="MouseLeave"></param>
        private void SetLabel(Label label, string name, string text, Font font, Color color, int x, int y, EventHandler Click, EventHandler MouseEnter, EventHandler MouseLeave)
        {
            //テキストの自動サイズ変更の有効化
            label.AutoSize = true;
            //フォント
            label.Font = font;
            //テキストの色
            label.ForeColor = color;
            //位置
            label.Location = new Point(x, y);
            //名前
            label.Name = name;
            //テキスト
            label.Text = text;
            //背景色
            label.BackColor = System.Drawing.Color.Transparent;
            if (Click != null)
            {
                //クリックイベントハンドラ
                label.Click += new EventHandler(Click);
            }
            if (MouseEnter != null)
            {
                //フォーカスイベントハンドラ
                label.MouseEnter += new EventHandler(MouseEnter);
            }
            if (MouseLeave != null)
            {
                //フォーカス解除イベントハンドラ
                label.MouseLeave += new EventHandler(MouseLeave);
            }
        }
    }
}

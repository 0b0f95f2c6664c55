using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SleepScan {
    /// <summary>
    /// ユーザー設定完了画面　クラス定義
    /// </summary>
    public partial class FrmFinishEditUserSetting : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components;
        //タイトルラベル
        private System.Windows.Forms.Label lblTitle;
        //ユーザ詳細ラベル
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblGender;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblPassword;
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
        private void InitializeComponent() {
            //ラベル
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.lblGender = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Label();

            this.SuspendLayout();

            //lblTitle
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 24F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(89,87,87);
            this.lblTitle.Location = new System.Drawing.Point(0, 42);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1024, 35);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "ユーザー設定情報を保存しました";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ////////////////////////
            // ユーザ詳細ラベルの初期設定
            ////////////////////////
            Font font = new Font("HG丸ｺﾞｼｯｸM-PRO", 16, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Color color = System.Drawing.Color.FromArgb(89, 87, 87);
            int posX = 340;
            int posY = 180;
            int gap = 70;

            SetLabel(this.lblID, "lblID", font, color, posX, posY);
            SetLabel(this.lblGender, "lblGender", font, color, posX, posY + gap);
            SetLabel(this.lblDate, "lblDate", font, color, posX, posY + gap * 2);
            SetLabel(this.lblPassword, "lblPassword", font, color, posX, posY + gap * 3);

            //btnClose
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 16F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Image = global::SleepScan.Properties.Resources.btn_Close;
            this.btnClose.Location = new System.Drawing.Point(800, 532);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(202, 49);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "閉じる";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
            this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);

            // 
            // FrmFinishEditUserSetting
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
            //閉じるボタンの表示
            this.Controls.Add(this.btnClose);
            //タイトルのラベルの表示
            this.Controls.Add(this.lblTitle);
            //ユーザ詳細の表示
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblGender);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblPassword);
            //フォームのアイコン
            this.Icon = global::SleepScan.Properties.Resources.SleepScanSmall;
            //フォームの最大化ボタンを無効状態
            this.MaximizeBox = false;
            //フォームの名前
            this.Name = "FrmFinishEditUserSetting";
            //フォーム表示の位置
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            //フォームのタイトル
            this.Text = "SleepScan3.0.2";
            //フォームの境界の設定(固定、サイズ変更不可)
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

            this.ResumeLayout(false);

        }

        /// <summary>
        /// ラベル設定
        /// </summary>
        /// <param name="label"></param>
        /// <param name="name"></param>
        /// <param name="font"></param>
        /// <param name="color"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void SetLabel(Label label, string name, Font font, Color color, int x, int y)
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
            //背景色
            label.BackColor = System.Drawing.Color.Transparent;
        }
    }
}

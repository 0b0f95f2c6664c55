using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SleepScan {
    /// <summary>
    /// 快眠アドバイス画面　クラス定義
    /// </summary>
    public partial class FrmSleepAdvice : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components;
        //タイトルラベル
        private System.Windows.Forms.Label lblTitle;
        //アドバイスのタイトルラベル
        private System.Windows.Forms.Label lblAdviceTitle1;
        private System.Windows.Forms.Label lblAdviceTitle2;
        private System.Windows.Forms.Label lblAdviceTitle3;
        //アドバイスの内容ラベル
        private System.Windows.Forms.Label lblAdviceNote1;
        private System.Windows.Forms.Label lblAdviceNote2;
        private System.Windows.Forms.Label lblAdviceNote3;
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
            this.lblAdviceTitle1 = new System.Windows.Forms.Label();
            this.lblAdviceTitle2 = new System.Windows.Forms.Label();
            this.lblAdviceTitle3 = new System.Windows.Forms.Label();
            this.lblAdviceNote1 = new System.Windows.Forms.Label();
            this.lblAdviceNote2 = new System.Windows.Forms.Label();
            this.lblAdviceNote3 = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "快眠アドバイス";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ////////////////////////
            // アドバイスラベルの初期設定
            ////////////////////////
            Font fontTitle = new Font("HG丸ｺﾞｼｯｸM-PRO", 18, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Font fontNote = new Font("HG丸ｺﾞｼｯｸM-PRO", 15, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Color color = System.Drawing.Color.FromArgb(89, 87, 87);
            int baseX = 80;
            int baseY = 120;
            int blockHeight = 135;

            SetLabel(this.lblAdviceTitle1, "lblAdviceTitle1", fontTitle, color, baseX, baseY, 30);
            SetLabel(this.lblAdviceNote1, "lblAdviceNote1", fontNote, color, baseX, baseY + 40, 80);
            SetLabel(this.lblAdviceTitle2, "lblAdviceTitle2", fontTitle, color, baseX, baseY + blockHeight, 30);
            SetLabel(this.lblAdviceNote2, "lblAdviceNote2", fontNote, color, baseX, baseY + blockHeight + 40, 80);
            SetLabel(this.lblAdviceTitle3, "lblAdviceTitle3", fontTitle, color, baseX, baseY + blockHeight * 2, 30);
            SetLabel(this.lblAdviceNote3, "lblAdviceNote3", fontNote, color, baseX, baseY + blockHeight * 2 + 40, 80);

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
            // FrmSleepAdvice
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
            //アドバイスの表示
            this.Controls.Add(this.lblAdviceTitle1);
            this.Controls.Add(this.lblAdviceNote1);
            this.Controls.Add(this.lblAdviceTitle2);
            this.Controls.Add(this.lblAdviceNote2);
            this.Controls.Add(this.lblAdviceTitle3);
            this.Controls.Add(this.lblAdviceNote3);
            //フォームのアイコン
            this.Icon = global::SleepScan.Properties.Resources.SleepScanSmall;
            //フォームの最大化ボタンを無効状態
            this.MaximizeBox = false;
            //フォームの名前
            this.Name = "FrmSleepAdvice";
            //フォーム表示の位置
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            //フォームのタイトル
            this.Text = "SleepScan3.0.2";
            //フォームの境界の設定(固定、サイズ変更不可)
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            //表示時にアドバイスを設定
            this.Load += new System.EventHandler(this.FrmSleepAdvice_Load);

            this.ResumeLayout(false);

        }

        /// <summary>
        /// ラベル設定（幅は固定、長い文章は折り返す）
        /// </summary>
        /// <param name="label"></param>
        /// <param name="name"></param>
        /// <param name="font"></param>
        /// <param name="color"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="height"></param>
        private void SetLabel(Label label, string name, Font font, Color color, int x, int y, int height)
        {
            //フォント
            label.Font = font;
            //テキストの色
            label.ForeColor = color;
            //位置
            label.Location = new Point(x, y);
            //サイズ
            label.Size = new Size(864, height);
            //名前
            label.Name = name;
            //背景色
            label.BackColor = System.Drawing.Color.Transparent;
        }
    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SleepScan {
    /// <summary>
    /// 解析方法選択画面（初回起動時）　クラス定義
    /// </summary>
    public partial class UpdateForm2 : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components;
        //説明ラベル
        private System.Windows.Forms.Label label1;
        //はいボタン
        private System.Windows.Forms.Button btnYes;
        //いいえボタン
        private System.Windows.Forms.Button btnNo;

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
            this.label1 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();

            this.SuspendLayout();

            //label1
            this.label1.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(89, 87, 87);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(480, 120);
            this.label1.TabIndex = 0;
            this.label1.Text = "睡眠データの解析方法が新しくなりました。\r\n新しい解析方法を使用しますか？\r\n\r\n※「いいえ」を選んだ場合は、従来の解析方法で解析します。";

            //btnYes
            this.btnYes.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnYes.Location = new System.Drawing.Point(290, 160);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(100, 30);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "はい";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);

            //btnNo
            this.btnNo.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnNo.Location = new System.Drawing.Point(400, 160);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(100, 30);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "いいえ";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);

            // 
            // UpdateForm2
            // 
            //自動スケール設定
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            //背景色
            this.BackColor = System.Drawing.Color.White;
            //フォームサイズ
            this.ClientSize = new System.Drawing.Size(520, 210);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            //フォームのアイコン
            this.Icon = global::SleepScan.Properties.Resources.SleepScanSmall;
            //フォームの最大化・最小化ボタンを無効状態
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            //フォームの名前
            this.Name = "UpdateForm2";
            //フォーム表示の位置
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            //フォームのタイトル
            this.Text = "SleepScan3.0.2";
            //フォームの境界の設定(固定、サイズ変更不可)
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            this.ResumeLayout(false);

        }
    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SleepScan {
    /// <summary>
    /// メッセージ画面（OK）　クラス定義
    /// </summary>
    public partial class FormPopup : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components;
        //メッセージラベル（呼び出し元が文言を設定する）
        public System.Windows.Forms.Label label1;
        //OKボタン
        protected System.Windows.Forms.Button btnOK;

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
            this.btnOK = new System.Windows.Forms.Button();

            this.SuspendLayout();

            //label1
            this.label1.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(89, 87, 87);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(380, 90);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //btnOK
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(160, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";

            // 
            // FormPopup
            // 
            //自動スケール設定
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            //背景色
            this.BackColor = System.Drawing.Color.White;
            //フォームサイズ
            this.ClientSize = new System.Drawing.Size(420, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            //Enterキーで閉じる
            this.AcceptButton = this.btnOK;
            //フォームのアイコン
            this.Icon = global::SleepScan.Properties.Resources.SleepScanSmall;
            //フォームの最大化・最小化ボタンを無効状態
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            //フォームの名前
            this.Name = "FormPopup";
            //フォーム表示の位置
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            //フォームのタイトル
            this.Text = "SleepScan3.0.2";
            //フォームの境界の設定(固定、サイズ変更不可)
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            this.ResumeLayout(false);

        }
    }
}

namespace MyProgressBar
{
    partial class UserControl1
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private int counter = 0;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.counter = 0;
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            pictureBoxParts[0] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[1] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[2] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[3] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[4] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[5] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[6] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[7] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[8] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[9] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[10] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[11] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[12] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[13] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[14] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[15] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[16] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[17] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[18] = new System.Windows.Forms.PictureBox();
            pictureBoxParts[19] = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(965, 72);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Image = (System.Drawing.Image)resources.GetObject("progressbar_base");
            int index = 0;
            foreach( System.Windows.Forms.PictureBox pb in pictureBoxParts ) {
                pb.Location = new System.Drawing.Point( 14 + 47 * index, 9 );
                pb.Size = new System.Drawing.Size( 44, 54 );
                pb.TabIndex = 0;
                pb.TabStop = false;
                pb.BackColor = System.Drawing.Color.White;
                index++;
            }
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            foreach( System.Windows.Forms.PictureBox pb in pictureBoxParts ) {
                this.Controls.Add( pb );
            }
            this.Controls.Add(this.pictureBox1);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(969, 72);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.ComponentResourceManager resources;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox[] pictureBoxParts = new System.Windows.Forms.PictureBox[20];
        
        public void AddCount( int add ) {
            counter += add;
            SetParts();
        }

        public void SetCount( int set ) {
            counter = set;
            SetParts();
        }

        private void SetParts() {
            float partsUnitCount = 5;
            int unitSet = (int)(counter / partsUnitCount);
            int index = 0;
            foreach( System.Windows.Forms.PictureBox pb in pictureBoxParts ) {
                if( unitSet > index ) {
                    pb.Image = (System.Drawing.Image)(resources.GetObject( "progressbar_parts" ));
                } else {
                    pb.Image = null;
                }
                index++;
            }
        }

    }
}

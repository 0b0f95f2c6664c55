namespace MyRadio
{
    partial class UserControl1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
            this.SuspendLayout();
            // 
            // UserControl1
            // 
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(30, 30);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.ComponentResourceManager resources;
    }
}

namespace IDListMgr
{
    partial class CFrmAboutMe
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.lblDB = new System.Windows.Forms.Label();
            this.txtDBPath = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(12, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(336, 28);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "IDListMgr";
            // 
            // lblVer
            // 
            this.lblVer.Location = new System.Drawing.Point(12, 46);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(336, 20);
            this.lblVer.TabIndex = 1;
            this.lblVer.Text = "バージョン";
            // 
            // lblDB
            // 
            this.lblDB.Location = new System.Drawing.Point(12, 74);
            this.lblDB.Name = "lblDB";
            this.lblDB.Size = new System.Drawing.Size(336, 20);
            this.lblDB.TabIndex = 2;
            this.lblDB.Text = "使用中のデータベース";
            // 
            // txtDBPath
            // 
            this.txtDBPath.Location = new System.Drawing.Point(12, 96);
            this.txtDBPath.Name = "txtDBPath";
            this.txtDBPath.ReadOnly = true;
            this.txtDBPath.Size = new System.Drawing.Size(336, 20);
            this.txtDBPath.TabIndex = 3;
            this.txtDBPath.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(273, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // CFrmAboutMe
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(360, 167);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtDBPath);
            this.Controls.Add(this.lblDB);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFrmAboutMe";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.CFrmAboutMe_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label lblDB;
        private System.Windows.Forms.TextBox txtDBPath;
        private System.Windows.Forms.Button btnOK;
    }
}

namespace IDListMgr
{
    partial class CFrmPassChange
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
            this.lblPassOld = new System.Windows.Forms.Label();
            this.txtPassOld = new System.Windows.Forms.TextBox();
            this.lblPassNew = new System.Windows.Forms.Label();
            this.txtPassNew = new System.Windows.Forms.TextBox();
            this.lblPassNew2 = new System.Windows.Forms.Label();
            this.txtPassNew2 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPassOld
            // 
            this.lblPassOld.Location = new System.Drawing.Point(12, 15);
            this.lblPassOld.Name = "lblPassOld";
            this.lblPassOld.Size = new System.Drawing.Size(130, 20);
            this.lblPassOld.TabIndex = 0;
            this.lblPassOld.Text = "現在のパスワード";
            // 
            // txtPassOld
            // 
            this.txtPassOld.Location = new System.Drawing.Point(150, 12);
            this.txtPassOld.Name = "txtPassOld";
            this.txtPassOld.PasswordChar = '*';
            this.txtPassOld.Size = new System.Drawing.Size(160, 20);
            this.txtPassOld.TabIndex = 1;
            this.txtPassOld.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
            // 
            // lblPassNew
            // 
            this.lblPassNew.Location = new System.Drawing.Point(12, 45);
            this.lblPassNew.Name = "lblPassNew";
            this.lblPassNew.Size = new System.Drawing.Size(130, 20);
            this.lblPassNew.TabIndex = 2;
            this.lblPassNew.Text = "新しいパスワード";
            // 
            // txtPassNew
            // 
            this.txtPassNew.Location = new System.Drawing.Point(150, 42);
            this.txtPassNew.Name = "txtPassNew";
            this.txtPassNew.PasswordChar = '*';
            this.txtPassNew.Size = new System.Drawing.Size(160, 20);
            this.txtPassNew.TabIndex = 3;
            this.txtPassNew.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
            // 
            // lblPassNew2
            // 
            this.lblPassNew2.Location = new System.Drawing.Point(12, 75);
            this.lblPassNew2.Name = "lblPassNew2";
            this.lblPassNew2.Size = new System.Drawing.Size(130, 20);
            this.lblPassNew2.TabIndex = 4;
            this.lblPassNew2.Text = "新しいパスワード(確認)";
            // 
            // txtPassNew2
            // 
            this.txtPassNew2.Location = new System.Drawing.Point(150, 72);
            this.txtPassNew2.Name = "txtPassNew2";
            this.txtPassNew2.PasswordChar = '*';
            this.txtPassNew2.Size = new System.Drawing.Size(160, 20);
            this.txtPassNew2.TabIndex = 5;
            this.txtPassNew2.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(154, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "変更";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CFrmPassChange
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 147);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassNew2);
            this.Controls.Add(this.lblPassNew2);
            this.Controls.Add(this.txtPassNew);
            this.Controls.Add(this.lblPassNew);
            this.Controls.Add(this.txtPassOld);
            this.Controls.Add(this.lblPassOld);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFrmPassChange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パスワード変更";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPassOld;
        private System.Windows.Forms.TextBox txtPassOld;
        private System.Windows.Forms.Label lblPassNew;
        private System.Windows.Forms.TextBox txtPassNew;
        private System.Windows.Forms.Label lblPassNew2;
        private System.Windows.Forms.TextBox txtPassNew2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

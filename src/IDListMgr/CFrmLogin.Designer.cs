namespace IDListMgr
{
    partial class CFrmLogin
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmLogin));
            this.btnDBSelect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDBPath = new System.Windows.Forms.TextBox();
            this.btnAppEnd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkPassHide = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnVer = new System.Windows.Forms.Button();
            this.txtPass = new IDListMgr.ExtCtrl.CExtValidTextBox();
            this.SuspendLayout();
            // 
            // btnDBSelect
            // 
            this.btnDBSelect.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.btnDBSelect, "btnDBSelect");
            this.btnDBSelect.Name = "btnDBSelect";
            this.btnDBSelect.UseVisualStyleBackColor = false;
            this.btnDBSelect.Click += new System.EventHandler(this.btnDBSelect_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDBPath
            // 
            this.txtDBPath.BackColor = System.Drawing.Color.AntiqueWhite;
            resources.ApplyResources(this.txtDBPath, "txtDBPath");
            this.txtDBPath.Name = "txtDBPath";
            this.txtDBPath.ReadOnly = true;
            // 
            // btnAppEnd
            // 
            this.btnAppEnd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAppEnd, "btnAppEnd");
            this.btnAppEnd.Name = "btnAppEnd";
            this.btnAppEnd.UseVisualStyleBackColor = true;
            this.btnAppEnd.Click += new System.EventHandler(this.btnAppEnd_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkPassHide
            // 
            resources.ApplyResources(this.chkPassHide, "chkPassHide");
            this.chkPassHide.BackColor = System.Drawing.Color.Transparent;
            this.chkPassHide.Checked = true;
            this.chkPassHide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPassHide.Name = "chkPassHide";
            this.chkPassHide.UseVisualStyleBackColor = false;
            this.chkPassHide.CheckedChanged += new System.EventHandler(this.chkPassHide_CheckedChanged);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnVer
            // 
            resources.ApplyResources(this.btnVer, "btnVer");
            this.btnVer.Name = "btnVer";
            this.btnVer.UseVisualStyleBackColor = true;
            this.btnVer.Click += new System.EventHandler(this.btnVer_Click);
            // 
            // txtPass
            // 
            resources.ApplyResources(this.txtPass, "txtPass");
            this.txtPass.Name = "txtPass";
            this.txtPass.ValidStr = "^[a-zA-Z0-9!-/:-@¥[-`{-~]+$";
            this.txtPass.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
            // 
            // CFrmLogin
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BackgroundImage = global::IDListMgr.Properties.Resources.bg22;
            this.ControlBox = false;
            this.Controls.Add(this.btnVer);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.chkPassHide);
            this.Controls.Add(this.txtDBPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAppEnd);
            this.Controls.Add(this.btnDBSelect);
            this.Controls.Add(this.txtPass);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFrmLogin";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CFrmLogin_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CFrmLogin_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IDListMgr.ExtCtrl.CExtValidTextBox txtPass;
        private System.Windows.Forms.Button btnDBSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDBPath;
        private System.Windows.Forms.Button btnAppEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox chkPassHide;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnVer;
    }
}

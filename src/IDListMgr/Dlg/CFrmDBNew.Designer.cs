namespace IDListMgr
{
    partial class CFrmDBNew
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmDBNew));
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.chkPassHide = new System.Windows.Forms.CheckBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnPassGen = new System.Windows.Forms.Button();
            this.txtPassNew = new IDListMgr.ExtCtrl.CExtValidTextBox();
            this.txtFileName = new IDListMgr.ExtCtrl.CExtValidTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkPassHide
            // 
            resources.ApplyResources(this.chkPassHide, "chkPassHide");
            this.chkPassHide.Checked = true;
            this.chkPassHide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPassHide.Name = "chkPassHide";
            this.chkPassHide.UseVisualStyleBackColor = true;
            this.chkPassHide.CheckedChanged += new System.EventHandler(this.chkPassHide_CheckedChanged);
            // 
            // btnCreate
            // 
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnPassGen
            // 
            resources.ApplyResources(this.btnPassGen, "btnPassGen");
            this.btnPassGen.Name = "btnPassGen";
            this.btnPassGen.UseVisualStyleBackColor = true;
            this.btnPassGen.Click += new System.EventHandler(this.btnPassGen_Click);
            // 
            // txtPassNew
            // 
            resources.ApplyResources(this.txtPassNew, "txtPassNew");
            this.txtPassNew.Name = "txtPassNew";
            this.txtPassNew.ValidStr = "^[a-zA-Z0-9!-/:-@¥[-`{-~]+$";
            this.txtPassNew.TextChanged += new System.EventHandler(this.txtPassNew_TextChanged);
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ValidStr = "^[a-zA-Z0-9!@#$%&\\[\\]`{\\-~]+$";
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // CFrmDBNew
            // 
            this.AcceptButton = this.btnCreate;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.chkPassHide);
            this.Controls.Add(this.txtPassNew);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnPassGen);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CFrmDBNew";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CFrmDBNew_FormClosing);
            this.Load += new System.EventHandler(this.CFrmDBNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private IDListMgr.ExtCtrl.CExtValidTextBox txtFileName;
        private System.Windows.Forms.Label label2;
        private IDListMgr.ExtCtrl.CExtValidTextBox txtPassNew;
        private System.Windows.Forms.CheckBox chkPassHide;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnPassGen;
    }
}

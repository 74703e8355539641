namespace IDListMgr
{
    partial class CFrmPassGen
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
            this.lblLen = new System.Windows.Forms.Label();
            this.numLen = new System.Windows.Forms.NumericUpDown();
            this.chkNum = new System.Windows.Forms.CheckBox();
            this.chkLow = new System.Windows.Forms.CheckBox();
            this.chkUp = new System.Windows.Forms.CheckBox();
            this.chkMark = new System.Windows.Forms.CheckBox();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.btnGen = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numLen)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLen
            // 
            this.lblLen.Location = new System.Drawing.Point(12, 15);
            this.lblLen.Name = "lblLen";
            this.lblLen.Size = new System.Drawing.Size(60, 20);
            this.lblLen.TabIndex = 0;
            this.lblLen.Text = "文字数";
            // 
            // numLen
            // 
            this.numLen.Location = new System.Drawing.Point(80, 12);
            this.numLen.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numLen.Name = "numLen";
            this.numLen.Size = new System.Drawing.Size(60, 20);
            this.numLen.TabIndex = 1;
            this.numLen.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // chkNum
            // 
            this.chkNum.Location = new System.Drawing.Point(12, 44);
            this.chkNum.Name = "chkNum";
            this.chkNum.Size = new System.Drawing.Size(130, 20);
            this.chkNum.TabIndex = 2;
            this.chkNum.Text = "数字 (0-9)";
            this.chkNum.UseVisualStyleBackColor = true;
            this.chkNum.CheckedChanged += new System.EventHandler(this.chkType_CheckedChanged);
            // 
            // chkLow
            // 
            this.chkLow.Location = new System.Drawing.Point(150, 44);
            this.chkLow.Name = "chkLow";
            this.chkLow.Size = new System.Drawing.Size(140, 20);
            this.chkLow.TabIndex = 3;
            this.chkLow.Text = "英小文字 (a-z)";
            this.chkLow.UseVisualStyleBackColor = true;
            this.chkLow.CheckedChanged += new System.EventHandler(this.chkType_CheckedChanged);
            // 
            // chkUp
            // 
            this.chkUp.Location = new System.Drawing.Point(12, 68);
            this.chkUp.Name = "chkUp";
            this.chkUp.Size = new System.Drawing.Size(130, 20);
            this.chkUp.TabIndex = 4;
            this.chkUp.Text = "英大文字 (A-Z)";
            this.chkUp.UseVisualStyleBackColor = true;
            this.chkUp.CheckedChanged += new System.EventHandler(this.chkType_CheckedChanged);
            // 
            // chkMark
            // 
            this.chkMark.Location = new System.Drawing.Point(150, 68);
            this.chkMark.Name = "chkMark";
            this.chkMark.Size = new System.Drawing.Size(140, 20);
            this.chkMark.TabIndex = 5;
            this.chkMark.Text = "記号 (!#$%...)";
            this.chkMark.UseVisualStyleBackColor = true;
            this.chkMark.CheckedChanged += new System.EventHandler(this.chkType_CheckedChanged);
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(12, 102);
            this.txtPass.Name = "txtPass";
            this.txtPass.ReadOnly = true;
            this.txtPass.Size = new System.Drawing.Size(200, 20);
            this.txtPass.TabIndex = 6;
            this.txtPass.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
            // 
            // btnGen
            // 
            this.btnGen.Location = new System.Drawing.Point(218, 100);
            this.btnGen.Name = "btnGen";
            this.btnGen.Size = new System.Drawing.Size(72, 25);
            this.btnGen.TabIndex = 7;
            this.btnGen.Text = "生成";
            this.btnGen.UseVisualStyleBackColor = true;
            this.btnGen.Click += new System.EventHandler(this.btnGen_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(134, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CFrmPassGen
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 177);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnGen);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.chkMark);
            this.Controls.Add(this.chkUp);
            this.Controls.Add(this.chkLow);
            this.Controls.Add(this.chkNum);
            this.Controls.Add(this.numLen);
            this.Controls.Add(this.lblLen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFrmPassGen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パスワード自動生成";
            this.Load += new System.EventHandler(this.CFrmPassGen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numLen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLen;
        private System.Windows.Forms.NumericUpDown numLen;
        private System.Windows.Forms.CheckBox chkNum;
        private System.Windows.Forms.CheckBox chkLow;
        private System.Windows.Forms.CheckBox chkUp;
        private System.Windows.Forms.CheckBox chkMark;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Button btnGen;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

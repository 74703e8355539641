namespace IDListMgr
{
    partial class CCtrlIDDataInfoView
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCtrlIDDataInfoView));
            this.btnItemAdd = new System.Windows.Forms.Button();
            this.btnItemAddFromTmpl = new System.Windows.Forms.Button();
            this.btnItemSort = new System.Windows.Forms.Button();
            this.btnItemAllDel = new System.Windows.Forms.Button();
            this.btnToOtherApp1 = new System.Windows.Forms.Button();
            this.lbItemTitle = new System.Windows.Forms.Label();
            this.chkVisibleNone = new System.Windows.Forms.CheckBox();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.picItemIcon = new System.Windows.Forms.PictureBox();
            this.chkIMEOff = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picItemIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnItemAdd
            // 
            resources.ApplyResources(this.btnItemAdd, "btnItemAdd");
            this.btnItemAdd.BackColor = System.Drawing.Color.Salmon;
            this.btnItemAdd.Name = "btnItemAdd";
            this.btnItemAdd.UseVisualStyleBackColor = false;
            // 
            // btnItemAddFromTmpl
            // 
            resources.ApplyResources(this.btnItemAddFromTmpl, "btnItemAddFromTmpl");
            this.btnItemAddFromTmpl.BackColor = System.Drawing.Color.BurlyWood;
            this.btnItemAddFromTmpl.Name = "btnItemAddFromTmpl";
            this.btnItemAddFromTmpl.UseVisualStyleBackColor = false;
            // 
            // btnItemSort
            // 
            resources.ApplyResources(this.btnItemSort, "btnItemSort");
            this.btnItemSort.BackColor = System.Drawing.Color.SandyBrown;
            this.btnItemSort.Name = "btnItemSort";
            this.btnItemSort.UseVisualStyleBackColor = false;
            // 
            // btnItemAllDel
            // 
            resources.ApplyResources(this.btnItemAllDel, "btnItemAllDel");
            this.btnItemAllDel.BackColor = System.Drawing.Color.Red;
            this.btnItemAllDel.Name = "btnItemAllDel";
            this.btnItemAllDel.UseVisualStyleBackColor = false;
            // 
            // btnToOtherApp1
            // 
            this.btnToOtherApp1.BackColor = System.Drawing.SystemColors.Control;
            this.btnToOtherApp1.BackgroundImage = global::IDListMgr.Properties.Resources.clipboard96;
            resources.ApplyResources(this.btnToOtherApp1, "btnToOtherApp1");
            this.btnToOtherApp1.Name = "btnToOtherApp1";
            this.btnToOtherApp1.UseVisualStyleBackColor = false;
            // 
            // lbItemTitle
            // 
            resources.ApplyResources(this.lbItemTitle, "lbItemTitle");
            this.lbItemTitle.ForeColor = System.Drawing.Color.White;
            this.lbItemTitle.Name = "lbItemTitle";
            // 
            // chkVisibleNone
            // 
            resources.ApplyResources(this.chkVisibleNone, "chkVisibleNone");
            this.chkVisibleNone.ForeColor = System.Drawing.Color.White;
            this.chkVisibleNone.Name = "chkVisibleNone";
            this.chkVisibleNone.UseVisualStyleBackColor = true;
            // 
            // txtItemName
            // 
            resources.ApplyResources(this.txtItemName, "txtItemName");
            this.txtItemName.Name = "txtItemName";
            // 
            // picItemIcon
            // 
            this.picItemIcon.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.picItemIcon, "picItemIcon");
            this.picItemIcon.Name = "picItemIcon";
            this.picItemIcon.TabStop = false;
            // 
            // chkIMEOff
            // 
            resources.ApplyResources(this.chkIMEOff, "chkIMEOff");
            this.chkIMEOff.Checked = true;
            this.chkIMEOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIMEOff.ForeColor = System.Drawing.Color.White;
            this.chkIMEOff.Name = "chkIMEOff";
            this.chkIMEOff.UseVisualStyleBackColor = true;
            // 
            // CCtrlIDDataInfoView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Navy;
            this.Controls.Add(this.chkIMEOff);
            this.Controls.Add(this.picItemIcon);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.chkVisibleNone);
            this.Controls.Add(this.lbItemTitle);
            this.Controls.Add(this.btnToOtherApp1);
            this.Controls.Add(this.btnItemAllDel);
            this.Controls.Add(this.btnItemSort);
            this.Controls.Add(this.btnItemAddFromTmpl);
            this.Controls.Add(this.btnItemAdd);
            this.Name = "CCtrlIDDataInfoView";
            ((System.ComponentModel.ISupportInitialize)(this.picItemIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnItemAdd;
        private System.Windows.Forms.Button btnItemAddFromTmpl;
        private System.Windows.Forms.Button btnItemSort;
        private System.Windows.Forms.Button btnItemAllDel;
        private System.Windows.Forms.Button btnToOtherApp1;
        private System.Windows.Forms.Label lbItemTitle;
        private System.Windows.Forms.CheckBox chkVisibleNone;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.PictureBox picItemIcon;
        private System.Windows.Forms.CheckBox chkIMEOff;

    }
}

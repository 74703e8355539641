namespace IDListMgr
{
    partial class CFrmSysKeyDataList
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmSysKeyDataList));
            this.lsvSysKeyDataEdit = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.cmnSysKey = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.cmnSysKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsvSysKeyDataEdit
            // 
            resources.ApplyResources(this.lsvSysKeyDataEdit, "lsvSysKeyDataEdit");
            this.lsvSysKeyDataEdit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lsvSysKeyDataEdit.ContextMenuStrip = this.cmnSysKey;
            this.lsvSysKeyDataEdit.FullRowSelect = true;
            this.lsvSysKeyDataEdit.GridLines = true;
            this.lsvSysKeyDataEdit.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvSysKeyDataEdit.MultiSelect = false;
            this.lsvSysKeyDataEdit.Name = "lsvSysKeyDataEdit";
            this.lsvSysKeyDataEdit.UseCompatibleStateImageBehavior = false;
            this.lsvSysKeyDataEdit.View = System.Windows.Forms.View.Details;
            this.lsvSysKeyDataEdit.SelectedIndexChanged += new System.EventHandler(this.lsvSysKeyDataEdit_SelectedIndexChanged);
            this.lsvSysKeyDataEdit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lsvSysKeyDataEdit_MouseDoubleClick);
            this.lsvSysKeyDataEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lsvSysKeyDataEdit_MouseUp);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // cmnSysKey
            // 
            this.cmnSysKey.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemEdit,
            this.mnuItemDel});
            this.cmnSysKey.Name = "cmnSysKey";
            this.cmnSysKey.ShowImageMargin = false;
            this.cmnSysKey.ShowItemToolTips = false;
            resources.ApplyResources(this.cmnSysKey, "cmnSysKey");
            // 
            // mnuItemEdit
            // 
            this.mnuItemEdit.Name = "mnuItemEdit";
            resources.ApplyResources(this.mnuItemEdit, "mnuItemEdit");
            this.mnuItemEdit.Click += new System.EventHandler(this.mnuItemEdit_Click);
            // 
            // mnuItemDel
            // 
            this.mnuItemDel.Name = "mnuItemDel";
            resources.ApplyResources(this.mnuItemDel, "mnuItemDel");
            this.mnuItemDel.Click += new System.EventHandler(this.mnuItemDel_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCreateNew
            // 
            resources.ApplyResources(this.btnCreateNew, "btnCreateNew");
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // CFrmSysKeyDataList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCreateNew);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lsvSysKeyDataEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CFrmSysKeyDataList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CFrmSysKeyDataList_Load);
            this.cmnSysKey.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lsvSysKeyDataEdit;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCreateNew;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ContextMenuStrip cmnSysKey;
        private System.Windows.Forms.ToolStripMenuItem mnuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuItemDel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
    }
}

namespace IDListMgr
{
    partial class CFrmSysKeyDataEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmSysKeyDataEdit));
            this.rdbCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDirect = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSameCtrl = new System.Windows.Forms.CheckBox();
            this.chkSameAlt = new System.Windows.Forms.CheckBox();
            this.chkSameShift = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnKeyList = new System.Windows.Forms.Button();
            this.txtKey = new IDListMgr.ExtCtrl.CExtValidTextBox();
            this.txtMSec = new IDListMgr.ExtCtrl.CExtValidTextBox();
            this.txtCount = new IDListMgr.ExtCtrl.CExtValidTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbOtherKey = new System.Windows.Forms.RadioButton();
            this.lblCount = new System.Windows.Forms.Label();
            this.rdbDirect = new System.Windows.Forms.RadioButton();
            this.rdbWait = new System.Windows.Forms.RadioButton();
            this.rdbPageDown = new System.Windows.Forms.RadioButton();
            this.rdbPageUp = new System.Windows.Forms.RadioButton();
            this.rdbDown = new System.Windows.Forms.RadioButton();
            this.rdbUp = new System.Windows.Forms.RadioButton();
            this.rdbRight = new System.Windows.Forms.RadioButton();
            this.rdbLeft = new System.Windows.Forms.RadioButton();
            this.rdbEsc = new System.Windows.Forms.RadioButton();
            this.rdbEnd = new System.Windows.Forms.RadioButton();
            this.rdbHome = new System.Windows.Forms.RadioButton();
            this.rdbBackSpace = new System.Windows.Forms.RadioButton();
            this.rdbDelete = new System.Windows.Forms.RadioButton();
            this.rdbSpace = new System.Windows.Forms.RadioButton();
            this.rdbEnter = new System.Windows.Forms.RadioButton();
            this.rdbTab = new System.Windows.Forms.RadioButton();
            this.btnCreate = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbCancel
            // 
            resources.ApplyResources(this.rdbCancel, "rdbCancel");
            this.rdbCancel.Name = "rdbCancel";
            this.rdbCancel.UseVisualStyleBackColor = true;
            this.rdbCancel.Click += new System.EventHandler(this.rdbCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txtDirect);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnKeyList);
            this.groupBox1.Controls.Add(this.txtKey);
            this.groupBox1.Controls.Add(this.txtMSec);
            this.groupBox1.Controls.Add(this.txtCount);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.rdbOtherKey);
            this.groupBox1.Controls.Add(this.lblCount);
            this.groupBox1.Controls.Add(this.rdbDirect);
            this.groupBox1.Controls.Add(this.rdbWait);
            this.groupBox1.Controls.Add(this.rdbPageDown);
            this.groupBox1.Controls.Add(this.rdbPageUp);
            this.groupBox1.Controls.Add(this.rdbDown);
            this.groupBox1.Controls.Add(this.rdbUp);
            this.groupBox1.Controls.Add(this.rdbRight);
            this.groupBox1.Controls.Add(this.rdbLeft);
            this.groupBox1.Controls.Add(this.rdbEsc);
            this.groupBox1.Controls.Add(this.rdbEnd);
            this.groupBox1.Controls.Add(this.rdbHome);
            this.groupBox1.Controls.Add(this.rdbBackSpace);
            this.groupBox1.Controls.Add(this.rdbDelete);
            this.groupBox1.Controls.Add(this.rdbSpace);
            this.groupBox1.Controls.Add(this.rdbEnter);
            this.groupBox1.Controls.Add(this.rdbTab);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtDirect
            // 
            resources.ApplyResources(this.txtDirect, "txtDirect");
            this.txtDirect.Name = "txtDirect";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.chkSameCtrl);
            this.groupBox2.Controls.Add(this.chkSameAlt);
            this.groupBox2.Controls.Add(this.chkSameShift);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkSameCtrl
            // 
            resources.ApplyResources(this.chkSameCtrl, "chkSameCtrl");
            this.chkSameCtrl.Name = "chkSameCtrl";
            this.chkSameCtrl.UseVisualStyleBackColor = true;
            // 
            // chkSameAlt
            // 
            resources.ApplyResources(this.chkSameAlt, "chkSameAlt");
            this.chkSameAlt.Name = "chkSameAlt";
            this.chkSameAlt.UseVisualStyleBackColor = true;
            // 
            // chkSameShift
            // 
            resources.ApplyResources(this.chkSameShift, "chkSameShift");
            this.chkSameShift.Name = "chkSameShift";
            this.chkSameShift.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnKeyList
            // 
            resources.ApplyResources(this.btnKeyList, "btnKeyList");
            this.btnKeyList.Name = "btnKeyList";
            this.btnKeyList.UseVisualStyleBackColor = true;
            this.btnKeyList.Click += new System.EventHandler(this.btnKeyList_Click);
            // 
            // txtKey
            // 
            resources.ApplyResources(this.txtKey, "txtKey");
            this.txtKey.Name = "txtKey";
            this.txtKey.ValidStr = "^[a-zA-Z0-9!-/:-@¥[-`{-~]+$";
            this.txtKey.TextChanged += new System.EventHandler(this.txtCount_TextChanged);
            // 
            // txtMSec
            // 
            resources.ApplyResources(this.txtMSec, "txtMSec");
            this.txtMSec.Name = "txtMSec";
            this.txtMSec.ValidStr = "^[0-9]+$";
            this.txtMSec.TextChanged += new System.EventHandler(this.txtCount_TextChanged);
            // 
            // txtCount
            // 
            resources.ApplyResources(this.txtCount, "txtCount");
            this.txtCount.Name = "txtCount";
            this.txtCount.ValidStr = "^[0-9]+$";
            this.txtCount.TextChanged += new System.EventHandler(this.txtCount_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // rdbOtherKey
            // 
            resources.ApplyResources(this.rdbOtherKey, "rdbOtherKey");
            this.rdbOtherKey.Name = "rdbOtherKey";
            this.rdbOtherKey.TabStop = true;
            this.rdbOtherKey.UseVisualStyleBackColor = true;
            this.rdbOtherKey.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // lblCount
            // 
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            // 
            // rdbDirect
            // 
            resources.ApplyResources(this.rdbDirect, "rdbDirect");
            this.rdbDirect.Name = "rdbDirect";
            this.rdbDirect.TabStop = true;
            this.rdbDirect.UseVisualStyleBackColor = true;
            this.rdbDirect.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbWait
            // 
            resources.ApplyResources(this.rdbWait, "rdbWait");
            this.rdbWait.Name = "rdbWait";
            this.rdbWait.TabStop = true;
            this.rdbWait.UseVisualStyleBackColor = true;
            this.rdbWait.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbPageDown
            // 
            resources.ApplyResources(this.rdbPageDown, "rdbPageDown");
            this.rdbPageDown.Name = "rdbPageDown";
            this.rdbPageDown.TabStop = true;
            this.rdbPageDown.UseVisualStyleBackColor = true;
            this.rdbPageDown.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbPageUp
            // 
            resources.ApplyResources(this.rdbPageUp, "rdbPageUp");
            this.rdbPageUp.Name = "rdbPageUp";
            this.rdbPageUp.TabStop = true;
            this.rdbPageUp.UseVisualStyleBackColor = true;
            this.rdbPageUp.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbDown
            // 
            resources.ApplyResources(this.rdbDown, "rdbDown");
            this.rdbDown.Name = "rdbDown";
            this.rdbDown.TabStop = true;
            this.rdbDown.UseVisualStyleBackColor = true;
            this.rdbDown.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbUp
            // 
            resources.ApplyResources(this.rdbUp, "rdbUp");
            this.rdbUp.Name = "rdbUp";
            this.rdbUp.TabStop = true;
            this.rdbUp.UseVisualStyleBackColor = true;
            this.rdbUp.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbRight
            // 
            resources.ApplyResources(this.rdbRight, "rdbRight");
            this.rdbRight.Name = "rdbRight";
            this.rdbRight.TabStop = true;
            this.rdbRight.UseVisualStyleBackColor = true;
            this.rdbRight.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbLeft
            // 
            resources.ApplyResources(this.rdbLeft, "rdbLeft");
            this.rdbLeft.Name = "rdbLeft";
            this.rdbLeft.TabStop = true;
            this.rdbLeft.UseVisualStyleBackColor = true;
            this.rdbLeft.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbEsc
            // 
            resources.ApplyResources(this.rdbEsc, "rdbEsc");
            this.rdbEsc.Name = "rdbEsc";
            this.rdbEsc.TabStop = true;
            this.rdbEsc.UseVisualStyleBackColor = true;
            this.rdbEsc.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbEnd
            // 
            resources.ApplyResources(this.rdbEnd, "rdbEnd");
            this.rdbEnd.Name = "rdbEnd";
            this.rdbEnd.TabStop = true;
            this.rdbEnd.UseVisualStyleBackColor = true;
            this.rdbEnd.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbHome
            // 
            resources.ApplyResources(this.rdbHome, "rdbHome");
            this.rdbHome.Name = "rdbHome";
            this.rdbHome.TabStop = true;
            this.rdbHome.UseVisualStyleBackColor = true;
            this.rdbHome.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbBackSpace
            // 
            resources.ApplyResources(this.rdbBackSpace, "rdbBackSpace");
            this.rdbBackSpace.Name = "rdbBackSpace";
            this.rdbBackSpace.TabStop = true;
            this.rdbBackSpace.UseVisualStyleBackColor = true;
            this.rdbBackSpace.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbDelete
            // 
            resources.ApplyResources(this.rdbDelete, "rdbDelete");
            this.rdbDelete.Name = "rdbDelete";
            this.rdbDelete.TabStop = true;
            this.rdbDelete.UseVisualStyleBackColor = true;
            this.rdbDelete.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbSpace
            // 
            resources.ApplyResources(this.rdbSpace, "rdbSpace");
            this.rdbSpace.Name = "rdbSpace";
            this.rdbSpace.TabStop = true;
            this.rdbSpace.UseVisualStyleBackColor = true;
            this.rdbSpace.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbEnter
            // 
            resources.ApplyResources(this.rdbEnter, "rdbEnter");
            this.rdbEnter.Name = "rdbEnter";
            this.rdbEnter.TabStop = true;
            this.rdbEnter.UseVisualStyleBackColor = true;
            this.rdbEnter.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // rdbTab
            // 
            resources.ApplyResources(this.rdbTab, "rdbTab");
            this.rdbTab.Name = "rdbTab";
            this.rdbTab.TabStop = true;
            this.rdbTab.UseVisualStyleBackColor = true;
            this.rdbTab.CheckedChanged += new System.EventHandler(this.rdbBtn_CheckedChanged);
            // 
            // btnCreate
            // 
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // CFrmSysKeyDataEdit
            // 
            this.AcceptButton = this.btnCreate;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.rdbCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CFrmSysKeyDataEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CFrmSysKeyDataEdit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button rdbCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdbOtherKey;
        private System.Windows.Forms.RadioButton rdbWait;
        private System.Windows.Forms.RadioButton rdbEnter;
        private System.Windows.Forms.RadioButton rdbTab;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblCount;
        private ExtCtrl.CExtValidTextBox txtKey;
        private ExtCtrl.CExtValidTextBox txtMSec;
        private ExtCtrl.CExtValidTextBox txtCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkSameCtrl;
        private System.Windows.Forms.CheckBox chkSameShift;
        private System.Windows.Forms.CheckBox chkSameAlt;
        private System.Windows.Forms.RadioButton rdbSpace;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbEsc;
        private System.Windows.Forms.RadioButton rdbEnd;
        private System.Windows.Forms.RadioButton rdbHome;
        private System.Windows.Forms.RadioButton rdbBackSpace;
        private System.Windows.Forms.RadioButton rdbDelete;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdbPageDown;
        private System.Windows.Forms.RadioButton rdbPageUp;
        private System.Windows.Forms.RadioButton rdbDown;
        private System.Windows.Forms.RadioButton rdbUp;
        private System.Windows.Forms.RadioButton rdbRight;
        private System.Windows.Forms.RadioButton rdbLeft;
        private System.Windows.Forms.TextBox txtDirect;
        private System.Windows.Forms.RadioButton rdbDirect;
        private System.Windows.Forms.Button btnKeyList;
    }
}

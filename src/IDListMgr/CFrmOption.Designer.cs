using System.Drawing;
using System.Windows.Forms;

namespace IDListMgr
{
    partial class CFrmOption
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnSave;
        private Button btnCancel;
        private GroupBox groupBox1;
        private ComboBox cmbSortTree;
        private Label label2;
        private CheckBox chkClipBDel;
        private GroupBox groupBox3;
        private Button btnDoInit;
        private Label label5;
        private TabControl tabOption;
        private TabPage tabPage1;
        private CheckBox chkXmlImpAllDel;
        private CheckBox chkItemAddFromTmplAllDel;
        private CheckBox chkSetTmplAddItem;
        private GroupBox groupBox2;
        private ComboBox cmbLanguage;
        private Label label1;
        private TabPage tabPage3;
        private Label label10;
        private IDListMgr.ExtCtrl.CExtValidTextBox txtMSec;
        private Label label8;
        private GroupBox groupBox5;
        private Button btnChangeMaxWait;
        private Button btnChangeMinWait;
        private Button btnChangeAllWait;
        private TabPage tabPage2;
        private Label label6;
        private Button btnBrowse;
        private IDListMgr.ExtCtrl.CExtValidTextBox txtPathTmpl;
        private FolderBrowserDialog fldBrowsDlg;
        private ComboBox cmbFolderFirst;
        private Label label3;
        private GroupBox groupBox4;
        private NumericUpDown nudLogoffTime;
        private CheckBox chkTimerLogoff;
        private Label label4;
        private CheckBox chkDBCloseEnd;
        private GroupBox groupBox6;
        private Button btnCheckID;
        private Label label7;
        private Label label9;
        private Label lblErrorCount;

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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmOption));

            btnSave = new Button();
            btnCancel = new Button();
            groupBox1 = new GroupBox();
            cmbFolderFirst = new ComboBox();
            label3 = new Label();
            cmbSortTree = new ComboBox();
            label2 = new Label();

            chkClipBDel = new CheckBox();
            groupBox3 = new GroupBox();
            btnDoInit = new Button();
            label5 = new Label();
            tabOption = new TabControl();
            tabPage1 = new TabPage();
            groupBox6 = new GroupBox();
            btnCheckID = new Button();
            label7 = new Label();
            groupBox4 = new GroupBox();
            chkDBCloseEnd = new CheckBox();
            label4 = new Label();
            nudLogoffTime = new NumericUpDown();
            chkTimerLogoff = new CheckBox();
            groupBox2 = new GroupBox();
            cmbLanguage = new ComboBox();
            label1 = new Label();
            chkSetTmplAddItem = new CheckBox();
            chkItemAddFromTmplAllDel = new CheckBox();
            chkXmlImpAllDel = new CheckBox();
            tabPage3 = new TabPage();
            groupBox5 = new GroupBox();
            btnChangeMaxWait = new Button();
            btnChangeMinWait = new Button();
            btnChangeAllWait = new Button();
            txtMSec = new ExtCtrl.CExtValidTextBox();
            label8 = new Label();
            label10 = new Label();
            tabPage2 = new TabPage();
            label6 = new Label();
            btnBrowse = new Button();
            txtPathTmpl = new ExtCtrl.CExtValidTextBox();
            fldBrowsDlg = new FolderBrowserDialog();
            lblErrorCount = new Label();
            label9 = new Label();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            tabOption.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudLogoffTime).BeginInit();
            groupBox2.SuspendLayout();
            tabPage3.SuspendLayout();
            groupBox5.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.DialogResult = DialogResult.OK;
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cmbFolderFirst);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(cmbSortTree);
            groupBox1.Controls.Add(label2);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // cmbFolderFirst
            // 
            cmbFolderFirst.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFolderFirst.FormattingEnabled = true;
            resources.ApplyResources(cmbFolderFirst, "cmbFolderFirst");
            cmbFolderFirst.Name = "cmbFolderFirst";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // cmbSortTree
            // 
            cmbSortTree.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSortTree.FormattingEnabled = true;
            resources.ApplyResources(cmbSortTree, "cmbSortTree");
            cmbSortTree.Name = "cmbSortTree";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // chkClipBDel
            // 
            resources.ApplyResources(chkClipBDel, "chkClipBDel");
            chkClipBDel.Checked = true;
            chkClipBDel.CheckState = CheckState.Checked;
            chkClipBDel.Name = "chkClipBDel";
            chkClipBDel.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.BackColor = Color.FromArgb(192, 192, 255);
            groupBox3.Controls.Add(btnDoInit);
            groupBox3.Controls.Add(label5);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // btnDoInit
            // 
            resources.ApplyResources(btnDoInit, "btnDoInit");
            btnDoInit.Name = "btnDoInit";
            btnDoInit.UseVisualStyleBackColor = true;
            btnDoInit.Click += btnDoInit_Click;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // tabOption
            // 
            tabOption.Controls.Add(tabPage1);
            tabOption.Controls.Add(tabPage3);
            tabOption.Controls.Add(tabPage2);
            resources.ApplyResources(tabOption, "tabOption");
            tabOption.Name = "tabOption";
            tabOption.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = Color.AliceBlue;
            tabPage1.Controls.Add(groupBox6);
            tabPage1.Controls.Add(groupBox4);
            tabPage1.Controls.Add(groupBox2);
            tabPage1.Controls.Add(groupBox3);
            tabPage1.Controls.Add(groupBox1);
            tabPage1.Controls.Add(chkSetTmplAddItem);
            tabPage1.Controls.Add(chkItemAddFromTmplAllDel);
            tabPage1.Controls.Add(chkXmlImpAllDel);
            tabPage1.Controls.Add(chkClipBDel);
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            // 
            // groupBox6
            // 
            groupBox6.BackColor = Color.PaleVioletRed;
            groupBox6.Controls.Add(label9);
            groupBox6.Controls.Add(lblErrorCount);
            groupBox6.Controls.Add(btnCheckID);
            groupBox6.Controls.Add(label7);
            resources.ApplyResources(groupBox6, "groupBox6");
            groupBox6.Name = "groupBox6";
            groupBox6.TabStop = false;
            // 
            // btnCheckID
            // 
            resources.ApplyResources(btnCheckID, "btnCheckID");
            btnCheckID.Name = "btnCheckID";
            btnCheckID.UseVisualStyleBackColor = true;
            btnCheckID.Click += btnCheckID_Click;
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(chkDBCloseEnd);
            groupBox4.Controls.Add(label4);
            groupBox4.Controls.Add(nudLogoffTime);
            groupBox4.Controls.Add(chkTimerLogoff);
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // chkDBCloseEnd
            // 
            resources.ApplyResources(chkDBCloseEnd, "chkDBCloseEnd");
            chkDBCloseEnd.Name = "chkDBCloseEnd";
            chkDBCloseEnd.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // nudLogoffTime
            // 
            resources.ApplyResources(nudLogoffTime, "nudLogoffTime");
            nudLogoffTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            nudLogoffTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudLogoffTime.Name = "nudLogoffTime";
            nudLogoffTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudLogoffTime.Validated += NudLogoffTime_Validated;
            // 
            // chkTimerLogoff
            // 
            resources.ApplyResources(chkTimerLogoff, "chkTimerLogoff");
            chkTimerLogoff.Name = "chkTimerLogoff";
            chkTimerLogoff.UseVisualStyleBackColor = true;
            chkTimerLogoff.CheckedChanged += ChkTimerLogoff_CheckedChanged;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(cmbLanguage);
            groupBox2.Controls.Add(label1);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // cmbLanguage
            // 
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLanguage.FormattingEnabled = true;
            resources.ApplyResources(cmbLanguage, "cmbLanguage");
            cmbLanguage.Name = "cmbLanguage";
            // 
            // label1
            // 
            label1.BackColor = Color.FromArgb(192, 192, 255);
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // chkSetTmplAddItem
            // 
            resources.ApplyResources(chkSetTmplAddItem, "chkSetTmplAddItem");
            chkSetTmplAddItem.Checked = true;
            chkSetTmplAddItem.CheckState = CheckState.Checked;
            chkSetTmplAddItem.Name = "chkSetTmplAddItem";
            chkSetTmplAddItem.UseVisualStyleBackColor = true;
            // 
            // chkItemAddFromTmplAllDel
            // 
            resources.ApplyResources(chkItemAddFromTmplAllDel, "chkItemAddFromTmplAllDel");
            chkItemAddFromTmplAllDel.Name = "chkItemAddFromTmplAllDel";
            chkItemAddFromTmplAllDel.UseVisualStyleBackColor = true;
            // 
            // chkXmlImpAllDel
            // 
            resources.ApplyResources(chkXmlImpAllDel, "chkXmlImpAllDel");
            chkXmlImpAllDel.Checked = true;
            chkXmlImpAllDel.CheckState = CheckState.Checked;
            chkXmlImpAllDel.Name = "chkXmlImpAllDel";
            chkXmlImpAllDel.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            tabPage3.BackColor = Color.AliceBlue;
            tabPage3.Controls.Add(groupBox5);
            tabPage3.Controls.Add(label10);
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(btnChangeMaxWait);
            groupBox5.Controls.Add(btnChangeMinWait);
            groupBox5.Controls.Add(btnChangeAllWait);
            groupBox5.Controls.Add(txtMSec);
            groupBox5.Controls.Add(label8);
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // btnChangeMaxWait
            // 
            resources.ApplyResources(btnChangeMaxWait, "btnChangeMaxWait");
            btnChangeMaxWait.Name = "btnChangeMaxWait";
            btnChangeMaxWait.UseVisualStyleBackColor = true;
            btnChangeMaxWait.Click += btnChangeMaxWait_Click;
            // 
            // btnChangeMinWait
            // 
            resources.ApplyResources(btnChangeMinWait, "btnChangeMinWait");
            btnChangeMinWait.Name = "btnChangeMinWait";
            btnChangeMinWait.UseVisualStyleBackColor = true;
            btnChangeMinWait.Click += btnChangeMinWait_Click;
            // 
            // btnChangeAllWait
            // 
            resources.ApplyResources(btnChangeAllWait, "btnChangeAllWait");
            btnChangeAllWait.Name = "btnChangeAllWait";
            btnChangeAllWait.UseVisualStyleBackColor = true;
            btnChangeAllWait.Click += btnChangeAllWait_Click;
            // 
            // txtMSec
            // 
            resources.ApplyResources(txtMSec, "txtMSec");
            txtMSec.Name = "txtMSec";
            txtMSec.ValidStr = "^[0-9]+$";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label10
            // 
            label10.BackColor = Color.FromArgb(255, 255, 192);
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // tabPage2
            // 
            tabPage2.BackColor = Color.AliceBlue;
            tabPage2.Controls.Add(label6);
            tabPage2.Controls.Add(btnBrowse);
            tabPage2.Controls.Add(txtPathTmpl);
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(btnBrowse, "btnBrowse");
            btnBrowse.Name = "btnBrowse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // txtPathTmpl
            // 
            resources.ApplyResources(txtPathTmpl, "txtPathTmpl");
            txtPathTmpl.Name = "txtPathTmpl";
            txtPathTmpl.ValidStr = "^[a-zA-Z0-9!-/:-@¥[-`{-~]+$";
            // 
            // lblErrorCount
            // 
            lblErrorCount.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(lblErrorCount, "lblErrorCount");
            lblErrorCount.Name = "lblErrorCount";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // CFrmOption
            // 
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.AliceBlue;
            ControlBox = false;
            Controls.Add(tabOption);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "CFrmOption";
            ShowIcon = false;
            Load += frmOption_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            tabOption.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudLogoffTime).EndInit();
            groupBox2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

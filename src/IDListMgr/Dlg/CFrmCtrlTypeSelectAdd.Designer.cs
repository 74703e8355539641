namespace IDListMgr
{
    partial class CFrmCtrlTypeSelectAdd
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
            this.lblType = new System.Windows.Forms.Label();
            this.lsvTmplItem = new System.Windows.Forms.ListView();
            this.lblAddPos = new System.Windows.Forms.Label();
            this.cmbAddPos = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(12, 12);
            this.lblType.Name = "lblType";
            this.lblType.TabIndex = 0;
            this.lblType.Text = "追加する項目の種別";
            // 
            // lsvTmplItem
            // 
            this.lsvTmplItem.HideSelection = false;
            this.lsvTmplItem.Location = new System.Drawing.Point(12, 32);
            this.lsvTmplItem.MultiSelect = false;
            this.lsvTmplItem.Name = "lsvTmplItem";
            this.lsvTmplItem.Size = new System.Drawing.Size(460, 270);
            this.lsvTmplItem.TabIndex = 1;
            this.lsvTmplItem.UseCompatibleStateImageBehavior = false;
            this.lsvTmplItem.SelectedIndexChanged += new System.EventHandler(this.lsvTmplItem_SelectedIndexChanged);
            // 
            // lblAddPos
            // 
            this.lblAddPos.AutoSize = true;
            this.lblAddPos.Location = new System.Drawing.Point(12, 314);
            this.lblAddPos.Name = "lblAddPos";
            this.lblAddPos.TabIndex = 2;
            this.lblAddPos.Text = "追加位置";
            // 
            // cmbAddPos
            // 
            this.cmbAddPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAddPos.Location = new System.Drawing.Point(80, 311);
            this.cmbAddPos.Name = "cmbAddPos";
            this.cmbAddPos.Size = new System.Drawing.Size(392, 20);
            this.cmbAddPos.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(316, 343);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "追加";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 343);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CFrmCtrlTypeSelectAdd
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 380);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbAddPos);
            this.Controls.Add(this.lblAddPos);
            this.Controls.Add(this.lsvTmplItem);
            this.Controls.Add(this.lblType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFrmCtrlTypeSelectAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "項目の追加";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ListView lsvTmplItem;
        private System.Windows.Forms.Label lblAddPos;
        private System.Windows.Forms.ComboBox cmbAddPos;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

namespace IDListMgr
{
    partial class CFrmMgrIcon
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.lsvIcon = new System.Windows.Forms.ListView();
            this.ofdIcon = new System.Windows.Forms.OpenFileDialog();
            this.contmnuRight = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.stripmnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(722, 508);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 43);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnFileSelect
            // 
            this.btnFileSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFileSelect.Location = new System.Drawing.Point(4, 508);
            this.btnFileSelect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(143, 43);
            this.btnFileSelect.TabIndex = 1;
            this.btnFileSelect.Text = "アイコンとして追加\r\nするファイルを選択";
            this.btnFileSelect.UseVisualStyleBackColor = true;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
            // 
            // lsvIcon
            // 
            this.lsvIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsvIcon.HideSelection = false;
            this.lsvIcon.Location = new System.Drawing.Point(4, 12);
            this.lsvIcon.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lsvIcon.MultiSelect = false;
            this.lsvIcon.Name = "lsvIcon";
            this.lsvIcon.Size = new System.Drawing.Size(818, 490);
            this.lsvIcon.TabIndex = 2;
            this.lsvIcon.UseCompatibleStateImageBehavior = false;
            this.lsvIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lsvIcon_MouseClick);
            // 
            // contmnuRight
            // 
            this.contmnuRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stripmnuDelete});
            this.contmnuRight.Name = "contmnuRight";
            this.contmnuRight.Size = new System.Drawing.Size(99, 26);
            // 
            // stripmnuDelete
            // 
            this.stripmnuDelete.Name = "stripmnuDelete";
            this.stripmnuDelete.Size = new System.Drawing.Size(180, 22);
            this.stripmnuDelete.Text = "削除";
            this.stripmnuDelete.Click += new System.EventHandler(this.stripmnuDelete_Click);
            // 
            // CFrmMgrIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 563);
            this.ControlBox = false;
            this.Controls.Add(this.lsvIcon);
            this.Controls.Add(this.btnFileSelect);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "CFrmMgrIcon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アイコン管理";
            this.Load += new System.EventHandler(this.CFrmMgrIcon_Load);
            this.contmnuRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnFileSelect;
        private System.Windows.Forms.ListView lsvIcon;
        private System.Windows.Forms.OpenFileDialog ofdIcon;
        private System.Windows.Forms.ContextMenuStrip contmnuRight;
        private System.Windows.Forms.ToolStripMenuItem stripmnuDelete;
    }
}

namespace IDListMgr
{
    partial class CFrmPicShow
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
            this.picboxPic = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPic)).BeginInit();
            this.SuspendLayout();
            // 
            // picboxPic
            // 
            this.picboxPic.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picboxPic.BackColor = System.Drawing.Color.White;
            this.picboxPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picboxPic.Location = new System.Drawing.Point(12, 12);
            this.picboxPic.Name = "picboxPic";
            this.picboxPic.Size = new System.Drawing.Size(600, 420);
            this.picboxPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picboxPic.TabIndex = 0;
            this.picboxPic.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(537, 444);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // CFrmPicShow
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(624, 481);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.picboxPic);
            this.MinimizeBox = false;
            this.Name = "CFrmPicShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "画像表示";
            ((System.ComponentModel.ISupportInitialize)(this.picboxPic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picboxPic;
        private System.Windows.Forms.Button btnClose;
    }
}

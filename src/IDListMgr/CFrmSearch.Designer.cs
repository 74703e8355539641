namespace IDListMgr
{
    partial class CFrmSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmSearch));
            this.txtSearchString = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkFile = new System.Windows.Forms.CheckBox();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.chkURL = new System.Windows.Forms.CheckBox();
            this.chkTextMulti = new System.Windows.Forms.CheckBox();
            this.chkText = new System.Windows.Forms.CheckBox();
            this.chkPass = new System.Windows.Forms.CheckBox();
            this.chkID = new System.Windows.Forms.CheckBox();
            this.lsvResult = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.chkInvisibleInc = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbEndsWith = new System.Windows.Forms.RadioButton();
            this.rdbFuzzy = new System.Windows.Forms.RadioButton();
            this.rdbStartsWith = new System.Windows.Forms.RadioButton();
            this.imgLstTree = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearchString
            // 
            this.txtSearchString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchString.Location = new System.Drawing.Point(12, 101);
            this.txtSearchString.Name = "txtSearchString";
            this.txtSearchString.Size = new System.Drawing.Size(769, 19);
            this.txtSearchString.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Crimson;
            this.label1.Location = new System.Drawing.Point(18, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(770, 27);
            this.label1.TabIndex = 1;
            this.label1.Text = "検索文字列の入力とチェックボックスのOn/Offを設定して検索してください。";
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSearch.Location = new System.Drawing.Point(255, 172);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(284, 37);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkFile);
            this.groupBox1.Controls.Add(this.chkMail);
            this.groupBox1.Controls.Add(this.chkURL);
            this.groupBox1.Controls.Add(this.chkTextMulti);
            this.groupBox1.Controls.Add(this.chkText);
            this.groupBox1.Controls.Add(this.chkPass);
            this.groupBox1.Controls.Add(this.chkID);
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(14, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(525, 44);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "検索対象コントロールタイプ";
            // 
            // chkFile
            // 
            this.chkFile.AutoSize = true;
            this.chkFile.Location = new System.Drawing.Point(430, 18);
            this.chkFile.Name = "chkFile";
            this.chkFile.Size = new System.Drawing.Size(83, 16);
            this.chkFile.TabIndex = 0;
            this.chkFile.Text = "ファイルパス";
            this.chkFile.UseVisualStyleBackColor = true;
            // 
            // chkMail
            // 
            this.chkMail.AutoSize = true;
            this.chkMail.Location = new System.Drawing.Point(336, 18);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(95, 16);
            this.chkMail.TabIndex = 0;
            this.chkMail.Text = "メールアドレス";
            this.chkMail.UseVisualStyleBackColor = true;
            // 
            // chkURL
            // 
            this.chkURL.AutoSize = true;
            this.chkURL.Location = new System.Drawing.Point(284, 18);
            this.chkURL.Name = "chkURL";
            this.chkURL.Size = new System.Drawing.Size(49, 16);
            this.chkURL.TabIndex = 0;
            this.chkURL.Text = "URL";
            this.chkURL.UseVisualStyleBackColor = true;
            // 
            // chkTextMulti
            // 
            this.chkTextMulti.AutoSize = true;
            this.chkTextMulti.Location = new System.Drawing.Point(182, 18);
            this.chkTextMulti.Name = "chkTextMulti";
            this.chkTextMulti.Size = new System.Drawing.Size(103, 16);
            this.chkTextMulti.TabIndex = 0;
            this.chkTextMulti.Text = "複数行テキスト";
            this.chkTextMulti.UseVisualStyleBackColor = true;
            // 
            // chkText
            // 
            this.chkText.AutoSize = true;
            this.chkText.Location = new System.Drawing.Point(124, 18);
            this.chkText.Name = "chkText";
            this.chkText.Size = new System.Drawing.Size(64, 16);
            this.chkText.TabIndex = 0;
            this.chkText.Text = "テキスト";
            this.chkText.UseVisualStyleBackColor = true;
            // 
            // chkPass
            // 
            this.chkPass.AutoSize = true;
            this.chkPass.Location = new System.Drawing.Point(47, 18);
            this.chkPass.Name = "chkPass";
            this.chkPass.Size = new System.Drawing.Size(76, 16);
            this.chkPass.TabIndex = 0;
            this.chkPass.Text = "パスワード";
            this.chkPass.UseVisualStyleBackColor = true;
            // 
            // chkID
            // 
            this.chkID.AutoSize = true;
            this.chkID.Checked = true;
            this.chkID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkID.Location = new System.Drawing.Point(6, 18);
            this.chkID.Name = "chkID";
            this.chkID.Size = new System.Drawing.Size(37, 16);
            this.chkID.TabIndex = 0;
            this.chkID.Text = "ID";
            this.chkID.UseVisualStyleBackColor = true;
            // 
            // lsvResult
            // 
            this.lsvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader3,
            this.columnHeader1,
            this.columnHeader5});
            this.lsvResult.FullRowSelect = true;
            this.lsvResult.GridLines = true;
            this.lsvResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvResult.HideSelection = false;
            this.lsvResult.Location = new System.Drawing.Point(12, 230);
            this.lsvResult.MultiSelect = false;
            this.lsvResult.Name = "lsvResult";
            this.lsvResult.Size = new System.Drawing.Size(769, 338);
            this.lsvResult.TabIndex = 4;
            this.lsvResult.UseCompatibleStateImageBehavior = false;
            this.lsvResult.View = System.Windows.Forms.View.Details;
            this.lsvResult.SelectedIndexChanged += new System.EventHandler(this.lsvResult_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "検索対象の値";
            this.columnHeader2.Width = 245;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "カテゴリ/項目名";
            this.columnHeader4.Width = 149;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "コントロールタイプ";
            this.columnHeader3.Width = 160;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "種別";
            this.columnHeader1.Width = 125;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "表示/非表示";
            this.columnHeader5.Width = 82;
            // 
            // chkInvisibleInc
            // 
            this.chkInvisibleInc.AutoSize = true;
            this.chkInvisibleInc.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkInvisibleInc.Location = new System.Drawing.Point(12, 169);
            this.chkInvisibleInc.Name = "chkInvisibleInc";
            this.chkInvisibleInc.Size = new System.Drawing.Size(133, 16);
            this.chkInvisibleInc.TabIndex = 5;
            this.chkInvisibleInc.Text = "非表示項目を含める";
            this.chkInvisibleInc.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(12, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "検索文字列";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Crimson;
            this.label3.Location = new System.Drawing.Point(329, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "↓↓↓検索結果↓↓↓";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbEndsWith);
            this.groupBox2.Controls.Add(this.rdbFuzzy);
            this.groupBox2.Controls.Add(this.rdbStartsWith);
            this.groupBox2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox2.Location = new System.Drawing.Point(12, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(249, 37);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "検索方法";
            // 
            // rdbEndsWith
            // 
            this.rdbEndsWith.AutoSize = true;
            this.rdbEndsWith.Location = new System.Drawing.Point(162, 14);
            this.rdbEndsWith.Name = "rdbEndsWith";
            this.rdbEndsWith.Size = new System.Drawing.Size(75, 16);
            this.rdbEndsWith.TabIndex = 6;
            this.rdbEndsWith.Text = "後方一致";
            this.rdbEndsWith.UseVisualStyleBackColor = true;
            // 
            // rdbFuzzy
            // 
            this.rdbFuzzy.AutoSize = true;
            this.rdbFuzzy.Location = new System.Drawing.Point(85, 14);
            this.rdbFuzzy.Name = "rdbFuzzy";
            this.rdbFuzzy.Size = new System.Drawing.Size(75, 16);
            this.rdbFuzzy.TabIndex = 6;
            this.rdbFuzzy.Text = "曖昧検索";
            this.rdbFuzzy.UseVisualStyleBackColor = true;
            // 
            // rdbStartsWith
            // 
            this.rdbStartsWith.AutoSize = true;
            this.rdbStartsWith.Checked = true;
            this.rdbStartsWith.Location = new System.Drawing.Point(8, 14);
            this.rdbStartsWith.Name = "rdbStartsWith";
            this.rdbStartsWith.Size = new System.Drawing.Size(75, 16);
            this.rdbStartsWith.TabIndex = 6;
            this.rdbStartsWith.TabStop = true;
            this.rdbStartsWith.Text = "前方一致";
            this.rdbStartsWith.UseVisualStyleBackColor = true;
            // 
            // imgLstTree
            // 
            this.imgLstTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstTree.ImageStream")));
            this.imgLstTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstTree.Images.SetKeyName(0, "folder_close48.png");
            this.imgLstTree.Images.SetKeyName(1, "folder_open48.png");
            this.imgLstTree.Images.SetKeyName(2, "TmplA.png");
            this.imgLstTree.Images.SetKeyName(3, "file48_1.png");
            this.imgLstTree.Images.SetKeyName(4, "ic_id.png");
            this.imgLstTree.Images.SetKeyName(5, "ic_pass.png");
            this.imgLstTree.Images.SetKeyName(6, "ic_date.png");
            this.imgLstTree.Images.SetKeyName(7, "ic_datetime.png");
            this.imgLstTree.Images.SetKeyName(8, "ic_web.png");
            this.imgLstTree.Images.SetKeyName(9, "ic_mail.png");
            this.imgLstTree.Images.SetKeyName(10, "ic_pictures.png");
            this.imgLstTree.Images.SetKeyName(11, "ic_time.png");
            this.imgLstTree.Images.SetKeyName(12, "ic_file.png");
            this.imgLstTree.Images.SetKeyName(13, "ic_star.png");
            this.imgLstTree.Images.SetKeyName(14, "ic_iconnone.png");
            this.imgLstTree.Images.SetKeyName(15, "ic_text.png");
            this.imgLstTree.Images.SetKeyName(16, "ic_txtmline.png");
            // 
            // CFrmSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(793, 578);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkInvisibleInc);
            this.Controls.Add(this.lsvResult);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearchString);
            this.Name = "CFrmSearch";
            this.ShowIcon = false;
            this.Text = "項目検索";
            this.Load += new System.EventHandler(this.CFrmSearch_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtSearchString;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkFile;
        private System.Windows.Forms.CheckBox chkMail;
        private System.Windows.Forms.CheckBox chkURL;
        private System.Windows.Forms.CheckBox chkTextMulti;
        private System.Windows.Forms.CheckBox chkText;
        private System.Windows.Forms.CheckBox chkPass;
        private System.Windows.Forms.CheckBox chkID;
        private System.Windows.Forms.ListView lsvResult;
        private System.Windows.Forms.CheckBox chkInvisibleInc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ImageList imgLstTree;
        private System.Windows.Forms.RadioButton rdbEndsWith;
        private System.Windows.Forms.RadioButton rdbFuzzy;
        private System.Windows.Forms.RadioButton rdbStartsWith;
        private System.Windows.Forms.ColumnHeader columnHeader5;
    }
}

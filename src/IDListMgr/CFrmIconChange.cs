/*
 * Modal picker that assigns one of the extra icons from a supplied ImageList to a CIDData item, or
 * resets it to the default item icon. Only images whose key contains CPicMgr.PIC_ICON_OTHER_HEAD
 * are listed, labelled with that marker removed. The chosen name is written straight into the
 * passed CIDData through SetIconFileName. m_bError is set when Select is pressed with nothing
 * chosen, and FormClosing then cancels the close until the user picks again or cancels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    public class CFrmIconChange : Form
    {
        private CIDData m_IDDataSelected;
        private ImageList m_imgIconOther;
        private bool m_bError;

        private IContainer components;
        private Button btnCancel;
        private ListView lsvIconOther;
        private Label label1;
        private Button btnSelect;
        private Button btnSetNormal;

        #region フォームコンストラクタ
        public CFrmIconChange(CIDData IDDataSelected, ImageList imgIconOther)
        {
            // ユーザー コントロールのためにデザイナ サポートが必要です。
            InitializeComponent();

            m_IDDataSelected = IDDataSelected;
            m_imgIconOther = imgIconOther;
        }
        #endregion
        #region フォームロード
        /// <summary>
        /// Each item keeps its own index into the ImageList, so i must advance for every image,
        /// whether listed or not.
        /// </summary>
        private void CFrmIconChange_Load(object sender, EventArgs e)
        {
            lsvIconOther.LargeImageList = m_imgIconOther;
            lsvIconOther.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;

            int i = 0;
            foreach (object obj in m_imgIconOther.Images)
            {
                if (m_imgIconOther.Images.Keys[i].IndexOf(CPicMgr.PIC_ICON_OTHER_HEAD) != -1)
                {
                    lsvIconOther.Items.Add(m_imgIconOther.Images.Keys[i].Replace(CPicMgr.PIC_ICON_OTHER_HEAD, ""), i);
                }
                i++;
            }
        }
        #endregion

        #region 選択キャンセル
        /// <summary>
        /// Clears m_bError so that closing through the Cancel button is not blocked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_bError = false;
        }
        #endregion
        #region 選択
        /// <summary>
        /// btnSelect has a DialogResult of OK, so the form tries to close after this; FormClosing
        /// blocks the close when SelectedIcon found no selection.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectedIcon();
        }
        #endregion
        #region 選択インデックス変更
        private void lsvIconOther_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_bError = false;   // 選び直したら閉じられる
        }
        #endregion
        #region ダブルクリック
        private void lsvIconOther_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SelectedIcon())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        #endregion
        #region アイコン選択ファンクション
        /// <summary>
        /// Returns true after writing the selected item's text as the icon file name. With nothing
        /// selected it shows an error, sets m_bError and returns false.
        /// </summary>
        private bool SelectedIcon()
        {
            bool bSelected = false;

            ListView.SelectedListViewItemCollection SelItems = lsvIconOther.SelectedItems;
            if (SelItems != null && SelItems.Count > 0)
            {
                string strFile = SelItems[0].Text;
                strFile = strFile.Replace(CPicMgr.PIC_ICON_OTHER_HEAD, "");
                m_IDDataSelected.SetIconFileName(strFile);
                bSelected = true;
            }
            else
            {
                MessageBox.Show(IDListMgr.Properties.Resources.Msg_Error_Icon_Select_None, IDListMgr.Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bError = true;
                bSelected = false;
            }
            return bSelected;
        }
        #endregion
        #region クローズイベントで編集フラグをチェック
        private void CFrmIconChange_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = m_bError;
        }
        #endregion
        #region 標準アイコン選択クリック
        /// <summary>
        /// Writes CTmplItem.ICON_FILE_NAME_DEF_ITEM into the item and closes the form with OK.
        /// </summary>
        private void btnSetNormal_Click(object sender, EventArgs e)
        {
            m_IDDataSelected.SetIconFileName(CTmplItem.ICON_FILE_NAME_DEF_ITEM);
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region 後始末
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region フォームデザイナ
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CFrmIconChange));
            this.btnCancel = new Button();
            this.lsvIconOther = new ListView();
            this.label1 = new Label();
            this.btnSelect = new Button();
            this.btnSetNormal = new Button();
            this.SuspendLayout();
            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // lsvIconOther
            resources.ApplyResources(this.lsvIconOther, "lsvIconOther");
            this.lsvIconOther.MultiSelect = false;
            this.lsvIconOther.Name = "lsvIconOther";
            this.lsvIconOther.UseCompatibleStateImageBehavior = false;
            this.lsvIconOther.SelectedIndexChanged += new EventHandler(this.lsvIconOther_SelectedIndexChanged);
            this.lsvIconOther.MouseDoubleClick += new MouseEventHandler(this.lsvIconOther_MouseDoubleClick);
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // btnSelect
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.DialogResult = DialogResult.OK;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // btnSetNormal
            resources.ApplyResources(this.btnSetNormal, "btnSetNormal");
            this.btnSetNormal.DialogResult = DialogResult.Cancel;
            this.btnSetNormal.Name = "btnSetNormal";
            this.btnSetNormal.UseVisualStyleBackColor = true;
            this.btnSetNormal.Click += new EventHandler(this.btnSetNormal_Click);
            // CFrmIconChange
            this.AcceptButton = this.btnSelect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lsvIconOther);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnSetNormal);
            this.Controls.Add(this.btnCancel);
            this.Name = "CFrmIconChange";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.CFrmIconChange_FormClosing);
            this.Load += new EventHandler(this.CFrmIconChange_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

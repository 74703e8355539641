/*
 * Lets the user look after the items of template types: a tree of template data on the left and a
 * four-column list of the selected type's items on the right. The tree is built once on Load by
 * walking the template item manager from the top level downward. Clicking a node with data copies
 * that type's items into a working list, and the list view is redrawn from it. The add, edit and
 * delete buttons change the selected type through its own methods and then change the list view
 * rows in place, without a full redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IDListMgr
{
    public class CFrmTmplItemTypeList : Form
    {
        /// <summary>
        /// Shared application data, from which the template manager, icon manager and item-type
        /// lookups are reached; only the second constructor sets it.
        /// </summary>
        private ClsGen.CAppDataAll m_AppDataAll = null;
        /// <summary>
        /// Source of the template data hierarchy, queried by parent id while the tree is built.
        /// </summary>
        private ClsGen.CTmplDataCore m_TmplItemMgr = null;
        private TreeNode m_tvNodeSelected = null;
        /// <summary>
        /// Type whose items are listed and changed by the buttons; it stays null until a node that
        /// has a Tag is clicked.
        /// </summary>
        private ClsGen.CTmplData m_TmplDataSelected = null;
        /// <summary>
        /// Working copy of the selected type's items, which the list view is drawn from; it is
        /// refilled on each node click, and add appends to it so it matches the rows shown.
        /// </summary>
        private List<ClsGen.CTmplItem> m_lstTmplItemTemp = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvTmplType;
        private System.Windows.Forms.ListView lsvDataItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btnItemDel;
        private System.Windows.Forms.Button btnItemEdit;
        private System.Windows.Forms.Button btnItemAdd;
        private System.Windows.Forms.ImageList imgLstTree;
        private System.Windows.Forms.ImageList imgLstItem;

        /// <summary>
        /// Builds the controls only, and every manager and state field stays null.
        /// </summary>
        public CFrmTmplItemTypeList()
        {
            InitializeComponent();
        }

        //-------------

        public CFrmTmplItemTypeList(ClsGen.CAppDataAll AppDataAll)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
            // The item manager is fetched once here, so the tree shows whatever that manager holds
            // when the form loads.
            m_TmplItemMgr = m_AppDataAll.GetTmplMgr().getTmplItemMgr();
            m_lstTmplItemTemp = new List<ClsGen.CTmplItem>();
        }

        //-------------
        //----- TmplItem -----
        //-------------

        private void btnItemAdd_Click(object sender, EventArgs e)
        {
            // Add needs a target type, and until a node with data has been clicked there is none,
            // so a warning is shown and nothing is added.
            if (m_TmplDataSelected == null)
            {   // 追加先の種別がまだ選ばれていない
                MessageBox.Show(IDListMgr.Properties.Resources.Msg_Node_Select_None, IDListMgr.Properties.Resources.Title_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CFrmTmplItemTypeAdd frm = new CFrmTmplItemTypeAdd(m_AppDataAll);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Runs only on OK; on cancel the dialog is disposed and neither the data nor the
                // list changes.
                ClsGen.CTmplItem TmplItem = frm.GetTmplItemSelected();

                //list更新
                m_TmplDataSelected.AddItem(TmplItem);
                // The item goes to the type, to the working list and to the list view, so a later
                // redraw from the working list still shows it.
                m_lstTmplItemTemp.Add(TmplItem);
                AddTmplItemToListView(m_TmplDataSelected, TmplItem);
            }
            frm.Dispose();
        }

        //-------------

        private void btnItemEdit_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with no row selected, edit does
            // nothing.
            ListViewItem lvItem = this.lsvDataItem.SelectedItems.Count > 0 ? this.lsvDataItem.SelectedItems[0] : null;

            if (lvItem != null)
            {
                ClsGen.CTmplItem TmplItem = (ClsGen.CTmplItem)lvItem.Tag;
                // The dialog is given the row's own item object, and after OK each column is
                // reread from that object.
                CFrmTmplItemTypeAdd frm = new CFrmTmplItemTypeAdd(m_AppDataAll, TmplItem);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //lsv更新
                    lvItem.Text = TmplItem.getName();
                    // SubItems[1] to [3] are the data, category and type-name columns, in the
                    // order AddTmplItemToListView adds them.
                    lvItem.SubItems[1].Text = TmplItem.getData();
                    string strCatName = IDListMgr.Properties.Resources.Title_Cat_None;
                    // The category is the parent of the currently selected type, not a value
                    // stored on the item, with the no-category text when there is no parent.
                    ClsGen.CTmplData TmplDataParent = m_TmplDataSelected.getParent();
                    if (TmplDataParent != null)
                    {
                        strCatName = TmplDataParent.getName();
                    }
                    lvItem.SubItems[2].Text = strCatName;

                    ClsGen.CTmplItemTypeInsert TmplItemTypeInsert = m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsert(TmplItem.getItemType());
                    lvItem.SubItems[3].Text = TmplItemTypeInsert.getName();
                }
                frm.Dispose();
            }
        }

        //-------------

        private void btnItemDel_Click(object sender, EventArgs e)
        {
            ListViewItem lvItem = this.lsvDataItem.SelectedItems.Count > 0 ? this.lsvDataItem.SelectedItems[0] : null;

            if (lvItem != null)
            {
                ClsGen.CTmplItem TmplItem = (ClsGen.CTmplItem)lvItem.Tag;

                // Removal is by the item's id on the currently selected type; then only the row is
                // taken out of the view.
                m_TmplDataSelected.RemoveItem(TmplItem.getID());

                this.lsvDataItem.Items.Remove(lvItem);
            }
        }

        //-------------
        //----- TreeView -----
        //-------------

        private void CFrmTmplItemTypeList_Load(object sender, EventArgs e)
        {
            //ツリーアイコン取得とリストビューアイテムイメージリスト設定
            m_AppDataAll.GetPicMgr().AddIconBrowseToImageList(this.imgLstItem);
            // The tree shares imgLstItem and has to have it before SetTmplItemToTreeView runs,
            // because node icons are looked up by key in the tree's ImageList.
            this.tvTmplType.ImageList = this.imgLstItem;
            // Nodes with no ImageKey, such as folders, use the list's first image, and its second
            // image when selected.
            this.tvTmplType.ImageIndex = 0;
            this.tvTmplType.SelectedImageIndex = 1;
            this.tvTmplType.ItemHeight = 18;
            this.tvTmplType.Font = new System.Drawing.Font("MS UI Gothic", 12f);

            SetTmplItemToTreeView();
            this.lsvDataItem.SmallImageList = this.imgLstItem;
            this.tvTmplType.ExpandAll();
        }

        //-------------

        private void SetTmplItemToTreeView()
        {
            //! ツリーラベルアイコン設定
            // ルートノード
            TreeNode tNodeRoot = new TreeNode("Root");
            // The Root node has no Tag, so clicking it neither selects a type nor redraws the
            // list.
            tNodeRoot.ImageKey = "ic_star.png";
            tNodeRoot.SelectedImageKey = "ic_star.png";
            this.tvTmplType.Nodes.Add(tNodeRoot);

            AddTmplDataChildsToTreeView(tNodeRoot, null);
            this.tvTmplType.TopNode.Expand();
        }

        //-------------

        private void AddTmplDataChildsToTreeView(TreeNode tNodeParent, ClsGen.CTmplData TmplDataParent)
        {
            // When there is no parent data (the Root call), -1 is passed to the manager as the
            // parent id.
            long lParentID = -1;
            if (TmplDataParent != null)
            {
                lParentID = TmplDataParent.getID();
            }

            List<ClsGen.CTmplData> lstTmplData = m_TmplItemMgr.GetTmplDataListCurrent(lParentID);
            // Children are added depth-first: each node is attached and then filled at once by the
            // recursive call, for folders and non-folders alike.
            foreach (ClsGen.CTmplData TmplData in lstTmplData)
            {
                TreeNode tNode = new TreeNode(TmplData.getName());
                tNode.Tag = TmplData;

                // Folder nodes get no icon key, so they show the tree's default images set in
                // Load.
                if (TmplData.isFolder() == true)
                {
                    tNodeParent.Nodes.Add(tNode);
                }
                else
                {
                    // An icon number is turned into an image key; a key that is not in the tree's
                    // image list becomes ic_iconnone.png, so a node never points at an image that
                    // does not exist.
                    string strIconName = ClsGen.CPicMgr.GetPicKeyNameFromID(TmplData.getIconNo());
                    Image img = this.tvTmplType.ImageList.Images[strIconName];
                    if (img == null)
                    {
                        strIconName = "ic_iconnone.png";
                    }

                    tNode.ImageKey = strIconName;
                    tNode.SelectedImageKey = strIconName;

                    tNodeParent.Nodes.Add(tNode);
                }

                //! データ子要素追加
                AddTmplDataChildsToTreeView(tNode, TmplData);
            }
        }

        //-------------

        private void tvTmplType_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any mouse button triggers this, so a right-click also changes the selected type.
            m_tvNodeSelected = e.Node;
            object Tag = e.Node.Tag;
            if (Tag != null)
            {
                m_TmplDataSelected = (ClsGen.CTmplData)Tag;

                // The working list is cleared and refilled from the type, so it holds only the
                // clicked type's items.
                m_lstTmplItemTemp.Clear();
                m_lstTmplItemTemp.AddRange(m_TmplDataSelected.GetTmplItemList());

                AddTmplDataToListView(m_TmplDataSelected);
            }
        }

        //-------------

        private void AddTmplDataToListView(ClsGen.CTmplData TmplData)
        {
            // Clearing first means the rows match the working list exactly, with nothing left from
            // the previous type.
            lsvDataItem.Items.Clear();

            foreach (ClsGen.CTmplItem TmplItem in m_lstTmplItemTemp)
            {
                // 表示方法
                AddTmplItemToListView(TmplData, TmplItem);
            }
        }

        //-------------

        private void AddTmplItemToListView(ClsGen.CTmplData TmplData, ClsGen.CTmplItem TmplItem)
        {
            // The row is created with the item name as text and an image key from its icon number,
            // and it holds the item in Tag for edit and delete.
            ListViewItem lvItem = lsvDataItem.Items.Add(TmplItem.getName(), ClsGen.CPicMgr.GetPicKeyNameFromID(TmplItem.getIconNo()));
            lvItem.Tag = TmplItem;
            //データ
            lvItem.SubItems.Add(TmplItem.getData());
            //カテゴリ
            string strCatName = IDListMgr.Properties.Resources.Title_Cat_None;
            // The category column shows the given type's parent name, or the no-category resource
            // text when the type is top-level.
            ClsGen.CTmplData TmplDataParent = TmplData.getParent();
            if (TmplDataParent != null)
            {
                strCatName = TmplDataParent.getName();
            }
            lvItem.SubItems.Add(strCatName);

            //型名
            ClsGen.CTmplItemTypeInsert TmplItemTypeInsert = m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsert(TmplItem.getItemType());
            // The type column is the name of the insert-type record looked up from the item's type
            // value.
            lvItem.SubItems.Add(TmplItemTypeInsert.getName());
        }

        //-------------

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-------------

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmTmplItemTypeList));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvTmplType = new System.Windows.Forms.TreeView();
            this.lsvDataItem = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnItemDel = new System.Windows.Forms.Button();
            this.btnItemEdit = new System.Windows.Forms.Button();
            this.btnItemAdd = new System.Windows.Forms.Button();
            this.imgLstTree = new System.Windows.Forms.ImageList(this.components);
            this.imgLstItem = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // splitContainer1
            //
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvTmplType);
            this.splitContainer1.Panel2.Controls.Add(this.lsvDataItem);
            //
            // tvTmplType
            //
            resources.ApplyResources(this.tvTmplType, "tvTmplType");
            this.tvTmplType.Name = "tvTmplType";
            this.tvTmplType.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTmplType_NodeMouseClick);
            //
            // lsvDataItem
            //
            this.lsvDataItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4});
            resources.ApplyResources(this.lsvDataItem, "lsvDataItem");
            this.lsvDataItem.FullRowSelect = true;
            this.lsvDataItem.GridLines = true;
            this.lsvDataItem.MultiSelect = false;
            this.lsvDataItem.Name = "lsvDataItem";
            this.lsvDataItem.UseCompatibleStateImageBehavior = false;
            this.lsvDataItem.View = System.Windows.Forms.View.Details;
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
            // columnHeader4
            //
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            //
            // btnClose
            //
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            //
            // btnItemDel
            //
            resources.ApplyResources(this.btnItemDel, "btnItemDel");
            this.btnItemDel.Name = "btnItemDel";
            this.btnItemDel.UseVisualStyleBackColor = true;
            this.btnItemDel.Click += new System.EventHandler(this.btnItemDel_Click);
            //
            // btnItemEdit
            //
            resources.ApplyResources(this.btnItemEdit, "btnItemEdit");
            this.btnItemEdit.Name = "btnItemEdit";
            this.btnItemEdit.UseVisualStyleBackColor = true;
            this.btnItemEdit.Click += new System.EventHandler(this.btnItemEdit_Click);
            //
            // btnItemAdd
            //
            resources.ApplyResources(this.btnItemAdd, "btnItemAdd");
            this.btnItemAdd.Name = "btnItemAdd";
            this.btnItemAdd.UseVisualStyleBackColor = true;
            this.btnItemAdd.Click += new System.EventHandler(this.btnItemAdd_Click);
            //
            // imgLstTree
            //
            this.imgLstTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstTree.ImageStream")));
            this.imgLstTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstTree.Images.SetKeyName(0, "folder_close48.png");
            this.imgLstTree.Images.SetKeyName(1, "folder_open48.png");
            this.imgLstTree.Images.SetKeyName(2, "file48.png");
            this.imgLstTree.Images.SetKeyName(3, "ic_id.png");
            this.imgLstTree.Images.SetKeyName(4, "ic_pass.png");
            this.imgLstTree.Images.SetKeyName(5, "ic_date.png");
            this.imgLstTree.Images.SetKeyName(6, "ic_datetime.png");
            this.imgLstTree.Images.SetKeyName(7, "ic_web.png");
            this.imgLstTree.Images.SetKeyName(8, "ic_mail.png");
            this.imgLstTree.Images.SetKeyName(9, "ic_pictures.png");
            this.imgLstTree.Images.SetKeyName(10, "ic_time.png");
            this.imgLstTree.Images.SetKeyName(11, "ic_file.png");
            this.imgLstTree.Images.SetKeyName(12, "ic_star.png");
            this.imgLstTree.Images.SetKeyName(13, "ic_text.png");
            this.imgLstTree.Images.SetKeyName(14, "ic_txtmline.png");
            //
            // imgLstItem
            //
            this.imgLstItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstItem.ImageStream")));
            this.imgLstItem.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstItem.Images.SetKeyName(0, "folder_close48.png");
            this.imgLstItem.Images.SetKeyName(1, "folder_open48.png");
            this.imgLstItem.Images.SetKeyName(2, "file48.png");
            this.imgLstItem.Images.SetKeyName(3, "TmplA.png");
            this.imgLstItem.Images.SetKeyName(4, "ic_id.png");
            this.imgLstItem.Images.SetKeyName(5, "ic_pass.png");
            this.imgLstItem.Images.SetKeyName(6, "ic_date.png");
            this.imgLstItem.Images.SetKeyName(7, "ic_datetime.png");
            this.imgLstItem.Images.SetKeyName(8, "ic_web.png");
            this.imgLstItem.Images.SetKeyName(9, "ic_mail.png");
            this.imgLstItem.Images.SetKeyName(10, "ic_pictures.png");
            this.imgLstItem.Images.SetKeyName(11, "ic_time.png");
            this.imgLstItem.Images.SetKeyName(12, "ic_file.png");
            this.imgLstItem.Images.SetKeyName(13, "ic_star.png");
            this.imgLstItem.Images.SetKeyName(14, "ic_iconnone.png");
            this.imgLstItem.Images.SetKeyName(15, "clipboard.png");
            this.imgLstItem.Images.SetKeyName(16, "ic_filesearch.png");
            this.imgLstItem.Images.SetKeyName(17, "Del.png");
            this.imgLstItem.Images.SetKeyName(18, "copy.png");
            this.imgLstItem.Images.SetKeyName(19, "ic_star.png");
            this.imgLstItem.Images.SetKeyName(20, "TmplB.png");
            this.imgLstItem.Images.SetKeyName(21, "ic_text.png");
            this.imgLstItem.Images.SetKeyName(22, "ic_txtmline.png");
            //
            // CFrmTmplItemTypeList
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnItemAdd);
            this.Controls.Add(this.btnItemEdit);
            this.Controls.Add(this.btnItemDel);
            this.Controls.Add(this.btnClose);
            this.Name = "CFrmTmplItemTypeList";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CFrmTmplItemTypeList_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}

/*
 * Shows template data as a tree of folders and templates, with the items of the selected template
 * in a four-column list. It lets the user add, rename and delete folders and templates, and add,
 * delete and reorder the items of a template. One template can be marked as the default by a
 * checkbox whose ID is stored under "DefTmplID" through CFuncGen. At load the tree is built
 * recursively from the template manager; selection events then keep m_TmplDataSelected,
 * m_tvNodeSelected and the item list in step, and the edit actions read those fields. In select
 * mode, the Select button or a double click on a template returns it through GetTmplDataSelected
 * with DialogResult.OK, and all template data is saved when the form closes.
 */
namespace IDListMgr
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using IDListMgr.ClsGen;
    using IDListMgr.Properties;

    public class CFrmTmplDataList : Form
    {
        private CAppDataAll m_AppDataAll;
        private CTmplDataCore m_TmplDataMgr;
        private CTmplDataCore m_TmplItemMgr;
        private CPicMgr m_PicMgr;
        /// <summary>
        /// Node most recently selected (set by AfterSelect and by a left click); the delete menu
        /// handlers act on it.
        /// </summary>
        private TreeNode m_tvNodeSelected;
        /// <summary>
        /// Template whose items fill lvTmplItem. Clicking the Tag-less Root node leaves it
        /// unchanged, so the item buttons keep working on the last template.
        /// </summary>
        private CTmplData m_TmplDataSelected;
        private bool m_bChange;
        /// <summary>
        /// Read by FormClosing: while false, the close is cancelled.
        /// </summary>
        private bool m_bOK;
        private bool m_bModeSelect;
        /// <summary>
        /// Running counter for ReSetTmplItemSortNo; it is reset to 0 after each pass, so every pass
        /// starts again at 10.
        /// </summary>
        private int m_iReSetTmplItemSortNo;
        private IContainer components;
        private Button btnClose;
        private SplitContainer splitContainer1;
        private TreeView tvTmplData;
        private Button btnSelect;
        private Panel panelTmplData;
        private Button btnItemAdd;
        private ListView lvTmplItem;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ImageList imgLstTree;
        private ContextMenuStrip contMnuStripTmplData;
        private ToolStripMenuItem mnuCatAdd;
        private ToolStripMenuItem mnuCatMod;
        private ToolStripMenuItem mnuCatDel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuItemTmplDataAdd;
        private ToolStripMenuItem mnuItemTmplDataMod;
        private ToolStripMenuItem mnuItemTmplDataDel;
        private Button btnTmplItemSort;
        private Button btnTmplItemDel;
        private Label label1;

        /// <summary>
        /// Only builds the controls; the manager fields stay null.
        /// </summary>
        public CFrmTmplDataList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens in plain edit mode with the Select button hidden; m_bModeSelect stays false, so
        /// Load also keeps the button hidden.
        /// </summary>
        public CFrmTmplDataList(CAppDataAll AppDataAll)
        {
            this.InitializeComponent();
            this.m_AppDataAll = AppDataAll;
            this.m_TmplDataMgr = this.m_AppDataAll.GetTmplMgr().getTmplDataMgr();
            this.m_TmplItemMgr = this.m_AppDataAll.GetTmplMgr().getTmplItemMgr();
            this.m_PicMgr = this.m_AppDataAll.GetPicMgr();
            this.btnSelect.Visible = false;
        }

        public CFrmTmplDataList(CAppDataAll AppDataAll, bool bModeSelect)
        {
            this.InitializeComponent();
            this.m_AppDataAll = AppDataAll;
            this.m_TmplDataMgr = this.m_AppDataAll.GetTmplMgr().getTmplDataMgr();
            this.m_TmplItemMgr = this.m_AppDataAll.GetTmplMgr().getTmplItemMgr();
            this.m_PicMgr = this.m_AppDataAll.GetPicMgr();
            this.m_bModeSelect = bModeSelect;
        }

        /// <summary>
        /// Loading the tree can check the default template, and checking selects that node through
        /// AfterCheck, so m_TmplDataSelected may already be set when the button states below are
        /// chosen.
        /// </summary>
        private void CFrmTmplDataList_Load(object sender, EventArgs e)
        {
            this.m_AppDataAll.GetPicMgr().AddIconBrowseToImageList(this.imgLstTree);
            this.tvTmplData.ImageList = this.imgLstTree;
            // Default images for nodes that set no index of their own; AddTmplDataChildsToTreeView
            // overrides them per node.
            this.tvTmplData.ImageIndex = 0;
            this.tvTmplData.SelectedImageIndex = 1;
            this.tvTmplData.ItemHeight = 18;
            this.tvTmplData.Font = new Font("MS UI Gothic", 12f);
            this.lvTmplItem.SmallImageList = this.imgLstTree;
            this.SetTmplDataToTreeView();
            this.tvTmplData.Select();
            if (this.m_bModeSelect)
            {
                this.btnSelect.Visible = true;
            }
            else
            {
                this.btnSelect.Visible = false;
            }
            // Item buttons are enabled only for a user template: not null, not a system set, not a
            // folder, not named "Root".
            if ((((this.m_TmplDataSelected == null || CTmplMgr.isSystemTmplDataSet(this.m_TmplDataSelected)) || this.m_TmplDataSelected.isFolder()) || this.m_TmplDataSelected.getName().Equals("Root")))
            {
                this.btnItemAdd.Enabled = false;
                this.btnTmplItemDel.Enabled = false;
                this.btnTmplItemSort.Enabled = false;
            }
            else
            {
                this.btnItemAdd.Enabled = true;
                this.btnTmplItemDel.Enabled = true;
                this.btnTmplItemSort.Enabled = true;
            }
        }

        private void mnuXMLReadFromIDManager_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Root is a plain node with no Tag; every handler treats a null Tag as Root.
        /// </summary>
        private void SetTmplDataToTreeView()
        {
            TreeNode tvNodeParent = new TreeNode("Root") {
                ImageKey = "ic_star.png",
                SelectedImageKey = "ic_star.png"
            };
            this.tvTmplData.Nodes.Add(tvNodeParent);
            this.AddTmplDataChildsToTreeView(tvNodeParent, null);
            this.HideCheckBox(this.tvTmplData, tvNodeParent);
            this.tvTmplData.ExpandAll();
        }

        /// <summary>
        /// Walks the manager depth-first. A null parent maps to ID -1, which fetches the top-level
        /// entries, and each entry's own children are then added under its node.
        /// </summary>
        private void AddTmplDataChildsToTreeView(TreeNode tvNodeParent, CTmplData TmplDataParent)
        {
            long IDParent = -1L;
            if (TmplDataParent != null)
            {
                IDParent = TmplDataParent.getID();
            }
            foreach (CTmplData data in this.m_TmplDataMgr.GetTmplDataListCurrent(IDParent))
            {
                TreeNode node = new TreeNode(data.getName());
                node.Tag = data;
                tvNodeParent.Nodes.Add(node);
                // Setting Checked raises BeforeCheck and AfterCheck with Action Unknown, so the
                // stored default is not rewritten, but AfterCheck selects this node.
                if (data.getID() == CFuncGen.GetRegDataLong("DefTmplID"))
                {
                    node.Checked = true;
                }
                // Folders get the folder images and no checkbox, so only templates can become the
                // default.
                if (data.isFolder())
                {
                    this.HideCheckBox(this.tvTmplData, node);
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 1;
                }
                else
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
                this.AddTmplDataChildsToTreeView(node, data);
            }
        }

        /// <summary>
        /// Closes only for a real template. A folder or an empty selection leaves m_bOK false, so
        /// the form stays open.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tvTmplData.SelectedNode;
            if (selectedNode != null)
            {
                CTmplData tag = (CTmplData) selectedNode.Tag;
                if ((tag != null) && !tag.isFolder())
                {
                    this.m_TmplDataSelected = tag;
                    this.m_bOK = true;
                    base.DialogResult = DialogResult.OK;     // テンプレートを選んだときだけ閉じる
                }
                else
                {
                    this.m_bOK = false;
                }
            }
            else
            {
                this.m_bOK = false;
            }
        }

        public CTmplData GetTmplDataSelected()
        {
            return this.m_TmplDataSelected;
        }

        /// <summary>
        /// Rebuilds the list from scratch, one row per item in list order. The columns are name
        /// (with an icon looked up from the item's icon number), data, type name and maximum
        /// length.
        /// </summary>
        private void SetTmplItemToItemView(CTmplData TmplData)
        {
            this.lvTmplItem.Items.Clear();
            foreach (CTmplItem item in TmplData.GetTmplItemList())
            {
                ListViewItem listViewItem = this.lvTmplItem.Items.Add(item.getName(), CPicMgr.GetPicKeyNameFromID(item.getIconNo()));
                listViewItem.Tag = item;
                listViewItem.SubItems.Add(item.getData());
                CTmplItemTypeInsert tmplItemTypeInsert = this.m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsert(item.getItemType());
                listViewItem.SubItems.Add(tmplItemTypeInsert.getName());
                // A length of 0 or less shows Title_Ignore instead of a number, so 32 shows "32"
                // and 0 shows the ignore text.
                if (item.getMaxLength() > 0)
                {
                    listViewItem.SubItems.Add(item.getMaxLength().ToString());
                }
                else
                {
                    listViewItem.SubItems.Add(Resources.Title_Ignore);
                }
            }
        }

        /// <summary>
        /// The item is added to the template by the CFrmTmplCtrlAdd dialog. On OK this form only
        /// redraws the list.
        /// </summary>
        private void btnItemAdd_Click(object sender, EventArgs e)
        {
            CTmplData tag = this.m_TmplDataSelected;     // 一覧に出ているテンプレート（Root を選んでも変わらない）
            CFrmTmplCtrlAdd add = new CFrmTmplCtrlAdd(this.m_AppDataAll, tag);
            if (add.ShowDialog() == DialogResult.OK)
            {
                this.SetTmplItemToItemView(tag);
                this.m_bChange = true;
            }
        }

        /// <summary>
        /// A left click refreshes the selection and item buttons. A right click also selects the
        /// node, which raises AfterSelect and updates m_TmplDataSelected, and then prepares and
        /// shows the context menu.
        /// </summary>
        private void tvTmplData_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.m_bChange = false;
                this.m_tvNodeSelected = e.Node;
                object tag = e.Node.Tag;
                if (tag != null)
                {
                    this.m_TmplDataSelected = (CTmplData) tag;
                    this.SetTmplItemToItemView(this.m_TmplDataSelected);
                    if (this.m_TmplDataSelected.isFolder())
                    {
                        this.btnSelect.Enabled = false;
                    }
                    else
                    {
                        this.btnSelect.Enabled = true;
                    }
                    // Same rule as in Load, checked again for the clicked template.
                    if (((CTmplMgr.isSystemTmplDataSet(this.m_TmplDataSelected) || this.m_TmplDataSelected.isFolder()) || this.m_TmplDataSelected.getName().Equals("Root")))
                    {
                        this.btnItemAdd.Enabled = false;
                        this.btnTmplItemDel.Enabled = false;
                        this.btnTmplItemSort.Enabled = false;
                    }
                    else
                    {
                        this.btnItemAdd.Enabled = true;
                        this.btnTmplItemDel.Enabled = true;
                        this.btnTmplItemSort.Enabled = true;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.tvTmplData.SelectedNode = e.Node;
                CTmplData TmplData = (CTmplData) e.Node.Tag;
                if (TmplData != null)
                {
                    // A folder allows folder rename and delete and adding a template into it. A
                    // template allows only its own rename and delete.
                    if (TmplData.isFolder())
                    {
                        this.mnuCatAdd.Enabled = false;
                        this.mnuCatMod.Enabled = true;
                        this.mnuCatDel.Enabled = true;
                        this.mnuItemTmplDataAdd.Enabled = true;
                        this.mnuItemTmplDataMod.Enabled = false;
                        this.mnuItemTmplDataDel.Enabled = false;
                        this.btnItemAdd.Enabled = false;
                        this.btnTmplItemDel.Enabled = false;
                        this.btnTmplItemSort.Enabled = false;
                    }
                    else
                    {
                        this.mnuCatAdd.Enabled = false;
                        this.mnuCatMod.Enabled = false;
                        this.mnuCatDel.Enabled = false;
                        this.mnuItemTmplDataAdd.Enabled = false;
                        this.mnuItemTmplDataMod.Enabled = true;
                        this.mnuItemTmplDataDel.Enabled = true;
                        this.btnItemAdd.Enabled = true;
                        this.btnTmplItemDel.Enabled = true;
                        this.btnTmplItemSort.Enabled = true;
                    }
                    // For a system template set the menu is not shown at all, and the item buttons
                    // are disabled.
                    if (CTmplMgr.isSystemTmplDataSet(TmplData))
                    {
                        this.btnItemAdd.Enabled = false;
                        this.btnTmplItemDel.Enabled = false;
                        this.btnTmplItemSort.Enabled = false;
                    }
                    else
                    {
                        // e.Location is in tree coordinates but is converted through the tree's
                        // grandparent, splitContainer1.
                        this.contMnuStripTmplData.Show(this.tvTmplData.Parent.Parent.PointToScreen(e.Location));
                    }
                }
                else if (this.m_tvNodeSelected.Text.CompareTo("Root") == 0)
                {
                    this.mnuCatAdd.Enabled = true;
                    this.mnuCatMod.Enabled = false;
                    this.mnuCatDel.Enabled = false;
                    this.mnuItemTmplDataAdd.Enabled = false;
                    this.mnuItemTmplDataMod.Enabled = false;
                    this.mnuItemTmplDataDel.Enabled = false;
                    this.contMnuStripTmplData.Show(this.tvTmplData.Parent.Parent.PointToScreen(e.Location));
                    this.btnItemAdd.Enabled = false;
                    this.btnTmplItemDel.Enabled = false;
                    this.btnTmplItemSort.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The handler is attached to this form's own FormClosing, so the sender is this instance.
        /// When its runtime type is exactly CFrmTmplDataList, m_bOK is set true and the close goes
        /// ahead.
        /// </summary>
        private void CFrmTmplDataList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sender.GetType() == typeof(CFrmTmplDataList))
            {
                this.m_bOK = true;
            }
            e.Cancel = !this.m_bOK;
        }

        /// <summary>
        /// btnClose has DialogResult.Cancel, so this click closes the dialog with Cancel; m_bOK
        /// lets FormClosing accept it.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.m_bOK = true;
        }

        /// <summary>
        /// Only active in select mode. The cursor is mapped to tree coordinates to find the node
        /// under it, and the form closes only for a template.
        /// </summary>
        private void tvTmplData_DoubleClick(object sender, EventArgs e)
        {
            if (this.m_bModeSelect)
            {
                Point point = this.tvTmplData.PointToClient(Cursor.Position);
                TreeNode nodeAt = this.tvTmplData.GetNodeAt(point.X, point.Y);
                if (nodeAt != null)
                {
                    CTmplData tag = (CTmplData) nodeAt.Tag;
                    if ((tag != null) && !tag.isFolder())
                    {
                        this.m_TmplDataSelected = tag;
                        this.m_bOK = true;
                        base.DialogResult = DialogResult.OK;
                        base.Close();
                    }
                    else
                    {
                        this.m_bOK = false;
                    }
                }
                else
                {
                    this.m_bOK = false;
                }
            }
        }

        /// <summary>
        /// Sends CWinApi.SendMessage to the tree's native handle with an item struct that carries
        /// the node's handle and a zero state. It is used only on Root and folder nodes, never on
        /// templates.
        /// </summary>
        private void HideCheckBox(TreeView tvw, TreeNode tvNode)
        {
            CWinApi.TVITEM tvitem = new CWinApi.TVITEM {
                hItem = tvNode.Handle,
                mask = 8,
                stateMask = 0xf000,
                state = 0
            };
            CWinApi.SendMessage(tvw.Handle, 0x113f, IntPtr.Zero, ref tvitem);
        }

        /// <summary>
        /// Only user actions (Action not Unknown) write the default ID, so checks set while loading
        /// or clearing do not overwrite it.
        /// </summary>
        private void tvTmplData_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CTmplData tag = (CTmplData) e.Node.Tag;
            if (e.Action != TreeViewAction.Unknown)
            {
                CFuncGen.WriteRegDataLong("DefTmplID", e.Node.Checked ? tag.getID() : 0);     // 外したら既定なし
            }
            if (e.Node.Checked)
            {
                this.tvTmplData.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// For a user check, unchecks every node two levels below Root except the one changing.
        /// These programmatic unchecks come back with Action Unknown, so they neither recurse nor
        /// write the default. Nodes one level below Root, or deeper than two levels, are not
        /// touched.
        /// </summary>
        private void tvTmplData_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                foreach (TreeNode node in this.tvTmplData.Nodes[0].Nodes)
                {
                    if (!node.Equals(e.Node))
                    {
                        foreach (TreeNode node2 in node.Nodes)
                        {
                            if (!node2.Equals(e.Node))      // チェックを変えているテンプレート自身は除く
                            {
                                node2.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps m_tvNodeSelected, m_TmplDataSelected and the item list in step with the selection.
        /// Root, which has no Tag, updates only m_tvNodeSelected.
        /// </summary>
        private void tvTmplData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.m_bChange = false;
            this.m_tvNodeSelected = e.Node;
            CTmplData tag = (CTmplData) e.Node.Tag;
            if (tag != null)
            {
                this.m_TmplDataSelected = tag;
                this.SetTmplItemToItemView(this.m_TmplDataSelected);
                if (this.m_TmplDataSelected.isFolder())
                {
                    this.btnSelect.Enabled = false;
                }
                else
                {
                    this.btnSelect.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The menu item is enabled only on Root, whose Tag is null, so the new folder gets a null
        /// parent.
        /// </summary>
        private void mnuCatAdd_Click(object sender, EventArgs e)
        {
            CFrmTmplDataNameEdit edit = new CFrmTmplDataNameEdit();
            if (edit.ShowDialog() == DialogResult.OK)
            {
                CTmplData tag = (CTmplData) this.tvTmplData.SelectedNode.Tag;
                this.CatAdd(tag, edit.GetCatNameNew());
            }
        }

        /// <summary>
        /// The new folder is registered with the manager first and its fields are set afterwards.
        /// Selecting its node runs AfterSelect, which makes it m_TmplDataSelected, so the check
        /// below then disables the item buttons.
        /// </summary>
        private void CatAdd(CTmplData TmplDataParent, string strtvNodeNameNew)
        {
            CTmplData TmplDataNew = new CTmplData();
            this.m_TmplDataMgr.AddTmplData(TmplDataNew);
            TmplDataNew.setFolder(true);
            TmplDataNew.setName(strtvNodeNameNew);
            TmplDataNew.setParent(TmplDataParent);
            TreeNode node = new TreeNode(strtvNodeNameNew) {
                Tag = TmplDataNew
            };
            node.ImageKey = "folder_close48.png";
            node.SelectedImageKey = "folder_open48.png";
            TreeNode selectedNode = this.tvTmplData.SelectedNode;
            if (selectedNode != null)
            {
                selectedNode.Nodes.Add(node);
                selectedNode.Expand();
                this.tvTmplData.SelectedNode = node;
                this.HideCheckBox(this.tvTmplData, node);
            }
            // If no node was selected, m_TmplDataSelected keeps its earlier value for this check.
            if (((CTmplMgr.isSystemTmplDataSet(this.m_TmplDataSelected) || this.m_TmplDataSelected.isFolder()) || this.m_TmplDataSelected.getName().Equals("Root")))
            {
                this.btnItemAdd.Enabled = false;
                this.btnTmplItemDel.Enabled = false;
                this.btnTmplItemSort.Enabled = false;
            }
            else
            {
                this.btnItemAdd.Enabled = true;
                this.btnTmplItemDel.Enabled = true;
                this.btnTmplItemSort.Enabled = true;
            }
        }

        private void mnuCatMod_Click(object sender, EventArgs e)
        {
            CFrmTmplDataNameEdit edit = new CFrmTmplDataNameEdit();
            CTmplData tag = (CTmplData) this.tvTmplData.SelectedNode.Tag;
            edit.SetCatNameNew(tag.getName());
            if (edit.ShowDialog() == DialogResult.OK)
            {
                tag.setName(edit.GetCatNameNew());
                this.tvTmplData.SelectedNode.Text = tag.getName();
            }
        }

        /// <summary>
        /// Removes the entry by ID from the manager and then its node, with the whole subtree, from
        /// the tree.
        /// </summary>
        private void mnuCatDel_Click(object sender, EventArgs e)
        {
            CTmplData tag = (CTmplData) this.m_tvNodeSelected.Tag;
            this.m_TmplDataMgr.RemoveTmplData(tag.getID());
            this.m_tvNodeSelected.Remove();
        }

        /// <summary>
        /// Enabled only on a folder, so the selected node's Tag is the parent of the new template.
        /// </summary>
        private void mnuItemTmplDataAdd_Click(object sender, EventArgs e)
        {
            CFrmTmplDataNameEdit edit = new CFrmTmplDataNameEdit();
            if (edit.ShowDialog() == DialogResult.OK)
            {
                CTmplData tag = (CTmplData) this.tvTmplData.SelectedNode.Tag;
                CTmplData TmplDataNew = new CTmplData();
                TmplDataNew.setFolder(false);
                TmplDataNew.setParent(tag);
                TmplDataNew.setName(edit.GetCatNameNew());
                this.ItemAdd(TmplDataNew);
            }
        }

        private void mnuItemTmplDataMod_Click(object sender, EventArgs e)
        {
            CFrmTmplDataNameEdit edit = new CFrmTmplDataNameEdit();
            CTmplData tag = (CTmplData) this.tvTmplData.SelectedNode.Tag;
            edit.SetCatNameNew(tag.getName());
            if (edit.ShowDialog() == DialogResult.OK)
            {
                tag.setName(edit.GetCatNameNew());
                this.tvTmplData.SelectedNode.Text = tag.getName();
            }
        }

        private void mnuItemTmplDataDel_Click(object sender, EventArgs e)
        {
            CTmplData tag = (CTmplData) this.m_tvNodeSelected.Tag;
            this.m_TmplDataMgr.RemoveTmplData(tag.getID());
            this.m_tvNodeSelected.Remove();
        }

        /// <summary>
        /// The parent is already set by the caller, so the entry is registered through
        /// AddTmplDataNoParentSet. Setting 0 of "treeviewtype" (the default) nests the node under
        /// the selected folder; any other value adds it at the top level beside Root.
        /// </summary>
        private void ItemAdd(CTmplData TmplDataNew)
        {
            this.m_TmplDataMgr.AddTmplDataNoParentSet(TmplDataNew);
            TreeNode node = new TreeNode(TmplDataNew.getName()) {
                SelectedImageKey = "TmplA.png",
                ImageKey = "TmplA.png",
                Tag = TmplDataNew
            };
            if (CFuncGen.GetRegDataInt("treeviewtype", 0) == 0)
            {
                TreeNode selectedNode = this.tvTmplData.SelectedNode;
                if (selectedNode != null)
                {
                    selectedNode.Nodes.Add(node);
                    selectedNode.Expand();
                    this.tvTmplData.SelectedNode = node;
                }
            }
            else
            {
                this.tvTmplData.Nodes.Add(node);
                this.tvTmplData.SelectedNode = node;
            }
            // The new node is a template, so the item buttons are enabled unconditionally.
            this.btnItemAdd.Enabled = true;
            this.btnTmplItemDel.Enabled = true;
            this.btnTmplItemSort.Enabled = true;
        }

        private void btnTmplItemDel_Click(object sender, EventArgs e)
        {
            // lvTmplItem has MultiSelect off, so at most the first selected row is deleted.
            ListView.SelectedListViewItemCollection selectedItems = this.lvTmplItem.SelectedItems;
            if (selectedItems.Count > 0)
            {
                CTmplItem tag = (CTmplItem) selectedItems[0].Tag;
                this.m_TmplDataSelected.RemoveItem(tag.getID());
                this.SetTmplItemToItemView(this.m_TmplDataSelected);
            }
        }

        private void btnTmplItemSort_Click(object sender, EventArgs e)
        {
            this.ReSetTmplItemSortNo(this.m_TmplDataSelected);     // 一覧に出ているテンプレート（Root を選んでも変わらない）
            CFrmChangeItemPos pos = new CFrmChangeItemPos(this.m_TmplDataSelected, this.m_AppDataAll.GetPicMgr().GetIconOtherImageList());
            if (pos.ShowDialog() == DialogResult.OK)
            {
                this.SetTmplItemToItemView(this.m_TmplDataSelected);
                this.m_bChange = true;
            }
        }

        /// <summary>
        /// Numbers the items 10, 20, 30, and so on in list order (three items give 10, 20, 30)
        /// before CFrmChangeItemPos reorders them.
        /// </summary>
        private void ReSetTmplItemSortNo(CTmplData TmplData)
        {
            foreach (CTmplItem item in TmplData.GetTmplItemList())
            {
                this.m_iReSetTmplItemSortNo += 10;
                item.setSortNo(this.m_iReSetTmplItemSortNo);
            }
            this.m_iReSetTmplItemSortNo = 0;
        }

        /// <summary>
        /// Saves after every close, whatever the dialog result, so edits persist even when the
        /// dialog ends with Cancel.
        /// </summary>
        private void CFrmTmplDataList_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_AppDataAll.GetTmplMgr().SaveTmpl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree has checkboxes enabled, and its check, select, click and double-click events
        /// are wired here. The image list keys the folder, template and item icons by file name,
        /// and btnClose carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CFrmTmplDataList));
            this.splitContainer1 = new SplitContainer();
            this.tvTmplData = new TreeView();
            this.panelTmplData = new Panel();
            this.lvTmplItem = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.btnTmplItemSort = new Button();
            this.btnTmplItemDel = new Button();
            this.btnItemAdd = new Button();
            this.btnClose = new Button();
            this.btnSelect = new Button();
            this.imgLstTree = new ImageList(this.components);
            this.contMnuStripTmplData = new ContextMenuStrip(this.components);
            this.mnuCatAdd = new ToolStripMenuItem();
            this.mnuCatMod = new ToolStripMenuItem();
            this.mnuCatDel = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuItemTmplDataAdd = new ToolStripMenuItem();
            this.mnuItemTmplDataMod = new ToolStripMenuItem();
            this.mnuItemTmplDataDel = new ToolStripMenuItem();
            this.label1 = new Label();
            ((ISupportInitialize) this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelTmplData.SuspendLayout();
            this.contMnuStripTmplData.SuspendLayout();
            base.SuspendLayout();
            // splitContainer1
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvTmplData);
            this.splitContainer1.Panel2.Controls.Add(this.panelTmplData);
            // tvTmplData
            this.tvTmplData.CheckBoxes = true;
            resources.ApplyResources(this.tvTmplData, "tvTmplData");
            this.tvTmplData.Name = "tvTmplData";
            this.tvTmplData.BeforeCheck += new TreeViewCancelEventHandler(this.tvTmplData_BeforeCheck);
            this.tvTmplData.AfterCheck += new TreeViewEventHandler(this.tvTmplData_AfterCheck);
            this.tvTmplData.AfterSelect += new TreeViewEventHandler(this.tvTmplData_AfterSelect);
            this.tvTmplData.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvTmplData_NodeMouseClick);
            this.tvTmplData.DoubleClick += new EventHandler(this.tvTmplData_DoubleClick);
            // panelTmplData
            resources.ApplyResources(this.panelTmplData, "panelTmplData");
            this.panelTmplData.Controls.Add(this.lvTmplItem);
            this.panelTmplData.Controls.Add(this.btnTmplItemSort);
            this.panelTmplData.Controls.Add(this.btnTmplItemDel);
            this.panelTmplData.Controls.Add(this.btnItemAdd);
            this.panelTmplData.Name = "panelTmplData";
            // lvTmplItem
            resources.ApplyResources(this.lvTmplItem, "lvTmplItem");
            this.lvTmplItem.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4
            });
            this.lvTmplItem.FullRowSelect = true;
            this.lvTmplItem.GridLines = true;
            this.lvTmplItem.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvTmplItem.MultiSelect = false;
            this.lvTmplItem.Name = "lvTmplItem";
            this.lvTmplItem.UseCompatibleStateImageBehavior = false;
            this.lvTmplItem.View = View.Details;
            // columnHeader1..4
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // btnTmplItemSort
            resources.ApplyResources(this.btnTmplItemSort, "btnTmplItemSort");
            this.btnTmplItemSort.Name = "btnTmplItemSort";
            this.btnTmplItemSort.UseVisualStyleBackColor = true;
            this.btnTmplItemSort.Click += new EventHandler(this.btnTmplItemSort_Click);
            // btnTmplItemDel
            resources.ApplyResources(this.btnTmplItemDel, "btnTmplItemDel");
            this.btnTmplItemDel.Name = "btnTmplItemDel";
            this.btnTmplItemDel.UseVisualStyleBackColor = true;
            this.btnTmplItemDel.Click += new EventHandler(this.btnTmplItemDel_Click);
            // btnItemAdd
            resources.ApplyResources(this.btnItemAdd, "btnItemAdd");
            this.btnItemAdd.Name = "btnItemAdd";
            this.btnItemAdd.UseVisualStyleBackColor = true;
            this.btnItemAdd.Click += new EventHandler(this.btnItemAdd_Click);
            // btnClose
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // btnSelect
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // imgLstTree
            this.imgLstTree.ImageStream = (ImageListStreamer) resources.GetObject("imgLstTree.ImageStream");
            this.imgLstTree.TransparentColor = Color.Transparent;
            this.imgLstTree.Images.SetKeyName(0, "folder_close48.png");
            this.imgLstTree.Images.SetKeyName(1, "folder_open48.png");
            this.imgLstTree.Images.SetKeyName(2, "TmplA.png");
            this.imgLstTree.Images.SetKeyName(3, "file48.png");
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
            // contMnuStripTmplData
            this.contMnuStripTmplData.Items.AddRange(new ToolStripItem[] {
                this.mnuCatAdd,
                this.mnuCatMod,
                this.mnuCatDel,
                this.toolStripSeparator1,
                this.mnuItemTmplDataAdd,
                this.mnuItemTmplDataMod,
                this.mnuItemTmplDataDel
            });
            this.contMnuStripTmplData.Name = "contMnuStripTmplData";
            resources.ApplyResources(this.contMnuStripTmplData, "contMnuStripTmplData");
            // mnuCatAdd
            this.mnuCatAdd.Name = "mnuCatAdd";
            resources.ApplyResources(this.mnuCatAdd, "mnuCatAdd");
            this.mnuCatAdd.Click += new EventHandler(this.mnuCatAdd_Click);
            // mnuCatMod
            this.mnuCatMod.Name = "mnuCatMod";
            resources.ApplyResources(this.mnuCatMod, "mnuCatMod");
            this.mnuCatMod.Click += new EventHandler(this.mnuCatMod_Click);
            // mnuCatDel
            this.mnuCatDel.Name = "mnuCatDel";
            resources.ApplyResources(this.mnuCatDel, "mnuCatDel");
            this.mnuCatDel.Click += new EventHandler(this.mnuCatDel_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // mnuItemTmplDataAdd
            this.mnuItemTmplDataAdd.Name = "mnuItemTmplDataAdd";
            resources.ApplyResources(this.mnuItemTmplDataAdd, "mnuItemTmplDataAdd");
            this.mnuItemTmplDataAdd.Click += new EventHandler(this.mnuItemTmplDataAdd_Click);
            // mnuItemTmplDataMod
            this.mnuItemTmplDataMod.Name = "mnuItemTmplDataMod";
            resources.ApplyResources(this.mnuItemTmplDataMod, "mnuItemTmplDataMod");
            this.mnuItemTmplDataMod.Click += new EventHandler(this.mnuItemTmplDataMod_Click);
            // mnuItemTmplDataDel
            this.mnuItemTmplDataDel.Name = "mnuItemTmplDataDel";
            resources.ApplyResources(this.mnuItemTmplDataDel, "mnuItemTmplDataDel");
            this.mnuItemTmplDataDel.Click += new EventHandler(this.mnuItemTmplDataDel_Click);
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.FromArgb(255, 255, 192);
            this.label1.Name = "label1";
            // CFrmTmplDataList
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.btnSelect);
            base.Controls.Add(this.btnClose);
            base.Name = "CFrmTmplDataList";
            base.ShowIcon = false;
            base.FormClosing += new FormClosingEventHandler(this.CFrmTmplDataList_FormClosing);
            base.FormClosed += new FormClosedEventHandler(this.CFrmTmplDataList_FormClosed);
            base.Load += new EventHandler(this.CFrmTmplDataList_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelTmplData.ResumeLayout(false);
            this.contMnuStripTmplData.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}

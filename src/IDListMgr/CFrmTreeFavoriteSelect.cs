/*
 * Shows the favorites hierarchy as a tree so the user can pick one entry, and offers a right-click
 * menu to add categories or delete entries. Load builds an 18-pixel icon list and then rebuilds
 * the tree. The rebuild reads an optional sort type from the current user's registry, sorts the
 * favorites and adds nodes recursively, expanding and selecting them as their saved flags say.
 * m_tvNodeSelected, which AfterSelect and the right-click handlers keep up to date, is the node
 * both menu actions work on. After the dialog closes, GetSelectedDTFavorite returns that node's
 * favorite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    public class CFrmTreeFavoriteSelect : Form
    {
        private ClsGen.CAppDataAll m_AppDataAll = null;
        /// <summary>
        /// Favorites manager: the tree is read from it, and the menu actions add to and remove from
        /// it directly.
        /// </summary>
        private ClsGen.CMgrFavorite m_MgrFavorite = null;
        /// <summary>
        /// Last chosen node, updated by AfterSelect, right-click and the menu actions;
        /// GetSelectedDTFavorite returns its Tag.
        /// </summary>
        private TreeNode m_tvNodeSelected = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView tvFavSelect;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ContextMenuStrip contmnuTVFavItem;
        private System.Windows.Forms.ToolStripMenuItem contmnuFavCatAdd2;
        private System.Windows.Forms.ToolStripMenuItem contmnuFavItemDel;

        //-------------

        public CFrmTreeFavoriteSelect(ClsGen.CAppDataAll AppDataAll)
        {
            InitializeComponent();

            m_MgrFavorite = AppDataAll.GetMgrFavorite();
            m_AppDataAll = AppDataAll;
        }

        //-------------

        private void tvFavSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_tvNodeSelected = e.Node;
        }

        //-------------

        private void tvFavSelect_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        //-------------

        private void tvFavSelect_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-click selects the clicked node before any menu opens, so the menu handlers act
            // on the node under the pointer.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ToolStripMenuItem menuFavCatAdd = (ToolStripMenuItem)contmnuTVFavItem.Items["contmnuFavCatAdd2"];
                ToolStripMenuItem menuFavItemDel = (ToolStripMenuItem)contmnuTVFavItem.Items["contmnuFavItemDel"];
                m_tvNodeSelected = e.Node;
                tvFavSelect.SelectedNode = e.Node;
                // Only the Root node has no Tag; favorite nodes always hold a CDTFavorite.
                ClsGen.CDTFavorite objDTFav = (ClsGen.CDTFavorite)e.Node.Tag;
                if (objDTFav != null)
                {
                    // Folders may take a new subcategory and be deleted; plain entries can only be
                    // deleted.
                    if (objDTFav.isFolder() == true)
                    {
                        menuFavCatAdd.Enabled = true;
                        menuFavItemDel.Enabled = true;
                    }
                    else
                    {
                        menuFavCatAdd.Enabled = false;
                        menuFavItemDel.Enabled = true;
                    }
                    this.contmnuTVFavItem.Show(this.tvFavSelect.PointToScreen(e.Location));
                }
                else
                {
                    // A node without data opens the menu only when its text is Root, and there
                    // only adding a category is allowed, so Root cannot be deleted.
                    if (m_tvNodeSelected.Text.CompareTo("Root") == 0)
                    {
                        menuFavCatAdd.Enabled = true;
                        menuFavItemDel.Enabled = false;
                        this.contmnuTVFavItem.Show(this.tvFavSelect.PointToScreen(e.Location));
                    }
                }
            }
        }

        //-------------

        private void tvFavSelect_MouseUp(object sender, MouseEventArgs e)
        {
            // The designer hooks this handler, but a successful tree rebuild unhooks it; it still
            // runs only if the rebuild failed early.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ToolStripMenuItem menuFavCatAdd = (ToolStripMenuItem)contmnuTVFavItem.Items["contmnuFavCatAdd2"];
                ToolStripMenuItem menuFavItemDel = (ToolStripMenuItem)contmnuTVFavItem.Items["contmnuFavItemDel"];
                TreeNode NodeAt = this.tvFavSelect.GetNodeAt(e.Location);
                if (NodeAt != null)
                {
                    // Over a node, only delete is enabled; over empty space both items are
                    // disabled, and the selection is set to the node found there, which may be
                    // null.
                    menuFavCatAdd.Enabled = false;
                    menuFavItemDel.Enabled = true;
                    this.contmnuTVFavItem.Show(this.tvFavSelect.PointToScreen(e.Location));
                }
                else
                {
                    menuFavCatAdd.Enabled = false;
                    menuFavItemDel.Enabled = false;
                    this.contmnuTVFavItem.Show(this.tvFavSelect.PointToScreen(e.Location));
                }
                tvFavSelect.SelectedNode = NodeAt;
            }
        }

        //-------------

        private void contmnuFavCatAdd2_Click(object sender, EventArgs e)
        {
            // お気に入りを「カテゴリ」として新規登録
            string sNodeTitle = Properties.Resources.Title_Cat + m_MgrFavorite.GetDTFavoriteFromIsFolder(true).Count.ToString();
            CDTFavorite DTFavorite = new CDTFavorite();
            // The favorite is registered with the manager first and given its folder flag, name
            // and parent afterwards.
            m_MgrFavorite.AddDTFavorite(DTFavorite);
            DTFavorite.setFolder(true);
            DTFavorite.SetName(sNodeTitle);
            // Under Root the Tag is null, so the new category gets a null parent.
            DTFavorite.setParent((CDTFavorite)m_tvNodeSelected.Tag);

            TreeNode tNode = new TreeNode(sNodeTitle);
            tNode.Tag = DTFavorite;
            tNode.ImageKey = "folder_close48.png";
            tNode.SelectedImageKey = "folder_open48.png";
            m_tvNodeSelected.Nodes.Add(tNode);
            m_tvNodeSelected.Expand();
            // Selecting the new node raises AfterSelect, so m_tvNodeSelected moves to it.
            tvFavSelect.SelectedNode = tNode;
        }

        //-------------

        private void contmnuFavItemDel_Click(object sender, EventArgs e)
        {
            // お気に入りよりDTFavoriteの削除、TreeNodeも子要素を含めて削除
            m_MgrFavorite.RemoveDTFavoriteWithChild((CDTFavorite)m_tvNodeSelected.Tag);
            TreeNode tvNodeParent = m_tvNodeSelected.Parent;
            // TreeNode.Remove drops the whole subtree, matching the manager's removal of the
            // favorite together with its children.
            m_tvNodeSelected.Remove();
            tvFavSelect.SelectedNode = tvNodeParent;    // 削除したノードの親を選ぶ
        }

        //-------------

        private void CFrmTreeFavoriteSelect_Load(object sender, EventArgs e)
        {
            //ツリーアイコン取得
            m_AppDataAll.GetPicMgr().GetIconOtherImageList();
            // The list is built here at 18x18 with 32-bit colour, matching ItemHeight, and it must
            // be attached before the build because node icons are checked by key.
            ImageList tvImageList = new ImageList();
            tvImageList.ImageSize = new Size(18, 18);
            tvImageList.ColorDepth = ColorDepth.Depth32Bit;
            m_AppDataAll.GetPicMgr().AddOtherIcon(tvImageList);
            this.tvFavSelect.ImageList = tvImageList;
            // Nodes that set no key of their own fall back to the folder images.
            this.tvFavSelect.ImageKey = "folder_close48.png";
            this.tvFavSelect.SelectedImageKey = "folder_open48.png";
            this.tvFavSelect.ItemHeight = 18;
            this.tvFavSelect.Font = new System.Drawing.Font("MS UI Gothic", (float)12.0);

            SetDTFavoriteToTreeView();
        }

        //-------------

        public void SetDTFavoriteToTreeView()
        {
            this.SetDTFavoriteToTreeViewTypeTree();
        }

        //-------------

        private void SetDTFavoriteToTreeViewTypeTree()
        {
            this.tvFavSelect.Nodes.Clear();
            try
            {
                RegistryKey regCUser = Registry.CurrentUser;
                // The sort type is optional: if the key is missing, the favorites are not sorted
                // and the build goes ahead.
                RegistryKey regKeyIDListMgr = regCUser.OpenSubKey("Software\\lanvero\\IDListMgr");
                if (regKeyIDListMgr != null)
                {
                    int iSortTypeTree = (int)regKeyIDListMgr.GetValue("SortTypeTree", ClsGen.CSortMgr.SORT_TYPE_NONE);
                    // The manager's favorite list is sorted before any node is created, which sets
                    // the order of siblings in the tree.
                    ClsGen.CSortMgr.SortDTFavorite(m_MgrFavorite.GetDTFavoriteList(), iSortTypeTree);
                    regKeyIDListMgr.Close();
                }
                regCUser.Close();
                this.tvFavSelect.Nodes.Clear();

                //! ツリーラベルアイコン設定
                // ルートノード
                TreeNode tNodeRoot = new TreeNode("Root");
                tNodeRoot.ImageKey = "ic_star.png";
                tNodeRoot.SelectedImageKey = "ic_star.png";
                this.tvFavSelect.Nodes.Add(tNodeRoot);
                //! 子要素ノードを追加
                this.tvFavSelect.SelectedNode = AddDTFavoriteChildsToTreeView(tNodeRoot, null);
                tNodeRoot.Expand();

                if (this.tvFavSelect.SelectedNode == null)
                {
                    this.tvFavSelect.SelectedNode = this.tvFavSelect.TopNode;
                }
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException stops the rebuild after the message, so the handler
                // rehooking below is skipped.
                MessageBox.Show(ex.Message, Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            this.tvFavSelect.AllowDrop = true;
            this.tvFavSelect.NodeMouseClick -= new TreeNodeMouseClickEventHandler(this.tvFavSelect_NodeMouseClick);    // デザイナーと作り直しで重ねない
            this.tvFavSelect.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvFavSelect_NodeMouseClick);
            // After a rebuild, right-clicks are handled only by NodeMouseClick, because MouseUp is
            // detached here and not added again.
            this.tvFavSelect.MouseUp -= new MouseEventHandler(this.tvFavSelect_MouseUp);
        }

        //-------------

        private TreeNode AddDTFavoriteChildsToTreeView(TreeNode tNodeParent, CDTFavorite DTFavoriteParent)
        {
            // The top level under Root is asked for with parent id -1.
            long lParentID = -1;
            if (DTFavoriteParent != null)
            {
                lParentID = DTFavoriteParent.getID();
            }

            CFuncGen.GetRegDataInt("VisibleNoneFlag", 0);
            // If a deeper node is marked selected it wins over its ancestor, and among siblings
            // the last marked one in list order wins. For example, if folder A and its child B are
            // both flagged, B is returned.
            TreeNode tNodeRes = null;    // 選択を覚えたノードが無ければ null
            List<ClsGen.CDTFavorite> lstDTFavorite = m_MgrFavorite.GetDTFavoriteListCurrent(lParentID);
            foreach (ClsGen.CDTFavorite objDTFavorite in lstDTFavorite)
            {
                try
                {
                    string strIconName = "";
                    TreeNode tNode = null;

                    //! ツリー作成
                    //! ノードアイコン
                    if (objDTFavorite.isFolder() == true)
                    {
                        tNode = new TreeNode(objDTFavorite.GetName());
                    }
                    else
                    {
                        tNode = new TreeNode(objDTFavorite.GetIDData().getName());
                        // Only entries get an icon key, made from an Other_ prefix and the entry's
                        // icon file name; folders keep none and so take the folder images below.
                        strIconName = "Other_" + objDTFavorite.GetIDData().GetIconFileName();
                    }
                    tNode.Tag = objDTFavorite;
                    // アイコン存在チェック
                    if (this.tvFavSelect.ImageList.Images[strIconName] == null)
                    {
                        tNode.ImageKey = "folder_close48.png";
                        tNode.SelectedImageKey = "folder_open48.png";
                        // An entry whose icon key is not in the image list is shown with the
                        // generic file48.png image.
                        if (!objDTFavorite.isFolder())
                        {
                            tNode.ImageKey = "file48.png";
                            tNode.SelectedImageKey = "file48.png";
                        }
                    }
                    else
                    {
                        tNode.ImageKey = strIconName;
                        tNode.SelectedImageKey = strIconName;
                    }

                    // ツリーリスト追加
                    tNodeParent.Nodes.Add(tNode);

                    //! データ子要素追加
                    TreeNode tNodeSelctTemp = AddDTFavoriteChildsToTreeView(tNode, objDTFavorite);

                    //! 展開フラグがONの場合は、展開する
                    if (objDTFavorite.isNodeExpand() == true)
                    {
                        // The node is expanded after its children are added, as the favorite's
                        // saved expanded flag says.
                        tNode.Expand();
                    }
                    //! 選択フラグがONの場合は、対象ノードを保存
                    if (tNodeSelctTemp == null)
                    {
                        if (objDTFavorite.isNodeSelected() == true)
                        {
                            tNodeRes = tNode;
                        }
                    }
                    else
                    {
                        tNodeRes = tNodeSelctTemp;
                    }
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // An ArgumentException ends this level and returns null, so selection found at
                    // this level is lost; nodes already added stay in the tree.
                    return null;
                }
            }
            return tNodeRes;
        }

        //-------------

        private void btnSave_Click(object sender, EventArgs e)
        {
        }

        //-------------

        public CDTFavorite GetSelectedDTFavorite()
        {
            // Returns null when Root is the tracked node, because Root has no Tag.
            return (CDTFavorite)m_tvNodeSelected.Tag;
        }

        //-------------

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the context menu, before the base Form
            // is disposed.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmTreeFavoriteSelect));
            this.btnCancel = new System.Windows.Forms.Button();
            this.tvFavSelect = new System.Windows.Forms.TreeView();
            this.btnSave = new System.Windows.Forms.Button();
            this.contmnuTVFavItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contmnuFavCatAdd2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuFavItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuTVFavItem.SuspendLayout();
            this.SuspendLayout();
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // tvFavSelect
            //
            resources.ApplyResources(this.tvFavSelect, "tvFavSelect");
            this.tvFavSelect.Name = "tvFavSelect";
            this.tvFavSelect.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvFavSelect_BeforeSelect);
            this.tvFavSelect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFavSelect_AfterSelect);
            this.tvFavSelect.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvFavSelect_NodeMouseClick);
            this.tvFavSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvFavSelect_MouseUp);
            //
            // btnSave
            //
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // contmnuTVFavItem
            //
            resources.ApplyResources(this.contmnuTVFavItem, "contmnuTVFavItem");
            this.contmnuTVFavItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contmnuFavCatAdd2,
                this.contmnuFavItemDel});
            this.contmnuTVFavItem.Name = "contmnuTVFavItem";
            //
            // contmnuFavCatAdd2
            //
            resources.ApplyResources(this.contmnuFavCatAdd2, "contmnuFavCatAdd2");
            this.contmnuFavCatAdd2.Name = "contmnuFavCatAdd2";
            this.contmnuFavCatAdd2.Click += new System.EventHandler(this.contmnuFavCatAdd2_Click);
            //
            // contmnuFavItemDel
            //
            resources.ApplyResources(this.contmnuFavItemDel, "contmnuFavItemDel");
            this.contmnuFavItemDel.Name = "contmnuFavItemDel";
            this.contmnuFavItemDel.Click += new System.EventHandler(this.contmnuFavItemDel_Click);
            //
            // CFrmTreeFavoriteSelect
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvFavSelect);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "CFrmTreeFavoriteSelect";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CFrmTreeFavoriteSelect_Load);
            this.contmnuTVFavItem.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

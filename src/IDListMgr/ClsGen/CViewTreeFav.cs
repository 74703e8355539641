/*
 * Builds and runs the favorites tree: it rebuilds the TreeView from the favorite manager's list
 * and restores the selection and expanded folders. It also fills the main form's item panel with a
 * folder header, an item view or a placeholder label. The caller routes tree events here:
 * before-select writes the panel's edits back and can cancel the move when the name is empty, and
 * after-select then shows the new node and sets the toolbar buttons. Adding and removing change
 * both the manager's favorites and the tree nodes, which carry their CDTFavorite in Tag.
 * m_tvNodeFavSelected is shared state, first set when the tree is built and then read by adding,
 * removing, name editing and before-select.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IDListMgr.ClsGen
{

    /// <summary>
    /// Holds references to the shared app data, form, toolbar, tree and context menu, plus the
    /// current selection and a running sort counter.
    /// </summary>
    class CViewTreeFav
    {

        private CAppDataAll m_AppDataAll = null;
        /// <summary>
        /// Fetched once in the constructor; favorite adds, removals, sorting and selection marks
        /// all go through it.
        /// </summary>
        private CMgrFavorite m_MgrFavorite = null;
        private CFrmMain m_FrmMain = null;

        /// <summary>
        /// Toolbar whose tbarFolderAdd and tbarItemAdd buttons are switched on and off by the kind
        /// of node selected.
        /// </summary>
        private ToolStrip m_tsBar = null;

        /// <summary>
        /// Last selected node, set when the tree is built, on after-select in favorite mode and on
        /// right click; Root has no Tag here.
        /// </summary>
        private TreeNode m_tvNodeFavSelected = null;
        /// <summary>
        /// Favorite of the last tagged, non-Root node shown through SelectNodeActionLikeLeftClick;
        /// txtItemName_TextChanged checks it to decide where a typed name goes.
        /// </summary>
        private CDTFavorite m_DTFavoriteSelected = null;

        private TreeView m_tvIDDataFav = null;

        /// <summary>
        /// Form-owned context menu whose contmnuFavCatAdd2 and contmnuFavItemDel items are enabled
        /// per click target.
        /// </summary>
        private ContextMenuStrip m_contmnuTVFavItem = null;

        /// <summary>
        /// Running counter for ReSetSortNo; it rises by 10 per tagged node and is kept between
        /// calls, so a later renumbering continues from the last value rather than from 10.
        /// </summary>
        private int m_iReSetSortNo = 0;

        public CViewTreeFav(
          CAppDataAll AppDataAll,
          CFrmMain frmMain,
          ToolStrip tsBar,
          TreeView tvIDDataFav
        )
        {
            m_AppDataAll = AppDataAll;
            m_MgrFavorite = AppDataAll.GetMgrFavorite();
            m_FrmMain = frmMain;

            m_tsBar = tsBar;
            m_tvIDDataFav = tvIDDataFav;

            // The menu comes from the form, so this class only enables items and shows it.
            m_contmnuTVFavItem = m_FrmMain.GetcontmnuTVFavItem();
        }

        public TreeNode GetSelectedNode()
        {
            // Null until a selection or tree build has set it.
            return this.m_tvNodeFavSelected;
        }

        /// <summary>
        /// Stores the expanded state on the favorite so AddChildNode re-expands the same folders
        /// when the tree is next rebuilt.
        /// </summary>
        public void OnAfterExpand(CDTFavorite DTFavorite)
        {
            if (DTFavorite != null)
            {
                DTFavorite.setNodeExpand(true);
            }
        }

        /// <summary>
        /// Counterpart of OnAfterExpand; a null favorite, as for Root, is ignored.
        /// </summary>
        public void OnAfterCollapse(CDTFavorite DTFavorite)
        {
            if (DTFavorite != null)
            {
                DTFavorite.setNodeExpand(false);
            }
        }

        /// <summary>
        /// In favorite display mode, makes the node the tree's selection and remembers it before
        /// showing it; in any other mode nothing happens.
        /// </summary>
        public void OnAfterSelect(
          Panel panelIDItem,
          TreeNode tvNode
        )
        {
            if (CFuncGen.GetRegDataInt("Tree_View_Show_Type", 0) == CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE)
            {
                // 名前だけの表示の場合は、ノード選択で項目フォームを表示する

                //【処理説明】
                //  ツールバーのボタンをON OFFする
                m_tvIDDataFav.SelectedNode = tvNode;

                // 選択ノードを覚えておく
                m_tvNodeFavSelected = tvNode;

                SelectNodeActionLikeLeftClick(m_FrmMain, panelIDItem, tvNode);
            }
        }

        /// <summary>
        /// Shows the node in the item panel and sets the two add buttons: Root clears the panel and
        /// allows both adds, a folder shows its header and allows both, an item shows the item and
        /// disables folder add, with item add set by the tree type setting.
        /// </summary>
        private void SelectNodeActionLikeLeftClick(
          CFrmMain frmMain,
          Panel panelIDItem,
          TreeNode tvNode
        )
        {

            ToolStripButton tbarFolderAdd = (ToolStripButton)m_tsBar.Items["tbarFolderAdd"];
            ToolStripButton tbarItemAdd = (ToolStripButton)m_tsBar.Items["tbarItemAdd"];

            // Root is told apart by its text, the same test used in ShowEmptyData and the
            // right-click handler, since the Root node carries no Tag.
            if (tvNode.Text.Equals("Root"))
            {
                CFrmMain.DisposeChildCtrls(panelIDItem);
                ShowEmptyData();

                tbarFolderAdd.Enabled = true;
                tbarItemAdd.Enabled = true;

                // Returns before m_tvNodeFavSelected is updated below; on the OnAfterSelect path
                // it has already been stored.
                return;
            }

            // 選択ノードを覚えておく
            m_tvNodeFavSelected = tvNode;

            //【処理説明】
            //  ノードの種類により、ツールバーをON/OFFする
            CDTFavorite nodeItem = (CDTFavorite)tvNode.Tag;
            // A node without a CDTFavorite in Tag gets the placeholder and leaves the buttons
            // unchanged.
            if (nodeItem != null)
            {

                // DTFavoriteを覚えておく
                m_DTFavoriteSelected = nodeItem;

                if (m_DTFavoriteSelected.isFolder())
                {
                    // フォルダとして CDTFavorite を項目ビューに表示
                    SetDTFavoriteToItemView(nodeItem);

                    tbarFolderAdd.Enabled = true;
                    tbarItemAdd.Enabled = true;
                }
                else
                {

                    // An item favorite whose CIDData is null shows nothing new in the panel but
                    // still gets the button states below.
                    CIDData IDData = m_DTFavoriteSelected.GetIDData();
                    if (IDData != null)
                    {
                        // ノードを逆順に辿り、親フォルダを展開する
                        m_MgrFavorite.SetNodeSelected(m_DTFavoriteSelected);

                        // 項目を項目ビューに表示
                        frmMain.SetIDItemToItemView(IDData);
                    }

                    // お気に入りを、本体ツリーとの同期モードの場合は、フォルダボタンの使用不可
                    if (CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE) == CFuncGen.TREE_TYPE_TREE)
                    {
                        tbarFolderAdd.Enabled = false;
                        tbarItemAdd.Enabled = false;
                    }
                    else
                    {
                        tbarFolderAdd.Enabled = false;
                        tbarItemAdd.Enabled = true;
                    }
                }
            }
            else
            {
                // 空白表示
                ShowEmptyData();
            }

        }


        /// <summary>
        /// Before the selection moves in favorite mode, writes the panel's edits back when the
        /// target carries a different Tag: folders through this class's SaveDataToCIDItems, items
        /// through the form's. An empty name box then shows a warning and cancels the move.
        /// </summary>
        public void OnBeforeSelect(
          Panel panelIDItem,
          TreeViewCancelEventArgs e
        )
        {
            // Tags are compared with Equals, so moving to a node with the same favorite skips the
            // save, and a current node without a Tag, such as Root, skips it too.
            if ((CFuncGen.GetRegDataInt("Tree_View_Show_Type", 0) == CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE) &&
                (m_tvNodeFavSelected != null) &&
                (m_tvNodeFavSelected.Tag != null) &&
                (!m_tvNodeFavSelected.Tag.Equals(e.Node.Tag)))
            {

                // 名前だけの表示であり、ノードを変更した場合は、各ノードのフレーム表示の値の変更を保存しておく
                if (((CDTFavorite)m_tvNodeFavSelected.Tag).isFolder())
                {
                    // ディレクトリ
                    SaveDataToCIDItems(panelIDItem.Controls);
                }
                else
                {
                    // データ
                    m_FrmMain.SaveDataToCIDItems(panelIDItem.Controls);
                }

                // The name box sits inside the header control; the null-conditional yields null
                // when the panel holds the placeholder label instead of a header, and then no
                // check is made.
                TextBox txtItemName = (TextBox)panelIDItem.Controls["CCtrlIDDataInfoView"]?.Controls["txtItemName"];    // 名前はヘッダの中
                if ((txtItemName != null) && (txtItemName.Text.Length < 1))
                {
                    MessageBox.Show(IDListMgr.Properties.Resources.Msg_Error_Item_Name_None, IDListMgr.Properties.Resources.Title_Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // 選択中のノードに留まる
                    e.Cancel = true;

                    return;
                }
            }

        }


        /// <summary>
        /// Public entry for rebuilding the tree; only the tree layout is built.
        /// </summary>
        public void SetDTFavoriteToTreeView()
        {

            SetDTFavoriteToTreeViewTypeTree();
        }



        /// <summary>
        /// 【Tag情報】Node:TreeNode(最後に選択したノードも記録) Data:DTIDData
        /// </summary>
        private void SetDTFavoriteToTreeViewTypeTree()
        {
            // Clears the old nodes first so every rebuild starts from an empty tree.
            m_tvIDDataFav.Nodes.Clear();

            try
            {
                // Reads SortTypeTree from the current user's hive; if the key is missing the
                // favorites keep their present order.
                Microsoft.Win32.RegistryKey RegCurrentKey = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey RegSoftwareKey = RegCurrentKey.OpenSubKey
                  ("Software\\lanvero\\IDListMgr");

                if (RegSoftwareKey != null)
                {

                    // IDDataをソートする
                    int iSortType = (int)RegSoftwareKey.GetValue("SortTypeTree",
                      CSortMgr.SORT_TYPE_NONE);
                    // Sorting runs before any node is created, so the nodes are added in sorted
                    // order.
                    CSortMgr.SortDTFavorite(m_MgrFavorite.GetDTFavoriteList(), iSortType);

                    RegSoftwareKey.Close();
                }

                RegCurrentKey.Close();

                // 情報の読み込み
                m_tvIDDataFav.Nodes.Clear();

                // 最上位を作る
                TreeNode tvRoot = new TreeNode("Root");
                tvRoot.ImageKey = "ic_star.png";
                tvRoot.SelectedImageKey = "ic_star.png";
                m_tvIDDataFav.Nodes.Add(tvRoot);
                // The helper returns the node whose favorite is marked selected, so the last
                // selection comes back after a rebuild; if it returns null, Root is selected.
                m_tvIDDataFav.SelectedNode = AddDTFavoriteChildsToTreeView(tvRoot, null) ?? tvRoot;    // 選択を覚えたお気に入りが無ければ Root
                // Keeps the field in step with the restored selection so the first before-select
                // compares against it.
                m_tvNodeFavSelected = m_tvIDDataFav.SelectedNode;

                // 最上位を展開する
                tvRoot.Expand();

                // Fallback to the topmost visible node when no selection was set.
                if (m_tvIDDataFav.SelectedNode == null)
                {
                    m_tvIDDataFav.SelectedNode = m_tvIDDataFav.TopNode;
                }


                // 対象をクリアする
                ShowEmptyData();

            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from building nodes, which AddChildNode passes on, is shown
                // to the user, and the returns skips attaching the handlers below.
                MessageBox.Show(ex.Message, IDListMgr.Properties.Resources.Title_Error,
                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            // ---------------------------------------------------------------
            // __イベント処理の定義____

            m_tvIDDataFav.AllowDrop = true;

            // Removing first keeps exactly one handler although this method runs on every rebuild;
            // removing a handler that is not attached has no effect.
            m_tvIDDataFav.NodeMouseClick -= m_tvIDDataFav_NodeMouseClick;    // 作り直すたびに重ねない
            m_tvIDDataFav.NodeMouseClick += new
              TreeNodeMouseClickEventHandler(this.m_tvIDDataFav_NodeMouseClick);

            // TreeViewMouseUpの削除
            m_tvIDDataFav.MouseUp -= tvIDDataFav_MouseUp;

        }

        /// <summary>
        /// Adds a node for each favorite whose parent ID matches, using -1 for the top level when
        /// the parent favorite is null, and recurses through AddChildNode. Returns the selected
        /// node found in this subtree; if several children report one, the later child wins, e.g.
        /// children A and B both reporting gives B's node, while A reporting and B not gives A's.
        /// </summary>
        private TreeNode AddDTFavoriteChildsToTreeView(TreeNode tNodeParent, CDTFavorite DTFavoriteParent)
        {

            long lParentID = -1;
            if (DTFavoriteParent != null)
            {
                lParentID = DTFavoriteParent.getID();
            }

            // お気に入りの可視化フラグ取得
            int iVisibleNoneFlag = CFuncGen.GetRegDataInt("VisibleNoneFlag", 0);

            TreeNode tNodeRes = null;    // 選択を覚えたノードが無ければ null

            //  親ノード直下のお気に入りを取得する
            foreach (CDTFavorite DTFavoriteCurrent in m_MgrFavorite.GetDTFavoriteListCurrent(lParentID))
            {

                // Favorites without CIDData are always added; an item marked hidden is skipped
                // while the flag is 0, and its parent favorite is passed to SetNodeSelected
                // instead.
                if ((DTFavoriteCurrent.GetIDData() != null) &&
                    (DTFavoriteCurrent.GetIDData().isIDVisibleNone() && (iVisibleNoneFlag == 0)))
                {
                    // 項目の非表示であり、お気に入りの可視化フラグがON以外の場合は、表示しない
                    m_MgrFavorite.SetNodeSelected(DTFavoriteCurrent.getParent());
                }
                else
                {
                    // The ?? keeps an earlier sibling's result when this child returns null.
                    tNodeRes = AddChildNode(tNodeParent, DTFavoriteParent, DTFavoriteCurrent) ?? tNodeRes;
                }
            }

            return tNodeRes;
        }




        /// <summary>
        /// Creates the node for one favorite under tNodeParent, builds its subtree, restores its
        /// expanded state and returns the selected node inside it. A selected descendant wins over
        /// this node's own selected flag; with neither, null is returned.
        /// </summary>
        public TreeNode AddChildNode(TreeNode tNodeParent, CDTFavorite DTFavoriteParent, CDTFavorite DTFavorite)
        {
            TreeNode tNodeRes = null;

            try
            {
                // Stays empty for folders, and an empty key finds no image, so folders take the
                // folder icons below.
                string sNodeIconKey = "";

                //【処理説明】
                //  ツリー表示用の文字列作成
                TreeNode chiledNode = null;

                if (DTFavorite.isFolder())
                {
                    chiledNode = new TreeNode(DTFavorite.GetName());
                }
                else
                {
                    chiledNode = new TreeNode(DTFavorite.GetIDData().getName());
                    // Item icons are looked up under the Other_ prefix plus the item's icon file
                    // name; if the tree's image list lacks that key, the generic file icon is
                    // used.
                    sNodeIconKey = "Other_" + DTFavorite.GetIDData().GetIconFileName();
                }
                chiledNode.Tag = DTFavorite;

                if (m_tvIDDataFav.ImageList.Images[sNodeIconKey] == null)
                {

                    chiledNode.ImageKey = "folder_close48.png";
                    chiledNode.SelectedImageKey = "folder_open48.png";

                    if (!DTFavorite.isFolder())
                    {
                        chiledNode.ImageKey = "file48.png";
                        chiledNode.SelectedImageKey = "file48.png";
                    }

                }
                else
                {
                    // Bitmap表示
                    chiledNode.ImageKey = sNodeIconKey;
                    chiledNode.SelectedImageKey = sNodeIconKey;
                }


                // The node joins the tree before recursion so children attach to a placed node,
                // and Expand is called only after the children exist.
                tNodeParent.Nodes.Add(chiledNode);
                TreeNode tNodeSelected = AddDTFavoriteChildsToTreeView(chiledNode, DTFavorite);
                if (DTFavorite.isNodeExpand())
                {
                    chiledNode.Expand();
                }

                // 子ノードを展開した後の値を見て、フォルダを決める
                if (tNodeSelected == null)
                {
                    // Only a leaf of the selection path reports itself; e.g. a selected folder
                    // with a selected child returns the child's node.
                    if (DTFavorite.isNodeSelected())
                    {
                        tNodeRes = chiledNode;
                    }
                }
                else
                {
                    tNodeRes = tNodeSelected;
                }

            }
            catch (ArgumentException e)
            {
                throw e;
            }

            return tNodeRes;
        }

        /// <summary>
        /// On right-button release: over a node only delete is enabled, over empty space neither
        /// item is, and the menu is shown at the pointer. The node under the pointer is then
        /// selected and its favorite marked selected.
        /// </summary>
        private void tvIDDataFav_MouseUp(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                // テキストに関連する右クリックメニュー
                ToolStripMenuItem contmnuFolderAdd = (ToolStripMenuItem)m_contmnuTVFavItem.Items["contmnuFavCatAdd2"];
                ToolStripMenuItem contmnuDelItem = (ToolStripMenuItem)m_contmnuTVFavItem.Items["contmnuFavItemDel"];

                TreeNode tvNode = m_tvIDDataFav.GetNodeAt(e.Location);
                if (tvNode != null)
                {
                    // 項目に対する右クリックメニュー制御
                    contmnuFolderAdd.Enabled = false;
                    contmnuDelItem.Enabled = true;

                    // 右クリックメニュー表示
                    m_contmnuTVFavItem.Show(m_tvIDDataFav.Parent.Parent.PointToScreen(e.Location));
                }
                else
                {

                    // Root空白部部分の右クリックメニュー制御
                    contmnuFolderAdd.Enabled = false;
                    contmnuDelItem.Enabled = false;

                    // 右クリックメニュー表示
                    m_contmnuTVFavItem.Show(m_tvIDDataFav.Parent.Parent.PointToScreen(e.Location));
                }

                m_tvIDDataFav.SelectedNode = tvNode;
                CDTFavorite DTFavorite = (CDTFavorite)tvNode.Tag;
                if (DTFavorite != null)
                {
                    m_MgrFavorite.SetNodeSelected(DTFavorite);
                }

            }
        }

        /// <summary>
        /// Left clicks do nothing here. A right click selects the clicked node and sets the menu by
        /// node kind: a folder allows adding a category and deleting, an item only deleting, and
        /// Root only adding a category.
        /// </summary>
        private void m_tvIDDataFav_NodeMouseClick(object sender,
          TreeNodeMouseClickEventArgs e)
        {

            switch (e.Button)
            {
                case MouseButtons.Left:

                    // 選択ノードは AfterSelect で覚える（Mono ではクリックが BeforeSelect より先）

                    break;

                case MouseButtons.Right:

                    ToolStripMenuItem contmnuFolderAdd = (ToolStripMenuItem)m_contmnuTVFavItem.Items["contmnuFavCatAdd2"];
                    ToolStripMenuItem contmnuDelItem = (ToolStripMenuItem)m_contmnuTVFavItem.Items["contmnuFavItemDel"];

                    // 選択ノードを覚えておく
                    m_tvNodeFavSelected = e.Node;
                    // Setting SelectedNode in code raises the tree's before- and after-select
                    // events, so a right click runs the same save and show steps as a left click
                    // when the caller routes them.
                    m_tvIDDataFav.SelectedNode = e.Node;

                    CDTFavorite DTFavorite = (CDTFavorite)e.Node.Tag;
                    if (DTFavorite != null)
                    {
                        // 【確認】
                        // __CIDData(項目)____
                        if (DTFavorite.isFolder())
                        {
                            contmnuFolderAdd.Enabled = true;
                            contmnuDelItem.Enabled = true;
                        }
                        else
                        {
                            contmnuFolderAdd.Enabled = false;
                            contmnuDelItem.Enabled = true;
                        }

                        // 右クリックメニュー表示
                        m_contmnuTVFavItem.Show(m_tvIDDataFav.Parent.Parent.PointToScreen(e.Location));

                        // ノードを逆順に辿り、親フォルダを展開する
                        m_MgrFavorite.SetNodeSelected(DTFavorite);

                    }
                    else
                    {
                        // 【確認】
                        // __Node(ルート)____

                        if (m_tvNodeFavSelected.Text.CompareTo("Root") == 0)
                        {

                            contmnuFolderAdd.Enabled = true;
                            contmnuDelItem.Enabled = false;

                            // 右クリックメニュー表示
                            m_contmnuTVFavItem.Show(m_tvIDDataFav.Parent.Parent.PointToScreen(e.Location));
                        }
                    }

                    break;

            }

        }

        /// <summary>
        /// Creates a folder favorite whose parent is the selected node's favorite, or null under
        /// Root. It registers the favorite with the manager and adds its node under the tree's
        /// selected node. It then renumbers the sort order across the whole tree and selects the
        /// new node.
        /// </summary>
        public void AddCat()
        {

            CDTFavorite DTFavoriteParent = (CDTFavorite)m_tvNodeFavSelected.Tag;

            // お気に入りを「カテゴリ」として新規登録
            string sNodeTitle = GetTreeNodeTitleNew(true);
            CDTFavorite DTFavorite = new CDTFavorite();
            m_MgrFavorite.AddDTFavorite(DTFavorite);
            DTFavorite.setFolder(true);
            DTFavorite.SetName(sNodeTitle);
            DTFavorite.setParent(DTFavoriteParent);

            TreeNode chiledNode = new TreeNode(sNodeTitle);
            chiledNode.Tag = DTFavorite;

            chiledNode.ImageKey = "folder_close48.png";
            chiledNode.SelectedImageKey = "folder_open48.png";

            TreeNode tNodeSelected = m_tvIDDataFav.SelectedNode;
            if (tNodeSelected != null)
            {
                tNodeSelected.Nodes.Add(chiledNode);
                tNodeSelected.Expand();

                // Renumbering starts at the top collection; ReSetSortNo descends through the
                // untagged Root, so all favorites get new numbers in display order.
                ReSetSortNo(m_tvIDDataFav.Nodes);

                m_tvIDDataFav.SelectedNode = chiledNode;
            }

        }

        /// <summary>
        /// Removes the selected favorite and its children from the manager, then the node with its
        /// subtree from the tree.
        /// </summary>
        public void RemoveDTFavorite()
        {

            CDTFavorite DTFavorite = (CDTFavorite)m_tvNodeFavSelected.Tag;

            // お気に入りよりDTFavoriteの削除
            m_MgrFavorite.RemoveDTFavoriteWithChild(DTFavorite);

            // 親ノードよりTreeNodeを削除、内部要素も含めて削除
            m_tvNodeFavSelected.Remove();
        }

        /// <summary>
        /// Removes every favorite that refers to the given CIDData: each one's node is searched
        /// from Root and removed if found, and the favorite with its children leaves the manager
        /// even when no node was found, as for a hidden item.
        /// </summary>
        public void RemoveDTFavorite(CIDData IDData)
        {

            List<CDTFavorite> DTFavoriteList = m_MgrFavorite.GetDTFavoriteByIDData(IDData);
            if (DTFavoriteList.Count > 0)
            {
                // Nodes[0] is the Root node created by the tree build.
                TreeNode tvNodeParent = m_tvIDDataFav.Nodes[0]; // rootから探索する

                foreach (CDTFavorite DTFavorite in DTFavoriteList)
                {
                    // 親ノードよりTreeNodeを削除、内部要素も含めて削除
                    TreeNode tvNode = SearchNode(tvNodeParent, DTFavorite);
                    if (tvNode != null)
                    {
                        tvNode.Remove();
                    }

                    // お気に入りよりDTFavoriteの削除
                    m_MgrFavorite.RemoveDTFavoriteWithChild(DTFavorite);

                }
            }

        }



        /// <summary>
        /// Builds a default title from a resource prefix plus the current number of folder or item
        /// favorites, e.g. the category prefix followed by 2 when two folders exist.
        /// </summary>
        private string GetTreeNodeTitleNew(bool bFolder)
        {

            string sNodeTitle = string.Empty;

            // 【確認】
            // 「カテゴリ」「項目」数の取得
            List<CDTFavorite> DTFavoriteList = null;
            if (bFolder)
            {
                DTFavoriteList = m_MgrFavorite.GetDTFavoriteFromIsFolder(true);
                sNodeTitle = IDListMgr.Properties.Resources.Title_Cat + DTFavoriteList.Count.ToString();

            }
            else
            {
                DTFavoriteList = m_MgrFavorite.GetDTFavoriteFromIsFolder(false);
                sNodeTitle = IDListMgr.Properties.Resources.Title_Item + DTFavoriteList.Count.ToString();

            }

            return sNodeTitle;
        }

        /// <summary>
        /// Walks depth-first in display order and gives each tagged node the counter plus 10; from
        /// a counter of 0, three favorites get 10, 20 and 30, and untagged nodes get no number but
        /// their children do.
        /// </summary>
        private void ReSetSortNo(TreeNodeCollection tvNodesParent)
        {
            foreach (TreeNode tNodeCurrent in tvNodesParent)
            {
                CDTFavorite DTFavorite = (CDTFavorite)tNodeCurrent.Tag;
                if (DTFavorite != null)
                {
                    m_iReSetSortNo += 10;
                    DTFavorite.setSortNo(m_iReSetSortNo);
                }

                ReSetSortNo(tNodeCurrent.Nodes);    // Root（Tag なし）の下も番号を振る
            }
        }


        /// <summary>
        /// In favorite mode, puts a placeholder label in the item panel. With at least one
        /// favorite, the label appears only when nothing or Root is selected, with text saying
        /// which; with no favorites it always shows the no-data message. In other modes the panel
        /// is left alone.
        /// </summary>
        public void ShowEmptyData()
        {

            if (CFuncGen.GetRegDataInt("Tree_View_Show_Type", 0) == CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE)
            {

                Panel panelIDItem = m_FrmMain.GetPanel();

                // ノードが一つでも存在しているか
                if (m_tvIDDataFav.Nodes[0].Nodes.Count > 0)
                {

                    if ((m_tvIDDataFav.SelectedNode == null) ||
                        ((m_tvIDDataFav.SelectedNode != null) && (m_tvIDDataFav.SelectedNode.Text.CompareTo("Root") == 0)) // ルートを示している場合
                        )
                    {

                        // 空のTreeNodeを表示および選択した場合は、初期画面表示
                        panelIDItem.Controls.Clear();

                        Label lbFavDir = (Label)panelIDItem.Controls["lbFavDir"];
                        if (lbFavDir == null)
                        {
                            lbFavDir = new Label();
                            lbFavDir.Name = "lbFavDir";

                            lbFavDir.Font = new Font("MSゴシック", 20f);
                            lbFavDir.TextAlign = ContentAlignment.MiddleCenter;

                            lbFavDir.Bounds = new Rectangle(panelIDItem.Location, panelIDItem.ClientSize);
                            lbFavDir.Dock = DockStyle.Fill;

                            panelIDItem.Controls.Add(lbFavDir);
                            // The background image is set after the label is added, stretched to
                            // the panel's client size at that moment.
                            lbFavDir.Image = CPicData.GetStretchBmp(CPicData.GetImageFromResKey("bg3.jpg"), panelIDItem.ClientSize);


                        }


                        // Root selected gives the nothing-selected message; a null selection gives
                        // the pick-a-folder message.
                        if ((m_tvIDDataFav.SelectedNode != null) && (m_tvIDDataFav.SelectedNode.Text.CompareTo("Root") == 0))
                        {
                            lbFavDir.Text = IDListMgr.Properties.Resources.Msg_Node_Select_None;
                        }
                        else
                        {
                            lbFavDir.Text = IDListMgr.Properties.Resources.Msg_Select_Fav_Folder;
                        }

                    }

                }
                else
                {
                    // TreeNodeがまったく存在しない場合

                    Label lbFavDir = (Label)panelIDItem.Controls["lbFavDir"];
                    if (lbFavDir == null)
                    {
                        lbFavDir = new Label();
                        lbFavDir.Name = "lbFavDir";

                        lbFavDir.Font = new Font("MSゴシック", 20f);
                        lbFavDir.TextAlign = ContentAlignment.MiddleCenter;

                        lbFavDir.Bounds = new Rectangle(panelIDItem.Location, panelIDItem.ClientSize);
                        lbFavDir.Dock = DockStyle.Fill;

                        panelIDItem.Controls.Add(lbFavDir);
                        lbFavDir.Image = CPicData.GetStretchBmp(CPicData.GetImageFromResKey("bg3.jpg"), panelIDItem.ClientSize);


                    }

                    // 「項目を入力してください」メッセージを表示する
                    lbFavDir.Text = IDListMgr.Properties.Resources.Msg_Data_None;
                }
            }
        }


        /// <summary>
        /// Rebuilds the item panel with a header control for a favorite. It hides the header's item
        /// buttons and visibility checkbox, shows a folder or file icon, titles the label by kind
        /// and binds the name box to the favorite. The panel stays hidden, disabled and
        /// layout-suspended while controls are replaced, then is shown again.
        /// </summary>
        public void SetDTFavoriteToItemView(CDTFavorite DTFavorite)
        {

            Panel panelIDItem = m_FrmMain.GetPanel();

            panelIDItem.Enabled = false;
            panelIDItem.Visible = false;
            panelIDItem.SuspendLayout();

            CFrmMain.DisposeChildCtrls(panelIDItem);
            // Resets scrolling so the new header sits at the top of the panel.
            panelIDItem.AutoScrollPosition = new Point(0, 0);

            ToolTip toolTipMessage = new ToolTip();

            //Icon切り出し用ImageList
            ImageList imageListIcon = m_AppDataAll.GetPicMgr().GetIconOtherImageList();


            // ------------------------------------------------------------------
            // 【確認】
            // __ヘッダ部エリア____
            CCtrlIDDataInfoView ctrlItemInfo = new CCtrlIDDataInfoView();

            // 初期の参照幅を変更しない
            ctrlItemInfo.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

            // 子Viewの幅を、上位部分に合わせる
            ctrlItemInfo.Size = new Size(panelIDItem.Size.Width, ctrlItemInfo.Size.Height);
            panelIDItem.Controls.Add(ctrlItemInfo);


            // ------------------------------------------------------------------
            // 【確認】
            // __ヘッダ部コントロール変更____

            // 項目追加　ボタン
            Button btnItemAdd = (Button)ctrlItemInfo.Controls["btnItemAdd"];
            btnItemAdd.Visible = false;

            // テンプレートから項目追加　ボタン
            Button btnItemAddFromTmpl = (Button)ctrlItemInfo.Controls["btnItemAddFromTmpl"];
            btnItemAddFromTmpl.Visible = false;

            // 項目ソート　ボタン
            Button btnItemSort = (Button)ctrlItemInfo.Controls["btnItemSort"];
            btnItemSort.Visible = false;

            // 項目全削除　ボタン
            Button btnItemAllDel = (Button)ctrlItemInfo.Controls["btnItemAllDel"];
            btnItemAllDel.Visible = false;

            // 他アプリへ送る　ボタン
            Button btnToOtherApp1 = (Button)ctrlItemInfo.Controls["btnToOtherApp1"];
            btnToOtherApp1.Visible = false;

            // Folderアイコン表示用のPictureBox
            PictureBox picItemIcon = (PictureBox)ctrlItemInfo.Controls["picItemIcon"];
            // The icon box's Tag holds the favorite, which SaveDataToCIDItems reads back by
            // control name.
            picItemIcon.Tag = DTFavorite;

            Image image = null;

            if (image == null)
            {
                // 画像データが存在しない場合は、アプリのデフォルトアイコン
                if (DTFavorite.isFolder())
                {
                    image = imageListIcon.Images["folder_close48.png"];
                }
                else
                {
                    image = imageListIcon.Images["file48.png"];
                }
            }

            // Zoom keeps the icon's aspect ratio inside the box.
            picItemIcon.BackgroundImage = image;
            picItemIcon.BackgroundImageLayout = ImageLayout.Zoom;

            picItemIcon.BackColor = SystemColors.ButtonFace;
            picItemIcon.BorderStyle = BorderStyle.FixedSingle;

            // 項目表示制御
            CheckBox chkVisibleNone = (CheckBox)ctrlItemInfo.Controls["chkVisibleNone"];
            chkVisibleNone.Visible = false;

            Label lbItemTitle = (Label)ctrlItemInfo.Controls["lbItemTitle"];
            if (DTFavorite.isFolder())
            {
                lbItemTitle.Text = IDListMgr.Properties.Resources.Title_Category_Name;
            }
            else
            {
                lbItemTitle.Text = IDListMgr.Properties.Resources.Title_Item_Name;
            }

            lbItemTitle.BackColor = Color.Transparent;

            // Tagにパラメーターを覚えておく。
            TextBox txtItemName = (TextBox)ctrlItemInfo.Controls["txtItemName"];
            txtItemName.Text = DTFavorite.GetName();
            // The name box's Tag holds the favorite for SaveDataToCIDItems; the name is limited to
            // 255 typed characters.
            txtItemName.Tag = DTFavorite;
            txtItemName.MaxLength = 255;
            // The handler is attached after the initial text is set, so loading the name does not
            // run it; later edits rename the tree node as the user types.
            txtItemName.TextChanged += new EventHandler(txtItemName_TextChanged);


            // -------------------------------------------------------------------
            // 表示制御
            panelIDItem.ResumeLayout();
            panelIDItem.Enabled = true;
            panelIDItem.Visible = true;
        }

        /// <summary>
        /// Keeps the tree node label in step with the name box: a folder's new name goes to the
        /// selected favorite, and the selected node's text becomes the box text.
        /// </summary>
        private void txtItemName_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            if (m_DTFavoriteSelected.isFolder())
            {
                m_DTFavoriteSelected.SetName(textBox.Text);
            }
            else
            {
                ((CIDData)textBox.Tag).setName(textBox.Text);
            }

            m_tvNodeFavSelected.Text = textBox.Text;

        }

        /// <summary>
        /// 値をセットする
        /// </summary>
        public void SaveDataToCIDItems(Control.ControlCollection Controls)
        {

            // Matches controls by name prefix and writes each one's value back to the object in
            // its Tag.
            foreach (Control ctrlCurrent in Controls)
            {

                if (ctrlCurrent.Name.StartsWith("txtItemName"))
                {

                    TextBox txtBox = (TextBox)ctrlCurrent;

                    CDTFavorite DTFavorite = (CDTFavorite)txtBox.Tag;
                    if (DTFavorite.isFolder())
                    {
                        DTFavorite.SetName(txtBox.Text);
                    }
                    else
                    {
                        ((CIDData)txtBox.Tag).setName(txtBox.Text);
                    }

                    // The selected tree node's label follows the saved name.
                    m_tvNodeFavSelected.Text = txtBox.Text;

                    continue;

                }



                if (ctrlCurrent.Name.StartsWith("picItemIcon"))
                {

                    // 画像はイベントにて、都度更新されるため、処理なし

                    PictureBox picBox = (PictureBox)ctrlCurrent;
                    CDTFavorite DTFavorite = (CDTFavorite)picBox.Tag;

                    DTFavorite.GetIDData();


                    continue;
                }

                if (ctrlCurrent.Name.StartsWith("chkVisibleNone"))
                {
                    //【確認】
                    // 項目表示制御
                    CheckBox chkItemOpen = (CheckBox)ctrlCurrent;
                    CIDData IDData = (CIDData)chkItemOpen.Tag;
                    // The checkbox's checked state becomes the item's hidden flag, which the next
                    // tree build uses with VisibleNoneFlag.
                    IDData.setIDVisibleNone(chkItemOpen.Checked);

                    continue;
                }


            }
        }

        /// <summary>
        /// Depth-first search below tvNodeParent, which is not itself tested, for the first node
        /// whose Tag equals the favorite; returns null if none matches.
        /// </summary>
        public TreeNode SearchNode(TreeNode tvNodeParent, CDTFavorite DTFav)
        {

            // 最上位ノードもチェック対象
            foreach (TreeNode tvNodeCurrent in tvNodeParent.Nodes)
            {

                // TreeNode内部のCDTFavorite
                CDTFavorite DTFavorite = (CDTFavorite)tvNodeCurrent.Tag;
                if ((DTFavorite != null) && (DTFavorite.Equals(DTFav)))
                {
                    // 同一CDTFavoriteが存在しているTreeNode発見
                    return tvNodeCurrent;
                }

                TreeNode tvNode = SearchNode(tvNodeCurrent, DTFav);
                if (tvNode != null)
                {
                    return tvNode;
                }
            }

            // 見つからない場合はnullにて終了
            return null;
        }

        /// <summary>
        /// Collects, depth-first, every node below tvNodeParent whose favorite's CIDData has the
        /// same ID as IDData; untagged nodes and favorites without CIDData are skipped. Returns an
        /// empty list when nothing matches.
        /// </summary>
        public List<TreeNode> SearchNodeListByIDData(TreeNode tvNodeParent, CIDData IDData)
        {

            // The capacity of 16 only sizes the list at the start; more matches still fit.
            List<TreeNode> tNodeList= new List<TreeNode>(16); 

            // rootノードからのため、rootもソート対象
            foreach (TreeNode tvNodeCurrent in tvNodeParent.Nodes)
            {

                // TreeNode内部のCDTFavorite
                CDTFavorite DTFavorite = (CDTFavorite)tvNodeCurrent.Tag;
                if ((DTFavorite != null) && (DTFavorite.GetIDData() != null) && (DTFavorite.GetIDData().getID() == IDData.getID()))
                {
                    // 同一IDが存在しているTreeNode発見
                    tNodeList.Add(tvNodeCurrent);
                }

                // Child matches are appended after the current node, so the list follows display
                // order.
                List<TreeNode> tNodeListFind = SearchNodeListByIDData(tvNodeCurrent, IDData);
                if (tNodeListFind != null)
                {
                    // 子要素を対象に再帰処理
                    tNodeList.AddRange(tNodeListFind);
                }
            }

            return tNodeList;

        }
    }

}

/*
 * Handles the main form's menu, toolbar and tree events: it adds, copies and renumbers categories
 * and items, switches the left pane between a nested tree and a flat item list, manages the
 * favorites tree, exports to CSV and stores window size and position. Each new CIDData is
 * registered with m_IDDataMgr and paired with a TreeNode whose Tag holds it, and sort numbers are
 * rebuilt from the node order. Edits set m_bChange, and SaveData writes only while that flag is
 * set, after first copying the item panel's edits back into the data. The stored "treeviewtype"
 * setting decides whether handlers work on the tree layout or the flat list.
 */
using IDListMgr.ClsGen;
using IDListMgr.ExtCtrl;
using IDListMgr.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace IDListMgr
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class CFrmMain : Form
    {
        /// <summary>
        /// 親データに新しいカテゴリを追加する。
        /// </summary>
        /// <param name="IDDataParent"></param>
        private void CatAdd(CIDData IDDataParent)
        {
            // The default name is the category title plus the current number of folder entries, so
            // with three folders the new one gets Title_Cat followed by "3".
            this.CatAdd(IDDataParent, this.GetTreeNodeTitleNew(true));
        }

        /// <summary>
        /// Builds a folder entry and registers it with the manager before naming it and linking its
        /// parent. It then passes the entry to the CatAdd overload that takes the parent and the
        /// new data.
        /// </summary>
        private void CatAdd(CIDData IDDataParent, String strtvNodeNameNew)
        {
            CIDData IDData = new CIDData();
            this.m_IDDataMgr.AddIDData(IDData);
            IDData.setFolder(true);
            IDData.setName(strtvNodeNameNew);

            IDData.setParent(IDDataParent);
            this.CatAdd(IDDataParent, IDData);
        }

        /// <summary>
        /// 親データにアイテムを追加して表示。
        /// </summary>
        /// <param name="IDDataParent"></param>
        private void ItemAdd(CIDData IDDataParent)
        {
            // The name is built from the item count before this item is added, so the first item
            // gets Title_Item followed by "0".
            String strtvNodeNameNew = GetTreeNodeTitleNew(false);
            CIDData IDData = new CIDData();
            m_IDDataMgr.AddIDData(IDData);
            IDData.setName(strtvNodeNameNew);
            IDData.setParent(IDDataParent);

            TreeNode tvNode = new TreeNode(strtvNodeNameNew);
            tvNode.SelectedImageKey = "file48.png";
            tvNode.ImageKey = "file48.png";
            tvNode.Tag = IDData;
            // In tree layout the node goes under the selected node. With nothing selected, the
            // data is still registered and given a parent, but no tree node is added.
            if (CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE) == CFuncGen.TREE_TYPE_TREE)
            {
                TreeNode tvN = tvIDData.SelectedNode;
                if (tvN != null)
                {
                    tvN.Nodes.Add(tvNode);
                    tvN.Expand();
                    // The counter must be zeroed before ReSetSortNo, because that method only adds
                    // to it.
                    this.m_iReSetSortNo = 0;
                    this.ReSetSortNo(tvIDData.Nodes);
                }
            }
            else
            {
                // In list layout the new item is appended at the top level, whatever the parent
                // data is.
                tvIDData.Nodes.Add(tvNode);
                this.m_iReSetSortNo = 0;
                this.ReSetSortNo(tvIDData.Nodes);
            }

            // A nonzero "DefTmplID" names a template whose items are copied into the new entry.
            // Each copy gets a free ID from GetEmptyID and sort numbers 0, 10, 20 and so on, in
            // template order.
            int iCnt = 0;
            //デフォルト項目セットの追加
            long lIDTmpl = CFuncGen.GetRegDataLong("DefTmplID");
            if (lIDTmpl != 0)
            {
                List<CTmplItem> iLst = m_TmplMgr.getTmplDataMgr().GetTmplData(lIDTmpl).GetTmplItemList();
                foreach (CTmplItem iTmplItem in iLst)
                {
                    CIDItem iIDItem = new CIDItem();
                    iIDItem.SetIDItemFromTmplItem(iTmplItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                    iIDItem.setID(IDData.GetEmptyID());
                    iIDItem.setSortNo(iCnt * 10);
                    IDData.AddItem(iIDItem);
                    iCnt++;
                }
            }

            // Selecting the new node last makes the tree show it and raise its select events.
            tvIDData.SelectedNode = tvNode;
            m_bChange = true;
        }

        /// <summary>
        /// Deep-copies the source entry, adds "_CP" to the copy's name (so "Mail" becomes
        /// "Mail_CP") and inserts its node directly after the selected node.
        /// </summary>
        private void ItemCopy(CIDData IDDataParent, CIDData IDDataSrc)
        {
            CIDData IDData = new CIDData();
            IDData.setDeepCopy(IDDataSrc);
            this.m_IDDataMgr.AddIDData(IDData);
            IDData.setParent(IDDataParent);
            IDData.setName(IDData.getName() + "_CP");

            TreeNode tvNode = new TreeNode(IDData.getName());
            tvNode.SelectedImageKey = "file48.png";
            tvNode.ImageKey = "file48.png";
            tvNode.Tag = IDData;
            // In tree layout the copy becomes a sibling of the selected node at Index + 1. With no
            // selection it is appended at the top level, and no renumbering is done.
            if (CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE) == CFuncGen.TREE_TYPE_TREE)
            {
                TreeNode tvN = tvIDData.SelectedNode;
                if (tvN != null)
                {
                    tvN.Parent.Nodes.Insert(tvN.Index + 1, tvNode);
                    tvN.Parent.Expand();

                    m_iReSetSortNo = 0;
                    this.ReSetSortNo(tvIDData.Nodes);
                }
                else
                {
                    tvIDData.Nodes.Add(tvNode);
                }
            }
            else
            {
                // In list layout the copy goes right after the selected node in the flat list, and
                // every top-level node is then renumbered.
                TreeNode tvN = tvIDData.SelectedNode;
                if (tvN != null)
                {
                    tvIDData.Nodes.Insert(tvN.Index + 1, tvNode);
                }
                else
                {
                    tvIDData.Nodes.Add(tvNode);
                }
                this.m_iReSetSortNo = 0;
                this.ReSetSortNo(tvIDData.Nodes);
            }

            tvIDData.SelectedNode = tvNode;
        }

        /// <summary>
        /// Numbers nodes in depth-first order from the shared counter m_iReSetSortNo, which the
        /// caller must zero first. Only nodes with a Tag use a number. For an untagged root with
        /// children A (which holds A1) and B, the result is A=10, A1=20 and B=30.
        /// </summary>
        private void ReSetSortNo(TreeNodeCollection tvNodesParent)
        {
            foreach (TreeNode tvN in tvNodesParent)
            {
                CIDData IDData = (CIDData)tvN.Tag;
                if (IDData != null)
                {
                    m_iReSetSortNo = m_iReSetSortNo + 10;
                    IDData.setSortNo(this.m_iReSetSortNo);
                }
                this.ReSetSortNo(tvN.Nodes);    // Root（Tag なし）の下も番号を振る
            }
        }

        /// <summary>
        /// Derives a default title from the count of entries of the requested kind. Every folder or
        /// every item that the manager returns is counted, so names can repeat after deletions.
        /// </summary>
        private String GetTreeNodeTitleNew(bool bFolder)
        {
            String strTitle = String.Empty;
            List<CIDData> iList = null;
            if (bFolder)
            {
                iList = this.m_IDDataMgr.GetIDDataFromIsFolder(true);
                strTitle = Resources.Title_Cat + iList.Count.ToString();
            }
            else
            {
                iList = this.m_IDDataMgr.GetIDDataFromIsFolder(false);
                strTitle = Resources.Title_Item + iList.Count.ToString();
            }
            return strTitle;
        }


        #region イベント

        private void mnuPassChange_Click(object sender, EventArgs e)
        {
            // The dialog is modal and gets the shared data manager.
            CFrmPassChange iFrm = new CFrmPassChange(m_IDDataMgr);
            iFrm.ShowDialog();
        }

        private void tbarFolderAdd_Click(object sender, EventArgs e)
        {
            // A category needs a selected node. Its Tag becomes the parent, and that Tag is null
            // when the root is selected.
            if (this.m_tvNodeSelected != null)
            {
                CIDData IDDataParent = (CIDData)this.m_tvNodeSelected.Tag;
                this.CatAdd(IDDataParent);
                this.m_bChange = true;
                // The change flag is set first because SaveData writes nothing without it.
                this.SaveData();
            }
        }

        private void tbarItemAdd_Click(object sender, EventArgs e)
        {
            // In tree layout a folder or the untagged root becomes the parent. When an item is
            // selected, the new item goes under that item's parent, so it becomes a sibling.
            if (CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE) == CFuncGen.TREE_TYPE_TREE)
            {
                if (this.m_tvNodeSelected != null)
                {
                    CIDData IDDataParent = (CIDData)this.m_tvNodeSelected.Tag;
                    if (IDDataParent == null || IDDataParent.isFolder())
                    {
                        this.ItemAdd(IDDataParent);
                    }
                    else
                    {
                        this.ItemAdd(IDDataParent.getParent());
                    }
                }
            }
            else
            {
                // In list layout items are created without a parent.
                this.ItemAdd(null);
            }
            // The flag is set and a save is run even in tree layout with no node selected, when
            // nothing was added.
            this.m_bChange = true;
            this.SaveData();
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            CFuncGen.OpenUrl(Resources.Help_Url);
        }

        private void mnuPassGen_Click(object sender, EventArgs e)
        {
            CFrmPassGen iFrm = new CFrmPassGen(true);
            iFrm.ShowDialog();
        }


        private void panelIDItem_Layout(object sender, LayoutEventArgs e)
        {
        }


        private void mnuIDDataAllDel_Click(object sender, EventArgs e)
        {
            // Nothing is removed until an entry is selected in the tree.
            if (this.m_IDDataSelected == null)
            {
                return;    //項目をまだ選んでいない
            }
            // Layout is suspended while the panel's controls are cleared and rebuilt, so the panel
            // lays out only once, at ResumeLayout(true).
            this.panelIDItem.SuspendLayout();
            this.m_IDDataSelected.RemoveItemAll();
            // The temporary item list is cleared along with the items, so the rebuilt view has
            // nothing left over.
            this.m_IDDataMgr.SetNodeSelected(null);
            this.m_lstDataItemTemp.Clear();
            this.ShowEmptyData();
            this.SetIDItemToItemView(this.m_IDDataSelected);
            this.panelIDItem.ResumeLayout(true);
        }

        private void mnuTreeNodeOpenAll_Click(object sender, EventArgs e)
        {
            // The change flag is set so that SaveData goes ahead after the expand state changes.
            this.tvIDData.ExpandAll();
            this.m_bChange = true;
            this.SaveData();
        }

        private void mnuTreeNodeCloseAll_Click(object sender, EventArgs e)
        {
            this.tvIDData.CollapseAll();
            this.m_bChange = true;
            this.SaveData();
        }

        private void mnuItemTreeViewTree_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree in nested layout, refreshes the favorites tree, then gives focus
            // to the main tree and selects its top node.
            SetIDDataToTreeViewTypeTree();
            m_ViewTreeFav.SetDTFavoriteToTreeView();

            tvIDData.Focus();
            tvIDData.Select();
            tvIDData.SelectedNode = tvIDData.TopNode;
        }

        private void mnuItemTreeViewList_Click(object sender, EventArgs e)
        {
            SetIDDataToTreeViewTypeList();
        }

        /// <summary>
        /// Rebuilds the left pane as a flat list of items in the order set by the "SortTypeTree"
        /// setting. Folders are never listed.
        /// </summary>
        private void SetIDDataToTreeViewTypeList()
        {
            // The old nodes are cleared before the try block, so if sorting fails the pane is left
            // empty.
            tvIDData.Nodes.Clear();

            try
            {
                //変数宣言
                int iType = CFuncGen.GetRegDataInt("SortTypeTree", CSortMgr.SORT_TYPE_NONE);
                List<CIDData> lstCIDData = m_IDDataMgr.GetIDDataList();

                //ソート
                CSortMgr.SortIDData(lstCIDData, iType);

                TreeNode tvnSelectNode = null;
                int iFlg = CFuncGen.GetRegDataInt("VisibleNoneFlag", 0);

                foreach (CIDData IDD in lstCIDData)
                {
                    // An entry marked not-shown is left out while "VisibleNoneFlag" is 0, and its
                    // parent is passed to SetNodeSelected instead.
                    if (IDD.isIDVisibleNone() && iFlg == 0)
                    {
                        //Visibleの状態が[表示なし]で[表示設定メニュー]が[表示なし]==[0]のとき
                        this.m_IDDataMgr.SetNodeSelected(IDD.getParent());
                    }
                    else
                    {
                        if (!IDD.isFolder())
                        {
                            TreeNode tvNode = new TreeNode(IDD.getName());
                            tvNode.Tag = IDD;
                            // An icon is used when the image list holds a key of "Other_" plus the
                            // entry's icon file name. Otherwise the node falls back to file48.png.
                            string sIconOtherFileName = "Other_" + IDD.GetIconFileName();
                            if (tvIDData.ImageList.Images[sIconOtherFileName] == null)
                            {
                                tvNode.ImageKey = "folder_close48.png";
                                tvNode.SelectedImageKey = "folder_open48.png";
                                if (!IDD.isFolder())
                                {
                                    tvNode.ImageKey = "file48.png";
                                    tvNode.SelectedImageKey = "file48.png";
                                }
                            }
                            else
                            {
                                tvNode.ImageKey = sIconOtherFileName;
                                tvNode.SelectedImageKey = sIconOtherFileName;
                            }
                            tvIDData.Nodes.Add(tvNode);
                            // The entry marked as selected in the data becomes the selected node
                            // once the list is built. If no entry is marked, the selection stays
                            // null.
                            if (IDD.isNodeSelected())
                            {
                                tvnSelectNode = tvNode;
                            }
                        }
                    }
                }

                if (tvIDData.TopNode != null)
                {
                    tvIDData.TopNode.Expand();
                }
                // The item panel is cleared and reset to the empty state, because the previous
                // selection's node no longer exists.
                panelIDItem.Controls.Clear();
                this.ShowEmptyData();

                tvIDData.SelectedNode = tvnSelectNode;
            }
            catch (ArgumentException iexFormat)
            {
                MessageBox.Show(iexFormat.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On an ArgumentException the method returns before storing the layout or updating
                // the menus, so the stored setting still names the old layout.
                return;
            }

            CFuncGen.WriteRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_LIST);

            mnuItemTreeViewTree.Checked = false;
            mnuItemTreeViewList.Checked = true;
            // Open and close menus and drag-and-drop are turned off, because the flat list has no
            // hierarchy.
            mnuItemTreeOpenClose.Enabled = false;
            this.tvIDData.AllowDrop = false;

            // Removing a handler that is not attached does nothing, so both removals are harmless
            // on the first build.
            this.tvIDData.NodeMouseClick -= new TreeNodeMouseClickEventHandler(this.tvIDData_NodeMouseClick);
            this.tvIDData.MouseUp -= new MouseEventHandler(this.tvIDData_MouseUp);    // 作り直すたびに重ねない
            this.tvIDData.MouseUp += new MouseEventHandler(this.tvIDData_MouseUp);
        }

        /// <summary>
        /// Renumbers the given entry's items in their current list order.
        /// </summary>
        private void ReSetIDItemSortNo(CIDData IDData)
        {
            ReSetIDItemSortNo(IDData.GetIDItemList());
        }

        /// <summary>
        /// Items get 10, 20, 30 and so on from the counter field. The counter is reset to 0 after
        /// the loop, so numbering starts at 10 only if the field is 0 when the method begins.
        /// </summary>
        private void ReSetIDItemSortNo(List<CIDItem> lstIDItem)
        {
            foreach (CIDItem iIDIItem in lstIDItem)
            {
                this.m_iReSetIDItemSortNo = this.m_iReSetIDItemSortNo + 10;
                iIDIItem.setSortNo(this.m_iReSetIDItemSortNo);
            }
            this.m_iReSetIDItemSortNo = 0;
        }

        private void mnuItemChangeItemPos_Click(object sender, EventArgs e)
        {
            this.ShowChangeItemPosDlg();
        }

        private void ShowChangeItemPosDlg()
        {
            //現在のデータを保存する。
            CIDData IDData = m_IDDataSelected;    // 項目ビューに表示中の項目
            // Edits still in the panel's controls are copied into the items first. Only then are
            // the items renumbered, so the dialog shows the current values in the current order.
            this.SaveDataToCIDItems(panelIDItem.Controls);
            this.ReSetIDItemSortNo(IDData);
            //変更順を表示する。
            CFrmChangeItemPos iFrmChItmPos = new CFrmChangeItemPos(this.m_IDDataSelected, this.m_AppDataAll.GetPicMgr().GetIconOtherImageList());
            // The dialog gets the same entry object, so on OK its item list already holds the new
            // order. The temporary list and the view are rebuilt from that list before saving.
            if (iFrmChItmPos.ShowDialog() == DialogResult.OK)
            {
                m_lstDataItemTemp.Clear();
                m_lstDataItemTemp.AddRange(IDData.GetIDItemList());
                SetIDItemToItemView(IDData);
                m_bChange = true;
                SaveData();
            }
        }

        #endregion イベント


        /// <summary>
        /// Stores the handle of the window that is in the foreground when the form is entered.
        /// </summary>
        private void CFrmMain_Enter(object sender, EventArgs e)
        {
            //前ウィンドウのポインタを取得する。
            m_ipTempPreWin = CWinApi.GetForegroundWindow();
        }

        private void mnuItemVisibleNoneFlag_Click(object sender, EventArgs e)
        {
            // Panel edits are flushed before the rebuild clears the view. The flag then flips
            // between 0 and 1, and both trees are rebuilt so that entries marked not-shown appear
            // or disappear.
            SaveDataToCIDItems(panelIDItem.Controls);
            if (CFuncGen.GetRegDataInt("VisibleNoneFlag", 0) == 0)
            {
                CFuncGen.WriteRegDataInt("VisibleNoneFlag", 1);
            }
            else
            {
                CFuncGen.WriteRegDataInt("VisibleNoneFlag", 0);
            }
            SetIDDataToTreeView();
            m_ViewTreeFav.SetDTFavoriteToTreeView();
        }

        private void tsmItemVisible_DropDownOpening(object sender, EventArgs e)
        {
            // Keeps the menu check mark in step with the stored flag each time the menu opens.
            if (CFuncGen.GetRegDataInt("VisibleNoneFlag", 0) == 1)
            {
                mnuItemVisibleNoneFlag.Checked = true;
            }
            else
            {
                mnuItemVisibleNoneFlag.Checked = false;
            }
        }

        private void CFrmMain_Resize(object sender, EventArgs e)
        {
            this.panelIDItem.SuspendLayout();
            if (WindowState != FormWindowState.Minimized)
            {
                // The size is stored only when the window is not minimized and the stored
                // maximized flag is 0.
                if (CFuncGen.GetRegDataInt("WinMainSizeMax", 0) == 0)
                {
                    CFuncGen.WriteRegDataInt("WinMainSizeWidth", Size.Width);
                    CFuncGen.WriteRegDataInt("WinMainSizeHeight", Size.Height);
                }
            }
            this.panelIDItem.ResumeLayout();
        }

        private void CFrmMain_Move(object sender, EventArgs e)
        {
            // A minimized window reports a position that is not its real place on screen, so the
            // position is not stored then.
            if (WindowState != FormWindowState.Minimized)
            {
                CFuncGen.WriteRegDataInt("WinMainPosX", Location.X);
                CFuncGen.WriteRegDataInt("WinMainPosY", Location.Y);
            }
        }

        private void CFrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The login timer is stopped and closed, and the global mouse hook is removed, before
            // the layout settings are stored and the data saved.
            if (this.m_TimerLogin != null)
            {
                this.m_TimerLogin.Stop();
                this.m_TimerLogin.Close();
            }
            GlobalMouseCapture.UnhookMouse();

            //ウィンドウサイズ・位置の保存
            if (WindowState == FormWindowState.Maximized)
            {
                // When the window is maximized only the flag is stored, so the last stored normal
                // size and position are kept. When it is minimized, neither the flag nor the size
                // changes.
                CFuncGen.WriteRegDataInt("WinMainSizeMax", 1);
            }
            else if (WindowState != FormWindowState.Minimized)
            {
                CFuncGen.WriteRegDataInt("WinMainSizeMax", 0);
                if (WindowState != FormWindowState.Minimized)
                {
                    CFuncGen.WriteRegDataInt("WinMainPosX", Location.X);
                    CFuncGen.WriteRegDataInt("WinMainPosY", Location.Y);
                }
                CFuncGen.WriteRegDataInt("WinMainSizeWidth", Size.Width);
                CFuncGen.WriteRegDataInt("WinMainSizeHeight", Size.Height);
            }

            // The splitter distance is stored in every state, and the data is saved
            // unconditionally, because the flag is forced to true.
            CFuncGen.WriteRegDataInt("WinMainSplitDis", this.sptCont1.SplitterDistance);
            this.m_bChange = true;
            this.SaveData();
        }

        private void CFrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #region ある程度固定のもの

        /// <summary>
        /// NoSameNumber内部カウンタがかぶらないよう毎回新規取得するおまじない
        /// </summary>
        /// <returns></returns>
        public long GetNoSameNumber()
        {
            // Waits until DateTime.Now.Ticks differs from its value at the start, sleeping 1 ms on
            // each pass, for at most 200,000,000 passes. It returns the first different tick
            // value, or the last value read if the loop runs out.
            long currentTicks = DateTime.Now.Ticks;
            long newTicks = currentTicks;
            for (int j = 0; j < 200000000; ++j)
            {
                if (newTicks != currentTicks) break;
                newTicks = DateTime.Now.Ticks;
                System.Threading.Thread.Sleep(1);
            }
            return newTicks;
        }

        /// <summary>
        /// データベースを保存する。
        /// </summary>
        private void SaveData()
        {
            // Nothing is written unless a change is flagged and the manager exists.
            if (this.m_bChange && this.m_IDDataMgr != null)
            {
                try
                {
                    this.mnuSaveOverWrite.Enabled = false;
                    // The panel's edits must be copied into the items before the manager writes,
                    // or the values still being typed would not be saved.
                    this.SaveDataToCIDItems(this.panelIDItem.Controls);
                    this.m_IDDataMgr.SaveData();
                    this.mnuSaveOverWrite.Enabled = true;
                    // The flag is cleared only after a save succeeds. After an exception it stays
                    // true, so a later SaveData call tries again.
                    this.m_bChange = false;
                }
                catch (Exception e)
                {
                    CFuncGen.d("SaveData", e.ToString());
                    MessageBox.Show(e.Message, Resources.Title_Warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        #endregion

        #region TreeFavorite

        private void contmnuItemFavAdd_Click(object sender, EventArgs e)
        {
            CFrmTreeFavoriteSelect iFrmTFSel = new CFrmTreeFavoriteSelect(m_AppDataAll);
            DialogResult iRes = iFrmTFSel.ShowDialog();
            //ダイアログで追加・削除したフォルダを反映する。
            m_ViewTreeFav.SetDTFavoriteToTreeView();
            // The favorites tree was refreshed before this check, so folders the dialog added or
            // removed show even when it is cancelled. On OK the selected main-tree entry is added
            // as a favorite under the chosen folder.
            if (iRes == DialogResult.OK)
            {
                //favoriteに追加する。
                CDTFavorite iDTFaveParentSelect = iFrmTFSel.GetSelectedDTFavorite();
                CIDData iIDData = (CIDData)m_tvNodeSelected.Tag;
                if (iIDData != null)
                {
                    CDTFavorite iDTFaveNew = m_AppDataAll.GetMgrFavorite().AddDTFavorite(iIDData, iDTFaveParentSelect, false, true, false, DateTime.Now, null);
                    //treeviewに追加する。
                    TreeNode iTVNodeFaveFolderParent = m_ViewTreeFav.SearchNode(tvIDDataFav.Nodes[0], iDTFaveParentSelect) ?? tvIDDataFav.Nodes[0];	//Rootは検索対象外
                    m_ViewTreeFav.AddChildNode(iTVNodeFaveFolderParent, iDTFaveParentSelect, iDTFaveNew);
                    TreeNode tvNodeNew = iTVNodeFaveFolderParent.LastNode;    // 追加したノード
                    if (iTVNodeFaveFolderParent != null)
                    {
                        iTVNodeFaveFolderParent.Expand();
                        tvIDDataFav.SelectedNode = tvNodeNew;
                    }
                }
                m_bChange = true;
                this.SaveData();
            }
        }

        public ContextMenuStrip GetcontmnuTVFavItem()
        {
            return this.contmnuTVFavItem;
        }

        /// <summary>
        /// Passes the newly selected favorites node to the favorites view, which shows it in the
        /// item panel.
        /// </summary>
        private void tvIDDataFav_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //コントロールの表示設定
            m_AppDataAll.GetMgrFavorite();
            m_ViewTreeFav.OnAfterSelect(panelIDItem, tvIDDataFav.SelectedNode);
            m_bChange = true;
        }

        private void tvIDDataFav_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            m_ViewTreeFav.OnBeforeSelect(panelIDItem, e);
        }

        private void tvIDDataFav_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // The node's Tag is null for the root, so collapsing the root neither records state
            // nor sets the change flag.
            CDTFavorite iDTFave = (CDTFavorite)e.Node.Tag;
            if (iDTFave != null)
            {
                m_ViewTreeFav.OnAfterCollapse(iDTFave);
                m_bChange = true;
            }
        }

        private void tvIDDataFav_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // As with collapsing, only nodes with a favorite in their Tag have their expanded
            // state recorded.
            CDTFavorite iDTFave = (CDTFavorite)e.Node.Tag;
            if (iDTFave != null)
            {
                m_ViewTreeFav.OnAfterExpand(iDTFave);
                m_bChange = true;
            }
        }

        private void contmnuFavCatAdd2_Click(object sender, EventArgs e)
        {
            // These favorites edits only set the change flag, and the data is saved by a later
            // SaveData call.
            m_ViewTreeFav.AddCat();
            m_bChange = true;
        }

        private void contmnuFavItemDel_Click(object sender, EventArgs e)
        {
            m_ViewTreeFav.RemoveDTFavorite();
            m_bChange = true;
        }

        private void tabTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl iTabCont = (TabControl)sender;
            //TreeViewの選択Indexが0のとき、右ペインにIDItemを表示する。
            if (iTabCont.SelectedIndex == CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL)
            {
                panelIDItem.Controls.Clear();
                ShowEmptyData();
                TreeNode tvNodeFaveSelected = m_ViewTreeFav.GetSelectedNode();
                if (tvNodeFaveSelected != null)
                {
                    CDTFavorite iDTFave = (CDTFavorite)tvNodeFaveSelected.Tag;
                    if (iDTFave != null)
                    {
                        iDTFave.isFolder();
                    }
                }

                if (!m_bDragging)
                {
                    SelectNodeActionLikeLeftClick(m_tvNodeSelected);
                }

                //レジストリ
                CFuncGen.WriteRegDataInt("Tree_View_Show_Type", CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL);

                tvIDData.Focus();
                tvIDData.Select();
            }
            else if (iTabCont.SelectedIndex == CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE)
            {
                //レジストリ
                CFuncGen.WriteRegDataInt("Tree_View_Show_Type", CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE);

                // The favorites tab shows its own selected node in the shared item panel.
                m_ViewTreeFav.OnAfterSelect(panelIDItem, m_ViewTreeFav.GetSelectedNode());
                tvIDDataFav.Focus();
                tvIDDataFav.Select();
            }
            m_bChange = true;
        }

        public Panel GetPanel()
        {
            return panelIDItem;
        }

        #endregion TreeFavorite

        #region Menu

        /// <summary>
        /// Both trees are rebuilt only when the dialog returns OK. SaveData then writes only if a
        /// change was already flagged.
        /// </summary>
        private void mnuItemInVisibleItemList_Click(object sender, EventArgs e)
        {
            CFrmNoShowItemList iTemp = new CFrmNoShowItemList(m_AppDataAll);
            if (iTemp.ShowDialog() == DialogResult.OK)
            {
                SetIDDataToTreeView();
                m_ViewTreeFav.SetDTFavoriteToTreeView();
                SaveData();
            }
        }


        private void mnuSaveToCSV_Click(object sender, EventArgs e)
        {
            // Export needs the password, which is checked against the database file. Its path
            // joins the "pathdatadb" folder and the "DBFileName" name.
            CFrmChkPass iFrmPass = new CFrmChkPass();
            if (iFrmPass.ShowDialog() == DialogResult.OK)
            {
                String strDirName = CFuncGen.GetRegDataString("pathdatadb", "");
                String strFileName = CFuncGen.GetRegDataString("DBFileName", "");
                if (CIDDataCore.isPassValid(System.IO.Path.Combine(strDirName, strFileName), iFrmPass.m_strPass))
                {
                    //csvファイルを選んでもらう。
                    this.saveFDlg.InitialDirectory = strDirName;
                    this.saveFDlg.FileName = "";
                    this.saveFDlg.OverwritePrompt = true;
                    this.saveFDlg.AddExtension = true;
                    this.saveFDlg.DefaultExt = "csv";
                    // With DefaultExt set to "csv", the filter becomes "csv|*.csv".
                    this.saveFDlg.Filter = this.saveFDlg.DefaultExt + "|*." + this.saveFDlg.DefaultExt;
                    if (this.saveFDlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // Write errors are logged and shown, and the form stays open.
                            m_IDDataMgr.WriteCSV(this.saveFDlg.FileName);
                        }
                        catch (Exception ex)
                        {
                            CFuncGen.d("WriteCSV", ex.ToString());
                            MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Msg_Error_Pass_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void mnuSearch_Click(object sender, EventArgs e)
        {
            CFrmSearch iFrm = new CFrmSearch(m_AppDataAll, tvIDData);
            // Search opens without blocking the form, and it works on the main tree control.
            iFrm.Show();
        }

        private void mnuitemNodeMove_Click(object sender, EventArgs e)
        {
            // Flips the flag and stores its new value under "NodeMoveAllow", then sets the menu
            // check mark to the same value.
            if (m_bNodeMoveNotAllow == true)
            {
                m_bNodeMoveNotAllow = false;
            }
            else
            {
                m_bNodeMoveNotAllow = true;
            }
            CFuncGen.WriteRegDataBool("NodeMoveAllow", m_bNodeMoveNotAllow);

            mnuitemNodeMove.Checked = m_bNodeMoveNotAllow;
        }

        private void mnuChangeParentID_Click(object sender, EventArgs e)
        {
            string sInID;
            string sInPID;

            // The selected node's Tag must hold an entry. The dialog starts with that entry's
            // current parent ID and ID as text.
            CIDData iIDData = (CIDData)m_tvNodeSelected.Tag;
            if (iIDData != null)
            {
                frmChangeID iFrm = new frmChangeID(iIDData.getParentID().ToString(), iIDData.getID().ToString());
                if (iFrm.ShowDialog() == DialogResult.OK)
                {
                    sInPID = iFrm.m_strParentID;
                    sInID = iFrm.m_strID;

                    long iPID;
                    long iID;

                    // Both strings are read with long.Parse. The parent entry is then looked up by
                    // the new parent ID.
                    iPID = long.Parse(sInPID);
                    iID = long.Parse(sInID);

                    CIDData iIDParent = this.m_IDDataMgr.GetIDData(iPID);

                    // The parent object, the parent ID and the entry's own ID are all set before
                    // saving. Both trees are then rebuilt from the changed data.
                    iIDData.setParent(iIDParent);
                    iIDData.setParentID(iPID);
                    iIDData.setID(iID);

                    m_bChange = true;
                    SaveData();
                    this.SetIDDataToTreeView();
                    m_ViewTreeFav.SetDTFavoriteToTreeView();
                }
            }
        }


        private void mnuMgrIcon_Click(object sender, EventArgs e)
        {
            // Opens the icon manager as a modal dialog.
            CFrmMgrIcon iFrm = new CFrmMgrIcon();
            iFrm.ShowDialog();
        }

        #endregion Menu

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when disposing is true, then lets
            // the base Form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

    }
}

/*
 * Drives the main form through its menu, drag and dialog handlers to test the entry tree and the
 * favorites tree: adding, copying, deleting, moving, sorting, hiding and restoring entries, and
 * registering favorites. Each test seeds a TestDB, calls Run, which writes the tree settings to
 * the registry, logs in and disposes the form afterwards, and then often reopens the database to
 * check what was saved. Registry values outlive a test, so any test that switches the view type,
 * the hidden-entry flag or the sort order writes the defaults back in a finally block. The Find,
 * Node and Selected helpers link CIDData objects to their tree nodes through TreeNode.Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using Xunit;

namespace IDListMgr.Tests
{
    // ジョブ 8〜12：項目のツリー
    public class JobTreeTests
    {
        /// <summary>
        /// Starts from one entry holding one ID item. The final reopen expects only that entry and
        /// the entry added at Root, named 項目1, because the folder is deleted together with its
        /// child, and the copy is deleted separately.
        /// </summary>
        [Fact]
        public void Job08_AddCopyDeleteFoldersAndEntries()
        {
            using (TestDB DB = new TestDB())
            {
                DB.AddItem(DB.Add("既存", false), CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
                Run(DB, (frmMain, tv) =>
                {
                    CIDData Old = Find(frmMain, "既存");
                    UI.Click(frmMain, "mnuIDDataAllDel_Click");    // まだ何も選んでいない：何もしない
                    UI.Click(frmMain, "tbarItemAdd_Click");        // Root を選んだまま
                    // With Root selected, tbarItemAdd_Click adds a top-level entry: its parent is
                    // null, but its node hangs under the Root node tv.Nodes[0], and the new node
                    // becomes the selection.
                    CIDData Entry = Selected(tv);
                    Assert.Null(Entry.getParent());
                    Assert.Same(tv.Nodes[0], tv.SelectedNode.Parent);

                    // Adding selects the new entry, so Root is selected again to make the new
                    // folder top-level instead of placing it under the entry.
                    tv.SelectedNode = tv.Nodes[0];
                    UI.Click(frmMain, "contmnuCatAdd_Click");
                    CIDData Folder = Selected(tv);
                    Assert.True(Folder.isFolder());
                    // The new folder is still selected, so contmnuItemAdd_Click puts the child
                    // inside it.
                    UI.Click(frmMain, "contmnuItemAdd_Click");
                    CIDData Child = Selected(tv);
                    Assert.Same(Folder, Child.getParent());
                    Assert.True(0 < Entry.getSortNo() && Entry.getSortNo() < Child.getSortNo());    // ツリーの順に番号を振り直す
                    // The copy takes the source name plus _CP, stays in the same folder and
                    // becomes the selection, so the delete that follows removes the copy and not
                    // Child.
                    UI.Click(frmMain, "contmnuItemCopy_Click");
                    CIDData Copy = Selected(tv);
                    Assert.Equal(Child.getName() + "_CP", Copy.getName());
                    Assert.Same(Folder, Copy.getParent());
                    UI.Click(frmMain, "contmnuItemDel_Click");
                    Assert.DoesNotContain(Copy, Mgr(frmMain).GetIDDataList());

                    tv.SelectedNode = Node(tv, Folder);
                    UI.Click(frmMain, "contmnuCatDel_Click");
                    Assert.Null(Node(tv, Folder));

                    // Old is selected first and Root last, so the delete-all is tested on Root
                    // right after a real entry was selected, and it must still leave Old's single
                    // seeded item in place.
                    tv.SelectedNode = Node(tv, Old);
                    tv.SelectedNode = tv.Nodes[0];
                    UI.Click(frmMain, "mnuIDDataAllDel_Click");    // Root を選んでいる：何もしない
                    Assert.Single(Old.GetIDItemList());
                    tv.SelectedNode = Node(tv, Old);
                    UI.Click(frmMain, "mnuIDDataAllDel_Click");
                    Assert.Empty(Old.GetIDItemList());
                });
                // The names are sorted before comparing, because the order of the reloaded list is
                // not part of what is checked.
                using (TestDB DB2 = DB.Reopen())
                {
                    Assert.Equal(new[] { "既存", "項目1" }, DB2.m_IDDataMgr.GetIDDataList().Select(d => d.getName()).OrderBy(s => s));
                }
            }
        }

        /// <summary>
        /// Favorites are set on Work, Mail, Deep1 and 残す, but not on SubDir, so deleting Work must
        /// reach a favorite two levels down through SubDir. Afterwards only 残す may remain, both in
        /// memory and after a reopen.
        /// </summary>
        [Fact]
        public void Job08_DeletingAFolderTakesItsWholeSubtreeAndTheirFavorites()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Work = DB.Add("Work", true);
                CIDData Keep = DB.Add("残す", false);
                foreach (CIDData IDData in new[] { Work, DB.Add("Mail", false, Work), DB.Add("Deep1", false, DB.Add("SubDir", true, Work)), Keep })
                {
                    DB.m_AppDataAll.GetMgrFavorite().AddDTFavorite(IDData, null, false, false, false, DateTime.Now, null);
                }
                Run(DB, (frmMain, tv) =>
                {
                    tv.SelectedNode = Node(tv, Find(frmMain, "Work"));
                    UI.Click(frmMain, "contmnuCatDel_Click");
                    Assert.Equal(new[] { "残す" }, Mgr(frmMain).GetIDDataList().Select(d => d.getName()));
                    // Skip(1) drops the first node of the flattened favorites tree, its root node,
                    // leaving only the favorites themselves.
                    Assert.Equal(new[] { "残す" }, UI.Nodes(UI.Get<TreeView>(frmMain, "tvIDDataFav").Nodes).Skip(1).Select(n => n.Text));
                });
                using (TestDB DB2 = DB.Reopen())
                {
                    Assert.Equal(new[] { "残す" }, DB2.m_IDDataMgr.GetIDDataList().Select(d => d.getName()));
                    Assert.Equal(new[] { "残す" }, DB2.m_AppDataAll.GetMgrFavorite().GetDTFavoriteList().Select(f => f.GetIDData().getName()));
                }
            }
        }

        /// <summary>
        /// Moves, copies and blocked drops go through the tvIDData_DragDrop handler. A copy leaves
        /// the source where it is and adds a new entry with the same name, so those copies are
        /// found with a name-and-parent predicate rather than with Find.
        /// </summary>
        [Fact]
        public void Job09_DragDropMovesOrCopies_MoveCanBeForbidden_ParentChangesByID()
        {
            using (TestDB DB = new TestDB())
            {
                DB.Add("フォルダ", true);
                DB.Add("項目", false);
                DB.Add("別", false);
                Run(DB, (frmMain, tv) =>
                {
                    CIDData Folder = Find(frmMain, "フォルダ"), Entry = Find(frmMain, "項目"), Other = Find(frmMain, "別");
                    // A move onto a folder reparents the entry, and its node becomes the first
                    // child of the folder's node.
                    Drop(frmMain, tv, Node(tv, Entry), Node(tv, Folder), DragDropEffects.Move);
                    Assert.Same(Folder, Entry.getParent());
                    Assert.Same(Entry, Node(tv, Folder).Nodes[0].Tag);

                    // Root へコピー：元は フォルダ に残る
                    Drop(frmMain, tv, Node(tv, Folder).Nodes[0], tv.Nodes[0], DragDropEffects.Copy);
                    Assert.Same(Folder, Entry.getParent());
                    // Single fails when there are zero or several matches, so it also proves that
                    // the copy was made exactly once.
                    Assert.Single(Mgr(frmMain).GetIDDataList(), d => d.getName() == "項目" && d.getParent() == null);

                    // フォルダでないところへは落とせない
                    Drop(frmMain, tv, Node(tv, Other), Node(tv, Entry), DragDropEffects.Move);
                    Assert.Null(Other.getParent());

                    // フォルダへコピー：元は Root に残る
                    Drop(frmMain, tv, Node(tv, Other), Node(tv, Folder), DragDropEffects.Copy);
                    Assert.Null(Other.getParent());
                    Assert.Single(Mgr(frmMain).GetIDDataList(), d => d.getName() == "別" && d.getParent() == Folder);

                    // After this toggle, NodeMoveAllow reads true in the registry and an ItemDrag
                    // leaves m_bDragging false, so no drag starts. The second click in finally
                    // toggles the value back, so other tests start with dragging allowed.
                    UI.Click(frmMain, "mnuitemNodeMove_Click");
                    try
                    {
                        Assert.True(CFuncGen.GetRegDataBool("NodeMoveAllow", false));
                        UI.Call(frmMain, "tvIDData_ItemDrag", tv, new ItemDragEventArgs(MouseButtons.Left, Node(tv, Other)));
                        Assert.False(UI.Get<bool>(frmMain, "m_bDragging"));
                    }
                    finally
                    {
                        UI.Click(frmMain, "mnuitemNodeMove_Click");
                    }

                    tv.SelectedNode = Node(tv, Other);
                    // OK in frmChangeID with Folder's ID as the parent ID moves Other under
                    // Folder, and the rebuilt tree shows Other's node as a child of Folder's node.
                    UI.OnForm<frmChangeID>(frm =>
                    {
                        UI.Get<TextBox>(frm, "txtParentID").Text = Folder.getID().ToString();
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "mnuChangeParentID_Click");
                    Assert.Same(Folder, Other.getParent());
                    Assert.NotNull(Node(tv, Folder).Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Tag == Other));
                });
            }
        }

        /// <summary>
        /// Favorites are added for C, A and B with no parent, so all three sit directly under the
        /// favorites root even though C is inside B in the entry tree. That lets the sort order be
        /// checked on a flat list.
        /// </summary>
        [Fact]
        public void Job10_TreeOrList_OpenCloseAll_SortedByTheOptions()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData B = DB.Add("B", true);
                foreach (CIDData IDData in new[] { DB.Add("C", false, B), DB.Add("A", false), B })
                {
                    DB.m_AppDataAll.GetMgrFavorite().AddDTFavorite(IDData, null, false, false, false, DateTime.Now, null);
                }
                Run(DB, (frmMain, tv) =>
                {
                    TreeView tvFav = UI.Get<TreeView>(frmMain, "tvIDDataFav");
                    try
                    {
                        // In list view only the entries that are not folders are shown, at top
                        // level: A and C without folder B. The choice is saved as treeviewtype 1.
                        UI.Click(frmMain, "mnuItemTreeViewList_Click");
                        Assert.Equal(new[] { "A", "C" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
                        Assert.Equal(1, CFuncGen.GetRegDataInt("treeviewtype", 0));

                        // The sort order is written before switching back to tree view, because
                        // the rebuilt trees take the order from the registry. Descending puts
                        // folder B before entry A under Root, and orders the favorites C, B, A.
                        CFuncGen.WriteRegDataInt("SortTypeTree", CSortMgr.SORT_TYPE_DESC);
                        UI.Click(frmMain, "mnuItemTreeViewTree_Click");
                        Assert.Equal(new[] { "B", "A" }, tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                        Assert.Equal(new[] { "C", "B", "A" }, tvFav.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));    // お気に入りの項目同士も名前順
                        CFuncGen.WriteRegDataInt("SortTypeTree", CSortMgr.SORT_TYPE_ASC);
                        UI.Click(frmMain, "mnuItemTreeViewTree_Click");
                        Assert.Equal(new[] { "A", "B" }, tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                        Assert.Equal(new[] { "A", "B", "C" }, tvFav.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                        // Close-all collapses even the Root node, and open-all expands folder B,
                        // which holds C.
                        UI.Click(frmMain, "mnuTreeNodeCloseAll_Click");
                        Assert.False(tv.Nodes[0].IsExpanded);
                        UI.Click(frmMain, "mnuTreeNodeOpenAll_Click");
                        Assert.True(Node(tv, Find(frmMain, "B")).IsExpanded);
                    }
                    finally
                    {
                        // Resets the view type because the registry value would otherwise start
                        // the next test in list view.
                        CFuncGen.WriteRegDataInt("treeviewtype", 0);
                    }
                });
            }
        }

        [Fact]
        public void Job11_FavoritesAddToRootAndFolder_Delete()
        {
            using (TestDB DB = new TestDB())
            {
                DB.Add("項目", false);
                Run(DB, (frmMain, tv) =>
                {
                    CIDData Entry = Find(frmMain, "項目");
                    CMgrFavorite MgrFav = UI.Get<CAppDataAll>(frmMain, "m_AppDataAll").GetMgrFavorite();
                    TreeView tvFav = UI.Get<TreeView>(frmMain, "tvIDDataFav");
                    tv.SelectedNode = Node(tv, Entry);
                    // The entry 項目 is selected in the main tree, so the favorite refers to it.
                    // Passing null picks the favorites root in the selection dialog, which gives a
                    // favorite with no parent.
                    AddFav(frmMain, null);                    // Root を選ぶ
                    CDTFavorite Fav = MgrFav.GetDTFavoriteList().Single();
                    Assert.Same(Entry, Fav.GetIDData());
                    Assert.Null(Fav.getParent());
                    Assert.Same(Fav, tvFav.Nodes[0].Nodes[0].Tag);

                    // Tab 1 is the favorites tab. Selecting it makes contmnuFavCatAdd2_Click act
                    // on tvIDDataFav, and the new folder node becomes the selection.
                    UI.Get<TabControl>(frmMain, "tabTree").SelectedIndex = 1;
                    tvFav.SelectedNode = tvFav.Nodes[0];
                    UI.Click(frmMain, "contmnuFavCatAdd2_Click");
                    CDTFavorite FavFolder = (CDTFavorite)tvFav.SelectedNode.Tag;
                    Assert.True(FavFolder.isFolder());
                    Assert.True(0 < Fav.getSortNo() && Fav.getSortNo() < FavFolder.getSortNo());    // ツリーの順に番号を振り直す

                    // The entry is still selected in the main tree, so this registers a second
                    // favorite for it under FavFolder, appended last in the list.
                    AddFav(frmMain, FavFolder);
                    Assert.Same(FavFolder, MgrFav.GetDTFavoriteList().Last().getParent());

                    tvFav.SelectedNode = UI.Nodes(tvFav.Nodes).First(n => n.Tag == Fav);
                    UI.Click(frmMain, "contmnuFavItemDel_Click");
                    Assert.DoesNotContain(Fav, MgrFav.GetDTFavoriteList());
                    // The two that remain are FavFolder and the favorite registered inside it.
                    Assert.Equal(2, MgrFav.GetDTFavoriteList().Count);
                    UI.Get<TabControl>(frmMain, "tabTree").SelectedIndex = 0;

                    // 選択画面の右クリック：そのノードが選ばれ、メニューの削除・フォルダ追加がタブにも出る
                    CDTFavorite Fav2 = MgrFav.GetDTFavoriteList().Last();
                    // Edits made in the selection dialog reach MgrFav at once. Starting from 2
                    // (FavFolder and Fav2), deleting Fav2 leaves 1 and adding a folder under
                    // FavFolder brings the count back to 2.
                    UI.OnForm<CFrmTreeFavoriteSelect>(frm =>
                    {
                        TreeView tvSel = UI.Get<TreeView>(frm, "tvFavSelect");
                        foreach (CDTFavorite DTFav in new[] { Fav2, FavFolder })
                        {
                            tvSel.SelectedNode = tvSel.Nodes[0];
                            TreeNode tvNode = UI.Nodes(tvSel.Nodes).First(n => n.Tag == DTFav);
                            UI.Call(frm, "tvFavSelect_NodeMouseClick", tvSel, new TreeNodeMouseClickEventArgs(tvNode, MouseButtons.Right, 1, 5, 5));
                            UI.Get<ContextMenuStrip>(frm, "contmnuTVFavItem").Close();
                            Assert.Same(tvNode, tvSel.SelectedNode);
                            UI.Get<ToolStripMenuItem>(frm, DTFav == Fav2 ? "contmnuFavItemDel" : "contmnuFavCatAdd2").PerformClick();
                        }
                        Assert.Equal(2, MgrFav.GetDTFavoriteList().Count);
                        UI.Get<ToolStripMenuItem>(frm, "contmnuFavItemDel").PerformClick();    // 追加したフォルダを削除：親が選ばれ、そこへ登録
                        Assert.Same(FavFolder, tvSel.SelectedNode.Tag);
                        UI.Get<Button>(frm, "btnSave").PerformClick();
                    });
                    // Opens the selection dialog, then registers under FavFolder, the node left
                    // selected after the added folder was deleted. The flattened tags read
                    // favorites root (null), FavFolder, then Fav3.
                    UI.Click(frmMain, "contmnuItemFavAdd_Click");
                    CDTFavorite Fav3 = MgrFav.GetDTFavoriteList().Last();
                    Assert.Same(FavFolder, Fav3.getParent());
                    Assert.Equal(new object[] { null, FavFolder, Fav3 }, UI.Nodes(tvFav.Nodes).Select(n => n.Tag));
                });
                // After a reopen, the only favorite that is not a folder must still sit in a
                // top-level folder.
                using (TestDB DB2 = DB.Reopen())
                {
                    CDTFavorite Fav3 = DB2.m_AppDataAll.GetMgrFavorite().GetDTFavoriteList().Single(f => !f.isFolder());
                    Assert.True(Fav3.getParent().isFolder());
                    Assert.Null(Fav3.getParent().getParent());
                }
            }
        }

        /// <summary>
        /// Runs with view type 1, so the login happens in list view and favorites must still work
        /// there. The finally block writes back every registry value the test can change, so later
        /// tests start from the same settings.
        /// </summary>
        [Fact]
        public void Job11_FavoritesWorkInListView_DialogRightClick_KeptWhenTheTreeIsRebuilt()
        {
            using (TestDB DB = new TestDB())
            {
                DB.m_AppDataAll.GetMgrFavorite().AddDTFavorite(DB.Add("項目", false), null, false, false, false, DateTime.Now, null);
                Run(DB, (frmMain, tv) =>
                {
                    TreeView tvFav = UI.Get<TreeView>(frmMain, "tvIDDataFav");
                    TabControl tabTree = UI.Get<TabControl>(frmMain, "tabTree");
                    try
                    {
                        tabTree.SelectedIndex = 1;
                        Assert.Equal(new[] { "項目" }, UI.Nodes(tvFav.Nodes).Skip(1).Select(n => n.Text));
                        tabTree.SelectedIndex = 0;

                        tv.SelectedNode = Node(tv, Find(frmMain, "項目"));
                        UI.OnForm<CFrmTreeFavoriteSelect>(frm =>
                        {
                            TreeView tvSel = UI.Get<TreeView>(frm, "tvFavSelect");
                            ContextMenuStrip contmnu = UI.Get<ContextMenuStrip>(frm, "contmnuTVFavItem");
                            // Every node, from the last to Root, must open the context menu on
                            // right click. The menu is closed each time so the next click can open
                            // it again.
                            foreach (TreeNode tvNode in Enumerable.Reverse(UI.Nodes(tvSel.Nodes)))    // 最後に Root を右クリックして選ぶ
                            {
                                UI.Call(frm, "tvFavSelect_NodeMouseClick", tvSel, new TreeNodeMouseClickEventArgs(tvNode, MouseButtons.Right, 1, 5, 5));
                                Assert.True(contmnu.Visible);
                                contmnu.Close();
                            }
                            UI.Get<Button>(frm, "btnSave").PerformClick();
                        });
                        UI.Click(frmMain, "contmnuItemFavAdd_Click");
                        // The second registration adds a second favorite for the same entry, so
                        // two nodes named 項目 appear under the favorites root.
                        Assert.Equal(new[] { "項目", "項目" }, UI.Nodes(tvFav.Nodes).Skip(1).Select(n => n.Text));
                        Assert.Equal(1, CFuncGen.GetRegDataInt("treeviewtype", 0));    // リスト表示のまま

                        // ツリー表示、非表示の項目も表示する、親IDの変更（値はそのまま）でツリーを作り直しても残る
                        UI.Click(frmMain, "mnuItemTreeViewTree_Click");
                        // Each rebuild (tree view, showing hidden entries, an unchanged parent ID)
                        // must keep both favorites.
                        Assert.Equal(2, tvFav.Nodes[0].Nodes.Count);
                        UI.Click(frmMain, "mnuItemVisibleNoneFlag_Click");
                        Assert.Equal(2, tvFav.Nodes[0].Nodes.Count);
                        tv.SelectedNode = Node(tv, Find(frmMain, "項目"));
                        UI.OnForm<frmChangeID>(frm => UI.Get<Button>(frm, "btnOK").PerformClick());
                        UI.Click(frmMain, "mnuChangeParentID_Click");
                        Assert.Equal(2, tvFav.Nodes[0].Nodes.Count);

                        // お気に入りタブで選んだお気に入りは、作り直しても選択画面でも選ばれている（最後のノードではない）
                        tabTree.SelectedIndex = 1;
                        object FavFirst = tvFav.Nodes[0].Nodes[0].Tag;
                        tvFav.SelectedNode = tvFav.Nodes[0].Nodes[0];
                        // Rebuilding the tree keeps the favorite that was selected in the
                        // favorites tab selected, rather than moving the selection to the last
                        // node.
                        UI.Click(frmMain, "mnuItemTreeViewTree_Click");
                        Assert.Same(FavFirst, tvFav.SelectedNode.Tag);
                        object SelTag = null;
                        UI.OnForm<CFrmTreeFavoriteSelect>(frm =>
                        {
                            SelTag = UI.Get<TreeView>(frm, "tvFavSelect").SelectedNode.Tag;
                            // Closing instead of pressing Save only reads the selection that the
                            // dialog opened with.
                            frm.Close();
                        });
                        UI.Click(frmMain, "contmnuItemFavAdd_Click");
                        Assert.Same(FavFirst, SelTag);
                    }
                    finally
                    {
                        CFuncGen.WriteRegDataInt("treeviewtype", 0);
                        CFuncGen.WriteRegDataInt("VisibleNoneFlag", 0);
                        CFuncGen.WriteRegDataInt("Tree_View_Show_Type", 0);
                    }
                }, 1);
            }
        }

        /// <summary>
        /// Gmail and Bank each get an ID item and a favorite. Edits made while the favorites tab is
        /// active must go to the favorite's entry (Gmail) even when the main tree has Root or Bank
        /// selected. Bank's item must come through the reopen unchanged.
        /// </summary>
        [Fact]
        public void Job11_EditsAndItemChangesInTheFavoritesTabGoToThatEntry_AnEmptyNameIsRefused()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Gmail = DB.Add("Gmail", false);
                CIDItem ID = DB.AddItem(Gmail, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "alice@example.jp");
                CIDData Bank = DB.Add("Bank", false);
                DB.AddItem(Bank, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "bank_user");
                foreach (CIDData IDData in new[] { Gmail, Bank })
                {
                    DB.m_AppDataAll.GetMgrFavorite().AddDTFavorite(IDData, null, false, false, false, DateTime.Now, null);
                }
                Run(DB, (frmMain, tv) =>
                {
                    TreeView tvFav = UI.Get<TreeView>(frmMain, "tvIDDataFav");
                    Panel panel = UI.Get<Panel>(frmMain, "panelIDItem");
                    Func<string, TreeNode> Fav = strName => UI.Nodes(tvFav.Nodes).First(n => n.Text == strName);
                    TabControl tabTree = UI.Get<TabControl>(frmMain, "tabTree");
                    ContextMenuStrip ctmnuIDItemTools = UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools");
                    CIDData Gmail2 = Find(frmMain, "Gmail");
                    UI.Get<CAppDataAll>(frmMain, "m_AppDataAll").GetPicMgr().GetIconOtherImageList().Images.Add("Other_fav.png", new Bitmap(48, 48));
                    tvFav.ImageList.Images.Add("Other_fav.png", new Bitmap(18, 18));    // ログイン時に写すアイコン
                    // Finds the item panel whose Tag is the CIDItem matching the predicate and
                    // returns that panel's controls, so its txtData- and btnShowIDItemTools-
                    // controls can be looked up by name prefix.
                    Func<Func<CIDItem, bool>, Control[]> Item = match => panel.Controls.OfType<Panel>().First(p => match((CIDItem)p.Tag)).Controls.Cast<Control>().ToArray();
                    try
                    {
                        // 本体ツリーで Root を選んだまま、お気に入りタブの Gmail にテキストを追加
                        tv.SelectedNode = tv.Nodes[0];
                        tabTree.SelectedIndex = 1;
                        tvFav.SelectedNode = Fav("Gmail");
                        JobItemTests.Dlg<CFrmCtrlTypeSelectAdd>(frm =>
                        {
                            UI.Get<ListView>(frm, "lsvTmplItem").Items.Cast<ListViewItem>().First(i => ((CTmplItem)i.Tag).getItemType() == CIDItem.ITEM_TYPE_TEXT).Selected = true;
                            UI.Get<Button>(frm, "btnOK").PerformClick();
                        });
                        // The text item is added to Gmail, the entry of the selected favorite, not
                        // to Root, which is still selected in the main tree.
                        UI.Click(frmMain, "btnItemAdd_Click");
                        panel.Controls["CCtrlIDDataInfoView"].Controls["txtItemName"].Text = "GmailX";    // 名前は Gmail のノードへ、Root はそのまま
                        Assert.Equal(new[] { "Root", "GmailX" }, new[] { tv.Nodes[0].Text, Node(tv, Gmail2).Text });

                        // 本体ツリーで Bank を選んで、お気に入りタブの Gmail の ID を変え、テンプレートから追加、テキストを削除、ID の種別変更、並べ替え
                        tabTree.SelectedIndex = 0;
                        tv.SelectedNode = Node(tv, Find(frmMain, "Bank"));
                        tabTree.SelectedIndex = 1;
                        panel.Controls["CCtrlIDDataInfoView"].Controls["txtItemName"].Text = "Gmail";
                        JobItemTests.Dlg<CFrmIconChange>(frm =>
                        {
                            UI.Get<ListView>(frm, "lsvIconOther").Items.Cast<ListViewItem>().First(i => i.Text == "fav.png").Selected = true;
                            UI.Get<Button>(frm, "btnSelect").PerformClick();
                        });
                        UI.Click(frmMain, "picItemIcon_Click");    // アイコンも Gmail のノードへ
                        Assert.Equal(new[] { "Bank", "Gmail", "Other_fav.png" }, new[] { tv.SelectedNode.Text, Node(tv, Gmail2).Text, Node(tv, Gmail2).ImageKey });
                        Item(i => i.getID() == ID.getID()).First(c => c.Name.StartsWith("txtData-")).Text = "alice2@example.jp";
                        JobItemTests.Dlg<CFrmTmplDataList>(frm =>
                        {
                            TreeView tvTmplData = UI.Get<TreeView>(frm, "tvTmplData");
                            // Picks the template with exactly two items, so Gmail's item count can
                            // be traced: ID plus text is 2, the template brings it to 4, and
                            // deleting the text leaves the 3 that CFrmChangeItemPos lists.
                            tvTmplData.SelectedNode = UI.Nodes(tvTmplData.Nodes).First(n => n.Tag != null && ((CTmplData)n.Tag).GetTmplItemList().Count == 2);
                            UI.Get<Button>(frm, "btnSelect").PerformClick();
                        });
                        UI.Click(frmMain, "btnItemAddFromTmpl_Click");
                        // The item-tools menu handlers work on the item whose tools button is
                        // stored in ctmnuIDItemTools.Tag, so the Tag is set to the right button
                        // before each click.
                        ctmnuIDItemTools.Tag = Item(i => i.getItemType() == CIDItem.ITEM_TYPE_TEXT).First(c => c.Name.StartsWith("btnShowIDItemTools-"));
                        UI.Click(frmMain, "mnuIDItemDelete_Click");
                        ctmnuIDItemTools.Tag = Item(i => i.getID() == ID.getID()).First(c => c.Name.StartsWith("btnShowIDItemTools-"));
                        JobItemTests.Dlg<CFrmCtrlChange>(frm =>
                        {
                            UI.Get<ListView>(frm, "lsvTmplItem").Items.Cast<ListViewItem>().First(i => ((CTmplItem)i.Tag).getItemType() == CIDItem.ITEM_TYPE_TEXT).Selected = true;
                            UI.Get<Button>(frm, "btnOK").PerformClick();
                        });
                        UI.Click(frmMain, "mnuCtrlTypeChange_Click");
                        JobItemTests.Dlg<CFrmChangeItemPos>(frm =>
                        {
                            ListView lsvItem = UI.Get<ListView>(frm, "lsvItem");
                            Assert.Equal(3, lsvItem.Items.Count);
                            // Moving the third item up twice makes it first. The reopened Gmail
                            // items, sorted by sort number, check the order that results.
                            lsvItem.Items[2].Selected = true;
                            UI.Get<Button>(frm, "btnUp").PerformClick();
                            UI.Get<Button>(frm, "btnUp").PerformClick();
                            UI.Get<Button>(frm, "btnOK").PerformClick();
                        });
                        UI.Click(frmMain, "btnItemSort_Click");
                        Assert.Equal("Gmail", panel.Controls["CCtrlIDDataInfoView"].Controls["txtItemName"].Text);
                        tvFav.SelectedNode = Fav("Bank");
                        // Saves with the Bank favorite selected, so Gmail's changes are written
                        // before the empty-name case is tried on Bank.
                        UI.Click(frmMain, "mnuSaveOverWrite_Click");

                        // 名前が空のまま Root へ：警告して Bank に留まる
                        TreeNode FavNode = tvFav.SelectedNode;
                        panel.Controls["CCtrlIDDataInfoView"].Controls["txtItemName"].Text = "";
                        bool bMsg = false;
                        // Records that the warning box appeared and closes it with OK.
                        UI.OnForm("MessageBoxForm", f => { bMsg = true; f.DialogResult = DialogResult.OK; });
                        UI.Call(UI.Get<object>(frmMain, "m_ViewTreeFav"), "m_tvIDDataFav_NodeMouseClick", tvFav, new TreeNodeMouseClickEventArgs(tvFav.Nodes[0], MouseButtons.Left, 1, 5, 5));    // Mono のクリックは選択より先
                        tvFav.SelectedNode = tvFav.Nodes[0];
                        Assert.True(bMsg);
                        // The move to the favorites root is refused, so the selection stays on
                        // Bank's node.
                        Assert.Same(FavNode, tvFav.SelectedNode);

                        // ログイン時と同じく作り直したお気に入りタブ（名前順で、名前を消した Bank が先）：Bank は既定、Gmail は選んだアイコン
                        UI.Call(UI.Get<object>(frmMain, "m_ViewTreeFav"), "SetDTFavoriteToTreeView");
                        // Bank has no chosen icon and shows file48.png, and Gmail keeps the icon
                        // chosen above.
                        Assert.Equal(new[] { "file48.png", "Other_fav.png" }, UI.Nodes(tvFav.Nodes).Skip(1).Select(n => n.ImageKey));
                    }
                    finally
                    {
                        CFuncGen.WriteRegDataInt("Tree_View_Show_Type", 0);
                    }
                });
                using (TestDB DB2 = DB.Reopen())
                {
                    CIDItem BankID = DB2.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "Bank").GetIDItemList().Single();    // 本体ツリーで選んだ項目はそのまま
                    // ITEM_TYPE_ID is compared as long because getItemType returns a long, and
                    // Assert.Equal on object arrays does not convert an int to a long.
                    Assert.Equal(new object[] { (long)CIDItem.ITEM_TYPE_ID, "bank_user" }, new object[] { BankID.getItemType(), BankID.getData() });
                    List<CIDItem> lstGmail = CSortMgr.SortIDItem(DB2.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "Gmail").GetIDItemList(), CSortMgr.SORT_TYPE_SORTNO_ASC);
                    Assert.Equal(new long[] { CIDItem.ITEM_TYPE_PASSWORD, CIDItem.ITEM_TYPE_TEXT, CIDItem.ITEM_TYPE_ID }, lstGmail.Select(i => i.getItemType()));
                    Assert.Equal("alice2@example.jp", lstGmail.Single(i => i.getID() == ID.getID()).getData());
                }
            }
        }

        /// <summary>
        /// Hiding an entry through the chkVisibleNone box removes its node. Toggling show-hidden
        /// twice brings the node back and hides it again, and CFrmNoShowItemList clears the flag so
        /// the node returns for good.
        /// </summary>
        [Fact]
        public void Job12_HideEntry_ShowHidden_RestoreFromList()
        {
            using (TestDB DB = new TestDB())
            {
                DB.Add("隠す", false);
                Run(DB, (frmMain, tv) =>
                {
                    CIDData Entry = Find(frmMain, "隠す");
                    tv.SelectedNode = Node(tv, Entry);
                    Panel panel = UI.Get<Panel>(frmMain, "panelIDItem");
                    ((CheckBox)panel.Controls["CCtrlIDDataInfoView"].Controls["chkVisibleNone"]).Checked = true;
                    Assert.True(Entry.isIDVisibleNone());
                    Assert.Null(Node(tv, Entry));

                    UI.Click(frmMain, "mnuItemVisibleNoneFlag_Click");
                    Assert.NotNull(Node(tv, Entry));
                    UI.Click(frmMain, "mnuItemVisibleNoneFlag_Click");
                    Assert.Null(Node(tv, Entry));

                    // The dialog lists exactly the one hidden entry. Checking it and pressing OK
                    // makes it visible again.
                    UI.OnForm<CFrmNoShowItemList>(frm =>
                    {
                        ListView lsv = UI.Get<ListView>(frm, "lsvNoShowItem");
                        Assert.Single(lsv.Items);
                        lsv.Items[0].Checked = true;
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "mnuItemInVisibleItemList_Click");
                    Assert.False(Entry.isIDVisibleNone());
                    Assert.NotNull(Node(tv, Entry));

                    // 作り直したツリーでも、右クリックのメニューは一度だけ開く
                    ContextMenuStrip contmnuTVItem = UI.Get<ContextMenuStrip>(frmMain, "contmnuTVItem");
                    int iOpened = 0;
                    contmnuTVItem.Opening += (s, e) => iOpened++;
                    // The handler is attached only after the trees were rebuilt, so a count of 1
                    // means a single right click opens the menu once, not once for each rebuild.
                    UI.Call(tv, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(Node(tv, Entry), MouseButtons.Right, 1, 5, 5));
                    contmnuTVItem.Close();
                    Assert.Equal(1, iOpened);
                    try
                    {
                        UI.Click(frmMain, "mnuItemTreeViewList_Click");    // リスト表示も
                        UI.Click(frmMain, "mnuItemVisibleNoneFlag_Click");
                        UI.Click(frmMain, "mnuItemVisibleNoneFlag_Click");
                        // In list view the right click comes through OnMouseUp. The count must
                        // rise by one to 2, so the menu still opens exactly once after two more
                        // rebuilds.
                        UI.Call(tv, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                        contmnuTVItem.Close();
                        Assert.Equal(2, iOpened);
                    }
                    finally
                    {
                        CFuncGen.WriteRegDataInt("treeviewtype", 0);
                    }
                });
                using (TestDB DB2 = DB.Reopen())
                {
                    // Proves that the restore from the list was saved, not just shown.
                    Assert.False(DB2.m_IDDataMgr.GetIDDataList().Single().isIDVisibleNone());
                }
            }
        }

        // ログインしてメイン画面とツリーで操作する（iTreeViewType 1 はリスト表示でログイン）
        private static void Run(TestDB DB, Action<CFrmMain, TreeView> action, int iTreeViewType = 0)
        {
            // Registry values persist between tests, so each run writes the view type, the
            // hidden-entry flag, ascending sort and FolderFirst 0 before logging in, because the
            // login builds the trees from these values.
            CFuncGen.WriteRegDataInt("treeviewtype", iTreeViewType);
            CFuncGen.WriteRegDataInt("VisibleNoneFlag", 0);
            CFuncGen.WriteRegDataInt("SortTypeTree", CSortMgr.SORT_TYPE_ASC);
            CFuncGen.WriteRegDataInt("FolderFirst", 0);
            CFrmMain frmMain = UI.LoginMain(DB);
            try
            {
                action(frmMain, UI.Get<TreeView>(frmMain, "tvIDData"));
            }
            finally
            {
                // Disposed even when the action throws, so the next test does not inherit an open
                // main form.
                frmMain.Dispose();
            }
        }

        private static CIDDataMgr Mgr(CFrmMain frmMain)
        {
            // Returns the form's own m_IDDataMgr, so assertions see the very CIDData objects the
            // handlers change and can compare them with Assert.Same.
            return UI.Get<CIDDataMgr>(frmMain, "m_IDDataMgr");
        }

        private static CIDData Find(CFrmMain frmMain, string strName)
        {
            // Single throws when no entry or several entries share the name, so Find is used only
            // for names known to be unique. Copies with the same name are matched by name and
            // parent instead.
            return Mgr(frmMain).GetIDDataList().Single(d => d.getName() == strName);
        }

        private static CIDData Selected(TreeView tv)
        {
            // Throws when nothing is selected or the selected node's Tag is not a CIDData.
            return (CIDData)tv.SelectedNode.Tag;
        }

        private static TreeNode Node(TreeView tv, CIDData IDData)
        {
            // Searches the flattened node list and returns null when the entry has no node, for
            // example when it is hidden or deleted. Tests assert on that null.
            return UI.Nodes(tv.Nodes).FirstOrDefault(n => n.Tag == IDData);
        }

        // ItemDrag と同じく TreeNode を持たせ、落とす先のノードの画面座標で DragDrop を呼ぶ
        private static void Drop(CFrmMain frmMain, TreeView tv, TreeNode Source, TreeNode Dest, DragDropEffects Effect)
        {
            // Aims 2 pixels inside the left edge at the vertical middle of the target node. For
            // example, bounds at (40, 20) with height 16 give the client point (42, 28), which is
            // then converted to screen coordinates as drag events expect.
            Point pt = tv.PointToScreen(new Point(Dest.Bounds.X + 2, Dest.Bounds.Y + Dest.Bounds.Height / 2));
            // The key state is 0 and every effect is allowed, so the requested Effect alone
            // decides between a move and a copy.
            UI.Call(frmMain, "tvIDData_DragDrop", tv, new DragEventArgs(new DataObject(Source), 0, pt.X, pt.Y, DragDropEffects.All, Effect));
        }

        // お気に入り選択画面で親（null は Root）のノードを選んで登録する
        private static void AddFav(CFrmMain frmMain, CDTFavorite Parent)
        {
            UI.OnForm<CFrmTreeFavoriteSelect>(frm =>
            {
                TreeView tvSel = UI.Get<TreeView>(frm, "tvFavSelect");
                // Matches by Tag, so passing null selects the favorites root node.
                tvSel.SelectedNode = UI.Nodes(tvSel.Nodes).First(n => n.Tag == Parent);
                UI.Get<Button>(frm, "btnSave").PerformClick();
            });
            // This click opens CFrmTreeFavoriteSelect, where the parent chosen above is picked and
            // saved.
            UI.Click(frmMain, "contmnuItemFavAdd_Click");
        }
    }
}

/*
 * Runs the main window that shows stored ID entries in a tree, lets the user rearrange them by
 * drag and drop, and types a selected entry's values into another application. The constructor
 * builds the shared CAppDataAll with its picture and file managers. The Load handler restores
 * layout from registry values and calls ShowLogin; only a successful login fills m_IDDataMgr, the
 * trees and the favourites view. In a drag, ItemDrag starts it, DragOver picks Copy or Move and
 * checks the target, and DragDrop attaches a clone and reparents the data. Sending walks the
 * window z-order, brings the previous window forward and replays each item's text and key sequence
 * through SendKeys, while an optional one-shot timer saves and then closes or calls
 * ShowLoginChange.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

using IDListMgr.ClsGen;
using IDListMgr.ExtCtrl;
using IDListMgr.Properties;

using System.Timers;


namespace IDListMgr
{
    public partial class CFrmMain : System.Windows.Forms.Form
    {
        // -----------------------------------------------------------------
        const int CTRL_INDEX_IDITEM_NAME = 4;	// TextBox用

        // -----------------------------------------------------------------

        CAppDataAll   m_AppDataAll;
        /// <summary>
        /// Set from m_AppDataAll only after a successful login, so the drop code that registers
        /// copies through it relies on a login having happened.
        /// </summary>
        CIDDataMgr    m_IDDataMgr;
        /// <summary>
        /// Rebuilt on every ShowLogin from the template directory stored in the registry, then
        /// handed to m_AppDataAll.
        /// </summary>
        CTmplMgr      m_TmplMgr;
        CPicMgr       m_PicMgr;
        CFileMgr      m_FileMgr;
        ToolTip       m_toolTip1;
        TreeNode      m_tvNodeSelected;
        /// <summary>
        /// Entry whose items InsertWinPrevToOtherApp sends; it must be set before that method runs,
        /// since it is used there without a null check.
        /// </summary>
        CIDData       m_IDDataSelected;
        CtrlCordinateMgr         m_CtrlCordinateMgr;
        /// <summary>
        /// Replaced with a new empty list on each successful login and handed out by
        /// GetDataItemTempList, so callers share this one instance until the next login.
        /// </summary>
        List<CIDItem> m_lstDataItemTemp;

        private CViewTreeFav    m_ViewTreeFav;
        /// <summary>
        /// Dirty flag: set to true after each accepted drop and reset to false at the end of Load.
        /// </summary>
        private bool m_bChange;
        /// <summary>
        /// Set by ItemDrag when a drag starts and cleared again by the next QueryContinueDrag or
        /// DragDrop event.
        /// </summary>
        private bool m_bDragging;
        private bool m_bNeedRefresh;	// D&D時の強制リフレッシュ用
        /// <summary>
        /// When true, ItemDrag returns at once so no node drag begins; Load reads it from the
        /// registry value "NodeMoveAllow" and mirrors it in the mnuitemNodeMove check mark.
        /// </summary>
        private bool m_bNodeMoveNotAllow;
        /// <summary>
        /// One-shot timer created by SetLoginTimer; its Elapsed event is raised on a thread-pool
        /// thread, which is why Timer_Elapsed goes through Invoke.
        /// </summary>
        private System.Timers.Timer m_TimerLogin;
        private IntPtr m_ipTempPreWin = IntPtr.Zero;

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStrip tlStrip1lanvero;
        private SplitContainer sptCont1;
        private TreeView tvIDData;
        private ToolStripMenuItem ファイルToolStripMenuItem;
        private ToolStripMenuItem mnuDBChange;
        private ToolStripMenuItem mnuSaveOverWrite;
        private ToolStripMenuItem xML読込書出しToolStripMenuItem;
        private ToolStripMenuItem xML読込みToolStripMenuItem;
        private ToolStripMenuItem mnuXMLReadFromIDListMgr;
        private ToolStripMenuItem mnuXMLReadFromIDManager;
        private ToolStripMenuItem mnuXMLSaveForIDListMgr;
        private ToolStripMenuItem mnuAppEnd;
        private OpenFileDialog openFDlg;
        private ImageList imgLstTree;
        private SaveFileDialog saveFDlg;
        private ToolStripMenuItem その他ToolStripMenuItem;
        private ToolStripMenuItem mnuOption;
        private ToolStripMenuItem テンプレートToolStripMenuItem;
        private ToolStripMenuItem mnuTmplList;
        private ToolStripMenuItem mnuTmplTypeList;
        private ToolStripButton tbarDBChange;
        private ToolStripButton tbarDBSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tbarTmplData;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStrip contmnuTVItem;
        private ToolStripMenuItem contmnuItemDel;
        private ToolStripMenuItem contmnuCatAdd2;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mnuPassChange;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tbarFolderAdd;
        private ToolStripButton tbarItemAdd;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem ヘルプToolStripMenuItem;
        private ToolStripMenuItem mnuHelp;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem mnuAppVer;
        private ToolStripMenuItem mnuPassGen;
        private ToolStripMenuItem mnuIDDataAllDel;
        private ToolStripMenuItem tsmItemVisible;
        private ToolStripMenuItem ツリービューToolStripMenuItem;
        private ToolStripMenuItem mnuItemTreeViewTree;
        private ToolStripMenuItem mnuItemTreeViewList;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mnuItemTreeOpenClose;
        private ToolStripMenuItem mnuTreeNodeOpenAll;
        private ToolStripMenuItem mnuTreeNodeCloseAll;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mnuXMLReadFromKPassV1;
        private ToolStripMenuItem 項目ビューToolStripMenuItem;
        private ToolStripMenuItem mnuItemChangeItemPos;
        private CExtPanel panelIDItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mnuItemVisibleNoneFlag;
        private TabControl tabTree;
        private TabPage tabPageTreeNormal;
        private TabPage tabPageTreeFav;
        private TreeView tvIDDataFav;
        private ToolStripMenuItem contmnuCatDel2;
        private ToolStripMenuItem contmnuItemAdd;
        private ToolStripMenuItem contmnuItemCopy;
        private ContextMenuStrip contmnuTVFavItem;
        private ToolStripMenuItem contmnuFavCatAdd2;
        private ToolStripMenuItem contmnuFavItemDel;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem contmnuItemFavAdd;
        private ToolStripMenuItem mnuItemInVisibleItemList;
        private ContextMenuStrip ctmnuIDItemTools;
        private ToolStripMenuItem mnuCtrlTypeChange;
        private ToolStripMenuItem mnuIDItemDelete;
        private ToolStripMenuItem mnuOptionOtherKey;
        private ToolStripMenuItem mnuSaveToCSV;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem mnuPassHistory;
        private ToolStripSeparator toolStripSep_Pass;
        private ToolStripButton mnuSearch;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem mnuitemNodeMove;
        private ToolStripMenuItem mnuChangeParentID;
        private ToolStripMenuItem mnuMgrIcon;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem tbmnuSearch;
        private ToolStripSeparator toolStripSeparator14;

        public CFrmMain()
        {
            InitializeComponent();

            // Registry setup runs before any manager is built; the managers are then registered
            // with m_AppDataAll so the login dialog and the views reach them through that one
            // object.
            CFuncGen.InitReg(false);
            m_AppDataAll  = new CAppDataAll();
            m_PicMgr      = new CPicMgr();
            m_AppDataAll.SetPicMgr(m_PicMgr);
            m_FileMgr = new CFileMgr();
            m_AppDataAll.SetFileMgr(m_FileMgr);

            Move += new EventHandler(CFrmMain_Move);
            Resize += new EventHandler(CFrmMain_Resize);
        }
        private string m_strPassword_Prev = "";
        #region フォームイベント
        /// <summary>
        /// メイン画面Load
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // Key確認
            CFuncGen.CheckRegKeyValue();
            // DragDrop抑止
            m_bNodeMoveNotAllow = CFuncGen.GetRegDataBool("NodeMoveAllow",false);
            mnuitemNodeMove.Checked = m_bNodeMoveNotAllow;
            // Img追加
            ImageList il = m_AppDataAll.GetPicMgr().GetIconOtherImageList();
            // Browse icons are added to the picture manager's own list, while the other icons go
            // into imgLstTree, which both trees then share as their image source.
            m_AppDataAll.GetPicMgr().AddIconBrowseToImageList(il);
            m_AppDataAll.GetPicMgr().AddOtherIcon(imgLstTree);
            tvIDData.ImageList = this.imgLstTree;
            tvIDDataFav.ImageList = this.imgLstTree;
            // Nodes without their own image key show the closed folder icon and the selected node
            // shows the open one; both trees get the same keys, an item height of 18 and a 12
            // point font.
            tvIDData.ImageKey = "folder_close48.png";
            tvIDData.SelectedImageKey = "folder_open48.png";
            tvIDData.ItemHeight = 18;
            tvIDData.Font = new Font("MS UI Gothic", 12);

            tvIDDataFav.ImageKey = "folder_close48.png";
            tvIDDataFav.SelectedImageKey = "folder_open48.png";
            tvIDDataFav.ItemHeight = 18;
            tvIDDataFav.Font = new Font("MS UI Gothic", 12);

            // FormPos復元
            if (CFuncGen.GetRegDataInt("WinMainSizeMax", 0) == 1)
            {
                // A stored WinMainSizeMax of 1 maximizes the window and skips the stored position
                // and size; any other value restores them.
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Each registry read defaults to 0, so with nothing stored the form is asked for
                // position 0,0 and size 0 by 0.
                this.Location = new System.Drawing.Point(CFuncGen.GetRegDataInt("WinMainPosX", 0) , CFuncGen.GetRegDataInt("WinMainPosY", 0));
                this.Size = new System.Drawing.Size(CFuncGen.GetRegDataInt("WinMainSizeWidth", 0) , CFuncGen.GetRegDataInt("WinMainSizeHeight", 0));
            }
            // 分割位置を取得して設定
            this.sptCont1.SplitterDistance = CFuncGen.GetRegDataInt("WinMainSplitDis", 0);

            // Login runs before the drag handlers and the view mode are set up; the form stays
            // hidden and disabled unless the login dialog returns OK.
            ShowLogin();

            // D&D
            tvIDData.ItemDrag += new ItemDragEventHandler(tvIDData_ItemDrag);
            tvIDData.DragOver += new DragEventHandler(tvIDData_DragOver);
            tvIDData.DragDrop += new DragEventHandler(tvIDData_DragDrop);
            tvIDData.QueryContinueDrag += new QueryContinueDragEventHandler(tvIDData_QueryContinueDrag);
            tvIDData.GiveFeedback += new GiveFeedbackEventHandler(tvIDData_GiveFeedback);
            // TreeとListの見え方を再現
            int iTreeView  = CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE);
            // The stored view type decides which click handler is live: tree mode uses
            // NodeMouseClick and allows folder adding, list mode uses MouseUp and disables folder
            // adding and open/close. A value matching neither constant leaves menus and handlers
            // untouched.
            if (iTreeView == CFuncGen.TREE_TYPE_TREE) {
                tbarFolderAdd.Enabled = true;
                mnuItemTreeViewTree.Checked = true;
                mnuItemTreeViewList.Checked = false;
                mnuItemTreeOpenClose.Enabled = true;
                // Removing before adding leaves exactly one subscription, because removing a
                // handler that is not attached does nothing.
                tvIDData.NodeMouseClick -= new TreeNodeMouseClickEventHandler(tvIDData_NodeMouseClick);    // ログインで作ったツリーが付けている
                tvIDData.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvIDData_NodeMouseClick);
                tvIDData.MouseUp -= new MouseEventHandler(tvIDData_MouseUp);
            } else if (iTreeView == CFuncGen.TREE_TYPE_LIST) {
                tbarFolderAdd.Enabled = false;
                mnuItemTreeViewTree.Checked = false;
                mnuItemTreeViewList.Checked = true;
                mnuItemTreeOpenClose.Enabled = false;
                tvIDData.NodeMouseClick -= new TreeNodeMouseClickEventHandler(tvIDData_NodeMouseClick);
                tvIDData.MouseUp -= new MouseEventHandler(tvIDData_MouseUp);    // ログインで作ったリストが付けている
                tvIDData.MouseUp += new MouseEventHandler(tvIDData_MouseUp);
            }

            // Reset last so that nothing done during Load and login counts as an unsaved change.
            m_bChange = false;
        }
        #endregion

        private int m_iReSetSortNo     = 0;
        private int m_iReSetIDItemSortNo = 0;
        private void tvIDData_GiveFeedback(object sender, GiveFeedbackEventArgs e) {
        }
        private void tvIDData_QueryContinueDrag(object sender, QueryContinueDragEventArgs e) {
            // ESCキーが押された場合はキャンセル
            if ((e.KeyState & 2) == 2) {
                e.Action = DragAction.Cancel;
            }
            // Cleared on every query, not only on cancel, so the flag is false again after the
            // first query of a drag.
            m_bDragging = false;
        }
        private void tvIDData_DragDrop(object sender, DragEventArgs e) {

            // Only a TreeNode payload is handled; any other data type ends with effect None.
            if (e.Data.GetDataPresent(typeof(TreeNode))) {
                TreeView treeView = (TreeView)sender;

                // ドロップ先ノード(Root or Folder)
                Point point = treeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
                // The event's screen coordinates are converted to tree client coordinates before
                // the hit test; GetNodeAt returns null over empty space, and a null target is
                // rejected below.
                TreeNode destNode = treeView.GetNodeAt(point);

                // ドラッグしたノード
                TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode)) ;

	            // Repeats the checks from DragOver: a target must exist, differ from the dragged
	            // node and not lie inside the dragged node's subtree, so a folder is never dropped
	            // into itself.
	            if ((destNode != null) && (destNode != sourceNode) && !IsChildNode(sourceNode, destNode)) {
	                // The Root node is recognised by its text, and its data has no folder to point
	                // to, so the moved data's parent is cleared instead of being set.
	                if (destNode.Text.Equals("Root")) {
	                    CIDData tmpIDData = (CIDData)sourceNode.Tag;
                        tmpIDData.setParent( null );	//root直下の場合

	                    // ドラッグ元のクローンを作りドロップ先に追加
	                    TreeNode cloneNode = (TreeNode)sourceNode.Clone();
	                    // The clone, not the original node, goes under the target; the original
	                    // stays where it was until ItemDrag removes it after DoDragDrop returns
	                    // Move.
	                    destNode.Nodes.Add(cloneNode);
	                    destNode.Expand();

	                    // ドロップ先に追加されたクローンを選択状態にする
	                    treeView.SelectedNode = cloneNode;
	                    // Expand確認
	                    foreach ( TreeNode tn in cloneNode.Nodes)
	                    {
	                        // Expanding the target does not reopen the clone's own children, so
	                        // each direct child whose data says it was expanded is expanded again;
	                        // deeper levels are not revisited.
	                        CIDData id = (CIDData)tn.Tag;
	                        if (id!=null)
	                        {
	                            if ( id.isNodeExpand()==true )
	                            {
	                                tn.Expand();
	                            }
	                        }
	                    }

	                    // For Copy the dragged data keeps its place: a deep copy is registered
	                    // with the manager, given a fresh ID and put on the clone, and the
	                    // original's parent, cleared above, is set back from the node the drag
	                    // started under.
	                    if (e.Effect == DragDropEffects.Copy) {
                            CIDData idcopynew = tmpIDData.getDeepCopyNew();
                            this.m_IDDataMgr.AddIDDataFromFile(idcopynew);
                            idcopynew.setID(m_IDDataMgr.GetEmptyID());
                            cloneNode.Tag = idcopynew;
                            tmpIDData.setParent((CIDData)sourceNode.Parent.Tag);	//コピー元は元の場所に残す
                        }
	                    m_bChange = true;
	                    // Each accepted drop marks the data changed and calls SaveData right away
	                    // rather than waiting for an explicit save.
	                    SaveData();
	                } else {
	                    // ドロップ先ノードが選択できる場合（フォルダ）⇒ドロップ

	                    CIDData DestIDData = (CIDData)destNode.Tag;

	                    if (DestIDData.isFolder()) {
	                        // ドラッグ元のクローンを作りドロップ先に追加
	                        TreeNode cloneNode = (TreeNode)sourceNode.Clone();
	                        destNode.Nodes.Add(cloneNode);
	                        destNode.Expand();

	                        // ドロップ先に追加されたクローンを選択状態にする
	                        treeView.SelectedNode = cloneNode;
		                    // Expand確認
		                    foreach ( TreeNode tn in cloneNode.Nodes)
	                        {
	                            CIDData id = (CIDData)tn.Tag;
	                            if (id!=null)
	                            {
	                                if ( id.isNodeExpand()==true )
	                                {
	                                    tn.Expand();
	                                }
	                            }
	                        }

	                        // InsertIDData starts as the clone's data; in Copy mode it is switched
	                        // to the new deep copy, so only the copy is reparented under the
	                        // folder.
	                        CIDData InsertIDData = (CIDData)cloneNode.Tag;
	                        if (e.Effect == DragDropEffects.Copy) {
                                CIDData idcopynew = InsertIDData.getDeepCopyNew();
                                this.m_IDDataMgr.AddIDDataFromFile(idcopynew);
                                idcopynew.setID(m_IDDataMgr.GetEmptyID());
                                cloneNode.Tag = idcopynew;
                                InsertIDData = idcopynew;	//コピー元は元の場所に残す
                            }

	                        InsertIDData.setParent(DestIDData);
	                        m_bChange = true;
		                    SaveData();
		                } else {
                            // ドロップ不可
                            e.Effect = DragDropEffects.None;
                        }
	                }
	            } else {
                    // ドロップ不可
                    e.Effect = DragDropEffects.None;
	            }
            } else {
                // ドロップ不可
                e.Effect = DragDropEffects.None;
            }
            // Cleared whether or not the drop was accepted.
            m_bDragging = false;
            CFuncGen.d("drop", "Drop");
        }

        private void tvIDData_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(TreeNode))) {
                TreeNode srcnode = (TreeNode)e.Data.GetData(typeof(TreeNode)) ;
                if (srcnode != null) {
                    // [Ctrl]が押されている場合はドロップ効果をコピーに
                    const int KEYSTATE_C_KEY = 8;
                    // KeyState bit 8 is the Ctrl key: with Ctrl held and Copy allowed the effect
                    // is Copy, otherwise Move if allowed. Drags started by ItemDrag allow All, so
                    // for them the fallback to None is not reached.
                    if (((e.KeyState & KEYSTATE_C_KEY) == KEYSTATE_C_KEY)
                     && ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)) {
                        e.Effect = DragDropEffects.Copy;
                    } else if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move) {
                        // それ以外の場合はドロップ効果を移動に
                        e.Effect = DragDropEffects.Move;
                    } else {
                        e.Effect = DragDropEffects.None;
                    }
                }
            } else {
                e.Effect = DragDropEffects.None;
            }

	        // Target checks run only when some effect was chosen; a non-node payload has already
	        // ended with None.
	        if (e.Effect != DragDropEffects.None) {
                TreeView treeView = (TreeView)sender;
                Point    point    = treeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
                TreeNode destNode = treeView.GetNodeAt(point);
                TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode)) ;

                // ドロップ先ノード(Root or Folder)
                bool isOKNode = false;
                // A node with no CIDData is accepted only when its text is Root; a node with data
                // is accepted only when that data is a folder.
                CIDData destIDData = (destNode != null) ? (CIDData)destNode.Tag : null;

                // Root, またはフォルダの場合
                if ( destIDData == null ) {
                    if (destNode != null && destNode.Text.Equals("Root")) {
                        isOKNode = true;
                    }
                } else {
                    if (destIDData.isFolder()) {
                        isOKNode = true;
                    }
                }

                // Ok?
                if ((destNode != null)
                 && (destNode != sourceNode)
                 && !IsChildNode(sourceNode, destNode)
                 && (isOKNode)) {
                    // Selecting the hovered target gives visual feedback during the drag; the
                    // early return keeps the chosen Copy or Move effect.
                    if (destNode.IsSelected == false) {
                        treeView.SelectedNode = destNode;
                    }
                    return;
                } else {
                    // ドロップ不可
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        private void tvIDData_ItemDrag(object sender, ItemDragEventArgs e) {
            if ( m_bNodeMoveNotAllow == true )
            {
                return;
            }
            m_bDragging = true;
            CFuncGen.d("ItemDrag", "drag");

            TreeView treeView = (TreeView)sender;
            // The dragged node is selected and the tree focused before DoDragDrop, which blocks
            // until the drop finishes or is cancelled; its Move result then removes the source
            // node.
            treeView.SelectedNode = (TreeNode)e.Item;
            treeView.Focus();
            // ドラッグを開始
            if ((treeView.DoDragDrop(e.Item, DragDropEffects.All) & System.Windows.Forms.DragDropEffects.Move) == System.Windows.Forms.DragDropEffects.Move) {
                // 移動する場合はドロップ先にコピーした時点でドラッグ元のノードを削除
                ((TreeNode)e.Item).Remove();
            }
        }

        /// <summary>
        /// Returns true when parentNode is an ancestor of childNode at any depth, by following
        /// Parent links recursively. Example: for A &gt; B &gt; C, IsChildNode(A, C) sees C.Parent
        /// is B, recurses to IsChildNode(A, B), finds B.Parent is A and returns true. A node with
        /// no parent ends the walk with false, and a node is not its own child, so callers test
        /// equality separately.
        /// </summary>
        private static bool IsChildNode(TreeNode parentNode, TreeNode childNode) {
            // 子ノードに親ノードがないかトレーサする
            if (childNode.Parent == parentNode) {
                return (true);
            } else if (childNode.Parent != null) {
                // 再帰呼び出し
                return (IsChildNode(parentNode, childNode.Parent));
            }

            return (false);
        }
        /// <summary>
        /// 空データ画面
        /// </summary>
        public void ShowEmptyData()
        {
            // Assumes the Root node sits at index 0. When Root has children, the placeholder
            // appears only if nothing or Root is selected, and with a real entry selected the
            // method does nothing; when Root is empty the no-data message is shown.
            if (tvIDData.Nodes[0].Nodes.Count > 0)
            {
                if (tvIDData.SelectedNode == null || tvIDData.SelectedNode.Text.CompareTo("Root")==0)
                {
                    // The label is created once under the name lbempty and found again by that
                    // name, so repeated calls only change its text.
                    Label emptyData = (Label)panelIDItem.Controls["lbempty"];
                    if (emptyData == null)
                    {
                        emptyData = new Label();
                        emptyData.Name = "lbempty";
                        int Fwide   = panelIDItem.ClientSize.Width;
                        int Fheight = panelIDItem.ClientSize.Height;
                        emptyData.Font = new Font("MSゴシック", 20);
                        emptyData.TextAlign = ContentAlignment.MiddleCenter;
                        emptyData.Bounds = new Rectangle(panelIDItem.Location,this.panelIDItem.ClientSize);
                        emptyData.Dock = DockStyle.Fill;
                        panelIDItem.Controls.Add(emptyData);
                        // The background picture is stretched to the panel's client size at the
                        // moment the label is made; later panel resizes do not rebuild it here.
                        emptyData.Image = CPicData.GetStretchBmp(CPicData.GetImageFromResKey("bg3.jpg"),panelIDItem.ClientSize);
                    }
                    emptyData.Text = Resources.Msg_Node_Select_None;
                    return;
                }
            }
            else
            {
                Label emptyData = (Label)panelIDItem.Controls["lbempty"];
                if (emptyData == null)
                {
                    emptyData = new Label();
                    emptyData.Name = "lbempty";
                    int Fwide = panelIDItem.ClientSize.Width;
                    int Fheight = panelIDItem.ClientSize.Height;
                    emptyData.Font = new Font("MSゴシック", 20);
                    emptyData.TextAlign = ContentAlignment.MiddleCenter;
                    emptyData.Bounds = new Rectangle(panelIDItem.Location, this.panelIDItem.ClientSize);
                    emptyData.Dock = DockStyle.Fill;
                    panelIDItem.Controls.Add(emptyData);
                    emptyData.Image = CPicData.GetStretchBmp(CPicData.GetImageFromResKey("bg3.jpg"), panelIDItem.ClientSize);
                }
                emptyData.Text = Resources.Msg_Data_None;
                return;
            }
        }
        /// <summary>
        /// Removes the placeholder label from the panel if present, so the next ShowEmptyData call
        /// builds a fresh one.
        /// </summary>
        private void RemoveEmptyLabel()
        {
            Label emptyData = (Label)panelIDItem.Controls["lbempty"];
            if (emptyData != null)
            {
                panelIDItem.Controls.Remove(emptyData);
            }
        }

        #region ログイン

        /// <summary>
        /// ログイン画面
        /// </summary>
        private void ShowLogin()
        {
            // The main form is hidden and disabled while the login dialog is open and shown again
            // only on a DialogResult of OK.
            this.Opacity = 0;
            this.Enabled = false;


            this.Visible = false;
            // 前回の情報を取得
            string strDBPath  = CFuncGen.GetRegDataString("pathdatadb", "");
            string strDBFileName  = CFuncGen.GetRegDataString("DBFileName", "");
            string strTmplPath  = CFuncGen.GetRegDataString("TmplDir", "");
            string strTmplFileName = "";
            // Only the first file returned for the template directory is used; with no files the
            // name stays empty and CTmplMgr is built with an empty file name.
            List<string> lstTmplFiles = CTmplMgr.GetTmplFilePathList(strTmplPath);
            if (lstTmplFiles.Count > 0) {
                strTmplFileName = Path.GetFileName(lstTmplFiles[0]);
            }
            m_TmplMgr = new CTmplMgr(strTmplPath,strTmplFileName);
            m_AppDataAll.SetTmplMgr(m_TmplMgr);

            try {
                CFrmLogin frmLogin = new CFrmLogin(m_AppDataAll);

                // ログイン成功
                if (frmLogin.ShowDialog() == DialogResult.OK) {
                    // Layout is suspended while both trees are filled and resumed after the
                    // toolbar texts are set, so the controls are laid out once.
                    this.SuspendLayout();
                    m_IDDataMgr  = m_AppDataAll.GetIDDataMgr();
                    m_lstDataItemTemp = new List<CIDItem>();

                    SetIDDataToTreeView();
                    // The favourites view is built after the main tree and receives the shared app
                    // data, this form, the toolbar and the favourites tree.
                    m_ViewTreeFav = new CViewTreeFav(m_AppDataAll,this,tlStrip1lanvero,this.tvIDDataFav);
                    m_ViewTreeFav.SetDTFavoriteToTreeView();
                    // The stored Tree_View_Show_Type picks the starting tab, using the show-type
                    // constant as the tab index; any value other than normal opens the favourites
                    // tab.
                    if ( CFuncGen.GetRegDataInt("Tree_View_Show_Type",CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL) == CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL)
                    {
                        this.tabTree.SelectedIndex = CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL;
                        this.tvIDData.Focus();
                        this.tvIDData.Select();
                    }
                    else
                    {
                        this.tabTree.SelectedIndex = CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE;
                        this.tvIDDataFav.Focus();
                        this.tvIDDataFav.Select();
                    }
                    this.Opacity = 100.0;
                    this.Enabled = true;
                    this.Visible = true;

                    tbarDBChange.Text =  Resources.Mnu_DB_Change;
                    tbarDBSave.Text =  Resources.Mnu_DB_Save;
                    tbarTmplData.Text =  Resources.Mnu_TmplData_List;
                    this.ResumeLayout();
                    // The auto-logout timer is armed only after a successful login.
                    SetLoginTimer();
                }
                // The dialog is disposed whether or not the login succeeded.
                frmLogin.Dispose();
            } catch (Exception ex) {
                // Any exception during login setup is logged, shown as a warning, and closes the
                // main form.
                CFuncGen.d("ShowLogin", ex.ToString());
                MessageBox.Show(ex.Message,Resources.Title_Warn,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                Close();
                return;
            }
        }
        // ========================================================================

        /// <summary>
        /// ログイン画面
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The whole body runs on the UI thread through Invoke. Data is saved first; then
            // TimerLoginAfterCloseEnd chooses between closing the form and calling
            // ShowLoginChange.
            this.Invoke((MethodInvoker)(() =>
                {
                    this.SaveData();
                    if (Settings.Default.TimerLoginAfterCloseEnd)
                    {
                        Close();
                        return;
                    }
                    else
                    {
                        ShowLoginChange();
                        return;
                    }
                }));
        }
        // ========================================================================

        /// <summary>
        /// ログインタイマー設置
        /// </summary>
        private void SetLoginTimer()
        {
            if (Settings.Default.TimerLoginUse == true)
            {
                long lngTime = Settings.Default.TimerLoginLogoffTime;
                // Any earlier timer is stopped and closed before a new one is made, so only one
                // countdown runs at a time.
                if (m_TimerLogin != null)
                {
                    m_TimerLogin.Stop();
                    m_TimerLogin.Close();
                }
                // The setting is in seconds and the timer interval in milliseconds: a value of 300
                // gives 300000 ms, five minutes.
                m_TimerLogin = new System.Timers.Timer(lngTime * 1000);
                m_TimerLogin.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
                // AutoReset false makes the timer fire once; each new countdown needs another call
                // to SetLoginTimer.
                m_TimerLogin.AutoReset = false;
                m_TimerLogin.Start();
            } else {
                if (m_TimerLogin != null)
                {
                    m_TimerLogin.Stop();
                    m_TimerLogin.Close();
                }

            }

        }

        /// <summary>
        /// Returns the shared list itself, not a copy; before the first successful login the field
        /// is still null.
        /// </summary>
        public List<CIDItem> GetDataItemTempList()
        {
            return m_lstDataItemTemp;
        }
        // ========================================================================
        #endregion

        #region Send情報処理関連

        private bool EnsureForegroundWindow(IntPtr hWnd) {
            // Returns false at once if the foreground request fails; otherwise polls for up to
            // 1000 ms until the window is really in front, pumping messages meanwhile.
            if (CWinApi.SetForegroundWindow(hWnd) == false) {
                return (false);
            }

            // TickCount is in milliseconds, and the int subtraction wraps just like the counter,
            // so the elapsed time stays right across its wraparound.
            int time = System.Environment.TickCount;
            while ((System.Environment.TickCount - time) < 1000) {
                if (CWinApi.GetForegroundWindow() == hWnd) {
                    return(true);
                }
                // メッセージ処理
                Application.DoEvents();

            }

            return(false);
        }

        /// <summary>
        /// Finds the next suitable window below frmCurrent in z-order, brings it forward and types
        /// the selected entry's items into it, returning true on success. With a null form the
        /// search starts from a zero handle.
        /// </summary>
        private bool InsertWinPrevToOtherApp(System.Windows.Forms.Form frmCurrent) {
          try {
            IntPtr tempWindow = IntPtr.Zero;
            if (frmCurrent != null) {
                tempWindow = frmCurrent.Handle;
            }

            IntPtr otherWindow = CWinApi.GetWindow(tempWindow, 2); //GW_HWNDNEXT

            // 前画面が見つかるまでまわす
            do {
                // A candidate must differ from the start window, pass the style test at index -16,
                // have a non-empty title and not be the taskbar; the first match ends the loop.
                if ((otherWindow != tempWindow)
                    && ((CWinApi.GetWindowLong(otherWindow, -16) & 0x10000000) != 0)
                    && (CWinApi.GetWindowTextLength(otherWindow) > 0)
                    && (IsTaskBar(otherWindow) == false)) {
                    break;
                }
                otherWindow = CWinApi.GetWindow(otherWindow, 2);
            } while (otherWindow != IntPtr.Zero);
            // Reaching the end of the z-order without a match returns false before anything is
            // sent.
            if (otherWindow == IntPtr.Zero) {
                return (false);
            }

            // 前Window を前へ
            if (EnsureForegroundWindow(otherWindow) == true) {
                // If the entry asks for IME off and the target's IME is on, it is switched off for
                // the typing and back on afterwards; a target whose IME was already off is left as
                // it is.
                bool bIMEChanged = false;
                if (m_IDDataSelected.isIMEOff() == true)
                {
                    if (CMgrIME.isIMEOn(otherWindow))
                    {
                        CMgrIME.SetImeOnOff(otherWindow, false);
                        bIMEChanged = true;
                    }
                    
                }

                // Items are typed in list order: each value passes through ConvertSpecialChar and
                // is sent after a 300 ms pause, followed by that item's own key sequence.
                foreach (CIDItem iditem in m_IDDataSelected.GetIDItemPasteToOtherAppList())
                {
                    CFuncGen.d("", iditem.getName());
                    Thread.Sleep(300);
                    SendKeys.SendWait(CMyCrypt.ConvertSpecialChar(iditem.getData()));

                    CSysKeyMgr skeymgr = iditem.GetSysKeyMgr();
                    SendDataToOtherApp(skeymgr);
                }
                if (bIMEChanged == true)
                {
                    CMgrIME.SetImeOnOff(otherWindow, true);
                    CFuncGen.d("bIMEChanged","Return-ON");
                }
                return true;
            }
          } catch (Exception ex) {
                // An exception is shown in a message box and the method falls through to return
                // false.
                MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            return false;
        }
        /// <summary>
        /// Builds a SendKeys string: % for Alt, + for Shift and ^ for Ctrl, added in that order.
        /// With modifiers the key goes in parentheses, and named keys also in braces: Ctrl with TAB
        /// gives ^({TAB}), Alt and Shift with the key a give %+(a). Without modifiers a named key
        /// becomes {TAB}, while space and other keys are sent as they are.
        /// </summary>
        private string GetSendKeyString(CSysKeyData skData,string strKey)
        {
            string strKeySend = "";
            if ( skData.bSamePressAlt == true )
            {
                strKeySend = "%";
            }
            if ( skData.bSamePressShift == true )
            {
                strKeySend = strKeySend + "+";
            }
            if ( skData.bSamePressCtrl == true )
            {
                strKeySend = strKeySend + "^";
            }
            if ( strKeySend.Length > 0 )
            {
                if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_SPACE || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER)
                {
                    strKeySend = strKeySend + "(" + strKey + ")";
                }
                else
                {
                    strKeySend = strKeySend + "(" + "{" + strKey + "}" + ")";
                }
            }
            else
            {
                if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_SPACE || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER)
                {
                    strKeySend = strKey;
                }
                else
                {
                    strKeySend = "{" + strKey + "}";
                }
            }
            return strKeySend;
        }
        /// <summary>
        /// Replays a key sequence in list order. Named and other keys are sent iCount times, each
        /// after a 300 ms pause; WAIT sleeps; KEY_DIRECT sends its text once; any other order value
        /// is skipped. An iCount of 0 or less sends nothing for that entry.
        /// </summary>
        private void SendDataToOtherApp(CSysKeyMgr skMgr)
        {
            foreach (CSysKeyData skData in skMgr.GetSysKeyDataList())
            {
                string strKeyTemp = "";
                if ( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_TAB 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ENTER 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_SPACE 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_DELETE 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_BACKSPACE 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_HOME 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_END 
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ESC
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_LEFT
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_RIGHT
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_UP
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_DOWN
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_PAGE_UP
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_PAGE_DOWN
                  || skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER
                )
                {
                    if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_TAB)
                    {
                        strKeyTemp = GetSendKeyString(skData, "TAB");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ENTER)
                    {
                        strKeyTemp = GetSendKeyString(skData, "ENTER");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_SPACE)
                    {
                        // Space takes the unbraced branch of GetSendKeyString, so it is sent as a
                        // literal space character.
                        strKeyTemp = GetSendKeyString(skData, " ");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_DELETE)
                    {
                        strKeyTemp = GetSendKeyString(skData, "DELETE");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_BACKSPACE)
                    {
                        strKeyTemp = GetSendKeyString(skData, "BACKSPACE");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_HOME)
                    {
                        strKeyTemp = GetSendKeyString(skData, "HOME");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_END)
                    {
                        strKeyTemp = GetSendKeyString(skData, "END");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ESC)
                    {
                        strKeyTemp = GetSendKeyString(skData, "ESC");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_LEFT)
                    {
                        strKeyTemp = GetSendKeyString(skData, "LEFT");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_RIGHT)
                    {
                        strKeyTemp = GetSendKeyString(skData, "RIGHT");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_UP)
                    {
                        strKeyTemp = GetSendKeyString(skData, "UP");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_DOWN)
                    {
                        strKeyTemp = GetSendKeyString(skData, "DOWN");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_PAGE_UP)
                    {
                        // PGUP and PGDN are the SendKeys names for Page Up and Page Down.
                        strKeyTemp = GetSendKeyString(skData, "PGUP");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_PAGE_DOWN)
                    {
                        strKeyTemp = GetSendKeyString(skData, "PGDN");
                    }
                    else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER)
                    {
                        // Text for KEY_OTHER passes through ConvertSpecialChar first and is then
                        // sent unbraced, like typed characters.
                        strKeyTemp = GetSendKeyString(skData, CMyCrypt.ConvertSpecialChar(skData.strKey));
                    }
                    // An empty key string sends nothing.
                    if (!string.IsNullOrEmpty(strKeyTemp) && strKeyTemp.Length > 0)
                    {
                        for (int iCnt = 0; iCnt < skData.iCount; iCnt++)
                        {
                            CFuncGen.d("", strKeyTemp);
                            Thread.Sleep(300);
                            SendKeys.SendWait(strKeyTemp);
                        }
                    }
                }
                else if ( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_WAIT )
                {
                    // For WAIT the count is the sleep length in milliseconds, not a repeat count.
                    Thread.Sleep(skData.iCount);
                }
                else if (skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT)
                {
                    // KEY_DIRECT ignores iCount and the modifier flags; the text is sent once
                    // after the usual 300 ms pause.
                    Thread.Sleep(300);
                    SendKeys.SendWait(CMyCrypt.ConvertSpecialChar(skData.strKey));
                }
            }
        }
        #endregion Send情報処理関連
        // ========================================================================

    }
}

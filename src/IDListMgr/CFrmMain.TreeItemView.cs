/*
 * Builds the main form's ID-data tree and the item view panel for one entry, and types an entry's
 * text into another application's window. The tree is rebuilt from m_IDDataMgr by recursion, and
 * each node's expanded and selected state comes from flags stored on its CIDData. Showing an entry
 * replaces every control in panelIDItem with a header control plus one row of controls per item.
 * Handlers write edits back to the data and set m_bChange, and several of them save at once. To
 * send text, the code walks the Z-order below the form to the first suitable window, brings it
 * forward, types with SendKeys, and restores that window's IME if it was switched off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Media;
using System.Drawing;
using IDListMgr.ClsGen;
using IDListMgr.Properties;
using IDListMgr.ExtCtrl;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace IDListMgr
{
    public partial class CFrmMain : Form
    {
        /// <summary>
        /// Returns true only when a target window was found, brought to the foreground, and typed
        /// into. It returns false when no window matches or EnsureForegroundWindow fails. An
        /// exception is shown in a message box and also gives false.
        /// </summary>
        private bool InsertWinPrevToOtherApp(Form frmCurrent, string strData, CIDItem IDItem)
        {
            try
            {
                // When frmCurrent is null, the Z-order walk starts from a zero handle instead of
                // the form's handle.
                IntPtr pFormCurrent = IntPtr.Zero;
                if (frmCurrent != null)
                {
                    pFormCurrent = frmCurrent.Handle;
                }

                //別アプリを検出
                IntPtr hWndCopyTo = CWinApi.GetWindow(pFormCurrent, 2u);   // GW_HWNDNEXT
                do
                {
                    // A candidate must not be the form itself, must have the visible style bit,
                    // must have a non-empty title, and must not match IsTaskBar. The first window
                    // that passes all four checks ends the search.
                    if (
                        hWndCopyTo != pFormCurrent
                        && (CWinApi.GetWindowLong(hWndCopyTo, -16) & 0x10000000) != 0   // GWL_STYLE, WS_VISIBLE
                        && CWinApi.GetWindowTextLength(hWndCopyTo) > 0
                        && (!IsTaskBar(hWndCopyTo))
                        )
                    {
                        break;
                    }
                    hWndCopyTo = CWinApi.GetWindow(hWndCopyTo, 2u);
                } while (hWndCopyTo != IntPtr.Zero);

                // The walk reached the end of the Z-order without a match, so nothing is typed.
                if (hWndCopyTo == IntPtr.Zero)
                {
                    return false;
                }

                if (EnsureForegroundWindow(hWndCopyTo))
                {
                    bool bSetIMEOn = false;
                    // The IME is switched off only when the selected entry (m_IDDataSelected, not
                    // IDItem) asks for it and the target's IME is currently on. bSetIMEOn records
                    // this, so the step at the end turns the IME back on only if this code turned
                    // it off.
                    if (m_IDDataSelected.isIMEOff() && CMgrIME.isIMEOn(hWndCopyTo))
                    {
                        CMgrIME.SetImeOnOff(hWndCopyTo, false);
                        bSetIMEOn = true;
                    }
                    // Waits 300 ms after the window switch before any keys are sent.
                    Thread.Sleep(300);
                    // The text passes through CMyCrypt.ConvertSpecialChar first. SendWait blocks
                    // until the target has processed the keystrokes.
                    SendKeys.SendWait(CMyCrypt.ConvertSpecialChar(strData));

                    // The item's system keys are sent after the text, through SendDataToOtherApp.
                    CSysKeyMgr SysKeyMgr = IDItem.GetSysKeyMgr();
                    SendDataToOtherApp(SysKeyMgr);

                    if (bSetIMEOn)
                    {
                        CMgrIME.SetImeOnOff(hWndCopyTo, true);
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Returns true only for a window whose text is "Start" (case ignored) and whose owning
        /// process has the file name Explorer.exe. Any exception, such as failing to read another
        /// process's MainModule, makes it return false.
        /// </summary>
        private bool IsTaskBar(IntPtr hWnd)
        {
            try
            {
                string strWindowText = CWinApi.GetWindowText(hWnd, true);
                if (strWindowText == null)
                {
                    return false;
                }

                if (strWindowText.Equals("Start", StringComparison.CurrentCultureIgnoreCase) != true)
                {
                    return false;
                }

                uint uiProcesID;
                CWinApi.GetWindowThreadProcessId(hWnd, out uiProcesID);
                Process pProcess = Process.GetProcessById((int)uiProcesID);
                string strFilePath = pProcess.MainModule.FileName;
                // Only the file name is compared, so the folder the executable runs from doesn't
                // matter.
                string strFileName = Path.GetFileName(strFilePath).Trim();
                if (strFileName.Equals("Explorer.exe", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        //TreeView の中身を作る
        private void SetIDDataToTreeView()
        {
            // The view mode is read from the registry and defaults to tree. An unknown value
            // builds nothing, but m_bNeedRefresh is still cleared.
            int TVType = CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE);
            //0:tree 1:List
            if (TVType == CFuncGen.TREE_TYPE_TREE)
            {
                SetIDDataToTreeViewTypeTree();
            }
            else if (TVType == CFuncGen.TREE_TYPE_LIST)
            {
                SetIDDataToTreeViewTypeList();
            }
            m_bNeedRefresh = false;
        }

        //設定データを　ツリーにセットする
        private void SetIDDataToTreeViewTypeTree()
        {
            // Both the main tree and the favorites tree are emptied, but this method refills only
            // tvIDData.
            tvIDData.Nodes.Clear();
            tvIDDataFav.Nodes.Clear();
            try
            {
                //レジストリを開く
                RegistryKey rKeyRoot = Registry.CurrentUser;
                RegistryKey rKeyIDList = rKeyRoot.OpenSubKey("Software\\lanvero\\IDListMgr");

                //ソート方法取得
                if (rKeyIDList != null)
                {
                    // The sort type is read from the same key, and the sort runs before any nodes
                    // are built. If the key is missing, no sort is applied.
                    int iSortType = (int)rKeyIDList.GetValue("SortTypeTree", CSortMgr.SORT_TYPE_NONE);
                    CSortMgr.SortIDData(m_IDDataMgr.GetIDDataList(), iSortType);
                    rKeyIDList.Close();
                }
                rKeyRoot.Close();

                // BeginUpdate stops repainting while many nodes are added; the matching EndUpdate
                // comes after the selection is set.
                tvIDData.BeginUpdate();
                tvIDData.Nodes.Clear();
                var ndRoot = new TreeNode("Root");
                ndRoot.ImageKey = "ic_star.png";
                ndRoot.SelectedImageKey = "ic_star.png";

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss"), "AddIDDataChildsToTreeView=START");
                // Passing null as the parent starts from the top-level entries. The call returns
                // the node that should be selected, or null if none is flagged.
                var ndSelected = AddIDDataChildsToTreeView(ndRoot, null);

                // When no entry is flagged as selected, the Root node is selected instead.
                if (ndSelected == null)
                {
                    ndSelected = ndRoot;
                }

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss"), "AddIDDataChildsToTreeView=END");
                tvIDData.Nodes.Add(ndRoot);

                tvIDData.SelectedNode = ndSelected;
                ndSelected.EnsureVisible();
                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss"), "TreeNodeAdd=END");
                // Root is always expanded, so the top level is visible whatever the saved flags
                // say.
                tvIDData.TopNode.Expand();
                if (tvIDData.SelectedNode == null)
                {
                    tvIDData.SelectedNode = tvIDData.TopNode;
                }

                tvIDData.EndUpdate();

                ShowEmptyData();    //Treeにデータが１つもなかったらデータ入力画面を見せる。
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The tree mode and the menu checks are saved only after a successful build; the
            // ArgumentException path returns before this point.
            CFuncGen.WriteRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE);
            mnuItemTreeViewTree.Checked = true;
            mnuItemTreeViewList.Checked = false;
            mnuItemTreeOpenClose.Enabled = true;

            tvIDData.AllowDrop = true;

            // 設定しなおし（作り直すたびに重ねない）
            tvIDData.NodeMouseClick -= tvIDData_NodeMouseClick;
            tvIDData.NodeMouseClick += tvIDData_NodeMouseClick;
            // MouseUp is only detached here, never reattached, so tvIDData_MouseUp doesn't run in
            // tree mode.
            tvIDData.MouseUp -= tvIDData_MouseUp;
        }

        //設定データを　ツリーにセットする　再帰関数
        private TreeNode AddIDDataChildsToTreeView(TreeNode tNodeParent, CIDData IDDataParent ) 
        {
            // Starts at -1, which asks GetIDDataListCurrent for top-level entries; otherwise it
            // uses the parent's ID.
            long lngParentIDDataId = -1; 
            if (IDDataParent != null)
            {
                lngParentIDDataId = IDDataParent.getID();
            }

            // Both registry flags are read again on every recursive call. A non-zero
            // VisibleNoneFlag also shows entries that are marked hidden.
            int iVisibleNoneFlag = CFuncGen.GetRegDataInt("VisibleNoneFlag", 0);
            int iFolderFirstFlag = CFuncGen.GetRegDataInt("FolderFirst", 0);
            TreeNode tnSelected = null;
            foreach (CIDData IDData in m_IDDataMgr.GetIDDataListCurrent(lngParentIDDataId, iFolderFirstFlag))
            {
                if (!IDData.isIDVisibleNone() || iVisibleNoneFlag != 0)
                {
                    try
                    {
                        var ndNew = new TreeNode(IDData.getName());
                        ndNew.Tag = IDData;
                        string strIconName = "Other_" + IDData.GetIconFileName();
                        // When no custom icon is loaded for this entry, it falls back to the
                        // folder open/closed images or the file image.
                        if (tvIDData.ImageList.Images[strIconName] == null)
                        {
                            ndNew.ImageKey = "folder_close48.png";
                            ndNew.SelectedImageKey = "folder_open48.png";
                            if (!IDData.isFolder())
                            {
                                ndNew.ImageKey = "file48.png";
                                ndNew.SelectedImageKey = "file48.png";

                            }
                        }
                        else
                        {
                            ndNew.ImageKey = strIconName;
                            ndNew.SelectedImageKey = strIconName;
                        }
                        tNodeParent.Nodes.Add(ndNew);
                        // Children are added before Expand is called, so an expanded node actually
                        // has its subtree under it.
                        TreeNode tnResult = AddIDDataChildsToTreeView(ndNew, IDData);

                        if (IDData.isNodeExpand()) 
                        {
                            ndNew.Expand();
                        }
                        // A selection found further down beats this node's own flag, and a later
                        // sibling replaces an earlier one. For example, if A is flagged and its
                        // child B is flagged, B is returned.
                        if (tnResult == null)
                        {
                            if (IDData.isNodeSelected())
                            {
                                tnSelected = ndNew;
                            }
                        }
                        else
                        {
                            tnSelected = tnResult;
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning null here abandons the remaining siblings at this level, and
                        // the caller treats it as "nothing selected below".
                        return null;
                    }
                }
            }
            return tnSelected;
        }

        public void SetIDItemToItemView(CIDData IDData)
        {
            // The view is rebuilt from scratch for IDData, and m_IDDataSelected becomes the target
            // of later item-view handlers.
            m_IDDataSelected = IDData;    // 項目ビューの操作はこの項目に（お気に入りタブからも）
            // A new coordinate manager restarts the row layout at the top.
            m_CtrlCordinateMgr = new CtrlCordinateMgr();
            panelIDItem.Enabled = false;
            panelIDItem.Visible = false;
            panelIDItem.SuspendLayout();
            DisposeChildCtrls(panelIDItem);
            // The scroll position is reset before adding controls, so the new bounds are measured
            // from the panel's top.
            panelIDItem.AutoScrollPosition = new Point(0, 0);

            // Items are sorted in a separate list by ascending sort number, so the data's own list
            // keeps its order.
            m_lstDataItemTemp.Clear();
            m_lstDataItemTemp.AddRange(IDData.GetIDItemList());
            CSortMgr.SortIDItem(m_lstDataItemTemp, CSortMgr.SORT_TYPE_SORTNO_ASC);
            ImageList imgIconOther = m_AppDataAll.GetPicMgr().GetIconOtherImageList();

            CCtrlIDDataInfoView ctrlIDDataInfoView = new CCtrlIDDataInfoView();
            ctrlIDDataInfoView.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            ctrlIDDataInfoView.Size = new Size(panelIDItem.ClientSize.Width, ctrlIDDataInfoView.Size.Height);
            panelIDItem.Controls.Add(ctrlIDDataInfoView);
            // The first item row is placed directly below the header control.
            m_CtrlCordinateMgr.iYDataCtrlPrev = ctrlIDDataInfoView.Height;   // アイテムはヘッダーの下から

            Button btnItemAdd = (Button)ctrlIDDataInfoView.Controls["btnItemAdd"];
            m_toolTip1?.Dispose();    // 前の表示のツールチップは破棄する
            m_toolTip1 = new System.Windows.Forms.ToolTip();
            btnItemAdd.Text = Resources.btnItemAdd;

            // Folders hold no items, so the add, template, sort, delete-all, send and IME controls
            // are hidden for them.
            if (IDData.isFolder())
            {
                btnItemAdd.Enabled = false;
                btnItemAdd.Visible = false;
            }
            else
            {
                btnItemAdd.Click += new System.EventHandler(btnItemAdd_Click);
                btnItemAdd.Visible = true;
            }

            Button btnItemAddFromTmpl = (Button)ctrlIDDataInfoView.Controls["btnItemAddFromTmpl"];
            btnItemAddFromTmpl.Text = Resources.btnItemAddFromTmpl;
            if (IDData.isFolder())
            {
                btnItemAddFromTmpl.Enabled = false;
                btnItemAddFromTmpl.Visible = false;
            }
            else
            {
                btnItemAddFromTmpl.Click += btnItemAddFromTmpl_Click;
                btnItemAddFromTmpl.Visible = true;
            }


            Button btnItemSort = (Button)ctrlIDDataInfoView.Controls["btnItemSort"];
            btnItemSort.Text = Resources.btnItemSort;
            if (IDData.isFolder())
            {
                btnItemSort.Enabled = false;
                btnItemSort.Visible = false;
            }
            else
            {
                btnItemSort.Click += new System.EventHandler(btnItemSort_Click);
                btnItemSort.Visible = true;
            }

            Button btnItemAllDel = (Button)ctrlIDDataInfoView.Controls["btnItemAllDel"];
            btnItemAllDel.Text = Resources.btnItemAllDel;
            if (IDData.isFolder())
            {
                btnItemAllDel.Enabled = false;
                btnItemAllDel.Visible = false;
            }
            else if (IDData.GetIDItemList().Count < 1)
            {
                btnItemAllDel.Enabled = false;
            }
            else
            {
                btnItemAllDel.Visible = true;
            }

            // This handler is attached whatever branch ran above, folders included.
            btnItemAllDel.Click += new System.EventHandler(btnItemAllDel_Click);

            Button btnToOtherApp1 = (Button)ctrlIDDataInfoView.Controls["btnToOtherApp1"];
            btnToOtherApp1.BackgroundImageLayout = ImageLayout.Zoom;
            btnToOtherApp1.Tag = null;
            btnToOtherApp1.Click += btnToOtherApp_Click;
            m_toolTip1.SetToolTip(btnToOtherApp1, Resources.Title_To_Other_App_Insert);

            if (IDData.isFolder())
            {
                btnToOtherApp1.Enabled = false;
                btnToOtherApp1.Visible = false;
            }
            else
            {
                btnToOtherApp1.Visible = true;
            }


            PictureBox picItemIcon = (PictureBox)ctrlIDDataInfoView.Controls["picItemIcon"];
            picItemIcon.Tag = IDData;

            // Uses the same icon fallback as the tree: the custom icon if it is loaded, otherwise
            // the folder or file image.
            Image objImage = imgIconOther.Images["Other_" + IDData.GetIconFileName()];
            if (objImage == null)
            {
                if (IDData.isFolder())
                {
                    objImage = imgIconOther.Images["folder_close48.png"];
                }
                else
                {
                    objImage = imgIconOther.Images["file48.png"];
                }
            }
            picItemIcon.BackgroundImage = objImage;
            picItemIcon.BackgroundImageLayout = ImageLayout.Zoom;
            picItemIcon.Click += picItemIcon_Click;
            m_toolTip1.SetToolTip(picItemIcon, Resources.Title_Item_Icon_Change);
            picItemIcon.BackColor = System.Drawing.SystemColors.ButtonFace;
            picItemIcon.BorderStyle = BorderStyle.FixedSingle;
            

            CheckBox chkVisibleNone = (CheckBox)ctrlIDDataInfoView.Controls["chkVisibleNone"];
            chkVisibleNone.Tag = IDData;
            chkVisibleNone.BackColor = Color.Transparent;
            chkVisibleNone.Text = Resources.Title_Item_Visible_None;
            chkVisibleNone.TextAlign = ContentAlignment.MiddleLeft;
            chkVisibleNone.Checked = IDData.isIDVisibleNone();
            // The handler is attached after Checked is set, so loading the initial state doesn't
            // mark the data changed or rebuild the tree. The IME box and name box follow the same
            // order.
            chkVisibleNone.CheckedChanged += chkVisibleNone_CheckedChanged;
            m_toolTip1.SetToolTip(chkVisibleNone, Resources.Msg_Item_Visible_None);

            CheckBox chkIMEOff = (CheckBox)ctrlIDDataInfoView.Controls["chkIMEOff"];
            chkIMEOff.Tag = IDData;
            chkIMEOff.BackColor = Color.Transparent;
            chkIMEOff.Checked = IDData.isIMEOff();
            chkIMEOff.CheckedChanged += ChkIMEOff_CheckedChanged;
            m_toolTip1.SetToolTip(chkIMEOff, Resources.Msg_Item_IME_Off);

            if (IDData.isFolder())
            {
                chkIMEOff.Enabled = false;
                chkIMEOff.Visible = false;
            }
            else
            {
                chkIMEOff.Visible = true;
            }


            Label lbItemTitle = (Label)ctrlIDDataInfoView.Controls["lbItemTitle"];
            if (IDData.isFolder())
            {
                lbItemTitle.Text = Resources.Title_Category_Name;
            }
            else
            {
                lbItemTitle.Text = Resources.Title_Item_Name;
            }
            lbItemTitle.BackColor = Color.Transparent;

            TextBox txtItemName = (TextBox)ctrlIDDataInfoView.Controls["txtItemName"];
            txtItemName.Text = IDData.getName();
            txtItemName.Tag = IDData;
            txtItemName.MaxLength = 255;
            txtItemName.TextChanged += txtItemName_TextChanged;

            // One row of controls is built per item, in the sorted order.
            foreach (CIDItem IDItem in m_lstDataItemTemp)
            {
                CreateCtrlToPanel(IDItem);
            }

            panelIDItem.ResumeLayout();
            panelIDItem.Enabled = true;
            panelIDItem.Visible = true;


        }

        /// <summary>
        /// Writes the flag to the tagged entry and saves at once.
        /// </summary>
        private void ChkIMEOff_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            CIDData IDData = (CIDData)chk.Tag;
            if (IDData != null)
            {
                IDData.setIMEOff(chk.Checked);
                m_bChange = true;

                SaveData();   //データを保存する
            }
        }

        private void btnItemSort_Click(object sender, EventArgs e)
        {
            ShowChangeItemPosDlg();
        }

        private void chkVisibleNone_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            CIDData IDData = (CIDData)chk.Tag;
            // m_bNeedRefresh is set just above, so the tree and the favorites view are always
            // rebuilt here.
            m_bNeedRefresh = true;
            m_bChange = true;
            if (IDData != null)
            {
                IDData.setIDVisibleNone(chk.Checked);

                //親ノードを選択
                CIDData IDDataParent = IDData.getParent();
                // Before the rebuild, the manager is asked to make the parent the selected node,
                // because a hidden entry may no longer appear in the tree.
                m_IDDataMgr.SetNodeSelected(IDDataParent);
            }

            if (m_bNeedRefresh)
            {
                SetIDDataToTreeView();
                m_ViewTreeFav.SetDTFavoriteToTreeView();
            }
            SaveData();
        }

        private Control GetContrlOnUserCtrl(string strUserCtrlName, string strCtrlName)
        {
            return ((UserControl)panelIDItem.Controls[strUserCtrlName]).Controls[strCtrlName];
        }

        /// <summary>
        /// After the icon dialog returns OK, the entry's icon file name is read again, and both the
        /// tree node and the header picture take the new image or the folder/file fallback.
        /// </summary>
        private void picItemIcon_Click(object sender, EventArgs e)
        {
            ImageList imgIconOther = m_AppDataAll.GetPicMgr().GetIconOtherImageList();
            PictureBox picItemIcon = (PictureBox)GetContrlOnUserCtrl("CCtrlIDDataInfoView", "picItemIcon");
            if (picItemIcon != null)
            {
                CIDData IDData = (CIDData)picItemIcon.Tag;

                CFrmIconChange frmIconChage = new CFrmIconChange(IDData, imgIconOther);
                if (frmIconChage.ShowDialog() == DialogResult.OK)
                {
                    string strKey = "Other_" + IDData.GetIconFileName();
                    Image objImage = imgIconOther.Images[strKey];
                    if (objImage == null)
                    {
                        if (IDData.isFolder())
                        {
                            strKey = "folder_close48.png";
                            objImage = imgIconOther.Images[strKey];
                        }
                        else
                        {
                            strKey = "file48.png";
                            objImage = imgIconOther.Images[strKey];
                        }
                    }
                    TreeNode tvNode = SearchNodeByIDData(tvIDData.Nodes, IDData);
                    if (tvNode != null)
                    {
                        tvNode.SelectedImageKey = strKey;
                        tvNode.ImageKey = strKey;
                    }
                    picItemIcon.BackgroundImage = objImage;
                }
            }
        }

        /// <summary>
        /// Clears the selected entry's items, rebuilds the view through SetIDItemToItemView, and
        /// saves at once.
        /// </summary>
        private void btnItemAllDel_Click(object sender, EventArgs e)
        {
            panelIDItem.SuspendLayout();
            m_IDDataSelected.RemoveItemAll();
            m_lstDataItemTemp.Clear();
            SetIDItemToItemView(m_IDDataSelected);

            panelIDItem.ResumeLayout(true);
            m_bChange = true;

            SaveData();   //データを保存する
        }

        /// <summary>
        /// Runs on every keystroke. It renames the data, its node in the main tree, and every
        /// favorites node that holds the same data. It sets m_bChange but doesn't save.
        /// </summary>
        private void txtItemName_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            CIDData IDData = (CIDData)txt.Tag;
            IDData.setName(txt.Text);
            TreeNode tvNode = SearchNodeByIDData(tvIDData.Nodes, IDData);
            if (tvNode != null)
            {
                tvNode.Text = txt.Text;
            }

            // Favoritesのデータをリネームする
            if (tvIDDataFav.Nodes.Count > 0)
            {
                // Favorites are searched only under the first root node of tvIDDataFav.
                List<TreeNode> nodes = m_ViewTreeFav.SearchNodeListByIDData(tvIDDataFav.Nodes[0], IDData);
                if (nodes != null)
                {
                    foreach (var node in nodes)
                    {
                        node.Text = txt.Text;
                    }
                }
            }

            m_bChange = true;
        }

        //IDDataを持つ本体ツリーのノードを探す
        private TreeNode SearchNodeByIDData(TreeNodeCollection tvNodes, CIDData IDData)
        {
            foreach (TreeNode tvNodeCurrent in tvNodes)
            {
                if (tvNodeCurrent.Tag == IDData)
                {
                    return tvNodeCurrent;
                }
                TreeNode tvNodeFind = SearchNodeByIDData(tvNodeCurrent.Nodes, IDData);
                if (tvNodeFind != null)
                {
                    return tvNodeFind;
                }
            }
            return null;
        }

        //アイテムコントロールを作成する
        private void AddCtrlToFrontParts(Panel panelParent, CIDItem IDItem)
        {
            ImageList imgIconOther = m_AppDataAll.GetPicMgr().GetIconOtherImageList();

            PictureBox picCtrlType = new PictureBox();
            panelParent.Controls.Add(picCtrlType);

            picCtrlType.Name = "picCtrlType-" + m_CtrlCordinateMgr.iIndex;
            picCtrlType.Bounds = new Rectangle(1, 1, 24, 24);
            picCtrlType.BackgroundImage = imgIconOther.Images[CPicMgr.GetPicKeyNameFromID(IDItem.getIconNo())];
            picCtrlType.BackgroundImageLayout = ImageLayout.Stretch;
            picCtrlType.BackColor = Color.Transparent;
            picCtrlType.Tag = IDItem;

            CheckBox chkToOtherApp = new CheckBox();
            panelParent.Controls.Add(chkToOtherApp);
            chkToOtherApp.Name = "chkchkToOtherApp-" + m_CtrlCordinateMgr.iIndex;
            chkToOtherApp.Bounds = new Rectangle(6, 26, 16, 16);
            // Unlike the header checkboxes, this handler is attached before Checked is set, so a
            // true value raises chkToOtherApp_CheckedChanged while the row is being built.
            chkToOtherApp.CheckedChanged += chkToOtherApp_CheckedChanged;
            chkToOtherApp.Tag = IDItem;
            chkToOtherApp.BackColor = Color.Transparent;
            chkToOtherApp.Checked = IDItem.isPasteToOtherApp();
            m_toolTip1.SetToolTip(chkToOtherApp, Resources.Title_To_Other_App_Insert_Check);

            Button btnToPaste = new Button();
            panelParent.Controls.Add(btnToPaste);
            btnToPaste.Name = "btn2-" + m_CtrlCordinateMgr.iIndex;
            // Centers the button vertically. For a 47-pixel row, 47 / 2 - 15 = 8.
            btnToPaste.Bounds = new Rectangle(25, panelParent.Height / 2 - 15, 28, 28);
            btnToPaste.BackgroundImage = imgIconOther.Images["clipboard.png"];
            btnToPaste.BackgroundImageLayout = ImageLayout.Zoom;
            btnToPaste.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnToPaste.Tag = IDItem;
            btnToPaste.Click += btnToPaste_Click;
            m_toolTip1.SetToolTip(btnToPaste, Resources.Title_To_Other_App_Insert_One);


            Button btnToClipB = new Button();
            panelParent.Controls.Add(btnToClipB);
            btnToClipB.Name = "btn1-" + m_CtrlCordinateMgr.iIndex;
            btnToClipB.Bounds = new Rectangle(52, panelParent.Height / 2 - 15, 28, 28);
            btnToClipB.BackgroundImage = imgIconOther.Images["copy.png"];

            btnToClipB.BackgroundImageLayout = ImageLayout.Zoom;
            btnToClipB.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnToClipB.Tag = IDItem;
            btnToClipB.Click += btnToClipB_Click;
            m_toolTip1.SetToolTip(btnToClipB, Resources.Title_TO_ClipB);

            // An item whose name can't be edited shows a Label; any other item gets a bold TextBox
            // whose edits go to txtName_TextChanged.
            if (IDItem.isNoEditName())
            {
                Label lbTitle = new Label();
                panelParent.Controls.Add(lbTitle);
                lbTitle.Name = "lbTitle-" + m_CtrlCordinateMgr.iIndex;
                lbTitle.Text = IDItem.getName();
                // The width leaves 112 pixels of the panel's client width unused; the Right anchor
                // then keeps the label stretched as the panel resizes.
                lbTitle.Bounds = new Rectangle(81, 5, panelIDItem.ClientSize.Width - 112, 20);
                lbTitle.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                lbTitle.Tag = IDItem;
            }
            else
            {
                TextBox txtName = new TextBox();
                panelParent.Controls.Add(txtName);
                txtName.Name = "txtName-" + m_CtrlCordinateMgr.iIndex;
                txtName.Text = IDItem.getName();
                txtName.Bounds = new Rectangle(81, 2, panelIDItem.ClientSize.Width - 112, 20);
                txtName.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                txtName.Tag = IDItem;
                txtName.MaxLength = 255;
                txtName.TextChanged += txtName_TextChanged;
                Font OldFont = txtName.Font;
                txtName.Font = new Font(OldFont.FontFamily, OldFont.Size, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Builds a 47-pixel-high row panel as wide as panelIDItem. Even indexes are LightBlue and
        /// odd ones keep the ARGB color, so index 0 is LightBlue and index 1 isn't.
        /// </summary>
        private Panel GetPanelForCtrl(int iX, int iY, int iCtrlIndex, string strPanelName)
        {
            var panelForCtrl = new Panel();
            panelForCtrl.BorderStyle = BorderStyle.FixedSingle;
            panelForCtrl.Name = "panel" + strPanelName + "-" + iCtrlIndex;
            panelForCtrl.Bounds = new Rectangle(iX, iY, panelIDItem.Width, 47);
            panelForCtrl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            panelForCtrl.BackColor = Color.FromArgb(0x7899AFCC);
            if (iCtrlIndex % 2 == 0)
            {
                panelForCtrl.BackColor = Color.LightBlue;
            }
            return panelForCtrl;
        }

        // 子コントロールを外して破棄する（Controls.Clear は外すだけで、ハンドルが残る）
        public static void DisposeChildCtrls(Control ctrlParent)
        {
            // The loop checks Count and always disposes index 0, because each Dispose removes that
            // control from the collection.
            while (ctrlParent.Controls.Count > 0)
            {
                ctrlParent.Controls[0].Dispose();    // 破棄すると親から外れる
            }
        }
    }
}

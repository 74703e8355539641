namespace IDListMgr
{
    partial class CFrmMain
    {
        /// <summary>
        /// CFrmMain
        /// このメソッドは、CFrmMain オブジェクトの初期化のために必要となります。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CFrmMain));
            this.sptCont1 = new System.Windows.Forms.SplitContainer();
            this.tabTree = new System.Windows.Forms.TabControl();
            this.tabPageTreeNormal = new System.Windows.Forms.TabPage();
            this.tvIDData = new System.Windows.Forms.TreeView();
            this.tabPageTreeFav = new System.Windows.Forms.TabPage();
            this.tvIDDataFav = new System.Windows.Forms.TreeView();
            this.panelIDItem = new IDListMgr.ExtCtrl.CExtPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBChange = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSaveOverWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveToCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.xML読込書出しToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xML読込みToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXMLReadFromIDListMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXMLReadFromIDManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXMLReadFromKPassV1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXMLSaveForIDListMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAppEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.テンプレートToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTmplList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTmplTypeList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmItemVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.ツリービューToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemTreeViewTree = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemTreeViewList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItemTreeOpenClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeNodeOpenAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeNodeCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuitemNodeMove = new System.Windows.Forms.ToolStripMenuItem();
            this.項目ビューToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemChangeItemPos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItemVisibleNoneFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemInVisibleItemList = new System.Windows.Forms.ToolStripMenuItem();
            this.その他ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPassChange = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIDDataAllDel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMgrIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPassGen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAppVer = new System.Windows.Forms.ToolStripMenuItem();
            this.tlStrip1lanvero = new System.Windows.Forms.ToolStrip();
            this.tbarDBChange = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbarDBSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbarTmplData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tbarFolderAdd = new System.Windows.Forms.ToolStripButton();
            this.tbarItemAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearch = new System.Windows.Forms.ToolStripButton();
            this.openFDlg = new System.Windows.Forms.OpenFileDialog();
            this.imgLstTree = new System.Windows.Forms.ImageList(this.components);
            this.saveFDlg = new System.Windows.Forms.SaveFileDialog();
            this.contmnuTVItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contmnuCatAdd2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuCatDel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.contmnuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.contmnuItemFavAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeParentID = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuTVFavItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contmnuFavCatAdd2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contmnuFavItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmnuIDItemTools = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtrlTypeChange = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptionOtherKey = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPassHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSep_Pass = new System.Windows.Forms.ToolStripSeparator();
            this.mnuIDItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.sptCont1)).BeginInit();
            this.sptCont1.Panel1.SuspendLayout();
            this.sptCont1.Panel2.SuspendLayout();
            this.sptCont1.SuspendLayout();
            this.tabTree.SuspendLayout();
            this.tabPageTreeNormal.SuspendLayout();
            this.tabPageTreeFav.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tlStrip1lanvero.SuspendLayout();
            this.contmnuTVItem.SuspendLayout();
            this.contmnuTVFavItem.SuspendLayout();
            this.ctmnuIDItemTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptCont1
            // 
            this.sptCont1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.sptCont1, "sptCont1");
            this.sptCont1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sptCont1.Name = "sptCont1";
            // 
            // sptCont1.Panel1
            // 
            this.sptCont1.Panel1.Controls.Add(this.tabTree);
            // 
            // sptCont1.Panel2
            // 
            this.sptCont1.Panel2.Controls.Add(this.panelIDItem);
            // 
            // tabTree
            // 
            resources.ApplyResources(this.tabTree, "tabTree");
            this.tabTree.Controls.Add(this.tabPageTreeNormal);
            this.tabTree.Controls.Add(this.tabPageTreeFav);
            this.tabTree.Name = "tabTree";
            this.tabTree.SelectedIndex = 0;
            this.tabTree.SelectedIndexChanged += new System.EventHandler(this.tabTree_SelectedIndexChanged);
            // 
            // tabPageTreeNormal
            // 
            this.tabPageTreeNormal.Controls.Add(this.tvIDData);
            resources.ApplyResources(this.tabPageTreeNormal, "tabPageTreeNormal");
            this.tabPageTreeNormal.Name = "tabPageTreeNormal";
            this.tabPageTreeNormal.UseVisualStyleBackColor = true;
            // 
            // tvIDData
            // 
            this.tvIDData.AllowDrop = true;
            resources.ApplyResources(this.tvIDData, "tvIDData");
            this.tvIDData.Name = "tvIDData";
            this.tvIDData.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvIDData_AfterCollapse);
            this.tvIDData.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvIDData_AfterExpand);
            this.tvIDData.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvIDData_BeforeSelect);
            this.tvIDData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIDData_AfterSelect);
            // 
            // tabPageTreeFav
            // 
            this.tabPageTreeFav.Controls.Add(this.tvIDDataFav);
            resources.ApplyResources(this.tabPageTreeFav, "tabPageTreeFav");
            this.tabPageTreeFav.Name = "tabPageTreeFav";
            this.tabPageTreeFav.UseVisualStyleBackColor = true;
            // 
            // tvIDDataFav
            // 
            this.tvIDDataFav.AllowDrop = true;
            resources.ApplyResources(this.tvIDDataFav, "tvIDDataFav");
            this.tvIDDataFav.Name = "tvIDDataFav";
            this.tvIDDataFav.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvIDDataFav_AfterCollapse);
            this.tvIDDataFav.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvIDDataFav_AfterExpand);
            this.tvIDDataFav.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvIDDataFav_BeforeSelect);
            this.tvIDDataFav.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIDDataFav_AfterSelect);
            // 
            // panelIDItem
            // 
            resources.ApplyResources(this.panelIDItem, "panelIDItem");
            this.panelIDItem.BackColor = System.Drawing.Color.AliceBlue;
            this.panelIDItem.Name = "panelIDItem";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackgroundImage = global::IDListMgr.Properties.Resources.bg5;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.テンプレートToolStripMenuItem,
            this.tsmItemVisible,
            this.その他ToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDBChange,
            this.toolStripSeparator4,
            this.mnuSaveOverWrite,
            this.mnuSaveToCSV,
            this.xML読込書出しToolStripMenuItem,
            this.toolStripSeparator5,
            this.mnuAppEnd});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            resources.ApplyResources(this.ファイルToolStripMenuItem, "ファイルToolStripMenuItem");
            // 
            // mnuDBChange
            // 
            this.mnuDBChange.Name = "mnuDBChange";
            resources.ApplyResources(this.mnuDBChange, "mnuDBChange");
            this.mnuDBChange.Click += new System.EventHandler(this.mnuDBChange_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuSaveOverWrite
            // 
            this.mnuSaveOverWrite.Name = "mnuSaveOverWrite";
            resources.ApplyResources(this.mnuSaveOverWrite, "mnuSaveOverWrite");
            this.mnuSaveOverWrite.Click += new System.EventHandler(this.mnuSaveOverWrite_Click);
            // 
            // mnuSaveToCSV
            // 
            this.mnuSaveToCSV.Name = "mnuSaveToCSV";
            resources.ApplyResources(this.mnuSaveToCSV, "mnuSaveToCSV");
            this.mnuSaveToCSV.Click += new System.EventHandler(this.mnuSaveToCSV_Click);
            // 
            // xML読込書出しToolStripMenuItem
            // 
            this.xML読込書出しToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xML読込みToolStripMenuItem,
            this.mnuXMLSaveForIDListMgr});
            this.xML読込書出しToolStripMenuItem.Name = "xML読込書出しToolStripMenuItem";
            resources.ApplyResources(this.xML読込書出しToolStripMenuItem, "xML読込書出しToolStripMenuItem");
            // 
            // xML読込みToolStripMenuItem
            // 
            this.xML読込みToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuXMLReadFromIDListMgr,
            this.mnuXMLReadFromIDManager,
            this.mnuXMLReadFromKPassV1});
            this.xML読込みToolStripMenuItem.Name = "xML読込みToolStripMenuItem";
            resources.ApplyResources(this.xML読込みToolStripMenuItem, "xML読込みToolStripMenuItem");
            // 
            // mnuXMLReadFromIDListMgr
            // 
            this.mnuXMLReadFromIDListMgr.Name = "mnuXMLReadFromIDListMgr";
            resources.ApplyResources(this.mnuXMLReadFromIDListMgr, "mnuXMLReadFromIDListMgr");
            this.mnuXMLReadFromIDListMgr.Click += new System.EventHandler(this.mnuXMLReadFromIDListMgr_Click);
            // 
            // mnuXMLReadFromIDManager
            // 
            this.mnuXMLReadFromIDManager.Name = "mnuXMLReadFromIDManager";
            resources.ApplyResources(this.mnuXMLReadFromIDManager, "mnuXMLReadFromIDManager");
            this.mnuXMLReadFromIDManager.Click += new System.EventHandler(this.mnuXMLReadFromIDManager_Click);
            // 
            // mnuXMLReadFromKPassV1
            // 
            this.mnuXMLReadFromKPassV1.Name = "mnuXMLReadFromKPassV1";
            resources.ApplyResources(this.mnuXMLReadFromKPassV1, "mnuXMLReadFromKPassV1");
            this.mnuXMLReadFromKPassV1.Click += new System.EventHandler(this.mnuXMLReadFromKPassV1_Click);
            // 
            // mnuXMLSaveForIDListMgr
            // 
            this.mnuXMLSaveForIDListMgr.Name = "mnuXMLSaveForIDListMgr";
            resources.ApplyResources(this.mnuXMLSaveForIDListMgr, "mnuXMLSaveForIDListMgr");
            this.mnuXMLSaveForIDListMgr.Click += new System.EventHandler(this.mnuXMLSaveForIDListMgr_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuAppEnd
            // 
            this.mnuAppEnd.Name = "mnuAppEnd";
            resources.ApplyResources(this.mnuAppEnd, "mnuAppEnd");
            this.mnuAppEnd.Click += new System.EventHandler(this.mnuAppEnd_Click);
            // 
            // テンプレートToolStripMenuItem
            // 
            this.テンプレートToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTmplList,
            this.mnuTmplTypeList});
            this.テンプレートToolStripMenuItem.Name = "テンプレートToolStripMenuItem";
            resources.ApplyResources(this.テンプレートToolStripMenuItem, "テンプレートToolStripMenuItem");
            // 
            // mnuTmplList
            // 
            this.mnuTmplList.Name = "mnuTmplList";
            resources.ApplyResources(this.mnuTmplList, "mnuTmplList");
            this.mnuTmplList.Click += new System.EventHandler(this.mnuTmplList_Click);
            // 
            // mnuTmplTypeList
            // 
            this.mnuTmplTypeList.Name = "mnuTmplTypeList";
            resources.ApplyResources(this.mnuTmplTypeList, "mnuTmplTypeList");
            this.mnuTmplTypeList.Click += new System.EventHandler(this.mnuTmplTypeList_Click);
            // 
            // tsmItemVisible
            // 
            this.tsmItemVisible.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ツリービューToolStripMenuItem,
            this.項目ビューToolStripMenuItem,
            this.toolStripSeparator12,
            this.mnuItemVisibleNoneFlag,
            this.mnuItemInVisibleItemList});
            this.tsmItemVisible.Name = "tsmItemVisible";
            resources.ApplyResources(this.tsmItemVisible, "tsmItemVisible");
            this.tsmItemVisible.DropDownOpening += new System.EventHandler(this.tsmItemVisible_DropDownOpening);
            // 
            // ツリービューToolStripMenuItem
            // 
            this.ツリービューToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemTreeViewTree,
            this.mnuItemTreeViewList,
            this.toolStripSeparator10,
            this.mnuItemTreeOpenClose,
            this.toolStripSeparator17,
            this.mnuitemNodeMove});
            this.ツリービューToolStripMenuItem.Name = "ツリービューToolStripMenuItem";
            resources.ApplyResources(this.ツリービューToolStripMenuItem, "ツリービューToolStripMenuItem");
            // 
            // mnuItemTreeViewTree
            // 
            this.mnuItemTreeViewTree.Checked = true;
            this.mnuItemTreeViewTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuItemTreeViewTree.Name = "mnuItemTreeViewTree";
            resources.ApplyResources(this.mnuItemTreeViewTree, "mnuItemTreeViewTree");
            this.mnuItemTreeViewTree.Click += new System.EventHandler(this.mnuItemTreeViewTree_Click);
            // 
            // mnuItemTreeViewList
            // 
            this.mnuItemTreeViewList.Name = "mnuItemTreeViewList";
            resources.ApplyResources(this.mnuItemTreeViewList, "mnuItemTreeViewList");
            this.mnuItemTreeViewList.Click += new System.EventHandler(this.mnuItemTreeViewList_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // mnuItemTreeOpenClose
            // 
            this.mnuItemTreeOpenClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTreeNodeOpenAll,
            this.mnuTreeNodeCloseAll});
            this.mnuItemTreeOpenClose.Name = "mnuItemTreeOpenClose";
            resources.ApplyResources(this.mnuItemTreeOpenClose, "mnuItemTreeOpenClose");
            // 
            // mnuTreeNodeOpenAll
            // 
            this.mnuTreeNodeOpenAll.Name = "mnuTreeNodeOpenAll";
            resources.ApplyResources(this.mnuTreeNodeOpenAll, "mnuTreeNodeOpenAll");
            this.mnuTreeNodeOpenAll.Click += new System.EventHandler(this.mnuTreeNodeOpenAll_Click);
            // 
            // mnuTreeNodeCloseAll
            // 
            this.mnuTreeNodeCloseAll.Name = "mnuTreeNodeCloseAll";
            resources.ApplyResources(this.mnuTreeNodeCloseAll, "mnuTreeNodeCloseAll");
            this.mnuTreeNodeCloseAll.Click += new System.EventHandler(this.mnuTreeNodeCloseAll_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // mnuitemNodeMove
            // 
            this.mnuitemNodeMove.Name = "mnuitemNodeMove";
            resources.ApplyResources(this.mnuitemNodeMove, "mnuitemNodeMove");
            this.mnuitemNodeMove.Click += new System.EventHandler(this.mnuitemNodeMove_Click);
            // 
            // 項目ビューToolStripMenuItem
            // 
            this.項目ビューToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemChangeItemPos});
            this.項目ビューToolStripMenuItem.Name = "項目ビューToolStripMenuItem";
            resources.ApplyResources(this.項目ビューToolStripMenuItem, "項目ビューToolStripMenuItem");
            // 
            // mnuItemChangeItemPos
            // 
            this.mnuItemChangeItemPos.Name = "mnuItemChangeItemPos";
            resources.ApplyResources(this.mnuItemChangeItemPos, "mnuItemChangeItemPos");
            this.mnuItemChangeItemPos.Click += new System.EventHandler(this.mnuItemChangeItemPos_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // mnuItemVisibleNoneFlag
            // 
            this.mnuItemVisibleNoneFlag.Name = "mnuItemVisibleNoneFlag";
            resources.ApplyResources(this.mnuItemVisibleNoneFlag, "mnuItemVisibleNoneFlag");
            this.mnuItemVisibleNoneFlag.Click += new System.EventHandler(this.mnuItemVisibleNoneFlag_Click);
            // 
            // mnuItemInVisibleItemList
            // 
            this.mnuItemInVisibleItemList.Name = "mnuItemInVisibleItemList";
            resources.ApplyResources(this.mnuItemInVisibleItemList, "mnuItemInVisibleItemList");
            this.mnuItemInVisibleItemList.Click += new System.EventHandler(this.mnuItemInVisibleItemList_Click);
            // 
            // その他ToolStripMenuItem
            // 
            this.その他ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIDDataAllDel,
            this.toolStripSeparator13,
            this.tbmnuSearch,
            this.toolStripSeparator14,
            this.mnuPassGen,
            this.toolStripSeparator11,
            this.mnuMgrIcon,
            this.mnuPassChange,
            this.mnuOption});
            this.その他ToolStripMenuItem.Name = "その他ToolStripMenuItem";
            resources.ApplyResources(this.その他ToolStripMenuItem, "その他ToolStripMenuItem");
            // 
            // mnuPassChange
            // 
            this.mnuPassChange.Name = "mnuPassChange";
            resources.ApplyResources(this.mnuPassChange, "mnuPassChange");
            this.mnuPassChange.Click += new System.EventHandler(this.mnuPassChange_Click);
            // 
            // mnuIDDataAllDel
            // 
            this.mnuIDDataAllDel.Name = "mnuIDDataAllDel";
            resources.ApplyResources(this.mnuIDDataAllDel, "mnuIDDataAllDel");
            this.mnuIDDataAllDel.Click += new System.EventHandler(this.mnuIDDataAllDel_Click);
            // 
            // mnuMgrIcon
            // 
            this.mnuMgrIcon.Name = "mnuMgrIcon";
            resources.ApplyResources(this.mnuMgrIcon, "mnuMgrIcon");
            this.mnuMgrIcon.Click += new System.EventHandler(this.mnuMgrIcon_Click);
            // 
            // mnuPassGen
            // 
            this.mnuPassGen.Name = "mnuPassGen";
            resources.ApplyResources(this.mnuPassGen, "mnuPassGen");
            this.mnuPassGen.Click += new System.EventHandler(this.mnuPassGen_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // mnuOption
            // 
            this.mnuOption.Name = "mnuOption";
            resources.ApplyResources(this.mnuOption, "mnuOption");
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp,
            this.toolStripSeparator9,
            this.mnuAppVer});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            resources.ApplyResources(this.ヘルプToolStripMenuItem, "ヘルプToolStripMenuItem");
            // 
            // mnuHelp
            // 
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mnuAppVer
            // 
            this.mnuAppVer.Name = "mnuAppVer";
            resources.ApplyResources(this.mnuAppVer, "mnuAppVer");
            this.mnuAppVer.Click += new System.EventHandler(this.mnuAppVer_Click);
            // 
            // tlStrip1lanvero
            // 
            resources.ApplyResources(this.tlStrip1lanvero, "tlStrip1lanvero");
            this.tlStrip1lanvero.BackgroundImage = global::IDListMgr.Properties.Resources.bg5;
            this.tlStrip1lanvero.ImageScalingSize = new System.Drawing.Size(24, 30);
            this.tlStrip1lanvero.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbarDBChange,
            this.toolStripSeparator2,
            this.tbarDBSave,
            this.toolStripSeparator1,
            this.tbarTmplData,
            this.toolStripSeparator7,
            this.tbarFolderAdd,
            this.tbarItemAdd,
            this.toolStripSeparator8,
            this.mnuSearch});
            this.tlStrip1lanvero.Name = "tlStrip1lanvero";
            // 
            // tbarDBChange
            // 
            this.tbarDBChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbarDBChange, "tbarDBChange");
            this.tbarDBChange.Name = "tbarDBChange";
            this.tbarDBChange.Click += new System.EventHandler(this.tbarDBChange_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tbarDBSave
            // 
            this.tbarDBSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbarDBSave, "tbarDBSave");
            this.tbarDBSave.Name = "tbarDBSave";
            this.tbarDBSave.Click += new System.EventHandler(this.mnuSaveOverWrite_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tbarTmplData
            // 
            this.tbarTmplData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbarTmplData, "tbarTmplData");
            this.tbarTmplData.Name = "tbarTmplData";
            this.tbarTmplData.Click += new System.EventHandler(this.mnuTmplList_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tbarFolderAdd
            // 
            this.tbarFolderAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbarFolderAdd, "tbarFolderAdd");
            this.tbarFolderAdd.Name = "tbarFolderAdd";
            this.tbarFolderAdd.Click += new System.EventHandler(this.tbarFolderAdd_Click);
            // 
            // tbarItemAdd
            // 
            this.tbarItemAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbarItemAdd, "tbarItemAdd");
            this.tbarItemAdd.Name = "tbarItemAdd";
            this.tbarItemAdd.Click += new System.EventHandler(this.tbarItemAdd_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mnuSearch
            // 
            this.mnuSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mnuSearch, "mnuSearch");
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // openFDlg
            // 
            resources.ApplyResources(this.openFDlg, "openFDlg");
            // 
            // imgLstTree
            // 
            this.imgLstTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgLstTree, "imgLstTree");
            this.imgLstTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contmnuTVItem
            // 
            this.contmnuTVItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contmnuCatAdd2,
            this.contmnuCatDel2,
            this.toolStripSeparator6,
            this.contmnuItemAdd,
            this.contmnuItemCopy,
            this.contmnuItemDel,
            this.toolStripSeparator15,
            this.contmnuItemFavAdd,
            this.mnuChangeParentID});
            this.contmnuTVItem.Name = "cntmnuItem";
            resources.ApplyResources(this.contmnuTVItem, "contmnuTVItem");
            // 
            // contmnuCatAdd2
            // 
            this.contmnuCatAdd2.Name = "contmnuCatAdd2";
            resources.ApplyResources(this.contmnuCatAdd2, "contmnuCatAdd2");
            this.contmnuCatAdd2.Click += new System.EventHandler(this.contmnuCatAdd_Click);
            // 
            // contmnuCatDel2
            // 
            this.contmnuCatDel2.Name = "contmnuCatDel2";
            resources.ApplyResources(this.contmnuCatDel2, "contmnuCatDel2");
            this.contmnuCatDel2.Click += new System.EventHandler(this.contmnuCatDel_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // contmnuItemAdd
            // 
            this.contmnuItemAdd.Name = "contmnuItemAdd";
            resources.ApplyResources(this.contmnuItemAdd, "contmnuItemAdd");
            this.contmnuItemAdd.Click += new System.EventHandler(this.contmnuItemAdd_Click);
            // 
            // contmnuItemCopy
            // 
            this.contmnuItemCopy.Name = "contmnuItemCopy";
            resources.ApplyResources(this.contmnuItemCopy, "contmnuItemCopy");
            this.contmnuItemCopy.Click += new System.EventHandler(this.contmnuItemCopy_Click);
            // 
            // contmnuItemDel
            // 
            this.contmnuItemDel.Name = "contmnuItemDel";
            resources.ApplyResources(this.contmnuItemDel, "contmnuItemDel");
            this.contmnuItemDel.Click += new System.EventHandler(this.contmnuItemDel_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // contmnuItemFavAdd
            // 
            this.contmnuItemFavAdd.Name = "contmnuItemFavAdd";
            resources.ApplyResources(this.contmnuItemFavAdd, "contmnuItemFavAdd");
            this.contmnuItemFavAdd.Click += new System.EventHandler(this.contmnuItemFavAdd_Click);
            // 
            // mnuChangeParentID
            // 
            this.mnuChangeParentID.Name = "mnuChangeParentID";
            resources.ApplyResources(this.mnuChangeParentID, "mnuChangeParentID");
            this.mnuChangeParentID.Click += new System.EventHandler(this.mnuChangeParentID_Click);
            // 
            // contmnuTVFavItem
            // 
            this.contmnuTVFavItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contmnuFavCatAdd2,
            this.contmnuFavItemDel});
            this.contmnuTVFavItem.Name = "contmnuTVFavItem";
            resources.ApplyResources(this.contmnuTVFavItem, "contmnuTVFavItem");
            // 
            // contmnuFavCatAdd2
            // 
            this.contmnuFavCatAdd2.Name = "contmnuFavCatAdd2";
            resources.ApplyResources(this.contmnuFavCatAdd2, "contmnuFavCatAdd2");
            this.contmnuFavCatAdd2.Click += new System.EventHandler(this.contmnuFavCatAdd2_Click);
            // 
            // contmnuFavItemDel
            // 
            this.contmnuFavItemDel.Name = "contmnuFavItemDel";
            resources.ApplyResources(this.contmnuFavItemDel, "contmnuFavItemDel");
            this.contmnuFavItemDel.Click += new System.EventHandler(this.contmnuFavItemDel_Click);
            // 
            // ctmnuIDItemTools
            // 
            this.ctmnuIDItemTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtrlTypeChange,
            this.mnuOptionOtherKey,
            this.toolStripSeparator16,
            this.mnuPassHistory,
            this.toolStripSep_Pass,
            this.mnuIDItemDelete});
            this.ctmnuIDItemTools.Name = "ctmnuIDItemTools";
            resources.ApplyResources(this.ctmnuIDItemTools, "ctmnuIDItemTools");
            // 
            // mnuCtrlTypeChange
            // 
            this.mnuCtrlTypeChange.Name = "mnuCtrlTypeChange";
            resources.ApplyResources(this.mnuCtrlTypeChange, "mnuCtrlTypeChange");
            this.mnuCtrlTypeChange.Click += new System.EventHandler(this.mnuCtrlTypeChange_Click);
            // 
            // mnuOptionOtherKey
            // 
            this.mnuOptionOtherKey.Name = "mnuOptionOtherKey";
            resources.ApplyResources(this.mnuOptionOtherKey, "mnuOptionOtherKey");
            this.mnuOptionOtherKey.Click += new System.EventHandler(this.mnuOptionOtherKey_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // mnuPassHistory
            // 
            this.mnuPassHistory.Name = "mnuPassHistory";
            resources.ApplyResources(this.mnuPassHistory, "mnuPassHistory");
            this.mnuPassHistory.Click += new System.EventHandler(this.mnuPassHistory_Click);
            // 
            // toolStripSep_Pass
            // 
            this.toolStripSep_Pass.Name = "toolStripSep_Pass";
            resources.ApplyResources(this.toolStripSep_Pass, "toolStripSep_Pass");
            // 
            // mnuIDItemDelete
            // 
            this.mnuIDItemDelete.Name = "mnuIDItemDelete";
            resources.ApplyResources(this.mnuIDItemDelete, "mnuIDItemDelete");
            this.mnuIDItemDelete.Click += new System.EventHandler(this.mnuIDItemDelete_Click);
            // 
            // tbmnuSearch
            // 
            this.tbmnuSearch.Name = "tbmnuSearch";
            resources.ApplyResources(this.tbmnuSearch, "tbmnuSearch");
            this.tbmnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // CFrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptCont1);
            this.Controls.Add(this.tlStrip1lanvero);
            this.Controls.Add(this.menuStrip1);
            this.Name = "CFrmMain";
            this.Opacity = 0D;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CFrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CFrmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Enter += new System.EventHandler(this.CFrmMain_Enter);
            this.sptCont1.Panel1.ResumeLayout(false);
            this.sptCont1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptCont1)).EndInit();
            this.sptCont1.ResumeLayout(false);
            this.tabTree.ResumeLayout(false);
            this.tabPageTreeNormal.ResumeLayout(false);
            this.tabPageTreeFav.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tlStrip1lanvero.ResumeLayout(false);
            this.tlStrip1lanvero.PerformLayout();
            this.contmnuTVItem.ResumeLayout(false);
            this.contmnuTVFavItem.ResumeLayout(false);
            this.ctmnuIDItemTools.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * UI-level xUnit tests that drive the password list program's forms for import and export,
 * template editing, search, options, icons and help. Each test builds throwaway databases with
 * TestDB, logs in through Run and then clicks menu handlers by name. Modal dialogs and message
 * boxes are answered by responders armed before the click that opens them: UI.OnForm callbacks,
 * and the polling timer from OnMsgBox. Several tests write registry settings through CFuncGen that
 * later steps in the same test depend on. Results are checked on the live form, or by reading the
 * written files back through the data classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using Xunit;

namespace IDListMgr.Tests
{
    // ジョブ 23〜31：入出力、テンプレート、検索、オプション、アイコン、その他
    public class JobOtherTests
    {
        /// <summary>
        /// Merges a KPassV1 file and an IDManager file into an existing database, then replaces
        /// everything with an IDListMgr export. The last step has to survive a reopen.
        /// </summary>
        [Fact]
        public void Job23_ImportXmlOfTheThreeFormats_FromTheMenu()
        {
            // Src only produces the IDListMgr export file. DB is the database the UI opens and
            // imports into.
            using (TestDB DB = new TestDB())
            using (TestDB Src = new TestDB())
            {
                DB.Add("既存", false);
                // Src gets one entry "メモ" whose only item holds "jiro". That value is checked
                // after the replacing import and the reopen.
                DB.AddItem(Src.Add("メモ", false), CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "jiro");
                string strIlm = Path.Combine(DB.m_strDir, "ilm.xml"), strIdm = Path.Combine(DB.m_strDir, "idm.xml"), strKp = Path.Combine(DB.m_strDir, "kp.xml");
                // The IDListMgr-format file is produced by the data layer rather than the UI, so
                // only the import menu is under test here.
                Assert.True(Src.m_IDDataMgr.ExpXMLForIDListMgr(strIlm, 0, TestDB.BG));
                // The IDManager sample nests a folder, an entry and two items, and only the
                // password item carries a dateadd attribute.
                File.WriteAllText(strIdm, "<root><familyName/><givenName/><folder name=\"銀行\"><item name=\"ネット銀行\"><account name=\"口座\"><data>1234</data></account><password dateadd=\"01/02/2020\"><data>secret</data></password></item></folder></root>");
                File.WriteAllText(strKp, "<pwlist><pwentry><group>Internet</group><title>Shop</title><username>hanako</username></pwentry></pwlist>");
                Run(DB, frmMain =>
                {
                    // With XmlImpAllDel false, the two imports below add to the tree, so "既存" must
                    // still be present afterwards.
                    CFuncGen.WriteRegDataBool("XmlImpAllDel", false);
                    Import(frmMain, "mnuXMLReadFromKPassV1_Click", strKp);
                    Timer tmErr = OnMsgBox(DialogResult.OK);     // 読み込みのエラーで止まらない
                    // The message-box timer stays armed only around this import and is disposed
                    // right after, so it cannot answer a later dialog.
                    Import(frmMain, "mnuXMLReadFromIDManager_Click", strIdm);
                    tmErr.Dispose();
                    // Assert.Subset takes the tree's node texts as the superset, so this passes
                    // when all five names appear anywhere in the tree, whatever extra nodes exist.
                    Assert.Subset(Names(frmMain).ToHashSet(), new[] { "既存", "Internet", "Shop", "銀行", "ネット銀行" }.ToHashSet());
                    Assert.Equal("1234", UI.Get<CIDDataMgr>(frmMain, "m_IDDataMgr").GetIDDataList().Single(d => d.getName() == "ネット銀行").GetIDItemList().Single(i => i.getName() == "口座").getData());     // 追加日の無いアイテムも読む
                    CFuncGen.WriteRegDataBool("XmlImpAllDel", true);     // 既存のデータを消してから読む
                    // This import runs with XmlImpAllDel true, so the tree is cleared first. Names
                    // then yields exactly the root and the entry from Src.
                    Import(frmMain, "mnuXMLReadFromIDListMgr_Click", strIlm);
                    Assert.Equal(new[] { "Root", "メモ" }, Names(frmMain));
                });
                // Reopening proves the replacing import was saved to disk: the single remaining
                // entry's single item still holds "jiro".
                using (TestDB DB2 = DB.Reopen())
                {
                    Assert.Equal("jiro", DB2.m_IDDataMgr.GetIDDataList().Single().GetIDItemList().Single().getData());
                }
            }
        }

        /// <summary>
        /// Exports to IDListMgr XML behind the password prompt and reads the file back into a
        /// second empty database.
        /// </summary>
        [Fact]
        public void Job24_ExportXmlAfterThePasswordCheck()
        {
            using (TestDB DB = new TestDB())
            using (TestDB DB2 = new TestDB())
            {
                // "メール" sits inside folder "仕事", so the round trip checks both the parent link and
                // the item value.
                DB.AddItem(DB.Add("メール", false, DB.Add("仕事", true)), CIDItem.ITEM_TMPL_ID.PASSWORD_110005, "pw");
                string strXml = Path.Combine(DB.m_strDir, "exp.xml");
                Run(DB, frmMain =>
                {
                    // The password answer and the save path are both armed before the menu click,
                    // in the order the handler asks for them.
                    Pass("pass123");
                    UI.OnFileDialog(UI.Get<SaveFileDialog>(frmMain, "saveFDlg"), strXml);
                    UI.Click(frmMain, "mnuXMLSaveForIDListMgr_Click");
                });
                // DB2 is independent of the exported database, so finding "メール" under "仕事" here
                // can only come from the written file.
                Assert.True(DB2.m_IDDataMgr.ReadXMLFromIDListMgr(strXml, TestDB.BG));
                CIDData Entry = DB2.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "メール");
                Assert.Equal("仕事", Entry.getParent().getName());
                Assert.Equal("pw", Entry.GetIDItemList().Single().getData());
            }
        }

        /// <summary>
        /// Runs the CSV export twice: a wrong password must leave no file, then the right password
        /// must produce quoted CSV rows.
        /// </summary>
        [Fact]
        public void Job25_ExportCsvAfterThePasswordCheck_WrongPasswordWritesNothing()
        {
            using (TestDB DB = new TestDB())
            {
                DB.AddItem(DB.Add("メール", false), CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
                // The name contains double quotes and the date item is empty, covering quote
                // escaping and an empty field.
                DB.AddItem(DB.Add("社\"A\"", false), CIDItem.ITEM_TMPL_ID.DATE_110015, "");     // " を含む名前と空の日付
                string strCsv = Path.Combine(DB.m_strDir, "out.csv");
                Run(DB, frmMain =>
                {
                    Pass("wrong");
                    // The wrong password produces a message box, and this timer closes it with OK.
                    Timer tmMsg = OnMsgBox(DialogResult.OK);
                    UI.Click(frmMain, "mnuSaveToCSV_Click");
                    tmMsg.Dispose();
                    Assert.False(File.Exists(strCsv));
                    Pass("pass123");
                    UI.OnFileDialog(UI.Get<SaveFileDialog>(frmMain, "saveFDlg"), strCsv);
                    Timer tmErr = OnMsgBox(DialogResult.OK);     // 書き出しのエラーで止まらない
                    UI.Click(frmMain, "mnuSaveToCSV_Click");
                    tmErr.Dispose();
                });
                // Any leading byte-order mark is trimmed so lines[0] begins with the first quote.
                // Rows are split on '\n' only.
                string[] lines = File.ReadAllText(strCsv).TrimStart('\uFEFF').Split('\n');
                Assert.StartsWith("\"メール\",\"ID\",\"ID\",\"[taro(", lines[0]);
                // Inner quotes are doubled inside the quoted field: 社"A" becomes "社""A""". The
                // empty date becomes "".
                Assert.Equal("\"社\"\"A\"\"\",\"日付\",\"日付\",\"\"", lines[1]);
            }
        }

        /// <summary>
        /// Edits the template list through the dialogs, then reads the saved template file with a
        /// fresh CTmplMgr to check folders, names, item order and deletions.
        /// </summary>
        [Fact]
        public void Job26_TemplateList_FoldersTemplatesItemsAndOrder_AreSavedToTheTemplateFile()
        {
            using (TestDB DB = new TestDB())
            {
                Run(DB, frmMain =>
                {
                    // Sets the tree view type in the registry before the template list opens.
                    CFuncGen.WriteRegDataInt("treeviewtype", 0);
                    UI.OnForm<CFrmTmplDataList>(frm =>
                    {
                        TreeView tv = UI.Get<TreeView>(frm, "tvTmplData");
                        // 既定のテンプレートはマウスでチェックを付けて外せる
                        long lDefTmplID = CFuncGen.GetRegDataLong("DefTmplID");
                        // Picks the first unchecked node whose tag is a non-folder template. The
                        // two clicks below must toggle it on and back off.
                        TreeNode Def = UI.Nodes(tv.Nodes).First(n => n.Tag != null && !((CTmplData)n.Tag).isFolder() && !n.Checked);
                        for (int i = 0; i < 2; i++)
                        {
                            // The click point is 5 pixels right of the node's checkbox edge and 2
                            // below its top, so it falls inside the checkbox. Two clicks leave it
                            // unchecked again.
                            UI.Call(tv, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)UI.Call(tv, "CheckBoxLeft", Def) + 5, Def.Bounds.Top + 2, 0));
                        }
                        Assert.False(Def.Checked);
                        // Writes back the DefTmplID value read before the clicks, so the rest of
                        // the test sees the starting setting.
                        CFuncGen.WriteRegDataLong("DefTmplID", lDefTmplID);
                        tv.SelectedNode = tv.Nodes[0];
                        NameEdit(frm, "mnuCatAdd_Click", "仕事用");
                        // After each add, the selected node is the new node. That is how Folder
                        // and Bank are captured.
                        TreeNode Folder = tv.SelectedNode;
                        NameEdit(frm, "mnuItemTmplDataAdd_Click", "銀行");
                        TreeNode Bank = tv.SelectedNode;
                        TmplItemAdd(frm, "パスワード", "暗証番号");
                        tv.SelectedNode = tv.Nodes[0];      // Root を選んでも、一覧に出ているテンプレートに追加して並べ替える
                        TmplItemAdd(frm, "ID", "口座");
                        UI.OnForm<CFrmChangeItemPos>(pos =>
                        {
                            UI.Get<ListView>(pos, "lsvItem").Items[1].Selected = true;
                            UI.Get<Button>(pos, "btnUp").PerformClick();
                            UI.Get<Button>(pos, "btnOK").PerformClick();
                        });
                        UI.Click(frm, "btnTmplItemSort_Click");
                        tv.SelectedNode = Bank;
                        // The rename of Bank is what the file check later looks up as "ネット銀行".
                        NameEdit(frm, "mnuItemTmplDataMod_Click", "ネット銀行");
                        tv.SelectedNode = Folder;
                        // Adds a template under the folder and then deletes it with the delete
                        // handler while it is selected.
                        NameEdit(frm, "mnuItemTmplDataAdd_Click", "消す");
                        UI.Click(frm, "mnuItemTmplDataDel_Click");
                        tv.SelectedNode = tv.Nodes[0];
                        NameEdit(frm, "mnuCatAdd_Click", "不要");
                        TreeNode Del = tv.SelectedNode;
                        NameEdit(frm, "mnuItemTmplDataAdd_Click", "中身");     // 消すフォルダの中身も一緒に消える
                        tv.SelectedNode = Del;
                        UI.Click(frm, "mnuCatDel_Click");
                        frm.Close();
                    });
                    UI.InCulture("de-DE", () => UI.Click(frmMain, "mnuTmplList_Click"));     // 日付の区切りが違う地域で保存しても読める
                });
                // Exactly one template file is expected in the database folder. Reading it with a
                // new CTmplMgr checks the file contents rather than the in-memory objects.
                CTmplDataCore Read = new CTmplMgr(DB.m_strDir, Path.GetFileName(CTmplMgr.GetTmplFilePathList(DB.m_strDir).Single())).getTmplDataMgr();
                CTmplData Tmpl = Read.GetTmplDataList().Single(t => t.getName() == "ネット銀行");
                Assert.Equal("仕事用", Tmpl.getParent().getName());
                Assert.Equal(new[] { "口座", "暗証番号" }, Tmpl.GetTmplItemList().OrderBy(i => i.getSortNo()).Select(i => i.getName()));
                // Every item read back points to the same template object as its parent.
                Assert.All(Tmpl.GetTmplItemList(), i => Assert.Same(Tmpl, i.getTmplDataParent()));
                Assert.Equal(CTmplData.ICON_FILE_NAME_DEF_DATA, Tmpl.GetIconFileName());     // 項目のアイコン名はテンプレートに入らない
                Assert.DoesNotContain(Read.GetTmplDataList(), t => t.getName() == "消す" || t.getName() == "不要" || t.getName() == "中身");

                // テンプレートファイルのない所で開いている間に置かれたテンプレートは上書きしない。保存できないときは知らせる
                string strFile = CTmplMgr.GetTmplFilePathList(DB.m_strDir).Single();
                // DB2 starts with no template file in its folder. The copy placed there while the
                // program is open must stay byte-identical after the list is opened and closed.
                using (TestDB DB2 = new TestDB())
                {
                    string strOther = Path.Combine(DB2.m_strDir, Path.GetFileName(strFile));
                    Run(DB2, frmMain =>
                    {
                        File.Copy(strFile, strOther);
                        UI.OnForm<CFrmTmplDataList>(frm => frm.Close());
                        UI.Click(frmMain, "mnuTmplList_Click");
                        Assert.Equal(File.ReadAllBytes(strFile), File.ReadAllBytes(strOther));
                        // Two template files now exist in DB2's folder, the copied one and a
                        // second one, so the program saved to a different file.
                        Assert.Equal(2, CTmplMgr.GetTmplFilePathList(DB2.m_strDir).Count);
                        // Deleting the whole folder makes the next save fail. The program must
                        // then show a message, which the timer detects.
                        Directory.Delete(DB2.m_strDir, true);
                        Timer tmMsg = OnMsgBox(DialogResult.OK);
                        UI.OnForm<CFrmTmplDataList>(frm => frm.Close());
                        UI.Click(frmMain, "mnuTmplList_Click");
                        // OnMsgBox stops its timer only when it finds a message box, so Enabled
                        // being false means one was shown.
                        Assert.False(tmMsg.Enabled);
                        tmMsg.Dispose();
                    });
                }
            }
        }

        /// <summary>
        /// Adds, edits and deletes items of a template item type in the type list dialog, including
        /// an add before any type is selected.
        /// </summary>
        [Fact]
        public void Job27_TemplateItemTypes_AddEditDelete()
        {
            using (TestDB DB = new TestDB())
            {
                Run(DB, frmMain =>
                {
                    CTmplMgr TmplMgr = UI.Get<CAppDataAll>(frmMain, "m_AppDataAll").GetTmplMgr();
                    UI.OnForm<CFrmTmplItemTypeList>(frm =>
                    {
                        TreeView tv = UI.Get<TreeView>(frm, "tvTmplType");
                        Timer tmMsg = OnMsgBox(DialogResult.OK);
                        // The add dialog is expected not to appear here, so the timer TypeAdd
                        // returns is disposed at once to keep it from answering a later form.
                        TypeAdd(frm, "btnItemAdd_Click", "暗証", 2).Dispose();     // 種別を選ぶ前の追加は断る（落ちない）
                        Assert.False(tmMsg.Enabled);
                        tmMsg.Dispose();
                        TreeNode Node = UI.Nodes(tv.Nodes).First(n => n.Text == "パスワード");
                        // The node click is raised through the handler itself, which sets the type
                        // whose items fill lsvDataItem.
                        UI.Call(frm, "tvTmplType_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(Node, MouseButtons.Left, 1, 0, 0));
                        ListView lsv = UI.Get<ListView>(frm, "lsvDataItem");
                        TypeAdd(frm, "btnItemAdd_Click", "暗証", 2);
                        // The new item shows its name in column 0 and, in sub-item 3, the name of
                        // the insert type at index 2 in the template manager.
                        Assert.Equal(new[] { "暗証", TmplMgr.GetTmplItemTypeInsertByIndex(2).getName() }, new[] { lsv.Items[1].Text, lsv.Items[1].SubItems[3].Text });
                        UI.Call(frm, "tvTmplType_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(Node, MouseButtons.Left, 1, 0, 0));     // 選び直しても残る
                        Assert.Equal("暗証", lsv.Items[1].Text);

                        lsv.Items[0].Selected = true;
                        // iType -1 leaves the type combo alone, so the item keeps its password
                        // type after the rename.
                        TypeAdd(frm, "btnItemEdit_Click", "パス", -1);
                        CTmplItem Item = (CTmplItem)lsv.Items[0].Tag;
                        Assert.Equal("パス", Item.getName());
                        Assert.Equal(CIDItem.ITEM_TYPE_PASSWORD, Item.getItemType());
                        UI.Click(frm, "btnItemDel_Click");
                        // Deleting the selected item removes that same object from the template
                        // behind the node.
                        Assert.DoesNotContain(Item, ((CTmplData)Node.Tag).GetTmplItemList());
                        frm.Close();
                    });
                    UI.Click(frmMain, "mnuTmplTypeList_Click");
                });
            }
        }

        /// <summary>
        /// Runs searches from the search form and checks the result text, the parent column and
        /// which tree node becomes selected.
        /// </summary>
        [Fact]
        public void Job28_Search_SelectingAResultSelectsItsEntry()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Folder = DB.Add("Internet", true);
                CIDData Shop = DB.Add("Shop", false, Folder);
                DB.AddItem(Shop, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "hanako");
                // The multiline value lets the last part check that the plain text filter misses
                // it and the multiline filter finds it.
                DB.AddItem(Shop, CIDItem.ITEM_TMPL_ID.MULTILINE_110030, "1行目\n2行目");
                Run(DB, frmMain =>
                {
                    UI.Click(frmMain, "mnuSearch_Click");
                    CFrmSearch frm = Application.OpenForms.OfType<CFrmSearch>().Single();
                    ListView lsv = UI.Get<ListView>(frm, "lsvResult");
                    TreeView tv = UI.Get<TreeView>(frmMain, "tvIDData");
                    // 値で見つかった項目、最上位のフォルダ（親は（なし））
                    foreach (var (strSearch, strFound, strParent, strEntry) in new[] { ("hana", "hanako", "Shop", "Shop"), ("Inter", "Internet", "（なし）", "Internet") })
                    {
                        UI.Get<TextBox>(frm, "txtSearchString").Text = strSearch;
                        UI.Get<Button>(frm, "btnSearch").PerformClick();
                        // Single() also asserts that exactly one result row was found.
                        Assert.Equal(new[] { strFound, strParent }, new[] { lsv.Items.Cast<ListViewItem>().Single().Text, lsv.Items[0].SubItems[1].Text });
                        // Selecting the result row moves the main tree's selection to the owning
                        // entry.
                        lsv.Items[0].Selected = true;
                        Assert.Equal(strEntry, ((CIDData)tv.SelectedNode.Tag).getName());
                    }
                    // 複数行テキストは「テキスト」ではなく「複数行テキスト」で探す
                    UI.Get<CheckBox>(frm, "chkID").Checked = false;
                    UI.Get<CheckBox>(frm, "chkText").Checked = true;
                    UI.Get<TextBox>(frm, "txtSearchString").Text = "1行";
                    UI.Get<Button>(frm, "btnSearch").PerformClick();
                    Assert.Empty(lsv.Items);
                    UI.Get<CheckBox>(frm, "chkText").Checked = false;
                    UI.Get<CheckBox>(frm, "chkTextMulti").Checked = true;
                    // Any message box shown during the multiline search is closed with OK so the
                    // search can finish.
                    Timer tmMsg = OnMsgBox(DialogResult.OK);
                    UI.Get<Button>(frm, "btnSearch").PerformClick();
                    tmMsg.Dispose();
                    Assert.StartsWith("1行目", lsv.Items.Cast<ListViewItem>().Single().Text);
                    frm.Close();
                });
            }
        }

        /// <summary>
        /// Changes several options in one save, checks their effects on the tree, registry, item
        /// wait times, new items and the logoff timer, then resets all options.
        /// </summary>
        [Fact]
        public void Job29_Options_SortFolderFirstWaitTimesLogoffTimer_AndReset()
        {
            using (TestDB DB = new TestDB())
            {
                DB.AddItem(DB.Add("b項目", false), CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "x");
                DB.Add("c項目", false);
                DB.Add("aフォルダ", true);
                Run(DB, frmMain =>
                {
                    // Set by the message-box handler below when the oversized wait time is
                    // refused.
                    bool bRefused = false;
                    UI.OnForm<CFrmOption>(frm =>
                    {
                        // 99999999999 is larger than Int32.MaxValue (2147483647).
                        UI.Get<TextBox>(frm, "txtMSec").Text = "99999999999";    // 大きすぎる待ち時間は警告して保存しない
                        UI.OnForm("MessageBoxForm", f => { bRefused = true; f.DialogResult = DialogResult.OK; });
                        UI.Get<Button>(frm, "btnSave").PerformClick();
                        UI.Get<ComboBox>(frm, "cmbSortTree").SelectedIndex = CSortMgr.GetSortTypeIndex(CSortMgr.SORT_TYPE_DESC);
                        UI.Get<ComboBox>(frm, "cmbFolderFirst").SelectedIndex = 1;
                        UI.Get<ComboBox>(frm, "cmbLanguage").SelectedIndex = 1;
                        UI.Get<CheckBox>(frm, "chkSetTmplAddItem").Checked = false;
                        UI.Get<CheckBox>(frm, "chkTimerLogoff").Checked = true;
                        UI.Get<NumericUpDown>(frm, "nudLogoffTime").Value = 300;
                        // The template path is pointed at the test folder so the template list
                        // opened later reads from there.
                        UI.Get<TextBox>(frm, "txtPathTmpl").Text = DB.m_strDir;
                        UI.Get<TextBox>(frm, "txtMSec").Text = "120";
                        // Switches to the second tab before pressing btnChangeAllWait, then
                        // answers its message with OK.
                        UI.Get<TabControl>(frm, "tabOption").SelectedIndex = 1;
                        Timer tmMsg = OnMsgBox(DialogResult.OK);
                        UI.Get<Button>(frm, "btnChangeAllWait").PerformClick();
                        tmMsg.Dispose();
                        UI.Get<Button>(frm, "btnSave").PerformClick();
                    });
                    UI.Click(frmMain, "mnuOption_Click");
                    Assert.True(bRefused);
                    // Folders come first, then the rest sorts descending: aフォルダ, then c項目 before
                    // b項目.
                    Assert.Equal(new[] { "aフォルダ", "c項目", "b項目" }, UI.Get<TreeView>(frmMain, "tvIDData").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { 1, 120 }, new[] { CFuncGen.GetRegDataInt("language", 0), CFuncGen.GetRegDataInt("DefAfterInsertWait", 0) });
                    CIDItem Item = UI.Get<CIDDataMgr>(frmMain, "m_IDDataMgr").GetIDDataList().Single(d => d.getName() == "b項目").GetIDItemList().Single();
                    // btnChangeAllWait set the count of every key with iOrder 200 in the existing
                    // item to 120.
                    Assert.All(Item.GetSysKeyMgr().GetSysKeyDataList().Where(k => k.iOrder == 200), k => Assert.Equal(120, k.iCount));
                    // 新しく追加したアイテムの待ち時間も既定値
                    TreeView tv = UI.Get<TreeView>(frmMain, "tvIDData");
                    tv.SelectedNode = UI.Nodes(tv.Nodes).Single(n => n.Text == "c項目");
                    UI.OnForm<CFrmCtrlTypeSelectAdd>(frm =>
                    {
                        UI.Get<ListView>(frm, "lsvTmplItem").Items[0].Selected = true;
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    // Adds an item to the selected entry c項目 by taking the first template item in
                    // the picker. Its iOrder 200 key must also start at 120.
                    UI.Click(frmMain, "btnItemAdd_Click");
                    CIDItem New = ((CIDData)tv.SelectedNode.Tag).GetIDItemList().Single();
                    Assert.Equal(120, New.GetSysKeyMgr().GetSysKeyDataList().Single(k => k.iOrder == 200).iCount);
                    System.Timers.Timer TimerLogin = UI.Get<System.Timers.Timer>(frmMain, "m_TimerLogin");
                    TimerLogin.Stop();
                    // The timer is stopped before the check so it cannot fire during the test. The
                    // logoff value 300 becomes an interval of 300000, that is 300 × 1000.
                    Assert.Equal(300000, TimerLogin.Interval);
                    // After saving with chkSetTmplAddItem unchecked, DefTmplID reads 0.
                    Assert.Equal(0L, CFuncGen.GetRegDataLong("DefTmplID"));
                    UI.OnForm<CFrmTmplDataList>(frm => frm.Close());     // 既定のテンプレートなしでも開く
                    UI.Click(frmMain, "mnuTmplList_Click");

                    UI.OnForm<CFrmOption>(frm =>
                    {
                        Timer tmMsg = OnMsgBox(DialogResult.Yes);
                        // Yes confirms the reset. The option form then shows the ascending sort
                        // and an unchecked logoff timer again.
                        UI.Get<Button>(frm, "btnDoInit").PerformClick();
                        tmMsg.Dispose();
                        Assert.Equal(CSortMgr.GetSortTypeIndex(CSortMgr.SORT_TYPE_ASC), UI.Get<ComboBox>(frm, "cmbSortTree").SelectedIndex);
                        Assert.False(UI.Get<CheckBox>(frm, "chkTimerLogoff").Checked);
                        frm.Close();
                    });
                    UI.Click(frmMain, "mnuOption_Click");
                    // The reset also writes a non-zero DefTmplID again.
                    Assert.Equal(200000013L, CFuncGen.GetRegDataLong("DefTmplID"));
                });
            }
        }

        /// <summary>
        /// Starts the real program through its entry point and checks that the icon manager
        /// converts a picked image into the icon folder and deletes it again.
        /// </summary>
        [Fact]
        public void Job30_IconManager_AddsAndDeletesIconsOfTheIconFolder()
        {
            // アイコンフォルダは起動した exe の横：xunit の AppDomain には exe がないので、プログラムを Main から起動する
            string strExe = typeof(CFrmMain).Assembly.Location;
            // A 64×32 JPEG in the temp folder serves as the picked image. The expected icon is a
            // PNG with the same base name in the icon folder beside the exe.
            string strPic = Path.Combine(Path.GetTempPath(), "idlm-j4-icon.jpg");
            string strIcon = Path.Combine(Path.GetDirectoryName(strExe), "icon", "idlm-j4-icon.png");
            using (var bmp = new System.Drawing.Bitmap(64, 32))
            {
                bmp.Save(strPic, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            using (TestDB DB = new TestDB())
            {
                // Saving first creates the database file that the registry settings below point
                // the login at.
                DB.m_IDDataMgr.SaveData();
                CFuncGen.WriteRegDataString("pathdatadb", DB.m_strDir);
                CFuncGen.WriteRegDataString("DBFileName", "test.d3b");
                // The login and main form handlers are armed before ExecuteAssembly, because the
                // program blocks once it runs.
                UI.OnForm<CFrmLogin>(frmLogin =>
                {
                    UI.Get<TextBox>(frmLogin, "txtPass").Text = "pass123";
                    UI.Get<Button>(frmLogin, "btnOK").PerformClick();
                });
                UI.OnForm<CFrmMain>(frmMain =>
                {
                    UI.OnForm<CFrmMgrIcon>(frm =>
                    {
                        ListView lsv = UI.Get<ListView>(frm, "lsvIcon");
                        UI.OnFileDialog(UI.Get<OpenFileDialog>(frm, "ofdIcon"), strPic);
                        UI.Get<Button>(frm, "btnFileSelect").PerformClick();
                        using (System.Drawing.Image img = System.Drawing.Image.FromFile(strIcon))
                        {
                            // The 64×32 picture is stored as a 48×48 icon.
                            Assert.Equal(new System.Drawing.Size(48, 48), img.Size);
                        }
                        lsv.Items.Cast<ListViewItem>().Single(i => i.Text == "idlm-j4-icon").Selected = true;
                        UI.Click(frm, "stripmnuDelete_Click");
                        Assert.False(File.Exists(strIcon));
                        Assert.DoesNotContain(lsv.Items.Cast<ListViewItem>(), i => i.Text == "idlm-j4-icon");
                        frm.Close();
                    });
                    UI.Click(frmMain, "mnuMgrIcon_Click");
                    // Ending the app from the menu lets ExecuteAssembly return so the using block
                    // can clean up.
                    UI.Click(frmMain, "mnuAppEnd_Click");
                });
                AppDomain.CurrentDomain.ExecuteAssembly(strExe);
            }
            // The temp picture is outside TestDB's folder, so it is removed by hand.
            File.Delete(strPic);
        }

        /// <summary>
        /// Checks the password generator, the four help handlers when no URL opener can be found,
        /// and the about box opened from the main and login forms.
        /// </summary>
        [Fact]
        public void Job31_PasswordGeneratorFromTheMenu_Help_About()
        {
            using (TestDB DB = new TestDB())
            {
                Run(DB, frmMain =>
                {
                    UI.OnForm<CFrmPassGen>(frm =>
                    {
                        // The generated password is as long as the length spinner shows.
                        Assert.Equal((int)UI.Get<NumericUpDown>(frm, "numLen").Value, UI.Get<TextBox>(frm, "txtPass").Text.Length);
                        Assert.Equal("コピー", UI.Get<Button>(frm, "btnOK").Text);
                        UI.Get<Button>(frm, "btnOK").PerformClick();        // コピーしても閉じない
                        Assert.Equal(UI.Get<TextBox>(frm, "txtPass").Text, Clipboard.GetText());
                        UI.Get<Button>(frm, "btnCancel").PerformClick();
                    });
                    UI.Click(frmMain, "mnuPassGen_Click");

                    // URL を開くプログラムがない：メニュー、ログイン、DB選択、キー編集のヘルプはメッセージを出して続ける
                    string strPath = Environment.GetEnvironmentVariable("PATH");
                    // PATH is emptied so opening a help URL finds no program. It is restored after
                    // all four handlers have run.
                    Environment.SetEnvironmentVariable("PATH", "");
                    using (CFrmLogin frmLogin = new CFrmLogin(DB.m_AppDataAll))
                    using (CFrmDBSelect frmSelect = new CFrmDBSelect(DB.m_AppDataAll))
                    using (CFrmSysKeyDataEdit frmKey = new CFrmSysKeyDataEdit())
                    {
                        // Each pair is a form and the handler name to invoke on it. Every one must
                        // show a message box, not throw.
                        foreach (var (frm, strHandler) in new (Form, string)[] { (frmMain, "mnuHelp_Click"), (frmLogin, "btnHelp_Click"), (frmSelect, "btnHelp_Click"), (frmKey, "btnKeyList_Click") })
                        {
                            Timer tmMsg = OnMsgBox(DialogResult.OK);
                            UI.Click(frm, strHandler);
                            Assert.False(tmMsg.Enabled);    // メッセージが出た
                            tmMsg.Dispose();
                        }
                    }
                    Environment.SetEnvironmentVariable("PATH", strPath);

                    UI.OnForm<CFrmAboutMe>(frm =>
                    {
                        // The about box opened from the main form shows the full path of the open
                        // database.
                        Assert.Equal(DB.m_IDDataMgr.GetDBFullPath(), UI.Get<TextBox>(frm, "txtDBPath").Text);
                        frm.Close();
                    });
                    UI.Click(frmMain, "mnuAppVer_Click");
                });
                // The login form opens the about box by itself, outside the logged-in main form.
                using (CFrmLogin frmLogin = new CFrmLogin(DB.m_AppDataAll))
                {
                    UI.OnForm<CFrmAboutMe>(frm =>
                    {
                        Assert.StartsWith("バージョン ", UI.Get<Label>(frm, "lblVer").Text);
                        frm.Close();
                    });
                    UI.Click(frmLogin, "btnVer_Click");
                }
            }
        }

        // 課題 5：.resx を持つ画面はその文言を持つ
        [Fact]
        public void FormsWithResx_ShowTheirTexts()
        {
            // For each form with resources, builds it fresh, finds one named child and checks its
            // text, a non-empty size and a non-empty window title.
            using (TestDB DB = new TestDB())
            {
                CAppDataAll App = DB.m_AppDataAll;
                // Each case holds a factory, so every control is created inside the using block
                // and disposed before the next one.
                var Cases = new (Func<Control> New, string strField, string strText)[]
                {
                    (() => new CFrmMain(), "tabPageTreeNormal", "ツリー"),
                    (() => new CFrmLogin(App), "btnDBSelect", "DB選択..."),
                    (() => new CFrmDBSelect(App), "btnBrowse", "参照..."),
                    (() => new CFrmDBNew(App), "btnPassGen", "パスワード生成"),
                    (() => new CFrmOption(), "tabPage1", "全般"),
                    (() => new CFrmIconChange(new CIDData(), new ImageList()), "btnSetNormal", "標準に戻す"),
                    (() => new CFrmNoShowItemList(), "btnOK", "表示に戻す"),
                    (() => new CFrmTreeFavoriteSelect(App), "btnSave", "登録"),
                    (() => new CFrmTmplDataList(), "btnTmplItemSort", "並べ替え"),
                    (() => new CFrmTmplDataNameEdit(), "label1", "名前"),
                    (() => new CFrmTmplItemTypeList(), "btnItemEdit", "編集"),
                    (() => new CFrmSysKeyDataList(), "label1", "送信するキーの順番です。ダブルクリックで編集します。"),
                    (() => new CFrmSysKeyDataEdit(), "rdbEnter", "Enter"),
                    (() => new CFrmSearch(), "btnSearch", "検索"),
                    (() => new CCtrlIDDataInfoView(), "chkVisibleNone", "非表示"),
                };
                foreach (var Case in Cases)
                {
                    using (Control ctrl = Case.New())
                    {
                        Control Child = UI.Get<Control>(ctrl, Case.strField);
                        Assert.Equal(Case.strText, Child.Text);
                        Assert.False(Child.Size.IsEmpty, Case.strField);
                        // Only a Form must have a title. CCtrlIDDataInfoView is a plain control
                        // and passes this check.
                        Assert.False(ctrl is Form && ((Form)ctrl).Text.Length == 0, ctrl.GetType().Name);
                    }
                }
            }
        }

        // ログインしてメイン画面で操作する
        private static void Run(TestDB DB, Action<CFrmMain> action)
        {
            // Logs into the test database and returns the main form. The finally block disposes it
            // even when the action's assertions throw.
            CFrmMain frmMain = UI.LoginMain(DB);
            try
            {
                action(frmMain);
            }
            finally
            {
                frmMain.Dispose();
            }
        }

        private static string[] Names(CFrmMain frmMain)
        {
            return UI.Nodes(UI.Get<TreeView>(frmMain, "tvIDData").Nodes).Select(n => n.Text).ToArray();
        }

        // 次に出るメッセージボックス（Mono の MessageBoxForm）を result で閉じる
        private static Timer OnMsgBox(DialogResult result)
        {
            // Polls every 50 ms for a visible form whose type name is MessageBoxForm, until one
            // appears or the caller disposes the timer.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (frm != null)
                {
                    // Stopping before setting DialogResult answers only one box. Callers read
                    // Enabled == false to tell that a box was shown.
                    timer.Stop();
                    frm.DialogResult = result;
                }
            };
            // The caller must dispose the returned timer. One that never finds a box keeps polling
            // and would answer a later, unrelated box.
            timer.Start();
            return timer;
        }

        private static void Pass(string strPass)
        {
            // Arms the answer for the next password check dialog. It has to be called before the
            // click that opens it.
            UI.OnForm<CFrmChkPass>(frm =>
            {
                UI.Get<TextBox>(frm, "txtPass").Text = strPass;
                UI.Get<Button>(frm, "btnOK").PerformClick();
            });
        }

        private static void Import(CFrmMain frmMain, string strHandler, string strPath)
        {
            // The open dialog's path is set before the handler runs, so the import reads strPath.
            UI.OnFileDialog(UI.Get<OpenFileDialog>(frmMain, "openFDlg"), strPath);
            UI.Click(frmMain, strHandler);
        }

        // 名前入力画面に名前を入れて OK
        private static void NameEdit(Form frm, string strHandler, string strName)
        {
            // Fills in the name dialog that the handler opens. The click comes after the callback
            // is armed.
            UI.OnForm<CFrmTmplDataNameEdit>(edit =>
            {
                UI.Get<TextBox>(edit, "txtCatName").Text = strName;
                UI.Get<Button>(edit, "btnOK").PerformClick();
            });
            UI.Click(frm, strHandler);
        }

        // テンプレートに種別と名前で項目を追加する
        private static void TmplItemAdd(CFrmTmplDataList frm, string strType, string strName)
        {
            // Picks the type by its display text. IndexOf returns -1 for a missing text, which
            // leaves the combo with no selection.
            UI.OnForm<CFrmTmplCtrlAdd>(add =>
            {
                ComboBox cmb = UI.Get<ComboBox>(add, "cmbTmplTypeInsert");
                cmb.SelectedIndex = cmb.Items.IndexOf(strType);
                UI.Get<TextBox>(add, "txtName").Text = strName;
                UI.Get<Button>(add, "btnOK").PerformClick();
            });
            UI.Click(frm, "btnItemAdd_Click");
        }

        // 項目タイプの追加／編集画面で名前（と種別の位置）を入れる
        private static Timer TypeAdd(CFrmTmplItemTypeList frm, string strHandler, string strName, int iType)
        {
            // The timer from OnForm is returned so a caller can dispose it when the dialog never
            // appears.
            Timer timer = UI.OnForm<CFrmTmplItemTypeAdd>(add =>
            {
                UI.Get<TextBox>(add, "txtTmplName").Text = strName;
                // A negative iType keeps the type already in the combo, as the edit case needs.
                if (iType >= 0)
                {
                    UI.Get<ComboBox>(add, "cmbTmplTypeInsert").SelectedIndex = iType;
                }
                UI.Get<Button>(add, "btnTmplAdd").PerformClick();
            });
            UI.Click(frm, strHandler);
            return timer;       // 画面が出なかったときに止める
        }
    }
}

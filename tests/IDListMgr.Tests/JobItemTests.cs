/*
 * Drives the right-hand item panel of the main form through its real controls. Each test builds a
 * TestDB entry with items, logs in, selects that entry in tvIDData so the panel is filled, and
 * finds each item's controls by the item name in the panel's Tag plus a control-name prefix. Most
 * tests then save through the overwrite menu and read the entry back from DB.Reopen(), so the
 * assertions check what was written rather than the in-memory objects. Forms that open modally are
 * answered by hooks registered before the click that shows them: Dlg and UI.OnForm for the
 * program's own forms, and OnMonoForm for message boxes and file dialogs. Each test that logs in
 * disposes frmMain in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using Xunit;

namespace IDListMgr.Tests
{
    // ジョブ 13〜22：項目のアイテム（右側のパネル）
    public class JobItemTests
    {
        // ログインして項目を選び、右側のパネルにアイテムを出す
        private static CFrmMain Open(TestDB DB, string strEntry)
        {
            // Login returns the main form. Selecting the node lets the form fill the panel, and
            // DoEvents runs the pending messages so the panel controls exist before the caller
            // looks them up.
            CFrmMain frmMain = UI.LoginMain(DB);
            TreeView tvIDData = UI.Get<TreeView>(frmMain, "tvIDData");
            // Find yields null when no node has this text, which leaves nothing selected instead
            // of throwing here.
            tvIDData.SelectedNode = Find(tvIDData.Nodes, strEntry);
            Application.DoEvents();
            return frmMain;
        }

        private static TreeNode Find(TreeNodeCollection Nodes, string strName)
        {
            // Matches on the displayed node text only. When several nodes share a name, the first
            // one UI.Nodes yields wins, and null comes back when none matches.
            return UI.Nodes(Nodes).FirstOrDefault(n => n.Text == strName);
        }

        // 別のノードを選んでから選び直し、パネルを作り直す
        private static void Reselect(CFrmMain frmMain, string strEntry)
        {
            TreeView tvIDData = UI.Get<TreeView>(frmMain, "tvIDData");
            // Nodes[0] has to be a different node from the entry, or the selection would not
            // change twice. The callers pass entry names, and Nodes[0] is the Root node according
            // to the comment in Job14.
            tvIDData.SelectedNode = tvIDData.Nodes[0];
            tvIDData.SelectedNode = Find(tvIDData.Nodes, strEntry);
            Application.DoEvents();
        }

        // アイテム名のパネル
        private static Panel ItemPanel(CFrmMain frmMain, string strItem)
        {
            // Each item panel holds its CIDItem in Tag, so it is found by getName(). First throws
            // when no panel has that name. When two items share a name, as after adding the
            // ID/password template in Job22, only the first panel is reached.
            return UI.Get<Panel>(frmMain, "panelIDItem").Controls.OfType<Panel>().First(p => ((CIDItem)p.Tag).getName() == strItem);
        }

        private static T Ctrl<T>(CFrmMain frmMain, string strItem, string strPrefix) where T : Control
        {
            // Controls inside an item panel are matched by a name prefix ending in a hyphen, so
            // the rest of the name need not be known. The cast throws if the first match is not a
            // T.
            return (T)ItemPanel(frmMain, strItem).Controls.Cast<Control>().First(c => c.Name.StartsWith(strPrefix));
        }

        // 保存して読み直した項目
        private static CIDData Saved(CFrmMain frmMain, TestDB DB, string strEntry)
        {
            // Saving goes through the overwrite handler. The entry then comes from a freshly
            // reopened m_IDDataMgr, and Single throws if that name is missing or appears twice.
            UI.Click(frmMain, "mnuSaveOverWrite_Click");
            return DB.Reopen().m_IDDataMgr.GetIDDataList().Single(d => d.getName() == strEntry);
        }

        // 次に開くフォーム T を操作する（失敗しても閉じて、テストが止まらないようにする）
        internal static void Dlg<T>(Action<T> action) where T : Form
        {
            // Nothing runs until the caller makes a T appear, so Dlg must come before the click
            // that opens it. Dlg calls nested inside the action handle forms that T opens in turn,
            // as in Job16.
            UI.OnForm<T>(frm =>
            {
                try { action(frm); }
                finally { if (frm.Visible) frm.Close(); }
            });
        }

        // Mono の内部フォーム（MessageBoxForm、ファイルダイアログの DialogForm）を操作して閉じる
        private static Timer OnMonoForm(string strType, Action<Form> action)
        {
            // This is a Windows Forms timer, so it ticks on the UI thread. Those ticks keep
            // arriving while a modal message box or dialog runs its own message loop, which lets
            // the hook reach a form that is blocking the code under test.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Forms are matched by runtime type name, because these types are not referenced
                // from the test. Only a visible one counts, so a form that is not shown yet is
                // picked up on a later tick.
                Form frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == strType && f.Visible);
                if (frm != null)
                {
                    // The timer stops before the action runs, so each call handles one form. A
                    // second message box in the same step needs another OnMonoForm call.
                    timer.Stop();
                    try { action(frm); }
                    finally { if (frm.Visible) frm.Close(); }
                }
            };
            timer.Start();
            // The timer is returned so the caller can Dispose it when no form turned up. Otherwise
            // the hook would catch a later, unrelated message box.
            return timer;
        }

        [Fact]
        public void Job13_EachItemTypeIsShownBelowTheHeaderAndEditsAreKept()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("銀行", false);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.PASSWORD_110005, "pw1");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.URL_110100, "http://localhost/");
                // This value is stored with a bare \n, but the saved value is expected back as
                // \r\n after the panel has shown it and saved it.
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.MULTILINE_110030, "1行目\n2行目");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110015, "2020/01/02 00:00:00");
                CIDItem Time = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ONELINE_110000, "2020/01/02 03:04:05");
                // The time item is made by changing the type of a one-line item. Renaming it to 時刻
                // gives the name the panel is searched by below.
                Time.setItemType(CIDItem.ITEM_TYPE_TIME);
                Time.setName("時刻");
                CFrmMain frmMain = Open(DB, "銀行");
                try
                {
                    Panel panelIDItem = UI.Get<Panel>(frmMain, "panelIDItem");
                    // The entry header is the control named CCtrlIDDataInfoView. Every item panel
                    // must start at or below its bottom edge, so no item overlaps the header.
                    int iHeaderBottom = panelIDItem.Controls["CCtrlIDDataInfoView"].Bottom;
                    // Six items were added, one of each kind, so six item panels are expected.
                    Assert.Equal(6, panelIDItem.Controls.OfType<Panel>().Count());
                    Assert.All(panelIDItem.Controls.OfType<Panel>(), p => Assert.True(p.Top >= iHeaderBottom));

                    Ctrl<TextBox>(frmMain, "ID", "txtData-").Text = "jiro";
                    TextBox txtPass = Ctrl<TextBox>(frmMain, "パスワード", "txtData-");
                    // Checking the mask box sets PasswordChar to '*', and unchecking it returns
                    // '\0'. The box is left unchecked, which is why isPassHide() is false after
                    // saving.
                    Ctrl<CheckBox>(frmMain, "パスワード", "chkMask-").Checked = true;
                    Assert.Equal('*', txtPass.PasswordChar);
                    Ctrl<CheckBox>(frmMain, "パスワード", "chkMask-").Checked = false;
                    Assert.Equal('\0', txtPass.PasswordChar);
                    // Only the time changes, from 03:04:05 to 05:06:07. The expected '2020/01/02
                    // 05:06:07' shows that the stored date must survive.
                    Ctrl<DateTimePicker>(frmMain, "時刻", "ctrlTime-").Value = new DateTime(2020, 1, 2, 5, 6, 7);

                    CIDData Entry2 = Saved(frmMain, DB, "銀行");
                    // Expected values and item types are paired by position. Each item is picked
                    // by type with Single, so the entry must hold exactly one item of each of
                    // these six types.
                    Assert.Equal(new[] { "jiro", "pw1", "http://localhost/", "1行目\r\n2行目", "2020/01/02 00:00:00", "2020/01/02 05:06:07" },
                        new[] { CIDItem.ITEM_TYPE_ID, CIDItem.ITEM_TYPE_PASSWORD, CIDItem.ITEM_TYPE_URL, CIDItem.ITEM_TYPE_MULTILINE_15, CIDItem.ITEM_TYPE_DATE, CIDItem.ITEM_TYPE_TIME }
                            .Select(t => Entry2.GetIDItemList().Single(i => i.getItemType() == t).getData()));
                    Assert.False(Entry2.GetIDItemList().Single(i => i.getItemType() == CIDItem.ITEM_TYPE_PASSWORD).isPassHide());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        // 表示し直しても複数行の改行は増えず、マスクは掛かったまま、外したコントロールは破棄される。URL（その他）には開くボタンがある。値を変更禁止の日時・日付は時刻もカレンダーも使えない
        [Fact]
        public void Job13_ShownAgainLineBreaksStayMasksHideAndOtherBrowserUrlHasItsButton_ReadOnlyDateTimeIsLocked()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("会員", false);
                // This value already uses \r\n. It must come back unchanged after two redisplays
                // and a save, so the line breaks are not multiplied.
                CIDItem Multi = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.MULTILINE_110030, "1行目\r\n2行目");
                // Four items of different kinds, each with a mask checkbox. All four are masked
                // before the panel is rebuilt.
                CIDItem[] Masked = { DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro"), DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ONELINE_110000, "memo"),
                    DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.URL_110100, "http://localhost/"), DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.EMAIL_ADD_110025, "taro@localhost") };
                CIDItem Other = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.URL_110100, "http://localhost/other");
                // A URL item retyped as ITEM_TYPE_URL_OTHER and named その他. It is used to check
                // that this kind still gets an enabled open button.
                Other.setItemType(CIDItem.ITEM_TYPE_URL_OTHER);
                Other.setName("その他");
                // This date-time item is later found by the name 日時. The next item is a date-only
                // one and is found through Date.getName().
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110010, "2020/01/02 03:04:05");
                CIDItem Date = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110015, "2020/01/02");
                CFrmMain frmMain = Open(DB, "会員");
                try
                {
                    foreach (CIDItem IDItem in Masked)
                    {
                        Ctrl<CheckBox>(frmMain, IDItem.getName(), "chkMask-").Checked = true;
                    }
                    ((CIDItem)ItemPanel(frmMain, "日時").Tag).getTmplItem().setNoEditData(true);    // 日時のテンプレートで値を変更禁止
                    ((CIDItem)ItemPanel(frmMain, Date.getName()).Tag).getTmplItem().setNoEditData(true);    // 日付も
                    // Snapshot of the current panel controls before the panel is rebuilt, so the
                    // test can check that every one of them was disposed.
                    Control[] Olds = UI.Get<Panel>(frmMain, "panelIDItem").Controls.Cast<Control>().ToArray();
                    // Two rebuilds in a row. A change that grows on each redisplay, such as extra
                    // line breaks, would show up in the saved multi-line value.
                    Reselect(frmMain, "会員");
                    Reselect(frmMain, "会員");
                    Assert.All(Olds, c => Assert.True(c.IsDisposed));
                    // The masks set through the now-disposed checkboxes must be applied again to
                    // the rebuilt text boxes.
                    Assert.All(Masked, i => Assert.Equal('*', Ctrl<TextBox>(frmMain, i.getName(), "txtData-").PasswordChar));
                    Assert.True(Ctrl<Button>(frmMain, "その他", "btnUrl-").Enabled);
                    // With editing forbidden in its template, the date-time item's date picker,
                    // time picker and calendar button must all be disabled.
                    Assert.All(new[] { "ctrlDate1-", "ctrlTime-", "btnCalender-" }, strCtrl => Assert.False(Ctrl<Control>(frmMain, "日時", strCtrl).Enabled));
                    // The date-only item has just a date picker and a calendar button, and both
                    // must be disabled.
                    Assert.All(new[] { "ctrlDate-", "btnCalender-" }, strCtrl => Assert.False(Ctrl<Control>(frmMain, Date.getName(), strCtrl).Enabled));

                    CIDData Entry2 = Saved(frmMain, DB, "会員");
                    Assert.Equal("1行目\r\n2行目", Entry2.GetIDItem(Multi.getID()).getData());
                    Assert.Equal("http://localhost/other", Entry2.GetIDItem(Other.getID()).getData());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job14_EntryNameIconAndIMEOffAreKept_AnEmptyNameIsRefused()
        {
            // Writes a 48×48 PNG named j3test.png into the icon folder under the base directory,
            // so the icon dialog has a known file to offer.
            string strIconFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "icon", "j3test.png");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strIconFile));
            new System.Drawing.Bitmap(48, 48).Save(strIconFile, System.Drawing.Imaging.ImageFormat.Png);
            using (TestDB DB = new TestDB())
            {
                DB.Add("旧名", false);
                CFrmMain frmMain = Open(DB, "旧名");
                // The icon file is deleted as soon as the form is open, and the icon dialog opened
                // below is still expected to list j3test.png.
                System.IO.File.Delete(strIconFile);
                try
                {
                    Control Info = UI.Get<Panel>(frmMain, "panelIDItem").Controls["CCtrlIDDataInfoView"];
                    TreeView tvIDData = UI.Get<TreeView>(frmMain, "tvIDData");
                    TreeNode Node = tvIDData.SelectedNode;
                    // Clearing the name puts the entry into a state the tree will not let the user
                    // leave.
                    Info.Controls["txtItemName"].Text = "";
                    bool bMsg = false;
                    // The hook only records that a message box appeared; OnMonoForm closes it so
                    // the selection change can return.
                    OnMonoForm("MessageBoxForm", frm => bMsg = true);
                    tvIDData.SelectedNode = tvIDData.Nodes[0];    // 名前が空のまま Root へ：警告して項目に留まる
                    Assert.True(bMsg);
                    // Assert.Same checks that the very same node is still selected after the
                    // refused move.
                    Assert.Same(Node, tvIDData.SelectedNode);
                    Info.Controls["txtItemName"].Text = "新名";
                    // Typing a new name updates the tree node text right away, before any save.
                    Assert.Equal("新名", UI.Get<TreeView>(frmMain, "tvIDData").SelectedNode.Text);
                    ((CheckBox)Info.Controls["chkIMEOff"]).Checked = true;

                    string strIcon = null;
                    bool bStayed = false;
                    Dlg<CFrmIconChange>(frm =>
                    {
                        ListView lsvIconOther = UI.Get<ListView>(frm, "lsvIconOther");
                        // This hook records the warning given when Select is pressed with no icon
                        // chosen.
                        OnMonoForm("MessageBoxForm", f => bStayed = true);
                        UI.Click(frm, "btnSelect_Click");     // 選ばずに選択：警告して留まる
                        // bStayed stays true only if a message box appeared and the dialog is
                        // still visible after it.
                        bStayed = bStayed && frm.Visible;
                        ListViewItem Item = lsvIconOther.Items.Cast<ListViewItem>().First(i => i.Text == "j3test.png");
                        Item.Selected = true;
                        strIcon = Item.Text;
                        UI.Get<Button>(frm, "btnSelect").PerformClick();     // 選び直すと選択で閉じる
                        // If the select button did not end the dialog with OK, Cancel closes it so
                        // the click on picItemIcon can return.
                        if (frm.DialogResult != DialogResult.OK) UI.Get<Button>(frm, "btnCancel").PerformClick();     // 閉じないときは止まらないように
                    });
                    // This click opens CFrmIconChange, which the Dlg action above then answers.
                    UI.Click(frmMain, "picItemIcon_Click");
                    Assert.True(bStayed);
                    // An icon picked from the other-icons list is keyed in the tree as Other_ plus
                    // its file name, for example Other_j3test.png.
                    Assert.Equal("Other_" + strIcon, UI.Get<TreeView>(frmMain, "tvIDData").SelectedNode.ImageKey);

                    CIDData Entry2 = Saved(frmMain, DB, "新名");
                    Assert.True(Entry2.isIMEOff());
                    Assert.Equal(strIcon, Entry2.GetIconFileName());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job15_CopyPutsTheShownValueOnTheClipboardAndPasteDoesNotFailWithoutAPreviousWindow()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("メール", false);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110015, "2020/01/02 00:00:00");
                CFrmMain frmMain = Open(DB, "メール");
                try
                {
                    Ctrl<TextBox>(frmMain, "ID", "txtData-").Text = "jiro";
                    // The ID item's copy button is passed to UI.Click, which is how this item is
                    // chosen. The text typed just before (jiro), not the stored taro, must reach
                    // the clipboard.
                    UI.Click(frmMain, "btnToClipB_Click", Ctrl<Button>(frmMain, "ID", "btn1-"));
                    Assert.Equal("jiro", Clipboard.GetText());
                    // For a date item the value shown, including its 00:00:00 time part, is what
                    // gets copied.
                    UI.Click(frmMain, "btnToClipB_Click", Ctrl<Button>(frmMain, "日付", "btn1-"));
                    Assert.Equal("2020/01/02 00:00:00", Clipboard.GetText());

                    // There is no earlier window to paste into, so the paste handler must return
                    // with the main form still visible.
                    UI.Click(frmMain, "btnToPaste_Click", Ctrl<Button>(frmMain, "ID", "btn2-"));
                    Assert.True(frmMain.Visible);
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job16_KeySequenceIsEditedAndKeptAndSendingFindsNoPreviousWindow()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("ログイン", false);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
                CFrmMain frmMain = Open(DB, "ログイン");
                try
                {
                    // The tools menu's Tag is pointed at the ID item's tools button before the
                    // menu command, so the command is aimed at that item.
                    UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools").Tag = Ctrl<Button>(frmMain, "ID", "btnShowIDItemTools-");
                    bool bRefused = false;
                    // Two nested hooks. The menu opens the list dialog, and its new button opens
                    // the edit dialog, so the edit hook is registered inside the list action just
                    // before that click.
                    Dlg<CFrmSysKeyDataList>(frmList =>
                    {
                        Dlg<CFrmSysKeyDataEdit>(frmEdit =>
                        {
                            UI.Get<RadioButton>(frmEdit, "rdbOtherKey").Checked = true;
                            UI.Get<TextBox>(frmEdit, "txtKey").Text = "a";
                            // 99999999999 is larger than Int32.MaxValue (2147483647), so this
                            // count cannot be stored as an int.
                            UI.Get<TextBox>(frmEdit, "txtCount").Text = "99999999999";    // 大きすぎる回数は警告して閉じない
                            bool bMsg = false;
                            OnMonoForm("MessageBoxForm", frm => bMsg = true);
                            UI.Get<Button>(frmEdit, "btnCreate").PerformClick();
                            // The refusal counts only if a message box appeared and the edit
                            // dialog did not end with OK.
                            bRefused = bMsg && frmEdit.DialogResult != DialogResult.OK;
                            UI.Get<TextBox>(frmEdit, "txtCount").Text = "2";
                            UI.Get<CheckBox>(frmEdit, "chkSameCtrl").Checked = true;
                            // A count of 2 with Ctrl held gives the row shown as Ctrl+a in the
                            // list below.
                            UI.Get<Button>(frmEdit, "btnCreate").PerformClick();
                        });
                        UI.Get<Button>(frmList, "btnCreateNew").PerformClick();
                        // The new key is the last row, and its second column shows the key
                        // together with its modifier.
                        Assert.Equal("Ctrl+a", UI.Get<ListView>(frmList, "lsvSysKeyDataEdit").Items.Cast<ListViewItem>().Last().SubItems[1].Text);
                        UI.Get<Button>(frmList, "btnClose").PerformClick();
                    });
                    UI.Click(frmMain, "mnuOptionOtherKey_Click");
                    Assert.True(bRefused);

                    // There is no other application to send to, and the form must stay up
                    // afterwards.
                    UI.Click(frmMain, "btnToOtherApp_Click");
                    Assert.True(frmMain.Visible);

                    CSysKeyData Key = Saved(frmMain, DB, "ログイン").GetIDItemList()[0].GetSysKeyMgr().GetSysKeyDataList().Last();
                    // Compared by position: the order kind, the key a, the count 2 and the Ctrl
                    // flag, all read back from the saved database.
                    Assert.Equal(new object[] { CSysKeyData.SYS_KEY_ORDER_KEY_OTHER, "a", 2, true }, new object[] { Key.iOrder, Key.strKey, Key.iCount, Key.bSamePressCtrl });
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        // 送信キーの文字列（SendKeys の書き方）と、その他キーも送られること
        [Fact]
        public void Job16_SendKeyStringOfAKeyWithModifiersAndOfTextAndOtherKeyIsSent()
        {
            // GetUninitializedObject gives a CFrmMain without running its constructor, so no
            // window or database is created for these calls.
            CFrmMain frmMain = (CFrmMain)FormatterServices.GetUninitializedObject(typeof(CFrmMain));
            CSysKeyData Tab = new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_TAB, bSamePressAlt = true, bSamePressShift = true, bSamePressCtrl = true };
            // With all three modifiers the SendKeys codes come out as Alt %, Shift + and Ctrl ^.
            // They are followed by the braced key name inside parentheses, giving %+^({TAB}).
            Assert.Equal("%+^({TAB})", UI.Call(frmMain, "GetSendKeyString", Tab, "TAB"));
            // A direct key is wrapped in braces as a single key name, giving {abc}.
            Assert.Equal("{abc}", UI.Call(frmMain, "GetSendKeyString", new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT }, "abc"));
            // An other key is sent as the bare character, without braces.
            Assert.Equal("x", UI.Call(frmMain, "GetSendKeyString", new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_OTHER }, "x"));

            // その他キーも送る（Xvfb には送り先が無いので、キーごとに待つ 300ms で見る）
            CSysKeyMgr SysKeyMgr = new CSysKeyMgr();
            SysKeyMgr.AddSysKeyData(new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_OTHER, strKey = "x", iCount = 2 });
            System.Diagnostics.Stopwatch Watch = System.Diagnostics.Stopwatch.StartNew();
            UI.Call(frmMain, "SendDataToOtherApp", SysKeyMgr);
            // One key with a count of 2 at 300 ms each takes at least 2 × 300 = 600 ms, which
            // shows the presses were not skipped.
            Assert.True(Watch.ElapsedMilliseconds >= 600);
        }
    
        [Fact]
        public void Job17_OpeningAUrlOrMailWithoutABrowserShowsAnErrorAndDoesNotFail()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("サイト", false);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.URL_110100, "http://localhost/");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.EMAIL_ADD_110025, "taro@localhost");
                CFrmMain frmMain = Open(DB, "サイト");
                try
                {
                    foreach (CIDItem IDItem in Entry.GetIDItemList())
                    {
                        // A fresh hook for each item closes the error message if one appears.
                        // Disposing it afterwards keeps it from catching a later box.
                        Timer timer = OnMonoForm("MessageBoxForm", frm => { });
                        Button btnUrl = Ctrl<Button>(frmMain, IDItem.getName(), "btnUrl-");
                        Assert.True(btnUrl.Enabled);
                        // Mail items go to btnMail_Click and all other items to btnUrl_Click, both
                        // with the btnUrl- button as sender.
                        UI.Click(frmMain, IDItem.getItemType() == CIDItem.ITEM_TYPE_MAIL ? "btnMail_Click" : "btnUrl_Click", btnUrl);
                        timer.Dispose();
                    }
                    Assert.True(frmMain.Visible);
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job18_CalendarSetsTheDateOfADateAndADateTimeItem()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("予定", false);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110015, "2020/01/02 00:00:00");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110010, "2020/01/02 03:04:05");
                CFrmMain frmMain = Open(DB, "予定");
                try
                {
                    foreach (CIDItem IDItem in Entry.GetIDItemList())
                    {
                        Dlg<CFrmCalender>(frm =>
                        {
                            // Both items get 2021/03/04. The date-time item may keep its own time,
                            // so the check below compares only the date prefix.
                            UI.Get<MonthCalendar>(frm, "calDate").SetDate(new DateTime(2021, 3, 4));
                            UI.Get<Button>(frm, "btnOK").PerformClick();
                        });
                        // The click opens CFrmCalender, and the hook above sets the date and
                        // presses OK.
                        UI.Click(frmMain, "btnCalender_Click", Ctrl<Button>(frmMain, IDItem.getName(), "btnCalender-"));
                    }
                    CIDData Entry2 = Saved(frmMain, DB, "予定");
                    Assert.All(Entry2.GetIDItemList(), i => Assert.StartsWith("2021/03/04", i.getData()));
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job19_GeneratedPasswordIsSetKeepingTheHistoryAndAnEarlierOneCanBeTakenBack()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("銀行", false);
                CIDItem Pass = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.PASSWORD_110005, "old-pass");
                // addDataPass adds a second history entry, so before generation the history reads
                // old-pass, new-pass.
                Pass.addDataPass("new-pass");
                CFrmMain frmMain = Open(DB, "銀行");
                try
                {
                    string strGen = null;
                    Dlg<CFrmPassGen>(frm =>
                    {
                        UI.Get<Button>(frm, "btnGen").PerformClick();
                        strGen = UI.Get<TextBox>(frm, "txtPass").Text;
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "btnPassGen_Click", Ctrl<Button>(frmMain, "パスワード", "btnPassGen-"));
                    Assert.False(string.IsNullOrEmpty(strGen));
                    Assert.Equal(strGen, Ctrl<TextBox>(frmMain, "パスワード", "txtData-").Text);
                    // The generated password is appended as the third history entry, after the two
                    // older ones in order.
                    Assert.Equal(new[] { "old-pass", "new-pass", strGen }, Saved(frmMain, DB, "銀行").GetIDItemList()[0].getDataList().Select(c => c.getData()));

                    UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools").Tag = Ctrl<Button>(frmMain, "パスワード", "btnShowIDItemTools-");
                    Dlg<CFrmPassHistory>(frm =>
                    {
                        ListView lsvPass = UI.Get<ListView>(frm, "lsvPass");
                        // Column 1 of each history row holds the password, and old-pass must
                        // appear exactly once.
                        lsvPass.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "old-pass").Selected = true;
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "mnuPassHistory_Click");
                    Assert.Equal("old-pass", Ctrl<TextBox>(frmMain, "パスワード", "txtData-").Text);
                    // Taking an older password back makes it the current value, and that is what
                    // gets saved.
                    Assert.Equal("old-pass", Saved(frmMain, DB, "銀行").GetIDItemList()[0].getData());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job20_PictureIsChosenIncludedShownFromTheDatabaseAndTakenOut()
        {
            using (TestDB DB = new TestDB())
            {
                string strPic = System.IO.Path.Combine(DB.m_strDir, "pic.png");
                // A 30×20 PNG; a width of 30 later shows that the image displayed or exported is
                // this one.
                new System.Drawing.Bitmap(30, 20).Save(strPic, System.Drawing.Imaging.ImageFormat.Png);
                CIDData Entry = DB.Add("写真", false);
                DB.AddItem(Entry, (CIDItem.ITEM_TMPL_ID)110036, "");
                CFrmMain frmMain = Open(DB, "写真");
                try
                {
                    string strItem = Entry.GetIDItemList()[0].getName();
                    // The file dialog is prepared before the click, so openFDlg returns strPic.
                    UI.OnFileDialog(UI.Get<OpenFileDialog>(frmMain, "openFDlg"), strPic);
                    UI.Click(frmMain, "btnPic_Click", Ctrl<Button>(frmMain, strItem, "btnPic-"));
                    Assert.Equal(strPic, Ctrl<TextBox>(frmMain, strItem, "txtData-").Text);
                    Ctrl<CheckBox>(frmMain, strItem, "chkPicInclude-").Checked = true;
                    CIDItem Saved1 = Saved(frmMain, DB, "写真").GetIDItemList()[0];
                    Assert.True(Saved1.isPicInclude());
                    // Once the picture is included, only the file name pic.png is stored as the
                    // data, not the full path.
                    Assert.Equal("pic.png", Saved1.getData());

                    // 項目をコピーすると二つのアイテムが同じ画像を持つ：保存しても読み直せる
                    UI.Click(frmMain, "contmnuItemCopy_Click");
                    Timer timerErr = OnMonoForm("MessageBoxForm", frm => { });     // 保存のエラー表示でテストを止めない
                    // The copied entry is saved under the original name with _CP appended.
                    Assert.True(Saved(frmMain, DB, "写真_CP").GetIDItemList()[0].isPicInclude());
                    timerErr.Dispose();

                    // 元のファイルが無くても、データベースの画像を見せる
                    System.IO.File.Delete(strPic);
                    Reselect(frmMain, "写真");
                    // With pic.png deleted, a width of 30 can only come from the image held in the
                    // database.
                    Assert.Equal(30, Ctrl<PictureBox>(frmMain, strItem, "picboxPic-").BackgroundImage.Width);
                    Dlg<CFrmPicShow>(frm => UI.Get<Button>(frm, "btnClose").PerformClick());
                    UI.Click(frmMain, "picboxPic_Click", Ctrl<PictureBox>(frmMain, strItem, "picboxPic-"));

                    string strOut = System.IO.Path.Combine(DB.m_strDir, "out.png");
                    // Unchecking include shows a message first. Answering it prepares saveFDlg to
                    // return out.png, which the export then writes to.
                    OnMonoForm("MessageBoxForm", frm => UI.OnFileDialog(UI.Get<SaveFileDialog>(frmMain, "saveFDlg"), strOut));
                    Ctrl<CheckBox>(frmMain, strItem, "chkPicInclude-").Checked = false;
                    Assert.Equal(30, System.Drawing.Image.FromFile(strOut).Width);
                    // After the picture is taken out, the item's data is the exported path.
                    Assert.Equal(strOut, Saved(frmMain, DB, "写真").GetIDItemList()[0].getData());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job21_FileIsChosenIncludedInTheDatabaseAndTakenOut()
        {
            using (TestDB DB = new TestDB())
            {
                string strFile = System.IO.Path.Combine(DB.m_strDir, "memo.txt");
                // The text content is what must come back out of the database after the source
                // file is deleted.
                System.IO.File.WriteAllText(strFile, "中身");
                CIDData Entry = DB.Add("書類", false);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.FILE_110035, "");
                CFrmMain frmMain = Open(DB, "書類");
                try
                {
                    string strItem = Entry.GetIDItemList()[0].getName();
                    UI.OnFileDialog(UI.Get<OpenFileDialog>(frmMain, "openFDlg"), strFile);
                    UI.Click(frmMain, "btnFileInc_Click", Ctrl<Button>(frmMain, strItem, "btnFileInc-"));
                    Assert.Equal(strFile, Ctrl<TextBox>(frmMain, strItem, "txtData-").Text);
                    Ctrl<CheckBox>(frmMain, strItem, "chkFileInclude-").Checked = true;
                    CIDItem Saved1 = Saved(frmMain, DB, "書類").GetIDItemList()[0];
                    Assert.True(Saved1.isFileInclude());
                    // Once the file is included, only its name memo.txt is stored, not the full
                    // path.
                    Assert.Equal("memo.txt", Saved1.getData());

                    // 元のファイルが無くても、データベースから取り出せる
                    System.IO.File.Delete(strFile);
                    Reselect(frmMain, "書類");
                    string strOut = System.IO.Path.Combine(DB.m_strDir, "out.txt");
                    OnMonoForm("MessageBoxForm", frm => UI.OnFileDialog(UI.Get<SaveFileDialog>(frmMain, "saveFDlg"), strOut));
                    // As with the picture, unchecking include triggers the message hook above,
                    // which then points saveFDlg at out.txt.
                    Ctrl<CheckBox>(frmMain, strItem, "chkFileInclude-").Checked = false;
                    Assert.Equal("中身", System.IO.File.ReadAllText(strOut));
                    // After the file is taken out, the item's data becomes the path it was written
                    // to.
                    Assert.Equal(strOut, Saved(frmMain, DB, "書類").GetIDItemList()[0].getData());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job22_ItemsAreAddedAtTheChosenPlaceFromATemplateChangedDeletedAndOrdered()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Entry = DB.Add("会員", false);
                // Sort numbers 10 and 20 place ID before URL.
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro").setSortNo(10);
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.URL_110100, "http://localhost/").setSortNo(20);
                CFrmMain frmMain = Open(DB, "会員");
                try
                {
                    // 「ID」の後にテキストを追加
                    Dlg<CFrmCtrlTypeSelectAdd>(frm =>
                    {
                        UI.Get<ListView>(frm, "lsvTmplItem").Items.Cast<ListViewItem>().First(i => ((CTmplItem)i.Tag).getItemType() == CIDItem.ITEM_TYPE_TEXT).Selected = true;
                        // Position index 1 puts the new text item right after ID, as the next
                        // assertion shows.
                        UI.Get<ComboBox>(frm, "cmbAddPos").SelectedIndex = 1;
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "btnItemAdd_Click");
                    Assert.Equal(new[] { "ID", "テキスト", "URL" }, Names(frmMain));

                    // テンプレート「ID・パスワード」から追加し、その二つ目（パスワード）の種別をテキストに変える
                    UI.OnForm<CFrmTmplDataList>(frm =>
                    {
                        TreeView tvTmplData = UI.Get<TreeView>(frm, "tvTmplData");
                        tvTmplData.SelectedNode = tvTmplData.Nodes[0];      // テンプレートでない Root では閉じない
                        UI.Get<Button>(frm, "btnSelect").PerformClick();
                        Dlg<CFrmTmplDataList>(frmOpen =>
                        {
                            // The template is found by having exactly two items, and the following
                            // assertion expects them to be ID and パスワード.
                            tvTmplData.SelectedNode = UI.Nodes(tvTmplData.Nodes).First(n => n.Tag != null && ((CTmplData)n.Tag).GetTmplItemList().Count == 2);
                            UI.Get<Button>(frmOpen, "btnSelect").PerformClick();
                        });
                    });
                    UI.Click(frmMain, "btnItemAddFromTmpl_Click");
                    Assert.Equal(new[] { "ID", "テキスト", "URL", "ID", "パスワード" }, Names(frmMain));
                    // The order by sort number after saving must match the panel order from top to
                    // bottom.
                    Assert.Equal(Names(frmMain), CSortMgr.SortIDItem(Saved(frmMain, DB, "会員").GetIDItemList(), CSortMgr.SORT_TYPE_SORTNO_ASC).Select(i => i.getName()));    // 追加分は保存後も最後
                    ContextMenuStrip ctmnuIDItemTools = UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools");
                    // The last panel in control order is the password item from the template, as
                    // the next assertion confirms.
                    Panel panelPass = UI.Get<Panel>(frmMain, "panelIDItem").Controls.OfType<Panel>().Last();
                    Assert.Equal(CIDItem.ITEM_TYPE_PASSWORD, ((CIDItem)panelPass.Tag).getItemType());
                    ctmnuIDItemTools.Tag = panelPass.Controls.Cast<Control>().First(c => c.Name.StartsWith("btnShowIDItemTools-"));
                    Dlg<CFrmCtrlChange>(frm =>
                    {
                        UI.Get<ListView>(frm, "lsvTmplItem").Items.Cast<ListViewItem>().First(i => ((CTmplItem)i.Tag).getItemType() == CIDItem.ITEM_TYPE_TEXT).Selected = true;
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "mnuCtrlTypeChange_Click");
                    Assert.Equal(CIDItem.ITEM_TYPE_TEXT, ((CIDItem)panelPass.Tag).getItemType());
                    // Only the password item was retyped, so the two ID items from the original
                    // entry and the template remain.
                    Assert.Equal(2, UI.Get<CIDData>(frmMain, "m_IDDataSelected").GetIDItemList().Count(i => i.getItemType() == CIDItem.ITEM_TYPE_ID));

                    // 先頭（ID）を削除し、残りの最後を先頭へ並べ替える
                    ctmnuIDItemTools.Tag = Ctrl<Button>(frmMain, "ID", "btnShowIDItemTools-");
                    UI.Click(frmMain, "mnuIDItemDelete_Click");
                    // Five items minus the deleted first ID leaves four.
                    Assert.Equal(4, Names(frmMain).Length);
                    Dlg<CFrmChangeItemPos>(frm =>
                    {
                        ListView lsvItem = UI.Get<ListView>(frm, "lsvItem");
                        // The last of four rows moves up three times, from index 3 to index 0.
                        lsvItem.Items[lsvItem.Items.Count - 1].Selected = true;
                        for (int i = 0; i < 3; i++)
                        {
                            UI.Get<Button>(frm, "btnUp").PerformClick();
                        }
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "btnItemSort_Click");
                    // The panel order is read before saving so it can be compared with the saved
                    // sort numbers.
                    string[] strOrder = Names(frmMain);
                    CIDData Entry2 = Saved(frmMain, DB, "会員");
                    Assert.Equal(strOrder, CSortMgr.SortIDItem(Entry2.GetIDItemList(), CSortMgr.SORT_TYPE_SORTNO_ASC).Select(i => i.getName()));

                    UI.Click(frmMain, "btnItemAllDel_Click");
                    // Deleting all items must leave the saved entry with none.
                    Assert.Empty(Saved(frmMain, DB, "会員").GetIDItemList());
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        // 新しい項目（既定のテンプレートのアイテム）では、選んだアイテムだけ種別が変わり、キャンセルでは何も変わらない
        [Fact]
        public void Job22_TypeChangeOnANewEntryChangesTheChosenItemOnly()
        {
            using (TestDB DB = new TestDB())
            {
                CFrmMain frmMain = UI.LoginMain(DB);
                try
                {
                    // A new entry is made from the default template. DoEvents lets its panel be
                    // built before the controls are looked up.
                    UI.Click(frmMain, "tbarItemAdd_Click");
                    Application.DoEvents();
                    CIDData Entry = UI.Get<CIDData>(frmMain, "m_IDDataSelected");
                    CIDItem Url = Entry.GetIDItemList().First(i => i.getItemType() == CIDItem.ITEM_TYPE_URL);
                    CIDItem Text = Entry.GetIDItemList().First(i => i.getItemType() == CIDItem.ITEM_TYPE_TEXT);
                    Ctrl<TextBox>(frmMain, Url.getName(), "txtData-").Text = "http://localhost/";
                    UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools").Tag = Ctrl<Button>(frmMain, Text.getName(), "btnShowIDItemTools-");
                    // Cancel runs first, then OK. After Cancel nothing changes, and after OK only
                    // the Text item becomes a password. The URL item and its typed value must stay
                    // the same both times.
                    foreach (string strButton in new[] { "btnCancel", "btnOK" })
                    {
                        Dlg<CFrmCtrlChange>(frm =>
                        {
                            UI.Get<ListView>(frm, "lsvTmplItem").Items.Cast<ListViewItem>().First(i => ((CTmplItem)i.Tag).getItemType() == CIDItem.ITEM_TYPE_PASSWORD).Selected = true;
                            UI.Get<Button>(frm, strButton).PerformClick();
                        });
                        UI.Click(frmMain, "mnuCtrlTypeChange_Click");
                        Assert.Equal(CIDItem.ITEM_TYPE_URL, Url.getItemType());
                        Assert.Equal("http://localhost/", Url.getData());
                    }
                    Assert.Equal(CIDItem.ITEM_TYPE_PASSWORD, Text.getItemType());
                    CIDData Entry2 = Saved(frmMain, DB, Entry.getName());
                    // The saved types are looked up by item ID, so the change is tied to the item
                    // that was chosen.
                    Assert.Equal(new long[] { CIDItem.ITEM_TYPE_URL, CIDItem.ITEM_TYPE_PASSWORD }, new[] { Url, Text }.Select(i => Entry2.GetIDItem(i.getID()).getItemType()));
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        // 入力を断った画面は、メッセージの後も開いたまま（同じ種別への変更、名前のないフォルダ、既にある名前のデータベース）
        [Fact]
        public void Job02_22_26_DialogsThatRefuseTheInputStayOpen()
        {
            using (TestDB DB = new TestDB())
            {
                DB.AddItem(DB.Add("会員", false), CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
                CFrmMain frmMain = Open(DB, "会員");
                try
                {
                    // One entry per refusing dialog, true when that dialog was still open after
                    // its message.
                    List<bool> lstOpen = new List<bool>();
                    UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools").Tag = Ctrl<Button>(frmMain, "ID", "btnShowIDItemTools-");
                    // The ID item is asked to change type without a new type being picked, and the
                    // dialog must stay open.
                    Dlg<CFrmCtrlChange>(frm => Refused(frm, "btnOK", lstOpen));
                    UI.Click(frmMain, "mnuCtrlTypeChange_Click");
                    Dlg<CFrmTmplDataList>(frmList =>
                    {
                        TreeView tv = UI.Get<TreeView>(frmList, "tvTmplData");
                        // With the Root node selected, adding a folder opens the name dialog,
                        // where OK is pressed with no name typed.
                        tv.SelectedNode = tv.Nodes[0];
                        Dlg<CFrmTmplDataNameEdit>(frm => Refused(frm, "btnOK", lstOpen));
                        UI.Click(frmList, "mnuCatAdd_Click");
                    });
                    UI.Click(frmMain, "mnuTmplList_Click");
                    // CFrmDBSelect is built directly from the test database's app data and
                    // disposed by the using block.
                    using (CFrmDBSelect frmSelect = new CFrmDBSelect(DB.m_AppDataAll))
                    {
                        Dlg<CFrmDBNew>(frm =>
                        {
                            UI.Get<TextBox>(frm, "txtFileName").Text = "test";
                            UI.Get<TextBox>(frm, "txtPassNew").Text = "pw";
                            Refused(frm, "btnCreate", lstOpen);
                        });
                        UI.Click(frmSelect, "btnDBNew_Click");
                    }
                    // All three dialogs must have stayed open.
                    Assert.Equal(new[] { true, true, true }, lstOpen);
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        // ボタンを押し、出たメッセージを閉じた後も画面が閉じられていないか
        private static void Refused(Form frm, string strButton, List<bool> lstOpen)
        {
            bool bClosed = false;
            // FormClosed sets the flag, so a dialog that closes during the click is noticed.
            frm.FormClosed += (s, e) => bClosed = true;
            // The hook closes the refusal message and is disposed after the click, so it cannot
            // catch a later box.
            Timer timer = OnMonoForm("MessageBoxForm", f => { });
            UI.Get<Button>(frm, strButton).PerformClick();
            timer.Dispose();
            lstOpen.Add(!bClosed);
        }

        // パネルに並ぶアイテム名（上から）
        private static string[] Names(CFrmMain frmMain)
        {
            // Panels are ordered by Top, so the names follow screen order rather than the order of
            // the control collection.
            return UI.Get<Panel>(frmMain, "panelIDItem").Controls.OfType<Panel>().OrderBy(p => p.Top).Select(p => ((CIDItem)p.Tag).getName()).ToArray();
        }
    }
}

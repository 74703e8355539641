using System;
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
            CFrmMain frmMain = UI.LoginMain(DB);
            TreeView tvIDData = UI.Get<TreeView>(frmMain, "tvIDData");
            tvIDData.SelectedNode = Find(tvIDData.Nodes, strEntry);
            Application.DoEvents();
            return frmMain;
        }

        private static TreeNode Find(TreeNodeCollection Nodes, string strName)
        {
            foreach (TreeNode Node in Nodes)
            {
                TreeNode Found = Node.Text == strName ? Node : Find(Node.Nodes, strName);
                if (Found != null)
                {
                    return Found;
                }
            }
            return null;
        }

        // アイテム名のパネル
        private static Panel ItemPanel(CFrmMain frmMain, string strItem)
        {
            return UI.Get<Panel>(frmMain, "panelIDItem").Controls.OfType<Panel>().First(p => ((CIDItem)p.Tag).getName() == strItem);
        }

        private static T Ctrl<T>(CFrmMain frmMain, string strItem, string strPrefix) where T : Control
        {
            return (T)ItemPanel(frmMain, strItem).Controls.Cast<Control>().First(c => c.Name.StartsWith(strPrefix));
        }

        // 保存して読み直した項目
        private static CIDData Saved(CFrmMain frmMain, TestDB DB, string strEntry)
        {
            UI.Click(frmMain, "mnuSaveOverWrite_Click");
            return DB.Reopen().m_IDDataMgr.GetIDDataList().Single(d => d.getName() == strEntry);
        }

        // 次に開くフォーム T を操作する（失敗しても閉じて、テストが止まらないようにする）
        private static void Dlg<T>(Action<T> action) where T : Form
        {
            UI.OnForm<T>(frm =>
            {
                try { action(frm); }
                finally { if (frm.Visible) frm.Close(); }
            });
        }

        // Mono の MessageBox を閉じる
        private static void OnMessageBox(Action<Form> action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (frm != null)
                {
                    timer.Stop();
                    action(frm);
                    frm.Close();
                }
            };
            timer.Start();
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
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.MULTILINE_110030, "1行目\n2行目");
                DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.DATE_110015, "2020/01/02 00:00:00");
                CIDItem Time = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ONELINE_110000, "2020/01/02 03:04:05");
                Time.setItemType(CIDItem.ITEM_TYPE_TIME);
                Time.setName("時刻");
                CFrmMain frmMain = Open(DB, "銀行");
                try
                {
                    Panel panelIDItem = UI.Get<Panel>(frmMain, "panelIDItem");
                    int iHeaderBottom = panelIDItem.Controls["CCtrlIDDataInfoView"].Bottom;
                    Assert.Equal(6, panelIDItem.Controls.OfType<Panel>().Count());
                    Assert.All(panelIDItem.Controls.OfType<Panel>(), p => Assert.True(p.Top >= iHeaderBottom));

                    Ctrl<TextBox>(frmMain, "ID", "txtData-").Text = "jiro";
                    TextBox txtPass = Ctrl<TextBox>(frmMain, "パスワード", "txtData-");
                    Ctrl<CheckBox>(frmMain, "パスワード", "chkMask-").Checked = true;
                    Assert.Equal('*', txtPass.PasswordChar);
                    Ctrl<CheckBox>(frmMain, "パスワード", "chkMask-").Checked = false;
                    Assert.Equal('\0', txtPass.PasswordChar);
                    Ctrl<DateTimePicker>(frmMain, "時刻", "ctrlTime-").Value = new DateTime(2020, 1, 2, 5, 6, 7);

                    CIDData Entry2 = Saved(frmMain, DB, "銀行");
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

        [Fact]
        public void Job14_EntryNameIconAndIMEOffAreKept()
        {
            string strIconFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "icon", "j3test.png");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strIconFile));
            new System.Drawing.Bitmap(48, 48).Save(strIconFile, System.Drawing.Imaging.ImageFormat.Png);
            using (TestDB DB = new TestDB())
            {
                DB.Add("旧名", false);
                CFrmMain frmMain = Open(DB, "旧名");
                System.IO.File.Delete(strIconFile);
                try
                {
                    Control Info = UI.Get<Panel>(frmMain, "panelIDItem").Controls["CCtrlIDDataInfoView"];
                    Info.Controls["txtItemName"].Text = "新名";
                    Assert.Equal("新名", UI.Get<TreeView>(frmMain, "tvIDData").SelectedNode.Text);
                    ((CheckBox)Info.Controls["chkIMEOff"]).Checked = true;

                    string strIcon = null;
                    Dlg<CFrmIconChange>(frm =>
                    {
                        ListView lsvIconOther = UI.Get<ListView>(frm, "lsvIconOther");
                        ListViewItem Item = lsvIconOther.Items.Cast<ListViewItem>().First(i => i.Text == "j3test.png");
                        Item.Selected = true;
                        strIcon = Item.Text;
                        UI.Get<Button>(frm, "btnSelect").PerformClick();
                    });
                    UI.Click(frmMain, "picItemIcon_Click");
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
                    UI.Click(frmMain, "btnToClipB_Click", Ctrl<Button>(frmMain, "ID", "btn1-"));
                    Assert.Equal("jiro", Clipboard.GetText());
                    UI.Click(frmMain, "btnToClipB_Click", Ctrl<Button>(frmMain, "日付", "btn1-"));
                    Assert.Equal("2020/01/02 00:00:00", Clipboard.GetText());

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
                    UI.Get<ContextMenuStrip>(frmMain, "ctmnuIDItemTools").Tag = Ctrl<Button>(frmMain, "ID", "btnShowIDItemTools-");
                    Dlg<CFrmSysKeyDataList>(frmList =>
                    {
                        Dlg<CFrmSysKeyDataEdit>(frmEdit =>
                        {
                            UI.Get<RadioButton>(frmEdit, "rdbOtherKey").Checked = true;
                            UI.Get<TextBox>(frmEdit, "txtKey").Text = "a";
                            UI.Get<TextBox>(frmEdit, "txtCount").Text = "2";
                            UI.Get<CheckBox>(frmEdit, "chkSameCtrl").Checked = true;
                            UI.Get<Button>(frmEdit, "btnCreate").PerformClick();
                        });
                        UI.Get<Button>(frmList, "btnCreateNew").PerformClick();
                        Assert.Equal("Ctrl+a", UI.Get<ListView>(frmList, "lsvSysKeyDataEdit").Items.Cast<ListViewItem>().Last().SubItems[1].Text);
                        UI.Get<Button>(frmList, "btnClose").PerformClick();
                    });
                    UI.Click(frmMain, "mnuOptionOtherKey_Click");

                    UI.Click(frmMain, "btnToOtherApp_Click");
                    Assert.True(frmMain.Visible);

                    CSysKeyData Key = Saved(frmMain, DB, "ログイン").GetIDItemList()[0].GetSysKeyMgr().GetSysKeyDataList().Last();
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
            CFrmMain frmMain = (CFrmMain)FormatterServices.GetUninitializedObject(typeof(CFrmMain));
            CSysKeyData Tab = new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_TAB, bSamePressAlt = true, bSamePressShift = true, bSamePressCtrl = true };
            Assert.Equal("%+^({TAB})", UI.Call(frmMain, "GetSendKeyString", Tab, "TAB"));
            Assert.Equal("{abc}", UI.Call(frmMain, "GetSendKeyString", new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT }, "abc"));
            Assert.Equal("x", UI.Call(frmMain, "GetSendKeyString", new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_OTHER }, "x"));

            // その他キーも送る（Xvfb には送り先が無いので、キーごとに待つ 300ms で見る）
            CSysKeyMgr SysKeyMgr = new CSysKeyMgr();
            SysKeyMgr.AddSysKeyData(new CSysKeyData { iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_OTHER, strKey = "x", iCount = 2 });
            System.Diagnostics.Stopwatch Watch = System.Diagnostics.Stopwatch.StartNew();
            UI.Call(frmMain, "SendDataToOtherApp", SysKeyMgr);
            Assert.True(Watch.ElapsedMilliseconds >= 600);
        }
    }
}

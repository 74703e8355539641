/*
 * UI-driven tests for creating, choosing, logging into, switching and re-keying databases and for
 * saving them. UI.OnForm registers a handler for the next form of that type to appear, so each
 * handler is set up before the click that opens the form, and handlers nest in the order forms
 * open. The registry values pathdatadb, DBFileName and TmplDir point the forms at the test folder.
 * The helpers at the end set private fields and settings through reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using Xunit;

namespace IDListMgr.Tests
{
    // ジョブ 2〜7：データベースの作成・選択・ログイン・切り替え・パスワード変更・保存
    public class JobDatabaseTests
    {
        [Fact]
        public void Job02_NewDatabase_FromTheSelectScreen_WithAGeneratedPassword()
        {
            using (TestDB DB = new TestDB())
            {
                // With an empty file name, the login form has no database chosen yet.
                SetRegDB(DB.m_strDir, "");
                DB.m_IDDataMgr.SaveData();
                // A file with the default first name already exists in the folder, so the
                // new-database screen must suggest the next name, "iddata2".
                File.Move(DB.m_IDDataMgr.GetDBFullPath(), Path.Combine(DB.m_strDir, "iddata1.d3b"));     // 既定の名前のDBがこのフォルダーにある
                string strPass = null;
                string strDefName = null;
                CFrmLogin frmLogin = new CFrmLogin(DB.m_AppDataAll);
                // The chain runs: login form, select screen, new-database screen, password
                // generator. Each handler is registered before the click that opens its form.
                UI.OnForm<CFrmDBSelect>(frmSelect =>
                {
                    UI.OnForm<CFrmDBNew>(frmNew =>
                    {
                        strDefName = UI.Get<TextBox>(frmNew, "txtFileName").Text;
                        UI.OnForm<CFrmPassGen>(frmGen => UI.Get<Button>(frmGen, "btnOK").PerformClick());
                        UI.Get<TextBox>(frmNew, "txtFileName").Text = "newdb";
                        UI.Get<Button>(frmNew, "btnPassGen").PerformClick();
                        strPass = UI.Get<TextBox>(frmNew, "txtPassNew").Text;
                        UI.Get<Button>(frmNew, "btnCreate").PerformClick();
                    });
                    // After creation the list holds "newdb", and selecting it closes the select
                    // screen with that database chosen.
                    UI.Get<Button>(frmSelect, "btnDBNew").PerformClick();
                    Item(frmSelect, "newdb").Selected = true;
                    UI.Get<Button>(frmSelect, "btnDBSelect").PerformClick();
                });
                UI.Click(frmLogin, "btnDBSelect_Click");
                Assert.Equal("iddata2", strDefName);
                Assert.NotEmpty(strPass);
                Assert.True(CIDDataCore.isPassValid(Path.Combine(DB.m_strDir, "newdb.d3b"), strPass));
                // The registry keeps only the file name because the database sits in the data
                // folder. The login form shows it without the extension.
                Assert.Equal("newdb.d3b", CFuncGen.GetRegDataString("DBFileName", ""));
                Assert.Equal("newdb", UI.Get<TextBox>(frmLogin, "txtDBPath").Text);
                frmLogin.Dispose();
            }
        }

        [Fact]
        public void Job03_ChooseDatabase_CopyRenameDeleteSelectElsewhereAndBrowse()
        {
            using (TestDB DB = new TestDB())
            using (TestDB DBOther = new TestDB())
            {
                DB.m_IDDataMgr.SaveData();
                DBOther.m_IDDataMgr.SaveData();
                SetRegDB(DB.m_strDir, "test.d3b");
                CFrmDBSelect frm = new CFrmDBSelect(DB.m_AppDataAll);
                frm.Show();
                try
                {
                    ListView lvDB = UI.Get<ListView>(frm, "lvDB");
                    // Databases in the data folder are listed without the ".d3b" extension.
                    Assert.Equal(new[] { "test" }, lvDB.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // コピー → 名前の変更 → 変更後の名前でコピー → 削除
                    RightClicked(frm, Item(frm, "test"));
                    UI.Click(frm, "mnuDBCopy_Click");
                    ListViewItem lviCopy = Item(frm, lvDB.Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("test_")).Text);
                    lvDB.FocusedItem = lviCopy;
                    // Calling the handler directly renames the file but not the list item, so the
                    // test sets the item text itself.
                    UI.Call(frm, "lvDB_AfterLabelEdit", lvDB, new LabelEditEventArgs(lviCopy.Index, "renamed"));
                    lviCopy.Text = "renamed";
                    Assert.True(File.Exists(Path.Combine(DB.m_strDir, "renamed.d3b")));
                    RightClicked(frm, lviCopy);
                    UI.Click(frm, "mnuDBCopy_Click");
                    // Copying "renamed" gives exactly one "renamed_*" file.
                    Assert.Single(Directory.GetFiles(DB.m_strDir, "renamed_*.d3b"));
                    RightClicked(frm, Item(frm, "renamed"));
                    // The delete confirmation is answered Yes before the menu click that shows it.
                    UI.OnForm("MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
                    UI.Click(frm, "mnuItemDel_Click");
                    Assert.False(File.Exists(Path.Combine(DB.m_strDir, "renamed.d3b")));
                    // 現在のDBの名前を変えるとレジストリも追う
                    Item(frm, "test").Selected = true;
                    UI.Click(frm, "btnDBSelect_Click");
                    lvDB.FocusedItem = Item(frm, "test");
                    UI.Call(frm, "lvDB_AfterLabelEdit", lvDB, new LabelEditEventArgs(lvDB.FocusedItem.Index, "main"));
                    Assert.Equal("main.d3b", CFuncGen.GetRegDataString("DBFileName", ""));

                    // 他の場所から選択：一覧に残り、選ぶとフルパスになる
                    OpenFileDialog openFDlg = UI.Get<OpenFileDialog>(frm, "openFDlg");
                    // The file dialog is preset to return the other database's full path.
                    UI.OnFileDialog(openFDlg, DBOther.m_IDDataMgr.GetDBFullPath());
                    UI.Click(frm, "btnDBSelectOther_Click");
                    // After a reload, the outside database is listed with its extension, and
                    // choosing it stores its full path in the registry.
                    UI.Call(frm, "SetDBFileList");
                    lvDB.SelectedItems.Clear();
                    Item(frm, "test.d3b").Selected = true;
                    UI.Click(frm, "btnDBSelect_Click");
                    Assert.Equal(DBOther.m_IDDataMgr.GetDBFullPath(), CFuncGen.GetRegDataString("DBFileName", ""));
                    RightClicked(frm, Item(frm, "test.d3b"));
                    // Exactly one "test_*" file is expected: the earlier "test_" copy was renamed
                    // and then deleted, and "test" itself became "main".
                    UI.Click(frm, "mnuDBCopy_Click");     // 他の場所のDBはデータフォルダへコピーする
                    Assert.Single(Directory.GetFiles(DB.m_strDir, "test_*.d3b"));

                    // 参照：別のフォルダーを選ぶとその一覧になる
                    FolderBrowserDialog fldBrowsDlg = UI.Get<FolderBrowserDialog>(frm, "fldBrowsDlg");
                    // The folder browser's dialog is answered by setting the path and pressing its
                    // OK button.
                    UI.OnForm("DialogForm", f =>
                    {
                        fldBrowsDlg.SelectedPath = DBOther.m_strDir;
                        UI.Get<Button>(fldBrowsDlg, "okButton").PerformClick();
                    });
                    UI.Click(frm, "btnBrowse_Click");
                    // Browsing stores the new folder in the registry and relists it, so the other
                    // database's "test" appears first.
                    Assert.Equal(DBOther.m_strDir, CFuncGen.GetRegDataString("pathdatadb", ""));
                    Assert.Equal("test", lvDB.Items[0].Text);
                }
                finally
                {
                    frm.Dispose();
                }
            }
        }

        [Fact]
        public void Job04_Login_WrongPasswordIsRefused_RightOneOpens()
        {
            using (TestDB DB = new TestDB())
            {
                DB.Add("仕事", true);
                DB.m_IDDataMgr.SaveData();
                SetRegDB(DB.m_strDir, "test.d3b");
                // A fresh app-data object with no data manager, so only a successful login can set
                // one.
                CAppDataAll AppDataAll = new CAppDataAll();
                AppDataAll.SetPicMgr(new CPicMgr());
                AppDataAll.SetFileMgr(new CFileMgr());
                AppDataAll.SetTmplMgr(new CTmplMgr(DB.m_strDir, "test.toi"));
                bool bRefused = false;
                UI.OnForm<CFrmLogin>(frmLogin =>
                {
                    // The error message box is answered before each wrong attempt.
                    UI.OnForm("MessageBoxForm", f => f.DialogResult = DialogResult.OK);
                    Login(frmLogin, "wrong");
                    // A refusal must leave every one of these true: no OK flag, the password box
                    // cleared, no data manager set and the form still open.
                    bRefused = !UI.Get<bool>(frmLogin, "m_bOK") && UI.Get<TextBox>(frmLogin, "txtPass").Text == "" && AppDataAll.GetIDDataMgr() == null && frmLogin.Visible;
                    Login(frmLogin, "pass123");
                });
                using (CFrmLogin frmLogin = new CFrmLogin(AppDataAll))
                {
                    // The handlers above run while ShowDialog is open, and the correct password
                    // closes it with OK.
                    Assert.Equal(DialogResult.OK, frmLogin.ShowDialog());
                }
                Assert.True(bRefused);
                Assert.Equal("仕事", AppDataAll.GetIDDataMgr().GetIDDataList().Single().getName());
            }
        }

        [Fact]
        public void Job05_ChangeDatabase_AndLogOffAfterTheSetTime()
        {
            using (TestDB DB = new TestDB())
            using (TestDB DB2 = new TestDB("pass456"))
            {
                // The second database uses password "pass456" and has its own folder and favorite,
                // so a switch can be seen in both trees.
                DB2.Add("別DB", true);
                DB.m_AppDataAll.GetMgrFavorite().AddDTFavorite(DB.Add("Aお気に入り", false), null, false, false, false, DateTime.Now, null);
                DB2.m_AppDataAll.GetMgrFavorite().AddDTFavorite(DB2.Add("BetaBank", false), null, false, false, false, DateTime.Now, null);
                DB2.m_IDDataMgr.SaveData();
                CFrmMain frmMain = UI.LoginMain(DB);
                try
                {
                    // 切り替え：ログイン画面で別のDBに入る
                    UI.OnForm<CFrmLogin>(frmLogin =>
                    {
                        // The registry is pointed at the second database's full path before the
                        // login form reads it.
                        CFuncGen.WriteRegDataString("DBFileName", DB2.m_IDDataMgr.GetDBFullPath());
                        Login(frmLogin, "pass456");
                    });
                    UI.Click(frmMain, "tbarDBChange_Click");
                    Assert.True(frmMain.Visible);
                    Assert.Contains("別DB", TreeTexts(frmMain));
                    // The first favorites node is skipped, and the rest must come only from the
                    // switched-to database.
                    Assert.Equal(new[] { "BetaBank" }, UI.Nodes(UI.Get<TreeView>(frmMain, "tvIDDataFav").Nodes).Skip(1).Select(n => n.Text));    // お気に入りも切り替え先のもの

                    // オプションで1秒後のログオフ → ログイン画面 → 戻る
                    UI.OnForm<CFrmOption>(frmOption =>
                    {
                        UI.Get<CheckBox>(frmOption, "chkTimerLogoff").Checked = true;
                        // Per the comment above, the wait is one second, so the timer fires within
                        // the polling loop below.
                        UI.Get<NumericUpDown>(frmOption, "nudLogoffTime").Value = 1;
                        UI.Get<Button>(frmOption, "btnSave").PerformClick();
                    });
                    UI.Click(frmMain, "mnuOption_Click");
                    bool bLogoff = false;
                    UI.OnForm<CFrmLogin>(frmLogin =>
                    {
                        bLogoff = !frmMain.Visible;
                        // The settings are reset so the timer does not log off again after this
                        // login, and the registry is pointed back at the first database.
                        ResetSettings();
                        CFuncGen.WriteRegDataString("DBFileName", "test.d3b");
                        Login(frmLogin, "pass123");
                    });
                    Stopwatch sw = Stopwatch.StartNew();
                    // Messages are pumped for up to ten seconds so the logoff timer can fire and
                    // the login handler can run.
                    while (!bLogoff && sw.ElapsedMilliseconds < 10000)
                    {
                        Application.DoEvents();
                    }
                    Assert.True(bLogoff);
                    Assert.True(frmMain.Visible);
                    Assert.DoesNotContain("別DB", TreeTexts(frmMain));

                    // メニューからの切り替えも同じ
                    UI.OnForm<CFrmLogin>(frmLogin => Login(frmLogin, "pass123"));
                    UI.Click(frmMain, "mnuDBChange_Click");
                    Assert.True(frmMain.Visible);

                    // 切り替えのログイン画面を閉じる：初回と同じくプログラムを終える（空のツリーのメイン画面に戻らない）
                    UI.OnForm<CFrmLogin>(frmLogin => frmLogin.Close());
                    // Closing the login form during a switch ends the program, so the main form is
                    // disposed.
                    UI.Click(frmMain, "mnuDBChange_Click");
                    Assert.True(frmMain.IsDisposed);
                }
                finally
                {
                    // The settings are reset even on failure, so later tests do not inherit the
                    // timed logoff.
                    ResetSettings();
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job06_ChangePassword_WrongOrMismatchedIsRefused_NewOneOpens()
        {
            using (TestDB DB = new TestDB())
            {
                DB.Add("仕事", true);
                CFrmMain frmMain = UI.LoginMain(DB);
                string strPath = DB.m_IDDataMgr.GetDBFullPath();
                bool bOldKept = false;
                try
                {
                    // Three attempts are made in one dialog: wrong old password, then mismatched
                    // new passwords, then matching ones. Only the last may change the file.
                    UI.OnForm<CFrmPassChange>(frm =>
                    {
                        UI.Get<TextBox>(frm, "txtPassOld").Text = "wrong";
                        UI.Get<TextBox>(frm, "txtPassNew").Text = "newpass";
                        UI.Get<TextBox>(frm, "txtPassNew2").Text = "newpass";
                        UI.OnForm("MessageBoxForm", f => f.DialogResult = DialogResult.OK);
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                        UI.Get<TextBox>(frm, "txtPassOld").Text = "pass123";
                        UI.Get<TextBox>(frm, "txtPassNew2").Text = "newpas";
                        UI.OnForm("MessageBoxForm", f => f.DialogResult = DialogResult.OK);
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                        // After the two refusals the dialog must still be open and the file must
                        // still accept the old password.
                        bOldKept = frm.Visible && CIDDataCore.isPassValid(strPath, "pass123");
                        UI.Get<TextBox>(frm, "txtPassNew2").Text = "newpass";
                        UI.Get<Button>(frm, "btnOK").PerformClick();
                    });
                    UI.Click(frmMain, "mnuPassChange_Click");
                    Assert.True(bOldKept);
                    Assert.False(CIDDataCore.isPassValid(strPath, "pass123"));
                    // Reopening with the new password proves the file was re-keyed without losing
                    // data.
                    using (TestDB DB2 = DB.Reopen("newpass"))
                    {
                        Assert.Equal("仕事", DB2.m_IDDataMgr.GetIDDataList().Single().getName());
                    }
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        [Fact]
        public void Job07_SaveFromMenu_AndSaveOnExit()
        {
            using (TestDB DB = new TestDB())
            {
                CFrmMain frmMain = UI.LoginMain(DB);
                CIDDataMgr IDDataMgr = UI.Get<CIDDataMgr>(frmMain, "m_IDDataMgr");
                AddFolder(IDDataMgr, "上書き保存");
                // Saving under German culture, whose date separator differs, must still give a
                // file that reopens.
                UI.InCulture("de-DE", () => UI.Click(frmMain, "mnuSaveOverWrite_Click"));     // 日付の区切りが違う地域で保存しても読める
                using (TestDB DB2 = DB.Reopen())
                {
                    Assert.Equal(new[] { "上書き保存" }, DB2.m_IDDataMgr.GetIDDataList().Select(d => d.getName()));
                }
                AddFolder(IDDataMgr, "終了時");
                // Ending the application saves pending changes before the main form is disposed.
                UI.Click(frmMain, "mnuAppEnd_Click");
                Assert.True(frmMain.IsDisposed);
                using (TestDB DB2 = DB.Reopen())
                {
                    Assert.Contains("終了時", DB2.m_IDDataMgr.GetIDDataList().Select(d => d.getName()));
                }
            }
        }

        [Fact]
        public void PassGen_RegistryDefaultsAndChosenLengthAndCharacterSets()
        {
            // Resets the registry values, so the default is eight characters of digits and
            // lowercase letters.
            CFuncGen.InitReg(true);
            Assert.Matches("^[0-9a-z]{8}$", GenPass());
            CFuncGen.WriteRegDataInt("passgenlen", 20);
            CFuncGen.WriteRegDataBool("passgenalpnum", false);
            CFuncGen.WriteRegDataBool("passgenalplow", false);
            CFuncGen.WriteRegDataBool("passgenalpup", true);
            CFuncGen.WriteRegDataBool("passgenalpmark", true);
            string strPass = GenPass();
            Assert.Equal(20, strPass.Length);
            // With digits and lowercase off, every character must come from uppercase letters or
            // the listed symbols.
            Assert.All(strPass, c => Assert.Contains(c, "ABCDEFGHIJKLMNOPQRSTUVWXYZ-!#$%&'()=~|^[]/<>?@`_:*;+"));
            CFuncGen.InitReg(true);
        }

        /// <summary>
        /// Shows the generator form, reads its password, then disposes the form.
        /// </summary>
        private static string GenPass()
        {
            using (CFrmPassGen frm = new CFrmPassGen())
            {
                frm.Show();
                return frm.GetPass();
            }
        }

        /// <summary>
        /// Points the data folder, the database file and the template folder at one test directory.
        /// </summary>
        private static void SetRegDB(string strDir, string strFile)
        {
            CFuncGen.WriteRegDataString("pathdatadb", strDir);
            CFuncGen.WriteRegDataString("DBFileName", strFile);
            CFuncGen.WriteRegDataString("TmplDir", strDir);
        }

        private static void Login(CFrmLogin frmLogin, string strPass)
        {
            UI.Get<TextBox>(frmLogin, "txtPass").Text = strPass;
            UI.Get<Button>(frmLogin, "btnOK").PerformClick();
        }

        /// <summary>
        /// The new data is added to the manager before it gets its name and folder flag.
        /// </summary>
        private static void AddFolder(CIDDataMgr IDDataMgr, string strName)
        {
            CIDData IDData = new CIDData();
            IDDataMgr.AddIDData(IDData);
            IDData.setName(strName);
            IDData.setFolder(true);
        }

        /// <summary>
        /// Returns the texts of the second-level nodes of the main tree, where the tests look for
        /// folder names.
        /// </summary>
        private static string[] TreeTexts(CFrmMain frmMain)
        {
            return UI.Get<TreeView>(frmMain, "tvIDData").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).ToArray();
        }

        private static ListViewItem Item(Form frmSelect, string strText)
        {
            return UI.Get<ListView>(frmSelect, "lvDB").Items.Cast<ListViewItem>().Single(i => i.Text == strText);
        }

        // 右クリックで選んだ項目（lvDB_MouseUp が覚えるもの）
        private static void RightClicked(CFrmDBSelect frm, ListViewItem lvi)
        {
            // Sets the private field that the menu handlers read as the right-clicked item.
            typeof(CFrmDBSelect).GetField("m_lvItemSelected", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, lvi);
        }

        // 設定（自動ログオフ）を既定に戻す
        private static void ResetSettings()
        {
            // Reaches the settings class through reflection and calls Reset, returning every
            // setting, including auto logoff, to its default.
            object settings = typeof(CFrmMain).Assembly.GetType("IDListMgr.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.GetType().GetMethod("Reset").Invoke(settings, null);
        }
    }
}

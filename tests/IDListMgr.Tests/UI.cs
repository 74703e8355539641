/*
 * Drives the app's WinForms screens from tests, using timers that fire inside modal message loops
 * and reflection into non-public fields and methods. OnForm polls Application.OpenForms every 50
 * ms for the first visible matching form. It runs the action once and then stops. A handler must
 * be scheduled before the call that opens the modal form, because that call blocks the test
 * thread. LoginMain combines these steps to select a saved TestDB through the registry and pass
 * the login screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using Xunit;

// 画面を使うので並列に動かさない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IDListMgr.Tests
{
    // 画面をプログラムと同じつなぎ方で動かすための道具
    public static class UI
    {
        // 次に開くフォーム T を（モーダルループの中で）操作する
        public static Timer OnForm<T>(Action<T> action) where T : Form
        {
            return OnForm(frm => frm is T, frm => action((T)frm));
        }

        // 次に開く、型の名前が strType のフォーム（Mono の MessageBoxForm やファイルダイアログの DialogForm）を操作する
        public static void OnForm(string strType, Action<Form> action)
        {
            OnForm(frm => frm.GetType().Name == strType, action);
        }

        private static Timer OnForm(Func<Form, bool> match, Action<Form> action)
        {
            // The timer runs on the UI message loop, so its ticks keep firing while ShowDialog
            // blocks the caller.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form frm in Application.OpenForms)
                {
                    if (match(frm) && frm.Visible)
                    {
                        // The timer is stopped and disposed before the action runs, so an action
                        // that opens another modal form does not get a second tick.
                        timer.Stop();
                        timer.Dispose();
                        action(frm);
                        // Returning right after the action stops the loop from iterating OpenForms
                        // after the action may have changed it.
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        // 次に開くファイル選択画面（Mono の FileDialog）にパスを入れて開く／保存する
        public static void OnFileDialog(FileDialog dlg, string strPath)
        {
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(strPath);     // 前回のフォルダが消えていると Mono は警告を出す
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Waits until the dialog's private inner form is visible.
                if (Get<Form>(dlg, "form").Visible)
                {
                    // Disposing the timer ends polling, so the path is typed and clicked only
                    // once.
                    timer.Dispose();
                    Get<ComboBox>(dlg, "fileNameComboBox").Text = strPath;
                    Get<Button>(dlg, "openSaveButton").PerformClick();
                }
            };
            timer.Start();
        }

        // 地域の設定を strCulture にして動かす（日付の区切りなどが変わる）
        public static void InCulture(string strCulture, Action action)
        {
            CultureInfo ciOld = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(strCulture);
            // The old culture is restored in finally, even when the action throws.
            try { action(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = ciOld; }
        }

        // ツリーのノードを全部（子も）並べる
        public static TreeNode[] Nodes(TreeNodeCollection Nodes)
        {
            // Gives a depth-first preorder: for root A with child B, and B with child C, the
            // result is A, B, C.
            return Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(UI.Nodes(n.Nodes))).ToArray();
        }

        // private メンバーを名前で取り出す
        public static T Get<T>(object obj, string strName)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class.
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, strName);
        }

        // private メソッドを名前で呼ぶ（イベントハンドラーなど）
        public static object Call(object obj, string strName, params object[] args)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                // DeclaredOnly checks each type level only once. A method matches by name and
                // parameter count alone, and the first match found is invoked.
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == strName && method.GetParameters().Length == args.Length)
                    {
                        // An exception thrown inside the method arrives wrapped in
                        // TargetInvocationException.
                        return method.Invoke(obj, args);
                    }
                }
            }
            throw new MissingMethodException(obj.GetType().Name, strName);
        }

        // イベントハンドラーを sender と EventArgs.Empty で呼ぶ
        public static void Click(object frm, string strHandler, object sender = null)
        {
            // Passing two arguments selects the usual two-parameter (sender, EventArgs) handler.
            Call(frm, strHandler, sender, EventArgs.Empty);
        }

        // 保存済みのテストDBをレジストリで選び、ログイン画面にパスワードを入れてメイン画面を開く
        public static CFrmMain LoginMain(TestDB DB, string strPass = "pass123")
        {
            // The DB is saved first so the login reads it from the file on disk.
            DB.m_IDDataMgr.SaveData();
            CFrmMain frmMain = new CFrmMain();     // 初回はここでレジストリが初期化される
            CFuncGen.WriteRegDataString("pathdatadb", DB.m_strDir);
            CFuncGen.WriteRegDataString("DBFileName", "test.d3b");
            CFuncGen.WriteRegDataString("TmplDir", DB.m_strDir);
            // The login handler is scheduled before Show so it is already polling when the login
            // form appears.
            OnForm<CFrmLogin>(frmLogin =>
            {
                Get<TextBox>(frmLogin, "txtPass").Text = strPass;
                Get<Button>(frmLogin, "btnOK").PerformClick();
            });
            frmMain.Show();
            // Pumps the pending messages once before the form is handed back to the test.
            Application.DoEvents();
            return frmMain;
        }
    }
}

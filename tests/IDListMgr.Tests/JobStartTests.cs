/*
 * Logs in to the main form over a test database that holds a folder with one entry inside it, then
 * checks that the form is shown and that the folder and the entry both appear among the nodes of
 * tvIDData.
 */
using System.Linq;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using Xunit;

namespace IDListMgr.Tests
{
    // ジョブ 1〜7：起動とデータベース
    public class JobStartTests
    {
        [Fact]
        public void Job01_04_StartAndLogin_ShowsTheTreeOfTheDatabase()
        {
            using (TestDB DB = new TestDB())
            {
                CIDData Folder = DB.Add("仕事", true);
                DB.Add("メール", false, Folder);
                CFrmMain frmMain = UI.LoginMain(DB);
                try
                {
                    Assert.True(frmMain.Visible);
                    TreeView tvIDData = UI.Get<TreeView>(frmMain, "tvIDData");
                    Assert.Contains("仕事", UI.Nodes(tvIDData.Nodes).Select(n => n.Text));
                    Assert.Contains("メール", UI.Nodes(tvIDData.Nodes).Select(n => n.Text));
                }
                finally
                {
                    // Disposed in finally, so a failed assertion still closes the form before the
                    // test database is disposed.
                    frmMain.Dispose();
                }
            }
        }
    }
}

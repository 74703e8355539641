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
                    Assert.Contains("仕事", Flatten(tvIDData.Nodes));
                    Assert.Contains("メール", Flatten(tvIDData.Nodes));
                }
                finally
                {
                    frmMain.Dispose();
                }
            }
        }

        private static string[] Flatten(TreeNodeCollection Nodes)
        {
            return Nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Flatten(n.Nodes))).ToArray();
        }
    }
}

/*
 * Fills an about box with the product name, assembly version and the database path, taken from the
 * open data manager or, before login, from the registry.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public partial class CFrmAboutMe : Form
    {
        private CAppDataAll m_AppDataAll;

        public CFrmAboutMe(CAppDataAll AppDataAll)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
        }

        private void CFrmAboutMe_Load(object sender, EventArgs e)
        {
            lblName.Text = Application.ProductName;
            lblVer.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // 使用中のDB（ログイン前はレジストリで選択中のDB）
            string strDBPath;
            // Before login AppDataAll or its IDDataMgr can be null, so the path comes from the
            // same registry keys Login uses.
            if (m_AppDataAll != null && m_AppDataAll.GetIDDataMgr() != null)
            {
                strDBPath = m_AppDataAll.GetIDDataMgr().GetDBFullPath();
            }
            else
            {
                // Path.Combine returns the second part alone when it is rooted, so a full path
                // stored in DBFileName wins over pathdatadb.
                strDBPath = Path.Combine(CFuncGen.GetRegDataString("pathdatadb", ""), CFuncGen.GetRegDataString("DBFileName", ""));
            }
            txtDBPath.Text = strDBPath;
        }
    }
}

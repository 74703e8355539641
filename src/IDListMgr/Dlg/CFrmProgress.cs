/*
 * Runs one long task on a BackgroundWorker while showing a message: login, one of three XML
 * imports, or the XML export. The constructor used sets m_iType, which DoWork switches on. Work
 * starts when the form is shown. The completed handler stores a success flag, shows any error, and
 * closes the form. The caller reads GetResult after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using IDListMgr.Properties;

namespace IDListMgr
{
    /// <summary>
    /// 処理中表示（BackgroundWorkerで処理を実行し、終わったら閉じる）
    /// </summary>
    public partial class CFrmProgress : Form
    {
        // 処理の種類（XML_TYPE_*以外）
        private const int TYPE_LOGIN = 0;

        private CAppDataAll m_AppDataAll = null;
        private CIDDataMgr m_IDDataMgr = null;
        private string m_strPass = String.Empty;
        private string m_strPath = String.Empty;
        /// <summary>
        /// A value that matches no case in DoWork leaves e.Result null, which GetResult reports as
        /// false.
        /// </summary>
        private int m_iType = TYPE_LOGIN;
        private int m_iEncType = 0;
        private bool m_bResult = false;
        /// <summary>
        /// Set on the worker thread by Login and read on the UI thread in the completed handler.
        /// </summary>
        private bool m_bPassWrong = false;

        /// <summary>
        /// ログイン（DB読み込み）
        /// </summary>
        public CFrmProgress(CAppDataAll AppDataAll, string strPass)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
            m_strPass = strPass;
            m_iType = TYPE_LOGIN;
            lblMsg.Text = Resources.Msg_Login_Doing;
        }

        /// <summary>
        /// XML読み込み（iType = CIDDataCore.XML_TYPE_*）
        /// </summary>
        public CFrmProgress(CIDDataMgr IDDataMgr, string strPath, int iType)
        {
            InitializeComponent();
            m_IDDataMgr = IDDataMgr;
            m_strPath = strPath;
            m_iType = iType;
            lblMsg.Text = Resources.Msg_Reading;
        }

        /// <summary>
        /// XML書き出し（iType = CIDDataCore.XML_TYPE_IDLISTMGR_WRITE）
        /// </summary>
        public CFrmProgress(CIDDataMgr IDDataMgr, string strPath, int iType, int iEncType)
        {
            InitializeComponent();
            m_IDDataMgr = IDDataMgr;
            m_strPath = strPath;
            m_iType = iType;
            m_iEncType = iEncType;
            lblMsg.Text = Resources.Msg_Writing;
        }

        /// <summary>
        /// 処理が成功したかどうか
        /// </summary>
        public bool GetResult()
        {
            return m_bResult;
        }

        // 表示されてから処理開始（ハンドル作成後）
        private void CFrmProgress_Shown(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already busy.
            bgWorker.RunWorkerAsync();
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // TYPE_LOGIN is 0, so this switch compiles only if no XML_TYPE_* constant is also 0.
            switch (m_iType)
            {
                case TYPE_LOGIN:
                    e.Result = Login();
                    break;
                case CIDDataCore.XML_TYPE_IDListMgr:
                    e.Result = m_IDDataMgr.ReadXMLFromIDListMgr(m_strPath, bgWorker);
                    break;
                case CIDDataCore.XML_TYPE_IDManager:
                    e.Result = m_IDDataMgr.ReadXMLFromIDManager(m_strPath, bgWorker);
                    break;
                case CIDDataCore.XML_TYPE_KPassV1:
                    e.Result = m_IDDataMgr.ReadXMLFromKeePassV1(m_strPath, bgWorker);
                    break;
                case CIDDataCore.XML_TYPE_IDLISTMGR_WRITE:
                    e.Result = m_IDDataMgr.ExpXMLForIDListMgr(m_strPath, m_iEncType, bgWorker);
                    break;
            }
        }

        // レジストリのDBをパスワードで開く
        private bool Login()
        {
            // Same registry keys CFrmAboutMe uses to show the path before login.
            string strDBPath = CFuncGen.GetRegDataString("pathdatadb", "");
            string strDBFile = CFuncGen.GetRegDataString("DBFileName", "");
            // DBFileNameはファイル名かフルパス
            string strFullPath = Path.Combine(strDBPath, strDBFile);

            // A wrong password returns before any manager is touched.
            if (!CIDDataCore.isPassValid(strFullPath, m_strPass))
            {
                m_bPassWrong = true;
                return false;
            }

            // 前のDBの画像・ファイル情報を捨てる
            m_AppDataAll.GetPicMgr().GetPicDataList().Clear();
            m_AppDataAll.GetFileMgr().GetFileDataList().Clear();

            // The combined path is split again, so a full path stored in DBFileName still gives a
            // proper directory and file name.
            CIDDataMgr IDDataMgr = new CIDDataMgr(m_AppDataAll, Path.GetDirectoryName(strFullPath), Path.GetFileName(strFullPath));
            IDDataMgr.setPass(m_strPass);
            // On failure the new manager is dropped and the earlier IDDataMgr stays set, though
            // the picture and file lists are already cleared.
            if (!IDDataMgr.ReadData(strFullPath))
            {
                return false;
            }
            m_AppDataAll.SetIDDataMgr(IDDataMgr);
            return true;
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error; reading e.Result then would
            // throw, so it is read only in the else branch.
            if (e.Error != null)
            {
                CFuncGen.d("CFrmProgress", e.Error.ToString());
                MessageBox.Show(e.Error.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bResult = false;
            }
            else
            {
                // Any result that is not a bool, such as null, counts as failure.
                m_bResult = (e.Result is bool) && (bool)e.Result;
            }
            // Shown in addition to the false result when Login rejected the password.
            if (m_bPassWrong)
            {
                MessageBox.Show(Resources.Msg_Error_Pass_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The worker is no longer busy when this handler runs, so FormClosing allows this
            // Close.
            Close();
        }

        // 処理中は閉じない
        private void CFrmProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing by the user while the task runs.
            e.Cancel = bgWorker.IsBusy;
        }
    }
}

/*
 * Dialog that creates a new, password-protected database file and reports its name to the caller.
 * The constructor reads the database folder from the user's registry, and Load fills in a default
 * file name. The two text boxes' TextChanged handlers enable Create only when both the file name
 * and the password are non-empty. Create builds a fresh CAppDataAll with picture, file, template
 * and favorite managers, then saves an empty database through CIDDataMgr. The m_bOK flag is shared
 * by every handler and decides in FormClosing whether the dialog may close.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    public partial class CFrmDBNew : Form
    {
        #region メンバー

        /// <summary>
        /// Gate read by FormClosing: while it is false, any close that is not UserClosing is
        /// cancelled. It is set false by validation failures, an existing target file or an
        /// exception, and true by CheckOK success, Cancel or both fields being filled.
        /// </summary>
        private bool m_bOK = false;
        /// <summary>
        /// Folder for new databases, from the registry value pathdatadb. If the key or value is
        /// missing it stays empty, and Path.Combine then returns only the file name.
        /// </summary>
        private string m_strDBDir = String.Empty;
        /// <summary>
        /// Set only after a successful save, including the .d3b extension, so GetDBFileName returns
        /// empty after a cancel or a failure.
        /// </summary>
        private string m_strDBFileName = String.Empty;
        private CAppDataAll m_AppDataAll;

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFrmDBNew(CAppDataAll AppDataAll)
        {
           InitializeComponent();
           m_AppDataAll = AppDataAll;
           RegistryKey cu = Registry.CurrentUser;
           RegistryKey rk = cu.OpenSubKey("Software\\lanvero\\IDListMgr");
           if (rk != null)
           {
              m_strDBDir = (String)rk.GetValue("pathdatadb", String.Empty);
              rk.Close();
           }
           cu.Close();

           // The designer sets Checked before attaching CheckedChanged, so the initial masking
           // must be applied here.
           SetPassHide();
        }
    
        /// <summary>
        /// 「新規作成」ボタンのClickイベント処理
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {

           // CheckOK shows its own warning and leaves the dialog open when a field is empty.
           if (CheckOK())
           {
              try
              {
                 string strNewName;
                 // ファイル名設定
                 strNewName = txtFileName.Text;
                 // For example, "mydata" becomes "mydata.d3b", while "mydata.d3b" is kept as it
                 // is.
                 if (strNewName.EndsWith(".d3b") == false)
                 {
                    strNewName += ".d3b";
                 }

                 string strPath;
                 strPath = Path.Combine(m_strDBDir, strNewName);
                 // 同名のファイルがあったら作成しない
                 if (File.Exists(strPath))
                 {
                    // Refusing here keeps an existing database from being overwritten, and no
                    // DialogResult is set, so the dialog stays open for another name.
                    MessageBox.Show(Properties.Resources.Msg_Error_File_Exists, Properties.Resources.Title_Error + "[CreateFileExists]",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_bOK = false;
                    return;
                 }

                 // 初期化
                 CFuncGen.InitReg(false);
                 // Replaces the instance passed to the constructor, so the new database is built
                 // on managers created here and not on the caller's current data.
                 m_AppDataAll = new CAppDataAll();
                 CIDDataCore.GetDefaultMntPath();
                 CPicMgr PicMgr = new CPicMgr();
                 m_AppDataAll.SetPicMgr(PicMgr);
                 CFileMgr FileMgr = new CFileMgr();
                 m_AppDataAll.SetFileMgr(FileMgr);

                 // テンプレートの保存先
                 String sTmplDir = CFuncGen.GetRegDataString("TmplDir", "");
                 String sTmplFileName = CFuncGen.GetRegDataString("TmplFileName", "");

                 // Template location comes from the TmplDir and TmplFileName registry values, with
                 // empty defaults.
                 CTmplMgr TmplMgr = new CTmplMgr(sTmplDir,
                    sTmplFileName);
                 m_AppDataAll.SetTmplMgr(TmplMgr);

                 // New Favorite
                 CMgrFavorite MgrFavorite = new CMgrFavorite();
                 m_AppDataAll.SetMgrFavorite(MgrFavorite);

                 CIDDataMgr IDDataMgr = new CIDDataMgr(
                    m_AppDataAll, m_strDBDir, strNewName);
                 // The password must be set before SaveData so the file is written with it.
                 IDDataMgr.setPass(txtPassNew.Text);
                 IDDataMgr.SaveData();
                 m_strDBFileName = strNewName;
                 // Setting DialogResult closes the modal dialog, and m_bOK is already true from
                 // CheckOK, so FormClosing lets it close.
                 DialogResult = DialogResult.OK;

              }
              catch (Exception ex)
              {
                 MessageBox.Show(ex.Message, Properties.Resources.Title_Error + "[Create]",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                 // Any failure while initialising or saving keeps the dialog open and leaves
                 // m_strDBFileName unchanged.
                 m_bOK = false;
              }
           }
        }

        /// <summary>
        /// 生成したデータベースファイル名を返す
        /// </summary>
        /// <returns>データベースファイル名</returns>
        public string GetDBFileName()
        {
           return m_strDBFileName;
        }

        /// <summary>
        /// 「キャンセル」ボタンClickイベント処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
           // btnCancel carries DialogResult.Cancel, and this flag lets the resulting close pass
           // FormClosing.
           m_bOK = true;
        }

        /// <summary>
        /// パスワード表示状態の切り替え
        /// </summary>
        private void chkPassHide_CheckedChanged(object sender, EventArgs e)
        {
           SetPassHide();
        }


        #endregion

        #region 外部関数

        /// ************************************************
        /// <summary>
        /// パスワード非表示切替
        /// </summary>
        /// <remarks>
        /// 新規作成
        /// </remarks>
        /// ************************************************
        private void SetPassHide()
        {
           if (chkPassHide.Checked)
           {
              txtPassNew.PasswordChar = '*';
           }
           else
           {
              // A PasswordChar of '\0' shows the text in plain form.
              txtPassNew.PasswordChar = '\0';
           }
        }

        /// ************************************************
        /// <summary>
        /// チェックエラーあり
        /// </summary>
        /// <returns>チェック結果エラーの場合 false</returns>
        /// <remarks>
        /// 新規作成
        /// </remarks>
        /// ************************************************
        private bool CheckOK()
        {
           // FileName 未入力チェック
           if (txtFileName.Text.Length < 1)
           {
              // Both checks show a message and return false, so the first empty field found is the
              // only one reported.
              MessageBox.Show(Properties.Resources.Msg_Error_DB_New_FileName_None, Properties.Resources.Title_Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
              m_bOK = false;
              return false;
           }
           // パスワード未入力チェック
           if (txtPassNew.Text.Length < 1)
           {
              MessageBox.Show(Properties.Resources.Msg_Error_DB_New_Pass_None, Properties.Resources.Title_Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
              m_bOK = false;
              return false;
           }

           m_bOK = true;
           return true;
        }

        /// ************************************************
        /// <summary>
        /// ファイル名変更処理
        /// </summary>
        /// <remarks>
        /// 新規作成
        /// </remarks>
        /// ************************************************
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
           // Keeps Create disabled while either field is empty. This also runs when Load sets the
           // default name, and with the password still empty, Create starts disabled.
           if (txtFileName.Text.Length > 0 && txtPassNew.Text.Length > 0)
           {
              m_bOK = true;
              btnCreate.Enabled = true;
           }
           else
           {
              m_bOK = false;
              btnCreate.Enabled = false;
           }
        }

        /// ************************************************
        /// <summary>
        /// このフォームを閉じる直前のメッセージ
        /// </summary>
        /// <remarks>
        /// 新規作成
        /// </remarks>
        /// ************************************************
        private void CFrmDBNew_FormClosing(object sender, FormClosingEventArgs e)
        {
           // Closes the user starts, such as the title bar close button, are always allowed.
           if (sender.GetType() == typeof(CFrmDBNew))
           {
              if (e.CloseReason == CloseReason.UserClosing)
              {
                 m_bOK = true;
              }
           }

           // m_bOKがfalseだったら、
           // このフォームを閉じないようにキャンセルする
           // 逆にtrueだったら、処理しない        
           e.Cancel = (m_bOK == false);
        }

        /// ************************************************
        /// <summary>
        /// フォームロード
        /// </summary>
        /// <remarks>
        /// 新規作成
        /// </remarks>
        /// ************************************************
        private void CFrmDBNew_Load(object sender, EventArgs e)
        {
           // Default name is derived from the pathdatadb registry value, and the title from
           // CFuncGen.GetFileTitle fills the file name box.
           String strDefNewFileName = CIDDataCore.GetDefaultSaveFileName(CFuncGen.GetRegDataString("pathdatadb", ""));
           txtFileName.Text = CFuncGen.GetFileTitle(strDefNewFileName);
        }

        ///************************************************
        /// <summary>
        /// パスワード自動生成ボタンクリック処理
        /// </summary>
        /// ************************************************
        private void btnPassGen_Click(object sender, EventArgs e)
        {
           CFrmPassGen frmPassGen = new CFrmPassGen();
           if (frmPassGen.ShowDialog() == DialogResult.OK)
           {
              txtPassNew.Text = frmPassGen.GetPass();
              // Setting the text already updates the Create button through TextChanged. CheckOK
              // additionally warns if the file name is still empty.
              CheckOK();
           }
           // A form shown with ShowDialog is not disposed when it closes, so it is disposed
           // explicitly.
           frmPassGen.Dispose();
        }
        #endregion

        /// ************************************************
        /// <summary>
        /// ユーザーパスワードテキスト変更イベント
        /// </summary>
        /// ************************************************
        private void txtPassNew_TextChanged(object sender, EventArgs e)
        {
           // Mirrors the file name handler so the button state follows whichever field changes
           // last.
           if (txtPassNew.Text.Length > 0 && txtFileName.Text.Length > 0)
           {
              m_bOK = true;
              btnCreate.Enabled = true;
           }
           else
           {
              m_bOK = false;
              btnCreate.Enabled = false;
           }
        }

    }
}

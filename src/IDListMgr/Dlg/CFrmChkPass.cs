/*
 * Asks for a password and stores it in m_strPass when OK is clicked; the caller checks it.
 */
using System;
using System.Windows.Forms;

namespace IDListMgr
{
    /// <summary>
    /// パスワード確認（入力されたパスワードは呼び出し元で確認）
    /// </summary>
    public partial class CFrmChkPass : Form
    {
        public string m_strPass = String.Empty;

        public CFrmChkPass()
        {
            InitializeComponent();
        }

        private void txtPass_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled only for non-empty input, so m_strPass is never empty after OK.
            btnOK.Enabled = txtPass.Text.Length > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_strPass = txtPass.Text;
        }
    }
}

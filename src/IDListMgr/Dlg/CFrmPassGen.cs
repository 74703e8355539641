/*
 * Generates a password from a length and the checked character classes, with the last settings
 * read from the registry. A password is made on load and on each Generate click. In show-only mode
 * OK becomes a Copy button that puts the password on the clipboard and leaves the dialog open.
 * Otherwise the caller reads the result through GetPass.
 */
using System;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// パスワード自動生成
    /// </summary>
    public partial class CFrmPassGen : Form
    {
        // true:メニューからの単独表示（表示とコピーのみ）
        private bool m_bShowOnly = false;

        /// <summary>
        /// The parameterless form is the normal mode, where OK closes and returns the password.
        /// </summary>
        public CFrmPassGen() : this(false)
        {
        }

        public CFrmPassGen(bool bShowOnly)
        {
            InitializeComponent();
            m_bShowOnly = bShowOnly;

            // 前回の設定（CFuncGen.InitRegの初期値）
            numLen.Value = CFuncGen.GetRegDataInt("passgenlen", 8);
            chkNum.Checked = CFuncGen.GetRegDataBool("passgenalpnum", true);
            chkLow.Checked = CFuncGen.GetRegDataBool("passgenalplow", true);
            chkUp.Checked = CFuncGen.GetRegDataBool("passgenalpup", false);
            chkMark.Checked = CFuncGen.GetRegDataBool("passgenalpmark", false);

            if (m_bShowOnly)
            {
                btnOK.Text = "コピー";
                // None makes Copy leave the dialog open.
                btnOK.DialogResult = DialogResult.None;
                btnCancel.Text = "閉じる";
            }
        }

        /// <summary>
        /// 生成したパスワード
        /// </summary>
        public string GetPass()
        {
            return txtPass.Text;
        }

        private void CFrmPassGen_Load(object sender, EventArgs e)
        {
            GenPass();
        }

        // 文字種の指定でパスワードを生成
        private void GenPass()
        {
            // With no usable characters the text is cleared, which disables OK through
            // txtPass_TextChanged.
            if (CMyCrypt.GetPassBaseStr(chkNum.Checked, chkLow.Checked, chkUp.Checked, chkMark.Checked).Length == 0)
            {
                txtPass.Text = "";
                return;
            }
            // One bit per class: numbers 1, lower 2, upper 4, symbols 8; numbers plus lowercase
            // gives 3.
            int iGenType = 0;
            if (chkNum.Checked)
            {
                iGenType |= 0x01;
            }
            if (chkLow.Checked)
            {
                iGenType |= 0x02;
            }
            if (chkUp.Checked)
            {
                iGenType |= 0x04;
            }
            if (chkMark.Checked)
            {
                iGenType |= 0x08;
            }
            txtPass.Text = CMyCrypt.GeneratePassword((int)numLen.Value, iGenType, "");
        }

        private void btnGen_Click(object sender, EventArgs e)
        {
            GenPass();
        }

        // 文字種が一つもなければ生成不可
        private void chkType_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Generate button is disabled here; GenPass checks the character set again on
            // its own.
            btnGen.Enabled = chkNum.Checked || chkLow.Checked || chkUp.Checked || chkMark.Checked;
        }

        private void txtPass_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtPass.Text.Length > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_bShowOnly)
            {
                // Clipboard.SetText throws on an empty string; OK is enabled only when the text is
                // non-empty.
                Clipboard.SetText(txtPass.Text);
            }
        }
    }
}

/*
 * Changes the database password. It checks the old password against the manager's current one and
 * checks that both new entries agree. It then stores the new password and calls
 * ChangePasswordWriteData with the old one. If writing throws, it restores the old password and
 * reports the error.
 */
using System;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using IDListMgr.Properties;

namespace IDListMgr
{
    /// <summary>
    /// データベースのパスワード変更
    /// </summary>
    public partial class CFrmPassChange : Form
    {
        private CIDDataMgr m_IDDataMgr;

        public CFrmPassChange(CIDDataMgr IDDataMgr)
        {
            InitializeComponent();
            m_IDDataMgr = IDDataMgr;
        }

        private void txtPass_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtPassOld.Text.Length > 0 && txtPassNew.Text.Length > 0 && txtPassNew2.Text.Length > 0;
        }

        // 変更して新しいパスワードで書き込む
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Kept here so it can be passed to the write call and restored on failure.
            string strPassOld = m_IDDataMgr.getPass();
            // String.CompareTo compares under the current culture; 0 means equal.
            if (txtPassOld.Text.CompareTo(strPassOld) != 0)
            {
                MessageBox.Show(Resources.Msg_Error_Pass_Wrong_Now, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtPassNew.Text.CompareTo(txtPassNew2.Text) != 0)
            {
                MessageBox.Show("新しいパスワードが一致しません。", Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The new password must be set before ChangePasswordWriteData runs, which gets the old
            // one as its argument.
            m_IDDataMgr.setPass(txtPassNew.Text);
            try
            {
                m_IDDataMgr.ChangePasswordWriteData(strPassOld);
                // Set only after the write returns, so a failed write leaves the dialog open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // 失敗したら元に戻す
                m_IDDataMgr.setPass(strPassOld);
                CFuncGen.d("ChangePasswordWriteData", ex.ToString());
                MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

/*
 * A dialog that edits a parent ID and an ID as text. OK accepts the input only when both values
 * parse as long integers. It then stores them in the public fields, which the caller reads after
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using IDListMgr.Properties;

namespace IDListMgr
{
    /// <summary>
    /// 親ID・IDの変更
    /// </summary>
    public partial class frmChangeID : Form
    {
        /// <summary>
        /// These fields hold the values passed in until OK is accepted, so after Cancel they are
        /// unchanged.
        /// </summary>
        public string m_strParentID;
        public string m_strID;

        public frmChangeID(string strParentID, string strID)
        {
            InitializeComponent();
            m_strParentID = strParentID;
            m_strID = strID;
            txtParentID.Text = strParentID;
            txtID.Text = strID;
        }

        // 数値でなければ受け付けない
        private void btnOK_Click(object sender, EventArgs e)
        {
            long lTmp;
            // For example, "12" and "abc" are refused. The parsed number is thrown away, and only
            // the text is kept.
            if (!long.TryParse(txtParentID.Text, out lTmp) || !long.TryParse(txtID.Text, out lTmp))
            {
                // The OK button has no preset DialogResult, so after this message the dialog stays
                // open for correction.
                MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            m_strParentID = txtParentID.Text;
            m_strID = txtID.Text;
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Runs the startup sign-in dialog. It shows the data file recorded in the current user's registry
 * when that file exists and passes CMyCrypt.isDBFileValid, lets the user pick another file through
 * CFrmDBSelect, and passes the typed password to CFrmProgress. The dialog closes with
 * DialogResult.OK once CFrmProgress reports success. The registry values pathdatadb and DBFileName
 * are the state shared with the selection dialog, and they are read again after it returns OK.
 * FormClosing cancels every close until m_bOK has been set by a successful login, the exit button
 * or a close started by the user.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace IDListMgr
{
    public partial class CFrmLogin : Form
    {
        /// <summary>
        /// Gate read by CFrmLogin_FormClosing: while it is false, any close is cancelled.
        /// </summary>
        private bool m_bOK = false;
        private string m_strPass = String.Empty;
        /// <summary>
        /// True when the dialog is opened to switch the data file; the exit button then only
        /// cancels this dialog instead of ending the application.
        /// </summary>
        private bool m_bDBChange = false;

        private ClsGen.CAppDataAll m_AppDataAll;
        private ClsGen.CIDDataMgr m_IDDataMgrNew = null;

        public CFrmLogin(ClsGen.CAppDataAll AppDataAll )
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
        }

        /// <summary>
        /// In this variant the exit button becomes a Cancel button with its caption from resources,
        /// and btnAppEnd_Click skips Application.Exit.
        /// </summary>
        public CFrmLogin(ClsGen.CAppDataAll AppDataAll, bool bDBChange)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
            m_bDBChange = bDBChange;
            if (bDBChange)
            {
                btnAppEnd.DialogResult = DialogResult.Cancel;
                btnAppEnd.Text = IDListMgr.Properties.Resources.Title_Cancel;
            }
        }

        private void CFrmLogin_Load(object sender, EventArgs e)
        {
            // Applies the initial check state of chkPassHide, which is checked in the designer, so
            // the password starts masked.
            SetPassHide();

            RegistryKey OSKeyUser = Registry.CurrentUser;
            // The key is opened writable because an invalid entry is cleared below; it is null
            // when the key does not exist, and then the path box keeps its designer text.
            RegistryKey MyKeyRead = OSKeyUser.OpenSubKey("Software\\lanvero\\IDListMgr", true);

            if (MyKeyRead != null)
            {
                string strPathData = (string)MyKeyRead.GetValue("pathdatadb", string.Empty);
                string strFileData = (string)MyKeyRead.GetValue("DBFileName", string.Empty);

                // Both values must be non-empty; otherwise nothing is shown and the stored entry
                // is left as it is.
                if (strPathData.Length > 0 && strFileData.Length > 0)
                {
                    // A backslash means DBFileName holds a full path, so it is checked as is and
                    // shown as title, colon, directory; otherwise it is a bare name inside the
                    // pathdatadb folder.
                    if (strFileData.IndexOf("\\") != -1)
                    {
                        if (System.IO.File.Exists(strFileData) && ClsGen.CMyCrypt.isDBFileValid(strFileData))
                        {
                            string strPath = System.IO.Path.GetDirectoryName(strFileData);
                            txtDBPath.Text = CFuncGen.GetFileTitle(strFileData, "d3b") + ":" + strPath;
                            txtPass.Enabled = true;
                        }
                        else
                        {
                            txtDBPath.Text = IDListMgr.Properties.Resources.Msg_DB_File_Need_Select;
                            // Clearing DBFileName makes the next start ask for a file again
                            // instead of retrying a missing or invalid one.
                            MyKeyRead.SetValue("DBFileName", string.Empty);
                        }
                    }
                    else
                    {
                        // Example: pathdatadb C:\Data and DBFileName list.d3b give
                        // C:\Data\list.d3b.
                        string strFullDBPath = System.IO.Path.Combine(strPathData, strFileData);
                        if (System.IO.File.Exists(strFullDBPath) && ClsGen.CMyCrypt.isDBFileValid(strFullDBPath))
                        {
                            txtDBPath.Text = CFuncGen.GetFileTitle(strFileData, "d3b");
                            txtPass.Enabled = true;
                        }
                        else
                        {
                            txtDBPath.Text = IDListMgr.Properties.Resources.Msg_DB_File_Need_Select;
                            MyKeyRead.SetValue("DBFileName", string.Empty);
                        }
                    }
                }
                MyKeyRead.Close();
            }
            OSKeyUser.Close();
        }

        private void btnDBSelect_Click(object sender, EventArgs e)
        {
            string strPath = string.Empty;
            string strFile = string.Empty;

            // Clearing the password first disables OK through txtPass_TextChanged, so a password
            // typed for the previous file is not sent for a new one.
            txtPass.Text = "";
            CFrmDBSelect frmDBSelect = new CFrmDBSelect( m_AppDataAll );
            if (frmDBSelect.ShowDialog() == DialogResult.OK)
            {
                RegistryKey OSKeyUser = Registry.CurrentUser;
                // Opened read-only because the new choice is only displayed here; the values are
                // whatever the registry holds after the selection dialog closed with OK.
                RegistryKey MyKeyRead = OSKeyUser.OpenSubKey("Software\\lanvero\\IDListMgr");

                if (MyKeyRead != null)
                {
                    strPath = (string)MyKeyRead.GetValue("pathdatadb", string.Empty);
                    strFile = (string)MyKeyRead.GetValue("DBFileName", "");

                    if (strFile.Length > 0)
                    {
                        if (strFile.IndexOf("\\") != -1)
                        {
                            string strPt = System.IO.Path.GetDirectoryName(strFile);
                            txtDBPath.Text = CFuncGen.GetFileTitle(strFile, "d3b") + ":" + strPt;
                        }
                        else
                        {
                            txtDBPath.Text = CFuncGen.GetFileTitle(strFile, "d3b");
                        }
                        txtPass.Enabled = true;
                    }
                    else
                    {
                        txtDBPath.Text = IDListMgr.Properties.Resources.Msg_DB_File_Need_Select;
                    }
                    MyKeyRead.Close();
                }
                OSKeyUser.Close();
            }
            else
            {
                // On cancel the previous entry is checked again: if the file under pathdatadb no
                // longer exists, the stored name is cleared and both password entry and OK are
                // disabled.
                strPath = CFuncGen.GetRegDataString("pathdatadb", "");
                strFile = CFuncGen.GetRegDataString("DBFileName", "");

                if (strPath.Length > 0)
                {
                    if (!System.IO.File.Exists(System.IO.Path.Combine(strPath, strFile)))
                    {
                        CFuncGen.WriteRegDataString("DBFileName", "");
                        txtDBPath.Text = IDListMgr.Properties.Resources.Msg_DB_File_Need_Select;
                        txtPass.Enabled = false;
                        btnOK.Enabled = false;
                    }
                }
            }
        }

        private void btnAppEnd_Click(object sender, EventArgs e)
        {
            // Set before the dialog closes so that CFrmLogin_FormClosing does not cancel the close
            // caused by the button's DialogResult.
            m_bOK = true;
            if (!m_bDBChange)
            {
                // Only in startup mode does this end the whole application; in switch mode the
                // Cancel DialogResult just closes the dialog.
                Application.Exit();
            }
        }

        private void chkPassHide_CheckedChanged(object sender, EventArgs e)
        {
            SetPassHide();
        }

        private void SetPassHide()
        {
            // '*' masks each character; '\0' turns masking off and shows the plain text.
            if (chkPassHide.Checked)
            {
                txtPass.PasswordChar = '*';
            }
            else
            {
                txtPass.PasswordChar = '\0';
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_strPass = txtPass.Text;
            CFrmProgress dlg = new CFrmProgress(m_AppDataAll, m_strPass);
            // The login form is disabled while CFrmProgress runs modally, so nothing here can be
            // clicked during the check; it is enabled again whatever the result.
            this.Enabled = false;
            dlg.ShowDialog();
            m_bOK = dlg.GetResult();
            this.Enabled = true;
            // A failed check clears the password, which disables OK again; success sets
            // DialogResult.OK, which closes the modal form, and m_bOK lets FormClosing allow the
            // close.
            if (!m_bOK)
            {
                txtPass.Text = "";
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void CFrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close started by the user on this form is always let through by setting m_bOK.
            if (sender.GetType() == typeof(CFrmLogin) && e.CloseReason == CloseReason.UserClosing)
            {
                m_bOK = true;
            }
            e.Cancel = !m_bOK;
        }

        private void txtPass_TextChanged(object sender, EventArgs e)
        {
            // Example: with the text abc and the path box showing a file title, OK is enabled; an
            // empty password or the need-select message disables it.
            if (txtPass.Text.Length > 0 && txtDBPath.Text.CompareTo(IDListMgr.Properties.Resources.Msg_DB_File_Need_Select) != 0)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        public ClsGen.CIDDataMgr GetIDDataMgrNew()
        {
            return m_IDDataMgrNew;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            CFuncGen.OpenUrl(IDListMgr.Properties.Resources.Help_Url);
        }

        private void btnVer_Click(object sender, EventArgs e)
        {
            CFrmAboutMe frmAbout = new CFrmAboutMe(m_AppDataAll);
            frmAbout.ShowDialog();
        }


    }
}

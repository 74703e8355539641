/*
 * Event handlers for the controls on each item row of the main form's item panel: password edits,
 * history and generation, the item tools menu, row deletion, and picture and file attachments that
 * are either linked by path or embedded in the data store. A row's controls share a trailing "-N"
 * name suffix. Handlers strip their own prefix to get N, find the row's parent panel
 * ("panelText-N", "panelPic-N" or "panelFile-N") in panelIDItem, and take its children by fixed
 * index, so the order in which a row's controls are built must not change. m_strPassword_Prev
 * keeps the password from before an edit, so history is added only when the text changes.
 * ctmnuIDItemTools.Tag carries the button that opened the menu to the menu handlers. Embedding
 * goes through m_PicMgr or m_FileMgr records whose state values (PLAN_INCLUDE, EXCLUDED and so on)
 * record what a save must do. Most handlers then set m_bChange and call SaveData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using IDListMgr.ExtCtrl;

namespace IDListMgr
{
    public partial class CFrmMain : Form
    {
        /// <summary>
        /// Runs when a password field loses focus and records the password box's current text in
        /// the item's history when it differs from the value captured by TxtData_Enter_Password.
        /// The comparison reads the row panel's password box rather than the sender, so the row is
        /// located through the sender's name suffix.
        /// </summary>
        private void TxtData_Leave_Password(object sender, EventArgs e)
        {
            TextBox txtData = (TextBox)sender;
            CIDItem idItem = (CIDItem)txtData.Tag;

            // For example, "txtData-3" gives "3", which locates "panelText-3". If no such panel
            // exists, nothing is recorded.
            string strNo = txtData.Name.Replace("txtData-", "");
            Control[] ctrls = this.panelIDItem.Controls.Find("panelText-" + strNo, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                Panel panelText_parent = (Panel)ctrls[0];
                // Child index 6 of a text row panel is the password box; the same index is used by
                // the other password handlers below.
                TextBox txtPass = (TextBox)panelText_parent.Controls[6];

                // When the captured value is empty, the current text is recorded whatever it is.
                // Otherwise, "abc" captured on enter and "abc" on leave adds nothing, while "abd"
                // is added.
                if (m_strPassword_Prev == "" || m_strPassword_Prev.CompareTo(txtPass.Text) != 0)
                {
                    idItem.addDataPass(txtPass.Text);
                    // Clearing the captured value after recording keeps a later comparison from
                    // reusing a stale password.
                    m_strPassword_Prev = "";
                }
            }
        }
        /// <summary>
        /// Captures the text as it was on entering, so the Leave handler can tell whether it was
        /// edited.
        /// </summary>
        private void TxtData_Enter_Password(object sender, EventArgs e)
        {
            TextBox txtData = (TextBox)sender;

            m_strPassword_Prev = txtData.Text;
        }

        /// <summary>
        /// Opens the item tools menu just under the clicked button, opening toward the upper left.
        /// The password history entry and its separator are shown only for password items.
        /// </summary>
        private void btnShowIDItemTools_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            if (((CIDItem)button.Tag).getItemType() == CIDItem.ITEM_TYPE_PASSWORD)
            {
                this.ctmnuIDItemTools.Items["mnuPassHistory"].Visible = true;
                this.ctmnuIDItemTools.Items["toolStripSep_Pass"].Visible = true;
            }
            else
            {
                this.ctmnuIDItemTools.Items["mnuPassHistory"].Visible = false;
                this.ctmnuIDItemTools.Items["toolStripSep_Pass"].Visible = false;
            }

            // The menu handlers read the button back from this Tag; the button's Tag holds the
            // row's CIDItem and its name holds the row suffix.
            this.ctmnuIDItemTools.Tag = button;
            this.ctmnuIDItemTools.Show(button, new Point(0, button.Height), ToolStripDropDownDirection.AboveLeft);
        }
        /// <summary>
        /// Lets the user change the control type of the menu's item. On OK it rebuilds the whole
        /// item view from the selected data.
        /// </summary>
        private void mnuCtrlTypeChange_Click(object sender, EventArgs e)
        {
            Button button = (Button)this.ctmnuIDItemTools.Tag;
            CIDItem saveIDItem = (CIDItem)button.Tag;

            // On-screen edits are written back first, so the copy below and the rebuilt view do
            // not lose typed values.
            SaveDataToCIDItems(this.panelIDItem.Controls);
            // The item is looked up by ID in the selected data and given the button's item's data
            // via setCopyData, and it is this looked-up item that the dialog edits.
            CIDItem idItem = m_IDDataSelected.GetIDItem(saveIDItem.getID());
            idItem.setCopyData(saveIDItem);

            CFrmCtrlChange frmCtrlChange = new CFrmCtrlChange(m_AppDataAll, idItem);
            if (frmCtrlChange.ShowDialog() == DialogResult.OK)
            {
                // m_lstDataItemTemp is refilled from the selected data, so it holds the same items
                // the rebuilt view shows.
                m_lstDataItemTemp.Clear();
                m_lstDataItemTemp.AddRange(m_IDDataSelected.GetIDItemList());

                SetIDItemToItemView(m_IDDataSelected);
                m_bChange = true;
            }
        }
        /// <summary>
        /// Shows the password history of the menu's item. On OK it puts the chosen earlier password
        /// into the row's password box and records it in the history only when it differs from the
        /// text before.
        /// </summary>
        private void mnuPassHistory_Click(object sender, EventArgs e)
        {
            TextBox txtPass = null;
            Button button = (Button)this.ctmnuIDItemTools.Tag;
            string strNo2 = button.Name.Replace("btnShowIDItemTools-", "");
            Control[] ctrls = this.panelIDItem.Controls.Find("panelText-" + strNo2, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                Panel panelText_parent = (Panel)ctrls[0];
                txtPass = (TextBox)panelText_parent.Controls[6];
                // The text from before the change is captured here because the dialog may return
                // the same password that is already shown.
                m_strPassword_Prev = txtPass.Text;
            }

            CIDItem idItem = (CIDItem)button.Tag;
            CFrmPassHistory frmPassHistory = new CFrmPassHistory(idItem);
            if (frmPassHistory.ShowDialog() == DialogResult.OK)
            {
                if (txtPass != null)
                {
                    // 選んだ以前のパスワードで今のパスワードを変える
                    txtPass.Text = frmPassHistory.GetReSetPassword();
                    if (m_strPassword_Prev.CompareTo(txtPass.Text) != 0)
                    {
                        idItem.addDataPass(txtPass.Text);
                    }
                }

                // The change is marked and saved on OK even when the row's password box was not
                // found and nothing was replaced.
                m_bChange = true;
                SaveData();
            }
        }

        /// <summary>
        /// Removes the menu's item from the working list, removes every control whose name ends in
        /// that row's suffix, and moves later rows up by the removed row's height.
        /// </summary>
        private void mnuIDItemDelete_Click(object sender, EventArgs e)
        {
            // Pending edits are saved to the items before any controls are removed, so values in
            // the other rows are kept.
            SaveDataToCIDItems(this.panelIDItem.Controls);

            Button button = (Button)this.ctmnuIDItemTools.Tag;
            CIDItem idItem = (CIDItem)button.Tag;

            this.m_lstDataItemTemp.Remove(idItem);
            
            // When the last item is gone, the "all delete" button on the info view user control is
            // enabled, if that control is found.
            if (this.m_lstDataItemTemp.Count < 1)
            {
                Button btnItmAllDel = (Button)GetContrlOnUserCtrl("CCtrlIDDataInfoView", "btnItemAllDel");
                if (btnItmAllDel != null)
                    btnItmAllDel.Enabled = true;
            }

            // y is the height to shift later controls up by, and prevNo is the number of the
            // deleted row once its first sized control has been seen (-1 before that).
            int y = 0;
            int prevNo = -1;
            string strNo2 = button.Name.Replace("btnShowIDItemTools-", "");
            for (int i = 0; i < this.panelIDItem.Controls.Count; i++)
            {
                Control ctrl1 = this.panelIDItem.Controls[i];
                string strNo1 = ctrl1.Name;

                // Names without a '-' are skipped. For other names, the text after the last '-'
                // must be a number, or Int32.Parse throws.
                int delimIdx = strNo1.LastIndexOf('-');
                if (delimIdx == -1)
                    continue;

                int strNo1No = Int32.Parse(strNo1.Substring(delimIdx + 1, strNo1.Length - (delimIdx + 1)));
                // The match includes the '-', so deleting row 3 matches "txtData-3" but not
                // "txtData-13".
                if (strNo1.EndsWith("-" + strNo2))
                {
                    // Only the first txtData, ctrl or panel control of the row adds its height.
                    // prevNo then equals the row number, so the row's other controls add nothing.
                    // iYDataCtrlPrev, the next free Y position, moves up by the same amount.
                    if (prevNo != strNo1No && (strNo1.StartsWith("txtData") || strNo1.StartsWith("ctrl") || strNo1.StartsWith("panel")))
                    {
                        prevNo = strNo1No;
                        y += ctrl1.Height;
                        this.m_CtrlCordinateMgr.iYDataCtrlPrev -= y;
                    }
                    // Removing shifts the following controls down one index, so i is stepped back
                    // to visit the control that now sits at i.
                    this.panelIDItem.Controls.RemoveByKey(ctrl1.Name);
                    i--;
                    continue;
                }
                // Controls of higher-numbered rows move up by y. A control visited before the
                // deleted row's sized control sees y = 0 and does not move, so this relies on the
                // collection listing the deleted row before later rows.
                if (strNo1No > prevNo)
                    ctrl1.Top -= y;
            }
            m_bChange = true;
            SaveData();
        }
        /// <summary>
        /// Opens the key list dialog on the item's own key manager. OK only marks the change;
        /// nothing is saved here, and the dialog is disposed either way.
        /// </summary>
        private void mnuOptionOtherKey_Click(object sender, EventArgs e)
        {
            Button button = (Button)this.ctmnuIDItemTools.Tag;
            CIDItem idItem = (CIDItem)button.Tag;

            CFrmSysKeyDataList frmSysKeyDataList = new CFrmSysKeyDataList(idItem.GetSysKeyMgr());
            if (frmSysKeyDataList.ShowDialog() == DialogResult.OK)
            {
                m_bChange = true;
            }
            frmSysKeyDataList.Dispose();
        }
        
        /// <summary>
        /// Selects the whole text of the field on Ctrl+A.
        /// </summary>
        private void txtData_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            if (e.KeyCode == Keys.A && e.Control == true)
            {
                txtBox.SelectAll();
            }
        }
        /// <summary>
        /// Fills the row's password box from the password generator dialog. The new password is
        /// recorded in the history under the same rule as the Leave handler.
        /// </summary>
        private void btnPassGen_Click(object sender, EventArgs e)
        {
            Button btnGenPass = (Button)sender;
            CIDItem idItem = (CIDItem)btnGenPass.Tag;
            TextBox txtPass = null;
            

            // The "btnPassGen-N" suffix locates "panelText-N". If that panel is missing, txtPass
            // stays null and the generated password is discarded.
            string strNo = btnGenPass.Name.Replace("btnPassGen-", "");
            Control[] ctrls = this.panelIDItem.Controls.Find("panelText-" + strNo, false);
            
            if (ctrls != null && ctrls.Length > 0)
            {
                Panel panelText_parent = (Panel)ctrls[0];
                txtPass = (TextBox)panelText_parent.Controls[6];
                // The text shown before generation is captured here, so a generated password equal
                // to the current one is not recorded twice.
                m_strPassword_Prev = txtPass.Text;
            }
            
            CFrmPassGen frmPassGen = new CFrmPassGen(false);
            if ((frmPassGen.ShowDialog() == DialogResult.OK) && (txtPass != null))
            {
                txtPass.Text = frmPassGen.GetPass();
                if (m_strPassword_Prev == "" || m_strPassword_Prev.CompareTo(txtPass.Text) != 0)
                {
                    idItem.addDataPass(txtPass.Text);
                    m_strPassword_Prev = "";
                }
            }
        }
        /// <summary>
        /// Picks an image for a picture item. If the item already has an embedded picture, the user
        /// first chooses whether to export it or drop it. The new image is then either embedded (a
        /// new picture record, shown by file name) or linked by its full path, depending on the
        /// item's include flag.
        /// </summary>
        private void btnPic_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            CIDItem idItem = (CIDItem)btn.Tag;
            this.openFDlg.CheckFileExists = true;
            
            // The filter's label comes from the resources; the pattern allows jpg, jpeg, png, bmp
            // and gif.
            this.openFDlg.Filter = Properties.Resources.Title_File_Pic + "|*.jpg;*.jpeg;*.png;*.bmp;*.gif";

            if (this.openFDlg.ShowDialog() == DialogResult.OK)
            {
                string strNo = btn.Name.Replace("btnPic-", "");
                Control[] ctrls = this.panelIDItem.Controls.Find("panelPic-" + strNo, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    // A picture row panel holds the picture box at child index 8, the include
                    // check box at 6 and the path text box at 5.
                    Panel panelPic_parent = (Panel)ctrls[0];
                    PictureBox picboxPic = (PictureBox)panelPic_parent.Controls[8];
                    CheckBox chkPicInclude = (CheckBox)panelPic_parent.Controls[6];
                    chkPicInclude.Enabled = true;
                    TextBox txtPicData = (TextBox)panelPic_parent.Controls[5];

                    long givenPicNo = idItem.getPicNo();
                    // A picture number other than PIC_NO_NONE means the item has an embedded
                    // picture.
                    if (givenPicNo != CPicData.PIC_NO_NONE)   // 以前に同梱した画像の情報があれば
                    {
                        CPicData picData = this.m_PicMgr.GetPictureData(givenPicNo);

                        CFrmConfirmPicProc frmConfirmPicProc = new CFrmConfirmPicProc();
                        DialogResult dr = frmConfirmPicProc.ShowDialog();
                        // Yes exports the embedded picture: it writes the stored bytes to a
                        // user-chosen file, then turns the item into a link to that file. If that
                        // save dialog is cancelled, nothing changes here and the new image is
                        // still applied below.
                        if (dr == DialogResult.Yes)
                        {
                            // The save dialog starts in the folder stored under "pathdatadb", or
                            // an empty path when none is stored.
                            string strLastPath = CFuncGen.GetRegDataString("pathdatadb", "");

                            this.saveFDlg.FileName = picData.GetFileName();
                            this.saveFDlg.InitialDirectory = strLastPath;
                            this.saveFDlg.OverwritePrompt = true;
                            this.saveFDlg.AddExtension = true;
                            this.saveFDlg.DefaultExt = Path.GetExtension(picData.GetFileName());
                            this.saveFDlg.Filter = saveFDlg.DefaultExt + "|*." + saveFDlg.DefaultExt;
                            if (this.saveFDlg.ShowDialog() == DialogResult.OK)
                            {
                                // The bytes are read by the item's current picture number, which
                                // must happen before SetPicNo clears it below.
                                byte[] rawData = CPicMgr.GetPicRawDataFromDB(this.m_IDDataMgr.GetDBFullPath(), this.m_IDDataMgr.getPass(), idItem.getPicNo());

                                FileStream fs = new FileStream(this.saveFDlg.FileName, FileMode.Create, FileAccess.Write);
                                fs.Write(rawData, 0, rawData.Length);
                                fs.Close();

                                picData.setPicState(CPicData.PIC_STATE_EXCLUDED);
                                picData.setPicInclude(false);
                                // The handler is detached while Checked is set, so
                                // chkPicInclude_CheckedChanged does not run and start its own
                                // export or embed. The same pattern is used for every programmatic
                                // check change in this file.
                                chkPicInclude.CheckedChanged -= new EventHandler(chkPicInclude_CheckedChanged);
                                chkPicInclude.Checked = false;
                                chkPicInclude.CheckedChanged += new EventHandler(chkPicInclude_CheckedChanged);
                                picData.SetFileName(this.saveFDlg.FileName);
                                idItem.SetPicInclude(false);
                                idItem.setData(this.saveFDlg.FileName);
                                idItem.SetPicNo(CPicData.PIC_NO_NONE);
                                picData.setPicInclude(false);
                                txtPicData.Text = this.saveFDlg.FileName;
                                picData.setPicState(CPicData.PIC_STATE_PLAN_EXCLUDE);
                                // The picture's state ends at PLAN_EXCLUDE before the record is
                                // handed to RemoveAtPic.
                                this.m_PicMgr.RemoveAtPic(picData);
                            }
                        }
                        else if (dr == DialogResult.OK)
                        {
                            chkPicInclude.CheckedChanged -= new EventHandler(chkPicInclude_CheckedChanged);
                            chkPicInclude.Checked = false;
                            chkPicInclude.CheckedChanged += new EventHandler(chkPicInclude_CheckedChanged);
                            idItem.SetPicInclude(false);
                            idItem.setData("");
                            idItem.SetPicNo(CPicData.PIC_NO_NONE);
                            picData.setPicInclude(false);
                            picData.setPicState(CPicData.PIC_STATE_NONE);
                            txtPicData.Text = "";
                            
                            this.m_PicMgr.RemoveAtPic(picData);
                        }
                        else
                        {
                            // Any other answer cancels the whole pick, leaving the item and its
                            // embedded picture unchanged.
                            return;
                        }
                    }

                    chkPicInclude.Enabled = true;
                    txtPicData.Enabled = true;

                    // After the Yes or OK branches above, the include flag has been cleared, so
                    // this embedding branch runs only for items that were flagged as included and
                    // had no picture number.
                    if (idItem.isPicInclude())
                    {
                        // A new picture record gets an ID from m_PicMgr. The item keeps only the
                        // file name (SafeFileName, without folders), and PLAN_INCLUDE marks the
                        // picture as waiting to be embedded.
                        CPicData picData = new CPicData();
                        this.m_PicMgr.AddPicID(picData);

                        idItem.SetPicNo(picData.getID());
                        txtPicData.Text = Properties.Resources.Msg_Pic_Included;
                        idItem.setData(this.openFDlg.SafeFileName);
                        picData.SetFileName(this.openFDlg.SafeFileName);
                        picboxPic.BackgroundImage = CPicData.GetImageFromPath(picData.GetFileName());
                        // Images larger than the box in either dimension are zoomed to fit;
                        // smaller ones are centred at full size. For example, an 800x600 image in
                        // a 200x150 box is zoomed.
                        if (picboxPic.Width < picboxPic.BackgroundImage.Width || picboxPic.Height < picboxPic.BackgroundImage.Height)
                            picboxPic.BackgroundImageLayout = ImageLayout.Zoom;
                        else
                            picboxPic.BackgroundImageLayout = ImageLayout.Center;

                        picData.setPicState(CPicData.PIC_STATE_PLAN_INCLUDE);
                    }
                    else
                    {
                        // A linked picture keeps the full path in the item's data, and the item is
                        // marked as not embedded with no picture number.
                        idItem.setData(this.openFDlg.FileName);
                        picboxPic.BackgroundImage = CPicData.GetImageFromPath(this.openFDlg.FileName);
                        picboxPic.BackgroundImageLayout = ImageLayout.Center;
                        idItem.SetPicNo(CPicData.PIC_NO_NONE);
                        idItem.SetPicInclude(false);

                        txtPicData.Text = this.openFDlg.FileName;
                    }
                }
                // The change is saved only when an image was chosen; cancelling the open dialog
                // leaves everything untouched.
                m_bChange = true;
                SaveData();
            }
        }
        /// <summary>
        /// Turns the embedding of a row's picture on or off. Checking embeds the linked file and
        /// saves at once, undoing the change if the save throws. Unchecking makes the user export
        /// the embedded picture to a file, which then becomes the new link.
        /// </summary>
        private void chkPicInclude_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkPicInclude = (CheckBox)sender;
            CIDItem idItem = (CIDItem)chkPicInclude.Tag;

            string strNo = chkPicInclude.Name.Replace("chkPicInclude-", "");
            Control[] ctrls = this.panelIDItem.Controls.Find("panelPic-" + strNo, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                string strFullData = String.Empty;
                Panel panelPic_parent = (Panel)ctrls[0];
                TextBox txtPicData = (TextBox)panelPic_parent.Controls[5];

                // With an empty path box, neither branch runs, but the change is still marked and
                // saved at the end.
                if (txtPicData.Text.Length > 0)
                {
                    if (chkPicInclude.Checked == true)
                    {
                        // A linked file that no longer exists cannot be embedded, so the box is
                        // quietly unchecked again.
                        if (idItem.getPicNo() == CPicData.PIC_NO_NONE && File.Exists(txtPicData.Text) == false)
                        {
                            chkPicInclude.CheckedChanged -= new EventHandler(chkPicInclude_CheckedChanged);
                            chkPicInclude.Checked = false;
                            chkPicInclude.CheckedChanged += new EventHandler(chkPicInclude_CheckedChanged);
                            return;
                        }

                        // If no record exists for the item's number, a new one is created and
                        // named by the item's current data, which is the full linked path.
                        CPicData picData = this.m_PicMgr.GetPictureData(idItem.getPicNo());// 以前に同梱した画像の情報があれば
                        if (picData == null)
                        {
                            picData = new CPicData();
                            this.m_PicMgr.AddPicID(picData);
                            idItem.SetPicNo(picData.getID());
                            picData.SetFileName(idItem.getData());
                        }

                        // The full path is kept so that a failed save can restore the link.
                        strFullData = idItem.getData();
                        

                        string strShortName = String.Empty;
                        if (picData != null)
                        {
                            strShortName = Path.GetFileName(picData.GetFileName());
                            // After checking, the item's data and the path box show only the file
                            // name. For example, a link to a folder path ending in "a.png" becomes
                            // "a.png".
                            idItem.setData(strShortName);
                            picData.setPicState(CPicData.PIC_STATE_PLAN_INCLUDE);
                        }
                        picData.setPicInclude(chkPicInclude.Checked);
                        idItem.SetPicInclude(chkPicInclude.Checked);

                        txtPicData.Text = strShortName;
                        SaveDataToCIDItems(this.panelIDItem.Controls);
                        txtPicData.Enabled = false;
                        try
                        {
                            // The data is saved here, before the SaveData at the end, so that a
                            // failure can be caught and undone while the original path is still
                            // known.
                            this.m_IDDataMgr.SaveData();
                        }
                        catch (Exception ex)
                        {
                            chkPicInclude.CheckedChanged -= new EventHandler(chkPicInclude_CheckedChanged);
                            // Flipping the box undoes the user's change. The item and record then
                            // follow the restored state: checked means the picture stays INCLUDED,
                            // and unchecked clears the picture number and marks it EXCLUDED.
                            chkPicInclude.Checked = !chkPicInclude.Checked;
                            chkPicInclude.CheckedChanged += new EventHandler(chkPicInclude_CheckedChanged);
                            idItem.SetPicInclude(chkPicInclude.Checked);
                            picData.setPicInclude(chkPicInclude.Checked);
                            if (chkPicInclude.Checked)
                                picData.setPicState(CPicData.PIC_STATE_INCLUDED);
                            else
                            {
                                idItem.SetPicNo(CPicData.PIC_NO_NONE);
                                picData.setPicState(CPicData.PIC_STATE_EXCLUDED);
                            }
                            // The full path saved before the change is put back into both the item
                            // and the record.
                            idItem.setData(strFullData);
                            picData.SetFileName(strFullData);
                            MessageBox.Show(ex.ToString(), Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Unchecking means the embedded picture would lose its source, so the user
                        // is told and asked where to write it out.
                        CPicData picData = this.m_PicMgr.GetPictureData(idItem.getPicNo());

                        MessageBox.Show(Properties.Resources.Msg_Error_Pic_Path_UnKnown, Properties.Resources.Title_Info, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        string strLastPath = CFuncGen.GetRegDataString("pathdatadb", "");

                        this.saveFDlg.FileName = picData.GetFileName();
                        this.saveFDlg.InitialDirectory = strLastPath;
                        this.saveFDlg.OverwritePrompt = true;
                        this.saveFDlg.AddExtension = true;
                        this.saveFDlg.DefaultExt = Path.GetExtension(picData.GetFileName());
                        this.saveFDlg.Filter = saveFDlg.DefaultExt + "|*." + saveFDlg.DefaultExt;
                        if (this.saveFDlg.ShowDialog() == DialogResult.OK)
                        {
                            string strTempShortName = picData.GetFileName();

                            // The bytes are read by the item's picture number before it is cleared
                            // below.
                            byte[] rawData = CPicMgr.GetPicRawDataFromDB(this.m_IDDataMgr.GetDBFullPath(), this.m_IDDataMgr.getPass(), idItem.getPicNo());

                            FileStream fs = new FileStream(this.saveFDlg.FileName, FileMode.Create, FileAccess.Write);
                            fs.Write(rawData, 0, rawData.Length);
                            fs.Close();

                            picData.setPicState(CPicData.PIC_STATE_EXCLUDED);
                            picData.setPicInclude(false);
                            picData.SetFileName(this.saveFDlg.FileName);
                            // The box is already unchecked here, so the include flags become false
                            // and the item links to the exported file.
                            idItem.SetPicInclude(chkPicInclude.Checked);
                            idItem.setData(this.saveFDlg.FileName);
                            idItem.SetPicNo(CPicData.PIC_NO_NONE);
                            picData.setPicInclude(chkPicInclude.Checked);
                            picData.setPicState(CPicData.PIC_STATE_EXCLUDED);
                            txtPicData.Text = this.saveFDlg.FileName;
                            this.m_PicMgr.RemoveAtPic(picData);
                            txtPicData.Enabled = true;
                        }
                        else
                        {
                            // Cancelling the save dialog re-checks the box, so the picture stays
                            // embedded.
                            chkPicInclude.CheckedChanged -= new EventHandler(chkPicInclude_CheckedChanged);
                            chkPicInclude.Checked = true;
                            chkPicInclude.CheckedChanged += new EventHandler(chkPicInclude_CheckedChanged);
                        }
                        SaveDataToCIDItems(this.panelIDItem.Controls);
                    }
                }
            }
            // Every path through this handler, other than the early return for a missing file,
            // ends here and saves.
            m_bChange = true;
            SaveData();
        }
        /// <summary>
        /// Opens the picture viewer for the row's item. It does nothing when the item has no data,
        /// or when a linked (not embedded) picture's file is missing.
        /// </summary>
        private void picboxPic_Click(object sender, EventArgs e)
        {
            PictureBox picboxPic = (PictureBox)sender;
            CIDItem idItem = (CIDItem)picboxPic.Tag;

            if (idItem.getData().Length > 0)
            {
                if (!idItem.isPicInclude() && !File.Exists(idItem.getData()))
                {
                    return;
                }
                string strNo = picboxPic.Name.Replace("picboxPic-", "");
                Control[] ctrls = this.panelIDItem.Controls.Find("panelPic-" + strNo, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelPic_parent = (Panel)ctrls[0];
                    TextBox txtPic = (TextBox)panelPic_parent.Controls[5];
                    CheckBox chkPicInclude = (CheckBox)panelPic_parent.Controls[6];

                    // The viewer gets the data and picture managers, so it can show either an
                    // embedded picture or a linked file.
                    CFrmPicShow frmPicShow = new CFrmPicShow(this.m_IDDataMgr, this.m_PicMgr, idItem);
                    frmPicShow.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Picks a file for a file item, mirroring btnPic_Click. An existing embedded file can be
        /// exported or dropped first, and the new file is then embedded by name or linked by full
        /// path. It only marks the change and does not call SaveData.
        /// </summary>
        private void btnFileInc_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            CIDItem idItem = (CIDItem)btn.Tag;
            this.openFDlg.CheckFileExists = true;

            this.openFDlg.Filter = Properties.Resources.Title_File_File + "|*.*";
            if (this.openFDlg.ShowDialog() == DialogResult.OK)
            {
                string strNo = btn.Name.Replace("btnFileInc-", "");
                Control[] ctrls = this.panelIDItem.Controls.Find("panelFile-" + strNo, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    // A file row panel holds the include check box at child index 7 and the path
                    // text box at 6.
                    Panel panelFile_parent = (Panel)ctrls[0];
                    CheckBox chkFileInclude = (CheckBox)panelFile_parent.Controls[7];
                    TextBox txtFileData = (TextBox)panelFile_parent.Controls[6];

                    long givenFileNo = idItem.getFileNo();
                    // A file number other than FILE_NO_NONE means the item has an embedded file.
                    if (givenFileNo != CFileData.FILE_NO_NONE)   //  同梱したファイルの情報があれば
                    {
                        CFileData fileData = this.m_FileMgr.GetFileData(givenFileNo);

                        CFrmConfirmPicProc frmConfirmPicProc = new CFrmConfirmPicProc();
                        DialogResult dr = frmConfirmPicProc.ShowDialog();
                        // Yes writes the embedded bytes to a user-chosen file and relinks the item
                        // to it before removing the record. Cancelling that save dialog leaves
                        // things as they are and continues below.
                        if (dr == DialogResult.Yes)
                        {
                            string strLastPath = CFuncGen.GetRegDataString("pathdatadb", "");

                            this.saveFDlg.FileName = fileData.GetFileName();
                            this.saveFDlg.InitialDirectory = strLastPath;
                            this.saveFDlg.OverwritePrompt = true;
                            this.saveFDlg.AddExtension = true;
                            this.saveFDlg.DefaultExt = Path.GetExtension(fileData.GetFileName());
                            this.saveFDlg.Filter = saveFDlg.DefaultExt + "|*." + saveFDlg.DefaultExt;
                            if (this.saveFDlg.ShowDialog() == DialogResult.OK)
                            {
                                // The bytes are read by the item's file number before setFileNo
                                // clears it.
                                byte[] rawData = CFileMgr.GetFileRawDataFromDB(this.m_IDDataMgr.GetDBFullPath(), this.m_IDDataMgr.getPass(), idItem.getFileNo());

                                FileStream fs = new FileStream(this.saveFDlg.FileName, FileMode.Create, FileAccess.Write);
                                fs.Write(rawData, 0, rawData.Length);
                                fs.Close();

                                chkFileInclude.CheckedChanged -= new EventHandler(chkFileInclude_CheckedChanged);
                                chkFileInclude.Checked = false;
                                chkFileInclude.CheckedChanged += new EventHandler(chkFileInclude_CheckedChanged);
                                idItem.setData(this.saveFDlg.FileName);
                                idItem.setFileNo(CFileData.FILE_NO_NONE);
                                idItem.setFileInclude(false);

                                fileData.SetFileName(this.saveFDlg.FileName);
                                fileData.setFileInclude(false);
                                fileData.setFileState(CFileData.FILE_STATE_EXCLUDED);

                                txtFileData.Text = this.saveFDlg.FileName;

                                this.m_FileMgr.RemoveAtFile(fileData);
                            }
                        }
                        else if (dr == DialogResult.OK)
                        {
                            chkFileInclude.CheckedChanged -= new EventHandler(chkFileInclude_CheckedChanged);
                            chkFileInclude.Checked = false;
                            chkFileInclude.CheckedChanged += new EventHandler(chkFileInclude_CheckedChanged);
                            idItem.setData("");
                            idItem.setFileNo(CFileData.FILE_NO_NONE);
                            idItem.setFileInclude(false);
                            idItem.setData("");

                            fileData.setFileInclude(false);
                            fileData.setFileState(-1);

                            txtFileData.Text = "";
                        }
                        else
                        {
                            // Any other answer cancels the pick.
                            return;
                        }
                    }

                    chkFileInclude.Enabled = true;
                    txtFileData.Enabled = true;

                    // An item still flagged as included gets a new file record in PLAN_INCLUDE
                    // state and is shown by file name only.
                    if (idItem.isFileInclude())
                    {
                        CFileData fileData = new CFileData();
                        this.m_FileMgr.AddFileID(fileData);

                        idItem.setFileNo(fileData.getID());
                        string strShortName = Path.GetFileName(this.openFDlg.SafeFileName);
                        idItem.setData(strShortName);
                        fileData.SetFileName(strShortName);
                        fileData.setFileState(CFileData.FILE_STATE_PLAN_INCLUDE);

                        txtFileData.Text = strShortName;
                    }
                    else    //  ファイルを同梱しないとき
                    {
                        idItem.setData(this.openFDlg.FileName);
                        idItem.setFileNo(CFileData.FILE_NO_NONE);
                        idItem.setFileInclude(false);

                        txtFileData.Text = this.openFDlg.FileName;
                    }
                }

                m_bChange = true;
            }
        }

        /// <summary>
        /// Turns the embedding of a row's file on or off, mirroring chkPicInclude_CheckedChanged.
        /// Checking embeds the linked file and saves at once, undoing the change if the save
        /// throws. Unchecking exports the embedded file to a user-chosen path and links to it.
        /// </summary>
        private void chkFileInclude_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkFileInclude = (CheckBox)sender;
            CIDItem idItem = (CIDItem)chkFileInclude.Tag;

            string strNo = chkFileInclude.Name.Replace("chkFileInclude-", "");
            Control[] ctrls = this.panelIDItem.Controls.Find("panelFile-" + strNo, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                string strFullData = String.Empty;
                Panel panelFile_parent = (Panel)ctrls[0];
                TextBox txtFile = (TextBox)panelFile_parent.Controls[6];
                if (txtFile.Text.Length > 0)
                {
                    if (chkFileInclude.Checked == true)
                    {
                        // A linked path that does not exist is refused by quietly unchecking the
                        // box again.
                        if (idItem.getFileNo() == CFileData.FILE_NO_NONE && File.Exists(txtFile.Text) == false)
                        {
                            chkFileInclude.CheckedChanged -= new EventHandler(chkFileInclude_CheckedChanged);
                            chkFileInclude.Checked = false;
                            chkFileInclude.CheckedChanged += new EventHandler(chkFileInclude_CheckedChanged);
                            return;
                        }

                        CFileData fileData = this.m_FileMgr.GetFileData(idItem.getFileNo());
                        // A missing record is created and named by the item's full linked path,
                        // and its ID becomes the item's file number.
                        if (fileData == null)
                        {
                            fileData = new CFileData();
                            this.m_FileMgr.AddFileID(fileData);
                            idItem.setFileNo(fileData.getID());
                            fileData.SetFileName(idItem.getData());
                        }

                        // The full path is kept so that a failed save can restore the link.
                        strFullData = idItem.getData();

                        idItem.setFileInclude(chkFileInclude.Checked);

                        if (fileData != null)
                        {
                            fileData.setFileInclude(chkFileInclude.Checked);
                            //指定したファイルの情報に変わったことを表示する
                            idItem.setData(Path.GetFileName(fileData.GetFileName()));
                            fileData.setFileState(CFileData.FILE_STATE_PLAN_INCLUDE);

                            txtFile.Text = Path.GetFileName(fileData.GetFileName());
                        }

                        SaveDataToCIDItems(this.panelIDItem.Controls);
                        try
                        {
                            // Saving here lets the catch block undo the change. The box is flipped
                            // back, and the item and record return to INCLUDED, or to EXCLUDED
                            // with no file number.
                            this.m_IDDataMgr.SaveData();
                        }
                        catch (Exception ex)
                        {
                            chkFileInclude.CheckedChanged -= new EventHandler(chkFileInclude_CheckedChanged);
                            chkFileInclude.Checked = !chkFileInclude.Checked;
                            chkFileInclude.CheckedChanged += new EventHandler(chkFileInclude_CheckedChanged);
                            idItem.setFileInclude(chkFileInclude.Checked);
                            fileData.setFileInclude(chkFileInclude.Checked);
                            if (chkFileInclude.Checked)
                                fileData.setFileState(CFileData.FILE_STATE_INCLUDED);
                            else
                            {
                                idItem.setFileNo(CFileData.FILE_NO_NONE);
                                fileData.setFileState(CFileData.FILE_STATE_EXCLUDED);
                            }
                            idItem.setData(strFullData);
                            fileData.SetFileName(strFullData);
                            MessageBox.Show(ex.ToString(), Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Unchecking needs the embedded bytes written somewhere, so the user is
                        // informed and then asked for a destination.
                        CFileData fileData = this.m_FileMgr.GetFileData(idItem.getFileNo());

                        MessageBox.Show(Properties.Resources.Msg_Error_File_Path_UnKnown, Properties.Resources.Title_Info, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        string strLastPath = CFuncGen.GetRegDataString("pathdatadb", "");

                        this.saveFDlg.FileName = fileData.GetFileName();
                        this.saveFDlg.InitialDirectory = strLastPath;
                        this.saveFDlg.OverwritePrompt = true;
                        this.saveFDlg.AddExtension = true;
                        this.saveFDlg.DefaultExt = Path.GetExtension(fileData.GetFileName());
                        this.saveFDlg.Filter = saveFDlg.DefaultExt + "|*." + saveFDlg.DefaultExt;
                        if (this.saveFDlg.ShowDialog() == DialogResult.OK)
                        {
                            // The bytes are read by the item's file number before it is cleared
                            // below.
                            byte[] rawData = CFileMgr.GetFileRawDataFromDB(this.m_IDDataMgr.GetDBFullPath(), this.m_IDDataMgr.getPass(), idItem.getFileNo());

                            FileStream fs = new FileStream(this.saveFDlg.FileName, FileMode.Create, FileAccess.Write);
                            fs.Write(rawData, 0, rawData.Length);
                            fs.Close();

                            fileData.SetFileName(this.saveFDlg.FileName);
                            idItem.setData(this.saveFDlg.FileName);
                            idItem.setFileNo(CFileData.FILE_NO_NONE);
                            idItem.setFileInclude(chkFileInclude.Checked);
                            idItem.setData(this.saveFDlg.FileName);
                            idItem.setFileNo(CFileData.FILE_NO_NONE);
                            fileData.setFileInclude(chkFileInclude.Checked);
                            // The record is marked PLAN_EXCLUDE and removed from m_FileMgr; the
                            // item now links to the exported file.
                            fileData.setFileState(CFileData.FILE_STATE_PLAN_EXCLUDE);
                            txtFile.Text = this.saveFDlg.FileName;
                            this.m_FileMgr.RemoveAtFile(fileData);
                            m_bChange = true;
                        }
                        else
                        {
                            // Cancelling the export re-checks the box, so the file stays embedded.
                            chkFileInclude.CheckedChanged -= new EventHandler(chkFileInclude_CheckedChanged);
                            chkFileInclude.Checked = true;
                            chkFileInclude.CheckedChanged += new EventHandler(chkFileInclude_CheckedChanged);
                        }
                        SaveDataToCIDItems(this.panelIDItem.Controls);
                    }
                }
            }
            m_bChange = true;
            SaveData();
        }
        /// <summary>
        /// Opens the row's file with its associated program. An embedded file is first written to
        /// the temp folder under the item's data name; a linked file is opened from the path in the
        /// row's text box.
        /// </summary>
        private void btnFile_Click(object sender, EventArgs e)
        {
            Button btnFile = (Button)sender;
            CIDItem idItem = (CIDItem)btnFile.Tag;

            string strNo = btnFile.Name.Replace("btnFile-", "");
            Control[] ctrls = this.panelIDItem.Controls.Find("panelFile-" + strNo, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                String strFilePath = "";
                Panel panelFile_parent = (Panel)ctrls[0];
                TextBox txtFile = (TextBox)panelFile_parent.Controls[6];
                try
                {
                    if (idItem.isFileInclude() == true)    //  ファイルを同梱するとき
                    {
                        byte[] rawData = CFileMgr.GetFileRawDataFromDB(this.m_IDDataMgr.GetDBFullPath(), this.m_IDDataMgr.getPass(), idItem.getFileNo());

                        strFilePath = Path.GetTempPath();
                        // For example, an item named "report.pdf" is written as report.pdf in the
                        // user's temp folder, and FileMode.Create overwrites any file already
                        // there with that name.
                        strFilePath = Path.Combine(strFilePath, idItem.getData());
                        FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
                        fs.Write(rawData, 0, rawData.Length);
                        fs.Close();
                    }
                    else
                    {
                        strFilePath = txtFile.Text;
                    }

                    if (!String.IsNullOrEmpty(strFilePath))
                    {
                        // The temp file is deleted only when a process object is returned. If no
                        // process object is returned, the extracted file is left in the temp
                        // folder.
                        Process proc = Process.Start(strFilePath);    // 既に動いているアプリが開くときは null

                        if (proc != null && idItem.isFileInclude() == true)   //  ファイルを同梱するとき
                        {
                            // 待つ間も画面を止めず、閉じたら画面のスレッドで一時ファイルを消す
                            proc.SynchronizingObject = this;
                            proc.Exited += (s, ev) => File.Delete(strFilePath);
                            proc.EnableRaisingEvents = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure to read, write or start is logged through CFuncGen.d and shown to
                    // the user, and nothing further is done.
                    CFuncGen.d("btnFile_Click", ex.Message);
                    MessageBox.Show(ex.Message, Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Copies the check box state into the item's paste-to-other-app flag and marks the change.
        /// It does not save.
        /// </summary>
        private void chkToOtherApp_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkToOtherApp = (CheckBox)sender;
            CIDItem idItem = (CIDItem)chkToOtherApp.Tag;

            idItem.SetPasteToOtherApp(chkToOtherApp.Checked);

            m_bChange = true;
        }
        
    }	    //  public partial class CFrmMain : Form
}	//  namespace IDListMgr

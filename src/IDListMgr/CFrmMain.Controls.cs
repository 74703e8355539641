/*
 * Handles the main form's events: the per-item controls inside panelIDItem, tree view selection
 * and context menus, and the menu and toolbar commands for saving, options, XML import and export,
 * and switching databases. Controls are found by a name prefix plus a shared suffix, and their
 * children by fixed position. SaveDataToCIDItems walks those panels and copies their values back
 * into the CIDData or CIDItem objects held in each control's Tag. The shared flag m_bChange
 * records pending edits: most handlers set it, and BeforeSelect reads it to decide whether to
 * flush the panel before leaving a node. Imports work on a copy of the data manager and swap it in
 * only when the progress form reports success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using IDListMgr.ClsGen;
using IDListMgr.Properties;

namespace IDListMgr
{
    public partial class CFrmMain
    {
        /*
         * ************************************************************
         * Sub procedures loaded when browse dialog button was pushed.
         * ************************************************************
         */
        private void btnCalender_Click(object sender, EventArgs e)
        {
            // The button name carries a suffix after "btnCalender-", and that same suffix names
            // its panel, so "btnCalender-3" leads to a search for "panelDate-3" and then
            // "panelDateTime-3".
            Button btnCalender = (Button)sender;
            string strName = btnCalender.Name.Replace("btnCalender-", "");

            // With searchAllChildren false, Find looks only at direct children of panelIDItem.
            // When no plain date panel matches, the else branch tries the date-time panel with the
            // same suffix.
            Control[] cFind = panelIDItem.Controls.Find("panelDate-" + strName, false);
            if ((cFind != null) && (cFind.Length > 0))
            {
                Panel panelDateItem = (Panel)cFind[0];
                // Index 5 depends on the order in which the date panel's children were added.
                // SaveDataToCIDItems reads the picker from the same index, so both places must
                // change together.
                DateTimePicker dtpData = (DateTimePicker)panelDateItem.Controls[5];

                try
                {
                    // The dialog gets the value as text in "yyyy/MM/dd HH:mm:ss" and returns text,
                    // which DateTime.Parse turns back into a value under the current culture.
                    string strDateTmp = dtpData.Value.ToString("yyyy/MM/dd HH:mm:ss");
                    CFrmCalender frmCalender = new CFrmCalender(ref strDateTmp);
                    // The right edge is the form's X plus the splitter distance, the panel and
                    // button offsets, the button width and twice the 3D and fixed frame borders.
                    // Subtracting the dialog width makes its right edge line up there. Vertically,
                    // the dialog's bottom edge sits at the form's Y plus twice the caption and
                    // border heights plus the panel and splitter offsets.
                    frmCalender.Location = new Point(panelDateItem.Location.X + btnCalender.Location.X 
                        + btnCalender.Width + Location.X + this.sptCont1.SplitterDistance 
                        + (SystemInformation.Border3DSize.Width + SystemInformation.FixedFrameBorderSize.Width) * 2 - frmCalender.Width,
                        Location.Y + (SystemInformation.CaptionHeight
                        + SystemInformation.Border3DSize.Height
                        + SystemInformation.FixedFrameBorderSize.Height) * 2
                        + panelDateItem.Location.Y + sptCont1.Location.Y - frmCalender.Height);
                    // The picker is only written on OK. Cancelling leaves it as it was, but
                    // m_bChange is still set further down.
                    if (frmCalender.ShowDialog() == DialogResult.OK)
                    {
                        dtpData.Value = DateTime.Parse(frmCalender.GetDate());
                    }

                }
                catch (ArgumentNullException ex1)
                {
                    // DateTime.Parse throws ArgumentNullException for a null string and
                    // FormatException for unparsable text. Both show the message and return early,
                    // so m_bChange is not set on these paths.
                    MessageBox.Show(ex1.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                catch (FormatException ex2)
                {
                    MessageBox.Show(ex2.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


            }
            else
            {
                //type of msecond DateTime time
                cFind = panelIDItem.Controls.Find("panelDateTime-" + strName, false);
                if ((cFind != null) && (cFind.Length > 0))
                {
                    // This panel holds two pickers: index 5 holds the date part and index 7 the
                    // time part. SaveDataToCIDItems reads the same two indexes.
                    Panel panelDateTimeItem = (Panel)cFind[0];
                    DateTimePicker dtpData = (DateTimePicker)panelDateTimeItem.Controls[5];
                    DateTimePicker dtpSecTimeData = (DateTimePicker)panelDateTimeItem.Controls[7];

                    try
                    {
                        // Joins the date part of one picker with the time part of the other. For
                        // example, day D on the first picker and 13:45:00 on the second give "D
                        // 13:45:00" in yyyy/MM/dd form.
                        string strDateTimeTmp =
                            dtpData.Value.ToString("yyyy/MM/dd") + " " +
                            dtpSecTimeData.Value.ToString("HH:mm:ss");
                        CFrmCalender frmCalender = new CFrmCalender(ref strDateTimeTmp);

                        // PointToScreen turns the button's panel-relative location into screen
                        // coordinates. The dialog opens at the button's left edge, 20 pixels below
                        // its top, which is simpler than the placement used for date panels.
                        Point pt1 = panelDateTimeItem.PointToScreen(btnCalender.Location);
                        frmCalender.Left = pt1.X;
                        frmCalender.Top = pt1.Y + 20;
                        if (frmCalender.ShowDialog() == DialogResult.OK)
                        {
                            dtpData.Value = DateTime.Parse(frmCalender.GetDate());
                            // Both pickers get the full parsed value, and each shows only the part
                            // its format covers.
                            dtpSecTimeData.Value = dtpData.Value;
                        }

                    }
                    catch (ArgumentNullException ex1)
                    {
                        MessageBox.Show(ex1.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    catch (FormatException ex2)
                    {
                        MessageBox.Show(ex2.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

            }
            // This is reached after either branch, including when no panel matched or the dialog
            // was cancelled.
            m_bChange = true;

        }
        private void chkMask_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox Tag must be the CIDItem it belongs to, and its name suffix after
            // "chkMask-" identifies the panel holding the data text box.
            CheckBox chkMask = (CheckBox)sender;
            CIDItem CIDItemTag = (CIDItem)chkMask.Tag;
            string strName = chkMask.Name.Replace("chkMask-", "");
            string strPrefix = "";
            // Every URL variant and mail share the "panelUrl-" panel, pictures and files have
            // their own, and all other types are assumed to live in "panelText-". For a date or
            // time item, no text panel matches, so nothing changes.
            if (CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL_IE || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE || 
                CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_MAIL)
            {
                strPrefix = "panelUrl-";
            }
            else if (CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_PIC)
            {
                strPrefix = "panelPic-";
            }
            else if (CIDItemTag.getItemType() == CIDItem.ITEM_TYPE_FILE)
            {
                strPrefix = "panelFile-";
            }
            else
            {
                strPrefix = "panelText-";
            }

            Control[] cFind = panelIDItem.Controls.Find(strPrefix + strName, false);
            if ((cFind != null) && (cFind.Length > 0))
            {
                // Only the panel's direct children are searched. Index 0 requires a "txtData-"
                // child with the same suffix; an empty result would throw.
                TextBox txtData = (TextBox)cFind[0].Controls.Find("txtData-" + strName, false)[0];

                if (chkMask.Checked)
                {
                    // '*' masks every character, and '\0' restores plain display. The mask state
                    // is also stored on the item so it survives a rebuild of the panel.
                    txtData.PasswordChar = '*';
                    CIDItemTag.SetPassHide(true);
                }
                else
                {
                    txtData.PasswordChar = '\0';
                    CIDItemTag.SetPassHide(false);
                }

                // Flushes every panel value into the model so the mask change is kept together
                // with any other unsaved edits.
                SaveDataToCIDItems(panelIDItem.Controls);
                m_bChange = true;
            }

        }



        /*
         * ************************************************************
         * Sub procedures about TreeView control.
         * ************************************************************
         */
        private void tvIDData_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only right clicks change the selection here. Setting SelectedNode first runs
            // BeforeSelect and AfterSelect, so the menu works on the clicked node's data.
            if (e.Button == MouseButtons.Right)
            {
                tvIDData.SelectedNode = e.Node;
                CIDData CIDDataSelected = (CIDData)(e.Node.Tag);
                if (CIDDataSelected != null)
                {
                    // Folders allow adding categories and items but not copying or deleting an
                    // item. Items allow copy and delete but not adding. Both allow adding to
                    // favorites.
                    if (CIDDataSelected.isFolder())
                    {
                        contmnuCatAdd2.Enabled = true;
                        contmnuCatDel2.Enabled = true;
                        contmnuItemAdd.Enabled = true;
                        contmnuItemCopy.Enabled = false;
                        contmnuItemDel.Enabled = false;
                        contmnuItemFavAdd.Enabled = true;
                    }
                    else
                    {
                        contmnuCatAdd2.Enabled = false;
                        contmnuCatDel2.Enabled = false;
                        contmnuItemAdd.Enabled = false;
                        contmnuItemCopy.Enabled = true;
                        contmnuItemDel.Enabled = true;
                        contmnuItemFavAdd.Enabled = true;
                    }
                    contmnuTVItem.Show(tvIDData.Parent.Parent.PointToScreen(e.Location));
                    // The manager is told which data is selected so that menu actions started from
                    // here apply to it.
                    m_IDDataMgr.SetNodeSelected(CIDDataSelected);
                }
                else
                {
                    // A node without CIDData gets a menu only when the current selection's text is
                    // "Root". There only category and item creation are offered.
                    if (m_tvNodeSelected.Text.CompareTo("Root") == 0)
                    {
                        contmnuCatAdd2.Enabled = true;
                        contmnuCatDel2.Enabled = false;
                        contmnuItemAdd.Enabled = true;
                        contmnuItemCopy.Enabled = false;
                        contmnuItemDel.Enabled = false;
                        contmnuItemFavAdd.Enabled = false;

                        contmnuTVItem.Show(tvIDData.Parent.Parent.PointToScreen(e.Location));
                    }
                }
            }
            // Set for every click, left or right, whether or not the menu was shown.
            m_bChange = true;
        }
        private void tvIDData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // GetNodeAt returns null when the release is over empty space. Empty space offers
                // only item creation, while a node offers only deletion among the four items set
                // here.
                TreeNode tvNode = tvIDData.GetNodeAt(e.Location);
                if (tvNode != null)
                {
                    contmnuCatAdd2.Enabled = false;
                    contmnuCatDel2.Enabled = false;
                    contmnuItemAdd.Enabled = false;
                    contmnuItemDel.Enabled = true;
                    contmnuTVItem.Show(tvIDData.Parent.Parent.PointToScreen(e.Location));
                }
                else
                {
                    contmnuCatAdd2.Enabled = false;
                    contmnuCatDel2.Enabled = false;
                    contmnuItemAdd.Enabled = true;
                    contmnuItemDel.Enabled = false;
                    contmnuTVItem.Show(tvIDData.Parent.Parent.PointToScreen(e.Location));
                }
                // A null node clears the tree's selection, and the manager's selection is then
                // left unchanged because of the null check below.
                tvIDData.SelectedNode = tvNode;
                CIDData CIDDataSelected = (tvNode != null) ? (CIDData)(tvNode.Tag) : null;
                if (CIDDataSelected != null)
                {
                    m_IDDataMgr.SetNodeSelected(CIDDataSelected);
                }

                m_bChange = true;
            }

        }
        private void tvIDData_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // While dragging, selection changes skip validation and saving.
            if (!m_bDragging)
            {
                if ((m_tvNodeSelected != null) && (m_tvNodeSelected.Tag != null))
                {
                    // Equals on the Tag objects means reselecting the same data skips the flush,
                    // while moving to other data saves the panel first.
                    if (!m_tvNodeSelected.Tag.Equals(e.Node.Tag))
                    {
                        // Different Tag (different object pointer)
                        if (m_bChange)
                        {
                            // The panel still shows the old node's controls at this point, so its
                            // edits must be written back before AfterSelect rebuilds it.
                            SaveDataToCIDItems(panelIDItem.Controls);
                            TextBox txtName = (TextBox)panelIDItem.Controls["CCtrlIDDataInfoView"]?.Controls["txtItemName"];    // 名前はヘッダの中
                            if (txtName != null)
                            {
                                // An empty item name blocks leaving the node. The edits have
                                // already been saved into the data even though the move is
                                // cancelled.
                                if (txtName.Text.Length < 1)
                                {
                                    MessageBox.Show(Resources.Msg_Error_Item_Name_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    e.Cancel = true;    // 選択中のノードに留まる
                                    return;
                                }
                            }
                        }
                    }
                }

            }
        }
        private void tvIDData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!m_bDragging)
            {
                // Drag operations suppress the panel rebuild so intermediate selections don't
                // reload data.
                SelectNodeActionLikeLeftClick(tvIDData.SelectedNode);
            }
        }
        private void SelectNodeActionLikeLeftClick(TreeNode tvNode)
        {
            // Every path below ends by setting the flag to true, so after any selection m_bChange
            // is true on return.
            m_bChange = false;

            // The root is recognised by its text, not its Tag. Selecting it clears the current
            // data, the temporary item list and the item panel, and enables both add buttons.
            if (tvNode.Text.Equals("Root"))
            {
                m_tvNodeSelected = tvNode;
                m_IDDataSelected = null;
                m_lstDataItemTemp.Clear();
                DisposeChildCtrls(panelIDItem);
                ShowEmptyData();

                tbarFolderAdd.Enabled = true;
                tbarItemAdd.Enabled = true;

            }
            else
            {
                // Layout is suspended while the panel and buttons change, and resumed on every
                // path of this branch.
                tvIDData.SuspendLayout();

                m_tvNodeSelected = tvNode;
                CIDData CIDDataSelected = (CIDData)tvNode.Tag;
                if (CIDDataSelected != null)
                {
                    // The temporary list is filled with the selected data's item objects, so panel
                    // edits land on those objects. SaveDataToCIDItems later copies this list back
                    // into the data's own list.
                    m_lstDataItemTemp.Clear();

                    m_IDDataSelected = CIDDataSelected;
                    m_IDDataMgr.SetNodeSelected(m_IDDataSelected);
                    // The use count grows each time a tagged node goes through this method,
                    // whether by mouse or by setting SelectedNode in code.
                    m_IDDataSelected.UseCountIncrease();

                    m_lstDataItemTemp.AddRange(m_IDDataSelected.GetIDItemList());

                    SetIDItemToItemView(m_IDDataSelected);

                    if (CIDDataSelected.isFolder())
                    {
                        tbarFolderAdd.Enabled = true;
                        tbarItemAdd.Enabled = true;
                    }
                    else
                    {
                        // For items, the stored "treeviewtype" setting decides the toolbar: in
                        // tree mode neither add button is enabled, and in any other mode item
                        // creation stays enabled.
                        if (CFuncGen.GetRegDataInt("treeviewtype", CFuncGen.TREE_TYPE_TREE) == CFuncGen.TREE_TYPE_TREE)
                        {
                            tbarFolderAdd.Enabled = false;
                            tbarItemAdd.Enabled = false;
                        }
                        else
                        {
                            tbarFolderAdd.Enabled = false;
                            tbarItemAdd.Enabled = true;
                        }

                    }
                }
                else
                {
                    ShowEmptyData();

                }

                tvIDData.ResumeLayout();
            }

            m_bChange = true;
        }


        /*
         * ************************************************************
         * Misc
         * ************************************************************
         */

        public void SaveDataToCIDItems(Control.ControlCollection Controls)
        {
            bool bFav = false;
            // Only the normal and favorite show types lead to any work. Any other stored value
            // leaves the method without changing data.
            int iTreeViewShowType = CFuncGen.GetRegDataInt("Tree_View_Show_Type", CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL);
            if (iTreeViewShowType == CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE)
            {
                if (m_ViewTreeFav != null)
                {
                    // In favorite view, the favorites tree's selected node carries a CDTFavorite
                    // wrapper. bFav becomes true only when that wrapper is an item, not a folder.
                    CDTFavorite CFavTag = (CDTFavorite)m_ViewTreeFav.GetSelectedNode().Tag;
                    if (CFavTag != null)
                    {
                        bFav = !CFavTag.isFolder();    // フォルダでなく項目を選んでいる
                    }
                }

                if (m_ViewTreeFav != null)
                {
                    // The favorites view flushes its own copy first. The loop below runs in
                    // favorite view only when an item is selected, and then it unwraps each Tag
                    // through GetIDData.
                    m_ViewTreeFav.SaveDataToCIDItems(Controls);
                }
            }

            if (iTreeViewShowType == CFuncGen.TREE_VIEW_SHOW_TYPE_NORMAL || (iTreeViewShowType == CFuncGen.TREE_VIEW_SHOW_TYPE_FAVORITE && bFav == true)) 
            {
                foreach (Control ctrl in Controls)
                {
                    // Header controls are matched by name prefix before the generic CIDItem
                    // branch, so their Tags are read as CIDData or CDTFavorite rather than
                    // CIDItem.
                    if (ctrl.Name.StartsWith("txtItemName"))
                    {
                        TextBox txtItemName = (TextBox)ctrl;
                        CIDData CIDDataSelected = null;
                        if (bFav)
                        {
                            CIDDataSelected = ((CDTFavorite)txtItemName.Tag).GetIDData();
                        }
                        else
                        {
                            CIDDataSelected = (CIDData)txtItemName.Tag;
                        }
                        if (CIDDataSelected != null)
                        {
                            CIDDataSelected.setName(txtItemName.Text);
                        }
                        // The selected tree node's caption follows the typed name even when no
                        // data object was found.
                        m_tvNodeSelected.Text = txtItemName.Text;
                    }
                    else if (ctrl.Name.StartsWith("picItemIcon"))
                    {
                        PictureBox picItemIcon = (PictureBox)ctrl;
                        CIDData CIDDataSelected = null;
                        if (bFav)
                        {
                            CIDDataSelected = ((CDTFavorite)picItemIcon.Tag).GetIDData();
                        }
                        else
                        {
                            CIDDataSelected = (CIDData)picItemIcon.Tag;
                        }

                    }
                    else if (ctrl.Name.StartsWith("chkVisibleNone"))
                    {
                        CheckBox chkVisibleNone = (CheckBox)ctrl;
                        CIDData CIDDataSelected = null;
                        if (bFav)
                        {
                            CIDDataSelected = ((CDTFavorite)chkVisibleNone.Tag).GetIDData();
                        }
                        else
                        {
                            CIDDataSelected = (CIDData)chkVisibleNone.Tag;
                        }

                        // Here the resolved Tag must be a CIDData, because it is used without a
                        // null check.
                        CIDDataSelected.setIDVisibleNone(chkVisibleNone.Checked);
                    }
                    else if (ctrl.Name.StartsWith("chkIMEOff"))
                    {
                        CheckBox chkIMEOff = (CheckBox)ctrl;
                        CIDData CIDDataSelected = null;
                        if (bFav)
                        {
                            CIDDataSelected = ((CDTFavorite)chkIMEOff.Tag).GetIDData();
                        }
                        else
                        {
                            CIDDataSelected = (CIDData)chkIMEOff.Tag;
                        }
                        CIDDataSelected.setIMEOff(chkIMEOff.Checked);
                    }
                    else
                    {
                        // Every other direct child must carry a CIDItem or null in its Tag; any
                        // other Tag type makes the cast throw. Null-tagged controls are skipped.
                        CIDItem CIDItemSelected = (CIDItem)(ctrl.Tag);
                        if (CIDItemSelected != null)
                        {
                            if (ctrl.Name.StartsWith("panelText-"))
                            {
                                string strNumber = ctrl.Name.Replace("panelText-", "");
                                System.Diagnostics.Debug.WriteLine(strNumber);

                                Panel panelText = (Panel)ctrl;
                                // The name box at CTRL_INDEX_IDITEM_NAME is read only for items
                                // whose name may be edited, and the same index is used in every
                                // panel type.
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelText.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                // The data text box sits at a different index per panel type: 6
                                // for text and file, 5 for picture, 7 for URL.
                                TextBox txtData = (TextBox)panelText.Controls[6];
                                CIDItemSelected.setData(txtData.Text);

                            }
                            else if (ctrl.Name.StartsWith("panelPic-"))
                            {
                                Panel panelPic = (Panel)ctrl;
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelPic.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                TextBox txtData = (TextBox)panelPic.Controls[5];

                                PictureBox picImage = (PictureBox)panelPic.Controls[8];
                                m_PicMgr.GetPictureData(CIDItemSelected.getPicNo());

                                // Text is written only when the picture is not included in the
                                // data, so an included picture is never replaced by the box's
                                // text.
                                if (!CIDItemSelected.isPicInclude())
                                {
                                    CIDItemSelected.setData(txtData.Text);
                                }

                            }
                            else if (ctrl.Name.StartsWith("panelFile-"))
                            {
                                Panel panelFile = (Panel)ctrl;
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelFile.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                TextBox txtData = (TextBox)panelFile.Controls[6];

                                m_FileMgr.GetFileData(CIDItemSelected.getFileNo());

                                // As with pictures, an included file keeps its stored data, and
                                // only a non-included file takes the box's text.
                                if (!CIDItemSelected.isFileInclude())
                                {
                                    CIDItemSelected.setData(txtData.Text);
                                }
                            }
                            else if (ctrl.Name.StartsWith("panelUrl-"))
                            {
                                Panel panelUrl = (Panel)ctrl;
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelUrl.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                TextBox txtData = (TextBox)panelUrl.Controls[7];
                                CIDItemSelected.setData(txtData.Text);

                            }
                            else if (ctrl.Name.StartsWith("panelDateTime-"))
                            {
                                Panel panelDateTime = (Panel)ctrl;
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelDateTime.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                DateTimePicker dtpData = (DateTimePicker)panelDateTime.Controls[5];
                                Button btnCalender = (Button)panelDateTime.Controls[6];
                                DateTimePicker dtpTimeData = (DateTimePicker)panelDateTime.Controls[7];

                                // Stored as "yyyy/MM/dd HH:mm:ss", the same shape that
                                // btnCalender_Click builds from these two pickers and parses back.
                                string strDateData = dtpData.Value.ToString("yyyy/MM/dd");
                                string strTimeData = dtpTimeData.Value.ToString("HH:mm:ss");

                                // datetime "yyyy/MM/dd HH:mm:ss"
                                CIDItemSelected.setData(strDateData + " " + strTimeData);

                            }
                            else if (ctrl.Name.StartsWith("panelDate-"))
                            {
                                Panel panelDate = (Panel)ctrl;
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelDate.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                DateTimePicker dtpData = (DateTimePicker)panelDate.Controls[5];

                                // A date panel stores the single picker's full timestamp, not just
                                // the date part.
                                string strDateData = dtpData.Value.ToString("yyyy/MM/dd HH:mm:ss");

                                // date 
                                CIDItemSelected.setData(strDateData);

                            }
                            else if (ctrl.Name.StartsWith("panelTime-"))
                            {
                                Panel panelTime = (Panel)ctrl;
                                if (!CIDItemSelected.isNoEditName())
                                {
                                    TextBox txtItemNameEdit = (TextBox)panelTime.Controls[CTRL_INDEX_IDITEM_NAME];
                                    CIDItemSelected.setName(txtItemNameEdit.Text);
                                }

                                DateTimePicker dtpData = (DateTimePicker)panelTime.Controls[5];

                                // A time panel also stores the full date and time of its single
                                // picker in the same format.
                                string strDateData = dtpData.Value.ToString("yyyy/MM/dd HH:mm:ss");

                                // time
                                CIDItemSelected.setData(strDateData);

                            }
                            else if (ctrl.Name.StartsWith("chkchkToOtherApp-"))
                            {
                                CheckBox chkToOtherApp = (CheckBox)ctrl;
                                CIDItemSelected.SetPasteToOtherApp(chkToOtherApp.Checked);
                            }
                            else if (ctrl.Name.StartsWith("chkMask-"))
                            {
                                CheckBox chkMask = (CheckBox)ctrl;
                                CIDItemSelected.SetPassHide(chkMask.Checked);
                            }
                        }
                    }
                }

                // The data's own list is cleared and refilled in place from the temporary list, so
                // the same list object is kept and no items are duplicated.
                if (m_IDDataSelected != null)
                {
                    List<CIDItem> lstCIDItem = m_IDDataSelected.GetIDItemList();
                    lstCIDItem.Clear();
                    lstCIDItem.AddRange(m_lstDataItemTemp);
                }
                // Only reached when the loop ran, so it is not set when the show type skipped the
                // loop.
                m_bChange = true;
            }

        }

        private void mnuSaveOverWrite_Click(object sender, EventArgs e)
        {
            // The menu entry is disabled while saving, and it is enabled again even when SaveData
            // throws, because the catch only shows a warning.
            mnuSaveOverWrite.Enabled = false;

            SaveDataToCIDItems(panelIDItem.Controls);

            try
            {
                m_IDDataMgr.SaveData();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, Resources.Title_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            mnuSaveOverWrite.Enabled = true;

            // When m_bNeedRefresh is set, both the main tree and the favorites tree are rebuilt
            // from the saved data.
            if (m_bNeedRefresh)
            {
                SetIDDataToTreeView();
                m_ViewTreeFav.SetDTFavoriteToTreeView();
            }

            // Cleared even if SaveData failed, so BeforeSelect will not flush again until
            // something sets the flag.
            m_bChange = false;
        }
        private void mnuOption_Click(object sender, EventArgs e)
        {
            // The sort type and folder-first setting are read before the dialog so that the tree
            // is rebuilt only when either of them changed.
            int iDirFirst = CFuncGen.GetRegDataInt("FolderFirst", 0);
            int iTreeViewSortType = CFuncGen.GetRegDataInt("SortTypeTree", CSortMgr.SORT_TYPE_NONE);
            CFrmOption frmOption = new CFrmOption(m_AppDataAll);
            if (frmOption.ShowDialog() == DialogResult.OK)
            {
                int iDirFirstNew = CFuncGen.GetRegDataInt("FolderFirst", 0);
                int iTreeViewSortTypeNew = CFuncGen.GetRegDataInt("SortTypeTree", CSortMgr.SORT_TYPE_NONE);
                if((iTreeViewSortType != iTreeViewSortTypeNew) ||
                (iDirFirst != iDirFirstNew))
                {
                    SetIDDataToTreeView();
                    m_ViewTreeFav.SetDTFavoriteToTreeView();
                    ShowEmptyData();
                }
                m_bChange = true;
                this.SaveData();

                // The login timer is restarted after the options are saved.
                SetLoginTimer();

            }

            // This check runs whatever the dialog returned. It saves first, then adds a top-level
            // folder node for the data ID the options form reports.
            if (frmOption.GetIDDataErrorFlag())
            {
                m_bChange = true;
                this.SaveData();

                CIDData cidNew = m_IDDataMgr.GetIDData(frmOption.GetIDDataNewID());
                TreeNode tvNodeNew = new TreeNode(cidNew.getName());
                tvNodeNew.Tag = cidNew;
                tvNodeNew.ImageKey = "folder_close48.png";
                tvNodeNew.SelectedImageKey = "folder_open48.png";
                // The node is added at the tree's top level, expanded, renumbered with ReSetSortNo
                // and selected before its children are added. The whole tree is then rebuilt from
                // the manager.
                tvIDData.Nodes.Add(tvNodeNew);
                tvNodeNew.Expand();
                ReSetSortNo(tvIDData.Nodes);
                tvIDData.SelectedNode = tvNodeNew;
                m_bChange = true;

                AddIDDataChildsToTreeView(tvNodeNew, cidNew);
                SetIDDataToTreeView();
                ShowEmptyData();
            }
        }
        private void mnuAppEnd_Click(object sender, EventArgs e)
        {
            // The login timer is stopped and closed before the final save and close.
            if (m_TimerLogin != null)
            {
                m_TimerLogin.Stop();
                m_TimerLogin.Close();
            }

            SaveData();

            Close();
        }

        private void mnuXMLReadFromIDListMgr_Click(object sender, EventArgs e)
        {
            openFDlg.CheckFileExists = true;
            openFDlg.Filter = Resources.Title_File_XML_Type_IDListMgr + "|*.xml";
            if (openFDlg.ShowDialog() == DialogResult.OK)
            {
                // The import fills a copy. When "XmlImpAllDel" is set, the copy is emptied first,
                // so the import replaces the data instead of adding to it. If the import fails,
                // the current manager stays untouched.
                var IDDataMgrTemp = m_IDDataMgr.GetIDDataMgrCopy();
                if (CFuncGen.GetRegDataBool("XmlImpAllDel", false))
                {
                    IDDataMgrTemp.RemoveAll();
                }
                CFrmProgress fProg = new CFrmProgress(IDDataMgrTemp, openFDlg.FileName, CIDDataCore.XML_TYPE_IDListMgr);
                fProg.ShowDialog();
                // On success, the copy becomes the manager both here and in m_AppDataAll, and both
                // trees are rebuilt before saving.
                if(fProg.GetResult())
                {
                    m_IDDataMgr = IDDataMgrTemp;
                    m_AppDataAll.SetIDDataMgr(IDDataMgrTemp);
                    SetIDDataToTreeView();
                    m_ViewTreeFav.SetDTFavoriteToTreeView();
                    m_bChange = true;
                    this.SaveData();
                }
            }
        }
        private void mnuXMLReadFromIDManager_Click(object sender, EventArgs e)
        {
            openFDlg.CheckFileExists = true;
            openFDlg.Filter = Resources.Title_File_XML_Type_IDManager + "|*.xml";
            if (openFDlg.ShowDialog() == DialogResult.OK)
            {
                // Same flow as the IDListMgr import; only the file filter and the XML type
                // constant differ.
                var IDDataMgrTemp = m_IDDataMgr.GetIDDataMgrCopy();
                if (CFuncGen.GetRegDataBool("XmlImpAllDel", false))
                {
                    IDDataMgrTemp.RemoveAll();
                }
                CFrmProgress fProg = new CFrmProgress(IDDataMgrTemp, openFDlg.FileName, CIDDataCore.XML_TYPE_IDManager);
                fProg.ShowDialog();
                if(fProg.GetResult())
                {
                    m_IDDataMgr = IDDataMgrTemp;
                    m_AppDataAll.SetIDDataMgr(IDDataMgrTemp);
                    SetIDDataToTreeView();
                    m_ViewTreeFav.SetDTFavoriteToTreeView();
                    m_bChange = true;
                    this.SaveData();
                }
            }
        }
        private void mnuXMLReadFromKPassV1_Click(object sender, EventArgs e)
        {
            openFDlg.CheckFileExists = true;
            openFDlg.Filter = Resources.Title_File_XML_Type_KPassV1 + "|*.xml";
            if (openFDlg.ShowDialog() == DialogResult.OK)
            {
                // Same copy-then-swap import, with the KPassV1 filter and XML type.
                var IDDataMgrTemp = m_IDDataMgr.GetIDDataMgrCopy();
                if (CFuncGen.GetRegDataBool("XmlImpAllDel", false))
                {
                    IDDataMgrTemp.RemoveAll();
                }

                CFrmProgress fProg = new CFrmProgress(IDDataMgrTemp, openFDlg.FileName, CIDDataCore.XML_TYPE_KPassV1);
                fProg.ShowDialog();  
                if(fProg.GetResult())
                {
                    m_IDDataMgr = IDDataMgrTemp;
                    m_AppDataAll.SetIDDataMgr(IDDataMgrTemp);
                    SetIDDataToTreeView();
                    m_ViewTreeFav.SetDTFavoriteToTreeView();
                    m_bChange = true;
                    this.SaveData();
                }
            }
        }
        private void mnuXMLSaveForIDListMgr_Click(object sender, EventArgs e)
        {
            CFrmChkPass frmChkPass = new CFrmChkPass();
            if (frmChkPass.ShowDialog() == DialogResult.OK)
            {
                //check pass(checking must be valid password)
                string strDBPath = CFuncGen.GetRegDataString("pathdatadb", "");
                string strDBFile = CFuncGen.GetRegDataString("DBFileName", "");
                // The entered password is checked against the database file found by combining the
                // stored path and file name. Nothing is exported unless it matches.
                if (CIDDataCore.isPassValid(System.IO.Path.Combine(strDBPath, strDBFile), frmChkPass.m_strPass))
                {
                    string strDeskTopPath = CIDDataCore.GetDefaultMntPath();
                    saveFDlg.InitialDirectory = strDeskTopPath;
                    saveFDlg.FileName = "";
                    saveFDlg.OverwritePrompt = true;
                    saveFDlg.AddExtension = true;
                    saveFDlg.DefaultExt = "xml";
                    saveFDlg.Filter = Resources.Title_File_XML_Type_IDListMgr + "|*.xml";
                    if (saveFDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The export writes from the live manager, not a copy, with the write XML
                        // type and an extra argument of 0.
                        CFrmProgress fProg = new CFrmProgress(m_IDDataMgr, saveFDlg.FileName, CIDDataCore.XML_TYPE_IDLISTMGR_WRITE, 0);
                        fProg.ShowDialog();
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Msg_Error_Pass_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }
        private void mnuTmplList_Click(object sender, EventArgs e)
        {
            CFrmTmplDataList frmTmplList = new CFrmTmplDataList(m_AppDataAll);
            frmTmplList.ShowDialog();
        }
        private void mnuTmplTypeList_Click(object sender, EventArgs e)
        {
            CFrmTmplItemTypeList frmTmplItemTypeList = new CFrmTmplItemTypeList(m_AppDataAll);
            frmTmplItemTypeList.ShowDialog();
        }

        private void mnuDBChange_Click(object sender, EventArgs e)
        {
            // Data is saved before the login dialog, because ShowLoginChange empties the manager.
            SaveData();
            ShowLoginChange();
        }
        private void mnuAppVer_Click(object sender, EventArgs e)
        {
            CFrmAboutMe frmAboutMe = new CFrmAboutMe(m_AppDataAll);
            frmAboutMe.ShowDialog();
        }


        private void tbarDBChange_Click(object sender, EventArgs e)
        {
            SaveData();
            ShowLoginChange();
        }
        private void ShowLoginChange()
        {
            // The form is disabled, made fully transparent and hidden while the current data is
            // cleared and the login dialog is shown.
            Enabled = false;
            this.Opacity = 0;
            this.Visible = false;

            if (m_IDDataMgr != null)
            {
                m_IDDataMgr.RemoveAll();
            }
            if(tvIDData.Nodes.Count > 0)
            {
                // The first node is selected before the nodes are cleared, which runs BeforeSelect
                // and AfterSelect against it while the data still exists.
                tvIDData.SelectedNode = tvIDData.Nodes[0];
            }
            tvIDData.Nodes.Clear();
            m_IDDataMgr = null;
            m_AppDataAll.SetIDDataMgr(null);

            CFrmLogin frmLogin = new CFrmLogin(m_AppDataAll);
            DialogResult result = frmLogin.ShowDialog();
            frmLogin.Dispose();

            if (result == DialogResult.OK)
            {
                // The login dialog stores the new manager in m_AppDataAll, and it is read back
                // from there. A new favorites view is created for each login.
                m_IDDataMgr = m_AppDataAll.GetIDDataMgr();
                tvIDData.SelectedNode = tvIDData.TopNode;
                m_tvNodeSelected = tvIDData.TopNode;
                SetIDDataToTreeView();
                m_ViewTreeFav = new CViewTreeFav(m_AppDataAll,this,tlStrip1lanvero,this.tvIDDataFav);    // 読み込んだDBのお気に入り
                m_ViewTreeFav.SetDTFavoriteToTreeView();
                this.Opacity = 100;
                Enabled = true;
                Visible = true;
                SetLoginTimer();   
            }
            else if (result == DialogResult.Cancel)
            {
                Enabled = true;    // 無効のままでは閉じない
                Close();    // 初回のログインと同じく、取り消したらデータの無い画面に戻らずに終える
            }
        
        }
        private void tvIDData_AfterExpand(object sender, TreeViewEventArgs e)
        {
            CIDData IDData = (CIDData)e.Node.Tag;
            if (IDData != null)
            {
                // The expanded state is stored on the data, and m_bChange is set so the state is
                // saved with the next save.
                IDData.setNodeExpand(true);
                m_bChange = true;
            }
        }
        private void tvIDData_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            CIDData IDData = (CIDData)e.Node.Tag;
            if (IDData != null)
            {
                IDData.setNodeExpand(false);
                m_bChange = true;
            }
        }

        /*
         * ************************************************************
         *  Context menu on TreeNode CIDData
         * ************************************************************
         */
        private void contmnuItemAdd_Click(object sender, EventArgs e)
        {
            // When the selection has no data, null is passed straight to ItemAdd. A folder
            // receives the new item itself, and an item passes its parent folder instead.
            CIDData CIDDataNow = (CIDData)m_tvNodeSelected.Tag;
            if (CIDDataNow == null)
            {
                ItemAdd(CIDDataNow);
            }
            else if (CIDDataNow.isFolder())
            {
                ItemAdd(CIDDataNow);
            }
            else
            {
                //Get Parent directory
                ItemAdd(CIDDataNow.getParent());
            }
            m_bChange = true;
            
            // Each context-menu change ends with SaveData, so structural edits are written
            // immediately.
            SaveData();
        }
        private void contmnuItemCopy_Click(object sender, EventArgs e)
        {
            CIDData CIDDataNow = (CIDData)m_tvNodeSelected.Tag;
            if (CIDDataNow != null)
            {
                // The copy is added under the source's parent, next to the original.
                var CIDDataParent = CIDDataNow.getParent();

                //Get Parent directory
                ItemCopy(CIDDataParent, CIDDataNow);
                m_bChange = true;

                SaveData();
            }

        }
        private void contmnuItemDel_Click(object sender, EventArgs e)
        {
            CIDData CIDDataNow = (CIDData)m_tvNodeSelected.Tag;
            if (CIDDataNow != null)
            {
                // The data and its children are removed from the manager, but only the favorite
                // entry of the selected data itself is removed.
                m_IDDataMgr.RemoveIDDataWithChild(CIDDataNow.getID());
                m_ViewTreeFav.RemoveDTFavorite(CIDDataNow);
                m_tvNodeSelected.Remove();
                m_bChange = true;
                
                SaveData();
            }

        }
        private void contmnuCatAdd_Click(object sender, EventArgs e)
        {
            CIDData CIDDataNow = (CIDData)m_tvNodeSelected.Tag;
            CatAdd(CIDDataNow);
            m_bChange = true;
            
            SaveData();
        }
        private void contmnuCatDel_Click(object sender, EventArgs e)
        {
            CIDData CIDDataNow = (CIDData)m_tvNodeSelected.Tag;
            if (CIDDataNow != null)
            {
                // A copy of the list from before the removal is compared with the list after it.
                // FindAll then yields every folder and item that disappeared with the selected
                // one.
                List<CIDData> lstIDDataBefore = new List<CIDData>(m_IDDataMgr.GetIDDataList());
                m_IDDataMgr.RemoveIDDataWithChild(CIDDataNow.getID());
                foreach (CIDData IDData in lstIDDataBefore.FindAll(d => !m_IDDataMgr.GetIDDataList().Contains(d)))
                {
                    m_ViewTreeFav.RemoveDTFavorite(IDData);    // 一緒に消えたフォルダ・項目のお気に入りも消す
                }
                m_tvNodeSelected.Remove();
                m_bChange = true;
                
                SaveData();
            }
        }

        private void CatAdd(CIDData IDDataParent, CIDData IDDataNew)
        {
            // The new folder node goes under the tree's current selection, which is then expanded
            // and renumbered. With no selection, the node is never added, but m_bChange is still
            // set.
            TreeNode tvNodeNew = new TreeNode(IDDataNew.getName());
            tvNodeNew.Tag = IDDataNew;
            tvNodeNew.ImageKey = "folder_close48.png";
            tvNodeNew.SelectedImageKey = "folder_open48.png";
            TreeNode tvNodeTreeSelected = tvIDData.SelectedNode;
            if (tvNodeTreeSelected != null)
            {
                tvNodeTreeSelected.Nodes.Add(tvNodeNew);
                tvNodeTreeSelected.Expand();
                ReSetSortNo(tvIDData.Nodes);
                tvIDData.SelectedNode = tvNodeNew;
            }
            m_bChange = true;
        }


    }
}

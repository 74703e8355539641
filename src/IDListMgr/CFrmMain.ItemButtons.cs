/*
 * Handles the buttons and edit events on the main form's item panel. They copy an item's value to
 * the clipboard, send it to another window, open URLs in a chosen browser, start mail, track edits
 * and add items from templates. Each handler reads the CIDItem from the sender's Tag and gets the
 * item name by stripping a fixed prefix from the control name. It then finds the item's panel in
 * panelIDItem as "<kind>-<name>" and reads the value control at a fixed child index, so these
 * indices must match the order in which each panel kind's children were added. Edits set m_bChange
 * and write control values back through SaveDataToCIDItems, while additions change
 * m_lstDataItemTemp, renumber it and save. Internet Explorer is driven through SHDocVw automation
 * so a URL can open as a tab in an existing window.
 */
using IDListMgr.ClsGen;
using IDListMgr.ExtCtrl;
using IDListMgr.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IDListMgr
{
    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class CFrmMain : Form
    {
        /// <summary>
        /// クリップボードへ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToClipB_Click(object sender, EventArgs e)
        {
            // The sender is the button, whose Tag carries the item and whose name is "btn1-" plus
            // the item name. For example "btn1-Pass" becomes "Pass", and for a text item the
            // lookup is "panelText-Pass".
            Button btn = (Button)sender;
            CIDItem cItem = (CIDItem)btn.Tag;
            String strName = btn.Name.Replace("btn1-", "");
            String strData = "";
            // The item type selects both the panel prefix and the child index of the value
            // control; the same type-to-index table is repeated in the paste handler and in
            // txtName_TextChanged.
            if (cItem.getItemType() == CIDItem.ITEM_TYPE_DATETIME)
            {
                // Find with false searches only the direct children of panelIDItem; if no panel
                // matches, strData stays empty and an empty string is placed on the clipboard.
                Control[] ctrls = panelIDItem.Controls.Find("panelDateTime-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    DateTimePicker datePickerCtrl = (DateTimePicker)panelItem.Controls[5];
                    DateTimePicker timePickerCtrl = (DateTimePicker)panelItem.Controls[7];
                    // Date and time live in two separate pickers (children 5 and 7), so the date
                    // part of one and the time part of the other are joined with a single space.
                    strData = datePickerCtrl.Value.ToString("yyyy/MM/dd") + " " + timePickerCtrl.Value.ToString("HH:mm:ss");
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_DATE)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelDate-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    DateTimePicker datePickerCtrl = (DateTimePicker)panelItem.Controls[5];
                    // A date-only item is formatted with the picker's full value, time part
                    // included.
                    strData = datePickerCtrl.Value.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_TIME)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelTime-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    DateTimePicker timePickerCtrl = (DateTimePicker)panelItem.Controls[5];
                    // A time item keeps its value in child 5 and is formatted with both date and
                    // time parts.
                    strData = timePickerCtrl.Value.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_URL
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_IE
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
            {
                // Every URL variant and mail share the "panelUrl-" layout, where the text box is
                // child 7.
                Control[] ctrls = panelIDItem.Controls.Find("panelUrl-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[7];
                    strData = txtData.Text;
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_PIC)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelPic-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    // Picture panels keep the path text box at child 5, one position earlier than
                    // file and text panels.
                    TextBox txtData = (TextBox)panelItem.Controls[5];
                    strData = txtData.Text;
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_FILE)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelFile-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[6];
                    strData = txtData.Text;
                }
            }
            else
            {
                // Any type not matched above is read as a text panel, with the text box at child
                // 6.
                Control[] ctrls = panelIDItem.Controls.Find("panelText-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[6];
                    strData = txtData.Text;
                }
            }
            // The ClipBDel registry flag (default false) is inverted into the copy argument of
            // Clipboard.SetDataObject. When the flag is false the data stays on the clipboard
            // after the application exits; when it is true the data is not kept.
            Boolean bDel = CFuncGen.GetRegDataBool("ClipBDel", false);
            DataObject cbData = new DataObject();
            cbData.SetData(strData);
            Clipboard.SetDataObject(cbData, !bDel);
        }

        /// <summary>
        /// 前面のウインドウへ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToOtherApp_Click(object sender, EventArgs e)
        {
            // Calls the overload that takes only the form, with no item data.
            InsertWinPrevToOtherApp(this);
        }

        /// <summary>
        /// 貼り付けへ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToPaste_Click(object sender, EventArgs e)
        {
            // Same lookup as the clipboard handler but with the "btn2-" prefix, so "btn2-Pass"
            // resolves to "Pass".
            Button btn = (Button)sender;
            CIDItem cItem = (CIDItem)btn.Tag;
            String strName = btn.Name.Replace("btn2-", "");
            String strData = "";
            // This extraction mirrors the clipboard handler branch for branch; a change to a panel
            // layout has to be applied to both.
            if (cItem.getItemType() == CIDItem.ITEM_TYPE_DATETIME)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelDateTime-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    DateTimePicker datePickerCtrl = (DateTimePicker)panelItem.Controls[5];
                    DateTimePicker timePickerCtrl = (DateTimePicker)panelItem.Controls[7];
                    strData = datePickerCtrl.Value.ToString("yyyy/MM/dd") + " " + timePickerCtrl.Value.ToString("HH:mm:ss");
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_DATE)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelDate-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    DateTimePicker datePickerCtrl = (DateTimePicker)panelItem.Controls[5];
                    strData = datePickerCtrl.Value.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_TIME)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelTime-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    DateTimePicker timePickerCtrl = (DateTimePicker)panelItem.Controls[5];
                    strData = timePickerCtrl.Value.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_URL
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_IE
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelUrl-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[7];
                    strData = txtData.Text;
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_PIC)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelPic-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[5];
                    strData = txtData.Text;
                }
            }
            else if (cItem.getItemType() == CIDItem.ITEM_TYPE_FILE)
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelFile-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[6];
                    strData = txtData.Text;
                }
            }
            else
            {
                Control[] ctrls = panelIDItem.Controls.Find("panelText-" + strName, false);
                if (ctrls != null && ctrls.Length > 0)
                {
                    Panel panelItem = (Panel)ctrls[0];
                    TextBox txtData = (TextBox)panelItem.Controls[6];
                    strData = txtData.Text;
                }
            }
            // The extracted text is sent along with the item itself, so the receiving method can
            // also act on the item's type.
            InsertWinPrevToOtherApp(this, strData, cItem);
        }

        /// <summary>
        /// URL開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUrl_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            CIDItem cItem = (CIDItem)btn.Tag;
            // The URL button's name carries "btnUrl-", and the remaining suffix is shared with the
            // item's "panelUrl-" panel.
            String strName = btn.Name.Replace("btnUrl-", "");
            Control[] ctrls = panelIDItem.Controls.Find("panelUrl-" + strName, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                Panel panelItem = (Panel)ctrls[0];
                TextBox txtData = (TextBox)panelItem.Controls[7];

                try
                {
                    // Nothing opens for an empty text box.
                    if (!String.IsNullOrEmpty(txtData.Text) && txtData.Text.Length > 0)
                    {
                        String strBrowserPath = "";
                        // The browser is chosen from the template item's type rather than the
                        // item's own type (except for plain URL below); if the item has no
                        // template item, nothing opens.
                        CTmplItem cTmpItem = cItem.getTmplItem();
                        if (cTmpItem != null)
                        {
                            // A plain URL type, on either the template item or the item, is handed
                            // to Process.Start as a bare string, so the shell opens it with the
                            // default handler.
                            if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL
                                || cItem.getItemType() == CIDItem.ITEM_TYPE_URL)
                            {
                                String strDefaultBrowser = CFuncGen.GetDefaultBrowserFileNameWithoutExt();
                                Process.Start(txtData.Text);
                            }
                            else if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE)
                            {
                                // Each named browser follows the same pattern: resolve its
                                // executable path, fall back to opening through the shell when the
                                // path is empty, otherwise start the executable with the URL as
                                // its argument.
                                strBrowserPath = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_EDGE);
                                if (String.IsNullOrEmpty(strBrowserPath))
                                {
                                    Process.Start(txtData.Text);
                                }
                                else
                                {
                                    Process.Start(strBrowserPath, txtData.Text);
                                }
                            }
                            else if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL_IE)
                            {
                                // A resolved IE path goes through OpenIE instead, which tries to
                                // reuse an existing IE window as a new tab before starting the
                                // executable.
                                strBrowserPath = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_IE);
                                if (String.IsNullOrEmpty(strBrowserPath))
                                {
                                    Process.Start(txtData.Text);
                                }
                                else
                                {
                                    OpenIE(strBrowserPath, txtData.Text);
                                }
                            }
                            else if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX)
                            {
                                strBrowserPath = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_FIREFOX);
                                if (String.IsNullOrEmpty(strBrowserPath))
                                {
                                    Process.Start(txtData.Text);
                                }
                                else
                                {
                                    Process.Start(strBrowserPath, txtData.Text);
                                }
                            }
                            else if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME)
                            {
                                strBrowserPath = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_CHROME);
                                if (String.IsNullOrEmpty(strBrowserPath))
                                {
                                    Process.Start(txtData.Text);
                                }
                                else
                                {
                                    Process.Start(strBrowserPath, txtData.Text);
                                }
                            }
                            else if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI)
                            {
                                strBrowserPath = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_SAFARI);
                                if (String.IsNullOrEmpty(strBrowserPath))
                                {
                                    Process.Start(txtData.Text);
                                }
                                else
                                {
                                    Process.Start(strBrowserPath, txtData.Text);
                                }
                            }
                            else if (cTmpItem.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER)
                            {
                                // For the "other" browser type the path is looked up by the
                                // template item's name instead of by a browser constant.
                                strBrowserPath = CFuncGen.GetBrowserOtherPath(cTmpItem.getName());
                                if (String.IsNullOrEmpty(strBrowserPath))
                                {
                                    Process.Start(txtData.Text);
                                }
                                else
                                {
                                    Process.Start(strBrowserPath, txtData.Text);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception whose message contains this code gets its own resource message;
                    // any other exception shows its raw message. Both use the error title.
                    if (ex.Message != null
                        && ex.Message.IndexOf("800704A6") >= 0)
                    {
                        MessageBox.Show(Resources.Error_IE_Closing, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// IEを開く
        /// </summary>
        /// <param name="strIEPath"></param>
        /// <param name="strUrl"></param>
        private void OpenIE(String strIEPath, String strUrl)
        {
            // ShellWindows enumerates open shell windows; the loop below keeps only those whose
            // FullName file name, lower-cased, is "iexplore.exe".
            SHDocVw.ShellWindows shellWnd = new SHDocVw.ShellWindows();
            // This button is used as a progress indicator: it turns red while the page loads and
            // green once the wait loop ends.
            Button btnWinToApp = (Button)GetContrlOnUserCtrl("CCtrlIDDataInfoView", "btnToOtherApp1");
            SHDocVw.InternetExplorer ie = null;

            // 既存のIEがあるか確認
            if (shellWnd.Count > 0)
            {
                foreach (SHDocVw.InternetExplorer oIE in shellWnd)
                {
                    // プロセス名称を取得
                    if (oIE != null &&
                        String.Compare(Path.GetFileName(oIE.FullName).ToLower(), "iexplore.exe") == 0)
                    {
                        SHDocVw.InternetExplorer wnd = oIE;

                        // 取得できたら処理を抜ける
                        if (wnd != null)
                        {
                            CFuncGen.d("OpenIE", "Open-Tab-Start");
                            // The URL opens as a new tab in the first matching IE window, and the
                            // loop stops after that first match.
                            ie = openNewInternetExplorerTab(ref wnd, strUrl);
                            CFuncGen.d("OpenIE", "Open-Tab-End");
                            break;
                        }
                    }
                }
            }
            
            // A new IE process is started only when no existing IE window was found or opening the
            // tab returned null.
            if (ie == null)
            {
                ie = OpenNewIEFromExe(strIEPath, strUrl);
            }

            if (ie != null)
            {
                btnWinToApp.BackColor = Color.Red;
                // DoEvents keeps the form responsive while waiting. The loop ends as soon as Busy
                // is false or ReadyState reaches complete.
                while (ie.Busy && ie.ReadyState < SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
                {
                    Application.DoEvents();    // 読み込み中も画面を止めない
                }
                ChangeBtnToOtherAppColor();
                // The HWND of the window or tab returned above is brought to the foreground.
                CWinApi.SetForegroundWindow(new IntPtr(ie.HWND));
            }
            ie = null;
        }

        /// <summary>
        /// 新規IE起動
        /// </summary>
        /// <param name="strIEPath"></param>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        private SHDocVw.InternetExplorer OpenNewIEFromExe(String strIEPath, String strUrl)
        {
            CFuncGen.d("OpenNewIEFromExe", "Process.Start-Start");
            // The executable is started first, and then the shell windows are enumerated right
            // away. The result therefore depends on which IE windows ShellWindows lists at that
            // moment.
            Process.Start(strIEPath, strUrl);
            CFuncGen.d("OpenNewIEFromExe", "Process.Start-End");
            SHDocVw.InternetExplorer ieNew = null;
            SHDocVw.ShellWindows shellWnd = new SHDocVw.ShellWindows();
            if (shellWnd.Count > 0)
            {
                foreach (SHDocVw.InternetExplorer oIE in shellWnd)
                {
                    // プロセス名称を取得
                    if (oIE != null &&
                        String.Compare(Path.GetFileName(oIE.FullName).ToLower(), "iexplore.exe") == 0)
                    {
                        // This assignment runs for every match, so the last IE window in
                        // enumeration order is returned; null is returned when none is listed.
                        ieNew = oIE;
                    }
                }
            }
            return ieNew;
        }

        /// <summary>
        /// ボタンの色変え
        /// </summary>
        private void ChangeBtnToOtherAppColor()
        {
            Button btnWinToApp = (Button)GetContrlOnUserCtrl("CCtrlIDDataInfoView", "btnToOtherApp1");
            // Restores the green state that OpenIE replaces with red while a page loads.
            btnWinToApp.BackColor = Color.Green;
        }

        /// <summary>
        /// IE新規インスタンス作成
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public SHDocVw.InternetExplorer openNewInternetExplorerInstance(string url)
        {
            // Creates a new automation instance from a fixed CLSID through COM activation rather
            // than by starting an executable.
            SHDocVw.InternetExplorer userIE =
                        (SHDocVw.InternetExplorer)Activator.CreateInstance(
                        Type.GetTypeFromCLSID(
                        new Guid("0002DF01-0000-0000-C000-000000000046"))
                        );

            // Type.Missing fills the optional Navigate2 arguments, which must be passed by ref.
            object tmpInstance = System.Type.Missing;

            // Window placement comes from stored settings: a non-maximized setting applies the
            // saved rectangle, and a maximized one calls ShowWindow on the window handle instead.
            CFuncGen.CIEWindowSize IEWindowSize = CFuncGen.GetIEWindowSize();
            if (!IEWindowSize.Maximized)
            {
                // サイズを設定
                userIE.Top = IEWindowSize.rect.Top;
                userIE.Left = IEWindowSize.rect.Left;
                userIE.Width = IEWindowSize.rect.Width;
                userIE.Height = IEWindowSize.rect.Height;
            }
            else
            {
                // 最大化
                CWinApi.ShowWindow((IntPtr)userIE.HWND, CWinApi.SW_MAXIMIZE);
            }

            // Navigation is started before the window is made visible.
            userIE.Navigate2(url, ref tmpInstance, ref tmpInstance, ref tmpInstance, ref tmpInstance);
            userIE.Visible = true;

            CFuncGen.d("openNewInternetExplorerInstance", "Open-NewIE");

            return userIE;
        }

        /// <summary>
        /// IE新規タブ作成
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public SHDocVw.InternetExplorer openNewInternetExplorerTab(ref SHDocVw.InternetExplorer ie, string url)
        {
            object tabNav = "test";
            SHDocVw.ShellWindows shellWnd = new SHDocVw.ShellWindows();
            // The window count is taken before navigating, so the new tab can be detected as an
            // increase in ShellWindows.Count.
            int beforeShellWndNumber = shellWnd.Count;

            // Tabで新たにページを開く
            SHDocVw.InternetExplorer ieReturn;
            // navOpenInNewTab asks the existing window to open the URL in a new tab instead of
            // replacing its current page.
            ie.Navigate2(url, CFrmMain.BrowserNavConstants.navOpenInNewTab, ref tabNav);
            ie.Visible = true;

            ieReturn = ie;    // 新しいタブが数えられなければ、タブを開いたウィンドウ

            // Polls Count up to 100000 times with no sleep or message pumping, and stops as soon
            // as the count grows.
            for (int i = 0; i < 100000; ++i)
            {
                // タブ開いたかどうかを確認
                if (beforeShellWndNumber < shellWnd.Count)
                {
                    break;
                }
            }
            // If the count grew, the last entry in ShellWindows is taken as the new tab; the ??
            // keeps the original window if Item returns null.
            if (beforeShellWndNumber < shellWnd.Count)
            {
                ieReturn = shellWnd.Item(shellWnd.Count - 1) ?? ie;
            }
            // Writes the chosen window's name, URL and title to the debug log, which shows which
            // window the caller will bring forward.
            CFuncGen.d("TabUrl:", ieReturn.Name + ":" + ieReturn.LocationURL + ":" + ieReturn.LocationName);

            shellWnd = null;

            return ieReturn;
        }

        /// <summary>
        /// Mail送信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMail_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            CIDItem cItem = (CIDItem)btn.Tag;
            // Strips "btnUrl-" just as the URL handler does, so the suffix resolves to the shared
            // "panelUrl-" panel.
            String strName = btn.Name.Replace("btnUrl-", "");
            Control[] ctrls = panelIDItem.Controls.Find("panelUrl-" + strName, false);
            if (ctrls != null && ctrls.Length > 0)
            {
                Panel panelItem = (Panel)ctrls[0];
                TextBox txtData = (TextBox)panelItem.Controls[7];

                try
                {
                    if (!String.IsNullOrEmpty(txtData.Text) && txtData.Text.Length > 0)
                    {
                        CTmplItem cTmpItem = cItem.getTmplItem();
                        // A mail is started only when the template item exists and is of mail
                        // type. The "mailto:" prefix makes the shell open the default mail client
                        // with the text as recipient.
                        if (cTmpItem != null
                            && cTmpItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
                        {
                            Process.Start("mailto:" + txtData.Text);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to start the mail client is shown as its raw message under the
                    // error title.
                    MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 日付・時刻変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpData_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtpData = (DateTimePicker)sender;
            CIDItem cItem = (CIDItem)dtpData.Tag;
            // The stored data is parsed with DateTime.Parse, which throws if the stored string is
            // not a valid date. The flag is only ever set here, never cleared.
            if (dtpData.Value.CompareTo(DateTime.Parse(cItem.getData())) != 0)
            {
                // 変更
                m_bChange = true;
            }
        }

        /// <summary>
        /// テキスト変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The same handler serves every item text box; its name is "txtData-" plus the item
            // name.
            TextBox txtData = (TextBox)sender;
            String strData = txtData.Text;
            CIDItem cItem = (CIDItem)((Control)sender).Tag;
            // Text boxes without an item in their Tag only produce a debug log entry.
            if (cItem != null)
            {
                // URL・メールの場合、リンクボタン状態を更新
                if (cItem.getItemType() == CIDItem.ITEM_TYPE_URL
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_IE
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE
                    || cItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
                {
                    String strName = txtData.Name.Replace("txtData-", "");
                    Control[] ctrls = panelIDItem.Controls.Find("panelUrl-" + strName, false);
                    if (ctrls != null && ctrls.Length > 0)
                    {
                        Panel panelItem = (Panel)ctrls[0];
                        // Child 5 of a URL panel is the link button. Non-empty text enables it
                        // with a mail or go icon; empty text disables it and swaps the current
                        // image for a disabled rendering based on the back color.
                        Button btnUrl = (Button)panelItem.Controls[5];
                        if (strData.Length > 0)
                        {
                            btnUrl.Enabled = true;
                            ImageList imageList = m_AppDataAll.GetPicMgr().GetIconOtherImageList();
                            if(cItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
                            {
                                btnUrl.BackgroundImage = imageList.Images["ic_mailsend.png"];
                            }
                            else
                            {
                                btnUrl.BackgroundImage = imageList.Images["ic_go.png"];
                            }
                            btnUrl.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                        else
                        {
                            btnUrl.Enabled = false;
                            btnUrl.BackgroundImage = CPicMgr.GetBitmapDisabled(
                                                    btnUrl.BackgroundImage, btnUrl.BackColor);
                        }
                        // Layout is set once more after either branch so the disabled image is
                        // stretched as well.
                        btnUrl.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
                else if (cItem.getItemType() == CIDItem.ITEM_TYPE_PIC)
                {
                    // Only a picture that is referenced by path (not included) and a non-empty
                    // text is reloaded; the text is used as a file path.
                    if (!cItem.isPicInclude() && strData.Length > 0)
                    {
                        String strName = txtData.Name.Replace("txtData-", "");
                        Control[] ctrls = panelIDItem.Controls.Find("panelPic-" + strName, false);
                        if (ctrls != null && ctrls.Length > 0)
                        {
                            Panel panelItem = (Panel)ctrls[0];
                            // Child 8 of a picture panel is the preview box. A missing file or a
                            // FileNotFoundException shows the "FileNotFound.png" resource image
                            // instead, and other exceptions are not caught here.
                            PictureBox picItem = (PictureBox)panelItem.Controls[8];
                            Image bmpPic = null;
                            if (File.Exists(strData))
                            {
                                try
                                {
                                    bmpPic = CPicData.GetImageFromPath(strData);
                                }
                                catch (FileNotFoundException)
                                {
                                    bmpPic = CPicData.GetImageFromResKey("FileNotFound.png");
                                }
                            }
                            else
                            {
                                bmpPic = CPicData.GetImageFromResKey("FileNotFound.png");
                            }
                            picItem.BackgroundImage = bmpPic;
                        }
                    }
                }
                else if (cItem.getItemType() == CIDItem.ITEM_TYPE_FILE)
                {
                    String strName = txtData.Name.Replace("txtData-", "");
                    Control[] ctrls = panelIDItem.Controls.Find("panelFile-" + strName, false);
                    if (ctrls != null && ctrls.Length > 0)
                    {
                        Panel panelItem = (Panel)ctrls[0];
                        // Child 5 of a file panel is the open button, enabled with its icon only
                        // while the path text is non-empty.
                        Button btnFile = (Button)panelItem.Controls[5];
                        if (strData.Length > 0)
                        {
                            btnFile.Enabled = true;
                            ImageList imageList = m_AppDataAll.GetPicMgr().GetIconOtherImageList();
                            btnFile.BackgroundImage = imageList.Images["open_48.png"];
                            btnFile.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                        else
                        {
                            btnFile.Enabled = false;
                            btnFile.BackgroundImage = CPicMgr.GetBitmapDisabled(
                                                    btnFile.BackgroundImage, btnFile.BackColor);
                        }
                        btnFile.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
                // 変更した
                if (strData.Length > 0 && String.Compare(strData, cItem.getData()) != 0)
                {
                    m_bChange = true;
                }

                // 変更によりデータ情報更新
                SaveDataToCIDItems(panelIDItem.Controls);
            }
            else
            {
                CFuncGen.d("txtName_TextChanged", txtData.Name + ":" + strData);
            }
        }

        #region ヘッダメニュー

        /// <summary>
        /// ID情報アイテム追加（テンプレート）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemAddFromTmpl_Click(object sender, EventArgs e)
        {
            // Opens the template list dialog; items are added only when it closes with OK.
            CFrmTmplDataList frmTmplList = new CFrmTmplDataList(m_AppDataAll, true);
            if (frmTmplList.ShowDialog() == DialogResult.OK)
            {
                // 現在のコントロール情報を保存
                SaveDataToCIDItems(panelIDItem.Controls);
                RemoveEmptyLabel();

                // With the ItemAddFromTmplAllDel flag set, every existing item is dropped and the
                // view is rebuilt empty before the template's items are added.
                if (CFuncGen.GetRegDataBool("ItemAddFromTmplAllDel",false))
                {
                    m_lstDataItemTemp.Clear();
                    SetIDItemToItemView(m_IDDataSelected);
                }

                // Layout is suspended while one panel per template item is created, then resumed
                // once all are in place.
                panelIDItem.SuspendLayout();
                int nSortNo = 0;
                foreach (CTmplItem cTmplItem in frmTmplList.GetTmplDataSelected().GetTmplItemList())
                {
                    CIDItem cIDItem = new CIDItem();
                    cIDItem.SetIDItemFromTmplItem(cTmplItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                    // GetEmptyID returns the same value on each call because new items are not yet
                    // in the data, so nSortNo is added. If it returns 7 and the template has three
                    // items, their IDs are 7, 8 and 9.
                    cIDItem.setID(m_IDDataSelected.GetEmptyID() + nSortNo);   // 追加分はまだ項目に入っていないので番号をずらす
                    // Provisional sort numbers 0, 10, 20 are replaced when ReSetIDItemSortNo
                    // renumbers the whole list.
                    cIDItem.setSortNo(nSortNo*10);
                    m_lstDataItemTemp.Add(cIDItem);
                    CreateCtrlToPanel(cIDItem);
                    nSortNo++;
                }
                ReSetIDItemSortNo(m_lstDataItemTemp);

                panelIDItem.ResumeLayout();

                // 削除ボタン制御
                Button btnDel = (Button)panelIDItem.Controls["CCtrlIDDataInfoView"].Controls["btnItemAllDel"];
                if (btnDel != null)
                {
                    // Items now exist, so the delete-all button on the info view is enabled.
                    btnDel.Enabled = true;
                }

                m_bChange = true;
                // The change flag is set before SaveData so the addition is stored.
                SaveData();
            }
        }

        /// <summary>
        /// ID情報アイテム追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemAdd_Click(object sender, EventArgs e)
        {
            // The dialog returns both the chosen template item and the position at which to insert
            // it.
            CFrmCtrlTypeSelectAdd frmCtrlSelectAdd = new CFrmCtrlTypeSelectAdd(m_AppDataAll, m_IDDataSelected);
            if (frmCtrlSelectAdd.ShowDialog() == DialogResult.OK)
            {
                // 現在のコントロール情報を保存
                SaveDataToCIDItems(panelIDItem.Controls);

                CTmplItem cTmplItem = frmCtrlSelectAdd.GetTmplItemSelected();
                int nAddPos = frmCtrlSelectAdd.GetAddPos();

                CIDItem cIDItem = new CIDItem();
                // Only a template item with a parent template is added; otherwise the dialog
                // result is ignored.
                CTmplData cTmpData = cTmplItem.getTmplDataParent();
                if (cTmpData != null)
                {
                    RemoveEmptyLabel();

                    List<CTmplItem> lstTempTmpl = cTmpData.GetTmplItemList();

                    cIDItem.SetIDItemFromTmplItem(cTmplItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());

                    if (m_IDDataSelected != null)
                    {
                        // The new item gets the first free ID and a provisional sort number equal
                        // to the current count. It is inserted at nAddPos before renumbering, so
                        // with four items and nAddPos 1 it lands second.
                        cIDItem.setID(m_IDDataSelected.GetEmptyID());
                        cIDItem.setSortNo(m_lstDataItemTemp.Count);
                        m_lstDataItemTemp.Insert(nAddPos, cIDItem);
                        ReSetIDItemSortNo(m_lstDataItemTemp);
                        SaveDataToCIDItems(panelIDItem.Controls);
                        // The whole item view is rebuilt from the selected data, so the inserted
                        // item appears at its new position.
                        SetIDItemToItemView(m_IDDataSelected);

                        // 削除ボタン制御
                        Button btnDel = (Button)panelIDItem.Controls["CCtrlIDDataInfoView"].Controls["btnItemAllDel"];
                        if (btnDel != null)
                        {
                            btnDel.Enabled = true;
                        }

                        // The change flag is set and the data saved at once, as in the template
                        // path.
                        m_bChange = true;
                        SaveData();
                    }
                }
            }
        }
        #endregion
    }
}

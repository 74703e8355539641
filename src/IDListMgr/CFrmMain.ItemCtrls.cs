/*
 * Builds the row of controls for one ID item inside panelIDItem, choosing the layout by the item's
 * type. Each branch gets a new panel from GetPanelForCtrl at the running offset
 * m_CtrlCordinateMgr.iYDataCtrlPrev and index iIndex, and lets AddCtrlToFrontParts add the common
 * leading parts. It then adds the type's own text box, pickers, check boxes or buttons, each
 * carrying the item in Tag so the shared event handlers can reach it. After the branch, the panel
 * takes the item's data and Tag, joins panelIDItem and gets a tools button. The shared offset and
 * index then advance, so items must be passed in the order they are to appear.
 */
using IDListMgr.ClsGen;
using IDListMgr.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IDListMgr
{
    public partial class CFrmMain : Form
    {
        // IDアイテムのアイテムタイプ別のコントロールにぶら下げ スキンの設定のみ（編集操作等一切なし）
        // SetIDItemToItemView で使用 IDアイテムパネルに配置して使うのはこちら！
        private void CreateCtrlToPanel(CIDItem IDItem)
        {
            // The image list is fetched once and shared by the per-type buttons and by the tools
            // button added after the type branches.
            var imglIconOther = m_AppDataAll.GetPicMgr().GetIconOtherImageList();
            // Every branch, the final else included, assigns this, so the code after the if/else
            // chain always has a panel to finish.
            Panel panelAdd = null;

            // ID　テキスト(小)タイプ
            if (IDItem.getItemType() == CIDItem.ITEM_TYPE_ID)
            {
                // x is always 0 and y is the running offset, so panels stack vertically; the index
                // gives each panel, and later each control name, a unique suffix.
                var panel = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Text");
                panelAdd = panel;


                // AddCtrlToFrontParts runs before any type-specific control. The URL and File
                // branches later cast panel.Controls[CTRL_INDEX_IDITEM_NAME] to TextBox, so
                // anything added ahead of this call would shift that index.
                AddCtrlToFrontParts(panel, IDItem);

                //CheckBox
                var checkBox = new CheckBox();
                panel.Controls.Add(checkBox);
                // Every control in one panel shares the "-" + iIndex suffix, e.g. index 3 gives
                // "chkMask-3" and "txtData-3", which ties the controls of one row together by
                // name.
                checkBox.Name = "chkMask-" + m_CtrlCordinateMgr.iIndex.ToString();
                checkBox.Bounds = new Rectangle(81, 25, 16, 16);
                // The handler is attached before Checked is set on the next lines. When
                // isPassHide() is true, switching from the default false raises
                // chkMask_CheckedChanged while the row is still being built.
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Checked = IDItem.isPassHide();
                m_toolTip1.SetToolTip(checkBox, Resources.Title_Pass_Mask_Check);

                //TextBox
                var textBox = new TextBox();
                panel.Controls.Add(textBox);
                textBox.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                var checkBoxLoc = checkBox.Location.X + checkBox.Width;
                // The box starts right after the check box (81 + 16 = 97) and stops 31 px short of
                // the right edge, where the tools button sits. With a client width of 500 it gets
                // 500 - 128 = 372 px.
                textBox.Bounds = new Rectangle(checkBoxLoc, 23, panelIDItem.ClientSize.Width - (checkBoxLoc + 31), 20);
                if (IDItem.isPassHide())
                {
                    // Without the hide flag PasswordChar keeps its default, so the text shows in
                    // clear.
                    textBox.PasswordChar = '*';
                }
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // TextChanged is hooked before Text is assigned below, so non-empty item data
                // raises txtName_TextChanged once during construction.
                textBox.TextChanged += new EventHandler(txtName_TextChanged);
                textBox.Enabled = !IDItem.getTmplItem().isNoEditData();
                // MaxLength only limits what the user types; the stored data assigned on the next
                // lines is shown in full even if longer.
                textBox.MaxLength = IDItem.getTmplItem().getMaxLength();
                textBox.Tag = IDItem;
                textBox.Text = IDItem.getData();

            }
            // パスワード　テキスト(小)タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_PASSWORD)
            {
                // Password rows use the same layout as ID rows, plus Enter/Leave handlers and a
                // generator button on the right.
                var panel = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Text");
                panelAdd = panel;

                AddCtrlToFrontParts(panel, IDItem);

                //CheckBox
                var checkBox = new CheckBox();
                panel.Controls.Add(checkBox);
                checkBox.Name = "chkMask-" + m_CtrlCordinateMgr.iIndex.ToString();
                checkBox.Bounds = new Rectangle(81, 25, 16, 16);
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Checked = IDItem.isPassHide();
                // A transparent back color lets the panel's background show through the check box;
                // the ID branch leaves it at its default.
                checkBox.BackColor = Color.Transparent;
                m_toolTip1.SetToolTip(checkBox, Resources.Title_Pass_Mask_Check);

                //TextBox
                var textBox = new TextBox();
                panel.Controls.Add(textBox);
                textBox.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                var checkBoxLoc = checkBox.Location.X + checkBox.Width;
                // The 55 px reserve leaves room for the generator button and the tools button.
                // With a client width of 500 the box spans 97 to 445, the generator button 447 to
                // 470 and the tools button 470 to 498.
                textBox.Bounds = new Rectangle(checkBoxLoc, 23, panelIDItem.ClientSize.Width - (checkBoxLoc + 55), 20);
                if (IDItem.isPassHide())
                {
                    textBox.PasswordChar = '*';
                }
                else
                {
                    // Setting (char)0 explicitly turns off masking.
                    textBox.PasswordChar = (char)0;
                }
                textBox.TextChanged += new EventHandler(txtName_TextChanged);
                // Only password rows get Enter and Leave handlers, so focus changes in this box
                // have their own handling in TxtData_Enter_Password and TxtData_Leave_Password.
                textBox.Enter += new EventHandler(TxtData_Enter_Password);
                textBox.Leave += new EventHandler(TxtData_Leave_Password);
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                textBox.Enabled = !IDItem.getTmplItem().isNoEditData();
                textBox.MaxLength = IDItem.getTmplItem().getMaxLength();
                textBox.Tag = IDItem;
                textBox.Text = IDItem.getData();


                //Button　パスワード生成
                var button = new Button();
                panel.Controls.Add(button);
                button.Name = "btnPassGen-" + m_CtrlCordinateMgr.iIndex.ToString();
                // Positioned from the current client width and anchored right, so it stays next to
                // the tools button when the panel is resized.
                button.Bounds = new Rectangle(panelIDItem.ClientSize.Width - 53, 22, 23, 23);
                button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                button.Tag = IDItem;
                button.BackgroundImage = imglIconOther.Images["ic_keyplus.png"];
                button.BackgroundImageLayout = ImageLayout.Stretch;
                button.BackColor = SystemColors.ButtonFace;
                button.Click += new EventHandler(btnPassGen_Click);
                m_toolTip1.SetToolTip(button, Resources.btn_Pass_Gen);


            }
            // 日時　テキスト(小)タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_DATETIME)
            {
                // Date-and-time rows get two pickers showing the same stored string, one as a date
                // and one as a time, plus a calendar button between them.
                Panel panel = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "DateTime");
                panelAdd = panel;

                AddCtrlToFrontParts(panel, IDItem);

                // 日付ボックス
                var monthCalendar = new DateTimePicker();
                panel.Controls.Add(monthCalendar);
                monthCalendar.Enabled = !IDItem.getTmplItem().isNoEditData();
                monthCalendar.Name = "ctrlDate1-" + m_CtrlCordinateMgr.iIndex.ToString();
                monthCalendar.ShowUpDown = true;

                // Empty data shows the current time. ValueChanged is attached only after Value is
                // set, so this default does not raise dtpData_ValueChanged and is not pushed into
                // the item here.
                if (String.IsNullOrEmpty(IDItem.getData()))
                {
                    monthCalendar.Value = DateTime.Now;
                }
                else
                {
                    // DateTime.Parse reads the string with the current culture. Text it cannot
                    // read throws FormatException, which nothing in this method catches.
                    monthCalendar.Value = DateTime.Parse(IDItem.getData());
                }

                // The date picker spans 81 to 191; the calendar button follows at 190 and the time
                // picker at 215.
                monthCalendar.Bounds = new Rectangle(81, 23, 110, 20);
                monthCalendar.Tag = IDItem;
                // Both pickers in this row share dtpData_ValueChanged, and each carries the item
                // in Tag.
                monthCalendar.ValueChanged += new EventHandler(dtpData_ValueChanged);

                // カレンダー表示ボタン
                var buttonCalender = new Button();
                panel.Controls.Add(buttonCalender);
                buttonCalender.Enabled = !IDItem.getTmplItem().isNoEditData();
                buttonCalender.Name = "btnCalender-" + m_CtrlCordinateMgr.iIndex.ToString();
                buttonCalender.Bounds = new Rectangle(190, 22, 23, 23);
                buttonCalender.Tag = IDItem;
                buttonCalender.BackgroundImage = imglIconOther.Images["ic_date.png"];
                buttonCalender.BackgroundImageLayout = ImageLayout.Stretch;
                // Unlike the pickers, the calendar button has no Value to set, so its handler
                // order does not matter.
                buttonCalender.Click += new EventHandler(btnCalender_Click);
                buttonCalender.BackColor = SystemColors.ButtonFace;
                m_toolTip1.SetToolTip(buttonCalender, Resources.btn_Calender_Show);

                // 時刻ボックス
                var timePicker = new DateTimePicker();
                panel.Controls.Add(timePicker);
                timePicker.Enabled = !IDItem.getTmplItem().isNoEditData();
                timePicker.Name = "ctrlTime-" + m_CtrlCordinateMgr.iIndex.ToString();
                timePicker.ShowUpDown = true;
                // The Time format makes this picker show only the time part of the same value the
                // date picker shows.
                timePicker.Format = DateTimePickerFormat.Time;


                if (String.IsNullOrEmpty(IDItem.getData()))
                {
                    timePicker.Value = DateTime.Now;
                }
                else
                {
                    // The same string is parsed a second time for the time picker, so a bad value
                    // fails here too.
                    timePicker.Value = DateTime.Parse(IDItem.getData());
                }

                timePicker.Bounds = new Rectangle(215, 23, 100, 20);
                timePicker.Tag = IDItem;
                timePicker.ValueChanged += new EventHandler(dtpData_ValueChanged);

            }
            // 日付　テキスト(小)タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_DATE)
            {
                // Date-only rows keep the date picker and calendar button but drop the time
                // picker.
                Panel panelDate = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Date");
                panelAdd = panelDate;

                AddCtrlToFrontParts(panelDate, IDItem);
                //日付ボックス
                var monthCalendar = new DateTimePicker();
                panelDate.Controls.Add(monthCalendar);
                monthCalendar.Enabled = !IDItem.getTmplItem().isNoEditData();
                monthCalendar.Name = "ctrlDate-" + m_CtrlCordinateMgr.iIndex.ToString();
                monthCalendar.ShowUpDown = true;

                if (String.IsNullOrEmpty(IDItem.getData()))
                {
                    monthCalendar.Value = DateTime.Now;
                }
                else
                {
                    // As in the date-and-time row, Value is set before ValueChanged is attached,
                    // so loading the stored date raises no event.
                    monthCalendar.Value = DateTime.Parse(IDItem.getData());
                }

                monthCalendar.Bounds = new Rectangle(81, 23, 110, 20);
                monthCalendar.Tag = IDItem;
                monthCalendar.ValueChanged += new EventHandler(dtpData_ValueChanged);


                //カレンダーボタン
                var buttonCalender = new Button();
                panelDate.Controls.Add(buttonCalender);
                buttonCalender.Enabled = !IDItem.getTmplItem().isNoEditData();
                buttonCalender.Name = "btnCalender-" + m_CtrlCordinateMgr.iIndex.ToString();
                // Here the button starts at 193, 2 px after the picker's right edge at 191.
                buttonCalender.Bounds = new Rectangle(193, 22, 23, 23);
                buttonCalender.Tag = IDItem;
                buttonCalender.BackgroundImage = imglIconOther.Images["ic_date.png"];
                // Zoom keeps the icon's aspect ratio; the date-and-time row stretches the same
                // icon instead.
                buttonCalender.BackgroundImageLayout = ImageLayout.Zoom;
                buttonCalender.Click += new EventHandler(btnCalender_Click);
                buttonCalender.BackColor = SystemColors.ButtonFace;
                m_toolTip1.SetToolTip(buttonCalender, Resources.btn_Calender_Show);
            }

            // 時刻　テキスト(小)タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_TIME)
            {
                // Time-only rows have a single time picker at x 81 and no calendar button.
                Panel panel = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Time");
                panelAdd = panel;

                AddCtrlToFrontParts(panel, IDItem);

                // 時刻ボックス
                var timePicker = new DateTimePicker();
                panel.Controls.Add(timePicker);
                timePicker.Enabled = !IDItem.getTmplItem().isNoEditData();
                timePicker.Name = "ctrlTime-" + m_CtrlCordinateMgr.iIndex.ToString();
                timePicker.ShowUpDown = true;
                timePicker.Format = DateTimePickerFormat.Time;

                // Empty data falls back to now, as in the other picker rows.
                if (String.IsNullOrEmpty(IDItem.getData()))
                {
                    timePicker.Value = DateTime.Now;
                }
                else
                {
                    timePicker.Value = DateTime.Parse(IDItem.getData());
                }

                timePicker.Bounds = new Rectangle(81, 23, 100, 20);
                timePicker.Tag = IDItem;
                timePicker.ValueChanged += new EventHandler(dtpData_ValueChanged);
            }

            // URL　テキスト(小)タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_URL ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_URL_IE ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE ||
                IDItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
            {
                // The seven URL variants and mail share one layout: a launch button, a mask check
                // box and a data box. Only the click handler, tooltip and icon differ between
                // them.
                Panel panelUrl = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Url");
                panelAdd = panelUrl;

                AddCtrlToFrontParts(panelUrl, IDItem);

                //URLタブボタン

                var buttonUrl = new Button();
                panelUrl.Controls.Add(buttonUrl);
                buttonUrl.Name = "btnUrl-" + m_CtrlCordinateMgr.iIndex.ToString();
                // At 28x28 from y 8, this button is larger and sits higher than the 23x23 buttons
                // at y 22 in other rows.
                buttonUrl.Bounds = new Rectangle(79, 8, 28, 28);
                buttonUrl.Tag = IDItem;
                // This template-based Enabled value is overwritten below in both the URL and mail
                // cases by whether the data is empty.
                buttonUrl.Enabled = !IDItem.getTmplItem().isNoEditData();
                buttonUrl.BackgroundImageLayout = ImageLayout.Stretch;
                buttonUrl.BackColor = SystemColors.ButtonFace;

                //チェックボックス
                var checkBox = new CheckBox();
                panelUrl.Controls.Add(checkBox);
                checkBox.Name = "chkMask-" + m_CtrlCordinateMgr.iIndex.ToString();
                // The right edge of the launch button is 79 + 28 = 107, so the check box starts at
                // 108.
                var buttonUrlLoc = buttonUrl.Location.X + buttonUrl.Width;
                checkBox.Bounds = new Rectangle(buttonUrlLoc + 1, 26, 16, 16);
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Checked = IDItem.isPassHide();
                checkBox.BackColor = Color.Transparent;
                m_toolTip1.SetToolTip(checkBox, Resources.Title_Pass_Mask_Check);

                // When the name is editable, the name box is moved to x 109 and narrowed by the
                // button's 28 px so it does not cover the launch button.
                if (!IDItem.isNoEditName())
                {
                    // This cast assumes AddCtrlToFrontParts placed the name TextBox at
                    // CTRL_INDEX_IDITEM_NAME.
                    var textBoxName = (TextBox)panelUrl.Controls[CTRL_INDEX_IDITEM_NAME];
                    textBoxName.Bounds = new Rectangle(buttonUrlLoc + 2, textBoxName.Location.Y, textBoxName.Size.Width - buttonUrl.Width, textBoxName.Size.Height);

                }
                // URLタブ
                if (IDItem.getItemType() != CIDItem.ITEM_TYPE_MAIL)
                {
                    // Every non-mail URL type gets btnUrl_Click and the default launch tooltip.
                    // The browser checks below only swap the tooltip.
                    buttonUrl.Click += new EventHandler(btnUrl_Click);
                    m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Url_Start);

                    // インストールチェックNoneエラー

                    // IE
                    if (IDItem.getTmplItem().getItemType() == CIDItem.ITEM_TYPE_URL_IE)
                    {
                        if (String.IsNullOrEmpty(CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_IE)))
                        {
                            m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Browser_Inst_IE_None);
                        }
                    }
                    // Firefox
                    else if (IDItem.getTmplItem().getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX)
                    {
                        if (string.IsNullOrEmpty(CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_FIREFOX)))
                        {
                            m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Browser_Inst_FireFox_None);
                        }
                    }
                    // Edge
                    else if (IDItem.getTmplItem().getItemType() == CIDItem.ITEM_TYPE_URL_EDGE)
                    {
                        if (string.IsNullOrEmpty(CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_EDGE)))
                        {
                            m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Browser_Inst_Edge_None);
                        }
                    }
                    // Chrome
                    else if (IDItem.getTmplItem().getItemType() == CIDItem.ITEM_TYPE_URL_CHROME)
                    {
                        if (string.IsNullOrEmpty(CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_CHROME)))
                        {
                            m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Browser_Inst_Chrome_None);
                        }

                    }
                    // Safari
                    else if (IDItem.getTmplItem().getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI)
                    {
                        if (string.IsNullOrEmpty(CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_SAFARI)))
                        {
                            m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Browser_Inst_Safari_None);
                        }
                    }


                    // Whether the button is enabled depends only on whether there is data,
                    // whatever the template's no-edit flag says.
                    if (String.IsNullOrEmpty(IDItem.getData()) == false)
                    {
                        buttonUrl.Enabled = true;
                        buttonUrl.BackgroundImage = imglIconOther.Images["ic_go.png"];
                    }
                    else
                    {
                        buttonUrl.Enabled = false;
                        // Nothing has set a background image on this new button yet, so the
                        // fallback is what gets used. The greyed ic_go.png is made by
                        // GetBitmapDisabled against the button's back color.
                        Image imgUrl = buttonUrl.BackgroundImage;
                        if (imgUrl == null)
                        {
                            imgUrl = imglIconOther.Images["ic_go.png"];
                        }
                        buttonUrl.BackgroundImage = CPicMgr.GetBitmapDisabled(imgUrl, buttonUrl.BackColor);
                    }
                    buttonUrl.BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_MAIL)
                {

                    // Mail rows open the mail handler instead of the browser and use the mail-send
                    // icon.
                    buttonUrl.Click += new EventHandler(btnMail_Click);
                    m_toolTip1.SetToolTip(buttonUrl, Resources.btn_Mail_Start);

                    if (String.IsNullOrEmpty(IDItem.getData()) == false)
                    {
                        buttonUrl.Enabled = true;
                        buttonUrl.BackgroundImage = imglIconOther.Images["ic_mailsend.png"];
                    }
                    else
                    {
                        buttonUrl.Enabled = false;
                        // As in the URL case, the image is still null here, so the disabled look
                        // comes from ic_mailsend.png.
                        Image imgUrl = buttonUrl.BackgroundImage;
                        if (imgUrl == null)
                        {
                            imgUrl = imglIconOther.Images["ic_mailsend.png"];
                        }
                        buttonUrl.BackgroundImage = CPicMgr.GetBitmapDisabled(imgUrl, buttonUrl.BackColor);
                    }
                    buttonUrl.BackgroundImageLayout = ImageLayout.Stretch;
                }

                //テキストボックス

                var textBox = new TextBox();
                // MaxLength and Text are set before TextChanged is attached on the lines below, so
                // loading the stored URL raises no txtName_TextChanged, unlike the ID row.
                textBox.MaxLength = IDItem.getTmplItem().getMaxLength();
                textBox.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                panelUrl.Controls.Add(textBox);

                textBox.Text = IDItem.getData();
                textBox.ScrollBars = ScrollBars.Both;

                // The box starts at a fixed x of 125, after the launch button and check box, and
                // ends 31 px from the right. With a client width of 500 it spans 125 to 469, just
                // left of the tools button at 470.
                textBox.Bounds = new Rectangle(125, 23, panelIDItem.ClientSize.Width - 156, 20);
                if (IDItem.isPassHide())
                {
                    textBox.PasswordChar = '*';
                }
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                textBox.Tag = IDItem;
                textBox.Enabled = !IDItem.getTmplItem().isNoEditData();
                textBox.TextChanged += new EventHandler(txtName_TextChanged);

            }
            //テキスト(大15)タイプ～テキスト(大50)タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_15 ||
                     IDItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_25 ||
                     IDItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_40 ||
                     IDItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_50)
            {
                // The four multiline types differ only in the line count the template reports; the
                // row grows to fit it.
                var panel = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Text");
                panelAdd = panel;

                AddCtrlToFrontParts(panel, IDItem);

                // The height is 16 px per line plus 29. For 15 lines the panel is 269 px and the
                // box below is 240 px from y 23, ending at 263.
                panel.Height = IDItem.getTmplItem().getMTextLines() * 16 + 29;

                //CheckBox
                var checkBox = new CheckBox();
                panel.Controls.Add(checkBox);
                checkBox.Name = "chkMask-" + m_CtrlCordinateMgr.iIndex.ToString();
                checkBox.Bounds = new Rectangle(81, 25, 16, 16);
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Checked = IDItem.isPassHide();
                checkBox.BackColor = Color.Transparent;
                m_toolTip1.SetToolTip(checkBox, Resources.Title_Pass_Mask_Check);


                //TextBox
                var textBox = new TextBox();
                panel.Controls.Add(textBox);
                textBox.Enabled = !IDItem.getTmplItem().isNoEditData();
                textBox.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                textBox.Multiline = true;
                textBox.ScrollBars = ScrollBars.Both;
                textBox.TextChanged += new EventHandler(txtName_TextChanged);
                // Only multiline boxes get the txtData_KeyDown handler.
                textBox.KeyDown += new KeyEventHandler(txtData_KeyDown);
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                var checkBoxLoc = checkBox.Location.X + checkBox.Width;
                // The width has the same 31 px right reserve as the single-line ID row; only the
                // height scales with the line count.
                textBox.Bounds = new Rectangle(checkBoxLoc, 23, panelIDItem.ClientSize.Width - checkBoxLoc - 31, IDItem.getTmplItem().getMTextLines() * 16);
                textBox.Tag = IDItem;
                var strText = IDItem.getData();
                if (!String.IsNullOrEmpty(strText))
                {
                    // First CRLF becomes LF, then every LF becomes CRLF, so mixed input like
                    // "a\nb\r\nc" ends up as "a\r\nb\r\nc" without doubling any CR. A multiline
                    // TextBox needs CRLF to show line breaks.
                    strText = strText.Replace("\r\n", "\n").Replace("\n", "\r\n");
                }
                // TextChanged is already attached, so non-empty data raises it once here.
                textBox.Text = strText;
            }

            //画像タイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_PIC)
            {
                // Picture rows hold a path box, an include check box, a browse button and a
                // preview area under them.
                Panel panelPic = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Pic");
                panelAdd = panelPic;

                AddCtrlToFrontParts(panelPic, IDItem);

                // The panel is the preview height plus 48. The preview starts at y 44, so it
                // leaves 4 px below.
                panelPic.Height = IDItem.getTmplItem().getPicImgViewHeight() + 48;

                //ファイルパスの入力

                var textBox = new TextBox();
                textBox.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                panelPic.Controls.Add(textBox);
                textBox.Text = IDItem.getData();
                textBox.ScrollBars = ScrollBars.Both;

                // The box ends 71 px before the right edge. With a client width of 500 it spans 81
                // to 429, the check box sits at 431 and the browse button at 447.
                textBox.Bounds = new Rectangle(81, 23, panelIDItem.ClientSize.Width - 81 - 71, 20);
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                textBox.Tag = IDItem;
                textBox.TextChanged += new EventHandler(txtName_TextChanged);
                textBox.Enabled = !IDItem.getTmplItem().isNoEditData();
                // An included picture locks the path box even when the template allows editing.
                if (IDItem.isPicInclude())
                {
                    textBox.Enabled = false;
                }

                // 新・同梱チェック

                var checkBox = new CheckBox();
                panelPic.Controls.Add(checkBox);
                checkBox.Name = "chkPicInclude-" + m_CtrlCordinateMgr.iIndex.ToString();
                checkBox.Bounds = new Rectangle(panelIDItem.ClientSize.Width - 69, 25, 16, 16);
                // Two CheckedChanged handlers are attached. chkMask_CheckedChanged is added before
                // Checked is set, chkPicInclude_CheckedChanged after, so a true include flag
                // raises only the first one during construction.
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                checkBox.Checked = IDItem.isPicInclude();
                checkBox.CheckedChanged += new EventHandler(chkPicInclude_CheckedChanged);
                checkBox.BackColor = Color.Transparent;
                m_toolTip1.SetToolTip(checkBox, Resources.Title_Pic_Include_Check);

                //同梱表示可能か
                bool blnShowInc = false;
                // Including can be offered when the picture is already included, or when the path
                // is non-empty and the file exists on disk.
                if (IDItem.isPicInclude())
                {
                    blnShowInc = true;
                }
                else if (!(IDItem.isPicInclude()) && IDItem.getData().Length > 0 && System.IO.File.Exists(IDItem.getData()))
                {
                    blnShowInc = true;
                }

                // The check box is disabled when the template forbids editing, when the path is
                // empty (even for an already included picture), or when the flag above stayed
                // false.
                if (IDItem.getTmplItem().isNoEditData() || IDItem.getData().Length < 1 || !blnShowInc)
                {
                    checkBox.Enabled = false;
                }

                //ファイル選択ボタン

                var button = new Button();
                panelPic.Controls.Add(button);
                button.Name = "btnPic-" + m_CtrlCordinateMgr.iIndex.ToString();
                button.BackgroundImage = imglIconOther.Images["ic_pictures.png"];
                button.BackgroundImageLayout = ImageLayout.Stretch;
                button.Bounds = new Rectangle(panelIDItem.ClientSize.Width - 53, 22, 23, 23);
                button.Tag = IDItem;
                button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                button.Click += new EventHandler(btnPic_Click);
                button.BackColor = SystemColors.ButtonFace;
                m_toolTip1.SetToolTip(button, Resources.btnPic);
                // The browse button follows only the template flag, not the include state.
                button.Enabled = !IDItem.getTmplItem().isNoEditData();

                //画像　表示エリア
                var pictureBox = new PictureBox();
                panelPic.Controls.Add(pictureBox);
                pictureBox.Name = "picboxPic-" + m_CtrlCordinateMgr.iIndex.ToString();

                Image img = null; ;

                // The image is read from the database, using the data manager's password and
                // database path, only when the picture's state is one of the two included states.
                var picData = m_PicMgr.GetPictureData(IDItem.getPicNo());
                if (picData != null)
                {
                    if (picData.getPicState() == CPicData.PIC_STATE_INCLUDED ||
                        picData.getPicState() == CPicData.PIC_STATE_INCLUDED_EXISTS)
                    {
                        // DBから取ってくる
                        img = picData.GetImageFromDB(m_IDDataMgr.getPass(), m_IDDataMgr.GetDBFullPath());
                    }
                }


                // Otherwise a non-empty path is loaded from disk. A missing file shows the
                // FileNotFound.png resource instead, and any other exception leaves this method.
                if (img == null && IDItem.getData().Length > 0)
                {
                    try
                    {
                        img = CPicData.GetImageFromPath(IDItem.getData());

                    }
                    catch (FileNotFoundException)
                    {
                        img = CPicData.GetImageFromResKey("FileNotFound.png");
                    }
                }

                pictureBox.BackgroundImage = img;
                // Center layout draws the image at its own size without scaling, clipped by the 81
                // px left offset and 31 px right reserve of the box.
                pictureBox.BackgroundImageLayout = ImageLayout.Center;
                pictureBox.Bounds = new Rectangle(81, 44, panelIDItem.ClientSize.Width - 81 - 31, IDItem.getTmplItem().getPicImgViewHeight());
                pictureBox.Tag = IDItem;
                pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // The preview is disabled along with editing, so its click handler only runs for
                // editable templates.
                pictureBox.Click += new EventHandler(picboxPic_Click);
                pictureBox.BorderStyle = BorderStyle.Fixed3D;
                pictureBox.Enabled = !IDItem.getTmplItem().isNoEditData();


            }
            // ファイルタイプ
            else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_FILE)
            {
                // File rows mirror the picture rows' include logic, but use an open button on the
                // left instead of a preview.
                Panel panelFile = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "File");
                panelAdd = panelFile;

                AddCtrlToFrontParts(panelFile, IDItem);

                var buttonFile = new Button();
                panelFile.Controls.Add(buttonFile);
                buttonFile.Name = "btnFile-" + m_CtrlCordinateMgr.iIndex.ToString();
                // This first icon matters only in the empty-data case below, where it is the image
                // that gets greyed; with data it is replaced by open_48.png.
                buttonFile.BackgroundImage = imglIconOther.Images["clipboard96"];
                buttonFile.BackgroundImageLayout = ImageLayout.Stretch;
                buttonFile.Bounds = new Rectangle(79, 8, 28, 28);
                buttonFile.Tag = IDItem;
                buttonFile.Click += new EventHandler(btnFile_Click);
                buttonFile.BackColor = SystemColors.ButtonFace;
                m_toolTip1.SetToolTip(buttonFile, Resources.btn_File_Start);
                // This Enabled value is replaced by the data check right below, as in the URL
                // branch.
                buttonFile.Enabled = !IDItem.getTmplItem().isNoEditData();

                if (String.IsNullOrEmpty(IDItem.getData()) == false)
                {
                    buttonFile.Enabled = true;
                    buttonFile.BackgroundImage = imglIconOther.Images["open_48.png"];
                }
                else
                {
                    // When there is no data, imgBk is the clipboard icon set above, so the
                    // disabled look is the greyed clipboard. open_48.png is used only if that key
                    // gave no image.
                    buttonFile.Enabled = false;
                    Image imgBk = buttonFile.BackgroundImage;
                    if (imgBk == null)
                    {
                        imgBk = imglIconOther.Images["open_48.png"];
                    }
                    buttonFile.BackgroundImage = CPicMgr.GetBitmapDisabled(imgBk, buttonFile.BackColor);
                }
                buttonFile.BackgroundImageLayout = ImageLayout.Stretch;

                //テキストボックス

                var textBoxFile = new TextBox();
                textBoxFile.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                panelFile.Controls.Add(textBoxFile);
                textBoxFile.Text = IDItem.getData();
                // The box starts at 79 + 28 + 2 = 109. With a client width of 500 its width is
                // 321, ending at 430.
                textBoxFile.Bounds = new Rectangle(buttonFile.Location.X + buttonFile.Size.Width + 2, 23, panelIDItem.ClientSize.Width - 179, 20);
                textBoxFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                textBoxFile.Tag = IDItem;
                textBoxFile.TextChanged += new EventHandler(txtName_TextChanged);
                textBoxFile.Enabled = !IDItem.getTmplItem().isNoEditData();
                // An included file locks the path box, as with pictures.
                if (IDItem.isFileInclude())
                {
                    textBoxFile.Enabled = false;
                }


                // 同梱チェック

                var checkBox = new CheckBox();
                panelFile.Controls.Add(checkBox);
                checkBox.Name = "chkFileInclude-" + m_CtrlCordinateMgr.iIndex.ToString();
                // The check box is placed 2 px after the text box's right edge as first computed
                // (432 for width 500) and then follows the right edge through its anchor.
                checkBox.Bounds = new Rectangle(textBoxFile.Location.X + textBoxFile.Size.Width + 2, 25, 16, 16);
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                checkBox.Checked = IDItem.isFileInclude();
                checkBox.BackColor = Color.Transparent;
                // Same handler order as the picture row: only chkMask_CheckedChanged fires when
                // the include flag loads as true.
                checkBox.CheckedChanged += new EventHandler(chkFileInclude_CheckedChanged);
                m_toolTip1.SetToolTip(checkBox, Resources.Title_File_Include_Check);

                //同梱表示可能か
                bool blnShowInc = false;
                // The same rule as pictures decides whether including can be offered.
                if (IDItem.isFileInclude())
                {
                    blnShowInc = true;
                }
                else if (!(IDItem.isFileInclude()) && IDItem.getData().Length > 0 && System.IO.File.Exists(IDItem.getData()))
                {
                    blnShowInc = true;
                }

                // The check box is disabled for a no-edit template, an empty path, or when
                // including cannot be offered.
                if (IDItem.getTmplItem().isNoEditData() || IDItem.getData().Length < 1 || !blnShowInc)
                {
                    checkBox.Enabled = false;
                }


                //ファイル選択ボタン（.....）


                var button = new Button();
                panelFile.Controls.Add(button);
                button.Name = "btnFileInc-" + m_CtrlCordinateMgr.iIndex.ToString();
                button.BackgroundImage = imglIconOther.Images["ic_filesearch.png"];
                button.BackgroundImageLayout = ImageLayout.Stretch;
                // The browse button takes the same Width - 53 slot as the password generator and
                // picture browse buttons.
                button.Bounds = new Rectangle(panelIDItem.ClientSize.Width - 53, 22, 23, 23);
                button.Tag = IDItem;
                button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                button.Click += new EventHandler(btnFileInc_Click);
                button.BackColor = SystemColors.ButtonFace;
                m_toolTip1.SetToolTip(button, Resources.btnFileInc);
                button.Enabled = !IDItem.getTmplItem().isNoEditData();

                // When the name is editable, the name box is shifted past the open button and
                // narrowed by its width, as in the URL row.
                if (!IDItem.isNoEditName())
                {
                    var textBoxName = (TextBox)panelFile.Controls[CTRL_INDEX_IDITEM_NAME];
                    textBoxName.Bounds = new Rectangle(buttonFile.Location.X + buttonFile.Size.Width + 2, textBoxName.Location.Y,
                        textBoxName.Size.Width - buttonFile.Width, textBoxName.Size.Height);
                }
            }
            // その他（念のため）はテキスト小タイプを利用しておく
            else
            {
                // Unknown types fall back to the small-text layout with a mask check box, plus the
                // line-ending fix used for multiline text.
                var panel = GetPanelForCtrl(0, m_CtrlCordinateMgr.iYDataCtrlPrev, m_CtrlCordinateMgr.iIndex, "Text");
                panelAdd = panel;

                AddCtrlToFrontParts(panel, IDItem);
                //CheckBox
                var checkBox = new CheckBox();
                panel.Controls.Add(checkBox);
                checkBox.Name = "chkMask-" + m_CtrlCordinateMgr.iIndex.ToString();
                // This check box sits at y 26, one pixel lower than in the other text rows.
                checkBox.Bounds = new Rectangle(81, 26, 16, 16);
                checkBox.CheckedChanged += new EventHandler(chkMask_CheckedChanged);
                checkBox.Tag = IDItem;
                checkBox.Checked = IDItem.isPassHide();
                checkBox.BackColor = Color.Transparent;
                m_toolTip1.SetToolTip(checkBox, Resources.Title_Pass_Mask_Check);

                //TextBox
                var textBox = new TextBox();
                panel.Controls.Add(textBox);
                textBox.Enabled = !IDItem.getTmplItem().isNoEditData();
                textBox.Name = "txtData-" + m_CtrlCordinateMgr.iIndex.ToString();
                var checkBoxLoc = checkBox.Location.X + checkBox.Width;
                textBox.Bounds = new Rectangle(checkBoxLoc, 23, panelIDItem.ClientSize.Width - checkBoxLoc - 31, 20);
                if (IDItem.isPassHide())
                {
                    textBox.PasswordChar = '*';
                }
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                textBox.TextChanged += new EventHandler(txtName_TextChanged);
                textBox.MaxLength = IDItem.getTmplItem().getMaxLength();
                textBox.Tag = IDItem;
                // Data is normalized to CRLF here too, even though this box is single-line.
                var strText = IDItem.getData();
                if (!String.IsNullOrEmpty(strText))
                {
                    strText = strText.Replace("\r\n", "\n").Replace("\n", "\r\n");
                }
                textBox.Text = strText;
            }

            // The panel's Text and Tag get the normalized data and the item, so code that holds
            // only the panel can read both.
            var strTxt = IDItem.getData();
            if (!String.IsNullOrEmpty(strTxt))
            {
                strTxt = strTxt.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            panelAdd.Text = strTxt;
            panelAdd.Tag = IDItem;


            // The panel is added to panelIDItem only after its type-specific controls are in
            // place.
            panelIDItem.Controls.Add(panelAdd);


            //IDアイテムのツールボタン
            var toolButton = new Button();
            panelAdd.Controls.Add(toolButton);
            toolButton.Name = "btnShowIDItemTools-" + m_CtrlCordinateMgr.iIndex.ToString();
            toolButton.BackgroundImage = imglIconOther.Images["ic_syskeyctrl.png"];
            toolButton.BackgroundImageLayout = ImageLayout.Stretch;
            toolButton.BackColor = SystemColors.ButtonFace;
            // Every row, whatever its type, ends with this 28x28 tools button 30 px from the
            // right; the 31 px reserves above keep the other controls clear of it.
            toolButton.Bounds = new Rectangle(panelIDItem.ClientSize.Width - 30, 10, 28, 28);
            toolButton.Tag = IDItem;
            toolButton.Click += new EventHandler(btnShowIDItemTools_Click);
            m_toolTip1.SetToolTip(toolButton, Resources.Title_IDItemOptionTools);
            toolButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            // The offset grows by the final panel height, including the heights changed by the
            // multiline and picture branches. For example, starting at 0 with a 15-line row (269
            // px), the next row starts at 269.
            m_CtrlCordinateMgr.iYDataCtrlPrev += panelAdd.Height;
            // Bumping the index keeps the next row's control names unique.
            m_CtrlCordinateMgr.iIndex += 1;

        }


    }
}

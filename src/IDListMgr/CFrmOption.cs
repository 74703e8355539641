/*
 * Shows the program's options dialog, which moves settings between the controls, the registry
 * (through CFuncGen and a direct key under HKEY_CURRENT_USER) and Settings.Default. frmOption_Load
 * fills the controls from stored values, and btnSave_Click validates the input, writes the values
 * back and applies the chosen UI culture to the current thread. The wait buttons bulk-edit the
 * in-memory wait entries of every item held by the ID data manager taken from CAppDataAll.
 * CheckIDError and btnCheckID_Click find records whose ID or parent ID lies between 0 and 9999,
 * and can move those records under a new folder. The caller reads the repair outcome through
 * GetIDDataErrorFlag and GetIDDataNewID after the dialog closes.
 */
using IDListMgr.ClsGen;
using IDListMgr.ExtCtrl;
using IDListMgr.Properties;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IDListMgr
{
    public partial class CFrmOption : Form
    {
        /// <summary>
        /// Index of the tab page that holds the wait controls; tabPage3 is the second page added to
        /// tabOption, so it has index 1.
        /// </summary>
        private const int TAB_NO_ETC_KEY_INSERT = 1;
        /// <summary>
        /// Modes for ChangeEtcInsertDefValue: overwrite every value, raise values to at least the
        /// input, or cap values at the input. They are only compared for equality, so only their
        /// distinctness matters.
        /// </summary>
        private const int INSERT_TYPE_ALL = 0;
        private const int INSERT_TYPE_MIN = 5;
        private const int INSERT_TYPE_MAX = 10;
        private IDListMgr.ClsGen.CAppDataAll m_AppDataAll;
        private CIDDataMgr m_IDDataMgr;
        /// <summary>
        /// Rebuilt on each CheckIDError call; it holds records whose own ID or parent ID is from 0
        /// to 9999.
        /// </summary>
        private System.Collections.Generic.List<CIDData> m_lstIDDataListError;
        private bool m_bIDErrorRepaired;
        /// <summary>
        /// Stays -1 until a repair creates the folder, then holds that folder's ID for
        /// GetIDDataNewID.
        /// </summary>
        private long m_lIDNew = -1;
        public CFrmOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load and the repair and wait handlers use m_IDDataMgr, so the form must be built through
        /// this constructor rather than the parameterless one.
        /// </summary>
        public CFrmOption(IDListMgr.ClsGen.CAppDataAll AppDataAll)
            : this()
        {
            this.m_AppDataAll = AppDataAll;
            this.m_IDDataMgr = this.m_AppDataAll.GetIDDataMgr();
        }

        private void frmOption_Load(object sender, EventArgs e)
        {
            foreach (string item in CSortMgr.GetSortAvailableTypeNameList())
            {
                this.cmbSortTree.Items.Add( item);
            }
            // GetSortTypeIndex maps the stored sort-type ID to its position in the list just
            // added, and GetSortTypeID in btnSave_Click maps it back.
            this.cmbSortTree.SelectedIndex = CSortMgr.GetSortTypeIndex(CFuncGen.GetRegDataInt("SortTypeTree", 0));
            // The fallbacks here (true, true, false, true) apply only when a value is missing;
            // btnDoInit_Click reads with false fallbacks instead.
            this.chkClipBDel.Checked =  CFuncGen.GetRegDataBool("ClipBDel", true);
            this.chkXmlImpAllDel.Checked =  CFuncGen.GetRegDataBool("XmlImpAllDel", true);
            this.chkItemAddFromTmplAllDel.Checked = CFuncGen.GetRegDataBool("ItemAddFromTmplAllDel", false);
            this.chkSetTmplAddItem.Checked = CFuncGen.GetRegDataBool("SetTmplAddItem", true);
            this.cmbLanguage.Items.Add(Resources.Lang_Type_Auto);
            this.cmbLanguage.Items.Add(Resources.Lang_Type_Japanese);
            this.cmbLanguage.Items.Add(Resources.Lang_Type_English);
            // Stored values 1 and 2 select the matching list entry, and any other value selects
            // the first entry ("auto"). btnSave_Click stores SelectedIndex directly, so the round
            // trip keeps the same number.
            int iLanguage = CFuncGen.GetRegDataInt("language", 0);
            if (iLanguage == 1)
            {
                this.cmbLanguage.SelectedIndex = 1;
            }
            else if (iLanguage == 2)
            {
                this.cmbLanguage.SelectedIndex = 2;
            }
            else
            {
                this.cmbLanguage.SelectedIndex = 0;
            }
            this.cmbFolderFirst.Items.Add(Resources.FolderFirst_None);
            this.cmbFolderFirst.Items.Add(Resources.FolderFirst_Front);
            this.cmbFolderFirst.Items.Add(Resources.FolderFirst_Back);
            int iFolderFirst = CFuncGen.GetRegDataInt("FolderFirst", 0);
            if (iFolderFirst == 1)
            {
                this.cmbFolderFirst.SelectedIndex = 1;
            }
            else if (iFolderFirst == 2)
            {
                this.cmbFolderFirst.SelectedIndex = 2;
            }
            else
            {
                this.cmbFolderFirst.SelectedIndex = 0;
            }
            this.InitTabEtcKeyInsert();
            // An empty template folder falls back to the stored data path, so the box shows a
            // starting folder on first use.
            string strTmplDir = CFuncGen.GetRegDataString("TmplDir", "");
            if (strTmplDir == string.Empty)
            {
                strTmplDir = CFuncGen.GetRegDataString("pathdatadb", "");
            }
            this.txtPathTmpl.Text = strTmplDir;
            // The stored value must lie within the designer's range of 1 to 86400, because
            // NumericUpDown rejects values outside its Minimum and Maximum.
            this.nudLogoffTime.Value = Settings.Default.TimerLoginLogoffTime;
            this.chkTimerLogoff.Checked = Settings.Default.TimerLoginUse;
            this.chkDBCloseEnd.Checked = Settings.Default.TimerLoginAfterCloseEnd;
            // Mirrors ChkTimerLogoff_CheckedChanged, because setting Checked above raises that
            // event only when the value actually changes.
            nudLogoffTime.Enabled = chkTimerLogoff.Checked;
            chkDBCloseEnd.Enabled = chkTimerLogoff.Checked;
            // CheckIDError always assigns a new list, so the Count read below sees a list even
            // when no errors are found.
            this.CheckIDError();
            if (this.m_lstIDDataListError != null)
            {
                this.lblErrorCount.Text = this.m_lstIDDataListError.Count.ToString();
            }
            if (this.m_lstIDDataListError.Count > 0)
            {
                this.btnCheckID.Enabled = true;
            }
            else
            {
                this.btnCheckID.Enabled = false;
            }
        }

        private void InitTabEtcKeyInsert()
        {
            // -1 marks a missing registry value, which falls back to CSysKeyMgr.DEF_WAIT_TIME
            // before the text box is filled.
            int iTime = CFuncGen.GetRegDataInt("DefAfterInsertWait", -1);
            if (iTime == -1)
            {
                iTime = CSysKeyMgr.DEF_WAIT_TIME;
            }
            this.txtMSec.Text = iTime.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // All three checks run before anything is written, so a rejected save leaves the
            // registry and Settings untouched.
            if (!int.TryParse(txtMSec.Text, out _))     // 空や大きすぎる値は保存しない
            {
                MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (txtPathTmpl.Text.Length < 1)
            {
                MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!Directory.Exists(txtPathTmpl.Text))
            {
                MessageBox.Show(Resources.Msg_Error_Path_Tmpl_Save_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The template folder is written through CFuncGen before the settings key is opened,
            // so it does not depend on the null check below.
            CFuncGen.WriteRegDataString("TmplDir", this.txtPathTmpl.Text);
            RegistryKey regKeyBase =  Registry.CurrentUser;
            RegistryKey regKeySettings =regKeyBase.OpenSubKey(@"Software\lanvero\IDListMgr", true);
            if (regKeySettings != null)
            {
                regKeySettings.SetValue("SortTypeTree", CSortMgr.GetSortTypeID(this.cmbSortTree.SelectedIndex));
                regKeySettings.SetValue("ClipBDel", CFuncGen.ConvertBoolToInt(this.chkClipBDel.Checked));
                regKeySettings.SetValue("XmlImpAllDel", CFuncGen.ConvertBoolToInt(this.chkXmlImpAllDel.Checked));
                regKeySettings.SetValue("ItemAddFromTmplAllDel", CFuncGen.ConvertBoolToInt(this.chkItemAddFromTmplAllDel.Checked));
                regKeySettings.SetValue("SetTmplAddItem", CFuncGen.ConvertBoolToInt(this.chkSetTmplAddItem.Checked));
                // Turning off the template-on-add option also resets the stored DefTmplID to 0, as
                // a 64-bit QWord value.
                if (!this.chkSetTmplAddItem.Checked)
                {
                    regKeySettings.SetValue("DefTmplID", (long)0, RegistryValueKind.QWord);
                }
                regKeySettings.SetValue("language", this.cmbLanguage.SelectedIndex);
                regKeySettings.SetValue("FolderFirst", this.cmbFolderFirst.SelectedIndex);
                // The TryParse check above makes this conversion succeed.
                regKeySettings.SetValue("DefAfterInsertWait", Convert.ToInt32( this.txtMSec.Text));
                regKeySettings.Close();
            }
            regKeyBase.Close();
            // The language is read back from the registry rather than from the combo. Value 1
            // selects "ja", value 2 selects "en", and "auto" switches to "en" only when the user's
            // default LCID differs from 1041; otherwise the thread culture is left unchanged.
            int iLanguage =  CFuncGen.GetRegDataInt("language", 0);
            if (iLanguage == 1)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("ja");
            }
            else if (iLanguage == 2)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en");
            }
            else if (CWinApi.GetUserDefaultLCID() != 1041)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en");
            }
            // NumericUpDown returns a decimal; within the 1 to 86400 range the cast to long is
            // exact.
            Settings.Default.TimerLoginLogoffTime = (long)nudLogoffTime.Value;
            Settings.Default.TimerLoginUse = chkTimerLogoff.Checked;
            Settings.Default.TimerLoginAfterCloseEnd = chkDBCloseEnd.Checked;
            Settings.Default.Save();
            base.Close();
        }

        private void btnDoInit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.Msg_Confirm_Option_Init, Properties.Resources.Title_Confirm_Option_Init, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // After InitReg(true), each control is refilled from the registry. Missing values
                // fall back to false here, unlike in frmOption_Load.
                CFuncGen.InitReg(true);
                this.cmbSortTree.SelectedIndex = CSortMgr.GetSortTypeIndex(CFuncGen.GetRegDataInt("SortTypeTree", 0));
                this.chkClipBDel.Checked = CFuncGen.GetRegDataBool("ClipBDel", false);
                this.chkXmlImpAllDel.Checked = CFuncGen.GetRegDataBool("XmlImpAllDel", false);
                this.chkItemAddFromTmplAllDel.Checked = CFuncGen.GetRegDataBool("ItemAddFromTmplAllDel", false);
                this.chkSetTmplAddItem.Checked = CFuncGen.GetRegDataBool("SetTmplAddItem", false);
                // Resets the timer-logoff settings to their defaults before they are copied back
                // into the three controls.
                Settings.Default.Reset();
                chkTimerLogoff.Checked = Settings.Default.TimerLoginUse;
                nudLogoffTime.Value = Settings.Default.TimerLoginLogoffTime;
                chkDBCloseEnd.Checked = Settings.Default.TimerLoginAfterCloseEnd;
                this.InitTabEtcKeyInsert();
            }
        }

        /// <summary>
        /// Walks every CSysKeyData of every item of every record in m_IDDataMgr and edits it in
        /// memory only; nothing is persisted here. Each nested condition passes either when iType
        /// is not that order constant or when the entry's iOrder equals it, so a given iType limits
        /// the edit to entries of that order.
        /// </summary>
        private void ChangeEtcInsertDefValue(int iType, string strValue, int iInsertType = INSERT_TYPE_ALL)
        {
            int iValue = 0;
            // Only TAB and WAIT parse strValue as a number, so an ENTER edit writes iValue's
            // initial 0. Convert.ToInt32 throws on non-numeric text, which is why the callers
            // check the text with int.TryParse first.
            if (iType == CSysKeyData.SYS_KEY_ORDER_TAB || iType == CSysKeyData.SYS_KEY_ORDER_WAIT)
            {
                iValue = Convert.ToInt32(strValue);
            }
            foreach (CIDData iddata in this.m_IDDataMgr.GetIDDataList())
            {
                foreach (CIDItem item in iddata.GetIDItemList())
                {
                    foreach (CSysKeyData data in item.GetSysKeyMgr().GetSysKeyDataList())
                    {
                        if ((iType != CSysKeyData.SYS_KEY_ORDER_WAIT) || (data.iOrder == CSysKeyData.SYS_KEY_ORDER_WAIT))
                        {
                            if ((iType != CSysKeyData.SYS_KEY_ORDER_TAB) || (data.iOrder == CSysKeyData.SYS_KEY_ORDER_TAB))
                            {
                                if ((iType != CSysKeyData.SYS_KEY_ORDER_ENTER) || (data.iOrder == CSysKeyData.SYS_KEY_ORDER_ENTER))
                                {
                                    if ((iType != CSysKeyData.SYS_KEY_ORDER_KEY_OTHER) || (data.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER))
                                    {
                                        // In the overwrite mode, TAB, ENTER and WAIT entries get
                                        // iCount = iValue and KEY_OTHER entries get strKey =
                                        // strValue. Each continue and the break lead on to the
                                        // next entry.
                                        if (iInsertType == INSERT_TYPE_ALL)
                                        {
                                            switch (iType)
                                            {
                                                case CSysKeyData.SYS_KEY_ORDER_TAB:
                                                case CSysKeyData.SYS_KEY_ORDER_ENTER:
                                                case CSysKeyData.SYS_KEY_ORDER_WAIT:
                                                    data.iCount = iValue;
                                                    continue;

                                                case CSysKeyData.SYS_KEY_ORDER_KEY_OTHER:
                                                    data.strKey = strValue;
                                                    break;

                                                default:
                                                    continue;
                                            }
                                            continue;
                                        }
                                        // Example with input 100 and entry counts 50 and 200: MIN
                                        // changes them to 100 and 200, while MAX changes them to
                                        // 50 and 100.
                                        if (iInsertType == INSERT_TYPE_MIN)
                                        {
                                            if (data.iCount < iValue)
                                            {
                                                data.iCount = iValue;
                                            }
                                        }
                                        else if ((iInsertType == INSERT_TYPE_MAX) && (data.iCount > iValue))
                                        {
                                            data.iCount = iValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void btnChangeAllWait_Click(object sender, EventArgs e)
        {
            // The buttons sit on tab index 1, so this check passes whenever one of them is
            // clicked.
            if (this.tabOption.SelectedIndex == TAB_NO_ETC_KEY_INSERT)
            {
                if (int.TryParse(this.txtMSec.Text, out _))
                {
                    if (MessageBox.Show(Resources.Msg_Confirm_Etc_Insert_All, Resources.Title_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Runs only after a numeric check and an OK confirmation; it sets every
                        // wait entry's count to the typed value.
                        this.ChangeEtcInsertDefValue(CSysKeyData.SYS_KEY_ORDER_WAIT, this.txtMSec.Text, INSERT_TYPE_ALL);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnChangeMinWait_Click(object sender, EventArgs e)
        {
            if (this.tabOption.SelectedIndex == TAB_NO_ETC_KEY_INSERT)
            {
                if (int.TryParse(this.txtMSec.Text, out _))
                {
                    if (MessageBox.Show(Resources.Msg_Confirm_Etc_Insert_Min, Resources.Title_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Raises every wait count that is below the typed value up to that value.
                        this.ChangeEtcInsertDefValue(CSysKeyData.SYS_KEY_ORDER_WAIT, this.txtMSec.Text, INSERT_TYPE_MIN);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnChangeMaxWait_Click(object sender, EventArgs e)
        {
            if (this.tabOption.SelectedIndex == TAB_NO_ETC_KEY_INSERT)
            {
                if (int.TryParse(this.txtMSec.Text, out _))
                {
                    if (MessageBox.Show(Resources.Msg_Confirm_Etc_Insert_Max, Resources.Title_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Lowers every wait count that is above the typed value down to that
                        // value.
                        this.ChangeEtcInsertDefValue(CSysKeyData.SYS_KEY_ORDER_WAIT, this.txtMSec.Text, INSERT_TYPE_MAX);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Msg_Error_Value_Enter_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens the browser at the folder currently typed in the box, and copies the chosen
            // folder back only on OK.
            this.fldBrowsDlg.ShowNewFolderButton = true;
            this.fldBrowsDlg.SelectedPath =  this.txtPathTmpl.Text;
            if (this.fldBrowsDlg.ShowDialog() == DialogResult.OK)
            {
                this.txtPathTmpl.Text = this.fldBrowsDlg.SelectedPath;
            }
        }

        private void NudLogoffTime_Validated(object sender, EventArgs e)
        {
            // An emptied text field is refilled with the last saved logoff time, so the control
            // never keeps blank text.
            if (nudLogoffTime.Text == "")
            {
                nudLogoffTime.Value = Settings.Default.TimerLoginLogoffTime;
            }
        }

        private void ChkTimerLogoff_CheckedChanged(object sender, EventArgs e)
        {
            // The logoff time and the close-at-end option are only editable while timed logoff is
            // on.
            nudLogoffTime.Enabled = chkTimerLogoff.Checked;
            chkDBCloseEnd.Enabled = chkTimerLogoff.Checked;
        }

        private void CheckIDError()
        {
            this.m_lstIDDataListError = new System.Collections.Generic.List<CIDData>();
            foreach (var iddata in this.m_IDDataMgr.GetIDDataList())
            {
                
                // A record is listed when its own ID is from 0 to 9999; otherwise it is listed
                // when its parent ID falls in that range. -1 is excluded, and a record is added at
                // most once.
                if (-1 < iddata.getID() && iddata.getID() < 10000)
                {
                    this.m_lstIDDataListError.Add(iddata);
                }
                else if (-1 < iddata.getParentID() && iddata.getParentID() < 10000)
                {
                    this.m_lstIDDataListError.Add(iddata);
                }
            }
        }

        private void btnCheckID_Click(object sender, EventArgs e)
        {
            // Rescans so that the count and the repair reflect the current data.
            this.CheckIDError();
            if (this.m_lstIDDataListError.Count > 0)
            {
                // The "%%%" placeholder in the message text is replaced by the number of records
                // found.
                if (MessageBox.Show(Properties.Resources.Msg_Confirm_IDDataID_Error_Found.Replace("%%%",  this.m_lstIDDataListError.Count.ToString()), Properties.Resources.Title_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    CIDData iddata = new CIDData();
                    iddata.setParent(null);
                    iddata.setFolder(true);
                    // The new folder has no parent, takes the next free ID from the manager, and
                    // is added to the manager before any records are moved under it.
                    this.m_lIDNew =this.m_IDDataMgr.GetEmptyID();
                    iddata.setID(this.m_lIDNew);
                    iddata.setName("ID修正済み");
                    this.m_IDDataMgr.AddIDDataFromFile(iddata);
                    foreach (var IDDataError in this.m_lstIDDataListError)
                    {
                        
                        // Only records whose own ID is in range are changed; records listed only
                        // because of their parent ID stay as they are.
                        if (-1 < IDDataError.getID() && IDDataError.getID() < 10000)
                        {
                            // The new ID is the first eight bytes of a fresh GUID read as an
                            // Int64, so it can be any 64-bit value, including negative ones.
                            IDDataError.setID(BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0));
                            IDDataError.setParent(iddata);
                        }
                    }
                    // The flag and m_lIDNew are read by the caller through the two getters below
                    // after the dialog closes.
                    this.m_bIDErrorRepaired = true;
                    MessageBox.Show(Properties.Resources.Msg_ID_Fix_Done, Properties.Resources.Title_Info, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_Confirm_IDDataID_Error_Found_None, Properties.Resources.Title_Info, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// True only after a confirmed repair in this dialog instance.
        /// </summary>
        public bool GetIDDataErrorFlag()
        {
            return this.m_bIDErrorRepaired;
        }

        /// <summary>
        /// Returns the repair folder's ID, or -1 if no repair ran.
        /// </summary>
        public long GetIDDataNewID()
        {
            return this.m_lIDNew;
        }
    }
}

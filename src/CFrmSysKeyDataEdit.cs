/*
 * Lets the user pick one keystroke step (one of fourteen named keys, a wait, an arbitrary key
 * string or directly typed text) and writes it into a CSysKeyData supplied by the caller. The
 * constructor stores that record and a new/edit flag. On load, the record's iOrder selects a radio
 * button and its count, key text and modifier flags fill the controls; a new record starts on Tab
 * instead. rdbBtn_CheckedChanged enables only the inputs the chosen kind uses and seeds their
 * defaults, while a shared TextChanged handler turns the create button off whenever key, count or
 * wait text becomes empty. On create, the numeric field for the chosen kind is validated before
 * any field of the record is written, so a rejected entry leaves the record as it was and keeps
 * the dialog open.
 */
using System;
using System.Windows.Forms;

using IDListMgr.ClsGen;

namespace IDListMgr
{
    public partial class CFrmSysKeyDataEdit : Form
    {
        /// <summary>
        /// Record edited in place. Load reads it when m_bNew is false, and btnCreate_Click
        /// overwrites iOrder, iCount, the three modifier flags and, for the other-key and direct
        /// kinds only, strKey.
        /// </summary>
        private CSysKeyData m_skData;
        /// <summary>
        /// When true, Load ignores m_skData's contents and starts with Tab selected; it has no
        /// effect on what btnCreate_Click writes.
        /// </summary>
        private bool m_bNew;

        /// <summary>
        /// Assigns neither field; the load and create handlers work on m_skData, which only the
        /// two-argument constructor sets.
        /// </summary>
        public CFrmSysKeyDataEdit()
        {
            InitializeComponent();
        }

        public CFrmSysKeyDataEdit(CSysKeyData skData, bool bNew)
        {
            InitializeComponent();

            m_skData = skData;
            m_bNew = bNew;
        }

        /// <summary>
        /// キャンセルボタンが押下された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbCancel_Click(object sender, System.EventArgs e)
        {
            // m_skData is left untouched; this button sets no DialogResult, so a dialog opened
            // with ShowDialog reports Cancel when closed here.
            Close();
        }

        /// <summary>
        /// 作成ボタンが押下された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, System.EventArgs e)
        {
            // 回数・待ち時間が数値でないときは確定しない
            int iCount;
            // Direct text needs no number, Wait is checked through txtMSec and every other kind
            // through txtCount. For example, Wait with "abc" or "99999999999" (beyond Int32) fails
            // TryParse, while Tab with "3" passes.
            if (!rdbDirect.Checked && !Int32.TryParse(rdbWait.Checked ? txtMSec.Text : txtCount.Text, out iCount))
            {
                MessageBox.Show(Properties.Resources.Msg_Error_Value_Enter_None, Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // btnCreate carries DialogResult.OK from the designer, so without resetting to
                // None the dialog would still close and report OK after the error box.
                DialogResult = DialogResult.None;
                return;
            }
            // Exactly one branch runs for the checked radio button. Int32.Parse cannot throw in
            // the count branches because the same text already passed TryParse above. For named
            // keys strKey is not written and keeps its previous value.
            if (rdbTab.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_TAB;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbEnter.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_ENTER;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbSpace.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_SPACE;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbDelete.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_DELETE;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbBackSpace.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_BACKSPACE;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbHome.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_HOME;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbEnd.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_END;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbEsc.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_ESC;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbLeft.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_ARROW_LEFT;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbRight.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_ARROW_RIGHT;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbUp.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_ARROW_UP;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbDown.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_ARROW_DOWN;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbPageUp.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_PAGE_UP;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbPageDown.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_PAGE_DOWN;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbWait.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_WAIT;
                // The wait length in milliseconds is stored in iCount, the same field that holds
                // repeat counts for key kinds; "500" becomes iCount 500.
                m_skData.iCount = Int32.Parse(txtMSec.Text);
            }
            else if (rdbOtherKey.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_OTHER;
                // Only the count is parsed; the key text is copied as typed.
                m_skData.strKey = txtKey.Text;
                m_skData.iCount = Int32.Parse(txtCount.Text);
            }
            else if (rdbDirect.Checked)
            {
                m_skData.iOrder = CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT;
                m_skData.strKey = txtDirect.Text;
                // Direct skipped the numeric check above, stores the typed text as is (even when
                // empty) and forces the count to zero.
                m_skData.iCount = 0;
            }
            // These flags are written for every kind, including Wait and Direct. For those two
            // kinds the checkboxes are disabled but keep whatever checked state they had.
            m_skData.bSamePressAlt = chkSameAlt.Checked;
            m_skData.bSamePressShift = chkSameShift.Checked;
            m_skData.bSamePressCtrl = chkSameCtrl.Checked;
        }

        /// <summary>
        /// フォームロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CFrmSysKeyDataEdit_Load(object sender, System.EventArgs e)
        {
            // String.Compare here is culture-sensitive and case-sensitive. The button is
            // relabelled only when the caption the form carries equals the edit title resource
            // exactly.
            if (String.Compare(this.Text, Properties.Resources.Title_Key_Other_Edit) == 0)
            {
                btnCreate.Text = Properties.Resources.btn_Edit;
            }

            // Checking rdbTab fires rdbBtn_CheckedChanged, which enables txtCount and sets it to
            // "1". Returning early keeps the designer defaults for the modifier checkboxes.
            if (m_bNew)
            {
                rdbTab.Checked = true;
                return;
            }

            // In each branch the radio button is checked first, which runs rdbBtn_CheckedChanged
            // and writes its default ("1" or DEF_WAIT_TIME). The saved value is assigned
            // afterwards so it overwrites that default; reversing the order would show the default
            // instead. If iOrder matches no branch, no radio button is checked and only the
            // modifier flags are loaded.
            if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_TAB)
            {
                rdbTab.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ENTER)
            {
                rdbEnter.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_SPACE)
            {
                rdbSpace.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_DELETE)
            {
                rdbDelete.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_BACKSPACE)
            {
                rdbBackSpace.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_HOME)
            {
                rdbHome.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_END)
            {
                rdbEnd.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ESC)
            {
                rdbEsc.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_LEFT)
            {
                rdbLeft.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_RIGHT)
            {
                rdbRight.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_UP)
            {
                rdbUp.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_ARROW_DOWN)
            {
                rdbDown.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_PAGE_UP)
            {
                rdbPageUp.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_PAGE_DOWN)
            {
                rdbPageDown.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_WAIT)
            {
                rdbWait.Checked = true;
                txtCount.Enabled = false;
                txtMSec.Enabled = true;
                txtKey.Enabled = false;
                // Wait keeps its milliseconds in iCount, so the value goes to txtMSec rather than
                // txtCount.
                txtMSec.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER)
            {
                rdbOtherKey.Checked = true;
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = true;
                txtKey.Text = m_skData.strKey;
                txtCount.Text = m_skData.iCount.ToString();
            }
            else if (m_skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT)
            {
                rdbDirect.Checked = true;
                txtCount.Enabled = false;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtDirect.Text = m_skData.strKey;
                // The TextChanged handler is not attached to txtDirect, so the create button's
                // state is set explicitly for this kind.
                btnCreate.Enabled = true;
            }
            // Restored for every kind, even when the chosen kind leaves these checkboxes disabled.
            chkSameAlt.Checked = m_skData.bSamePressAlt;
            chkSameShift.Checked = m_skData.bSamePressShift;
            chkSameCtrl.Checked = m_skData.bSamePressCtrl;
        }

        /// <summary>
        /// Shared by all seventeen radio buttons and branches on the sender's Name string. A button
        /// renamed in the designer without updating these literals matches no branch and changes
        /// nothing.
        /// </summary>
        private void rdbBtn_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rdb = (RadioButton)sender;
            if (((String.Compare(rdb.Name, "rdbTab") == 0))
                || ((String.Compare(rdb.Name, "rdbEnter") == 0))
                || ((String.Compare(rdb.Name, "rdbSpace") == 0))
                || ((String.Compare(rdb.Name, "rdbDelete") == 0))
                || ((String.Compare(rdb.Name, "rdbBackSpace") == 0))
                || ((String.Compare(rdb.Name, "rdbHome") == 0))
                || ((String.Compare(rdb.Name, "rdbEnd") == 0))
                || ((String.Compare(rdb.Name, "rdbEsc") == 0))
                || ((String.Compare(rdb.Name, "rdbLeft") == 0))
                || ((String.Compare(rdb.Name, "rdbRight") == 0))
                || ((String.Compare(rdb.Name, "rdbUp") == 0))
                || ((String.Compare(rdb.Name, "rdbDown") == 0))
                || ((String.Compare(rdb.Name, "rdbPageUp") == 0))
                || ((String.Compare(rdb.Name, "rdbPageDown") == 0))
            )
            {
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtDirect.Enabled = false;
                chkSameAlt.Enabled = true;
                chkSameShift.Enabled = true;
                chkSameCtrl.Enabled = true;
                // Assigning "1" fires txtCount_TextChanged and so re-enables the create button. It
                // also replaces any count typed before the key kind was switched.
                txtCount.Text = "1";
            }
            else if (String.Compare(rdb.Name, "rdbWait") == 0)
            {
                txtCount.Enabled = false;
                txtMSec.Enabled = true;
                txtKey.Enabled = false;
                txtDirect.Enabled = false;
                chkSameAlt.Enabled = false;
                chkSameShift.Enabled = false;
                chkSameCtrl.Enabled = false;
                // The wait field is seeded with the default wait from CSysKeyMgr, which also
                // re-enables create through the TextChanged handler.
                txtMSec.Text = CSysKeyMgr.DEF_WAIT_TIME.ToString();
            }
            else if (String.Compare(rdb.Name, "rdbOtherKey") == 0)
            {
                txtCount.Enabled = true;
                txtMSec.Enabled = false;
                txtKey.Enabled = true;
                txtDirect.Enabled = false;
                chkSameAlt.Enabled = true;
                chkSameShift.Enabled = true;
                // Unlike the named keys, no default is written here, so txtCount and txtKey keep
                // their current text.
                chkSameCtrl.Enabled = true;
            }
            else if (String.Compare(rdb.Name, "rdbDirect") == 0)
            {
                txtCount.Enabled = false;
                txtMSec.Enabled = false;
                txtKey.Enabled = false;
                txtDirect.Enabled = true;
                chkSameAlt.Enabled = false;
                chkSameShift.Enabled = false;
                chkSameCtrl.Enabled = false;
                // txtDirect has no TextChanged hookup, so create is enabled here regardless of
                // what it holds.
                btnCreate.Enabled = true;
            }
        }

        /// <summary>
        /// Attached to txtKey, txtMSec and txtCount, so the button state follows whichever of them
        /// changed last. Clearing txtKey disables create, and typing "2" into txtCount afterwards
        /// enables it again.
        /// </summary>
        private void txtCount_TextChanged(object sender, System.EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (String.IsNullOrEmpty(tb.Text))
            {
                btnCreate.Enabled = false;
            }
            else
            {
                btnCreate.Enabled = true;
            }
        }

        private void btnKeyList_Click(object sender, System.EventArgs e)
        {
            // Opens the help page through CFuncGen.OpenUrl; no dialog state is read or changed.
            CFuncGen.OpenUrl("http://manual.example/soft/idlistmgr/manual/SendString.html");
        }
    }
}

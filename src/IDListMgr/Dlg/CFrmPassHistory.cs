/*
 * Lists an item's stored values with their add times, newest first, and returns the chosen value.
 */
using System;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// パスワード履歴。選んだ以前のパスワードに戻す
    /// </summary>
    public partial class CFrmPassHistory : Form
    {
        public CFrmPassHistory(CIDItem IDItem)
        {
            InitializeComponent();

            // 新しい順に表示
            foreach (CDTDataCell DTDataCell in IDItem.getDataList())
            {
                ListViewItem lsvItem = new ListViewItem(DTDataCell.getdtAdd().ToString("yyyy/MM/dd HH:mm:ss"));
                lsvItem.SubItems.Add(DTDataCell.getData());
                // Inserting each row at 0 reverses the data-list order, so the list's last cell
                // shows at the top.
                lsvPass.Items.Insert(0, lsvItem);
            }
        }

        /// <summary>
        /// 選択したパスワード
        /// </summary>
        public string GetReSetPassword()
        {
            // Column 1 holds the value; this throws with no selection, and OK is enabled only when
            // a row is selected.
            return lsvPass.SelectedItems[0].SubItems[1].Text;
        }

        private void lsvPass_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lsvPass.SelectedItems.Count > 0;
        }
    }
}

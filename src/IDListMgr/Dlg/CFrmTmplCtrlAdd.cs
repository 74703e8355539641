/*
 * A dialog that adds one item to a template. The constructor fills the combo with the names of the
 * insertable item types from the template manager, in list order. Choosing a type copies its name
 * into the name box, and the OK button is enabled only while that box is not empty. On OK the code
 * looks the chosen type up again by combo index, builds a new item from it and appends it to the
 * template passed in.
 */
using System;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// テンプレートに項目を追加する（種別と名称）
    /// </summary>
    public partial class CFrmTmplCtrlAdd : Form
    {
        private CAppDataAll m_AppDataAll;
        private CTmplData m_TmplData;

        public CFrmTmplCtrlAdd(CAppDataAll AppDataAll, CTmplData TmplData)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
            m_TmplData = TmplData;

            foreach (CTmplItemTypeInsert TmplItemTypeInsert in m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsertList())
            {
                cmbTmplTypeInsert.Items.Add(TmplItemTypeInsert.getName());
            }
            // Setting the index fires SelectedIndexChanged, which fills the name box, which fires
            // TextChanged and enables OK. With no insertable types, index 0 has nothing to select.
            cmbTmplTypeInsert.SelectedIndex = 0;
        }

        // 種別を選んだら名称の初期値にする
        private void cmbTmplTypeInsert_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtName.Text = cmbTmplTypeInsert.Text;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // An empty name disables OK, so the dialog cannot add an item without a name.
            btnOK.Enabled = txtName.Text.Length > 0;
        }

        // 項目をテンプレートの最後に追加
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The combo index is also the list index, because the constructor added the names in
            // the same order.
            CTmplItemTypeInsert TmplItemTypeInsert = m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsertByIndex(cmbTmplTypeInsert.SelectedIndex);
            CTmplItem TmplItem = new CTmplItem();
            TmplItem.SetTmplItemFromTmplItemTypeInsert(TmplItemTypeInsert);
            TmplItem.setTmplItemTypeInsert(TmplItemTypeInsert);
            TmplItem.setName(txtName.Text);
            TmplItem.setTmplDataParent(m_TmplData);
            TmplItem.setDateCreated(DateTime.Now);
            // Sort numbers step by ten. With three items already in the template, the new item
            // gets (3 + 1) * 10 = 40.
            TmplItem.setSortNo((m_TmplData.GetTmplItemList().Count + 1) * 10);
            m_TmplData.AddItem(TmplItem);
        }
    }
}

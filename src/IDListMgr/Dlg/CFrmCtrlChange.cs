/*
 * Changes the type of an existing ID item. The list offers the first item of every template that
 * is not a folder and has items, with the item's current type preselected. OK rejects an empty
 * choice or the current type. Otherwise it reapplies the chosen template item to the ID item and
 * then writes back the name, data list, sort number and system key manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using IDListMgr.Properties;

namespace IDListMgr
{
    /// <summary>
    /// 項目の種別（テンプレート項目）を変更する
    /// </summary>
    public partial class CFrmCtrlChange : Form
    {
        private CAppDataAll m_AppDataAll;
        private CIDItem m_IDItem;

        public CFrmCtrlChange(CAppDataAll AppDataAll, CIDItem IDItem)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
            m_IDItem = IDItem;
            lblItem.Text = "「" + IDItem.getName() + "」の新しい種別を選んでください。";
            lsvTmplItem.LargeImageList = AppDataAll.GetPicMgr().GetIconOtherImageList();

            // 項目種別一覧（現在の種別を選択しておく）
            foreach (CTmplData TmplData in AppDataAll.GetTmplMgr().getTmplItemMgr().GetTmplDataList())
            {
                // Folders and templates without items are skipped, and a template's first item
                // stands for its type.
                if (!TmplData.isFolder() && TmplData.GetTmplItemList().Count > 0)
                {
                    CTmplItem TmplItem = TmplData.GetTmplItemList()[0];
                    ListViewItem lsvItem = lsvTmplItem.Items.Add(TmplItem.getName(), CPicMgr.GetPicKeyNameFromID(TmplItem.getIconNo()));
                    lsvItem.Tag = TmplItem;
                    // Only rows whose type equals the current type are selected; if none matches,
                    // nothing starts selected.
                    lsvItem.Selected = (TmplItem.getItemType() == IDItem.getItemType());
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lsvTmplItem.SelectedItems.Count < 1)
            {
                MessageBox.Show(Resources.Msg_Wran_CtrlType_New_None, Resources.Title_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting None keeps the modal dialog open so the user can choose again.
                DialogResult = DialogResult.None;
                return;
            }
            CTmplItem TmplItem = (CTmplItem)lsvTmplItem.SelectedItems[0].Tag;
            if (TmplItem.getItemType() == m_IDItem.getItemType())
            {
                MessageBox.Show(Resources.Msg_Wran_CtrlType_Same, Resources.Title_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }

            // 種別の設定を適用（名称、値、並び順、送信キーはそのまま）
            string strName = m_IDItem.getName();
            List<CDTDataCell> lstDTDataCell = m_IDItem.getDataList();
            int iSortNo = m_IDItem.getSortNo();
            CSysKeyMgr SysKeyMgr = m_IDItem.GetSysKeyMgr();
            m_IDItem.SetIDItemFromTmplItem(TmplItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
            m_IDItem.setName(strName);
            m_IDItem.setDataList(lstDTDataCell);
            m_IDItem.setSortNo(iSortNo);
            m_IDItem.SetSysKeyMgr(SysKeyMgr);
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Lets the user pick a template item type and where to insert the new item. The type list is built
 * as in CFrmCtrlChange. The position box has "先頭" at index 0, then one "after" entry per item in
 * sort-number order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// 追加する項目の種別（テンプレート項目）と追加位置を選ぶ
    /// </summary>
    public partial class CFrmCtrlTypeSelectAdd : Form
    {
        public CFrmCtrlTypeSelectAdd(CAppDataAll AppDataAll, CIDData IDData)
        {
            InitializeComponent();
            lsvTmplItem.LargeImageList = AppDataAll.GetPicMgr().GetIconOtherImageList();

            // 項目種別一覧
            foreach (CTmplData TmplData in AppDataAll.GetTmplMgr().getTmplItemMgr().GetTmplDataList())
            {
                if (!TmplData.isFolder() && TmplData.GetTmplItemList().Count > 0)
                {
                    CTmplItem TmplItem = TmplData.GetTmplItemList()[0];
                    lsvTmplItem.Items.Add(TmplItem.getName(), CPicMgr.GetPicKeyNameFromID(TmplItem.getIconNo())).Tag = TmplItem;
                }
            }

            // 追加位置：先頭、各項目の後（現在の並び順）
            cmbAddPos.Items.Add("先頭");
            // Positions follow sort-number order, not list order, so GetAddPos counts items in
            // that order.
            List<CIDItem> lstSort = CSortMgr.SortIDItem(new List<CIDItem>(IDData.GetIDItemList()), CSortMgr.SORT_TYPE_SORTNO_ASC);
            foreach (CIDItem IDItem in lstSort)
            {
                cmbAddPos.Items.Add("「" + IDItem.getName() + "」の後");
            }
            // Defaults to the last entry, after the final item; with no items that is "先頭" at
            // index 0.
            cmbAddPos.SelectedIndex = cmbAddPos.Items.Count - 1;
        }

        /// <summary>
        /// 選択したテンプレート項目
        /// </summary>
        public CTmplItem GetTmplItemSelected()
        {
            // SelectedItems[0] throws when nothing is selected; lsvTmplItem_SelectedIndexChanged
            // enables OK only with a selection.
            return (CTmplItem)lsvTmplItem.SelectedItems[0].Tag;
        }

        /// <summary>
        /// 追加位置（項目リストへの挿入位置。0:先頭、n:n番目の項目の後）
        /// </summary>
        public int GetAddPos()
        {
            // With three items, choosing the entry after the second item returns 2.
            return cmbAddPos.SelectedIndex;
        }

        private void lsvTmplItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lsvTmplItem.SelectedItems.Count > 0;
        }
    }
}

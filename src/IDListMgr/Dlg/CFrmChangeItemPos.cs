/*
 * Reorders either the ID items of an ID record or the items of a template; the constructor used
 * decides which list field is set. Both constructors show a sorted copy in the list view, and each
 * row's Tag holds the item object itself. Up and Down only move rows in the view. OK then rebuilds
 * the held list in view order and renumbers sort numbers, so closing any other way leaves items
 * and list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IDListMgr.ClsGen;

namespace IDListMgr
{
    /// <summary>
    /// 項目の並び順変更（ID情報の項目、テンプレートの項目）
    /// </summary>
    public partial class CFrmChangeItemPos : Form
    {
        /// <summary>
        /// Exactly one of these two lists is non-null; btnOK_Click picks its branch by testing
        /// m_lstIDItem.
        /// </summary>
        private List<CIDItem> m_lstIDItem = null;
        private List<CTmplItem> m_lstTmplItem = null;

        public CFrmChangeItemPos(CIDData IDData, ImageList imgList)
        {
            InitializeComponent();
            lsvItem.SmallImageList = imgList;
            m_lstIDItem = IDData.GetIDItemList();

            // 並び順で表示
            List<CIDItem> lstSort = CSortMgr.SortIDItem(new List<CIDItem>(m_lstIDItem), CSortMgr.SORT_TYPE_SORTNO_ASC);
            // Sorting a copy leaves the held list in its old order until OK rewrites it.
            foreach (CIDItem IDItem in lstSort)
            {
                // The Tag keeps the item object so btnOK_Click can read items back in displayed
                // order.
                lsvItem.Items.Add(IDItem.getName(), CPicMgr.GetPicKeyNameFromID(IDItem.getIconNo())).Tag = IDItem;
            }
        }

        public CFrmChangeItemPos(CTmplData TmplData, ImageList imgList)
        {
            InitializeComponent();
            lsvItem.SmallImageList = imgList;
            m_lstTmplItem = TmplData.GetTmplItemList();

            // 並び順で表示
            List<CTmplItem> lstSort = CSortMgr.SortTmplItem(new List<CTmplItem>(m_lstTmplItem), CSortMgr.SORT_TYPE_SORTNO_ASC);
            foreach (CTmplItem TmplItem in lstSort)
            {
                lsvItem.Items.Add(TmplItem.getName(), CPicMgr.GetPicKeyNameFromID(TmplItem.getIconNo())).Tag = TmplItem;
            }
        }

        // 選択項目を上へ
        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveItem(-1);
        }

        // 選択項目を下へ
        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveItem(1);
        }

        /// <summary>
        /// iMove is -1 for up and +1 for down. With no selection, or when the target falls outside
        /// the list, nothing happens.
        /// </summary>
        private void MoveItem(int iMove)
        {
            if (lsvItem.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem lsvItemSel = lsvItem.SelectedItems[0];
            int iIndex = lsvItemSel.Index + iMove;
            if (iIndex < 0 || iIndex >= lsvItem.Items.Count)
            {
                return;
            }
            // Remove then Insert at the index worked out before removal lands correctly both ways:
            // moving the row at 2 down inserts at 3, after the row that shifted to 2; moving it up
            // inserts at 1, before the old row 1.
            lsvItem.Items.Remove(lsvItemSel);
            lsvItem.Items.Insert(iIndex, lsvItemSel);
            // Selecting, scrolling and refocusing the moved row lets repeated clicks keep moving
            // the same item.
            lsvItemSel.Selected = true;
            lsvItemSel.EnsureVisible();
            lsvItem.Focus();
        }

        // 表示順をソート番号に書き込み、リストも同じ順にする
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Sort numbers go up in steps of 10, so three rows get 10, 20 and 30.
            int iSortNo = 0;
            if (m_lstIDItem != null)
            {
                // Clearing and refilling keeps the same list object from GetIDItemList, so that
                // object ends in displayed order.
                m_lstIDItem.Clear();
                foreach (ListViewItem lsvItemCur in lsvItem.Items)
                {
                    CIDItem IDItem = (CIDItem)lsvItemCur.Tag;
                    iSortNo += 10;
                    IDItem.setSortNo(iSortNo);
                    m_lstIDItem.Add(IDItem);
                }
            }
            else
            {
                m_lstTmplItem.Clear();
                foreach (ListViewItem lsvItemCur in lsvItem.Items)
                {
                    CTmplItem TmplItem = (CTmplItem)lsvItemCur.Tag;
                    iSortNo += 10;
                    TmplItem.setSortNo(iSortNo);
                    m_lstTmplItem.Add(TmplItem);
                }
            }
        }
    }
}

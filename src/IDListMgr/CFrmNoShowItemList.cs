/*
 * Lists the entries of the data manager that are marked hidden and lets the user choose which ones
 * to show again. Load fills a details list with one row per hidden entry and tags each row with
 * its CIDData object. Checking rows enables OK, and OK clears the hidden mark on every checked
 * entry before the button's DialogResult.OK closes the form.
 */
using System;
using System.Windows.Forms;

namespace IDListMgr
{
    public partial class CFrmNoShowItemList : Form
    {
        private ClsGen.CAppDataAll m_AppDataAll;
        private ClsGen.CIDDataMgr m_MgrIDData;

        public CFrmNoShowItemList()
        {
            InitializeComponent();
        }

        public CFrmNoShowItemList(ClsGen.CAppDataAll AppDataAll)
        {
            InitializeComponent();
            m_AppDataAll = AppDataAll;
            // Kept here because Load iterates this manager's entry list.
            m_MgrIDData = m_AppDataAll.GetIDDataMgr();
        }

        //OKボタン
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only checked rows change; unchecked entries stay hidden.
            foreach (ListViewItem lsvItem in lsvNoShowItem.Items)
            {
                if (lsvItem.Checked)
                {
                    ((ClsGen.CIDData)lsvItem.Tag).setIDVisibleNone(false);
                }
            }
        }

        private void CFrmNoShowItemList_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.ImageList ImageListTmp = m_AppDataAll.GetPicMgr().GetIconOtherImageList();
            m_AppDataAll.GetPicMgr().AddIconBrowseToImageList(ImageListTmp);
            // imgLstTree receives the other-icon images, which supply the per-entry keys checked
            // below.
            m_AppDataAll.GetPicMgr().AddOtherIcon(imgLstTree);
            lsvNoShowItem.SmallImageList = imgLstTree;

            // 非表示のアイテムをListViewに登録
            foreach (ClsGen.CIDData iddatCurTree in m_MgrIDData.GetIDDataList())
            {
                if (iddatCurTree.isIDVisibleNone())
                {
                    // Example: an entry with icon file star.png looks for the key Other_star.png;
                    // if that key is absent, a folder falls back to folder_close48.png and an item
                    // to file48.png.
                    string strKey = "Other_" + iddatCurTree.GetIconFileName();
                    if (imgLstTree.Images[strKey] == null)
                    {
                        strKey = "folder_close48.png";
                        if ( ! iddatCurTree.isFolder())
                        {
                            strKey = "file48.png";
                        }
                    }
                    // The first column has no text and shows only the icon; the sub-items add
                    // type, parent name (or the no-category title for an entry without a parent)
                    // and name, matching the four columns.
                    ListViewItem lsvItem = new ListViewItem();
                    lsvItem.Tag = iddatCurTree;
                    lsvItem.ImageKey = strKey;
                    if (iddatCurTree.isFolder())
                    {
                        lsvItem.SubItems.Add(IDListMgr.Properties.Resources.Title_Cat);
                    }
                    else
                    {
                        lsvItem.SubItems.Add(IDListMgr.Properties.Resources.Title_Item);
                    }
                    if (iddatCurTree.getParent() != null)
                    {
                        lsvItem.SubItems.Add(iddatCurTree.getParent().getName());
                    }
                    else
                    {
                        lsvItem.SubItems.Add(IDListMgr.Properties.Resources.Title_Cat_None);
                    }
                    lsvItem.SubItems.Add(iddatCurTree.getName());
                    lsvNoShowItem.Items.Add(lsvItem);
                }
            }
        }

        private void CFrmNoShowItemList_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void lsvNoShowItem_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // OK is enabled only while at least one row is checked.
            if (lsvNoShowItem.CheckedItems.Count > 0)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }
    }
}

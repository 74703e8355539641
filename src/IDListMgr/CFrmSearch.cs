/*
 * Searches the ID data held by the application and lists matches in a five-column result list. The
 * fields hold aliases taken from the shared application data and the main form's tree view.
 * btnSearch_Click walks every entry, its items and their data cells. It matches each through
 * CompareString, records hits as CDTSearchResult objects, and then turns each one into a list row.
 * Selecting a row calls SearchNode, which finds the entry's node in the main tree view by ID and
 * selects it. CFrmSearch_Load must attach the image list before any row can show its icon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IDListMgr.ClsGen;


namespace IDListMgr
{
    public partial class CFrmSearch : Form
    {
        //　Application.
        private CAppDataAll m_AppDataAll = null;
        // IDデータ管理部へのエイリアス
        private CIDDataMgr m_mgrIDData = null;
        // ひな形機能へのエイリアス
        private CTmplDataCore m_TmplDataCore = null;

        // IDデータグループ情報ツリービューへのエイリアス
        private TreeView m_tvIDData = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFrmSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="AppDataAll"></param>
        /// <param name="tvIDData"></param>
        public CFrmSearch( CAppDataAll AppDataAll , TreeView tvIDData )
        {
            InitializeComponent();

            this.m_AppDataAll = AppDataAll ;
            // Both managers are fetched once here, so a search reads the live data through these
            // aliases rather than a copy made at open time.
            this.m_mgrIDData = AppDataAll.GetIDDataMgr();
            this.m_TmplDataCore = AppDataAll.GetTmplMgr().getTmplDataMgr();

            // The tree view belongs to the caller; this form only changes its SelectedNode, from
            // SearchNode.
            m_tvIDData = tvIDData ;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Old results are cleared before validation, so a rejected search still leaves an
            // empty list.
            this.lsvResult.Items.Clear();

            string strSearch = this.txtSearchString.Text ;
            // An empty string must be rejected here, because StartsWith, EndsWith and IndexOf all
            // report a match for an empty search string, and every entry would be listed.
            if( strSearch.Length < 1 )
            {
                MessageBox.Show(Properties.Resources.Msg_Error_Search_String_None,
                    Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // At least one control type must be checked. Entry names are matched whatever these
            // boxes say, but the search is still refused when all are off.
            if (!this.chkID.Checked && !this.chkPass.Checked && !this.chkText.Checked &&
                !this.chkURL.Checked && !this.chkMail.Checked && !this.chkFile.Checked && !this.chkTextMulti.Checked)
            {
                MessageBox.Show(Properties.Resources.Msg_Error_Search_Type_Check_None,
                    Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 検索
            List<CDTSearchResult> lstSrch = new List<CDTSearchResult>(10);
            // Hidden entries are skipped, along with their items, unless chkInvisibleInc is on.
            // Results keep the order of GetIDDataList, with an entry's own hit placed before its
            // items' hits.
            foreach( CIDData ChkData in this.m_mgrIDData.GetIDDataList() )
            {
                //　非表示も含めて→そうでない場合はスキップ
                if( !this.chkInvisibleInc.Checked )
                {
                    // 非表示項目を含めない設定中は、公開アイテムのみ
                    if (ChkData.isIDVisibleNone() == true)
                    {
                        continue;
                    }
                }

                // The entry name is tested regardless of the control-type checkboxes.
                if (this.CompareString(ChkData.getName(), strSearch) == true)
                {
                    // Folders are recorded as kind 0 (category) and other entries as kind 1
                    // (registered item).
                    int iType = 0;
                    if( !ChkData.isFolder() )
                    {
                        iType = 1;
                    }
                    CDTSearchResult SrchResult = new CDTSearchResult(iType, ChkData, null, null);
                    lstSrch.Add(SrchResult);
                }

                // 子の検索
                foreach (CIDItem ChkItem in ChkData.GetIDItemList())
                {
                    // 見出し、値別に検索//

                    // 見出し // 
                    if (((ChkItem.getItemType() == CIDItem.ITEM_TYPE_ID) && this.chkID.Checked) ||
                        ((ChkItem.getItemType() == CIDItem.ITEM_TYPE_PASSWORD) && this.chkPass.Checked) ||
                        ((ChkItem.getItemType() == CIDItem.ITEM_TYPE_TEXT) && this.chkText.Checked) ||
                        ((ChkItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_15) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_25) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_40) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_50) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_MULTILINE_IME)) && this.chkTextMulti.Checked ||
                        ((ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL_IE) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL_EDGE) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL_FIREFOX) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL_CHROME) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL_SAFARI) || (ChkItem.getItemType() == CIDItem.ITEM_TYPE_URL_OTHER)) && this.chkURL.Checked ||
                        ((ChkItem.getItemType() == CIDItem.ITEM_TYPE_MAIL) && this.chkMail.Checked) ||
                        ((ChkItem.getItemType() == CIDItem.ITEM_TYPE_FILE) && this.chkFile.Checked))
                    {
                        // An item is tested only when its type's checkbox is on. Its heading name
                        // gives a kind 2 result, and each matching value cell adds a kind 4
                        // result, so one item can produce several rows.
                        if (this.CompareString(ChkItem.getName(), strSearch) == true)
                        {
                            CDTSearchResult SrchResult = new CDTSearchResult(2, ChkData, ChkItem, null);
                            lstSrch.Add(SrchResult);
                        }

                        // 値
                        foreach (CDTDataCell ChkValue in ChkItem.getDataList())
                        {
                            if (this.CompareString(ChkValue.getData(), strSearch) == true)
                            {
                                CDTSearchResult SrchResult = new CDTSearchResult(4, ChkData, ChkItem, ChkValue);
                                lstSrch.Add(SrchResult);
                            }
                        }
                    }
                }
            }

            // Each row fills the columns in order: matched text, category/item name, entry or
            // control name, kind label, and shown/hidden state of the owning entry.
            foreach (CDTSearchResult SrchResult in lstSrch)
            {
                if (SrchResult.m_iType == 0)
                {
                    ListViewItem lsvItem = new ListViewItem(SrchResult.m_IDData.getName(),
                                                              SrchResult.m_IDData.GetIconFileName());
                    lsvItem.Tag = SrchResult.m_IDData ;
                    ListViewItem lsvWk = this.lsvResult.Items.Add( lsvItem );

                    // Entries without a parent show the Title_Cat_None text in the category
                    // column.
                    lsvWk.SubItems.Add( (SrchResult.m_IDData.getParent() != null ? SrchResult.m_IDData.getParent().getName() : Properties.Resources.Title_Cat_None) );
                    lsvWk.SubItems.Add( SrchResult.m_IDData.getName() );
                    lsvWk.SubItems.Add( Properties.Resources.Title_Cat );
                    if (SrchResult.m_IDData.isIDVisibleNone() == true)
                    {
                        lsvWk.SubItems.Add("非表示");
                    }
                    else
                    {
                        lsvWk.SubItems.Add("表示");
                    }
                }
                else if (SrchResult.m_iType == 1)
                {
                    string strWk = SrchResult.m_IDData.GetIconFileName();
                    // An icon key beginning with "folder" is swapped for a fixed key, so
                    // registered items never show a folder icon.
                    if (strWk.StartsWith("folder") == true)
                    {
                        strWk = "file48.png";
                    }
                    ListViewItem lsvItem = new ListViewItem(SrchResult.m_IDData.getName(),
                                                              strWk);
                    lsvItem.Tag = SrchResult.m_IDData ;
                    ListViewItem lsvWk = this.lsvResult.Items.Add( lsvItem );

                    lsvWk.SubItems.Add((SrchResult.m_IDData.getParent() != null ? SrchResult.m_IDData.getParent().getName() : Properties.Resources.Title_Cat_None));
                    lsvWk.SubItems.Add(SrchResult.m_IDData.getName());
                    lsvWk.SubItems.Add(Properties.Resources.Title_Item);
                    if (SrchResult.m_IDData.isIDVisibleNone() == true)
                    {
                        lsvWk.SubItems.Add("非表示");
                    }
                    else
                    {
                        lsvWk.SubItems.Add("表示");
                    }
                }
                else if (SrchResult.m_iType == 2)
                {
                    // The icon key comes from the item's icon number through CPicMgr, and keys
                    // beginning with "file" are replaced by "file48_1.png".
                    string strWk = CPicMgr.GetPicKeyNameFromID(SrchResult.m_IDItem.getIconNo());
                    if (strWk.StartsWith("file") == true)
                    {
                        strWk = "file48_1.png";
                    }
                    ListViewItem lsvItem = new ListViewItem(SrchResult.m_IDItem.getTmplItem().getName(),
                                                              strWk);
                    // The Tag holds the owning entry, not the item, so selecting an item or value
                    // row selects that entry in the tree.
                    lsvItem.Tag = SrchResult.m_IDData;
                    ListViewItem lsvWk = this.lsvResult.Items.Add(lsvItem);
                    
                    lsvWk.SubItems.Add((SrchResult.m_IDData.getParent() != null ? SrchResult.m_IDData.getParent().getName() : Properties.Resources.Title_Cat_None));
                    lsvWk.SubItems.Add(SrchResult.m_IDItem.getTmplItem().getName());
                    lsvWk.SubItems.Add(Properties.Resources.Title_Ctrl_Name);
                    if (SrchResult.m_IDData.isIDVisibleNone() == true)
                    {
                        lsvWk.SubItems.Add("非表示");
                    }
                    else
                    {
                        lsvWk.SubItems.Add("表示");
                    }
                }
                else
                {
                    // This branch takes kind 4 and any kind not handled above.
                    string strWk = CPicMgr.GetPicKeyNameFromID(SrchResult.m_IDItem.getIconNo());
                    if (strWk.StartsWith("file") == true)
                    {
                        strWk = "file48_1.png";
                    }
                    ListViewItem lsvItem = new ListViewItem(SrchResult.m_DTDataCell.getData(),
                                                              strWk);
                    lsvItem.Tag = SrchResult.m_IDData;
                    ListViewItem lsvWk = this.lsvResult.Items.Add(lsvItem);

                    // Value rows put the entry's own name in the second column, where the other
                    // kinds show the parent's name.
                    lsvWk.SubItems.Add(SrchResult.m_IDData.getName());
                    lsvWk.SubItems.Add(SrchResult.m_IDItem.getTmplItem().getName());
                    lsvWk.SubItems.Add(Properties.Resources.Title_Ctrl_Value);
                    if (SrchResult.m_IDData.isIDVisibleNone() == true)
                    {
                        lsvWk.SubItems.Add("非表示");
                    }
                    else
                    {
                        lsvWk.SubItems.Add("表示");
                    }
                }
            }
        }

        /// <summary>
        /// 文字列比較
        /// </summary>
        /// <param name="strA">文字列A</param>
        /// <param name="strB">文字列B</param>
        /// <returns>比較結果 true:一致 false:不一致</returns>
        private bool CompareString(string strA, string strB)
        {
            bool bRet = false;

            // 前方一致
            if (this.rdbStartsWith.Checked == true )
            {
                // ignoreCase true with a null culture compares under the current culture, so
                // "Mail" starts with "ma" and gives true.
                bRet = strA.StartsWith(strB, true, null);
            }
            else if (this.rdbFuzzy.Checked == true)
            {
                // IndexOf returns -1 only when the text is absent; for "myMail" and "MAIL" it
                // returns 2, so the result is true.
                if (strA.IndexOf(strB, StringComparison.CurrentCultureIgnoreCase) == -1)
                {
                    bRet = false;
                }
                else
                {
                    bRet = true;
                }
            }
            else if (this.rdbEndsWith.Checked == true)
            {
                bRet = strA.EndsWith(strB, true, null);
            }

            // If no radio button were checked, every comparison would return false; the designer
            // checks rdbStartsWith at start.
            return bRet;
        }

        /// <summary>
        /// 検索結果選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lsvResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when a selection is cleared, with a count of 0, and nothing
            // happens then.
            if (this.lsvResult.SelectedItems.Count > 0)
            {
                // Every row kind stores a CIDData in Tag, so this cast holds for all four kinds.
                CIDData IDData = (CIDData)this.lsvResult.SelectedItems[0].Tag;
                this.SearchNode(this.m_tvIDData.Nodes, IDData);
            }
        }

        /// <summary>
        /// TreeView内 階層検索
        /// </summary>
        /// <param name="tvNodeTmps">IDデータのツリー</param>
        /// <param name="IDData">選択対象IDデータ</param>
        private void SearchNode(TreeNodeCollection tvNodeTmps, CIDData IDData)
        {
            foreach (TreeNode tvNodeTmp in tvNodeTmps)
            {
                // Nodes without a Tag are not compared, but their children are still searched.
                // Matching uses getID rather than object identity.
                CIDData IDDataWk = (CIDData)tvNodeTmp.Tag;
                if (IDDataWk != null)
                {
                    if (IDData.getID() == IDDataWk.getID())
                    {
                        // The search is depth-first, so a node is tested before its own children.
                        this.m_tvIDData.SelectedNode = tvNodeTmp;

                        return;
                    }
                }

                // 子ノードの検索をしに行く
                SearchNode(tvNodeTmp.Nodes, IDData);
            }
        }

        private void CFrmSearch_Load(object sender, EventArgs e)
        {
            // 検索結果に追加する画像リストにその他の画像を追加
            m_AppDataAll.GetPicMgr().AddOtherIcon(this.imgLstTree);

            // 検索結果リストにアイコンリストを設定(大小)
            this.lsvResult.LargeImageList = this.imgLstTree;
            // Using the same list for large and small images lets the icon keys resolve in any
            // view mode.
            this.lsvResult.SmallImageList = this.imgLstTree;

        }

        /// <summary>
        /// 検索結果
        /// </summary>
        public class CDTSearchResult
        {
            // 種別 0:カテゴリ 1:登録アイテム 2:項目名 4:値
            public int m_iType;
            /// <summary>
            /// The owning entry, set for every kind of result.
            /// </summary>
            public CIDData m_IDData;
            /// <summary>
            /// Null for kinds 0 and 1.
            /// </summary>
            public CIDItem m_IDItem;
            /// <summary>
            /// Set only for kind 4 results.
            /// </summary>
            public CDTDataCell m_DTDataCell;

            public CDTSearchResult(int iType, CIDData IDData, CIDItem IDItem, CDTDataCell DTDataCell)
            {
                m_iType = iType;
                m_IDData = IDData;
                m_IDItem = IDItem;
                m_DTDataCell = DTDataCell;
            }
        }
    }
}

/*
 * Shows the key data held by a CSysKeyMgr in a three-column list view (number, key text, count)
 * and lets the user add, edit, delete and reorder entries. Load fills the view from the manager's
 * list, and each row's Tag holds its CSysKeyData object, so the handlers can get back to the data
 * from a row. Create and edit pass a CSysKeyData to CFrmSysKeyDataEdit and, after OK, read the
 * same object back to add it to the manager or refresh the row text. Right-click stores the row
 * under the pointer in m_lvItemSelected for the context-menu handlers, while the Up and Down
 * buttons swap neighbours and rebuild the whole view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IDListMgr.ClsGen;

using IDListMgr.Properties;

namespace IDListMgr
{
    public partial class CFrmSysKeyDataList : Form
    {
        /// <summary>
        /// Supplies and stores the key data list; stays null unless the constructor taking a
        /// manager is used, and Load, create, delete and sort all dereference it.
        /// </summary>
        private CSysKeyMgr m_skMgr = null;

        /// <summary>
        /// Row under the pointer at the last right-click, or null when the click hit empty space;
        /// the menu handlers return early on null.
        /// </summary>
        private ListViewItem m_lvItemSelected;

        /// <summary>
        /// Leaves m_skMgr null, so the handlers that read the manager need the other constructor.
        /// </summary>
        public CFrmSysKeyDataList()
        {
            InitializeComponent();
        }

        public CFrmSysKeyDataList(CSysKeyMgr skMgr)
        {
            // コントロールの初期化
            InitializeComponent();

            // キー管理を保持
            m_skMgr = skMgr;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // 閉じる
            this.Close();
        }

        /// <summary>
        /// A blank CSysKeyData is filled by the dialog in create mode; only on OK is it stored in
        /// the manager and appended as a row, otherwise it is discarded.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // 適用したキーデータ
            CSysKeyData skData = new CSysKeyData();

            // 新規作成
            CFrmSysKeyDataEdit frmSKDataEdit = new CFrmSysKeyDataEdit(skData, true);

            if (frmSKDataEdit.ShowDialog() == DialogResult.OK)
            {
                // システムキー管理へ設定
                m_skMgr.AddSysKeyData(skData);

                AddSysKeyDataToListView(skData);
            }

            // リソースを解放
            frmSKDataEdit.Dispose();
        }

        /// <summary>
        /// Numbers start at 1 in list order, so three entries get 1, 2 and 3, and that iNo is what
        /// the first column shows.
        /// </summary>
        private void CFrmSysKeyDataList_Load(object sender, EventArgs e)
        {
            int nCount = 1;

            // 読み込んだキーデータをリストビューに設定

            foreach (CSysKeyData skData in m_skMgr.GetSysKeyDataList())
            {
                skData.iNo = nCount;

                AddSysKeyDataToListView(skData);

                nCount++;
            }
        }

        /// <summary>
        /// Adds one row: column 0 is iNo, column 1 the key text chosen by iOrder, column 2 iCount;
        /// the Tag ties the row to its data.
        /// </summary>
        private void AddSysKeyDataToListView(CSysKeyData skData)
        {
            string strKey = "";

            // リストビューに追加
            ListViewItem item = lsvSysKeyDataEdit.Items.Add(skData.iNo.ToString());

            // Itemにデータを関連付ける
            item.Tag = skData;

            // Keyboard keys get the modifier prefix plus strKey, e.g. Alt and Ctrl with "A" gives
            // "Alt+Ctrl+A"; direct text is shown as typed with no modifiers; any other iOrder
            // names a button through GetOrderName, also prefixed with modifiers.
            if( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER )
            {
                // キー入力

                // 同時
                strKey = GetSamePressKey( skData ) + skData.strKey;
            }
            else if( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT )
            {
                // テキスト入力

                strKey = skData.strKey;
            }
            else
            {
                // 選択ボタン

                // 同時
                strKey = GetSamePressKey( skData ) + CSysKeyData.GetOrderName( skData.iOrder );
            }
            

            // Subitem order must match the columns, because the edit handlers overwrite
            // SubItems[1] and SubItems[2] by index.
            item.SubItems.Add( strKey ) ;
            item.SubItems.Add( skData.iCount.ToString() ) ;
        }

        /// <summary>
        /// Builds the modifier prefix in the fixed order Alt, Shift, Ctrl, joined by "+"; Shift
        /// with Ctrl gives "Shift+Ctrl+", and no modifiers gives an empty string.
        /// </summary>
        private string GetSamePressKey(CSysKeyData skData)
        {
            string strKey = "";

            // Alt
            if (skData.bSamePressAlt == true)
            {
                strKey += "Alt";
            }

            // Shift
            if (skData.bSamePressShift == true)
            {
                if (skData.bSamePressAlt == true)
                {
                    strKey += "+";
                }

                strKey += "Shift";
            }

            // Ctrl
            if (skData.bSamePressCtrl == true)
            {
                if ((skData.bSamePressAlt == true) ||
                    (skData.bSamePressShift == true))
                {
                    strKey += "+";
                }

                strKey += "Ctrl";
            }

            // The trailing "+" lets callers append the key name directly; an empty prefix gets
            // none, so the text never starts with "+".
            if (strKey.Length > 0)
            {
                strKey += "+";
            }

            // 取得した文字列を返却
            return strKey;
        }

        /// <summary>
        /// Edits the first selected row (MultiSelect is off, so at most one); on OK the key and
        /// count columns are rebuilt with the same rules as AddSysKeyDataToListView, and the number
        /// column is left as it was.
        /// </summary>
        private void lsvSysKeyDataEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // 選択した項目の取得
            ListView.SelectedListViewItemCollection lst = ((ListView)sender).SelectedItems;

            if (lst.Count > 0)
            {
                // ダイアログをタイトル変更して開く
                CSysKeyData skData = (CSysKeyData)lst[0].Tag;

                CFrmSysKeyDataEdit frmEdit = new CFrmSysKeyDataEdit(skData, false);

                // The dialog title is replaced with the edit title from resources.
                frmEdit.Text = Resources.Title_Key_Other_Edit;

                if (frmEdit.ShowDialog() == DialogResult.OK)
                {
                    // OK時はリストビューの選択した項目を更新する

                    if( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER )
                    {
                        // キー入力

                        // 同時押しを取得
                        string strKey = GetSamePressKey(skData);

                        lst[0].SubItems[1].Text = strKey + skData.strKey;
                    }
                    else if( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT )
                    {
                        // テキスト入力

                        lst[0].SubItems[1].Text = skData.strKey;
                    }
                    else
                    {
                        // 選択ボタン

                        // 同時押しを取得
                        string strKey = GetSamePressKey(skData);

                        lst[0].SubItems[1].Text = strKey + CSysKeyData.GetOrderName( skData.iOrder );
                    }
                    
                    lst[0].SubItems[2].Text = skData.iCount.ToString();
                }

                // リソースを解放
                frmEdit.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the double-click edit, but acts on the row stored at right-click instead of
        /// the current selection.
        /// </summary>
        private void mnuItemEdit_Click(object sender, EventArgs e)
        {
            if (m_lvItemSelected == null)
            {
                return;
            }

            // ダイアログをタイトル変更して開く
            CSysKeyData skData = (CSysKeyData)m_lvItemSelected.Tag;

            CFrmSysKeyDataEdit frmEdit = new CFrmSysKeyDataEdit(skData, false);

            frmEdit.Text = Resources.Title_Key_Other_Edit;

            if (frmEdit.ShowDialog() == DialogResult.OK)
            {
                // OK時はリストビューの選択した項目を更新する

                if( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_OTHER )
                {
                    // キー入力

                    // 同時押しを取得
                    string strKey = GetSamePressKey(skData);

                    m_lvItemSelected.SubItems[1].Text = strKey + skData.strKey;
                }
                else if( skData.iOrder == CSysKeyData.SYS_KEY_ORDER_KEY_DIRECT )
                {
                    // テキスト入力

                    m_lvItemSelected.SubItems[1].Text = skData.strKey;
                }
                else
                {
                    // 選択ボタン

                    // 同時押しを取得
                    string strKey = GetSamePressKey(skData);

                    m_lvItemSelected.SubItems[1].Text = strKey + CSysKeyData.GetOrderName( skData.iOrder );
                }

                m_lvItemSelected.SubItems[2].Text = skData.iCount.ToString();
            }

            // リソースを解放
            frmEdit.Dispose();
        }

        /// <summary>
        /// Removes the row and the manager entry, then renumbers from 1; the loop uses index nCount
        /// - 1 to reach the row, so it relies on the rows being in the same order as the manager's
        /// list, e.g. deleting the second of three leaves rows numbered 1 and 2.
        /// </summary>
        private void mnuItemDel_Click(object sender, EventArgs e)
        {
            if (m_lvItemSelected == null)
            {
                return;
            }

            // リストビューから削除
            lsvSysKeyDataEdit.Items.Remove(m_lvItemSelected);

            // 削除したキーデータ
            CSysKeyData skDataRemove = (CSysKeyData)m_lvItemSelected.Tag;

            // キーデータ管理から削除
            m_skMgr.RemoveData(skDataRemove);

            // 項番をリセット
            int nCount = 1;

            foreach (CSysKeyData skData in m_skMgr.GetSysKeyDataList())
            {
                skData.iNo = nCount;

                lsvSysKeyDataEdit.Items[nCount - 1].SubItems[0].Text = skData.iNo.ToString();

                nCount++;
            }
        }

        /// <summary>
        /// Only the right button opens the menu, and only when a row is under the pointer.
        /// </summary>
        private void lsvSysKeyDataEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // 右クリックで選択したアイテムを取得して見つかったらコンテキストメニューストリップを表示する
                m_lvItemSelected = lsvSysKeyDataEdit.GetItemAt(e.Location.X, e.Location.Y);

                if (m_lvItemSelected != null)
                {
                    // 右クリックした位置を取得
                    Point pos = lsvSysKeyDataEdit.PointToScreen(e.Location);

                    // コンテキストメニューストリップ
                    cmnSysKey.Show(pos);
                }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // ソートする
            SortSKData( true );
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // ソートする
            SortSKData( false );
        }


        /// <summary>
        /// Swaps the selected entry with its neighbour: every entry first gets its 0-based position
        /// as iSortNo, the selected one moves by one, the entry found at that new index moves the
        /// other way, then the list is sorted and redrawn. Example: selected index 2 moving up gets
        /// 1, the entry at index 1 gets 2, and the sort swaps them.
        /// </summary>
        private void SortSKData( bool bUp )
        {
            int num = 0;

            // キーデータ
            List<CSysKeyData> lstDatas = m_skMgr.GetSysKeyDataList();
        
            // でフォルト設定
            foreach (CSysKeyData skData in lstDatas)
            {
                skData.iSortNo = num;
                num++;
            }
            

            // 選択した項目の取得
            ListView.SelectedListViewItemCollection lst = lsvSysKeyDataEdit.SelectedItems;

            // With nothing selected only the iSortNo reset happens and the view is unchanged.
            if( (lst != null) && (lst.Count > 0) )
            {
                // 先に変更前のデータの インデックスを変更
                CSysKeyData skData0 = (CSysKeyData)lst[0].Tag;

                // SelectedIndexChanged disables Up on the first row and Down on the last, which
                // keeps the new iSortNo inside the list.
                if( bUp == true )
                {
                    // 一つ上
                    skData0.iSortNo -= 1;
                }
                else
                {
                    // 一つ下
                    skData0.iSortNo += 1;
                }

                // 項番も再計算
                skData0.iNo = skData0.iSortNo + 1;

                // 入替先のデータのインデックスを変更
                CSysKeyData skData1 = m_skMgr.GetSysKeyDataByIndex( skData0.iSortNo );

                if( bUp == true )
                {
                    // 一つ下へ
                    skData1.iSortNo += 1;
                }
                else
                {
                    // 一つ上へ
                    skData1.iSortNo -= 1;
                }

                // 項番も再計算
                skData1.iNo = skData1.iSortNo + 1;


                // 再ソートする
                lstDatas.Sort(new CCompareSKData());

                // Items.Clear drops the selection, so rows are redrawn with fresh numbers and the
                // moved entry is selected again at its new position.
                int nCount = 1;

                // リストビューを更新

                // 見えている項目を削除
                lsvSysKeyDataEdit.Items.Clear();

                // 項番を再計算しつつ、キーデータを再度表示
                foreach (CSysKeyData skData in lstDatas)
                {
                    skData.iNo = nCount;

                    AddSysKeyDataToListView(skData);

                    nCount++;
                }

                // リストビューの項目を再度選択状態にする
                lsvSysKeyDataEdit.Items[skData0.iSortNo].Selected = true;

                // リストビューにフォーカス設定
                lsvSysKeyDataEdit.Focus();
            }
        }


        // ソート比較クラス
        public class CCompareSKData : IComparer<CSysKeyData>
        {
            /// <summary>
            /// Orders entries by ascending iSortNo; a negative result puts objA first.
            /// </summary>
            public int Compare(CSysKeyData objA, CSysKeyData objB)
            {
                return objA.iSortNo - objB.iSortNo;
            }
        }

        /// <summary>
        /// Up is enabled unless the first row is selected and Down unless the last; with one row or
        /// no selection both are disabled.
        /// </summary>
        private void lsvSysKeyDataEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 選択状況を見て上下ボタンを制御
            if( lsvSysKeyDataEdit.SelectedItems.Count > 0 )
            {
                // インデックスでリストビューの先頭と最終項目を制御
                if( lsvSysKeyDataEdit.SelectedItems[0].Index > 0 )
                {
                    // 先頭でない場合は選択ボタンを有効とする
                    btnUp.Enabled = true;
                }
                else
                {
                    btnUp.Enabled = false;
                }

                if( lsvSysKeyDataEdit.SelectedItems[0].Index < (lsvSysKeyDataEdit.Items.Count - 1) )
                {
                    // 最終でない場合は選択ボタンを有効とする
                    btnDown.Enabled = true;
                }
                else
                {
                    btnDown.Enabled = false;
                }
            }
            else
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }
        }
    }
}

/*
 * Holds one tree entry, either a folder or an entry with items, together with its display flags,
 * icon, counters, sort number, timestamps, and a list of CIDItem. The parent is kept two ways: the
 * raw ID read from the file, and a direct reference that is linked separately. setDeepCopy copies
 * another entry field by field and rebuilds its items as new CIDItem objects. The item list
 * supports lookup by ID, issuing the next free ID, and listing the items marked for sending to
 * other apps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// CIDData
/// IDデータ（ツリーの項目またはフォルダー）
/// </summary>
namespace IDListMgr.ClsGen
{
    public class CIDData
    {
        // GetIDDataListCurrentの並べ方
        public enum IDDATA_NODE_SELECT_TYPE
        {
            EXIST_FOLDER_AND_ITEM = 0,      // フォルダーと項目をそのまま
        }

        private CIDData m_IDDataParent;                         // 親
        private long m_lID;
        /// <summary>
        /// Raw parent ID from the file. getParentID ignores it and uses the linked reference
        /// instead.
        /// </summary>
        private long m_lParentID = CIDDataCore.DATA_PARENT_ROOT;                          // ファイルから読んだ親ID
        private long m_lCat;
        private String m_strDataPath = String.Empty;            // データのパス
        private bool m_bFolder = false;                         // フォルダーかどうか
        private bool m_bNoDel = false;                          // 削除禁止
        private bool m_bNodeExpand = false;                     // ノードを開いているか
        private bool m_bNodeSelected = false;                   // ノードを選択しているか
        private bool m_bIDVisibleNone = false;                  // 非表示
        private bool m_bIMEOff = false;                         // ＩＭＥオフ
        private long m_lIconNo = 0;                             // アイコン番号
        private String m_strIconFileName = CTmplData.ICON_FILE_NAME_DEF_DATA;  // アイコンファイル名
        private int m_iUseCount = 0;                            // 使用回数
        private int m_iSortNo = 0;                              // ソート番号
        private int m_iFavoriteType = 0;                        // お気に入り種別
        private String m_strName = String.Empty;                // 名称
        private DateTime m_dtCreated = new DateTime(0);         // 作成日時
        /// <summary>
        /// Stays null until setDateMod assigns an array.
        /// </summary>
        private DateTime[] m_dtMods = null;                     // 直前DATE_MOD_COUNT_MAX回分の更新日時
        private List<CIDItem> m_lstIDItem;

        public CIDData() : this(CIDDataCore.DEF_ALLOC_SIZE_ITEM)
        {
        }

        public CIDData(int iItemCount)
        {
            m_lstIDItem = new List<CIDItem>(iItemCount);
            // The creation time is set to now; setDeepCopy later overwrites it with the source's
            // value.
            setDateCreated(DateTime.Now);
        }

        /// <summary>
        /// setDeepCopy 渡してきたものを完全コピーする
        /// </summary>
        public void setDeepCopy(CIDData IDData)
        {
            // Items are rebuilt as new CIDItem objects. The parent reference and the
            // modification-time array are assigned directly, so they are the same objects as the
            // source's.
            m_lstIDItem.Clear();
            foreach (CIDItem IDItem in IDData.GetIDItemList())
            {
                CIDItem IDItemNew = new CIDItem();
                IDItemNew.setCopyData(IDItem);
                m_lstIDItem.Add(IDItemNew);
            }

            setParentID(IDData.getParentRAWID());
            setParent(IDData.getParent());
            setID(IDData.getID());
            setCat(IDData.getCat());
            setDataPath(IDData.getDataPath());
            setFolder(IDData.isFolder());
            setNoDel(IDData.isNoDel());
            // The node-selected flag isn't copied, so a copy from getDeepCopyNew starts with it
            // false.
            setNodeExpand(IDData.isNodeExpand());
            setIDVisibleNone(IDData.isIDVisibleNone());
            setIMEOff(IDData.isIMEOff());
            setIconNo(IDData.getIconNo());
            SetIconFileName(IDData.GetIconFileName());
            SetUseCount(IDData.GetUseCount());
            setSortNo(IDData.getSortNo());
            SetFavoriteType(IDData.GetFavoriteType());
            setName(IDData.getName());
            setDateCreated(IDData.getDateCreated());
            setDateMod(IDData.getDateMod());
        }

        /// <summary>
        /// getDeepCopyNew 完全コピーを新しく作る
        /// </summary>
        public CIDData getDeepCopyNew()
        {
            // Capacity is set to the source's item count before the copy.
            CIDData IDData = new CIDData(m_lstIDItem.Count);
            IDData.setDeepCopy(this);
            return IDData;
        }

        public long getID()
        {
            return m_lID;
        }

        public void setID(long lID)
        {
            m_lID = lID;
        }

        /// <summary>
        /// getParentRAWID ファイル読込時の親ID（親の設定前）
        /// </summary>
        public long getParentRAWID()
        {
            return m_lParentID;
        }

        public void setParentID(long lParentID)
        {
            m_lParentID = lParentID;
        }

        /// <summary>
        /// getParentID 親のID、なければ-1
        /// </summary>
        public long getParentID()
        {
            // Goes by the linked parent, not the raw file ID. With no link it returns
            // DATA_PARENT_ROOT.
            if (m_IDDataParent == null)
            {
                return CIDDataCore.DATA_PARENT_ROOT;
            }
            return m_IDDataParent.getID();
        }

        public CIDData getParent()
        {
            return m_IDDataParent;
        }

        public void setParent(CIDData IDDataParent)
        {
            m_IDDataParent = IDDataParent;
        }

        public long getCat()
        {
            return m_lCat;
        }

        public void setCat(long lCat)
        {
            m_lCat = lCat;
        }

        public String getDataPath()
        {
            return m_strDataPath;
        }

        public void setDataPath(String strDataPath)
        {
            m_strDataPath = strDataPath;
        }

        public bool isFolder()
        {
            return m_bFolder;
        }

        public void setFolder(bool bFolder)
        {
            m_bFolder = bFolder;
        }

        public bool isNoDel()
        {
            return m_bNoDel;
        }

        public void setNoDel(bool bNoDel)
        {
            m_bNoDel = bNoDel;
        }

        public bool isNodeExpand()
        {
            return m_bNodeExpand;
        }

        public void setNodeExpand(bool bNodeExpand)
        {
            m_bNodeExpand = bNodeExpand;
        }

        public bool isNodeSelected()
        {
            return m_bNodeSelected;
        }

        public void setNodeSelected(bool bNodeSelected)
        {
            m_bNodeSelected = bNodeSelected;
        }

        public bool isIDVisibleNone()
        {
            return m_bIDVisibleNone;
        }

        public void setIDVisibleNone(bool bIDVisibleNone)
        {
            m_bIDVisibleNone = bIDVisibleNone;
        }

        public bool isIMEOff()
        {
            return m_bIMEOff;
        }

        public void setIMEOff(bool bIMEOff)
        {
            m_bIMEOff = bIMEOff;
        }

        public long getIconNo()
        {
            return m_lIconNo;
        }

        public void setIconNo(long lIconNo)
        {
            m_lIconNo = lIconNo;
        }

        public String GetIconFileName()
        {
            return m_strIconFileName;
        }

        public void SetIconFileName(String strIconFileName)
        {
            m_strIconFileName = strIconFileName;
        }

        public int GetUseCount()
        {
            return m_iUseCount;
        }

        public void SetUseCount(int iUseCount)
        {
            m_iUseCount = iUseCount;
        }

        // 使用回数を１つ増やす
        public void UseCountIncrease()
        {
            m_iUseCount++;
        }

        public int getSortNo()
        {
            return m_iSortNo;
        }

        public void setSortNo(int iSortNo)
        {
            m_iSortNo = iSortNo;
        }

        public int GetFavoriteType()
        {
            return m_iFavoriteType;
        }

        public void SetFavoriteType(int iFavoriteType)
        {
            m_iFavoriteType = iFavoriteType;
        }

        public String getName()
        {
            return m_strName;
        }

        public void setName(String strName)
        {
            m_strName = strName;
        }

        public DateTime getDateCreated()
        {
            return m_dtCreated;
        }

        public void setDateCreated(DateTime dtCreated)
        {
            m_dtCreated = dtCreated;
        }

        public DateTime[] getDateMod()
        {
            return m_dtMods;
        }

        public void setDateMod(DateTime[] dtMods)
        {
            m_dtMods = dtMods;
        }

        public List<CIDItem> GetIDItemList()
        {
            // Returns the live list, so callers that add, clear or sort it change this entry.
            return m_lstIDItem;
        }

        public void AddItem(CIDItem IDItem)
        {
            m_lstIDItem.Add(IDItem);
        }

        public void RemoveItemAll()
        {
            m_lstIDItem.Clear();
        }

        public CIDItem GetIDItem(long lID)
        {
            // Linear search that returns the first item with a matching ID, or null.
            foreach (CIDItem IDItem in m_lstIDItem)
            {
                if (IDItem.getID() == lID)
                {
                    return IDItem;
                }
            }
            return null;
        }

        /// <summary>
        /// GetEmptyID 空いているアイテムIDを返す
        /// </summary>
        public long GetEmptyID()
        {
            // Returns one more than the highest item ID, or 0 for an empty list; gaps are never
            // reused. For IDs 0, 5, 2: 0 >= 0 gives 1, then 5 >= 1 gives 6, then 2 >= 6 fails, so
            // the result is 6.
            long lID = 0;
            foreach (CIDItem IDItem in m_lstIDItem)
            {
                if (IDItem.getID() >= lID)
                {
                    lID = IDItem.getID() + 1;
                }
            }
            return lID;
        }

        /// <summary>
        /// GetIDItemPasteToOtherAppList 他アプリへ貼り付けるアイテムを並び順で返す
        /// </summary>
        public List<CIDItem> GetIDItemPasteToOtherAppList()
        {
            // Returns a new list of only the marked items. OrderBy is stable, so items with equal
            // sort numbers keep their list order.
            return m_lstIDItem.Where(IDItem => IDItem.isPasteToOtherApp()).OrderBy(IDItem => IDItem.getSortNo()).ToList();
        }
    }
}

/*
 * Models one template node, either a folder or a data entry, holding its own list of template
 * items, a parent link, timestamps and display settings. Parent state is kept twice: a resolved
 * object reference and a raw numeric ID. This lets a node loaded from file hold its parent's ID
 * until CTmplDataCore.ReadData resolves it through setParent. setParent rewrites the raw parent
 * ID, the category and the data path together, so callers that need other values for those must
 * set them afterwards, as setDeepCopy does. Item IDs come from a tick-based GetEmptyID checked
 * only against this node's list, and AddDateMod builds a bounded modification history that the
 * caller stores with setDateMod.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// CTmplData
/// テンプレートデータ
/// </summary>
namespace IDListMgr.ClsGen
{
    public class CTmplData : ICloneable
    {
        private CTmplData m_TmplDataParent;                       // 親
        /// <summary>
        /// getTmplData and GetTmplDataType both return this same field, and setTmplData and
        /// SetTmplDataType both write it; it is a plain reference to another node and is never
        /// cloned.
        /// </summary>
        private CTmplData m_TmplData;                             // CTmplDataTypeなら、CTmplDataOriginalの親
        /// <summary>
        /// Assigned by CTmplDataCore.GetEmptyID for new nodes, or taken as stored when read from
        /// file.
        /// </summary>
        private long m_lID;
        /// <summary>
        /// setParent overwrites this with the parent's ID, or -1 without a parent, so after any
        /// setParent call it equals the parent ID until setCat is called again.
        /// </summary>
        private long m_lCat;
        public const int TMPL_DATA_TYPE_SYS_TEXT = 110000;          // テンプレートアイテムタイプ：テキスト
        public const int TMPL_DATA_TYPE_SYS_ID = 110004;            // テンプレートアイテムタイプ：ID
        public const int TMPL_DATA_TYPE_SYS_PASSWORD = 110005;      // テンプレートアイテムタイプ：パスワード
        public const int TMPL_DATA_TYPE_SYS_DATETIME = 110010;      // テンプレートアイテムタイプ：日時
        public const int TMPL_DATA_TYPE_SYS_DATE = 110015;          // テンプレートアイテムタイプ：日
        public const int TMPL_DATA_TYPE_SYS_MAIL = 110025;          // テンプレートアイテムタイプ：DBからコピー_メール
        public const int TMPL_DATA_TYPE_SYS_MULTILINE = 110030;     // テンプレートアイテムタイプ：マルチライン
        public const int TMPL_DATA_TYPE_SYS_MULTILINE_2 = 110031;   // テンプレートアイテムタイプ：マルチライン２
        public const int TMPL_DATA_TYPE_SYS_MULTILINE_3 = 110032;   // テンプレートアイテムタイプ：マルチライン３
        public const int TMPL_DATA_TYPE_SYS_MULTILINE_4 = 110033;   // テンプレートアイテムタイプ：マルチライン４
        public const int TMPL_DATA_TYPE_SYS_FILE = 110035;          // テンプレートアイテムタイプ：ファイル
        public const int TMPL_DATA_TYPE_SYS_PIC = 110036;           // テンプレートアイテムタイプ：画像

        public const int TMPL_DATA_TYPE_SYS_URL = 110100;           // テンプレートアイテムタイプ：ＵＲＬ
        public const int TMPL_DATA_TYPE_SYS_URL_IE = 110106;        // テンプレートアイテムタイプ：ＵＲＬ－IE
        public const int TMPL_DATA_TYPE_SYS_URL_FIREFOX = 110107;   // テンプレートアイテムタイプ：ＵＲＬ-FireFox
        public const int TMPL_DATA_TYPE_SYS_URL_CHROME = 110108;    // テンプレートアイテムタイプ：ＵＲＬ-ChromeはIE
        public const int TMPL_DATA_TYPE_SYS_URL_SAFARI = 110109;    // テンプレートアイテムタイプ：ＵＲＬ-SafariはFireFox
        public const int TMPL_DATA_TYPE_SYS_URL_EDGE = 110110;      // テンプレートアイテムタイプ：ＵＲＬ-Edge
        public const int TMPL_CAT_SYSTEM_ID = 123456789;            // テンプレートカテゴリーシステム
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_NONE = 0;        // テンプレートデータシステム：なし
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_1 = 200000001;   // テンプレートデータシステム：ＩＤ管理-1
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_2 = 200000003;   // テンプレートデータシステム：ＩＤ管理-2
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_3 = 200000005;   // テンプレートデータシステム：ＩＤ管理-3
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_4 = 200000007;   // テンプレートデータシステム：ＩＤ管理-4
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_5 = 200000009;   // テンプレートデータシステム：ＩＤ管理-5
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_6 = 200000011;   // テンプレートデータシステム：ＩＤ管理-6
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_7 = 200000012;   // テンプレートデータシステム：ＩＤ管理-7
        public const Int64 TMPL_DATA_SYS_IDLISTMGR_8 = 200000013;   // テンプレートデータシステム：ＩＤ管理-8

        public const int TMPL_DATA_TYPE_SYS_KEY_OTHER = 10000001;   // システム：キーがその他
        public static string ICON_FILE_NAME_DEF_DATA = "folder_close48.png";    // アイテムのアイコンのデフォルトファイル名

        /// <summary>
        /// Created once and never replaced: GetTmplItemList hands out this same object, and
        /// setDeepCopy clears and refills it, so outside references to the list see every change.
        /// </summary>
        private List<CTmplItem> m_lstTmplItem = new List<CTmplItem>(CTmplDataCore.DEF_ALLOC_SIZE_ITEM);
        /// <summary>
        /// -1 means no parent and matches CTmplDataCore's root marker; between loading and parent
        /// resolution it holds the raw ID read from file while m_TmplDataParent is still null.
        /// </summary>
        private long m_lParentID = -1;
        private long m_lIconNo = 0;                             //アイコン番号
        private int m_iUseCount = 0;                            // 使用回数
        /// <summary>
        /// Built by setParent as the parent's path plus "/" plus this node's name, or taken as
        /// stored when read from file.
        /// </summary>
        private String m_strDataPath = String.Empty;            // データのパス
        private bool m_bFolder = false;                         // フォルダーかどうか
        private bool m_bNoDel = false;                          // 削除禁止
        private String m_strName = String.Empty;                // 名称
        private String m_strIconFileName = ICON_FILE_NAME_DEF_DATA;    // アイコンファイル名
        /// <summary>
        /// The constructor immediately replaces this zero value with the current time.
        /// </summary>
        private DateTime m_dtCreated = new DateTime(0);         // 作成日時
        /// <summary>
        /// Null means no modification has been recorded; AddDateMod keeps the array at most
        /// DATE_MOD_COUNT_MAX entries long, dropping the oldest first.
        /// </summary>
        private DateTime[] m_dtMods = null;                      // 直前DATE_MOD_COUNT_MAX回分の更新日時

        // 初期化
        public CTmplData()
        {
            // 作成日を設定
            setDateCreated(System.DateTime.Now);
        }

        /// <summary>
        /// setDeepCopy
        /// 渡してきたものを完全コピーする
        /// </summary>
        /// <param name="TmplData"></param>
        public void setDeepCopy(CTmplData TmplData)
        {
            // メンバーごとにコピー
            List<CTmplItem> lstTmplItemTemp = TmplData.GetTmplItemList();
            // Each source item is cloned into a new list, so item objects are not shared with the
            // source; how deep each item copy goes depends on CTmplItem.Clone.
            List<CTmplItem> lstTmplItem = new List<CTmplItem>(lstTmplItemTemp.Count);

            foreach (CTmplItem TmplItem in lstTmplItemTemp)
            {
                lstTmplItem.Add((CTmplItem)TmplItem.Clone());
            }

            // The existing list object is cleared and refilled instead of replaced, so anything
            // already holding this node's list sees the copied items.
            List<CTmplItem> lstTmplItemOut = GetTmplItemList();
            lstTmplItemOut.Clear();
            lstTmplItemOut.AddRange(lstTmplItem);

            // setParent also writes the category and the data path, the latter from this node's
            // old name, so the setParentID, setCat and setDataPath calls after it must stay after
            // it or the source's values would be lost.
            setParent(TmplData.getParent());
            setParentID(TmplData.GetParentRAWID());     // 親が未解決でもＩＤは残す

            // IDは異なるので、個別で加えておく
            setID(TmplData.getID());

            setCat(TmplData.getCat());
            setIconNo(TmplData.getIconNo());
            // Copies only the reference: the copy and the source point at the same type node.
            setTmplData(TmplData.getTmplData());
            setUseCount(TmplData.getUseCount());
            setDataPath(TmplData.getDataPath());
            setName(TmplData.getName());
            setFolder(TmplData.isFolder());
            setNoDel(TmplData.isNoDel());
            SetIconFileName(TmplData.GetIconFileName());
            setDateCreated(TmplData.getDateCreated());
            // The modification array reference is shared with the source; AddDateMod returns a
            // fresh array, so later history updates through setDateMod do not affect the other
            // node.
            setDateMod(TmplData.getDateMod());
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: the clone shares the item list, both parent
            // references and the modification array with this node, so adding an item to one shows
            // in the other; setDeepCopy gives independent items.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// GetParentRAWID Parentを読み込んだときにその時点では不明なため、いったんＩＤのみ格納しておくメソッド
        /// </summary>
        /// <returns></returns>
        public long GetParentRAWID()
        {
            // Returns the stored ID even when no parent object has been resolved, unlike
            // getParentID.
            return m_lParentID;
        }

        /// <summary>
        /// getParentID　親を取得
        /// </summary>
        /// <returns></returns>
        public long getParentID()
        {
            // Without a resolved parent object this reports -1 even if m_lParentID holds a raw ID;
            // CTmplDataCore's listings and WriteTmplData use this resolved value.
            if (m_TmplDataParent == null)
            {
                return -1;
            }

            // Reads the parent's current ID, so a later change to the parent's ID shows here
            // without touching this node.
            return m_TmplDataParent.getID();
        }

        /// <summary>
        /// setParentID
        /// </summary>
        /// <param name="lParentID"></param>
        public void setParentID(long lParentID)
        {
            m_lParentID = lParentID;
        }

        /// <summary>
        /// setNoDel
        /// </summary>
        /// <param name="bNoDel"></param>
        public void setNoDel(bool bNoDel)
        {
            this.m_bNoDel = bNoDel;
        }

        /// <summary>
        /// isNoDel
        /// </summary>
        /// <returns></returns>
        public bool isNoDel()
        {
            return m_bNoDel;
        }

        /// <summary>
        /// isFolder　フォルダーかどうか
        /// </summary>
        /// <returns></returns>
        public bool isFolder()
        {
            return m_bFolder;
        }

        /// <summary>
        /// setFolder フォルダの場合はtrue
        /// </summary>
        /// <param name="bFolder"></param>
        public void setFolder(bool bFolder)
        {
            m_bFolder = bFolder;
        }

        /// <summary>
        /// getIconNo
        /// </summary>
        /// <returns></returns>
        public long getIconNo()
        {
            return m_lIconNo;
        }

        /// <summary>
        /// setIconNo
        /// </summary>
        /// <param name="lIconNo"></param>
        public void setIconNo(long lIconNo)
        {
            m_lIconNo = lIconNo;
        }

        /// <summary>
        /// getDataPath
        /// </summary>
        /// <returns></returns>
        public String getDataPath()
        {
            return m_strDataPath;
        }

        /// <summary>
        /// setDataPath
        /// </summary>
        /// <param name="strDataPath"></param>
        public void setDataPath(String strDataPath)
        {
            m_strDataPath = strDataPath;
        }

        /// <summary>
        /// getCat
        /// </summary>
        /// <returns></returns>
        public long getCat()
        {
            return m_lCat;
        }

        /// <summary>
        /// setCat
        /// </summary>
        /// <param name="lCat"></param>
        public void setCat(long lCat)
        {
            m_lCat = lCat;
        }

        /// <summary>
        /// getParent 親名称取得
        /// </summary>
        /// <returns></returns>
        public CTmplData getParent()
        {
            return m_TmplDataParent;
        }

        /// <summary>
        /// setParent 親名称設定
        /// </summary>
        /// <param name="TmplDataParent"></param>
        public void setParent(CTmplData TmplDataParent)
        {
            // The raw parent ID, the category and, when a parent exists, the data path all follow
            // from the argument; for example a parent with ID 7 and path "/A" and a node named "B"
            // give parent ID 7, category 7 and path "/A/B".
            m_TmplDataParent = TmplDataParent;
            if (TmplDataParent != null)
            {
                m_lParentID = TmplDataParent.getID();
                setDataPath(TmplDataParent.getDataPath() + "/" + getName());
            }
            else
            {
                // With a null parent the data path keeps its previous value; only the parent ID
                // and category are reset to -1.
                m_lParentID = -1;
            }
            // Runs in both branches, so the category always ends equal to the parent ID just set.
            setCat(m_lParentID);
        }

        /// <summary>
        /// getID
        /// </summary>
        /// <returns></returns>
        public long getID()
        {
            return m_lID;
        }

        /// <summary>
        /// setID
        /// </summary>
        /// <param name="lID"></param>
        public void setID(long lID)
        {
            m_lID = lID;
        }

        /// <summary>
        /// getName
        /// </summary>
        /// <returns></returns>
        public String getName()
        {
            return m_strName;
        }

        /// <summary>
        /// setName
        /// </summary>
        /// <param name="strName"></param>
        public void setName(String strName)
        {
            m_strName = strName;
        }

        /// <summary>
        /// getDateCreated 生成日
        /// </summary>
        /// <returns></returns>
        public DateTime getDateCreated()
        {
            return m_dtCreated;
        }

        /// <summary>
        /// setDateCreated 生成日
        /// </summary>
        /// <param name="dtCreated"></param>
        public void setDateCreated(DateTime dtCreated)
        {
            m_dtCreated = dtCreated;
        }

        /// <summary>
        /// getTmplData
        /// 親を取得する
        /// </summary>
        /// <returns></returns>
        public CTmplData getTmplData()
        {
            return m_TmplData;
        }

        /// <summary>
        /// setTmplData
        /// 親を設定する
        /// </summary>
        /// <param name="TmplData"></param>
        public void setTmplData(CTmplData TmplData)
        {
            m_TmplData = TmplData;
        }

        /// <summary>
        /// GetIconFileName
        /// アイコンファイル名
        /// </summary>
        /// <returns></returns>
        public String GetIconFileName()
        {
            return m_strIconFileName;
        }

        /// <summary>
        /// SetIconFileName
        /// アイコンファイル名
        /// </summary>
        /// <param name="strIconFileName"></param>
        public void SetIconFileName(String strIconFileName)
        {
            m_strIconFileName = strIconFileName;
        }

        /// <summary>
        /// GetTmplDataType
        /// テンプレートデータにするときの参考情報
        /// </summary>
        /// <returns></returns>
        public CTmplData GetTmplDataType()
        {
            return m_TmplData;
        }

        /// <summary>
        /// SetTmplDataType
        /// テンプレートデータにするときの参考情報
        /// </summary>
        /// <param name="TmplDataParent"></param>
        /// <param name="TmplDataType"></param>
        public void SetTmplDataType(CTmplData TmplDataParent, CTmplData TmplDataType)
        {
            // TmplDataType must not be null, since its name, its own type reference and its icon
            // number are read here.
            m_TmplData = TmplDataType;
            // The name is set before setParent so the data path built there ends with the new
            // name.
            setName(TmplDataType.getName());
            setFolder(false);
            setDateCreated(DateTime.Now);
            // setParent below writes the same category again; with a null parent the category ends
            // as -1 from setParent.
            if (TmplDataParent != null)
            {
                setCat(TmplDataParent.getID());
            }
            setParent(TmplDataParent);
            setNoDel(false);
            // This replaces the reference assigned at the top of the method, so m_TmplData ends as
            // TmplDataType.getTmplData(), not TmplDataType itself.
            setTmplData(TmplDataType.getTmplData());
            setIconNo(TmplDataType.getIconNo());
        }

        /// <summary>
        /// GetTmplItemList
        /// 明細を取得する
        /// </summary>
        /// <returns></returns>
        public List<CTmplItem> GetTmplItemList()
        {
            // Returns the live list, not a copy; callers that add or remove through it change this
            // node directly.
            return m_lstTmplItem;
        }

        /// <summary>
        /// AddItem
        /// 明細追加
        /// </summary>
        /// <param name="TmplItem"></param>
        public void AddItem(CTmplItem TmplItem)
        {
            // Any ID the item already had is overwritten with one not used by the other items in
            // this node.
            TmplItem.setID(GetEmptyID());
            m_lstTmplItem.Add(TmplItem);
        }

        /// <summary>
        /// AddItemRange
        /// 明細追加
        /// </summary>
        /// <returns></returns>
        public void AddItemRange(List<CTmplItem> lstTmplItem)
        {
            // 同じものが分からないため、単純にaddrange
            m_lstTmplItem.AddRange(lstTmplItem);
        }

        /// <summary>
        /// AddItemUpdateNone
        /// 明細追加、更新なし(Item取り込み時に使用する)
        /// </summary>
        /// <param name="TmplItem"></param>
        public void AddItemUpdateNone(CTmplItem TmplItem)
        {
            // Keeps the item's own ID and checks neither duplicates nor collisions with IDs
            // already in the list.
            m_lstTmplItem.Add(TmplItem);
        }

        /// <summary>
        /// RemoveItem
        /// 明細を削除する
        /// </summary>
        /// <param name="strName"></param>
        public void RemoveItem(string strName)
        {
            int i;
            // Removes only the first item whose name matches; a missing name leaves the list
            // unchanged.
            for (i = 0; i < m_lstTmplItem.Count; i++)
            {
                // string.Compare with two arguments is case-sensitive and uses the current
                // culture.
                if (string.Compare(m_lstTmplItem[i].getName(), strName) == 0)
                {
                    m_lstTmplItem.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// RemoveItem
        /// 明細を削除する
        /// </summary>
        /// <param name="lID"></param>
        public void RemoveItem(long lID)
        {
            int i;
            // Removes only the first item with the ID; further items with the same ID stay.
            for (i=0 ; i<m_lstTmplItem.Count ; i++)
            {
                if (m_lstTmplItem[i].getID() == lID)
                {
                    m_lstTmplItem.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// GetTmplItem
        /// </summary>
        /// <param name="lID"></param>
        /// <returns></returns>
        public CTmplItem GetTmplItem(long lID)
        {
            // Linear search returning the first match, or null when no item carries the ID.
            foreach (CTmplItem TmplItem in m_lstTmplItem)
            {
                if (TmplItem.getID() == lID)
                {
                    return TmplItem;
                }
            }

            return null;
        }

        /// <summary>
        /// GetEmptyID　空のIDを返す
        /// </summary>
        /// <returns></returns>
        private long GetEmptyID()
        {
            // Starts from the current tick count, in 100-nanosecond units, and checks it only
            // against this node's item list.
            long lID = DateTime.Now.Ticks;

            // 使用中のIDを避けたＩＤを返す
            for (int i = 0; i < 2000000000; i++)
            {
                if (GetTmplItem(lID) == null)
                {
                    break;
                }
                // The 1 ms sleep moves the clock forward by about 10000 ticks, so the next
                // candidate differs from the collided one.
                lID = DateTime.Now.Ticks;
                System.Threading.Thread.Sleep(1);
            }

            // If the loop runs out without finding a free value, the last candidate is returned
            // unchecked.
            return lID;
        }

        /// <summary>
        /// getDateMod
        /// </summary>
        /// <returns></returns>
        public DateTime[] getDateMod()
        {
            return m_dtMods;
        }

        /// <summary>
        /// 日付を取得する
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        public DateTime getDateMod(int iIndex)
        {
            // Throws when no history exists (null array) or when iIndex is outside 0 to Length-1.
            return m_dtMods[iIndex];
        }

        /// <summary>
        /// setDateMod
        /// </summary>
        /// <param name="dtMods"></param>
        public void setDateMod(DateTime[] dtMods)
        {
            m_dtMods = dtMods;
        }

        /// <summary>
        /// AddDateMod 最大LENGTH回まで日付を持つ
        /// </summary>
        /// <param name="dtMod"></param>
        /// <returns></returns>
        public DateTime[] AddDateMod(DateTime dtMod)
        {
            // Builds and returns a new array without storing it; the caller must pass the result
            // to setDateMod for it to take effect.
            DateTime[] dtMods = null;

            if (m_dtMods == null)
            {
                dtMods = new DateTime[1];
                dtMods[0] = dtMod;
            }
            else
            {
                // The array grows by one until it reaches DATE_MOD_COUNT_MAX; an array already
                // that long or longer keeps its length.
                int iLenNew = m_dtMods.Length;
                if (iLenNew < CTmplDataCore.DATE_MOD_COUNT_MAX)
                {
                    iLenNew++;
                }

                dtMods = new DateTime[iLenNew];
                for (int i = 0; i < iLenNew - 1; i++)
                {
                    // Copies the newest Length-1 slots of the result from the end of the old
                    // array; with 5 stored (the maximum) the offset is 5-5+1=1, so old entries 1
                    // to 4 move to 0 to 3 and entry 0 is dropped; with 2 stored the offset is 0
                    // and both are kept.
                    dtMods[i] = m_dtMods[m_dtMods.Length - iLenNew + 1 + i];     // 満杯なら最も古いものを捨てる
                }

                // The new date always goes in the last slot, so index 0 is the oldest entry kept.
                dtMods[iLenNew - 1] = dtMod;
            }

            return dtMods;
        }

        /// <summary>
        /// getUseCount
        /// </summary>
        /// <returns></returns>
        public int getUseCount()
        {
            return m_iUseCount;
        }

        /// <summary>
        /// setUseCount
        /// </summary>
        /// <param name="iUseCount"></param>
        public void setUseCount(int iUseCount)
        {
            m_iUseCount = iUseCount;
        }
    }
}

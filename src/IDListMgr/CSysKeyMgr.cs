/*
 * Owns the list of key-sequence steps and gives each entry added through AddSysKeyData the lowest
 * unused iNo. It also serializes the list through the extended byte streams. There are two read
 * layouts: ReadData has no modifier flags, while ReadData_V105 reads three bools after each key
 * string. WriteData always writes the layout with the flags, so its output must be read back with
 * ReadData_V105. Both reads append to the current list and renumber what they add, and the copy
 * constructor builds new entry objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IDListMgr.ClsGen
{
    public class CSysKeyMgr
    {
        public const int DEF_TAB_COUNT = 1;
        public const int DEF_ENTER_COUNT = 1;
        public const int DEF_WAIT_TIME = 50;

        private List<CSysKeyData> m_lstSysKeyData;

        public CSysKeyMgr()
        {
            //  初期化
            m_lstSysKeyData = new List<CSysKeyData>();
        }

        /// <summary>
        /// Entries are added directly rather than through AddSysKeyData, so the copy keeps the
        /// source's iNo values unchanged.
        /// </summary>
        public CSysKeyMgr( CSysKeyMgr SysKeyMgr )
        {
            //  初期化
            m_lstSysKeyData = new List<CSysKeyData>();
            //  オブジェクト参照からコピー
            foreach(CSysKeyData c_SKObj in SysKeyMgr.GetSysKeyDataList())
            {
                //  新インスタンス作成
                CSysKeyData c_SKNew = new CSysKeyData(c_SKObj);

                //  リストに追加
                m_lstSysKeyData.Add(c_SKNew);
            }
        }

        /// <summary>
        /// Seeds a default sequence of a wait step followed by one tab. The iNo values 1 and 2 set
        /// here are replaced by AddSysKeyData. On an empty list they still end up as 1 and 2, but
        /// on a non-empty list they take the lowest free numbers.
        /// </summary>
        public void AddNewCreate()
        {
            //  初期値追加
            CSysKeyData SysKeyData = new CSysKeyData();
            SysKeyData.iNo = 1;
            SysKeyData.iOrder = CSysKeyData.SYS_KEY_ORDER_WAIT;
            SysKeyData.iCount = CFuncGen.GetRegDataInt("DefAfterInsertWait", DEF_WAIT_TIME);
            SysKeyData.iSortNo = 0;
            SysKeyData.strKey = "";
            AddSysKeyData(SysKeyData);

            SysKeyData = new CSysKeyData();
            SysKeyData.iNo = 2;
            SysKeyData.iOrder = CSysKeyData.SYS_KEY_ORDER_TAB;
            SysKeyData.iCount = DEF_TAB_COUNT;
            SysKeyData.iSortNo = 1;
            SysKeyData.strKey = "";
            AddSysKeyData(SysKeyData);
        }

        /// <summary>
        /// Returns the live list, not a copy, so caller changes affect this manager directly.
        /// </summary>
        public List<CSysKeyData> GetSysKeyDataList()
        {
            return (m_lstSysKeyData);
        }

        public void AddSysKeyData(CSysKeyData skData)
        {
            // Any iNo the caller set is overwritten here.
            skData.iNo = GetEmptyNo();
            m_lstSysKeyData.Add(skData);
            return;
        }

        /// <summary>
        /// Removing an entry can leave a gap in iNo, which the next GetEmptyNo reuses.
        /// </summary>
        public void RemoveData(CSysKeyData skData)
        {
            m_lstSysKeyData.Remove(skData);
        }

        /// <summary>
        /// Walks the entries in ascending iNo and stops at the first value above the running
        /// counter. For example, 1, 2, 4 gives 3, and 1, 2, 3 gives 4. An empty list gives 1. With
        /// duplicates the counter still advances once per entry: 1, 1, 2 gives 4.
        /// </summary>
        public int GetEmptyNo()
        {
            int iNo = 1;

            foreach (CSysKeyData SysKeyData in m_lstSysKeyData.OrderBy(skData => skData.iNo))     // 番号順に空きを探す
            {
                if (SysKeyData.iNo - iNo > 0)
                {
                    break;
                }
                iNo++;
            }

            return (iNo);
        }

        /// <summary>
        /// Indexes in list order, not iNo order. A negative or too-large index returns null.
        /// </summary>
        public CSysKeyData GetSysKeyDataByIndex(int iIndex)
        {
            int iCnt = 0;

            foreach (CSysKeyData skKeyData in m_lstSysKeyData)
            {
                if (iIndex == iCnt)
                {
                    return (skKeyData);
                }

                iCnt++;
            }

            return (null);
        }

        /// <summary>
        /// Reads the layout without modifier flags, whose three flags stay false.
        /// </summary>
        public void ReadData(CExtByteArrayInputStream baiStreamData)
        {
            int iCountSysKey = baiStreamData.ReadInt();
            // Each entry needs at least 20 bytes: four 4-byte ints plus the string's 4-byte length
            // prefix. So with 100 bytes left, a count above 5 is rejected.
            if (iCountSysKey > (baiStreamData.Length - baiStreamData.Position) / 20)
            {
                throw new EndOfStreamException();
            }
            // The iNo read from the stream is replaced by AddSysKeyData. Reading into an empty
            // list therefore renumbers entries 1, 2, 3… in file order, whatever numbers were
            // stored.
            for (int iIndex = 0; iIndex < iCountSysKey; iIndex++)
            {
                //  システムキークラスのインスタンス作成
                CSysKeyData c_SysKeyData = new CSysKeyData();

                //  No読み込み
                c_SysKeyData.iNo = baiStreamData.ReadInt();

                //  順番読み込み
                c_SysKeyData.iOrder = baiStreamData.ReadInt();

                //  回数読み込み
                c_SysKeyData.iCount = baiStreamData.ReadInt();

                //  ソート順読み込み
                c_SysKeyData.iSortNo = baiStreamData.ReadInt();

                //  キー文字読み込み
                c_SysKeyData.strKey = baiStreamData.ReadString();

                //  システムキーコントロールにLIST追加
                AddSysKeyData(c_SysKeyData);
            }
        }

        /// <summary>
        /// Same as ReadData, except that each entry is followed by the Alt, Shift and Ctrl flags in
        /// that order, matching WriteData.
        /// </summary>
        public void ReadData_V105(CExtByteArrayInputStream baiStreamData)
        {
            int iCountSysKey = baiStreamData.ReadInt();
            if (iCountSysKey > (baiStreamData.Length - baiStreamData.Position) / 20)
            {
                throw new EndOfStreamException();
            }
            for (int iIndex = 0; iIndex < iCountSysKey; iIndex++)
            {
                //  システムキークラスのインスタンス作成
                CSysKeyData c_SysKeyData = new CSysKeyData();

                //  No読み込み
                c_SysKeyData.iNo = baiStreamData.ReadInt();

                //  順番読み込み
                c_SysKeyData.iOrder = baiStreamData.ReadInt();

                //  回数読み込み
                c_SysKeyData.iCount = baiStreamData.ReadInt();

                //  ソート順読み込み
                c_SysKeyData.iSortNo = baiStreamData.ReadInt();

                //  キー文字読み込み
                c_SysKeyData.strKey = baiStreamData.ReadString();

                //  修飾キー同押判定
                c_SysKeyData.bSamePressAlt = baiStreamData.ReadBool();
                c_SysKeyData.bSamePressShift = baiStreamData.ReadBool();
                c_SysKeyData.bSamePressCtrl = baiStreamData.ReadBool();

                //  システムキーコントロールにLIST追加
                AddSysKeyData(c_SysKeyData);
            }
        }
        /// <summary>
        /// Always writes the layout with the flags, and keeps the entries' current iNo values and
        /// list order.
        /// </summary>
        public void WriteData(CExtByteArrayOutputStream baiStreamData)
        {
            //  システムキーコントロールLIST数
            baiStreamData.WriteInt(m_lstSysKeyData.Count);

            foreach (CSysKeyData SysKeyData in m_lstSysKeyData)
            {
                //  No書込み
                baiStreamData.WriteInt(SysKeyData.iNo);

                //  順番書込み
                baiStreamData.WriteInt(SysKeyData.iOrder);

                //  回数書込み
                baiStreamData.WriteInt(SysKeyData.iCount);

                //  ソート順書込み
                baiStreamData.WriteInt(SysKeyData.iSortNo);

                //  キー文字書込み
                baiStreamData.WriteString(SysKeyData.strKey);

                //  修飾キー同押判定
                baiStreamData.WriteBool(SysKeyData.bSamePressAlt);
                baiStreamData.WriteBool(SysKeyData.bSamePressShift);
                baiStreamData.WriteBool(SysKeyData.bSamePressCtrl);
            }
        }
    }
}

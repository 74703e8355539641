/*
 * Holds the flat list of all template nodes and treats it as a tree through each node's parent
 * link, with a current-folder pointer where null means the root. Listing methods filter that list
 * by the resolved parent ID, the folder flag or the ID; AddTmplData and AddTmplDataNoParentSet
 * give new nodes a tick-based ID from GetEmptyID, and RemoveTmplData recurses into children. File
 * access takes three steps in order: static GetTmplFileHead opens the file, checks title and
 * version and leaves the stream after the header; ReadData reads the body from that stream and
 * then resolves parents; WriteTmplData writes a body in the same field order, skipping system
 * entries. The stream stays the caller's to close, except that WriteTmplData closes it when it
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

/// <summary>
/// CTmplDataCore テンプレートデータ周囲のデータ情報
/// </summary>

namespace IDListMgr.ClsGen
{
    public class CTmplDataCore
    {
        // テンプレートデータファイルの先頭情報
        public const String SAVE_DATA_TMPL_TITLE = "ilmTmplMgr";        // ファイルタイトル
        /// <summary>
        /// Files at version 100 pass the header check but predate the icon file name fields, so
        /// ReadData reads those names only when the file version is at least this value.
        /// </summary>
        public const int SAVE_DATA_TMPL_VER = 101;                      // 最新データファイルフォーマットバージョン
        /// <summary>
        /// GetTmplFileHead rejects any file whose version is below this; for example 99 is refused,
        /// while 100 and 101 are read.
        /// </summary>
        public const int SAVE_DATA_TMPL_VER_MIN = 100;                  // これが付けられている製品バージョン以下のみ旧ファイルフォーマットから変換可能

        /// <summary>
        /// Every node, folders and data alike, sits in this one list; the hierarchy exists only
        /// through each node's parent reference.
        /// </summary>
        protected List<CTmplData> m_lstTmplData = new List<CTmplData>(DEF_ALLOC_SIZE);

        /// <summary>
        /// Matches the -1 that CTmplData.getParentID reports for nodes without a parent, so listing
        /// with this value returns the root level.
        /// </summary>
        protected const int DATA_PARENT_ROOT = -1;      // Parentがルートテンプレート
        public const int DEF_ALLOC_SIZE = 100;          // デフォルトアロケーションサイズ
        public const int DEF_ALLOC_SIZE_ITEM = 20;
        /// <summary>
        /// Caps the modification history built by CTmplData.AddDateMod.
        /// </summary>
        public const int DATE_MOD_COUNT_MAX = 5;        // 変更日時最大保持数

        /// <summary>
        /// Null stands for the root; listings and AddTmplData use this as the parent.
        /// </summary>
        protected CTmplData m_TmplDataCur = null;       // 現在表示中のフォルダー

        /// <summary>
        /// Written to the file head by WriteTmplData and replaced by the value read in ReadData.
        /// </summary>
        protected DateTime m_dtCreate;
        protected String m_strTmplFileDir = "/";        // テンプレートファイル格納ディレクトリ
        protected String m_strAppDir = "/idlistmgr/";   // アプリケーション格納ディレクトリ
        protected String m_strTmplFileName = "tmpl1.toi";// テンプレートファイル名
        protected String m_strPathDB = "";

        /// <summary>
        /// CTmplDataCore
        /// </summary>
        public CTmplDataCore()
        {

        }

        /// <summary>
        /// CTmplDataCore
        /// </summary>
        /// <param name="strTmplFileDir">ディレクトリ</param>
        /// <param name="strTmplFileName">テンプレートファイル名</param>
        public CTmplDataCore(String strTmplFileDir, String strTmplFileName)
        {
            m_strTmplFileDir = strTmplFileDir;
            m_strTmplFileName = strTmplFileName;

            // new DateTime() is the minimum date value, which stays until ReadData or setCreate
            // replaces it.
            m_dtCreate = new DateTime();
        }

        /// <summary>
        /// getCreate　テンプレートファイル生成日時
        /// </summary>
        /// <returns></returns>
        public DateTime getCreate()
        {
            return m_dtCreate;
        }

        /// <summary>
        /// setCreate　テンプレートファイル生成日時
        /// </summary>
        public void setCreate(DateTime dtCreate)
        {
            m_dtCreate = dtCreate;
        }


        /// <summary>
        /// デフォルト設定のパスでマイドキュメントデータ置き場所を確保する
        /// テンプレートファイルとデータファイルを置くフォルダーを確保する
        /// データファイル データは、IDListMgrフォルダー下の
        ///  tmpl
        ///  に入るものとする
        /// </summary>
        /// <returns></returns>
        public static String GetDefaultMntPath()
        {
            String strDefaultMntPath;
            String strIDListMgrMntPath;
            // Environment.SpecialFolder.Personal is the current user's documents folder.
            strDefaultMntPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // マイドキュメント下の tmpl フォルダーを確保する
            strIDListMgrMntPath = Path.Combine(strDefaultMntPath, "lanvero", "IDListMgr", "tmpl");
            // File.Exists reports false for a directory, so CreateDirectory runs on every call; it
            // leaves an existing folder as is and creates any missing parent folders.
            if (!File.Exists(strIDListMgrMntPath))
            {
                Directory.CreateDirectory(strIDListMgrMntPath);
            }

            // Returns the base documents folder, not the tmpl subfolder created above.
            return strDefaultMntPath;
        }

        /// <summary>
        /// GetPathTmplFull　テンプレートファイル名込み、フルパス
        /// </summary>
        /// <returns></returns>
        public String GetPathTmplFull()
        {
            return Path.Combine(m_strTmplFileDir, m_strTmplFileName);
        }

        /// <summary>
        /// getAppDir
        /// </summary>
        /// <returns></returns>
        public String getAppDir()
        {
            return m_strAppDir;
        }

        /// <summary>
        /// setAppDir
        /// </summary>
        /// <param name="strAppDir"></param>
        public void setAppDir(String strAppDir)
        {
            m_strAppDir = strAppDir;
        }

        /// <summary>
        /// getTmplFileDir
        /// </summary>
        /// <returns></returns>
        public String getTmplFileDir()
        {
            return m_strTmplFileDir;
        }

        /// <summary>
        /// setTmplFileDir
        /// </summary>
        public void setTmplFileDir(String strTmplFileDir)
        {
            m_strTmplFileDir = strTmplFileDir;
        }

        /// <summary>
        /// getTmplDataCur 現在のフォルダー
        /// </summary>
        /// <returns></returns>
        public CTmplData getTmplDataCur()
        {
            return m_TmplDataCur;
        }
        /// <summary>
        /// setTmplDataCur 現在のフォルダー
        /// </summary>
        /// <param name="TmplDataCur"></param>
        public void setTmplDataCur(CTmplData TmplDataCur)
        {
            m_TmplDataCur = TmplDataCur;
        }

        /// <summary>
        /// isCurrentRoot 現在のデータはルートか？
        /// </summary>
        /// <returns></returns>
        public bool isCurrentRoot()
        {
            // A null current folder is the only case counted as root; a node at the top level that
            // is selected is not.
            if (m_TmplDataCur == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// GetTmplDataListCurrent
        /// 表示中のデータ一覧を返す
        /// </summary>
        /// <param name="lParentID"></param>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataListCurrent(long lParentID)
        {
            // Returns a new list, so removing from m_lstTmplData while looping over the result
            // does not disturb the loop, which RemoveTmplData relies on.
            List<CTmplData> lstTmplDataReturn = new List<CTmplData>(DEF_ALLOC_SIZE);

            foreach (CTmplData TmplData in m_lstTmplData)
            {
                // Uses the resolved parent ID, so nodes whose parent object is null, even with a
                // raw parent ID stored, are listed under the root value -1.
                if (TmplData.getParentID() == lParentID)
                {
                    lstTmplDataReturn.Add(TmplData);
                }
            }

            return lstTmplDataReturn;
        }

        /// <summary>
        /// GetTmplDataListCurrent
        /// 表示中カレントのデータを返す
        /// </summary>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataListCurrent()
        {
            long lParentID = DATA_PARENT_ROOT;
            if (m_TmplDataCur != null)
            {
                // The current folder's ID selects its direct children; without a current folder
                // the root marker selects top-level nodes.
                lParentID = m_TmplDataCur.getID();
            }

            return GetTmplDataListCurrent(lParentID);
        }

        /// <summary>
        /// GetTmplDataOrCatListCurrent
        /// データかカテロゴリーのみを全て返す
        /// </summary>
        /// <param name="lParentID"></param>
        /// <param name="bCat">カテゴリーの場合はtrue</param>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataOrCatListCurrent(long lParentID, bool bCat)
        {
            List<CTmplData> lstTmplDataReturn = new List<CTmplData>(DEF_ALLOC_SIZE);

            foreach (CTmplData TmplData in m_lstTmplData)
            {
                if (TmplData.getParentID() == lParentID)
                {
                    // A true bCat keeps only folders and a false one keeps only non-folder entries
                    // among the direct children of lParentID.
                    if (TmplData.isFolder() == bCat)
                    {
                        lstTmplDataReturn.Add(TmplData);
                    }
                }
            }

            return lstTmplDataReturn;
        }

        /// <summary>
        /// GetTmplDataOrCatListCurrent
        /// 現在フォルダー内で検索を行う
        /// </summary>
        /// <param name="bCat"></param>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataOrCatListCurrent(bool bCat)
        {
            long lParentID = DATA_PARENT_ROOT;
            if (m_TmplDataCur != null)
            {
                lParentID = m_TmplDataCur.getID();
            }

            return GetTmplDataOrCatListCurrent(lParentID, bCat);
        }

        /// <summary>
        /// GetTmplData
        /// IDで取得
        /// </summary>
        /// <param name="lID"></param>
        /// <returns></returns>
        public CTmplData GetTmplData(long lID)
        {
            // Linear search returning the first node with the ID, or null; GetEmptyID relies on
            // the null result to detect a free ID.
            foreach (CTmplData TmplData in m_lstTmplData)
            {
                if (TmplData.getID() == lID)
                {
                    return TmplData;
                }
            }

            return null;
        }

        /// <summary>
        /// GetFullDataPath
        /// TmplDataのフルパスを返す
        /// </summary>
        /// <param name="TmplData"></param>
        /// <returns></returns>
        public String GetFullDataPath(CTmplData TmplData)
        {
            // Collects ancestors from the nearest parent up to the root, then reverses them so the
            // path reads root first.
            List<CTmplData> lstTmplData = new List<CTmplData>(DEF_ALLOC_SIZE_ITEM);

            // 親を取得する
            CTmplData TmplDataNow = TmplData;
            while (true)
            {
                CTmplData TmplDataParent = TmplDataNow.getParent();
                if (TmplDataParent == null)
                {
                    break;
                }
                lstTmplData.Add(TmplDataParent);
                TmplDataNow = TmplDataParent;
            }

            // 親から順番に取り出して、繋げる
            lstTmplData.Reverse();

            StringBuilder sb = new StringBuilder();
            foreach (CTmplData TmplDataCur in lstTmplData)
            {
                sb.Append(TmplDataCur.getID());
                sb.Append("/");
            }
            // The node's own ID comes last with no trailing slash; for example root 10, then 20,
            // then node 30 gives "10/20/30", and a node without a parent gives just its own ID.
            sb.Append(TmplData.getID());

            return sb.ToString();
        }

        /// <summary>
        /// GetTmplDataList
        /// IDで取得
        /// </summary>
        /// <param name="lID"></param>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataList(long lID)
        {
            // Unlike GetTmplData this collects every node with the ID, so duplicates all appear in
            // the result.
            List<CTmplData> lstTmplDataReturn = new List<CTmplData>(DEF_ALLOC_SIZE);
            foreach (CTmplData TmplData in m_lstTmplData)
            {
                if (TmplData.getID() == lID)
                {
                    lstTmplDataReturn.Add(TmplData);
                }
            }

            return lstTmplDataReturn;
        }

        /// <summary>
        /// GetTmplDataList
        /// リストで取得
        /// </summary>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataList()
        {
            // Returns the live internal list, so changes by the caller alter this object's data
            // directly.
            return m_lstTmplData;
        }

        /// <summary>
        /// GetTmplDataCatStrList カテゴリー一覧を取得
        /// </summary>
        /// <returns></returns>
        public List<String> GetTmplDataCatStrList()
        {
            List<String> lstReturn = new List<String>(DEF_ALLOC_SIZE);

            // Names come out in the same order as GetTmplDataCatList, which is list order filtered
            // to folders.
            List<CTmplData> lstCat = GetTmplDataCatList();
            foreach (CTmplData Cat in lstCat)
            {
                lstReturn.Add(Cat.getName());
            }

            return lstReturn;
        }

        /// <summary>
        /// GetTmplDataCatList
        /// カテゴリー一覧を取得
        /// </summary>
        /// <returns></returns>
        public List<CTmplData> GetTmplDataCatList()
        {
            List<CTmplData> lstReturn = new List<CTmplData>(DEF_ALLOC_SIZE);

            foreach (CTmplData TmplData in m_lstTmplData)
            {
                if (TmplData.isFolder())
                {
                    lstReturn.Add(TmplData);
                }
            }

            return lstReturn;
        }

        /// <summary>
        /// GetTmplDataCatIndex カテゴリー取得
        /// </summary>
        /// <param name="lID"></param>
        /// <returns></returns>
        public int GetTmplDataCatIndex(long lID)
        {
            // Counts folders before the match in list order, so the result lines up with
            // GetTmplDataCatList and GetTmplCatByIndex; for folders with IDs 5 and 9, ID 9 gives
            // 1.
            int iReturn = 0;

            foreach (CTmplData TmplData in m_lstTmplData)
            {
                if (TmplData.isFolder())
                {
                    if (TmplData.getID() == lID)
                    {
                        break;
                    }
                    iReturn++;
                }
            }

            // When no folder has the ID, the result is the total folder count, one past the last
            // valid index; with folders 5 and 9, an unknown ID gives 2.
            return iReturn;
        }

        /// <summary>
        /// GetTmplItem Item取得
        /// </summary>
        /// <param name="lItemType"></param>
        /// <returns></returns>
        public CTmplItem GetTmplItem(long lItemType)
        {
            // The argument is used as a node ID: the node with that ID is looked up and its first
            // item returned, or null when the node is missing or has no items.
            CTmplItem TmplItem = null;

            // アイテムタイプテンプレートの子供を見つける
            CTmplData TmplData = GetTmplData(lItemType);
            if (TmplData != null)
            {
                List<CTmplItem> lstTmplItem = TmplData.GetTmplItemList();
                if (lstTmplItem.Count > 0)
                {
                    TmplItem = lstTmplItem[0];
                }
            }

            return TmplItem;
        }

        /// <summary>
        /// GetTmplCat　カテゴリーを取得する
        /// </summary>
        /// <param name="strTmplCatName"></param>
        /// <returns></returns>
        public CTmplData GetTmplCat(String strTmplCatName)
        {
            // Returns the first folder whose name matches under the case-sensitive current-culture
            // compare, or null when none does.
            foreach (CTmplData TmplData in m_lstTmplData)
            {
                // フォルダーかどうか？
                if (TmplData.isFolder())
                {
                    // フォルダー名の一致を確認
                    if (String.Compare(TmplData.getName(), strTmplCatName) == 0)
                    {
                        return TmplData;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// GetTmplCatByIndex
        /// カテゴリーを取得する
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        public CTmplData GetTmplCatByIndex(int iIndex)
        {
            // Rebuilds the folder list on each call and throws ArgumentOutOfRangeException for an
            // index outside it, such as the count returned by GetTmplDataCatIndex for an unknown
            // ID.
            return GetTmplDataCatList()[iIndex];
        }

        /// <summary>
        /// AddTmplData
        /// </summary>
        /// <param name="TmplData"></param>
        public void AddTmplData(CTmplData TmplData)
        {
            // まず、自分のParentは現在のものにして
            // 同じようにtmpldataのParentも現在のものにする
            // 最後に親のリストに追加する
            TmplData.setID(GetEmptyID());
            // The node's name must already be set, because setParent builds the data path from the
            // current folder's path and this name; at the root the path stays as it was and parent
            // ID and category become -1.
            TmplData.setParent(m_TmplDataCur);

            AddTmplDataFromFile(TmplData);
        }

        /// <summary>
        /// AddTmplDataFromFile
        /// </summary>
        /// <param name="TmplData"></param>
        public void AddTmplDataFromFile(CTmplData TmplData)
        {
            // Appends as is, keeping the node's existing ID without any check for duplicates.
            m_lstTmplData.Add(TmplData);
        }

        /// <summary>
        /// AddTmplDataNoParentSet 親を記録しないデータの追加(親情報情報なし)
        /// </summary>
        /// <param name="TmplData"></param>
        public void AddTmplDataNoParentSet(CTmplData TmplData)
        {
            // Only the ID is assigned; parent reference, raw parent ID, category and data path
            // keep whatever the node already had.
            TmplData.setID(GetEmptyID());

            AddTmplDataFromFile(TmplData);
        }

        /// <summary>
        /// RemoveTmplData
        /// ID指定で削除
        /// </summary>
        /// <param name="lID"></param>
        public void RemoveTmplData(long lID)
        {
            // Children are removed first, depth first, so a folder's whole subtree goes before the
            // folder itself; only nodes whose resolved parent is this ID are reached.
            foreach (CTmplData TmplDataChild in GetTmplDataListCurrent(lID))
            {
                RemoveTmplData(TmplDataChild.getID());   // フォルダの中身も消す
            }
            int i = 0 ;
            for (i = 0; i < m_lstTmplData.Count; i++)
            {
                // Removes only the first node with the ID; an unknown ID leaves the list
                // unchanged.
                if(m_lstTmplData[i].getID() == lID)
                {
                    m_lstTmplData.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// RemoveAll オール消去
        /// </summary>
        public void RemoveAll()
        {
            // Leaves m_TmplDataCur as it is, so it may still point at a node no longer in the
            // list.
            m_lstTmplData.Clear();
        }

        /// <summary>
        /// GetEmptyID
        /// 新規に設定を行うときに空のIDを返す
        /// </summary>
        /// <returns></returns>
        public long GetEmptyID()
        {
            // Ticks are 100-nanosecond units; a collision with an existing node ID triggers a new
            // reading after a 1 ms sleep, about 10000 ticks later.
            long lID = DateTime.Now.Ticks;

            // 使用中のIDを避けたＩＤを返す
            for (int i = 0; i < 1000000000; i++)
            {
                if (GetTmplData(lID) == null)
                {
                    break;
                }
                lID = DateTime.Now.Ticks;
                System.Threading.Thread.Sleep(1);
            }

            // If every attempt collides, the last candidate is returned without a final check.
            return lID;
        }

        /// <summary>
        /// GetTmplFileHead　データファイルヘッドを取得する
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <returns>CTmplFileHead</returns>
        public static CTmplFileHead GetTmplFileHead(String strFullPath)
        {
            // A missing file is logged and returns null without opening anything.
            if (!File.Exists(strFullPath))
            {
                CFuncGen.d("GetTmplFileHead", "FileNotFound-" + strFullPath);
                return null;
            }

            CTmplFileHead TmplFileHead = null;
            System.IO.FileStream fis = null;
            CMyCrypt MyCrypt = null;

            try
            {
                TmplFileHead = new CTmplFileHead();

                fis = new System.IO.FileStream(strFullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // The initialization vector is stored unencrypted at the start of the file and
                // must be read before any encrypted field.
                TmplFileHead.bytIV  = CMyCrypt.ReadIV(fis);

                // The same CMyCrypt object must be used for every later read from this stream, so
                // it is handed to the caller in the returned head.
                MyCrypt = new CMyCrypt(CMyCrypt.PASS_GENERAL, TmplFileHead.bytIV);
                // タイトルを読み込み
                TmplFileHead.strTitle = MyCrypt.ReadString(fis);

                // タイトル一致か確認
                if (TmplFileHead.strTitle.CompareTo(SAVE_DATA_TMPL_TITLE) != 0)
                {
                    // タイトル不一致：処理終了
                    MyCrypt = null;
                    // On a title mismatch the stream is closed here because no head object is
                    // returned to own it.
                    fis.Close();
                    fis = null;
                    return null;
                }

                // バージョン
                TmplFileHead.iVer = MyCrypt.ReadInt(fis);
                // バージョン未対応の場合は終了
                if (TmplFileHead.iVer < SAVE_DATA_TMPL_VER_MIN)
                {
                    // バージョン未対応：処理終了
                    MyCrypt = null;
                    // Same cleanup as for a wrong title: the stream is closed and null returned
                    // for any version below SAVE_DATA_TMPL_VER_MIN.
                    fis.Close();
                    fis = null;
                    return null;
                }

                // After the file ID the stream sits at the start of the body; the open stream and
                // the crypto object are stored in the head so ReadData can continue from this
                // point.
                TmplFileHead.strTmplFileID = MyCrypt.ReadString(fis);
                // ファイル経緯
                TmplFileHead.bis = fis;

                // Mycrypt
                TmplFileHead.MyCrypt = MyCrypt;
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException must be caught before IOException because it derives from
                // it; every catch closes the stream and returns null.
                MyCrypt = null;
                if (fis != null)
                {
                    fis.Close();
                    fis = null;
                }

                TmplFileHead = null;
                CFuncGen.d("GetTmplFileHead", "FileNotFoundException-" + ex.ToString());
            }
            catch (System.IO.IOException ex)
            {
                MyCrypt = null;
                if (fis != null)
                {
                    fis.Close();
                    fis = null;
                }

                TmplFileHead = null;
                CFuncGen.d("GetTmplFileHead", "IOException-" + ex.ToString());
            }
            catch (Exception ex)
            {
                MyCrypt = null;
                if (fis != null)
                {
                    fis.Close();
                    fis = null;
                }

                TmplFileHead = null;
                CFuncGen.d("GetTmplFileHead", "Exception-" + ex.ToString());
            }

            // Null on any failure; on success the caller owns the open stream and must release it
            // with CTmplFileHead.close.
            return TmplFileHead;
        }

        /// <summary>
        /// ReadData データファイルを読む。正常終了:true 異常:false
        /// Parentを更新する
        /// </summary>
        /// <returns>true or false</returns>
        public bool ReadData(FileStream fisData, CTmplFileHead TmplFileHead)
        {
            bool fReturn = false;

            // The crypto state comes from the head, so fisData must be the stream GetTmplFileHead
            // left positioned after the header.
            CMyCrypt MyCrypt = TmplFileHead.MyCrypt;

            try
            {
                // 作成日
                m_dtCreate = MyCrypt.ReadDate(fisData);

                // データ数
                int iDataCount = MyCrypt.ReadInt(fisData);
                // Fields are read in exactly the order WriteTmplData writes them; adding, removing
                // or reordering a field on one side breaks every later read.
                for (int i = 0; i < iDataCount; i++)
                {
                    // テンプレートデータ
                    CTmplData TmplData = new CTmplData();

                    // CTmplDataのID
                    TmplData.setID(MyCrypt.ReadLong(fisData));

                    // ParentID
                    TmplData.setParentID(MyCrypt.ReadLong(fisData));

                    // カテゴリー
                    TmplData.setCat(MyCrypt.ReadLong(fisData));

                    // データパス
                    TmplData.setDataPath(MyCrypt.ReadString(fisData));

                    // フォルダーかどうか
                    TmplData.setFolder(MyCrypt.ReadBool(fisData));

                    // 削除禁止
                    TmplData.setNoDel(MyCrypt.ReadBool(fisData));

                    // アイコン番号
                    TmplData.setIconNo(MyCrypt.ReadLong(fisData));

                    // テンプレート名
                    TmplData.setName(MyCrypt.ReadString(fisData));

                    // アイコンファイル名
                    if (SAVE_DATA_TMPL_VER <= TmplFileHead.iVer)
                    {
                        // Version 100 files have no icon file name here, so the node keeps the
                        // default name set at construction.
                        TmplData.SetIconFileName(MyCrypt.ReadString(fisData));
                    }

                    // 生成日
                    TmplData.setDateCreated(MyCrypt.ReadDate(fisData));

                    // 更新日時
                    int iModCount = MyCrypt.ReadInt(fisData);
                    // A count of zero leaves the history null, matching how WriteTmplData writes a
                    // null history.
                    if (iModCount > 0)
                    {
                        DateTime[] dtMods = new DateTime[iModCount];
                        for (int iMod = 0; iMod < iModCount; iMod++)
                        {
                            dtMods[iMod] = MyCrypt.ReadDate(fisData);
                        }
                        TmplData.setDateMod(dtMods);
                    }

                    // テンプレートアイテム数
                    int iItemCount = MyCrypt.ReadInt(fisData);
                    // Item fields follow the same order as in WriteTmplData, including the
                    // version-gated icon file name.
                    for (int j = 0; j < iItemCount; j++)
                    {
                        // テンプレートアイテム
                        CTmplItem TmplItem = new CTmplItem();

                        // ID
                        TmplItem.setID(MyCrypt.ReadLong(fisData));

                        // 名前
                        TmplItem.setName(MyCrypt.ReadString(fisData));

                        // データ
                        TmplItem.setDataListCopy(MyCrypt.ReadDTDataCellList(fisData));

                        // テンプレートアイテムタイプID
                        TmplItem.setItemType(MyCrypt.ReadLong(fisData));

                        // ソート番号
                        TmplItem.setSortNo(MyCrypt.ReadInt(fisData));

                        // アイコン番号
                        TmplItem.setIconNo(MyCrypt.ReadLong(fisData));

                        // 最大文字列長
                        TmplItem.setMaxLength(MyCrypt.ReadInt(fisData));

                        // ファイル最大サイズ
                        TmplItem.setFileSizeMax(MyCrypt.ReadInt(fisData));

                        // 画像のタイプ
                        TmplItem.setPicTypeFlag(MyCrypt.ReadInt(fisData));

                        // 画像表示領域X
                        TmplItem.setPicImgViewWidth(MyCrypt.ReadInt(fisData));

                        // 画像表示領域Y
                        TmplItem.setPicImgViewHeight(MyCrypt.ReadInt(fisData));

                        // 改行数
                        TmplItem.setMTextLines(MyCrypt.ReadInt(fisData));

                        // アイコンファイル名
                        if (SAVE_DATA_TMPL_VER <= TmplFileHead.iVer)
                        {
                            // Skipped for version 100 files, leaving the item's own default icon
                            // name.
                            TmplItem.SetIconFileName(MyCrypt.ReadString(fisData));
                        }

                        // 名称編集可能か？
                        TmplItem.setNoEditName(MyCrypt.ReadBool(fisData));

                        // 値編集可能か？
                        TmplItem.setNoEditData(MyCrypt.ReadBool(fisData));

                        // アイテムタイプ編集可能か？
                        TmplItem.setNoEditItemType(MyCrypt.ReadBool(fisData));

                        // 削除可能か？
                        TmplItem.setNoDel(MyCrypt.ReadBool(fisData));

                        // クリップボードに追加するか？
                        TmplItem.setAddClipB(MyCrypt.ReadBool(fisData));

                        // 非表示
                        TmplItem.SetPassHide(MyCrypt.ReadBool(fisData));

                        // 他アプリにペーストできるか
                        TmplItem.setPasteToOtherApp(MyCrypt.ReadBool(fisData));

                        // 画像含む
                        TmplItem.setPicInclude(MyCrypt.ReadBool(fisData));

                        // ファイル添付
                        TmplItem.setFileInclude(MyCrypt.ReadBool(fisData));

                        // 生成日
                        TmplItem.setDateCreated(MyCrypt.ReadDate(fisData));

                        TmplItem.setTmplDataParent(TmplData);
                        // AddItem gives the item a new tick-based ID, replacing the ID read from
                        // the file a few lines above.
                        TmplData.AddItem(TmplItem); 
                    }

                    // テンプレートデータ
                    AddTmplDataFromFile(TmplData);
                }

                // Parentを更新する
                foreach (CTmplData TmplData in m_lstTmplData)
                {
                    // 親のRAWIDを取得
					long lParentRAWID = TmplData.GetParentRAWID();

                    // 親を見つける
					CTmplData TmplDataParent = GetTmplData(lParentRAWID);

                    // Parent lookup runs only after all records are loaded, since a child can
                    // appear before its parent; a missing parent gives null, which resets parent
                    // ID and category to -1, while a found parent rewrites the category and data
                    // path stored in the file.
                    TmplData.setParent(TmplDataParent);
                }

                // Parent resolution also covers any nodes already in the list before this call,
                // since the list is not cleared first.
                fReturn = true;
            }
            catch (FileNotFoundException ex)
            {
                // On any failure nodes appended before the error stay in the list, and the stream
                // is left open for the caller to close.
                CFuncGen.d("ReadData", "FileNotFoundException-" + ex.ToString());
                fReturn = false;
            }
            catch (System.IO.IOException ex)
            {
                CFuncGen.d("ReadData", "IOException-" + ex.ToString());
                fReturn = false;
            }
            catch (Exception ex)
            {
                CFuncGen.d("ReadData", "Exception-" + ex.ToString());
                fReturn = false;
            }

            return fReturn;
        }

        /// <summary>
        /// WriteTmplData データファイルに保存する 正常終了:true 異常:false
        /// </summary>
        /// <param name="fosData"></param>
        /// <returns>true or false</returns>
        public bool WriteTmplData(FileStream fosData, CMyCrypt MyCrypt)
        {
            // Writes only the body that ReadData reads after GetTmplFileHead has consumed the
            // header.
            bool fReturn = false;

            try
            {
                // 作成日付
                MyCrypt.WriteDate(fosData, m_dtCreate);

                // システム編集禁止テンプレートデータは除く
                int iCntTmplData = 0;
                // A first pass counts the records so the count can precede them; it must apply the
                // same two filters as the writing pass or ReadData would read a wrong number of
                // records.
                foreach (CTmplData TmplData in m_lstTmplData)
                {
                     // 子供数を増やす
                    if (CTmplItemTypeInsert.CheckSystemTmplDataLock(TmplData) == false)
                    {
                        // Entries locked by CTmplItemTypeInsert or recognised by CTmplMgr as
                        // system template data are not saved.
                        if (CTmplMgr.isSystemTmplDataSet(TmplData) == false)
                        {
                            iCntTmplData++;
                        }
                    }
               }

                // データ数
                MyCrypt.WriteInt(fosData, iCntTmplData);

                // Second pass with the identical filters writes each record; the parent ID written
                // is the resolved one, so a node without a parent object is saved with -1.
                foreach (CTmplData TmplData in m_lstTmplData)
                {
                    // システム編集禁止テンプレートデータは除く
                    if (CTmplItemTypeInsert.CheckSystemTmplDataLock(TmplData) == false)
                    {
                        if (CTmplMgr.isSystemTmplDataSet(TmplData) == false)
                        {
                            // ID
                            MyCrypt.WriteLong(fosData, TmplData.getID());

                            // ParentID
                            MyCrypt.WriteLong(fosData, TmplData.getParentID());

                            // カテゴリー
                            MyCrypt.WriteLong(fosData, TmplData.getCat());

                            // データパス
                            MyCrypt.WriteString(fosData, TmplData.getDataPath());

                            // フォルダーかどうか
                            MyCrypt.Writebool(fosData, TmplData.isFolder());

                            // 削除禁止
                            MyCrypt.Writebool(fosData, TmplData.isNoDel());

                            // アイコン番号
                            MyCrypt.WriteLong(fosData, TmplData.getIconNo());

                            // テンプレート名
                            MyCrypt.WriteString(fosData, TmplData.getName());

                            // アイコンファイル名
                            MyCrypt.WriteString(fosData, TmplData.GetIconFileName());

                            // 生成日
                            MyCrypt.WriteDate(fosData, TmplData.getDateCreated());

                            // 更新日時
                            DateTime[] dtMods = TmplData.getDateMod();
                            // A null history is written as a count of zero, which ReadData turns
                            // back into null.
                            if (dtMods != null)
                            {
                                int iModCount = dtMods.Length;
                                MyCrypt.WriteInt(fosData, iModCount);
                                for (int iMod = 0; iMod < iModCount; iMod++)
                                {
                                    MyCrypt.WriteDate(fosData, dtMods[iMod]);
                                }
                            }
                            else
                            {
                                MyCrypt.WriteInt(fosData, 0);
                            }

                            // テンプレートアイテム
                            List<CTmplItem> lstTmplItem = TmplData.GetTmplItemList();
                            // The item count precedes the items so ReadData knows how many to
                            // read; the icon file name is always written, matching the current
                            // version's read path.
                            MyCrypt.WriteInt(fosData, lstTmplItem.Count);
                            foreach (CTmplItem TmplItem in lstTmplItem)
                            {
                                // ID
                                MyCrypt.WriteLong(fosData, TmplItem.getID());

                                // 名前
                                MyCrypt.WriteString(fosData, TmplItem.getName());

                                // データ
                                MyCrypt.WriteDTDataCellList(fosData, TmplItem.getDataList());

                                // テンプレートアイテムタイプID
                                MyCrypt.WriteLong(fosData, TmplItem.getItemType());

                                // ソート番号
                                MyCrypt.WriteInt(fosData, TmplItem.getSortNo());

                                // アイコン番号
                                MyCrypt.WriteLong(fosData, TmplItem.getIconNo());

                                // 最大文字列長
                                MyCrypt.WriteInt(fosData, TmplItem.getMaxLength());

                                // ファイル最大サイズ
                                MyCrypt.WriteInt(fosData, TmplItem.getFileSizeMax());

                                // 画像のタイプ
                                MyCrypt.WriteInt(fosData, TmplItem.getPicTypeFlag());

                                // 画像表示領域X
                                MyCrypt.WriteInt(fosData, TmplItem.getPicImgViewWidth());

                                // 画像表示領域Y
                                MyCrypt.WriteInt(fosData, TmplItem.getPicImgViewHeight());

                                // 改行数
                                MyCrypt.WriteInt(fosData, TmplItem.getMTextLines());

                                // アイコンファイル名
                                MyCrypt.WriteString(fosData, TmplItem.GetIconFileName());

                                // 名称編集可能か？
                                MyCrypt.Writebool(fosData, TmplItem.isNoEditName());

                                // 値編集可能か？
                                MyCrypt.Writebool(fosData, TmplItem.isNoEditData());

                                // アイテムタイプ編集可能か？
                                MyCrypt.Writebool(fosData, TmplItem.isNoEditItemType());

                                // 削除可能か？
                                MyCrypt.Writebool(fosData, TmplItem.isNoDel());

                                // クリップボードに追加するか？
                                MyCrypt.Writebool(fosData, TmplItem.isAddClipB());

                                // 非表示
                                MyCrypt.Writebool(fosData, TmplItem.isPassHide());

                                // 他アプリにペーストできるか
                                MyCrypt.Writebool(fosData, TmplItem.isPasteToOtherApp());

                                // 画像含む
                                MyCrypt.Writebool(fosData, TmplItem.isPicInclude());

                                // ファイル添付
                                MyCrypt.Writebool(fosData, TmplItem.isFileInclude());

                                // 生成日
                                MyCrypt.WriteDate(fosData, TmplItem.getDateCreated());
                            }
                        }
                    }
                }

                // On success the stream is left open; closing it is up to the caller.
                fReturn = true;
            }
            catch (FileNotFoundException ex)
            {
                // On failure the stream is closed here, so the caller must not write to it again
                // after a false result.
                fReturn = false;
                CFuncGen.d("WriteTmplData", "FileNotFoundException-" + ex.ToString());
                if (fosData != null)
                {
                    fosData.Close();
                    fosData = null;
                }
            }
            catch (Exception ex)
            {
                fReturn = false;
                CFuncGen.d("WriteTmplData", "Exception-" + ex.ToString());
                if (fosData != null)
                {
                    fosData.Close();
                    fosData = null;
                }
            }

            return fReturn;
        }
    }
}

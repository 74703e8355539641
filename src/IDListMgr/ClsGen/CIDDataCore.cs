/*
 * Keeps an in-memory store of ID records (CIDData, each holding CIDItem entries) and loads and
 * saves it as an encrypted database file. Records sit in one flat list and form a tree through
 * parent IDs; top-level records use DATA_PARENT_ROOT, and a null current record stands for the
 * root. The query methods filter that list by parent ID, folder flag, ID or name. ReadData clears
 * the store, decrypts the ID/password block and the body block using the password already set
 * through setPass, rebuilds records, templates and favorites, and links parents. It then reads
 * picture and file metadata without loading their payloads. WriteData does the reverse into a
 * ".tmp" file, carries still-used payloads over from the existing file, and then replaces that
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace IDListMgr.ClsGen
{
    /// <summary>
    /// One instance owns the record list; every lookup below is a linear scan over it, so cost
    /// grows with the number of records.
    /// </summary>
    public class CIDDataCore
    {
        public const String SAVE_DATA_TITLE = "idlistmgr";
        public const String DEF_SAVE_FILE_NAME_TITLE = "iddata";
        public const String DEF_SAVE_FILE_EXT = "d3b";
        /// <summary>
        /// Plain concatenation gives "iddata1.d3b"; GetDefaultSaveFileName falls back to this name.
        /// </summary>
        public const String DEF_SAVE_FILE_NAME = DEF_SAVE_FILE_NAME_TITLE + "1" + "." + DEF_SAVE_FILE_EXT;
        public const int SAVE_DATA_VER_XML = 101;
        /// <summary>
        /// Version number stamped into every header that WriteData writes; the VER_1xx constants
        /// below are the thresholds ReadData uses to decide which fields an older file contains.
        /// </summary>
        public const int SAVE_DATA_VER = 108;
        public const int SAVE_DATA_VER_101 = 101;
        public const int SAVE_DATA_VER_103 = 103;
        public const int SAVE_DATA_VER_104 = 104;
        public const int SAVE_DATA_VER_105 = 105;
        public const int SAVE_DATA_VER_107 = 107;
        public const int SAVE_DATA_VER_108 = 108;
        /// <summary>
        /// Parent ID of top-level records, and the ID that the "current" overloads query when no
        /// folder is current.
        /// </summary>
        public const int DATA_PARENT_ROOT = -1;
        public const int DATE_MOD_COUNT_MAX = 5;
        /// <summary>
        /// First int of each written header; it is also the default for m_iReadOSType until a file
        /// is read.
        /// </summary>
        public const int WRITE_OS_TYPE = 1;
        /// <summary>
        /// Upper bound of the numbered-file-name probe in GetDefaultSaveFileName.
        /// </summary>
        public const int ID_EMPTY_MAX = 100000;
        public const int XML_TYPE_IDListMgr = 1;
        public const int XML_TYPE_IDManager = 2;
        public const int XML_TYPE_KPassV1 = 3;
        public const int XML_TYPE_IDLISTMGR_WRITE = 10;
        /// <summary>
        /// Initial capacity of the lists built here; it only affects allocation, not results.
        /// </summary>
        public const int DEF_ALLOC_SIZE = 100;
        public const int DEF_ALLOC_SIZE_ITEM = 20;
        public const int DATAS_SAVE_COUNT_MAX = 6;

        /// <summary>
        /// Supplies the template, picture, file and favorite managers; ReadData and WriteData
        /// dereference it without a null check, so it must be set at construction.
        /// </summary>
        protected CAppDataAll m_AppDataAll = null;
        /// <summary>
        /// The single flat store of records; parent/child relations live in each record's parent ID
        /// and parent reference, not in list order.
        /// </summary>
        protected List<CIDData> m_lstIDData = null;
        /// <summary>
        /// Current folder; null means the root. AddIDData and AddIDDataWithParent attach new
        /// records under it.
        /// </summary>
        protected CIDData m_IDDataCur = null;
        /// <summary>
        /// Encrypted block sizes copied from the header after a successful ReadData.
        /// </summary>
        protected int m_iDataHeadSize = 0;
        protected int m_iDataSize = 0;
        /// <summary>
        /// Set to "now" by the constructor, overwritten by the header date on a successful read,
        /// and written back into every saved header.
        /// </summary>
        protected DateTime m_dtCreated;
        protected bool m_bHasSaveFile;

        /// <summary>
        /// Start time of the latest ReadData; used only to print the elapsed read time to the
        /// console.
        /// </summary>
        private DateTime m_startDt;

        /// <summary>
        /// Combined with m_strDBDir by GetDBFullPath, which SaveData and ChangePasswordWriteData
        /// use as the target file.
        /// </summary>
        protected String m_strFileName = DEF_SAVE_FILE_NAME;
        protected String m_strReadFullPath = String.Empty;
        protected String m_strDBDir = String.Empty;
        protected String m_strPathDB = String.Empty;
        /// <summary>
        /// Account ID written into the encrypted ID/password block; replaced by the value stored in
        /// the file after a successful read.
        /// </summary>
        protected String m_strID = "stupidman";
        /// <summary>
        /// Key material for both directions: ReadData decrypts with it and WriteData encrypts with
        /// it. After a successful read it is replaced by the password stored inside the file.
        /// </summary>
        protected String m_strPass = "weresorry";
        /// <summary>
        /// Template file ID taken from the header of the last read file.
        /// </summary>
        protected String m_strTmplFileID = "";
        protected int m_iReadOSType = WRITE_OS_TYPE;

        /// <summary>
        /// Only initializes memory: creation time is "now" and the list is empty with capacity
        /// DEF_ALLOC_SIZE; no file is touched until ReadData or WriteData runs.
        /// </summary>
        public CIDDataCore(CAppDataAll AppDataAll, String strDBDir)
        {
            this.m_strDBDir = strDBDir;
            this.m_dtCreated = DateTime.Now;
            this.m_lstIDData = new List<CIDData>(DEF_ALLOC_SIZE);
            this.m_AppDataAll = AppDataAll;
        }

        public DateTime getDateCreated()
        {
            return this.m_dtCreated;
        }

        public void setDateCreated(DateTime dtCreate)
        {
            this.m_dtCreated = dtCreate;
        }

        public bool isHasSaveFile()
        {
            return this.m_bHasSaveFile;
        }

        public void SetHasSaveFile(bool bHasSaveFile)
        {
            this.m_bHasSaveFile = bHasSaveFile;
        }

        /// <summary>
        /// Builds a fixed two-level folder under the user's Documents folder and creates it when it
        /// is absent. Directory.CreateDirectory also creates any missing intermediate folder. The
        /// same path is returned either way.
        /// </summary>
        public static String GetDefaultMntPath()
        {
            String strMntDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "lanvero", "IDListMgr");

            if (Directory.Exists(strMntDir) == false)
            {
                Directory.CreateDirectory(strMntDir);
            }

            return strMntDir;
        }


        /// <summary>
        /// Returns the default name when no file of that name exists. Otherwise it probes numbered
        /// names from 1 upward and returns the first one that is free. Example: with iddata1.d3b
        /// and iddata2.d3b present, n=1 and n=2 hit "continue" and "iddata3.d3b" is returned. If
        /// every number below ID_EMPTY_MAX is taken, the loop ends and the default name is
        /// returned.
        /// </summary>
        public static String GetDefaultSaveFileName(String strMntDir)
        {
            if (File.Exists(Path.Combine(strMntDir, DEF_SAVE_FILE_NAME)))
            {
                for (int iLoop = 1; iLoop < ID_EMPTY_MAX; iLoop++)
                {
                    String strFileName = DEF_SAVE_FILE_NAME_TITLE + iLoop + "." + DEF_SAVE_FILE_EXT;
                    if (File.Exists(strMntDir + "/" + strFileName))
                    {
                        continue;
                    }

                    return strFileName;
                }
            }

            return DEF_SAVE_FILE_NAME;
        }
        
        /// <summary>
        /// ".d3b"拡張子付DBのファイルパスを返す
        /// </summary>
        public String GetDBFullPath()
        {
            // Joins the current directory and file name and passes the result through
            // CFuncGen.CheckSetDBFileExt; the save methods write to this path.
            return CFuncGen.CheckSetDBFileExt(Path.Combine(this.m_strDBDir, this.m_strFileName));
        }

        public String getDBDir()
        {
            return this.m_strDBDir;
        }

        public void setDBDir(String strDBDir)
        {
            this.m_strDBDir = strDBDir;
        }

        public CIDData getIDDataCur()
        {
            return this.m_IDDataCur;
        }

        public void setIDDataCur(CIDData IDDataCur)
        {
            this.m_IDDataCur = IDDataCur;
        }

        public String getID()
        {
            return this.m_strID;
        }

        public void setID(String strID)
        {
            this.m_strID = strID;
        }

        public String GetReadFullPath()
        {
            return this.m_strReadFullPath;
        }

        public void SetReadFullPath(String strReadFullPath)
        {
            this.m_strReadFullPath = strReadFullPath;
        }
        public String getPass()
        {
            return this.m_strPass;
        }

        public void setPass(String strPass)
        {
            this.m_strPass = strPass;
        }

        /// <summary>
        /// The root has no record of its own, so "current is root" is the same as "no current
        /// record".
        /// </summary>
        public bool isCurrentRoot()
        {
            if (this.m_IDDataCur == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the largest sort number among the children of the given parent and returns it plus
        /// 10, so a new sibling sorts after all of them with room left between entries. A null
        /// parent means the top level (DATA_PARENT_ROOT).
        /// </summary>
        public int GetIDDataSortNoCurrent(CIDData IDDataParent)
        {
            // The maximum starts at 0, so siblings with negative sort numbers are ignored.
            // Example: siblings 10 and 30 give 40; no siblings give 10.
            int iSortNoMax = 0;

            long lIdParent = DATA_PARENT_ROOT;
            if (IDDataParent != null)
            {
                lIdParent = IDDataParent.getID();
            }

            foreach (CIDData IDDataSortCur in this.m_lstIDData)
            {
                if (IDDataSortCur.getParentID() == lIdParent)
                {
                    if (iSortNoMax < IDDataSortCur.getSortNo())
                    {
                        iSortNoMax = IDDataSortCur.getSortNo();
                    }
                }
            }

            iSortNoMax += 10;

            return iSortNoMax;
        }

        /// <summary>
        /// 現在のデータリストを返す
        /// </summary>
        public List<CIDData> GetIDDataListCurrent(long lParentID, int iFolderFirst = 1)
        {
            List<CIDData> lstIDData = new List<CIDData>(DEF_ALLOC_SIZE);
            List<CIDData> lstIDFolder = null;
            // The second list is only allocated for nonzero modes; mode 0 takes the final else
            // branch below, so it never touches the null list.
            if(iFolderFirst != 0)
            {
                lstIDFolder = new List<CIDData>(DEF_ALLOC_SIZE);
            }

            foreach (CIDData IDData in this.m_lstIDData)
            {
                if (IDData.getParentID() == lParentID)
                {
                    // In mode 1 the variable names are reversed: lstIDData collects the folders
                    // and lstIDFolder collects the other records, which are then appended after
                    // them.
                    if(iFolderFirst == 1)
                    {
                        // フォルダーを最初にもってくる
                        if (IDData.isFolder() == true)
                        {
                            lstIDData.Add(IDData);
                        }
                        else
                        {
                            lstIDFolder.Add(IDData);
                        }
                    }
                    else if (iFolderFirst == 2)
                    {
                        // フォルダーを後ろにもってくる
                        if (IDData.isFolder() == true)
                        {
                            lstIDFolder.Add(IDData);
                        }
                        else
                        {
                            lstIDData.Add(IDData);
                        }
                    }
                    else
                    {
                        // フォルダーもそのまま表示
                        lstIDData.Add(IDData);
                    }
                }
            }

            // Appending the second group after the first is what produces the grouping; within
            // each group the original list order is kept.
            if (iFolderFirst != 0)
            {
                lstIDData.AddRange(lstIDFolder);
            }
            
            return lstIDData;
        }
        /// <summary>
        /// 現在のデータリストを返す
        /// </summary>
        public List<CIDData> GetIDDataListCurrent()
        {
            long lIdCur = DATA_PARENT_ROOT;
            if (this.m_IDDataCur != null)
            {
                lIdCur = this.m_IDDataCur.getID();
            }

            return GetIDDataListCurrent(lIdCur, 1);
        }

        /// <summary>
        /// 現在のカテゴリーorＩＤデータリストを返す
        /// </summary>
        public List<CIDData> GetIDDataOrCatListCurrent(long lParentID, bool bCat)
        {
            List<CIDData> lstIDData = new List<CIDData>(DEF_ALLOC_SIZE);

            foreach (CIDData IDData in this.m_lstIDData)
            {
                if (IDData.getParentID() == lParentID && IDData.isFolder() == bCat)
                {
                    lstIDData.Add(IDData);
                }
            }

            return lstIDData;
        }

        /// <summary>
        /// 現在のカテゴリーorＩＤデータリストを返す
        /// </summary>
        public List<CIDData> GetIDDataOrCatListCurrent(bool bCat)
        {
            long lIdCur = DATA_PARENT_ROOT;
            if (this.m_IDDataCur != null)
            {
                lIdCur = this.m_IDDataCur.getID();
            }

            return GetIDDataOrCatListCurrent(lIdCur, bCat);
        }
        
        /// <summary>
        /// IDDataの取得（内部使用は意識しないID
        /// </summary>
        public CIDData GetIDData(long lID)
        {
            foreach (CIDData pIDData in this.m_lstIDData)
            {
                if (pIDData.getID() == lID)
                {
                    return pIDData;
                }
            }
            return null;
        }

        /// <summary>
        /// IDDataをカテゴリ名で取得
        /// </summary>
        public CIDData GetIDDataByCatName(string strCatName)
        {
            foreach (CIDData pIDData in this.m_lstIDData)
            {
                if (String.Compare(pIDData.getName(), strCatName, true) == 0)
                {
                    return pIDData;
                }
            }
            return null;
        }

        /// <summary>
        /// パス文字列の取得（＼区切りでIDが入る）
        /// </summary>
        public static String GetFullDataPath(CIDData IDData)
        {
            List<CIDData> lstParent = new List<CIDData>(DEF_ALLOC_SIZE);

            // 親を辿る
            CIDData IDDataCur = IDData;
            while (true)
            {
                CIDData IDDataParent = IDDataCur.getParent();
                if (IDDataParent == null)
                {
                    break;
                }

                // 結果リストに追加
                lstParent.Add(IDDataParent);

                IDDataCur = IDDataParent;
            }

            // 順番を反転する
            lstParent.Reverse();

            StringBuilder sbPath = new StringBuilder();
            foreach (CIDData IDDataParent in lstParent)
            {
                sbPath.Append(IDDataParent.getID());
                sbPath.Append("\\");
            }

            // 自分のID
            sbPath.Append(IDData.getID());

            return sbPath.ToString();
        }

        /// <summary>
        /// 指定IDのデータリストを返す
        /// </summary>
        public List<CIDData> GetIDDataList(long lID)
        {
            List<CIDData> lst = new List<CIDData>(DEF_ALLOC_SIZE);
            
            foreach (CIDData IDData in this.m_lstIDData)
            {
                if (IDData.getID() == lID)
                {
                    lst.Add(IDData);
                }
            }

            return lst;
        }

        /// <summary>
        /// リストを返す
        /// </summary>
        public List<CIDData> GetIDDataList()
        {
            return this.m_lstIDData;
        }

        /// <summary>
        /// IDデータの追加
        /// </summary>
        public void AddIDData(CIDData IDData)
        {
            // ＩＤを設定する
            IDData.setID(GetEmptyID());

            IDData.setParent(this.m_IDDataCur);

            AddIDDataFromFile(IDData);
        }

        /// <summary>
        /// IDデータの追加 - 参照設定だけして、ＩＤ非設定
        /// </summary>
        public void AddIDDataFromFile(CIDData IDData)
        {
            this.m_lstIDData.Add(IDData);
        }

        /// <summary>
        /// IDデータの追加 - 参照設定だけして、ＩＤ非設定
        /// </summary>
        /// <param name="lstIDData">追加するデータのリスト</param>
        public void AddIDDataRangeFromFile(List<CIDData> lstIDData)
        {
            this.m_lstIDData.AddRange(lstIDData);
        }

        /// <summary>
        /// 親を設定して追加する
        /// </summary>
        public void AddIDDataWithParent(CIDData IDData)
        {
            // 親のIDを設定しておく
            IDData.setParent(this.m_IDDataCur);

            // 参照のみ
            this.m_lstIDData.Add(IDData);
        }

        /// <summary>
        /// IDDataを削除する
        /// </summary>
        public void RemoveIDData(long lID)
        {
            for (int iLoop = 0; iLoop < this.m_lstIDData.Count; iLoop++)
            {
                if (this.m_lstIDData[iLoop].getID() == lID)
                {
                    this.m_lstIDData.RemoveAt(iLoop);
                    return;
                }
            }
        }

        /// <summary>
        /// 子孫のデータと一緒に削除する
        /// </summary>
        public void RemoveIDDataWithChild(long lID)
        {
            List<CIDData> lstIDData = GetIDDataListCurrent(lID, 1);

            for (int iLoopChild = 0; iLoopChild < lstIDData.Count; iLoopChild++)
            {
                CIDData IDData = lstIDData[iLoopChild];
                RemoveIDDataWithChild(IDData.getID());
            }

            for (int iLoop = 0; iLoop < this.m_lstIDData.Count; iLoop++)
            {
                if (this.m_lstIDData[iLoop].getID() == lID)
                {
                    this.m_lstIDData.RemoveAt(iLoop);
                    return;
                }
            }
        }

        /// <summary>
        /// ＩＤデータを根こそぎ削除する
        /// </summary>
        public void RemoveAll()
        {
            if (this.m_lstIDData != null)
            {
                this.m_lstIDData.Clear();
            }

            setIDDataCur(null);
        }

        /// <summary>
        /// 指定ソートをかける - この中に各ソートロジックを呼ぶ
        /// </summary>
        public void SortIDData(int iSortType)
        {
            // フォルダデータのみのリスト
            List<CIDData> lstIDDataFolder = GetIDDataFromIsFolder(true);
            // フォルダ以外のみのリスト
            List<CIDData> lstIDData = GetIDDataFromIsFolder(false);

            // 現在のデータクリア
            this.m_lstIDData.Clear();

            // フォルダデータをソートかけて追加
            if (lstIDDataFolder.Count > 0)
            {
                CSortMgr.SortIDData(lstIDDataFolder, iSortType);
                this.m_lstIDData.AddRange(lstIDDataFolder);
            }

            // フォルダ以外のみをソートかけて追加
            if (lstIDData.Count > 0)
            {
                CSortMgr.SortIDData(lstIDData, iSortType);
                this.m_lstIDData.AddRange(lstIDData);
            }
        }

        /// <summary>
        /// フォルダーかそれ以外かで取得する
        /// </summary>
        public List<CIDData> GetIDDataFromIsFolder(bool bFolder)
        {
            List<CIDData> lstIDData = new List<CIDData>(DEF_ALLOC_SIZE);

            foreach (CIDData IDData in this.m_lstIDData)
            {
                if (IDData.isFolder() == bFolder)
                {
                    lstIDData.Add(IDData);
                }
            }

            return lstIDData;
        }

        /// <summary>
        /// データ構造ＩＤを取得する
        /// </summary>
        public long GetEmptyID()
        {
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }

        /// <summary>
        /// ノードの選択状態を設定する
        /// </summary>
        public void SetNodeSelected(CIDData IDDataSelected)
        {
            // 全ノードの選択を外し
            foreach (CIDData IDData in this.m_lstIDData)
            {
                if (IDData.isNodeSelected() == true)
                {
                    IDData.setNodeSelected(false);
                }
            }

            if (IDDataSelected != null)
            {
                // 選択したやつに設定
                IDDataSelected.setNodeSelected(true);
            }
        }

        /// <summary>
        /// ノード選択されているのを取得
        /// </summary>
        public CIDData GetNodeSelected()
        {
            foreach (CIDData IDData in this.m_lstIDData)
            {
                if (IDData.isNodeSelected())
                {
                    return IDData;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks a candidate password against a database file without loading it. It reads the
        /// header, rebuilds the decryptor from the candidate and the header's IV, and reads the
        /// first encrypted block. It then compares the password stored there with the candidate,
        /// returning true only on an exact match. Every failure path, including a missing file, an
        /// unreadable header or a decryption exception, returns false.
        /// </summary>
        public static bool isPassValid(String strDBFullPath, String strPass)
        {
            bool bIsValid = false;

            FileStream fs = null;
            CDBFileHead DBFileHead = null;
            try
            {
                // Opened read-only but sharing read/write access, so the check also works while
                // another handle has the file open.
                fs = new FileStream(strDBFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                // The reads below expect the stream to be positioned just past the header after
                // this call.
                DBFileHead = CMyCrypt.GetDBFileHead(fs);
                // A null header returns false from inside the try; there is no finally at this
                // stage, so fs is left for the garbage collector on this path.
                if (DBFileHead == null)
                {
                    // 未設定として扱う
                    CFuncGen.d("ReadData", "SAVE_DATA_TITLE-" + strDBFullPath);
                    return bIsValid;
                }
            }
            catch (FileNotFoundException exa)
            {
                // ファイルのオープンでエラー（ファイルがない）
                CFuncGen.d("isPassValid-FileNotFoundExceptionA", exa.ToString());

                if (fs != null)
                {
                    fs.Close();
                }
                return bIsValid;
            }
            catch (Exception exa)
            {
                CFuncGen.d("isPassValid-ExceptionA", exa.ToString());

                if (fs != null)
                {
                    fs.Close();
                }
                return bIsValid;
            }

            CMyCrypt MyCrypt = null;
            String strIDDec = "";
            String strPassDec = "";
            CExtByteArrayInputStream lciReader = null;
            try
            {
                // The IV comes from the header and the key from the candidate password; a password
                // that does not match typically makes the following reads throw, which the catch
                // below turns into a logged failure.
                MyCrypt = new CMyCrypt(strPass, DBFileHead.bytIVData);

                lciReader = new CExtByteArrayInputStream(MyCrypt.ReadByte(fs));

                // The block holds the ID and then the password, the same order WriteData uses when
                // building it.
                strIDDec = lciReader.ReadString();

                strPassDec = lciReader.ReadString();

                fs.Close();
                if (lciReader != null)
                {
                    lciReader.Close();
                    lciReader = null;
                }
            }
            catch (Exception exa)
            {
                CFuncGen.d("isPassValid-Exception", exa.ToString());

                // Error - 多分パスが違う
                bIsValid = false;
            }
            finally
            {
                // The finally closes the stream and reader on both success and exception; closing
                // the stream a second time after the close inside the try causes no error.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                if (lciReader != null)
                {
                    lciReader.Close();
                    lciReader = null;
                }
            }

            // 入力されたパスが正しいかどうかの判定（短い文なので抜く意味ないって言えばないけど）
            if (strPassDec.CompareTo(strPass) == 0)
            {
                // passのチェックＯＫ
                bIsValid = true;
            }

            return bIsValid;
        }

        /// <summary>
        /// データの読み込み
        /// </summary>
        /// <param name="strFullPath">読み込むファイルのパス</param>
        public bool ReadData(String strFullPath)
        {
            bool bRtn = false;

            m_startDt = DateTime.Now;
            Console.WriteLine(m_startDt.ToLongTimeString());
            // Clearing comes before the existence check, so a missing file also leaves the store
            // empty and the current folder at root.
            this.RemoveAll();
            if (!File.Exists(strFullPath)) {
                CFuncGen.d("ReadData", "FileNotFound-" + strFullPath);
                bRtn = false;
                return bRtn;
            }

            CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "START");

            String strID = "";
            String strPass = "";

            FileStream fs = null;
            CDBFileHead DBFileHead = null;
            CExtByteArrayInputStream lciReaderA = null;
            CExtByteArrayInputStream lciReaderB = null;
            CMyCrypt MyCrypt = null;
            Exception exx = null;

            try
            {
                fs = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);

                // サイズ情報の取得
                DBFileHead = CMyCrypt.GetDBFileHead(fs);
                // Returning from inside the try still runs the finally, which closes fs.
                if (DBFileHead == null)
                {
                    // Error
                    CFuncGen.d("ReadData", "GetDBFileHead-");
                    bRtn = false;
                    return bRtn;
                }

                // 読み込み時のOSの種類の取得
                this.m_iReadOSType = DBFileHead.iOsType;

                // テンプレートファイルＩＤの取得
                this.m_strTmplFileID = DBFileHead.strTmplFileID;

                // Fetched once before the loop; every item's template is resolved against it.
                CTmplDataCore TmplItemMgr = this.m_AppDataAll.GetTmplMgr().getTmplItemMgr();

                // 本文読み込みについての準備
                MyCrypt = new CMyCrypt(getPass(), DBFileHead.bytIVData);

                // ＩＤ、パスワードの読み込み
                lciReaderA = new CExtByteArrayInputStream(MyCrypt.ReadByte(fs));

                // IDの読み込み
                strID = lciReaderA.ReadString();

                // パスの読み込み
                strPass = lciReaderA.ReadString();

                if (lciReaderA != null)
                {
                    lciReaderA.Close();
                    lciReaderA = null;
                }

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "ReadByte=START");

                // コアデータの取得
                lciReaderB = new CExtByteArrayInputStream(MyCrypt.ReadByte(fs));
                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "ReadByte=END");

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "MakeData=START");

                // リスト数を取得
                int iListCount = lciReaderB.ReadInt();
                for (int iLoop = 0; iLoop < iListCount; iLoop++)
                {
                    // IDattr数の取得
                    int iAttrCount = lciReaderB.ReadInt();

                    // データクラス - Mainのクラスの作成
                    CIDData IDData = new CIDData(iAttrCount);

                    IDData.setID(lciReaderB.ReadLong());

                    IDData.setParentID(lciReaderB.ReadLong());

                    IDData.setCat(lciReaderB.ReadLong());

                    IDData.setDataPath(lciReaderB.ReadString());

                    // folder
                    IDData.setFolder(lciReaderB.ReadBool());

                    // no del
                    IDData.setNoDel(lciReaderB.ReadBool());

                    // 20100430追加
                    IDData.setNodeExpand(lciReaderB.ReadBool());
                    // ver 101対応
                    if (DBFileHead.iVer >= SAVE_DATA_VER_101)
                    {
                        IDData.setNodeSelected(lciReaderB.ReadBool());
                        // ver 106対応
                        IDData.setIDVisibleNone(lciReaderB.ReadBool());
                    }

                    // 対アイコンＮｏ
                    IDData.setIconNo(lciReaderB.ReadLong());

                    // 使用回数
                    IDData.SetUseCount(lciReaderB.ReadInt());

                    // ソート番号
                    IDData.setSortNo(lciReaderB.ReadInt());

                    // ver 103対応
                    if (SAVE_DATA_VER_103 <= DBFileHead.iVer)
                    {
                        IDData.SetFavoriteType(lciReaderB.ReadInt());
                    }

                    IDData.setName(lciReaderB.ReadString());

                    // ver 103対応
                    if (SAVE_DATA_VER_103 <= DBFileHead.iVer)
                    {
                        // カテゴリーアイコンのファイル名
                        IDData.SetIconFileName(lciReaderB.ReadString());
                    }

                    // ver 107対応 ＩＭＥオフモード
                    if (SAVE_DATA_VER_107 <= DBFileHead.iVer)
                    {
                        IDData.setIMEOff(lciReaderB.ReadBool());
                    }

                    // 作成日読み込み
                    IDData.setDateCreated(lciReaderB.ReadDate());

                    // 日付数
                    int iDateModCount = lciReaderB.ReadInt();
                    if (iDateModCount > 0)
                    {
                        DateTime[] dtaa = new DateTime[iDateModCount];
                        for (int iLoopDate = 0; iLoopDate < iDateModCount; iLoopDate++)
                        {
                            dtaa[iLoopDate] = lciReaderB.ReadDate();
                        }
                        IDData.setDateMod(dtaa);
                    }

                    // 所属ＩＤＩｔｅｍの読み込み
                    for (int iLoopAttr = 0; iLoopAttr < iAttrCount; iLoopAttr++)
                    {
                        CIDItem IDItem = new CIDItem();

                        // ＩＤの読み込み
                        IDItem.setID(lciReaderB.ReadLong());

                        // タイトルの読み込み
                        IDItem.setName(lciReaderB.ReadString());

                        // データの読み込み
                        if (SAVE_DATA_VER_108 <= DBFileHead.iVer)
                        {
                            IDItem.setDataListCopy(lciReaderB.ReadDTDataCellList());
                        }
                        else
                        {
                            IDItem.setData(lciReaderB.ReadString());
                        }

                        // 丸めているか
                        IDItem.setMashroom(lciReaderB.ReadBool());

                        // データ型の　途中からはパスワード対応
                        IDItem.setItemType(lciReaderB.ReadLong());

                        // ソート番号
                        IDItem.setSortNo(lciReaderB.ReadInt());

                        // 対応アイコン
                        IDItem.setIconNo(lciReaderB.ReadLong());

                        // テンプレートＩＤのベース
                        long lTmplDataIDBase = lciReaderB.ReadLong();
                        long lTmplDataParent = lciReaderB.ReadLong();
                        // 対応テンプレート
                        IDItem.setTmplDataIDBase(lTmplDataIDBase);
                        // ベースで探す
                        CTmplItem TmplItem = TmplItemMgr.GetTmplItem(lTmplDataIDBase);
                        if (TmplItem == null)
                        {
                            TmplItem = TmplItemMgr.GetTmplItem(lTmplDataParent);
                            // それもなければデフォルトをセットする
                            if (TmplItem == null)
                            {
                                TmplItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                            }
                        }
                        IDItem.setTmplItem(TmplItem);

                        // name編集してよいか
                        IDItem.setNoEditName(lciReaderB.ReadBool());

                        // data編集してよいか
                        IDItem.setNoEditData(lciReaderB.ReadBool());

                        // 強制的にクリップボードにコピー
                        IDItem.setAddClipB(lciReaderB.ReadBool());

                        // 種別を編集してはダメ
                        IDItem.setNoEditItemType(lciReaderB.ReadBool());

                        // 削除してよいか
                        IDItem.setNoDel(lciReaderB.ReadBool());

                        // ver 102以降
                        IDItem.SetPassHide(lciReaderB.ReadBool());

                        // 張り付けてよいか
                        // ver 104以降
                        IDItem.SetPasteToOtherApp(lciReaderB.ReadBool());

                        // 画像事態をアプリデータに含めるか
                        // ver 106以降
                        IDItem.SetPicInclude(lciReaderB.ReadBool());
                        IDItem.SetPicNo(lciReaderB.ReadLong());

                        IDItem.setFileInclude(lciReaderB.ReadBool());
                        IDItem.setFileNo(lciReaderB.ReadLong());

                        // ver 103対応
                        if (SAVE_DATA_VER_103 <= DBFileHead.iVer)
                        {
                            // カテゴリーアイコンのファイル名
                            IDItem.SetIconFileName(lciReaderB.ReadString());
                        }

                        // ver 105対応
                        CSysKeyMgr SysKeyMgr = new CSysKeyMgr();
                        if (SAVE_DATA_VER_101 < DBFileHead.iVer && DBFileHead.iVer < SAVE_DATA_VER_105)
                        {
                            // ver102対応
                            SysKeyMgr.ReadData(lciReaderB);
                        }
                        else if (SAVE_DATA_VER_105 <= DBFileHead.iVer)
                        {
                            // ver105対応
                            SysKeyMgr.ReadData_V105(lciReaderB);
                        }
                        else
                        {
                            // ver100以降はここに入らないので、何か問題が起きた時用
                            SysKeyMgr.AddNewCreate();
                        }

                        //キー情報をセットする
                        IDItem.SetSysKeyMgr(SysKeyMgr);

                        IDItem.setDateCreated(lciReaderB.ReadDate());

                        // アイテムの追加
                        IDData.AddItem(IDItem);
                    }

                    // リストに追加
                    AddIDDataFromFile(IDData);
                }

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "MakeData=END");

                // 20150611 ver 104対応
                this.m_AppDataAll.SetMgrFavorite(new CMgrFavorite());
                if (SAVE_DATA_VER_104 <= DBFileHead.iVer)
                {
                    CMgrFavorite MgrFavorite = this.m_AppDataAll.GetMgrFavorite();
                    
                    // Favorites follow the records inside the same decrypted body. Each one is
                    // linked to its record by raw ID and to its parent favorite by raw parent ID;
                    // either link is null when its ID is not found.
                    MgrFavorite.ReadDTFavorite(lciReaderB);

                    foreach(CDTFavorite DTFavoriteLoop in MgrFavorite.GetDTFavoriteList())
                    {
                        long lIDDataID = DTFavoriteLoop.GetRAWIDDataID();
                        CIDData IDData = GetIDData(lIDDataID);
                        DTFavoriteLoop.SetIDData(IDData);

                        // 親
                        long lIDataParentID = DTFavoriteLoop.GetRAWIDDataIDParent();
                        CDTFavorite DTFavoriteParent = MgrFavorite.GetDTFavorite(lIDataParentID);
                        DTFavoriteLoop.setParent(DTFavoriteParent);
                    }
                }

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "MakeParent=START");


                // 親を再度設定する
                foreach (CIDData IDDataCur in this.m_lstIDData)
                {
                    long lParentID = IDDataCur.getParentRAWID();
                    CIDData IDDataParent = GetIDData(lParentID);

                    IDDataCur.setParent(IDDataParent);
                }

                CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"), "MakeParent=END");

                // 画像の読み込み
                int iPicSize = 0;
                // The picture section is read straight from the file through MyCrypt rather than
                // from the body block. Only metadata is kept, and each PicData is registered with
                // the manager before its fields are filled.
                CPicMgr PicMgr = this.m_AppDataAll.GetPicMgr();
                int iPicListCount = MyCrypt.ReadInt(fs);
                for (int iLoopPic = 0; iLoopPic < iPicListCount; iLoopPic++)
                {
                    CPicData PicData = new CPicData();

                    // 画像データのリストに追加
                    PicMgr.AddPic(PicData);

                    // ファイルのサイズを読み込む
                    MyCrypt.ReadInt(fs);

                    // ファイル名を読み込む
                    PicData.SetFileName(MyCrypt.ReadString(fs));

                    // ファイルＩＤ
                    PicData.setID(MyCrypt.ReadLong(fs));

                    // ステータス
                    PicData.setPicState(MyCrypt.ReadInt(fs));

                    // アタッチの有無
                    PicData.setPicInclude(MyCrypt.ReadBool(fs));

                    // 画像データを読み飛ばす
                    iPicSize = MyCrypt.ReadInt(fs);
                    fs.Seek(iPicSize, SeekOrigin.Current);
                }

                // ファイル（サウンドファイル等）の読み込み
                int iFileSize = 0;
                // The file section uses the same layout and handling as the picture section:
                // metadata kept, payload skipped by seeking.
                CFileMgr FileMgr = this.m_AppDataAll.GetFileMgr();
                int iFileListCount = MyCrypt.ReadInt(fs);
                for (int iLoopFile = 0; iLoopFile < iFileListCount; iLoopFile++)
                {
                    CFileData FileData = new CFileData();

                    // ファイルデータのリストに追加
                    FileMgr.AddFile(FileData);

                    // ファイルのサイズを読み込む
                    MyCrypt.ReadInt(fs);

                    // ファイル名を読み込む
                    FileData.SetFileName(MyCrypt.ReadString(fs));

                    // ファイルＩＤ
                    FileData.setID(MyCrypt.ReadLong(fs));

                    // ステータス
                    FileData.setFileState(MyCrypt.ReadInt(fs));

                    // アタッチの有無
                    FileData.setFileInclude(MyCrypt.ReadBool(fs));

                    // ファイルデータを読み飛ばす
                    iFileSize = MyCrypt.ReadInt(fs);
                    fs.Seek(iFileSize, SeekOrigin.Current);
                }

                bRtn = true;
            }
            catch (FileNotFoundException exa)
            {
                CFuncGen.d("ReadData", "FileNotFoundException-" + exa.ToString() + ":" + strFullPath);

                this.RemoveAll();

                // Error
                bRtn = false;
                exx = exa;
            }
            catch (IOException exa)
            {
                CFuncGen.d("ReadData", "IOException-" + exa.ToString() + ":" + strFullPath);

                this.RemoveAll();

                // Error
                bRtn = false;
                exx = exa;
            }
            catch (Exception exa)
            {
                CFuncGen.d("ReadData", "Exception-" + exa.ToString() + ":" + strFullPath);

                this.RemoveAll();

                // Error
                bRtn = false;
                exx = exa;
            }
            finally
            {
                // Runs on every path, including the early false returns. It closes the stream and
                // the body reader (the ID block reader was already closed after use) and prints
                // the elapsed time.
                MyCrypt = null;

                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                if (lciReaderB != null)
                {
                    lciReaderB.Close();
                    lciReaderB = null;
                }
                Console.WriteLine((DateTime.Now - m_startDt).ToString());
            }

            // Rethrowing here means a corrupt file or wrong password reaches the caller as an
            // exception, not as a false return.
            if (exx != null)
            {
                CFuncGen.d("ReadData", exx.ToString());

                throw exx;
            }

            // Only on success do the ID, password, block sizes and creation date from the file
            // replace the in-memory values; a failed read leaves them unchanged.
            if (bRtn == true)
            {
                //　ＩＤ、パスの取得
                this.m_strID = strID;
                this.m_strPass = strPass;

                {
                    this.m_iDataHeadSize = DBFileHead.iDataHeadSizeEnc;
                    this.m_iDataSize = DBFileHead.iDataSizeEnc;
                }

                this.m_dtCreated = DBFileHead.dtCreated;
            }

            CFuncGen.d("ReadData:" + DateTime.Now.ToString("yyyyMMddHHmmss"), "END");

            // Success
            return bRtn;
        }

        /// <summary>
        /// Saves to GetDBFullPath. Passing null as the old password makes WriteData read the
        /// existing file's payloads with the current password.
        /// </summary>
        public void SaveData()
        {
            try
            {
                WriteData(this.GetDBFullPath(), null);
            }
            catch (Exception exx)
            {
                throw exx;
            }
        }

        /// <summary>
        /// For a password change, the new password must already be set through setPass. WriteData
        /// encrypts with m_strPass, while strPassOld is used only to decrypt the payloads carried
        /// over from the existing file.
        /// </summary>
        public void ChangePasswordWriteData(String strPassOld)
        {
            try
            {
                WriteData(this.GetDBFullPath(), strPassOld);
            }
            catch (Exception exx)
            {
                throw exx;
            }
        }

        /// <summary>
        /// Writes IV, encrypted header, length-prefixed ID/password block, length-prefixed body,
        /// the picture section and the file section into strFullPath + ".tmp". It then patches the
        /// counts and header, deletes the original and renames the .tmp into place. On any
        /// exception the .tmp is removed and the exception rethrown. The original file stays
        /// untouched until the final delete.
        /// </summary>
        public void WriteData(String strFullPath, String strPassOld)
        {
            // 旧パスが未設定なら、単純に今のパスを指定する
            if (strPassOld == null)
            {
                // With no old password given, the existing file is assumed to be encrypted with
                // the current one.
                strPassOld = this.m_strPass;
            }

            // Items whose picture or file is numbered and included in the store; these lists
            // decide which payloads in the old file survive.
            List<CIDItem> lstIDItemPic = new List<CIDItem>(DEF_ALLOC_SIZE);
            List<CIDItem> lstIDItemFile = new List<CIDItem>(DEF_ALLOC_SIZE);

            CMyCrypt MyCryptW = null;
            CMyCrypt MyCryptRUnEnc = null;
            CExtByteArrayOutputStream lcoHeadRaw = null;
            CExtByteArrayOutputStream lcoHeadEnc = null;
            CExtByteArrayOutputStream lcoRaw = null;
            FileStream fsW = null;
            FileStream fsR = null;

            try
            {
                // ヘッダー用の暗号
                MyCryptW = new CMyCrypt(CMyCrypt.PASS_GENERAL, true);

                // IDListMgrxml保存時の元データ作成
                lcoRaw = new CExtByteArrayOutputStream();
                // 内部データ保存データ数
                lcoRaw.WriteInt(this.m_lstIDData.Count);

                foreach (CIDData IDData in this.m_lstIDData)
                {
                    List<CIDItem> lstIDItem = IDData.GetIDItemList();

                    // 内部データ保存ItemList数
                    lcoRaw.WriteInt(lstIDItem.Count);

                    // ＩＤデータのＩＤを記録
                    lcoRaw.WriteLong(IDData.getID());

                    // 親ID
                    lcoRaw.WriteLong(IDData.getParentID());

                    // カテゴリ
                    lcoRaw.WriteLong(IDData.getCat());

                    // パス
                    lcoRaw.WriteString(IDData.getDataPath());

                    // folder
                    lcoRaw.WriteBool(IDData.isFolder());

                    // nodel
                    lcoRaw.WriteBool(IDData.isNoDel());


                    // 2010.04.30追加
                    lcoRaw.WriteBool(IDData.isNodeExpand());
                    // ver 101対応
                    lcoRaw.WriteBool(IDData.isNodeSelected());
                    // ver 106対応
                    lcoRaw.WriteBool(IDData.isIDVisibleNone());

                    // 対応アイコン
                    lcoRaw.WriteLong(IDData.getIconNo());

                    // 使用回数
                    lcoRaw.WriteInt(IDData.GetUseCount());

                    // ソート番号
                    lcoRaw.WriteInt(IDData.getSortNo());

                    // ver 103追加
                    // お気に入り
                    lcoRaw.WriteInt(IDData.GetFavoriteType());

                    // タイトル
                    lcoRaw.WriteString(IDData.getName());

                    lcoRaw.WriteString(IDData.GetIconFileName());

                    // ver 107追加
                    lcoRaw.WriteBool(IDData.isIMEOff());

                    // 作成日
                    lcoRaw.WriteDate(IDData.getDateCreated());

                    // 修正日
                    DateTime[] dtaMods = IDData.getDateMod();
                    // A null modification-date array is written as a count of 0, which ReadData
                    // reads back as "no dates".
                    if (dtaMods != null)
                    {
                        int iModCount = dtaMods.Length;

                        lcoRaw.WriteInt(iModCount);
                        for (int iLoopMod = 0; iLoopMod < iModCount; iLoopMod++)
                        {
                            lcoRaw.WriteDate(dtaMods[iLoopMod]);
                        }
                    }
                    else
                    {
                        lcoRaw.WriteInt(0);
                    }

                    // アイテムデータを記録する
                    foreach (CIDItem IDItem in lstIDItem)
                    {

                        // ＩＤＩｔｅｍデータを記録
                        lcoRaw.WriteLong(IDItem.getID());

                        // タイトルを記録
                        lcoRaw.WriteString(IDItem.getName());

                        // 内部データを記録
                        lcoRaw.WriteDTDataCellList(IDItem.getDataList());

                        // 丸めてあるか
                        lcoRaw.WriteBool(IDItem.isMashroom());

                        // データ型
                        lcoRaw.WriteLong(IDItem.getItemType());

                        // ソート番号
                        lcoRaw.WriteInt(IDItem.getSortNo());

                        // アイコン
                        lcoRaw.WriteLong(IDItem.getIconNo());

                        // テンプレートＩＤベース
                        lcoRaw.WriteLong(IDItem.getTmplDataIDBase());

                        // テンプレートＩＤダイレクト
                        long lIDTmplDirect = 0;
                        CTmplItem TmplItem = IDItem.getTmplItem();
                        if (TmplItem != null)
                        {
                            if (TmplItem.getTmplDataParent() != null)
                            {
                                lIDTmplDirect = TmplItem.getTmplDataParent().getID();
                            }
                        }
                        lcoRaw.WriteLong(lIDTmplDirect);

                        // name入力可？
                        lcoRaw.WriteBool(IDItem.isNoEditName());

                        // 詳細入力可？
                        lcoRaw.WriteBool(IDItem.isNoEditData());

                        // 強制クリップボードコピー
                        lcoRaw.WriteBool(IDItem.isAddClipB());

                        // 種別変更禁止
                        lcoRaw.WriteBool(IDItem.isNoEditItemType());

                        // 削除禁止
                        lcoRaw.WriteBool(IDItem.isNoDel());

                        // ver 102以降
                        // 表示オフ
                        lcoRaw.WriteBool(IDItem.isPassHide());

                        // ver 104以降
                        // 張り付けてよいか
                        lcoRaw.WriteBool(IDItem.isPasteToOtherApp());

                        // 画像事態をアプリデータに含めるか
                        // ver 106以降
                        lcoRaw.WriteBool(IDItem.isPicInclude());

                        // 画像番号
                        lcoRaw.WriteLong(IDItem.getPicNo());

                        lcoRaw.WriteBool(IDItem.isFileInclude());

                        // ファイル番号
                        lcoRaw.WriteLong(IDItem.getFileNo());

                        // ver 103追加
                        lcoRaw.WriteString(IDItem.GetIconFileName());

                        // ver 102対応
                        IDItem.GetSysKeyMgr().WriteData(lcoRaw);

                        // 作成日
                        lcoRaw.WriteDate(IDItem.getDateCreated());

                        // リストにのせておく
                        if (IDItem.getItemType() == CIDItem.ITEM_TYPE_PIC)
                        {
                            if ( (IDItem.getPicNo()!= CPicData.PIC_NO_NONE) &&
                                (IDItem.isPicInclude() == true))
                            {
                                lstIDItemPic.Add(IDItem);
                            }
                        }
                        else if (IDItem.getItemType() == CIDItem.ITEM_TYPE_FILE)
                        {
                            if ((IDItem.getFileNo() != CFileData.FILE_NO_NONE) &&
                                (IDItem.isFileInclude() == true))
                            {
                                lstIDItemFile.Add(IDItem);
                            }
                        }
                    }
                }

                // Favorites go at the end of the body, where ReadData expects them for versions
                // 104 and later.
                this.m_AppDataAll.GetMgrFavorite().WriteDTFavorite(lcoRaw);

                // A.データ書き込みファイルを開く（@.tmpの拡張子ファイル）
                fsW = new FileStream(strFullPath + ".tmp", FileMode.Create, FileAccess.Write);

                // そのファイルを書くための暗号
                MyCryptRUnEnc = new CMyCrypt(this.m_strPass, true);

                // 初期化ベクトルを取得しておく
                byte[] bytIV = MyCryptRUnEnc.GetIV();

                // ＩＤ＆パス部分
                lcoHeadEnc = new CExtByteArrayOutputStream();
                lcoHeadEnc.WriteString(this.m_strID);
                lcoHeadEnc.WriteString(this.m_strPass);
                byte[] bytaHeadRaw = lcoHeadEnc.ToArray();
                byte[] bytaHeadEnc = MyCryptRUnEnc.encrypt(bytaHeadRaw);
                bytaHeadRaw = null;
                // The encrypted block sizes are needed in the header, so both blocks are encrypted
                // before the header is built.
                int iHeadEncBlock1Size = bytaHeadEnc.Length;

                // 本体情報
                byte[] bytaRaw = lcoRaw.ToArray();
                byte[] bytaEnc = MyCryptRUnEnc.encrypt(bytaRaw);
                bytaRaw = null;
                int iEncBlock1Size = bytaEnc.Length;

                // ヘッダー部分
                lcoHeadRaw = new CExtByteArrayOutputStream();

                lcoHeadRaw.WriteInt(WRITE_OS_TYPE);

                // アプリ名
                lcoHeadRaw.WriteString(SAVE_DATA_TITLE);

                // バージョン
                lcoHeadRaw.WriteInt(SAVE_DATA_VER);

                // ＩＤ＆パス部分と本体情報のサイズ
                lcoHeadRaw.WriteInt(iHeadEncBlock1Size);
                lcoHeadRaw.WriteInt(iEncBlock1Size);

                // 画像とファイルのサイズ（後で書き直す）
                lcoHeadRaw.WriteInt(0);
                lcoHeadRaw.WriteInt(0);

                // 作成日付を記録する
                lcoHeadRaw.WriteDate(this.getDateCreated());

                String strTmplFileID = this.m_AppDataAll.GetTmplMgr().GetTmplFileID();
                // 対応テンプレートファイル名検索
                lcoHeadRaw.WriteString(strTmplFileID);

                // 初期化ベクトル
                lcoHeadRaw.WriteBytes(bytIV);

                // ヘッダーのバイト列を取得する
                byte[] bytaHeadEncIv = lcoHeadRaw.ToArray();

                // 書き込み 1バイトから作る - ver 1.52 2009.06.08
                CMyCrypt.WriteIV(fsW, MyCryptW.GetIV());
                MyCryptW.WriteByte(fsW, bytaHeadEncIv);

                if (lcoHeadRaw != null)
                {
                    lcoHeadRaw.Close();
                    lcoHeadRaw = null;
                }
                bytaHeadEncIv = null;

                // ＩＤ＆パス部分を記録する
                MyCryptRUnEnc.WriteInt(fsW, iHeadEncBlock1Size);
                fsW.Write(bytaHeadEnc, 0, bytaHeadEnc.Length);

                if (lcoHeadEnc != null)
                {
                    lcoHeadEnc.Close();
                    lcoHeadEnc = null;
                }
                bytaHeadEnc = null;

                // 本体情報を記録する
                MyCryptRUnEnc.WriteInt(fsW, iEncBlock1Size);
                fsW.Write(bytaEnc, 0, bytaEnc.Length);

                if (lcoRaw != null)
                {
                    lcoRaw.Close();
                    lcoRaw = null;
                }
                bytaEnc = null;

                CPicMgr PicMgr = this.m_AppDataAll.GetPicMgr();

                // 画像数（書いた数を後で書き直す）
                long lPicCountPos = fsW.Position;
                int iPicListCount = 0;
                MyCryptRUnEnc.WriteInt(fsW, iPicListCount);

                // ver 1.53移行
                // 書き換え時の画像を読み込む暗号
                CMyCrypt MyCryptROld = null;
                int iPicOldBytesSize = 0;

                // 本体ファイルがある場合のみ
                if (File.Exists(strFullPath) == true)
                {
                    // ファイルオープンストリームを開く（読み込み用）
                    fsR = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);

                    // 本体情報を取得
                    CDBFileHead DBFileHead = CMyCrypt.GetDBFileHead(fsR);
                    MyCryptROld = new CMyCrypt(strPassOld, DBFileHead.bytIVData);

                    // ヘッダ情報を飛ばす
                    int iHeadSize = MyCryptROld.ReadInt(fsR);
                    fsR.Seek(iHeadSize, SeekOrigin.Current);

                    // 保存データ情報を飛ばす
                    int iNormSize = MyCryptROld.ReadInt(fsR);
                    fsR.Seek(iNormSize, SeekOrigin.Current);

                    // ピクチャ数を取得し、ピクチャ情報と、一緒に書き込まれているバイトを読み、現在使用中のフラグでなければ破棄する
                    int iPicEncListCount = MyCryptROld.ReadInt(fsR);
                    for (int iLoop = 0; iLoop < iPicEncListCount; iLoop++)
                    {
                        // ファイルサイズの取得
                        int iPicEncSize = MyCryptROld.ReadInt(fsR);

                        // ファイル名の取得
                        String strPicEncFileName = MyCryptROld.ReadString(fsR);

                        // ファイルＩＤの取得
                        long lPicEncFileID = MyCryptROld.ReadLong(fsR);

                        // ステータスの取得
                        int iPicEncState = MyCryptROld.ReadInt(fsR);

                        // 添付の有無を取得
                        bool bPicEncIncludeOld = MyCryptROld.ReadBool(fsR);

                        // 参照の画像一覧から該当のＩＤがあるか確認、なければ読み飛ばし
                        bool bHasPic = false;
                        foreach (CIDItem IDItem in lstIDItemPic)
                        {
                            // ファイルが存在していて、かつ前回参照されていたファイルなら、読み飛ばしＯＫ
                            if (IDItem.getPicNo() == lPicEncFileID)
                            {
                                bHasPic = true;
                            }
                        }

                        CPicData PicData = PicMgr.GetPictureData(lPicEncFileID);
                        if (PicData != null && bHasPic == true)
                        {
                            // 拡張ファイルは有効になっていて、ファイルが更新されていないファイルはそのまま書き換える
                            if (PicData.getPicState() == CPicData.PIC_STATE_INCLUDED_EXISTS || PicData.getPicState() == CPicData.PIC_STATE_INCLUDED)
                            {
                                // Each write returns its byte count, and these counts add up to
                                // the picture-section size recorded in the final header.
                                iPicOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, iPicEncSize);
                                iPicOldBytesSize += MyCryptRUnEnc.WriteString(fsW, strPicEncFileName);
                                iPicOldBytesSize += MyCryptRUnEnc.WriteLong(fsW, lPicEncFileID);
                                PicData.setPicState(CPicData.PIC_STATE_INCLUDED_EXISTS);
                                iPicEncState = CPicData.PIC_STATE_INCLUDED_EXISTS;
                                iPicOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, iPicEncState);
                                PicData.setPicInclude(true);
                                iPicOldBytesSize += MyCryptRUnEnc.Writebool(fsW, bPicEncIncludeOld);

                                // ReadByte consumes the same length-prefixed payload that the skip
                                // branches step over with ReadInt plus Seek, so the old reader
                                // stays aligned on every branch.
                                byte[] bytImage = MyCryptROld.ReadByte(fsR);
                                iPicOldBytesSize += MyCryptRUnEnc.WriteByte(fsW, bytImage);
                                iPicListCount++;
                            }
                            else if (PicData.getPicState() == CPicData.PIC_STATE_PLAN_DELETE || PicData.getPicState() == CPicData.PIC_STATE_EXCLUDED)
                            {
                                // 未使用状態な場合は、読み飛ばして、リストからも削除する（バイト中にもいれない！）
                                PicMgr.RemoveAtPic(PicData);

                                // ファイルを読み飛ばす
                                int iPicEncSizeR = MyCryptROld.ReadInt(fsR);
                                fsR.Seek(iPicEncSizeR, SeekOrigin.Current);
                            }
                            else
                            {
                                // ファイルを読み飛ばす
                                int iPicEncSizeR = MyCryptROld.ReadInt(fsR);
                                fsR.Seek(iPicEncSizeR, SeekOrigin.Current);
                            }
                        }
                        else
                        {
                            // ファイルを読み飛ばす
                            int iPicEncSizeR = MyCryptROld.ReadInt(fsR);
                            fsR.Seek(iPicEncSizeR, SeekOrigin.Current);
                        }
                    }
                }

                // リストの画像の更新（未使用分の削除と新規追加分の記録）
                foreach (CPicData PicData in PicMgr.GetPicDataList())
                {
                    // 本体ファイル参照済みのデータの更新
                    if (PicData.getPicState() == CPicData.PIC_STATE_PLAN_DELETE || PicData.getPicState() == CPicData.PIC_STATE_EXCLUDED)
                    {
                        // 未使用状態な場合は、書き込みせずに、リストからも削除する
                        PicMgr.RemoveAtPic(PicData);
                    }
                    else if (PicData.getPicState() == CPicData.PIC_STATE_PLAN_INCLUDE)
                    {
                        // 新規に追加されて、リストには有るけど、ファイルの書き込みがない場合
                        String strFilePath = PicData.GetFileName();
                        if (File.Exists(strFilePath) == true)
                        {
                            // ファイル情報を取得する
                            FileInfo FileInfoTmp = new FileInfo(strFilePath);
                            int iPicSize = (int)FileInfoTmp.Length;

                            PicData.setPicFileSize(iPicSize);

                            // サイズの書き込み
                            iPicOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, iPicSize);

                            // パスではなく実体のファイル名を記録する
                            String strFileName = Path.GetFileName(strFilePath);

                            // 名称を記録するメソッドから、バイトだけを記録できる様に変更した。
                            iPicOldBytesSize += MyCryptRUnEnc.WriteString(fsW, strFileName);
                            PicData.SetFileName(strFileName);

                            // ファイルＩＤ
                            iPicOldBytesSize += MyCryptRUnEnc.WriteLong(fsW, PicData.getID());

                            // ステータス
                            PicData.setPicState(CPicData.PIC_STATE_INCLUDED);
                            iPicOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, PicData.getPicState());

                            // 添付の有無を記録
                            PicData.setPicInclude(true);
                            iPicOldBytesSize += MyCryptRUnEnc.Writebool(fsW, PicData.isPicInclude());

                            // イメージの記録
                            byte[] bytPic = new byte[iPicSize];
                            FileStream fsTmpPic = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                            fsTmpPic.Read(bytPic, 0, iPicSize);
                            iPicOldBytesSize += MyCryptRUnEnc.WriteByte(fsW, bytPic);
                            iPicListCount++;

                            fsTmpPic.Close();
                        }
                        else
                        {
                            // ファイルデータがリストにない場合は、設定を元に戻して、アイテムの添付を解除する
                            PicData.setPicState(CPicData.PIC_STATE_INCLUDED_ERROR);
                            PicData.setPicInclude(false);
                        }
                    }
                }

                // 書いた画像数に書き直す
                fsW.Seek(lPicCountPos, SeekOrigin.Begin);
                MyCryptRUnEnc.WriteInt(fsW, iPicListCount);
                fsW.Seek(0, SeekOrigin.End);

                CFileMgr FileMgr = this.m_AppDataAll.GetFileMgr();

                // ファイル数（書いた数を後で書き直す）
                long lFileCountPos = fsW.Position;
                int iFileListCount = 0;
                MyCryptRUnEnc.WriteInt(fsW, iFileListCount);

                int iFileOldBytesSize = 0;

                // Continues on the same old reader, positioned where the picture loop stopped;
                // this is why the picture section must be fully consumed first.
                if (File.Exists(strFullPath) == true)
                {
                    // ファイル数を取得し、ファイル情報と、一緒に書き込まれているバイトを読み、現在使用中のフラグでなければ破棄する
                    int iFileEncListCount = MyCryptROld.ReadInt(fsR);
                    for (int iLoop = 0; iLoop < iFileEncListCount; iLoop++)
                    {
                        // ファイルサイズの取得
                        int iFileEncSize = MyCryptROld.ReadInt(fsR);

                        // ファイル名の取得
                        String strFileEncFileName = MyCryptROld.ReadString(fsR);

                        // ファイルＩＤの取得
                        long lFileEncFileID = MyCryptROld.ReadLong(fsR);

                        // ステータスの取得
                        int iFileEncState = MyCryptROld.ReadInt(fsR);

                        // 添付の有無を取得
                        bool bFileEncIncludeOld = MyCryptROld.ReadBool(fsR);

                        // 参照のファイル一覧から該当のＩＤがあるか確認、なければ読み飛ばし
                        bool bHasFile = false;
                        // Same rule as for pictures: an old file payload survives only if an
                        // included item still points at its ID.
                        foreach (CIDItem IDItem in lstIDItemFile)
                        {
                            // ファイルが存在していて、かつ前回参照されていたファイルなら、読み飛ばしＯＫ
                            if (IDItem.getFileNo() == lFileEncFileID)
                            {
                                bHasFile = true;
                            }
                        }


                        CFileData FileData = FileMgr.GetFileData(lFileEncFileID);
                        if (FileData != null && bHasFile == true)
                        {
                            // 拡張ファイルは有効になっていて、ファイルが更新されていないファイルはそのまま書き換える
                            if (FileData.getFileState() == CFileData.FILE_STATE_INCLUDED_EXISTS || FileData.getFileState() == CFileData.FILE_STATE_INCLUDED)
                            {
                                iFileOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, iFileEncSize);
                                iFileOldBytesSize += MyCryptRUnEnc.WriteString(fsW, strFileEncFileName);
                                iFileOldBytesSize += MyCryptRUnEnc.WriteLong(fsW, lFileEncFileID);
                                FileData.setFileState(CFileData.FILE_STATE_INCLUDED_EXISTS);
                                iFileEncState = FileData.getFileState();
                                iFileOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, iFileEncState);
                                iFileOldBytesSize += MyCryptRUnEnc.Writebool(fsW, bFileEncIncludeOld);

                                byte[] bytFileLocal = MyCryptROld.ReadByte(fsR);
                                iFileOldBytesSize += MyCryptRUnEnc.WriteByte(fsW, bytFileLocal);
                                iFileListCount++;
                            }
                            else if (FileData.getFileState() == CFileData.FILE_STATE_PLAN_DELETE || FileData.getFileState() == CFileData.FILE_STATE_EXCLUDED)
                            {
                                // 未使用状態な場合は、読み飛ばして、リストからも削除する（バイト中にもいれない！）
                                FileMgr.RemoveAtFile(FileData);

                                // ファイルを読み飛ばす
                                int iFileEncSizeR = MyCryptROld.ReadInt(fsR);
                                fsR.Seek(iFileEncSizeR, SeekOrigin.Current);
                            }
                            else
                            {
                                // ファイルを読み飛ばす
                                int iFileEncSizeR = MyCryptROld.ReadInt(fsR);
                                fsR.Seek(iFileEncSizeR, SeekOrigin.Current);
                            }
                        }
                        else
                        {
                            // ファイルを読み飛ばす
                            int iFileEncSizeR = MyCryptROld.ReadInt(fsR);
                            fsR.Seek(iFileEncSizeR, SeekOrigin.Current);
                        }
                    }
                }

                // リストのファイルの更新（未使用分の削除と新規追加分の記録）
                foreach (CFileData FileData in FileMgr.GetFileDataList())
                {
                    // 本体ファイル参照済みのデータの更新
                    if (FileData.getFileState() == CFileData.FILE_STATE_PLAN_DELETE || FileData.getFileState() == CFileData.FILE_STATE_EXCLUDED)
                    {
                        // 未使用状態な場合は、書き込みせずに、リストからも削除する
                        FileMgr.RemoveAtFile(FileData);
                    }
                    else if (FileData.getFileState() == CFileData.FILE_STATE_PLAN_INCLUDE)
                    {
                        // 新規に追加されて、リストには有るけど、ファイルの書き込みがない場合
                        String strFilePath = FileData.GetFileName();
                        if (File.Exists(strFilePath) == true)
                        {
                            // ファイル情報を取得する
                            FileInfo FileInfoTmp = new FileInfo(strFilePath);
                            int iFileSize = (int)FileInfoTmp.Length;

                            FileData.setFileSize(iFileSize);

                            // サイズの書き込み
                            iFileOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, iFileSize);

                            // 名称を記録するメソッドから、バイトだけを記録できる様に変更した。
                            iFileOldBytesSize += MyCryptRUnEnc.WriteString(fsW, Path.GetFileName(strFilePath));
                            FileData.SetFileName(Path.GetFileName(strFilePath));

                            // ファイルＩＤ
                            iFileOldBytesSize += MyCryptRUnEnc.WriteLong(fsW, FileData.getID());

                            // ステータス
                            FileData.setFileState(CFileData.FILE_STATE_INCLUDED);
                            iFileOldBytesSize += MyCryptRUnEnc.WriteInt(fsW, FileData.getFileState());

                            // 添付の有無を記録
                            FileData.setFileInclude(true);
                            iFileOldBytesSize += MyCryptRUnEnc.Writebool(fsW, FileData.isFileInclude());

                            // ファイル本体の記録
                            byte[] bytFile = new byte[iFileSize];
                            FileStream fsTmpFile = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                            fsTmpFile.Read(bytFile, 0, iFileSize);
                            iFileOldBytesSize += MyCryptRUnEnc.WriteByte(fsW, bytFile);
                            iFileListCount++;

                            fsTmpFile.Close();
                        }
                        else
                        {
                            // ファイルデータがリストにない場合は、設定を元に戻して、アイテムの添付を解除する
                            FileData.setFileState(CFileData.FILE_STATE_INCLUDED_ERROR);
                            FileData.setFileInclude(false);
                        }
                    }
                }

                // The reader on the original file must be closed before that file is deleted
                // below.
                if (fsR != null)
                {
                    fsR.Close();
                    fsR = null;
                }

                // 書いたファイル数に書き直す
                fsW.Seek(lFileCountPos, SeekOrigin.Begin);
                MyCryptRUnEnc.WriteInt(fsW, iFileListCount);
                fsW.Seek(0, SeekOrigin.End);

                // ヘッダーの作り直し
                lcoHeadRaw = new CExtByteArrayOutputStream();

                lcoHeadRaw.WriteInt(WRITE_OS_TYPE);

                // アプリ名
                lcoHeadRaw.WriteString(SAVE_DATA_TITLE);

                // バージョン
                lcoHeadRaw.WriteInt(SAVE_DATA_VER);

                lcoHeadRaw.WriteInt(iHeadEncBlock1Size);
                lcoHeadRaw.WriteInt(iEncBlock1Size);

                lcoHeadRaw.WriteInt(iPicOldBytesSize);
                lcoHeadRaw.WriteInt(iFileOldBytesSize);

                // 作成日付を記録する
                lcoHeadRaw.WriteDate(this.getDateCreated());

                // 対応テンプレートファイル名検索
                strTmplFileID = this.m_AppDataAll.GetTmplMgr().GetTmplFileID();
                lcoHeadRaw.WriteString(strTmplFileID);

                lcoHeadRaw.WriteBytes(bytIV);

                // ヘッダーのバイト列を取得する
                byte[] bytaIV = lcoHeadRaw.ToArray();

                if (lcoHeadRaw != null)
                {
                    lcoHeadRaw.Close();
                    lcoHeadRaw = null;
                }
                // Seeks to fixed offset 20 and writes the rebuilt encrypted header over the first
                // copy.
                fsW.Seek(20, SeekOrigin.Begin);
                MyCryptW.WriteByte(fsW, bytaIV);

                bytaIV = null;

                // 完了したら、暗号をnullに戻して削除する
                MyCryptW = null;

                // 作業用のストリームを開放
                if (fsW != null)
                {
                    fsW.Close();
                    fsW = null;
                }

                // データファイルの削除
                File.Delete(strFullPath);

                // データファイルの置き換え
                File.Move(strFullPath + ".tmp", strFullPath);

                // The finally block still runs after this return; File.Delete on the now-missing
                // .tmp path does not throw.
                return;
            }
            catch (FileNotFoundException exa)
            {
                CFuncGen.d("WriteData", "FileNotFoundException-" + exa.ToString() + ":" + strFullPath);

                MyCryptW = null;
                MyCryptRUnEnc = null;

                try
                {
                    if (fsW != null)
                    {
                        fsW.Close();
                        fsW = null;
                    }
                    if (lcoRaw != null)
                    {
                        lcoRaw.Close();
                        lcoRaw = null;
                    }
                    if (lcoHeadEnc != null)
                    {
                        lcoHeadEnc.Close();
                        lcoHeadEnc = null;
                    }
                    if (lcoHeadRaw != null)
                    {
                        lcoHeadRaw.Close();
                        lcoHeadRaw = null;
                    }

                    File.Delete(strFullPath + ".tmp");
                }
                catch (IOException exb)
                {
                    // 出力の最後の方でエラーだと、ファイルが消せない???
                    CFuncGen.d("WriteData2", exb.ToString());

                    throw exb;
                }

                throw exa;
            }
            catch (Exception exa)
            {
                CFuncGen.d("WriteData", "Exception-" + exa.ToString() + ":" + strFullPath);

                MyCryptW = null;
                MyCryptRUnEnc = null;

                try
                {
                    if (fsW != null)
                    {
                        fsW.Close();
                        fsW = null;
                    }
                    if (lcoRaw != null)
                    {
                        lcoRaw.Close();
                        lcoRaw = null;
                    }
                    if (lcoHeadEnc != null)
                    {
                        lcoHeadEnc.Close();
                        lcoHeadEnc = null;
                    }
                    if (lcoHeadRaw != null)
                    {
                        lcoHeadRaw.Close();
                        lcoHeadRaw = null;
                    }

                    File.Delete(strFullPath + ".tmp");
                }
                catch (IOException exb)
                {
                    // 出力の最後の方でエラーだと、ファイルが消せない???
                    CFuncGen.d("WriteData2", exb.ToString());

                    throw exb;
                }

                throw exa;
            }
            finally
            {

                MyCryptW = null;
                MyCryptRUnEnc = null;

                try
                {
                    if (fsW != null)
                    {
                        fsW.Close();
                        fsW = null;
                    }
                    if (fsR != null)
                    {
                        fsR.Close();
                        fsR = null;
                    }
                    if (lcoRaw != null)
                    {
                        lcoRaw.Close();
                        lcoRaw = null;
                    }
                    if (lcoHeadEnc != null)
                    {
                        lcoHeadEnc.Close();
                        lcoHeadEnc = null;
                    }
                    if (lcoHeadRaw != null)
                    {
                        lcoHeadRaw.Close();
                        lcoHeadRaw = null;
                    }

                    File.Delete(strFullPath + ".tmp");
                }
                catch (IOException exa)
                {
                    // 出力の最後の方でエラーだと、ファイルが消せない???
                    CFuncGen.d("WriteData", exa.ToString());

                    throw exa;
                }
            }
        }
    }
}

/*
 * Loads, builds and saves one template file for the application. It keeps a list of item-type
 * descriptors and two CTmplDataCore instances opened on the same directory and file name.
 * m_TmplItemMgr holds a system folder plus one entry per built-in type, and m_TmplDataMgr holds
 * the system templates built from those entries. The constructor must call TmplInsert first, then
 * AddTmplItemMgrData, then AddTmplDataMgr. Each step looks up what the one before it created, and
 * the file's two data blocks are read from one stream in the same order WriteTmplMgr writes them.
 * Static helpers scan a directory for .toi files whose header can be read, to pick a free name,
 * find a file by ID, or list the usable files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using IDListMgr.Properties;

namespace IDListMgr.ClsGen
{
    /// <summary>
    /// One instance owns the state of a single template file. Besides the type list and the two
    /// cores, it keeps the directory, the file name without its directory, and a file ID that is
    /// written into the file header. The static members never touch instance state, so they can be
    /// used to inspect other template files without building a manager.
    /// </summary>
    public class CTmplMgr
    {
        /// <summary>
        /// Base of generated file names. GetTmplDefFileName appends a three-digit number and the
        /// extension, so number 1 gives "tmpldata001.toi".
        /// </summary>
        public const string TMPL_FILE_NAME = "tmpldata";
        /// <summary>
        /// Extension used both for generated names and for the "*.toi" pattern in every directory
        /// scan here, so a file with another extension is never seen as a template.
        /// </summary>
        public const string TMPL_FILE_EXT = "toi";
        /// <summary>
        /// Default value of m_strTmplFileID, and the value GetTmplFileIDFromDBFile returns when the
        /// database file does not exist. WriteTmplMgr replaces the ID only when it is null or
        /// empty, so a manager still holding this default writes it to the file unchanged.
        /// </summary>
        public const string TMPL_FILE_ID_DEF = "00000000";    // テンプレートファイルなし

        /// <summary>
        /// Descriptors for the item types a template may use, filled by TmplInsert. Every lookup is
        /// a linear scan that returns the first match. The capacity of 100 only preallocates space
        /// and sets no limit. GetTmplItemTypeInsertList hands out this list itself, so a caller's
        /// changes to it change this manager.
        /// </summary>
        private List<CTmplItemTypeInsert> m_lstTmplItemTypeInsert = null;
        /// <summary>
        /// Holds the template data. AddTmplDataMgr seeds it with the system folder and eight system
        /// templates before the file is read into it, and WriteTmplMgr writes it second, after the
        /// item core.
        /// </summary>
        private CTmplDataCore m_TmplDataMgr = null;
        /// <summary>
        /// Holds the system folder and one entry per built-in item type. It is read from the file
        /// first and written first, and AddTmplDataMgr takes its items from here through
        /// GetTmplItem, so this core must be filled before that method runs.
        /// </summary>
        private CTmplDataCore m_TmplItemMgr = null;

        /// <summary>
        /// Directory part of the file location. GetTmplDataFullPath joins it to m_strTmplFileName
        /// with "/". setTmplFileDir keeps it in step with both cores.
        /// </summary>
        private string m_strTmplDataDir = null;
        /// <summary>
        /// File name alone, without the directory. SaveTmpl treats an empty string as "no file yet"
        /// and picks a new numbered name before writing.
        /// </summary>
        private string m_strTmplFileName = null;
        /// <summary>
        /// Written into the file header so other code can match a database file to its template
        /// through GetTmplFileByTmplFileID. It is protected, so subclasses can read and set it
        /// directly.
        /// </summary>
        protected string m_strTmplFileID = TMPL_FILE_ID_DEF;

        // コンストラクタ
        public CTmplMgr(string strTmplFileDir, string strTmplFileName)
        {
            // A new, empty list is made on every construction. TmplInsert below fills it, and
            // nothing clears it later.
            m_lstTmplItemTypeInsert = new List<CTmplItemTypeInsert>(100);
            m_strTmplDataDir = strTmplFileDir;
            m_strTmplFileName = strTmplFileName;

            // Both cores get the same directory and file name, because both blocks live in one
            // file and are read from one header stream.
            m_TmplItemMgr = new CTmplDataCore(strTmplFileDir, strTmplFileName);
            m_TmplDataMgr = new CTmplDataCore(strTmplFileDir, strTmplFileName);

            // テンプレート名、テンプレートIDを取り出すために最初の共通部分を取り出す
            CTmplFileHead tmplFileHead = CTmplDataCore.GetTmplFileHead(m_TmplItemMgr.GetPathTmplFull());
            // A null header means no readable template file exists at the cores' path, so only the
            // built-in defaults are created. Otherwise the defaults are combined with what the
            // file holds.
            if (tmplFileHead != null)
            {       // データあるとき
                // Runs before anything else because AddTmplItemMgrData looks up each descriptor by
                // type and reads its icon number at once. A missing descriptor there would throw a
                // NullReferenceException.
                TmplInsert();       // テンプレートモジュールで管理する項目を初期挿入
                // The item block is written first by WriteTmplMgr, so it must be read first from
                // the stream the header left open.
                m_TmplItemMgr.ReadData(tmplFileHead.bis, tmplFileHead);
                // Built-in entries are added with AddTmplDataFromFile only once the file's own
                // item data is in the core.
                AddTmplItemMgrData();   // テンプレート内フォルダを追加。ReadData(bis, tmplFileHead)の後に実行すること。

                // AddTmplDataMgr fetches its items from m_TmplItemMgr by ID, so it must follow
                // AddTmplItemMgrData. Its defaults are in place before the stored template data is
                // read.
                AddTmplDataMgr();   // ファイル読込前に初期データを生成
                // This reads the second block from the same stream, continuing after the item data
                // read above.
                m_TmplDataMgr.ReadData(tmplFileHead.bis, tmplFileHead);     // Tmpl読み込み

                if (tmplFileHead != null)
                {
                    // The header's stream is closed only after both ReadData calls, since both
                    // consume it. Setting the local to null keeps it from being used again.
                    tmplFileHead.close();
                    tmplFileHead = null;
                }
            }
            else
            {   // データなし。初期データのみ作成する
                // In the no-file path, the same three builders run in the same order, so the type
                // list, item entries and system templates match those of a loaded file.
                // m_strTmplFileID keeps its default value.
                TmplInsert();       // テンプレートモジュールで管理する項目を初期挿入
                AddTmplItemMgrData();   // テンプレート内フォルダを追加。ReadData(bis, tmplFileHead)の後に実行すること。
                AddTmplDataMgr();   // ファイル読込前に初期データを生成
                // Debug log recording that no header stream could be obtained for the template
                // path.
                CFuncGen.d("GetBInputStream-Error", "GetBInputStream=null");
            }
        }
        public string getTmplDataDir()
        {
            return m_strTmplDataDir;
        }

        // 既存のテンプレートに被らないファイルを決める。
        public static string GetTmplDefFileName()
        {
            int iNo = 1;
            // Only files ending in .toi are considered, so other files in the directory never
            // affect the chosen number.
            String[] strFileList = Directory.GetFiles(CFuncGen.GetRegDataString("TmplDir", ""), "*."+ TMPL_FILE_EXT);
            // Sorting is needed because the counter only moves forward on an exact match with the
            // current candidate. Unsorted, a list of 002 then 001 would match 001 only, and the
            // method would return the taken name "tmpldata002.toi".
            Array.Sort(strFileList);    // 番号の順に見る
            foreach (String strFile in strFileList)
            {
                CTmplFileHead tmplFileHead = CTmplDataCore.GetTmplFileHead(strFile);
                if (tmplFileHead != null)
                {   // データあるとき
                    tmplFileHead.close();
                    // Worked example: with tmpldata001.toi, tmpldata002.toi and tmpldata004.toi,
                    // iNo becomes 2, then 3, and 004 does not match 3. The result is
                    // "tmpldata003.toi", so the first gap in the sequence is filled.
                    if (String.Compare(Path.GetFileName(strFile), TMPL_FILE_NAME + String.Format("{0:D3}", iNo) + "." + TMPL_FILE_EXT) == 0)
                    {   // 同じファイルがあったら次の番号
                        iNo++;
                    }
                }
            }
            // "D3" pads to three digits. Numbers above 999 just grow longer, giving for example
            // "tmpldata1000.toi".
            return TMPL_FILE_NAME + String.Format("{0:D3}", iNo) + "." + TMPL_FILE_EXT;
        }

        public string GetTmplFileName()
        {
            return m_strTmplFileName;
        }

        /// <summary>
        /// Only this object's copy changes. The cores keep the name given to the constructor, while
        /// GetTmplDataFullPath and SaveTmpl use this value.
        /// </summary>
        public void SetTmplFileName(string strTmplFileName)
        {
            m_strTmplFileName = strTmplFileName;
        }

        /// <summary>
        /// The new directory goes to both cores as well, so their own path lookups agree with
        /// GetTmplDataFullPath.
        /// </summary>
        public void setTmplFileDir(string strDir)
        {
            m_strTmplDataDir = strDir;
            m_TmplDataMgr.setTmplFileDir(strDir);
            m_TmplItemMgr.setTmplFileDir(strDir);
        }

        public string GetTmplDataFullPath()
        {
            // Joined with "/", so "C:\Tmpl" and "tmpldata001.toi" give "C:\Tmpl/tmpldata001.toi".
            // Windows file APIs accept that mixed separator.
            return m_strTmplDataDir + "/" + m_strTmplFileName;
        }

        public CTmplDataCore getTmplDataMgr()
        {
            return m_TmplDataMgr;
        }

        public void setTmplDataMgr(CTmplDataCore TmplDataMgr)
        {
            // The replacement core is the one WriteTmplMgr writes second. Its contents are used as
            // given, and AddTmplDataMgr is not run on it again.
            this.m_TmplDataMgr = TmplDataMgr;
        }

        public CTmplDataCore getTmplItemMgr()
        {
            return m_TmplItemMgr;
        }

        public void setTmplItemMgr(CTmplDataCore TmplItemMgr)
        {
            // The replacement core is written first by WriteTmplMgr. AddTmplDataMgr reads items
            // only from whichever core is set when it runs, which is during construction.
            this.m_TmplItemMgr = TmplItemMgr;
        }

        public string GetTmplFileID()
        {
            return m_strTmplFileID;
        }

        public void SetTmplFileID(string strTmplFileID)
        {
            // The value is written as it is on the next WriteTmplMgr. Setting it to null or empty
            // makes that write replace it with a new tick-based ID.
            this.m_strTmplFileID = strTmplFileID;
        }

        /// <summary>
        /// There are three outcomes. A missing file gives TMPL_FILE_ID_DEF. A readable database
        /// header gives its stored template ID. An existing file whose header
        /// CMyCrypt.GetDBFileHead cannot parse, so that it returns null, gives "".
        /// </summary>
        public static string GetTmplFileIDFromDBFile(string strDBFullPath)
        {
            if (File.Exists(strDBFullPath))
            {
                // The file is opened read-only. It is closed right after the header is parsed and
                // before the result is examined, so the file stays open only while the header is
                // read.
                FileStream fi = new FileStream(strDBFullPath, FileMode.Open, FileAccess.Read);
                CDBFileHead dbfilehead = CMyCrypt.GetDBFileHead(fi);
                fi.Close();
                if (dbfilehead != null)
                {
                    return dbfilehead.strTmplFileID;
                }
            }
            else
            {   // データベースファイルがみつからないとき
                return TMPL_FILE_ID_DEF;
            }
            return "";
        }

        // PCから使用できるテンプレートを取得
        public static string GetTmplFileByTmplFileID(string strTmplFileDir, string strTmplFileID)
        {
            String[] tmplPathArray = Directory.GetFiles(strTmplFileDir, "*." + TMPL_FILE_EXT);
            foreach (String strTmplPath in tmplPathArray)
            {
                CTmplFileHead tmplFileHead = CTmplDataCore.GetTmplFileHead(strTmplPath);
                if (tmplFileHead != null)
                {
                    // The header stream is closed first. The ID is then taken from the header
                    // object, so no file handle stays open when the method returns.
                    tmplFileHead.close();
                    // String.Compare here is case-sensitive and culture-based. IDs produced by
                    // WriteTmplMgr are tick counts written as digits.
                    if (String.Compare(tmplFileHead.strTmplFileID, strTmplFileID) == 0)
                    {
                        return strTmplPath;
                    }
                }
            }
            return "";
        }

        // PCから使用できるテンプレートのリストを返す
        public static List<string> GetTmplFilePathList(string strTmplFileDir)
        {
            List<string> ls = new List<string>(5);
            String[] tmplPathArray = Directory.GetFiles(strTmplFileDir, "*." + TMPL_FILE_EXT);
            foreach (String strTmplPath in tmplPathArray)
            {
                CTmplFileHead tmplFileHead = CTmplDataCore.GetTmplFileHead(strTmplPath);
                if (tmplFileHead != null)
                {
                    tmplFileHead.close();
                    ls.Add(strTmplPath);
                }
            }
            return ls;
        }

        // セーブ
        public void SaveTmpl()
        {
            String strFileName = GetTmplFileName();
            if (strFileName.Length < 1)
            {   // テンプレートファイルが無いとき、次に空いているテンプレートファイルを選択
                // The name is picked by scanning the "TmplDir" directory, while the file is then
                // written under m_strTmplDataDir. The chosen number is only free in the first of
                // these.
                strFileName = GetTmplDefFileName();
                SetTmplFileName(strFileName);
            }
            if (!WriteTmplMgr(GetTmplDataFullPath()))     // ファイル更新
            {
                MessageBox.Show("テンプレートを保存できませんでした。", Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // テンプレートファイル書き込み
        /// <param name="strFullPath">フルパスでの指定</param>
        public bool WriteTmplMgr(string strFullPath)
        {
            bool flgRet = false;
            FileStream fosData = null;
            // A single CMyCrypt instance is used for the IV and for every value written after it,
            // so the whole file is written with the state of one object.
            CMyCrypt MyCrypt = new CMyCrypt(CMyCrypt.PASS_GENERAL, true);

            try
            {
                // FileMode.Create truncates an existing file on open, so anything written before a
                // failure stays in the file in place of the old contents.
                fosData = new FileStream(strFullPath, FileMode.Create, FileAccess.Write);
                // The IV comes first, unencrypted by this class, so it can be read before any of
                // the values that follow.
                CMyCrypt.WriteIV(fosData, MyCrypt.GetIV());
                MyCrypt.WriteString(fosData, CTmplDataCore.SAVE_DATA_TMPL_TITLE);      // テンプレートモジュールを特定するID

                MyCrypt.WriteInt(fosData, CTmplDataCore.SAVE_DATA_TMPL_VER);    // テンプレートモジュールのバージョン
                                                                        // TmplFileID作成
                if (m_strTmplFileID == null || (m_strTmplFileID != null && m_strTmplFileID.Length < 1))
                {
                    // The new ID is a tick count: the number of 100-nanosecond intervals since
                    // year 1, written as a decimal string. It is stored in the field before the
                    // write finishes, so it stays set even if the write then fails.
                    m_strTmplFileID = DateTime.Now.Ticks.ToString();
                }
                MyCrypt.WriteString(fosData, m_strTmplFileID);          // テンプレートファイルを識別する日付時刻

                // This short-circuits: if the item core fails, the data core is not written and
                // the file holds only the header and part of the item block.
                if (m_TmplItemMgr.WriteTmplData(fosData, MyCrypt))
                {         // 内部アイテム
                    if (m_TmplDataMgr.WriteTmplData(fosData, MyCrypt))
                    {     // テンプレートデータ
                        flgRet = true;
                    }
                    else
                    {
                        flgRet = false;
                    }
                }
                else
                {
                    flgRet = false;
                }

            }
            catch (System.Exception)
            {
                flgRet = false;
            }
            finally
            {
                if (fosData != null)
                {
                    try
                    {
                        fosData.Close();
                        fosData = null;
                    }
                    catch (IOException e)
                    {
                        // Only IOException from Close reaches here. It goes back to the caller
                        // instead of being turned into a false return.
                        throw e;
                    }
                }
            }
            MyCrypt = null;
            return flgRet;
        }

        // 使用できるIDを取得する
        public Int64 GetEmptyID()
        {
            Int64 lID = DateTime.Now.Ticks;

            // Each retry sleeps about 1 ms and then reads the clock again, so the next candidate
            // is a later tick value. After 2,000,000,000 tries the last candidate is returned
            // whether or not it is free.
            for (int j = 0; j < 2000000000; j++)
            {       // ２０億回ループして無限ループ防止
                // This calls the Int64 overload, which compares against getID. If a descriptor
                // already has the current tick value as its ID, the loop goes around again.
                if (GetTmplItemTypeInsert(lID) == null)
                {
                    break;
                }
                lID = DateTime.Now.Ticks;
                Thread.Sleep(1);
            }
            return lID;
        }

        public void RemoveTmplItemTypeIns(CTmplItemTypeInsert TmplItemTypeInsert)
        {
            // List.Remove drops only the first entry it finds equal and does nothing if there is
            // none. A descriptor added twice still has one entry left after a single call.
            m_lstTmplItemTypeInsert.Remove(TmplItemTypeInsert);
        }

        public void AddTmplItemTypeInsert(CTmplItemTypeInsert TmplItemTypeInsert)
        {
            // There is no check for duplicate IDs or names. Because every lookup returns the first
            // match, a later descriptor with a repeated ID is shadowed by the earlier one.
            m_lstTmplItemTypeInsert.Add(TmplItemTypeInsert);
        }

        /// <summary>
        /// The name must match exactly, compared case-sensitively with ==. The first match in list
        /// order wins, and null means no descriptor has that name.
        /// </summary>
        public CTmplItemTypeInsert GetTmplItemTypeInsert(string strTmplType)
        {
            foreach (CTmplItemTypeInsert TmplItemTypeInsert in m_lstTmplItemTypeInsert)
            {
                if (TmplItemTypeInsert.getName() == strTmplType)
                {
                    return TmplItemTypeInsert;
                }
            }
            return null;
        }

        public CTmplItemTypeInsert GetTmplItemTypeInsertByIndex(int iIndex)
        {
            // There is no range check, so an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException from the list.
            return m_lstTmplItemTypeInsert[iIndex];
        }

        /// <summary>
        /// Returns the first descriptor whose getID equals lID, or null. AddTmplItemMgrData needs a
        /// non-null result for every type it builds.
        /// </summary>
        public CTmplItemTypeInsert GetTmplItemTypeInsert(Int64 lID)
        {
            foreach (CTmplItemTypeInsert TmplItemTypeInsert in m_lstTmplItemTypeInsert)
            {
                if (TmplItemTypeInsert.getID() == lID)
                {
                    return TmplItemTypeInsert;
                }
            }
            return null;
        }

        /// <summary>
        /// This compares the argument with each descriptor's getID and collects all matches. The
        /// result has more than one element only when the same ID was added more than once, for
        /// example after TmplInsert ran twice. It is never null.
        /// </summary>
        public List<CTmplItemTypeInsert> GetTmplItemTypeInsertList(Int64 lTmplItemTypeInsType)
        {
            List<CTmplItemTypeInsert> lstReturn = new List<CTmplItemTypeInsert>(20);

            foreach (CTmplItemTypeInsert TmplItemTypeInsert in m_lstTmplItemTypeInsert)
            {
                if (TmplItemTypeInsert.getID() == lTmplItemTypeInsType)
                {
                    lstReturn.Add(TmplItemTypeInsert);
                }
            }
            return lstReturn;
        }

        public List<CTmplItemTypeInsert> GetTmplItemTypeInsertList()
        {
            // The field itself is returned, not a copy, so adding, removing or reordering through
            // this reference changes what every lookup here sees.
            return m_lstTmplItemTypeInsert;
        }

        /// <summary>
        /// Names come back in registration order, not in the setSortNo order. With the list
        /// TmplInsert builds, "Text" comes first even though its sort number is 10 and ID's is 1.
        /// </summary>
        public List<string> GetTmplItemTypeInsertStrList()
        {
            List<string> lstReturn = new List<string>(20);
            foreach (CTmplItemTypeInsert TmplItemTypeInsert in GetTmplItemTypeInsertList())
            {
                lstReturn.Add(TmplItemTypeInsert.getName());
            }
            return lstReturn;
        }

        /// <summary>
        /// Returns the position of the first descriptor with this ID, or Count when none has it.
        /// With 20 descriptors, a missing ID gives 20, which GetTmplItemTypeInsertByIndex would
        /// reject, so callers must check against Count instead of -1.
        /// </summary>
        public int GetTmplItemTypeInsertIndex(Int64 lID)
        {
            int i = 0;

            foreach (CTmplItemTypeInsert TmplItemTypeInsert in m_lstTmplItemTypeInsert)
            {
                if (TmplItemTypeInsert.getID() == lID)
                {
                    return i;
                }
                i++;
            }
            return i;
        }

        // テンプレ内容を追加する
        private void AddTmplDataMgr()
        {
            CTmplData TmplDataSysFolder;
            CTmplData TmplDataSys;
            CTmplItem ifi;
            TmplDataSysFolder = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSysFolder);
            // TMPL_CAT_SYSTEM_ID is the same ID AddTmplItemMgrData gives its own system folder,
            // and isSystemTmplDataSet accepts it.
            TmplDataSysFolder.setID(CTmplData.TMPL_CAT_SYSTEM_ID);         // ルートフォルダ
            TmplDataSysFolder.setFolder(true);
            TmplDataSysFolder.setDateCreated(DateTime.Now);
            TmplDataSysFolder.setName(Resources.item_name_System);

            // 共通内部データオブジェクトをセット
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            // Template 1 holds two items, the system ID and the system password entries.
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_1);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_1);
            TmplDataSys.setDateCreated(DateTime.Now);
            // The category is the root folder's ID, which links the template to the system folder.
            // setParent above already points at the same object.
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);       // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            // ログインID（アカウント)メールアドレス　サイトURL　パスワード
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_2);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_2);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 2 holds six items: site URL, ID, password, mail, creation date-time and the
            // 15-line multiline entry.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL);        // サイトURL
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);       // 備考
            TmplDataSys.AddItemUpdateNone(ifi);

            // 銀行ログイン　仮想通貨（bitcoin など)　ホームページURL パスワード　会社
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_3);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_3);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 3 holds seven items. It replaces template 2's site URL with the Firefox and
            // Edge URL entries and keeps the rest.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL_FIREFOX);        // URL FireFox
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL_EDGE);        // URL Edge
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);       // 備考
            TmplDataSys.AddItemUpdateNone(ifi);

            // 結婚記念日-男   女
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_4);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_4);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 4 holds ten items. The password entry is fetched and added three times, so
            // three slots come from the same system password definition.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_TEXT);        // テキスト
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL_FIREFOX);        // URL FireFox
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL_EDGE);        // URL Edge
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);       // 備考
            TmplDataSys.AddItemUpdateNone(ifi);

            // 地方銀行ネット支店　（支店だけのコード番号)氏名　口座名　口座番号　パスワード
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_5);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_5);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 5 holds nine items and starts with the Chrome URL. It repeats the password
            // entry three times and adds the 15-line multiline entry twice, before and after mail
            // and date-time.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL_CHROME);        // URL Chrome
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);        // 備考
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);       // 備考
            TmplDataSys.AddItemUpdateNone(ifi);

            // 共済　証券番号　パスワード
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_6);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_6);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 6 holds nine items and is the only system template with the picture and
            // file entries.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL);        // サイトURL
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_TEXT);        // テキスト
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PIC);        // 画像
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_FILE);        // ファイル
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);       // 備考
            TmplDataSys.AddItemUpdateNone(ifi);

            // iDeCo　証券会社　パスワード
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_7);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_7);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 7 holds eight items and is the only one using the 25-, 40- and 50-line
            // multiline entries instead of the 15-line one.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL);        // サイトURL
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_2);        // 備考25行
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_3);        // 備考40行
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_4);        // 備考50行
            TmplDataSys.AddItemUpdateNone(ifi);

            // データベースのパスワード　（システムとは別の場合）
            TmplDataSys = new CTmplData();
            m_TmplDataMgr.AddTmplData(TmplDataSys);
            TmplDataSys.setID(CTmplData.TMPL_DATA_SYS_IDLISTMGR_8);
            TmplDataSys.setParent(TmplDataSysFolder);
            TmplDataSys.setName(Resources.Tmpl_Name_Sys_8);
            TmplDataSys.setDateCreated(DateTime.Now);
            TmplDataSys.setCat(TmplDataSysFolder.getID());
            // Template 8 holds seven items: site URL, ID, password, text, mail, date-time and
            // 15-line multiline.
            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_URL);        // サイトURL
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_ID);        // システムID
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);        // システムパスワード
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_TEXT);        // テキスト
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);        // メールアドレス
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);        // 作成日
            TmplDataSys.AddItemUpdateNone(ifi);

            ifi = m_TmplItemMgr.GetTmplItem(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);       // 備考
            TmplDataSys.AddItemUpdateNone(ifi);
        }

        private void AddTmplItemMgrData()
        {
            CTmplData ft;
            ft = new CTmplData();
            // The folder is added through AddTmplDataFromFile, the same call used for every entry
            // below. Its properties are set after it has been added.
            m_TmplItemMgr.AddTmplDataFromFile(ft);
            ft.setID(CTmplData.TMPL_CAT_SYSTEM_ID);       // システム項目用フォルダーのID = テンプレートファイルであるか
            ft.setFolder(true);
            ft.setDateCreated(System.DateTime.Now);
            ft.setName(Resources.item_name_System);
            // The folder cannot be deleted. Every entry under it is given setNoDel(false), so
            // entries can be deleted but their folder cannot.
            ft.setNoDel(true);

            CTmplData ftd;  // 内部データ用

            // 内部IDデータ追加
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_ID);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            // The folder's category is never set in this method, so each entry gets whatever
            // category a new CTmplData starts with.
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);

            CTmplItemTypeInsert ftid;   // テンプレート項目タイプ挿入用
            // Matches the descriptor TmplInsert registered with setID(CIDItem.ITEM_TYPE_ID). The
            // entry's icon, item type and name all come from it.
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_ID);
            ftd.setIconNo(ftid.getIconNo());
            CTmplItem fi = new CTmplItem();     // テンプレートアイテム作成用
            ftd.AddItem(fi);
            // The setters that follow run after this call, so their values win for any field it
            // also fills.
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            // Only this ID entry sets the item's ID explicitly, to the descriptor's ID. The other
            // entries leave the item ID as it is after SetTmplItemFromTmplItemTypeInsert.
            fi.setID(ftid.getID());
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            String sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            ftd.setName(sName);
            // The ID entry and the password entry are the only ones set with both
            // setAddClipB(true) and setPasteToOtherApp(true).
            fi.setAddClipB(true);
            fi.setPasteToOtherApp(true);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            // Debug log of the item ID just built. The same call follows every entry below.
            CFuncGen.d("", fi.getID().ToString());

            // 内部 テキスト
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_TEXT);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_TEXT);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 パスワード
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_PASSWORD);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            // For this entry, SetTmplItemFromTmplItemTypeInsert runs before AddItem, unlike the
            // others. The explicit setters still follow it.
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            ftd.AddItem(fi);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            // The password entry takes its name from Resources.Item_Name_Password instead of the
            // descriptor's name. It is also the only entry set with SetPassHide(true).
            sName = Resources.Item_Name_Password;
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(true);
            ftd.setName(sName);
            fi.setPasteToOtherApp(true);
            fi.setAddClipB(true);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 日付時刻
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_DATETIME);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_DATETIME);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 日付
            ftd = new CTmplData();
            // The date-only entry uses ITEM_TYPE_DATE. No entry is built for ITEM_TYPE_TIME,
            // although TmplInsert registers it.
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_DATE);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_DATE);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 ファイル
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_FILE);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_FILE);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 URL
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_URL);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_URL);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 URL
            ftd = new CTmplData();
            // This and the next four entries each pair one browser-specific URL type with its own
            // TMPL_DATA_TYPE_SYS_URL_* ID. Templates 3, 4 and 5 look them up by these IDs.
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_URL_IE);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_URL_IE);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 URL
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_URL_EDGE);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_URL_EDGE);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 URL
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_URL_FIREFOX);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_URL_FIREFOX);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 URL
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_URL_CHROME);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_URL_CHROME);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 URL
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_URL_SAFARI);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_URL_SAFARI);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 メール
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_MAIL);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_MAIL);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 備考
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            // The generic multiline entry uses the 15-line descriptor. MULTILINE_2, _3 and _4
            // below use the 25-, 40- and 50-line ones.
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_MULTILINE_15);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 備考25行
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_2);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_MULTILINE_25);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 備考40行
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_3);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_MULTILINE_40);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 備考50行
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_4);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_MULTILINE_50);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // 内部 写真
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_PIC);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_PIC);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            fi.SetPassHide(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());

            // システムキーコントロール
            ftd = new CTmplData();
            ftd.setID(CTmplData.TMPL_DATA_TYPE_SYS_KEY_OTHER);
            ftd.setFolder(false);
            ftd.setDateCreated(System.DateTime.Now);
            ftd.setCat(ft.getCat());
            ftd.setParent(ft);
            ftd.setNoDel(false);
            // The descriptor is registered with setNoEditName(true), but the item built here is
            // set with setNoEditName(false) afterwards, so the item's flag is false.
            ftid = GetTmplItemTypeInsert(CIDItem.ITEM_TYPE_SYS_KEY_OTHER);
            ftd.setIconNo(ftid.getIconNo());
            fi = new CTmplItem();
            ftd.AddItem(fi);
            fi.SetTmplItemFromTmplItemTypeInsert(ftid);
            fi.setNoDel(false);
            fi.setTmplDataParent(ftd);
            fi.setDateCreated(System.DateTime.Now);
            fi.setItemType(ftid.getID());
            fi.setIconNo(ftid.getIconNo());
            sName = ftid.getName();
            fi.setName(sName);
            fi.setNoEditName(false);
            ftd.setName(sName);
            fi.setTmplItemTypeInsert(ftid);
            m_TmplItemMgr.AddTmplDataFromFile(ftd);
            CFuncGen.d("", fi.getID().ToString());
        }

        // テンプレで使えるタイプを挿入
        public void TmplInsert()
        {
            CTmplItemTypeInsert fti;
            // ID 番号はCIDItemで定義した番号を使用する

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_TEXT);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_Text);
            fti.setSortNo(10);
            fti.setIconNo(110006);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            // The maximum lengths are 1024 for text, 255 for ID, 128 for password, 512 for mail,
            // 2048 for each URL type, 10240 for 15-line multiline and 20480 for the longer
            // multilines.
            fti.setMaxLength(1024);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_ID);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_ID);
            fti.setSortNo(1);
            fti.setIconNo(110000);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            // ID and password are the only descriptors registered with setAddClipB(true).
            fti.setAddClipB(true);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(255);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_PASSWORD);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_PASSWORD);
            fti.setSortNo(2);
            fti.setIconNo(110005);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(true);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(128);
            AddTmplItemTypeInsert(fti);

            // 複数行15行
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_MULTILINE_15);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_MULTILINE);
            fti.setSortNo(1000);
            // All four multiline descriptors share this icon number. They differ only in name,
            // sort number, maximum length and setMTextLines value.
            fti.setIconNo(110035);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(10240);
            fti.setMTextLines(15);
            AddTmplItemTypeInsert(fti);

            // 複数行25行
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_MULTILINE_25);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_MULTILINE_2);
            fti.setSortNo(1002);
            fti.setIconNo(110035);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(20480);
            fti.setMTextLines(25);
            AddTmplItemTypeInsert(fti);

            // 複数行40行
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_MULTILINE_40);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_MULTILINE_3);
            fti.setSortNo(1004);
            fti.setIconNo(110035);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(20480);
            fti.setMTextLines(40);
            AddTmplItemTypeInsert(fti);

            // 複数行50行
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_MULTILINE_50);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_MULTILINE_4);
            fti.setSortNo(1006);
            fti.setIconNo(110035);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(20480);
            fti.setMTextLines(50);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_MAIL);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_MAIL);
            fti.setSortNo(25);
            fti.setIconNo(110030);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(512);
            AddTmplItemTypeInsert(fti);

            // URL　サイト
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_URL);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_URL);
            fti.setSortNo(28);
            fti.setIconNo(110100);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(2048);
            AddTmplItemTypeInsert(fti);

            // URL IE
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_URL_IE);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_URL_IE);
            fti.setSortNo(31);
            fti.setIconNo(110106);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(2048);
            AddTmplItemTypeInsert(fti);

            // URL FireFox
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_URL_FIREFOX);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_URL_FireFox);
            fti.setSortNo(32);
            fti.setIconNo(110107);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(2048);
            AddTmplItemTypeInsert(fti);

            // URL Edge
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_URL_EDGE);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_URL_EDGE);
            // The Edge descriptor has sort number 35, after Chrome at 33 and Safari at 34, even
            // though it is registered before them.
            fti.setSortNo(35);
            fti.setIconNo(110300);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(2048);
            AddTmplItemTypeInsert(fti);

            // URL Chrome
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_URL_CHROME);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_URL_Chrome);
            fti.setSortNo(33);
            fti.setIconNo(110108);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(2048);
            AddTmplItemTypeInsert(fti);

            // URL Safari
            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_URL_SAFARI);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_URL_Safari);
            fti.setSortNo(34);
            fti.setIconNo(110109);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(2048);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_PIC);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_PIC);
            fti.setSortNo(100);
            fti.setIconNo(110040);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(255);
            // The picture descriptor is the only one given a preview size, 200 wide by 150 high.
            fti.setPicImgViewWidth(200);
            fti.setPicImgViewHeight(150);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_FILE);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_FILE);
            fti.setSortNo(105);
            fti.setIconNo(110045);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            fti.setMaxLength(255);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_DATE);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_DATE);
            fti.setSortNo(50);
            fti.setIconNo(110015);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            // Date, time and date-time call no setMaxLength, so they keep the class's own default
            // length.
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_TIME);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_TIME);
            fti.setSortNo(60);
            fti.setIconNo(110020);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_DATETIME);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_DATETIME);
            fti.setSortNo(70);
            fti.setIconNo(110010);
            fti.setNoEditName(false);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(false);
            fti.setDateCreated(System.DateTime.Now);
            AddTmplItemTypeInsert(fti);

            fti = new CTmplItemTypeInsert();
            fti.setID(CIDItem.ITEM_TYPE_SYS_KEY_OTHER);
            fti.setName(Resources.TmplItemTypeInsert_Type_Name_SYSKEYCTRL);
            fti.setSortNo(80);
            fti.setIconNo(120000);
            // This descriptor alone has both setNoEditName(true) and setNoEditItemType(true).
            // AddTmplItemMgrData then clears the name flag on the item it builds from it.
            fti.setNoEditName(true);
            fti.setNoEditData(false);
            fti.setAddClipB(false);
            fti.setNoEditItemType(true);
            fti.setDateCreated(System.DateTime.Now);
            AddTmplItemTypeInsert(fti);
        }

        protected void WriteTmplItemTypeInsert(FileStream fosData, CMyCrypt MyCrypt)
        {
            try
            {
                // The count comes first, so a reader knows how many records follow. An empty list
                // writes just this zero.
                MyCrypt.WriteInt(fosData, m_lstTmplItemTypeInsert.Count);
                foreach (CTmplItemTypeInsert item in m_lstTmplItemTypeInsert)
                {
                    MyCrypt.WriteLong(fosData, item.getID());
                    MyCrypt.WriteString(fosData, item.getName());
                    MyCrypt.WriteDTDataCellList(fosData, item.getDataList());
                    MyCrypt.WriteInt(fosData, item.getMaxLength());
                    MyCrypt.WriteInt(fosData, item.getSortNo());
                    MyCrypt.WriteLong(fosData, item.getIconNo());

                    MyCrypt.WriteInt(fosData, item.getFileSizeMax());
                    MyCrypt.WriteInt(fosData, item.getPicTypeFlag());
                    MyCrypt.WriteInt(fosData, item.getPicImgViewWidth());
                    MyCrypt.WriteInt(fosData, item.getPicImgViewHeight());
                    MyCrypt.WriteString(fosData, item.GetIconFileName());
                    // The nine flags follow in a fixed order: NoEditName, NoEditData, AddClipB,
                    // NoEditItemType, PassHide, NoDel, PasteToOtherApp, PicInclude, FileInclude.
                    MyCrypt.Writebool(fosData, item.isNoEditName());
                    MyCrypt.Writebool(fosData, item.isNoEditData());
                    MyCrypt.Writebool(fosData, item.isAddClipB());
                    MyCrypt.Writebool(fosData, item.isNoEditItemType());
                    MyCrypt.Writebool(fosData, item.isPassHide());
                    MyCrypt.Writebool(fosData, item.isNoDel());
                    MyCrypt.Writebool(fosData, item.isPasteToOtherApp());
                    MyCrypt.Writebool(fosData, item.isPicInclude());
                    MyCrypt.Writebool(fosData, item.isFileInclude());
                    MyCrypt.WriteDate(fosData, item.getDateCreated());
                }
            }
            catch (System.Exception e)
            {
                // Any failure is logged and rethrown, so the caller's own exception handling
                // decides the result.
                CFuncGen.d("WriteTmplItemTypeInsert", "Exception");
                throw e;
            }
        }

        // テンプレートがシステムで使用するものかどうかを判定する
        public static bool isSystemTmplDataSet(CTmplData TmplData)
        {
            if ((TmplData.getID() == CTmplData.TMPL_CAT_SYSTEM_ID)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_1)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_2)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_3)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_4)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_5)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_6)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_7)
                || (TmplData.getID() == CTmplData.TMPL_DATA_SYS_IDLISTMGR_8)
                )
            {
                return true;
            }

            return false;
        }
    }
}

/*
 * Keeps an in-memory list of CFileData entries, hands out IDs for new ones, and tracks by state
 * code which entries are planned for writing to or deleting from the DB. AddFileID gives an entry
 * a tick-based ID that no listed entry holds, while AddFile keeps the ID the entry already has.
 * GetFileRawDataFromDB works apart from the list: it opens the DB file, skips the leading blocks
 * and walks the file records until the requested ID is found. The RemoveAtInclude overloads only
 * change state codes; RemoveAtFile is what takes an entry out of the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IDListMgr.ClsGen {
    public class CFileMgr {
        /// <summary>
        /// GetFileDataList returns this list by reference, so a caller that changes it changes this
        /// manager. Every lookup scans it linearly in insertion order.
        /// </summary>
        private List<CFileData> m_lstFileData;

        public CFileMgr() {
            // mem init
            m_lstFileData = new List<CFileData>(20);
        }
        /// <summary>
        /// File list
        /// </summary>
        /// <returns>File list</returns>
        public List<CFileData> GetFileDataList() {
            return m_lstFileData;
        }

        /// <summary>
        /// 新規Fileとして追加。ユニークのIDをつけて、追加
        /// </summary>
        /// <param name="FileData"></param>
        public void AddFileID(CFileData FileData) {
            // ID類
            FileData.setID(GetEmptyID());
            m_lstFileData.Add(FileData);
        }

        /// <summary>
        /// DBから読み込んだ時のFile追加
        /// </summary>
        public void AddFile(CFileData FileData) {
            m_lstFileData.Add(FileData);
        }

        /// <summary>
        /// ID番号から。CFileData
        /// </summary>
        /// <param name="lID"></param>
        public CFileData GetFileData(long lID) {
            // Returns the first entry in list order with that ID, or null when none matches.
            // AddFile does no duplicate check, so a later entry with the same ID cannot be reached
            // here.
            foreach (CFileData FileData in m_lstFileData) {
                if (FileData.getID() == lID) {
                    return FileData;
                }
            }
            return null;
        }
        /// <summary>
        /// 空いてるID取得
        /// </summary>
        /// <returns>空いてるID</returns>
        public long GetEmptyID() {
            // The candidate ID is the current tick count, in 100 ns units. When a listed entry
            // already holds it, the clock is read again and the thread sleeps about a millisecond,
            // so the following candidate is thousands of ticks larger. The loop ends at the first
            // candidate no entry holds, or when the counter reaches its bound, and returns the
            // last candidate either way.
            long retValue =  DateTime.Now.Ticks;
            int i;
            for (i = 0; i < 2000000000; i++) {
                if (GetFileData(retValue) == null) {
                    break;
                }

                retValue = DateTime.Now.Ticks;
                System.Threading.Thread.Sleep(1);

            }

            return retValue;
        }

        /// <summary>
        /// DBに書き込んでいく対象の数を取得
        /// </summary>
        /// <returns></returns>
        public int GetPlanWriteToDBCount() {
            int iRet = 0;

            foreach (CFileData filedata in m_lstFileData) {
                // Counts states 10 (planned include), 11 (included) and 15 (included, exists).
                // Entries in error (12), excluded (20, 21) or planned-delete (100) state are not
                // counted.
                if (filedata.getFileState() == CFileData.FILE_STATE_PLAN_INCLUDE || filedata.getFileState() == CFileData.FILE_STATE_INCLUDED || filedata.getFileState() == CFileData.FILE_STATE_INCLUDED_EXISTS) {
                    iRet++;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Returns the text after the last dot, without the dot. It returns an empty string for a
        /// null or empty name, or for a name with no dot. Example: "a.tar.gz" gives "gz", and
        /// "name." gives "".
        /// </summary>
        public static string getFileExt(String strFileName) {
            String strExt = "";
            if (strFileName == null) { return ""; }
            if (strFileName.Length < 1) { return ""; }
            int iExtIdx = strFileName.LastIndexOf(".");
            if (iExtIdx != -1) {
                strExt = strFileName.Substring(iExtIdx + 1);
            }
            return strExt;
        }


        /// <summary>
        /// DBファイルから指定IDのファイルのバイト列を取得
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <param name="strPass"></param>
        /// <param name="lID"></param>
        /// <returns></returns>
        public static byte[] GetFileRawDataFromDB(String strFullPath, string strPass, long lID) {
            FileStream fsRead = null;
            CMyCrypt mcrypt = null;

            // Returns null before opening anything when the path does not exist. Null is also the
            // result when the header comes back null or no record carries lID.
            if (!File.Exists(strFullPath)) {
                CFuncGen.d("GetFileRawDataFromDB", "FileNotFound-" + strFullPath);
                return null;
            }

            // The stream is opened outside the try, so a failure to open goes straight to the
            // caller. After this point the finally closes the stream on every path, including
            // exceptions thrown while reading.
            fsRead = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
            byte[] byt = null;

            try {
                CDBFileHead dbhead = CMyCrypt.GetDBFileHead(fsRead);
                if (dbhead != null) {
                    mcrypt = new CMyCrypt(strPass, dbhead.bytIVData);

                    // The reads and seeks below must keep this order, because each one starts
                    // where the previous one stopped. First an int-prefixed block is skipped, then
                    // a second int-prefixed block.
                    int iHeadSize = mcrypt.ReadInt(fsRead);
                    fsRead.Seek(iHeadSize, SeekOrigin.Current);

                    // Read limit
                    int iLimitSize = mcrypt.ReadInt(fsRead);
                    fsRead.Seek(iLimitSize, SeekOrigin.Current);

                    // Skips a further 16 + iPicAllWriteSizeEnc bytes. CPicMgr.GetPicRawDataFromDB
                    // reads its picture count at exactly this position, so this seek is what
                    // carries the stream past the picture section to the file count.
                    fsRead.Seek(16 + dbhead.iPicAllWriteSizeEnc, SeekOrigin.Current);
                    int iFileCount = mcrypt.ReadInt(fsRead);
                    for (int iFileCounter = 0; iFileCounter < iFileCount; iFileCounter++) {
                        // Each record holds a resource number, name, ID, size and include flag,
                        // followed by a byte block. Only the ID is compared; the other fields are
                        // read just to move the stream forward.
                        int iFileResNo = mcrypt.ReadInt(fsRead);
                        String strFileName = mcrypt.ReadString(fsRead);
                        long lFileID = mcrypt.ReadLong(fsRead);
                        int iFileSize = mcrypt.ReadInt(fsRead);
                        bool bFileInclude = mcrypt.ReadBool(fsRead);
                        // On a match, the byte block is read with ReadByte and the loop stops.
                        // Otherwise the block's length is read and that many bytes are skipped to
                        // reach the next record.
                        if (lFileID == lID) {
                            byt = mcrypt.ReadByte(fsRead);
                            break;
                        } else {
                            int iFileBytSize = mcrypt.ReadInt(fsRead);
                            fsRead.Seek(iFileBytSize, SeekOrigin.Current);
                        }
                    }
                }
            } finally {
                if (fsRead != null) { fsRead.Close(); fsRead = null; }
            }

            return byt;
        }

        /// <summary>
        /// CFileDataを指定して、uncludeをやめる
        /// State, include
        /// </summary>
        /// <param name="FileData"></param>
        public void RemoveAtInclude(CFileData FileData) {
            // Only entries with the include flag set are touched. Such an entry in state 10, 11,
            // 15, 20 or 21 becomes FILE_STATE_PLAN_DELETE (100). A null argument, an entry that is
            // not included, or a state of 0 or 12 is left as is. The entry always stays in the
            // list.
            if (FileData != null) {
                if (FileData.isFileInclude() == true) {
                    if (FileData.getFileState() == CFileData.FILE_STATE_PLAN_EXCLUDE
                        || FileData.getFileState() == CFileData.FILE_STATE_INCLUDED
                        || FileData.getFileState() == CFileData.FILE_STATE_INCLUDED_EXISTS
                        || FileData.getFileState() == CFileData.FILE_STATE_PLAN_INCLUDE
                        || FileData.getFileState() == CFileData.FILE_STATE_EXCLUDED
                        || FileData.getFileState() == CFileData.FILE_STATE_EXCLUDED) {
                        FileData.setFileState(CFileData.FILE_STATE_PLAN_DELETE);
                    }
                }
            }
        }

        /// <summary>
        /// ID指定して、IncludeをやめるようにStateとnclude
        /// </summary>
        /// <param name="lID"></param>
        public void RemoveAtInclude(long lID) {
            // An ID that no listed entry holds is ignored.
            CFileData FileData = this.GetFileData(lID);
            if (FileData != null) {
                this.RemoveAtInclude(FileData);
            }
        }

        public void RemoveAllInclude() {
            // A foreach works here because RemoveAtInclude only changes state codes and never adds
            // to or removes from the list.
            foreach (CFileData FileData in m_lstFileData) {
                this.RemoveAtInclude(FileData);
            }
        }

        public void RemoveAtFile(CFileData FileData) {
            // List.Remove drops the first entry equal to the argument. CFileData does not override
            // Equals, so this matches by reference. Nothing happens when the entry is not in the
            // list.
            m_lstFileData.Remove(FileData);
        }


    }
}

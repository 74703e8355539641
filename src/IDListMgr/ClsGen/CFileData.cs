/*
 * Holds the bookkeeping for one file entry: a name, an internal ID, a size, an include flag, a
 * state code and an offset. Every member is a plain getter or setter with no checks. CFileMgr
 * creates and lists these entries, gives them IDs, and changes the state code when it plans what
 * to write to or remove from the DB. The FILE_STATE_* constants below are the values it compares
 * against.
 */
using System;

namespace IDListMgr.ClsGen {
    public class CFileData {
        public const int FILE_NO_NONE = -1;

        private String m_strFileName;
        private int m_iFileSize;
        // State
        private int m_iFileState;
        public const int FILE_STATE_NONE = 0;
        // include to DB.
        public const int FILE_STATE_PLAN_INCLUDE = 10;
        public const int FILE_STATE_INCLUDED = 11;
        public const int FILE_STATE_INCLUDED_ERROR = 12;
        public const int FILE_STATE_INCLUDED_EXISTS = 15;
        // exclude from DB.
        public const int FILE_STATE_PLAN_EXCLUDE = 20;
        public const int FILE_STATE_EXCLUDED = 21;
        public const int FILE_STATE_LINK = 21;
        // Delete plan from DB 未実装
        public const int FILE_STATE_PLAN_DELETE = 100;
        /// <summary>
        /// Read through isFileInclude; CFileMgr.RemoveAtInclude only changes the state of entries
        /// where this is true.
        /// </summary>
        private bool m_bFileInclude;

        // DB内の差分データのオフセット
        private long m_lFileOffsetFromFileFirst;

        /// <summary>
        /// 内部ID
        /// </summary>
        private long m_lID = -1;

        public CFileData() {
            
        }
        /// <summary>
        /// Sets only the ID, name and include flag. Size, state and offset keep their zero
        /// defaults, so a new entry starts in FILE_STATE_NONE.
        /// </summary>
        public CFileData(long lID, String strFileName, bool bInclude) {
            m_lID = lID;
            m_strFileName = strFileName;
            this.setFileInclude(bInclude);
        }

        /// <summary>
        /// File名登録
        /// </summary>
        /// <param name="strFileName"></param>
        public void SetFileName(String strFileName) {
            m_strFileName = strFileName;
        }
        /// <summary>
        /// File名取得
        /// </summary>
        /// <returns></returns>
        public String GetFileName() {
            return m_strFileName;
        }

        /// <summary>
        /// 内部ID
        /// </summary>
        /// <returns></returns>
        public long getID() {
            return m_lID;
        }
        public void setID(long lID) {
            m_lID = lID;
        }

        /// <summary>
        /// ファイルのサイズ DB上の。
        /// </summary>
        /// <returns></returns>
        public int getFileSize() {
            return m_iFileSize;
        }
        public void setFileSize(int iFileSize) {
            m_iFileSize = iFileSize;
        }
        
        /// <summary>
        /// Sampleデータのようなリソースを使ってるデータのみ
        /// falseなら、外部からdbに登録したFileイメージ
        /// </summary>
        /// <returns></returns>
        public bool isFileInclude() {
            return m_bFileInclude;
        }
        public void setFileInclude(bool bFileInclude) {
            m_bFileInclude = bFileInclude;
        }

        //=== State
        public int getFileState() {
            return m_iFileState;
        }
        public void setFileState(int iFileState) {
            m_iFileState = iFileState;
        }

        public void SetFileOffsetFromFileFirst(long lOffset) {
            m_lFileOffsetFromFileFirst = lOffset;
        }
        public long GetFileOffsetFromFileFirst() {
            return m_lFileOffsetFromFileFirst;
        }

    }
}

/*
 * Holds the five managers the dialogs share through plain getters and setters, with no checks.
 * Each field stays null until its setter runs. CFrmAboutMe tests GetIDDataMgr for null to tell
 * whether a database has been opened, and CFrmProgress.Login installs a new IDDataMgr only after
 * its data has been read.
 */
namespace IDListMgr.ClsGen
{
    /// <summary>
    /// CAppDataAll
    /// アプリ全体のデータ管理をまとめて持つ
    /// </summary>
    public class CAppDataAll
    {
        /// <summary>
        /// Replaced by CFrmProgress.Login only when ReadData succeeds; on failure the earlier
        /// manager, or null, stays.
        /// </summary>
        private CIDDataMgr m_IDDataMgr;         // IDデータ
        private CTmplMgr m_TmplMgr;             // テンプレート
        private CPicMgr m_PicMgr;               // 画像
        private CFileMgr m_FileMgr;             // ファイル
        private CMgrFavorite m_MgrFavorite;     // お気に入り

        public CIDDataMgr GetIDDataMgr()
        {
            return m_IDDataMgr;
        }

        public void SetIDDataMgr(CIDDataMgr IDDataMgr)
        {
            m_IDDataMgr = IDDataMgr;
        }

        public CTmplMgr GetTmplMgr()
        {
            return m_TmplMgr;
        }

        public void SetTmplMgr(CTmplMgr TmplMgr)
        {
            m_TmplMgr = TmplMgr;
        }

        public CPicMgr GetPicMgr()
        {
            return m_PicMgr;
        }

        public void SetPicMgr(CPicMgr PicMgr)
        {
            m_PicMgr = PicMgr;
        }

        public CFileMgr GetFileMgr()
        {
            return m_FileMgr;
        }

        public void SetFileMgr(CFileMgr FileMgr)
        {
            m_FileMgr = FileMgr;
        }

        public CMgrFavorite GetMgrFavorite()
        {
            return m_MgrFavorite;
        }

        public void SetMgrFavorite(CMgrFavorite MgrFavorite)
        {
            m_MgrFavorite = MgrFavorite;
        }
    }
}

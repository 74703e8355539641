/*
 * Builds a throwaway password-protected data store in a unique temp folder for tests. The
 * constructor wires picture, file, template and favorite managers into one CAppDataAll, then
 * creates the ID data manager on test.d3b in that folder and registers it. Add and AddItem build
 * folders, entries and template items in memory. Reopen reads the saved file back through a fresh
 * instance, and Dispose deletes the folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using IDListMgr.ClsGen;

namespace IDListMgr.Tests
{
    // テスト用のデータベース（一時フォルダー）を作る
    public class TestDB : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets its own folder
        /// name.
        /// </summary>
        public readonly string m_strDir = Path.Combine(Path.GetTempPath(), "idlm-" + Guid.NewGuid().ToString("N"));
        public readonly CAppDataAll m_AppDataAll = new CAppDataAll();
        public readonly CIDDataMgr m_IDDataMgr;
        /// <summary>
        /// Static, so one worker is shared by every instance.
        /// </summary>
        public static readonly BackgroundWorker BG = new BackgroundWorker();

        public TestDB(string strPass = "pass123")
        {
            Directory.CreateDirectory(m_strDir);
            m_AppDataAll.SetPicMgr(new CPicMgr());
            m_AppDataAll.SetFileMgr(new CFileMgr());
            m_AppDataAll.SetTmplMgr(new CTmplMgr(m_strDir, "test.toi"));
            m_AppDataAll.SetMgrFavorite(new CMgrFavorite());
            m_IDDataMgr = new CIDDataMgr(m_AppDataAll, m_strDir, "test.d3b");
            m_IDDataMgr.setPass(strPass);
            m_AppDataAll.SetIDDataMgr(m_IDDataMgr);
        }

        // フォルダーまたは項目を追加する
        public CIDData Add(string strName, bool bFolder, CIDData IDDataParent = null)
        {
            CIDData IDData = new CIDData();
            m_IDDataMgr.AddIDData(IDData);
            IDData.setName(strName);
            IDData.setFolder(bFolder);
            IDData.setParent(IDDataParent);
            return IDData;
        }

        // テンプレートからアイテムを追加する
        public CIDItem AddItem(CIDData IDData, CIDItem.ITEM_TMPL_ID TmplID, string strData)
        {
            CIDItem IDItem = new CIDItem();
            IDItem.SetIDItemFromTmplItem(m_AppDataAll.GetTmplMgr().getTmplItemMgr().GetTmplItem((long)TmplID), m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
            // The item takes an ID that is not yet used inside IDData.
            IDItem.setID(IDData.GetEmptyID());
            IDItem.setData(strData);
            IDItem.addDataPass(strData);    // パスワードは画面と同じく入力後に確定する
            IDData.AddItem(IDItem);
            return IDItem;
        }

        // 同じファイルを別のマネージャーで読み直す
        public TestDB Reopen(string strPass = "pass123")
        {
            // The new instance makes and owns a separate temp folder, which only its own Dispose
            // removes.
            TestDB DB = new TestDB(strPass);
            DB.m_IDDataMgr.setDBDir(m_strDir);
            DB.m_IDDataMgr.ReadData(m_IDDataMgr.GetDBFullPath());
            return DB;
        }

        public void Dispose()
        {
            // An IOException is swallowed so a leftover locked file does not fail the test; other
            // exceptions still propagate.
            try { Directory.Delete(m_strDir, true); } catch (IOException) { }
        }
    }
}

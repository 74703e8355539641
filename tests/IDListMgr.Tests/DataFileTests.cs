/*
 * Round-trip tests for the database file and for XML and CSV import and export. MakeFilled builds
 * one database with a folder, an entry, four items and a favorite. The tests save it, reopen it or
 * export it, then check that names, item values, password history, parent links, favorites,
 * modification dates and use counts come back. The import tests write small XML files in other
 * formats and check how their fields map to item types.
 */
using System.IO;
using System.Linq;
using IDListMgr.ClsGen;
using Xunit;

namespace IDListMgr.Tests
{
    // データベースファイルとXML・CSVの読み書き
    public class DataFileTests
    {
        /// <summary>
        /// Builds folder "仕事" holding entry "メール", whose items are, in order, account, password,
        /// URL and multiline text. The password gets a second value, so its history holds two
        /// values. A favorites folder "よく使う" holds one favorite that points at the entry.
        /// </summary>
        private static TestDB MakeFilled()
        {
            TestDB DB = new TestDB();
            CIDData Folder = DB.Add("仕事", true);
            CIDData Entry = DB.Add("メール", false, Folder);
            DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.ACCOUNT_110004, "taro");
            CIDItem Pass = DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.PASSWORD_110005, "old-pass");
            // The tests below expect "new-pass" as the current value and "old-pass", "new-pass" as
            // the history, in that order.
            Pass.addDataPass("new-pass");
            DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.URL_110100, "http://localhost/");
            DB.AddItem(Entry, CIDItem.ITEM_TMPL_ID.MULTILINE_110030, "1行目\n2行目");

            CMgrFavorite MgrFavorite = DB.m_AppDataAll.GetMgrFavorite();
            // This call, with no entry and no parent, makes the favorites folder. The read-back
            // test tells the two favorites apart by picking the single non-folder one.
            CDTFavorite FavFolder = MgrFavorite.AddDTFavorite(null, null, true, false, false, System.DateTime.Now, null);
            FavFolder.SetName("よく使う");
            MgrFavorite.AddDTFavorite(Entry, FavFolder, false, false, false, System.DateTime.Now, null);
            return DB;
        }

        [Fact]
        public void Database_WrittenWithPassword_ReadsBackEntriesItemsAndFavorites()
        {
            using (TestDB DB = MakeFilled())
            {
                // The data must be saved before Reopen, because Reopen reads the file again, so
                // every check below tests what survived the file.
                DB.m_IDDataMgr.SaveData();
                using (TestDB DB2 = DB.Reopen())
                {
                    CIDData Folder = DB2.m_IDDataMgr.GetIDDataByCatName("仕事");
                    Assert.True(Folder.isFolder());
                    CIDData Entry = DB2.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "メール");
                    // Assert.Same requires the reopened entry's parent to be the very folder
                    // object the manager returns, not just one with the same name.
                    Assert.Same(Folder, Entry.getParent());
                    Assert.Equal(new[] { "taro", "new-pass", "http://localhost/", "1行目\n2行目" }, Entry.GetIDItemList().Select(i => i.getData()));
                    // Index 1 is the password because items come back in the order they were
                    // added.
                    CIDItem Pass = Entry.GetIDItemList()[1];
                    Assert.Equal(CIDItem.ITEM_TYPE_PASSWORD, Pass.getItemType());
                    Assert.Equal(new[] { "old-pass", "new-pass" }, Pass.getDataList().Select(c => c.getData()));
                    CDTFavorite Fav = DB2.m_AppDataAll.GetMgrFavorite().GetDTFavoriteList().Single(f => !f.isFolder());
                    Assert.Same(Entry, Fav.GetIDData());
                    Assert.Equal("よく使う", Fav.getParent().GetName());
                }
            }
        }

        [Fact]
        public void WrongPassword_IsRefused()
        {
            using (TestDB DB = MakeFilled())
            {
                DB.m_IDDataMgr.SaveData();
                // "pass123" is the password TestDB uses when none is given, as the login tests
                // also rely on.
                Assert.True(CIDDataCore.isPassValid(DB.m_IDDataMgr.GetDBFullPath(), "pass123"));
                Assert.False(CIDDataCore.isPassValid(DB.m_IDDataMgr.GetDBFullPath(), "wrong"));
            }
        }

        [Fact]
        public void XmlExport_IsReadBackByIDListMgrImport()
        {
            using (TestDB DB = MakeFilled())
            using (TestDB DB2 = new TestDB())
            {
                // 更新日時が一つの項目と二つのアイテム
                System.DateTime[] dtMods = { new System.DateTime(2021, 1, 2, 3, 4, 5), new System.DateTime(2022, 6, 7, 8, 9, 10) };
                CIDData Src = DB.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "メール");
                Src.setDateMod(dtMods.Take(1).ToArray());
                Src.GetIDItemList()[0].setDateMod(dtMods);
                Src.SetUseCount(7);     // 使用回数（使用回数順のソート）も戻る
                DB.m_IDDataMgr.SaveData();
                string strXml = Path.Combine(DB.m_strDir, "exp.xml");
                // The export goes to a file and the import goes into a separate, empty database,
                // so nothing is shared except the XML.
                Assert.True(DB.m_IDDataMgr.ExpXMLForIDListMgr(strXml, 0, TestDB.BG));
                Assert.True(DB2.m_IDDataMgr.ReadXMLFromIDListMgr(strXml, TestDB.BG));
                CIDData Entry = DB2.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "メール");
                Assert.Equal("仕事", Entry.getParent().getName());
                Assert.Equal(new[] { "taro", "new-pass", "http://localhost/", "1行目\n2行目" }, Entry.GetIDItemList().Select(i => i.getData()));
                Assert.Equal(new[] { "old-pass", "new-pass" }, Entry.GetIDItemList()[1].getDataList().Select(c => c.getData()));
                Assert.Equal(dtMods.Take(1), Entry.getDateMod());
                Assert.Equal(dtMods, Entry.GetIDItemList()[0].getDateMod());
                // The use count, which drives sorting by use count, must survive export and
                // import.
                Assert.Equal(7, Entry.GetUseCount());
            }
        }

        [Fact]
        public void IDManagerXml_IsImported()
        {
            using (TestDB DB = new TestDB())
            {
                string strXml = Path.Combine(DB.m_strDir, "idm.xml");
                // A small file in the other tool's XML layout: a folder, an entry, an account and
                // a password. The account must map to the ID type and the password to the password
                // type.
                File.WriteAllText(strXml, "<root><familyName/><givenName/><folder name=\"銀行\"><item name=\"ネット銀行\">"
                    + "<account name=\"口座\" dateadd=\"01/02/2020\"><data>1234</data></account>"
                    + "<password dateadd=\"01/02/2020\"><data>secret</data></password></item></folder></root>");
                Assert.True(DB.m_IDDataMgr.ReadXMLFromIDManager(strXml, TestDB.BG));
                CIDData Entry = DB.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "ネット銀行");
                Assert.Equal("銀行", Entry.getParent().getName());
                CIDItem Account = Entry.GetIDItemList().Single(i => i.getItemType() == CIDItem.ITEM_TYPE_ID);
                Assert.Equal("1234", Account.getData());
                Assert.Equal("secret", Entry.GetIDItemList().Single(i => i.getItemType() == CIDItem.ITEM_TYPE_PASSWORD).getData());
            }
        }

        [Fact]
        public void KeePassV1Xml_IsImported()
        {
            using (TestDB DB = new TestDB())
            {
                string strXml = Path.Combine(DB.m_strDir, "kp.xml");
                File.WriteAllText(strXml, "<pwlist><pwentry><group>Internet</group><title>Shop</title>"
                    + "<username>hanako</username><password>pw1</password><url>http://localhost/shop</url>"
                    + "<creationtime>2020-01-02T03:04:05</creationtime></pwentry></pwlist>");
                // The KeePass group becomes the parent folder and username and password map to the
                // ID and password types. creationtime has no matching type, so it is kept as an
                // item of that name with its date rewritten as "2020/01/02 03:04:05".
                Assert.True(DB.m_IDDataMgr.ReadXMLFromKeePassV1(strXml, TestDB.BG));
                CIDData Entry = DB.m_IDDataMgr.GetIDDataList().Single(d => d.getName() == "Shop");
                Assert.Equal("Internet", Entry.getParent().getName());
                Assert.Equal("hanako", Entry.GetIDItemList().Single(i => i.getItemType() == CIDItem.ITEM_TYPE_ID).getData());
                Assert.Equal("pw1", Entry.GetIDItemList().Single(i => i.getItemType() == CIDItem.ITEM_TYPE_PASSWORD).getData());
                Assert.Equal("2020/01/02 03:04:05", Entry.GetIDItemList().Single(i => i.getName() == "creationtime").getData());
            }
        }

        [Fact]
        public void CsvExport_WritesOneLinePerItem()
        {
            using (TestDB DB = MakeFilled())
            {
                string strCsv = Path.Combine(DB.m_strDir, "out.csv");
                DB.m_IDDataMgr.WriteCSV(strCsv);
                // Only lines that begin with a double quote are counted. The entry's four items
                // give four such lines, so the folder and any other lines add none.
                string[] lines = File.ReadAllText(strCsv).Split('\n').Where(l => l.StartsWith("\"")).ToArray();
                Assert.Equal(4, lines.Length);
                // The first item line begins with the entry name as its first quoted field.
                Assert.StartsWith("\"メール\",", lines[0]);
                // The password line writes each history value as [value(...)], oldest first, so
                // old-pass comes directly before new-pass.
                Assert.Contains("[old-pass(", lines[1]);
                Assert.Contains(")][new-pass(", lines[1]);
            }
        }
    }
}

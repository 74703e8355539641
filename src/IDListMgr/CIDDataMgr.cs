/*
 * Imports and exports the entry tree that CIDDataMgr inherits from CIDDataCore, in three XML
 * layouts: an IDManager-style file, the program's own IDListMgr file, and KeePass V1. It also
 * writes a flat CSV. Each reader loads an XmlDocument and recursively walks child elements.
 * Folder-like elements become CIDData nodes through AddIDData, and field elements become CIDItem
 * objects added to the current parent. The BackgroundWorker's CancellationPending is checked
 * before every child, and each parent's items are sorted by a registry setting once its children
 * are read. The IDListMgr export writes the same tree, then appends the bytes of included pictures
 * and files read from the current encrypted database, and saves only if the work was not
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using IDListMgr.Properties;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using System.ComponentModel;

namespace IDListMgr.ClsGen
{
    public class CIDDataMgr : CIDDataCore
    {
        /// <summary>
        /// The readers and writers use the same pattern with ParseExact and ToString, so changing
        /// it makes previously written files unreadable. Because the provider passed is null, the
        /// '/' and ':' in the pattern are the current culture's date and time separators, not
        /// literal characters.
        /// </summary>
        public const string DATE_FORMAT = "yyyy/MM/dd HH:mm:ss"; // XMLファイル保存日時整形フォーマット

        /// <summary>
        /// Date-only output form, used when IDManager issue and expiration dates are converted and
        /// when date items are written to CSV.
        /// </summary>
        private const string DATE_FORMAT_DATE = "yyyy/MM/dd";
        /// <summary>
        /// Month-first pattern used to parse IDManager dates and dateadd attributes; the KeePass V1
        /// reader also uses it for a password's dateadd attribute.
        /// </summary>
        private const string DATE_FORMAT_IDMANAGER = "MM/dd/yyyy";

        /// <summary>
        /// KeePass V1 timestamps are matched against this pattern only after every 'T' in the text
        /// has been replaced with a space.
        /// </summary>
        private const string DATE_FORMAT_KEEPASS_V1 = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="AppDataAll"></param>
        /// <param name="strMntPath">カテゴリマネージャのマウントパス</param>
        /// <param name="strDBFileName">カテゴリマネージャのファイル名</param>
        public CIDDataMgr(CAppDataAll AppDataAll, string strMntPath, string strDBFileName) : base(AppDataAll, strMntPath)
        {
            // Only the file name is stored here; the mount path goes to the base constructor, and
            // GetIDDataMgrCopy rebuilds a manager from getDBDir() plus this name.
            m_strFileName = strDBFileName;
        }

        /// <summary>
        /// メンバー取得：カテゴリマネージャのファイル名
        /// </summary>
        /// <returns></returns>
        public string getDBFileName()
        {
            return m_strFileName;
        }

        /// <summary>
        /// メンバー設定：カテゴリマネージャのファイル名
        /// </summary>
        /// <param name="strFileName"></param>
        public void setDBFileName(string strFileName)
        {
            m_strFileName = strFileName;
        }

        /// <summary>
        /// メンバー取得：カテゴリマネージャのコピー
        /// </summary>
        /// <returns></returns>
        public CIDDataMgr GetIDDataMgrCopy()
        {
            // Builds a second manager on the same CAppDataAll, so both share the template, picture
            // and file managers. The password, current entry, save-file flag, creation date,
            // header size, data size and m_strID are copied field by field.
            CIDDataMgr IDDataMgr;

            IDDataMgr = new CIDDataMgr(m_AppDataAll, getDBDir(), getDBFileName());

            IDDataMgr.setPass(getPass());
            IDDataMgr.setIDDataCur(getIDDataCur());
            IDDataMgr.SetHasSaveFile(isHasSaveFile());
            IDDataMgr.setDateCreated(getDateCreated());

            IDDataMgr.m_iDataHeadSize = m_iDataHeadSize;
            IDDataMgr.m_iDataSize = m_iDataSize;
            IDDataMgr.m_strID = m_strID;

            // AddRange copies references into a new list, so adding or removing entries in the
            // copy does not affect the original. Each CIDData object, however, is shared, and an
            // edit to an entry shows in both managers.
            IDDataMgr.m_lstIDData.AddRange(m_lstIDData);

            return IDDataMgr;
        }

        //IDManager XML 関連

        /// <summary>
        /// XML形式（IDManager）読み込み
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <returns></returns>
        public bool ReadXMLFromIDManager(string strFullPath, BackgroundWorker bgWorker)
        {
            // Returns false after showing a message when the XML does not parse, when familyName
            // or givenName is missing, or when the walk throws for any reason; otherwise it
            // returns true, including after a cancellation stopped the walk early. Only
            // XmlException is caught around the load, so other load errors, such as a missing
            // file, propagate to the caller.
            XmlDocument doc = new XmlDocument();
            FileStream fs = null;

            try
            {
                fs = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
                doc.Load(fs);
            }
            catch (XmlException ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            XmlElement elmRoot = doc.DocumentElement; //ルートノードへのアクセス

            // GetElementsByTagName searches every descendant with a case-sensitive name match, so
            // the tag may sit at any depth; at least one match is required before anything is
            // imported.
            if (elmRoot.GetElementsByTagName("familyName").Count < 1)
            {
                MessageBox.Show(Resources.Msg_Error_Xml_IDManager_NO, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                CFuncGen.d("ReadXMLDOMFromIDManager", "familyNameがありません。");
                fs.Close();
                return false;
            }
            if (elmRoot.GetElementsByTagName("givenName").Count < 1)
            {
                MessageBox.Show(Resources.Msg_Error_Xml_IDManager_NO, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                CFuncGen.d("ReadXMLDOMFromIDManager", "givenNameがありません。");
                fs.Close();
                return false;
            }

            // The root's children are walked with a null parent, which is what marks them as top
            // level in GetChildNodeFromIDManagerList.
            XmlNodeList lstXMLNdChild = elmRoot.ChildNodes;

            try
            {
                // Any exception from the walk, such as a field element directly under the root, an
                // unparsable dateadd or a bad issue date, produces the same generic format
                // message. Nothing here removes entries that AddIDData registered before the
                // failure.
                GetChildNodeFromIDManagerList(null, lstXMLNdChild, bgWorker);
            }
            catch (Exception)
            {
                fs.Close();
                MessageBox.Show(Resources.Msg_Error_Xml_IDManager_NO, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            fs.Close();

            return true;
        }

        /// <summary>
        /// DataItem一覧の取得
        /// </summary>
        /// <param name="IDDataParent"></param>
        /// <param name="lstXMLNdChild"></param>
        private void GetChildNodeFromIDManagerList(CIDData IDDataParent, XmlNodeList lstXMLNdChild, BackgroundWorker bgWorker)
        {
            // Walks one level of an IDManager document and calls itself for each folder or item.
            // The owner-profile tags listed below are ignored. "folder" and "item" become CIDData
            // nodes. Every other element becomes a CIDItem on IDDataParent, whose template and
            // sort number are chosen by tag name. After the loop, that parent's items are sorted
            // once by the registry setting.
            int iMax = 0;

            iMax = lstXMLNdChild.Count;
            for (int i = 0; i < iMax; i++)
            {
                // A cancellation stops this level and the levels above it but still lets the sort
                // below run for the current parent, leaving a partly built tree in the list.
                if (bgWorker.CancellationPending) break;

                XmlNode xmlNdCur = lstXMLNdChild[i];
                // Text, whitespace and comment nodes between elements are passed over without
                // effect.
                if (xmlNdCur.NodeType == XmlNodeType.Element)
                {
                    if (IDDataParent == null)
                    {
                        double dProgress = 0.0;
                        dProgress = Math.Round((70 * ((double)i / iMax)) + 30, 1);
                    }

                    XmlElement xmlElmCur = (XmlElement)xmlNdCur;
                    string strNdNm = xmlElmCur.Name;
                    // Every comparison passes true for ignoreCase, so these profile and
                    // default-name tags are skipped in any letter case and produce neither an
                    // entry nor an item.
                    if (string.Compare(strNdNm, "familyName", true) != 0
                        && string.Compare(strNdNm, "givenName", true) != 0
                        && string.Compare(strNdNm, "familyNamePhonetic", true) != 0
                        && string.Compare(strNdNm, "givenNamePhonetic", true) != 0
                        && string.Compare(strNdNm, "familyNamePhonetic2", true) != 0
                        && string.Compare(strNdNm, "givenNamePhonetic2", true) != 0
                        && string.Compare(strNdNm, "e-mail1", true) != 0 && string.Compare(strNdNm, "e-mail2", true) != 0
                        && string.Compare(strNdNm, "e-mail3", true) != 0 && string.Compare(strNdNm, "zip1", true) != 0
                        && string.Compare(strNdNm, "prefecture1", true) != 0 && string.Compare(strNdNm, "address1", true) != 0
                        && string.Compare(strNdNm, "zip2", true) != 0 && string.Compare(strNdNm, "prefecture2", true) != 0
                        && string.Compare(strNdNm, "address2", true) != 0 && string.Compare(strNdNm, "tel1", true) != 0
                        && string.Compare(strNdNm, "tel2", true) != 0 && string.Compare(strNdNm, "handlename1", true) != 0
                        && string.Compare(strNdNm, "handlename2", true) != 0 && string.Compare(strNdNm, "company", true) != 0
                        && string.Compare(strNdNm, "defaultAccountName", true) != 0 && string.Compare(strNdNm, "defaultPasswordName", true) != 0
                        && string.Compare(strNdNm, "defaultItem1Name", true) != 0 && string.Compare(strNdNm, "defaultItem2Name", true) != 0
                        && string.Compare(strNdNm, "pasteTypeList", true) != 0)
                    {
                        // Both tags create a CIDData node; they differ only in the folder flag set
                        // just below, and both are recursed into so nested folders and items are
                        // read the same way.
                        if (string.Compare(strNdNm, "folder", true) == 0
                            || string.Compare(strNdNm, "item", true) == 0)
                        {
                            CIDData IDDataChild = new CIDData();

                            AddIDData(IDDataChild);

                            // The sort number comes from GetIDDataSortNoCurrent for the parent,
                            // which is null for top-level nodes; it is assigned after the node has
                            // been registered with AddIDData.
                            IDDataChild.setSortNo(GetIDDataSortNoCurrent(IDDataParent)); //表示順を取得

                            if (string.Compare(strNdNm, "folder", true) == 0)
                            {
                                IDDataChild.setFolder(true);
                            }
                            // GetAttribute returns an empty string when the attribute is absent,
                            // so a folder without a name attribute is imported with an empty name
                            // rather than failing.
                            string strAttName = xmlElmCur.GetAttribute("name");

                            IDDataChild.setName(strAttName);
                            IDDataChild.setParent(IDDataParent); //親を設定

                            //子levelへ
                            XmlNodeList lstXMLNdChild_In;

                            lstXMLNdChild_In = xmlElmCur.ChildNodes;
                            // Recursing with the new node as parent means field elements found
                            // inside it become its items, and nested folder or item elements
                            // become its children.
                            GetChildNodeFromIDManagerList(IDDataChild, lstXMLNdChild_In, bgWorker);
                        }

                        else
                        {
                            // A field element has nowhere to go without an enclosing folder or
                            // item; the exception aborts the whole import and ReadXMLFromIDManager
                            // turns it into its format-error message.
                            if (IDDataParent == null)
                            {
                                throw new Exception("親がnullです。");
                            }

                            CIDItem IDItem = new CIDItem();
                            CTmplDataCore TmplItemMgr = m_AppDataAll.GetTmplMgr().getTmplItemMgr();

                            //Data一覧を取得
                            List<CDTDataCell> lstDTDataCell = new List<CDTDataCell>(xmlElmCur.ChildNodes.Count);
                            // Builds one data cell per child node, text nodes included, all
                            // stamped with the same date. For example, a password element holding
                            // only the text "abc" has one text child and yields one cell
                            // containing "abc". The list is used only if the item ends up with the
                            // password type; otherwise the flat text below is stored.
                            for (int j = 0; j < xmlElmCur.ChildNodes.Count; j++)
                            {
                                CDTDataCell DTDataCell = new CDTDataCell();
                                DateTime dt;
                                // When dateadd is present it must match the month-first IDManager
                                // pattern or ParseExact throws and the import fails; without the
                                // attribute each cell is dated with the current time.
                                dt = xmlElmCur.HasAttribute("dateadd") ? DateTime.ParseExact(xmlElmCur.GetAttribute("dateadd"), DATE_FORMAT_IDMANAGER, null) : DateTime.Now;    //追加日が無いときは今
                                DTDataCell.setdtAdd(dt);
                                DTDataCell.setData(xmlElmCur.ChildNodes[j].InnerText);
                                lstDTDataCell.Add(DTDataCell);
                            }

                            // InnerText joins the text of all descendants and becomes the stored
                            // value for every item type except password.
                            string strInnerText = xmlElmCur.InnerText;

                            // Each recognised tag picks a template by CIDItem.ITEM_TMPL_ID and a
                            // fixed sort number: account 0, password 1, item1 2, item2 3,
                            // serialNumber 4, url 5, e-mail 6, file 7, issueDate 8, expirationDate
                            // 9, comment 11. A tag matching none of these branches still becomes
                            // an item that keeps the new CIDItem's defaults, is named after its
                            // tag, and receives its inner text.
                            if (string.Compare(strNdNm, "account", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ACCOUNT_110004);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(0);
                            }
                            else if (string.Compare(strNdNm, "password", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.PASSWORD_110005);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(1);
                            }
                            else if (string.Compare(strNdNm, "item1", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(2);
                            }
                            else if (string.Compare(strNdNm, "item2", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(3);
                            }
                            else if (string.Compare(strNdNm, "serialNumber", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(4);
                            }
                            else if (string.Compare(strNdNm, "url", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.URL_110100);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(5);
                            }
                            else if (string.Compare(strNdNm, "e-mail", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.EMAIL_ADD_110025);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(6);
                            }
                            else if (string.Compare(strNdNm, "file", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.FILE_110035);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(7);
                            }
                            else if (string.Compare(strNdNm, "issueDate", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.DATE_110015);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(8);

                                // An empty date is kept empty. A non-empty one must be month-first
                                // and is rewritten as year-first date-only text; a mismatch throws
                                // FormatException, which reaches ReadXMLFromIDManager and fails
                                // the import.
                                if (!string.IsNullOrEmpty(strInnerText))
                                {
                                    try
                                    {
                                        strInnerText = DateTime.ParseExact(strInnerText, DATE_FORMAT_IDMANAGER, null).ToString(DATE_FORMAT_DATE);
                                    }
                                    catch (FormatException ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else if (string.Compare(strNdNm, "expirationDate", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.DATE_110015);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(9);

                                // Same conversion as for issueDate: empty stays empty, a
                                // month-first date becomes year-first date-only text, and any
                                // other text fails the import.
                                if (!string.IsNullOrEmpty(strInnerText))
                                {
                                    try
                                    {
                                        strInnerText = DateTime.ParseExact(strInnerText, DATE_FORMAT_IDMANAGER, null).ToString(DATE_FORMAT_DATE);
                                    }
                                    catch (FormatException ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else if (string.Compare(strNdNm, "pasteType", true) == 0)
                            {
                                //貼り付け方法
                                //今回は無視
                                continue;
                            }
                            else if (string.Compare(strNdNm, "comment", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.MULTILINE_110030);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(11);
                            }

                            // The item is attached before its name and data are set; the setters
                            // below then complete the object already held by the parent.
                            IDDataParent.AddItem(IDItem); //親を設定

                            // Only these four fields take their label from the name attribute,
                            // falling back to the tag name when it is empty. Every other item is
                            // named after its tag, so a url element produces an item named "url".
                            if (string.Compare(strNdNm, "account", true) == 0
                                || string.Compare(strNdNm, "password", true) == 0
                                || string.Compare(strNdNm, "item1", true) == 0
                                || string.Compare(strNdNm, "item2", true) == 0)
                            {
                                string strAttName = xmlElmCur.GetAttribute("name");

                                if (strAttName.Length < 1)
                                {
                                    IDItem.setName(strNdNm);
                                }
                                else
                                {
                                    IDItem.setName(strAttName);
                                }
                            }
                            else
                            {
                                IDItem.setName(strNdNm);
                            }

                            // getItemType reports whatever type the branch above left on the item.
                            // Only the password type keeps the dated cell list; every other type
                            // stores the single joined text.
                            if (IDItem.getItemType() == CIDItem.ITEM_TYPE_PASSWORD)
                            {
                                IDItem.setDataList(lstDTDataCell);
                            }
                            else
                            {
                                IDItem.setData(strInnerText);
                            }
                        }
                    }
                } //if (CurrentNode.NodeType == XmlNodeType.Element)
            } //for

            //ソートタイプ
            if (IDDataParent != null)
            {
                // Runs once per parent after all its children are read; top-level calls with a
                // null parent skip it. If the application's key under the current user does not
                // exist, nothing is sorted.
                RegistryKey rkSTMgr = Registry.CurrentUser;
                RegistryKey rkSTIDListMgr = rkSTMgr.OpenSubKey("Software\\lanvero\\IDListMgr");
                if (rkSTIDListMgr != null)
                {
                    // A missing SortTypeDataItem value falls back to CSortMgr.SORT_TYPE_NONE. The
                    // result is cast to int, so the value is expected to be stored as a 32-bit
                    // number.
                    int iSortType = (int)rkSTIDListMgr.GetValue("SortTypeDataItem", CSortMgr.SORT_TYPE_NONE);
                    CSortMgr.SortIDItem(IDDataParent.GetIDItemList(), iSortType);
                    rkSTIDListMgr.Close();
                }

                rkSTMgr.Close();
            }

        }

        //XML形式(IDListMgr)

        /// <summary>
        /// XML形式（IDListMgr）読み込み
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <returns></returns>
        public bool ReadXMLFromIDListMgr(string strFullPath, BackgroundWorker bgWorker)
        {
            // Rejects the file with a message and returns false unless the root carries
            // filetagname equal to SAVE_DATA_TITLE, a filever of at least SAVE_DATA_VER_108 and a
            // fileverx of at least SAVE_DATA_VER_XML. An unreadable datecreated is reported but is
            // not fatal. Exceptions from int.Parse on the version attributes or from the tree walk
            // are not caught here and reach the caller.
            XmlDocument doc = new XmlDocument();
            FileStream fs = null;

            try
            {
                fs = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
                doc.Load(fs);
                fs.Close();     // 読み込んだら閉じる（ヘッダーの誤りや読み込みの例外で開いたままにしない）
            }
            catch (Exception ex)
            {
                if (fs != null) fs.Close();
                MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            XmlElement xmlElmCur = doc.DocumentElement;

            //ファイル種別
            string strAttName = xmlElmCur.GetAttribute("filetagname");
            if (strAttName.Length > 0)
            {
                // The two-argument string.Compare is case-sensitive, so a title that differs from
                // SAVE_DATA_TITLE only in letter case is still rejected.
                if (string.Compare(strAttName, CIDDataMgr.SAVE_DATA_TITLE) != 0)
                {///パスワード管理帳でないとき
                    MessageBox.Show(Resources.Msg_Error_FileTitle_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                //'ファイル発行者IDがありませんでした。パスワード管理者のファイルかどうか確認してください。
                MessageBox.Show(Resources.Msg_Error_FileTitle_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //ファイルバージョン【Rel.1.08以上】
            strAttName = xmlElmCur.GetAttribute("filever");
            if (strAttName.Length > 0)
            {
                // int.Parse throws FormatException for a non-numeric filever; that exception
                // propagates instead of producing the version message.
                if (int.Parse(strAttName) < SAVE_DATA_VER_108)
                {//Rel1.08未満であったとき
                    MessageBox.Show(Resources.Msg_Error_FileVer_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(Resources.Msg_Error_FileVer_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //XMLファイルバージョン【Rel.1.08以上】
            strAttName = xmlElmCur.GetAttribute("fileverx");
            if (strAttName.Length > 0)
            {
                // Both a missing fileverx and one below SAVE_DATA_VER_XML produce the same
                // message.
                if (int.Parse(strAttName) < SAVE_DATA_VER_XML)
                {
                    MessageBox.Show(Resources.Msg_Error_FileVer_XML_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(Resources.Msg_Error_FileVer_XML_Wrong, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //ファイル作成日時
            strAttName = xmlElmCur.GetAttribute("datecreated");
            if (strAttName.Length > 0)
            {
                try
                {
                    // Only the exact DATE_FORMAT layout is accepted. On failure the message is
                    // shown and the manager keeps its previous creation date, and loading
                    // continues.
                    DateTime dt = DateTime.ParseExact(strAttName, DATE_FORMAT, null);
                    setDateCreated(dt);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Unlike the IDManager reader, the root element itself is passed in and its children
            // are read inside the callee; a null parent marks the top level.
            GetXMLChildNodeListFromIDListMgr(null, xmlElmCur, bgWorker);

            fs.Close();

            return true;
        }

        /// <summary>
        /// ブランチ作成（Type:IDListMgr）
        /// </summary>
        /// <param name="IDDataParent"></param>
        /// <param name="xmlElmParent"></param>
        private void GetXMLChildNodeListFromIDListMgr(CIDData IDDataParent, XmlElement xmlElmParent, BackgroundWorker bgWorker)
        {
            // Reads one level of an IDListMgr document. "category" and "item" become CIDData nodes
            // and are recursed into. "inpic" and "infile" are decoded to the temp directory and
            // registered with the picture or file manager. Any other element, including the
            // "dataitems" elements the exporter writes, becomes a CIDItem on IDDataParent.
            // Malformed numbers or dates throw out of the walk to the caller of
            // ReadXMLFromIDListMgr.
            int i = 0;
            int iMax = 0;

            XmlNodeList lstXMLNdChild = xmlElmParent.ChildNodes;

            iMax = lstXMLNdChild.Count;
            for (i = 0; i < iMax; i++)
            {
                if (bgWorker.CancellationPending) break;

                XmlNode xmlNdCur = lstXMLNdChild[i];
                if (xmlNdCur.NodeType == XmlNodeType.Element)
                {
                    if (IDDataParent == null)
                    {

                        double dProgress = Math.Round(80 * ((double)i / iMax), 1);

                    }

                    XmlElement xmlElmCur = (XmlElement)xmlNdCur;
                    string strNdNm = xmlElmCur.Name;

                    // Compared ignoring case, these are the two tags AddXMLChildForIDListMgr
                    // writes for folders and leaf entries.
                    if (string.Compare(strNdNm, "category", true) == 0
                        || string.Compare(strNdNm, "item", true) == 0)
                    {
                        CIDData IDDataChild = new CIDData();

                        AddIDData(IDDataChild);

                        IDDataChild.setSortNo(GetIDDataSortNoCurrent(IDDataParent)); //表示順を取得

                        if (string.Compare(strNdNm, "category", true) == 0)
                        {
                            IDDataChild.setFolder(true);
                        }

                        string strAttName = xmlElmCur.GetAttribute("name");
                        // The name is applied only when non-empty, so a missing attribute leaves
                        // the CIDData's default name.
                        if (strAttName.Length > 0) IDDataChild.setName(strAttName);

                        // Everything after the name, including setParent and the recursion, runs
                        // only when the element has no "folder" attribute. An element that has one
                        // keeps only its name and sort number, and its children are not read.
                        if (xmlElmCur.GetAttribute("folder").Length <= 0)
                        {//フォルダ:1.03
                            strAttName = xmlElmCur.GetAttribute("category");
                            // long.Parse and int.Parse throw on non-numeric text, and that
                            // exception leaves the whole import through ReadXMLFromIDListMgr.
                            if (strAttName.Length > 0) IDDataChild.setCat(long.Parse(strAttName));

                            strAttName = xmlElmCur.GetAttribute("iconno");
                            if (strAttName.Length > 0) IDDataChild.setIconNo(long.Parse(strAttName));

                            strAttName = xmlElmCur.GetAttribute("iconfname");
                            if (strAttName.Length > 0) IDDataChild.SetIconFileName(strAttName);

                            strAttName = xmlElmCur.GetAttribute("sortno");
                            if (strAttName.Length > 0) IDDataChild.setSortNo(int.Parse(strAttName));

                            strAttName = xmlElmCur.GetAttribute("usecount");
                            if (strAttName.Length > 0) IDDataChild.SetUseCount(int.Parse(strAttName));

                            strAttName = xmlElmCur.GetAttribute("nodel");
                            // ChangeStrToBool treats only the exact text "1" as true, matching
                            // ChangeBoolToStr on the export side.
                            if (strAttName.Length > 0) IDDataChild.setNoDel(ChangeStrToBool(strAttName));

                            strAttName = xmlElmCur.GetAttribute("visiblenone");
                            if (strAttName.Length > 0) IDDataChild.setIDVisibleNone(ChangeStrToBool(strAttName));

                            strAttName = xmlElmCur.GetAttribute("datecreated");
                            if (strAttName.Length > 0)
                            {
                                DateTime dt = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                                IDDataChild.setDateCreated(dt);
                            }

                            // Counts how many of datemod1 to datemod3 are present; a missing one
                            // keeps DateTime(0) as its placeholder.
                            int iCntDateMod = 0;
                            DateTime dtDateMod1 = new DateTime(0);
                            strAttName = xmlElmCur.GetAttribute("datemod1");
                            if (strAttName.Length > 0)
                            {
                                iCntDateMod++;
                                dtDateMod1 = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                            }

                            DateTime dtDateMod2 = new DateTime(0);
                            strAttName = xmlElmCur.GetAttribute("datemod2");
                            if (strAttName.Length > 0)
                            {
                                iCntDateMod++;
                                dtDateMod2 = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                            }

                            DateTime dtDateMod3 = new DateTime(0);
                            strAttName = xmlElmCur.GetAttribute("datemod3");
                            if (strAttName.Length > 0)
                            {
                                iCntDateMod++;
                                dtDateMod3 = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                            }

                            // The array is sized to the count and filled slot by slot from
                            // datemod1 upward, matching the consecutive datemod1, datemod2 and so
                            // on that the exporter writes. For example, datemod1 and datemod2
                            // present give a count of 2 and an array holding those two dates. With
                            // no datemod attributes setDateMod is not called.
                            if (iCntDateMod > 0)
                            {
                                int iCurDate = 0;
                                DateTime[] dtDateMod = new DateTime[iCntDateMod];
                                dtDateMod[iCurDate] = dtDateMod1;
                                iCurDate++;
                                if (iCurDate < iCntDateMod) dtDateMod[iCurDate] = dtDateMod2;
                                iCurDate++;
                                if (iCurDate < iCntDateMod) dtDateMod[iCurDate] = dtDateMod3;
                                iCurDate++;

                                IDDataChild.setDateMod(dtDateMod);
                            }

                            // The parent is linked before recursing; nested categories, items and
                            // field elements inside this element are then read with this node as
                            // their parent.
                            IDDataChild.setParent(IDDataParent); //親を設定

                            GetXMLChildNodeListFromIDListMgr(IDDataChild, xmlElmCur, bgWorker);
                        }
                    }
                    else if (string.Compare(strNdNm, "inpic", true) == 0)
                    {
                        // An inpic element is used only when id, name and fs are all non-empty; if
                        // any is missing, the element is skipped silently.
                        string strParam = xmlElmCur.GetAttribute("id");
                        if (strParam.Length >= 1)
                        {
                            string strParam1 = xmlElmCur.GetAttribute("name");
                            if (strParam1.Length >= 1)
                            {
                                string strParam2 = xmlElmCur.GetAttribute("fs");
                                if (strParam2.Length >= 1)
                                {
                                    long lID = long.Parse(strParam);
                                    // CombineInDir throws IOException when the stored name would
                                    // resolve outside the temp directory; that exception ends the
                                    // import.
                                    string strFile = CombineInDir(CFuncGen.GetTmpDirPath(), strParam1);

                                    int iSize = System.Convert.ToInt32(strParam2);

                                    CPicMgr PicMgr;
                                    PicMgr = m_AppDataAll.GetPicMgr();
                                    // The picture is registered with the plan-include state before
                                    // its bytes are written, so a write failure leaves the
                                    // CPicData entry in the manager.
                                    CPicData PicData = new CPicData(lID, strFile, true);
                                    PicMgr.AddPic(PicData);

                                    PicData.setPicFileSize(iSize);
                                    PicData.setPicState(CPicData.PIC_STATE_PLAN_INCLUDE);

                                    // The element's text is the CDATA that
                                    // AddPicDataElementForIDListMgr wrote; FromBase64String throws
                                    // FormatException if it is not valid Base64.
                                    byte[] b = System.Convert.FromBase64String(xmlElmCur.InnerText);

                                    FileStream fs = null;
                                    try
                                    {
                                        // FileMode.Create replaces any existing temp file of the
                                        // same name with the decoded bytes.
                                        fs = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                                        fs.Write(b, 0, b.Length);
                                    }
                                    catch (FileNotFoundException ex)
                                    {
                                        if (fs != null)
                                        {
                                            fs.Close();
                                            fs = null;
                                        }
                                        throw ex;
                                    }
                                    catch (IOException ex)
                                    {
                                        if (fs != null)
                                        {
                                            fs.Close();
                                            fs = null;
                                        }
                                        throw ex;
                                    }
                                    finally
                                    {
                                        // The finally block closes the stream on success. The
                                        // catch blocks have already closed it and set it to null
                                        // before rethrowing, so it is not closed a second time.
                                        if (fs != null)
                                        {
                                            fs.Close();
                                            fs = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (string.Compare(strNdNm, "infile", true) == 0)
                    {
                        // Same handling as for inpic, but registered with the file manager and
                        // given the file plan-include state.
                        string strParam = xmlElmCur.GetAttribute("id");
                        if (strParam.Length >= 1)
                        {
                            string strParam1 = xmlElmCur.GetAttribute("name");
                            if (strParam1.Length >= 1)
                            {
                                string strParam2 = xmlElmCur.GetAttribute("fs");
                                if (strParam2.Length >= 1)
                                {
                                    long lID = long.Parse(strParam);
                                    // The same containment check as for pictures: a name resolving
                                    // outside the temp directory throws IOException.
                                    string strFile = CombineInDir(CFuncGen.GetTmpDirPath(), strParam1);

                                    int iSize = System.Convert.ToInt32(strParam2);

                                    CFileMgr FileMgr;
                                    FileMgr = m_AppDataAll.GetFileMgr();
                                    CFileData FileData = new CFileData(lID, strFile, true);
                                    FileMgr.AddFile(FileData);

                                    FileData.setFileSize(iSize);
                                    FileData.setFileState(CFileData.FILE_STATE_PLAN_INCLUDE);

                                    // Decodes the CDATA written by AddFileDataElementForIDListMgr;
                                    // invalid Base64 throws and aborts the import.
                                    byte[] b = System.Convert.FromBase64String(xmlElmCur.InnerText);

                                    FileStream fs = null;
                                    try
                                    {
                                        fs = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                                        fs.Write(b, 0, b.Length);
                                    }
                                    catch (FileNotFoundException ex)
                                    {
                                        if (fs != null)
                                        {
                                            fs.Close();
                                            fs = null;
                                        }
                                        throw ex;
                                    }
                                    catch (IOException ex)
                                    {
                                        if (fs != null)
                                        {
                                            fs.Close();
                                            fs = null;
                                        }
                                        throw ex;
                                    }
                                    finally
                                    {
                                        if (fs != null)
                                        {
                                            fs.Close();
                                            fs = null;
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Any element not matched above becomes a field item. The template is
                        // applied first, so the explicit attributes read after it take precedence
                        // over template values.
                        CIDItem IDItemChild = new CIDItem();

                        CTmplDataCore TmplItemMgr = m_AppDataAll.GetTmplMgr().getTmplItemMgr();

                        // An unknown template ID makes GetTmplItem return null, and the item falls
                        // back to the one-line template. Without a tmplid attribute no template is
                        // applied at all.
                        string strAttName = xmlElmCur.GetAttribute("tmplid");
                        if (strAttName.Length > 0)
                        {
                            long TmplID = System.Convert.ToInt64(strAttName);
                            CTmplItem TmplItemData = m_AppDataAll.GetTmplMgr().getTmplItemMgr().GetTmplItem(TmplID);

                            if (TmplItemData == null)
                            {
                                TmplItemData = m_AppDataAll.GetTmplMgr().getTmplItemMgr().GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                            }

                            IDItemChild.SetIDItemFromTmplItem(TmplItemData, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                        }

                        strAttName = xmlElmCur.GetAttribute("name");
                        if (strAttName.Length > 0) IDItemChild.setName(strAttName);

                        strAttName = xmlElmCur.GetAttribute("sortno");
                        if (strAttName.Length > 0) IDItemChild.setSortNo(int.Parse(strAttName));

                        strAttName = xmlElmCur.GetAttribute("itemtype");
                        // The stored itemtype replaces whatever the template set, and it decides
                        // below whether datacell children become a dated list or a single text.
                        if (strAttName.Length > 0) IDItemChild.setItemType(System.Convert.ToInt64(strAttName));

                        strAttName = xmlElmCur.GetAttribute("iconno");
                        if (strAttName.Length > 0) IDItemChild.setIconNo(System.Convert.ToInt64(strAttName));

                        strAttName = xmlElmCur.GetAttribute("picno");
                        if (strAttName.Length > 0) IDItemChild.SetPicNo(System.Convert.ToInt64(strAttName));

                        strAttName = xmlElmCur.GetAttribute("fileno");
                        if (strAttName.Length > 0) IDItemChild.setFileNo(System.Convert.ToInt64(strAttName));

                        strAttName = xmlElmCur.GetAttribute("noeditname");
                        if (strAttName.Length > 0) IDItemChild.setNoEditName(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("noeditdata");
                        if (strAttName.Length > 0) IDItemChild.setNoEditData(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("noaddclipb");
                        if (strAttName.Length > 0) IDItemChild.setAddClipB(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("noedititemtype");
                        if (strAttName.Length > 0) IDItemChild.setNoEditItemType(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("nodel");
                        if (strAttName.Length > 0) IDItemChild.setNoDel(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("passhide");
                        if (strAttName.Length > 0) IDItemChild.SetPassHide(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("paste");
                        if (strAttName.Length > 0) IDItemChild.SetPasteToOtherApp(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("picinc");
                        if (strAttName.Length > 0) IDItemChild.SetPicInclude(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("fileinc");
                        if (strAttName.Length > 0) IDItemChild.setFileInclude(ChangeStrToBool(strAttName));

                        strAttName = xmlElmCur.GetAttribute("iconfname");
                        if (strAttName.Length > 0) IDItemChild.SetIconFileName(strAttName);

                        // Any child at all, such as a datacell, causes a fresh CSysKeyMgr to be
                        // attached, even if there are no skm elements. An item with no children
                        // keeps whatever key manager it already had.
                        if (xmlElmCur.ChildNodes.Count > 0)
                        {
                            CSysKeyMgr SysKeyMgr;
                            SysKeyMgr = new CSysKeyMgr();
                            IDItemChild.SetSysKeyMgr(SysKeyMgr);

                            try
                            {
                                foreach (XmlNode xmlNdChild in xmlElmCur.ChildNodes)
                                {
                                    // Only skm elements are read here; datacell elements in the
                                    // same child list are handled further down.
                                    if ((xmlNdChild.NodeType == XmlNodeType.Element)
                                        && (string.Compare(xmlNdChild.Name, "skm", true) == 0))
                                    {//assignments
                                        CSysKeyData SysKeyData = new CSysKeyData();
                                        XmlElement xmlElmChild = (XmlElement)xmlNdChild;

                                        string strAtt = xmlElmChild.GetAttribute("no");
                                        // Each attribute is optional; absent ones leave the
                                        // CSysKeyData defaults, and a non-numeric value throws out
                                        // of the import.
                                        if (strAtt.Length > 0) SysKeyData.iNo = int.Parse(strAtt);

                                        strAtt = xmlElmChild.GetAttribute("order");
                                        if (strAtt.Length > 0) SysKeyData.iOrder = int.Parse(strAtt);

                                        strAtt = xmlElmChild.GetAttribute("count");
                                        if (strAtt.Length > 0) SysKeyData.iCount = int.Parse(strAtt);

                                        strAtt = xmlElmChild.GetAttribute("key");
                                        if (strAtt.Length > 0) SysKeyData.strKey = strAtt;

                                        strAtt = xmlElmChild.GetAttribute("sortno");
                                        if (strAtt.Length > 0) SysKeyData.iSortNo = int.Parse(strAtt);

                                        strAtt = xmlElmChild.GetAttribute("alt");
                                        if (strAtt.Length > 0) SysKeyData.bSamePressAlt = ChangeStrToBool(strAtt);

                                        strAtt = xmlElmChild.GetAttribute("shift");
                                        if (strAtt.Length > 0) SysKeyData.bSamePressShift = ChangeStrToBool(strAtt);

                                        strAtt = xmlElmChild.GetAttribute("ctrl");
                                        if (strAtt.Length > 0) SysKeyData.bSamePressCtrl = ChangeStrToBool(strAtt);

                                        SysKeyMgr.AddSysKeyData(SysKeyData);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }

                        strAttName = xmlElmCur.GetAttribute("datecreated");
                        if (strAttName.Length > 0)
                        {
                            DateTime dt = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                            IDItemChild.setDateCreated(dt);
                        }

                        int iCntDateMod = 0;
                        DateTime dtDateMod1 = new DateTime(0);
                        strAttName = xmlElmCur.GetAttribute("datemod1");
                        if (strAttName.Length > 0)
                        {
                            iCntDateMod++;
                            dtDateMod1 = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                        }

                        DateTime dtDateMod2 = new DateTime(0);
                        strAttName = xmlElmCur.GetAttribute("datemod2");
                        if (strAttName.Length > 0)
                        {
                            iCntDateMod++;
                            dtDateMod2 = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                        }

                        DateTime dtDateMod3 = new DateTime(0);
                        strAttName = xmlElmCur.GetAttribute("datemod3");
                        if (strAttName.Length > 0)
                        {
                            iCntDateMod++;
                            dtDateMod3 = DateTime.ParseExact(strAttName, CIDDataMgr.DATE_FORMAT, null);
                        }

                        if (iCntDateMod > 0)
                        {
                            int iCurDate = 0;
                            DateTime[] dtDateMod = new DateTime[iCntDateMod];
                            dtDateMod[iCurDate] = dtDateMod1;
                            iCurDate++;
                            if (iCurDate < iCntDateMod) dtDateMod[iCurDate] = dtDateMod2;
                            iCurDate++;
                            if (iCurDate < iCntDateMod) dtDateMod[iCurDate] = dtDateMod3;
                            iCurDate++;

                            IDItemChild.setDateMod(dtDateMod);
                        }

                        // Password items collect each datacell element with its own dateadd parsed
                        // in DATE_FORMAT; other children such as skm are skipped by name. A
                        // datacell with no dateadd makes ParseExact fail on an empty string and
                        // aborts the import.
                        if (IDItemChild.getItemType() == CIDItem.ITEM_TYPE_PASSWORD)
                        {
                            //Data一覧を取得
                            List<CDTDataCell> lstDTDataCell = new List<CDTDataCell>(xmlElmCur.ChildNodes.Count);
                            for (int j = 0; j < xmlElmCur.ChildNodes.Count; j++)
                            {
                                if (xmlElmCur.ChildNodes[j].Name != "datacell") continue;
                                CDTDataCell DTDataCell = new CDTDataCell();
                                DateTime dt;
                                dt = DateTime.ParseExact(((XmlElement)xmlElmCur.ChildNodes[j]).GetAttribute("dateadd"), DATE_FORMAT, null);
                                DTDataCell.setdtAdd(dt);
                                DTDataCell.setData(xmlElmCur.ChildNodes[j].InnerText);
                                lstDTDataCell.Add(DTDataCell);
                            }

                            IDItemChild.setDataList(lstDTDataCell);
                        }
                        else
                        {
                            // For other types InnerText joins the text of every child; the
                            // exporter writes one datacell per stored cell, so cells "a" and "b"
                            // would be read back as "ab".
                            IDItemChild.setData(xmlElmCur.InnerText);
                        }

                        // Unlike the IDManager reader, the item is attached only after it is fully
                        // populated. IDDataParent is null for elements directly under the root.
                        IDDataParent.AddItem(IDItemChild); //親を設定
                    } //IDItem
                } //if (xmlNdCur.NodeType == XmlNodeType.Element)
            } //for (i = 0; i < iMax; i++)

            //ソートタイプ
            if (IDDataParent != null)
            {
                RegistryKey rkSTMgr = Registry.CurrentUser;
                RegistryKey rkSTIDListMgr = rkSTMgr.OpenSubKey("Software\\lanvero\\IDListMgr");
                if (rkSTIDListMgr != null)
                {
                    int iSortType = (int)rkSTIDListMgr.GetValue("SortTypeDataItem", CSortMgr.SORT_TYPE_NONE);
                    CSortMgr.SortIDItem(IDDataParent.GetIDItemList(), iSortType);
                    rkSTIDListMgr.Close();
                }

                rkSTMgr.Close();
            }
        }

        /// <summary>
        /// xmlファイル出力処理
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <returns></returns>
        public bool ExpXMLForIDListMgr(string strFullPath, int iEncType, BackgroundWorker bgWorker)
        {
            // Always returns true. A cancellation skips the remaining phases and the final Save,
            // so the target file is left untouched.
            XmlDocument doc = new XmlDocument();
            //文字コード指定
            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", CFileEnc.GetEncStr(iEncType), null);
            doc.AppendChild(declaration);

            XmlElement elmRoot = doc.CreateElement("root");
            doc.AppendChild(elmRoot);

            // These are the attributes ReadXMLFromIDListMgr checks. filever is written from
            // SAVE_DATA_VER while the reader requires at least SAVE_DATA_VER_108; "os" is written
            // but not read back by the reader.
            elmRoot.SetAttribute("filetagname", SAVE_DATA_TITLE);
            elmRoot.SetAttribute("filever", SAVE_DATA_VER.ToString());
            elmRoot.SetAttribute("fileverx", SAVE_DATA_VER_XML.ToString());
            elmRoot.SetAttribute("os", WRITE_OS_TYPE.ToString());

            //ファイル作成日時
            DateTime dt = getDateCreated();
            // Written in DATE_FORMAT even when the creation date is DateTime(0), so the reader
            // always finds a parsable value.
            elmRoot.SetAttribute("datecreated", dt.ToString(DATE_FORMAT));

            if (dt.CompareTo(new DateTime(0)) != 0)
            {
                try
                {
                    elmRoot.SetAttribute("datecreated", dt.ToString(DATE_FORMAT));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (FormatException ex)
                {
                    MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (!bgWorker.CancellationPending)
            {
                // DATA_PARENT_ROOT selects the top-level entries; AddXMLChildForIDListMgr then
                // descends depth-first from there.
                AddXMLChildForIDListMgr(doc, elmRoot, DATA_PARENT_ROOT);
            }

            if (!bgWorker.CancellationPending)
            {
                // 画像を記録
                AddPicDataElementForIDListMgr(doc, elmRoot, m_AppDataAll);
            }

            if (!bgWorker.CancellationPending)
            {
                // ファイルを記録
                AddFileDataElementForIDListMgr(doc, elmRoot, m_AppDataAll);
            }

            if (!bgWorker.CancellationPending)
            {
                // Saving replaces an existing file at strFullPath.
                doc.Save(strFullPath);
            }

            return true;
        }

        /// <summary>
        /// 子供データの追加
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="elmParent"></param>
        /// <param name="lParentID"></param>
        private void AddXMLChildForIDListMgr(XmlDocument doc, XmlElement elmParent, long lParentID)
        {
            // Writes each child of lParentID as a category or item element. The entry's fields are
            // added as dataitems children first, then its own children are added by recursing with
            // its ID. Every attribute name matches one read by GetXMLChildNodeListFromIDListMgr,
            // and "1"/"0" encodes booleans.
            List<CIDData> lstIDDataWork = GetIDDataListCurrent(lParentID, (int)CIDData.IDDATA_NODE_SELECT_TYPE.EXIST_FOLDER_AND_ITEM);
            foreach (CIDData IDDataChildWork in lstIDDataWork)
            {
                string strIDData = "";
                if (IDDataChildWork.isFolder())
                {
                    strIDData = "category";
                }
                else
                {
                    strIDData = "item";
                }

                XmlElement elmChildWork = doc.CreateElement(strIDData);
                elmChildWork.SetAttribute("name", IDDataChildWork.getName());
                elmChildWork.SetAttribute("category", IDDataChildWork.getCat().ToString());
                elmChildWork.SetAttribute("iconno", IDDataChildWork.getIconNo().ToString());
                elmChildWork.SetAttribute("iconfname", IDDataChildWork.GetIconFileName());
                elmChildWork.SetAttribute("sortno", IDDataChildWork.getSortNo().ToString());
                elmChildWork.SetAttribute("usecount", IDDataChildWork.GetUseCount().ToString());
                elmChildWork.SetAttribute("nodel", ChangeBoolToStr(IDDataChildWork.isNoDel()));
                elmChildWork.SetAttribute("visiblenone", ChangeBoolToStr(IDDataChildWork.isIDVisibleNone()));

                DateTime dt = IDDataChildWork.getDateCreated();
                // DateTime(0) is treated as "no date", so datecreated is left out and the reader
                // keeps its default.
                if (dt.CompareTo(new DateTime(0)) != 0)
                {
                    elmChildWork.SetAttribute("datecreated", dt.ToString(DATE_FORMAT));
                }

                DateTime[] dtDateMod = IDDataChildWork.getDateMod();
                // Dates are numbered from 1 in array order, so a two-element array becomes
                // datemod1 and datemod2. The reader looks for datemod1 to datemod3 only.
                if (dtDateMod != null)
                {
                    int iCurDate = 1;
                    foreach (DateTime dtWork in dtDateMod)
                    {
                        elmChildWork.SetAttribute("datemod" + iCurDate.ToString(), dtWork.ToString(DATE_FORMAT));

                        iCurDate++;
                    }
                }


                // The element is attached before its contents are added. Within it, the entry's
                // dataitems come first, followed by its nested categories and items.
                elmParent.AppendChild(elmChildWork);

                List<CIDItem> lstIDItemWork = IDDataChildWork.GetIDItemList();

                foreach (CIDItem IDItemChildWork in lstIDItemWork)
                {
                    AddIDItemElementForIDListMgr(doc, elmChildWork, IDItemChildWork);
                }

                AddXMLChildForIDListMgr(doc, elmChildWork, IDDataChildWork.getID());
            }
        }

        /// <summary>
        /// 項目情報を取得
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="elmParent"></param>
        /// <param name="IDItem"></param>
        private void AddIDItemElementForIDListMgr(XmlDocument doc, XmlElement elmParent, CIDItem IDItem)
        {
            // Serialises one field item as a dataitems element. It carries flags as "1"/"0", an
            // skm child per system-key entry, and a numbered datacell child per stored value. This
            // element is what the reader's fallback branch turns back into a CIDItem.
            XmlElement elmChildWork = doc.CreateElement("dataitems");

            elmChildWork.SetAttribute("name", IDItem.getName());

            elmChildWork.SetAttribute("sortno", IDItem.getSortNo().ToString());

            elmChildWork.SetAttribute("itemtype", IDItem.getItemType().ToString());

            elmChildWork.SetAttribute("iconno", IDItem.getIconNo().ToString());
            elmChildWork.SetAttribute("picno", IDItem.getPicNo().ToString());
            elmChildWork.SetAttribute("fileno", IDItem.getFileNo().ToString());

            // tmplid holds the ID of the template item's parent, as returned by getTmplDataParent.
            // It stays 0 when the item has no template or the template has no parent.
            long lTmplID = 0;
            CTmplItem tItem = IDItem.getTmplItem();
            if (tItem != null)
            {
                if (tItem.getTmplDataParent() != null)
                {
                    lTmplID = tItem.getTmplDataParent().getID();
                }
            }
            elmChildWork.SetAttribute("tmplid", lTmplID.ToString());

            elmChildWork.SetAttribute("noeditname", ChangeBoolToStr(IDItem.isNoEditName()));
            elmChildWork.SetAttribute("noeditdata", ChangeBoolToStr(IDItem.isNoEditData()));
            elmChildWork.SetAttribute("noedititemtype", ChangeBoolToStr(IDItem.isNoEditItemType()));
            elmChildWork.SetAttribute("noaddclipb", ChangeBoolToStr(IDItem.isAddClipB()));
            elmChildWork.SetAttribute("nodel", ChangeBoolToStr(IDItem.isNoDel()));

            elmChildWork.SetAttribute("passhide", ChangeBoolToStr(IDItem.isPassHide()));
            elmChildWork.SetAttribute("paste", ChangeBoolToStr(IDItem.isPasteToOtherApp()));

            elmChildWork.SetAttribute("picinc", ChangeBoolToStr(IDItem.isPicInclude()));
            elmChildWork.SetAttribute("fileinc", ChangeBoolToStr(IDItem.isFileInclude()));
            elmChildWork.SetAttribute("iconfname", IDItem.GetIconFileName());

            // Each key entry becomes an skm child carrying the same attribute names the reader
            // parses. The loop assumes GetSysKeyMgr returns a manager.
            foreach (CSysKeyData SysKeyData in IDItem.GetSysKeyMgr().GetSysKeyDataList())
            {
                XmlElement elmSksChild = doc.CreateElement("skm");
                elmChildWork.AppendChild(elmSksChild);
                elmSksChild.SetAttribute("no", SysKeyData.iNo.ToString());
                elmSksChild.SetAttribute("order", SysKeyData.iOrder.ToString());
                elmSksChild.SetAttribute("count", SysKeyData.iCount.ToString());
                elmSksChild.SetAttribute("key", SysKeyData.strKey);
                elmSksChild.SetAttribute("sortno", SysKeyData.iSortNo.ToString());
                elmSksChild.SetAttribute("alt", ChangeBoolToStr(SysKeyData.bSamePressAlt));
                elmSksChild.SetAttribute("shift", ChangeBoolToStr(SysKeyData.bSamePressShift));
                elmSksChild.SetAttribute("ctrl", ChangeBoolToStr(SysKeyData.bSamePressCtrl));
            }

            DateTime dt = IDItem.getDateCreated();
            // Unlike for categories, the item's creation date is written even when it is
            // DateTime(0).
            elmChildWork.SetAttribute("datecreated", dt.ToString(DATE_FORMAT));

            DateTime[] dtDateMod = IDItem.getDateMod();
            if (dtDateMod != null)
            {
                int iCurDate = 1;
                foreach (DateTime dtWork in dtDateMod)
                {
                    elmChildWork.SetAttribute("datemod" + iCurDate.ToString(), dtWork.ToString(DATE_FORMAT));

                    iCurDate++;
                }
            }

            // Cells are numbered from 1 in list order. The reader finds cells by element name and
            // document order and does not read "no".
            int iChildCnt = 1;
            foreach (CDTDataCell DTDataCell in IDItem.getDataList())
            {
                XmlElement elmChildChild = doc.CreateElement("datacell");
                elmChildWork.AppendChild(elmChildChild);

                // The value goes in as a text node, so characters such as '<' or '&' are escaped
                // by the XML writer and come back unchanged through InnerText.
                elmChildChild.AppendChild(doc.CreateTextNode(DTDataCell.getData()));

                DateTime dtadd = DTDataCell.getdtAdd();
                elmChildChild.SetAttribute("no", iChildCnt.ToString());
                elmChildChild.SetAttribute("dateadd", dtadd.ToString(DATE_FORMAT));

                iChildCnt++;
            }

            elmParent.AppendChild(elmChildWork);
        }

        /// <summary>
        /// Reads the encrypted database at the current manager's path and embeds the bytes of every
        /// picture whose state is INCLUDED or INCLUDED_EXISTS as Base64 CDATA in an inpic element.
        /// The password and IV come from that manager and the file header. Every record must be
        /// consumed or skipped exactly, or all later reads fall out of step. A missing database
        /// file only logs and returns; a null header adds nothing.
        /// </summary>
        private void AddPicDataElementForIDListMgr(XmlDocument doc, XmlElement elmParent, CAppDataAll AppDataAll)
        {
            if (!File.Exists(m_AppDataAll.GetIDDataMgr().GetDBFullPath()))
            {
                CFuncGen.d("AddPicDataElementForIDListMgr", "FileNotFound-" + AppDataAll.GetIDDataMgr().GetDBFullPath());
                return;
            }

            FileStream fs = null;
            try
            {
                fs = new FileStream(AppDataAll.GetIDDataMgr().GetDBFullPath(), FileMode.Open, FileAccess.Read);

                CPicMgr PicMgr = AppDataAll.GetPicMgr();

                CDBFileHead FileHead = CMyCrypt.GetDBFileHead(fs);

                if (FileHead != null)
                {
                    CMyCrypt c = new CMyCrypt(AppDataAll.GetIDDataMgr().getPass(), FileHead.bytIVData);

                    // Each of the two leading blocks is a length followed by that many bytes,
                    // skipped relative to the current position. A length of 128, for example,
                    // moves the stream 128 bytes past the length field.
                    int iBuff = c.ReadInt(fs);
                    fs.Seek(iBuff, SeekOrigin.Current);
                    iBuff = c.ReadInt(fs);
                    fs.Seek(iBuff, SeekOrigin.Current);

                    // A zero or negative count runs no iterations and adds no elements.
                    int iCount = c.ReadInt(fs);
                    for (int iCurr = 0; iCurr < iCount; iCurr++)
                    {
                        // The int and string at the start of each record must be read to reach the
                        // long ID that identifies the picture in PicMgr.
                        int iBuff2 = c.ReadInt(fs);
                        string strBuff3 = c.ReadString(fs);
                        long lID = c.ReadLong(fs);

                        CPicData PicData;
                        PicData = PicMgr.GetPictureData(lID);
                        if (PicData != null)
                        {
                            if ((PicData.getPicState() == CPicData.PIC_STATE_INCLUDED)
                                || (PicData.getPicState() == CPicData.PIC_STATE_INCLUDED_EXISTS))
                            {
                                XmlElement elmChildWork = doc.CreateElement("inpic");
                                elmChildWork.SetAttribute("id", PicData.getID().ToString());
                                elmChildWork.SetAttribute("name", PicData.GetFileName());
                                elmChildWork.SetAttribute("fs", PicData.getPicFileSize().ToString());

                                // ReadByte consumes this record's payload through the same cipher
                                // object, leaving the stream at the start of the next record.
                                string strAttData = System.Convert.ToBase64String(c.ReadByte(fs));

                                System.Xml.XmlCDataSection AttData = doc.CreateCDataSection(strAttData);
                                elmChildWork.AppendChild(AttData);

                                elmParent.AppendChild(elmChildWork);
                            }
                            else
                            {
                                // For a picture that is not embedded, the payload is skipped by
                                // its length prefix so the next record is read from the right
                                // offset.
                                int iSizeCnt = c.ReadInt(fs);
                                fs.Seek(iSizeCnt, SeekOrigin.Current);
                            }
                        }
                        else
                        {
                            // Records whose ID is unknown to PicMgr are skipped the same way.
                            int iSizeCnt = c.ReadInt(fs);
                            fs.Seek(iSizeCnt, SeekOrigin.Current);
                        }
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed on every path; exceptions rethrown above reach
                // ExpXMLForIDListMgr's caller unchanged in type.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Mirrors AddPicDataElementForIDListMgr for attached files. It reads the same header and
        /// skips two blocks in the same way, then embeds each record whose file state is INCLUDED
        /// or INCLUDED_EXISTS as an infile element; other records are skipped by their length
        /// prefix.
        /// </summary>
        private void AddFileDataElementForIDListMgr(XmlDocument doc, XmlElement elmParent, CAppDataAll AppDataAll)
        {
            if (!File.Exists(AppDataAll.GetIDDataMgr().GetDBFullPath()))
            {
                CFuncGen.d("AddFileDataElementForIDListMgr", "FileNotFound-" + AppDataAll.GetIDDataMgr().GetDBFullPath());
                return;
            }

            FileStream fs = null;
            try
            {
                fs = new FileStream(AppDataAll.GetIDDataMgr().GetDBFullPath(), FileMode.Open, FileAccess.Read);

                CFileMgr FileMgr = m_AppDataAll.GetFileMgr();

                CDBFileHead FileHead = CMyCrypt.GetDBFileHead(fs);

                if (FileHead != null)
                {
                    CMyCrypt c = new CMyCrypt(AppDataAll.GetIDDataMgr().getPass(), FileHead.bytIVData);

                    int iBuff = c.ReadInt(fs);
                    fs.Seek(iBuff, SeekOrigin.Current);
                    iBuff = c.ReadInt(fs);
                    fs.Seek(iBuff, SeekOrigin.Current);

                    int iCount = c.ReadInt(fs);
                    for (int iCurr = 0; iCurr < iCount; iCurr++)
                    {
                        int iBuff2 = c.ReadInt(fs);
                        string strBuff3 = c.ReadString(fs);
                        long lID = c.ReadLong(fs);

                        CFileData FileData;
                        // Records are matched by ID in the file manager taken from m_AppDataAll;
                        // an unknown ID is skipped so the stream stays aligned.
                        FileData = FileMgr.GetFileData(lID);
                        if (FileData != null)
                        {
                            if ((FileData.getFileState() == CFileData.FILE_STATE_INCLUDED)
                                || (FileData.getFileState() == CFileData.FILE_STATE_INCLUDED_EXISTS))
                            {
                                XmlElement elmChildWork = doc.CreateElement("infile");
                                elmChildWork.SetAttribute("id", FileData.getID().ToString());
                                elmChildWork.SetAttribute("name", FileData.GetFileName());
                                elmChildWork.SetAttribute("fs", FileData.getFileSize().ToString());

                                // The payload is consumed here, so no length-prefixed skip is
                                // needed for this record.
                                string strAttData = System.Convert.ToBase64String(c.ReadByte(fs));

                                System.Xml.XmlCDataSection AttData = doc.CreateCDataSection(strAttData);
                                elmChildWork.AppendChild(AttData);

                                elmParent.AppendChild(elmChildWork);
                            }
                            else
                            {
                                int iSizeCnt = c.ReadInt(fs);
                                fs.Seek(iSizeCnt, SeekOrigin.Current);
                            }
                        }
                        else
                        {
                            int iSizeCnt = c.ReadInt(fs);
                            fs.Seek(iSizeCnt, SeekOrigin.Current);
                        }
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Resolves strName against strDir and throws IOException if the result lies outside that
        /// directory. For example, "sub" plus a separator plus "a.png" passes, while a name
        /// beginning "..\" or a rooted path fails. The prefix keeps a trailing separator so a
        /// sibling directory whose name merely starts the same way does not match. An empty
        /// directory is checked against the current directory.
        /// </summary>
        private static string CombineInDir(string strDir, string strName)
        {
            string strBase = Path.GetFullPath(string.IsNullOrEmpty(strDir) ? "." : strDir);
            string strPrefix = strBase.EndsWith(Path.DirectorySeparatorChar.ToString()) ? strBase : strBase + Path.DirectorySeparatorChar;
            string strFull = Path.GetFullPath(Path.Combine(strBase, strName));
            if (!strFull.StartsWith(strPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("ファイル名が不正です。");
            }
            // The check uses full paths, but the returned value is the plain Path.Combine of the
            // original arguments.
            return Path.Combine(strDir, strName);
        }

        private string ChangeBoolToStr(bool bData)
        {
            int iData = 0;
            if (bData) iData = 1;
            // True becomes "1" and false "0", the only forms ChangeStrToBool maps back.
            return iData.ToString();
        }

        private bool ChangeStrToBool(string strData)
        {
            bool bData = false;
            // Only the exact text "1" yields true; "true", " 1" or an empty string all yield
            // false.
            if (strData.CompareTo("1") == 0) bData = true;
            return bData;
        }

        /// <summary>
        /// KeePass XML形式（KeePass V1）読み込み
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <returns></returns>
        public bool ReadXMLFromKeePassV1(string strFullPath, BackgroundWorker bgWorker)
        {
            // Accepts the file only when its root element is pwlist, compared ignoring case, then
            // walks the root's children with a null parent. Any exception from the walk yields the
            // same not-KeePass message and false. As in the IDManager reader, only XmlException is
            // caught around the load.
            XmlDocument doc = new XmlDocument();
            FileStream fs = null;

            try
            {
                fs = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
                doc.Load(fs);
            }
            catch (XmlException ex)
            {
                fs.Close();
                MessageBox.Show(ex.Message, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            XmlElement elmRoot = doc.DocumentElement; //ルートノードへのアクセス

            if (elmRoot != null)
            {
                if (string.Compare(elmRoot.Name, "pwlist", true) != 0)
                {///KeePassでないとき
                    fs.Close();
                    MessageBox.Show(Resources.Title_Error_XML_Type_KPassV1_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                XmlNodeList lstXMLNdChild = elmRoot.ChildNodes;

                try
                {
                    GetChildNodeFromKeePassV1List(null, lstXMLNdChild, bgWorker);
                }
                catch (Exception)
                {
                    fs.Close();
                    MessageBox.Show(Resources.Title_Error_XML_Type_KPassV1_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                fs.Close();
            }
            else
            {
                fs.Close();
                MessageBox.Show(Resources.Title_Error_XML_Type_KPassV1_None, Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// DataItem一覧の取得
        /// </summary>
        /// <param name="IDDataParent"></param>
        /// <param name="lstXMLNdChild"></param>
        private void GetChildNodeFromKeePassV1List(CIDData IDDataParent, XmlNodeList lstXMLNdChild, BackgroundWorker bgWorker)
        {
            // At the top level each pwentry becomes an entry. Its group text names a folder, found
            // by name or created, and its tree attribute builds ancestor folders. The entry itself
            // is named from its title. The pwentry's own children are then read by a recursive
            // call in which every other tag becomes a CIDItem. After the loop the parent's items
            // are sorted by the registry setting.
            int i = 0;
            int iMax = 0;
            iMax = lstXMLNdChild.Count;

            for (i = 0; i < iMax; i++)
            {
                if (bgWorker.CancellationPending) break;

                XmlNode xmlNdCur = lstXMLNdChild[i];

                if (xmlNdCur.NodeType == XmlNodeType.Element)
                {
                    if (IDDataParent == null)
                    {
                        double dProgress = Math.Round((70 * ((double)i / iMax)) + 30, 1);

                    }

                    XmlElement xmlElmChild = (XmlElement)xmlNdCur;
                    string strNdNm = xmlElmChild.Name;

                    // group and title have already been used to build folders and the entry name,
                    // so they are skipped when fields are read; pwlist is skipped at every level.
                    if (string.Compare(strNdNm, "pwlist", true) != 0 &&
                        string.Compare(strNdNm, "group", true) != 0 &&
                        string.Compare(strNdNm, "title", true) != 0)
                    {
                        if (string.Compare(strNdNm, "pwentry", true) == 0)
                        {
                            CIDData IDDataTop = null;

                            XmlNodeList xmlNdList = xmlElmChild.ChildNodes;

                            //カテゴリデータの作成
                            XmlNodeList xmlNdLstGrp = xmlElmChild.GetElementsByTagName("group");
                            if (xmlNdLstGrp != null && xmlNdLstGrp.Count > 0)
                            {
                                XmlElement xmlElmCat = (XmlElement)xmlNdLstGrp[0];
                                string strCatName = xmlElmCat.InnerText;

                                //このカテゴリは存在しているか？
                                IDDataTop = GetIDDataByCatName(strCatName);

                                if (IDDataTop == null)
                                {
                                    IDDataTop = new CIDData();
                                    AddIDData(IDDataTop);
                                    IDDataTop.setFolder(true);
                                    IDDataTop.setSortNo(GetIDDataSortNoCurrent(IDDataParent));
                                    IDDataTop.setName(strCatName);
                                }

                                string strCurrGroup = xmlElmCat.GetAttribute("tree");
                                if (!string.IsNullOrEmpty(strCurrGroup) && strCurrGroup.Length > 0)
                                {
                                    // tree is split on backslashes and reversed so the nearest
                                    // ancestor comes first. With tree "A\B" and group "C", the
                                    // reversed list is B, A: C's parent becomes B, then B's parent
                                    // becomes A. Each name is looked up or created, and folders
                                    // created here get no sort number.
                                    string[] lstGrp = strCurrGroup.Split('\\');
                                    if (lstGrp != null && lstGrp.Length > 0)
                                    {
                                        CIDData CurIDData = IDDataTop;
                                        Array.Reverse(lstGrp);
                                        foreach (string strGroup in lstGrp)
                                        {
                                            //このカテゴリは存在しているか？
                                            CIDData IDDataGrp = GetIDDataByCatName(strGroup);

                                            if (IDDataGrp == null)
                                            {
                                                IDDataGrp = new CIDData();
                                                AddIDData(IDDataGrp);
                                                IDDataGrp.setFolder(true);
                                                IDDataGrp.setName(strGroup);
                                            }

                                            CurIDData.setParent(IDDataGrp); //親を設定
                                            CurIDData = IDDataGrp; //ここで値を更新する
                                        }
                                    }
                                }
                            }

                            // An entry is created only when a title element exists. A pwentry
                            // without one adds no entry and its fields are not read.
                            XmlNodeList xmlNdLstTitle = xmlElmChild.GetElementsByTagName("title");
                            if (xmlNdLstTitle != null && xmlNdLstTitle.Count > 0)
                            {
                                XmlElement xmlElmCat = (XmlElement)xmlNdLstTitle[0];

                                //IDDataChild作成
                                CIDData IDDataChild = new CIDData();

                                AddIDData(IDDataChild);

                                IDDataChild.setSortNo(GetIDDataSortNoCurrent(IDDataParent)); //表示順を取得

                                IDDataChild.setName(xmlElmCat.InnerText);

                                // Without a group, the entry is not given a parent.
                                if (IDDataTop != null)
                                {
                                    IDDataChild.setParent(IDDataTop);
                                }

                                // The recursion gets the pwentry's direct children, where group
                                // and title are skipped and every other element becomes an item of
                                // this entry.
                                GetChildNodeFromKeePassV1List(IDDataChild, xmlNdList, bgWorker);
                            }
                        }
                        else
                        {
                            // A field element outside any pwentry has no entry to attach to; the
                            // exception makes ReadXMLFromKeePassV1 report the file as not KeePass
                            // V1.
                            if (IDDataParent == null)
                            {
                                throw new Exception("親がnullです。");
                            }

                            CIDItem IDItem = new CIDItem();

                            CTmplDataCore TmplItemMgr = m_AppDataAll.GetTmplMgr().getTmplItemMgr();

                            // Holds the text of each child node separately; a simple field has one
                            // text child, so slot 0 carries its value.
                            string[] lstInnerText = new string[xmlElmChild.ChildNodes.Count];
                            for (int iStrCnt = 0; iStrCnt < (xmlElmChild.ChildNodes.Count); iStrCnt++)
                            {
                                lstInnerText[iStrCnt] = xmlElmChild.ChildNodes[iStrCnt].InnerText;
                            }

                            // Tags map to templates and sort numbers: username 0, password 1,
                            // image 3, uuid 4, url 5, creationtime 6, lastmodtime 7,
                            // lastaccesstime 8, expiretime 9, notes 11. A tag matching none of
                            // these keeps the new CIDItem's defaults but is still named and
                            // filled.
                            if (string.Compare(strNdNm, "username", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ACCOUNT_110004);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(0);
                            }
                            else if (string.Compare(strNdNm, "password", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.PASSWORD_110005);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(1);
                            }

                            else if (string.Compare(strNdNm, "image", true) == 0)
                            {///未知項目
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(3);
                            }
                            else if (string.Compare(strNdNm, "uuid", true) == 0)
                            {///未知項目
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.ONELINE_110000);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(4);
                            }


                            else if (string.Compare(strNdNm, "url", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.URL_110100);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(5);
                            }
                            else if (string.Compare(strNdNm, "creationtime", true) == 0)
                            {///日付
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.DATE_110010);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(6);

                                if (!string.IsNullOrEmpty(lstInnerText[0]))
                                {
                                    try
                                    {
                                        // A value in the form yyyy-MM-ddTHH:mm:ss becomes
                                        // yyyy-MM-dd HH:mm:ss and is then rewritten in
                                        // DATE_FORMAT. Every 'T' is replaced, and text that still
                                        // does not match throws FormatException, which fails the
                                        // import.
                                        lstInnerText[0] = lstInnerText[0].Replace('T', ' ');
                                        //yyyy-MM-dd HH:mm:ss
                                        DateTime dt = DateTime.ParseExact(lstInnerText[0], CIDDataMgr.DATE_FORMAT_KEEPASS_V1, null);
                                        lstInnerText[0] = dt.ToString(CIDDataMgr.DATE_FORMAT);
                                    }
                                    catch (FormatException ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else if (string.Compare(strNdNm, "lastmodtime", true) == 0)
                            {///日付
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.DATE_110010);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(7);

                                if (!string.IsNullOrEmpty(lstInnerText[0]))
                                {
                                    try
                                    {
                                        // Same conversion as for creationtime, applied to the
                                        // first child text only.
                                        lstInnerText[0] = lstInnerText[0].Replace('T', ' ');
                                        //yyyy-MM-dd HH:mm:ss
                                        DateTime dt = DateTime.ParseExact(lstInnerText[0], CIDDataMgr.DATE_FORMAT_KEEPASS_V1, null);
                                        lstInnerText[0] = dt.ToString(CIDDataMgr.DATE_FORMAT);
                                    }
                                    catch (FormatException ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else if (string.Compare(strNdNm, "lastaccesstime", true) == 0)
                            {///日付
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.DATE_110010);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(8);

                                if (!string.IsNullOrEmpty(lstInnerText[0]))
                                {
                                    try
                                    {
                                        // Same conversion; the reformatted text replaces slot 0 so
                                        // it is what gets stored below.
                                        lstInnerText[0] = lstInnerText[0].Replace('T', ' ');
                                        //yyyy-MM-dd HH:mm:ss
                                        DateTime dt = DateTime.ParseExact(lstInnerText[0], CIDDataMgr.DATE_FORMAT_KEEPASS_V1, null);
                                        lstInnerText[0] = dt.ToString(CIDDataMgr.DATE_FORMAT);
                                    }
                                    catch (FormatException ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else if (string.Compare(strNdNm, "expiretime", true) == 0)
                            {///日付
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.DATE_110010);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(9);

                                if (!string.IsNullOrEmpty(lstInnerText[0]))
                                {
                                    try
                                    {
                                        // Same conversion for the expiry time.
                                        lstInnerText[0] = lstInnerText[0].Replace('T', ' ');
                                        //yyyy-MM-dd HH:mm:ss
                                        DateTime dt = DateTime.ParseExact(lstInnerText[0], CIDDataMgr.DATE_FORMAT_KEEPASS_V1, null);
                                        lstInnerText[0] = dt.ToString(CIDDataMgr.DATE_FORMAT);
                                    }
                                    catch (FormatException ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else if (string.Compare(strNdNm, "notes", true) == 0)
                            {
                                CTmplItem tItem = TmplItemMgr.GetTmplItem((long)CIDItem.ITEM_TMPL_ID.MULTILINE_110030);
                                IDItem.SetIDItemFromTmplItem(tItem, m_AppDataAll.GetPicMgr(), m_AppDataAll.GetFileMgr());
                                IDItem.setSortNo(11);
                            }

                            IDDataParent.AddItem(IDItem); //親を設定
                            // KeePass field items are always named after their tag, for example
                            // "username".
                            IDItem.setName(strNdNm);

                            // The dated cell list is used only for password items carrying a
                            // dateadd attribute, parsed in the month-first IDManager format. A
                            // plain KeePass password element without dateadd takes the text
                            // branch.
                            if (IDItem.getItemType() == CIDItem.ITEM_TYPE_PASSWORD && xmlElmChild.HasAttribute("dateadd"))
                            {
                                //Data一覧を取得
                                List<CDTDataCell> lstDTDataCell = new List<CDTDataCell>(xmlElmChild.ChildNodes.Count);
                                for (int j = 0; j < xmlElmChild.ChildNodes.Count; j++)
                                {
                                    CDTDataCell DTDataCell = new CDTDataCell();
                                    DateTime dt;
                                    dt = DateTime.ParseExact(xmlElmChild.GetAttribute("dateadd"), DATE_FORMAT_IDMANAGER, null);
                                    DTDataCell.setdtAdd(dt);
                                    DTDataCell.setData(xmlElmChild.ChildNodes[j].InnerText);
                                    lstDTDataCell.Add(DTDataCell);
                                }
                    
                                IDItem.setDataList(lstDTDataCell);
                            }
                            else
                            {
                                // With exactly one child the possibly reformatted slot 0 is
                                // stored; otherwise the joined InnerText is used, which is an
                                // empty string for an empty element.
                                string strInnerText = (lstInnerText.Length == 1) ? lstInnerText[0] : xmlElmChild.InnerText; //日付は整形した値
                                IDItem.setData(strInnerText);
                            }
                        }
                    }
                } //if (CurrentNode.NodeType == XmlNodeType.Element)
            } //for

            //ソートタイプ
            if (IDDataParent != null)
            {
                // Same registry-driven sort as the other readers; it runs once per entry after its
                // fields are read.
                RegistryKey rkSTMgr = Registry.CurrentUser;
                RegistryKey rkSTIDListMgr = rkSTMgr.OpenSubKey("Software\\lanvero\\IDListMgr");
                if (rkSTIDListMgr != null)
                {
                    int iSortType = (int)rkSTIDListMgr.GetValue("SortTypeDataItem", CSortMgr.SORT_TYPE_NONE);
                    CSortMgr.SortIDItem(IDDataParent.GetIDItemList(), iSortType);
                    rkSTIDListMgr.Close();
                }

                rkSTMgr.Close();
            }

        }


        /* CSVファイルの出力処理 */

        /// <remarks>
        /// ＣＳＶデータの書き出し処理
        /// </remarks>
        /// <param name="strFullPath">
        /// 出力ファイル名
        /// </param>
        public void WriteCSV(string strFullPath)
        {
            // Writes one CSV row per item across every entry in m_lstIDData, in list order rather
            // than tree order. Each row holds the entry name, the type name from
            // GetTmplItemTypeInsert, the item name and the value, all quoted with embedded quotes
            // doubled. Rows end with "\n" and the file is written as UTF-8; Encoding.UTF8 makes
            // File.WriteAllText emit a byte order mark.
            StringBuilder sb = new StringBuilder();

            CTmplDataCore TmplDataMgr = m_AppDataAll.GetTmplMgr().getTmplDataMgr();

            foreach (CIDData IDData in m_lstIDData)
            {
                foreach (CIDItem IDItem in IDData.GetIDItemList())
                {
                    sb.Append("\"" + IDData.getName().Replace("\"", "\"\"") + "\"");     // 値の " は "" にする
                    sb.Append(",");

                    CTmplItemTypeInsert TmplItemTypeInsert = m_AppDataAll.GetTmplMgr().GetTmplItemTypeInsert(IDItem.getItemType());
                    sb.Append("\"" + TmplItemTypeInsert.getName().Replace("\"", "\"\"") + "\"");
                    sb.Append(",");

                    sb.Append("\"" + IDItem.getName().Replace("\"", "\"\"") + "\"");
                    sb.Append(",");

                    // Date items write a single date-only value; every other type writes all of
                    // its data cells.
                    if (IDItem.getItemType() == CIDItem.ITEM_TYPE_DATE)
                    {
                        DateTime dt;
                        string strDate = IDItem.getData();     // 空の日付は空のまま
                        if (strDate.Length > 0)
                        {
                            // DateTime.Parse follows the current culture. Stored text it cannot
                            // read throws FormatException, and the CSV is not written.
                            dt = DateTime.Parse(strDate);
                            strDate = dt.ToString(CIDDataMgr.DATE_FORMAT_DATE);
                        }
                        sb.Append("\"" + strDate + "\"");
                    }
                    else
                    {
                        string strTmp = "";
                        foreach (CDTDataCell DTDataCell in IDItem.getDataList())
                        {
                            // Each cell becomes "[value(date)]" with the date in DATE_FORMAT, so
                            // two cells "a" and "b" produce "[a(...)][b(...)]" within one quoted
                            // field.
                            strTmp = strTmp + "[" + DTDataCell.getData() + "(" + DTDataCell.getdtAdd().ToString(CIDDataMgr.DATE_FORMAT) + ")]";
                        }

                        sb.Append("\"" + strTmp.Replace("\"", "\"\"") + "\"");
                    }

                    sb.Append("\n");
                }
            }

            try
            {
                // Any write failure, such as a locked or unreachable path, is rethrown to the
                // caller.
                File.WriteAllText(strFullPath, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

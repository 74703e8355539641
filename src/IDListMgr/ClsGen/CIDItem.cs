/*
 * Holds one entry of an ID record: a name, a value with its history, a type code, display and edit
 * flags, picture and file links, send-key settings and timestamps. An item is filled either from a
 * template item through SetIDItemFromTmplItem or from another item through setCopyData, and both
 * rebuild the value history as new cells. The value is a list of timestamped cells whose last
 * entry is the current value. For password items, setData and addDataPass share
 * m_bDataPassEditing: the first change appends a cell, later changes overwrite it while typing,
 * and addDataPass confirms it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// CIDItem
/// IDデータのアイテム１件
/// </summary>
namespace IDListMgr.ClsGen
{
    public class CIDItem
    {
        // アイテムタイプ
        public const int ITEM_TYPE_ID = 110000;             // ID
        /// <summary>
        /// ITEM_TYPE_PASSWORD is the only one of these constants that changes behaviour inside this
        /// class: setData uses it to choose between appending a history cell and overwriting the
        /// last one.
        /// </summary>
        public const int ITEM_TYPE_PASSWORD = 110005;       // パスワード
        public const int ITEM_TYPE_TEXT = 110006;           // テキスト
        public const int ITEM_TYPE_DATETIME = 110010;       // 日時
        public const int ITEM_TYPE_DATE = 110015;           // 日付
        public const int ITEM_TYPE_TIME = 110020;           // 時刻
        public const int ITEM_TYPE_MAIL = 110030;           // メール
        public const int ITEM_TYPE_MULTILINE_15 = 110035;   // 複数行15行
        public const int ITEM_TYPE_MULTILINE_25 = 110036;   // 複数行25行
        public const int ITEM_TYPE_MULTILINE_40 = 110037;   // 複数行40行
        public const int ITEM_TYPE_MULTILINE_50 = 110038;   // 複数行50行
        public const int ITEM_TYPE_MULTILINE_IME = 110039;  // 複数行ＩＭＥ
        public const int ITEM_TYPE_PIC = 110040;            // 画像
        public const int ITEM_TYPE_FILE = 110045;           // ファイル
        public const int ITEM_TYPE_URL = 110100;            // ＵＲＬ
        public const int ITEM_TYPE_URL_IE = 110106;         // ＵＲＬ－IE
        public const int ITEM_TYPE_URL_FIREFOX = 110107;    // ＵＲＬ－FireFox
        public const int ITEM_TYPE_URL_CHROME = 110108;     // ＵＲＬ－Chrome
        public const int ITEM_TYPE_URL_SAFARI = 110109;     // ＵＲＬ－Safari
        public const int ITEM_TYPE_URL_OTHER = 110150;      // ＵＲＬ－その他
        public const int ITEM_TYPE_URL_EDGE = 110300;       // ＵＲＬ－Edge
        /// <summary>
        /// Taken from CTmplData's constant, so the item type and the template data type share one
        /// value.
        /// </summary>
        public const int ITEM_TYPE_SYS_KEY_OTHER = CTmplData.TMPL_DATA_TYPE_SYS_KEY_OTHER;    // システムキー

        // システムテンプレートのID
        public enum ITEM_TMPL_ID
        {
            /// <summary>
            /// Not used inside this class; some numbers here match ITEM_TYPE constants above but
            /// carry different names, such as 110030.
            /// </summary>
            ONELINE_110000 = 110000,
            ACCOUNT_110004 = 110004,
            PASSWORD_110005 = 110005,
            DATE_110010 = 110010,
            DATE_110015 = 110015,
            EMAIL_ADD_110025 = 110025,
            MULTILINE_110030 = 110030,
            FILE_110035 = 110035,
            URL_110100 = 110100,
        }

        private long m_lID;
        private string m_strName = String.Empty;
        /// <summary>
        /// Within this class cells are only appended or the last one overwritten, never removed.
        /// </summary>
        private List<CDTDataCell> m_lstDTDataCell = new List<CDTDataCell>();    // 最後が現在の値
        /// <summary>
        /// True after setData on a password item; while it is true, further setData calls overwrite
        /// the last cell instead of appending, until addDataPass clears it.
        /// </summary>
        private bool m_bDataPassEditing = false;    // パスワード入力中（最後の値は未確定）
        private bool m_bMashroom;
        private long m_lItemType;
        private int m_iSortNo;
        private long m_lIconNo;
        private string m_strIconFileName = CTmplItem.ICON_FILE_NAME_DEF_ITEM;
        /// <summary>
        /// Filled from the template's parent data ID; when the template has no parent it keeps its
        /// prior value, which is 0 for a new item.
        /// </summary>
        private long m_lTmplDataIDBase;
        private CTmplItem m_TmplItem;
        private bool m_bNoEditName;
        private bool m_bNoEditData;
        private bool m_bAddClipB;
        private bool m_bNoEditItemType;
        private bool m_bNoDel;
        private bool m_bPassHide;
        private bool m_bPasteToOtherApp;
        private bool m_bPicInclude;
        /// <summary>
        /// Both numbers start at their none markers, and SetIDItemFromTmplItem puts them back
        /// there.
        /// </summary>
        private long m_lPicNo = CPicData.PIC_NO_NONE;
        private bool m_bFileInclude;
        private long m_lFileNo = CFileData.FILE_NO_NONE;
        private CSysKeyMgr m_SysKeyMgr = new CSysKeyMgr();
        /// <summary>
        /// Stamped when the object is constructed; setCopyData overwrites it with the source item's
        /// creation time.
        /// </summary>
        private DateTime m_dtCreated = DateTime.Now;
        /// <summary>
        /// Null until setDateMod or setCopyData assigns it.
        /// </summary>
        private DateTime[] m_dtMods;

        /// <summary>
        /// SetIDItemFromTmplItem テンプレートアイテムの設定をコピーする
        /// </summary>
        public void SetIDItemFromTmplItem(CTmplItem TmplItem, CPicMgr PicMgr, CFileMgr FileMgr)
        {
            // Keeps the template reference itself, so the item sees later changes made to that
            // template object.
            setTmplItem(TmplItem);
            if (TmplItem.getTmplDataParent() != null)
            {
                setTmplDataIDBase(TmplItem.getTmplDataParent().getID());
            }
            setItemType(TmplItem.getItemType());
            setName(TmplItem.getName());
            // Each history cell becomes a new object, so later edits to this item leave the
            // template's data list untouched.
            setDataListCopy(TmplItem.getDataList());
            setSortNo(TmplItem.getSortNo());
            setIconNo(TmplItem.getIconNo());
            SetIconFileName(TmplItem.GetIconFileName());
            setNoEditName(TmplItem.isNoEditName());
            setNoEditData(TmplItem.isNoEditData());
            setAddClipB(TmplItem.isAddClipB());
            setNoEditItemType(TmplItem.isNoEditItemType());
            setNoDel(TmplItem.isNoDel());
            SetPassHide(TmplItem.isPassHide());
            SetPasteToOtherApp(TmplItem.isPasteToOtherApp());
            // The include flags are copied, but the numbers are reset below, so a new item starts
            // with no picture or file attached even when inclusion is enabled.
            SetPicInclude(TmplItem.isPicInclude());
            setFileInclude(TmplItem.isFileInclude());

            // 画像とファイルは新しいアイテムでは未設定
            SetPicNo(CPicData.PIC_NO_NONE);
            setFileNo(CFileData.FILE_NO_NONE);

            // 送信キーは初期値
            CSysKeyMgr SysKeyMgr = new CSysKeyMgr();
            // A fresh manager in AddNewCreate's starting state replaces the current one; no key
            // setting is taken from the template.
            SysKeyMgr.AddNewCreate();
            SetSysKeyMgr(SysKeyMgr);
        }

        /// <summary>
        /// setCopyData 別のアイテムの内容をコピーする
        /// </summary>
        public void setCopyData(CIDItem IDItem)
        {
            // The ID is copied as well, so the copy carries the source's ID until the caller sets
            // another.
            setID(IDItem.getID());
            setName(IDItem.getName());
            setDataListCopy(IDItem.getDataList());
            setMashroom(IDItem.isMashroom());
            setItemType(IDItem.getItemType());
            setSortNo(IDItem.getSortNo());
            setIconNo(IDItem.getIconNo());
            SetIconFileName(IDItem.GetIconFileName());
            setTmplDataIDBase(IDItem.getTmplDataIDBase());
            // The template item is shared by reference, not duplicated.
            setTmplItem(IDItem.getTmplItem());
            setNoEditName(IDItem.isNoEditName());
            setNoEditData(IDItem.isNoEditData());
            setAddClipB(IDItem.isAddClipB());
            setNoEditItemType(IDItem.isNoEditItemType());
            setNoDel(IDItem.isNoDel());
            SetPassHide(IDItem.isPassHide());
            SetPasteToOtherApp(IDItem.isPasteToOtherApp());
            SetPicInclude(IDItem.isPicInclude());
            SetPicNo(IDItem.getPicNo());
            setFileInclude(IDItem.isFileInclude());
            setFileNo(IDItem.getFileNo());
            // Built through CSysKeyMgr's copy constructor rather than sharing the source's manager
            // object.
            SetSysKeyMgr(new CSysKeyMgr(IDItem.GetSysKeyMgr()));
            setDateCreated(IDItem.getDateCreated());
            // Stores the same DateTime array instance as the source, so element changes made
            // through either item show in both.
            setDateMod(IDItem.getDateMod());
        }

        public long getID()
        {
            return m_lID;
        }

        public void setID(long lID)
        {
            m_lID = lID;
        }

        public string getName()
        {
            return m_strName;
        }

        public void setName(string strName)
        {
            m_strName = strName;
        }

        /// <summary>
        /// getData 現在の値（最後のデータ）
        /// </summary>
        public string getData()
        {
            // An empty history yields an empty string, and setData treats an empty list as the
            // signal to append the first cell.
            if (m_lstDTDataCell.Count == 0)
            {
                return "";
            }
            return m_lstDTDataCell[m_lstDTDataCell.Count - 1].getData();
        }

        /// <summary>
        /// setData 現在の値を書き換える（履歴はそのまま。パスワードは確定済みの値を残し、新しい値は addDataPass まで入力中）
        /// </summary>
        public void setData(string strData)
        {
            // Setting the current value again changes nothing, neither the cell's timestamp nor
            // the editing flag.
            if (m_lstDTDataCell.Count > 0 && getData() == strData)
            {
                return;
            }

            // Appends only for the first value, or when a confirmed, non-empty password is about
            // to change. For example, with history [a] and no edit in progress, setData(b) gives
            // [a, b] and sets the flag, and a following setData(bc) gives [a, bc]. A confirmed
            // empty password is overwritten instead of kept.
            if (m_lstDTDataCell.Count == 0 ||
                (getItemType() == ITEM_TYPE_PASSWORD && !m_bDataPassEditing && getData().Length > 0))
            {
                m_lstDTDataCell.Add(new CDTDataCell(strData));
            }
            else
            {
                // Every other case edits the last cell in place and restamps it, so non-password
                // items never grow their history through setData.
                CDTDataCell DTDataCell = m_lstDTDataCell[m_lstDTDataCell.Count - 1];
                DTDataCell.setData(strData);
                DTDataCell.setdtAdd(DateTime.Now);
            }
            // Recomputed after every change: true for password items, so later calls keep
            // overwriting the new cell, and always false for other types.
            m_bDataPassEditing = getItemType() == ITEM_TYPE_PASSWORD;
        }

        /// <summary>
        /// addDataPass パスワードを履歴に加えて現在の値にする
        /// </summary>
        public void addDataPass(string strPass)
        {
            // Confirm path: the cell that setData appended gets its final text. For example, with
            // [a, bc] being edited, addDataPass(bcd) gives [a, bcd] and ends the edit.
            if (m_bDataPassEditing)
            {
                // 入力中の値を確定する
                setData(strPass);
                // Must run after setData, which sets the flag back to true for password items;
                // clearing it first would make setData append another cell instead of overwriting
                // the one being typed.
                m_bDataPassEditing = false;
            }
            else if (m_lstDTDataCell.Count == 0 || getData() != strPass)
            {
                // When no edit is in progress, a different value becomes a new history cell and
                // repeating the current value adds nothing. This path appends whatever the item
                // type is.
                m_lstDTDataCell.Add(new CDTDataCell(strPass));
            }
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller alter this item's history directly.
        /// </summary>
        public List<CDTDataCell> getDataList()
        {
            return m_lstDTDataCell;
        }

        public void setDataList(List<CDTDataCell> lstDTDataCell)
        {
            // Stores the given list itself; setDataListCopy is the variant that keeps the caller's
            // list independent.
            m_lstDTDataCell = lstDTDataCell;
        }

        public void setDataListCopy(List<CDTDataCell> lstDTDataCell)  //コピー
        {
            // Each cell is recreated with its text and add time, so source and copy share no cell
            // objects.
            m_lstDTDataCell = new List<CDTDataCell>(lstDTDataCell.Count);
            foreach (CDTDataCell DTDataCell in lstDTDataCell)
            {
                CDTDataCell DTDataCellNew = new CDTDataCell();
                DTDataCellNew.setData(DTDataCell.getData());
                DTDataCellNew.setdtAdd(DTDataCell.getdtAdd());
                m_lstDTDataCell.Add(DTDataCellNew);
            }
        }

        public bool isMashroom()
        {
            return m_bMashroom;
        }

        public void setMashroom(bool bMashroom)
        {
            m_bMashroom = bMashroom;
        }

        public long getItemType()
        {
            return m_lItemType;
        }

        public void setItemType(long lItemType)
        {
            m_lItemType = lItemType;
        }

        public int getSortNo()
        {
            return m_iSortNo;
        }

        public void setSortNo(int iSortNo)
        {
            m_iSortNo = iSortNo;
        }

        public long getIconNo()
        {
            return m_lIconNo;
        }

        public void setIconNo(long lIconNo)
        {
            m_lIconNo = lIconNo;
        }

        public string GetIconFileName()
        {
            return m_strIconFileName;
        }

        public void SetIconFileName(string strIconFileName)
        {
            m_strIconFileName = strIconFileName;
        }

        public long getTmplDataIDBase()
        {
            return m_lTmplDataIDBase;
        }

        public void setTmplDataIDBase(long lTmplDataIDBase)
        {
            m_lTmplDataIDBase = lTmplDataIDBase;
        }

        public CTmplItem getTmplItem()
        {
            return m_TmplItem;
        }

        public void setTmplItem(CTmplItem TmplItem)
        {
            m_TmplItem = TmplItem;
        }

        public bool isNoEditName()
        {
            return m_bNoEditName;
        }

        public void setNoEditName(bool bNoEditName)
        {
            m_bNoEditName = bNoEditName;
        }

        public bool isNoEditData()
        {
            return m_bNoEditData;
        }

        public void setNoEditData(bool bNoEditData)
        {
            m_bNoEditData = bNoEditData;
        }

        public bool isAddClipB()
        {
            return m_bAddClipB;
        }

        public void setAddClipB(bool bAddClipB)
        {
            m_bAddClipB = bAddClipB;
        }

        public bool isNoEditItemType()
        {
            return m_bNoEditItemType;
        }

        public void setNoEditItemType(bool bNoEditItemType)
        {
            m_bNoEditItemType = bNoEditItemType;
        }

        public bool isNoDel()
        {
            return m_bNoDel;
        }

        public void setNoDel(bool bNoDel)
        {
            m_bNoDel = bNoDel;
        }

        public bool isPassHide()
        {
            return m_bPassHide;
        }

        public void SetPassHide(bool bPassHide)
        {
            m_bPassHide = bPassHide;
        }

        public bool isPasteToOtherApp()
        {
            return m_bPasteToOtherApp;
        }

        public void SetPasteToOtherApp(bool bPasteToOtherApp)
        {
            m_bPasteToOtherApp = bPasteToOtherApp;
        }

        public bool isPicInclude()
        {
            return m_bPicInclude;
        }

        public void SetPicInclude(bool bPicInclude)
        {
            m_bPicInclude = bPicInclude;
        }

        public long getPicNo()
        {
            return m_lPicNo;
        }

        public void SetPicNo(long lPicNo)
        {
            // PIC_NO_NONE means no picture; it is both the default and the value
            // SetIDItemFromTmplItem applies.
            m_lPicNo = lPicNo;
        }

        public bool isFileInclude()
        {
            return m_bFileInclude;
        }

        public void setFileInclude(bool bFileInclude)
        {
            m_bFileInclude = bFileInclude;
        }

        public long getFileNo()
        {
            return m_lFileNo;
        }

        public void setFileNo(long lFileNo)
        {
            m_lFileNo = lFileNo;
        }

        public CSysKeyMgr GetSysKeyMgr()
        {
            return m_SysKeyMgr;
        }

        public void SetSysKeyMgr(CSysKeyMgr SysKeyMgr)
        {
            // Stores the manager by reference; setCopyData passes a new copy and
            // SetIDItemFromTmplItem passes a freshly built one.
            m_SysKeyMgr = SysKeyMgr;
        }

        public DateTime getDateCreated()
        {
            return m_dtCreated;
        }

        public void setDateCreated(DateTime dtCreated)
        {
            m_dtCreated = dtCreated;
        }

        public DateTime[] getDateMod()
        {
            return m_dtMods;
        }

        public void setDateMod(DateTime[] dtMods)
        {
            m_dtMods = dtMods;
        }
    }
}

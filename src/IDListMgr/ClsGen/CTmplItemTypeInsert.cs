/*
 * Holds the settings of one item type for the insert screen: ID and name, a history of values,
 * flags for editing, deleting, masking, the clipboard and pasting, picture and file options,
 * display sizes, icon data, and creation and modification times. The state sits in plain fields
 * behind getter and setter pairs, and none of the setters validate their input. The current value
 * is the last CDTDataCell in the history list, and setData replaces that list with a single cell.
 * AddDateMod builds a new modification-time array of at most five entries but does not store it,
 * so callers pass its result to setDateMod. A static helper reports whether a CTmplData's ID is
 * one of the system data types.
 */
using System;
using System.Collections.Generic;

namespace IDListMgr
{
    namespace ClsGen
    {
        // 挿入画面用項目タイプ情報クラス
        //  M3で使ってない項目があった時は、登録画面で初期化しておくこと
        public class CTmplItemTypeInsert
        {
            /// <summary>
            /// Bit flags that are combined with | into the value passed to setPicTypeFlag. For
            /// example, PNG|JPG gives 0x0005. Test for one type with (getPicTypeFlag() &amp;
            /// PIC_TYPE_JPG) != 0. The default flag value of 0 has no type set.
            /// </summary>
            public const int PIC_TYPE_PNG = 0x0001;
            public const int PIC_TYPE_GIF = 0x0002;
            public const int PIC_TYPE_JPG = 0x0004;
            public const int PIC_TYPE_BMP = 0x0008;


            /// <summary>
            /// Item type ID, which is 0 until setID is called.
            /// </summary>
            private long m_lID = 0;
            private string m_strName = "";                  // 項目名
            /// <summary>
            /// The last element is the current value read by getData. The list is created empty in
            /// the constructor and replaced as a whole by setDataList.
            /// </summary>
            private List<CDTDataCell> m_lstDTDataCell;      // 履歴データのリスト
            private int m_iMaxLength = 16;                  // 入力できる文字数
            private int m_iSortNo = 0;                      // ソート番号 100〜 で更新日時順
            private int m_iFileSizeMax = 0;
            private int m_iPicTypeFlag = 0;
            /// <summary>
            /// Stays -1 until setIconNo stores an icon number.
            /// </summary>
            private long m_lIconNo = -1;
            private bool m_bNoEditName = false;           // 項目名の編集を禁止する
            private bool m_bNoEditData = false;           // データの編集を禁止する
            private bool m_bAddClipB = false;             // クリップボードへコピーする
            private bool m_bNoEditItemType = false;         // 項目タイプの編集を禁止する
            private bool m_bPassHide = false;               // 文字を伏せ字にする
            private bool m_bNoDel = false;                  // 入力内容を削除できないようにする
            private bool m_bPasteToOtherApp = false;           // 他のアプリへのコピペ禁止
            private bool m_bPicInclude = false;               // 画像を登録する
            private bool m_bFileInclude = false;               // ファイルを登録する
            /// <summary>
            /// Default picture view size is 300 wide by 150 high, and the setters accept any int
            /// without a range check.
            /// </summary>
            private int m_iPicImgViewWidth = 300;
            private int m_iPicImgViewHeight = 150;

            private int m_iMTextLines = 5;             // html用

            /// <summary>
            /// Zero ticks, equal to DateTime.MinValue, until setDateCreated stores the creation
            /// time.
            /// </summary>
            private DateTime m_dtCreated = new DateTime(0);           // データベースに作成された
            /// <summary>
            /// Null until setDateMod is called. getDateMod(int) throws on null, while AddDateMod
            /// treats null as an empty history.
            /// </summary>
            private DateTime[] m_dtMod;		// データベースから変更された時間 
            /// <summary>
            /// Starts as the default item icon name from CTmplItem until SetIconFileName replaces
            /// it.
            /// </summary>
            private String m_strIconFileName = CTmplItem.ICON_FILE_NAME_DEF_ITEM;

            // 引数無しのコンストラクタ              
            public CTmplItemTypeInsert()
            {
                // The list must exist before getData or setData runs, since both use it without a
                // null check.
                m_lstDTDataCell = new List<CDTDataCell>();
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

            public bool isNoEditItemType()
            {
                return m_bNoEditItemType;
            }

            public void setNoEditItemType(bool bNoEditItemType)
            {
                m_bNoEditItemType = bNoEditItemType;
            }

            public int getMaxLength()
            {
                return m_iMaxLength;
            }

            public void setMaxLength(int iMaxLength)
            {
                m_iMaxLength = iMaxLength;
            }

            public int getSortNo()
            {
                return m_iSortNo;
            }

            public void setSortNo(int iSortNo)
            {
                m_iSortNo = iSortNo;
            }

            // 項目タイプIDを返す
            public long getID()
            {
                return m_lID;
            }

            // 項目タイプIDを設定する
            public void setID(long lID)
            {
                m_lID = lID;
            }

            // 入力項目名を返す
            public String getName()
            {
                return m_strName;
            }

            // 入力項目名を設定する
            public void setName(String strName)
            {
                m_strName = strName;
            }

            // 単一値を返す
            public String getData()
            {
                String strTemp = "";
                if (m_lstDTDataCell.Count > 0)
                {
                    // An empty history yields "", otherwise the last cell wins. For example, cells
                    // holding "a" then "b" return "b". A null list stored through setDataList
                    // would throw at the Count check.
                    strTemp = m_lstDTDataCell[m_lstDTDataCell.Count - 1].getData();
                }
                return strTemp;
            }

            // 最大件数の履歴リストを返す
            public List<CDTDataCell> getDataList()
            {
                // Returns the live list rather than a copy, so edits made by the caller change
                // this object's history and current value.
                return m_lstDTDataCell;
            }

            // 最大件数の履歴リストを設定する
            public void setDataList(List<CDTDataCell> lstDTDataCell)
            {
                // Keeps the caller's list by reference, so both sides share the same entries
                // afterwards.
                m_lstDTDataCell = lstDTDataCell;
            }

            // 入力項目値を設定する
            public void setData(String strData)
            {
                // Drops every earlier history entry, so the item holds exactly one cell
                // afterwards. If the list was shared through setDataList, the other holder sees
                // the clear as well.
                m_lstDTDataCell.Clear();
                CDTDataCell dtDataCell = new CDTDataCell(strData);
                m_lstDTDataCell.Add(dtDataCell);
            }

            // 作成日時を返す
            public DateTime getDateCreated()
            {
                return m_dtCreated;
            }

            // 作成日時を設定する
            public void setDateCreated(DateTime dtCreated)
            {
                m_dtCreated = dtCreated;
            }

            // 変更日時リストを返す
            public DateTime[] getDateMod()
            {
                return m_dtMod;
            }

            // 指定位置の変更日時を返す
            public DateTime getDateMod(int iIndex)
            {
                // There is no null or bounds check, so this throws when no array was set or when
                // the index falls outside it.
                return m_dtMod[iIndex];
            }
            // 変更日時リストを設定する
            public void setDateMod(DateTime[] dtMods)
            {
                m_dtMod = dtMods;
            }

            // 変更日時リストにDateTimeを追加する
            public DateTime[] AddDateMod(DateTime dtMod)
            {
                // A null history counts as zero entries. The first call therefore returns a
                // one-element array, and the copy loop runs zero times.
                int iItemCount = m_dtMod == null ? 0 : m_dtMod.Length;

                // The length grows by one until it reaches five. At five or more it stays the
                // same, and the oldest entry is dropped instead.
                if (iItemCount < 5)
                {
                    iItemCount++;
                }

                DateTime[] dtModTemp = new DateTime[iItemCount];

                for (int i = 0; i < iItemCount - 1; i++)
                {
                    // The source index keeps the newest old entries. With 5 stored, the length
                    // stays 5 and m_dtMod[1..4] go to slots 0..3. With 2 stored, the length
                    // becomes 3 and m_dtMod[0..1] go to slots 0..1.
                    dtModTemp[i] = m_dtMod[m_dtMod.Length - iItemCount + 1 + i];     // 満杯なら最も古いものを捨てる
                }

                // The new time always takes the last slot, so entries stay ordered oldest to
                // newest by call order.
                dtModTemp[iItemCount - 1] = dtMod;

                // Returns a fresh array without storing it. m_dtMod stays unchanged until the
                // caller passes this result to setDateMod.
                return dtModTemp;
            }

            // アドインモードで、クリップボードへ保存するかどうか
            public bool isAddClipB()
            {
                return m_bAddClipB;
            }

            // アドインモードで、クリップボードへ保存するかどうかを設定する
            public void setAddClipB(bool bAddClipB)
            {
                m_bAddClipB = bAddClipB;
            }

            // アイコン番号を返す
            public long getIconNo()
            {
                return m_lIconNo;
            }

            // アイコン番号を設定する
            public void setIconNo(long lIconNo)
            {
                m_lIconNo = lIconNo;
            }

            // 文字を伏せ字にする
            public bool isPassHide()
            {
                return m_bPassHide;
            }

            // 文字を伏せ字にする
            public void setPassHide(bool bPassHide)
            {
                m_bPassHide = bPassHide;
            }

            // 項目を削除できないようにする
            public bool isNoDel()
            {
                return m_bNoDel;
            }

            // 項目を削除できないようにする
            public void setNoDel(bool bNoDel)
            {
                m_bNoDel = bNoDel;
            }

            // 他のアプリへのコピペ禁止
            public bool isPasteToOtherApp()
            {
                return m_bPasteToOtherApp;
            }

            // 他のアプリへのコピペ禁止
            public void setPasteToOtherApp(bool bPasteToOtherApp)
            {
                m_bPasteToOtherApp = bPasteToOtherApp;
            }

            // 画像を登録する
            public bool isPicInclude()
            {
                return m_bPicInclude;
            }

            // 画像を登録する
            public void setPicInclude(bool bPicInclude)
            {
                m_bPicInclude = bPicInclude;
            }

            // ファイルを登録する
            public bool isFileInclude()
            {
                return m_bFileInclude;
            }

            // ファイルを登録する
            public void setFileInclude(bool bFileInclude)
            {
                m_bFileInclude = bFileInclude;
            }

            public int getFileSizeMax()
            {
                return m_iFileSizeMax;
            }

            public void setFileSizeMax(int iFileSizeMax)
            {
                m_iFileSizeMax = iFileSizeMax;
            }

            // 許可する画像タイプを返す
            public int getPicTypeFlag()
            {
                return m_iPicTypeFlag;
            }

            // 許可する画像タイプを設定する
            public void setPicTypeFlag(int iPicTypeFlag)
            {
                m_iPicTypeFlag = iPicTypeFlag;
            }

            // HTML 表示時の行数を返す
            public int getMTextLines()
            {
                return m_iMTextLines;
            }

            // HTML 表示時の行数を設定する
            public void setMTextLines(int iMTextLines)
            {
                m_iMTextLines = iMTextLines;
            }
            //------------------------
            // 画像のサイズ

            // 画像サイズの高さを返す
            public int getPicImgViewHeight()
            {
                return m_iPicImgViewHeight;
            }

            // 画像サイズの高さを設定する
            public void setPicImgViewHeight(int iPicImgViewHeight)
            {
                m_iPicImgViewHeight = iPicImgViewHeight;
            }
            // 画像サイズの幅を返す
            public int getPicImgViewWidth()
            {
                return m_iPicImgViewWidth;
            }

            // 画像サイズの幅を設定する
            public void setPicImgViewWidth(int iPicImgViewWidth)
            {
                m_iPicImgViewWidth = iPicImgViewWidth;
            }

            // ファイル名を返す
            public String GetIconFileName()
            {
                return m_strIconFileName;
            }

            // ファイル名を設定する
            public void SetIconFileName(String strIconFileName)
            {
                m_strIconFileName = strIconFileName;
            }

            /// <summary>
            /// Returns true when the ID of the given template data equals one of the system data
            /// type constants checked below, and false for any other ID. A null argument throws at
            /// the first getID call.
            /// </summary>
            public static bool CheckSystemTmplDataLock(CTmplData TmplData)
            {
                Boolean bRet = false;

                // Each matching branch only sets true, so the order of the checks does not change
                // the result. getID is called again for each comparison until one matches.
                if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_TEXT)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_ID)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_PASSWORD)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_DATETIME)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_DATE)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_URL)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_URL_IE)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_URL_EDGE)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_URL_FIREFOX)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_URL_CHROME)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_URL_SAFARI)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_MAIL)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE ||
                    TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_2 ||
                    TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_3 ||
                    TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_MULTILINE_4)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_FILE)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_PIC)
                {
                    bRet = true;
                }
                else if (TmplData.getID() == CTmplData.TMPL_DATA_TYPE_SYS_KEY_OTHER)
                {
                    bRet = true;
                }

                // Remains false when none of the constants matched.
                return bRet;
            }
        }
    }
}

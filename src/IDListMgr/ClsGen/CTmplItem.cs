/*
 * Holds one template item: a name, an item type, a list of data cells whose last entry is the
 * current value, edit and clipboard flags, picture and file options, and a capped history of
 * modification times. An item is filled field by field through the setters, or in bulk from
 * another item or a CTmplItemTypeInsert. The bulk methods deep-copy the data cell list but share
 * the insert reference. AddDateMod only builds a new history array, so callers must pass its
 * result to setDateMod. Clone makes a member-wise copy, so the clone shares the cell list, history
 * array and referenced objects with its source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IDListMgr.ClsGen {
    public class CTmplItem: ICloneable {
        private long m_lID;
        private string m_strName = String.Empty;
        /// <summary>
        /// Cells in insertion order; getData treats the last cell as the current value, and setData
        /// collapses the list to a single cell.
        /// </summary>
        private List<CDTDataCell> m_lstDTDataCell;
        private int m_iSortNo;
        private long m_lItemType;
        private long m_lIconNo;
        private int m_iMaxLength;
        private int m_iFileSizeMax;
        private int m_iPicTypeFlag;
        /// <summary>
        /// These three defaults apply until a bulk copy or setter overwrites them.
        /// </summary>
        private int m_iPicImgViewWidth = 300;
        private int m_iPicImgViewHeight = 150;
        private int m_iMTextLines = 5;

        private bool m_bNoEditName;
        private bool m_bNoEditData;
        private bool m_bNoEditItemType;
        private bool m_bAddClipB;
        private bool m_bPassHide;
        private bool m_bNoDel;
        private bool m_bPasteToOtherApp;
        private bool m_bPicInclude;
        private bool m_bFileInclude;
        /// <summary>
        /// Public and not readonly, so assigning it changes the icon name only for items
        /// constructed afterwards, because the instance field initializer reads it at construction.
        /// </summary>
        public static string ICON_FILE_NAME_DEF_ITEM = "file48.png";
        private string m_strIconFileName = ICON_FILE_NAME_DEF_ITEM;
        /// <summary>
        /// Zero ticks, equal to DateTime.MinValue, stays in place until setDateCreated is called;
        /// no bulk copy method touches it.
        /// </summary>
        private DateTime m_dtCreated = new DateTime(0);
        //★最後に変更した日時を覚えておく
        private DateTime[] m_dtMods;
        /// <summary>
        /// Plain references that are not copied or owned; SetTmplItemFromNew and both insert-based
        /// methods leave the parent and m_TmplItem unchanged.
        /// </summary>
        private CTmplData m_TmplDataParent;
        private CTmplItem m_TmplItem;
        private CTmplItemTypeInsert m_TmplItemTypeInsert;

        public CTmplItem() {
            m_lstDTDataCell = new List<CDTDataCell>();
        }

        /// <summary>
        /// Shallow copy: the list and array fields point to the same objects, so a setData call on
        /// the clone clears the original's cells too.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }

        public CTmplItemTypeInsert getTmplItemTypeInsert() {
            return m_TmplItemTypeInsert;
        }

        public void setTmplItemTypeInsert(CTmplItemTypeInsert TmplItemTypeInsert) {
            this.m_TmplItemTypeInsert = TmplItemTypeInsert;
        }

        #region ★★★Set from all TmplItem or TmplItemTypeInsert

        /// <summary>
        /// Copies every setting from another item except the created date, modification history,
        /// parent and m_TmplItem. The cell list is rebuilt through setDataListCopy, so later edits
        /// to either item's cells stay separate. The insert reference is shared.
        /// </summary>
        public void SetTmplItemFromNew(CTmplItem TmplItemNew) {
            setTmplItemTypeInsert(TmplItemNew.getTmplItemTypeInsert());
            setID(TmplItemNew.getID());
            setItemType(TmplItemNew.getItemType());
            setName(TmplItemNew.getName());
            setDataListCopy(TmplItemNew.getDataList());
            setMaxLength(TmplItemNew.getMaxLength());
            setFileSizeMax(TmplItemNew.getFileSizeMax());
            setSortNo(TmplItemNew.getSortNo());
            setIconNo(TmplItemNew.getIconNo());
            setAddClipB(TmplItemNew.isAddClipB());
            setNoEditName(TmplItemNew.isNoEditName());
            setNoEditData(TmplItemNew.isNoEditData());
            setNoEditItemType(TmplItemNew.isNoEditItemType());
            setNoDel(TmplItemNew.isNoDel());
            this.SetPassHide(TmplItemNew.isPassHide());
            setPasteToOtherApp(TmplItemNew.isPasteToOtherApp());
            setPicInclude(TmplItemNew.isPicInclude());
            setFileInclude(TmplItemNew.isFileInclude());
            setPicImgViewWidth(TmplItemNew.getPicImgViewWidth());
            setPicImgViewHeight(TmplItemNew.getPicImgViewHeight());
            setMTextLines(TmplItemNew.getMTextLines());
            setPicTypeFlag(TmplItemNew.getPicTypeFlag());
            SetIconFileName(TmplItemNew.GetIconFileName());
        }

        /// <summary>
        /// Sets both the ID and the item type from the insert's ID. It also stores the insert
        /// itself, unlike SetTmplItemFromTmplItemTypeInsert, which leaves ID and insert unchanged.
        /// </summary>
        public void SetFromTmplItemTypeInsert(CTmplItemTypeInsert TmplItemTypeInsert) {
            setTmplItemTypeInsert(TmplItemTypeInsert);
            setID(TmplItemTypeInsert.getID());
            setItemType(TmplItemTypeInsert.getID());
            setName(TmplItemTypeInsert.getName());
            setDataListCopy(TmplItemTypeInsert.getDataList());
            setMaxLength(TmplItemTypeInsert.getMaxLength());
            setSortNo(TmplItemTypeInsert.getSortNo());
            setIconNo(TmplItemTypeInsert.getIconNo());
            setAddClipB(TmplItemTypeInsert.isAddClipB());
            setNoEditName(TmplItemTypeInsert.isNoEditName());
            setNoEditData(TmplItemTypeInsert.isNoEditData());
            setNoEditItemType(TmplItemTypeInsert.isNoEditItemType());
            setNoDel(TmplItemTypeInsert.isNoDel());
            this.SetPassHide(TmplItemTypeInsert.isPassHide());
            setPasteToOtherApp(TmplItemTypeInsert.isPasteToOtherApp());
            setPicInclude(TmplItemTypeInsert.isPicInclude());
            setFileInclude(TmplItemTypeInsert.isFileInclude());
            setPicImgViewWidth(TmplItemTypeInsert.getPicImgViewWidth());
            setPicImgViewHeight(TmplItemTypeInsert.getPicImgViewHeight());
            setMTextLines(TmplItemTypeInsert.getMTextLines());
            setFileSizeMax(TmplItemTypeInsert.getFileSizeMax());
            setPicTypeFlag(TmplItemTypeInsert.getPicTypeFlag());
            SetIconFileName(TmplItemTypeInsert.GetIconFileName());
        }
        #endregion  ★★★

        #region ★★★ Paste to Other App.
        public bool isPasteToOtherApp() {
            return this.m_bPasteToOtherApp;
        }
        public void setPasteToOtherApp(bool bPasteToOtherApp) {
            this.m_bPasteToOtherApp = bPasteToOtherApp;
        }
        #endregion ★★★ Paste to Other App.

        public long getItemType() {
            return this.m_lItemType;
        }
        public void setItemType(long lItemType) {
            this.m_lItemType = lItemType;
        }

        public int getMaxLength() {
            return this.m_iMaxLength;
        }
        public void setMaxLength(int iMaxLength) {
            this.m_iMaxLength = iMaxLength;
        }

        public bool isPassHide() {
            return this.m_bPassHide;
        }
        public void SetPassHide(bool bPassHide) {
            this.m_bPassHide = bPassHide;
        }

        public int getSortNo() {
            return this.m_iSortNo;
        }
        public void setSortNo(int iSortNo) {
            this.m_iSortNo = iSortNo;
        }

        public long getID() {
            return this.m_lID;
        }
        public void setID(long lID) {
            this.m_lID = lID;
        }

        public String getName() {
            return this.m_strName;
        }
        public void setName(String strName) {
            this.m_strName = strName;
        }

        /// <summary>
        /// Returns the data of the last cell, or an empty string when the list is empty; with cells
        /// holding "a" then "b", the result is "b".
        /// </summary>
        public string getData() {
            string strData = "";

            if (this.m_lstDTDataCell.Count > 0) {
                strData = m_lstDTDataCell[this.m_lstDTDataCell.Count - 1].getData();
            }

            return strData;

        }
        /// <summary>
        /// Returns the live list, not a copy, so changes made through it change this item.
        /// </summary>
        public List<CDTDataCell> getDataList() {
            return this.m_lstDTDataCell;
        }

        /// <summary>
        /// Builds a fresh list with new cells carrying only each source cell's data and add time. A
        /// null argument throws at the foreach.
        /// </summary>
        public void setDataListCopy(List<CDTDataCell> lstDTDataCell)  //コピー
        {
            m_lstDTDataCell = new List<CDTDataCell>();
            foreach (CDTDataCell tmpDTDataCell in lstDTDataCell) {
                CDTDataCell DTDataCellNew = new CDTDataCell();
                DTDataCellNew.setData(tmpDTDataCell.getData());
                // new DateTime(ticks) keeps the instant but resets Kind to Unspecified.
                DTDataCellNew.setdtAdd(new DateTime(tmpDTDataCell.getdtAdd().Ticks));

                this.m_lstDTDataCell.Add(DTDataCellNew);
            }
        }

        /// <summary>
        /// Clear works on whatever list object is current, so after setDataList it also empties the
        /// caller's list before adding the one new cell.
        /// </summary>
        public void setData(string strData) {
            m_lstDTDataCell.Clear();
            m_lstDTDataCell.Add(new CDTDataCell(strData));

        }

        /// <summary>
        /// Stores the caller's list by reference, unlike setDataListCopy; both sides see later
        /// changes.
        /// </summary>
        public void setDataList(List<CDTDataCell> lstDTDataCell) {
            this.m_lstDTDataCell = lstDTDataCell;
        }

        public bool isAddClipB() {
            return this.m_bAddClipB;
        }
        public void setAddClipB(bool bAddClipB) {
            this.m_bAddClipB = bAddClipB;
        }

        public DateTime getDateCreated() {
            return this.m_dtCreated;
        }
        public void setDateCreated(DateTime dtCreated) {
            this.m_dtCreated = dtCreated;
        }

        /// <summary>
        /// Returns the stored array itself, which may be null.
        /// </summary>
        public DateTime[] getDateMod() {
            return this.m_dtMods;
        }
        /// <summary>
        /// Throws NullReferenceException while no history is set and IndexOutOfRangeException for
        /// an index outside the array.
        /// </summary>
        public DateTime getDateMod(int iIndex) {
            return this.m_dtMods[iIndex];
        }
        public void setDateMod(DateTime[] dtMods) {
            this.m_dtMods = dtMods;
        }

        public string GetIconFileName() {
            return this.m_strIconFileName;
        }
        public void SetIconFileName(string strIconFileName) {
            this.m_strIconFileName = strIconFileName;
        }

        //最後に変更した日時を変更日時の配列へ記録する
        public DateTime[] AddDateMod(DateTime dtMod) {
            // Builds and returns a new array without assigning m_dtMods; the stored history
            // changes only when the caller passes the result to setDateMod.
            DateTime[] dtMods = null;
            if (this.m_dtMods == null) {
                dtMods = new DateTime[1];
                dtMods[0] = dtMod;
            } else {
                int iLen = m_dtMods.Length;
                // The array grows by one only while it is shorter than the cap. At the cap the
                // length stays the same and the oldest entry drops off the front.
                if (iLen < CTmplDataCore.DATE_MOD_COUNT_MAX) {
                    iLen++;
                }
                dtMods = new DateTime[iLen];
                // Copies the newest iLen-1 old entries. If the cap were 3, [t1,t2] gives iLen 3,
                // offset 0, and the result is [t1,t2,new]. [t1,t2,t3] gives iLen 3, offset 1, and
                // the result is [t2,t3,new]. An array already longer than the cap keeps its length
                // and loses one entry.
                for (int i = 0; i < iLen - 1; i++) {
                    dtMods[i] = m_dtMods[m_dtMods.Length - iLen + 1 + i];     // 満杯なら最も古いものを捨てる
                }

                // The new time always goes last, so the array stays ordered oldest to newest as
                // long as callers add times in order.
                dtMods[iLen - 1] = dtMod;
            }
            return dtMods;
        }

        public long getIconNo() {
            return this.m_lIconNo;
        }
        public void setIconNo(long lIconNo) {
            this.m_lIconNo = lIconNo;
        }

        public bool isNoEditItemType() {
            return this.m_bNoEditItemType;
        }
        public void setNoEditItemType(bool bNoEditItemType) {
            this.m_bNoEditItemType = bNoEditItemType;
        }

        public bool isNoEditName() {
            return this.m_bNoEditName;
        }
        public void setNoEditName(bool bNoEditName) {
            this.m_bNoEditName = bNoEditName;
        }

        public bool isNoEditData() {
            return this.m_bNoEditData;
        }
        public void setNoEditData(bool bNoEditData) {
            this.m_bNoEditData = bNoEditData;
        }

        /// <summary>
        /// Another item held by reference; none of the bulk methods set or copy it.
        /// </summary>
        public CTmplItem getTmplItem() {
            return this.m_TmplItem;
        }
        public void setTmplItem(CTmplItem TmplItem) {
            this.m_TmplItem = TmplItem;
        }

        #region ★★★ add

        /// <summary>
        /// The delete lock flag is copied by all three bulk methods.
        /// </summary>
        public bool isNoDel() {
            return this.m_bNoDel;
        }
        public void setNoDel(bool bNoDel) {
            this.m_bNoDel = bNoDel;
        }

        #endregion ★★★ add

        #region ★★★

        public bool isPicInclude() {
            return this.m_bPicInclude;
        }
        public void setPicInclude(bool bPicInclude) {
            this.m_bPicInclude = bPicInclude;
        }

        public bool isFileInclude() {
            return this.m_bFileInclude;
        }
        public void setFileInclude(bool bFileInclude) {
            this.m_bFileInclude = bFileInclude;
        }

        public int getFileSizeMax() {
            return this.m_iFileSizeMax;
        }
        public void setFileSizeMax(int iFileSizeMax) {
            this.m_iFileSizeMax = iFileSizeMax;
        }

        public int getPicTypeFlag() {
            return this.m_iPicTypeFlag;
        }
        public void setPicTypeFlag(int iPicTypeFlag) {
            this.m_iPicTypeFlag = iPicTypeFlag;
        }

        public int getMTextLines() {
            return this.m_iMTextLines;
        }
        public void setMTextLines(int iMTextLines) {
            this.m_iMTextLines = iMTextLines;
        }

        public int getPicImgViewHeight() {
            return this.m_iPicImgViewHeight;
        }
        public void setPicImgViewHeight(int iPicImgViewHeight) {
            this.m_iPicImgViewHeight = iPicImgViewHeight;
        }

        public int getPicImgViewWidth() {
            return this.m_iPicImgViewWidth;
        }
        public void setPicImgViewWidth(int iPicImgViewWidth) {
            this.m_iPicImgViewWidth = iPicImgViewWidth;
        }

        /// <summary>
        /// The parent is set separately; copying settings from another item or an insert keeps the
        /// current parent.
        /// </summary>
        public CTmplData getTmplDataParent() {
            return this.m_TmplDataParent;
        }
        public void setTmplDataParent(CTmplData TmplDataParent) {
            this.m_TmplDataParent = TmplDataParent;
        }

        #endregion ★★★

        /// <summary>
        /// Same field set as SetFromTmplItemTypeInsert, but the item keeps its own ID and stored
        /// insert reference, and only the type, settings and a deep copy of the cells come from the
        /// insert.
        /// </summary>
        public void SetTmplItemFromTmplItemTypeInsert(CTmplItemTypeInsert TITInsert) {
            // The item type takes the insert's ID, the same mapping SetFromTmplItemTypeInsert
            // uses.
            setItemType(TITInsert.getID());
            setName(TITInsert.getName());
            // Deep-copies the insert's cells, so editing this item's data leaves the insert's
            // default cells untouched.
            setDataListCopy(TITInsert.getDataList());
            setMaxLength(TITInsert.getMaxLength());
            setSortNo(TITInsert.getSortNo());
            setIconNo(TITInsert.getIconNo());
            setFileSizeMax(TITInsert.getFileSizeMax());
            setPicTypeFlag(TITInsert.getPicTypeFlag());
            setPicImgViewWidth(TITInsert.getPicImgViewWidth());
            setPicImgViewHeight(TITInsert.getPicImgViewHeight());
            setMTextLines(TITInsert.getMTextLines());
            setNoEditName(TITInsert.isNoEditName());
            setNoEditData(TITInsert.isNoEditData());
            setAddClipB(TITInsert.isAddClipB());
            setNoEditItemType(TITInsert.isNoEditItemType());
            this.SetPassHide(TITInsert.isPassHide());
            setNoDel(TITInsert.isNoDel());
            setPasteToOtherApp(TITInsert.isPasteToOtherApp());
            setPicInclude(TITInsert.isPicInclude());
            setFileInclude(TITInsert.isFileInclude());
            SetIconFileName(TITInsert.GetIconFileName());
        }
    }
}

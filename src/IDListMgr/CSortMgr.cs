/*
 * Translates sort choices between three forms: a position in the display-name list, an integer
 * sort type, and a localized resource name. It also supplies the comparers that List.Sort uses for
 * four item types. The order of GetSortAvailableTypeNameList defines the positions, and
 * GetSortTypeID(int) and GetSortTypeIndex must both stay in step with it. Each Sort method sorts
 * the caller's list in place and returns that same instance, while SORT_TYPE_NONE leaves the order
 * untouched. Each comparer fixes its sort type at construction and ignores types it has no branch
 * for.
 */
using System;
using System.Collections.Generic;

using IDListMgr.Properties;

namespace IDListMgr.ClsGen
{
    public class CSortMgr
    {
        /// <summary>
        /// IDs are grouped by kind: favourites 1/2, name 10/20, creation date 30/31, sort number
        /// 40/41, and item type 100/101. They are separate from the list positions, which the
        /// mapping methods below translate.
        /// </summary>
        public static int SORT_TYPE_NONE                = 0;
        public static int SORT_TYPE_FAV_ASC = 1;
        public static int SORT_TYPE_FAV_DESC = 2;
        public static int SORT_TYPE_ASC                 = 10;
        public static int SORT_TYPE_DESC                = 20;
        public static int SORT_TYPE_DATETIME_CREATED_ASC = 30;
        public static int SORT_TYPE_DATETIME_CREATED_DESC = 31;
        public static int SORT_TYPE_SORTNO_ASC = 40;
        public static int SORT_TYPE_SORTNO_DESC = 41;
        /// <summary>
        /// The item-type IDs have no display name or list position, and only CIDItemComparator acts
        /// on them.
        /// </summary>
        public static int SORT_TYPE_ITEMTYPE_ASC = 100;
        public static int SORT_TYPE_ITEMTYPE_DESC = 101;

        public CSortMgr()
        {
        }

        /// <summary>
        /// The position of each name is the index that GetSortTypeID(int) and GetSortTypeIndex
        /// expect. The favourite entries sit last here even though their IDs are the lowest, so
        /// inserting or reordering entries means updating both mappings.
        /// </summary>
        public static List<string> GetSortAvailableTypeNameList()
        {
            List<string> listResult = new List<string>()
            {
                Resources.Sort_Type_None,
                Resources.Sort_Type_Name_ASC,
                Resources.Sort_Type_Name_DESC,
                Resources.Sort_Type_Date_ASC,
                Resources.Sort_Type_Date_DESC,
                Resources.Sort_Type_SortNo_ASC,
                Resources.Sort_Type_SortNo_DESC,
                Resources.Sort_Type_Fav_ASC,
                Resources.Sort_Type_Fav_DESC
            };

            return listResult;
        }

        /// <summary>
        /// Any index outside 0–8, such as -1 or 9, falls back to SORT_TYPE_NONE.
        /// </summary>
        public static int GetSortTypeID(int iIndex)
        {
            if (iIndex == 0)
            {
                return SORT_TYPE_NONE;
            }
            if (iIndex == 1)
            {
                return SORT_TYPE_ASC;
            }
            if (iIndex == 2)
            {
                return SORT_TYPE_DESC;
            }
            if (iIndex == 3)
            {
                return SORT_TYPE_DATETIME_CREATED_ASC;
            }
            if (iIndex == 4)
            {
                return SORT_TYPE_DATETIME_CREATED_DESC;
            }
            if (iIndex == 5)
            {
                return SORT_TYPE_SORTNO_ASC;
            }
            if (iIndex == 6)
            {
                return SORT_TYPE_SORTNO_DESC;
            }
            if (iIndex == 7)
            {
                return SORT_TYPE_FAV_ASC;
            }
            if (iIndex == 8)
            {
                return SORT_TYPE_FAV_DESC;
            }
            return SORT_TYPE_NONE;
        }

        /// <summary>
        /// SORT_TYPE_NONE, the item-type IDs and any unknown value all get the None name.
        /// </summary>
        public static string GetSortTypeName(int iSortType)
        {
            if (iSortType == SORT_TYPE_ASC)
            {
                return Resources.Sort_Type_Name_ASC;
            }
            if (iSortType == SORT_TYPE_DESC)
            {
                return Resources.Sort_Type_Name_DESC;
            }
            if (iSortType == SORT_TYPE_DATETIME_CREATED_ASC)
            {
                return Resources.Sort_Type_Date_ASC;
            }
            if (iSortType == SORT_TYPE_DATETIME_CREATED_DESC)
            {
                return Resources.Sort_Type_Date_DESC;
            }
            if (iSortType == SORT_TYPE_SORTNO_ASC)
            {
                return Resources.Sort_Type_SortNo_ASC;
            }
            if (iSortType == SORT_TYPE_SORTNO_DESC)
            {
                return Resources.Sort_Type_SortNo_DESC;
            }
            if (iSortType == SORT_TYPE_FAV_ASC)
            {
                return Resources.Sort_Type_Fav_ASC;
            }
            if (iSortType == SORT_TYPE_FAV_DESC)
            {
                return Resources.Sort_Type_Fav_DESC;
            }
            return Resources.Sort_Type_None;
        }

        /// <summary>
        /// This is the inverse of GetSortTypeID(int) for the eight listed types. For example,
        /// SORT_TYPE_FAV_ASC (1) maps to 7, and GetSortTypeID(7) returns 1 again.
        /// </summary>
        public static int GetSortTypeIndex(int iSortType)
        {
            if (iSortType == SORT_TYPE_ASC)
            {
                return 1;
            }
            if (iSortType == SORT_TYPE_DESC)
            {
                return 2;
            }
            if (iSortType == SORT_TYPE_DATETIME_CREATED_ASC)
            {
                return 3;
            }
            if (iSortType == SORT_TYPE_DATETIME_CREATED_DESC)
            {
                return 4;
            }
            if (iSortType == SORT_TYPE_SORTNO_ASC)
            {
                return 5;
            }
            if (iSortType == SORT_TYPE_SORTNO_DESC)
            {
                return 6;
            }
            if (iSortType == SORT_TYPE_FAV_ASC)
            {
                return 7;
            }
            if (iSortType == SORT_TYPE_FAV_DESC)
            {
                return 8;
            }
            return 0;
        }

        /// <summary>
        /// Names are matched ignoring case. Unlike the index overload, an unmatched name, including
        /// null, falls back to SORT_TYPE_ASC rather than NONE.
        /// </summary>
        public static int GetSortTypeID(string strTypeName)
        {
            if( String.Compare(strTypeName, Resources.Sort_Type_None, true) == 0)
            {
                return SORT_TYPE_NONE;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_Fav_ASC, true) == 0)
            {
                return SORT_TYPE_FAV_ASC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_Fav_DESC, true) == 0)
            {
                return SORT_TYPE_FAV_DESC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_Name_ASC, true) == 0)
            {
                return SORT_TYPE_ASC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_Name_DESC, true) == 0)
            {
                return SORT_TYPE_DESC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_Date_ASC, true) == 0)
            {
                return SORT_TYPE_DATETIME_CREATED_ASC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_Date_DESC, true) == 0)
            {
                return SORT_TYPE_DATETIME_CREATED_DESC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_SortNo_ASC, true) == 0)
            {
                return SORT_TYPE_SORTNO_ASC;
            }
            else if (String.Compare(strTypeName, Resources.Sort_Type_SortNo_DESC, true) == 0)
            {
                return SORT_TYPE_SORTNO_DESC;
            }
            return SORT_TYPE_ASC;
        }

        public class CIDDataComparator : IComparer<CIDData>
        {
            /// <summary>
            /// The sort type chosen at construction selects which branch Compare takes on every
            /// call.
            /// </summary>
            int m_iSortType;

            public CIDDataComparator(int iSortType)
            {
                m_iSortType = iSortType;
            }

            public int Compare(CIDData s1, CIDData s2)
            {
                int iResult = 0;

                //  降順
                if ( m_iSortType == SORT_TYPE_DESC )
                {
                    // Swapping the arguments gives descending name order under the current
                    // culture's rules.
                    iResult = String.Compare(s2.getName(), s1.getName());
                }
                else if (m_iSortType == SORT_TYPE_DATETIME_CREATED_ASC || m_iSortType == SORT_TYPE_DATETIME_CREATED_DESC)
                {
                    // A zero-tick date counts as unset. Tracing the ascending branch: if only s1
                    // has a date the result is -1, if only s2 has one it is 1, and if neither does
                    // it is 0. So dated items come before undated ones. In the descending branch
                    // the signs flip, so undated items come first.
                    DateTime dtS1 = s1.getDateCreated();
                    DateTime dtS2 = s2.getDateCreated();
                    if (m_iSortType == SORT_TYPE_DATETIME_CREATED_ASC)
                    {
                        if (dtS1.Equals(new DateTime(0)) == false)
                        {
                            iResult = -1;
                        }
                        if (dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = 1;
                        }
                        if (dtS1.Equals(new DateTime(0)) == false && dtS2.Equals(new DateTime(0)) == false)
                        {
                            // When both dates are set, the two earlier assignments are overwritten
                            // by the real comparison.
                            iResult = dtS1.CompareTo(dtS2);
                        }
                    }
                    else
                    {
                        if (dtS1.Equals(new DateTime(0)) == false)
                        {
                            iResult = 1;
                        }
                        if (dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = -1;
                        }
                        if (dtS1.Equals(new DateTime(0)) == false && dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = dtS2.CompareTo(dtS1);
                        }
                    }
                }
                else if (m_iSortType == SORT_TYPE_SORTNO_ASC)
                {
                    // CompareTo is used instead of subtraction, so extreme sort numbers cannot
                    // wrap around.
                    int iSortNo1 = s1.getSortNo();
                    int iSortNo2 = s2.getSortNo();
                    iResult = iSortNo1.CompareTo(iSortNo2);
                }
                else if (m_iSortType == SORT_TYPE_SORTNO_DESC)
                {
                    int iSortNo1 = s1.getSortNo();
                    int iSortNo2 = s2.getSortNo();
                    iResult = iSortNo2.CompareTo(iSortNo1);
                }
                else if (m_iSortType == SORT_TYPE_FAV_ASC)
                {
                    // Favourite order is driven by the use count, so FAV_ASC lists the least-used
                    // entries first.
                    int iUseCount1 = s1.GetUseCount();
                    int iUseCount2 = s2.GetUseCount();
                    iResult = iUseCount1.CompareTo(iUseCount2);
                }
                else if (m_iSortType == SORT_TYPE_FAV_DESC)
                {
                    int iUseCount1 = s1.GetUseCount();
                    int iUseCount2 = s2.GetUseCount();
                    iResult = iUseCount2.CompareTo(iUseCount1);
                }
                else
                {
                    // SORT_TYPE_ASC lands here, as does any type without its own branch, including
                    // the item-type IDs. All of them sort by name ascending.
                    iResult = String.Compare(s1.getName(), s2.getName());
                }

                return iResult;
            }
        }

        public class CIDItemComparator : IComparer<CIDItem>
        {
            int m_iSortType;

            public CIDItemComparator(int iSortType)
            {
                m_iSortType = iSortType;
            }

            /// <summary>
            /// Only three types get special handling. SORT_TYPE_ASC, the date types and every other
            /// value sort by sort number ascending.
            /// </summary>
            public int Compare(CIDItem s1, CIDItem s2)
            {
                int iResult = 0;

                //  順番降順
                if (m_iSortType == SORT_TYPE_SORTNO_DESC)
                {
                    iResult = s2.getSortNo() - s1.getSortNo();
                }
                else if (m_iSortType == SORT_TYPE_ITEMTYPE_ASC)
                {
                    // Order follows the numeric value of the item type, and the difference is cast
                    // to int so Sort can use its sign.
                    iResult = (int)(s1.getItemType() - s2.getItemType());
                }
                else if (m_iSortType == SORT_TYPE_ITEMTYPE_DESC)
                {
                    iResult = (int)(s2.getItemType() - s1.getItemType());
                }
                //  順番順
                else
                {
                    iResult = s1.getSortNo() - s2.getSortNo();
                }

                return iResult;
            }
        }

        /// <summary>
        /// A folder compares by its own name. Any other entry compares by the name of its linked
        /// CIDData, or "" when there is none, so unlinked entries sort first ascending and last
        /// descending. Folders and non-folders are mixed by name, not grouped.
        /// </summary>
        public class CDTFavoriteComparator : IComparer<CDTFavorite>
        {
            int m_iSortType;

            public CDTFavoriteComparator(int iSortType)
            {
                m_iSortType = iSortType;
            }

            public int Compare(CDTFavorite s1, CDTFavorite s2)
            {
                int iResult = 0;

                //  降順
                if (m_iSortType == SORT_TYPE_DESC)
                {
                    String strS1 = "";
                    String strS2 = "";
                    // The four branches cover every folder/non-folder pairing and differ only in
                    // where each name is taken from.
                    if ( s1.isFolder() && s2.isFolder() )
                    {
                        strS1 = s1.GetName();
                        strS2 = s2.GetName();
                    }
                    else if (s1.isFolder() && s2.isFolder()==false)
                    {
                        strS1 = s1.GetName();
                        CIDData s2Leaf = s2.GetIDData();
                        if ( s2Leaf == null )
                        {
                            strS2 = "";
                        }
                        else
                        {
                            strS2 = s2Leaf.getName();
                        }
                    }
                    else if (s1.isFolder() == false && s2.isFolder() )
                    {
                        CIDData s1Leaf = s1.GetIDData();
                        if (s1Leaf == null)
                        {
                            strS1 = "";
                        }
                        else
                        {
                            strS1 = s1Leaf.getName();
                        }
                        strS2 = s2.GetName();
                    }
                    else if (s1.isFolder() == false && s2.isFolder() == false)
                    {
                        strS1 = (s1.GetIDData() == null) ? "" : s1.GetIDData().getName();
                        strS2 = (s2.GetIDData() == null) ? "" : s2.GetIDData().getName();
                    }
                    // Reversed arguments give descending name order.
                    iResult = String.Compare(strS2, strS1);
                }
                else if (m_iSortType == SORT_TYPE_DATETIME_CREATED_ASC || m_iSortType == SORT_TYPE_DATETIME_CREATED_DESC)
                {
                    // Uses the same unset-date handling as CIDDataComparator: dated entries come
                    // first ascending and last descending.
                    DateTime dtS1 = s1.getDateCreated();
                    DateTime dtS2 = s2.getDateCreated();
                    if (m_iSortType == SORT_TYPE_DATETIME_CREATED_ASC)
                    {
                        if (dtS1.Equals(new DateTime(0)) == false)
                        {
                            iResult = -1;
                        }
                        if (dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = 1;
                        }
                        if (dtS1.Equals(new DateTime(0)) == false && dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = dtS1.CompareTo(dtS2);
                        }
                    }
                    else
                    {
                        if (dtS1.Equals(new DateTime(0)) == false)
                        {
                            iResult = 1;
                        }
                        if (dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = -1;
                        }
                        if (dtS1.Equals(new DateTime(0)) == false && dtS2.Equals(new DateTime(0)) == false)
                        {
                            iResult = dtS2.CompareTo(dtS1);
                        }
                    }
                }
                else if (m_iSortType == SORT_TYPE_SORTNO_ASC)
                {
                    int iSortNo1 = s1.getSortNo();
                    int iSortNo2 = s2.getSortNo();
                    iResult = iSortNo1.CompareTo(iSortNo2);
                }
                else if (m_iSortType == SORT_TYPE_SORTNO_DESC)
                {
                    int iSortNo1 = s1.getSortNo();
                    int iSortNo2 = s2.getSortNo();
                    iResult = iSortNo2.CompareTo(iSortNo1);
                }
                //  ID順
                else
                {
                    // This branch also catches FAV_ASC and FAV_DESC, since favourites have no
                    // use-count branch here, so both sort by name ascending.
                    String strS1 = "";
                    String strS2 = "";
                    if (s1.isFolder() && s2.isFolder())
                    {
                        strS1 = s1.GetName();
                        strS2 = s2.GetName();
                    }
                    else if (s1.isFolder() && s2.isFolder() == false)
                    {
                        strS1 = s1.GetName();
                        CIDData s2Leaf = s2.GetIDData();
                        if (s2Leaf == null)
                        {
                            strS2 = "";
                        }
                        else
                        {
                            strS2 = s2Leaf.getName();
                        }
                    }
                    else if (s1.isFolder() == false && s2.isFolder())
                    {
                        CIDData s1Leaf = s1.GetIDData();
                        if (s1Leaf == null)
                        {
                            strS1 = "";
                        }
                        else
                        {
                            strS1 = s1Leaf.getName();
                        }
                        strS2 = s2.GetName();
                    }
                    else if (s1.isFolder() == false && s2.isFolder() == false)
                    {
                        strS1 = (s1.GetIDData() == null) ? "" : s1.GetIDData().getName();
                        strS2 = (s2.GetIDData() == null) ? "" : s2.GetIDData().getName();
                    }
                    iResult = String.Compare(strS1, strS2);
                }

                return iResult;
            }
        }

        public class CTmplItemComparator : IComparer<CTmplItem>
        {
            int m_iSortType;

            public CTmplItemComparator(int iSortType)
            {
                m_iSortType = iSortType;
            }

            /// <summary>
            /// Only SORT_TYPE_SORTNO_DESC reverses the order, and every other type, including name
            /// and date, sorts by sort number ascending.
            /// </summary>
            public int Compare(CTmplItem s1, CTmplItem s2)
            {
                int iResult = 0;

                //  項目順降順
                if (m_iSortType == SORT_TYPE_SORTNO_DESC)
                {
                    iResult = s2.getSortNo() - s1.getSortNo();
                }
                //  項目順
                else
                {
                    iResult = s1.getSortNo() - s2.getSortNo();
                }

                return iResult;
            }
        }

        /// <summary>
        /// List.Sort is not stable, so items that compare equal may change relative order. The
        /// returned list is the same object that was passed in.
        /// </summary>
        public static List<CIDData> SortIDData(List<CIDData> lstObj, int iSortType)
        {
            if ( iSortType != SORT_TYPE_NONE )
            {
                CIDDataComparator compIDData = new CIDDataComparator(iSortType);
                lstObj.Sort(compIDData);
            }

            return lstObj;
        }

        /// <summary>
        /// Sorts in place in the same way, with NONE leaving the list as given.
        /// </summary>
        public static List<CIDItem> SortIDItem(List<CIDItem> lstObj, int iSortType)
        {
            if (iSortType != SORT_TYPE_NONE)
            {
                CIDItemComparator compIDItem = new CIDItemComparator(iSortType);
                lstObj.Sort(compIDItem);
            }

            return lstObj;
        }

        /// <summary>
        /// Sorts in place in the same way, with NONE leaving the list as given.
        /// </summary>
        public static List<CDTFavorite> SortDTFavorite(List<CDTFavorite> lstObj, int iSortType)
        {
            if (iSortType != SORT_TYPE_NONE)
            {
                CDTFavoriteComparator compDTFavorite = new CDTFavoriteComparator(iSortType);
                lstObj.Sort(compDTFavorite);
            }

            return lstObj;
        }
        /// <summary>
        /// Sorts in place in the same way, with NONE leaving the list as given.
        /// </summary>
        public static List<CTmplItem> SortTmplItem(List<CTmplItem> lstObj, int iSortType)
        {
            if (iSortType != SORT_TYPE_NONE)
            {
                CTmplItemComparator compTmplItem = new CTmplItemComparator(iSortType);
                lstObj.Sort(compTmplItem);
            }

            return lstObj;
        }
    }
}

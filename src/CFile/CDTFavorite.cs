/*
 * Holds one node of a favorites tree: either a folder or an entry pointing at a CIDData. Each node
 * carries its parent node, a sort position, tree-view expand and selection flags, a creation time
 * and an array of modification times. Parent and data are object references, but two raw ID fields
 * let a stream loader keep the stored IDs until the objects are linked. Every member is a plain
 * getter or setter except getParentID, which turns the parent reference into an ID.
 */
using System;

namespace IDListMgr.ClsGen
{
    public class CDTFavorite
    {
        /// <summary>
        /// Tick 0 is the "no date" value, which CMyCrypt.WriteDate stores as "none"; both
        /// constructors overwrite it.
        /// </summary>
        private DateTime m_dtCreated = new DateTime(0);

        private CDTFavorite m_DTFavoriteParent;

        /// <summary>
        /// Stays 0 until set; CMgrFavorite assigns a value taken from the clock's tick count.
        /// </summary>
        private long m_lID;

        private string m_strName;



        private CIDData m_IDData;
        /// <summary>
        /// Both raw IDs come from a stream before any object links exist, and nothing in this class
        /// keeps them in step with m_IDData or m_DTFavoriteParent.
        /// </summary>
        private long m_lRAWIDDataID;
        private long m_lRAWIDDataIDParent;

        private int m_iSortNo;

        private bool m_bFolder;
        private bool m_bNodeExpand;
        private bool m_bNodeSelected;

        /// <summary>
        /// May be null; the stream reader leaves it null when the stored count is zero.
        /// </summary>
        private DateTime[] m_dtMods;


        /// <summary>
        /// Creation time comes from the clock, while the ID stays 0 until a manager assigns one.
        /// </summary>
        public CDTFavorite()
        {
            setDateCreated(DateTime.Now);

        }

        /// <summary>
        /// The array is kept by reference, not copied, so later changes the caller makes to it show
        /// through here.
        /// </summary>
        public CDTFavorite(long lID, CIDData IDData, CDTFavorite DTFavoriteParent, bool bFolder, bool bNodeExpand, bool bNodeSelected, DateTime dtCreated, DateTime[] dtMods)
        {
            m_lID = lID;
            m_IDData = IDData;
            m_DTFavoriteParent = DTFavoriteParent;
            m_bFolder = bFolder;
            m_bNodeExpand = bNodeExpand;
            m_bNodeSelected = bNodeSelected;
            setDateCreated(dtCreated);
            m_dtMods = dtMods;
        }

        /// <summary>
        /// Returns -1 for a root node. GetDTFavoriteListCurrent(-1) relies on this to list the top
        /// level, and WriteDTFavorite stores it as the parent ID.
        /// </summary>
        public long getParentID()
        {
            if (m_DTFavoriteParent == null)
            {
                return -1;
            }
            else
            {
                return m_DTFavoriteParent.getID();
            }
        }

        public void SetRAWIDDataID(long lID)
        {
            m_lRAWIDDataID = lID;
        }

        public long GetRAWIDDataID()
        {
            return m_lRAWIDDataID;
        }
        public void SetRAWIDDataIDParent(long lIDParent)
        {
            m_lRAWIDDataIDParent = lIDParent;
        }

        public long GetRAWIDDataIDParent()
        {
            return m_lRAWIDDataIDParent;
        }



        public CIDData GetIDData()
        {
            return m_IDData;

        }

        public void SetIDData(CIDData IDData)
        {
            m_IDData = IDData;
        }

        public string GetName()
        {
            return m_strName;
        }

        public void SetName(string strName)
        {
            m_strName = strName;
        }

        public bool isFolder()
        {
            return m_bFolder;
        }

        public void setFolder(bool bFolder)
        {
            m_bFolder = bFolder;
        }

        public bool isNodeSelected()
        {
            return m_bNodeSelected;
        }

        public void setNodeSelected(bool bNodeSelected)
        {
            m_bNodeSelected = bNodeSelected;
        }


        public bool isNodeExpand()
        {
            return m_bNodeExpand;
        }

        public void setNodeExpand(bool bNodeExpand)
        {
            m_bNodeExpand = bNodeExpand;
        }

        public int getSortNo()
        {
            return m_iSortNo;
        }

        public void setSortNo(int iSortNo)
        {
            m_iSortNo = iSortNo;
        }

        public CDTFavorite getParent()
        {
            return m_DTFavoriteParent;
        }

        public void setParent(CDTFavorite DTFavorite)
        {
            m_DTFavoriteParent = DTFavorite;
        }


        public long getID()
        {
            return m_lID;
        }

        public void setID(long lID)
        {
            m_lID = lID;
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

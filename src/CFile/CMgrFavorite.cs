/*
 * Keeps the whole favorites tree as one flat list of CDTFavorite nodes, where structure exists
 * only through each node's parent link. Children, root items and subtrees are therefore found by
 * scanning the list for matching parent IDs. New nodes get a unique ID from the current clock tick
 * count before they are appended. The list is loaded from and saved to a byte stream with one
 * fixed field order per node. The reader keeps only raw data and parent IDs and does not rebuild
 * object links. Selection is kept single by clearing every flag before one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IDListMgr.ClsGen
{
    public class CMgrFavorite
    {
        /// <summary>
        /// Only the starting capacity of the result lists built by the query methods, not a limit
        /// on their size.
        /// </summary>
        public const int DEF_ALLOC_SIZE = 100;
        private List<CDTFavorite> m_lstDTFavorite;

        public CMgrFavorite()
        {
            m_lstDTFavorite = new List<CDTFavorite>(20);
        }

        /// <summary>
        /// AddFavorite
        /// </summary>
        /// <param name="DTFavorite">CDTFavorite</param>
        public CDTFavorite AddDTFavorite(CDTFavorite DTFavorite)
        {
            // Any ID already set on the node is replaced by a fresh one.
            DTFavorite.setID(GetEmptyID());

            m_lstDTFavorite.Add(DTFavorite);
            return DTFavorite;
        }

        public CDTFavorite AddDTFavorite(CIDData IDData, CDTFavorite DTFavoriteParent, bool bFolder, bool bNodeExpand, bool bNodeSelected, DateTime dtCreated, DateTime[] dtMods)
        {
            // The ID computed here is replaced when the node is passed to the other overload,
            // which draws a fresh one.
            CDTFavorite DTFavorite = new CDTFavorite(GetEmptyID(), IDData, DTFavoriteParent, bFolder, bNodeExpand, bNodeSelected, dtCreated, dtMods);
            return AddDTFavorite(DTFavorite);
        }


        /// <summary>
        /// 空きIDを取得
        /// </summary>
        public long GetEmptyID()
        {
            // Uses the clock's tick count (100 ns units) as the ID. While some node already has
            // it, the loop reads the clock again and sleeps 1 ms, so the next candidate is
            // normally about 10,000 ticks later. After 2,000,000,000 tries the last tick count is
            // returned without a further check.
            long result = DateTime.Now.Ticks;

            for (int iCount = 0; iCount < 2000000000; iCount++)
            {
                if (GetDTFavorite(result) == null)
                {
                    break;
                }

                result = DateTime.Now.Ticks;
                System.Threading.Thread.Sleep(1);

            }

            return result;


        }

        /// <summary>
        /// RemoveAll Favorite
        /// </summary>
        public void RemoveDTFavoriteAll()
        {
            m_lstDTFavorite.Clear();
        }

        /// <summary>
        /// get Favorite by ID
        /// </summary>
        /// <param name="lID"></param>
        public CDTFavorite GetDTFavorite(long lID)
        {
            // Linear search that returns the first node with the ID, or null. GetEmptyID relies on
            // the null to detect a free ID.
            CDTFavorite result = null;

            foreach (CDTFavorite DTFavorite in m_lstDTFavorite)
            {
                if (DTFavorite.getID() == lID)
                {
                    result = DTFavorite;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the first selected node in list order, or null; SetNodeSelected leaves at most
        /// one flag set.
        /// </summary>
        public CDTFavorite GetSelectedDTFavorite()
        {
            CDTFavorite result = null;

            foreach (CDTFavorite DTFavorite in m_lstDTFavorite)
            {
                if (DTFavorite.isNodeSelected())
                {
                    result = DTFavorite;
                    break;
                }
            }
            return result;


        }

        /// <summary>
        /// get FavoriteList by DataIDList
        /// </summary>
        /// <param name="IDData"></param>
        public List<CDTFavorite> GetDTFavoriteByIDData(CIDData IDData)
        {
            // Matches on the data's ID rather than the reference and skips nodes without data.
            // IDData is only dereferenced once a node with data is met, so a null argument fails
            // only then.
            List<CDTFavorite> lstDTFavorite = new List<CDTFavorite>(DEF_ALLOC_SIZE);
            foreach (CDTFavorite stDTFavorite in m_lstDTFavorite)
            {
                if (stDTFavorite.GetIDData() != null && stDTFavorite.GetIDData().getID() == IDData.getID())
                {
                    lstDTFavorite.Add(stDTFavorite);
                }
            }
            return lstDTFavorite;
        }

        /// <summary>
        /// delete item of list
        /// </summary>
        /// <param name="lID">ID of the item</param>
        public void RemoveItem(long lID)
        {
            // Removes only the first node with the ID. The break also stops the loop before
            // RemoveAt's index shift could skip an element.
            for (int index = 0; index < m_lstDTFavorite.Count; index++)
            {
                if (m_lstDTFavorite[index].getID() == lID)
                {
                    m_lstDTFavorite.RemoveAt(index);
                    break;
                }
            }
        }

        /// <summary>
        /// RemoveFavorite from List 
        /// </summary>
        /// <param name="DTFavorite"></param>
        public void RemoveItem(CDTFavorite DTFavorite)
        {
            // Removes by reference only; children of the node stay in the list with their parent
            // link still pointing at it.
            m_lstDTFavorite.Remove(DTFavorite);
        }

        /// <summary>
        /// Returns the internal list itself, so any change the caller makes to it changes this
        /// manager.
        /// </summary>
        public List<CDTFavorite> GetDTFavoriteList()
        {
            return m_lstDTFavorite;
        }

        /// <summary>
        /// Returns the direct children of the node with the given ID. Passing -1 returns the root
        /// nodes, because getParentID reports -1 for a missing parent.
        /// </summary>
        public List<CDTFavorite> GetDTFavoriteListCurrent(long lParentID)
        {
            List<CDTFavorite> lstDTFavorite = new List<CDTFavorite>(DEF_ALLOC_SIZE);
            foreach (CDTFavorite stDTFavorite in m_lstDTFavorite)
            {
                if (stDTFavorite.getParentID() == lParentID)
                {
                    lstDTFavorite.Add(stDTFavorite);
                }
            }
            return lstDTFavorite;
        }

        /// <summary>
        /// Selects folders when bFolder is true and data entries when it is false.
        /// </summary>
        public List<CDTFavorite> GetDTFavoriteFromIsFolder(bool bFolder)
        {
            List<CDTFavorite> lstDTFavorite = new List<CDTFavorite>(DEF_ALLOC_SIZE);
            foreach (CDTFavorite stDTFavorite in m_lstDTFavorite)
            {
                if (stDTFavorite.isFolder() == bFolder)
                {
                    lstDTFavorite.Add(stDTFavorite);
                }
            }
            return lstDTFavorite;

        }


        /// <summary>
        /// Removes the whole subtree depth-first, children before the node itself. Each level loops
        /// over a new list from GetDTFavoriteListCurrent, so removing from m_lstDTFavorite does not
        /// disturb that loop. Example: folder A holding folder B, which holds entry C, removes C,
        /// then B, then A.
        /// </summary>
        public void RemoveDTFavoriteWithChild(CDTFavorite DTFavThis)
        {
            List<CDTFavorite> tmplst = GetDTFavoriteListCurrent(DTFavThis.getID());
            for (int index = 0; index < tmplst.Count; index++)
            {

                RemoveDTFavoriteWithChild(tmplst[index]);    // 子フォルダの中身も消す
            }

            m_lstDTFavorite.Remove(DTFavThis);
        }

        /// <summary>
        /// Clears every selected flag before setting the new one; passing null leaves nothing
        /// selected.
        /// </summary>
        public void SetNodeSelected(CDTFavorite DTFavoriteSelected)
        {
            foreach (CDTFavorite DTFavorite in m_lstDTFavorite)
            {
                if (DTFavorite.isNodeSelected())
                {
                    DTFavorite.setNodeSelected(false);
                }
            }
            if (DTFavoriteSelected != null)
            {
                DTFavoriteSelected.setNodeSelected(true);
            }
        }


        /// <summary>
        /// input -> CDTFavorite
        /// </summary>
        /// <param name="baiStreamData"></param>
        public Boolean ReadDTFavorite(CExtByteArrayInputStream baiStreamData)
        {
            // Reads a count, then per node the fields in the exact order WriteDTFavorite writes
            // them. That order is ID, name, data ID, parent ID, sort number, three flags, creation
            // date, then a count of modification dates and the dates. Nodes are appended to
            // whatever the list already holds.
            try
            {
                Int32 iCountMax = baiStreamData.ReadInt();

                for (Int32 iCount = 0; iCount < iCountMax; iCount++)
                {
                    CDTFavorite DTFavorite = new CDTFavorite();
                    DTFavorite.setID(baiStreamData.ReadLong());
                    DTFavorite.SetName(baiStreamData.ReadString());
                    // Data and parent IDs are kept raw, so GetIDData and getParent stay null until
                    // something links them.
                    DTFavorite.SetRAWIDDataID(baiStreamData.ReadLong());
                    DTFavorite.SetRAWIDDataIDParent(baiStreamData.ReadLong());
                    DTFavorite.setSortNo(baiStreamData.ReadInt());
                    DTFavorite.setFolder(baiStreamData.ReadBool());
                    DTFavorite.setNodeExpand(baiStreamData.ReadBool());
                    DTFavorite.setNodeSelected(baiStreamData.ReadBool());

                    // Overwrites the clock time set by the default constructor.
                    DTFavorite.setDateCreated(baiStreamData.ReadDate());
                    int iLength = baiStreamData.ReadInt();
                    // A count of zero leaves the modification dates null rather than an empty
                    // array.
                    if (iLength > 0)
                    {
                        DateTime[] dtMods = new DateTime[iLength];
                        for (int iCountS = 0; iCountS < iLength; iCountS++)
                        {
                            dtMods[iCountS] = baiStreamData.ReadDate();
                        }
                        DTFavorite.setDateMod(dtMods);
                    }

                    m_lstDTFavorite.Add(DTFavorite);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns true on success; any failure propagates as an exception instead of giving
            // false.
            return true;
        }



        /// <summary>
        ///  CDTFavorite -> output
        /// </summary>
        /// <param name="baiStreamData"></param>
        public Boolean WriteDTFavorite(CExtByteArrayOutputStream baiStreamData)
        {
            try
            {

                // The leading count tells ReadDTFavorite how many records follow.
                baiStreamData.WriteInt(m_lstDTFavorite.Count);

                foreach (CDTFavorite stDTFavorite in m_lstDTFavorite)
                {
                    baiStreamData.WriteLong(stDTFavorite.getID());
                    // Only folders store their name. Other nodes write an int 0 in that slot, and
                    // ReadDTFavorite still reads that slot with ReadString.
                    if (stDTFavorite.isFolder())
                    {
                        baiStreamData.WriteString(stDTFavorite.GetName());
                    }
                    else
                    {
                        baiStreamData.WriteInt(0);
                    }

                    // -1 marks a node without data, matching the -1 that getParentID gives for
                    // root nodes.
                    if (stDTFavorite.GetIDData() == null)
                    {
                        baiStreamData.WriteLong(-1);
                    }
                    else
                    {
                        baiStreamData.WriteLong(stDTFavorite.GetIDData().getID());
                    }
                    baiStreamData.WriteLong(stDTFavorite.getParentID());
                    baiStreamData.WriteInt(stDTFavorite.getSortNo());
                    baiStreamData.WriteBool(stDTFavorite.isFolder());
                    baiStreamData.WriteBool(stDTFavorite.isNodeExpand());
                    baiStreamData.WriteBool(stDTFavorite.isNodeSelected());
                    baiStreamData.WriteDate(stDTFavorite.getDateCreated());
                    DateTime[] dtMods = stDTFavorite.getDateMod();
                    // A null array is written as count 0, which ReadDTFavorite reads back as null.
                    if (dtMods != null)
                    {
                        int iLength = dtMods.Length;
                        baiStreamData.WriteInt(iLength);
                        for (int iCountS = 0; iCountS < iLength; iCountS++)
                        {
                            baiStreamData.WriteDate(dtMods[iCountS]);
                        }
                    }
                    else
                    {
                        baiStreamData.WriteInt(0);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
    }
}

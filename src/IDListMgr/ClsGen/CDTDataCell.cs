/*
 * Pairs one string value with the local time it was added; CFrmPassHistory lists these cells with
 * their times.
 */
using System;

namespace IDListMgr.ClsGen
{
    /// <summary>
    /// CDTDataCell
    /// データ１件と追加日時
    /// </summary>
    public class CDTDataCell
    {
        private string m_strData = String.Empty;        // データ
        /// <summary>
        /// Zero ticks (0001/01/01 00:00:00) is what a cell built by the parameterless constructor
        /// keeps until setdtAdd is called.
        /// </summary>
        private DateTime m_dtAdd = new DateTime(0);     // 追加日時

        public CDTDataCell()
        {
        }

        public CDTDataCell(string strData)
        {
            m_strData = strData;
            m_dtAdd = DateTime.Now;
        }

        public string getData()
        {
            return m_strData;
        }

        public void setData(string strData)
        {
            m_strData = strData;
        }

        public DateTime getdtAdd()
        {
            return m_dtAdd;
        }

        public void setdtAdd(DateTime dtAdd)
        {
            m_dtAdd = dtAdd;
        }
    }
}

/*
 * Reads values back out of an in-memory byte buffer in the same layout that
 * CExtByteArrayOutputStream writes. Integers are 4 or 8 raw bytes passed through the CFuncGen swap
 * helpers before BitConverter. Byte arrays, strings and bools each carry a 4-byte length prefix,
 * and dates travel as strings. Nothing in the buffer tags a value's type, so callers must issue
 * reads in exactly the order the writer used. Length-prefixed reads go through EnsureAvailable,
 * which throws EndOfStreamException before a buffer is allocated for a length larger than what is
 * left.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace IDListMgr.ClsGen
{
    public class CExtByteArrayInputStream : System.IO.MemoryStream
    {
        public CExtByteArrayInputStream(byte[] bytDatas) : base(bytDatas)
        {
        }

        public byte[] ReadBytes()
        {
            byte[] bytDatas = null;

            // A count of zero or less skips the read, so the method returns null rather than an
            // empty array.
            int iCount = ReadInt();
            if ( iCount > 0 )
            {
                // Checked before allocating, so a corrupt, oversized count fails fast instead of
                // allocating a huge array.
                EnsureAvailable(iCount);
                try
                {
                    bytDatas = new byte[iCount];
                    this.Read(bytDatas, 0, bytDatas.Length);
                }
                catch (IOException ioe)
                {
                    throw ioe;
                }
            }

            return bytDatas;
        }

        public int ReadInt()
        {
            byte[] bytDatas = new byte[4];
            this.Read(bytDatas, 0, bytDatas.Length);
            // The writer applies the same swap before writing, so the two calls cancel out and the
            // int round-trips.
            bytDatas = CFuncGen.SwapEndianIntByteFromIntByte(bytDatas);
            return BitConverter.ToInt32(bytDatas, 0);
        }

        public long ReadLong()
        {
            byte[] bytDatas = new byte[8];
            this.Read(bytDatas, 0, bytDatas.Length);
            bytDatas = CFuncGen.SwapEndianLongByteFromLongByte(bytDatas);
            return BitConverter.ToInt64(bytDatas, 0);
        }

        public string ReadString()
        {
            // A zero length yields an empty string, which is also what the writer stores for a
            // null string.
            int iLength = ReadInt();
            EnsureAvailable(iLength);
            byte[] bytDatas = new byte[iLength];
            this.Read(bytDatas, 0, bytDatas.Length);

            return Encoding.UTF8.GetString(bytDatas, 0, bytDatas.Length);
        }

        public List<CDTDataCell> ReadDTDataCellList()
        {
            int iCount = ReadInt();
            // Each cell needs at least 8 bytes: two 4-byte length prefixes, one for the string and
            // one for the date string. For example, with 40 bytes left, a count above 5 cannot fit
            // and is rejected before the list is allocated.
            if (iCount > (this.Length - this.Position) / 8)
            {
                throw new EndOfStreamException();
            }
            List<CDTDataCell> lstObj = new List<CDTDataCell>(iCount);

            for (int iIndex = 0; iIndex < iCount; iIndex ++)
            {
                CDTDataCell c_DataCell = new CDTDataCell();
                c_DataCell.setData(ReadString());
                c_DataCell.setdtAdd(ReadDate());
                lstObj.Add(c_DataCell);
            }
            return lstObj;
        }

        public bool ReadBool()
        {
            int iLength = ReadInt();
            EnsureAvailable(iLength);
            byte[] bytDatas = new byte[iLength];
            this.Read(bytDatas, 0, bytDatas.Length);

            bool bData = false;
            // Only the first byte decides: 1 gives true and any other value gives false.
            if (bytDatas[0] == 1)
            {
                bData = true;
            }

            return bData;
        }

        public System.DateTime ReadDate()
        {
            // Zero ticks is the value returned when the stored text is the "none" marker.
            System.DateTime dtData = new DateTime(0);

            string strData = ReadString();
            if ( String.Compare(strData, "none" ) != 0 )
            {
                // 地域の設定によらない書式で読む（以前に地域の書式で書かれたものはその書式で読む）
                if (!DateTime.TryParseExact(strData, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtData))
                {
                    // If this current-culture parse also fails, the FormatException reaches the
                    // caller.
                    dtData = DateTime.ParseExact(strData, "yyyy/MM/dd HH:mm:ss", null);
                }
            }

            return dtData;
        }

        /// <summary>
        /// Shared bounds check: it throws when fewer than iCount bytes remain between Position and
        /// Length.
        /// </summary>
        private void EnsureAvailable(int iCount)
        {
            if (iCount > this.Length - this.Position)
            {
                throw new EndOfStreamException();
            }
        }
    }
}

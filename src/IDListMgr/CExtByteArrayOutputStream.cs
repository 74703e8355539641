/*
 * Builds the in-memory byte layout that CExtByteArrayInputStream reads back. Every value goes out
 * in call order with no type tags. Ints and longs are swapped by CFuncGen after BitConverter. Byte
 * arrays, strings and bools get a 4-byte length prefix, and dates are written as invariant-culture
 * strings.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace IDListMgr.ClsGen
{
    public class CExtByteArrayOutputStream : System.IO.MemoryStream
    {
        /// <summary>
        /// An empty array writes only a 0 length, which ReadBytes turns back into null.
        /// </summary>
        public void WriteBytes( byte[] bytDataPlain )
        {
            //  バイトデータ長
            WriteInt(bytDataPlain.Length);

            //  バイトデータ
            this.Write(bytDataPlain, 0, bytDataPlain.Length);
        }

        public void WriteInt( int iData )
        {
            byte[] bytDatas = BitConverter.GetBytes(iData);
            bytDatas = CFuncGen.SwapEndianIntByteFromIntByte(bytDatas);
            this.Write(bytDatas, 0, bytDatas.Length);
        }

        public void WriteLong( long lData )
        {
            byte[] bytDatas = BitConverter.GetBytes(lData);
            bytDatas = CFuncGen.SwapEndianLongByteFromLongByte(bytDatas);
            this.Write(bytDatas, 0, bytDatas.Length);
        }

        public void WriteString( string strData )
        {
            // Null and empty strings both become a bare 0 length, so after a round trip both read
            // back as "".
            if ( strData != null && strData.Length > 0)
            {
                //  データ取得
                byte[] bytDatas = Encoding.UTF8.GetBytes(strData);

                //  バイトデータ長
                WriteInt(bytDatas.Length);

                //  バイトデータ
                this.Write(bytDatas, 0, bytDatas.Length);
            }
            else
            {
                WriteInt(0);
            }
        }

        /// <summary>
        /// Per cell, the string comes before the date, which is the order ReadDTDataCellList
        /// expects.
        /// </summary>
        public void WriteDTDataCellList(List<CDTDataCell> listDTDataCell)
        {
            WriteInt(listDTDataCell.Count);
            foreach (CDTDataCell c_DataCell in listDTDataCell)
            {
                WriteString(c_DataCell.getData());
                WriteDate(c_DataCell.getdtAdd());
            }
            return;
        }

        public void WriteBool(bool bData)
        {
            // The length written is whatever ConvertBoolToByteNum returns, but the reader looks
            // only at the first byte.
            byte[] bytTemp = CMyCrypt.ConvertBoolToByteNum(bData);
            WriteInt(bytTemp.Length);
            this.Write(bytTemp, 0, bytTemp.Length);
        }

        public void WriteDate(System.DateTime dtData)
        {
            // Invariant culture keeps the text independent of the machine's regional settings and
            // matches the reader's first parse attempt. A zero-tick date is written as "0001/01/01
            // 00:00:00", not "none", and parses back to zero ticks.
            WriteString(dtData.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
            return;
        }
    }
}

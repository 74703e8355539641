/*
 * Plain container for the header values of a data file: sizes, a title, version, template ID,
 * creation time and two byte arrays. It holds no logic, and nothing here reads or writes it.
 */
using System;

namespace IDListMgr.ClsGen
{
    public class CDBFileHead
    {
        public byte[] bytIVFileHead;
        public int iOsType;
        public int iHeadSizeEnc;
        public int iHeadSizeDec;
        public string strTitle;
        public int iVer;
        public string strTmplFileID;
        public int iDataHeadSizeEnc;
        public int iDataSizeEnc;
        public int iPicAllWriteSizeEnc;
        public int iFileAllWriteSizeEnc;
        public System.DateTime dtCreated;
        public byte[] bytIVData;
    }
}

/*
 * Carries the state GetTmplFileHead reads from a template file head, including the open stream and
 * crypto object that ReadData continues with.
 */
using System;
using System.IO;

/// <summary>
/// CTmplFileHead テンプレートファイルヘッド
/// </summary>

namespace IDListMgr.ClsGen
{
    public class CTmplFileHead
    {
        public FileStream bis;      // バッファーストリーム
        public CMyCrypt MyCrypt;    // マイクリプト
        public byte[] bytIV = null;
        public String strTitle = null;
        public int iVer = 0;
        public String strTmplFileID;

        /// <summary>
        /// close
        /// </summary>
        public void close()
        {
            // Safe to call more than once, since the reference is cleared after closing.
            if (bis != null)
            {
                bis.Close();
                bis = null;
            }
        }
    }
}

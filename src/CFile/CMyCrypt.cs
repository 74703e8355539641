/*
 * Wraps AES with a 128-bit key taken from the MD5 hash of a password, in CBC mode with a generated
 * or supplied IV or in ECB mode. An encrypted file format is built on top of it. Each int, long,
 * string, bool, date or byte block is encrypted separately. Ints and longs are written as one bare
 * 16-byte cipher block; other values get their cipher length as an encrypted int, followed by the
 * ciphertext. Readers must therefore call the matching Read methods in the same order, with the
 * same key and IV. GetDBFileHead and isDBFileValid use these readers to parse and check a database
 * file header under a fixed password, and static helpers generate random passwords and escape
 * special characters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace IDListMgr.ClsGen
{
    public class CMyCrypt
    {
        /// <summary>
        /// Fixed password that GetDBFileHead uses for the header of every file.
        /// </summary>
        public static String PASS_GENERAL = "p0987654321";

        /// <summary>
        /// Both sizes are in bits: a 128-bit block is 16 bytes, and the 16-byte MD5 hash fills a
        /// 128-bit key exactly.
        /// </summary>
        private static int SIZE_BLOCK = 128;
        private static int SIZE_KEY = 128;

        /// <summary>
        /// Created by the Init methods; every encrypt and decrypt call uses its current key, mode
        /// and IV.
        /// </summary>
        private AesCryptoServiceProvider m_AesCryptSP;

        /// <summary>
        /// Stays null for ECB instances.
        /// </summary>
        private Byte[] m_bytIV;

        /// <summary>
        /// isDBFileValid rejects files ending in d3b that are shorter than this many bytes, before
        /// opening them.
        /// </summary>
        public static int DB_FILE_SIZE_MINIMUM = 228;

        /// <summary>
        /// Expected plaintext lengths of the decrypted header: the first for older layouts, the
        /// second for version 101 and later, which add a template file ID string.
        /// </summary>
        public static int DB_FILE_HEAD_SIZE = 80;
        public static int DB_FILE_HEAD_SIZE_V101 = 92;


        public CMyCrypt() {}

        /// <summary>
        /// With bEncType true this sets up CBC with a fresh random IV for writing, readable through
        /// GetIV; with false it sets up ECB. A call with only a password binds to the one-argument
        /// constructor below rather than to this one with its default, so it gets ECB.
        /// </summary>
        public CMyCrypt(string strPass, bool bEncType=true)
        {
            if (bEncType)
            {
                InitEnc(strPass);
            }
            else
            {
                InitEncECB(strPass);
            }
        }

        /// <summary>
        /// CBC with a known IV, for reading data written by an instance whose IV was saved.
        /// </summary>
        public CMyCrypt(string strPass, Byte[] bytIV)
        {
            InitDec(strPass, bytIV);
        }

        public CMyCrypt(string strPass)
        {
            InitDecECB(strPass);
        }


        /// <summary>
        /// The IV is generated once key and mode are set, then copied to m_bytIV so GetIV can pass
        /// it to WriteIV.
        /// </summary>
        private void InitEnc(string strPass)
        {
            try 
            { 

                m_AesCryptSP = new AesCryptoServiceProvider();
                m_AesCryptSP.BlockSize = SIZE_BLOCK;
                m_AesCryptSP.KeySize = SIZE_KEY;
                m_AesCryptSP.Key = GetMD5(strPass);
                m_AesCryptSP.Mode = CipherMode.CBC;
                m_AesCryptSP.Padding = PaddingMode.PKCS7;

                m_AesCryptSP.GenerateIV();
                m_bytIV = m_AesCryptSP.IV;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Public, so an existing instance can be switched to CBC with a given IV, for example to
        /// encrypt again under an IV read from a file.
        /// </summary>
        public void InitEnc(string strPass, byte[] bytIV)
        {
            try 
            { 

                m_AesCryptSP = new AesCryptoServiceProvider();
                m_AesCryptSP.BlockSize = SIZE_BLOCK;
                m_AesCryptSP.KeySize = SIZE_KEY;
                m_AesCryptSP.Key = GetMD5(strPass);

                m_AesCryptSP.Mode = CipherMode.CBC;
                m_AesCryptSP.Padding = PaddingMode.PKCS7;

                m_AesCryptSP.IV = bytIV;
                m_bytIV = bytIV;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Same settings as encryption with a given IV. AES uses one key in both directions, so
        /// only the password and IV need to match the writer's.
        /// </summary>
        private void InitDec(string strPass, byte[] bytIV)
        {
            try 
            { 
                byte[] md5key = GetMD5(strPass);
                m_bytIV = bytIV;

                m_AesCryptSP = new AesCryptoServiceProvider();
                m_AesCryptSP.BlockSize = SIZE_BLOCK;
                m_AesCryptSP.KeySize = SIZE_KEY;
                m_AesCryptSP.IV = bytIV;
                m_AesCryptSP.Key = md5key;

                m_AesCryptSP.Mode = CipherMode.CBC;
                m_AesCryptSP.Padding = PaddingMode.PKCS7;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// No IV is set here or in InitDecECB, so GetIV returns null for ECB instances.
        /// </summary>
        private void InitEncECB(string strPass)
        {
            try 
            { 

                m_AesCryptSP = new AesCryptoServiceProvider();
                m_AesCryptSP.BlockSize = SIZE_BLOCK;
                m_AesCryptSP.KeySize = SIZE_KEY;
                m_AesCryptSP.Key = GetMD5(strPass);

                m_AesCryptSP.Mode = CipherMode.ECB;
                m_AesCryptSP.Padding = PaddingMode.PKCS7;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void InitDecECB(string strPass)
        {
            try 
            { 
                byte[] md5key = GetMD5(strPass);

                m_AesCryptSP = new AesCryptoServiceProvider();
                m_AesCryptSP.BlockSize = SIZE_BLOCK;
                m_AesCryptSP.KeySize = SIZE_KEY;
                m_AesCryptSP.Key = md5key;

                m_AesCryptSP.Mode = CipherMode.ECB;
                m_AesCryptSP.Padding = PaddingMode.PKCS7;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }




        /// <summary>
        /// Releases the AES provider. The class declares no interfaces, so callers must call this
        /// themselves rather than rely on a using block.
        /// </summary>
        public void Dispose()
        {
            if (m_AesCryptSP != null)
            {
                m_AesCryptSP.Dispose();
            }
        }

        public byte[] GetIV()
        {
            return m_bytIV;
        }

        /// <summary>
        /// Each call creates a new transform and ends with TransformFinalBlock, so every call
        /// yields one self-contained PKCS7-padded message starting from the configured IV. The
        /// output is the input length rounded up to the next multiple of 16, with one extra full
        /// block when the input is already a multiple: 4 bytes become 16, and 16 become 32.
        /// </summary>
        public byte[] encrypt(byte[] bytPlain)
        {
            byte[] bytEnc = null;
            try 
            { 
                using (ICryptoTransform ict = m_AesCryptSP.CreateEncryptor())
                {
                    bytEnc = ict.TransformFinalBlock(bytPlain, 0, bytPlain.Length);
                }
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (ObjectDisposedException ex)
            {
                throw ex;
            }

            return bytEnc;

        }

        /// <summary>
        /// Input must be whole 16-byte blocks from encrypt with the same key, mode and IV. A
        /// mismatch usually shows up as a CryptographicException when the padding is checked.
        /// </summary>
        public byte[] decrypt(byte[] bytEnc)
        {
            byte[] bytPlain = null;
            try 
            { 
                using (ICryptoTransform ict = m_AesCryptSP.CreateDecryptor())
                {
                    bytPlain = ict.TransformFinalBlock(bytEnc, 0, bytEnc.Length);
                }
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (CryptographicException ex)
            {
                throw ex;
            }
            catch (ObjectDisposedException ex)
            {
                throw ex;
            }

            return bytPlain;

        }



        /// <summary>
        /// The IV is stored unencrypted: a 4-byte length passed through
        /// CFuncGen.SwapEndianIntByteFromIntByte, then that many IV bytes, the reverse of WriteIV.
        /// </summary>
        public static byte[] ReadIV(FileStream fisData)
        {
            byte[] bytLength = new byte[4];
            fisData.Read(bytLength, 0, bytLength.Length);

            bytLength = CFuncGen.SwapEndianIntByteFromIntByte(bytLength);
            int iLength = BitConverter.ToInt32(bytLength, 0);
            byte[] bytIV = new byte[iLength];

            fisData.Read(bytIV, 0, bytIV.Length);

            return bytIV;
        }


        /// <summary>
        /// Reads an encrypted length with ReadInt, then that many ciphertext bytes, and returns
        /// them decrypted. A length of zero or less gives null, the same as ReadByte.
        /// </summary>
        public byte[] Readbyte(FileStream fsiData)
        {
            byte[] bytResult = null;
            int iLength = ReadInt(fsiData);
            if (iLength > 0)
            {
                try
                {
                    byte[] bytEnc = new byte[iLength];
                    fsiData.Read(bytEnc, 0, iLength);
                    bytResult = decrypt(bytEnc);
                }
                catch(IOException ex)
                {
                    throw ex;
                }
            }
            return bytResult;
        }


        /// <summary>
        /// Expects the stream at the start of a file holding a plain IV, an encrypted header length
        /// and the encrypted header. Header fields are read in order: OS type, title, version, and
        /// the encrypted sizes of the data head, data, pictures and files. Then come the creation
        /// date, a template file ID for version 101 and later, and the data IV. On a title or
        /// version mismatch the stream is closed and null is returned. On any exception the stream
        /// is closed and the exception is rethrown. On success the stream is left open just past
        /// the header for the caller.
        /// </summary>
        public static CDBFileHead GetDBFileHead(FileStream fisData)
        {
            CExtByteArrayInputStream baiHead = null;

            CDBFileHead DBFileHead = null;

            try
            {
                byte[] bytIV = ReadIV(fisData);
                CMyCrypt myCrypt = new CMyCrypt(PASS_GENERAL, bytIV);

                DBFileHead = new CDBFileHead();
                DBFileHead.bytIVFileHead = bytIV;

                // The header length is itself one encrypted 16-byte int block.
                DBFileHead.iHeadSizeEnc = myCrypt.ReadInt(fisData);

                byte[] bytIDListDataEnc = new byte[DBFileHead.iHeadSizeEnc];
                fisData.Read(bytIDListDataEnc, 0, bytIDListDataEnc.Length);
                byte[] bytIDListDataPlain = myCrypt.decrypt(bytIDListDataEnc);

                // Kept so isDBFileValid can compare the plaintext length with DB_FILE_HEAD_SIZE or
                // DB_FILE_HEAD_SIZE_V101.
                DBFileHead.iHeadSizeDec = bytIDListDataPlain.Length;

                baiHead = new CExtByteArrayInputStream(bytIDListDataPlain);
                DBFileHead.iOsType = baiHead.ReadInt();
                DBFileHead.strTitle = baiHead.ReadString();

                if (DBFileHead.strTitle.CompareTo(CIDDataCore.SAVE_DATA_TITLE) != 0)
                {
                    myCrypt = null;
                    CFuncGen.d("ReadData", "SAVE_DATA_TITLE-" + DBFileHead.strTitle);
                    baiHead.Close();
                    fisData.Close();

                    return null;
                }
                DBFileHead.iVer = baiHead.ReadInt();
                // Accepted versions run from 100 to CIDDataCore.SAVE_DATA_VER inclusive.
                if (DBFileHead.iVer > CIDDataCore.SAVE_DATA_VER || DBFileHead.iVer < 100)
                {
                    myCrypt = null;
                    CFuncGen.d("ReadData", "SAVE_DATA_VER-" + DBFileHead.iVer.ToString() +"]["+ fisData.Name);
                    baiHead.Close();
                    fisData.Close();
                    return null;
                }
                DBFileHead.iDataHeadSizeEnc = baiHead.ReadInt();
                DBFileHead.iDataSizeEnc = baiHead.ReadInt();

                DBFileHead.iPicAllWriteSizeEnc = baiHead.ReadInt();
                DBFileHead.iFileAllWriteSizeEnc = baiHead.ReadInt();

                DBFileHead.dtCreated = baiHead.ReadDate();
                // Only headers of version 101 and later hold this string; for older ones it stays
                // unset.
                if (DBFileHead.iVer >= CIDDataCore.SAVE_DATA_VER_101)
                {
                    DBFileHead.strTmplFileID  = baiHead.ReadString();
                }
                // Kept apart from the header IV stored in bytIVFileHead.
                DBFileHead.bytIVData  = baiHead.ReadBytes();

                myCrypt = null;

                if (baiHead != null)
                {
                    baiHead.Close();
                    baiHead = null;
                }
            }
            catch (IOException ex) 
            {
                if (baiHead != null)
                {
                    baiHead.Close();
                }
                fisData.Close();
                throw ex;
            }
            catch (Exception ex)
            {
                if (baiHead != null)
                {
                    baiHead.Close();
                }
                fisData.Close();
                throw ex;
            }
            return DBFileHead;

        }



        /// <summary>
        /// Reads one length-prefixed block as WriteByte writes it; a length of zero or less gives
        /// null.
        /// </summary>
        public byte[] ReadByte(FileStream fisData)
        {
            byte[] bytResult = null;
            int iLength = ReadInt(fisData);
            if (iLength > 0)
            {
                try
                {
                    byte[] bytEnc = new byte[iLength];
                    fisData.Read(bytEnc, 0, bytEnc.Length);
                    bytResult = decrypt(bytEnc);
                }
                catch(IOException ex)
                {
                    throw ex;
                }
            }
            return bytResult;
        }


        /// <summary>
        /// Reads exactly 16 bytes, because a 4-byte int padded with PKCS7 encrypts to one block.
        /// The decrypted bytes pass through CFuncGen.SwapEndianIntByteFromIntByte before
        /// conversion, mirroring WriteInt.
        /// </summary>
        public int ReadInt(FileStream fisData)
        {
            byte[] bytEnc = new byte[16];
            fisData.Read(bytEnc, 0, bytEnc.Length);

            return (BitConverter.ToInt32(CFuncGen.SwapEndianIntByteFromIntByte(decrypt(bytEnc)), 0));
        }
        //Ver 101
        public long ReadLong(FileStream fisData)
        {
            // An 8-byte long also pads to a single 16-byte block, so the read size is the same as
            // for ReadInt.
            byte[] bytEnc = new byte[16];
            fisData.Read(bytEnc, 0, bytEnc.Length);

            return (BitConverter.ToInt64(CFuncGen.SwapEndianLongByteFromLongByte(decrypt(bytEnc)), 0));
        }



        /// <summary>
        /// The length prefix is the ciphertext length, not a character count; the plaintext is
        /// decoded as UTF-8.
        /// </summary>
        public string ReadString(FileStream fisData)
        {
            byte[] bytStr = new byte[ReadInt(fisData)];
            fisData.Read(bytStr, 0, bytStr.Length);

            return (Encoding.UTF8.GetString(decrypt(bytStr)));
        }




        /// <summary>
        /// Reads a count, then a string and a date per cell, in the order WriteDTDataCellList uses;
        /// a count of zero or less gives an empty list.
        /// </summary>
        public List<CDTDataCell> ReadDTDataCellList(FileStream fisData)
        {
            int iCntFoot = ReadInt(fisData);
            List<CDTDataCell> lstDTDataCell = new List<CDTDataCell>();
            for(int iCount=0; iCount<iCntFoot; iCount++)
            {
                CDTDataCell DTDataCell = new CDTDataCell();
                DTDataCell.setData(ReadString(fisData));
                DTDataCell.setdtAdd(ReadDate(fisData));
            
                lstDTDataCell.Add(DTDataCell);
            }
            return lstDTDataCell;
        }


        /// <summary>
        /// Reads a length-prefixed block; a first plaintext byte of 1 means true, and anything else
        /// means false.
        /// </summary>
        public bool ReadBool(FileStream fisData)
        {
            byte[] bytBool = new byte[ReadInt(fisData)];
            fisData.Read(bytBool, 0, bytBool.Length);
            byte[] bytBoolPlain = decrypt(bytBool);
            bool bResult = false;
            if (bytBoolPlain[0] == 1)
            {
                bResult = true;
            }
            return bResult;
        }
        

        /// <summary>
        /// Reverses WriteDate: "none" gives tick 0, and anything else must match the pattern. If
        /// the culture-dependent fallback also fails, ParseExact throws a FormatException.
        /// </summary>
        public DateTime ReadDate(FileStream fisData)
        {
            DateTime dtResult = new DateTime(0);
            String strDT = ReadString(fisData);
            if(string.Compare(strDT, "none")!=0)
            {
                // 地域の設定によらない書式で読む（以前に地域の書式で書かれたものはその書式で読む）
                if (!DateTime.TryParseExact(strDT, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtResult))
                {
                    dtResult = DateTime.ParseExact(strDT, "yyyy/MM/dd HH:mm:ss", null);
                }
            }
            return dtResult;
        }

        /// <summary>
        /// Writes the IV unencrypted with a 4-byte length in front, and returns the IV length
        /// without those 4 bytes.
        /// </summary>
        public static int WriteIV(FileStream fosData, byte[] bytIV)
        {
            int iLength = bytIV.Length;

            byte[] bytLength = BitConverter.GetBytes(iLength);
            bytLength = CFuncGen.SwapEndianIntByteFromIntByte(bytLength);
            fosData.Write(bytLength, 0, bytLength.Length);
            fosData.Write(bytIV, 0, iLength);

            return iLength;
        }


        /// <summary>
        /// Returns every byte written: 16 for the encrypted length plus the ciphertext. For
        /// example, 20 plain bytes give 32 bytes of ciphertext and a return of 48.
        /// </summary>
        public int WriteByte(FileStream fosData, byte[] bytDataPlain)
        {
            int iPos=0;
            byte[] bytDataEnc = encrypt(bytDataPlain);

            iPos += WriteInt(fosData, bytDataEnc.Length);
            fosData.Write(bytDataEnc, 0, bytDataEnc.Length);

            return bytDataEnc.Length + iPos;
        }




        /// <summary>
        /// Writes a bare 16-byte block with no length prefix and returns 16; ReadInt depends on
        /// that fixed size.
        /// </summary>
        public int WriteInt(FileStream fosData, int iData)
        {
            byte[] bytIntPlain = CFuncGen.SwapEndianIntByteFromIntByte(BitConverter.GetBytes(iData));
            byte[] bytInt = encrypt(bytIntPlain); 
            fosData.Write(bytInt, 0, bytInt.Length);

            return bytInt.Length;
        }
        //Ver 101
        public int WriteLong(FileStream fosData, long lData)
        {
            // Same as WriteInt for an 8-byte value, and also returns 16.
            byte[] bytLongPlain = BitConverter.GetBytes(lData);
            bytLongPlain = CFuncGen.SwapEndianLongByteFromLongByte(bytLongPlain);
            byte[] bytLong = encrypt(bytLongPlain);
            fosData.Write(bytLong, 0, bytLong.Length);

            return bytLong.Length;
        }



        /// <summary>
        /// Encrypts the UTF-8 bytes and writes the cipher length first. An empty string still gives
        /// one 16-byte padding block, so the call returns 32.
        /// </summary>
        public int WriteString(FileStream fosData, string strData)
        {
            int iPos=0;
            byte[] bytStrEnc = encrypt(Encoding.UTF8.GetBytes(strData));

            iPos+=WriteInt(fosData, bytStrEnc.Length);
            
            fosData.Write(bytStrEnc, 0, bytStrEnc.Length);
            return bytStrEnc.Length + iPos;
        }



        /// <summary>
        /// Returns the total bytes written for the count and every cell.
        /// </summary>
        public int WriteDTDataCellList(FileStream fosData, List<CDTDataCell> lstDTDataCell)
        {
            int iPos=0;
            iPos+=WriteInt(fosData, lstDTDataCell.Count);
            foreach(CDTDataCell stDTDataCell in lstDTDataCell)
            {
                iPos+=WriteString(fosData, stDTDataCell.getData());
                iPos+=WriteDate(fosData, stDTDataCell.getdtAdd());
            }
            return iPos;
        }

        /// <summary>
        /// One plain byte (0 or 1) encrypts to 16 bytes, so with its 16-byte length block each bool
        /// takes 32 bytes.
        /// </summary>
        public int Writebool(FileStream fosData, bool bData)
        {
            int iPos=0;
            byte[] bytBool = ConvertBoolToByteNum(bData);
            byte[] bytBoolPlain = encrypt(bytBool);

            iPos+=WriteInt(fosData, bytBoolPlain.Length);
            
            fosData.Write(bytBoolPlain, 0, bytBoolPlain.Length);
            return bytBoolPlain.Length + iPos;
        }
        

        /// <summary>
        /// Tick 0 is written as "none". Other values use the invariant pattern, which stores no
        /// fractions of a second and no DateTime kind.
        /// </summary>
        public int WriteDate(FileStream fosData, DateTime dtData)
        {
            String strdtData="";
            if(dtData.Equals(new DateTime(0)))
            {
                strdtData = "none";
            }
            else
            {
                strdtData = dtData.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return WriteString(fosData, strdtData);
        }


        /// <summary>
        /// Returns a one-byte array holding 1 for true and 0 for false.
        /// </summary>
        public static byte[] ConvertBoolToByteNum(bool bFlag)
        {
            byte[] bytFlagDatPlain = new byte[1];

            if (bFlag)
            {
                bytFlagDatPlain[0]  = 0x01;
            }
            
            return bytFlagDatPlain;
        }
        


        


        /// <summary>
        /// Hashes the ISO-8859-1 bytes of the string. The 16-byte result becomes the AES key, so
        /// the same password always yields the same key.
        /// </summary>
        public byte[] GetMD5(string strData)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            return (md5.ComputeHash(Encoding.GetEncoding("iso-8859-1").GetBytes(strData) ) );
        }
        /// <summary>
        /// Hashes the ISO-8859-1 bytes of the string into a 20-byte SHA-1 digest.
        /// </summary>
        public static byte[] GetSHA1(string strData)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            return sha1.ComputeHash(Encoding.GetEncoding("iso-8859-1").GetBytes(strData));
        }
        /// <summary>
        /// Encrypts the ISO-8859-1 bytes with this instance's settings and Base64-encodes the
        /// ciphertext. GetEncBase64ToNormal reverses it only under the same key, mode and IV.
        /// </summary>
        public string GetNormalToEncBase64(string strData)
        {
            return System.Convert.ToBase64String(encrypt(Encoding.GetEncoding("iso-8859-1").GetBytes(strData)));

        }

        public string GetEncBase64ToNormal(string strEncBase64)
        {
            byte[] bytes = System.Convert.FromBase64String(strEncBase64);
            byte[] decresult = null;

            decresult = decrypt(bytes);

            return Encoding.GetEncoding("iso-8859-1").GetString(decresult);
        }




        /// <summary>
        /// iMax未満の乱数を作成する
        /// </summary>
        /// <param name="iMax"></param>
        public static int GetRandomInt(int iMax)
        {
            // iMax must be greater than zero, because it is the modulus.
            byte[] bytes = new byte[4];

            RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider();

            // 乱数を作成
            RNG.GetBytes(bytes);

            // 符号付き32bit整数に変換し、絶対値をとって返す
            return Math.Abs(BitConverter.ToInt32(bytes, 0)) % iMax;
        }


        /// <summary>
        /// Joins the enabled sets in the order digits, lowercase, uppercase, marks; with none
        /// enabled it returns an empty string. Unlike the set in GeneratePassword2, this mark set
        /// has no braces.
        /// </summary>
        public static string GetPassBaseStr(bool bNumber, bool bApLow, bool bApUp,bool bMark)
        {
            string strNumber = "0123456789";
            string strApLow = "abcdefghijklmnopqrstuvwxyz";
            string strApUp = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string strMark = "-!#$%&'()=~|^[]/<>?@`_:*;+";


            string strBasePass = "";
            
            if (bNumber)
            {
                strBasePass = strNumber;
            }
            if (bApLow)
            {
                strBasePass += strApLow;
            }
            if (bApUp)
            {
                strBasePass += strApUp;
            }
            if (bMark)
            {
                strBasePass += strMark;
            }

            return strBasePass;
        }


        /// <summary>
        /// iGenType で選んだ文字種からパスワードを作る
        /// </summary>
        /// <param name="iGenType"></param>
        public static string GeneratePassword(int iPassLength, int iGenType, string strExcludeStr)
        {
            // Bits 0 to 3 of iGenType enable digits, lowercase, uppercase and marks; for example,
            // 5 (binary 0101) gives digits and uppercase. After strExcludeStr is removed through
            // CFuncGen.GetRemoveString, at least one character must remain, because the pool size
            // goes to GetRandomInt as the modulus.
            bool bNumber = false;
            bool bApLow = false;
            bool bApUp = false;
            bool bMark = false;

            //Number
            if ((iGenType & 0x00000001) == 1)
            {
                bNumber = true;
            }
            //ApLow
            if (((iGenType >> 1) & 0x00000001) == 1)
            {
                bApLow = true;
            }
            //ApUp
            if (((iGenType >> 2) & 0x00000001) == 1)
            {
                bApUp = true;
            }
            //Mark
            if (((iGenType >> 3) & 0x00000001) == 1)
            {
                bMark = true;
            }
            string strBaseStr = GetPassBaseStr(bNumber, bApLow, bApUp, bMark);
            strBaseStr = CFuncGen.GetRemoveString(strBaseStr, strExcludeStr);

            char[] cBase = new char[strBaseStr.Length];
            for (int iCount = 0; iCount < strBaseStr.Length; iCount++)
            {
                cBase[iCount] = strBaseStr[iCount];
            }

            // Shuffles the pool by sorting on fresh GUIDs; characters are then drawn at random
            // indexes from the shuffled array.
            var cRandBase = cBase.OrderBy(i => Guid.NewGuid()).ToArray();
            int iLength = cRandBase.Length;

            StringBuilder sbResultPass = new StringBuilder(iPassLength);

            for (int iCount=0; iCount < iPassLength; iCount++)
            {
                int iRandNo;

                iRandNo = GetRandomInt(iLength);
                
                char cRandBaseRand = cRandBase[iRandNo];

                // 同じ文字の連続を避ける（使える文字が1つなら避けられない）
                if (iCount > 0 && iLength > 1 && sbResultPass[iCount-1]==cRandBaseRand)
                {
                    // The decrement cancels the loop's increment so the same position is drawn
                    // again, and the result still has iPassLength characters.
                    --iCount;
                    continue;
                }
                
                sbResultPass.Append(cRandBaseRand);
            }

            return sbResultPass.ToString();
        }


        /// <summary>
        /// Builds strGenType from the same four bits, one digit code per enabled set; for example,
        /// 10 (binary 1010) gives "13", meaning lowercase and marks. Each character first picks a
        /// set uniformly, then a character inside it, so sets weigh equally whatever their size.
        /// With digits and lowercase, each digit has a 1 in 20 chance and each letter 1 in 52. At
        /// least one of the four bits must be set, or GetRandomInt receives 0.
        /// </summary>
        public static string GeneratePassword2(int iPassLength, int iGenType)
        {
            string strNumber = "0123456789";
            string strApLow = "abcdefghijklmnopqrstuvwxyz";
            string strApUp = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string strMark = "-!#$%&'()=~|^[]{}/<>?@`_:*;+";

            string strGenType = "";
            //Number
            if ((iGenType & 0x00000001) == 1)
            {
                strGenType = "0";
            }
            //ApLow
            if (((iGenType >> 1) & 0x00000001) == 1)
            {
                strGenType += "1";
            }
            //ApUp
            if (((iGenType >> 2) & 0x00000001) == 1)
            {
                strGenType += "2";
            }
            //Mark
            if (((iGenType >> 3) & 0x00000001) == 1)
            {
                strGenType += "3";
            }

            StringBuilder cResultPass = new StringBuilder(iPassLength);
            for (int iCount = 0; iCount < iPassLength; iCount++)
            {
                int iRandTextType = GetRandomInt(strGenType.Length); 
                // Turns the chosen code character back into a number from 0 to 3 that selects the
                // set.
                int iRandTextType3 = int.Parse(strGenType[iRandTextType].ToString());


                string strRandBase = string.Empty;
                if (iRandTextType3 == 0)
                {
                    strRandBase = strNumber;
                }
                else if (iRandTextType3 == 1)
                {
                    strRandBase = strApLow;
                }
                else if (iRandTextType3 == 2)
                {
                    strRandBase = strApUp;
                }
                else if (iRandTextType3 == 3)
                {
                    strRandBase = strMark;
                }

                int iRandStrNo = GetRandomInt(strRandBase.Length);
                char cRet = strRandBase[iRandStrNo];

                cResultPass.Append(cRet);
            }

            return cResultPass.ToString();
        }



        /// <summary>
        /// Checks cheaply first: the path must end with d3b, and the file must be at least
        /// DB_FILE_SIZE_MINIMUM bytes. It then parses the header and accepts only a decrypted
        /// header of exactly DB_FILE_HEAD_SIZE bytes, or DB_FILE_HEAD_SIZE_V101 bytes for version
        /// 101 or later. A null header from a title or version mismatch, and any exception, give
        /// false instead of propagating.
        /// </summary>
        public static bool isDBFileValid(string strFullPath) 
        {
            bool bResult = false;

            if (strFullPath.EndsWith("d3b"))
            {
                FileInfo fileinfo = new FileInfo(strFullPath);

                // DB min size
                if (fileinfo.Length < DB_FILE_SIZE_MINIMUM)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }


            FileStream fileData = null;
            try
            {
                fileData = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
                CDBFileHead DBFH = CMyCrypt.GetDBFileHead(fileData);

                if (DBFH != null)
                {
                    if (DBFH.iHeadSizeDec == CMyCrypt.DB_FILE_HEAD_SIZE || (DBFH.iVer>=CIDDataCore.SAVE_DATA_VER_101 && DBFH.iHeadSizeDec == DB_FILE_HEAD_SIZE_V101) )
                    {
                        bResult = true;
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                CFuncGen.d("isPassValid-FileNotFoundExceptionA", ex.ToString());
                bResult = false;
            }
            catch (IOException ex)
            {
                CFuncGen.d("isPassValid-IOExceptionA", ex.ToString());
                bResult = false;
            }
            catch (Exception ex)
            {
                CFuncGen.d("isPassValid-ExceptionA", ex.ToString());
                bResult = false;
            }
            finally
            {
                // GetDBFileHead may already have closed the stream; this covers the paths where it
                // was left open.
                if (fileData != null)
                {
                    fileData.Close();
                }
                fileData = null;
            }

            return bResult;
        }



        /// <summary>
        /// Wraps each of % &amp; ( ) ~ ^ + in braces, so "a+b(1)" becomes "a{+}b{(}1{)}". The
        /// replacements only add braces, which are not in the list, so the order causes no double
        /// wrapping. Braces already in the input are left as they are.
        /// </summary>
        public static string ConvertSpecialChar(string strData)
        {
            strData = strData.Replace("%", "{%}");
            strData = strData.Replace("&", "{&}");
            strData = strData.Replace("(", "{(}");
            strData = strData.Replace(")", "{)}");
            strData = strData.Replace("~", "{~}");
            strData = strData.Replace("^", "{^}");
            strData = strData.Replace("+", "{+}");
            return strData;
        }

    }
}

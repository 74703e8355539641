/*
 * Wraps one picture: its file name, internal and resource IDs, include flag, state code and a
 * lazily loaded Image. The image can come from three places. GetImage reads an embedded resource
 * named "IDListMgr.ResPic." plus the file name. GetImageFromByte decodes a byte array.
 * GetImageFromDB decodes the matching record of the DB file. The last two keep their MemoryStream
 * open alongside the Image, and RemovePic releases both. Static helpers load resource or disk
 * images and draw stretched bitmaps, and CPicMgr compares the state code against the PIC_STATE_*
 * values below.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

using IDListMgr.ClsGen;

namespace IDListMgr.ClsGen {
    public class CPicData {
        private Image m_imgPic;
        private MemoryStream m_msPic;   // GetImageFromByteのImageの元（Imageを使う間は開いておく）
        private String m_strFileName;
        private int m_iPicPosInFile;
        private int m_iPicFileSize;

        // State
        private int m_iPicState;
        public const int PIC_STATE_NONE = 0;
        // include to DB.
        public const int PIC_STATE_PLAN_INCLUDE = 10;
        /// <summary>
        /// The state values match the FILE_STATE_* codes in CFileData, and CPicMgr applies the same
        /// rules to them.
        /// </summary>
        public const int PIC_STATE_INCLUDED = 11;
        public const int PIC_STATE_INCLUDED_ERROR = 12;
        public const int PIC_STATE_INCLUDED_EXISTS = 15;
        // exclude from DB.
        public const int PIC_STATE_PLAN_EXCLUDE = 20;
        public const int PIC_STATE_EXCLUDED = 21;
        // DB内の差分データのオフセット
        private long m_lPicOffsetFromPicFirst;
        // Link 未実装
        public const int PIC_STATE_LINK = 21;
        // Delete plan from DB 未実装
        public const int PIC_STATE_PLAN_DELETE = 100;

        public const int PIC_NO_NONE = -1;
        /// <summary>
        /// 内部ID
        /// </summary>
        private long m_lID = -1;

        /// <summary>
        /// リソース参照番号
        /// </summary>
        private int m_iResID = PIC_NO_NONE;

        /// <summary>
        /// Read by CPicMgr.RemoveAtInclude: only pictures with this set can be moved to
        /// PIC_STATE_PLAN_DELETE.
        /// </summary>
        private bool m_bPicInclude;

        public CPicData() {

        }
        /// <summary>
        /// Sets only the ID and resource number. The file name stays null, and the include flag and
        /// state keep their defaults.
        /// </summary>
        public CPicData(long lID, int iResID) {
            this.setID(lID);
            this.setResID(iResID);
        }
        public CPicData(long lID, String strFileName, bool bInclude) {
            m_lID = lID;
            m_strFileName = strFileName;
            this.setPicInclude(bInclude);
        }

        /// <summary>
        /// Like the three-argument constructor, except the include flag keeps its default of false.
        /// </summary>
        public CPicData(long lID, String strFileName) {
            m_lID = lID;
            m_strFileName = strFileName;
        }
        /// <summary>
        /// File名登録
        /// </summary>
        /// <param name="strFileName"></param>
        public void SetFileName(String strFileName) {
            m_strFileName = strFileName;
        }
        /// <summary>
        /// File名取得
        /// </summary>
        /// <returns></returns>
        public String GetFileName() {
            return m_strFileName;
        }
        /// <summary>
        /// ファイル上のオフセット取得
        /// </summary>
        /// <returns></returns>
        public int GetPicPosInFile() {
            return m_iPicPosInFile;
        }
        /// <summary>
        /// ファイル上のオフセット設定
        /// </summary>
        /// <param name="iPicPosInFile"></param>
        public void SetPicPosInFile(int iPicPosInFile) {
            m_iPicPosInFile = iPicPosInFile;
        }
        /// <summary>
        /// 内部ID
        /// </summary>
        /// <returns></returns>
        public long getID() {
            return m_lID;
        }
        public void setID(long lID) {
            m_lID = lID;
        }
        /// <summary>
        /// Image取得
        /// </summary>
        /// <returns></returns>
        public Image GetImage() {
            // Loads once and then caches: later calls return the same Image until RemovePic clears
            // it or SetImage replaces it. Example: the name "ic_id.png" reads the resource
            // "IDListMgr.ResPic.ic_id.png". GetManifestResourceStream returns null for an unknown
            // name, and Image.FromStream then throws.
            if (m_imgPic == null) {
                Stream Pic = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IDListMgr.ResPic." + m_strFileName);
                m_imgPic = System.Drawing.Image.FromStream(Pic);
                Pic.Close();
            }
            return m_imgPic;
        }

        /// <summary>
        /// リソースからImageを取得
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static Image GetImageFromResKey(String strKey) {
            // Same lookup as GetImage, but nothing is cached: each call builds a new Image, which
            // the caller owns.
            Stream Pic = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("IDListMgr.ResPic." + strKey);
            Image img = System.Drawing.Image.FromStream(Pic);
            Pic.Close();
            return img;
        }
        public static Image GetImageFromPath(String strPath) {
            FileStream fsRead;
            // Opening happens before the try, so a missing or locked file throws from here. After
            // that, the finally closes the file whether decoding succeeds or throws.
            fsRead = new FileStream( strPath, FileMode.Open, FileAccess.Read);

            try {
                return System.Drawing.Image.FromStream(fsRead);
            } finally {
                fsRead.Close();
            }
        }

        /// <summary>
        /// Image登録
        /// </summary>
        /// <param name="imgPic"></param>
        public void SetImage(Image imgPic) {
            // Replaces the cached image without disposing the previous one and without touching
            // m_msPic.
            m_imgPic = imgPic;
        }
        /// <summary>
        /// 表示サイズに合わせた画像取得
        /// 指定サイズの透明Bitmapに、imageDataをDrawする
        /// </summary>
        /// <param name="imgData"></param>
        /// <param name="szShowSize"></param>
        public static Image GetStretchBmp(Image imgData, Size szShowSize) {
            // The result is always exactly szShowSize. Each axis is scaled on its own, so the
            // aspect ratio is not kept. Example: a 400×100 source shown at 200×100 gives an X
            // scale of 0.5 and a Y scale of 1.0.
            Bitmap _ret;

            // 固定サイズ
            _ret = new Bitmap(szShowSize.Width, szShowSize.Height);
            
            float fXPercent = (float)szShowSize.Width / (float)imgData.Width;
            float fYPercent = (float)szShowSize.Height / (float)imgData.Height;

            // The scale transform is set before DrawImage so it applies to that draw. The Graphics
            // is disposed here, but the returned Bitmap belongs to the caller.
            Graphics g = Graphics.FromImage(_ret);
            g.ResetTransform();
            g.ScaleTransform(fXPercent, fYPercent);
            g.DrawImage(imgData, 0, 0);
            g.Dispose();
            
            return _ret;
        }

        /// <summary>
        /// Byte列からImage取得
        /// </summary>
        /// <returns></returns>
        public Image GetImageFromByte(Byte[] bytPic) {
            // The stream is kept in m_msPic rather than closed, because the Image was built from
            // it. RemovePic closes it after disposing the Image.
            MemoryStream mSt = new MemoryStream(bytPic);
            m_imgPic = System.Drawing.Image.FromStream(mSt);
            m_msPic = mSt;      // 閉じるのはImage解放のとき（RemovePic）
            return m_imgPic;
        }

        /// <summary>
        /// DBの中のバイト列を取得
        /// </summary>
        /// <returns></returns>
        public Image GetImageFromDB(string strPass, String strFullPath) {
            CMyCrypt mcrypt = null;
            FileStream fsRead = null;
            try {
                // Unlike the static readers in the managers, there is no File.Exists check here,
                // so a missing path throws from the FileStream constructor. That exception leaves
                // through the IOException catch below.
                fsRead = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
                CDBFileHead dbhead = CMyCrypt.GetDBFileHead(fsRead);

                // Every value below is read through this instance, which is built from the
                // password and the IV bytes in the file header.
                mcrypt = new CMyCrypt(strPass, dbhead.bytIVData);

                int iHeadSize = mcrypt.ReadInt(fsRead);
                fsRead.Seek(iHeadSize, SeekOrigin.Current);

                int iLimitSize = mcrypt.ReadInt(fsRead);
                fsRead.Seek(iLimitSize, SeekOrigin.Current);

                Byte[] byt = null;
                // The picture count sits right after the second skipped block. Each record holds a
                // resource number, name, ID, size and include flag, followed by a byte block. Only
                // the ID is compared, against this entry's own ID.
                int iPicCount = mcrypt.ReadInt(fsRead);
                for (int iPicCounter = 0; iPicCounter < iPicCount; iPicCounter++) {
                    int iPicResNo = mcrypt.ReadInt(fsRead);
                    String strFileName = mcrypt.ReadString(fsRead);
                    long lPicID = mcrypt.ReadLong(fsRead);
                    int iPicSize = mcrypt.ReadInt(fsRead);
                    bool bPicInclude = mcrypt.ReadBool(fsRead);
                    // On a match the block is read and decoded into m_imgPic. Otherwise its length
                    // is read and skipped. When no record matches, the method returns whatever
                    // m_imgPic held before, which may be null.
                    if (lPicID == this.getID()) {
                        byt = mcrypt.ReadByte(fsRead);
                        break;
                    } else {
                        int ipicbytsize = mcrypt.ReadInt(fsRead);
                        fsRead.Seek(ipicbytsize, SeekOrigin.Current);
                    }
                }

                if (byt != null) {
                    m_imgPic = this.GetImageFromByte(byt);
                }
            } catch (IOException Ex) {
                throw Ex;
            } catch (System.Security.SecurityException Ex) {
                throw Ex;
            } finally {
                if (fsRead != null) { fsRead.Close(); }
            }
            return m_imgPic;
        }
        /// <summary>
        /// resorusのリソースID
        /// </summary>
        /// <returns></returns>
        public int getResID() {
            // Returns PIC_NO_NONE (-1) until setResID or the two-argument constructor gives a
            // value.
            return m_iResID;
        }
        public void setResID(int iResID) {
            m_iResID = iResID;
        }
        
        /// <summary>
        /// ファイルのサイズ DB上の。
        /// </summary>
        /// <returns></returns>
        public int getPicFileSize() {
            return m_iPicFileSize;
        }
        public void setPicFileSize(int iPicFileSize) {
            m_iPicFileSize = iPicFileSize;
        }
        
        /// <summary>
        /// Sampleデータのようなリソースを使ってるデータのみ
        /// falseなら、外部からdbに登録した画像
        /// </summary>
        /// <returns></returns>
        public bool isPicInclude() {
            return m_bPicInclude;
        }
        public void setPicInclude(bool bPicInclude) {
            m_bPicInclude = bPicInclude;
        }

        //=== State
        public int getPicState() {
            return m_iPicState;
        }
        public void setPicState(int iPicState) {
            m_iPicState = iPicState;
        }

        /// <summary>
        /// Image解放
        /// </summary>
        public void RemovePic() {
            // The Image is disposed before its backing stream is closed, because it was decoded
            // from that stream. Both fields are set to null, so the next GetImage call loads the
            // picture again from the embedded resource.
            if (m_imgPic != null) {
                m_imgPic.Dispose();
            }
            m_imgPic = null;
            if (m_msPic != null) {
                m_msPic.Close();
            }
            m_msPic = null;
        }

        /// <summary>
        /// The offset is only stored and returned here; nothing in this class uses it.
        /// </summary>
        public void SetPicOffsetFromPicFirst(long lOffset) {
            m_lPicOffsetFromPicFirst = lOffset;
        }
        public long GetPicOffsetFromPicFirst() {
            return m_lPicOffsetFromPicFirst;
        }
    }
}

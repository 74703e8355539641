/*
 * Manages the list of CPicData pictures and one ImageList of 48×48 icons. The constructor fills
 * the icon list, first from embedded resources and then from image files in an "icon" folder
 * beside the program; keys of files from disk get the prefix "Other_". AddOtherIcon and
 * AddIconBrowseToImageList copy icons into a caller's ImageList, and the browser part falls back
 * to an "ic_iconnone.png" image already in that list. ID assignment, lookup, write counting and
 * delete marking work as in CFileMgr. GetPicRawDataFromDB reads one picture's bytes straight from
 * the DB file, and GetPicKeyNameFromID maps the RES_PIC_TYPE_* numbers to image keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IDListMgr.ClsGen {
    public class CPicMgr {
        /// <summary>
        /// Icon Ref
        /// </summary>
        public const string PIC_ICON_OTHER_HEAD = "Other_";
        public const string ICON_OTHER_PATH = "icon";
        /// <summary>
        /// Used as both width and height of the icon ImageList, so every image added to it is kept
        /// at 48×48.
        /// </summary>
        public const int ICON_OTHER_SIZE = 48;

        // アイコン一覧のIcon参照No.
        public const int RES_PIC_NONE = -1;
        //フォルダ
        public const int RES_PIC_FOLDER_1 = 50000;
        public const int RES_PIC_FILE_2 = 50005;
        public const int RES_PIC_CLIPB_COPY = 50100;
        public const int RES_PIC_ITEM_TEXT = 51000;
        public const int RES_PIC_BROWSER = 51005;
        public const int RES_PIC_CALENDER = 51010;
        public const int RES_PIC_DEL = 51015;
        public const int RES_PIC_GEAR = 51020;
        public const int RES_PIC_FILE = 51025;
        public const int RES_PIC_PIC = 51030;
        public const int RES_PIC_MAIL = 51035;
        public const int RES_PIC_MAIL_SEND = 51036;
        public const int RES_PIC_ID_TO_OTHER_APP = 51040;
        public const int RES_PIC_APP_IDLISTMGR = 100000;
        /// <summary>
        /// GetPicKeyNameFromID has a key for every RES_PIC_TYPE_* value. The other numbers here,
        /// such as RES_PIC_PIC_SELECT or RES_PIC_FOLDER_1, map to an empty string there.
        /// </summary>
        public const int RES_PIC_TYPE_ID = 110000;
        public const int RES_PIC_TYPE_PASS = 110005;
        public const int RES_PIC_TYPE_TXT = 110006;
        public const int RES_PIC_TYPE_DATETIME = 110010;
        public const int RES_PIC_TYPE_DATE = 110015;
        public const int RES_PIC_TYPE_TIME = 110020;
        public const int RES_PIC_TYPE_MAIL = 110030;
        public const int RES_PIC_TYPE_MULTILINE = 110035;
        public const int RES_PIC_TYPE_PIC = 110040;
        public const int RES_PIC_PIC_SELECT = 110041;
        public const int RES_PIC_TYPE_FILE = 110045;
        public const int RES_PIC_FILE_SEARCH = 110046;
        public const int RES_PIC_TYPE_URL = 110100;
        public const int RES_PIC_TYPE_URL_IE = 110106;
        public const int RES_PIC_TYPE_URL_FIREFOX = 110107;
        public const int RES_PIC_TYPE_URL_CHROME = 110108;
        public const int RES_PIC_TYPE_URL_SAFARI = 110109;
        public const int RES_PIC_TYPE_URL_OTHER = 110150;
        public const int RES_PIC_TYPE_URL_GO = 110200;
        public const int RES_PIC_TYPE_URL_EDGE = 110300;
        public const int RES_PIC_TYPE_SYSKEYCTRL = 120000;

        // 200×100の表示サイズ
        public const int DEF_IMGVIEW_WIDTH = 200;
        public const int DEF_IMGVIEW_HEIGHT = 100;

        /// <summary>
        /// GetPicDataList returns this list by reference, and every lookup scans it linearly in
        /// insertion order.
        /// </summary>
        private List<CPicData> m_lstPicData;

        /// <summary>
        /// Icon of Other application
        /// </summary>
        private ImageList m_imglstIconOther;

        /// <summary>
        /// Building a manager also loads every icon. A missing embedded resource, or an undecodable
        /// image file in the icon folder, throws out of this constructor.
        /// </summary>
        public CPicMgr() {
            // mem init
            m_lstPicData = new List<CPicData>(20);

            // ImageList
            m_imglstIconOther = new ImageList();
            // Size and colour depth are set before ReadIconOther adds anything, so every icon is
            // stored at 48×48 with 32-bit colour.
            m_imglstIconOther.ImageSize = new Size(ICON_OTHER_SIZE, ICON_OTHER_SIZE);
            m_imglstIconOther.ColorDepth = ColorDepth.Depth32Bit;
            
            // The icon folder is "icon" under the program's base directory. If it does not exist,
            // only the built-in icons are loaded.
            ReadIconOther(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ICON_OTHER_PATH));
        }
        /// <summary>
        /// Picture list
        /// </summary>
        /// <returns>Picture list</returns>
        public List<CPicData> GetPicDataList() {
            return m_lstPicData;
        }

        /// <summary>
        /// 新規Fileとして追加。ユニークのIDをつけて、追加
        /// </summary>
        /// <param name="PicData"></param>
        public void AddPicID(CPicData PicData) {
            // ID類
            PicData.setID(GetEmptyID());
            // The ID comes from GetEmptyID and overwrites any ID the entry already had.
            m_lstPicData.Add(PicData);
        }

        /// <summary>
        /// DBから読み込んだ時のFile追加
        /// </summary>
        public void AddPic(CPicData PictureData) {
            // Keeps the ID the entry already has and does not check for duplicates, so
            // GetPictureData finds only the first of two equal IDs.
            m_lstPicData.Add(PictureData);
        }

        /// <summary>
        /// ID番号から。CPicData
        /// </summary>
        /// <param name="lID"></param>
        public CPicData GetPictureData(long lID) {
            // Returns the first entry in list order with that ID, or null when none matches.
            foreach (CPicData PicData in m_lstPicData) {
                if (PicData.getID() == lID) {
                    return PicData;
                }
            }
            return null;
        }
        /// <summary>
        /// ID番号から。Image
        /// </summary>
        /// <param name="lID"></param>
        public Image GetImage(long lID) {
            // Returns null for an unknown ID. For a listed ID, it returns the entry's cached Image
            // whatever its source; only when nothing is cached does the entry load its embedded
            // resource by file name.
            Image image = null;
            CPicData pdata = this.GetPictureData(lID);
            if (pdata != null) {
                image = pdata.GetImage();
            }
            return image;
        }
        /// <summary>
        /// 空いてるID取得
        /// </summary>
        /// <returns>空いてるID</returns>
        public long GetEmptyID() {
            // Works as CFileMgr.GetEmptyID does: each clash leads to a fresh clock read and a
            // sleep of about a millisecond. It checks only this picture list, so a picture ID can
            // equal a file ID held by a CFileMgr.
            long retValue =  DateTime.Now.Ticks;
            int i;

            for (i = 0; i < 2000000000; i++) {
                if (GetPictureData(retValue) == null) {
                    break;
                }

                retValue = DateTime.Now.Ticks;
                System.Threading.Thread.Sleep(1);

            }

            return retValue;
        }

        /// <summary>
        /// DBに書き込んでいく対象の数を取得
        /// </summary>
        /// <returns></returns>
        public int GetPlanWriteToDBCount() {
            int iRet = 0;

            foreach (CPicData picdata in m_lstPicData) {
                // Counts states 10, 11 and 15; error, excluded and planned-delete pictures are not
                // counted.
                if (picdata.getPicState() == CPicData.PIC_STATE_PLAN_INCLUDE || picdata.getPicState() == CPicData.PIC_STATE_INCLUDED || picdata.getPicState() == CPicData.PIC_STATE_INCLUDED_EXISTS) {
                    iRet++;
                }
            }
            return iRet;
        }

        /// <summary>
        /// DBファイルから指定IDの画像のバイト列を取得
        /// </summary>
        /// <param name="strFullPath"></param>
        /// <param name="strPass"></param>
        /// <param name="lID"></param>
        /// <returns></returns>
        public static byte[] GetPicRawDataFromDB( String strFullPath, string strPass, long lID) {
            FileStream fsRead = null;
            CMyCrypt mcrypt = null;

            // Returns null when the path does not exist, or when the header comes back null or no
            // record carries lID.
            if (!File.Exists(strFullPath)) {
                CFuncGen.d("GetPicRawDataFromDB", "FileNotFound-" + strFullPath);
                return null;
            }

            // Opened outside the try, so an open failure goes to the caller. The finally closes
            // the stream on every later path.
            fsRead = new FileStream(strFullPath, FileMode.Open, FileAccess.Read);
            byte[] byt = null;

            try {
                CDBFileHead dbhead = CMyCrypt.GetDBFileHead(fsRead);
                if (dbhead != null) {
                    mcrypt = new CMyCrypt(strPass, dbhead.bytIVData);

                    // Skips two int-prefixed blocks, then reads the picture count. This picture
                    // section comes before the point CFileMgr.GetFileRawDataFromDB reaches by
                    // seeking another 16 + iPicAllWriteSizeEnc bytes.
                    int iHeadSize = mcrypt.ReadInt(fsRead);
                    fsRead.Seek(iHeadSize, SeekOrigin.Current);

                    // Read limit
                    int iLimitSize = mcrypt.ReadInt(fsRead);
                    fsRead.Seek(iLimitSize, SeekOrigin.Current);

                    int iPicCount = mcrypt.ReadInt(fsRead);
                    for (int iPicCounter = 0; iPicCounter < iPicCount; iPicCounter++) {
                        // Each record holds a resource number, name, ID, size and include flag;
                        // only the ID is compared.
                        int iPicResNo = mcrypt.ReadInt(fsRead);
                        String strFileName = mcrypt.ReadString(fsRead);
                        long lPicID = mcrypt.ReadLong(fsRead);
                        int iPicSize = mcrypt.ReadInt(fsRead);
                        bool bPicInclude = mcrypt.ReadBool(fsRead);
                        // A match reads the byte block with ReadByte and stops. Otherwise the
                        // block's length is read and that many bytes are skipped.
                        if (lPicID == lID) {
                            byt = mcrypt.ReadByte(fsRead);
                            break;
                        } else {
                            int ipicbytsize = mcrypt.ReadInt(fsRead);
                            fsRead.Seek(ipicbytsize, SeekOrigin.Current);
                        }
                    }
                }
            } finally {
                if (fsRead != null) { fsRead.Close(); fsRead = null; }
            }

            return byt;
        }

        /// <summary>
        /// CPicDataを指定して、uncludeをやめる
        /// State, include
        /// </summary>
        /// <param name="PicData"></param>
        public void RemoveAtInclude(CPicData PicData) {
            // Applies the same rule as CFileMgr: an included picture in state 10, 11, 15, 20 or 21
            // becomes PIC_STATE_PLAN_DELETE (100). Anything else is unchanged, and the picture
            // stays in the list.
            if (PicData != null) {
                if (PicData.isPicInclude() == true) {
                    if (PicData.getPicState() == CPicData.PIC_STATE_PLAN_EXCLUDE
                        || PicData.getPicState() == CPicData.PIC_STATE_INCLUDED
                        || PicData.getPicState() == CPicData.PIC_STATE_INCLUDED_EXISTS
                        || PicData.getPicState() == CPicData.PIC_STATE_PLAN_INCLUDE
                        || PicData.getPicState() == CPicData.PIC_STATE_EXCLUDED
                        || PicData.getPicState() == CPicData.PIC_STATE_EXCLUDED) {
                        PicData.setPicState(CPicData.PIC_STATE_PLAN_DELETE);
                    }
                }
            }
        }

        /// <summary>
        /// ID指定して、IncludeをやめるようにStateとnclude
        /// </summary>
        /// <param name="lID"></param>
        public void RemoveAtInclude(long lID) {
            // An ID that no listed picture holds is ignored.
            CPicData PicData = this.GetPictureData(lID);
            if (PicData != null) {
                this.RemoveAtInclude(PicData);
            }
        }

        public void RemoveAllInclude() {
            // A foreach works here because RemoveAtInclude changes only state codes and never the
            // list itself.
            foreach (CPicData PicData in m_lstPicData) {
                this.RemoveAtInclude(PicData);
            }
        }

        public void RemoveAtPic(CPicData PicData) {
            // Matches by reference, because CPicData does not override Equals. It does not call
            // RemovePic, so the entry's Image and stream stay alive.
            m_lstPicData.Remove(PicData);
        }
        /// <summary>
        /// 全部のPictureをDispose
        /// </summary>
        public void ReleaseAllBMP() {
            // Releases each entry's Image and stream but keeps every entry in the list. A later
            // GetImage call on an entry reloads it from its embedded resource.
            foreach (CPicData PicData in m_lstPicData) {
                PicData.RemovePic();
            }
        }
        /// <summary>
        /// アイコンNo.から名前を取得
        /// </summary>
        /// <param name="lIconNo"></param>
        /// <returns></returns>
        public static String GetPicKeyNameFromID(long lIconNo) {
            // The first matching number wins, and an unknown number gives String.Empty. The IE,
            // Firefox, Chrome and Safari numbers give the bare keys "ie", "firefox", "chrome" and
            // "safari" that AddIconBrowseToImageList adds. Edge gives "MSEdge.png", the built-in
            // icon from ReadIconOther, not "edge". RES_PIC_TYPE_URL and RES_PIC_TYPE_URL_OTHER
            // both give "ic_web.png". Example: 110107 gives "firefox".
            String strKeyName = String.Empty;
            if (RES_PIC_TYPE_ID == lIconNo) {
                strKeyName = "ic_id.png";
            } else if (RES_PIC_TYPE_PASS == lIconNo) {
                strKeyName = "ic_pass.png";
            } else if (RES_PIC_TYPE_TXT == lIconNo) {
                strKeyName = "ic_text.png";
            } else if (RES_PIC_TYPE_DATETIME == lIconNo) {
                strKeyName = "ic_datetime.png";
            } else if (RES_PIC_TYPE_DATE == lIconNo) {
                strKeyName = "ic_date.png";
            } else if (RES_PIC_TYPE_TIME == lIconNo) {
                strKeyName = "ic_time.png";
            } else if (RES_PIC_TYPE_URL == lIconNo) {
                strKeyName = "ic_web.png";
            } else if (RES_PIC_TYPE_URL_IE == lIconNo) {
                strKeyName = "ie";
            } else if (RES_PIC_TYPE_URL_FIREFOX == lIconNo) {
                strKeyName = "firefox";
            } else if (RES_PIC_TYPE_URL_EDGE == lIconNo) {
                strKeyName = "MSEdge.png";
            } else if (RES_PIC_TYPE_URL_CHROME == lIconNo) {
                strKeyName = "chrome";
            } else if (RES_PIC_TYPE_URL_SAFARI == lIconNo) {
                strKeyName = "safari";
            } else if (RES_PIC_TYPE_URL_OTHER == lIconNo) {
                strKeyName = "ic_web.png";
            } else if (RES_PIC_TYPE_URL_GO == lIconNo) {
                strKeyName = "ic_go.png";
            } else if (RES_PIC_TYPE_MAIL == lIconNo) {
                strKeyName = "ic_mail.png";
            } else if (RES_PIC_TYPE_MULTILINE == lIconNo) {
                strKeyName = "ic_txtmline.png";
            } else if (RES_PIC_TYPE_PIC == lIconNo) {
                strKeyName = "ic_pictures.png";
            } else if (RES_PIC_TYPE_FILE == lIconNo) {
                strKeyName = "ic_file.png";
            } else if (RES_PIC_TYPE_SYSKEYCTRL == lIconNo) {
                strKeyName = "ic_syskeyctrl.png";
            }

            return strKeyName;
        }

        /// <summary>
        /// Five browsers are handled, in the order IE, Edge, Firefox, Chrome, Safari. Each gets an
        /// image under its fixed key: the icon of the executable from CFuncGen.GetBrowserPath when
        /// that path is non-empty and exists, otherwise the image keyed "ic_iconnone.png" in
        /// imgList. That fallback must already be in imgList, for example copied by AddOtherIcon.
        /// Without it the lookup yields null and Images.Add throws. For Edge and Firefox, such a
        /// throw on the missing-path branch is caught and the key is left out.
        /// </summary>
        public void AddIconBrowseToImageList(ImageList imgList) {
            // ★ブラウザの画像登録
            // IE
            String exe = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_IE);
            if (!String.IsNullOrEmpty(exe) && File.Exists(exe)) {
                // ExtractAssociatedIcon reads the icon tied to the executable. ToBitmap turns it
                // into a bitmap before the Icon is disposed, and that bitmap is what stays in the
                // list.
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(exe);
                if (icon != null) {
                    imgList.Images.Add("ie", icon.ToBitmap());
                    icon.Dispose();
                } else {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("ie", img);
                }
            } else {
                Image img = imgList.Images["ic_iconnone.png"];
                imgList.Images.Add("ie", img);
            }

            // Edge
            exe = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_EDGE);
            if (!String.IsNullOrEmpty(exe) && File.Exists(exe)) {
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(exe);
                if (icon != null) {
                    imgList.Images.Add("edge", icon.ToBitmap());
                    icon.Dispose();
                } else {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("edge", img);
                }
            } else {
                try {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("edge", img);
                } catch (Exception Ex) {
                    CFuncGen.d("AddIconException", Ex.ToString());
                }
            }

            // FireFox
            exe = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_FIREFOX);
            if (!String.IsNullOrEmpty(exe) && File.Exists(exe)) {
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(exe);
                if (icon != null) {
                    imgList.Images.Add("firefox", icon.ToBitmap());
                    icon.Dispose();
                } else {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("firefox", img);
                }
            } else {
                try {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("firefox", img);
                } catch (Exception Ex) {
                    CFuncGen.d("AddIconException", Ex.ToString());
                }
            }
            // Chrome
            exe = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_CHROME);
            if (!String.IsNullOrEmpty(exe) && File.Exists(exe)) {
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(exe);
                if (icon != null) {
                    imgList.Images.Add("chrome", icon.ToBitmap());
                    icon.Dispose();
                } else {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("chrome", img);
                }
            } else {
                Image img = imgList.Images["ic_iconnone.png"];
                imgList.Images.Add("chrome", img);
            }
            // Safari
            exe = CFuncGen.GetBrowserPath(CFuncGen.TYPE_BROWSER_SAFARI);
            if (!String.IsNullOrEmpty(exe) && File.Exists(exe)) {
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(exe);
                if (icon != null) {
                    imgList.Images.Add("safari", icon.ToBitmap());
                    icon.Dispose();
                } else {
                    Image img = imgList.Images["ic_iconnone.png"];
                    imgList.Images.Add("safari", img);
                }
            } else {
                Image img = imgList.Images["ic_iconnone.png"];
                imgList.Images.Add("safari", img);
            }

        }
        /// <summary>
        /// Copies every internal icon into imgList with the same key and in the same order:
        /// built-in icons first, then the "Other_" files. The foreach only counts the items; key
        /// and image are both fetched by the same index so they stay paired.
        /// </summary>
        public void AddOtherIcon(ImageList imgList) {
            int iIconIdx = 0;
            foreach (Image img in m_imglstIconOther.Images) {
                imgList.Images.Add(m_imglstIconOther.Images.Keys[iIconIdx], m_imglstIconOther.Images[iIconIdx]);
                iIconIdx++;
            }
        }
        /// <summary>
        /// Returns the internal ImageList by reference, so changes a caller makes show up in later
        /// AddOtherIcon copies.
        /// </summary>
        public ImageList GetIconOtherImageList() {
            return m_imglstIconOther;
        }
        /// <summary>
        /// Icon 読み込み
        /// </summary>
        /// <param name="strIconFolder">Icon folder</param>
        private void ReadIconOther(String strIconFolder) {
            // Clears the list first, then adds each built-in resource under its own file name as
            // key. GetImageFromResKey throws when a named resource is missing, which aborts the
            // whole load.
            Image img = null;
            String strTmp;

            // View初期化
            m_imglstIconOther.Images.Clear();

            // ★組み込み
            strTmp = "folder_close48.png";
            // Using the resource file name as the key lets GetPicKeyNameFromID results and the
            // "ic_iconnone.png" fallback find these images by name once copied into a caller's
            // list.
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "folder_open48.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "file48.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "Tmpl1.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "TmplA.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "TmplB.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "Calender.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "clipboard.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "clipboard_cut.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "copy.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_a.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_date.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_datetime.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_file.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            // This is the image AddIconBrowseToImageList uses when a browser's icon cannot be
            // taken from its executable.
            strTmp = "ic_iconnone.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_id.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_mail.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "ic_mailsend.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_pass.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_picselect.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_pictures.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_star.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_text.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_time.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_txtmline.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_warn.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_web.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "ic_go.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "ic_filesearch.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "open_48.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);
            strTmp = "Del.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_keyplus.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            strTmp = "ic_syskeyctrl.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);

            // "MSEdge.png" is the key GetPicKeyNameFromID returns for RES_PIC_TYPE_URL_EDGE.
            strTmp = "MSEdge.png";
            img = CPicData.GetImageFromResKey(strTmp);
            m_imglstIconOther.Images.Add(strTmp, img);


            // ★ファイルから読み込む
            String[] strFiles = Directory.Exists(strIconFolder) ? Directory.GetFiles(strIconFolder, "*.*") : new String[0];
            foreach (String strFile in strFiles) {
                // The extension test is case-insensitive because of ToLower, so "A.PNG" is
                // accepted. Files of any other type, such as .bmp or .ico, are skipped.
                if (strFile.ToLower().EndsWith(".png") || strFile.ToLower().EndsWith(".jpg") || strFile.ToLower().EndsWith(".jpeg") || strFile.ToLower().EndsWith(".gif")) {
                    // Each file becomes an "Other_" plus file-name key. A file with an accepted
                    // extension that cannot be decoded throws here and out of the constructor.
                    img = CPicData.GetImageFromPath(strFile);
                    m_imglstIconOther.Images.Add(
                        PIC_ICON_OTHER_HEAD + Path.GetFileName(strFile),
                        img
                    );
                }
            }
        }



        /// <summary>
        /// Disable化したPicture
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="colBG"></param>
        /// <returns></returns>
        public static Image GetBitmapDisabled(Image bmp, Color colBG) {
            // The result is a new bitmap of the same size as bmp, which the caller owns. The
            // original is drawn first, then ControlPaint.DrawImageDisabled draws a disabled
            // rendering over it using colBG as the background colour. The Graphics is disposed
            // before returning, and the argument image is not disposed.
            Bitmap _ret = new Bitmap(bmp.Size.Width, bmp.Size.Height);

            Graphics g = Graphics.FromImage(_ret);
            g.DrawImage(bmp, 0, 0);

            ControlPaint.DrawImageDisabled(g, bmp, 0, 0, colBG);
            g.Dispose();

            return _ret;
        }



    }
}

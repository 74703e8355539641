/*
 * Static helpers for the program. They read and write settings kept as values under one per-user
 * registry key, fill in default settings, look up browser executable paths and a browser's saved
 * window placement, and do small string, number and byte-order conversions. Each registry helper
 * opens the key, reads or writes one value and closes it again, so no handle is shared between
 * calls. When the key is missing, readers return their default and writers silently do nothing.
 * Among these helpers only InitReg creates the key, so it has to run before CheckRegKeyValue or
 * any Write* call can store anything.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using IDListMgr.ClsGen;
using System.Drawing;

public class CFuncGen
{
    /// <summary>
    /// Subkey of HKEY_CURRENT_USER that every settings helper here opens. GetBrowserOtherPath
    /// spells the same path out in full, so the two must change together.
    /// </summary>
    private const String REG_KEY_IDLISTMGR = @"Software\lanvero\IDListMgr";
    public const int TREE_TYPE_TREE = 0;
    public const int TREE_TYPE_LIST = (TREE_TYPE_TREE + 1);
    public const int TREE_VIEW_SHOW_TYPE_NORMAL = 0;
    public const int TREE_VIEW_SHOW_TYPE_FAVORITE = 1;
    private const bool LOG_USE_LOGCAT = true;
    private const bool LOG_USE_FILE = false;
    private const bool TOAST_USE = false;
    private const bool TOAST_USE_FILE = false;
    /// <summary>
    /// Browser type codes for GetBrowserPath. The values are spaced and are not in declaration
    /// order (EDGE is 50 and CHROME is 30), so compare them by name, never by range.
    /// </summary>
    public const int TYPE_BROWSER_IE = 10;
    public const int TYPE_BROWSER_FIREFOX = 20;
    public const int TYPE_BROWSER_EDGE = 50;
    public const int TYPE_BROWSER_CHROME = 30;
    public const int TYPE_BROWSER_SAFARI = 40;

    // Log function
    public static void d(String strTitle, String strMsg)
    {
        if(strMsg == null)
        {
            strMsg = "Info-Nothing";
        }
    }

    /*
     * ファイルにログ出力を行います。
     */
    private static void WriteFile(String strTitle, String strMsg)
    {
        StreamWriter sw = null;
        try
        {
            //文字列作成
            StringBuilder sb = new StringBuilder(1024);
            // Builds one line of the form "<current time>:<title>:[<message>]", or "<current
            // time>:<title>:Info-Nothing" for a null message. The line is appended to ILMlog.txt
            // in the default mount folder, and the file is created if absent.
            sb.Append(DateTime.Now.ToString());
            sb.Append(":");
            sb.Append(strTitle);
            sb.Append(":");

            if(strMsg == null)
            {
                sb.Append("Info-Nothing");
            }
            else
            {
                sb.Append("[");
                sb.Append(strMsg);
                sb.Append("]");
            }

            //ストリーム作成
            sw = new StreamWriter(CIDDataCore.GetDefaultMntPath() + "/ILMlog.txt", true);

            //ログ出力
            sw.WriteLine(sb.ToString());
        }
        catch(FileNotFoundException fe) 
        { 
            throw fe;
        }
        catch(IOException ie)
        {
            throw ie;
        }
        finally
        {
            //ストリームクローズ
            if(sw != null)
            {
                // Closing in finally releases the file even when the write throws, so the next
                // append can open it again.
                sw.Close();
            }
            sw=null;
        }
    }

    //整数かどうか
    public static bool isInteger(String stTarget)
    {
        long lResult;
        // Uses NumberStyles.Integer with the current culture, which allows surrounding white space
        // and a leading sign. For example, " -42 " is true, while "3.0", "" and null are false.
        // Digits beyond the long range, such as "9223372036854775808", are also false.
        return Int64.TryParse(stTarget, System.Globalization.NumberStyles.Integer, null, out lResult);
    }

    //ファイルのタイトルを取得
    public static String GetFileTitle(String strFileName)
    {
        String strRes = strFileName;
        // Cuts at the last dot anywhere in the string, so "a.b.txt" gives "a.b" and a name with no
        // dot comes back unchanged. A dot in a folder part also counts: "dir.v2\file" gives "dir".
        int iDotPoint = strFileName.LastIndexOf('.');
        if(iDotPoint != -1)
        {
            strRes = strFileName.Substring(0, iDotPoint);
        }
        return strRes;
    }
	
    //ファイルのタイトルを取得
    public static String GetFileTitle(String strFileName, String strExt)
    {
        String strRes = strFileName;
        // Strips the extension only when the name ends with "." plus strExt (a case-sensitive
        // test). For example, ("list.d3b", "d3b") gives "list", while ("list.txt", "d3b") is
        // returned unchanged.
        if(strRes.EndsWith("." + strExt))
        {
            int iDotPoint = strFileName.LastIndexOf('.');
            if(iDotPoint != -1)
            {
                strRes = strFileName.Substring(0, iDotPoint);
            }
        }
        return strRes;
    }

    //ファイル拡張子の保障
    public static String CheckSetDBFileExt(String strDBFileName)
    {
        // The test is for the suffix "d3b" alone and is case-sensitive, so "data" becomes
        // "data.d3b" and "data.d3b" is returned as is.
        if(!strDBFileName.EndsWith("d3b"))
        {
            strDBFileName += ".d3b";
        }
        return strDBFileName;
    }

    //Tmp フォルダ取得
    public static String GetTmpDirPath()
    {
        // Normally returns the system temp path. Only when that folder does not exist does it
        // switch to the "pathdatadb" setting and create that folder. If the settings key is
        // missing, the temp path is returned anyway.
        String strRes = Path.GetTempPath();
        if(!Directory.Exists(strRes))
        {
            //取得できない場合、データベースフォルダを使用
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(REG_KEY_IDLISTMGR);
            if(regkey != null)
            {
                //データベース格納フォルダ
                String strDBPath = (String)regkey.GetValue("pathdatadb", "");
                strRes = strDBPath;
                if(!File.Exists(strDBPath))
                {
                    //ルートを生成
                    Directory.CreateDirectory(strDBPath);
                }
            }
        }
        return strRes;
    }

    //レジストリーキー存在チェック
    public static bool IsRegDataValueExists(String strKey)
    {
        bool bRes = false;
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        // Tells an absent value from any stored one. GetValue without a default returns null only
        // for a missing name, so a stored 0 or empty string still counts as present.
        // CheckRegKeyValue relies on this to fill in only missing settings.
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR);
        if(regkey2 == null)
        {
            bRes = false;
        }
        else
        {
            if(regkey2.GetValue(strKey) == null)
            {
                bRes = false;
            }
            else
            {
                bRes = true;
            }
            regkey2.Close();
        }
        regkey.Close();
        return bRes;
    }
    //レジストリーデータ取得
    public static int GetRegDataInt(String strKey, int iDefValue = 0)
    {
        // Returns iDefValue when the key or value is missing. The unboxing cast needs a DWORD: a
        // value stored as a string or as a QWord (as WriteRegDataLong writes) throws
        // InvalidCastException, and this method does not catch it.
        int iRes = iDefValue;
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR);
        if(regkey2 != null)
        {
            //データを取得
            iRes = (int)regkey2.GetValue(strKey,iDefValue);
            regkey2.Close();
        }
        regkey.Close();
        return iRes;
    }

    //レジストリーデータ取得
    public static long GetRegDataLong(String strKey)
    {
        // Has no caller-chosen default, so a missing value reads as 0. The default is boxed as
        // long so the cast succeeds when the value is absent. Stored values must be QWords, as
        // WriteRegDataLong and InitReg's DefTmplID write them; a DWORD makes the cast throw.
        long lRes = 0;
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR);
        if(regkey2 != null)
        {
            //データを取得
            lRes = (long)regkey2.GetValue(strKey, (long)0);
            regkey2.Close();
        }
        regkey.Close();
        return lRes;
    }
	
    //レジストリーデータ取得
    public static String GetRegDataString(String strKey, String strDefValue = "")
    {
        // Returns strDefValue when the key or value is missing. A value of another kind, such as a
        // DWORD, makes the cast throw.
        String strRes = strDefValue;
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR);
        if(regkey2 != null)
        {
            //データを取得
            strRes = (String)regkey2.GetValue(strKey, strDefValue);
            regkey2.Close();
        }
        regkey.Close();
        return strRes;
    }

    //レジストリーデータ取得
    public static bool GetRegDataBool(String strKey, bool bDefValue = false)
    {
        // Booleans are stored as DWORD 1 or 0 (see WriteRegDataBool), so the default is mapped to
        // 1 or 0 before the lookup. Only an exact 1 reads as true, so a stored 2 reads as false.
        int iDefValue = 0;
        bool bRes = false;
        if(bDefValue == true)
        {
            iDefValue = 1;
        }
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR);
        if(regkey2 != null)
        {
            //データを取得
            try 
            {
                if((int)regkey2.GetValue(strKey, iDefValue) == 1)
                {
                    bRes = true;
                }
            }
            catch(System.Exception e)
            {
                // A value of another kind makes the cast throw. The exception is caught here and
                // the result stays false, even when bDefValue is true.
                d(e.ToString(),"");
            }
            regkey2.Close();
        }
        regkey.Close();
        return bRes;
    }

    //含まない文字列を削除
    public static String GetRemoveString(String strBaseStr, String strExcludeStr)
    {
        // Each character of strExcludeStr removes at most one occurrence, the first, from
        // strBaseStr. For example, base "a-b-c" with "-" gives "ab-c", and with "--" gives "abc".
        for(int iCnt = 0;iCnt < strExcludeStr.Length; iCnt ++)
        {
            int iPos = strBaseStr.IndexOf(strExcludeStr[iCnt]);
            if(iPos != -1)
            {
                strBaseStr = strBaseStr.Remove(iPos, 1);
            }
        }
        return strBaseStr;
    }

    /// <summary>
    /// Holder for a window rectangle and a maximized flag, filled by GetIEWindowSize. Its fields
    /// are public and can be changed after construction.
    /// </summary>
    public class CIEWindowSize
    {
        public Rectangle rect;
        public bool Maximized;
        public CIEWindowSize(int iX, int iY, int iWidth, int iHeight, bool bMaxmized)
        {
            rect = new Rectangle(iX, iY, iWidth, iHeight);
            Maximized = bMaxmized;
        }
    }

    //IEのウィンドウサイズを取得
    public static CIEWindowSize GetIEWindowSize()
    {
        // Stays null when the browser's Main settings key is absent or its placement value cannot
        // be read, so callers must check for null.
        CIEWindowSize ieWinSize = null;
        bool bMaximize = false;
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        RegistryKey regkey2 = regkey.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main");
        if(regkey2 != null)
        {
            try
            {
                // Window_Placementは単なるバイナリデータ配列
                // [4] == 00 ; Normal (常にIEのサイズ/位置を保存する設定だと00が返ってくる)
                //            02 ; Maximized
                //            01 ; Minimize

                // byte[28]: x position of the window (in px, little endian)
                // byte[32]: y position of the window (in px, little endian)
                // width = byte[36] - byte[28]  (in px, little endian)
                // height = byte[40] - byte[32] (in px, little endian)
                byte[] bytes = (byte[])regkey2.GetValue("Window_Placement",null);

                // Only the value 2 sets the flag, so every other value, including the minimized
                // code, is reported as not maximized.
                if(bytes[4] == 0x02)
                {
                    bMaximize = true;
                }

                // The stored right and bottom edges become width and height by subtracting left
                // and top: left 100 and right 900 give a width of 800. A missing value (null
                // array) or one shorter than 44 bytes throws inside the try, and the method then
                // returns null.
                int x = BitConverter.ToInt32(bytes,28);
                int y = BitConverter.ToInt32(bytes,32);
                int width = BitConverter.ToInt32(bytes,36) - x;
                int height = BitConverter.ToInt32(bytes,40) - y;

                ieWinSize = new CIEWindowSize(x,y,width,height,bMaximize);
            }
            catch(Exception exc)
            {
                d("GetIEWindowSizeBinary",exc.ToString());
            }
            regkey2.Close();
        }

        regkey.Close();
        return ieWinSize;

    }

    //レジストリーデータ設定
    public static void WriteRegDataString(String strKey, String strValue)
    {
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        // Opens the key writable and skips the write when the key does not exist. A string
        // argument is stored as a string value.
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR,true); //true=書き込み可
        if(regkey2 != null)
        {
            //データを設定
            regkey2.SetValue(strKey, strValue);
            regkey2.Close();
        }
        regkey.Close();
    }
    public static void WriteRegDataInt(String strKey, int iValue)
    {
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        // An int is stored as a DWORD, the kind that GetRegDataInt and GetRegDataBool can cast
        // back.
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR,true); //true=書き込み可
        if(regkey2 != null)
        {
            //データを設定
            regkey2.SetValue(strKey, iValue);
            regkey2.Close();
        }
        regkey.Close();
    }

    public static void WriteRegDataLong(String strKey, long lValue)
    {
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        // Forcing QWord lets GetRegDataLong read the value back as a long. Without the kind,
        // SetValue(name, object) stores a 64-bit integer as a string.
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR,true); //true=書き込み可
        if(regkey2 != null)
        {
            //データを設定
            //QWord
            regkey2.SetValue(strKey, lValue, RegistryValueKind.QWord);
            regkey2.Close();
        }
        regkey.Close();
    }

    public static void WriteRegDataBool(String strKey, bool bValue)
    {
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR,true); //true=書き込み可
        if(regkey2 != null)
        {
            // True and false are written as DWORD 1 and 0, the encoding that GetRegDataBool and
            // ConvertIntToBool expect.
            if(bValue == true)
            {
                //データを設定
                regkey2.SetValue(strKey, 1);
            }
            else
            {
                regkey2.SetValue(strKey, 0);
            }
            regkey2.Close();
        }
        regkey.Close();
    }

    // 拡張子からMIMETYPEを取得
    private static String GetMimeTypeByExtension(String extension)
    {
        // Looks up the key directly under HKEY_CLASSES_ROOT, so the argument must include the
        // leading dot, as in ".png". A missing key or missing "Content Type" value falls back to
        // the generic binary type.
        RegistryKey rkey=Registry.ClassesRoot.OpenSubKey(extension);
        if(rkey==null)
        {
            return "application/octet-stream";
        }
        String mimeType=(String)rkey.GetValue("Content Type");
        rkey.Close();
        if(mimeType==null)
        {
            return "application/octet-stream";
        }
        return mimeType;
    }

    public static void InitReg(bool bForceInit)
    {
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        // CreateSubKey returns the new key already writable, so the defaults below can be stored
        // in the same call.
        RegistryKey regkey2 = regkey.OpenSubKey(REG_KEY_IDLISTMGR,true); //true=書き込み可
        if(regkey2 == null)
        {
            //強制で作成
            regkey2 = regkey.CreateSubKey(REG_KEY_IDLISTMGR);
        }
        // Defaults are written when forced, or when the key holds no values at all. A key with
        // even one value keeps its settings and gains none of the missing ones here;
        // CheckRegKeyValue fills in some of those.
        if(regkey2 != null)
        {
            //初回 または 強制初期化
            if(bForceInit || (!bForceInit && (regkey2.ValueCount < 1)))
            {
                // The database folder and the template folder both default to the same mount path,
                // and both file names start empty.
                String strPath = CIDDataCore.GetDefaultMntPath();
                //データベースのディレクトリを設定
                regkey2.SetValue("pathdatadb",  strPath);
                //データベースファイル名
                regkey2.SetValue("DBFileName",  string.Empty);

                //追加用Tmplのディレクトリ
                regkey2.SetValue("TmplDir",  strPath);
                //追加用Tmplのファイル名
                regkey2.SetValue("TmplFileName",  string.Empty);

                //ツリーのソート方法
                regkey2.SetValue("SortTypeTree",  CSortMgr.SORT_TYPE_ASC);
                //データ項目のソート方法
                regkey2.SetValue("SortTypeDataItem",  CSortMgr.SORT_TYPE_SORTNO_ASC);


                //クリップボードから登録時に登録元を削除するかどうか(1=する)
                regkey2.SetValue("ClipBDel",  1);
                //ＸＭＬからのインポート時に登録元を削除するかどうか(1=する)
                regkey2.SetValue("XmlImpAllDel",  1);
                //初期アイテム追加時にすべてのアイテムを選択するかどうか(1=する)
                regkey2.SetValue("ItemAddFromTmplAllDel",  0);
                //ツリーの表示形式
                regkey2.SetValue("treeviewtype",  0);
                //既定のTmplのID
                regkey2.SetValue("DefTmplID",  CTmplData.TMPL_DATA_SYS_IDLISTMGR_8, RegistryValueKind.QWord);
                //「追加先tmpl」に現在のTmplのIDを自動的に設定するかどうか(1=する)
                regkey2.SetValue("SetTmplAddItem",  1);

                //表示言語
                regkey2.SetValue("language",  0);

                //MainForm
                regkey2.SetValue("WinMainSizeWidth",  800);
                regkey2.SetValue("WinMainSizeHeight",  600);
                regkey2.SetValue("WinMainSizeMax",  0);
                regkey2.SetValue("WinMainSplitDis",  280);
                //パスワード生成の初期値
                regkey2.SetValue("passgenlen",  8);
                // The four passgen flags use the 1/0 DWORD encoding read by GetRegDataBool; two
                // start on and two start off.
                regkey2.SetValue("passgenalplow",  1);
                regkey2.SetValue("passgenalpup",  0);
                regkey2.SetValue("passgenalpnum",  1);
                regkey2.SetValue("passgenalpmark",  0);
                //自動保存
                regkey2.SetValue("autosaveNo", 1);
                // These auto-save defaults match the values CheckRegKeyValue writes, so a key
                // filled either way ends with the same four settings.
                regkey2.SetValue("autosaveConfirmsave", 1);
                regkey2.SetValue("autosaveConfirmsaveAtOSEnd", 0);
                regkey2.SetValue("autosaveAutoSaveAtOSEndYes", 1);
                //未接続ファイルの処理_ダウンロード、アップロードデフォルト設定
                regkey2.SetValue("rdbDownUpdate", 0);
                regkey2.SetValue("rdbUplodeUpdate", 0);
                //フォルダ優先
                regkey2.SetValue("FolderFirst", 0);
                //Googleドライブ GoogleサービスからユーザーのデータをGoogleドライブに保存しない
                regkey2.SetValue("chkGDriveDelUser", 0);
                // (1:Tabを押す回数=１回)
                regkey2.SetValue("DefTabCount",  1);
                // (1:Enterを押す回数=１回)
                regkey2.SetValue("DefEnterCount",  1);
                // (50:アイテム挿入後、次の処理までの待ち時間=５０ｍｓ)
                regkey2.SetValue("DefAfterInsertWait",  50);
                // (空文字:２つ目の項目　なし)
                regkey2.SetValue("DefOtherKey", string.Empty);
            }
            regkey2.Close();
        }
        regkey.Close();
    }

	public static void CheckRegKeyValue()
	{
		//データベースのディレクトリ
        if(!IsRegDataValueExists("pathdatadb"))
        {
            // Fills in only absent settings and leaves existing values alone. The writes need the
            // key to exist already, which InitReg ensures; otherwise each Write* call is skipped.
            String strPath = CIDDataCore.GetDefaultMntPath();
            WriteRegDataString("pathdatadb",   strPath);
        }
        String strDBPath = GetRegDataString("pathdatadb", "");
        // The folder is recreated even when the path came from an existing setting, so a
        // configured folder that was deleted comes back on the next check.
        if(!Directory.Exists(strDBPath))
        {
            //ルートを生成
            Directory.CreateDirectory(strDBPath);
        }
	
		//追加用TMPLのディレクトリ
        if(!IsRegDataValueExists("TmplDir"))
        {
            String strPath2 = CIDDataCore.GetDefaultMntPath();
            WriteRegDataString("TmplDir",   strPath2);
        }
        String strTemplateDir = GetRegDataString("TmplDir", "");
        if(!Directory.Exists(strTemplateDir))
        {
            //ルートを生成
            Directory.CreateDirectory(strTemplateDir);
        }
		
		
		// Each auto-save value is checked on its own, so a partly filled key gains only the values
		// it is missing, with InitReg's defaults.
		if(!IsRegDataValueExists("autosaveNo"))
		{
            WriteRegDataInt("autosaveNo", 1);
		}
		if(!IsRegDataValueExists("autosaveConfirmsave"))
		{
	        WriteRegDataInt("autosaveConfirmsave", 1);
		}
        if(!IsRegDataValueExists("autosaveConfirmsaveAtOSEnd"))
        {
	        WriteRegDataInt("autosaveConfirmsaveAtOSEnd", 0);
		}
		if(!IsRegDataValueExists("autosaveAutoSaveAtOSEndYes"))
		{
	        WriteRegDataInt("autosaveAutoSaveAtOSEndYes", 1);
		}            
		
	}

    //ＢｏｏｌｅａｎをＩｎｔに変換
    public static int ConvertBoolToInt(bool bValue)
    {
        // Produces the same 1/0 encoding that WriteRegDataBool stores: true gives 1 and false
        // gives 0.
        int iRes = 0;
        if(bValue == true)
        {
            iRes = 1;
        }
        return iRes;
    }

    //ＩｎｔをＢｏｏｌｅａｎに変換
    public static bool ConvertIntToBool(int iValue)
    {
        bool bRes = false;
        // Only exactly 1 maps to true; 0, 2 and -1 all give false, matching GetRegDataBool.
        if(iValue == 1)
        {
            bRes = true;
        }
        return bRes;
    }

    //ＩＮＴ型のバイトオーダを変更
    public static int SwapEndianIntFromByte(byte[] bytValue)
	{
		// Reverses the first four bytes and reads them in the machine's byte order. On a
		// little-endian machine, the big-endian bytes 00 00 01 00 give 256.
		return BitConverter.ToInt32(SwapEndianIntByteFromIntByte(bytValue), 0);
	}
	
    //LONG型のバイトオーダを変更
	public static long SwapEndianLongFromByte(byte[] bytValue)
	{
		// Same for eight bytes. On a little-endian machine, seven zero bytes followed by 01 give
		// 1.
		return BitConverter.ToInt64(SwapEndianLongByteFromLongByte(bytValue), 0);
	}
	
	//ＩＮＴ(byte[])型のバイトオーダを変更
	public static byte[] SwapEndianIntByteFromIntByte(byte[] bytValue)
	{
		// Returns a new array and leaves the input unchanged. Only indices 0 to 3 are read, so
		// extra bytes are ignored and a shorter array throws IndexOutOfRangeException.
		byte[] bytRes = new byte[4];
		
        bytRes[0] = bytValue[3];
        bytRes[1] = bytValue[2];
        bytRes[2] = bytValue[1];
        bytRes[3] = bytValue[0];
		
		return bytRes;
	}
	
	//ＬＯＮＧ(byte[])型のバイトオーダを変更
	public static byte[] SwapEndianLongByteFromLongByte(byte[] bytValue)
	{
        // Same as the four-byte version, but reads indices 0 to 7, so an array shorter than eight
        // bytes throws.
        byte[] bytRes = new byte[8];
		
        bytRes[0] = bytValue[7];
        bytRes[1] = bytValue[6];
        bytRes[2] = bytValue[5];
        bytRes[3] = bytValue[4];
        bytRes[4] = bytValue[3];
        bytRes[5] = bytValue[2];
        bytRes[6] = bytValue[1];
        bytRes[7] = bytValue[0];
		
		return bytRes;
	}
	
    //URLを開く（開くプログラムがないときはエラーとURLを表示）
    public static void OpenUrl(String strUrl)
    {
        try
        {
            // Only Win32Exception, which Process.Start raises when the target cannot be started,
            // is caught and shown together with the URL. Other exceptions propagate to the caller.
            System.Diagnostics.Process.Start(strUrl);
        }
        catch (System.ComponentModel.Win32Exception ex)
        {
            MessageBox.Show(ex.Message + "\n" + strUrl, IDListMgr.Properties.Resources.Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    //Browserのパスを取得
    public static String GetBrowserPath(int iBrowserType)
    {
        // Reads the executable's full path from the default value of its machine-wide App Paths
        // key. Only TYPE_BROWSER_FIREFOX first tries the WOW6432Node branch. If that key exists,
        // the normal lookup is skipped, even when its default value is empty.
        bool bFlg = false;
        //戻り値
        String strRes = String.Empty;
        //取得
        RegistryKey regkey = Registry.LocalMachine;
        
        string strFileNameExe = string.Empty;
        
        if(iBrowserType == TYPE_BROWSER_FIREFOX)
        {
            //バージョンが分からないので、ブラウザ実行のキーから検索
            strFileNameExe = "firefox.exe";
            RegistryKey bkey_ff = regkey.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\App Paths\" + strFileNameExe);
            if(bkey_ff != null)
            {
                strRes = (String)bkey_ff.GetValue("", string.Empty);
                bkey_ff.Close();
                bFlg = true;
            }
            else
            {
                bFlg = false;
            }
        }
        else if(iBrowserType == TYPE_BROWSER_IE)
        {
            strFileNameExe = "IEXPLORE.EXE";
        }
        else if(iBrowserType == TYPE_BROWSER_EDGE)
        {
            strFileNameExe = "msedge.exe";
        }
        else if(iBrowserType == TYPE_BROWSER_CHROME)
        {
            //バージョンが分からないので、ブラウザ実行のキーから検索
            strFileNameExe = "chrome.exe";
        }
        else if(iBrowserType == TYPE_BROWSER_SAFARI)
        {
            //バージョンが分からないので、ブラウザ実行のキーから検索
            strFileNameExe = "safari.exe";
        }
        
        // Covers every other type, and TYPE_BROWSER_FIREFOX when its WOW6432Node key is absent. An
        // empty string is returned when no key is found.
        if(bFlg == false)
        {
            //ブラウザ実行のキーから検索
            RegistryKey bkey = regkey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + strFileNameExe);
            if(bkey != null)
            {
                strRes = (String)bkey.GetValue("", string.Empty);
                bkey.Close();
            }
        }
        
        regkey.Close();
        return strRes;
    }
    
    //Browserのパスを取得
    public static String GetBrowserOtherPath(String strKey)
    {
        //戻り値
        String strRes = String.Empty;
        //取得
        RegistryKey regkey = Registry.CurrentUser;
        // Reads a per-user path from the OpenAppBrowser child of the settings key. A missing key
        // or value gives an empty string.
        RegistryKey regkey2 = regkey.OpenSubKey(@"Software\lanvero\IDListMgr\OpenAppBrowser");
        if(regkey2 != null)
        {
            //データを取得
            strRes = (String)regkey2.GetValue(strKey, string.Empty);
            regkey2.Close();
        }
        
        regkey.Close();
        return strRes;
    }
    
    
    public static String GetDefaultBrowserFileNameWithoutExt()
    {
        // Stays empty when the http open command key is missing.
        String strFileNameNotExt = String.Empty;
        
        //既定のブラウザの起動コマンドを取得
        RegistryKey regkey = Registry.ClassesRoot;
        RegistryKey regkey2 = regkey.OpenSubKey(@"http\shell\open\command");
        if(regkey2 != null)
        {
            String strDefaultBrowser = (String)regkey2.GetValue(string.Empty, string.Empty);
            regkey2.Close();
            String strLower = strDefaultBrowser.ToLower();
            // Take a command such as "\"C:\\Web\\web.exe\" -url \"%1\"". Starting one character
            // before ":\\" drops the opening quote and keeps the drive letter, which gives
            // "c:\\web\\web.exe\" -url ...".
            int iDrivePos = strLower.IndexOf(":\\");
            if(iDrivePos > 0)
            {
                //ドライブ以降を取得
                strLower = strLower.Substring(iDrivePos - 1, strLower.Length - (iDrivePos -1));
            }
            
            // Cutting just after the first ".exe" drops the closing quote and the arguments, so
            // the example becomes "c:\\web\\web.exe" and the method returns "web" in lower case.
            // When ":\\" is at index 0 or absent, or ".exe" is missing, the string is passed on as
            // it is.
            int iExePos = strLower.IndexOf(".exe");
            if(iExePos > 0)
            {
                strLower = strLower.Substring(0, iExePos + 4);
            }
            strFileNameNotExt = Path.GetFileNameWithoutExtension(strLower);
        }
        regkey.Close();
        
        return strFileNameNotExt;
    }

    /*
     * サイズ(MB)を取得
     */
    public static String getFileSizeKB(long lSize)
    {
        // Takes a size in bytes. Sizes up to and including 1048576 are shown in KB and larger ones
        // in MB, rounded to two decimals with halves away from zero. For example, 1536 gives
        // "1.50KB", 1048576 gives "1024.00KB" and 3145728 gives "3.00MB". The ".00" format drops
        // the leading zero, so 512 gives ".50KB" and 0 or a negative size gives ".00KB".
        String strExt = "KB";
        float fSize = 0.00f;
        
        if(lSize > 0)
        {
            //1MB以上か
            if(lSize > (1048576L))
            {
                strExt = "MB";
                fSize = (lSize / 1048576.0f);
            }
            else
            {
                fSize = (lSize / 1024.0f);
            }
        }

        //小数点第３の位で四捨五入
		return Math.Round(fSize, 2, MidpointRounding.AwayFromZero).ToString(".00") + strExt;
    }
}

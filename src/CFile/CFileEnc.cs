namespace IDListMgr.ClsGen
{
    /// <summary>
    /// CFileEnc
    /// ファイル出力の文字コード
    /// </summary>
    public class CFileEnc
    {
        // 文字コード名（0:UTF-8）
        private static readonly string[] ENC_NAMES = { "UTF-8" };

        /// <summary>
        /// GetEncStr XML宣言に書く文字コード名
        /// </summary>
        public static string GetEncStr(int iEncType)
        {
            return ENC_NAMES[iEncType];
        }
    }
}

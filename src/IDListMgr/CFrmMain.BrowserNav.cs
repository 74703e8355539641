namespace IDListMgr
{
    public partial class CFrmMain
    {
        // IE の Navigate2 のフラグ (SHDocVw.BrowserNavConstants)
        public enum BrowserNavConstants
        {
            /// <summary>
            /// Flag value passed to Navigate2; only the new-tab bit is declared here.
            /// </summary>
            navOpenInNewTab = 0x0800
        }
    }
}

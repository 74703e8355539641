/*
 * Describes one step of a key sequence. An order code picks the action (a named key, another key,
 * a wait or a direct key), and the object also holds a count, a sort position, a key string and
 * three modifier flags. The copy constructor duplicates every property so copies can be edited
 * independently. GetOrderName turns an order code into its display name. Adding a property means
 * updating the copy constructor and the read and write code in CSysKeyMgr together.
 */
using IDListMgr.Properties;

namespace IDListMgr.ClsGen
{
	public class CSysKeyData
    {
        /// <summary>
        /// Order codes are 0 for none, 10 for tab, 20–32 for named keys, 100 for any other key, 200
        /// for a wait and 300 for a direct key.
        /// </summary>
        public const int SYS_KEY_ORDER_NONE = 0;

        public const int SYS_KEY_ORDER_TAB = 10;
        public const int SYS_KEY_ORDER_ENTER = 20;
        public const int SYS_KEY_ORDER_SPACE = 21;
        public const int SYS_KEY_ORDER_DELETE = 22;
        public const int SYS_KEY_ORDER_BACKSPACE = 23;
        public const int SYS_KEY_ORDER_HOME = 24;
        public const int SYS_KEY_ORDER_END = 25;
        public const int SYS_KEY_ORDER_ESC = 26;
        public const int SYS_KEY_ORDER_ARROW_LEFT = 27;
        public const int SYS_KEY_ORDER_ARROW_RIGHT = 28;
        public const int SYS_KEY_ORDER_ARROW_UP = 29;
        public const int SYS_KEY_ORDER_ARROW_DOWN = 30;
        public const int SYS_KEY_ORDER_PAGE_UP = 31;
        public const int SYS_KEY_ORDER_PAGE_DOWN = 32;
        public const int SYS_KEY_ORDER_KEY_OTHER = 100;

        /// <summary>
        /// For a wait entry, iCount holds the wait amount. AddNewCreate fills it from the
        /// "DefAfterInsertWait" setting, which defaults to 50.
        /// </summary>
        public const int SYS_KEY_ORDER_WAIT = 200;
        public const int SYS_KEY_ORDER_KEY_DIRECT = 300;

        /// <summary>
        /// These modifier values are outside the order-code set, and GetOrderName has no name for
        /// them.
        /// </summary>
        public const int SYS_KEY_SAME_PRESS_ALT = 500;
        public const int SYS_KEY_SAME_PRESS_SHIFT = 501;
        public const int SYS_KEY_SAME_PRESS_CTRL = 502;

        //  No
        public int iNo { get; set; }
        //  順番
        public int iOrder { get; set; }
        //  回数
        public int iCount { get; set; }
        //  ソート順
        public int iSortNo { get; set; }
        //  キー名
        public string strKey { get; set; }

        //  修飾キー同押判定
        public bool bSamePressAlt { get; set; }
        public bool bSamePressShift { get; set; }
        public bool bSamePressCtrl { get; set; }

        public CSysKeyData()
        {
        }

        /// <summary>
        /// Copies all eight properties one by one. The string is shared, but strings are immutable,
        /// so edits to either object stay separate.
        /// </summary>
        public CSysKeyData( CSysKeyData SysKeyData )
        {
            iNo = SysKeyData.iNo;
            iOrder = SysKeyData.iOrder;
            iCount = SysKeyData.iCount;
            iSortNo = SysKeyData.iSortNo;
            strKey = SysKeyData.strKey;

            bSamePressAlt = SysKeyData.bSamePressAlt;
            bSamePressShift = SysKeyData.bSamePressShift;
            bSamePressCtrl = SysKeyData.bSamePressCtrl;
        }

        /// <summary>
        /// Codes with no branch, such as KEY_DIRECT (300) and the SAME_PRESS values, return ""
        /// rather than the None name.
        /// </summary>
        public static string GetOrderName( int iOrder )
        {
            string strName = "";

            if (iOrder == SYS_KEY_ORDER_NONE)
            {
                strName = Resources.Title_SKKey_Order_None;
            }
            else if (iOrder == SYS_KEY_ORDER_TAB)
            {
                strName = Resources.Title_SKKey_Order_Tab;
            }
            else if (iOrder == SYS_KEY_ORDER_ENTER)
            {
                strName = Resources.Title_SKKey_Order_Enter;
            }
            else if (iOrder == SYS_KEY_ORDER_SPACE)
            {
                strName = Resources.Title_SKKey_Order_Space;
            }
            else if (iOrder == SYS_KEY_ORDER_DELETE)
            {
                strName = Resources.Title_SKKey_Order_Delete;
            }
            else if (iOrder == SYS_KEY_ORDER_BACKSPACE)
            {
                strName = Resources.Title_SKKey_Order_BackSpace;
            }
            else if (iOrder == SYS_KEY_ORDER_HOME)
            {
                strName = Resources.Title_SKKey_Order_Home;
            }
            else if (iOrder == SYS_KEY_ORDER_END)
            {
                strName = Resources.Title_SKKey_Order_End;
            }
            else if (iOrder == SYS_KEY_ORDER_ESC)
            {
                strName = Resources.Title_SKKey_Order_Esc;
            }
            else if (iOrder == SYS_KEY_ORDER_ARROW_LEFT)
            {
                strName = Resources.Title_SKKey_Order_Arrow_Left;
            }
            else if (iOrder == SYS_KEY_ORDER_ARROW_RIGHT)
            {
                strName = Resources.Title_SKKey_Order_Arrow_Right;
            }
            else if (iOrder == SYS_KEY_ORDER_ARROW_UP)
            {
                strName = Resources.Title_SKKey_Order_Arrow_Up;
            }
            else if (iOrder == SYS_KEY_ORDER_ARROW_DOWN)
            {
                strName = Resources.Title_SKKey_Order_Arrow_Down;
            }
            else if (iOrder == SYS_KEY_ORDER_PAGE_UP)
            {
                strName = Resources.Title_SKKey_Order_Page_Up;
            }
            else if (iOrder == SYS_KEY_ORDER_PAGE_DOWN)
            {
                strName = Resources.Title_SKKey_Order_Page_Down;
            }
            else if (iOrder == SYS_KEY_ORDER_KEY_OTHER)
            {
                strName = Resources.Title_SKKey_Order_Key_Other;
            }
            else if (iOrder == SYS_KEY_ORDER_WAIT)
            {
                strName = Resources.Title_SKKey_Order_Wait;
            }

            return strName;
        }
    }
}

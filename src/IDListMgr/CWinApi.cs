/*
 * Declares the user32 and kernel32 entry points the app calls, plus one managed wrapper that reads
 * a window title. The wrapper asks for the title length first, sizes a buffer from it, fills it
 * through the private Unicode GetWindowText import, and can trim the result. The TVITEM struct is
 * marshalled by reference through the SendMessage overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IDListMgr
{
    /* Windows API (user32 / kernel32) の宣言と小さなラッパー */
    public static class CWinApi
    {
        /// <summary>
        /// Value passed as nCmdShow to ShowWindow to maximize a window.
        /// </summary>
        public const int SW_MAXIMIZE = 3;

        // TreeView の項目 (TVM_SETITEM 用)
        [StructLayout(LayoutKind.Sequential)]
        public struct TVITEM
        {
            /// <summary>
            /// Sequential layout keeps these fields in declared order, which the native TVITEM
            /// layout needs when the struct is passed by ref to SendMessage.
            /// </summary>
            public uint mask;
            public IntPtr hItem;
            public uint state;
            public uint stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// Unicode charset so the StringBuilder is filled with UTF-16 text; kept private behind the
        /// string-returning overload below.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        // "kernel32" (.dll なし): Mono の既定の dllmap (kernel32.dll) に掛からず stubs の libkernel32.so を読む
        [DllImport("kernel32")]
        public static extern int GetUserDefaultLCID();

        /* ウィンドウのタイトルを返す (タイトルが無ければ null) */
        public static string GetWindowText(IntPtr hWnd, bool bTrim)
        {
            int iLength = GetWindowTextLength(hWnd);
            // Zero or a negative length gives null, not an empty string, so callers must check for
            // null.
            if (iLength <= 0)
            {
                return null;
            }
            // One extra slot for the terminating null, because nMaxCount counts it; a 5-character
            // title needs capacity 6 to come back whole.
            StringBuilder sbText = new StringBuilder(iLength + 1);
            GetWindowText(hWnd, sbText, sbText.Capacity);
            string strText = sbText.ToString();
            if (bTrim)
            {
                strText = strText.Trim();
            }
            return strText;
        }
    }
}

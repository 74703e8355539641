/*
 * Keeps the handle of a global mouse hook and releases it through the Windows API.
 */
using System;

namespace IDListMgr
{
    /* マウスのグローバルフック (フックを持っていれば外す) */
    public static class GlobalMouseCapture
    {
        // フックのハンドル (フックしていなければ Zero)
        private static IntPtr m_hHook = IntPtr.Zero;

        public static void UnhookMouse()
        {
            // This check lets UnhookMouse be called repeatedly. Resetting the handle to Zero marks
            // that no hook is held.
            if (m_hHook != IntPtr.Zero)
            {
                CWinApi.UnhookWindowsHookEx(m_hHook);
                m_hHook = IntPtr.Zero;
            }
        }
    }
}

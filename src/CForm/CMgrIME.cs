/*
 * Turns a window's input method editor on or off and reads its state through Win32.
 * ImmGetDefaultIMEWnd finds the IME window for the handle, and SendMessage with WM_IME_CONTROL
 * sends it IMC_SETOPENSTATUS or IMC_GETOPENSTATUS.
 */
using System;

namespace IDListMgr.ClsGen
{
    class CMgrIME
    {

        const int IME_CLOSE = 0x00;
        const int IME_OPEN = 0x01;

        const int WM_IME_CONTROL = 0x283;

        const int IMC_GETOPENSTATUS = 0x005;
        const int IMC_SETOPENSTATUS = 0x006;

        const int DFCS_SCROLLCOMBOBOX = 0x00000005;

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("imm32.dll")]
        public static extern IntPtr ImmGetDefaultIMEWnd(IntPtr hWnd);

        /* IME スイッチを ON / OFF する */
        public static void SetImeOnOff(IntPtr handle, bool bOn)
        {
            int iOnOff = IME_CLOSE;

            if (bOn)
            {
                iOnOff = IME_OPEN;
            }

            // The open status goes to the default IME window of the handle, not to the handle
            // itself.
            IntPtr hIme = ImmGetDefaultIMEWnd(handle);

            if (bOn)
            {
                SendMessage(hIme, WM_IME_CONTROL, (IntPtr)IMC_SETOPENSTATUS, (IntPtr)iOnOff);
            }
            else
            {
                SendMessage(hIme, WM_IME_CONTROL, (IntPtr)IMC_SETOPENSTATUS, IntPtr.Zero);
            }


        }

        /* IME が ON か OFF か確認する */
        public static bool isIMEOn(IntPtr handle)
        {
            int iIMEOpen = SendMessage(ImmGetDefaultIMEWnd(handle), WM_IME_CONTROL, (IntPtr)IMC_GETOPENSTATUS, IntPtr.Zero);
            bool bOn = false;

            // Only a reply of exactly 1 counts as on; any other value counts as off.
            if (iIMEOpen == IME_OPEN)
            {
                bOn = true;
            }
            return bOn;
        }


    }
}

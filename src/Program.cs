/*
 * Entry point: sets visual styles and text rendering before creating any window, then runs
 * CFrmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace IDListMgr
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CFrmMain());
        }
    }
}

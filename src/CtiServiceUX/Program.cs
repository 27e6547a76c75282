/*
 * Entry point: turns on visual styles, makes controls draw text with GDI instead of GDI+, and runs
 * frmCtiMain until that form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.welvivex.CtiService
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmCtiMain());
        }
    }
}

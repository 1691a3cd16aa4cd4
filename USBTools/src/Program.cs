/*
 * Runs the WinForms message loop with FormMain as the main window until it closes. Both
 * Application settings are made before any form is created, as WinForms requires.
 */
using System;
using System.Windows.Forms;

namespace USBTools
{
    static class Program
    {
        /// <summary>
        /// 프로그램 시작점
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}

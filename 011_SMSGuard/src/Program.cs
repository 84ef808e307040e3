/*
 * Runs the SMStoCOM form as the main window on a single-threaded apartment thread until the
 * message loop ends.
 */
using System;
using System.Windows.Forms;

namespace SMSGuard
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SMStoCOM());
        }
    }
}

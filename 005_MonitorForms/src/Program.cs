using System;
using System.Windows.Forms;

namespace Monitor.Forms
{
    static class Program
    {
        /// <summary>
        /// The Monitor, the operator's window of the alarm monitoring station.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MonitoMainForm());
        }
    }
}

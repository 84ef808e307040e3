using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ConfigConsole
{
    class Program
    {
        #region Private members
        private static ProcessStartInfo proc = null;
        private static string guardSqlDir = string.Empty;
        private static string ConfFilePath = string.Empty;
        #endregion

        #region Application Entry Point
        static void Main(string[] args)
        {
            guardSqlDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            proc = new ProcessStartInfo();
            try
            {
                proc.UseShellExecute = true;
                proc.FileName = "GuardSQL.bat";
                // The batch file name is relative, so it is resolved against the executable's own
                // folder rather than the caller's current directory.
                proc.WorkingDirectory = guardSqlDir;
                // "runas" only takes effect with UseShellExecute true; declining the elevation
                // prompt makes Process.Start throw, which the catch below reports.
                proc.Verb = "runas";
                Process.Start(proc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        #endregion
    }
}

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
                // The batch file is named by its full path in the executable's own folder, so it
                // is found there rather than in the caller's current directory, and runs there.
                proc.FileName = Path.Combine(guardSqlDir, "GuardSQL.bat");
                proc.WorkingDirectory = guardSqlDir;
                // "runas" only takes effect with UseShellExecute true; declining the elevation
                // prompt makes Process.Start throw, which the catch below reports.
                proc.Verb = "runas";
                Process.Start(proc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}

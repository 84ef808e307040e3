/*
 * Starts GuardSQLremove.bat from the executable's own folder with an elevation request, and shows
 * any launch failure in a message box.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace RemoveMySQL
{
    class Program
    {

        private static ProcessStartInfo proc = null;

        // Directory path
        private static string guardSqlDir = string.Empty;
        private static string ConfFilePath = string.Empty;
        
        static void Main(string[] args)
        {
            
            guardSqlDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);//获取程序根目录

            proc = new ProcessStartInfo();

            try
            {


                
                proc.UseShellExecute = true;
                proc.FileName = System.IO.Path.Combine(guardSqlDir, "GuardSQLremove.bat");
                proc.WorkingDirectory = guardSqlDir;
                // The "runas" verb asks for administrator rights and only works because
                // UseShellExecute is true.
                proc.Verb = "runas";
                // Main does not wait for the script to finish.
                Process.Start(proc);
                
            }
            catch (Exception e)
            {
                // This is reached, for example, when the elevation prompt is declined or the
                // script cannot be started.
                MessageBox.Show(e.Message);
            }
        }

        

       
    }
}

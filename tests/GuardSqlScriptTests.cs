/*
 * Checks that each program, when started under mono from another working directory, runs the shell
 * script that sits beside it with the program's own folder as the script's current directory. The
 * script writes pwd into a marker file, and the test compares that file's contents with the
 * folder.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SuiteTests
{
    public class GuardSqlScriptTests
    {
        // The program lies in its own folder beside a script that writes the folder it runs in;
        // it is started from another current directory.
        [Theory]
        [InlineData("ConfigConsole.exe", "GuardSQL.bat")]
        [InlineData("RemoveMySQL.exe", "GuardSQLremove.bat")]
        public void RunsTheScriptBesideItInItsFolder(string program, string script)
        {
            // The folder name carries the script name and the process id, so the two cases and
            // parallel runs never share a folder.
            string dir = Path.Combine(Path.GetTempPath(), "guardsql-" + script + Process.GetCurrentProcess().Id);
            string elsewhere = Path.Combine(dir, "elsewhere");
            Directory.CreateDirectory(elsewhere);
            string exe = Path.Combine(dir, program);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, program), exe, true);
            File.WriteAllText(Path.Combine(dir, script), "#!/bin/sh\npwd > marker\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, script)).WaitForExit();

            Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false, WorkingDirectory = elsewhere }).WaitForExit();
            string marker = Path.Combine(dir, "marker");
            // Polls up to 100 times at 50 ms, about 5 s, because the program exiting does not by
            // itself show that the marker has been written.
            for (int i = 0; i < 100 && !File.Exists(marker); i++) Thread.Sleep(50);
            Assert.Equal(dir, File.ReadAllText(marker).Trim());
            Directory.Delete(dir, true);
        }
    }
}

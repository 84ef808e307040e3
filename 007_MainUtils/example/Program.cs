/*
 * Runs each MainUtils helper once and prints what comes back. Three optional arguments replace the
 * default text, secret and ini path. The text is encrypted and decrypted with the secret, and two
 * values are written to the ini file and read back. A number is taken from a label, the database
 * settings are read, changed and saved, and a new user is added and checked with its own and a
 * wrong password.
 */
using System;
using MainUtils;

namespace MainUtilsExample
{
    /// <summary>
    /// Uses each job of MainUtils once: mono MainUtilsExample.exe [text] [secret] [ini file]
    /// (under Mono with the kernel32 stand-in preloaded, see the README).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : "Alarm at object 1234";
            string secret = args.Length > 1 ? args[1] : "guard";
            string ini = args.Length > 2 ? args[2] : "example.ini";

            string cipher = Crypto.EncryptStringAES(text, secret);
            Console.WriteLine("Crypto: {0} -> {1} -> {2}", text, cipher, Crypto.DecryptStringAES(cipher, secret));

            // The writes pass the path explicitly while the reads take none, so Path is set before
            // either.
            IniFile.Path = ini;
            IniFile.IniWriteValue("Monitor", "lang", "en", IniFile.Path);
            IniFile.IniWriteValue("Ports", "com1", "/dev/ttyS10", IniFile.Path);
            Console.WriteLine("IniFile: lang = {0}, com1 = {1}", IniFile.IniReadValue("Monitor", "lang"), IniFile.IniReadValue("Ports", "com1"));

            Console.WriteLine("Numerics: \"object #0042\" -> {0}", Numerics.parseInt32("object #0042"));

            WinRegistry.GetDatabaseStruct db = WinRegistry.GetDatabase();
            Console.WriteLine("Database: {0}@{1}:{2}", db.user, db.host, db.port);
            // Only the host changes; every other setting that was read is written back unchanged.
            db.host = "127.0.0.1";
            WinRegistry.SetdataBase(db);
            Console.WriteLine("Database saved: host {0}", WinRegistry.GetDatabase().host);

            WinRegistry.GetUserStruct user = new WinRegistry.GetUserStruct();
            // The id is one above the highest, so each run adds a new user; with a highest id of 4
            // the login is operator5 with pass5.
            user.id = (WinRegistry.GetMaxUser() + 1).ToString();
            user.user = "operator" + user.id;
            user.pass = "pass" + user.id;
            user.level = "1";
            WinRegistry.SetUser(user);
            Console.WriteLine("User {0} added; login with {1}: {2}, with a wrong password: {3}", user.user, user.pass,
                WinRegistry.CheckLogin(user.user, user.pass), WinRegistry.CheckLogin(user.user, "wrong"));
        }
    }
}

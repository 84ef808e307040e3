/*
 * Keeps a user list and database connection values in the current user's registry under one fixed
 * path below Software. Every public method first calls CheckRegistryKeys, which creates the
 * subkeys named by the string properties, so later opens of Database and UserSettings find a key.
 * Each user is a subkey of UserSettings named by its id, holding user, pass, level and enabled
 * values. HashPassword stores each password as salt and hash, and CheckLogin checks against that
 * form, while database values stay plain strings read back with defaults.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace MainUtils
{
    public static class WinRegistry
    {        
        /// <summary>
        /// Each public static property declared here is read by CheckRegistryKeys, and its value
        /// becomes a subkey name, so adding such a property adds a key.
        /// </summary>
        public static string Database { get; } = "Database";
        public static string UserSettings { get; } = "UserSettings";

        public static void CheckRegistryKeys()
        {
            Type thisType = typeof(WinRegistry);
            // Only public static properties declared on this class match, here Database and
            // UserSettings.
            PropertyInfo[] subkeys = thisType.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            foreach (PropertyInfo property in subkeys)
            {
                // The target is ignored for a static property, so passing the type works; the
                // value must not be null.
                string keyName = property.GetValue(thisType,null).ToString();
                string subkey = string.Format("Software\\Tortabex Electronics\\{0}", keyName);
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey);
                // Opening first and creating only when absent leaves existing keys and their
                // values untouched.
                if (rk == null) rk = Registry.CurrentUser.CreateSubKey(subkey);
                rk.Close();
            }
        }

        public static string GetRegistryKey(string directory,string regKey)
        {
            CheckRegistryKeys();
            string subkey = string.Format("Software\\Tortabex Electronics\\{0}", directory);
            // Opened writable so a missing value can be added; directory must name an existing
            // subkey, such as one CheckRegistryKeys creates, or rk is null.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey,true);
            string regValue = string.Empty;
            if (rk.GetValue(regKey) != null)
            {
                regValue = rk.GetValue(regKey).ToString();
            } else {
                // A missing value is created empty and an empty string is returned, so the next
                // read finds the value.
                rk.SetValue(regKey, string.Empty);
            }
            rk.Close();
            return regValue;
        }
        public static void SetRegistryKey(string directory, string regKey, string regValue)
        {
            CheckRegistryKeys();
            string subkey = string.Format("Software\\Tortabex Electronics\\{0}", directory);
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey,true);
            // An empty key or value is skipped, so this method cannot set a value to empty.
            if (regKey.Length != 0 && regValue.Length != 0) rk.SetValue(regKey, regValue);
            rk.Close();
        }

        /// <summary>
        /// All fields are registry values kept as strings; pass holds the stored salt:hash text,
        /// not the password.
        /// </summary>
        public struct GetUserStruct
        {
            public string id { get; set; }
            public string user { get; set; }
            public string pass { get; set; }
            public string enabled { get; set; }
            public string level { get; set; }
        }

        public static List<GetUserStruct>  GetUsers()
        {
            CheckRegistryKeys();
            List<GetUserStruct> users = new List<GetUserStruct>();
            string subkey = "Software\\Tortabex Electronics\\UserSettings";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey);
            // Every subkey counts as a user whose id is the subkey name; values outside the four
            // names are ignored, and missing ones leave their field null.
            foreach (string userid in rk.GetSubKeyNames())
            {
                GetUserStruct user = new GetUserStruct();
                user.id = userid;

                string userkey = subkey + "\\" + userid;
                RegistryKey userkeyobj = Registry.CurrentUser.OpenSubKey(userkey,true);
                foreach (string item in userkeyobj.GetValueNames())
                {
                    switch (item)
                    {
                        case ("user"):
                            user.user = userkeyobj.GetValue(item).ToString();
                            break;
                        case ("pass"):
                            user.pass = userkeyobj.GetValue(item).ToString();
                            break;
                        case ("level"):
                            user.level = userkeyobj.GetValue(item).ToString();
                            break;
                        case ("enabled"):
                            user.enabled = userkeyobj.GetValue(item).ToString();
                            break;
                        default:
                            break;
                    }
                }

                userkeyobj.Close();

                users.Add(user);
            }
            rk.Close();

            return users;
        }

        public static GetUserStruct GetUserByID(int id)
        {
            CheckRegistryKeys();
            GetUserStruct user = new GetUserStruct();
            string subkey = string.Format("Software\\Tortabex Electronics\\UserSettings\\{0}", id);
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey);
            // An absent id returns a struct with every field null; a present key must hold all
            // four values, since ToString is called on each.
            if (rk != null)
            {
                user.id = id.ToString();
                user.user = rk.GetValue("user").ToString();
                user.pass = rk.GetValue("pass").ToString();
                user.level = rk.GetValue("level").ToString();
                user.enabled = rk.GetValue("enabled").ToString();
                rk.Close();
            }

            return user;
        }
        public static void SetUser(GetUserStruct data)
        {
            CheckRegistryKeys();
            // data.id must not be null; it names the subkey, so an existing id is overwritten and
            // a new one is created.
            string id = data.id.ToString();
            string subkey = string.Format("Software\\Tortabex Electronics\\UserSettings\\{0}", id);
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey,true);
            if (rk == null)
            {
                rk = Registry.CurrentUser.CreateSubKey(subkey);
            }
            rk.SetValue("user", data.user);
            // pass must be the plain password: a fresh salt is made each time, so saving the same
            // password twice stores different text, and a stored value passed back in would be
            // hashed again.
            rk.SetValue("pass", HashPassword(data.pass, null));
            rk.SetValue("level", data.level);
            // enabled is always written as 1, whatever data.enabled holds.
            rk.SetValue("enabled", "1");
            
            rk.Close();
        }

        public static int GetMaxUser()
        {
            int maxid = 0;
            int subid = 0;
            CheckRegistryKeys();
            string subkey = "Software\\Tortabex Electronics\\UserSettings";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey);
            foreach (string userid in rk.GetSubKeyNames())
            {
                // A name that does not parse sets subid to 0, so it never raises the maximum;
                // subkeys 1, 3 and x give 3, and no subkeys give 0.
                int.TryParse(userid, out subid);
                if (subid > maxid)
                {
                    maxid = subid;
                }
            }
            rk.Close();
            return maxid;
        }

        public struct GetDatabaseStruct
        {
            public string user { get; set; }
            public string pass { get; set; }
            public string host { get; set; }
            public string port { get; set; }

        }

        public static GetDatabaseStruct GetDatabase()
        {
            CheckRegistryKeys();
            GetDatabaseStruct database = new GetDatabaseStruct();
            // Any exception in this block is swallowed, and the struct returns with whatever
            // fields were set before it, possibly all null.
            try
            {
                string subkey = "Software\\Tortabex Electronics\\Database";
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey,true);
                // CheckRegistryKeys has made the key already, so an empty one takes the defaults.
                if (rk == null || rk.GetValue("host") == null) {
                    rk = Registry.CurrentUser.CreateSubKey(subkey);
                    // The defaults are written to the key as well as returned, so the next call
                    // takes the else branch.
                    rk.SetValue("host", "localhost");
                    rk.SetValue("user", "root");
                    rk.SetValue("pass", "");
                    rk.SetValue("port", "3606");
                    database.host = "localhost";
                    database.user = "root";
                    database.pass = "";
                    database.port = "3606";
                }
                else
                {
                    // A value missing from the key takes its default, as an empty key does.
                    database.host = rk.GetValue("host").ToString();
                    database.user = (rk.GetValue("user") ?? "root").ToString();
                    database.pass = (rk.GetValue("pass") ?? "").ToString();
                    database.port = (rk.GetValue("port") ?? "3606").ToString();
                }
                
                rk.Close();
            } catch (Exception)
            {
            }
            return database;
        }

        public static bool CheckLogin(string user, string pass)
        {
            bool login = false;
            CheckRegistryKeys();
            string subkey = "Software\\Tortabex Electronics\\UserSettings";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey);
            // Every user is checked and the loop does not stop at a match; the result is true when
            // any one key matches both name and password, and enabled and level take no part.
            foreach (string userid in rk.GetSubKeyNames())
            {
                string userkey = subkey + "\\" + userid;
                RegistryKey userkeyobj = Registry.CurrentUser.OpenSubKey(userkey, true);
                // The stored text is salt:hash, and Base64 has no ':', so the part before the
                // first ':' is the salt. Hashing the given password with it must reproduce the
                // whole stored text, so each user key must hold user and pass.
                if (userkeyobj.GetValue("user").ToString() == user &&
                    HashPassword(pass, userkeyobj.GetValue("pass").ToString().Split(':')[0]) == userkeyobj.GetValue("pass").ToString())
                {
                    login = true;
                }
                userkeyobj.Close();
            }
            rk.Close();
            return login;
        }

        /// <summary>
        /// A password is kept as "salt:hash", the hash a PBKDF2 of the password and the salt; a null
        /// salt makes a new random one.
        /// </summary>
        private static string HashPassword(string pass, string salt)
        {
            // A null salt takes 16 random bytes from Rfc2898DeriveBytes, kept as 24 Base64
            // characters. The KDF then uses the ASCII bytes of that text, which is why CheckLogin
            // can pass the stored text back.
            if (salt == null) salt = Convert.ToBase64String(new Rfc2898DeriveBytes(pass, 16).Salt);
            Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pass, Encoding.ASCII.GetBytes(salt), 10000);
            // 32 derived bytes give 44 Base64 characters, so a value made with a new salt is 24 +
            // 1 + 44 = 69 characters long.
            return salt + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }

        public static void SetdataBase(GetDatabaseStruct data)
        {
            CheckRegistryKeys();
            string subkey = "Software\\Tortabex Electronics\\Database";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey,true);
            // Unlike user passwords, pass is stored as given, and every field must be non-null,
            // since SetValue rejects a null value.
            rk.SetValue("user", data.user);
            rk.SetValue("pass", data.pass);
            rk.SetValue("host", data.host);
            rk.SetValue("port", data.port);
            rk.Close();
        }
    }
}

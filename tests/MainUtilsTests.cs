/*
 * Unit tests for the MainUtils helpers: AES string encryption and its argument checks, digit-only
 * integer parsing, the isEmpty rule, the INI file reader and writer, and the settings and user
 * store kept under the current user's registry hive. The INI tests work on real temp files. The
 * registry tests write real keys and remove what they made at the end or in finally blocks, so a
 * failed assert leaves no test data behind.
 */
using System;
using MainUtils;
using Xunit;

namespace SuiteTests
{
    public class CryptoTests
    {
        [Fact]
        public void DecryptGivesTheTextBackOnlyWithTheSameSecret()
        {
            // A wrong secret is expected to give back some other string rather than throw, because
            // an exception would fail the last assert.
            string cipher = Crypto.EncryptStringAES("Alarm 1234 - Main street", "s3cret");
            Assert.NotEqual("Alarm 1234 - Main street", cipher);
            Assert.Equal("Alarm 1234 - Main street", Crypto.DecryptStringAES(cipher, "s3cret"));
            Assert.NotEqual("Alarm 1234 - Main street", Crypto.DecryptStringAES(cipher, "other"));
        }

        [Fact]
        public void EmptyArgumentsThrow()
        {
            // An empty string and null both count as missing, for either argument. The ciphertext
            // "dA==" is well-formed Base64, so in the last case only the empty secret is at fault.
            Assert.Throws<ArgumentNullException>(() => Crypto.EncryptStringAES("", "s"));
            Assert.Throws<ArgumentNullException>(() => Crypto.EncryptStringAES("t", null));
            Assert.Throws<ArgumentNullException>(() => Crypto.DecryptStringAES(null, "s"));
            Assert.Throws<ArgumentNullException>(() => Crypto.DecryptStringAES("dA==", ""));
        }
    }

    public class NumericsTests
    {
        [Fact]
        public void ParseInt32KeepsOnlyDigits()
        {
            // Every non-digit is dropped and the remaining digits are joined, so "obj #12-34"
            // gives 1234 and the minus sign is lost. With no digits the result is 0.
            Assert.Equal(1234, Numerics.parseInt32("obj #12-34"));
            Assert.Equal(0, Numerics.parseInt32("none"));
            int n;
            // The out overload reports whether any digit was found and sets n to the parsed value.
            Assert.True(Numerics.parseInt32("zone 7", out n));
            Assert.Equal(7, n);
            Assert.False(Numerics.parseInt32("no digits", out n));
        }

        [Fact]
        public void IsEmptyForTextAndNumber()
        {
            // The asserts fit a rule where the digits are parsed and a result of 0 or less counts
            // as empty: "abc" and "0" both give 0, but "id 5" gives 5. For ints, zero and negative
            // values count as empty.
            Assert.True(Numerics.isEmpty("abc"));
            Assert.True(Numerics.isEmpty("0"));
            Assert.False(Numerics.isEmpty("id 5"));
            Assert.True(Numerics.isEmpty(0));
            Assert.True(Numerics.isEmpty(-3));
            Assert.False(Numerics.isEmpty(9));
        }
    }
}

namespace SuiteTests
{
    using System.IO;
    using System.Text;
    using Microsoft.Win32;

    // These run with stubs/libkernel32.so preloaded (test.sh), as the README's commands do.
    public class IniFileTests
    {
        [Fact]
        public void WrittenValuesReadBackInAFileMadeByPath()
        {
            // GetTempFileName creates the file, so it is deleted here so that setting Path has to
            // create it.
            string file = System.IO.Path.GetTempFileName();
            File.Delete(file);
            // Setting Path to a missing file creates it holding only FF FE, the UTF-16
            // little-endian byte order mark.
            IniFile.Path = file;
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file));

            Assert.Equal(0, IniFile.IniWriteValue("Ports", "com1", "/dev/ttyS10", file));
            IniFile.IniWriteValue("Ports", "speed", "9600", file);
            IniFile.IniWriteValue("Monitor", "lang", "en", file);
            // Sections and keys match without regard to case, so this write replaces the com1
            // value in [Ports] instead of adding a section. The file keeps the first spelling, as
            // the content check below shows.
            IniFile.IniWriteValue("ports", "COM1", "/dev/ttyS11", file);

            Assert.Equal("/dev/ttyS11", IniFile.IniReadValue("Ports", "com1"));
            Assert.Equal("9600", IniFile.IniReadValue("Ports", "speed"));
            Assert.Equal("en", IniFile.IniReadValue("Monitor", "lang"));
            // A missing key and a missing section both read as an empty string.
            Assert.Equal("", IniFile.IniReadValue("Ports", "missing"));
            Assert.Equal("", IniFile.IniReadValue("Missing", "com1"));
            // The file made through Path is written as UTF-16 with CRLF line ends and no spaces
            // around '='.
            Assert.Equal("[Ports]\r\ncom1=/dev/ttyS11\r\nspeed=9600\r\n[Monitor]\r\nlang=en\r\n",
                File.ReadAllText(file, Encoding.Unicode));
            File.Delete(file);
        }

        [Fact]
        public void An8BitFileStays8Bit()
        {
            string file = System.IO.Path.GetTempFileName();
            // An ASCII file with a comment line, LF endings and spaces around '=' keeps all of
            // that. Only the new key is appended, ending in CRLF.
            File.WriteAllText(file, "; settings\n[Database]\nhost = db1\n", Encoding.ASCII);
            IniFile.Path = file;
            IniFile.IniWriteValue("Database", "port", "3606", file);
            // The lookup ignores case in both names and trims the spaces around the stored value.
            Assert.Equal("db1", IniFile.IniReadValue("database", "HOST"));
            Assert.Equal("; settings\n[Database]\nhost = db1\nport=3606\r\n", File.ReadAllText(file, Encoding.ASCII));
            File.Delete(file);
        }
    }

    public class WinRegistryTests
    {
        /// <summary>
        /// Path under the current user's hive to which the Database and UserSettings subkeys are
        /// added.
        /// </summary>
        const string Root = "Software\\Tortabex Electronics\\";

        // The key's values are removed rather than the key itself: under Mono a deleted key stays
        // unusable in this process while any handle to it is open.
        static void EmptyDatabaseKey()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Root + "Database"))
                foreach (string name in rk.GetValueNames()) rk.DeleteValue(name);
        }

        [Fact]
        public void GetDatabaseMakesTheDefaultsAndSetdataBaseStoresNewOnes()
        {
            // Starts from an empty Database key, so GetDatabase must supply the defaults.
            EmptyDatabaseKey();
            try
            {
                WinRegistry.GetDatabaseStruct db = WinRegistry.GetDatabase();
                Assert.Equal(new[] { "localhost", "root", "", "3606" }, new[] { db.host, db.user, db.pass, db.port });
                db.host = "db.example";
                db.pass = "secret";
                // Only host and pass change; the password reads back as plain text through
                // GetDatabase.
                WinRegistry.SetdataBase(db);
                db = WinRegistry.GetDatabase();
                Assert.Equal(new[] { "db.example", "root", "secret", "3606" }, new[] { db.host, db.user, db.pass, db.port });
                // A value missing from the key takes its default.
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Root + "Database")) rk.DeleteValue("user");
                db = WinRegistry.GetDatabase();
                Assert.Equal(new[] { "db.example", "root", "secret", "3606" }, new[] { db.host, db.user, db.pass, db.port });
            }
            finally
            {
                EmptyDatabaseKey();
            }
        }

        [Fact]
        public void UsersAreStoredListedAndChecked()
        {
            try
            {
                // No enabled value is given here, yet the listing below expects "1", so new users
                // read back as enabled.
                WinRegistry.SetUser(new WinRegistry.GetUserStruct { id = "9901", user = "night", pass = "owl", level = "2" });
                WinRegistry.SetUser(new WinRegistry.GetUserStruct { id = "9902", user = "day", pass = "lark", level = "1" });

                Assert.Contains(WinRegistry.GetUsers(), u => u.id == "9901" && u.user == "night" && u.level == "2" && u.enabled == "1");
                WinRegistry.GetUserStruct day = WinRegistry.GetUserByID(9902);
                Assert.Equal(new[] { "9902", "day", "1" }, new[] { day.id, day.user, day.level });
                // The password is kept only as a salted hash.
                Assert.DoesNotContain("lark", day.pass);
                // An unknown id gives a struct whose user field is null rather than an exception.
                Assert.Null(WinRegistry.GetUserByID(9903).user);
                // Other users may already exist, so only a lower bound on the highest id is
                // checked.
                Assert.True(WinRegistry.GetMaxUser() >= 9902);

                // Login succeeds only for a matching user and password. A wrong password and an
                // unknown user both fail.
                Assert.True(WinRegistry.CheckLogin("night", "owl"));
                Assert.False(WinRegistry.CheckLogin("night", "lark"));
                Assert.False(WinRegistry.CheckLogin("nobody", "owl"));
            }
            finally
            {
                // With false, the call does not throw when the key is absent, so cleanup also
                // works when a SetUser failed.
                Registry.CurrentUser.DeleteSubKeyTree(Root + "UserSettings\\9901", false);
                Registry.CurrentUser.DeleteSubKeyTree(Root + "UserSettings\\9902", false);
            }
        }

        [Fact]
        public void SetRegistryKeyIgnoresAnEmptyValue()
        {
            // The key handle stays open so that the finally block can remove the test values.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(Root + "UserSettings");
            try
            {
                WinRegistry.SetRegistryKey("UserSettings", "TestValue", "one");
                WinRegistry.SetRegistryKey("UserSettings", "TestValue", "");
                Assert.Equal("one", WinRegistry.GetRegistryKey("UserSettings", "TestValue"));
                Assert.Equal("", WinRegistry.GetRegistryKey("UserSettings", "TestMissing"));
            }
            finally
            {
                // With false, no exception is thrown when the value was never written.
                rk.DeleteValue("TestValue", false);
                rk.DeleteValue("TestMissing", false);
                rk.Close();
            }
        }
    }
}

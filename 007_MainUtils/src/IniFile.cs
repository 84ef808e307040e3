/*
 * Reads and writes key values in INI files through the Windows profile functions. Reads go to the
 * file set by Path, which creates the file if it is absent. Writes take their file from the
 * caller's filePath argument instead.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MainUtils
{
    public static class IniFile
    {
        // PRIVATE
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern uint GetPrivateProfileString(
                string lpSection,
                string lpKey,
                string lpDefault,
                StringBuilder lpReturnedString,
                uint nSize,
                string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool WritePrivateProfileString(
          string lpSection,
          string lpKey,
          string lpValue,
          string lpFileName);
        
        // INIFILE PROPERTIES AND METHODS
        private static string _path = "";

        public static string Path
        { 
            get => _path;
            set
            {
                if (!File.Exists(value))
                {
                    // A missing file is created empty, written with Unicode encoding, before the
                    // path is stored.
                    File.WriteAllText(value, "",Encoding.Unicode);
                }

                _path = value;                
            }
        }
        
        public static int IniWriteValue(string Section, string Key, string Value, string filePath)
        {
            // The boolean result of the write is dropped; the caller gets the last Win32 error
            // instead, read right after the call so nothing else replaces it.
            WritePrivateProfileString(Section, Key, Value, filePath);
            return Marshal.GetLastWin32Error();
        }

        public static string IniReadValue(string Section, string Key)
        {
            // Values longer than this 1023-character buffer come back cut short, and a missing
            // section, key or file gives the empty default.
            StringBuilder sb = new StringBuilder(1023);
            GetPrivateProfileString(Section, Key, "", sb, (uint)sb.Capacity, Path);
            return sb.ToString();
        }
    }
}

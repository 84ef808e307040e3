/*
 * Pulls an integer out of free text by keeping only digits and dots, giving 0 or false when the
 * rest does not parse, and treats any value of zero or below as empty.
 */
using System.Text.RegularExpressions;

namespace MainUtils
{
    public static class Numerics
    {
        public static int parseInt32(string input)
        {
            // Signs are stripped too, so "-42 kg" gives 42; a kept dot makes the parse fail, so
            // "12.5" gives 0, as does a value above int.MaxValue.
            input = Regex.Replace(input, "[^.0-9]", "");
            int output = 0;
            int.TryParse(input, out output);
            return output;
        }

        public static bool parseInt32(string input, out int output)
        {
            input = Regex.Replace(input, "[^.0-9]", "");
            return int.TryParse(input, out output);
        }

        public static bool isEmpty(string input)
        {
            // Text that does not parse counts as empty, since it yields 0.
            int a = parseInt32(input);  
            return a > 0 ? false : true;
        }

        public static bool isEmpty(int input)
        {           
            return input > 0 ? false : true;
        }
    }
}

using System.Text.RegularExpressions;

namespace System {
    public static class StringExtension {
        internal const string _fieldLeftEncloser = "[";
        internal const string _fieldRightEncloser = "]";
        internal const string _stringEncloser = "'";

        /// <summary>
        /// returns a string that can be used in sql queries
        /// </summary>
        public static string SqlString(this string str) {
            // Null and empty input come back unchanged, so a caller can still receive null.
            if (string.IsNullOrEmpty(str)) {
                return str;
            }

            // Doubling each single quote keeps the text inside one SQL string literal, e.g. O'Neil
            // becomes O''Neil.
            return str.Replace("'", "''");
        }

        public static string SqlFieldName(this string name) {
            if (string.IsNullOrEmpty(name)) {
                return "";
            }

            // Closing brackets in the name are doubled before wrapping, e.g. a]b becomes [a]]b];
            // an opening bracket stays as it is.
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Checks if string is base 64 encoded
        /// </summary>
        public static bool IsBase64String(this string s) {
            if (s == null) {
                return (false);
            }

            s = s.Trim();
            // The length after trimming must be a multiple of four, and up to two '=' are
            // allowed only at the end.
            return (s.Length % 4 == 0) && Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.None);
        }
    }
}

using System;
using System.Text;


namespace Jalbeno.ExportViewer
{
    public static class StringExtensions
    {
        /// <summary>
        /// Converts first character to upper, leaves the rest string unchanged.
        /// </summary>
        public static string UpperFirstChar(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            if (value.Length == 1)
            {
                return value.ToUpper();
            }

            return value.Substring(0, 1).ToUpper() + value.Substring(1);
        }

        /// <summary>
        /// Convertes data read from file to declared type.
        /// </summary>
        public static object ConvertData(this string data, Type t)
        {
            if (t == typeof(int))
            {
                int result;
                if (int.TryParse(data, out result))
                {
                    return result;
                }
                else
                {
                    return DBNull.Value;
                }
            }
            else if (t == typeof(DateTime))
            {
                if (!string.IsNullOrWhiteSpace(data))
                {
                    // Throws on unparsable text rather than returning DBNull like the int and
                    // TimeSpan branches; parsing follows the current culture.
                    return Convert.ToDateTime(data);
                }
                else
                {
                    return DBNull.Value;
                }
            }
            else if (t == typeof(bool))
            {
                // Only "1", "0" and empty are accepted; null or any other text such as "true"
                // throws.
                switch (data)
                {
                    case "1":
                        return true;
                    case "0":
                        return false;
                    case "":
                        return false;
                    default:
                        throw new InvalidCastException();
                }
            }
            else if (t == typeof(TimeSpan))
            {
                TimeSpan result;
                if (TimeSpan.TryParse(data, out result))
                {
                    return result;
                }
                else
                {
                    return DBNull.Value;
                }
            }
            else
            {
                // Any other type keeps the raw string.
                return data;
            }
        }

        /// <summary>
        /// Returns <true>true</true> if given string is any of Zip extensions type
        /// </summary>
        /// <param name="extension">extension to check</param>
        /// <returns>ture if this extension is any of supported zip extensions, false otherwise</returns>
        public static bool IsZipFileExtension(this string extension)
        {
            // Exact, case-sensitive match including the dot, so ".ZIP" returns false.
            if (extension == ".zip")
                return true;

            return false;
        }

        /// <summary>
        /// Increments the numeric value added at the end of a string
        /// If no number present appends "_1" to it
        /// </summary>
        public static string Increment(this string value)
        {
            // A null value throws here.
            int underScorePos = value.LastIndexOf('_');

            // Extract the numeric value after the last underscore
            int intNb;
            // With no underscore the position is -1, so the whole string is tried: "file_2" gives
            // "file_3", "7" gives "8", and "file" or "a_b" get "_1" appended.
            if (int.TryParse(value.Substring(underScorePos + 1), out intNb))
            {
                intNb++;
                return value.Substring(0, underScorePos + 1) + intNb.ToString();
            }

            return value + "_1";
        }

        public static string RemoveWhiteSpaces(this string valueWithSpaces)
        {
            StringBuilder actualValue =
                new StringBuilder();

            foreach (char currentCharacter in valueWithSpaces)
            {
                // Only the space character is removed; tabs and line breaks stay.
                if (currentCharacter != ' ')
                {
                    actualValue.Append(currentCharacter);
                }
            }

            return actualValue.ToString();
        }
    }
}

// Replacement for the maker's Jalbeno.Framework (not available): replaces [Field] placeholders in a format.
using System;
using System.Text;

namespace Jalbeno.Framework.FieldConverter
{
    public class Field
    {
        public Field(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class FieldEventArgs : EventArgs
    {
        public FieldEventArgs(Field field)
        {
            Field = field;
        }

        public Field Field { get; }

        public string Replacement { get; set; }
    }

    public static class FieldParser
    {
        /// <summary>
        /// Replaces each [Name] in the format by the Replacement the callback sets for it.
        /// </summary>
        public static string EvaluateString(string format, Action<FieldEventArgs> evaluateField, bool trimResult)
        {
            var result = new StringBuilder();
            int pos = 0;
            while (pos < format.Length)
            {
                int start = format.IndexOf('[', pos);
                int end = start < 0 ? -1 : format.IndexOf(']', start + 1);
                if (end < 0)
                {
                    result.Append(format, pos, format.Length - pos);
                    break;
                }
                result.Append(format, pos, start - pos);
                var args = new FieldEventArgs(new Field(format.Substring(start + 1, end - start - 1)));
                evaluateField(args);
                result.Append(args.Replacement);
                pos = end + 1;
            }
            return trimResult ? result.ToString().Trim() : result.ToString();
        }
    }
}

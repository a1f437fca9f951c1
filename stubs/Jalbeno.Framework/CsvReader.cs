// Replacement for the maker's Jalbeno.Framework (not available): a small CSV record reader.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jalbeno.Framework.Csv
{
    /// <summary>
    /// Reads CSV records; quoted values may hold separators, line breaks and doubled quotes.
    /// </summary>
    public class CsvReader
    {
        private readonly TextReader m_reader;

        public CsvReader(TextReader reader)
        {
            m_reader = reader;
            ValueSeparator = ',';
        }

        public char ValueSeparator { get; set; }

        public bool HasMoreRecords
        {
            get { return m_reader.Peek() != -1; }
        }

        public string[] ReadHeaderRecord()
        {
            return ReadRecord();
        }

        public string[] ReadDataRecord()
        {
            return ReadRecord();
        }

        private string[] ReadRecord()
        {
            var values = new List<string>();
            var value = new StringBuilder();
            bool quoted = false;
            int c;
            while ((c = m_reader.Read()) != -1)
            {
                char ch = (char)c;
                if (quoted)
                {
                    if (ch != '"')
                        value.Append(ch);
                    else if (m_reader.Peek() == '"')
                        value.Append((char)m_reader.Read());
                    else
                        quoted = false;
                }
                else if (ch == '"' && value.Length == 0)
                    quoted = true;
                else if (ch == ValueSeparator)
                {
                    values.Add(value.ToString());
                    value.Clear();
                }
                else if (ch == '\n')
                    break;
                else if (ch == '\r' && m_reader.Peek() == '\n')
                {
                    m_reader.Read();
                    break;
                }
                else
                    value.Append(ch);
            }
            values.Add(value.ToString());
            return values.ToArray();
        }
    }
}

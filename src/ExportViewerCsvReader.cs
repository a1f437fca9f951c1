using System.IO;
using System.Text;

using Jalbeno.Framework.Csv;

namespace Jalbeno.ExportViewer.Csv
{
    /// <summary>
    /// Reads the file as UTF-8; CsvFileName keeps only the file name, without its directory.
    /// </summary>
    internal class ExportViewerCsvReader : CsvReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportViewerCsvReader"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public ExportViewerCsvReader(string path)
            : base(new StreamReader(File.OpenRead(path), new UTF8Encoding(false)))
        {
            CsvFileName = Path.GetFileName(path);
        }

        public string CsvFileName { get; }
    }
}

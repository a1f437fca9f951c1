/*
 * Holds the character that separates values when data is imported.
 */
namespace Jalbeno.ExportViewer
{
    public class ImportSettings
    {
        public char ValueSeparator { get; set; }
    }
}

/*
 * Per-user viewer preferences, written to and read from XML by Tools; both panels default to shown
 * and the other fields to null.
 */
namespace Jalbeno.ExportViewer
{
	public class ExportViewerUserSettings
	{
		public bool ShowCsvFindPanel { get; set; } = true;
		public bool ShowCsvGroupPanel { get; set; } = true;
		public string LastCsvDirectory { get; set; }
		public string LastCsvZipFile { get; set; }
		public string UICulture { get; set; }
	}
}

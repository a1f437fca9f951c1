/*
 * Defines the startup splash window: a 360 by 120 form filled with a centred "Export Viewer"
 * caption in 20-point sans-serif.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

namespace Jalbeno.ExportViewer
{
	public class ExportViewerSplashScreen : SplashScreen
	{
		public ExportViewerSplashScreen()
		{
			this.Size = new Size(360, 120);
			this.Controls.Add(new Label { Text = "Export Viewer", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 20F) });
		}
	}
}

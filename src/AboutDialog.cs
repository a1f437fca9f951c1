/*
 * Shows an about box: the version text is filled in at construction, the contact label is
 * re-aligned with the close button on each layout pass, and its hyperlinks open in the default
 * program.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Jalbeno.ExportViewer
{
    /// <summary>
    /// Dialog to display application version and copyright
    /// </summary>
    public partial class AboutDialog : DevExpress.XtraEditors.XtraForm
    {
        public AboutDialog()
        {
            InitializeComponent();

            // update version
            lblVersionAndCopyright.Text =
                string.Format(lblVersionAndCopyright.Text, Tools.GetEntryAssemblyVersion());
        }

        #region Event Handlers

        private void btnClose_Click( object sender, System.EventArgs e )
        {
            Close();
        }

        #endregion

        #region About Dialog things

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Layout can be raised before InitializeComponent has created the label, so the
            // correction is skipped until it exists.
            if (lblContactInformation != null)
            {
                // the contact information label's location is corrected on every layout
                // so that it stays under the close button
                int correctedX = lblContactInformation.Location.X;
                // Aligns the label's bottom with the button's bottom and keeps its X. For example,
                // a button bottom of 200 and a label height of 40 give Y 160.
                int correctedY = btnClose.Bottom - lblContactInformation.Height;
                lblContactInformation.Location = new Point(correctedX, correctedY);
            }

            base.OnLayout(levent);
        }

        #endregion About Dialog things

        #region Hyperlink click

        private void lblContactInformation_HyperlinkClick( object sender, HyperlinkClickEventArgs e )
        {
            Tools.OpenWithDefaultProgram( e.Link );
        }

        #endregion
    }
}

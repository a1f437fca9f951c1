using DevExpress.XtraEditors;
using System.Data;


namespace Jalbeno.ExportViewer
{
    /// <summary>
    /// This is base class for Export Viewer tabs. Any tab should inherit from this class.
    /// It defines access to actual ExportViewerForm.
    /// </summary>
    public class ExportViewerUserControl : XtraUserControl
    {
        /// <summary>
        /// Represents data in the dataset is present or not 
        /// </summary>
        public bool HasValidData { get; protected set; }

        protected ExportViewerForm m_parentForm;
        protected DataSet m_dsImport;
        
        public ExportViewerUserControl(ExportViewerForm parentForm)
        {
            m_parentForm = parentForm;
        }
        /// <summary>
        /// Leaves m_parentForm null; tabs built through this constructor must not assume a parent
        /// form.
        /// </summary>
        public ExportViewerUserControl()
        {
        }
    }
}

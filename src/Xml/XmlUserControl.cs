/*
 * Reads an XML file into a DataSet for display and marks the data valid only when at least one
 * table was read.
 */
using System.Data;

namespace Jalbeno.ExportViewer.Xml
{
    public class XmlUserControl : ExportViewerUserControl
    {
        public XmlUserControl(string path, ExportViewerForm parentForm) : base(parentForm)
        {
            m_dsImport = new DataSet();
            m_dsImport.ReadXml(path);
            HasValidData = m_dsImport.Tables.Count > 0;
        }
    }
}

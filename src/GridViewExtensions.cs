using System.Data;

using DevExpress.XtraGrid.Views.Grid;

using Jalbeno.Framework.Annotations;

namespace Jalbeno.ExportViewer.Csv
{
    public static class GridViewExtensions
    {
        /// <summary>
        /// Gets the name of the underlying table.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public static string GetUnderlyingTableName(this GridView view)
        {
            if (view.Tag == null)
                return ((DataView)view.DataSource).Table.TableName;
            return view.Tag.ToString();
        }
    }
}

/*
 * Builds display captions for rows of this table and gives the table a culture-specific name.
 * GetCaption picks a format, then either fills each bracketed field through FieldParser or formats
 * one named column. GetColumnCaption checks whether the column is the child side of a parent
 * relation. If so, it finds the matching parent row and calls that table's GetCaption with the
 * relation's custom format, so captions can chain across several tables.
 */
using System.Data;
using System.Globalization;
using System.Linq;

using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Framework.FieldConverter;

namespace Jalbeno.ExportViewer.Csv
{
    public class DataTableWithMetaData : DataTable
    {
        public DataTableWithMetaData(string tableName)
            : base(tableName)
        {
        }

        #region Display Format

        public string DisplayFormat { get; set; }

        #endregion

        public CsvFile TableMetaData { get; set; }

        public string GetCaption([CanBeNull] DataRow dataRow, string displayFormat)
        {
            // A null row gives an empty caption. This also happens when the parent lookup below
            // finds no matching row.
            if (dataRow == null)
                return string.Empty;

            // An empty argument falls back to the table-level DisplayFormat.
            if (string.IsNullOrEmpty(displayFormat))
                displayFormat = DisplayFormat;

            // Any '[' marks a template of bracketed field names; otherwise the whole string is
            // taken as a single column name.
            if (displayFormat.Contains('['))
                return GetCaptionByFormat(displayFormat, dataRow);

            return GetColumnCaption(displayFormat, dataRow);
        }

        private string GetCaptionByFormat(string displayFormat, DataRow dataRow)
        {
            // Each field found in the template is replaced by that column's caption, so each field
            // can resolve through its own relation.
            return FieldParser.EvaluateString(displayFormat, eventArgs =>
            {
                eventArgs.Replacement = GetColumnCaption(eventArgs.Field.Name, dataRow);
            }, true);
        }

        private string GetColumnCaption(string columnName, DataRow dataRow)
        {
            var col = Columns[columnName] as DataColumnWithMetaData;
            var value = dataRow[col];
            // Only the first relation whose child columns include this column is used.
            var relation = ParentRelations.OfType<ExportViewerDataRelation>().FirstOrDefault(r =>
                r.ChildColumns.Any(cc => cc.ColumnName == columnName));

            if (relation != null)
            {
                // find the first row in the parent table, with has the value in parent field
                var parentRow = relation.ParentTable.Rows.OfType<DataRow>().FirstOrDefault(r =>
                    r[relation.ParentColumns[0].ColumnName].Equals(value));

                return ((DataTableWithMetaData)relation.ParentTable).GetCaption(parentRow,
                    relation.CustomDisplayFormat);
            }

            // Without a relation, the column formats its own value.
            return col.GetFormattedValue(value);
        }

        #region Localization


        public string GetLocalizedName(CultureInfo culture)
        {
            // Missing metadata or names, and a culture with no entry, all fall back to TableName.
            if (TableMetaData?.LocalizedNames == null)
                return TableName;

            var localizedValue = TableMetaData.LocalizedNames.GetLocalizedValue(culture);
            if (localizedValue != null)
                return localizedValue;

            return TableName;
        }

        #endregion
    }
}

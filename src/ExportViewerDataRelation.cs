/*
 * Links a child column to a parent column and carries an optional display format.
 * DataTableWithMetaData uses that format to caption a child value through its parent row. It also
 * supplies a culture-specific relation name from the CSV metadata.
 */
using System.Data;
using System.Globalization;

using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Csv
{
    public class ExportViewerDataRelation : DataRelation
    {
        public CsvRelation RelationMetaData { get; set; }
        public string CustomDisplayFormat { get; set; }

        /// <summary>
        /// The base receives the parent column first and the child second, the reverse of this
        /// constructor's parameter order.
        /// </summary>
        public ExportViewerDataRelation(string relationName, DataColumn childColumn, DataColumn parentColumnValue,
            string customDisplayFormat, bool createConstraints) : base(relationName, parentColumnValue, childColumn,
            createConstraints)
        {
            CustomDisplayFormat = customDisplayFormat;
        }

        #region Localization


        public string GetLocalizedName(CultureInfo culture)
        {
            // Missing metadata, missing names, or a culture with no entry all fall back to
            // RelationName.
            if (RelationMetaData == null || RelationMetaData.LocalizedNames == null)
                return RelationName;

            var localizedValue = RelationMetaData.LocalizedNames.GetLocalizedValue(culture);
            if (localizedValue != null)
                return localizedValue;

            return RelationName;
        }

        #endregion

    }
}

/*
 * A DataTable column that also carries its CSV column metadata and an optional display format. It
 * uses the format to turn cell values into display text, and the metadata to give the column a
 * localized caption.
 */
using System;
using System.Data;
using System.Globalization;

using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Csv
{
    public class DataColumnWithMetaData : DataColumn
    {
        public DataColumnWithMetaData(string columnName)
            : base(columnName)
        {
        }

        public CsvColumn ColumnMetaData { get; set; }

        public string DisplayFormat { get; set; }

        public string GetFormattedValue(object value)
        {
            if (value == DBNull.Value)
                return string.Empty;

            // Only IFormattable values such as numbers and dates take the format, in the current
            // culture. For example, 3.5 with "0.00" gives "3.50" under en-US, and any other value
            // uses plain ToString.
            if (!string.IsNullOrEmpty(DisplayFormat) && value is IFormattable formattable)
                return formattable.ToString(DisplayFormat, CultureInfo.CurrentCulture);

            return value.ToString();
        }

        #region Localization


        public string GetLocalizedName(CultureInfo culture)
        {
            // Falls back to the column's own name when there is no metadata or when the localized
            // lookup gives null.
            return ColumnMetaData?.LocalizedNames.GetLocalizedValue(culture) ?? ColumnName;
        }

        #endregion
    }
}

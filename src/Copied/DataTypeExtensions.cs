/*
 * Maps a CSV column's declared data type to the .NET type its values are read as, matching on the
 * type's name alone.
 */
using System;

using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Copied
{
    public static class DataTypeExtensions
    {
        /// <summary>
        /// Gets the .NET type that StringExtensions.ConvertData reads for the declared type.
        /// </summary>
        public static Type GetDotNetDataType(this DataType dataType)
        {
            // The match is exact and case-sensitive, and a null name goes to the default. So
            // "Integer" gives int, while "integer" or "Decimal" give string.
            switch (dataType.Name)
            {
                case "Integer":
                    return typeof(int);
                case "Boolean":
                    return typeof(bool);
                case "DateTime":
                    return typeof(DateTime);
                case "TimeSpan":
                    return typeof(TimeSpan);
                default:
                    return typeof(string);
            }
        }
    }
}

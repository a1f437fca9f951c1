// Replacement for the maker's Jalbeno.Framework (not available): export meta data read from metaData.xml.
using System.Xml.Serialization;

namespace Jalbeno.Framework.Csv.MetaData
{
    public class CsvMetaData
    {
        public CsvFile[] CsvFiles { get; set; }
    }

    public class CsvFile
    {
        public string Name { get; set; }
        public string DisplayFormat { get; set; }
        public LocalizedValue[] LocalizedNames { get; set; }
        public CsvColumn[] Columns { get; set; }
    }

    public class CsvColumn
    {
        public string Name { get; set; }
        public DataType DataType { get; set; }
        public string Format { get; set; }
        public CsvRelation[] Relations { get; set; }
        public LocalizedValue[] LocalizedNames { get; set; }
    }

    public class CsvRelation
    {
        public string CsvFile { get; set; }
        public string Column { get; set; }
        public string DisplayFormat { get; set; }
        public LocalizedValue[] LocalizedNames { get; set; }
    }

    public class LocalizedValue
    {
        /// <summary>Two-letter ISO language name.</summary>
        public string Culture { get; set; }
        public string Value { get; set; }
    }

    public class DataType
    {
        /// <summary>String, Integer, Boolean, DateTime or TimeSpan.</summary>
        public string Name { get; set; }
        public NamedValue[] AvailableValues { get; set; }

        [XmlIgnore]
        public bool HasLimitedValues
        {
            get { return AvailableValues != null && AvailableValues.Length > 0; }
        }
    }

    public class NamedValue
    {
        public string Value { get; set; }
        public LocalizedValue[] LocalizedNames { get; set; }
    }
}

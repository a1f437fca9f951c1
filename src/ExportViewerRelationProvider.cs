using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Csv
{
    /// <summary>
    /// Provides methods to retrieve relations for a CsvDataSource
    /// </summary>
    public class ExportViewerRelationProvider
    {
        private DataSet m_dsCsvImport { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportViewerRelationProvider"/> class.
        /// </summary>
        /// <param name="dsCsvImport">The ds CSV import.</param>
        public ExportViewerRelationProvider(DataSet dsCsvImport)
        {
            this.m_dsCsvImport = dsCsvImport;
        }

        /// <summary>
        /// Creates relations for csv data source from the meta data.
        /// </summary>
        /// <param name="csvMetaData">The meta data.</param>
        public void CreateRelationsFromXml([CanBeNull] CsvMetaData csvMetaData)
        {
            // Null metadata leaves the dataset unchanged.
            if (csvMetaData == null)
                return;

            // Collecting first means a lookup failure in CreateRelation throws before any relation
            // is added to the dataset.
            var dataRelations = new List<ExportViewerDataRelation>();

            var csvRelationsWithInformation =
                from csvFile in csvMetaData.CsvFiles
                from csvColumn in csvFile.Columns
                from csvRelation in csvColumn.Relations ?? new CsvRelation[0]
                select new
                {
                    csvFile = csvFile,
                    csvColumn = csvColumn,
                    csvRelation = csvRelation
                };

            foreach (var csvRelationWithInformation in csvRelationsWithInformation)
            {
                string tableChild = csvRelationWithInformation.csvFile.Name;
                string colChild = csvRelationWithInformation.csvColumn.Name;
                string tableMaster = csvRelationWithInformation.csvRelation.CsvFile;
                string colMaster = csvRelationWithInformation.csvRelation.Column;
                string displayFormat = csvRelationWithInformation.csvRelation.DisplayFormat;

                string relName = CreateRelationName(tableMaster, tableChild, colChild);
                // The six-argument overload joins the master's column to the child's own column
                // name; the DisplayFormat becomes the caption.
                var relation = CreateRelation(tableMaster, tableChild, relName, colMaster, displayFormat, colChild);
                dataRelations.Add(relation);
            }

            m_dsCsvImport.Relations.AddRange(dataRelations.ToArray());
        }

        private string CreateRelationName(string tableMaster, string tableChild, string colChild)
        {
            var relName = new StringBuilder();
            // Drops the last four characters of each file name, such as an extension like ".csv";
            // a name shorter than four characters throws ArgumentOutOfRangeException. Example:
            // "orders.csv", "items.csv", "OrderId" gives "orders" and "items", each passed through
            // UpperFirstChar, then "OrderId" appended.
            string str = tableMaster.Substring(0, tableMaster.Length - 4).UpperFirstChar();
            relName.Append(str);
            str = tableChild.Substring(0, tableChild.Length - 4).UpperFirstChar();
            relName.Append(str);
            relName.Append(colChild);
            return relName.ToString();
        }

        private string CreateRelationLocalizedName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Creates a relation.
        /// </summary>
        /// <param name="masterTableName">Name of the master table.</param>
        /// <param name="detailTableName">Name of the detail table.</param>
        /// <param name="relName">Name of the relation.</param>
        /// <param name="joinColumnValue">The join column value.</param>
        /// <param name="joinColumnCaption">The join column caption.</param>
        /// <returns></returns>
        private ExportViewerDataRelation CreateRelation(string masterTableName, string detailTableName, string relName, string joinColumnValue, string joinColumnCaption)
        {
            // The detail table must have a column with the same name as the master join column.
            return CreateRelation(masterTableName, detailTableName, relName, joinColumnValue, joinColumnCaption, joinColumnValue);
        }

        /// <summary>
        /// Creates a relation.
        /// </summary>
        /// <param name="masterTableName">Name of the master table.</param>
        /// <param name="detailTableName">Name of the detail table.</param>
        /// <param name="relName">Name of the relation.</param>
        /// <param name="joinColumnValue">The join column value.</param>
        /// <param name="joinColumnCaption">The join column caption.</param>
        /// <remarks>With this version of method, you can have a different column name for the detail table.</remarks>
        /// <returns></returns>
        private ExportViewerDataRelation CreateRelation(string masterTableName, string detailTableName, string relName, string joinColumnMasterValue, string joinColumnMasterCaption, string joinColumnDetail)
        {
            // A missing table makes Tables[...] return null, so the Columns access throws
            // NullReferenceException; a missing column yields null and is passed on.
            var masterTable = m_dsCsvImport.Tables[masterTableName];
            var masterColumn = masterTable.Columns[joinColumnMasterValue];

            var detailTable = m_dsCsvImport.Tables[detailTableName];
            var detailColumn = detailTable.Columns[joinColumnDetail];

            // The detail column comes before the master column here.
            var dataRelation = new ExportViewerDataRelation(relName, detailColumn, masterColumn, joinColumnMasterCaption, false);
            return dataRelation;
        }
    }
}

/*
 * Reads a data source given as a folder or a zip archive of CSV files and builds typed DataTables
 * from it for a DataSet. The constructor classifies the path; a zip is unpacked into a fresh temp
 * folder that then replaces PathToDataSource and is checked again.
 * CreateDataTablesFromCsvDataSource then opens one reader per CSV file, loads metaData.xml if
 * present, trims that metadata to the files found, and fills tables in the fixed order tables,
 * columns, rows. AddDataTablesToDataset and AddRelationsToTablesInDataSet come after that and
 * share the built tables and metadata. The temp folder is deleted right away when the unpacked
 * data is not valid, and otherwise by the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

using ICSharpCode.SharpZipLib.Zip;

using Jalbeno.ExportViewer.Copied;
using Jalbeno.ExportViewer.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Csv
{
    public class CsvDataImportHelper
    {
        #region Setup

        /// <summary>
        /// Matched case-insensitively against file names in the source folder, and read from its
        /// top level only.
        /// </summary>
        private const string XmlMetaDataFileName = "metaData.xml";
        public const string exportSettingsFileName = "exportSettings.txt";

        #endregion

        /// <summary>
        /// True when the path names an existing file or folder; the type checks run only when this
        /// holds.
        /// </summary>
        public bool PathIsExisting { get; private set; }
        /// <summary>
        /// Set once a zip has been unpacked; the finalizer deletes the folder only when this flag
        /// is set.
        /// </summary>
        public bool PathIsTempFolder { get; private set; }
        public bool PathIsZipFile { get; private set; }
        public bool PathIsFolder { get; private set; }
        public bool PathContainsValidData { get; private set; }
        public bool PathContainsValidFiles { get; private set; }

        /// <summary>
        /// Starts as the caller's path; after a zip is unpacked it points at the temp folder, so
        /// all later reads use the extracted files.
        /// </summary>
        public string PathToDataSource { get; set; }

        /// <summary>
        /// Stays null when metaData.xml is missing; tables and columns then get no metadata and
        /// every column is typed as string.
        /// </summary>
        private CsvMetaData m_metaData;

        /// <summary>
        /// One open reader per CSV file, keyed by CsvFileName; columns and rows are read from the
        /// same reader, so the header must be taken first.
        /// </summary>
        private readonly List<ExportViewerCsvReader> m_csvData = new List<ExportViewerCsvReader>();
        private readonly List<DataTableWithMetaData> m_dataTables = new List<DataTableWithMetaData>();


        /// <summary>
        /// Initializes a new instance of the <see cref="CsvDataImportHelper"/> class.
        /// </summary>
        /// <param name="pathToDataSource">The path to the data source.</param>
        public CsvDataImportHelper(string pathToDataSource)
        {
            // Set before CheckDataSource, which reads it.
            PathToDataSource = pathToDataSource;
            CheckDataSource();
            if (PathIsZipFile)
            {
                // A zip is only classified by extension at first; its contents are checked after
                // unpacking, when the path has become the temp folder.
                UnzipDataSource();
                // On the unpacked folder this sets PathIsFolder and clears PathIsZipFile; if
                // nothing was unpacked the folder does not exist and the check stops at the
                // existence test.
                CheckDataSource();
                if (!PathContainsValidData)
                    DeleteTempFolderWithMagicDust();
            }
        }

        /// <summary>
        /// Deletes the folder with all its contents, making up to ten attempts spaced by 50 ms when
        /// an IOException reports the folder as busy, so about half a second of waiting at most. A
        /// missing folder or denied access ends the loop at once, and after ten failures the method
        /// returns without an error.
        /// </summary>
        private void DeleteTempFolderWithMagicDust()
        {
            // if the security system is slowing down the application,
            // it may be that the files cannot be deleted right away
            // give it 10 tries and 50 ms between each attemp
            for (int i = 1; i <= 10; i++)
            {
                try
                {
                    Directory.Delete(PathToDataSource, true);
                }
                catch (DirectoryNotFoundException)
                {
                    break;
                }
                catch (UnauthorizedAccessException)
                {
                    break;
                }
                catch (IOException)
                {
                    System.Threading.Thread.Sleep(50);
                    continue;
                }
                // Reached only when Delete did not throw.
                return;
            }
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread at an unknown time, so the temp folder
        /// can outlive the last use of this object.
        /// </summary>
        ~CsvDataImportHelper()
        {
            if (!PathIsTempFolder)
                return;
            if (!Directory.Exists(PathToDataSource))
                return;

            DeleteTempFolderWithMagicDust();
        }

        /// <summary>
        /// Sets PathIsExisting to true when the path names either an existing file or an existing
        /// folder.
        /// </summary>
        private void CheckPathExistence()
        {
            if (!Directory.Exists(PathToDataSource))
            {
                if (File.Exists(PathToDataSource))
                    PathIsExisting = true;
                else
                    PathIsExisting = false;
            }
            else
            {
                if (Directory.Exists(PathToDataSource))
                    PathIsExisting = true;
                else
                    PathIsExisting = false;
            }
        }

        /// <summary>
        /// Gets a the next folder name in a sequence like the one windows provides.
        /// </summary>
        /// <param name="pathToDirectory">Path to the directory, where the folder will be created.</param>
        /// <param name="folderName">Name of the folder.</param>
        /// <returns>A string containing the next folder name in the sequence.</returns>
        private string GetAvailableFolderName(string pathToDirectory, string folderName)
        {
            // Calls Increment until the combined path is free, so the result never names an
            // existing folder at the time of the check.
            while (Directory.Exists(Path.Combine(pathToDirectory, folderName)))
                folderName = folderName.Increment();

            return folderName;
        }

        /// <summary>
        /// Unzips the data source.
        /// </summary>
        private void UnzipDataSource()
        {
            string tempPath = Path.GetTempPath();
            string tempFolderName = GetAvailableFolderName(tempPath, "TempFilesExportViewer");
            string fullTempPath = Path.Combine(tempPath, tempFolderName);

            try
            {
                // The target folder name was just found unused, so the extraction gets its own
                // folder under the system temp path.
                Tools.UnzipDataSourceToDirectory(PathToDataSource, fullTempPath);
            }
            catch (ZipException)
            {
                // no archive: nothing is unpacked, so the data source holds no valid data
            }

            // The path is switched even when extraction failed, so the caller's zip path is no
            // longer kept.
            PathToDataSource = fullTempPath;
            PathIsTempFolder = true;
        }

        /// <summary>
        /// Gets the file infos from path.
        /// </summary>
        /// <returns></returns>
        private List<FileInfo> GetFileInfosFromPath()
        {
            // Gives an empty list when the path is neither folder nor zip.
            var fileInfos = new List<FileInfo>();
            if (PathIsFolder)
            {
                var folder = new DirectoryInfo(PathToDataSource);
                // GetFiles without a pattern lists the top level only, so CSV files in subfolders
                // are not found.
                foreach (FileInfo fileInfo in folder.GetFiles())
                    fileInfos.Add(fileInfo);
            }

            if (PathIsZipFile)
            {
                var zipStreamInput = File.OpenRead(PathToDataSource);
                var zipFile = new ZipFile(zipStreamInput);

                foreach (ZipEntry entry in zipFile)
                    fileInfos.Add(new FileInfo(entry.Name));
            }

            return fileInfos;
        }

        /// <summary>
        /// Checks for datasource for file types.
        /// </summary>
        /// <param name="fileExtensions">The file extensions.</param>
        /// <returns></returns>
        private bool CheckDataSourceForFileTypes(params string[] fileExtensions)
        {
            return IsFileTypeInFileInfoList(GetFileInfosFromPath(), fileExtensions);
        }

        /// <summary>
        /// Determines whether the specified file type is in the file info list.
        /// </summary>
        /// <param name="fileInfoList">The file info list.</param>
        /// <param name="extensions">The file extensions.</param>
        /// <returns>
        /// 	<c>true</c> if the specified file type is in file info list; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsFileTypeInFileInfoList(List<FileInfo> fileInfoList, string[] extensions)
        {
            // Every extension must be present for a true result; an empty extension list gives
            // true. The comparison is exact, so a file ending in .CSV does not match .csv.
            foreach (string extension in extensions)
            {
                bool found = false;

                foreach (FileInfo fileInfo in fileInfoList)
                    if (fileInfo.Extension == extension)
                    {
                        found = true;
                        break;
                    }

                if (!found)
                {
                    // Reports only the first missing extension, then stops checking.
                    Console.WriteLine(Resources.DataImportHelper_IsFileTypeInFileInfoList_NoMatchingFileFound, extension);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks for datasource for valid data.
        /// </summary>
        private void CheckDataSourceForValidData()
        {
            // The extension test is case-sensitive, so a file named METADATA.XML is not found even
            // though the name test below ignores case.
            var validFilesQuery =
                from fileInfo in GetFileInfosFromPath()
                where fileInfo.Extension == ".xml"
                select fileInfo;

            bool fileExists = false;

            foreach (var validFile in validFilesQuery)
                if (validFile.Name.ToLower() == XmlMetaDataFileName.ToLower())
                {
                    fileExists = true;
                    break;
                }

            if (!fileExists)
                Console.WriteLine(string.Format(Resources.DataImportHelper_CheckDataSourceForValidData_FileNotFound, XmlMetaDataFileName));

            PathContainsValidData = true;
        }

        /// <summary>
        /// Checks the data source.
        /// </summary>
        private void CheckDataSource()
        {
            // Existence must be checked first, because File.GetAttributes throws for a path that
            // does not exist.
            CheckPathExistence();
            if (!PathIsExisting)
                return;
            CheckDataSourceType();
            // Content checks run only for folders; for a zip the constructor repeats this method
            // after unpacking.
            if (PathIsFolder)
            {
                CheckDataSourceForValidFiles();
                if (PathContainsValidFiles)
                    CheckDataSourceForValidData();
            }
        }

        /// <summary>
        /// Checks the type of the data source.
        /// </summary>
        /// <returns></returns>
        private void CheckDataSourceType()
        {
            // The Directory attribute bit decides the type; any other file counts as a zip only
            // when its extension passes IsZipFileExtension.
            if ((File.GetAttributes(PathToDataSource) & FileAttributes.Directory) != FileAttributes.Directory)
            {
                PathIsFolder = false;
                if ((Path.GetExtension(PathToDataSource)).IsZipFileExtension())
                    PathIsZipFile = true;
                else
                    PathIsZipFile = false;
            }

            else
            {
                PathIsZipFile = false;
                PathIsFolder = true;
            }
        }

        /// <summary>
        /// Checks the data source for valid files.
        /// </summary>
        /// <returns></returns>
        private void CheckDataSourceForValidFiles()
        {
            if (CheckDataSourceForFileTypes(".csv"))
                PathContainsValidFiles = true;
            else
                PathContainsValidFiles = false;
        }

        /// <summary>
        /// Gets the meta data from data source.
        /// </summary>
        /// <returns></returns>
        [CanBeNull]
        private CsvMetaData GetMetaDataFromDataSource()
        {
            // A missing metaData.xml is allowed and yields null instead of an error.
            if (!new FileInfo(Path.Combine(PathToDataSource, XmlMetaDataFileName)).Exists)
                return null;

            // The file is deserialized as UTF-8 from the same combined path checked above.
            return Jalbeno.Framework.Tools.ts_Serialization.LoadObjectFromFile<CsvMetaData>(Path.Combine(PathToDataSource, XmlMetaDataFileName), Encoding.UTF8);
        }

        /// <summary>
        /// Gets the CSV file names.
        /// </summary>
        /// <returns></returns>
        private List<string> GetCsvFileNames()
        {
            // Only file names are returned, which later become table names; for example orders.csv
            // gives a table named orders.csv with its extension kept.
            var list = new List<string>();
            foreach (var fileInfo in GetFileInfosFromPath())
                if (fileInfo.Extension == ".csv")
                    list.Add(fileInfo.Name);

            return list;
        }

        /// <summary>
        /// Creates the data tables with meta data.
        /// </summary>
        /// <param name="tableNames">The table names.</param>
        private void CreateDataTablesWithMetaData(string[] tableNames)
        {
            foreach (var tableName in tableNames)
                CreateDataTableWithMetaData(tableName);
        }

        /// <summary>
        /// Creates a data table with meta data.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        private DataTableWithMetaData CreateDataTableWithMetaData(string tableName)
        {
            // The table is named after the CSV file; the metadata entry is found by that name
            // ignoring case, and when none matches, TableMetaData and DisplayFormat are null.
            var dataTable = new DataTableWithMetaData(tableName);

            if (!Equals(m_metaData, null))
            {
                var csvfile = m_metaData.CsvFiles.FirstOrDefault(c => c.Name.ToLower() == tableName.ToLower());
                dataTable.TableMetaData = csvfile;
                dataTable.DisplayFormat = csvfile?.DisplayFormat;
            }
            return dataTable;
        }

        /// <summary>
        /// Creates a data column with meta data.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        private DataColumnWithMetaData CreateDataColumnWithMetaData(string columnName, DataTableWithMetaData table)
        {
            // The table entry is matched ignoring case but the column name must match exactly;
            // with no match, or with no DataType, the column falls back to string. For example, a
            // header Amount with metadata column amount is typed as string.
            var tempCol = new DataColumnWithMetaData(columnName);

            if (!Equals(m_metaData, null))
            {
                var csvColumn = m_metaData.CsvFiles.FirstOrDefault(c => c.Name.ToLower() == table.TableName.ToLower())?.Columns.FirstOrDefault(c => c.Name == tempCol.ColumnName);
                tempCol.ColumnMetaData = csvColumn;
                tempCol.DataType = csvColumn?.DataType == null ? typeof(string) : csvColumn.DataType.GetDotNetDataType();
                tempCol.DisplayFormat = csvColumn?.Format;
            }
            else
                tempCol.DataType = typeof(string);

            return tempCol;
        }

        /// <summary>
        /// Adds the columns to table.
        /// </summary>
        /// <param name="table">The table.</param>
        private void AddColumnsToTable(DataTableWithMetaData table)
        {
            // ReadHeaderRecord advances the reader past the header, so this must run before
            // AddDataToTable reads records from the same reader.
            var headerRecord = m_csvData.Where(csv => csv.CsvFileName == table.TableName).Select(csv => csv.ReadHeaderRecord()).FirstOrDefault();
            foreach (var columnName in headerRecord)
                table.Columns.Add(CreateDataColumnWithMetaData(columnName, table));
        }

        /// <summary>
        /// Adds the data to table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        private void AddDataToTable(DataTableWithMetaData table)
        {
            var csvFile = m_csvData.Where(csv => csv.CsvFileName == table.TableName).FirstOrDefault();
            // Reads every remaining record once; the reader is consumed, so a second call adds no
            // rows.
            while (csvFile.HasMoreRecords)
            {
                var rowValues = csvFile.ReadDataRecord();
                var row = table.NewRow();
                int colIndex = 0;
                foreach (var value in rowValues)
                {
                    var currentCol = row.Table.Columns[colIndex];
                    // Values are placed by position, so the n-th field is converted to the type of
                    // the n-th header column.
                    row[colIndex] = value.ConvertData(currentCol.DataType);
                    colIndex++;
                }
                table.Rows.Add(row);
            }
        }

        public bool DataSourceHasCsvFiles()
        {
            // Looks only at the top level of PathToDataSource, which must be a folder at call
            // time.
            var di = new DirectoryInfo(PathToDataSource);
            return di.GetFiles("*.csv").FirstOrDefault() != null;
        }

        private void GetDataFromDataSource()
        {
            // Metadata is loaded even when no readers are created below.
            m_metaData = GetMetaDataFromDataSource();
            var csvFileNames = GetCsvFileNames();
            var importSettings = Tools.LoadImportSettings();
            // Without import settings no reader is opened, so the later steps produce no tables.
            if (importSettings == null)
                return;
            // A zero separator means none was set; comma is used instead.
            if (importSettings.ValueSeparator == 0)
                importSettings.ValueSeparator = ',';
            foreach (string csvFileName in csvFileNames)
            {
                var file = new ExportViewerCsvReader(Path.Combine(PathToDataSource, csvFileName))
                {
                    ValueSeparator = importSettings.ValueSeparator
                };
                m_csvData.Add(file);
            }
        }

        /// <summary>
        /// Keeps only metadata entries whose file name matches a loaded CSV ignoring case, so
        /// relations never name a table that was not built. For example, metadata for a.csv and
        /// b.csv with only a.csv present keeps just a.csv.
        /// </summary>
        private void FilterDataFromDataSource()
        {
            if (Equals(m_metaData, null))
                return;

            m_metaData.CsvFiles =
                m_metaData.CsvFiles
                    .Where(c => c.Name.Equals(
                        m_csvData.Select(t => t.CsvFileName).FirstOrDefault(s => s.ToLower() == c.Name.ToLower()),
                        StringComparison.OrdinalIgnoreCase))
                    .ToArray();
        }

        private void CreateEmptyDataTables()
        {
            foreach (var csv in m_csvData)
            {
                // One table per reader, created in reader order, so tables appear in file-listing
                // order.
                m_dataTables.Add(CreateDataTableWithMetaData(csv.CsvFileName));
            }
        }

        private void AddColumnsToEmptyTables()
        {
            foreach (var dataTable in m_dataTables)
            {
                AddColumnsToTable(dataTable); // adding columns
            }
        }

        private void AddDataToTables()
        {
            foreach (var dataTable in m_dataTables)
            {
                AddDataToTable(dataTable); // adding data
            }
        }

        /// <summary>
        /// Adds the tables built by CreateDataTablesFromCsvDataSource; a DataTable can belong to
        /// only one DataSet, so adding them to a second set throws.
        /// </summary>
        public void AddDataTablesToDataset(DataSet dataSet)
        {
            foreach (var dataTable in m_dataTables)
                dataSet.Tables.Add(dataTable);
        }

        public void AddRelationsToTablesInDataSet(DataSet dataSet)
        {
            // The provider looks tables up by name in this DataSet, so AddDataTablesToDataset must
            // run first; with null metadata no relation is created.
            var r = new ExportViewerRelationProvider(dataSet);
            r.CreateRelationsFromXml(m_metaData);
        }

        /// <summary>
        /// The steps depend on this order: readers and metadata first, then filtering, then tables,
        /// headers and finally rows.
        /// </summary>
        public void CreateDataTablesFromCsvDataSource()
        {
            GetDataFromDataSource();
            FilterDataFromDataSource();
            CreateEmptyDataTables();
            AddColumnsToEmptyTables();
            AddDataToTables();
        }
    }
}

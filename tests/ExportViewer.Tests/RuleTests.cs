/*
 * Checks the rules of the CSV layer and of the settings, mostly without a window. Load runs the
 * import helper's three steps in order (create tables, add them to a DataSet, add relations), and
 * LoadCsv writes one file into a fresh folder and flattens its rows to text such as "1|2/3|4".
 * Other tests cover value conversion, the naming of temporary folders, unpacking archives, name
 * fallback when the metadata has no entry for a culture, and round trips of the settings file. A
 * few tests open the window through ShowForm to check the chosen language and the messages shown.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Jalbeno.ExportViewer.Csv;
using Xunit;
using static Jalbeno.ExportViewer.Tests.TestHelpers;

namespace Jalbeno.ExportViewer.Tests
{
    [Collection("UI")]
    public class RuleTests
    {
        private static DataSet Load(string path)
        {
            var source = new CsvDataImportHelper(path);
            var dataSet = new DataSet();
            // The relations are added last because a DataRelation needs both its tables to be in
            // the same DataSet already.
            source.CreateDataTablesFromCsvDataSource();
            source.AddDataTablesToDataset(dataSet);
            source.AddRelationsToTablesInDataSet(dataSet);
            return dataSet;
        }

        private static string LoadCsv(string content)
        {
            string dir = NewTempDir();
            File.WriteAllText(Path.Combine(dir, "t.csv"), content);
            try
            {
                // Tables are named by their file name. Fields are joined by "|" and rows by "/",
                // so rows 1,2 and 3,4 give "1|2/3|4".
                return string.Join("/", Load(dir).Tables["t.csv"].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LanguageIsEnglishWhereSystemLanguageIsNotOffered()
        {
            using (ExportViewerForm form = ShowForm("ja-JP"))
            {
                Assert.Equal("English", form.barSubItemLanguage.Caption);
                Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
            }
        }

        [Theory]
        [InlineData("a,b\r\n\"x,y\",z\r\n", "x,y|z")]
        [InlineData("a,b\n\"line\nbreak\",\"say \"\"hi\"\"\"\n", "line\nbreak|say \"hi\"")]
        [InlineData("a,b\r\n1,2\n3,4", "1|2/3|4")]
        public void CsvRecordsAreReadWithQuotesLineBreaksAndNoEmptyLastRecord(string content, string rows)
        {
            Assert.Equal(rows, LoadCsv(content));
        }

        [Fact]
        public void ImportSettingsSeparatorSplitsValues()
        {
            string file = Path.Combine(SettingsDir, "ImportSettings.xml");
            Directory.CreateDirectory(SettingsDir);
            // With this setting, the semicolon splits values, so "1,5" stays one value and the
            // quoted "x;y" keeps its semicolon.
            File.WriteAllText(file, "<ImportSettings><ValueSeparator>59</ValueSeparator></ImportSettings>");
            try
            {
                Assert.Equal("1,5|x;y", LoadCsv("a;b\n1,5;\"x;y\"\n"));
            }
            finally
            {
                // Removing the file brings back the default separator for the tests that follow.
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("", typeof(int), "DBNull")]
        [InlineData("", typeof(DateTime), "DBNull")]
        [InlineData("1", typeof(bool), "True")]
        [InlineData("0", typeof(bool), "False")]
        [InlineData("", typeof(bool), "False")]
        public void ConvertDataReadsDeclaredTypes(string data, Type type, string expected)
        {
            object value = data.ConvertData(type);
            Assert.Equal(expected, value is DBNull ? "DBNull" : value.ToString());
        }

        [Fact]
        public void ConvertDataRejectsOtherBooleans()
        {
            // Boolean text other than "1", "0" or empty is expected to throw InvalidCastException.
            Assert.Throws<InvalidCastException>(() => "yes".ConvertData(typeof(bool)));
        }

        [Theory]
        [InlineData("TempFilesExportViewer", "TempFilesExportViewer_1")]
        [InlineData("x_1", "x_2")]
        public void IncrementGivesNextFolderName(string name, string next)
        {
            Assert.Equal(next, name.Increment());
        }

        [Fact]
        public void RelationsAreNamedAndCaptionsFollowThemByDisplayFormat()
        {
            DataSet dataSet = Load(ExportDir);
            // Each expected name joins the parent table, the child table and the key column, for
            // example Customers + Orders + Customer.
            Assert.Equal(new[] { "CustomersOrdersCustomer", "OrdersBjbPositionsOrder" }, dataSet.Relations.Cast<DataRelation>().Select(r => r.RelationName));
            var orders = (DataTableWithMetaData)dataSet.Tables["orders.csv"];
            // A null format falls back to the table's DisplayFormat: the order number, then the
            // caption of the related customer.
            Assert.Equal("10 Müller, Anna (DE)", orders.GetCaption(orders.Rows[0], null));
            var positions = (DataTableWithMetaData)dataSet.Tables["bjbPositions.csv"];
            // "[Order]" follows the relation to the order's caption, and "[Quantity]" adds the
            // position's own value 5.
            Assert.Equal("10 Müller, Anna (DE) 5", positions.GetCaption(positions.Rows[0], "[Order] [Quantity]"));
        }

        [Fact]
        public void NamesFallBackWhereMetaDataHasNoneForTheCulture()
        {
            var customers = (DataTableWithMetaData)Load(ExportDir).Tables["customers.csv"];
            var fi = new CultureInfo("fi");
            // Without Finnish names in the metadata, the table falls back to its file name and the
            // column to its column name.
            Assert.Equal("customers.csv", customers.GetLocalizedName(fi));
            Assert.Equal("Name", ((DataColumnWithMetaData)customers.Columns["Name"]).GetLocalizedName(fi));
            using (ExportViewerForm form = ShowForm())
            {
                // "FR" has no English name among the available values, so its raw code is shown
                // next to the names of the other countries.
                Assert.Equal(new[] { "Germany", "Finland", "FR" }, Column(Find<DataGridView>(Open(form)), 2));
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("exportSettings.txt")]
        [InlineData("exportSettings.zip")]
        public void FolderWithoutCsvAndFileThatIsNoZipHaveNoValidData(string name)
        {
            string dir = NewTempDir();
            File.Copy(Path.Combine(ExportDir, "exportSettings.txt"), Path.Combine(dir, "exportSettings.txt"));
            File.Copy(Path.Combine(ExportDir, "exportSettings.txt"), Path.Combine(dir, "exportSettings.zip"));
            try
            {
                Assert.False(new CsvDataImportHelper(Path.Combine(dir, name)).PathContainsValidData);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ZipIsUnpackedToANewTempFolderEachTime()
        {
            string zip = Path.Combine(DataDir, "export.zip");
            // Two helpers on the same archive each unpack it. The first folder is named
            // TempFilesExportViewer and a later one gets a numeric suffix, so their paths must
            // differ.
            CsvDataImportHelper[] sources = { new CsvDataImportHelper(zip), new CsvDataImportHelper(zip) };
            try
            {
                Assert.All(sources, s => Assert.True(s.PathContainsValidData && s.PathIsTempFolder));
                Assert.All(sources, s => Assert.True(File.Exists(Path.Combine(s.PathToDataSource, "orders.csv"))));
                Assert.All(sources, s => Assert.Matches("^TempFilesExportViewer(_[0-9]+)?$", Path.GetFileName(s.PathToDataSource)));
                // GetDirectoryName drops the trailing separator that GetTempPath keeps, so one is
                // added before comparing.
                Assert.All(sources, s => Assert.Equal(Path.GetTempPath(), Path.GetDirectoryName(s.PathToDataSource) + Path.DirectorySeparatorChar));
                Assert.NotEqual(sources[0].PathToDataSource, sources[1].PathToDataSource);
            }
            finally
            {
                foreach (CsvDataImportHelper source in sources)
                {
                    GC.SuppressFinalize(source);
                    Directory.Delete(source.PathToDataSource, true);
                }
            }
        }

        [Fact]
        public void UserSettingsAreWrittenAndReadBack()
        {
            // Every property is set to a value other than its default, so a load that ignored the
            // file would fail the comparison.
            Tools.SaveUserSettings(new ExportViewerUserSettings
            {
                ShowCsvFindPanel = false, ShowCsvGroupPanel = false, LastCsvDirectory = "/a", LastCsvZipFile = "/b.zip", UICulture = "fr"
            });
            ExportViewerUserSettings read = Tools.LoadUserSettings();
            Assert.Equal(new object[] { false, false, "/a", "/b.zip", "fr" },
                new object[] { read.ShowCsvFindPanel, read.ShowCsvGroupPanel, read.LastCsvDirectory, read.LastCsvZipFile, read.UICulture });
        }

        [Fact]
        public void SettingsHaveDefaultsWithoutFile()
        {
            string file = Path.Combine(SettingsDir, "UserSettings.xml");
            // Without the file, loading is expected to give both panels on and all three paths and
            // culture null.
            if (File.Exists(file))
                File.Delete(file);
            ExportViewerUserSettings read = Tools.LoadUserSettings();
            Assert.True(read.ShowCsvFindPanel && read.ShowCsvGroupPanel);
            // The ?? chain is null only when all three values are null.
            Assert.Null(read.LastCsvDirectory ?? read.LastCsvZipFile ?? read.UICulture);
        }

        [Fact]
        public void ExportSettingsLinkWithoutSettingsFileShowsMessage()
        {
            string dir = NewTempDir();
            // Every file except the .txt files is copied, so the folder has its tables but no
            // exportSettings.txt.
            foreach (string file in Directory.GetFiles(ExportDir).Where(f => !f.EndsWith(".txt")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            try
            {
                using (ExportViewerForm form = ShowForm())
                {
                    NavBarItemLink link = Find<NavBarControl>(Open(form, dir)).Groups[2].VisibleItemLinks[0];
                    using (var closer = new ModalCloser(form))
                    {
                        link.PerformClick();
                        // The message box is recorded as "title|text", and no settings file means
                        // one message and no opener call.
                        Assert.Equal("jalbeno - Export Viewer|No settings file found.", closer.Shown.Single());
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}

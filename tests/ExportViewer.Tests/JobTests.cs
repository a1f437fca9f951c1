/*
 * Drives the main window through its ribbon, nav bar, grids and menus the way a user would, and
 * asserts what each action shows, what it saves to the user settings and what it passes to the
 * system opener. Most tests build the window with ShowForm and load the sample export folder with
 * Open. Dialogs that a blocking PerformClick opens are answered by a ModalCloser, and Raise
 * reaches protected handlers so that clicks and keys can be simulated without a real mouse. The
 * last two tests start the whole program through RunProgram instead of building a form. Membership
 * in the "UI" collection provides the settings folder and the recording opener that UiFixture sets
 * up, and it makes the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Jalbeno.ExportViewer.Csv;
using Xunit;
using static Jalbeno.ExportViewer.Tests.TestHelpers;

namespace Jalbeno.ExportViewer.Tests
{
    [Collection("UI")]
    public class JobTests
    {
        [Fact]
        public void StartShowsSplashThenMaximizedWindowWithCsvPageMenuAndLanguage()
        {
            // The settings file is written with the find panel off before the form loads it, so
            // the unchecked find-panel item below must come from that file. The group panel keeps
            // its default, which is expected to be checked.
            Tools.SaveUserSettings(new ExportViewerUserSettings { ShowCsvFindPanel = false });
            // The Finnish UI culture is set before the form is constructed, and the language menu
            // is then expected to read "Suomi".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fi-FI");
            using (var form = new ExportViewerForm { UserSettings = Tools.LoadUserSettings() })
            {
                // The splash screen is expected to be open as soon as the form is constructed,
                // before Show, and to be gone after the first DoEvents.
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is ExportViewerSplashScreen);
                form.Show();
                // Mono keeps the state asked for here; WindowState reads Normal from an X server without window manager
                Assert.Equal(FormWindowState.Maximized, typeof(Form).GetField("window_state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                // Pumping messages lets the window finish showing, and that is when the splash
                // screen is expected to close.
                Application.DoEvents();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ExportViewerSplashScreen);
                Assert.Equal("CSV", form.ribbonPageCsvData.Text);
                Assert.Equal(new[] { "Open folder", "Open archive", "Options" }, form.ribbonPageCsvData.Groups.Select(g => g.Text));
                // The items of all the groups are compared as one flattened list in ribbon order:
                // the two open buttons, then the group-panel and find-panel check items.
                Assert.Equal(new BarItem[] { form.btnCsvOpenFolder, form.btnCsvOpenArchive, form.barCheckItemCsvGroupPanel, form.barCheckItemCsvFindPanel },
                    form.ribbonPageCsvData.Groups.SelectMany(g => g.ItemLinks).Select(l => l.Item));
                Assert.True(form.barCheckItemCsvGroupPanel.Checked);
                Assert.False(form.barCheckItemCsvFindPanel.Checked);
                Assert.Equal(new[] { "Info", "Exit" }, form.Ribbon.ApplicationButtonDropDownControl.ItemLinks.Select(l => l.Item.Caption));
                Assert.Equal("Suomi", form.barSubItemLanguage.Caption);
            }
        }

        [Fact]
        public void OpenFolderListsTablesAndShowsFirstTableTypedAndLocalized()
        {
            // Only the last archive is stored, and it lies in ExportDir. Accepting the folder
            // dialog unchanged is expected to open ExportDir and to save it as the last directory,
            // so the dialog must start from the archive's folder.
            using (ExportViewerForm form = ShowForm(settings: new ExportViewerUserSettings { LastCsvZipFile = Path.Combine(ExportDir, "last.zip") }))
            {
                // PerformClick blocks while the folder dialog is open; the closer presses its OK
                // or Open button on its next tick.
                using (new ModalCloser(form))
                    form.btnCsvOpenFolder.PerformClick();
                CsvUserControl csv = All<CsvUserControl>(form).Single();
                List<NavBarGroup> groups = Find<NavBarControl>(csv).Groups.ToList();
                // The tables are expected in three nav bar groups, with bjbPositions.csv listed
                // apart under "BJB tables" and the settings link under "Miscellaneous".
                Assert.Equal(new[] { "Tables", "BJB tables", "Miscellaneous" }, groups.Select(g => g.Caption));
                Assert.Equal(new[] { "Customers", "Orders" }, Links(groups[0]));
                Assert.Equal(new[] { "Positions" }, Links(groups[1]));
                Assert.Equal(new[] { "Export settings" }, Links(groups[2]));
                DataGridView table = Find<DataGridView>(csv);
                // The first table opens without a click. Its caption is the localized name
                // followed by the file name in brackets.
                Assert.Equal("Customers (customers.csv)", ViewCaption(table));
                // The values are typed and localized: the date is shown as dd.MM.yyyy, the flag as
                // True, and the country column shows a localized name where the raw value is a
                // code (the hover test finds "DE" behind "Germany").
                Assert.Equal(new[] { "1", "Müller, Anna", "Germany", "01.04.2019", "True" }, Row(table, 0));
                Assert.Equal(ExportDir, Tools.LoadUserSettings().LastCsvDirectory);
                // For the folder holding only bjbNotes.csv, the caption is expected to be just the
                // file name, without the "Name (file)" form.
                Assert.Equal("bjbNotes.csv", ViewCaption(Find<DataGridView>(Open(form, Path.Combine(DataDir, "bjbOnly")))));
            }
        }

        [Fact]
        public void OpenArchiveUnpacksToNewTempFolderAndShowsIt()
        {
            string zip = Path.Combine(DataDir, "export.zip");
            using (ExportViewerForm form = ShowForm(settings: new ExportViewerUserSettings { LastCsvDirectory = DataDir }))
            {
                // Before OK is pressed, the action types the archive name into the file dialog's
                // editable name box, which is the only ComboBox in DropDown style. The dialog
                // starts in DataDir, taken from LastCsvDirectory.
                using (new ModalCloser(form, f => All<ComboBox>(f).Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = "export.zip"))
                    form.btnCsvOpenArchive.PerformClick();
                // The data source is read from the control's private field to reach the folder the
                // archive was unpacked into.
                var source = (CsvDataImportHelper)Private(All<CsvUserControl>(form).Single(), "m_csvDataSource");
                try
                {
                    Assert.True(source.PathIsTempFolder);
                    Assert.StartsWith(Path.Combine(Path.GetTempPath(), "TempFilesExportViewer"), source.PathToDataSource);
                    Assert.True(File.Exists(Path.Combine(source.PathToDataSource, "customers.csv")));
                    Assert.Equal("Customers (customers.csv)", ViewCaption(Find<DataGridView>(form)));
                    Assert.Equal(zip, Tools.LoadUserSettings().LastCsvZipFile);
                }
                finally
                {
                    // This keeps the helper's finalizer from running later, because the unpacked
                    // folder is removed right here.
                    GC.SuppressFinalize(source);
                    Directory.Delete(source.PathToDataSource, true);
                }
            }
        }

        [Fact]
        public void FolderWithoutCsvShowsNoValidDataAndKeepsOpenGrid()
        {
            string empty = NewTempDir();
            try
            {
                using (ExportViewerForm form = ShowForm())
                {
                    CsvUserControl csv = Open(form);
                    // ModalCloser records entries as "title|text|labels". An empty title and no
                    // labels give "|No valid data found."
                    Assert.Equal("|No valid data found.", OpenFolder(form, empty).Last());
                    // A folder that does not exist is expected to give the same message as an
                    // existing folder without CSV files.
                    Assert.Equal("|No valid data found.", OpenFolder(form, empty + "gone").Last());
                    // After a failed open, the control already open is kept, neither replaced nor
                    // disposed.
                    Assert.Same(csv, All<CsvUserControl>(form).Single());
                    Assert.False(csv.IsDisposed);
                }
            }
            finally
            {
                // A non-recursive delete is enough because nothing is written into the empty
                // folder.
                Directory.Delete(empty);
            }
        }

        [Fact]
        public void NavBarLinkShowsItsTableAndTurnsRed()
        {
            using (ExportViewerForm form = ShowForm())
            {
                CsvUserControl csv = Open(form);
                // The links of the first group are in the order Customers, Orders, so index 1
                // opens the orders table.
                Find<NavBarControl>(csv).Groups[0].VisibleItemLinks[1].PerformClick();
                DataGridView table = Find<DataGridView>(csv);
                Assert.Equal("Orders (orders.csv)", ViewCaption(table));
                // The customer column shows the related customer's caption with the raw country
                // code in brackets. The date shows time to the minute, and the duration shows as
                // 01:30.
                Assert.Equal(new[] { "10", "Müller, Anna (DE)", "Open", "15.03.2024 09:30", "01:30" }, Row(table, 0));
                List<NavBarItem> items = Find<NavBarControl>(csv).Groups.SelectMany(g => g.VisibleItemLinks).Select(l => l.Item).ToList();
                // The link of the table shown is expected to turn red while the others stay black;
                // each item's Tag holds its file name.
                Assert.Equal(Color.Red, items.Single(i => "orders.csv".Equals(i.Tag)).Appearance.ForeColor);
                Assert.Equal(Color.Black, items.Single(i => "customers.csv".Equals(i.Tag)).Appearance.ForeColor);
            }
        }

        [Fact]
        public void ExpandingRowShowsChildRowsPerRelationAndNoExpanderWithoutChildren()
        {
            using (ExportViewerForm form = ShowForm())
            {
                CsvUserControl csv = Open(form);
                // Clicking the first customer is expected to open one tab for each child relation
                // of its table, here only "Orders".
                Click(Find<DataGridView>(csv), 0, 0);
                TabControl tabs = Find<TabControl>(csv);
                Assert.Equal(new[] { "Orders" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                DataGridView detail = Detail(csv);
                // Both orders shown belong to the clicked customer, so the detail grid is filtered
                // to that parent row.
                Assert.Equal(new[] { "Müller, Anna (DE)", "Müller, Anna (DE)" }, Column(detail, 1));
                Assert.Equal(new[] { "Open", "Shipped" }, Column(detail, 2));
                // Refreshing and pumping messages let the detail grid paint before its rows are
                // clicked.
                detail.Refresh();
                Application.DoEvents();
                TabControl inner = Find<TabControl>(tabs.TabPages[0]);
                // The second order ("Shipped") has no positions, so no inner tabs are expected.
                // The first order (order 10, which has a position) shows "Positions".
                Click(detail, 0, 1);
                Assert.False(inner.Visible);
                Click(detail, 0, 0);
                Assert.True(inner.Visible);
                Assert.Equal("Positions", inner.TabPages[0].Text);
            }
        }

        [Fact]
        public void LanguageSwitchRedrawsCaptionsAndIsSaved()
        {
            using (ExportViewerForm form = ShowForm())
            {
                CsvUserControl csv = Open(form);
                DataGridView table = Find<DataGridView>(csv);
                // Typing "fin" into the find box first checks that the filter survives the
                // language switch: only "Finnland" is left afterwards.
                Find<TextBox>(table.Parent).Text = "fin";
                form.btnDe.PerformClick();
                Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
                // After translation the links are expected in alphabetical order, "Aufträge"
                // before "Kunden", while in English they read Customers, Orders.
                Assert.Equal(new[] { "Aufträge", "Kunden" }, Links(Find<NavBarControl>(csv).Groups[0]));
                Assert.Equal("Kunden (customers.csv)", ViewCaption(table));
                Assert.Equal(new[] { "Id", "Firmenname", "Land" }, table.Columns.Cast<DataGridViewColumn>().Take(3).Select(c => c.HeaderText));
                Assert.Equal(new[] { "Finnland" }, Column(table, 2));
                // The country column must be widened to fit the translated text, which is longer.
                Assert.True(table.Columns[2].Width > TextRenderer.MeasureText("Finnland", table.Font).Width);
                Click(table, 0, 0);
                // Tabs created after the switch are expected to carry German names as well.
                Assert.Equal("Aufträge", Find<TabControl>(csv).TabPages[0].Text);
                Assert.Equal("de", Tools.LoadUserSettings().UICulture);
            }
        }

        [Fact]
        public void PanelOptionsShowOrHidePanelsInEveryViewAndAreSaved()
        {
            using (ExportViewerForm form = ShowForm())
            {
                CsvUserControl csv = Open(form);
                DataGridView table = Find<DataGridView>(csv);
                Click(table, 0, 0);
                // The find panel is the only Panel beside the grid that contains a TextBox.
                Panel findPanel = table.Parent.Controls.OfType<Panel>().Single(p => p.Controls.OfType<TextBox>().Any());
                Assert.True(GroupPanel(Detail(csv)).Visible && findPanel.Visible);
                // Unchecking the items is expected to hide the panels in the master and the detail
                // grid at once, and to save the settings at once.
                form.barCheckItemCsvGroupPanel.Checked = false;
                form.barCheckItemCsvFindPanel.Checked = false;
                Assert.False(GroupPanel(table).Visible || GroupPanel(Detail(csv)).Visible || findPanel.Visible);
                ExportViewerUserSettings saved = Tools.LoadUserSettings();
                Assert.False(saved.ShowCsvGroupPanel || saved.ShowCsvFindPanel);
                // Only the group panel is turned back on; it must reappear in both grids.
                form.barCheckItemCsvGroupPanel.Checked = true;
                Assert.True(GroupPanel(table).Visible && GroupPanel(Detail(csv)).Visible);
            }
        }

        [Fact]
        public void CopyFromRowMenuAndCtrlCAndNoClearSortingInColumnMenu()
        {
            using (ExportViewerForm form = ShowForm())
            {
                CsvUserControl csv = Open(form);
                DataGridView table = Find<DataGridView>(csv);
                DXPopupMenu menu = null;
                ((GridView)Find<GridControl>(csv).MainView).PopupMenuShowing += (s, e) => menu = e.Menu;
                Click(table, 1, 0, MouseButtons.Right);
                // Copy from the row menu copies the cell that was right-clicked, column 1 of the
                // first row.
                Raise(menu.Items.Single(i => i.Caption == "Copy"), "OnClick");
                Assert.Equal("Müller, Anna", Clipboard.GetText());
                table.CurrentCell = table[2, 1];
                Raise(table, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                // Ctrl+C copies the shown, localized value of the current cell, "Finland", and not
                // its raw code.
                Assert.Equal("Finland", Clipboard.GetText());
                Rectangle header = table.GetCellDisplayRectangle(1, -1, false);
                // Row -1 of GetCellDisplayRectangle is the header row, so this right-clicks the
                // header of column 1 and builds the column menu.
                Raise(table, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
                Assert.False(menu.Items.Single(i => GridStringId.MenuColumnClearSorting.Equals(i.Tag)).Visible);
                DataGridView notes = Find<DataGridView>(Open(form, Path.Combine(DataDir, "bjbOnly")));
                notes.CurrentCell = notes[1, 0];
                Raise(notes, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                // In the table of the bjbOnly folder, Ctrl+C on column 1 of the first row is
                // expected to leave the clipboard empty.
                Assert.Equal("", Clipboard.GetText());
            }
        }

        [Fact]
        public void HoveringCellShowsItsRawValue()
        {
            using (ExportViewerForm form = ShowForm())
            {
                CsvUserControl csv = Open(form);
                DataGridView table = Find<DataGridView>(csv);
                string tip = null;
                Find<GridControl>(csv).ToolTipController.GetActiveObjectInfo += (s, e) => tip = e.Info?.Text;
                Rectangle cell = table.GetCellDisplayRectangle(2, 0, false);
                Raise(table, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, cell.X + 5, cell.Y + 5, 0));
                // The tooltip shows the raw value behind the cell, "DE", while the cell shows
                // "Germany".
                Assert.Equal("DE", tip);
            }
        }

        [Fact]
        public void ExportSettingsLinkOpensSettingsFileWithDefaultProgram()
        {
            using (ExportViewerForm form = ShowForm())
            {
                NavBarItemLink link = Find<NavBarControl>(Open(form)).Groups[2].VisibleItemLinks[0];
                Assert.Equal("ExportSettings", link.Item.Name);
                link.PerformClick();
                // The third group's link is expected to pass exportSettings.txt of the open folder
                // to xdg-open, which the recording script on PATH writes out for Opened.
                Assert.Equal(Path.Combine(ExportDir, "exportSettings.txt"), Opened());
            }
        }

        [Fact]
        public void InfoShowsAboutWithVersionItsLinkOpensAndCloseClosesIt()
        {
            var shown = new List<string>();
            RunProgram(form =>
            {
                // While the About box is open, the action clicks its label that starts with
                // "Contact", which is expected to open the web address recorded below.
                using (var closer = new ModalCloser(form, f => Raise(All<LabelControl>(f).Single(l => l.Text.StartsWith("Contact")), "OnClick", EventArgs.Empty)))
                {
                    ((BarItem)Private(form, "btnInfo")).PerformClick();
                    // The list is copied out before the closer is disposed, for the checks after
                    // the program has ended.
                    shown = closer.Shown;
                }
            });
            string about = shown.Single();
            // The About entry reads "title|text|labels"; its labels must carry the entry
            // assembly's version with the placeholder filled in.
            Assert.StartsWith("About Export Viewer|", about);
            Assert.Contains("Version " + Assembly.GetEntryAssembly().GetName().Version, about);
            Assert.DoesNotContain("{0}", about);
            Assert.Equal("https://www.jalbeno.com", Opened());
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            int exitCode = RunProgram(form =>
            {
                ((BarItem)Private(form, "btnExitApplication")).PerformClick();
                // The exit button is expected to dispose the main window itself; RunProgram then
                // skips its own Close.
                Assert.True(form.IsDisposed);
            });
            // Main is expected to return exit code 0 and to leave no form open.
            Assert.Equal(0, exitCode);
            Assert.Empty(Application.OpenForms);
        }
    }
}

/*
 * Shared setup and tools for the UI tests. The "UI" collection gives every test class one
 * UiFixture, which points the settings folder into a temporary home and puts a recording xdg-open
 * first on PATH; the assembly runs one test thread at a time, because the tests share the thread
 * culture, Application.OpenForms and the clipboard. ModalCloser polls with a WinForms timer, so it
 * answers dialogs from inside the message loop that a blocking PerformClick runs. TestHelpers
 * finds controls recursively, reaches non-public members by reflection, turns grid cells into
 * strings, and can run the real program's Main with an action on its window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Jalbeno.ExportViewer.Csv;
using Xunit;

[assembly: CollectionBehavior(MaxParallelThreads = 1)]

namespace Jalbeno.ExportViewer.Tests
{
    /// <summary>
    /// All classes in the "UI" collection share one UiFixture instance, created before their first
    /// test and disposed after their last.
    /// </summary>
    [CollectionDefinition("UI")]
    public class UiCollection : ICollectionFixture<UiFixture>
    {
    }

    /// <summary>Gives the tests their own settings folder and a fake xdg-open that records what it was asked to open.</summary>
    public sealed class UiFixture : IDisposable
    {
        /// <summary>
        /// The field is static, so Opened and the fixture use the same folder; it is created when
        /// the type is first used.
        /// </summary>
        public static readonly string Home = TestHelpers.NewTempDir();

        public UiFixture()
        {
            // Mono takes the ApplicationData folder from XDG_CONFIG_HOME, so SettingsDir and the
            // program's settings files are kept inside Home.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            // The script writes its first argument without a newline to a .tmp file and then
            // renames it to .out, so Opened never reads a half-written file.
            File.WriteAllText(Path.Combine(Home, "xdg-open"), "#!/bin/sh\nprintf %s \"$1\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.out\"\n");
            // The script needs the execute bit; the wait makes sure it is set before any test
            // runs.
            Process.Start("chmod", "+x " + Path.Combine(Home, "xdg-open")).WaitForExit();
            // Home comes first on PATH, so this xdg-open is found before any system one.
            Environment.SetEnvironmentVariable("PATH", Home + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public void Dispose()
        {
            Directory.Delete(Home, true);
        }
    }

    /// <summary>Closes each modal form that shows while it runs (its OK/Open button, else its first button) and records what it showed.</summary>
    public sealed class ModalCloser : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread, which keeps ticking inside a modal dialog's own
        /// message loop, every 100 ms.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Finding a form that is already in this set means that pressing its button did not close
        /// it.
        /// </summary>
        private readonly HashSet<Form> m_handled = new HashSet<Form>();

        /// <param name="act">what the user does in the modal form before closing it</param>
        public ModalCloser(Form owner, Action<Form> act = null)
        {
            m_timer.Tick += (s, e) =>
            {
                // The last visible modal form other than the owner is taken, which is the newest
                // dialog.
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != owner && f.Modal && f.Visible);
                if (modal == null)
                    return;
                try
                {
                    if (!m_handled.Add(modal))
                        throw new InvalidOperationException("not closed: " + modal.Text);
                    // The field is read only where the form's type declares it; elsewhere ?. gives
                    // null, which Join writes as an empty part.
                    object text = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(modal);
                    Shown.Add(string.Join("|", new[] { modal.Text, text }.Concat(TestHelpers.All<Label>(modal).Select(l => l.Text))));
                    act?.Invoke(modal);
                    List<Button> buttons = TestHelpers.All<Button>(modal).Where(b => b.Visible).ToList();
                    (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "OK" || b.Text.Replace("&", "") == "Open") ?? buttons.First()).PerformClick();
                }
                catch (Exception ex)
                {
                    // The error is recorded in Shown for the test to see, and DialogResult Cancel
                    // closes the dialog, so the blocked PerformClick returns.
                    Shown.Add(ex.Message);
                    modal.DialogResult = DialogResult.Cancel;
                }
            };
            m_timer.Start();
        }

        public List<string> Shown { get; } = new List<string>();

        public void Dispose()
        {
            // After Dispose the timer stops, so dialogs opened later are not answered; Shown stays
            // readable.
            m_timer.Dispose();
        }
    }

    public static class TestHelpers
    {
        /// <summary>
        /// CodeBase is a file URI, and LocalPath turns it into a path; Data is expected next to the
        /// test assembly.
        /// </summary>
        public static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(TestHelpers).Assembly.CodeBase).LocalPath);
        public static readonly string DataDir = Path.Combine(BinDir, "Data");
        public static readonly string ExportDir = Path.Combine(DataDir, "export");

        /// <summary>What the fake xdg-open was last asked to open.</summary>
        public static string Opened()
        {
            string file = Path.Combine(UiFixture.Home, "xdg-open.out");
            // The opener runs as its own process, so this waits up to 100 × 50 ms = 5 s for the
            // file. ReadAllText throws if it still has not appeared.
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(50);
            string opened = File.ReadAllText(file);
            // Deleting the file makes the next call wait for a new result instead of reading this
            // one.
            File.Delete(file);
            return opened;
        }

        public static string NewTempDir()
        {
            // The GUID in "N" form is 32 hex digits without dashes, so folder names never clash
            // between tests.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EvTest" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public static string SettingsDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Jalbeno", "ExportViewer");

        public static ExportViewerForm ShowForm(string uiCulture = "en-US", ExportViewerUserSettings settings = null)
        {
            // CurrentCulture is fixed to en-US to keep formatting the same; only the UI culture
            // chooses the language, en-US unless one is given.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(uiCulture);
            var form = new ExportViewerForm { UserSettings = settings ?? new ExportViewerUserSettings() };
            form.Show();
            // Pumping messages lets the window finish showing before the test touches it.
            Application.DoEvents();
            return form;
        }

        /// <summary>Opens a folder through the form's Open folder button, its dialog preset to the folder.</summary>
        public static List<string> OpenFolder(ExportViewerForm form, string folder)
        {
            // The form's live settings are changed, so its folder dialog starts in this folder and
            // pressing Open accepts it.
            form.UserSettings.LastCsvDirectory = folder;
            using (var closer = new ModalCloser(form))
            {
                form.btnCsvOpenFolder.PerformClick();
                // The list is returned after Dispose and holds entries such as "|No valid data
                // found."
                return closer.Shown;
            }
        }

        /// <summary>Starts the program as a user does (its Main) and runs the action once its window shows; then closes it.</summary>
        public static int RunProgram(Action<ExportViewerForm> whenShown)
        {
            // An exception thrown in the tick handler is caught and kept here, then rethrown after
            // Main returns, wrapped in a TargetInvocationException with the original as its inner
            // exception.
            Exception failure = null;
            // The timer is started before Main runs, so it ticks inside Main's message loop; it
            // stops at the first visible main window, so the action runs only once.
            var timer = new System.Windows.Forms.Timer { Interval = 1 };
            timer.Tick += (s, e) =>
            {
                ExportViewerForm form = Application.OpenForms.OfType<ExportViewerForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                try
                {
                    whenShown(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                // The form is closed unless the action already did so, which ends Main's message
                // loop and lets ExecuteAssembly return.
                if (!form.IsDisposed)
                    form.Close();
            };
            timer.Start();
            // ExecuteAssembly runs the program's Main on this thread and in this AppDomain, and
            // returns its exit code.
            int exitCode = AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(BinDir, "ExportViewer.exe"));
            timer.Dispose();
            if (failure != null)
                throw new TargetInvocationException(failure);
            return exitCode;
        }

        public static CsvUserControl Open(ExportViewerForm form, string folder = null)
        {
            // Without a folder argument, the sample export folder is opened.
            OpenFolder(form, folder ?? ExportDir);
            return All<CsvUserControl>(form).Single();
        }

        /// <summary>
        /// Depth first, each control is yielded before its children, so First finds the outermost
        /// match.
        /// </summary>
        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t)
                    yield return t;
                foreach (T inner in All<T>(c))
                    yield return inner;
            }
        }

        /// <summary>
        /// First throws when no control of the type exists.
        /// </summary>
        public static T Find<T>(Control root) where T : Control => All<T>(root).First();

        public static object Private(object target, string field)
        {
            // GetField with NonPublic finds no private field declared in a base class, so the
            // field must be declared on the runtime type itself.
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Raise(object target, string method, params object[] args)
        {
            // The method is looked up by the exact runtime types of the arguments, so a null
            // argument throws. Protected methods inherited from base classes are found, for
            // example OnClick(EventArgs).
            Type[] types = args.Select(a => a.GetType()).ToArray();
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null).Invoke(target, args);
        }

        public static void Click(DataGridView table, int column, int row, MouseButtons button = MouseButtons.Left)
        {
            // Calling the grid's handler directly simulates the click without a real mouse; the
            // point 5,5 lies inside the cell.
            Raise(table, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(column, row, 5, 5, new MouseEventArgs(button, 1, 5, 5, 0)));
        }

        /// <summary>
        /// Convert.ToString gives an empty string for null and for DBNull.
        /// </summary>
        public static string Cell(DataGridView table, int column, int row) => Convert.ToString(table[column, row].Value);

        public static string[] Row(DataGridView table, int row) => Enumerable.Range(0, table.ColumnCount).Select(c => Cell(table, c, row)).ToArray();

        public static string[] Column(DataGridView table, int column) => Enumerable.Range(0, table.RowCount).Select(r => Cell(table, column, r)).ToArray();

        public static string[] Links(NavBarGroup group) => group.VisibleItemLinks.Select(l => l.Item.Caption).ToArray();

        /// <summary>
        /// The detail grid is the first grid in the first tab page of the first TabControl under
        /// the control.
        /// </summary>
        public static DataGridView Detail(CsvUserControl csv) => Find<DataGridView>(Find<TabControl>(csv).TabPages[0]);

        /// <summary>
        /// The group panel is recognized as the label beside the grid whose text starts with
        /// "Drag"; Single throws if there is none or more than one.
        /// </summary>
        public static Label GroupPanel(DataGridView table) => table.Parent.Controls.OfType<Label>().Single(l => l.Text.StartsWith("Drag"));

        /// <summary>
        /// The caption is taken as the last label beside the grid.
        /// </summary>
        public static string ViewCaption(DataGridView table) => table.Parent.Controls.OfType<Label>().Last().Text;
    }
}

// Stand-in for DevExpress (not available here): the grid, shown as read-only DataGridView tables with master-detail.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }
    }

    public class GridControl : Panel, ISupportInitialize
    {
        private readonly ToolTip m_toolTip = new ToolTip();
        private string m_toolTipText;
        private BaseView m_mainView;
        private object m_dataSource;

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView FocusedView { get; internal set; }
        public ToolTipController ToolTipController { get; set; }

        public event ViewOperationEventHandler ViewRegistered;

        public BaseView MainView
        {
            get { return m_mainView; }
            // The setter casts the value to GridView, so any other BaseView throws
            // InvalidCastException here, unlike DevExpress, whose MainView also accepts other view
            // kinds such as card or layout views.
            set
            {
                m_mainView = FocusedView = value;
                Controls.Clear();
                Controls.Add(((GridView)value).Panel);
            }
        }

        /// <summary>A DataTable or DataView; the main view shows its DataView.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                // MainView must be set before this: with none set, the assignment below throws,
                // whereas a DevExpress GridControl creates a default main view. A DataTable is
                // passed on as its DefaultView.
                m_dataSource = value;
                ((GridView)MainView).DataSource = value is DataTable table ? table.DefaultView : value;
            }
        }

        /// <summary>
        /// Empty here, as is EndInit; in DevExpress the pair suspends and then completes the
        /// control's initialization.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RegisterView(GridView view)
        {
            ViewCollection.Add(view);
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));
        }

        internal void RaiseKeyDown(KeyEventArgs e) => OnKeyDown(e);

        internal void ShowToolTip(Control control, Point location, string text)
        {
            if (text == m_toolTipText)
                return;
            m_toolTipText = text;
            if (text == null)
                m_toolTip.Hide(control);
            else
                m_toolTip.Show(text, control, location.X + 12, location.Y + 20, 5000);
        }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private string m_caption;
        private RepositoryItem m_columnEdit;

        public GridColumn()
        {
            DisplayFormat = new FormatInfo(Invalidate);
        }

        public string FieldName { get; set; }
        public string ToolTip { get; set; }
        public Type ColumnType { get; set; }
        public FormatInfo DisplayFormat { get; }
        public GridView View { get; internal set; }
        public int AbsoluteIndex { get; set; }
        public int VisibleIndex { get; set; }

        internal DataGridViewColumn TableColumn { get; set; }

        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                if (TableColumn != null)
                    TableColumn.HeaderText = value;
            }
        }

        public RepositoryItem ColumnEdit
        {
            get { return m_columnEdit; }
            set { m_columnEdit = value; Invalidate(); }
        }

        internal string GetDisplayText(object value)
        {
            if (ColumnEdit != null)
                return ColumnEdit.GetDisplayText(value);
            if (!string.IsNullOrEmpty(DisplayFormat.FormatString) && value is IFormattable formattable)
                return formattable.ToString(DisplayFormat.FormatString, null);
            return Convert.ToString(value);
        }

        /// <summary>The find text matches what the cells show, so a column shown in a table has its rows listed again.</summary>
        private void Invalidate()
        {
            if (TableColumn?.DataGridView != null)
                View.LoadRows();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component
    {
        public bool IsDetailView { get; internal set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, object cell)
        {
            Column = column;
            RowHandle = rowHandle;
            Cell = cell;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public object Cell { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Column,
        RowCell
    }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public GridColumn Column { get; internal set; }
        public GridView View { get; internal set; }
        public int RowHandle { get; internal set; }
    }

    public class GridCellInfo
    {
        public Rectangle CellButtonRect { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        Column,
        Row
    }

    public enum DetailExpandButtonMode
    {
        Default,
        AlwaysEnabled,
        CheckDefaultDetail,
        CheckAllDetails
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu)
        {
            MenuType = menuType;
            Menu = menu;
        }

        public GridMenuType MenuType { get; }
        public DXPopupMenu Menu { get; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        public MasterRowGetRelationNameEventArgs(string relationName)
        {
            RelationName = relationName;
        }

        public string RelationName { get; set; }
    }

    /// <summary>Options that a view copies from the main view; a change shows at once.</summary>
    public class ViewOptions
    {
        internal Action Changed = () => { };

        internal void Assign(ViewOptions source)
        {
            foreach (PropertyInfo property in GetType().GetProperties())
                property.SetValue(this, property.GetValue(source));
        }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        /// <summary>
        /// Editable, AllowAddRows and AllowDeleteRows are stored and copied to detail views but
        /// never read, so the table stays read-only, unlike DevExpress, where Editable defaults to
        /// true and lets cells be edited.
        /// </summary>
        public bool Editable { get; set; }
    }

    /// <summary>
    /// No filter option is read by this stub, and it offers no column filter popup or filter
    /// editor, unlike DevExpress.
    /// </summary>
    public class GridOptionsFilter : ViewOptions
    {
        public FilterEditorViewMode DefaultFilterEditorView { get; set; }
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
    }

    public class GridOptionsFind : ViewOptions
    {
        private bool m_alwaysVisible;

        /// <summary>
        /// FindDelay is never read: rows are filtered again on every keystroke, whereas in
        /// DevExpress it is the pause in typing before the search runs.
        /// </summary>
        public int FindDelay { get; set; }

        public bool AlwaysVisible
        {
            get { return m_alwaysVisible; }
            set { m_alwaysVisible = value; Changed(); }
        }
    }

    public class GridOptionsView : ViewOptions
    {
        private bool m_showGroupPanel = true;
        private bool m_showViewCaption;

        /// <summary>
        /// ColumnAutoWidth is never read here; in DevExpress it makes the columns fill the view's
        /// width.
        /// </summary>
        public bool ColumnAutoWidth { get; set; }
        public int BestFitMaxRowCount { get; set; }

        public bool ShowGroupPanel
        {
            get { return m_showGroupPanel; }
            set { m_showGroupPanel = value; Changed(); }
        }

        public bool ShowViewCaption
        {
            get { return m_showViewCaption; }
            set { m_showViewCaption = value; Changed(); }
        }
    }

    public class GridOptionsDetail : ViewOptions
    {
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
    }

    public class GridView : BaseView, ISupportInitialize
    {
        private const int ButtonSize = 11;

        private readonly DataGridView m_table;
        private readonly Label m_caption;
        private readonly Label m_groupPanel;
        private readonly Panel m_findPanel;
        private readonly TextBox m_findBox;
        private readonly TabControl m_details;
        private readonly List<GridView> m_detailViews = new List<GridView>();
        private readonly HashSet<int> m_rowsWithoutButton = new HashSet<int>();
        private List<int> m_rows = new List<int>();
        private DataView m_dataView;
        private string m_viewCaption;
        private int m_expandedRow = -1;

        public GridView()
        {
            m_table = new DataGridView
            {
                Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false,
                ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable, ShowCellToolTips = false
            };
            m_table.CellValueNeeded += (s, e) => e.Value = GetDisplayText(m_rows[e.RowIndex], ColumnAt(e.ColumnIndex));
            m_table.CellPainting += Table_CellPainting;
            m_table.CellMouseClick += Table_CellMouseClick;
            m_table.MouseUp += Table_MouseUp;
            m_table.MouseMove += Table_MouseMove;
            m_table.KeyDown += (s, e) => GridControl.RaiseKeyDown(e);
            m_table.Enter += (s, e) => GridControl.FocusedView = this;
            m_caption = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleCenter };
            m_caption.Font = new Font(m_caption.Font, FontStyle.Bold);
            // The group panel is only a label: dropping a column header on it groups nothing,
            // whereas DevExpress groups the rows by that column.
            m_groupPanel = new Label
            {
                Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.GrayText,
                Text = "Drag a column header here to group by that column"
            };
            m_findBox = new TextBox { Dock = DockStyle.Fill };
            m_findBox.TextChanged += (s, e) => LoadRows();
            m_findPanel = new Panel { Dock = DockStyle.Top, Height = 24, Visible = false };
            m_findPanel.Controls.Add(m_findBox);
            m_findPanel.Controls.Add(new Label { Dock = DockStyle.Left, Text = "Find:", AutoSize = true });
            m_details = new TabControl { Dock = DockStyle.Bottom, Visible = false };
            Panel = new Panel { Dock = DockStyle.Fill };
            Panel.Controls.AddRange(new Control[] { m_table, m_details, m_findPanel, m_groupPanel, m_caption });
            OptionsView.Changed = OptionsFind.Changed = UpdateLayout;
            UpdateLayout();
        }

        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        internal Panel Panel { get; }

        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;

        /// <summary>The DataView shown; a view without columns gets one per data column.</summary>
        public object DataSource
        {
            get { return m_dataView; }
            set
            {
                CloseDetails();
                m_dataView = (DataView)value;
                if (m_dataView != null && Columns.Count == 0)
                    foreach (DataColumn column in m_dataView.Table.Columns)
                        Columns.Add(new GridColumn
                        {
                            View = this, FieldName = column.ColumnName, Caption = column.ColumnName, ColumnType = column.DataType,
                            AbsoluteIndex = column.Ordinal, VisibleIndex = column.Ordinal
                        });
                BuildTable();
            }
        }

        public string ViewCaption
        {
            get { return m_viewCaption; }
            set { m_viewCaption = value; UpdateLayout(); }
        }

        private DataRelationCollection Relations => m_dataView.Table.ChildRelations;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BestFitColumns()
        {
            if (m_table.IsDisposed)
                return;
            foreach (DataGridViewColumn tableColumn in m_table.Columns)
            {
                GridColumn column = (GridColumn)tableColumn.Tag;
                int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, m_table.Font).Width;
                // Only the first BestFitMaxRowCount rows are measured, so a zero or negative count
                // fits the captions alone; in DevExpress a count of -1, its default, measures all
                // rows.
                for (int i = 0; i < Math.Min(m_rows.Count, OptionsView.BestFitMaxRowCount); i++)
                    width = Math.Max(width, TextRenderer.MeasureText(GetDisplayText(m_rows[i], column), m_table.Font).Width);
                tableColumn.Width = width + tableColumn.DefaultCellStyle.Padding.Left + 12;
            }
        }

        public int GetRelationCount(int rowHandle) => Relations.Count;

        public bool IsMasterRowEmpty(int rowHandle) => IsMasterRowEmptyEx(rowHandle, 0);

        public bool IsMasterRowEmptyEx(int rowHandle, int relationIndex) =>
            m_dataView[rowHandle].Row.GetChildRows(Relations[relationIndex]).Length == 0;

        /// <summary>What lies at a point in GridControl coordinates, in whichever view shows there.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { RowHandle = -1 };
            Point screen = GridControl.PointToScreen(point);
            foreach (GridView view in GridControl.ViewCollection.OfType<GridView>().Where(v => v.m_table.Visible))
            {
                Point local = view.m_table.PointToClient(screen);
                if (!view.m_table.ClientRectangle.Contains(local))
                    continue;
                DataGridView.HitTestInfo hit = view.m_table.HitTest(local.X, local.Y);
                info.View = view;
                if (hit.ColumnIndex >= 0)
                    info.Column = view.ColumnAt(hit.ColumnIndex);
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                    info.HitTest = GridHitTest.Column;
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    info.HitTest = GridHitTest.RowCell;
                    info.RowHandle = view.m_rows[hit.RowIndex];
                }
            }
            return info;
        }

        public string GetFocusedDisplayText()
        {
            DataGridViewCell cell = m_table.CurrentCell;
            return cell == null ? string.Empty : GetDisplayText(m_rows[cell.RowIndex], ColumnAt(cell.ColumnIndex));
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => m_dataView[rowHandle][column.FieldName];

        private GridColumn ColumnAt(int index) => (GridColumn)m_table.Columns[index].Tag;

        private string GetDisplayText(int rowHandle, GridColumn column) => column.GetDisplayText(GetRowCellValue(rowHandle, column));

        private void UpdateLayout()
        {
            if (Panel.IsDisposed)
                return;
            m_caption.Text = ViewCaption;
            m_caption.Visible = OptionsView.ShowViewCaption;
            m_groupPanel.Visible = OptionsView.ShowGroupPanel;
            m_findPanel.Visible = OptionsFind.AlwaysVisible;
        }

        private void BuildTable()
        {
            if (m_table.IsDisposed)
                return;
            m_table.RowCount = 0;
            m_table.Columns.Clear();
            if (m_dataView == null)
                return;
            foreach (GridColumn column in Columns)
            {
                // NotSortable means a header click never sorts here; sorting comes only from the
                // column menu, while DevExpress also sorts when a header is clicked.
                column.TableColumn = new DataGridViewTextBoxColumn { HeaderText = column.Caption, Tag = column, SortMode = DataGridViewColumnSortMode.NotSortable };
                if (m_table.Columns.Count == 0 && Relations.Count > 0)
                    column.TableColumn.DefaultCellStyle.Padding = new Padding(ButtonSize + 5, 0, 0, 0);
                m_table.Columns.Add(column.TableColumn);
            }
            LoadRows();
        }

        /// <summary>Lists the rows that the find text keeps, in the order of the DataView.</summary>
        internal void LoadRows()
        {
            if (m_dataView == null || m_table.ColumnCount == 0)
                return;
            // The find text filters rows only while AlwaysVisible is set, and there is no Ctrl+F
            // here to bring up the find panel as DevExpress has.
            string find = OptionsFind.AlwaysVisible ? m_findBox.Text : string.Empty;
            m_rows = Enumerable.Range(0, m_dataView.Count)
                .Where(row => find.Length == 0 || Columns.Any(c => GetDisplayText(row, c).IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0))
                .ToList();
            m_rowsWithoutButton.Clear();
            m_table.RowCount = 0;
            m_table.RowCount = m_rows.Count;
            m_table.Invalidate();
        }

        private void Table_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            int rowHandle = m_rows[e.RowIndex];
            var cell = new GridCellInfo();
            if (e.ColumnIndex == 0 && Relations.Count > 0)
                cell.CellButtonRect = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + (e.CellBounds.Height - ButtonSize) / 2, ButtonSize, ButtonSize);
            CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(ColumnAt(e.ColumnIndex), rowHandle, cell));
            if (e.ColumnIndex != 0 || Relations.Count == 0)
                return;
            if (cell.CellButtonRect.IsEmpty)
            {
                m_rowsWithoutButton.Add(rowHandle);
                return;
            }
            m_rowsWithoutButton.Remove(rowHandle);
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            Rectangle r = cell.CellButtonRect;
            e.Graphics.FillRectangle(Brushes.White, r);
            e.Graphics.DrawRectangle(Pens.Gray, r);
            e.Graphics.DrawLine(Pens.Black, r.Left + 2, r.Top + r.Height / 2, r.Right - 2, r.Top + r.Height / 2);
            if (rowHandle != m_expandedRow)
                e.Graphics.DrawLine(Pens.Black, r.Left + r.Width / 2, r.Top + 2, r.Left + r.Width / 2, r.Bottom - 2);
            e.Handled = true;
        }

        private void Table_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;
            GridControl.FocusedView = this;
            if (e.RowIndex < 0)
                return;
            int rowHandle = m_rows[e.RowIndex];
            if (e.Button == MouseButtons.Right)
            {
                m_table.CurrentCell = m_table[e.ColumnIndex, e.RowIndex];
                ShowMenu(GridMenuType.Row, new DXPopupMenu());
            }
            else if (e.ColumnIndex == 0 && e.X <= ButtonSize + 4 && Relations.Count > 0 && !m_rowsWithoutButton.Contains(rowHandle))
            {
                if (rowHandle == m_expandedRow)
                    CloseDetails();
                else
                    OpenDetails(rowHandle);
            }
        }

        private void Table_MouseUp(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = m_table.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right && hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0)
                ShowColumnMenu(ColumnAt(hit.ColumnIndex));
        }

        private void Table_MouseMove(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = m_table.HitTest(e.X, e.Y);
            string text = null;
            if (hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0)
                text = ColumnAt(hit.ColumnIndex).ToolTip;
            else if (GridControl.ToolTipController != null)
                text = GridControl.ToolTipController.GetActiveText(GridControl, GridControl.PointToClient(m_table.PointToScreen(e.Location)));
            GridControl.ShowToolTip(m_table, e.Location, text);
        }

        private void ShowColumnMenu(GridColumn column)
        {
            var menu = new DXPopupMenu();
            AddSortItem(menu, "Sort Ascending", GridStringId.MenuColumnSortAscending, column, " ASC");
            AddSortItem(menu, "Sort Descending", GridStringId.MenuColumnSortDescending, column, " DESC");
            AddSortItem(menu, "Clear Sorting", GridStringId.MenuColumnClearSorting, column, null);
            ShowMenu(GridMenuType.Column, menu);
        }

        private void AddSortItem(DXPopupMenu menu, string caption, GridStringId id, GridColumn column, string direction)
        {
            var item = new DXMenuItem(caption) { Tag = id };
            item.Click += (s, e) =>
            {
                CloseDetails();
                m_dataView.Sort = direction == null ? string.Empty : "[" + column.FieldName + "]" + direction;
                LoadRows();
            };
            menu.Items.Add(item);
        }

        private void ShowMenu(GridMenuType menuType, DXPopupMenu menu)
        {
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menuType, menu));
            var strip = new ContextMenuStrip();
            // Only top-level items are shown, so a DXSubMenuItem appears as one plain item whose
            // own Items never show, unlike DevExpress, which opens them as a submenu.
            foreach (DXMenuItem item in menu.Items.Where(i => i.Visible))
                strip.Items.Add(new ToolStripMenuItem(item.Caption, item.Image, (s, e) => item.OnClick()) { Enabled = item.Enabled });
            if (strip.Items.Count > 0)
                strip.Show(m_table, m_table.PointToClient(Cursor.Position));
        }

        /// <summary>Shows the row's child rows under the table, a detail view for each relation.</summary>
        private void OpenDetails(int rowHandle)
        {
            // Opening a row first closes the row open before, and the child rows show as tabbed
            // views below the table instead of beneath the master row as in DevExpress.
            CloseDetails();
            m_expandedRow = rowHandle;
            var mainView = (GridView)GridControl.MainView;
            foreach (DataRelation relation in Relations)
            {
                var detail = new GridView { GridControl = GridControl, IsDetailView = true };
                detail.OptionsBehavior.Assign(mainView.OptionsBehavior);
                detail.OptionsView.Assign(mainView.OptionsView);
                detail.OptionsDetail.Assign(mainView.OptionsDetail);
                detail.DataSource = m_dataView[rowHandle].CreateChildView(relation);
                m_detailViews.Add(detail);
                GridControl.RegisterView(detail);
                var e = new MasterRowGetRelationNameEventArgs(relation.RelationName);
                MasterRowGetRelationDisplayCaption?.Invoke(this, e);
                var page = new TabPage(e.RelationName);
                page.Controls.Add(detail.Panel);
                m_details.TabPages.Add(page);
            }
            m_details.Height = Math.Max(180, Panel.Height / 2);
            m_details.Visible = true;
            m_table.Invalidate();
        }

        private void CloseDetails()
        {
            foreach (GridView detail in m_detailViews)
            {
                detail.CloseDetails();
                GridControl.ViewCollection.Remove(detail);
                if (GridControl.FocusedView == detail)
                    GridControl.FocusedView = this;
            }
            m_detailViews.Clear();
            m_expandedRow = -1;
            if (m_details.IsDisposed)
                return;
            foreach (TabPage page in m_details.TabPages.Cast<TabPage>().ToList())
                page.Dispose();
            m_details.Visible = false;
        }
    }
}

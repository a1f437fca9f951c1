/*
 * Shows a CSV export as a navigation bar of tables next to a grid. The constructor loads the
 * tables and relations into m_dsImport through CsvDataImportHelper, builds one nav bar link per
 * metadata table, and clicks the first visible link. The clicked link is kept in
 * navBarExportViewer.Tag, and RefreshGrid and RefreshNavBarItemList read it to know the current
 * table; a UI culture change rebuilds both from that Tag. The master view and every detail view
 * pass through CustomizeView, which sets lookup editors, date formats, translated captions and
 * best fit. The group panel and find panel options from the parent form are cached in fields and
 * applied again after each refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using DevExpress.XtraNavBar;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using Jalbeno.ExportViewer.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Menu;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Csv
{
    public partial class CsvUserControl :  ExportViewerUserControl
    {
        /// <summary>
        /// Cached from CsvOptionsChanged and applied to every view in the grid's ViewCollection, so
        /// it survives table switches.
        /// </summary>
        private bool m_showGroupPanel;
        /// <summary>
        /// Cached like the group panel flag, but applied only to the master view gvExportViewer.
        /// </summary>
        private bool m_showFindPanel;
        /// <summary>
        /// Reads the CSV data source; its PathToDataSource is also used to find the export settings
        /// file.
        /// </summary>
        private CsvDataImportHelper m_csvDataSource;


        /// <summary>
        /// Order matters: Reset gives a fresh DataSet, GetDataFromDataSource fills it, and
        /// CreateNavBarItems needs the filled tables. RefreshGrid returns at once here because no
        /// link is in the Tag yet. The closing PerformClick raises LinkClicked, which sets the Tag
        /// and binds the first table. When the path has no valid data, nothing is loaded and
        /// HasValidData stays false.
        /// </summary>
        public CsvUserControl(string dataSourcePath, ExportViewerForm parentForm) : base(parentForm)
        {
            InitializeComponent();
            m_parentForm.UICultureChanged += m_parentForm_UICultureChanged;
            m_parentForm.CsvOptionsChanged += m_parentForm_CsvOptionsChanged;

            m_csvDataSource = new CsvDataImportHelper(dataSourcePath);
            HasValidData = m_csvDataSource.PathContainsValidData;
            if (HasValidData)
            {
                Reset();
                GetDataFromDataSource();
                Dock = DockStyle.Fill;
                CreateNavBarItems();
                RefreshGrid();
                // Groups are searched in the order common, bjb, miscellaneous, so the first table
                // link found is clicked; the miscellaneous group always holds the settings link.
                navBarExportViewer.Groups.Cast<NavBarGroup>().First(g => g.VisibleItemLinks.Count > 0).VisibleItemLinks[0].PerformClick();
            }
        }

        /// <summary>
        /// The values are stored even when no table is bound yet; RefreshGrid applies them again
        /// later.
        /// </summary>
        private void m_parentForm_CsvOptionsChanged(object sender, CsvOptionsChangedEventArgs e)
        {
            m_showGroupPanel = e.CheckStateGroupPanel;
            m_showFindPanel = e.CheckStateFindPanel;
            AssignUserOptionsToViews();
        }

        private void m_parentForm_UICultureChanged(object sender, EventArgs e)
        {
            RefreshForm();
        }

        /// <summary>
        /// Rebuilds the grid before the nav bar, so captions, tooltips and link order all pick up
        /// the current UI culture.
        /// </summary>
        private void RefreshForm()
        {
            RefreshGrid();
            RefreshNavBarItemList();
        }

        /// <summary>
        /// Tables must exist before they are added to the DataSet, and relations can only be built
        /// once their parent and child tables are in the same DataSet.
        /// </summary>
        private void GetDataFromDataSource()
        {
            m_csvDataSource.CreateDataTablesFromCsvDataSource();
            m_csvDataSource.AddDataTablesToDataset(m_dsImport);
            m_csvDataSource.AddRelationsToTablesInDataSet(m_dsImport);
        }

        /// <summary>
        /// The settings link is recognised by the Name set in CreateNavBarItems. It opens a file
        /// and leaves the Tag alone, so the shown table does not change. Any other link becomes the
        /// current link.
        /// </summary>
        private void navBarExportViewer_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (e.Link.Item.Name == "ExportSettings")
            {
                String fileName = Path.Combine(m_csvDataSource.PathToDataSource, CsvDataImportHelper.exportSettingsFileName);
                // Shows an error and keeps the current view when the settings file is missing.
                if (!File.Exists(fileName))
                {
                    XtraMessageBox.Show(Resources.CsvUserControl_NoSettingsFileFound,
                                        "jalbeno - Export Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Tools.OpenWithDefaultProgram(fileName);
                return;
            }
            navBarExportViewer.Tag = e.Link;
            RefreshForm();
        }

        /// <summary>
        /// Skipped while nothing is bound, because the views have no columns to show a group panel
        /// or find panel for.
        /// </summary>
        private void AssignUserOptionsToViews()
        {
            if (gridControl.DataSource == null)
                return;
            gvExportViewer.OptionsFind.AlwaysVisible = m_showFindPanel;
            foreach (GridView view in gridControl.ViewCollection)
            {
                view.OptionsView.ShowGroupPanel = m_showGroupPanel;               
            }
        }

        /// <summary>
        /// Columns are cleared so they are generated again from the new table. The link's Item.Tag
        /// holds the table name that CreateNavBarItems stored.
        /// </summary>
        private void RefreshGrid()
        {
            NavBarItemLink link = navBarExportViewer.Tag as NavBarItemLink;
            if (link == null)
                return;
            gvExportViewer.Columns.Clear();
            object dataSourceTableName = link.Item.Tag;
            ChangeGridControlDataSource(dataSourceTableName.ToString());
            CustomizeView(gvExportViewer);
            gvExportViewer.OptionsView.ShowViewCaption = true;
            AssignUserOptionsToViews();           
        }

        /// <summary>
        /// Paints the current table's item red and all others black. The == compares object
        /// operands, so it matches only when the Tag is the same string instance stored on the
        /// item.
        /// </summary>
        private void ChangeItemLinkColor(object dataSourceName)
        {
            foreach (NavBarItem item in navBarExportViewer.Items)
            {
                if (item.Tag == dataSourceName)
                {
                    item.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    item.Appearance.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Setting null first drops the previous binding before the new table is bound. If the name
        /// is missing, Tables[name] returns null and the grid is left empty.
        /// </summary>
        private void ChangeGridControlDataSource(string dataSourceTableName)
        {
            gridControl.DataSource = null;
            gridControl.DataSource = m_dsImport.Tables[dataSourceTableName];
        }

        /// <summary>
        /// Replaces m_dsImport with a new DataSet, so tables and relations from earlier loads are
        /// gone before the next fill.
        /// </summary>
        private void Reset()
        {
           	gvExportViewer.Columns.Clear();
            gridControl.DataSource = null;
            m_dsImport = new DataSet();
            navBarExportViewer.Groups.Clear();
        }

        /// <summary>
        /// Returns only ExportViewerDataRelation relations in which the given table is the child,
        /// that is, the table whose column refers to a parent row.
        /// </summary>
        private IEnumerable<ExportViewerDataRelation> GetTableRelations(string dataSourceTableName)
        {
            return m_dsImport.Relations.OfType<ExportViewerDataRelation>().Where(r => r.ChildTable.TableName == dataSourceTableName);
        }

        /// <summary>
        /// The relation loop gives each referring column a lookup into the parent table, using only
        /// the relation's first child column. The limited-values loop runs afterwards, so a column
        /// that matches both ends up with the named-value editor.
        /// </summary>
        private void ChangeDisplayMembers(GridView view)
        {            
            String tableName = view.GetUnderlyingTableName();
            DataTable dtUnderlying = m_dsImport.Tables[tableName];
            foreach (ExportViewerDataRelation tableRelation in GetTableRelations(tableName))
            {
                GridColumn relationColumn = view.Columns
                                                .Where(col => col.FieldName == tableRelation.ChildColumns[0].ColumnName)
                                                .FirstOrDefault();
                EditColumnDisplayMember(relationColumn, tableRelation);                
            }

            foreach (DataColumnWithMetaData dColumn in dtUnderlying.Columns)
            {
                if (dColumn.ColumnMetaData != null && dColumn.ColumnMetaData.DataType != null && dColumn.ColumnMetaData.DataType.HasLimitedValues)
                {
                    GridColumn gColumn = view.Columns
                       .Where(col => col.FieldName == dColumn.ColumnName)
                       .FirstOrDefault();
                    EditColumnEnum(gColumn, dColumn.ColumnMetaData.DataType.AvailableValues);
                }
            }
        }

        /// <summary>
        /// The key is the raw value and the display text is the localized name for the current UI
        /// culture's two-letter language. For example, under de-CH the code "de" is used: a value
        /// "A" with a "de" name "Aktiv" shows "Aktiv", and with no "de" name or an empty one it
        /// shows "A".
        /// </summary>
        private void EditColumnEnum(GridColumn gColumn, NamedValue[] namedValues)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            List<KeyValuePair<string, string>> values = namedValues.Select(nv => 
            {
                String value = nv.Value;
                String localizedValue = nv.LocalizedNames.Where(ln => ln.Culture == culture.TwoLetterISOLanguageName).Select(ln => ln.Value).FirstOrDefault();
                if (String.IsNullOrEmpty(localizedValue))
                    localizedValue = value;
                return new KeyValuePair<string, string>(value, localizedValue);
             }).ToList();           
            RepositoryItemLookUpEdit repoEdit = new RepositoryItemLookUpEdit();
            repoEdit.DataSource = values;            
            repoEdit.ValueMember = "Key";
            repoEdit.DisplayMember = "Value";
            gColumn.ColumnEdit= repoEdit;
        }

        /// <summary>
        /// Both DateTime and TimeSpan columns go through the same formatter, which takes its format
        /// string from the column metadata.
        /// </summary>
        private void DesignDateTimeAndTimeSpanColumns(GridView view)
        {
            foreach (GridColumn column in view.Columns)
            {
                if (column.ColumnType == typeof(DateTime) || column.ColumnType == typeof(TimeSpan))
                {
                    EditColumnDisplayFormat(column);
                }
            }
        }

        /// <summary>
        /// Uses the localized table name and appends the raw name in parentheses when they differ.
        /// For example, localized "Customers" and name "cust" give "Customers (cust)"; if both are
        /// equal, only the name is shown.
        /// </summary>
        private void EditViewCaption(GridView view)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            String tableName = view.GetUnderlyingTableName();
            DataTableWithMetaData dtUnderlying = m_dsImport.Tables[tableName] as DataTableWithMetaData;
            view.ViewCaption = dtUnderlying.GetLocalizedName(ci);
            if (view.ViewCaption != dtUnderlying.TableName)
            {                
                view.ViewCaption += String.Format(" ({0})", dtUnderlying.TableName);
            }
        }

        /// <summary>
        /// Editors are set before best fit, so widths are measured on the shown text rather than on
        /// raw keys. CheckAllDetails makes expand buttons look at all relations, which
        /// view_CustomDrawCell relies on for detail views.
        /// </summary>
        private void CustomizeView(GridView view)
        {
            ChangeDisplayMembers(view);
            DesignDateTimeAndTimeSpanColumns(view);
            DesignColumnHeader(view);
            EditViewCaption(view);
            view.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckAllDetails;
            // Best fit measures only the first 50 rows, which keeps it quick on large tables.
            view.OptionsView.BestFitMaxRowCount = 50;
            view.BestFitColumns();
            view.MasterRowGetRelationDisplayCaption += gvExportViewer_MasterRowGetRelationDisplayCaption;
        }

        private void DesignColumnHeader(GridView view)
        {
            AddColumnToolTip(view);
            TranslateColumnCaptions(view);
        }

        /// <summary>
        /// The tooltip keeps the raw field name visible while TranslateColumnCaptions replaces the
        /// caption.
        /// </summary>
        private void AddColumnToolTip(GridView view)
        {
            foreach (GridColumn column in view.Columns)
            {
                column.ToolTip = column.FieldName;
            }
        }

        /// <summary>
        /// Expects a grid column for every column of the underlying table, because the
        /// FirstOrDefault result is used without a null check.
        /// </summary>
        private void TranslateColumnCaptions(GridView view)
        {            
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            String tableName = view.GetUnderlyingTableName();
            foreach (DataColumnWithMetaData dColumn in m_dsImport.Tables[tableName].Columns)
            {
                view.Columns
                    .Where(col => col.FieldName == dColumn.ColumnName)
                    .FirstOrDefault().Caption = dColumn.GetLocalizedName(ci);
            }
        }

        /// <summary>
        /// ValueMember is the parent key column, and SingleOrDefault expects exactly one parent
        /// column. No DisplayMember is set because CustomDisplayText builds the text. The relation
        /// is stored in Tag so that handler can read its format.
        /// </summary>
        private void EditColumnDisplayMember(GridColumn column, ExportViewerDataRelation relation)
        {
            RepositoryItemLookUpEdit repoLookUpEdit = new RepositoryItemLookUpEdit();
            repoLookUpEdit.DataSource = relation.ParentTable;
            repoLookUpEdit.Tag = relation;
            repoLookUpEdit.ValueMember = relation.ParentColumns.SingleOrDefault().ColumnName;
            repoLookUpEdit.CustomDisplayText += repoLookUpEdit_CustomDisplayText;
            column.ColumnEdit = repoLookUpEdit;
        }

        /// <summary>
        /// Looks up the parent row by the cell's key. An unknown key shows empty text. Otherwise
        /// the parent table formats the row with the relation's CustomDisplayFormat.
        /// </summary>
        private void repoLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            RepositoryItemLookUpEdit repoLookUpEdit = (RepositoryItemLookUpEdit)sender;
            ExportViewerDataRelation relation = (ExportViewerDataRelation)repoLookUpEdit.Tag;
            DataRowView view = (DataRowView)repoLookUpEdit.GetDataSourceRowByKeyValue(e.Value);
            if (view == null)
            {
                e.DisplayText = String.Empty;
                return;
            }
            DataTableWithMetaData dtDisplayMember = (DataTableWithMetaData)view.Row.Table;
            e.DisplayText = dtDisplayMember.GetCaption(view.Row, relation.CustomDisplayFormat);
        }

        /// <summary>
        /// Expects the view to be bound to a DataView and the column to be a
        /// DataColumnWithMetaData. The format type is DateTime for TimeSpan columns too.
        /// </summary>
        private void EditColumnDisplayFormat(GridColumn column)
        {
            DataTable dataTable = ((DataView)column.View.DataSource).Table;
            String columnName = column.FieldName;
            String displayFormat = ((DataColumnWithMetaData)dataTable.Columns[columnName]).DisplayFormat;            
            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            column.DisplayFormat.FormatString = displayFormat;
        }

        /// <summary>
        /// Tables are sorted by localized name. Names starting with "bjb" in any case, such as
        /// "BJB_Orders", go to the second group, and all others go to the first. A miscellaneous
        /// group with the export settings link is added at the end on every call.
        /// </summary>
        private void CreateNavBarItems()
        {
            if (m_dsImport.Tables == null)
                return;

            NavBarGroup gCommon, gBJB;
            if (navBarExportViewer.Groups.Count == 0)
            {
                gCommon = new NavBarGroup(Resources.CsvUserControl_CommonGroupName);
                gCommon.Expanded = true;
                navBarExportViewer.Groups.Add(gCommon);

                gBJB = new NavBarGroup(Resources.CsvUserControl_BJBGroupName);
                gBJB.Expanded = true;
                navBarExportViewer.Groups.Add(gBJB);
            }
            else
            {
                gCommon = navBarExportViewer.Groups[0];
                gBJB = navBarExportViewer.Groups[1];
            }

            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            foreach (DataTableWithMetaData table in
                    m_dsImport.Tables.OfType<DataTableWithMetaData>().OrderBy(t => t.GetLocalizedName(culture)))
            {
                NavBarItemLink link;
                if (table.TableName.StartsWith("bjb", StringComparison.OrdinalIgnoreCase))
                    link = gBJB.AddItem();
                else
                    link = gCommon.AddItem();
                link.Item.Caption = table.GetLocalizedName(culture);
                link.Item.Tag = table.TableName;
                SuperToolTip sTooltip = new SuperToolTip();
                ToolTipItem tItem = new ToolTipItem();
                tItem.Text = table.TableName;
                sTooltip.Items.Add(tItem);
                link.Item.SuperTip = sTooltip;
            }
            NavBarGroup gMiscellaneous = new NavBarGroup(Resources.CsvUserControl_MiscGroupName);
            navBarExportViewer.Groups.Add(gMiscellaneous);
            gMiscellaneous.Expanded = true;
            NavBarItemLink miscellaneousLink = gMiscellaneous.AddItem();
            miscellaneousLink.Item.Caption = Resources.CsvUserControl_ExportSettingsItemCaption;
            miscellaneousLink.Item.Name = "ExportSettings";            
        }

        /// <summary>
        /// Rebuilds all groups so link captions are localized and sorted again, then highlights the
        /// current table. Returns while nothing is bound, because the Tag holds a link only once a
        /// table has been shown. The Tag still points to a link from the cleared groups, and only
        /// its Item.Tag is read.
        /// </summary>
        private void RefreshNavBarItemList()
        {
            if (gvExportViewer.DataSource == null)
                return;
            navBarExportViewer.Groups.Clear();
            CreateNavBarItems();
            NavBarItemLink link = navBarExportViewer.Tag as NavBarItemLink;
            object dataSourceName = link.Item.Tag;
            ChangeItemLinkColor(dataSourceName);
        }

        /// <summary>
        /// Subscribed for detail views only. In the first visible column it removes the expand
        /// button when the row has no detail rows: with CheckAllDetails every relation must be
        /// empty, otherwise IsMasterRowEmpty decides. An empty CellButtonRect means no button is
        /// drawn.
        /// </summary>
        private void view_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Column.VisibleIndex == 0 && view.OptionsDetail.SmartDetailExpandButtonMode != DetailExpandButtonMode.AlwaysEnabled)
            {
                bool empty;
                if (view.OptionsDetail.SmartDetailExpandButtonMode == DetailExpandButtonMode.CheckAllDetails)
                {
                    empty = true;
                    for (int i = 0; i < view.GetRelationCount(e.RowHandle); i++)
                    {
                        if (!view.IsMasterRowEmptyEx(e.RowHandle, i))
                        {
                            empty = false;
                            break;
                        }
                    }
                }
                else
                {
                    empty = view.IsMasterRowEmpty(e.RowHandle);
                }

                if (empty)
                {
                    (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
                }
            }
        }

        /// <summary>
        /// Raised for views the grid creates at run time, including detail clones. Every such view
        /// gets the popup menu handler, but only detail views are customized here, because the
        /// master view is customized in RefreshGrid.
        /// </summary>
        private void gridControl_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            GridView view = e.View as GridView;
            view.PopupMenuShowing += view_PopupMenuShowing;
            if (!e.View.IsDetailView)
                return;
            view.CustomDrawCell += view_CustomDrawCell;
            CustomizeView(view);
            AssignUserOptionsToViews();
        }

        /// <summary>
        /// The relation name is passed through RemoveWhiteSpaces before it is looked up. When it is
        /// found, the tab shows the child table's localized name; otherwise the default caption
        /// stays.
        /// </summary>
        void gvExportViewer_MasterRowGetRelationDisplayCaption(object sender, MasterRowGetRelationNameEventArgs e)
        {
            int index = m_dsImport.Relations.IndexOf(e.RelationName.RemoveWhiteSpaces());
            if (index == -1)
                return;
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            DataRelation relation = m_dsImport.Relations[index];
            DataTableWithMetaData child = (DataTableWithMetaData)relation.ChildTable;
            e.RelationName = child.GetLocalizedName(ci);
        }

        /// <summary>
        /// Hides the column menu's clear-sorting item by parsing each item's Tag as a GridStringId.
        /// Row menus get a copy item with a shared icon, tagged with itself.
        /// </summary>
        void view_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if(e.MenuType == GridMenuType.Column)
            {
                DXMenuItem menuItemClearSorting = e.Menu.Items
                    .OfType<DXMenuItem>()
                    .Where(i => (GridStringId)Enum.Parse(typeof(GridStringId), i.Tag.ToString()) == GridStringId.MenuColumnClearSorting)
                    .FirstOrDefault();
                if (menuItemClearSorting != null)
                {
                    menuItemClearSorting.Visible = false;
                    menuItemClearSorting.Enabled = false;
                }
            }
            if (e.MenuType == GridMenuType.Row)
            {
                DXMenuItem menuItemCopyToClipboard = new DXMenuItem(Resources.CsvUserControl_CopyMenuItemText);
                menuItemCopyToClipboard.Image = m_parentForm.SharedImageCollection.GetImage("copy_16x16.png");

                int addedItemIndex = e.Menu.Items.Add(menuItemCopyToClipboard);
                e.Menu.Items[addedItemIndex].Tag = menuItemCopyToClipboard;
                menuItemCopyToClipboard.Click += menuItemCopy_Click;
            }
        }

        /// <summary>
        /// Uses the focused view, which may be a detail view, so the copied text is the display
        /// text of the cell the user is on.
        /// </summary>
        void menuItemCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject((gridControl.FocusedView as GridView).GetFocusedDisplayText());
        }

        /// <summary>
        /// Copies the same display text as the row menu; Handled marks the keystroke as consumed.
        /// </summary>
        void gridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.KeyCode == Keys.C)
            {
                Clipboard.SetDataObject((gridControl.FocusedView as GridView).GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the cell value as text only when the pointer is over a row cell of the focused
        /// view. The view's DataView is passed as the tooltip's object.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridView view = gridControl.FocusedView as GridView;
            if (view == null)
                return;

            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
            if (info.HitTest != GridHitTest.RowCell)
                return;
            GridColumn column = info.Column;
            DataView dataView = (info.View.DataSource as DataView);
            object value = info.View.GetRowCellValue(info.RowHandle, column);
            e.Info = new ToolTipControlInfo(dataView, value.ToString());
        }        
    }
}

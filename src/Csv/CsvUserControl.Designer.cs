namespace Jalbeno.ExportViewer.Csv
{
    partial class CsvUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExportViewer;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExportViewerLevelOne;
        private DevExpress.XtraNavBar.NavBarControl navBarExportViewer;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvUserControl));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gvExportViewer = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gvExportViewerLevelOne = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navBarExportViewer = new DevExpress.XtraNavBar.NavBarControl();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewerLevelOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarExportViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gvExportViewer;
            this.gridControl.Name = "gridControl";
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvExportViewer,
            this.gvExportViewerLevelOne});
            this.gridControl.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(this.gridControl_ViewRegistered);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
            // 
            // gvExportViewer
            // 
            this.gvExportViewer.GridControl = this.gridControl;
            this.gvExportViewer.Name = "gvExportViewer";
            this.gvExportViewer.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvExportViewer.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvExportViewer.OptionsBehavior.Editable = false;
            this.gvExportViewer.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
            this.gvExportViewer.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.gvExportViewer.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gvExportViewer.OptionsFind.FindDelay = 200;
            this.gvExportViewer.OptionsView.ColumnAutoWidth = false;
            this.gvExportViewer.OptionsView.ShowGroupPanel = false;
            this.gvExportViewer.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.view_PopupMenuShowing);
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // gvExportViewerLevelOne
            // 
            this.gvExportViewerLevelOne.GridControl = this.gridControl;
            this.gvExportViewerLevelOne.Name = "gvExportViewerLevelOne";
            // 
            // navBarExportViewer
            // 
            this.navBarExportViewer.ActiveGroup = null;
            resources.ApplyResources(this.navBarExportViewer, "navBarExportViewer");
            this.navBarExportViewer.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarExportViewer.ExplorerBarShowGroupButtons = false;
            this.navBarExportViewer.ExplorerBarStretchLastGroup = true;
            this.navBarExportViewer.Name = "navBarExportViewer";
            this.navBarExportViewer.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBarExportViewer.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarExportViewer_LinkClicked);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "JalbenoExport.zip";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.RestoreDirectory = true;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // CsvUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.navBarExportViewer);
            this.Name = "CsvUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewerLevelOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarExportViewer)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

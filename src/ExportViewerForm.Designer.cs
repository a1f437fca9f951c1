using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using Jalbeno.ExportViewer;
using Jalbeno.ExportViewer.Csv;
using Jalbeno.ExportViewer.Properties;

namespace Jalbeno.ExportViewer
{
	#region "--- Class ExportViewer ---------------------------------------------------------------"
	
	partial class ExportViewerForm
	 {
		#region "--- Public Methods ---------------------------------------------------------------"
		
		#region "--- Dispose ---"
		
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
         base.Dispose(disposing);
		}
		#endregion "--- Dispose ---"
		
		#endregion "--- Public Methods ---------------------------------------------------------------"
		
		#region "--- Private Methodes --------------------------------------------------------------"

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
	   private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			#region "--- Splash Screen Manager ---"
			
            var splashScreenManager = new SplashScreenManager(this, typeof(ExportViewerSplashScreen), true, true);
            
			#endregion "--- Splash Screen Manager ---"
         #region "--- Ribbon ---------------------------------------------------"
         
         #region "--- New ---"

            #region "--- ComponentResourceManager ---"
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportViewerForm));
            #endregion "--- ComponentResourceManager ---"
            
            #region "--- RibbonControl ---"
            
				this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
				
            // Application Menu
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.btnInfo = new DevExpress.XtraBars.BarButtonItem();
				this.btnExitApplication = new DevExpress.XtraBars.BarButtonItem();
            
				// Shared Image Collection
				this.SharedImageCollection = new DevExpress.Utils.SharedImageCollection(this.components);

            // Bar Button Items
            this.btnOpen = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateXml = new DevExpress.XtraBars.BarButtonItem();
				this.btnCsvOpenFolder = new DevExpress.XtraBars.BarButtonItem();
				this.btnCsvOpenArchive = new DevExpress.XtraBars.BarButtonItem();
            this.btnXmlOpenFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnXmlOpenArchive = new DevExpress.XtraBars.BarButtonItem();
				this.barSubItemLanguage = new DevExpress.XtraBars.BarSubItem();
				this.btnCs = new DevExpress.XtraBars.BarButtonItem();
				this.btnDe = new DevExpress.XtraBars.BarButtonItem();
				this.btnEn = new DevExpress.XtraBars.BarButtonItem();
				this.btnFi = new DevExpress.XtraBars.BarButtonItem();
				this.btnFr = new DevExpress.XtraBars.BarButtonItem();
				this.btnNl = new DevExpress.XtraBars.BarButtonItem();
				this.barCheckItemCsvGroupPanel = new DevExpress.XtraBars.BarCheckItem();
				this.barCheckItemCsvFindPanel = new DevExpress.XtraBars.BarCheckItem();
				
            // Ribbon Pages
				this.ribbonPageCsvData = new DevExpress.XtraBars.Ribbon.RibbonPage();
				
            // Ribbon Page Groups
            this.ribbonPageGroupOpenCsvFolder = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupOpenCsvArchive = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
           
            // XML
            this.ribbonPageXmlData = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupOpenXmlFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupOpenXmlArchive = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            
				// Ribbon Status Bar
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            
            #endregion "--- RibbonControl ---"
				
				#region "--- ToolTipController ---"
				
				// 
				// toolTipController
				// 
				this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
				
				#endregion "--- ToolTipController ---"
				
				#region "--- FolderBrowserDialog ---"
				
				this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
				this.folderBrowserDialog.ShowNewFolderButton = false;
				
				#endregion "--- FolderBrowserDialog ---"
				
				#region "--- OpenFileDialog ---"
				
				this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
				this.openFileDialog.DefaultExt = "zip";
				resources.ApplyResources(this.openFileDialog, "openFileDialog");
				this.openFileDialog.RestoreDirectory = true;
				
				#endregion "--- OpenFileDialog ---"
				
				this.panelUserControl = new DevExpress.XtraEditors.PanelControl();
				
				#region "--- Begin Init ---"
				
				((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection.ImageSource)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.panelUserControl)).BeginInit();
				this.SuspendLayout();
				
				#endregion "--- Begin Init ---"
				
            #region "--- Ribbon ---"
				
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu;
            
            resources.ApplyResources(this.ribbon, "ribbon");
            
            // 
            // ribbon
            //
            this.ribbon.ExpandCollapseItem.Id = 0;
            
            this.ribbon.Images = this.SharedImageCollection;
            
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.ribbon.ExpandCollapseItem,
                this.btnOpen,
                this.btnCreateXml,
					 this.btnCsvOpenFolder,
					 this.btnCsvOpenArchive,
                this.btnXmlOpenFile,
                this.btnXmlOpenArchive,
					 this.barSubItemLanguage,
					 this.btnEn,
					 this.btnCs,
					 this.btnDe,
					 this.btnFi,
					 this.btnFr,
					 this.btnNl,
					 this.barCheckItemCsvGroupPanel,
					 this.barCheckItemCsvFindPanel,
					 this.btnExitApplication,
					 this.btnInfo
            });
            
            this.ribbon.MaxItemId = 1;
            
            this.ribbon.Name = "ribbon";
            
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[]
            {
					this.ribbonPageCsvData,
					this.ribbonPageXmlData
            });
				
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            
            this.ribbon.ShowToolbarCustomizeItem = false;
            
            this.ribbon.StatusBar = this.ribbonStatusBar;
				
				this.ribbon.Toolbar.ShowCustomizeItem = false;
				
				#endregion "--- Ribbon ---"
            #endregion "--- New ---"
            
            #region "--- Application Menu ---"
				
				this.applicationMenu.ItemLinks.Add(this.btnInfo);
            this.applicationMenu.ItemLinks.Add(this.btnExitApplication);
            this.applicationMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.SmallImagesText;
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            
            // 
            // btnInfo
            //
            resources.ApplyResources(this.btnInfo, "btnInfo");
            
            this.btnInfo.Id = 4;
            this.btnInfo.ImageIndex = 15;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInfo_ItemClick);
            
            // 
            // btnExitApplication
            //
            resources.ApplyResources(this.btnExitApplication, "btnExitApplication");
            
            this.btnExitApplication.Id = 1;
            this.btnExitApplication.ImageIndex = 14;
            this.btnExitApplication.Name = "btnExitApplication";
            this.btnExitApplication.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExitApplication_ItemClick);
				
				#endregion "--- Application Menu ---"
            
            #region "--- New ---"

            #region "--- BarButtonItem ---"
            #region "--- shared image collection ---"
				
				// 
				// SharedImageCollection
				// 
				this.SharedImageCollection.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("SharedImageCollection.ImageSource.ImageStream")));
				this.SharedImageCollection.ImageSource.Images.SetKeyName(0, "loadfrom_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(1, "exporttocsv_16x16.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(2, "exporttoxml_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(3, "Archive_28x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(4, "DutchFlag_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(5, "CzechiaFlag_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(6, "EnglandFlag_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(7, "FinnlandFlag_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(8, "FranceFlag_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(9, "GermanyFlag_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(10, "Jalbeno.jpg");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(11, "copy_16x16.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(12, "Xml_32x32.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(13, "ExportViewer_32x32.ico");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(14, "Exit.png");
				this.SharedImageCollection.ImageSource.Images.SetKeyName(15, "Information.png");
				this.SharedImageCollection.ParentControl = this;
				
				#endregion "--- shared image collection ---"
            #region "--- btnOpen ---"
				
				// 
				// btnOpen
				//
				this.btnOpen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
				this.btnOpen.Id = 1;
				this.btnOpen.ImageIndex = 0;
				this.btnOpen.Name = "btnOpen";
				this.btnOpen.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
				
				#endregion "--- btnOpen ---"
				#region "--- btnCreateXml ---"
				
				// 
				// btnCreateXml
				// 
				this.btnCreateXml.Id = 2;
				this.btnCreateXml.ImageIndex = 2;
				this.btnCreateXml.Name = "btnCreateXml";
				this.btnCreateXml.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
				
				#endregion "--- btnCreateXml ---"
				#region "--- btnCsvOpenFolder ---"
				
				//
				// btnCsvOpenFolder
            //
            this.btnCsvOpenFolder.Id = 3;
            this.btnCsvOpenFolder.ImageIndex = 0;
            this.btnCsvOpenFolder.Name = "btnCsvOpenFolder";
            this.btnCsvOpenFolder.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
				this.btnCsvOpenFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCsvOpen_ItemClick);
            
				#endregion "--- btnCsvOpenFolder ---"
				#region "--- btnCsvOpenArchive ---"
				
				//
				// btnCsvOpenArchive
            //				
				this.btnCsvOpenArchive.Id = 4;
            this.btnCsvOpenArchive.ImageIndex = 3;
            this.btnCsvOpenArchive.Name = "btnCsvOpenArchive";
            this.btnCsvOpenArchive.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
				this.btnCsvOpenArchive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCsvOpen_ItemClick);
				
				#endregion "--- btnCsvOpenArchive ---"
				#region "--- btnXmlOpenFile ---"
				
				// 
				// btnXmlOpenFile
				//
				this.btnXmlOpenFile.Enabled = false;
				this.btnXmlOpenFile.Id = 5;
				this.btnXmlOpenFile.ImageIndex = 12;
				this.btnXmlOpenFile.Name = "btnXmlOpenFile";
				this.btnXmlOpenFile.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
				this.btnXmlOpenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnXmlOpenFile_ItemClick);
				
				#endregion "--- btnXmlOpenFile ---"
				#region "--- btnXmlOpenArchive ---"
            
				// 
				// btnXmlOpenArchive
            //
            this.btnXmlOpenArchive.Enabled = false;
            this.btnXmlOpenArchive.Id = 6;
            this.btnXmlOpenArchive.ImageIndex = 3;
            this.btnXmlOpenArchive.Name = "btnXmlOpenArchive";
            this.btnXmlOpenArchive.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
				
				#endregion "--- btnXmlOpenArchive ---"
				#region "--- barSubItemLanguage ---"
				
				// 
				// barSubItemLanguage
				// 
				this.barSubItemLanguage.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
				this.barSubItemLanguage.Id = 14;
				this.barSubItemLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
						new DevExpress.XtraBars.LinkPersistInfo(this.btnCs),
						new DevExpress.XtraBars.LinkPersistInfo(this.btnDe),
						new DevExpress.XtraBars.LinkPersistInfo(this.btnEn),
						new DevExpress.XtraBars.LinkPersistInfo(this.btnFi),
						new DevExpress.XtraBars.LinkPersistInfo(this.btnFr),
						new DevExpress.XtraBars.LinkPersistInfo(this.btnNl)});
				this.barSubItemLanguage.Name = "barSubItemLanguage";
				this.barSubItemLanguage.Tag = "";
				this.barSubItemLanguage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
				
            #endregion "--- barSubItemLanguage ---"
				#region "--- btnCs ---"
				
				// 
				// btnCs
				//
            resources.ApplyResources(this.btnCs, "btnCs");
            
            this.btnCs.Id = 18;
            this.btnCs.ImageIndex = 5;
            this.btnCs.Name = "btnCs";
            this.btnCs.Tag = "cs";
            this.btnCs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            
				#endregion "--- btnCs ---"
				#region "--- btnDe ---"
				
            resources.ApplyResources(this.btnDe, "btnDe");
            
            this.btnDe.Id = 19;
            this.btnDe.ImageIndex = 9;
            this.btnDe.Name = "btnDe";
            this.btnDe.Tag = "de";
            this.btnDe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            
				#endregion "--- btnDe ---"
				#region "--- btnEn ---"
				// 
				// btnEn
				// 
            resources.ApplyResources(this.btnEn, "btnEn");

            this.btnEn.Id = 17;
            this.btnEn.ImageIndex = 6;
            this.btnEn.Name = "btnEn";
            this.btnEn.Tag = "en";
            this.btnEn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            
				#endregion "--- btnEn ---"
				#region "--- btnFi ---"
				
            resources.ApplyResources(this.btnFi, "btnFi");
            
            this.btnFi.Id = 20;
            this.btnFi.ImageIndex = 7;
            this.btnFi.Name = "btnFi";
            this.btnFi.Tag = "fi";
            this.btnFi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            
				#endregion "--- btnFi ---"
				#region "--- btnFr ---"
				
            resources.ApplyResources(this.btnFr, "btnFr");

            this.btnFr.Id = 21;
            this.btnFr.ImageIndex = 8;
            this.btnFr.Name = "btnFr";
            this.btnFr.Tag = "fr";
            this.btnFr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
            
				#endregion "--- btnFr ---"
				#region "--- btnNl ---"
				
            resources.ApplyResources(this.btnNl, "btnNl");

            this.btnNl.Id = 22;
            this.btnNl.ImageIndex = 4;
            this.btnNl.Name = "btnNl";
            this.btnNl.Tag = "nl";
            this.btnNl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLanguage_ItemClick);
				
				#endregion "--- btnNl ---"
				#region "--- barCheckItemCsvGroupPanel ---"
				
				// 
				// barCheckItemCsvGroupPanel
				// 
				resources.ApplyResources(this.barCheckItemCsvGroupPanel, "barCheckItemCsvGroupPanel");
				this.barCheckItemCsvGroupPanel.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
				this.barCheckItemCsvGroupPanel.Checked = true;
				this.barCheckItemCsvGroupPanel.Id = 24;
				this.barCheckItemCsvGroupPanel.Name = "barCheckItemCsvGroupPanel";
				this.barCheckItemCsvGroupPanel.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCsvCheckItem_CheckedChanged);
				
				#endregion "--- barCheckItemCsvGroupPanel ---"
				#region "--- barCheckItemCsvFindPanel ---"
				
				// 
				// barCheckItemCsvFindPanel
				// 
				resources.ApplyResources(this.barCheckItemCsvFindPanel, "barCheckItemCsvFindPanel");
				this.barCheckItemCsvFindPanel.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
				this.barCheckItemCsvFindPanel.Checked = true;
				this.barCheckItemCsvFindPanel.Id = 25;
				this.barCheckItemCsvFindPanel.Name = "barCheckItemCsvFindPanel";
				this.barCheckItemCsvFindPanel.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCsvCheckItem_CheckedChanged);
				
				#endregion "--- barCheckItemCsvFindPanel ---"
            
				#endregion "--- BarButtonItem ---"
				#region "--- RibbonPages ---"
				
            // RibbonPage ribbonPageCsvData
				this.ribbonPageCsvData.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
					this.ribbonPageGroupOpenCsvFolder,
					this.ribbonPageGroupOpenCsvArchive,
					this.ribbonPageGroupOptions});
				this.ribbonPageCsvData.Name = "ribbonPageCsvData";
				resources.ApplyResources(this.ribbonPageCsvData, "ribbonPageCsvData");
            
            #endregion "--- RibbonPages ---"
            #region "--- RibbonPageGroups ---"
				
            // ribbonPageGroupOpenCsvFolder
				this.ribbonPageGroupOpenCsvFolder.AllowTextClipping = false;
				this.ribbonPageGroupOpenCsvFolder.ItemLinks.Add(this.btnCsvOpenFolder);
            this.ribbonPageGroupOpenCsvFolder.Name = "ribbonPageGroupOpenCsvFolder";
            this.ribbonPageGroupOpenCsvFolder.ShowCaptionButton = false;
				resources.ApplyResources(this.ribbonPageGroupOpenCsvFolder, "ribbonPageGroupOpenCsvFolder");
            
            // ribbonPageGroupOpenCsvArchive
            this.ribbonPageGroupOpenCsvArchive.ItemLinks.Add(this.btnCsvOpenArchive);
            this.ribbonPageGroupOpenCsvArchive.Name = "ribbonPageGroupOpenCsvArchive";
            this.ribbonPageGroupOpenCsvArchive.ShowCaptionButton = false;
				resources.ApplyResources(this.ribbonPageGroupOpenCsvArchive, "ribbonPageGroupOpenCsvArchive");
				
				// ribbonPageGroupOptions
				this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckItemCsvGroupPanel);
				this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckItemCsvFindPanel);
				this.ribbonPageGroupOptions.Name = "ribbonPageGroupOptions";
				this.ribbonPageGroupOptions.ShowCaptionButton = false;
				resources.ApplyResources(this.ribbonPageGroupOptions, "ribbonPageGroupOptions");
            
				// RibbonPage ribbonPageXmlData
            this.ribbonPageXmlData.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupOpenXmlFile,
            this.ribbonPageGroupOpenXmlArchive});
            this.ribbonPageXmlData.Name = "ribbonPageXmlData";
            resources.ApplyResources(this.ribbonPageXmlData, "ribbonPageXmlData");
            this.ribbonPageXmlData.Visible = false;
            
            // ribbonPageGroupOpenXmlFile
            this.ribbonPageGroupOpenXmlFile.ItemLinks.Add(this.btnXmlOpenFile);
            this.ribbonPageGroupOpenXmlFile.Name = "ribbonPageGroupOpenXmlFile";
            this.ribbonPageGroupOpenXmlFile.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOpenXmlFile, "ribbonPageGroupOpenXmlFile");
            
            // ribbonPageGroupOpenXmlArchive
            this.ribbonPageGroupOpenXmlArchive.ItemLinks.Add(this.btnXmlOpenArchive);
            this.ribbonPageGroupOpenXmlArchive.Name = "ribbonPageGroupOpenXmlArchive";
            this.ribbonPageGroupOpenXmlArchive.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOpenXmlArchive, "ribbonPageGroupOpenXmlArchive");
				
				#endregion "--- RibbonPageGroups ---"
				#region "--- ribbonStatusBar ---"
				
				// 
				// ribbonStatusBar
				// 
				this.ribbonStatusBar.ItemLinks.Add(this.barSubItemLanguage);
				resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
				this.ribbonStatusBar.Name = "ribbonStatusBar";
				this.ribbonStatusBar.Ribbon = this.ribbon;
            
				#endregion "--- ribbonStatusBar ---"
				#region "--- PanelControl ---"
				
				// 
				// panelUserControl
				// 
				resources.ApplyResources(this.panelUserControl, "panelUserControl");
				this.panelUserControl.Name = "panelUserControl";
				
				#endregion "--- PanelControl ---"
				#endregion "--- New ---"
				#region "--- ExportViewerForm ---"
				
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.panelUserControl);
				this.Controls.Add(this.ribbonStatusBar);
				this.Controls.Add(this.ribbon);
				this.Name = "ExportViewer";
				this.Ribbon = this.ribbon;
				this.StatusBar = this.ribbonStatusBar;
			
				this.Load += new System.EventHandler(this.ExportViewerForm_Load);
				this.Shown += new System.EventHandler(this.ExportViewerForm_Shown);
				
				#endregion "--- ExportViewerForm ---"
				
				#region "--- Resume Layout ---"
			
				((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection.ImageSource)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.SharedImageCollection)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.panelUserControl)).EndInit();
				this.ResumeLayout(false);
				this.PerformLayout();
				
				#endregion "--- Resume Layout ---"
         #endregion "--- Ribbon --------------------------------------------------"
		}
		#endregion "--- Private Methodes --------------------------------------------------------------"
		
		#region "--- Fields ---"
		
		// Ribbon
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		internal DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageCsvData;
		internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenCsvFolder;
		internal BarButtonItem btnOpen;
		internal DevExpress.XtraBars.BarButtonItem btnCreateXml;
		internal DevExpress.Utils.SharedImageCollection SharedImageCollection;
		internal DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
		internal DevExpress.XtraBars.BarButtonItem btnCsvOpenFolder;
		internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenCsvArchive;
		internal DevExpress.XtraBars.BarButtonItem btnCsvOpenArchive;
		internal DevExpress.XtraBars.BarButtonItem btnXmlOpenFile;
		internal DevExpress.XtraBars.BarButtonItem btnXmlOpenArchive;
		internal DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageXmlData;
		internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenXmlFile;
		internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOpenXmlArchive;
		internal DevExpress.XtraBars.BarSubItem barSubItemLanguage;
		internal DevExpress.XtraBars.BarButtonItem btnEn;
		internal DevExpress.XtraBars.BarButtonItem btnCs;
		internal DevExpress.XtraBars.BarButtonItem btnDe;
		internal DevExpress.XtraBars.BarButtonItem btnFi;
		internal DevExpress.XtraBars.BarButtonItem btnFr;
		internal DevExpress.XtraBars.BarButtonItem btnNl;
		internal DevExpress.XtraBars.BarCheckItem barCheckItemCsvGroupPanel;
		internal DevExpress.XtraBars.BarCheckItem barCheckItemCsvFindPanel;
		internal DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOptions;
		
		// Other
		private DevExpress.Utils.ToolTipController toolTipController;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		
		private DevExpress.XtraEditors.PanelControl panelUserControl;
		
		#region "--- Application Menu ---"
		private DevExpress.XtraBars.BarButtonItem btnExitApplication;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
		private DevExpress.XtraBars.BarButtonItem btnInfo;
		#endregion "--- Application Menu ---"

      /// <summary>
      ///  Required designer variable.
      /// </summary>
      private IContainer components = null;
		
      #endregion "--- Fields ---"
	}
	
	#endregion "--- Class ExportViewer ---------------------------------------------------------"
}

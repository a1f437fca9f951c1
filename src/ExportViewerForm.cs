/*
 * Runs the ribbon main window and swaps CSV or XML viewer controls into its panel. On load it
 * picks the language item matching the thread's UI culture (English if none match), restores the
 * CSV panel options from UserSettings and maximizes. Language and CSV option changes go out
 * through UICultureChanged and CsvOptionsChanged so hosted controls can react, and they are
 * written back through Tools.SaveUserSettings. UserSettings must be assigned before the form
 * loads, since Load and the handlers dereference it without a check. m_isInitializing stays true
 * from construction until Shown, so the language pick and option restore done during Load are not
 * saved or broadcast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using Jalbeno.ExportViewer.Csv;
using Jalbeno.ExportViewer.Properties;
using Jalbeno.ExportViewer.Xml;

namespace Jalbeno.ExportViewer
{
	#region "--- Class ExportViewerForm -----------------------------------------------------------"
	
	public partial class ExportViewerForm : RibbonForm
	{
		#region "--- Delegates ---"
		
		public delegate void UICultureChangedEventHandler(object sender, UICultureChangedEventArgs e);
		public event UICultureChangedEventHandler UICultureChanged;

		public delegate void CsvOptionsChangedEventHandler(object sender, CsvOptionsChangedEventArgs e);
		public event CsvOptionsChangedEventHandler CsvOptionsChanged;

      #endregion "--- Delegates ---"
		
		#region "--- Methods ---------------------------------------------------------------------"
			
		public ExportViewerForm()
		{
			// Set before InitializeComponent so it is already true when Load simulates clicks and
			// changes check states.
			this.m_isInitializing = true;
			this.InitializeComponent();
		}
		
		#endregion "--- Methods ---------------------------------------------------------------------"
		
		#region "--- Properties ---"
		
		public ExportViewerUserSettings UserSettings { get; set; }

      #endregion "--- Properties ---"
		
		#region "--- Private Methods -------------------------------------------------------------"
				
		/// <summary>
		/// Compares the thread's two-letter UI language with each language item's Tag and clicks
		/// the first match, which runs btnLanguage_ItemClick. For example, a "de-AT" culture gives
		/// "de" and selects btnDe.
		/// </summary>
		private void SetLanguageToDefaultSystemLanguage()
		{
			string twoLetterIso = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
			
			foreach (BarButtonItemLink barButtonItemLink in barSubItemLanguage.ItemLinks)
			{
				if (barButtonItemLink.Item.Tag as string == twoLetterIso)
				{
					barButtonItemLink.Item.PerformClick();
					return;
				}
			}
			
			// No tag matched, so English is the fallback.
			btnEn.PerformClick();
		}
				
		private void ExportViewerForm_Load(object sender, EventArgs e)
		{
			this.SetLanguageToDefaultSystemLanguage();
			// Setting Checked here raises CheckedChanged, but that handler returns early while
			// m_isInitializing is true, so nothing is broadcast or saved.
			this.barCheckItemCsvFindPanel.Checked = this.UserSettings.ShowCsvFindPanel;
			this.barCheckItemCsvGroupPanel.Checked = this.UserSettings.ShowCsvGroupPanel;
			this.WindowState = FormWindowState.Maximized;
		}
		
		/// <summary>
		/// Both CSV buttons share this handler, and e.Item picks the dialog. The folder dialog
		/// starts at the last directory, or else at the folder of the last zip. The archive dialog
		/// prefers the last zip, or else the last directory. Settings are saved before the result
		/// is checked, so a cancelled dialog still stores whatever path the dialog returned.
		/// </summary>
		private void btnCsvOpen_ItemClick(object sender, ItemClickEventArgs e)
		{
			DialogResult dialogResult = DialogResult.None;
			String filePath = String.Empty;
			
			if (e.Item.Equals(btnCsvOpenFolder))
			{
				if (!String.IsNullOrEmpty(this.UserSettings.LastCsvDirectory))
				{
					folderBrowserDialog.SelectedPath = this.UserSettings.LastCsvDirectory;
				}
				else if (!String.IsNullOrEmpty(this.UserSettings.LastCsvZipFile))
				{
					folderBrowserDialog.SelectedPath = Path.GetDirectoryName(this.UserSettings.LastCsvZipFile);
				}
				
				dialogResult = folderBrowserDialog.ShowDialog(this);
				filePath = folderBrowserDialog.SelectedPath;
				this.UserSettings.LastCsvDirectory = filePath;
			}
			else if (e.Item.Equals(btnCsvOpenArchive))
			{
				if (!String.IsNullOrEmpty(this.UserSettings.LastCsvZipFile))
				{
					openFileDialog.InitialDirectory = Path.GetDirectoryName(this.UserSettings.LastCsvZipFile);
					openFileDialog.FileName = Path.GetFileName(this.UserSettings.LastCsvZipFile);
				}
				else if(!String.IsNullOrEmpty(this.UserSettings.LastCsvDirectory))
				{
					openFileDialog.InitialDirectory = this.UserSettings.LastCsvDirectory;
				}
				
				dialogResult = openFileDialog.ShowDialog(this);
				filePath = openFileDialog.FileName;
				this.UserSettings.LastCsvZipFile = filePath;
			}
			
			Tools.SaveUserSettings(this.UserSettings);
			
			if(dialogResult != DialogResult.OK)
			{
				return;
			}
			
			CsvUserControl csvUserControl = new CsvUserControl(filePath, this);
			
			// When no valid data is found, the old viewer stays in the panel.
			if (!csvUserControl.HasValidData)
			{
				XtraMessageBox.Show(Resources.ExportViewer_NoValidDataFound);
				return;
			}
			
			// Only the first control whose exact type is CsvUserControl is disposed. Disposing it
			// also removes it from the panel's Controls collection.
			int? i = CheckCollectionForType(this.panelUserControl.Controls, typeof(CsvUserControl));
			
			if(i.HasValue)
			{
				this.panelUserControl.Controls[i.Value].Dispose();
			}
			
			this.panelUserControl.Controls.Add(csvUserControl);
			// Pushes the current check states so the new control starts with the same panel
			// options as the ribbon.
			this.CsvOptionsChanged(this, new CsvOptionsChangedEventArgs(barCheckItemCsvGroupPanel.Checked, barCheckItemCsvFindPanel.Checked));
			this.m_activeUserControl = csvUserControl;
		}
		
		private void btnXmlOpenFile_ItemClick(object sender, ItemClickEventArgs e)
		{
			XmlUserControl xmlUserControl = new XmlUserControl(@"D:\Projects\Jalbeno v4\Dev-BM\Export Viewer\Beispiele\Xml\bso.xml", this);
			
			int? i = CheckCollectionForType(this.panelUserControl.Controls, typeof(XmlUserControl));
			
			if(i.HasValue)
			{
				this.panelUserControl.Controls[i.Value].Dispose();
			}
			
			this.panelUserControl.Controls.Add(xmlUserControl);
			this.m_activeUserControl = xmlUserControl;
		}
		
		/// <summary>
		/// Returns the position of the first element whose runtime type equals t exactly, so
		/// subclasses do not match. Returns null for an empty collection or when nothing matches.
		/// </summary>
		private int? CheckCollectionForType(System.Collections.IEnumerable collection, Type t)
		{
			int index = 0;
			
			foreach(object o in collection)
			{
				if(o.GetType() == t)
				{
					return index;
				}
				
				index++;
			}
			
			return null;
		}
		
		/// <summary>
		/// Copies the clicked item's caption, image and culture tag onto the status bar submenu, so
		/// it shows the current language and its Tag drives ChangeLanguage.
		/// </summary>
		private void btnLanguage_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.barSubItemLanguage.Caption = e.Item.Caption;
			this.barSubItemLanguage.ImageIndex = e.Item.ImageIndex;
			this.barSubItemLanguage.Tag = e.Item.Tag;
			this.ChangeLanguage();
			
			if(this.m_isInitializing)
			{
				return;
			}
			
			Tools.SaveUserSettings(this.UserSettings);
		}
		
      /// <summary>
      /// Builds a culture from the submenu's Tag (for example "fr") and makes it the thread's UI
      /// culture. It records the two-letter name in UserSettings and then notifies subscribers.
      /// </summary>
      private void ChangeLanguage()
		{
			CultureInfo ci = new CultureInfo(this.barSubItemLanguage.Tag.ToString());
			Thread.CurrentThread.CurrentUICulture = ci;
			
			this.UserSettings.UICulture = ci.TwoLetterISOLanguageName;
			UICultureChanged?.Invoke(this, new UICultureChangedEventArgs(ci));
		}
		
		/// <summary>
		/// Shared by both check items: it always reports both states together and persists both.
		/// </summary>
		private void barCsvCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if(m_isInitializing)
			{
				return;
			}
			
			CsvOptionsChanged?.Invoke(this, new CsvOptionsChangedEventArgs(barCheckItemCsvGroupPanel.Checked, barCheckItemCsvFindPanel.Checked));
			this.UserSettings.ShowCsvGroupPanel = barCheckItemCsvGroupPanel.Checked;
			this.UserSettings.ShowCsvFindPanel = barCheckItemCsvFindPanel.Checked;
			Tools.SaveUserSettings(this.UserSettings);
		}
		
		private void ExportViewerForm_Shown(object sender, EventArgs e)
		{
			// From now on, user changes to language and options are saved.
			m_isInitializing = false;
		}
		
		#region "--- Application Menu ---"
		
		private void btnInfo_ItemClick(object sender, ItemClickEventArgs e)
		{
			AboutDialog f = new AboutDialog();
			f.ShowDialog(this);
		}
		
		private void btnExitApplication_ItemClick(object sender, ItemClickEventArgs e)
		{
			Application.Exit();
		}
		
		#endregion "--- Application Menu ---"
		
      #endregion "--- Private Methods -------------------------------------------------------------"
		
		#region "--- Fields ---"
		
		/// <summary>
		/// The viewer most recently added to panelUserControl.
		/// </summary>
		private DevExpress.XtraEditors.XtraUserControl m_activeUserControl;
		private bool m_isInitializing;
		
      #endregion "--- Fields ---"
	}
	
	#endregion "--- Class ExportViewerForm ---"
}

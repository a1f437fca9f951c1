/*
 * Static helpers for the viewer. User and import settings are XML files in a folder under the
 * roaming application-data directory, and loading a file that does not exist yet gives a fresh
 * default object. The class also extracts zip archives, opens files or links in the desktop's
 * default program, and reads the entry assembly's version.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;

namespace Jalbeno.ExportViewer
{
	public static class Tools
	{
		private static readonly string SettingsDirectory = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Jalbeno", "ExportViewer");
		
		private static readonly string UserSettingsPath = Path.Combine(SettingsDirectory, "UserSettings.xml");
		private static readonly string ImportSettingsPath = Path.Combine(SettingsDirectory, "ImportSettings.xml");
		
		public static ExportViewerUserSettings LoadUserSettings()
		{
			return LoadSettings<ExportViewerUserSettings>(UserSettingsPath);
		}
		
		public static void SaveUserSettings(ExportViewerUserSettings settings)
		{
			// Creates the settings folder on first save; it does nothing if the folder exists. The
			// StreamWriter then replaces any earlier file.
			Directory.CreateDirectory(SettingsDirectory);
			using (var writer = new StreamWriter(UserSettingsPath))
			{
				new XmlSerializer(typeof(ExportViewerUserSettings)).Serialize(writer, settings);
			}
		}
		
		public static ImportSettings LoadImportSettings()
		{
			return LoadSettings<ImportSettings>(ImportSettingsPath);
		}
		
		public static void UnzipDataSourceToDirectory(string zipPath, string directory)
		{
			new FastZip().ExtractZip(zipPath, directory, null);
		}
		
		/// <summary>
		///  Opens a file or a link with the desktop's default program. Mono's shell execute never
		///  reaches xdg-open for a document or a link, so on Linux xdg-open is started directly.
		/// </summary>
		public static void OpenWithDefaultProgram(string fileOrLink)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// The argument is wrapped in double quotes so that a path with spaces reaches
				// xdg-open as one argument.
				Process.Start("xdg-open", "\"" + fileOrLink + "\"");
				return;
			}
			
			// On Windows the shell opens the file or URL with its associated program.
			Process.Start(fileOrLink);
		}
		
		public static string GetEntryAssemblyVersion()
		{
			return Assembly.GetEntryAssembly().GetName().Version.ToString();
		}
		
		/// <summary>
		/// A missing file gives new T() with its property initializers, such as both panels shown.
		/// A file that exists but is not valid XML for T makes XmlSerializer throw
		/// InvalidOperationException.
		/// </summary>
		private static T LoadSettings<T>(string path) where T : new()
		{
			if (!File.Exists(path))
			{
				return new T();
			}
			
			using (var reader = new StreamReader(path))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
			}
		}
	}
}

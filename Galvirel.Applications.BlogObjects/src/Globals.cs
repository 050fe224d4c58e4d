using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Mail;
using System.Collections;
using System.Security.Cryptography;
using System.Reflection;
using System.Windows.Forms;

namespace Galvirel.Applications.BlogObjects {
	/// <summary>
	/// Class for general BlogObjects2 Globals and some static helper methods
	/// </summary>
	public class Globals {

		/// <summary>
		/// Public App key for the download service
		/// </summary>
		public const string AppKey = "YOUR-APP-KEY";

		// private flag for if we should perform auto backups
		private static bool autoBackup = true;
		/// <summary>
		/// Should Blog Application Manager perform automated backups of post drafts?
		/// </summary>
		public static bool AutoBackup {
			get {
				return autoBackup;
			}
			set {
				autoBackup = value;
			}
		}

		private static Hashtable appGlobals = new Hashtable();
		private static Thread bgThread = null;
		private static Hashtable resourceTypes = null;

		/// <summary>
		/// Gets the AssemblyInfo of .WebLog for caching resources in the assembly
		/// </summary>
		internal static Assembly Assembly {
			get {
				return ClassType.Assembly;
			}
		}
		/// <summary>
		/// Gets the Type of .WebLog for caching resources in the assembly
		/// </summary>
		internal static Type ClassType {
			get {
				return typeof(Globals);
			}
		}

		public static Hashtable AppGlobals {
			get {
				return appGlobals;
			}
		}

		/// <summary>
		/// Gets or sets the active thread for background operations of the app
		/// </summary>
		public static Thread BgThread {
			get {
				return bgThread;
			}
			set {
				bgThread = value;
			}
		}

		/// <summary>
		/// Get an image or text out of the embedded resources of the .WebLog assembly.
		/// </summary>
		/// <remarks>namespaced and top-level-folder path is handled automatically, simply pass the name of the resource</remarks>
		/// <param name="resName">The name of the resource to load</param>
		/// <returns>String contents of file, XmlDocument, Icon, Bitmap, or Stream depending on file extension.</returns>
		public static object GetEmbeddedResource(string resName) {
			// The extension table is built lazily on first call and shared by both overloads; it
			// is not locked, so two threads on first use could race on it.
			if (resourceTypes == null) {
				resourceTypes = new Hashtable(34, (float) 0.5);
				resourceTypes.Add("txt", 0);
				resourceTypes.Add("htm", 1);
				resourceTypes.Add("html", 2);
				resourceTypes.Add("xml", 3);
				resourceTypes.Add("config", 4);
				resourceTypes.Add("ico", 5);
				resourceTypes.Add("bmp", 6);
				resourceTypes.Add("gif", 7);
				resourceTypes.Add("jpg", 8);
				resourceTypes.Add("jpeg", 9);
				resourceTypes.Add("exif", 10);
				resourceTypes.Add("wmf", 11);
				resourceTypes.Add("emf", 12);
				resourceTypes.Add("png", 13);
				resourceTypes.Add("tif", 14);
				resourceTypes.Add("tiff", 15);
			}

			// Folder separators become dots to match manifest resource names, e.g.
			// "images/logo.png" becomes "images.logo.png".
			resName = resName.Replace("/", ".").Replace(@"\", ".");
			// The namespace is prepended unless the name already starts with it, so both short and
			// fully qualified names work.
			if (resName.IndexOf(ClassType.Namespace) != 0) {
				resName = ClassType.Namespace + "." + resName;
			}
		
			Stream str = Assembly.GetManifestResourceStream(resName);
			if (str != null) {
				// The type is taken from the text after the last dot, lowercased, so "Logo.PNG"
				// maps to "png".
				string resPath = resName.Substring(resName.LastIndexOf(@".")+1);
				string resType = resPath.ToLower();
				object resIndex = resourceTypes[resType];
				// Unknown extensions give -1 and fall through to the default, which returns the
				// raw stream to the caller.
				switch (resIndex == null ? -1 : (int) resIndex) {
					// Text types are read fully into a string; the reader and stream are not
					// disposed here.
					case 0: case 1: case 2:
						StreamReader strRdr = new StreamReader(str);
						return strRdr.ReadToEnd();
					// XML and config resources are parsed into an XmlDocument, so malformed
					// content throws here.
					case 3: case 4: {
							StreamReader xmlRdr = new StreamReader(str);
							XmlDocument doc = new XmlDocument();
							doc.LoadXml(xmlRdr.ReadToEnd());
							return doc; }
					case 5: //icon
						return new Icon(str);
					// Image formats all load as Bitmap, which keeps reading from the stream after
					// construction.
					case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: //images
						return new Bitmap(str);
					default: 
						return str;
				}
			}
			// Null means no resource with that name exists in the assembly.
			return null;
		} // GetEmbeddedResource

		/// <summary>
		/// Get an image or text out of the embedded resources of the specified assembly.
		/// </summary>
		/// <param name="assembly">Assembly to fetch resource from</param>
		/// <param name="resName">Name of resource; should be fully qualified.</param>
		/// <returns>String contents of file, XmlDocument, Icon, Bitmap, or Stream depending on file extension.</returns>
		public static object GetEmbeddedResource(Assembly assembly, string resName) {
			if (resourceTypes == null) {
				resourceTypes = new Hashtable(34, (float) 0.5);
				resourceTypes.Add("txt", 0);
				resourceTypes.Add("htm", 1);
				resourceTypes.Add("html", 2);
				resourceTypes.Add("xml", 3);
				resourceTypes.Add("config", 4);
				resourceTypes.Add("ico", 5);
				resourceTypes.Add("bmp", 6);
				resourceTypes.Add("gif", 7);
				resourceTypes.Add("jpg", 8);
				resourceTypes.Add("jpeg", 9);
				resourceTypes.Add("exif", 10);
				resourceTypes.Add("wmf", 11);
				resourceTypes.Add("emf", 12);
				resourceTypes.Add("png", 13);
				resourceTypes.Add("tif", 14);
				resourceTypes.Add("tiff", 15);
			}
		
			// Unlike the other overload no namespace is prepended, so resName must already be
			// fully qualified.
			resName = resName.Replace("/", ".").Replace(@"\", ".");
			Stream str = assembly.GetManifestResourceStream(resName); 
			if (str != null) {
				string resPath = resName.Substring(resName.LastIndexOf(@".")+1);
				string resType = resPath.ToLower();
				object resIndex = resourceTypes[resType];

				switch (resIndex == null ? -1 : (int) resIndex) {
					case 0: case 1: case 2:
						StreamReader strRdr = new StreamReader(str);
						return strRdr.ReadToEnd();
					case 3: case 4: {
										StreamReader xmlRdr = new StreamReader(str);
										XmlDocument doc = new XmlDocument();
										doc.LoadXml(xmlRdr.ReadToEnd());
										return doc; }
					case 5: //icon
						return new Icon(str);
					case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: //images
						return new Bitmap(str);
					default: 
						return str;
				}
			}
			return null;
		} // GetEmbeddedResource

		private static bool bWindowsUI = true;
		/// <summary>
		/// Gets or sets a value indicating whether this is a Windows GUI application.
		/// </summary>
		public static bool WindowsUI {
			get {
				return bWindowsUI;
			}
			set {
				bWindowsUI = value;
			}
		}

		public static string BaseDirectory = "";

		private static SaveFileDialog sfd = null;
		/// <summary>
		/// Save File dialog used by the app to save files (as it speaks to the app level of aggregation)
		/// </summary>
		public static SaveFileDialog SaveFileDialog {
			get {
				// A single dialog is created on first use and reused, so settings such as the last
				// folder carry over between saves.
				if (sfd == null) {
					sfd = new SaveFileDialog();
				}
				return sfd;
			}
		}

		private static string sDefLang = "en-us";
		public static string DefaultLanguage {
			get {
				return sDefLang;
			}
			set {
				sDefLang = value;
			}
		}

		/// <summary>
		/// Try and load the drop types if something like sg.exe exists in the dll
		/// </summary>
		/// <returns>if the dll exists and the drop types successfully loaded, false otherwise</returns>
		private static bool bDropTypesLoaded = Galvirel.Applications.BlogObjects.Publishing.Drop.TryLoadDropTypes();
		
		/// <summary>
		/// Gets a value indicating whether any blogging drops are loaded into the publisher
		/// </summary>
		public static bool DropTypesLoaded {
			get {
				return bDropTypesLoaded;
			}
		}


		/// <summary>
		/// Get the app startup path in a way that is flowed through the app
		/// </summary>
		/// <returns>Path of app startup</returns>
		static string GetAppStartupPath() {
			// Fallback used when not running as a Windows UI or when the startup path cannot be
			// read.
			string sAppStartPath = @"C:\";
			if (WindowsUI) {
				try {
					sAppStartPath = System.Windows.Forms.Application.StartupPath;
				} catch {
					//nop
				}
			}
			return sAppStartPath;
		}

		/// <summary>
		/// Static fields initialize in textual order: this must stay above userPath, which reads
		/// AppStartPath.
		/// </summary>
		static string sAppStartPath = GetAppStartupPath();
		public static string AppStartPath {
			get {
				// Setting AppStartPath to null makes the next read recompute it.
				if (sAppStartPath == null) {
					sAppStartPath = GetAppStartupPath();
				}
				return sAppStartPath;
			}
			set {
				sAppStartPath = value;
			}
		}

		/// <summary>
		/// The user path is copied once at type initialization; later changes to AppStartPath do
		/// not move it.
		/// </summary>
		static string userPath = AppStartPath;
		/// <summary>
		/// The path to the directory where profile data for the app is stored.
		/// </summary>
		public static string AppUserPath {
			get {
				return userPath;
			}
			set {
				userPath = value;
			}
		}

		private static bool bAutoLoadRemoteDropTypes = false;
		/// <summary>
		/// Gets or sets a value indicating whether to automatically load remote drop types.
		/// "Automatically" currently means "when the app is accessed"
		/// </summary>
		public static bool AutoLoadRemoteDropTypes {
			get {
				return bAutoLoadRemoteDropTypes;
			}
			set {
				// Remote drops load only on a false-to-true change, so setting true twice loads
				// them once.
				if (value && !bAutoLoadRemoteDropTypes) {
					Publishing.Drop.LoadRemoteDrops();
				}
				bAutoLoadRemoteDropTypes = value;
			}
		}
		public static string GetUsername()
		{
			return System.Environment.UserName;
		}
	}
}

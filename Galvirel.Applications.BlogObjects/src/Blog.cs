/*
 * Wraps one XML document whose blog root holds a head element, a drops element and an articles
 * element, and exposes it as settings, articles and drops that are built lazily over those nodes
 * and rebuilt after every reset. Construction or Load/LoadXml resets cached state, checks the spec
 * and version attributes and upgrades older layouts. RunInit then hooks change tracking, raises
 * Loaded and runs each drop's OnLoad script. Any BlogChanged event marks the blog dirty. Save and
 * SaveAs write the document, handling overwrite prompts, backups and the element that holds
 * removed articles. Publish and Synchronize walk the drops, forward each drop's events through
 * blog-level events for the length of the call, and merge the drops' results.
 */
using System;
using System.Web;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Xsl;
using MSScriptControl;
using System.Windows.Forms;
using Galvirel.Threading;


namespace Galvirel.Applications.BlogObjects
{
	public class Blog
	{
		#region Constants and Properties

		/// <summary>
		/// Written into the defaultCategory setting the first time DefaultCategory is read and the
		/// setting cannot be found.
		/// </summary>
		public const string DEFAULT_CATEGORY = "General";
		public static string CurrentBlogVersion
		{
			// LoadXml upgrades documents whose version is below this and rejects those above it.
			// Create and UpdateBlogVersion stamp this value into new or upgraded documents.
			get{return "2.2";}
		}
		public static string CurrentSpec
		{
			// LoadXml throws when a document's spec attribute differs from this. A document with
			// no spec attribute is accepted.
			get{return "PowerBlog.PersonalClient";}
		}

		#endregion Constants and Properties

		#region Member vars
		/// <summary>
		/// Field initializers run before the constructor body, so Create already sees this default
		/// when the parameterless constructor builds a document. No member reads the language
		/// attribute back from a loaded document.
		/// </summary>
		private string sLang = Globals.DefaultLanguage;
		public Hashtable SessionVariables = new Hashtable();
		/// <summary>
		/// Null means the ScriptControl getter hands out Util.CommonScriptControl. Eval fills this
		/// with a private engine on first use, and ResetVars sets it back to null.
		/// </summary>
		private ScriptControlClass scr = null;
		/// <summary>
		/// The constructors, Load, SaveAs and UpdateBlogVersion write this field directly, which
		/// raises no BlogChanged, unlike the Dirty setter.
		/// </summary>
		protected bool bDirty = false;
		/// <summary>
		/// Null after Unload or ResetVars. Most members dereference it, or the head node built from
		/// it, and so throw NullReferenceException in that state.
		/// </summary>
		internal XmlNode RootNode = null;
		protected string sSourceFile = "";
		private bool bSaving=false;
		/// <summary>
		/// The three wrappers here are created on first access from RootNode and set to null by
		/// ResetVars and Unload, so the next access wraps the current document.
		/// </summary>
		protected Collections.SettingsList InnerSettingsCollection = null;
		protected Galvirel.Applications.BlogObjects.Collections.MappedArticleCollection InnerArticleList = null;
		protected Collections.DropList InnerDropList = null;
		/// <summary>
		/// Cached result of the Version getter. Once it is set, later reads skip the version
		/// setting.
		/// </summary>
		private System.Version version = null;
		/// <summary>
		/// Publish clears this at its start and checks it before each drop, so it only has an
		/// effect when set while a publish is running.
		/// </summary>
		private bool bCancelPublish = false;
		private bool bBusyPublishing = false;
		/// <summary>
		/// Handed to each drop for the length of its PublishBlog call and cleared when Publish
		/// finishes.
		/// </summary>
		private Article[] userSelArticles = null;
		private bool bAutoSave = true;
		#endregion Member vars

		#region Constructors & Destructor

		/// <summary>
		/// Builds a new empty document. RunInit must come after Create because WatchChanges needs
		/// the root node to build the Settings wrapper.
		/// </summary>
		public Blog()
		{
			this.Create();
			this.bDirty=false;
			RunInit();
		}

		/// <summary>
		/// Selects the document element only if it is named blog. Unlike LoadXml, this makes no
		/// spec or version check. With no blog element, RootNode stays null, Settings returns null
		/// and WatchChanges throws NullReferenceException.
		/// </summary>
		public Blog(XmlDocument blogDoc)
		{
			RootNode = blogDoc.SelectSingleNode("blog");
			this.bDirty=false;
			RunInit();
		}
		
		/// <summary>
		/// The node is used in place, so changes made through this Blog also change the caller's
		/// document.
		/// </summary>
		public Blog(XmlNode blogNode)
		{
			this.RootNode = blogNode;
			this.bDirty=false;
			RunInit();
		}

		public Blog(string blogFile)
		{
			// Load runs RunInit itself.
			this.Load(blogFile);
			this.bDirty=false;
		}

		/// <summary>
		/// Runs on the finalizer thread and only drops references and unloads the two collections.
		/// It does not save.
		/// </summary>
		~Blog()
		{
			this.Unload();
		}

		/// <summary>
		/// After this, RootNode is null and Settings returns null until the object is loaded again.
		/// </summary>
		internal void Unload()
		{
			this.RootNode = null;
			if(this.InnerArticleList != null)
				this.InnerArticleList.Unload();
			this.InnerArticleList = null;
			if(this.InnerDropList != null)
				this.InnerDropList.Unload();
			this.InnerDropList = null;
			this.InnerSettingsCollection = null;
		}

		/// <summary>
		/// WatchChanges comes first so that changes made by Loaded handlers or OnLoad scripts
		/// already mark the blog dirty. Each LoadXml call runs this again on the fresh Settings
		/// wrapper.
		/// </summary>
		private void RunInit()
		{
			this.WatchChanges();
			this.RaiseLoaded();
		}

		private void RaiseLoaded()
		{
			// Loaded subscribers run before any drop's OnLoad script.
			if(this.Loaded != null)
				this.Loaded(this, new EventArgs());
			//execute onLoad scripts
			//iterate through drops
			
			for(int i=0; i < this.Drops.Count; i++)
			{
				//drop onLoad
				Galvirel.Applications.BlogObjects.Publishing.Drop d = this.Drops[i];
				// Drops with no OnLoad script, or an empty one, are skipped.
				Script onLoad = d.Scripts["OnLoad"];
				if(onLoad != null && onLoad.Value != "")
				{
					// UI is allowed while the script runs, and the previous AllowUI value is put
					// back afterwards. If Execute throws, the restore is skipped and the exception
					// leaves the constructor or LoadXml.
					bool allowUI = onLoad.ScriptControl.AllowUI;
					onLoad.ScriptControl.AllowUI = true;
					onLoad.Execute(ScriptControl, this, d, null, null, new DictionaryEntry[] {});
					onLoad.ScriptControl.AllowUI = allowUI;
				}
			}
			
		}

		/// <summary>
		/// Only head and articles are created here. The drops element is added later, right after
		/// head, the first time DropsNode is read.
		/// </summary>
		private void Create()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n"
				+ "<blog id=\"" 
				+ Util.CreateId("BLOG")
				+ "\" spec=\""
				+ CurrentSpec
				+ "\" language=\""
				+ this.Language
				+ "\" version=\""
				+ CurrentBlogVersion
				+ "\">"
				+ "\t<head></head>"
				+ "\t<articles></articles>"
				+ "</blog>");
			RootNode = doc.SelectSingleNode("/blog");
		}
		#endregion Constructors & Destructor

		#region String conversion
		/// <summary>
		/// Reading Id can generate and store a new id when the setting is blank, so ToString may
		/// change settings. When Name or Id throws, for example after Unload has cleared RootNode,
		/// the type name is returned instead.
		/// </summary>
		public override string ToString()
		{
			try
			{
				if(Name != "")
					return Name + " (" + this.Id + ")";
				else
					return base.ToString ();
			}
			catch
			{
				return base.ToString ();
			}
		}
		#endregion

		#region Utility Functions and Properties (Clone() is one..)

		/// <summary>
		/// Stored as the seperateBodies attribute of the articles element and parsed with
		/// MiscUtil.CBln.
		/// </summary>
		public bool SeperateArticleBodies
		{
			get{return Galvirel.MiscUtil.CBln(Galvirel.XmlUtil.GetXmlAttribute(this.ArticlesNode, "seperateBodies"));}
			set
			{
				bool changed = (value != Galvirel.MiscUtil.CBln(Galvirel.XmlUtil.GetXmlAttribute(this.ArticlesNode, "seperateBodies")));
				// All bodies are read while the old storage mode is still in force, and after the
				// attribute flips each body is assigned back so it is stored the new way. Setting
				// the same value only rewrites the attribute, though every body is still read.
				ArrayList articleBodies = new ArrayList();
				for(int i=0; i < this.Articles.Count; i++)
				{
					Article a = this.Articles[i];
					articleBodies.Add(a.Body);
				}
				
				// bool.ToString writes True or False.
				Galvirel.XmlUtil.SetXmlAttribute(this.ArticlesNode, "seperateBodies", value.ToString());
				
				//write the bodies back so they are stored the new way
				if(changed == true)
				{
					for(int i=0; i < this.Articles.Count; i++)
					{
						Article a = this.Articles[i];
						a.Body = (string)articleBodies[i];
					}
				}
			}
		}
		/// <summary>
		/// Stored as the bodyFilesDir attribute of the articles element. The fallbacks below are
		/// returned but never written back.
		/// </summary>
		public string BodyFilesDir
		{
			get
			{
				string val = Galvirel.XmlUtil.GetXmlAttribute(this.ArticlesNode, "bodyFilesDir");
				if(val == "")
				{
					string sLocalFile = SourceFile;
					// A file URL is turned into a local path before the existence check.
					if(sLocalFile.StartsWith("file://"))
						sLocalFile = Util.FileUrlDecode(sLocalFile);

					if(File.Exists(sLocalFile))
					{
						// Example: for C:\b\x.blog, if GetFileExtension returns .blog, the
						// extension is cut and " Files\bodies" is appended, giving C:\b\x
						// Files\bodies. With no existing source file, the TEMP environment
						// variable is used instead.
						val = sLocalFile;

						//remove extension
						val = val.Substring(0, val.Length-Galvirel.MiscUtil.GetFileExtension(val, false).Length);

						//add Files dir
						val += " Files\\bodies";
					}
					else
						val = System.Environment.GetEnvironmentVariable("TEMP");
				}
				return val;
			}
			set{Galvirel.XmlUtil.SetXmlAttribute(this.ArticlesNode, "bodyFilesDir", value);}
		}

		/// <summary>
		/// Full copy that keeps articles, drops and the drops' loginId and password attributes.
		/// </summary>
		public Blog Clone()
		{
			return Clone(false, null, false, false, false);
		}
		
		/// <summary>
		/// Keeps drops but removes their loginId and password attributes.
		/// </summary>
		public Blog Clone(bool stripArticles)
		{
			return Clone(false, null, stripArticles, false, true);
		}

		/// <summary>
		/// Drop credentials are stripped only together with the drops themselves, so Clone(x,
		/// false) keeps loginId and password while Clone(x) removes them.
		/// </summary>
		public Blog Clone(bool stripArticles, bool stripDrops)
		{
			return Clone(false, null, stripArticles, stripDrops, stripDrops==true);
		}

		public Blog Clone(bool stripArticles, bool stripDrops, bool stripDropAuthInfo)
		{
			return Clone(false, null, stripArticles, stripDrops, stripDropAuthInfo);
		}
		/// <summary>
		/// GetByNameThrowable throws when the setting is missing. The catch then writes General
		/// into the setting, so the first read can change the document.
		/// </summary>
		public string DefaultCategory
		{
			get
			{
				try
				{
					return this.Settings.GetByNameThrowable("defaultCategory");
				}
				catch
				{
					this.Settings["defaultCategory"] = DEFAULT_CATEGORY;
					return DEFAULT_CATEGORY;
				}
			} 
			set{this.Settings["defaultCategory"] = value;}
		}

		/// <summary>
		/// Copies by re-parsing OuterXml, so the clone shares no nodes with this blog and starts
		/// with an empty SourceFile.
		/// </summary>
		public Blog Clone(bool separateBodies, string bodyFilesDir, bool stripArticles, bool stripDrops, bool stripDropAuthInfo)
		{
			XmlDocument newDoc = new XmlDocument();
			newDoc.LoadXml(this.BlogNode.OuterXml);
			// Despite its name, this variable holds the articles element, and emptying its
			// InnerXml drops every article.
			XmlNode newBlogNode = newDoc.SelectSingleNode("/blog/articles");
			
			if(stripArticles == true && newBlogNode != null)
				newBlogNode.InnerXml = "";
		
			XmlNode dropsNode = newDoc.SelectSingleNode("/blog/drops");
			if(stripDrops == true)
			{
				if(dropsNode != null)
					dropsNode.InnerXml = "";
			}
			else if(stripDropAuthInfo == true && dropsNode != null)
			{
				// Only loginId and password attributes on direct children of drops are removed.
				// Other attributes stay.
				foreach(XmlNode dropNode in dropsNode.ChildNodes)
				{
					if(dropNode.Attributes["loginId"] != null)
						dropNode.Attributes.Remove(dropNode.Attributes["loginId"]);
					if(dropNode.Attributes["password"] != null)
						dropNode.Attributes.Remove(dropNode.Attributes["password"]);
				}
			}
			// The clone goes through the XmlDocument constructor, so it skips the spec and version
			// checks. It still runs RunInit, including the OnLoad scripts of any drops kept in the
			// copy.
			Blog cloneBlog = new Blog(newDoc);
			if(separateBodies == true)
			{
				// The directory is assigned before the flag, so it is already in place when the
				// SeperateArticleBodies setter rewrites the bodies.
				cloneBlog.BodyFilesDir = bodyFilesDir;
				cloneBlog.SeperateArticleBodies = true;
			}
			return cloneBlog;
		}
		#endregion Utility Functions

		#region Events

		/// <summary>
		/// Allows other elements in an app to watch the addition of a new articleAdd events
		/// </summary>
		public event ArticleEventHandler ArticleAdded;

		/// <summary>
		/// Allows other elements in an app to watch the removal of an articles
		/// </summary>
		public event ArticleEventHandler ArticleRemoved;
		/// <summary>
		/// Raised only through ArticleDeletedStateChange, with this blog as sender.
		/// </summary>
		public event ArticleEventHandler ArticleDeletedStateChanged;

		/// <summary>
		/// Fires at any change of a blog's property modification
		/// </summary>
		public event ElementModifiedEventHandler BlogChanged;

		/// <summary>
		/// Fires at any change of an article's property modification
		/// </summary>
		public event ElementModifiedEventHandler ArticleChanged;

		/// <summary>
		/// Fires at any change of any New Article's property modification
		/// </summary>
		public event StringModifiedEventHandler ArticleSettingChanged;

		/// <summary>
		/// Receives every change forwarded from the Settings wrapper, with the wrapper as sender,
		/// plus the Name setter's own event, whose NewValue handlers may replace.
		/// </summary>
		public event StringModifiedEventHandler SettingChanged;

		/// <summary>
		/// Raised by the Id setter before the new id is stored, with the old and new values.
		/// </summary>
		public event ObjectChangeEventHandler ID_Reset;

		public event LogEventHandler OtherLogEvent;

		/// <summary>
		/// Paired with SaveStopped through the bSaving flag, as described at RaiseSaveStarted.
		/// </summary>
		public event EventHandler SaveStarted;

		public event EventHandler SaveStopped;

		public event Publishing.Drop.DropEventHandler DropEvent;

		public event EventHandler Loaded;

		/// <summary>
		/// Raised only when the blog has at least one drop.
		/// </summary>
		public event EventHandler PublishStarted;

		/// <summary>
		/// Raised once per drop by Publish, and also for every PublishBlogProgress event of the
		/// drop being published.
		/// </summary>
		public event StatusUpdateEventHandler PublishProgress;

		public event Publishing.Drop.PublishResultsEventHandler PublishStopped;

		/// <summary>
		/// The Drop* events here are re-raised from the drop being published or synchronized, with
		/// this blog as sender. DropArticlePublishedStateChanged alone keeps the drop's original
		/// sender.
		/// </summary>
		public event Publishing.Drop.PublishEventHandler DropPublishStarted;

		public event StatusUpdateEventHandler DropPublishBlogProgress;

		public event StatusUpdateEventHandler DropPublishArticleProgress;

		public event Publishing.Drop.PublishResultsEventHandler DropPublishStopped;

		/// <summary>
		/// With no subscriber, the drop's credential request is cancelled.
		/// </summary>
		public event Publishing.CredentialsRequestedEventHandler DropCredentialsRequested;

		public event Publishing.Drop.DropLogEventHandler DropLogEvent;

		public event Article.ArticleEventHandler DropArticlePublishedStateChanged;

		public event Publishing.Drop.DropEventHandler DropSynchronizeStarted;

		public event StatusUpdateEventHandler DropSynchronizeProgress;

		public event Publishing.Drop.DropEventHandler DropSynchronizeStopped;

		/// <summary>
		/// Saving and Saved carry the destination path. Saving fires before the write, and Saved
		/// only after a successful one.
		/// </summary>
		public event DescribedEventHandler Saving;

		public event DescribedEventHandler Saved;

		#endregion Events

		#region Blog Overrides
		internal void ArticleDeletedStateChange(Article art)
		{
			if(ArticleDeletedStateChanged != null)
				ArticleDeletedStateChanged(this, new ArticleEventArgs(art));
		}
		/// <summary>
		/// Sets the initial ISO-639 language culture of the blog.
		/// </summary>
		public string Language
		{
			get{return this.sLang;}
			set{this.sLang = value;}
		}

		/// <summary>
		/// Needs a non-null Settings, so RootNode must be set before this runs.
		/// </summary>
		protected void WatchChanges()
		{
			this.BlogChanged += new ElementModifiedEventHandler(InnerBlogChangedHandler);
			this.Settings.SettingChanged += new StringModifiedEventHandler(Settings_OnChanged);
		}

		private void Settings_OnChanged(object sender, StringModifiedEventArgs e)
		{
			if(this.SettingChanged != null)
				this.SettingChanged(sender, e);
		}

		/// <summary>
		/// Re-raising as BlogChanged also marks the blog dirty through InnerBlogChangedHandler.
		/// </summary>
		private void Article_OnChanged(object sender, ElementModifiedEventArgs e)
		{
			if(this.BlogChanged != null)
				this.BlogChanged(sender, e);
		}

		/// <summary>
		/// Every BlogChanged event, whatever its element or action, sets the dirty flag.
		/// </summary>
		private void InnerBlogChangedHandler(object sender, ElementModifiedEventArgs e)
		{
			this.bDirty = true;
		}
		
		/// <summary>
		/// The article is the sender and the action is always Modified. No event object is built
		/// when nobody listens.
		/// </summary>
		internal void RaiseArticleChanged(Article ba, string elementName, object elementValue)
		{
			if(this.ArticleChanged != null)
			{
				ElementModifiedEventArgs ea = new ElementModifiedEventArgs(elementName, "Modified", elementValue);
				this.ArticleChanged(ba, ea);
			}
		}

		internal void RaiseArticleSettingChanged(object sender, StringModifiedEventArgs e)
		{
			// The sender must be an Article; anything else throws InvalidCastException before
			// subscribers are checked.
			Article ba = (Article)sender;
			if(this.ArticleSettingChanged != null)
			{
				this.ArticleSettingChanged(ba, e);
			}
		}

		/// <summary>
		/// The ScriptControl engine used to evaluate scripts on publishing.
		/// </summary>
		public MSScriptControl.ScriptControlClass ScriptControl
		{
			get{
				// Setting the property to null puts callers back on the shared
				// Util.CommonScriptControl.
				if(this.scr == null)
					return Util.CommonScriptControl;

				return this.scr;
			}
			set{this.scr = value;}
		}

		/// <summary>
		/// Specifies whether the blog has been changed since the last save.
		/// </summary>
		public bool Dirty
		{
			get
			{
				return this.bDirty;
			}

			set
			{
				// The event fires only when the value actually changes.
				if(value != this.bDirty)
				{
					this.bDirty = value;
					if(this.BlogChanged != null)
						this.BlogChanged(this, new ElementModifiedEventArgs("Dirty", "Modified", this.bDirty));
				}
			}
		}

		private void ResetVars()
		{
			this.InnerArticleList = null;
			this.InnerDropList = null;
			this.InnerSettingsCollection = null;
			this.sSourceFile = "";
			this.RootNode = null;
			// The property setter only assigns the field, so a private engine created by Eval is
			// dropped here.
			this.ScriptControl = null;
			this.bDirty = false;
		}

		/// <summary>
		/// Read XML from specified filename.
		/// </summary>
		public void Load(string blogFile)
		{
			// Checked before ResetVars, so a missing file leaves the current content untouched.
			if(!File.Exists(blogFile))
				throw new FileNotFoundException();

			this.ResetVars();

			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(blogFile);
			// The path is set before LoadXml so an upgrade can back up this file, and LoadXml is
			// told to keep it.
			this.sSourceFile = blogFile;
			this.LoadXml(xDoc, false);
			this.bDirty = false;
		}

		/// <summary>
		/// Builds a backup path next to the source file. With version 2.0, C:\b\x.blog gives C:\b\x
		/// (deprecated v2.0).blog when GetFileExtension returns .blog. If that file exists, [0],
		/// [1] and so on are added until a free name is found.
		/// </summary>
		private string CreateDeprecFilename(string baseName, System.Version oldVersion)
		{
			string destDir =  MiscUtil.GetFileDir(baseName);
			string ext =  MiscUtil.GetFileExtension(baseName, false);
			string newFile = MiscUtil.GetFileName(baseName);
			newFile = newFile.Substring(0, newFile.Length-ext.Length);
			string destFile = destDir + "\\" + newFile + " (deprecated v" + oldVersion.ToString() + ")" + ext;
			int ii=0;
			while(File.Exists(destFile))
			{
				// The loop uses the Version property, which during UpdateBlogVersion holds the
				// document version that LoadXml stored.
				destFile = destDir + "\\" + newFile + " (deprecated v" + Version.ToString() + ")[" + ii.ToString() + "]" + ext;
				ii++;
			}
			return destFile;
		}
		/// <summary>
		/// Parses XML and loads object with data from valid combo blog/page file from XML string.
		/// </summary>
		public void LoadXml(string blogXml)
		{
			// A bare string has no file behind it, so the source file is cleared.
			this.LoadXml(blogXml, true);
		}

		public void LoadXml(string blogXml, bool resetSourceFile)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.LoadXml(blogXml);
			this.LoadXml(xDoc, resetSourceFile);
		}

		/// <summary>
		/// Parses XML and loads object with data from valid combo blog/page file from XmlDocument object.
		/// </summary>
		public void LoadXml(XmlDocument xDoc, bool resetSourceFile)
		{
			//reset object
			string sf = this.sSourceFile;
			// The source path is saved before ResetVars clears it and restored when
			// resetSourceFile is false.
			this.ResetVars();
			if(!resetSourceFile)
				this.sSourceFile = sf;

			XmlNode rootNode;
			// With no blog root, RootNode stays null. When the spec or version is refused,
			// RootNode already points at the rejected root. In both cases the object stays reset
			// and RunInit does not run.
			rootNode = xDoc.SelectSingleNode("/blog");
				if(rootNode != null)
				{
					RootNode = rootNode;
					XmlAttribute header1 = (XmlAttribute)rootNode.Attributes["spec"];
					if(header1 != null)
					{
						if(header1.Value != CurrentSpec)
							throw new Exception("Invalid blog file type: " + header1.Value);
					}

					// A missing version attribute counts as 0.1, so such a document always goes
					// through the upgrade.
					string readVersion = "0.1";
					if(rootNode.Attributes["version"] != null)
						readVersion = rootNode.Attributes["version"].Value;

					//strip build/revision numbers.
					if(readVersion.LastIndexOf(".") != readVersion.IndexOf("."))
						readVersion = readVersion.Substring(0, readVersion.IndexOf(".", readVersion.IndexOf(".")+1));
					

					//compare current version with read version - update if necessary.
					System.Version docVersion = new System.Version(readVersion);
					System.Version appVersion = new System.Version(CurrentBlogVersion);
					
					// Version is set to the document's version first because UpdateBlogVersion
					// reads it as the version being upgraded from.
					if(docVersion < appVersion)
					{
						this.Version = docVersion;
						this.UpdateBlogVersion();
					}
					else if(docVersion > appVersion)
						throw new Exception("Invalid blog version. This blog file version is newer than the PowerBlog BlogObjects class library.");
				}
				else
					throw new Exception("Invalid blog format.");
			
			// RunInit runs after any upgrade, so OnLoad scripts see the converted drops.
			this.RunInit();

			//cache dates
			System.Threading.Thread datesThread = new System.Threading.Thread(new System.Threading.ThreadStart(CacheDates));
			// A new thread is always started. It is recorded in Globals.BgThread only if none is
			// recorded, or if the recorded one is still not alive after a 10 ms pause.
			if(Globals.BgThread != null)
			{
				if(Globals.BgThread.IsAlive==false)
				{
					System.Threading.Thread.Sleep(10);
					if(Globals.BgThread.IsAlive == false)
						Globals.BgThread = datesThread;
				}
			}
			else
				Globals.BgThread = datesThread;

			// As a background thread it does not keep the process alive.
			datesThread.IsBackground = true;
			datesThread.Start();
		}

		/// <summary>
		/// Reads each article's create, modify and publish dates and discards the values, so only
		/// the getters' own effects matter. An article that throws is skipped.
		/// </summary>
		private void CacheDates()
		{
			for(int i=0; i < this.Articles.Count; i++)
			{
				try
				{
					Article art = this.Articles[i];
					DateTime dd = art.CreateDate;
					dd = art.ModifyDate;
					dd = art.PublishDate;
					System.Windows.Forms.Application.DoEvents();
				}
				catch{}
			}
		}
		
		#endregion Blog Overrides

		#region Blog Root Section

		protected XmlNode InnerRootNode
		{
			get{
				return this.RootNode;
			}
		}

		public XmlNode BlogNode
		{
			get
			{
				return RootNode;
			}
		}

		/// <summary>
		/// The copy is an independent document rooted at the blog element. Edits to it do not reach
		/// this blog, and no XML declaration is carried over.
		/// </summary>
		public XmlDocument CreateXmlDocument()
		{
			XmlDocument newDoc = new XmlDocument();
			newDoc.LoadXml(this.RootNode.OuterXml);
			return newDoc;
		}
		#endregion Blog Root Section

		#region Blog Head Section

		protected XmlNode InnerHeadNode
		{
			get
			{
				return HeadNode;
			}
		}
		internal XmlNode HeadNode
		{
			get
			{
				// Reading this creates an empty head element as the root's first child when none
				// exists, without raising BlogChanged. It returns null when RootNode is null.
				if(this.RootNode != null)
				{
					if(this.RootNode.SelectSingleNode("head") != null)
						return this.RootNode.SelectSingleNode("head");
					else
					{
						XmlElement newEl = this.RootNode.OwnerDocument.CreateElement("head");			
						this.RootNode.PrependChild(newEl);
						return newEl;
					}
				}
				else
					return null;
			}
		}

		#endregion Blog Head Section

		#region Blog Body Section
		protected internal XmlNode ArticlesNode
		{
			get
			{
				// As with HeadNode, a missing articles element is created on read, here appended
				// as the root's last child.
				if(this.RootNode != null)
				{
					if(this.RootNode.SelectSingleNode("articles") != null)
						return this.RootNode.SelectSingleNode("articles");
					else
					{
						XmlElement newEl = this.RootNode.OwnerDocument.CreateElement("articles");			
						this.RootNode.AppendChild(newEl);
						return newEl;
					}
				}
				else
					return null;
			}
		}

		protected internal XmlNode DropsNode
		{
			get
			{
				if(this.RootNode != null)
				{
					// A drops element nested inside head is moved to sit right after head at root
					// level. InsertAfter moves an existing node rather than copying it.
					if(this.HeadNode.SelectSingleNode("drops") != null)
					{
						XmlNode dropsNode = this.HeadNode.SelectSingleNode("drops");
						RootNode.InsertAfter(dropsNode, HeadNode);
					}
					if(this.RootNode.SelectSingleNode("drops") != null)
						return this.RootNode.SelectSingleNode("drops");
					else
					{
						// With no drops element, an empty one is created after head, so reading
						// this property changes the document.
						XmlElement newEl = this.RootNode.OwnerDocument.CreateElement("drops");
						RootNode.InsertAfter(newEl, HeadNode);
						return newEl;
					}
				}
				else
					return null;
			}
		}

		public Publishing.Drop DefaultDrop
		{
			get
			{
				return Drops.Default;
			}
			set
			{
				Drops.Default = value;
			}
		}
		#endregion Blog Body Section
		#region Attribute Properties
		public string SourceFile
		{
			get {return this.sSourceFile;} 
			set
			{
				string action;
				// The action is Created when no path was set before, otherwise Modified.
				if(sSourceFile=="")
					action="Created";
				else
					action="Modified";

				string oldValue=sSourceFile;
				this.sSourceFile = value;

				//force raise the event if no value is set, and the BlogObject is fetched from Drops
				if(sSourceFile != oldValue || oldValue=="")
				{
					// The event fires on any real change, and also whenever the old path was
					// empty, even if the new one is empty too. Through InnerBlogChangedHandler it
					// marks the blog dirty.
					if(this.BlogChanged != null)
						this.BlogChanged(this, new ElementModifiedEventArgs("SourceFile", action, sSourceFile));
				}
			}
		}

		public bool SaveAs(string fileDestination, bool overwrite)
		{
			// Raised first. The bSaving guard keeps the nested Save call from raising it twice.
			this.RaiseSaveStarted();
			// For http, https and ftp destinations the URL itself is not used. The path is
			// cleared, and Save either asks for a local file or throws when there is no Windows
			// UI.
			if(fileDestination.IndexOf("http:")==0 || fileDestination.IndexOf("https:")==0 || fileDestination.IndexOf("ftp:") == 0)
			{
				SourceFile = "";
				return this.Save();
			}
			//convert file: scheme to local path
			if(fileDestination.IndexOf("file:") == 0)
				fileDestination = Util.FileUrlDecode(fileDestination);

			// An existing file without overwrite needs a Yes in the UI, and without UI this
			// throws. After Yes the file is moved to a backup when AutoBackup is on, or deleted
			// otherwise.
			if(File.Exists(fileDestination) && overwrite == false)
			{
				if(Globals.WindowsUI)
				{
					if(MessageBox.Show("The file \"" + fileDestination + "\" already exists. Replace?", "File Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						this.RaiseSaveStopped();
						return false;
					}
					
					if(Globals.AutoBackup)
					{
						string ext = MiscUtil.GetFileExtension(fileDestination, false);
						// Example: C:\b\x.blog becomes C:\b\x_PBBACKUP.blog when GetFileExtension
						// returns .blog. An older backup is deleted first because File.Move throws
						// when the destination exists.
						string backupFile = fileDestination.Substring(0, fileDestination.Length-ext.Length) + "_PBBACKUP" + ext;
						if(File.Exists(backupFile))
							File.Delete(backupFile);
						File.Move(fileDestination, backupFile);
					}
					else
					{
						File.Delete(fileDestination);
					}
				}
				else
				{
					this.RaiseSaveStopped();
					throw new Exception("The file \"" + fileDestination + "\" already exists.");
				}
			}
			else if(File.Exists(fileDestination))
			{
				// With overwrite set and AutoBackup off, the old file is left for XmlDocument.Save
				// to write over.
				if(overwrite == true && Globals.AutoBackup)
				{
					string ext = MiscUtil.GetFileExtension(fileDestination, false);
					string backupFile = fileDestination.Substring(0, fileDestination.Length-ext.Length) + "_PBBACKUP" + ext;
					if(File.Exists(backupFile))
						File.Delete(backupFile);
					File.Move(fileDestination, backupFile);
				}
			}
			
			if(this.Saving != null)
				this.Saving(this, new DescribedEventArgs(fileDestination));
			
			try
			{
				// The deleted element, where RemoveArticle parks removed article nodes, is emptied
				// and detached before writing. Removed articles therefore leave both the file and
				// memory, even if the write then fails.
				this.DeleteQueue.RemoveAll();
				this.BlogNode.RemoveChild(DeleteQueue);
				this.RootNode.OwnerDocument.Save(fileDestination);
			}
			catch(Exception e)
			{
				string errMsg = e.Message;
				errMsg += "\r\n\r\n" + e.StackTrace;
				// In the UI the error is shown and false is returned. Without UI the exception is
				// rethrown after SaveStopped.
				if(Globals.WindowsUI)
					MessageBox.Show(errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.RaiseSaveStopped();
				if(!Globals.WindowsUI)
					throw;
				return false;
			}

			// The field is set directly, so no BlogChanged fires and the cleared dirty flag stays
			// cleared.
			this.sSourceFile = fileDestination;
			this.bDirty = false;
			
			if(this.Saved != null)
				this.Saved(this, new DescribedEventArgs(fileDestination));

			this.RaiseSaveStopped();

			return true;
		}
		
		public bool SaveAs(string fileDestination)
		{
			return this.SaveAs(fileDestination, false);
		}
		
		private void RaiseSaveStarted()
		{
			// SaveStarted fires only when no save is marked in progress and it has a subscriber,
			// and only then is bSaving set. SaveStopped fires and clears the mark only when it has
			// a subscriber, so with no subscribers neither method does anything.
			if(!bSaving)
			{
				if(this.SaveStarted != null)
				{
					bSaving = true;
					this.SaveStarted(this, new EventArgs());
				}
			}
		}

		private void RaiseSaveStopped()
		{
			if(bSaving)
			{
				if(this.SaveStopped != null)
				{
					bSaving=false;
					this.SaveStopped(this, new EventArgs());
				}
			}
		}


		public bool Save()
		{
			this.RaiseSaveStarted();

			// Without a path, the UI asks for one with a save dialog; without UI this throws.
			if(SourceFile == "")
			{
				if(Globals.WindowsUI)
				{
					SaveFileDialog sfd = Globals.SaveFileDialog;
					sfd.Filter = "Blog files (*.blog)|*.blog|All files (*.*)|*.*";
					sfd.FilterIndex = 0;
					sfd.Title = "Save Blog";
					if(Name != "")
						sfd.Title += ": " + Name;
					sfd.FileName = Name +".blog";
					sfd.OverwritePrompt = true;
					if(sfd.ShowDialog() == DialogResult.Cancel)
					{
						this.RaiseSaveStopped();
						return false;
					}
					
					if(sfd.FilterIndex == 0 && sfd.FileName.Substring(sfd.FileName.Length-5).ToLower() != ".blog")
					{
						sfd.FileName += ".blog";
					}
					// Assigning through the property raises BlogChanged and marks the blog dirty,
					// and SaveAs clears the flag again after writing.
					SourceFile = sfd.FileName;
				}
				else
				{
					this.RaiseSaveStopped();
					throw new Exception("No destination specified. Use the SourceFile property or SaveAs() to save this Blog object.");
				}
			}
			// Overwrite is true, so a stored path is written over without asking. A path chosen in
			// the dialog was already confirmed by OverwritePrompt.
			return SaveAs(SourceFile, true);
		}

		public string Name
		{
			// Precedence: head title text, then head name text, then the root name attribute, then
			// the root title attribute, else empty.
			get
			{
				string val="";
				if(RootNode.Attributes["title"] != null)
					val = RootNode.Attributes["title"].Value;
				if(RootNode.Attributes["name"] != null)
					val = RootNode.Attributes["name"].Value;
				if(XmlUtil.NodesExist(HeadNode, "title"))
					return HeadNode.SelectSingleNode("title").InnerText;
				if(XmlUtil.NodesExist(HeadNode, "name"))
					return HeadNode.SelectSingleNode("name").InnerText;
				return val;
			}
			set
			{
				// SettingChanged handlers may replace NewValue, and BlogChanged handlers may
				// replace Element. The value written is whatever Element holds afterwards, as a
				// string.
				string oldVal=this.Name;
				StringModifiedEventArgs se = new StringModifiedEventArgs("Name", oldVal, value);
				if(this.SettingChanged != null)
					this.SettingChanged(this, se);
				value = se.NewValue;
				
				ElementModifiedEventArgs e = new ElementModifiedEventArgs("Name", "Modified", value);
				if(this.BlogChanged != null)
					this.BlogChanged(this, e);
				value = e.Element.ToString();

				// The name moves off the root attribute into a head name element, which is
				// inserted first in head when missing. A head title element is left in place, and
				// the getter keeps returning it.
				if(RootNode.Attributes["name"] != null)
					RootNode.Attributes.Remove(RootNode.Attributes["name"]);
				if(XmlUtil.NodesExist(HeadNode, "name"))
				{
					XmlNode titleNode = HeadNode.SelectSingleNode("name");
                    titleNode.InnerText = value;
				}
				else
				{
					XmlNode titleNode = HeadNode.OwnerDocument.CreateElement("name");
					titleNode.InnerText = value;
					HeadNode.PrependChild(titleNode);
				}
			}
		}

		public string Description
		{
			get
			{
                // A head description element wins over a description attribute on the root.
                string val = "";
				if(RootNode.Attributes["description"] != null)
					val = RootNode.Attributes["description"].Value;
				if(XmlUtil.NodesExist(HeadNode, "description"))
					return HeadNode.SelectSingleNode("description").InnerText;
				return val;
			}
			set
			{
				// The root attribute is removed so only the head element remains. BlogChanged
				// fires after the write, so, unlike with Name, handlers cannot change the stored
				// value.
				if(RootNode.Attributes["description"] != null)
					RootNode.Attributes.Remove(RootNode.Attributes["description"]);

				if(XmlUtil.NodesExist(HeadNode, "description"))
				{
					XmlNode dNode = HeadNode.SelectSingleNode("description");
                    dNode.InnerText = value;
				}
				else
				{
					XmlNode dNode = HeadNode.OwnerDocument.CreateElement("description");
					dNode.InnerText = value;
					HeadNode.AppendChild(dNode);
				}
				if(this.BlogChanged != null)
					this.BlogChanged(this, new ElementModifiedEventArgs("Description", "Modified", value));
			}
		}

		public string Url
		{
			get
			{
				string val = this.Settings["url"];
				return val;
			}
			set
			{
				this.Settings["url"] = value;
			}				
		}
		#endregion Attribute Properties

		#region Property Collections
		public Galvirel.Applications.BlogObjects.Collections.SettingsList Settings
		{
			get
			{
				// The wrapper sits over the root element's attributes, so every setting is an
				// attribute of the blog element. It is null when RootNode is null.
				if(this.InnerSettingsCollection == null && this.RootNode != null)
				{
					this.InnerSettingsCollection = new Galvirel.Applications.BlogObjects.Collections.SettingsList(this.RootNode.Attributes, RootNode.OwnerDocument);
				}
				return this.InnerSettingsCollection;
			}
		}
		public void SetSetting(Galvirel.DescribedString ds)
		{
			this.Settings[ds.Name] = ds.Value;
		}

		public void SetSetting(string name, string value)
		{
			this.Settings[name] = value;
		}

		public string GetSetting(string name)
		{
			return this.Settings[name];
		}

		public string Id
		{
			get
			{
				// Reading a blank id assigns a generated one, which raises ID_Reset and writes the
				// setting, so this getter can change the document.
				if(this.Settings["id"].Trim() == "")
				{
					this.Id = "";
				}
				return this.Settings["id"];
			}
			set
			{						
				string oldVal = this.Settings["id"];
				if(value == null)
					value = "";
				// Null or whitespace is replaced by a generated id, prefixed with BLOG_ and the
				// name when the name is not blank.
				if(value.Trim() == "")
				{
					if(this.Name.Trim() != "")
						value = Util.CreateId("BLOG_" + this.Name);
					else
						value = Util.CreateId("BLOG");
				}
				if(this.ID_Reset != null)
					this.ID_Reset(this, new ObjectChangeEventArgs(oldVal, value));

				this.Settings["id"] = value;
			}
		}

		public string CreateDate
		{
			get
			{
				return this.Settings["createDate"];
			}
			set
			{
				this.Settings["createDate"] = value;
			}
		}

		public string PublishDate
		{
			get
			{
				return this.Settings["publishDate"];
			}
			set
			{
				this.Settings["publishDate"] = value;
			}
		}
		#endregion Property Collections

		#region Article Properites/Methods
		public Collections.MappedArticleCollection Articles
		{
			get
			{
				if(this.InnerArticleList == null)
				{
					this.InnerArticleList = new Collections.MappedArticleCollection(this);
				}
				return this.InnerArticleList;
			}
		}
		
		public Article CreateArticle(string id)
		{
			// A blank id is handed to the overload that generates one.
			if(id.Trim() == "")
				return this.CreateArticle();

			//make sure id doesn't already exist
			if(XmlUtil.NodesExist(this.ArticlesNode, "article[@id=\"" + id + "\"]"))
				throw new Exception("Invalid article ID: ID exists in list.");
			
			// An id already used by an article element throws before this point. The new element
			// gets the id, the current time in RFC 822 form as createDate, and the blog's
			// in-memory language.
			XmlElement newEl = RootNode.OwnerDocument.CreateElement("article");
			XmlUtil.SetXmlAttribute(newEl, "id", id);
			XmlUtil.SetXmlAttribute(newEl, "createDate", MiscUtil.DateToRFC822String(DateTime.Now, true));
			XmlUtil.SetXmlAttribute(newEl, "language", this.Language);
			
			this.ArticlesNode.AppendChild(newEl);
			// The article is fetched back through the collection and given the blog's author,
			// email, nickname and URL, which may come from the default drop.
			Article ba = this.Articles[id];
			ba.Author = this.Author;
			ba.AuthorEmail = this.AuthorEmail;
			ba.AuthorNickname = this.AuthorNickname;
			ba.AuthorUrl = this.AuthorUrl;
			if(this.ArticleAdded != null)
				this.ArticleAdded(this, new ArticleEventArgs(ba));

			if(this.BlogChanged != null)
				this.BlogChanged(this, new ElementModifiedEventArgs("Article", "Created", ba));

			return ba;
		}

		public Publishing.Drop CreateDrop(string dropType)
		{
			return this.CreateDrop(dropType, "");
		}

		public Publishing.Drop CreateDrop(string dropType, string dropId)
		{
			XmlNode dropNode = this.DropsNode.OwnerDocument.CreateElement("drop");

			// A supplied id must be unused, or ArgumentException is thrown. A blank one is
			// replaced by a generated DROP id.
			if(dropId.Trim() != "")
			{
				if(this.Drops[dropId] != null)
					throw new ArgumentException("A drop by that ID already exists.", "dropId");
				Galvirel.XmlUtil.SetXmlAttribute(dropNode, "dropId", dropId);
			}
			else
				dropId =  Util.CreateId("DROP");
			
			Galvirel.XmlUtil.SetXmlAttribute(dropNode, "dropType", dropType);
			Galvirel.XmlUtil.SetXmlAttribute(dropNode, "dropId", dropId);
			
			DropsNode.AppendChild(dropNode);
			
			return this.Drops[dropId];
		}
		public object Eval(string expression)
		{
			// Tests the field, not the property. The first call therefore always makes a private
			// engine, reset through Util.ResetScriptControl with the shared engine's Language, and
			// later calls reuse it.
			if(this.scr==null)
			{
				this.ScriptControl = new ScriptControlClass();
				Util.ResetScriptControl(this.ScriptControl, Util.CommonScriptControl.Language, this, null, null, null, new DictionaryEntry[] {});
			}
			return this.ScriptControl.Eval(expression);
		}

		public Article CreateArticle()
		{
			// If creating with the first generated id throws, a second attempt uses a different
			// CreateId overload, and an exception from that attempt propagates.
			try
			{
			    return CreateArticle(Util.CreateId("ARTICLE"));
			}
			catch
			{
			    return CreateArticle(Util.CreateId("ARTICLE", 50, 5, 60, true));
			}
		}

		public Article RestoreArticle(Article ba)
		{
			if(this.Articles[ba.Id] != null)
				throw new Exception("Article ID already exists.");
			XmlNode artNode = ba.ArticleNode;
			// A node from another document is deep-copied with ImportNode. A node from this
			// document, such as one in the deleted element, is moved by AppendChild.
			if(artNode.OwnerDocument != RootNode.OwnerDocument)
				artNode = RootNode.OwnerDocument.ImportNode(artNode, true);
			this.ArticlesNode.AppendChild(artNode);

			Article newArt = this.Articles[ba.Id];
			if(this.ArticleAdded != null)
				this.ArticleAdded(this, new ArticleEventArgs(newArt));
			
			if(this.BlogChanged != null)
				this.BlogChanged(this, new ElementModifiedEventArgs("Article", "Restored", newArt));
			
			return newArt;
		}

		public bool ArticleExists(Article art)
		{
			// Compares node references, so an equal copy with the same id is not found.
			XmlNode artNode=art.ArticleNode;
			foreach(XmlNode aNode in ArticlesNode.ChildNodes)
				if(artNode == aNode)
					return true;

			return false;
		}
		/// <summary>
		/// The element that holds removed articles until the next SaveAs. It is looked up under
		/// BlogNode through GetSubNode on each access.
		/// </summary>
		private XmlNode DeleteQueue{get{return Galvirel.XmlUtil.GetSubNode(this.BlogNode, "deleted");}}
		public bool RemoveArticle(Article ba)
		{
			// Only a direct child of the articles element counts. Otherwise nothing changes and
			// false is returned.
			XmlNode artNode = ba.ArticleNode;
			bool found=false;
			foreach(XmlNode aNode in this.ArticlesNode.ChildNodes)
			{
				if(artNode == aNode)
					found=true;
			}
			if(found == true)
			{
				// The cached Article is dropped before its node moves to the deleted element,
				// where RestoreArticle can take it back until the next save.
				this.Articles.RemoveCachedArticle(ba);
				artNode = this.ArticlesNode.RemoveChild(artNode);
				DeleteQueue.AppendChild(artNode);
				if(this.BlogChanged != null)
					this.BlogChanged(this, new ElementModifiedEventArgs("Article", "Deleted", ba));
				if(this.ArticleRemoved != null)
					this.ArticleRemoved(this, new ArticleEventArgs(ba));
				return true;
			}
			else 
				return false;
		}
		public void RemoveArticle(string id)
		{
			// Articles[id] is null for an unknown id, and the overload then throws
			// NullReferenceException when it reads the node.
			this.RemoveArticle(this.Articles[id]);
		}

		public void RemoveRemotePost(Article ba, bool Republish, bool removeLocally)
		{
			ba.RemoveRemotePost(Republish);
			if(removeLocally)
				this.RemoveArticle(ba);
		}
		public void RemoveRemotePost(string id, bool Republish, bool delete)
		{
			this.RemoveRemotePost(this.Articles[id], Republish, delete);
		}
		#endregion Article Methods

		#region Drop Properites/Methods

		public void RemoveDrop(string dropId)
		{
			this.RemoveDrop(this.Drops[dropId]);
		}

		public bool RemoveDrop(Publishing.Drop drop)
		{
			bool result = this.Drops.Remove(drop);

			return result;
		}


		public virtual string Author
		{
			get
			{
				// The blog's own author attribute wins, read through Settings. Without it, the
				// default drop's author attribute is used when present, and the current username
				// is used when neither gives a value.
				string val = null;
				XmlAttribute ownAttr = (XmlAttribute)this.BlogNode.Attributes["author"];
				if(ownAttr == null)
				{
					if(this.DefaultDrop != null && this.DefaultDrop.DropNode.Attributes["author"] != null)
						val = this.DefaultDrop.Settings["author"];
				}
				else
				{
					val = this.Settings["author"];
				}
				if(val == null)
					val = Globals.GetUsername();
				return val;
			}
			set
			{
				this.Settings["author"] = value;
			}
		}
		public virtual string AuthorNickname
		{
			get
			{
				string val = null;

				//prefer overridden blog node settings first
				XmlAttribute ownAttr = (XmlAttribute)this.BlogNode.Attributes["authorNickname"];
				// The blog attribute wins when present. Otherwise the default drop's attribute is
				// used if it has one, and the blog setting after that. AuthorEmail and AuthorUrl
				// follow the same order.
				if(ownAttr == null && this.DefaultDrop != null && this.DefaultDrop.DropNode.Attributes["authorNickname"] != null)
					val = this.DefaultDrop.Settings["authorNickname"];

				if(val == null)
					val = this.Settings["authorNickname"];
				return val;
			}
			set
			{
				this.Settings["authorNickname"] = value;
			}
		}
		public virtual string AuthorEmail
		{
			get
			{
				string val = null;
				XmlAttribute ownAttr = (XmlAttribute)this.BlogNode.Attributes["authorEmail"];

				if(ownAttr == null && this.DefaultDrop != null && this.DefaultDrop.DropNode.Attributes["authorEmail"] != null)
					val = this.DefaultDrop.Settings["authorEmail"];

				if(val == null)
					val = this.Settings["authorEmail"];

				return val;
			}
			set
			{
				this.Settings["authorEmail"] = value;
			}
		}
		public virtual string AuthorUrl
		{
			get
			{
				string val = null;
				XmlAttribute ownAttr = (XmlAttribute)this.BlogNode.Attributes["authorUrl"];
				if(ownAttr == null && this.DefaultDrop != null && this.DefaultDrop.DropNode.Attributes["authorUrl"] != null)
					val = this.DefaultDrop.Settings["authorUrl"];

				if(val == null)
					val = this.Settings["authorUrl"];
				return val;
			}
			set
			{
				this.Settings["authorUrl"] = value;
			}
		}

		public Collections.DropList Drops
		{
			get
			{
				if(this.InnerDropList == null)
				{
					// The DropEvent forwarder is attached once, when the list is created.
					// ResetVars drops the list, and the next access attaches to the new one.
					this.InnerDropList = new Galvirel.Applications.BlogObjects.Collections.DropList(this);
					this.InnerDropList.DropEvent += new Galvirel.Applications.BlogObjects.Publishing.Drop.DropEventHandler(InnerDropList_DropEvent);
				}
				return this.InnerDropList;
			}
		}

		internal DialogResult RemoveDropArticleAssociations(Publishing.Drop d)
		{
			// The first loop only records whether any article references the drop.
			bool dlgRes=true;
			bool found=false;
			foreach(Article art in this.Articles)
			{
				for(int i=0; i < art.DropReferences.Count; i++)
				{
					Publishing.ArticleDropReference ar = art.DropReferences[i];
					if(ar.ReferencedDrop == d)
					{
						found=true;
						break;
					}
				}
				if(found == true)
					break;
			}
			if(Globals.WindowsUI)
			{
				// Cancel returns at once with nothing removed, and No keeps all references.
				DialogResult msgRes = MessageBox.Show("Published articles are associated with this drop. Remove associations?", "Remove article/drop associations?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if(msgRes == DialogResult.Cancel)
					return msgRes;
				if(msgRes == DialogResult.No)
					dlgRes = false;
			}
			if(dlgRes==true)
			{
				foreach(Article art in this.Articles)
				{
					found=false;
					Publishing.ArticleDropReference aDel = null;
					// Only the first reference to this drop in each article is removed.
					for(int i=0; i < art.DropReferences.Count; i++)
					{
						Publishing.ArticleDropReference ar = art.DropReferences[i];
						if(ar.ReferencedDrop == d)
						{
							aDel=ar;
							break;
						}
					}
					if(aDel != null)
						art.DropReferences.Remove(aDel);
				}
			}
			if(found == false)
				return DialogResult.OK;
			if(dlgRes == true)
				return DialogResult.Yes;

			return DialogResult.No;
		}
		#endregion Drop Properties/Methods

		#region Source Version Detection
		public System.Version Version
		{
			get
			{
				//detect version
				if(version != null)
					return version;
				
				//var used for when fetching from property
				string readVersion = this.Settings["version"];
				// An empty version setting counts as the current version, and the result is cached
				// in the version field.
				if(readVersion == "")
					readVersion = CurrentBlogVersion;
				version = new Version(readVersion);
				return version;
			}
			set
			{
				// Updates the cache and writes the version attribute of the blog element through
				// Settings.
				version = value;
				Settings["version"] = value.ToString();
			}
		}
		internal void UpdateBlogVersion()
		{
			bool incrementRevision=false;
			System.Version docVersion = this.Version;
			XmlDocument doc = this.BlogNode.OwnerDocument;
			// Documents before 2.2 may hold drops in a plops element under the root.
			XmlElement plopsEl = (XmlElement)doc.SelectSingleNode("/blog/plops");
			
			//get filename if it exists for logging
			string fNameLog="";
			if(this.SourceFile != "" && File.Exists(this.SourceFile))
				fNameLog = " in " + this.SourceFile;
			
			//This section added for v 2.0 to v 2.2 update - otherwise ignored.
			if(docVersion < new System.Version("2.2") && plopsEl != null)
			{
				if(OtherLogEvent != null)
					this.OtherLogEvent(this, new LogEventArgs("Deprecated \"<plops>\" node found" + fNameLog + ". Changing to \"<drops>\" node, as well as with child nodes.", "Blog.Load", Util.LogLevel.Basic, Util.LogEventSeverity.Info));
				
				// The plops element's attributes go to a /blog/drop element if one exists,
				// otherwise to the drops element. defaultPlop is recreated as defaultDrop with the
				// same value.
				XmlAttributeCollection plopAttrs = plopsEl.Attributes;
				// The children are listed first because the loop below moves them out of plops.
				List<XmlNode> existingPlopNodes = new List<XmlNode>();
				for(int i=0; i < plopsEl.ChildNodes.Count; i++)
				{
					existingPlopNodes.Add(plopsEl.ChildNodes[i]);
				}
								
				//new drop
				XmlElement newDropNode = (XmlElement)doc.SelectSingleNode("/blog/drop");
				if(newDropNode == null)
					newDropNode = (XmlElement)this.DropsNode;
				
				// Attributes are removed from the front one at a time until none are left, and
				// each is appended to the target.
				while(plopAttrs.Count > 0)
				{
					XmlAttribute plopAttr=plopAttrs[0];
					plopsEl.Attributes.Remove(plopAttr);
					if(plopAttr.Name == "defaultPlop")
					{
						XmlAttribute newAttr = plopAttr;
						plopAttr = doc.CreateAttribute("defaultDrop");
						plopAttr.Value = newAttr.Value;
					}
					newDropNode.Attributes.Append(plopAttr);
				}
				
				//loop through existing plops to convert them to drops
				//insert a drop, replacing the existing plop
				foreach(XmlNode oldPlop in existingPlopNodes)
				{
					XmlElement newDrop = doc.CreateElement("drop");
					
					//copy attributes
					XmlAttributeCollection atts = oldPlop.Attributes;
					
					//foreach(XmlAttribute att in atts) tries to use IXmlEnumerable IEnumerator, throws exception
					for(int ii=atts.Count-1; ii >= 0; ii--)
					{
						// Attributes are taken from last to first and prepended, so the new drop
						// keeps their order. Names with plop or Plop become drop or Drop, for
						// example plopId becomes dropId, and a ViewMode value has PLOP replaced
						// with DROP.
						XmlAttribute att=atts[ii];
						if(att.Name.IndexOf("plop")>-1)
						{
							XmlAttribute newAttr = att;
							att = doc.CreateAttribute(newAttr.Name.Replace("plop", "drop"));
							att.Value = newAttr.Value;
						}
						if(att.Name.IndexOf("Plop")>-1)
						{
							XmlAttribute newAttr = att;
							att = doc.CreateAttribute(newAttr.Name.Replace("Plop", "Drop"));
							att.Value = newAttr.Value;
						}
						if(att.Name == "ViewMode" && att.Value.IndexOf("PLOP")>-1)
						{
							att.Value = att.Value.Replace("PLOP", "DROP");
						}
						oldPlop.Attributes.Remove(att);
						newDrop.Attributes.Prepend(att);
					}
					//copy child nodes
					for(int i=oldPlop.ChildNodes.Count-1; i >= 0; i--)
					{
						// Each child node is moved into the new drop element.
						XmlNode childNode=oldPlop.ChildNodes[i];
						oldPlop.RemoveChild(childNode);
						newDrop.AppendChild(childNode);
					}
					
					newDropNode.AppendChild(newDrop);
				}
				

				// The emptied plops element is removed once every child has been moved.
				this.BlogNode.RemoveChild(plopsEl);
				
				XmlNodeList articles = this.ArticlesNode.ChildNodes;
				foreach(XmlNode article in articles)
				{
					//change historyEvents
					XmlNode ahead=article.SelectSingleNode("ahead");
					if(ahead != null)
					{
						// In each article's ahead element, ap history entries get the same
						// plop-to-drop attribute renaming.
						XmlNodeList histNodes=ahead.ChildNodes;
						foreach(XmlNode histNode in histNodes)
						{
							if(histNode.Name == "ap")
							{
								for(int ii=0; ii < histNode.Attributes.Count; ii++)
								{
									XmlAttribute att = histNode.Attributes[ii];
									if(att.Name.IndexOf("plop")>-1)
									{
										XmlAttribute newAttr = att;
										att = doc.CreateAttribute(newAttr.Name.Replace("plop", "drop"));
										att.Value = newAttr.Value;
										histNode.Attributes.Remove(newAttr);
										histNode.Attributes.Prepend(att);
									}
									if(att.Name.IndexOf("Plop")>-1)
									{
										XmlAttribute newAttr = att;
										att = doc.CreateAttribute(newAttr.Name.Replace("Plop", "Drop"));
										att.Value = newAttr.Value;
										histNode.Attributes.Remove(newAttr);
										histNode.Attributes.Prepend(att);
									}
								}
							}
						}
					}
				}
				// A conversion always counts as a change that needs a backup and a save.
				incrementRevision=true;
			}
			
			
			// Documents before 2.0 are also marked, even when no plops element is found.
			if(docVersion < new System.Version("2.0"))
			{
				incrementRevision=true;
			}
			
			if(incrementRevision == true)
			{
				// Marked dirty so the converted document is written on the next save.
				this.bDirty=true;
				
				string fName=this.SourceFile;
				if(fName != "")
				{
					string destFile = this.CreateDeprecFilename(fName, docVersion);
					try
					{
						// The file on disk still holds the old format because nothing has been
						// saved yet. A failed copy is only logged, with Major severity.
						File.Copy(fName, destFile);
						if(OtherLogEvent != null)
							this.OtherLogEvent(this, new LogEventArgs("Created backup of old .blog file to " + destFile, "Blog.Load", Util.LogLevel.Basic, Util.LogEventSeverity.Info));
					}
					catch{
						if(OtherLogEvent != null)
							this.OtherLogEvent(this, new LogEventArgs("Could not backup of old .blog file at " + destFile, "Blog.Load", Util.LogLevel.Basic, Util.LogEventSeverity.Major));
					}
				}
			}
			// The document is stamped with the current version whether or not anything was
			// converted.
			this.Version = new System.Version(CurrentBlogVersion);
		}
		#endregion


		#region Other Properties / Methods

		public Rss.RssDocument ToRss()
		{
			return Util.BlogToRss(this);
		}

		#endregion Other Properties / Methods

		#region Publishing

		/// <summary>
		/// Tells whether this blog appears to be publishable, with drops
		/// </summary>
		public bool PublishEnabled
		{
			get
			{
				// True as soon as any drop allows publishing. The setter applies one value to
				// every drop.
				for(int i=0; i < this.Drops.Count; i++)
				{
					if(this.Drops[i].PublishEnabled)
						return true;
				}
				return false;
			}
			set
			{
				for(int i=0; i < this.Drops.Count; i++)
				{
					this.Drops[i].PublishEnabled = value;
				}
			}
		}
		
		/// <summary>
		/// Whether or not the publish method of this blog has been cancelled.
		/// </summary>
		public bool CancelPublish
		{
			get{return this.bCancelPublish;}
			set{this.bCancelPublish = value;}
		}

		public void RaiseLogEvent(string msg, string function, Util.LogLevel logLevel, Util.LogEventSeverity logSeverity)
		{
			if(this.OtherLogEvent != null)
				this.OtherLogEvent(this, new LogEventArgs(msg, function, logLevel, logSeverity));
		}

		public bool BusyPublishing
		{
			// Set by Publish and Async_Publish, and cleared when Publish returns normally.
			get{return this.bBusyPublishing;}
		}

		public Article[] UserSelectedArticles
		{
			// Write-only. Publish clears it after use, so it must be set again before each
			// publish.
			set{this.userSelArticles = value;}
		}
		#endregion Publishing

		#region global vars

		public static Hashtable BlogGlobals
		{
			// Static, so one table is shared by every Blog in the process.
			get{return Blog.blogGlobals;}
		}

		private static Hashtable blogGlobals = new Hashtable();

		#endregion global vars

		#region Importing blog, articles, drops
		public Publishing.Drop ImportDrop(XmlNode dropNode)
		{
			// A node from another document is deep-copied, and one from this document is appended
			// directly, which moves it. Either way its dropId is overwritten with a new generated
			// id before it is appended.
			XmlNode newDropNode=dropNode;
			if(dropNode.OwnerDocument != this.DropsNode.OwnerDocument)
				newDropNode = DropsNode.OwnerDocument.ImportNode(dropNode, true);
			string newId = Util.CreateId("DROP");
			Galvirel.XmlUtil.SetXmlAttribute(newDropNode, "dropId", newId);
			this.DropsNode.AppendChild(newDropNode);
			return this.Drops[newId];
		}
		internal XmlNode ImportArticle(XmlNode artNode)
		{
			// No id check is made, so importing an article whose id already exists gives two
			// elements with that id.
			XmlNode newArtNode=artNode;
			if(artNode.OwnerDocument != BlogNode.OwnerDocument)
				newArtNode = BlogNode.OwnerDocument.ImportNode(artNode, true);
			return ArticlesNode.AppendChild(newArtNode);
		}

		public enum ImportDuplicateIdOption
		{
			Ignore,
			SideBySide,
			Replace,
			MarkOldAsDeleted
		}


		public void ImportArticles(bool promptImportDuplicatesAndObsoletes, ImportDuplicateIdOption dupeOption, Blog blog)
		{
			ArrayList al = new ArrayList();
			// The articles are gathered into an array and passed on as their XML nodes.
			foreach(Article art in blog.Articles)
				al.Add(art);
			this.ImportArticles(promptImportDuplicatesAndObsoletes, dupeOption, (Article[])al.ToArray(typeof(Article)));
		}
		public void ImportArticles(bool promptImportDuplicatesAndObsoletes, ImportDuplicateIdOption dupeOption, params Article[] articles)
		{
			ArrayList al = new ArrayList();
			foreach(Article art in articles)
				al.Add(art.ArticleNode);
			this.ImportArticles(promptImportDuplicatesAndObsoletes, dupeOption, (System.Xml.XmlNode[])al.ToArray(typeof(System.Xml.XmlNode)));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="promptImportDuplicatesAndObsoletes">The value of this variable should always be false when calling from a non interactive program. Article.ModifyDates are used for comparison when prompting.</param>
		public void ImportArticles(bool promptImportDuplicatesAndObsoletes, ImportDuplicateIdOption dupeOption, params XmlNode[] articleNodes)
		{
			foreach(XmlNode artNode in articleNodes)
			{
				string id = XmlUtil.GetXmlAttribute(artNode, "id");
				string createDate = XmlUtil.GetXmlAttribute(artNode, "createDate");
				string modDate = XmlUtil.GetXmlAttribute(artNode, "modifyDate");
				string publishDate = XmlUtil.GetXmlAttribute(artNode, "publishDate");

				// The title attribute is read first, and an ahead title element overrides it.
				string title="";
				if(artNode.Attributes["title"] != null)
					title = artNode.Attributes["title"].Value;
				if(XmlUtil.NodesExist(artNode.SelectSingleNode("ahead"), "title"))
					title = artNode.SelectSingleNode("ahead").SelectSingleNode("title").InnerText;
				
				string body="";
				XmlNode bodyNode = XmlUtil.GetSubNode(artNode, "abody");
				// A body that is a single CDATA section is read as its raw value. Otherwise, or
				// when that value is empty, InnerText is used.
				if(bodyNode.ChildNodes.Count == 1 && bodyNode.FirstChild.NodeType == XmlNodeType.CDATA)
				{
					XmlCDataSection cdataSec = (XmlCDataSection)bodyNode.FirstChild;
					body = cdataSec.Value;
				}
				if(body == "")
					body = bodyNode.InnerText;
				
				// Cases in order: a new id is imported as it is. Identical dates, title and body
				// are skipped. A different create date imports alongside under a counter-suffixed
				// id. A later modify date imports under the existing id. Anything else follows the
				// prompt flag and dupeOption.
				if(this.Articles[id] == null)
				{
					//import
					XmlNode newArtNode = artNode;
					// A node from another document is deep-copied. A node already in this document
					// is moved by AppendChild unless it already sits under articles.
					if(artNode.OwnerDocument != BlogNode.OwnerDocument)
						newArtNode = this.BlogNode.OwnerDocument.ImportNode(newArtNode, true);
					if(newArtNode.ParentNode != ArticlesNode)
						ArticlesNode.AppendChild(newArtNode);

					if(this.ArticleAdded != null)
						this.ArticleAdded(this, new Blog.ArticleEventArgs(this.Articles[id]));
				}
				//skip if everything is the same
				else if(
					publishDate == this.Articles[id].PublishDateString 
					&& modDate == this.Articles[id].ModifyDateString 
					&& createDate == this.Articles[id].CreateDateString
					&& title == this.Articles[id].Title
					&& body == this.Articles[id].Body
					)
				{
					continue;
				}
					//if createDate doesn't equal - import as a new article with a counter appended to the id
				else if(MiscUtil.ParseDateTime(createDate) != this.Articles[id].CreateDate)
				{
					// The counter starts at 0 and the first free suffix wins: for id A with A0
					// taken, the new id is A1.
					int ii=0;
					while(this.Articles[id + ii.ToString()] != null)
						ii++;
					id += ii.ToString();
					
					XmlNode newArtNode = artNode;
					if(artNode.OwnerDocument != BlogNode.OwnerDocument)
						newArtNode = this.BlogNode.OwnerDocument.ImportNode(newArtNode, true);
					XmlUtil.SetXmlAttribute(newArtNode, "id", id);
					if(newArtNode.ParentNode != ArticlesNode)
						ArticlesNode.AppendChild(newArtNode);
					
					if(this.ArticleAdded != null)
						this.ArticleAdded(this, new Blog.ArticleEventArgs(this.Articles[id]));
				}
				else if(MiscUtil.ParseDateTime(modDate) > this.Articles[id].ModifyDate)
				{
					// Here the imported modify date is later, and the node is appended without
					// changing its id.
					XmlNode newArtNode = artNode;
					if(artNode.OwnerDocument != BlogNode.OwnerDocument)
						newArtNode = this.BlogNode.OwnerDocument.ImportNode(newArtNode, true);
					if(newArtNode.ParentNode != ArticlesNode)
						ArticlesNode.AppendChild(newArtNode);
					if(this.ArticleAdded != null)
						this.ArticleAdded(this, new Blog.ArticleEventArgs(this.Articles[id]));
				}
				else
				{
					if(promptImportDuplicatesAndObsoletes == false)
					{
						// Without prompting, dupeOption applies only when something differs from
						// the existing article. That means the publish date, a non-empty modify
						// date, a create date that differs from both the publish date and the
						// existing create date, the title or the body.
						if(
							(
								publishDate != this.Articles[id].PublishDateString
								|| (
									modDate != "" 
									&& modDate != this.Articles[id].ModifyDateString
								)
								
								|| (
									createDate != publishDate 
									&& createDate != this.Articles[id].CreateDateString
								)
								|| title != this.Articles[id].Title
								|| body != this.Articles[id].Body
								)
							)
						{
							// SideBySide picks a counter-suffixed id, and Replace removes the
							// existing article first. MarkOldAsDeleted acts only when the existing
							// article was modified later, marking it deleted and moving it to a
							// suffixed id. Ignore does nothing.
							switch(dupeOption)
							{
								case ImportDuplicateIdOption.SideBySide:
									int counter=0;
									while(this.Articles[id + counter.ToString()] != null)
										counter++;
									id += counter.ToString();
									break;
								case ImportDuplicateIdOption.Replace:
									//remove old article, add new one on the outside of the loop.
									this.RemoveArticle(this.Articles[id]);
									break;
								case ImportDuplicateIdOption.MarkOldAsDeleted:
									if(this.Articles[id].ModifyDate > MiscUtil.ParseDateTime(modDate))
									{
										this.Articles[id].Deleted = true;
										string newId=id;
										counter=0;
										while(this.Articles[newId + counter.ToString()] != null)
											counter++;
										newId += counter.ToString();
										this.Articles[id].Id = newId;
									}
									break;
							}
							// MarkOldAsDeleted imports under the original id only when
							// Articles[id] comes back null after the rename above.
							if(dupeOption == ImportDuplicateIdOption.Replace || dupeOption == ImportDuplicateIdOption.SideBySide || (dupeOption == ImportDuplicateIdOption.MarkOldAsDeleted && this.Articles[id] == null))
							{
								XmlNode newArtNode = artNode;
								if(artNode.OwnerDocument != BlogNode.OwnerDocument)
									newArtNode = this.BlogNode.OwnerDocument.ImportNode(newArtNode, true);
								XmlUtil.SetXmlAttribute(newArtNode, "id", id);
								if(newArtNode.ParentNode != ArticlesNode)
									ArticlesNode.AppendChild(newArtNode);
								if(this.ArticleAdded != null)
									this.ArticleAdded(this, new Blog.ArticleEventArgs(this.Articles[id]));
							}
						}
					}
					else //promprImportDuplicates = true
					{
						if(Globals.WindowsUI)
						{
							// Both bodies are cut to 254 characters plus ... when longer than 255,
							// so the message box stays readable.
							string newAbody = Util.HtmlToText(body);
							if(newAbody.Length > 255)
								newAbody = newAbody.Substring(0, 254) + "...";

							string oldAbody = this.Articles[id].BodyText;
							if(oldAbody.Length > 255)
								oldAbody = oldAbody.Substring(0, 254) + "...";

							DialogResult ok = MessageBox.Show("Import duplicate article?\r\n\r\n"
								+ "IMPORTED ARTICLE:\r\n"
								+ "\"" + title + "\"\r\n"
								+ id +"\r\n"
								+ "Created:\t" + createDate + "\r\n" 
								+ "Modified:\t" + modDate + "\r\n"
								+ "Published:\t" + publishDate + "\r\n"
								+ newAbody + "\r\n"
								+ "\r\nEXISTING ARTICLE:\r\n"
								+ "\"" + this.Articles[id].Title + "\"\r\n"
								+ id + "\r\n"
								+ "Created:\t" + this.Articles[id].CreateDate + "\r\n"
								+ "Modified:\t" + this.Articles[id].ModifyDate + "\r\n"
								+ "Published:\t" + this.Articles[id].PublishDate + "\r\n"
								+ oldAbody
								, "Import duplicate?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						
							// Cancel stops the whole import and leaves later nodes unprocessed,
							// while No skips only this node.
							if(ok == DialogResult.Cancel)
								break;
							if(ok == DialogResult.Yes)
							{
								// In prompt mode only SideBySide and Replace import anything. The
								// other options do nothing even after Yes.
								switch(dupeOption)
								{
									case ImportDuplicateIdOption.SideBySide:
										int counter=0;
										while(this.Articles[id  + counter.ToString()] != null)
											counter++;
										id += counter.ToString();
										break;
									case ImportDuplicateIdOption.Replace:
										//remove old article, add new one on the outside of the loop.
										RemoveArticle(this.Articles[id]);
										break;
								}
								if(dupeOption == ImportDuplicateIdOption.SideBySide || dupeOption == ImportDuplicateIdOption.Replace)
								{
									XmlNode newArtNode = artNode;
									if(artNode.OwnerDocument != BlogNode.OwnerDocument)
										newArtNode = this.BlogNode.OwnerDocument.ImportNode(newArtNode, true);
									XmlUtil.SetXmlAttribute(newArtNode, "id", id);
									if(newArtNode.ParentNode != ArticlesNode)
										ArticlesNode.AppendChild(newArtNode);
									if(this.ArticleAdded != null)
										this.ArticleAdded(this, new Blog.ArticleEventArgs(this.Articles[id]));
								}
							}
						}
						else
						{
							// Prompting without a Windows UI throws at the first duplicate that
							// reaches this branch.
							throw new Exception("Duplicate article. Article already exists.");
						}
					}
				}
			}
		}

		#endregion blog import/export

		#region Async
		/// <summary>
		/// Synchronize all sources for this blog with blog file intelligence.
		/// </summary>
		public AsyncCaller Async_Synchronize()
		{
			// Synchronize is looked up by name through reflection, so renaming or overloading it
			// breaks this call.
			AsyncCaller caller = AsyncCaller.ExecAsyncMethod(this.GetType().GetMethod("Synchronize"), this, true);
			return caller;
		}
		
		public void Synchronize()
		{
			for(int i=0; i < Drops.Count; i++)
			{
				if(Drops[i].SupportList["Synchronize"])
				{
					Publishing.Drop drop=Drops[i];

	                Publishing.Drop.DropEventHandler syncStarted = new Galvirel.Applications.BlogObjects.Publishing.Drop.DropEventHandler(Drop_SynchronizeStarted);
	                // Handlers are attached only for this drop's Synchronize call. If the call
	                // throws, they stay attached and the remaining drops are not synchronized.
	                drop.SynchronizeStarted += syncStarted;
	                StatusUpdateEventHandler syncProgress = new StatusUpdateEventHandler(Drop_SynchronizeProgress);
	                drop.SynchronizeProgress += syncProgress;
	                Publishing.Drop.DropEventHandler syncStopped = new Galvirel.Applications.BlogObjects.Publishing.Drop.DropEventHandler(Drop_SynchronizeStopped);
	                drop.SynchronizeStopped += syncStopped;

					drop.Synchronize();

	                drop.SynchronizeStarted -= syncStarted;
	                drop.SynchronizeProgress -= syncProgress;
	                drop.SynchronizeStopped -= syncStopped;
				}
			}
		}

		
		/// <summary>
		/// Publish Blog to all drops.
		/// </summary>
		public PostResult Publish(Galvirel.Applications.BlogObjects.Publishing.Drop.PublishMode publishMode)
		{
			// Throws before any state changes when no drop is publish-enabled.
			if(!this.PublishEnabled)
				throw new System.NotSupportedException("Publishing is disabled on this Blog object.");

			
			this.bBusyPublishing = true;
			this.bCancelPublish = false;
			ArrayList resultsList = new ArrayList();
			if(this.Drops.Count > 0)
			{
				if(this.PublishStarted != null)
					this.PublishStarted(this, new EventArgs());
				bool defaultDrop=true;
				bool otherDrops=false;
				bool filter=false;
				
				// Two passes. The first handles only the default drop and then breaks out with
				// filter set. The second walks every drop except the default one, in list order,
				// and with filter still false it ends the loop.
				while((defaultDrop || otherDrops) && !CancelPublish)
				{
					for(int i=0; i < this.Drops.Count; i++)
					{
						if(CancelPublish)
							break;
						filter=false;
						Publishing.Drop d = this.Drops[i];
						if(defaultDrop)
						{
							// In the first pass the loop index is ignored and the default drop is
							// used.
							d = this.DefaultDrop;
						}

						if((defaultDrop == true && d == this.DefaultDrop) || (defaultDrop == false && d != this.DefaultDrop))
						{
							if(d.PublishEnabled)
							{
								// Percent is the index over the drop count, so the third of four
								// drops, at index 2, reports 50. The default drop in the first
								// pass always reports 0.
								if(PublishProgress != null)
									this.PublishProgress(this, new StatusUpdateEventArgs("Publishing " + this.Name + " to " + d.Name, (short)(((double)i/(double)this.Drops.Count)*100)));
						
								// Each handler is kept in a local so the same delegate instance
								// can be detached after the call.
								Publishing.Drop.PublishEventHandler blogPublishStarted = new Galvirel.Applications.BlogObjects.Publishing.Drop.PublishEventHandler(Drop_PublishStarted);
								d.PublishBlogStarted += blogPublishStarted;

								StatusUpdateEventHandler blogPublishProgress = new StatusUpdateEventHandler(Drop_PublishBlogProgress);
								Article.ArticleEventHandler articlePublished = new Article.ArticleEventHandler(Drop_ArticlePublishedStateChanged);
								d.ArticlePublishedStateChanged += articlePublished;
								d.PublishBlogProgress += blogPublishProgress;

								StatusUpdateEventHandler articlePublishProgress = new StatusUpdateEventHandler(Drop_PublishArticleProgress);
								d.PublishArticleProgress += articlePublishProgress;

								// PublishBlogProgress is subscribed twice, feeding both
								// DropPublishBlogProgress and PublishProgress.
								StatusUpdateEventHandler blogPublishProgress2 = new StatusUpdateEventHandler(Drop_PublishProgress2);
								d.PublishBlogProgress += blogPublishProgress2;
							
								Publishing.Drop.DropLogEventHandler logHandler = new Galvirel.Applications.BlogObjects.Publishing.Drop.DropLogEventHandler(Drop_LogEvent);
								d.LogEvent += logHandler;

								Publishing.Drop.PublishResultsEventHandler blogPublishStopped = new Galvirel.Applications.BlogObjects.Publishing.Drop.PublishResultsEventHandler(Drop_PublishStopped);
								d.PublishBlogStopped += blogPublishStopped;

								Publishing.CredentialsRequestedEventHandler blogCredReq = new Galvirel.Applications.BlogObjects.Publishing.CredentialsRequestedEventHandler(Drop_CredentialsRequested);
								d.CredentialsRequested += blogCredReq;
							
								d.UserSelectedArticles = this.userSelArticles;

								PostResult result;
								try
								{
									// An exception from the drop becomes a failed PostResult
									// carrying its message, so one failing drop does not stop the
									// others.
									result = d.PublishBlog(publishMode);
								}
								catch(Exception ex)
								{
									result = new PostResult(PostResultType.BlogDrop, d, null, false, false, "", ex.Message);
								}

								// Cleanup runs whether the drop succeeded or failed, because the
								// catch above absorbs the exception.
								d.UserSelectedArticles = null;
						
								d.PublishBlogStarted -= blogPublishStarted;
								d.ArticlePublishedStateChanged -= articlePublished;
								d.PublishBlogProgress -= blogPublishProgress;
								d.PublishBlogProgress -= blogPublishProgress2;
								d.PublishArticleProgress -= articlePublishProgress;
								d.LogEvent -= logHandler;
								d.PublishBlogStopped -= blogPublishStopped;
								d.CredentialsRequested -= blogCredReq;
								resultsList.Add(result);
								if(Globals.WindowsUI)
								{
									// Lets queued UI messages run between drops when a Windows UI
									// is present.
									Application.DoEvents();
								}
								System.Threading.Thread.Sleep(0);
							}
						}

						if(defaultDrop == true)
						{
							defaultDrop=false;
							otherDrops=true;
							filter=true;
							break;
						}
					}
					if(otherDrops == true && filter==false)
						otherDrops=false;
				}
			}

			PostResult[] results = (PostResult[])resultsList.ToArray(typeof(PostResult));
			bool postSuccess=true;
			bool publishSuccess=true;
			// postSuccess is false if any drop failed to post. publishSuccess is false only if
			// some drop failed both posting and publishing. With no drops, both stay true.
			foreach(PostResult pr in results)
			{
				if(pr.PostSuccess == false)
					postSuccess=false;
				if(pr.PostSuccess == false && pr.PublishSuccess == false)
					publishSuccess=false;
			}
			PostResult result2 = new PostResult(PostResultType.Blog, null, null, publishSuccess, postSuccess, "", "", results);
			if(postSuccess != true)
			{
				foreach(PostResult res in results)
				{
					// Details are gathered only when some post failed, with one "Name (Id):
					// details. " entry for each result that has details and a drop.
					if(res.Details != "" && res.Details != null && res.Drop != null)
					{
						result2.Details += res.Drop.Name + " (" + res.Drop.Id + "): " + res.Details + ". " ;
					}
				}
			}
			Publishing.Drop.PublishResultsEventArgs ea = new Galvirel.Applications.BlogObjects.Publishing.Drop.PublishResultsEventArgs(null, publishMode, this, false, result2);
			if(this.PublishStopped != null)
				this.PublishStopped(this, ea);

			this.userSelArticles = null;
			this.bBusyPublishing = false;
			
			return result2;
		}

		public AsyncCaller Async_Publish(Galvirel.Applications.BlogObjects.Publishing.Drop.PublishMode publishMode)
		{
			// Publish is looked up by name through reflection, so it must stay a single public
			// method with this name.
			AsyncCaller ac = new AsyncCaller(this.GetType().GetMethod("Publish"), this, new object[] {publishMode});
			// Busy is set before the thread starts, so callers see it at once.
			this.bBusyPublishing = true;
			ac.Thread.Start();
			return ac;
		}


		#endregion Async

		#region Other Events
		private void InnerDropList_DropEvent(object sender, Galvirel.Applications.BlogObjects.Publishing.Drop.DropEventArgs e)
		{
			if(this.DropEvent != null)
				this.DropEvent(this, e);
		}
		//PUBLISH
		void Drop_PublishStarted(object sender, Galvirel.Applications.BlogObjects.Publishing.Drop.PublishEventArgs e)
		{
			if(this.DropPublishStarted != null)
				this.DropPublishStarted(this, e);
		}
		void Drop_PublishBlogProgress(object sender, StatusUpdateEventArgs e)
		{
			if(this.DropPublishBlogProgress != null)
				this.DropPublishBlogProgress(this, e);
		}
		void Drop_PublishArticleProgress(object sender, StatusUpdateEventArgs e)
		{
			if(this.DropPublishArticleProgress != null)
				this.DropPublishArticleProgress(this, e);
		}
		void Drop_PublishProgress2(object sender, StatusUpdateEventArgs e)
		{
			if(this.PublishProgress != null)
				this.PublishProgress(this, e);
		}
		void Drop_PublishStopped(object sender, Galvirel.Applications.BlogObjects.Publishing.Drop.PublishResultsEventArgs e)
		{
			if(this.DropPublishStopped != null)
				this.DropPublishStopped(this, e);
		}
		void Drop_LogEvent(object sender, Galvirel.Applications.BlogObjects.Publishing.Drop.DropLogEventArgs e)
		{
			if(this.DropLogEvent != null)
				this.DropLogEvent(this, e);
		}

		void Drop_ArticlePublishedStateChanged(object sender, Article.ArticleEventArgs e)
		{
			// Keeps the drop's sender, unlike the other forwarders, which pass this blog.
			if(this.DropArticlePublishedStateChanged != null)
				this.DropArticlePublishedStateChanged(sender, e);
		}
		void Drop_CredentialsRequested(object sender, Galvirel.Applications.BlogObjects.Publishing.CredentialsRequestedEventArgs e)
		{
			// Without a subscriber, the request is cancelled so the drop does not wait for
			// credentials.
			if(this.DropCredentialsRequested != null)
				this.DropCredentialsRequested(this, e);
			else
				e.Cancel = true;
		}
		//SYNCHRONIZE
		void Drop_SynchronizeStarted(object sender, Galvirel.Applications.BlogObjects.Publishing.Drop.DropEventArgs e)
		{
			if(this.DropSynchronizeStarted != null)
				this.DropSynchronizeStarted(this, e);
		}
		void Drop_SynchronizeProgress(object sender, StatusUpdateEventArgs e)
		{
			if(this.DropSynchronizeProgress != null)
				this.DropSynchronizeProgress(this, e);
		}
		void Drop_SynchronizeStopped(object sender, Galvirel.Applications.BlogObjects.Publishing.Drop.DropEventArgs e)
		{
			if(this.DropSynchronizeStopped != null)
				this.DropSynchronizeStopped(this, e);
		}
		#endregion Other Events

		#region Misc
		public bool AutoSave
		{
			get{return this.bAutoSave;}
			set{this.bAutoSave = value;}
		}

		internal void ExecAutoSave()
		{
			try
			{
				if(this.AutoSave)
				{
					// Only a source path that exists on disk triggers a save, so autosave never
					// opens a save dialog.
					if(File.Exists(this.SourceFile))
					{
						this.Save();
					}
				}
			}
			catch(Exception e)
			{
				// Save errors, including those rethrown when there is no UI, are logged as Minor
				// instead of propagating.
				RaiseLogEvent("Error while autosaving: " + e.Message, "Blog.ExecAutoSave", Util.LogLevel.UserDetail, Util.LogEventSeverity.Minor);
			}
		}
		#endregion

		#region Nested types
		/// <summary>
		/// Does not derive from EventArgs; subscribers read the public Article field.
		/// </summary>
		public class ArticleEventArgs
		{
			public Article Article;

			public ArticleEventArgs(Article article)
			{
				this.Article = article;
			}
		}

		public delegate void ArticleEventHandler(object sender, Blog.ArticleEventArgs e);
		#endregion Nested types
	}
}

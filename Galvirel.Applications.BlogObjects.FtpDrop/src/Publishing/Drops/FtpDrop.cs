/*
 * Publishes a blog as flat files on the local disk and, when FtpUpload is set, mirrors them to an
 * FTP server; it also reads a published copy back for import and synchronization. Every option is
 * a string in the drop's Settings, and the typed properties parse it with a fallback for empty or
 * unparsable values. PublishArticle renders one article page and, unless the mode is ArticleOnly,
 * republishes the blog. ProcessBlog runs the blog-wide steps in a fixed order: blog file, blog
 * page, custom templates, archives, RSS and custom index. Each step writes a file and adds its
 * upload to UploadQueue, which RemoveRemotePost also fills and ProcessUploadQueue drains over one
 * FTP connection. The path helpers build each file's local, FTP and HTTP location from the same
 * settings, so the three stay in step.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using MSScriptControl;

using Galvirel;
using Galvirel.Applications;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.BlogNotify;
using Galvirel.Applications.BlogObjects.Publishing.ConnectionClients;
using Galvirel.Applications.BlogObjects.Publishing.Drops.Gui;
using LogLevel = Galvirel.Applications.BlogObjects.Util.LogLevel;
using LogEventSeverity = Galvirel.Applications.BlogObjects.Util.LogEventSeverity;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops
{
	/// <summary>
	/// Drop that renders templates into local files and mirrors them to FTP through UploadQueue;
	/// the constructor lists in SupportList the operations it offers.
	/// </summary>
	public class FtpDrop : Drop
	{
		#region "Private stuff"
		/// <summary>
		/// Encoding for every page written by PublishArticle and PublishFile. Encoding.Default
		/// follows the platform and machine, so the same text can produce different bytes on
		/// different systems.
		/// </summary>
		private System.Text.Encoding DefaultFileEncoding = System.Text.Encoding.Default;
		/// <summary>
		/// Cache for SupportedScripts, built on the first read and reused afterwards.
		/// </summary>
		private string[] suppScripts = null;
		public enum FileNamingOption
		{
			ById,
			ByTitle,
			ByVal
		}
		public enum SubdirectoryNamingOption
		{
			Directory,
			Defined,
			Both,
			None
		}
		public enum ArchiveSelectionTypes
		{
			All,
			Inverse
		}
		public enum GroupArchive
		{
			ByCategory,
			ByTime,
			ByIndex,
			Single
		}
		public enum ArchiveElapseUnit
		{
			Day,
			Week,
			Month,
			Year
		}
		public enum SyncMethod
		{
			Ftp,
			Http
		}
		#endregion
		/// <summary>
		/// Pending FTP actions, each "put" or "delete". Publishing code adds entries;
		/// ProcessUploadQueue removes each entry that completes, so an entry that fails stays for
		/// the next drain.
		/// </summary>
		public FtpFileMapEntryCollection UploadQueue = new FtpFileMapEntryCollection();

		#region "Constructors"
		/// <summary>
		/// Type and capabilities are set on every construction. Defaults and the four built-in
		/// templates are applied only while base.SettingsInit is false, and the block then sets it,
		/// so they are applied once and later constructions keep the stored values.
		/// </summary>
		public FtpDrop(Blog blog, XmlNode dropNode) : base(blog, dropNode)
		{
			#region "Default settings"
			this.SetSetting("type", "Ftp");
			base.ConfigFormClass = typeof(Galvirel.Applications.BlogObjects.Publishing.Drops.Gui.FtpDropConfig);
			this.bUsesConfigUI = true;
			base.SupportList["ImportAllPosts"] = true;
			base.SupportList["ImportRecentPosts"] = true;
			base.SupportList["PublishBlog"] = true;
			base.SupportList["PublishArticle"] = true;
			base.SupportList["PostArticle"] = true;
			base.SupportList["Synchronize"] = true;
			base.SupportList["CustomTemplates"] = true;

			if (!base.SettingsInit)
			{
				System.IO.Stream IOStrm;
				System.IO.StreamReader IOSR;
				lock (this)
				{
					// BlogPageOutputFile builds its default path from OwnerBlog.SourceFile, so the
					// blog is saved first when it has no source file, the file is missing, or the
					// path does not begin with "file:".
					if (OwnerBlog.SourceFile == null
						|| !File.Exists(this.OwnerBlog.SourceFile) || this.OwnerBlog.SourceFile.Substring(0, 5) != "file:") OwnerBlog.Save();
				}
				// When the blog has no URL, Url gets a default value before BlogPathUrl is derived
				// from it.
				if (!(blog.Url != ""))
				{
					Url = "http:// ... /";
				}
				BlogPathUrl = Url;
				// Normalizes BlogPathUrl to a folder URL. A URL ending in "/blog" has its last dot
				// before its last slash, so "/" is appended. A URL ending in "/blog/index.htm" has
				// a dot after its last slash, so it is cut back to its folder.
				if (!BlogPathUrl.EndsWith("/"))
				{
					if (BlogPathUrl.LastIndexOf(".")<BlogPathUrl.LastIndexOf("/")) BlogPathUrl += "/";
					else BlogPathUrl = MiscUtil.GetFileDir(BlogPathUrl);
				}
				// Article and archive URLs default to subfolders of the blog URL, matching the
				// "/articles/" and "/archives/" FTP folders set below.
				ArticlesPathUrl = BlogPathUrl + "articles/";
				ArchivesPathUrl = BlogPathUrl + "archives/";
				Name = this.GetType().Name;
				Description = "This publishing mechanism delivers your blog to your web site using flat files and an optional FTP upload.";
				GenerateBlogPage = true;
				GenerateBlogFile = true;
				//-- Blog Page defaults
				BlogPageSelectionType = ArticleSelection.SelectionType.Published;
				BlogPageSelectionMode = ArticleSelection.SelectionMode.CreatedModified;
				BlogPageSelectionValue = 20;
				//-- Archive Defaults
				GenerateArchive = true;
				ArchiveSelection = Galvirel.Applications.BlogObjects.Publishing.Drops.FtpDrop.ArchiveSelectionTypes.All;
				ArchiveGrouping = Galvirel.Applications.BlogObjects.Publishing.Drops.FtpDrop.GroupArchive.Single;
				//-- Articles Defaults
				GenerateArticles = true;
				ArticleFileExt = ".htm";
				ArticleSubdirNamingOption = Galvirel.Applications.BlogObjects.Publishing.Drops.FtpDrop.SubdirectoryNamingOption.Defined;
				ArticleSubdirName = "{$Article.Author$}";
				ArticleAutoNameOption = Galvirel.Applications.BlogObjects.Publishing.Drops.FtpDrop.FileNamingOption.ById;
				ArticleSubdirNamingOption = Galvirel.Applications.BlogObjects.Publishing.Drops.FtpDrop.SubdirectoryNamingOption.None;
				GenerateArticleBAFile = false;
				//-- RSS defaults
				GenerateRSS = true;
				//-- Upload defaults
				FtpUpload = false;
				FtpArchivesDir = "/archives/";
				FtpArticlesDir = "/articles/";
				FtpBlogPageDir = "/";
				FtpCustomIndexDir = "/";
				FtpRssDir = "/";
				//-- Templates
				((Galvirel.Applications.BlogObjects.Template)(Templates["ArchivePage"])).Language = "PowerBlogTemplate";
				// Each default template is read whole from an embedded resource of this assembly
				// into the template's Value, and its language is set to PowerBlogTemplate.
				IOStrm = (System.IO.Stream)Globals.GetEmbeddedResource(this.GetType().Assembly, "BlogObjects.Drops/Resources/Templates/Default/ArchivePage.htt");
				IOSR = new System.IO.StreamReader(IOStrm);
				((Galvirel.Applications.BlogObjects.Template)(Templates["ArchivePage"])).Value = IOSR.ReadToEnd();
				((Galvirel.Applications.BlogObjects.Template)(Templates["ArchiveIndex"])).Language = "PowerBlogTemplate";
				IOStrm = (System.IO.Stream)Globals.GetEmbeddedResource(this.GetType().Assembly, "BlogObjects.Drops/Resources/Templates/Default/ArchiveIndex.htt");
				IOSR = new System.IO.StreamReader(IOStrm);
				((Galvirel.Applications.BlogObjects.Template)(Templates["ArchiveIndex"])).Value = IOSR.ReadToEnd();
				((Galvirel.Applications.BlogObjects.Template)(Templates["ArticlePage"])).Language = "PowerBlogTemplate";
				IOStrm = (System.IO.Stream)Globals.GetEmbeddedResource(this.GetType().Assembly, "BlogObjects.Drops/Resources/Templates/Default/ArticlePage.htt");
				IOSR = new System.IO.StreamReader(IOStrm);
				((Galvirel.Applications.BlogObjects.Template)(Templates["ArticlePage"])).Value = IOSR.ReadToEnd();
				((Galvirel.Applications.BlogObjects.Template)(Templates["BlogPage"])).Language = "PowerBlogTemplate";
				IOStrm = (System.IO.Stream)Globals.GetEmbeddedResource(this.GetType().Assembly, "BlogObjects.Drops/Resources/Templates/Default/BlogPage.htt");
				IOSR = new System.IO.StreamReader(IOStrm);
				((Galvirel.Applications.BlogObjects.Template)(Templates["BlogPage"])).Value = IOSR.ReadToEnd();
				// Marks the defaults as applied, so this block is skipped for this drop from now
				// on.
				base.SettingsInit = true;
			}
			#endregion
		}
		#endregion

		public override Drop.PublishMode DefaultPublishMode
		{
			get
			{
				return Drop.PublishMode.NewModified;
			}
		}

		/// <summary>
		/// Template ids this drop renders itself. PublishCustomTemplates treats any other template
		/// id as a custom page and writes a file named after that id.
		/// </summary>
		public override string[] SupportedTemplates
		{
			get
			{
				string[] strT = new string[5];
				strT.SetValue("BlogPage", 0);
				strT.SetValue("CustomIndex", 1);
				strT.SetValue("ArchivePage", 2);
				strT.SetValue("ArchiveIndex", 3);
				strT.SetValue("ArticlePage", 4);
				return strT;
			}
		}
		public override Galvirel.Applications.BlogObjects.Collections.ArticleSelection DefaultSelectionStyle
		{
			get
			{
				// Starts from the base selection style and overlays the six Blog Page settings, so
				// the result reflects this drop's stored values. The setter writes both the base
				// style and those six settings.
				Galvirel.Applications.BlogObjects.Collections.ArticleSelection selStypOut = base.DefaultSelectionStyle;
				//Default publishing type selection / sort settings:
				selStypOut.SelType = this.BlogPageSelectionType;
				selStypOut.SelMode = this.BlogPageSelectionMode;
				selStypOut.SelValue = this.BlogPageSelectionValue;
				selStypOut.SelValueTimeUnit = this.BlogPageSelectionUnit;
				selStypOut.SelSortDirection = this.BlogPageSortDirection;
				selStypOut.SelSortType = this.BlogPageSortType;
				return selStypOut;
			}
			set
			{
				base.DefaultSelectionStyle = value;
				this.BlogPageSelectionType = value.SelType;
				this.BlogPageSelectionMode = value.SelMode;
				this.BlogPageSelectionValue = value.SelValue;
				this.BlogPageSelectionUnit = value.SelValueTimeUnit;
				this.BlogPageSortDirection = value.SelSortDirection;
				this.BlogPageSortType = value.SelSortType;
			}
		}
		public override string[] SupportedScripts
		{
			get
			{
				// Built once: the base script names, followed by the six hook names that
				// PublishArticle and the blog steps look up in Scripts.
				if (this.suppScripts == null)
				{
					ArrayList arlSI = new ArrayList();
					for (int n = 0; n <= base.SupportedScripts.Length - 1; n++)
					{
						arlSI.Add(base.SupportedScripts.GetValue(n));
					}
					arlSI.Add("BeforeBlogTemplate");
					arlSI.Add("BeforeBlogPublish");
					arlSI.Add("AfterBlogPublish");
					arlSI.Add("BeforeArticleTemplate");
					arlSI.Add("BeforeArticlePublish");
					arlSI.Add("AfterArticlePublish");
					this.suppScripts = (string[])arlSI.ToArray(typeof(string));
				}
				return this.suppScripts;
			}
		}
		#region Properties
		[UIProperty("synchronize", "Synchronize", "bool")]
		public override bool SynchronizeOnLoad
		{
			get
			{
				return base.SynchronizeOnLoad;
			}
			set
			{
				base.SynchronizeOnLoad = value;
			}
		}
		public SyncMethod SynchronizeMethod
		{
            get
            {
                // Reads the method from the drop node's "syncMethod" attribute. Any value other
                // than "ftp" or "http" after trimming and lowering, including an empty one,
                // becomes "http", so Http is the default.
                string syncMethod = XmlUtil.GetXmlAttribute(base.DropNode, "syncMethod");
                if (syncMethod.ToLower().Trim() != "ftp" && syncMethod.ToLower().Trim() != "http") syncMethod = "http";
                SyncMethod method = (SyncMethod)Enum.Parse(typeof(SyncMethod), syncMethod, true);
                return method;
            }
            set { XmlUtil.SetXmlAttribute(base.DropNode, "syncMethod", value.ToString()); }
		}
        [UIProperty("url", "URL", "string")]
        public override string Url
        {
            get{return  base.Url;}
            set{ base.Url = value;}
        }
		[UIProperty("BlogFileUrlPath", "Base directory URL to access blog page on web", "string")]
		public string BlogPathUrl
		{
			get
			{
				return Settings["BlogFileUrlPath"];
			}
			set
			{
				Settings["BlogFileUrlPath"] = value;
			}
		}
		[UIProperty("archivesUrlPath", "Base directory URL to access archive pages on web", "string")]
		public string ArchivesPathUrl
		{
			get
			{
				return Settings["archivesUrlPath"];
			}
			set
			{
				Settings["archivesUrlPath"] = value;
			}
		}
		[UIProperty("articlesUrlPath", "Base directory URL to access article pages on web", "string")]
		public string ArticlesPathUrl
		{
			get
			{
				return Settings["articlesUrlPath"];
			}
			set
			{
				Settings["articlesUrlPath"] = value;
			}
		}
		[UIProperty("genBlogPage", "Generate a Blog Page", "bool")]
		public bool GenerateBlogPage
		{
			get
			{
				return MiscUtil.CBln(Settings["genBlogPage"]);
			}
			set
			{
				Settings["genBlogPage"] = value.ToString();
			}
		}
		[UIProperty("BPLocalFile", "Blog Page output file path to save to local hard drive", "string")]
		public string BlogPageOutputFile
		{
			get
			{
				// An explicit BPLocalFile wins. Otherwise the path is built beside the blog's
				// source file: source "C:\Blogs\Mine.xml" with drop Name "FtpDrop" gives
				// "C:\Blogs\Mine Files\FtpDrop\default.htm". Characters not allowed in Windows
				// file names are stripped from the name.
				string bpLocalFile = Settings["BPLocalFile"];
				if (bpLocalFile == "")
				{
					string blogFile = OwnerBlog.SourceFile;
					lock (this)
					{
						if (!File.Exists(blogFile))
						{
							// A missing source file is still used when it is a "file:" URL, after
							// it is decoded to a path. Any other missing source leaves blogFile
							// empty, which selects the user-folder branch.
							if (blogFile.Substring(0, 5) == "file:") blogFile = Util.FileUrlDecode(blogFile);
							else blogFile = "";
						}
						if (blogFile != "")
						{
							string Extension = MiscUtil.GetFileExtension(blogFile, false);
							bpLocalFile = blogFile.Substring(0, blogFile.Length - Extension.Length);
							bpLocalFile += " Files\\"
								 + Name.Replace("\\", "").Replace("/", "").Replace(":", "").Replace("?", "").Replace("*", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");
							bpLocalFile += "\\default.htm";
						}
						else
						{
							// Used when there is no usable source file: the application user
							// folder, a backslash if the folder lacks a trailing one, the
							// sanitized blog name and "default.htm". A blog named "Mine" gives
							// "<user folder>\Mine\default.htm".
							bpLocalFile = Globals.AppUserPath;
							if (bpLocalFile.LastIndexOf("\\") < bpLocalFile.Length - 1) bpLocalFile += "\\";
							bpLocalFile += OwnerBlog.Name.Replace("\\", "").Replace("/", "").Replace(":", "").Replace("?", "").Replace("*", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");
							bpLocalFile += "\\default.htm";
						}
					}
				}
				return bpLocalFile;
			}
			set
			{
				Settings["BPLocalFile"] = value;
			}
		}
		[UIProperty("BPSelectionType", "Blog Page selection type (\"ByDate\", \"ByCount\", \"ByPublished\", \"ByGUI\")", "string")]
		public ArticleSelection.SelectionType BlogPageSelectionType
		{
			get
			{
				try
				{
					// Empty or unknown values fall back to RecentDate. New drops store Published
					// from the constructor, so the fallback matters only for unparsable settings.
					return (ArticleSelection.SelectionType)Enum.Parse(typeof(ArticleSelection.SelectionType), Settings["BPSelectionType"], true);
				}
				catch
				{
					//Default value:
					return ArticleSelection.SelectionType.RecentDate;
				}
			}
			set
			{
				Settings["BPSelectionType"] = value.ToString();
			}
		}
		[UIProperty("BPSelectionMode", "Blog Page selection mode (\"Unpublished\" or \"Unpublished or Modified\")", "string")]
		public ArticleSelection.SelectionMode BlogPageSelectionMode
		{
			get
			{
				try
				{
					// Removing " or " lets a display text such as "Created or Modified" parse as
					// CreatedModified. Empty or unknown values fall back to CreatedModified.
					return (ArticleSelection.SelectionMode)Enum.Parse(typeof(ArticleSelection.SelectionMode), Settings["BPSelectionMode"].Replace(" or ", ""), true);
				}
				catch
				{
					//Default value:
					return ArticleSelection.SelectionMode.CreatedModified;
				}
			}
			set
			{
				Settings["BPSelectionMode"] = value.ToString();
			}
		}
		[UIProperty("BPSelectionValue", "Blog Page selection value (Examples: 7 in \"articles created in last 7 days\", or 20 in \"the last 20 articles\")", "int")]
		public int BlogPageSelectionValue
		{
			get
			{
				string strBPSelectionValue = Settings["BPSelectionValue"];
				// An empty setting reads as 7. Any other non-numeric text makes Int32.Parse throw,
				// because this getter has no catch.
				if (strBPSelectionValue == "") strBPSelectionValue = "7";
				return Int32.Parse(strBPSelectionValue);
			}
			set
			{
				Settings["BPSelectionValue"] = value.ToString();
			}
		}
		public ArticleSelection.SelectionValueTimeUnit BlogPageSelectionUnit
		{
			get
			{
				try
				{
					// The constructor never stores this unit, so a new drop reads the Months
					// fallback.
					return (ArticleSelection.SelectionValueTimeUnit)Enum.Parse(typeof(ArticleSelection.SelectionValueTimeUnit), Settings["BPSelectionUnit"], true);
				}
				catch
				{
					//Default value:
					return ArticleSelection.SelectionValueTimeUnit.Months;
				}
			}
			set
			{
				Settings["BPSelectionUnit"] = value.ToString();
			}
		}
		[UIProperty("BPSortType", "Sort type (\"CreateDate\", \"ModifyDate\", \"PublishDate\", \"Index\", \"User\")", "string")]
		public ArticleSelection.SortType BlogPageSortType
		{
			get
			{
				try
				{
					// The constructor stores neither sort type nor sort direction, so a new drop
					// sorts by PublishDate, descending.
					return (ArticleSelection.SortType)Enum.Parse(typeof(ArticleSelection.SortType), Settings["BPSortType"], true);
				}
				catch
				{
					//Default value:
					return ArticleSelection.SortType.PublishDate;
				}
			}
			set
			{
				Settings["BPSortType"] = value.ToString();
			}
		}
		[UIProperty("BPSortDirection", "Sort direction (\"Ascending\", \"Descending\")", "string")]
		public ArticleSelection.SortDirection BlogPageSortDirection
		{
			get
			{
				try
				{
					return (ArticleSelection.SortDirection)Enum.Parse(typeof(ArticleSelection.SortDirection), Settings["BPSortDirection"], true);
				}
				catch
				{
					//Default value:
					return ArticleSelection.SortDirection.Descending;
				}
			}
			set
			{
				Settings["BPSortDirection"] = value.ToString();
			}
		}
		[UIProperty("genBlogFile", "Generate a blog file for synchronization.", "bool")]
		public bool GenerateBlogFile
		{
			get
			{
				// Unlike most flags here, an empty value reads as true, so the blog file is
				// produced unless it is turned off explicitly.
				string strb = Settings["genBlogFile"];
				if (strb == "") return true;
				return MiscUtil.CBln(strb);
			}
			set
			{
				Settings["genBlogFile"] = value.ToString();
			}
		}
		[UIProperty("genBlogFileDrops", "Store publishing (drop) options in generated blog file.", "bool")]
		public bool GenerateBlogFileDrops
		{
			get
			{
				string strb = Settings["genBlogFileDrops"];
				if (strb == "") return true;
				return MiscUtil.CBln(strb);
			}
			set
			{
				Settings["genBlogFileDrops"] = value.ToString();
			}
		}
		[UIProperty("genArchivePage", "Generate an archive using the ArchivePage template.", "bool")]
		public bool GenerateArchive
		{
			get
			{
				// MiscUtil.CBln converts the stored text. The setters store bool.ToString(), which
				// is "True" or "False".
				return MiscUtil.CBln(Settings["genArchivePage"]);
			}
			set
			{
				Settings["genArchivePage"] = value.ToString();
			}
		}
		[UIProperty("ArchiveSelection", "Archive Selection (\"All\", \"Inverse\")", "string")]
		public ArchiveSelectionTypes ArchiveSelection
		{
			get
			{
				try
				{
					// The fallback is Inverse, while the constructor stores All for new drops.
					// PublishArchives leaves out the blog page's articles only when the value is
					// Inverse.
					return (ArchiveSelectionTypes)Enum.Parse(typeof(ArchiveSelectionTypes), Settings["ArchiveSelection"], true);
				}
				catch
				{
					//Default value:
					return ArchiveSelectionTypes.Inverse;
				}
			}
			set
			{
				Settings["ArchiveSelection"] = value.ToString();
			}
		}
		[UIProperty("genArticles", "Generate individual article pages", "bool")]
		public bool GenerateArticles
		{
			get
			{
				return MiscUtil.CBln(Settings["genArticles"]);
			}
			set
			{
				Settings["genArticles"] = value.ToString();
			}
		}
		[UIProperty("UploadBAFile", "Upload article .ba files", "bool")]
		public bool GenerateArticleBAFile
		{
			get
			{
				return MiscUtil.CBln(Settings["UploadBAFile"]);
			}
			set
			{
				Settings["UploadBAFile"] = value.ToString();
			}
		}
		[UIProperty("ArticlesLocalDir", "Articles' local output directory", "string")]
		public string ArticlesLocalDir
		{
			get
			{
				// The default is an "articles" folder beside the blog page file. Unlike
				// ArchivesLocalDir, this value keeps its trailing backslash, and
				// GetLocalArticlePath adds one only when it is missing.
				string articlesLocalDir = Settings["ArticlesLocalDir"];
				if (articlesLocalDir == "")
				{
					articlesLocalDir = MiscUtil.GetFileDir(this.BlogPageOutputFile);
					articlesLocalDir += "\\articles\\";
				}
				return articlesLocalDir;
			}
			set
			{
				Settings["ArticlesLocalDir"] = value;
			}
		}
		[UIProperty("ArticlesFilePrefix", "Auto-prefix all article files with this string", "string")]
		public string ArticleFilePrefix
		{
			get
			{
				return Settings["ArticlesFilePrefix"];
			}
			set
			{
				Settings["ArticlesFilePrefix"] = value;
			}
		}
		[UIProperty("ArticlesFileSuffix", "Auto-suffix all article files with this string", "string")]
		public string ArticleFileSuffix
		{
			get
			{
				return Settings["ArticlesFileSuffix"];
			}
			set
			{
				Settings["ArticlesFileSuffix"] = value;
			}
		}
		[UIProperty("ArticlesFileExt", "Append all article files with this extension string (\".htm\", \".asp\", etc.)", "string")]
		public string ArticleFileExt
		{
			get
			{
				return Settings["ArticlesFileExt"];
			}
			set
			{
				Settings["ArticlesFileExt"] = value;
			}
		}
		[UIProperty("ArticlesFileNameOption", "Auto-name article files (\"ById\", \"ByTitle\", \"ByVal\")", "string")]
		public FileNamingOption ArticleAutoNameOption
		{
			get
			{
				try
				{
					return (FileNamingOption)Enum.Parse(typeof(FileNamingOption), Settings["ArticlesFileNameOption"], true);
				}
				catch
				{
					//Default value:
					return FileNamingOption.ById;
				}
			}
			set
			{
				Settings["ArticlesFileNameOption"] = value.ToString();
			}
		}
		[UIProperty("ArchiveGrouping", "Method of grouping archive articles (\"ByTime\", \"ByIndex\", \"Single\")", "string")]
		public GroupArchive ArchiveGrouping
		{
			get
			{
				try
				{
					return (GroupArchive)Enum.Parse(typeof(GroupArchive), Settings["ArchiveGrouping"], true);
				}
				catch
				{
					//Default value:
					return GroupArchive.Single;
				}
			}
			set
			{
				Settings["ArchiveGrouping"] = value.ToString();
			}
		}
		[UIProperty("ArchivesLocalDir", "Archives' local output directory", "string")]
		public string ArchivesLocalDir
		{
			get
			{
				string archivesLocalDir = Settings["ArchivesLocalDir"];
				if (archivesLocalDir == "")
				{
					archivesLocalDir = MiscUtil.GetFileDir(this.BlogPageOutputFile) + "\\archives";
				}
				// The trailing backslash is removed so callers can append "\\" and a file name
				// without doubling the separator.
				if (archivesLocalDir.EndsWith("\\"))
					archivesLocalDir = archivesLocalDir.Substring(0, archivesLocalDir.Length - 1);
				return archivesLocalDir;
			}
			set
			{
				Settings["ArchivesLocalDir"] = value;
			}
		}
		[UIProperty("ArchiveFilename", "Specifies the filename for the archive file(s). Leave blank to inherit from BlogPage filename.", "string")]
		public string ArchiveFileName
		{
			get
			{
				string archFilename;
				try
				{
					archFilename = Settings.GetByNameThrowable("ArchiveFilename");
					return archFilename;
				}
				catch
				{
					// Reached when the stored name cannot be read. The name is then derived from
					// ArchiveGrouping as a tag plus the blog page extension: ByIndex with
					// "default.htm" gives "{$Archive.IndexRange$}.htm", which each group's
					// template run later expands.
					string ext = MiscUtil.GetFileExtension(BlogPageOutputFile, false);
					switch (this.ArchiveGrouping)
					{
						case GroupArchive.ByCategory:
							return "{$Archive.Category$}" + ext;
						case GroupArchive.ByIndex:
							return "{$Archive.IndexRange$}" + ext;
						case GroupArchive.ByTime:
							return "{$Archive.DateRangeShort$}" + ext;
						case GroupArchive.Single:
							// Single grouping takes the file name of the archive's HTTP path built
							// from an empty name, so it follows GetFtpArchivePath's rules for
							// derived names.
							return MiscUtil.GetFileName(this.GetHttpArchivePath(""));
						default:
							return "";
					}
				}
			}
			set
			{
				Settings["ArchiveFilename"] = value;
			}
		}
		[UIProperty("ArchiveIndexFilename", "Specifies the filename for the archive index. Leave blank to inherit from ArchiveFileName filename.", "string")]
		public string ArchiveIndexFileName
		{
            get
            {
                // Falls back to ArchiveFileName when no index name is stored.
                string indexFilename = Settings["ArchiveIndexFilename", this.ArchiveFileName];
                return indexFilename;
            }
			set
			{
                Settings["ArchiveIndexFilename"] = value;
			}
		}
		[UIProperty("ArchiveGroupDepth", "Length of time for time-grouped archives, or number of articles for index-grouped archives. (Examples: \"1\" in \"1 Month\"; \"100\" in \"100 articles\")", "int")]
		public int ArchiveGroupDepth
		{
			get
			{
				try
				{
					// A missing or non-numeric depth reads as 1.
					return Int32.Parse(Settings["ArchiveGroupDepth"]);
				}
				catch
				{
					return 1;
				}
			}
			set
			{
				Settings["ArchiveGroupDepth"] = value.ToString();
			}
		}
		[UIProperty("ArchiveGroupingElapseUnit", "Unit of time for time-grouped archives. Options: Day, Week, Month, Year. (Example: \"Month\" in \"Every 2 Months\")", "string")]
		public ArchiveElapseUnit ArchiveGroupingElapseUnit
		{
			get
			{
				try
				{
					return (ArchiveElapseUnit)Enum.Parse(typeof(ArchiveElapseUnit), Settings["ArchiveGroupingElapseUnit"], true);
				}
				catch
				{
					//Default value:
					return ArchiveElapseUnit.Month;
				}
			}
			set
			{
				Settings["ArchiveGroupingElapseUnit"] = value.ToString();
			}
		}
		[UIProperty("ArchiveFilePrefix", "File prefix for grouped archive files", "string")]
		public string ArchiveGroupFilePrefix
		{
			get
			{
				return Settings["ArchiveFilePrefix"];
			}
			set
			{
				Settings["ArchiveFilePrefix"] = value;
			}
		}
		[UIProperty("ArchiveFilePrefix", "File suffix for grouped archive files (prefexes file extension)", "string")]
		public string ArchiveGroupFileSuffix
		{
			get
			{
				return Settings["ArchiveGroupFileSuffix"];
			}
			set
			{
				Settings["ArchiveGroupFileSuffix"] = value;
			}
		}
		[UIProperty("ArticlesFixedFilename", "Fixed filename for articles", "string")]
		public string ArticleFileName
		{
			get
			{
				return Settings["ArticlesFixedFilename"];
			}
			set
			{
				Settings["ArticlesFixedFilename"] = value;
			}
		}
		[UIProperty("ArticlesSubFilename", "Fixed filename for articles in a subdir", "string")]
		public string ArticleSubFileName
		{
			get
			{
				return Settings["ArticlesSubFilename"];
			}
			set
			{
				Settings["ArticlesSubFilename"] = value;
			}
		}
		[UIProperty("ArticlesFolderFileNameOption", "Subdirectory naming option (\"Directory\", \"Defined\", \"Both\")", "string")]
		public SubdirectoryNamingOption ArticleSubdirNamingOption
		{
			get
			{
				try
				{
					return (SubdirectoryNamingOption)Enum.Parse(typeof(SubdirectoryNamingOption), Settings["ArticlesFolderFileNameOption"], true);
				}
				catch
				{
					//Default value:
					return SubdirectoryNamingOption.None;
				}
			}
			set
			{
				Settings["ArticlesFolderFileNameOption"] = value.ToString();
			}
		}
		[UIProperty("ArticleSubdirName", "Fixed folder name for articles", "string")]
		public string ArticleSubdirName
		{
			get
			{
				return Settings["ArticleSubdirName"];
			}
			set
			{
				Settings["ArticleSubdirName"] = value;
			}
		}
		[UIProperty("genRSS", "Generate RSS file", "bool")]
		public bool GenerateRSS
		{
			get
			{
				return MiscUtil.CBln(Settings["genRSS"]);
			}
			set
			{
				Settings["genRSS"] = value.ToString();
			}
		}
		[UIProperty("RSSLocalFile", "RSS file path to save on local hard drive", "string")]
		public string RSSLocalFile
		{
			get
			{
				string rssLocalFile = Settings["RSSLocalFile"];
				if (rssLocalFile == "")
				{
					rssLocalFile = MiscUtil.GetFileDir(this.BlogPageOutputFile);
					rssLocalFile += "\\rss.xml";
				}
				return rssLocalFile;
			}
			set
			{
				Settings["RSSLocalFile"] = value;
			}
		}
		[UIProperty("genHTMLIndex", "Generate a Custom Index page", "bool")]
		public bool GenerateCustomIndex
		{
			get
			{
				return MiscUtil.CBln(Settings["genHTMLIndex"]);
			}
			set
			{
				Settings["genHTMLIndex"] = value.ToString();
			}
		}
		[UIProperty("HTMLIndexLocalFile", "Custom index file path to save on local hard drive", "string")]
		public string CustomIndexLocalFile
		{
			get
			{
				string htmlIndexLocalFile = Settings["HTMLIndexLocalFile"];
				if (htmlIndexLocalFile == "")
				{
					htmlIndexLocalFile = MiscUtil.GetFileDir(this.BlogPageOutputFile);
					htmlIndexLocalFile += "\\index.html";
				}
				return htmlIndexLocalFile;
			}
			set
			{
				Settings["HTMLIndexLocalFile"] = value;
			}
		}
		[UIProperty("ftpUpload", "Upload outputted files via FTP", "bool")]
		public bool FtpUpload
		{
			get
			{
				return MiscUtil.CBln(Settings["ftpUpload"]);
			}
			set
			{
				Settings["ftpUpload"] = value.ToString();
			}
		}
		[UIProperty("ftpServer", "FTP Server", "string")]
		public string FtpHost
		{
			get
			{
				return Settings["ftpServer"];
			}
			set
			{
				Settings["ftpServer"] = value;
			}
		}
		[UIProperty("ftpPort", "FTP Port", "int")]
		public int FtpPort
		{
			get
			{
				// An empty port reads as 21, and so does any text that Int32.Parse rejects.
				string strb = Settings["ftpPort"];
				if (strb == "") strb = "21";
				try
				{
					return Int32.Parse(strb);
				}
				catch
				{
					return 21;
				}
			}
			set
			{
				Settings["ftpPort"] = value.ToString();
			}
		}
		[UIProperty("loginId", "FTP Username", "string")]
		public override string LoginId
		{
            get { return base.LoginId; }
            set { base.LoginId = value; }
		}
		[UIProperty("password", "FTP Password", "password")]
		public override DropPassword Password
		{
            get { return base.Password; }
            set { base.Password = value; }
        }
		[UIProperty("ftpRSSDir", "FTP target directory for RSS file", "string")]
		public string FtpRssDir
		{
			get
			{
				return Settings["ftpRSSDir"];
			}
			set
			{
				Settings["ftpRSSDir"] = value;
			}
		}
		[UIProperty("ftpHTMLIndexDir", "FTP target directory for Custom Index file", "string")]
		public string FtpCustomIndexDir
		{
			get
			{
				return Settings["ftpHTMLIndexDir"];
			}
			set
			{
				Settings["ftpHTMLIndexDir"] = value;
			}
		}
		[UIProperty("ftpBPDestDir", "FTP target directory for blog page", "string")]
		public string FtpBlogPageDir
		{
			get
			{
				return Settings["ftpBPDestDir"];
			}
			set
			{
				Settings["ftpBPDestDir"] = value;
			}
		}
		[UIProperty("ftpArchivesDestDir", "FTP target directory for archive pages", "string")]
		public string FtpArchivesDir
		{
			get
			{
				// The indexer's second argument, "archives/", is returned when nothing is stored.
				// The constructor stores "/archives/" for new drops.
				return Settings["ftpArchivesDestDir", "archives/"];
			}
			set
			{
				Settings["ftpArchivesDestDir"] = value;
			}
		}
		[UIProperty("ftpArticlePagesDestDir", "FTP target directory for article pages", "string")]
		public string FtpArticlesDir
		{
			get
			{
				return Settings["ftpArticlePagesDestDir", "articles/"];
			}
			set
			{
				Settings["ftpArticlePagesDestDir"] = value;
			}
		}
		#endregion

		public override PostResult PublishArticle(Article article, Drop.PublishMode publishMode)
		{
			// A disabled drop returns a failed result before any event is raised, so no started or
			// stopped event is sent.
			if (!PublishEnabled)
			{
				return new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "PublishEnabled is false.");
			}
			RaisePublishArticleStarted(publishMode, article);
			PostResult ret = new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "");
			try
			{
				//Retrieve DropReference and create parameters
				ArticleDropReference dpr = article.DropReferences[this];
				// The first publish to this drop creates the article's reference and records its
				// HTTP URL. Later publishes keep the URL stored at that time.
				if (dpr == null)
				{
					dpr = article.DropReferences.Create(this);
					dpr.Settings["url"] = GetHttpArticlePath(article);
				}
				// Entry for the article page. Its Local and Remote are replaced below when pages
				// are generated, and the final values are stored in the reference in either case.
				FtpFileMapEntry uploadFile = new FtpFileMapEntry(Url, "", "put");
				if (GenerateArticles)
				{
					//-- Prep for publish
					uploadFile.Local = GetLocalArticlePath(article);
					string strUrl = dpr.Settings["url"];
					uploadFile.Remote = GetFtpArticlePath(article);
					Log("Writing article \"" + article.Title + "\" (" + article.Id + ") to file " + uploadFile.Local, "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
					// Cancellation by the drop or by the article is checked before any disk write,
					// again after rendering and after writing, and once more before the blog
					// republish. Each of these exits returns a failed result.
					if (Cancelled || article.CancelPublish)
					{
						ret = new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "Publish was cancelled by user.");
						RaisePublishArticleStopped(ret, publishMode, article);
						return ret;
					}
					if (!Directory.Exists(uploadFile.LocalDir))
					{
						Log("Directory " + uploadFile.LocalDir + " does not exist. Creating path.", "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
					}
					// The article's folder, which may include a subdirectory from
					// ArticleSubdirNamingOption, is created before the .ba file or the page is
					// written.
					MiscUtil.CreatePath(uploadFile.LocalDir);
					//--If .ba file is desired, save the base article data in a .ba file
					if (GenerateArticleBAFile)
					{
						// The .ba file is the article's own XML node, saved as a separate
						// document.
						XmlDocument baDoc = new XmlDocument();
						baDoc.LoadXml(article.ArticleNode.OuterXml);
						FtpFileMapEntry ba = uploadFile.Clone("put");
						// The .ba paths are the page paths with the extension swapped, so
						// "...\p_123.htm" becomes "...\p_123.ba" on disk, and the FTP path changes
						// the same way.
						ba.Local = ba.Local.Substring(0, ba.Local.Length - MiscUtil.GetFileExtension(ba.Local, false).Length) + ".ba";
						ba.Remote = ba.Remote.Substring(0, ba.Remote.Length - MiscUtil.GetFileExtension(ba.Remote, false).Length) + ".ba";
						Log("Writing article .ba file to " + ba.Local);
						baDoc.Save(ba.Local);
						if (FtpUpload)
						{
							Log("Adding " + ba.Local + " to FTP upload queue", "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
							UploadQueue.Add(ba);
						}
					}
					Template tmpl = null;
					Galvirel.Applications.BlogObjects.Script script = null;
					string strData = article.Body;
					if (article.UseSummaryDescription) strData = article.Description;
					try
					{
						#region Exception Handling
						tmpl = Templates["ArticlePage"];
						script = null;
						strData = article.Body;
						SetArchiveTemplateContext(tmpl, publishMode, article);
						if ((tmpl != null))
						{
							if (tmpl.Value.Trim() != "" || tmpl.SourceFile != "")
							{
								Log("Executing \"BeforeArticleTemplate\" script", "PublishArticle", LogLevel.UserDetail, LogEventSeverity.Info);
								// BeforeArticleTemplate runs only when the template has content or
								// a source file. The script sees the article text as the variable
								// ArticleData, and whatever the script leaves in ArticleData is
								// read back through Eval and becomes the template input.
								script = Scripts["BeforeArticleTemplate"];
								if (script.Language.Trim() != "" && script.Value.Trim() != "")
								{
									script.Execute(Util.CommonScriptControl, OwnerBlog, this, article, tmpl, new System.Collections.DictionaryEntry("ArticleData", strData));
									strData = script.ScriptControl.Eval("ArticleData").ToString();
								}
							}
							Log("Processing \"ArticlePage\" template", "PublishArticle", LogLevel.UserDetail, LogEventSeverity.Info);
							// The ArticlePage template turns the article text into the full page,
							// and that page is what gets written to disk.
							strData = tmpl.ExecTemplate(strData, OwnerBlog, this, article, Template.TemplateContext.ArticlePublish, null, publishMode);
						}
						//Run pre-process scripts
						script = Scripts["BeforeArticlePublish"];
						// BeforeArticlePublish runs after rendering and before the file is
						// written. Like every hook here, a script with an empty language or body
						// is skipped.
						if (script.Language.Trim() != "" && script.Value.Trim() != "")
						{
							Log("Executing \"BeforeArticlePublish\" script", "PublishArticle", LogLevel.UserDetail, LogEventSeverity.Info);
							script.Execute(Util.CommonScriptControl, OwnerBlog, this, article, null, null);
						}
						#endregion
					}
					catch (Exception Ex)
					{
						throw Ex;
					}
					//-- Local file output
					if (Cancelled || article.CancelPublish)
					{
						ret = new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "Publish was cancelled by user.");
						RaisePublishArticleStopped(ret, publishMode, article);
						return ret;
					}
					Log("Writing article \"" + article.Title + "\" (" + article.Id + ") to file " + uploadFile.Local, "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
					// Creating the folder, deleting any old file and writing the new one all
					// happen under the drop's lock. PublishFile, RemoveRemotePost and
					// ProcessUploadQueue take the same lock around their file work.
					lock(this) {
						MiscUtil.CreatePath(MiscUtil.GetFileDir(uploadFile.Local));
						if (File.Exists(uploadFile.Local)) File.Delete(uploadFile.Local);
						StreamWriter sw = new StreamWriter(uploadFile.Local, false, DefaultFileEncoding);
						sw.Write(strData);
						sw.Close();
					}

					if (Cancelled || article.CancelPublish)
					{
						ret = new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "Publish was cancelled by user.");
						RaisePublishArticleStopped(ret, publishMode, article);
						return ret;
					}
					// If the article's FTP path has changed since its last publish, for example
					// after a rename under ByTitle naming, a delete for the old path is queued
					// before the new upload. ProcessUploadQueue handles entries in order, so the
					// stale copy goes first.
					if (FtpUpload)
					{
						//-- Mark old FTP path for file deletion
						if ((dpr.Settings["ftpPath"] != uploadFile.Remote) && (dpr.Settings["ftpPath"] != null) && dpr.Settings["ftpPath"] != "")
						{
							Log("An obsolete file (" + dpr.Settings["ftpPath"] + ") might still be on the FTP server. Marking it for deletion.", "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
							UploadQueue.Add(new FtpFileMapEntry("", dpr.Settings["ftpPath"], "delete"));
						}
						//-- Mark new path for upload
						Log("Adding " + uploadFile.Remote + " to FTP upload queue.", "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
						UploadQueue.Add(uploadFile);
					}
				}
				Log("Storing publishing details to article.", "PublishArticle", LogLevel.UserDetail, LogEventSeverity.Info);
				// The reference records where the article went; RemoveRemotePost later reads
				// localPath and ftpPath from it. ftpPath is overwritten only when uploading, so a
				// local-only publish keeps the last FTP path.
				dpr.Settings["localPath"] = uploadFile.Local;
				if (this.FtpUpload && uploadFile.Remote != "")
				{
					dpr.Settings["ftpPath"] = uploadFile.Remote;
				}
				dpr.Settings["deleted"] = "False";
				dpr.Settings["postId"] = article.Id;
				dpr.Settings["publishDate"] = MiscUtil.GetCurrentDateString();
				// The publish date comes from the reference value just written. The
				// Article_PublishedStateChanged handler is detached before the article's state
				// changes below.
				EventHandler arhPubCh = new EventHandler(Article_PublishedStateChanged);
				article.PublishDateString = dpr.Settings["publishDate"];
				article.PublishedStateChanged -= arhPubCh;
				if (article.Deleted)
				{
					Log("Article \"" + article.Title + "\" (" + article.Id + ") was marked as deleted, but since it is being published its status as Deleted is now going to be set to False.", "PublishArticle", LogLevel.Basic, LogEventSeverity.Info);
					article.Deleted = false;
				}
				article.LockId = true;
				if (Cancelled || article.CancelPublish)
				{
					ret = new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "Publish was cancelled by user.");
					RaisePublishArticleStopped(ret, publishMode, article);
					return ret;
				}
				// Every mode except ArticleOnly republishes the whole blog with mode All. The
				// three handlers relay blog events as article progress only for the length of that
				// call and are then detached, so repeated publishes do not stack them. With
				// ArticleOnly, queued uploads wait for a later ProcessUploadQueue call.
				if (publishMode != Drop.PublishMode.ArticleOnly)
				{
					//-- Publish the blog
					Drop.PublishEventHandler bgStarted = new Drop.PublishEventHandler(BlogEventToArticleEvent_Started);
					PublishBlogStarted += bgStarted;
					StatusUpdateEventHandler bgProgress = new StatusUpdateEventHandler(BlogEventToArticleEvent_Progress);
					PublishBlogProgress += bgProgress;
					Drop.PublishResultsEventHandler bgEnd = new Drop.PublishResultsEventHandler(BlogEventToArticleEvent_Stopped);
					PublishBlogStopped += bgEnd;
					PublishBlog(Drop.PublishMode.All);
					PublishBlogStarted -= bgStarted;
					PublishBlogProgress -= bgProgress;
					PublishBlogStopped -= bgEnd;
				}
				//-- Execute the after-publish script if it exists
				Galvirel.Applications.BlogObjects.Script afterScript = Scripts["AfterArticlePublish"];
				if (afterScript.Language.Trim() != "" && afterScript.Value.Trim() != "")
				{
					Log("Executing \"AfterArticlePublish\" script", "PublishArticle", LogLevel.UserDetail, LogEventSeverity.Info);
					afterScript.Execute(Util.CommonScriptControl, OwnerBlog, this, article, null, null);
				}
				ret.PostId = article.Id;
				ret.Details = "Article \"" + article.Title + "\" (" + article.Id + ") was published to ";
				if (FtpUpload)
				{
					ret.Details += uploadFile.Remote + ".";
				}
				else
				{
					ret.Details += uploadFile.Local + ".";
				}
				ret.PostSuccess = true;
				ret.PublishSuccess = true;
				// The update notification is best effort: any failure is logged, and the publish
				// still counts as successful.
				if (NotifyPowerBlogDotNet)
				{
					RaisePublishBlogProgress("Notifying notify.example about the update.", 100, this);
					try
					{
						Galvirel.Applications.BlogObjects.BlogNotify.BlogNotify notifier = new Galvirel.Applications.BlogObjects.BlogNotify.BlogNotify();
						string strT = notifier.Ping("YOUR-PING-KEY", article.Url, article.Title, true);
						Log("notify.example: " + strT, "BlogNotify.Ping");
					}
                    catch (Exception Ex)
						{Log("notify.example: " + Ex.Message, "PublishArticle", LogLevel.DebugDetail, LogEventSeverity.Critical);}
				}
			}
			catch (Exception Ex)
			{
				// An exception from the steps above ends the publish with its message in Details,
				// while PostSuccess and PublishSuccess keep their initial false. The finally block
				// raises the stopped event on this path and on the normal path.
				Log(Ex.Message, "PublishArticle", LogLevel.DebugDetail, LogEventSeverity.Critical);
				ret.Details = Ex.Message;
			}
			finally
			{
				RaisePublishArticleStopped(ret, publishMode, article);
			}
			return ret;
		}
		public override bool HasArchiveHtmlIndex
		{
			get
			{
				// Single grouping means one archive page that serves as its own index. Every other
				// grouping needs a separate ArchiveIndex page.
				return this.ArchiveGrouping == GroupArchive.Single;
			}
		}
		private void SetArchiveTemplateContext(Template tmpl, Drop.PublishMode publishMode, object contextObject)
		{
			// Points the template's archive link at the single archive page, or at the index page
			// when there are several group pages.
			string archiveFile = ArchiveFileName;
			if (!HasArchiveHtmlIndex) archiveFile = ArchiveIndexFileName;
			Template_BlogArchivePath = GetHttpArchivePath(archiveFile);
		}

		protected override PostResult ProcessBlog(Drop.PublishMode publishMode, Article[] publishedArticles, PostResult[] articlePostResults, ref object sessionKey)
		{
			Cancelled = false;
			// Out starts as successful. Steps replace it only on cancellation, and the catch below
			// marks it failed.
			PostResult Out = new PostResult(PostResultType.BlogDrop, this, null, true, true, "", "");

			ArticleSelection artArr = new ArticleSelection(OwnerBlog.Articles);

			//-- Remove deleted and unpublished articles from selection pool:
			for (int i = 0; i < artArr.Count; i++)
				if (artArr[i].Deleted || !artArr[i].Published)
				{
					// Decrementing i after RemoveAt rechecks the element that moved into slot i;
					// without it, the next article would be skipped.
					artArr.RemoveAt(i);
					i--;
				}

			// The Blog Page settings decide which articles the blog file, blog page, custom
			// templates and custom index receive, and in what order. PublishArchives uses the same
			// selection to find the blog page's articles.
			artArr.CopySelectionStyle(DefaultSelectionStyle);
			// Only published, non-deleted articles remain in the pool, so the publish mode
			// narrows nothing further.
			artArr.SelPublishMode = Drop.PublishMode.All;
			artArr.Select();
			artArr.Sort();
			// Steps run in a fixed order and each returns Out. A UserCancel result stops the run
			// before the upload queue is drained, so files already written stay local and their
			// uploads stay queued.
			try
			{
				if (GenerateBlogFile)
				{
					if (PublishBlogFile(artArr, ref Out).UserCancel) return Out;
				}
				if (GenerateBlogPage)
				{
					if (PublishBlogPage(artArr, publishMode, ref Out).UserCancel) return Out;
				}
				if (PublishCustomTemplates(artArr, publishMode, ref Out).UserCancel) return Out; //-- No article list
				if (GenerateArchive)
				{
					if (PublishArchives(artArr, publishMode, ref Out).UserCancel) return Out;
				}
				if (GenerateRSS)
				{ //-- No article list
					if (PublishRss(artArr, publishMode, ref Out).UserCancel) return Out;
				}
				if (GenerateCustomIndex)
				{ //-- No article list
					if (PublishCustomIndex(artArr, publishMode, ref Out).UserCancel) return Out;
				}
				// Catches a cancel that came after the last step's own check, before anything is
				// uploaded.
				if (Cancelled || OwnerBlog.CancelPublish)
				{
					Out = new PostResult(PostResultType.BlogDrop, this, null, true, true, "", "Publish cancelled by user.");
					return Out;
				}
				// Uploads start only after every file is written. Entries that fail stay in
				// UploadQueue.
				if (FtpUpload)
				{
					ProcessUploadQueue();
				}
				Galvirel.Applications.BlogObjects.Script afterScript = Scripts["AfterBlogPublish"];
				if (afterScript.Language.Trim() != "" && afterScript.Value.Trim() != "")
				{
					Log("Executing \"AfterBlogPublish\" script", "PublishBlog", LogLevel.UserDetail, LogEventSeverity.Info);
					afterScript.Execute(Util.CommonScriptControl, OwnerBlog, this, null, null, null);
				}
			}
			catch (Exception Ex)
			{
				// A failure in any step marks the whole blog publish as failed with the exception
				// message, and the steps after it do not run.
				Log(Ex.Message, "PublishBlog", LogLevel.DebugDetail, LogEventSeverity.Critical);
				Out.Details = Ex.Message;
				Out.PostSuccess = false;
				Out.PublishSuccess = false;
			}
			return Out;
		}
		/// <summary>
		/// Ends a step with a result that reports UserCancel when the drop or the blog's publish
		/// was cancelled.
		/// </summary>
		private bool PublishCancelled(ref PostResult result)
		{
			if (Cancelled || OwnerBlog.CancelPublish)
			{
				// Both success flags stay true on a cancel, so callers must check UserCancel, not
				// the success flags, to recognise a cancelled run.
				result = new PostResult(PostResultType.BlogDrop, this, null, true, true, "", "Publish cancelled by user.", true);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Queues localFile for upload to remoteFile when FtpUpload is set.
		/// </summary>
		private void QueueUpload(string localFile, string remoteFile)
		{
			if (FtpUpload)
			{
				Log("Adding " + remoteFile + " to FTP upload queue.", "QueueUpload", LogLevel.Basic, LogEventSeverity.Info);
				// The arguments are in local, remote, action order, the shape that
				// ProcessUploadQueue reads back.
				UploadQueue.Add(new FtpFileMapEntry(localFile, remoteFile, "put"));
			}
		}
		/// <summary>
		/// Writes data to localFile as PublishArticle writes article pages, then queues its upload
		/// to remoteFile.
		/// </summary>
		private void PublishFile(string localFile, string remoteFile, string data)
		{
			Log("Writing file " + localFile, "PublishFile", LogLevel.Basic, LogEventSeverity.Info);
			// The old file is deleted before the new one is written, so a failed write leaves no
			// old copy behind. The lock keeps this sequence from interleaving with other locked
			// file work on this drop.
			lock (this)
			{
				MiscUtil.CreatePath(MiscUtil.GetFileDir(localFile));
				if (File.Exists(localFile)) File.Delete(localFile);
				StreamWriter sw = new StreamWriter(localFile, false, DefaultFileEncoding);
				sw.Write(data);
				sw.Close();
			}
			QueueUpload(localFile, remoteFile);
		}
		/// <summary>
		/// Writes the ".blog" file beside the blog page: the blog with the given articles and, when
		/// GenerateBlogFileDrops is set, its drops less their login details. GetRemoteBlog reads it
		/// back for import and synchronization.
		/// </summary>
		private PostResult PublishBlogFile(ArticleSelection articles, ref PostResult result)
		{
			if (PublishCancelled(ref result)) return result;
			string localFile = BlogPageOutputFile;
			// The local and remote names are the blog page names with the extension replaced:
			// "...\default.htm" becomes "...\default.blog". The FTP name under FtpBlogPageDir
			// changes the same way, and that is where GetRemoteBlog looks for the file.
			localFile = localFile.Substring(0, localFile.Length - MiscUtil.GetFileExtension(localFile, false).Length) + ".blog";
			string remoteFile = GetFtpBlogPath();
			remoteFile = remoteFile.Substring(0, remoteFile.Length - MiscUtil.GetFileExtension(remoteFile, false).Length) + ".blog";
			Log("Writing blog file to " + localFile, "PublishBlogFile", LogLevel.Basic, LogEventSeverity.Info);
			// The selected articles are imported into the clone with Replace, so an article with
			// the same id as one already in the clone overwrites it instead of being added twice.
			Blog blogFile = OwnerBlog.Clone(false, null, true, !GenerateBlogFileDrops, true);
			blogFile.ImportArticles(false, Blog.ImportDuplicateIdOption.Replace, articles.ToArray());
			MiscUtil.CreatePath(MiscUtil.GetFileDir(localFile));
			blogFile.BlogNode.OwnerDocument.Save(localFile);
			QueueUpload(localFile, remoteFile);
			return result;
		}
		/// <summary>
		/// Renders the BlogPage template over the selected articles into BlogPageOutputFile for
		/// FtpBlogPageDir, running the BeforeBlogTemplate and BeforeBlogPublish scripts.
		/// </summary>
		private PostResult PublishBlogPage(ArticleSelection articles, Drop.PublishMode publishMode, ref PostResult result)
		{
			if (PublishCancelled(ref result)) return result;
			// The archive link is set before BeforeBlogTemplate runs, so both the script and the
			// template see the current archive URL.
			Template tmpl = Templates["BlogPage"];
			SetArchiveTemplateContext(tmpl, publishMode, null);
			Galvirel.Applications.BlogObjects.Script script = Scripts["BeforeBlogTemplate"];
			if (script.Language.Trim() != "" && script.Value.Trim() != "")
			{
				Log("Executing \"BeforeBlogTemplate\" script", "PublishBlogPage", LogLevel.UserDetail, LogEventSeverity.Info);
				script.Execute(Util.CommonScriptControl, OwnerBlog, this, null, tmpl, null);
			}
			Log("Processing \"BlogPage\" template", "PublishBlogPage", LogLevel.UserDetail, LogEventSeverity.Info);
			// The template's per-article progress is relayed as blog publish progress only while
			// this template runs.
			Template.IntegerEventHandler progress = new Template.IntegerEventHandler(Template_ArticleListProgress);
			tmpl.ArticleListProgress += progress;
			string strData = tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.BlogPublish, articles, publishMode);
			tmpl.ArticleListProgress -= progress;
			script = Scripts["BeforeBlogPublish"];
			if (script.Language.Trim() != "" && script.Value.Trim() != "")
			{
				Log("Executing \"BeforeBlogPublish\" script", "PublishBlogPage", LogLevel.UserDetail, LogEventSeverity.Info);
				script.Execute(Util.CommonScriptControl, OwnerBlog, this, null, tmpl, null);
			}
			// Scripts can cancel the publish; this check keeps a cancelled page from being
			// written.
			if (PublishCancelled(ref result)) return result;
			PublishFile(BlogPageOutputFile, GetFtpBlogPath(), strData);
			return result;
		}
		/// <summary>
		/// Renders each template added beside the supported ones into a file named by its id in
		/// the blog page's folder, for FtpBlogPageDir.
		/// </summary>
		private PostResult PublishCustomTemplates(ArticleSelection articles, Drop.PublishMode publishMode, ref PostResult result)
		{
			for (int i = 0; i < Templates.Count; i++)
			{
				if (PublishCancelled(ref result)) return result;
				Template tmpl = Templates[i];
				// Skips the five templates this drop renders itself. A custom template with id
				// "about.htm" is written to "<blog page folder>\about.htm" and queued for
				// FtpBlogPageDir plus "/about.htm".
				if (Array.IndexOf(SupportedTemplates, tmpl.Id) > -1) continue;
				string remoteFile = FtpBlogPageDir;
				if (!remoteFile.EndsWith("/")) remoteFile += "/";
				SetArchiveTemplateContext(tmpl, publishMode, null);
				PublishFile(MiscUtil.GetFileDir(BlogPageOutputFile) + "\\" + tmpl.Id, remoteFile + tmpl.Id,
					tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.BlogPublish, articles, publishMode));
			}
			return result;
		}
		/// <summary>
		/// One archive page: its articles, its name in the archive index and its {$Archive.*$} tag
		/// values.
		/// </summary>
		private class ArchiveGroup
		{
			/// <summary>
			/// Name is the label in the archive index and the archive name tag. For ByIndex and
			/// ByTime it is filled in only after grouping.
			/// </summary>
			public string Name = "";
			public ArticleSelection Articles = new ArticleSelection();
			public Galvirel.Collections.DescribedStringCollection Tags = new Galvirel.Collections.DescribedStringCollection();
		}
		/// <summary>
		/// True when compDate falls in the span of ArchiveGroupDepth ArchiveGroupingElapseUnits
		/// that starts at baseDate.
		/// </summary>
		private bool IsInTimeGroup(DateTime baseDate, DateTime compDate)
		{
			switch (ArchiveGroupingElapseUnit)
			{
				case ArchiveElapseUnit.Day:
					return IsInDays(baseDate, compDate);
				case ArchiveElapseUnit.Week:
					return IsInWeeks(baseDate, compDate, ArchiveGroupDepth);
				case ArchiveElapseUnit.Year:
					return IsInYears(baseDate, compDate, ArchiveGroupDepth);
				default:
					return IsInMonths(baseDate, compDate, ArchiveGroupDepth);
			}
		}
		/// <summary>
		/// Writes the archive pages from the ArchivePage template. The archive holds every
		/// published, undeleted article, less the blog page's articles when ArchiveSelection is
		/// Inverse, taken in publish date order. Single grouping makes one page; the others make
		/// one page per category, per time span or per ArchiveGroupDepth articles, named through
		/// the {$Archive.*$} tags, and an ArchiveIndex page that links them.
		/// </summary>
		private PostResult PublishArchives(ArticleSelection articles, Drop.PublishMode publishMode, ref PostResult result)
		{
			if (PublishCancelled(ref result)) return result;
			// Ids of the blog page's articles, used to leave them out of the archive when
			// ArchiveSelection is Inverse.
			Hashtable blogPageIds = new Hashtable();
			for (int i = 0; i < articles.Count; i++)
				blogPageIds[articles[i].Id] = true;
			ArticleSelection archived = new ArticleSelection(OwnerBlog.Articles);
			for (int i = 0; i < archived.Count; i++)
				if (archived[i].Deleted || !archived[i].Published || (ArchiveSelection == ArchiveSelectionTypes.Inverse && blogPageIds.ContainsKey(archived[i].Id)))
				{
					archived.RemoveAt(i);
					i--;
				}
			// Ascending publish dates are required: ByTime compares each article with its group's
			// first article, and ByIndex numbers the groups in this order.
			archived.Sort(ArticleSelection.SortType.PublishDate, ArticleSelection.SortDirection.Ascending);
			ArrayList groups = new ArrayList();
			Hashtable categories = new Hashtable();
			ArchiveGroup group = null;
			for (int i = 0; i < archived.Count; i++)
			{
				Article art = archived[i];
				switch (ArchiveGrouping)
				{
					case GroupArchive.ByCategory:
						// Category groups are looked up by name, so all articles of one category
						// share a group wherever they fall in time. Groups keep the order in which
						// each category first appears.
						group = (ArchiveGroup)categories[art.Category];
						if (group == null)
						{
							group = new ArchiveGroup();
							group.Name = art.Category;
							group.Tags.Add("{$Archive.Category$}", art.Category, "string");
							categories[art.Category] = group;
							groups.Add(group);
						}
						break;
					case GroupArchive.ByTime:
						// A new time group starts with the first article, and again whenever an
						// article falls outside the span that IsInTimeGroup builds from the
						// current group's first publish date.
						if (group == null || !IsInTimeGroup(group.Articles[0].PublishDate, art.PublishDate))
						{
							group = new ArchiveGroup();
							groups.Add(group);
						}
						break;
					case GroupArchive.ByIndex:
						// With depth 20 and 45 archived articles, the groups hold 20, 20 and 5
						// articles.
						if (group == null || group.Articles.Count >= ArchiveGroupDepth)
						{
							group = new ArchiveGroup();
							groups.Add(group);
						}
						break;
					default:
						if (group == null)
						{
							group = new ArchiveGroup();
							group.Name = OwnerBlog.Name;
							groups.Add(group);
						}
						break;
				}
				group.Articles.Add(art);
			}
			// Numbering runs across all groups: the 20/20/5 example gets the names "1-20", "21-40"
			// and "41-45", which also fill {$Archive.IndexRange$}.
			int first = 1;
			foreach (ArchiveGroup g in groups)
			{
				int last = first + g.Articles.Count - 1;
				if (ArchiveGrouping == GroupArchive.ByIndex)
				{
					g.Name = first + "-" + last;
					g.Tags.Add("{$Archive.IndexRange$}", g.Name, "string");
				}
				else if (ArchiveGrouping == GroupArchive.ByTime)
				{
					DateTime from = g.Articles[0].PublishDate;
					DateTime to = g.Articles[g.Articles.Count - 1].PublishDate;
					g.Name = from.ToShortDateString() + " - " + to.ToShortDateString();
					// DateRangeShort uses yyyyMMdd so it can appear in file names; the other two
					// tags use the culture's date formats for display.
					g.Tags.Add("{$Archive.DateRangeShort$}", from.ToString("yyyyMMdd") + "-" + to.ToString("yyyyMMdd"), "string");
					g.Tags.Add("{$Archive.DateRange$}", g.Name, "string");
					g.Tags.Add("{$Archive.DateRangeLong$}", from.ToLongDateString() + " - " + to.ToLongDateString(), "string");
				}
				first = last + 1;
			}
			Galvirel.Collections.DescribedStringCollection indexItems = new Galvirel.Collections.DescribedStringCollection();
			foreach (ArchiveGroup g in groups)
			{
				if (PublishCancelled(ref result)) return result;
				Template tmpl = Templates["ArchivePage"];
				// Group tags are added to the shared ArchivePage template before the path helpers
				// run, because GetHttpArchiveFilePath, GetLocalSubArchivePath and
				// GetFtpSubArchivePath expand those tags through this same template.
				foreach (DescribedString tag in g.Tags)
					tmpl.CustomTags.Add(tag.Name, tag.Value, tag.Type);
				SetArchiveTemplateContext(tmpl, publishMode, null);
				// Template_BlogArchiveName holds the group's name while its page renders. It is
				// reset to null after the loop, so later templates fall back to the blog name.
				Template_BlogArchiveName = g.Name;
				// Each group is re-sorted with the blog page's sort style, so group pages list
				// articles in the blog page's order even though grouping used ascending publish
				// dates.
				g.Articles.CopySortStyle(articles);
				g.Articles.Sort();
				if (ArchiveGrouping == GroupArchive.Single)
				{
					PublishFile(GetLocalArchivePath(), GetFtpArchivePath(), tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.BlogPublish, g.Articles, publishMode));
				}
				else
				{
					// Each group page's URL, paired with the group name, is collected for the
					// ArchiveIndex template.
					string url = GetHttpArchiveFilePath(tmpl);
					indexItems.Add(url, url, g.Name);
					PublishFile(GetLocalSubArchivePath(tmpl), GetFtpSubArchivePath(tmpl), tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.BlogPublish, g.Articles, publishMode));
				}
			}
			Template_BlogArchiveName = null;
			if (ArchiveGrouping != GroupArchive.Single)
			{
				// The index page receives the full archived list and the collected group links. It
				// is written under the index file name with the archive tags removed.
				Template tmpl = Templates["ArchiveIndex"];
				tmpl.ArchiveIndexItems = indexItems;
				PublishFile(GetLocalArchivePath(), GetFtpArchivePath(ArchiveIndexFileName), tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.ArchiveIndex, archived, publishMode));
			}
			return result;
		}
		/// <summary>
		/// Writes the blog's RSS to RSSLocalFile, for FtpRssDir.
		/// </summary>
		private PostResult PublishRss(ArticleSelection articles, Drop.PublishMode publishMode, ref PostResult result)
		{
			if (PublishCancelled(ref result)) return result;
			Log("Writing RSS file to " + RSSLocalFile, "PublishRss", LogLevel.Basic, LogEventSeverity.Info);
			MiscUtil.CreatePath(MiscUtil.GetFileDir(RSSLocalFile));
			// The RSS is built from the whole blog through ToRss, not from the selection passed
			// in.
			OwnerBlog.ToRss().CleanXmlDocument().Save(RSSLocalFile);
			QueueUpload(RSSLocalFile, GetFtpRssPath());
			return result;
		}
		/// <summary>
		/// Renders the CustomIndex template over the selected articles into CustomIndexLocalFile,
		/// for FtpCustomIndexDir.
		/// </summary>
		private PostResult PublishCustomIndex(ArticleSelection articles, Drop.PublishMode publishMode, ref PostResult result)
		{
			if (PublishCancelled(ref result)) return result;
			Template tmpl = Templates["CustomIndex"];
			SetArchiveTemplateContext(tmpl, publishMode, null);
			PublishFile(CustomIndexLocalFile, GetFtpIndexPath(), tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.BlogPublish, articles, publishMode));
			return result;
		}
		private bool IsInDays(DateTime baseDate, DateTime compDate)
		{
			// Covers ArchiveGroupDepth days from baseDate, start included and end excluded: depth
			// 3 from noon on one day runs until just before noon three days later.
			TimeSpan num = new TimeSpan(ArchiveGroupDepth, 0, 0, 0, 0);
			if (compDate >= baseDate && compDate < baseDate.Add(num)) return true;
			return false;
		}
		private bool IsInWeeks(DateTime baseDate, DateTime compDate, int num)
		{
			long s = compDate.Ticks - baseDate.Ticks;
			TimeSpan t = new TimeSpan(s);
			return (t.Days >= 0 && t < new TimeSpan((num * 7) - 1, 0, 0, 0, 0));
		}
		private bool IsInMonths(DateTime baseDate, DateTime compDate, int num)
		{
			DateTime fpd;
			DateTime lpd;
			// Uses calendar months and compares dates only, ignoring times. A base on the 15th
			// with depth 2 runs from the 1st of that month to the last day of the following month.
			fpd = baseDate.AddDays((baseDate.Day - 1) * -1);
			lpd = fpd.AddMonths(num - 1);
			lpd = lpd.AddDays(DateTime.DaysInMonth(lpd.Year, lpd.Month) - lpd.Day);
			return (compDate.Date >= fpd.Date && compDate.Date <= lpd.Date);
		}
		private bool IsInYears(DateTime baseDate, DateTime compDate, int num)
		{
			// Uses whole calendar years whatever the month: base year Y with depth 3 covers Y
			// through Y+2.
			DateTime lpd = baseDate.AddYears(num - 1);
			if (compDate.Year >= baseDate.Year && compDate.Year <= lpd.Year) return true;
			return false;
		}
		public override bool RemoveRemotePost(Article article, bool republish)
		{
			RaiseRemovePostStarted();
			ArticleDropReference dpr = article.DropReferences[this];
			if (dpr != null)
			{
				// Rebuilds an entry from the paths PublishArticle stored. The local file is
				// deleted now; the remote one is only queued.
				FtpFileMapEntry delFile = new FtpFileMapEntry(dpr.Settings["localPath"], dpr.Settings["ftpPath"], "delete");
				if (delFile.Local != "" && delFile.Local != null)
				{
					lock (this)
					{
						if (File.Exists(delFile.Local))
						{
							// localPath is dropped only when the file existed and was deleted.
							File.Delete(delFile.Local);
							dpr.Settings.Remove("localPath");
						}
					}
				}
				// ftpPath is dropped as soon as the delete is queued, before the server is
				// reached.
				if (FtpUpload && delFile.Remote != "" && delFile.Remote != null)
				{
					UploadQueue.Add(delFile);
					dpr.Settings.Remove("ftpPath");
				}
			}
			// With republish, the blog is rebuilt. Otherwise the queue is drained here, so a
			// queued delete reaches the server now.
			if (republish)
				PublishBlog(Drop.PublishMode.All);
			else
			{
				if (FtpUpload)
				{
					ProcessUploadQueue();
				}
			}
			RaiseRemovePostStopped();
			// Returns false on every path.
			return false;
		}
		public override void ImportRecentPosts(int numPosts)
		{
			RaiseImportStarted();
			Blog sourceBlog = GetRemoteBlog();
			if (sourceBlog == null)
			{
				RaiseImportStopped();
				return;
			}
			ArrayList arlAs = new ArrayList();
			// Takes the first numPosts articles in the order the downloaded blog lists them; a
			// count above the total takes all of them.
			for (int i = 0; i < sourceBlog.Articles.Count && i < numPosts; i++)
				arlAs.Add(sourceBlog.Articles[i]);
			Article[] ars = (Article[])arlAs.ToArray(typeof(Article));
			OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Replace, ars);
			RaiseImportStopped();
		}
		public override void ImportRecentPosts(DateTime afterDate)
		{
			RaiseImportStarted();
			Blog sourceBlog = GetRemoteBlog();
			if (sourceBlog == null)
			{
				RaiseImportStopped();
				return;
			}
			ArrayList arlAs = new ArrayList();
			for (int i = 0; i < sourceBlog.Articles.Count; i++)
			{
				// Keeps articles published on or after afterDate. Imported articles replace local
				// ones that have the same id.
				if (sourceBlog.Articles[i].PublishDate >= afterDate)
					arlAs.Add(sourceBlog.Articles[i]);
			}
			Article[] ars = (Article[])arlAs.ToArray(typeof(Article));
			OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Replace, ars);
			RaiseImportStopped();
		}
		public override void ImportAllPosts()
		{
			RaiseImportStarted();
			Blog sourceBlog = GetRemoteBlog();
			if (sourceBlog == null)
			{
				RaiseImportStopped();
				return;
			}
			// Imports the whole remote blog, replacing local articles that have the same ids.
			OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Replace, sourceBlog);
			RaiseImportStopped();
		}
		public override int GetRemotePostCount()
		{
			Log("Getting remote post count");
			Blog sourceBlog = GetRemoteBlog();
			if (sourceBlog != null)
			{
				return sourceBlog.Articles.Count;
			}
			// Zero covers both an empty remote blog and a failed download, which GetRemoteBlog
			// reports as null.
			return 0;
		}
		private Blog GetRemoteBlog()
		{
			try
			{
				string blogXml = "";
				if (this.SynchronizeMethod == SyncMethod.Http)
				{
					// Over HTTP, the blog page URL has its extension replaced with "blog" to reach
					// the ".blog" file that PublishBlogFile writes beside the page.
					string url = GetHttpBlogPath();
					url = url.Substring(0, url.Length - MiscUtil.GetFileExtension(url, true).Length) + "blog";
					blogXml = Util.StringFromURL(url);
				}
				else if (SynchronizeMethod == SyncMethod.Ftp)
				{
					// Over FTP, the same ".blog" file is fetched from FtpBlogPageDir into a
					// uniquely named temp file under the application start folder, read, and then
					// deleted.
					FtpClient ftp = FtpConnect();
					ftp.ChangeDir(this.FtpBlogPageDir);
					string tmpDir = Globals.AppStartPath + "\\temp";
					MiscUtil.CreatePath(tmpDir);
					string tmpFile = tmpDir + "\\" + Util.CreateId() + ".blog";
					string remFile = MiscUtil.GetFileName(BlogPageOutputFile);
					remFile = remFile.Substring(0, remFile.Length - MiscUtil.GetFileExtension(remFile, false).Length) + ".blog";
					ftp.Download(remFile, tmpFile);
					ftp.Close();
					StreamReader sr = File.OpenText(tmpFile);
					blogXml = sr.ReadToEnd();
					sr.Close();
					File.Delete(tmpFile);
				}
				Blog b = new Blog();
				b.LoadXml(blogXml);
				return b;
			}
			catch (Exception Ex)
			{
				// Any failure, whether network, FTP or XML, is logged and returns null. The import
				// methods and GetRemotePostCount treat null as nothing to import.
				Log(Ex.Message, "GetRemoteBlog", LogLevel.Basic, LogEventSeverity.Critical);
				return null;
			}
		}
		private FtpClient FtpConnect()
		{
			FtpClient ftp;
			ftp = new FtpClient();
			ftp.Server = this.FtpHost;
			ftp.Port = this.FtpPort;
			ftp.Username = this.LoginId;
			ftp.Password = this.Password.DecodedValue;
			try
			{
				Log("Connecting to FTP server");
				ftp.Login();
			}
			catch (FtpClient.FtpException e)
			{
				bool authd = false;
				// Reply 530 is the FTP not-logged-in code. The user is asked for credentials again
				// and again until a login succeeds or the request is cancelled; any other error
				// during a retry is rethrown at once.
				if (e.ResultCode == 530)
				{	//User cannot log in, so present dialog for correct username and password
					CredentialsRequestedEventArgs req = new CredentialsRequestedEventArgs(this, LoginId, Password.DecodedValue, e.Message, false);
					while (!req.Cancel)
					{
						req = RequestCredentials(req);
						if (req.Cancel) break;
						ftp.Username = req.LoginId;
						ftp.Password = req.Password;
						try
						{
							ftp.Login();
							authd = true;
							break;
						}
						catch (FtpClient.FtpException e2)
						{
							if (e2.ResultCode != 530) throw e2;
							req.Message = e2.Message;
							Log(e.Message, "ProcessUploadQueue", LogLevel.DebugDetail, LogEventSeverity.Critical);
						}
					}
					// Cancelling the prompt raises DropAuthenticationException carrying the
					// original failure.
					if (!authd)
					{
						throw new DropAuthenticationException(this, LoginId, Password.DecodedValue, LoginId != "" && Password.DecodedValue != "", e.Message, e);
					}
				}
				// Reply codes other than 530 are logged and rethrown.
				if (!authd)
				{
					Log(e.Message, "ProcessUploadQueue", LogLevel.DebugDetail, LogEventSeverity.Critical);
					throw e;
				}
			}
			return ftp;
		}
		public override void Synchronize()
		{
			RaiseSynchronizeStarted();
			try
			{
				// Synchronizing imports every post from the published blog file, so it runs only
				// when that file is produced and SynchronizeOnLoad is set. Failures are logged as
				// minor, and the stopped event still fires.
				if (GenerateBlogFile && this.SynchronizeOnLoad)
				{
					Log("Synchronizing");
					ImportAllPosts();
					Log("Synchronize complete");
				}
			}
			catch (Exception Ex)
			{
				Log(Ex.Message, "Synchronize", LogLevel.Basic, LogEventSeverity.Minor);
			}
			RaiseSynchronizeStopped();
		}
		public void ProcessUploadQueue()
		{
			// An empty queue returns before connecting, so no login or credential prompt happens.
			if (this.UploadQueue.Count == 0)
				return;
			FtpClient ftp;
			ftp = FtpConnect();
			// Binary mode sends files byte for byte, so line endings in page and XML output are
			// not converted.
			ftp.BinaryMode = true;
			for (int i = 0; i < this.UploadQueue.Count; i++)
			{
				// Cancelling clears every pending entry, so the skipped actions are not retried
				// later.
				if (this.Cancelled)
				{
					this.UploadQueue.Clear();
					Log("Publish cancelled by user.","ProcessUploadQueue()",LogLevel.DebugDetail,LogEventSeverity.Minor);
					break;
				}
				try
				{
					FtpFileMapEntry ufile = this.UploadQueue[i];
					switch (ufile.FtpAction.ToLower())
					{
						case "put":
							string remDir = ufile.Remote;
							string lDir = MiscUtil.GetFileDir(remDir);
							string fileName = MiscUtil.GetFileName(remDir);
							string localFile = ufile.Local;
							lock (this)
							{
								// A missing local file is logged, and the break leaves the switch,
								// so the entry stays queued for a later drain.
								if (!File.Exists(localFile))
								{
									Log("Cannot upload file " + localFile + " to " + remDir + " because the file " + localFile + " does not exist.", "ProcessUploadQueue", LogLevel.DebugDetail, LogEventSeverity.Critical);
									break;
								}
							}
							Log("Navigating to " + lDir + " to upload file " + localFile, "ProcessUploadQueue", LogLevel.Basic, LogEventSeverity.Info);
							FtpCreateNavDir(ftp, lDir);
							Log("Uploading " + localFile + " to current directory (" + remDir + ")", "ProcessUploadQueue", LogLevel.Basic, LogEventSeverity.Info);
							ftp.Upload(localFile, fileName);
							Log("Upload complete");
							//-- Upload successful, remove from queue
							this.UploadQueue.RemoveAt(i);
							// Removing the finished entry and stepping i back keeps the loop on
							// the entry that moved into slot i. An entry whose action throws stays
							// queued, and the loop moves on.
							i -= 1;
							Log("File/action purged from FTP upload queue.");
							break;
						case "delete":
							string wDir = ufile.Remote;
							string pDir = MiscUtil.GetFileDir(wDir);
							string fDir = MiscUtil.GetFileName(wDir);
							Log("Navigating to " + pDir, "ProcessUploadQueue", LogLevel.Basic, LogEventSeverity.Info);
							try
							{
								ftp.ChangeDir(pDir);
								Log("Navigation to " + pDir + " complete", "ProcessUploadQueue", LogLevel.Basic, LogEventSeverity.Info);
								Log("Deleting file " + fDir, "ProcessUploadQueue", LogLevel.Basic, LogEventSeverity.Info);
								ftp.DeleteFile(fDir);
								Log("File " + wDir + " deleted from FTP server", "ProcessUploadQueue", LogLevel.DebugDetail, LogEventSeverity.Info);
							}
							catch (FtpClient.FtpException ee)
							{
								// Reply 550 means the file or folder is already gone, which counts
								// as done. Other errors reach the outer catch and leave the entry
								// queued.
								if (ee.ResultCode == 550)
								{
									//-- File or dir does not exist, so no need to delete
									Log("Directory or file no longer exists.");
								}
								else throw ee;
							}
							//-- Remove entry regardless (file exists or not)
							UploadQueue.RemoveAt(i);
							i -= 1;
							Log("File/action purged from FTP upload queue.", "ProcessUploadQueue", LogLevel.Basic, LogEventSeverity.Info);
							break;
					}
				}
				catch (Exception Exx)
				{
					Log(Exx.Message, "ProcessUploadQueue", LogLevel.DebugDetail, LogEventSeverity.Critical);
				}
			}
			ftp.Close();
		}
		private void FtpCreateNavDir(FtpClient ftp, string dir)
		{
			try
			{
				ftp.ChangeDir(dir);
				Log("FTP navigation to " + dir + " complete.", "FtpCreateNavDir", LogLevel.Basic, LogEventSeverity.Info);
			}
			catch (FtpClient.FtpException exn)
			{
				// Reply 550 on ChangeDir means the folder is missing. Each prefix of the path is
				// checked and created, so "/a/b/c" creates "/a", "/a/b" and "/a/b/c" as needed,
				// and then ChangeDir is retried. Other codes are rethrown.
				if (exn.ResultCode == 550)
				{	//-- Nonexistent: so create
					Log("Navigation to " + dir + " on FTP server failed because " + dir + " does not exist.", "FtpCreateNavDir", LogLevel.DebugDetail, LogEventSeverity.Minor);
					Log("Attempting to create a directory path for " + dir, "FtpCreateNavDir", LogLevel.DebugDetail, LogEventSeverity.Info);
					// Backslashes become slashes and empty segments are skipped, so "\a\\b" builds
					// the same prefixes as "/a/b".
					dir = dir.Replace("\\", "/");
					string[] dirPath = dir.Split('/');
					for (int i = 0; i < dirPath.Length; i++)
					{
						if ((string)dirPath.GetValue(i) != "")
						{
							string tDir = "";
							for (int j = 0; j <= i; j++)
							{
								if ((string)dirPath.GetValue(j) != "")
									tDir += "/" + (string)dirPath.GetValue(j);
							}
							if (!ftp.DirExists(tDir))
							{
								Log(tDir + " does not exist on FTP server. Creating directory.", "FtpCreateNavDir", LogLevel.Basic, LogEventSeverity.Info);
								ftp.MakeDir(tDir);
								Log("Directory " + tDir + " created on FTP server", "FtpCreateNavDir", LogLevel.DebugDetail, LogEventSeverity.Info);
							}
						}
					}
					ftp.ChangeDir(dir);
					Log("FTP navigation to " + dir + " complete", "FtpCreateNavDir", LogLevel.Basic, LogEventSeverity.Info);
				}
				else
				{
					throw exn;
				}
			}
		}
		private string GetFtpBlogPath()
		{
			string res = this.FtpBlogPageDir;
			// Joins FtpBlogPageDir and the blog page file name with a single slash: "/" and
			// "default.htm" give "/default.htm".
			if (this.FtpBlogPageDir.LastIndexOf("/") != this.FtpBlogPageDir.Length - 1) res += "/";
			res += MiscUtil.GetFileName(this.BlogPageOutputFile);
			return res;
		}
		private string GetLocalArchivePath()
		{
			// Archive tag tokens are removed because this path names the single page or the index,
			// not a group.
			if (this.HasArchiveHtmlIndex) return GetLocalArchivePath(this.ArchiveFileName).Replace("{$Archive.IndexRange$}", "").Replace("{$Archive.DateRangeShort$}", "").Replace("{$Archive.DateRange$}", "").Replace("{$Archive.DateRangeLong$}", "").Replace("{$Archive.Category$}", "");
			return GetLocalArchivePath(this.ArchiveIndexFileName).Replace("{$Archive.IndexRange$}", "").Replace("{$Archive.DateRangeShort$}", "").Replace("{$Archive.DateRange$}", "").Replace("{$Archive.DateRangeLong$}", "").Replace("{$Archive.Category$}", "");
		}
		private string GetLocalArchivePath(string fn)
		{
			//-- Base local archive path: {Local Dir}\{Prefix}{Filename}{Suffix}{Extension}
			if (fn == "") //-- Inherit using internal conventions
			{
				// With an empty name and no FTP upload, an archive folder inside the blog page
				// folder takes the blog page's file name. When the two folders are the same
				// (compared without case), "_archive" is inserted: "C:\Out\default.htm" gives
				// "C:\Out\default_archive.htm".
				string ArchLocDr;
				string BplPath;
				ArchLocDr = this.ArchivesLocalDir;
				BplPath = MiscUtil.GetFileDir(this.BlogPageOutputFile);
				if (ArchLocDr.EndsWith("/") || ArchLocDr.EndsWith("\\")) ArchLocDr = ArchLocDr.Substring(0, ArchLocDr.Length - 1);
				if (BplPath.EndsWith("/") || BplPath.EndsWith("\\")) BplPath = BplPath.Substring(0, BplPath.Length - 1);
				//-- If not uploading via FTP, we need to check for conflicts.
				if (!this.FtpUpload && ArchLocDr.IndexOf(BplPath) == 0) //-- if they are in the same directory
				{
					fn = MiscUtil.GetFileName(this.BlogPageOutputFile);
					if (ArchLocDr.Trim().ToLower() == BplPath.Trim().ToLower())
					{
						string ext = MiscUtil.GetFileExtension(fn, false);
						fn = fn.Substring(0, fn.Length - ext.Length) + "_archive" + ext;
					}
					return ArchLocDr + "\\" + fn;
				}
			}
			string RetS = fn;
			string fnExt = MiscUtil.GetFileExtension(fn, false);
			// Otherwise the name is wrapped with the group prefix and suffix before the extension:
			// prefix "a_", name "archive.htm" and suffix "_x" give
			// "<ArchivesLocalDir>\a_archive_x.htm".
			RetS = ArchivesLocalDir + "\\" + ArchiveGroupFilePrefix + fn.Substring(0, fn.Length - fnExt.Length) + ArchiveGroupFileSuffix + fnExt;
			return RetS;
		}
		private string GetLocalSubArchivePath()
		{
			return GetLocalSubArchivePath(null);
		}
		private string GetLocalSubArchivePath(Template tmpl)
		{
			// An empty ArchiveFileName becomes "archive" plus the blog page extension. With a
			// template, its Value is temporarily swapped for the path and run, so archive tags in
			// the path expand to the current group's values; the original Value is then restored.
			string shortFilename = MiscUtil.GetFileName(this.ArchiveFileName);
			if (this.ArchiveFileName == "")
				shortFilename = "archive" + MiscUtil.GetFileExtension(this.BlogPageOutputFile, false);
			string RetS = GetLocalArchivePath(shortFilename);
			if (tmpl != null)
			{
				string strTA = tmpl.Value;
				tmpl.Value = RetS;
				RetS = tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.General, null, Drop.PublishMode.All);
				tmpl.Value = strTA;
			}
			return RetS;
		}
		private string GetFtpArchivePath()
		{
			return GetFtpArchivePath(this.ArchiveFileName).Replace("{$Archive.IndexRange$}", "").Replace("{$Archive.DateRangeShort$}", "").Replace("{$Archive.DateRange$}", "").Replace("{$Archive.DateRangeLong$}", "").Replace("{$Archive.Category$}", "");
		}
		private string GetFtpArchivePath(string arcfile)
		{
			string RetS = FtpArchivesDir;
			string ArchLocDr;
			string BplPath;
			ArchLocDr = ArchivesLocalDir;
			BplPath = MiscUtil.GetFileDir(BlogPageOutputFile);
			if (ArchLocDr.EndsWith("/") || ArchLocDr.EndsWith("\\")) ArchLocDr = ArchLocDr.Substring(0, ArchLocDr.Length - 1);
			if (BplPath.EndsWith("/") || BplPath.EndsWith("\\")) BplPath = BplPath.Substring(0, BplPath.Length - 1);
			// Mirrors GetLocalArchivePath. With no name and no FTP upload, the result is the
			// archive folder's path relative to the blog page folder, with slashes: archives in
			// "C:\Out\archives" beside "C:\Out\default.htm" give "/archives/default.htm".
			if (arcfile == "" && !FtpUpload && ArchLocDr.IndexOf(BplPath) == 0) //-- if they are in the same directory
			{
				//If no user-defined setting to override "conflicts". Also, if not uploading via FTP, we need to check for conflicts.
				string aFile = MiscUtil.GetFileName(BlogPageOutputFile);
				if (ArchLocDr.Trim().ToLower() == BplPath.Trim().ToLower())
				{
					string ext = MiscUtil.GetFileExtension(aFile, false);
					aFile = aFile.Substring(0, aFile.Length - ext.Length) + "_archive" + ext;
				}
				RetS = ArchLocDr.Substring(BplPath.Length).Replace("\\", "/") + "/" + aFile;
				return RetS;
			}
			if (arcfile != "" && arcfile != null)
			{
				// A given name is appended to FtpArchivesDir, adding a slash when the folder has
				// none.
				if (!RetS.Replace("\\", "/").EndsWith("/")) RetS += "/";
				RetS += arcfile;
			}
			else
			{
				if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
				RetS += MiscUtil.GetFileName(this.BlogPageOutputFile);
				// The "_archive" suffix is added when the archive goes into the blog page's own
				// folder, so it does not overwrite the blog page.
				if (MiscUtil.GetFileDir(RetS) == FtpBlogPageDir.TrimEnd('/'))
					RetS = RetS.Substring(0, RetS.Length - MiscUtil.GetFileExtension(RetS, false).Length) + "_archive" + MiscUtil.GetFileExtension(RetS, false);
			}
			return RetS;
		}
		private string GetFtpSubArchivePath()
		{
			return GetFtpSubArchivePath(null);
		}
		private string GetFtpSubArchivePath(Template tmpl)
		{
			// Builds the group page's path in the archive's FTP folder. The prefix and suffix are
			// applied only when a template is given.
			string baseFtpArchiveUrl = GetFtpArchivePath(this.ArchiveFileName);
			string rawFilename = MiscUtil.GetFileName(baseFtpArchiveUrl);
			if (this.ArchiveFileName == "")
				rawFilename = "archive" + MiscUtil.GetFileExtension(rawFilename, false);
			string dstPath = MiscUtil.GetFileDir(baseFtpArchiveUrl);
			if (!dstPath.EndsWith("/")) dstPath += "/";
			if (tmpl != null)
			{
				// Prefix "a_", file "{$Archive.IndexRange$}.htm" and suffix "_x" give
				// "a_{$Archive.IndexRange$}_x.htm"; running the template then makes
				// "a_21-40_x.htm" for the second group of 20.
				rawFilename = ArchiveGroupFilePrefix + rawFilename;
				string fileExtension = MiscUtil.GetFileExtension(rawFilename, false);
				rawFilename = rawFilename.Substring(0, rawFilename.Length - fileExtension.Length);
				rawFilename = rawFilename + ArchiveGroupFileSuffix + fileExtension;
			}
			string RetS = dstPath + rawFilename;
			if (tmpl != null)
			{
				string strTA = tmpl.Value;
				tmpl.Value = RetS;
				RetS = tmpl.ExecTemplate(null, OwnerBlog, this, null, Template.TemplateContext.General, null, Drop.PublishMode.All);
				tmpl.Value = strTA;
			}
			return RetS;
		}
		private string GetRelativePath(string url)
		{
			string bloURI = FtpBlogPageDir;
			bloURI = MiscUtil.GetFileDir(bloURI);
			if (!bloURI.EndsWith("/")) bloURI += "/";
			// Removes the folder part of FtpBlogPageDir from the front of url, leaving a relative
			// path. A url outside that folder is returned unchanged.
			if (url.StartsWith(bloURI))
				return url.Substring(bloURI.Length);
			return url;
		}
		private string GetHttpArchiveFilePath()
		{
			return GetHttpArchiveFilePath(null);
		}
		private string GetHttpArchiveFilePath(Template tmpl)
		{
			string url = GetFtpSubArchivePath(tmpl);
			// The FTP archive folder prefix is cut, and the rest is appended to ArchivesPathUrl,
			// turning the FTP path into the URL listed in the archive index.
			if (url.ToLower().StartsWith(FtpArchivesDir))
				url = url.Substring(FtpArchivesDir.Length);
			string tplUrl = ArchivesPathUrl;
			if (!tplUrl.EndsWith("/")) tplUrl += "/";
			url = tplUrl + url;
			return url;
		}
		private string GetHttpArchivePath()
		{
			return GetHttpArchivePath(GetFtpArchivePath());
		}
		private string GetHttpArchivePath(string archiveFilename)
		{
			string url = GetFtpArchivePath(archiveFilename);
			string relUrl = url;
			string bpDir = this.FtpBlogPageDir;
			if (!bpDir.EndsWith("/")) bpDir += "/";
			// Removes FtpBlogPageDir from the front but keeps its slash, then joins the rest to
			// BlogPathUrl, dropping one slash when both sides have one. Page folder "/" and FTP
			// path "/archives/default.htm" give BlogPathUrl plus "archives/default.htm".
			if (relUrl.IndexOf(bpDir) == 0)
			{
				relUrl = relUrl.Substring(bpDir.Length - 1);
			}
			string bloURI = BlogPathUrl;
			if (bloURI.Substring(bloURI.Length - 1) == "/" && relUrl.Substring(0, 1) == "/")
				bloURI = bloURI.Substring(0, bloURI.Length - 1);
			bloURI += relUrl;
			return bloURI;
		}
		//Path functions
		private string GetHttpBlogPath()
		{
			string res = BlogPathUrl;
			if (BlogPathUrl.LastIndexOf("/") != BlogPathUrl.Length - 1) res += "/";
			res += MiscUtil.GetFileName(BlogPageOutputFile);
			return res;
		}
		private string GetArticleBaseName(Article art)
		{
			string outp;
			// ById and ByTitle strip characters not allowed in Windows file names. ByVal runs
			// ArticleFileName as a template for the article and strips nothing.
			switch (ArticleAutoNameOption)
			{
				case FileNamingOption.ById:
					return art.Id.Replace(":", "").Replace("\\", "").Replace("/", "").Replace("|", "").Replace("?", "").Replace("*", "").Replace("\"", "").Replace("<", "").Replace(">", "");
				case FileNamingOption.ByTitle:
					return art.Title.Replace(":", "").Replace("\\", "").Replace("/", "").Replace("|", "").Replace("?", "").Replace("*", "").Replace("\"", "").Replace("<", "").Replace(">", "");
				case FileNamingOption.ByVal:
					Template tmpl = new Template();
					tmpl.Language = "PowerBlogTemplate";
					tmpl.Id = "ArticleName";
					tmpl.Value = this.ArticleFileName;
					outp = tmpl.ExecTemplate(null, this.OwnerBlog, this, art, Template.TemplateContext.General, null, Drop.PublishMode.New);
					return outp;
				default:
					return art.Id.Replace(":", "").Replace("\\", "").Replace("/", "").Replace("|", "").Replace("?", "").Replace("*", "").Replace("\"", "").Replace("<", "").Replace(">", "");
			}
		}
		private string GetArticleFileNameWithSubdir(Article art)
		{
			string RetS = GetArticleBaseName(art);
			string genFN = "";
			switch (this.ArticleSubdirNamingOption)
			{
				// None joins prefix, base name, suffix and extension: "p_", "123", "_s" and ".htm"
				// give "p_123_s.htm".
				case SubdirectoryNamingOption.None:
					genFN = ArticleFilePrefix;
					genFN += RetS;
					genFN += ArticleFileSuffix;
					genFN += ArticleFileExt;
					break;
				// Directory makes a folder from prefix, base name and suffix. The
				// ArticleSubFileName template, run for the article, names the file inside it, with
				// no extension added.
				case SubdirectoryNamingOption.Directory:
					Template sfTmpl = new Template();
					sfTmpl.Language = "PowerBlogTemplate";
					sfTmpl.Id = "ArticleName";
					sfTmpl.Value = ArticleSubFileName;
					string sDirName = "";
					sDirName = sfTmpl.ExecTemplate(null, OwnerBlog, this, art, Template.TemplateContext.General, null, Drop.PublishMode.New);
					genFN = ArticleFilePrefix;
					genFN += RetS;
					genFN += ArticleFileSuffix;
					genFN += "\\";
					genFN += sDirName;
					break;
				// Defined names the folder with the ArticleSubdirName template, whose default
				// "{$Article.Author$}" gives one folder per author. The usual file name goes
				// inside it.
				case SubdirectoryNamingOption.Defined:
					Template dfTmpl = new Template();
					dfTmpl.Language = "PowerBlogTemplate";
					dfTmpl.Id = "ArticleName";
					dfTmpl.Value = ArticleSubdirName;
					string dffn = "";
					dffn = dfTmpl.ExecTemplate(null, OwnerBlog, this, art, Template.TemplateContext.General, null, Drop.PublishMode.New);
					genFN = dffn;
					genFN += "\\";
					genFN += ArticleFilePrefix;
					genFN += RetS;
					genFN += ArticleFileSuffix;
					genFN += ArticleFileExt;
					break;
				// Both uses prefix, base name and suffix for the folder and, with the extension
				// added, for the file: "p_123_s\p_123_s.htm".
				case SubdirectoryNamingOption.Both:
					genFN = ArticleFilePrefix;
					genFN += RetS;
					genFN += ArticleFileSuffix;
					genFN += "\\";
					genFN += ArticleFilePrefix;
					genFN += RetS;
					genFN += ArticleFileSuffix;
					genFN += ArticleFileExt;
					break;
			}
			RetS = genFN;
			return RetS;
		}
		private string GetLocalArticlePath(Article art)
		{
			string RetS = ArticlesLocalDir;
			if (RetS.LastIndexOf("\\") != RetS.Length - 1) RetS += "\\";
			// Local paths use backslashes. GetFtpArticlePath and GetHttpArticlePath turn the same
			// name into slashes, so all three point at the same relative file.
			RetS += GetArticleFileNameWithSubdir(art).Replace("/", "\\");
			return RetS;
		}
		private string GetFtpArticlePath(Article art)
		{
			string RetS = FtpArticlesDir;
			if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
			RetS += GetArticleFileNameWithSubdir(art).Replace("\\", "/");
			return RetS;
		}
		private string GetHttpArticlePath(Article art)
		{
			string RetS = ArticlesPathUrl;
			if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
			RetS += GetArticleFileNameWithSubdir(art).Replace("\\", "/");
			return RetS;
		}
		private string GetFtpRssPath()
		{
			string RetS = FtpRssDir;
			if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
			RetS += MiscUtil.GetFileName(RSSLocalFile);
			return RetS;
		}
		private string GetHttpRssPath()
		{
			string RetS = BlogPathUrl;
			if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
			RetS += MiscUtil.GetFileName(RSSLocalFile);
			return RetS;
		}
		private string GetFtpIndexPath()
		{
			string RetS = FtpCustomIndexDir;
			if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
			RetS += MiscUtil.GetFileName(CustomIndexLocalFile);
			return RetS;
		}
		private string GetHttpIndexPath()
		{
			string RetS = BlogPathUrl;
			if (RetS.LastIndexOf("/") != RetS.Length - 1) RetS += "/";
			RetS += MiscUtil.GetFileName(CustomIndexLocalFile);
			return RetS;
		}
		/// <summary>
		/// Override fields for the template archive values; null means derive the value from the
		/// current settings. SetArchiveTemplateContext sets the path before each render.
		/// </summary>
		private string _tmplBlogArchivePath = null;
		protected override string Template_BlogArchivePath
		{
			get
			{
				if (this._tmplBlogArchivePath != null) return this._tmplBlogArchivePath;
				return this.GetHttpArchivePath();
			}
			set
			{
				this._tmplBlogArchivePath = value;
			}
		}
		private string _tmplBlogArchiveName = null;
		protected override string Template_BlogArchiveName
		{
			get
			{
				// PublishArchives sets the name for each group and resets it to null afterwards,
				// and null makes this getter return the blog name.
				if (this._tmplBlogArchiveName != null) return this._tmplBlogArchiveName;
				return OwnerBlog.Name;
			}
			set
			{
				this._tmplBlogArchiveName = value;
			}
		}
		private string _tmplBlogArchiveFileName = null;
		protected override string Template_BlogArchiveFileName
		{
			get
			{
				// Without an override, the file name and the link follow Template_BlogArchivePath,
				// so setting the path changes them as well.
				if (this._tmplBlogArchiveFileName != null) return this._tmplBlogArchiveFileName;
				return MiscUtil.GetFileName(Template_BlogArchivePath);
			}
			set
			{
				this._tmplBlogArchiveFileName = value;
			}
		}
		private string _tmplBlogArchiveLink = null;
		protected override string Template_BlogArchiveLink
		{
			get
			{
				if (this._tmplBlogArchiveLink != null) return this._tmplBlogArchiveLink;
				return Template_BlogArchivePath;
			}
			set
			{
				this._tmplBlogArchiveLink = value;
			}
		}
		private void BlogEventToArticleEvent_Started(object sender, PublishEventArgs e)
		{
			// The start and the end of the blog publish are reported as 50 and 100 percent of the
			// article publish.
			RaisePublishArticleProgress("Publishing BlogPage", 50, this, sender);
		}
		private void BlogEventToArticleEvent_Progress(object sender, StatusUpdateEventArgs e)
		{
			RaisePublishArticleProgress(e.Status, e.Progress, (object[])e.ContextObjects);
		}
		private void BlogEventToArticleEvent_Stopped(object sender, PublishResultsEventArgs e)
		{
			RaisePublishArticleProgress("BlogPage publish complete", 100, this, sender);
		}
		private void Template_ArticleListProgress(object sender, Template.IntegerEventArgs e)
		{
			// The template reports an integer, which is narrowed to short for the blog progress
			// event.
			RaisePublishBlogProgress((short)e.Value);
		}
	}
}

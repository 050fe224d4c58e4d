using System;
using System.Collections;
using System.Xml;
using System.Timers;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing.Drops;
using Galvirel.Applications.BlogObjects.Publishing.Drops.NntpSubscriptionDrop_WinForms;
using Galvirel.Applications.BlogObjects.Publishing.ConnectionClients;


namespace Galvirel.Applications.BlogObjects.Publishing.Drops
{
	/// <summary>
	/// Drop that reads one newsgroup and imports its articles as blog posts, either on a timer or
	/// on request.
	/// </summary>
	public class NntpSubscriptionDrop : Drop
	{
		public EventHandler SynchronizingNntp;

		//********Member variables
		protected NntpClient Nntp = new NntpClient();
		protected Timer SyncTimer = new Timer();
		
		// Supported scripts is a constant property.
		private String[] suppScripts = null;

		/// <summary>
		/// NntpSubscriptionDrop - Constructor
		/// </summary>
		/// <param name="blog">The Blog object that owns this drop</param>
		/// <param name="dropNode">The Drop's XML node</param>
		public NntpSubscriptionDrop(Blog blog, System.Xml.XmlNode dropNode) : base(blog, dropNode)
		{
			// Stores the type key that this drop is saved and recognised under.
			SetSetting("type", "NntpSubscription");
			this.ConfigFormClass = typeof(NntpSubscriptionDropConfigForm);
			this.bUsesConfigUI = true;

			// Set the support list.
			SupportList["ImportAllPosts"] = true;
			SupportList["ImportRecentPosts"] = true;
			SupportList["Synchronize"] = true;

			//Set up our synch timer
			SyncTimer.Elapsed += new ElapsedEventHandler(SyncTimer_Elapsed);
			// At this point the interval is the raw minute count taken as milliseconds, for
			// example 30 gives 30 ms. RefreshTimerEnabled and the SyncInterval setter convert it
			// to minutes before the timer is relied on.
			SyncTimer.Interval = this.SyncInterval;

			Nntp.LogEvent += new NntpClient.NntpLogEventHandler(NntpClient_LogEvent);
		}
		

		#region Properties...


		/// <summary>
		/// Default name - the name of the drop when none is specified.
		/// </summary>
		public override string DefaultName
		{
			get
			{
				return "NNTP Subscription";
			}
		}

		
		/// <summary>
		/// SupportedScripts
		/// </summary>
		public override String[] SupportedScripts
		{
			get
			{
				// If this is the first time, create the array
				if(suppScripts == null)
				{
					// Get the base supported scripts, then add our own supported
					// scripts to it.
					ArrayList wSuppScripts = new ArrayList();
					// The list is built once and cached, so base.SupportedScripts is only read the
					// first time.
					for(int i=0; i < base.SupportedScripts.Length; i++)
					{
						wSuppScripts.Add(base.SupportedScripts.GetValue(i));
					}
					wSuppScripts.Add("BeforeNntpDownload");
					wSuppScripts.Add("AfterNntpDownload");
					suppScripts = (String[])wSuppScripts.ToArray(typeof(String));
				}
				return suppScripts;
			}
		}


		[Drop.UIProperty("synchronize", "Synchronize on load", "bool")]
		public override bool SynchronizeOnLoad
		{
			get
			{
				// A missing attribute is written as "true" before the base getter runs, so a new
				// drop synchronizes on load by default.
				if(XmlUtil.GetXmlAttribute(DropNode, "synchronize") == "")
				{
					XmlUtil.SetXmlAttribute(DropNode, "synchronize", "true");
				}
				return base.SynchronizeOnLoad;
			}
			set { base.SynchronizeOnLoad = value; }
		}


		[Drop.UIProperty("url", "NNTP URL","string")]
		public override string Url
		{
			get	{ return base.Url; }
			set { base.Url = value; }
		}


		public override string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}


		[Drop.UIProperty("loginId", "Login ID", "string")]
		public override string LoginId
		{
			get { return base.LoginId; }
			set { base.LoginId = value; }
		}


		[Drop.UIProperty("password", "Password", "password")]
		public override DropPassword Password
		{
			get { return base.Password; }
			set	{ base.Password = value; }
		}


		[Drop.UIProperty("authenticate", "Server requires authentication", "bool")]
		public bool Authenticate
		{
			get { return MiscUtil.CBln(Settings["authenticate"]); }
			set { Settings["authenticate"] = value.ToString(); }
		}


		[Drop.UIProperty("syncInterval", "Refresh rate (minutes)", "int")]
		public int SyncInterval
		{
			get 
			{
				// default value
				if(XmlUtil.GetXmlAttribute(DropNode, "syncInterval") == "")
				{
					// A default of "30" is written into the node the first time the value is read,
					// so a getter call can change the saved XML.
					XmlUtil.SetXmlAttribute(DropNode, "syncInterval", "30");
				}
				string sSyncInt = Settings["syncInterval"];
				//compensate for blank
				if(sSyncInt == "")
				{
					sSyncInt = "30";
				}
				return int.Parse(sSyncInt); 

			}
			set 
			{ 
				// Set the value
				XmlUtil.SetXmlAttribute(DropNode, "syncInterval", value.ToString());
				// Resync
				SyncTimer.Interval = this.SyncInterval * 1000d * 60d;
			}
		}



		public Blog.ImportDuplicateIdOption ImportDuplicateIdOption
		{
			get
			{
				string sImporId = Settings["ImportDuplicateIdOption"];
				// An empty value means Replace. Enum.Parse ignores case, and an unknown name
				// throws.
				if(sImporId == "")
				{
					return Blog.ImportDuplicateIdOption.Replace;
				}
				// else
				return (Blog.ImportDuplicateIdOption)Enum.Parse(
					typeof(Blog.ImportDuplicateIdOption), 
					sImporId, true);
			}
			set{ Settings["ImportDuplicateIdOption"] = value.ToString(); }
		}


		public bool RefreshTimerEnabled
		{
			get { return SyncTimer.Enabled; }
			set 
			{ 
				if(value == true)
				{
					// The interval is recomputed every time the timer is turned on, so a changed
					// rate takes effect.
					SyncTimer.Interval = this.SyncInterval * 1000d * 60d;
				}
				SyncTimer.Enabled = value;
			}
		}
		
		/// <summary>
		/// Returns just the nntp group part of the url (strips out the domain).
		/// </summary>
		public string Group
		{
			get 
			{ 
				Uri uri = new Uri(this.Url);
				string group = uri.AbsolutePath;
				// Every slash is removed, for example a path of "/comp.lang" gives "comp.lang". A
				// URL that cannot be parsed throws UriFormatException.
				group = group.Replace("/","");
				return group;
			}
		}


		public string Host
		{
			get 
			{
				Uri uri = new Uri(this.Url);
				string group = uri.Host;
				return group;
			}
		}

		public int Port
		{
			get 
			{ 
				Uri uri = new Uri(this.Url);
				// When the URL gives no port, Uri supplies the default for its scheme; the NNTP
				// scheme gives 119.
				return uri.Port;
			}
		}


		public override bool NotifyPowerBlogDotNet
		{
			get
			{
				return base.NotifyPowerBlogDotNet;
			}
			set
			{
				base.NotifyPowerBlogDotNet = value;
			}
		}


		#endregion
		////////////////////
		// METHODS
		////////

		public override void ImportRecentPosts(int numPosts)
		{
			RaiseImportStarted();
			// If Connect leaves the client disconnected, no import is done, but the started and
			// stopped events are still raised.
			if(Nntp.IsConnected == false)	{ Connect(); }
			if(Nntp.IsConnected)
			{
				Blog blog = new Blog();

				Nntp.SelectGroup(this.Group);

				NntpClient.ArticleHeader[] headers = Nntp.DownloadHeaders();

				// Build the blog
				for(int i=0; i < headers.Length && i < numPosts; i++)
				{
					// Get the next header
					NntpClient.ArticleHeader header 
						= (NntpClient.ArticleHeader)(headers.GetValue(i));
			
					// Build the article
					string body = Nntp.DownloadArticleBody(header.ArticleId);
					Article art = blog.CreateArticle();
					
					// Keyed by Message-ID as in ImportAllPosts, so a sync finds articles it already has.
					art.Id = header.MessageId;	
					art.CreateDateString = header.DateString;
					art.PublishDateString = header.DateString;
					art.Author = header.From;
					art.Title = header.Subject;
					art.Body = body;
				}
				// Pass it to the import factory.
				OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Ignore, blog);
			}
			RaiseImportStopped();
		}

		public override void ImportRecentPosts(DateTime afterDate)
		{
			RaiseImportStarted();
			if(Nntp.IsConnected == false)	{ Connect(); }
			if(Nntp.IsConnected)
			{
				Blog blog = new Blog();

				Nntp.SelectGroup(this.Group);

				NntpClient.ArticleHeader[] headers = Nntp.DownloadHeaders();

				// Build the blog
				foreach(NntpClient.ArticleHeader header in headers)
				{
					// Only articles dated strictly after afterDate are downloaded.
					if( MiscUtil.ParseDateTime(header.DateString) > afterDate)
					{
						// Build the article
						string body = Nntp.DownloadArticleBody(header.ArticleId);
						Article art = blog.CreateArticle();			
						art.Id = header.MessageId;	
						art.CreateDateString = header.DateString;
						art.PublishDateString = header.DateString;
						art.Author = header.From;
						art.Title = header.Subject;
						art.Body = body;
					}
				}
				// Pass it to the import factory.
				OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Ignore, blog);
			}
			RaiseImportStopped();
		}

		public override void ImportAllPosts()
		{
			RaiseImportStarted();
			if(Nntp.IsConnected == false)	{ Connect(); }
			if(Nntp.IsConnected)
			{
				Blog blog = new Blog();

				Nntp.SelectGroup(this.Group);

				NntpClient.ArticleHeader[] headers = Nntp.DownloadHeaders();

				// Build the blog
				foreach(NntpClient.ArticleHeader header in headers)
				{
					// Build the article
					string body = Nntp.DownloadArticleBody(header.ArticleId);
					Article art = blog.CreateArticle();			
					// Message-ID is the id on every import path.
					art.Id = header.MessageId;	
					art.CreateDateString = header.DateString;
					art.PublishDateString = header.DateString;
					art.Author = header.From;
					art.Title = header.Subject;
					art.Body = body;
					art.BodyEncoding = Article.BodyTextEncoding.HTML;
				}
				// Pass it to the import factory.
				OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Ignore, blog);
			}
			RaiseImportStopped();
		}


		private void Connect()
		{
			Nntp.Connect(Host, Port);
			// The login is only sent when Authenticate is set; the password is decoded just before
			// it is used.
			if(Authenticate)
			{
				Nntp.AuthenticateUser(LoginId, Password.DecodedValue);
			}
		}


		public override int GetRemotePostCount()
		{
			return -1;
		}

		public override void Synchronize()
		{
			RaiseSynchronizeStarted();
			DateTime syncStarted = DateTime.Now;
			// With no record of a last sync, everything is imported; after that, only articles
			// newer than the last sync.
			if(this.Settings["lastSynchronized"] == "")
			{
				ImportAllPosts();
			}
			else
			{
				ImportRecentPosts(this.LastSynchronized);
			}
			// The timestamp is taken before the import starts, so articles posted during the
			// import come in with the next sync.
			this.LastSynchronized = syncStarted;
			RaiseSynchronizeStopped();
		}

		////////
		// EVENTS
		////////
		private void SyncTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Elapsed runs on a thread-pool thread, so this event does not arrive on the UI
			// thread.
			if(SynchronizingNntp != null)
            {
				SynchronizingNntp(this, new EventArgs());
            }
			Async_Synchronize();
		}

		private void NntpClient_LogEvent(object sender, Applications.BlogObjects.LogEventArgs e)
		{
			base.Log(e.Message, e.Function, e.LogLevel, e.LogEventSeverity);
		}

	}
}

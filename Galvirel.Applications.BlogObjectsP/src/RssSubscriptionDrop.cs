using System;
using System.Xml;
using System.Timers;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Rss;
using System.Collections;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops
{
	/// <summary>
	/// This is a publishing drop that imports remote RSS content from one
	/// RSS URL.  The drop will regularly synchronize for new articles
	/// as well.
	/// </summary>
	public class RssSubscriptionDrop : Drop
	{
		/// <summary>
		/// Event that fires when the drop's timer fires, indicating that 
		/// the source rss document is about to be downloaded.  This allows
		/// UI components to respond to this event and advice the user of
		/// this pending event.
		/// </summary>
		public System.EventHandler SynchronizingRss;

		#region Properties

		protected System.Timers.Timer SyncTimer = new System.Timers.Timer();

		/// <summary>
		/// Built once on first read and then reused for the drop's lifetime.
		/// </summary>
		private string[] suppScripts=null;
		/// <summary>
		/// The scripts supported by the drop
		/// </summary>
		public override string[] SupportedScripts
		{
			get
			{
				if (suppScripts==null)
				{
					ArrayList ar = new ArrayList();
					for(int i = 0 ; i < base.SupportedScripts.Length ; i++)
					{
						ar.Add(base.SupportedScripts.GetValue(i));
					}
					// The two download hooks are appended after the base scripts, keeping the base
					// order intact.
					ar.Add("BeforeRssDownload");
					ar.Add("AfterRssDownload");
					suppScripts=(string[])ar.ToArray(typeof(string));
				}
				return suppScripts;
			}
		}

		/// <summary>
		/// Should the drop synchronie when first loaded?
		/// </summary>
        [Drop.UIProperty( "synchronize", "Synchronize on load", "bool")]
		public override bool SynchronizeOnLoad
		{
			get
			{
				// A missing attribute is written as true into the drop's XML before reading, so a
				// new drop defaults to synchronizing on load.
				if (XmlUtil.GetXmlAttribute(DropNode, "synchronize")=="")
					XmlUtil.SetXmlAttribute(DropNode, "synchronize", "true");
				return base.SynchronizeOnLoad;
			}
			set 
			{
				base.SynchronizeOnLoad=value;
			}
		}

        /// <summary>
        /// The URL of the source RSS feed
        /// </summary>
        [ Drop.UIProperty("url", "RSS URL", "string" ) ]
        public override string Url
        {
            get { return base.Url; }
            set { base.Url = value; }
        }

        /// <summary>
        /// The name of the rss subscription drop object
        /// </summary>
        public override string Name
        {
            get { return base.Name; }
			set {base.Name=value;}
        }

        /// <summary>
        /// the minute interval between remote feed checks
        /// </summary>
        [ Drop.UIProperty("syncInterval", "Refresh rate (minutes)", "int" ) ]
        public int SyncInterval
        {
            get 
            {   
				// A missing attribute is persisted as 30, and an empty setting also falls back to
				// 30; a non-numeric value makes int.Parse throw.
				if( XmlUtil.GetXmlAttribute( DropNode, "syncInterval" )=="")
					XmlUtil.SetXmlAttribute( DropNode, "syncInterval", "30" );
				string si=Settings["syncInterval"];
				if (si=="") si="30";
                return int.Parse(si);
            }
            set 
            {
				XmlUtil.SetXmlAttribute(DropNode, "syncInterval", value.ToString());
				// Timer intervals are in milliseconds, so minutes are scaled; for example 30
				// minutes gives 1,800,000.
				this.SyncTimer.Interval = (this.SyncInterval*1000d*60d);
            }
        }

        /// <summary>
        /// Gets or sets the behavior that the drop uses when it
        /// encounters an article on the server that has a matching
        /// id but different contents
        /// </summary>
        public Blog.ImportDuplicateIdOption ImportDuplicateIdOption
        {
            get 
            { 
                string setting = Settings[ "ImportDuplicateIdOption" ];
                // With no stored option, duplicates default to modifying the imported article; a
                // stored name is matched case-insensitively and an unknown name throws.
                if( setting == "" )
                    return Blog.ImportDuplicateIdOption.SideBySide;
                else 
                    return (Blog.ImportDuplicateIdOption)Enum.Parse( typeof(Blog.ImportDuplicateIdOption), setting, true );
            }
            set 
            { 
                Settings[ "ImportDuplicateIdOption" ] = value.ToString(); 
            }
        }

		public bool RefreshTimerEnabled
		{
			get
			{
				return this.SyncTimer.Enabled;
			}
			set
			{
				// The interval is recomputed only when enabling, so a changed refresh rate takes
				// effect on the next start.
				if (value) // if the intent is to turn it on
					this.SyncTimer.Interval = (this.SyncInterval*1000d*60d);
				this.SyncTimer.Enabled=value;
			}
		}


        #endregion
        #region Constructor
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="blog"></param>
		/// <param name="dropNode"></param>
        public RssSubscriptionDrop(Blog blog, XmlNode dropNode) : base(blog, dropNode)
        {
			// The type setting is written on every construction, so it always reads
			// RssSubscription whatever the stored node held.
			this.SetSetting("type", "RssSubscription");
			ConfigFormClass=typeof(Galvirel.Applications.BlogObjects.Publishing.Drops.RssSubscriptionDrop_WinForms.RssSubscriptionDropConfigForm);
            bUsesConfigUI=true;

			this.SupportList["ImportAllPosts"]=true;
			this.SupportList["Synchronize"]=true;

			this.SyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(SyncTimer_Elapsed);
			// This sets the raw minute count as milliseconds; RefreshTimerEnabled rescales it to
			// minutes before the timer is started.
			this.SyncTimer.Interval = this.SyncInterval;
        }
		#endregion

        #region Overriden Methods

        public override string DefaultName
        {
            get { return "RSS Subscription"; }
        }

		#endregion

        #region Import Methods
		
        /// <summary>
        /// Imports the recent posts off what the source feed
        /// </summary>
        /// <param name="numPosts"></param>
        public override void ImportRecentPosts( int numPosts )
        {
            this.RaiseImportStarted();

            RssDocument rd=GetRemoteRssDocument();
            Blog b = rd.ToBlog();
            ArrayList al = new ArrayList();

            int i;
			// The feed order decides which articles count as recent; fewer articles than numPosts
			// imports them all, and zero or a negative count imports none.
			for (i = 0; (i < b.Articles.Count) && (i < numPosts); i++)
			{
				al.Add(b.Articles[i]);
			}

            Article[] aA = (Article[])al.ToArray(typeof(Article));
            OwnerBlog.ImportArticles( false, this.ImportDuplicateIdOption, aA );

            this.RaiseImportStopped();
        }

        /// <summary>
        /// Imports the post published after the DateTime specified
        /// </summary>
        /// <param name="afterDate"></param>
        public override void ImportRecentPosts( DateTime afterDate )
        {
            this.RaiseImportStarted();

            RssDocument rd=GetRemoteRssDocument();
            Blog b = rd.ToBlog();
            ArrayList al = new ArrayList();

            int i;
			for (i = 0; i < b.Articles.Count; i++)
			{
				// Strictly later only: an article published exactly at afterDate is skipped.
				if (b.Articles[i].PublishDate > afterDate)
					al.Add(b.Articles[i]);
			}

            Article[] aA = (Article[])al.ToArray(typeof(Article));
            OwnerBlog.ImportArticles( false, this.ImportDuplicateIdOption, aA );

            this.RaiseImportStopped();
        }

        /// <summary>
        /// Imports all the articles currently in the source feed
        /// </summary>
        public override void ImportAllPosts()
        {
            base.RaiseImportStarted();

            RssDocument rd=GetRemoteRssDocument();
            Blog b = rd.ToBlog();

            OwnerBlog.ImportArticles( false, this.ImportDuplicateIdOption, b );

            base.RaiseImportStopped();
        }

        /// <summary>
        /// Returns the rss document at the source feed URL
        /// </summary>
        /// <returns></returns>
        public RssDocument GetRemoteRssDocument()
        {
			return GetRemoteRssDocument(this.Url);
        }

		/// <summary>
		/// Returns a remote rss document from the specified url
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public RssDocument GetRemoteRssDocument(string url)
		{
			// execute the before rss download script
			Script s=this.Scripts["BeforeRssDownload"];
			// A script runs only when both its language and its body are non-blank.
			if( s.Language.Trim() != "" && s.Value.Trim() != "" )
				s.Execute(Util.CommonScriptControl, OwnerBlog, this, null, null, null);

			// download the rss document
			string src = Util.StringFromURL(url);

			// get an rss document
			RssDocument retVal = new RssDocument(src);

			// execute the after rss download script
			s=this.Scripts["AfterRssDownload"];
			if( s.Language.Trim() != "" && s.Value.Trim() != "" )
				s.Execute(Util.CommonScriptControl, OwnerBlog, this, null, null, null);

			// return
			return retVal;
		}

        /// <summary>
        /// Gets the number of remote posts contained by the source feed
        /// </summary>
        /// <returns></returns>
        public override int GetRemotePostCount()
        {
            RssDocument rd=GetRemoteRssDocument();

            return rd.Items.Count;
        }

        #endregion

        #region Synchronize

        /// <summary>
        /// Checks the remote source for new articles to import using the ImportAllPosts 
        /// method
        /// </summary>
        public override void Synchronize()
        {
            this.RaiseSynchronizeStarted();
            this.ImportAllPosts();
            // Set only after ImportAllPosts returns; if the import throws, the last sync time is
            // not updated and the stopped event is not raised.
            LastSynchronized=DateTime.Now;
            this.RaiseSynchronizeStopped();
        }


		/// <summary>
		/// EVENT: Handles the timer elapsed event by raising the SynchronizingRss event and
		/// by starting an asynchronous synchronize
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SyncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Raised on the timer thread, not the UI thread, so UI subscribers must marshal their
			// own updates.
			if (this.SynchronizingRss != null)
				this.SynchronizingRss(this, new EventArgs());
			this.Async_Synchronize();
		}

		#endregion

    }
}

/*
 * Drop is the abstract base for a publishing target attached to a blog. It wraps one drop element
 * of the blog's XML, exposes that element's attributes as settings, and carries templates,
 * scripts, the configuration UI and the publish, import and export entry points that subclasses
 * override. A static registry of DropTypeDescriptor entries is filled by LoadDropTypes from
 * DropTypes.xml, from resources embedded in lib assemblies or from a downloaded list, and
 * CreateDropObject uses it to turn a stored dropType string into an instance of the matching
 * subclass. Operations report through the Raise*Started, Progress and Stopped helpers, which keep
 * per-operation busy counters, fire typed events and trigger the blog's auto save. The constructor
 * subscribes the drop to its own events so that each is re-raised as one DropEvent. PublishBlog
 * drives the shared flow: select and sort articles, publish each through PublishArticle, then pass
 * the results to ProcessBlog.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Galvirel;
using Galvirel.Collections;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;
using Galvirel.Threading;

namespace Galvirel.Applications.BlogObjects.Publishing {
    /// <summary>
    /// Concrete drops are built by CreateDropObject through Activator with the arguments (Blog,
    /// XmlNode), so each subclass needs a public constructor of that shape that chains to the
    /// protected internal one here.
    /// </summary>
    public abstract class Drop {
        #region Fields

        #region  Internals
        /// <summary>
        /// Template for the article selection used by PublishBlog. Each publish copies it into a
        /// fresh ArticleSelection, so changing it affects later publishes but not one already
        /// running.
        /// </summary>
        private ArticleSelection defaultSelectionStyle =  null;

        #endregion

        #region Public Delegates

        /// <summary>
        /// Delegate shapes for the events below. DropEventHandler carries the catch-all DropEvent,
        /// to which the constructor forwards most other events.
        /// </summary>
        public delegate void PublishEventHandler(object sender, PublishEventArgs e);
        public delegate void PublishResultsEventHandler(object sender, PublishResultsEventArgs e);
        public delegate void PublishErrorEventHandler(object sender, PublishErrorEventArgs e);
        public delegate void DropEventHandler(object sender, DropEventArgs e);
        public delegate void DropLogEventHandler(object sender, DropLogEventArgs e);

        #endregion

        #region Public Events

        /// <summary>
        /// Raised from Settings_OnSettingChanged with the SettingsList's own arguments whenever a
        /// drop attribute changes through Settings.
        /// </summary>
        public event StringModifiedEventHandler SettingChanged;
        /// <summary>
        /// Raised by the Id setter with the old and the new id, before the new id is written, so
        /// handlers can still read the old value from the drop.
        /// </summary>
        public event ObjectChangeEventHandler ID_Reset;
        public event PublishEventHandler PublishBlogStarted;
        public event PublishEventHandler PublishArticleStarted;
        public event StatusUpdateEventHandler PublishBlogProgress;
        public event StatusUpdateEventHandler PublishArticleProgress;
        public event PublishResultsEventHandler PublishBlogStopped;
        public event PublishResultsEventHandler PublishArticleStopped;
        public event EventHandler RemovePostStarted;
        public event StatusUpdateEventHandler RemovePostProgress;
        public event EventHandler RemovePostStopped;
        public event DescribedEventHandler ImportStarted;
        public event StatusUpdateEventHandler ImportProgress;
        public event DescribedEventHandler ImportStopped;
        public event EventHandler ExportStarted;
        public event StatusUpdateEventHandler ExportProgress;
        public event EventHandler ExportStopped;
        public event DropEventHandler SynchronizeStarted;
        public event StatusUpdateEventHandler SynchronizeProgress;
        public event DropEventHandler SynchronizeStopped;
        public event EventHandler ModifyAssetStarted;
        public event StatusUpdateEventHandler ModifyAssetProgress;
        public event EventHandler ModifyAssetStopped;
        /// <summary>
        /// Catch-all event: the constructor's private Drop_* handlers wrap each forwarded event's
        /// arguments as the single element of OtherArgs, with EventName naming the original event.
        /// </summary>
        public event DropEventHandler DropEvent;
        /// <summary>
        /// Raised only while PublishBlog has Article_PublishedStateChanged attached to the article
        /// it is currently publishing.
        /// </summary>
        public event Article.ArticleEventHandler ArticlePublishedStateChanged;

        /// <summary>
        /// Handled through RequestCredentials. When nothing is subscribed, the request comes back
        /// with Cancel set.
        /// </summary>
        public event CredentialsRequestedEventHandler CredentialsRequested;
        public event DescribedEventHandler ShowScriptEditor;
        public event DescribedEventHandler ShowTemplateEditor;
        /// <summary>
        /// Raised for each setting change with the element kind "DropSetting", next to
        /// SettingChanged. Both are forwarded to DropEvent, so one change yields two DropEvent
        /// calls.
        /// </summary>
        public event ElementModifiedEventHandler Changed;
        public event DropLogEventHandler LogEvent;

        #endregion

        #region Public Fields

        /// <summary>
        /// Created on first use by Eval and kept for every later Eval on this drop.
        /// </summary>
        public MSScriptControl.ScriptControlClass ScriptControl = null;
        /// <summary>
        /// Set by Cancel and cleared at the start of PublishBlog and PostArticle. PublishBlog
        /// checks it before each article, so cancelling stops between articles, not inside one.
        /// </summary>
        protected bool Cancelled = false;
        #endregion

        #region Global Variables
        /// <summary>
        /// One table shared by every drop of every blog in the process, exposed through
        /// DropGlobals.
        /// </summary>
        private static Hashtable dropGlobals = new Hashtable();

        /// <summary>
        /// Per-drop scratch table. PublishBlog stores its selected articles here under a generated
        /// key and passes that key to ProcessBlog.
        /// </summary>
        public Hashtable SessionVariables = new Hashtable();

        #endregion

        #region Other

        /// <summary>
        /// Filled by AddUIExposedSettingsList from the UIProperty attributes on this drop's public
        /// properties.
        /// </summary>
        DescribedStringCollection uiExposedSettings = new DescribedStringCollection();

        public Article[] UserSelectedArticles = null;

        #endregion

        #endregion

        #region Protected/Private Fields

        /// <summary>
        /// Cached by Icon16 and Icon32 after the first successful load.
        /// </summary>
        protected System.Drawing.Icon InnerIcon16 = null;
        protected System.Drawing.Icon InnerIcon32 = null;

        /// <summary>
        /// The blog that owns this drop, fixed by the constructor and returned by OwnerBlog.
        /// </summary>
        Blog RefBlog = null;

		/// <summary>
		/// Built lazily over the drop node's attributes by the DropNode setter or the Settings
		/// getter. Once built, it stays in place even if DropNode is later set to another node.
		/// </summary>
		protected SettingsList InnerSettingsCollection = null;

        XmlNode InnerXmlNode = null;

        /// <summary>
        /// Lazy wrappers over the templates and scripts child elements, built on first access to
        /// Templates and Scripts.
        /// </summary>
        DropTemplateList oTemplates = null;
        DropScriptList oScriptList = null;

        /// <summary>
        /// Counters raised by each Raise*Started helper and lowered by the matching Raise*Stopped.
        /// A counter above zero makes the matching Busy* property true, so overlapping operations
        /// of the same kind keep the drop busy until the last one stops.
        /// </summary>
        protected int InnerBusyModifyAsset = 0;
		protected int InnerBusyPublishingBlog = 0;
		protected int InnerBusyPublishingArticle = 0;
		protected int InnerBusyRemovingPost = 0;
		protected int InnerBusyImporting = 0;
		protected int InnerBusyExporting = 0;
		protected int InnerBusySynchronizing = 0;

        /// <summary>
        /// oConfigForm is a form assigned through the ConfigForm setter. openConfigForm is the form
        /// currently being shown, which ShowConfigUI clears when it finishes.
        /// </summary>
        Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm oConfigForm = null;
        Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm openConfigForm = null;
        /// <summary>
        /// Type that ConfigForm instantiates when no form is open and none has been assigned.
        /// Subclasses can swap it through ConfigFormClass.
        /// </summary>
        Type oConfigFormClass = typeof(Galvirel.Applications.BlogObjects.Publishing.WinForms.DropConfigForm);

        /// <summary>
        /// Captured from Globals.WindowsUI when the drop is created. When it is false, ShowConfigUI
        /// goes straight to NotSupportedException.
        /// </summary>
        protected bool bUsesConfigUI = Globals.WindowsUI;

        internal ArrayList CustomSettingsBrowsers = new ArrayList();

        /// <summary>
        /// Set by the ConfigSaved and ConfigCancelled handlers. The non-dialog branch of
        /// ShowConfigUI resets both and polls them to know when the form is done.
        /// </summary>
        bool bConfigSaved = false;
        bool bConfigCancelled = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the node must be set before Settings is used, and the virtual
        /// template, script and UI-settings hooks run here, before any derived constructor body, so
        /// overrides of them must not rely on state that the subclass constructor sets.
        /// </summary>
        protected internal Drop(Blog blog, XmlNode dropNode) {
            RefBlog = blog;
            DropNode = dropNode;
            // A drop that has never been configured and has no dropName attribute gets
            // DefaultName, which is the class name unless overridden. After ConfigForm_ConfigSaved
            // sets settingsInit, this default is no longer applied.
            if (!SettingsInit && DropNode.Attributes["dropName"] == null) {
                Name = DefaultName;
            }
            // Relays SettingsList changes into this drop's SettingChanged and Changed events.
            Settings.SettingChanged += new StringModifiedEventHandler(Settings_OnSettingChanged);
            AddSupportedTemplates();
            AddSupportedScripts();
            AddUIExposedSettingsList();
            // Default selection: published articles, sorted by creation date from newest to
            // oldest, using the drop's DefaultPublishMode. It needs a non-null blog, because it
            // reads OwnerBlog.Articles.
            defaultSelectionStyle = new ArticleSelection(OwnerBlog.Articles);
            defaultSelectionStyle.ClearOnBlogOnly = true;
            defaultSelectionStyle.SelType = ArticleSelection.SelectionType.Published;
            defaultSelectionStyle.SelPublishMode = DefaultPublishMode;
            defaultSelectionStyle.SelSortType = ArticleSelection.SortType.CreateDate;
            defaultSelectionStyle.SelSortDirection = ArticleSelection.SortDirection.Descending;
            // The drop subscribes to its own events so that each is re-raised through DropEvent.
            // Because of this, those events always have at least one handler, and their Raise
            // helpers always build event arguments. SynchronizeStarted and SynchronizeStopped are
            // not forwarded here.
            PublishBlogStarted += new PublishEventHandler(Drop_PublishBlogStarted);
            PublishArticleStarted += new PublishEventHandler(Drop_PublishArticleStarted);
            PublishBlogProgress += new StatusUpdateEventHandler(Drop_PublishBlogProgress);
            PublishArticleProgress += new StatusUpdateEventHandler(Drop_PublishArticleProgress);
            PublishBlogStopped += new PublishResultsEventHandler(Drop_PublishBlogStopped);
            PublishArticleStopped += new PublishResultsEventHandler(Drop_PublishArticleStopped);
            ImportStarted += new DescribedEventHandler(Drop_ImportStarted);
            ImportProgress += new StatusUpdateEventHandler(Drop_ImportProgress);
            ImportStopped += new DescribedEventHandler(Drop_ImportStopped);
            ExportStarted += new EventHandler(Drop_ExportStarted);
            ExportProgress += new StatusUpdateEventHandler(Drop_ExportProgress);
            ExportStopped += new EventHandler(Drop_ExportStopped);
            RemovePostStarted += new EventHandler(Drop_RemovePostStarted);
            RemovePostProgress += new StatusUpdateEventHandler(Drop_RemovePostProgress);
            RemovePostStopped += new EventHandler(Drop_RemovePostStopped);
            Changed += new ElementModifiedEventHandler(Drop_Changed);
            LogEvent += new DropLogEventHandler(Drop_LogEvent);
            ModifyAssetStarted += new EventHandler(Drop_ModifyAssetStarted);
            ModifyAssetProgress += new StatusUpdateEventHandler(Drop_ModifyAssetProgress);
            ModifyAssetStopped += new EventHandler(Drop_ModifyAssetStopped);
            SettingChanged += new StringModifiedEventHandler(Drop_SettingChanged);
        }

        #endregion

        #region Custom Exception Object

        /// <summary>
        /// Carries the drop and, optionally, the login id, password and remember flag involved in a
        /// failed sign-in, so a handler can prompt again and retry.
        /// </summary>
        public class DropAuthenticationException : Exception {
            public Drop Drop = null;

            string loginId = "", password = "";
            public bool Remember = false;

            /// <summary>
            /// Chains to the drop and message constructor first, then stores the credentials in the
            /// fields directly, so the LoginId setter's reset of Remember does not apply and the
            /// passed flag is kept.
            /// </summary>
            public DropAuthenticationException(Drop drop, string loginid, string passwd, bool remember, string message, Exception innerException)
                : this(drop, message, innerException) {
                loginId = loginid;
                password = passwd;
                Remember = remember;
            }

            public DropAuthenticationException(Drop drop, string message, Exception innerException)
                : base(message, innerException) {
                Drop = drop;
            }

            public DropAuthenticationException(string message, Exception innerException) : base(message, innerException) { }
            public DropAuthenticationException(string message) : base(message) { }
            public DropAuthenticationException() { }

            /// <summary>
            /// Assigning a new login id clears Remember, so a corrected login is not stored unless
            /// Remember is set again afterwards.
            /// </summary>
            public string LoginId {
                get { return loginId; }
                set { loginId = value; Remember = false; }
            }
            public string Password {
                get { return password; }
                set { password = value; }
            }
        }
        #endregion

        #region Event Classes

        /// <summary>
        /// Identifies what a publish is about. The subject is matched by exact runtime type, so a
        /// subclass of Blog or Article leaves both Blog and Article null, and so does a null
        /// subject.
        /// </summary>
        public class PublishEventArgs : EventArgs {
            /// <summary>
            /// The object implementing the publish method.
            /// </summary>
            public PublishMode PublishMode;
            public bool PublishingArticle;
            public Drop Drop;
            public Blog Blog;
            public Article Article;
            public PublishEventArgs(Drop drop, PublishMode m, object publishSubject, bool publishingArticle) {
                this.PublishMode = m;
                this.PublishingArticle = publishingArticle;
                this.Drop = drop;
                if (publishSubject != null) {
                    if (publishSubject.GetType() == typeof(Blog)) {
                        this.Blog = (Blog)publishSubject;
                        this.Article = null;
                    } else if (publishSubject.GetType() == typeof(Article)) {
                        this.Blog = null;
                        this.Article = (Article)publishSubject;
                    }
                } else {
                    this.Blog = null;
                    this.Article = null;
                }
            }
        }

        public class DropEventArgs : EventArgs {
            public Drop Drop;
            public string EventName;
            public object[] OtherArgs;

            /// <summary>
            /// The params array lets callers pass extra values positionally. The forwarding
            /// handlers pass the original event arguments as the only element.
            /// </summary>
            public DropEventArgs(Drop drop, string eventName, params object[] other) {
                Drop = drop;
                EventName = eventName;
                OtherArgs = other;
            }
        }

        public class DropLogEventArgs : LogEventArgs {
            public Drop Drop;
            public DropLogEventArgs(Drop drop, string message, string function, Util.LogLevel logLevel, Util.LogEventSeverity logEventSeverity)
                : base(message, function, logLevel, logEventSeverity) {
                Drop = drop;
            }
        }

        /// <summary>
        /// Result arguments for a finished publish. The subject must be non-null, because its
        /// GetType is called unguarded. The Raise helpers always pass the owner blog or the
        /// article.
        /// </summary>
        public class PublishResultsEventArgs : EventArgs {
            public Drop Drop;
            public PostResult Result;
            public PublishMode PublishMode;
            public bool PublishingArticle;
            public Blog Blog;
            public Article Article;
            public PublishResultsEventArgs(Drop drop, PublishMode m, object publishSubject, bool publishingArticle, PostResult result) {
                Drop = drop;
                Result = result;
                this.PublishMode = m;
                this.PublishingArticle = publishingArticle;
                if (publishSubject.GetType() == typeof(Blog)) {
                    this.Blog = (Blog)publishSubject;
                    this.Article = null;
                } else if (publishSubject.GetType() == typeof(Article)) {
                    this.Blog = null;
                    this.Article = (Article)publishSubject;
                }
            }
        }

        public class PublishErrorEventArgs : EventArgs {
            public Exception Exception;
            public PublishErrorEventArgs(Exception exception) {
                Exception = exception;
            }
        }
        #endregion

        #region Attribute Classes

        /// <summary>
        /// Marks a property to be shown in the settings UI. Name is the setting key, Description
        /// the label and PropertyType a type hint such as "string" or "bool".
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class UIProperty : Attribute {
            public string Name = "", Description = "", PropertyType = "string";
            public UIProperty(string PropName, string Description, string PropertyType) {
                Name = PropName;
                this.Description = Description;
                this.PropertyType = PropertyType;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Virtual so that a drop can supply its own selection rules. PublishBlog copies the style
        /// from here.
        /// </summary>
        public virtual ArticleSelection DefaultSelectionStyle {
            get { return defaultSelectionStyle; }
            set { defaultSelectionStyle = value; }
        }

        /// <summary>
        /// The runtime class name, for example "FtpDrop" for a subclass of that name. The
        /// constructor uses it as the drop name when none is stored.
        /// </summary>
        public virtual string DefaultName {
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// Stored in the "settingsInit" attribute as "True" or "False" and read back through
        /// MiscUtil.CBln, so a missing attribute reads as false.
        /// </summary>
        public bool SettingsInit {
            get { return MiscUtil.CBln(Settings["settingsInit"]); }
            set { Settings["settingsInit"] = value.ToString(); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Only flags the request. It has no effect unless some counted operation is running, and
        /// the running code must check Cancelled for it to matter.
        /// </summary>
        public void Cancel() {
            if (Busy) {
                Cancelled = true;
            }
        }

        /// <summary>
        /// Two drops compare equal when they wrap the same XmlNode instance. Comparing with null
        /// falls back to object.Equals, so only null == null is true.
        /// </summary>
        public static bool operator ==(Drop a, Drop b) {
            if(!object.ReferenceEquals(a, null) && !object.ReferenceEquals(b, null)){
                return a.DropNode == b.DropNode;
            }else{
                return object.Equals(a, b);
            }
        }
        public static bool operator !=(Drop a, Drop b) {
            if (!object.ReferenceEquals(a, null) && !object.ReferenceEquals(b, null)) {
                return a.DropNode != b.DropNode;
            } else {
                return !object.Equals(a, b);
            }
        }
        /// <summary>
        /// Equals and GetHashCode keep reference identity, so hashed collections treat two Drop
        /// objects over one node as distinct even though == calls them equal.
        /// </summary>
        public override bool Equals(object obj) {
            return base.Equals(obj);
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }


        /// <summary>
        /// Turns a SettingsList change into SettingChanged, carrying the original arguments with
        /// this drop as the sender, and into Changed, carrying the setting name, the kind
        /// "DropSetting" and the new value.
        /// </summary>
        protected void Settings_OnSettingChanged(object sender, StringModifiedEventArgs e) {
            if (SettingChanged != null)
                SettingChanged(this, e);
            if(Changed != null)
                Changed(this, new ElementModifiedEventArgs(e.Name, "DropSetting", e.NewValue));
        }

        public static Hashtable DropGlobals {
            get { return dropGlobals; }
        }

        void RaiseDropEvent(string eventName, params object[] otherArgs) {
            if (DropEvent != null) {
                DropEvent(this, new DropEventArgs(this, eventName, otherArgs));
            }
        }

        public DescribedStringCollection UIExposedSettings {
            get { return uiExposedSettings; }
        }


        /// <summary>
        /// Created on first access and shared by all drops. LoadDropTypes adds to it and removes
        /// from it, and CreateDropObject and the SupportedDropType* properties read it.
        /// </summary>
        protected static System.Collections.ArrayList SupportedDropTypeDescriptorsList {
            get {
                if (__SupportedDropTypeDescriptors == null) {
                    __SupportedDropTypeDescriptors = new System.Collections.ArrayList();
                }
                return __SupportedDropTypeDescriptors;
            }
        }
        /// <summary>
        /// Gets an collection of supported drop types.
        /// </summary>
        public static DropTypeCollection SupportedDropTypes {
            // Builds a new collection of the registered types on each call and locks it before
            // returning it, so callers receive a read-only snapshot rather than the registry
            // itself.
            get {
                DropTypeCollection d = new DropTypeCollection();
                d = new DropTypeCollection();
                for (int i = 0; i < SupportedDropTypeDescriptorsList.Count; i++) {
                    d.Add(((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type);
                }
                d.Locked = true;
                return d;
            }
        }

        /// <summary>
        /// A copy in registration order. Changing the array does not change the registry.
        /// </summary>
        public static DropTypeDescriptor[] SupportedDropTypeDescriptors {
            get {
                return (DropTypeDescriptor[])SupportedDropTypeDescriptorsList.ToArray(typeof(DropTypeDescriptor));
            }
        }

        /// <summary>
        /// The default script languages offered for this drop. Subclasses can narrow or widen the
        /// list.
        /// </summary>
        public virtual string[] SupportedScriptLanguages {
            get { return new string[] { "VBScript", "JScript" }; }
        }
        #endregion

        #region Internal static methods

        /// <summary>
        /// Creates a drop that implement an publishing object.
        /// </summary>
        /// <param name="blog">The blog in which the drop is attached.</param>
        /// <param name="dropNode">The node of the drop in the blog XML document.</param>
        /// <param name="dropType">The type of drop.</param>
        /// <returns>A new drop object.</returns>
        internal static Drop CreateDropObject(Blog blog, XmlNode dropNode, string dropType) {
            // Folds legacy type names onto current usage names, for example "FTPDrop" lower-cases
            // to "ftpdrop" and becomes "Ftp". Names that are not listed pass through unchanged,
            // keeping their original case and spacing.
            switch (dropType.ToLower().Trim()) {
                case "blogger":
                case "bloggerplop":
                case "bloggerdop":
                    dropType = "Blogger";
                    break;
                case "localdrive":
                case "ftpplop":
                case "ftpdrop":
                    dropType = "Ftp";
                    break;
                case "generic":
                case "cplopgeneric":
                    dropType = "CDropGeneric";
                    break;
            }
            Drop drop = null;
            // The normalised name is written back to the node before the lookup, so the stored
            // dropType is rewritten even when no descriptor matches and the method throws.
            XmlUtil.SetXmlAttribute(dropNode, "dropType", dropType);
            // Lookup passes, stopping at the first match in each: exact UsageName, then UsageName
            // with case and surrounding spaces ignored, then the CLR full name, then the simple
            // class name.
            for (int i = 0; i < SupportedDropTypeDescriptorsList.Count; i++) {
                if (((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).UsageName == dropType) {
                    drop = (Drop)Activator.CreateInstance(((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type, new object[] { blog, dropNode });
                    return drop;
                }
            }
            for (int i = 0; i < SupportedDropTypeDescriptorsList.Count; i++) {
                if (((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).UsageName.ToLower().Trim() == dropType.ToLower().Trim()) {
                    drop = (Drop)Activator.CreateInstance(((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type, new object[] { blog, dropNode });
                    return drop;
                }
            }
            if (drop == null) {
                for (int i = 0; i < SupportedDropTypeDescriptorsList.Count; i++) {
                    if (((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type.FullName == dropType) {
                        drop = (Drop)Activator.CreateInstance(((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type, new object[] { blog, dropNode });
                        return drop;
                    }
                }
            }
            if (drop == null) {
                for (int i = 0; i < SupportedDropTypeDescriptorsList.Count; i++) {
                    // The last pass matches the simple class name, so two registered types whose
                    // classes share a name in different namespaces resolve to whichever was
                    // registered first.
                    if (((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type.Name == dropType) {
                        drop = (Drop)Activator.CreateInstance(((DropTypeDescriptor)SupportedDropTypeDescriptorsList[i]).Type, new object[] { blog, dropNode });
                        return drop;
                    }
                }
            }
            // Reached only when none of the four passes found a descriptor, for example when
            // LoadDropTypes has not registered the needed type yet.
            if (drop == null)
                throw (new TypeLoadException("Unrecognized drop type \"" + dropType + "\""));
            return drop;
        }
        #endregion

        #region Drop users configuration

        /// <summary>
        /// Get whether the drop supports an alternate "archive" index function.
        /// </summary>
        public virtual bool HasArchiveHtmlIndex {
            get { return false; }
        }
        /// <summary>
        /// Whether to send a generic update ping after publishing the blog.
        /// </summary>
        [Drop.UIProperty("NotifyPowerBlogDotNet", "Notify PowerBlog.net when publishing article or blog", "bool")]
        public virtual bool NotifyPowerBlogDotNet {
            // Reading this setting writes "True" when it is empty, so the first read turns an
            // unset value into an enabled one and raises SettingChanged. PublishBlog reads it
            // after a successful publish to decide whether to send the update ping.
            get {
                string s = Settings["NotifyPBNet"];
                if (s == null || s == "") {
                    this.Settings["NotifyPBNet"] = "True";
                }
                return MiscUtil.CBln(this.Settings["NotifyPBNet"]);
            }
            set { Settings["NotifyPBNet"] = value.ToString(); }
        }

        #endregion

        #region Lite/plop only members

        /// <summary>
        /// Looks first for the resource in the assembly of the drop's own class. Failures there are
        /// ignored and the application's generic icon is used instead. The loaded icon is cached in
        /// InnerIcon16.
        /// </summary>
        public System.Drawing.Icon Icon16 {
            get {
                if (InnerIcon16 == null) {
                    try {
                        InnerIcon16 = (System.Drawing.Icon)Globals.GetEmbeddedResource(this.GetType().Assembly, @"BlogObjects\Drops\Resources\Icon16x16.ico");
                    } catch { }
                }
                // This fallback load is not wrapped in a try, so an error loading the
                // application's generic icon reaches the caller.
                if (InnerIcon16 == null) {
                    InnerIcon16 = (System.Drawing.Icon)Globals.GetEmbeddedResource(@"Resources\YotoRodebon16.ico");
                }
                return InnerIcon16;
            }
        }
        public System.Drawing.Icon Icon32 {
            get {
                if (InnerIcon32 == null) {
                    try {
                        InnerIcon32 = (System.Drawing.Icon)Globals.GetEmbeddedResource(this.GetType().Assembly, @"BlogObjects\Drops\Resources\Icon32x32.ico");
                    } catch { }
                }
                if (InnerIcon32 == null) {
                    InnerIcon32 = (System.Drawing.Icon)Globals.GetEmbeddedResource(@"Resources\YotoRodebon32.ico");
                }
                return InnerIcon32;
            }
        }

        #region Not in Drop
        /// <summary>
        /// Gets or sets the drop login id.
        /// </summary>
        public virtual string LoginId {
            get {
                return Settings["loginId"];
            }
            set {
                Settings["loginId"] = value;
            }
        }
        /// <summary>
        /// Gets or sets the drop password.
        /// </summary>
        public virtual DropPassword Password {

            // Each read returns a new DropPassword bound to this drop, so the value lives in the
            // drop, not in the wrapper.
            get {
                return new DropPassword(this);
            }
            set {
                // Copies only the encoded form of the given password into a wrapper bound to this
                // drop. The decoded text is never handled here.
                this.Password.EncodedValue = value.EncodedValue;
            }
        }
        #endregion
        #endregion

        #region Drop/Blog members

        #region Blog

        public virtual Blog OwnerBlog {
            get { return RefBlog; }
        }

        /// <summary>
        /// Gets or sets the drop configuration variables.
        /// </summary>
        public virtual SettingsList Settings {
            // Built on first use over the drop node's attributes when the DropNode setter has not
            // already done so. It returns null only while no node is set.
            get {
                if(InnerSettingsCollection == null && DropNode != null){
                    InnerSettingsCollection = new SettingsList(DropNode.Attributes, DropNode.OwnerDocument);
                }
                return InnerSettingsCollection;
            }
            set { InnerSettingsCollection = value; }
        }


        /// <summary>
        /// Protected and internal aliases of DropNode for subclasses and for assembly code.
        /// </summary>
        protected XmlNode InnerDropNode {
            get { return this.DropNode; }
        }
        internal XmlNode InternalDropNode { get { return this.DropNode; } }

        public XmlNode DropNode {
            get { return InnerXmlNode; }
            // Setting the node creates the settings list only when none exists yet. A list that is
            // already built keeps pointing at the first node's attributes.
            set {
                InnerXmlNode = value;
                if (InnerSettingsCollection == null && InnerXmlNode != null) {
                    InnerSettingsCollection = new SettingsList(InnerXmlNode.Attributes, InnerXmlNode.OwnerDocument);
                }
            }
        }

        /// <summary>
        /// Stores the DescribedString's Value under its Name, for example Name "loginId" and Value
        /// "me" writes loginId="me" on the drop node.
        /// </summary>
        public virtual void SetSetting(DescribedString ds) {
            Settings[ds.Name] = ds.Value;
        }
        public virtual void SetSetting(string name, string value) {
            Settings[name] = value;
        }
        public virtual string GetSetting(string name) {
            return Settings[name];
        }
        #endregion

        #region Logging
        /// <summary>
        /// All overloads end here. With the constructor's own subscription in place, each message
        /// is also re-raised as a DropEvent named "LogEvent". The shorter overloads use UserDetail
        /// level and Info severity.
        /// </summary>
        protected void Log(string message, string function, Util.LogLevel logLevel, Util.LogEventSeverity logEventSeverity) {
            if (LogEvent != null)
                this.LogEvent(this, new DropLogEventArgs(this, message, function, logLevel, logEventSeverity));
        }
        protected void Log(string message, string function) {
            Log(message, function, Util.LogLevel.UserDetail, Util.LogEventSeverity.Info);
        }
        protected void Log(string message) {
            Log(message, "", Util.LogLevel.UserDetail, Util.LogEventSeverity.Info);
        }
        #endregion

        #region Settings

        /// <summary>
        /// Gets or sets the url used to access the drop
        /// </summary>
        public virtual string Url {
            // With no url attribute on the drop node, the blog's Url is returned. Once an
            // attribute exists, even an empty one, the stored value is used.
            get {
                if (DropNode.Attributes["url"] == null) {
                    return this.OwnerBlog.Url;
                }
                return Settings["url"];
            }
            set {
                Settings["url"] = value;
            }
        }
        /// <summary>Sets and gets the id of the drop.</summary>
        public virtual string Id {
            // A blank stored id is regenerated through the setter on first read, which also raises
            // ID_Reset, so the getter can change the node and notify listeners.
            get {
                if (Settings["dropId"].Trim() == "")
                    this.Id = "";
                return Settings["dropId"];
            }
            // A null or blank value is replaced by a generated id with the prefix "DROP_" plus the
            // name, or just "DROP" when the drop has no name. Any other value is stored as given.
            set {
                string oldId = Settings["dropId"];
                string newId = value;
                if (newId == null)
                    newId = "";
                if (newId.Trim() == "") {
                    if (this.Name.Trim() != "")
                        newId = Util.CreateId("DROP_" + this.Name);
                    else
                        newId = Util.CreateId("DROP");
                }
                // ID_Reset fires before the new id is stored, so handlers that read Id still see
                // the old value.
                if (this.ID_Reset != null) {
                    this.ID_Reset(this, new ObjectChangeEventArgs(oldId, newId));
                }
                Settings["dropId"] = newId;
            }
        }
        /// <summary>Sets and gets the name of the drop.</summary>
        [Drop.UIProperty("dropName", "Drop name", "string")]
        public virtual string Name {
            get { return Settings["dropName"]; }
            set { Settings["dropName"] = value; }
        }
        /// <summary>Gets the type of drop.</summary>
        /// <remarks>Read-only.</remarks>
        public virtual string Type {
            get {
                return Settings["dropType"];
            }
        }
        /// <summary>Gets or sets whether to allow publishing.</summary>
        public virtual bool PublishEnabled {
            // An empty dropPublishDisabled reads as "false". The drop can publish only when that
            // flag is off and its SupportList marks "PublishBlog" as supported. For example, flag
            // off with no support entry gives false.
            get {
                string dropPublishDisabled = Settings["dropPublishDisabled"];
                if (dropPublishDisabled == "")
                    dropPublishDisabled = "false";
                bool m = !MiscUtil.CBln(dropPublishDisabled);
                return m && this.SupportList["PublishBlog"];
            }
            set {
                Settings["dropPublishDisabled"] = (!value).ToString();
            }
        }

        #endregion

        #region Templates & Scripts

        /// <summary>
        /// GetSubNode returns the existing child element or appends a new one, so reading this
        /// property can add an empty templates element to the drop node.
        /// </summary>
        protected XmlNode TemplatesNode {
            get {
                return XmlUtil.GetSubNode(this.DropNode, "templates");
            }
        }
        /// <summary>
        /// Created once over the templates node and reused, so later changes to DropNode do not
        /// move it.
        /// </summary>
        public virtual DropTemplateList Templates {
            get {
                if (oTemplates == null)
                    oTemplates = new DropTemplateList(this.TemplatesNode);
                return oTemplates;
            }
        }

        public virtual void DeleteTemplate(string templateName) {
            this.Templates.Remove(templateName);
        }

        protected XmlNode ScriptsNode {
            get {
                return XmlUtil.GetSubNode(this.DropNode, "scripts");
            }
        }
        public virtual DropScriptList Scripts {
            get {
                if (oScriptList == null) {
                    oScriptList = new DropScriptList(this.ScriptsNode);
                }
                return oScriptList;
            }
        }

        /// <summary>
        /// Archive naming hooks for drops that publish an archive index. The base returns empty
        /// strings and ignores assignments, and HasArchiveHtmlIndex is false here.
        /// </summary>
        protected internal virtual string Template_BlogArchivePath {
            get { return ""; }
            set { }
        }
        protected internal virtual string Template_BlogArchiveName {
            get { return ""; }
            set { }
        }
        protected internal virtual string Template_BlogArchiveFileName {
            get { return ""; }
            set { }
        }
        protected internal virtual string Template_BlogArchiveLink {
            // By default the archive link is the same as the archive path.
            get { return Template_BlogArchivePath; }
            set { }
        }

        #endregion

        #region Articles

        #region For upload
        public virtual string Description {
            // Reads the text of the description child element. Because GetSubNode creates that
            // element when it is missing, the first read appends an empty description element to
            // the drop node.
            get {
                XmlNode description = XmlUtil.GetSubNode(this.DropNode, "description");
                if (description != null)
                    return description.InnerText;
                else
                    return "";
            }
            set {
                XmlNode description = XmlUtil.GetSubNode(this.DropNode, "description");
                if (description == null) {
                    description = this.DropNode.OwnerDocument.CreateElement("description");
                    this.DropNode.PrependChild(description);
                }
                description.InnerText = value;
            }
        }
        #endregion
        #endregion

        #region Scripting Support

        /// <summary>
        /// Creates the script control on first use and prepares it through Util.ResetScriptControl
        /// with the common control's language, the owner blog and this drop. Later calls reuse the
        /// same control.
        /// </summary>
        public virtual object Eval(string expression) {
            if (this.ScriptControl == null) {
                this.ScriptControl = new MSScriptControl.ScriptControlClass();
                Util.ResetScriptControl(this.ScriptControl, Util.CommonScriptControl.Language, OwnerBlog, this, null, null, new DictionaryEntry[] { });
            }
            return this.ScriptControl.Eval(expression);
        }

        #endregion

        #region Busy

        #region Event Handlers

        /// <summary>
        /// Each Drop_* handler below re-raises one event as DropEvent. It keeps the original sender
        /// and passes the event's arguments as the only element of OtherArgs, under the event's
        /// name.
        /// </summary>
        private void Drop_PublishBlogStarted(object sender, PublishEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "PublishBlogStarted", new object[] { e }));
        }
        private void Drop_PublishArticleStarted(object sender, PublishEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "PublishArticleStarted", new object[] { e }));
        }
        private void Drop_PublishBlogProgress(object sender, StatusUpdateEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "PublishBlogProgress", new object[] { e }));
        }
        private void Drop_PublishArticleProgress(object sender, StatusUpdateEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "PublishArticleProgress", new object[] { e }));
        }
        private void Drop_PublishBlogStopped(object sender, PublishResultsEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "PublishBlogStopped", new object[] { e }));
        }
        private void Drop_PublishArticleStopped(object sender, PublishResultsEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "PublishArticleStopped", new object[] { e }));
        }

        private void Drop_ImportStarted(object sender, DescribedEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ImportStarted", new object[] { e }));
        }
        private void Drop_ImportProgress(object sender, StatusUpdateEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ImportProgress", new object[] { e }));
        }
        private void Drop_ImportStopped(object sender, DescribedEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ImportStopped", new object[] { e }));
        }

        private void Drop_ExportStarted(object sender, EventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ExportStarted", new object[] { e }));
        }
        private void Drop_ExportProgress(object sender, StatusUpdateEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ExportProgress", new object[] { e }));
        }
        private void Drop_ExportStopped(object sender, EventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ExportStopped", new object[] { e }));
        }

        private void Drop_RemovePostStarted(object sender, EventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "RemovePostStarted", new object[] { e }));
        }
        private void Drop_RemovePostProgress(object sender, StatusUpdateEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "RemovePostProgress", new object[] { e }));
        }
        private void Drop_RemovePostStopped(object sender, EventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "RemovePostStopped", new object[] { e }));
        }

        private void Drop_Changed(object sender, ElementModifiedEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "Changed", new object[] { e }));
        }
        private void Drop_LogEvent(object sender, DropLogEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "LogEvent", new object[] { e }));
        }


        private void Drop_ModifyAssetStarted(object sender, EventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ModifyAssetStarted", new object[] { e }));
        }
        private void Drop_ModifyAssetProgress(object sender, StatusUpdateEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ModifyAssetProgress", new object[] { e }));
        }
        private void Drop_ModifyAssetStopped(object sender, EventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "ModifyAssetStopped", new object[] { e }));
        }

        private void Drop_SettingChanged(object sender, StringModifiedEventArgs e) {
            if (DropEvent != null)
                DropEvent(sender, new DropEventArgs(this, "SettingChanged", new object[] { e }));
        }

        #endregion

        /// <summary>
        /// Returns whether the drop is performing an operation.
        /// </summary>
        public bool Busy {
            // True while any counted operation is running. Overrides of the individual Busy*
            // properties change the result, since this reads those properties and not the counters
            // directly.
            get {
                return BusyExporting || BusyImporting || BusyModifyingAsset || BusyPublishingArticle
                    || BusyPublishingBlog || BusyRemovingPosts || BusySynchronizing;
            }
        }
        /// <summary>
        /// Each property tests its counter against zero. Only the Raise*Started and Raise*Stopped
        /// pairs change the counters, and the Synchronize pair leaves InnerBusySynchronizing
        /// unchanged.
        /// </summary>
        public virtual bool BusyModifyingAsset {
            get { return InnerBusyModifyAsset > 0; }
        }
        public virtual bool BusyPublishingBlog {
            get { return InnerBusyPublishingBlog > 0; }
        }
        public virtual bool BusyPublishingArticle {
            get { return InnerBusyPublishingArticle > 0; }
        }
        public virtual bool BusyRemovingPosts {
            get { return InnerBusyRemovingPost > 0; }
        }
        public virtual bool BusyImporting {
            get { return InnerBusyImporting > 0; }
        }
        public virtual bool BusyExporting {
            get { return InnerBusyExporting > 0; }
        }
        public virtual bool BusySynchronizing {
            get { return InnerBusySynchronizing > 0; }
        }

        /// <summary>
        /// Raises the <see cref="PublishBlogStarted"/> event.
        /// </summary>
        protected void RaisePublishBlogStarted(PublishMode m) {
            // The counter goes up before the event fires, so handlers already see
            // BusyPublishingBlog as true. Async_PublishBlog relies on this to know the publish has
            // begun.
            InnerBusyPublishingBlog++;
            if (PublishBlogStarted != null)
                PublishBlogStarted(this, new PublishEventArgs(this, m, OwnerBlog, false));
        }
        /// <summary>
        /// Raises the <see cref="PublishArticleStarted"/> event.
        /// </summary>
        protected void RaisePublishArticleStarted(PublishMode m, Article art) {
            // Raising the article counter here is what ends the wait loops in Async_PublishArticle
            // and Async_PostArticle early, so overrides of PublishArticle must call this at their
            // start for those loops to return before the publish ends.
            InnerBusyPublishingArticle++;
            if (PublishArticleStarted != null)
                PublishArticleStarted(this, new PublishEventArgs(this, m, art, false));
        }
        /// <summary>
        /// Raises the <see cref="PublishArticleProgress"/> event.
        /// </summary>
        protected void RaisePublishArticleProgress(short percComplete) {
            // Convenience overloads that supply a fixed status text and an empty context. The
            // percentage is passed through unchecked.
            RaisePublishArticleProgress("Publishing article", percComplete, new object[] { });
        }
        /// <summary>
        /// Raises the <see cref="PublishBlogProgress"/> event.
        /// </summary>
        protected void RaisePublishBlogProgress(short percComplete) {
            RaisePublishBlogProgress("Publishing blog", percComplete, new object[] { });
        }
        protected void RaisePublishBlogProgress(string progressText, short percComplete, params object[] context) {
            if (PublishBlogProgress != null)
                PublishBlogProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }
        protected void RaisePublishArticleProgress(string progressText, short percComplete, params object[] context) {
            if (PublishArticleProgress != null)
                PublishArticleProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }

        /// <summary>
        /// Raises the <see cref="PublishBlogStopped"/> event.
        /// </summary>
        protected void RaisePublishBlogStopped(PostResult result, PublishMode m) {
            // Lowers the counter before the event fires and auto-saves afterwards. Every
            // RaisePublishBlogStarted must be paired with exactly one call to this, or Busy stays
            // true.
            InnerBusyPublishingBlog--;
            if (PublishBlogStopped != null)
                PublishBlogStopped(this, new PublishResultsEventArgs(this, m, OwnerBlog, false, result));
            // Auto save
            OwnerBlog.ExecAutoSave();
        }
        /// <summary>
        /// Raises the <see cref="PublishArticleStopped"/> event.
        /// </summary>
        protected void RaisePublishArticleStopped(PostResult result, PublishMode m, Article art) {
            // Auto save is skipped for ArticleOnly, which PublishBlog uses for each article, so a
            // blog publish saves once at the end instead of after every article.
            InnerBusyPublishingArticle--;
            if (PublishArticleStopped != null)
                PublishArticleStopped(this, new PublishResultsEventArgs(this, m, art, false, result));
            // Auto save
            if(m != PublishMode.ArticleOnly)
                OwnerBlog.ExecAutoSave();
        }

        /// <summary>
        /// Raises the <see cref="RemovePostStarted"/> event.
        /// </summary>
        protected void RaiseRemovePostStarted() {
            // Counts the removal as a busy operation. It must be paired with
            // RaiseRemovePostStopped, which lowers the counter and auto-saves.
            InnerBusyRemovingPost++;
            if (RemovePostStarted != null)
                RemovePostStarted(this, new EventArgs());
        }
        /// <summary>
        /// Raises the <see cref="RemovePostProgress"/> event.
        /// </summary>
        protected void RaiseRemovePostProgress(short percComplete) {
            RaiseRemovePostProgress("Importing", percComplete, new object[] { });
        }
        protected void RaiseRemovePostProgress(string progressText, short percComplete, params object[] context) {
            if (RemovePostProgress != null)
                RemovePostProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }

        /// <summary>
        /// Raises the <see cref="RemovePostStopped"/> event.
        /// </summary>
        protected void RaiseRemovePostStopped() {
            InnerBusyRemovingPost--;
            if (PublishBlogStopped != null)
                RemovePostStopped(this, new EventArgs());
            // Auto save
            OwnerBlog.ExecAutoSave();
        }

        /// <summary>
        /// Raises the <see cref="ModifyAssetStarted"/> event.
        /// </summary>
        protected void RaiseModifyAssetStarted() {
            // Counts the asset change as busy. The matching Stopped call lowers the counter and
            // auto-saves.
            InnerBusyModifyAsset++;
            if (ModifyAssetStarted != null)
                ModifyAssetStarted(this, new EventArgs());
        }
        /// <summary>
        /// Raises the <see cref="ModifyAssetProgress"/> event.
        /// </summary>
        protected void RaiseModifyAssetProgress(short percComplete) {
            RaiseModifyAssetProgress("Importing", percComplete, new object[] { });
        }
        protected void RaiseModifyAssetProgress(string progressText, short percComplete, params object[] context) {
            if (ModifyAssetProgress != null)
                ModifyAssetProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }

        /// <summary>
        /// Raises the <see cref="ModifyAssetStopped"/> event.
        /// </summary>
        protected void RaiseModifyAssetStopped() {
            InnerBusyModifyAsset--;
            if (ModifyAssetStopped != null)
                ModifyAssetStopped(this, new EventArgs());
            // Auto save
            OwnerBlog.ExecAutoSave();
        }
        /// <summary>
        /// Raises the <see cref="ImportStarted"/> event.
        /// </summary>
        protected void RaiseImportStarted() {
            // Both ImportStarted overloads raise the import counter. The subject string, for
            // example "Scripts" from ImportRemoteScripts, becomes the event's description.
            InnerBusyImporting++;
            if (ImportStarted != null)
                ImportStarted(this, new DescribedEventArgs("")); 
        }
        /// <summary>
        /// Raises the <see cref="ImportStarted"/> event.
        /// </summary>
        protected void RaiseImportStarted(string importSubject) {
            InnerBusyImporting++;
            if (ImportStarted != null)
                ImportStarted(this, new DescribedEventArgs(importSubject));
        }
        /// <summary>
        /// Raises the <see cref="ImportProgress"/> event.
        /// </summary>
        protected void RaiseImportProgress(short percComplete) {
            RaiseImportProgress("Importing", percComplete, new object[] { });
        }
        protected void RaiseImportProgress(string progressText, short percComplete, params object[] context) {
            if (ImportProgress != null)
                ImportProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }

        /// <summary>
        /// Raises the <see cref="ImportStopped"/> event.
        /// </summary>
        protected void RaiseImportStopped() {
            InnerBusyImporting--;
            if (ImportStopped != null)
                ImportStopped(this, new DescribedEventArgs(""));
            // Auto save
            OwnerBlog.ExecAutoSave();
        }
        /// <summary>
        /// Raises the <see cref="ImportStopped"/> event.
        /// </summary>
        protected void RaiseImportStopped(string importSubject) {
            InnerBusyImporting--;
            if (ImportStopped != null)
                ImportStopped(this, new DescribedEventArgs(importSubject));
            // Auto save
            OwnerBlog.ExecAutoSave();
        }

        /// <summary>
        /// Raises the <see cref="ExportStarted"/> event.
        /// </summary>
        protected void RaiseExportStarted() {
            // Counts the export as busy until RaiseExportStopped lowers the counter and
            // auto-saves.
            InnerBusyExporting++;
            if (ExportStarted != null)
                ExportStarted(this, new EventArgs());
        }
        /// <summary>
        /// Raises the <see cref="ExportProgress"/> event.
        /// </summary>
        protected void RaiseExportProgress(short percComplete) {
            RaiseExportProgress("Exporting", percComplete, new object[] { });
        }
        protected void RaiseExportProgress(string progressText, short percComplete, params object[] context) {
            if (ExportProgress != null)
                ExportProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }

        /// <summary>
        /// Raises the <see cref="ExportStopped"/> event.
        /// </summary>
        protected void RaiseExportStopped() {
            InnerBusyExporting--;
            if (ExportStopped != null)
                ExportStopped(this, new EventArgs());
            // Auto save
            OwnerBlog.ExecAutoSave();
        }

        /// <summary>
        /// Raises the <see cref="SynchronizeStarted"/> event.
        /// </summary>
        protected void RaiseSynchronizeStarted() {
            // Synchronize start and stop only raise events and, on stop, auto-save. No busy
            // counter changes here.
            if (SynchronizeStarted != null)
                SynchronizeStarted(this, new DropEventArgs(this, "SynchronizeStarted", new object[] { }));
        }
        /// <summary>
        /// Raises the <see cref="SynchronizeProgress"/> event.
        /// </summary>
        protected void RaiseSynchronizeProgress(short percComplete) {
            RaiseSynchronizeProgress("Synchronizing", percComplete, new object[] { });
        }
        protected void RaiseSynchronizeProgress(string progressText, short percComplete, params object[] context) {
            if (SynchronizeProgress != null)
                SynchronizeProgress(this, new StatusUpdateEventArgs(progressText, percComplete, context));
        }

        /// <summary>
        /// Raises the <see cref="SynchronizeStopped"/> event.
        /// </summary>
        protected void RaiseSynchronizeStopped() {
            if (SynchronizeStopped != null)
                SynchronizeStopped(this, new DropEventArgs(this, "SynchronizeStopped", new object[] { }));
            // Auto save
            OwnerBlog.ExecAutoSave();
        }
        #endregion

        #region UI

        #region Config Form
        /// <summary>
        /// Gets or sets the current active configuration form.
        /// </summary>
        public Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm OpenConfigForm {
            // Holds the form being shown by ShowConfigUI. Every finished path of ShowConfigUI sets
            // it back to null.
            get { return openConfigForm; }
            set { openConfigForm = value; }
        }
        public Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm ConfigForm {
            // Returns an open form when there is one. Otherwise, when no form was assigned and
            // ConfigFormClass is set, it creates a new instance, binds it to this drop and records
            // it as OpenConfigForm. A form assigned through the setter is returned as it is,
            // without becoming OpenConfigForm.
            get {
                if (OpenConfigForm != null) {
                    return this.OpenConfigForm;
                } else if (oConfigForm == null && ConfigFormClass != null) {
                    Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm f = (Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm)Activator.CreateInstance(this.ConfigFormClass);
                    f.Drop = this;
                    OpenConfigForm = f;
                    return f;
                } else {
                    return oConfigForm;
                }
            }
            set { oConfigForm = value; }
        }
        /// <summary>
        /// Must name a type with a public parameterless constructor that implements
        /// IDropConfigForm, because ConfigForm creates it with Activator.CreateInstance and casts
        /// the result.
        /// </summary>
        protected Type ConfigFormClass {
            get { return oConfigFormClass; }
            set { oConfigFormClass = value; }
        }
        public bool UsesConfigUI {
            get { return bUsesConfigUI; }
        }

        /// <summary>
        /// Shows the form from ConfigForm modally or modelessly and saves the blog afterwards when
        /// AutoSave is on and the blog has a source file. A Form is shown directly; a UserControl
        /// is hosted in a DropConfigFormContainer. Any other case, including a drop that does not
        /// use the config UI, ends in NotSupportedException.
        /// </summary>
        public virtual DialogResult ShowConfigUI(bool showAsDialog, IWin32Window ownerWindow) {
            if (bUsesConfigUI) {
                #region Uses config UI
                IDropConfigForm c = this.ConfigForm;
                // The handlers are attached to the form on every call, and the drop is rebound,
                // before any branch shows it.
                if (OpenConfigForm != null) {		//This is to prevent reentrance of form
                    c.ShowScriptEditor += new DescribedEventHandler(DropConfig_ShowScriptEditor);
                    c.ShowTemplateEditor += new DescribedEventHandler(DropConfig_ShowTemplateEditor);
                    c.ConfigSaved += new EventHandler(ConfigForm_ConfigSaved);
                    c.Drop = this;
                    // When the drop has a non-empty ShowConfigUI script, the settings browser gets
                    // the blog, this drop and that script, plus the SaveConfigUI script when that
                    // one is non-empty too. Errors while wiring these are ignored and the form is
                    // shown anyway.
                    Script s = this.Scripts["ShowConfigUI"];
                    Script s2 = this.Scripts["SaveConfigUI"];
                    if (s != null && s.Language.Trim() != "" && s.Value.Trim() != "") {
                        try {
                            c.SettingsBrowser.Blog = this.OwnerBlog;
                            c.SettingsBrowser.Drop = this;
                            c.SettingsBrowser.ShowScript = s;
                            if (s2 != null && s2.Language.Trim() != "" && s2.Value.Trim() != "") {
                                c.SettingsBrowser.SaveScript = s2;
                            }
                        } catch { }
                    }

                    // Only forms deriving from Form or UserControl can be shown. Anything else
                    // leaves the UI branch and reaches the NotSupportedException.
                    if (c.GetType().IsSubclassOf(typeof(Form))) {

                        if (showAsDialog && ownerWindow != null) {
                            #region Show as dialog with owner
                            Form f = (Form)c;
                            // OpenConfigForm is cleared before ShowDialog, so during the modal
                            // call a new ConfigForm read no longer returns this form.
                            this.OpenConfigForm = null;
                            DialogResult d = f.ShowDialog(ownerWindow);
                            // A modal result other than Cancel counts as accepted: with auto save
                            // on and a source file set, the blog is saved and the dialog's result
                            // is returned.
                            if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "" && d != DialogResult.Cancel)
                                this.OwnerBlog.Save();
                            return d;
                            #endregion
                        } else if (showAsDialog) {
                            #region Show as dialog
                            Form f = (Form)c;
                            this.OpenConfigForm = null;
                            DialogResult d = f.ShowDialog();
                            if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "" && d != DialogResult.Cancel)
                                this.OwnerBlog.Save();
                            return d;
                            #endregion
                        } else {
                            #region Show non-dialog

                            // With CloseOnSave set, the call blocks until the form reports either
                            // saved or cancelled. Without it, the form is not shown and the method
                            // returns OK at once.
                            if (c.CloseOnSave) {
                                #region CloseOnSave=true

                                c.ConfigCancelled += new EventHandler(ConfigForm_ConfigCancelled);

                                bConfigSaved = false;
                                bConfigCancelled = false;
                                ((Form)c).Show();

                                // Busy-wait that keeps the UI responsive: DoEvents pumps messages
                                // so the form can raise ConfigSaved or ConfigCancelled, and
                                // Sleep(0) yields the thread. Without UI the loop only ends if
                                // another thread sets the flags.
                                while (!ConfigSaved && !ConfigCancelled) {
                                    if (Globals.WindowsUI) {
                                        Application.DoEvents();
                                    }
                                    System.Threading.Thread.Sleep(0);
                                }
                                if (ConfigSaved) {
                                    this.OpenConfigForm = null;
                                    if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "")
                                        this.OwnerBlog.Save();
                                    return DialogResult.OK;
                                } else if (ConfigCancelled) {
                                    this.OpenConfigForm = null;
                                    return DialogResult.Cancel;
                                }

                                #endregion
                            } else {
                                #region CloseOnSave=false
                                // No window is shown in this branch. It saves under the same auto
                                // save rule and reports OK.
                                this.OpenConfigForm = null;
                                if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "")
                                    this.OwnerBlog.Save();
                                return DialogResult.OK;

                                #endregion
                            }

                            #endregion
                        }

                    } else if (c.GetType().IsSubclassOf(typeof(UserControl))) {
                        // Wraps the control in a container window so the dialog and non-dialog
                        // paths below can treat it like a form.
                        DropConfigFormContainer cont = new DropConfigFormContainer();
                        cont.AddConfigFormControl(this, (UserControl)c);

                        if (showAsDialog && ownerWindow != null) {
                            #region Show as dialog with owner
                            this.OpenConfigForm = null;
                            DialogResult d = cont.ShowDialog(ownerWindow);
                            if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "" && d != DialogResult.Cancel)
                                this.OwnerBlog.Save();
                            return d;
                            #endregion
                        } else if (showAsDialog) {
                            #region Show as dialog
                            this.OpenConfigForm = null;
                            DialogResult d = cont.ShowDialog();
                            if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "" && d != DialogResult.Cancel)
                                this.OwnerBlog.Save();
                            return d;
                            #endregion
                        } else {
                            #region Show non-dialog
                            if (c.CloseOnSave) {
                                #region CloseOnSave=True
                                c.ConfigCancelled += new EventHandler(ConfigForm_ConfigCancelled);

                                bConfigSaved = false;
                                bConfigCancelled = false;
                                cont.Show();

                                while (!ConfigSaved && !ConfigCancelled) {
                                    if (Globals.WindowsUI) { Application.DoEvents(); }
                                    System.Threading.Thread.Sleep(0);
                                }
                                if (ConfigSaved) {
                                    this.OpenConfigForm = null;
                                    if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "")
                                        this.OwnerBlog.Save();
                                    return DialogResult.OK;
                                } else if (ConfigCancelled) {
                                    this.OpenConfigForm = null;
                                    return DialogResult.Cancel;
                                }
                                #endregion
                            } else {
                                #region CloseOnSave=False
                                this.OpenConfigForm = null;
                                if (this.OwnerBlog.AutoSave && this.OwnerBlog.SourceFile != "")
                                    this.OwnerBlog.Save();
                                return DialogResult.OK;
                                #endregion
                            }
                            #endregion
                        }
                    }

                }
                #endregion
            }
            // Reached when the UI is disabled, when there is no open form, or when the form is
            // neither a Form nor a UserControl.
            this.OpenConfigForm = null;
            throw (new NotSupportedException());
        }
        public bool ConfigSaved {
            get { return bConfigSaved; }
        }
        public bool ConfigCancelled {
            get { return bConfigCancelled; }
        }

        /// <summary>
        /// Marks the blog dirty, runs the settings browser's save script on the sending form and
        /// sets SettingsInit, so later loads of this drop keep its name instead of resetting it to
        /// DefaultName.
        /// </summary>
        private void ConfigForm_ConfigSaved(object sender, EventArgs e) {
            bConfigSaved = true;
            this.OwnerBlog.Dirty = true;
            ((IDropConfigForm)sender).SettingsBrowser.ExecScript(((IDropConfigForm)sender).SettingsBrowser.SaveScript);
            this.SettingsInit = true;
        }
        private void ConfigForm_ConfigCancelled(object sender, EventArgs e) {
            bConfigCancelled = true;
        }

        private void DropConfig_ShowScriptEditor(object sender, DescribedEventArgs e) {
            if (ShowScriptEditor != null)
                ShowScriptEditor(this, e);
        }
        private void DropConfig_ShowTemplateEditor(object sender, DescribedEventArgs e) {
            if (ShowTemplateEditor != null)
                ShowTemplateEditor(this, e);
        }

        #endregion

        /// <summary>
        /// Ensures that each name listed in SupportedTemplates exists and is locked. Existing
        /// templates keep their content and only get locked. SupportedScripts gets the same
        /// treatment in AddSupportedScripts.
        /// </summary>
        protected virtual void AddSupportedTemplates() {
            for (int i = 0; i < this.SupportedTemplates.Length; i++) {
                if (this.Templates[(string)this.SupportedTemplates.GetValue(i)] == null) {
                    this.Templates.Create((string)this.SupportedTemplates.GetValue(i));
                }
                this.Templates[(string)this.SupportedTemplates.GetValue(i)].Locked = true;
            }
        }
        protected virtual void AddSupportedScripts() {
            for (int i = 0; i < this.SupportedScripts.Length; i++) {
                if (this.Scripts[(string)this.SupportedScripts.GetValue(i)] == null) {
                    this.Scripts.Create((string)this.SupportedScripts.GetValue(i));
                }
                this.Scripts[(string)this.SupportedScripts.GetValue(i)].Locked = true;
            }
        }
        /// <summary>
        /// Reflects over this drop's public properties, including inherited ones, and adds one
        /// entry for each UIProperty attribute, passing the description, the setting name and the
        /// type in that order. For example, the base Name property adds "Drop name", "dropName",
        /// "string".
        /// </summary>
        protected virtual void AddUIExposedSettingsList() {
            Type t = this.GetType();
            System.Reflection.PropertyInfo[] pi = t.GetProperties();
            for (int i = 0; i < pi.Length; i++) {
                System.Reflection.PropertyInfo i2 = (System.Reflection.PropertyInfo)pi.GetValue(i);
                object[] c = i2.GetCustomAttributes(true);
                for (int j = 0; j < c.Length; j++) {
                    object o = c.GetValue(j);
                    if (o.GetType() == typeof(Drop.UIProperty)) {
                        Drop.UIProperty p = (Drop.UIProperty)o;
                        UIExposedSettings.Add(p.Description, p.Name, p.PropertyType);
                    }
                }
            }
        }

        /// <summary>
        /// Each key is first matched, by exact spelling, against a public property of this drop.
        /// Keys with no such property go into Settings, except "password" and "Password" when no
        /// property is found, which are stored through a new DropPassword.
        /// </summary>
        public virtual void SaveConfig(System.Collections.Specialized.NameValueCollection values) {
            for (int i = 0; i < values.Count; i++) {
                string k = values.GetKey(i);
                string v = values[i];
                System.Reflection.PropertyInfo pi = this.GetType().GetProperty(k);
                if (pi == null) {
                    switch (k) {
                        case "password":
                        case "Password":
                            this.Password = new DropPassword(this, v, false);
                            break;
                        default:
                            this.Settings[k] = v;
                            break;
                    }
                } else {
                    // A matched property is set only when its type is string. Keys that match
                    // properties of other types, such as a bool, are left unchanged.
                    if (pi.PropertyType == typeof(string)) {
                        pi.SetValue(this, v, new object[] { });
                    }
                }
            }
        }

        #endregion

        #region Dynamic Articles Objects
        /// <summary>
        /// The drop has authenticated. Time to post an article,
        /// or update and optionally publish.
        /// </summary>
        public virtual PostResult PostArticle(Article article, bool publish) {
            // Refuses when publishing is disabled. Otherwise an article that already has a
            // reference to this drop is routed to UpdatePost, and a new one goes to PublishArticle
            // with ArticleBlog when publish is true or ArticleOnly when false.
            this.Cancelled = false;
            if (this.PublishEnabled == false) {
                return new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "PublishEnabled is false.");
            }
            // PostArticle and UpdatePost each call the other only in the opposite case of this
            // reference test, so they do not loop while the article's references stay unchanged.
            if (article.DropReferences[this] != null) {
                return this.UpdatePost(article, publish);
            }
            if (publish)
                return this.PublishArticle(article, PublishMode.ArticleBlog);
            else
                return this.PublishArticle(article, PublishMode.ArticleOnly);
        }

        public virtual string GetArticleUrl(Article art) {
            return this.Url;
        }

        /// <summary>
        /// The counterpart of PostArticle: a missing reference sends the article back there,
        /// otherwise it is republished with the same mode rule. This path does not check
        /// PublishEnabled itself.
        /// </summary>
        public virtual PostResult UpdatePost(Article article, bool publish) {
            if (article.DropReferences[this] == null) {
                return this.PostArticle(article, publish);
            }
            if (publish)
                return this.PublishArticle(article, PublishMode.ArticleBlog);
            else
                return this.PublishArticle(article, PublishMode.ArticleOnly);
        }

        /// <summary>
        /// Templates are keyed by Id. A new id is added; an existing one is replaced in place when
        /// the template is exactly a DropTemplate, or removed and re-added for any other Template
        /// type.
        /// </summary>
        public virtual void SaveTemplate(Template template) {
            // if the template doesn't already exist, add it
            if (this.Templates[template.Id] == null) {
                this.Templates.Add(template);
            }
            // if it already exists, update the existing template object with the new info
            else {
                if (template.GetType() == typeof(DropTemplate)) {
                    this.Templates[template.Id] = (DropTemplate)template;
                } else {
                    this.Templates.Remove(template.Id);
                    this.Templates.Add(template);
                }
            }
        }

        public virtual DropTemplate LoadTemplate(string templateName) {
            return this.Templates[templateName];
        }

        /// <summary>
        /// Adding and replacing by script id is left to DropScriptList.AddOrUpdate.
        /// </summary>
        public virtual void SaveScript(Script script) {
            this.Scripts.AddOrUpdate(script);
        }

        public virtual DropScript LoadScript(string scriptName) {
            return this.Scripts[scriptName];
        }

        /// <summary>
        /// Names of the templates this drop needs. The base needs none; subclass overrides are
        /// created and locked by AddSupportedTemplates during construction.
        /// </summary>
        public virtual string[] SupportedTemplates {
            get { return new string[] { }; }
        }

        DropFunctionSupportList supportList = null;
        /// <summary>
        /// An array of functions supported by the drop or plop
        /// </summary>
        public Galvirel.Applications.BlogObjects.Collections.DropFunctionSupportList SupportList {
            // Built once over the drop node under a lock on this drop, so concurrent first reads
            // share a single list.
            get {
                lock (this) {
                    if (supportList == null) {
                        supportList = new DropFunctionSupportList(this.DropNode);
                    }
                }
                return supportList;
            }
        }

        /// <summary>
        /// Additional scripts for use in drop processing.
        /// </summary>
        public virtual string[] SupportedScripts {
            // The base requires only an "OnLoad" script, which AddSupportedScripts creates and
            // locks.
            get { return new string[] { "OnLoad" }; }
        }
        /// <summary>
        /// Gets an array of supported template languages.
        /// </summary>
        public virtual string[] SupportedTemplateLanguages {
            get { return new string[] { "BloggerCompatible", "PowerBlogTemplate", "XSLT" }; }
        }

        /// <summary>
        /// Default count of recent posts, 20, for drops that import recent posts. The base import
        /// methods throw and do not read it.
        /// </summary>
        int maxRecentPosts = 20;
        public virtual int MaxRecentPosts {
            get { return maxRecentPosts; }
            set { maxRecentPosts = value; }
        }

        /// <summary>
        /// The import, remove and remote template and script operations below throw
        /// NotSupportedException unless a subclass overrides them. Callers should check SupportList
        /// or catch the exception.
        /// </summary>
        public virtual void ImportRecentPosts(int numPosts) {
            throw (new NotSupportedException());
        }
        public virtual void ImportRecentPosts(DateTime afterDate) {
            throw (new NotSupportedException());
        }
        public virtual void ImportAllPosts() {
            throw (new NotSupportedException());
        }

        public virtual bool RemoveRemotePost(Article Article, bool Republish) {
            throw (new NotSupportedException());
        }
        /// <summary>
        /// Expects at least one article. Every article but the last is removed without
        /// republishing, stopping at the first failure; only the last removal gets the caller's
        /// Republish flag. For example, with three articles and Republish true, two quiet removals
        /// run and the third republishes.
        /// </summary>
        public virtual bool RemovePosts(Article[] Articles, bool Republish) {
            bool fail = false;
            for (int i = 0; i < (Articles.Length - 1); i++) {
                if (!this.RemoveRemotePost(Articles[i], false)) {
                    fail = true;
                    break;
                }
            }
            if (fail) {
                return false;
            } else {
                return this.RemoveRemotePost(Articles[Articles.Length - 1], Republish);
            }
        }

        public virtual bool RemoveRemoteTemplate(string templateName) {
            throw (new NotSupportedException());
        }

        public virtual Template GetRemoteTemplate(string templateName) {
            throw (new NotSupportedException());
        }

        public virtual Template[] GetRemoteTemplates() {
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Copies each remote template's language, lock, remote flag, source file and value into a
        /// local template with the same id, creating it when missing. Local templates absent
        /// remotely are kept.
        /// </summary>
        public virtual void ImportRemoteTemplates() {
            Template[] remoteTemps = this.GetRemoteTemplates();
            foreach (Template rt in remoteTemps) {
                if (this.Templates[rt.Id] == null) {
                    this.Templates.Create(rt.Id);
                }
                DropTemplate t = this.Templates[rt.Id];
                t.Language = rt.Language;
                t.Locked = rt.Locked;
                t.Remote = rt.Remote;
                t.SourceFile = rt.SourceFile;
                t.Value = rt.Value;
            }
        }

        public virtual void SetRemoteTemplate(Template template) {
            throw (new NotSupportedException());
        }

        public virtual bool RemoveRemoteScript(string scriptName) {
            throw (new NotSupportedException());
        }

        public virtual Script GetRemoteScript(string scriptName) {
            throw (new NotSupportedException());
        }

        public virtual Script[] GetRemoteScripts() {
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Wraps the copy in import start and stop events with the subject "Scripts", so
        /// BusyImporting is true meanwhile. If GetRemoteScripts throws, the stop event is not
        /// raised and the counter stays raised.
        /// </summary>
        public virtual void ImportRemoteScripts() {
            RaiseImportStarted("Scripts");
            Script[] remoteScripts = this.GetRemoteScripts();
            foreach (Script rt in remoteScripts) {
                if (this.Scripts[rt.Id] == null) {
                    this.Scripts.Create(rt.Id);
                }
                DropScript s = this.Scripts[rt.Id];
                s.Language = rt.Language;
                s.Locked = rt.Locked;
                s.ResetScriptControl = rt.ResetScriptControl;
                s.Remote = rt.Remote;
                s.SourceFile = rt.SourceFile;
                s.Value = rt.Value;
            }
            RaiseImportStopped("Scripts");
        }

        public virtual void SetRemoteScript(Script script) {
            throw (new NotSupportedException());
        }
        #endregion

        #region Public Asynchronous Calls

        /// <summary>
        /// Finds the public method named "Synchronize" on the runtime type and starts it on a new
        /// thread at once. Events it raises arrive on that thread.
        /// </summary>
        public AsyncCaller Async_Synchronize() {
            AsyncCaller c = AsyncCaller.ExecAsyncMethod(this.GetType().GetMethod("Synchronize"), this, true);
            return c;
        }

        /// <summary>
        /// Starts PublishBlog on a new thread, then spins until the thread ends or
        /// BusyPublishingBlog turns true. When it returns, the publish has therefore either begun
        /// or already finished, such as an early return when publishing is disabled.
        /// </summary>
        public AsyncCaller Async_PublishBlog(Drop.PublishMode publishMode) {
            AsyncCaller c = new AsyncCaller(this.GetType().GetMethod("PublishBlog", new Type[] { typeof(Drop.PublishMode) }, new System.Reflection.ParameterModifier[] { }), this, new object[] { publishMode });
            c.Thread.Start();
            while (c.Thread.IsAlive && !this.BusyPublishingBlog) {
                System.Threading.Thread.Sleep(0);
            }
            return c;
        }

        /// <summary>
        /// Same start-and-wait pattern for PublishArticle, waiting on the article counter. The
        /// caller gets no handle, so the outcome can only be observed through the drop's events.
        /// </summary>
        public void Async_PublishArticle(Article article, Drop.PublishMode publishMode) {
            AsyncCaller c = new AsyncCaller(this.GetType().GetMethod("PublishArticle", new Type[] { typeof(Article), typeof(PublishMode) }, new System.Reflection.ParameterModifier[] { }), this, new object[] { article, publishMode });
            c.Thread.Start();
            while (c.Thread.IsAlive && !this.BusyPublishingArticle) {
                System.Threading.Thread.Sleep(0);
            }
        }

        public void Async_PostArticle(Article article, bool publish) {
            AsyncCaller c = new AsyncCaller(this.GetType().GetMethod("PostArticle", new Type[] { typeof(Article), typeof(bool) }, new System.Reflection.ParameterModifier[] { }), this, new object[] { article, publish });
            c.Thread.Start();
            while (c.Thread.IsAlive && !this.BusyPublishingArticle) {
                System.Threading.Thread.Sleep(0);
            }
        }
        #endregion

        #region Under Blog

        #region Publish Modes

        #region Types

        /// <summary>
        /// Selects which articles a publish includes. Default stands for the drop's own
        /// DefaultPublishMode and is replaced by that value at the start of PublishBlog.
        /// </summary>
        public enum PublishMode {
            /// <summary>
            /// Use this drop's default PublishMode.
            /// </summary>
            Default,
            // Having Default in the enum is needed so PublishMode.Default is
            // a PublishMode that will not be sent from BlogXP.

            /// <summary>
            /// Publishes the drop's index but does not upload any new or
            /// modified articles.
            /// </summary>
            Blog,
            /// <summary>
            /// Publishes articles that are new or have been modified and
            /// and the drop's index.
            /// </summary>
            NewModified,
            /// <summary>
            /// Publishes articles that have not been uploaded and
            /// the drop's index.
            /// </summary>
            New,
            /// <summary>
            /// Forces all articles to republish, and publishes the
            /// drop's index.
            /// </summary>
            All,
            /// <summary>
            /// Publishes articles that are new or have been modified and
            /// publishes the article and the article's archive navigation.
            /// </summary>
            ArticleBlog,
            /// <summary>
            /// Publishes articles that are new or have been modified.
            /// </summary>
            ArticleOnly
        }
        #endregion

        /// <summary>
        /// Gets the recommended <see cref="PublishMode"/> for this drop.
        /// </summary>
        public virtual PublishMode DefaultPublishMode {
            // NewModified unless a subclass overrides this. It is used both when PublishBlog
            // receives Default and for DefaultSelectionStyle.
            get { return defaultPublishMode; }
        }
        PublishMode defaultPublishMode = PublishMode.NewModified;

        #endregion

        /// <summary>
        /// Publishes the selected articles of the owner blog and then the blog itself.
        /// </summary>
        public virtual PostResult PublishBlog(PublishMode publishMode) {
            // Runs the whole blog publish on the calling thread and returns a BlogDrop result that
            // contains each article's result.
            this.Cancelled = false;
            if (this.PublishEnabled == false) {
                return new PostResult(PostResultType.BlogDrop, this, null, false, false, "", "PublishEnabled is false.");
            }
            Blog blog = this.OwnerBlog;
            // Both early returns happen before RaisePublishBlogStarted, so they raise no events
            // and leave the busy state unchanged.
            if (blog == null) {
                return new PostResult(PostResultType.BlogDrop, this, null, false, false, "", "", new PostResult[] { });
            }
            // The Started event carries the mode exactly as passed, so Default shows up there,
            // while the Stopped event carries the resolved mode.
            RaisePublishBlogStarted(publishMode);
            if (publishMode == PublishMode.Default)
                publishMode = this.DefaultPublishMode;

            // A fresh selection over all of the blog's articles, shaped by DefaultSelectionStyle
            // but using this call's mode, then selected and sorted, by default newest first.
            ArticleSelection selection = new ArticleSelection(this.OwnerBlog.Articles);
            selection.CopySelectionStyle(this.DefaultSelectionStyle);
            selection.SelPublishMode = publishMode;
            selection.Select();
            selection.Sort();
            Article[] articles = selection.ToArray();

            // A generated key of length 50 under which the selected articles are kept in
            // SessionVariables for ProcessBlog and any scripts to find.
            object sessionKey = Util.CreateId("PublishBlog_SelectedArticles", 50);
            SessionVariables.Add(sessionKey, articles);

            ArrayList articleResults = new ArrayList();
            int count = 0;
            foreach (Article art in articles) {
                // A cancel on this drop or on the blog stops before the next article and ends the
                // publish with a cancelled result. Articles already published stay published, and
                // ProcessBlog is not run.
                if (Cancelled || blog.CancelPublish) {
                    PostResult cancelResult = new PostResult(PostResultType.BlogDrop, this, null, false, false, "", "Publish was cancelled by user.", new PostResult[] { });
                    RaisePublishBlogStopped(cancelResult, publishMode);
                    return cancelResult;
                }
                count++;
                // Progress is the article's position over the total, in whole percent: the third
                // of eight articles gives 3 * 100 / 8 = 37. With no articles the loop does not
                // run, so there is no division by zero.
                RaisePublishArticleProgress("Publishing article \"" + art.Title + "\" (" + art.Id + ").", (short)(count * 100 / articles.Length), this, art);
                // The state handler is attached only around the single PublishArticle call, so
                // ArticlePublishedStateChanged reports changes for the article being published. If
                // PublishArticle throws, the handler is not detached and the exception leaves
                // PublishBlog.
                EventHandler stateHandler = new EventHandler(Article_PublishedStateChanged);
                art.PublishedStateChanged += stateHandler;
                PostResult articleResult = this.PublishArticle(art, PublishMode.ArticleOnly);
                art.PublishedStateChanged -= stateHandler;
                articleResults.Add(articleResult);
            }

            RaisePublishBlogProgress(articles.Length + " article(s) published. Now publishing index, if implemented, for blog \""
                + blog.Name + "\" (" + blog.Id + ") to drop \"" + this.Name + "\" (" + this.Id + ").", 100, this);
            // The drop's index step receives the mode, the selected articles and their results.
            // The session key is passed by reference so the override can replace it.
            PostResult result = ProcessBlog(publishMode, articles, (PostResult[])articleResults.ToArray(typeof(PostResult)), ref sessionKey);
            // Wraps ProcessBlog's result together with all the article results into the BlogDrop
            // result that is returned.
            result = new PostResult(PostResultType.BlogDrop, result, (PostResult[])articleResults.ToArray(typeof(PostResult)));

            // The update ping is sent only after a successful publish and when the notify setting
            // is on, which it is by default. A failing ping is logged at Basic level with Major
            // severity and does not change the result.
            if (result.PublishSuccess && this.NotifyPowerBlogDotNet) {
                RaisePublishBlogProgress("Notifying PowerBlog.net about the update.", 100, this);
                try {
                    Galvirel.Applications.BlogObjects.BlogNotify.BlogNotify notify = new Galvirel.Applications.BlogObjects.BlogNotify.BlogNotify();
                    string pingResult = notify.Ping("YOUR_BLOGNOTIFY_KEY", this.Url, this.OwnerBlog.Name, false);
                    Log("PowerBlog.net: " + pingResult, "BlogNotify.Ping");
                } catch (Exception ex) {
                    Log("PowerBlog.net: " + ex.Message, "PublishBlog", Util.LogLevel.Basic, Util.LogEventSeverity.Major);
                }
            }
            // Always paired with the Started call above on this path, which lowers the counter and
            // triggers the blog's auto save.
            RaisePublishBlogStopped(result, publishMode);
            return result;
        }

        public virtual PostResult PublishBlog() {
            return PublishBlog(PublishMode.Default);
        }

        /// <summary>
        /// Base index step: reports that it is not implemented and not successful. Drops that
        /// publish an index override it.
        /// </summary>
        protected virtual PostResult ProcessBlog(PublishMode publishMode, Article[] publishedArticles, PostResult[] articlePostResults, ref object sessionKey) {
            return new PostResult(PostResultType.BlogDrop, this, null, false, false, "", "ProcessBlog() not implemented.", new PostResult[] { });
        }

        /// <summary>
        /// Must be overridden by any drop that publishes. PostArticle, UpdatePost and PublishBlog
        /// all end up here.
        /// </summary>
        public virtual PostResult PublishArticle(Article article, PublishMode publishMode) {
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Converts the article's plain state-change event into ArticlePublishedStateChanged with
        /// this drop as the sender.
        /// </summary>
        protected void Article_PublishedStateChanged(object sender, EventArgs e) {
            if (ArticlePublishedStateChanged != null)
                ArticlePublishedStateChanged(this, new Article.ArticleEventArgs((Article)sender));
        }

        public virtual int GetRemotePostCount() {
            throw (new NotSupportedException());
        }

        public virtual Category[] GetRemoteBlogCategories() {
            throw (new NotSupportedException());
        }

        public virtual Category[] GetRemoteArticleCategories(Article postedArticle) {
            throw (new NotSupportedException());
        }

        public virtual string SetRemoteObject(UploadObject obj) {
            throw (new NotSupportedException());
        }

        #endregion

        #region FTP specific

        /// <summary>
        /// The author fields fall back to the blog's setting of the same name when the drop node
        /// has no such attribute. An empty attribute still overrides the blog's value.
        /// </summary>
        public virtual string Author {
            get {
                if (DropNode.Attributes["author"] == null) {
                    return OwnerBlog.Settings["author"];
                }
                return Settings["author"];
            }
            set {
                Settings["author"] = value;
            }
        }
        public virtual string AuthorNickname {
            get {
                if (DropNode.Attributes["authorNickname"] == null) {
                    return OwnerBlog.Settings["authorNickname"];
                }
                return Settings["authorNickname"];
            }
            set {
                Settings["authorNickname"] = value;
            }
        }
        public virtual string AuthorEmail {
            get {
                if (DropNode.Attributes["authorEmail"] == null) {
                    return OwnerBlog.Settings["authorEmail"];
                }
                return Settings["authorEmail"];
            }
            set {
                Settings["authorEmail"] = value;
            }
        }
        public virtual string AuthorUrl {
            get {
                if (DropNode.Attributes["authorUrl"] == null) {
                    return OwnerBlog.Settings["authorUrl"];
                }
                return Settings["authorUrl"];
            }
            set {
                Settings["authorUrl"] = value;
            }
        }

        #endregion

        #region Authentication

        /// <summary>
        /// Checks the authentication credentials of the drop.
        /// </summary>
        public virtual bool CheckCredentials() {
            // Prompts only when both the login id and the password are blank and a Windows UI is
            // available. In every other case it returns true without contacting the drop.
            // Cancelling the dialog returns false; otherwise the entered values are stored on the
            // drop.
            string loginId = this.LoginId;
            string password = this.Password.DecodedValue;
            if (loginId.Trim() == "" && password.Trim() == "" && Globals.WindowsUI) {
                Galvirel.Applications.BlogObjects.Publishing.WinForms.Login l = new Galvirel.Applications.BlogObjects.Publishing.WinForms.Login();
                l.Text = this.Name;
                l.Username = loginId;
                l.Password = password;
                l.ForceSaved(true);
                if (l.ShowDialog() == DialogResult.Cancel)
                    return false;
                this.LoginId = l.Username;
                this.Password.DecodedValue = l.Password;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Builds the request and lets a CredentialsRequested handler fill in or cancel it. With no
        /// handler the request is cancelled, so callers must check Cancel before using the returned
        /// credentials.
        /// </summary>
        protected CredentialsRequestedEventArgs RequestCredentials(string loginId, string password, string message) {
            CredentialsRequestedEventArgs e = new CredentialsRequestedEventArgs(this, loginId, password, message);
            if (CredentialsRequested != null)
                CredentialsRequested(this, e);
            else
                e.Cancel = true;
            return e;
        }
        protected CredentialsRequestedEventArgs RequestCredentials(CredentialsRequestedEventArgs e) {
            if (CredentialsRequested != null)
                CredentialsRequested(this, e);
            else
                e.Cancel = true;
            return e;
        }

        #endregion

        #region Synchronize Options (not implemented)

        /// <summary>
        /// Empty in the base, so Async_Synchronize does nothing unless a subclass overrides this.
        /// </summary>
        public virtual void Synchronize() {
        }

        /// <summary>
        /// Gets or sets the last time the drop was synchronized.
        /// </summary>
        public virtual DateTime LastSynchronized {
            // An unset value reads as the current time. Stored values are written by the setter as
            // RFC 822 local time with a numeric offset and read back by MiscUtil.ParseDateTime as
            // local time.
            get {
                string lastSynchronized = Settings["lastSynchronized"];
                if (lastSynchronized == "")
                    return DateTime.Now;
                return MiscUtil.ParseDateTime(lastSynchronized);
            }
            set {
                Settings["lastSynchronized"] = MiscUtil.DateToRFC822String(value, true);
            }
        }
        /// <summary>
        /// Get or sets the property, whether to synchronize when the blog is loaded.
        /// </summary>
        public virtual bool SynchronizeOnLoad {
            // Stored in the "synchronize" attribute as "True" or "False". A missing value reads as
            // false.
            get {
                return MiscUtil.CBln(this.Settings["synchronize"]);
            }
            set {
                Settings["synchronize"] = value.ToString();
            }
        }

        #endregion

        #region Load Drop Types
        /// <summary>
        /// Returns false when the file is missing, cannot be parsed or is empty. Otherwise it
        /// registers the types it lists, using the file's folder as the base for relative assembly
        /// paths.
        /// </summary>
        public static bool LoadDropTypes(string dropTypeList_XmlFilePath) {
            string xmlFilepath = dropTypeList_XmlFilePath;
            if (!File.Exists(xmlFilepath)) return false;
            XmlDocument xDoc = new XmlDocument();
            try {
                xDoc.Load(xmlFilepath);
                if (xDoc.OuterXml == "") {
                    return false;
                }
            } catch {
                return false;
            }
            // The folder is cut at the last backslash and a backslash is appended again, so the
            // path must use backslashes.
            return LoadDropTypes(xDoc, xmlFilepath.Substring(0, xmlFilepath.LastIndexOf(@"\")) + @"\");
        }
        /// <summary>
        /// Registers each type element under the root element dropTypes. Any exception, including a
        /// missing required child, stops the loop and returns false, but descriptors already added
        /// stay registered.
        /// </summary>
        public static bool LoadDropTypes(XmlDocument xDoc, string appDir) {
            // Ensures that appDir ends with a backslash, so relative assembly paths can be
            // appended directly.
            if (appDir.Substring(appDir.Length - 1, 1) != @"\")
                appDir += @"\";
            string src = "";
            try {
                XmlNode dropTypesParent = xDoc.SelectSingleNode("dropTypes");
                XmlNodeList typesList = dropTypesParent.SelectNodes("type");

                for (int i = 0; i < typesList.Count; i++) {
                    XmlNode clrTypeNode = typesList[i].SelectSingleNode("clrname");
                    // clrname, name, description and version are required. A missing one throws
                    // and ends the whole load.
                    if (clrTypeNode == null) { throw (new Exception("Missing clrname node")); }
                    src = clrTypeNode.InnerText;

                    XmlNode descTypeNode = typesList[i].SelectSingleNode("name");
                    if (descTypeNode == null) { throw (new Exception("Missing name node")); }
                    string name = descTypeNode.InnerText;

                    XmlNode descriptionNode = typesList[i].SelectSingleNode("description");
                    if (descriptionNode == null) { throw (new Exception("Missing description node")); }
                    string desc = descriptionNode.InnerText;

                    string info = "";
                    // information is optional. When it has a src attribute and the text fetched
                    // from that location is not empty, that text replaces the inline text; fetch
                    // errors keep the inline text.
                    XmlNode infoNode = typesList[i].SelectSingleNode("information");
                    if (infoNode != null) {
                        info = infoNode.InnerText;
                        XmlAttribute src2 = null;
                        try {
                            src2 = infoNode.Attributes["src"];
                            if (src2 != null) {
                                string infoUrl = Util.StringFromURL(src2.Value);
                                if (infoUrl != "") {
                                    info = infoUrl;
                                }
                            }
                        } catch { }
                    }

                    XmlNode versionNode = typesList[i].SelectSingleNode("version");
                    if (versionNode == null) { throw (new Exception("Missing version node")); }
                    string versStr = versionNode.InnerText;

                    // Versions with more than one dot keep the first dot and drop the rest, so
                    // "1.2.3" becomes "1.23", which can then be compared as a double.
                    if (versStr.LastIndexOf(".") != versStr.IndexOf(".")) {
                        versStr = versStr.Substring(0, versStr.IndexOf(".")) + "." + versStr.Substring(versStr.IndexOf(".")).Replace(".", "");
                    }
                    double vers = 0;
                    // If parsing fails, the part before the first dot is tried, so "2.x" gives 2.
                    // Failing that, the version is 0.
                    try {
                        vers = double.Parse(versStr);
                    } catch {
                        try {
                            vers = double.Parse(versStr.Substring(0, versStr.IndexOf(".")));
                        } catch {
                            vers = 0;
                        }
                    }

                    bool bOverwrite = false;
                    // assembly/file takes precedence over assembly/src. Only the src form reads
                    // the optional overwrite flag, which CopyRemoteDropToLocal uses.
                    XmlNode assemNode = typesList[i].SelectSingleNode("assembly/file");
                    if (assemNode == null) {
                        assemNode = typesList[i].SelectSingleNode("assembly/src");
                        if (assemNode == null) {
                            throw (new Exception("Missing assembly file path."));
                        } else {
                            XmlNode overwriteNode = typesList[i].SelectSingleNode("assembly/overwrite");
                            if (overwriteNode != null)
                                bOverwrite = MiscUtil.CBln(overwriteNode.InnerText);
                        }
                    }

                    string assemPath = assemNode.InnerText;
                    System.Reflection.Assembly assem = null;

                    // A path without a colon is treated as relative to appDir. A missing file
                    // returns false at once, so the types after it are not loaded.
                    if (assemNode.Name == "file") {
                        if (assemPath.IndexOf(":") == -1)
                            assemPath = appDir + (assemPath);
                        if (!File.Exists(assemPath)) return false;
                        assem = System.Reflection.Assembly.LoadFile(assemPath);
                    } else if (assemNode.Name == "src") {
                        byte[] bin = null;
                        try {
                            bool drp_already_loaded = false;
                            for (int x = 0; x < Drop.SupportedDropTypeDescriptorsList.Count; x++) {
                                DropTypeDescriptor d = (DropTypeDescriptor)Drop.SupportedDropTypeDescriptorsList[x];
                                if (d.Type.FullName.IndexOf(src) > -1 && d.Version >= vers) {
                                    drp_already_loaded = true;
                                    break;
                                }
                            }
                            if (!drp_already_loaded) {
                                bin = Util.BinFromURL(assemPath);
                                // The downloaded bytes are used only when not empty and the user
                                // approves them. The copy is written to lib before the assembly is
                                // loaded from the bytes.
                                if (bin.Length > 0 && VerifyRemoteDropBinary(assemPath, name, src, desc, vers)) {
                                    CopyRemoteDropToLocal(bin, assemPath, name, src, desc, vers, bOverwrite);
                                    assem = System.Reflection.Assembly.Load(bin);
                                }
                            }
                        } catch (Exception ex) {
                            string exMsg = ex.Message;
                        }
                    }
                    if (assem != null) {
                        // Tries the clrname as an exact type name first, then the first type whose
                        // full name contains it.
                        Type dType = assem.GetType(src, false);
                        if (dType == null) {
                            Type[] tList = assem.GetTypes();
                            for (int e = 0; e < tList.Length; e++) {
                                string c = ((Type)tList.GetValue(e)).FullName;
                                if (c.IndexOf(src) > -1)
                                {
                                    dType = ((Type)tList.GetValue(e));
                                    break;
                                }
                            }
                        }
                        if (dType != null) {
                            System.Drawing.Icon icon16 = null;
                            System.Drawing.Icon icon32 = null;
                            try {
                                // Reads icon elements by their size attribute, 16x16 or 32x32, and
                                // their access attribute: res for an embedded resource, file for a
                                // path, url for a download. Any error ends the icon reading but
                                // keeps icons already found.
                                XmlNodeList iconNodes = typesList[i].SelectNodes("icon");
                                foreach (XmlNode iconNode in iconNodes) {
                                    switch (((XmlNode)iconNode.Attributes["size"]).Value) {
                                        case "16x16":
                                            switch (((XmlNode)iconNode.Attributes["access"]).Value) {
                                                case "res":
                                                    icon16 = (System.Drawing.Icon)Globals.GetEmbeddedResource(assem, @"BlogObjects.Drops." + iconNode.InnerText);
                                                    break;
                                                case "file":
                                                    icon16 = new System.Drawing.Icon(iconNode.InnerText);
                                                    break;
                                                case "url":
                                                    icon16 = new System.Drawing.Icon(Util.StreamFromURL(iconNode.InnerText));
                                                    break;
                                            }
                                            break;
                                        case "32x32":
                                            switch (((XmlNode)iconNode.Attributes["access"]).Value) {
                                                case "res":
                                                    icon32 = (System.Drawing.Icon)Globals.GetEmbeddedResource(assem, @"BlogObjects.Drops." + iconNode.InnerText);
                                                    break;
                                                case "file":
                                                    icon32 = new System.Drawing.Icon(iconNode.InnerText);
                                                    break;
                                                case "url":
                                                    icon32 = new System.Drawing.Icon(Util.StreamFromURL(iconNode.InnerText));
                                                    break;
                                            }
                                            break;
                                    }
                                }
                            } catch { }
                            // An icon of the wrong size is discarded. A missing one falls back to
                            // the assembly's standard embedded icon, whose load errors are
                            // ignored.
                            if (icon16 != null) {
                                if (icon16.Width != 16 || icon16.Height != 16) {
                                    icon16 = null;
                                }
                            }
                            if (icon16 == null) {
                                try {
                                    icon16 = (System.Drawing.Icon)Globals.GetEmbeddedResource(assem, @"BlogObjects\Drops\Resources\Icon16x16.ico");
                                } catch { }
                            }
                            if (icon32 != null) {
                                if (icon32.Width != 32 || icon32.Height != 32) {
                                    icon32 = null;
                                }
                            }
                            if (icon32 == null) {
                                try {
                                    icon32 = (System.Drawing.Icon)Globals.GetEmbeddedResource(assem, @"BlogObjects\Drops\Resources\Icon32x32.ico");
                                } catch { }
                            }

                            // Keeps one descriptor per full type name: an existing one at the same
                            // or a higher version wins, lower versions and entries without a type
                            // are removed. For example, a registered 1.5 blocks a new 1.2 and is
                            // replaced by a new 2.0.
                            bool hasDTD = false;
                            for (int e = 0; e < Drop.SupportedDropTypeDescriptorsList.Count; e++) {
                                DropTypeDescriptor dtd0 = (DropTypeDescriptor)Drop.SupportedDropTypeDescriptorsList[e];
                                if (dtd0.Type != null) {
                                    if (dtd0.Type.FullName == dType.FullName) {
                                        if (dtd0.Version >= vers) {
                                            hasDTD = true;
                                            break;
                                        } else {
                                            Drop.SupportedDropTypeDescriptorsList.RemoveAt(e);
                                            e--;
                                        }
                                    }
                                } else {
                                    Drop.SupportedDropTypeDescriptorsList.RemoveAt(e);
                                    e--;
                                }
                            }
                            if (!hasDTD) {
                                DropTypeDescriptor dtd = new DropTypeDescriptor(
                                    dType, vers, name, desc, info, icon16, icon32);
                                Drop.SupportedDropTypeDescriptorsList.Add(dtd);
                            }
                        }
                    }
                }
                // Reaching here means every type element was processed, even those skipped for a
                // missing assembly or type.
                return true;
            } catch { }
            return false;
        }

        /// <summary>
        /// Stores downloaded drop bytes under appDir\lib and records them in appDir\DropTypes.xml,
        /// marking older entries with the same clrname as expired so TryLoadDropTypes deletes them
        /// at the next start.
        /// </summary>
        public static void CopyRemoteDropToLocal(byte[] bin, string url, string name, string clrName, string desc, double vers, bool bOverwriteBin) {
            #region Copies the remote assembly to local and registers it
            string fpathsrc = url;
            string appDir = Globals.BaseDirectory;
            if (!Directory.Exists(appDir)) {
                appDir = Globals.AppStartPath;
            }
            string xmlFilepath = appDir + @"\DropTypes.xml";
            // The file name comes from the last path segment without the query. A name with no
            // extension gets ".droplib", and ".droplib" is then swapped for ".dll", so a segment
            // "Foo.droplib" or "Foo" both end as lib\Foo.dll.
            if (fpathsrc.IndexOf("?") > -1) {
                fpathsrc = fpathsrc.Substring(0, fpathsrc.IndexOf("?"));
            }
            fpathsrc = fpathsrc.Substring(fpathsrc.LastIndexOf("/") + 1);
            fpathsrc = appDir + @"\lib\" + (fpathsrc);
            if (fpathsrc.LastIndexOf(".") < fpathsrc.LastIndexOf(@"\")) {
                fpathsrc += ".droplib";
            }
            string fpathsrc2 = fpathsrc.Substring(0, fpathsrc.LastIndexOf("."));
            string fext = fpathsrc.Substring(fpathsrc.LastIndexOf("."));
            if (fext == ".droplib") {
                fext = ".dll";
                fpathsrc = fpathsrc2 + fext;
            }
            if (!Directory.Exists(appDir + @"\lib")) {
                Directory.CreateDirectory(appDir + @"\lib");
            }
            // An existing file is kept and nothing is recorded unless overwrite is set. If
            // deleting it fails, the first free numbered name is used, such as Foo[0].dll and then
            // Foo[1].dll.
            if (File.Exists(fpathsrc)) {
                if (!bOverwriteBin) { return; }
                try {
                    File.Delete(fpathsrc);
                } catch {
                    int q = 0;
                    while (File.Exists(fpathsrc2 + "[" + q + "]" + fext)) { q++; }
                    fpathsrc = fpathsrc2 + "[" + q + "]" + fext;
                }
            }
            try {
                FileStream fs = new FileStream(fpathsrc, FileMode.Create);
                fs.Write(bin, 0, bin.Length);
                fs.Close();
                // A missing registry file is created with an empty dropTypes root before it is
                // loaded and extended.
                if (!File.Exists(xmlFilepath)) {
                    StreamWriter sw = new StreamWriter(xmlFilepath);
                    sw.Write("<?xml version=\"1.0\" ?><dropTypes />");
                    sw.Close();
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(xmlFilepath);
                XmlNode dropTypesParent = xDoc.SelectSingleNode("dropTypes");
                XmlNodeList typesList = dropTypesParent.SelectNodes("type");
                // Entries with this clrname and a lower parsed version get a single expired
                // element set to "true", replacing any earlier one.
                for (int i = 0; i < typesList.Count; i++) {
                    if (typesList[i].SelectSingleNode("clrname").InnerText == clrName
                        && double.Parse(typesList[i].SelectSingleNode("version").InnerText) < vers) {
                        if (typesList[i].SelectSingleNode("expired") != null) {
                            typesList[i].RemoveChild(typesList[i].SelectSingleNode("expired"));
                        }
                        XmlNode expireNode = xDoc.CreateElement("expired");
                        expireNode.InnerText = "true";
                        typesList[i].AppendChild(expireNode);
                    }
                }
                // The new entry records both the local file and the source location. LoadDropTypes
                // prefers assembly/file, so later loads use the local copy.
                XmlNode typeNode = xDoc.CreateElement("type");
                XmlNode nameNode = xDoc.CreateElement("name");
                nameNode.InnerText = name;
                typeNode.AppendChild(nameNode);
                XmlNode clrNameNode = xDoc.CreateElement("clrname");
                clrNameNode.InnerText = clrName;
                typeNode.AppendChild(clrNameNode);
                XmlNode descNode = xDoc.CreateElement("description");
                descNode.InnerText = desc;
                typeNode.AppendChild(descNode);
                XmlNode versNode = xDoc.CreateElement("version");
                versNode.InnerText = vers.ToString();
                typeNode.AppendChild(versNode);
                XmlNode asmNode = xDoc.CreateElement("assembly");
                typeNode.AppendChild(asmNode);
                XmlNode fileNode = xDoc.CreateElement("file");
                fileNode.InnerText = fpathsrc;
                asmNode.AppendChild(fileNode);
                XmlNode srcNode = xDoc.CreateElement("src");
                srcNode.InnerText = url;
                asmNode.AppendChild(srcNode);
                dropTypesParent.AppendChild(typeNode);
                xDoc.Save(xmlFilepath);
            } catch (Exception ex) {
                string exMsg = ex.Message;
                throw;
            }
            #endregion
        }
        /// <summary>
        /// Asks the user to approve downloaded drop code. Without a Windows UI it returns false, so
        /// remote binaries are used only after a Yes.
        /// </summary>
        public static bool VerifyRemoteDropBinary(string res, string name, string clrname, string desc, double vers) {
            if (Globals.WindowsUI) {
                DialogResult dr = MessageBox.Show("A drop binary (DLL) update has been downloaded.\r\n\r\n"
                        + "URL:\t\t" + res + "\r\nDrop:\t\t" + name + "\r\nCLR Class:\t" + clrname + "\r\n"
                        + "Version:\t\t" + vers + "\r\nDescription:\t" + desc + "\r\n\r\n"
                        + "This could potentially pose a significant security risk. "
                        + "Never use downloaded drops from an untrusted source.  "
                        + "Are you sure you wish to use this drop binary update?", "Use downloaded drop binary?"
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                return dr == DialogResult.Yes;
            } else {
                return false;
            }
        }

        /// <summary>
        /// True only after the last LoadRemoteDrops call got a document and LoadDropTypes succeeded
        /// on it.
        /// </summary>
        public static bool RemoteDropTypesLoaded {
            get { return bRemoteDropTypesLoaded; }
        }
        /// <summary>
        /// Loads remote drops from the application's fixed list location.
        /// </summary>
        public static bool LoadRemoteDrops() {
            return LoadRemoteDrops("http://services.drops.example/CurrentDropList.aspx?AppId=YOUR_APP_ID");
        }
        /// <summary>
        /// The flag is cleared first and set only from LoadDropTypes' result. Download or parse
        /// errors return false.
        /// </summary>
        public static bool LoadRemoteDrops(string remoteDropsXmlUrl) {
            bRemoteDropTypesLoaded = false;
            try {
                string drpXml = Util.StringFromURL(remoteDropsXmlUrl);
                if (drpXml != null) {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.LoadXml(drpXml);
                    if (xDoc.OuterXml != "") {
                        string appDir = Globals.BaseDirectory;
                        if (!Directory.Exists(appDir)) {
                            appDir = Globals.AppStartPath;
                        }
                        bool temp = LoadDropTypes(xDoc, appDir);
                        bRemoteDropTypesLoaded = temp;
                        return temp;
                    }
                }
            } catch { }
            return false;
        }

        static bool bRemoteDropTypesLoaded = false;

        /// <summary>
        /// Startup registration in three steps: delete expired assemblies and their entries from
        /// DropTypes.xml, register types declared by resources embedded in lib\*.dll, then load
        /// DropTypes.xml itself. It returns true unless that final load throws.
        /// </summary>
        internal static bool TryLoadDropTypes() {
            string appDir = Globals.BaseDirectory;
            if (!Directory.Exists(appDir)) {
                appDir = Globals.AppStartPath;
            }
            string xmlFilepath = appDir + @"\DropTypes.xml";
            try {
                if (File.Exists(xmlFilepath)) {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(xmlFilepath);
                    if (xDoc != null && xDoc.OuterXml != "") {
                        XmlNode dropTypes = (XmlNode)xDoc.SelectSingleNode("dropTypes");
                        if (dropTypes != null) {
                            XmlNodeList v2DropTypesList = dropTypes.SelectNodes("type");
                            for (int i = 0; i < v2DropTypesList.Count; i++) {
                                XmlNode drpType = (XmlNode)v2DropTypesList[i];
                                XmlNode expire = drpType.SelectSingleNode("expired");

                                // An expired entry is removed, and the file saved, only when its
                                // assembly file still exists and has been deleted. Entries whose
                                // file is already gone stay in the registry.
                                if (expire != null && MiscUtil.CBln(expire.InnerText)) {
                                    XmlNode src = drpType.SelectSingleNode("assembly/file");

                                    if (src != null && File.Exists(src.InnerText)) {
                                        File.Delete(src.InnerText);
                                        dropTypes.RemoveChild(drpType);
                                        i--;
                                        xDoc.Save(xmlFilepath);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch {
            }

            string xmlAssemPath = "";
            if (!Directory.Exists(appDir)) {
                appDir = Globals.AppStartPath;
            }
            string liblocalpath = appDir + @"\lib";

            // Each lib assembly may embed its own DropTypes.xml. Assemblies that fail to load or
            // have no such resource are skipped.
            if (Directory.Exists(liblocalpath)) {
                string[] assemList = Directory.GetFiles(liblocalpath, "*.dll");
                for (int i = 0; i < assemList.Length; i++) {
                    xmlAssemPath = (string)assemList.GetValue(i);
                    if (File.Exists(xmlAssemPath)) {
                        try {
                            System.Reflection.Assembly testAssem = System.Reflection.Assembly.LoadFile(xmlAssemPath);
                            if (testAssem != null) {
                                try {
                                    XmlDocument drpDoc0 = (XmlDocument)Globals.GetEmbeddedResource(testAssem, @"BlogObjects.Drops." + "DropTypes.xml");
                                    if (drpDoc0 != null) {
                                        XmlNode drps = (XmlNode)drpDoc0.SelectSingleNode("dropTypes");
                                        XmlNodeList v2DropTypesList = drps.SelectNodes("type");
                                        for (int j = 0; j < v2DropTypesList.Count; j++) {
                                            // Types in the embedded list that name no assembly get
                                            // an assembly/file pointing at the containing dll, so
                                            // LoadDropTypes loads them from that file.
                                            if (v2DropTypesList[j].SelectSingleNode("assembly") == null) {
                                                XmlNode assemblyNode = drpDoc0.CreateElement("assembly");
                                                XmlNode fileNode = drpDoc0.CreateElement("file");
                                                fileNode.InnerText = xmlAssemPath;
                                                assemblyNode.AppendChild(fileNode);
                                                v2DropTypesList[j].AppendChild(assemblyNode);
                                            }
                                        }
                                        LoadDropTypes(drpDoc0, appDir);
                                    }
                                } catch { }
                            }
                        } catch { }
                    }
                }
            }

            // DropTypes.xml is loaded last. Its entries are registered only when no type of the
            // same name is already present at the same or a higher version.
            xmlAssemPath = xmlFilepath;
            if (File.Exists(xmlAssemPath)) {
                try {
                    Drop.LoadDropTypes(xmlAssemPath);
                } catch {
                    return false;
                }
            }

            return true;
        }
        #region Drop Type Descriptors

        /// <summary>
        /// Backing store for SupportedDropTypeDescriptorsList, created on first access.
        /// </summary>
        static ArrayList __SupportedDropTypeDescriptors = null;

        #endregion

        #endregion

        #endregion
    }
}

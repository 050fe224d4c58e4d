/*
 * Declares a WinForms UserControl that also implements IDropConfigForm and holds the fields for a
 * tabbed settings form. The form has a title panel, an OK/Cancel panel, template and script
 * buttons, and tab pages whose text boxes, check boxes, radio buttons, combo boxes and numeric
 * boxes cover blog page, article, RSS, index, FTP connection and directory, sync and archive
 * options. The constructor runs InitializeComponent first, then creates the custom settings
 * browser and places it in its tab. Dispose releases the designer component container and leaves
 * child controls to the base class. Private flags, a drop reference and a Hashtable of URLs hold
 * the control's own state, and all of them start false, null or empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.Drops;
using Galvirel.Applications.BlogObjects.Publishing.Drops.Gui;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.Gui
{
	public partial class FtpDropConfig : System.Windows.Forms.UserControl,IDropConfigForm 
	

	{
		#region Gui Objects

		/// <summary>
		/// None of these fields has an initializer, so each is null until assigned, and the
		/// constructor calls InitializeComponent before it uses any of them.
		/// </summary>
		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.Label DropNameLabel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		/// <summary>
		/// A TabPage is shown only once it is in a TabControl's TabPages collection, and the order
		/// of that collection, not the order of these declarations, sets the order of tabs on
		/// screen.
		/// </summary>
		private System.Windows.Forms.TabPage TemplatesTab;
		private System.Windows.Forms.TabPage ScriptsTab;
		private System.Windows.Forms.Button cmdShowTemplateEditor;
		private System.Windows.Forms.Button cmdShowScriptEditor;
		private System.Windows.Forms.TabPage CustomSettingsTab;
		private System.Windows.Forms.TabControl DropConfigTabs;
		/// <summary>
		/// This field is not set up in InitializeComponent. The constructor creates it and adds it
		/// to CustomSettingsTab after the designer layout has run.
		/// </summary>
		private CustomSettingsBrowser IESettingsBrowser;

		private System.Windows.Forms.TabPage PublishTab;
		private System.Windows.Forms.TabPage BlogTab;
		private System.Windows.Forms.TabPage ArticleTab;
		private System.Windows.Forms.TabPage RssTab;
		private System.Windows.Forms.TabPage FtpTab;
		private System.Windows.Forms.TabPage SyncTab;
		private System.Windows.Forms.GroupBox WebSettingsGroup;
		private System.Windows.Forms.TextBox txtDropDesc;
		private System.Windows.Forms.Label lblDropDesc;
		private System.Windows.Forms.TextBox txtDropName;
		private System.Windows.Forms.Panel OkCancelPanel;
		private System.Windows.Forms.Panel WebSettingsPanel;
		private System.Windows.Forms.Panel WebSettingsGroupInnerPanel;
		private System.Windows.Forms.TextBox txtSiteUrl;
		private System.Windows.Forms.Label lblSiteUrl;
		private System.Windows.Forms.Label lblBlogFileDirPath;
		private System.Windows.Forms.TextBox txtBlogFileDirPath;
		private System.Windows.Forms.Label lblArticleDirPath;
		private System.Windows.Forms.TextBox txtArticlesDirPath;

		private System.Windows.Forms.Label lblDropName_;
		/// <summary>
		/// CheckBox.Checked only reports checked or not. When ThreeState is set, CheckState can
		/// also be Indeterminate, and Checked then returns true.
		/// </summary>
		private System.Windows.Forms.CheckBox cbGenBlog;
		private System.Windows.Forms.GroupBox BlogPageGroup;
		private System.Windows.Forms.Panel BlogPagePanel;
		private System.Windows.Forms.Label lblBlogOutputFile;
		private System.Windows.Forms.TextBox txtBlogOutputFile;
		private System.Windows.Forms.Button cmdBlogOutputFileBrowse;
		private System.Windows.Forms.GroupBox ShowArticlesGroup;
		/// <summary>
		/// WinForms clears a checked RadioButton automatically only for sibling radio buttons in
		/// the same parent control, so the panel or group box each of these sits in decides which
		/// others it turns off.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoShowArticlesA;
		/// <summary>
		/// A ComboBox reports SelectedIndex -1 and SelectedItem null when nothing is chosen, so
		/// code reading these combo boxes must allow for that case.
		/// </summary>
		private System.Windows.Forms.ComboBox cboShowArticlesAA;
		private System.Windows.Forms.Label lblShowArticlesAB;
		private System.Windows.Forms.TextBox txtShowArticlesAC;
		private System.Windows.Forms.ComboBox cboShowArticlesAD;
		private System.Windows.Forms.Label lblArchiveDirPath;
		private System.Windows.Forms.TextBox txtArchivesDirPath;
		private System.Windows.Forms.Panel ShowArticlesPanelA;
		private System.Windows.Forms.Panel ShowArticlesPanelB;
		private System.Windows.Forms.RadioButton rdoShowArticlesB;
		private System.Windows.Forms.TextBox txtShowArticlesBA;
		private System.Windows.Forms.ComboBox cboShowArticlesBB;
		private System.Windows.Forms.Label lblShowArticlesBC;
		private System.Windows.Forms.Panel ShowArticlesPanelC;
		private System.Windows.Forms.RadioButton rdoShowArticlesC;
		private System.Windows.Forms.Panel BlogUrlPreviewPanel;
		private System.Windows.Forms.Label lblBlogUrlPreview;
		private System.Windows.Forms.GroupBox SortArticlesGroup;
		/// <summary>
		/// Checking one radio button of a group raises CheckedChanged on the newly checked button
		/// and on the one it clears, so a handler attached to each sees two events for one click
		/// and must test Checked.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoSortByCreateDate;
		private System.Windows.Forms.RadioButton rdoSortByModifiedDate;
		private System.Windows.Forms.RadioButton rdoSortByPublishDate;
		private System.Windows.Forms.RadioButton rdoSortByIndex;
		private System.Windows.Forms.RadioButton rdoSortByUI;
		private System.Windows.Forms.Panel ShowArticlesPanelD;
		private System.Windows.Forms.RadioButton rdoShowArticlesD;
		private System.Windows.Forms.CheckBox cbGenBlogFile;
		private System.Windows.Forms.Panel BlogPageOutputPanel;
		private System.Windows.Forms.Panel BlogPageBottomPanel;
		private System.Windows.Forms.RadioButton rdoAscending;
		private System.Windows.Forms.RadioButton rdoDescending;
		private System.Windows.Forms.GroupBox SelectionDirectionGroup;
		private System.Windows.Forms.Panel DirectionPanel;
		private System.Windows.Forms.CheckBox cbPublishArticles;
		private System.Windows.Forms.GroupBox ArticlePagesGroup;
		private System.Windows.Forms.Panel ArticlePagesPanel;
		private System.Windows.Forms.Panel ArticleLabelPanel;
		private System.Windows.Forms.Label lblArticleOutputDir;
		private System.Windows.Forms.Label lblArticleFilePrefix;
		private System.Windows.Forms.Label lblFileSuffix;
		private System.Windows.Forms.Label lblArticleFileExt;
		private System.Windows.Forms.Panel ArticleOutputDirPanel;
		private System.Windows.Forms.Button cmdArticleOutputDirBrowse;
		private System.Windows.Forms.TextBox txtArticleOutputDir;
		private System.Windows.Forms.TextBox txtArticleFileExtension;
		private System.Windows.Forms.TextBox txtArticleFilePrefix;
		private System.Windows.Forms.TextBox txtArticleFileSuffix;
		private System.Windows.Forms.Panel ArticleFileFixesPanel;
		private System.Windows.Forms.Panel ArticleAutoNamePanel;
		private System.Windows.Forms.GroupBox AutoNameGroup;
		private System.Windows.Forms.CheckBox cbUploadBAFile;
		private System.Windows.Forms.Panel AutoNameInnerPanel;
		private System.Windows.Forms.RadioButton rdoArticleNameOptionA;
		private System.Windows.Forms.RadioButton rdoArticleNameOptionB;
		
		
		
		private System.Windows.Forms.RadioButton rdoArticleNameOptionC;
		private System.Windows.Forms.Panel ArticleNameDynSetPanel;
		private System.Windows.Forms.TextBox txtArticleNameSetting;
		private System.Windows.Forms.GroupBox ArticleSubDirGroup;
		private System.Windows.Forms.CheckBox cbCreateArticleSubDir;
		private System.Windows.Forms.RadioButton rdoArticleSubDirOptionA;
		private System.Windows.Forms.Panel ArticleSubFileNamePanel;
		private System.Windows.Forms.RadioButton rdoArticleSubDirOptionB;
		private System.Windows.Forms.Panel ArticleSubDirOptionBPanel;
		private System.Windows.Forms.TextBox txtArticleSubDirName;
		private System.Windows.Forms.RadioButton rdoArticleSubDirOptionC;
		private System.Windows.Forms.CheckBox cbGenerateRSS;
		private System.Windows.Forms.GroupBox RssGroup;
		private System.Windows.Forms.Panel RssOutputPanel;
		private System.Windows.Forms.Label lblRssOutputFile;
		private System.Windows.Forms.Button cmdRssOutputFileBrowse;
		private System.Windows.Forms.TextBox txtRssOutputFile;
		private System.Windows.Forms.Panel RssSepPanel;
		private System.Windows.Forms.GroupBox CustomIndexGroup;
		private System.Windows.Forms.Panel CustomIndexPanel;
		private System.Windows.Forms.Label lblOutputFile;
		private System.Windows.Forms.Button cmdCustomIndexOutputFileBrowse;
		private System.Windows.Forms.TextBox txtCustomIndexOutputFile;
		private System.Windows.Forms.Label lblRssIndexInfo;
		private System.Windows.Forms.GroupBox FtpGroup;
		private System.Windows.Forms.Panel FtpPanel;
		private System.Windows.Forms.GroupBox FtpConnectionGroup;
		private System.Windows.Forms.Panel FtpConnectionNamesPanel;
		private System.Windows.Forms.Panel FtpConnectionValuesPanel;
		private System.Windows.Forms.Label lblFtpHost;
		private System.Windows.Forms.Panel FtpHostPanel;
		/// <summary>
		/// The port is a TextBox, so its value is a string, and anything that needs a number must
		/// parse it and handle empty or non-numeric text.
		/// </summary>
		private System.Windows.Forms.TextBox txtFtpPort;
		private System.Windows.Forms.Label lblFtpPort;
		private System.Windows.Forms.TextBox txtFtpHost;
		private System.Windows.Forms.Label lblFtpUsername;
		private System.Windows.Forms.TextBox txtFtpUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtFtpPassword;
		private System.Windows.Forms.Panel FtpSepPanel;
		private System.Windows.Forms.GroupBox FtpDirectoriesGroup;
		private System.Windows.Forms.Panel FtpDirectoriesPanel;
		private System.Windows.Forms.Panel FtpDirectoriesLeftPanel;
		private System.Windows.Forms.Panel FtpDirectoriesRightPanel;
		private System.Windows.Forms.Label lblFtpBlogPageDestDir;
		private System.Windows.Forms.TextBox txtFtpBlogDestDir;
		private System.Windows.Forms.Label lblFtpRssDestDir;
		private System.Windows.Forms.TextBox txtFtpRssDestDir;
		private System.Windows.Forms.Label lblFtpIndexDestDir;
		private System.Windows.Forms.TextBox txtFtpCustomIndexDestDir;
		private System.Windows.Forms.Label lblFtpArticlesDestDir;
		private System.Windows.Forms.TextBox txtFtpArticlesDestDir;
		private System.Windows.Forms.Label lblFtpArchivesDestDir;
		private System.Windows.Forms.TextBox txtFtpArchivesDestDir;
		private System.Windows.Forms.GroupBox SyncGroup;
		private System.Windows.Forms.Panel SyncPanel;
		private System.Windows.Forms.CheckBox cbGenerateIndex;
		private System.Windows.Forms.CheckBox cbUseFtp;
		private System.Windows.Forms.Label lblArticleUrlPreview;
		private System.Windows.Forms.Label RssUrlPreview;
		private System.Windows.Forms.Label IndexUrlPreview;
		private System.Windows.Forms.CheckBox cbGenBlogFileDrops;
		private System.Windows.Forms.Label lblSyncInfo;
		private System.Windows.Forms.Panel SyncSubPanel;
		private System.Windows.Forms.Label lblSyncMethodInfo;
		private System.Windows.Forms.ComboBox cboSyncMethod;
		private System.Windows.Forms.Label lblSyncUrl;
		private System.Windows.Forms.CheckBox chkNotifyPBNet;
		private System.Windows.Forms.Button cmdHelp;
		private System.Windows.Forms.TabPage ArchivesTab;
		private System.Windows.Forms.GroupBox GenArchiveGroup;
		private System.Windows.Forms.RadioButton rdoArchiveAll;
		private System.Windows.Forms.RadioButton rdoArchiveInverse;
		private System.Windows.Forms.CheckBox cbGenArchive;
		private System.Windows.Forms.GroupBox ArchiveSelectionGroup;
		private System.Windows.Forms.GroupBox ArchiveBreakdownGroup;
		/// <summary>
		/// With the DropDown style a ComboBox's Text can hold typed text that matches no item while
		/// SelectedIndex stays -1, so Text and SelectedIndex can disagree.
		/// </summary>
		private System.Windows.Forms.ComboBox cboArchiveTimeUnit;
		private System.Windows.Forms.Panel ArchiveBreakdownPanel;
		private System.Windows.Forms.Panel ArchiveSelectionPanel;
		private System.Windows.Forms.Label BreakdownLabel3;
		private System.Windows.Forms.Label BreakdownLabel2;
		private System.Windows.Forms.Label BreakdownLabel5;
		private System.Windows.Forms.Label BreakdownLabel4;
		private System.Windows.Forms.Label BreakdownLabel1;
		private System.Windows.Forms.RadioButton rdoArchiveByTime;
		private System.Windows.Forms.RadioButton rdoArchiveByIndex;
		private System.Windows.Forms.RadioButton rdoArchiveNoBreakdown;
		/// <summary>
		/// NumericUpDown.Value is a decimal kept between Minimum and Maximum. Setting a value
		/// outside that range throws ArgumentOutOfRangeException, so stored values must be checked
		/// or clamped before assignment.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numArchiveTimeCount;
		private System.Windows.Forms.NumericUpDown numArchiveGroupSize;
		private System.Windows.Forms.Panel ArchiveFileNamePanel;
		private System.Windows.Forms.GroupBox ArchiveFileNameGroup;
		private System.Windows.Forms.RadioButton rdoArchiveFileNameInherit;
		private System.Windows.Forms.RadioButton rdoArchiveFileNameSpecify;
		private System.Windows.Forms.RadioButton rdoArchiveByCategory;
		private System.Windows.Forms.TextBox txtArchivePrefix;
		private System.Windows.Forms.TextBox txtArchiveSuffix;
		private System.Windows.Forms.GroupBox ArchiveIndexFileGroupBox;
		private System.Windows.Forms.TextBox txtArchiveIndexFile;
		private System.Windows.Forms.RadioButton rdoInheritArchivePage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtArchiveDir;
		private System.Windows.Forms.Button cmdBrowseArchiveDir;
		private System.Windows.Forms.TextBox txtArchiveFileName;
		private System.Windows.Forms.RadioButton rdoSpecifyArchiveIndexFileName;
		private System.Windows.Forms.TextBox txtArticleSubFileName;
		private System.Windows.Forms.CheckBox cbSync;


		#endregion

		#region Event handlers
		/// <summary>
		/// These are plain delegate fields, not events. They start null and are replaced by
		/// assignment, and invoking one while it is null throws NullReferenceException, so callers
		/// must test for null first.
		/// </summary>
		private System.EventHandler doSave;
		private System.EventHandler doCancel;
		private DescribedEventHandler doEditTemplate;
		private DescribedEventHandler doEditScript;
		#endregion
		 
		#region Local state
		private System.ComponentModel.Container components = null;
		private bool bCancel = false;
		/// <summary>
		/// Starts null, so anything that reads it before it is assigned must check for null.
		/// </summary>
		private Drop pOwnerDrop = null;
		/// <summary>
		/// Each flag starts false and is an instance field, so two of these controls open at the
		/// same time never share them.
		/// </summary>
		private bool bResetting = false;
		private bool bRdoArticleNameOptionChanging = false;
		private bool bRdoArticleSubDirOptionChanging = false;
		private bool bRdoShowArticlesChanging = false;
		private bool bRdoSortByChanging = false;
		private bool bRdoDirectionChanging = false;
		/// <summary>
		/// This is a non-generic Hashtable, so keys and values come back as object and have to be
		/// cast when read.
		/// </summary>
		private Hashtable UrlHistory = new Hashtable();
		private bool bUpdatingUrls = false;
		#endregion
		

		// ==============================================
		// Constructor.
		// ==============================================
		public FtpDropConfig()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			
			/*
			 * This control is always included - but needs to be included after
			 * the InitializeComponent method.
			 */
			IESettingsBrowser = new CustomSettingsBrowser();
			// CustomSettingsTab is created by InitializeComponent, so this Add must come after
			// that call or it throws on a null tab.
			CustomSettingsTab.Controls.Add (IESettingsBrowser);
			// With DockStyle.Fill, layout replaces the Location and Size set below with the tab's
			// client area. Those two values only apply until the first layout pass.
			IESettingsBrowser.Dock = DockStyle.Fill;
			IESettingsBrowser.Location = new System.Drawing.Point(4, 4);
			// The Name is the key for looking this control up by string in a Controls collection.
			// Changing it breaks any lookup that uses the old string.
			IESettingsBrowser.Name = "IESettingsBrowser";
			IESettingsBrowser.Size = new System.Drawing.Size(504, 424);
			// TabIndex 0 puts the browser first in the tab order among the tab page's child
			// controls.
			IESettingsBrowser.TabIndex = 0;
			IESettingsBrowser.Text = "IESettingsBrowser";
		}

		/// <summary>
		/// This method is called with disposing true from Dispose() and false from the finalizer.
		/// Managed objects may only be touched in the true case.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// =========================================
			// dispose the main stuff.
			// =========================================
			if(disposing)
			{
				// components stays null unless designer code assigns a Container, so it has to be
				// checked before disposing.
				if(components != null)
				{
					
					// Disposing the container disposes each component registered in it. Child
					// controls, including the browser added in the constructor, are disposed by
					// base.Dispose through the Controls collection, not here.
					components.Dispose();
				}
			}

			// ==========================================
			// dispose the rest of the stuff.
			// ==========================================
			base.Dispose(disposing);
		}
	}
}

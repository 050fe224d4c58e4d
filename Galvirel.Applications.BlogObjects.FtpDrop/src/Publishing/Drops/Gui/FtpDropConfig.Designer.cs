using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing.Drops;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.Gui
{
	public partial class FtpDropConfig : System.Windows.Forms.UserControl, Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm
	{
		#region [Windows Generated Code]

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>

        private void InitializeComponent()
        {
            this.TitlePanel = new System.Windows.Forms.Panel();
            this.DropNameLabel = new System.Windows.Forms.Label();
            this.OkCancelPanel = new System.Windows.Forms.Panel();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.DropConfigTabs = new System.Windows.Forms.TabControl();
            this.PublishTab = new System.Windows.Forms.TabPage();
            this.WebSettingsPanel = new System.Windows.Forms.Panel();
            this.chkNotifyPBNet = new System.Windows.Forms.CheckBox();
            this.WebSettingsGroup = new System.Windows.Forms.GroupBox();
            this.WebSettingsGroupInnerPanel = new System.Windows.Forms.Panel();
            this.txtArchivesDirPath = new System.Windows.Forms.TextBox();
            this.lblArchiveDirPath = new System.Windows.Forms.Label();
            this.txtArticlesDirPath = new System.Windows.Forms.TextBox();
            this.lblArticleDirPath = new System.Windows.Forms.Label();
            this.txtBlogFileDirPath = new System.Windows.Forms.TextBox();
            this.lblBlogFileDirPath = new System.Windows.Forms.Label();
            this.txtSiteUrl = new System.Windows.Forms.TextBox();
            this.lblSiteUrl = new System.Windows.Forms.Label();
            this.txtDropDesc = new System.Windows.Forms.TextBox();
            this.lblDropDesc = new System.Windows.Forms.Label();
            this.txtDropName = new System.Windows.Forms.TextBox();
            this.lblDropName_ = new System.Windows.Forms.Label();
            this.BlogTab = new System.Windows.Forms.TabPage();
            this.cbGenBlog = new System.Windows.Forms.CheckBox();
            this.BlogPageGroup = new System.Windows.Forms.GroupBox();
            this.BlogPagePanel = new System.Windows.Forms.Panel();
            this.BlogPageBottomPanel = new System.Windows.Forms.Panel();
            this.cbGenBlogFileDrops = new System.Windows.Forms.CheckBox();
            this.cbGenBlogFile = new System.Windows.Forms.CheckBox();
            this.SortArticlesGroup = new System.Windows.Forms.GroupBox();
            this.rdoSortByUI = new System.Windows.Forms.RadioButton();
            this.rdoSortByIndex = new System.Windows.Forms.RadioButton();
            this.rdoSortByPublishDate = new System.Windows.Forms.RadioButton();
            this.rdoSortByModifiedDate = new System.Windows.Forms.RadioButton();
            this.rdoSortByCreateDate = new System.Windows.Forms.RadioButton();
            this.DirectionPanel = new System.Windows.Forms.Panel();
            this.SelectionDirectionGroup = new System.Windows.Forms.GroupBox();
            this.rdoAscending = new System.Windows.Forms.RadioButton();
            this.rdoDescending = new System.Windows.Forms.RadioButton();
            this.ShowArticlesGroup = new System.Windows.Forms.GroupBox();
            this.ShowArticlesPanelD = new System.Windows.Forms.Panel();
            this.rdoShowArticlesD = new System.Windows.Forms.RadioButton();
            this.ShowArticlesPanelC = new System.Windows.Forms.Panel();
            this.rdoShowArticlesC = new System.Windows.Forms.RadioButton();
            this.ShowArticlesPanelB = new System.Windows.Forms.Panel();
            this.lblShowArticlesBC = new System.Windows.Forms.Label();
            this.cboShowArticlesBB = new System.Windows.Forms.ComboBox();
            this.txtShowArticlesBA = new System.Windows.Forms.TextBox();
            this.rdoShowArticlesB = new System.Windows.Forms.RadioButton();
            this.ShowArticlesPanelA = new System.Windows.Forms.Panel();
            this.cboShowArticlesAD = new System.Windows.Forms.ComboBox();
            this.txtShowArticlesAC = new System.Windows.Forms.TextBox();
            this.lblShowArticlesAB = new System.Windows.Forms.Label();
            this.cboShowArticlesAA = new System.Windows.Forms.ComboBox();
            this.rdoShowArticlesA = new System.Windows.Forms.RadioButton();
            this.BlogUrlPreviewPanel = new System.Windows.Forms.Panel();
            this.lblBlogUrlPreview = new System.Windows.Forms.Label();
            this.BlogPageOutputPanel = new System.Windows.Forms.Panel();
            this.txtBlogOutputFile = new System.Windows.Forms.TextBox();
            this.cmdBlogOutputFileBrowse = new System.Windows.Forms.Button();
            this.lblBlogOutputFile = new System.Windows.Forms.Label();
            this.ArchivesTab = new System.Windows.Forms.TabPage();
            this.cbGenArchive = new System.Windows.Forms.CheckBox();
            this.GenArchiveGroup = new System.Windows.Forms.GroupBox();
            this.ArchiveBreakdownPanel = new System.Windows.Forms.Panel();
            this.ArchiveBreakdownGroup = new System.Windows.Forms.GroupBox();
            this.rdoArchiveByCategory = new System.Windows.Forms.RadioButton();
            this.numArchiveGroupSize = new System.Windows.Forms.NumericUpDown();
            this.numArchiveTimeCount = new System.Windows.Forms.NumericUpDown();
            this.rdoArchiveNoBreakdown = new System.Windows.Forms.RadioButton();
            this.rdoArchiveByIndex = new System.Windows.Forms.RadioButton();
            this.rdoArchiveByTime = new System.Windows.Forms.RadioButton();
            this.BreakdownLabel5 = new System.Windows.Forms.Label();
            this.BreakdownLabel4 = new System.Windows.Forms.Label();
            this.cboArchiveTimeUnit = new System.Windows.Forms.ComboBox();
            this.BreakdownLabel1 = new System.Windows.Forms.Label();
            this.ArchiveFileNamePanel = new System.Windows.Forms.Panel();
            this.ArchiveFileNameGroup = new System.Windows.Forms.GroupBox();
            this.txtArchiveFileName = new System.Windows.Forms.TextBox();
            this.cmdBrowseArchiveDir = new System.Windows.Forms.Button();
            this.txtArchiveDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ArchiveIndexFileGroupBox = new System.Windows.Forms.GroupBox();
            this.rdoSpecifyArchiveIndexFileName = new System.Windows.Forms.RadioButton();
            this.rdoInheritArchivePage = new System.Windows.Forms.RadioButton();
            this.txtArchiveIndexFile = new System.Windows.Forms.TextBox();
            this.rdoArchiveFileNameSpecify = new System.Windows.Forms.RadioButton();
            this.rdoArchiveFileNameInherit = new System.Windows.Forms.RadioButton();
            this.txtArchivePrefix = new System.Windows.Forms.TextBox();
            this.txtArchiveSuffix = new System.Windows.Forms.TextBox();
            this.BreakdownLabel2 = new System.Windows.Forms.Label();
            this.BreakdownLabel3 = new System.Windows.Forms.Label();
            this.ArchiveSelectionPanel = new System.Windows.Forms.Panel();
            this.ArchiveSelectionGroup = new System.Windows.Forms.GroupBox();
            this.rdoArchiveInverse = new System.Windows.Forms.RadioButton();
            this.rdoArchiveAll = new System.Windows.Forms.RadioButton();
            this.RssTab = new System.Windows.Forms.TabPage();
            this.lblRssIndexInfo = new System.Windows.Forms.Label();
            this.cbGenerateIndex = new System.Windows.Forms.CheckBox();
            this.CustomIndexGroup = new System.Windows.Forms.GroupBox();
            this.CustomIndexPanel = new System.Windows.Forms.Panel();
            this.txtCustomIndexOutputFile = new System.Windows.Forms.TextBox();
            this.cmdCustomIndexOutputFileBrowse = new System.Windows.Forms.Button();
            this.lblOutputFile = new System.Windows.Forms.Label();
            this.IndexUrlPreview = new System.Windows.Forms.Label();
            this.RssSepPanel = new System.Windows.Forms.Panel();
            this.cbGenerateRSS = new System.Windows.Forms.CheckBox();
            this.RssGroup = new System.Windows.Forms.GroupBox();
            this.RssOutputPanel = new System.Windows.Forms.Panel();
            this.txtRssOutputFile = new System.Windows.Forms.TextBox();
            this.cmdRssOutputFileBrowse = new System.Windows.Forms.Button();
            this.lblRssOutputFile = new System.Windows.Forms.Label();
            this.RssUrlPreview = new System.Windows.Forms.Label();
            this.ArticleTab = new System.Windows.Forms.TabPage();
            this.cbPublishArticles = new System.Windows.Forms.CheckBox();
            this.ArticlePagesGroup = new System.Windows.Forms.GroupBox();
            this.ArticlePagesPanel = new System.Windows.Forms.Panel();
            this.ArticleAutoNamePanel = new System.Windows.Forms.Panel();
            this.AutoNameGroup = new System.Windows.Forms.GroupBox();
            this.AutoNameInnerPanel = new System.Windows.Forms.Panel();
            this.cbCreateArticleSubDir = new System.Windows.Forms.CheckBox();
            this.ArticleSubDirGroup = new System.Windows.Forms.GroupBox();
            this.rdoArticleSubDirOptionC = new System.Windows.Forms.RadioButton();
            this.ArticleSubDirOptionBPanel = new System.Windows.Forms.Panel();
            this.txtArticleSubDirName = new System.Windows.Forms.TextBox();
            this.rdoArticleSubDirOptionB = new System.Windows.Forms.RadioButton();
            this.ArticleSubFileNamePanel = new System.Windows.Forms.Panel();
            this.txtArticleSubFileName = new System.Windows.Forms.TextBox();
            this.rdoArticleSubDirOptionA = new System.Windows.Forms.RadioButton();
            this.ArticleNameDynSetPanel = new System.Windows.Forms.Panel();
            this.txtArticleNameSetting = new System.Windows.Forms.TextBox();
            this.rdoArticleNameOptionC = new System.Windows.Forms.RadioButton();
            this.rdoArticleNameOptionB = new System.Windows.Forms.RadioButton();
            this.rdoArticleNameOptionA = new System.Windows.Forms.RadioButton();
            this.ArticleFileFixesPanel = new System.Windows.Forms.Panel();
            this.txtArticleFileSuffix = new System.Windows.Forms.TextBox();
            this.txtArticleFilePrefix = new System.Windows.Forms.TextBox();
            this.txtArticleFileExtension = new System.Windows.Forms.TextBox();
            this.ArticleOutputDirPanel = new System.Windows.Forms.Panel();
            this.txtArticleOutputDir = new System.Windows.Forms.TextBox();
            this.cmdArticleOutputDirBrowse = new System.Windows.Forms.Button();
            this.lblArticleUrlPreview = new System.Windows.Forms.Label();
            this.ArticleLabelPanel = new System.Windows.Forms.Panel();
            this.lblArticleFileExt = new System.Windows.Forms.Label();
            this.lblFileSuffix = new System.Windows.Forms.Label();
            this.lblArticleFilePrefix = new System.Windows.Forms.Label();
            this.lblArticleOutputDir = new System.Windows.Forms.Label();
            this.cbUploadBAFile = new System.Windows.Forms.CheckBox();
            this.FtpTab = new System.Windows.Forms.TabPage();
            this.cbUseFtp = new System.Windows.Forms.CheckBox();
            this.FtpGroup = new System.Windows.Forms.GroupBox();
            this.FtpPanel = new System.Windows.Forms.Panel();
            this.FtpDirectoriesGroup = new System.Windows.Forms.GroupBox();
            this.FtpDirectoriesPanel = new System.Windows.Forms.Panel();
            this.FtpDirectoriesRightPanel = new System.Windows.Forms.Panel();
            this.txtFtpArchivesDestDir = new System.Windows.Forms.TextBox();
            this.txtFtpArticlesDestDir = new System.Windows.Forms.TextBox();
            this.txtFtpCustomIndexDestDir = new System.Windows.Forms.TextBox();
            this.txtFtpRssDestDir = new System.Windows.Forms.TextBox();
            this.txtFtpBlogDestDir = new System.Windows.Forms.TextBox();
            this.FtpDirectoriesLeftPanel = new System.Windows.Forms.Panel();
            this.lblFtpArchivesDestDir = new System.Windows.Forms.Label();
            this.lblFtpArticlesDestDir = new System.Windows.Forms.Label();
            this.lblFtpIndexDestDir = new System.Windows.Forms.Label();
            this.lblFtpRssDestDir = new System.Windows.Forms.Label();
            this.lblFtpBlogPageDestDir = new System.Windows.Forms.Label();
            this.FtpSepPanel = new System.Windows.Forms.Panel();
            this.FtpConnectionGroup = new System.Windows.Forms.GroupBox();
            this.FtpConnectionValuesPanel = new System.Windows.Forms.Panel();
            this.txtFtpPassword = new System.Windows.Forms.TextBox();
            this.txtFtpUsername = new System.Windows.Forms.TextBox();
            this.FtpHostPanel = new System.Windows.Forms.Panel();
            this.txtFtpHost = new System.Windows.Forms.TextBox();
            this.lblFtpPort = new System.Windows.Forms.Label();
            this.txtFtpPort = new System.Windows.Forms.TextBox();
            this.FtpConnectionNamesPanel = new System.Windows.Forms.Panel();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblFtpUsername = new System.Windows.Forms.Label();
            this.lblFtpHost = new System.Windows.Forms.Label();
            this.SyncTab = new System.Windows.Forms.TabPage();
            this.SyncGroup = new System.Windows.Forms.GroupBox();
            this.SyncPanel = new System.Windows.Forms.Panel();
            this.lblSyncUrl = new System.Windows.Forms.Label();
            this.SyncSubPanel = new System.Windows.Forms.Panel();
            this.cboSyncMethod = new System.Windows.Forms.ComboBox();
            this.lblSyncMethodInfo = new System.Windows.Forms.Label();
            this.lblSyncInfo = new System.Windows.Forms.Label();
            this.cbSync = new System.Windows.Forms.CheckBox();
            this.TemplatesTab = new System.Windows.Forms.TabPage();
            this.cmdShowTemplateEditor = new System.Windows.Forms.Button();
            this.ScriptsTab = new System.Windows.Forms.TabPage();
            this.cmdShowScriptEditor = new System.Windows.Forms.Button();
            this.CustomSettingsTab = new System.Windows.Forms.TabPage();
            this.TitlePanel.SuspendLayout();
            this.OkCancelPanel.SuspendLayout();
            this.DropConfigTabs.SuspendLayout();
            this.PublishTab.SuspendLayout();
            this.WebSettingsPanel.SuspendLayout();
            this.WebSettingsGroup.SuspendLayout();
            this.WebSettingsGroupInnerPanel.SuspendLayout();
            this.BlogTab.SuspendLayout();
            this.BlogPageGroup.SuspendLayout();
            this.BlogPagePanel.SuspendLayout();
            this.BlogPageBottomPanel.SuspendLayout();
            this.SortArticlesGroup.SuspendLayout();
            this.DirectionPanel.SuspendLayout();
            this.SelectionDirectionGroup.SuspendLayout();
            this.ShowArticlesGroup.SuspendLayout();
            this.ShowArticlesPanelD.SuspendLayout();
            this.ShowArticlesPanelC.SuspendLayout();
            this.ShowArticlesPanelB.SuspendLayout();
            this.ShowArticlesPanelA.SuspendLayout();
            this.BlogUrlPreviewPanel.SuspendLayout();
            this.BlogPageOutputPanel.SuspendLayout();
            this.ArchivesTab.SuspendLayout();
            this.GenArchiveGroup.SuspendLayout();
            this.ArchiveBreakdownPanel.SuspendLayout();
            this.ArchiveBreakdownGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numArchiveGroupSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numArchiveTimeCount)).BeginInit();
            this.ArchiveFileNamePanel.SuspendLayout();
            this.ArchiveFileNameGroup.SuspendLayout();
            this.ArchiveIndexFileGroupBox.SuspendLayout();
            this.ArchiveSelectionPanel.SuspendLayout();
            this.ArchiveSelectionGroup.SuspendLayout();
            this.RssTab.SuspendLayout();
            this.CustomIndexGroup.SuspendLayout();
            this.CustomIndexPanel.SuspendLayout();
            this.RssGroup.SuspendLayout();
            this.RssOutputPanel.SuspendLayout();
            this.ArticleTab.SuspendLayout();
            this.ArticlePagesGroup.SuspendLayout();
            this.ArticlePagesPanel.SuspendLayout();
            this.ArticleAutoNamePanel.SuspendLayout();
            this.AutoNameGroup.SuspendLayout();
            this.AutoNameInnerPanel.SuspendLayout();
            this.ArticleSubDirGroup.SuspendLayout();
            this.ArticleSubDirOptionBPanel.SuspendLayout();
            this.ArticleSubFileNamePanel.SuspendLayout();
            this.ArticleNameDynSetPanel.SuspendLayout();
            this.ArticleFileFixesPanel.SuspendLayout();
            this.ArticleOutputDirPanel.SuspendLayout();
            this.ArticleLabelPanel.SuspendLayout();
            this.FtpTab.SuspendLayout();
            this.FtpGroup.SuspendLayout();
            this.FtpPanel.SuspendLayout();
            this.FtpDirectoriesGroup.SuspendLayout();
            this.FtpDirectoriesPanel.SuspendLayout();
            this.FtpDirectoriesRightPanel.SuspendLayout();
            this.FtpDirectoriesLeftPanel.SuspendLayout();
            this.FtpConnectionGroup.SuspendLayout();
            this.FtpConnectionValuesPanel.SuspendLayout();
            this.FtpHostPanel.SuspendLayout();
            this.FtpConnectionNamesPanel.SuspendLayout();
            this.SyncTab.SuspendLayout();
            this.SyncGroup.SuspendLayout();
            this.SyncPanel.SuspendLayout();
            this.SyncSubPanel.SuspendLayout();
            this.TemplatesTab.SuspendLayout();
            this.ScriptsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.TitlePanel.Controls.Add(this.DropNameLabel);
            this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitlePanel.DockPadding.Left = 5;
            this.TitlePanel.DockPadding.Right = 5;
            this.TitlePanel.DockPadding.Top = 5;
            this.TitlePanel.Location = new System.Drawing.Point(0, 0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new System.Drawing.Size(520, 36);
            this.TitlePanel.TabIndex = 0;
            // 
            // DropNameLabel
            // 
            this.DropNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DropNameLabel.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DropNameLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.DropNameLabel.Location = new System.Drawing.Point(5, 5);
            this.DropNameLabel.Name = "DropNameLabel";
            this.DropNameLabel.Size = new System.Drawing.Size(510, 31);
            this.DropNameLabel.TabIndex = 0;
            this.DropNameLabel.Text = "DropNameLabel";
            // 
            // OkCancelPanel
            // 
            this.OkCancelPanel.Controls.Add(this.cmdHelp);
            this.OkCancelPanel.Controls.Add(this.cmdOK);
            this.OkCancelPanel.Controls.Add(this.cmdCancel);
            this.OkCancelPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.OkCancelPanel.Location = new System.Drawing.Point(0, 512);
            this.OkCancelPanel.Name = "OkCancelPanel";
            this.OkCancelPanel.Size = new System.Drawing.Size(520, 40);
            this.OkCancelPanel.TabIndex = 4;
            // 
            // cmdHelp
            // 
            this.cmdHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdHelp.Location = new System.Drawing.Point(8, 8);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(64, 23);
            this.cmdHelp.TabIndex = 6;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdOK.Location = new System.Drawing.Point(376, 8);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(64, 24);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCancel.Location = new System.Drawing.Point(448, 8);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 24);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // DropConfigTabs
            // 
            this.DropConfigTabs.Controls.Add(this.PublishTab);
            this.DropConfigTabs.Controls.Add(this.BlogTab);
            this.DropConfigTabs.Controls.Add(this.ArchivesTab);
            this.DropConfigTabs.Controls.Add(this.RssTab);
            this.DropConfigTabs.Controls.Add(this.ArticleTab);
            this.DropConfigTabs.Controls.Add(this.FtpTab);
            this.DropConfigTabs.Controls.Add(this.SyncTab);
            this.DropConfigTabs.Controls.Add(this.TemplatesTab);
            this.DropConfigTabs.Controls.Add(this.ScriptsTab);
            this.DropConfigTabs.Controls.Add(this.CustomSettingsTab);
            this.DropConfigTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DropConfigTabs.Location = new System.Drawing.Point(0, 36);
            this.DropConfigTabs.Multiline = true;
            this.DropConfigTabs.Name = "DropConfigTabs";
            this.DropConfigTabs.SelectedIndex = 0;
            this.DropConfigTabs.Size = new System.Drawing.Size(520, 476);
            this.DropConfigTabs.TabIndex = 5;
            // 
            // PublishTab
            // 
            this.PublishTab.Controls.Add(this.WebSettingsPanel);
            this.PublishTab.Controls.Add(this.txtDropDesc);
            this.PublishTab.Controls.Add(this.lblDropDesc);
            this.PublishTab.Controls.Add(this.txtDropName);
            this.PublishTab.Controls.Add(this.lblDropName_);
            this.PublishTab.DockPadding.All = 8;
            this.PublishTab.Location = new System.Drawing.Point(4, 40);
            this.PublishTab.Name = "PublishTab";
            this.PublishTab.Size = new System.Drawing.Size(512, 432);
            this.PublishTab.TabIndex = 0;
            this.PublishTab.Text = "Publish Options";
            // 
            // WebSettingsPanel
            // 
            this.WebSettingsPanel.AutoScroll = true;
            this.WebSettingsPanel.Controls.Add(this.chkNotifyPBNet);
            this.WebSettingsPanel.Controls.Add(this.WebSettingsGroup);
            this.WebSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebSettingsPanel.DockPadding.Top = 8;
            this.WebSettingsPanel.Location = new System.Drawing.Point(8, 125);
            this.WebSettingsPanel.Name = "WebSettingsPanel";
            this.WebSettingsPanel.Size = new System.Drawing.Size(496, 299);
            this.WebSettingsPanel.TabIndex = 14;
            // 
            // chkNotifyPBNet
            // 
            this.chkNotifyPBNet.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkNotifyPBNet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNotifyPBNet.Location = new System.Drawing.Point(0, 240);
            this.chkNotifyPBNet.Name = "chkNotifyPBNet";
            this.chkNotifyPBNet.Size = new System.Drawing.Size(496, 24);
            this.chkNotifyPBNet.TabIndex = 12;
            this.chkNotifyPBNet.Text = "Notify blogdirectory.example when publishing blog or article (public blog)";
            // 
            // WebSettingsGroup
            // 
            this.WebSettingsGroup.Controls.Add(this.WebSettingsGroupInnerPanel);
            this.WebSettingsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.WebSettingsGroup.Location = new System.Drawing.Point(0, 8);
            this.WebSettingsGroup.Name = "WebSettingsGroup";
            this.WebSettingsGroup.Size = new System.Drawing.Size(496, 232);
            this.WebSettingsGroup.TabIndex = 11;
            this.WebSettingsGroup.TabStop = false;
            this.WebSettingsGroup.Text = "Web Settings";
            // 
            // WebSettingsGroupInnerPanel
            // 
            this.WebSettingsGroupInnerPanel.Controls.Add(this.txtArchivesDirPath);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.lblArchiveDirPath);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.txtArticlesDirPath);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.lblArticleDirPath);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.txtBlogFileDirPath);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.lblBlogFileDirPath);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.txtSiteUrl);
            this.WebSettingsGroupInnerPanel.Controls.Add(this.lblSiteUrl);
            this.WebSettingsGroupInnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebSettingsGroupInnerPanel.DockPadding.All = 8;
            this.WebSettingsGroupInnerPanel.Location = new System.Drawing.Point(3, 17);
            this.WebSettingsGroupInnerPanel.Name = "WebSettingsGroupInnerPanel";
            this.WebSettingsGroupInnerPanel.Size = new System.Drawing.Size(490, 212);
            this.WebSettingsGroupInnerPanel.TabIndex = 0;
            // 
            // txtArchivesDirPath
            // 
            this.txtArchivesDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtArchivesDirPath.Location = new System.Drawing.Point(8, 176);
            this.txtArchivesDirPath.Name = "txtArchivesDirPath";
            this.txtArchivesDirPath.Size = new System.Drawing.Size(474, 21);
            this.txtArchivesDirPath.TabIndex = 10;
            this.txtArchivesDirPath.Text = "http:// ... /archives/";
            this.txtArchivesDirPath.TextChanged += new System.EventHandler(this.txtArchivesDirPath_TextChanged);
            this.txtArchivesDirPath.Enter += new System.EventHandler(this.txtArchivesDirPath_Enter);
            // 
            // lblArchiveDirPath
            // 
            this.lblArchiveDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblArchiveDirPath.Location = new System.Drawing.Point(8, 154);
            this.lblArchiveDirPath.Name = "lblArchiveDirPath";
            this.lblArchiveDirPath.Size = new System.Drawing.Size(474, 22);
            this.lblArchiveDirPath.TabIndex = 9;
            this.lblArchiveDirPath.Text = "Archive Pages HTTP Directory Path:";
            this.lblArchiveDirPath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtArticlesDirPath
            // 
            this.txtArticlesDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtArticlesDirPath.Location = new System.Drawing.Point(8, 133);
            this.txtArticlesDirPath.Name = "txtArticlesDirPath";
            this.txtArticlesDirPath.Size = new System.Drawing.Size(474, 21);
            this.txtArticlesDirPath.TabIndex = 8;
            this.txtArticlesDirPath.Text = "http:// ... /articles/";
            this.txtArticlesDirPath.TextChanged += new System.EventHandler(this.txtArticlesDirPath_TextChanged);
            this.txtArticlesDirPath.Enter += new System.EventHandler(this.txtArticlesDirPath_Enter);
            // 
            // lblArticleDirPath
            // 
            this.lblArticleDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblArticleDirPath.Location = new System.Drawing.Point(8, 109);
            this.lblArticleDirPath.Name = "lblArticleDirPath";
            this.lblArticleDirPath.Size = new System.Drawing.Size(474, 24);
            this.lblArticleDirPath.TabIndex = 7;
            this.lblArticleDirPath.Text = "Article Pages HTTP Directory Path:";
            this.lblArticleDirPath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtBlogFileDirPath
            // 
            this.txtBlogFileDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtBlogFileDirPath.Location = new System.Drawing.Point(8, 88);
            this.txtBlogFileDirPath.Name = "txtBlogFileDirPath";
            this.txtBlogFileDirPath.Size = new System.Drawing.Size(474, 21);
            this.txtBlogFileDirPath.TabIndex = 6;
            this.txtBlogFileDirPath.Text = "http:// ... /";
            this.txtBlogFileDirPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBlogFileDirPath_KeyDown);
            this.txtBlogFileDirPath.TextChanged += new System.EventHandler(this.txtBlogFileDirPath_TextChanged);
            this.txtBlogFileDirPath.Enter += new System.EventHandler(this.txtBlogFileDirPath_Enter);
            // 
            // lblBlogFileDirPath
            // 
            this.lblBlogFileDirPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBlogFileDirPath.Location = new System.Drawing.Point(8, 52);
            this.lblBlogFileDirPath.Name = "lblBlogFileDirPath";
            this.lblBlogFileDirPath.Size = new System.Drawing.Size(474, 36);
            this.lblBlogFileDirPath.TabIndex = 5;
            this.lblBlogFileDirPath.Text = "Blog File HTTP Directory Path (e.g. if publishing to \"http://mysite.com/blog.html" +
                "\", then the path is \"http://mysite.com/\", including the trailing slash):";
            this.lblBlogFileDirPath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtSiteUrl
            // 
            this.txtSiteUrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSiteUrl.Location = new System.Drawing.Point(8, 31);
            this.txtSiteUrl.Name = "txtSiteUrl";
            this.txtSiteUrl.Size = new System.Drawing.Size(474, 21);
            this.txtSiteUrl.TabIndex = 4;
            this.txtSiteUrl.Text = "http:// ... /";
            this.txtSiteUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSiteUrl_KeyDown);
            this.txtSiteUrl.TextChanged += new System.EventHandler(this.txtSiteUrl_TextChanged);
            this.txtSiteUrl.Enter += new System.EventHandler(this.txtSiteUrl_Enter);
            // 
            // lblSiteUrl
            // 
            this.lblSiteUrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSiteUrl.Location = new System.Drawing.Point(8, 8);
            this.lblSiteUrl.Name = "lblSiteUrl";
            this.lblSiteUrl.Size = new System.Drawing.Size(474, 23);
            this.lblSiteUrl.TabIndex = 3;
            this.lblSiteUrl.Text = "Viewable Site URL (when published; e.g. \"http://www.mysite.com/blog.html\"):";
            this.lblSiteUrl.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtDropDesc
            // 
            this.txtDropDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDropDesc.Location = new System.Drawing.Point(8, 69);
            this.txtDropDesc.Multiline = true;
            this.txtDropDesc.Name = "txtDropDesc";
            this.txtDropDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDropDesc.Size = new System.Drawing.Size(496, 56);
            this.txtDropDesc.TabIndex = 13;
            this.txtDropDesc.Text = "";
            // 
            // lblDropDesc
            // 
            this.lblDropDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDropDesc.Location = new System.Drawing.Point(8, 45);
            this.lblDropDesc.Name = "lblDropDesc";
            this.lblDropDesc.Size = new System.Drawing.Size(496, 24);
            this.lblDropDesc.TabIndex = 12;
            this.lblDropDesc.Text = "Drop Description";
            this.lblDropDesc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtDropName
            // 
            this.txtDropName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDropName.Location = new System.Drawing.Point(8, 24);
            this.txtDropName.Name = "txtDropName";
            this.txtDropName.Size = new System.Drawing.Size(496, 21);
            this.txtDropName.TabIndex = 11;
            this.txtDropName.Text = "";
            this.txtDropName.TextChanged += new System.EventHandler(this.txtDropName_TextChanged);
            this.txtDropName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDropName_KeyUp);
            // 
            // lblDropName_
            // 
            this.lblDropName_.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDropName_.Location = new System.Drawing.Point(8, 8);
            this.lblDropName_.Name = "lblDropName_";
            this.lblDropName_.Size = new System.Drawing.Size(496, 16);
            this.lblDropName_.TabIndex = 15;
            this.lblDropName_.Text = "Drop Name";
            this.lblDropName_.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // BlogTab
            // 
            this.BlogTab.AutoScroll = true;
            this.BlogTab.Controls.Add(this.cbGenBlog);
            this.BlogTab.Controls.Add(this.BlogPageGroup);
            this.BlogTab.DockPadding.All = 8;
            this.BlogTab.Location = new System.Drawing.Point(4, 40);
            this.BlogTab.Name = "BlogTab";
            this.BlogTab.Size = new System.Drawing.Size(512, 432);
            this.BlogTab.TabIndex = 4;
            this.BlogTab.Text = "Blog Page";
            // 
            // cbGenBlog
            // 
            this.cbGenBlog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbGenBlog.Location = new System.Drawing.Point(16, 8);
            this.cbGenBlog.Name = "cbGenBlog";
            this.cbGenBlog.Size = new System.Drawing.Size(128, 16);
            this.cbGenBlog.TabIndex = 1;
            this.cbGenBlog.Text = "Generate Blog Page";
            this.cbGenBlog.CheckedChanged += new System.EventHandler(this.cbGenBlog_CheckedChanged);
            // 
            // BlogPageGroup
            // 
            this.BlogPageGroup.Controls.Add(this.BlogPagePanel);
            this.BlogPageGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.BlogPageGroup.Location = new System.Drawing.Point(8, 8);
            this.BlogPageGroup.Name = "BlogPageGroup";
            this.BlogPageGroup.Size = new System.Drawing.Size(496, 368);
            this.BlogPageGroup.TabIndex = 0;
            this.BlogPageGroup.TabStop = false;
            this.BlogPageGroup.Text = "groupBox1";
            // 
            // BlogPagePanel
            // 
            this.BlogPagePanel.AutoScroll = true;
            this.BlogPagePanel.Controls.Add(this.BlogPageBottomPanel);
            this.BlogPagePanel.Controls.Add(this.SortArticlesGroup);
            this.BlogPagePanel.Controls.Add(this.ShowArticlesGroup);
            this.BlogPagePanel.Controls.Add(this.BlogUrlPreviewPanel);
            this.BlogPagePanel.Controls.Add(this.BlogPageOutputPanel);
            this.BlogPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BlogPagePanel.DockPadding.All = 8;
            this.BlogPagePanel.Location = new System.Drawing.Point(3, 17);
            this.BlogPagePanel.Name = "BlogPagePanel";
            this.BlogPagePanel.Size = new System.Drawing.Size(490, 348);
            this.BlogPagePanel.TabIndex = 0;
            // 
            // BlogPageBottomPanel
            // 
            this.BlogPageBottomPanel.Controls.Add(this.cbGenBlogFileDrops);
            this.BlogPageBottomPanel.Controls.Add(this.cbGenBlogFile);
            this.BlogPageBottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BlogPageBottomPanel.Location = new System.Drawing.Point(8, 288);
            this.BlogPageBottomPanel.Name = "BlogPageBottomPanel";
            this.BlogPageBottomPanel.Size = new System.Drawing.Size(474, 48);
            this.BlogPageBottomPanel.TabIndex = 4;
            // 
            // cbGenBlogFileDrops
            // 
            this.cbGenBlogFileDrops.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbGenBlogFileDrops.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbGenBlogFileDrops.Location = new System.Drawing.Point(0, 24);
            this.cbGenBlogFileDrops.Name = "cbGenBlogFileDrops";
            this.cbGenBlogFileDrops.Size = new System.Drawing.Size(474, 16);
            this.cbGenBlogFileDrops.TabIndex = 2;
            this.cbGenBlogFileDrops.Text = "Store publish (drop) options in generated .blog file";
            // 
            // cbGenBlogFile
            // 
            this.cbGenBlogFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbGenBlogFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbGenBlogFile.Location = new System.Drawing.Point(0, 0);
            this.cbGenBlogFile.Name = "cbGenBlogFile";
            this.cbGenBlogFile.Size = new System.Drawing.Size(474, 24);
            this.cbGenBlogFile.TabIndex = 0;
            this.cbGenBlogFile.Text = "Generate .blog file for archiving and synchronization";
            this.cbGenBlogFile.CheckedChanged += new System.EventHandler(this.cbGenBlogFile_CheckedChanged);
            // 
            // SortArticlesGroup
            // 
            this.SortArticlesGroup.Controls.Add(this.rdoSortByUI);
            this.SortArticlesGroup.Controls.Add(this.rdoSortByIndex);
            this.SortArticlesGroup.Controls.Add(this.rdoSortByPublishDate);
            this.SortArticlesGroup.Controls.Add(this.rdoSortByModifiedDate);
            this.SortArticlesGroup.Controls.Add(this.rdoSortByCreateDate);
            this.SortArticlesGroup.Controls.Add(this.DirectionPanel);
            this.SortArticlesGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.SortArticlesGroup.Location = new System.Drawing.Point(8, 184);
            this.SortArticlesGroup.Name = "SortArticlesGroup";
            this.SortArticlesGroup.Size = new System.Drawing.Size(474, 104);
            this.SortArticlesGroup.TabIndex = 3;
            this.SortArticlesGroup.TabStop = false;
            this.SortArticlesGroup.Text = "Sort Articles:";
            // 
            // rdoSortByUI
            // 
            this.rdoSortByUI.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoSortByUI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoSortByUI.Location = new System.Drawing.Point(3, 81);
            this.rdoSortByUI.Name = "rdoSortByUI";
            this.rdoSortByUI.Size = new System.Drawing.Size(340, 16);
            this.rdoSortByUI.TabIndex = 5;
            this.rdoSortByUI.Text = "by User Interface (when visible)";
            this.rdoSortByUI.CheckedChanged += new System.EventHandler(this.rdoSortByUI_CheckedChanged);
            // 
            // rdoSortByIndex
            // 
            this.rdoSortByIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoSortByIndex.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoSortByIndex.Location = new System.Drawing.Point(3, 65);
            this.rdoSortByIndex.Name = "rdoSortByIndex";
            this.rdoSortByIndex.Size = new System.Drawing.Size(340, 16);
            this.rdoSortByIndex.TabIndex = 4;
            this.rdoSortByIndex.Text = "by index (no sorting)";
            this.rdoSortByIndex.CheckedChanged += new System.EventHandler(this.rdoSortByIndex_CheckedChanged);
            // 
            // rdoSortByPublishDate
            // 
            this.rdoSortByPublishDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoSortByPublishDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoSortByPublishDate.Location = new System.Drawing.Point(3, 49);
            this.rdoSortByPublishDate.Name = "rdoSortByPublishDate";
            this.rdoSortByPublishDate.Size = new System.Drawing.Size(340, 16);
            this.rdoSortByPublishDate.TabIndex = 3;
            this.rdoSortByPublishDate.Text = "by Publish Date";
            this.rdoSortByPublishDate.CheckedChanged += new System.EventHandler(this.rdoSortByPublishDate_CheckedChanged);
            // 
            // rdoSortByModifiedDate
            // 
            this.rdoSortByModifiedDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoSortByModifiedDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoSortByModifiedDate.Location = new System.Drawing.Point(3, 33);
            this.rdoSortByModifiedDate.Name = "rdoSortByModifiedDate";
            this.rdoSortByModifiedDate.Size = new System.Drawing.Size(340, 16);
            this.rdoSortByModifiedDate.TabIndex = 2;
            this.rdoSortByModifiedDate.Text = "by Modified Date";
            this.rdoSortByModifiedDate.CheckedChanged += new System.EventHandler(this.rdoSortByModifiedDate_CheckedChanged);
            // 
            // rdoSortByCreateDate
            // 
            this.rdoSortByCreateDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoSortByCreateDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoSortByCreateDate.Location = new System.Drawing.Point(3, 17);
            this.rdoSortByCreateDate.Name = "rdoSortByCreateDate";
            this.rdoSortByCreateDate.Size = new System.Drawing.Size(340, 16);
            this.rdoSortByCreateDate.TabIndex = 1;
            this.rdoSortByCreateDate.Text = "by Create Date";
            this.rdoSortByCreateDate.CheckedChanged += new System.EventHandler(this.rdoSortByCreateDate_CheckedChanged);
            // 
            // DirectionPanel
            // 
            this.DirectionPanel.Controls.Add(this.SelectionDirectionGroup);
            this.DirectionPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.DirectionPanel.Location = new System.Drawing.Point(343, 17);
            this.DirectionPanel.Name = "DirectionPanel";
            this.DirectionPanel.Size = new System.Drawing.Size(128, 84);
            this.DirectionPanel.TabIndex = 6;
            // 
            // SelectionDirectionGroup
            // 
            this.SelectionDirectionGroup.Controls.Add(this.rdoAscending);
            this.SelectionDirectionGroup.Controls.Add(this.rdoDescending);
            this.SelectionDirectionGroup.Location = new System.Drawing.Point(8, 16);
            this.SelectionDirectionGroup.Name = "SelectionDirectionGroup";
            this.SelectionDirectionGroup.Size = new System.Drawing.Size(104, 56);
            this.SelectionDirectionGroup.TabIndex = 1;
            this.SelectionDirectionGroup.TabStop = false;
            this.SelectionDirectionGroup.Text = "Direction";
            // 
            // rdoAscending
            // 
            this.rdoAscending.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoAscending.Location = new System.Drawing.Point(8, 16);
            this.rdoAscending.Name = "rdoAscending";
            this.rdoAscending.Size = new System.Drawing.Size(88, 16);
            this.rdoAscending.TabIndex = 0;
            this.rdoAscending.Text = "Ascending";
            this.rdoAscending.CheckedChanged += new System.EventHandler(this.rdoAscending_CheckedChanged);
            // 
            // rdoDescending
            // 
            this.rdoDescending.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoDescending.Location = new System.Drawing.Point(8, 32);
            this.rdoDescending.Name = "rdoDescending";
            this.rdoDescending.Size = new System.Drawing.Size(88, 16);
            this.rdoDescending.TabIndex = 1;
            this.rdoDescending.Text = "Descending";
            this.rdoDescending.CheckedChanged += new System.EventHandler(this.rdoDescending_CheckedChanged);
            // 
            // ShowArticlesGroup
            // 
            this.ShowArticlesGroup.Controls.Add(this.ShowArticlesPanelD);
            this.ShowArticlesGroup.Controls.Add(this.ShowArticlesPanelC);
            this.ShowArticlesGroup.Controls.Add(this.ShowArticlesPanelB);
            this.ShowArticlesGroup.Controls.Add(this.ShowArticlesPanelA);
            this.ShowArticlesGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowArticlesGroup.Location = new System.Drawing.Point(8, 56);
            this.ShowArticlesGroup.Name = "ShowArticlesGroup";
            this.ShowArticlesGroup.Size = new System.Drawing.Size(474, 128);
            this.ShowArticlesGroup.TabIndex = 1;
            this.ShowArticlesGroup.TabStop = false;
            this.ShowArticlesGroup.Text = "Select Articles:";
            // 
            // ShowArticlesPanelD
            // 
            this.ShowArticlesPanelD.Controls.Add(this.rdoShowArticlesD);
            this.ShowArticlesPanelD.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowArticlesPanelD.DockPadding.Left = 8;
            this.ShowArticlesPanelD.Location = new System.Drawing.Point(3, 89);
            this.ShowArticlesPanelD.Name = "ShowArticlesPanelD";
            this.ShowArticlesPanelD.Size = new System.Drawing.Size(468, 24);
            this.ShowArticlesPanelD.TabIndex = 3;
            // 
            // rdoShowArticlesD
            // 
            this.rdoShowArticlesD.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdoShowArticlesD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoShowArticlesD.Location = new System.Drawing.Point(8, 0);
            this.rdoShowArticlesD.Name = "rdoShowArticlesD";
            this.rdoShowArticlesD.Size = new System.Drawing.Size(200, 24);
            this.rdoShowArticlesD.TabIndex = 0;
            this.rdoShowArticlesD.Text = "All visible articles in User Interface";
            this.rdoShowArticlesD.CheckedChanged += new System.EventHandler(this.rdoShowArticlesD_CheckedChanged);
            // 
            // ShowArticlesPanelC
            // 
            this.ShowArticlesPanelC.Controls.Add(this.rdoShowArticlesC);
            this.ShowArticlesPanelC.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowArticlesPanelC.DockPadding.Left = 8;
            this.ShowArticlesPanelC.Location = new System.Drawing.Point(3, 65);
            this.ShowArticlesPanelC.Name = "ShowArticlesPanelC";
            this.ShowArticlesPanelC.Size = new System.Drawing.Size(468, 24);
            this.ShowArticlesPanelC.TabIndex = 2;
            // 
            // rdoShowArticlesC
            // 
            this.rdoShowArticlesC.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdoShowArticlesC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoShowArticlesC.Location = new System.Drawing.Point(8, 0);
            this.rdoShowArticlesC.Name = "rdoShowArticlesC";
            this.rdoShowArticlesC.Size = new System.Drawing.Size(200, 24);
            this.rdoShowArticlesC.TabIndex = 0;
            this.rdoShowArticlesC.Text = "All published articles";
            this.rdoShowArticlesC.CheckedChanged += new System.EventHandler(this.rdoShowArticlesC_CheckedChanged);
            // 
            // ShowArticlesPanelB
            // 
            this.ShowArticlesPanelB.Controls.Add(this.lblShowArticlesBC);
            this.ShowArticlesPanelB.Controls.Add(this.cboShowArticlesBB);
            this.ShowArticlesPanelB.Controls.Add(this.txtShowArticlesBA);
            this.ShowArticlesPanelB.Controls.Add(this.rdoShowArticlesB);
            this.ShowArticlesPanelB.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowArticlesPanelB.DockPadding.Left = 8;
            this.ShowArticlesPanelB.Location = new System.Drawing.Point(3, 41);
            this.ShowArticlesPanelB.Name = "ShowArticlesPanelB";
            this.ShowArticlesPanelB.Size = new System.Drawing.Size(468, 24);
            this.ShowArticlesPanelB.TabIndex = 1;
            // 
            // lblShowArticlesBC
            // 
            this.lblShowArticlesBC.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblShowArticlesBC.Location = new System.Drawing.Point(248, 0);
            this.lblShowArticlesBC.Name = "lblShowArticlesBC";
            this.lblShowArticlesBC.Size = new System.Drawing.Size(40, 24);
            this.lblShowArticlesBC.TabIndex = 3;
            this.lblShowArticlesBC.Text = "articles";
            this.lblShowArticlesBC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboShowArticlesBB
            // 
            this.cboShowArticlesBB.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboShowArticlesBB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShowArticlesBB.Items.AddRange(new object[] {
                                                                   "published",
                                                                   "published or modified"});
            this.cboShowArticlesBB.Location = new System.Drawing.Point(104, 0);
            this.cboShowArticlesBB.Name = "cboShowArticlesBB";
            this.cboShowArticlesBB.Size = new System.Drawing.Size(144, 21);
            this.cboShowArticlesBB.TabIndex = 2;
            this.cboShowArticlesBB.SelectedIndexChanged += new System.EventHandler(this.cboShowArticlesBB_SelectedIndexChanged);
            // 
            // txtShowArticlesBA
            // 
            this.txtShowArticlesBA.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtShowArticlesBA.Location = new System.Drawing.Point(72, 0);
            this.txtShowArticlesBA.Name = "txtShowArticlesBA";
            this.txtShowArticlesBA.Size = new System.Drawing.Size(32, 21);
            this.txtShowArticlesBA.TabIndex = 1;
            this.txtShowArticlesBA.Text = "20";
            this.txtShowArticlesBA.TextChanged += new System.EventHandler(this.txtShowArticlesBA_TextChanged);
            // 
            // rdoShowArticlesB
            // 
            this.rdoShowArticlesB.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdoShowArticlesB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoShowArticlesB.Location = new System.Drawing.Point(8, 0);
            this.rdoShowArticlesB.Name = "rdoShowArticlesB";
            this.rdoShowArticlesB.Size = new System.Drawing.Size(64, 24);
            this.rdoShowArticlesB.TabIndex = 0;
            this.rdoShowArticlesB.Text = "The last";
            this.rdoShowArticlesB.CheckedChanged += new System.EventHandler(this.rdoShowArticlesB_CheckedChanged);
            // 
            // ShowArticlesPanelA
            // 
            this.ShowArticlesPanelA.Controls.Add(this.cboShowArticlesAD);
            this.ShowArticlesPanelA.Controls.Add(this.txtShowArticlesAC);
            this.ShowArticlesPanelA.Controls.Add(this.lblShowArticlesAB);
            this.ShowArticlesPanelA.Controls.Add(this.cboShowArticlesAA);
            this.ShowArticlesPanelA.Controls.Add(this.rdoShowArticlesA);
            this.ShowArticlesPanelA.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowArticlesPanelA.DockPadding.Left = 8;
            this.ShowArticlesPanelA.Location = new System.Drawing.Point(3, 17);
            this.ShowArticlesPanelA.Name = "ShowArticlesPanelA";
            this.ShowArticlesPanelA.Size = new System.Drawing.Size(468, 24);
            this.ShowArticlesPanelA.TabIndex = 0;
            // 
            // cboShowArticlesAD
            // 
            this.cboShowArticlesAD.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboShowArticlesAD.Items.AddRange(new object[] {
                                                                   "minutes",
                                                                   "hours",
                                                                   "days",
                                                                   "weeks",
                                                                   "months",
                                                                   "years"});
            this.cboShowArticlesAD.Location = new System.Drawing.Point(328, 0);
            this.cboShowArticlesAD.Name = "cboShowArticlesAD";
            this.cboShowArticlesAD.Size = new System.Drawing.Size(72, 21);
            this.cboShowArticlesAD.TabIndex = 5;
            this.cboShowArticlesAD.Text = "days";
            this.cboShowArticlesAD.SelectedIndexChanged += new System.EventHandler(this.cboShowArticlesAD_SelectedIndexChanged);
            // 
            // txtShowArticlesAC
            // 
            this.txtShowArticlesAC.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtShowArticlesAC.Location = new System.Drawing.Point(296, 0);
            this.txtShowArticlesAC.Name = "txtShowArticlesAC";
            this.txtShowArticlesAC.Size = new System.Drawing.Size(32, 21);
            this.txtShowArticlesAC.TabIndex = 4;
            this.txtShowArticlesAC.Text = "7";
            this.txtShowArticlesAC.TextChanged += new System.EventHandler(this.txtShowArticlesAC_TextChanged);
            // 
            // lblShowArticlesAB
            // 
            this.lblShowArticlesAB.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblShowArticlesAB.Location = new System.Drawing.Point(232, 0);
            this.lblShowArticlesAB.Name = "lblShowArticlesAB";
            this.lblShowArticlesAB.Size = new System.Drawing.Size(64, 24);
            this.lblShowArticlesAB.TabIndex = 3;
            this.lblShowArticlesAB.Text = " in the last ";
            this.lblShowArticlesAB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboShowArticlesAA
            // 
            this.cboShowArticlesAA.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboShowArticlesAA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShowArticlesAA.Items.AddRange(new object[] {
                                                                   "published",
                                                                   "published or modified"});
            this.cboShowArticlesAA.Location = new System.Drawing.Point(88, 0);
            this.cboShowArticlesAA.Name = "cboShowArticlesAA";
            this.cboShowArticlesAA.Size = new System.Drawing.Size(144, 20);
            this.cboShowArticlesAA.TabIndex = 2;
            this.cboShowArticlesAA.SelectedIndexChanged += new System.EventHandler(this.cboShowArticlesAA_SelectedIndexChanged);
            // 
            // rdoShowArticlesA
            // 
            this.rdoShowArticlesA.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdoShowArticlesA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoShowArticlesA.Location = new System.Drawing.Point(8, 0);
            this.rdoShowArticlesA.Name = "rdoShowArticlesA";
            this.rdoShowArticlesA.Size = new System.Drawing.Size(80, 24);
            this.rdoShowArticlesA.TabIndex = 1;
            this.rdoShowArticlesA.Text = "All articles";
            this.rdoShowArticlesA.CheckedChanged += new System.EventHandler(this.rdoShowArticlesA_CheckedChanged);
            // 
            // BlogUrlPreviewPanel
            // 
            this.BlogUrlPreviewPanel.Controls.Add(this.lblBlogUrlPreview);
            this.BlogUrlPreviewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BlogUrlPreviewPanel.Location = new System.Drawing.Point(8, 40);
            this.BlogUrlPreviewPanel.Name = "BlogUrlPreviewPanel";
            this.BlogUrlPreviewPanel.Size = new System.Drawing.Size(474, 16);
            this.BlogUrlPreviewPanel.TabIndex = 2;
            // 
            // lblBlogUrlPreview
            // 
            this.lblBlogUrlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBlogUrlPreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblBlogUrlPreview.Location = new System.Drawing.Point(0, 0);
            this.lblBlogUrlPreview.Name = "lblBlogUrlPreview";
            this.lblBlogUrlPreview.Size = new System.Drawing.Size(474, 16);
            this.lblBlogUrlPreview.TabIndex = 0;
            this.lblBlogUrlPreview.Text = "http:// ... /index.htm";
            this.lblBlogUrlPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BlogPageOutputPanel
            // 
            this.BlogPageOutputPanel.Controls.Add(this.txtBlogOutputFile);
            this.BlogPageOutputPanel.Controls.Add(this.cmdBlogOutputFileBrowse);
            this.BlogPageOutputPanel.Controls.Add(this.lblBlogOutputFile);
            this.BlogPageOutputPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BlogPageOutputPanel.DockPadding.Top = 8;
            this.BlogPageOutputPanel.Location = new System.Drawing.Point(8, 8);
            this.BlogPageOutputPanel.Name = "BlogPageOutputPanel";
            this.BlogPageOutputPanel.Size = new System.Drawing.Size(474, 32);
            this.BlogPageOutputPanel.TabIndex = 0;
            // 
            // txtBlogOutputFile
            // 
            this.txtBlogOutputFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBlogOutputFile.Location = new System.Drawing.Point(72, 8);
            this.txtBlogOutputFile.Name = "txtBlogOutputFile";
            this.txtBlogOutputFile.Size = new System.Drawing.Size(330, 21);
            this.txtBlogOutputFile.TabIndex = 1;
            this.txtBlogOutputFile.Text = "C:\\blog\\output\\index.htm";
            this.txtBlogOutputFile.TextChanged += new System.EventHandler(this.txtBlogOutputFile_TextChanged);
            this.txtBlogOutputFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBlogOutputFile_KeyUp);
            // 
            // cmdBlogOutputFileBrowse
            // 
            this.cmdBlogOutputFileBrowse.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdBlogOutputFileBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdBlogOutputFileBrowse.Location = new System.Drawing.Point(402, 8);
            this.cmdBlogOutputFileBrowse.Name = "cmdBlogOutputFileBrowse";
            this.cmdBlogOutputFileBrowse.Size = new System.Drawing.Size(72, 24);
            this.cmdBlogOutputFileBrowse.TabIndex = 2;
            this.cmdBlogOutputFileBrowse.Text = "Browse...";
            this.cmdBlogOutputFileBrowse.Click += new System.EventHandler(this.cmdBlogOutputFileBrowse_Click);
            // 
            // lblBlogOutputFile
            // 
            this.lblBlogOutputFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBlogOutputFile.Location = new System.Drawing.Point(0, 8);
            this.lblBlogOutputFile.Name = "lblBlogOutputFile";
            this.lblBlogOutputFile.Size = new System.Drawing.Size(72, 24);
            this.lblBlogOutputFile.TabIndex = 0;
            this.lblBlogOutputFile.Text = "Output File:";
            // 
            // ArchivesTab
            // 
            this.ArchivesTab.AutoScroll = true;
            this.ArchivesTab.Controls.Add(this.cbGenArchive);
            this.ArchivesTab.Controls.Add(this.GenArchiveGroup);
            this.ArchivesTab.DockPadding.All = 8;
            this.ArchivesTab.Location = new System.Drawing.Point(4, 40);
            this.ArchivesTab.Name = "ArchivesTab";
            this.ArchivesTab.Size = new System.Drawing.Size(512, 432);
            this.ArchivesTab.TabIndex = 9;
            this.ArchivesTab.Text = "Archives";
            this.ArchivesTab.Click += new System.EventHandler(this.ArchivesTab_Click);
            // 
            // cbGenArchive
            // 
            this.cbGenArchive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbGenArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cbGenArchive.Location = new System.Drawing.Point(16, 8);
            this.cbGenArchive.Name = "cbGenArchive";
            this.cbGenArchive.Size = new System.Drawing.Size(112, 16);
            this.cbGenArchive.TabIndex = 2;
            this.cbGenArchive.Text = "Generate archive";
            this.cbGenArchive.CheckedChanged += new System.EventHandler(this.cbGenArchive_CheckedChanged);
            // 
            // GenArchiveGroup
            // 
            this.GenArchiveGroup.Controls.Add(this.ArchiveFileNamePanel);
            this.GenArchiveGroup.Controls.Add(this.ArchiveBreakdownPanel);
            this.GenArchiveGroup.Controls.Add(this.ArchiveSelectionPanel);
            this.GenArchiveGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.GenArchiveGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GenArchiveGroup.Location = new System.Drawing.Point(8, 8);
            this.GenArchiveGroup.Name = "GenArchiveGroup";
            this.GenArchiveGroup.Size = new System.Drawing.Size(496, 416);
            this.GenArchiveGroup.TabIndex = 2;
            this.GenArchiveGroup.TabStop = false;
            // 
            // ArchiveBreakdownPanel
            // 
            this.ArchiveBreakdownPanel.AutoScroll = true;
            this.ArchiveBreakdownPanel.Controls.Add(this.ArchiveBreakdownGroup);
            this.ArchiveBreakdownPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArchiveBreakdownPanel.DockPadding.Bottom = 4;
            this.ArchiveBreakdownPanel.DockPadding.Left = 8;
            this.ArchiveBreakdownPanel.DockPadding.Right = 8;
            this.ArchiveBreakdownPanel.DockPadding.Top = 4;
            this.ArchiveBreakdownPanel.Location = new System.Drawing.Point(3, 80);
            this.ArchiveBreakdownPanel.Name = "ArchiveBreakdownPanel";
            this.ArchiveBreakdownPanel.Size = new System.Drawing.Size(490, 168);
            this.ArchiveBreakdownPanel.TabIndex = 5;
            // 
            // ArchiveBreakdownGroup
            // 
            this.ArchiveBreakdownGroup.Controls.Add(this.rdoArchiveByCategory);
            this.ArchiveBreakdownGroup.Controls.Add(this.numArchiveGroupSize);
            this.ArchiveBreakdownGroup.Controls.Add(this.numArchiveTimeCount);
            this.ArchiveBreakdownGroup.Controls.Add(this.rdoArchiveNoBreakdown);
            this.ArchiveBreakdownGroup.Controls.Add(this.rdoArchiveByIndex);
            this.ArchiveBreakdownGroup.Controls.Add(this.rdoArchiveByTime);
            this.ArchiveBreakdownGroup.Controls.Add(this.BreakdownLabel5);
            this.ArchiveBreakdownGroup.Controls.Add(this.BreakdownLabel4);
            this.ArchiveBreakdownGroup.Controls.Add(this.cboArchiveTimeUnit);
            this.ArchiveBreakdownGroup.Controls.Add(this.BreakdownLabel1);
            this.ArchiveBreakdownGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArchiveBreakdownGroup.Location = new System.Drawing.Point(8, 4);
            this.ArchiveBreakdownGroup.Name = "ArchiveBreakdownGroup";
            this.ArchiveBreakdownGroup.Size = new System.Drawing.Size(474, 160);
            this.ArchiveBreakdownGroup.TabIndex = 4;
            this.ArchiveBreakdownGroup.TabStop = false;
            this.ArchiveBreakdownGroup.Text = "Breakdown";
            // 
            // rdoArchiveByCategory
            // 
            this.rdoArchiveByCategory.Location = new System.Drawing.Point(16, 16);
            this.rdoArchiveByCategory.Name = "rdoArchiveByCategory";
            this.rdoArchiveByCategory.Size = new System.Drawing.Size(216, 24);
            this.rdoArchiveByCategory.TabIndex = 22;
            this.rdoArchiveByCategory.Text = "Create archives grouped by category";
            this.rdoArchiveByCategory.CheckedChanged += new System.EventHandler(this.rdoArchiveByCategory_CheckedChanged);
            // 
            // numArchiveGroupSize
            // 
            this.numArchiveGroupSize.Location = new System.Drawing.Point(88, 112);
            this.numArchiveGroupSize.Maximum = new System.Decimal(new int[] {
                                                                                1000,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numArchiveGroupSize.Name = "numArchiveGroupSize";
            this.numArchiveGroupSize.Size = new System.Drawing.Size(64, 21);
            this.numArchiveGroupSize.TabIndex = 21;
            this.numArchiveGroupSize.Value = new System.Decimal(new int[] {
                                                                              100,
                                                                              0,
                                                                              0,
                                                                              0});
            // 
            // numArchiveTimeCount
            // 
            this.numArchiveTimeCount.Location = new System.Drawing.Point(88, 64);
            this.numArchiveTimeCount.Maximum = new System.Decimal(new int[] {
                                                                                1000,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numArchiveTimeCount.Name = "numArchiveTimeCount";
            this.numArchiveTimeCount.Size = new System.Drawing.Size(64, 21);
            this.numArchiveTimeCount.TabIndex = 20;
            this.numArchiveTimeCount.Value = new System.Decimal(new int[] {
                                                                              1,
                                                                              0,
                                                                              0,
                                                                              0});
            // 
            // rdoArchiveNoBreakdown
            // 
            this.rdoArchiveNoBreakdown.Checked = true;
            this.rdoArchiveNoBreakdown.Location = new System.Drawing.Point(16, 136);
            this.rdoArchiveNoBreakdown.Name = "rdoArchiveNoBreakdown";
            this.rdoArchiveNoBreakdown.Size = new System.Drawing.Size(288, 16);
            this.rdoArchiveNoBreakdown.TabIndex = 19;
            this.rdoArchiveNoBreakdown.TabStop = true;
            this.rdoArchiveNoBreakdown.Text = "Do not break down (produce single archive index)";
            this.rdoArchiveNoBreakdown.CheckedChanged += new System.EventHandler(this.rdoArchiveNoBreakdown_CheckedChanged);
            // 
            // rdoArchiveByIndex
            // 
            this.rdoArchiveByIndex.Location = new System.Drawing.Point(16, 88);
            this.rdoArchiveByIndex.Name = "rdoArchiveByIndex";
            this.rdoArchiveByIndex.Size = new System.Drawing.Size(208, 24);
            this.rdoArchiveByIndex.TabIndex = 18;
            this.rdoArchiveByIndex.Text = "Create archives grouped by index:";
            this.rdoArchiveByIndex.CheckedChanged += new System.EventHandler(this.rdoArchiveByIndex_CheckedChanged);
            // 
            // rdoArchiveByTime
            // 
            this.rdoArchiveByTime.Location = new System.Drawing.Point(16, 40);
            this.rdoArchiveByTime.Name = "rdoArchiveByTime";
            this.rdoArchiveByTime.Size = new System.Drawing.Size(208, 24);
            this.rdoArchiveByTime.TabIndex = 17;
            this.rdoArchiveByTime.Text = "Create archives grouped by time:";
            this.rdoArchiveByTime.CheckedChanged += new System.EventHandler(this.rdoArchiveByTime_CheckedChanged);
            // 
            // BreakdownLabel5
            // 
            this.BreakdownLabel5.Location = new System.Drawing.Point(160, 112);
            this.BreakdownLabel5.Name = "BreakdownLabel5";
            this.BreakdownLabel5.Size = new System.Drawing.Size(56, 16);
            this.BreakdownLabel5.TabIndex = 7;
            this.BreakdownLabel5.Text = "articles";
            // 
            // BreakdownLabel4
            // 
            this.BreakdownLabel4.Location = new System.Drawing.Point(48, 112);
            this.BreakdownLabel4.Name = "BreakdownLabel4";
            this.BreakdownLabel4.Size = new System.Drawing.Size(32, 16);
            this.BreakdownLabel4.TabIndex = 5;
            this.BreakdownLabel4.Text = "Every";
            // 
            // cboArchiveTimeUnit
            // 
            this.cboArchiveTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboArchiveTimeUnit.Items.AddRange(new object[] {
                                                                    "day(s)",
                                                                    "week(s)",
                                                                    "month(s)",
                                                                    "year(s)"});
            this.cboArchiveTimeUnit.Location = new System.Drawing.Point(152, 64);
            this.cboArchiveTimeUnit.Name = "cboArchiveTimeUnit";
            this.cboArchiveTimeUnit.Size = new System.Drawing.Size(88, 21);
            this.cboArchiveTimeUnit.TabIndex = 4;
            // 
            // BreakdownLabel1
            // 
            this.BreakdownLabel1.Location = new System.Drawing.Point(48, 64);
            this.BreakdownLabel1.Name = "BreakdownLabel1";
            this.BreakdownLabel1.Size = new System.Drawing.Size(32, 16);
            this.BreakdownLabel1.TabIndex = 2;
            this.BreakdownLabel1.Text = "Every";
            // 
            // ArchiveFileNamePanel
            // 
            this.ArchiveFileNamePanel.Controls.Add(this.ArchiveFileNameGroup);
            this.ArchiveFileNamePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArchiveFileNamePanel.DockPadding.Bottom = 4;
            this.ArchiveFileNamePanel.DockPadding.Left = 8;
            this.ArchiveFileNamePanel.DockPadding.Right = 8;
            this.ArchiveFileNamePanel.DockPadding.Top = 4;
            this.ArchiveFileNamePanel.Location = new System.Drawing.Point(3, 248);
            this.ArchiveFileNamePanel.Name = "ArchiveFileNamePanel";
            this.ArchiveFileNamePanel.Size = new System.Drawing.Size(490, 168);
            this.ArchiveFileNamePanel.TabIndex = 7;
            // 
            // ArchiveFileNameGroup
            // 
            this.ArchiveFileNameGroup.Controls.Add(this.txtArchiveFileName);
            this.ArchiveFileNameGroup.Controls.Add(this.cmdBrowseArchiveDir);
            this.ArchiveFileNameGroup.Controls.Add(this.txtArchiveDir);
            this.ArchiveFileNameGroup.Controls.Add(this.label1);
            this.ArchiveFileNameGroup.Controls.Add(this.ArchiveIndexFileGroupBox);
            this.ArchiveFileNameGroup.Controls.Add(this.rdoArchiveFileNameSpecify);
            this.ArchiveFileNameGroup.Controls.Add(this.rdoArchiveFileNameInherit);
            this.ArchiveFileNameGroup.Controls.Add(this.txtArchivePrefix);
            this.ArchiveFileNameGroup.Controls.Add(this.txtArchiveSuffix);
            this.ArchiveFileNameGroup.Controls.Add(this.BreakdownLabel2);
            this.ArchiveFileNameGroup.Controls.Add(this.BreakdownLabel3);
            this.ArchiveFileNameGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArchiveFileNameGroup.Location = new System.Drawing.Point(8, 4);
            this.ArchiveFileNameGroup.Name = "ArchiveFileNameGroup";
            this.ArchiveFileNameGroup.Size = new System.Drawing.Size(474, 160);
            this.ArchiveFileNameGroup.TabIndex = 0;
            this.ArchiveFileNameGroup.TabStop = false;
            this.ArchiveFileNameGroup.Text = "Filename";
            // 
            // txtArchiveFileName
            // 
            this.txtArchiveFileName.Location = new System.Drawing.Point(296, 48);
            this.txtArchiveFileName.Name = "txtArchiveFileName";
            this.txtArchiveFileName.Size = new System.Drawing.Size(160, 21);
            this.txtArchiveFileName.TabIndex = 29;
            this.txtArchiveFileName.Text = "";
            this.txtArchiveFileName.TextChanged += new System.EventHandler(this.txtArchiveFileName_TextChanged);
            // 
            // cmdBrowseArchiveDir
            // 
            this.cmdBrowseArchiveDir.Location = new System.Drawing.Point(384, 16);
            this.cmdBrowseArchiveDir.Name = "cmdBrowseArchiveDir";
            this.cmdBrowseArchiveDir.TabIndex = 28;
            this.cmdBrowseArchiveDir.Text = "Browse ...";
            this.cmdBrowseArchiveDir.Click += new System.EventHandler(this.cmdBrowseArchiveDir_Click);
            // 
            // txtArchiveDir
            // 
            this.txtArchiveDir.Location = new System.Drawing.Point(112, 16);
            this.txtArchiveDir.Name = "txtArchiveDir";
            this.txtArchiveDir.Size = new System.Drawing.Size(264, 21);
            this.txtArchiveDir.TabIndex = 27;
            this.txtArchiveDir.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "Output directory:";
            // 
            // ArchiveIndexFileGroupBox
            // 
            this.ArchiveIndexFileGroupBox.Controls.Add(this.rdoSpecifyArchiveIndexFileName);
            this.ArchiveIndexFileGroupBox.Controls.Add(this.rdoInheritArchivePage);
            this.ArchiveIndexFileGroupBox.Controls.Add(this.txtArchiveIndexFile);
            this.ArchiveIndexFileGroupBox.Location = new System.Drawing.Point(8, 104);
            this.ArchiveIndexFileGroupBox.Name = "ArchiveIndexFileGroupBox";
            this.ArchiveIndexFileGroupBox.Size = new System.Drawing.Size(456, 48);
            this.ArchiveIndexFileGroupBox.TabIndex = 25;
            this.ArchiveIndexFileGroupBox.TabStop = false;
            this.ArchiveIndexFileGroupBox.Text = "Archive Index File";
            // 
            // rdoSpecifyArchiveIndexFileName
            // 
            this.rdoSpecifyArchiveIndexFileName.Location = new System.Drawing.Point(208, 20);
            this.rdoSpecifyArchiveIndexFileName.Name = "rdoSpecifyArchiveIndexFileName";
            this.rdoSpecifyArchiveIndexFileName.Size = new System.Drawing.Size(64, 16);
            this.rdoSpecifyArchiveIndexFileName.TabIndex = 3;
            this.rdoSpecifyArchiveIndexFileName.Text = "Specify:";
            this.rdoSpecifyArchiveIndexFileName.CheckedChanged += new System.EventHandler(this.rdoSpecifyArchiveIndexFileName_CheckedChanged);
            // 
            // rdoInheritArchivePage
            // 
            this.rdoInheritArchivePage.Checked = true;
            this.rdoInheritArchivePage.Location = new System.Drawing.Point(8, 20);
            this.rdoInheritArchivePage.Name = "rdoInheritArchivePage";
            this.rdoInheritArchivePage.Size = new System.Drawing.Size(208, 16);
            this.rdoInheritArchivePage.TabIndex = 2;
            this.rdoInheritArchivePage.TabStop = true;
            this.rdoInheritArchivePage.Text = "Inherit from above, tags stripped";
            this.rdoInheritArchivePage.CheckedChanged += new System.EventHandler(this.rdoInheritArchivePage_CheckedChanged);
            // 
            // txtArchiveIndexFile
            // 
            this.txtArchiveIndexFile.Location = new System.Drawing.Point(272, 16);
            this.txtArchiveIndexFile.Name = "txtArchiveIndexFile";
            this.txtArchiveIndexFile.Size = new System.Drawing.Size(176, 21);
            this.txtArchiveIndexFile.TabIndex = 0;
            this.txtArchiveIndexFile.Text = "";
            this.txtArchiveIndexFile.TextChanged += new System.EventHandler(this.txtArchiveIndexFile_TextChanged);
            // 
            // rdoArchiveFileNameSpecify
            // 
            this.rdoArchiveFileNameSpecify.Location = new System.Drawing.Point(232, 48);
            this.rdoArchiveFileNameSpecify.Name = "rdoArchiveFileNameSpecify";
            this.rdoArchiveFileNameSpecify.Size = new System.Drawing.Size(64, 16);
            this.rdoArchiveFileNameSpecify.TabIndex = 1;
            this.rdoArchiveFileNameSpecify.Text = "Specify:";
            this.rdoArchiveFileNameSpecify.CheckedChanged += new System.EventHandler(this.rdoArchiveFileNameSpecify_CheckedChanged);
            // 
            // rdoArchiveFileNameInherit
            // 
            this.rdoArchiveFileNameInherit.Checked = true;
            this.rdoArchiveFileNameInherit.Location = new System.Drawing.Point(8, 48);
            this.rdoArchiveFileNameInherit.Name = "rdoArchiveFileNameInherit";
            this.rdoArchiveFileNameInherit.Size = new System.Drawing.Size(232, 16);
            this.rdoArchiveFileNameInherit.TabIndex = 0;
            this.rdoArchiveFileNameInherit.TabStop = true;
            this.rdoArchiveFileNameInherit.Text = "Inherit file from Blog Page + \"_archive\"";
            this.rdoArchiveFileNameInherit.CheckedChanged += new System.EventHandler(this.rdoArchiveFileNameInherit_CheckedChanged);
            // 
            // txtArchivePrefix
            // 
            this.txtArchivePrefix.Location = new System.Drawing.Point(80, 76);
            this.txtArchivePrefix.Name = "txtArchivePrefix";
            this.txtArchivePrefix.Size = new System.Drawing.Size(48, 21);
            this.txtArchivePrefix.TabIndex = 23;
            this.txtArchivePrefix.Text = "";
            // 
            // txtArchiveSuffix
            // 
            this.txtArchiveSuffix.Location = new System.Drawing.Point(248, 76);
            this.txtArchiveSuffix.Name = "txtArchiveSuffix";
            this.txtArchiveSuffix.Size = new System.Drawing.Size(48, 21);
            this.txtArchiveSuffix.TabIndex = 24;
            this.txtArchiveSuffix.Text = "";
            // 
            // BreakdownLabel2
            // 
            this.BreakdownLabel2.Location = new System.Drawing.Point(16, 80);
            this.BreakdownLabel2.Name = "BreakdownLabel2";
            this.BreakdownLabel2.Size = new System.Drawing.Size(64, 16);
            this.BreakdownLabel2.TabIndex = 9;
            this.BreakdownLabel2.Text = "File prefix:";
            // 
            // BreakdownLabel3
            // 
            this.BreakdownLabel3.Location = new System.Drawing.Point(136, 80);
            this.BreakdownLabel3.Name = "BreakdownLabel3";
            this.BreakdownLabel3.Size = new System.Drawing.Size(104, 16);
            this.BreakdownLabel3.TabIndex = 11;
            this.BreakdownLabel3.Text = "Suffix (before ext.):";
            // 
            // ArchiveSelectionPanel
            // 
            this.ArchiveSelectionPanel.Controls.Add(this.ArchiveSelectionGroup);
            this.ArchiveSelectionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArchiveSelectionPanel.DockPadding.Bottom = 4;
            this.ArchiveSelectionPanel.DockPadding.Left = 8;
            this.ArchiveSelectionPanel.DockPadding.Right = 8;
            this.ArchiveSelectionPanel.DockPadding.Top = 4;
            this.ArchiveSelectionPanel.Location = new System.Drawing.Point(3, 17);
            this.ArchiveSelectionPanel.Name = "ArchiveSelectionPanel";
            this.ArchiveSelectionPanel.Size = new System.Drawing.Size(490, 63);
            this.ArchiveSelectionPanel.TabIndex = 6;
            // 
            // ArchiveSelectionGroup
            // 
            this.ArchiveSelectionGroup.Controls.Add(this.rdoArchiveInverse);
            this.ArchiveSelectionGroup.Controls.Add(this.rdoArchiveAll);
            this.ArchiveSelectionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArchiveSelectionGroup.Location = new System.Drawing.Point(8, 4);
            this.ArchiveSelectionGroup.Name = "ArchiveSelectionGroup";
            this.ArchiveSelectionGroup.Size = new System.Drawing.Size(474, 55);
            this.ArchiveSelectionGroup.TabIndex = 3;
            this.ArchiveSelectionGroup.TabStop = false;
            this.ArchiveSelectionGroup.Text = "Selection";
            // 
            // rdoArchiveInverse
            // 
            this.rdoArchiveInverse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArchiveInverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoArchiveInverse.Location = new System.Drawing.Point(8, 16);
            this.rdoArchiveInverse.Name = "rdoArchiveInverse";
            this.rdoArchiveInverse.Size = new System.Drawing.Size(216, 16);
            this.rdoArchiveInverse.TabIndex = 0;
            this.rdoArchiveInverse.Text = "Inverse selection (opposite Blog Page)";
            // 
            // rdoArchiveAll
            // 
            this.rdoArchiveAll.Checked = true;
            this.rdoArchiveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArchiveAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoArchiveAll.Location = new System.Drawing.Point(8, 32);
            this.rdoArchiveAll.Name = "rdoArchiveAll";
            this.rdoArchiveAll.Size = new System.Drawing.Size(216, 16);
            this.rdoArchiveAll.TabIndex = 1;
            this.rdoArchiveAll.TabStop = true;
            this.rdoArchiveAll.Text = "Archive all articles";
            this.rdoArchiveAll.CheckedChanged += new System.EventHandler(this.rdoArchiveAll_CheckedChanged);
            // 
            // RssTab
            // 
            this.RssTab.AutoScroll = true;
            this.RssTab.Controls.Add(this.lblRssIndexInfo);
            this.RssTab.Controls.Add(this.cbGenerateIndex);
            this.RssTab.Controls.Add(this.CustomIndexGroup);
            this.RssTab.Controls.Add(this.RssSepPanel);
            this.RssTab.Controls.Add(this.cbGenerateRSS);
            this.RssTab.Controls.Add(this.RssGroup);
            this.RssTab.DockPadding.All = 8;
            this.RssTab.Location = new System.Drawing.Point(4, 40);
            this.RssTab.Name = "RssTab";
            this.RssTab.Size = new System.Drawing.Size(512, 432);
            this.RssTab.TabIndex = 6;
            this.RssTab.Text = "RSS / Index";
            // 
            // lblRssIndexInfo
            // 
            this.lblRssIndexInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRssIndexInfo.Location = new System.Drawing.Point(8, 168);
            this.lblRssIndexInfo.Name = "lblRssIndexInfo";
            this.lblRssIndexInfo.Size = new System.Drawing.Size(496, 256);
            this.lblRssIndexInfo.TabIndex = 5;
            this.lblRssIndexInfo.Text = "Article selection and sorting are specified in the Blog Page tab.";
            this.lblRssIndexInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbGenerateIndex
            // 
            this.cbGenerateIndex.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbGenerateIndex.Location = new System.Drawing.Point(16, 104);
            this.cbGenerateIndex.Name = "cbGenerateIndex";
            this.cbGenerateIndex.Size = new System.Drawing.Size(144, 16);
            this.cbGenerateIndex.TabIndex = 4;
            this.cbGenerateIndex.Text = "Generate Custom Index";
            this.cbGenerateIndex.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // CustomIndexGroup
            // 
            this.CustomIndexGroup.Controls.Add(this.CustomIndexPanel);
            this.CustomIndexGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomIndexGroup.Location = new System.Drawing.Point(8, 96);
            this.CustomIndexGroup.Name = "CustomIndexGroup";
            this.CustomIndexGroup.Size = new System.Drawing.Size(496, 72);
            this.CustomIndexGroup.TabIndex = 3;
            this.CustomIndexGroup.TabStop = false;
            // 
            // CustomIndexPanel
            // 
            this.CustomIndexPanel.Controls.Add(this.txtCustomIndexOutputFile);
            this.CustomIndexPanel.Controls.Add(this.cmdCustomIndexOutputFileBrowse);
            this.CustomIndexPanel.Controls.Add(this.lblOutputFile);
            this.CustomIndexPanel.Controls.Add(this.IndexUrlPreview);
            this.CustomIndexPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIndexPanel.DockPadding.All = 8;
            this.CustomIndexPanel.Location = new System.Drawing.Point(3, 17);
            this.CustomIndexPanel.Name = "CustomIndexPanel";
            this.CustomIndexPanel.Size = new System.Drawing.Size(490, 52);
            this.CustomIndexPanel.TabIndex = 0;
            // 
            // txtCustomIndexOutputFile
            // 
            this.txtCustomIndexOutputFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCustomIndexOutputFile.Location = new System.Drawing.Point(72, 8);
            this.txtCustomIndexOutputFile.Name = "txtCustomIndexOutputFile";
            this.txtCustomIndexOutputFile.Size = new System.Drawing.Size(338, 21);
            this.txtCustomIndexOutputFile.TabIndex = 2;
            this.txtCustomIndexOutputFile.Text = "";
            this.txtCustomIndexOutputFile.TextChanged += new System.EventHandler(this.txtCustomIndexOutputFile_TextChanged);
            this.txtCustomIndexOutputFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCustomIndexOutputFile_KeyUp);
            // 
            // cmdCustomIndexOutputFileBrowse
            // 
            this.cmdCustomIndexOutputFileBrowse.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdCustomIndexOutputFileBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCustomIndexOutputFileBrowse.Location = new System.Drawing.Point(410, 8);
            this.cmdCustomIndexOutputFileBrowse.Name = "cmdCustomIndexOutputFileBrowse";
            this.cmdCustomIndexOutputFileBrowse.Size = new System.Drawing.Size(72, 24);
            this.cmdCustomIndexOutputFileBrowse.TabIndex = 1;
            this.cmdCustomIndexOutputFileBrowse.Text = "Browse...";
            this.cmdCustomIndexOutputFileBrowse.Click += new System.EventHandler(this.cmdCustomIndexOutputFileBrowse_Click);
            // 
            // lblOutputFile
            // 
            this.lblOutputFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOutputFile.Location = new System.Drawing.Point(8, 8);
            this.lblOutputFile.Name = "lblOutputFile";
            this.lblOutputFile.Size = new System.Drawing.Size(64, 24);
            this.lblOutputFile.TabIndex = 0;
            this.lblOutputFile.Text = "Output File:";
            // 
            // IndexUrlPreview
            // 
            this.IndexUrlPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.IndexUrlPreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.IndexUrlPreview.Location = new System.Drawing.Point(8, 32);
            this.IndexUrlPreview.Name = "IndexUrlPreview";
            this.IndexUrlPreview.Size = new System.Drawing.Size(474, 12);
            this.IndexUrlPreview.TabIndex = 3;
            this.IndexUrlPreview.Text = "http:// ... /index.htm";
            this.IndexUrlPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RssSepPanel
            // 
            this.RssSepPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.RssSepPanel.Location = new System.Drawing.Point(8, 80);
            this.RssSepPanel.Name = "RssSepPanel";
            this.RssSepPanel.Size = new System.Drawing.Size(496, 16);
            this.RssSepPanel.TabIndex = 2;
            // 
            // cbGenerateRSS
            // 
            this.cbGenerateRSS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbGenerateRSS.Location = new System.Drawing.Point(16, 8);
            this.cbGenerateRSS.Name = "cbGenerateRSS";
            this.cbGenerateRSS.Size = new System.Drawing.Size(96, 16);
            this.cbGenerateRSS.TabIndex = 0;
            this.cbGenerateRSS.Text = "Generate RSS";
            this.cbGenerateRSS.CheckedChanged += new System.EventHandler(this.cbGenerateRSS_CheckedChanged);
            // 
            // RssGroup
            // 
            this.RssGroup.Controls.Add(this.RssOutputPanel);
            this.RssGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.RssGroup.Location = new System.Drawing.Point(8, 8);
            this.RssGroup.Name = "RssGroup";
            this.RssGroup.Size = new System.Drawing.Size(496, 72);
            this.RssGroup.TabIndex = 1;
            this.RssGroup.TabStop = false;
            // 
            // RssOutputPanel
            // 
            this.RssOutputPanel.Controls.Add(this.txtRssOutputFile);
            this.RssOutputPanel.Controls.Add(this.cmdRssOutputFileBrowse);
            this.RssOutputPanel.Controls.Add(this.lblRssOutputFile);
            this.RssOutputPanel.Controls.Add(this.RssUrlPreview);
            this.RssOutputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RssOutputPanel.DockPadding.All = 8;
            this.RssOutputPanel.Location = new System.Drawing.Point(3, 17);
            this.RssOutputPanel.Name = "RssOutputPanel";
            this.RssOutputPanel.Size = new System.Drawing.Size(490, 52);
            this.RssOutputPanel.TabIndex = 0;
            // 
            // txtRssOutputFile
            // 
            this.txtRssOutputFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRssOutputFile.Location = new System.Drawing.Point(72, 8);
            this.txtRssOutputFile.Name = "txtRssOutputFile";
            this.txtRssOutputFile.Size = new System.Drawing.Size(338, 21);
            this.txtRssOutputFile.TabIndex = 2;
            this.txtRssOutputFile.Text = "";
            this.txtRssOutputFile.TextChanged += new System.EventHandler(this.txtRssOutputFile_TextChanged);
            this.txtRssOutputFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRssOutputFile_KeyUp);
            // 
            // cmdRssOutputFileBrowse
            // 
            this.cmdRssOutputFileBrowse.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdRssOutputFileBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRssOutputFileBrowse.Location = new System.Drawing.Point(410, 8);
            this.cmdRssOutputFileBrowse.Name = "cmdRssOutputFileBrowse";
            this.cmdRssOutputFileBrowse.Size = new System.Drawing.Size(72, 20);
            this.cmdRssOutputFileBrowse.TabIndex = 1;
            this.cmdRssOutputFileBrowse.Text = "Browse...";
            this.cmdRssOutputFileBrowse.Click += new System.EventHandler(this.cmdRssOutputFileBrowse_Click);
            // 
            // lblRssOutputFile
            // 
            this.lblRssOutputFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRssOutputFile.Location = new System.Drawing.Point(8, 8);
            this.lblRssOutputFile.Name = "lblRssOutputFile";
            this.lblRssOutputFile.Size = new System.Drawing.Size(64, 20);
            this.lblRssOutputFile.TabIndex = 0;
            this.lblRssOutputFile.Text = "Output File:";
            // 
            // RssUrlPreview
            // 
            this.RssUrlPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RssUrlPreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.RssUrlPreview.Location = new System.Drawing.Point(8, 28);
            this.RssUrlPreview.Name = "RssUrlPreview";
            this.RssUrlPreview.Size = new System.Drawing.Size(474, 16);
            this.RssUrlPreview.TabIndex = 3;
            this.RssUrlPreview.Text = "http:// ... /rss.xml";
            this.RssUrlPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ArticleTab
            // 
            this.ArticleTab.AutoScroll = true;
            this.ArticleTab.Controls.Add(this.cbPublishArticles);
            this.ArticleTab.Controls.Add(this.ArticlePagesGroup);
            this.ArticleTab.DockPadding.All = 8;
            this.ArticleTab.Location = new System.Drawing.Point(4, 40);
            this.ArticleTab.Name = "ArticleTab";
            this.ArticleTab.Size = new System.Drawing.Size(512, 432);
            this.ArticleTab.TabIndex = 5;
            this.ArticleTab.Text = "Article Pages";
            // 
            // cbPublishArticles
            // 
            this.cbPublishArticles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbPublishArticles.Location = new System.Drawing.Point(16, 8);
            this.cbPublishArticles.Name = "cbPublishArticles";
            this.cbPublishArticles.Size = new System.Drawing.Size(184, 16);
            this.cbPublishArticles.TabIndex = 0;
            this.cbPublishArticles.Text = "Publish Individual Article Pages";
            this.cbPublishArticles.CheckedChanged += new System.EventHandler(this.cbPublishArticles_CheckedChanged);
            // 
            // ArticlePagesGroup
            // 
            this.ArticlePagesGroup.Controls.Add(this.ArticlePagesPanel);
            this.ArticlePagesGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticlePagesGroup.Location = new System.Drawing.Point(8, 8);
            this.ArticlePagesGroup.Name = "ArticlePagesGroup";
            this.ArticlePagesGroup.Size = new System.Drawing.Size(496, 384);
            this.ArticlePagesGroup.TabIndex = 1;
            this.ArticlePagesGroup.TabStop = false;
            // 
            // ArticlePagesPanel
            // 
            this.ArticlePagesPanel.Controls.Add(this.ArticleAutoNamePanel);
            this.ArticlePagesPanel.Controls.Add(this.ArticleFileFixesPanel);
            this.ArticlePagesPanel.Controls.Add(this.ArticleOutputDirPanel);
            this.ArticlePagesPanel.Controls.Add(this.ArticleLabelPanel);
            this.ArticlePagesPanel.Controls.Add(this.cbUploadBAFile);
            this.ArticlePagesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticlePagesPanel.DockPadding.All = 8;
            this.ArticlePagesPanel.Location = new System.Drawing.Point(3, 17);
            this.ArticlePagesPanel.Name = "ArticlePagesPanel";
            this.ArticlePagesPanel.Size = new System.Drawing.Size(490, 367);
            this.ArticlePagesPanel.TabIndex = 0;
            // 
            // ArticleAutoNamePanel
            // 
            this.ArticleAutoNamePanel.Controls.Add(this.AutoNameGroup);
            this.ArticleAutoNamePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArticleAutoNamePanel.DockPadding.All = 8;
            this.ArticleAutoNamePanel.Location = new System.Drawing.Point(160, 56);
            this.ArticleAutoNamePanel.Name = "ArticleAutoNamePanel";
            this.ArticleAutoNamePanel.Size = new System.Drawing.Size(322, 287);
            this.ArticleAutoNamePanel.TabIndex = 8;
            // 
            // AutoNameGroup
            // 
            this.AutoNameGroup.Controls.Add(this.AutoNameInnerPanel);
            this.AutoNameGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AutoNameGroup.Location = new System.Drawing.Point(8, 8);
            this.AutoNameGroup.Name = "AutoNameGroup";
            this.AutoNameGroup.Size = new System.Drawing.Size(306, 271);
            this.AutoNameGroup.TabIndex = 0;
            this.AutoNameGroup.TabStop = false;
            this.AutoNameGroup.Text = "Auto-Name";
            // 
            // AutoNameInnerPanel
            // 
            this.AutoNameInnerPanel.AutoScroll = true;
            this.AutoNameInnerPanel.Controls.Add(this.cbCreateArticleSubDir);
            this.AutoNameInnerPanel.Controls.Add(this.ArticleSubDirGroup);
            this.AutoNameInnerPanel.Controls.Add(this.ArticleNameDynSetPanel);
            this.AutoNameInnerPanel.Controls.Add(this.rdoArticleNameOptionC);
            this.AutoNameInnerPanel.Controls.Add(this.rdoArticleNameOptionB);
            this.AutoNameInnerPanel.Controls.Add(this.rdoArticleNameOptionA);
            this.AutoNameInnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AutoNameInnerPanel.DockPadding.All = 8;
            this.AutoNameInnerPanel.Location = new System.Drawing.Point(3, 17);
            this.AutoNameInnerPanel.Name = "AutoNameInnerPanel";
            this.AutoNameInnerPanel.Size = new System.Drawing.Size(300, 251);
            this.AutoNameInnerPanel.TabIndex = 0;
            // 
            // cbCreateArticleSubDir
            // 
            this.cbCreateArticleSubDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbCreateArticleSubDir.Location = new System.Drawing.Point(16, 104);
            this.cbCreateArticleSubDir.Name = "cbCreateArticleSubDir";
            this.cbCreateArticleSubDir.Size = new System.Drawing.Size(136, 16);
            this.cbCreateArticleSubDir.TabIndex = 5;
            this.cbCreateArticleSubDir.Text = "Create a subdirectory:";
            this.cbCreateArticleSubDir.CheckedChanged += new System.EventHandler(this.cbCreateArticleSubDir_CheckedChanged);
            // 
            // ArticleSubDirGroup
            // 
            this.ArticleSubDirGroup.Controls.Add(this.rdoArticleSubDirOptionC);
            this.ArticleSubDirGroup.Controls.Add(this.ArticleSubDirOptionBPanel);
            this.ArticleSubDirGroup.Controls.Add(this.rdoArticleSubDirOptionB);
            this.ArticleSubDirGroup.Controls.Add(this.ArticleSubFileNamePanel);
            this.ArticleSubDirGroup.Controls.Add(this.rdoArticleSubDirOptionA);
            this.ArticleSubDirGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticleSubDirGroup.Location = new System.Drawing.Point(8, 104);
            this.ArticleSubDirGroup.Name = "ArticleSubDirGroup";
            this.ArticleSubDirGroup.Size = new System.Drawing.Size(284, 136);
            this.ArticleSubDirGroup.TabIndex = 4;
            this.ArticleSubDirGroup.TabStop = false;
            // 
            // rdoArticleSubDirOptionC
            // 
            this.rdoArticleSubDirOptionC.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoArticleSubDirOptionC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArticleSubDirOptionC.Location = new System.Drawing.Point(3, 113);
            this.rdoArticleSubDirOptionC.Name = "rdoArticleSubDirOptionC";
            this.rdoArticleSubDirOptionC.Size = new System.Drawing.Size(278, 16);
            this.rdoArticleSubDirOptionC.TabIndex = 4;
            this.rdoArticleSubDirOptionC.Text = "Auto-name both folder and file";
            this.rdoArticleSubDirOptionC.CheckedChanged += new System.EventHandler(this.rdoArticleSubDirOptionC_CheckedChanged);
            // 
            // ArticleSubDirOptionBPanel
            // 
            this.ArticleSubDirOptionBPanel.Controls.Add(this.txtArticleSubDirName);
            this.ArticleSubDirOptionBPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticleSubDirOptionBPanel.DockPadding.Left = 14;
            this.ArticleSubDirOptionBPanel.Location = new System.Drawing.Point(3, 89);
            this.ArticleSubDirOptionBPanel.Name = "ArticleSubDirOptionBPanel";
            this.ArticleSubDirOptionBPanel.Size = new System.Drawing.Size(278, 24);
            this.ArticleSubDirOptionBPanel.TabIndex = 3;
            // 
            // txtArticleSubDirName
            // 
            this.txtArticleSubDirName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArticleSubDirName.Location = new System.Drawing.Point(14, 0);
            this.txtArticleSubDirName.Name = "txtArticleSubDirName";
            this.txtArticleSubDirName.Size = new System.Drawing.Size(264, 21);
            this.txtArticleSubDirName.TabIndex = 0;
            this.txtArticleSubDirName.Text = "";
            this.txtArticleSubDirName.TextChanged += new System.EventHandler(this.txtArticleSubDirName_TextChanged);
            this.txtArticleSubDirName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtArticleSubDirName_KeyUp);
            // 
            // rdoArticleSubDirOptionB
            // 
            this.rdoArticleSubDirOptionB.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoArticleSubDirOptionB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArticleSubDirOptionB.Location = new System.Drawing.Point(3, 73);
            this.rdoArticleSubDirOptionB.Name = "rdoArticleSubDirOptionB";
            this.rdoArticleSubDirOptionB.Size = new System.Drawing.Size(278, 16);
            this.rdoArticleSubDirOptionB.TabIndex = 2;
            this.rdoArticleSubDirOptionB.Text = "Assign this dynamic folder name:";
            this.rdoArticleSubDirOptionB.CheckedChanged += new System.EventHandler(this.rdoArticleSubDirOptionB_CheckedChanged);
            // 
            // ArticleSubFileNamePanel
            // 
            this.ArticleSubFileNamePanel.Controls.Add(this.txtArticleSubFileName);
            this.ArticleSubFileNamePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticleSubFileNamePanel.DockPadding.Left = 14;
            this.ArticleSubFileNamePanel.Location = new System.Drawing.Point(3, 49);
            this.ArticleSubFileNamePanel.Name = "ArticleSubFileNamePanel";
            this.ArticleSubFileNamePanel.Size = new System.Drawing.Size(278, 24);
            this.ArticleSubFileNamePanel.TabIndex = 1;
            // 
            // txtArticleSubFileName
            // 
            this.txtArticleSubFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArticleSubFileName.Location = new System.Drawing.Point(14, 0);
            this.txtArticleSubFileName.Name = "txtArticleSubFileName";
            this.txtArticleSubFileName.Size = new System.Drawing.Size(264, 21);
            this.txtArticleSubFileName.TabIndex = 0;
            this.txtArticleSubFileName.Text = "";
            this.txtArticleSubFileName.TextChanged += new System.EventHandler(this.txtArticleSubFileName_TextChanged);
            // 
            // rdoArticleSubDirOptionA
            // 
            this.rdoArticleSubDirOptionA.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoArticleSubDirOptionA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArticleSubDirOptionA.Location = new System.Drawing.Point(3, 17);
            this.rdoArticleSubDirOptionA.Name = "rdoArticleSubDirOptionA";
            this.rdoArticleSubDirOptionA.Size = new System.Drawing.Size(278, 32);
            this.rdoArticleSubDirOptionA.TabIndex = 0;
            this.rdoArticleSubDirOptionA.Text = "Give auto-name to directory and the following filename to file:";
            this.rdoArticleSubDirOptionA.CheckedChanged += new System.EventHandler(this.rdoArticleSubDirOptionA_CheckedChanged);
            // 
            // ArticleNameDynSetPanel
            // 
            this.ArticleNameDynSetPanel.Controls.Add(this.txtArticleNameSetting);
            this.ArticleNameDynSetPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticleNameDynSetPanel.DockPadding.Left = 14;
            this.ArticleNameDynSetPanel.Location = new System.Drawing.Point(8, 64);
            this.ArticleNameDynSetPanel.Name = "ArticleNameDynSetPanel";
            this.ArticleNameDynSetPanel.Size = new System.Drawing.Size(284, 40);
            this.ArticleNameDynSetPanel.TabIndex = 3;
            // 
            // txtArticleNameSetting
            // 
            this.txtArticleNameSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArticleNameSetting.Location = new System.Drawing.Point(14, 0);
            this.txtArticleNameSetting.Name = "txtArticleNameSetting";
            this.txtArticleNameSetting.Size = new System.Drawing.Size(270, 21);
            this.txtArticleNameSetting.TabIndex = 0;
            this.txtArticleNameSetting.Text = "";
            this.txtArticleNameSetting.TextChanged += new System.EventHandler(this.txtArticleNameSetting_TextChanged);
            this.txtArticleNameSetting.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtArticleNameSetting_KeyUp);
            // 
            // rdoArticleNameOptionC
            // 
            this.rdoArticleNameOptionC.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoArticleNameOptionC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArticleNameOptionC.Location = new System.Drawing.Point(8, 48);
            this.rdoArticleNameOptionC.Name = "rdoArticleNameOptionC";
            this.rdoArticleNameOptionC.Size = new System.Drawing.Size(284, 16);
            this.rdoArticleNameOptionC.TabIndex = 2;
            this.rdoArticleNameOptionC.Text = "Named by this dynamic setting:";
            this.rdoArticleNameOptionC.CheckedChanged += new System.EventHandler(this.rdoArticleNameOptionC_CheckedChanged);
            // 
            // rdoArticleNameOptionB
            // 
            this.rdoArticleNameOptionB.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoArticleNameOptionB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArticleNameOptionB.Location = new System.Drawing.Point(8, 24);
            this.rdoArticleNameOptionB.Name = "rdoArticleNameOptionB";
            this.rdoArticleNameOptionB.Size = new System.Drawing.Size(284, 24);
            this.rdoArticleNameOptionB.TabIndex = 1;
            this.rdoArticleNameOptionB.Text = "Named by Title (\"My Article(1)\")";
            this.rdoArticleNameOptionB.CheckedChanged += new System.EventHandler(this.rdoArticleNameOptionB_CheckedChanged);
            // 
            // rdoArticleNameOptionA
            // 
            this.rdoArticleNameOptionA.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoArticleNameOptionA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoArticleNameOptionA.Location = new System.Drawing.Point(8, 8);
            this.rdoArticleNameOptionA.Name = "rdoArticleNameOptionA";
            this.rdoArticleNameOptionA.Size = new System.Drawing.Size(284, 16);
            this.rdoArticleNameOptionA.TabIndex = 0;
            this.rdoArticleNameOptionA.Text = "Named by ID (\"ID_ThisIsMyArticle_2fc\")";
            this.rdoArticleNameOptionA.CheckedChanged += new System.EventHandler(this.rdoArticleNameOptionA_CheckedChanged);
            // 
            // ArticleFileFixesPanel
            // 
            this.ArticleFileFixesPanel.Controls.Add(this.txtArticleFileSuffix);
            this.ArticleFileFixesPanel.Controls.Add(this.txtArticleFilePrefix);
            this.ArticleFileFixesPanel.Controls.Add(this.txtArticleFileExtension);
            this.ArticleFileFixesPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ArticleFileFixesPanel.Location = new System.Drawing.Point(104, 56);
            this.ArticleFileFixesPanel.Name = "ArticleFileFixesPanel";
            this.ArticleFileFixesPanel.Size = new System.Drawing.Size(56, 287);
            this.ArticleFileFixesPanel.TabIndex = 7;
            // 
            // txtArticleFileSuffix
            // 
            this.txtArticleFileSuffix.Location = new System.Drawing.Point(0, 24);
            this.txtArticleFileSuffix.Name = "txtArticleFileSuffix";
            this.txtArticleFileSuffix.Size = new System.Drawing.Size(56, 21);
            this.txtArticleFileSuffix.TabIndex = 11;
            this.txtArticleFileSuffix.Text = "";
            this.txtArticleFileSuffix.TextChanged += new System.EventHandler(this.txtArticleFileSuffix_TextChanged);
            this.txtArticleFileSuffix.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtArticleFileSuffix_KeyUp);
            // 
            // txtArticleFilePrefix
            // 
            this.txtArticleFilePrefix.Location = new System.Drawing.Point(0, 0);
            this.txtArticleFilePrefix.Name = "txtArticleFilePrefix";
            this.txtArticleFilePrefix.Size = new System.Drawing.Size(56, 21);
            this.txtArticleFilePrefix.TabIndex = 10;
            this.txtArticleFilePrefix.Text = "";
            this.txtArticleFilePrefix.TextChanged += new System.EventHandler(this.txtArticleFilePrefix_TextChanged);
            this.txtArticleFilePrefix.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtArticleFilePrefix_KeyUp);
            // 
            // txtArticleFileExtension
            // 
            this.txtArticleFileExtension.Location = new System.Drawing.Point(0, 48);
            this.txtArticleFileExtension.Name = "txtArticleFileExtension";
            this.txtArticleFileExtension.Size = new System.Drawing.Size(56, 21);
            this.txtArticleFileExtension.TabIndex = 9;
            this.txtArticleFileExtension.Text = "";
            this.txtArticleFileExtension.TextChanged += new System.EventHandler(this.txtArticleFileExtension_TextChanged);
            this.txtArticleFileExtension.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtArticleFileExtension_KeyUp);
            // 
            // ArticleOutputDirPanel
            // 
            this.ArticleOutputDirPanel.Controls.Add(this.txtArticleOutputDir);
            this.ArticleOutputDirPanel.Controls.Add(this.cmdArticleOutputDirBrowse);
            this.ArticleOutputDirPanel.Controls.Add(this.lblArticleUrlPreview);
            this.ArticleOutputDirPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ArticleOutputDirPanel.DockPadding.Top = 8;
            this.ArticleOutputDirPanel.Location = new System.Drawing.Point(104, 8);
            this.ArticleOutputDirPanel.Name = "ArticleOutputDirPanel";
            this.ArticleOutputDirPanel.Size = new System.Drawing.Size(378, 48);
            this.ArticleOutputDirPanel.TabIndex = 3;
            // 
            // txtArticleOutputDir
            // 
            this.txtArticleOutputDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArticleOutputDir.Location = new System.Drawing.Point(0, 8);
            this.txtArticleOutputDir.Name = "txtArticleOutputDir";
            this.txtArticleOutputDir.Size = new System.Drawing.Size(314, 21);
            this.txtArticleOutputDir.TabIndex = 3;
            this.txtArticleOutputDir.Text = "";
            // 
            // cmdArticleOutputDirBrowse
            // 
            this.cmdArticleOutputDirBrowse.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdArticleOutputDirBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdArticleOutputDirBrowse.Location = new System.Drawing.Point(314, 8);
            this.cmdArticleOutputDirBrowse.Name = "cmdArticleOutputDirBrowse";
            this.cmdArticleOutputDirBrowse.Size = new System.Drawing.Size(64, 24);
            this.cmdArticleOutputDirBrowse.TabIndex = 2;
            this.cmdArticleOutputDirBrowse.Text = "Browse...";
            this.cmdArticleOutputDirBrowse.Click += new System.EventHandler(this.cmdArticleOutputDirBrowse_Click);
            // 
            // lblArticleUrlPreview
            // 
            this.lblArticleUrlPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblArticleUrlPreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblArticleUrlPreview.Location = new System.Drawing.Point(0, 32);
            this.lblArticleUrlPreview.Name = "lblArticleUrlPreview";
            this.lblArticleUrlPreview.Size = new System.Drawing.Size(378, 16);
            this.lblArticleUrlPreview.TabIndex = 4;
            this.lblArticleUrlPreview.Text = "http:// ... /articles/subdir/pref_title_suf.ext";
            this.lblArticleUrlPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ArticleLabelPanel
            // 
            this.ArticleLabelPanel.Controls.Add(this.lblArticleFileExt);
            this.ArticleLabelPanel.Controls.Add(this.lblFileSuffix);
            this.ArticleLabelPanel.Controls.Add(this.lblArticleFilePrefix);
            this.ArticleLabelPanel.Controls.Add(this.lblArticleOutputDir);
            this.ArticleLabelPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ArticleLabelPanel.Location = new System.Drawing.Point(8, 8);
            this.ArticleLabelPanel.Name = "ArticleLabelPanel";
            this.ArticleLabelPanel.Size = new System.Drawing.Size(96, 335);
            this.ArticleLabelPanel.TabIndex = 0;
            // 
            // lblArticleFileExt
            // 
            this.lblArticleFileExt.Location = new System.Drawing.Point(0, 96);
            this.lblArticleFileExt.Name = "lblArticleFileExt";
            this.lblArticleFileExt.Size = new System.Drawing.Size(96, 24);
            this.lblArticleFileExt.TabIndex = 3;
            this.lblArticleFileExt.Text = "File Extension:";
            this.lblArticleFileExt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileSuffix
            // 
            this.lblFileSuffix.Location = new System.Drawing.Point(0, 72);
            this.lblFileSuffix.Name = "lblFileSuffix";
            this.lblFileSuffix.Size = new System.Drawing.Size(96, 24);
            this.lblFileSuffix.TabIndex = 2;
            this.lblFileSuffix.Text = "File Suffix:";
            this.lblFileSuffix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblArticleFilePrefix
            // 
            this.lblArticleFilePrefix.Location = new System.Drawing.Point(0, 48);
            this.lblArticleFilePrefix.Name = "lblArticleFilePrefix";
            this.lblArticleFilePrefix.Size = new System.Drawing.Size(96, 20);
            this.lblArticleFilePrefix.TabIndex = 1;
            this.lblArticleFilePrefix.Text = "File Prefix:";
            this.lblArticleFilePrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblArticleOutputDir
            // 
            this.lblArticleOutputDir.Location = new System.Drawing.Point(0, 4);
            this.lblArticleOutputDir.Name = "lblArticleOutputDir";
            this.lblArticleOutputDir.Size = new System.Drawing.Size(96, 20);
            this.lblArticleOutputDir.TabIndex = 0;
            this.lblArticleOutputDir.Text = "Output Directory:";
            this.lblArticleOutputDir.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbUploadBAFile
            // 
            this.cbUploadBAFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbUploadBAFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbUploadBAFile.Location = new System.Drawing.Point(8, 343);
            this.cbUploadBAFile.Name = "cbUploadBAFile";
            this.cbUploadBAFile.Size = new System.Drawing.Size(474, 16);
            this.cbUploadBAFile.TabIndex = 9;
            this.cbUploadBAFile.Text = "Upload .ba file for archiving and automation";
            // 
            // FtpTab
            // 
            this.FtpTab.AutoScroll = true;
            this.FtpTab.Controls.Add(this.cbUseFtp);
            this.FtpTab.Controls.Add(this.FtpGroup);
            this.FtpTab.DockPadding.All = 8;
            this.FtpTab.Location = new System.Drawing.Point(4, 40);
            this.FtpTab.Name = "FtpTab";
            this.FtpTab.Size = new System.Drawing.Size(512, 432);
            this.FtpTab.TabIndex = 7;
            this.FtpTab.Text = "FTP";
            // 
            // cbUseFtp
            // 
            this.cbUseFtp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbUseFtp.Location = new System.Drawing.Point(16, 8);
            this.cbUseFtp.Name = "cbUseFtp";
            this.cbUseFtp.Size = new System.Drawing.Size(128, 16);
            this.cbUseFtp.TabIndex = 0;
            this.cbUseFtp.Text = "Upload files via FTP";
            this.cbUseFtp.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // FtpGroup
            // 
            this.FtpGroup.Controls.Add(this.FtpPanel);
            this.FtpGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.FtpGroup.Location = new System.Drawing.Point(8, 8);
            this.FtpGroup.Name = "FtpGroup";
            this.FtpGroup.Size = new System.Drawing.Size(496, 312);
            this.FtpGroup.TabIndex = 1;
            this.FtpGroup.TabStop = false;
            // 
            // FtpPanel
            // 
            this.FtpPanel.Controls.Add(this.FtpDirectoriesGroup);
            this.FtpPanel.Controls.Add(this.FtpSepPanel);
            this.FtpPanel.Controls.Add(this.FtpConnectionGroup);
            this.FtpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FtpPanel.DockPadding.All = 8;
            this.FtpPanel.Location = new System.Drawing.Point(3, 17);
            this.FtpPanel.Name = "FtpPanel";
            this.FtpPanel.Size = new System.Drawing.Size(490, 292);
            this.FtpPanel.TabIndex = 0;
            // 
            // FtpDirectoriesGroup
            // 
            this.FtpDirectoriesGroup.Controls.Add(this.FtpDirectoriesPanel);
            this.FtpDirectoriesGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.FtpDirectoriesGroup.Location = new System.Drawing.Point(8, 136);
            this.FtpDirectoriesGroup.Name = "FtpDirectoriesGroup";
            this.FtpDirectoriesGroup.Size = new System.Drawing.Size(474, 152);
            this.FtpDirectoriesGroup.TabIndex = 2;
            this.FtpDirectoriesGroup.TabStop = false;
            this.FtpDirectoriesGroup.Text = "Directories";
            // 
            // FtpDirectoriesPanel
            // 
            this.FtpDirectoriesPanel.Controls.Add(this.FtpDirectoriesRightPanel);
            this.FtpDirectoriesPanel.Controls.Add(this.FtpDirectoriesLeftPanel);
            this.FtpDirectoriesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FtpDirectoriesPanel.DockPadding.All = 8;
            this.FtpDirectoriesPanel.Location = new System.Drawing.Point(3, 17);
            this.FtpDirectoriesPanel.Name = "FtpDirectoriesPanel";
            this.FtpDirectoriesPanel.Size = new System.Drawing.Size(468, 132);
            this.FtpDirectoriesPanel.TabIndex = 0;
            // 
            // FtpDirectoriesRightPanel
            // 
            this.FtpDirectoriesRightPanel.Controls.Add(this.txtFtpArchivesDestDir);
            this.FtpDirectoriesRightPanel.Controls.Add(this.txtFtpArticlesDestDir);
            this.FtpDirectoriesRightPanel.Controls.Add(this.txtFtpCustomIndexDestDir);
            this.FtpDirectoriesRightPanel.Controls.Add(this.txtFtpRssDestDir);
            this.FtpDirectoriesRightPanel.Controls.Add(this.txtFtpBlogDestDir);
            this.FtpDirectoriesRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FtpDirectoriesRightPanel.DockPadding.Left = 8;
            this.FtpDirectoriesRightPanel.Location = new System.Drawing.Point(208, 8);
            this.FtpDirectoriesRightPanel.Name = "FtpDirectoriesRightPanel";
            this.FtpDirectoriesRightPanel.Size = new System.Drawing.Size(252, 116);
            this.FtpDirectoriesRightPanel.TabIndex = 1;
            // 
            // txtFtpArchivesDestDir
            // 
            this.txtFtpArchivesDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFtpArchivesDestDir.Location = new System.Drawing.Point(8, 84);
            this.txtFtpArchivesDestDir.Name = "txtFtpArchivesDestDir";
            this.txtFtpArchivesDestDir.Size = new System.Drawing.Size(244, 21);
            this.txtFtpArchivesDestDir.TabIndex = 4;
            this.txtFtpArchivesDestDir.Text = "";
            // 
            // txtFtpArticlesDestDir
            // 
            this.txtFtpArticlesDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFtpArticlesDestDir.Location = new System.Drawing.Point(8, 63);
            this.txtFtpArticlesDestDir.Name = "txtFtpArticlesDestDir";
            this.txtFtpArticlesDestDir.Size = new System.Drawing.Size(244, 21);
            this.txtFtpArticlesDestDir.TabIndex = 3;
            this.txtFtpArticlesDestDir.Text = "";
            // 
            // txtFtpCustomIndexDestDir
            // 
            this.txtFtpCustomIndexDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFtpCustomIndexDestDir.Location = new System.Drawing.Point(8, 42);
            this.txtFtpCustomIndexDestDir.Name = "txtFtpCustomIndexDestDir";
            this.txtFtpCustomIndexDestDir.Size = new System.Drawing.Size(244, 21);
            this.txtFtpCustomIndexDestDir.TabIndex = 2;
            this.txtFtpCustomIndexDestDir.Text = "";
            // 
            // txtFtpRssDestDir
            // 
            this.txtFtpRssDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFtpRssDestDir.Location = new System.Drawing.Point(8, 21);
            this.txtFtpRssDestDir.Name = "txtFtpRssDestDir";
            this.txtFtpRssDestDir.Size = new System.Drawing.Size(244, 21);
            this.txtFtpRssDestDir.TabIndex = 1;
            this.txtFtpRssDestDir.Text = "";
            // 
            // txtFtpBlogDestDir
            // 
            this.txtFtpBlogDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFtpBlogDestDir.Location = new System.Drawing.Point(8, 0);
            this.txtFtpBlogDestDir.Name = "txtFtpBlogDestDir";
            this.txtFtpBlogDestDir.Size = new System.Drawing.Size(244, 21);
            this.txtFtpBlogDestDir.TabIndex = 0;
            this.txtFtpBlogDestDir.Text = "";
            // 
            // FtpDirectoriesLeftPanel
            // 
            this.FtpDirectoriesLeftPanel.Controls.Add(this.lblFtpArchivesDestDir);
            this.FtpDirectoriesLeftPanel.Controls.Add(this.lblFtpArticlesDestDir);
            this.FtpDirectoriesLeftPanel.Controls.Add(this.lblFtpIndexDestDir);
            this.FtpDirectoriesLeftPanel.Controls.Add(this.lblFtpRssDestDir);
            this.FtpDirectoriesLeftPanel.Controls.Add(this.lblFtpBlogPageDestDir);
            this.FtpDirectoriesLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.FtpDirectoriesLeftPanel.Location = new System.Drawing.Point(8, 8);
            this.FtpDirectoriesLeftPanel.Name = "FtpDirectoriesLeftPanel";
            this.FtpDirectoriesLeftPanel.Size = new System.Drawing.Size(200, 116);
            this.FtpDirectoriesLeftPanel.TabIndex = 0;
            // 
            // lblFtpArchivesDestDir
            // 
            this.lblFtpArchivesDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpArchivesDestDir.Location = new System.Drawing.Point(0, 84);
            this.lblFtpArchivesDestDir.Name = "lblFtpArchivesDestDir";
            this.lblFtpArchivesDestDir.Size = new System.Drawing.Size(200, 20);
            this.lblFtpArchivesDestDir.TabIndex = 4;
            this.lblFtpArchivesDestDir.Text = "Blog archives destination directory:";
            this.lblFtpArchivesDestDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFtpArticlesDestDir
            // 
            this.lblFtpArticlesDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpArticlesDestDir.Location = new System.Drawing.Point(0, 64);
            this.lblFtpArticlesDestDir.Name = "lblFtpArticlesDestDir";
            this.lblFtpArticlesDestDir.Size = new System.Drawing.Size(200, 20);
            this.lblFtpArticlesDestDir.TabIndex = 3;
            this.lblFtpArticlesDestDir.Text = "Article pages destination directory:";
            this.lblFtpArticlesDestDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFtpIndexDestDir
            // 
            this.lblFtpIndexDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpIndexDestDir.Location = new System.Drawing.Point(0, 44);
            this.lblFtpIndexDestDir.Name = "lblFtpIndexDestDir";
            this.lblFtpIndexDestDir.Size = new System.Drawing.Size(200, 20);
            this.lblFtpIndexDestDir.TabIndex = 2;
            this.lblFtpIndexDestDir.Text = "Custom index file destination directory:";
            this.lblFtpIndexDestDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFtpRssDestDir
            // 
            this.lblFtpRssDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpRssDestDir.Location = new System.Drawing.Point(0, 24);
            this.lblFtpRssDestDir.Name = "lblFtpRssDestDir";
            this.lblFtpRssDestDir.Size = new System.Drawing.Size(200, 20);
            this.lblFtpRssDestDir.TabIndex = 1;
            this.lblFtpRssDestDir.Text = "RSS file destination directory:";
            this.lblFtpRssDestDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFtpBlogPageDestDir
            // 
            this.lblFtpBlogPageDestDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpBlogPageDestDir.Location = new System.Drawing.Point(0, 0);
            this.lblFtpBlogPageDestDir.Name = "lblFtpBlogPageDestDir";
            this.lblFtpBlogPageDestDir.Size = new System.Drawing.Size(200, 24);
            this.lblFtpBlogPageDestDir.TabIndex = 0;
            this.lblFtpBlogPageDestDir.Text = "Blog Page destination directory:";
            this.lblFtpBlogPageDestDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FtpSepPanel
            // 
            this.FtpSepPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FtpSepPanel.Location = new System.Drawing.Point(8, 120);
            this.FtpSepPanel.Name = "FtpSepPanel";
            this.FtpSepPanel.Size = new System.Drawing.Size(474, 16);
            this.FtpSepPanel.TabIndex = 1;
            // 
            // FtpConnectionGroup
            // 
            this.FtpConnectionGroup.Controls.Add(this.FtpConnectionValuesPanel);
            this.FtpConnectionGroup.Controls.Add(this.FtpConnectionNamesPanel);
            this.FtpConnectionGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.FtpConnectionGroup.Location = new System.Drawing.Point(8, 8);
            this.FtpConnectionGroup.Name = "FtpConnectionGroup";
            this.FtpConnectionGroup.Size = new System.Drawing.Size(474, 112);
            this.FtpConnectionGroup.TabIndex = 0;
            this.FtpConnectionGroup.TabStop = false;
            this.FtpConnectionGroup.Text = "Connection";
            // 
            // FtpConnectionValuesPanel
            // 
            this.FtpConnectionValuesPanel.Controls.Add(this.txtFtpPassword);
            this.FtpConnectionValuesPanel.Controls.Add(this.txtFtpUsername);
            this.FtpConnectionValuesPanel.Controls.Add(this.FtpHostPanel);
            this.FtpConnectionValuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FtpConnectionValuesPanel.DockPadding.All = 8;
            this.FtpConnectionValuesPanel.Location = new System.Drawing.Point(80, 17);
            this.FtpConnectionValuesPanel.Name = "FtpConnectionValuesPanel";
            this.FtpConnectionValuesPanel.Size = new System.Drawing.Size(391, 92);
            this.FtpConnectionValuesPanel.TabIndex = 1;
            // 
            // txtFtpPassword
            // 
            this.txtFtpPassword.Location = new System.Drawing.Point(8, 56);
            this.txtFtpPassword.Name = "txtFtpPassword";
            this.txtFtpPassword.PasswordChar = '*';
            this.txtFtpPassword.Size = new System.Drawing.Size(216, 21);
            this.txtFtpPassword.TabIndex = 2;
            this.txtFtpPassword.Text = "";
            // 
            // txtFtpUsername
            // 
            this.txtFtpUsername.Location = new System.Drawing.Point(8, 32);
            this.txtFtpUsername.Name = "txtFtpUsername";
            this.txtFtpUsername.Size = new System.Drawing.Size(216, 21);
            this.txtFtpUsername.TabIndex = 1;
            this.txtFtpUsername.Text = "";
            // 
            // FtpHostPanel
            // 
            this.FtpHostPanel.Controls.Add(this.txtFtpHost);
            this.FtpHostPanel.Controls.Add(this.lblFtpPort);
            this.FtpHostPanel.Controls.Add(this.txtFtpPort);
            this.FtpHostPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FtpHostPanel.Location = new System.Drawing.Point(8, 8);
            this.FtpHostPanel.Name = "FtpHostPanel";
            this.FtpHostPanel.Size = new System.Drawing.Size(375, 24);
            this.FtpHostPanel.TabIndex = 0;
            // 
            // txtFtpHost
            // 
            this.txtFtpHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFtpHost.Location = new System.Drawing.Point(0, 0);
            this.txtFtpHost.Name = "txtFtpHost";
            this.txtFtpHost.Size = new System.Drawing.Size(263, 21);
            this.txtFtpHost.TabIndex = 2;
            this.txtFtpHost.Text = "";
            // 
            // lblFtpPort
            // 
            this.lblFtpPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFtpPort.Location = new System.Drawing.Point(263, 0);
            this.lblFtpPort.Name = "lblFtpPort";
            this.lblFtpPort.Size = new System.Drawing.Size(48, 24);
            this.lblFtpPort.TabIndex = 1;
            this.lblFtpPort.Text = "Port:";
            this.lblFtpPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFtpPort
            // 
            this.txtFtpPort.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtFtpPort.Location = new System.Drawing.Point(311, 0);
            this.txtFtpPort.Name = "txtFtpPort";
            this.txtFtpPort.Size = new System.Drawing.Size(64, 21);
            this.txtFtpPort.TabIndex = 0;
            this.txtFtpPort.Text = "";
            // 
            // FtpConnectionNamesPanel
            // 
            this.FtpConnectionNamesPanel.Controls.Add(this.lblPassword);
            this.FtpConnectionNamesPanel.Controls.Add(this.lblFtpUsername);
            this.FtpConnectionNamesPanel.Controls.Add(this.lblFtpHost);
            this.FtpConnectionNamesPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.FtpConnectionNamesPanel.DockPadding.All = 8;
            this.FtpConnectionNamesPanel.Location = new System.Drawing.Point(3, 17);
            this.FtpConnectionNamesPanel.Name = "FtpConnectionNamesPanel";
            this.FtpConnectionNamesPanel.Size = new System.Drawing.Size(77, 92);
            this.FtpConnectionNamesPanel.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(8, 56);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(61, 24);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFtpUsername
            // 
            this.lblFtpUsername.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpUsername.Location = new System.Drawing.Point(8, 32);
            this.lblFtpUsername.Name = "lblFtpUsername";
            this.lblFtpUsername.Size = new System.Drawing.Size(61, 24);
            this.lblFtpUsername.TabIndex = 1;
            this.lblFtpUsername.Text = "Username:";
            this.lblFtpUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFtpHost
            // 
            this.lblFtpHost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFtpHost.Location = new System.Drawing.Point(8, 8);
            this.lblFtpHost.Name = "lblFtpHost";
            this.lblFtpHost.Size = new System.Drawing.Size(61, 24);
            this.lblFtpHost.TabIndex = 0;
            this.lblFtpHost.Text = "Host:";
            this.lblFtpHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SyncTab
            // 
            this.SyncTab.Controls.Add(this.SyncGroup);
            this.SyncTab.DockPadding.All = 8;
            this.SyncTab.Location = new System.Drawing.Point(4, 40);
            this.SyncTab.Name = "SyncTab";
            this.SyncTab.Size = new System.Drawing.Size(512, 432);
            this.SyncTab.TabIndex = 8;
            this.SyncTab.Text = "Synchronization";
            // 
            // SyncGroup
            // 
            this.SyncGroup.Controls.Add(this.SyncPanel);
            this.SyncGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.SyncGroup.Location = new System.Drawing.Point(8, 8);
            this.SyncGroup.Name = "SyncGroup";
            this.SyncGroup.Size = new System.Drawing.Size(496, 120);
            this.SyncGroup.TabIndex = 1;
            this.SyncGroup.TabStop = false;
            this.SyncGroup.Text = "Synchronization";
            // 
            // SyncPanel
            // 
            this.SyncPanel.Controls.Add(this.lblSyncUrl);
            this.SyncPanel.Controls.Add(this.SyncSubPanel);
            this.SyncPanel.Controls.Add(this.lblSyncInfo);
            this.SyncPanel.Controls.Add(this.cbSync);
            this.SyncPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SyncPanel.DockPadding.All = 8;
            this.SyncPanel.Location = new System.Drawing.Point(3, 17);
            this.SyncPanel.Name = "SyncPanel";
            this.SyncPanel.Size = new System.Drawing.Size(490, 100);
            this.SyncPanel.TabIndex = 0;
            // 
            // lblSyncUrl
            // 
            this.lblSyncUrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSyncUrl.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblSyncUrl.Location = new System.Drawing.Point(8, 80);
            this.lblSyncUrl.Name = "lblSyncUrl";
            this.lblSyncUrl.Size = new System.Drawing.Size(474, 16);
            this.lblSyncUrl.TabIndex = 3;
            this.lblSyncUrl.Text = "http:// ... /index.blog";
            this.lblSyncUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SyncSubPanel
            // 
            this.SyncSubPanel.Controls.Add(this.cboSyncMethod);
            this.SyncSubPanel.Controls.Add(this.lblSyncMethodInfo);
            this.SyncSubPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SyncSubPanel.Location = new System.Drawing.Point(8, 56);
            this.SyncSubPanel.Name = "SyncSubPanel";
            this.SyncSubPanel.Size = new System.Drawing.Size(474, 24);
            this.SyncSubPanel.TabIndex = 2;
            // 
            // cboSyncMethod
            // 
            this.cboSyncMethod.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboSyncMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSyncMethod.Items.AddRange(new object[] {
                                                               "http",
                                                               "ftp"});
            this.cboSyncMethod.Location = new System.Drawing.Point(136, 0);
            this.cboSyncMethod.Name = "cboSyncMethod";
            this.cboSyncMethod.Size = new System.Drawing.Size(104, 21);
            this.cboSyncMethod.TabIndex = 1;
            this.cboSyncMethod.SelectedIndexChanged += new System.EventHandler(this.cboSyncMethod_SelectedIndexChanged);
            // 
            // lblSyncMethodInfo
            // 
            this.lblSyncMethodInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSyncMethodInfo.Location = new System.Drawing.Point(0, 0);
            this.lblSyncMethodInfo.Name = "lblSyncMethodInfo";
            this.lblSyncMethodInfo.Size = new System.Drawing.Size(136, 24);
            this.lblSyncMethodInfo.TabIndex = 0;
            this.lblSyncMethodInfo.Text = "Synchronization Method:";
            this.lblSyncMethodInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSyncInfo
            // 
            this.lblSyncInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSyncInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblSyncInfo.Location = new System.Drawing.Point(8, 24);
            this.lblSyncInfo.Name = "lblSyncInfo";
            this.lblSyncInfo.Size = new System.Drawing.Size(474, 32);
            this.lblSyncInfo.TabIndex = 1;
            this.lblSyncInfo.Text = "Imports recent posts when blog is loaded.  Requires: \"Generate .blog file for arc" +
                "hiving and synchronization\" in \"Blog Page\" tab.";
            // 
            // cbSync
            // 
            this.cbSync.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbSync.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbSync.Location = new System.Drawing.Point(8, 8);
            this.cbSync.Name = "cbSync";
            this.cbSync.Size = new System.Drawing.Size(474, 16);
            this.cbSync.TabIndex = 0;
            this.cbSync.Text = "Enable synchronization";
            this.cbSync.CheckedChanged += new System.EventHandler(this.cbSync_CheckedChanged);
            // 
            // TemplatesTab
            // 
            this.TemplatesTab.Controls.Add(this.cmdShowTemplateEditor);
            this.TemplatesTab.DockPadding.All = 16;
            this.TemplatesTab.Location = new System.Drawing.Point(4, 40);
            this.TemplatesTab.Name = "TemplatesTab";
            this.TemplatesTab.Size = new System.Drawing.Size(512, 432);
            this.TemplatesTab.TabIndex = 1;
            this.TemplatesTab.Text = "Templates";
            // 
            // cmdShowTemplateEditor
            // 
            this.cmdShowTemplateEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdShowTemplateEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdShowTemplateEditor.Location = new System.Drawing.Point(16, 16);
            this.cmdShowTemplateEditor.Name = "cmdShowTemplateEditor";
            this.cmdShowTemplateEditor.Size = new System.Drawing.Size(480, 24);
            this.cmdShowTemplateEditor.TabIndex = 0;
            this.cmdShowTemplateEditor.Text = "Show Template Editor ...";
            this.cmdShowTemplateEditor.Click += new System.EventHandler(this.cmdShowTemplateEditor_Click);
            // 
            // ScriptsTab
            // 
            this.ScriptsTab.Controls.Add(this.cmdShowScriptEditor);
            this.ScriptsTab.DockPadding.All = 16;
            this.ScriptsTab.Location = new System.Drawing.Point(4, 40);
            this.ScriptsTab.Name = "ScriptsTab";
            this.ScriptsTab.Size = new System.Drawing.Size(512, 432);
            this.ScriptsTab.TabIndex = 2;
            this.ScriptsTab.Text = "Scripts";
            // 
            // cmdShowScriptEditor
            // 
            this.cmdShowScriptEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdShowScriptEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdShowScriptEditor.Location = new System.Drawing.Point(16, 16);
            this.cmdShowScriptEditor.Name = "cmdShowScriptEditor";
            this.cmdShowScriptEditor.Size = new System.Drawing.Size(480, 24);
            this.cmdShowScriptEditor.TabIndex = 0;
            this.cmdShowScriptEditor.Text = "Show Script Editor ...";
            this.cmdShowScriptEditor.Click += new System.EventHandler(this.cmdShowScriptEditor_Click);
            // 
            // CustomSettingsTab
            // 
            this.CustomSettingsTab.DockPadding.All = 4;
            this.CustomSettingsTab.Location = new System.Drawing.Point(4, 40);
            this.CustomSettingsTab.Name = "CustomSettingsTab";
            this.CustomSettingsTab.Size = new System.Drawing.Size(512, 432);
            this.CustomSettingsTab.TabIndex = 3;
            this.CustomSettingsTab.Text = "Custom Settings";
            // 
            // FtpDropConfig
            // 
            this.Controls.Add(this.DropConfigTabs);
            this.Controls.Add(this.OkCancelPanel);
            this.Controls.Add(this.TitlePanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "FtpDropConfig";
            this.Size = new System.Drawing.Size(520, 552);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DropConfigForm_KeyUp);
            this.TitlePanel.ResumeLayout(false);
            this.OkCancelPanel.ResumeLayout(false);
            this.DropConfigTabs.ResumeLayout(false);
            this.PublishTab.ResumeLayout(false);
            this.WebSettingsPanel.ResumeLayout(false);
            this.WebSettingsGroup.ResumeLayout(false);
            this.WebSettingsGroupInnerPanel.ResumeLayout(false);
            this.BlogTab.ResumeLayout(false);
            this.BlogPageGroup.ResumeLayout(false);
            this.BlogPagePanel.ResumeLayout(false);
            this.BlogPageBottomPanel.ResumeLayout(false);
            this.SortArticlesGroup.ResumeLayout(false);
            this.DirectionPanel.ResumeLayout(false);
            this.SelectionDirectionGroup.ResumeLayout(false);
            this.ShowArticlesGroup.ResumeLayout(false);
            this.ShowArticlesPanelD.ResumeLayout(false);
            this.ShowArticlesPanelC.ResumeLayout(false);
            this.ShowArticlesPanelB.ResumeLayout(false);
            this.ShowArticlesPanelA.ResumeLayout(false);
            this.BlogUrlPreviewPanel.ResumeLayout(false);
            this.BlogPageOutputPanel.ResumeLayout(false);
            this.ArchivesTab.ResumeLayout(false);
            this.GenArchiveGroup.ResumeLayout(false);
            this.ArchiveBreakdownPanel.ResumeLayout(false);
            this.ArchiveBreakdownGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numArchiveGroupSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numArchiveTimeCount)).EndInit();
            this.ArchiveFileNamePanel.ResumeLayout(false);
            this.ArchiveFileNameGroup.ResumeLayout(false);
            this.ArchiveIndexFileGroupBox.ResumeLayout(false);
            this.ArchiveSelectionPanel.ResumeLayout(false);
            this.ArchiveSelectionGroup.ResumeLayout(false);
            this.RssTab.ResumeLayout(false);
            this.CustomIndexGroup.ResumeLayout(false);
            this.CustomIndexPanel.ResumeLayout(false);
            this.RssGroup.ResumeLayout(false);
            this.RssOutputPanel.ResumeLayout(false);
            this.ArticleTab.ResumeLayout(false);
            this.ArticlePagesGroup.ResumeLayout(false);
            this.ArticlePagesPanel.ResumeLayout(false);
            this.ArticleAutoNamePanel.ResumeLayout(false);
            this.AutoNameGroup.ResumeLayout(false);
            this.AutoNameInnerPanel.ResumeLayout(false);
            this.ArticleSubDirGroup.ResumeLayout(false);
            this.ArticleSubDirOptionBPanel.ResumeLayout(false);
            this.ArticleSubFileNamePanel.ResumeLayout(false);
            this.ArticleNameDynSetPanel.ResumeLayout(false);
            this.ArticleFileFixesPanel.ResumeLayout(false);
            this.ArticleOutputDirPanel.ResumeLayout(false);
            this.ArticleLabelPanel.ResumeLayout(false);
            this.FtpTab.ResumeLayout(false);
            this.FtpGroup.ResumeLayout(false);
            this.FtpPanel.ResumeLayout(false);
            this.FtpDirectoriesGroup.ResumeLayout(false);
            this.FtpDirectoriesPanel.ResumeLayout(false);
            this.FtpDirectoriesRightPanel.ResumeLayout(false);
            this.FtpDirectoriesLeftPanel.ResumeLayout(false);
            this.FtpConnectionGroup.ResumeLayout(false);
            this.FtpConnectionValuesPanel.ResumeLayout(false);
            this.FtpHostPanel.ResumeLayout(false);
            this.FtpConnectionNamesPanel.ResumeLayout(false);
            this.SyncTab.ResumeLayout(false);
            this.SyncGroup.ResumeLayout(false);
            this.SyncPanel.ResumeLayout(false);
            this.SyncSubPanel.ResumeLayout(false);
            this.TemplatesTab.ResumeLayout(false);
            this.ScriptsTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

	}
}

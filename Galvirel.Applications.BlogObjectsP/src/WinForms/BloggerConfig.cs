/*
 * A WinForms user control that edits the settings of a BloggerDrop. Assigning OwnerDrop calls
 * ResetValues, which copies the drop's properties and settings list into the tab pages. UpdateView
 * then enables or greys out the dependent controls. The Get Blog List button calls the XML-RPC
 * methods blogger.getUserInfo and blogger.getUsersBlogs and keeps the results in parallel lists
 * and the UserInfo table. SaveConfig writes every control back to the drop and raises ConfigSaved.
 * The template and script editors and cancellation are not handled here; they are passed on to the
 * host through events.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Galvirel.XmlRpc;
using Galvirel.XmlRpc.Elements;
using Galvirel.Applications;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.WinForms
{
	/// <summary>
	/// Implements IDropConfigForm so a host can load a drop through Drop or SetOwnerDrop, query
	/// CloseOnSave and Resizeable, and listen for the save and cancel events.
	/// </summary>
	public class BloggerConfig : System.Windows.Forms.UserControl, IDropConfigForm
	{
        /// <summary>
        /// Address opened by the Help button, with the running product version appended to its
        /// query string.
        /// </summary>
        public static string HelpUrl = "http://www.help-docs.example/docs/client/drops/blogger/?ver=" + Application.ProductVersion.ToString();

		private System.Windows.Forms.TabControl ConfigTabs;
		private System.Windows.Forms.TabPage PublishTab;
		private System.Windows.Forms.TabPage BlogTab;
		private System.Windows.Forms.TabPage ArticleTab;
		private System.Windows.Forms.TabPage CustomTab;
		private System.Windows.Forms.LinkLabel HuhLink;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtApiUrl;
		private System.Windows.Forms.CheckBox chkUseBlogSpot;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdGetBlogList;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.ListBox lstBlogs;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox chkConvertLineBreaks;
		private System.Windows.Forms.CheckBox chkMetaWeblog;
		private System.Windows.Forms.CheckBox chkBloggerPro;
		private System.Windows.Forms.CheckBox chkSynchronize;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button cmdArticleTemplate;
		private System.Windows.Forms.RadioButton rdoFormatAlways;
		private System.Windows.Forms.RadioButton rdoFormatCondition;
		private System.Windows.Forms.TextBox txtBlogId;
		private System.Windows.Forms.CheckBox chkPreformat;
		private System.Windows.Forms.CheckBox chkFormatConditionTitle;
		private System.Windows.Forms.CheckBox chkFormatConditionPublished;
		private System.Windows.Forms.Button cmdTemplateEditor;
		private System.Windows.Forms.Button cmdScriptEditor;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and exposed to the host
        /// through SettingsBrowser.
        /// </summary>
        private Galvirel.Applications.BlogObjects.Publishing.WinForms.CustomSettingsBrowser IESettingsBrowser;
		private System.Windows.Forms.Panel OKCancelPanel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox chkPowerBlogNet;
		private System.Windows.Forms.Button cmdHelp;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Drop being edited. ResetValues and SaveConfig dereference it, so it must be set before
        /// either one runs.
        /// </summary>
        private BloggerDrop pOwnerDrop = null;
        /// <summary>
        /// True while ResetValues loads values into the controls, so that
        /// chkPreformat_CheckedChanged does not create or reset the article template or open the
        /// editor during loading.
        /// </summary>
        private bool bInitializingView = false;
        /// <summary>
        /// UrlList, BlogIdList and BlogNameList share indexes with the lstBlogs items. SyncUpBlogs
        /// fills all four in the same order, which lets one SelectedIndex look up all three.
        /// </summary>
        private System.Collections.ArrayList UrlList = null;
        private System.Collections.ArrayList BlogIdList = null;
        private System.Collections.ArrayList BlogNameList = null;
        /// <summary>
        /// Member names and string values from the blogger.getUserInfo reply. It stays null until a
        /// fetch succeeds, and SaveConfig reads author details from it.
        /// </summary>
        public System.Collections.Hashtable UserInfo = null;
        /// <summary>
        /// Private backing events. The public events below only forward add and remove to them, and
        /// the raise sites check them for null first.
        /// </summary>
        private event System.EventHandler ConfigSavedEvent;
        private event System.EventHandler ConfigCancelledEvent;
        private event Galvirel.Applications.DescribedEventHandler ShowTemplateEditorEvent;
        private event Galvirel.Applications.DescribedEventHandler ShowScriptEditorEvent;
        /// <summary>
        /// Size of the control as laid out by InitializeComponent, returned by DefaultSize.
        /// </summary>
        private System.Drawing.Size defaultSize;

		public BloggerConfig()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Taken before the settings browser is added, so it is exactly the designer size.
            defaultSize = this.Size;

            //
            // Create Browser instance and set its location.
            //
            this.IESettingsBrowser = new CustomSettingsBrowser();
            // Placed below the two editor buttons on the Custom tab, which sit at y 8 and y 40 and
            // are 24 pixels tall each, so the browser starts at y 72.
            this.IESettingsBrowser.Location = new Point(8, 72);
            this.IESettingsBrowser.Size = new Size(328, 288);
            this.CustomTab.Controls.Add(this.IESettingsBrowser);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components container is released only when disposing explicitly, not
			// from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ConfigTabs = new System.Windows.Forms.TabControl();
            this.PublishTab = new System.Windows.Forms.TabPage();
            this.txtBlogId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstBlogs = new System.Windows.Forms.ListBox();
            this.cmdGetBlogList = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtApiUrl = new System.Windows.Forms.TextBox();
            this.HuhLink = new System.Windows.Forms.LinkLabel();
            this.chkUseBlogSpot = new System.Windows.Forms.CheckBox();
            this.BlogTab = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkPowerBlogNet = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkSynchronize = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkBloggerPro = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkMetaWeblog = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkConvertLineBreaks = new System.Windows.Forms.CheckBox();
            this.ArticleTab = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkFormatConditionPublished = new System.Windows.Forms.CheckBox();
            this.chkFormatConditionTitle = new System.Windows.Forms.CheckBox();
            this.rdoFormatCondition = new System.Windows.Forms.RadioButton();
            this.rdoFormatAlways = new System.Windows.Forms.RadioButton();
            this.cmdArticleTemplate = new System.Windows.Forms.Button();
            this.chkPreformat = new System.Windows.Forms.CheckBox();
            this.CustomTab = new System.Windows.Forms.TabPage();
            this.cmdScriptEditor = new System.Windows.Forms.Button();
            this.cmdTemplateEditor = new System.Windows.Forms.Button();
            this.OKCancelPanel = new System.Windows.Forms.Panel();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ConfigTabs.SuspendLayout();
            PublishTab.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            BlogTab.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            ArticleTab.SuspendLayout();
            groupBox7.SuspendLayout();
            CustomTab.SuspendLayout();
            OKCancelPanel.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // ConfigTabs
            // 
            ConfigTabs.Controls.Add(PublishTab);
            ConfigTabs.Controls.Add(BlogTab);
            ConfigTabs.Controls.Add(ArticleTab);
            ConfigTabs.Controls.Add(CustomTab);
            ConfigTabs.Location = new Point(0, 0);
            ConfigTabs.Name = "ConfigTabs";
            ConfigTabs.SelectedIndex = 0;
            ConfigTabs.Size = new Size(352, 392);
            ConfigTabs.TabIndex = 0;
            // 
            // PublishTab
            // 
            PublishTab.AutoScroll = true;
            PublishTab.Controls.Add(txtBlogId);
            PublishTab.Controls.Add(label3);
            PublishTab.Controls.Add(lstBlogs);
            PublishTab.Controls.Add(cmdGetBlogList);
            PublishTab.Controls.Add(groupBox2);
            PublishTab.Controls.Add(groupBox1);
            PublishTab.Controls.Add(HuhLink);
            PublishTab.Controls.Add(chkUseBlogSpot);
            PublishTab.Location = new Point(4, 22);
            PublishTab.Name = "PublishTab";
            PublishTab.Size = new Size(344, 366);
            PublishTab.TabIndex = 0;
            PublishTab.Text = "Publish Options";
            // 
            // txtBlogId
            // 
            txtBlogId.BorderStyle = BorderStyle.FixedSingle;
            txtBlogId.Location = new Point(8, 328);
            txtBlogId.Name = "txtBlogId";
            txtBlogId.Size = new Size(328, 21);
            txtBlogId.TabIndex = 7;
            txtBlogId.Text = "";
            // 
            // label3
            // 
            label3.Location = new Point(8, 312);
            label3.Name = "label3";
            label3.Size = new Size(56, 16);
            label3.TabIndex = 6;
            label3.Text = "Blog ID:";
            // 
            // lstBlogs
            // 
            lstBlogs.BackColor = SystemColors.Control;
            lstBlogs.Enabled = false;
            lstBlogs.ForeColor = SystemColors.ControlDark;
            lstBlogs.Location = new Point(8, 208);
            lstBlogs.Name = "lstBlogs";
            lstBlogs.Size = new Size(328, 95);
            lstBlogs.TabIndex = 5;
            lstBlogs.DoubleClick += new EventHandler(lstBlogs_DoubleClick);
            lstBlogs.SelectedIndexChanged += new EventHandler(lstBlogs_SelectedIndexChanged);
            // 
            // cmdGetBlogList
            // 
            cmdGetBlogList.Enabled = false;
            cmdGetBlogList.FlatStyle = FlatStyle.System;
            cmdGetBlogList.Location = new Point(8, 176);
            cmdGetBlogList.Name = "cmdGetBlogList";
            cmdGetBlogList.Size = new Size(328, 24);
            cmdGetBlogList.TabIndex = 4;
            cmdGetBlogList.Text = "Get Blog List";
            cmdGetBlogList.Click += new EventHandler(cmdGetBlogList_Click);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtPassword);
            groupBox2.Controls.Add(txtUsername);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label1);
            groupBox2.Location = new Point(8, 88);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(328, 80);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            // 
            // txtPassword
            // 
            txtPassword.BorderStyle = BorderStyle.FixedSingle;
            txtPassword.Location = new Point(72, 46);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(240, 21);
            txtPassword.TabIndex = 3;
            txtPassword.Text = "";
            txtPassword.KeyDown += new KeyEventHandler(txtPassword_KeyDown);
            // 
            // txtUsername
            // 
            txtUsername.BorderStyle = BorderStyle.FixedSingle;
            txtUsername.Location = new Point(72, 20);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(240, 21);
            txtUsername.TabIndex = 2;
            txtUsername.Text = "";
            txtUsername.KeyDown += new KeyEventHandler(txtUsername_KeyDown);
            // 
            // label2
            // 
            label2.Location = new Point(8, 48);
            label2.Name = "label2";
            label2.Size = new Size(64, 16);
            label2.TabIndex = 1;
            label2.Text = "Password:";
            // 
            // label1
            // 
            label1.Location = new Point(8, 24);
            label1.Name = "label1";
            label1.Size = new Size(64, 16);
            label1.TabIndex = 0;
            label1.Text = "Username:";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtApiUrl);
            groupBox1.Location = new Point(8, 32);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(328, 48);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "API URL:";
            // 
            // txtApiUrl
            // 
            txtApiUrl.BackColor = SystemColors.Control;
            txtApiUrl.Enabled = false;
            txtApiUrl.ForeColor = SystemColors.ControlDark;
            txtApiUrl.Location = new Point(8, 16);
            txtApiUrl.Name = "txtApiUrl";
            txtApiUrl.Size = new Size(312, 21);
            txtApiUrl.TabIndex = 0;
            txtApiUrl.Text = "http://plant.blogger.com/api/RPC2";
            // 
            // HuhLink
            // 
            HuhLink.Cursor = Cursors.Help;
            HuhLink.LinkColor = Color.Gray;
            HuhLink.Location = new Point(288, 8);
            HuhLink.Name = "HuhLink";
            HuhLink.Size = new Size(56, 16);
            HuhLink.TabIndex = 1;
            HuhLink.TabStop = true;
            HuhLink.Text = "\"...Huh?\"";
            HuhLink.LinkClicked += new LinkLabelLinkClickedEventHandler(HuhLink_LinkClicked);
            // 
            // chkUseBlogSpot
            // 
            chkUseBlogSpot.Checked = true;
            chkUseBlogSpot.CheckState = CheckState.Checked;
            chkUseBlogSpot.FlatStyle = FlatStyle.System;
            chkUseBlogSpot.Location = new Point(8, 8);
            chkUseBlogSpot.Name = "chkUseBlogSpot";
            chkUseBlogSpot.Size = new Size(136, 16);
            chkUseBlogSpot.TabIndex = 0;
            chkUseBlogSpot.Text = "Use Blog*Spot";
            chkUseBlogSpot.CheckedChanged += new EventHandler(chkUseBlogSpot_CheckedChanged);
            // 
            // BlogTab
            // 
            BlogTab.AutoScroll = true;
            BlogTab.Controls.Add(groupBox8);
            BlogTab.Controls.Add(groupBox6);
            BlogTab.Controls.Add(groupBox5);
            BlogTab.Controls.Add(groupBox4);
            BlogTab.Controls.Add(groupBox3);
            BlogTab.Location = new Point(4, 22);
            BlogTab.Name = "BlogTab";
            BlogTab.Size = new Size(344, 366);
            BlogTab.TabIndex = 1;
            BlogTab.Text = "Blog Options";
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(chkPowerBlogNet);
            groupBox8.Location = new Point(8, 312);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(328, 48);
            groupBox8.TabIndex = 4;
            groupBox8.TabStop = false;
            groupBox8.Text = "PowerBlog.net";
            // 
            // chkPowerBlogNet
            // 
            chkPowerBlogNet.FlatStyle = FlatStyle.System;
            chkPowerBlogNet.Location = new Point(8, 20);
            chkPowerBlogNet.Name = "chkPowerBlogNet";
            chkPowerBlogNet.Size = new Size(312, 16);
            chkPowerBlogNet.TabIndex = 0;
            chkPowerBlogNet.Text = "Notify PowerBlog.net when publishing (Public blog)";
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(chkSynchronize);
            groupBox6.Location = new Point(8, 256);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(328, 48);
            groupBox6.TabIndex = 3;
            groupBox6.TabStop = false;
            groupBox6.Text = "Synchronization";
            // 
            // chkSynchronize
            // 
            chkSynchronize.FlatStyle = FlatStyle.System;
            chkSynchronize.Location = new Point(8, 20);
            chkSynchronize.Name = "chkSynchronize";
            chkSynchronize.Size = new Size(312, 16);
            chkSynchronize.TabIndex = 0;
            chkSynchronize.Text = "Import recent posts (last 20) when blog is loaded";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(chkBloggerPro);
            groupBox5.Location = new Point(8, 200);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(328, 48);
            groupBox5.TabIndex = 2;
            groupBox5.TabStop = false;
            groupBox5.Text = "Blogger Pro";
            // 
            // chkBloggerPro
            // 
            chkBloggerPro.FlatStyle = FlatStyle.System;
            chkBloggerPro.Location = new Point(8, 16);
            chkBloggerPro.Name = "chkBloggerPro";
            chkBloggerPro.Size = new Size(312, 24);
            chkBloggerPro.TabIndex = 0;
            chkBloggerPro.Text = "This is a Blogger Pro account";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(chkMetaWeblog);
            groupBox4.Location = new Point(8, 144);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(328, 48);
            groupBox4.TabIndex = 1;
            groupBox4.TabStop = false;
            groupBox4.Text = "MetaWeblog API";
            // 
            // chkMetaWeblog
            // 
            chkMetaWeblog.FlatStyle = FlatStyle.System;
            chkMetaWeblog.Location = new Point(8, 20);
            chkMetaWeblog.Name = "chkMetaWeblog";
            chkMetaWeblog.Size = new Size(312, 16);
            chkMetaWeblog.TabIndex = 0;
            chkMetaWeblog.Text = "Host supports MetaWeblog API";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(chkConvertLineBreaks);
            groupBox3.Location = new Point(8, 8);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(328, 128);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Line Breaks";
            // 
            // label4
            // 
            label4.ForeColor = SystemColors.ControlDark;
            label4.Location = new Point(24, 48);
            label4.Name = "label4";
            label4.Size = new Size(280, 72);
            label4.TabIndex = 1;
            label4.Text = "(Checking this will remove the effect of the \"Convert Line Breaks\" server configuration by stripping out line breaks from the published articles and by replacing line breaks in imported articles with \"<br>\" and \"<p>\".)";
            // 
            // chkConvertLineBreaks
            // 
            chkConvertLineBreaks.FlatStyle = FlatStyle.System;
            chkConvertLineBreaks.Location = new Point(8, 24);
            chkConvertLineBreaks.Name = "chkConvertLineBreaks";
            chkConvertLineBreaks.Size = new Size(312, 16);
            chkConvertLineBreaks.TabIndex = 0;
            chkConvertLineBreaks.Text = "Host configured with \"Convert Line Breaks\"";
            // 
            // ArticleTab
            // 
            ArticleTab.AutoScroll = true;
            ArticleTab.Controls.Add(groupBox7);
            ArticleTab.Location = new Point(4, 22);
            ArticleTab.Name = "ArticleTab";
            ArticleTab.Size = new Size(344, 366);
            ArticleTab.TabIndex = 2;
            ArticleTab.Text = "Article Options";
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(chkFormatConditionPublished);
            groupBox7.Controls.Add(chkFormatConditionTitle);
            groupBox7.Controls.Add(rdoFormatCondition);
            groupBox7.Controls.Add(rdoFormatAlways);
            groupBox7.Controls.Add(cmdArticleTemplate);
            groupBox7.Controls.Add(chkPreformat);
            groupBox7.Location = new Point(8, 8);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(328, 128);
            groupBox7.TabIndex = 0;
            groupBox7.TabStop = false;
            groupBox7.Text = "Preformatting";
            // 
            // chkFormatConditionPublished
            // 
            chkFormatConditionPublished.Enabled = false;
            chkFormatConditionPublished.FlatStyle = FlatStyle.System;
            chkFormatConditionPublished.ForeColor = SystemColors.ControlDark;
            chkFormatConditionPublished.Location = new Point(40, 96);
            chkFormatConditionPublished.Name = "chkFormatConditionPublished";
            chkFormatConditionPublished.Size = new Size(152, 16);
            chkFormatConditionPublished.TabIndex = 6;
            chkFormatConditionPublished.Text = "has never been published";
            // 
            // chkFormatConditionTitle
            // 
            chkFormatConditionTitle.Checked = true;
            chkFormatConditionTitle.CheckState = CheckState.Checked;
            chkFormatConditionTitle.Enabled = false;
            chkFormatConditionTitle.FlatStyle = FlatStyle.System;
            chkFormatConditionTitle.ForeColor = SystemColors.ControlDark;
            chkFormatConditionTitle.Location = new Point(40, 80);
            chkFormatConditionTitle.Name = "chkFormatConditionTitle";
            chkFormatConditionTitle.Size = new Size(96, 16);
            chkFormatConditionTitle.TabIndex = 5;
            chkFormatConditionTitle.Text = "has a title";
            // 
            // rdoFormatCondition
            // 
            rdoFormatCondition.Enabled = false;
            rdoFormatCondition.FlatStyle = FlatStyle.System;
            rdoFormatCondition.ForeColor = SystemColors.ControlDark;
            rdoFormatCondition.Location = new Point(24, 64);
            rdoFormatCondition.Name = "rdoFormatCondition";
            rdoFormatCondition.Size = new Size(120, 16);
            rdoFormatCondition.TabIndex = 4;
            rdoFormatCondition.Text = "only if the article";
            rdoFormatCondition.CheckedChanged += new EventHandler(rdoFormatCondition_CheckedChanged);
            // 
            // rdoFormatAlways
            // 
            rdoFormatAlways.Checked = true;
            rdoFormatAlways.Enabled = false;
            rdoFormatAlways.FlatStyle = FlatStyle.System;
            rdoFormatAlways.ForeColor = SystemColors.ControlDark;
            rdoFormatAlways.Location = new Point(24, 48);
            rdoFormatAlways.Name = "rdoFormatAlways";
            rdoFormatAlways.Size = new Size(80, 16);
            rdoFormatAlways.TabIndex = 3;
            rdoFormatAlways.TabStop = true;
            rdoFormatAlways.Text = "always";
            rdoFormatAlways.CheckedChanged += new EventHandler(rdoFormatAlways_CheckedChanged);
            // 
            // cmdArticleTemplate
            // 
            cmdArticleTemplate.FlatStyle = FlatStyle.System;
            cmdArticleTemplate.Location = new Point(100, 23);
            cmdArticleTemplate.Name = "cmdArticleTemplate";
            cmdArticleTemplate.Size = new Size(92, 19);
            cmdArticleTemplate.TabIndex = 2;
            cmdArticleTemplate.Text = "article template";
            cmdArticleTemplate.Click += new EventHandler(cmdArticleTemplate_Click);
            // 
            // chkPreformat
            // 
            chkPreformat.FlatStyle = FlatStyle.System;
            chkPreformat.Location = new Point(8, 24);
            chkPreformat.Name = "chkPreformat";
            chkPreformat.Size = new Size(312, 16);
            chkPreformat.TabIndex = 1;
            chkPreformat.Text = "Preformat with     article template    (for titles, etc.)";
            chkPreformat.CheckedChanged += new EventHandler(chkPreformat_CheckedChanged);
            // 
            // CustomTab
            // 
            CustomTab.AutoScroll = true;
            CustomTab.Controls.Add(cmdScriptEditor);
            CustomTab.Controls.Add(cmdTemplateEditor);
            CustomTab.Location = new Point(4, 22);
            CustomTab.Name = "CustomTab";
            CustomTab.Size = new Size(344, 366);
            CustomTab.TabIndex = 3;
            CustomTab.Text = "Custom Settings";
            // 
            // cmdScriptEditor
            // 
            cmdScriptEditor.FlatStyle = FlatStyle.System;
            cmdScriptEditor.Location = new Point(8, 40);
            cmdScriptEditor.Name = "cmdScriptEditor";
            cmdScriptEditor.Size = new Size(328, 24);
            cmdScriptEditor.TabIndex = 2;
            cmdScriptEditor.Text = "Script Editor ...";
            cmdScriptEditor.Click += new EventHandler(cmdScriptEditor_Click);
            // 
            // cmdTemplateEditor
            // 
            cmdTemplateEditor.FlatStyle = FlatStyle.System;
            cmdTemplateEditor.Location = new Point(8, 8);
            cmdTemplateEditor.Name = "cmdTemplateEditor";
            cmdTemplateEditor.Size = new Size(328, 24);
            cmdTemplateEditor.TabIndex = 1;
            cmdTemplateEditor.Text = "Template Editor ...";
            cmdTemplateEditor.Click += new EventHandler(cmdTemplateEditor_Click);
            // 
            // OKCancelPanel
            // 
            OKCancelPanel.Controls.Add(cmdHelp);
            OKCancelPanel.Controls.Add(cmdOK);
            OKCancelPanel.Controls.Add(cmdCancel);
            OKCancelPanel.Dock = DockStyle.Bottom;
            OKCancelPanel.Location = new Point(8, 400);
            OKCancelPanel.Name = "OKCancelPanel";
            OKCancelPanel.Size = new Size(360, 40);
            OKCancelPanel.TabIndex = 1;
            // 
            // cmdHelp
            // 
            cmdHelp.FlatStyle = FlatStyle.System;
            cmdHelp.Location = new Point(8, 8);
            cmdHelp.Name = "cmdHelp";
            cmdHelp.Size = new Size(56, 23);
            cmdHelp.TabIndex = 5;
            cmdHelp.Text = "Help";
            cmdHelp.Click += new EventHandler(cmdHelp_Click);
            // 
            // cmdOK
            // 
            cmdOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            cmdOK.DialogResult = DialogResult.OK;
            cmdOK.FlatStyle = FlatStyle.System;
            cmdOK.Location = new Point(200, 8);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(72, 24);
            cmdOK.TabIndex = 4;
            cmdOK.Text = "OK";
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.FlatStyle = FlatStyle.System;
            cmdCancel.Location = new Point(280, 8);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(72, 24);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.Controls.Add(ConfigTabs);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(8, 8);
            panel1.Name = "panel1";
            panel1.Size = new Size(360, 392);
            panel1.TabIndex = 2;
            // 
            // BloggerConfig
            // 
            Controls.Add(panel1);
            Controls.Add(OKCancelPanel);
            DockPadding.All = 8;
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            Name = "BloggerConfig";
            Size = new Size(376, 448);
            Load += new EventHandler(BloggerConfig_Load);
            KeyUp += new KeyEventHandler(BloggerConfig_KeyUp);
            ConfigTabs.ResumeLayout(false);
            PublishTab.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            BlogTab.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ArticleTab.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            CustomTab.ResumeLayout(false);
            OKCancelPanel.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);

        }
		#endregion

        #region Properties, Events, and Handlers

        public event System.EventHandler ConfigSaved
        {
            add { this.ConfigSavedEvent += value; }
            remove { this.ConfigSavedEvent -= value; }
        }

        public event System.EventHandler ConfigCancelled
        {
            add { this.ConfigCancelledEvent += value; }
            remove { this.ConfigCancelledEvent -= value; }
        }

        /// <summary>
        /// The argument names the template to edit: "article" from the article template button and
        /// an empty string from the general Template Editor button.
        /// </summary>
        public event Galvirel.Applications.DescribedEventHandler ShowTemplateEditor
        {
            add { this.ShowTemplateEditorEvent += value; }
            remove { this.ShowTemplateEditorEvent -= value; }
        }
        public event Galvirel.Applications.DescribedEventHandler ShowScriptEditor
        {
            add { this.ShowScriptEditorEvent += value; }
            remove { this.ShowScriptEditorEvent -= value; }
        }

        public BloggerDrop OwnerDrop
        {
            get
            {
                return this.pOwnerDrop;
            }
            set
            {
                // Setting the drop at once reloads every control from it.
                this.pOwnerDrop = value;
                ResetValues();
            }
        }

        /// <summary>
        /// Opens a fixed explanatory page through explorer.exe with a "url:" prefix.
        /// </summary>
        private void HuhLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            String sUrl = "http://www.blogspot.com/";
            Process.Start("explorer.exe", "url:" + sUrl);
        }

        #endregion

        #region Blogger-specific functionality

        private void chkUseBlogSpot_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Derives enabled states from the current control values. With chkUseBlogSpot checked, the
        /// API URL is forced to a fixed address and locked. Get Blog List needs a non-empty
        /// username or password. The two format radio buttons need Preformat checked, and the two
        /// condition checkboxes also need "only if" selected.
        /// </summary>
        private void UpdateView()
        {
            if (chkUseBlogSpot.Checked)
            {
                txtApiUrl.Text = "http://api.blogger.com/api";
                MakeEnabled(txtApiUrl, false);
            }
            else
            {
                MakeEnabled(txtApiUrl, true);
            }

            // Either field on its own is enough to enable the button.
            if (txtUsername.Text != "" || txtPassword.Text != "")
            {
                MakeEnabled(cmdGetBlogList, true);
            }
            else
            {
                MakeEnabled(cmdGetBlogList, false);
            }


            // Example: Preformat on with "always" selected enables both radios and greys both
            // condition checkboxes. Turning Preformat off greys all four.
            if (chkPreformat.Checked)
            {
                MakeEnabled(rdoFormatAlways, true);
                MakeEnabled(rdoFormatCondition, true);
                if (rdoFormatCondition.Checked)
                {
                    MakeEnabled(chkFormatConditionTitle, true);
                    MakeEnabled(chkFormatConditionPublished, true);
                }
                else
                {
                    MakeEnabled(chkFormatConditionTitle, false);
                    MakeEnabled(chkFormatConditionPublished, false);
                }
            }
            else
            {
                MakeEnabled(rdoFormatAlways, false);
                MakeEnabled(rdoFormatCondition, false);
                MakeEnabled(chkFormatConditionTitle, false);
                MakeEnabled(chkFormatConditionPublished, false);
            }
        }

        /// <summary>
        /// Greys or restores a control by its colours as well as its Enabled flag. On enabling, the
        /// white window background is restored only for exact TextBox and ListBox types.
        /// </summary>
        private void MakeEnabled(System.Windows.Forms.Control ctrl, bool enabled)
        {
            ctrl.Enabled = enabled;
            if (enabled)
            {
                ctrl.ForeColor = SystemColors.WindowText;
                if (ctrl.GetType() == typeof(TextBox) || ctrl.GetType() == typeof(ListBox))
                {
                    ctrl.BackColor = SystemColors.Window;
                }
            }
            else
            {
                ctrl.ForeColor = SystemColors.ControlDark;
                if (ctrl.GetType().IsSubclassOf(typeof(TextBox)))
                {
                    ctrl.BackColor = SystemColors.Control;
                }
            }
        }

        /// <summary>
        /// Acts only on the button that became checked. The unchecking event of the other radio
        /// does nothing, so the view refreshes once per switch.
        /// </summary>
        private void rdoFormatAlways_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoFormatAlways.Checked)
            {
                rdoFormatCondition.Checked = false;
                UpdateView();
            }
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            OK_Click();
        }



        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Cancel_Click();
        }

        /// <summary>
        /// Raises ConfigCancelled without touching the drop. Any edits stay only in the controls.
        /// </summary>
        private void Cancel_Click()
        {
            if (this.ConfigCancelledEvent != null)
            {
                this.ConfigCancelledEvent(this, new System.EventArgs());
            }
        }

        private void OK_Click()
        {
            SaveConfig();
        }
        #endregion

        /// <summary>
        /// Copies every control back to the owner drop, then raises ConfigSaved. Most values go
        /// through BloggerDrop properties. The never-published condition is written straight into
        /// the settings list as the string form of a bool.
        /// </summary>
        public void SaveConfig()
        {
            BloggerDrop pOwnerDrop = this.OwnerDrop;
            SettingsList pSettingsList = pOwnerDrop.Settings;
            
            pOwnerDrop.NotifyPowerBlogDotNet = chkPowerBlogNet.Checked;
            pOwnerDrop.ApiUrl = txtApiUrl.Text;
            pOwnerDrop.LoginId = txtUsername.Text;
            pOwnerDrop.Password.DecodedValue = txtPassword.Text;
            pOwnerDrop.BloggerApiBlogId = txtBlogId.Text;
            // Url and Name change only when a blog row is selected. They are read from UrlList and
            // BlogNameList at that same index.
            if (lstBlogs.SelectedIndex >= 0)
            {
                pOwnerDrop.Url = (string) UrlList[lstBlogs.SelectedIndex];
                // The " (Blogger)" suffix added here is removed again by ResetValues when the name
                // is shown in lstBlogs.
                pOwnerDrop.Name = (string) BlogNameList[lstBlogs.SelectedIndex] + " (Blogger)";
            }
            pOwnerDrop.ConvertLineBreaks = chkConvertLineBreaks.Checked;
            pOwnerDrop.UseArticleTemplate = chkPreformat.Checked;
            // A condition flag is saved as true only when "only if" is selected and its checkbox
            // is ticked. With "always" selected, both flags are saved as false even if the boxes
            // are ticked.
            pOwnerDrop.UseArticleTemplateIfTitle = rdoFormatCondition.Checked && chkFormatConditionTitle.Checked;
            pSettingsList["UseArticleTemplateIfNeverPublished"] = (rdoFormatCondition.Checked && chkFormatConditionPublished.Checked).ToString();
            pOwnerDrop.MetaWeblog = chkMetaWeblog.Checked;
            pOwnerDrop.BloggerPro = chkBloggerPro.Checked;
            pOwnerDrop.SynchronizeOnLoad = chkSynchronize.Checked;

            // Author fields are filled only after a successful getUserInfo call in this session.
            // Each key is copied only when present, and any exception while reading is swallowed
            // so that saving still finishes.
            if (this.UserInfo != null)
            {
                try
                {
                    if (UserInfo["nickname"] != null)
                    {
                        pOwnerDrop.AuthorNickname = UserInfo["nickname"].ToString();
                    }
                    if (UserInfo["url"] != null)
                    {
                        pOwnerDrop.AuthorUrl = UserInfo["url"].ToString();
                    }
                    if (UserInfo["email"] != null)
                    {
                        pOwnerDrop.AuthorEmail = UserInfo["email"].ToString();
                    }
                    // The full name is set only when both the first and last names were returned,
                    // joined with one space.
                    if (UserInfo["firstname"] != null && UserInfo["lastname"] != null)
                    {
                        pOwnerDrop.Author = UserInfo["firstname"] + " " + UserInfo["lastname"].ToString();
                    }
                }
                catch
                {
                }
            }

            // Raised after all values are written, so handlers see the updated drop.
            if (ConfigSavedEvent != null)
            {
                ConfigSavedEvent(this, new System.EventArgs());
            }
        }

        #region IDropConfigForm Members

        /// <summary>
        /// Tells the host to close this form once the configuration is saved.
        /// </summary>
        public bool CloseOnSave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Casts to BloggerDrop, so any other Drop type throws InvalidCastException here.
        /// </summary>
        public void SetOwnerDrop(Drop drop)
        {
            this.OwnerDrop = (BloggerDrop) drop;
            ResetValues();
        }

        #endregion

        private void txtUsername_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UpdateView();
        }

        private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Replaces the cached parallel lists and repopulates lstBlogs from the names, enabling it.
        /// The three lists must have equal counts because they are indexed together later.
        /// </summary>
        private void SyncUpBlogs(System.Collections.ArrayList urlList, System.Collections.ArrayList blogIdList, System.Collections.ArrayList blogNameList)
        {
            // Thrown to the caller, whose general catch shows it in a message box.
            if (urlList.Count != blogIdList.Count || urlList.Count != blogNameList.Count)
            {
                throw (new Exception("List counts do not match."));
            }

            UrlList = urlList;
            BlogIdList = blogIdList;
            BlogNameList = blogNameList;

            lstBlogs.Items.Clear();

            MakeEnabled(lstBlogs, true);

            for (int i=0; i<BlogNameList.Count; i++)
            {
                lstBlogs.Items.Add((string) BlogNameList[i]);
            }
        }

        /// <summary>
        /// Fetches the user's profile and blog list from the API URL using the typed username and
        /// password. It shows a wait cursor during the calls and fills the blog list through
        /// SyncUpBlogs. Server faults and other errors show a message box and grey the list
        /// instead.
        /// </summary>
        private void cmdGetBlogList_Click(object sender, System.EventArgs e)
        {
            #region Get Blogs
            this.Cursor = Cursors.WaitCursor;
            
            System.Collections.ArrayList urlList = new System.Collections.ArrayList();
            System.Collections.ArrayList idList = new System.Collections.ArrayList();
            System.Collections.ArrayList nameList = new System.Collections.ArrayList();

            XmlRpcClient xmlClient = OwnerDrop.XmlRpcClient;
            object ret = null;

            try
            {
				// Try and retrieve the user's profile in order that the config for the
                // publish can be set more accurately.
                try
                {
                    // Kept in its own try block, so a failed or unsupported profile call leaves
                    // UserInfo unchanged and the blog list is still fetched.
                    XmlRpcStruct uInfo = (XmlRpcStruct) xmlClient.Call(new System.Uri(txtApiUrl.Text), "blogger.getUserInfo", new object[3]{"YOUR_BLOGGER_APP_KEY", txtUsername.Text, txtPassword.Text});

                    XmlRpcStructMember[] quickmembers = uInfo.ToMemberArray();
                    UserInfo = new System.Collections.Hashtable();
					for (int i=0; i<quickmembers.Length; i++)
					{
						// Every member value is stored as its string form, keyed by member name.
						UserInfo.Add(((XmlRpcStructMember) quickmembers.GetValue(i)).Name , ((XmlRpcStructMember) quickmembers.GetValue(i)).Value.ToString());
					}   
                }
                catch
                {
                }

                // Retrieve the list of the user's blogs.
                ret = xmlClient.Call(new System.Uri(txtApiUrl.Text), "blogger.getUsersBlogs", new object[3] {"YOUR_BLOGGER_APP_KEY", txtUsername.Text, txtPassword.Text});
                // The reply is expected to be an array of structs. Each struct is read for its
                // url, blogid and blogName members, which are cast to XmlRpcString.
                System.Array blogs = (System.Array) ret;

                for (int i=0; i<blogs.Length; i++)
                {
                    // Appending to all three lists in the same loop keeps index i pointing at the
                    // same blog in each list.
                    XmlRpcStruct blog = (XmlRpcStruct) blogs.GetValue(i);
                    XmlRpcString url = (XmlRpcString) blog["url"];
                    XmlRpcString blogid = (XmlRpcString) blog["blogid"];
                    XmlRpcString blogname = (XmlRpcString) blog["blogName"];

                    urlList.Add(url.Value);
                    idList.Add(blogid.Value);
                    nameList.Add(blogname.Value);
                }

                SyncUpBlogs(urlList, idList, nameList);
            }
            catch (XmlRpcException ex)
            {
                // XmlRpcException is caught first so that the server's fault string can be
                // included in the message.
                MessageBox.Show("An error occurred on the server. " + ex.FaultString + "  " + ex.Message);
                MakeEnabled(lstBlogs, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred on the server. " + ex.Message);
                MakeEnabled(lstBlogs, false);
            }

            // Reached on success and after either catch, because the general catch takes every
            // remaining exception.
            this.Cursor = Cursors.Default;

            #endregion
        }

        /// <summary>
        /// When Preformat is ticked by the user, this makes sure a usable "article" template
        /// exists. It is created, or reset to the built-in default, when it is missing, empty, or
        /// equal to the default once spaces, CR and LF are removed. After a reset, the template
        /// editor is opened for it.
        /// </summary>
        private void chkPreformat_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.bInitializingView)
            {
                UpdateView();
                if (chkPreformat.Checked)
                {
                    // If the article template has not been set explicitly, then set it to the
                    // default template similar to Blogger.
                    bool bSetDefault = false;
                    // Create adds the template, so the lookups below find it by name.
                    if (this.OwnerDrop.Templates["article"] == null)
                    {
                        Template pTemplate;
                        pTemplate = this.OwnerDrop.Templates.Create("article");
                        pTemplate.Language = "PowerBlogTemplate";
                        pTemplate.Value = "<BlogItemTitle><h5>{$Article.Title$}</h5></BlogItemTitle>\r\n{$ArticleData$}";
                        bSetDefault = true;
                    }
                    if (((Template) OwnerDrop.Templates["article"]).Value == "")
                    {
                        bSetDefault = true;
                    }
                    // Whitespace-insensitive match. A stored copy of the default with extra spaces
                    // or different line endings counts as unchanged and is rewritten in canonical
                    // form.
                    if (((Template) OwnerDrop.Templates["article"]).Value.Replace("\r", "").Replace("\n", "").Replace(" ", "") == "<BlogItemTitle><h5>{$Article.Title$}</h5></BlogItemTitle>\r\n{$ArticleData$}".Replace("\r", "").Replace("\n", "").Replace(" ", ""))
                    {
                        bSetDefault = true;
                    }
                    if (bSetDefault)
                    {
                        ((Template) OwnerDrop.Templates["article"]).Value = "<BlogItemTitle><h5>{$Article.Title$}</h5></BlogItemTitle>\r\n{$ArticleData$}";
                        // Lets the user adjust the default right away. A template the user has
                        // already customised is neither replaced nor opened.
                        cmdArticleTemplate_Click(cmdArticleTemplate, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of rdoFormatAlways_CheckedChanged. The radio that became checked clears the other
        /// one and refreshes the enabled states.
        /// </summary>
        private void rdoFormatCondition_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoFormatCondition.Checked)
            {
                rdoFormatAlways.Checked = false;
                UpdateView();
            }
        }

        private void cmdArticleTemplate_Click(object sender, System.EventArgs e)
        {
            if (this.ShowTemplateEditorEvent != null)
            {
                this.ShowTemplateEditorEvent(this, new Galvirel.Applications.DescribedEventArgs("article"));
            }
        }

        #region Implementation of IDropConfigForm

        /// <summary>
        /// Tells the host this form keeps a fixed size.
        /// </summary>
        public bool Resizeable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Loads every control from OwnerDrop, applies UpdateView, and then clears the loading
        /// flag. It must not run before a drop is assigned.
        /// </summary>
        public void ResetValues()
        {
            bInitializingView = true;
            BloggerDrop pOwnerDrop = this.OwnerDrop;
            SettingsList pSettingsList = pOwnerDrop.Settings;

            txtApiUrl.Text = pOwnerDrop.ApiUrl;
            // An empty stored URL falls back to the fixed API address, so the "use" box below
            // starts checked.
            if (txtApiUrl.Text == "")
            {
                txtApiUrl.Text = "http://api.blogger.com/api";
            }
            // Checked only when the URL equals that fixed address exactly. Changing the box raises
            // CheckedChanged, which runs UpdateView.
            chkUseBlogSpot.Checked = (txtApiUrl.Text == "http://api.blogger.com/api");
            txtUsername.Text = pOwnerDrop.LoginId;
            txtPassword.Text = pOwnerDrop.Password.DecodedValue;
            txtBlogId.Text = pOwnerDrop.BloggerApiBlogId;
            
            // With a saved blog id, the list shows only that one blog's name. The parallel lists
            // are not loaded until Get Blog List runs.
            if (pOwnerDrop.BloggerApiBlogId != "")
            {
                lstBlogs.Items.Clear();
                string blogname = pOwnerDrop.Name;

                // Strips the 10-character suffix added by SaveConfig. Example: "My Notes
                // (Blogger)" has 18 characters and is shown as "My Notes"; a name of 10 characters
                // or fewer is left unchanged.
                if (blogname.Length > 10 && blogname.Substring(blogname.Length-10) == " (Blogger)")
                {
                    blogname = blogname.Substring(0, blogname.Length-10);
                }
                lstBlogs.Items.Add(blogname);
            }
            chkConvertLineBreaks.Checked = MiscUtil.CBln(pSettingsList["ConvertLineBreaks"]);
            chkPowerBlogNet.Checked = pOwnerDrop.NotifyPowerBlogDotNet;
            chkPreformat.Checked = MiscUtil.CBln(pSettingsList["UseArticleTemplate"]);
            chkFormatConditionTitle.Checked = MiscUtil.CBln(pSettingsList["UseArticleTemplateIfTitle"]);
            chkFormatConditionPublished.Checked = MiscUtil.CBln(pSettingsList["UseArticleTemplateIfNeverPublished"]);
            // "Only if" is selected when either stored condition is true. Example: a title flag of
            // true with a never-published flag of false selects "only if" with just "has a title"
            // ticked.
            if (chkFormatConditionTitle.Checked || chkFormatConditionPublished.Checked)
            {
                rdoFormatCondition.Checked = true;
            }
            else
            {
                rdoFormatAlways.Checked = true;
            }
            chkMetaWeblog.Checked = MiscUtil.CBln(pSettingsList["MetaWeblog"]);
            chkBloggerPro.Checked = MiscUtil.CBln(pSettingsList["BloggerPro"]);
            chkSynchronize.Checked = pOwnerDrop.SynchronizeOnLoad;

            // Runs while the loading flag is still set, so only enabled states change and no
            // template side effects occur.
            UpdateView();
            bInitializingView = false;
        }

        /// <summary>
        /// Copies the selected blog's id into the Blog ID box. It does nothing when nothing is
        /// selected or no list has been fetched yet.
        /// </summary>
        private void lstBlogs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstBlogs.SelectedIndex < 0 || BlogIdList == null)
            {
                return;
            }
            string blogid_string = (string) BlogIdList[lstBlogs.SelectedIndex];
            // An empty or null id from the server leaves the typed id unchanged.
            if (blogid_string != "" && blogid_string != null)
            {
                txtBlogId.Text = blogid_string;
            }
        }

        /// <summary>
        /// Double-clicking a blog saves immediately, the same as pressing OK.
        /// </summary>
        private void lstBlogs_DoubleClick(object sender, System.EventArgs e)
        {
            OK_Click();
        }

        /// <summary>
        /// IDropConfigForm entry point. The setter goes through SetOwnerDrop, so the value must be
        /// a BloggerDrop.
        /// </summary>
        public Drop Drop
        {
            get
            {
                return this.OwnerDrop;
            }
            set
            {
                SetOwnerDrop(value);
            }
        }

        #endregion
        // End of IDropConfigForm stuff

        private void cmdTemplateEditor_Click(object sender, System.EventArgs e)
        {
            if (this.ShowTemplateEditorEvent != null)
            {
                this.ShowTemplateEditorEvent(this, new Galvirel.Applications.DescribedEventArgs(""));
            }
        }

        private void cmdScriptEditor_Click(object sender, System.EventArgs e)
        {
            if (this.ShowScriptEditorEvent != null)
            {
                this.ShowScriptEditorEvent(this, new Galvirel.Applications.DescribedEventArgs(""));
            }
        }

        /// <summary>
        /// Escape cancels the same way as the Cancel button.
        /// </summary>
        private void BloggerConfig_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Cancel_Click();
            }
        }

        private void BloggerConfig_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Substitutes the product version for the "{$App.Version$}" placeholder, then opens the
        /// address through explorer.exe. The address is quoted so spaces do not split the argument.
        /// </summary>
        private void OpenExternalBrowser(string url)
        {
            // Replace certain special strings.
            url = url.Replace("{$App.Version$}", Application.ProductVersion);

            Process.Start("explorer.exe", "\"URL:" + url + "\"");
        }

        private void cmdHelp_Click(object sender, System.EventArgs e)
        {
            OpenExternalBrowser(HelpUrl);
        }

        #region Properties

        /// <summary>
        /// Size captured in the constructor before the settings browser was added.
        /// </summary>
        public Size DefaultSize
        {
            get
            {
                return this.defaultSize;
            }
        }

        /// <summary>
        /// Gives the host access to the browser control placed on the Custom Settings tab.
        /// </summary>
        public Galvirel.Applications.BlogObjects.Publishing.WinForms.CustomSettingsBrowser SettingsBrowser
        {
            get
            {
                return this.IESettingsBrowser;
            }
        }

        #endregion
    }
}

/*
 * A WinForms control that edits one drop's settings and lets the host open script and template
 * editors. SetOwnerDrop binds a Drop, sets the title and calls Reset. Reset copies the drop's
 * settings into the described-string control, decoding password entries on the way. SaveConfig
 * hands the control's values back to the drop and raises ConfigSaved. OK saves, while Cancel or
 * Escape sets the cancel flag and raises ConfigCancelled. Reset and SaveConfig dereference
 * OwnerDrop, so a drop must be bound before either is called.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Galvirel.Applications.BlogObjects.Publishing.Drops;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;
using System.Drawing;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.WinForms
{
	/// <summary>
	///  ActiveX Script Drop Configuration dialog
	/// </summary>
	public class AxScriptDropConfigForm : System.Windows.Forms.UserControl, IDropConfigForm
	{
		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.Label DropNameLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TabPage MainTab;
		private System.Windows.Forms.TabPage TemplatesTab;
		private System.Windows.Forms.TabPage ScriptsTab;
		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.Button cmdShowTemplateEditor;
		private System.Windows.Forms.Button cmdShowScriptEditor;
		private System.Windows.Forms.TabPage CustomSettingsTab;
		private System.Windows.Forms.TabControl DropConfigTabs;
		private CustomSettingsBrowser IESettingsBrowser;
		private Galvirel.Controls.DescribedStringCollectionControl dscCtrl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button cmdHelp;
		private System.ComponentModel.Container components = null;

		private Drop pOwnerDrop = null;

		private bool bCancel = false;

		public AxScriptDropConfigForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The described-string control is built here, after the designer layout, and fills the
			// Main tab's panel; NameByValue is set again in Reset before each load.
			dscCtrl = new Galvirel.Controls.DescribedStringCollectionControl();
			dscCtrl.Name = "dscCtrl";
			MainPanel.Controls.Add(dscCtrl);
			dscCtrl.Dock = DockStyle.Fill;
			dscCtrl.NameByValue = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TitlePanel = new System.Windows.Forms.Panel();
			this.DropNameLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.DropConfigTabs = new System.Windows.Forms.TabControl();
			this.MainTab = new System.Windows.Forms.TabPage();
			this.MainPanel = new System.Windows.Forms.Panel();
			this.TemplatesTab = new System.Windows.Forms.TabPage();
			this.cmdShowTemplateEditor = new System.Windows.Forms.Button();
			this.ScriptsTab = new System.Windows.Forms.TabPage();
			this.cmdShowScriptEditor = new System.Windows.Forms.Button();
			this.CustomSettingsTab = new System.Windows.Forms.TabPage();
			this.IESettingsBrowser = new Galvirel.Applications.BlogObjects.Publishing.WinForms.CustomSettingsBrowser();
			this.TitlePanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.DropConfigTabs.SuspendLayout();
			this.MainTab.SuspendLayout();
			this.TemplatesTab.SuspendLayout();
			this.ScriptsTab.SuspendLayout();
			this.CustomSettingsTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// TitlePanel
			// 
			this.TitlePanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.TitlePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							this.DropNameLabel});
			this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TitlePanel.DockPadding.Left = 5;
			this.TitlePanel.DockPadding.Right = 5;
			this.TitlePanel.DockPadding.Top = 5;
			this.TitlePanel.Location = new System.Drawing.Point(0, 0);
			this.TitlePanel.Name = "TitlePanel";
			this.TitlePanel.Size = new System.Drawing.Size(448, 36);
			this.TitlePanel.TabIndex = 0;
			// 
			// DropNameLabel
			// 
			this.DropNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DropNameLabel.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.DropNameLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.DropNameLabel.Location = new System.Drawing.Point(5, 5);
			this.DropNameLabel.Name = "DropNameLabel";
			this.DropNameLabel.Size = new System.Drawing.Size(438, 31);
			this.DropNameLabel.TabIndex = 0;
			this.DropNameLabel.Text = "DropNameLabel";
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.cmdHelp,
																																					this.cmdOK,
																																					this.cmdCancel});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 366);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 40);
			this.panel1.TabIndex = 4;
			// 
			// cmdHelp
			// 
			this.cmdHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdHelp.Location = new System.Drawing.Point(8, 8);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(56, 23);
			this.cmdHelp.TabIndex = 6;
			this.cmdHelp.Text = "Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(304, 8);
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
			this.cmdCancel.Location = new System.Drawing.Point(376, 8);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// DropConfigTabs
			// 
			this.DropConfigTabs.Controls.AddRange(new System.Windows.Forms.Control[] {
																																									this.MainTab,
																																									this.TemplatesTab,
																																									this.ScriptsTab,
																																									this.CustomSettingsTab});
			this.DropConfigTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DropConfigTabs.Location = new System.Drawing.Point(0, 36);
			this.DropConfigTabs.Name = "DropConfigTabs";
			this.DropConfigTabs.SelectedIndex = 0;
			this.DropConfigTabs.Size = new System.Drawing.Size(448, 330);
			this.DropConfigTabs.TabIndex = 5;
			// 
			// MainTab
			// 
			this.MainTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.MainPanel});
			this.MainTab.Location = new System.Drawing.Point(4, 22);
			this.MainTab.Name = "MainTab";
			this.MainTab.Size = new System.Drawing.Size(440, 304);
			this.MainTab.TabIndex = 0;
			this.MainTab.Text = "Main";
			// 
			// MainPanel
			// 
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 0);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(440, 304);
			this.MainPanel.TabIndex = 7;
			// 
			// TemplatesTab
			// 
			this.TemplatesTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							this.cmdShowTemplateEditor});
			this.TemplatesTab.DockPadding.All = 16;
			this.TemplatesTab.Location = new System.Drawing.Point(4, 22);
			this.TemplatesTab.Name = "TemplatesTab";
			this.TemplatesTab.Size = new System.Drawing.Size(440, 304);
			this.TemplatesTab.TabIndex = 1;
			this.TemplatesTab.Text = "Templates";
			// 
			// cmdShowTemplateEditor
			// 
			this.cmdShowTemplateEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmdShowTemplateEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdShowTemplateEditor.Location = new System.Drawing.Point(16, 16);
			this.cmdShowTemplateEditor.Name = "cmdShowTemplateEditor";
			this.cmdShowTemplateEditor.Size = new System.Drawing.Size(408, 24);
			this.cmdShowTemplateEditor.TabIndex = 0;
			this.cmdShowTemplateEditor.Text = "Show Template Editor ...";
			this.cmdShowTemplateEditor.Click += new System.EventHandler(this.cmdShowTemplateEditor_Click);
			// 
			// ScriptsTab
			// 
			this.ScriptsTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						this.cmdShowScriptEditor});
			this.ScriptsTab.DockPadding.All = 16;
			this.ScriptsTab.Location = new System.Drawing.Point(4, 22);
			this.ScriptsTab.Name = "ScriptsTab";
			this.ScriptsTab.Size = new System.Drawing.Size(440, 304);
			this.ScriptsTab.TabIndex = 2;
			this.ScriptsTab.Text = "Scripts";
			// 
			// cmdShowScriptEditor
			// 
			this.cmdShowScriptEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmdShowScriptEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdShowScriptEditor.Location = new System.Drawing.Point(16, 16);
			this.cmdShowScriptEditor.Name = "cmdShowScriptEditor";
			this.cmdShowScriptEditor.Size = new System.Drawing.Size(408, 24);
			this.cmdShowScriptEditor.TabIndex = 0;
			this.cmdShowScriptEditor.Text = "Show Script Editor ...";
			this.cmdShowScriptEditor.Click += new System.EventHandler(this.cmdShowScriptEditor_Click);
			// 
			// CustomSettingsTab
			// 
			this.CustomSettingsTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																																										this.IESettingsBrowser});
			this.CustomSettingsTab.DockPadding.All = 4;
			this.CustomSettingsTab.Location = new System.Drawing.Point(4, 22);
			this.CustomSettingsTab.Name = "CustomSettingsTab";
			this.CustomSettingsTab.Size = new System.Drawing.Size(440, 304);
			this.CustomSettingsTab.TabIndex = 3;
			this.CustomSettingsTab.Text = "Custom Settings";
			// 
			// IESettingsBrowser
			// 
			this.IESettingsBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IESettingsBrowser.Location = new System.Drawing.Point(4, 4);
			this.IESettingsBrowser.Name = "IESettingsBrowser";
			this.IESettingsBrowser.SaveScript = null;
			this.IESettingsBrowser.ShowScript = null;
			this.IESettingsBrowser.Size = new System.Drawing.Size(432, 296);
			this.IESettingsBrowser.TabIndex = 0;
			// 
			// AxScriptDropConfigForm
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																 this.DropConfigTabs,
																																 this.panel1,
																																 this.TitlePanel});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "AxScriptDropConfigForm";
			this.Size = new System.Drawing.Size(448, 406);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DropConfigForm_KeyUp);
			this.TitlePanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.DropConfigTabs.ResumeLayout(false);
			this.MainTab.ResumeLayout(false);
			this.TemplatesTab.ResumeLayout(false);
			this.ScriptsTab.ResumeLayout(false);
			this.CustomSettingsTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// Private backing events sit behind explicit add/remove accessors; the raising code checks
		/// them for null because an event with no subscribers is null.
		/// </summary>
		private event EventHandler ConfigSavedEvent;

		/// <summary>
		/// Raised when the configuration is saved
		/// </summary>
		public event EventHandler ConfigSaved
		{
			add{ConfigSavedEvent+=value;}
			remove{ConfigSavedEvent-=value;}
		}


		private event EventHandler ConfigCancelledEvent;

		/// <summary>
		/// Raised when the configuration is cancelled
		/// </summary>
		public event EventHandler ConfigCancelled
		{
			add{ConfigCancelledEvent+=value;}
			remove{ConfigCancelledEvent-=value;}
		}

		private event DescribedEventHandler ShowTemplateEditorEvent;
		/// <summary>
		/// Raised when the 'Show Template Editor' button is clicked
		/// </summary>
		public event DescribedEventHandler ShowTemplateEditor
		{
			add{ShowTemplateEditorEvent+=value;}
			remove{ShowTemplateEditorEvent-=value;}
		}

		private event DescribedEventHandler ShowScriptEditorEvent;
		/// <summary>
		/// Raised when the 'Show Script Editor' button is clicked
		/// </summary>
		public event DescribedEventHandler ShowScriptEditor
		{
			add{ShowScriptEditorEvent+=value;}
			remove{ShowScriptEditorEvent-=value;}
		}

		#endregion

		#region IDropConfigForm Members

		/// <summary>
		/// Does the configuration dialog close when configuration is saved
		/// </summary>
		public bool CloseOnSave
		{
			// Always true, so the host closes the form after a save.
			get{return true;}
		}


		/// <summary>
		/// Collection of Settings values on the Config Form UI
		/// </summary>
		public NameValueCollection Values
		{
			// Reads and writes the described-string control directly; these are the values
			// SaveConfig passes to the drop.
			get{return dscCtrl.Values;}
			set{dscCtrl.Values = value;}
		}

		/// <summary>
		/// The Drop object whose settings we present.
		/// </summary>
		internal Drop OwnerDrop
		{
			get{return pOwnerDrop;}
			set{SetOwnerDrop(value);}
		}

		/// <summary>
		/// Associates a Drop object with the configuration dialog.
		/// </summary>
		/// <param name="drop">Drop object</param>
		public void SetOwnerDrop(Drop drop)
		{
			pOwnerDrop = drop;
			// A name that is empty or all whitespace gives a title built from drop.Type instead,
			// such as "New 'X' Drop" for type X.
			if(drop.Name.Trim() != "")
			{
				DropNameLabel.Text = drop.Name;
			}
			else
			{
				DropNameLabel.Text = "New '" + drop.Type + "' Drop";
			}
			// Runs last so the control shows the newly bound drop's settings.
			Reset();
		}

		/// <summary>
		/// Resets configuration dialog as to reflect the values stored in the OwnerDrop object
		/// </summary>
		public void Reset()
		{
			dscCtrl.NameByValue = true;
			// The list of exposed settings is set before any values are loaded into the control.
			dscCtrl.DSCollection = OwnerDrop.UIExposedSettings;
			// Settings are read through ToHashtableCopy and rebuilt as a NameValueCollection, the
			// type the control's Values takes.
			Hashtable h=OwnerDrop.Settings.ToHashtableCopy();
			NameValueCollection nvc=new NameValueCollection();
			System.Collections.IDictionaryEnumerator iEnum=h.GetEnumerator();

			// The enumerator is advanced once per pass, so the loop visits each of the Count
			// entries exactly once.
			for (int i=0;i<h.Count;i++) 
			{
				iEnum.MoveNext();
				switch(iEnum.Key.ToString())
				{
					// Only these two casings of the key are decoded with PasswordDecode against
					// this drop; every other value is shown as its string form.
					case "Password":
					case "password":
						nvc.Add(iEnum.Key.ToString(),DropPassword.PasswordDecode(iEnum.Value.ToString(), this.OwnerDrop));
						break;
					default:
						nvc.Add(iEnum.Key.ToString(),iEnum.Value.ToString());
						break;
				}
			}

			dscCtrl.Values= nvc;
		}

		/// <summary>
		/// Called when the configuration should be stored in the OwnerDrop object.
		/// </summary>
		public void SaveConfig()
		{
			// The drop receives the values before ConfigSaved is raised, so subscribers see the
			// stored settings.
			OwnerDrop.SaveConfig(Values);
			if(ConfigSavedEvent!=null) ConfigSavedEvent(this,new EventArgs());
		}
		#endregion

		#region UI Events

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			SaveConfig();
			// Clears any earlier cancel, so Cancel reads false after OK even if Escape was pressed
			// before.
			bCancel = false;
		}

		private void Cancel_Click()
		{
			// The flag is set before the event so handlers that read Cancel see true.
			bCancel = true;
			if (ConfigCancelledEvent!=null) ConfigCancelledEvent(this, new EventArgs());
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Cancel_Click();
		}

		/// <summary>
		/// Escape released while the control has focus does the same as the Cancel button.
		/// </summary>
		private void DropConfigForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				Cancel_Click();
			}
		}

		private void cmdShowTemplateEditor_Click(object sender, System.EventArgs e)
		{
			// The description is empty; the host decides what editor to show.
			if(ShowTemplateEditorEvent !=null) ShowTemplateEditorEvent(this,new DescribedEventArgs(""));
		}

		private void cmdShowScriptEditor_Click(object sender, System.EventArgs e)
		{
			if(ShowScriptEditorEvent!=null) ShowScriptEditorEvent(this,new DescribedEventArgs(""));
		}

		private void OpenExternalBrowser(string url)
		{
			// Replaces the "{$App.Version$}" placeholder with the running product version before
			// launching.
			url=url.Replace("{$App.Version$}",Application.ProductVersion);
			// The URL is passed to explorer.exe as one quoted argument prefixed with "URL:".
			Process.Start("explorer.exe",@"""URL:"+url+@"""");
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			OpenExternalBrowser(HelpUrl);
		}

		#endregion

		#region Implicit IDropConfigForm Implementation

		/// <summary>
		/// Cancel and SettingsBrowser are not members of IDropConfigForm; the host reaches them
		/// through this class.
		/// </summary>
		public bool Cancel
		{
			get{return bCancel;}
			set{bCancel = value;}
		}

		public bool Resizeable
		{
			get{return false;}
		}

		public Drop Drop
		{
			get{return OwnerDrop;}
			// Routes through SetOwnerDrop so the title and values refresh whenever the drop is
			// replaced.
			set{SetOwnerDrop(value);}
		}

		public Size DefaultSize
		{
			get{return new Size(450,400);}
		}

		public CustomSettingsBrowser SettingsBrowser
		{
			get{return IESettingsBrowser;}
		}
		#endregion

		/// <summary>
		/// Built once per process with the product version already in the query string.
		/// </summary>
		public static string HelpUrl = "http://www.publisher.example/docs/client/drops/axscript/?ver="+
			System.Windows.Forms.Application.ProductVersion;
	}
}

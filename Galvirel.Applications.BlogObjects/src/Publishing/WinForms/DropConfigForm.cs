using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

using Galvirel.Controls;

namespace Galvirel.Applications.BlogObjects.Publishing.WinForms
{
	/// <summary>
	/// A settings editor hosted in a UserControl. It shows a drop's settings in a
	/// DescribedStringCollectionControl and reports OK or Cancel through events.
	/// </summary>
	public class DropConfigForm : UserControl, IDropConfigForm
	{
		private Drop pOwnerDrop = null;
		private bool bCancel = false;

		#region OwnerDrop and Settings methods

		/// <summary>
		/// Parent drop for which this form is being created.
		/// </summary>
		internal Drop OwnerDrop 
		{
			get {return pOwnerDrop;}
			// The setter routes through SetOwnerDrop so the title and the values list refresh
			// together.
			set {SetOwnerDrop(value);}
		}

		/// <summary>
		/// Set the Properties for the config form from the drop's config collection. 
		/// Used when the parent drop calls ShowConfigForm().
		/// </summary>
		/// <param name="drop">Parent drop for this form.</param>
		public void SetOwnerDrop(Drop drop)
		{
			pOwnerDrop = drop;
			// A null Name throws here. An empty or blank name shows "New '<Type>' Drop" instead.
			if (drop.Name.Trim()!="")
			{	
				this.DropNameLabel.Text = drop.Name;
			}
			else
			{
				this.DropNameLabel.Text = "New '"+drop.Type+"' Drop";
			}
			// Reset must run after pOwnerDrop is assigned, because it reads OwnerDrop.
			Reset();
		}

		/// <summary>
		/// Revert to the drop's config collection. 
		/// </summary>
		public void Reset()
		{
			dscCtrl.NameByValue = true;
			dscCtrl.DSCollection = OwnerDrop.UIExposedSettings;
			// The form edits a copy, so the drop's settings stay unchanged until SaveConfig.
			System.Collections.Hashtable hsSettings = OwnerDrop.Settings.ToHashtableCopy();

			NameValueCollection nvCollection = new NameValueCollection();
			System.Collections.IDictionaryEnumerator IDE = hsSettings.GetEnumerator();
			// The enumerator is advanced once per entry, so the count must match the copied table.
			// A null value throws at ToString.
			for (int i = 0; i < hsSettings.Count; i++)
			{
				IDE.MoveNext();
				switch (IDE.Key.ToString())
				{
					// Both key spellings are decoded, so the editor shows the plain password.
					case "Password":
					case "password":
						nvCollection.Add(IDE.Key.ToString(), DropPassword.PasswordDecode(IDE.Value.ToString(), OwnerDrop));
						break;
					default:
						nvCollection.Add(IDE.Key.ToString(), IDE.Value.ToString());
						break;
				}
			}
			dscCtrl.Values = nvCollection;
		}
		#endregion

		#region Save/Cancel methods

		/// <summary>
		/// Saves the current settings to the parent drop's config object. 
		/// </summary>
		public void SaveConfig()
		{
			// The settings are saved before ConfigSaved is raised, so handlers see the saved
			// state. If the save throws, the event is not raised.
			OwnerDrop.SaveConfig(this.Values);

			if (ConfigSaved != null)
			{
				ConfigSaved(this, new EventArgs());
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			SaveConfig();
			// Cancel is cleared only after a save that did not throw.
			bCancel = false;
		}

		private void Cancel_Click ()
		{
			// The flag is set before ConfigCancelled is raised, so handlers that read Cancel see
			// true.
			bCancel = true;
			if (ConfigCancelled != null)
			{
				ConfigCancelled(this, new EventArgs());
			}
		}
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Cancel_Click();
		}

		//Cancel when escape key is pressed
		private void DropConfigForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Escape is handled. It takes the same path as the Cancel button.
			switch (e.KeyCode)
			{
				case Keys.Escape:
					Cancel_Click();
					break;
			}
		}

		#endregion

		#region Template Editor and Script Editor methods
		private void cmdShowTemplateEditor_Click(object sender, System.EventArgs e)
		{
			if(ShowTemplateEditor != null)
			{
				// The event carries an empty description.
				ShowTemplateEditor(this, new DescribedEventArgs(""));
			}
		}

		private void cmdShowScriptEditor_Click(object sender, System.EventArgs e)
		{
			if(ShowScriptEditor != null)
			{
				ShowScriptEditor(this, new DescribedEventArgs(""));
			}
		}
		#endregion
		#region IDropConfigForm Members

		/// <summary>
		/// Gets or sets whether the calling PostThread should cancel the publish operation.  
		/// Set to true if you want the form to cancel, otherwise set to false if you want the form to save.  
		/// If Cancel is set false, the property CloseOnSave determines whether to close the form after saving.
		/// </summary>
		public bool Cancel
		{
			get {return bCancel;}
			set {bCancel = value;}
		}

		/// <summary>
		/// Gets whether the form is resizeable.
		/// </summary>
		public bool Resizeable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets whether the form should be closed automatically after the OK/Save button is clicked.
		/// </summary>
		public bool CloseOnSave
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets or sets the drop represented by this form.
		/// </summary>
		public Drop Drop
		{
			get { return OwnerDrop; }
			// The setter goes through SetOwnerDrop so the form refreshes from the drop.
			set	{ SetOwnerDrop(value); }
		}

		/// <summary>
		/// Default size of this form to be shown in a modeless form.		
		/// </summary>
		public Size DefaultSize
		{
			get
			{
				return new Size(450, 400);
			}
		}
		/// <summary>
		/// Gets or sets the drop settings to display in the 'Values' list.
		/// </summary>
		public NameValueCollection Values
		{
			// The values come straight from the grid, including any edits that have not been
			// saved.
			get {return dscCtrl.Values;}
			set 
			{
				dscCtrl.Values = value;
			}
		}
		/// <summary>
		/// Event handler that is raised when the drop save occurs.
		/// </summary>
		public event EventHandler ConfigSaved;

		/// <summary>
		/// Event handler that is raised when a drop save is to be cancelled.
		/// </summary>
		public event EventHandler ConfigCancelled;

		/// <summary>
		/// Event handler that is raised when the drop template editor should be shown.
		/// </summary>
		public event DescribedEventHandler ShowTemplateEditor;

		/// <summary>
		/// Event handler that is raised when the drop script editor should be shown.
		/// </summary>
		public event DescribedEventHandler ShowScriptEditor;

		/// <summary>
		/// This is created and placed on the Custom Settings tab by InitializeComponent.
		/// </summary>
		CustomSettingsBrowser	IESettingsBrowser;
		public CustomSettingsBrowser SettingsBrowser { get { return IESettingsBrowser; } }
		#endregion
		
		#region Windows Form Designer generated code

		/// <summary>
		/// dscCtrl is created after InitializeComponent, because MainPanel must already exist to
		/// host it.
		/// </summary>
		public DropConfigForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		
			//
			// Setup the DescribedStringCollectionControl
			//
			this.dscCtrl = new Galvirel.Controls.DescribedStringCollectionControl();
			dscCtrl.Name = "dscCtrl";
			this.MainPanel.Controls.Add(this.dscCtrl);
			dscCtrl.Dock=System.Windows.Forms.DockStyle.Fill;
			// NameByValue is set again in Reset before the collection is assigned.
			dscCtrl.NameByValue = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it remains null unless set
			// elsewhere.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.Label DropNameLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private Galvirel.Controls.DescribedStringCollectionControl dscCtrl;
		private System.Windows.Forms.TabPage MainTab;
		private System.Windows.Forms.TabPage TemplatesTab;
		private System.Windows.Forms.TabPage ScriptsTab;
		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.Button cmdShowTemplateEditor;
		private System.Windows.Forms.Button cmdShowScriptEditor;
		private System.Windows.Forms.TabPage CustomSettingsTab;
		private System.Windows.Forms.TabControl DropConfigTabs;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Microsoft Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TitlePanel = new System.Windows.Forms.Panel();
			this.DropNameLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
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
            this.IESettingsBrowser = new CustomSettingsBrowser();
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
			this.TitlePanel.Controls.Add(this.DropNameLabel);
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
			this.panel1.Controls.Add(this.cmdOK);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 366);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 40);
			this.panel1.TabIndex = 4;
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
			this.DropConfigTabs.Controls.Add(this.MainTab);
			this.DropConfigTabs.Controls.Add(this.TemplatesTab);
			this.DropConfigTabs.Controls.Add(this.ScriptsTab);
			this.DropConfigTabs.Controls.Add(this.CustomSettingsTab);
			this.DropConfigTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DropConfigTabs.Location = new System.Drawing.Point(0, 36);
			this.DropConfigTabs.Name = "DropConfigTabs";
			this.DropConfigTabs.SelectedIndex = 0;
			this.DropConfigTabs.Size = new System.Drawing.Size(448, 330);
			this.DropConfigTabs.TabIndex = 5;
			// 
			// MainTab
			// 
			this.MainTab.Controls.Add(this.MainPanel);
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
			this.TemplatesTab.Controls.Add(this.cmdShowTemplateEditor);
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
			this.ScriptsTab.Controls.Add(this.cmdShowScriptEditor);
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
			this.CustomSettingsTab.Controls.Add(this.IESettingsBrowser);
			this.CustomSettingsTab.DockPadding.All = 4;
			this.CustomSettingsTab.Location = new System.Drawing.Point(4, 22);
			this.CustomSettingsTab.Name = "CustomSettingsTab";
			this.CustomSettingsTab.Size = new System.Drawing.Size(440, 304);
			this.CustomSettingsTab.TabIndex = 3;
			this.CustomSettingsTab.Text = "Custom Settings";
			// 
			// IESettingsBrowser
			// 
            this.IESettingsBrowser.Dock = DockStyle.Fill;
            this.IESettingsBrowser.Location = new System.Drawing.Point(4, 4);
            this.IESettingsBrowser.Name = "IESettingsBrowser";
            this.IESettingsBrowser.SaveScript = null;
            this.IESettingsBrowser.ShowScript = null;
            this.IESettingsBrowser.Size = new System.Drawing.Size(432, 296);
            this.IESettingsBrowser.TabIndex = 0;
            // 
            // DropConfigForm
            // 
            this.Controls.Add(this.DropConfigTabs);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.TitlePanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "DropConfigForm";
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
		#endregion
	}
}

/*
 * A WinForms user control that edits a drop's settings through an embedded described-string
 * collection control. SetOwnerDrop stores the drop, titles the form and calls Reset, which fills
 * the editor from the drop's UI-exposed settings and current setting values. OK calls SaveConfig,
 * which hands the edited values back to the drop and then raises ConfigSaved. The Cancel button
 * and the Escape key both set the cancel flag and raise ConfigCancelled. A drop must be set before
 * Reset or SaveConfig runs, because both dereference it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.Drops;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;
using Galvirel.Applications;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.RssSubscriptionDrop_WinForms
{
	/// <summary>
	/// Configuration control for the RSS subscription drop.
	/// </summary>
	public class RssSubscriptionDropConfigForm : System.Windows.Forms.UserControl, IDropConfigForm
	{
		#region Events

		//cDropConfigForm Compliance

		public event System.EventHandler ConfigSaved;
		//Config Save Event: Occurs when the configuration changes are confirmed by 
		//the user

		public event System.EventHandler ConfigCancelled;
		//Config Cancel Event: Occurs when the configuration changes are discarded 
		//by the user

		public event Galvirel.Applications.DescribedEventHandler ShowTemplateEditor;
		//Template Editor Event: Requests a template to edit in the template editor

		public event Galvirel.Applications.DescribedEventHandler ShowScriptEditor;
		//Script Editor Event: Requests a script to edit in the script editor

		#endregion

		#region IDropConfigForm compliance

		public bool CloseOnSave{
			get { return true; }	
		}

		/// <summary>
		/// Reports whether the last user action was a cancel; OK clears it and Cancel or Escape
		/// sets it.
		/// </summary>
		public bool Cancel
		{
			get { return bCancel; }
			set { bCancel = value; }
		}

		public bool Resizeable
		{
			get { return false; }
		}
		#endregion

		#region code Behind

		#region Icontainer Compat
		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.Label DropNameLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private Galvirel.Controls.DescribedStringCollectionControl dscCtrl;
		private System.Windows.Forms.Panel MainPanel;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Object members

		public NameValueCollection Values
		{
			get
			{
				return dscCtrl.Values;
			}

			set
			{
				dscCtrl.Values = value;
			}
		}

		//Cache for the drop associated with this
		private Drop pOwnerDrop = null;

		//Cache for the option to cancel
		private bool bCancel = false;

		//property for <cDropDetail.Drop>
		internal Drop OwnerDrop
		{
			get
			{
				return pOwnerDrop;
			}
			set
			{
				SetOwnerDrop(value);
			}
		}

		#endregion
		#region Drop Utils

		/// <summary>
		/// A blank or whitespace name falls back to a title built from the drop type, such as "New
		/// 'RssSubscription' Drop". Reset runs last, so the editor shows this drop's settings.
		/// </summary>
		public void SetOwnerDrop(Drop drop)
		{
			pOwnerDrop=drop;

			// update the control

			// set Drop name
			if (drop.Name.Trim() != "")
				DropNameLabel.Text = drop.Name;
			else
				DropNameLabel.Text="New '" + drop.Type + "' Drop";

			Reset();
		}

		/// <summary>
		/// Reloads the editor from the drop, so any edits not yet saved are discarded. The
		/// described collection is assigned before the values.
		/// </summary>
		public void Reset()
		{
			//get the drops settings
			dscCtrl.NameByValue=true;
			dscCtrl.DSCollection = OwnerDrop.UIExposedSettings;

			Hashtable ht = OwnerDrop.Settings.ToHashtableCopy();

			NameValueCollection nvc = new NameValueCollection();

			IDictionaryEnumerator en = ht.GetEnumerator();
			// MoveNext is called once per pass and the loop runs Count times, so each entry is
			// visited once, in hashtable order.
			for (int i = 0; i < ht.Count; i++)
			{
				en.MoveNext();
				switch (en.Key.ToString())
				{
					// Both spellings of the password key are decoded with the owner drop before
					// display; every other key is shown as its stored string.
					case ("Password"):
						nvc.Add(en.Key.ToString(), DropPassword.PasswordDecode(en.Value.ToString(), OwnerDrop));
						break;
					case ("password"):
						nvc.Add(en.Key.ToString(), DropPassword.PasswordDecode(en.Value.ToString(), OwnerDrop));
						break;
					default:
						nvc.Add(en.Key.ToString(), en.Value.ToString());
						break;
				}
			}

			// Assigning Values pushes the whole collection into the editor control.
			Values = nvc;
		}

		/// <summary>
		/// The drop saves the values before ConfigSaved fires, so listeners see the saved state.
		/// </summary>
		public void SaveConfig()
		{
			//get new values and save them
			OwnerDrop.SaveConfig(Values);

			//fire saved event
			if (ConfigSaved != null)
				ConfigSaved(this, new EventArgs());
		}

		#endregion

		#region Button Stuff

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			SaveConfig();
			bCancel = false;
		}

		/// <summary>
		/// Shared by the Cancel button and the Escape key so both take the same path.
		/// </summary>
		private void Cancel_Click()
		{
			bCancel = true;
			if (ConfigCancelled != null)
				ConfigCancelled(this, new EventArgs());
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Cancel_Click();
		}

		/// <summary>
		/// Wired to the control's own KeyUp in InitializeComponent.
		/// </summary>
		private void DropConfigForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
				Cancel_Click();
		}
		#endregion

		#region TemplateEditor Events

		/// <summary>
		/// Raised with an empty description.
		/// </summary>
		private void cmdShowTemplateEditor_Click(object sender, System.EventArgs e)
		{
			if (ShowTemplateEditor != null)
				ShowTemplateEditor(this, new DescribedEventArgs(""));
		}
		private void cmdShowScriptEditor_Click(object sender, System.EventArgs e)
		{
			if (ShowScriptEditor != null)
				ShowScriptEditor(this, new DescribedEventArgs(""));
		}
		#endregion

		#endregion

		public RssSubscriptionDropConfigForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The editor is created after InitializeComponent because MainPanel must already exist
			// to host it; it is docked to fill that panel.
			this.dscCtrl=new Galvirel.Controls.DescribedStringCollectionControl();
			this.dscCtrl.Name = "dscCtrl";
			this.MainPanel.Controls.Add(dscCtrl);
			this.dscCtrl.Dock = DockStyle.Fill;
			this.dscCtrl.NameByValue=true;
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

		#region Component Designer generated code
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
			this.MainPanel = new System.Windows.Forms.Panel();
			this.TitlePanel.SuspendLayout();
			this.panel1.SuspendLayout();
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
			this.DropNameLabel.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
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
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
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
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.Location = new System.Drawing.Point(376, 8);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// MainPanel
			// 
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 36);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(448, 330);
			this.MainPanel.TabIndex = 8;
			// 
			// RssSubscriptionDropConfigForm
			// 
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.TitlePanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Name = "RssSubscriptionDropConfigForm";
			this.Size = new System.Drawing.Size(448, 406);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DropConfigForm_KeyUp);
			this.TitlePanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IDropConfigForm Members


		/// <summary>
		/// Same drop as OwnerDrop; setting it goes through SetOwnerDrop and so refreshes the title
		/// and editor.
		/// </summary>
		public Galvirel.Applications.BlogObjects.Publishing.Drop Drop
		{
			get // get drop
			{
				return OwnerDrop;
			}
			set // set drop
			{
				SetOwnerDrop(value);
			}
		}

		/// <summary>
		/// Declared with new, so code that reads DefaultSize through a base Control reference gets
		/// the inherited value instead of 450 by 400.
		/// </summary>
		public new System.Drawing.Size DefaultSize
		{
			get // get DefaultSize
			{
				return new System.Drawing.Size(450, 400);
			}
		}

		public Galvirel.Applications.BlogObjects.Publishing.WinForms.CustomSettingsBrowser SettingsBrowser
		{
			get 
			{
				return IESettingsBrowser;
			}
		}
		/// <summary>
		/// One browser instance is created with the form and returned on every SettingsBrowser
		/// read.
		/// </summary>
		Galvirel.Applications.BlogObjects.Publishing.WinForms.CustomSettingsBrowser IESettingsBrowser = new Galvirel.Applications.BlogObjects.Publishing.WinForms.CustomSettingsBrowser();
		#endregion
	}
}

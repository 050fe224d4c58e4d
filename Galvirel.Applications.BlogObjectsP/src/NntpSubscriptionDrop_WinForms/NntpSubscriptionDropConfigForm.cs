/*
 * A settings editor control for a drop. SetOwnerDrop, which the Drop and OwnerDrop setters also
 * use, stores the drop, puts its name in the title label and calls Reset. Reset fills the
 * described-string collection control with the drop's UI-exposed setting descriptions and a copy
 * of its current values. OK passes the edited values to the drop's SaveConfig and raises
 * ConfigSaved, while the Cancel button and the Escape key set the cancel flag and raise
 * ConfigCancelled. A drop must be set before Reset or SaveConfig runs, since both read OwnerDrop
 * directly.
 */
using System;
using System.Windows.Forms;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing.Drops;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.NntpSubscriptionDrop_WinForms
{
	public class NntpSubscriptionDropConfigForm : System.Windows.Forms.UserControl, IDropConfigForm
	{
		public event EventHandler ConfigSaved;
		public event EventHandler ConfigCancelled;
		public event DescribedEventHandler ShowTemplateEditor;
		public event DescribedEventHandler ShowScriptEditor;

		private System.Windows.Forms.Panel TitlePanel;
		private System.Windows.Forms.Label DropNameLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private Galvirel.Controls.DescribedStringCollectionControl dscCtrl;
		private System.Windows.Forms.Panel MainPanel;
		private System.ComponentModel.Container components = null;

		// Member variables
		private Drop pOwnerDrop = null;
		private bool bCancel= false;

		public NntpSubscriptionDropConfigForm()
		{
			InitializeComponent();

			// The collection control is built here, after InitializeComponent, and docked to fill
			// MainPanel, the space left between the title panel and the button panel.
			this.dscCtrl = new Galvirel.Controls.DescribedStringCollectionControl();
			this.dscCtrl.Name = "dscCtrl";
			this.MainPanel.Controls.Add(this.dscCtrl);
			this.dscCtrl.Dock = DockStyle.Fill;
			this.dscCtrl.NameByValue = true;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			// NntpSubscriptionDropConfigForm
			// 
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.TitlePanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "NntpSubscriptionDropConfigForm";
			this.Size = new System.Drawing.Size(448, 406);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DropConfigForm_KeyUp);
			this.TitlePanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IDropConfigForm Members
		public bool CloseOnSave
		{
			get{ return true; }
		}

		/// <summary>
		/// Values - name value collection
		/// </summary>
		public System.Collections.Specialized.NameValueCollection Values
		{
			get{ return this.dscCtrl.Values; }
			set{ this.dscCtrl.Values = value; }
		}
		#endregion

		#region Method...
		internal Drop OwnerDrop
		{
			get{ return pOwnerDrop; }
			set{ SetOwnerDrop(value); }
		}

		public void SetOwnerDrop(Drop drop)
		{
			this.pOwnerDrop = drop;
			// A blank or whitespace-only name gets a generated title instead, e.g. a drop whose
			// Type is "NntpSubscription" shows "New 'NntpSubscription' Drop".
			if(drop.Name.Trim() != "")
			{
				this.DropNameLabel.Text = drop.Name;
			}
			else
			{
				this.DropNameLabel.Text = "New '" + drop.Type + "' Drop";
			}
			// Reloading on every owner change keeps the editor from showing values left over from
			// a previous drop.
			Reset();

		}

		public void Reset()
		{
			this.dscCtrl.NameByValue = true;
			this.dscCtrl.DSCollection = OwnerDrop.UIExposedSettings;

			// Make a copy of all the settings.
			System.Collections.Hashtable d_ht = OwnerDrop.Settings.ToHashtableCopy();
			System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();
			System.Collections.IDictionaryEnumerator ide = d_ht.GetEnumerator();
			// The loop runs Count times and advances the enumerator by hand, so entries appear in
			// hashtable order, not in settings order.
			for(int i=0; i < d_ht.Count; i++)
			{
				ide.MoveNext();
				switch(ide.Key.ToString())
				{
						// If password, need to decode it first
					case "Password" : case "password" :
						nv.Add(ide.Key.ToString(), 
							DropPassword.PasswordDecode(ide.Value.ToString(), OwnerDrop));
						break;
					default :
						nv.Add(ide.Key.ToString(), ide.Value.ToString());
						break;
				}
			}
			this.dscCtrl.Values = nv;
		}

		public void SaveConfig()
		{
			// The control's current values, including any decoded password, are handed to the drop
			// unchanged, and ConfigSaved fires only after the drop has saved them.
			OwnerDrop.SaveConfig(this.Values);

			if(ConfigSaved != null)
			{
				ConfigSaved(this, new EventArgs());
			}
		}

		//=======OK
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			SaveConfig();
			this.bCancel = false;
		}


		//=======Cancel
		private void Cancel_Click()
		{
			bCancel = true;
			if(ConfigCancelled != null)
			{
				ConfigCancelled(this, new EventArgs());
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Cancel_Click();
		}


		//=====Application-level events
		private void DropConfigForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape takes the same path as the Cancel button, setting the cancel flag before
			// ConfigCancelled is raised.
			if(e.KeyCode == Keys.Escape)
			{
				Cancel_Click();
			}
		}

		//=======Template editor
		private void cmdShowTemplateEditor_Click(object sender, System.EventArgs e)
		{
			if(ShowTemplateEditor != null)
			{
				ShowTemplateEditor(this, new DescribedEventArgs(""));
			}
		}

		//=======Script editor
		private void cmdShowScriptEditor_Click(object sender, System.EventArgs e)
		{
			if(ShowScriptEditor != null)
			{
				ShowScriptEditor(this, new DescribedEventArgs(""));
			}
		}


		#endregion

		#region IDropConfigForm Members


		public bool Cancel
		{
			get
			{
				return this.bCancel;
			}
			set
			{
				this.bCancel = value;
			}
		}

		public bool Resizeable
		{
			get
			{
				return false;
			}
		}

		public Drop Drop
		{
			get
			{
				return OwnerDrop;
			}
			set
			{
				SetOwnerDrop(value);
			}
		}

		public System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(450,400);
			}
		}

		public CustomSettingsBrowser SettingsBrowser
		{
			get
			{
				return IESettingsBrowser;
			}
		}
		/// <summary>
		/// One browser instance is created with the control, and SettingsBrowser returns that same
		/// instance on every read.
		/// </summary>
		CustomSettingsBrowser IESettingsBrowser = new CustomSettingsBrowser();
		#endregion
	}
}

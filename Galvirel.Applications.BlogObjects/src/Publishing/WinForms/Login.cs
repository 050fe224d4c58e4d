/*
 * A fixed-size, centred dialog asks for a user name, a masked password and whether to save it. OK
 * and Cancel set the dialog result, and Enter and Escape press them. Callers read Username and
 * Password afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvirel.Applications.BlogObjects.Publishing.WinForms
{
	/// <summary>
	/// Asks for a drop's user name and password. The dialog's Text names the drop.
	/// </summary>
	public class Login : Form
	{
		private Label lblUsername;
		private Label lblPassword;
		private TextBox txtUsername;
		private TextBox txtPassword;
		private CheckBox chkSave;
		private Button cmdOK;
		private Button cmdCancel;

		public Login()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblUsername = new Label();
			this.lblPassword = new Label();
			this.txtUsername = new TextBox();
			this.txtPassword = new TextBox();
			this.chkSave = new CheckBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.lblUsername.Text = "User name:";
			this.lblUsername.Location = new Point(8, 12);
			this.lblUsername.Size = new Size(72, 16);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Location = new Point(88, 8);
			this.txtUsername.Size = new Size(176, 20);
			this.lblPassword.Text = "Password:";
			this.lblPassword.Location = new Point(8, 40);
			this.lblPassword.Size = new Size(72, 16);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Location = new Point(88, 36);
			this.txtPassword.Size = new Size(176, 20);
			this.txtPassword.PasswordChar = '*';
			this.chkSave.Name = "chkSave";
			this.chkSave.Text = "Save password";
			this.chkSave.Location = new Point(88, 62);
			this.chkSave.Size = new Size(176, 20);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Text = "OK";
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.Location = new Point(108, 90);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new Point(189, 90);
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(272, 122);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Controls.AddRange(new Control[] {this.lblUsername, this.txtUsername, this.lblPassword, this.txtPassword, this.chkSave, this.cmdOK, this.cmdCancel});
		}

		public string Username
		{
			get {return txtUsername.Text;}
			set {txtUsername.Text = value;}
		}

		public string Password
		{
			get {return txtPassword.Text;}
			set {txtPassword.Text = value;}
		}

		/// <summary>
		/// With force set, the password is always saved: the box is checked and can't be changed.
		/// </summary>
		public void ForceSaved(bool force)
		{
			if (force)
				chkSave.Checked = true;
			// With force false the box is only re-enabled: it keeps whatever checked state it had.
			chkSave.Enabled = !force;
		}
	}
}

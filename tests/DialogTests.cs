/*
 * Opens the library's WinForms windows the way a host program does, then works them from a Driver.
 * A Driver's timer runs on the UI thread inside the modal loop, finds the form by type and sets
 * controls or clicks buttons by name. Each test then checks what the window left in the drop's
 * settings, the saved blog file or the queue's state. Find, Click, GridCell and Edit locate
 * controls by name, so they depend on the forms' control names and on grid rows being in
 * UIExposedSettings order. The publish queue tests run the queue window with Application.Run until
 * it asks to exit.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galvirel;
using Galvirel.Collections;
using Galvirel.Controls;
using Galvirel.Applications;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// The WinForms parts driven in code under Xvfb, as a host program shows them: the drop
	/// configuration dialogs, the Login dialog and the PublishQueue window. Every modal window is
	/// closed by the test.
	/// </summary>
	public class DialogTests : IDisposable
	{
		/// <summary>
		/// Blogs and drops are made with WindowsUI off (a new FTP drop saves its blog, which would
		/// ask for a file); each test turns it on for the windows.
		/// </summary>
		public DialogTests()
		{
			LoadPlugins();
		}

		public void Dispose()
		{
			// xUnit makes a new instance for each test and disposes it afterwards, so WindowsUI is
			// off again before the next test builds its blogs.
			Globals.WindowsUI = false;
		}

		/// <summary>
		/// Acts on the first visible form that act accepts (act returns true once it has acted). A
		/// watchdog closes every open form after 20 s, so no modal window blocks the run (a message
		/// box that a fault shows included).
		/// </summary>
		sealed class Driver : IDisposable
		{
			/// <summary>
			/// WinForms timers tick through the UI thread's message loop, so these handlers also
			/// run while a modal dialog pumps its own loop.
			/// </summary>
			readonly System.Windows.Forms.Timer actor = new System.Windows.Forms.Timer(), watchdog = new System.Windows.Forms.Timer();
			Exception error;

			public Driver(Func<Form, bool> act, Action onTimeout = null)
			{
				// Polls every 200 ms until act succeeds.
				actor.Interval = 200;
				actor.Tick += delegate
				{
					// The open forms are copied first because act may open or close forms during
					// the loop.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					{
						try
						{
							// When act returns false the timer keeps running and the forms are
							// tried again on the next tick.
							if (f.Visible && act(f))
							{
								actor.Stop();
								return;
							}
						}
						catch (Exception e)
						{
							// The exception is kept and the form closed, so the modal call
							// returns; Dispose then rethrows it on the test thread.
							error = e;
							actor.Stop();
							f.Close();
							return;
						}
					}
				};
				watchdog.Interval = 20000;
				watchdog.Tick += delegate
				{
					watchdog.Stop();
					error = error ?? new TimeoutException("A window was left open.");
					// Latest first: a window over a modal one must close before it.
					foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
						f.Close();
					// Used by the queue tests to end an Application.Run loop that has no modal
					// form to close.
					if (onTimeout != null)
						onTimeout();
				};
				actor.Start();
				watchdog.Start();
			}

			public void Dispose()
			{
				actor.Dispose();
				watchdog.Dispose();
				// A stored fault or timeout fails the test here, after the timers are released.
				if (error != null)
					throw new Exception("UI step failed: " + error.Message, error);
			}
		}

		static Control Find(Control parent, string name)
		{
			// Searches all nested controls; returns null when no control has that name.
			return parent.Controls.Find(name, true).FirstOrDefault();
		}

		/// <summary>
		/// Clicks a button as a user would, showing its tab first.
		/// </summary>
		static void Click(Control parent, string name)
		{
			Button b = (Button)Find(parent, name);
			// PerformClick only clicks a button that can be selected, and a button on a tab page
			// that is not shown cannot be.
			if (b.Parent is TabPage)
				((TabControl)b.Parent.Parent).SelectedTab = (TabPage)b.Parent;
			b.PerformClick();
		}

		/// <summary>
		/// The cell of a setting in the grid of a config control: rows follow UIExposedSettings.
		/// </summary>
		static DataGridViewCell GridCell(Control config, Drop drop, string key)
		{
			// The settings grid is the first child of the control named dscCtrl.
			DataGridView grid = (DataGridView)Find(config, "dscCtrl").Controls[0];
			// Row i holds UIExposedSettings[i]: cell 0 is the label and cell 1 the value. A key
			// not exposed throws.
			for (int i = 0; i < drop.UIExposedSettings.Count; i++)
				if (drop.UIExposedSettings[i].Value == key)
					return grid.Rows[i].Cells[1];
			throw new ArgumentException("No row for " + key);
		}

		/// <summary>
		/// Reads and then sets a setting in the config control as a user would: the FTP form's own
		/// text box, or the settings grid of the other forms.
		/// </summary>
		static string Edit(Control config, Drop drop, string key, string value)
		{
			// The FTP form shows its server in its own text box rather than in the grid.
			if (key == "ftpServer")
			{
				TextBox t = (TextBox)Find(config, "txtFtpHost");
				string old = t.Text;
				t.Text = value;
				return old;
			}
			DataGridViewCell cell = GridCell(config, drop, key);
			// The old value is returned so a test can check that the dialog showed the stored
			// setting.
			string shown = (string)cell.Value;
			cell.Value = value;
			return shown;
		}

		static Blog SavedBlog(out string file)
		{
			file = Path.Combine(TempDir(), "dialogs.blog");
			Blog blog = new Blog();
			blog.Name = "Dialogs";
			// The blog is saved before AutoSave is turned on; the tests expect the file to hold an
			// edit once OK is clicked.
			blog.SaveAs(file);
			blog.AutoSave = true;
			return blog;
		}

		/// <summary>
		/// Each row gives the drop type, whether a generic DropConfigForm replaces the drop's own
		/// form, the form class expected inside the container, and the setting edited.
		/// </summary>
		[Theory]
		[InlineData("AXScript", false, "AxScriptDropConfigForm", "creator")]
		[InlineData("AXScript", true, "DropConfigForm", "creator")]
		[InlineData("RssSubscription", false, "RssSubscriptionDropConfigForm", "url")]
		[InlineData("NntpSubscription", false, "NntpSubscriptionDropConfigForm", "url")]
		[InlineData("Ftp", false, "FtpDropConfig", "ftpServer")]
		public void ConfigDialogShowsTheSettingsAndOkStoresTheEdit(string type, bool generic, string form, string key)
		{
			string file;
			Blog blog = SavedBlog(out file);
			Drop drop = blog.CreateDrop(type);
			drop.Settings[key] = "old.example";
			if (generic)
				drop.OpenConfigForm = new DropConfigForm();
			string shownForm = null, shownValue = null;
			DialogResult result;
			Globals.WindowsUI = true;
			using (new Driver(f =>
			{
				if (!(f is DropConfigFormContainer))
					return false;
				// The config control sits in the container under the name DropConfigForm, whatever
				// its class.
				Control config = Find(f, "DropConfigForm");
				shownForm = config.GetType().Name;
				shownValue = Edit(config, drop, key, "new.example");
				Click(config, "cmdOK");
				return true;
			}))
				result = drop.ShowConfigUI(true, null);

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(form, shownForm);
			Assert.Equal("old.example", shownValue);
			Assert.Equal("new.example", drop.Settings[key]);
			// The edited value must reach the saved file as a quoted string.
			Assert.Contains("\"new.example\"", File.ReadAllText(file));
		}

		[Theory]
		[InlineData("AXScript", "creator")]
		[InlineData("Ftp", "ftpServer")]
		public void CancelLeavesTheDropAndEditorButtonsRaiseTheDropsEvents(string type, string key)
		{
			string file;
			Blog blog = SavedBlog(out file);
			Drop drop = blog.CreateDrop(type);
			drop.Settings[key] = "kept";
			string raised = "";
			// Both handlers append to one string, so the assertion checks both the order of the
			// events and that the sender is the drop.
			drop.ShowTemplateEditor += delegate(object sender, DescribedEventArgs e) { raised += sender == drop ? "template " : "?"; };
			drop.ShowScriptEditor += delegate(object sender, DescribedEventArgs e) { raised += sender == drop ? "script" : "?"; };
			DialogResult result;
			Globals.WindowsUI = true;
			using (new Driver(f =>
			{
				if (!(f is DropConfigFormContainer))
					return false;
				// The edit is made before Cancel, so the unchanged setting shows that Cancel
				// dropped it.
				Edit(f, drop, key, "changed");
				Click(f, "cmdShowTemplateEditor");
				Click(f, "cmdShowScriptEditor");
				Click(f, "cmdCancel");
				return true;
			}))
				result = drop.ShowConfigUI(true, null);

			Assert.Equal(DialogResult.Cancel, result);
			Assert.Equal("template script", raised);
			Assert.Equal("kept", drop.Settings[key]);

			// Shown as a window, not a dialog: a cancel there does not cancel the next showing.
			foreach (string button in new[] {"cmdCancel", "cmdOK"})
				using (new Driver(f =>
				{
					if (!(f is DropConfigFormContainer))
						return false;
					Click(f, button);
					return true;
				}))
					result = drop.ShowConfigUI(false, null);
			Assert.Equal(DialogResult.OK, result);
		}

		[Fact]
		public void FtpConfigStoresTheDateSelectionAndNoSubfoldersAndStaysOpenOnABadPort()
		{
			string file;
			Drop drop = SavedBlog(out file).CreateDrop("Ftp");
			bool stayedOpen = false;
			int step = 0;
			Globals.WindowsUI = true;
			// OK is clicked outside the driver's timer, so the driver can close the error's
			// message box as a user would.
			using (new Driver(f =>
			{
				// Steps: 0 fills the form with a bad port, 1 closes the error box that OK shows, 2
				// finds the dialog still open, fixes the port and accepts.
				bool config = f is DropConfigFormContainer;
				if (step == 0 && config)
				{
					((RadioButton)Find(f, "rdoArticleSubDirOptionB")).Checked = true;
					((CheckBox)Find(f, "cbCreateArticleSubDir")).Checked = false;
					((RadioButton)Find(f, "rdoShowArticlesA")).Checked = true;
					Find(f, "cboShowArticlesAA").Text = "published";
					Find(f, "txtShowArticlesAC").Text = "7";
					Find(f, "cboShowArticlesAD").Text = "weeks";
					Find(f, "txtFtpPort").Text = "x";
					step = 1;
					// BeginInvoke posts the click to run after this tick. The click blocks while
					// the message box is modal, and the box's loop runs the step 1 tick that
					// closes it; only then does step become 2.
					f.BeginInvoke((MethodInvoker)delegate { Click(f, "cmdOK"); step = 2; });
				}
				else if (step == 1 && !config)
					f.Close();
				else if (step == 2 && config)
				{
					stayedOpen = true;
					Find(f, "txtFtpPort").Text = "21";
					Click(f, "cmdOK");
					return true;
				}
				return false;
			}))
				Assert.Equal(DialogResult.OK, drop.ShowConfigUI(true, null));

			Assert.True(stayedOpen);
			// The checked "A" option with published, 7 and weeks is expected to give a recent-date
			// selection of 7 weeks.
			Assert.Equal(Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SelectionType.RecentDate, drop.DefaultSelectionStyle.SelType);
			Assert.Equal(7, drop.DefaultSelectionStyle.SelValue);
			Assert.Equal(Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SelectionValueTimeUnit.Weeks, drop.DefaultSelectionStyle.SelValueTimeUnit);
			// Read by reflection on the drop's runtime type. The unchecked subfolder box is
			// expected to give None.
			Assert.Equal("None", drop.GetType().GetProperty("ArticleSubdirNamingOption").GetValue(drop).ToString());
		}

		[Theory]
		[InlineData("AXScript")]
		[InlineData("RssSubscription")]
		public void ConfigScriptsDriveTheCustomSettingsBrowser(string type)
		{
			Drop drop = new Blog().CreateDrop(type);
			// The ShowConfigUI script writes the creator setting into the browser as bold HTML,
			// and the SaveConfigUI script reads the page text back into a "saved" setting.
			drop.Scripts.Add("ShowConfigUI", "JScript", "SettingsBrowser.Document.body.innerHTML = '<b>' + Settings['creator'] + '</b>';");
			drop.Scripts.Add("SaveConfigUI", "JScript", "Settings['saved'] = SettingsBrowser.Document.body.innerText;");
			drop.Settings["creator"] = "me";
			string shown = null;
			Globals.WindowsUI = true;
			using (new Driver(f =>
			{
				// Waits until the container's browser has a document loaded.
				CustomSettingsBrowser browser = f is DropConfigFormContainer ? ((IDropConfigForm)Find(f, "DropConfigForm")).SettingsBrowser : null;
				if (browser == null || browser.Document == null)
					return false;
				shown = browser.Document.body.innerHTML;
				// A synchronous navigation returns once the page is loaded.
				browser.Navigate("about:" + shown, true);
				Click(f, "cmdOK");
				return true;
			}))
				drop.ShowConfigUI(true, null);

			Assert.Equal("<b>me</b>", shown);
			// innerText drops the bold tags, so only "me" is saved.
			Assert.Equal("me", drop.Settings["saved"]);
			Assert.True(drop.SettingsInit);
		}

		[Fact]
		public void BloggerConfigListsTheUsersBlogsFromTheServerAndStoresTheChosenOne()
		{
			string script = Path.GetFullPath(Path.Combine(TestDir, "../../../stubs/BloggerServer/blogger_server.py"));
			ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", "\"" + script + "\" 0 ann pw1 7 9");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process server = Process.Start(psi);
			try
			{
				// The stub server's first output line is read as its port, and the XML-RPC address
				// is built from it.
				string api = "http://127.0.0.1:" + server.StandardOutput.ReadLine() + "/RPC2";
				string file;
				Drop drop = SavedBlog(out file).CreateDrop("Blogger");
				drop.Settings["ApiUrl"] = api;
				drop.LoginId = "ann";
				drop.Password.DecodedValue = "pw1";
				string[] listed = null;
				DialogResult result;
				Globals.WindowsUI = true;
				using (new Driver(f =>
				{
					if (!(f is DropConfigFormContainer))
						return false;
					Click(f, "cmdGetBlogList");
					ListBox blogs = (ListBox)Find(f, "lstBlogs");
					listed = blogs.Items.Cast<string>().ToArray();
					// The second listed entry, "Blog 9", is chosen. The tests expect blog id 9, a
					// URL with "RPC2" replaced by "9/", and the name "Blog 9 (Blogger)".
					blogs.SelectedIndex = 1;
					Click(f, "cmdOK");
					return true;
				}))
					result = drop.ShowConfigUI(true, null);

				Assert.Equal(DialogResult.OK, result);
				Assert.Equal(new[] {"Blog 7", "Blog 9"}, listed);
				Assert.Equal("9", drop.Settings["BloggerApiBlogId"]);
				Assert.Equal(api.Replace("RPC2", "9/"), drop.Url);
				Assert.Equal("Blog 9 (Blogger)", drop.Name);
			}
			finally
			{
				// Runs even when an assertion fails, so the stub server does not outlive the test.
				server.Kill();
				server.WaitForExit();
			}
		}

		[Fact]
		public void WithNoLoginStoredTheLoginDialogAsksAndStoresTheEncodedPassword()
		{
			// The drop's name is expected as the Login window's title; the other drop is used for
			// the Cancel case.
			Drop drop = new Blog().CreateDrop("AXScript");
			drop.Name = "Scripted";
			Drop other = new Blog().CreateDrop("AXScript");
			string title = null;
			bool ok;
			Globals.WindowsUI = true;
			using (new Driver(f =>
			{
				if (!(f is Login))
					return false;
				title = f.Text;
				((Login)f).Username = "alice";
				((Login)f).Password = "Zz9 secret";
				Click(f, "cmdOK");
				return true;
			}))
				ok = drop.CheckCredentials();

			Assert.True(ok);
			Assert.Equal("Scripted", title);
			Assert.Equal("alice", drop.LoginId);
			// The settings keep the encoded form, and DecodedValue gives the plain text back.
			Assert.Equal(DropPassword.PasswordEncode("Zz9 secret", drop), drop.Settings["password"]);
			Assert.Equal("Zz9 secret", drop.Password.DecodedValue);

			// Cancel keeps the drop without a login; a stored login shows no dialog.
			using (new Driver(f => { if (!(f is Login)) return false; Click(f, "cmdCancel"); return true; }))
				Assert.False(other.CheckCredentials());
			Assert.Equal("", other.LoginId);
			Assert.True(drop.CheckCredentials());
		}

		/// <summary>
		/// A blog of two AXScript drops whose PublishBlog scripts mark the drop and take the given
		/// time.
		/// </summary>
		static Blog TwoDropBlog(int milliseconds)
		{
			Blog blog = new Blog();
			blog.Name = "Queued";
			foreach (string name in new[] {"First", "Second"})
			{
				Drop drop = blog.CreateDrop("AXScript");
				drop.Name = name;
				drop.Scripts["PublishBlog"].Language = "JScript";
				// The script busy-waits for the given time and then marks the drop; 0 makes it
				// finish at once.
				drop.Scripts["PublishBlog"].Value = "var t = new Date().getTime(); while (new Date().getTime() - t < " + milliseconds + ") {} Drop.Settings['ran'] = 'yes';";
			}
			return blog;
		}

		static void Enqueue(PublishQueue queue, Blog blog)
		{
			// The queue item calls Blog.Publish(PublishMode) on the given blog with the default
			// mode.
			queue.AddQueueItem(typeof(Blog).GetMethod("Publish", new[] {typeof(Drop.PublishMode)}), true, blog,
				QueueItemClass.Blog, QueueItemAction.PublishBlog, blog.Id, Drop.PublishMode.Default);
		}

		/// <summary>
		/// Runs the queue window until it asks to exit, as the example program does.
		/// </summary>
		static void RunQueue(PublishQueue queue)
		{
			queue.RequestExit += delegate { queue.AllowUnload = true; queue.Close(); };
			// The tests expect RequestExit once nothing is left in the queue; its handler closes
			// the window, which ends Application.Run.
			queue.RaiseRequestExitOnZeroCount = true;
			Globals.WindowsUI = true;
			// The driver acts on no form; its watchdog is the guard that closes the window and
			// exits the loop if the queue never finishes.
			using (new Driver(f => false, Application.ExitThread))
				Application.Run(queue);
		}

		[Fact]
		public void PublishQueueShowsTheQueuedPublishItsProgressAndItsEnd()
		{
			Blog blog = TwoDropBlog(0);
			PublishQueue queue = new PublishQueue();
			string events = "";
			queue.StartingQueueItem += delegate(object s, PublishQueue.QueueEventArgs e) { events += "start " + e.Item.Action + ";"; };
			queue.StoppedQueueItem += delegate(object s, PublishQueue.QueueEventArgs e) { events += "stop " + e.Item.HasFinished; };
			Enqueue(queue, blog);
			RunQueue(queue);

			// The single queued item gives one start and one stop, with the item finished.
			Assert.Equal("start PublishBlog;stop True", events);
			Assert.Equal(50, queue.Progress);
			Assert.Equal("Publishing Queued to Second", queue.ActivityText);
			Assert.Equal("yes", blog.Drops[1].Settings["ran"]);
			Assert.Equal(0, queue.UnfinishedCount);
		}

		[Fact]
		public void CancelAllStopsTheRunningPublishAndSkipsTheWaitingOne()
		{
			Blog blog = TwoDropBlog(1500), waiting = TwoDropBlog(0);
			PublishQueue queue = new PublishQueue();
			System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
			cancel.Interval = 500;
			// Fires 500 ms after an item starts, while the first drop's 1500 ms script is still
			// running.
			cancel.Tick += delegate { cancel.Stop(); Click(queue, "cmdCancelAll"); };
			queue.StartingQueueItem += delegate { cancel.Start(); };
			Enqueue(queue, blog);
			Enqueue(queue, waiting);
			RunQueue(queue);
			cancel.Dispose();

			// The running drop's script completes, the blog's second drop is skipped, and the
			// waiting blog never runs.
			Assert.Equal("yes", blog.Drops[0].Settings["ran"]);
			Assert.Equal("", blog.Drops[1].Settings["ran"]);
			Assert.Equal("", waiting.Drops[0].Settings["ran"]);
			Assert.Equal(0, queue.UnfinishedCount);
		}

		[Fact]
		public void SettingsRoundTripThroughTheGridControl()
		{
			DescribedStringCollection settings = new DescribedStringCollection();
			settings.Add("RSS URL", "url", "string");
			settings.Add("Creator", "creator", "string");
			NameValueCollection values = new NameValueCollection();
			values["url"] = "http://127.0.0.1/rss";
			values["creator"] = "me";
			values["type"] = "RssSubscription";
			using (Form f = new Form())
			{
				DescribedStringCollectionControl c = new DescribedStringCollectionControl();
				f.Controls.Add(c);
				// With NameByValue on, values are keyed by setting key such as "url" rather than
				// by label.
				c.NameByValue = true;
				c.DSCollection = settings;
				c.Values = values;
				f.Show();
				DataGridView grid = (DataGridView)c.Controls[0];
				Assert.Equal(new object[] {"RSS URL", "http://127.0.0.1/rss"}, new[] {grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value});
				grid.Rows[1].Cells[1].Value = "you";

				NameValueCollection back = c.Values;
				Assert.Equal("http://127.0.0.1/rss", back["url"]);
				Assert.Equal("you", back["creator"]);
				Assert.Equal("RssSubscription", back["type"]);
				// "type" has no grid row but is kept, so three values come back.
				Assert.Equal(3, back.Count);

				// Keyed by label when NameByValue is off.
				c.NameByValue = false;
				c.Values = values;
				// Keyed by label, "RSS URL" has no entry in values, so the cell is empty.
				Assert.Null(grid.Rows[0].Cells[1].Value);
				grid.Rows[0].Cells[1].Value = "x";
				Assert.Equal("x", c.Values["RSS URL"]);
			}
		}

		[Fact]
		public void DropPasswordEncodesWithTheUserSeedAndDecodesBack()
		{
			Drop drop = new Blog().CreateDrop("AXScript");
			string encoded = DropPassword.PasswordEncode("az Z~", drop);
			// The test expects each character plus 40, less 128 where the sum passes 127. For
			// example 'a' is 97, and 97 + 40 = 137, less 128 gives 9, while ' ' gives 72.
			Assert.Equal(new string(new[] {(char)('a' + 40 - 128), (char)('z' + 40 - 128), (char)(' ' + 40), (char)('Z' + 40 - 128), (char)('~' + 40 - 128)}), encoded);
			Assert.Equal("az Z~", DropPassword.PasswordDecode(encoded, drop));

			// The settings dialogs hand plain text to SaveConfig, which stores it encoded.
			NameValueCollection values = new NameValueCollection();
			values["password"] = "pw";
			// SaveConfig gets the plain password, as the dialogs pass it.
			drop.SaveConfig(values);
			Assert.Equal(DropPassword.PasswordEncode("pw", drop), drop.Settings["password"]);
			Assert.Equal("pw", drop.Password.DecodedValue);
			// A DropPassword built from plain text with false yields the same encoded value as the
			// one SaveConfig stored.
			Assert.Equal(drop.Settings["password"], new DropPassword(drop, "pw", false).EncodedValue);
		}
	}
}

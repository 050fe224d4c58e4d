/*
 * Shows a publishing queue window whose CheckedListBox is also the queue state: an unchecked item
 * is pending or running, and a checked one is finished or cancelled. QueueTimer ticks advance the
 * queue. When the top unchecked item has finished it is checked and StoppedQueueItem is raised.
 * Then the new top unchecked item is subscribed to progress events, announced through
 * StartingQueueItem and started. Progress reaches the form through Invoke-based setters.
 * QueueTimerClearer drops items that are both checked and finished. Closing is refused while work
 * is unfinished or AllowUnload is false.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	public class PublishQueue : Form, IPublishQueue
	{
		#region Model layer stuffs

		#region Event handling
		/// <summary>
		/// StartingQueueItem fires just before an item starts, and StoppedQueueItem fires when a
		/// finished item is found, before it is checked.
		/// </summary>
		public event QueueEventHandler StartingQueueItem;
		public event QueueEventHandler StoppedQueueItem;
		public event EventHandler RequestExit;

		public class QueueEventArgs : EventArgs
		{
			private PublishQueueItem item;
			public QueueEventArgs(PublishQueueItem item)
			{
				this.item = item;
			}
			public PublishQueueItem Item
			{
				get {return this.item;}
			}
		}

		public delegate void QueueEventHandler(object sender, QueueEventArgs e);
		#endregion

		/// <summary>
		/// Thrown by CancelQueueItem when the item is already checked.
		/// </summary>
		public class CancelledOrCompletedException : Exception
		{
			public CancelledOrCompletedException(string message, Exception innerException) : base(message, innerException) {}
			public CancelledOrCompletedException(string message) : base(message) {}
			public CancelledOrCompletedException() {}
		}
		#endregion

		#region Visual layer stuffs
		#region Native
		private System.Windows.Forms.Label ActivityLabel;
		private System.Windows.Forms.ProgressBar PublishProgress;
		private System.Windows.Forms.CheckedListBox QueueItems;
		private System.Windows.Forms.Button cmdShowItems;
		private System.Windows.Forms.NotifyIcon TrayIcon;
		private System.Windows.Forms.Button cmdCancelAll;
		private System.Windows.Forms.Timer QueueTimer;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuCancelAll;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer QueueTimerClearer;
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// autoCheck is true only while the timer checks a finished item itself, so the ItemCheck
		/// and SelectedIndexChanged handlers do not treat that change as a user action.
		/// </summary>
		private bool autoCheck = false;
		private int trueIndex = 0;

		public PublishQueue()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null ) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Native code
		/// <summary>
		/// QueueTimer runs at the Timer default of 100 ms, and QueueTimerClearer runs every 60000
		/// ms (one minute); both are enabled from the start.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PublishQueue));
			this.ActivityLabel = new System.Windows.Forms.Label();
			this.cmdCancelAll = new System.Windows.Forms.Button();
			this.PublishProgress = new System.Windows.Forms.ProgressBar();
			this.QueueItems = new System.Windows.Forms.CheckedListBox();
			this.cmdShowItems = new System.Windows.Forms.Button();
			this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuCancelAll = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.QueueTimer = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.QueueTimerClearer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			//ActivityLabel
			//
			this.ActivityLabel.Location = new System.Drawing.Point(8, 8);
			this.ActivityLabel.Name = "ActivityLabel";
			this.ActivityLabel.Size = new System.Drawing.Size(288, 56);
			this.ActivityLabel.TabIndex = 0;
			//
			//cmdCancelAll
			//
			this.cmdCancelAll.Location = new System.Drawing.Point(312, 8);
			this.cmdCancelAll.Name = "cmdCancelAll";
			this.cmdCancelAll.TabIndex = 7;
			this.cmdCancelAll.Text = "Cancel All";
			this.cmdCancelAll.Click += new System.EventHandler(this.cmdCancelAll_Click);
			//
			//PublishProgress
			//
			this.PublishProgress.Location = new System.Drawing.Point(8, 72);
			this.PublishProgress.Name = "PublishProgress";
			this.PublishProgress.Size = new System.Drawing.Size(384, 16);
			this.PublishProgress.TabIndex = 2;
			//
			//QueueItems
			//
			this.QueueItems.CheckOnClick = true;
			this.QueueItems.Location = new System.Drawing.Point(8, 112);
			this.QueueItems.Name = "QueueItems";
			this.QueueItems.Size = new System.Drawing.Size(384, 84);
			this.QueueItems.TabIndex = 3;
			this.QueueItems.SelectedIndexChanged += new System.EventHandler(this.QueueItems_SelectedIndexChanged);
			this.QueueItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.QueueItems_ItemCheck);
			//
			//cmdShowItems
			//
			this.cmdShowItems.Location = new System.Drawing.Point(312, 40);
			this.cmdShowItems.Name = "cmdShowItems";
			this.cmdShowItems.TabIndex = 6;
			this.cmdShowItems.Text = "<< Simple";
			this.cmdShowItems.Click += new System.EventHandler(this.cmdShowItems_Click);
			//
			//TrayIcon
			//
			this.TrayIcon.ContextMenu = this.contextMenu1;
			this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
			this.TrayIcon.Text = "PowerBlog Publishing Queue";
			this.TrayIcon.DoubleClick += new System.EventHandler(this.TrayIcon_DoubleClick);
			//
			//contextMenu1
			//
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.mnuCancelAll, this.mnuExit});
			//
			//mnuCancelAll
			//
			this.mnuCancelAll.Index = 0;
			this.mnuCancelAll.Text = "&Cancel All";
			this.mnuCancelAll.Click += new System.EventHandler(this.mnuCancelAll_Click);
			//
			//mnuExit
			//
			this.mnuExit.Index = 1;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			//
			//QueueTimer
			//
			this.QueueTimer.Enabled = true;
			this.QueueTimer.Tick += new System.EventHandler(this.QueueTimer_Tick);
			//
			//label1
			//
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label1.Location = new System.Drawing.Point(8, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Items that are checked have completed or have been cancelled.";
			//
			//QueueTimerClearer
			//
			this.QueueTimerClearer.Enabled = true;
			this.QueueTimerClearer.Interval = 60000;
			this.QueueTimerClearer.Tick += new System.EventHandler(this.QueueTimerClearer_Tick);
			//
			//PublishQueue
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(400, 222);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdShowItems);
			this.Controls.Add(this.QueueItems);
			this.Controls.Add(this.PublishProgress);
			this.Controls.Add(this.cmdCancelAll);
			this.Controls.Add(this.ActivityLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PublishQueue";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Publishing Queue";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PublishQueue_Closing);
			this.Closed += new System.EventHandler(this.PublishQueue_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// A user checking an item is a cancellation request.
		/// </summary>
		private void QueueItems_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (!this.autoCheck) {
				if (e.NewValue == CheckState.Checked) {
					// Publish actions on an article set CancelPublish on both the article and its
					// owner blog. Delete and Port cannot be cancelled, so the check is reverted.
					// For a drop, Cancel() is called. Any other class or action value lets the
					// check stand without cancelling anything.
					switch (((PublishQueueItem)this.QueueItems.Items[e.Index]).Class) {
						case QueueItemClass.Article :
							switch (((PublishQueueItem)this.QueueItems.Items[e.Index]).Action) {
								case QueueItemAction.Post :
								case QueueItemAction.PublishArticle :
								case QueueItemAction.PublishBlog :
									((Article)((PublishQueueItem)this.QueueItems.Items[e.Index]).Target).CancelPublish = true;
									((Article)((PublishQueueItem)this.QueueItems.Items[e.Index]).Target).OwnerBlog.CancelPublish = true;
									break;
								case QueueItemAction.Delete :
								case QueueItemAction.Port :
									// Cannot cancel this operation
									e.NewValue = CheckState.Unchecked;
									break;
							}
							break;
						case QueueItemClass.Blog :
							switch (((PublishQueueItem)this.QueueItems.Items[e.Index]).Action) {
								case QueueItemAction.Post :
								case QueueItemAction.PublishArticle :
								case QueueItemAction.PublishBlog :
									((Blog)((PublishQueueItem)this.QueueItems.Items[e.Index]).Target).CancelPublish = true;
									break;
								case QueueItemAction.Delete :
								case QueueItemAction.Port :
									// Cannot cancel this operation
									e.NewValue = CheckState.Unchecked;
									break;
							}
							break;
						case QueueItemClass.Drop :
							((Drop)((PublishQueueItem)this.QueueItems.Items[e.Index]).Target).Cancel();
							break;
					}
				} else {
					// Unchecking is refused; once checked, an item stays checked.
					e.NewValue = CheckState.Checked;
				}
			}
		}

		private void QueueItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.autoCheck) {
				// The selection snaps back to trueIndex, so clicks do not move the highlight.
				this.QueueItems.SelectedIndex = this.trueIndex;
			}
		}

		private void cmdShowItems_Click(object sender, System.EventArgs e)
		{
			// The height toggles between 256 (list visible) and 128 (list hidden). Any other
			// height, for example after a manual resize, switches to 256.
			if (this.Height == 256) {
				this.Height = 128;
				cmdShowItems.Text = "Advanced >>";
			} else {
				this.Height = 256;
				cmdShowItems.Text = "<< Simple";
			}
		}
		#endregion

		#region Non-public members
		private bool allowUnload = false;
		private bool bRaiseRequestExitOnZeroCount = false;

		/// <summary>
		/// Items run in insertion order, because the timer always works on the lowest unchecked
		/// index. Re-enabling the timers resumes the queue.
		/// </summary>
		public void AddQueueItem(PublishQueueItem item)
		{
			this.QueueItems.Items.Add(item);
			this.QueueTimer.Enabled = true;
			this.QueueTimerClearer.Enabled = true;
		}

		/// <summary>
		/// Creates a queue item and adds it to the queue.
		/// </summary>
		/// <param name="target">The object on which the target function will be called.</param>
		public void AddQueueItem(MethodInfo method, bool backgroundThread, object target, QueueItemClass _class, QueueItemAction action, object id, params object[] parameters)
		{
			this.AddQueueItem(new PublishQueueItem(method, backgroundThread, target, _class, action, id, parameters));
		}

		private void PublishQueue_Closed(object sender, System.EventArgs e)
		{
			if (this.TrayIcon != null) {
				this.TrayIcon.Visible = false;
			}
		}

		/// <summary>
		/// While anything is unfinished, the close is cancelled and the window is shown if
		/// RaiseRequestExitOnZeroCount is set, otherwise hidden. Separately, AllowUnload false
		/// always cancels. For example, AllowUnload true with one running job still stays open.
		/// </summary>
		private void PublishQueue_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.UnfinishedCount > 0) {
				e.Cancel = true;
				if (this.RaiseRequestExitOnZeroCount) {
					this.Show();
				} else {
					this.Hide();
				}
			}
			if (!this.AllowUnload) {
				e.Cancel = true;
			}
		}

		public bool AllowUnload
		{
			get
			{
				return this.allowUnload;
			}
			set
			{
				this.allowUnload = value;
			}
		}
		#endregion

		private void cmdCancelAll_Click(object sender, System.EventArgs e)
		{
			// Each check passes through QueueItems_ItemCheck as a user cancellation, so Delete and
			// Port items flip back to unchecked.
			for (int i = 0; i < this.QueueItems.Items.Count; i++) {
				if (!this.QueueItems.GetItemChecked(i)) {
					this.QueueItems.SetItemChecked(i, true);
				}
			}
			return;
		}

		// Checks the queue
		private void QueueTimer_Tick(object sender, System.EventArgs e)
		{
			//
			// Check whether the top unchecked item has finished
			//
			PublishQueueItem item;

			if (this.UncheckedCount > 0) {
				item = this.TopUncheckedItem;
				if (item.HasFinished) {
					// Item completed; show it.
					this.UnsubscribeItem(item);

					if (StoppedQueueItem != null) {
						QueueEventArgs evArgs = new QueueEventArgs(item);
						StoppedQueueItem(this, evArgs);
					}

					// Setting autoCheck makes ItemCheck ignore this check, so no cancel flag is
					// set on a finished job.
					this.autoCheck = true;
					this.QueueItems.SetItemChecked(this.TopUncheckedItemIndex, true);
					this.autoCheck = false;

					// Restart the clearer.
					this.QueueTimerClearer.Enabled = false;
					// Toggling Enabled restarts the one-minute countdown, so removal happens no
					// sooner than a minute after the latest completion.
					this.QueueTimerClearer.Enabled = true;
				}
			}

			//
			// Start the top unchecked item
			//
			if (this.UncheckedCount > 0) {
				// Exceptions from subscribing, from the event or from Start are swallowed. The
				// next tick repeats these steps while HasStarted stays false.
				try {
					TrayIcon.Visible = true;

					item = this.TopUncheckedItem;
					if (!item.HasStarted) {
						this.SubscribeItem(item);

						if (StartingQueueItem != null) {
							QueueEventArgs evArgs = new QueueEventArgs(item);
							StartingQueueItem(this, evArgs);
						}

						item.Start();
					}
				} catch {
				}
			} else {
				// With nothing unchecked, RequestExit is raised on every tick while
				// RaiseRequestExitOnZeroCount is true.
				TrayIcon.Visible = false;

				if ((this.bRaiseRequestExitOnZeroCount) && (RequestExit != null)) {
					RequestExit(this, new EventArgs());
				}
			}
			return;
		}

		private void SubscribeItem(PublishQueueItem item)
		{
			// Every progress source is routed to Target_PublishProgress; other class values
			// subscribe nothing.
			switch (item.Class) {
				case QueueItemClass.Article :
					Article article = (Article)item.Target;
					article.PublishProgress += new StatusUpdateEventHandler(this.Target_PublishProgress);
					article.DropPublishProgress += new StatusUpdateEventHandler(this.Target_PublishProgress);
					break;
				case QueueItemClass.Blog :
					Blog blog = (Blog)item.Target;
					blog.PublishProgress += new StatusUpdateEventHandler(this.Target_PublishProgress);
					blog.DropPublishBlogProgress += new StatusUpdateEventHandler(this.Target_PublishProgress);
					break;
				case QueueItemClass.Drop :
					Drop drop = (Drop)item.Target;
					drop.PublishArticleProgress += new StatusUpdateEventHandler(this.Target_PublishProgress);
					drop.PublishBlogProgress += new StatusUpdateEventHandler(this.Target_PublishProgress);
					break;
			}
		}

		private void UnsubscribeItem(PublishQueueItem item)
		{
		}

		public PublishQueueItem CurrentQueueItem
		{
			get
			{
				// Returns the first unfinished item, which may be a checked item that is still
				// running. If every item has finished, it falls back to TopUncheckedItem, which
				// throws when every item is checked or the list is empty.
				for (int i = 0; i < this.QueueItems.Items.Count; i++) {
					if (!((PublishQueueItem)this.QueueItems.Items[i]).HasFinished) {
						return ((PublishQueueItem)this.QueueItems.Items[i]);
					}
				}
				return this.TopUncheckedItem;
			}
		}

		private PublishQueueItem TopUncheckedItem
		{
			get
			{
				return ((PublishQueueItem)this.QueueItems.Items[this.TopUncheckedItemIndex]);
			}
		}

		private int TopUncheckedItemIndex
		{
			get
			{
				// Throws a plain Exception when nothing is unchecked; callers check UncheckedCount
				// first or catch the exception.
				for (int i = 0; i < this.QueueItems.Items.Count; i++) {
					if (!this.QueueItems.GetItemChecked(i)) {
						return i;
					}
				}
				throw new Exception("Found no items in queue.");
			}
		}

		public int UnfinishedCount
		{
			get
			{
				// For example, [finished; checked but running; pending; cancelled before starting]
				// counts 2.
				int count = 0;
				for (int i = 0; i < this.QueueItems.Items.Count; i++) {
					PublishQueueItem item = (PublishQueueItem)this.QueueItems.Items[i];
					// An item cancelled before it started never runs, so it is not waited for.
					if (!item.HasFinished && (item.HasStarted || !this.QueueItems.GetItemChecked(i))) {
						count++;
					}
				}
				return count;
			}
		}

		public int UncheckedCount
		{
			get
			{
				// This count includes items that have finished but that the timer has not checked
				// yet.
				int count = 0;
				for (int i = 0; i < this.QueueItems.Items.Count; i++) {
					if (!this.QueueItems.GetItemChecked(i)) {
						count++;
					}
				}
				return count;
			}
		}

		public void CancelQueueItem(PublishQueueItem item)
		{
			for (int i = 0; i < this.QueueItems.Items.Count; i++) {
				// Matching uses Equals, and checking goes through ItemCheck as a cancellation. An
				// item not in the list is ignored silently.
				if (this.QueueItems.Items[i].Equals(item)) {
					if (this.QueueItems.GetItemChecked(i)) {
						throw new CancelledOrCompletedException("Item already cancelled or completed.");
					} else {
						this.QueueItems.SetItemChecked(i, true);
						return;
					}
				}
			}
		}

		private void TrayIcon_DoubleClick(object sender, System.EventArgs e)
		{
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.Focus();
		}

		private bool QueryCancelAll()
		{
			// Returns false if the user declines. If unfinished items remain but all are already
			// checked, TopUncheckedItemIndex throws and the catch returns false without waiting.
			if (this.UnfinishedCount == 0) {
				return true;
			}
			if (MessageBox.Show(this, "Items in the publish queue have not completed. Cancel all items in the publish queue?", "PowerBlog: Cancel?", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) {
				return false;
			}
			try {
				for (int i = this.TopUncheckedItemIndex; i < this.QueueItems.Items.Count; i++) {
					this.QueueItems.SetItemChecked(i, true);
				}
				Application.DoEvents();
				// Waits at most 60 × 0.5 s = 30 s for running items to finish, pumping messages so
				// job threads can report progress, and then returns true even if some are still
				// unfinished.
				for (int i = 0; i < 60; i++) {
					if (this.UnfinishedCount == 0) {
						break;
					}
					System.Threading.Thread.Sleep(500);
					Application.DoEvents();
				}
				return true;
			} catch {
				return false;
			}
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			// Exit only raises RequestExit after QueryCancelAll returns true; it does not close
			// the form itself.
			if (QueryCancelAll())
				if (RequestExit != null)
					RequestExit(this, new EventArgs());
		}

		private void mnuCancelAll_Click(object sender, System.EventArgs e)
		{
			this.QueryCancelAll();
		}

		private void QueueTimerClearer_Tick(object sender, System.EventArgs e)
		{
			// Removal runs from the highest index down, so earlier removals do not shift later
			// ones. For example, with [1, 3], removing 1 first would move the old 3 to index 2.
			// Cancelled items that are still running stay in the list.
			ArrayList indexes = new ArrayList();
			for (int i = 0; i < this.QueueItems.Items.Count; i++) {
				if (this.QueueItems.GetItemChecked(i)) {
					PublishQueueItem item = (PublishQueueItem)this.QueueItems.Items[i];
					if (item.HasFinished) {
						indexes.Add(i);
					}
				}
			}
			for (int i = indexes.Count-1; i >= 0; i--) {
				this.QueueItems.Items.RemoveAt((int)indexes[i]);
			}
		}

		public bool RaiseRequestExitOnZeroCount
		{
			get
			{
				return this.bRaiseRequestExitOnZeroCount;
			}
			set
			{
				// Setting true with nothing unfinished raises RequestExit immediately; otherwise
				// the timer raises it once nothing is unchecked.
				this.bRaiseRequestExitOnZeroCount = value;
				if (value && this.UnfinishedCount == 0 && RequestExit != null)
					RequestExit(this, new EventArgs());
			}
		}
		#endregion

		#region Visually Thread-Safe Members
		private Delegate SetProgress_Delegate
		{
			get
			{
				// The delegate is bound to SetProgress by name on each call, so Invoke can run it
				// on the UI thread.
				return Delegate.CreateDelegate(
					typeof (__SetProgress_Delegate), 
					this, 
					"SetProgress");
			}
		}

		public void SetProgress(short value)
		{
			// An out-of-range value resets the bar to Minimum instead of throwing; for example,
			// 150 with the default 0–100 range shows 0.
			if (value >= PublishProgress.Minimum && value <= PublishProgress.Maximum)
				PublishProgress.Value = (int)value;
			else
				PublishProgress.Value = PublishProgress.Minimum;
		}

		public short Progress
		{
			get
			{
				return (short)PublishProgress.Value;
			}
			set
			{
				try {
					// Invoke blocks the caller until the UI thread has run the setter. Exceptions,
					// such as those raised after the form is disposed, are swallowed. The getter
					// reads the bar directly, without marshalling.
					this.Invoke(this.SetProgress_Delegate, new object[] {value});
				} catch {
				}
			}
		}

		private delegate void __SetProgress_Delegate(short value);

		private Delegate SetActivityText_Delegate
		{
			get
			{
				return Delegate.CreateDelegate(
					typeof (__SetActivityText_Delegate), 
					this, 
					"SetActivityText");
			}
		}

		public void SetActivityText(string value)
		{
			ActivityLabel.Text = value;
		}

		public string ActivityText
		{
			get
			{
				return ActivityLabel.Text;
			}
			set
			{
				try {
					this.Invoke(this.SetActivityText_Delegate, new object[] {value});
				} catch {
				}
			}
		}

		private delegate void __SetActivityText_Delegate(string value);

		private void __DoEvents()
		{
			Application.DoEvents();
		}

		private Delegate DoEvents_Delegate
		{
			get
			{
				return Delegate.CreateDelegate(typeof(__DoEvents_Delegate), this, "__DoEvents");
			}
		}

		private void DoEvents()
		{
			// Runs Application.DoEvents on the UI thread and blocks the calling thread until it
			// returns.
			this.Invoke(this.DoEvents_Delegate, new object[] {});
		}

		private delegate void __DoEvents_Delegate();
		#endregion

		#region Event handlers
		private void Target_PublishProgress(object sender, StatusUpdateEventArgs e)
		{
			// Both setters marshal through Invoke, so this works whether the event arrives on the
			// UI thread or on a job's thread.
			this.Progress = e.Progress;
			this.ActivityText = e.Status;
		}
		#endregion

		void IPublishQueue.Close()
		{
			// Form.Close raises Closing, so the close may be refused as described in
			// PublishQueue_Closing.
			this.Close();
		}
	}
}

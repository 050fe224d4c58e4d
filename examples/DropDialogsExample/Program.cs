using System;
using System.IO;
using System.Windows.Forms;
using Galvirel.Applications;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;

namespace DropDialogsExample
{
	/// <summary>
	/// Shows the WinForms parts of the library as a host program uses them: opens a blog file,
	/// shows the configuration dialog of one of its drops, asks for the drop's login when none is
	/// stored, then publishes the blog through a PublishQueue window and ends when the queue is done.
	/// Usage: DropDialogsExample.exe FILE.blog DROPID
	/// </summary>
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("Usage: DropDialogsExample.exe FILE.blog DROPID");
				return 2;
			}
			Globals.WindowsUI = true;
			Blog blog = new Blog(Path.GetFullPath(args[0]));
			Drop drop = blog.Drops[args[1]];
			if (drop == null)
			{
				Console.Error.WriteLine("No drop with id " + args[1] + " in " + args[0] + ".");
				return 1;
			}

			Console.WriteLine("Configuration dialog: " + drop.ShowConfigUI(true, null));
			if (!drop.CheckCredentials())
			{
				Console.WriteLine("Login cancelled.");
				return 1;
			}

			PublishQueue queue = new PublishQueue();
			queue.StartingQueueItem += delegate(object sender, PublishQueue.QueueEventArgs e) { Console.WriteLine("Started: " + e.Item.Text); };
			queue.StoppedQueueItem += delegate(object sender, PublishQueue.QueueEventArgs e) { Console.WriteLine("Finished: " + e.Item.Text); };
			queue.RequestExit += delegate(object sender, EventArgs e) { queue.AllowUnload = true; queue.Close(); };
			blog.PublishProgress += delegate(object sender, StatusUpdateEventArgs e) { Console.WriteLine(e.Progress + "% " + e.Status); };
			blog.PublishStopped += delegate(object sender, Drop.PublishResultsEventArgs e) { Console.WriteLine("Published: " + e.Result); };
			queue.AddQueueItem(typeof(Blog).GetMethod("Publish", new Type[] {typeof(Drop.PublishMode)}), true, blog,
				QueueItemClass.Blog, QueueItemAction.PublishBlog, blog.Id, Drop.PublishMode.Default);
			queue.RaiseRequestExitOnZeroCount = true;
			Application.Run(queue);
			return 0;
		}
	}
}

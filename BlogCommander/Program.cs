using System;
using Galvirel.Applications.BlogObjects;

namespace BlogCommanderProgram
{
	/// <summary>
	/// The program's start: the typed-command console over a blog.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Globals.WindowsUI = false;
			new BlogCommander(Console.In, Console.Out, Console.Error).Run(args, null, null, null, null);
			// The library's background work (Blog.Load's date caching) ends before the program does.
			if (Globals.BgThread != null)
				Globals.BgThread.Join();
		}
	}
}

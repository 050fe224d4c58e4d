using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Tests
{
	/// <summary>
	/// Runs the console as the program does, and registers the plug-ins' drop types in-process.
	/// </summary>
	public static class TestSupport
	{
		public static readonly string TestDir = Path.GetDirectoryName(typeof(TestSupport).Assembly.Location);
		static bool pluginsLoaded = false;

		/// <summary>
		/// The test runner is not the program, so Drop.TryLoadDropTypes looked beside the runner;
		/// this hands each lib\*.dll's embedded DropTypes.xml to Drop.LoadDropTypes as it does.
		/// </summary>
		public static void LoadPlugins()
		{
			Globals.WindowsUI = false;
			if (pluginsLoaded)
				return;
			Globals.AppStartPath = TestDir;
			foreach (string dll in Directory.GetFiles(Path.Combine(TestDir, "lib"), "*.dll"))
			{
				XmlDocument doc = (XmlDocument)Globals.GetEmbeddedResource(Assembly.LoadFile(dll), "BlogObjects.Drops.DropTypes.xml");
				if (doc != null)
					Drop.LoadDropTypes(doc, TestDir);
			}
			pluginsLoaded = true;
		}

		/// <summary>
		/// Runs the console over the given lines (an "exit" is added) and returns what it printed.
		/// </summary>
		public static string Run(params string[] lines)
		{
			return RunWithArgs(new string[0], lines);
		}

		public static string RunWithArgs(string[] args, params string[] lines)
		{
			LoadPlugins();
			StringWriter output = new StringWriter();
			StringReader input = new StringReader(string.Join("\n", lines) + "\nexit\n");
			new BlogCommander(input, output, output).Run(args, null, null, null, null);
			return output.ToString();
		}

		/// <summary>
		/// The console lines: strings and arrays of strings, in order.
		/// </summary>
		public static string[] Lines(params object[] parts)
		{
			System.Collections.ArrayList all = new System.Collections.ArrayList();
			foreach (object part in parts)
			{
				if (part is string[])
					all.AddRange((string[])part);
				else
					all.Add(part);
			}
			return (string[])all.ToArray(typeof(string));
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "blogtests-" + MiscUtil.RandomString(8, true));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}

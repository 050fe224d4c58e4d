/*
 * Feeds typed command lines to the console program through Run and RunWithArgs, then checks the
 * text it prints. Each test starts from "new blog", so no test relies on state left by another.
 * Most tests call the program in-process. One saves to a file under TempDir and opens it again,
 * both in a new Run and as a start-up argument. The last test starts the built BlogCommander.exe
 * under mono, with no display, and checks that it exits on its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// The console program's jobs, typed into BlogCommander as the program starts it.
	/// </summary>
	public class ConsoleTests
	{
		[Fact]
		public void BlogCommandsSetAndShowTheBlog()
		{
			string o = Run("new blog b1", "blog name My blog", "blog description Notes", "blog id", "", "blog xml", "current blog");
			Assert.Contains("New blog created.", o);
			Assert.Contains("ID: b1", o);
			Assert.Contains("Name: My blog", o);
			Assert.Contains("Notes", o);
			Assert.Contains("<blog", o);
			// Searching only from the "<blog" tag onward shows the name is inside the XML output,
			// not just on the earlier "Name:" line.
			Assert.Contains("My blog", o.Substring(o.IndexOf("<blog")));
		}

		[Fact]
		public void ArticleCommandsSetTitleAndBody()
		{
			// The first "new article" has no id, so the blog holds two articles. Title and body
			// apply to a2, the one created last, and "list articles" counts both.
			string o = Run("new blog b1", "new article", "new article a2", "article title Hello", "article body Some <b>text</b>",
				"article id", "", "article xml", "current article", "list articles");
			Assert.Contains("ID: a2", o);
			Assert.Contains("Title: Hello", o);
			Assert.Contains("Some <b>text</b>", o);
			Assert.Contains("2 article(s) in current blog:", o);
			Assert.Contains("a2\tHello", o);
		}

		[Fact]
		public void ArticleBodyIsReadUpToADotLineAndCanBeHtmlEncoded()
		{
			// "article body" with no text reads the following lines up to a lone "."; the
			// "/htmlencode" suffix encodes the text given on the same line.
			string o = Run("new blog b1", "new article a1", "article body", "line one", "line <two>", ".", "current article",
				"new article a3", "article body x<y /htmlencode", "current article");
			Assert.Contains("line one", o);
			Assert.Contains("line <two>", o);
			// The "<" of x<y is expected as &lt;, while the dot-terminated lines keep their markup
			// as typed.
			Assert.Contains("x&lt;y", o);
		}

		[Fact]
		public void SelectFindsArticlesAndReportsUnknownIds()
		{
			// a2 is the current article after it is created, so it gets the title; selecting a1
			// then makes a1 current.
			string o = Run("new blog b1", "new article a1", "new article a2", "article title Second", "select article a1", "current article", "select article nosuch");
			Assert.Contains("Article a1 selected.", o);
			Assert.Contains("Id: a1", o);
			Assert.Contains("Error: ArticleID not found.", o);
		}

		[Fact]
		public void SavedBlogOpensAgainWithItsArticles()
		{
			string file = Path.Combine(TempDir(), "b1.blog");
			Run("new blog b1", "blog name Saved", "new article a1", "article title First", "article body Body one",
				"new article a2", "article title Second", "save " + file);
			Assert.True(File.Exists(file));
			// A fresh Run session, so everything checked here must come from the saved file.
			string o = Run("open " + file, "list articles", "select article a1", "current article");
			Assert.Contains("Name: Saved", o);
			Assert.Contains("a1\tFirst", o);
			Assert.Contains("a2\tSecond", o);
			Assert.Contains("Body one", o);
			// The file given as a start-up argument is expected to load before the first typed
			// command.
			string started = RunWithArgs(new string[] {file}, "list articles");
			Assert.Contains("Blog loaded.", started);
			Assert.Contains("a2\tSecond", started);
		}

		[Fact]
		public void SaveWithoutAFileNameAsksForOne()
		{
			string file = Path.Combine(TempDir(), "asked.blog");
			// "save" without a name prompts, and the next input line is taken as the file name.
			string o = Run("new blog b1", "save", file);
			Assert.Contains("Enter the filename to save as", o);
			Assert.True(File.Exists(file));

			// A file that can't be written is reported, not shown as saved.
			o = Run("new blog b1", "blog save " + Path.Combine(file, "no.blog"));
			Assert.Contains("Error: ", o);
			Assert.DoesNotContain("Blog saved to", o);
		}

		[Fact]
		public void EvalRunsScriptWithTheCurrentObjects()
		{
			// The bare line with no command is expected to be evaluated too, giving "> Scripted!".
			string o = Run("new blog b1", "blog name Evaluated", "new article a1", "article title Scripted",
				"eval 1+2", "eval Blog.Name", "Article.Title + '!'", "blog eval Blog.Name", "article eval Article.Title");
			// Carriage returns are stripped before splitting, so whole-line matches work with
			// either line ending.
			string[] lines = o.Replace("\r", "").Split('\n');
			Assert.Contains("> 3", lines);
			Assert.Contains("> Evaluated", lines);
			Assert.Contains("> Scripted!", lines);
			Assert.Contains("> Scripted", lines);
		}

		[Fact]
		public void HelpDebugModeAndRandomString()
		{
			string o = Run("help", "help new", "debugmode true", "randomstring 8");
			Assert.Contains("The following commands are supported:", o);
			Assert.Contains("new blog [id]", o);
			Assert.Contains("Debug mode: True", o);
			// Exactly eight letters or digits, ending at the line break.
			Assert.Matches("> [A-Za-z0-9]{8}\r?\n", o);
		}

		[Fact]
		public void ProgramEndsCleanlyAfterLoadingABlogWithNoDisplay()
		{
			string file = Path.Combine(TempDir(), "b1.blog");
			Run("new blog b1", "new article a1", "article title First", "new article a2", "article title Second",
				"new drop AXScript d1", "Cancel", "save " + file);
			// Runs the built program as its own process with the saved blog as its argument,
			// feeding commands on stdin and reading stdout.
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(TestDir, "BlogCommander.exe") + "\" \"" + file + "\"")
				{UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true};
			// With DISPLAY removed there is no X server for the program to use.
			psi.EnvironmentVariables.Remove("DISPLAY");
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			// Three separate runs, each of which must print both articles and exit with code 0.
			for (int i = 0; i < 3; i++)
			{
				using (Process program = Process.Start(psi))
				{
					program.StandardInput.Write("list articles\nselect drop d1\ndrop xml\nexit\n");
					program.StandardInput.Close();
					string o = program.StandardOutput.ReadToEnd();
					program.WaitForExit();
					Assert.Equal(0, program.ExitCode);
					Assert.Contains("a1\tFirst", o);
					Assert.Contains("a2\tSecond", o);
				}
			}
			// Input that ends inside an article body, with no "." line and no exit, ends the session.
			using (Process program = Process.Start(psi))
			{
				program.StandardInput.Write("new article a3\narticle body\nlast line\n");
				program.StandardInput.Close();
				// Waits at most 30 s; a process still running is killed so the test run does not
				// hang.
				bool ended = program.WaitForExit(30000);
				if (!ended)
					program.Kill();
				Assert.True(ended);
			}
		}
	}
}

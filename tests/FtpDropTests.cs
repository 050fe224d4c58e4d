/*
 * Runs the FTP drop end to end: each test gets its own FTP server process rooted in a temporary
 * folder, builds a blog from console lines that point its drop at that server, and then reads the
 * uploaded files straight from the server's folder. Before any test runs, the constructor must
 * pick a free port and wait until the server accepts connections. Dispose kills the process so the
 * next test can start its own. FtpBlog supplies the shared setup lines and Post the lines for one
 * article, and Lines joins them before Run. Some tests also start an HTTP server or a notify stub
 * and stop it in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// The FTP drop typed into the console against a real FTP server: Debian's pyftpdlib on
	/// a free 127.0.0.1 port, started and stopped by each test.
	/// </summary>
	public class FtpDropTests : IDisposable
	{
		/// <summary>
		/// The server's home folder; Remote reads uploaded paths back from under it.
		/// </summary>
		readonly string root = TempDir();
		/// <summary>
		/// Local folder for the saved .blog files, kept apart from root, so any file found under
		/// root arrived by FTP.
		/// </summary>
		readonly string work = TempDir();
		readonly int port;
		readonly Process server;

		public FtpDropTests()
		{
			// Binding to port 0 lets the operating system choose a free port; the listener is
			// stopped at once so the FTP server can bind that same number.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			// -d sets the served folder, -u and -P the single login that the drop config uses, and
			// -w allows writes so uploads succeed.
			server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
				"-m pyftpdlib -i 127.0.0.1 -p " + port + " -d " + root + " -u u -P p -w") {UseShellExecute = false, RedirectStandardError = true});
			// Standard error is redirected and drained by an empty handler so the server's log
			// output cannot fill the pipe and stall it.
			server.ErrorDataReceived += delegate {};
			server.BeginErrorReadLine();
			// Polls up to 100 times, 100 ms apart (about 10 seconds), until a connection succeeds;
			// if none does, the constructor still returns without error.
			for (int i = 0; i < 100; i++)
			{
				try { new TcpClient("127.0.0.1", port).Close(); return; }
				catch (SocketException) { System.Threading.Thread.Sleep(100); }
			}
		}

		public void Dispose()
		{
			// WaitForExit makes sure the killed process is gone before the next test's constructor
			// starts another.
			server.Kill();
			server.WaitForExit();
		}

		/// <summary>
		/// A saved blog with an FTP drop f1 uploading to the server ("n" answers the first setting,
		/// Synchronize; "Cancel" ends the walk), then the given lines.
		/// </summary>
		string[] FtpBlog(string name, params string[] lines)
		{
			// The order matters: the blog is saved to a path first, the drop is created and its
			// setup walk answered, and only then do the config lines set the server, the port from
			// the constructor and the login u/p. NotifyPBNet is off so publishing pings nothing;
			// only the proxy test turns it on.
			string[] start = {"new blog " + name, "blog name Blog " + name, "save " + Path.Combine(work, name + ".blog"),
				"new drop Ftp f1", "n", "Cancel", "drop config ftpUpload true", "drop config ftpServer 127.0.0.1",
				"drop config ftpPort " + port, "drop config loginId u", "drop config password p", "drop config NotifyPBNet false"};
			// The caller's lines run after the setup, on the blog and drop it just made.
			return Lines(start, lines);
		}

		static string[] Post(string id, string title, string body)
		{
			// Setting post to true is the step that publishes the article through the current
			// drop.
			return new string[] {"new article " + id, "article title " + title, "article body " + body, "article post true"};
		}

		string Remote(string path)
		{
			// A missing remote file makes File.ReadAllText throw, which fails the test.
			return File.ReadAllText(Path.Combine(root, path));
		}

		[Fact]
		public void ArticlePostRendersTheArticlePageAndUploadsIt()
		{
			// The trailing article xml line prints the article's XML, which carries the ftpPath,
			// url and publishDate attributes checked below.
			string o = Run(FtpBlog("b1", Lines(Post("a1", "First post", "Hello <b>world</b>"), new string[] {"article xml"})));
			string page = Remote("articles/a1.htm");
			Assert.Contains("<h1>First post</h1>", page);
			// The body goes into the page unescaped inside a div, so its markup survives.
			Assert.Contains("<div>Hello <b>world</b></div>", page);
			Assert.Contains("ftpPath=\"/articles/a1.htm\"", o);
			Assert.Contains("url=\"http:// ... /articles/a1.htm\"", o);
			// The drop's record on the article, an ap element with dropId f1, must carry a
			// non-empty publishDate.
			Assert.Matches("<ap dropId=\"f1\"[^>]* publishDate=\"[^\"]+\"", o);
		}

		[Fact]
		public void BlogPublishAllUploadsEveryPageTheRssAndTheBlogFile()
		{
			// Publishes all, edits a2, then publishes all again; the second run must replace the
			// blog page, article page, archive, RSS and blog file, not only the edited article.
			Run(FtpBlog("b1", Lines(Post("a1", "First post", "Body one"), Post("a2", "Second post", "Body two"),
				new string[] {"blog publish All", "select article a2", "article body Body two edited", "blog publish All"})));
			string blogPage = Remote("default.htm");
			Assert.Contains("First post", blogPage);
			Assert.Contains("Body two edited", blogPage);
			Assert.Contains("Body two edited", Remote("articles/a2.htm"));
			Assert.Contains("Body one", Remote("archives/default.htm"));
			Assert.Contains("<title>Second post</title>", Remote("rss.xml"));
			// default.blog is the uploaded blog file; it must hold the edited body but not the
			// drop's loginId setting.
			Assert.Contains("Body two edited", Remote("default.blog"));
			Assert.DoesNotContain("loginId", Remote("default.blog"));
		}

		[Fact]
		public void WrongPasswordEndsInAFailedResultWithTheServersMessage()
		{
			string file = Path.Combine(work, "b1.blog");
			// The bad password is saved into b1.blog, which the library then opens directly, so
			// the PostResult can be inspected instead of console output.
			Run(FtpBlog("b1", Lines(Post("a1", "First post", "Body one"), new string[] {"drop config password bad", "save"})));
			Blog blog = new Blog(file);
			PostResult result = blog.Publish(Drop.PublishMode.All);
			Assert.False(result.PostSuccess);
			// 530 is the FTP reply to a failed login; Details carries the server's own text.
			Assert.Contains("530 Authentication failed.", result.Details);
		}

		[Fact]
		public void ImportAndSynchronizeReadThePublishedBlogFileByFtpOrHttp()
		{
			// b1 publishes two posts; b2 and b3 are new blogs on the same server that must read
			// those posts back.
			Run(FtpBlog("b1", Lines(Post("a1", "First post", "Body one"), Post("a2", "Second post", "Body two"))));
			// With syncMethod set to ftp, ImportAllPosts fetches the published blog file over FTP.
			string o = Run(FtpBlog("b2", "drop config syncMethod ftp", "drop eval Drop.ImportAllPosts()", "list articles"));
			Assert.Contains("a1\tFirst post", o);
			Assert.Contains("a2\tSecond post", o);
			// A second server serves the same root over HTTP; port 0 lets it choose a port, which
			// it prints in its first stdout line, and PYTHONUNBUFFERED makes that line appear at
			// once.
			Process web = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m http.server --bind 127.0.0.1 0 --directory " + root)
				{UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, Environment = {{"PYTHONUNBUFFERED", "1"}}});
			web.ErrorDataReceived += delegate {};
			web.BeginErrorReadLine();
			try
			{
				// Blocks until the server prints its startup line, then takes the number after
				// port.
				string webPort = System.Text.RegularExpressions.Regex.Match(web.StandardOutput.ReadLine(), @"port (\d+)").Groups[1].Value;
				// Synchronize runs twice: before synchronize is set to true it imports nothing (0
				// articles), and afterwards it imports both articles from BlogFileUrlPath (2
				// articles).
				o = Run(FtpBlog("b3", "drop config BlogFileUrlPath http://127.0.0.1:" + webPort + "/", "eval Blog.Synchronize()", "list articles",
					"drop config synchronize true", "eval Blog.Synchronize()", "list articles"));
				Assert.Contains("0 article(s) in current blog:", o);
				Assert.Contains("2 article(s) in current blog:", o);
			}
			finally
			{
				web.Kill();
				web.WaitForExit();
			}
		}

		[Fact]
		public void FileNamingOptionsNameTheArticleFilesAndARenameDeletesTheOldFile()
		{
			// ByTitle with prefix p_, suffix _s and extension .html gives p_First post_s.html, and
			// Both puts the file in a folder of the same name; reposting under the new naming must
			// remove the old a1.htm.
			Run(FtpBlog("b1", Lines(Post("a1", "First post", "Body one"), new string[] {
				"drop config ArticlesFileNameOption ByTitle", "drop config ArticlesFilePrefix p_", "drop config ArticlesFileSuffix _s",
				"drop config ArticlesFileExt .html", "drop config ArticlesFolderFileNameOption Both", "article post true"})));
			Assert.Contains("Body one", Remote("articles/p_First post_s/p_First post_s.html"));
			Assert.False(File.Exists(Path.Combine(root, "articles/a1.htm")));
			// Defined takes the folder name from ArticleSubdirName, whose template gives a2x for
			// article a2, while the file keeps the default id name a2.htm.
			Run(FtpBlog("b2", Lines(new string[] {"drop config ArticlesFolderFileNameOption Defined", "drop config ArticleSubdirName {$Article.Id$}x"},
				Post("a2", "Second", "Body two"))));
			Assert.Contains("Body two", Remote("articles/a2x/a2.htm"));
		}

		[Fact]
		public void ArchivesGroupByCategoryOrCountAndTheIndexLinksThem()
		{
			// Categories are set by script after posting: one article in cats and two in dogs.
			string[] categories = {"select article a1", "article eval Article.Category = 'cats'", "select article a2",
				"article eval Article.Category = 'dogs'", "select article a3", "article eval Article.Category = 'dogs'"};
			Run(FtpBlog("b1", Lines(Post("a1", "One", "Body one"), Post("a2", "Two", "Body two"), Post("a3", "Three", "Body three"), categories,
				new string[] {"drop config ArchiveGrouping ByCategory", "drop config ArchiveFilename {$Archive.Category$}.htm",
				"drop config ArchiveIndexFilename index.htm", "blog publish All"})));
			// Each category gets its own archive file, named by {$Archive.Category$}; cats holds
			// only a1.
			Assert.Contains("Body one", Remote("archives/cats.htm"));
			Assert.DoesNotContain("Body two", Remote("archives/cats.htm"));
			Assert.Contains("Body three", Remote("archives/dogs.htm"));
			Assert.Contains("<a href=\"http:// ... /archives/dogs.htm\">dogs</a>", Remote("archives/index.htm"));
			Assert.Contains("archives/index.htm", Remote("default.htm"));
			// ArchiveGroupDepth 2 splits three articles into groups of at most two, and
			// {$Archive.IndexRange$} names each group by its first and last index: n1-2 and n3-3.
			Run(FtpBlog("b2", Lines(Post("a1", "One", "Body one"), Post("a2", "Two", "Body two"), Post("a3", "Three", "Body three"),
				new string[] {"drop config ArchiveGrouping ByIndex", "drop config ArchiveGroupDepth 2", "drop config ArchiveFilename n{$Archive.IndexRange$}.htm",
				"drop config ArchiveIndexFilename index.htm", "blog publish All"})));
			Assert.Contains("Body two", Remote("archives/n1-2.htm"));
			Assert.Contains("Body three", Remote("archives/n3-3.htm"));
			Assert.DoesNotContain("Body one", Remote("archives/n3-3.htm"));
			// An archive in the blog page's own folder gets a name of its own.
			Run(FtpBlog("b3", Lines(Post("a1", "One", "Body one"), new string[] {"drop config ftpArchivesDestDir /", "blog publish All"})));
			// The archive is named after the blog page with _archive appended, and the blog page
			// links to it.
			Assert.Contains("Body one", Remote("default_archive.htm"));
			Assert.Contains("default_archive.htm", Remote("default.htm"));
		}

		[Fact]
		public void UploadQueueMakesMissingFoldersAndDropsADeleteOfAMissingFile()
		{
			string file = Path.Combine(work, "b1.blog");
			// Article pages go to a nested path the server does not have yet, so the upload must
			// create site, blog and articles first.
			Run(FtpBlog("b1", Lines(new string[] {"drop config ftpArticlePagesDestDir /site/blog/articles/"}, Post("a1", "First post", "Body one"),
				new string[] {"save"})));
			string page = Path.Combine(root, "site/blog/articles/a1.htm");
			Assert.True(File.Exists(page));
			// Deleting the uploaded page by hand makes the later remote delete target a file that
			// no longer exists.
			File.Delete(page);
			// RemoveRemotePost queues a delete of the page; a count of 0 afterwards shows that the
			// delete of the missing file was dropped from the queue rather than kept.
			string o = Run("open " + file, "select article a1", "select drop f1", "eval Article.RemoveRemotePost(false)",
				"drop eval 'queued: ' + Drop.UploadQueue.Count");
			Assert.Contains("queued: 0", o);
		}

		[Fact]
		public void PublishPingsTheWeblogNotifyServiceThroughTheHttpProxy()
		{
			string file = Path.Combine(work, "b1.blog");
			Run(FtpBlog("b1", Lines(Post("a1", "First post", "Body one"), new string[] {"drop config NotifyPBNet true",
				"drop config url http://blog.example/b1/", "save"})));
			// The notify stub is started with port 0 and prints its listening port as its first
			// stdout line.
			string script = Path.GetFullPath(Path.Combine(TestDir, "../../../stubs/BlogNotifyService/blognotify_service.py"));
			Process notify = Process.Start(new ProcessStartInfo("/usr/bin/python3", script + " 0") {UseShellExecute = false, RedirectStandardOutput = true});
			// The process-wide default proxy and the http_proxy variable change below, so the old
			// proxy is kept here and both are restored in finally.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			try
			{
				Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + notify.StandardOutput.ReadLine());
				// GetSystemWebProxy reads http_proxy, so the ping to the blog.example host goes to
				// the stub instead of the network.
				WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
				Blog blog = new Blog(file);
				System.Text.StringBuilder log = new System.Text.StringBuilder();
				// The ping's reply reaches the test only through the drop's log events.
				blog.DropLogEvent += delegate(object sender, Drop.DropLogEventArgs e) { log.AppendLine(e.Message); };
				Assert.True(blog.Publish(Drop.PublishMode.All).PostSuccess);
				Assert.Contains("Ping received for weblog \"Blog b1\" at http://blog.example/b1/", log.ToString());
			}
			finally
			{
				Environment.SetEnvironmentVariable("http_proxy", null);
				WebRequest.DefaultWebProxy = proxy;
				notify.Kill();
				notify.WaitForExit();
			}
		}
	}
}

/*
 * Exercises feed subscriptions from both sides. RssTests serves a folder over HTTP and checks that
 * the RSS drop imports, synchronizes and refreshes on a timer, and that an RSS export and an Atom
 * document convert to blogs. NntpTests posts to a news group and checks that the NNTP drop and
 * NntpClient read it back. Each RssTests instance owns its HTTP server, started in the constructor
 * and killed in Dispose, and rewrites feed.xml when a test needs new items. NntpTests shares one
 * news server across tests but makes a new random group per test, and after each post it waits
 * until the group reports the new article.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Atom03.Document;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.ConnectionClients;
using Galvirel.Applications.BlogObjects.Rss;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// The RSS subscription drop against a static feed served by Python's http.server on a free port,
	/// RSS export and Atom 0.3 import in the library.
	/// </summary>
	public class RssTests : IDisposable
	{
		/// <summary>
		/// Set by the constructor, as is url; dir is a new temporary folder for each instance.
		/// </summary>
		Process server;
		string dir = TempDir(), url;

		/// <summary>
		/// Item1 has a GMT date and escaped HTML in its description, Item2 a +0100 offset; both
		/// have guids that are not permalinks, which become the ids g1 and g2.
		/// </summary>
		const string Item1 = "<item><title>First</title><link>http://127.0.0.1/1</link><description>Body &lt;b&gt;one&lt;/b&gt;</description><pubDate>Mon, 02 Mar 2020 10:00:00 GMT</pubDate><guid isPermaLink=\"false\">g1</guid></item>";
		const string Item2 = "<item><title>Second</title><link>http://127.0.0.1/2</link><description>Body two</description><pubDate>Tue, 03 Mar 2020 10:00:00 +0100</pubDate><guid isPermaLink=\"false\">g2</guid></item>";
		/// <summary>
		/// Item3 has no link and a permalink guid, so that URL serves as both its id and its Url;
		/// it also adds an author and an enclosure.
		/// </summary>
		const string Item3 = "<item><title>Third</title><description>Body three</description><guid isPermaLink=\"true\">http://127.0.0.1/3</guid><author>ann@example.org</author><enclosure url=\"http://127.0.0.1/a.mp3\" length=\"12\" type=\"audio/mpeg\" /></item>";

		public RssTests()
		{
			LoadPlugins();
			WriteFeed(Item1 + Item2);
			// A plain HTML page, used to make a sync fail on content that is not a feed.
			File.WriteAllText(Path.Combine(dir, "page.html"), "<html><body>Not a feed<br></body></html>");
			// -u unbuffers output so the startup line with the chosen port can be read at once.
			ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", "-u -m http.server --bind 127.0.0.1 0 --directory \"" + dir + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			server = Process.Start(psi);
			// Blocks until the first stdout line, then builds the base URL from its port.
			url = "http://127.0.0.1:" + Regex.Match(server.StandardOutput.ReadLine(), @"port (\d+)").Groups[1].Value + "/";
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
		}

		void WriteFeed(string items)
		{
			// Each write replaces the whole file, so the feed holds only the items passed in.
			File.WriteAllText(Path.Combine(dir, "feed.xml"), "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Feed</title><link>http://127.0.0.1/</link><description>D</description>" + items + "</channel></rss>");
		}

		Drop NewDrop(Blog blog)
		{
			Drop drop = blog.CreateDrop("RssSubscription", "r1");
			drop.Url = url + "feed.xml";
			return drop;
		}

		[Fact]
		public void RssDropImportsTheFeedThroughTheConsole()
		{
			// The lines after new drop answer its setup walk in order and give the feed URL and
			// 30.
			string o = Run("new blog b1", "new drop RssSubscription r1", "n", url + "feed.xml", "30", "n",
				"drop eval Drop.GetRemotePostCount()", "drop eval Drop.ImportRecentPosts(1)", "list articles",
				"drop eval Drop.ImportAllPosts()", "drop eval Drop.Synchronize()", "list articles", "select article g1", "current article",
				"drop config url " + url + "page.html", "drop eval Drop.Synchronize()", "list articles");
			string[] lines = o.Replace("\r", "").Split('\n');
			// GetRemotePostCount prints 2, and ImportRecentPosts(1) leaves one article in the
			// blog.
			Assert.Contains("> 2", lines);
			Assert.Contains("> 1 article(s) in current blog:", lines);
			Assert.Contains("g2\tSecond", lines);
			Assert.Contains("Body <b>one</b>", o);
			// Two listings show 2 articles: the one after ImportAllPosts and Synchronize, and the
			// one after the failed sync, which keeps what was already imported.
			Assert.Equal(2, Regex.Matches(o, "> 2 article\\(s\\)").Count);
			Assert.Single(Regex.Matches(o, "Error: "));
			// The single error comes from syncing page.html and is followed directly by a listing
			// that still has 2 articles.
			Assert.Matches("> Error: .*\\n> 2 article\\(s\\)", o.Replace("\r", ""));
		}

		[Fact]
		public void SyncBringsItemsAsArticlesAndThenOnlyNewOnes()
		{
			Blog blog = new Blog();
			Drop drop = NewDrop(blog);
			drop.Synchronize();
			Assert.Equal(2, blog.Articles.Count);
			Article a = blog.Articles["g1"];
			Assert.Equal("First", a.Title);
			Assert.Equal("Body <b>one</b>", a.Body);
			Assert.Equal("http://127.0.0.1/1", a.Url);
			Assert.Equal(new DateTime(2020, 3, 2, 10, 0, 0, DateTimeKind.Utc), a.PublishDate.ToUniversalTime());
			// 10:00 at +0100 is 09:00 UTC, so the offset in pubDate is applied.
			Assert.Equal(new DateTime(2020, 3, 3, 9, 0, 0, DateTimeKind.Utc), blog.Articles["g2"].CreateDate.ToUniversalTime());

			WriteFeed(Item1 + Item2 + Item3);
			// Only Item3 is new, so the count goes from 2 to 3.
			blog.Synchronize();
			Assert.Equal(3, blog.Articles.Count);
			Article c = blog.Articles["http://127.0.0.1/3"];
			Assert.Equal("http://127.0.0.1/3", c.Url);
			Assert.Equal("ann@example.org", c.Author);
			Assert.Equal("http://127.0.0.1/a.mp3", c.Attachments[0].Url);

			// The before-download script runs ahead of the download, also of one that fails.
			drop.SaveScript(new Script("JavaScript", "Drop.Settings['before'] = 'ran'") {Id = "BeforeRssDownload"});
			// The missing file makes the download fail after the script has stored its mark in the
			// settings.
			drop.Url = url + "missing.xml";
			Assert.ThrowsAny<Exception>(() => drop.Synchronize());
			Assert.Equal("ran", drop.Settings["before"]);
		}

		[Fact]
		public void RefreshTimerSynchronizesByItself()
		{
			Blog blog = new Blog();
			Drop drop = NewDrop(blog);
			ManualResetEvent synced = new ManualResetEvent(false);
			drop.SynchronizeStopped += delegate { synced.Set(); };
			// RefreshTimerEnabled and the non-public SyncTimer field are reached by reflection on
			// the drop's runtime type.
			PropertyInfo enabled = drop.GetType().GetProperty("RefreshTimerEnabled");
			enabled.SetValue(drop, true);
			System.Timers.Timer timer = (System.Timers.Timer)drop.GetType().GetField("SyncTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(drop);
			// The default interval is 30 minutes in milliseconds.
			Assert.Equal(30 * 60 * 1000d, timer.Interval);
			// Minutes are too long to wait for: the running timer is shortened.
			timer.Interval = 100;
			// Waits up to 10 seconds for SynchronizeStopped; the timer is disabled before the
			// asserts so it cannot fire again during them.
			bool done = synced.WaitOne(10000);
			enabled.SetValue(drop, false);
			Assert.True(done);
			Assert.Equal(2, blog.Articles.Count);
		}

		[Fact]
		public void RssExportReadsBackWithTheSameArticles()
		{
			Blog blog = new Blog();
			blog.Name = "Exported";
			Article a = blog.CreateArticle("a1");
			a.Title = "One";
			a.Body = "<p>Body one</p>";
			a.PublishDate = new DateTime(2021, 5, 6, 7, 8, 9);
			Article b = blog.CreateArticle("a2");
			b.Title = "Two";
			b.Body = "Body two";
			b.PublishDate = new DateTime(2021, 6, 1, 12, 0, 0);

			RssDocument rss = blog.ToRss();
			Assert.Equal("2.0", rss.XmlDocument.DocumentElement.GetAttribute("version"));
			// Both items must carry all four of title, description, pubDate and guid.
			Assert.Equal(2, rss.XmlDocument.SelectNodes("/rss/channel/item[title and description and pubDate and guid]").Count);
			// The export is parsed again from its text, so only what the XML holds can come back.
			Blog back = new RssDocument(rss.XmlDocument.OuterXml).ToBlog();
			Assert.Equal("Exported", back.Name);
			foreach (Article x in new Article[] {a, b})
			{
				Article y = back.Articles[x.Id];
				Assert.Equal(x.Title, y.Title);
				Assert.Equal(x.Body, y.Body);
				// Publish dates must match exactly, so the export keeps whole seconds.
				Assert.Equal(x.PublishDate, y.PublishDate);
			}
		}

		[Fact]
		public void Atom03FeedImportsItsEntries()
		{
			string atom = "<?xml version=\"1.0\"?><feed version=\"0.3\" xmlns=\"http://purl.org/atom/ns#\"><title>Atom feed</title><tagline>Tag</tagline>"
				+ "<link rel=\"alternate\" type=\"text/html\" href=\"http://127.0.0.1/atom/\"/><modified>2004-01-02T10:00:00Z</modified>"
				+ "<entry><title>Escaped</title><link rel=\"alternate\" type=\"text/html\" href=\"http://127.0.0.1/atom/1\"/><id>tag:x,2004:1</id>"
				+ "<issued>2004-01-01T12:00:00Z</issued><author><name>Ann</name></author><content type=\"text/html\" mode=\"escaped\">&lt;p&gt;One&lt;/p&gt;</content></entry>"
				+ "<entry><title>Inline</title><link rel=\"alternate\" type=\"text/html\" href=\"http://127.0.0.1/atom/2\"/><id>tag:x,2004:2</id>"
				+ "<issued>2004-01-02T08:30:00Z</issued><content type=\"application/xhtml+xml\"><div xmlns=\"http://www.w3.org/1999/xhtml\">Two</div></content></entry></feed>";
			// Escaped content is unescaped into the body, while inline XHTML content is kept as
			// markup.
			Blog blog = new AtomDocument(atom).ToBlog();
			Assert.Equal("Atom feed", blog.Name);
			Assert.Equal(2, blog.Articles.Count);
			Article one = blog.Articles["tag:x,2004:1"];
			Assert.Equal("Escaped", one.Title);
			Assert.Equal("<p>One</p>", one.Body);
			Assert.Equal("Ann", one.Author);
			Assert.Equal("http://127.0.0.1/atom/1", one.Url);
			Assert.Equal(new DateTime(2004, 1, 1, 12, 0, 0, DateTimeKind.Utc), one.PublishDate.ToUniversalTime());
			Article two = blog.Articles["tag:x,2004:2"];
			Assert.Contains(">Two</div>", two.Body);
			Assert.Equal("http://127.0.0.1/atom/2", two.Url);
			// A new empty document has no entries.
			Assert.Equal(0, new AtomDocument().Entries.Count);
		}
	}

	/// <summary>
	/// The NNTP subscription drop and NntpClient against Debian's INN 2 on 127.0.0.1:119 (started here
	/// through rc.news when it isn't running), in a new group per test made with ctlinnd and inews.
	/// </summary>
	public class NntpTests
	{
		/// <summary>
		/// A random group name keeps the tests apart on the shared news server.
		/// </summary>
		string group = "local.test." + MiscUtil.RandomString(8, true);
		string url;

		public NntpTests()
		{
			LoadPlugins();
			// Starts the news server only if nothing listens on port 119, then polls up to 100
			// times, 200 ms apart.
			if (!Listening())
			{
				// innd outlives the test run: it must not hold the runner's output open.
				Exec("/bin/sh", "-c \"su news -s /bin/sh -c /usr/lib/news/bin/rc.news </dev/null >/dev/null 2>&1\"", null);
				for (int i = 0; i < 100 && !Listening(); i++)
					Thread.Sleep(200);
			}
			// newgroup with status y creates a group that accepts posts.
			Exec("/usr/lib/news/bin/ctlinnd", "newgroup " + group + " y", null);
			url = "nntp://127.0.0.1/" + group;
			Post("One", "Body one", null);
			// The second post references the first post's message id, forming a thread.
			Post("Re: One", "Body two", FirstMessageId());
		}

		static bool Listening()
		{
			try { new TcpClient("127.0.0.1", 119).Close(); return true; }
			catch (SocketException) { return false; }
		}

		static void Exec(string file, string args, string input)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args);
			psi.UseShellExecute = false;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			Process p = Process.Start(psi);
			if (input != null)
				p.StandardInput.Write(input);
			// Standard input is closed even when there is no input, so the tool is not left
			// waiting on it; stdout is read to the end before WaitForExit so a full pipe cannot
			// stall the process.
			p.StandardInput.Close();
			p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// Any nonzero exit code fails the test at once.
			Assert.Equal(0, p.ExitCode);
		}

		/// <summary>
		/// Posts through inews and waits until the group shows the new article.
		/// </summary>
		void Post(string subject, string body, string references)
		{
			int before = Headers().Length;
			// -h tells inews that the input includes headers; the blank line separates them from
			// the body.
			Exec("inews", "-h", "From: ann@example.org\nNewsgroups: " + group + "\nSubject: " + subject + "\n"
				+ (references == null ? "" : "References: " + references + "\n") + "\n" + body + "\n");
			// Polls up to 50 times, 100 ms apart, until the header count grows.
			for (int i = 0; i < 50 && Headers().Length == before; i++)
				Thread.Sleep(100);
		}

		NntpClient.ArticleHeader[] Headers()
		{
			NntpClient client = new NntpClient();
			client.Connect("127.0.0.1");
			int first, last;
			int count = client.SelectGroup(group, out first, out last);
			// An empty group, or one whose last number is below its first, gives no headers
			// without asking the server.
			NntpClient.ArticleHeader[] headers = count == 0 || last < first ? new NntpClient.ArticleHeader[0] : client.DownloadHeaders();
			client.Disconnect();
			return headers;
		}

		string FirstMessageId()
		{
			return Headers()[0].MessageId;
		}

		[Fact]
		public void NntpDropImportsTheGroupThroughTheConsole()
		{
			// The answers after new drop fill its setup walk with the group URL, two empty values
			// and 30.
			string o = Run("new blog b1", "new drop NntpSubscription n1", "n", url, "", "", "n", "30",
				"drop eval Drop.ImportRecentPosts(1)", "list articles", "drop eval Drop.Synchronize()", "list articles",
				"drop config url nntp://127.0.0.1/no.such.group", "drop eval Drop.ImportAllPosts()");
			string[] lines = o.Replace("\r", "").Split('\n');
			string id = FirstMessageId();
			Assert.Contains("> 1 article(s) in current blog:", lines);
			Assert.Contains("> 2 article(s) in current blog:", lines);
			Assert.Contains(id + "\tOne", lines);
			Assert.Contains(Headers()[1].MessageId + "\tRe: One", lines);
			Assert.Single(Regex.Matches(o, "Error: "));
			// 411 is the NNTP reply for no such group, and its text reaches the console's error
			// line.
			Assert.Contains("> Error: No such group.  411 ", o);
		}

		[Fact]
		public void SecondSyncAddsOnlyNewPostsUnderOneId()
		{
			Blog blog = new Blog();
			Drop drop = blog.CreateDrop("NntpSubscription", "n1");
			drop.Url = url;
			drop.Synchronize();
			Assert.Equal(2, blog.Articles.Count);
			Article a = blog.Articles[FirstMessageId()];
			Assert.Equal("One", a.Title);
			// The body comes back with the CRLF line ending used on the NNTP connection.
			Assert.Equal("Body one\r\n", a.Body);
			Assert.Equal("ann@example.org", a.Author);
			// The post was made during this test, so its date lies within the last five minutes.
			Assert.InRange(DateTime.Now - a.PublishDate, TimeSpan.Zero, TimeSpan.FromMinutes(5));
			Assert.Equal(a.PublishDate, a.CreateDate);

			// The last sync time has whole seconds: the next post comes a second later.
			Thread.Sleep(1100);
			Post("Three", "Body three", null);
			drop.Synchronize();
			Assert.Equal(3, blog.Articles.Count);
			Assert.Equal("Three", blog.Articles[Headers()[2].MessageId].Title);
			// ImportAllPosts reads the whole group again but adds no copies, because the articles
			// are keyed by message id.
			drop.ImportAllPosts();
			Assert.Equal(3, blog.Articles.Count);

			// A post that arrives while a sync imports comes in with the next sync.
			bool posted = false;
			// The handler posts Four once, during the first sync's import stop; the second sync
			// must pick it up, which brings the count to 4.
			drop.ImportStopped += delegate
			{
				if (posted)
					return;
				posted = true;
				Thread.Sleep(1100);
				Post("Four", "Body four", null);
			};
			drop.Synchronize();
			drop.Synchronize();
			Assert.Equal(4, blog.Articles.Count);
		}

		[Fact]
		public void XoverLinesGiveTheHeaderFields()
		{
			NntpClient.ArticleHeader[] h = Headers();
			// Article numbers in the new group start at 1.
			Assert.Equal(new string[] {"1", "2"}, Array.ConvertAll(h, x => x.ArticleId));
			Assert.Equal("Re: One", h[1].Subject);
			Assert.Equal("ann@example.org", h[1].From);
			Assert.Equal(h[0].MessageId, h[1].References);
			Assert.Matches("^<.+@.+>$", h[1].MessageId);
			// The body of the reply is one line.
			Assert.Equal(1, h[1].LineCount);
			Assert.True(h[1].ByteCount > 0);
			// DateString must parse with ParseDateTime and lie within the last five minutes.
			Assert.InRange(DateTime.Now - MiscUtil.ParseDateTime(h[1].DateString), TimeSpan.Zero, TimeSpan.FromMinutes(5));
		}
	}
}

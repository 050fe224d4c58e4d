/*
 * Checks the library pieces the console builds on, with no servers involved: saving and reopening
 * a blog file, script evaluation in a blog, date formatting and parsing, boolean and path helpers,
 * XML node helpers, article selection and filters, importing articles whose ids clash, template
 * rendering and feed documents. Each test builds its objects in memory and compares exact results.
 * LoadPlugins is called before the tests that create an AXScript drop, and
 * Util.CommonScriptControl.Reset clears the shared script engine before a blog evaluates script.
 */
using System;
using System.IO;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Publishing;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// The rules the console's jobs rest on: blog files, dates, XML helpers, the blog's script.
	/// </summary>
	public class LibraryTests
	{
		[Fact]
		public void BlogFileRoundTripKeepsArticlesAndRunsOnLoadOnce()
		{
			// The AXScript drop type created below comes from the loaded plugins.
			LoadPlugins();
			Blog blog = new Blog();
			blog.Name = "Round trip";
			Article a = blog.CreateArticle("a1");
			a.Title = "Title one";
			a.Body = "Body <i>one</i>";
			DateTime created = new DateTime(2024, 2, 29, 13, 45, 10);
			a.CreateDate = created;
			Drop d = blog.CreateDrop("AXScript", "d1");
			// A script saved with the Id OnLoad runs when the blog is opened and appends x to the
			// description; a reopened description of exactly x shows that it ran once on load.
			d.SaveScript(new Script("JavaScript", "Blog.Description = Blog.Description + 'x'") {Id = "OnLoad"});
			string file = Path.Combine(TempDir(), "round.blog");
			blog.SaveAs(file, true);

			Blog opened = new Blog(file);
			Assert.Equal("Round trip", opened.Name);
			Assert.Equal("Title one", opened.Articles["a1"].Title);
			Assert.Equal("Body <i>one</i>", opened.Articles["a1"].Body);
			// CreateDate must come back exact to the second after the round trip through the file.
			Assert.Equal(created, opened.Articles["a1"].CreateDate);
			Assert.Equal("x", opened.Description);
		}

		[Fact]
		public void BlogEvalHasTheBlogsObjects()
		{
			// The script engine is shared, so it is reset before use, and Blog.Name must then
			// resolve to this blog.
			Util.CommonScriptControl.Reset();
			Blog blog = new Blog();
			blog.Name = "Own objects";
			Assert.Equal("Own objects", blog.Eval("Blog.Name"));
		}

		[Fact]
		public void Rfc822DatesRoundTripAndOtherFormsParse()
		{
			DateTime date = new DateTime(2026, 7, 4, 9, 5, 3);
			// true gives local time with a numeric offset and false gives GMT; both forms must
			// parse back to the same local DateTime.
			string local = MiscUtil.DateToRFC822String(date, true);
			Assert.Matches(@"^Sat, 04 Jul 2026 09:05:03 [+-]\d{4}$", local);
			Assert.Equal(date, MiscUtil.ParseDateTime(local));
			Assert.EndsWith(" GMT", MiscUtil.DateToRFC822String(date, false));
			Assert.Equal(date, MiscUtil.ParseDateTime(MiscUtil.DateToRFC822String(date, false)));
			// An RFC 822 GMT string and an ISO 8601 string ending in Z both parse to the same
			// instant, returned in local time.
			Assert.Equal(new DateTime(2003, 12, 13, 18, 30, 2, DateTimeKind.Utc).ToLocalTime(), MiscUtil.ParseDateTime("Sat, 13 Dec 2003 18:30:02 GMT"));
			Assert.Equal(new DateTime(2003, 12, 13, 18, 30, 2, DateTimeKind.Utc).ToLocalTime(), MiscUtil.ParseDateTime("2003-12-13T18:30:02Z"));
			// Text that fits no known form throws FormatException rather than returning a default.
			Assert.Throws<FormatException>(() => MiscUtil.ParseDateTime("no date"));
		}

		[Fact]
		public void MiscUtilConversionsAndPathParts()
		{
			// CBln takes True and -1 as true, and null or other text as false.
			Assert.True(MiscUtil.CBln("True"));
			Assert.True(MiscUtil.CBln("-1"));
			Assert.False(MiscUtil.CBln(null));
			Assert.False(MiscUtil.CBln("no"));
			Assert.Equal(".htm", MiscUtil.GetFileExtension(@"C:\web\index.htm", false));
			// The second argument drops the leading dot; the forward slashes of a URL work as well
			// as backslashes.
			Assert.Equal("htm", MiscUtil.GetFileExtension("ftp://host/dir/index.htm", true));
			// A file name with no extension gives an empty string.
			Assert.Equal("", MiscUtil.GetFileExtension(@"C:\web\README", false));
			Assert.Equal(@"C:\web", MiscUtil.GetFileDir(@"C:\web\index.htm"));
			Assert.Equal("/dir", MiscUtil.GetFileDir("/dir/index.htm"));
			// Passing true strips the extension from the name.
			Assert.Equal("index", MiscUtil.GetFileName("/dir/index.htm", true));
			Assert.Equal("index.htm", MiscUtil.GetFileName(@"C:\web\index.htm"));
		}

		[Fact]
		public void XmlUtilGetsOrCreatesNodesAndReadsMissingAttributesAsEmpty()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<feed xmlns='http://purl.org/atom/ns#'><title>T</title></feed>");
			XmlNode feed = doc.DocumentElement;
			// GetSubNode finds the child in the parent's namespace although the name is given
			// without a prefix.
			Assert.Equal("T", feed.GetSubNode("title").InnerText);
			// A missing child is created in the parent's namespace, and the next call returns that
			// same node instead of adding another.
			XmlNode tagline = XmlUtil.GetSubNode(feed, "tagline");
			Assert.Equal("http://purl.org/atom/ns#", tagline.NamespaceURI);
			Assert.Same(tagline, feed.GetSubNode("tagline"));
			// A missing attribute and a null node both read as an empty string rather than null.
			Assert.Equal("", XmlUtil.GetXmlAttribute(feed, "mode"));
			Assert.Equal("", XmlUtil.GetXmlAttribute(null, "mode"));
			XmlUtil.SetXmlAttribute(feed, "mode", "xml");
			// Setting an attribute that already exists overwrites its value.
			XmlUtil.SetXmlAttribute(feed, "mode", "escaped");
			Assert.Equal("escaped", feed.GetXmlAttribute("mode"));
			XmlUtil.RemoveXmlAttribute(feed, "mode");
			Assert.Null(feed.Attributes["mode"]);
			// NodesExist on a null node returns false rather than throwing.
			Assert.False(XmlUtil.NodesExist(null, "title"));
		}

		[Fact]
		public void RecentCountKeepsTheNewestArticlesThatTheFilterPasses()
		{
			Blog blog = new Blog();
			ArticleSelection selection = new ArticleSelection();
			// Three articles, a0 to a2, on consecutive days; only a1 is titled Draft.
			for (int i = 0; i < 3; i++)
			{
				Article article = blog.CreateArticle("a" + i);
				article.Title = i == 1 ? "Draft" : "Post";
				article.CreateDateString = MiscUtil.DateToRFC822String(new DateTime(2020, 1, 1 + i), true);
				selection.Add(article);
			}
			selection.SelPublishMode = Drop.PublishMode.All;
			selection.SelType = ArticleSelection.SelectionType.RecentCount;
			selection.SelValue = 2;
			// The fail rule DRAFT matches the title Draft, so text matching ignores case by
			// default and a1 is dropped.
			selection.Filter.FailContains.Add(new DescribedString("Title", "DRAFT"));
			selection.Select();
			// The two newest articles that pass, newest first: a2, then a0, because a1 was
			// filtered out.
			Assert.Equal(new[] {"a2", "a0"}, Array.ConvertAll(selection.ToArray(), a => a.Id));
		}

		[Fact]
		public void ClonedFilterKeepsItsTextRulesAndFlags()
		{
			ArticleFilter filter = new ArticleFilter();
			filter.FailContains.Add(new DescribedString("Title", "Draft"));
			filter.CaseSensitive = true;
			filter.Description = "No drafts";
			Article draft = new Blog().CreateArticle("d");
			draft.Title = "Draft";
			// The clone is made after the rule and flags are set and must carry all of them.
			ArticleFilter clone = filter.Clone();
			// With CaseSensitive on, the exact text Draft still fails the article, in the original
			// and in the clone.
			Assert.False(filter.Match(draft));
			Assert.False(clone.Match(draft));
			Assert.True(clone.CaseSensitive);
			Assert.Equal("No drafts", clone.Description);
		}

		[Fact]
		public void MarkOldAsDeletedImportsTheOlderCopyBesideTheNewerOne()
		{
			Blog blog = new Blog();
			Article mine = blog.CreateArticle("a1");
			mine.Title = "Mine";
			mine.CreateDate = new DateTime(2020, 1, 1);
			mine.ModifyDate = new DateTime(2020, 3, 1);
			Blog other = new Blog();
			Article theirs = other.CreateArticle("a1");
			theirs.Title = "Theirs";
			theirs.CreateDate = new DateTime(2020, 1, 1);
			theirs.ModifyDate = new DateTime(2020, 2, 1);
			// Both copies have id a1: the imported copy takes a1, and the existing one is kept as
			// a10 and marked Deleted.
			blog.ImportArticles(false, Blog.ImportDuplicateIdOption.MarkOldAsDeleted, other);
			Assert.Equal("Theirs", blog.Articles["a1"].Title);
			Assert.Equal("Mine", blog.Articles["a10"].Title);
			Assert.True(blog.Articles["a10"].Deleted);
		}

		/// <summary>
		/// Template rendering: a date header and footer test the same article's new date alike,
		/// and an eval in an archive index page runs in the final pass.
		/// </summary>
		[Fact]
		public void DateHeaderAndFooterAgreeAndArchiveIndexEvalsRun()
		{
			LoadPlugins();
			Blog blog = new Blog();
			Drop drop = blog.CreateDrop("AXScript", "d1");
			ArticleSelection selection = new ArticleSelection();
			// Days 1, 1 and 2 put a0 and a1 on the same date and a2 on a new one; the hour grows
			// with the count, so no two times are the same.
			foreach (int day in new[] {1, 1, 2})
			{
				Article article = blog.CreateArticle("a" + selection.Count);
				article.CreateDate = new DateTime(2020, 1, day, 8 + selection.Count, 0, 0);
				selection.Add(article);
			}
			Template template = new Template();
			template.Language = "Blogger";
			string page = template.ExecTemplate("<Blogger><BlogDateHeader>[H]</BlogDateHeader>{$Article.Id$}<BlogDateFooter>[F]</BlogDateFooter></Blogger>",
				null, blog, drop, null, Template.TemplateContext.BlogPublish, selection, Drop.PublishMode.All);
			// Three articles over two dates give two headers and two footers.
			Assert.Equal("[H]a0[F]a1[H]a2[F]", page);

			Template index = new Template();
			index.ArchiveIndexItems = new Galvirel.Collections.DescribedStringCollection();
			// One index item whose description, cats, fills {$BlogArchiveName$}; the eval outside
			// the block gives 2.
			index.ArchiveIndexItems.Add("http://x/cats.htm", "/archives/cats.htm", "cats");
			Assert.Equal("cats 2", index.ExecTemplate("<ArchiveIndex>{$BlogArchiveName$}</ArchiveIndex> {$eval(1+1)$}",
				null, blog, drop, null, Template.TemplateContext.ArchiveIndex, null, Drop.PublishMode.All));
		}

		/// <summary>
		/// Atom and RSS documents: escaped content takes other values, cleaning leaves no removal
		/// marker, and skip days read as RSS writes them.
		/// </summary>
		[Fact]
		public void FeedPartsTakeAndCleanTheirValues()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<content mode='escaped'>a &lt; b</content>");
			Galvirel.Applications.BlogObjects.Atom03.Document.AtomContent content = new Galvirel.Applications.BlogObjects.Atom03.Document.AtomContent(doc.DocumentElement);
			// Setting a number stores its text form, which reads back as "5".
			content.Value = 5;
			Assert.Equal("5", content.Value);

			string clean = new Galvirel.Applications.BlogObjects.Atom03.Document.AtomDocument("<feed version='0.3' xmlns='http://purl.org/atom/ns#'><title>T</title>"
				+ "<entry><title>E</title><id>x</id></entry></feed>").CleanXmlDocument().OuterXml;
			// Cleaning the document must remove every internal removal marker.
			Assert.DoesNotContain("__BLOGOBJECTS_REMOVE_VALUE", clean);

			Galvirel.Applications.BlogObjects.Rss.RssChannel channel = new Galvirel.Applications.BlogObjects.Rss.RssDocument(
				"<rss version='2.0'><channel><title>T</title><skipDays><day>Monday</day></skipDays></channel></rss>").Channel;
			// Skip days read back as numbers counting from Sunday as 0: Monday is 1 and the added
			// Saturday is 6.
			channel.SkipDays.Add("Saturday");
			Assert.Equal(1, channel.SkipDays[0]);
			Assert.Equal(6, channel.SkipDays[1]);
		}
	}
}

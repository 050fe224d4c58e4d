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
			LoadPlugins();
			Blog blog = new Blog();
			blog.Name = "Round trip";
			Article a = blog.CreateArticle("a1");
			a.Title = "Title one";
			a.Body = "Body <i>one</i>";
			// A leap day with seconds; the round trip must keep the exact value.
			DateTime created = new DateTime(2024, 2, 29, 13, 45, 10);
			a.CreateDate = created;
			Drop d = blog.CreateDrop("AXScript", "d1");
			// Each OnLoad run appends one "x", so two runs would leave "xx".
			d.SaveScript(new Script("JavaScript", "Blog.Description = Blog.Description + 'x'") {Id = "OnLoad"});
			string file = Path.Combine(TempDir(), "round.blog");
			blog.SaveAs(file, true);

			Blog opened = new Blog(file);
			Assert.Equal("Round trip", opened.Name);
			Assert.Equal("Title one", opened.Articles["a1"].Title);
			Assert.Equal("Body <i>one</i>", opened.Articles["a1"].Body);
			Assert.Equal(created, opened.Articles["a1"].CreateDate);
			Assert.Equal("x", opened.Description);
		}

		[Fact]
		public void BlogEvalHasTheBlogsObjects()
		{
			// The shared script control is reset so "Blog" resolves to this blog, not to one from
			// an earlier test.
			Util.CommonScriptControl.Reset();
			Blog blog = new Blog();
			blog.Name = "Own objects";
			Assert.Equal("Own objects", blog.Eval("Blog.Name"));
		}

		[Fact]
		public void Rfc822DatesRoundTripAndOtherFormsParse()
		{
			DateTime date = new DateTime(2026, 7, 4, 9, 5, 3);
			string local = MiscUtil.DateToRFC822String(date, true);
			// The local form ends in a numeric offset, and parsing it returns the same local time.
			Assert.Matches(@"^Sat, 04 Jul 2026 09:05:03 [+-]\d{4}$", local);
			Assert.Equal(date, MiscUtil.ParseDateTime(local));
			Assert.EndsWith(" GMT", MiscUtil.DateToRFC822String(date, false));
			Assert.Equal(date, MiscUtil.ParseDateTime(MiscUtil.DateToRFC822String(date, false)));
			// GMT and ISO "Z" forms both parse to the local time of that instant.
			Assert.Equal(new DateTime(2003, 12, 13, 18, 30, 2, DateTimeKind.Utc).ToLocalTime(), MiscUtil.ParseDateTime("Sat, 13 Dec 2003 18:30:02 GMT"));
			Assert.Equal(new DateTime(2003, 12, 13, 18, 30, 2, DateTimeKind.Utc).ToLocalTime(), MiscUtil.ParseDateTime("2003-12-13T18:30:02Z"));
			// Unparseable text throws rather than returning a default date.
			Assert.Throws<FormatException>(() => MiscUtil.ParseDateTime("no date"));
		}

		[Fact]
		public void MiscUtilConversionsAndPathParts()
		{
			Assert.True(MiscUtil.CBln("True"));
			// "-1" also counts as true. Null and other text are false.
			Assert.True(MiscUtil.CBln("-1"));
			Assert.False(MiscUtil.CBln(null));
			Assert.False(MiscUtil.CBln("no"));
			// The extension keeps its dot unless the second argument is true. A name without one
			// gives "".
			Assert.Equal(".htm", MiscUtil.GetFileExtension(@"C:\web\index.htm", false));
			Assert.Equal("htm", MiscUtil.GetFileExtension("ftp://host/dir/index.htm", true));
			Assert.Equal("", MiscUtil.GetFileExtension(@"C:\web\README", false));
			Assert.Equal(@"C:\web", MiscUtil.GetFileDir(@"C:\web\index.htm"));
			Assert.Equal("/dir", MiscUtil.GetFileDir("/dir/index.htm"));
			Assert.Equal("index", MiscUtil.GetFileName("/dir/index.htm", true));
			Assert.Equal("index.htm", MiscUtil.GetFileName(@"C:\web\index.htm"));
		}

		/// <summary>
		/// The XML helpers are also used as extension methods on XmlNode.
		/// </summary>
		[Fact]
		public void XmlUtilGetsOrCreatesNodesAndReadsMissingAttributesAsEmpty()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<feed xmlns='http://purl.org/atom/ns#'><title>T</title></feed>");
			XmlNode feed = doc.DocumentElement;
			Assert.Equal("T", feed.GetSubNode("title").InnerText);
			// A missing sub-node is created in the parent's namespace, and the same node is
			// returned next time.
			XmlNode tagline = XmlUtil.GetSubNode(feed, "tagline");
			Assert.Equal("http://purl.org/atom/ns#", tagline.NamespaceURI);
			Assert.Same(tagline, feed.GetSubNode("tagline"));
			// A missing attribute, or a null node, reads as "" rather than null.
			Assert.Equal("", XmlUtil.GetXmlAttribute(feed, "mode"));
			Assert.Equal("", XmlUtil.GetXmlAttribute(null, "mode"));
			XmlUtil.SetXmlAttribute(feed, "mode", "xml");
			XmlUtil.SetXmlAttribute(feed, "mode", "escaped");
			Assert.Equal("escaped", feed.GetXmlAttribute("mode"));
			XmlUtil.RemoveXmlAttribute(feed, "mode");
			Assert.Null(feed.Attributes["mode"]);
			Assert.False(XmlUtil.NodesExist(null, "title"));
		}

		[Fact]
		public void RecentCountKeepsTheNewestArticlesThatTheFilterPasses()
		{
			Blog blog = new Blog();
			ArticleSelection selection = new ArticleSelection();
			for (int i = 0; i < 3; i++)
			{
				Article article = blog.CreateArticle("a" + i);
				article.Title = i == 1 ? "Draft" : "Post";
				// Dates are 1, 2 and 3 Jan. a1 is "Draft", and "DRAFT" rejects it, so filtering
				// ignores case. The two newest that pass are a2, then a0.
				article.CreateDateString = MiscUtil.DateToRFC822String(new DateTime(2020, 1, 1 + i), true);
				selection.Add(article);
			}
			selection.SelPublishMode = Drop.PublishMode.All;
			selection.SelType = ArticleSelection.SelectionType.RecentCount;
			selection.SelValue = 2;
			selection.Filter.FailContains.Add(new DescribedString("Title", "DRAFT"));
			selection.Select();
			Assert.Equal(new[] {"a2", "a0"}, Array.ConvertAll(selection.ToArray(), a => a.Id));
		}
	}
}

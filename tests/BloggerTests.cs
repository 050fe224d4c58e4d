/*
 * Runs the Blogger drop's posting, editing, import, removal and media upload against a local
 * Python XML-RPC server, checking both the posts stored on the server and what the console or the
 * library reports. xUnit makes a new instance for each test, so each test starts its own server
 * process in the constructor and kills it in Dispose, and every test begins with an empty server.
 * A test either drives the console through RunWithDrop or builds a Blog in-process with NewDrop.
 * It then reads the server's posts back through the same XmlRpcClient, bypassing the drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.XmlRpc;
using Galvirel.XmlRpc.Elements;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// The Blogger drop's jobs against the Blogger/MetaWeblog stand-in (stubs/BloggerServer), started on a free
	/// port for each test, for user "ann" with password "pw1" and one blog "7".
	/// </summary>
	public class BloggerTests : IDisposable
	{
		Process server;
		string api, blogUrl;
		/// <summary>
		/// Used only for direct calls to the server: seeding posts, reading them back and checking
		/// uploads, independent of the drop under test.
		/// </summary>
		XmlRpcClient client = new XmlRpcClient();

		public BloggerTests()
		{
			string script = Path.GetFullPath(Path.Combine(TestDir, "../../../stubs/BloggerServer/blogger_server.py"));
			// The arguments are 0 followed by the user name, password and blog id that every test
			// relies on.
			ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", "\"" + script + "\" 0 ann pw1 7");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			server = Process.Start(psi);
			// Blocks until the server prints its first line, which is taken as the port it listens
			// on; both URLs below are built from it.
			string port = server.StandardOutput.ReadLine();
			api = "http://127.0.0.1:" + port + "/RPC2";
			blogUrl = "http://127.0.0.1:" + port + "/7/";
		}

		public void Dispose()
		{
			// WaitForExit after Kill makes sure the process has ended before the next test starts
			// another server.
			server.Kill();
			server.WaitForExit();
		}

		/// <summary>
		/// A new blog with a Blogger drop set up through `drop config`, then the given lines.
		/// </summary>
		string RunWithDrop(string password, params string[] lines)
		{
			// "cancel" ends the settings walk that "new drop" starts, and each needed setting is
			// then given through "drop config". The password is a parameter so that a test can
			// pass a wrong one.
			List<string> all = new List<string> { "new blog b1", "new drop Blogger b1", "cancel", "drop config ApiUrl " + api,
				"drop config loginId ann", "drop config password " + password, "drop config BloggerApiBlogId 7", "drop config url " + blogUrl };
			all.AddRange(lines);
			return Run(all.ToArray());
		}

		/// <summary>
		/// A blog of the library with a configured Blogger drop.
		/// </summary>
		Drop NewDrop(Blog blog)
		{
			// Without the plug-ins "Blogger" is not a registered type, and CreateDrop would give a
			// generic drop, as DropTests shows for unknown names.
			LoadPlugins();
			Drop drop = blog.CreateDrop("Blogger", "b1");
			drop.Settings["ApiUrl"] = api;
			drop.LoginId = "ann";
			drop.Password.DecodedValue = "pw1";
			drop.Settings["BloggerApiBlogId"] = "7";
			drop.Url = blogUrl;
			return drop;
		}

		object[] RemotePosts()
		{
			// The count of 50 is more than any test creates, so every post on the server is
			// returned.
			return (object[])client.Call(new Uri(api), "metaWeblog.getRecentPosts", "7", "ann", "pw1", 50);
		}

		static string Member(object post, string name)
		{
			// The member is converted from its XML-RPC element to a CLR value and then to text, so
			// a numeric postid compares as a string such as "2".
			return XmlRpcTools.ConvertElement(((XmlRpcStruct)post)[name], false).ToString();
		}

		[Fact]
		public void ArticlePostCreatesThePostAndKeepsItsIdAndUrl()
		{
			string o = RunWithDrop("pw1", "new article a1", "article title First", "article body Hello there", "article post true", "article xml");

			object[] posts = RemotePosts();
			Assert.Single(posts);
			Assert.Equal("Hello there", Member(posts[0], "description"));
			// The server's first post id is 1, and its URL, blogUrl + "#1", is stored on the
			// article as attributes of an ap element for drop b1.
			Assert.Contains("<ap dropId=\"b1\"", o);
			Assert.Contains("postId=\"1\"", o);
			Assert.Contains("url=\"" + blogUrl + "#1\"", o);
		}

		[Fact]
		public void PostingAnEditedArticleAgainEditsItsPost()
		{
			string o = RunWithDrop("pw1", "drop config MetaWeblog true", "new article a1", "article title First", "article body One",
				"article post true", "article title Renamed", "article body Two", "article post true", "article xml");

			object[] posts = RemotePosts();
			// The second post of the same article edits the existing remote post rather than
			// adding one, so the server still holds one post, with the new title and body.
			Assert.Single(posts);
			Assert.Equal("Renamed", Member(posts[0], "title"));
			Assert.Equal("Two", Member(posts[0], "description"));
			Assert.Contains("url=\"" + Member(posts[0], "link") + "\"", o);
		}

		[Fact]
		public void AWrongPasswordGivesAFailedResultWithTheServersFaultText()
		{
			string o = RunWithDrop("wrong", "new article a1", "article body Hello", "article eval Article.Post(true).InnerResults[0].ToString()",
				"article xml", "drop eval Drop.ImportRecentPosts(20)");

			// With the wrong password, the post's inner result carries the server's fault text, no
			// ap reference is stored, the import prints the same text as an Error, and nothing
			// reaches the server.
			Assert.Contains("-Post-Publish; \"Login denied: wrong user name or password.\" (ArticleDrop)", o);
			Assert.DoesNotContain("<ap ", o);
			Assert.Contains("Error: Login denied: wrong user name or password.", o);
			Assert.Empty(RemotePosts());
		}

		[Fact]
		public void ImportAndSynchronizeBringTheServersPostsInOnce()
		{
			client.Call(new Uri(api), "metaWeblog.newPost", "7", "ann", "pw1", Post("One", "Body one"), true);
			client.Call(new Uri(api), "metaWeblog.newPost", "7", "ann", "pw1", Post("Two", "Body two"), true);

			string o = RunWithDrop("pw1", "drop config MetaWeblog true", "drop eval Drop.Synchronize(); 'after sync off: ' + Articles.Count",
				"drop config synchronize true", "drop eval Drop.Synchronize(); 'after sync: ' + Articles.Count",
				"drop eval Drop.ImportRecentPosts(20); 'after import: ' + Articles.Count", "list articles", "drop eval Articles[0].Url");

			// Synchronize does nothing while the synchronize setting is off. Once it is on, it
			// brings in both seeded posts, and a following import adds none, so the count stays 2.
			Assert.Contains("after sync off: 0", o);
			Assert.Contains("after sync: 2", o);
			Assert.Contains("after import: 2", o);
			Assert.Contains("\tOne", o);
			Assert.Contains("\tTwo", o);
			Assert.Contains(blogUrl + "2.html", o);
		}

		[Fact]
		public void TemplateTitleAndLineBreakOptionsShapeThePostedAndImportedText()
		{
			Blog blog = new Blog();
			Drop drop = NewDrop(blog);
			drop.Settings["UseArticleTemplate"] = "True";
			drop.Settings["UseArticleTemplateIfTitle"] = "True";
			drop.Settings["ConvertLineBreaks"] = "True";
			drop.Settings["BloggerPro"] = "True";
			drop.Templates.Create("article").Value = "<BlogItemTitle><h5>{$Article.Title$}</h5></BlogItemTitle>\r\n{$ArticleData$}";
			Article titled = blog.CreateArticle("a1");
			titled.Title = "T1";
			titled.Body = "line one\r\nline two";
			Assert.True(titled.Post(true).InnerResults[0].PostSuccess);
			Article untitled = blog.CreateArticle("a2");
			untitled.Body = "x\ny";
			untitled.Post(true);

			object[] posts = (object[])client.Call(new Uri(api), "blogger.getRecentPosts", "key", "7", "ann", "pw1", 10);
			// Posts come back newest first. The untitled a2 skips the template because
			// UseArticleTemplateIfTitle is set, and its "\n" becomes a space. The titled a1 gets
			// the template's h5 title, and both "\r\n" breaks become spaces.
			Assert.Equal("<title></title>x y", Member(posts[0], "content"));
			Assert.Equal("<title>T1</title><h5>T1</h5> line one line two", Member(posts[1], "content"));

			client.Call(new Uri(api), "blogger.newPost", "key", "7", "ann", "pw1", "<title>Seeded</title>a\n\nb\nc", true);
			Blog other = new Blog();
			Drop otherDrop = NewDrop(other);
			otherDrop.Settings["ConvertLineBreaks"] = "True";
			otherDrop.Settings["BloggerPro"] = "True";
			otherDrop.ImportRecentPosts(1);
			Assert.Equal("Seeded", other.Articles[0].Title);
			// On import the other way round, "a\n\nb\nc" gives "a<p>b<br>c": a blank line becomes
			// <p> and a single break becomes <br>. The seeded post is the server's third, hence
			// postId 3.
			Assert.Equal("a<p>b<br>c", other.Articles[0].Body);
			Assert.Equal("3", other.Articles[0].DropReferences[otherDrop].Settings["postId"]);
		}

		[Fact]
		public void RemoveRemotePostDeletesThePostAndTheReference()
		{
			string o = RunWithDrop("pw1", "new article a1", "article body Hello", "article post true",
				"article eval Article.RemoveRemotePost(true); 'references: ' + Article.DropReferences.Count", "article post true", "article xml");

			// Removing the remote post also drops the article's reference, so the next post is a
			// new post with id 2 rather than an edit; the server does not reuse id 1.
			Assert.Contains("references: 0", o);
			object[] posts = RemotePosts();
			Assert.Single(posts);
			Assert.Equal("2", Member(posts[0], "postid"));
			Assert.Contains("postId=\"2\"", o);
		}

		[Fact]
		public void SetRemoteObjectUploadsAMediaObjectAndReturnsItsUrl()
		{
			Drop drop = NewDrop(new Blog());
			UploadObject obj = new UploadObject();
			obj.Name = "pic.png";
			obj.Type = "image/png";
			obj.Data = new byte[] { 137, 80, 78, 71 };

			// The upload returns blogUrl + "media/pic.png", and downloading that URL gives back
			// the same four bytes.
			string url = drop.SetRemoteObject(obj);
			Assert.Equal(blogUrl + "media/pic.png", url);
			Assert.Equal(obj.Data, new System.Net.WebClient().DownloadData(url));
			drop.Password.DecodedValue = "wrong";
			// A wrong password makes SetRemoteObject throw XmlRpcException with the server's fault
			// text, instead of returning a result.
			Assert.Equal("Login denied: wrong user name or password.", Assert.Throws<XmlRpcException>(() => drop.SetRemoteObject(obj)).Message);
		}

		/// <summary>
		/// A Hashtable is sent as an XML-RPC struct for metaWeblog.newPost.
		/// </summary>
		static Hashtable Post(string title, string description)
		{
			Hashtable post = new Hashtable();
			post.Add("title", title);
			post.Add("description", description);
			return post;
		}
	}
}

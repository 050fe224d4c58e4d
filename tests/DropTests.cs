/*
 * Checks the drop types registered from the plug-ins' DropTypes.xml and drops made and configured
 * through the console. It also covers the AXScript drop running its publish scripts, and drops
 * surviving a save and reopen or an import into another blog. Console tests go through
 * TestSupport.Run and use NewAxScriptDrop to answer the settings prompts that "new drop" asks.
 * In-process tests call LoadPlugins first so that CreateDrop can resolve the AXScript type.
 */
using System;
using System.IO;
using System.Xml;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Xunit;
using static Tests.TestSupport;

namespace Tests
{
	/// <summary>
	/// Drop types registered from the plug-ins, drops made and configured from the console, and
	/// the AXScript drop publishing through its scripts.
	/// </summary>
	public class DropTests
	{
		const string AxScriptDropType = "Galvirel.Applications.BlogObjects.Publishing.Drops.AxScriptDrop";

		// "new drop AXScript d1" walks the drop's settings: version, creator, notify, name.
		static readonly string[] NewAxScriptDrop = {"new drop AXScript d1", "1.0", "me", "n", "Scripted"};

		[Fact]
		public void NewDropListsTheRegisteredTypesAndMakesThatType()
		{
			// "new drop" without a type lists the registered types and prompts for one, and
			// "Cancel" answers that prompt before the real drop is made.
			string o = Run(Lines("new blog b1", "new drop", "Cancel", NewAxScriptDrop));
			Assert.Contains("Supported drop types:", o);
			Assert.Contains("\tAXScript", o);
			Assert.Contains("\tRssSubscription", o);
			Assert.Contains("\tNntpSubscription", o);
			Assert.Contains("New drop created.", o);
			LoadPlugins();
			Assert.Equal(AxScriptDropType, new Blog().CreateDrop("AXScript", "d1").GetType().FullName);
		}

		[Fact]
		public void DropCommandsSelectShowAndConfigureTheDrop()
		{
			// An unknown id gives "DropID not found." and leaves the selection unchanged. "drop
			// config dropName" renames the drop, which the eval then prints as "> Renamed".
			string o = Run(Lines("new blog b1", NewAxScriptDrop, "list drops", "select drop nosuch", "select drop d1",
				"current drop", "drop config dropName Renamed", "drop xml", "drop eval Drop.Name"));
			Assert.Contains("1 drop(s) in current blog:", o);
			Assert.Contains("d1\tScripted", o);
			Assert.Contains("Error: DropID not found.", o);
			Assert.Contains("Drop d1 selected.", o);
			Assert.Contains("creator: me", o);
			Assert.Contains("dropName=\"Renamed\"", o);
			Assert.Contains("> Renamed", o);
		}

		[Fact]
		public void CancelAtAYesNoPromptEndsTheSettingsWalk()
		{
			// "Cancel" answers the yes/no notify prompt and stops the walk before the name prompt,
			// yet the creator given earlier is kept.
			string o = Run("new blog b1", "new drop AXScript d2", "1.0", "me", "Cancel", "current drop");
			Assert.DoesNotContain("Drop name ([string]/Cancel)", o);
			Assert.Contains("creator: me", o);
		}

		[Fact]
		public void AxScriptDropRunsItsPublishScripts()
		{
			// Worked through: PublishArticle sets the title to "Posted by Scripted", and
			// PublishBlog sees one article, so the description becomes "Published 1". The second
			// script appends "!" and cancels while the title has no "!!", so one run leaves
			// "Posted by Scripted!".
			string o = Run(Lines("new blog b1", "new article a1", "article title Before", NewAxScriptDrop,
				"drop eval Drop.Scripts['PublishArticle'].Language = 'JavaScript'",
				"drop eval Drop.Scripts['PublishArticle'].Value = \"Article.Title = 'Posted by ' + Drop.Name\"",
				"drop eval Drop.Scripts['PublishBlog'].Language = 'JavaScript'",
				"drop eval Drop.Scripts['PublishBlog'].Value = \"Blog.Description = 'Published ' + Articles.Count\"",
				"article post true", "current article", "blog publish All", "current blog",
				"drop eval Drop.Scripts['PublishArticle'].Value = \"Article.Title += '!'; Article.CancelPublish = Article.Title.indexOf('!!') < 0\"",
				"article post true", "current article"));
			Assert.Contains("Title: Posted by Scripted", o);
			Assert.Contains("Description:\r\n\tPublished 1", o);
			// A post that the drop's script cancels runs that script once.
			Assert.Matches("Title: Posted by Scripted!\r?\n", o);
		}

		[Fact]
		public void SavedBlogKeepsDropsWithTheirTypesSettingsScriptsAndTemplates()
		{
			LoadPlugins();
			Blog blog = new Blog();
			Drop drop = blog.CreateDrop("AXScript", "d1");
			drop.Settings["creator"] = "me";
			drop.SaveScript(new Script("JavaScript", "Article.Title = 'x'") {Id = "PublishArticle"});
			Template template = new Template();
			template.Id = "Page";
			template.Value = "<p>{$Article.Title$}</p>";
			drop.SaveTemplate(template);
			string file = Path.Combine(TempDir(), "drops.blog");
			// After saving and reopening, the drop keeps its class, its settings, its script's
			// value and language, and its template.
			blog.SaveAs(file, true);

			Blog opened = new Blog(file);
			Drop d = opened.Drops["d1"];
			Assert.Equal(AxScriptDropType, d.GetType().FullName);
			Assert.Equal("me", d.Settings["creator"]);
			Assert.Equal("Article.Title = 'x'", d.Scripts["PublishArticle"].Value);
			Assert.Equal("JavaScript", d.Scripts["PublishArticle"].Language);
			Assert.Equal("<p>{$Article.Title$}</p>", d.Templates["Page"].Value);
		}

		[Fact]
		public void ImportedDropIsFoundUnderItsNewId()
		{
			LoadPlugins();
			Blog source = new Blog();
			source.CreateDrop("AXScript", "d1").Settings["creator"] = "me";
			// The drop's XML node from another blog is enough to rebuild it with its settings.
			Drop imported = new Blog().ImportDrop(source.Drops["d1"].DropNode);
			Assert.NotNull(imported);
			Assert.Equal("me", imported.Settings["creator"]);
		}

		[Fact]
		public void DropTypeNamesMatchByUsageNameCaseOrClassNameElseGeneric()
		{
			LoadPlugins();
			Blog blog = new Blog();
			// Matching is tried case-insensitively on the usage name, then on the full class name,
			// then on the short class name. Any other name gives a CDropGeneric.
			Assert.Equal(AxScriptDropType, blog.CreateDrop("axscript", "a").GetType().FullName);
			Assert.Equal(AxScriptDropType, blog.CreateDrop(AxScriptDropType, "b").GetType().FullName);
			Assert.Equal(AxScriptDropType, blog.CreateDrop("AxScriptDrop", "c").GetType().FullName);
			Assert.IsType<CDropGeneric>(blog.CreateDrop("nosuch", "d"));
		}

		[Fact]
		public void DropTypesXmlSkipsUnknownClassesAndRejectsMissingParts()
		{
			LoadPlugins();
			int before = Drop.SupportedDropTypeDescriptors.Length;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<dropTypes><type><name>Ghost</name><clrname>No.Such.Drop</clrname><description>d</description>"
				+ "<version>1.0</version><assembly><file>lib\\Galvirel.Applications.BlogObjectsP.dll</file></assembly></type></dropTypes>");
			// A type whose class is not found is skipped, yet loading still succeeds and the
			// number of types stays the same.
			Assert.True(Drop.LoadDropTypes(doc, TestDir));
			Assert.Equal(before, Drop.SupportedDropTypeDescriptors.Length);
			doc.LoadXml("<dropTypes><type><name>Ghost</name><description>d</description><version>1.0</version></type></dropTypes>");
			// A type without clrname and assembly makes LoadDropTypes return false.
			Assert.False(Drop.LoadDropTypes(doc, TestDir));
		}
	}
}

using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;

using Galvirel.XmlRpc.Elements;
using Galvirel.Applications.BlogObjects.Publishing.ConnectionClients;
using XmlRpcTools = Galvirel.XmlRpc.XmlRpcTools;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops
{
	/// <remarks>
	/// 	<para>The <see cref="BloggerDrop"/> drop posts articles to a weblog server through the Blogger XML-RPC API
	///   (blogger.*), or through the MetaWeblog API (metaWeblog.*) when <see cref="MetaWeblog"/> is set. The id the
	///   server gives a post is kept on the article's drop reference ("postId"), so posting the article again edits
	///   that post instead of making a new one.</para>
	/// </remarks>
	public class BloggerDrop : Drop
	{
		/// <summary>
		/// Application key sent as the first parameter of the blogger.* calls.
		/// </summary>
		private const string AppKey = "YOUR_BLOGGER_APP_KEY";
		private XmlRpcClient xmlRpcClient = null;

		public BloggerDrop(Blog blog, XmlNode dropNode) : base(blog, dropNode)
		{
			SetSetting("type", "Blogger");
			ConfigFormClass = typeof(Publishing.Drops.WinForms.BloggerConfig);

			bUsesConfigUI = true;
			SupportList["PublishBlog"] = true;
			SupportList["PublishArticle"] = true;
			SupportList["PostArticle"] = true;
			SupportList["ImportRecentPosts"] = true;
			SupportList["Synchronize"] = true;
		}

		public override string DefaultName{get{return "Blogger";}}

		#region Properties

		/// <summary>
		/// The URL of the server's XML-RPC API.
		/// </summary>
		[UIProperty("ApiUrl", "API URL", "string")]
		public string ApiUrl
		{
			get { return Settings["ApiUrl"]; }
			set { Settings["ApiUrl"] = value; }
		}

		[UIProperty("loginId", "Username", "string")]
		public override string LoginId
		{
			get { return base.LoginId; }
			set { base.LoginId = value; }
		}

		[UIProperty("password", "Password", "password")]
		public override DropPassword Password
		{
			get { return base.Password; }
			set { base.Password = value; }
		}

		/// <summary>
		/// The id of the blog on the server (the "blogid" that blogger.getUsersBlogs lists).
		/// </summary>
		[UIProperty("BloggerApiBlogId", "Blog ID", "string")]
		public string BloggerApiBlogId
		{
			get { return Settings["BloggerApiBlogId"]; }
			set { Settings["BloggerApiBlogId"] = value; }
		}

		/// <summary>
		/// The server converts line breaks to &lt;br&gt;: posted text loses its line breaks, imported text gets
		/// &lt;p&gt; and &lt;br&gt; for them.
		/// </summary>
		[UIProperty("ConvertLineBreaks", "Host configured with \"Convert Line Breaks\"", "bool")]
		public bool ConvertLineBreaks
		{
			get { return MiscUtil.CBln(Settings["ConvertLineBreaks"]); }
			set { Settings["ConvertLineBreaks"] = value.ToString(); }
		}

		/// <summary>
		/// Posts the article through the drop's "article" template. With UseArticleTemplateIfTitle or the
		/// UseArticleTemplateIfNeverPublished setting, only an article with a title, or one never posted here.
		/// </summary>
		public bool UseArticleTemplate
		{
			get { return MiscUtil.CBln(Settings["UseArticleTemplate"]); }
			set { Settings["UseArticleTemplate"] = value.ToString(); }
		}

		public bool UseArticleTemplateIfTitle
		{
			get { return MiscUtil.CBln(Settings["UseArticleTemplateIfTitle"]); }
			set { Settings["UseArticleTemplateIfTitle"] = value.ToString(); }
		}

		/// <summary>
		/// The server speaks the MetaWeblog API: posts carry a title, and the post's link is read back.
		/// </summary>
		[UIProperty("MetaWeblog", "Host supports MetaWeblog API", "bool")]
		public bool MetaWeblog
		{
			get { return MiscUtil.CBln(Settings["MetaWeblog"]); }
			set { Settings["MetaWeblog"] = value.ToString(); }
		}

		/// <summary>
		/// A Blogger Pro account: the title goes with the Blogger API content in a &lt;title&gt; element.
		/// </summary>
		[UIProperty("BloggerPro", "This is a Blogger Pro account", "bool")]
		public bool BloggerPro
		{
			get { return MiscUtil.CBln(Settings["BloggerPro"]); }
			set { Settings["BloggerPro"] = value.ToString(); }
		}

		/// <summary>
		/// The client the drop makes its calls with.
		/// </summary>
		public XmlRpcClient XmlRpcClient
		{
			get
			{
				if (xmlRpcClient == null)
					xmlRpcClient = new XmlRpcClient();
				return xmlRpcClient;
			}
		}

		#endregion

		/// <summary>
		/// Posts the article (blogger.newPost or metaWeblog.newPost), or edits its post when its drop reference
		/// holds a postId (editPost). The post is published unless publishMode is ArticleOnly. A server fault
		/// gives a failed result whose Details are the fault's text.
		/// </summary>
		public override PostResult PublishArticle(Article article, PublishMode publishMode)
		{
			if (!PublishEnabled)
			{
				return new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "PublishEnabled is false.", new PostResult[0]);
			}
			RaisePublishArticleStarted(publishMode, article);
			PostResult ret = new PostResult(PostResultType.ArticleDrop, this, article, false, false, "", "", new PostResult[0]);
			try
			{
				ArticleDropReference dpr = article.DropReferences[this];
				string postId = dpr == null ? "" : dpr.Settings["postId"];
				bool publish = publishMode != PublishMode.ArticleOnly;
				string text = GetPostText(article, postId == "", publishMode);
				Uri api = new Uri(ApiUrl);
				string url = "";

				if (MetaWeblog)
				{
					Hashtable post = new Hashtable();
					post.Add("title", article.Title);
					post.Add("description", text);
					if (postId == "")
						postId = Convert.ToString(XmlRpcClient.Call(api, "metaWeblog.newPost", BloggerApiBlogId, LoginId, Password.DecodedValue, post, publish));
					else
						XmlRpcClient.Call(api, "metaWeblog.editPost", postId, LoginId, Password.DecodedValue, post, publish);
					url = StructString((XmlRpcStruct)XmlRpcClient.Call(api, "metaWeblog.getPost", postId, LoginId, Password.DecodedValue), "link");
				}
				else
				{
					if (BloggerPro)
						text = "<title>" + article.Title + "</title>" + text;
					if (postId == "")
						postId = Convert.ToString(XmlRpcClient.Call(api, "blogger.newPost", AppKey, BloggerApiBlogId, LoginId, Password.DecodedValue, text, publish));
					else
						XmlRpcClient.Call(api, "blogger.editPost", AppKey, postId, LoginId, Password.DecodedValue, text, publish);
					// Blogger posts have no url of their own: the blog's url and the post id.
					url = Url + "#" + postId;
				}

				if (dpr == null)
					dpr = article.DropReferences.Create(this);
				dpr.Settings["postId"] = postId;
				dpr.Settings["url"] = url;
				dpr.Settings["publishDate"] = MiscUtil.GetCurrentDateString();
				article.PublishDateString = dpr.Settings["publishDate"];

				ret.PostId = postId;
				ret.Details = "Article \"" + article.Title + "\" (" + article.Id + ") was posted as " + url + ".";
				ret.PostSuccess = true;
				ret.PublishSuccess = publish;
			}
			catch (Exception ex)
			{
				Log(ex.Message, "PublishArticle", Util.LogLevel.DebugDetail, Util.LogEventSeverity.Critical);
				ret.Details = ex.Message;
			}
			finally
			{
				RaisePublishArticleStopped(ret, publishMode, article);
			}
			return ret;
		}

		/// <summary>
		/// The text posted for an article: its body, through the "article" template when the template options
		/// ask for it (a &lt;BlogItemTitle&gt; block of the template shows only for an article with a title),
		/// then without line breaks when ConvertLineBreaks is set.
		/// </summary>
		private string GetPostText(Article article, bool neverPosted, PublishMode publishMode)
		{
			string text = article.Body;
			bool ifTitle = UseArticleTemplateIfTitle;
			bool ifNeverPublished = MiscUtil.CBln(Settings["UseArticleTemplateIfNeverPublished"]);
			bool useTemplate = UseArticleTemplate;
			if (useTemplate && (ifTitle || ifNeverPublished))
				useTemplate = (ifTitle && article.Title.Trim() != "") || (ifNeverPublished && neverPosted);

			Template tmpl = Templates["article"];
			if (useTemplate && tmpl != null)
			{
				string tv = Regex.Replace(tmpl.Value, "<BlogItemTitle>(.*?)</BlogItemTitle>", article.Title.Trim() == "" ? "" : "$1", RegexOptions.Singleline);
				text = tmpl.ExecTemplate(tv, text, OwnerBlog, this, article, Template.TemplateContext.ArticlePublish, null, publishMode);
			}
			if (ConvertLineBreaks)
				text = text.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
			return text;
		}

		/// <summary>
		/// Deletes the article's post (blogger.deletePost) and the article's reference to this drop. Returns false
		/// when the article has no post here or the server faults.
		/// </summary>
		public override bool RemoveRemotePost(Article article, bool republish)
		{
			RaiseRemovePostStarted();
			bool removed = false;
			ArticleDropReference dpr = article.DropReferences[this];
			try
			{
				if (dpr != null && dpr.Settings["postId"] != "")
				{
					XmlRpcClient.Call(new Uri(ApiUrl), "blogger.deletePost", AppKey, dpr.Settings["postId"], LoginId, Password.DecodedValue, republish);
					article.DropReferences.Remove(Id);
					removed = true;
				}
			}
			catch (Exception ex)
			{
				Log(ex.Message, "RemoveRemotePost", Util.LogLevel.DebugDetail, Util.LogEventSeverity.Critical);
			}
			RaiseRemovePostStopped();
			return removed;
		}

		/// <summary>
		/// Imports the blog's most recent posts (getRecentPosts) as articles that reference their posts. Posts
		/// that an article of the blog already references are skipped.
		/// </summary>
		public override void ImportRecentPosts(int numPosts)
		{
			RaiseImportStarted();
			Uri api = new Uri(ApiUrl);
			object[] posts;
			if (MetaWeblog)
				posts = (object[])XmlRpcClient.Call(api, "metaWeblog.getRecentPosts", BloggerApiBlogId, LoginId, Password.DecodedValue, numPosts);
			else
				posts = (object[])XmlRpcClient.Call(api, "blogger.getRecentPosts", AppKey, BloggerApiBlogId, LoginId, Password.DecodedValue, numPosts);

			Blog blog = new Blog();
			foreach (XmlRpcStruct post in posts)
			{
				string postId = StructString(post, "postid");
				if (FindArticle(postId) != null)
					continue;
				string title = StructString(post, "title");
				string text = StructString(post, MetaWeblog ? "description" : "content");
				string url = MetaWeblog ? StructString(post, "link") : Url + "#" + postId;
				Match m = Regex.Match(text, "^<title>(.*?)</title>", RegexOptions.Singleline);
				if (BloggerPro && !MetaWeblog && m.Success)
				{
					title = m.Groups[1].Value;
					text = text.Substring(m.Length);
				}
				if (ConvertLineBreaks)
					text = text.Replace("\r\n", "\n").Replace("\n\n", "<p>").Replace("\n", "<br>");

				Article art = blog.CreateArticle();
				art.Title = title;
				art.Body = text;
				object created = XmlRpcTools.ConvertElement(post["dateCreated"], false);
				if (created is DateTime)
					art.CreateDateString = MiscUtil.DateToRFC822String((DateTime)created, true);
				ArticleDropReference dpr = art.DropReferences.Create(this);
				dpr.Settings["postId"] = postId;
				dpr.Settings["url"] = url;
				dpr.Settings["publishDate"] = art.CreateDateString;
				art.PublishDateString = art.CreateDateString;
			}
			OwnerBlog.ImportArticles(false, Blog.ImportDuplicateIdOption.Ignore, blog);
			RaiseImportStopped();
		}

		/// <summary>
		/// Imports the recent posts (MaxRecentPosts) when SynchronizeOnLoad is set.
		/// </summary>
		public override void Synchronize()
		{
			RaiseSynchronizeStarted();
			if (SynchronizeOnLoad)
			{
				ImportRecentPosts(MaxRecentPosts);
				LastSynchronized = DateTime.Now;
			}
			RaiseSynchronizeStopped();
		}

		/// <summary>
		/// Uploads a file to the blog (metaWeblog.newMediaObject) and returns its url.
		/// </summary>
		public override string SetRemoteObject(UploadObject obj)
		{
			Hashtable media = new Hashtable();
			media.Add("name", obj.Name);
			media.Add("type", obj.Type);
			media.Add("bits", obj.Data);
			return StructString((XmlRpcStruct)XmlRpcClient.Call(new Uri(ApiUrl), "metaWeblog.newMediaObject", BloggerApiBlogId, LoginId, Password.DecodedValue, media), "url");
		}

		/// <summary>
		/// The article of the owner blog whose reference to this drop holds the post id, or null.
		/// </summary>
		private Article FindArticle(string postId)
		{
			foreach (Article art in OwnerBlog.Articles)
			{
				ArticleDropReference dpr = art.DropReferences[this];
				if (dpr != null && dpr.Settings["postId"] == postId)
					return art;
			}
			return null;
		}

		/// <summary>
		/// A struct member as text; "" when the struct lacks it.
		/// </summary>
		private static string StructString(XmlRpcStruct s, string name)
		{
			object v = XmlRpcTools.ConvertElement(s[name], false);
			return v == null ? "" : v.ToString();
		}
	}
}

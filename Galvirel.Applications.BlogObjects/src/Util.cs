using System;
using System.Xml;
using System.Collections;
using System.Net;
using Galvirel;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Atom03.Document;
using System.IO;
using System.Text;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Web;
using Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects
{

	#region Util

	/// <summary>
	/// Provides utility functions for use by any BlogObject consumer
	/// </summary>
	public partial class Util
	{
		private static MSScriptControl.ScriptControlClass InnerScriptControl = null;
		private static mshtml.HTMLDocument oSharedHtmlDocument = null;


		public static MSScriptControl.ScriptControlClass CommonScriptControl
		{
			get
			{
				if(InnerScriptControl == null)
				{
					InnerScriptControl = new MSScriptControl.ScriptControlClass();
				}
				if(InnerScriptControl.Language == "" || InnerScriptControl.Language == null)
				{
					InnerScriptControl.Language = DefaultScriptLanguage;
				}
				return InnerScriptControl;
			}
		}
		public static string DefaultScriptLanguage = "Javascript";

		public static mshtml.HTMLDocument SharedHtmlDocument
		{
			get {return oSharedHtmlDocument;}
			set {oSharedHtmlDocument = value;}
		}

		#region ID Creation Method

		private static int iUserSeed = 40;
		public static int UserSeed
		{
			get {return iUserSeed;}
			set {iUserSeed = value;}
		}
		public static string HtmlToText(string html)
		{
			string s = "";
			if (SharedHtmlDocument != null)
			{
				SharedHtmlDocument.body.innerHTML = html;
				string v = SharedHtmlDocument.body.innerText;
				SharedHtmlDocument.body.innerHTML = "";
				if(v != null)
				{
					return v;
				}
				else
				{
					return s;
				}
			}
			else
			{
				s = HtmlDecode(html);
				if(s != null)
				{
					return s;
				}
				else
				{
					return "";
				}
			}
		}
		public static string TextToHtml(string text)
		{
			string s = "";
			if(SharedHtmlDocument != null)
			{
				SharedHtmlDocument.body.innerText = text;
				string v = SharedHtmlDocument.body.innerHTML;
				SharedHtmlDocument.body.innerHTML="";
				if (v!=null)
				{
					return v;
				}
				else
				{
					return s;
				}
			}
			else
			{
				s = HtmlEncode(text);
				if(s != null)
				{
					return s;
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Creates a unique ID alphanumeric id
		/// </summary>
		/// <param name="baseString">The strings whose characters should be used if possible when constructing the new id</param>
		/// <param name="minLength">The minimum length of the new id</param>
		/// <param name="forceRandomPartMinLength">The minimum length of the random partial of the final result</param>
		/// <param name="maxLength">The max length of the new id</param>
		/// <param name="trimPreserveRandom">true to chop the end of the name string to keep the random part intact, false to chop the front amd lose part of the random part</param>
		/// <returns>The new string between minLength and maxLength long containing only alphanumeric characters</returns>
		public static string CreateId(string baseString, int minLength, int forceRandomPartMinLength, int maxLength, bool trimPreserveRandom)
		{
			try
			{
				//force random string of minLength characters
				string randomPart = MiscUtil.RandomString(minLength, false);

				//create the baseString id
				string baseId = CleanIdString(baseString) + "_" + randomPart;

				//full string exceeds maxLength, need to chop
				if(baseId.Length + 3 > maxLength)
				{
					//keep the random part intact, chopping the end of the baseString, and preserving the random part intact
					if(trimPreserveRandom)
					{
						//base string needs to be chopped this much, adding 3 characters to chars extracted for "ID_"
						int extractStart = baseId.Length - maxLength - 3;
						if(extractStart < 0)
						{
							extractStart = 0;
						}
						if (extractStart > baseId.Length - 1)
						{
							extractStart = baseId.Length -1;
						}
						int extractLength = maxLength;

						if( (extractLength + extractStart) > baseId.Length)
						{
							extractLength = baseId.Length;
						}
						baseId = baseId.Substring(extractStart, extractLength);
					}
					//keep the beginning of the base string, losing part of the random string
					else
					{
						baseId = baseId.Substring(0, maxLength - 3);
					}
				}
				baseId = "ID_" + baseId;
				return baseId;
			}
			catch(Exception)
			{
				return CreateId();
			}
		}

		public static string CleanIdString(string src)
		{
			StringBuilder cleaned = new StringBuilder();

			for(int i = 0; i < src.Length; i++)
			{
				if("_ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".IndexOf(src.Substring(i, 1)) > -1)
				{
					cleaned.Append(src.Substring(i, 1));
				}
			}
			return cleaned.ToString();
		}

		/// <summary>
		/// Creates a unique alphanumeric ID using the default lengths
		/// </summary>
		/// <returns>The new id, prefixed with "ID_"</returns>
		public static string CreateId()
		{
			return CreateId("", 20, 5, 50, true);
		}

		public static string CreateId(string baseString)
		{
			return CreateId(baseString, 20, 5, 50, true);
		}

		public static string CreateId(string baseString, int minLength)
		{
			return CreateId(baseString, minLength, 5, 50, true);
		}
		#endregion

		#region Sript Functions
		/// <summary>
		/// Run the indicated Script object on the scriptcontrol provided with the objects specified in the params.
		/// </summary>
		/// <param name="scriptcontrol">The script control object to run this script on</param>
		/// <param name="reset">whether to reset the script control of these object before running</param>
		/// <param name="language">The scripting language to use</param>
		/// <param name="script">The Script object to run</param>
		/// <param name="blog">The current Blog object, if any so it can also recursively set the Page and Comment objects</param>
		/// <param name="drop">The Drop object, if any</param>
		/// <param name="article">The Page object, if any</param>
		/// <param name="template">The Template object, if any, that is workign with output HTML</param>
		/// <param name="otherObjects">Any other objects to be added to the scriptcontrol, indicating the name of the object, and the object itself</param>
		public static void RunScript(MSScriptControl.ScriptControlClass scriptcontrol, bool reset, string language, Script script, Blog blog, Drop drop, Article article, Template template, params DictionaryEntry[] otherObjects)
		{
			RunScript(scriptcontrol, reset, language, script, blog, drop, article, template, false, otherObjects);
		}
		/// <summary>
		/// Run the indicated Script object on the scriptcontrol provided with the objects specified in the params.
		/// </summary>
		/// <param name="scriptcontrol">The script control object to run this script on</param>
		/// <param name="reset">whether to reset the script control of these object before running</param>
		/// <param name="language">The scripting language to use</param>
		/// <param name="script">The Script object to run</param>
		/// <param name="blog">The current Blog object, if any so it can also recursively set the Page and Comment objects</param>
		/// <param name="drop">The Drop object, if any</param>
		/// <param name="article">The Page object, if any</param>
		/// <param name="template">The Template object, if any, that is workign with output HTML</param>
		/// <param name="throwErrors">Pass errors back to the calling method, or handle them silently</param>
		/// <param name="otherObjects">Any other objects to be added to the scriptcontrol, indicating the name of the object, and the object itself</param>
		public static void RunScript(MSScriptControl.ScriptControlClass scriptcontrol, bool reset, string language, Script script, Blog blog, Drop drop, Article article, Template template, bool throwErrors, params DictionaryEntry[] otherObjects)
		{
			if(language.Trim() == "")
			{
				language = scriptcontrol.Language;
			}
			if(reset)
			{
				ResetScriptControl(scriptcontrol, language, blog, drop, article, template, otherObjects);
			}

			string code = script.Value;

			if(script.SourceFile != "")
			{
				try
				{
					//have to split it up because this web client doesnt' accept relative paths
					string path = script.SourceFile;

					if(path.Substring(0, 4) != "http" && path.Substring(0, 5) != "file:")
					{
						path = "http://" + path;
					}

					WebClient cxn = new WebClient();
					Stream st = cxn.OpenRead(path);
					StreamReader reader = new StreamReader(st);
					code = reader.ReadToEnd();
	
				}
				catch (Exception exc)
				{
					if(throwErrors)
					{
						throw exc;
					}
				}
			}

			try
			{
				scriptcontrol.AddCode(code);
			}
			catch(Exception exc)
			{
				if(throwErrors)
				{
					throw exc;
				}
			}
		}

		public static object Eval(MSScriptControl.ScriptControlClass scriptcontrol, string expression)
		{
			return scriptcontrol.Eval(expression);
		}
		/// <summary>
		/// Evaluates an expression
		/// </summary>
		/// <param name="scriptcontrol">a MSScriptControl object</param>
		/// <param name="expression">expression to evaluate</param>
		/// <param name="language">Script language to use</param>
		/// <param name="blog">Blog object to register with the scriptcontrol object as Blog</param>
		/// <param name="drop">Drop object to register with the scriptcontrol object if the current event is a drop event otherwise use a null reference</param>
		/// <param name="article">Page object to register with the scriptcontrol object if there is a current Page, otherwise use a null reference</param>
		/// <param name="template">Template object to register with the scriptcontrol object, if any, otherwise use a null reference</param>
		public static object Eval(MSScriptControl.ScriptControlClass scriptcontrol, string expression, string language, Blog blog, Drop drop, Article article, Template template)
		{
			ResetScriptControl(scriptcontrol, language, blog, drop, article, template);
			return scriptcontrol.Eval(expression);
		}
		public static object Eval(string expression, bool reset, string language, Blog blog, Drop drop, Article article, Template template)
		{
			if(reset)
			{
				ResetScriptControl(CommonScriptControl, language, blog, drop, article, template);
			}
			return CommonScriptControl.Eval(expression);
		}
		public static object Eval(string expression, bool reset, Blog blog, Drop drop, Article article, Template template)
		{
			if(reset)
			{
				ResetScriptControl(CommonScriptControl, CommonScriptControl.Language, blog, drop, article, template);
			}
			return CommonScriptControl.Eval(expression);
		}
		public static object Eval(string expression, string language)
		{
			MSScriptControl.ScriptControlClass Script = new MSScriptControl.ScriptControlClass();
			Script.Language = language;
			Script.Reset();
			return Script.Eval(expression);
		}
		public static object Eval(string expression)
		{
			return CommonScriptControl.Eval(expression);
		}
		public static void ResetScriptControl()
		{
			ResetScriptControl(CommonScriptControl, "Javascript", null, null, null, null);
		}
		public static void ResetScriptControl(MSScriptControl.ScriptControlClass scriptcontrol, string language, Blog blog, Drop drop, Article article, Template template, params DictionaryEntry[] otherObjects)
		{
			scriptcontrol.Language = language;
			scriptcontrol.Reset();
			if(blog != null)
			{
				scriptcontrol.AddObject("Blog", blog, false);
				scriptcontrol.AddObject("Articles", blog.Articles, false);
				scriptcontrol.AddObject("Drops", blog.Drops, false);
			}
			if(article != null)
			{
				scriptcontrol.AddObject("Article", article, false);
			}
			if(drop != null)
			{
				scriptcontrol.AddObject("Drop", drop, false);
			}
			if(template != null)
			{
				scriptcontrol.AddObject("Template", template, false);
			}
			if(otherObjects != null)
			{
				for(int i = 0; i < otherObjects.Length; i++)
				{
					DictionaryEntry ob = (DictionaryEntry)otherObjects.GetValue(i);
					if(ob.Key.ToString() != "__script")
					{
						scriptcontrol.AddObject(ob.Key.ToString(), ob.Value, false);
					}
				}
			}
			scriptcontrol.AddObject("CurrentScriptLanguage", scriptcontrol.Language, false);
			AddPBCOMObjectsFactory(scriptcontrol);
			if(otherObjects != null)
			{
				for(int i = 0; i < otherObjects.Length; i++)
				{
					DictionaryEntry ob = (DictionaryEntry)otherObjects.GetValue(i);
					if(ob.Key.ToString() == "__script")
					{
						scriptcontrol.AddCode(ob.Value.ToString());
					}
				}
			}
		}

		#endregion Scripting
		
		#region URL Retrieval

		public static string StringFromURL(string URL)
		{
			// Closed after reading: an open response holds one of the host's few connections.
			using (StreamReader reader = new StreamReader(StreamFromURL(URL)))
				return reader.ReadToEnd();
		}
		public static byte[] BinFromURL(string URL)
		{
			BinaryReader bReader = new BinaryReader(StreamFromURL(URL));
			if(bReader.BaseStream.CanSeek)
			{
				return bReader.ReadBytes((int)bReader.BaseStream.Length);
			}
			else
			{
				ArrayList al = new ArrayList();
				try
				{
					while(bReader.BaseStream.CanRead)
					{
						al.Add(bReader.ReadByte());
					}
				}
				catch
				{
					//do nothing
				}
				return (byte[])al.ToArray(typeof(byte));
			}
		}
		public static Stream StreamFromURL(string URL)
		{
			WebClient cxn = new WebClient();
			return cxn.OpenRead(URL);
		}

		#endregion URL Retrieval

		#region Miscellaneous Utility Functions
		
		public static string HtmlEncode(string str)
		{
			return HttpUtility.HtmlEncode(str);
		}
		public static string HtmlDecode(string str)
		{
			return HttpUtility.HtmlDecode(str);
		}
		public static string UrlEncode(string str)
		{
			return HttpUtility.UrlEncode(str);
		}
		public static string UrlDecode(string str)
		{
			return HttpUtility.UrlDecode(str);
		}

		public static string AssemblyName
		{
			get
			{
				return typeof(Util).Assembly.GetName().Name;
			}
		}
		
		public static Version AssemblyVersion
		{
			get
			{
				return typeof(Util).Assembly.GetName().Version;
			}
		}

		
		
		#endregion Misc

		#region RSS & Atom & Blog Conversion Functions
		/// <summary>
		/// Convert an RSS document to a Blog document.
		/// </summary>
		/// <param name="rssDoc">A string of the source RSS Document</param>
		public static string RssToBlog(string rssDoc)
		{
			XmlDocument ximl = new XmlDocument();
			ximl.LoadXml(rssDoc);
			return RssToBlog(ximl).OuterXml;
		}
		/// <summary>
		/// Convert an RSS document to a Blog document.
		/// </summary>
		/// <param name="rssDoc">The source RSS XmlDocument</param>
		public static XmlDocument RssToBlog(XmlDocument rssDoc)
		{
			RssDocument doc = new RssDocument(rssDoc);
			Blog baseBlog = RssToBlog(doc);

			XmlDocument blogDocFromRss = new XmlDocument();
			blogDocFromRss.LoadXml(baseBlog.RootNode.OuterXml);
			return blogDocFromRss;
		}
		/// <summary>
		/// Convert an RSS object to a Blog object.
		/// </summary>
		public static Blog RssToBlog(RssDocument rssDoc)
		{
			return RssToBlog(rssDoc, new Blog());
		}
		/// <summary>
		/// Convert an RSS document to a Blog object.
		/// </summary>
		/// <param name="rssDoc">The source RSS as a RssDocument</param>
		/// <param name="conformBaseBlog">A blog to use as the base for any missing blog/author/drop info in the source RSS</param>
		public static Blog RssToBlog(RssDocument rssDoc, Blog conformBaseBlog)
		{
			Blog toBlog = new Blog();
			Blog baseBlog = conformBaseBlog;
			toBlog.Author = baseBlog.Author;
			toBlog.AuthorEmail = baseBlog.AuthorEmail;
			toBlog.AuthorNickname = baseBlog.AuthorNickname;
			toBlog.AuthorUrl = baseBlog.AuthorUrl;

			for(int i = 0; i < baseBlog.Drops.Count; i++)
			{
				toBlog.ImportDrop(baseBlog.Drops[i].DropNode);
			}
			//now we have all of the existing config for the conform Blog
			
			RssChannel rssChannel = rssDoc.Channel;
			if(rssChannel.Title != "")
			{
				toBlog.Name = rssDoc.Channel.Title;
			}
			else if(baseBlog.Name != "")
			{
				toBlog.Name = baseBlog.Name;
			}

			if(rssChannel.Description != "")
			{
				toBlog.Description = rssDoc.Channel.Description;
			}
			else if(baseBlog.Description != "")
			{
				toBlog.Description = baseBlog.Description;
			}

			if(rssChannel.LanguageCode != "")
			{
				toBlog.Language = rssDoc.Channel.LanguageCode;
			}
			else if(baseBlog.Language != "")
			{
				toBlog.Language = baseBlog.Language;
			}
			
			if(rssChannel.Source != "")
			{
				toBlog.SourceFile = rssDoc.Channel.Source;
			}
			else if(baseBlog.SourceFile != "")
			{
				toBlog.SourceFile = baseBlog.SourceFile;
			}

			if(rssChannel.PublishDateString != "")
			{
				toBlog.CreateDate = rssDoc.Channel.PublishDateString;
			}
			else if(baseBlog.CreateDate != "")
			{
				toBlog.CreateDate = baseBlog.CreateDate;
			}

			if(rssChannel.PublishDateString != "")
			{
				toBlog.PublishDate = rssDoc.Channel.PublishDateString;
			}
			else if(baseBlog.PublishDate != "")
			{
				toBlog.PublishDate = baseBlog.PublishDate;
			}

			for(int i = 0; i < rssDoc.Items.Count; i++)
			{
				RssItem rssItem = rssDoc.Items[i];
				Article newArticle = toBlog.CreateArticle(rssItem.Guid);

				//check to see if we're missing any author information and fill it in from the base blog
				if(newArticle.Settings["author"] == "" && newArticle.Settings["authorEmail"] == "" && newArticle.Settings["authorNickname"] == "" && newArticle.Settings["authorUrl"] == "")
				{
					newArticle.Author = baseBlog.Author;
					newArticle.AuthorEmail = baseBlog.AuthorEmail;
					newArticle.AuthorNickname = baseBlog.AuthorNickname;
					newArticle.AuthorUrl = baseBlog.AuthorUrl;
				}
				//prepare the fields for the article

				if(rssItem.GuidIsPermaLink)
				{
					newArticle.Url = rssItem.Guid;
				}
				else
				{
					newArticle.Url = rssItem.Link;
				}
				newArticle.Title = rssItem.Title;
				if(rssItem.Author != "" && rssItem.Author != null)
				{
					newArticle.Author = rssItem.Author;
				}

				newArticle.Body = rssItem.Description;

				newArticle.PublishDateString = rssItem.PublishDate.ToString();
				newArticle.CreateDate = newArticle.PublishDate;

				//RSS attachment elements are saved as remote attachments.. no need to handle as local attachments as the path should be valid for both locl and remote
				for(int j = 0; j < rssItem.Attachments.Count; j++)
				{
					RssItemAttachment rssItemAtt = rssItem.Attachments[j];
					RemoteAttachment na = newArticle.Attachments.Create();

					na.Length = rssItemAtt.Length;
					na.Type = rssItemAtt.Type;
					na.Url = rssItemAtt.Url;
				}
				
			}
			Drop drop;
			try
			{
				drop = toBlog.CreateDrop("RssSubscription");
				drop.Url = rssDoc.Channel.Source;
			}
			catch
			{
			}
			return toBlog;
		}
		public static Blog AtomToBlog(AtomDocument atomDoc)
		{
			return AtomToBlog(atomDoc, new Blog());
		}
		public static Blog AtomToBlog(AtomDocument atomDoc, Blog conformBaseBlog)
		{
			Blog toBlog = new Blog();
			Blog baseBlog = conformBaseBlog;
			toBlog.Author = baseBlog.Author;
			toBlog.AuthorEmail = baseBlog.AuthorEmail;
			toBlog.AuthorNickname = baseBlog.AuthorNickname;
			toBlog.AuthorUrl = baseBlog.AuthorUrl;

			for(int i = 0; i < baseBlog.Drops.Count; i++)
			{
				toBlog.ImportDrop(baseBlog.Drops[i].DropNode);
			}
			//now we have all of the existing config for the conform Blog
			
			AtomFeed atomFeed = atomDoc.Feed;
			if(atomFeed.Title != "")
			{
				toBlog.Name = atomDoc.Feed.Title;
			}
			else if(baseBlog.Name != "")
			{
				toBlog.Name = baseBlog.Name;
			}

			if(atomFeed.Tagline != "")
			{
				toBlog.Description = atomDoc.Feed.Tagline;
			}
			else if(baseBlog.Description != "")
			{
				toBlog.Description = baseBlog.Description;
			}

			if(atomFeed.Language != "")
			{
				toBlog.Language = atomDoc.Feed.Language;
			}
			else if(baseBlog.Language != "")
			{
				toBlog.Language = baseBlog.Language;
			}
			
			if(atomFeed.PrimaryLinkUrl != "")
			{
				toBlog.SourceFile = atomDoc.Feed.PrimaryLinkUrl;
			}
			else if(baseBlog.SourceFile != "")
			{
				toBlog.SourceFile = baseBlog.SourceFile;
			}

			if(atomFeed.ModifiedDateString != "")
			{
				toBlog.CreateDate = atomDoc.Feed.ModifiedDateString;
			}
			else if(baseBlog.CreateDate != "")
			{
				toBlog.CreateDate = baseBlog.CreateDate;
			}

			if(atomFeed.ModifiedDateString != "")
			{
				toBlog.PublishDate = atomDoc.Feed.ModifiedDateString;
			}
			else if(baseBlog.PublishDate != "")
			{
				toBlog.PublishDate = baseBlog.PublishDate;
			}

			for(int i = 0; i < atomDoc.Entries.Count; i++)
			{
				AtomEntry atomEntry = atomDoc.Entries[i];
				Article newArticle = toBlog.CreateArticle(atomEntry.Id);

				//check to see if we're missing any author information and fill it in from the base blog
				if(newArticle.Settings["author"] == "" && newArticle.Settings["authorEmail"] == "" && newArticle.Settings["authorNickname"] == "" && newArticle.Settings["authorUrl"] == "")
				{
					newArticle.Author = baseBlog.Author;
					newArticle.AuthorEmail = baseBlog.AuthorEmail;
					newArticle.AuthorNickname = baseBlog.AuthorNickname;
					newArticle.AuthorUrl = baseBlog.AuthorUrl;
				}
				//prepare the fields for the article

				newArticle.Url = atomEntry.PrimaryLinkUrl;
				newArticle.Title = atomEntry.Title;
				if(atomEntry.Author.Name != "" && atomEntry.Author.Name != null)
				{
					newArticle.Author = atomEntry.Author.Name;
				}

				newArticle.Body = atomEntry.Contents.Default.Value.ToString();

				newArticle.PublishDateString = atomEntry.IssuedDate.ToString();
				newArticle.CreateDate = newArticle.PublishDate;
			}
			Drop drop;
			try
			{
				drop = toBlog.CreateDrop("AtomSubscription");
				drop.Url = atomDoc.Feed.PrimaryLinkUrl;
			}
			catch
			{
			}
			return toBlog;
		}

		public static string BlogToRss(string blogDoc)
		{
			XmlDocument ximl = new XmlDocument();
			ximl.LoadXml(blogDoc);
			return BlogToRss(ximl).OuterXml;
		}
		public static XmlDocument BlogToRss(XmlDocument blogDoc)
		{
			Blog baseBlog = new Blog(blogDoc);
			RssDocument rssDoc = BlogToRss(baseBlog);

			XmlDocument rssDocFromBlog = new XmlDocument();
			rssDocFromBlog.LoadXml(rssDoc.CleanXmlDocument().OuterXml);
			return rssDocFromBlog;
		}

		public static RssDocument BlogToRss(Blog bl)
		{
			RssDocument doc = new RssDocument();
			RssChannel cnl = doc.Channel;
			cnl.Title = bl.Name; 
			cnl.Description = bl.Description;

			cnl.LanguageCode = bl.Language;

			cnl.Link = bl.Url;

			if(bl.PublishDate != "")
			{
				cnl.PublishDate = MiscUtil.ParseDateTime(bl.PublishDate);
			}
			else
			{
				cnl.PublishDate = DateTime.Now;
			}
			for(int i = 0; i < bl.Articles.Count; i++)
			{
				Article ax = bl.Articles[i];
				RssItem itm = cnl.Items.Create();

				itm.Link = ax.Url;
				itm.Title = ax.Title;
				if(ax.AuthorEmail != "")
				{
					itm.Author = ax.AuthorEmail;
				}
				else if(ax.Author != "")
				{
					itm.Author = ax.Author;
				}

				itm.Description = ax.Description;
				itm.PublishDate = ax.PublishDate;
				itm.GuidIsPermaLink = false;
				itm.Guid = ax.Id;

				for(int j = 0; j < ax.Attachments.Count; j++)
				{
					RemoteAttachment att = ax.Attachments[j];
					RssItemAttachment r_att = itm.Attachments.Create();
					r_att.Length = att.Length;
					r_att.Type = att.Type;
					r_att.Url = att.Url;
				}
			}

			return doc;
		}


		
		#endregion ////// RSS Util ////////
		#region FILE URI Methods

		public static string FileUrlEncode(string filePath)
		{
			string[] parts = filePath.Split('\\');
			StringBuilder sb = new StringBuilder();
			sb.Append("file:///" + parts[0]);
			for(int i = 1; i < parts.Length; i++)
			{
				sb.Append("/" + Util.UrlEncode(parts[i]).Replace("+", "%20"));
			}
			return sb.ToString();
		}
		public static string FileUrlDecode(string url)
		{
			if(url.IndexOf("//") == 5 && url.IndexOf("///") != 5 && url.IndexOf(@"\") > -1)
			{
				return url.Substring(7);
			}

			url = url.Substring(8);
			string[] parts = url.Split('/');
			StringBuilder sb = new StringBuilder();
			sb.Append(parts[0]);
			for(int i = 1; i < parts.Length; i++)
			{
				sb.Append(@"\" + Util.UrlDecode(parts[i]));
			}
			return sb.ToString();
		}
		
		#endregion FILE URI Methods
		#region Documents

		public static string GenerateArticleHtml(Article art)
		{
			string html = "<html>";
			html += "<head>";
			html += "<title>" + art.Title + "</title>";
			html += "</head>";
			html += "<body>";
			html += art.Body;
			html += "</body>";
			html += "</html>";
			return html;
		}

		#endregion Documents

		public enum LogEventSeverity
		{
			Info = 0,
			Minor = 1,
			Major = 2,
			Critical = 3
		}

		public enum LogLevel
		{
			None = 0,
			Basic = 1,
			UserDetail = 2,
			DebugDetail = 3
		}
	}

	#endregion Util

	#region WMP (Windows Media Player)

	public class WMP
	{
		private static string GetPlayerInfo(string sKey)
		{
			try
			{
				Microsoft.Win32.RegistryKey oRegistry = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\MediaPlayer\CurrentMetaData");
				return oRegistry.GetValue(sKey).ToString();
			}
			catch
			{
				return "";
			}
		}

		public static string Author
		{
			get
			{
				return GetPlayerInfo("Author");
			}
		}

		public static string Album
		{
			get
			{
				return GetPlayerInfo("Album");
			}
		}

		public static string DurationString
		{
			get
			{
				return GetPlayerInfo("durationString");
			}
		}

		public static string Title
		{
			get
			{
				return GetPlayerInfo("Title");
			}
		}
		public class WMPInstance
		{
			public WMPInstance()
			{
			}
			public string Author
			{
				get
				{
					return WMP.Author;
				}
			}
			public string Album
			{
				get
				{
					return WMP.Album;
				}
			}
			public string DurationString
			{
				get
				{
					return WMP.DurationString;
				}
			}
			public string Title
			{
				get
				{
					return WMP.Title;
				}
			}
		}
	}
	#endregion WMP
}

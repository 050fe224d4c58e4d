/*
 * Renders blog page text from a template held either inline in Value or at SourceFile, in one of
 * two ways chosen by Language: an XSLT stylesheet applied to the blog's XML node, or a tag
 * language whose Blogger-style tags are first rewritten into its own syntax. For the tag language,
 * ExecTemplate repeats <ArchiveIndex> blocks once per archive item and <BlogArticles> blocks once
 * per article. It then runs three passes over each copy and finally over the whole page:
 * RunConditionals keeps or drops <$if:...$> sections, ExecEvals replaces {$eval(...)$} with script
 * results, and FillVars swaps {$Name$} placeholders for blog, drop, article and archive values.
 * Conditionals and evals go through Eval, which loads objects and a FormatDate function into the
 * shared script control and keeps per-drop session variables that decide IsNewDate. Progress
 * through an article list is reported by the ArticleListProgress event.
 */
#region " Imports "

using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO;


using Galvirel.Collections;
using Galvirel;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Collections;
using Drops = Galvirel.Applications.BlogObjects.Publishing;

#endregion

namespace Galvirel.Applications.BlogObjects
{
	/// <summary>
	/// Between calls an instance changes only the drop's session variables and Language, which
	/// ExecTemplate sets to PowerBlogTemplate when it is empty.
	/// </summary>
	public class Template
	{
		#region " Properties "

		/// <summary>
		/// Chooses which blocks expand and which placeholders are filled: only ArchiveIndex expands
		/// &lt;ArchiveIndex&gt; blocks, only BlogPublish expands &lt;BlogArticles&gt; blocks, and
		/// General leaves the Blog URL and archive placeholders unfilled; ArticlePublish has no
		/// branch of its own and behaves like any other non-General context.
		/// </summary>
		public enum TemplateContext
		{
			General,
			ArticlePublish,
			BlogPublish,
			ArchiveIndex
		}
		
		private string sSourceFile = "";
		public virtual string SourceFile
		{
			get
			{
				return sSourceFile;
			}
			set
			{
				try{if(System.IO.File.Exists(value)){value = "file:///" + value.Replace("\\", "/");}}catch{;}
				sSourceFile = value;
			}
		}

		/// <summary>
		/// Trimmed and compared case-insensitively: "xslt" selects the stylesheet branch;
		/// "blogger", "bloggercompatible", "powerblogtemplate" or empty select the tag language;
		/// any other value returns the template text untouched.
		/// </summary>
		private string sLanguage = "";
		public virtual string Language
		{
			get
			{
				return sLanguage;
			}
			set
			{
				sLanguage = value;
			}
		}

		/// <summary>
		/// Inline template text, used only while SourceFile is blank.
		/// </summary>
		private string sValue = "";
		public virtual string Value
		{
			get
			{
				return sValue;
			}
			set
			{
				sValue = value;
			}
		}

		private bool bLocked = false;
		public virtual bool Locked
		{
			get
			{
				return bLocked;
			}
			set
			{
				bLocked = value;
			}
		}

		/// <summary>
		/// Archive entries for &lt;ArchiveIndex&gt; blocks: each item's Name fills the link
		/// placeholders, its Value the path and, through MiscUtil.GetFileName, the file name, and
		/// its Type the archive name. While this is null, &lt;ArchiveIndex&gt; blocks are left in
		/// the output as they are.
		/// </summary>
		private DescribedStringCollection arcs = null;
		public Galvirel.Collections.DescribedStringCollection ArchiveIndexItems
		{
			get
			{
				return this.arcs;
			}
			set
			{
				this.arcs = value;
			}
		}

		private bool bRemote = false;
		public virtual bool Remote
		{
			get
			{
				return bRemote;
			}
			set
			{
				bRemote = value;
			}
		}

		/// <summary>
		/// Suffix of the session keys Eval keeps on a drop, so each template tracks its own last
		/// article date.
		/// </summary>
		string sId = "";
		public virtual string Id
		{
			get
			{
				return sId;
			}
			set
			{
				sId = value;
			}
		}

		#endregion

		#region " Methods "

		/// <summary>
		/// The source is read from SourceFile again on each call, so changes to the file show up
		/// without reloading this object.
		/// </summary>
		public virtual string ExecTemplate(object __articleData, Blog blog, Drop drop, Article article, TemplateContext context, ArticleSelection articles, Drop.PublishMode publishMode)
		{
			if(SourceFile.Trim() == "")
			{
				return ExecTemplate(Value, __articleData, blog, drop, article, context, articles, publishMode);
			}
			return ExecTemplate(Util.StringFromURL(SourceFile), __articleData, blog, drop, article, context, articles, publishMode);
		}

		/// <summary>
		/// When SourceFile is non-blank the text is fetched from it again and templateData is not
		/// used. articles may be null only if no &lt;BlogArticles&gt; block is expanded in
		/// BlogPublish context, because that loop reads articles.Count.
		/// </summary>
		public virtual string ExecTemplate(string templateData, object __articleData, Blog blog, Drop drop, Article article, TemplateContext context, ArticleSelection articles, Drop.PublishMode publishMode)
		{
			// The sort type picks which article date IsNewDate compares; CreateDate applies when
			// no selection is given.
			ArticleSelection.SortType gblSortType = ArticleSelection.SortType.CreateDate;
			if(articles != null){gblSortType = articles.SelSortType;}

			string tmpl = templateData;
			if(SourceFile.Trim() != "")
			{
				tmpl = Util.StringFromURL(SourceFile);
			}

			// Holds the text exposed as ArticleData; the article loop overwrites it, so after a
			// <BlogArticles> block the final page pass sees the last listed article's summary or
			// body.
			string gblArticleData = "";
			if (__articleData == null){gblArticleData = "";}else{gblArticleData = __articleData.ToString();}

			string lang = Language.ToLower().Trim();
			if(lang == "xslt")
			{
				string xsl00 = Value;
				if(this.SourceFile.Trim() != "")
				{
					xsl00 = Util.StringFromURL(this.SourceFile);
				}
				// **************SENDING IN MAIN BLOG NODE!!!**************
				// **************SENDING IN MAIN BLOG NODE!!!**************
				XmlDocument style=new XmlDocument();
				// With no resolver, external resources referenced by the stylesheet document are
				// not fetched while it is parsed.
				style.XmlResolver = null;
				style.LoadXml(xsl00);
				XslTransform cs=new XslTransform();
				System.Security.Policy.Evidence ev = new System.Security.Policy.Evidence();
				//null will be what xsl:import and xsl:include use to resolve relative paths...
				cs.Load(style, null, ev);
				XsltArgumentList xsltArgumentList = new XsltArgumentList();
				
				// Only the blog's XML node is the input; drop, article and article list play no
				// part in this branch, and no parameters are passed to the stylesheet.
				XmlReader xsl_transform_result = cs.Transform(blog.BlogNode, xsltArgumentList, (XmlResolver)null);
				// Only the first content node of the output and its children are read, so the
				// stylesheet must produce a single root element for the whole result to be
				// returned.
				xsl_transform_result.MoveToContent();
				tmpl = xsl_transform_result.ReadOuterXml();
			}
			else if(lang == "blogger" || lang == "bloggercompatible" || lang == "powerblogtemplate" || lang == "")
			{
				// Assigning the property here makes the default language persist for later calls.
				if(this.Language == ""){this.Language = "PowerBlogTemplate";}
				// Blogger tags are mapped to this engine's syntax before any pass runs; both the
				// date header and the date footer become IsNewDate conditionals, and the header
				// date becomes a FormatDate eval over the create date.
				if(Language.ToLower().Trim() == "blogger" ||
					(Language.ToLower().Trim() == "bloggercompat")||
					(Language.ToLower().Trim() == "bloggercompatible"))
				{
					//Wrapper tags
					tmpl = tmpl.Replace("<Blogger>","<BlogArticles>");
					tmpl = tmpl.Replace("</Blogger>","</BlogArticles>");

					//Blogger tags
					tmpl = tmpl.Replace("<$BlogTitle$>","{$Blog.Title$}");
					tmpl = tmpl.Replace("<$BlogDescription$>","{$Blog.Description$}");
					tmpl = tmpl.Replace("<BlogDateHeader>","<$if:IsNewDate$>");
					tmpl = tmpl.Replace("</BlogDateHeader>","<$endif$>");
					tmpl = tmpl.Replace("<$BlogDateHeaderDate$>","{$eval(FormatDate(\"{$Article.CreateDate$}\", \"MM dd, yyyy\"))$}");
					tmpl = tmpl.Replace("<$BlogItemBody$>","{$Article.Body$}");
					tmpl = tmpl.Replace("<$BlogItemAuthor$>","{$Article.Author$}");
					tmpl = tmpl.Replace("<$BlogItemAuthorNickname$>","{$Article.AuthorNickname$}");
					tmpl = tmpl.Replace("<$BlogItemAuthorEmail$>","{$Article.AuthorEmail$}");
					tmpl = tmpl.Replace("<$BlogItemAuthorURL$>","{$Article.AuthorURL$}");
					tmpl = tmpl.Replace("<$BlogItemDateTime$>","{$Article.CreateDate$}");
					tmpl = tmpl.Replace("<$BlogItemNumber$>","{$Article.Id$}");

					tmpl = tmpl.Replace("<BlogDateFooter>","<$if:IsNewDate$>");
					tmpl = tmpl.Replace("</BlogDateFooter>","<$endif$>");
					
					tmpl = tmpl.Replace("<$BlogItemArchiveFileName$>","{$Article.URL$}");
					tmpl = tmpl.Replace("<$BlogArchiveFileName$>","{$BlogArchiveFileName$}");
					tmpl = tmpl.Replace("<$BlogArchiveLink$>","{$BlogArchivePath$}");
					tmpl = tmpl.Replace("<$BlogArchiveName$>","{$BlogArchiveName$}");
				}

				// Repeats until no <ArchiveIndex> pair is left, expanding one block per round.
				while(ArchiveIndexItems != null &&
					tmpl.IndexOf("<ArchiveIndex>") > -1 && tmpl.IndexOf("</ArchiveIndex>", tmpl.IndexOf("<ArchiveIndex") + "<ArchiveIndex>".Length ) > -1 &&
					context == TemplateContext.ArchiveIndex)
				{
					// Archive Index...
					string t7t = "";
					int ai = 0;
					int ai2 = 0;
					int ai3 = 0;
					int ai4 = 0;
					// Sleep(0) yields the thread and DoEvents pumps the Windows Forms message
					// queue so a UI stays responsive during long renders; failures of DoEvents are
					// ignored.
					System.Threading.Thread.Sleep(0);
					try{System.Windows.Forms.Application.DoEvents();}catch{}
					// Finds the innermost block: each round restarts just past the last opening
					// tag and stops once no other opening tag comes before the next closing tag.
					// For "<ArchiveIndex>a<ArchiveIndex>b</ArchiveIndex></ArchiveIndex>" the first
					// round finds the outer tag and sees another opening before the close, and the
					// second round settles on the inner one, so nested blocks expand from the
					// inside out.
					while(true)
					{
						System.Threading.Thread.Sleep(0);
						try{System.Windows.Forms.Application.DoEvents();}catch{}

						ai = tmpl.IndexOf("<ArchiveIndex>", ai2);
						ai2 = ai + 	"<ArchiveIndex>".Length;
						ai3 = tmpl.IndexOf("</ArchiveIndex>", ai2);
						ai4 = ai3 + "</ArchiveIndex>".Length;

						int nx = tmpl.IndexOf("<ArchiveIndex>", ai2);
						if(nx < ai3 && nx > -1)
						{
							ai = tmpl.IndexOf("<ArchiveIndex>", ai2);
						}
						else
						{
							break;
						}
					}
					// The text is cut into the part before the opening tag, the block body and the
					// part after the closing tag; the tags themselves are dropped.
					string ai_s1 =	tmpl.Substring(0, ai);
					t7t = tmpl.Substring(ai2, ai3 - ai2);
					string ai_s2 =	tmpl.Substring(ai4);

					ArrayList corr = new ArrayList();
					for(int t=0; t<this.ArchiveIndexItems.Count;t++)
					{
						string rt7t = t7t; 
						// Only placeholders are filled for each item, with no article and the
						// item's position t as index, which FillVars uses to pick the archive
						// entry; conditionals and evals inside the block run later, on the joined
						// page.
						rt7t = PowerBlogTemplate_FillVars(rt7t, null, blog, drop, null, context, t);
						corr.Add(rt7t);
					}
					tmpl = ai_s1;
					for(int ic=0; ic<corr.Count; ic++)
					{
						tmpl = tmpl + ((string)corr[ic]);
					}
					tmpl = tmpl + ai_s2;
				}

				// Same innermost-first expansion as the archive loop; the block body is repeated
				// once per article, in the selection's order.
				while (tmpl.IndexOf("<BlogArticles>") > -1 && tmpl.IndexOf("</BlogArticles>", tmpl.IndexOf("<BlogArticles>") + "<BlogArticles>".Length ) > -1 && context == TemplateContext.BlogPublish)
				{
					// Get substrings
					int z1 = 0;
					int z2 = 0;
					int z3 = 0;
					int z4 = 0;
					System.Threading.Thread.Sleep(0);
					try{System.Windows.Forms.Application.DoEvents();}catch{}
					while(true)
					{
						System.Threading.Thread.Sleep(0);
						try{System.Windows.Forms.Application.DoEvents();}catch{}
						z1 = tmpl.IndexOf("<BlogArticles>", z2);
						z2 = z1 + "<BlogArticles>".Length;
						z3 = tmpl.IndexOf("</BlogArticles>", z2);
						z4 = z3 + "</BlogArticles>".Length;

						int nx = tmpl.IndexOf("<BlogArticles>", z2);
						if(nx < z3 && nx > -1)
						{
							z1 = tmpl.IndexOf("<BlogArticles>", z2);
						}
						else
						{
							break;
						}
					}
					string s1 =		tmpl.Substring(0, z1);
					string s2 =		tmpl.Substring(z2, z3 - z2);
					string s3 =		tmpl.Substring(z4);

					ArrayList corrections = new ArrayList();
					for(int i=0; i<articles.Count;i++)
					{
						Article article3 = (Article) articles[i];
						string s2a = s2;
						System.Threading.Thread.Sleep(0);
						try{System.Windows.Forms.Application.DoEvents();}catch{}
						// Articles flagged for summary expose their Description as ArticleData,
						// the others their Body.
						if(article3.UseSummaryDescription){gblArticleData = article3.Description;}else{gblArticleData = article3.Body;}

						// Each copy runs conditionals, then evals, then placeholders, with a
						// 1-based index; because conditionals run first, evals inside a dropped
						// section are never run.
						s2a = PowerBlogTemplate_RunConditionals(s2a, gblArticleData, blog, drop, article3, context, i+1, publishMode, gblSortType);
						s2a = PowerBlogTemplate_ExecEvals(s2a, gblArticleData, blog, drop, article3, context, i+1, publishMode, gblSortType);
						s2a = PowerBlogTemplate_FillVars(s2a, gblArticleData, blog, drop, article3, context, i+1);
						corrections.Add(s2a);

						if (bIntegerEvent != null)
						{
							// Percent done before this article: with 4 articles the values are 0,
							// 25, 50 and 75, so 100 is never raised.
							int ix = (int)((float)i / (float)articles.Count * 100);
							bIntegerEvent(this, new Template.IntegerEventArgs(ix));
						}
					}
					tmpl = s1;			
					for(int ic=0; ic<corrections.Count; ic++)
					{
						tmpl = tmpl + ((string)corrections[ic]);
					}
					tmpl = tmpl + s3;
				}

				// The final pass over the whole page uses index -1 and the article passed in; in
				// ArchiveIndex context the placeholder pass is skipped here, since each archive
				// copy was filled during expansion.
				tmpl = PowerBlogTemplate_RunConditionals(tmpl, gblArticleData, blog, drop, article, context, -1, publishMode, gblSortType);
				tmpl = PowerBlogTemplate_ExecEvals(tmpl, gblArticleData, blog, drop, article, context, -1, publishMode, gblSortType);
				if(context != TemplateContext.ArchiveIndex)
				{
					tmpl = PowerBlogTemplate_FillVars(tmpl, gblArticleData, blog, drop, article, context, -1);
				}
			}

			return tmpl;
		}
		
		/// <summary>
		/// Resolves &lt;$if:expr$&gt;...&lt;$endif$&gt; sections innermost first: the condition
		/// goes to Eval with the current text as Data, and MiscUtil.CBln turns the result into keep
		/// or drop. A true condition keeps the body without its tags; a false one removes the body
		/// and the tags. For "&lt;$if:1&gt;2$&gt;A&lt;$endif$&gt;B" the condition is false and the
		/// result is "B". If anything throws, every change is undone and the original text is
		/// returned.
		/// </summary>
		private string PowerBlogTemplate_RunConditionals(string data, object __articleData, Blog blog, Drop drop, Article article, 
			TemplateContext context, object articleIndex, Drops.Drop.PublishMode publishMode, ArticleSelection.SortType sortType)
		{
			string backupData = data;
			string backupResult = "";
			string newdata = "";
            if (__articleData == null) { backupResult = ""; } else { backupResult = __articleData.ToString(); }

			#region "faster conditionals"

			try
			{		
				while(data.IndexOf("<$if:") > -1 && data.IndexOf("<$endif$>", data.IndexOf("<$if:") + 7) > -1)
				{
					int start = 0;
					int start2 = 0;
					int end = 0;
					int end2 = 0;

					bool doIt_ = true;
					while(doIt_)
					{
						start = data.IndexOf("<$if:", start2);
						// A condition opening with a double quote ends at the quote before "$>",
						// so quoting lets the expression itself contain "$>"; the quote test reads
						// the first <$if: in the text.
						if(data.Substring((data.IndexOf("<$if:") + 5), 1) == "\"")
						{
							start2 = data.IndexOf("\"$>", start) + 3;
						}
						else
						{
							start2 = data.IndexOf("$>", start) + "$>".Length;
						}
						end = data.IndexOf("<$endif$>", start2);
						end2 = end + "<$endif$>".Length;

						int nx = data.IndexOf("<$if:", start2);
						if(nx < end && nx > -1)
						{
							start = data.IndexOf("<$if:", start2);
							doIt_ = true;
						}
						else
						{
							doIt_ = false;
						}
					}


					
					// Cuts out the text between "<$if:" and the closing "$>"; for <$if:"a"$> the
					// slice still has its quotes, which the next step strips.
					newdata = data.Substring(start + "<$if:".Length, start2 - (start + "<$if:".Length) - "$>".Length );
					if(newdata.Substring(0,1) == "\"" && newdata.Substring(newdata.Length-1) == "\"")
					{
						newdata = newdata.Substring(1, newdata.Length-2);
					}

					string text1 = data.Substring(0, start);
					string text2 = data.Substring(start2, end - start2);
					string text3 = data.Substring(end2);

					if(MiscUtil.CBln(this.Eval(newdata, data, backupResult, blog, drop, article, context, articleIndex, publishMode, sortType)))
					{
						data = text1 + text2 + text3;
					}
					else
					{
						data = text1 + text3;
					}
				}
			}
			catch{data = backupData;}

			#endregion

			return data;
		}

		/// <summary>
		/// Runs a JavaScript expression in the shared Util.CommonScriptControl after resetting it
		/// and loading this call's objects: ArticleIndex when given, a new WMP instance, Data (a
		/// string is wrapped as a DescribedString named Data), PublishMode as text, ArticleData,
		/// IsNewDate and the FormatDate function. Any exception yields boxed false, which
		/// RunConditionals reads as false and ExecEvals prints as "False".
		/// </summary>
		private object Eval(string expression, object data, object __articleData, Blog blog, Drop drop, Article article, TemplateContext context, object articleIndex, Drops.Drop.PublishMode publishMode, ArticleSelection.SortType sortType)
		{
			#region "pre-evals"
			string backupResult = "";
			if (__articleData == null) { backupResult = ""; } else { backupResult = __articleData.ToString(); }
			object result = false;
			try
			{
			// A missing blog is taken from the article first, then from the drop, so the script
			// still gets a blog object.
			if (blog == null)
			{
				if (article != null)
				{
					blog = article.OwnerBlog;
				}
				else if (drop != null)
				{
					blog = drop.OwnerBlog;
				}
			}
			Util.ResetScriptControl(Util.CommonScriptControl, "JavaScript", blog, drop, article, this);
			if(articleIndex != null)
			{
				Util.CommonScriptControl.AddObject("ArticleIndex", articleIndex, false);
			}
			Util.CommonScriptControl.AddObject("WMP", new WMP.WMPInstance(), false);
			if(data != null)
			{
				if(data.GetType() == typeof(string))
				{
					DescribedString tdata = new DescribedString("Data", (string)data,  "string");
					Util.CommonScriptControl.AddObject("Data", tdata, false);
				}
				else
				{
					Util.CommonScriptControl.AddObject("Data", data, false);
				}
			}
			Util.CommonScriptControl.AddObject("PublishMode", publishMode.ToString(), false);
			Util.CommonScriptControl.AddObject("ArticleData", backupResult, false);

			#region "IsNew"
			// IsNewDate is true when this article's date falls on a different calendar day from
			// the last date this template recorded on this drop; without an article or a drop it
			// stays false.
			bool tnext = false;
			if(article != null)
			{
				object lastDate = null;

						
				if(drop != null)
				{
					if(drop.SessionVariables.ContainsKey("LastTemplateArticleDate_" + this.Id))
					{
						lastDate = drop.SessionVariables["LastTemplateArticleDate_" + this.Id] as object;
					}
					// Each test of the same article compares with the date before that article.
					if(article.Id == drop.SessionVariables["LastTemplateArticleId_" + this.Id] as string)
						lastDate = drop.SessionVariables["PrevTemplateArticleDate_" + this.Id];
					else
					{
						drop.SessionVariables["LastTemplateArticleId_" + this.Id] = article.Id;
						drop.SessionVariables["PrevTemplateArticleDate_" + this.Id] = lastDate ?? DateTime.MinValue;
					}

					// Trace with create-date sort over articles on days 5, 5 and 6: the first
					// finds no stored date, so IsNewDate is true and day 5 is stored; a second
					// test of that same article compares with MinValue and is true again; the
					// second article compares with day 5 and is false; the third compares with day
					// 5 and is true, and day 6 is stored.
					if(lastDate != null)
					{
						// A stored string date is parsed; if parsing fails it stays a string,
						// IsNewDate stays false and the stored date is not updated.
						if (lastDate.GetType() == typeof(string))
						{
							try
							{
								lastDate = MiscUtil.ParseDateTime((string)lastDate);
							}
							catch
							{;}
						}
						if (lastDate.GetType() == typeof(System.DateTime))
						{
							// Only day, month and year are compared, so different times on the
							// same day count as the same date; which article date is used follows
							// the sort order.
							switch (sortType)
							{
								case ArticleSelection.SortType.ModifyDate:
									if(((DateTime)lastDate).Day != article.ModifyDate.Day ||
										((DateTime)lastDate).Month != article.ModifyDate.Month ||
										((DateTime)lastDate).Year != article.ModifyDate.Year)
									{
										tnext = true;
									}
									break;
								case ArticleSelection.SortType.PublishDate:
									if(((DateTime)lastDate).Day != article.PublishDate.Day ||
										((DateTime)lastDate).Month != article.PublishDate.Month ||
										((DateTime)lastDate).Year != article.PublishDate.Year)
									{
										tnext = true;
									}
									break;
								default:
									if(((DateTime)lastDate).Day != article.CreateDate.Day ||
										((DateTime)lastDate).Month != article.CreateDate.Month ||
										((DateTime)lastDate).Year != article.CreateDate.Year)
									{
										tnext = true;
									}
									break;
							}
							//set vars
							switch (sortType)
							{
								case ArticleSelection.SortType.ModifyDate:
									drop.SessionVariables["LastTemplateArticleDate_" + this.Id] = article.ModifyDate;
									break;
								case ArticleSelection.SortType.PublishDate:
									drop.SessionVariables["LastTemplateArticleDate_" + this.Id] = article.PublishDate;
									break;
								default:
									drop.SessionVariables["LastTemplateArticleDate_" + this.Id] = article.CreateDate;
									break;
							}
						}
					}
					else
					{
						//set var
						tnext = true;
						// No stored date means this template has not yet seen an article on this
						// drop, so this one always starts a new date.
						switch (sortType)
						{
							case ArticleSelection.SortType.ModifyDate:
								drop.SessionVariables.Add("LastTemplateArticleDate_" + this.Id, article.ModifyDate);
								break;
							case ArticleSelection.SortType.PublishDate:
								drop.SessionVariables.Add("LastTemplateArticleDate_" + this.Id, article.PublishDate);
								break;
							default:
								drop.SessionVariables.Add("LastTemplateArticleDate_" + this.Id, article.CreateDate);
								break;
						}
					}
				}
			}
			Util.CommonScriptControl.AddObject("IsNewDate", tnext, false);
			#endregion
				
			// FormatDate parses vDate with the script Date constructor and replaces only the first
			// match of each case-sensitive token in filter, in this order: mm month number, WD
			// weekday name, MM month name, dd day, yyyy full year, yy the getYear value, TT time,
			// hh 24-hour, HH 12-hour, NN and SS minutes and seconds padded to two digits, AP. yyyy
			// comes before yy so a four-digit token is not split. TT always carries AM or PM; for
			// example 14:05 gives "2:05 PM" and 0:05 gives "12:05 AM".
			string formatDateFunction = @"function FormatDate(vDate, filter) {
    var dt = new Date(vDate);
    var d = dt.getDate(), wd = dt.getDay(), m = dt.getMonth();
    var y = dt.getYear(), yy = dt.getFullYear();
    var H = dt.getHours();
    var h = H;
    var N = dt.getMinutes();
    if (N.toString().length == 1) N = ""0"" + N;
    var S = dt.getSeconds();
    if (S.toString().length == 1) S = ""0"" + S;
    var AP = ""AM"";
    var t = H + "":"" + N;
    if (dt.getHours() > 11) {
        AP = ""PM"";
        if (H != 0 && H != 12) {
            h = H - 12;
            t = h + "":"" + N + "" "" + AP;
        } else {
            h = 12;
            t = 12 + "":"" + N + "" "" + AP;
        }
    } else {
        if (H != 0 && H != 12) {
            t += "" "" + AP;
        } else {
            h = 12;
            t = ""12:"" + N + "" "" + AP;
        }
    }
    var ret = new String();
    var weekdays = new Array(""Sunday"", ""Monday"", ""Tuesday"", ""Wednesday"", ""Thursday"", ""Friday"", ""Saturday"");
    var months = new Array(""January"", ""February"", ""March"", ""April"", ""May"", ""June"", 
        ""July"", ""August"", ""September"", ""October"", ""November"", ""December"");
    var fr = /mm/; ret = filter.replace(fr, (m+1).toString());
    fr = /WD/; ret = ret.replace(fr, weekdays[wd]);
    fr = /MM/; ret = ret.replace(fr, months[m]);
    fr = /dd/; ret = ret.replace(fr, d.toString());
    fr = /yyyy/; ret = ret.replace(fr, yy.toString());
    fr = /yy/; ret = ret.replace(fr, y.toString());
    fr = /TT/; ret = ret.replace(fr, t);
    fr = /hh/; ret = ret.replace(fr, H);
    fr = /HH/; ret = ret.replace(fr, h);
    fr = /NN/; ret = ret.replace(fr, N);
    fr = /SS/; ret = ret.replace(fr, S);
    fr = /AP/; ret = ret.replace(fr, AP);
    return ret;
}";
			Util.CommonScriptControl.AddCode(formatDateFunction);

			// The result type depends on the expression; callers convert it with MiscUtil.CBln or
			// ToString.
			result = Util.Eval(expression, false, "JavaScript", blog, drop, article, this);

			} catch {;}
			return result;
			#endregion
		}

		/// <summary>
		/// Replaces each {$eval(expr)$} with the text of its result: placeholders inside expr are
		/// filled first, then Eval runs it. For {$eval(FormatDate("{$Article.CreateDate$}", "MM dd,
		/// yyyy"))$} the end is the first ")$}", so expr keeps FormatDate's own closing
		/// parenthesis, the placeholder becomes the create date string, and the script result
		/// replaces the whole tag. The quoted form {$eval("expr")$} ends at the quote before ")$}",
		/// and its quotes are stripped.
		/// </summary>
		private string PowerBlogTemplate_ExecEvals(string data, object __articleData, Blog blog, Drop drop, Article article, TemplateContext context, object articleIndex, Drops.Drop.PublishMode publishMode, ArticleSelection.SortType sortType)
		{
			string backupResult = "";
			if (__articleData == null) { backupResult = ""; } else { backupResult = __articleData.ToString(); }

			int descCount = 0;
			// descCount steers rescans: 0 while scanning, 1 after a scan runs past the last tag, 2
			// once no eval pair remains, which ends the loop.
			while (descCount < 2)
			{
				// Starting at minus the tag length makes the first search begin at 0; each later
				// search begins just past the previous tag's position, so the inserted result
				// there is not rescanned in this scan.
				int start = -"{$eval(".Length;
				while (data.IndexOf("{$eval(") > -1 && data.IndexOf(")$}", data.IndexOf("{$eval(") + 7) > -1)
				{
					int beg = start + "{$eval(".Length;
					start = data.IndexOf("{$eval(", beg);
					beg = start + "{$eval(".Length;

					int end, end2;
					string sq = data.Substring(beg, 1);
					try
					{
						if (sq == "\"")
						{
							end = data.IndexOf("\")$}", start);
							end2 = end + "\")$}".Length;
						}
						else
						{
							end = data.IndexOf(")$}", start);
							end2 = end + ")$}".Length;
						}
					}
					catch(ArgumentOutOfRangeException)
					{
						// When no tag is left after the search position, IndexOf receives -1 as
						// its start and throws; the scan ends and the outer loop starts again from
						// 0 to catch tags before that position, such as ones produced by a
						// replacement.
						descCount = 1;
						break;
					}
									
					string dat = data.Substring(beg, end - beg);
					if(dat.Substring(0,1) == "\"" && dat.Substring(dat.Length-1) == "\"")
					{
						dat = dat.Substring(1, dat.Length-2);
					}
										
					string text1 = data.Substring(0, start);
					// Placeholders in the expression are filled with no article data, so
					// {$ArticleData$} there becomes empty; the script still reaches the data
					// through its ArticleData object.
					string text2 = Eval(PowerBlogTemplate_FillVars(dat, null, blog, drop, article, context, articleIndex), data, backupResult, blog, drop, article, context, articleIndex, publishMode, sortType).ToString();
					string text3 = data.Substring(end2);

					if (descCount == 1) {descCount = 0;}

					data = text1 + text2 + text3;
				}
				// A scan that ends with no eval pair left stops the loop; otherwise another scan
				// runs.
				if(descCount == 0)
				{
					if(data.IndexOf("{$eval(") <= -1 || data.IndexOf(")$}", data.IndexOf("{$eval(") + 7) <= -1)
					{
						descCount = 2;
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Replaces placeholders by plain string replacement in a fixed order: custom tags, WMP,
		/// article, drop, blog URL, blog, then archive values. Each replacement also scans text
		/// inserted by earlier ones, so an article body containing {$Blog.Title$} gets that tag
		/// filled, while tags inside values inserted later stay literal.
		/// </summary>
		private string PowerBlogTemplate_FillVars(string data, object __articleData,  Blog blog, Drop drop, Article article, TemplateContext context, object articleIndex)
		{
			#region " custom tags "
			// Custom tags run first and match their exact Name, so a custom value may contain
			// built-in placeholders that the later steps fill.
			foreach(DescribedString val in this.CustomTags)
			{
				if(data.IndexOf(val.Name) > -1)
				{
					data = data.Replace(val.Name, val.Value);
				}
			}
			#endregion
			
			string gblArticleData = "";
			if (__articleData == null){gblArticleData = "";}else{gblArticleData = __articleData.ToString();}

			if(data.IndexOf("{$WMP.Title$}") > -1){data = data.Replace("{$WMP.Title$}", WMP.Title);}
			if(data.IndexOf("{$WMP.Author$}") > -1){data = data.Replace("{$WMP.Author$}", WMP.Author);}
			if(data.IndexOf("{$WMP.Album$}") > -1){data = data.Replace("{$WMP.Album$}", WMP.Album);}
			if(data.IndexOf("{$WMP.DurationString$}") > -1){data = data.Replace("{$WMP.DurationString$}", WMP.DurationString);}


			// Article placeholders are filled only when an article is given, and {$ArticleIndex$}
			// then needs a non-null index; dates go through MiscUtil.DateToRFC822String.
			if(article != null)
			{
				if(data.IndexOf("{$ArticleIndex$}") > -1){data = data.Replace("{$ArticleIndex$}", articleIndex.ToString());}
				if(data.IndexOf("{$Article.Title$}") > -1){data = data.Replace("{$Article.Title$}", article.Title);}
				if(data.IndexOf("{$ArticleData$}") > -1){data = data.Replace("{$ArticleData$}", gblArticleData);}
				if(data.IndexOf("{$Article.Data$}") > -1){data = data.Replace("{$Article.Data$}", gblArticleData);}
				if(data.IndexOf("{$Article.Body$}") > -1){data = data.Replace("{$Article.Body$}", article.Body);}
				if(data.IndexOf("{$Article.BodyText$}") > -1){data = data.Replace("{$Article.BodyText$}", article.BodyText);}
				if(data.IndexOf("{$Article.Category$}") > -1){data = data.Replace("{$Article.Category$}", article.Category);}
				if(data.IndexOf("{$Article.Author$}") > -1){data = data.Replace("{$Article.Author$}", article.Author);}
				if(data.IndexOf("{$Article.AuthorNickname$}") > -1){data = data.Replace("{$Article.AuthorNickname$}", article.AuthorNickname);}
				if(data.IndexOf("{$Article.AuthorEmail$}") > -1){data = data.Replace("{$Article.AuthorEmail$}", article.AuthorEmail);}
				if(data.IndexOf("{$Article.AuthorURL$}") > -1){data = data.Replace("{$Article.AuthorURL$}", article.AuthorUrl);}
				if(data.IndexOf("{$Article.AuthorUrl$}") > -1){data = data.Replace("{$Article.AuthorUrl$}", article.AuthorUrl);}
				if(data.IndexOf("{$Article.CreateDate$}") > -1){data = data.Replace("{$Article.CreateDate$}", MiscUtil.DateToRFC822String(article.CreateDate, true));}
				if(data.IndexOf("{$Article.ModifyDate$}") > -1){data = data.Replace("{$Article.ModifyDate$}", MiscUtil.DateToRFC822String(article.ModifyDate, true));}
				if(data.IndexOf("{$Article.PublishDate$}") > -1){data = data.Replace("{$Article.PublishDate$}", MiscUtil.DateToRFC822String(article.PublishDate, true));}
				if(data.IndexOf("{$Article.Id$}") > -1){data = data.Replace("{$Article.Id$}", article.Id);}
				if(data.IndexOf("{$Article.Description$}") > -1){data = data.Replace("{$Article.Description$}", article.Description);}
				if(data.IndexOf("{$Article.Language$}") > -1){data = data.Replace("{$Article.Language$}", article.Language);}
				if(data.IndexOf("{$Article.Significance$}") > -1){data = data.Replace("{$Article.Significance$}", article.Significance);}
				if(data.IndexOf("{$Article.URL$}") > -1){data = data.Replace("{$Article.URL$}", article.Url);}
				if(data.IndexOf("{$Article.Url$}") > -1){data = data.Replace("{$Article.Url$}", article.Url);}
				if(data.IndexOf("{$BlogItemArchiveFileName$}") > -1){data = data.Replace("{$BlogItemArchiveFileName$}", article.Url);}
			}

			if(drop != null)
			{
				// The Plop names are aliases filled with the same drop values as the Drop names.
				if(data.IndexOf("{$Drop.DropId$}") > -1){data = data.Replace("{$Drop.DropId$}", drop.Id);}
				if(data.IndexOf("{$Plop.PlopId$}") > -1){data = data.Replace("{$Plop.PlopId$}", drop.Id);}
				
				if(data.IndexOf("{$Drop.DropName$}") > -1){data = data.Replace("{$Drop.DropName$}", drop.Name);}
				if(data.IndexOf("{$Drop.Name$}") > -1){data = data.Replace("{$Drop.Name$}", drop.Name);}
				if(data.IndexOf("{$Plop.PlopName$}") > -1){data = data.Replace("{$Plop.PlopName$}", drop.Name);}
				if(data.IndexOf("{$Plop.Name$}") > -1){data = data.Replace("{$Plop.Name$}", drop.Name);}

				if(data.IndexOf("{$Drop.URL$}") > -1){data = data.Replace("{$Drop.URL$}", drop.Url);}
				if(data.IndexOf("{$Drop.Url$}") > -1){data = data.Replace("{$Drop.Url$}", drop.Url);}
				if(data.IndexOf("{$Plop.URL$}") > -1){data = data.Replace("{$Plop.URL$}", drop.Url);}
				if(data.IndexOf("{$Plop.Url$}") > -1){data = data.Replace("{$Plop.Url$}", drop.Url);}
				
				if(data.IndexOf("{$Drop.Description$}") > -1){data = data.Replace("{$Drop.Description$}", drop.Description);}
				if(data.IndexOf("{$Plop.Description$}") > -1){data = data.Replace("{$Plop.Description$}", drop.Description);}

				if(data.IndexOf("{$Drop.Author$}") > -1){data = data.Replace("{$Drop.Author$}", drop.Author);}
				if(data.IndexOf("{$Drop.AuthorNickname$}") > -1){data = data.Replace("{$Drop.AuthorNickname$}", drop.AuthorNickname);}
				if(data.IndexOf("{$Drop.AuthorEmail$}") > -1){data = data.Replace("{$Drop.AuthorEmail$}", drop.AuthorEmail);}
				if(data.IndexOf("{$Drop.AuthorUrl$}") > -1){data = data.Replace("{$Drop.AuthorUrl$}", drop.AuthorUrl);}

				// Blog URL placeholders are filled only outside General context, and they fall
				// back to the drop's owner blog when no blog is given.
				if(context != TemplateContext.General)
				{
					if(blog != null)
					{
						if(data.IndexOf("{$Blog.URL$}") > -1){data = data.Replace("{$Blog.URL$}", blog.Url);}
						if(data.IndexOf("{$Blog.Url$}") > -1){data = data.Replace("{$Blog.Url$}", blog.Url);}
					}
					else
					{
						if(data.IndexOf("{$Blog.URL$}") > -1){data = data.Replace("{$Blog.URL$}", drop.OwnerBlog.Url);}
						if(data.IndexOf("{$Blog.Url$}") > -1){data = data.Replace("{$Blog.Url$}", drop.OwnerBlog.Url);}
					}
				}
			}

			if(blog != null)
			{
				if(data.IndexOf("{$Blog.Id$}") > -1){data = data.Replace("{$Blog.Id$}", blog.Id);}
				if(data.IndexOf("{$Blog.Title$}") > -1){data = data.Replace("{$Blog.Title$}", blog.Name);}
				if(data.IndexOf("{$Blog.Name$}") > -1){data = data.Replace("{$Blog.Name$}", blog.Name);}
				if(data.IndexOf("{$Blog.Description$}") > -1){data = data.Replace("{$Blog.Description$}", blog.Description);}
				if(data.IndexOf("{$Blog.Author$}") > -1){data = data.Replace("{$Blog.Author$}", blog.Author);}
				if(data.IndexOf("{$Blog.AuthorNickname$}") > -1){data = data.Replace("{$Blog.AuthorNickname$}", blog.AuthorNickname);}
				if(data.IndexOf("{$Blog.AuthorEmail$}") > -1){data = data.Replace("{$Blog.AuthorEmail$}", blog.AuthorEmail);}
				if(data.IndexOf("{$Blog.AuthorUrl$}") > -1){data = data.Replace("{$Blog.AuthorUrl$}", blog.AuthorUrl);}
			}

			if(context != TemplateContext.General)
			{
				if(drop != null)
				{
					// The final pass over the whole page (index -1) has no archive item of its own.
					if(context == TemplateContext.ArchiveIndex && (int)articleIndex > -1)
					{
						// The archive position passed by ExecTemplate selects the entry;
						// articleIndex must be a boxed int here because it is unboxed.
						DescribedString val = ArchiveIndexItems[(int)articleIndex];
						string ITEMARCHIVEFILENAME = MiscUtil.GetFileName(((DescribedString)val).Value);
						string PATH = ((DescribedString)val).Value;
						string NAME = ((DescribedString)val).Type;
						string FILENAME = MiscUtil.GetFileName(((DescribedString)val).Value);
						string LINK = ((DescribedString)val).Name;

						if(data.IndexOf("{$BlogArchivePath$}") > -1){data = data.Replace("{$BlogArchivePath$}", PATH);}
						if(data.IndexOf("{$BlogArchiveName$}") > -1){data = data.Replace("{$BlogArchiveName$}", NAME);}
						if(data.IndexOf("{$BlogArchiveFileName$}") > -1){data = data.Replace("{$BlogArchiveFileName$}", FILENAME);}
						if(data.IndexOf("{$BlogArchiveLink$}") > -1){data = data.Replace("{$BlogArchiveLink$}", LINK);}
						if(data.IndexOf("{$Archive.Url$}") > -1){data = data.Replace("{$Archive.Url$}", LINK);}
					}
					else
					{
						// Outside an archive item, archive placeholders take the drop's current
						// archive values; this branch fills {$BlogArchiveUrl$}, while the item
						// branch fills {$Archive.Url$}.
						if(data.IndexOf("{$BlogArchivePath$}") > -1){data = data.Replace("{$BlogArchivePath$}", drop.Template_BlogArchivePath);}
						if(data.IndexOf("{$BlogArchiveName$}") > -1){data = data.Replace("{$BlogArchiveName$}", drop.Template_BlogArchiveName);}
						if(data.IndexOf("{$BlogArchiveFileName$}") > -1){data = data.Replace("{$BlogArchiveFileName$}", drop.Template_BlogArchiveFileName);}
						if(data.IndexOf("{$BlogArchiveLink$}") > -1){data = data.Replace("{$BlogArchiveLink$}", drop.Template_BlogArchiveLink);}
						if(data.IndexOf("{$BlogArchiveUrl$}") > -1){data = data.Replace("{$BlogArchiveUrl$}", drop.Template_BlogArchiveLink);}
					}
				}
			}
			return data;
		}


		#endregion

		#region " BlogObjects "

		/// <summary>
		/// Created with the object and exposed read-only, so it is never null; FillVars walks it on
		/// every call.
		/// </summary>
		private DescribedStringCollection customTags = new DescribedStringCollection();
		public Galvirel.Collections.DescribedStringCollection CustomTags
		{
			get
			{
				return customTags;
			}
		}

		#endregion

		#region " Events "

		public delegate void IntegerEventHandler(object sender, Template.IntegerEventArgs e);
		/// <summary>
		/// Carries a whole percent from 0 up to below 100.
		/// </summary>
		public class IntegerEventArgs
		{
			public int Value;
			public IntegerEventArgs(int i){Value = i;}
		}
		/// <summary>
		/// Stays null with no subscribers, which ExecTemplate checks before raising progress.
		/// </summary>
		private IntegerEventHandler bIntegerEvent;
		public event IntegerEventHandler ArticleListProgress
		{
			add{bIntegerEvent += value;}
			remove{bIntegerEvent -= value;}
		}
		
		#endregion
	}
}

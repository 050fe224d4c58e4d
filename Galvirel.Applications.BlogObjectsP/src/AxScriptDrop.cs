using System;
using System.Collections;
using System.Xml;

using Galvirel.Applications.BlogObjects.Publishing.WinForms;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops
{
	/// <remarks>
	/// 	<para>The <see cref="AxScriptDrop"/> drop represents a drop whose core functionality is expressed entirely as 
	///   a script rather than hardcoded in .Net. The drop implements two scripted functions by default - <em>PublishBlog</em> and <em>PublishArticle</em>. By editing the contents of these scripts through the UI of the BlogObjects client the user can completely customize the drops behavior. If the scripts are not modified, BlogObjects simply generates a static HTML file locally with no remote publishing.</para>
	///  <para>
	///   <b>Custom Drop Publishing Logic with PublishBlog and PublishArticle.</b><br/>
	///   In reality, the <see cref="Galvirel.Applications.BlogObjects.Script"/> system and this pluggable drop allow you to implement and store <em>custom publishing logic inside the blog file itself</em> without creating a separate DLL.  This event-based arrangement works quite well, combining drop-specific functionality (e.g. FTPing with a specific authentication protocol), with global functionality (e.g. global navigation).</para>
	/// </remarks>
	public class AxScriptDrop : Drop
	{
		public AxScriptDrop(Blog blog, XmlNode dropNode):base(blog,dropNode)
		{
			// Type is forced on every load, whatever the drop's stored node says.
			SetSetting("type","AXScript");
			ConfigFormClass = typeof(Publishing.Drops.WinForms.AxScriptDropConfigForm);
			
			bUsesConfigUI = true;
			SupportList["PublishBlog"]=true;
			SupportList["PublishArticle"]=true;
			SupportList["CustomTemplates"]=true;
			SupportList["Synchronize"]=true;
			// Locked so these two entries stay in the drop's script set while users edit their
			// bodies.
			Scripts["PublishBlog"].Locked=true;
			Scripts["PublishArticle"].Locked=true;
		}

		public override string DefaultName{get{return "ActiveX Scripted Drop";}}

		public override PublishMode DefaultPublishMode{get{return PublishMode.NewModified;}}

		private string[] suppScripts = null;

		public override string[] SupportedScripts
		{
			get
			{
				// Built once and cached; later changes to the base list are not seen.
				if(suppScripts == null)
				{
					System.Collections.ArrayList al = new System.Collections.ArrayList();
					for(int i=0;i< base.SupportedScripts.Length;i++)
						al.Add(base.SupportedScripts.GetValue(i));
					al.Add("PublishBlog");
					al.Add("PublishArticle");
					al.Add("Synchronize");
					suppScripts = (string[])al.ToArray(typeof (string));
				}
				return suppScripts;
			}
		}

		/// <summary>
		/// The script version of this drop.
		/// </summary>
		[UIProperty("version","Version","decimal")]
		public double Version
		{
			get
			{
				string v=Settings["version"];
				// Keeps one decimal point. Each later part is parsed as an integer and appended,
				// so "1.02.3" becomes "1.23" and then 1.23. A non-numeric part throws.
				string [] vers = v.Split('.');
				if(vers.Length > 2)
				{
					v = vers.GetValue(0).ToString()+".";
					for(int i=1;i<vers.Length;i++)
					{
						v+=Int64.Parse(vers.GetValue(i).ToString()).ToString();
					}
				}
				// Version must always be a fleaking number, otherwise we crash.
				return Double.Parse(v);
			}
			// Written in the current culture's format, which Double.Parse reads back in the same
			// culture.
			set{Settings["version"]=value.ToString();}
		}

		/// <summary>
		/// The author of the drop.
		/// </summary>
		[UIProperty("creator","Creator","string")]
		public string Creator
		{
			get
			{
				return Settings["creator"];
			}
			set
			{
				Settings["creator"]=value;
			}
		}

		public override PostResult PublishArticle(Article article, PublishMode publishMode)
		{

			// Started is always raised, even when no script runs.
			RaisePublishArticleStarted(publishMode,article);

			Script s = Scripts["PublishArticle"];
			// Runs only when both the language and the body are non-blank; otherwise publishing
			// does nothing beyond the events.
			if(s.Language.Trim()!="" && s.Value.Trim()!="")
			{
				LogEventHandler scriptLogEvHandler= new LogEventHandler(Script_PublishArticleLogEvent);
				// Attached only for this call, so log events from other runs of the same script
				// are not routed here.
				s.LogEvent += scriptLogEvHandler;
				s.Execute(Util.CommonScriptControl,OwnerBlog,(Drop) this,article,null,null);
				s.LogEvent -= scriptLogEvHandler;
			}

			bool urlAccessible = false;
			bool urlChecksOut=false;
			string finalUrl = "";
			string errorMessage="";
			// Always reported as Success with an empty URL, whatever the script did; the
			// accessibility flags are false here.
			PostResult pr = new PostResult(PostResultType.ArticleDrop,(Drop) this,article,urlAccessible,urlChecksOut,finalUrl,errorMessage,new PostResult[0]);
			RaisePublishArticleStopped(pr,publishMode,article);
			return pr;
		}

		public override PostResult PublishBlog(PublishMode publishMode)
		{
			RaisePublishBlogStarted(publishMode);

			Script s = Scripts["PublishBlog"];
			if(s.Language.Trim()!="" && s.Value.Trim()!="")
			{
				LogEventHandler scriptLogEvHandler= new LogEventHandler(Script_PublishBlogLogEvent);
				s.LogEvent += scriptLogEvHandler;
				s.Execute(Util.CommonScriptControl,OwnerBlog,(Drop) this,null,null,null);
				s.LogEvent -= scriptLogEvHandler;
			}

			// Unlike articles, the blog result reports the URL as accessible and checked.
			bool urlAccessible = true;
			bool urlChecksOut=true;
			string finalUrl = "";
			string errorMessage="";
			PostResult pr = new PostResult(PostResultType.BlogDrop,(Drop) this,null,urlAccessible,urlChecksOut,finalUrl,errorMessage,new PostResult[0]);
			RaisePublishBlogStopped(pr,publishMode);
			return pr;
		}

		public override void Synchronize()
		{
			RaiseSynchronizeStarted();

			Script s = Scripts["Synchronize"];
			if(s.Language.Trim()!="" && s.Value.Trim()!="")
			{
				// Uses the blog handler, so Info messages from synchronizing show as blog
				// progress.
				LogEventHandler scriptLogEvHandler= new LogEventHandler(Script_PublishBlogLogEvent);
				s.LogEvent += scriptLogEvHandler;
				s.Execute(Util.CommonScriptControl,OwnerBlog,(Drop) this,null,null,null);
				s.LogEvent -= scriptLogEvHandler;
			}

			RaiseSynchronizeStopped();
		}

		private void Script_PublishBlogLogEvent(object sender, LogEventArgs e)
		{
			// Info messages become progress at a fixed 50; all other severities go to the log.
			if(e.LogEventSeverity == Util.LogEventSeverity.Info)
			{
				RaisePublishBlogProgress(e.Message,50, this, sender,  e);
			}
			else
			{
				Log(e.Message,e.Function,e.LogLevel,e.LogEventSeverity);
			}
		}

		private void Script_PublishArticleLogEvent(object sender, LogEventArgs e)
		{
			if(e.LogEventSeverity == Util.LogEventSeverity.Info)
			{
				RaisePublishArticleProgress(e.Message,50, this, sender,  e);
			}
			else
			{
				Log(e.Message,e.Function,e.LogLevel,e.LogEventSeverity);
			}
		}
	}
}

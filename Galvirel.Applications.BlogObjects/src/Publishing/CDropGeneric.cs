/*
 * Describes a drop with no remote service behind it: its supported template, script and language
 * lists are empty, and its remote import, post, template, script, publish, count, category and
 * upload members throw NotSupportedException. The constructor passes the blog and its XML
 * configuration node to the Drop base class, and DefaultPublishMode returns the base value
 * unchanged. RemovePosts is the only member that combines others, calling RemoveRemotePost once
 * per article.
 */
using System;
using System.Xml;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	/// <summary>
	/// Generic drop that supports no remote operations.
	/// </summary>
	public class CDropGeneric:Drop
	{
		// Return asset templates supported by the service
		public override string[] SupportedTemplates
		{
			get
			{
				// An array initializer allocates a new empty array on each get, so callers see no
				// supported templates and share no instance with each other.
				string [] x={};
				return x;
			}
		}
        
		// Return scripts supported by the service
		public override string[] SupportedScripts
		{
			get
			{
				string [] x={};
				return x;
			}
		}

		// Return scripting languages supported by the service in template/asset processing
		public override string[] SupportedTemplateLanguages
		{ 
			get
			{
				string [] x={};
				return x;
			} 
		}

		public CDropGeneric(Blog blog, XmlNode dropNode) : base(blog, dropNode)
		{
			bUsesConfigUI = false;
		}
		public override void ImportRecentPosts(int numPosts) {throw new System.NotSupportedException();}
		public override void ImportAllPosts() {throw new System.NotSupportedException();}
		public override PostResult PostArticle(Article Article, bool Publish){throw new System.NotSupportedException();}
		public override PostResult UpdatePost(Article Article, bool Publish){throw new System.NotSupportedException();}
		public override bool RemoveRemotePost(Article Article, bool Republish){throw new System.NotSupportedException();}
		/// <summary>
		/// Removes every article except the last with republishing turned off, stopping and
		/// returning false at the first failure, then removes the last one passing Republish, so at
		/// most one republish happens. With three articles, indices 0 and 1 go with false and index
		/// 2 with Republish.
		/// </summary>
		public override bool RemovePosts(Article[] Articles, bool Republish)
		{
			bool failedOperation = false;
			//if one fails don't try and get the rest - just stop now...
			for (int i=0; i<Articles.Length-1; i++)
			{
				if (! RemoveRemotePost(Articles[i], false))
				{
					failedOperation = true;
					break;
				}
			}
			if (failedOperation)
			{
				return false;
			}
			return RemoveRemotePost(Articles[Articles.Length-1],Republish);
		}
		public override bool RemoveRemoteTemplate(string templateName){throw new System.NotSupportedException();}
		public override Template GetRemoteTemplate(string templateName){throw new System.NotSupportedException();}
		public override Template[] GetRemoteTemplates(){throw new System.NotSupportedException();}
		public override void SetRemoteTemplate(Template template){throw new System.NotSupportedException();}
		public override bool RemoveRemoteScript(string scriptName){throw new System.NotSupportedException();}
		public override Script GetRemoteScript(string scriptName){throw new System.NotSupportedException();}
		public override Script[] GetRemoteScripts(){throw new System.NotSupportedException();}
		public override void SetRemoteScript(Script script){throw new System.NotSupportedException();}
		public override PostResult PublishBlog(Drop.PublishMode publishMode){throw new System.NotSupportedException();}
		public override PostResult PublishArticle(Article Article, Drop.PublishMode publishMode){throw new System.NotSupportedException();}
		/// <summary>
		/// Adds no behaviour of its own; the default publish mode comes straight from the base
		/// drop.
		/// </summary>
		public override Drop.PublishMode DefaultPublishMode{get{return base.DefaultPublishMode;}}
		public override int GetRemotePostCount()
		{
			throw new System.NotSupportedException();
		}
		public override Category[] GetRemoteBlogCategories()
		{
			throw new System.NotSupportedException();
		}
		public override Category[] GetRemoteArticleCategories(Article postedArticle)
		{
			throw new System.NotSupportedException();
		}
		public override string SetRemoteObject(UploadObject obj)
		{
			throw new System.NotSupportedException();
		}
	}
}

using System;
using System.Collections;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects
{
	/// <summary>
	/// A value type: copies share the inner result collection and the object references, so
	/// changing one copy's InnerResults is seen by the others.
	/// </summary>
	public struct PostResult
	{
		/// <summary>
		/// Describes the action that "generated" this PostResult object.
		/// </summary>
		public PostResultType Type;

		/// <summary>
		/// Specifies success of posting.
		/// </summary>
		public bool PostSuccess;

		/// <summary>
		/// Specifies success of publishing.
		/// </summary>
		public bool PublishSuccess;


		/// <summary>
		/// Provides (translated) more-information about success or failure, for posting, publishing,
		/// and inner results.
		/// </summary>
		public string Details;

		/// <summary>
		/// Specifies the ID that was assigned to the article when one was created. Could be the empty string.
		/// </summary>
		public string PostId;

		/// <summary>
		/// Specifies the drop this result had occurred on. May be null.
		/// </summary>
		public Drop Drop;

		/// <summary>
		/// Specifies the blog this result occurred in. May be null.
		/// </summary>
		public Blog Blog;

		/// <summary>
		/// Specifies the article this result applies to. May be null.
		/// </summary>
		public Article Article;

		/// <summary>
		/// Specifies the result of actions within this action.
		/// </summary>
		private PostResultCollection results;
		
		/// <summary>
		/// Notifies whether the user requested to cancel the job at any time.
		/// </summary>
		public bool UserCancel;

		public override string ToString()
		{
			string m = "";
			if (PostSuccess) {
				m = "+Post";
			} else {
				m = "-Post";
			}

			if (PublishSuccess) {
				m += "+Publish";
			} else {
				m += "-Publish";
			}

			// A null Details also passes this test and appends an empty quoted string.
			if (Details != "") {
				m += "; \"" + Details + "\"";
			}

			// Example output: "+Post-Publish; \"Saved\" (Post)", where the last part is the Type
			// name.
			m += " (" + Type.ToString() + ")";

			return m;
		}

		public PostResultCollection InnerResults
		{
			get {return this.results;}
		}

		//
		// Constructors
		//
		public PostResult(PostResultType type, Drop drop, Article article, bool postSuccess, bool publishSuccess, string postId, string details, params PostResult[] innerResults)
		{
			this.Type = type;
			this.Drop = drop;
			this.Article = article;
			this.Blog = null;
			// Blog comes from the article first and from the drop only when there is no article;
			// both null leaves it null.
			if (article != null) {
				this.Blog = article.OwnerBlog;
			} else if (drop != null) {
				this.Blog = drop.OwnerBlog;
			}
			this.PostSuccess = postSuccess;
			this.PublishSuccess = publishSuccess;
			this.Details = details;
			this.PostId = postId;
			this.results = new PostResultCollection(innerResults);
			UserCancel = false;
		}

		/// <summary>
		/// Same as the first constructor, except that it records whether the user cancelled.
		/// </summary>
		public PostResult(PostResultType type, Drop drop, Article article, bool postSuccess, bool publishSuccess, string postId, string details, bool usercancel, params PostResult[] innerResults)
		{
			this.Type = type;
			this.Drop = drop;
			this.Article = article;
			this.Blog = null;
			if (article != null) {
				this.Blog = article.OwnerBlog;
			} else if (drop != null) {
				this.Blog = drop.OwnerBlog;
			}
			this.PostSuccess = postSuccess;
			this.PublishSuccess = publishSuccess;
			this.Details = details;
			this.PostId = postId;
			this.results = new PostResultCollection(innerResults);
			UserCancel = usercancel;
		}

		public PostResult(PostResultType type, Drop drop, Article article, bool postSuccess, bool publishSuccess, string postId, string details, ArrayList innerResults)
		{
			this.Type = type;
			this.Drop = drop;
			this.Blog = null;
			this.Article = article;
			if (article != null) {
				this.Blog = article.OwnerBlog;
			} else if (drop != null) {
				this.Blog = drop.OwnerBlog;
			}
			this.PostSuccess = postSuccess;
			this.PublishSuccess = publishSuccess;
			this.Details = details;
			this.PostId = postId;
			// Every element of the list must be a PostResult, or ToArray throws
			// InvalidCastException.
			this.results = new PostResultCollection((PostResult[])innerResults.ToArray(typeof(PostResult)));
			UserCancel = false;
		}
		public PostResult(PostResultType type, Drop drop, Article article, bool postSuccess, bool publishSuccess, string postId, string details, PostResultCollection innerResults)
		{
			this.Type = type;
			this.Drop = drop;
			this.Blog = null;
			this.Article = article;
			if (article != null) {
				this.Blog = article.OwnerBlog;
			} else if (drop != null) {
				this.Blog = drop.OwnerBlog;
			}
			this.PostSuccess = postSuccess;
			this.PublishSuccess = publishSuccess;
			this.Details = details;
			this.PostId = postId;
			// The given collection is kept by reference, not copied.
			this.results = innerResults;
			UserCancel = false;
		}

		// Clone+additional inner results
		public PostResult(PostResultType type, PostResult clone, params PostResult[] innerResults)
		{
			// Takes everything but UserCancel and the inner results from the source, so its cancel
			// flag is reset to false.
			this.Type = type;
			this.Drop = clone.Drop;
			this.Blog = clone.Blog;
			this.Article = clone.Article;
			this.PostSuccess = clone.PostSuccess;
			this.PublishSuccess = clone.PublishSuccess;
			this.Details = clone.Details;
			this.PostId = clone.PostId;
			this.results = new PostResultCollection(innerResults);
			UserCancel = false;
		}

	}
}

/*
 * Holds a blog post category for XmlRpc data as four public string fields, with constructor
 * overloads that fill whichever values the caller has and set the rest to empty strings.
 */
namespace Galvirel.Applications.BlogObjects {
	using System.Xml.Serialization;
	using System.Web.Mail;
	using System.Security.Cryptography;
	using System.Reflection.Emit;
	using System.Resources;

	/// <summary>
	///	Main "data" type for XmlRpc data that encapsulates a category of a blog post
	/// </summary>
	public struct Category {
		public string Id;
		public string Description;
		public string HtmlUrl;
		public string RssUrl;
		public Category(string catId, string catDesc, string htmlUrl, string rssUrl) {
			Id = catId;
			Description = catDesc;
			HtmlUrl = htmlUrl;
			RssUrl = rssUrl;
		}
		/// <summary>
		/// A struct constructor must assign every field before it returns, so these empty-string
		/// assignments cannot be dropped.
		/// </summary>
		public Category(string catDesc) {
			Id = "";
			Description = catDesc;
			HtmlUrl = "";
			RssUrl = "";
		}
		public Category(string catId, string catDesc) {
			Id = catId;
			Description = catDesc;
			HtmlUrl = "";
			RssUrl = "";
		}
		public Category(string catDesc, string htmlUrl, string rssUrl) {
			Description = catDesc;
			HtmlUrl = htmlUrl;
			RssUrl = rssUrl;
			Id = "";
		}
	}
}

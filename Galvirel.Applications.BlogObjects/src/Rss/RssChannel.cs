/*
 * Wraps the channel element of an RssDocument's XML and exposes its RSS 2.0 fields as properties
 * that read and write that element directly, so each change lands in the owning document at once.
 * The constructor locates /rss/channel, refuses RDF documents, and creates missing rss and channel
 * elements. Most string setters treat the marker value __BLOGOBJECTS_REMOVE_VALUE as a request to
 * clear or delete the field. Sub-objects such as the cloud, image, categories and items are
 * created lazily and cached. Some setters also update the image or item sources that still mirror
 * the old channel values.
 */
using System;
using System.Globalization;
using System.Xml;

using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Collections;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	/// This class models a channel as represented by an RSS document.
	/// </summary>
	public class RssChannel{
		/// <summary>
		/// Kept so the Language getter can reach the document's namespace manager for the dc:
		/// prefix.
		/// </summary>
		private RssDocument ownerDocument;

		/// <summary>
		/// The channel element every property reads and writes; after successful construction it is
		/// never null.
		/// </summary>
		protected XmlNode InnerChannelNode;
		/// <summary>
		/// These wrappers stay null until their property is first read, and that same instance is
		/// returned on every later read.
		/// </summary>
		protected RssChannelCloud InnerChannelCloud=null;
		private RssChannelTextInput InnerChannelTextInput=null;
		private RssChannelImage InnerChannelImage=null;
		private RssChannelSkipHoursList InnerChannelSkipHours=null;
		private RssChannelSkipDaysList InnerChannelSkipDays=null;
		private RssCategoryList InnerCategoryList=null;
							
		private RssItemList itemsList=null;
					
		#region .Public enum RssLanguage.
		/// <summary>
		/// Member names are RSS language codes with hyphens written as underscores, and their order
		/// must match the RssLanguages array, which is indexed by each member's numeric value.
		/// </summary>
		public enum RssLanguage{
			af,sq,eu,be,bg,ca,zh_cn,zh_tw,hr,cs,da,nl,nl_be,nl_nl,en,en_au,en_bz,en_ca,en_ie,en_jm,en_nz,en_ph,
			en_za,en_tt,en_gb,en_us,en_zw,et,fo,fi,fr,fr_be,fr_ca,fr_fr,fr_lu,fr_mc,fr_ch,gl,gd,de,de_at,de_de,
			de_li,de_lu,de_ch,el,haw,hu,is__,in__,ga,it,it_it,it_ch,ja,ko,mk,no,pl,pt,pt_br,pt_pt,ro,
			ro_mo,ro_ro,ru,ru_mo,ru_ru,sr,sk,sl,es,es_ar,es_bo,es_cl,es_co,es_cr,es_do,es_ec,es_sv,es_gt,es_hn,es_mx,
			es_ni,es_pa,es_py,es_pe,es_pr,es_es,es_uy,es_ve,sv,sv_fi,sv_se,tr,uk
		}
		#endregion

		#region .Constructor & Destructor.
		internal RssChannel(RssDocument rssDocument){
			this.ownerDocument=rssDocument;

			// The path is absolute, so only a channel directly under an rss root element is found.
			this.InnerChannelNode = rssDocument.XmlDocument.SelectSingleNode("/rss/channel");
			if(this.InnerChannelNode==null){
				// Any exception from this lookup is swallowed, leaving the node null so the
				// document is treated as not RDF.
				try{
					this.InnerChannelNode = rssDocument.XmlDocument.SelectSingleNode("//rdf:RDF", rssDocument.XmlNamespace);
				}catch{}
				if(this.InnerChannelNode!=null){
					// An RDF root makes construction fail instead of building a channel inside it.
					throw new Exception("This is an RDF (RSS 1.0) document, not an RSS 2.0 document. RDF parsers can usually handle RSS 2.0 documents, but RSS 2.0 parsers (like this version of PowerBlog) are not necessarily able to parse RDF documents, as they are namespace-based and tend to be far more complex. In any case, this document cannot be parsed. Please provide an RSS 2.0 document.");
				}
			}
			if(this.InnerChannelNode==null){
				XmlNode ch = rssDocument.XmlDocument.CreateElement("channel");
				// Selected from the document node, this matches rss only as the root element.
				XmlNode rss = rssDocument.XmlDocument.SelectSingleNode("rss");
				if(rss==null){
					rss = rssDocument.XmlDocument.CreateElement("rss");
					// Without an rss root the whole document is reloaded as a single empty rss
					// element, discarding earlier content. The element just created was never
					// attached, so the loaded one is selected again.
					rssDocument.XmlDocument.LoadXml(rss.OuterXml);
					rss = rssDocument.XmlDocument.SelectSingleNode("rss");
				}
				rss.AppendChild(ch);
				this.InnerChannelNode = ch;
			}
		}
		#endregion

		public RssDocument OwnerDocument{
			get{
				return this.ownerDocument;
			}
		}
		protected internal XmlNode ChannelNode{
			get{
				return this.InnerChannelNode;
			}
		}

		/// <summary>
		/// Both sides non-null compare by the wrapped XmlNode instance, so two RssChannel objects
		/// over one element are ==. Otherwise the result is true only when both are null. Equals
		/// and GetHashCode keep the wrapper's own reference identity, so == and Equals can
		/// disagree.
		/// </summary>
		public static bool operator ==(RssChannel a, RssChannel b){
			if((object)a!=null && (object)b!=null){
				return a.ChannelNode == b.ChannelNode;
			}else{
				return Object.Equals(a, b);
			}
		}

		public static bool operator !=(RssChannel a, RssChannel b){
			if((object)a!=null && (object)b!=null){
				return a.ChannelNode != b.ChannelNode;
			}else{
				return !Object.Equals(a, b);
			}
		}

		public override bool Equals(object obj){
			return base.Equals (obj);
		}

		public override int GetHashCode(){
			return base.GetHashCode ();
		}

		#region .Public Properties.
		/// <summary>Gets/sets the channel title-string.</summary>
		public string Title{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "title").InnerText;
			}
			set{
				// The marker empties the title element instead of storing the marker text.
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "title").InnerText = "";
				}else{
					// The old title is captured so the image is renamed only while it still
					// mirrors the channel. Testing the cached field instead of Image avoids
					// creating an image element as a side effect.
					string oldTitle = this.Title;
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "title").InnerText = value;
					if(this.InnerChannelImage!=null && this.Image.Link==this.Link && this.Image.Title==oldTitle){
						this.Image.Title=value;
					}
				}
			}
		}
		/// <summary>Gets/sets the link to the site to which this channel belongs.</summary>
		public string Link{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "link").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "link").InnerText = "";
				}else{
					// Spaces in the old link become %20 before the comparison, so a link "a b"
					// matches an image link "a%20b"; the image title must also equal the current
					// channel title.
					string oldLink = this.Link.Replace(" ", "%20");
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "link").InnerText = value;
					if(this.InnerChannelImage!=null && this.Image.Link==oldLink && this.Image.Title==this.Title){
						this.Image.Link=value;
					}
				}
			}
		}
		/// <summary>Gets/sets the URL to the RSS document.</summary>
		public string Source{
			get{
				// Stored as the src attribute of the channel element, not as a child element.
				return Galvirel.XmlUtil.GetXmlAttribute(this.ChannelNode, "src");
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					if(this.ChannelNode.Attributes["src"]!=null){
						this.ChannelNode.Attributes.Remove(this.ChannelNode.Attributes["src"]);
					}
				}else{
					string oldSource = this.Source;
					Galvirel.XmlUtil.SetXmlAttribute(this.ChannelNode, "src", value);
					// Items whose source still has the channel description and the old URL move to
					// the new URL; an exception from one item is swallowed so the rest are still
					// visited.
					for(int i=0; i<this.Items.Count;i++){
						try{
							RssItem item = this.Items[i];
							if(item.Source.Description==this.Description && item.Source.Url==oldSource){
								item.Source.Url = value;
							}
						}catch{}
					}
				}
			}
		}
		/// <summary>Gets/sets the sentence describing this channel.</summary>
		public string Description{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "description").InnerText;
			}
			set{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE"){
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "description").InnerText="";
				}else{
					string oldDescription = this.Description;
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "description").InnerText = value;
					// Items whose source has the old description and the channel link get the new
					// one. There is no catch per item here, so an exception ends the loop after
					// the channel text has already changed.
					for(int i=0; i<this.Items.Count; i++){
						RssItem item = this.Items[i];
						if(item.Source.Description==oldDescription && item.Source.Url==this.Link){
							item.Source.Description=value;
						}
					}
				}
			}
		}
		/// <summary>Gets/sets the language of this channel.</summary>
		public RssLanguage Language{
			get{
				string ret = Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "language").InnerText;
				// An empty language element falls back to a dc:language child. If neither yields a
				// code, the empty string reaches GetRssLanguageByCode and Enum.Parse throws.
				if(ret==""){
					XmlNode n = this.ChannelNode.SelectSingleNode("dc:language", this.OwnerDocument.XmlNamespace);
					if(n != null){
						string lang = n.InnerText;
						return RssChannel.GetRssLanguageByCode(lang);
					}
				}
				return RssChannel.GetRssLanguageByCode(ret);
			}
			set{
				// The member is written as its hyphenated code; en_gb is stored as en-gb.
				string s = RssChannel.GetRssLanguageCode(value);
				Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "language").InnerText = s;
			}
		}
		/// <summary>Gets/sets the language of this channel by language codes as defined by
		/// RSS 2.0 (ref: http://backend.userland.com/stories/storyReader$16).</summary>
		/// <remarks>Should conform to language codes. For a full listing of language codes, please
		/// see http://www.w3.org/WAI/ER/IG/ert/iso639.htm (select ISO639-1).</remarks>
		public string LanguageCode{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "language").InnerText;
			}
			set{
				// The marker deletes the language element outright rather than emptying it.
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("language"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "language").InnerText=value;
				}
			}
		}
		/// <summary>Returns the code of a language according to RSS code standards.</summary>
		public static string GetRssLanguageCode(RssLanguage rl){
			// The double underscore is removed first, so is__ gives is rather than is--; then
			// en_us gives en-us.
			return rl.ToString().Replace("__", "").Replace("_", "-");
		}
		/// <summary>Returns a language from a given RSS language code.</summary>
		public static RssLanguage GetRssLanguageByCode(string code){
			// Hyphens map back to underscores and matching ignores case, so en-US resolves to
			// en_us; a code that names no member makes Enum.Parse throw.
			code = code.Replace("-", "_");
			// The bare codes is and in are C# keywords, so their members carry a __ suffix.
			if(code=="is"){
				code="is__";
			}
			if(code=="in"){
				code="in__";
			}
			Type t = typeof(RssLanguage);
			RssLanguage lang = (RssLanguage)Enum.Parse(t, code, true);
			return lang;
		}
		/// <summary>
		/// Returns the description of a language by the code given in the parameter <c>rl</c>.
		/// </summary>
		public static string GetRssLanguageDescription(RssLanguage rl){
			// Both the enum and the array hold 96 entries in the same order, so en_us, value 25,
			// yields English (United States).
			return (string)RssChannel.RssLanguages.GetValue((int)rl);
		}
		/// <summary>
		/// Returns the description of a language by the RSS-compliant code given in the
		/// parameter <c>s</c>.
		/// </summary>
		public static string GetRssLanguageDescription(string s){
			// Goes through the same parsing, so an unknown code throws before any lookup.
			RssLanguage rl = RssChannel.GetRssLanguageByCode(s);
			return (string)RssChannel.RssLanguages.GetValue((int)rl);
		}
		/// <summary>Gets/sets a copyright notice.</summary>
		public string Copyright{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "copyright").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("copyright"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "copyright").InnerText=value;
				}
			}
		}
		/// <summary>Gets/sets the channel's last build date and time.</summary>
		public DateTime LastBuildDate{
			get{
				return MiscUtil.ParseDateTime(this.LastBuildDateString);
			}
			set{
				// The system offset is turned into RFC 822 form; for example "05:30:00" becomes
				// "+0530", and "-08:00:00" becomes "-0800". The date part is written in RFC 822
				// form with the invariant culture.
				string offset = MiscUtil.SysDTOffset.ToString();
				offset = offset.Replace(":", "").Replace(" ","");
				// A leading + or - keeps the first five characters, and an unsigned offset gets a
				// + plus its first four characters.
				if(offset.Substring(0, 1)!="-"){
					if(offset.Substring(0, 1)=="+"){
						offset=offset.Substring(0, 5);
					}else{
						offset="+" + offset.Substring(0, 4);
					}
				}else{
					offset=offset.Substring(0, 5);
				}
				// The value is formatted as given, without conversion, and is always paired with
				// the system offset rather than one taken from the value.
				this.LastBuildDateString = value.ToString("ddd, dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " " + offset;
			}
		}
		/// <summary>Gets/sets the channel's last build date and time as an RFC 822-compliant string.</summary>
		public string LastBuildDateString{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "lastBuildDate").InnerText;
			}
			set{
				// The marker deletes the element; any other value, including an empty string, is
				// stored as text.
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("lastBuildDate"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "lastBuildDate").InnerText = value;
				}
			}
		}
		/// <summary>Get/sets a link to a document explaining the format of this RSS document.</summary>
		public string DocsUrl{
			get{
				string s = Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "docs").InnerText;
				if(s==""){
					// An empty docs element yields a fixed default URL on read only; nothing is
					// written into the document.
					return @"http://backend.userland.com/rss";
				}else{
					return s;
				}
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("docs"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "docs").InnerText = value;
				}
			}
		}
		/// <summary>Get/sets the name of the program that generated this RSS stream.</summary>
		public string Generator{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "generator").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("generator"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "generator").InnerText=value;
				}
			}
		}
		/// <summary>Gets/sets the email of the managing editor of this channel.</summary>
		public string ManagingEditor{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "managingEditor").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("managingEditor"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "managingEditor").InnerText=value;
				}
			}
		}
		/// <summary>Gets/sets the email of this channel's webmaster.</summary>
		public string WebMaster{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "webMaster").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("webMaster"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "webMaster").InnerText=value;
				}
			}
		}
		/// <summary>Gets/sets the publication date of this channel.</summary>
		public DateTime PublishDate{
			get{
				return MiscUtil.ParseDateTime(this.PublishDateString);
			}
			set{
				// Formatting is left to MiscUtil.DateToRFC822String, unlike LastBuildDate, which
				// builds its string in place.
				this.PublishDateString = MiscUtil.DateToRFC822String(value, true);
			}
		}
		/// <summary>Gets/sets the publication date of this channel as an RFC 822-compliant string.</summary>
		public string PublishDateString{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "pubDate").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("pubDate"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "pubDate").InnerText=value;
				}
			}
		}
		///<summary>How long this channel can be cached before a new copy is obtained,
		///given in minutes.</summary>
		public int TimeToLive{
			get{
				string s = Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "ttl").InnerText;
				// An empty ttl reads as 60 minutes; any other text that is not a number makes
				// int.Parse throw.
				if(s==""){
					s="60";
				}
				return int.Parse(s);
			}
			set{
				// Unlike the string fields, this setter has no removal marker.
				Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "ttl").InnerText = value.ToString();
			}
		}
		/// <summary>Gets the cloud node model.</summary>
		public RssChannelCloud Cloud{
			get{
				if(this.InnerChannelCloud==null){
					// When no cloud element exists, the wrapper's constructor prepends one, so the
					// first read can change the document.
					this.InnerChannelCloud = new RssChannelCloud(this);
				}
				return this.InnerChannelCloud;
			}
		}
		public RssChannelTextInput TextInput{
			get{
				if(this.InnerChannelTextInput==null){
					this.InnerChannelTextInput = new RssChannelTextInput(this);
				}
				return this.InnerChannelTextInput;
			}
		}
		/// <summary>Gets the image node/model.</summary>
		public RssChannelImage Image{
			get{
				if(this.InnerChannelImage==null){
					// When no image element exists, the wrapper prepends one seeded with the
					// channel title and link, so the first read can add content.
					this.InnerChannelImage = new RssChannelImage(this);
				}
				return this.InnerChannelImage;
			}
		}
		/// <summary>Gets/sets the PICS web self-rating string if available.</summary>
		public string PICSRatingString{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "rating").InnerText;
			}
			set{
				if(value=="__BLOGOBJECTS_REMOVE_VALUE"){
					this.ChannelNode.RemoveChild(this.ChannelNode.SelectSingleNode("rating"));
				}else{
					Galvirel.XmlUtil.GetSubNode(this.ChannelNode, "rating").InnerText=value;
				}
			}
		}
		/// <summary>Gets a list model of skip hours.</summary>
		/// <value>RssChannelSkipHoursList</value>
		public RssChannelSkipHoursList SkipHours{
			get{
				if(this.InnerChannelSkipHours==null){
					this.InnerChannelSkipHours = new RssChannelSkipHoursList(this);
				}
				return this.InnerChannelSkipHours;
			}
		}
		/// <summary>Gets a list model of skip days.</summary>
		public RssChannelSkipDaysList SkipDays{
			get{
				if(this.InnerChannelSkipDays==null){
					this.InnerChannelSkipDays = new RssChannelSkipDaysList(this);
				}
				return this.InnerChannelSkipDays;
			}
		}
		/// <summary>Gets a collection model of categories that are assigned to the
		/// items of this channel.</summary>
		public RssCategoryList Categories{
			get{
				if(this.InnerCategoryList==null){
					// The category list is built over the channel element itself rather than over
					// this wrapper.
					this.InnerCategoryList = new RssCategoryList(this.ChannelNode);
				}
				return this.InnerCategoryList;
			}
		}
		/// <summary>Gets an items list model that represents the items of this channel.</summary>
		public RssItemList Items{
			get{
				if(this.itemsList==null){
					// The Source and Description setters walk this list, so setting them also
					// creates it.
					this.itemsList = new RssItemList(this);
				}
				return itemsList;
			}
		}
		#endregion

		#region .Private statics.
		
		/// <summary>
		/// Filled on the first read of RssLanguages and shared by all channels.
		/// </summary>
		private static string[] rssLanguages = null;

		public static string[] RssLanguages{
			get{
				if(RssChannel.rssLanguages==null){
					// Names follow RssLanguage order because descriptions are looked up by enum
					// value; a repeated name such as Chinese covers two separate members.
					string[] rssLang = {"Afrikaans", "Albanian", "Basque", "Belarusian", "Bulgarian",
										   "Catalan", "Chinese", "Chinese", "Croatian", "Czech",
										   "Danish", "Dutch", "Dutch", "Dutch", "English",
										   "English (Australia)", "English (Belize)", "English (Canada)", "English (Ireland)", "English (Jamaica)",
										   "English (New Zealand)", "English (Phillipines)", "English (South Africa)", "English (Trinidad)", "English (United Kingdom)",
										   "English (United States)", "English (Zimbabwe)", "Estonian", "Faeroese", "Finnish",
										   "French", "French (Belgium)", "French (Canada)", "French (France)", "French (Luxembourg)",
										   "French (Monaco)", "French (Switzerland)", "Galician", "Gaelic", "German",
										   "German (Austria)", "German (Germany)", "German (Liechtenstein)", "German (Luxembourg)", "German (Switzerland)",
										   "Greek", "Hawaiian", "Hungarian", "Icelandic", "Indonesian",
										   "Irish", "Italian", "Italian (Italy)", "Italian (Switzerland)", "Japanese",
										   "Korean", "Macedonian", "Norwegian", "Polish", "Portuguese",
										   "Portuguese (Brazil)", "Portuguese (Portugal)", "Romanian", "Romanian (Moldova)", "Romanian (Romania)",
										   "Russian", "Russian (Moldova)", "Russian (Russia)", "Serbian", "Slovak",
										   "Slovenian", "Spanish", "Spanish (Argentina)", "Spanish (Bolivia)", "Spanish (Chile)",
										   "Spanish (Colombia)", "Spanish (Costa Rica)", "Spanish (Dominican Republic)", "Spanish (Ecuador)", "Spanish (El Salvador)",
										   "Spanish (Guatemala)", "Spanish (Honduras)", "Spanish (Mexico)", "Spanish (Nicaragua)", "Spanish (Panama)",
										   "Spanish (Paraguay)", "Spanish (Peru)", "Spanish (Puerto Rico)", "Spanish (Spain)", "Spanish (Uruguay)",
										   "Spanish (Venezuela)", "Swedish", "Swedish (Finland)", "Swedish (Sweden)", "Turkish", "Ukranian"};
					RssChannel.rssLanguages = rssLang;
				}
				return RssChannel.rssLanguages;
			}
		}
		#endregion
	}
}

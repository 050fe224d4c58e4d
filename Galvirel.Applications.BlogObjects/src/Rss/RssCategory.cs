using System;
using System.Xml;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	/// <para>This class models a category as represented by an RSS
	/// document. Usually an instance of the <see cref="RssCategory"/>
	/// class is obtained from an <see cref="RssItem"/> instance.</para> 
	/// </summary>
	public class RssCategory{
		protected XmlNode InnerNode;

		/// <summary>Default constructor</summary>
		/// <param name="categoryNode">The node to use for this class.</param>
		public RssCategory(XmlNode categoryNode){
			this.InnerNode = categoryNode;
		}
		/// <summary>
		/// Get the internal XML node model of this class.
		/// </summary>
		protected internal XmlNode CategoryNode{
			get{
				return this.InnerNode;
			}
		}
		/// <summary>Get or set the name of this category.</summary>
		public string Name{
			get{
				return this.CategoryNode.InnerText;
			}
			set{
				this.CategoryNode.InnerText = value;
			}
		}
		/// <summary>
		/// Get the full name of this category (= the domain string
		/// plus the name). Read-only.
		/// </summary>
		public string FullName{
			get{
				return this.Domain + this.Name;
			}
		}
		/// <summary>
		/// Get or set the domain string.
		/// </summary>
		public string Domain{
			get{
				return Galvirel.XmlUtil.GetXmlAttribute(this.CategoryNode, "domain");
			}
			set{
				// An empty domain removes the attribute instead of writing domain="", so FullName
				// falls back to just the name.
				if(value==""){
					if(this.CategoryNode.Attributes["domain"]!=null){
						this.CategoryNode.Attributes.Remove(this.CategoryNode.Attributes["domain"]);
					}
				}else{
					Galvirel.XmlUtil.SetXmlAttribute(this.CategoryNode, "domain", value);
				}
			}
		}

		/// <summary>
		/// Two wrappers compare equal when they wrap the same XML node, even if they are different
		/// objects. The casts to object avoid calling this operator recursively.
		/// </summary>
		public static bool operator ==(RssCategory a, RssCategory b){
			if((object)a!=null && (object)b!=null){
				return a.CategoryNode == b.CategoryNode;
			}else{
				return object.Equals(a, b);
			}
		}

		public static bool operator !=(RssCategory a, RssCategory b){
			if((object)a!=null && (object)b!=null){
				return a.CategoryNode != b.CategoryNode;
			}else{
				return !object.Equals(a, b);
			}
		}

		/// <summary>
		/// Equals and GetHashCode keep reference identity, so they can disagree with the ==
		/// operator for two wrappers of one node.
		/// </summary>
		public override bool Equals(object obj){
			return base.Equals (obj);
		}

		public override int GetHashCode(){
			return base.GetHashCode ();
		}
	}
}

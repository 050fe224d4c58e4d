using System;
using System.Xml;
using System.Web;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	/// Models an RSS image.
	/// </summary>
	public class RssChannelImage{
		#region .Protected Vars.
		protected RssChannel InnerChannel;
		protected XmlNode InnerImageNode;
		protected byte[] InnerImageBinary = null;
		#endregion

		#region .Constructor.
		internal RssChannelImage(RssChannel channel){
			InnerChannel = channel;
			XmlNode node = channel.ChannelNode.SelectSingleNode("image");
			bool _new = false;
			if(node==null){
				node = channel.ChannelNode.OwnerDocument.CreateElement("image");
				// Like the cloud, a missing image element is created and prepended as the
				// channel's first child.
				channel.ChannelNode.PrependChild(node);
				_new=true;
			}
			InnerImageNode = node;
			if(_new){
				this.PreConfig();
			}
		}
		/// <summary>
		/// This overload wraps a given node without copying the channel title and link into it.
		/// </summary>
		internal RssChannelImage(RssChannel channel, XmlNode imageNode){
			InnerChannel = channel;
			InnerImageNode = imageNode;
		}
		#endregion

		protected internal RssChannel RssChannel{
			get{
				return InnerChannel;
			}
		}
		/// <summary>
		/// Get the <c>XmlNode</c>.
		/// </summary>
		protected internal XmlNode ImageNode{
			get{
				return this.InnerImageNode;
			}
		}
		/// <summary>
		/// Get or set the URL to the image.
		/// </summary>
		public string Url{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ImageNode, "url").InnerText;
			}
			set{
				Galvirel.XmlUtil.GetSubNode(this.ImageNode, "url").InnerText = value;
			}
		}
		/// <summary>
		/// Get or set the title/alt text that should be displayed
		/// should the image fail to display itself.
		/// </summary>
		public string Title{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ImageNode, "title").InnerText;
			}
			set{
				Galvirel.XmlUtil.GetSubNode(this.ImageNode, "title").InnerText=value;
			}
		}
		/// <summary>
		/// Get or set the link to the image.
		/// </summary>
		public string Link{
			get{
				return Galvirel.XmlUtil.GetSubNode(this.ImageNode, "link").InnerText;
			}
			set{
				Galvirel.XmlUtil.GetSubNode(this.ImageNode, "link").InnerText = value;
			}
		}
		/// <summary>
		/// Get or set the width of the image. Width should not exceed
		/// 144.
		/// </summary>
		public int Width{
			get{
				string ret = Galvirel.XmlUtil.GetSubNode(this.ImageNode, "width").InnerText;
				// Missing width and height read as 88 and 31. Only the upper bounds are enforced,
				// so zero and negative values are accepted.
				if(ret==""){
					ret="88";
				}
				return int.Parse(ret);
			}
			set{
				if(value > 144){
					throw new Exception("Specified width exceeds maximum of 144.");
				}
				Galvirel.XmlUtil.GetSubNode(this.ImageNode, "width").InnerText = value.ToString();
			}
		}
		/// <summary>
		/// Get or set the height of the image. Height should not exceed
		/// 400.
		/// </summary>
		public int Height{
			get{
				string ret = Galvirel.XmlUtil.GetSubNode(this.ImageNode, "height").InnerText;
				if(ret==""){
					ret="31";
				}
				return int.Parse(ret);
			}
			set{
				if(value > 400){
					throw new Exception("Specified height exceeds maximum of 400.");
				}
				Galvirel.XmlUtil.GetSubNode(this.ImageNode, "height").InnerText = value.ToString();
			}
		}
		/// <summary>
		/// Loads a new copy of the image.
		/// </summary>
		/// <returns>byte[] representing the image.</returns>
		public byte[] ReloadImage(string url){
			// Setting the URL first means the stored document changes even if the download fails.
			this.Url = url;
			return this.ReloadImage();
		}
		/// <summary>
		/// Loads a new copy of the image.
		/// </summary>
		/// <returns>byte[] representing the image.</returns>
		public byte[] ReloadImage(){
			this.InnerImageBinary = Util.BinFromURL(this.Url);
			return this.InnerImageBinary;
		}
		/// <summary>
		/// Returns the downloaded image, reloading it as necessary.
		/// </summary>
		public byte[] DownloadedImage{
			get{
				// The download is cached until ReloadImage is called, so a changed Url is not
				// picked up here by itself.
				if(this.InnerImageBinary==null){
					return this.ReloadImage();
				}else{
					return this.InnerImageBinary;
				}
			}
		}

		#region .Private stuff.
		/// <summary>
		/// A new image starts with an empty url and the channel's current title and link. That
		/// match lets later channel Title and Link changes carry over to the image.
		/// </summary>
		private void PreConfig(){
			this.Url = this.Url;
			this.Title = this.RssChannel.Title;
			this.Link = this.RssChannel.Link;
		}

		/// <summary>
		/// Images compare equal when they wrap the same node; Equals and GetHashCode still use
		/// reference identity.
		/// </summary>
		public static bool operator ==(RssChannelImage a, RssChannelImage b){
			if((object)a!=null && (object)b!=null){
				return a.ImageNode == b.ImageNode;
			}else{
				return Object.Equals(a, b);
			}
		}

		public static bool operator !=(RssChannelImage a, RssChannelImage b){
			if((object)a!=null && (object)b!=null){
				return a.ImageNode != b.ImageNode;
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
		#endregion
	}
}

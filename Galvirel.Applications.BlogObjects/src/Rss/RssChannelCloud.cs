using System;
using System.Xml;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	/// Models an RSS cloud node.
	/// </summary>
	public class RssChannelCloud{
		/// <summary>
		/// Used when the port attribute is absent. Being static and writable, a change affects
		/// every cloud.
		/// </summary>
		public static int DefaultPort=80;

		#region .Protected Vars.
		protected RssChannel InnerChannel;
		protected XmlNode InnerCloudNode;
		#endregion

		#region .Constructors.
		internal RssChannelCloud(RssChannel channel){
			InnerChannel = channel;
			XmlNode node = channel.ChannelNode.SelectSingleNode("cloud");
			bool _new = false;
			if(node==null){
				node = channel.ChannelNode.OwnerDocument.CreateElement("cloud");
				// A new element is placed first among the channel's children, not appended.
				channel.ChannelNode.PrependChild(node);
				_new=true;
			}
			InnerCloudNode = node;
			if(_new){
				this.PreConfig();
			}
		}
		/// <summary>
		/// This overload wraps an existing node as is and skips the default setup.
		/// </summary>
		internal RssChannelCloud(RssChannel channel, XmlNode cloudNode){
			InnerChannel = channel;
			InnerCloudNode = cloudNode;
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
		protected internal XmlNode CloudNode{
			get{
				return this.InnerCloudNode;
			}
		}
		/// <summary>
		/// Get or set the domain where the cloud service is hosted.
		/// </summary>
		public string DomainHost{
			get{
				return Galvirel.XmlUtil.GetXmlAttribute(this.CloudNode, "domain");
			}
			set{
				Galvirel.XmlUtil.SetXmlAttribute(this.CloudNode, "domain", value);
			}
		}
		/// <summary>
		/// Get or set the port where the cloud service is hosted.
		/// </summary>
		public int Port{
			get{
				string v = Galvirel.XmlUtil.GetXmlAttribute(this.CloudNode, "port");
				// A missing port reads as DefaultPort. Non-numeric text throws.
				if(v==""){
					v = RssChannelCloud.DefaultPort.ToString();
				}
				return int.Parse(v);
			}
			set{
				Galvirel.XmlUtil.SetXmlAttribute(this.CloudNode, "port", value.ToString());
			}
		}
		/// <summary>
		/// Get or set the path/location of the cloud service on the host site.
		/// </summary>
		public string Path{
			get{
				return Galvirel.XmlUtil.GetXmlAttribute(this.CloudNode, "path");
			}
			set{
				Galvirel.XmlUtil.SetXmlAttribute(this.CloudNode, "path", value);
			}
		}
		/// <summary>
		/// Get or set the procedure for web subscriptions.
		/// </summary>
		public string RegisterProcedure{
			get{
				return Galvirel.XmlUtil.GetXmlAttribute(this.CloudNode, "registerProcedure");
			}
			set{
				Galvirel.XmlUtil.SetXmlAttribute(this.CloudNode, "registerProcedure", value);
			}
		}
		/// <summary>
		/// Get or set the protocol that is used to talk to the host site.
		/// </summary>
		public string Protocol{
			get{
				return Galvirel.XmlUtil.GetXmlAttribute(this.CloudNode, "protocol");
			}
			set{
				Galvirel.XmlUtil.SetXmlAttribute(this.CloudNode, "protocol", value);
			}
		}
		#region .Private Stuff.
		/// <summary>
		/// Writes each value back to itself so that every attribute exists on a new node. Absent
		/// ones are written empty, except port, which is written as DefaultPort.
		/// </summary>
		private void PreConfig(){
			this.DomainHost = this.DomainHost;
			this.Path = this.Path;
			this.Port = this.Port;
			this.Protocol = this.Protocol;
			this.RegisterProcedure = this.RegisterProcedure;
		}

		/// <summary>
		/// Clouds compare equal when they wrap the same node; Equals and GetHashCode still use
		/// reference identity.
		/// </summary>
		public static bool operator ==(RssChannelCloud a, RssChannelCloud b){
			if((object)a!=null && (object)b!=null){
				return a.CloudNode == b.CloudNode;
			}else{
				return Object.Equals(a, b);
			}
		}

		public static bool operator !=(RssChannelCloud a, RssChannelCloud b){
			if((object)a!=null && (object)b!=null){
				return a.CloudNode != b.CloudNode;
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

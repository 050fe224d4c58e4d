using System;
using System.Xml;

namespace Galvirel.Applications.BlogObjects
{
	/// <summary>
	/// The "carrier" XmlNode for an attachment to a blog post.
	/// </summary>
	public class RemoteAttachment {
		protected XmlNode InnerAttachmentNode;

		internal RemoteAttachment(Article art) {
			// Only the first attachment element is used; one is created and prepended if the head
			// has none.
			XmlNode attNode = art.HeadNode.SelectSingleNode("attachment");
			bool isNew = false;
			if (attNode == null) {
				attNode = art.HeadNode.OwnerDocument.CreateElement("attachment");
				art.HeadNode.PrependChild(attNode);
				isNew = true;
			}
			InnerAttachmentNode = attNode;
			// Defaults are written only for a newly created element, so an existing attachment
			// keeps its attributes.
			if (isNew) {
				PreConfig();
			}
		}

		internal RemoteAttachment(Article art, XmlNode attachmentNode) {
			InnerAttachmentNode = attachmentNode;
		}

		protected internal XmlNode AttachmentNode {
			get {
				return InnerAttachmentNode;
			}
		}

		public string Url {
			get {
				return XmlUtil.GetXmlAttribute(AttachmentNode, "url");
			}
			set {
				XmlUtil.SetXmlAttribute(AttachmentNode, "url", value);
			}
		}

		public long Length {
			get {
				string strLength = XmlUtil.GetXmlAttribute(AttachmentNode, "length");
				// A missing length attribute reads as 0; a non-numeric value makes long.Parse
				// throw.
				if (strLength == "") {
					strLength = "0";
				}
				return long.Parse(strLength);
			}
			set {
				XmlUtil.SetXmlAttribute(AttachmentNode, "length", value.ToString());
			}
		}

		public string Type {
			get {
				return XmlUtil.GetXmlAttribute(AttachmentNode, "type");
			}
			set {
				XmlUtil.SetXmlAttribute(AttachmentNode, "type", value);
			}
		}

		public byte[] ReloadFile(string url) {
			this.Url = url;
			return ReloadFile();
		}

		public byte[] ReloadFile() {
			// Downloads on every call and replaces the cached bytes.
			InnerFileBinary = Util.BinFromURL(Url);
			return InnerFileBinary;
		}
		protected byte[] InnerFileBinary = null;

		/// <summary>
		/// The byte[] binary content of the file represented by <see cref="Url"/>.
		/// Downloads the file on first access if it has not been loaded yet.
		/// Use <see cref="ReloadFile()"/> for another refresh.
		/// </summary>
		public byte[] DownloadedFile {
			get {
				if (InnerFileBinary == null) {
					return ReloadFile();
				}
				return InnerFileBinary;
			}
		}

		// COM ecosystem protection methodology -- fill these properties first
		// and make all others are lazily-evaluted
		void PreConfig() {
			// Each line reads the attribute and writes it back, so the new element gets url,
			// length and type attributes; length is written as "0".
			this.Url = Url;
			this.Length = Length;
			this.Type = Type;
		}
		/// <summary>
		/// Two attachments are equal when they wrap the same XML node; if either is null, both must
		/// be null.
		/// </summary>
		public static bool operator == ( RemoteAttachment a, RemoteAttachment b ) {
			if (( (object)a != null ) && ( (object)b != null ))
				return ( a.AttachmentNode == b.AttachmentNode );
			return (object.Equals(a, b));
		}
		public static bool operator != (RemoteAttachment a, RemoteAttachment b) {
			if ((object)a != null && (object)b != null)
				return (a.AttachmentNode != b.AttachmentNode);
			return !(object.Equals(a, b));
		}
		/// <summary>
		/// Equals and GetHashCode keep reference semantics, so they can disagree with the ==
		/// operator.
		/// </summary>
		public override bool Equals(object obj) {
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}

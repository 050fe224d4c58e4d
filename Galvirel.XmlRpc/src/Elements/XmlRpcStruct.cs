using System;
using System.Collections;
using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc struct object.
	/// </summary>
	public class XmlRpcStruct: System.Collections.DictionaryBase, IXmlRpcElement
	{
		/// <summary>
		/// XmlRpc struct constructor.
		/// </summary>
		public XmlRpcStruct(XmlNode xmlNode)
		{
			// Only direct member children are read. A repeated member name throws, because
			// Dictionary.Add rejects duplicate keys.
			XmlNodeList xmlStructNodes = xmlNode.SelectNodes("member");
			for(int i=0; i<xmlStructNodes.Count; i++)
			{
				Add(new XmlRpcStructMember(xmlStructNodes[i]));
			}
		}

		public XmlRpcStruct(DictionaryBase db)
		{
			IDictionaryEnumerator en = db.GetEnumerator();
			AddEnumeratorObjects(en, db.Count);
		}

		public XmlRpcStruct(Hashtable ht)
		{
			IDictionaryEnumerator en = ht.GetEnumerator();
			AddEnumeratorObjects(en, ht.Count);
		}
		
		/// <summary>
		/// Steps the enumerator count times and skips entries whose value is null.
		/// </summary>
		void AddEnumeratorObjects(IDictionaryEnumerator en, int count)
		{
			for(int i=0; i<count; i++)
			{
				en.MoveNext();
				if(en.Value==null) continue;
				
				object en_value=en.Value;

				// Only values that are themselves DictionaryEntry are unwrapped or converted.
				// Other values are stored unchanged under their original key.
				if(en_value.GetType()==typeof(DictionaryEntry))
				{
					if(XmlRpcTools.IsXmlRpcElement(((DictionaryEntry)en_value).Value))
					{
						if(((DictionaryEntry)en_value).Value.GetType()==typeof(XmlRpcStructMember))
						{
							en_value=((DictionaryEntry)en_value).Value;
						}
						else
						{
							en_value=new XmlRpcStructMember((DictionaryEntry)en_value);
						}
					}
					else
					{
						IXmlRpcElement item=(IXmlRpcElement)XmlRpcTools.ConvertElement(en.Value, true);
						if(item.GetType()==typeof(XmlRpcStructMember))
						{
							en_value=item;
						}
						else
						{
							en_value=new XmlRpcStructMember((string)en.Key, item);
						}
					}
				}
				
				if(en_value.GetType()==typeof(XmlRpcStructMember))
				{
					// The member's own name becomes the key, not the outer key.
					Dictionary.Add(((XmlRpcStructMember)en_value).Name, ((XmlRpcStructMember)en_value).Value);
				}
				else
				{
					Dictionary.Add(en.Key, en.Value);
				}
			}
		}

		/// <summary>
		/// XmlRpc struct constructor.
		/// </summary>
		public XmlRpcStruct()
		{
			
		}

		/// <summary>
		/// Adds a member to this XmlRpc struct.
		/// </summary>
		/// <param name="Value">Member to add to struct.</param>
		public void Add(XmlRpcStructMember Value)
		{
			// Throws ArgumentException if a member with this name already exists.
			Dictionary.Add(Value.Name, Value.Value);
		}
		
		public void Add(DictionaryEntry Value)
		{
			Dictionary.Add(Value.Key, Value.Value);
		}

		public void Add(string Name, object Value)
		{
			Dictionary.Add(Name, Value);
		}
		
		/// <summary>
		/// Gets the dictionary holding the values of this struct.
		/// </summary>
		/// <returns></returns>
		public IDictionary Value
		{
			get {return Dictionary;}
		}

		public Hashtable Hashtable
		{
			get {return InnerHashtable;}
		}

		/// <summary>
		/// Returns the xmlrpc serialized object
		/// </summary>
		public override string ToString()
		{
			return ToXml();
		}

		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			string xml="<struct>";
			for(int i=0; i<Count; i++)
			{
				// Indexing by position returns a member's Value, so this branch is skipped for
				// members whose value is an element. The else branch converts the value and
				// enumerates again to find the key at position i.
				if(this[i].GetType()==typeof(XmlRpcStructMember))
				{
					xml=xml + ((XmlRpcStructMember)this[i]).ToXml();
				}
				else
				{
					IXmlRpcElement item=(IXmlRpcElement)XmlRpcTools.ConvertElement(this[i], true);
					IDictionaryEnumerator en=GetEnumerator();
					for(int ctr=0; ctr <=i; ctr++)
					{
						en.MoveNext();
					}
					// Key text is escaped here, as in the struct member path.
					xml=xml + "<member><name>" + XmlRpcTools.SharedXmlDocument.CreateTextNode(en.Key.ToString()).OuterXml + "</name><value>" + item.ToXml() + "</value></member>"; 
				}
			}
			xml=xml + "</struct>";
			return xml;
		}

		/// <summary>
		/// Get an xml rpc element from its zero-based ordinal position.
		/// </summary>
		/// <param name="index">Zero-based index position.</param>
		/// <returns></returns>
		public IXmlRpcElement GetXmlRpcElement(int index)
		{
			return this[index];
		}

		/// <summary>
		/// Get an xmlrpc element from its string key identifier.
		/// </summary>
		/// <param name="key">key name of xmlrpc element you are looking for.</param>
		/// <returns></returns>
		public IXmlRpcElement GetXmlRpcElement(string key)
		{
			return this[key];
		}

		/// <summary>
		/// Order follows the hashtable's enumeration, which is not the order of insertion.
		/// </summary>
		public XmlRpcStructMember[] ToMemberArray()
		{
			ArrayList thearray=new ArrayList(InnerHashtable.Count);
			IDictionaryEnumerator Hash=InnerHashtable.GetEnumerator();
			for(int i=0; i<InnerHashtable.Count; i++)
			{
				Hash.MoveNext();
				XmlRpcStructMember item = new XmlRpcStructMember((string)Hash.Key, Hash.Value);
				thearray.Add(item);
			}
			return (XmlRpcStructMember[]) thearray.ToArray(typeof(XmlRpcStructMember));
		}

		public XmlRpcStructClrMember[] ToClrMemberArray()
		{
			ArrayList thearray=new ArrayList(InnerHashtable.Count);
			IDictionaryEnumerator Hash=InnerHashtable.GetEnumerator();
			for(int i=0; i<InnerHashtable.Count; i++)
			{
				Hash.MoveNext();
				XmlRpcStructClrMember item = new XmlRpcStructClrMember((string)Hash.Key, Hash.Value);
				thearray.Add(item);
			}
			return (XmlRpcStructClrMember[]) thearray.ToArray(typeof(XmlRpcStructClrMember));
		}


		/// <summary>
		/// Gets an element by its zero-based position or its key name.  Returns null if the key does not exist.
		/// </summary>
		public new IXmlRpcElement this[object index] 
		{
			// Walks the enumerator on every call, so access by position costs O(n). A position
			// past Count or a null index throws.
			get{
				int position=0;
				bool found=false;
				IDictionaryEnumerator en=GetEnumerator();
				if(Count>0) en.MoveNext();
				if(index.GetType()==typeof(int))
				{
					for(position=0; position<(int)index; position++)
					{
						en.MoveNext();
					}
					found=true;
				}
				else if(index.GetType()==typeof(string))
				{
					// Keys are compared as strings, so this works only when keys are strings. A
					// name that is absent returns null.
					for(position=0; position<Count; position++)
					{
						string itemName=(string)en.Key;
						if(itemName==(string)index)
						{
							found=true;
							break;
						}
						else
						{
							en.MoveNext();
						}
					}
				}

				if(found)
				{
					// Values that are not members or entries are wrapped as a member so that
					// non-element values are converted.
					if(en.Value.GetType()==typeof(XmlRpcStructMember))
					{
						return (XmlRpcStructMember)en.Value;
					}
					else if(en.Value.GetType()==typeof(DictionaryEntry))
					{
						DictionaryEntry de=(DictionaryEntry)en.Value;
						XmlRpcStructMember xsm=new XmlRpcStructMember(de);
						return xsm.Value;
					}
					else
					{
						DictionaryEntry de=new DictionaryEntry(en.Key, en.Value);
						XmlRpcStructMember xsm=new XmlRpcStructMember(de);
						return xsm.Value;
					}
				}
				else
				{
					return null;
				}
			}
		}
	}

	/// <summary>
	/// An XmlRpc struct member.
	/// </summary>
	public class XmlRpcStructClrMember : IXmlRpcElement
	{
		/// <summary>
		/// The name (key) of this struct member.
		/// </summary>
		public string Name="";
		private object val=null;
		
		/// <summary>
		/// XmlRpc struct member constructor.
		/// </summary>
		public XmlRpcStructClrMember()
		{
			
		}

		public XmlRpcStructClrMember(DictionaryEntry dictionaryEntry)
		{
			Name=(string)dictionaryEntry.Key;

			if(dictionaryEntry.Value is IXmlRpcElement)
			{
				val = (IXmlRpcElement)dictionaryEntry.Value;
			}
			else
			{
				// Values that are not elements are converted to their element form on
				// construction.
				val = (IXmlRpcElement)XmlRpcTools.ConvertElement(dictionaryEntry.Value, true);
			}
		}

		
		public XmlRpcStructClrMember(string Name, object Value)
		{
			this.Name=Name;

			if(Value is IXmlRpcElement)
			{
				val = (IXmlRpcElement)Value;
			}
			else
			{
				val = (IXmlRpcElement)XmlRpcTools.ConvertElement(Value, true);
			}
		}
		
		/// <summary>
		/// XmlRpc struct member constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize this element from.</param>
		public XmlRpcStructClrMember(XmlNode xmlNode)
		{
			Name=xmlNode.SelectSingleNode("name").InnerText;
			Value=XmlRpcTools.ParseValueElement(xmlNode.SelectSingleNode("value"));
		}

		/// <summary>
		///  The value of this struct member as a string.
		/// </summary>
		public override string ToString()
		{
			return Value.ToString();
		}

		/// <summary>
		/// Gets or sets the value of this struct member.
		/// </summary>
		public object Value
		{
			set {val=value;}
			// Each read converts the stored element back to its CLR form.
			get {return XmlRpcTools.ConvertElement(val, false);}
		}

		public DictionaryEntry DictionaryEntry
		{
			get
			{
				return new DictionaryEntry(Name, Value);
			}

			set
			{
				DictionaryEntry de = value;
				Name=(string)de.Key;
				Value=(IXmlRpcElement)de.Value;
			}
		}
		
		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			XmlDocument myXmlDoc = XmlRpcTools.SharedXmlDocument;

			XmlNode name = myXmlDoc.CreateTextNode(Name);

			IXmlRpcElement item;
			// Value.GetType() returns a Type object, so this test is true for every value and the
			// conversion branch always runs.
			if(!(Value.GetType() is IXmlRpcElement))
			{
				item=(IXmlRpcElement)XmlRpcTools.ConvertElement(Value, true);
			}
			else
			{
				item=(IXmlRpcElement)Value;
			}

			string xml="";
			
			
			xml += "<member><name>" + name.OuterXml + "</name><value>" + item.ToXml() + "</value></member>"; 

			return xml;
		}
	}

	/// <summary>
	/// An XmlRpc struct member.
	/// </summary>
	public class XmlRpcStructMember : IXmlRpcElement
	{
		/// <summary>
		/// The name (key) of this struct member.
		/// </summary>
		public string Name="";
		private IXmlRpcElement val=null;
		
		/// <summary>
		/// XmlRpc struct member constructor.
		/// </summary>
		public XmlRpcStructMember()
		{
			
		}

		public XmlRpcStructMember(DictionaryEntry dictionaryEntry)
		{
			Name=(string)dictionaryEntry.Key;

			if(dictionaryEntry.Value is IXmlRpcElement)
			{
				val = (IXmlRpcElement)dictionaryEntry.Value;
			}
			else
			{
				val = (IXmlRpcElement)XmlRpcTools.ConvertElement(dictionaryEntry.Value, true);
			}
		}

		
		public XmlRpcStructMember(string Name, object Value)
		{
			this.Name=Name;

			if(Value is IXmlRpcElement)
			{
				val = (IXmlRpcElement)Value;
			}
			else
			{
				val = (IXmlRpcElement)XmlRpcTools.ConvertElement(Value, true);
			}
		}
		
		/// <summary>
		/// XmlRpc struct member constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize this element from.</param>
		public XmlRpcStructMember(XmlNode xmlNode)
		{
			Name=xmlNode.SelectSingleNode("name").InnerText;
			Value=XmlRpcTools.ParseValueElement(xmlNode.SelectSingleNode("value"));
		}

		/// <summary>
		///  The value of this struct member as a string.
		/// </summary>
		public override string ToString()
		{
			return Value.ToString();
		}

		/// <summary>
		/// Gets or sets the value of this struct member.
		/// </summary>
		public IXmlRpcElement Value
		{
			set {val=value;}
			get {return val;}
		}

		public DictionaryEntry DictionaryEntry
		{
			get
			{
				return new DictionaryEntry(Name, Value);
			}

			set
			{
				DictionaryEntry de = value;
				Name=(string)de.Key;
				Value=(IXmlRpcElement)de.Value;
			}
		}
		
		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			XmlDocument myXmlDoc = XmlRpcTools.SharedXmlDocument;

			XmlNode name = myXmlDoc.CreateTextNode(Name);

			IXmlRpcElement item;
			// This test is always true, so every value goes through ConvertElement.
			if(!(Value.GetType() is IXmlRpcElement))
			{
				item=(IXmlRpcElement)XmlRpcTools.ConvertElement(Value, true);
			}
			else
			{
				item=Value;
			}

			string xml="";
			
			
			xml += "<member><name>" + name.OuterXml + "</name><value>" + item.ToXml() + "</value></member>"; 

			return xml;
		}
	}
}

using System;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// A live view over a "templates" XML node; every read builds a new DropTemplate wrapper over
	/// the matching element.
	/// </summary>
	public class DropTemplateList
	{
		XmlNode TemplatesNode;

		public DropTemplateList(XmlNode templatesNode)
		{
			// Only the element name is checked; the element's contents are not validated.
			if(templatesNode.Name != "templates")
			{
				throw(new ArgumentException("Node name must be 'templates'.", "templatesNode"));
			}
			this.TemplatesNode = templatesNode;
		}

		public DropTemplate Create(string id)
		{
			if(id.Trim() == "")
			{
				throw(new ArgumentException("Param cannot be empty.", "id"));
			}
			if(this[id] != null)
			{
				throw(new Exception("A template by that id already exists."));
			}
			XmlNode templateNode = this.TemplatesNode.OwnerDocument.CreateElement("template");
			XmlAttribute idAttr = templateNode.OwnerDocument.CreateAttribute("id");
			idAttr.Value = id;
			templateNode.Attributes.Append(idAttr);
			TemplatesNode.AppendChild(templateNode);
			DropTemplate returnScr = this[id];
			return(returnScr);
		}

		/// <summary>
		/// Adds template to drop template collection.
		/// </summary>
		public void Add(string id, string language, string value)
		{
			if(this[id] != null)
			{
				throw(new Exception("Item already exists."));
			}
			// Language is set on the wrapper returned by Create. Value goes through a second
			// lookup; both wrappers write to the same element.
			this.Create(id).Language = language;
			this[id].Value = value;
		}
		
		/// <summary>
		/// Adds template to drop template collection.
		/// </summary>
		public void Add(Template template)
		{
			if(this[template.Id] != null)
			{
				throw(new Exception("Item already exists."));
			}
			XmlNode templateNode = this.TemplatesNode.OwnerDocument.CreateElement("template");
			XmlAttribute idAttr = this.TemplatesNode.OwnerDocument.CreateAttribute("id");
			idAttr.Value = template.Id;
			templateNode.Attributes.SetNamedItem(idAttr);
			this.TemplatesNode.AppendChild(templateNode);
			DropTemplate dropTemplate = new DropTemplate(templateNode);
			this.CopyTemplateToDropTemplate(template, dropTemplate);
		}

		/// <summary>
		/// Adds a new template to the collection, replacing the existing template if present. With this overload, the object you pass in grants it type specificality (everything else is just a Template type).
		/// </summary>
		public void AddOrUpdate(Galvirel.Applications.BlogObjects.Publishing.DropTemplate template)
		{
			if(this[template.Id] != null)
			{
				// Updates the existing element in place through the id indexer, so the template
				// keeps its position.
				this[template.Id] = template;
			}
			else
			{
				this.Add((Template)template);
			}
		}

		/// <summary>
		/// Removes a template from the collection based on value of id/Id property of the template object.
		/// </summary>
		public void Remove(string id)
		{
			if(this[id] != null)
			{
				XmlNode removeNode = this.TemplatesNode.SelectSingleNode("template[@id=\"" + id + "\"]");
				this.TemplatesNode.RemoveChild(removeNode);
			}
			else
			{
				throw(new ArgumentException("Specified item does not exist."));
			}
		}

		/// <summary>
		/// Removes a template from the list. If ID_as_match is true, uses the template object's Id value to check specified object against the list.
		/// </summary>
		public void Remove(Template tmpl, bool ID_as_match)
		{
			if(ID_as_match)
			{
				this.Remove(tmpl.Id);
			}
			else
			{
				for(int i = 0; i < this.Count; i ++)
				{
					// Compares the template elements, since every read builds a fresh wrapper.
					if(tmpl is DropTemplate && ((DropTemplate)tmpl).Node == this[i].Node)
					{
						this.RemoveAt(i);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Removes a template from the list, matching by the template's Id value.
		/// </summary>
		public void Remove(Template tmpl)
		{
			this.Remove(tmpl, true);
		}

		/// <summary>
		/// Removes a template from the collection by 0-based index.
		/// </summary>
		public void RemoveAt(int index)
		{
			XmlNodeList templateNodes = this.TemplatesNode.SelectNodes("template");
			// Only the upper bound is checked here; a negative index fails inside XmlNodeList
			// instead.
			if(templateNodes.Count <= index)
			{
				throw(new IndexOutOfRangeException());
			}
			XmlNode removeNode = templateNodes[index];
			this.TemplatesNode.RemoveChild(removeNode);
		}

		/// <summary>
		/// Gets a template by 0-based index.
		/// </summary>
		public DropTemplate this[int i]
		{
			get
			{
				XmlNode tmplNode = this.TemplatesNode.SelectNodes("template")[i];
				DropTemplate tmpl = new DropTemplate(tmplNode);
				return(tmpl);
			}
			set
			{
				// Accepts only the exact DropTemplate type; a subclass is rejected.
				if(value.GetType() != typeof(DropTemplate))
				{
					throw(new ArgumentException("Argument must be a DropTemplate type."));
				}
				XmlNode templateNode = this.TemplatesNode.SelectNodes("template")[i];
				DropTemplate template = new DropTemplate(templateNode);
				this.CopyTemplateToDropTemplate(value, template);
			}
		}
		/// <summary>
		/// Gets or sets a template by the template's ID property/Id attribute.
		/// </summary>
		public DropTemplate this[string id]
		{
			get
			{
				DropTemplate template = null;
				XmlNode templateNode = this.TemplatesNode.SelectSingleNode("template[@id=\"" + id + "\"]");
				if(templateNode == null)
				{
					//not found. try name
					templateNode = this.TemplatesNode.SelectSingleNode("template[@name=\"" + id + "\"]");
					if(templateNode == null)
					{
						//still not found. return null.
						return null;
					}
					else
					{
						template = new DropTemplate(templateNode);
					}
				}
				else
				{

					template = new DropTemplate(templateNode);
				}
				return(template);
			}
			set
			{
				// Looks up by id only, with no fallback to the name attribute, unlike the getter.
				XmlNode templateNode = this.TemplatesNode.SelectSingleNode("template[@id=\"" + id + "\"]");
				if(templateNode == null)
				{
					throw(new ArgumentException("Item does not exist."));
				}
				DropTemplate template = new DropTemplate(templateNode);
				this.CopyTemplateToDropTemplate(value, template);
			}
		}

 
		/// <summary>
		/// Performs a copy from this Template object to a DropTemplate.
		/// Does not copy over fields that are not recognized accessible properties in either object.
		/// </summary>
		private void CopyTemplateToDropTemplate(Template tmpl, DropTemplate pscr)
		{
			// Walks DropTemplate's public properties, so the source must expose each of them by
			// name. A missing one throws NullReferenceException.
			System.Reflection.PropertyInfo[] props = pscr.GetType().GetProperties();
			for(int i = 0; i < props.Length; i ++)
			{
				System.Reflection.PropertyInfo pi = (System.Reflection.PropertyInfo)props.GetValue(i);
				if(pi.CanWrite)
					pi.SetValue(pscr, tmpl.GetType().GetProperty(pi.Name).GetValue(tmpl, new object[]{}), new object[]{});
			}
		}

		#region IList implementation



		/// <summary>
		/// Gets a count of templates in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return this.TemplatesNode.SelectNodes("template").Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			DropTemplate[] t = new DropTemplate[this.Count];
			for(int i = 0; i < this.Count; i ++)
			{
				t[i] = this[i];
			}
			t.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			get{return true;}
		}

		public object SyncRoot
		{
			get{return this.TemplatesNode;}
		}

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}


		public bool Contains(object value)
		{
			return(this.Contains(value, true));
		}

		public bool Contains(object value, bool ID_as_match)
		{
			// Unlike the script list, a string is matched here only when ID_as_match is true; with
			// false, a string value always gives false.
			if(value.GetType() == typeof(string) && ID_as_match == true)
			{
				string id = (string) value;
				for(int i = 0; i < this.Count; i ++)
				{
					if(this[i].Id == id)
					{
						return true;
					}
				}
			}
			else if(value.GetType() == typeof(Galvirel.Applications.BlogObjects.Publishing.DropTemplate))
			{
				Galvirel.Applications.BlogObjects.Publishing.DropTemplate t = (Galvirel.Applications.BlogObjects.Publishing.DropTemplate) value;
				for(int i = 0; i < this.Count; i ++)
				{
					if(this[i] == t)
					{
						return true;
					}
				}
				if(ID_as_match)
				{
					for(int i = 0; i < this.Count; i ++)
					{
						if(this[i].Id == t.Id)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public int IndexOf(object value)
		{
			return(this.IndexOf(value, true));
		}

		public int IndexOf(object value, bool ID_as_match)
		{
			if(value.GetType() == typeof(string))
			{
				string id = (string) value;
				for(int i = 0; i < this.Count; i ++)
				{
					if(this[i].Id == id)
					{
						return i;
					}
				}
			}
			else if(value.GetType() == typeof(Galvirel.Applications.BlogObjects.Publishing.DropTemplate))
			{
				Galvirel.Applications.BlogObjects.Publishing.DropTemplate t = (Galvirel.Applications.BlogObjects.Publishing.DropTemplate) value;
				for(int i = 0; i < this.Count; i ++)
				{
					if(this[i] == t)
					{
						return i;
					}
				}
				if(ID_as_match)
				{
					for(int i = 0; i < this.Count; i ++)
					{
						if(this[i].Id == t.Id)
						{
							return i;
						}
					}
				}
			}
			return -1;
		}

		public void Clear()
		{
			// Removes from the end backwards so the remaining indices stay valid.
			for(int i = this.Count - 1; i >= 0; i --)
			{
				this.RemoveAt(i);
			}
		}
		#endregion

		/// <summary>
		/// Returns this range of XmlNodes as an XmlDocument, with this range's node set to DocumentElement node in the new document.
		/// </summary>
		public XmlDocument ToXmlDocument()
		{
			XmlDocument doc = new XmlDocument();
			// Loads from OuterXml, so the result is a detached copy of the templates node.
			doc.LoadXml(this.TemplatesNode.OuterXml);
			return doc;
		}

	}
}

using System;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// A live view over a scripts XML node; every read builds a new DropScript wrapper over the
	/// matching element.
	/// </summary>
	public class DropScriptList
	{
		XmlNode ScriptsNode;

		public DropScriptList(XmlNode scriptsNode)
		{
			this.ScriptsNode = scriptsNode;
		}

		public Script Create(string id)
		{
			// A null id throws NullReferenceException here, before the empty check runs.
			if(id.Trim() == "")
			{
				throw(new ArgumentException("Param cannot be empty.", "id"));
			}
			if(this[id] != null)
			{
				throw(new Exception("A script by that id already exists."));
			}
			XmlNode scriptNode = this.ScriptsNode.OwnerDocument.CreateElement("script");
			XmlAttribute idAttr = scriptNode.OwnerDocument.CreateAttribute("id");
			idAttr.Value = id;
			scriptNode.Attributes.Append(idAttr);
			this.ScriptsNode.AppendChild(scriptNode);
			// Returns a fresh wrapper around the new, otherwise empty script element.
			return(this[id]);
		}

		/// <summary>
		/// Adds script to drop script collection.
		/// </summary>
		public void Add(string id, string language, string value)
		{
			Script scr = new Script();
			scr.Id = id;
			scr.Language = language;
			scr.Value = value;
			this.Add(scr);
		}
		
		/// <summary>
		/// Adds script to drop script collection.
		/// </summary>
		public void Add(Script script)
		{
			// Duplicate ids are rejected, so ids stay unique within the scripts node.
			if(this[script.Id] != null)
			{
				throw(new Exception("Item already exists"));
			}
			XmlNode scriptNode = this.ScriptsNode.OwnerDocument.CreateElement("script");
			XmlAttribute idAttr = this.ScriptsNode.OwnerDocument.CreateAttribute("id");
			idAttr.Value = script.Id;
			scriptNode.Attributes.SetNamedItem(idAttr);
			this.ScriptsNode.AppendChild(scriptNode);
			DropScript dropScript = new DropScript(scriptNode);
			// Copies properties through reflection onto the wrapper, which writes them into the
			// new element.
			this.CopyScriptToDropScript(script, dropScript);
		}

		/// <summary>
		/// Adds a new script to the collection, replacing the existing script if present. Inherited from Script, this respects the type of the object.
		/// </summary>
		public void AddOrUpdate(Script script)
		{
			if(this[script.Id] != null)
			{
				// Only an exact DropScript updates in place; any other Script type is removed and
				// added again, which moves it to the end.
				if(script.GetType() == typeof(DropScript))
				{
					this[script.Id] = (DropScript)script;
				}
				else
				{
					this.Remove(script.Id);
					this.Add(script);
				}
			}
			else
			{
				this.Add(script);
			}
		}

		/// <summary>
		/// Removes a script from the collection based on value of id/Id property of the script object.
		/// </summary>
		public void Remove(string id)
		{
			if(this[id] != null)
			{
				XmlNode removeNode = this.ScriptsNode.SelectSingleNode("script[@id=\"" + id + "\"]");
				this.ScriptsNode.RemoveChild(removeNode);
			}
			else
			{
				throw(new ArgumentException("Specified item does not exist."));
			}
		}

		/// <summary>
		/// Removes a script from the list. If ID_as_match is true, uses the script object's Id value to check specified object against the list.
		/// </summary>
		public void Remove(Script scr, bool ID_as_match)
		{
			if(ID_as_match)
			{
				this.Remove(scr.Id);
			}
			else
			{
				for(int i = 0; i < this.Count; i ++)
				{
					// Compares the script elements, since every read builds a fresh wrapper.
					if(scr is DropScript && ((DropScript)scr).ScriptNode == this[i].ScriptNode)
					{
						this.RemoveAt(i);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Removes a script from the list, matching by the script's Id value.
		/// </summary>
		public void Remove(Script scr)
		{
			this.Remove(scr, true);
		}

		/// <summary>
		/// Removes a script from the collection by 0-based index.
		/// </summary>
		public void RemoveAt(int index)
		{
			XmlNodeList scriptNodes = this.ScriptsNode.SelectNodes("script");
			// Only the upper bound is checked here; a negative index fails inside XmlNodeList
			// instead.
			if(scriptNodes.Count <= index)
			{
				throw(new IndexOutOfRangeException());
			}
			XmlNode removeNode = scriptNodes[index];
			this.ScriptsNode.RemoveChild(removeNode);
		}

		/// <summary>
		/// Gets a script by 0-based index.
		/// </summary>
		public DropScript this[int i]
		{
			get
			{
				// An index past the end gives a null node, which is wrapped rather than rejected.
				XmlNode scrNode = this.ScriptsNode.SelectNodes("script")[i];
				DropScript scr = new DropScript(scrNode);
				return(scr);
			}
			set
			{
				// Accepts any Script, including a DropScript or another subclass.
				if(!(value is Script))
				{
					throw(new ArgumentException("Argument must be a Script type."));
				}
				XmlNode scrNode = this.ScriptsNode.SelectNodes("script")[i];
				DropScript scr = new DropScript(scrNode);
				this.CopyScriptToDropScript(value, scr);
			}
		}
		/// <summary>
		/// Gets or sets a script by the script's ID property/Id attribute.
		/// </summary>
		public DropScript this[string id]
		{
			get
			{
				XmlNode scriptNode = this.ScriptsNode.SelectSingleNode("script[@id=\"" + id + "\"]");
				if(scriptNode == null)
				{
					return null;
				}
				DropScript scr = new DropScript(scriptNode);
				return(scr);
			}
			set
			{
				XmlNode scriptNode = this.ScriptsNode.SelectSingleNode("script[@id=\"" + id + "\"]");
				if(scriptNode == null)
				{
					throw(new ArgumentException("Item does not exist."));
				}
				DropScript scr = new DropScript(scriptNode);
				this.CopyScriptToDropScript(value, scr);
			}
		}

 
		/// <summary>
		/// Performs a copy from this Script object to a DropScript.
		/// Does not copy over fields that are not recognized accessible properties in either object.
		/// </summary>
		private void CopyScriptToDropScript(Script scr, DropScript pscr)
		{
			// Walks DropScript's public properties, so the source must expose each of them by
			// name. A missing one throws NullReferenceException, and indexed properties are not
			// handled.
			System.Reflection.PropertyInfo[] props = pscr.GetType().GetProperties();
			for(int i = 0; i < props.Length; i ++)
			{
				System.Reflection.PropertyInfo pi = (System.Reflection.PropertyInfo)props.GetValue(i);
				if(pi.CanWrite)
					pi.SetValue(pscr, scr.GetType().GetProperty(pi.Name).GetValue(scr, new object[]{}), new object[]{});
			}
		}

		#region IList implementation



		/// <summary>
		/// Gets a count of scripts in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return this.ScriptsNode.SelectNodes("script").Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			DropScript[] scrArray = new DropScript[this.Count];
			for(int i = 0; i < this.Count; i ++)
			{
				scrArray[i] = this[i];
			}
			scrArray.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			// Reports synchronized although no locking is done; SyncRoot is the XML node itself.
			get{return true;}
		}

		public object SyncRoot
		{
			get{return this.ScriptsNode;}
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
			if(value.GetType() == typeof(string))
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
			else if(value.GetType() == typeof(Galvirel.Applications.BlogObjects.Publishing.DropScript))
			{
				Galvirel.Applications.BlogObjects.Publishing.DropScript scr = (Galvirel.Applications.BlogObjects.Publishing.DropScript) value;
				for(int i = 0; i < this.Count; i ++)
				{
					// This reference check can only match on the same wrapper instance, which
					// fresh indexer reads never return. Matching therefore relies on the Id
					// comparison below.
					if(this[i] == scr)
					{
						return true;
					}
				}
				if(ID_as_match)
				{
					for(int i = 0; i < this.Count; i ++)
					{
						if(this[i].Id == scr.Id)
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
			else if(value.GetType() == typeof(Galvirel.Applications.BlogObjects.Publishing.DropScript))
			{
				Galvirel.Applications.BlogObjects.Publishing.DropScript scr = (Galvirel.Applications.BlogObjects.Publishing.DropScript) value;
				for(int i = 0; i < this.Count; i ++)
				{
					if(this[i] == scr)
					{
						return i;
					}
				}
				if(ID_as_match)
				{
					for(int i = 0; i < this.Count; i ++)
					{
						if(this[i].Id == scr.Id)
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
			// Loads from OuterXml, so the result is a detached copy; edits to it do not change the
			// collection.
			doc.LoadXml(this.ScriptsNode.OuterXml);
			return doc;
		}

	}
}

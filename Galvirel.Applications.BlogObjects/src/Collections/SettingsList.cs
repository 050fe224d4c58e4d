/*
 * Wraps an XML element's attribute collection so its attributes can be read and written like a
 * string dictionary keyed by attribute name. Add and the writable indexers first raise
 * SettingChanged with a StringModifiedEventArgs. Handlers may change its name or new value, and
 * the changed version is what gets stored. When the name changed, the write is redone under the
 * new name, which raises the event again. New attributes come from OwnerDocument, so it should be
 * the document that owns the wrapped collection.
 */
using System;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Galvirel.Applications.BlogObjects.Collections {
	/// <summary>
	/// Hash-table-ish object designed as an adapter class so that configuration settings
	/// can be interchanged between XML attributes and a Hash table easily.
	/// </summary>
	public class SettingsList {
		/// <summary>
		/// Event called when a setting is applied.
		/// </summary>
		internal event StringModifiedEventHandler SettingChanged;

		XmlDocument OwnerDocument = null;

		private XmlAttributeCollection InnerAttributesCollection;

		public SettingsList(XmlAttributeCollection attribs, XmlDocument ownerDoc) {
			InnerAttributesCollection = attribs;
			OwnerDocument = ownerDoc;
		}

		public void Add(string Name, string Value) {
			// Append replaces any existing attribute with the same name, so Add also works as an
			// overwrite.
			bool Exists = (InnerAttributesCollection[Name] != null);
			StringModifiedEventArgs sma = new StringModifiedEventArgs(Name, null, Value);
			if( Exists ) {//Already exists? get old value
				sma.OldValue = InnerAttributesCollection[Name].Value;
			}
			if (SettingChanged != null) {//Check for 'modifed events'
				SettingChanged(this, sma);
			}
			// Redoing the call under the new name fires SettingChanged again, this time for that
			// name.
			if( sma.Name != Name ) {//Name changed?
				Add(sma.Name, sma.NewValue);
				return;
			}
			XmlAttribute a = OwnerDocument.CreateAttribute(sma.Name);
			a.Value = sma.NewValue;
			InnerAttributesCollection.Append(a);
		}

		/// <summary>
		/// Removes from the front until nothing is left.
		/// </summary>
		public void Clear() {
			while(InnerAttributesCollection.Count > 0)
				InnerAttributesCollection.RemoveAt(0);
		}

		public Hashtable ToHashtableCopy() {
			Hashtable h = new Hashtable();
			for(int I = 0; I < InnerAttributesCollection.Count; I++)
				h.Add(InnerAttributesCollection[I].Name, InnerAttributesCollection[I].Value);
			return h;
		}

		public bool Contains(string key) { return ContainsKey(key); }
		public bool ContainsKey(string key) {
			return InnerAttributesCollection[key] != null;
		}

		public bool ContainsValue(string value) {
			for(int I = 0; I < InnerAttributesCollection.Count; I++)
				if( InnerAttributesCollection[I].Value == value )
					return true;
			return false;
		}

		public void CopyTo(Array array, int arrayIndex) {
			// Only values are copied, not names. For example, 3 attributes copied at arrayIndex 2
			// need an array of length at least 5.
			if( arrayIndex+InnerAttributesCollection.Count > array.Length )
				throw new Exception("No room to fit.");
			for(int I = 0; I < InnerAttributesCollection.Count; I++)
				array.SetValue(InnerAttributesCollection[I].Value, I+arrayIndex);
		}

		public int Count {
			get { return InnerAttributesCollection.Count; }
		}

		public IEnumerator GetEnumerator() {
			return InnerAttributesCollection.GetEnumerator();
		}

		/// <summary>
		/// A missing name throws NullReferenceException, which the two-argument indexer catches to
		/// return its default instead.
		/// </summary>
		public string GetByNameThrowable(string name) {
			if( InnerAttributesCollection[name] == null )
				throw new NullReferenceException();
			return InnerAttributesCollection[name].Value;
		}

		public string this[string name, string _default] {
			get {
				try { return GetByNameThrowable(name);
				} catch( NullReferenceException ) {
					return _default;
				}
			}
		}

		public string this[string name] {
			get {
				// A missing name and an empty value both read as the empty string. Use ContainsKey
				// or the two-argument indexer to tell them apart.
				return	InnerAttributesCollection[name] == null ? 
							"" :  InnerAttributesCollection[name].Value;
			}
			set {
				StringModifiedEventArgs sma = new StringModifiedEventArgs(name, null, value);
				if( InnerAttributesCollection[name] != null ) {
					sma.OldValue = InnerAttributesCollection[name].Value;
					sma.NewValue = value;
					if (SettingChanged != null) {//Check for 'modifed events'
						SettingChanged(this, sma);
					}
					// A renamed write is stored under the new name and the original attribute is
					// left untouched.
					if( name != sma.Name ) {//Could be that the setting became something diff...
						this[sma.Name] = sma.NewValue;
						return;
					}
					// For an existing setting, a null new value deletes the attribute.
					if( sma.NewValue == null ) {
						InnerAttributesCollection.Remove(InnerAttributesCollection[sma.Name]);
						return;
					}
					if( InnerAttributesCollection[sma.Name] == null ) {
						InnerAttributesCollection.Append(OwnerDocument.CreateAttribute(sma.Name));
					}
					InnerAttributesCollection[sma.Name].Value = sma.NewValue;
					return;
				}
				if (SettingChanged != null) {//Check for 'modifed events'
					SettingChanged(this, sma);
				}
				if( name != sma.Name ) {//Could be that the setting became something diff...
					this[sma.Name] = sma.NewValue;
					return;
				}
				// For a name not yet present, a null value adds nothing.
				if( sma.NewValue != null ) {
					XmlAttribute a = OwnerDocument.CreateAttribute(name);
					a.Value = value;
					InnerAttributesCollection.Append(a);
				}
			}
		}

		public string this[int index] {
			get { return InnerAttributesCollection[index].Value; }
			set {
				// Only the upper bound is checked here. A negative index is left to the underlying
				// collection.
				if( InnerAttributesCollection.Count-1 < index )
					throw new IndexOutOfRangeException();
				StringModifiedEventArgs sma = new StringModifiedEventArgs(
					InnerAttributesCollection[index].Name,
					InnerAttributesCollection[index].Value,
					value
				);
				if (SettingChanged != null) {//Check for 'modifed events'
					SettingChanged(this, sma);
				}
				// After a rename, the value is written under the new name and execution continues,
				// so the attribute at index is also updated or removed.
				if( InnerAttributesCollection[index].Name != sma.Name )//Could be that the setting became something diff...
					this[sma.Name] = sma.NewValue;
				if( sma.NewValue == null ) {
					InnerAttributesCollection.RemoveAt(index);
					return;
				}
				InnerAttributesCollection[index].Value = sma.NewValue;
			}
		}

		public string GetKey(int index) { return InnerAttributesCollection[index].Name; }
		/// <summary>
		/// Returns the key itself when present, otherwise null.
		/// </summary>
		public string GetKey(string key) { return ContainsKey(key) ? key : null; }

		public string GetValue(int index) { return InnerAttributesCollection[index].Value; }
		/// <summary>
		/// A missing key throws NullReferenceException, because the lookup returns null before
		/// .Value is read.
		/// </summary>
		public string GetValue(string key) { return InnerAttributesCollection[key].Value; }

		public void Remove(string key) { InnerAttributesCollection.Remove(InnerAttributesCollection[key]); }

	}
}

/*
 * Holds a list of Type objects, each of which must be a subclass of Drop, on top of
 * CollectionBase's inner List. Add, Insert, Remove, AddRange and both indexer setters check the
 * lock flag first, then the Drop-subclass rule, before they touch List. Once Locked is set to true
 * it cannot be cleared. Enumeration goes through TypeEnumerator, which wraps the base enumerator
 * and casts each item to Type.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class DropTypeCollection : CollectionBase
	{
		/// <summary>
		/// Lets foreach yield Type values without a cast. The public members and the explicit
		/// IEnumerator members all delegate to the same base enumerator.
		/// </summary>
		public class TypeEnumerator: IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;

			public TypeEnumerator(DropTypeCollection mappings)
			{
				this.temp = (IEnumerable) mappings;
				// The base enumerator is taken once, here. Reset rewinds it rather than taking a
				// new one.
				this.baseEnumerator = temp.GetEnumerator();
			}

			public Type Current
			{
				get{return (Type)this.baseEnumerator.Current;}
			}
			object IEnumerator.Current
			{
				get{return this.baseEnumerator.Current;}
			}

			public bool MoveNext()
			{
				return this.baseEnumerator.MoveNext();
			}
			bool IEnumerator.MoveNext()
			{
				return this.baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				this.baseEnumerator.Reset();
			}
			void IEnumerator.Reset()
			{
				this.baseEnumerator.Reset();
			}
		}

		// Private fields...
		private bool bLock = false;

		// Constructors...
		public DropTypeCollection(){}
		/// <summary>
		/// Copies through AddRange, so each item passes Add's checks again. The new collection
		/// starts unlocked whatever the source's state.
		/// </summary>
		public DropTypeCollection(DropTypeCollection value)
		{
			this.AddRange(value);
		}
		/// <summary>
		/// Every element is checked before any is added. A non-Drop type at any position throws and
		/// leaves the collection empty.
		/// </summary>
		public DropTypeCollection(Type[] value)
		{
			for(int i = 0; i < value.Length; i ++)
			{
				if(!((Type)value.GetValue(i)).IsSubclassOf(typeof(Galvirel.Applications.BlogObjects.Publishing.Drop)))
				{
					throw (new ArgumentException(((Type)value.GetValue(i)).FullName + ": Arguments must be a subclass of Drop."));
				}
			}
			this.AddRange(value);
		}

		public bool Locked
		{
			get{return bLock;}
			// The lock only goes one way. Setting true and then false throws, while setting false
			// on an unlocked collection, or true twice, is allowed.
			set{if(value == false && bLock == true){throw (new Exception("Cannot unlock a locked collection."));} bLock = value;}
		}
		public Type this[int index]
		{
			get{return (Type)List[index];}
			set
			{
				if(this.bLock == true)
				{
					throw (new Exception("Collection is locked."));
				}
				if(!value.IsSubclassOf(typeof(Galvirel.Applications.BlogObjects.Publishing.Drop)))
				{
					throw (new ArgumentException(value.FullName + ": Argument must be a subclass of Drop."));
				}
				this.List[index] = value;
			}
		}
		/// <summary>
		/// Matches on Type.Name, which has no namespace. If two types share a short name, the first
		/// in list order wins. A missing name throws rather than returning null.
		/// </summary>
		public Type this[string shortName]
		{
			get
			{
				for(int i=0; i < List.Count; i ++)
				{
					if(((Type)this.List[i]).Name == shortName)
					{
						return (Type)this.List[i];
					}
				}
				throw new ArgumentOutOfRangeException("shortName");
			}
			set
			{
				if(this.bLock == true)
				{
					throw (new Exception("Collection is locked."));
				}
				if(!value.IsSubclassOf(typeof(Galvirel.Applications.BlogObjects.Publishing.Drop)))
				{
					throw (new ArgumentException(value.FullName + ": Argument must be a subclass of Drop."));
				}
				for(int i = 0; i < List.Count; i ++)
				{
					// Only the first entry with a matching short name is replaced.
					if(((Type)this.List[i]).Name == shortName)
					{
						this.List[i] = value;
						return;
					}
				}
				throw new ArgumentOutOfRangeException("shortName");
			}
		}

		// Strong, typed methods
		public int Add(Type value)
		{
			if(this.bLock == true)
			{
				throw (new Exception("Collection is locked."));
			}
			if(!value.IsSubclassOf(typeof(Galvirel.Applications.BlogObjects.Publishing.Drop)))
			{
				throw (new ArgumentException(value.FullName + ": Argument must be a subclass of Drop."));
			}
			return List.Add(value);
		}
		public void AddRange(Type[] value)
		{
			if(this.bLock == true)
			{
				throw (new Exception("Collection is locked."));
			}
			// This pass validates all entries before the second loop adds any, so a bad entry late
			// in the array leaves none of the earlier ones added.
			for(int i = 0; i < value.Length; i ++)
			{
				if(!((Type)value.GetValue(i)).IsSubclassOf(typeof(Galvirel.Applications.BlogObjects.Publishing.Drop)))
				{
					throw (new ArgumentException(((Type)value.GetValue(i)).FullName + ": Arguments must be a subclass of Drop."));
				}
			}
			for (int i = 0; i < value.Length; i++)
			{
				this.Add(value[i]);
			}
		}
		public void AddRange(DropTypeCollection value)
		{
			if(this.bLock == true)
			{
				throw (new Exception("Collection is locked."));
			}
			for (int i = 0; i < value.Count; i++)
			{
				this.Add(value[i]);
			}
		}
		public bool Contains(Type value)
		{
			return List.Contains(value);
		}
		public void CopyTo(Type[] array, int index)
		{
			this.List.CopyTo(array, index);
		}
		public int IndexOf(Type value)
		{
			return List.IndexOf(value);
		}
		public void Insert(int index, Type value)
		{
			if(this.bLock == true)
			{
				throw (new Exception("Collection is locked."));
			}
			if(!value.IsSubclassOf(typeof(Galvirel.Applications.BlogObjects.Publishing.Drop)))
			{
				throw (new ArgumentException(value.FullName + ": Argument must be a subclass of Drop."));
			}
			List.Insert(index, value);
		}
		
		/// <summary>
		/// "new" hides CollectionBase.GetEnumerator, so only callers holding a DropTypeCollection
		/// reference get TypeEnumerator. Calls made through IEnumerable still get the base
		/// enumerator.
		/// </summary>
		new public TypeEnumerator GetEnumerator()
		{
			return new TypeEnumerator(this);
		}

		public void Remove(Type value)
		{
			if(this.bLock == true)
			{
				throw (new Exception("Collection is locked."));
			}
			List.Remove(value);
		}
	}
}

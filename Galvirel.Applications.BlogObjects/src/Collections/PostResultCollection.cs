/*
 * Holds PostResult values in a strongly typed list built on CollectionBase, whose inner List does
 * the storage and the bounds checks. The typed members only cast to and from PostResult. The
 * nested enumerator wraps the base enumerator, so foreach over this type yields PostResult without
 * a cast.
 */
using System;
using System.Collections;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for PostResultCollection.
	/// </summary>
	[Serializable()]
	public class PostResultCollection : System.Collections.CollectionBase 
	{
		public PostResultCollection() 
		{
		}

		public PostResultCollection(PostResultCollection value) 
		{
			// Copies each item of value, in order, through Add.
			this.AddRange(value);
		}

		public PostResultCollection(PostResult[] value)
		{
			this.AddRange(value);
		}

		public PostResult this[int index] 
		{
			get { return ((PostResult)(List[index])); }
			set { List[index] = value; }
		}

		public int Add(PostResult value) 
		{
			return List.Add(value);
		}

		public void AddRange(PostResult[] value) 
		{
			for (int i = 0; (i < value.Length); i++) 
			{
				this.Add(value[i]);
			}
		}

		public void AddRange(PostResultCollection value) 
		{
			for (int i = 0; (i < value.Count); i = (i + 1)) 
			{
				this.Add(value[i]);
			}
		}

		public bool Contains(PostResult value) 
		{
			return List.Contains(value);
		}

		public void CopyTo(PostResult[] array, int index) 
		{
			((ICollection)(List)).CopyTo(array, index);
		}

		public int IndexOf(PostResult value) 
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, PostResult value) 
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Declared with new to hide CollectionBase.GetEnumerator, so only callers holding this
		/// exact type get the typed enumerator.
		/// </summary>
		public new PostResultEnumerator GetEnumerator() 
		{
			return new PostResultEnumerator(this);
		}

		public void Remove(PostResult value) 
		{
			List.Remove(value);
		}

		public class PostResultEnumerator : IEnumerator 
		{
			IEnumerator baseEnumerator;
			IEnumerable temp;

			public PostResultEnumerator(PostResultCollection mappings) 
			{
				this.temp = ((IEnumerable)(mappings));
				// Takes the CollectionBase enumerator through IEnumerable, so MoveNext and Reset
				// follow its rules, including failing once the collection has changed.
				this.baseEnumerator = temp.GetEnumerator();
			}

			public PostResult Current 
			{
				get { return ((PostResult)(this.baseEnumerator.Current)); }
			}

			object IEnumerator.Current 
			{
				get { return baseEnumerator.Current; }
			}

			public bool MoveNext() 
			{
				return baseEnumerator.MoveNext();
			}

			bool IEnumerator.MoveNext() 
			{
				return baseEnumerator.MoveNext();
			}

			public void Reset() 
			{
				baseEnumerator.Reset();
			}

			void IEnumerator.Reset() 
			{
				baseEnumerator.Reset();
			}
		}
	}
}

/*
 * Keeps DescribedString items in the order they were added, with duplicates kept.
 */
using System;
using System.Collections;

namespace Galvirel.Collections
{
	/// <summary>
	/// An ordered list of DescribedString items.
	/// </summary>
	public class DescribedStringCollection : CollectionBase
	{
		public DescribedString this[int index]
		{
			get {return (DescribedString)List[index];}
			set {List[index] = value;}
		}

		public int Add(DescribedString value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Builds the item from its parts and returns that item, not its index as the other Add
		/// does.
		/// </summary>
		public DescribedString Add(string name, string value, string type)
		{
			DescribedString ds = new DescribedString(name, value, type);
			List.Add(ds);
			return ds;
		}
	}
}

using System;
using System.Collections;

namespace Galvirel.DHTMLTextBox
{
	/// <summary>Values shared by all the controls in the process.</summary>
	public class SharedRegistry
	{
		/// <summary>The event-name index, built by the first HTML event any control receives.</summary>
		public static Hashtable Entries = null;
	}
}

/*
 * Defines event arguments for a named string changing from an old to a new value, and for status
 * updates with a message, progress and context objects.
 */
using System;

namespace Galvirel.Applications
{
	public class StringModifiedEventArgs : EventArgs {
		public string Name;
		public string NewValue;
		public string OldValue;
		public StringModifiedEventArgs(string elementName, string oldValue, string newValue) {
			NewValue = newValue;
			OldValue = oldValue;
			Name =  elementName;
		}
	}

	/// <summary>
	/// Event Args for status updates
	/// </summary>
	public class StatusUpdateEventArgs : EventArgs {
		public object[] ContextObjects;
		public string Status = "";
		public short Progress = 0;
		/// <summary>
		/// With no trailing arguments, params leaves ContextObjects an empty array rather than
		/// null.
		/// </summary>
		public StatusUpdateEventArgs(string status, short progress, params object[] context) {
			Status = status;
			Progress = progress;
			ContextObjects = context;
		}
	}
}

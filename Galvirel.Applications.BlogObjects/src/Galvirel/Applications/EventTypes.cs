using System;

namespace Galvirel.Applications
{
	public delegate void DescribedEventHandler(object sender, DescribedEventArgs e);
	public delegate void ElementModifiedEventHandler(object sender, ElementModifiedEventArgs e);
	public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);

	/// <summary>
	/// Event args carrying a description of what the event is about.
	/// </summary>
	public class DescribedEventArgs : EventArgs
	{
		public string Description;
		public DescribedEventArgs(string description)
		{
			Description = description;
		}
	}

	/// <summary>
	/// Event args for a change to a named element. Element is writable: a handler that replaces it
	/// changes the value the raiser goes on with.
	/// </summary>
	public class ElementModifiedEventArgs : EventArgs
	{
		public string ElementName;
		public string Action;
		public object Element;
		public ElementModifiedEventArgs(string elementName, string action, object element)
		{
			ElementName = elementName;
			Action = action;
			Element = element;
		}
	}

	/// <summary>
	/// Event args for an object (such as an id) replaced by another.
	/// </summary>
	public class ObjectChangeEventArgs : EventArgs
	{
		public object Previous;
		public object New;
		public ObjectChangeEventArgs(object previous, object newValue)
		{
			Previous = previous;
			New = newValue;
		}
	}
}

/*
 * Declares two enums with explicit integer values, one naming content modes and one naming feed
 * relationships, so each member's number stays fixed.
 */
namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	#region ContentMode

	public enum ContentMode
	{
		Xml = 0,
		Escaped = 1,
		Base64 = 2,
		Collection = 3
	}

	#endregion ContentMode

	#region FeedRelationship

	public enum FeedRelationship
	{
		Alternate = 0,
		Start = 1,
		Next = 2,
		Prev = 3,
		Service__Edit = 4,
		Service__Post = 5,
		Service__Feed = 6
	}

	#endregion FeedRelationship
}

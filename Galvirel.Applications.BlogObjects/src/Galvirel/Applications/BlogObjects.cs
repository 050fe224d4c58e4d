/*
 * Declares shared event delegate signatures for status updates, string changes, basic blog events
 * and log events. Also declares an enum of post result kinds and the IPerson contract of four
 * read-write strings.
 */
using Galvirel;
using Galvirel.Applications;
using System.Windows.Forms;
using System.Web.Services;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;
using Galvirel.Applications.BlogObjects.Atom03.Document;
using Microsoft.Win32;

namespace Galvirel.Applications
{
	public delegate void StatusUpdateEventHandler(object sender, StatusUpdateEventArgs e);
	public delegate void StringModifiedEventHandler(object sender, StringModifiedEventArgs e);
}

namespace Galvirel.Applications.BlogObjects
{
	#region Common Enums

	/// <summary>
	/// No explicit values are given, so members number 0 to 3 in declaration order, and reordering
	/// them changes those numbers.
	/// </summary>
	public enum PostResultType
	{
		Blog,
		BlogDrop,
		Article,
		ArticleDrop
	}

	#endregion Common Enums

	#region IDs

	#region IPerson
	/// <summary>
	/// Only the contract is declared, so implementers decide how the four strings are stored and
	/// checked.
	/// </summary>
	public interface IPerson
	{
		string Name
		{
			get;
			set;
		}
		string Nickname
		{
			get;
			set;
		}
		string Email
		{
			get;
			set;
		}
		string Url
		{
			get;
			set;
		}
	}
	#endregion IPerson

	#endregion IDs
}


namespace Galvirel.Applications.BlogObjects
{
	# region Events 
	
	public delegate void BasicBlogEventHandler(object sender, BasicBlogEventArgs e);
	public delegate void LogEventHandler(object sender, LogEventArgs e);

	#endregion Events
}

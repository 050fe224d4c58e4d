using System;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	#region CredentialsRequestedEventArgs

	/// <summary>
	/// Information about CredentialsRequestedEvent.  Instances are passed to any registered event handler when the event is raised.
	/// </summary>
	public class CredentialsRequestedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="drop">The drop that is trying to get valid login credentials.</param>
		/// <param name="loginId">The session ID supplied when attempting to publish.</param>
		/// <param name="password">The password supplied when attempting to publish.</param>
		public CredentialsRequestedEventArgs(Drop drop, string loginId, string password)
		{
			// The field initializer has already set Cancel to true, and this constructor leaves it
			// that way. A handler must set Cancel to false for the login to go ahead. Message
			// stays null.
			this.LoginId = loginId;
			this.Password = password;
			this.Drop = drop;
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="drop">The drop that is trying to get valid login credentials.</param>
		/// <param name="loginId">The session ID supplied when attempting to publish.</param>
		/// <param name="password">The password supplied when attempting to publish.</param>
		/// <param name="message">Message explaining why the login failed.</param>
		public CredentialsRequestedEventArgs(Drop drop, string loginId, string password, string message)
		{
			// Cancel keeps its initial value of true here as well. Message carries the reason the
			// previous attempt failed, so a handler can show it when prompting.
			this.LoginId = loginId;
			this.Password = password;
			this.Message = message;
			this.Drop = drop;
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="drop">The drop that is trying to get valid login credentials.</param>
		/// <param name="loginId">The session ID supplied when attempting to publish.</param>
		/// <param name="password">The password supplied when attempting to publish.</param>
		/// <param name="defaultCancelValue">Whether the sender should be told to drop processing.</param>
		public CredentialsRequestedEventArgs(Drop drop, string loginId, string password, bool defaultCancelValue)
		{
			// This is the only way, besides the five-argument constructor, to start with Cancel
			// false without a handler changing it. Message stays null.
			this.LoginId = loginId;
			this.Password = password;
			this.Cancel = defaultCancelValue;
			this.Drop = drop;
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="drop">The drop that is trying to get valid login credentials.</param>
		/// <param name="loginId">The session ID supplied when attempting to publish.</param>
		/// <param name="password">The password supplied when attempting to publish.</param>
		/// <param name="message">Message explaining why the login failed.</param>
		/// <param name="defaultCancelValue">Whether the sender should be told to drop processing.</param>
		public CredentialsRequestedEventArgs(Drop drop, string loginId, string password, string message, bool defaultCancelValue)
		{
			// This is the full form: the failure reason and the starting Cancel value are both
			// supplied by the caller.
			this.LoginId = loginId;
			this.Password = password;
			this.Message = message;
			this.Cancel = defaultCancelValue;
			this.Drop = drop;
		}

		/// <summary>
		/// The drop causing the event.
		/// </summary>
		public Drop Drop;

		/// <summary>
		/// The application needs a way to return updated values from a login attempt to the publishing classes. 
		/// The LoginId and Password properties provide this mechanism.  
		/// When the HandleCredentialsRequestedEvent is raised with the 
		/// CredentialsRequestedEventArgs class, you could attatch a function to 
		/// this object, one that checks the supplied values; if they are not 
		/// correct, the event handler could try other values and then finally 
		/// ask the user to supply them. If the user cancels, Cancel would be true.
		/// </summary>
		public string LoginId;
		
		/// <summary>
		/// The application needs a way to return updated values from a login attempt to the publishing classes. 
		/// The LoginId and Password properties provide this mechanism.  
		/// When the HandleCredentialsRequestedEvent is raised with the 
		/// CredentialsRequestedEventArgs class, you could attatch a function to 
		/// this object, one that checks the supplied values; if they are not 
		/// correct, the event handler could try other values and then finally 
		/// ask the user to supply them. If the user cancels, Cancel would be true.
		/// </summary>
		public string Password;
		
		/// <summary>
		/// Retrieves or sets a string in the event that prompting is required.
		/// </summary>
		public string Message;

		/// <summary>
		/// Retrieves or sets a value indicating whether to cancel the login procedure.
		/// </summary>
		public bool Cancel = true;
	}
	#endregion

/// <summary>
/// Signals that the drop was unable to log in to the service due to incorrect 
/// or missing login credentials.
/// </summary>
public class CredentialsRequiredException : System.Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CredentialsRequiredException">CredentialsRequiredException</see> class 
		/// with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public CredentialsRequiredException(string message, System.Exception innerException): base(message, innerException){}

		/// <summary>
		/// Initializes a new instance of the <see cref="CredentialsRequiredException">CredentialsRequiredException</see> class 
		/// with a specified error message.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		public CredentialsRequiredException(string message) : base(message){}

		/// <summary>
		/// Initializes a new instance of the <see cref="CredentialsRequiredException">CredentialsRequiredException</see> 
		/// class with default properties.
		/// </summary>
		public CredentialsRequiredException() {}
	}
}

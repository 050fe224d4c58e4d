using System;

namespace Galvirel.Applications.BlogObjects
{
	#region LogEventArgs

	/// <summary>
	/// Information about a log event.  Instances are passed to any registered event handler when the Log method is called.
	/// </summary>
	/// <remarks>
	/// The loglevel gives the severity/verbosity of the event in relation to the <see cref="Blog.LogVerbosity">current logging setting</see> specified with the <see cref="Blog.LogVerbosity">LogVerbosity</see> property of the Blog object, as follows:
	/// 
	/// <table>
	///		<tr>
	///			<th>Log level</th>
	///			<th>Description</th>
	///			<th>When writing to log file is attempted...</th>
	///		</tr>
	///		<tr>
	///			<td>high</td>
	///			<td>output of high level function info that the end user would probably find useful when installing a new drop or diagnosing a problem with an existing one; or any error</td>
	///			<td>always</td>
	///		</tr>
	///		<tr>
	///			<td>medium</td>
	///			<td>output of medium level function info that advanced users should understand, but that a beginner probably wouldn't; or a warning</td>
	///			<td>only if LogVerbosity is low or greater</td>
	///		</tr>
	///		<tr>
	///			<td>low</td>
	///			<td>low-level info about each command issued to the remote service and its response</td>
	///			<td>only if LogVerbosity is medium or greater</td>
	///		</tr>
	///		<tr>
	///			<td>very low</td>
	///			<td>XML SOAP requests and responses that would only be of interest to someone who really knows their stuff.  For uploads where the data is write-only, this may contain too much data for the log files to handle, in which case the application may ignore the level or switch to a lower level log output (for instance, DropGeneric omits references to files with the 'write-only' parameter, but this could potentially mean that not all SOAP requests are fully logged)</td>
	///			<td>only if LogVerbosity is high</td>
	///		</tr>
	///	</table>
	/// 
	/// </remarks>
	/// <seealso cref="BlogObjects.Blog.LogVerbosity">Blog.LogVerbosity</seealso>
	public class LogEventArgs : System.EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Gets an information message that could be logged</param>
		/// <param name="function">Gets the function name associated with the log event</param>
		/// <param name="logLevel">Gets the log event's logLevel</param>
		/// <param name="logEventSeverity">Gets the log event's severity</param>
		public LogEventArgs(string message,string function,Util.LogLevel logLevel,Util.LogEventSeverity logEventSeverity)
		{
			// The constructor stores all four values exactly as given and checks none of them, so
			// a null message or function reaches every handler as null.
			Message = message;
			Function = function;
			LogLevel = logLevel;
			LogEventSeverity = logEventSeverity;
		}

		/// <summary>
		/// These are public writable fields rather than properties. A handler that changes one
		/// changes what every later reader of this instance sees.
		/// </summary>
		public string Message;
		public string Function;
		/// <summary>
		/// LogLevel sets how verbose the event is, and LogEventSeverity how serious it is. They are
		/// set separately, so one value does not imply the other.
		/// </summary>
		public Util.LogLevel LogLevel;
		public Util.LogEventSeverity LogEventSeverity;
	}
	#endregion

}

/*
 * Holds a script's language, text or source location and runs it on a Microsoft Script Control.
 * Execute hands the control host objects, including a ScriptUtil helper, the Cancel flag and
 * generated helper functions, then runs the script and reads Cancel back into CancelledByScript.
 * ScriptUtil's LogEvent is forwarded through the Script's own LogEvent. Subclasses can override
 * the virtual properties to keep the data elsewhere.
 */
using System;
using System.Collections;
using Galvirel;

namespace Galvirel.Applications.BlogObjects
{
	public class Script
	{
		/// <summary>
		/// Defaults to the shared control from Util; each Execute overload replaces it with the
		/// control it is given, and PBWaitUntil evaluates against whatever is set here.
		/// </summary>
		public MSScriptControl.ScriptControlClass ScriptControl = Util.CommonScriptControl;

		/// <summary>
		/// Exposed to running scripts under the name ScriptUtil; the Log helpers generated below
		/// call its methods.
		/// </summary>
		public class ScriptUtil
		{
			public Script Parent;
			private LogEventHandler LogEventDelegates;

			internal ScriptUtil(Script scr)
			{
				Parent = scr;
			}

			public event LogEventHandler LogEvent {add { LogEventDelegates += value; } remove { LogEventDelegates -= value; }}

			/// <summary>
			/// Each Log method raises LogEvent with source Execute at user-detail level, differing
			/// only in severity; with no subscriber the message is dropped.
			/// </summary>
			public void Log(string msg)
			{
				if (LogEventDelegates != null)
				{
					LogEventDelegates(this, new LogEventArgs(msg, "Execute", Util.LogLevel.UserDetail, Util.LogEventSeverity.Info));
				}
			}

			public void Log_Minor(string msg)
			{
				if(LogEventDelegates != null)
				{
					LogEventDelegates(this, new LogEventArgs(msg, "Execute", Util.LogLevel.UserDetail, Util.LogEventSeverity.Minor));
				}
			}

			public void Log_Major(string msg)
			{
				if(LogEventDelegates != null)
				{
					LogEventDelegates(this, new LogEventArgs(msg, "Execute", Util.LogLevel.UserDetail, Util.LogEventSeverity.Major));
				}
			}

			public void Log_Critical(string msg)
			{
				if(LogEventDelegates != null)
				{
					LogEventDelegates(this, new LogEventArgs(msg, "Execute", Util.LogLevel.UserDetail, Util.LogEventSeverity.Critical));
				}
			}

			/// <summary>
			/// Polls the expression until its string form converts to true, yielding with Sleep(0)
			/// and pumping Windows messages when a UI is running so the interface stays responsive;
			/// it returns only then, or when Eval throws.
			/// </summary>
			public void PBWaitUntil(string expression)
			{
				try
				{
					while (!MiscUtil.CBln(Parent.ScriptControl.Eval(expression).ToString()))
					{
						System.Threading.Thread.Sleep(0);
						if (Globals.WindowsUI)
						{
							System.Windows.Forms.Application.DoEvents();
						}
					}
				}
				catch (Exception exc)
				{
					throw exc;
				}
			}
		}

		private LogEventHandler LogEventDelegates;
		public event LogEventHandler LogEvent {add { LogEventDelegates += value; } remove { LogEventDelegates -= value; }}

		private ScriptUtil scrUtil = null;

		public Script()
		{
			scrUtil = new ScriptUtil(this);
			// Subscribing here is what lets script log calls reach handlers attached to the
			// Script's own LogEvent.
			scrUtil.LogEvent += new LogEventHandler(ScriptUtil_LogEvent);
		}

		public Script(string language, string value) : this()
		{
			Language  = language;
			Value     = value;
		}

		~Script()
		{
			scrUtil.Parent = null;
		}

		private string sLanguage = "";
		public virtual string Language
		{
			get{return sLanguage;}
			set{sLanguage = value;}
		}

		private string sId = "";
		public virtual string Id
		{
			get{return sId;}
			set{sId = value;}
		}

		private string sValue = "";
		public virtual string Value
		{
			get
			{
				try
				{
					// A non-empty SourceFile wins over inline text: a file URL is decoded and read
					// from disk, giving an empty string if the file is gone, and any other value
					// is fetched as a URL. Any exception also returns an empty string.
					if (this.SourceFile != "")
					{
						if (this.SourceFile.Substring(0, 7) == "file://")
						{
							string path = Util.FileUrlDecode(this.SourceFile);
							if (System.IO.File.Exists(path))
							{
								System.IO.StreamReader src = new System.IO.StreamReader(path);
								string val = src.ReadToEnd();
								src.Close();
								return val;
							}
							else
							{
								return "";
							}
						}
						else
						{
							return Util.StringFromURL(this.SourceFile);
						}
					}
					else
					{
						return sValue;
					}
				}
				catch
				{
					return "";
				}
			}
			set
			{
				sValue = value;
				// Clearing the source makes the getter return this inline text.
				this.SourceFile = "";
			}
		}

		private string sSourceFile = "";
		public virtual string SourceFile
		{
			get{return sSourceFile;}
			set
			{
				sSourceFile = value;
				// Only paths that exist as files are encoded to file URLs; remote URLs are stored
				// unchanged, and failures of the check are swallowed.
				try{if (System.IO.File.Exists(sSourceFile)){sSourceFile = Util.FileUrlEncode(sSourceFile);}}catch{}
			}
		}

		public virtual void Execute(MSScriptControl.ScriptControlClass scr, Blog blog,
			Publishing.Drop drop, Article article, Template template, params DictionaryEntry[] otherObjects)
		{
			Execute(scr, blog, drop, article, template, false, otherObjects);
		}

		public virtual void Execute(MSScriptControl.ScriptControlClass scr, Blog blog,
			Publishing.Drop drop, Article article, Template template, bool throwErrors, params DictionaryEntry[] otherObjects)
		{
			//=============================
			// Set the script control
			//=============================
			this.ScriptControl = scr;

			Util.ResetScriptControl(scr, this.Language, blog, drop, article, template);
	
			//=============================
			// Add additional objects
			//=============================
			if (otherObjects == null)
			{
				otherObjects = new DictionaryEntry[]{};
			}

			ArrayList newOtherObjects = new ArrayList();
			foreach (DictionaryEntry de in otherObjects)
			{
				newOtherObjects.Add(de);
			}
			// Cancel carries the current bCancel value; because a bool is copied, the script's
			// changes come back only through the Eval below. The two __script entries share a key,
			// which an array of entries allows.
			newOtherObjects.Add(new DictionaryEntry("ScriptUtil", scrUtil));
			newOtherObjects.Add(new DictionaryEntry("Cancel", bCancel));
			newOtherObjects.Add(new DictionaryEntry("__script", GetLogScript()));
			newOtherObjects.Add(new DictionaryEntry("__script", GetPBWaitUntilScript()));
			otherObjects = (DictionaryEntry[])newOtherObjects.ToArray(typeof(DictionaryEntry));

			Util.RunScript(this.ScriptControl, true, this.Language, this, blog, drop, article, template,
				throwErrors, otherObjects);

			//=============================
			// Get cancelled status
			//=============================
			try
			{
                // If the script never defined Cancel, Eval throws and bCancel keeps its earlier
                // value.
                bCancel = MiscUtil.CBln(this.ScriptControl.Eval("Cancel"));
			}
			catch
			{
				//If cancel not defined, do nothing.
			}
		}

		public virtual void Execute(MSScriptControl.ScriptControlClass scriptControl)
		{
			//=============================
			// Set the script control
			//=============================
			this.ScriptControl = scriptControl;

			//=============================
			// Add additional objects
			//=============================
			ScriptControl.AddObject("ScriptObject", this, false);

			// Here the script sees this object as ScriptObject, and null is passed for the blog,
			// drop, article and template.
			Util.RunScript(this.ScriptControl, false, this.Language, this, null, null, null, null);
		}

		private void ScriptUtil_LogEvent(object sender, LogEventArgs e)
		{
			if (LogEventDelegates != null)
			{
				// Re-raises with this Script as sender, so handlers see the Script rather than the
				// ScriptUtil that logged.
				LogEventDelegates(this, e);
			}
		}

		bool bCancel = false;
		public bool CancelledByScript
		{
			get{return bCancel;}
		}

		public virtual void Execute()
		{
			Execute(this.ScriptControl);
		}

		private bool bResetScriptControl = false;
		public virtual bool ResetScriptControl
		{
			get{return bResetScriptControl;}
			set{bResetScriptControl = value;}
		}

		private bool bLocked = false;
		public virtual bool Locked
		{
			get{return bLocked;}
			set{bLocked = value;}
		}

		private bool bRemote = false;
		public virtual bool Remote
		{
			get{return bRemote;}
			set{bRemote = value;}
		}

		private string GetLogScript()
		{
			string sScript = "";
			// Language is matched trimmed and case-insensitively, so " JScript" selects the first
			// case; any other language yields an empty string. Each generated function forwards
			// its argument to the same-named ScriptUtil method.
			switch(Language.ToLower().Trim())
			{
				case "jscript" :
				case "javascript" :
					sScript = "function Log(f) {\r\n" +
						"\tScriptUtil.Log(f);\r\n" +
						"}\r\n\r\n" +
						"function Log_Minor(f) {\r\n" +
						"\tScriptUtil.Log_Minor(f);\r\n" +
						"}\r\n\r\n" +
						"function Log_Critical(f) {\r\n" +
						"\tScriptUtil.Log_Critical(f);\r\n" +
						"}\r\n\r\n" +
						"function Log_Major(f) {\r\n" +
						"\tScriptUtil.Log_Major(f);\r\n" +
						"}\r\n\r\n";
					break;
				case "vbscript" :
					sScript = "Sub Log(f)\r\n" +
						"	ScriptUtil.Log f\r\n" +
						"End Sub\r\n\r\n" +
						"Sub Log_Minor(f)\r\n" +
						"	ScriptUtil.Log_Minor f\r\n" +
						"End Sub\r\n\r\n" +
						"Sub Log_Critical(f)\r\n" +
						"	ScriptUtil.Log_Critical f\r\n" +
						"End Sub\r\n\r\n" +
						"Sub Log_Major(f)\r\n" +
						"	ScriptUtil.Log_Major f\r\n" +
						"End Sub\r\n\r\n";
					break;
			}
			return sScript;
		}

		private string GetPBWaitUntilScript()
		{
			string sScript = "";
			// Same matching as GetLogScript; wraps ScriptUtil.PBWaitUntil so scripts can call
			// PBWaitUntil directly.
			switch(Language.ToLower().Trim())
			{
				case "jscript" :
				case "javascript" :
					sScript  = "function PBWaitUntil(expr) {\r\n" +
						"	ScriptUtil.PBWaitUntil(expr);\r\n" +
						"}\r\n\r\n";
					break;
				case "vbscript" :
					sScript  = "Sub PBWaitUntil(expr)\r\n" +
						"	ScriptUtil.PBWaitUntil expr\r\n" +
						"End Sub\r\n\r\n";
					break;
			}
			return sScript;
		}
	}
}

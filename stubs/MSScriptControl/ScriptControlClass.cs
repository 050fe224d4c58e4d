// Stand-in for the Windows script control's interop class MSScriptControl.ScriptControlClass
// (msscript.ocx). JScript/JavaScript run on the Jint interpreter; VBScript has no engine here.
using System;
using System.Collections.Generic;
using System.Reflection;
using Jint;
using Jint.Native;
using Jint.Runtime.Interop;

namespace MSScriptControl
{
	/// <summary>
	/// Hosts a script engine: objects added by name are reachable from script with their .NET
	/// members (names matched without regard to case, as through IDispatch), code is added and
	/// expressions are evaluated against them.
	/// </summary>
	public class ScriptControlClass
	{
		private string sLanguage = "";
		private bool bAllowUI = true;
		private Engine engine = null;
		private List<KeyValuePair<string, object>> objects = new List<KeyValuePair<string, object>>();

		/// <summary>
		/// The script language ("JScript" or "JavaScript" run here). Changing it drops the running
		/// engine, so the code added so far is lost; added objects stay.
		/// </summary>
		public string Language
		{
			get{return sLanguage;}
			set
			{
				if(!string.Equals(sLanguage, value, StringComparison.OrdinalIgnoreCase))
				{
					engine = null;
				}
				sLanguage = value;
			}
		}

		/// <summary>
		/// Whether the script may show user interface elements. Kept for the callers; the engine
		/// here has no dialogs.
		/// </summary>
		public bool AllowUI
		{
			get{return bAllowUI;}
			set{bAllowUI = value;}
		}

		/// <summary>
		/// Makes an object reachable from script under the given name.
		/// </summary>
		/// <param name="name">Name the script uses for the object</param>
		/// <param name="obj">The object; strings, numbers and booleans become script values</param>
		/// <param name="addMembers">Whether the object's members are also global (not done here)</param>
		public void AddObject(string name, object obj, bool addMembers)
		{
			objects.Add(new KeyValuePair<string, object>(name, obj));
			if(engine != null)
			{
				engine.SetValue(name, obj);
			}
		}

		/// <summary>
		/// Runs code in the global scope, so its functions and variables stay for later calls.
		/// </summary>
		public void AddCode(string code)
		{
			GetEngine().Execute(code);
		}

		/// <summary>
		/// Evaluates an expression and returns its value as a .NET value: whole numbers as int,
		/// other numbers as double, undefined and null as null, added objects as themselves.
		/// </summary>
		public object Eval(string expression)
		{
			object result = GetEngine().Evaluate(expression).ToObject();
			if(result is double)
			{
				double d = (double)result;
				if(d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
				{
					return (int)d;
				}
			}
			return result;
		}

		/// <summary>
		/// Discards all added code and objects.
		/// </summary>
		public void Reset()
		{
			engine = null;
			objects.Clear();
		}

		private Engine GetEngine()
		{
			if(engine == null)
			{
				string language = (sLanguage == null) ? "" : sLanguage.Trim().ToLower();
				if(language != "jscript" && language != "javascript")
				{
					throw new NotSupportedException("The script language '" + sLanguage + "' is not available: only JScript/JavaScript can run.");
				}
				engine = new Engine(options =>
				{
					options.SetTypeResolver(new TypeResolver { MemberNameComparer = StringComparer.OrdinalIgnoreCase });
					options.Interop.MemberAccessor = ReadMember;
				});
				foreach(KeyValuePair<string, object> ob in objects)
				{
					engine.SetValue(ob.Key, ob.Value);
				}
			}
			return engine;
		}

		/// <summary>
		/// Reads a property or field by name. Jint asks a string indexer first (Settings.Count would
		/// read Settings["Count"]); through IDispatch the named member wins. Null lets Jint resolve.
		/// </summary>
		private static JsValue ReadMember(Engine engine, object target, string name)
		{
			foreach(MemberInfo member in target.GetType().GetMember(name, MemberTypes.Property | MemberTypes.Field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase))
			{
				try
				{
					PropertyInfo property = member as PropertyInfo;
					if(property != null && property.CanRead && property.GetIndexParameters().Length == 0)
					{
						return JsValue.FromObject(engine, property.GetValue(target, null));
					}
					if(member is FieldInfo)
					{
						return JsValue.FromObject(engine, ((FieldInfo)member).GetValue(target));
					}
				}
				catch(TargetInvocationException exc)
				{
					throw exc.InnerException;
				}
			}
			return null;
		}
	}
}

using System;

namespace Galvirel.Applications.BlogObjects
{
	public partial class Util
	{
		/// <summary>
		/// Lets scripts create the library's objects by class name, for example
		/// PBCOMObjects.Create("Blog") or PBCOMObjects.Create("Rss.RssDocument").
		/// </summary>
		public class PBCOMObjectsFactory
		{
			public object Create(string typeName)
			{
				Type t = typeof(Util).Assembly.GetType(typeName, false, true);
				if (t == null)
					t = typeof(Util).Assembly.GetType(typeof(Util).Namespace + "." + typeName, true, true);
				return Activator.CreateInstance(t);
			}
		}

		/// <summary>
		/// Adds the object factory to a script control as "PBCOMObjects".
		/// </summary>
		private static void AddPBCOMObjectsFactory(MSScriptControl.ScriptControlClass scriptcontrol)
		{
			scriptcontrol.AddObject("PBCOMObjects", new PBCOMObjectsFactory(), false);
		}
	}
}

using System;

namespace Galvirel
{
	/// <summary>
	/// A value with a name describing it, and optionally the name of its type.
	/// </summary>
	public class DescribedString
	{
		private string sName;
		private string sValue;
		private string sType = "";

		public DescribedString(string name, string value)
		{
			sName = name;
			sValue = value;
		}

		public DescribedString(string name, string value, string type) : this(name, value)
		{
			sType = type;
		}

		public string Name
		{
			get {return sName;}
			set {sName = value;}
		}

		public string Value
		{
			get {return sValue;}
			set {sValue = value;}
		}

		public string Type
		{
			get {return sType;}
			set {sType = value;}
		}

		public override string ToString()
		{
			return sName;
		}
	}
}

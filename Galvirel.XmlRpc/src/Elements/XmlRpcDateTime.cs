using System;
using System.Xml;
using System.Globalization;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc dateTime object.
	/// </summary>
	public class XmlRpcDateTime: IXmlRpcElement
	{
		/// <summary>
		/// Default is the local time at construction, not DateTime.MinValue.
		/// </summary>
		private DateTime dt=DateTime.Now;

		/// <summary>
		/// XmlRpc dateTime constructor.
		/// </summary>
		public XmlRpcDateTime()
		{
		}

		/// <summary>
		/// XmlRpc dateTime constructor.
		/// </summary>
		/// <param name="DateTime">.NET DateTime object.</param>
		public XmlRpcDateTime(DateTime DateTime)
		{
			Value=DateTime;
		}

		/// <summary>
		/// XmlRpc dateTime constructor.
		/// </summary>
		/// <param name="iso8601">Date and time in ISO8601 format.</param>
		public XmlRpcDateTime(string iso8601)
		{
			// The text goes through FromIso8601, is formatted with the current culture, then
			// parsed again with that culture.
			Value=DateTime.Parse(FromIso8601(iso8601));
		}

		/// <summary>
		/// XmlRpc dateTime constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize element from.</param>
		public XmlRpcDateTime(XmlNode xmlNode)
		{
			string iso8601=xmlNode.InnerText;
			Value=DateTime.Parse(FromIso8601(iso8601));
		}

		/// <summary>
		/// The date and time as a string.
		/// </summary>
		/// <returns>Date and time in ISO8601 format.</returns>
		public override string ToString()
		{
			return ToString(true);
		}

		/// <summary>
		/// The date and time as a string.
		/// </summary>
		/// <param name="iso8601">True for ISO8601 format, false for ToString of .NET DateTime object.</param>
		public string ToString(bool iso8601)
		{
			if(!iso8601)
			{
				return Value.ToString();
			}
			return ToIso8601();
		}

		/// <summary>
		/// The date and time in the form of a .NET DateTime object.
		/// </summary>
		public DateTime Value
		{
			get { return dt; }
			set { dt=value; }
		}
        
		/// <summary>
		/// Converts a string in the format of ISO8601 into a string that is valid for the DateTime.Parse function.
		/// </summary>
		/// <param name="iso8601">iso8601 formatted date and time.</param>
		/// <returns>Date and time in DateTime.Parse friendly format.</returns>
		public string FromIso8601(string iso8601)
		{
			string datetime=iso8601;
			DateTimeFormatInfo providerFormat = new DateTimeFormatInfo();

			// Spaces are removed first, so the index checks below see the compact form.
			datetime=datetime.Replace(" ", "");
			// Dashes are added to a compact date: 20240105T10:00:00 becomes 2024-01-05T10:00:00.
			// The date needs at least six characters.
			if(datetime.IndexOf("-")==-1)
			{
				datetime=datetime.Substring(0, 4) + "-" + datetime.Substring(4, 2) + "-" + datetime.Substring(6);
			}

			// If there is no T, it goes in before the two hour digits that precede the first
			// colon.
			if(datetime.IndexOf("T")==-1 && datetime.IndexOf(":")>0)
			{
				datetime=datetime.Substring(0, datetime.IndexOf(":")-2) + "T" + datetime.Substring(datetime.IndexOf(":")-2);
			}

			// Colons are added to a compact time: T100000 becomes T10:00:00.
			if(datetime.IndexOf("T")>0 && datetime.IndexOf(":")==-1)
			{
				datetime=datetime.Substring(0, datetime.IndexOf("T")+3) + ":" + datetime.Substring(datetime.IndexOf("T")+3, 2) + ":" + datetime.Substring(datetime.IndexOf("T")+5, 2);
			}
            
			// The s pattern means yyyy-MM-ddTHH:mm:ss. Fractions or a time zone suffix make this
			// throw.
			DateTime dt = DateTime.ParseExact(datetime, "s", providerFormat );
            
			return(dt.ToString());
		}

		/// <summary>
		/// Returns the date and time as a string in ISO8601 format.
		/// </summary>
		/// <returns>iso8601 formatted date and time.</returns>
		public string ToIso8601()
		{
			DateTime currentDateTime=Value;
			return ToIso8601(currentDateTime);
		}

		/// <summary>
		/// Converts a date and time string into ISO8601 format.
		/// </summary>
		/// <param name="dt">date and time string.</param>
		/// <returns>iso8601 formatted date and time.</returns>
		public string ToIso8601(string dt)
		{
			DateTime thedate=DateTime.Parse(dt);
			return ToIso8601(thedate);
		}

		/// <summary>
		/// Converts a .NET DateTime object into an ISO8601 formatted string.
		/// </summary>
		/// <param name="dt">DateTime object.</param>
		/// <returns>iso8601 formatted date and time.</returns>
		public string ToIso8601(DateTime dt)
		{
			string xmlRpcDateTime;

			// The year is not padded, so years below 1000 give fewer than four digits. Output has
			// the form 20240105T09:05:03.
			xmlRpcDateTime=dt.Year.ToString();

			if(dt.Month.ToString().Length==1)
			{
				xmlRpcDateTime=xmlRpcDateTime + "0" + dt.Month.ToString();
			}
			else
			{
				xmlRpcDateTime=xmlRpcDateTime + dt.Month.ToString();
			}

			if(dt.Day.ToString().Length==1)
			{
				xmlRpcDateTime=xmlRpcDateTime + "0" + dt.Day.ToString();
			}
			else
			{
				xmlRpcDateTime=xmlRpcDateTime + dt.Day.ToString();
			}
			
			xmlRpcDateTime=xmlRpcDateTime + "T";

			if(dt.TimeOfDay.Hours.ToString().Length==1)
			{
				xmlRpcDateTime=xmlRpcDateTime + "0" + dt.TimeOfDay.Hours.ToString();
			}
			else
			{
				xmlRpcDateTime=xmlRpcDateTime + dt.TimeOfDay.Hours.ToString();
			}

			if(dt.TimeOfDay.Minutes.ToString().Length==1)
			{
				xmlRpcDateTime=xmlRpcDateTime + ":0" + dt.TimeOfDay.Minutes.ToString();
			}
			else
			{
				xmlRpcDateTime=xmlRpcDateTime + ":" + dt.TimeOfDay.Minutes.ToString();
			}

			if(dt.TimeOfDay.Seconds.ToString().Length==1)
			{
				xmlRpcDateTime=xmlRpcDateTime + ":0" + dt.TimeOfDay.Seconds.ToString();
			}
			else
			{
				xmlRpcDateTime=xmlRpcDateTime + ":" + dt.TimeOfDay.Seconds.ToString();
			}

			return xmlRpcDateTime;
		}

		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			string xml="<dateTime.iso8601>" + ToIso8601() + "</dateTime.iso8601>";
			return xml;
		}
	}
}

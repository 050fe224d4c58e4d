using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Galvirel
{
	/// <summary>
	/// Small shared helpers: conversions, RFC 822 dates, file path parts and random strings.
	/// </summary>
	public class MiscUtil
	{
		private static Random random = new Random();

		/// <summary>
		/// Reads a value as a boolean: true, yes, on and non-zero numbers are true; null, "" and
		/// anything else are false.
		/// </summary>
		public static bool CBln(object value)
		{
			if (value == null || value == DBNull.Value)
				return false;
			if (value is bool)
				return (bool)value;
			string s = value.ToString().Trim().ToLower();
			if (s == "true" || s == "yes" || s == "on")
				return true;
			double d;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return d != 0;
			return false;
		}

		/// <summary>
		/// The local time zone's offset from UTC.
		/// </summary>
		public static TimeSpan SysDTOffset
		{
			get {return TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);}
		}

		/// <summary>
		/// Formats a date as RFC 822 (with a four digit year), for example
		/// "Mon, 14 Dec 2026 02:17:24 +0100". With local false the date is given in GMT.
		/// </summary>
		public static string DateToRFC822String(DateTime date, bool local)
		{
			if (!local)
				return date.ToUniversalTime().ToString("ddd, dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " GMT";
			TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
			string sign = offset < TimeSpan.Zero ? "-" : "+";
			offset = offset.Duration();
			return date.ToString("ddd, dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " " + sign + offset.Hours.ToString("00") + offset.Minutes.ToString("00");
		}

		public static string DateToRFC1123String(DateTime date, bool local)
		{
			return DateToRFC822String(date, local);
		}

		public static string GetCurrentDateString()
		{
			return DateToRFC822String(DateTime.Now, true);
		}

		/// <summary>
		/// Reads a date written by DateToRFC822String (numeric offsets or GMT/UT, with or without a
		/// trailing comment such as "(UTC)"), ISO 8601 or any form DateTime.Parse takes, as local time.
		/// </summary>
		public static DateTime ParseDateTime(string value)
		{
			string s = value.Trim();
			if (s.EndsWith(")") && s.IndexOf('(') > 0)
				s = s.Substring(0, s.LastIndexOf('(')).Trim();
			string[] parts = s.Split(' ');
			string zone = parts[parts.Length - 1];
			if (parts.Length > 4 && zone.Length == 5 && (zone[0] == '+' || zone[0] == '-'))
				s = s.Substring(0, s.Length - 5) + zone.Substring(0, 3) + ":" + zone.Substring(3);
			else if (parts.Length > 4 && (zone == "GMT" || zone == "UT" || zone == "Z"))
				s = s.Substring(0, s.Length - zone.Length) + "+00:00";
			DateTime date;
			if (DateTime.TryParseExact(s, new string[] {"ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm zzz"}, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date))
				return date;
			return DateTime.Parse(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// A string of random letters and digits.
		/// </summary>
		public static string RandomString(int length, bool lowerCase)
		{
			string chars = lowerCase ? "abcdefghijklmnopqrstuvwxyz0123456789" : "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
			StringBuilder sb = new StringBuilder(length);
			lock (random)
			{
				for (int i = 0; i < length; i++)
					sb.Append(chars[random.Next(chars.Length)]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Creates the directory and any missing parents.
		/// </summary>
		public static void CreatePath(string path)
		{
			if (path != null && path != "" && !Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		private static int LastSeparator(string path)
		{
			return Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
		}

		/// <summary>
		/// The directory part of a local path or URL (either separator), without the trailing one.
		/// </summary>
		public static string GetFileDir(string path)
		{
			int i = LastSeparator(path);
			return i < 0 ? "" : path.Substring(0, i);
		}

		public static string GetFileName(string path)
		{
			return GetFileName(path, false);
		}

		/// <summary>
		/// The file name part of a path; without its extension when stripExtension is set.
		/// </summary>
		public static string GetFileName(string path, bool stripExtension)
		{
			string name = path.Substring(LastSeparator(path) + 1);
			if (stripExtension && name.LastIndexOf('.') > 0)
				name = name.Substring(0, name.LastIndexOf('.'));
			return name;
		}

		/// <summary>
		/// The extension of a path: ".htm", or "htm" with noDot set; "" when there is none.
		/// </summary>
		public static string GetFileExtension(string path, bool noDot)
		{
			string name = GetFileName(path);
			int i = name.LastIndexOf('.');
			if (i < 0)
				return "";
			return noDot ? name.Substring(i + 1) : name.Substring(i);
		}
	}
}

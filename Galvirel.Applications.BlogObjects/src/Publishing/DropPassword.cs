using System;
using Microsoft.VisualBasic;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	/// <summary>
	/// Manages password interaction with drops and related environments.
	/// </summary>
	public class DropPassword
	{
		/// <summary>
		/// The drop's Settings["password"] is the persisted copy. Every setter below writes to it,
		/// but Decode does not.
		/// </summary>
		private Drop pOwnerDrop;
		private bool bEncoded;
		private string sValue;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oOwnerDrop">Dorp object will be used in encoding strategies.</param>
		/// <param name="value">Password</param>
		/// <param name="encoded">true if the password passed is already encoded.</param>
		public DropPassword(Drop oOwnerDrop, string value, bool encoded)
		{
			// OwnerDrop must be assigned first. Its setter loads Settings["password"] and forces
			// bEncoded to true, so the next two lines then replace both with the caller's values.
			this.OwnerDrop = oOwnerDrop;
			this.bEncoded = encoded;
			this.Value = value;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oOwnerDrop">Dorp object will be used in encoding strategies.</param>
		public DropPassword(Drop oOwnerDrop)
		{
			// Here the password comes only from the drop's settings and is treated as already
			// encoded.
			this.OwnerDrop = oOwnerDrop;
		}

		/// <summary>
		/// Sets the Drop.
		/// </summary>
		public Drop OwnerDrop
		{
			get
			{
				return pOwnerDrop;
			}
			set
			{
				pOwnerDrop = value;
				bEncoded=true;
				// A null drop throws here, because the setter reads its Settings straight away.
				sValue = pOwnerDrop.Settings["password"];
			}
		}

		/// <summary>
		/// Set to true if the password passed is already encoded.
		/// </summary>
		public bool Encoded
		{
			get
			{
				return bEncoded;
			}
		}

		/// <summary>
		/// Gets or sets the unencoded password.
		/// </summary>
		public string Value
		{
			get
			{
				return sValue;
			}
			set
			{ 
				sValue = value;
				// Settings always receives the encoded form. A plain value is encoded on the way
				// in, while sValue keeps the form it was given.
				if (bEncoded)
				{
					OwnerDrop.Settings["password"] = sValue;
				}
				else
				{
					OwnerDrop.Settings["password"] = PasswordEncode(sValue, OwnerDrop);
				}
			}
		}

		/// <summary>
		/// Gets or sets the encoded value of the password.
		/// </summary>
		public string EncodedValue
		{
			get
			{
				if (bEncoded)
				{
					return sValue;
				}
				else
				{
					return PasswordEncode(sValue, OwnerDrop);
				}
			}
			set
			{ 
				sValue = value;
				bEncoded = true;
				OwnerDrop.Settings["password"] = sValue;
			}
		}

		/// <summary>
		/// Gets or sets the unencoded value of the password.
		/// </summary>
		public string DecodedValue
		{
			get
			{
				if (bEncoded)
				{
					return PasswordDecode(sValue, OwnerDrop);
				}
				else
				{
					return sValue;
				}
			}
			set
			{
				sValue = value;
				bEncoded = false;
				// The plain text stays in memory and the encoded form is persisted.
				OwnerDrop.Settings["password"] = PasswordEncode(value, OwnerDrop);
			}
		}

		/// <summary>
		/// Method encodes (if not already encoded) and stores 
		/// the encoded value in the related OwnerDrop.
		/// </summary>
		public void Encode()
		{
			if (!bEncoded)
			{
				sValue = PasswordEncode(sValue, OwnerDrop);
				bEncoded = true;
				OwnerDrop.Settings["password"] = sValue;
			}
		}

		/// <summary>
		/// Method decodes (if encoded) the password value
		/// used by this instance.
		/// </summary>
		public void Decode()
		{
			// Only the in-memory value changes; the stored setting keeps its encoded form.
			if (bEncoded)
			{
				sValue = PasswordDecode(sValue, OwnerDrop);
				bEncoded = false;
			}
		}

		/// <summary>
		/// A method used to encode password/unencoded passwords.
		/// </summary>
		/// <remarks>Uses the user seed in calculating the 
		/// encoded password.</remarks>
		public static string PasswordEncode(string unencodedPassword, Drop drop)
		{
			 return ASCIIEncode(unencodedPassword, Util.UserSeed);
		}

		/// <summary>
		/// A method used to decode passwords/unencoded passwords.
		/// </summary>
		/// <remarks>Uses the user seed in calculating 
		/// decoded values.</remarks>
		public static string PasswordDecode(string encodedPassword, Drop drop)
		{
			return ASCIIDecode(encodedPassword, Util.UserSeed);
		}

		protected internal static string ASCIIEncode(string Data)
		{
			return ASCIIEncode(Data, 40);
		}

		/// <summary>
		/// Shifts each character code up by Depth, modulo 128. For example, with Depth 40, 'a' (97)
		/// becomes 137 - 128 = 9. Codes in the range 0–127 map back into 0–127.
		/// </summary>
		protected internal static string ASCIIEncode(string Data, int Depth)
		{
			char DataChar = '\0';
			int DataDepth = 0;
			string TempString = "";
			int count = 0;

			for(count = 0; count < Data.Length ; count++)
			{
				DataChar = Data.Substring(count, 1).ToCharArray()[0];
				DataDepth = Strings.Asc(DataChar);

				// A depth of 0 falls back to 40, and any depth above 127 is clamped to 127.
				if(Depth == 0)
				{
					Depth = 40;
				}
				if(Depth > 127)
				{
					Depth = 127;
				}
				DataDepth = DataDepth + Depth;
				if(DataDepth > 127)
				{
					DataDepth = DataDepth - 128;
				}
				DataChar = (char) DataDepth;
				TempString = TempString + DataChar.ToString();
			}
			return TempString;
		}

		protected internal static string ASCIIDecode(string Data)
		{
			return ASCIIDecode(Data, 0);
		}

		/// <summary>
		/// This reverses ASCIIEncode when given the same Depth. For example, 9 - 40 = -31, plus 128
		/// gives 97 ('a').
		/// </summary>
		protected internal static string ASCIIDecode(string Data, int Depth)
		{
			char DataChar = '\0';
			int DataDepth = 0;
			string TempString = "";
			int count = 0;

			for(count=0;count < Data.Length;count++)
			{
				DataChar = Data.Substring(count, 1).ToCharArray()[0];
				DataDepth = Strings.Asc(DataChar);

				// A depth of 0 is treated as 127 here.
				if(Depth == 0)
				{
					Depth = 127;
				}
				if(Depth > 127)
				{
					Depth = 127;
				}
				DataDepth = DataDepth - Depth;
				if(DataDepth < 0)
				{
					DataDepth = DataDepth + 128;
				}
				DataChar = (char) DataDepth;
				TempString = TempString + Convert.ToString(DataChar);
			}
			return TempString;
		}
	}
}

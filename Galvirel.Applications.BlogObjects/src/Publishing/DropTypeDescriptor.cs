/*
 * Describes one drop type: the CLR Type that implements it, a numeric version, a usage name,
 * descriptions and two icon sizes. The three constructors fill progressively more fields.
 */
using System;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	public class DropTypeDescriptor
	{
		public Type Type;
		public string UsageName;
		public string Description;
		public string LongDescription;
		public double Version;
		public System.Drawing.Icon Icon16;
		public System.Drawing.Icon Icon32;

		/// <summary>
		/// LongDescription, Icon16 and Icon32 stay null with this constructor and with the next
		/// one, except that the next one sets LongDescription.
		/// </summary>
		public DropTypeDescriptor(Type type, double version, string usageName, string description)
		{
			this.Type = type;
			this.UsageName = usageName;
			this.Description = description;
			this.Version = version;
		}

		public DropTypeDescriptor(Type type, double version, string usageName, string description, string longDescription)
		{
			this.Type = type;
			this.UsageName = usageName;
			this.Description = description;
			this.LongDescription = longDescription;
			this.Version = version;
		}

		public DropTypeDescriptor(Type type, double version, string usageName, string description, string longDescription, System.Drawing.Icon icon16, System.Drawing.Icon icon32)
		{
			this.Type = type;
			this.UsageName = usageName;
			this.Description = description;
			this.LongDescription = longDescription;
			this.Version = version;
			this.Icon16 = icon16;
			this.Icon32 = icon32;
		}
	}

}

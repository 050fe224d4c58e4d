/*
 * Declares option enumerations for border, header and cell text alignment, scroll bar style and
 * serialisation format; four of the five carry fixed Guid attributes so their COM identity stays
 * stable.
 */
namespace CyriFen {
	using System.Runtime.InteropServices;

	// Enums

	[Guid("3F9DD65C-3316-4F11-8A60-AF6B9F23890E")]
	public enum ECGBorderStyle {
		ecgBorderStyleNone = 0,
		ecgBorderStyle3d = 1,
		ecgBorderStyle3dThin = 2
	}

	[Guid("FA1A1896-434C-4C29-BCD1-F913915BDA2F")]
	public enum ECGHdrTextAlignFlags {
		ecgHdrTextALignLeft = 0,
		/// <summary>
		/// Values are not in left-centre-right order: centre is 2 and right is 1.
		/// </summary>
		ecgHdrTextALignCentre = 2,
		ecgHdrTextALignRight = 1
	}

	/// <summary>
	/// Cell text placement: the Win32 DrawText format flags, combined with |. The cell default
	/// 262176 is DT_SINGLELINE | DT_WORD_ELLIPSIS.
	/// </summary>
	public enum ECGTextAlignFlags {
		/// <summary>
		/// DT_TOP and DT_LEFT are zero, so with no alignment bits text sits top-left; DT_CENTER |
		/// DT_VCENTER gives 5.
		/// </summary>
		DT_TOP = 0,
		DT_LEFT = 0,
		DT_CENTER = 1,
		DT_RIGHT = 2,
		DT_VCENTER = 4,
		DT_BOTTOM = 8,
		DT_WORDBREAK = 16,
		DT_SINGLELINE = 32,
		DT_NOPREFIX = 2048,
		DT_PATH_ELLIPSIS = 16384,
		DT_END_ELLIPSIS = 32768,
		DT_WORD_ELLIPSIS = 262144
	}

	[Guid("FBC94293-91BC-49BF-AE05-58AA87D4EF80")]
	public enum ECGScrollBarStyles {
		ecgSbrRegular = 0,
		ecgSbrEncarta = 1,
		ecgSbrFlat = 2
	}

	[Guid("1C5FC962-7AE8-4391-867D-9B75805A6757")]
	public enum ECGSerialiseTypes {
		ecgSerialiseSGRID = 0,
		ecgSerialiseSGRIDLayout = 1,
		ecgSerialiseTextTabNewLine = 2,
		ecgSerialiseCSV = 3
	}
}

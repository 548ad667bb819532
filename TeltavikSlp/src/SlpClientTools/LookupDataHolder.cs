using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Columns of a lookup data record: the attribute it belongs to, its number within the
	/// attribute and its text.
	/// </summary>
	public enum LookupDataHolder : int
	{
		COL_LDH_ATTRIBUTE_ID = 0,
		COL_LDH_ENUM_REC_NO = 1,
		COL_LDH_LOOKUPTXT = 2,
	}
}

using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Orders of the PLU lists. The number column sorts by number (PluNo, with its other names
	/// PLUNUMBER and Numeric, which the list comparers test for); the description column sorts
	/// as text (DescLine1, or DEFAULT). ByDepartment orders by department, then number;
	/// ByFormattedPluNo by the PLU number as shown.
	/// </summary>
	public enum PluListSortMode : int
	{
		PluNo = 0,
		PLUNUMBER = PluNo,
		Numeric = PluNo,
		DescLine1 = 1,
		DEFAULT = DescLine1,
		ByDepartment = 2,
		ByFormattedPluNo = 3,
	}
}

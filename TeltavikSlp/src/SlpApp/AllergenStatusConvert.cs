using System.Collections.Generic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Which master data tables carry an allergen status, and the column of the allergen
	/// status row that holds each one's flag.
	/// </summary>
	public static class AllergenStatusConvert
	{
		/// <summary>
		/// Master data table to its flag column in the allergen status row. Columns 1..6 of that row
		/// are the font attributes (bold, italic, underline, reverse, box, capital), so the flags follow.
		/// </summary>
		public static readonly Dictionary<SlpDataTableId, ALLERGENSTATUS_FIELDS> m_UseMasterData = new Dictionary<SlpDataTableId, ALLERGENSTATUS_FIELDS>()
		{
			{ SlpDataTableId.Additive, (ALLERGENSTATUS_FIELDS)7 },
			{ SlpDataTableId.NutritionInfo, (ALLERGENSTATUS_FIELDS)8 },
		};
	}
}

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
	/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// </summary>
	public enum SlpPluFieldId
	{
		eNo = 0,
		ePluNutFlag = 79,
		eTare = 105,
		eFixTarWeight = 106,
		eTarWeightUpperLimit = 107,
		eTarWeightLowerLimit = 108,
		eSellbByTime = 109,
		eSpClSort = 110,
		eSpClSortPrice = 111,
		eValueClass = 112,
		eMass = 113,
		eNutritionLabelText = 114,
		eGuarantee = 115,
		eLabelSubNo = 116,
		eMaxSalesTime = 117,
		eWeightUpperLimit = 118,
		eWeightLowerLimit = 119,
		eFolder = 120,
		eUnitPriceClass = 121
	}
}

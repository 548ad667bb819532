namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The columns of the allergen status record (AllergenTable): for each master table that
	/// can carry allergens, whether its allergens are used (1) or not (0).
	/// </summary>
	public enum ALLERGENSTATUS_FIELDS
	{
		/// <summary>Record number</summary>
		RECORD_NO = 0,
		/// <summary>Allergens of the additives (ingredients, SlpDataTableId.Additive)</summary>
		ADDITIVE = 7,
		/// <summary>Allergens of the nutrition information (SlpDataTableId.NutritionInfo)</summary>
		NUTRITION_INFO = 8,
	}
}

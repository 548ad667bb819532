namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Nutrients of the nutrition table (NutritionTable keeps nutrient n in the four columns from
	/// FIRST_ITEM_COLUMN + 4n); CONTENT_PER_SERVE_n is nutrient n. PLU, SERVES_PER_PACK, SERVE_SIZE and
	/// DESC_EXTRA_3 are the table's own columns 0..3, which come before the nutrients.
	/// </summary>
	public enum NutritionItems
	{
		FAT_TOTAL = 0,
		ID_Fat = 0,
		CONTENT_PER_SERVE_0 = 0,
		FAT_SAT = 1,
		ID_SatFat = 1,
		CONTENT_PER_SERVE_1 = 1,
		ID_Cholest = 2,
		CONTENT_PER_SERVE_2 = 2,
		SODIUM = 3,
		ID_Na = 3,
		CONTENT_PER_SERVE_3 = 3,
		CARBOHYDRATE_TOTAL = 4,
		ID_Carbo = 4,
		CONTENT_PER_SERVE_4 = 4,
		ID_Fiber = 5,
		CONTENT_PER_SERVE_5 = 5,
		PROTEIN = 6,
		ID_Protein = 6,
		CONTENT_PER_SERVE_6 = 6,
		SUGARS = 7,
		ID_Sugar = 7,
		CONTENT_PER_SERVE_7 = 7,
		ID_Iron = 8,
		ID_VitaminA = 9,
		ID_Calcium = 10,
		CONTENT_PER_SERVE_10 = 10,
		ID_VitaminC = 11,
		CALORIES = 12,
		CONTENT_PER_SERVE_12 = 12,
		ID_TransFat = 13,
		CONTENT_PER_SERVE_13 = 13,
		ID_SugarAlcohol = 14,
		CONTENT_PER_SERVE_15 = 15,
		CONTENT_PER_SERVE_16 = 16,
		CONTENT_PER_SERVE_17 = 17,
		CONTENT_PER_SERVE_18 = 18,
		EXTRA_3 = 19,
		PLU = 0,
		SERVES_PER_PACK = 1,
		SERVE_SIZE = 2,
		DESC_EXTRA_3 = 3
	}
}

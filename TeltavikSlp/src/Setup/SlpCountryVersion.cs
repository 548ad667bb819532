namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Country version of the installation. EditGeneralSetup adds every value from 0 to UpperLimit-1
	/// to a combo box in order, so the combo index is the value and the range has no holes.
	/// </summary>
	public enum SlpCountryVersion
	{
		GENERAL = 0,	// general
		None = GENERAL,
		USA = 1,	// USA
		SLP_CTRY_USA = USA,
		SCV_US = USA,
		SLP_CV_UnitedStates = USA,
		COUNTRYVERSION_USA = USA,
		NORTH_AMERICA = 2,	// North America (USA and Canada)
		USA_CAN = NORTH_AMERICA,
		NORTH_AMERICAN = NORTH_AMERICA,
		NA = NORTH_AMERICA,
		Nam = NORTH_AMERICA,
		SCV_NORTH_AMERICA = NORTH_AMERICA,
		Canada = 3,	// Canada
		COUNTRYVERSION_CANADA = Canada,
		EUROPE = 4,	// Europe
		EU = EUROPE,
		UK = 5,	// United Kingdom
		AUSTRALIA = 6,	// Australia
		Australia = AUSTRALIA,
		SCV_AUSTRALIA = AUSTRALIA,
		JAPAN = 7,	// Japan
		Japan = JAPAN,
		SLP_CTRY_JAPAN = JAPAN,
		CHINA = 8,	// China
		China = CHINA,
		CHN = CHINA,
		CHINESE_TRADITIONAL = 9,	// traditional Chinese
		SlpCountryVersionChT = CHINESE_TRADITIONAL,
		TAIWAN = 10,	// Taiwan
		Taiwan = TAIWAN,
		TaiWan = TAIWAN,
		SlpCountryVersionChTW = TAIWAN,
		HongKong = 11,	// Hong Kong
		Hongkong = HongKong,
		HGK = HongKong,
		HongKongBig5 = 12,	// Hong Kong, Big5 text
		KOREA = 13,	// Korea
		ASIA = 14,	// Asia
		Singapore = 15,	// Singapore
		SLP_CTRY_SINGAPORE = Singapore,
		THAILAND = 16,
		VIET_NAM = 17,
		INDIA = 18,
		India = INDIA,
		RUSSIA = 19,
		BELARUS_RUSSIA = 20,
		SASBON_RUSSIA = 21,
		POLAND = 22,
		Hungary = 23,
		Norway = 24,
		SLP_CV_Swedish = 25,
		SCV_FRANCE = 26,
		BRARITO_PORTUGAL = 27,
		HEBREW = 28,
		QATAR = 29,
		SOUTH_AFRICA = 30,
		ARGENTINA = 31,
		SLP_CTRY_ARGENTINA = ARGENTINA,
		CostaRica = 32,
		ELC = 33,
		CASL_DOW = 34,
		CASL_LTN = 35,
		CASL_RETAIL = 36,
		UpperLimit = 37	// one past the last country; the combo index equals the value
	}
}

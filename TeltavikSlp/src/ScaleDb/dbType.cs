namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Data type of a field. The cassette and Net4 field editors list 0..8 by name and cast the list
	/// index back, so 0..8 are named and NO is 8.
	/// </summary>
	public enum dbType
	{
		INT = 0,
		STRING_NUMERIC = 1,
		CHAR = 2,
		BYTESTRING = 3,
		BIT = 4,
		BYTE = 5,
		DbText = 6,
		DbHex = 7,
		NO = 8,
		UINT32 = 9,
		UNKNOWN = 10,
		String = 11,
		MultiLangString = 12,
		Command = 13,
		NUMERIC = 14,
		USER_NUM = 15,
		DB_NULL = 16,
		DB_SIGN_INT = 17,
		DB_INTEGER = 18,
		DB_FLOAT = 19,
		DB_STRING = 20,
		DB_TEXT = 21,
		DB_BIN = 22
	}
}

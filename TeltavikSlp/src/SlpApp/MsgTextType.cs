namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The kinds of message tables (MsgTextTable.m_nTableId).
	/// </summary>
	public enum MsgTextType
	{
		/// <summary>Not a message table</summary>
		None = 0,
		/// <summary>Free messages</summary>
		FreeMessage,
		/// <summary>Random messages</summary>
		RandomMessage,
		/// <summary>Customer messages</summary>
		CustomerMessage,
		/// <summary>Extra messages (ingredients and other long texts)</summary>
		ExtraMessage,
		/// <summary>POP (point of purchase) messages</summary>
		PopMessage,
		/// <summary>Shop messages</summary>
		ShopMessage,
		/// <summary>Ingredient texts</summary>
		Ingredient,
		/// <summary>The other text tables (names, receipt texts, notes, ...)</summary>
		Text,
	}
}

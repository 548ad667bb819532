using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// One record of the production transactions (TranPlu), as an adjustment writes it
	/// (SlpClient.UpdateTransProdTable).
	/// </summary>
	[Serializable]
	public class TableTranProd
	{
		/// <summary>Record number</summary>
		public int RECNO;
		/// <summary>PLU number</summary>
		public int PLUNO;
		/// <summary>Scale number</summary>
		public int SCALEID;
		/// <summary>Date of the transaction</summary>
		public DateTime DATETIME;
		/// <summary>Quantity</summary>
		public int QUANTITY;
		/// <summary>Weight</summary>
		public int WEIGHT;
		/// <summary>Price</summary>
		public int PRICE;
	}
}

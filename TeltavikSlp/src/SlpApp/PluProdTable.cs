using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// One item production record as the production adjustment screen writes it
	/// (SlpClient.UpdateProdDataTable): record number, item, scale, date, quantity, weight and
	/// price.
	/// </summary>
	public class PluProdTable
	{
		/// <summary>Record number</summary>
		public int NRECORDNO;
		/// <summary>PLU number</summary>
		public int NPLUNO;
		/// <summary>Id of the scale the production is booked on</summary>
		public int NSCLAEID;
		/// <summary>Production date</summary>
		public DateTime DATETIME1 = DateTime.Today;
		/// <summary>Quantity</summary>
		public int NQANTITY;
		/// <summary>Weight (with the production field's decimals)</summary>
		public int NWEIGHT;
		/// <summary>Price (with the production field's decimals)</summary>
		public int NPRICE;
	}
}

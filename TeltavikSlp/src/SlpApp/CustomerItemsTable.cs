using System;
using System.Data;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The customer transaction table: one row an entry of a customer account (a sale charged
	/// to the account, a payment or a deposit), keyed by the customer number and the entry number.
	/// </summary>
	public class CustomerItemsTable : SlpDbTable
	{
		/// <summary>The columns of the customer transaction table</summary>
		public enum SlpDataIds
		{
			/// <summary>Customer number (the parent record)</summary>
			UNDEFINED = 0,
			/// <summary>Entry number</summary>
			ENTRY_NO = 1,
			/// <summary>Date of the entry</summary>
			TRANS_DATE = 2,
			/// <summary>What the entry is (OperationFlag)</summary>
			OPERATION_FLG = 3,
			/// <summary>Amount of the entry</summary>
			AMOUNT = 4,
		}

		/// <summary>What an entry is (its OPERATION_FLG)</summary>
		public enum OperationFlag
		{
			/// <summary>A sale charged to the account</summary>
			Sale = 0,
			/// <summary>A payment into the account</summary>
			Payment = 1,
			/// <summary>A deposit</summary>
			Deposit = 2,
		}

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public CustomerItemsTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// An amount column as text, with the decimals of the PLU price field.
		/// </summary>
		public string GetFormattedPrice(DataRow row, int nColumn)
		{
			return CustomerTable.FormatAmount(GetLongValue(row, nColumn));
		}

		/// <summary>
		/// The name of what an entry is (translated: "CustomerOperationSale", ...); an unknown
		/// flag gives its number.
		/// </summary>
		public string GetOperationFlgName(DataRow row)
		{
			int nFlag = GetNumericValue(row, (int)SlpDataIds.OPERATION_FLG);
			if (Enum.IsDefined(typeof(OperationFlag), nFlag))
			{
				return ResourceManage.GetString("CustomerOperation" + ((OperationFlag)nFlag).ToString());
			}
			return nFlag.ToString();
		}
	}
}

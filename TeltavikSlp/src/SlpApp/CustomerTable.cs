using System;
using System.Data;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The customer table: one row a customer account, with its credit limit, balance and
	/// deposit (amounts in the smallest unit of the price).
	/// </summary>
	public class CustomerTable : SlpDbTable
	{
		/// <summary>The columns of the customer table</summary>
		public enum SlpDataIds
		{
			/// <summary>Customer number (the record number)</summary>
			CUSTOMER_NO = 0,
			/// <summary>Customer name</summary>
			NAME = 1,
			/// <summary>Credit limit</summary>
			CREDIT_LIMIT = 2,
			/// <summary>Account balance</summary>
			ACCOUNT_ALANCE = 3,
			/// <summary>Deposit</summary>
			DEPOSIT = 4,
		}

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public CustomerTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// An amount column as text, with the decimals of the PLU price field.
		/// </summary>
		/// <param name="row">The customer row</param>
		/// <param name="nColumn">The amount column</param>
		public string GetFormattedPrice(DataRow row, int nColumn)
		{
			return FormatAmount(GetLongValue(row, nColumn));
		}

		/// <summary>An amount as text, with the decimals of the PLU price field.</summary>
		internal static string FormatAmount(long nAmount)
		{
			int nDecPtDigits = 0;
			SlpSetup setup = theApp.theSetup;
			if (setup != null && setup.m_aPluFields != null)
			{
				SlpField fieldPrice = setup.m_aPluFields.GetSlpField((int)SlpPluField.PRICE);
				if (fieldPrice != null)
				{
					nDecPtDigits = fieldPrice.m_nDecPtDigits;
				}
			}
			return SlpConvert.Int2String(nAmount, nDecPtDigits);
		}
	}
}

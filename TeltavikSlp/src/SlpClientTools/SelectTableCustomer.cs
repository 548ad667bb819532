using System.Collections;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The customers: lists the customer accounts in number order with their credit limit and
	/// balance, returns the one chosen (GetSelectedRecNo) and adds, edits and deletes them, an
	/// account at a time through EditCustomer (which shows the account's entries). The caller sets
	/// m_SlpClient, m_table (the customer table), m_dataTable (its rows), m_nInitValue (the
	/// customer selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableCustomer : SelectTableBase
	{
		#region Initialization
		public SelectTableCustomer()
			: base("SelectTableCustomer", "Customers", SlpDataTableId.Customers)
		{
		}
		#endregion

		#region Record editor
		/// <summary>
		/// EditCustomer on the account, with the account's entries (sales, payments, deposits).
		/// </summary>
		protected override Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			SlpDbTable tableItems = m_SlpClient.GetTable(SlpDataTableId.TRANSACTIONS);
			DataTable dataTableItems;
			tableItems.GetChildRows(nRecNo, out dataTableItems);
			ArrayList aItems = new ArrayList();
			if (row != null && dataTableItems != null)
			{
				aItems.AddRange(dataTableItems.Select());
			}

			EditCustomer dlg = new EditCustomer();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_table = m_table;
			dlg.m_tableItems = tableItems;
			dlg.m_dataTableItems = dataTableItems;
			dlg.m_dataRow = newRow;
			dlg.m_aDataRowItems = aItems;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.m_bIsCancel = false;
			return dlg;
		}

		protected override bool IsEditorCancelled(Form dlg)
		{
			return ((EditCustomer)dlg).m_bIsCancel;
		}

		/// <summary>The account's entries go with it.</summary>
		protected override void DeleteChildRows(long nRecNo)
		{
			m_SlpClient.GetTable(SlpDataTableId.TRANSACTIONS).DeleteChildRows(nRecNo);
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			// Only the first line of the name fits in a cell.
			aStrings[1] = SlpDescTextUtils.GetNextLineText(m_table.GetStringValue(row, (int)CustomerTable.SlpDataIds.NAME).ToCharArray(), 0);
			aStrings[2] = CustomerTable.FormatAmount(m_table.GetLongValue(row, (int)CustomerTable.SlpDataIds.CREDIT_LIMIT));
			aStrings[3] = CustomerTable.FormatAmount(m_table.GetLongValue(row, (int)CustomerTable.SlpDataIds.ACCOUNT_ALANCE));
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(41, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("Credit Limit")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("Account Balance")));
		}
		#endregion
	}
}

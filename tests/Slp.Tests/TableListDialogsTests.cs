/*
 * Opens each table list and record editor of the client tools with the fields its caller would
 * set, then checks one list from start to finish. Lists are built by name through reflection in
 * NewByName and given the client, table and rows by ShowListAndClose. A list whose type is absent
 * is skipped. Editors are built directly and get their unsaved rows from NewRow. The second test
 * stores three operators and opens the operator list in select mode. It then checks the list's
 * order, its preselected record, its buttons and the record number returned after Select. All
 * window work runs inside OnWindowThread on a freshly connected client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.SlpClientTools.Indicator;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The table lists and record editors ClientUtils.SelectRecNoFromTable and the setup screens
	/// open, opened as their callers open them on the server stand-in, and a list returning the
	/// record chosen. Each test works in a data folder of its own.
	/// </summary>
	public class TableListDialogsTests : DataFolderTests
	{
		/// <summary>A new row of a table with its defaults, as the lists give their editors.</summary>
		private static DataRow NewRow(SlpClient client, SlpDataTableId nTableId, long nRecNo, out SlpDbTable table)
		{
			// Rows, from TestHelpers, gives both the table's DataTable and its SlpDbTable. The new
			// row is never added to the DataTable, so the editor receives an unsaved record.
			DataRow row = Rows(client, nTableId, out table).NewRow();
			// SetDefaults fills the column defaults and gives the row the record number nRecNo.
			table.SetDefaults(row, nRecNo);
			return row;
		}

		/// <summary>
		/// A screen made by its name with the fields its caller sets; null while the screen is not
		/// in the build (it opens an editor not in the build yet).
		/// </summary>
		private static Form NewByName(string sName, params object[] aFieldValues)
		{
			// Looks the type up by its full name in the assembly that holds SlpClient.
			// Type.GetType returns null rather than throwing when the name is unknown, and callers
			// then skip the screen.
			Type type = typeof(SlpClient).Assembly.GetType("Teltavik.Slp.SlpClientTools." + sName);
			if (type == null)
			{
				return null;
			}
			// The second kind of memo presets (table 149) is made with true.
			Form form = (Form)(sName == "SelectTableMemoPreset" ? Activator.CreateInstance(type, true) : Activator.CreateInstance(type));
			// aFieldValues holds name/value pairs: even indexes are field names and odd ones their
			// values, so "m_nInitValue", 1 sets m_nInitValue to 1. An odd count would read past
			// the end of the array.
			for (int i = 0; i < aFieldValues.Length; i += 2)
			{
				// GetField with only a name finds public fields. For a name with no such field it
				// returns null, SetValue then throws, and a misspelt name fails the test.
				type.GetField((string)aFieldValues[i]).SetValue(form, aFieldValues[i + 1]);
			}
			return form;
		}

		/// <summary>
		/// Opens a table list as SelectRecNoFromTable does (the client, the table, its rows, the
		/// list mode and the caller's other fields) and closes it.
		/// </summary>
		private static void ShowListAndClose(SlpClient client, string sName, SlpDataTableId nTableId, SelectionListMode nMode, params object[] aFieldValues)
		{
			SlpDbTable table;
			DataTable rows = Rows(client, nTableId, out table);
			// The caller's pairs come first, and the client, table and rows are appended after
			// them, so every list gets the same three fields.
			Form form = NewByName(sName, aFieldValues.Concat(new object[] { "m_SlpClient", client, "m_table", table, "m_dataTable", rows }).ToArray());
			// A null form means the list type is not in the build, and nothing is shown.
			if (form != null)
			{
				// m_nSelectMode is set as a property through GetProperty, so it cannot go through
				// NewByName's field pairs. It is set here, before the form is shown.
				form.GetType().GetProperty("m_nSelectMode").SetValue(form, nMode);
				ShowAndClose(form);
			}
		}

		[Fact]
		public void EachScreenOpensWithTheFieldsItsCallerSets()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				SlpDbTable table;

				// The lists, each on its table as SelectRecNoFromTable (or EditKeyboard, EditCampaign)
				// opens it.
				ShowListAndClose(client, "SelectTableOperators", SlpDataTableId.SQL_TABLE_106, SelectionListMode.SelectAddEditDelete, "m_nInitValue", 1);
				ShowListAndClose(client, "SelectTableKbd", SlpDataTableId.SQL_TABLE_104, SelectionListMode.Select,
					"m_nModel", (int)SlpScaleModel.Ac4000, "m_nExcludeKbdNo", 1);
				ShowListAndClose(client, "SelectTableLabelBatch", SlpDataTableId.SQL_TABLE_111, SelectionListMode.AddEditDelete);
				ShowListAndClose(client, "SelectTablePlanner", SlpDataTableId.SLP_TABLEID_PLANNER, SelectionListMode.SelectAddEditDelete,
					"m_nTransferNo", 5, "m_bIsCompaignTranfer", true);
				ShowListAndClose(client, "SelectTableCustomer", SlpDataTableId.SQL_TABLE_170, SelectionListMode.AddEditDelete);
				ShowListAndClose(client, "SelectTableCurrency", SlpDataTableId.SQL_TABLE_129, SelectionListMode.AddEditDelete);
				ShowListAndClose(client, "SelectTableTax", SlpDataTableId.SQL_TABLE_143, SelectionListMode.Select);
				ShowListAndClose(client, "SelectTableIndexPreset", SlpDataTableId.SQL_TABLE_103, SelectionListMode.AddEditDelete);
				ShowListAndClose(client, "SelectTableMemoPreset", SlpDataTableId.SQL_TABLE_149, SelectionListMode.AddEditDelete);
				ShowListAndClose(client, "SelectTableTraceability", SlpDataTableId.SQL_TABLE_135, SelectionListMode.Select);
				ShowListAndClose(client, "SelectLookup", SlpDataTableId.SQL_TABLE_132, SelectionListMode.SelectAddEditDelete);
				ShowListAndClose(client, "SelectGen", SlpDataTableId.SQL_TABLE_131, SelectionListMode.Select);
				ShowListAndClose(client, "SelectCookingTime", SlpDataTableId.SQL_TABLE_134, SelectionListMode.Select);

				// The batch item editor takes its PLU number and quantity through properties set
				// after construction, not through fields.
				Form batchItem = NewByName("SelectLabelBatchPlu", "m_SlpClient", client);
				if (batchItem != null)
				{
					batchItem.GetType().GetProperty("PluNo").SetValue(batchItem, 10);
					batchItem.GetType().GetProperty("Quantity").SetValue(batchItem, 2);
					ShowAndClose(batchItem);
				}

				EditScheme scheme = new EditScheme();
				scheme.m_SlpClient = client;
				// m_tableScheme is passed as the out argument, so NewRow fills the editor's table
				// field in the same call that makes its row.
				scheme.m_dataRow = NewRow(client, SlpDataTableId.SCHEME, 1, out scheme.m_tableScheme);
				scheme.m_bIsAddNew = true;
				ShowAndClose(scheme);

				EditImage image = new EditImage();
				image.m_SlpClient = client;
				image.m_dataRow = NewRow(client, SlpDataTableId.SR_IMAGE, 1, out image.m_tableImage);
				image.m_KeySize = KeySize.KEY_SMALL;
				ShowAndClose(image);

				SearchImage search = new SearchImage();
				search.m_slpClient = client;
				search.openType = 5;
				ShowAndClose(search);

				EditLookupData lookupData = new EditLookupData();
				lookupData.m_dataRow = NewRow(client, SlpDataTableId.SLP_DATA_LOOKUP, 1, out lookupData.m_tableLookupData);
				lookupData.m_bIsAddNew = true;
				lookupData.iAttributeId = 1;
				lookupData.strName = "Origin";
				ShowAndClose(lookupData);

				// The ingredient editor gets its table id through its constructor and the matching
				// table separately from the client.
				EditIngredNz ingredients = new EditIngredNz(SlpDataTableId.PREPARATION);
				ingredients.m_bAllowNew = true;
				ingredients.m_nCurrentPluNo = 10;
				ingredients.m_tableMsg = client.GetTable(SlpDataTableId.PREPARATION);
				ingredients.m_aPluSummary = client.PluSummary;
				ingredients.m_SlpClient = client;
				ShowAndClose(ingredients);

				// Description and RecNo are set on the type, not on an instance. They must
				// therefore be set before the editor is made, and they stay set for later code in
				// the same process.
				EditAllergenItem.Description = "Peanuts";
				EditAllergenItem.RecNo = 3;
				ShowAndClose(new EditAllergenItem());

				// The range editors get a start and end inside the maximum record number. The item
				// editor gets a single-record range, 1 to 1.
				ShowAndClose(new EditDataRange { m_nFilterType = 1, m_nStartRecNo = 1, m_nEndRecNo = 100, m_nMaxRecNo = 99999999,
					m_nSetupType = SlpSetupType.PLU_CATEGORY_GP });
				ShowAndClose(new EditDataRangeItem { m_nFilterType = 154, m_nStartRecNo = 1, m_nEndRecNo = 1, m_nMaxRecNo = 99999999,
					m_nSetupType = SlpSetupType.PLU_CATEGORY_GP });
				ShowAndClose(new EditFieldValue { m_sTitle = "", m_nMinimumValue = 1, m_nMaximumValue = 9999, m_nSetupType = SlpSetupType.EST_ADD,
					m_nValue = 1 });
				ShowAndClose(new EditValue { m_field = new SlpFieldValue(2, "Two") });
				ShowAndClose(new EditStringNo { m_StringNo = new SlpSetupStringNo() });
				ShowAndClose(new EditUserName { m_sUserName = "", m_sPassword = "" });

				EditIzMsg izMsg = new EditIzMsg();
				izMsg.m_nCurrentNo = 0;
				izMsg.m_dataTable = Rows(client, SlpDataTableId.LexTitle, out izMsg.m_table);
				izMsg.m_SlpClient = client;
				// With m_nCurrentNo at 0, SetNewRecNo picks the number for a new record. In this
				// test's own data folder, that number is 1.
				Assert.Equal(SlpErrCode.ERR_NONE, izMsg.SetNewRecNo());
				Assert.Equal(1, izMsg.m_nCurrentNo);
				ShowAndClose(izMsg);

				EditIzOperator izOperator = new EditIzOperator();
				izOperator.m_nCurrentNo = 0;
				izOperator.m_dataTable = Rows(client, SlpDataTableId.IzOperators, out izOperator.m_table);
				izOperator.m_SlpClient = client;
				// For the operator editor only the error code is checked, not the number chosen.
				Assert.Equal(SlpErrCode.ERR_NONE, izOperator.SetNewRecNo());
				ShowAndClose(izOperator);
			});
		}

		[Fact]
		public void OperatorListListsTheStoredOperatorsAndReturnsTheOneChosen()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				SlpDbTable table;
				DataTable rows = Rows(client, SlpDataTableId.SQL_TABLE_106, out table);
				// The operators are added out of order (3, 1, 2) so that the list's own ordering
				// is checked below.
				foreach (long nNo in new long[] { 3, 1, 2 })
				{
					DataRow row = rows.NewRow();
					table.SetDefaults(row, nNo);
					table.SetValue(row, SlpDataOperator.Name, "Operator " + nNo);
					rows.Rows.Add(row);
				}
				// Update writes the three new rows through the table, and the form reads them back
				// afresh.
				Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));

				// Opened as SelectRecNoFromTable opens it for table 106, operator 2 selected first.
				using (SelectTableOperators form = new SelectTableOperators())
				{
					form.m_SlpClient = client;
					form.m_nInitValue = 2;
					// The form gets a new table object from the client and its rows through Get,
					// not the DataTable written above. The list therefore shows what was stored.
					form.m_table = client.GetTable(SlpDataTableId.SQL_TABLE_106);
					form.m_nSelectMode = SelectionListMode.Select;
					DataTable dataTable;
					Assert.Equal(SlpErrCode.ERR_NONE, form.m_table.Get(out dataTable));
					form.m_dataTable = dataTable;
					// Show, followed by DoEvents, lets the form's load handling run and fill the
					// list before it is inspected.
					form.Show();
					Application.DoEvents();

					// Single fails the test unless exactly one selection list control sits
					// directly on the form.
					SelectionListControl list = form.Controls.OfType<SelectionListControl>().Single();
					List<ListViewItem> aItems = list.listItem.Items.Cast<ListViewItem>().ToList();
					// The list shows record numbers in ascending order, whatever order they were
					// inserted in.
					Assert.Equal(new[] { "1", "2", "3" }, aItems.Select(i => i.Text).ToArray());
					// Item index 2 is record 3, and its second column holds the name.
					Assert.Equal("Operator 3", aItems[2].SubItems[1].Text);
					// Before any click, the selected record is the one given in m_nInitValue.
					Assert.Equal(2, form.GetSelectedRecNo());
					// Select mode shows the Select button and hides Add.
					Assert.True(list.buttonSelect.Visible);
					Assert.False(list.buttonAdd.Visible);

					// The user picks operator 3 and presses Select.
					list.SelectItem(2);
					list.buttonSelect.PerformClick();
					// Pressing Select reports OK, and GetSelectedRecNo then gives the record
					// picked rather than the preselected one.
					Assert.Equal(DialogResult.OK, form.DialogResult);
					Assert.Equal(3, form.GetSelectedRecNo());
					form.Close();
				}
			});
		}
	}
}

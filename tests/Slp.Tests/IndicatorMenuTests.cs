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
	/// The Indicator menu's items, instructions and instruction data as a user reaches them from
	/// the main window (behind the licence check): instructions are kept by code in their own
	/// table with their lines in the instruction data, the instruction data opens on a stored
	/// instruction, and the items are listed and searched by name.
	/// </summary>
	public class IndicatorMenuTests : DataFolderTests
	{
		/// <summary>Chooses a menu entry and returns the screen it shows inside the main window.</summary>
		private static Form Open(SlpMainForm main, string sPath, string sScreen)
		{
			FindEntry(main.Menu, sPath).PerformClick();
			Pump(300);
			Form form = main.MdiChildren.FirstOrDefault(f => f.GetType().Name == sScreen);
			Assert.True(form != null, sPath + " showed no " + sScreen);
			return form;
		}

		/// <summary>Types an instruction's name in its editor and clicks a button.</summary>
		private static void NameAndClick(Form editor, string sName, string sButton)
		{
			Private<Control>(editor, "descTextInstructionName").Text = sName;
			Click(editor, sButton);
			Pump(200);
		}

		/// <summary>Stores two items with their codes and names in the item table.</summary>
		private static void StoreItems(SlpClient client)
		{
			SlpDbTable table;
			DataTable rows = Rows(client, SlpDataTableId.ITEM_TBL_ID, out table);
			foreach (object[] aItem in new[] { new object[] { 501L, "A1", "Apple" }, new object[] { 502L, "P2", "Pear" } })
			{
				DataRow row = rows.NewRow();
				table.SetDefaults(row, (long)aItem[0]);
				table.SetValue(row, 1, aItem[1]);
				table.SetValue(row, 30, aItem[2]);
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
		}

		/// <summary>Stores lines of an instruction, each with the instruction's name.</summary>
		private static void StoreLines(SlpClient client, long nCode, string sName, params long[] aLines)
		{
			SlpDbTable table;
			DataTable rows = Rows(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, out table);
			foreach (long nLine in aLines)
			{
				DataRow row = rows.NewRow();
				table.SetDefaults(row, nCode, nLine);
				table.SetValue(row, 2, sName);
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows, "RecordNo"));
		}

		/// <summary>The items the item selection lists, as number/code/name, after a name search.</summary>
		private static List<string> ListedItems(SlpMainForm main, string sSearch)
		{
			List<string> aListed = null;
			using (Driver driver = new Driver(main))
			{
				driver.On("SelectTableIzItem", dlg =>
				{
					Private<TextBox>(dlg, "textItemName").Text = sSearch;
					aListed = Private<IzItemListCtrl>(dlg, "listDetail").ListIzItemSummary.Cast<IzItemSummary>()
						.Select(i => i.m_nItemNo + "/" + i.m_sItemCode + "/" + i.m_sItemName).ToList();
					dlg.Close();
				});
				FindEntry(main.Menu, "Indicator/Items").PerformClick();
				Pump(300);
			}
			return aListed;
		}

		/// <summary>
		/// The Indicator job: two instructions are stored, each with its line (the name), and seen
		/// again when the instructions are opened anew; the items are listed by name.
		/// </summary>
		[Fact]
		public void InstructionsAreStoredWithTheirLinesAndItemsListedByName()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreItems(client);
				using (new Driver(main))
				{
					Form editor = Open(main, "Indicator/Instructions", "EditIzInstruction");
					NameAndClick(editor, "Rinse before weighing", "buttonSave");
					Click(editor, "buttonNew");
					Pump(200);
					NameAndClick(editor, "Dry the pan", "buttonSave");
					editor.Close();
					Pump(200);

					editor = Open(main, "Indicator/Instructions", "EditIzInstruction");
					Assert.Equal("Rinse before weighing", Private<Control>(editor, "descTextInstructionName").Text);
					Click(editor, "buttonNext");
					Pump(200);
					Assert.Equal("Dry the pan", Private<Control>(editor, "descTextInstructionName").Text);
					editor.Close();
				}
				Assert.Equal(new[] { "501/A1/Apple", "502/P2/Pear" }, ListedItems(main, string.Empty));
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { 1, 2 }, Rows(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONMASTER).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
				Assert.Equal(new[] { "1/1/Rinse before weighing", "2/1/Dry the pan" }, Rows(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER)
					.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1] + "/" + r[2]));
			});
		}

		/// <summary>A search by name lists the item whose name holds the text (the table kept no name).</summary>
		[Fact]
		public void ItemsAreFoundByName()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreItems(client);
				Assert.Equal(new[] { "502/P2/Pear" }, ListedItems(main, "pea"));
				main.Close();
				client.Shutdown();
			});
		}

		/// <summary>
		/// An instruction saved under another code takes the lines of the one shown: the copy
		/// finds them by the code column the editor names ("InstractionCode").
		/// </summary>
		[Fact]
		public void InstructionSavedUnderAnotherCodeTakesItsLines()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreLines(client, 1, "Weigh", 2);
				Store(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONMASTER, 0, 1);
				using (new Driver(main))
				{
					Form editor = Open(main, "Indicator/Instructions", "EditIzInstruction");
					Private<NumTextBoxCtrl>(editor, "numTextInstructionCode").NumValue = 5;
					NameAndClick(editor, "Weigh twice", "buttonSave");
					editor.Close();
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "1/2/Weigh", "5/2/Weigh twice" }, Rows(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER)
					.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1] + "/" + r[2]).OrderBy(s => s));
			});
		}

		/// <summary>
		/// The instruction data opens on the stored instruction's first line, and a line added
		/// there is stored under that instruction (it was stored under code -1).
		/// </summary>
		[Fact]
		public void InstructionDataOpensOnAStoredInstructionsFirstLine()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreItems(client);
				Store(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONMASTER, 0, 3);
				StoreLines(client, 3, "Weigh", 4, 2);
				using (new Driver(main))
				{
					EditIzInstructionData editor = (EditIzInstructionData)Open(main, "Indicator/Instruction Data", "EditIzInstructionData");
					Assert.Equal(3, editor.m_nCurrentRecNoInstruction);
					Assert.Equal(2, editor.m_nCurrentNo);
					Click(editor, "buttonNew");
					Pump(200);
					Private<NumTextBoxCtrl>(editor, "numTextItemNo").NumValue = 501;
					Click(editor, "buttonSave");
					Pump(200);
					editor.Close();
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "3/2", "3/3", "3/4" }, Rows(client, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER)
					.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1]).OrderBy(s => s));
			});
		}
	}
}

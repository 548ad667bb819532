using System.Collections;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Xunit;
using DbServer = Teltavik.Slp.SlpDbServer.SlpDbServer;

namespace Slp.Tests
{
	/// <summary>
	/// The data tables on the server stand-in, used the way the screens use them: a row written
	/// through one SlpDbTable is read back through a new one on the same data folder, and copied
	/// to a new record with CopyRowValues as the store screen does.
	/// </summary>
	public class SlpDbTableTests : DataFolderTests
	{
		/// <summary>A new table object of the store table (SelectTableStore, EditStore) on the test's folder.</summary>
		private SlpDbTable StoreTable()
		{
			return new SlpDbTable(new DbServer(DataFolder), SlpDataTableId.SQL_TABLE_101);
		}

		/// <summary>Adds a store the way EditStore does: a new row of the table read with Get.</summary>
		private void AddStore(long nStoreNo, string sName, string sAddress)
		{
			SlpDbTable table = StoreTable();
			DataTable dataTable;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out dataTable));
			DataRow row = dataTable.NewRow();
			table.SetDefaults(row, nStoreNo);
			table.SetValue(row, 1, sName);
			table.SetValue(row, 2, sAddress);
			dataTable.Rows.Add(row);
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(dataTable));
		}

		[Fact]
		public void RowWrittenIsReadBackByANewTable()
		{
			AddStore(12, "Harbour Street", "1 Harbour Street");

			SlpDbTable table = StoreTable();
			DataTable dataTable;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(12, out dataTable));
			Assert.Single(dataTable.Rows);
			DataRow row = dataTable.Rows[0];
			Assert.Equal(12, table.GetRecordNo(row));
			Assert.Equal(12, table.GetNumericValue(row, 0));
			Assert.Equal("Harbour Street", table.GetStringValue(row, 1));
			Assert.Equal("1 Harbour Street", table.GetStringValue(row, 2));
			Assert.True(table.MinRecNo <= 12 && 12 <= table.MaxRecNo);
		}

		[Fact]
		public void CopiedRowBecomesANewRecord()
		{
			AddStore(3, "Market", "Market Square");

			// EditStore's copy: a new row of the table read back, the values of the source row
			// copied onto it with CopyRowValues, then the new number set in column 0.
			SlpDbTable table = StoreTable();
			DataTable dataTable;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out dataTable));
			DataRow source = dataTable.Rows[0];
			DataRow copy = dataTable.NewRow();
			table.CopyRowValues(copy, source);
			table.SetValue(copy, 0, (decimal)4);
			Assert.True(table.IsRowModified(source, copy));
			dataTable.Rows.Add(copy);
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(dataTable));

			SlpDbTable reread = StoreTable();
			DataTable all;
			Assert.Equal(SlpErrCode.ERR_NONE, reread.Get(out all));
			Assert.Equal(2, all.Rows.Count);
			Assert.Equal(3, reread.GetRecordNo(all.Rows[0]));
			Assert.Equal(4, reread.GetRecordNo(all.Rows[1]));
			Assert.Equal("Market", reread.GetStringValue(all.Rows[1], 1));
			Assert.Equal("Market Square", reread.GetStringValue(all.Rows[1], 2));
			Assert.False(reread.IsRowModified(all.Rows[0], all.Rows[0]));
		}

		[Fact]
		public void ChangedAndDeletedRowsAreWrittenBack()
		{
			AddStore(1, "North", "North Road");
			AddStore(2, "South", "South Road");

			SlpDbTable table = StoreTable();
			DataTable dataTable;
			table.Get(out dataTable);
			table.SetValue(dataTable.Rows[0], 1, "North Gate");
			dataTable.Rows[1].Delete();
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(dataTable));

			SlpDbTable reread = StoreTable();
			DataTable all;
			reread.Get(out all);
			Assert.Single(all.Rows);
			Assert.Equal("North Gate", reread.GetStringValue(all.Rows[0], 1));

			Assert.Equal(SlpErrCode.ERR_NONE, reread.Delete(1, 1));
			StoreTable().Get(out all);
			Assert.Empty(all.Rows);
		}

		[Fact]
		public void ZoneRowsOfAPluAreReplacedTogether()
		{
			// The price zone table holds several rows a PLU (PLU, zone, field, value), written
			// with UpdateChildRows and read with GetChildRows, as EditPlu and PriceChangeZone do.
			SlpDbTable zones = new SlpDbTable(new DbServer(DataFolder), SlpDataTableId.PRICE_ZONE);
			DataTable rows;
			Assert.Equal(SlpErrCode.ERR_NONE, zones.GetChildRows(4711, out rows));
			Assert.Empty(rows.Rows);
			ArrayList aZoneValues = new ArrayList();
			aZoneValues.Add(new PriceZoneValue(4711, 1, 62, 250));
			aZoneValues.Add(new PriceZoneValue(4711, 2, 62, 275));
			foreach (PriceZoneValue zoneValue in aZoneValues)
			{
				DataRow row = rows.NewRow();
				zones.SetDefaults(row, zoneValue.nPluNo);
				zones.SetValue(row, 1, zoneValue.nZone);
				zones.SetValue(row, 2, zoneValue.nFieldId);
				zones.SetValue(row, 3, zoneValue.nValue);
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, zones.UpdateChildRows(4711, rows));

			SlpDbTable reread = new SlpDbTable(new DbServer(DataFolder), SlpDataTableId.PRICE_ZONE);
			DataTable stored;
			Assert.Equal(SlpErrCode.ERR_NONE, reread.GetChildRows(4711, out stored));
			Assert.Equal(2, stored.Rows.Count);
			Assert.Equal(275, reread.GetNumericValue(stored.Rows[1], 3));
		}
	}
}

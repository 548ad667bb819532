using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The item (PLU) table: one row an item. The columns the client itself reads are named
	/// below; the screens read the others through the setup's PLU fields (field id = column).
	/// </summary>
	public class PluTable : SlpDbTable
	{
		#region Columns
		/// <summary>PLU number (the record number)</summary>
		public const int COL_PLU_NO = 0;
		/// <summary>Department number</summary>
		public const int COL_DEPT_NO = 71;
		/// <summary>Sales mode (by weight, by count, ...)</summary>
		public const int COL_SALES_MODE = 2;
		/// <summary>Preset key group (automated preset keys)</summary>
		public const int COL_PRESET_GROUP = 172;
		/// <summary>Unit price</summary>
		public const int COL_PRICE = 62;
		/// <summary>Special (second) price</summary>
		public const int COL_SECOND_PRICE = 63;
		/// <summary>Control flags (PluCtrlFlagIdx bits; active or not)</summary>
		public const int COL_CONTROL_FLAG = 68;
		/// <summary>POS code</summary>
		public const int COL_POS_CODE = 92;
		/// <summary>Description text</summary>
		public const int COL_DESC_TEXT = 94;
		/// <summary>Group number</summary>
		public const int COL_GROUP_NO = 72;
		/// <summary>Lock flags (PluCtrlFlagIdx bits; locked against scale changes)</summary>
		public const int COL_LOCK_FLAG = 173;
		#endregion

		/// <summary>Name of the control flag column in the schema</summary>
		private const string CONTROL_FLAG_COLUMN = "CtrlFlag";

		/// <summary>Bytes an item description can hold on every scale model</summary>
		public const int MAX_DESC_BYTES = 0x7FF;
		/// <summary>Bytes it can hold where the BC-4000 keeps long item texts</summary>
		public const int MAX_DESC_BYTES_LONG = 0x800;

		/// <summary>
		/// A PLU table of no storage: its columns only (for field names and row layouts).
		/// </summary>
		public PluTable()
			: base(null, SlpDataTableId.PLUS)
		{
		}

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public PluTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// The name a column is shown under: the setup's PLU field name for it, else the column's
		/// own name.
		/// </summary>
		public string GetFieldName(SlpDbField field)
		{
			if (field == null)
			{
				return string.Empty;
			}
			SlpSetup setup = theApp.theSetup;
			if (setup != null && setup.m_aPluFields != null)
			{
				SlpField pluField = setup.m_aPluFields.GetSlpField(field.m_nColumnIdx);
				if (pluField != null && !string.IsNullOrEmpty(pluField.m_sName))
				{
					return ResourceManage.GetString(pluField.m_sName);
				}
			}
			return ResourceManage.GetString(field.m_sName);
		}

		/// <summary>Sets or clears a control flag bit of an item's row.</summary>
		public void ChangeControlFlag(DataRow row, PluCtrlFlagIdx nFlag, bool bSet)
		{
			int nColumn = ControlFlagColumn(row);
			SetValue(row, nColumn, ChangeControlFlag(GetLongValue(row, nColumn), nFlag, bSet));
		}

		/// <summary>Sets or clears a lock flag bit of an item's row.</summary>
		public void ChangeLockFlag(DataRow row, PluCtrlFlagIdx nFlag, bool bSet)
		{
			SetValue(row, COL_LOCK_FLAG, ChangeControlFlag(GetLongValue(row, COL_LOCK_FLAG), nFlag, bSet));
		}

		/// <summary>Flags with one bit (PluCtrlFlagIdx, a bit position) set or cleared.</summary>
		public static long ChangeControlFlag(long nFlags, PluCtrlFlagIdx nFlag, bool bSet)
		{
			long nMask = 1L << (int)nFlag;
			return bSet ? (nFlags | nMask) : (nFlags & ~nMask);
		}

		/// <summary>True when the control flags mark an active item (neither bit of being off set).</summary>
		public static bool IsActive(long nControlFlag)
		{
			return !SlpUtils.CheckBit(nControlFlag, (int)PluCtrlFlagIdx.PLUDISABLED)
				&& !SlpUtils.CheckBit(nControlFlag, (int)PluCtrlFlagIdx.PLUF_RECORD_ACTIVE);
		}

		/// <summary>
		/// True where the BC-4000 keeps long item texts (2048 bytes): the European and the
		/// Australian and New Zealand sites.
		/// </summary>
		public static bool IsLongPluBc4000Country()
		{
			return SlpUtils.IsEUComms() || SlpUtils.IsNzAust;
		}

		/// <summary>
		/// True when an item description fits the site's scales.
		/// </summary>
		/// <param name="sDescText">The description text</param>
		/// <param name="nMaxLength">The most bytes it can have</param>
		public static bool IsTextLengthOk(string sDescText, out int nMaxLength)
		{
			SlpSetup setup = theApp.theSetup;
			bool bLong = IsLongPluBc4000Country() && setup != null && setup.m_ScaleSettings != null
				&& setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_BC4000);
			nMaxLength = bLong ? MAX_DESC_BYTES_LONG : MAX_DESC_BYTES;
			return TextFits.Bytes(sDescText) <= nMaxLength;
		}

		/// <summary>The control flag column: the schema's CtrlFlag column, else COL_CONTROL_FLAG.</summary>
		private static int ControlFlagColumn(DataRow row)
		{
			if (row != null && row.Table.Columns.Contains(CONTROL_FLAG_COLUMN))
			{
				return row.Table.Columns[CONTROL_FLAG_COLUMN].Ordinal;
			}
			return COL_CONTROL_FLAG;
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The PLU list of the PLU screens: lists the PLU summaries of m_aPluSummary that pass the
	/// search filters (department, group, preset group, description), keeps a selection the
	/// screen reads back (SelectedPluNo, SelectedPluNos, SelectedPluSummary) and raises
	/// OnSelectedPluChanged and OnTriggerPlu. Its columns are set by one of InitSearchColumns
	/// (the PLU search), InitPriceListColumns (a price change: current and new price for each
	/// price zone) or InitCampPluColumns (a campaign's PLUs with their campaign prices); the
	/// editable columns of the last two read their values through GetFieldValue or
	/// GetFieldValue2 and hand the user's changes to OnFieldModified or OnFieldModified2.
	/// </summary>
	public class PluListCtrl : ItemListGridCtrl
	{
		#region Delegates and events
		public delegate void OnSelectedPluChangedDelegate();
		public delegate void OnTriggerPluDelegate();
		/// <summary>Text of the PLU's promotion state; empty for none.</summary>
		public delegate string GetPromotionStatusDelegate(long nPluNo);
		/// <summary>The user set a numeric field of a PLU in a price zone.</summary>
		public delegate void OnFieldModifiedDelegate(long nPluNo, int nValue, int nPriceZone, SlpField fieldDef);
		/// <summary>Value of a numeric field of a PLU in a price zone.</summary>
		public delegate int GetFieldValueDelegate(long nPluNo, int nPriceZone, SlpField fieldDef);
		/// <summary>The user set a text field of a PLU in a price zone.</summary>
		public delegate void OnFieldModified2Delegate(long nPluNo, string sValue, int nPriceZone, SlpField fieldDef);
		/// <summary>Value of a text field of a PLU in a price zone.</summary>
		public delegate string GetFieldValue2Delegate(long nPluNo, int nPriceZone, SlpField fieldDef);
		/// <summary>Text shown for a PLU's field in a price zone.</summary>
		public delegate string GetDisplayStringDelegate(PluSummary pluSummary, int nPriceZone, SlpField fieldDef);

		/// <summary>The selected PLU changed.</summary>
		public event OnSelectedPluChangedDelegate OnSelectedPluChanged;
		/// <summary>A PLU was chosen (double click or Enter).</summary>
		public event OnTriggerPluDelegate OnTriggerPlu;
		public event GetPromotionStatusDelegate GetPromotionStatus;
		public event OnFieldModifiedDelegate OnFieldModified;
		public event GetFieldValueDelegate GetFieldValue;
		public event OnFieldModified2Delegate OnFieldModified2;
		public event GetFieldValue2Delegate GetFieldValue2;
		public event GetDisplayStringDelegate GetDisplayString;
		#endregion

		#region Members
		/// <summary>All PLU summaries the list chooses from.</summary>
		public ArrayList m_aPluSummary = new ArrayList();

		/// <summary>Price zones (numbers) the user may not see; their columns are left out.</summary>
		public ArrayList m_aDisabledList = new ArrayList();

		/// <summary>Only PLUs of sales mode m_nCtrlSaleMode are listed (when it is 0 or more).</summary>
		public bool m_bCtrlSaleMode = false;
		public int m_nCtrlSaleMode = -1;

		/// <summary>The list shows a campaign's PLUs; the campaign columns can be edited.</summary>
		public bool m_bIsCamp = false;

		/// <summary>More than one PLU can be selected.</summary>
		public bool m_bIsMultiSelect = false;

		/// <summary>The list shows a price change's PLUs; the new values can be edited.</summary>
		public bool m_bIsPriceChange = false;

		/// <summary>The campaign uses a group price; its column is shown.</summary>
		public bool m_bUseGroupPrice = false;

		/// <summary>Sales modes are in use; their columns are shown.</summary>
		public bool m_bUseSaleMode = false;

		/// <summary>
		/// Sales mode the campaign's prices are shown in; -1 for each PLU's own.
		/// </summary>
		public int m_npluSaleMode = -1;

		private enum ColumnKind
		{
			PluNo,
			PosCode,
			Description,
			Dept,
			Group,
			Price,
			SalesMode,
			Promotion,
			ZoneDisplay,
			EditNumber,
			EditText,
		}

		/// <summary>A column of the list.</summary>
		private class PluColumn
		{
			public ColumnKind Kind;
			public string Title;
			public int Width;
			public int PriceZone;
			public SlpField Field;
			/// <summary>Shown only while the campaign uses a group price.</summary>
			public bool GroupPriceOnly;
			/// <summary>Shown only while sales modes are in use.</summary>
			public bool SaleModeOnly;

			public PluColumn(ColumnKind kind, string sTitle, int nWidth, int nPriceZone, SlpField field)
			{
				Kind = kind;
				Title = sTitle;
				Width = nWidth;
				PriceZone = nPriceZone;
				Field = field;
			}

			public bool IsEditable
			{
				get { return Kind == ColumnKind.EditNumber || Kind == ColumnKind.EditText; }
			}
		}

		private List<PluColumn> m_aColumns = new List<PluColumn>();
		private List<PluColumn> m_aShownColumns = new List<PluColumn>();

		private int m_nSearchDeptCode = -1;
		private int m_nSearchGroupCode = -1;
		private int m_nSearchPresetGroup = -1;
		private string m_sSearchString = string.Empty;
		private int m_nLinesPerItem = 1;
		#endregion

		public PluListCtrl()
			: base("gridPlu")
		{
			m_grid.MultiSelect = false;
			m_grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			m_grid.CellValueNeeded += new DataGridViewCellValueEventHandler(m_grid_CellValueNeeded);
			m_grid.CellValuePushed += new DataGridViewCellValueEventHandler(m_grid_CellValuePushed);
			m_grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(m_grid_CellBeginEdit);
			m_grid.CellDoubleClick += new DataGridViewCellEventHandler(m_grid_CellDoubleClick);
			Name = "PluListCtrl";
		}

		#region Properties
		/// <summary>
		/// The PLU summaries to choose from; setting it lists them again with the current
		/// filters.
		/// </summary>
		public ArrayList ListPluSummary
		{
			get { return m_aListed; }
			set
			{
				m_aPluSummary = value ?? new ArrayList();
				RefreshList();
			}
		}

		/// <summary>Only PLUs of this department; -1 for all.</summary>
		public int SearchDeptCode
		{
			get { return m_nSearchDeptCode; }
			set { m_nSearchDeptCode = value; RefreshList(); }
		}

		/// <summary>Only PLUs of this group; -1 for all.</summary>
		public int SearchGroupCode
		{
			get { return m_nSearchGroupCode; }
			set { m_nSearchGroupCode = value; RefreshList(); }
		}

		/// <summary>Only PLUs of this preset group; -1 for all.</summary>
		public int SearchPresetGroup
		{
			get { return m_nSearchPresetGroup; }
			set { m_nSearchPresetGroup = value; RefreshList(); }
		}

		/// <summary>
		/// Only PLUs whose description contains this text (ignoring case); empty for all.
		/// </summary>
		public string SearchString
		{
			get { return m_sSearchString; }
			set { m_sSearchString = value ?? string.Empty; RefreshList(); }
		}

		/// <summary>A description search is in force.</summary>
		public bool IsDescSearchMode
		{
			get { return m_sSearchString.Trim().Length > 0; }
		}

		/// <summary>Text lines each PLU takes in the list (the description shows that many lines).</summary>
		public int LinesPerItem
		{
			get { return m_nLinesPerItem; }
			set
			{
				m_nLinesPerItem = Math.Max(1, value);
				m_grid.RowTemplate.Height = GetRowHeight();
				foreach (DataGridViewRow row in m_grid.Rows)
					row.Height = m_grid.RowTemplate.Height;
			}
		}

		/// <summary>
		/// Number of the selected PLU; 0 for none. Setting it selects that PLU, or the next
		/// higher number when it is not listed.
		/// </summary>
		public long SelectedPluNo
		{
			get
			{
				PluSummary plu = SelectedPluSummary;
				return plu != null ? Convert.ToInt64(plu.m_nPluNo) : 0;
			}
			set { SelectNo(value); }
		}

		/// <summary>
		/// POS code of the selected PLU; 0 for none. Setting it selects the first PLU with that
		/// code.
		/// </summary>
		public long SelectedPosCode
		{
			get
			{
				PluSummary plu = SelectedPluSummary;
				long nCode;
				if (plu == null || !long.TryParse(Convert.ToString(plu.m_sPosCode), out nCode))
					return 0;
				return nCode;
			}
			set
			{
				for (int nIdx = 0; nIdx < m_aListed.Count; nIdx++)
				{
					long nCode;
					if (long.TryParse(Convert.ToString(((PluSummary)m_aListed[nIdx]).m_sPosCode), out nCode) && nCode == value)
					{
						SelectRow(nIdx);
						return;
					}
				}
			}
		}

		/// <summary>The selected PLU's summary; null for none.</summary>
		public PluSummary SelectedPluSummary
		{
			get { return (PluSummary)SelectedListItem; }
		}

		/// <summary>Numbers (longs) of the selected PLUs, in list order.</summary>
		public ArrayList SelectedPluNos
		{
			get { return SelectedNos(); }
		}
		#endregion

		#region Columns
		/// <summary>
		/// Columns of the PLU search: number, POS code, description, department, group, price,
		/// sales mode (when used) and promotion state.
		/// </summary>
		public void InitSearchColumns()
		{
			m_aColumns.Clear();
			m_aColumns.Add(new PluColumn(ColumnKind.PluNo, ResourceManage.GetString("TitleNo"), 10, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.PosCode, ResourceManage.GetString("POS Code"), 14, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Description, ResourceManage.GetString("Description"), 36, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Dept, ResourceManage.GetString("Dept"), 8, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Group, ResourceManage.GetString("Group"), 8, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Price, ResourceManage.GetString("Price"), 12, 0, null));
			PluColumn salesMode = new PluColumn(ColumnKind.SalesMode, ResourceManage.GetString("Sales Mode"), 10, 0, GetPluField(SlpDataFieldId.PLU_SALES_MODE));
			salesMode.SaleModeOnly = true;
			m_aColumns.Add(salesMode);
			m_aColumns.Add(new PluColumn(ColumnKind.Promotion, ResourceManage.GetString("Promotion"), 10, 0, null));
			ApplyColumns();
		}

		/// <summary>
		/// Columns of a price change: number and description, then for each price zone the user
		/// may see the current price and the new price (and the current and new sales mode when
		/// sales modes are in use).
		/// </summary>
		public void InitPriceListColumns()
		{
			m_aColumns.Clear();
			m_aColumns.Add(new PluColumn(ColumnKind.PluNo, ResourceManage.GetString("TitleNo"), 10, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Description, ResourceManage.GetString("Description"), 30, 0, null));

			SlpField priceField = GetPluField(SlpDataFieldId.PLU_PRICE);
			SlpField modeField = GetPluField(SlpDataFieldId.PLU_SALES_MODE);
			SlpField newPriceField = CopyField(priceField, (int)PriceChangePluTable.SlpFieldId.OLD_PRICE, ResourceManage.GetString("New Price"));
			SlpField newModeField = CopyField(modeField, (int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE, ResourceManage.GetString("New Sales Mode"));

			foreach (SlpFieldValue zone in GetPriceZones())
			{
				if (m_aDisabledList != null && ContainsZone(m_aDisabledList, zone.m_nValue))
					continue;
				string sZone = zone.m_nValue == 0 ? string.Empty : " (" + zone.m_sName + ")";
				m_aColumns.Add(new PluColumn(ColumnKind.ZoneDisplay, ResourceManage.GetString("Price") + sZone, 12, zone.m_nValue, priceField));
				m_aColumns.Add(new PluColumn(ColumnKind.EditNumber, ResourceManage.GetString("New Price") + sZone, 12, zone.m_nValue, newPriceField));
				PluColumn mode = new PluColumn(ColumnKind.ZoneDisplay, ResourceManage.GetString("Sales Mode") + sZone, 10, zone.m_nValue, modeField);
				mode.SaleModeOnly = true;
				m_aColumns.Add(mode);
				PluColumn newMode = new PluColumn(ColumnKind.EditNumber, ResourceManage.GetString("New Sales Mode") + sZone, 10, zone.m_nValue, newModeField);
				newMode.SaleModeOnly = true;
				m_aColumns.Add(newMode);
			}
			ApplyColumns();
		}

		/// <summary>
		/// Columns of a campaign: number, description and price, then the campaign's special
		/// price, its group price (while the campaign uses one) and its flag.
		/// </summary>
		public void InitCampPluColumns()
		{
			m_aColumns.Clear();
			SlpField priceField = GetPluField(SlpDataFieldId.PLU_PRICE);
			m_aColumns.Add(new PluColumn(ColumnKind.PluNo, ResourceManage.GetString("TitleNo"), 10, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Description, ResourceManage.GetString("Description"), 36, 0, null));
			m_aColumns.Add(new PluColumn(ColumnKind.Price, ResourceManage.GetString("Price"), 12, 0, null));
			PluColumn salesMode = new PluColumn(ColumnKind.SalesMode, ResourceManage.GetString("Sales Mode"), 10, 0, GetPluField(SlpDataFieldId.PLU_SALES_MODE));
			salesMode.SaleModeOnly = true;
			m_aColumns.Add(salesMode);
			m_aColumns.Add(new PluColumn(ColumnKind.EditNumber, ResourceManage.GetString("Special Price"), 12, 0,
				CopyField(priceField, SlpDef.SLPPLUCPN_SPRICE, ResourceManage.GetString("Special Price"))));
			PluColumn groupPrice = new PluColumn(ColumnKind.EditNumber, ResourceManage.GetString("Group Price"), 12, 0,
				CopyField(priceField, SlpDef.SLPPLUCPN_GPRICE, ResourceManage.GetString("Group Price")));
			groupPrice.GroupPriceOnly = true;
			m_aColumns.Add(groupPrice);
			m_aColumns.Add(new PluColumn(ColumnKind.EditText, ResourceManage.GetString("Flag"), 10, 0,
				CopyField(null, SlpDef.SLPPLUCPN_PNUMBER, ResourceManage.GetString("Flag"))));
			ApplyColumns();
		}

		/// <summary>
		/// Makes the grid's columns of the columns shown now (those of sales mode and group price
		/// follow m_bUseSaleMode and m_bUseGroupPrice, the promotion column needs a handler).
		/// </summary>
		private void ApplyColumns()
		{
			m_aShownColumns.Clear();
			foreach (PluColumn column in m_aColumns)
			{
				if (column.SaleModeOnly && !m_bUseSaleMode)
					continue;
				if (column.GroupPriceOnly && !m_bUseGroupPrice)
					continue;
				if (column.Kind == ColumnKind.Promotion && GetPromotionStatus == null)
					continue;
				m_aShownColumns.Add(column);
			}

			m_grid.Columns.Clear();
			int nTotal = 0;
			foreach (PluColumn column in m_aShownColumns)
				nTotal += column.Width;
			foreach (PluColumn column in m_aShownColumns)
			{
				DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
				gridColumn.HeaderText = column.Title;
				gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				gridColumn.FillWeight = Math.Max(1, column.Width * 100f / Math.Max(1, nTotal));
				gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				gridColumn.ReadOnly = !column.IsEditable;
				bool bNumber = column.Kind != ColumnKind.Description && column.Kind != ColumnKind.EditText && column.Kind != ColumnKind.Promotion;
				gridColumn.DefaultCellStyle.Alignment = bNumber ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
				if (column.IsEditable)
					gridColumn.DefaultCellStyle.BackColor = Color.LightYellow;
				m_grid.Columns.Add(gridColumn);
			}
			m_grid.RowTemplate.Height = GetRowHeight();
			m_grid.RowCount = m_aListed.Count;
		}

		/// <summary>
		/// The PLU field's definition from the setup; null while there is no setup.
		/// </summary>
		private static SlpField GetPluField(SlpDataFieldId nId)
		{
			if (SlpClient.m_Setup == null || SlpClient.m_Setup.m_aPluFields == null)
				return null;
			return SlpClient.m_Setup.m_aPluFields.GetSlpField((int)nId);
		}

		/// <summary>
		/// A field like the given one (its formatting), under another id and name.
		/// </summary>
		private static SlpField CopyField(SlpField source, int nId, string sName)
		{
			SlpField field = source != null ? new SlpField(source) : new SlpField();
			field.m_nId = nId;
			field.m_sName = sName;
			field.m_bIsEdit = true;
			return field;
		}

		/// <summary>
		/// The default zone (0) and, when price zones are in use, the configured zones.
		/// </summary>
		private static ArrayList GetPriceZones()
		{
			ArrayList aZones = new ArrayList();
			aZones.Add(new SlpFieldValue(0, ResourceManage.GetString("Default")));
			if (theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled)
			{
				foreach (SlpFieldValue zone in theApp.theSetup.m_GeneralSettings.m_aPriceZones)
					aZones.Add(zone);
			}
			return aZones;
		}

		private static bool ContainsZone(ArrayList aZones, int nZone)
		{
			foreach (object oZone in aZones)
			{
				if (Convert.ToInt32(oZone) == nZone)
					return true;
			}
			return false;
		}

		private int GetRowHeight()
		{
			return Font.Height * m_nLinesPerItem + 6;
		}
		#endregion

		#region Listing
		/// <summary>
		/// Lists the PLUs of m_aPluSummary that pass the filters again, keeping the selected PLU
		/// when it is still listed.
		/// </summary>
		public void RefreshList()
		{
			long nSelected = SelectedPluNo;
			// A list nobody chose columns for shows the search columns.
			if (m_aColumns.Count == 0)
				InitSearchColumns();
			else
				ApplyColumns();

			m_aListed = new ArrayList();
			string sSearch = m_sSearchString.Trim();
			if (m_aPluSummary != null)
			{
				foreach (PluSummary plu in m_aPluSummary)
				{
					if (m_nSearchDeptCode != -1 && Convert.ToInt64(plu.m_nDeptCode) != m_nSearchDeptCode)
						continue;
					if (m_nSearchGroupCode != -1 && Convert.ToInt64(plu.m_nGroupCode) != m_nSearchGroupCode)
						continue;
					if (m_nSearchPresetGroup != -1 && Convert.ToInt64(plu.m_nPresetGroup) != m_nSearchPresetGroup)
						continue;
					if (m_bCtrlSaleMode && m_nCtrlSaleMode >= 0 && Convert.ToInt32(plu.m_nSalesMode) != m_nCtrlSaleMode)
						continue;
					if (sSearch.Length > 0 && GetDescription(plu).IndexOf(sSearch, StringComparison.CurrentCultureIgnoreCase) < 0)
						continue;
					m_aListed.Add(plu);
				}
			}
			ShowListed(nSelected);
		}

		protected override void OnRowsReset()
		{
			m_grid.MultiSelect = m_bIsMultiSelect;
		}

		protected override long ItemNo(object item)
		{
			return Convert.ToInt64(((PluSummary)item).m_nPluNo);
		}

		/// <summary>In a campaign or a price change a selected row starts on its first editable cell.</summary>
		protected override int SelectColumn
		{
			get { return FirstEditableColumn() >= 0 && (m_bIsCamp || m_bIsPriceChange) ? FirstEditableColumn() : 0; }
		}

		private string GetDescription(PluSummary plu)
		{
			if (m_nLinesPerItem > 1 && !string.IsNullOrEmpty(Convert.ToString(plu.m_sDescLine2)))
				return plu.m_sDescLine1 + Environment.NewLine + plu.m_sDescLine2;
			return Convert.ToString(plu.m_sDescLine1);
		}

		/// <summary>
		/// The text of a cell.
		/// </summary>
		private string GetCellText(PluSummary plu, PluColumn column)
		{
			long nPluNo = Convert.ToInt64(plu.m_nPluNo);
			int nSaleMode = (m_npluSaleMode >= 0) ? m_npluSaleMode : Convert.ToInt32(plu.m_nSalesMode);
			switch (column.Kind)
			{
				case ColumnKind.PluNo:
					return nPluNo.ToString();
				case ColumnKind.PosCode:
					return Convert.ToString(plu.m_sPosCode);
				case ColumnKind.Description:
					return GetDescription(plu);
				case ColumnKind.Dept:
					return Convert.ToString(plu.m_nDeptCode);
				case ColumnKind.Group:
					return Convert.ToString(plu.m_nGroupCode);
				case ColumnKind.Price:
					return SlpUtils.GetFormattedPrice(Convert.ToInt32(plu.m_nPrice), nSaleMode);
				case ColumnKind.SalesMode:
					return column.Field != null ? column.Field.GetValueString(Convert.ToInt32(plu.m_nSalesMode)) : Convert.ToString(plu.m_nSalesMode);
				case ColumnKind.Promotion:
					return GetPromotionStatus != null ? (GetPromotionStatus(nPluNo) ?? string.Empty) : string.Empty;
				case ColumnKind.ZoneDisplay:
					if (GetDisplayString != null)
						return GetDisplayString(plu, column.PriceZone, column.Field) ?? string.Empty;
					if (column.Field != null && column.Field.m_nId == (int)SlpDataFieldId.PLU_PRICE)
						return SlpUtils.GetFormattedPrice(Convert.ToInt32(plu.m_nPrice), nSaleMode);
					return column.Field != null ? column.Field.GetValueString(plu.GetNumericValue(column.Field)) : string.Empty;
				case ColumnKind.EditNumber:
					if (GetFieldValue == null)
						return string.Empty;
					int nValue = GetFieldValue(nPluNo, column.PriceZone, column.Field);
					if (IsPriceField(column.Field))
						return SlpUtils.GetFormattedPrice(nValue, nSaleMode);
					return column.Field.GetValueString(nValue);
				case ColumnKind.EditText:
					return GetFieldValue2 != null ? (GetFieldValue2(nPluNo, column.PriceZone, column.Field) ?? string.Empty) : string.Empty;
				default:
					return string.Empty;
			}
		}

		private static bool IsPriceField(SlpField field)
		{
			return field.m_nId == (int)PriceChangePluTable.SlpFieldId.OLD_PRICE
				|| field.m_nId == SlpDef.SLPPLUCPN_SPRICE
				|| field.m_nId == SlpDef.SLPPLUCPN_GPRICE;
		}

		/// <summary>
		/// The number a user typed for a field: a decimal for a field with decimal digits, the
		/// name or number of a value for a field with a value list.
		/// </summary>
		private static bool ParseFieldValue(SlpField field, string sText, out int nValue)
		{
			nValue = 0;
			sText = (sText ?? string.Empty).Trim();
			if (field.HasValueList)
			{
				foreach (SlpFieldValue value in field.m_aValues)
				{
					if (string.Equals(value.m_sName, sText, StringComparison.CurrentCultureIgnoreCase))
					{
						nValue = value.m_nValue;
						return true;
					}
				}
			}
			decimal decValue;
			if (!decimal.TryParse(sText, NumberStyles.Number, CultureInfo.CurrentCulture, out decValue)
				&& !decimal.TryParse(sText, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue))
				return false;
			for (int i = 0; i < field.m_nDecPtDigits; i++)
				decValue *= 10;
			decValue = Math.Round(decValue, MidpointRounding.AwayFromZero);
			if (decValue < int.MinValue || decValue > int.MaxValue)
				return false;
			nValue = (int)decValue;
			return true;
		}
		#endregion

		#region Navigation
		/// <summary>
		/// Moves to the next editable cell (to the first one of the next PLU after the last of
		/// a row) and starts editing it.
		/// </summary>
		public void ScrollToNextField()
		{
			if (m_aListed.Count == 0)
				return;
			int nRow = Math.Max(0, SelectedIdx);
			int nCol = m_grid.CurrentCell != null ? m_grid.CurrentCell.ColumnIndex : -1;
			for (int nNext = nCol + 1; nNext < m_aShownColumns.Count; nNext++)
			{
				if (m_aShownColumns[nNext].IsEditable)
				{
					EditCell(nRow, nNext);
					return;
				}
			}
			int nFirst = FirstEditableColumn();
			if (nFirst >= 0 && nRow + 1 < m_aListed.Count)
				EditCell(nRow + 1, nFirst);
		}

		/// <summary>
		/// Focuses the list on its first PLU (its first editable cell, when there is one).
		/// </summary>
		public void SetFocusTo1stCtrl()
		{
			m_grid.Focus();
			if (m_aListed.Count == 0)
				return;
			int nFirst = FirstEditableColumn();
			if (nFirst >= 0)
				EditCell(0, nFirst);
			else
				SelectRow(0);
		}

		private int FirstEditableColumn()
		{
			for (int nCol = 0; nCol < m_aShownColumns.Count; nCol++)
			{
				if (m_aShownColumns[nCol].IsEditable)
					return nCol;
			}
			return -1;
		}

		private void EditCell(int nRow, int nCol)
		{
			m_grid.CurrentCell = m_grid.Rows[nRow].Cells[nCol];
			m_grid.Focus();
			m_grid.BeginEdit(true);
		}
		#endregion

		#region Grid events
		private void m_grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= m_aListed.Count || e.ColumnIndex >= m_aShownColumns.Count)
				return;
			e.Value = GetCellText((PluSummary)m_aListed[e.RowIndex], m_aShownColumns[e.ColumnIndex]);
		}

		private void m_grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Values are edited only in a campaign or a price change.
			if (!m_bIsCamp && !m_bIsPriceChange)
				e.Cancel = true;
		}

		private void m_grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= m_aListed.Count || e.ColumnIndex >= m_aShownColumns.Count)
				return;
			PluColumn column = m_aShownColumns[e.ColumnIndex];
			long nPluNo = Convert.ToInt64(((PluSummary)m_aListed[e.RowIndex]).m_nPluNo);
			string sText = Convert.ToString(e.Value);
			if (column.Kind == ColumnKind.EditText)
			{
				if (OnFieldModified2 != null)
					OnFieldModified2(nPluNo, sText, column.PriceZone, column.Field);
			}
			else if (column.Kind == ColumnKind.EditNumber)
			{
				int nValue;
				if (!ParseFieldValue(column.Field, sText, out nValue))
					return;
				if (OnFieldModified != null)
					OnFieldModified(nPluNo, nValue, column.PriceZone, column.Field);
			}
			m_grid.InvalidateRow(e.RowIndex);
		}

		private void m_grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && !m_aShownColumns[Math.Max(0, e.ColumnIndex)].IsEditable)
				RaiseTrigger();
		}

		protected override void RaiseSelectedChanged()
		{
			if (OnSelectedPluChanged != null && SelectedPluSummary != null)
				OnSelectedPluChanged();
		}

		protected override void RaiseTrigger()
		{
			if (OnTriggerPlu != null && SelectedPluSummary != null)
				OnTriggerPlu();
		}
		#endregion
	}
}

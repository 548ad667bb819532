using System;
using System.Collections;
using System.Windows.Forms;

using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// The item list of the indicator item selection: lists the item summaries given in
	/// ListIzItemSummary whose name contains the search text, keeps a selection the screen reads
	/// back (SelectedItemNo, SelectedItemCode, SelectedItemNos, SelectedIzItemSummary) and
	/// raises OnSelectedItemChanged and OnTriggerItem.
	/// </summary>
	public class IzItemListCtrl : ItemListGridCtrl
	{
		public delegate void OnSelectedItemChangedDelegate();
		public delegate void OnTriggerItemDelegate();

		/// <summary>The selected item changed.</summary>
		public event OnSelectedItemChangedDelegate OnSelectedItemChanged;
		/// <summary>An item was chosen (double click or Enter).</summary>
		public event OnTriggerItemDelegate OnTriggerItem;

		private const int COL_NO = 0;
		private const int COL_CODE = 1;
		private const int COL_NAME = 2;

		private ArrayList m_aIzItemSummary = new ArrayList();
		private string m_sSearchString = string.Empty;
		private int m_nLinesPerItem = 1;

		public IzItemListCtrl()
			: base("gridItem")
		{
			m_grid.ReadOnly = true;
			m_grid.MultiSelect = true;
			m_grid.CellValueNeeded += new DataGridViewCellValueEventHandler(m_grid_CellValueNeeded);
			m_grid.CellDoubleClick += new DataGridViewCellEventHandler(m_grid_CellDoubleClick);
			Name = "IzItemListCtrl";
		}

		#region Properties
		/// <summary>
		/// The item summaries (IzItemSummary) to choose from; setting it lists them again.
		/// </summary>
		public ArrayList ListIzItemSummary
		{
			get { return m_aListed; }
			set
			{
				m_aIzItemSummary = value ?? new ArrayList();
				RefreshList();
			}
		}

		/// <summary>Only items whose name contains this text (ignoring case); empty for all.</summary>
		public string SearchString
		{
			get { return m_sSearchString; }
			set
			{
				m_sSearchString = value ?? string.Empty;
				RefreshList();
			}
		}

		/// <summary>A name search is in force.</summary>
		public bool IsDescSearchMode
		{
			get { return m_sSearchString.Trim().Length > 0; }
		}

		/// <summary>Text lines each item takes in the list.</summary>
		public int LinesPerItem
		{
			get { return m_nLinesPerItem; }
			set
			{
				m_nLinesPerItem = Math.Max(1, value);
				m_grid.RowTemplate.Height = Font.Height * m_nLinesPerItem + 6;
			}
		}

		/// <summary>The selected item's summary; null for none.</summary>
		public IzItemSummary SelectedIzItemSummary
		{
			get { return (IzItemSummary)SelectedListItem; }
		}

		/// <summary>
		/// Number of the selected item; 0 for none. Setting it selects that item, or the next
		/// higher number when it is not listed.
		/// </summary>
		public long SelectedItemNo
		{
			get
			{
				IzItemSummary item = SelectedIzItemSummary;
				return item != null ? item.m_nItemNo : 0;
			}
			set { SelectNo(value); }
		}

		/// <summary>
		/// Code of the selected item; empty for none. Setting it selects the first item whose
		/// code starts with the text.
		/// </summary>
		public string SelectedItemCode
		{
			get
			{
				IzItemSummary item = SelectedIzItemSummary;
				return item != null ? item.m_sItemCode : string.Empty;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					return;
				for (int nIdx = 0; nIdx < m_aListed.Count; nIdx++)
				{
					string sCode = ((IzItemSummary)m_aListed[nIdx]).m_sItemCode ?? string.Empty;
					if (sCode.StartsWith(value, StringComparison.CurrentCultureIgnoreCase))
					{
						SelectRow(nIdx);
						return;
					}
				}
			}
		}

		/// <summary>Numbers (longs) of the selected items, in list order.</summary>
		public ArrayList SelectedItemNos
		{
			get { return SelectedNos(); }
		}
		#endregion

		/// <summary>
		/// Columns of the item search: number, code and name.
		/// </summary>
		public void InitSearchColumns()
		{
			m_grid.Columns.Clear();
			AddColumn(ResourceManage.GetString("TitleNo"), 15, DataGridViewContentAlignment.MiddleRight);
			AddColumn(ResourceManage.GetString("Item Code"), 25, DataGridViewContentAlignment.MiddleLeft);
			AddColumn(ResourceManage.GetString("Item Name"), 60, DataGridViewContentAlignment.MiddleLeft);
			m_grid.RowCount = m_aListed.Count;
		}

		private void AddColumn(string sTitle, int nWeight, DataGridViewContentAlignment alignment)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.HeaderText = sTitle;
			column.FillWeight = nWeight;
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DefaultCellStyle.Alignment = alignment;
			m_grid.Columns.Add(column);
		}

		/// <summary>
		/// Lists the items that pass the search again, keeping the selected item when it is still
		/// listed.
		/// </summary>
		private void RefreshList()
		{
			long nSelected = SelectedItemNo;
			if (m_grid.Columns.Count == 0)
				InitSearchColumns();

			m_aListed = new ArrayList();
			string sSearch = m_sSearchString.Trim();
			foreach (IzItemSummary item in m_aIzItemSummary)
			{
				if (sSearch.Length > 0 && (item.m_sItemName ?? string.Empty).IndexOf(sSearch, StringComparison.CurrentCultureIgnoreCase) < 0)
					continue;
				m_aListed.Add(item);
			}
			ShowListed(nSelected);
		}

		protected override long ItemNo(object item)
		{
			return ((IzItemSummary)item).m_nItemNo;
		}

		private void m_grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= m_aListed.Count)
				return;
			IzItemSummary item = (IzItemSummary)m_aListed[e.RowIndex];
			switch (e.ColumnIndex)
			{
				case COL_NO:
					e.Value = item.m_nItemNo.ToString();
					break;
				case COL_CODE:
					e.Value = item.m_sItemCode;
					break;
				case COL_NAME:
					e.Value = item.m_sItemName;
					break;
			}
		}

		private void m_grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				RaiseTrigger();
		}

		protected override void RaiseSelectedChanged()
		{
			if (OnSelectedItemChanged != null && SelectedIzItemSummary != null)
				OnSelectedItemChanged();
		}

		protected override void RaiseTrigger()
		{
			if (OnTriggerItem != null && SelectedIzItemSummary != null)
				OnTriggerItem();
		}
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the item lists of the search screens (PluListCtrl, Indicator.IzItemListCtrl) share: a
	/// grid in virtual mode, one row for each item listed (m_aListed), the selection by row
	/// (SelectedIdx) or by item number (SelectNo, SelectedNos), and the keys and wheel turns the
	/// screens pass on from their search boxes (DoKeyDown, OnMouseWheel). The list raises its
	/// events through RaiseSelectedChanged and RaiseTrigger.
	/// </summary>
	public abstract class ItemListGridCtrl : UserControl
	{
		protected DataGridView m_grid;
		/// <summary>The items listed, in row order</summary>
		protected ArrayList m_aListed = new ArrayList();
		/// <summary>True while the list selects rows itself (its selection events are held back)</summary>
		protected bool m_bInSelect = false;

		/// <param name="sGridName">Name of the grid</param>
		protected ItemListGridCtrl(string sGridName)
		{
			m_grid = new DataGridView();
			m_grid.Dock = DockStyle.Fill;
			m_grid.Name = sGridName;
			m_grid.VirtualMode = true;
			m_grid.AllowUserToAddRows = false;
			m_grid.AllowUserToDeleteRows = false;
			m_grid.AllowUserToResizeRows = false;
			m_grid.RowHeadersVisible = false;
			m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			m_grid.BackgroundColor = SystemColors.Window;
			m_grid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			m_grid.SelectionChanged += new EventHandler(m_grid_SelectionChanged);
			m_grid.KeyDown += new KeyEventHandler(m_grid_KeyDown);
			Controls.Add(m_grid);
			Size = new Size(600, 300);
		}

		/// <summary>Row of the selected item; -1 for none. Setting it selects that row.</summary>
		public int SelectedIdx
		{
			get { return m_grid.CurrentCell != null ? m_grid.CurrentCell.RowIndex : -1; }
			set { SelectRow(value); }
		}

		/// <summary>The selected item; null for none.</summary>
		protected object SelectedListItem
		{
			get
			{
				int nIdx = SelectedIdx;
				return (nIdx >= 0 && nIdx < m_aListed.Count) ? m_aListed[nIdx] : null;
			}
		}

		/// <summary>The number of an item listed.</summary>
		protected abstract long ItemNo(object item);

		/// <summary>Raises the list's event for a changed selection (when an item is selected).</summary>
		protected abstract void RaiseSelectedChanged();

		/// <summary>Raises the list's event for an item chosen (when an item is selected).</summary>
		protected abstract void RaiseTrigger();

		/// <summary>The column of the cell a selected row makes current.</summary>
		protected virtual int SelectColumn
		{
			get { return 0; }
		}

		/// <summary>Called while the rows are made anew, the selection events held back.</summary>
		protected virtual void OnRowsReset()
		{
		}

		/// <summary>
		/// Selects the item of a number, or the one of the next higher number when it is not
		/// listed.
		/// </summary>
		protected void SelectNo(long nNo)
		{
			int nFound = -1;
			for (int nIdx = 0; nIdx < m_aListed.Count; nIdx++)
			{
				long nItemNo = ItemNo(m_aListed[nIdx]);
				if (nItemNo == nNo)
				{
					nFound = nIdx;
					break;
				}
				if (nItemNo > nNo && (nFound < 0 || nItemNo < ItemNo(m_aListed[nFound])))
					nFound = nIdx;
			}
			if (nFound >= 0)
				SelectRow(nFound);
		}

		/// <summary>Numbers (longs) of the selected items, in list order.</summary>
		protected ArrayList SelectedNos()
		{
			ArrayList aRows = new ArrayList();
			foreach (DataGridViewRow row in m_grid.SelectedRows)
				aRows.Add(row.Index);
			if (aRows.Count == 0 && SelectedIdx >= 0)
				aRows.Add(SelectedIdx);
			aRows.Sort();
			ArrayList aNos = new ArrayList();
			foreach (int nIdx in aRows)
			{
				if (nIdx < m_aListed.Count)
					aNos.Add(ItemNo(m_aListed[nIdx]));
			}
			return aNos;
		}

		/// <summary>
		/// Makes the rows of m_aListed anew and selects the item of nSelected again (the first
		/// item when it is gone), then tells the selection.
		/// </summary>
		protected void ShowListed(long nSelected)
		{
			m_bInSelect = true;
			try
			{
				m_grid.RowCount = 0;
				m_grid.RowCount = m_aListed.Count;
				OnRowsReset();
				m_grid.Invalidate();
			}
			finally
			{
				m_bInSelect = false;
			}
			if (m_aListed.Count > 0)
			{
				SelectNo(nSelected);
				if (SelectedIdx < 0)
					SelectRow(0);
			}
			RaiseSelectedChanged();
		}

		protected void SelectRow(int nIdx)
		{
			if (m_aListed.Count == 0 || m_grid.Columns.Count == 0)
				return;
			nIdx = Math.Max(0, Math.Min(nIdx, m_aListed.Count - 1));
			m_grid.ClearSelection();
			m_grid.CurrentCell = m_grid.Rows[nIdx].Cells[SelectColumn];
			m_grid.Rows[nIdx].Selected = true;
		}

		/// <summary>
		/// Keys pressed in the screen's search boxes move the list: up and down, page up and
		/// page down, and Enter chooses the selected item.
		/// </summary>
		public void DoKeyDown(KeyEventArgs e)
		{
			int nIdx = SelectedIdx;
			int nPage = Math.Max(1, m_grid.DisplayedRowCount(false));
			switch (e.KeyCode)
			{
				case Keys.Up:
					SelectRow(nIdx - 1);
					break;
				case Keys.Down:
					SelectRow(nIdx + 1);
					break;
				case Keys.PageUp:
					SelectRow(nIdx - nPage);
					break;
				case Keys.PageDown:
					SelectRow(nIdx + nPage);
					break;
				case Keys.Return:
					if (m_grid.IsCurrentCellInEditMode)
						return;
					RaiseTrigger();
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Wheel turns over the screen's search boxes scroll the list.
		/// </summary>
		public void OnMouseWheel(object sender, MouseEventArgs e)
		{
			if (m_aListed.Count == 0)
				return;
			int nLines = -e.Delta * SystemInformation.MouseWheelScrollLines / 120;
			m_grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(m_aListed.Count - 1, m_grid.FirstDisplayedScrollingRowIndex + nLines));
		}

		private void m_grid_SelectionChanged(object sender, EventArgs e)
		{
			if (!m_bInSelect)
				RaiseSelectedChanged();
		}

		private void m_grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && !m_grid.IsCurrentCellInEditMode)
			{
				RaiseTrigger();
				e.Handled = true;
			}
		}
	}
}

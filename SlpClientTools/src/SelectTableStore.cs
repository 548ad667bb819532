/*
 * Shows the store records of a data table in a selection list where the user can add, edit,
 * delete, select and sort them. On Load the rows of m_dataTable that are not marked deleted are
 * copied into m_aRows and sorted. The list control reads its display text by index from m_aRows
 * through GetItemData, so the order of m_aRows is the order shown. Add and edit both go through
 * ShowDialog, which opens an EditStore form that shares the same table, row list and client.
 * Afterwards they re-sort by the current column and reselect the record by its number. Callers
 * must set m_SlpClient, m_dataTable and m_table before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class SelectTableStore : FormEx
	{
		#region Member variables
		public SlpClient			m_SlpClient;	// slp client to use

        /// <summary>
        /// Source of the rows: read on Load, and a deleted row is removed from it directly.
        /// </summary>
        public DataTable m_dataTable;
        /// <summary>
        /// Table wrapper used for record numbers, cell strings, MaxRecNo and deletion.
        /// </summary>
        public SlpDbTable m_table;
		public int			m_nInitValue;	// initial value for selection
        /// <summary>
        /// Set true by DoAdd and false by DoEdit just before ShowDialog passes it on to EditStore.
        /// </summary>
        bool m_bIsAddNew;
		SelectionListControl selectionList;
		private System.ComponentModel.IContainer components;

		// THIS IS A PROPERTY ON THE SELECTIONLISTCONTROL
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode;}
			set { selectionList.m_nSelectMode = value;}
		}
		#endregion

		#region Initialization and termination
		public SelectTableStore()
		{
			m_bSortAscending	= true;
			// Created here because Load fills it and every delegate callback indexes into it.
			m_aRows				= new ArrayList();
			
            // required for winform designer support
			InitializeComponent();

            // automatically translate form
			ResourceManage.ChangeControlText(Controls);

			// set delegate functions
			selectionList.GetItemData	= new SelectionListControl.GetItemDataDelegate(GetItemData);
			// The delegates are wired only after InitializeComponent, because selectionList is
			// created there and is null before it.
			selectionList.DoAdd			= new SelectionListControl.DoAddDelegate(DoAdd);
			selectionList.DoEdit		= new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoDelete		= new SelectionListControl.DoDeleteDelegate(DoDelete);
			// Cancel closes the form directly; Select sets DialogResult to OK instead, which ends
			// a modal dialog with that result.
			selectionList.DoCancel		= new SelectionListControl.DoCancelDelegate(Close);
			selectionList.DoSelect		= new SelectionListControl.DoSelectDelegate(DoSelect);
            selectionList.DoColumnHeaderClicked = new SelectionListControl.DoColumnHeaderClickedDelegate(DoColumnHeaderClicked);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableStore));
            this.selectionList = new SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.AllowChangeRecord = false;
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.STORESETTINGS;
            this.selectionList.EnableSort = true;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.IsShowRecordCount = false;
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(748, 669);
            this.selectionList.TabIndex = 0;
            // 
            // SelectTableStore
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableStore";
            this.ShowInTaskbar = false;
            this.Text = "Store";
            this.Load += new System.EventHandler(this.SelectTableStore_Load);
            this.Shown += new System.EventHandler(this.SelectTableStore_Shown);
            this.ResumeLayout(false);

        }
		#endregion

		#region Communication functions
		/// <summary>
		/// Returns 0 when the control's selection index is outside m_aRows, for example -1 when
		/// nothing is selected.
		/// </summary>
		public long GetSelectedRecNo()
		{
			if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
			{
				return 0;
			}

			DataRow row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
			return m_table.GetRecordNo(row);
		}

		/// <summary>
		/// nRecNo goes in as the store to open and comes back as the editor's current store number;
		/// nIdx comes back as that record's position in m_aRows.
		/// </summary>
		public void ShowDialog(ref long nRecNo, ref int nIdx)
		{
            EditStore form = new EditStore(); 
            
			form.m_nCurrentStoreNo = nRecNo;
            form.m_dataTable = m_dataTable;
            form.m_tableStore = m_table;
			form.m_aStoreRows	= m_aRows;
			form.m_SlpClient	= m_SlpClient;
			form.m_bIsAddNew = m_bIsAddNew;
			IParentForm ParentForm = this.MdiParent as IParentForm;
			if(ParentForm != null)
			{
				ParentForm.ShowNextForm(form);
				// ShowNextForm does not block, so messages are pumped every 2 ms until the editor
				// reports it is closed; this mimics a modal dialog inside the MDI parent.
				while(!form.IsFormClosed)
				{
					System.Threading.Thread.Sleep(2);
					Application.DoEvents();
				}
			}
			else
				form.ShowDialog();
			// GetCurrentIndex falls back to 0 when the record is not in m_aRows.
			nIdx = GetCurrentIndex(form.m_nCurrentStoreNo);
			nRecNo = form.m_nCurrentStoreNo;
			selectionList.RefreshList();
		}
		#endregion


		#region Event handling
		#region Selection list delegate events
		/// <summary>
		/// Fills the three columns: the number, and only the first line of the name and of the
		/// address. Returns false for an index past the end of m_aRows.
		/// </summary>
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx < m_aRows.Count)
			{
				DataRow row = (DataRow)m_aRows[nIdx];
				aStrings[0] = m_table.GetStringValue(row, 0);
				// only get first line from name
				char[] sName = m_table.GetStringValue(row, 1).ToCharArray();
				aStrings[1] = SlpDescTextUtils.GetNextLineText(sName, 0);
				// only get first line from address
				char[] sAddress = m_table.GetStringValue(row, 2).ToCharArray();
				aStrings[2] = SlpDescTextUtils.GetNextLineText(sAddress, 0);
				
				return true;
			}
			return false;
		}

		/// <summary>
		/// The column order (number, name, address) matches the aStrings indices 0 to 2 and the
		/// cases in DoColumnHeaderClicked.
		/// </summary>
		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19,  ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(40,  ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(40,  ResourceManage.GetString("TitleAddress")));
		}

		/// <summary>
		/// A linear search, so a result of 0 means either the first row or no match.
		/// </summary>
		public int GetCurrentIndex(long nRecNo)
		{
			for (int idx = 0; idx < m_aRows.Count; idx++)
			{
				DataRow row = (DataRow)m_aRows[idx];
				if (nRecNo == m_table.GetRecordNo(row))
				{
					return idx;
				}
			}
			return 0;
		}

		/// <summary>
		/// Picks the lowest unused record number. The rows are walked in ascending order, and the
		/// count stops at the first gap. Example: numbers 1, 2, 4 make nRecNo go 1→2→3, then 4≠3
		/// gives 3; numbers 1, 2, 3 give 4.
		/// </summary>
		private bool DoAdd(ref int nIdx,ref bool bIsNew)
		{
			long nRecNo = 1;
			bIsNew		= false;
			ArrayList aDup = new ArrayList();
			// aDup refers to the same list as m_aRows, so this sort reorders m_aRows itself. The
			// re-sort by m_nCol after the dialog restores the user's order.
			aDup = m_aRows;
            aDup.Sort(new DbRowComparerFreeCol2(m_table, 0, true));

			foreach (DataRow row in aDup)
			{
				if (m_table.GetRecordNo(row) != nRecNo)
				{
					break;
				}
				else
				{
					nRecNo++;
				}
			}
			// When no number up to MaxRecNo is free, an error is shown and the editor is not
			// opened.
			if(nRecNo > m_table.MaxRecNo)
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERROR_TOO_MANY_RECORDS);
				return false;
			}
            
            m_bIsAddNew = true;

			ShowDialog(ref nRecNo, ref nIdx);
			selectionList.RefreshList();
			// nIdx is re-found by comparing column 0 with the record number. If nothing matches,
			// nIdx keeps the value ShowDialog returned.
			if (selectionList.LstItems.Count > 0)
			{
				DbRowComparerFreeCol2 comp = new DbRowComparerFreeCol2(m_table, m_nCol, m_bSortAscending);
				m_aRows.Sort(comp);
				for (int idx = 0; idx < m_aRows.Count; idx++)
				{
					DataRow row = (DataRow)m_aRows[idx];
					if (nRecNo == Convert.ToInt32(row[0]))
					{
						nIdx = idx;
						break;
					}
				}
				selectionList.listItem.Items[nIdx].Selected = true; 
				selectionList.listItem.Items[nIdx].Focused = true; 
			}
			return true;
		}

		/// <summary>
		/// The record number comes from the text of the first selected list item, not from
		/// m_aRows[nIdx].
		/// </summary>
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			bIsNew  = false;
            long nRecNo =  Convert.ToInt32( selectionList.listItem.SelectedItems[0].Text);

			m_bIsAddNew = false;

			ShowDialog(ref nRecNo, ref nIdx);
			selectionList.RefreshList();

			// Re-sorts by the last clicked column and direction, so that m_aRows again lines up
			// with the rows in the list.
			DbRowComparerFreeCol2 comp = new DbRowComparerFreeCol2(m_table, m_nCol, m_bSortAscending);
			m_aRows.Sort(comp);
			for (int idx = 0; idx < m_aRows.Count; idx++)
			{
				DataRow row = (DataRow)m_aRows[idx];
				if (nRecNo == Convert.ToInt32(row[0]))
				{
					nIdx = idx;
					break;
				}
			}
			selectionList.listItem.Items[nIdx].Selected = true; 
			selectionList.listItem.Items[nIdx].Focused = true; 
			return true;
		}

		/// <summary>
		/// After the user confirms with OK, the row whose record number equals the selected item's
		/// text is found. It is removed from the data table and from m_aRows. The deletion is then
		/// logged, the record is deleted from m_table, and it is deleted on the scale.
		/// </summary>
		private bool DoDelete(int nIdx)
		{
			if (nIdx < m_aRows.Count)
			{
				if (System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), 
					SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
				{
					return false;
				}

                DataRow Row = null;
                int position = 0;

                int selectedAccountNumber = Convert.ToInt32(selectionList.listItem.SelectedItems[0].Text);
				for (int idx = 0; idx < m_aRows.Count; idx++)
				{
					Row = (DataRow)m_aRows[idx];
					if ((int)m_table.GetRecordNo(Row) == selectedAccountNumber )
                    {
                        position = idx;
                        break;
                    }
				}


                (m_dataTable).Rows.Remove(Row);
				m_aRows.RemoveAt(position);
                // The same number is passed as both arguments of each call, so one record is
                // affected.
                m_SlpClient.LogDeletion(m_table, selectedAccountNumber, selectedAccountNumber);
				m_table.Delete(selectedAccountNumber, selectedAccountNumber);
				m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, selectedAccountNumber);
				return true;
			}
			return false;
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		// form handling events

		private void SelectTableStore_Load(object sender, System.EventArgs e)
		{
			// Rows in the Deleted state are skipped; reading their values would throw
			// DeletedRowInaccessibleException.
			foreach (DataRow row in (m_dataTable).Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					m_aRows.Add(row);
				}
			}

			// The initial order comes from DbRowComparer, while m_nCol starts at 0 and the
			// direction starts ascending.
			DbRowComparer comp = new DbRowComparer(m_table);
			m_aRows.Sort(comp);

			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionList.m_SlpClient = m_SlpClient;
			selectionList.RefeshBtEnable();

			GetColumnData();
			// With no IParentForm MDI parent the button reads Close and is visible; inside such a
			// parent it reads Back and is hidden.
			selectionList.buttonCancel.Text = (MdiParent as IParentForm) == null ? "&Close" : "&Back";
			selectionList.buttonCancel.ButtonType = (MdiParent as IParentForm) == null ? 
				ButtonEx.ButtonTypes.BtCancel_Close : ButtonEx.ButtonTypes.BtBack_Return;
            selectionList.buttonCancel.Visible = (MdiParent as IParentForm) == null;
            selectionList.RefreshItems();

			// put the database name at the end of the title bar
			Text += " - " + m_SlpClient.GetDBName;

		}

		private void SelectTableStore_Shown(object sender, System.EventArgs e)
		{
			selectionList.Focus();
		}

		#endregion

		private bool m_bSortAscending;
		private ArrayList m_aRows;

		public int m_nCol;

		/// <summary>
		/// Starts as the store-number mode. Because of this, the first click on column 0 flips the
		/// ascending order to descending instead of keeping it.
		/// </summary>
		private StoreSettingsSortMode m_nSortMode = StoreSettingsSortMode.SORTMODE_Store_STORENO;
		

		#region Column header events
        /// <summary>
        /// Clicking the column that is already sorted toggles the direction, and clicking another
        /// column starts it ascending. Example: two clicks on the name header give ascending, then
        /// descending. m_nCol is also the column used by the re-sort in DoAdd and DoEdit.
        /// </summary>
        private void DoColumnHeaderClicked()
		{
			DbRowComparerFreeCol2 comp = null;
            m_nCol = selectionList.selectedCol;

			switch (m_nCol)
			{
				case 0:
					if (m_nSortMode != StoreSettingsSortMode.SORTMODE_Store_STORENO)
					{
						m_nSortMode = StoreSettingsSortMode.SORTMODE_Store_STORENO;
						m_bSortAscending = true;
					}
					else
					{
						m_bSortAscending = !m_bSortAscending;
					}
					comp = new DbRowComparerFreeCol2(m_table, 0, m_bSortAscending);
					break;

				case 1:
					if (m_nSortMode != StoreSettingsSortMode.SORTMODE_Store_STORENAME)
					{
						m_nSortMode = StoreSettingsSortMode.SORTMODE_Store_STORENAME;
						m_bSortAscending = true;
					}
					else
					{
						m_bSortAscending = !m_bSortAscending;
					}
					comp = new DbRowComparerFreeCol2(m_table, 1, m_bSortAscending);
					break;

				case 2:
					if (m_nSortMode != StoreSettingsSortMode.SORTMODE_Store_STOREADDRESS)
					{
						m_nSortMode = StoreSettingsSortMode.SORTMODE_Store_STOREADDRESS;
						m_bSortAscending = true;
					}
					else
					{
						m_bSortAscending = !m_bSortAscending;
					}
					comp = new DbRowComparerFreeCol2(m_table, 2, m_bSortAscending);
					break;
			}
			m_aRows.Sort(comp);
		}
		#endregion
	}
}

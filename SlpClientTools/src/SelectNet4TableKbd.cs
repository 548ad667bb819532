/*
 * Shows a list of keyboard records, taken from m_dataTable, so the user can pick one. The caller
 * must set m_table, m_dataTable, m_SlpClient and m_nModel before showing the form, because the
 * Load handler reads all of them. On load, rows that match the model and are not excluded are
 * copied into m_aRows and sorted. The SelectionListControl then fetches each display row by index
 * through the GetItemData callback. A confirmed pick sets DialogResult to OK, and the caller reads
 * the record number with GetSelectedRecNo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Select key dialog
	/// </summary>
	public class SelectNet4TableKbd : FormEx
	{
		public SlpClient m_SlpClient = null;
		private SelectionListControl selectionList;
		public SlpDbTable m_table = null;
		public DataTable m_dataTable = null;

		/// <summary>
		/// Passes straight through to the list control, so it can only be used after
		/// InitializeComponent has created selectionList.
		/// </summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		public int m_nInitValue = 0;
		/// <summary>
		/// Record number left out of the list.
		/// </summary>
		public int m_nExcludeKbdNo = 0;

		/// <summary>
		/// Only rows whose column 2 equals this value are listed. With the default of -1, no row is
		/// listed unless some row stores -1.
		/// </summary>
		public int m_nModel = -1;
		private ArrayList m_aRows = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SelectNet4TableKbd()
		{
			m_nModel = -1;
			m_aRows = new ArrayList();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			ResourceManage.ChangeControlText(Controls);

			// The list control owns the UI and calls back into this form for row text, cancel and
			// select, so these delegates must be wired before the form loads.
			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

		private void DoSelect()
		{
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectNet4TableKbd));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.SuspendLayout();
			// 
			// selectionList
			// 
			this.selectionList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.NetTk4KbdTable;
			this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new System.Drawing.Point(1, 5);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new System.Drawing.Size(561, 362);
			this.selectionList.TabIndex = 3;
			// 
			// SelectNet4TableKbd
			// 
			this.ClientSize = new System.Drawing.Size(562, 373);
			this.Controls.Add(this.selectionList);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectNet4TableKbd";
			this.ShowInTaskbar = false;
			this.Text = "Select Keyboard";
			this.Load += new System.EventHandler(this.SelectNet4TableKbd_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public long GetSelectedRecNo()
		{
			// Returns 0 when nothing valid is selected, for example a negative index or an empty
			// list.
			if( selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count )
				return 0;
			DataRow row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
			return( m_table.GetRecordNo(row) );
		}
		public void ShowDialog(long nRecNo, ref int nIdx)
		{
		}
		/// <summary>
		/// Linear search over the filtered, sorted rows. A record number that is not found also
		/// yields 0, which matches the first row.
		/// </summary>
		public int GetCurrentIndex(long nRecNo)
		{
			for( int i=0; i<m_aRows.Count; i++ )
			{
				DataRow row = (DataRow)m_aRows[i];
				if( nRecNo == m_table.GetRecordNo(row) )
					return( i );
			}
			return( 0 );
		}
		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(70, ResourceManage.GetString("TitleName")) );
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(29, ResourceManage.GetString("TitleModel")) );
		}

		/// <summary>
		/// Returns false once nIdx passes the last row, which tells the control where the rows end.
		/// Column 1 gives the name, and column 2 is a type code mapped to a model name.
		/// </summary>
		private bool GetItemData(int nIdx, ref String[] aStrings, ref object listViewItemTag )
		{
			if( nIdx >= m_aRows.Count )
				return( false );
			DataRow dataRow = m_aRows[nIdx] as DataRow;
			aStrings[0] = m_table.GetStringValue(dataRow, 1);
			int nType = (int)m_table.GetNumericValue(dataRow, 2 );
			// For example, code 5 maps to Tk4_mobile and code 12 maps to Tk4_32key_full. A code
			// such as 13 falls to the default, so the model cell stays empty.
			switch( nType )
			{
				case 1: nType = (int)SlpScaleModel.Tk4_adv; break;
				case 2: nType = (int)SlpScaleModel.Tk4_32key; break;
				case 3: nType = (int)SlpScaleModel.Tk4_100key; break;
				case 4: 
				case 5: 
				case 6: 
				case 7: 
				case 8: 
				case 9: 
				case 10: 
				case 11: nType = (int)SlpScaleModel.Tk4_mobile; break;
				case 12: nType = (int)SlpScaleModel.Tk4_32key_full; break;
				default:			nType = (int)-1; break;
			}
			if( nType == -1 )
				aStrings[1] = "";
			else
				aStrings[1] = SlpUtils.GetScaleModelName((SlpScaleModel)nType);
			return( true );
		}

		private void SelectNet4TableKbd_Load(object sender, System.EventArgs e)
		{
            DataRow dataRow;
            int nRecType;
            foreach (DataRow tmp in m_dataTable.Rows)
            {
                dataRow = tmp as DataRow;
                // Deleted rows are skipped before any of their values are read.
                if (dataRow.RowState == DataRowState.Deleted) continue;
                long nFindRecNo = m_table.GetNumericValue(dataRow, 0);
                nRecType = (int)m_table.GetNumericValue(dataRow, 2);
                if (nFindRecNo == m_nExcludeKbdNo || nRecType != m_nModel) continue;
                m_aRows.Add(dataRow);
            }
			// The rows are sorted before RefreshItems so that list indexes, GetSelectedRecNo and
			// GetCurrentIndex all refer to the same order.
			DbRowComparer compare = new DbRowComparer(m_table);
			m_aRows.Sort(compare);

			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			GetColumnData();
			selectionList.RefreshItems();
			// The database name is appended after the table title set above, giving "table -
			// database".
			this.Text += " - " + m_SlpClient.GetDBName;
		}
	}
}

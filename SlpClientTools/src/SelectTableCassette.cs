/*
 * Lists the rows of m_table in a SelectionListControl forced into select mode, so the form serves
 * only to pick a record. Its add, edit and delete handlers do nothing and return false. On load,
 * the non-deleted rows of m_dataTable are sorted into m_aRows, whose positions are the indices the
 * list uses. GetSelectedRecNo maps the chosen position back to a record number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectTableCassette.
	/// </summary>
	public class SelectTableCassette : FormEx
	{
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		public int m_nInitValue;
		private ArrayList m_aRows;
		private SelectionListControl selectionList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}

		public SelectTableCassette()
			: base()
		{
			// Must exist before InitializeComponent, because the list may ask GetItemData for
			// rows.
			m_aRows = new ArrayList();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResourceManage.ChangeControlText(Controls);

			// The list calls back into these handlers; cancel closes the form and select closes it
			// with an OK result.
			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate ( GetItemData ) ;
			selectionList.DoAdd = new SelectionListControl.DoAddDelegate ( DoAdd ) ;
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate (DoEdit);
			selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

		/// <summary>
		///	Clean up any resources being used.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableCassette));
			this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.SuspendLayout();
			// 
			// selectionList
			// 
			this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.eTableTare;
			this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new System.Drawing.Point(0, 6);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new System.Drawing.Size(654, 381);
			this.selectionList.TabIndex = 1;
			// 
			// SelectTableCassette
			// 
			this.ClientSize = new System.Drawing.Size(655, 392);
			this.Controls.Add(this.selectionList);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableCassette";
			this.ShowInTaskbar = false;
			this.Text = "Select Cassette";
			this.Load += new System.EventHandler(this.SelectTableCassette_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public long GetSelectedRecNo ( )
		{
            // no item is selected
            if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
            {
                return 0;
            }

            DataRow row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
            return m_table.GetRecordNo(row);
		}

		private bool GetItemData(int nIdx, ref String [] aStrings, ref object listViewItemTag) 
		{
			if ( nIdx < m_aRows.Count )
			{
                DataRow row = (DataRow)m_aRows[nIdx];
                // Numeric fields 1, 3 and 4 fill the three columns in the order GetColumnData adds
                // them.
                aStrings[0] = Convert.ToString(m_table.GetNumericValue(row, 1));
                aStrings[1] = Convert.ToString(m_table.GetNumericValue(row, 3));
                aStrings[2] = Convert.ToString(m_table.GetNumericValue(row, 4));

				return true ;
			}

			return false ;
		}

		private void GetColumnData ( )
		{
			// The two number columns are 25 wide and the third is 45.
			int nWidth = 25 ;
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( nWidth, ResourceManage.GetString("TitleCassetteNo") ) ) ;
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( nWidth, ResourceManage.GetString("TitleLabelNo") ) ) ;
			nWidth = 45 ;
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( nWidth, ResourceManage.GetString("TitleLabelSpecNo") ) ) ;
		}

		/// <summary>
		/// Returns 0 when the number is not listed, the same value a match on the first row gives.
		/// </summary>
		public int GetCurrentIndex ( long nRecNo )
		{
			for ( int i = 0 ; i < m_aRows.Count ; i ++ )
			{
				DataRow row = (DataRow)m_aRows [ i ] ;
				if ( nRecNo == m_table.GetRecordNo ( row ) )
					return i ;
			}

			return 0 ;
		}

		/// <summary>
		/// Returning false here and in DoEdit and DoDelete leaves m_aRows and the database
		/// unchanged.
		/// </summary>
		private bool DoAdd ( ref int nIdx, ref bool bIsNew )
		{
			return false ;
		}

		private bool DoEdit ( ref int nIdx, ref bool bIsNew )
		{
			return false ;
		}

		private bool DoDelete ( int nIdx )
		{
			return false ;
		}

		private void DoSelect ( )
		{
			DialogResult = DialogResult.OK;
		}

        private void SelectTableCassette_Load(object sender, System.EventArgs e)
        {
			// Select mode is set on every load, whatever m_nSelectMode held before.
			selectionList.m_nSelectMode = SelectionListMode.Select ;

			foreach ( DataRow row in m_dataTable.Rows )
			{
				// Deleted rows are left out, since their current values cannot be read.
				if ( row.RowState != DataRowState.Deleted )
				{
					m_aRows.Add ( row ) ;
				}
			}

			DbRowComparer rowComparer = new DbRowComparer(m_table);
			m_aRows.Sort( rowComparer );

			// The title and the list's table id come from m_table, replacing the designer's
			// values.
			Text = SlpUtils.GetSlpDataTableName ( (SlpDataTableId)m_table.m_nTableIdx ) ;
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx  ;

			selectionList.m_SlpClient = m_SlpClient ;
			selectionList.RefeshBtEnable ( ) ;

			GetColumnData ( ) ;

			selectionList.RefreshItems ( ) ;

            // The database name is appended after the table name set above.
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
		}
	}
}

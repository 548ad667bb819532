/*
 * A selection-only list of keyboard rows. It offers no add, edit or delete, only select and
 * cancel. On Load it keeps the non-deleted rows whose value 2 equals m_nKeyboardType and whose
 * value 0 differs from m_nExcludeKbdNo, sorts them and shows value 1 as the name. After the user
 * confirms, the caller reads the chosen record through GetSelectedRecNo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectUni7TableKbd.
	/// </summary>	
	public class SelectUni7TableKbd : FormEx
	{
		public SelectionListMode m_nSelectMode
		{
            get { return this.selectionList.m_nSelectMode; }
            set { this.selectionList.m_nSelectMode = value; }
		}
        public Teltavik.Slp.AppLogic.SlpClient          m_SlpClient;

		public Teltavik.Slp.ScaleDb.SlpDbTable      m_table;
		public System.Data.DataTable              m_dataTable;

		public int                  m_nKeyboardType;
		public int                  m_nInitValue;

		/// <summary>
		/// The keyboard with this number is left out of the list.
		/// </summary>
		public int                  m_nExcludeKbdNo;

        private SelectionListControl selectionList;
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds only the filtered rows, so list indices do not line up with m_dataTable rows.
		/// </summary>
		private ArrayList m_aRows;
		
		public SelectUni7TableKbd()
		{
			m_aRows = new ArrayList();
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
			this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
			this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

        private void DoSelect()
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		
		//Resource clean up
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUni7TableKbd));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpNutriPointUnit;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(1, 5);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(561, 362);
            this.selectionList.TabIndex = 3;
            // 
            // SelectUni7TableKbd
            // 
            this.ClientSize = new System.Drawing.Size(562, 373);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectUni7TableKbd";
            this.ShowInTaskbar = false;
            this.Text = "Select Keyboard";
            this.Load += new System.EventHandler(this.SelectUni7TableKbd_Load);
            this.ResumeLayout(false);
        }
		#endregion
		
		public long GetSelectedRecNo()
		{
			// Returns 0 when the selection index lies outside the filtered rows.
			if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
				return 0;

			DataRow row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
			return m_table.GetRecordNo(row);
		}

		public void ShowDialog(long nRecNo, ref int nIdx)
		{
		}
		
       	/// <summary>
       	/// Linear scan over the filtered rows; a missing record returns 0, the same as the first
       	/// row.
       	/// </summary>
       	public int GetCurrentIndex(long nRecNo)
		{
            for (int i=0;i<m_aRows.Count;i++)
			{
				DataRow row = (DataRow)m_aRows[i];
				if (nRecNo == m_table.GetRecordNo(row))
					return i;
			}
            return 0;
		}
		
        private void GetColumnData()
        {
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(99, ResourceManage.GetString("TitleName")));
        }
        
        private bool GetItemData(int nIdx, ref string[] aStrings, 
									ref object listViewItemTag)
		{
			if (nIdx < m_aRows.Count)
			{
				DataRow row = (DataRow)m_aRows[nIdx];
				// The list has a single column, the row's value 1.
				aStrings[0] = m_table.GetStringValue(row, 1);
				return true;
			}
			return false;
		}

		private void SelectUni7TableKbd_Load(object sender, System.EventArgs e)
		{
			// Copy rows to temporary array used by selection list...
			int nKbdType;

            foreach (DataRow row in m_dataTable.Rows)
			{
                if (row.RowState != DataRowState.Deleted)
                {
                    long nKbdNo = m_table.GetNumericValue(row, 0);
                    nKbdType = m_table.GetNumericValue(row, 2);
                    // Both conditions must hold; a row of the right type that carries the excluded
                    // number is skipped.
                    if (nKbdNo != m_nExcludeKbdNo && nKbdType == m_nKeyboardType)
                        m_aRows.Add(row);
                }
			}

			// Sort list using compare function in DbUnit...
			Teltavik.Slp.ScaleDb.DbRowComparer dbComparer = new Teltavik.Slp.ScaleDb.DbRowComparer(m_table);
			m_aRows.Sort(dbComparer);

			// Set the form text to the unit name...
			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);

			// Set title on selection list ctrl...
			GetColumnData();
            // Columns must be added before RefreshItems so each item has a column to fill.
            selectionList.RefreshItems();
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
        }
    }
}

/*
 * Selection dialog for picking a row from either the label format table or the label format
 * assignment table. On load it gathers the non-deleted rows of m_dataTable, sorts them, sets the
 * columns and caption, and lets the embedded list pull cell text through GetItemData. Label
 * formats are kept only when they match the current country for m_SlpScaleModle. m_SlpClient,
 * m_table, m_dataTable and m_SlpScaleModle must be set before the form loads. Choosing an item
 * sets DialogResult to OK, and the caller then reads GetSelectedRecNo.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectTableLabelFormat.
	/// </summary>
	public class SelectTableLabelFormat : System.Windows.Forms.Form
	{
		public SlpClient		m_SlpClient;
		public SlpDbTable		m_table;
		public DataTable		m_dataTable;
		public int				m_nInitValue;
		public int				m_nModel = -1;
		public SlpScaleModel    m_SlpScaleModle = SlpScaleModel.WTINVALID;

		/// <summary>
		/// Passes straight through to the embedded selection list, so it can be set any time after
		/// construction.
		/// </summary>
		public SelectionListMode m_nSelectMode
		{
			get
			{
				return this.selectionList.m_nSelectMode;
			}
			set
			{
				this.selectionList.m_nSelectMode = value;
			}
		}
		
		/// <summary>
		/// Holds the filtered, sorted rows in display order; list item indexes point into this
		/// list.
		/// </summary>
		private ArrayList		m_aRows = new ArrayList();

		private SelectionListControl selectionList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public SelectTableLabelFormat()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            ResourceManage.ChangeControlText(this.Controls);

			// The list control calls back into the form for row text, cancel and select, so these
			// delegates must be wired before the items are refreshed.
			this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
			this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
			this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(this.DoSelect);
		}

		private void DoSelect()
		{
			// Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectTableLabelFormat));
			this.selectionList = new SelectionListControl();
			this.SuspendLayout();
			// 
			// selectionList
			// 
			this.selectionList.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right;
			this.selectionList.Location = new System.Drawing.Point(4, 6);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new System.Drawing.Size(560, 328);
			this.selectionList.TabIndex = 2;
			// 
			// SelectTableLabelFormat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(562, 341);
			this.Controls.Add(this.selectionList);
			this.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath+"\\SLP-V.ico");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableLabelFormat";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Label Format";
			this.Load += new System.EventHandler(this.SelectTableLabelFormat_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public long GetSelectedRecNo()
		{
			// An out-of-range selection index yields 0 instead of a record number.
			if(this.selectionList.m_nSelectionIdx < 0 || this.selectionList.m_nSelectionIdx >= this.m_aRows.Count)
				return 0;
			DataRow		row = (DataRow)this.m_aRows[this.selectionList.m_nSelectionIdx];
			return this.m_table.GetRecordNo(row);
		}

		public void ShowDialog(long nRecNo, ref int nIdx)
		{
		}

		public int GetCurrentIndex(long nRecNo)
		{
			// This is a linear search. A record number that is not in the list gives index 0, the
			// same as the first row.
			for(int i = 0; i < this.m_aRows.Count; i ++)
			{
				DataRow		row = (DataRow)this.m_aRows[i];

				if(nRecNo == this.m_table.GetRecordNo(row))
				{
					return i;
				}
			}
			return 0;
		}

		private void GetColumnData()
		{
			// Label formats show a number column and a description column. Assignments show only
			// one number column, filled from column 1 in GetItemData.
			if(this.m_table.m_nTableIdx == (int)SlpDataTableId.LABELFORM)
			{
				this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(70, ResourceManage.GetString("TitleLableFormatNo"))); // "Label no."
				this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(29, ResourceManage.GetString("TitleLabelFormatName"))); // "Description"
			}
			else if(this.m_table.m_nTableIdx == (int)SlpDataTableId.LABEL_FORMAT_ASSIGN)
			{
                this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(70, ResourceManage.GetString("TitleLableFormatNo"))); // "Label no."
			}
		}

		private bool GetItemData(int nIdx, ref String[] aStrings, ref object listViewItemTag)
		{
			if(nIdx < this.m_aRows.Count)
			{
				DataRow		row = (DataRow)this.m_aRows[nIdx];

				if(this.m_table.m_nTableIdx == (int)SlpDataTableId.LABELFORM)
				{
					aStrings[0] = System.Convert.ToString(this.m_table.GetNumericValue(row, 0));
					aStrings[1] = this.m_table.GetStringValue(row, 1);
				}
				else if(this.m_table.m_nTableIdx == (int)SlpDataTableId.LABEL_FORMAT_ASSIGN)
				{
					aStrings[0] = System.Convert.ToString(this.m_table.GetNumericValue(row, 1));
				}
				return true;
			}
			return false;
		}

		private void SelectTableLabelFormat_Load(object sender, System.EventArgs e)
		{
			foreach(DataRow row in this.m_dataTable.Rows)
			{
				if(row.RowState != DataRowState.Deleted)
				{
                    if (this.m_table.m_nTableIdx == (int)SlpDataTableId.LABELFORM)
					{
						// Column 2 of a label format row is checked against the scale model to
						// hide formats meant for other countries.
						if (((Teltavik.Slp.SlpApp.LabelFormatTable)this.m_table).IsMatchCurrentCountry(
                            this.m_table.GetNumericValue(row, 2), m_SlpScaleModle))
    						this.m_aRows.Add(row);// only show the format to current country
					}
					else if(this.m_table.m_nTableIdx == (int)SlpDataTableId.LABEL_FORMAT_ASSIGN)
					{
                        this.m_aRows.Add(row);
					}
				}
			}
			// Rows are sorted before the list is refreshed, so list indexes match the order of
			// m_aRows.
			DbRowComparer	comparer = new DbRowComparer(this.m_table);
			this.m_aRows.Sort(comparer);

			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)this.m_table.m_nTableIdx);
			this.GetColumnData();
			this.selectionList.RefreshItems();
			// The caption becomes the table name plus the client's database name.
			this.Text = this.Text + " - " + this.m_SlpClient.GetDBName;
		}
	}
}

/*
 * Lists campaign records in a SelectionListControl and answers its add, edit, delete, select and
 * cancel requests through delegates wired in the constructor. On load, the non-deleted rows of
 * m_dataTable are sorted into m_aRows, and every index the list passes back is a position in that
 * list. Add and edit copy a row into a detached new row and open an EditCampaign editor on it,
 * together with the campaign's PLU child rows. The result is then merged into m_aRows and
 * m_dataTable by record number, both tables are saved, and the record is pushed to the scales.
 * Delete removes the row from memory, the database and the scales.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectTableCampaign.
	/// </summary>
	public class SelectTableCampaign : FormEx
	{
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		public int m_nInitValue;
		/// <summary>
		/// Rows in display order, kept in step with m_dataTable by add, edit and delete.
		/// </summary>
		private ArrayList m_aRows;
        /// <summary>
        /// Ids of scales that GetScaleSetup collects before each save; each saved record is first
        /// deleted on these scales and then sent again.
        /// </summary>
        private ArrayList aScales;

		//new add;
		private bool m_bIsAddNew;

		private SelectionListControl selectionList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Passes straight through to the list control, so it must not be used before
		/// InitializeComponent has created selectionList.
		/// </summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}

		public SelectTableCampaign()
		{
			m_aRows = new ArrayList();

			aScales = new ArrayList();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResourceManage.ChangeControlText(Controls);

			// Each list action is routed back to this form, so all changes to m_aRows happen here;
			// cancel simply closes the form.
			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate ( GetItemData ) ;
			selectionList.DoAdd = new SelectionListControl.DoAddDelegate ( DoAdd ) ;
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate (DoEdit);
			selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableCampaign));
			this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.SuspendLayout();
			// 
			// selectionList
			// 
			this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.eTableCampaign;
			this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new System.Drawing.Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new System.Drawing.Size(748, 673);
			this.selectionList.TabIndex = 3;
			// 
			// SelectTableCampaign
			// 
			this.ClientSize = new System.Drawing.Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableCampaign";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.SelectTableCampaign_Load);
			this.Shown += new System.EventHandler(this.SelectTableCampaign_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTableCampaign_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns 0 when nothing is selected or the selected index lies outside m_aRows.
		/// </summary>
		public long GetSelectedRecNo ( )
		{
			if ( selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count )
				return 0 ;

			DataRow  row = (DataRow)m_aRows [ selectionList.m_nSelectionIdx ] ;
			return m_table.GetRecordNo ( row ) ;
		}

		public bool ShowDialog ( DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew )
		{
			DataTable dataTableCampaignPlus = null ;
			SlpDbTable tableCampaignPlus = m_SlpClient.GetTable ( SlpDataTableId.eTableCampaignPlu );
			SlpDbTable tablePlu = m_SlpClient.GetTable ( SlpDataTableId.eTablePlu );

			DataRow dr = m_dataTable.NewRow ( ) ;

			// The campaign's PLU child rows are loaded before the editor opens; if they cannot be
			// read, the method returns false and nothing is shown.
			if ( tableCampaignPlus.GetChildRows(nRecNo, out dataTableCampaignPlus) != SlpErrCode.ERR_OK || dataTableCampaignPlus==null)
				return false;
			
			long nsaverecno = nRecNo;
			
			// A new record gets default values, and its child table is emptied so that it starts
			// with no PLU links; nsaverecno of -1 makes any clash with an existing number prompt
			// before overwriting.
			if(row == null)
			{
				m_table.SetDefaults(dr, nRecNo);
				nsaverecno = -1;
				dataTableCampaignPlus.Rows.Clear();
			}
			else
			{
				// Editing works on a detached copy, so a cancelled editor leaves the listed row
				// unchanged.
				m_table.CopyRowValues ( dr, row ) ;
			}

			using (EditCampaign editCampaign = new EditCampaign ( ) )
			{
				editCampaign.m_dataRow = dr;
				editCampaign.m_tableCampaign = m_table;
				editCampaign.m_tableCampaignPlus = tableCampaignPlus;
				editCampaign.m_SlpClient = m_SlpClient;
				editCampaign.m_dataTableCampaignPlus = dataTableCampaignPlus;
				editCampaign.m_bIsAddNew = m_bIsAddNew;

				if(editCampaign.ShowDialog ( ) != DialogResult.OK)
					return false;

				// After OK, an edit is dropped without saving when the table does not allow
				// updates; adding still goes ahead.
				if(!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.eTableCampaign) && !m_bIsAddNew)
					return false;

				DataRow existing ;
				bool bFoundPosition = false ;

				// The record number is read again because the editor may have changed it.
				nRecNo = m_table.GetRecordNo ( editCampaign.m_dataRow ) ;

				// With listed numbers 3, 5 and 9, number 6 is inserted at index 2, number 9
				// overwrites index 2, and number 12 matches nothing and is appended at index 3.
				// Inserting before the first larger number keeps m_aRows ascending if it already
				// was.
				for ( int i = 0 ; i < m_aRows.Count && !bFoundPosition; i++)
				{
					existing = (DataRow)m_aRows [ i ] ;

					if(nRecNo < m_table.GetRecordNo ( existing ) )
					{
						m_SlpClient.LogAddition ( m_table, nRecNo ) ;
						m_dataTable.Rows.Add ( dr ) ;
						m_aRows.Insert ( i, dr) ;
						bFoundPosition = true ;
						bIsNew = true ;
						nIdx = i ;
					}
					else if ( nRecNo == m_table.GetRecordNo ( existing ) )
					{
						// Keeping its own number saves without asking; moving onto another
						// record's number asks first, and a cancel there abandons the save.
						if ( nRecNo != nsaverecno && MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
							return false;

						m_SlpClient.LogUpdate ( m_table, nRecNo ) ;
						// On overwrite, dr is never added to m_dataTable; its values move into the
						// existing row, which keeps its position.
						m_table.CopyRowValues ( existing, dr ) ;
						bFoundPosition = true ;
						bIsNew = false ;
						nIdx = i ;
					}
				}

				if ( !bFoundPosition )
				{
					m_SlpClient.LogAddition ( m_table, nRecNo ) ;
					m_dataTable.Rows.Add ( dr ) ;
					m_aRows.Add ( dr ) ;
					bIsNew = true ;
					nIdx = m_aRows.Count-1;
				}

                // Every child row is re-keyed to the final number, so the PLU links follow a
                // campaign whose number was changed in the editor.
                foreach(DataRow drplu in editCampaign.m_dataTableCampaignPlus.Rows)
				{
					// We need to update the key as well
					tableCampaignPlus.SetValue(drplu, (int)SlpDataTableFieldId.eTableCampaignPlu_CampaignNo, (decimal)nRecNo);
				}

				// Update the database
				m_table.Update(m_dataTable);
				tableCampaignPlus.UpdateChildRows( nRecNo, editCampaign.m_dataTableCampaignPlus);
			}

            // The record is deleted on the collected scales before SendToScale pushes the saved
            // version to them.
            GetScaleSetup();
            if (aScales.Count > 0)
            {
                int nNoOfEntriesDeleted;
                m_SlpClient.DeleteOnScale(aScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nNoOfEntriesDeleted);
            }

            m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			return true ;
		}

		/// <summary>
		/// Returns 0 when the number is not listed, which cannot be told apart from a match on the
		/// first row.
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

		private void GetColumnData ( )
		{
			// Widths 12, 27, 30 and 30, in the same order as the four strings GetItemData fills.
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( 12, ResourceManage.GetString("TitleNo") ) ) ;
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( 27, ResourceManage.GetString("TitleName") ) ) ;
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( 30, ResourceManage.GetString("TitleStart") ) ) ;
			selectionList.m_aColumns.Add ( new SelectionListCtrlColumn ( 30, ResourceManage.GetString("TitleEnd" ) ) ) ;
		}

		private bool GetItemData(int nIdx, ref String [] aStrings, ref object listViewItemTag) 
		{
			// An index past the end returns false and leaves aStrings untouched.
			if ( nIdx < m_aRows.Count )
			{
				DataRow row = (DataRow)m_aRows [ nIdx ] ;
				aStrings [ 0 ] = m_table.GetStringValue ( row, (int)SlpDataTableFieldId.eTableCampaign_CampaignNo ) ;
				aStrings [ 1 ] = m_table.GetStringValue ( row, (int)SlpDataTableFieldId.eTableCampaign_Name ) ;
				aStrings [ 2 ] = m_table.GetStringValue ( row, (int)SlpDataTableFieldId.eTableCampaign_Start ) ;
				aStrings [ 3 ] = m_table.GetStringValue ( row, (int)SlpDataTableFieldId.eTableCampaign_End ) ;

				return true ;
			}

			return false ;
		}

		private bool DoAdd ( ref int nIdx, ref bool bIsNew )
		{
			// A free record number must lie in 1 through MaxRecNo; anything else is reported as
			// full memory and nothing is added.
			long nNewRecNo = m_SlpClient.GetUnusedRecordNo ( SlpDataTableId.eTableCampaign ) ;

			if ( nNewRecNo <= 0 || nNewRecNo > m_table.MaxRecNo )
			{
				ClientUtils.ShowErrorMessage ( SlpErrCode.ERR_RECIPE_MEMORY_FULL );
				return false ;
			}

			//new add;
			m_bIsAddNew = true;

			return ShowDialog ( null, nNewRecNo, ref nIdx, ref bIsNew ) ;
		}

		private bool DoEdit ( ref int nIdx, ref bool bIsNew )
		{
			if ( nIdx < 0 || nIdx >= m_aRows.Count )
				return false ;

			DataRow dr = (DataRow)m_aRows [ nIdx ] ;

			long nRecNo = m_table.GetRecordNo ( dr );

			// The flag is cleared so the editor and the update check in ShowDialog treat this as
			// an edit.
			m_bIsAddNew = false;
			return ShowDialog ( dr, nRecNo, ref nIdx, ref bIsNew ) ;
		}

		/// <summary>
		/// Confirms first, then removes the row from m_dataTable and m_aRows, logs and deletes the
		/// record in the database, and finally deletes it on the scales.
		/// </summary>
		private bool DoDelete ( int nIdx )
		{
			if ( nIdx >= m_aRows.Count )
				return false ;

			if(MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
				return false;

			DataRow dr = (DataRow)m_aRows [ nIdx ] ;

			long nRecNo = m_table.GetRecordNo ( dr ) ;

			m_dataTable.Rows.Remove ( dr ) ;
			m_aRows.RemoveAt ( nIdx ) ;

			m_SlpClient.LogDeletion ( m_table, nRecNo, nRecNo ) ;
			m_table.Delete ( nRecNo, nRecNo ) ;

			m_SlpClient.DeleteOnScale ( (SlpDataTableId)m_table.m_nTableIdx, nRecNo ) ;
			return true ;
		}

		private void DoSelect ( )
		{
			DialogResult = DialogResult.OK;
		}

		private void SelectTableCampaign_Load(object sender, System.EventArgs e)
		{
			// Rows marked deleted are skipped, since their current values cannot be read.
			foreach ( DataRow row in m_dataTable.Rows )
			{
				if ( row.RowState != DataRowState.Deleted )
				{
					m_aRows.Add ( row ) ;
				}
			}

			DbRowComparer rowComparer = new DbRowComparer ( m_table ) ;

			m_aRows.Sort (rowComparer ) ;

			Text = SlpUtils.GetSlpDataTableName ( (SlpDataTableId)m_table.m_nTableIdx ) ;

			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx  ;

			selectionList.m_SlpClient = m_SlpClient ;
			selectionList.RefeshBtEnable ( ) ;

			GetColumnData ( ) ;
			// On its own the form shows a Close button; inside an MDI parent the button becomes
			// Back and is hidden.
			selectionList.buttonCancel.Text = MdiParent == null ? "&Close" : "&Back";
			selectionList.buttonCancel.ButtonType = MdiParent == null ? ButtonEx.ButtonTypes.eClose : ButtonEx.ButtonTypes.eBack ;
			selectionList.buttonCancel.Visible = MdiParent == null ;
			selectionList.RefreshItems ( ) ;
			Text = Text + " - " + m_SlpClient.GetDBName;
		}

		private void SelectTableCampaign_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Runs its body once even if closing is raised again, clearing the client's PLU
			// summary.
			if ( m_bIsClosing )
				return ;

			m_bIsClosing = true ;
			m_SlpClient.PluSummary = null ;
		}

		private void EditCampaign_FormClosed(object sender, System.EventArgs e)
		{
			EditCampaign editCampaign = (EditCampaign)sender;
		}
		
		/// <summary>
		/// Does the same work as ShowDialog, but inside an MDI parent the editor is shown as a
		/// child form rather than a modal dialog.
		/// </summary>
		private bool ShowForm ( DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew )
		{
			DataTable dataTableCampaignPlus = null ;
			SlpDbTable tableCampaignPlus = m_SlpClient.GetTable ( SlpDataTableId.eTableCampaignPlu ) ;
			SlpDbTable tablePlu = m_SlpClient.GetTable ( SlpDataTableId.eTablePlu ) ;

			EditCampaign editCampaign = new EditCampaign();

			DataRow dr = m_dataTable.NewRow ( ) ;

			if ( tableCampaignPlus.GetChildRows(nRecNo, out dataTableCampaignPlus) != SlpErrCode.ERR_OK || dataTableCampaignPlus==null)
				return false;
			
			long nsaverecno = nRecNo ;
			
			if(row == null)
			{
				m_table.SetDefaults(dr, nRecNo);
				nsaverecno = -1 ;
				dataTableCampaignPlus.Rows.Clear();
			}
			else
			{
				m_table.CopyRowValues ( dr, row ) ;
			}

			editCampaign.m_dataRow = dr;
			editCampaign.m_tableCampaign = m_table;
			editCampaign.m_tableCampaignPlus = tableCampaignPlus;
			editCampaign.m_SlpClient = m_SlpClient;
			editCampaign.m_dataTableCampaignPlus = dataTableCampaignPlus;
			editCampaign.m_bIsAddNew = m_bIsAddNew;
			editCampaign.bIsCancel = false;

			editCampaign.MdiParent = MdiParent ;

			editCampaign.FormClosed += new FormClosedEventHandler(this.EditCampaign_FormClosed);

			IParentForm formTarget = (IParentForm)MdiParent;
			if ( formTarget == null )
				editCampaign.ShowDialog ( );
			else
			{
				formTarget.ShowNextForm ( editCampaign ) ;
				// Waits for the child editor by pumping messages every 2 ms until it reports that
				// it has closed, so the result can be read below.
				while(!editCampaign.IsFormClosed)
				{
					Thread.Sleep ( 2 ) ;
					Application.DoEvents ( ) ;

				}
			}

			if ( editCampaign.DialogResult != DialogResult.OK )
				return false ;

			if(!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.eTableCampaign) && !m_bIsAddNew)
				return false;

			DataRow existing ;
			bool bFoundPosition = false ;

			nRecNo = m_table.GetRecordNo ( editCampaign.m_dataRow ) ;

			for ( int i = 0 ; i < m_aRows.Count && !bFoundPosition; i++)
			{
				existing = (DataRow)m_aRows [ i ] ;

				if(nRecNo < m_table.GetRecordNo ( existing ) )
				{
					m_SlpClient.LogAddition ( m_table, nRecNo ) ;
					m_dataTable.Rows.Add ( dr ) ;
					m_aRows.Insert ( i, dr) ;
					bFoundPosition = true ;
					bIsNew = true ;
					nIdx = i ;
				}
				else if ( nRecNo == m_table.GetRecordNo ( existing ) )
				{
					if ( nRecNo != nsaverecno && MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
						return false ;

					m_SlpClient.LogUpdate ( m_table, nRecNo ) ;
					m_table.CopyRowValues ( existing, dr ) ;
					bFoundPosition = true ;
					bIsNew = false ;
					nIdx = i ;
				}
			}

			if ( !bFoundPosition )
			{
				m_SlpClient.LogAddition ( m_table, nRecNo ) ;
				m_dataTable.Rows.Add ( dr ) ;
				m_aRows.Add ( dr ) ;
				bIsNew = true ;
				nIdx = m_aRows.Count-1;
			}

			foreach(DataRow drplu in editCampaign.m_dataTableCampaignPlus.Rows)
			{
				// We need to update the key as well
				tableCampaignPlus.SetValue(drplu, (int)SlpDataTableFieldId.eTableCampaignPlu_CampaignNo, (decimal)nRecNo);
			}

			// Update the database
			m_table.Update(m_dataTable);
			tableCampaignPlus.UpdateChildRows( nRecNo, editCampaign.m_dataTableCampaignPlus);

            GetScaleSetup();
            if (aScales.Count > 0)
            {
                int nNoOfEntriesDeleted;
                m_SlpClient.DeleteOnScale(aScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nNoOfEntriesDeleted);
            }
            m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);


			// When the editor set bIsCancel, the parent is asked to bring back its previous form.
			if (editCampaign.bIsCancel)
			{
				formTarget.ReturnForm();
			}
			return true ;
		}

		private void SelectTableCampaign_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}

        /// <summary>
        /// Fetches the scale settings, clears aScales and fills it again, so each call starts
        /// afresh.
        /// </summary>
        private void GetScaleSetup()
        {

            object setupObject;
            m_SlpClient.GetSetupObject(SlpSetupType.SCALE, false, out setupObject);
            SlpScaleSettings scaleSettings = (SlpScaleSettings)setupObject;
            aScales.Clear();

            foreach (SlpScaleDef scaleDef in scaleSettings.m_aScaleDefs)
            {
                if (m_SlpClient.IsScaleAssignedToDb(scaleDef.m_nId))
                {
                    // Only scales assigned to this database and of one of these five models are
                    // collected.
                    if (scaleDef.m_nModel == SlpScaleModel.eDiamond8Foodservice ||
                        scaleDef.m_nModel == SlpScaleModel.eDiamond7Foodservice ||
                        scaleDef.m_nModel == SlpScaleModel.eDiamond9Foodservice ||
                        scaleDef.m_nModel == SlpScaleModel.eDiamond6Foodservice ||
                        scaleDef.m_nModel == SlpScaleModel.eSkyeFL)
                    {
                        aScales.Add(scaleDef.m_nId);
                    }
                }
            }


        }
	}
}

/*
 * Lists scheme records from m_dataTable in a SelectionListControl and wires the control's add,
 * edit, delete, select and cancel callbacks to this form. Callers must set m_dataTable, m_table,
 * m_tableSchemeText and m_SlpClient before Load, which copies the non-deleted rows into m_aRows
 * and sorts them with DbRowComparer. m_aRows is the index space shared with the control:
 * GetItemData, DoEdit and DoDelete take positions in it, while ShowForm and DoAdd treat it as
 * ordered by ascending record number. Add and edit open an EditScheme form in the MDI parent and
 * wait for it to close. They then insert or overwrite the row, save the table and its scheme
 * texts, and send the record to the scale.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for SelectSchemeDlg.
    /// </summary>
    public class SelectScheme : Teltavik.Slp.UI.WinControls.FormEx
    {
        private System.ComponentModel.Container components = null;
		private SelectionListControl selectionList;
        /// <summary>
        /// Used for change logging, the update-support check, and sending or deleting records on
        /// the scale; Load also hands it to the list control.
        /// </summary>
        public AppLogic.SlpClient m_SlpClient = null;

        /// <summary>
        /// Has no storage of its own and forwards to the control, so it works only after
        /// InitializeComponent has created selectionList.
        /// </summary>
        public SelectionListMode m_nSelectMode
        {
            get{ return selectionList.m_nSelectMode; } 
            set{ selectionList.m_nSelectMode = value; } 
        }

		/// <summary>
		/// m_aRows is created first, and the callbacks are attached after InitializeComponent
		/// because the control must exist; Cancel is bound directly to Close.
		/// </summary>
		public SelectScheme()
		{
            m_aRows = new ArrayList();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
            selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
            selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}
        /// <summary>
        /// Holds DataRow references in display order, and its positions are the indexes the list
        /// control passes back.
        /// </summary>
        ArrayList m_aRows;

        /// <summary>
        /// SelectScheme form undaki tabloya bilgileri çeken tablo
        /// </summary>
        public SlpDbTable m_table;

        /// <summary>
        /// SchemeText lerin saklandığı tablo
        /// </summary>
        public SlpDbTable m_tableSchemeText;

        /// <summary>
        /// Source rows for the list; ShowForm adds new rows to it and passes it to m_table.Update,
        /// and DoDelete removes rows from it.
        /// </summary>
        public System.Data.DataTable m_dataTable;

        public int m_nInitValue;
        /// <summary>
        /// Set by DoAdd or DoEdit just before ShowForm and copied to the editor so it knows which
        /// mode it runs in.
        /// </summary>
        private bool m_bIsAddNew = false;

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectScheme));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SCHEME;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.IsShowRecordCount = false;
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(738, 656);
            this.selectionList.TabIndex = 4;
            // 
            // SelectScheme
            // 
            this.ClientSize = new System.Drawing.Size(739, 656);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "SelectScheme";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Scheme";
            this.Load += new System.EventHandler(this.SelectScheme_Load);
            this.Shown += new System.EventHandler(this.SelectScheme_Shown);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Deleted rows are skipped because reading a deleted DataRow's values throws. Columns are
        /// added and buttons set before RefreshItems fills the list.
        /// </summary>
        private void SelectScheme_Load(object sender, System.EventArgs e)
        {
            foreach ( System.Data.DataRow row in m_dataTable.Rows )
            {
                if(row.RowState != System.Data.DataRowState.Deleted)
                    m_aRows.Add(row);
            }
            DbRowComparer comparer = new DbRowComparer(m_table);
            m_aRows.Sort(comparer);
            
            Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionList.m_SlpClient = m_SlpClient;

            selectionList.RefeshBtEnable();
            GetColumnData();

            // A MdiParent that is an IParentForm gets a hidden Back button; a null or other parent
            // gets a visible Close button.
            selectionList.buttonCancel.Text = (MdiParent is IParentForm) ? "&Back" : "&Close";
            selectionList.buttonCancel.ButtonType = (MdiParent is IParentForm) ? ButtonEx.ButtonTypes.Back : ButtonEx.ButtonTypes.Cancel;
            selectionList.buttonCancel.Visible = (MdiParent is IParentForm) ? false : true;

            selectionList.RefreshItems();
            Text += " - " + m_SlpClient.GetDBName;
        }

        private void EditScheme_FormClosed(object sender, System.EventArgs e)
        {
            EditScheme editScheme = (EditScheme)sender;
        }

        /// <summary>
        /// Bilgilerin girildiği düzenlendiği ekran
        /// Hem yeni eleman ekler hemde varolanı
        /// düzenler
        /// </summary>
        /// <param name="row"></param>
        /// <param name="nRecNo"></param>
        /// <returns></returns>
        public bool ShowForm( System.Data.DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew )
        {
            // nOrgNo stays -1 for a new record, so any clash with an existing record number later
            // triggers the overwrite prompt.
            long nOrgNo;
            IParentForm ipf;

            nOrgNo = -1;

            EditScheme dlg = new EditScheme();

            // The editor works on a detached copy, so a cancelled edit leaves the listed row and
            // the table unchanged.
            System.Data.DataRow newRow = m_dataTable.NewRow();


            System.Data.DataTable SchemeText = null;
            // Child scheme texts for nRecNo are loaded first; for a new record they are cleared so
            // the editor starts empty under that number.
            m_tableSchemeText.GetChildRows(nRecNo, out SchemeText);

            if ( row == null )
            {
                m_table.SetDefaults(newRow, nRecNo);

                //Yeni olusan schema icin SchemeText leri temizle(clear)
                SchemeText.Rows.Clear();   
            }
            else
            {
                m_table.CopyRowValues(newRow, row);
                nOrgNo = m_table.GetRecordNo(row);
            }

            dlg.m_dataRow = newRow;
            dlg.m_tableScheme = m_table;
            dlg.m_tableSchemeText = m_tableSchemeText;
            dlg.m_SchemeText = SchemeText;
            dlg.m_SlpClient = m_SlpClient;
            dlg.m_bIsAddNew = m_bIsAddNew;
            dlg.bIsCancel = false;

            dlg.MdiParent = MdiParent;
            dlg.FormClosed += new FormClosedEventHandler(this.EditScheme_FormClosed);

            // A null MdiParent shows an invalid-parameter error and returns false before the
            // editor is shown.
            if ((ipf = (IParentForm)MdiParent) == null)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SL_INVALIDPARAM);
                return false;
            }
            ipf.ShowNextForm(dlg);

            // Pumps messages while sleeping 2 ms per pass, so this method can return the editor's
            // outcome even though the editor is a non-modal MDI child.
            while (dlg.IsFormClosed == false)
            {
                System.Threading.Thread.Sleep(2);
                Application.DoEvents();
            }

            if (dlg.DialogResult == DialogResult.OK)
            {
                // If updates are not supported, the edited copy is never added and nothing is
                // saved.
                if (!(bool)m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SCHEME))
                    return false;
                System.Data.DataRow temprow;
                bool bIsFound = false;
                // Read again from the edited copy because the editor may have changed the record
                // number.
                nRecNo = m_table.GetRecordNo(newRow);

                // Example with record numbers 1, 2, 5: a new record 3 is inserted at index 2,
                // before 5. Editing record 2 into 5 matches index 2 and, since 5 differs from the
                // original 2, asks before overwriting.
                for (int nLoop = 0; nLoop < m_aRows.Count && bIsFound == false; nLoop++)
                {
                    temprow = (System.Data.DataRow)m_aRows[nLoop];
                    if (nRecNo < m_table.GetRecordNo(temprow))
                    {
                        m_SlpClient.LogAddition(m_table, nRecNo);
                        m_dataTable.Rows.Add(newRow);
                        m_aRows.Insert(nLoop, newRow);
                        bIsFound = true;
                        bIsNew = true;
                        nIdx = nLoop;
                    }
                    else if (nRecNo == m_table.GetRecordNo(temprow))
                    {
                        // Keeping the original number is a plain edit and needs no confirmation.
                        if (nRecNo != nOrgNo)
                        {
                            if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            {
                                return false;
                            }
                        }
                        m_SlpClient.LogUpdate(m_table, nRecNo);
                        m_table.CopyRowValues(temprow, newRow);
                        bIsFound = true;
                        bIsNew = false;
                        nIdx = nLoop;
                    }
                }
                // A number larger than every listed one is appended at the end.
                if (!bIsFound)
                {
                    m_SlpClient.LogAddition(m_table, nRecNo);
                    m_dataTable.Rows.Add(newRow);
                    m_aRows.Add(newRow);
                    bIsNew = true;
                    nIdx = m_aRows.Count - 1;
                }

                // The table is saved first; then the scheme texts are stored under the final
                // record number and the record is sent to the scale.
                m_table.Update(m_dataTable);

                    m_tableSchemeText.UpdateChildRows(nRecNo, SchemeText);

                    m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

                    // When the editor sets bIsCancel, ipf.ReturnForm is called before returning
                    // true.
                    if (dlg.bIsCancel)
                    {
                        ipf.ReturnForm();
                    }
                    return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 both for a record at index 0 and for a number that is not listed.
        /// </summary>
        public int GetCurrentIndex(long nRecNo)
        {
            for (int nLoop = 0; nLoop < m_aRows.Count; nLoop++)
            {
                System.Data.DataRow temprow = (System.Data.DataRow)m_aRows[nLoop];
                if (nRecNo == m_table.GetRecordNo(temprow))
                {
                    return nLoop;
                }
            }
            return 0;
        }

        /// <summary>
        /// An out-of-range selection index yields record number 0.
        /// </summary>
        public long GetSelectedRecNo()
        {
            if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
                return 0;
            System.Data.DataRow row = (System.Data.DataRow)m_aRows[selectionList.m_nSelectionIdx];
            return m_table.GetRecordNo(row);
        }

        /// <summary>
        /// Finds the first gap in numbering from 1, assuming ascending order. Example: numbers 1,
        /// 2, 4 stop at i = 2 and give new record 3; contiguous 1..n give n + 1. When every number
        /// up to MaxRecNo is used, an error is shown.
        /// </summary>
        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            System.Data.DataRow row;
            long i;

            for (i = 0; i < m_aRows.Count; i++)
            {
                row = (System.Data.DataRow)m_aRows[(int)i];
                if (m_table.GetRecordNo(row) != i + 1)
                    break;
            }
            if (i >= m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SL_NO_ITEM_AVAILABLE);
                return false;
            }
            m_bIsAddNew = true;
            return ShowForm(null, i + 1, ref nIdx, ref bIsNew);
        }

        /// <summary>
        /// Passes the row's record number so ShowForm loads that record's scheme texts.
        /// </summary>
        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx < 0 || nIdx >= m_aRows.Count)
                return false;
            System.Data.DataRow row = (System.Data.DataRow)m_aRows[nIdx];
            long i = m_table.GetRecordNo(row);
            m_bIsAddNew = false;
            return ShowForm(row, i, ref nIdx, ref bIsNew);    // i = recordNo of selected row
        }

        /// <summary>
        /// The row is removed from the list and table before the record is logged, deleted in
        /// m_table and removed from the scale. Rows.Remove detaches the row instead of marking it
        /// deleted, so the record itself is deleted through m_table.Delete.
        /// </summary>
        private bool DoDelete(int nIdx)
        {
            if (nIdx < m_aRows.Count)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return false;
                }

                System.Data.DataRow row = (System.Data.DataRow)m_aRows[nIdx];
                long nRecNo = m_table.GetRecordNo(row);

                m_dataTable.Rows.Remove(row);
                m_aRows.RemoveAt(nIdx);

                m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
                m_table.Delete(nRecNo, nRecNo);
                m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
                   
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setting DialogResult closes a modally shown dialog, and the caller can then read
        /// GetSelectedRecNo.
        /// </summary>
        private void DoSelect()
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Column order must match the aStrings indexes filled in GetItemData: 0 is the scheme
        /// number, 1 the name.
        /// </summary>
        private void GetColumnData()
        {
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("SchemeNo")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(70, ResourceManage.GetString("Name")));
        }

        /// <summary>
        /// Fills the two display strings from row columns 0 and 1; returns false for an index past
        /// the end of m_aRows.
        /// </summary>
        private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            if (nIdx < m_aRows.Count)
            {
                System.Data.DataRow row = (System.Data.DataRow)m_aRows[nIdx];
                aStrings[0] = m_table.GetStringValue(row, 0);
                aStrings[1] = m_table.GetStringValue(row, 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Focus is set in Shown, once the form is visible, so the keyboard goes to the list.
        /// </summary>
        private void SelectScheme_Shown(object sender, System.EventArgs e)
        {
            selectionList.Focus();
        }
    }
}

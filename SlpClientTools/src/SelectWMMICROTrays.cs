/*
 * Lists the WM-MICRO tray records of one scale and lets the user add, edit, delete and copy them,
 * keeping the database and the scale in step. The SelectionListControl calls back into
 * GetItemData, DoAdd, DoEdit and DoDelete through delegates, and all of them index into m_aRows,
 * which GetShowData rebuilds as the sorted rows of the full table whose column 1 equals
 * m_nScaleId. Add and edit open EditWMMICROTray on a row of m_dataTable, save through Update keyed
 * by "ScaleId", reload, reselect the record and may push it to the scale. The caller must set
 * m_SlpClient, m_nScaleId and m_sShowStr before the form loads, because Load reads all three.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using System.Threading;

namespace Teltavik.Slp.SlpClientTools
{
    public class SelectWMMICROTrays : FormEx
    {
        public SlpClient m_SlpClient;
        private SlpDbTable m_table;
        /// <summary>
        /// Holds every scale's tray rows; each Get call replaces it, so rows held from an earlier
        /// load belong to an older table object.
        /// </summary>
        private DataTable m_dataTable;
        /// <summary>
        /// Set by DoAdd or DoEdit just before ShowDialog, which reads it to decide whether NewRow
        /// must be added to the table.
        /// </summary>
        private bool m_bIsAddNew;
        private IContainer components;
        private ButtonEx buttonTransfer;
        private LabelTitleEx labelstr;
        private SelectionListControl selectionList;

        /// <summary>
        /// The delegates route the list's add, edit, delete and cancel actions to this form, so the
        /// list only draws items and reports indexes.
        /// </summary>
        public SelectWMMICROTrays()
        {
            m_sShowStr = "";
            m_nScaleId = -1;
            m_aRows = new ArrayList();
            InitializeComponent();
            ResourceManage.ChangeControlText(Controls);
            selectionList.GetItemData = GetItemData;
            selectionList.DoAdd = DoAdd;
            selectionList.DoEdit = DoEdit;
            selectionList.DoDelete = DoDelete;
            selectionList.m_nSelectMode = SelectionListMode.AddEditDelete;
            selectionList.DoCancel = Close;
        }

        public string m_sShowStr;
        /// <summary>
        /// Only rows whose column 1 equals this value are listed; it is also the scale that deletes
        /// and sends go to.
        /// </summary>
        public int m_nScaleId;
        /// <summary>
        /// List index i always maps to m_aRows[i], so every removal or reload here must keep the
        /// two aligned.
        /// </summary>
        private ArrayList m_aRows;

        private void GetColumnData()
        {
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("No")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("Name")));
        }

        /// <summary>
        /// Fills the No and Name columns from row columns 0 and 6; an index past the end returns
        /// false and leaves aStrings untouched.
        /// </summary>
        private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            if (nIdx < m_aRows.Count)
            {
                DataRow theRow = m_aRows[nIdx] as DataRow;
                aStrings[0] = m_table.GetStringValue(theRow, 0);//TrayNo
                aStrings[1] = m_table.GetStringValue(theRow, 6);//Name
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the lowest unused record number by walking the rows until a number is skipped:
        /// rows 1, 2, 4 give 3; rows 1, 2, 3 give 4; no rows give 1. The gap is only found if
        /// m_aRows is in ascending record-number order.
        /// </summary>
        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            long CurNo = 1;
            foreach (DataRow RowCur in m_aRows)
            {
                if (m_table.GetRecordNo(RowCur) != CurNo)
                    break;
                CurNo ++; 
            }
            // When 1 through MaxRecNo are all taken, CurNo ends one past the limit and no dialog
            // opens.
            if (CurNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage((Teltavik.Slp.Setup.SlpErrCode)SlpErrCodes.ERR_TOO_MANY_RECORDS);
                return false;
            }
            m_bIsAddNew = true;
            bIsNew = true;
            return ShowDialog(null, CurNo, ref nIdx, ref bIsNew);
        }

        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            // A stale or negative index returns false before any row is read.
            if (nIdx < 0 || nIdx >= m_aRows.Count)
            {
                return false;
            }
            DataRow row = m_aRows[nIdx] as DataRow;
            long nRecNo = m_table.GetRecordNo(row);
            m_bIsAddNew = false;
            return ShowDialog(row, nRecNo, ref nIdx, ref bIsNew);
        }

        /// <summary>
        /// Shared by add (row is null) and edit; after OK it saves, reloads, moves nIdx to the
        /// saved record and returns true, while Cancel returns false with nothing saved here.
        /// </summary>
        private bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
        {
            long ptRecNo = -1;
            DataRow NewRow = null;

            using (EditWMMICROTray dlg = new EditWMMICROTray())
            {
                if (row == null)//addnew
                {
                    // The new row stays detached until OK, so cancelling leaves m_dataTable
                    // unchanged.
                    NewRow = m_dataTable.NewRow();
                    m_table.SetDefaults(NewRow, nRecNo);
                    dlg.m_dataRow = NewRow;
                }
                else //modify
                {
                    dlg.m_dataRow = row;
                    // The record number before editing, compared after saving to tell whether the
                    // dialog changed it.
                    ptRecNo = m_table.GetRecordNo(row);
                }

                dlg.m_allList = m_aRows;                                                  
                dlg.m_tableTray = m_table;        
                dlg.m_SlpClient = m_SlpClient;                                                               
                dlg.m_bIsAddNew = m_bIsAddNew;          
                dlg.m_nScaleId = m_nScaleId;      
                dlg.m_nCurrentTrayNo = (int)nRecNo;          
                
                dlg.m_sScaleMsg = m_sShowStr;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }

            if (m_bIsAddNew) //新建项总要增加一行
            {
                m_dataTable.Rows.Add(NewRow);
            }
            // Writes all pending changes of the full table, matching rows by scale as well as
            // record number.
            m_table.Update(m_dataTable, "ScaleId");

            long nNewRecNo = 0;
            if (m_bIsAddNew)
            {
                nNewRecNo = m_table.GetRecordNo(NewRow);
                ptRecNo = nNewRecNo;
            }
            else
            {
                nNewRecNo = m_table.GetRecordNo(row);
                // A changed record number is reported as new through bIsNew, and ptRecNo follows
                // it so the scale receives the record under its new number.
                if (ptRecNo != nNewRecNo) //修改了
                {
                    bIsNew = true;
                    ptRecNo = nNewRecNo;
                }
            }

            // Reloading replaces every row object, so the saved record is found again by number;
            // the loop keeps the last match.
            GetShowData();
            for (int i = 0; i < m_aRows.Count; i++)//get selected row.
            {
                if (m_table.GetRecordNo(m_aRows[i] as DataRow) == nNewRecNo)
                {
                    nIdx = i;
                }
            }      
            
            //send to scale only for wm nano
            foreach (SlpScaleDef defScale in SlpApp.theApp.theSetup.m_ScaleSettings.m_aScaleDefs)
            {
                // Only a configured scale with this id and the WM_NANO_BATCH model gets the single
                // record ptRecNo; other models are not sent anything here.
                if (defScale.m_nModel == SlpScaleModel.WM_NANO_BATCH && defScale.m_nId == m_nScaleId)
                {
                    ArrayList SendToScales = new ArrayList();
                    SendToScales.Add(m_nScaleId);//set scale who need to send
                    int nErrCode = -1;                    
                    m_SlpClient.SendToScale(SendToScales, (SlpDataTableId)m_table.m_nTableIdx, ptRecNo, ptRecNo, m_nScaleId, out nErrCode);
                }
            }

            return true;
        }

        /// <summary>
        /// After confirmation, the row is dropped from m_dataTable and from m_aRows at the same
        /// index so the list stays aligned, then the deletion is logged, removed from the database
        /// for this scale and removed on the scale.
        /// </summary>
        private bool DoDelete(int nIdx)
        {
            if (nIdx < m_aRows.Count)
            {
                if(MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"),
                      SlpApp.theApp.sSoftName,MessageBoxButtons.OKCancel) != DialogResult.OK )                      
                    return false;
                DataRow row = m_aRows[nIdx] as DataRow;
                long nRecNo = m_table.GetRecordNo(row);
                
                //delete row.
                m_dataTable.Rows.Remove(row);
                m_aRows.RemoveAt(nIdx);
                m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
                m_table.Delete(nRecNo,m_nScaleId,"ScaleId");
            
                //send to scale.
                ArrayList SendToScales = new ArrayList();
                SendToScales.Add(m_nScaleId);//set scale who need to delete

                int nErrCode = -1;
                m_SlpClient.DeleteOnScale(SendToScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nErrCode);

                return true;
            }
            return false;
        }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            // m_nTrayType 2 is passed to the shared transfer dialog, which returns the chosen
            // target scale ids.
            using (SelectWMNANOTrayTransfer dlg = new SelectWMNANOTrayTransfer())
            {
                dlg.m_nTrayType = 2;
                dlg.m_SlpClient = m_SlpClient;
                if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectScaleIdList.Count > 0)
                {
                    foreach (int id in dlg.SelectScaleIdList)
                    {
                        // Each target scale other than the current one has its trays fully
                        // replaced by copies of this scale's list.
                        if (id != m_nScaleId)
                        {
                            // m_aRows still holds rows from the previous load, so they remain the
                            // source for copying while m_dataTable is refreshed.
                            m_table.Get(out m_dataTable);
                            //先删除target scale的数据
                            foreach (DataRow rDel in m_dataTable.Rows)
                            {
                                if ((int)rDel.ItemArray[1] == id)
                                {
                                    rDel.Delete();
                                }
                            }
                            // Removes the target's old trays first, so the copy below leaves the
                            // target with exactly this scale's tray set.
                            m_table.Update(m_dataTable, "ScaleId");                            
                            
                            //再整个复制过去
                            foreach (DataRow rCur in m_aRows)
                            {
                                // Looks for a remaining row with the same tray number on the
                                // target; with none found, a fresh row is built.
                                string sFilter = " TrayNo=" + rCur[0].ToString() + " and ScaleId=" + id.ToString();
                                DataRow[] rds = m_dataTable.Select(sFilter);
                                DataRow rOld = null;
                                if (rds.Length > 0)
                                {
                                    rOld = rds[0];
                                }
                                else
                                {
                                    rOld = m_dataTable.NewRow();
                                }
                                CopyRowValues(rOld, rCur);
                                // Column 1 is the scale id; the copy brought the source scale's
                                // id, so it is reset to the target.
                                rOld[1] = id;                                
                                if (rds.Length == 0)
                                {
                                    // New rows are logged as additions and existing ones as
                                    // updates, both under the tray number from column 0.
                                    m_SlpClient.LogAddition(m_table, (int)rOld[0]);
                                    m_dataTable.Rows.Add(rOld);
                                }
                                else
                                {
                                    m_SlpClient.LogUpdate(m_table, (int)rCur[0]);
                                }
                            }
                            m_table.Update(m_dataTable, "ScaleId");
                            //去秤重机同步                            
                            ArrayList SendToScales = new ArrayList();
                            SendToScales.Add(id);
                            int nErrCode = -1;
                            // Sends record numbers 1 through 9999 to the target, then pauses half
                            // a second before the next target scale.
                            m_SlpClient.SendToScale(SendToScales, (SlpDataTableId)m_table.m_nTableIdx, 1, 9999, id, out nErrCode);
                            Thread.Sleep(500);
                        }
                    }
                    // Rebuilds m_aRows from the latest table so later edits index current rows.
                    GetShowData();
                }
            }
        }

        /// <summary>
        /// Copies each column by position; both rows come from the same table, so the layouts
        /// match.
        /// </summary>
        private void CopyRowValues(DataRow rowDesc, DataRow rowSrc)
        {
            for (int i = 0; i < rowSrc.ItemArray.Length; i++)
            {
                rowDesc[i] = rowSrc[i];
            }
        }
        
        private void SelectWMMICROTrays_Load(object sender, EventArgs e)
        {
            labelstr.Text = m_sShowStr;
            // The table must be fetched before anything else, since the list's table id and
            // GetShowData both read it; this id replaces the TABLE_WM_MICRO_TRAY_ITEM set in the
            // designer.
            m_table = m_SlpClient.GetTable(SlpDataTableId.TABLE_WM_MICRO_TRAY);
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;//db table change to this table  
            selectionList.m_SlpClient = m_SlpClient;
            selectionList.RefeshBtEnable();

            GetColumnData();
            // If loading fails the error is already shown, and the list and title are left
            // unfilled.
            if (!GetShowData())
                return;
            selectionList.RefreshItems();

            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
        }

        /// <summary>
        /// On a failed Get the error is shown and m_aRows keeps its old contents; otherwise it is
        /// refilled with this scale's rows and sorted by DbRowComparer.
        /// </summary>
        private bool GetShowData()
        {
            SlpErrCode nRet = m_table.Get(out m_dataTable);
            if (nRet != SlpErrCode.SUCCESS)
            {
                ClientUtils.ShowErrorMessage(nRet);
                return false;
            }

            m_aRows.Clear();            
            foreach (DataRow row in m_dataTable.Rows)
            {
                if ((int)row[1] == m_nScaleId)
                {
                    m_aRows.Add(row);
                }
            }
            DbRowComparer sorter = new DbRowComparer(m_table);
            m_aRows.Sort(sorter);
            return true;
        }

        private void SelectWMMICROTrays_Shown(object sender, EventArgs e)
        {
            // Puts keyboard focus on the list once the form is visible.
            selectionList.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the tray list, the caption label below it and the Transfer button, and hooks
        /// the Load, Shown and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectWMMICROTrays));
            this.buttonTransfer = new ButtonEx();
            this.labelstr = new LabelTitleEx();
            this.selectionList = new SelectionListControl();
            this.SuspendLayout();
            // 
            // buttonTransfer
            // 
            this.buttonTransfer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonTransfer.BackImage = null;
            this.buttonTransfer.ButtonType = ButtonEx.ButtonTypes.Transfer;
            this.buttonTransfer.Image = (Image)resources.GetObject("buttonTransfer.Image");
            this.buttonTransfer.ImeMode = ImeMode.NoControl;
            this.buttonTransfer.Location = new Point(221, 13);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new Size(62, 30);
            this.buttonTransfer.TabIndex = 14;
            this.buttonTransfer.Text = "Transfer";
            this.buttonTransfer.UseVisualStyleBackColor = false;
            this.buttonTransfer.Click += new EventHandler(this.buttonTransfer_Click);
            // 
            // labelstr
            // 
            this.labelstr.AutoSize = true;
            this.labelstr.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelstr.Location = new Point(17, 373);
            this.labelstr.Name = "labelstr";
            this.labelstr.Size = new Size(0, 14);
            this.labelstr.TabIndex = 13;
            // 
            // selectionList
            // 
            this.selectionList.AllowChangeRecord = false;
            this.selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.selectionList.BackColor = Color.WhiteSmoke;
            this.selectionList.DataTableId = SlpDataTableId.TABLE_WM_MICRO_TRAY_ITEM;
            this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
            this.selectionList.IsShowRecordCount = false;
            this.selectionList.Location = new Point(8, 8);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new Size(585, 362);
            this.selectionList.TabIndex = 12;
            // 
            // SelectWMMICROTrays
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 395);
            this.Controls.Add(this.buttonTransfer);
            this.Controls.Add(this.labelstr);
            this.Controls.Add(this.selectionList);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectWMMICROTrays";
            this.ShowInTaskbar = false;
            this.Text = "WM-MICRO Trays";
            this.Load += new EventHandler(this.SelectWMMICROTrays_Load);
            this.Shown += new EventHandler(this.SelectWMMICROTrays_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A dialog lists the rows of a free-message table, lets the user pick one, and adds, edits,
 * deletes or resynchronizes its entries. Callers set m_SlpClient, m_table, m_dataTable and
 * m_nInitValue before the form loads, since the load handlers read them. The embedded selection
 * list gets its item text and its add, edit, delete, cancel and select actions from this form
 * through delegates. m_aRows holds the non-deleted rows of m_dataTable, sorted, and is rebuilt
 * after every change; list indices are positions in it. Adding and editing go through an EditIzMsg
 * form that works on the same DataTable and table object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Report;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public class SelectTableIzMsg : Teltavik.Slp.UI.WinControls.FormEx
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// New makes ShowForm ask the entry form for a new record number before showing it; Edit
        /// opens the record that was passed in.
        /// </summary>
        private enum EditMode
        {
            New,
            Edit,
        };

        private SelectionListControl selectionList;
        private ButtonEx buttonMasterImport;

        public SlpClient m_SlpClient;
        public SlpDbTable m_table;
        /// <summary>
        /// The entry form works on this same DataTable, and synchronization empties and refills it,
        /// so its rows change while this form stays open.
        /// </summary>
        public DataTable m_dataTable;
        /// <summary>
        /// On load, this is compared as text with each list item's first-column text to choose the
        /// first selected row.
        /// </summary>
        public long m_nInitValue;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout; the sync button's position set here is replaced in the Shown handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableIzMsg));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.buttonMasterImport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.LexTitle;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(748, 673);
            this.selectionList.TabIndex = 0;
            this.selectionList.Load += new System.EventHandler(this.selectionList_Load);
            // 
            // buttonMasterImport
            // 
            this.buttonMasterImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMasterImport.BackImage = null;
            this.buttonMasterImport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.btImport;
            this.buttonMasterImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonMasterImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonMasterImport.Image")));
            this.buttonMasterImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonMasterImport.Location = new System.Drawing.Point(212, 5);
            this.buttonMasterImport.Name = "buttonMasterImport";
            this.buttonMasterImport.Size = new System.Drawing.Size(62, 30);
            this.buttonMasterImport.TabIndex = 1;
            this.buttonMasterImport.Text = "&Synchronized";
            this.buttonMasterImport.UseVisualStyleBackColor = false;
            this.buttonMasterImport.Click += new System.EventHandler(this.buttonMasterImport_Click);
            // 
            // SelectTableIzMsg
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.buttonMasterImport);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableIzMsg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Free Messages";
            this.Load += new System.EventHandler(this.SelectTableIzMsg_Load);
            this.Shown += new System.EventHandler(this.SelectTableIzMsg_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectTableIzMsg_KeyDown);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes straight through to the list control and stores nothing on this form.
        /// </summary>
        public SelectionListMode m_nSelectMode 
        { 
            get { return selectionList.m_nSelectMode; }
            set { selectionList.m_nSelectMode = value; } 
        }

        public SelectTableIzMsg()
        {
            m_aRows = new ArrayList();
            // Maps column positions to localized titles; GetItemData reverses this by title to
            // find which field to show in each list column.
            m_dictListColumnName = new Dictionary<int, string>  
            { 
                { 0,    ResourceManage.GetString("TitleNo.") },
                { 1,    ResourceManage.GetString("TitleName") }
            };

            InitializeComponent();

            ResourceManage.ChangeControlText(Controls);
            // The delegates are wired after InitializeComponent because selectionList does not
            // exist before it runs.
            selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            // Cancel simply closes this form.
            selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
            selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
        }

        ArrayList m_aRows;
        Dictionary<int, string> m_dictListColumnName;

        /// <summary>
        /// Maps the list's selection index to a record number through m_aRows; a negative result,
        /// meaning no valid record, is reported as 0.
        /// </summary>
        public long GetSelectedRecNo()
        {
            long nRecNo = IzUtils.GetRecNo(m_table, m_aRows, selectionList.m_nSelectionIdx);
            if (nRecNo < 0)
                nRecNo = 0;

            return nRecNo;
        }

        #region Indicator.dll固有

        private void selectionList_Load(object sender, EventArgs e)
        {
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionList.m_SlpClient = m_SlpClient;
            selectionList.RefeshBtEnable();
            
            // Shown on its own, the cancel button reads Close; inside an MDI parent it is styled
            // as Back but stays hidden.
            selectionList.buttonCancel.Text = ((IParentForm)MdiParent == null)
                        ? ResourceManage.GetString("&Close")
                        : ResourceManage.GetString("&Back"); 
            selectionList.buttonCancel.ButtonType = ((IParentForm)MdiParent == null)
                        ? ButtonEx.ButtonTypes.btClose
                        : ButtonEx.ButtonTypes.btGoBack;
            selectionList.buttonCancel.Visible = ((IParentForm)MdiParent == null);

            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, m_dictListColumnName[0]));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, m_dictListColumnName[1]));

            // m_aRows must be filled before the list is refreshed, because the list pulls its text
            // from it through GetItemData.
            RefreshListData();
            ReflectToSelectionList();

            // The match is an exact string compare, so for m_nInitValue 5 an item reading "5" is
            // chosen but "05" is not; with no match the first item is selected.
            int nIdx = 0;
            for (int i = 0; i < selectionList.listItem.Items.Count; i++)
            {
                if(selectionList.listItem.Items[i].Text.ToString() == m_nInitValue.ToString())
                {
                    nIdx = i;
                    break;
                }
            }
            selectionList.SelectItem(nIdx);
        }

        private void SelectTableIzMsg_Load(object sender, EventArgs e)
        {
            // The title becomes the table's display name, then " - ", then the database name.
            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;

            RefreshSupported();
        }

        private void RefreshSupported()
        {
            // All three capabilities are queried, since '&' does not short-circuit.
            bool bAdd  = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_table.m_nTableIdx);
            bool bUpd  = m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx);
            bool bDel  = m_SlpClient.IsDataDeleteSupported((SlpDataTableId)m_table.m_nTableIdx);
            bool bSupported = false;

            // Sync is enabled only if add, update and delete are all supported; with add and
            // update supported but delete not, the button is disabled.
            if (bAdd & bUpd & bDel)
            {
                bSupported = true;
            }

            buttonMasterImport.Enabled = bSupported;
        }

        #region 一覧制御

        private void RefreshListData()
        {
            m_aRows.Clear();

            foreach (DataRow dataRow in m_dataTable.Rows)
            {
                // Rows in the Deleted state are skipped, because reading their current values from
                // a DataRow throws.
                if(DataRowState.Deleted != dataRow.RowState)
                m_aRows.Add(dataRow);
            }

            DbRowComparer cmp = new DbRowComparer(m_table);
            m_aRows.Sort(cmp);
        }

        private void ReflectToSelectionList()
        {
            selectionList.RefreshList();
            selectionList.RefreshItems();
        }

        #endregion

        #region ウインドウイベント

        private void SelectTableIzMsg_Shown(object sender, EventArgs e)
        {
            // Places the sync button 6 pixels right of the delete button on the same row; with the
            // list at (0,0) and the delete button at x 150 and 62 wide, it goes to x 218.
            int x = selectionList.Location.X + selectionList.buttonDelete.Location.X + selectionList.buttonDelete.Size.Width + 6;
            int y = selectionList.Location.Y + selectionList.buttonDelete.Location.Y;

            buttonMasterImport.Location = new Point(x, y);
            // The sync button is visible only inside an MDI parent, the opposite of the cancel
            // button.
            buttonMasterImport.Visible = (IParentForm)MdiParent != null;

            selectionList.Focus();
        }

        #endregion

        #region 列情報（可変）

        /// <summary>
        /// 指定アイテム番号の各コラム情報を返す
        /// </summary>
        private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            // Returns false for an index outside m_aRows so the list gets no text for it.
            if (nIdx < 0 || nIdx >= m_aRows.Count)
                return false;

            DataRow dataRow = (DataRow)m_aRows[nIdx];

            for (int i = 0; selectionList.m_aColumns.Count > i; i++)
            {
                string sTitle = ((SelectionListCtrlColumn)selectionList.m_aColumns[i]).m_sTitle;
                int nItemIdx;
                // Each column title is looked up in the title dictionary to get its field index; a
                // title that is not found leaves that column empty.
                bool bGetkey = IzUtils.GetKeyByValue(m_dictListColumnName, sTitle, out nItemIdx);

                string sString = "";
                if (bGetkey)
                {
                    sString = m_table.GetStringValue(dataRow, nItemIdx);
                }

                aStrings[i] = sString;
            }
            return true;
        }


        #endregion

        #region 編集ボタン用コールバック関数（可変）

        /// <summary>
        /// 新規登録ボタン・コールバック
        /// </summary>
        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // Reported as not new for both add and edit.
            bIsNew = false;

            // The current selection's record number is handed to the entry form; afterwards nRecNo
            // holds whatever record the form ended on, and that record is reselected.
            long nRecNo = IzUtils.GetRecNo(m_table, m_aRows, selectionList.GetSelctIndex());
            SlpErrCode err = ShowForm(EditMode.New, ref nRecNo);
            if (SlpErrCode.ERR_NONE != err)
            {
                ClientUtils.ShowErrorMessage(err);
                return false;
            }

            RefreshListData();
            ReflectToSelectionList();
            
            nIdx = GetCurrentIndex(nRecNo);
            return true;
        }

        /// <summary>
        /// 編集ボタン・コールバック
        /// </summary>
        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            bIsNew = false;

            // A row that maps to no record is not opened.
            long nRecNo = IzUtils.GetRecNo(m_table, m_aRows, nIdx);
            if (nRecNo < 0)
                return false;

            SlpErrCode err = ShowForm(EditMode.Edit, ref nRecNo);
            if (SlpErrCode.ERR_NONE != err)
            {
                ClientUtils.ShowErrorMessage(err);
                return false;
            }

            RefreshListData();
            ReflectToSelectionList();

            nIdx = GetCurrentIndex(nRecNo);
            return true;
        }

        /// <summary>
        /// Copies the shared data into the entry form, shows it, and returns the record number it
        /// ended on through nRecNo; an error is returned only when getting a new record number
        /// fails.
        /// </summary>
        private SlpErrCode ShowForm(EditMode eEditMode, ref long nRecNo)
        {
            SlpErrCode err = SlpErrCode.ERR_NONE;

            EditIzMsg frmEntry = new EditIzMsg();
            frmEntry.m_nCurrentNo = nRecNo;
            frmEntry.m_dataTable = m_dataTable;
            frmEntry.m_table = m_table;
            frmEntry.m_SlpClient = m_SlpClient;
            
            if (EditMode.New == eEditMode)
            {
                // If getting a new record number fails, the form is never shown and nRecNo is left
                // unchanged.
                err = frmEntry.SetNewRecNo();
            }

            if (SlpErrCode.ERR_NONE == err)
            {
                IParentForm parentForm = MdiParent as IParentForm;
                if (parentForm != null)
                {
                    // Inside an MDI parent the child is shown without blocking, so the loop below
                    // pumps messages every 2 ms until it reports closed, making the call wait like
                    // a modal dialog.
                    parentForm.ShowNextForm(frmEntry); // 子ウインドウ表示
                    //frmEntry.IsFormClosedの値がtrueになるまで待つ
                    while (false == frmEntry.IsFormClosed)
                    {
                        System.Threading.Thread.Sleep(2);
                        Application.DoEvents();
                    }
                }
                else
                {
                    frmEntry.ShowDialog();
                }

                // Read back however the entry form was closed, including when the user cancels.
                nRecNo = frmEntry.m_nCurrentNo;
            }

            return err;
        }

        /// <summary>
        /// 選択インデックスを取得する
        /// </summary>
        private int GetCurrentIndex(long nCurrentRecNo)
        {
            // If the record is no longer listed, for example after it was deleted in the entry
            // form, the previous record's row is used, and failing that the first row.
            int nIdx = IzUtils.GetIndex(m_table, m_aRows, nCurrentRecNo);
            if (nIdx < 0)
            {
                long nPrevRecNo = IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Prev, m_table, m_aRows, nCurrentRecNo);
                if (0 <= nPrevRecNo)
                {
                    nIdx = IzUtils.GetIndex(m_table, m_aRows, nPrevRecNo);
                }
            }

            if (nIdx < 0)
                nIdx = 0;

            return nIdx;
        }

        /// <summary>
        /// 削除ボタン・コールバック
        /// </summary>
        private bool DoDelete(int nIdx)
        {
            if (nIdx < 0 || nIdx >= m_aRows.Count)
                return false;

            // Nothing is removed unless the user confirms with OK.
            if (DialogResult.OK !=
                MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel))
                return false;

            DataRow dataRow = (DataRow)m_aRows[nIdx];
            long nRecNo = m_table.GetRecordNo(dataRow);
            // The row leaves the local DataTable first, then the deletion is logged, then it is
            // removed through the table object and on the scale.
            m_dataTable.Rows.Remove(dataRow);
            m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
            m_table.Delete(nRecNo, nRecNo);
            m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

            // Rebuilding m_aRows keeps later index lookups consistent with the removal.
            RefreshListData();

            return true;
        }
        #endregion

        #region 選択ボタン用コールバック関数（可変）

        private void DoSelect()
        {
            // Setting DialogResult closes a form shown with ShowDialog; the caller can then read
            // GetSelectedRecNo.
            DialogResult = DialogResult.OK;
        }

        private void SelectTableIzMsg_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Enter first; the list's current item is copied into
            // m_nSelectionIdx because GetSelectedRecNo reads that field.
            if (e.KeyData == Keys.Return)
            {
                selectionList.m_nSelectionIdx = selectionList.GetSelectedItem();
                DoSelect();
            }
        }
        #endregion

        private void buttonMasterImport_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgAskSynchro"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == result)
            {
                DoSynchro();
            }
            // Focus returns to the list whether or not the user confirmed.
            selectionList.Focus();
        }

        /// <summary>
        /// Empties the local rows, deletes every record of the table, imports the free messages
        /// anew, then writes the whole DataTable back. The success message appears only if all
        /// three steps return true and nothing throws; an exception is logged and reported, and the
        /// failure message still follows.
        /// </summary>
        private void DoSynchro()
        {
            bool blSolveSynchro = false;

            try
            {
                //----------------------------------
                //サーバ側のフリーメッセージをデリート後、計量器から内容ををインポート
                //----------------------------------
                //フリーメッセージテーブルはdataTable
                m_dataTable.Rows.Clear();

                bool blDelSuccess = IzUtils.DeleteAll(m_SlpClient, (SlpDataTableId)m_table.m_nTableIdx);

                SlpDataTableId nSrcTableId = (SlpDataTableId)m_table.m_nTableIdx;
                // Fields 0 and 1 of this table are paired by position with fields 0 and 4 of the
                // converted table id.
                List<int> nSrcFieldIdxList = new List<int> { 0, 1 };
                SlpDataTableId nDestTableId = IzUtils.ConvFreeMessageTableId(nSrcTableId);
                List<int> nDestFieldIdxList = new List<int> { 0, 4 };

                bool blImportSuccess = IzUtils.ImportData(m_SlpClient, m_dataTable, nSrcTableId, nSrcFieldIdxList, nDestTableId, nDestFieldIdxList);

                //更新
                bool blUpdateSuccess = IzUtils.UpdateAll(m_SlpClient, (SlpDataTableId)m_table.m_nTableIdx, m_dataTable);

                RefreshListData();
                ReflectToSelectionList();

                if (blDelSuccess && blImportSuccess && blUpdateSuccess)
                {
                    blSolveSynchro= true;
                }
            }
            catch (Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INTERNAL);
            }

            string strDisp = "SynchroFail";
            if (blSolveSynchro)
            {
                strDisp = "SynchroSuccess";
            }
            MessageBox.Show(ResourceManage.GetString(strDisp), SlpApp.theApp.sSoftName);
        }
    }
        #endregion
}

/*
 * Shows a list of menu protect records from a caller-supplied table so the user can pick one. Add,
 * edit and delete are turned off. Before the form loads, the caller must set m_table, m_dataTable
 * and m_SlpClient. The Load handler copies the rows that are not deleted into m_aRows, sorts them,
 * sets up the columns and fills the list. The list control then asks GetItemData for each row's
 * text by index. After the dialog closes with OK, GetSelectedRecNo turns the list selection back
 * into a record number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Select menu protect no Form
    /// </summary>
    public class SelectTableMenuProtect : FormEx
    {
        /// <summary>
        /// Rows that are not deleted, kept in sorted order; every index the selection list reports
        /// is a position in this list.
        /// </summary>
        private ArrayList m_aRows = new ArrayList();
        /// <summary>
        /// Handed to the selection list during Load.
        /// </summary>
        public SlpClient m_SlpClient = null;

        /// <summary>
        /// Forwards to the list control, but the Load handler sets Select mode itself, so any value
        /// a caller sets before showing the form is replaced.
        /// </summary>
        public SelectionListMode m_nSelectMode
        {
            get
            {
                return (selectionList.m_nSelectMode);
            }
            set
            {
                selectionList.m_nSelectMode = value;
            }
        }
        /// <summary>
        /// Must be set before the form loads: the Load handler reads its table index and builds a
        /// row comparer from it.
        /// </summary>
        public SlpDbTable m_table = null;
        /// <summary>
        /// Source rows; must be set before load, because Load enumerates its Rows collection.
        /// </summary>
        public DataTable m_dataTable = null;
        public int m_nInitValue = 0;

        #region Contructor, dispose

        /// <summary>
        /// Class constructor
        /// </summary>
        public SelectTableMenuProtect()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Change Control Language
            ResourceManage.ChangeControlText(this.Controls);

            // SelectionList
            this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
            // Add, edit and delete are wired to handlers that return false, so this form never
            // changes the table.
            this.selectionList.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
            this.selectionList.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
            this.selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);
            // Cancel closes the form without setting DialogResult.
            this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
            this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(this.DoSelect);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Contructor, dispose

        #region Visial Item...

        #region Windows Form Designer generated code

        private System.ComponentModel.Container components = null;

        private SelectionListControl selectionList;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableMenuProtect));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = ((Teltavik.Slp.Setup.SlpDataTableId)(177));
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(5, 6);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(644, 377);
            this.selectionList.TabIndex = 1;
            // 
            // SelectTableMenuProtect
            // 
            this.ClientSize = new System.Drawing.Size(655, 388);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableMenuProtect";
            this.ShowInTaskbar = false;
            this.Text = "Select Menu Protect No.";
            this.Load += new System.EventHandler(this.SelectTableMenuProtect_Load);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code


        /// <summary>
        /// Get selected record no
        /// </summary>
        /// <returns>Recordn no</returns>
        public Int64 GetSelectedRecNo()
        {
            // Returns 0 when nothing valid is selected, for example an index of -1 or any index on
            // an empty list.
            if ((selectionList.m_nSelectionIdx < 0) || (selectionList.m_nSelectionIdx >= m_aRows.Count))
            {
                return 0;
            }
            DataRow Row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
            return m_table.GetRecordNo(Row);
        }

        /// <summary>
        /// Get item data of selection list.
        /// </summary>
        /// <param name="nIdx">Item index.</param>
        /// <param name="aStrings">string array to be set.</param>
        /// <param name="listViewItemTag">Data to be set as Tag of ListViewItem</param>
        /// <returns>True if this item exists.</returns>
        private bool GetItemData(Int32 nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            // Returns false once nIdx reaches the end of m_aRows; with 3 rows, index 3 gives
            // false.
            if (nIdx < m_aRows.Count)
            {
                DataRow Row = (DataRow)m_aRows[nIdx];
                // NO.
                Int32 nMenuProtectNo = m_table.GetNumericValue(Row, 0);
                // Column 0 holds the protect number; its display name comes from the setup
                // collection, and the localized "Unknown" text is used when no entry exists.
                SlpSetupMenuProtect _MenuProtect = SlpClient.m_Setup.m_MenuProtects.GetMenuProtect(nMenuProtectNo);
                aStrings[0] = Convert.ToString(nMenuProtectNo);
                if (_MenuProtect != null)
                    aStrings[1] = _MenuProtect.m_sName;
                else
                    aStrings[1] = ResourceManage.GetString("Unknown");
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Get column data
        /// </summary>
        private void GetColumnData()
        {
            // Menu No
            Int32 nWidthTemp;
            // Two columns, number then name, which match aStrings[0] and aStrings[1] as filled in
            // GetItemData.
            nWidthTemp = 25;
            selectionList.m_aColumns.Add(
                        new SelectionListCtrlColumn(nWidthTemp, ResourceManage.GetString("Menu No")));

            // Menu Name
            nWidthTemp = 60;
            selectionList.m_aColumns.Add(
                        new SelectionListCtrlColumn(nWidthTemp,
                        ResourceManage.GetString("Menu Name")));
        }
        #endregion Visial Item...

        #region PLU setting...
        /// <summary>
        /// Get current index
        /// </summary>
        /// <param name="nRecNo">Rec No</param>
        /// <returns>Current index</returns>
        public Int32 GetCurrentIndex(Int64 nRecNo)
        {
            // Linear search by record number. A number that is not found returns 0, which cannot
            // be told apart from a match on the first row.
            for (Int32 i = 0; i < m_aRows.Count; i++)
            {
                DataRow Row = (DataRow)m_aRows[i];
                if (nRecNo == m_table.GetRecordNo(Row))
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion

        #region Table Edit...
        /// <summary>
        /// Add a new PLU
        /// </summary>
        /// <param name="nIdx">Index of added PLU</param>
        /// <param name="bIsNew">This is new PLU?</param>
        /// <returns>True if succeed</returns>
        private bool DoAdd(ref Int32 nIdx, ref bool bIsNew)
        {
            // Adding is not supported in this picker; returning false reports that nothing
            // happened.
            return (false);
        }

        /// <summary>
        /// Edit a existing PLU
        /// </summary>
        /// <param name="nIdx">Index of edited PLU</param>
        /// <param name="bIsNew">This is new PLU?</param>
        /// <returns>True if succeed</returns>
        private bool DoEdit(ref Int32 nIdx, ref bool bIsNew)
        {
            return (false);
        }

        /// <summary>
        /// Delete PLU.
        /// </summary>
        /// <param name="nIdx">Index of deleting PLU</param>
        /// <returns>True if succeed</returns>
        private bool DoDelete(Int32 nIdx)
        {
            return (false);
        }


        /// <summary>
        /// Set DialogResult to OK
        /// </summary>
        private void DoSelect()
        {
            // Setting DialogResult on a modally shown form closes it, and the caller then reads
            // GetSelectedRecNo.
            DialogResult = DialogResult.OK;
        }
        #endregion


        #region SelectTablePlu_Load, Close();
        /// <summary>
        /// SelectTablePlu_Load event
        /// </summary>
        /// <param name="sender">Object sent event</param>
        /// <param name="e">Event</param>
        private void SelectTableMenuProtect_Load(object sender, System.EventArgs e)
        {
            //With select mode
            selectionList.m_nSelectMode = SelectionListMode.Select;

            // Collect data
            foreach (DataRow row in m_dataTable.Rows)
            {
                //Exclude datas deleted
                if (row.RowState != DataRowState.Deleted)
                {
                    // Fields of a deleted DataRow cannot be read, so such rows are kept out of the
                    // list entirely.
                    m_aRows.Add(row);
                }
            }

            // Sort
            DbRowComparer comparer = new DbRowComparer(m_table);
            // The sort sets the order of m_aRows, so list indexes, GetSelectedRecNo and
            // GetCurrentIndex all depend on it.
            m_aRows.Sort(comparer);

            // Table Name
            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
            // Replaces the table id set in the designer with the one from the caller's table.
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            // The client, the table id and the button state are set before the columns are added
            // and the rows are filled.
            selectionList.m_SlpClient = m_SlpClient;
            // Set Enable/Disable
            selectionList.RefeshBtEnable();

            // Get column data
            GetColumnData();

            // Refresh items
            selectionList.RefreshItems();
        }

        #endregion
    }
}

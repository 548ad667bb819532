/*
 * Lets the user manage which PLUs are assigned to the preset keys of one key group and location.
 * The caller fills the public table fields and m_drKeyList before showing the form, and each list
 * item mirrors one DataRow kept in its Tag. New, Edit and Delete (also reached by double-click and
 * the Delete key) change the shared DataTable and m_drKeyList in place. New and Edit hand the
 * tables to an EditNet4PresetPlu dialog, and every change ends by rebuilding the list through
 * ShowItemData. On closing, the DialogResult is OK only if a change was made, so the caller can
 * tell whether to keep the edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using SlpUiForm = Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class AssignPlus : SlpUiForm.FormEx
    {

        public SlpClient m_SlpClient;
        public SlpDbTable m_tablePresetKey;
        public SlpDbTable m_tablePresetDefLayout;
        public SlpDbTable m_tablePlu;
        public DataTable m_datatablePresetKey;
        public DataTable m_datatablePresetDefLeyout;
        public DataTable m_datatablePlu;
        /// <summary>
        /// Rows shown in the list, in display order; New appends to it and Delete walks it forward,
        /// both assuming the list view items are built in this same order.
        /// </summary>
        public List<DataRow> m_drKeyList = new List<DataRow>();
        public int m_nGroupNo;
        /// <summary>
        /// m_nLocation and m_nGroupNo filter every Select on the key and layout tables; m_nLocation
        /// and m_nDotGridWidth are also passed unchanged to each edit dialog.
        /// </summary>
        public Net4PresetLocNo m_nLocation = Net4PresetLocNo.Main;
        public int m_nDotGridWidth = 3;
        /// <summary>
        /// Set by any successful New, Edit or Delete, and read on closing to choose the
        /// DialogResult.
        /// </summary>
        private bool m_bModified;

        public AssignPlus()
        {
            InitializeComponent();
            ResourceManage.ChangeControlText(Controls);
            listViewKeyList.Columns.Add(ResourceManage.GetString("Group"), 60);
            listViewKeyList.Columns.Add(ResourceManage.GetString("Page"), 60);
            listViewKeyList.Columns.Add(ResourceManage.GetString("Key ID"), 60);
            listViewKeyList.Columns.Add(ResourceManage.GetString("PLU No"), 110);
            listViewKeyList.Columns.Add(ResourceManage.GetString("Description"), 279);
        }

        private void AssignPlus_Load(object sender, EventArgs e)
        {
            ShowItemData(0);
            listViewKeyList.Focus();
        }

        /// <summary>
        /// Rebuilds the whole list from m_drKeyList, showing fields 3, 4, 31, 14 and 16 under the
        /// Group, Page, Key ID, PLU No and Description headers. It then selects nSelectIndex, or
        /// the first item when the index is past the end; with an empty list nothing is selected.
        /// </summary>
        private void ShowItemData(int nSelectIndex)
        {
            listViewKeyList.Items.Clear();
            if (m_drKeyList != null && m_drKeyList.Count > 0)
            {
                foreach (DataRow row in m_drKeyList)
                {
                    var item = new ListViewItem(new[]
                    {
                        m_tablePresetKey.GetNumericValue(row, 3).ToString(),
                        m_tablePresetKey.GetNumericValue(row, 4).ToString(),
                        m_tablePresetKey.GetNumericValue(row, 31).ToString(),
                        m_tablePresetKey.GetNumericValue(row, 14).ToString(),
                        m_tablePresetKey.GetStringValue(row, 16)
                    });

                    // The Tag keeps the source row so Edit and Delete act on the DataRow itself,
                    // not on the displayed text.
                    item.Tag = row;
                    listViewKeyList.Items.Add(item);
                }

                if (listViewKeyList.Items.Count <= nSelectIndex)
                    nSelectIndex = 0;
                listViewKeyList.Items[nSelectIndex].Selected = true;
                listViewKeyList.EnsureVisible(nSelectIndex);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            DataRow[] rowsKeyDef = m_datatablePresetKey.Select(
                string.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1",
                    ((int)m_nLocation).ToString(), m_nGroupNo.ToString()), "PageNo, LayoutKeyId");
            DataRow[] rowsLayoutDef = m_datatablePresetDefLeyout.Select(
                string.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1",
                    ((int)m_nLocation).ToString(), m_nGroupNo.ToString()), "LayoutKeyId");
            // Without layout slots for this group no position can be chosen, so nothing happens.
            if (rowsLayoutDef.Length == 0) return;

            int nPageNo = 1;
            int nLayoutIndex = 0;
            if (rowsKeyDef.Length != 0)
            {
                // The new key goes into the next free slot, filling pages in order: with 7 keys
                // and 5 layout slots it lands on page 7 / 5 + 1 = 2 at layout index 7 % 5 = 2, the
                // third slot by LayoutKeyId.
                nPageNo = rowsKeyDef.Length / rowsLayoutDef.Length + 1;
                nLayoutIndex = rowsKeyDef.Length % rowsLayoutDef.Length;
            }

            using (var net4AssignPN = new EditNet4PresetPlu())
            {
                net4AssignPN.m_SlpClient = m_SlpClient;
                net4AssignPN.m_tablePlu = m_tablePlu;
                net4AssignPN.m_tablePresetKey = m_tablePresetKey;
                net4AssignPN.m_tablePresetDefLayout = m_tablePresetDefLayout;
                net4AssignPN.m_datatablePlu = m_datatablePlu;
                net4AssignPN.m_datatablePresetKey = m_datatablePresetKey;
                // A null current row tells the dialog to create a key; on OK its values are copied
                // into a fresh row of the shared table.
                net4AssignPN.m_CurrentRow = null;
                net4AssignPN.m_CurrentLayoutRow = rowsLayoutDef[nLayoutIndex];
                net4AssignPN.m_nLocation = m_nLocation;
                net4AssignPN.m_nDotGridWidth = m_nDotGridWidth;
                net4AssignPN.m_nNewPageNo = nPageNo;
                if (net4AssignPN.ShowDialog() == DialogResult.OK)
                {
                    DataRow newRow = m_datatablePresetKey.NewRow();
                    m_tablePresetKey.CopyRowValues(newRow, net4AssignPN.m_CurrentRow);
                    m_datatablePresetKey.Rows.Add(newRow);
                    m_drKeyList.Add(newRow);
                    m_bModified = true;
                    // Items.Count is read before the rebuild, so it equals the index of the row
                    // just appended, and that row becomes selected.
                    ShowItemData(listViewKeyList.Items.Count);
                }
            }
            listViewKeyList.Focus();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (listViewKeyList.Items.Count == 0 || listViewKeyList.SelectedItems == null || listViewKeyList.SelectedItems.Count == 0)
                return;
            int nSelectedIndex = listViewKeyList.SelectedItems[0].Index;
            var drToEdit = (DataRow)listViewKeyList.SelectedItems[0].Tag;
            // Field 31 holds the key's layout id, shown under Key ID, and the first layout row
            // matching it is passed to the dialog.
            var layoutId = m_tablePresetKey.GetNumericValue(drToEdit, 31);
            DataRow[] layoutRow = m_datatablePresetDefLeyout.Select(
                string.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = {2}",
                    ((int)m_nLocation).ToString(), m_nGroupNo.ToString(), layoutId.ToString()));
            using (var net4PluEdit = new EditNet4PresetPlu())
            {
                net4PluEdit.m_SlpClient = m_SlpClient;
                net4PluEdit.m_tablePlu = m_tablePlu;
                net4PluEdit.m_tablePresetKey = m_tablePresetKey;
                net4PluEdit.m_tablePresetDefLayout = m_tablePresetDefLayout;
                net4PluEdit.m_datatablePlu = m_datatablePlu;
                net4PluEdit.m_datatablePresetKey = m_datatablePresetKey;
                net4PluEdit.m_CurrentRow = drToEdit;
                net4PluEdit.m_CurrentLayoutRow = layoutRow[0];
                net4PluEdit.m_nLocation = m_nLocation;
                net4PluEdit.m_nDotGridWidth = m_nDotGridWidth;
                if (net4PluEdit.ShowDialog() == DialogResult.OK)
                {
                    m_bModified = true;
                    // The list is rebuilt from the same rows and the selection stays at the same
                    // position.
                    ShowItemData(nSelectedIndex);
                }
            }
            listViewKeyList.Focus();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listViewKeyList.Items.Count == 0 || listViewKeyList.SelectedItems == null || listViewKeyList.SelectedItems.Count == 0)
                return;

            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) !=
                DialogResult.OK)
                return;

            int nSelectedIndex = listViewKeyList.SelectedItems[0].Index;
            var drToDel = (DataRow)listViewKeyList.SelectedItems[0].Tag;
            int index = m_drKeyList.IndexOf(drToDel);

            // Deleting does not remove the chosen key slot itself: each later key's PLU number,
            // description and field 17 move up one row, and the last row is removed. With PLUs 10,
            // 20, 30 and the first deleted, the first two rows end with 20 and 30 and the third
            // row goes.
            for (int i = index + 1; i < m_drKeyList.Count; ++i)
            {
                // move value to current row
                int newPluNo = m_tablePresetKey.GetNumericValue(m_drKeyList[i], 14);
                string newDescription = m_tablePresetKey.GetStringValue(m_drKeyList[i], 16);
                int newPluId = m_tablePresetKey.GetNumericValue(m_drKeyList[i], 17);

                m_tablePresetKey.SetValue(drToDel, 14, newPluNo);
                m_tablePresetKey.SetValue(drToDel, 16, newDescription);
                m_tablePresetKey.SetValue(drToDel, 17, newPluId);

                drToDel = m_drKeyList[i];
            }

            // After the loop drToDel points at the last row of the list (or the chosen row if it
            // was already last), which is dropped from the list and deleted from its DataTable.
            m_drKeyList.Remove(drToDel);
            drToDel.Delete();

            // The list view still has its old count here, so when the last item was selected the
            // selection moves up one to stay inside the shorter list.
            if (nSelectedIndex != 0 && nSelectedIndex == listViewKeyList.Items.Count - 1)
                nSelectedIndex--;

            m_bModified = true;
            ShowItemData(nSelectedIndex);
            listViewKeyList.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void listViewKeyList_DoubleClick(object sender, EventArgs e)
        {
            // Going through the button keeps the same selection checks as a click.
            buttonEdit.PerformClick();
        }

        private void listViewKeyList_KeyDown(object sender, KeyEventArgs e)
        {
            // Going through the button also keeps the confirmation prompt before anything is
            // deleted.
            if (e.KeyData == Keys.Delete)
                buttonDelete.PerformClick();
        }

        private void AssignPlus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The guard makes the result be set only once even if closing is raised again.
            if (m_bIsClosing)
                return;
            m_bIsClosing = true;

            // OK tells the caller that key rows were changed; Cancel means nothing was touched.
            if (m_bModified)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;
        }
    }
}

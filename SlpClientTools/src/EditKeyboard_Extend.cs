/*
 * Hosts a keyboard preset form as a borderless MDI child and shows, beside it, a searchable and
 * sortable list of PLUs whose rows can be dragged out. On Load the form reads the PLU summaries
 * from m_SlpClient, builds the list columns, lays out the visible search fields, fills the
 * department and group filters, and then shows the child. The department, group and description
 * fields narrow the list through DoSearch and RefreshListViewItem. The PLU number and POS code
 * fields only select a row that is already listed. Selecting a row writes its values back into any
 * search field that lacks focus, with that field's handler detached so the write does not start a
 * new search.
 */
namespace Teltavik.Slp.SlpClientTools
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltavik.Slp.AppLogic;
    using Teltavik.Slp.ScaleDb;
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.SlpApp;
    using Teltavik.Slp.UI.WinControls;
    using Teltavik.Slp.Utils;
    using Teltavik.Slp.Resource;
    /// <summary>
    /// m_SlpClient and m_EditKeyboard must be set before the form loads, because the Load handler
    /// and ShowEditKeyboardForm dereference both without a null check.
    /// </summary>
    public class EditKeyboard_Extend : FormEx
    {
        private System.Windows.Forms.Splitter splitEditKeyboard;
        private ListViewEx listPlu;
        private Panel panelPluSearch;
        private NumTextBoxCtrl numTextPluNo;
        private LabelTitleEx labelPlu;
        private TextBox textBoxPosCode;
        private LabelTitleEx labelPosCode;
        private LabelTitleEx labelDept;
        private ComboBoxEx comboDepartment;
        private LabelTitleEx labelDescription;
        private TextBox textBoxDesc;
        private LabelTitleEx labelGroup;
        private ComboBoxEx comboGroup;
        /// <summary>
        /// Child form that fills this MDI container; its MDIModeClose event supplies this form's
        /// DialogResult.
        /// </summary>
        public PresetExtendForm m_EditKeyboard = null;
        public SlpClient m_SlpClient = null;
        /// <summary>
        /// Department codes in the same order as comboDepartment, offset by one because combo index
        /// 0 is the "all departments" entry.
        /// </summary>
        private ArrayList m_aDeptCodes = new ArrayList();       
        /// <summary>
        /// Full PLU summary list from the client; DoSearch filters it into m_aHitList and never
        /// changes it.
        /// </summary>
        private ArrayList m_aPluSummary = null;
        private ArrayList m_aGroupCodes = new ArrayList();        
        /// <summary>
        /// PLUs that passed the current filters; RefreshListViewItem builds the list rows from it.
        /// </summary>
        private ArrayList m_aHitList = new ArrayList();
        private string m_sSearchString = "";
        /// <summary>
        /// -1 means no department filter; m_nGroupCode uses the same convention for groups.
        /// </summary>
        private long m_nDeptCode = -1;
        private long m_nGroupCode = -1;
        private int m_nSortCol;
        /// <summary>
        /// Column headers in display order; the Tag of each holds the PluListSortMode used when
        /// that column is clicked.
        /// </summary>
        private List<ColumnHeader> m_colHeaderRegValue = new List<ColumnHeader>();
        private const int m_nMargin_text = 5;
        /// <summary>
        /// Space kept below the list; InitSearchFields subtracts it from the form height.
        /// </summary>
        private const int m_nMargin_Panel = 55;
        /// <summary>
        /// 1 for ascending and -1 for descending; passed to PluListViewItemComparer.
        /// </summary>
        private int m_nSortOrder = 1;
        private PluListSortMode m_SortMode = PluListSortMode.DEFAULT;

        public EditKeyboard_Extend()
        {
            this.InitializeComponent();
            this.numTextPluNo.CreateEmptyValidNumText();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditKeyboard_Extend));
            this.splitEditKeyboard = new System.Windows.Forms.Splitter();
            this.panelPluSearch = new System.Windows.Forms.Panel();
            this.labelGroup = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelDescription = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.labelDept = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboDepartment = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.textBoxPosCode = new System.Windows.Forms.TextBox();
            this.labelPosCode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextPluNo = new SlpClientTools.NumTextBoxCtrl();
            this.labelPlu = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.listPlu = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.panelPluSearch.SuspendLayout();
            this.SuspendLayout();
            this.splitEditKeyboard.Location = new System.Drawing.Point(0, 0);
            this.splitEditKeyboard.Name = "splitEditKeyboard";
            this.splitEditKeyboard.Size = new System.Drawing.Size(243, 687);
            this.splitEditKeyboard.TabIndex = 0;
            this.splitEditKeyboard.TabStop = false;
            // 
            // panelPluSearch
            // 
            this.panelPluSearch.Controls.Add(this.labelGroup);
            this.panelPluSearch.Controls.Add(this.comboGroup);
            this.panelPluSearch.Controls.Add(this.labelDescription);
            this.panelPluSearch.Controls.Add(this.textBoxDesc);
            this.panelPluSearch.Controls.Add(this.labelDept);
            this.panelPluSearch.Controls.Add(this.comboDepartment);
            this.panelPluSearch.Controls.Add(this.textBoxPosCode);
            this.panelPluSearch.Controls.Add(this.labelPosCode);
            this.panelPluSearch.Controls.Add(this.numTextPluNo);
            this.panelPluSearch.Controls.Add(this.labelPlu);
            this.panelPluSearch.Location = new System.Drawing.Point(0, 0);
            this.panelPluSearch.Name = "panelPluSearch";
            this.panelPluSearch.Size = new System.Drawing.Size(243, 143);
            this.panelPluSearch.TabIndex = 3;
            // 
            // labelGroup
            // 
            this.labelGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelGroup.Location = new System.Drawing.Point(12, 82);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(84, 19);
            this.labelGroup.TabIndex = 6;
            this.labelGroup.Text = "Group";
            // 
            // comboGroup
            // 
            this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGroup.ItemHeight = 14;
            this.comboGroup.Location = new System.Drawing.Point(101, 81);
            this.comboGroup.Name = "comboGroup";
            this.comboGroup.Size = new System.Drawing.Size(132, 22);
            this.comboGroup.TabIndex = 7;
            // 
            // labelDescription
            // 
            this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDescription.Location = new System.Drawing.Point(12, 108);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(84, 19);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(100, 108);
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.Size = new System.Drawing.Size(132, 22);
            this.textBoxDesc.TabIndex = 9;
            this.textBoxDesc.TextChanged += new System.EventHandler(this.textBoxDesc_TextChanged);
            // 
            // labelDept
            // 
            this.labelDept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDept.Location = new System.Drawing.Point(12, 54);
            this.labelDept.Name = "labelDept";
            this.labelDept.Size = new System.Drawing.Size(84, 19);
            this.labelDept.TabIndex = 4;
            this.labelDept.Text = "Department";
            // 
            // comboDepartment
            // 
            this.comboDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDepartment.ItemHeight = 14;
            this.comboDepartment.Location = new System.Drawing.Point(101, 54);
            this.comboDepartment.Name = "comboDepartment";
            this.comboDepartment.Size = new System.Drawing.Size(132, 22);
            this.comboDepartment.TabIndex = 5;
            // 
            // textBoxPosCode
            // 
            this.textBoxPosCode.Location = new System.Drawing.Point(101, 29);
            this.textBoxPosCode.MaxLength = 8;
            this.textBoxPosCode.Name = "textBoxPosCode";
            this.textBoxPosCode.Size = new System.Drawing.Size(132, 22);
            this.textBoxPosCode.TabIndex = 3;
            this.textBoxPosCode.TextChanged += new System.EventHandler(this.textBoxPosCode_TextChanged);
            // 
            // labelPosCode
            // 
            this.labelPosCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPosCode.Location = new System.Drawing.Point(12, 30);
            this.labelPosCode.Name = "labelPosCode";
            this.labelPosCode.Size = new System.Drawing.Size(84, 18);
            this.labelPosCode.TabIndex = 2;
            this.labelPosCode.Text = "POS Code";
            // 
            // numTextPluNo
            // 
            this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPluNo.Location = new System.Drawing.Point(101, 7);
            this.numTextPluNo.MinimumValue = 1;
            this.numTextPluNo.Name = "numTextPluNo";
            this.numTextPluNo.NumValue = 1;
            this.numTextPluNo.Size = new System.Drawing.Size(132, 18);
            this.numTextPluNo.TabIndex = 1;
            this.numTextPluNo.ValueChanged += new SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
            // 
            // labelPlu
            // 
            this.labelPlu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPlu.Location = new System.Drawing.Point(12, 9);
            this.labelPlu.Name = "labelPlu";
            this.labelPlu.Size = new System.Drawing.Size(84, 18);
            this.labelPlu.TabIndex = 0;
            this.labelPlu.Text = "PLU No";
            // 
            // listPlu
            // 
            this.listPlu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listPlu.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.listPlu.FullRowSelect = true;
            this.listPlu.HideSelection = false;
            this.listPlu.Location = new System.Drawing.Point(0, 133);
            this.listPlu.MultiSelect = false;
            this.listPlu.Name = "listPlu";
            this.listPlu.Size = new System.Drawing.Size(240, 542);
            this.listPlu.TabIndex = 4;
            this.listPlu.UseCompatibleStateImageBehavior = false;
            this.listPlu.View = System.Windows.Forms.View.Details;
            this.listPlu.SelectedIndexChanged += new System.EventHandler(this.listPlu_SelectedIndexChanged);
            this.listPlu.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listPlu_ColumnClick);
            this.listPlu.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listPlu_ColumnWidthChanging);
            this.listPlu.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listPlu_ItemDrag);
            // 
            // EditKeyboard_Extend
            // 
            this.ClientSize = new System.Drawing.Size(1006, 687);
            this.Controls.Add(this.listPlu);
            this.Controls.Add(this.panelPluSearch);
            this.Controls.Add(this.splitEditKeyboard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.Name = "EditKeyboard_Extend";
            this.Text = "Keyboard Presets";
            this.Load += new System.EventHandler(this.EditKeyboard_Extend_Load);
            this.Shown += new System.EventHandler(this.EditKeyboard_Extend_Shown);
            this.panelPluSearch.ResumeLayout(false);
            this.panelPluSearch.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The combo handlers are attached only after InitDeptGroupLists sets both combos to index
        /// 0, so initialisation does not rebuild the list twice more. RefreshListView already ran
        /// with both filters at -1.
        /// </summary>
        private void EditKeyboard_Extend_Load(object sender, EventArgs e)
        {
            this.m_aPluSummary = this.m_SlpClient.PluSummary;
            this.InitListViewColumnHeader();
            this.InitSearchFields();
            this.InitDeptGroupLists();
            this.RefreshListView();
            this.comboGroup.SelectedIndexChanged += new System.EventHandler(this.comboGroup_SelectedIndexChanged);
            this.comboDepartment.SelectedIndexChanged += new System.EventHandler(this.comboDepartment_SelectedIndexChanged);
            this.ShowEditKeyboardForm();
        }

        private void listPlu_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The Tag was set in InitListViewColumnHeader, so every column maps to a sort mode.
            PluListSortMode sortMode = (PluListSortMode)this.listPlu.Columns[e.Column].Tag;

            // A second click on the column that already sorts flips the direction, for example 1
            // to -1. A click on another column keeps the current direction and changes only the
            // column and mode.
            if (m_SortMode == sortMode)
            {
                m_nSortOrder *= -1;
            }
            else
            {
                this.m_nSortCol = e.Column;
                m_SortMode = sortMode;
            }

            try
            {
                ListView theSender = (ListView)sender;
                // Assigning a new comparer makes the ListView re-sort at once.
                theSender.ListViewItemSorter =
                    new PluListViewItemComparer(this.m_nSortCol, this.m_nSortOrder, m_SortMode);
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
            }
        }
        private void numTextPluNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            // While the field is empty there is no value to search for, so the current selection
            // stays.
            if (this.numTextPluNo.IsTextEmpty)
            {
                return;
            }

            // Finds the position of the PLU number column from the header tags, so the lookup does
            // not depend on column order.
            int nPluNo_ColIndex = 0;
            foreach (ColumnHeader colHeader in m_colHeaderRegValue)
            {
                if ((PluListSortMode)colHeader.Tag == PluListSortMode.PLUNUMBER)
                {
                    break;
                }
                nPluNo_ColIndex++;
            }

            // In ascending PLU number order this selects the first row whose number is at least the
            // typed value. For example, typing 15 with rows 10, 12, 20 selects 20. In descending
            // order it selects the first row whose number is at most the typed value. In any other
            // order only an exact match is selected.
            if (m_SortMode == PluListSortMode.PLUNUMBER)
            {
                for (int i = 0; i < this.listPlu.Items.Count; i++)
                {
                    // Parses the displayed text, which RefreshListViewItem fills from
                    // m_nPluNo.ToString().
                    int nRowPluNo = int.Parse(this.listPlu.Items[i].SubItems[nPluNo_ColIndex].Text);
                    if (m_nSortOrder > 0 ? nRowPluNo >= nValue : nRowPluNo <= nValue)
                    {
                        this.listPlu.Items[i].Selected = true;
                        return;
                    }
                }
            }
            else
            {
                string sValue = nValue.ToString();
                foreach (ListViewItem item in this.listPlu.Items)
                {
                    if (item.SubItems[nPluNo_ColIndex].Text.Equals(sValue))
                    {
                        item.Selected = true;
                        return;

                    }
                }
            }
        }
        /// <summary>
        /// Selects the first listed row whose POS code exactly matches the text, case and length
        /// included. The list itself is not filtered.
        /// </summary>
        private void textBoxPosCode_TextChanged(object sender, EventArgs e)
        {
            string sPosCode = this.textBoxPosCode.Text;
            foreach (ListViewItem item in this.listPlu.Items)
            {
                if (((PluSummary)item.Tag).m_sPosCode.Equals(sPosCode))
                {
                    item.Selected = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Index 0 is "all departments" and keeps the code at -1. For example, index 2 selects
        /// m_aDeptCodes[1].
        /// </summary>
        private void comboDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_nDeptCode = -1;
            int index = this.comboDepartment.SelectedIndex;
            if (index > 0 && index <= this.m_aDeptCodes.Count)
            {
                this.m_nDeptCode = (int)m_aDeptCodes[index - 1];
            }
            this.RefreshListView();
        }
        /// <summary>
        /// Uses the same index-to-code mapping as the department combo, based on m_aGroupCodes.
        /// </summary>
        private void comboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_nGroupCode = -1;
            int index = this.comboGroup.SelectedIndex;
            if (index > 0 && index <= this.m_aGroupCodes.Count)
            {
                this.m_nGroupCode = (int)m_aGroupCodes[index - 1];
            }
            this.RefreshListView();
        }
        /// <summary>
        /// Each edit re-runs the full search, because the description text is a list filter.
        /// </summary>
        private void textBoxDesc_TextChanged(object sender, EventArgs e)
        {
            this.m_sSearchString = this.textBoxDesc.Text;
            this.RefreshListView();
        }
        private void listPlu_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Cancelling every width change keeps the widths set in InitListViewColumnHeader
            // fixed.
            e.Cancel = true;
        }
        /// <summary>
        /// The list is single-select, so SelectedItems[0] is the only selected row. Its PLU values
        /// are copied into the search fields and the row is scrolled into view.
        /// </summary>
        private void listPlu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listPlu.SelectedItems.Count <= 0) 
            {
                return;
            }

            PluSummary item = (PluSummary)this.listPlu.SelectedItems[0].Tag;
            this.ChangeSearchItems(item);

            this.listPlu.SelectedItems[0].EnsureVisible();
        }

        private void EditKeyboard_Extend_Shown(object sender, EventArgs e)
        {
            // Focus is only arranged when the child form is active. The list gets focus if it has
            // rows, otherwise the first visible search field.
            if (null != this.ActiveMdiChild)
            {
                this.Activate();
                if (this.listPlu.Items.Count > 0)
                {
                    this.listPlu.Focus();
                }
                else if (this.numTextPluNo.Visible)
                {
                    this.numTextPluNo.Focus();
                }
                else
                {
                    this.textBoxDesc.Focus();
                }
            }
        }

        private void listPlu_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The drag payload is the ListViewItem itself; its Tag carries the PluSummary.
            listPlu.DoDragDrop((ListViewItem)e.Item, DragDropEffects.All);
        }
        public void EditKeyboard_MDIModeClose(object sender, MDIModeCloseEventArgs e)
        {
            // When this form is shown with ShowDialog, setting DialogResult closes it with the
            // child's result.
            this.DialogResult = e.DResult;
        }
        private void ShowEditKeyboardForm()
        {
            try
            {
                GC.Collect();
                // Docking with Fill and no border makes the child occupy the whole MDI client
                // area.
                this.m_EditKeyboard.MdiParent = this;
                this.m_EditKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_EditKeyboard.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.m_EditKeyboard.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.m_EditKeyboard.Show();
                // The close handler is attached after Show; the child's result only reaches this
                // form through it.
                this.m_EditKeyboard.MDIModeClose += new PresetExtendForm.MDIModeCloseEventHandler(EditKeyboard_MDIModeClose);

            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
            }
        }
        private void InitSearchFields()
        {
            try
            {
                // bShowKeycode and bShowGroup are fixed to false, so the POS code and group rows
                // are always hidden. Only the PLU number and department rows depend on the search
                // settings.
                bool bShowPluNo       = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting(PluSrcSettings.SrcSetting.SHOW_PLU);
                bool bShowKeycode     = false;
                bool bShowDepartment  = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting(PluSrcSettings.SrcSetting.SHOW_DEPARTMENT);
                bool bShowGroup       = false;

                // Each hidden row shifts the rows below it up by one slot, bottom row first. Each
                // control takes the Top of the row above before that row moves. For example, with
                // the PLU row hidden, Description moves to Group's old top 82, and Group moves to
                // Department's 54.
                if (!bShowPluNo)
                {
                    this.labelPlu.Visible = false;
                    this.numTextPluNo.Visible = false;

                    // move lower search fields up
                    this.labelDescription.Top = this.labelGroup.Top;
                    this.textBoxDesc.Top = this.comboGroup.Top;
                    this.labelGroup.Top = this.labelDept.Top;
                    this.comboGroup.Top = this.comboDepartment.Top;
                    this.labelDept.Top = this.labelPosCode.Top;
                    this.comboDepartment.Top = this.textBoxPosCode.Top;
                    this.labelPosCode.Top = this.labelPlu.Top;
                    this.textBoxPosCode.Top = this.numTextPluNo.Top;
                }

                if (!bShowKeycode)
                {
                    this.labelPosCode.Visible = false;
                    this.textBoxPosCode.Visible = false;

                    // move lower search fields up
                    this.labelDescription.Top = this.labelGroup.Top;
                    this.textBoxDesc.Top = this.comboGroup.Top;
                    this.labelGroup.Top = this.labelDept.Top;
                    this.comboGroup.Top = this.comboDepartment.Top;
                    this.labelDept.Top = this.labelPosCode.Top;
                    this.comboDepartment.Top = this.textBoxPosCode.Top;
                }

                if (!bShowDepartment)
                {
                    this.labelDept.Visible = false;
                    this.comboDepartment.Visible = false;

                    // move lower search fields up
                    this.labelDescription.Top = this.labelGroup.Top;
                    this.textBoxDesc.Top = this.comboGroup.Top;
                    this.labelGroup.Top = this.labelDept.Top;
                    this.comboGroup.Top = this.comboDepartment.Top;
                }

                if (!bShowGroup)
                {
                    this.labelGroup.Visible = false;
                    this.comboGroup.Visible = false;
                    this.labelDescription.Top = this.labelGroup.Top;
                    this.textBoxDesc.Top = this.comboGroup.Top;
                }

                // The panel shrinks to end 5 pixels below the description box, which is always the
                // last visible row. The list starts right under the panel and fills the rest of
                // the form, less a 55 pixel margin.
                this.panelPluSearch.Height = this.textBoxDesc.Bottom + m_nMargin_text;
                this.listPlu.Top = this.panelPluSearch.Bottom;
                this.listPlu.Height = this.Height - this.panelPluSearch.Height - m_nMargin_Panel;

                this.Text = this.Text + " - " + this.m_SlpClient.GetDBName;
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
            }
        }
        /// <summary>
        /// Column 0 of each name table row is the code and column 4 is the name. Only the first
        /// line of a name is shown, taken by GetNextLineText from index 0. If the department table
        /// cannot be read, the method returns before loading groups, so the group combo stays
        /// empty.
        /// </summary>
        private void InitDeptGroupLists()
        {
            try
            {
                SlpDbTable table = this.m_SlpClient.GetTable(SlpDataTableId.SLP_TBLID_DEPTNAME);
                DataTable dt;
                SlpErrCode errCode = table.Get(out dt);
                if (errCode != SlpErrCode.CMD_OK)
                {
                    ClientUtils.ShowErrorMessage(errCode);
                    return;
                }
                this.comboDepartment.Items.Add(ResourceManage.GetString("TitleAllDepartments"));
                foreach (DataRow row in dt.Rows)
                {
                    int num = table.GetNumericValue(row, 0);
                    // Departments the user profile does not permit are left out of both the combo
                    // and m_aDeptCodes, so the two stay aligned.
                    if (this.m_SlpClient.m_UserSettings.IsPermittedDeptByProfile((long)num))
                    {
                        this.m_aDeptCodes.Add(num);

                        string sName = table.GetStringValue(row, 4);
                        char[] splitted = sName.ToCharArray();
                        int differenceIndex = 0;
                        sName = SlpDescTextUtils.GetNextLineText(splitted, ref differenceIndex);
                        this.comboDepartment.Items.Add(sName);
                    }
                }
                // Index 0 selects the "all" entry; the combo handlers are not yet attached at this
                // point.
                this.comboDepartment.SelectedIndex = 0;
                table = this.m_SlpClient.GetTable(SlpDataTableId.SLP_TBLID_GROUPNAME);
                errCode = table.Get(out dt);
                if (errCode != SlpErrCode.CMD_OK)
                {
                    ClientUtils.ShowErrorMessage(errCode);
                    return;
                }
                this.comboGroup.Items.Add(ResourceManage.GetString("TitleAllGroups"));
                foreach (DataRow row2 in dt.Rows)
                {
                    // Groups are not checked against the user profile; every row is added.
                    this.m_aGroupCodes.Add(table.GetNumericValue(row2, 0));

                    string sName = table.GetStringValue(row2, 4);
                    char[] splitted = sName.ToCharArray();
                    int differenceIndex = 0;
                    sName = SlpDescTextUtils.GetNextLineText(splitted, ref differenceIndex);
                    this.comboGroup.Items.Add(sName);
                }
                this.comboGroup.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
            }
        }
        private void InitListViewColumnHeader()
        {
            SlpField fieldInfo;
            ColumnHeader header1;

            int nColWidthTotal = 0;

            fieldInfo = SlpClient.m_Setup.m_aPluFields.GetSlpField(PluField.PLU_NO);
            header1 = new ColumnHeader();
            header1.Text = fieldInfo.m_sName;
            header1.TextAlign = HorizontalAlignment.Left;
            // The PLU column is 70 pixels wide. The description column takes the list width less
            // 70 and a further 10 pixels.
            header1.Width = 70;
            nColWidthTotal = header1.Width;
            header1.Tag = PluListSortMode.PLUNUMBER;
            m_colHeaderRegValue.Add(header1);
            // The initial sort is ascending by PLU number, with m_nSortCol 0 and m_nSortOrder 1.
            m_SortMode = PluListSortMode.PLUNUMBER;

            fieldInfo = SlpClient.m_Setup.m_aPluFields.GetSlpField(PluField.DESC_LINE_1);
            header1 = new ColumnHeader();
            header1.Text = fieldInfo.m_sName;
            header1.TextAlign = HorizontalAlignment.Left;
            header1.Width = listPlu.Width - nColWidthTotal - 10;
            header1.Tag = PluListSortMode.DEFAULT;
            m_colHeaderRegValue.Add(header1);

            ColumnHeader[] cols = m_colHeaderRegValue.ToArray();
            this.listPlu.Columns.AddRange(cols);
        }
        /// <summary>
        /// Filters and then rebuilds the rows. If any rows remain, the first one is selected, and
        /// its values are written into the search fields directly.
        /// </summary>
        private void RefreshListView()
        {
            this.DoSearch();
            this.RefreshListViewItem();

            if (this.listPlu.Items.Count > 0)
            {
                // The selection handler is detached here, so selecting the first row neither
                // scrolls the list nor runs twice; ChangeSearchItems is then called explicitly.
                this.listPlu.SelectedIndexChanged -= new System.EventHandler(this.listPlu_SelectedIndexChanged);
                this.listPlu.Items[0].Selected = true;
                this.listPlu.SelectedIndexChanged += new System.EventHandler(this.listPlu_SelectedIndexChanged);
                PluSummary item = (PluSummary)this.listPlu.SelectedItems[0].Tag;
                this.ChangeSearchItems(item);
            }
        }

        private void DoSearch()
        {
            // Without summaries the previous hit list is kept, and RefreshListViewItem rebuilds
            // the rows from it.
            if (this.m_aPluSummary == null)
            {
                return;
            }

            try
            {
                this.m_aHitList.Clear();

                // Escape turns the typed text into a literal, case-insensitive substring match.
                // For example, "ham" matches "Smoked HAM", and "1.5" matches only a literal dot.
                System.Text.RegularExpressions.Regex pluRegex = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(this.m_sSearchString), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

                bool bHit;
                foreach (PluSummary item in this.m_aPluSummary)
                {
                    bHit = true;
                    // A PLU is kept only if it passes every active filter: department, then group,
                    // then description. A code of -1 or empty text turns that filter off.
                    if (this.m_nDeptCode >= 0 && item.m_nDeptCode != this.m_nDeptCode)
                    {
                        bHit = false;
                    }
                    else if (this.m_nGroupCode >= 0 && item.m_nGroupCode != this.m_nGroupCode)
                    {
                        bHit = false;
                    }
                    else if (this.m_sSearchString != "" && !pluRegex.IsMatch(item.m_sDescLine1))
                    {
                        bHit = false;
                    }

                    if (bHit)
                    {
                        this.m_aHitList.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN, e.Message);
            }
        }
        private void RefreshListViewItem()
        {
            // BeginUpdate and EndUpdate enclose the clear and refill, so the rows are redrawn
            // once. EndUpdate runs even if adding rows fails.
            this.listPlu.BeginUpdate();
            this.listPlu.Items.Clear();

            try
            {
                foreach (PluSummary item in this.m_aHitList)
                {
                    ListViewItem newItem;

                    newItem = new ListViewItem(new string[] {item.m_nPluNo.ToString(),
                                                   item.m_sDescLine1});

                    // The Tag holds the PluSummary, which the POS code search, the selection
                    // handler and drag and drop read back.
                    newItem.Tag = item;
                    this.listPlu.Items.Add(newItem);
                }

                // Reapplying the current comparer sorts the new rows the same way as before the
                // refresh.
                this.listPlu.ListViewItemSorter =
                    new PluListViewItemComparer(this.m_nSortCol, this.m_nSortOrder, m_SortMode);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN, e.Message);
            }

            this.listPlu.EndUpdate();
        }

        /// <summary>
        /// Each field is written only if it lacks focus, so text the user is typing is not
        /// overwritten. The field's handler is detached during the write. Without that, writing the
        /// description would set the search string to that item's description and re-filter the
        /// list.
        /// </summary>
        private void ChangeSearchItems(PluSummary Item)
        {
            if (!this.textBoxDesc.Focused)
            {
                this.textBoxDesc.TextChanged -= new System.EventHandler(this.textBoxDesc_TextChanged);
                this.textBoxDesc.Text = Item.m_sDescLine1;
                this.textBoxDesc.TextChanged += new System.EventHandler(this.textBoxDesc_TextChanged);
            }

            if (!this.numTextPluNo.ContainsFocus)
            {
                this.numTextPluNo.ValueChanged -= new NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
                // The PLU number is narrowed to int for NumValue.
                this.numTextPluNo.NumValue = (int)Item.m_nPluNo;
                this.numTextPluNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
            }

            if (!this.textBoxPosCode.Focused)
            {
                this.textBoxPosCode.TextChanged -= new System.EventHandler(this.textBoxPosCode_TextChanged);
                this.textBoxPosCode.Text = Item.m_sPosCode;
                this.textBoxPosCode.TextChanged += new System.EventHandler(this.textBoxPosCode_TextChanged);
            }
        }
    }
}

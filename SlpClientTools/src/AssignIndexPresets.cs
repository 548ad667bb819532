/*
 * Shows a two-tab dialog for managing presets and assigning them to scales. One tab lists the rows
 * of m_dataTable, kept in m_aKbdRows, and the list control calls back into GetItemData, DoAdd,
 * DoEdit and DoDelete. The other tab has one combo per qualifying scale, and choosing an entry
 * assigns that preset through m_SlpClient. The caller must set m_SlpClient, m_table, m_dataTable
 * and m_tableKeyboardKeys before Load, because the key table decides between index mode and
 * category mode. Add and edit open EditIndexPreset in the MDI parent, wait for it to close, then
 * save the preset and its key rows, send the record to the scale and refresh the combos.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    public class AssignIndexPresets : FormEx
    {
        private System.Windows.Forms.TabPage tabPageKeyboards;
        /// <summary>
        /// Client used for update-support checks, change logging, sending records to the scale and
        /// assigning presets; Load and every action read it, so it must be set before the form
        /// loads.
        /// </summary>
        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
        /// <summary>
        /// Preset table; its m_nTableIdx becomes the list's DataTableId and the table id passed to
        /// SendToScale, and its field accessors read names and preset numbers from rows.
        /// </summary>
        public Teltavik.Slp.ScaleDb.SlpDbTable m_table;
        /// <summary>
        /// In-memory preset rows; adds go in here before m_table.Update, and deletes take the row
        /// out here before the store record is deleted.
        /// </summary>
        public System.Data.DataTable m_dataTable;
        /// <summary>
        /// Non-deleted rows of m_dataTable in comparer order; list item n is m_aKbdRows[n] and
        /// combo item k is m_aKbdRows[k-1], so every path that changes the rows must keep this list
        /// in step.
        /// </summary>
        private ArrayList m_aKbdRows = new ArrayList();

        /// <summary>
        /// Key table whose m_nTableIdx picks the mode through IsUseIndexKeys; ShowFormIndex casts
        /// it to IndexKeyTable and ShowFormCategory to CategoryKeyTable, so it must be the matching
        /// type for the mode.
        /// </summary>
        public Teltavik.Slp.ScaleDb.SlpDbTable m_tableKeyboardKeys;
        /// <summary>
        /// Set by DoAdd (true) and DoEdit (false) just before the editor opens; passed to the edit
        /// form, and read again after it closes to decide whether a save may go ahead without
        /// update support.
        /// </summary>
        private bool m_bIsAddNew = false;
        /// <summary>
        /// Column ids for the preset number and the preset name within m_table rows; Load sets them
        /// to 0 and 1 in both modes.
        /// </summary>
        private int m_nKeyboardNoFieldId = 0;
        private int m_nKeyboardNameFieldId = 1;
        private Teltavik.Slp.UI.WinControls.TabEx tabControl1;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;

        private TabPage tabPageScales;
        private SelectionListControl selectionListKeyboards;
        /// <summary>
        /// Combos in the order InitScalePage built them, so index i here pairs with m_aScales[i].
        /// </summary>
        private ArrayList m_aScaleKbdCtrls = new ArrayList();
        /// <summary>
        /// Scales shown on the assign tab and checked for in-use status; RefreshScaleSetup clears
        /// and refills it.
        /// </summary>
        public ArrayList m_aScales = new ArrayList();

        private System.Windows.Forms.Panel panelScaleList;

        private LabelTitleEx labelScale;
        private LabelTitleEx labelKeyboard;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Wires the list control: a name column and a status column, each filled by GetItemData,
        /// and the four delegates that send list actions back to this form.
        /// </summary>
        public AssignIndexPresets()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent because it works on the controls that
            // InitializeComponent creates.
            ResourceManage.ChangeControlText(Controls);

            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(50, ResourceManage.GetString("TitleName")));
            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(24, ResourceManage.GetString("TitleStatus")));

            selectionListKeyboards.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionListKeyboards.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionListKeyboards.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionListKeyboards.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignIndexPresets));
            this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
            this.tabPageKeyboards = new System.Windows.Forms.TabPage();
            this.selectionListKeyboards = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageScales = new System.Windows.Forms.TabPage();
            this.panelScaleList = new System.Windows.Forms.Panel();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelKeyboard = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.tabControl1.SuspendLayout();
            this.tabPageKeyboards.SuspendLayout();
            this.tabPageScales.SuspendLayout();
            this.panelScaleList.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageKeyboards);
            this.tabControl1.Controls.Add(this.tabPageScales);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 16);
            this.tabControl1.Location = new System.Drawing.Point(8, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(732, 685);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageKeyboards
            // 
            this.tabPageKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageKeyboards.Controls.Add(this.selectionListKeyboards);
            this.tabPageKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageKeyboards.Location = new System.Drawing.Point(4, 20);
            this.tabPageKeyboards.Name = "tabPageKeyboards";
            this.tabPageKeyboards.Size = new System.Drawing.Size(724, 661);
            this.tabPageKeyboards.TabIndex = 0;
            this.tabPageKeyboards.Text = "Index Presets";
            // 
            // selectionListKeyboards
            // 
            this.selectionListKeyboards.AllowChangeRecord = false;
            this.selectionListKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionListKeyboards.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET;
            this.selectionListKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionListKeyboards.IsShowRecordCount = false;
            this.selectionListKeyboards.Location = new System.Drawing.Point(4, 6);
            this.selectionListKeyboards.Name = "selectionListKeyboards";
            this.selectionListKeyboards.Size = new System.Drawing.Size(720, 646);
            this.selectionListKeyboards.TabIndex = 0;
            // 
            // tabPageScales
            // 
            this.tabPageScales.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageScales.Controls.Add(this.panelScaleList);
            this.tabPageScales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageScales.Location = new System.Drawing.Point(4, 20);
            this.tabPageScales.Name = "tabPageScales";
            this.tabPageScales.Size = new System.Drawing.Size(724, 661);
            this.tabPageScales.TabIndex = 1;
            this.tabPageScales.Text = "Assign to Scales";
            // 
            // panelScaleList
            // 
            this.panelScaleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScaleList.AutoScroll = true;
            this.panelScaleList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelScaleList.Controls.Add(this.labelScale);
            this.panelScaleList.Controls.Add(this.labelKeyboard);
            this.panelScaleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelScaleList.Location = new System.Drawing.Point(13, 15);
            this.panelScaleList.Name = "panelScaleList";
            this.panelScaleList.Size = new System.Drawing.Size(698, 630);
            this.panelScaleList.TabIndex = 0;
            // 
            // labelScale
            // 
            this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelScale.Location = new System.Drawing.Point(8, 5);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(270, 22);
            this.labelScale.TabIndex = 0;
            this.labelScale.Text = "Scale";
            // 
            // labelKeyboard
            // 
            this.labelKeyboard.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelKeyboard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelKeyboard.Location = new System.Drawing.Point(280, 5);
            this.labelKeyboard.Name = "labelKeyboard";
            this.labelKeyboard.Size = new System.Drawing.Size(175, 22);
            this.labelKeyboard.TabIndex = 0;
            this.labelKeyboard.Text = "Index Presets";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(673, 667);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(61, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&Close";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Visible = false;
            // 
            // AssignIndexPresets
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(749, 692);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignIndexPresets";
            this.ShowInTaskbar = false;
            this.Text = "Index Presets";
            this.Load += new System.EventHandler(this.AssignKeyboards_Load);
            this.Shown += new System.EventHandler(this.AssignIndexPresets_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageKeyboards.ResumeLayout(false);
            this.tabPageScales.ResumeLayout(false);
            this.panelScaleList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region
        private bool IsUseIndexKeys
        {
            get
            {
                // Which key table m_tableKeyboardKeys wraps decides the mode: index keys for the
                // index key table, category keys for every other table.
                return m_tableKeyboardKeys.m_nTableIdx == (int)SlpDataTableId.SLP_TBL_ID_KEY_INDEX1;
            }
        }

        private bool SysTypeExist(SlpScaleModel nModel)
        {
            foreach (SlpScaleDef scaleDef in m_aScales)
            {
                if (scaleDef.m_nModel == nModel)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call. Deleted rows are skipped, since ADO.NET
        /// throws when the current values of a deleted row are read. DoAdd's gap search expects
        /// this order to rise by record number.
        /// </summary>
        private void InitKbdRows()
        {
            m_aKbdRows.Clear();

            foreach (DataRow row in m_dataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    m_aKbdRows.Add(row);
            }

            m_aKbdRows.Sort(new DbRowComparer(m_table));
        }

        /// <summary>
        /// Selects the item whose preset number equals the scale's preset id for the current mode.
        /// Example: rows numbered 1, 2 and 5 give items [none, 1, 2, 5]; a scale id of 5 selects
        /// item 3. An id of 0, or one that matches no row, leaves item 0 selected; if several rows
        /// match, the last one wins.
        /// </summary>
        private void RefreshComboBox(ComboBoxEx comboBox, SlpScaleDef scale)
        {
            // Unhook the handler while refilling, so setting SelectedIndex here does not assign a
            // preset to the scale.
            comboBox.SelectedIndexChanged -= new EventHandler(comboScaleKbd_SelectedIndexChanged);
            comboBox.Items.Clear();
            // Item 0 is the "no preset" entry, so combo item k maps to m_aKbdRows[k-1];
            // comboScaleKbd_SelectedIndexChanged relies on this offset.
            comboBox.Items.Add(ResourceManage.GetString("TitleNoKbdAssigned"));
            comboBox.SelectedIndex = 0;
            int i;

            // Combo position of the current row, always i + 1 because of the leading no-preset
            // item.
            int nItemIdx = 1;

            for (i = 0; i < m_aKbdRows.Count; i++)
            {
                DataRow row = (DataRow)m_aKbdRows[i];
                comboBox.Items.Add(m_table.GetStringValue(row, m_nKeyboardNameFieldId));

                if (IsUseIndexKeys)
                {
                    if (scale.m_nIndexPresetId == m_table.GetNumericValue(row, m_nKeyboardNoFieldId))
                        comboBox.SelectedIndex = nItemIdx;
                }
                else
                {
                    if (scale.m_nCategoryPresetId == m_table.GetNumericValue(row, m_nKeyboardNoFieldId))
                        comboBox.SelectedIndex = nItemIdx;
                }

                nItemIdx++;
            }

            // Rehooking restores user-driven assignment. Because InitScalePage hooks the handler
            // before calling this method, the remove-then-add leaves exactly one subscription per
            // combo.
            comboBox.SelectedIndexChanged += new EventHandler(comboScaleKbd_SelectedIndexChanged);
        }

        /// <summary>
        /// Adds a label and a combo per scale under the two header labels. With 22-pixel labels
        /// starting at y 5, nVertSpace is 27, so rows sit at y 32, 59, 86 and so on. Each call
        /// appends new controls and new m_aScaleKbdCtrls entries, so it belongs in Load only;
        /// m_aScales and m_aKbdRows must be filled first.
        /// </summary>
        private void InitScalePage()
        {
            LabelTitleEx label;
            ComboBoxEx comboBox;
            int nVertSpace = labelScale.Size.Height + 5;
            int nYPos = labelScale.Location.Y + nVertSpace;
            int i;

            for (i = 0; i < m_aScales.Count; i++)
            {
                SlpScaleDef scale = (SlpScaleDef)m_aScales[i];

                label = new LabelTitleEx();
                label.Location = new Point(labelScale.Location.X, nYPos);
                label.Size = labelScale.Size;
                label.Text = scale.m_sName;
                panelScaleList.Controls.Add(label);

                comboBox = new ComboBoxEx();
                comboBox.Location = new Point(labelKeyboard.Location.X, nYPos);
                // The combo is 1.5 times the header label's width, rounded down; a 175-pixel label
                // gives 262.
                int nwidth = int.Parse(Math.Floor(labelKeyboard.Size.Width * 1.5M).ToString());
                comboBox.Size = new Size(nwidth, labelKeyboard.Size.Height);
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.SelectedIndexChanged += new EventHandler(comboScaleKbd_SelectedIndexChanged);

                // The combo is editable only when the client reports update support for the key
                // table of the current mode; otherwise it still shows the current assignment.
                if (IsUseIndexKeys)
                {
                    comboBox.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBL_ID_KEY_INDEX1);
                }
                else
                {
                    comboBox.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1);
                }

                SlpUtils.ModifyFonts(comboBox);

                RefreshComboBox(comboBox, scale);
                panelScaleList.Controls.Add(comboBox);

                // Added at the same position i as its scale, which both
                // comboScaleKbd_SelectedIndexChanged and RefreshScalePage rely on.
                m_aScaleKbdCtrls.Add(comboBox);

                nYPos += nVertSpace;
            }
        }

        /// <summary>
        /// Reselects and refills the existing combos from the current scale definitions and
        /// m_aKbdRows, picking up added, renamed or removed presets. It never creates or removes
        /// combos, so scales added to m_aScales later get no combo.
        /// </summary>
        private void RefreshScalePage()
        {
            for (int i = 0; i < m_aScales.Count; i++)
            {
                // Stops at the number of combos built, since m_aScales can be reloaded after the
                // page was created.
                if (i >= m_aScaleKbdCtrls.Count)
                    break;

                // The type test guards the cast; anything other than ComboBoxEx is left alone.
                if (m_aScaleKbdCtrls[i] is ComboBoxEx)
                {
                    ComboBoxEx comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
                    SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
                    RefreshComboBox(comboBox, scale);
                }
            }
        }

        private void EditIndexPreset_FormClosed(object sender, EventArgs e)
        {
            EditIndexPreset editForm = (EditIndexPreset)sender;
        }

        /// <summary>
        /// Adds a record when row is null (nRecNo is the new number and nIdx its position in
        /// m_aKbdRows), otherwise edits row. Returns false when the key rows cannot be read, no MDI
        /// parent exists, or the editor closes without OK. It returns true after a save, for an
        /// edit without update support, and also after an exception has been logged and reported.
        /// </summary>
        public bool ShowFormIndex(System.Data.DataRow row, long nRecNo, int nIdx)
        {
            EditIndexPreset editForm = new EditIndexPreset();

            try
            {
                DataTable dataTableKeys;

                // first... get the keyboard key data;
                if (m_tableKeyboardKeys.GetChildRows(nRecNo, out dataTableKeys) != 0 || dataTableKeys == null)
                    return false;

                DataRow rowKeyboardKey;
                int nKeyIndex = 0;

                // One slot per key position, 0 to 35; the editor fills slots by key index, and a
                // stored key whose index falls outside this range is dropped.
                for (int i = 0; i < 36; i++)
                {
                    editForm.m_aKbdKeyRows.Add(null);
                }

                // The editor works on a detached copy made from m_dataTable, so a cancelled edit
                // leaves the stored row unchanged; the copy goes back into the table, or into row,
                // only after OK.
                DataRow dataRowQuantity = m_dataTable.NewRow();

                if (row == null)
                {
                    // A new record takes default values for nRecNo, and the key table fills the
                    // default key rows straight into the slots.
                    m_table.SetDefaults(dataRowQuantity, nRecNo);
                    ((Teltavik.Slp.SlpApp.IndexKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(
                        dataTableKeys, editForm.m_aKbdKeyRows, (int)nRecNo);
                }
                else
                {
                    m_table.CopyRowValues(dataRowQuantity, row);

                    foreach (DataRow keyRow in dataTableKeys.Rows)
                    {
                        // Each stored key is copied into a detached row, so the editor never
                        // changes dataTableKeys rows directly; field 1 holds the key index used as
                        // the slot number.
                        rowKeyboardKey = dataTableKeys.NewRow();
                        m_tableKeyboardKeys.CopyRowValues(rowKeyboardKey, keyRow);
                        nKeyIndex = m_tableKeyboardKeys.GetNumericValue(rowKeyboardKey, 1);

                        if (0 <= nKeyIndex && nKeyIndex < 36)
                            editForm.m_aKbdKeyRows[nKeyIndex] = rowKeyboardKey;
                    }
                }

                // initialize the form 
                editForm.m_SlpClient = m_SlpClient;
                editForm.m_dataRowKeyboard = dataRowQuantity;
                editForm.m_tableKeyboard = m_table;
                editForm.m_tableKeyboardKeys = m_tableKeyboardKeys;
                editForm.m_dataTableKeys = dataTableKeys;
                editForm.m_dataTableKeyboard = m_dataTable;
                editForm.m_bIsAddNew = m_bIsAddNew;
                editForm.bIsCancel = false;

                // The editor opens as a sibling MDI child under this form's parent.
                editForm.MdiParent = MdiParent;
                editForm.FormClosed += new FormClosedEventHandler(EditIndexPreset_FormClosed);

                // A parent that is not an IParentForm makes the cast throw, which the catch below
                // reports; a null parent is reported here instead.
                IParentForm theParent = (IParentForm)this.MdiParent;

                if (theParent == null)
                {
                    ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_INTERNAL_ERROR);
                    return false;
                }

                theParent.ShowNextForm(editForm);

                // Block here until the edit form closes, pumping messages so the MDI parent stays
                // responsive; everything below relies on the edit form's DialogResult and its
                // edited key rows.
                while (editForm.IsFormClosed == false)
                {
                    System.Threading.Thread.Sleep(2);
                    Application.DoEvents();
                }

                // Any result other than OK discards every change, including the detached copies.
                if (editForm.DialogResult != DialogResult.OK)
                {
                    return false;
                }

                // When the scale cannot take updates for this table, an edit still returns true
                // without saving anything; only an add goes on to be stored.
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBL_ID_KEY_INDEX1) && !m_bIsAddNew)
                    return true;

                if (row == null)
                {
                    // The addition is logged before the row goes into the table, and the update at
                    // 467 is logged before the values are copied back.
                    m_SlpClient.LogAddition(m_table, nRecNo);

                    m_dataTable.Rows.Add(dataRowQuantity);

                    // Insert at the gap position DoAdd found, so m_aKbdRows stays in record-number
                    // order without a re-sort; an index past the end appends.
                    if (nIdx < m_aKbdRows.Count)
                        m_aKbdRows.Insert(nIdx, dataRowQuantity);
                    else
                        m_aKbdRows.Add(dataRowQuantity);
                }
                else
                {
                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    // An edit copies the approved values into the original row, so that row keeps
                    // its place in m_dataTable and in m_aKbdRows.
                    m_table.CopyRowValues(row, dataRowQuantity);
                }

                // Index presets replace their key rows wholesale: every existing key row is marked
                // deleted, then only the non-null slots from the edit form are added back, so a
                // slot cleared in the editor drops its key.
                foreach (DataRow keyRow in dataTableKeys.Rows)
                {
                    keyRow.Delete();
                }

                foreach (DataRow keyRow in editForm.m_aKbdKeyRows)
                {
                    if (keyRow != null)
                        dataTableKeys.Rows.Add(keyRow);
                }

                // The preset row is saved before its key rows, and both before the send, so the
                // scale receives the record with its keys already stored under nRecNo.
                m_table.Update(m_dataTable);

                m_tableKeyboardKeys.UpdateChildRows(nRecNo, dataTableKeys);

                m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

                // Combos are rebuilt so a new or renamed preset shows up at once in every scale's
                // list.
                RefreshScalePage();

                if (editForm.bIsCancel)
                    theParent.ReturnForm();
            }
            catch (Exception excp)
            {
                AppLogic.SlpClient.m_EventLog.LogException(excp);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_INTERNAL_ERROR, excp.Message);
            }

            return true;
        }


        private void EditCategoryPreset_FormClosed(object sender, EventArgs e)
        {
            EditIndexPreset editForm = (EditIndexPreset)sender;
        }

        /// <summary>
        /// Follows the same flow as ShowFormIndex but with 12 key slots, CategoryKeyTable defaults,
        /// the category update-support check and a merge save. Its return values match
        /// ShowFormIndex, including true after a reported exception.
        /// </summary>
        public bool ShowFormCategory(System.Data.DataRow row, long nRecNo, int nIdx)
        {
            EditIndexPreset editForm = new EditIndexPreset();

            try
            {
                DataTable dataTableKeys;

                // first... get the keyboard key data;
                if (m_tableKeyboardKeys.GetChildRows(nRecNo, out dataTableKeys) != 0 || dataTableKeys == null)
                    return false;

                DataRow rowKeyboardKey;
                int nKeyIndex = 0;

                // One slot per key position, 0 to 11; the editor fills slots by key index, and a
                // stored key whose index falls outside this range is dropped.
                for (int i = 0; i < 12; i++)
                {
                    editForm.m_aKbdKeyRows.Add(null);
                }

                DataRow dataRowQuantity = m_dataTable.NewRow();

                if (row == null)
                {
                    m_table.SetDefaults(dataRowQuantity, nRecNo);
                    ((Teltavik.Slp.SlpApp.CategoryKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(
                        dataTableKeys, editForm.m_aKbdKeyRows, (int)nRecNo);
                }
                else
                {
                    m_table.CopyRowValues(dataRowQuantity, row);

                    foreach (DataRow keyRow in dataTableKeys.Rows)
                    {
                        rowKeyboardKey = dataTableKeys.NewRow();
                        m_tableKeyboardKeys.CopyRowValues(rowKeyboardKey, keyRow);
                        nKeyIndex = m_tableKeyboardKeys.GetNumericValue(rowKeyboardKey, 1);

                        if (0 <= nKeyIndex && nKeyIndex < 12)
                            editForm.m_aKbdKeyRows[nKeyIndex] = rowKeyboardKey;
                    }
                }

                // initialize the form 
                editForm.m_SlpClient = m_SlpClient;
                editForm.m_dataRowKeyboard = dataRowQuantity;
                editForm.m_tableKeyboard = m_table;
                editForm.m_tableKeyboardKeys = m_tableKeyboardKeys;
                editForm.m_dataTableKeys = dataTableKeys;
                editForm.m_dataTableKeyboard = m_dataTable;
                editForm.m_bIsAddNew = m_bIsAddNew;
                editForm.bIsCancel = false;

                editForm.MdiParent = MdiParent;
                editForm.FormClosed += new FormClosedEventHandler(EditCategoryPreset_FormClosed);

                IParentForm theParent = (IParentForm)this.MdiParent;

                if (theParent == null)
                {
                    ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_INTERNAL_ERROR);
                    return false;
                }

                theParent.ShowNextForm(editForm);

                // Block here until the edit form closes, pumping messages so the MDI parent stays
                // responsive; everything below relies on the edit form's DialogResult and its
                // edited key rows.
                while (editForm.IsFormClosed == false)
                {
                    System.Threading.Thread.Sleep(2);
                    Application.DoEvents();
                }

                if (editForm.DialogResult != DialogResult.OK)
                {
                    return false;
                }

                // When the scale cannot take updates for this table, an edit still returns true
                // without saving anything; only an add goes on to be stored.
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1) && !m_bIsAddNew)
                    return true;

                if (row == null)
                {
                    m_SlpClient.LogAddition(m_table, nRecNo);

                    m_dataTable.Rows.Add(dataRowQuantity);

                    // Insert at the gap position DoAdd found, so m_aKbdRows stays in record-number
                    // order without a re-sort; an index past the end appends.
                    if (nIdx < m_aKbdRows.Count)
                        m_aKbdRows.Insert(nIdx, dataRowQuantity);
                    else
                        m_aKbdRows.Add(dataRowQuantity);
                }
                else
                {
                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    m_table.CopyRowValues(row, dataRowQuantity);
                }

                // Category presets merge instead of replacing: a key row whose key index already
                // exists overwrites that row's values, otherwise it is added. A slot emptied in
                // the editor drops its stored key below.
                foreach (DataRow keyRow in editForm.m_aKbdKeyRows)
                {
                    nKeyIndex = m_tableKeyboardKeys.GetNumericValue(keyRow, 1);

                    if (keyRow != null)
                    {
                        DataRow existingKeyRow = null;

                        // Linear search for the first stored key row with the same key index; a
                        // slot's row is copied over a match instead of being added as a second row
                        // for that index.
                        foreach (DataRow existingKeyRowExistingKeyRow in dataTableKeys.Rows)
                        {
                            if (nKeyIndex == m_tableKeyboardKeys.GetNumericValue(existingKeyRowExistingKeyRow, 1))
                            {
                                existingKeyRow = existingKeyRowExistingKeyRow;
                                break;
                            }
                        }

                        if (existingKeyRow != null)
                        {
                            m_tableKeyboardKeys.CopyRowValues(existingKeyRow, keyRow);
                        }
                        else
                        {
                            dataTableKeys.Rows.Add(keyRow);
                        }
                    }
                }

                // Second pass over the stored rows. Example: stored keys 0, 3 and 7, and an editor
                // that leaves slots 0 and 7 filled: rows 0 and 7 were overwritten above and row 3
                // is deleted here.
                foreach (DataRow keyRow in dataTableKeys.Rows)
                {
                    nKeyIndex = m_tableKeyboardKeys.GetNumericValue(keyRow, 1);

                    if (0 <= nKeyIndex && nKeyIndex < 12 && editForm.m_aKbdKeyRows[nKeyIndex] == null)
                        keyRow.Delete();
                }

                // Same order as the index path: preset row, then key rows under nRecNo, then the
                // send to the scale.
                m_table.Update(m_dataTable);

                m_tableKeyboardKeys.UpdateChildRows(nRecNo, dataTableKeys);

                m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

                RefreshScalePage();

                if (editForm.bIsCancel)
                    theParent.ReturnForm();
            }
            catch (Exception excp)
            {
                AppLogic.SlpClient.m_EventLog.LogException(excp);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_INTERNAL_ERROR, excp.Message);
            }

            return true;
        }

        /// <summary>
        /// Refills m_aScales from the scale setup, keeping only scales that pass both filters. The
        /// combos stay matched by position, so the filtered order must stay the same as when
        /// InitScalePage ran.
        /// </summary>
        private void RefreshScaleSetup()
        {
            object settings;

            m_SlpClient.GetSetupObject(SlpSetupType.SCALE, false, out settings);

            m_aScales.Clear();

            foreach (SlpScaleDef scale in ((SlpScaleSettings)settings).m_aScaleDefs)
            {
                if (!m_SlpClient.IsScaleAssignedToDb(scale.m_nId))
                    continue;

                // Only scales of this model and assigned to the current database can be given
                // presets.
                if (scale.m_nModel != SlpScaleModel.K10)
                    continue;


                m_aScales.Add(scale);
            }
        }

        /// <summary>
        /// Assigns preset nIndexId to one scale through the index or category call for the current
        /// mode; 0 clears the assignment. A read-only error shows the locked-scales message, and
        /// any other error is logged and shown with the server text. Both failures return false and
        /// leave scaleDef unchanged.
        /// </summary>
        private bool AssignIndexToScale(SlpScaleDef scaleDef, int nIndexId)
        {
            int nArpId;
            SlpErrCode nErrCode = SlpErrCode.SLP_SUCCESS;

            if (IsUseIndexKeys)
            {
                nErrCode = m_SlpClient.AssignIndexToScale(scaleDef.m_nId, nIndexId, out nArpId);
            }
            else
            {
                nErrCode = m_SlpClient.AssignCategoryToScale(scaleDef.m_nId, nIndexId, out nArpId);
            }

            if (nErrCode == SlpErrCode.SLPERR_APPLIB_READONLY)
            {
                MessageBox.Show(ResourceManage.GetString("MsgKbdScalesLocked"),
                    SlpApp.theApp.sSoftName);
                return false;
            }

            if (nErrCode != SlpErrCode.SLP_SUCCESS)
            {
                AppLogic.SlpClient.m_EventLog.LogError(nErrCode);

                MessageBox.Show(ResourceManage.GetString("MsgServerError")
                    + m_SlpClient.GetErrorMessage(nErrCode), SlpApp.theApp.sSoftName);
                return false;
            }

            if (IsUseIndexKeys)
            {
                // The local scale definition is updated only after the client call succeeds.
                scaleDef.m_nIndexPresetId = nIndexId;
            }
            else
            {
                scaleDef.m_nCategoryPresetId = nIndexId;
            }

            // Reload the scale list from setup so the In Use status reflects the new assignment.
            RefreshScaleSetup();
            // Redrawing the list makes GetItemData recompute every In Use status from the reloaded
            // scales.
            selectionListKeyboards.RefreshItems();

            return true;
        }

        /// <summary>
        /// Fills one list row: column 0 is the preset name, and column 1 says In Use if any scale
        /// in m_aScales holds this preset number in the current mode, otherwise not assigned. It
        /// returns false once nIdx passes the last row; aStrings must hold at least two entries.
        /// </summary>
        public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            // The rows are rebuilt on every call, so the list always shows the current DataTable
            // contents, minus deleted rows, sorted.
            InitKbdRows();

            if (nIdx >= m_aKbdRows.Count)
                return false;

            DataRow row = (DataRow)m_aKbdRows[nIdx];
            aStrings[0] = m_table.GetStringValue(row, m_nKeyboardNameFieldId);
            int nKbdIdx = m_table.GetNumericValue(row, m_nKeyboardNoFieldId);
            aStrings[1] = ResourceManage.GetString("TitleKbdNotAssigned");

            foreach (SlpScaleDef scale in m_aScales)
            {
                if ((IsUseIndexKeys && scale.m_nIndexPresetId == nKbdIdx)
                    || (!IsUseIndexKeys && scale.m_nCategoryPresetId == nKbdIdx))
                {
                    aStrings[1] = ResourceManage.GetString("TitleInUse");
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Picks the lowest free record number by walking the sorted rows until the number skips.
        /// Example: rows 1, 2 and 4 stop at 4 with nRecNo 3 and nIdx 2, so the new row goes between
        /// 2 and 4; rows 1, 2 and 3 give nRecNo 4 and nIdx 3, which appends.
        /// </summary>
        public bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            nIdx = 0;
            long nRecNo = 1L;

            // find the first unused keyboard record no. in the table;
            foreach (DataRow row in m_aKbdRows)
            {
                if (m_table.GetRecordNo(row) != nRecNo)
                    break;

                nRecNo++;
                nIdx++;
            }

            // Even a gap-free list stops once the next number would pass the table's maximum
            // record number.
            if (nRecNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_MAXRECORDS);
                return false;
            }

            bIsNew = true;
            // Must be set before ShowFormIndex or ShowFormCategory runs, because both pass it to
            // the editor and test it after the editor closes.
            m_bIsAddNew = true;

            if (IsUseIndexKeys)
            {
                return ShowFormIndex(null, nRecNo, nIdx);
            }
            else
            {
                return ShowFormCategory(null, nRecNo, nIdx);
            }
        }

        /// <summary>
        /// Opens the editor on the row at nIdx with its stored record number; an out-of-range index
        /// returns false without opening anything.
        /// </summary>
        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx < 0 || nIdx >= m_aKbdRows.Count)
                return false;

            bIsNew = false;
            m_bIsAddNew = false;

            DataRow row = (DataRow)m_aKbdRows[nIdx];
            long nRecNo = m_table.GetRecordNo(row);

            if (IsUseIndexKeys)
            {
                return ShowFormIndex(row, nRecNo, nIdx);

            }
            else
            {
                return ShowFormCategory(row, nRecNo, nIdx);
            }
        }

        /// <summary>
        /// After the user confirms, removes the preset at nIdx: scales using it are cleared, the
        /// row leaves m_dataTable and m_aKbdRows, and the store record and its key rows are
        /// deleted. Cancelling the prompt, or any failed scale reassignment, returns false with the
        /// row still in place.
        /// </summary>
        public bool DoDelete(int nIdx)
        {
            // A negative nIdx is not checked here.
            if (nIdx >= m_aKbdRows.Count)
                return false;

            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelKeyboard"),
                SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }

            DataRow row = (DataRow)m_aKbdRows[nIdx];
            // This preset number is what scale preset ids are compared against.
            int nKbdIdx = m_table.GetNumericValue(row, m_nKeyboardNoFieldId);

            int i;
            SlpScaleDef scale;
            bool bScaleChanged = false;

            // Every scale using this preset is first reset to 0, meaning no preset; if any
            // reassignment fails the delete is abandoned, and scales already reset before the
            // failure stay reset.
            for (i = 0; i < m_aScales.Count; i++)
            {
                scale = (SlpScaleDef)m_aScales[i];

                // check if keyboard is used in scale;
                if ((IsUseIndexKeys && scale.m_nIndexPresetId == nKbdIdx)
                    || (!IsUseIndexKeys && scale.m_nCategoryPresetId == nKbdIdx))
                {
                    if (AssignIndexToScale(scale, 0))
                    {
                        bScaleChanged = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if (bScaleChanged)
            {
                RefreshScalePage();
            }

            // Read the record number before removing the row, because Rows.Remove detaches it.
            long nRecNo = m_table.GetRecordNo(row);
            // Rows.Remove takes the row out of the DataTable rather than marking it deleted, so
            // m_table.Update would not see it; the store deletion goes through m_table.Delete
            // below.
            m_dataTable.Rows.Remove(row);
            m_aKbdRows.RemoveAt(nIdx);

            // A range from nRecNo to nRecNo logs exactly one record.
            m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);

            // The preset record is deleted before its child key rows; the deletion is logged
            // first.
            m_table.Delete(nRecNo, nRecNo);
            m_tableKeyboardKeys.DeleteChildRows(nRecNo);

            RefreshScalePage();

            return true;
        }
        #endregion

        /// <summary>
        /// Order matters here: scales and rows must be loaded before InitScalePage builds combos
        /// from them, and the list is refreshed after both so its status column can read m_aScales.
        /// </summary>
        private void AssignKeyboards_Load(object sender, System.EventArgs e)
        {
            if (IsUseIndexKeys)
            {
                m_nKeyboardNoFieldId = 0;
                m_nKeyboardNameFieldId = 1;
            }
            else
            {
                m_nKeyboardNoFieldId = 0;
                m_nKeyboardNameFieldId = 1;
            }

            RefreshScaleSetup();
            InitKbdRows();
            InitScalePage();

            selectionListKeyboards.RefreshItems();
            selectionListKeyboards.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionListKeyboards.m_SlpClient = m_SlpClient;
            selectionListKeyboards.RefeshBtEnable();

            // The window title gains the current database name after the designer text.
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
        }

        /// <summary>
        /// Finds the changed combo's position, which gives its scale, and maps the selection to a
        /// preset number. Example: rows numbered 1, 2 and 5 and item 3 chosen: the loop reaches
        /// item 3 at i = 2, so preset 5 is assigned.
        /// </summary>
        private void comboScaleKbd_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            ComboBoxEx comboBox = null;
            SlpScaleDef scale = null;

            for (i = 0; i < m_aScaleKbdCtrls.Count; i++)
            {
                // Combos and m_aScales share the same positions, since InitScalePage builds them
                // in the same order.
                if (m_aScaleKbdCtrls[i] == sender && i < m_aScales.Count)
                {
                    comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
                    scale = (SlpScaleDef)m_aScales[i];
                    break;
                }
            }

            if (comboBox == null)
                return;

            int nSel = comboBox.SelectedIndex;
            int nKbdIdx = -1;

            // Selection 0 means no preset, and that assigns id 0. If the selection maps to no row,
            // nKbdIdx stays -1 and nothing is assigned.
            if (nSel == 0)
            {
                nKbdIdx = 0;
            }
            else
            {
                int nItemIdx = 1;

                for (i = 0; i < m_aKbdRows.Count; i++)
                {
                    DataRow row = (DataRow)m_aKbdRows[i];

                    if (nItemIdx == nSel)
                    {
                        nKbdIdx = m_table.GetNumericValue(row, m_nKeyboardNoFieldId);
                        break;
                    }

                    nItemIdx++;
                }
            }

            if (nKbdIdx >= 0)
            {
                // When the assignment fails, the combos are reloaded from the scale definitions so
                // the failed choice is not left showing.
                if (AssignIndexToScale(scale, nKbdIdx) == false)
                {
                    RefreshScalePage();
                }
            }
        }

        private void AssignIndexPresets_Shown(object sender, EventArgs e)
        {
            // Puts focus on the preset list when the form first appears.
            selectionListKeyboards.Focus();
        }
    }
}

/*
 * Lets the user view, add, edit and delete the SlpFieldValue entries in one of eight lists of an
 * SlpSetupUni7ScaleConfig, with m_nFieldType choosing the list. The caller sets m_aConfig and
 * m_nFieldType before the form loads. The Load handler then titles the window and fills the list
 * box, and each later change edits the chosen list in m_aConfig in place and rebuilds the list box
 * from it. Add and edit open an EditValue dialog, check the entered value against the type's size
 * limit from GetSizeValue, and place the entry in the list; delete asks for confirmation first.
 * Each change sets m_bIsModified so the caller can tell whether the config was altered.
 */
namespace Teltavik.Slp.SlpClientTools
{
    using Teltavik.Slp;
    using Teltavik.Slp.Resource;
    using Teltavik.Slp.ScaleDb;
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.UI.WinControls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A fixed dialog whose list box rows match, position for position, the entries of the chosen
    /// config list. Delete and edit use the list box index directly as the index into that list, so
    /// the two must stay in the same order. That is why every change ends by rebuilding the list
    /// box from the list.
    /// </summary>
    public class Uni7ConfigSettingSelection : FormEx
    {
        private ButtonEx buttonExit;
        private ListBox listBoxItems;
        private ButtonEx buttonDel;
        private ButtonEx buttonEdit;
        private ButtonEx buttonAdd;
        /// <summary>
        /// Chooses which list in m_aConfig is shown and edited, which size limit applies and which
        /// caption Load sets. A value outside the eight handled ones leaves the list box empty, and
        /// the Add, Edit and Delete buttons then change nothing.
        /// </summary>
        public ConfigUni7FieldType m_nFieldType;
        /// <summary>
        /// The config whose lists this form changes in place. It is first read in the Load handler,
        /// so it must be assigned before the form is shown.
        /// </summary>
        public SlpSetupUni7ScaleConfig m_aConfig;
        public string sName;
        public string sValue;
        /// <summary>
        /// Set to true after an entry is added, replaced or removed. Nothing here resets it, so
        /// once set it stays true for the life of the form.
        /// </summary>
        public bool m_bIsModified;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private Container components;

        public Uni7ConfigSettingSelection()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls handed to ChangeControlText
            // already exist on the form.
            ResourceManage.ChangeControlText(base.Controls);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the list box on the left, and a column of four 62 by 30 pixel buttons
        /// at x 270 with tops 16, 52, 88 and 124 for Exit, Add, Edit and Delete. Exit carries
        /// DialogResult.OK, so clicking it closes the dialog with OK without any handler.
        /// Double-clicking a row and the Load event are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Uni7ConfigSettingSelection));
            this.buttonExit = new ButtonEx();
            this.listBoxItems = new ListBox();
            this.buttonDel = new ButtonEx();
            this.buttonEdit = new ButtonEx();
            this.buttonAdd = new ButtonEx();
            base.SuspendLayout();
            this.buttonExit.BackImage = null;
            this.buttonExit.ButtonType = ButtonEx.ButtonTypes.Exit;
            this.buttonExit.DialogResult = DialogResult.OK;
            this.buttonExit.Image = (Image) resources.GetObject("buttonExit.Image");
            this.buttonExit.Location = new Point(270, 0x10);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(0x3e, 30);
            this.buttonExit.TabIndex = 0x20;
            this.buttonExit.Text = "&Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.listBoxItems.BackColor = SystemColors.Window;
            this.listBoxItems.Font = new Font("Microsoft Sans Serif", 9f);
            this.listBoxItems.ItemHeight = 15;
            this.listBoxItems.Location = new Point(0x10, 0x10);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new Size(0xf8, 0x18a);
            this.listBoxItems.TabIndex = 0x21;
            this.listBoxItems.DoubleClick += new EventHandler(this.listBoxItems_DoubleClick);
            this.buttonDel.BackImage = null;
            this.buttonDel.ButtonType = ButtonEx.ButtonTypes.Delete;
            this.buttonDel.Image = (Image) resources.GetObject("buttonDel.Image");
            this.buttonDel.Location = new Point(270, 0x7c);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new Size(0x3e, 30);
            this.buttonDel.TabIndex = 0x1f;
            this.buttonDel.Text = "&Delete";
            this.buttonDel.UseVisualStyleBackColor = false;
            this.buttonDel.Click += new EventHandler(this.buttonDel_Click);
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Image = (Image) resources.GetObject("buttonEdit.Image");
            this.buttonEdit.Location = new Point(270, 0x58);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(0x3e, 30);
            this.buttonEdit.TabIndex = 30;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = ButtonEx.ButtonTypes.Add;
            this.buttonAdd.Image = (Image) resources.GetObject("buttonAdd.Image");
            this.buttonAdd.Location = new Point(270, 0x34);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(0x3e, 30);
            this.buttonAdd.TabIndex = 0x1d;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            base.ClientSize = new Size(0x153, 0x1a3);
            base.Controls.Add(this.buttonExit);
            base.Controls.Add(this.listBoxItems);
            base.Controls.Add(this.buttonDel);
            base.Controls.Add(this.buttonEdit);
            base.Controls.Add(this.buttonAdd);
            this.Font = new Font("Tahoma", 9f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Uni7ConfigSettingSelection";
            base.ShowInTaskbar = false;
            this.Text = "Uni7ConfigSettingSelection";
            base.Load += new EventHandler(this.Uni7ConfigSettingSelection_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the list box from the list chosen by m_nFieldType and then sets the selection
        /// from nSelected. nSelected must be below the new row count, because ListBox rejects a
        /// larger SelectedIndex.
        /// </summary>
        private void RefreshListBox(int nSelected)
        {
            // Clearing first keeps rows from piling up, since this method runs after every add,
            // edit and delete.
            this.listBoxItems.Items.Clear();
            // The eight blocks test distinct enum values, so at most one list is copied; an
            // unhandled type leaves the box empty.
            if (this.m_nFieldType == ConfigUni7FieldType.eKeyLockDisplayField)
            {
                // Each row shows the value, a space, then the name. An entry with value 3 and name
                // Tare appears as "3 Tare". The foreach casts every item, so the list must hold
                // only SlpFieldValue objects.
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aKeyLockDisplayFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.eKeyLockFunctionField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aKeyLockFunctionFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.eKeyLockStrokeField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aKeyLockStrokeFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.ePluOverwriteField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aPluFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.eDataDistributionDataField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aDataDistributionDataFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.ePresetReportCumulativeField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aPresetReportCumuFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.ePresetReportDailyField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aPresetReportDailyFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            if (this.m_nFieldType == ConfigUni7FieldType.ePresetReportWeeklyField)
            {
                foreach (SlpFieldValue item in (ArrayList) this.m_aConfig.m_aPresetReportWeeklyFields)
                {
                    this.listBoxItems.Items.Add(item.m_nValue.ToString() + " " + item.m_sName.ToString());
                }
            }
            // Only an index above zero is selected; zero or a negative index clears the selection.
            // So RefreshListBox(2) selects the third row, while RefreshListBox(0) leaves the first
            // row unselected.
            if (nSelected > 0)
            {
                this.listBoxItems.SelectedIndex = nSelected;
            }
            else
            {
                this.listBoxItems.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Sets the caption for the chosen type and fills the list box. It relies on m_nFieldType
        /// and m_aConfig already being set by the caller.
        /// </summary>
        private void Uni7ConfigSettingSelection_Load(object sender, EventArgs e)
        {
            switch (this.m_nFieldType)
            {
                case ConfigUni7FieldType.eKeyLockDisplayField:
                    this.Text = "Key Lock:Display Key Settings";
                    break;

                case ConfigUni7FieldType.eKeyLockFunctionField:
                    this.Text = "Key Lock:Function Key Settings";
                    break;

                case ConfigUni7FieldType.eKeyLockStrokeField:
                    this.Text = "Key Lock:Stroke Key Settings";
                    break;

                case ConfigUni7FieldType.ePluOverwriteField:
                    this.Text = "PLU Overwirte Settings";
                    break;

                case ConfigUni7FieldType.eDataDistributionDataField:
                    this.Text = "Data Distribution Data Settings";
                    break;

                case ConfigUni7FieldType.ePresetReportCumulativeField:
                    this.Text = "Preset Report Cumulative Settings";
                    break;

                case ConfigUni7FieldType.ePresetReportDailyField:
                    this.Text = "Preset Report Daily Settings";
                    break;

                case ConfigUni7FieldType.ePresetReportWeeklyField:
                    this.Text = "Preset Report Weekly Settings";
                    break;

                // An unhandled type keeps the caption set in InitializeComponent.
                default:
                    break;
            }
            // Passing 0 means that no row is selected when the form opens.
            this.RefreshListBox(0);
        }

        /// <summary>
        /// Starts the add dialog, but only for one of the eight handled types.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The condition lists all eight handled types; any other value makes the click do
            // nothing.
            if (((this.m_nFieldType == ConfigUni7FieldType.eKeyLockDisplayField) || (this.m_nFieldType == ConfigUni7FieldType.eKeyLockFunctionField)) || (((this.m_nFieldType == ConfigUni7FieldType.eKeyLockStrokeField) || (this.m_nFieldType == ConfigUni7FieldType.ePluOverwriteField)) || (((this.m_nFieldType == ConfigUni7FieldType.eDataDistributionDataField) || (this.m_nFieldType == ConfigUni7FieldType.ePresetReportCumulativeField)) || ((this.m_nFieldType == ConfigUni7FieldType.ePresetReportDailyField) || (this.m_nFieldType == ConfigUni7FieldType.ePresetReportWeeklyField)))))
            {
                this.DoAddUni7ConfigField(this.listBoxItems);
            }
        }

        /// <summary>
        /// Edit shares the double-click path, so both open the same dialog for the selected row.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            this.listBoxItems_DoubleClick(sender, e);
        }

        /// <summary>
        /// Deletes the selected entry after the user confirms, then reselects the row above it.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.listBoxItems.SelectedIndex;
            // With no row selected, SelectedIndex is -1 and nothing is deleted.
            if (selectedIndex != -1)
            {
                // Only OK proceeds; Cancel or closing the box leaves the list unchanged.
                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    this.DoDeleteSetupItem(selectedIndex);
                    // Deleting the row at index 3 selects index 2. Deleting index 1 or 0 passes 0
                    // or -1, and both clear the selection.
                    this.RefreshListBox(selectedIndex - 1);
                }
            }
        }

        /// <summary>
        /// Removes the entry at nIdx from the chosen list. The index must be valid for that list,
        /// which holds while the list box mirrors it.
        /// </summary>
        private void DoDeleteSetupItem(int nIdx)
        {
            SlpFieldValue removedField = null;
            switch (this.m_nFieldType)
            {
                case ConfigUni7FieldType.eKeyLockDisplayField:
                    // The entry is fetched by index and then removed with ArrayList.Remove, which
                    // deletes the first element that Equals it.
                    removedField = (SlpFieldValue) this.m_aConfig.m_aKeyLockDisplayFields[nIdx];
                    this.m_aConfig.m_aKeyLockDisplayFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.eKeyLockFunctionField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aKeyLockFunctionFields[nIdx];
                    this.m_aConfig.m_aKeyLockFunctionFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.eKeyLockStrokeField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aKeyLockStrokeFields[nIdx];
                    this.m_aConfig.m_aKeyLockStrokeFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.ePluOverwriteField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aPluFields[nIdx];
                    this.m_aConfig.m_aPluFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.eDataDistributionDataField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aDataDistributionDataFields[nIdx];
                    this.m_aConfig.m_aDataDistributionDataFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.ePresetReportCumulativeField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aPresetReportCumuFields[nIdx];
                    this.m_aConfig.m_aPresetReportCumuFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.ePresetReportDailyField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aPresetReportDailyFields[nIdx];
                    this.m_aConfig.m_aPresetReportDailyFields.Remove(removedField);
                    break;

                case ConfigUni7FieldType.ePresetReportWeeklyField:
                    removedField = (SlpFieldValue) this.m_aConfig.m_aPresetReportWeeklyFields[nIdx];
                    this.m_aConfig.m_aPresetReportWeeklyFields.Remove(removedField);
                    break;

                default:
                    break;
            }
            // For an unhandled type nothing is fetched, so the modified flag stays as it was.
            if (removedField != null)
            {
                this.m_bIsModified = true;
            }
        }

        /// <summary>
        /// Opens EditValue for the selected entry and, on OK, hands the result to DoSaveModify
        /// together with the original index.
        /// </summary>
        private void listBoxItems_DoubleClick(object sender, EventArgs e)
        {
            // Needs a non-empty box and a selected row; otherwise the handler does nothing.
            if ((this.listBoxItems.Items.Count > 0) && (this.listBoxItems.SelectedIndex != -1))
            {
                int selectedIndex = this.listBoxItems.SelectedIndex;
                // Stays null for an unhandled type, and DoSaveModify then ignores the result.
                SlpFieldValue @field = null;
                if (this.m_nFieldType == ConfigUni7FieldType.eKeyLockDisplayField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aKeyLockDisplayFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.eKeyLockFunctionField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aKeyLockFunctionFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.eKeyLockStrokeField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aKeyLockStrokeFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.ePluOverwriteField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aPluFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.eDataDistributionDataField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aDataDistributionDataFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.ePresetReportCumulativeField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aPresetReportCumuFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.ePresetReportDailyField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aPresetReportDailyFields[selectedIndex];
                }
                if (this.m_nFieldType == ConfigUni7FieldType.ePresetReportWeeklyField)
                {
                    @field = (SlpFieldValue) this.m_aConfig.m_aPresetReportWeeklyFields[selectedIndex];
                }
                // The dialog receives the same SlpFieldValue object that is stored in the list,
                // not a copy.
                EditValue editForm = new EditValue {
                    m_field = @field
                };
                editForm.ShowDialog();
                // bIsOk decides whether the result is saved; otherwise DoSaveModify is not called.
                if (editForm.bIsOk)
                {
                    // selectedIndex is the entry's position before the edit, so DoSaveModify can
                    // remove the old entry before re-inserting.
                    this.DoSaveModify(selectedIndex, editForm.m_field);
                }
            }
        }

        /// <summary>
        /// Replaces the entry at nIdx with field and keeps the list in ascending order of m_nValue,
        /// then selects the new position. It does nothing when field is null.
        /// </summary>
        private void DoSaveModify(int nIdx, SlpFieldValue field)
        {
            if (field != null)
            {
                // Only the upper bound is checked. With a size limit of 16, a value of 15 is
                // accepted and 16 is refused.
                if (field.m_nValue >= this.GetSizeValue())
                {
                    // The same message text is shown for every field type. On refusal the list is
                    // not reordered and the list box is not refreshed.
                    MessageBox.Show("Key Lock Display Selection Id Overflow", SlpApp.theApp.sSoftName);
                }
                else
                {
                    // nPos ends as the index of the re-inserted entry, whether it was inserted or
                    // appended, and becomes the new selection.
                    int nPos = 0;
                    switch (this.m_nFieldType)
                    {
                        case ConfigUni7FieldType.eKeyLockDisplayField:
                            // The old entry is removed before the search so it is never compared
                            // with itself. With at least one entry left, the new entry goes in
                            // front of the first entry whose value is equal or greater. Ties
                            // therefore land ahead of existing equal values, and duplicates are
                            // not rejected. Example: with 1, 4, 7 and 4 edited to 5, removal
                            // leaves 1, 7, and 5 is inserted at position 1, giving 1, 5, 7.
                            // Editing 4 to 9 finds no value of 9 or more and appends, giving 1, 7,
                            // 9 with nPos 2.
                            this.m_aConfig.m_aKeyLockDisplayFields.RemoveAt(nIdx);
                            nPos = 0;
                            // With no entry left after the removal, the new entry is
                            // appended without any comparison.
                            if (this.m_aConfig.m_aKeyLockDisplayFields.Count > 0)
                            {
                                bool bInserted = false;
                                // The break right after Insert matters: changing an ArrayList
                                // while a foreach runs over it makes the next step of the
                                // enumeration throw InvalidOperationException.
                                foreach (object item in this.m_aConfig.m_aKeyLockDisplayFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aKeyLockDisplayFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    // Reached when every remaining value is smaller. nPos then
                                    // equals the count before the Add, which is the appended
                                    // entry's index.
                                    this.m_aConfig.m_aKeyLockDisplayFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aKeyLockDisplayFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same remove-then-ordered-insert as the display case above, applied to
                        // the function key list.
                        case ConfigUni7FieldType.eKeyLockFunctionField:
                            this.m_aConfig.m_aKeyLockFunctionFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aKeyLockFunctionFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aKeyLockFunctionFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aKeyLockFunctionFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aKeyLockFunctionFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aKeyLockFunctionFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same ordered re-insert, applied to the stroke key list.
                        case ConfigUni7FieldType.eKeyLockStrokeField:
                            this.m_aConfig.m_aKeyLockStrokeFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aKeyLockStrokeFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aKeyLockStrokeFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aKeyLockStrokeFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aKeyLockStrokeFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aKeyLockStrokeFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same ordered re-insert, applied to the PLU list.
                        case ConfigUni7FieldType.ePluOverwriteField:
                            this.m_aConfig.m_aPluFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aPluFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aPluFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aPluFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aPluFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aPluFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same ordered re-insert, applied to the data distribution list.
                        case ConfigUni7FieldType.eDataDistributionDataField:
                            this.m_aConfig.m_aDataDistributionDataFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aDataDistributionDataFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aDataDistributionDataFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aDataDistributionDataFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aDataDistributionDataFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aDataDistributionDataFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same ordered re-insert, applied to the cumulative report list.
                        case ConfigUni7FieldType.ePresetReportCumulativeField:
                            this.m_aConfig.m_aPresetReportCumuFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aPresetReportCumuFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aPresetReportCumuFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aPresetReportCumuFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aPresetReportCumuFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aPresetReportCumuFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same ordered re-insert, applied to the daily report list.
                        case ConfigUni7FieldType.ePresetReportDailyField:
                            this.m_aConfig.m_aPresetReportDailyFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aPresetReportDailyFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aPresetReportDailyFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aPresetReportDailyFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aPresetReportDailyFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aPresetReportDailyFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // Same ordered re-insert, applied to the weekly report list.
                        case ConfigUni7FieldType.ePresetReportWeeklyField:
                            this.m_aConfig.m_aPresetReportWeeklyFields.RemoveAt(nIdx);
                            nPos = 0;
                            if (this.m_aConfig.m_aPresetReportWeeklyFields.Count > 0)
                            {
                                bool bInserted = false;
                                foreach (object item in this.m_aConfig.m_aPresetReportWeeklyFields)
                                {
                                    if (((SlpFieldValue) item).m_nValue >= field.m_nValue)
                                    {
                                        this.m_aConfig.m_aPresetReportWeeklyFields.Insert(nPos, field);
                                        bInserted = true;
                                        break;
                                    }
                                    nPos++;
                                }
                                if (!bInserted)
                                {
                                    this.m_aConfig.m_aPresetReportWeeklyFields.Add(field);
                                }
                            }
                            else
                            {
                                this.m_aConfig.m_aPresetReportWeeklyFields.Add(field);
                            }
                            this.m_bIsModified = true;
                            break;

                        // For an unhandled type nothing changes, and nPos stays 0, so the refresh
                        // below clears the selection.
                        default:
                            break;
                    }
                    // A new position of 0 clears the selection rather than selecting the first
                    // row, because of the rule in RefreshListBox.
                    this.RefreshListBox(nPos);
                }
            }
        }

        /// <summary>
        /// Lets the user fill a new SlpFieldValue and, if it is within the size limit, hands it to
        /// DoGenerateValueField for storage. The listBox argument is not read; the form's own list
        /// box is used.
        /// </summary>
        private void DoAddUni7ConfigField(ListBox listBox)
        {
            int nSelected = 0;
            // The value is checked and stored through this local reference, not through
            // editForm.m_field. The new entry therefore holds whatever the dialog wrote into the
            // object it was given.
            SlpFieldValue fieldValue = new SlpFieldValue();
            EditValue editForm = new EditValue {
                m_field = fieldValue
            };
            editForm.ShowDialog();
            // The dialog's bIsOk, not its DialogResult, decides whether anything is added.
            if (editForm.bIsOk)
            {
                int sizeValue = this.GetSizeValue();
                // A value equal to or above the limit is refused. With a limit of 8, values up to
                // 7 pass and 8 shows the overflow message, after which the list box is not
                // refreshed.
                if (fieldValue.m_nValue >= sizeValue)
                {
                    MessageBox.Show("Value Selection  Overflow", SlpApp.theApp.sSoftName);
                }
                else
                {
                    // The index returned by the add call becomes the selection, so it must be a
                    // valid row of the rebuilt list box.
                    nSelected = this.DoGenerateValueField(fieldValue);
                    this.m_bIsModified = true;
                    this.RefreshListBox(nSelected);
                }
            }
            else
            {
                // On cancel the box is rebuilt with the current selection kept. A selection at row
                // 0 or none is cleared by the RefreshListBox rule.
                this.RefreshListBox(this.listBoxItems.SelectedIndex);
            }
        }

        /// <summary>
        /// Passes the new entry to the add method of SlpSetupUni7ScaleConfigList that matches the
        /// field type, along with m_aConfig, and returns the index it reports.
        /// </summary>
        private int DoGenerateValueField(SlpFieldValue fieldValue)
        {
            // A fresh helper instance is created on each call; only m_aConfig and fieldValue are
            // passed into it.
            SlpSetupUni7ScaleConfigList list = new SlpSetupUni7ScaleConfigList();
            int nIndex = 0;
            switch (this.m_nFieldType)
            {
                case ConfigUni7FieldType.eKeyLockDisplayField:
                    nIndex = list.AddKeyLockDisplayField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.eKeyLockFunctionField:
                    nIndex = list.AddKeyLockFunctionField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.eKeyLockStrokeField:
                    nIndex = list.AddKeyLockStrokeField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.ePluOverwriteField:
                    nIndex = list.AddPluOverwriteField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.eDataDistributionDataField:
                    nIndex = list.AddDataDistributionDataField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.ePresetReportCumulativeField:
                    nIndex = list.AddPresetReportCumuField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.ePresetReportDailyField:
                    nIndex = list.AddPresetReportDailyField(this.m_aConfig, fieldValue);
                    break;

                case ConfigUni7FieldType.ePresetReportWeeklyField:
                    nIndex = list.AddPresetReportWeeklyField(this.m_aConfig, fieldValue);
                    break;

                default:
                    break;
            }
            // Stays 0 for an unhandled type, which RefreshListBox treats as no selection.
            return nIndex;
        }

        /// <summary>
        /// Returns the exclusive upper limit for m_nValue in the chosen list, taken from the
        /// matching size field of m_aConfig. Both add and edit compare against it.
        /// </summary>
        private int GetSizeValue()
        {
            int nSize = 1;
            switch (this.m_nFieldType)
            {
                case ConfigUni7FieldType.eKeyLockDisplayField:
                    return this.m_aConfig.m_nKeyLockDisplaySize;

                case ConfigUni7FieldType.eKeyLockFunctionField:
                    return this.m_aConfig.m_nKeyLockFunctionSize;

                case ConfigUni7FieldType.eKeyLockStrokeField:
                    return this.m_aConfig.m_nKeyLockStrokeSize;

                case ConfigUni7FieldType.ePluOverwriteField:
                    return this.m_aConfig.m_nPluSize;

                case ConfigUni7FieldType.eDataDistributionDataField:
                    return this.m_aConfig.m_nDataDisDataSize;

                case ConfigUni7FieldType.ePresetReportCumulativeField:
                    return this.m_aConfig.m_nPresetReportCumuSize;

                case ConfigUni7FieldType.ePresetReportDailyField:
                    return this.m_aConfig.m_nPresetReportDailySize;

                case ConfigUni7FieldType.ePresetReportWeeklyField:
                    return this.m_aConfig.m_nPresetReportWeeklySize;

                default:
                    // For an unhandled type the limit is 1, so only values below 1 would pass the
                    // check.
                    return nSize;
            }
        }
    }
}

/*
 * Edits one row of the tray table in a modal dialog. Before showing it, the caller sets the public
 * fields: the row, the table, the client, the scale id, the existing rows, the current number and
 * the add-new flag. On Load the form builds a sorted field panel bound to the row, leaves tray
 * number, name and scale id to their own controls, and takes a snapshot of the starting values.
 * Copy fills the row's other columns from a row picked in SelectWMTrayCopy. Save checks the name
 * length and that the number is unique, then writes number, name and scale id through the table
 * and closes with OK.
 */
namespace Teltavik.Slp.SlpClientTools
{
    using Teltavik.Slp;
    using Teltavik.Slp.Resource;
    using Teltavik.Slp.AppLogic;
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.ScaleDb;
    using Teltavik.Slp.UI;
    using Teltavik.Slp.UI.WinControls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class EditWMTray : FormEx
    {
        /// <summary>
        /// The row being edited. Load binds it to the panel and reads its number and name, Copy
        /// overwrites its columns and Save writes into it through m_tableTray, so it must be set
        /// before the form loads.
        /// </summary>
        public DataRow m_dataRow;
        /// <summary>
        /// Chooses the duplicate-number rule in SaveChanges: when true, any existing number is
        /// refused; when false, m_nCurrentTrayNo is also allowed.
        /// </summary>
        public bool m_bIsAddNew;
        public SlpDbTable m_tableTray;
        public SlpClient m_SlpClient;
        /// <summary>
        /// Written into column 1 on every successful save, replacing the scale id the row held.
        /// </summary>
        public int m_nScaleId;
        /// <summary>
        /// The edited tray's starting number; in edit mode only this number may match a row in
        /// m_allList.
        /// </summary>
        public int m_nCurrentTrayNo;
        private IContainer components;
        private ButtonEx buttonOk;
        private ButtonEx buttonCancel;
        private ButtonEx buttonCopy;
        private LabelEx labelHeaderScale;
        private LabelEx labelHeaderName;
        private LabelEx labelHeaderSettings;
        private TextBox textName;
        private LabelTitleEx label2;
        private LabelTitleEx label3;
        private NumTextBoxCtrl numTextTrayNo;
        private FieldEditPanel fieldEditPanel1;
        private LabelTitleEx labelScale;
        /// <summary>
        /// Rows searched for number clashes on save; an empty list lets any number through.
        /// </summary>
        public ArrayList m_allList = new ArrayList();
        /// <summary>
        /// Snapshot rebuilt by SetArrayList on each isModified call, compared against oldValues.
        /// </summary>
        private ArrayList newValues = new ArrayList();
        /// <summary>
        /// Baseline snapshot taken once, at the end of a successful Load.
        /// </summary>
        private ArrayList oldValues = new ArrayList();
        /// <summary>
        /// Shown as-is in labelScale during Load.
        /// </summary>
        public string m_sScaleMsg = "";

        public EditWMTray()
        {
            // ChangeControlText walks base.Controls, which is empty until InitializeComponent has
            // added the controls, so these two calls must stay in this order.
            this.InitializeComponent();
            ResourceManage.ChangeControlText(base.Controls);
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            using (SelectWMTrayCopy copy = new SelectWMTrayCopy())
            {
                copy.m_slpClient = this.m_SlpClient;
                copy.m_nTrayType = 0;
                // Nothing changes unless the picker returns OK and its selected row has at least
                // one column.
                if (copy.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (copy.m_selectrow.Count > 0)
                        {
                            // The loop indexes m_dataRow by the picked row's column count, so the
                            // picked row must not have more columns than m_dataRow; an
                            // out-of-range index lands in the catch below.
                            for (int i = 0; i < copy.m_selectrow.Count; i++)
                            {
                                // Columns 0 and 1 hold the tray number and scale id, which
                                // SaveChanges writes itself. A copy therefore keeps this tray's
                                // own number and scale and takes every other column, including the
                                // name in column 4.
                                if ((i != 0) && (i != 1))
                                {
                                    // Values go straight into m_dataRow when Copy is used, not
                                    // when Save is pressed.
                                    this.m_dataRow[i] = copy.m_selectrow[i];
                                }
                            }
                            // The panel and the name box keep showing the old values until they
                            // are refreshed from the copied row.
                            this.fieldEditPanel1.RefreshFieldValues();
                            this.textName.Text = this.m_dataRow[4].ToString();
                        }
                    }
                    catch (Exception exception)
                    {
                        SlpClient.m_EventLog.LogException(exception);
                        ClientUtils.ShowErrorMessage(SlpErrCode.SLP_ERR_OPR_FAILED);
                    }
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set only on success, so a refused save keeps the dialog open.
            if (this.SaveChanges())
            {
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Only the first field with this id is removed. If none matches, nothing changes.
        /// </summary>
        private void ExcludeFields(int nFieldId)
        {
            // Returning right after RemoveAt means the shifted indexes are never visited.
            for (int i = 0; i < this.fieldEditPanel1.m_FieldList.m_aFields.Count; i++)
            {
                if (((SlpField) this.fieldEditPanel1.m_FieldList.m_aFields[i]).m_nId == nFieldId)
                {
                    this.fieldEditPanel1.m_FieldList.m_aFields.RemoveAt(i);
                    return;
                }
            }
        }

        private void EditWMTray_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.ST6K_CONFIG_WMN_TRAY_TABLE))
                {
                    // Saving is blocked when the table cannot be updated, but the dialog still
                    // opens for viewing.
                    this.buttonOk.Enabled = false;
                }
                this.numTextTrayNo.MinimumValue = this.m_tableTray.MinRecNo;
                // These bounds limit what numTextTrayNo accepts, and that value is what
                // SaveChanges writes to column 0.
                this.numTextTrayNo.MaximumValue = (int) this.m_tableTray.MaxRecNo;
                this.labelScale.Text = this.m_sScaleMsg;
                // The panel's list is rebuilt from the setup's tray field list on each load, then
                // sorted and trimmed below.
                this.fieldEditPanel1.m_FieldList = new SlpFieldList(SlpClient.m_Setup.m_aWmNanoTrayFields.m_aFields);
                SlpFieldComparer comparer = new SlpFieldComparer();
                // Sorting happens before InitFields, so the panel lays out its fields in comparer
                // order.
                this.fieldEditPanel1.m_FieldList.m_aFields.Sort(comparer);
                this.fieldEditPanel1.NumColumns = 3;
                this.fieldEditPanel1.m_DbTable = this.m_tableTray;
                this.fieldEditPanel1.m_rowData = this.m_dataRow;
                this.fieldEditPanel1.m_SlpClient = this.m_SlpClient;
                // Tray number, name and scale id are not edited in the panel. The number and name
                // have their own controls, and the scale id comes from m_nScaleId on save. These
                // fields must be removed before InitFields so that the panel builds no controls
                // for them.
                this.ExcludeFields(0);
                this.ExcludeFields(4);
                this.ExcludeFields(1);
                this.fieldEditPanel1.panelArea.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.fieldEditPanel1.InitFields();
                // Column 0 must hold a boxed int; any other type throws here and lands in the
                // catch, which disables Save.
                this.numTextTrayNo.NumValue = (int) this.m_dataRow[0];
                this.textName.Text = this.m_dataRow[4].ToString();
                // The baseline is taken last, after the number, name and panel show the row, so an
                // untouched form compares equal in isModified.
                this.SetArrayList(this.oldValues);
            }
            catch (Exception exception)
            {
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLP_ERR_OPR_FAILED);
                this.buttonOk.Enabled = false;
            }
        }

        private bool isModified()
        {
            this.fieldEditPanel1.UpdateFieldValues();
            this.SetArrayList(this.newValues);
            if ((this.newValues == null) || (this.oldValues == null))
            {
                return false;
            }
            // Equals compares boxed values by value, so tray number 5 in both snapshots counts as
            // equal; the first differing entry returns true.
            for (int i = 0; i < this.newValues.Count; i++)
            {
                if (!this.newValues[i].Equals(this.oldValues[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private bool SaveChanges()
        {
            try
            {
                // 0x17 is 23 characters. A longer name only triggers a warning, and answering Yes
                // saves it anyway.
                if ((this.textName.Text.Trim().Length > 0x17) && (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), "", MessageBoxButtons.YesNo) == DialogResult.No))
                {
                    return false;
                }
                // UpdateFieldValues runs after the name check passes and before the number check,
                // so a refused duplicate number is found only after the panel has been updated.
                this.fieldEditPanel1.UpdateFieldValues();
                foreach (DataRow row in this.m_allList)
                {
                    // Rows in m_allList must hold an int in column 0. When adding, any matching
                    // number is refused. When editing, a match is allowed only if the number is
                    // unchanged, because that row is the tray being edited.
                    if (this.numTextTrayNo.NumValue == ((int) row[0]))
                    {
                        if (this.m_bIsAddNew)
                        {
                            MessageBox.Show(ResourceManage.GetString("TrayNo Exist"), SlpApp.theApp.sSoftName);
                            return false;
                        }
                        if (this.numTextTrayNo.NumValue != this.m_nCurrentTrayNo)
                        {
                            MessageBox.Show(ResourceManage.GetString("TrayNo Exist"), SlpApp.theApp.sSoftName);
                            return false;
                        }
                    }
                }
                // These are written only after every check passes, so a refused save leaves the
                // row's number, name and scale id untouched.
                this.m_tableTray.SetValue(this.m_dataRow, 0, this.numTextTrayNo.NumValue);
                // The name is stored trimmed, matching the trimmed length checked above.
                this.m_tableTray.SetValue(this.m_dataRow, 4, this.textName.Text.Trim());
                this.m_tableTray.SetValue(this.m_dataRow, 1, this.m_nScaleId);
                return true;
            }
            catch (Exception exception)
            {
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLP_ERR_OPR_FAILED);
                return false;
            }
        }

        /// <summary>
        /// The snapshot holds the tray number, the name text, then every column of the row. Old and
        /// new snapshots share this layout, so isModified can compare them index by index.
        /// </summary>
        private void SetArrayList(ArrayList arr)
        {
            // Clearing first lets the same list be refilled on each call without keeping old
            // entries.
            arr.Clear();
            arr.Add(this.numTextTrayNo.NumValue);
            arr.Add(this.textName.Text);
            // The column loop reads fieldEditPanel1.m_rowData, which Load set to m_dataRow, so the
            // snapshot follows the row's column order.
            for (int i = 0; i < this.fieldEditPanel1.m_rowData.ItemArray.Length; i++)
            {
                arr.Add(this.fieldEditPanel1.m_rowData[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists and the call comes from Dispose rather
            // than a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonCancel carries DialogResult.Cancel and closes without calling SaveChanges.
        /// buttonOk has no DialogResult, so it closes the dialog only when buttonOk_Click sets one
        /// after a successful save.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditWMTray));
            this.labelHeaderScale = new LabelEx();
            this.labelHeaderName = new LabelEx();
            this.labelHeaderSettings = new LabelEx();
            this.textName = new TextBox();
            this.label2 = new LabelTitleEx();
            this.label3 = new LabelTitleEx();
            this.buttonCopy = new ButtonEx();
            this.buttonCancel = new ButtonEx();
            this.buttonOk = new ButtonEx();
            this.fieldEditPanel1 = new FieldEditPanel();
            this.numTextTrayNo = new NumTextBoxCtrl();
            this.labelScale = new LabelTitleEx();
            base.SuspendLayout();
            // 
            // labelHeaderScale
            // 
            this.labelHeaderScale.BackColor = Color.WhiteSmoke;
            this.labelHeaderScale.BaseColor = Color.MidnightBlue;
            this.labelHeaderScale.DrawPattern = LabelBase.DrawPatterns.Gradient;
            this.labelHeaderScale.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelHeaderScale.ForeColor = Color.White;
            this.labelHeaderScale.HighlightColor = Color.AliceBlue;
            this.labelHeaderScale.ImageSize = new Size(0, 0);
            this.labelHeaderScale.ImeMode = ImeMode.NoControl;
            this.labelHeaderScale.KeynoteColor = Color.MidnightBlue;
            this.labelHeaderScale.Location = new Point(9, 43);
            this.labelHeaderScale.Name = "labelHeaderScale";
            this.labelHeaderScale.NormalMessage = null;
            this.labelHeaderScale.Size = new Size(634, 20);
            this.labelHeaderScale.TabIndex = 38;
            this.labelHeaderScale.Text = "Scale";
            this.labelHeaderScale.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelHeaderName
            // 
            this.labelHeaderName.BackColor = Color.WhiteSmoke;
            this.labelHeaderName.BaseColor = Color.MidnightBlue;
            this.labelHeaderName.DrawPattern = LabelBase.DrawPatterns.Gradient;
            this.labelHeaderName.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelHeaderName.ForeColor = Color.White;
            this.labelHeaderName.HighlightColor = Color.AliceBlue;
            this.labelHeaderName.ImageSize = new Size(0, 0);
            this.labelHeaderName.ImeMode = ImeMode.NoControl;
            this.labelHeaderName.KeynoteColor = Color.MidnightBlue;
            this.labelHeaderName.Location = new Point(9, 111);
            this.labelHeaderName.Name = "labelHeaderName";
            this.labelHeaderName.NormalMessage = null;
            this.labelHeaderName.Size = new Size(634, 20);
            this.labelHeaderName.TabIndex = 39;
            this.labelHeaderName.Text = "Name";
            this.labelHeaderName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelHeaderSettings
            // 
            this.labelHeaderSettings.BackColor = Color.WhiteSmoke;
            this.labelHeaderSettings.BaseColor = Color.MidnightBlue;
            this.labelHeaderSettings.DrawPattern = LabelBase.DrawPatterns.Gradient;
            this.labelHeaderSettings.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelHeaderSettings.ForeColor = Color.White;
            this.labelHeaderSettings.HighlightColor = Color.AliceBlue;
            this.labelHeaderSettings.ImageSize = new Size(0, 0);
            this.labelHeaderSettings.ImeMode = ImeMode.NoControl;
            this.labelHeaderSettings.KeynoteColor = Color.MidnightBlue;
            this.labelHeaderSettings.Location = new Point(9, 180);
            this.labelHeaderSettings.Name = "labelHeaderSettings";
            this.labelHeaderSettings.NormalMessage = null;
            this.labelHeaderSettings.Size = new Size(634, 20);
            this.labelHeaderSettings.TabIndex = 40;
            this.labelHeaderSettings.Text = "Settings...";
            this.labelHeaderSettings.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textName
            // 
            this.textName.Location = new Point(366, 145);
            this.textName.Name = "textName";
            this.textName.Size = new Size(238, 21);
            this.textName.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(286, 148);
            this.label2.Name = "label2";
            this.label2.Size = new Size(66, 15);
            this.label2.TabIndex = 34;
            this.label2.Text = "Name";
            // 
            // label3
            // 
            this.label3.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(30, 148);
            this.label3.Name = "label3";
            this.label3.Size = new Size(62, 15);
            this.label3.TabIndex = 33;
            this.label3.Text = "No.";
            // 
            // buttonCopy
            // 
            this.buttonCopy.BackImage = null;
            this.buttonCopy.ButtonType = ButtonEx.ButtonTypes.Copy;
            this.buttonCopy.Image = (Image) resources.GetObject("buttonCopy.Image");
            this.buttonCopy.ImeMode = ImeMode.NoControl;
            this.buttonCopy.Location = new Point(77, 5);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(62, 30);
            this.buttonCopy.TabIndex = 14;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Image = (Image) resources.GetObject("buttonCancel.Image");
            this.buttonCancel.ImeMode = ImeMode.NoControl;
            this.buttonCancel.Location = new Point(581, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(62, 30);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOk
            // 
            this.buttonOk.BackImage = null;
            this.buttonOk.ButtonType = ButtonEx.ButtonTypes.Save;
            this.buttonOk.Image = (Image) resources.GetObject("buttonOk.Image");
            this.buttonOk.ImageSize = new Size(62, 30);
            this.buttonOk.ImeMode = ImeMode.NoControl;
            this.buttonOk.Location = new Point(9, 5);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(62, 30);
            this.buttonOk.TabIndex = 12;
            this.buttonOk.Text = "Save";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // fieldEditPanel1
            // 
            this.fieldEditPanel1.AutoScroll = true;
            this.fieldEditPanel1.BackColor = Color.WhiteSmoke;
            this.fieldEditPanel1.Font = new Font("Microsoft Sans Serif", 9F);
            this.fieldEditPanel1.IsModified = false;
            this.fieldEditPanel1.Location = new Point(10, 204);
            this.fieldEditPanel1.Name = "fieldEditPanel1";
            this.fieldEditPanel1.Size = new Size(633, 227);
            this.fieldEditPanel1.TabIndex = 36;
            this.fieldEditPanel1.TabStop = false;
            // 
            // numTextTrayNo
            // 
            this.numTextTrayNo.Font = new Font("Microsoft Sans Serif", 9F);
            this.numTextTrayNo.Location = new Point(96, 145);
            this.numTextTrayNo.Name = "numTextTrayNo";
            this.numTextTrayNo.Size = new Size(88, 23);
            this.numTextTrayNo.TabIndex = 32;
            // 
            // labelScale
            // 
            this.labelScale.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelScale.ImeMode = ImeMode.NoControl;
            this.labelScale.Location = new Point(30, 72);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new Size(609, 37);
            this.labelScale.TabIndex = 37;
            // 
            // EditWMTray
            // 
            base.AutoScaleDimensions = new SizeF(7F, 15F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(651, 458);
            base.Controls.Add(this.labelScale);
            base.Controls.Add(this.fieldEditPanel1);
            base.Controls.Add(this.textName);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.numTextTrayNo);
            base.Controls.Add(this.labelHeaderSettings);
            base.Controls.Add(this.labelHeaderName);
            base.Controls.Add(this.labelHeaderScale);
            base.Controls.Add(this.buttonCopy);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOk);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Margin = new Padding(3, 4, 3, 4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EditWMTray";
            base.ShowInTaskbar = false;
            this.Text = "Edit WM-NANO Tray";
            this.Load += new EventHandler(this.EditWMTray_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

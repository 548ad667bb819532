/*
 * A dialog that lists each enabled menu-protect entry from the client's setup as a name with a
 * checkbox, and saves the checked states back as Protect_flag values. On load it reads the
 * MENU_PROTECTS setup object and adds one hidden id text box, one name label and one checkbox per
 * enabled entry to panelDataTables, filling a left and a right column in turn. Each checkbox
 * starts from the matching m_dataTable row. Saving deletes rows for menus that are not enabled,
 * rebuilds m_dataTable from those controls, updates m_table and sends to the scale. The caller
 * must set m_SlpClient, m_table and m_dataTable before the form loads, and closing offers to save
 * if any checkbox differs from the last loaded or saved state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;

#region Class EditMenuProtectSetting
namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// 编辑保护开关设置
    /// </summary>
    public class EditMenuProtectSetting : FormEx
    {
        /// <summary>
        /// Receives the generated controls in groups of three (hidden id text box, label,
        /// checkbox); the save handler finds them by position in that order.
        /// </summary>
        private System.Windows.Forms.Panel panelDataTables;

        /// <summary>
        /// Column headers: label1/label2 head the left name and checkbox column, and label3/label4
        /// head the right one. Their Left values also position the generated controls.
        /// </summary>
        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private ButtonEx buttonOK;
        #region Variables
        private System.ComponentModel.Container components = null;

        /// <summary>slpClient object</summary>
        public SlpClient m_SlpClient = null;

        /// <summary>Indicats current slp db table object.</summary>
        public SlpDbTable m_table = null;

        /// <summary>
        /// Supplied by the caller with Menu_No and Protect_flag columns; it seeds the checkboxes on
        /// load, and its rows are replaced on save.
        /// </summary>
        public DataTable m_dataTable = null;

        /// <summary>
        /// Indicate init value of the start id and the step of no data table.
        /// </summary>
        public int m_nInitValue;

        /// <summary>Store the menu protect settings.</summary>
        public SlpSetupMenuProtects m_MenuProtects = null;
        /// <summary>
        /// Used as the loop cursor during load, so afterwards it holds the last entry iterated.
        /// </summary>
        public SlpSetupMenuProtect m_MenuProtect = null;

        private LabelTitleEx label4;
        private LabelTitleEx label3;
        ArrayList m_aRows = new ArrayList();

        /// <summary>
        /// oldValues is the baseline of checkbox states taken after load and after each save;
        /// newValues is refilled from the current states when closing.
        /// </summary>
        ArrayList oldValues = new System.Collections.ArrayList();
        ArrayList newValues = new System.Collections.ArrayList();

        /// <summary>
        /// Counts the enabled entries laid out so far; nIndex / 2 gives the row and the save loop
        /// uses it as the group count.
        /// </summary>
        private int nIndex;
        #endregion Variables
       

        public EditMenuProtectSetting()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the controls passed in only exist once it
            // has run.
            ResourceManage.ChangeControlText(this.Controls);
        }

        #region Overrides
        /// <summary>
        /// To dispose all objectes.
        /// </summary>
        /// <param name="disposing">if true, dispose the object.</param>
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

        #endregion Overrides
       

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMenuProtectSetting));
            this.panelDataTables = new System.Windows.Forms.Panel();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // panelDataTables
            // 
            this.panelDataTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDataTables.AutoScroll = true;
            this.panelDataTables.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDataTables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDataTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDataTables.Location = new System.Drawing.Point(8, 74);
            this.panelDataTables.Name = "panelDataTables";
            this.panelDataTables.Size = new System.Drawing.Size(732, 581);
            this.panelDataTables.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Menu Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(212, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Enable?";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(8, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(602, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Enable?";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(395, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Menu Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EditMenuProtectSetting
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelDataTables);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditMenuProtectSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Menu Protect Setting";
            this.Load += new System.EventHandler(this.EditMenuProtectSetting_Load);
            this.Shown += new System.EventHandler(this.EditMenuProtectSetting_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditMenuProtectSetting_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion


        #region Events 

        private void EditMenuProtectSetting_Load(object sender, System.EventArgs e)
        {
            Object obj;
            // On failure the error is shown and load stops with an empty panel; m_MenuProtects
            // stays null, so the save handler returns at once.
            SlpErrCode err = m_SlpClient.GetSetupObject(SlpSetupType.MENU_PROTECTS, false, out obj);
            if (err != SlpErrCode.ERR_NOT_ERROR)
            {
                ClientUtils.ShowErrorMessage(err);
                return;
            }
            m_MenuProtects = (SlpSetupMenuProtects)obj;
            panelDataTables.AutoScroll = true;
            // a marks that the left slot of the current row is taken, and h sends the next enabled
            // entry to the right slot, after which both reset. For enabled entries E1, E2, E3: E1
            // goes left in row 0 (nIndex 0), E2 right in row 0 (nIndex 1), E3 left in row 1
            // (nIndex 2). Disabled entries are skipped and do not advance nIndex.
            bool h = false;
            bool a = false;
            for (int i = 0; i < m_MenuProtects.m_aMenuProtects.Count; i++)
            {
                m_MenuProtect = (SlpSetupMenuProtect)m_MenuProtects.m_aMenuProtects[i];
                if (m_MenuProtect.m_bIsEnabled)
                {
                    bool b = false;
                    if (a)
                    {
                        h = true;
                    }
                    if (!h)
                    {
                        foreach (DataRow dataRow in this.m_dataTable.Rows)
                        {
                            // The entry's stored flag is taken from the data row whose Menu_No
                            // equals its id; each matching row adds its own group of three
                            // controls.
                            if (Convert.ToInt32(dataRow["Menu_No"]) == this.m_MenuProtect.m_nId)
                            {
                                // The invisible text box carries the menu id so the save handler
                                // can read it back from the control list.
                                TextBox textBox = new TextBox();
                                textBox.Text = this.m_MenuProtect.m_nId.ToString();
                                textBox.Left = 0;
                                textBox.Top = 5 + (textBox.Height + 3) * (this.nIndex / 2);
                                textBox.Width = 10;
                                textBox.Visible = false;
                                this.panelDataTables.Controls.Add(textBox);
                                LabelTitleEx labelTitleEx = new LabelTitleEx();
                                labelTitleEx.Text = this.m_MenuProtect.m_sName;
                                labelTitleEx.Left = 12;
                                // The name label spans from x 12 up to label2.Left, which is 212
                                // in the designer, giving a width of 200; the checkbox sits at 222
                                // under the Enable? header.
                                labelTitleEx.Width = this.label2.Left - labelTitleEx.Left;
                                labelTitleEx.Top = 5 + (labelTitleEx.Height + 3) * (this.nIndex / 2);
                                labelTitleEx.Height += 2;
                                this.panelDataTables.Controls.Add(labelTitleEx);
                                CheckBoxEx checkBoxEx = new CheckBoxEx();
                                checkBoxEx.Text = "";
                                checkBoxEx.Left = this.label2.Left + 10;
                                checkBoxEx.Width = 20;
                                checkBoxEx.Top = labelTitleEx.Top - 4;
                                // Only a Protect_flag of exactly 1 shows as checked.
                                checkBoxEx.Checked = ((Convert.ToInt32(dataRow["Protect_flag"]) == 1) ? true : false);
                                this.panelDataTables.Controls.Add(checkBoxEx);
                                b = true;
                                a = true;
                            }
                        }
                        // An enabled entry with no row in m_dataTable still gets a group,
                        // unchecked, so it is saved with flag 0.
                        if (!b)
                        {
                            TextBox textBox2 = new TextBox();
                            textBox2.Text = this.m_MenuProtect.m_nId.ToString();
                            textBox2.Left = 0;
                            textBox2.Width = 5;
                            textBox2.Top = 5 + (textBox2.Height + 3) * (this.nIndex / 2);
                            textBox2.Visible = false;
                            this.panelDataTables.Controls.Add(textBox2);
                            LabelTitleEx labelTitleEx = new LabelTitleEx();
                            labelTitleEx.Text = this.m_MenuProtect.m_sName;
                            labelTitleEx.Left = 12;
                            labelTitleEx.Width = this.label2.Left - labelTitleEx.Left;
                            labelTitleEx.Top = 5 + (labelTitleEx.Height + 3) * (this.nIndex / 2);
                            labelTitleEx.Height += 2;
                            this.panelDataTables.Controls.Add(labelTitleEx);
                            CheckBoxEx checkBoxEx = new CheckBoxEx();
                            checkBoxEx.Text = "";
                            checkBoxEx.Left = this.label2.Left + 10;
                            checkBoxEx.Width = 20;
                            checkBoxEx.Top = labelTitleEx.Top - 4;
                            checkBoxEx.Checked = false;
                            this.panelDataTables.Controls.Add(checkBoxEx);
                            a = true;
                        }
                    }
                    // The right column uses the same layout shifted across: the label runs from
                    // 398 to label4.Left (602), and the checkbox sits at 612.
                    if (h)
                    {
                        foreach (System.Data.DataRow row in this.m_dataTable.Rows)
                        {
                            if (Convert.ToInt32(row["Menu_No"]) == this.m_MenuProtect.m_nId)
                            {
                                TextBox textBox3 = new TextBox();
                                textBox3.Text = this.m_MenuProtect.m_nId.ToString();
                                textBox3.Left = 386;
                                textBox3.Top = 5 + (textBox3.Height + 3) * (this.nIndex / 2);
                                textBox3.Width = 10;
                                textBox3.Visible = false;
                                this.panelDataTables.Controls.Add(textBox3);
                                LabelTitleEx labelTitleEx = new LabelTitleEx();
                                labelTitleEx.Text = this.m_MenuProtect.m_sName;
                                labelTitleEx.Left = 398;
                                labelTitleEx.Width = this.label4.Left - labelTitleEx.Left;
                                labelTitleEx.Top = 5 + (labelTitleEx.Height + 3) * (this.nIndex / 2);
                                labelTitleEx.Height += 2;
                                this.panelDataTables.Controls.Add(labelTitleEx);
                                CheckBoxEx checkBoxEx = new CheckBoxEx();
                                checkBoxEx.Text = "";
                                checkBoxEx.Left = this.label4.Left + 10;
                                checkBoxEx.Width = 20;
                                checkBoxEx.Top = labelTitleEx.Top - 4;
                                checkBoxEx.Checked = ((Convert.ToInt32(row["Protect_flag"]) == 1) ? true : false);
                                this.panelDataTables.Controls.Add(checkBoxEx);
                                b = true;
                            }
                        }
                        if (!b)
                        {
                            TextBox textBox4 = new TextBox();
                            textBox4.Text = this.m_MenuProtect.m_nId.ToString();
                            textBox4.Left = 386;
                            textBox4.Width = 5;
                            textBox4.Top = 5 + (textBox4.Height + 3) * (this.nIndex / 2);
                            textBox4.Visible = false;
                            this.panelDataTables.Controls.Add(textBox4);
                            LabelTitleEx labelTitleEx = new LabelTitleEx();
                            labelTitleEx.Text = this.m_MenuProtect.m_sName;
                            labelTitleEx.Left = 398;
                            labelTitleEx.Width = this.label4.Left - labelTitleEx.Left;
                            labelTitleEx.Top = 5 + (labelTitleEx.Height + 3) * (this.nIndex / 2);
                            labelTitleEx.Height += 2;
                            this.panelDataTables.Controls.Add(labelTitleEx);
                            CheckBoxEx checkBoxEx = new CheckBoxEx();
                            checkBoxEx.Text = "";
                            checkBoxEx.Left = this.label4.Left + 10;
                            checkBoxEx.Width = 20;
                            checkBoxEx.Top = labelTitleEx.Top - 4;
                            checkBoxEx.Checked = false;
                            this.panelDataTables.Controls.Add(checkBoxEx);
                        }
                        h = false;
                        a = false;
                    }
                    this.nIndex++;
                }             
            }
            
            // Replaces the designer title with the name of the table that m_table refers to.
            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)this.m_table.m_nTableIdx);
            // The baseline is taken after every checkbox exists, so it holds one state per group
            // in panel order.
            SetArrayList(oldValues);
        }

        private void SetArrayList(ArrayList arr)
        {
            arr.Clear();
            // Only controls that are CheckBox instances are recorded, in panel order, so the list
            // lines up with the groups.
            foreach (Control current in this.panelDataTables.Controls)
            {
                CheckBox checkBox = current as CheckBox;
                if (checkBox != null)
                {
                    arr.Add(checkBox.Checked);
                }
            }
        }

        private bool isModified()
        {
            SetArrayList(newValues);
            if (newValues == null || oldValues == null)
            {
                return false;
            }
            // Compares position by position over newValues' length, so the panel must hold the
            // same checkboxes as when oldValues was captured; Equals on boxed bools compares their
            // values.
            for (int i = 0; i < newValues.Count; i++)
            {
                if (!newValues[i].Equals(oldValues[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (m_MenuProtects == null)
            {
                return;
            }
            // this section being the removal of opttion that have been disabled
            foreach (DataRow dataRow in m_dataTable.Rows)
            {
                bool a = false;
                foreach (SlpSetupMenuProtect s in m_MenuProtects.m_aMenuProtects)
                {
                    if (Convert.ToInt32(dataRow["Menu_No"]) == s.m_nId && s.m_bIsEnabled == true)
                    {
                        a = true;
                    }
                }
                // a stays false both when the menu is absent from the setup list and when it is
                // present but disabled, and either case deletes the row from m_table by menu
                // number.
                if (!a)
                {
                    m_table.Delete(Convert.ToInt32(dataRow["Menu_No"]));
                }
            }
            DataTable tempTable = new DataTable();
            // tempTable then refers to m_dataTable itself, so clearing and refilling it replaces
            // m_dataTable's rows; the DataTable created on the line above is not kept.
            tempTable = m_dataTable;
            tempTable.Rows.Clear();
            // Relies on each group being added as text box, label, checkbox. For example, group 1
            // is at controls 3 (id) and 5 (checkbox), and a checked box saves Protect_flag 1,
            // otherwise 0.
            for (int i = 0; i < nIndex; i++)
            {
                DataRow dataRow = tempTable.NewRow();
                TextBox t1 = (TextBox)panelDataTables.Controls[i * 3];
                CheckBoxEx t2 = (CheckBoxEx)panelDataTables.Controls[i * 3 + 2];
                dataRow["Menu_No"] = Convert.ToInt32(t1.Text);
                int flag = t2.Checked ? 1 : 0;
                dataRow["Protect_flag"] = flag;
                tempTable.Rows.Add(dataRow);
            }
            m_table.Update(tempTable);
            int serial = -1;
            // Asks the client to send the SLP_TABLE_SCALE_CONSTANT table with the range 1 to 9999
            // as given; the returned serial is not read here.
            m_SlpClient.SendToScale(null, SlpDataTableId.SLP_TABLE_SCALE_CONSTANT, 1L, 9999L, out serial);
            // Resets the baseline so that a later close after this save does not prompt.
            SetArrayList(oldValues);
        }


        private void EditMenuProtectSetting_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // m_bIsClosing makes the handler run only once per form, so it does not run again
            // while its own prompt is open.
            if (m_bIsClosing)
            {
                return;
            }
            m_bIsClosing = true;
            // Calls LockSetupObject with false before asking whether to save.
            m_SlpClient.LockSetupObject(SlpSetupType.MENU_PROTECTS, false);
            if (isModified() && MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Answering Yes runs the same save path as the Save button.
                buttonOK.PerformClick();
            }
        }
        private void EditMenuProtectSetting_Shown(object sender, System.EventArgs e)
        {
            // Gives the scrolling panel focus once the form is visible.
            this.ActiveControl = panelDataTables;
        }
        #endregion Events
    }
}
#endregion Class EditMenuProtectSetting

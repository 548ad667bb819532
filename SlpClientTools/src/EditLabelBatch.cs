/*
 * Shows a modal dialog for editing one label batch record: its batch number, its name, and a list
 * of PLU numbers with quantities. The caller supplies the client, the table wrapper and the row to
 * edit before the form loads. On load, the row's values go into the controls, and FillPluList
 * splits the comma-separated PLU and quantity columns into list rows, looking up each PLU's
 * description and price. Add, Edit and Delete change only the on-screen list. Saving joins the
 * list back into comma-separated strings, writes them into the row, then inserts or updates the
 * record with that batch number and closes with OK. Send does the same and also sets the send
 * flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using System.IO.Ports;
using System.Text;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for EditLabelBatch.
    /// </summary>
    public class EditLabelBatch : FormEx
    {
        /// <summary>
        /// Client used for PLU lookups, capability checks, change logging and the database name; it
        /// must be set before the form loads.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Set to true only by buttonSend_Click after a successful save, so a caller reading it
        /// after the dialog can tell save-and-send from a plain save.
        /// </summary>
        public bool m_bIfSend;
        public bool m_bIsAddNew;
        /// <summary>
        /// Set by Add and Delete, and by Edit when the PLU dialog reports a modification;
        /// buttonClose_Click reads it to decide whether to offer saving.
        /// </summary>
        private bool m_bChanged;
        /// <summary>
        /// Table wrapper for label batch records; column 0 is the batch number, 1 the name, 2 the
        /// comma-separated PLU numbers and 3 the matching comma-separated quantities.
        /// </summary>
        public SlpDbTable m_tableLabelBatch;
        /// <summary>
        /// Row being edited; Load reads it, and buttonSave_Click overwrites it with the control
        /// values before it is copied into the stored record.
        /// </summary>
        public DataRow m_dataRow;
        public ButtonEx buttonDelete;
        public ButtonEx buttonEdit;
        public ButtonEx buttonAdd;
        private System.Windows.Forms.Panel panelTray;
        private System.Windows.Forms.TextBox textName;
        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private ListViewEx listPlu;
        private NumTextBoxCtrl numTextBatchNo;
        private ButtonEx buttonSave;
        private ButtonEx buttonClose;
        private LabelEx labelTrayNo;
        private ButtonEx buttonSend;
        private System.ComponentModel.Container components;
        private bool m_bIsFormClosed = false;

        /// <summary>
        /// the member for check if the Tray No window is closed
        /// </summary>
        public bool IsFormClosed
        {
            // Set to true in the FormClosed handler, so it stays false until the window has
            // actually closed.
            get { return m_bIsFormClosed; }
        }

        /// <summary>
        /// default constructer
        /// </summary>
        public EditLabelBatch()
        {
            // Required designer variable.
            InitializeComponent();

            // Runs after InitializeComponent so the controls whose text it changes already exist.
            ResourceManage.ChangeControlText(this.Controls);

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLabelBatch));
            this.listPlu = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panelTray = new System.Windows.Forms.Panel();
            this.textName = new System.Windows.Forms.TextBox();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBatchNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelTrayNo = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.buttonSend = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panelTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // listPlu
            // 
            this.listPlu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listPlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listPlu.FullRowSelect = true;
            this.listPlu.Location = new System.Drawing.Point(8, 97);
            this.listPlu.MultiSelect = false;
            this.listPlu.Name = "listPlu";
            this.listPlu.Size = new System.Drawing.Size(738, 570);
            this.listPlu.TabIndex = 0;
            this.listPlu.UseCompatibleStateImageBehavior = false;
            this.listPlu.View = System.Windows.Forms.View.Details;
            this.listPlu.DoubleClick += new System.EventHandler(this.listPlu_DoubleClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(144, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 8;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(76, 5);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 7;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdd.Location = new System.Drawing.Point(8, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(62, 30);
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // panelTray
            // 
            this.panelTray.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTray.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelTray.Controls.Add(this.textName);
            this.panelTray.Controls.Add(this.label1);
            this.panelTray.Controls.Add(this.label2);
            this.panelTray.Controls.Add(this.numTextBatchNo);
            this.panelTray.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelTray.Location = new System.Drawing.Point(8, 63);
            this.panelTray.Name = "panelTray";
            this.panelTray.Size = new System.Drawing.Size(738, 30);
            this.panelTray.TabIndex = 34;
            // 
            // textName
            // 
            this.textName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textName.Location = new System.Drawing.Point(293, 6);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(199, 21);
            this.textName.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(204, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(1, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Batch No.";
            // 
            // numTextBatchNo
            // 
            this.numTextBatchNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBatchNo.Location = new System.Drawing.Point(88, 4);
            this.numTextBatchNo.Name = "numTextBatchNo";
            this.numTextBatchNo.Size = new System.Drawing.Size(74, 22);
            this.numTextBatchNo.TabIndex = 2;
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.LightGray;
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(212, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 31;
            this.buttonSave.Text = "Save &Without Sending";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.LightGray;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(688, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 32;
            this.buttonClose.Text = "&Back";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelTrayNo
            // 
            this.labelTrayNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTrayNo.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelTrayNo.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelTrayNo.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Both;
            this.labelTrayNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTrayNo.ForeColor = System.Drawing.Color.White;
            this.labelTrayNo.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelTrayNo.ImageSize = new System.Drawing.Size(0, 0);
            this.labelTrayNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTrayNo.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelTrayNo.Location = new System.Drawing.Point(8, 39);
            this.labelTrayNo.Name = "labelTrayNo";
            this.labelTrayNo.NormalMessage = null;
            this.labelTrayNo.Size = new System.Drawing.Size(738, 20);
            this.labelTrayNo.TabIndex = 33;
            this.labelTrayNo.Text = "Label &Batch Printing";
            this.labelTrayNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSend
            // 
            this.buttonSend.BackColor = System.Drawing.Color.LightGray;
            this.buttonSend.BackImage = null;
            this.buttonSend.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SaveSend;
            this.buttonSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSend.Image = ((System.Drawing.Image)(resources.GetObject("buttonSend.Image")));
            this.buttonSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSend.Location = new System.Drawing.Point(280, 5);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(62, 30);
            this.buttonSend.TabIndex = 35;
            this.buttonSend.Text = "&Send To Scale";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // EditLabelBatch
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.panelTray);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelTrayNo);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listPlu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditLabelBatch";
            this.ShowInTaskbar = false;
            this.Text = "Edit Label Batch";
            this.Load += new System.EventHandler(this.EditLabelBatch_Load);
            this.Shown += new System.EventHandler(this.EditLabelBatch_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditLabelBatch_FormClosed);
            this.panelTray.ResumeLayout(false);
            this.panelTray.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Fill the PLU list with given plu no list in the edit dlg box
        /// </summary>
        /// <model name="FillPluList">
        /// <numbered no="1">Clear the list</numbered>
        /// <numbered no="2">create listview headers</numbered>
        /// <numbered no="3">
        /// for i = 0 to count of plu no array
        /// <list>
        /// <item>Get PLU summary</item>
        /// <item>Add PLUinformation to the list</item>
        /// </list>
        /// endfor
        /// </numbered>
        /// </model>
        private void FillPluList()
        {
            // Clears only the rows; the four column headers below are appended on each call, and
            // Load calls this once.
            listPlu.Items.Clear();

            listPlu.Columns.Add(ResourceManage.GetString("Plu No"), 100, HorizontalAlignment.Center);
            listPlu.Columns.Add(ResourceManage.GetString("Quantity"), 100, HorizontalAlignment.Center);
            listPlu.Columns.Add(ResourceManage.GetString("Description"), 438, HorizontalAlignment.Center);
            listPlu.Columns.Add(ResourceManage.GetString("Unit Price"), 100, HorizontalAlignment.Center);

            PluSummary pluSummary;
            int nPluNo = 0;
            // PLU numbers and quantities are parallel lists matched by position; for example
            // "101,205" with "3,1" gives the rows 101/3 and 205/1.
            string[] sPluNoArray = m_tableLabelBatch.GetStringValue(m_dataRow, 2).Split(',');
            string[] sQuantityArray = m_tableLabelBatch.GetStringValue(m_dataRow, 3).Split(',');
            // An empty PLU column splits into a single empty string, so the list keeps its headers
            // and has no rows.
            if (sPluNoArray[0].Trim().Length == 0)
            {
                return;
            }
            for (int i = 0; i < sPluNoArray.Length; i++)
            {
                nPluNo = Convert.ToInt32(sPluNoArray[i]);
                // A PLU number of zero ends the list; for "101,0,205" only 101 is shown.
                if (nPluNo == 0) break;
                listPlu.Items.Add(new ListViewItem(sPluNoArray[i]));
                listPlu.Items[listPlu.Items.Count - 1].SubItems.Add(sQuantityArray[i]);
                pluSummary = m_SlpClient.GetPluSummary(nPluNo);
                // When no summary is found, the row has only the PLU number and quantity, which
                // DoEdit later pads to four sub-items.
                if (null != pluSummary)
                {
                    listPlu.Items[listPlu.Items.Count - 1].SubItems.Add(pluSummary.m_sDescLine1);
                    listPlu.Items[listPlu.Items.Count - 1].SubItems.Add(pluSummary.m_nPrice.ToString());
                }
            }
        }

        private void EditLabelBatch_Load(object sender, System.EventArgs e)
        {
            try
            {
                // When the store does not accept updates for label batches, both save paths are
                // disabled, leaving only Back/Close.
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.LabelBatchStore))
                {
                    buttonSave.Enabled = false;
                    buttonSend.Enabled = false;
                }
                if (null != (IParentForm)this.MdiParent)
                {
                    buttonClose.Text = "&Back";
                }
                else
                {
                    buttonClose.Text = "&Close";
                }

                // The batch number box is limited to the table's record number range before the
                // row's value is loaded into it.
                numTextBatchNo.MinimumValue = m_tableLabelBatch.MinRecNo;
                numTextBatchNo.MaximumValue = (int)m_tableLabelBatch.MaxRecNo;
                numTextBatchNo.NumValue = m_tableLabelBatch.GetNumericValue(m_dataRow, 0); 
                textName.Text = m_tableLabelBatch.GetStringValue(m_dataRow, 1);
                // A non-numeric entry in the PLU column makes Convert.ToInt32 throw inside
                // FillPluList, which lands in the catch below.
                FillPluList();

                textName.Focus();
                // The database name is appended to the title so the user can see which store is
                // being edited.
                this.Text += " - " + m_SlpClient.GetDBName;
            }
            catch (Exception ex)
            {
                // Load failures are logged and shown, but the form stays open with whatever fields
                // were filled before the exception.
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_FATAL, ex.Message);
                return;
            }
        }

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            SelectLabelBatchPlu selectLabelBatchPlu = new SelectLabelBatchPlu();
            selectLabelBatchPlu.m_SlpClient = m_SlpClient;

            if (selectLabelBatchPlu.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A row is appended only when the dialog returns OK and reports a modification;
            // GetPluList later saves the rows in list order.
            if (!selectLabelBatchPlu.m_bIsModified) 
            {
                return;
            }
            m_bChanged = true;
            listPlu.Items.Add(new ListViewItem(selectLabelBatchPlu.PluNo.ToString()));
            listPlu.Items[listPlu.Items.Count - 1].SubItems.Add(selectLabelBatchPlu.Quantity.ToString());
            PluSummary pluSummary = m_SlpClient.GetPluSummary(selectLabelBatchPlu.PluNo);
            if (null != pluSummary) 
            {
                listPlu.Items[listPlu.Items.Count - 1].SubItems.Add(pluSummary.m_sDescLine1);
                listPlu.Items[listPlu.Items.Count - 1].SubItems.Add(pluSummary.m_nPrice.ToString());
            }
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // The control values are written into m_dataRow before SaveChanges, so the row holds
            // them even if the save returns early or fails.
            m_tableLabelBatch.SetValue(m_dataRow, 0, numTextBatchNo.NumValue);
            m_tableLabelBatch.SetValue(m_dataRow, 1, textName.Text);
            string sPluList, sQuantityList;
            GetPluList(out sPluList, out sQuantityList);
            m_tableLabelBatch.SetValue(m_dataRow, 2, sPluList);
            m_tableLabelBatch.SetValue(m_dataRow, 3, sQuantityList);

            SaveChanges();
        }

        /// <summary>
        /// Build the comma separated PLU No and quantity lists
        /// </summary>
        /// <model name="GetPluList">
        /// <numbered no="1">initiate the plu list string</numbered>
        /// <numbered no="2">initiate the quantity list string</numbered>
        /// <numbered no="3">
        /// for i = 0 to count of item in the list
        /// <list>
        /// <item>Get PLU No.</item>
        /// <item>Add PLU No to the list string</item>
        /// <item>Add quantity to the qty list string</item>
        /// </list>
        /// endfor
        /// </numbered>
        /// </model>
        private void GetPluList(out string sPluNoList, out string sQuantityList)
        {
            // The outputs start empty; with no rows, Substring gets a length of -1 and throws, the
            // empty catch swallows it, and both lists are saved as empty strings.
            sPluNoList = "";
            sQuantityList = "";
            try
            {
                for (int i = 0; i < listPlu.Items.Count; i++)
                {
                    // Each value is followed by a comma, and the Substring calls drop the final
                    // one; for example rows 101/3 and 205/1 give "101,205" and "3,1", the format
                    // FillPluList splits.
                    sPluNoList += listPlu.Items[i].Text + ",";
                    sQuantityList += listPlu.Items[i].SubItems[1].Text + ",";
                }
                sPluNoList = sPluNoList.Substring(0, sPluNoList.Length - 1);
                sQuantityList = sQuantityList.Substring(0, sQuantityList.Length - 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Insert data into DB
        /// </summary>
        private void SaveChanges()
        {
            try
            {
                DataTable dataTable;
                DataRow dataRow = null;

                // The record is looked up by the number in the box, not the original row, so
                // changing the batch number saves to that number; a nonzero return leaves the form
                // open with nothing saved.
                if (m_tableLabelBatch.Get(numTextBatchNo.NumValue, out dataTable) != 0)
                {
                    return;
                }
                if (dataTable.Rows.Count > 0)
                {
                    dataRow = dataTable.Rows[0];
                }
                //Log database changes.
                if (null == dataRow)
                {
                    m_SlpClient.LogAddition(m_tableLabelBatch, numTextBatchNo.NumValue);
                }
                else
                {
                    m_SlpClient.LogUpdate(m_tableLabelBatch, numTextBatchNo.NumValue);
                }

                // Logs the difference between the stored row, null for a new record, and the
                // edited row before the stored row is overwritten.
                m_tableLabelBatch.LogDetails(SlpClient.m_EventLog, dataRow, m_dataRow);

                if (dataRow == null)
                {
                    dataRow = dataTable.NewRow();
                    m_tableLabelBatch.CopyRowValues(dataRow, m_dataRow);
                    dataTable.Rows.Add(dataRow);
                }
                else
                {
                    m_tableLabelBatch.CopyRowValues(dataRow, m_dataRow);
                }
                m_tableLabelBatch.Update(dataTable);
                // The OK result is set only after Update succeeds; buttonSend_Click checks it to
                // see whether the save went through.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_FATAL);
                return;
            }
        }

        private void DoEdit()
        {
            // Edit needs a selected row; because the list has MultiSelect off, SelectedItems[0] is
            // the only selection.
            if (listPlu.SelectedItems.Count <= 0)
            {
                return;
            }

            SelectLabelBatchPlu selectLabelBatchPlu = new SelectLabelBatchPlu();
            selectLabelBatchPlu.m_SlpClient = m_SlpClient;
            selectLabelBatchPlu.PluNo = Convert.ToInt32(listPlu.SelectedItems[0].Text);
            selectLabelBatchPlu.Quantity = Convert.ToInt32(listPlu.SelectedItems[0].SubItems[1].Text);

            if (selectLabelBatchPlu.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // After OK, the row shows the dialog's PLU and quantity even when the dialog reports
            // no modification; only the changed flag depends on m_bIsModified.
            listPlu.SelectedItems[0].Text = selectLabelBatchPlu.PluNo.ToString();
            listPlu.SelectedItems[0].SubItems[1].Text = selectLabelBatchPlu.Quantity.ToString();
            PluSummary pluSummary = m_SlpClient.GetPluSummary(selectLabelBatchPlu.PluNo);
            if (null != pluSummary) 
            {
                // Sub-items 2 and 3 are added first when no summary was found when the row was added.
                while (listPlu.SelectedItems[0].SubItems.Count < 4)
                {
                    listPlu.SelectedItems[0].SubItems.Add("");
                }
                listPlu.SelectedItems[0].SubItems[2].Text = pluSummary.m_sDescLine1;
                listPlu.SelectedItems[0].SubItems[3].Text = pluSummary.m_nPrice.ToString();
            }

            if (selectLabelBatchPlu.m_bIsModified)
            {
                m_bChanged = true;
            }
        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            DoEdit();
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (listPlu.SelectedItems.Count <= 0)
            {
                return;
            }
            // Only the list changes here; the record is not touched until a save.
            listPlu.Items.Remove(listPlu.SelectedItems[0]);
            m_bChanged = true;
        }

        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            // Saving here runs SaveChanges, which may already have closed the form; the send flag
            // and the OK result are set only when the save succeeded.
            this.DialogResult = DialogResult.None;
            buttonSave_Click(null, null);
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            m_bIfSend = true;
            // Reached only when SaveChanges set OK, which means the record was written.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void listPlu_DoubleClick(object sender, System.EventArgs e)
        {
            DoEdit();
        }

        private void EditLabelBatch_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Set on every close path, whether saved, cancelled or closed from the title bar.
            m_bIsFormClosed = true;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            if (m_bChanged)
            {
                // Choosing Yes runs the full save path; the result is then set to OK even if
                // SaveChanges returned without saving.
                if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    buttonSave_Click(null, null);
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                // With no tracked changes the dialog closes as Cancel without asking, although
                // edits to the batch number or name are not tracked by m_bChanged.
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        private void EditLabelBatch_Shown(object sender, System.EventArgs e)
        {
            // Shown fires after Load, so this focus on the batch number takes effect after the
            // name box was focused during Load.
            numTextBatchNo.Focus();
        }

    }
}

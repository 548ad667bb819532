/*
 * A fixed-size dialog for viewing and correcting the production figures of one PLU on one date. It
 * first shows the first entry of the client's PLU summary list, and the Select button can switch
 * to another PLU. One test on the country version and customer code decides the path, and every
 * load, save and redraw repeats it. One path reads plain PLU production rows. The other reads PLU
 * transaction rows and sums them per scale. Apply writes the typed quantity, weight and price as a
 * record under the local scale id, then reads the data back and redraws the list. The PLU label,
 * the date picker and the row lists aryList and aryList2 carry the shared state, and m_SlpClient
 * must be set before the form loads.
 */
using System;
using System.Collections;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using System.Windows.Forms;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    public class AdjustProdData : FormEx
    {
        private LabelTitleEx label1;
        private ButtonEx buttonSelect;
        private ButtonEx buttonClose;
        private GroupBoxEx groupBox1;
        private LabelTitleEx label5;
        private LabelTitleEx label6;
        private LabelTitleEx label7;
        private LabelTitleEx label8;
        private DateTimePicker dateTimePicker1;
        private ButtonEx buttonPrev;
        private Panel panel1;
        private ListBox listBox1;
        private LabelTitleEx label9;
        private LabelTitleEx label10;
        private LabelTitleEx label11;
        private LabelTitleEx label12;
        private LabelTitleEx lblPLuNo;
        private LabelTitleEx lblBarcode;
        private LabelTitleEx lblText;
        private DecTextBoxCtrl numTxbQuantity;
        /// <summary>
        /// Running totals rebuilt by each list redraw for the TOTALS line; they are reset to zero
        /// at the start of every redraw.
        /// </summary>
        private long nQuantity;
        private long nWeight;
        private long nPrice;
        /// <summary>
        /// Rows for the current PLU and date, rebuilt on every fetch; in the transaction path the
        /// fetch also negates some amounts in these rows before they are summed.
        /// </summary>
        private ArrayList aryList;
        /// <summary>
        /// Transaction path only: one summary row per configured scale that has data, plus at most
        /// one row for the local scale id, in the same nine-column layout.
        /// </summary>
        private ArrayList aryList2;        
        /// <summary>
        /// Holds the runtime weight and price boxes, in that order; the save methods read index 0
        /// as weight and index 1 as price.
        /// </summary>
        private ArrayList alControls;

        /// <summary>
        /// Must be assigned by the caller before the form loads, because the Load handler
        /// dereferences it at once.
        /// </summary>
        public SlpClient m_SlpClient = null;        
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Scale id given to every adjustment this dialog writes; GetScaleName shows rows with this
        /// id as "User Adjustment".
        /// </summary>
        private int nLocalScaleId = 32767;
        /// <summary>
        /// Decimal places for weight and price; these defaults stay in force when the setup field
        /// list has no "Weight" or "Price" entry.
        /// </summary>
        private int nDigitWeight = 3;
        private int nDigitPrice = 2;
        #region constructer
        public AdjustProdData()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls it walks through already exist.
            Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
        }
        #endregion
        #region Redefine dispose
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
        #endregion
        #region Component Initialization
        /// <summary>
        /// Builds only the fixed controls; IniCotrol adds the weight and price boxes later, and the
        /// Load handler wires the date picker's change event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustProdData));
            this.label1 = new Slp.UI.WinControls.LabelTitleEx();
            this.buttonSelect = new Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Slp.UI.WinControls.ButtonEx();
            this.lblPLuNo = new Slp.UI.WinControls.LabelTitleEx();
            this.lblBarcode = new Slp.UI.WinControls.LabelTitleEx();
            this.lblText = new Slp.UI.WinControls.LabelTitleEx();
            this.groupBox1 = new Slp.UI.WinControls.GroupBoxEx();
            this.numTxbQuantity = new Teltavik.Slp.SlpClientTools.DecTextBoxCtrl();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new Slp.UI.WinControls.LabelTitleEx();
            this.label7 = new Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Slp.UI.WinControls.LabelTitleEx();
            this.buttonPrev = new Slp.UI.WinControls.ButtonEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new Slp.UI.WinControls.LabelTitleEx();
            this.label11 = new Slp.UI.WinControls.LabelTitleEx();
            this.label10 = new Slp.UI.WinControls.LabelTitleEx();
            this.label9 = new Slp.UI.WinControls.LabelTitleEx();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "PLU No.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = ((Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Slp.UI.WinControls.ButtonEx.ButtonTypes.Finish | Slp.UI.WinControls.ButtonEx.ButtonTypes.These) 
            | Slp.UI.WinControls.ButtonEx.ButtonTypes.Two) 
            | Slp.UI.WinControls.ButtonEx.ButtonTypes.Navbar)));
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(299, 37);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 4;
            this.buttonSelect.Text = "&Select";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.LightGray;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ((Slp.UI.WinControls.ButtonEx.ButtonTypes)((Slp.UI.WinControls.ButtonEx.ButtonTypes.Navbar | Slp.UI.WinControls.ButtonEx.ButtonTypes.These)));
            this.buttonClose.Enabled = false;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(680, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "&Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Visible = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // lblPLuNo
            // 
            this.lblPLuNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblPLuNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPLuNo.Location = new System.Drawing.Point(179, 40);
            this.lblPLuNo.Name = "lblPLuNo";
            this.lblPLuNo.Size = new System.Drawing.Size(107, 20);
            this.lblPLuNo.TabIndex = 10;
            this.lblPLuNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBarcode
            // 
            this.lblBarcode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblBarcode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblBarcode.Location = new System.Drawing.Point(20, 75);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(153, 39);
            this.lblBarcode.TabIndex = 11;
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblText.Location = new System.Drawing.Point(179, 75);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(253, 39);
            this.lblText.TabIndex = 12;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.numTxbQuantity);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.buttonPrev);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(8, 117);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 85);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Adjustment";
            // 
            // numTxbQuantity
            // 
            this.numTxbQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxbQuantity.Location = new System.Drawing.Point(166, 48);
            this.numTxbQuantity.MaximumValue = 99999999;
            this.numTxbQuantity.MinimumValue = -99999999;
            this.numTxbQuantity.Name = "numTxbQuantity";
            this.numTxbQuantity.Size = new System.Drawing.Size(64, 22);
            this.numTxbQuantity.TabIndex = 15;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(12, 48);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(127, 21);
            this.dateTimePicker1.TabIndex = 5;
            this.dateTimePicker1.Value = System.DateTime.Today;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(329, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 14);
            this.label8.TabIndex = 4;
            this.label8.Text = "Price";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(246, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 14);
            this.label7.TabIndex = 3;
            this.label7.Text = "Weight";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(165, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 14);
            this.label6.TabIndex = 2;
            this.label6.Text = "Quantity";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(12, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "Date";
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackColor = System.Drawing.Color.LightGray;
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = ((Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Slp.UI.WinControls.ButtonEx.ButtonTypes.Navbar | Slp.UI.WinControls.ButtonEx.ButtonTypes.These) 
            | Slp.UI.WinControls.ButtonEx.ButtonTypes.Name) 
            | Slp.UI.WinControls.ButtonEx.ButtonTypes.Browse)));
            this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrev.Location = new System.Drawing.Point(382, 41);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 14;
            this.buttonPrev.Text = "Apply";
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 207);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(737, 213);
            this.panel1.TabIndex = 14;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(352, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(75, 19);
            this.label12.TabIndex = 5;
            this.label12.Text = "Price";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(247, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 19);
            this.label11.TabIndex = 4;
            this.label11.Text = "Weight";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(160, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 19);
            this.label10.TabIndex = 3;
            this.label10.Text = "Quantity";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(13, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 19);
            this.label9.TabIndex = 2;
            this.label9.Text = "Scale";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.SystemColors.Window;
            this.listBox1.Font = new System.Drawing.Font("Courier New", 9F);
            this.listBox1.ItemHeight = 15;
            this.listBox1.Location = new System.Drawing.Point(0, 34);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBox1.Size = new System.Drawing.Size(500, 154);
            this.listBox1.TabIndex = 0;
            this.listBox1.Tag = "exception";
            // 
            // AdjustProdData
            // 
            this.ClientSize = new System.Drawing.Size(749, 670);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblBarcode);
            this.Controls.Add(this.lblPLuNo);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "AdjustProdData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adjust Production Data";
            this.Load += new System.EventHandler(this.AdjustProdData_Load);
            this.Shown += new System.EventHandler(this.AdjustProdData_Shown);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Form Load
        private void AdjustProdData_Load(object sender, System.EventArgs e)
        {
            // Wired here rather than in the designer, so the designer's Value = Today assignment
            // fires no reload before the form is ready.
            dateTimePicker1.ValueChanged += new EventHandler(dateTimePicker1_ValueChanged);
            ArrayList arylist = m_SlpClient.PluSummary;
            // Runs before the empty-list check so that alControls exists even when no PLU is
            // loaded; the Select handler and the date handler both loop over it.
            IniCotrol();
            // With no PLU summaries the labels stay empty and Apply is disabled; the later
            // handlers also return early when the PLU label is empty.
            if (arylist.Count < 1)
            {
                buttonPrev.Enabled = false;
                return;
            }
            PluSummary pluSummary = (PluSummary)arylist[0];
            int nPluNo = (int)pluSummary.m_nPluNo;
            // Only the first summary is shown at start; the user can choose others through Select.
            InitialDisplay(pluSummary, nPluNo);
        }
        /// <summary>
        /// Fills the header labels from the summary and then loads and draws the data on the
        /// matching path. When the summary is null the labels keep their old text, so the data is
        /// loaded for whatever PLU number the label already shows.
        /// </summary>
        private void InitialDisplay(PluSummary pluSummary, int  nPluNo)
        {
            if (pluSummary != null)
            {
                lblPLuNo.Text = nPluNo.ToString();
                lblText.Text = pluSummary.m_sDescLine;
                lblBarcode.Text = ResourceManage.GetString("&Bar Code") + " " + pluSummary.m_sPosCode;
            }
            if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == Setup.SlpCountryVersion.China && theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "PNSPC")
            {
                GetTransProdData();
                ListBoxViewTrans();
            }
            else
            {
                GetPluProdData();
                ListBoxView();
            }
        }
        #endregion
        #region Button Select
        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectTablePlu frmSelectTablePlu = new SelectTablePlu();
                // The adjustment inputs are cleared before the dialog opens, so they stay cleared
                // even if the user cancels.
                numTxbQuantity.NumValue = 0;
                foreach (DecTextBoxCtrl dtbtrl in alControls)
                {
                    dtbtrl.NumValue = 0;
                }
                frmSelectTablePlu.m_SlpClient = m_SlpClient;
                frmSelectTablePlu.m_bIsMultiSelect = true;
                if (frmSelectTablePlu.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Multi-select is switched on, but only m_nSelectedPlu is read back here.
                int nPluNo = (int)frmSelectTablePlu.m_nSelectedPlu;
                PluSummary pluSummary = m_SlpClient.GetPluSummary(nPluNo);
                InitialDisplay(pluSummary, nPluNo);
            }
            catch (Exception ex)
            {
                // Any failure while selecting or loading is logged and shown as an error message,
                // and the form stays open.
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.Project_SlpApp, ex.Message);
            }
        }
        #endregion
        #region Button Close
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // The designer leaves this button disabled and hidden, so this handler runs only if
            // other code shows it.
            Close();
        }
        #endregion
        #region Button Prev
        private void buttonPrev_Click(object sender, System.EventArgs e)
        {
            // An empty PLU label means nothing is loaded, so there is nothing to adjust.
            if (lblPLuNo.Text.Length < 1)
            {
                return;
            }
            DoListView();
        }

        /// <summary>
        /// On both paths the order is: fetch, then decide between insert and update, then save,
        /// then fetch again, then draw. The first fetch is needed because the existence checks scan
        /// the lists it builds for the current PLU and date. The second fetch makes the list show
        /// the saved record.
        /// </summary>
        private void DoListView()
        {
            if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == Setup.SlpCountryVersion.China && theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "PNSPC")
            {
                GetTransProdData();
                bool IsExist = IsInferExistTrans();
                updateDBTrans(IsExist);
                GetTransProdData();
                ListBoxViewTrans();
            }
            else
            {
                GetPluProdData();
                UpdateDB(IsInferExist());
                GetPluProdData();
                ListBoxView();
            }
        }
        #endregion
        #region Get Plu Production
        /// <summary>
        /// Loads every PLU production row and keeps those whose column 3 equals the PLU label and
        /// whose column 1 falls on the picked date. Other methods read column 0 as the record
        /// number, 2 as the scale id, 4 as the quantity, 5 as the weight and 6 as the price.
        /// </summary>
        private void GetPluProdData()
        {
            ArrayList allRecords;            
            m_SlpClient.GetAllProdRecords(SlpProdTableId.Plu, null, out allRecords);            
            aryList = new ArrayList();
            foreach (ArrayList strArray in allRecords)
            {
                // Convert.ToInt32 throws if the label is not numeric; the callers reach this point
                // only after the label has been filled.
                if (Convert.ToInt32(strArray[3]) == Convert.ToInt32(lblPLuNo.Text))
                {
                    if (Convert.ToDateTime(strArray[1]) == dateTimePicker1.Value.Date)
                    {
                        aryList.Add(strArray);
                    }
                }
            }            
            // Sorts on column 2, the scale id column, so the rows are grouped by scale.
            IComparer icomparer = new ArrayComparerByNumeric(2);
            aryList.Sort(icomparer);
        }
        #endregion
        #region Get Plu Tranaction
        private void GetTransProdData()
        {
            ArrayList allRecords;
            //We only need to proccess the member in arrarylist whose enum member in variable alm_nArray
            ArrayList alm_nArray = new ArrayList();
            // Field selector passed to GetAllProdRecords; the code below reads positions 0 to 8 of
            // each returned row.
            alm_nArray.Add(0);
            alm_nArray.Add(1);
            alm_nArray.Add(2);
            alm_nArray.Add(4);
            alm_nArray.Add(5);
            alm_nArray.Add(6);
            alm_nArray.Add(14);
            alm_nArray.Add(15);
            alm_nArray.Add(17);
            m_SlpClient.GetAllProdRecords(SlpProdTableId.TranPlu, alm_nArray, out allRecords);
            aryList = new ArrayList();    
            DateTime dt;
            dt = dateTimePicker1.Value.Date;
            foreach (ArrayList strArray in allRecords)
            {
                // Rows of transaction type 2 have quantity (6), weight (7) and price (8) negated
                // before any filtering. The negation writes back into the fetched row objects.
                if (Convert.ToInt32(strArray[4]) == 2)
                {
                    //Adjust Negative
                    strArray[6] = -Convert.ToInt32(strArray[6]);
                    strArray[7] = -Convert.ToInt32(strArray[7]);
                    strArray[8] = -Convert.ToInt32(strArray[8]);
                }
                // Non-ShiftEnd rows must match the PLU and the picked date.
                if (Convert.ToInt32(strArray[3]) == Convert.ToInt32(lblPLuNo.Text) && Convert.ToDateTime(strArray[1]) == dt && Convert.ToInt32(strArray[4]) != (int)SlpProdTransactionType.ShiftEnd)
                {
                    aryList.Add(strArray);
                }
                // ShiftEnd rows count only when they are dated the day before the picked date. For
                // example, picking the 10th takes ShiftEnd rows from the 9th together with other
                // rows from the 10th.
                if (Convert.ToInt32(strArray[3]) == Convert.ToInt32(lblPLuNo.Text) && Convert.ToDateTime(strArray[1]) == dt.AddDays(-1) && Convert.ToInt32(strArray[4]) == (int)SlpProdTransactionType.ShiftEnd)
                {
                    aryList.Add(strArray);
                }
            }
            //Calculate Scale's sales
            aryList2 = new ArrayList();            
            object obj;            
            // The scale list comes from the scale setup object; the cast assumes that
            // GetSetupObject returns a SlpScaleSettings.
            m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, false, out obj);
            //m_aScale is arraylist which includes Scale defined in setup.
            ArrayList m_aScale = new ArrayList();
            m_aScale.Clear();
            foreach (SlpScaleDef scaleDef in ((SlpScaleSettings)obj).m_aScaleDefs)
            {
                m_aScale.Add(scaleDef);
            }
            // Becomes column 0 of each summary row and is the sort key used below; it rises only
            // when a row is added.
            int index = 1;
            foreach (object Scale in m_aScale)
            {
                int ScaleID = ((SlpScaleDef)Scale).m_nId;
                int sum1 = 0;
                int sum2 = 0;
                int sum3 = 0;
                // Scales with no matching row get no summary row at all, so the list shows only
                // scales with data.
                bool bIsScaleId = false;
                foreach (ArrayList scaleparam in aryList)
                {
                    if (Convert.ToInt32(scaleparam[2]) == ScaleID)
                    {
                        sum1 += Convert.ToInt32(scaleparam[6]);
                        sum2 += Convert.ToInt32(scaleparam[7]);
                        sum3 += Convert.ToInt32(scaleparam[8]);
                        bIsScaleId = true;
                    }
                }
                if (bIsScaleId == true)
                {
                    // The summary row copies the source layout: index, today's date, scale id, PLU
                    // text, two fixed 1s, then the three sums at positions 6 to 8.
                    ArrayList temp = new ArrayList();
                    temp.Add(index);
                    temp.Add(DateTime.Now.Date);
                    temp.Add(ScaleID);
                    temp.Add(lblPLuNo.Text);
                    temp.Add(1);//SlpProdTransactionType.PosSales
                    temp.Add(1);
                    temp.Add(sum1);
                    temp.Add(sum2);
                    temp.Add(sum3);
                    aryList2.Add(temp);
                    index++;
                }
            }
            //calculate local scales sales
            foreach (ArrayList localsclaes in aryList)
            {
                // Only the first row with the local scale id is copied, because of the break
                // below; that row's amounts are taken as they are, without summing.
                if (Convert.ToInt32(localsclaes[2]) == nLocalScaleId)
                {
                    int sum1 = Convert.ToInt32(localsclaes[6]);
                    int sum2 = Convert.ToInt32(localsclaes[7]);
                    int sum3 = Convert.ToInt32(localsclaes[8]);
                    ArrayList temp = new ArrayList();
                    temp.Add(index);
                    temp.Add(DateTime.Now.Date);
                    temp.Add(nLocalScaleId);
                    temp.Add(lblPLuNo.Text);
                    temp.Add(1);//SlpProdTransactionType.PosSales
                    temp.Add(1);
                    temp.Add(sum1);
                    temp.Add(sum2);
                    temp.Add(sum3);
                    aryList2.Add(temp);
                    break;
                }
            }
            IComparer icomparer = new ArrayComparerByNumeric(0);
            // Sorts by the running index in column 0, and only when there is more than one row.
            if (aryList2.Count > 1)
            {
                aryList2.Sort(icomparer);
            }
        }
        #endregion
        #region Judge if infer Exist?
        /// <summary>
        /// Judge the infer exists or not.
        /// Because the user adjust data's scaleID is 32767, so Judge if the 
        /// Infer exist,we just judge has or not plu's sales. if has, it will
        /// asume that infer exist;
        /// </summary>
        private bool IsInferExist()
        {
            // Scans aryList from the last GetPluProdData call, so the answer holds only for the
            // PLU and date that were current at that fetch.
            foreach (ArrayList arlHistList in aryList)
            {
                if (Convert.ToInt32(arlHistList[2]) == nLocalScaleId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the summary rows rather than the raw rows. aryList2 gets a local-scale row only
        /// when the picked date has one, so this returns true exactly when such a row was found.
        /// </summary>
        private bool IsInferExistTrans()
        {
            foreach (ArrayList arlHistList in aryList2)
            {
                if (Convert.ToInt32(arlHistList[2]) == nLocalScaleId)
                {
                    return true;
                }
            }
            return false;
        }       
        #endregion
        #region Update DB Tranaction
        /// <summary>
        /// Builds a transaction record from the inputs, always with the local scale id and the
        /// picked date, and saves it with isExist telling UpdateTransProdTable whether to update or
        /// insert.
        /// </summary>
        private void updateDBTrans(bool isExist)
        {
            TableTranProd data = new TableTranProd();
            data.PLUNO = Convert.ToInt32(lblPLuNo.Text);
            data.QUANTITY = numTxbQuantity.NumValue;
            data.SCALEID = nLocalScaleId;
            data.DATETIME = dateTimePicker1.Value.Date;
            // IniCotrol adds the weight and price boxes together, so the list holds either none or
            // both.
            if (alControls.Count > 0)
            {
                DecTextBoxCtrl decTxbCtr = (DecTextBoxCtrl)alControls[0];
                data.WEIGHT = decTxbCtr.NumValue;
                decTxbCtr = (DecTextBoxCtrl)alControls[1];
                data.PRICE = decTxbCtr.NumValue;
            }
            // For an insert the record number is the highest existing number plus one. For
            // example, if the highest column 0 value is 41, RECNO becomes 42. When the table is
            // empty, RECNO keeps its default value.
            if (!isExist)
            {
                ArrayList allRecords;                
                //Plu empty
                ArrayList alm_nArray = new ArrayList();
                // Only field 0, the record number, is needed to find the highest number.
                alm_nArray.Add(0);
                m_SlpClient.GetAllProdRecords(SlpProdTableId.TranPlu, alm_nArray, out allRecords);
                int nNO = 0;
                if (allRecords.Count > 0)
                {
                    IComparer icomparer = new ArrayComparerByNumeric(0);
                    allRecords.Sort(icomparer);
                    // After the sort on column 0 the last row holds the highest record number.
                    nNO = Convert.ToInt32(((ArrayList)allRecords[allRecords.Count - 1])[0]);
                    data.RECNO = nNO + 1;
                }
            }
            m_SlpClient.UpdateTransProdTable(SlpProdTableId.TranPlu, data, isExist);
        }
        #endregion
        #region Update DB Production
        /// <summary>
        /// Add user adjust Data to DB, If IsExist equals true, Edit the data.
        /// otherwise, add the data.
        /// </summary>
        /// <param name="IsExist"></param>
        private void UpdateDB(bool IsExist)
        {
            // Works like updateDBTrans, but on the plain PLU production table and its record type.
            PluProdTable data=new PluProdTable();
            data.NPLUNO=Convert.ToInt32(lblPLuNo.Text);
            data.NQANTITY=numTxbQuantity.NumValue;
            data.NSCLAEID=nLocalScaleId;
            data.DATETIME1=dateTimePicker1.Value.Date;
            if (alControls.Count > 0)
            {
                DecTextBoxCtrl decTxbCtr = (DecTextBoxCtrl)alControls[0];
                data.NWEIGHT = decTxbCtr.NumValue;
                decTxbCtr = (DecTextBoxCtrl)alControls[1];
                data.NPRICE = decTxbCtr.NumValue;
            }
            if (!IsExist)
            {
                ArrayList allRecords;                
                // Fetches all fields of every row just to find the highest record number in column
                // 0.
                m_SlpClient.GetAllProdRecords(SlpProdTableId.Plu, null, out allRecords);
                int nNO = 0;
                if (allRecords.Count > 0)
                {
                    IComparer icomparer = new ArrayComparerByNumeric(0);
                    allRecords.Sort(icomparer);
                    nNO = Convert.ToInt32(((ArrayList)allRecords[allRecords.Count - 1])[0]);
                    // When the table is empty, NRECORDNO keeps its default value.
                    data.NRECORDNO = nNO + 1;
                }                
            }
            m_SlpClient.UpdateProdDataTable(SlpProdTableId.Plu, data, IsExist);
        }
        #endregion
        /// <summary>
        /// Judge decimal point to that getting from setup is same to or not.
        /// </summary>
        private void IniCotrol()
        {
            //Display weight's decimal points
            ArrayList alField = theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields;
            for (int i = 0; i < alField.Count; i++)
            {
                SlpField field = (SlpField)alField[i];
                if (field.m_sName.Equals("Weight"))
                {
                    nDigitWeight = field.m_nDecPtDigits;
                }
                if (field.m_sName.Equals("Price"))
                {
                    nDigitPrice = field.m_nDecPtDigits;
                }
            }
            // Creates the weight and price input boxes at run time so that each one can use the
            // decimal places read above. Each box sits 20 pixels to the right of the control
            // before it, on the same row as the quantity box.
            alControls = new ArrayList();
            DecTextBoxCtrl DecWeight = new DecTextBoxCtrl();
            DecWeight.DecPtDigits = nDigitWeight;
            DecWeight.Location = new System.Drawing.Point(numTxbQuantity.Left + numTxbQuantity.Size.Width + 20, 48);
            DecWeight.MaximumValue = 99999999;
            DecWeight.MinimumValue = -99999999;
            DecWeight.Name = "numTxbWeight";
            DecWeight.Size = new System.Drawing.Size(64, 23);
            DecWeight.TabIndex = 34;
            DecWeight.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            // The boxes go inside groupBox1, so their locations are relative to the group box,
            // like numTxbQuantity's.
            this.groupBox1.Controls.Add(DecWeight);
            alControls.Add(DecWeight);
            DecTextBoxCtrl DecPrice = new DecTextBoxCtrl();
            DecPrice.DecPtDigits = nDigitPrice;
            DecPrice.Location = new System.Drawing.Point(label8.Left, 48);
            DecPrice.Location = new System.Drawing.Point(DecWeight.Left + DecWeight.Size.Width + 20, 48);
            DecPrice.MaximumValue = 99999999;
            DecPrice.MinimumValue = -99999999;
            DecPrice.Name = "numTxbPrice";
            DecPrice.Size = new System.Drawing.Size(64, 23);
            DecPrice.TabIndex = 35;
            DecPrice.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.groupBox1.Controls.Add(DecPrice);
            alControls.Add(DecPrice);
            // Moves Apply to 8 pixels right of the price box, since the runtime boxes take the
            // space the designer gave it.
            this.buttonPrev.Location = new System.Drawing.Point(DecPrice.Left + DecPrice.Size.Width + 8, 48);
        }
        #region Dispaly Productions and Sales
        /// <summary>
        /// This is used to add listBox item and display production arraylist.
        /// </summary>
        private void ListBoxView()
        {
            // With no PLU loaded, the list is left as it was and Apply is disabled.
            if (lblPLuNo.Text.Length < 1)
            {
                buttonPrev.Enabled = false;
                return;
            }
            listBox1.Items.Clear();            
            string sScaleName, sKeyCode, sWeightData, sPriceData;
            string strShow = "";
            // The totals are cleared before the empty check, so an empty result leaves them at
            // zero and the list cleared.
            nQuantity = 0;
            nWeight = 0;
            nPrice = 0;
            if (aryList.Count < 1)
            {
                return;
            }
            // These shift the column padding so that longer weight and price strings keep their
            // right edges aligned. A value is set only when a string is longer than 4 or 3
            // characters, and it carries over to later rows.
            int nWLength = 0;
            int nPLength = 0;
            foreach (ArrayList alRecord in aryList)
            {
                //Get scaleName that form ScaleId
                sScaleName = GetScaleName(Convert.ToInt32(alRecord[2]));
                sKeyCode = alRecord[4].ToString();
                //Get weight data by changed radit
                sWeightData = GetDoubleData(Convert.ToInt32(alRecord[5]), nDigitWeight);
                //Get price data by changed radix
                sPriceData = GetDoubleData(Convert.ToInt32(alRecord[6]), nDigitPrice);
                if (sWeightData.Length >4)
                {
                    nWLength = sWeightData.Length - 4;
                }
                if (sPriceData.Length > 3)
                {
                    nPLength = sPriceData.Length - 3;
                }
                //28=5+14+9,System fixed
                strShow = sScaleName + FillNull(28, sScaleName.Length);
                // The quantity field gets 14 minus the weight overflow characters. For example,
                // the weight "12.345" is 6 long, which gives nWLength 2 and pads the quantity to
                // 12 characters, so the weight starts two columns earlier.
                strShow = strShow + sKeyCode + FillNull(14 - nWLength, sKeyCode.Length);
                // The weight field gets 14 characters, plus what the quantity field gave up, minus
                // the price overflow, so the price lines up on its right edge.
                strShow = strShow + sWeightData + FillNull(14 + nWLength - nPLength, sWeightData.Length);               
                strShow += sPriceData;
                listBox1.Items.Add(strShow);
                // The font is set again to a monospaced family on every row, so the space padding
                // lines up in columns.
                listBox1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9);
                // In this path column 4 serves as both the quantity shown and the quantity summed.
                nQuantity += Convert.ToInt32(alRecord[4]);
                nWeight += Convert.ToInt32(alRecord[5]);
                nPrice += Convert.ToInt32(alRecord[6]);
            }
            // Separator between the rows and the TOTALS line.
            listBox1.Items.Add("_______________________________________________________________________________");
            // For the totals line the overflow comes from the raw integer digits, minus 3 for
            // weight and minus 2 for price, not from the formatted strings.
            if (nWeight.ToString().Length > 4)
            {
                nWLength = nWeight.ToString().Length - 3;
            }
            if (nPrice.ToString().Length > 3)
            {
                nPLength = nPrice.ToString().Length - 2;
            }
            // Pads "TOTALS" (6 characters) to the same 28-character scale column as the rows.
            strShow = "TOTALS" + FillNull(28, 6);
            strShow = strShow + nQuantity.ToString() + FillNull(14 - nWLength, nQuantity.ToString().Length);
            sWeightData = GetDoubleData(nWeight, nDigitWeight);
            strShow = strShow + sWeightData + FillNull(14 + nWLength - nPLength, sWeightData.Length);
            strShow += GetDoubleData(nPrice, nDigitPrice);
            listBox1.Items.Add(strShow);
        }
        /// <summary>
        /// This is used to add listBox item and display Tranaction arraylist.
        /// </summary>
        private void ListBoxViewTrans()
        {
            // Same layout as ListBoxView, but it draws the per-scale summary rows and takes the
            // quantity, weight and price from positions 6, 7 and 8.
            if (lblPLuNo.Text.Length < 1)
            {
                return;
            }
            listBox1.Items.Clear();
            string sScaleName, sKeyCode, sWeightData, sPriceData;
            string strShow = "";
            nQuantity = 0;
            nWeight = 0;
            nPrice = 0;
            // The totals and the list are already cleared at this point, so a date with no data
            // shows an empty list.
            if (aryList2.Count < 1)
            {
                return;
            }
            int nWLength = 0;
            int nPLength = 0;
            foreach (ArrayList alRecord in aryList2)
            {
                sScaleName = GetScaleName(Convert.ToInt32(alRecord[2]));
                // The quantity shown is the summed quantity at position 6, printed without decimal
                // scaling.
                sKeyCode = alRecord[6].ToString();
                sWeightData = GetDoubleData(Convert.ToInt32(alRecord[7]), nDigitWeight);
                sPriceData = GetDoubleData(Convert.ToInt32(alRecord[8]), nDigitPrice);
                if (sWeightData.Length > 4)
                {
                    nWLength = sWeightData.Length - 4;
                }
                if (sPriceData.Length > 3)
                {
                    nPLength = sPriceData.Length - 3;
                }
                strShow = sScaleName + FillNull(28, sScaleName.Length);
                strShow = strShow + sKeyCode + FillNull(14 - nWLength, sKeyCode.Length);
                strShow = strShow + sWeightData + FillNull(14 + nWLength - nPLength, sWeightData.Length);
                strShow += sPriceData;
                listBox1.Items.Add(strShow);
                listBox1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9);
                // The totals add up the per-scale sums, which already include the negated rows.
                nQuantity += Convert.ToInt32(alRecord[6]);
                nWeight += Convert.ToInt32(alRecord[7]);
                nPrice += Convert.ToInt32(alRecord[8]);
            }
            listBox1.Items.Add("_______________________________________________________________________________");
            if (nWeight.ToString().Length > 4)
            {
                nWLength = nWeight.ToString().Length - 3;
            }
            if (nPrice.ToString().Length > 3)
            {
                nPLength = nPrice.ToString().Length - 2;
            }
            strShow = "TOTALS" + FillNull(28, 6);
            strShow = strShow + nQuantity.ToString() + FillNull(14 - nWLength, nQuantity.ToString().Length);
            sWeightData = GetDoubleData(nWeight, nDigitWeight);
            strShow = strShow + sWeightData + FillNull(14 + nWLength - nPLength, sWeightData.Length);
            strShow += GetDoubleData(nPrice, nDigitPrice);
            listBox1.Items.Add(strShow);
        }
        /// <summary>
        /// This is used to change the weight and price by weight's or price's decimal points.
        /// if not, it will ignore or add 0 to it's end.
        /// </summary>
        /// <param name="nChangeData"></param>
        /// <param name="nChangeCount"></param>
        /// <returns></returns>
        private string GetDoubleData(long nChangeData, int nChangeCount)
        {
            // Zero or fewer decimal places returns the raw integer text with no separator.
            if (nChangeCount <= 0)
            {
                return nChangeData.ToString();
            }
            // Scales the stored integer down one decimal place per pass. For example, 150 with 2
            // places gives 15 and then 1.5; the text "1.5" then has one digit after the point and
            // gets one zero, giving "1.50".
            double dChange = Convert.ToDouble(nChangeData);
            for (int ii = 0; ii < nChangeCount; ii++)
            {
                dChange *= 0.1;
            }
            string sChange = dChange.ToString();
            int nPointIndex = 0;
            string sPointFlag = ",";
            // Finds the decimal separator the current culture prints: "." when SearchPointFlag
            // finds it, otherwise ",", which is the value sPointFlag starts with.
            if (SearchPointFlag(ref sPointFlag))
            {
                nPointIndex = dChange.ToString().IndexOf(".");
            }
            else
            {
                nPointIndex = dChange.ToString().IndexOf(",");
            }
            // A whole-number result has no separator, so one is added with a full set of zeros.
            // For example, 1000 with 3 places gives "1", which becomes "1.000" on a culture that
            // uses ".".
            if (nPointIndex < 0)
            {
                sChange = sChange + sPointFlag + GetZeroCount(nChangeCount);
            }
            else
            {
                // Counts the digits after the separator and pads with zeros up to the required
                // number; longer fractions are left as they are, not cut.
                int nCountPointAfter = sChange.Length - nPointIndex - 1;
                if (nCountPointAfter < nChangeCount)
                {
                    sChange += GetZeroCount(nChangeCount - nCountPointAfter);
                }
            }
            return sChange;
        }
        /// <summary>
        /// This converts the number to token 0 such as if 001 the number is 3,convert 3 to 000
        /// </summary>
        /// <param name="nZeroCount"></param>
        /// <returns></returns>
        private string GetZeroCount(int nZeroCount)
        {
            // Returns nZeroCount zeros, or an empty string when the count is zero or negative.
            string str = "";
            for (int i = 0; i < nZeroCount; i++)
            {
                str += "0";
            }
            return str;
        }
        /// <summary>
        /// Search decimal point
        /// </summary>
        /// <param name="m_sObjFlag"></param>
        /// <returns></returns>
        private bool SearchPointFlag(ref string m_sObjFlag)
        {
            // Prints 1.1 in the current culture to see whether "." is the decimal separator. When
            // it is not, the caller's value is left unchanged and the method returns false.
            if(1.1.ToString().IndexOf(".")>0)
            {
                m_sObjFlag = ".";
                return true;
            }            
            return false;
        }
        /// <summary>
        /// Get ScaleName by ScaleID
        /// </summary>
        /// <returns></returns>
        private string GetScaleName(int m_nScaleId)
        {            
            SlpArrayList scaleArrayList;            
            // The scale status list is fetched on every call, once per displayed row, and before
            // the local-id check.
            m_SlpClient.GetScaleStatusList(out scaleArrayList);
            // The local scale id never gets a name from the status list; it is always labelled as
            // a user adjustment.
            if (m_nScaleId == nLocalScaleId)
            {
                return "User Adjustment";
            }
            foreach (ScaleDb.SlpScaleSts scaleSts in scaleArrayList)
            {
                if (scaleSts.m_nId == m_nScaleId)
                {
                    return scaleSts.m_sName;
                }
            }
            // An unknown scale id gets an empty name, and that row is then padded with the full 28
            // spaces.
            return "";
        }
        /// <summary>
        /// Fill space
        /// </summary>
        /// <param name="nCount"></param>
        /// <param name="nlength"></param>
        /// <returns></returns>
        private string FillNull(int nCount, int nlength)
        {
            string sResult = "";
            // Returns nCount minus nlength spaces; when the text is already at least nCount long
            // the result is empty, so the columns shift instead of the text being cut. For
            // example, FillNull(28, 7) returns 21 spaces.
            int nResult = nCount - nlength;
            for (int i = 0; i < nResult; i++)
            {
                sResult += " ";
            }
            return sResult;
        }
        #endregion

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Inputs are cleared on every date change, even when no PLU is loaded.
            numTxbQuantity.NumValue = 0;
            foreach (DecTextBoxCtrl dtbctl in alControls)
            {
                dtbctl.NumValue = 0 ;
            }
            if (lblPLuNo.Text.Length < 1)
            {
                return;
            }
            // Reloads and redraws for the new date without saving anything.
            if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == Setup.SlpCountryVersion.China && theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "PNSPC")
            {
                GetTransProdData();
                ListBoxViewTrans();
            }
            else
            {
                GetPluProdData();
                ListBoxView();
            }
        }

        private void AdjustProdData_Shown(object sender, EventArgs e)
        {
            // Gives the date picker focus once the form is visible, since the date is usually the
            // first thing chosen.
            this.ActiveControl = dateTimePicker1;
        }
    }
}

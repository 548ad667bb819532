/*
 * Shows a dialog where the user picks one filter (mince lot number range, scale or date range) and
 * a column mode, then previews, prints or exports the matching records as comma-separated text.
 * Each action button first calls GenerateReportXml, which builds a fresh MinceTraceabilityData and
 * stores the records, header names and a condition caption in fields. Preview and print copy those
 * records into a hidden DataGridView that DataGridViewPrinter paginates through MyPrintDocument.
 * The Load handler must run before any button is used, because it fills the scale list, reads the
 * page orientation and sets the report title. The lot-number text handlers keep iCheckData
 * current, and generation refuses a lot range while it is -1.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Teltavik.Slp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    public class MinceTraceability : FormEx
    {
        private GroupBoxEx groupToal;
        private LabelTitleEx label2;
        private LabelTitleEx label1;
        private GroupBoxEx groupBox1;
        private RadioButtonEx radioFirstLine;
        private RadioButtonEx radioAllLine;
        private ButtonEx buttonCancel;
        private ButtonEx buttonPreview;
        private DateTimePicker datePickerFrom;
        private DateTimePicker datePickerTo;
        private ComboBoxEx comboScale;
        private RadioButtonEx radioMinLotNoRange;
        private System.ComponentModel.Container components = null;
        private PreviewControl previewControl1;
        /// <summary>
        /// Report rows, each an ArrayList of cell values in header order; null before the first run
        /// and after a rejected lot-number range.
        /// </summary>
        private ArrayList aTotalRecords;

        /// <summary>
        /// Must be assigned by the caller before the form loads, since Load and every report action
        /// use it without a null check.
        /// </summary>
        public SlpClient m_SlpClient;

        private RadioButtonEx radioScale;
        private RadioButtonEx radioDate;
        private PrintDialog MyPrintDialog = new PrintDialog();
        /// <summary>
        /// Refilled from the client on each call to FillScaleComb and GetScaleId.
        /// </summary>
        private SlpArrayList scaleList;
        private TextBox txbLotNoFor;
        private TextBox txbLotNoTo;
        /// <summary>
        /// 0 when both lot-number boxes parse as Int64, -1 when either does not; starts at 0, which
        /// matches the default texts "1" and "999999999999".
        /// </summary>
        private int iCheckData;
        /// <summary>
        /// Replaced by a new instance on every report generation, so filter flags never carry over
        /// between runs.
        /// </summary>
        private MinceTraceabilityData _total;
        private ArrayList m_aFieldNameList;
        private ButtonEx buttonSetup;
        private ButtonEx buttonPrint;
        private ButtonEx buttonExport;
        private DataGridView dataGridView1;

        private PrintDocument MyPrintDocument;
        /// <summary>
        /// Filter caption printed under the title; tabs are turned into line breaks when printing.
        /// </summary>
        private string m_sCondition;
        private string m_sTitle;
        /// <summary>
        /// Rebuilt by InitPrintDocument before every print or preview, and read by the PrintPage
        /// handler.
        /// </summary>
        private DataGridViewPrinter MyDataGridViewPrinter;

        public MinceTraceability()
        {
            // InitializeComponent must come first so ChangeControlText finds the controls whose
            // text it localises.
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
            // This control is never added to the form; it serves only for its printer check and
            // page-orientation setup.
            previewControl1 = new PreviewControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MinceTraceability));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            txbLotNoTo = new TextBox();
            txbLotNoFor = new TextBox();
            comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            datePickerTo = new DateTimePicker();
            datePickerFrom = new DateTimePicker();
            label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            radioDate = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            radioScale = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            radioMinLotNoRange = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            radioFirstLine = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            radioAllLine = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            dataGridView1 = new DataGridView();
            MyPrintDocument = new PrintDocument();
            groupToal.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // groupToal
            // 
            groupToal.BackColor = System.Drawing.Color.WhiteSmoke;
            groupToal.Controls.Add(txbLotNoTo);
            groupToal.Controls.Add(txbLotNoFor);
            groupToal.Controls.Add(comboScale);
            groupToal.Controls.Add(datePickerTo);
            groupToal.Controls.Add(datePickerFrom);
            groupToal.Controls.Add(label2);
            groupToal.Controls.Add(label1);
            groupToal.Controls.Add(radioDate);
            groupToal.Controls.Add(radioScale);
            groupToal.Controls.Add(radioMinLotNoRange);
            groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupToal.Location = new System.Drawing.Point(8, 39);
            groupToal.Name = "groupToal";
            groupToal.Size = new System.Drawing.Size(465, 212);
            groupToal.TabIndex = 10;
            groupToal.TabStop = false;
            // 
            // txbLotNoTo
            // 
            txbLotNoTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txbLotNoTo.Location = new System.Drawing.Point(293, 40);
            txbLotNoTo.MaxLength = 12;
            txbLotNoTo.Name = "txbLotNoTo";
            txbLotNoTo.Size = new System.Drawing.Size(127, 21);
            txbLotNoTo.TabIndex = 31;
            txbLotNoTo.Text = "999999999999";
            txbLotNoTo.TextChanged += new EventHandler(txbLotNoTo_TextChanged);
            // 
            // txbLotNoFor
            // 
            txbLotNoFor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txbLotNoFor.Location = new System.Drawing.Point(151, 40);
            txbLotNoFor.MaxLength = 12;
            txbLotNoFor.Name = "txbLotNoFor";
            txbLotNoFor.Size = new System.Drawing.Size(115, 21);
            txbLotNoFor.TabIndex = 30;
            txbLotNoFor.Text = "1";
            txbLotNoFor.TextChanged += new EventHandler(txbLotNoFor_TextChanged);
            // 
            // comboScale
            // 
            comboScale.DropDownStyle = ComboBoxStyle.DropDownList;
            comboScale.Enabled = false;
            comboScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            comboScale.Location = new System.Drawing.Point(151, 101);
            comboScale.Name = "comboScale";
            comboScale.Size = new System.Drawing.Size(134, 23);
            comboScale.TabIndex = 29;
            comboScale.Tag = "3";
            // 
            // datePickerTo
            // 
            datePickerTo.Enabled = false;
            datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            datePickerTo.Format = DateTimePickerFormat.Short;
            datePickerTo.Location = new System.Drawing.Point(293, 167);
            datePickerTo.Name = "datePickerTo";
            datePickerTo.Size = new System.Drawing.Size(134, 21);
            datePickerTo.TabIndex = 28;
            datePickerTo.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            datePickerFrom.Enabled = false;
            datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            datePickerFrom.Format = DateTimePickerFormat.Short;
            datePickerFrom.Location = new System.Drawing.Point(153, 167);
            datePickerFrom.Name = "datePickerFrom";
            datePickerFrom.Size = new System.Drawing.Size(134, 21);
            datePickerFrom.TabIndex = 27;
            datePickerFrom.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.WhiteSmoke;
            label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label2.Location = new System.Drawing.Point(300, 26);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 14);
            label2.TabIndex = 13;
            label2.Tag = "1";
            label2.Text = "To";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.WhiteSmoke;
            label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(151, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(59, 14);
            label1.TabIndex = 12;
            label1.Tag = "1";
            label1.Text = "From";
            // 
            // radioDate
            // 
            radioDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            radioDate.Location = new System.Drawing.Point(12, 167);
            radioDate.Name = "radioDate";
            radioDate.Size = new System.Drawing.Size(133, 20);
            radioDate.TabIndex = 3;
            radioDate.Tag = "3";
            radioDate.Text = "Date";
            radioDate.CheckedChanged += new EventHandler(radio_CheckedChanged);
            // 
            // radioScale
            // 
            radioScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            radioScale.Location = new System.Drawing.Point(12, 101);
            radioScale.Name = "radioScale";
            radioScale.Size = new System.Drawing.Size(133, 20);
            radioScale.TabIndex = 2;
            radioScale.Tag = "2";
            radioScale.Text = "Scale";
            radioScale.CheckedChanged += new EventHandler(radio_CheckedChanged);
            // 
            // radioMinLotNoRange
            // 
            radioMinLotNoRange.Checked = true;
            radioMinLotNoRange.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            radioMinLotNoRange.Location = new System.Drawing.Point(12, 40);
            radioMinLotNoRange.Name = "radioMinLotNoRange";
            radioMinLotNoRange.Size = new System.Drawing.Size(133, 20);
            radioMinLotNoRange.TabIndex = 1;
            radioMinLotNoRange.TabStop = true;
            radioMinLotNoRange.Tag = "1";
            radioMinLotNoRange.Text = "Mince Lot No.";
            radioMinLotNoRange.CheckedChanged += new EventHandler(radio_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            groupBox1.Controls.Add(radioFirstLine);
            groupBox1.Controls.Add(radioAllLine);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupBox1.Location = new System.Drawing.Point(479, 39);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 75);
            groupBox1.TabIndex = 34;
            groupBox1.TabStop = false;
            // 
            // radioFirstLine
            // 
            radioFirstLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            radioFirstLine.Location = new System.Drawing.Point(6, 43);
            radioFirstLine.Name = "radioFirstLine";
            radioFirstLine.Size = new System.Drawing.Size(225, 24);
            radioFirstLine.TabIndex = 32;
            radioFirstLine.Text = "Show Lot#1 - 6 Only";
            // 
            // radioAllLine
            // 
            radioAllLine.Checked = true;
            radioAllLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            radioAllLine.Location = new System.Drawing.Point(6, 15);
            radioAllLine.Name = "radioAllLine";
            radioAllLine.Size = new System.Drawing.Size(225, 24);
            radioAllLine.TabIndex = 31;
            radioAllLine.TabStop = true;
            radioAllLine.Text = "Show All Lot No.";
            // 
            // buttonCancel
            // 
            buttonCancel.BackImage = null;
            buttonCancel.ButtonType = ButtonEx.ButtonTypes.Exit;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonCancel.Image = (Image)resources.GetObject("buttonCancel.Image");
            buttonCancel.Location = new System.Drawing.Point(687, 5);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(62, 30);
            buttonCancel.TabIndex = 38;
            buttonCancel.Text = "Back";
            buttonCancel.UseVisualStyleBackColor = false;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // buttonPreview
            // 
            buttonPreview.BackImage = null;
            buttonPreview.ButtonType = ButtonEx.ButtonTypes.ReportPreview;
            buttonPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonPreview.Image = (Image)resources.GetObject("buttonPreview.Image");
            buttonPreview.Location = new System.Drawing.Point(76, 5);
            buttonPreview.Name = "buttonPreview";
            buttonPreview.Size = new System.Drawing.Size(62, 30);
            buttonPreview.TabIndex = 37;
            buttonPreview.Text = "Preview";
            buttonPreview.UseVisualStyleBackColor = false;
            buttonPreview.Click += new EventHandler(buttonPreview_Click);
            // 
            // buttonSetup
            // 
            buttonSetup.BackImage = null;
            buttonSetup.ButtonType = ButtonEx.ButtonTypes.PrintSetting;
            buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonSetup.Image = (Image)resources.GetObject("buttonSetup.Image");
            buttonSetup.Location = new System.Drawing.Point(8, 5);
            buttonSetup.Name = "buttonSetup";
            buttonSetup.Size = new System.Drawing.Size(62, 30);
            buttonSetup.TabIndex = 67;
            buttonSetup.Text = "Print Setup";
            buttonSetup.UseVisualStyleBackColor = false;
            buttonSetup.Click += new EventHandler(buttonSetup_Click);
            // 
            // buttonPrint
            // 
            buttonPrint.BackImage = null;
            buttonPrint.ButtonType = ButtonEx.ButtonTypes.Print;
            buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonPrint.Image = (Image)resources.GetObject("buttonPrint.Image");
            buttonPrint.Location = new System.Drawing.Point(212, 5);
            buttonPrint.Name = "buttonPrint";
            buttonPrint.Size = new System.Drawing.Size(62, 30);
            buttonPrint.TabIndex = 66;
            buttonPrint.Text = "Print";
            buttonPrint.UseVisualStyleBackColor = false;
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            // 
            // buttonExport
            // 
            buttonExport.BackImage = null;
            buttonExport.ButtonType = ButtonEx.ButtonTypes.Save;
            buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonExport.Image = (Image)resources.GetObject("buttonExport.Image");
            buttonExport.Location = new System.Drawing.Point(144, 5);
            buttonExport.Name = "buttonExport";
            buttonExport.Size = new System.Drawing.Size(62, 30);
            buttonExport.TabIndex = 65;
            buttonExport.Text = "Export";
            buttonExport.UseVisualStyleBackColor = false;
            buttonExport.Click += new EventHandler(buttonExport_Click);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridView1.Location = new System.Drawing.Point(479, 120);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.RowTemplate.Height = 21;
            dataGridView1.Size = new System.Drawing.Size(139, 32);
            dataGridView1.TabIndex = 68;
            dataGridView1.Visible = false;
            // 
            // MyPrintDocument
            //
            MyPrintDocument.PrintPage += new PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // MinceTraceability
            // 
            ClientSize = new System.Drawing.Size(749, 667);
            Controls.Add(dataGridView1);
            Controls.Add(buttonSetup);
            Controls.Add(buttonPrint);
            Controls.Add(buttonExport);
            Controls.Add(buttonCancel);
            Controls.Add(buttonPreview);
            Controls.Add(groupBox1);
            Controls.Add(groupToal);
            Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MinceTraceability";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mince Traceability Data";
            Load += new EventHandler(this.MinceTraceabilityData_Load);
            groupToal.ResumeLayout(false);
            groupToal.PerformLayout();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            // Generation leaves the header list or the rows null when it stops early, and it has
            // already shown its own message in that case.
            this.GenerateReportXml();
            if (m_aFieldNameList == null || aTotalRecords == null)
            {
                return;
            }

            // This check also makes sure InitDataGridView can read Rows[0] when it chooses column
            // alignment.
            if (aTotalRecords.Count <= 0)
            {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }

            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }

            // The grid has to be filled before InitPreview, because the printer object created
            // there reads dataGridView1.
            this.InitDataGridView(m_aFieldNameList, aTotalRecords);

            this.InitPreview();
        }

        private void MinceTraceabilityData_Load(object sender, EventArgs e)
        {
            this.FillScaleComb();

            // A data object is created here only to read the saved landscape setting;
            // GenerateReportXml replaces it before any query.
            _total = new MinceTraceabilityData(m_SlpClient);

            previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();
            previewControl1.PageSettingSetup();

            this.SetupThePrinting();
        }

        /// <summary>
        /// Entry 0 is always the localised "All". Scales follow only if they are not TM_P models,
        /// are enabled, and are assigned to the database. With "All" selected, GetScaleId receives
        /// that localised text, finds no scale of that name unless one happens to share it, and
        /// returns -1.
        /// </summary>
        private void FillScaleComb()
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            comboScale.Items.Clear();
            comboScale.Items.Add(ResourceManage.GetString("All"));
            foreach (SlpScaleSts tmpScale in scaleList)
            {
                if (tmpScale.m_nModel == SlpScaleModel.TM_P)
                {
                    continue;
                }
                if (tmpScale.m_bIsEnabled)
                {
                    if (m_SlpClient.IsScaleAssignedToDb(tmpScale.m_nId))
                    {
                        comboScale.Items.Add(tmpScale.m_sName);
                    }
                }
            }
            comboScale.SelectedIndex = 0;
        }

        private void GenerateReportXml()
        {
            string condition = "";
            
            try
            {
                // iFieldCount is static, so it must be set before the data object is constructed:
                // 9 fields in first-line mode, 15 when every lot number is shown.
                if (!radioAllLine.Checked)
                {
                    MinceTraceabilityData.iFieldCount = 9;
                }
                else
                {
                    MinceTraceabilityData.iFieldCount = 15;
                }

                _total = new MinceTraceabilityData(m_SlpClient);

                if (radioAllLine.Checked)
                {
                    _total.IfOnlyFirstLine = false;
                }
                else
                {
                    _total.IfOnlyFirstLine = true;
                }

                // The three filters share one radio group, so exactly one of these blocks sets the
                // check flags and the condition text.
                if (radioMinLotNoRange.Checked == true)
                {
                    // The lot-number check only confirms that both values parse as integers; it
                    // does not require the start to be less than or equal to the end.
                    if (iCheckData < 0)
                    {
                        MessageBox.Show(ResourceManage.GetString("OverFlagData"));
                        aTotalRecords = null;
                        return;
                    }

                    _total.isLotNoCheck = true;
                    _total.isDateCheck = false;
                    _total.isScaleCheck = false;
                    _total.StartLotNo = txbLotNoFor.Text.Trim();
                    _total.EndLotNo = txbLotNoTo.Text.Trim();
                    condition = ResourceManage.GetString("MinceLotNo:") + txbLotNoFor.Text.Trim() + " - " + txbLotNoTo.Text.Trim();
                }

                if (radioScale.Checked == true)
                {
                    _total.ScaleId = this.GetScaleId(comboScale.Text);
                    _total.isLotNoCheck = false;
                    _total.isDateCheck = false;
                    _total.isScaleCheck = true;
                    condition = ResourceManage.GetString("Scale:") + comboScale.Text;
                }

                if (radioDate.Checked == true)
                {
                    // Only the date part is passed on, so times picked in the controls have no
                    // effect on the range.
                    _total.StartDate = datePickerFrom.Value.Date;
                    _total.EndDate = datePickerTo.Value.Date;
                    _total.isLotNoCheck = false;
                    _total.isDateCheck = true;
                    _total.isScaleCheck = false;
                    condition = ResourceManage.GetString("Date Range:") + datePickerFrom.Value.ToShortDateString() + " - " + datePickerTo.Value.ToShortDateString();
                }

                // GetData runs after all the filter flags are set; the field names are read
                // afterwards from the same instance.
                aTotalRecords = _total.GetData();
                ArrayList title = _total.GetDisplayFieldNames();
                m_aFieldNameList = title;
                m_sCondition = condition;
                return;
            }
            catch (Exception Error)
            {
                // On an exception the fields keep whatever values they held before this call.
                SlpClient.m_EventLog.LogException(Error);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_GENERATING_DATA);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Runs the same checks as preview, then prints at once with the settings last stored
            // by buttonSetup_Click, without showing a dialog.
            this.GenerateReportXml();
            if (m_aFieldNameList == null || aTotalRecords == null)
            {
                return;
            }

            if (aTotalRecords.Count <= 0)
            {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }

            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }

            this.InitDataGridView(m_aFieldNameList, aTotalRecords);

            this.InitPrintDocument();

            MyPrintDocument.Print();
        }

        private void buttonSetup_Click(object sender, EventArgs e)
        {
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                // Copying both the printer and its default page settings makes later previews and
                // prints use the user's choice.
                MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
                MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            this.ControlRadioButton();
        }

        /// <summary>
        /// Enables only the inputs of the checked filter. It runs for both the radio that clears
        /// and the one that sets, and produces the same result each time.
        /// </summary>
        private void ControlRadioButton()
        {
            if (radioMinLotNoRange.Checked == true)
            {
                txbLotNoFor.Enabled = true;
                txbLotNoTo.Enabled = true;
                comboScale.Enabled = false;
                datePickerFrom.Enabled = false;
                datePickerTo.Enabled = false;
            }
            if (radioScale.Checked == true)
            {
                txbLotNoFor.Enabled = false;
                txbLotNoTo.Enabled = false;
                comboScale.Enabled = true;
                datePickerFrom.Enabled = false;
                datePickerTo.Enabled = false;
            }
            if (radioDate.Checked == true)
            {
                txbLotNoFor.Enabled = false;
                txbLotNoTo.Enabled = false;
                comboScale.Enabled = false;
                datePickerFrom.Enabled = true;
                datePickerTo.Enabled = true;
            }
        }

        private void txbLotNoFor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Both boxes are parsed on every change, so iCheckData describes the pair. For
                // example "12a" or an empty box throws FormatException and gives -1. MaxLength 12
                // keeps any digit string well inside Int64.
                Convert.ToInt64(((TextBox)sender).Text.Trim());
                Convert.ToInt64(txbLotNoTo.Text.Trim());
                iCheckData = 0;
            }
            catch
            {
                iCheckData = -1;
            }
        }

        private void txbLotNoTo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Convert.ToInt64(((TextBox)sender).Text.Trim());
                Convert.ToInt64(txbLotNoFor.Text.Trim());
                iCheckData = 0;
            }
            catch
            {
                iCheckData = -1;
            }
        }

        /// <summary>
        /// Reloads the scale list and returns the id of the first scale whose name matches exactly,
        /// or -1 when none matches.
        /// </summary>
        private int GetScaleId(string sScaleName)
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            foreach (SlpScaleSts tmpScale in scaleList)
            {
                if (tmpScale.m_sName == sScaleName)
                {
                    return tmpScale.m_nId;
                }
            }
            return -1;
        }

        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // While the printer reports more rows, HasMorePages makes PrintDocument raise
            // PrintPage again for the next page.
            bool bMore = MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
            if (bMore == true)
                e.HasMorePages = true;
        }

        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            // Every column is typed as string and named after its header; a duplicate header would
            // make Columns.Add throw.
            DataTable dtData = new DataTable();

            for (int i = 0; i < m_aTitleList.Count; i++)
            {
                DataColumn column = new DataColumn(m_aTitleList[i].ToString(), typeof(String));
                dtData.Columns.Add(column);
            }

            foreach (ArrayList m_aDataItemList in m_aDataList)
            {
                DataRow row = dtData.NewRow();
                for (int i = 0; i < m_aDataItemList.Count; i++)
                {
                    // Cells are filled by position, so each row is expected to have no more items
                    // than there are headers.
                    row[i] = m_aDataItemList[i].ToString();
                }
                dtData.Rows.Add(row);
            }

            dataGridView1.DataSource = dtData;

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                try
                {
                    Convert.ToDouble(dataGridView1.Rows[0].Cells[i].Value.ToString());
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                catch
                {
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        private void InitPreview()
        {
            this.InitPrintDocument();

            PrintPreviewDialog PrintPreview = new PrintPreviewDialog();
            PrintPreview.Document = MyPrintDocument;
            PrintPreview.WindowState = FormWindowState.Maximized;
            // Zoom 1 shows the pages at 100 percent.
            PrintPreview.PrintPreviewControl.Zoom = 1;

            // The print button on the preview toolbar is looked up by control name and hidden, so
            // printing happens only through buttonPrint. If the toolbar is not found, the button
            // stays visible.
            ToolStrip stToolStrip = PrintPreview.Controls["toolStrip1"] as ToolStrip;
            if (stToolStrip != null)
            {
                ToolStripItem tool = stToolStrip.Items["printToolStripButton"];
                tool.Visible = false;
            }

            PrintPreview.ShowDialog();
        }

        private void SetupThePrinting()
        {
            MyPrintDialog.AllowCurrentPage = true;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = true;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;
            // The title is fetched once at load and reused for every printout.
            m_sTitle = ResourceManage.GetString("Mince Traceability Data");
        }

        private void InitPrintDocument()
        {
            MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch, with a larger bottom margin of 70.
            MyPrintDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 70);
            // Replacing tabs with newlines lets a condition made of several parts print on
            // separate lines under the title.
            m_sCondition = m_sCondition.Replace("\t", "\n");
            // The caption passed to the printer is the title followed by the condition on the next
            // line, in a 12-point bold report font.
            MyDataGridViewPrinter = new DataGridViewPrinter(this.dataGridView1, MyPrintDocument, false, true, m_sTitle + "\n" + m_sCondition, SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            this.GenerateReportXml();
            if (m_aFieldNameList == null || aTotalRecords == null)
            {
                return;
            }

            if (aTotalRecords.Count <= 0)
            {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }

            // Exports the same data as the preview, with the headers on the first line and commas
            // between values.
            string TitleText = "";
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = ResourceManage.GetString("TitleTextFilter");
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            TitleText = saveFileDialog1.FileName;
            System.IO.FileStream myStream = null;
            System.IO.StreamWriter myWriter = null;
            string myLine = "";
            string myData = "";
            int iDescriptIndex = -1;
            int i = 0;

            try
            {
                myStream = new System.IO.FileStream(TitleText, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                myWriter = new System.IO.StreamWriter(myStream, System.Text.Encoding.Default);

                i = 0;
                while (i < m_aFieldNameList.Count)
                {
                    // The last header whose trimmed text is exactly "Description" marks the only
                    // column that gets quoted.
                    if (m_aFieldNameList[i].ToString().Trim() == "Description")
                    {
                        iDescriptIndex = i;
                    }
                    myLine = myLine + m_aFieldNameList[i].ToString() + ",";
                    i++;
                }
                // Substring removes the trailing comma that the loop adds after the last value.
                myWriter.WriteLine(myLine.Substring(0, myLine.Length - 1));

                foreach (ArrayList m_aDataItemList in aTotalRecords)
                {
                    myData = "";
                    i = 0;
                    while (i < m_aDataItemList.Count)
                    {
                        if (i == iDescriptIndex)
                        {
                            // Description values are wrapped in quotes and CRLF is replaced by a
                            // space, so "Beef\r\nmix" becomes "Beef mix" in quotes and stays on
                            // one line. All other values are written unquoted.
                            myData += "\"" + m_aDataItemList[i].ToString().Replace("\r\n", " ") + "\",";
                        }
                        else
                        {
                            myData += m_aDataItemList[i].ToString() + ",";
                        }
                        i++;
                    }
                    // A row with no cells would make this Substring throw, and the catch below
                    // reports that.
                    myWriter.WriteLine(myData.Substring(0, myData.Length - 1));
                }
                MessageBox.Show(ResourceManage.GetString("FileExport"), SlpApp.theApp.sSoftName);
            }
            catch (Exception Error)
            {
                SlpClient.m_EventLog.LogException(Error);
                MessageBox.Show(Error.Message, SlpApp.theApp.sSoftName);
            }
            finally
            {
                if (myWriter != null)
                {
                    myWriter.Close();
                }
                if (myStream != null)
                {
                    myStream.Close();
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets the caller tell that the dialog was closed with Back.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

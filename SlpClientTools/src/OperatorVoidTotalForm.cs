/*
 * Collects an operator, scale, scale group and date range, runs an OperatorVoidTotal query, and
 * turns the field names and records it returns into a print preview, a printout or a
 * comma-separated text file. Load fills the three combos and reads the page orientation setting.
 * Preview, Print and Export each start with GenerateReportXml, which stores the field names,
 * records and condition texts in fields that the later steps read. Preview and Print copy the
 * records into the hidden grid, build a DataGridViewPrinter over it, and let the PrintPage handler
 * draw one page per call. Export writes the same records straight to a file without using the
 * grid. Runs are logged through ReportLogControl with the condition text, marked true when data
 * was produced and false when the result was empty.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using System.Data;
using System.IO;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Window that builds the operator void totals report from the chosen operator, scale, scale
    /// group and date range, then previews, prints or exports it. The grid is hidden and only
    /// serves as the data source for the printer.
    /// </summary>
    public class OperatorVoidTotalForm : FormEx
    {
        # region Definitions

        /// <summary>
        /// Nothing in this class assigns this field, so it must be set from outside before the form
        /// loads. Load and every report run call through it.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Replaced by each GenerateReportXml run.
        /// </summary>
        private OperatorVoidTotal _total;
        /// <summary>
        /// Set by FillScaleGroupComb. GetScaleIdOfScaleGroup looks up groups by combo position, so
        /// this must match what the combo lists.
        /// </summary>
        private SlpScaleSettings m_Scales;
        /// <summary>
        /// Refreshed both by FillScaleComb and by every GetScaleId call.
        /// </summary>
        private SlpArrayList scaleList;
        /// <summary>
        /// Stays null until a GenerateReportXml run reaches its assignment. The button handlers
        /// test for null before using it.
        /// </summary>
        private ArrayList m_aFieldNameList;
        /// <summary>
        /// Each entry is an ArrayList of values in the same order as m_aFieldNameList.
        /// </summary>
        private ArrayList aTotalRecords;
        private ButtonEx buttonSetup;
        private ButtonEx buttonPrint;
        private ButtonEx buttonExport;
        private DataGridView dataGridView1;
        private System.Drawing.Printing.PrintDocument MyPrintDocument;
        /// <summary>
        /// Keeps the printer and page range options chosen through Print Setup.
        /// </summary>
        PrintDialog MyPrintDialog = new PrintDialog();
        /// <summary>
        /// Header text for the printout, holding the date range and the scale on separate lines.
        /// </summary>
        private string m_sCondition;
        /// <summary>
        /// Set once by SetupThePrinting and printed above the condition text.
        /// </summary>
        private string m_sTitle;
        /// <summary>
        /// Longer one-line condition for the log, which also names the operator and the scale
        /// group.
        /// </summary>
        private string m_sConditionForLog;
        /// <summary>
        /// Rebuilt by InitPrintDocument before each print or preview. PrintPage draws through
        /// whichever instance is stored here.
        /// </summary>
        DataGridViewPrinter MyDataGridViewPrinter;
        /// <summary>
        /// Hidden wait-message button whose visibility btnControl flips around each query.
        /// </summary>
        private Button button1;
        LabelTitleEx label3;
        LabelTitleEx label4;
        ComboBoxEx comboOperator;
        LabelTitleEx labelOper;
        LabelTitleEx labelScale;
        ComboBoxEx comboScale;
        ButtonEx buttonPreview;
        LabelTitleEx label5;
        DateTimePicker datePickerTo;
        DateTimePicker datePickerFrom;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent. The form uses it to read
        /// the landscape setting and to check that a printer exists.
        /// </summary>
        private PreviewControl previewControl1;
        private LabelTitleEx label9;
        private ComboBoxEx comboScaleGroup;
        private GroupBoxEx groupToal;
        private Button button2;


        # endregion

        public OperatorVoidTotalForm()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent, so every control already exists when its text is
            // changed.
            ResourceManage.ChangeControlText(this.Controls);
            Icon icon = null;
            // Any failure to load the icon file, such as a missing or malformed file, is
            // swallowed, and the icon set from resources in InitializeComponent stays in place.
            try
            {
                icon = new Icon(System.Windows.Forms.Application.StartupPath + "\\SLP-V.ico");
            }
            catch
            {
                icon = null;
            }
            if (icon!= null)
            {
                this.Icon = icon;
            }
          
            // Must exist before Load, which sets its page setting.
            previewControl1 = new PreviewControl();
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

        # region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorVoidTotalForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboOperator = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelOper = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.datePickerTo = new System.Windows.Forms.DateTimePicker();
            this.datePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScaleGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupToal.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(106, 230);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 52);
            this.button1.TabIndex = 61;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(275, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 59;
            this.label3.Text = "To";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(122, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 14);
            this.label4.TabIndex = 58;
            this.label4.Text = "From";
            // 
            // comboOperator
            // 
            this.comboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboOperator.ItemHeight = 15;
            this.comboOperator.Location = new System.Drawing.Point(122, 21);
            this.comboOperator.Name = "comboOperator";
            this.comboOperator.Size = new System.Drawing.Size(134, 23);
            this.comboOperator.TabIndex = 57;
            this.comboOperator.Tag = "3";
            // 
            // labelOper
            // 
            this.labelOper.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelOper.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOper.Location = new System.Drawing.Point(11, 24);
            this.labelOper.Name = "labelOper";
            this.labelOper.Size = new System.Drawing.Size(105, 18);
            this.labelOper.TabIndex = 56;
            this.labelOper.Text = "Operator";
            // 
            // labelScale
            // 
            this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScale.Location = new System.Drawing.Point(11, 60);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(61, 17);
            this.labelScale.TabIndex = 55;
            this.labelScale.Text = "Scale";
            // 
            // comboScale
            // 
            this.comboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScale.ItemHeight = 15;
            this.comboScale.Location = new System.Drawing.Point(122, 56);
            this.comboScale.Name = "comboScale";
            this.comboScale.Size = new System.Drawing.Size(134, 23);
            this.comboScale.TabIndex = 54;
            this.comboScale.Tag = "3";
            // 
            // buttonPreview
            // 
            this.buttonPreview.BackImage = null;
            this.buttonPreview.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Preview;
            this.buttonPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreview.Image")));
            this.buttonPreview.Location = new System.Drawing.Point(76, 5);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(62, 30);
            this.buttonPreview.TabIndex = 51;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(11, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 14);
            this.label5.TabIndex = 50;
            this.label5.Text = "Date";
            // 
            // datePickerTo
            // 
            this.datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerTo.Location = new System.Drawing.Point(275, 138);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.Size = new System.Drawing.Size(134, 21);
            this.datePickerTo.TabIndex = 49;
            this.datePickerTo.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerFrom.Location = new System.Drawing.Point(122, 138);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.Size = new System.Drawing.Size(134, 21);
            this.datePickerFrom.TabIndex = 48;
            this.datePickerFrom.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(11, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 14);
            this.label9.TabIndex = 63;
            this.label9.Text = "Scale Group";
            // 
            // comboScaleGroup
            // 
            this.comboScaleGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScaleGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScaleGroup.Location = new System.Drawing.Point(122, 90);
            this.comboScaleGroup.Name = "comboScaleGroup";
            this.comboScaleGroup.Size = new System.Drawing.Size(134, 23);
            this.comboScaleGroup.TabIndex = 62;
            this.comboScaleGroup.Tag = "3";
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Setup;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 67;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Print;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(212, 5);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 66;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Export;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.Location = new System.Drawing.Point(144, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 65;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dataGridView1.Location = new System.Drawing.Point(349, 56);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(50, 31);
            this.dataGridView1.TabIndex = 68;
            this.dataGridView1.Visible = false;
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // groupToal
            // 
            this.groupToal.Controls.Add(this.label9);
            this.groupToal.Controls.Add(this.datePickerFrom);
            this.groupToal.Controls.Add(this.button2);
            this.groupToal.Controls.Add(this.datePickerTo);
            this.groupToal.Controls.Add(this.dataGridView1);
            this.groupToal.Controls.Add(this.label5);
            this.groupToal.Controls.Add(this.comboScale);
            this.groupToal.Controls.Add(this.labelScale);
            this.groupToal.Controls.Add(this.labelOper);
            this.groupToal.Controls.Add(this.comboOperator);
            this.groupToal.Controls.Add(this.comboScaleGroup);
            this.groupToal.Controls.Add(this.label4);
            this.groupToal.Controls.Add(this.label3);
            this.groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupToal.Location = new System.Drawing.Point(8, 39);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new System.Drawing.Size(442, 173);
            this.groupToal.TabIndex = 70;
            this.groupToal.TabStop = false;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button2.Location = new System.Drawing.Point(99, 60);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(244, 52);
            this.button2.TabIndex = 61;
            this.button2.Text = "WaitMessage";
            this.button2.Visible = false;
            // 
            // OperatorVoidTotalForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.groupToal);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPreview);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperatorVoidTotalForm";
            this.ShowInTaskbar = false;
            this.Text = "Void Operator";
            this.Load += new System.EventHandler(this.OperatorVoidTotalForm_Load);
            this.Shown += new System.EventHandler(this.OperatorVoidTotalForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupToal.ResumeLayout(false);
            this.groupToal.PerformLayout();
            this.ResumeLayout(false);

        }
        # endregion
        # region Function

        private void OperatorVoidTotalForm_Load(object sender, System.EventArgs e)
        {
            // The scale and scale group combos are filled before the operator combo. Each of them
            // starts at index 0, which is "All".
            FillScaleComb();
            FillScaleGroupComb();
            ReportUtil.FillMsgComb(m_SlpClient, comboOperator, SlpDataTableId.sdMsgIDOper, 1, true);
            // Index 0 is the entry added by FillMsgComb's last argument. GenerateReportXml takes
            // index 0 to mean all operators (-1).
            comboOperator.SelectedIndex = 0;
            // This instance only supplies the page orientation setting. GenerateReportXml replaces
            // it on every run.
            _total = new OperatorVoidTotal(m_SlpClient, -1);
            // Copies the landscape flag into the preview control, and the next call applies it.
            previewControl1.m_bPageSetting =  _total.GetPageSettingLandscapeValue();
            previewControl1.PageSettingSetup();
            // Sets the print dialog options and the report title used in the printed header.
            SetupThePrinting();
        }
        /// <summary>
        /// Puts "All" at index 0, followed by the names of the scales that pass the filter below.
        /// </summary>
        private void FillScaleComb()
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            comboScale.Items.Clear();
            comboScale.Items.Add(ResourceManage.GetString("All"));
            foreach (SlpScaleSts scale in scaleList)
            {
                // Only enabled scales that are assigned to a database and are of model mPandora
                // are offered. The combo therefore lists fewer scales than scaleList holds.
                if (scale.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb(scale.m_nId) && scale.m_nModel == SlpScaleModel.mPandora)
                {
                    comboScale.Items.Add(scale.m_sName);
                }
            }
            comboScale.SelectedIndex = 0;
        }
        /// <summary>
        /// Searches every scale in the list, not only those shown in the combo. If two scales share
        /// a name, the first match wins.
        /// </summary>
        private int GetScaleId(string sScaleName)
        {
            // The status list is fetched again on each lookup, so the id comes from the current
            // list and not from the one loaded into the combo.
            m_SlpClient.GetScaleStatusList(out scaleList);
            foreach (SlpScaleSts scale in scaleList)
            {
                if (scale.m_sName == sScaleName)
                {
                    return scale.m_nId;
                }
            }
            // Returns -1 when no scale matches, which includes the "All" entry, so "All" reaches
            // the report as -1.
            return -1;
        }
        /// <summary>
        /// On an error, a message is shown and the method returns with the combo and m_Scales left
        /// as they were. At load the combo is then empty, with SelectedIndex -1, which
        /// GetScaleIdOfScaleGroup treats like "All".
        /// </summary>
        private void FillScaleGroupComb()
        {
            object result;
            SlpErrCode errcode = m_SlpClient.GetSetupObject(SlpSetupType.stScale, false, out result);
			if (errcode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(errcode);
				return;
			}
			m_Scales = (SlpScaleSettings)result;
            comboScaleGroup.Items.Clear();
            comboScaleGroup.Items.Add( ResourceManage.GetString("All"));
            foreach (SlpScaleGroupDef scaleGroup in m_Scales.m_aScaleGroupDefs)
            {
                comboScaleGroup.Items.Add(scaleGroup.m_sName);
            }
            comboScaleGroup.SelectedIndex = 0;
        }
        /// <summary>
        /// Example: combo index 2 picks m_aScaleGroupDefs[1]. If that group's m_nId is 7 and the
        /// scales with ids 3 and 5 have m_nScaleGroupNo 7, the result is [0, 3, 5].
        /// </summary>
        private ArrayList GetScaleIdOfScaleGroup(int ScaleGroupIndex)
        {
            ArrayList ScaleIds = new ArrayList();
            // Index 0 is "All", and also -1 if nothing is selected. Both return an empty list.
            if (ScaleGroupIndex > 0)
            {
                // A scale id of 0 is always placed ahead of the group's scale ids, so a chosen
                // group never yields an empty list. An empty list only results from index 0, the
                // "All" entry.
                ScaleIds.Add(0);
                // Combo index minus one gives the group definition, because entry 0 of
                // comboScaleGroup is "All" and the rest follow m_aScaleGroupDefs in order.
                int ScaleGroupNo = ((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[ScaleGroupIndex - 1]).m_nId;
                foreach (SlpScaleDef scale in m_Scales.m_aScaleDefs)
                {
                    if (scale.m_nScaleGroupNo == ScaleGroupNo)
                    {
                        ScaleIds.Add(scale.m_nId);
                    }
                }
            }
            return ScaleIds;
        }
        private void buttonSetup_Click(object sender, EventArgs e)
        {
            // If the user cancels, the printer settings stay as they were.
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen printer and its default page settings are kept for every later Print
                // and Preview in this window.
                MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;    
                MyPrintDocument.DefaultPageSettings =  MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }
        /// <summary>
        /// Builds the report, fills the hidden grid, then opens the preview window. The grid must
        /// be filled before InitPreview, because the printer reads its rows from it.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            GenerateReportXml();
            if (m_aFieldNameList == null || aTotalRecords == null)
                return;
            // These static Table flags are turned on only for this preview and reset afterwards.
            // The reset is skipped on the early return when no printer is found, and if an
            // exception is thrown.
            Table.isDrawLine = true;
            Table.isHasTotalRow = true;
            // An empty result is still logged, with success set to false. When the printer is
            // missing, the run is not logged at all.
            if (aTotalRecords.Count <= 0)
            {
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
            }
            else
            {
                if (!previewControl1.PrinterExist())
                {
                    MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                    return;
                }
                // Runs only when at least one record exists, which InitDataGridView needs for its
                // alignment check.
                InitDataGridView(m_aFieldNameList, aTotalRecords);
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                InitPreview();
            }
            Table.isDrawLine = false;
            Table.isHasTotalRow = false;
        }
        /// <summary>
        /// Follows the same steps as Preview, but returns on an empty result and prints straight to
        /// the chosen printer without showing a preview.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            GenerateReportXml();
            if (m_aFieldNameList == null || aTotalRecords == null)
                return;
            if (aTotalRecords.Count <= 0)
            {
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }
            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }
            InitDataGridView(m_aFieldNameList, aTotalRecords);

            ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
            InitPrintDocument();
            // Raises PrintPage repeatedly until the handler stops setting HasMorePages.
            MyPrintDocument.Print();
        }
        /// <summary>
        /// Refresh repaints right away, so the button appears before the query that follows runs on
        /// the UI thread.
        /// </summary>
        private void btnControl()
        {
            button1.Visible = !button1.Visible;
            this.Refresh();
        }

        /// <summary>
        /// Any exception is reported in a message. The fields assigned after the failing step keep
        /// the values from the previous run, or stay null if no run has reached them.
        /// </summary>
        private void GenerateReportXml()
        {
            // Toggles the hidden wait button on before the query and off again after it. The two
            // calls must stay paired, or the button's visibility is left inverted.
            btnControl();
            try
            {
                int iOperator;
                // Index 0 means all operators and is sent as -1. Any other entry is turned back
                // into its number from its displayed text.
                if (comboOperator.SelectedIndex == 0)
                {
                    iOperator = -1;
                }
                else
                {
                    // For a chosen operator, the number is looked up from the combo's display text
                    // through ReportUtil.
                    iOperator = ReportUtil.GetNoByDescText(m_SlpClient, SlpDataTableId.sdMsgIDOper, comboOperator.Text, 1, 0);
                }
                _total = new OperatorVoidTotal(m_SlpClient, iOperator);
                // Only the date part is kept, so the range runs from the start of the From day.
                // The To bound is also the start of its day. How that end is treated depends on
                // OperatorVoidTotal.
                _total.StartDate = datePickerFrom.Value.Date;
                _total.EndDate = datePickerTo.Value.Date;
                // "All" matches no scale name, so it is sent as -1.
                _total.ScaleId = GetScaleId(comboScale.Text);
                _total.ScaleIdOfScaleGroup = GetScaleIdOfScaleGroup(comboScaleGroup.SelectedIndex);
                aTotalRecords = _total.GetProdReportData();
                // The header shows only the dates and the scale. The log string below also adds
                // the operator and the scale group.
                string sCondition = ResourceManage.GetString("Date Range:") + datePickerFrom.Value.ToShortDateString() + " - " + datePickerTo.Value.ToShortDateString() + "\n" + ResourceManage.GetString("Scale:") + comboScale.Text;
                ArrayList aFieldNameList = _total.GetDisplayProdReportFieldNames();
                m_aFieldNameList = aFieldNameList;
                m_sCondition = sCondition;
                // for Log
                m_sConditionForLog = string.Format("{0}{1} - {2}, {3} {4}, {5} {6}, {7}: {8}",
                    ResourceManage.GetString("Date Range:"), datePickerFrom.Value.ToShortDateString(), datePickerTo.Value.ToShortDateString(), ResourceManage.GetString("Scale:"), comboScale.Text, 
                    ResourceManage.GetString("Operator:"), comboOperator.Text, ResourceManage.GetString("Scale Group"), comboScaleGroup.Text);
            }
            catch (Exception ex)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
            }
            btnControl();
        }

        /// <summary>
        /// When DrawDataGridView returns false, HasMorePages stays false and the print job ends on
        /// this page.
        /// </summary>
        private void MyPrintDocument_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The printer returns true while rows are left. That sets HasMorePages and requests
            // another PrintPage call.
            if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics)) 
            {
                e.HasMorePages = true;
            }
        }

        # region Function

        /// <summary>
        /// Builds a DataTable with one string column per field name and one row per record, then
        /// binds it to the hidden grid. Field names become DataTable column names, so two equal
        /// names make Columns.Add throw a DuplicateNameException.
        /// </summary>
        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < m_aTitleList.Count; i++)
            {
                DataColumn tempData = new DataColumn(m_aTitleList[i].ToString(), typeof(string));
                dt.Columns.Add(tempData);
            }
            foreach (ArrayList arrayList in m_aDataList)
            {
                DataRow tempData = dt.NewRow();
                for (int j = 0; j < arrayList.Count; j++)
                {
                    // Cells are filled by position, so each record must have no more entries than
                    // there are field names.
                    tempData[j] = arrayList[j].ToString();
                }
                // The rows are added before binding, so the grid sees the full table at once.
                dt.Rows.Add(tempData);
            }
            dataGridView1.DataSource = dt;
            // Alignment is decided from the first row only. A value that parses as a number is
            // right-aligned, and anything else is left-aligned. Callers make sure at least one row
            // exists before calling this.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                try
                {
                    // The parse uses the current culture. For example, "12.5" parses and is
                    // right-aligned, while "abc" or an empty string throws a FormatException and
                    // is left-aligned.
                    Convert.ToDouble(dataGridView1.Rows[0].Cells[i].Value.ToString());
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                catch
                {
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }
        /// <summary>
        /// The printer is built first so that the document has a source to draw from. The dialog's
        /// print button is hidden, so this window only previews.
        /// </summary>
        private void InitPreview()
        {
            InitPrintDocument();
            PrintPreviewDialog previewDialog = new PrintPreviewDialog();
            previewDialog.Document = MyPrintDocument;
            previewDialog.WindowState = FormWindowState.Maximized;
            // A zoom of 1.0 shows the page at full size.
            previewDialog.PrintPreviewControl.Zoom = 1.0;
            //Hide the print button
            var toolstrip = previewDialog.Controls["toolStrip1"] as ToolStrip;
            if (toolstrip != null)
            {
                toolstrip.Items["printToolStripButton"].Visible = false;
            }
            previewDialog.ShowDialog();
        }
        private void SetupThePrinting()
        {
            MyPrintDialog.AllowCurrentPage = true;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            // Lets the user pick a page range in the dialog.
            MyPrintDialog.AllowSomePages = true;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;
            m_sTitle =ResourceManage.GetString("Operator Void Report");
        }
       
        /// <summary>
        /// Must run before Print or the preview, because PrintPage draws through the printer
        /// created here.
        /// </summary>
        private void InitPrintDocument()
        {
            MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch. The larger bottom margin is 0.7 in and the
            // other three are 0.5 in.
            MyPrintDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 70);
            // Tabs in the condition text become line breaks in the printed header.
            m_sCondition = m_sCondition.Replace("\t", "\n");
            // The header is the title followed by the condition text, and this form's hidden grid
            // supplies the rows.
            MyDataGridViewPrinter = new DataGridViewPrinter(dataGridView1, MyPrintDocument, false, true, m_sTitle + "\n" + m_sCondition, SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
        }
        #endregion


        /// <summary>
        /// Writes a header line of field names followed by one comma-separated line per record. The
        /// hidden grid is not used here.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            GenerateReportXml();
            // Guards against a GenerateReportXml that failed before any run set these fields.
            if (m_aFieldNameList == null || aTotalRecords == null)
                return;
            if (aTotalRecords.Count <= 0)
            {
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }
            string filename = "";
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = ResourceManage.GetString("TitleTextFilter");
            // If the dialog is cancelled, nothing is written and nothing is logged.
            if (saveFile.ShowDialog() != DialogResult.OK)
                return;
            filename = saveFile.FileName;
            FileStream fileStream = null;
            StreamWriter sw = null;
            string firstline = "";
            string errMessage="";
            int titleInt=-1;
            int i = 0;
            try
            {
                // FileMode.Create overwrites an existing file. FileShare.None keeps other handles
                // from opening it while it is written.
                fileStream = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                // Uses the system ANSI code page rather than UTF-8, so the file matches the
                // machine's locale.
                sw = new StreamWriter(fileStream, System.Text.Encoding.Default);
                for (i = 0; i < m_aFieldNameList.Count; i++)
                {
                    // Only a column whose trimmed name equals "Description" gets quotes and has
                    // its CRLFs flattened to spaces. If several columns match, the last one wins.
                    // If none match, titleInt stays -1 and no field is quoted.
                    if (m_aFieldNameList[i].ToString().Trim() == "Description")
                    {
                        titleInt = i;
                    }
                    // Example: the fields "No", "Description" and "Count" give the header
                    // No,Description,Count and titleInt 1. A record [3, "A\r\nB", 2] is then
                    // written as 3,"A B",2.
                    firstline = firstline + m_aFieldNameList[i].ToString() + ",";
                }
                // The final character is trimmed to drop the trailing comma. This assumes at least
                // one field name exists.
                sw.WriteLine(firstline.Substring(0, firstline.Length - 1));
                foreach (ArrayList arrayList in aTotalRecords)
                {
                    errMessage = "";
                    for (i = 0; i < arrayList.Count; i++)
                    {
                        if (i == titleInt)
                        {
                            // Only this field is quoted. Commas inside other fields would shift
                            // columns in the output.
                            errMessage = errMessage + "\"" + arrayList[i].ToString().Replace("\r\n", " ") + "\",";
                        }
                        else
                        {
                            errMessage = errMessage + arrayList[i].ToString() + ",";
                        }
                    }
                    // A record with no entries leaves errMessage empty. Substring then throws, and
                    // the catch below reports the error after the earlier lines have been written.
                    sw.WriteLine(errMessage.Substring(0, errMessage.Length - 1));
                }
                // Logged only after every record has been written.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
            }
            catch (Exception ex)
            {
                // Whatever was written before the error stays in the file, and the finally block
                // still closes it.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
                return;
            }
            finally
            {
                // Closing the writer flushes its buffer and also closes the underlying stream, so
                // the second Close has nothing left to do.
                if (sw != null)
                {
                    sw.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        private void OperatorVoidTotalForm_Shown(object sender, EventArgs e)
        {
            // Gives the operator combo the focus when the window first appears.
            this.ActiveControl = comboOperator;
        }

        # endregion

    }    
}

/*
 * Lets the user pick filters for a production and sales totals report and then preview it, print
 * it or export it as a comma-separated file. The caller sets m_SlpClient and m_Type before the
 * form loads, because Load uses both to fill the combos, set which controls are enabled, choose
 * the page orientation and set the title. Preview, Print and Export each start with
 * GenerateReportXml. It builds a fresh generator from the current filters and stores the records,
 * the column names, the header text and the log text in shared fields. Preview and Print then load
 * those records into the hidden dataGridView1, which a DataGridViewPrinter draws page by page,
 * while Export writes the records straight to a file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Report;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// All report logic lives in the event handlers below. The form keeps its report state in the
	/// fields that follow between clicks.
	/// </summary>
	public class DailyTotalForm : FormEx
	{
        /// <summary>
        /// Load and every lookup, picker and generator use this client, so it must be assigned
        /// before the form is shown.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Selects the generator class, the window title, the printed title and whether the range
        /// fields mean PLU numbers or batch IDs.
        /// </summary>
        public RptDateType m_Type;
        /// <summary>
        /// Refilled from the client on each FillScaleComb and GetScaleId call, so it always
        /// reflects the latest status list.
        /// </summary>
        private SlpArrayList scaleList;

        /// <summary>
        /// Holds one ArrayList of cell values per report row. It is null when the last generation
        /// threw.
        /// </summary>
        private ArrayList aTotalRecords;
        private const int COL_MSG_DESCRIPTION = 4;
        /// <summary>
        /// Set only by RefreshEnable. It decides whether the range is labelled as batch IDs or as
        /// PLU numbers.
        /// </summary>
        private bool m_bIsBatch = false;
        /// <summary>
        /// Column headers from the last successful generation. GenerateReportXml doesn't clear it,
        /// so a failed run leaves the previous headers here.
        /// </summary>
        private ArrayList m_aFieldNameList = null;
        /// <summary>
        /// Filter summary for the printed header, with a tab between parts.
        /// </summary>
        private string m_sCondition;
        /// <summary>
        /// Printed report title, chosen once in SetupThePrinting during Load.
        /// </summary>
        private string m_sTitle;
        /// <summary>
        /// Rebuilt by InitPrintDocument before each print or preview and read by
        /// MyPrintDocument_PrintPage for every page.
        /// </summary>
        private DataGridViewPrinter MyDataGridViewPrinter;
		
		/// <summary>
		/// Hidden wait message that btnControl shows and hides around report generation.
		/// </summary>
		private System.Windows.Forms.Button button1;

        /// <summary>
        /// Created with the form and configured in SetupThePrinting. Its printer choice is copied
        /// into MyPrintDocument only when Print Setup is confirmed.
        /// </summary>
        private System.Windows.Forms.PrintDialog MyPrintDialog = new PrintDialog();

        /// <summary>
        /// Comma-separated filter summary passed to WriteTotalDataLog for both successful and empty
        /// runs.
        /// </summary>
        private string m_sConditionForLog;

		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonPreview;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupType;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
		private System.Windows.Forms.DateTimePicker datePickerTo;
		private System.Windows.Forms.DateTimePicker datePickerFrom;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioSales;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioProd;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioProdandSales;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupToal;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combDeptGroup;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combGroup;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combDeptOnly;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectTo;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectFrom;
		private NumTextBoxCtrl numTextTo;
		private NumTextBoxCtrl numTextFrom;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioDeptGroup;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioDept;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioPluRange;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboScale;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelScale;
        /// <summary>
        /// Assigned in the constructor rather than by the designer. Load needs it for the page
        /// setting, and Preview and Print need it for the printer check.
        /// </summary>
        private PreviewControl previewControl1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboScaleGroup;
        /// <summary>
        /// The generator used by the latest report run. It is replaced in Load and on every
        /// generation.
        /// </summary>
        private BaseGenerator _total;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSetup;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrint;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonExport;
        private DataGridView dataGridView1;
        private System.Drawing.Printing.PrintDocument MyPrintDocument;
        private Panel panel1;
        /// <summary>
        /// Scale settings loaded by FillScaleGroupComb. GetScaleIdOfScaleGroup reads both the group
        /// defs and the scale defs from here.
        /// </summary>
        private SlpScaleSettings m_Scales;

		/// <summary>
		/// Builds the controls, applies the optional icon and text changes, and resets the date
		/// range to today.
		/// </summary>
		public DailyTotalForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The icon file is optional, and a missing or unreadable file keeps the designer icon.
			Icon ico=null;
            try
            {
                ico = new Icon(Application.StartupPath + "\\SLP-V.ico");
            }
            catch
            {
                ico = null;
            }
            if (ico != null) Icon = ico;
		    // Runs after InitializeComponent so that every designer control exists before its text
		    // is changed.
		    ResourceManage.ChangeControlText(this.Controls);

            // This replaces the designer's 1900 and 2999 dates so the range starts and ends today.
            datePickerFrom.Value = DateTime.Now;
            datePickerTo.Value = DateTime.Now;
            // Must exist before Load runs PageSettingSetup on it.
            previewControl1 = new PreviewControl();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyTotalForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.datePickerTo = new System.Windows.Forms.DateTimePicker();
            this.datePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.combDeptGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTextFrom = new NumTextBoxCtrl();
            this.combGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.radioPluRange = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.combDeptOnly = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.radioDept = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.radioDeptGroup = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextTo = new NumTextBoxCtrl();
            this.buttonSelectTo = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelectFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScaleGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupType = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioSales = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioProd = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioProdandSales = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.groupToal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupType.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(345, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(63, 21);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Visible = false;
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
            this.buttonPreview.TabIndex = 3;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(27, 262);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 14);
            this.label5.TabIndex = 34;
            this.label5.Text = "Date";
            // 
            // datePickerTo
            // 
            this.datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerTo.Location = new System.Drawing.Point(287, 257);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.Size = new System.Drawing.Size(134, 21);
            this.datePickerTo.TabIndex = 4;
            this.datePickerTo.Value = new System.DateTime(2999, 12, 31, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerFrom.Location = new System.Drawing.Point(134, 257);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.Size = new System.Drawing.Size(134, 21);
            this.datePickerFrom.TabIndex = 3;
            this.datePickerFrom.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // groupToal
            // 
            this.groupToal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupToal.Controls.Add(this.button1);
            this.groupToal.Controls.Add(this.dataGridView1);
            this.groupToal.Controls.Add(this.panel1);
            this.groupToal.Controls.Add(this.comboScale);
            this.groupToal.Controls.Add(this.datePickerFrom);
            this.groupToal.Controls.Add(this.datePickerTo);
            this.groupToal.Controls.Add(this.label9);
            this.groupToal.Controls.Add(this.label5);
            this.groupToal.Controls.Add(this.comboScaleGroup);
            this.groupToal.Controls.Add(this.labelScale);
            this.groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupToal.Location = new System.Drawing.Point(8, 138);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new System.Drawing.Size(441, 297);
            this.groupToal.TabIndex = 1;
            this.groupToal.TabStop = false;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(105, 174);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 53);
            this.button1.TabIndex = 47;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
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
            this.dataGridView1.Location = new System.Drawing.Point(272, 195);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(139, 31);
            this.dataGridView1.TabIndex = 56;
            this.dataGridView1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.combDeptGroup);
            this.panel1.Controls.Add(this.numTextFrom);
            this.panel1.Controls.Add(this.combGroup);
            this.panel1.Controls.Add(this.radioPluRange);
            this.panel1.Controls.Add(this.combDeptOnly);
            this.panel1.Controls.Add(this.radioDept);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.radioDeptGroup);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.numTextTo);
            this.panel1.Controls.Add(this.buttonSelectTo);
            this.panel1.Controls.Add(this.buttonSelectFrom);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(6, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 144);
            this.panel1.TabIndex = 0;
            // 
            // combDeptGroup
            // 
            this.combDeptGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDeptGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combDeptGroup.Location = new System.Drawing.Point(128, 111);
            this.combDeptGroup.Name = "combDeptGroup";
            this.combDeptGroup.Size = new System.Drawing.Size(134, 23);
            this.combDeptGroup.TabIndex = 6;
            this.combDeptGroup.Tag = "3";
            // 
            // numTextFrom
            // 
            this.numTextFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextFrom.Location = new System.Drawing.Point(128, 20);
            this.numTextFrom.Name = "numTextFrom";
            this.numTextFrom.NumValue = 1;
            this.numTextFrom.Size = new System.Drawing.Size(66, 22);
            this.numTextFrom.TabIndex = 1;
            this.numTextFrom.Tag = "1";
            // 
            // combGroup
            // 
            this.combGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combGroup.Location = new System.Drawing.Point(281, 111);
            this.combGroup.Name = "combGroup";
            this.combGroup.Size = new System.Drawing.Size(134, 23);
            this.combGroup.TabIndex = 7;
            this.combGroup.Tag = "3";
            // 
            // radioPluRange
            // 
            this.radioPluRange.Checked = true;
            this.radioPluRange.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioPluRange.Location = new System.Drawing.Point(7, 20);
            this.radioPluRange.Name = "radioPluRange";
            this.radioPluRange.Size = new System.Drawing.Size(115, 20);
            this.radioPluRange.TabIndex = 0;
            this.radioPluRange.TabStop = true;
            this.radioPluRange.Tag = "1";
            this.radioPluRange.Text = "PLU";
            this.radioPluRange.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // combDeptOnly
            // 
            this.combDeptOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDeptOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combDeptOnly.Location = new System.Drawing.Point(128, 67);
            this.combDeptOnly.Name = "combDeptOnly";
            this.combDeptOnly.Size = new System.Drawing.Size(134, 23);
            this.combDeptOnly.TabIndex = 5;
            this.combDeptOnly.Tag = "2";
            // 
            // radioDept
            // 
            this.radioDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDept.Location = new System.Drawing.Point(7, 67);
            this.radioDept.Name = "radioDept";
            this.radioDept.Size = new System.Drawing.Size(115, 20);
            this.radioDept.TabIndex = 2;
            this.radioDept.Tag = "2";
            this.radioDept.Text = "Department";
            this.radioDept.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(281, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 13;
            this.label2.Tag = "1";
            this.label2.Text = "To";
            // 
            // radioDeptGroup
            // 
            this.radioDeptGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDeptGroup.Location = new System.Drawing.Point(7, 111);
            this.radioDeptGroup.Name = "radioDeptGroup";
            this.radioDeptGroup.Size = new System.Drawing.Size(115, 21);
            this.radioDeptGroup.TabIndex = 3;
            this.radioDeptGroup.Tag = "3";
            this.radioDeptGroup.Text = "Dept+Group";
            this.radioDeptGroup.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(128, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 12;
            this.label1.Tag = "1";
            this.label1.Text = "From";
            // 
            // numTextTo
            // 
            this.numTextTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTo.Location = new System.Drawing.Point(281, 20);
            this.numTextTo.Name = "numTextTo";
            this.numTextTo.NumValue = 99999999;
            this.numTextTo.Size = new System.Drawing.Size(66, 22);
            this.numTextTo.TabIndex = 3;
            this.numTextTo.Tag = "1";
            // 
            // buttonSelectTo
            // 
            this.buttonSelectTo.BackImage = null;
            this.buttonSelectTo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SelectTo;
            this.buttonSelectTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectTo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectTo.Image")));
            this.buttonSelectTo.Location = new System.Drawing.Point(353, 20);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectTo.TabIndex = 4;
            this.buttonSelectTo.Tag = "1";
            this.buttonSelectTo.Text = "Select...";
            this.buttonSelectTo.UseVisualStyleBackColor = false;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);
            // 
            // buttonSelectFrom
            // 
            this.buttonSelectFrom.BackImage = null;
            this.buttonSelectFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SelectTo;
            this.buttonSelectFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFrom.Image")));
            this.buttonSelectFrom.Location = new System.Drawing.Point(200, 20);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectFrom.TabIndex = 2;
            this.buttonSelectFrom.Tag = "1";
            this.buttonSelectFrom.Text = "Select...";
            this.buttonSelectFrom.UseVisualStyleBackColor = false;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);
            // 
            // comboScale
            // 
            this.comboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScale.ItemHeight = 15;
            this.comboScale.Location = new System.Drawing.Point(134, 167);
            this.comboScale.Name = "comboScale";
            this.comboScale.Size = new System.Drawing.Size(134, 23);
            this.comboScale.TabIndex = 1;
            this.comboScale.Tag = "3";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(26, 213);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 14);
            this.label9.TabIndex = 52;
            this.label9.Text = "Scale Group";
            // 
            // comboScaleGroup
            // 
            this.comboScaleGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScaleGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScaleGroup.Location = new System.Drawing.Point(134, 211);
            this.comboScaleGroup.Name = "comboScaleGroup";
            this.comboScaleGroup.Size = new System.Drawing.Size(134, 23);
            this.comboScaleGroup.TabIndex = 2;
            this.comboScaleGroup.Tag = "3";
            // 
            // labelScale
            // 
            this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScale.Location = new System.Drawing.Point(26, 169);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(60, 17);
            this.labelScale.TabIndex = 41;
            this.labelScale.Text = "Scale";
            // 
            // groupType
            // 
            this.groupType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupType.Controls.Add(this.radioSales);
            this.groupType.Controls.Add(this.radioProd);
            this.groupType.Controls.Add(this.radioProdandSales);
            this.groupType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupType.Location = new System.Drawing.Point(8, 39);
            this.groupType.Name = "groupType";
            this.groupType.Size = new System.Drawing.Size(441, 93);
            this.groupType.TabIndex = 0;
            this.groupType.TabStop = false;
            this.groupType.Text = "Type";
            // 
            // radioSales
            // 
            this.radioSales.AutoSize = true;
            this.radioSales.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioSales.Location = new System.Drawing.Point(12, 65);
            this.radioSales.Name = "radioSales";
            this.radioSales.Size = new System.Drawing.Size(127, 18);
            this.radioSales.TabIndex = 2;
            this.radioSales.TabStop = true;
            this.radioSales.Text = "Sales Totals only";
            this.radioSales.UseVisualStyleBackColor = true;
            // 
            // radioProd
            // 
            this.radioProd.AutoSize = true;
            this.radioProd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioProd.Location = new System.Drawing.Point(12, 43);
            this.radioProd.Name = "radioProd";
            this.radioProd.Size = new System.Drawing.Size(164, 18);
            this.radioProd.TabIndex = 1;
            this.radioProd.TabStop = true;
            this.radioProd.Text = "Production Totals only";
            this.radioProd.UseVisualStyleBackColor = true;
            // 
            // radioProdandSales
            // 
            this.radioProdandSales.AutoSize = true;
            this.radioProdandSales.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioProdandSales.Location = new System.Drawing.Point(12, 20);
            this.radioProdandSales.Name = "radioProdandSales";
            this.radioProdandSales.Size = new System.Drawing.Size(196, 18);
            this.radioProdandSales.TabIndex = 0;
            this.radioProdandSales.TabStop = true;
            this.radioProdandSales.Text = "Production and Sales Totals";
            this.radioProdandSales.UseVisualStyleBackColor = true;
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.PrintSetup;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 2;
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
            this.buttonPrint.TabIndex = 5;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ExportToFile;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.Location = new System.Drawing.Point(144, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 4;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // DailyTotalForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.groupType);
            this.Controls.Add(this.groupToal);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonPreview);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DailyTotalForm";
            this.ShowInTaskbar = false;
            this.Text = "DayTotalForm";
            this.Load += new System.EventHandler(this.DailyTotalForm_Load);
            this.Shown += new System.EventHandler(this.DailyTotalForm_Shown);
            this.groupToal.ResumeLayout(false);
            this.groupToal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupType.ResumeLayout(false);
            this.groupType.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Picks the start of the range from the PLU table. The picker opens at the number
		/// currently entered.
		/// </summary>
		private void buttonSelectFrom_Click(object sender, System.EventArgs e)
		{
			int nRecNo = numTextFrom.NumValue;
            // A nonzero return leaves the current number unchanged.
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PLU, nRecNo, out nRecNo) != 0)
                return;
            numTextFrom.NumValue = nRecNo;
		}

		/// <summary>
		/// Works like buttonSelectFrom_Click but for the end of the range. RefreshEnable disables
		/// both pickers in batch mode, where the numbers are batch IDs.
		/// </summary>
		private void buttonSelectTo_Click(object sender, System.EventArgs e)
		{
			int nRecNo = numTextTo.NumValue;
            // A nonzero return leaves the current number unchanged.
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PLU, nRecNo, out nRecNo) != 0)
                return;
            numTextTo.NumValue = nRecNo;
		}

        /// <summary>
        /// Enables the panel controls for the checked filter mode and disables the rest. If no
        /// radio is checked, sTag stays empty and only the radio buttons stay enabled.
        /// </summary>
        private void ControlRadioButton()
        {
            string sTag = "";
            // The checks run in this order, so if several radios were checked the last match would
            // decide the tag.
            if (radioPluRange.Checked) sTag = "1";
            if (radioDept.Checked) sTag = "2";
            if (radioDeptGroup.Checked) sTag = "3";
            foreach (Control c in panel1.Controls)
            {
                // Every control in panel1 needs a non-null Tag, and every name must be at least
                // five characters long, or this line throws. Radio buttons stay enabled so the
                // user can always switch modes. Other controls are enabled only when their Tag
                // matches the checked radio ("1" PLU/batch range, "2" department, "3" department
                // plus group).
                if (c.Tag.ToString() == sTag || c.Name.Substring(0, 5)=="radio")
                {
                    c.Enabled = true;
                }
                else
                {
                    c.Enabled = false;
                }
            }
        }

		/// <summary>
		/// Fires for both the radio being unchecked and the one being checked. The result depends
		/// only on the final checked state, so the extra call changes nothing.
		/// </summary>
		private void radio_CheckedChanged(object sender, System.EventArgs e)
		{
            ControlRadioButton();
		}

		/// <summary>
		/// Generates the report, loads the grid and opens a print preview. Nothing is shown when
		/// generation throws or returns no rows.
		/// </summary>
		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
            GenerateReportXml();
            // Null means generation threw. The error was already logged and shown there.
            if (aTotalRecords == null)
                return;

            // These static Table flags stay on only for this preview and are cleared again before
            // returning.
            Table.isDrawLine = true;
            Table.isHasTotalRow = true;

            // An empty result is logged as a failed run and no preview opens.
            if (aTotalRecords.Count <= 0)
			{
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
			}
            else
            {
                // The printer check happens after generation, so a missing printer still costs a
                // full data fetch.
                if (!previewControl1.PrinterExist())
                {
                    MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                    return;
                }
                // The preview draws from the grid, so the grid must be loaded before InitPreview
                // builds the grid printer.
                InitDataGridView(m_aFieldNameList, aTotalRecords);
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                // Blocks until the preview dialog is closed.
                InitPreview();
            }
            Table.isDrawLine = false;
            Table.isHasTotalRow = false;
		}
        
        /// <summary>
        /// Each call flips the wait button. Refresh repaints at once because generation runs on the
        /// UI thread and would otherwise delay the paint.
        /// </summary>
        private void btnControl()
        {
            this.button1.Visible = !this.button1.Visible;
            // Without this immediate repaint the message wouldn't appear until generation had
            // finished.
            this.Refresh();
        }

        /// <summary>
        /// Follows the same steps as Preview but sends the report straight to the printer chosen in
        /// Print Setup. It doesn't set the Table drawing flags.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			GenerateReportXml();
			if (aTotalRecords == null)
				return;

			// An empty result is logged as a failed run and nothing is printed.
			if (aTotalRecords.Count<=0)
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
            // Print raises PrintPage once per page until HasMorePages is left false.
            MyPrintDocument.Print();
		}

        /// <summary>
        /// Reads every filter control, configures a new generator, and fetches the records and
        /// column names. On success it stores them with the header text, and on any exception
        /// aTotalRecords stays null.
        /// </summary>
        private void GenerateReportXml()
        {
            // btnControl toggles the wait button, and the second call at the end puts it back. The
            // catch below means the second toggle also runs when generation throws.
            btnControl();
            // Clearing this first lets callers tell a failed run from a successful one.
            aTotalRecords = null;

			try
			{
                // For a report type outside the four known ones this is null, and the next line
                // throws into the catch below.
                _total = CreateGenerator(m_Type);

                _total.StartDate = datePickerFrom.Value;
                _total.EndDate = datePickerTo.Value;
                // Passes -1 when "All" is selected, because no scale has that name.
                _total.ScaleId = GetScaleId(comboScale.Text);

                // Despite its name, this collects the printed header text, not a file name.
                string sFileName = "";

                m_sConditionForLog = "";                

                // The Type line appears only for Daily and Weekly reports. Batch reports have no
                // production/sales choice in the header or the log.
                if (m_Type == RptDateType.Daily || m_Type == RptDateType.Weekly)
                {
                    sFileName += ResourceManage.GetString("Type:");
                    if (radioProdandSales.Checked)
                    {
                        sFileName += ResourceManage.GetString("Production and Sales Totals");
                    }
                    else if (radioProd.Checked)
                        sFileName += ResourceManage.GetString("Production Totals only");
                    else
                        sFileName += ResourceManage.GetString("Sales Totals only");

                    // The log gets the type text followed by a comma, while the header gets a tab
                    // instead, so the two strings differ in separators.
                    m_sConditionForLog += sFileName + ", ";
                    sFileName += "\t";
                }

                // The date range and scale always form the next part of the header. Example for a
                // daily run: the type text, a tab, then the date range, the scale name, a tab and
                // the filter part.
                sFileName += ResourceManage.GetString("Date Range:") + datePickerFrom.Value.ToShortDateString()
                    + " - " + datePickerTo.Value.ToShortDateString()
                    + "       " + ResourceManage.GetString("Scale:") + comboScale.Text;

                m_sConditionForLog += string.Format("{0}{1} - {2}, {3} {4}", ResourceManage.GetString("Date Range:"), datePickerFrom.Value.ToShortDateString(), datePickerTo.Value.ToShortDateString(), ResourceManage.GetString("Scale:"), comboScale.Text);

                // Only one of the three filter radios is checked, so only one of these blocks adds
                // a filter.
                if (radioPluRange.Checked)
                {
                    _total.StartPluNo = numTextFrom.NumValue;
                    _total.EndPluNo = numTextTo.NumValue;
                    if (m_bIsBatch)
                    {
                        // In batch mode the range fields hold batch IDs rather than PLU numbers,
                        // so both the header and the log are labelled accordingly.
                        sFileName += "\t" + ResourceManage.GetString("Batch ID:") + numTextFrom.NumValue.ToString() + " - " + numTextTo.NumValue.ToString();

                        m_sConditionForLog += string.Format(", {0}{1} - {2}", ResourceManage.GetString("Batch ID:"), numTextFrom.NumValue.ToString(), numTextTo.NumValue.ToString());
                    }
                    else
                    {
                        sFileName += "\t" + ResourceManage.GetString("PLU:") + numTextFrom.NumValue.ToString() + " - " + numTextTo.NumValue.ToString();

                        m_sConditionForLog += string.Format(", {0}: {1} - {2}", ResourceManage.GetString("PLU No."), numTextFrom.NumValue.ToString(), numTextTo.NumValue.ToString());
                    }
                }
                if (radioDept.Checked)
                {
                    // Turns the description shown in the combo back into its record number,
                    // because the combo holds description text only.
                    _total.StartDeptNo = ReportUtil.GetMsgNoByDescText(m_SlpClient, SlpDataTableId.DEPT, combDeptOnly.Text);
                    // A single department is chosen, so the range collapses to one number with
                    // start equal to end.
                    _total.EndDeptNo = _total.StartDeptNo;

                    sFileName += "\t" + ResourceManage.GetString("Department:") + combDeptOnly.Text;

                    m_sConditionForLog += string.Format(", {0} {1}", ResourceManage.GetString("Department:"), combDeptOnly.Text);
                }
                if (radioDeptGroup.Checked)
                {
                    _total.StartDeptNo = ReportUtil.GetMsgNoByDescText(m_SlpClient, SlpDataTableId.DEPT, combDeptGroup.Text);
                    _total.EndDeptNo = _total.StartDeptNo;
                    // The group range also collapses to a single number.
                    _total.StartGroupNo = ReportUtil.GetMsgNoByDescText(m_SlpClient, SlpDataTableId.GROUP, combGroup.Text);
                    _total.EndGroupNo = _total.StartGroupNo;

                    sFileName += "\t" + ResourceManage.GetString("Department:") + combDeptGroup.Text + "      " + ResourceManage.GetString("Group:") + combGroup.Text;
                    m_sConditionForLog += string.Format(", {0} {1}, {2} {3}", ResourceManage.GetString("Department:"), combDeptGroup.Text, ResourceManage.GetString("Group:"), combGroup.Text);
                }

                // SelectedIndex, not the text, is passed because group defs are looked up by
                // position after the "All" entry.
                _total.ScaleIdOfScaleGroup = GetScaleIdOfScaleGroup(comboScaleGroup.SelectedIndex);

                // nProdorSales is 0 for production and sales, 1 for production only and 2 for
                // sales only. Batch generators don't receive this value.
                if (m_Type == RptDateType.Daily)
                {
                    if (radioProdandSales.Checked)
                        ((DailyTotal)_total).nProdorSales = 0;
                    else if (radioProd.Checked)
                        ((DailyTotal)_total).nProdorSales = 1;
                    else
                        ((DailyTotal)_total).nProdorSales = 2;
                }
                else if (m_Type == RptDateType.Weekly)
                {
                    if (radioProdandSales.Checked)
                        ((WeeklyTotal)_total).nProdorSales = 0;
                    else if (radioProd.Checked)
                        ((WeeklyTotal)_total).nProdorSales = 1;
                    else
                        ((WeeklyTotal)_total).nProdorSales = 2;
                }


                // The records come back as a list of ArrayLists, one per row. InitDataGridView and
                // Export both rely on that shape.
                aTotalRecords = _total.GetProdReportData();

                ArrayList aFieldNameList = _total.GetDisplayProdReportFieldNames();
                m_aFieldNameList = aFieldNameList;
                // The header text is stored only when the fetch succeeded, so a failed run keeps
                // the previous header.
                m_sCondition = sFileName;

                // The scale group is appended to the log last, after the filter part.
                m_sConditionForLog += string.Format(", {0}: {1}", ResourceManage.GetString("Scale Group"), comboScaleGroup.Text);
            }
			catch(Exception ex)
            {
                // The exception is logged and a generic system error is shown, and aTotalRecords
                // stays null for the caller to check.
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.THE_SYSTEM_ERR);
            }
            // Runs after both success and failure, because the catch doesn't rethrow.
            btnControl();
		}

        /// <summary>
        /// Fills the lookup combos, applies the mode-dependent enabling and prepares the page and
        /// print settings.
        /// </summary>
        private void DailyTotalForm_Load(object sender, System.EventArgs e)
        {
            // The window title is the resource string keyed by the enum name.
            this.Text = ResourceManage.GetString(m_Type.ToString());

            ReportUtil.FillMsgComb(m_SlpClient, combDeptGroup, SlpDataTableId.DEPT, true);
            ReportUtil.FillMsgComb(m_SlpClient, combDeptOnly, SlpDataTableId.DEPT, true);
            ReportUtil.FillMsgComb(m_SlpClient, combGroup, SlpDataTableId.GROUP, true);
            FillScaleComb();
            // This also loads m_Scales, which GetScaleIdOfScaleGroup needs later.
            FillScaleGroupComb();
            ControlRadioButton();

            // Runs after ControlRadioButton so that its batch and lite-version disabling isn't
            // overwritten by the tag-based enabling.
            RefreshEnable(m_Type);

            // A generator is built here only to read its page setting. Each report run creates a
            // fresh one in GenerateReportXml.
            _total = CreateGenerator(m_Type);
            // The generator's landscape setting decides the page orientation before the page setup
            // is applied.
            previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();    // 设定打印方向
            previewControl1.PageSettingSetup();
            // Sets m_sTitle, which InitPrintDocument later uses in the printed header.
            SetupThePrinting();
        }

        /// <summary>
        /// Applies the per-type labels and enabling, then the lite and silk version overrides.
        /// </summary>
        private void RefreshEnable(RptDateType type)
        {
            // Production and sales is the default type each time the form loads.
            radioProdandSales.Checked = true;
            switch (type)
            {
                case RptDateType.Daily:
                case RptDateType.Weekly:
                    radioPluRange.Text = ResourceManage.GetString("PLU");
                    buttonSelectFrom.Enabled = true;
                    buttonSelectTo.Enabled = true;
                    radioDept.Enabled = true;
                    radioDeptGroup.Enabled = true;				
                    m_bIsBatch = false;
                    break;
                // Batch reports allow only a numeric ID range. There is no picker and there are no
                // department filters.
                case RptDateType.BatchDaily:
                case RptDateType.BatchWeekly:
                    radioPluRange.Text = ResourceManage.GetString("Batch ID");
                    buttonSelectFrom.Enabled = false;
                    buttonSelectTo.Enabled = false;
                    radioDept.Enabled = false;
                    radioDeptGroup.Enabled = false;
                    m_bIsBatch = true;
                    break;
            }
            // In the lite version, department filters depend on whether the client supports those
            // tables, and the scale-group filter is always off.
            if (SlpApp.theApp.m_bIsLiteVersion)
            {
                radioDept.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.DEPT);
                radioDeptGroup.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.GROUP);
                comboScaleGroup.Enabled = false;
            }
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                // The silk version forces production-only totals, hides the type choice and moves
                // the filter group up into its place.
                radioProd.Checked = true;
                groupType.Visible = false;
                // The filter group takes the hidden type group's place, so the form doesn't keep a
                // blank gap.
                groupToal.Location = groupType.Location;
            }
        }

        /// <summary>
        /// Refills the scale combo from the client's current status list.
        /// </summary>
        private void FillScaleComb()
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            comboScale.Items.Clear();
            comboScale.Items.Add(ResourceManage.GetString("All"));
            foreach (ScaleDb.SlpScaleSts sts in scaleList)
            {
                // Only scales that are not TWNLITE, are enabled and are assigned to the database
                // are offered. Item 0 is always "All".
                if ((SlpScaleModel)sts.m_nModel != SlpScaleModel.TWNLITE && sts.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb(sts.m_nId))
                {
                    comboScale.Items.Add(sts.m_sName);
                }
            }
            // This is always true because "All" was just added.
            if (comboScale.Items.Count > 0)
                comboScale.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the scale settings and lists the scale group names after an "All" entry.
        /// </summary>
        private void FillScaleGroupComb()
        {
            object obj;
            SlpErrCode err = m_SlpClient.GetSetupObject(SlpSetupType.ID_SCALES_SETUP, false, out obj);
            if (err != SlpErrCode.ERR_OK)
            {
                // On error the combo is left unfilled and m_Scales keeps its earlier value, which
                // is null on the first load.
                ClientUtils.ShowErrorMessage(err);
                return;
            }
            m_Scales = (SlpScaleSettings)obj;
            comboScaleGroup.Items.Clear();
            comboScaleGroup.Items.Add(ResourceManage.GetString("All"));
            foreach (SlpScaleGroupDef sts in m_Scales.m_aScaleGroupDefs)
            {
                comboScaleGroup.Items.Add(sts.m_sName);
            }
            // Index 0 is the "All" entry, which GetScaleIdOfScaleGroup treats as no group filter.
            comboScaleGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps a scale name back to its id by fetching the status list again.
        /// </summary>
        private int GetScaleId(string sScaleName)
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            foreach (ScaleDb.SlpScaleSts sts in scaleList)
            {
                // The first scale whose name matches wins. Selecting "All" normally matches
                // nothing and yields -1.
                if (sts.m_sName == sScaleName)
                {
                    return sts.m_nId;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the ids of the scales that belong to the chosen scale group.
        /// </summary>
        private ArrayList GetScaleIdOfScaleGroup(int ScaleGroupIndex)
        {
            ArrayList list = new ArrayList();
            // Combo item 0 is "All" and leaves the list empty, so no scale-group filter applies. A
            // chosen group at index n maps to m_aScaleGroupDefs[n - 1]. Example: index 2 reads
            // group def 1.
            if (ScaleGroupIndex > 0)
            {
                // When a group is chosen, the list always starts with 0, followed by the ids of
                // every scale whose m_nScaleGroupNo equals the group's m_nId.
                list.Add(0);
                {
                    // Assumes the combo order matches m_aScaleGroupDefs, which holds because
                    // FillScaleGroupComb added the names in that order.
                    int id = ((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[ScaleGroupIndex - 1]).m_nId;
                    foreach (SlpScaleDef def in m_Scales.m_aScaleDefs)
                    {
                        if (def.m_nScaleGroupNo == id)
                        {
                            list.Add(def.m_nId);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Any other report type returns null.
        /// </summary>
        private BaseGenerator CreateGenerator(RptDateType type)
        {
            // Maps each report type to its generator class. All four generators share the same
            // client.
            switch (type)
            {
                case RptDateType.Daily:
                    return new DailyTotal(m_SlpClient);
                case RptDateType.Weekly:
                    return new WeeklyTotal(m_SlpClient);
                case RptDateType.BatchDaily:
                    return new BatchDailyTotal(m_SlpClient);
                case RptDateType.BatchWeekly:
                    return new BatchWeeklyTotal(m_SlpClient);
            }
            return null;
        }

        /// <summary>
        /// Confirming the dialog changes the printer for later runs, while cancelling changes
        /// nothing.
        /// </summary>
        private void buttonSetup_Click(object sender, EventArgs e)
        {
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen printer and its default page settings are kept for later Print and
                // Preview runs on this form.
                MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
                MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        // The PrintPage event is raised for each page to be printed.
        private void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // HasMorePages stays true while the grid printer reports rows still left to draw,
            // which makes the print document raise PrintPage again.
            if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics))
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Rebuilds the hidden grid from scratch. Every column is a string, and cells are filled by
        /// position, so a record must not hold more values than there are titles.
        /// </summary>
        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < m_aTitleList.Count; i++)
            {
                System.Data.DataColumn dc = new System.Data.DataColumn(m_aTitleList[i].ToString(), typeof(string));
                dt.Columns.Add(dc);
            }
            foreach (ArrayList m_aChildList in m_aDataList)
            {
                System.Data.DataRow dr = dt.NewRow();
                for (int i = 0; i < m_aChildList.Count; i++)
                {
                    dr[i] = m_aChildList[i].ToString();
                }
                dt.Rows.Add(dr);
            }

            // Binding a new table replaces any columns and rows from an earlier run.
            dataGridView1.DataSource = dt;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                try
                {
                    // Alignment is decided by the first row only. A column whose first value
                    // parses as a double is right-aligned, and any parse failure makes it
                    // left-aligned. Callers check for a non-empty result first, so Rows[0] exists.
                    double.Parse(dataGridView1.Rows[0].Cells[i].Value.ToString());
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                }
                catch
                {
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// Prepares the print document and opens it maximized in a modal preview at 100 percent
        /// zoom.
        /// </summary>
        private void InitPreview()
        {
            InitPrintDocument();

            PrintPreviewDialog preview = new PrintPreviewDialog();
            preview.Document = this.MyPrintDocument;
            preview.WindowState = FormWindowState.Maximized;
            preview.PrintPreviewControl.Zoom = 1.0;
            // The preview's print button is looked up by its control names. If the tool strip
            // isn't found, the button stays visible.
            ToolStrip ts = preview.Controls["toolStrip1"] as ToolStrip;
            if (ts != null)
            {
                // Hiding the preview's print button means printing goes through the form's own
                // Print button.
                ts.Items["printToolStripButton"].Visible = false; 
            }
            preview.ShowDialog();
        }

        /// <summary>
        /// Runs once during Load. The dialog options apply to later Print Setup use.
        /// </summary>
        private void SetupThePrinting()
        {
            // this function is used to initialize the setting,and will valid in the later printing
            this.MyPrintDialog.AllowCurrentPage = true;
            this.MyPrintDialog.AllowPrintToFile = false;
            this.MyPrintDialog.AllowSelection = false;
            this.MyPrintDialog.AllowSomePages = true;
            this.MyPrintDialog.PrintToFile = false;
            this.MyPrintDialog.ShowHelp = false;
            this.MyPrintDialog.ShowNetwork = false;

            //the title setting
            if (m_Type == RptDateType.Daily)
            {
                m_sTitle = ResourceManage.GetString("Daily Total Report");
            }
            else if (m_Type == RptDateType.Weekly)
            {
                m_sTitle = ResourceManage.GetString("Weekly Total Report");
            }
            else if (m_Type == RptDateType.BatchDaily)
            {
                m_sTitle = ResourceManage.GetString("Daily Totals -- Batch Prod.");
            }
            else
            {
                m_sTitle = ResourceManage.GetString("Weekly Totals -- Batch Prod.");
            }
        }

        /// <summary>
        /// Sets the margins and header, then builds a new grid printer over the current grid
        /// contents.
        /// </summary>
        private void InitPrintDocument()
        {
            // Every report run uses this same fixed document name.
            MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch, leaving a larger bottom margin (70) than the
            // other sides (50).
            MyPrintDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 70);
            // m_sCondition is built with tab separators between filter parts. Here they become
            // line breaks so each filter prints on its own header line under the title.
            m_sCondition = m_sCondition.Replace("\t", "\n");
            // The header is the title, a line break, then the filter lines.
            MyDataGridViewPrinter = new DataGridViewPrinter(dataGridView1, MyPrintDocument, false, true, m_sTitle + "\n" + m_sCondition, SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
        }

        /// <summary>
        /// Generates the report and writes it as comma-separated text, with a header row and then
        /// one line per record.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            GenerateReportXml();

            // Export goes on only if generation produced both headers and records.
            if (m_aFieldNameList == null || aTotalRecords == null)
            { 
                return; 
            }

            if (aTotalRecords.Count <= 0)
            {
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }
            string fileName = "";
            SaveFileDialog sfd= new SaveFileDialog();
            sfd.Filter = ResourceManage.GetString("TitleTextFilter");
            // Cancelling the save dialog exits without writing or logging.
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else
            {
                fileName = sfd.FileName;
            }


            FileStream fs = null;
            StreamWriter sw = null;
            string strTiltle = "";
            string strRow = "";
            int intDescriptionNum = -1;
            int i = 0;
            try
            {
                // FileMode.Create replaces an existing file of the same name.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                // Encoding.Default writes in the system ANSI code page, not UTF-8.
                sw = new StreamWriter(fs, System.Text.Encoding.Default);
                for (i = 0; i < m_aFieldNameList.Count; i++)
                {
                    // Only a header whose trimmed text is exactly "Description" marks the column
                    // that gets quoted. If there are several, the last one wins. If there are
                    // none, the index stays -1 and no field is quoted.
                    if (m_aFieldNameList[i].ToString().Trim() == "Description")
                    {
                        intDescriptionNum = i;
                    }
                    // Header names are written unquoted.
                    strTiltle = strTiltle + m_aFieldNameList[i].ToString() + ",";
                }
                // Each field is added with a trailing comma, and this drops the last one. Example:
                // "A,B," becomes "A,B".
                sw.WriteLine(strTiltle.Substring(0, strTiltle.Length - 1));

                foreach (ArrayList childList in this.aTotalRecords)
                {
                    strRow = "";
                    for (i = 0; i < childList.Count; i++)
                    {
                        if (i == intDescriptionNum)
                        {
                            // The description is wrapped in quotes and its CRLFs become spaces so
                            // each record stays on one line in the comma-separated file.
                            strRow = strRow + "\"" + childList[i].ToString().Replace("\r\n", " ") + "\",";
                        }
                        else
                        {
                            strRow = strRow + childList[i].ToString() + ",";
                        }
                    }
                    // The same trailing-comma trim as the header. A record with no values would
                    // make Substring throw, and the catch below would handle it.
                    sw.WriteLine(strRow.Substring(0, strRow.Length - 1));
                }
                // The success log is written only after every row is written. Write errors are
                // reported, and finally closes the writer and the stream.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                return;
            }
            catch (Exception ex)
            {
                // The exception message is shown, and no failure entry is logged.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
                return;
            }
            finally
            {
                // Closing the writer before the stream makes sure buffered text is flushed first.
                if (sw != null)
                {
                    sw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }

        }

        /// <summary>
        /// Focus is moved to whichever type radio is checked, which in the silk version is
        /// production only.
        /// </summary>
        private void DailyTotalForm_Shown(object sender, EventArgs e)
        {
            // The checks run in order, so if several radios were checked the last match would take
            // focus.
            if (radioProdandSales.Checked)
            {
                this.ActiveControl = radioProdandSales;
            }
            if (radioProd.Checked)
            {
                this.ActiveControl = radioProd;
            }
            if (radioSales.Checked)
            {
                this.ActiveControl = radioSales;
            }
        }        



	}
}

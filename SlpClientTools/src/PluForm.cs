/*
 * Builds PLU reports of four kinds (plain list, price zone, profit and Pricer EAN code) from the
 * filter choices on a dialog, and shows them as a print preview, a printed grid or a
 * comma-separated text file. The caller sets m_SlpClient and m_Type before the form loads, because
 * PluForm_Load reads both to fill the combos, lay out the filter rows and pick the report title.
 * Preview, Print and Export each start with GenerateReportXml, which makes a fresh generator,
 * copies the control state into its filter properties, fetches and optionally sorts the rows, and
 * leaves the rows, column names and filter text in shared fields. InitDataGridView then loads
 * those rows into a hidden grid, and InitPrintDocument wraps the grid in a DataGridViewPrinter.
 * The print document's PrintPage handler then asks that printer to draw one page at a time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.IO;
using System.Linq;
using Teltavik.Slp.ScaleDb;
using System.Collections.Generic;
namespace Teltavik.Slp.SlpClientTools
{
	public class PluForm : FormEx
	{
		/// <summary>
		/// Column positions in PresetGroupTable: ID holds the numeric preset group value and DATA
		/// its display name, so rows are indexed by these values cast to int.
		/// </summary>
		enum PresetGroupTablerow
		{
			ID,
			DATA
		}

		/// <summary>
		/// Client handle passed to the combo fillers, the record picker, the data view checks and
		/// every generator; it must be set before the form loads.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Report kind chosen by the caller; it selects the generator class, the title and the
		/// description column used for sorting, and whether the department name sort and the price
		/// zone box are shown.
		/// </summary>
		public RptPluType m_Type;
		/// <summary>
		/// Rows from the last GenerateReportXml call, each an ArrayList of cell values read by
		/// index alongside m_aFieldNameList; null when the last generation threw.
		/// </summary>
		private ArrayList aTotalRecords;
		/// <summary>
		/// Suffix added after the title when a non-default price zone is chosen; it is cleared at
		/// the start of each generation.
		/// </summary>
		private String m_sZoneTitle = String.Empty;
		const int COL_MSG_DESCRIPTION = 4;
		private GroupBoxEx groupControl;
		private RadioButtonEx radioInactive;
		private RadioButtonEx radioActive;
		private PreviewControl previewControl1;
		/// <summary>
		/// Current report generator. Load makes one only to read the page orientation, and each
		/// generation replaces it, so its sort column indexes belong to the rows in aTotalRecords.
		/// </summary>
		public PluGenerator _total;
		/// <summary>
		/// Column headers for the last generated report, taken from the generator after its rows
		/// were fetched.
		/// </summary>
		private ArrayList m_aFieldNameList;
		/// <summary>
		/// Filter and record count text printed under the title.
		/// </summary>
		private String m_sCondition;
		/// <summary>
		/// Report title chosen by SetupThePrinting from m_Type.
		/// </summary>
		private String m_sTitle;
		private DataGridViewPrinter MyDataGridViewPrinter;
		private PrintDialog MyPrintDialog = new PrintDialog();
		private System.ComponentModel.Container components = null;
		private ButtonEx buttonPreview;
		private GroupBoxEx groupBox1;
		private RadioButtonEx radioFirstLine;
		private ComboBoxEx combDeptGroup;
		private ComboBoxEx combGroup;
		private ComboBoxEx combDeptOnly;
		private LabelTitleEx lblTo;
		private LabelTitleEx lblFrom;
		private ButtonEx buttonSelectTo;
		private ButtonEx buttonSelectFrom;
		private NumTextBoxCtrl numTextTo;
		private NumTextBoxCtrl numTextFrom;
		private RadioButtonEx radioDeptGroup;
		private RadioButtonEx radioDept;
		private RadioButtonEx radioPluRange;
		private GroupBoxEx groupToal;
		private CheckBoxEx checkBoxIncludeNutrition;
		private CheckBoxEx checkBoxIncludeIngredient;
		private CheckBoxEx checkBoxIncludeExtraMsg1;
		private RadioButtonEx radioShowAll;
		private GroupBoxEx groupSort;
		private RadioButtonEx radioRecordSort;
		private RadioButtonEx radioAlphabeSort;		
		/// <summary>
		/// Grid column that InitDataGridView marks as the bar code column in Pricer EAN reports; -1
		/// means none was found.
		/// </summary>
		private int m_nBarCodeCol = -1;
		/// <summary>
		/// Grid column holding images, handed to the printer; -1 means no image column was found.
		/// </summary>
		private int m_nImageCol = -1;
		private DataGridView dataGridView1;
		private System.Drawing.Printing.PrintDocument MyPrintDocument;
		private ButtonEx buttonSetup;
		private ButtonEx buttonPrint;
		private ButtonEx buttonExport;
		private ComboBoxEx combPresetGroupFrom;
		private RadioButtonEx radioPresetGroup;
		private RadioButtonEx radioAllLine;
		private ComboBoxEx combPresetGroupTo;
		/// <summary>
		/// True only when the preset group field is enabled and displayed in the setup; it gates
		/// the preset combos and the preset filter.
		/// </summary>
		private bool presetGroupFlag = false;
		private RadioButtonEx radioDeptNameSort;
		/// <summary>
		/// Cell index of the description inside each row, read by EditDataSort; 1 by default and 2
		/// for price zone reports.
		/// </summary>
		private int m_nDescTextIndex = 1;
		private GroupBoxEx groupPriceZone;
		private LabelTitleEx labelTitleEx1;
		private ComboBoxEx combPriceZone;
        private System.Windows.Forms.Button btnWaiteMsg;
        /// <summary>
        /// Maps the preset group names shown in the combos back to their numeric values; built in
        /// PluForm_Load and searched by GetPresetGroupID.
        /// </summary>
        private DataTable PresetGroupTable;

        #region MyPrintDocument_PrintPage
        /// <summary>
        /// Raised by MyPrintDocument once per page, both for Print and for the preview dialog;
        /// MyDataGridViewPrinter must already exist, and both paths call InitPrintDocument first.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			// DrawDataGridView returns true while rows remain, which asks the print system for
			// another page.
			if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics))
			{
				e.HasMorePages = true;
			}
		}
        #endregion

        #region InitData
        public PluForm()
		{
			//
			// Required for Windows Form Designer support
			// 
			InitializeComponent();
			// Runs after InitializeComponent, so the controls it walks over already exist.
			ResourceManage.ChangeControlText(Controls);
			Icon ico = null;
			try
			{
				// A missing or unreadable icon file is ignored, and the form keeps the icon set by
				// the designer.
				ico = new Icon(System.Windows.Forms.Application.StartupPath + "\\SLP-V.ico");
			}
			catch
			{
				ico = null;
			}
			if (ico != null)
			{
				Icon = ico;
			}
			// This preview control is never added to Controls; the form uses it only for its
			// printer check and its page orientation setting.
			previewControl1 = new PreviewControl();
		}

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

		#region [Windows Form Designer generated code]
		/// <summary>
		/// Designer layout. The Tag values "1" to "4" on the children of groupToal tie each filter
		/// control to its radio button, and ControlRadioButton reads them to enable one row at a
		/// time, so any new child of that group box needs a Tag too.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupControl = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioShowAll = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioInactive = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioActive = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.checkBoxIncludeNutrition = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.checkBoxIncludeIngredient = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioFirstLine = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioAllLine = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.combDeptGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.combGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.combDeptOnly = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.lblTo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblFrom = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.radioDeptGroup = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioDept = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioPluRange = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.combPresetGroupTo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTextTo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.combPresetGroupFrom = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonSelectTo = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextFrom = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.radioPresetGroup = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonSelectFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.checkBoxIncludeExtraMsg1 = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.groupSort = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioDeptNameSort = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioAlphabeSort = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioRecordSort = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupPriceZone = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.combPriceZone = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.btnWaiteMsg = new System.Windows.Forms.Button();
            this.groupControl.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupToal.SuspendLayout();
            this.groupSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupPriceZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupControl.Controls.Add(this.radioShowAll);
            this.groupControl.Controls.Add(this.radioInactive);
            this.groupControl.Controls.Add(this.radioActive);
            this.groupControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.groupControl.Location = new System.Drawing.Point(506, 99);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(229, 80);
            this.groupControl.TabIndex = 27;
            this.groupControl.TabStop = false;
            // 
            // radioShowAll
            // 
            this.radioShowAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioShowAll.Location = new System.Drawing.Point(6, 54);
            this.radioShowAll.Name = "radioShowAll";
            this.radioShowAll.Size = new System.Drawing.Size(217, 20);
            this.radioShowAll.TabIndex = 29;
            this.radioShowAll.Text = "Both";
            // 
            // radioInactive
            // 
            this.radioInactive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioInactive.Location = new System.Drawing.Point(6, 33);
            this.radioInactive.Name = "radioInactive";
            this.radioInactive.Size = new System.Drawing.Size(217, 20);
            this.radioInactive.TabIndex = 28;
            this.radioInactive.Text = "Inactive";
            // 
            // radioActive
            // 
            this.radioActive.Checked = true;
            this.radioActive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioActive.Location = new System.Drawing.Point(6, 12);
            this.radioActive.Name = "radioActive";
            this.radioActive.Size = new System.Drawing.Size(217, 20);
            this.radioActive.TabIndex = 27;
            this.radioActive.TabStop = true;
            this.radioActive.Text = "Active";
            // 
            // checkBoxIncludeNutrition
            // 
            this.checkBoxIncludeNutrition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxIncludeNutrition.Location = new System.Drawing.Point(506, 219);
            this.checkBoxIncludeNutrition.Name = "checkBoxIncludeNutrition";
            this.checkBoxIncludeNutrition.Size = new System.Drawing.Size(147, 20);
            this.checkBoxIncludeNutrition.TabIndex = 31;
            this.checkBoxIncludeNutrition.Text = "Include Nutrition";
            this.checkBoxIncludeNutrition.Visible = false;
            // 
            // checkBoxIncludeIngredient
            // 
            this.checkBoxIncludeIngredient.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxIncludeIngredient.Location = new System.Drawing.Point(506, 222);
            this.checkBoxIncludeIngredient.Name = "checkBoxIncludeIngredient";
            this.checkBoxIncludeIngredient.Size = new System.Drawing.Size(147, 20);
            this.checkBoxIncludeIngredient.TabIndex = 32;
            this.checkBoxIncludeIngredient.Text = "Include Ingredient";
            this.checkBoxIncludeIngredient.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.radioFirstLine);
            this.groupBox1.Controls.Add(this.radioAllLine);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.groupBox1.Location = new System.Drawing.Point(506, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 60);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            // 
            // radioFirstLine
            // 
            this.radioFirstLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioFirstLine.Location = new System.Drawing.Point(6, 34);
            this.radioFirstLine.Name = "radioFirstLine";
            this.radioFirstLine.Size = new System.Drawing.Size(217, 20);
            this.radioFirstLine.TabIndex = 32;
            this.radioFirstLine.Text = "Show 1st Line Only";
            // 
            // radioAllLine
            // 
            this.radioAllLine.Checked = true;
            this.radioAllLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAllLine.Location = new System.Drawing.Point(6, 12);
            this.radioAllLine.Name = "radioAllLine";
            this.radioAllLine.Size = new System.Drawing.Size(217, 20);
            this.radioAllLine.TabIndex = 31;
            this.radioAllLine.TabStop = true;
            this.radioAllLine.Text = "Show All Lines";
            // 
            // combDeptGroup
            // 
            this.combDeptGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDeptGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.combDeptGroup.Location = new System.Drawing.Point(133, 166);
            this.combDeptGroup.Name = "combDeptGroup";
            this.combDeptGroup.Size = new System.Drawing.Size(160, 23);
            this.combDeptGroup.TabIndex = 19;
            this.combDeptGroup.Tag = "3";
            // 
            // combGroup
            // 
            this.combGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.combGroup.Location = new System.Drawing.Point(322, 166);
            this.combGroup.Name = "combGroup";
            this.combGroup.Size = new System.Drawing.Size(160, 23);
            this.combGroup.TabIndex = 18;
            this.combGroup.Tag = "3";
            // 
            // combDeptOnly
            // 
            this.combDeptOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDeptOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.combDeptOnly.Location = new System.Drawing.Point(133, 103);
            this.combDeptOnly.Name = "combDeptOnly";
            this.combDeptOnly.Size = new System.Drawing.Size(160, 23);
            this.combDeptOnly.TabIndex = 16;
            this.combDeptOnly.Tag = "2";
            // 
            // lblTo
            // 
            this.lblTo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTo.Location = new System.Drawing.Point(322, 27);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(53, 14);
            this.lblTo.TabIndex = 13;
            this.lblTo.Tag = "1";
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblFrom.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblFrom.Location = new System.Drawing.Point(133, 27);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(53, 14);
            this.lblFrom.TabIndex = 12;
            this.lblFrom.Tag = "1";
            this.lblFrom.Text = "From";
            // 
            // radioDeptGroup
            // 
            this.radioDeptGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDeptGroup.Location = new System.Drawing.Point(8, 166);
            this.radioDeptGroup.Name = "radioDeptGroup";
            this.radioDeptGroup.Size = new System.Drawing.Size(120, 20);
            this.radioDeptGroup.TabIndex = 3;
            this.radioDeptGroup.Tag = "3";
            this.radioDeptGroup.Text = "Dept+Group";
            this.radioDeptGroup.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioDept
            // 
            this.radioDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDept.Location = new System.Drawing.Point(8, 103);
            this.radioDept.Name = "radioDept";
            this.radioDept.Size = new System.Drawing.Size(120, 20);
            this.radioDept.TabIndex = 2;
            this.radioDept.Tag = "2";
            this.radioDept.Text = "Department";
            this.radioDept.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioPluRange
            // 
            this.radioPluRange.Checked = true;
            this.radioPluRange.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioPluRange.Location = new System.Drawing.Point(8, 42);
            this.radioPluRange.Name = "radioPluRange";
            this.radioPluRange.Size = new System.Drawing.Size(87, 20);
            this.radioPluRange.TabIndex = 1;
            this.radioPluRange.TabStop = true;
            this.radioPluRange.Tag = "1";
            this.radioPluRange.Text = "PLU";
            this.radioPluRange.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // groupToal
            // 
            this.groupToal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupToal.Controls.Add(this.lblTo);
            this.groupToal.Controls.Add(this.combPresetGroupTo);
            this.groupToal.Controls.Add(this.lblFrom);
            this.groupToal.Controls.Add(this.numTextTo);
            this.groupToal.Controls.Add(this.combPresetGroupFrom);
            this.groupToal.Controls.Add(this.buttonSelectTo);
            this.groupToal.Controls.Add(this.numTextFrom);
            this.groupToal.Controls.Add(this.combGroup);
            this.groupToal.Controls.Add(this.radioPresetGroup);
            this.groupToal.Controls.Add(this.buttonSelectFrom);
            this.groupToal.Controls.Add(this.radioDeptGroup);
            this.groupToal.Controls.Add(this.combDeptGroup);
            this.groupToal.Controls.Add(this.radioDept);
            this.groupToal.Controls.Add(this.combDeptOnly);
            this.groupToal.Controls.Add(this.radioPluRange);
            this.groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.groupToal.Location = new System.Drawing.Point(8, 39);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new System.Drawing.Size(492, 282);
            this.groupToal.TabIndex = 9;
            this.groupToal.TabStop = false;
            // 
            // combPresetGroupTo
            // 
            this.combPresetGroupTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPresetGroupTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.combPresetGroupTo.Location = new System.Drawing.Point(322, 229);
            this.combPresetGroupTo.Name = "combPresetGroupTo";
            this.combPresetGroupTo.Size = new System.Drawing.Size(160, 23);
            this.combPresetGroupTo.TabIndex = 22;
            this.combPresetGroupTo.Tag = "4";
            // 
            // numTextTo
            // 
            this.numTextTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.numTextTo.Location = new System.Drawing.Point(322, 42);
            this.numTextTo.Name = "numTextTo";
            this.numTextTo.NumValue = 99999999;
            this.numTextTo.Size = new System.Drawing.Size(66, 22);
            this.numTextTo.TabIndex = 9;
            this.numTextTo.Tag = "1";
            // 
            // combPresetGroupFrom
            // 
            this.combPresetGroupFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPresetGroupFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.combPresetGroupFrom.Location = new System.Drawing.Point(133, 229);
            this.combPresetGroupFrom.Name = "combPresetGroupFrom";
            this.combPresetGroupFrom.Size = new System.Drawing.Size(160, 23);
            this.combPresetGroupFrom.TabIndex = 21;
            this.combPresetGroupFrom.Tag = "4";
            this.combPresetGroupFrom.SelectedIndexChanged += new System.EventHandler(this.combPresetGroupFrom_SelectedIndexChanged);
            // 
            // buttonSelectTo
            // 
            this.buttonSelectTo.BackImage = null;
            this.buttonSelectTo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntAdd
                | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntMessage
                | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntDelete;
            this.buttonSelectTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.buttonSelectTo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectTo.Image")));
            this.buttonSelectTo.Location = new System.Drawing.Point(394, 42);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectTo.TabIndex = 11;
            this.buttonSelectTo.Tag = "1";
            this.buttonSelectTo.Text = "Select...";
            this.buttonSelectTo.UseVisualStyleBackColor = false;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);
            // 
            // numTextFrom
            // 
            this.numTextFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.numTextFrom.Location = new System.Drawing.Point(133, 42);
            this.numTextFrom.Name = "numTextFrom";
            this.numTextFrom.NumValue = 1;
            this.numTextFrom.Size = new System.Drawing.Size(66, 22);
            this.numTextFrom.TabIndex = 8;
            this.numTextFrom.Tag = "1";
            // 
            // radioPresetGroup
            // 
            this.radioPresetGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioPresetGroup.Location = new System.Drawing.Point(8, 229);
            this.radioPresetGroup.Name = "radioPresetGroup";
            this.radioPresetGroup.Size = new System.Drawing.Size(120, 20);
            this.radioPresetGroup.TabIndex = 20;
            this.radioPresetGroup.Tag = "4";
            this.radioPresetGroup.Text = "Preset Group";
            this.radioPresetGroup.CheckedChanged += new System.EventHandler(this.radioPresetGroup_CheckedChanged);
            // 
            // buttonSelectFrom
            // 
            this.buttonSelectFrom.BackImage = null;
            this.buttonSelectFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntAdd
                | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntMessage
                | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntDelete;
            this.buttonSelectFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.buttonSelectFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFrom.Image")));
            this.buttonSelectFrom.Location = new System.Drawing.Point(205, 42);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectFrom.TabIndex = 10;
            this.buttonSelectFrom.Tag = "1";
            this.buttonSelectFrom.Text = "Select...";
            this.buttonSelectFrom.UseVisualStyleBackColor = false;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);
            // 
            // checkBoxIncludeExtraMsg1
            // 
            this.checkBoxIncludeExtraMsg1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxIncludeExtraMsg1.Location = new System.Drawing.Point(506, 194);
            this.checkBoxIncludeExtraMsg1.Name = "checkBoxIncludeExtraMsg1";
            this.checkBoxIncludeExtraMsg1.Size = new System.Drawing.Size(147, 20);
            this.checkBoxIncludeExtraMsg1.TabIndex = 35;
            this.checkBoxIncludeExtraMsg1.Text = "Include Extra Message #1";
            this.checkBoxIncludeExtraMsg1.Visible = false;
            // 
            // groupSort
            // 
            this.groupSort.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupSort.Controls.Add(this.radioDeptNameSort);
            this.groupSort.Controls.Add(this.radioAlphabeSort);
            this.groupSort.Controls.Add(this.radioRecordSort);
            this.groupSort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.groupSort.Location = new System.Drawing.Point(506, 178);
            this.groupSort.Name = "groupSort";
            this.groupSort.Size = new System.Drawing.Size(229, 100);
            this.groupSort.TabIndex = 37;
            this.groupSort.TabStop = false;
            // 
            // radioDeptNameSort
            // 
            this.radioDeptNameSort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDeptNameSort.Location = new System.Drawing.Point(6, 54);
            this.radioDeptNameSort.Name = "radioDeptNameSort";
            this.radioDeptNameSort.Size = new System.Drawing.Size(217, 35);
            this.radioDeptNameSort.TabIndex = 2;
            this.radioDeptNameSort.Text = "Sort Alphabetically by Department Name";
            this.radioDeptNameSort.CheckedChanged += new System.EventHandler(this.radioDeptNameSort_CheckedChanged);
            // 
            // radioAlphabeSort
            // 
            this.radioAlphabeSort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAlphabeSort.Location = new System.Drawing.Point(6, 33);
            this.radioAlphabeSort.Name = "radioAlphabeSort";
            this.radioAlphabeSort.Size = new System.Drawing.Size(217, 20);
            this.radioAlphabeSort.TabIndex = 1;
            this.radioAlphabeSort.Text = "Sort Alphabetically";
            // 
            // radioRecordSort
            // 
            this.radioRecordSort.Checked = true;
            this.radioRecordSort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioRecordSort.Location = new System.Drawing.Point(6, 12);
            this.radioRecordSort.Name = "radioRecordSort";
            this.radioRecordSort.Size = new System.Drawing.Size(217, 20);
            this.radioRecordSort.TabIndex = 0;
            this.radioRecordSort.TabStop = true;
            this.radioRecordSort.Text = "Sort by Record Number";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.dataGridView1.Location = new System.Drawing.Point(438, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(139, 31);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.Visible = false;
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // buttonPreview
            // 
            this.buttonPreview.BackImage = null;
            this.buttonPreview.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntPayment;
            this.buttonPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.buttonPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreview.Image")));
            this.buttonPreview.Location = new System.Drawing.Point(76, 5);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(62, 30);
            this.buttonPreview.TabIndex = 22;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreiviw_Click);
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntStore;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 49;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntReceive;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(212, 5);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 48;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.bntTally;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.Location = new System.Drawing.Point(144, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 22;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // groupPriceZone
            // 
            this.groupPriceZone.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupPriceZone.Controls.Add(this.combPriceZone);
            this.groupPriceZone.Controls.Add(this.labelTitleEx1);
            this.groupPriceZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.groupPriceZone.Location = new System.Drawing.Point(8, 327);
            this.groupPriceZone.Name = "groupPriceZone";
            this.groupPriceZone.Size = new System.Drawing.Size(492, 60);
            this.groupPriceZone.TabIndex = 34;
            this.groupPriceZone.TabStop = false;
            // 
            // combPriceZone
            // 
            this.combPriceZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPriceZone.DropDownWidth = 160;
            this.combPriceZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.combPriceZone.Location = new System.Drawing.Point(133, 20);
            this.combPriceZone.MaxDropDownItems = 20;
            this.combPriceZone.Name = "combPriceZone";
            this.combPriceZone.Size = new System.Drawing.Size(160, 23);
            this.combPriceZone.TabIndex = 23;
            this.combPriceZone.Tag = "";
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.Location = new System.Drawing.Point(9, 20);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(119, 29);
            this.labelTitleEx1.TabIndex = 23;
            this.labelTitleEx1.Tag = "1";
            this.labelTitleEx1.Text = "Price Zone";
            this.labelTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWaiteMsg
            // 
            this.btnWaiteMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.btnWaiteMsg.Location = new System.Drawing.Point(105, 311);
            this.btnWaiteMsg.Name = "button1";
            this.btnWaiteMsg.Size = new System.Drawing.Size(244, 51);
            this.btnWaiteMsg.TabIndex = 50;
            this.btnWaiteMsg.Text = "WaitMessage";
            this.btnWaiteMsg.Visible = false;
            // 
            // PluForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.btnWaiteMsg);
            this.Controls.Add(this.groupPriceZone);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupSort);
            this.Controls.Add(this.checkBoxIncludeExtraMsg1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxIncludeIngredient);
            this.Controls.Add(this.checkBoxIncludeNutrition);
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.groupToal);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PluForm";
            this.ShowInTaskbar = false;
            this.Text = "PluForm";
            this.Load += new System.EventHandler(this.PluForm_Load);
            this.Shown += new System.EventHandler(this.PluForm_Shown);
            this.groupControl.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupToal.ResumeLayout(false);
            this.groupSort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupPriceZone.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
		/// <summary>
		/// Runs once before the form is first shown and sets it up from m_Type and the scale setup:
		/// it fills the filter combos, builds the preset group list, hides options that do not
		/// apply and shrinks the filter box to the rows in use.
		/// </summary>
		private void PluForm_Load(object sender, EventArgs e)
		{
			if (Utils.SlpUtils.IsCPSWHO)
			{
				SetupCPSWHOForm();
			}

			// The window caption is the enum name of the report kind.
			Text = m_Type.ToString();

			ReportUtil.FillMsgComb(m_SlpClient, combDeptGroup, SlpDataTableId.MESSAGE_DEPT, true);
			ReportUtil.FillMsgComb(m_SlpClient, combDeptOnly, SlpDataTableId.MESSAGE_DEPT, true);
			ReportUtil.FillMsgComb(m_SlpClient, combGroup, SlpDataTableId.MESSAGE_GROUP, true);
			// The preset combos are refilled from empty on every load, so the table, the From list
			// and the To list start out in step.
			combPresetGroupFrom.Items.Clear();
			combPresetGroupTo.Items.Clear();
			presetGroupFlag = false;
			SlpField presetGroupField = SlpClient.m_Setup.m_aPluFields.GetSlpField((ushort)PluDb.PluField.PLU_PRESET_GROUP);
			if (presetGroupField != null && presetGroupField.m_bIsEnabled && presetGroupField.m_bIsDisplay)
			{
				presetGroupFlag = true;
			}
			if (presetGroupFlag)
			{
				// Row 0 is the "All" entry with ID 0, so choosing it in both combos sends 0 as the
				// preset range.
				PresetGroupTable=new DataTable();
				PresetGroupTable.Columns.Add("ID",typeof(int));
				PresetGroupTable.Columns.Add("DATA",typeof(string));
				DataRow presetrow = PresetGroupTable.NewRow();
				presetrow[(int)PresetGroupTablerow.ID] = 0;
				presetrow[(int)PresetGroupTablerow.DATA] = ResourceManage.GetString("All");
				combPresetGroupFrom.Items.Add(presetrow[(int)PresetGroupTablerow.DATA]);
				combPresetGroupTo.Items.Add(presetrow[(int)PresetGroupTablerow.DATA]);
				PresetGroupTable.Rows.Add(presetrow);
				//在资料档中有摆放代号
				foreach (SlpFieldValue presetgroup in SlpClient.m_Setup.m_aPluFields.GetSlpField((ushort)PluDb.PluField.PLU_PRESET_GROUP).m_aValues)
				{
					presetrow = PresetGroupTable.NewRow();
					// A preset value of 0 is reserved for the "All" row, so it is not added to the
					// combos. An empty row is still added to the table, so table rows and combo
					// items no longer share indexes; lookups must go by name.
					if (presetgroup.m_nValue!=0)
					{
						presetrow[(int)PresetGroupTablerow.ID] = presetgroup.m_nValue;
						presetrow[(int)PresetGroupTablerow.DATA] = presetgroup.m_sName.ToString();
						combPresetGroupFrom.Items.Add(presetrow[(int)PresetGroupTablerow.DATA]);
						combPresetGroupTo.Items.Add(presetrow[(int)PresetGroupTablerow.DATA]);
					}
					PresetGroupTable.Rows.Add(presetrow);
				}
				// Setting From raises its SelectedIndexChanged handler, which copies the index to
				// To; both start on "All".
				combPresetGroupFrom.SelectedIndex = 0;
				combPresetGroupTo.SelectedIndex = 0;
			}

			if (m_Type == RptPluType.PriceZone)
			{
				// In price zone reports the description sits in column 2, not column 1, and the
				// alphabetical sort reads this index.
				m_nDescTextIndex = 2;
			}

			// The department name sort is offered only for the PLU list and the Pricer EAN code
			// report.
			if (m_Type != RptPluType.PLU && m_Type != RptPluType.PricerEANCode)
			{
				this.radioDeptNameSort.Visible = false;
				// Removes the space left by the hidden sort option so the group box has no empty
				// gap.
				this.groupSort.Height -= this.radioDeptNameSort.Height + 5;
			}

			// Enables only the filter row of the radio checked by default, the item number range.
			ControlRadioButton();
			_total = CreateGenerator(m_Type);
			// The generator's landscape flag is copied to the preview control before it applies
			// its page settings.
			previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();
			previewControl1.PageSettingSetup();
			
			// In the lite version the status filter is fixed to both, and each department filter
			// is enabled only when the client supports its message table.
			if (SlpApp.theApp.m_bIsLiteVersion)
			{
				radioShowAll.Checked = true;
				radioDept.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.MESSAGE_DEPT);
				radioDeptGroup.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.MESSAGE_GROUP);
			}
			// Sets the print dialog options and the report title, which depends on m_Type and so
			// cannot be chosen in the constructor, before the caller has set it.
			SetupThePrinting();

			// The price zone box stays visible only when Utils.SlpUtils.EnableSlpVFunc is set, the
			// report is a PLU list or Pricer EAN code, and price zones are enabled in the general
			// settings; otherwise it is hidden and GenerateReportXml ignores it.
			if (Utils.SlpUtils.EnableSlpVFunc)
			{
				if (m_Type == RptPluType.PLU || m_Type == RptPluType.PricerEANCode)
				{
					if (SlpApp.theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled)
					{
						// Entries follow the order of m_aPriceZones after this first entry, which
						// GenerateReportXml relies on when it maps the combo index back to a zone.
						combPriceZone.Items.Add(ResourceManage.GetString("Default"));
						foreach (SlpFieldValue zone in SlpApp.theApp.theSetup.m_GeneralSettings.m_aPriceZones)
						{
							combPriceZone.Items.Add(zone.m_sName);
						}
						combPriceZone.SelectedIndex = 0;
					}
					else
					{
						groupPriceZone.Visible = false;
					}
				}
				else
				{
					groupPriceZone.Visible = false;
				}
			}
			else
			{
				groupPriceZone.Visible = false;
			}

			// The filter box is cut at the top of the first unused row, so those rows fall outside
			// it. Without preset groups the cut is at the preset row: with Top 229 the box height
			// becomes 229, its bottom 268 and the price zone box top 274. On CPSWHO, where
			// SetupCPSWHOForm hides the department rows, the cut is at the department row and the
			// price zone box keeps its designer position.
			if (!presetGroupFlag)
			{
				if (Utils.SlpUtils.IsCPSWHO)
				{
					this.groupToal.Height = radioDept.Top;
				}
				else
				{
					this.groupToal.Height = radioPresetGroup.Top;
					this.groupPriceZone.Top = this.groupToal.Bottom + 6;
				}
			}
			else
			{
				// With preset groups on CPSWHO, the preset row moves up to the department row at y
				// 103 and the box is cut at the Dept+Group row at y 166, so only the item number
				// and preset rows stay inside.
				if (Utils.SlpUtils.IsCPSWHO)
				{
					this.groupToal.Height = radioDeptGroup.Top;
					this.radioPresetGroup.Top = this.radioDept.Top;
					this.combPresetGroupFrom.Top = this.radioDept.Top;
					this.combPresetGroupTo.Top = this.radioDept.Top;
					this.radioDept.Visible = false;
					this.combDeptOnly.Visible = false;
				}
			}
		}

		/// <summary>
		/// Adapts the layout for CPSWHO. The line, status and sort options are hidden with the
		/// status forced to both, and the department radios are hidden. The filter box grows by 100
		/// pixels and the To column moves 50 pixels right while both preset combos widen by 50, so
		/// the From combo ends at x 343 and the To combo starts at x 372.
		/// </summary>
		private void SetupCPSWHOForm()
		{
			groupBox1.Visible = false;
			groupControl.Visible = false;
			radioShowAll.Checked = true;
			groupSort.Visible = false;
			radioDept.Visible = false;
			radioDeptGroup.Visible = false;
			groupToal.Size = new Size(groupToal.Size.Width + 100, groupToal.Size.Height);
			lblTo.Location = new Point(lblTo.Location.X + 50, lblTo.Location.Y);
			numTextTo.Location = new Point(numTextTo.Location.X + 50, numTextTo.Location.Y);
			buttonSelectTo.Location = new Point(buttonSelectTo.Location.X + 50, buttonSelectTo.Location.Y);
			combPresetGroupTo.Location = new Point(combPresetGroupTo.Location.X + 50, combPresetGroupTo.Location.Y);
			combPresetGroupFrom.Size = new Size(combPresetGroupFrom.Size.Width + 50, combPresetGroupFrom.Size.Height);
			combPresetGroupTo.Size = new Size(combPresetGroupTo.Size.Width + 50, combPresetGroupTo.Size.Height);
		}

		#endregion

		#region Get Form Data
		/// <summary>
		/// Opens the PLU record picker seeded with the current From number; when the picker does
		/// not return ERR_OK, the field keeps its value.
		/// </summary>
		private void buttonSelectFrom_Click(object sender, EventArgs e)
		{
			int nRecNo = numTextFrom.NumValue;
			if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.TABLE_PLU, nRecNo, out nRecNo) !=
				SlpErrCode.ERR_OK)
			{
				return;
			}
			numTextFrom.NumValue = nRecNo;
		}

		/// <summary>
		/// Same as the From picker, for the upper bound of the range.
		/// </summary>
		private void buttonSelectTo_Click(object sender, EventArgs e)
		{
			int nRecNo = numTextTo.NumValue;
			if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.TABLE_PLU, nRecNo, out nRecNo) !=
				SlpErrCode.ERR_OK)
			{
				return;
			}
			numTextTo.NumValue = nRecNo;
		}
		#endregion

		#region Set Report Format
		/// <summary>
		/// Maps the checked filter radio to its Tag value; with none checked the tag stays empty
		/// and only the radio buttons remain enabled.
		/// </summary>
		private void ControlRadioButton()
		{
			string controlTag = "";
			if (radioPluRange.Checked)
			{
				controlTag = "1";
			}
			if (radioDept.Checked)
			{
				controlTag = "2";
			}
			if (radioDeptGroup.Checked)
			{
				controlTag = "3";
			}
			if (radioPresetGroup.Checked)
			{
				controlTag = "4";
			}

			foreach (Control control in groupToal.Controls)
			{
				// Controls whose Tag matches the chosen filter are enabled, along with every radio
				// button, so the user can still switch filters. Every child of groupToal needs a
				// non-null Tag and a name at least five characters long, or this line throws.
				if (control.Tag.ToString() == controlTag || control.Name.Substring(0, 5) == "radio")
				{
					control.Enabled = true;
				}
				else
				{
					control.Enabled = false;
				}
			}

			// Sorting by department name is only offered with the item number range filter, so
			// choosing another filter falls back to alphabetical sorting.
			if (!radioPluRange.Checked && radioDeptNameSort.Checked)
			{
				this.radioAlphabeSort.Checked = true;
			}
		}

		/// <summary>
		/// Shared by three filter radios. CheckedChanged fires for the radio being cleared as well
		/// as for the one being set, so this runs twice per switch; the result depends only on the
		/// final state.
		/// </summary>
		private void radio_CheckedChanged(object sender, EventArgs e)
		{
			ControlRadioButton();
		}
		#endregion

		#region Preview and Print

		#region Events
		/// <summary>
		/// Generates the report and opens a print preview of it. A null aTotalRecords means
		/// generation failed and its error has already been shown.
		/// </summary>
		private void buttonPreiviw_Click(object sender, EventArgs e)
		{
			GenerateReportXml();
			if (aTotalRecords == null)
			{
				return;
			}
			// The static Table.isDrawLine flag is raised before the grid and preview are built,
			// and lowered after the modal preview dialog returns; the Print path does not set it.
			Table.isDrawLine = true;
			if (aTotalRecords.Count > 0)
			{
				if (!previewControl1.PrinterExist())
				{
					MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
					return;
				}
				InitDataGridView(m_aFieldNameList, aTotalRecords);
				InitPreview();
			}
			else
			{
				MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
			}
			Table.isDrawLine = false;
		}

		/// <summary>
		/// Generates the report and sends it straight to the printer in MyPrintDocument's settings,
		/// which Print Setup may have changed, with no dialog in between.
		/// </summary>
		private void buttonPrint_Click(object sender, EventArgs e)
		{
			GenerateReportXml();
			if (aTotalRecords == null)
			{
				return;
			}
			if (aTotalRecords.Count > 0)
			{
				if (!previewControl1.PrinterExist())
				{
					MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
					return;
				}
				InitDataGridView(m_aFieldNameList, aTotalRecords);
				InitPrintDocument();
				// Print raises PrintPage until MyPrintDocument_PrintPage stops setting
				// HasMorePages.
				MyPrintDocument.Print();
			}

			else
			{
				MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
			}
		}

		/// <summary>
		/// Fills the shared report fields from the current control state. A fresh generator gets
		/// the line, price zone, status, sort and filter settings and returns the rows, which may
		/// then be reordered. Only one filter radio can be checked, so only one filter block sets
		/// strCondition, and the preset block runs only when preset groups are in use.
		/// </summary>
		private void GenerateReportXml()
		{
			string strCondition = "";
            // Toggles the wait message on. The call at the end toggles it off again, so the two
            // calls must stay paired, including when an exception is caught.
            btnControl();
            try
			{
				// A new generator on each run keeps filter values from an earlier run from
				// carrying over.
				_total = CreateGenerator(m_Type);
                if (radioAllLine.Checked)
				{
					_total.IfOnlyFirstLine = false;
				}
				else
				{
					_total.IfOnlyFirstLine = true;
				}

					// Zone 0 means default prices; it is overwritten only when the box is visible
					// and a zone is chosen.
					_total.m_nPriceZone = 0;
					m_sZoneTitle = String.Empty;
					if (groupPriceZone.Visible && combPriceZone.SelectedIndex > 0)
					{
						// Index 0 of the combo is "Default", so the zone list index is one less
						// than the combo index.
						SlpFieldValue zone = (SlpFieldValue)SlpApp.theApp.theSetup.m_GeneralSettings.m_aPriceZones[combPriceZone.SelectedIndex - 1];
						_total.m_nPriceZone = zone.m_nValue;
						m_sZoneTitle = " (" + ResourceManage.GetString("Plu Price Zone") + ": " + zone.m_sName + ")";
					}

				string ActiveTitle = "";
                if (radioActive.Checked)
				{
					// ActiveFlag is 0 for active only, 1 for inactive only and 2 for both.
					_total.ActiveFlag = 0;
					ActiveTitle = radioActive.Text;
				}
                else if (radioInactive.Checked)
				{
					_total.ActiveFlag = 1;
					ActiveTitle = radioInactive.Text;
				}
				else
				{
					_total.ActiveFlag = 2;
					ActiveTitle = radioShowAll.Text;
				}

				_total.IsSortByDeptName = this.radioDeptNameSort.Checked;
                if (radioPluRange.Checked)
				{
					_total.StartPluNo = numTextFrom.NumValue;
					_total.EndPluNo = numTextTo.NumValue;
					strCondition = ResourceManage.GetString("PLU:") +
						numTextFrom.NumValue.ToString() + " - " + numTextTo.NumValue.ToString() +
						"       " + ResourceManage.GetString("Status:") + ActiveTitle;
				}

                if (radioDept.Checked)
				{
					// The department combo shows description text, so the number is looked up from
					// that text; start and end are the same, giving a one-department range.
					_total.StartDeptNo = ReportUtil.GetMsgNoByDescText(m_SlpClient, SlpDataTableId.MESSAGE_DEPT, combDeptOnly.Text);
					_total.EndDeptNo = _total.StartDeptNo;
					strCondition = ResourceManage.GetString("Dept:") + combDeptOnly.Text;
				}

                if (radioDeptGroup.Checked)
				{
					_total.StartDeptNo = ReportUtil.GetMsgNoByDescText(m_SlpClient, SlpDataTableId.MESSAGE_DEPT, combDeptGroup.Text);
					_total.EndDeptNo = _total.StartDeptNo;
					_total.StartGroupNo = ReportUtil.GetMsgNoByDescText(m_SlpClient, SlpDataTableId.MESSAGE_GROUP, combGroup.Text);
					_total.EndGroupNo = _total.StartGroupNo;
					strCondition = ResourceManage.GetString("Dept&Group:") + combDeptGroup.Text + " & " + combGroup.Text;
				}
				if (this.presetGroupFlag && radioPresetGroup.Checked)
				{
					// Both ends are looked up by name in PresetGroupTable, and "All" gives 0. They
					// are passed on in whatever order the user chose.
					_total.StartPresetGroupNo = GetPresetGroupID(combPresetGroupFrom.Text);
					_total.EndPresetGroupNo = GetPresetGroupID(combPresetGroupTo.Text);
                    // The same From and To entry gives a single group name in the title instead of
                    // a range.
                    if (combPresetGroupFrom.SelectedIndex == combPresetGroupTo.SelectedIndex)
					{
						strCondition = ResourceManage.GetString("Preset Group:") + combPresetGroupFrom.Text;
					}
					else
					{                        
						strCondition = ResourceManage.GetString("Preset Group:") + String.Format(ResourceManage.GetString("From {0} to {1}"), combPresetGroupFrom.Text, combPresetGroupTo.Text);
					}
				}
				// A generator exception is caught below, and aTotalRecords is then set to null.
				aTotalRecords = _total.GetData();

				// Sorting is done here on the returned row lists; with the record number sort
				// checked, the generator's order is kept.
				if (radioAlphabeSort.Checked)
				{
					EditDataSort(ref aTotalRecords);
				}
				else if (this.radioDeptNameSort.Checked)
				{
					EditDataSortByDeptName(ref aTotalRecords);
					// The placeholder is left in the condition text for the grid printer, which is
					// given the department name column as its header index.
					strCondition += "       " + ResourceManage.GetString("Dept:") + "<ReplaceDeptName>";
				}

				strCondition += "\t" + ResourceManage.GetString("Count:") + aTotalRecords.Count.ToString();

				ArrayList aFieldNameList = _total.GetDisplayFieldNames();

				m_aFieldNameList = aFieldNameList;
				m_sCondition = strCondition;
			}
			catch (Exception ex)
			{
				// Logs the exception and shows a generic report error before aTotalRecords is
				// cleared.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.REPORT_ERROR);
				aTotalRecords = null;
			}
            btnControl();
        }

		/// <summary>
		/// Maps the report kind to a generator. PriceZone, ProfitTotal and PricerEANCode are
		/// returned as PluGenerator, so they derive from it. Any other kind gives null.
		/// </summary>
		PluGenerator CreateGenerator(RptPluType type)
		{
			switch (type)
			{
				case RptPluType.PLU:
					return new SlpClientTools.PluGenerator(m_SlpClient);
				case RptPluType.PriceZone:
					return new SlpClientTools.PriceZone(m_SlpClient);
				case RptPluType.Profit:
					return new SlpClientTools.ProfitTotal(m_SlpClient);
                case RptPluType.PricerEANCode:
                    return new SlpClientTools.PricerEANCode(m_SlpClient);
				default:
					return null;
			}
		}
		#endregion

		#region Set Print Setup
		/// <summary>
		/// Lets the user pick a printer. On OK, both the printer and its default page settings are
		/// stored on MyPrintDocument and used by later prints and previews, though
		/// InitPrintDocument still resets the margins.
		/// </summary>
		private void buttonSetup_Click(object sender, EventArgs e)
		{
			if (MyPrintDialog.ShowDialog() == DialogResult.OK)
			{
				MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
				MyPrintDocument.DefaultPageSettings =
					MyPrintDialog.PrinterSettings.DefaultPageSettings;
			}
		}
		#endregion

		#region Sort
		/// <summary>
		/// Reorders the rows by the description cell at m_nDescTextIndex with a repeated minimum
		/// search, which costs about n squared comparisons, then hands a new list back through the
		/// ref parameter.
		/// </summary>
		private void EditDataSort(ref ArrayList alSort)
		{
			ArrayList alNew = new ArrayList();
			ArrayList alTemp = new ArrayList();
			int total = alSort.Count;
			for (int i = 0; i < total; i++)
			{
				// Selection sort: each pass takes the smallest remaining row by description and
				// moves it to alNew. A description that is empty sorts after any non-empty one.
				alTemp = (ArrayList)alSort[0];
				for (int j = 1; j < alSort.Count; j++)
				{
					ArrayList ali = (ArrayList)alSort[j];
					string strTemp = alTemp[m_nDescTextIndex].ToString();
					string stri = ali[m_nDescTextIndex].ToString();

					if (string.IsNullOrEmpty(strTemp) && !string.IsNullOrEmpty(stri))
					{
						alTemp = ali;
						continue;
					}

					// When one string is a prefix of the other, the shorter wins: "App" against
					// "Apple" compares three equal characters, and at x = 2 the longer "Apple"
					// gives way to "App". Equal strings keep the earlier row, so ties stay in
					// their original order. A non-empty best against an empty candidate gives clen
					// 0, so the loop does not run and the best is kept.
					int clen = strTemp.Length;
					if (strTemp.Length > stri.Length)
						clen = stri.Length;

					for (int x = 0; x < clen; x++)
					{
						// Compares character codes one by one, so the order is by ordinal code
						// value rather than culture. For example "Zebra" sorts before "apple"
						// because 'Z' is 90 and 'a' is 97.
						int iTemp = Convert.ToInt32(strTemp[x]);
						int ii = Convert.ToInt32(stri[x]);

						if (iTemp > ii)
						{
							alTemp = ali;
							break;
						}
						else if (iTemp < ii)
						{
							break;
						}
						else if (x == clen - 1)
						{
							if (strTemp.Length > stri.Length)
								alTemp = ali;
							break;
						}
					}
				}
				alNew.Add(alTemp);

				if (m_Type == RptPluType.PriceZone)
				{
					int nextIndex = alSort.IndexOf(alTemp) + 1;
					ArrayList tempAL = new ArrayList();
					while (alSort.Count > nextIndex)
					{
						// A row whose first cell is empty belongs to the price zone row above it,
						// so those continuation rows are moved along with their head row and keep
						// their place directly under it.
						if (!string.IsNullOrEmpty((((ArrayList)alSort[nextIndex])[0]).ToString()))
						{
							break;
						}
						alNew.Add((ArrayList)alSort[nextIndex]);
						tempAL.Add((ArrayList)alSort[nextIndex]);
						nextIndex++;
					}
					foreach (ArrayList temp in tempAL)
					{
						alSort.Remove(temp);
						// Each continuation row moved here is also removed from alSort, so the
						// outer counter is advanced once per row to keep the pass count equal to
						// the rows left.
						i++;
					}
				}
				// ArrayList.Remove matches by Equals, which for ArrayList rows is reference
				// identity, so exactly the chosen row object is taken out.
				alSort.Remove(alTemp);
			}
			// The caller's reference now points at the sorted list.
			alSort = alNew;
		}

		/// <summary>
		/// Uses the same minimum search as EditDataSort, keyed on the generator's department name
		/// and number cells. The number cell must hold a boxed int or the cast throws, which
		/// GenerateReportXml catches as a report error.
		/// </summary>
		private void EditDataSortByDeptName(ref ArrayList alSort)
		{
			ArrayList alNew = new ArrayList();
			ArrayList alTemp = new ArrayList();
			int total = alSort.Count;
			for (int i = 0; i < total; i++)
			{
				// Selection sort by department name, with ties broken by department number. A row
				// with number 0 sorts after rows with a non-zero number, and an empty name sorts
				// after any non-empty name.
				alTemp = (ArrayList)alSort[0];
				for (int j = 1; j < alSort.Count; j++)
				{
					ArrayList ali = (ArrayList)alSort[j];
					int deptTemp = (int)alTemp[_total.DeptNoIndexForSort];
					int deptI = (int)ali[_total.DeptNoIndexForSort];
					string strTemp = alTemp[_total.DeptNameIndexForSort].ToString();
					string stri = ali[_total.DeptNameIndexForSort].ToString();

					if (string.IsNullOrEmpty(strTemp) && !string.IsNullOrEmpty(stri))
					{
						alTemp = ali;
						continue;
					}
					else if (strTemp.CompareTo(stri) == 0)
					{
						// The names are equal here: CompareTo only tests equality, and different
						// names are ordered by character code in the else branch. For two rows
						// named "Bakery" with numbers 7 and 3, the row with 3 is chosen first.
						if (deptTemp == 0 && deptI != 0)
						{
							alTemp = ali;
							continue;
						}
						else if (deptTemp != 0 && deptI != 0 && deptTemp > deptI)
						{
							alTemp = ali;
							continue;
						}
					}
					else
					{
                        // Same ordinal comparison as EditDataSort, including the rule that a
                        // shorter prefix sorts first.
                        int clen = strTemp.Length;
                        if (strTemp.Length > stri.Length)
                            clen = stri.Length;

                        for (int x = 0; x < clen; x++)
                        {
                            int iTemp = Convert.ToInt32(strTemp[x]);
                            int ii = Convert.ToInt32(stri[x]);

                            if (iTemp > ii)
                            {
                                alTemp = ali;
                                break;
                            }
                            else if (iTemp < ii)
                            {
                                break;
                            }
                            else if (x == clen - 1)
                            {
                                if (strTemp.Length > stri.Length)
                                    alTemp = ali;
                                break;
                            }
                        }
					}
				}
				alNew.Add(alTemp);
				alSort.Remove(alTemp);
			}
			alSort = alNew;
		}
		#endregion

		#region Init PreviewDialog
		/// <summary>
		/// Turns the title list and row lists into a DataTable bound to the hidden grid that the
		/// printer draws. A title equal to the localized "Image" gives an Image-typed column, and
		/// in Pricer EAN reports the localized "Item ID" title marks the bar code column.
		/// </summary>
		private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
		{
			DataTable dt = new DataTable();

			for (int i = 0; i < m_aTitleList.Count; i++)
			{
				DataColumn col;
				if (m_aTitleList[i].ToString().CompareTo(ResourceManage.GetString("Image")) == 0)
				{
					col = new DataColumn(m_aTitleList[i].ToString(), typeof(Image));
					m_nImageCol = i;
				}
				else
				{
					col = new DataColumn(m_aTitleList[i].ToString(), typeof(string));
					if (m_Type == RptPluType.PricerEANCode && m_aTitleList[i].ToString().CompareTo(ResourceManage.GetString("Item ID")) == 0)
					{
						m_nBarCodeCol = i;
					}
				}
				dt.Columns.Add(col);
			}

			foreach (ArrayList al in m_aDataList)
			{
				DataRow row = dt.NewRow();
				for (int j = 0; j < al.Count; j++)
				{
					// For image data cells, picture bytes become an Image, or null when they
					// cannot be read. An mp4 entry becomes an Image from its Body bytes when
					// present. Other kinds are stored as their Body text.
					if (al[j] is ImagedataInfo)
					{
						if (((ImagedataInfo)al[j]).Hedder == ImageInfoHedder.Image)
						{
							byte[] image = (byte[])((ImagedataInfo)al[j]).Body;
							Image img = GetImageFromBytes(image);
							row[j] = img;
						}
						else if (((ImagedataInfo)al[j]).Hedder == ImageInfoHedder.mp4)
						{
							if (((ImagedataInfo)al[j]).Body != null)
							{
								byte[] image = (byte[])((ImagedataInfo)al[j]).Body;
								Image img = GetImageFromBytes(image);
								row[j] = img;
							}
							else
							{
								row[j] = null;
							}
						}
						else
						{
							if (((ImagedataInfo)al[j]).Body != null)
								row[j] = ((ImagedataInfo)al[j]).Body.ToString();
							else
								row[j] = null;
						}
					}
					else
					{
						// Image columns are left unset for values that are not image data, so the
						// DataTable does not get a string in an Image-typed column.
						if (dt.Columns[j].DataType != typeof(Image))
						{
							row[j] = al[j].ToString();
						}
					}
				}
				dt.Rows.Add(row);
			}
			dataGridView1.DataSource = dt;

			// Reads Rows[0], so at least one row is needed; both callers get here only when
			// aTotalRecords is not empty. An empty or null first cell also makes the conversion
			// throw, so that column is left-aligned.
			for (int j = 0; j < dataGridView1.Columns.Count; j++)
			{
				try
				{
					// Only the first row decides each column's alignment. A column is
					// right-aligned when its first value parses as a number; otherwise the
					// conversion throws and the column is left-aligned.
					Convert.ToDouble(dataGridView1.Rows[0].Cells[j].Value.ToString());
					dataGridView1.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
				catch
				{
					dataGridView1.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				}
				// The department number and name columns exist only to drive sorting and the page
				// header breaks, so they are hidden from the printed grid.
				if (_total.DeptNoIndexForSort >= 0 && dataGridView1.Columns.Count > _total.DeptNoIndexForSort)
					dataGridView1.Columns[_total.DeptNoIndexForSort].Visible = false;
				if (_total.DeptNameIndexForSort >= 0 && dataGridView1.Columns.Count > _total.DeptNameIndexForSort)
					dataGridView1.Columns[_total.DeptNameIndexForSort].Visible = false;
			}
		}

		/// <summary>
		/// Decodes image bytes into an Image; null bytes or unreadable data throw inside the try
		/// and give null instead.
		/// </summary>
		private Image GetImageFromBytes(Byte[] bytes)
		{
			MemoryStream stream = null;
			try
			{
				// Closing the stream after Image.FromStream is only reliable for some formats; the
				// image returned here keeps a reference to the closed stream.
				stream = new MemoryStream(bytes);
				return Image.FromStream(stream);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		/// <summary>
		/// Builds the print document state and shows it in a maximized, modal preview at 100
		/// percent zoom; the dialog renders pages by raising the same PrintPage handler used for
		/// printing.
		/// </summary>
		private void InitPreview()
		{
			InitPrintDocument();
			PrintPreviewDialog PrintPreview = new PrintPreviewDialog();

			PrintPreview.Document = MyPrintDocument;
			PrintPreview.WindowState = FormWindowState.Maximized;
			PrintPreview.PrintPreviewControl.Zoom = 1;
			// toolStrip1 and printToolStripButton are the framework preview dialog's internal
			// control names; when the tool strip is not found, its print button stays as it is.
			ToolStrip tool = PrintPreview.Controls["toolStrip1"] as ToolStrip;
			if (tool != null)
			{
				// The print button on the preview toolbar is hidden, so printing only goes through
				// this form's Print button.
				tool.Items["printToolStripButton"].Visible = false;
			}

			PrintPreview.ShowDialog();
		}

		/// <summary>
		/// Sets print dialog options: the current page and page ranges may be chosen, while print
		/// to file and selection are off. The title follows m_Type, and any kind not listed gets
		/// the profit title.
		/// </summary>
		private void SetupThePrinting()
		{
			MyPrintDialog.AllowCurrentPage = true;
			MyPrintDialog.AllowPrintToFile = false;
			MyPrintDialog.AllowSelection = false;
			MyPrintDialog.AllowSomePages = true;
			MyPrintDialog.PrintToFile = false;
			MyPrintDialog.ShowHelp = false;
			MyPrintDialog.ShowNetwork = false;

			if (m_Type == RptPluType.PLU)
			{
				m_sTitle = ResourceManage.GetString("Plu List");
			}
			else if (m_Type == RptPluType.PriceZone)
			{
				m_sTitle = ResourceManage.GetString("PLU Price Zone Report");
			}
			else if (m_Type == RptPluType.PricerEANCode)
			{
				m_sTitle = ResourceManage.GetString("Report38");
			}
            else
			{
				m_sTitle = ResourceManage.GetString("PLU Profit Report");
			}
		}

		/// <summary>
		/// A new DataGridViewPrinter is built for every preview or print, so drawing always starts
		/// again at the first grid row. Print document margins are in hundredths of an inch, giving
		/// half an inch on three sides and 0.7 inch at the bottom.
		/// </summary>
		private void InitPrintDocument()
		{
			MyPrintDocument.DocumentName = "Customers Report";
			MyPrintDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 70);

			// The tab written after the filter text puts the record count on a new line in the
			// printed header. The replace is also done when the text is built again for the next
			// report.
			m_sCondition = m_sCondition.Replace("\t", "\n");
            MyDataGridViewPrinter = new DataGridViewPrinter(dataGridView1, MyPrintDocument, false, true, m_sTitle + m_sZoneTitle + "\n" + m_sCondition, Utils.SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
            if (m_nImageCol != -1)
			{
				MyDataGridViewPrinter.m_bIsImage = true;
				MyDataGridViewPrinter.m_aImageList = null;
				MyDataGridViewPrinter.m_nImageCol = m_nImageCol;
			}
			// The department number column is passed as the break key and the department name
			// column as the header source; these are the same columns InitDataGridView hides.
			MyDataGridViewPrinter.m_nBarCodeCol = m_nBarCodeCol;
			MyDataGridViewPrinter.m_bIsPluPresetImageList = _total.m_bIsPluPresetImageList;
			MyDataGridViewPrinter.m_nBreakKeyIndex = _total.DeptNoIndexForSort;
			MyDataGridViewPrinter.m_nPluListHeaderDeptNameIndex = _total.DeptNameIndexForSort;
		}
		#endregion

		/// <summary>
		/// Generates the report and writes it as comma-separated lines, one header line of field
		/// names and one line per row. For fields No, Description, Image Information, Image and
		/// Price, the header lists No, Description, the PLU image number field name and Price. A
		/// row of 12, "Ham\r\nSliced", image 5, a picture and 3.50 becomes 12,"Ham Sliced",5,3.50.
		/// </summary>
		private void buttonExport_Click(object sender, EventArgs e)
		{
			GenerateReportXml();
            if (m_aFieldNameList == null || aTotalRecords == null)
            {
                return;
            }
            if (aTotalRecords.Count <= 0)
			{
				MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
				return;
			}
			string fileName = "";

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = ResourceManage.GetString("TitleTextFilter");

			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			fileName = saveFileDialog.FileName;

			FileStream fp = null;
			StreamWriter sw = null;
			string str = "";
			string row = "";
			int strIndex = -1;
			int j = 0;
			int imageNoIndex = -1;
            try
			{
				// FileMode.Create replaces an existing file, and FileShare.None keeps other
				// processes from opening it until it is closed.
				fp = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
				// Encoding.Default writes the text in the platform's default encoding.
				sw = new StreamWriter(fp, Encoding.Default);

				for (j = 0; j < m_aFieldNameList.Count; j++)
				{
					if (m_aFieldNameList[j].ToString().Trim() == ResourceManage.GetString("Image Information"))
					{
						SlpApp.PluTable pluTable = new SlpApp.PluTable();
						str += pluTable.GetFieldName(pluTable.GetField((int)PluDb.PluField.PLU_IMAGE_NO)) + ",";
						imageNoIndex = j;
					}
					else if (m_aFieldNameList[j].ToString().Trim() == ResourceManage.GetString("Image")) { }
					else
					{
						// The description column is found by the literal header "Description", not
						// by a resource string; values in the other columns are written unquoted.
						if (m_aFieldNameList[j].ToString().Trim() == "Description")
						{
							strIndex = j;
						}
						str += m_aFieldNameList[j].ToString() + ",";
					}
				}
				// Drops the trailing comma added after the last field name. The same is done for
				// each data row below.
				sw.WriteLine(str.Substring(0, str.Length - 1));

				foreach (ArrayList al in aTotalRecords)
				{
					row = "";
					for (j = 0; j < al.Count; j++)
					{
						if (j == strIndex)
						{
							// The description is quoted and its line breaks are turned into
							// spaces, so one record stays on one line of the file.
							row += "\"" + al[j].ToString().Replace("\r\n", " ") + "\",";
						}
						else if (j == imageNoIndex)
						{
							// The image information column is written as the image number alone,
							// and the column after it, which holds the image itself, is skipped.
							// The header loop skips that column in the same way.
							row += ((ImagedataInfo)al[j]).ImageNo.ToString() + ",";
							j++;
						}
						else
						{
							row += al[j].ToString() + ",";
						}
					}
					sw.WriteLine(row.Substring(0, row.Length - 1));
				}

				sw.Flush();
				MessageBox.Show(ResourceManage.GetString("FileExport"), SlpApp.theApp.sSoftName);
			}
			catch (Exception ex)
			{
				// An error while opening or writing shows the report exception message; the
				// finally block still closes the writer and then the file.
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
				return;
			}
			finally
			{
				if (sw != null)
					sw.Close();
				if (fp != null)
					fp.Close();
			}

		}
		#endregion

		/// <summary>
		/// Focus is set in Shown rather than Load, because a control can only take focus once the
		/// form is visible.
		/// </summary>
		private void PluForm_Shown(object sender, EventArgs e)
		{
			numTextFrom.Focus();
		}

		/// <summary>
		/// Reruns the same enabling logic when the preset radio changes, so the preset combos are
		/// enabled or disabled with it.
		/// </summary>
		private void radioPresetGroup_CheckedChanged(object sender, EventArgs e)
		{
			ControlRadioButton();
		}

		/// <summary>
		/// Returns the preset group value whose name equals shData. With rows All (0) and Fruit
		/// (3), "Fruit" returns 3.
		/// </summary>
		private int GetPresetGroupID (string shData)
		{
			int Presetid = 0;
			// Walks the preset group rows until the text matches the combo text; both combos are
			// filled from the same names, so a selected entry is found before the loop bound. A
			// text that matches no row yields 0, the same ID as the "All" row.
			for (int rows = 0; rows <= PresetGroupTable.Rows.Count; rows++)
			{
				if(shData== PresetGroupTable.Rows[rows].ItemArray[(int)PresetGroupTablerow.DATA].ToString())
				{
					Presetid =int.Parse(PresetGroupTable.Rows[rows].ItemArray[(int)PresetGroupTablerow.ID].ToString());
					break;
				}
			}
			return Presetid;
		}

		private void combPresetGroupFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing From copies its index to To, so a single group is chosen by default. The
			// user can then widen the range by choosing a different To entry.
			combPresetGroupTo.SelectedIndex = combPresetGroupFrom.SelectedIndex;
		}

        private void radioDeptNameSort_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioDeptNameSort.Checked)
            {
                // The reverse rule: picking the department name sort switches the filter back to
                // the item number range.
                this.radioPluRange.Checked = true;
            }
        }

        private void btnControl()
        {
            // Flips visibility instead of setting it, so the message shows on the first call and
            // hides on the second. Refresh paints it at once, because the work runs on the UI
            // thread.
            btnWaiteMsg.Visible = !btnWaiteMsg.Visible;
            Refresh();
        }
    }
}

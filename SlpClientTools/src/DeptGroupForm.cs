/*
 * A dialog that collects a department range, an optional group range, a scale, a scale group, a
 * date range and a totals type, then turns them into a report that it previews, prints or exports
 * as comma-separated text. Load fills the combos and reads the scale settings. Each Preview, Print
 * or Export click first calls GenerateReportXml, which rebuilds _total, aTotalRecords,
 * m_aFieldNameList and the two condition strings. For preview and print, InitDataGridView copies
 * the rows into the hidden grid, and InitPrintDocument wraps that grid in a DataGridViewPrinter,
 * which the PrintPage handler drives one page at a time. m_SlpClient must be assigned before the
 * form loads, since every data call goes through it.
 */
using System;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Printing;

using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public class DeptGroupForm : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Used both by the Print Setup button and by SetupThePrinting. Its chosen settings reach
		/// the output only after they are copied into MyPrintDocument.
		/// </summary>
		private PrintDialog MyPrintDialog = new PrintDialog();

		/// <summary>
		/// Assigned by the caller before showing the form. Load and GenerateReportXml call it
		/// directly, so a null value throws in Load.
		/// </summary>
		public SlpClient m_SlpClient;

		/// <summary>
		/// Filled by FillScaleComb with the unfiltered status list and read by GetScaleId. It stays
		/// null until Load has run.
		/// </summary>
		private SlpArrayList scaleList;

		// Department and Group File
		//
		private ArrayList	aDeptRecords;
		/// <summary>
		/// Lists returned by ReportUtil.FillMsgComb. GenerateReportXml uses them to turn the
		/// description text shown in a combo back into its message number.
		/// </summary>
		private ArrayList	aGroupRecords;
		/// <summary>
		/// Rows of the last report, each an ArrayList of cell values. It is null until the first
		/// GenerateReportXml run that gets past the data fetch.
		/// </summary>
		private ArrayList	aTotalRecords;

		private Teltavik.Slp.UI.WinControls.ButtonEx buttonPreview;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupToal;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
		private System.Windows.Forms.DateTimePicker datePickerTo;
		private System.Windows.Forms.DateTimePicker datePickerFrom;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboScale;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combGroupFrom;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combDeptFrom;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combDeptTo;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx combGroupTo;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupContent;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioDeptOnly;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioDeptGroup;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created in the constructor and never placed on the form. It is used only for the page
		/// orientation setting and the printer check.
		/// </summary>
		private PreviewControl previewControl1;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupType;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioSales;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioProd;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioProdandSales;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboScaleGroup;
		/// <summary>
		/// Replaced by a new instance on each GenerateReportXml run, so settings never carry over
		/// from one report to the next.
		/// </summary>
		private DeptGroupProd _total;

		/// <summary>
		/// Set by FillScaleGroupComb. GetScaleIdOfScaleGroup reads its group and scale definitions.
		/// </summary>
		private SlpScaleSettings		m_Scales;
		private ArrayList				m_aFieldNameList;  // report field title

		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSetup;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrint;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonExport;
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Its PrintPage handler reads MyDataGridViewPrinter, so InitPrintDocument must run before
		/// any print or preview.
		/// </summary>
		private System.Drawing.Printing.PrintDocument MyPrintDocument;

		public DeptGroupForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This runs after InitializeComponent because it walks the controls that the designer
			// code creates.
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);

			Icon ic = null;
			try
			{
				// A missing or unreadable icon file is ignored, and the icon from the resources is
				// kept.
				ic = new Icon(System.Windows.Forms.Application.StartupPath + "\\" + "SLP-V.ico");
			}
			catch
			{
				ic = null;
			}
			if (ic != null)
			{ this.Icon = ic; }

			// The icon lookup above only replaces the resource icon when the file loads; this
			// control is then set up in Load.
			previewControl1 = new PreviewControl();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from finalization.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeptGroupForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScaleGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.combGroupTo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.combDeptTo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.datePickerTo = new System.Windows.Forms.DateTimePicker();
            this.datePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.combGroupFrom = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.combDeptFrom = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupContent = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioDeptGroup = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioDeptOnly = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupType = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioSales = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioProd = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioProdandSales = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.groupToal.SuspendLayout();
            this.groupContent.SuspendLayout();
            this.groupType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupToal
            // 
            this.groupToal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupToal.Controls.Add(this.label9);
            this.groupToal.Controls.Add(this.comboScaleGroup);
            this.groupToal.Controls.Add(this.combGroupTo);
            this.groupToal.Controls.Add(this.combDeptTo);
            this.groupToal.Controls.Add(this.label8);
            this.groupToal.Controls.Add(this.label7);
            this.groupToal.Controls.Add(this.label6);
            this.groupToal.Controls.Add(this.label5);
            this.groupToal.Controls.Add(this.datePickerTo);
            this.groupToal.Controls.Add(this.datePickerFrom);
            this.groupToal.Controls.Add(this.comboScale);
            this.groupToal.Controls.Add(this.combGroupFrom);
            this.groupToal.Controls.Add(this.combDeptFrom);
            this.groupToal.Controls.Add(this.label2);
            this.groupToal.Controls.Add(this.label3);
            this.groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupToal.Location = new System.Drawing.Point(8, 223);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new System.Drawing.Size(424, 187);
            this.groupToal.TabIndex = 2;
            this.groupToal.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(12, 113);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 14);
            this.label9.TabIndex = 37;
            this.label9.Text = "Scale Group";
            // 
            // comboScaleGroup
            // 
            this.comboScaleGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScaleGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScaleGroup.Location = new System.Drawing.Point(116, 111);
            this.comboScaleGroup.Name = "comboScaleGroup";
            this.comboScaleGroup.Size = new System.Drawing.Size(120, 23);
            this.comboScaleGroup.TabIndex = 5;
            this.comboScaleGroup.Tag = "3";
            // 
            // combGroupTo
            // 
            this.combGroupTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGroupTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combGroupTo.Location = new System.Drawing.Point(270, 48);
            this.combGroupTo.Name = "combGroupTo";
            this.combGroupTo.Size = new System.Drawing.Size(120, 23);
            this.combGroupTo.TabIndex = 3;
            this.combGroupTo.Tag = "3";
            // 
            // combDeptTo
            // 
            this.combDeptTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDeptTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combDeptTo.Location = new System.Drawing.Point(270, 18);
            this.combDeptTo.Name = "combDeptTo";
            this.combDeptTo.Size = new System.Drawing.Size(120, 23);
            this.combDeptTo.TabIndex = 1;
            this.combDeptTo.Tag = "2";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(12, 157);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 18);
            this.label8.TabIndex = 32;
            this.label8.Text = "Date";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(12, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 18);
            this.label7.TabIndex = 31;
            this.label7.Text = "Scale";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(12, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 16);
            this.label6.TabIndex = 30;
            this.label6.Text = "Group";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(12, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 16);
            this.label5.TabIndex = 29;
            this.label5.Text = "Department";
            // 
            // datePickerTo
            // 
            this.datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerTo.Location = new System.Drawing.Point(270, 153);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.Size = new System.Drawing.Size(122, 21);
            this.datePickerTo.TabIndex = 7;
            this.datePickerTo.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerFrom.Location = new System.Drawing.Point(117, 153);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.Size = new System.Drawing.Size(120, 21);
            this.datePickerFrom.TabIndex = 6;
            this.datePickerFrom.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // comboScale
            // 
            this.comboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScale.Location = new System.Drawing.Point(117, 80);
            this.comboScale.Name = "comboScale";
            this.comboScale.Size = new System.Drawing.Size(120, 23);
            this.comboScale.TabIndex = 4;
            this.comboScale.Tag = "3";
            // 
            // combGroupFrom
            // 
            this.combGroupFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGroupFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combGroupFrom.Location = new System.Drawing.Point(117, 48);
            this.combGroupFrom.Name = "combGroupFrom";
            this.combGroupFrom.Size = new System.Drawing.Size(120, 23);
            this.combGroupFrom.TabIndex = 2;
            this.combGroupFrom.Tag = "3";
            // 
            // combDeptFrom
            // 
            this.combDeptFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDeptFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combDeptFrom.Location = new System.Drawing.Point(117, 18);
            this.combDeptFrom.Name = "combDeptFrom";
            this.combDeptFrom.Size = new System.Drawing.Size(120, 23);
            this.combDeptFrom.TabIndex = 0;
            this.combDeptFrom.Tag = "2";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(269, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 14);
            this.label2.TabIndex = 13;
            this.label2.Tag = "1";
            this.label2.Text = "To";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(116, 139);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 14);
            this.label3.TabIndex = 12;
            this.label3.Tag = "1";
            this.label3.Text = "From";
            // 
            // groupContent
            // 
            this.groupContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupContent.Controls.Add(this.radioDeptGroup);
            this.groupContent.Controls.Add(this.radioDeptOnly);
            this.groupContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupContent.Location = new System.Drawing.Point(8, 39);
            this.groupContent.Name = "groupContent";
            this.groupContent.Size = new System.Drawing.Size(424, 79);
            this.groupContent.TabIndex = 0;
            this.groupContent.TabStop = false;
            this.groupContent.Text = "Contents";
            // 
            // radioDeptGroup
            // 
            this.radioDeptGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDeptGroup.Location = new System.Drawing.Point(12, 46);
            this.radioDeptGroup.Name = "radioDeptGroup";
            this.radioDeptGroup.Size = new System.Drawing.Size(177, 22);
            this.radioDeptGroup.TabIndex = 1;
            this.radioDeptGroup.Text = "Department && Group";
            this.radioDeptGroup.CheckedChanged += new System.EventHandler(this.radioDeptGroup_CheckedChanged);
            // 
            // radioDeptOnly
            // 
            this.radioDeptOnly.Checked = true;
            this.radioDeptOnly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioDeptOnly.Location = new System.Drawing.Point(12, 18);
            this.radioDeptOnly.Name = "radioDeptOnly";
            this.radioDeptOnly.Size = new System.Drawing.Size(147, 22);
            this.radioDeptOnly.TabIndex = 0;
            this.radioDeptOnly.TabStop = true;
            this.radioDeptOnly.Text = "Department only";
            this.radioDeptOnly.CheckedChanged += new System.EventHandler(this.radioDeptGroup_CheckedChanged);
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
            this.buttonPreview.TabIndex = 4;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // groupType
            // 
            this.groupType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupType.Controls.Add(this.radioSales);
            this.groupType.Controls.Add(this.radioProd);
            this.groupType.Controls.Add(this.radioProdandSales);
            this.groupType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupType.Location = new System.Drawing.Point(8, 124);
            this.groupType.Name = "groupType";
            this.groupType.Size = new System.Drawing.Size(424, 93);
            this.groupType.TabIndex = 1;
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
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.PageSetup;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 3;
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
            this.buttonPrint.TabIndex = 6;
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
            this.buttonExport.TabIndex = 5;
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
            this.dataGridView1.Location = new System.Drawing.Point(317, 428);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(65, 32);
            this.dataGridView1.TabIndex = 66;
            this.dataGridView1.Visible = false;
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // DeptGroupForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.groupType);
            this.Controls.Add(this.groupContent);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.groupToal);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeptGroupForm";
            this.ShowInTaskbar = false;
            this.Text = "Dept & Group Totals";
            this.Load += new System.EventHandler(this.DeptGroupForm_Load);
            this.Shown += new System.EventHandler(this.DeptGroupForm_Shown);
            this.groupToal.ResumeLayout(false);
            this.groupToal.PerformLayout();
            this.groupContent.ResumeLayout(false);
            this.groupType.ResumeLayout(false);
            this.groupType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Form Events

		/// <summary>
		/// Order matters here: the combos must be filled before their SelectedIndex is set, and
		/// FillScaleComb must fill scaleList before GetScaleId can match anything.
		/// </summary>
		private void DeptGroupForm_Load(object sender, System.EventArgs e)
		{
			// Department File
			//
			aDeptRecords = ReportUtil.FillMsgComb(m_SlpClient, combDeptFrom, SlpDataTableId.SYS_DEPT_TABLE_ID, false);
			// Both combos are filled from the same table, so the second call returns the same
			// records as the first; the list from this call is the one used for lookups.
			aDeptRecords = ReportUtil.FillMsgComb(m_SlpClient, combDeptTo, SlpDataTableId.SYS_DEPT_TABLE_ID, false);
			// The "to" end defaults to the last entry, so the default range runs from the first
			// item to the last.
			combDeptTo.SelectedIndex = combDeptTo.Items.Count - 1;

			// Group File
			//
			aGroupRecords = ReportUtil.FillMsgComb(m_SlpClient, combGroupFrom, SlpDataTableId.SYS_GROUP_TABLE_ID, false);
			// Same pattern as the department combos: both ends come from the group table, and the
			// "to" end defaults to the last group.
			aGroupRecords = ReportUtil.FillMsgComb(m_SlpClient, combGroupTo, SlpDataTableId.SYS_GROUP_TABLE_ID, false);
			combGroupTo.SelectedIndex = combGroupTo.Items.Count - 1;

			// Scale and Scale Group
			//
			FillScaleComb();
            // If reading the scale settings fails, an error is shown and Load carries on with an
            // empty scale group combo.
            FillScaleGroupComb();

            _total = new DeptGroupProd(m_SlpClient);
			// The page orientation is read from the report object before the first report is
			// built; GenerateReportXml later replaces _total with a fresh instance.
			previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();
			// PageSettingSetup runs after m_bPageSetting is set so that it applies the orientation
			// just read.
			previewControl1.PageSettingSetup();

            // The default totals type is production and sales. The Silk branch below may override
            // it.
            radioProdandSales.Checked = true;

            // At this point radioDeptOnly still has its designer default of checked, so the group
            // combos start disabled to match.
            if (radioDeptOnly.Checked)
            {
                combGroupFrom.Enabled = false;
                combGroupTo.Enabled = false;
            }

            // In this mode only production totals are offered: the type box is hidden and the
            // filter box moves up into its place.
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                radioProd.Checked = true;
                groupType.Visible = false;
                groupToal.Location = groupType.Location;
            }
            
            // This also sets m_sTitle, which InitPrintDocument needs for the header.
            SetupThePrinting();
		}

		/// <summary>
		/// Lists only enabled scales that are assigned to a database, and never POS models, after
		/// an "All" entry at index 0. Names are stored instead of ids, so GetScaleId relies on
		/// scale names being distinct.
		/// </summary>
		private void FillScaleComb()
		{
			// The full list, POS and disabled scales included, is kept in scaleList for
			// GetScaleId. Only the combo is filtered.
			m_SlpClient.GetScaleStatusList(out scaleList);
			comboScale.Items.Clear();
			comboScale.Items.Add(ResourceManage.GetString("All"));
			foreach (SlpScaleSts scaleSts in scaleList)
			{
				if (scaleSts.m_nModel == SlpScaleModel.SM_POS)
				{	continue;	}
				if (scaleSts.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb(scaleSts.m_nId))
					comboScale.Items.Add(scaleSts.m_sName);
			}
			comboScale.SelectedIndex = 0;
		}

        /// <summary>
        /// Loads the scale settings into m_Scales and lists the scale groups after "All". If
        /// loading fails, the combo keeps its designer state with no items and m_Scales stays null.
        /// </summary>
        private void FillScaleGroupComb()
        {
            Object obj;
            SlpErrCode err = m_SlpClient.GetSetupObject(SlpSetupType.SCALE_SETTING, false,
                                                        out obj);
            if (err != SlpErrCode.ERR_OK)
            {
                ClientUtils.ShowErrorMessage(err);
                return;
            }
            m_Scales = (SlpScaleSettings)obj;

            comboScaleGroup.Items.Clear();
            comboScaleGroup.Items.Add(ResourceManage.GetString("All"));
            // The groups are added in definition order, which GetScaleIdOfScaleGroup relies on to
            // map combo index N to definition N-1.
            foreach (SlpScaleGroupDef scaleGroupDef in m_Scales.m_aScaleGroupDefs)
            {
                comboScaleGroup.Items.Add(scaleGroupDef.m_sName);
            }
            comboScaleGroup.SelectedIndex = 0;
        }

		/// <summary>
		/// Maps a name shown in comboScale back to its scale id. "All" and any name with no match
		/// give -1, and so does a call made before scaleList is loaded.
		/// </summary>
		private int GetScaleId(string sScaleName)
		{
			if (scaleList == null)
				return -1;

			// The first scale with a matching name wins. The search runs over every listed scale,
			// including ones hidden from the combo.
			foreach (SlpScaleSts scaleSts in scaleList)
				if (scaleSts.m_sName == sScaleName)
					return scaleSts.m_nId;
			return -1;
		}

        /// <summary>
        /// Collects the ids of the scales in the scale group chosen in comboScaleGroup. Example:
        /// index 2 picks m_aScaleGroupDefs[1]; if its m_nId is 7 and scales 3 and 5 carry group
        /// number 7, the result is [0, 3, 5].
        /// </summary>
        private ArrayList GetScaleIdOfScaleGroup(int ScaleGroupIndex)
        {
            ArrayList aScaleIds = new ArrayList();
            // If FillScaleGroupComb failed, the combo has no items and SelectedIndex is -1. This
            // test then fails, so m_Scales is never read while null.
            if (ScaleGroupIndex > 0)
            {
                // Index 0 is put first whenever a scale group is chosen, so a chosen group never
                // yields an empty list; index 0 ("All") yields an empty list.
                aScaleIds.Add(0);
                // The combo lists "All" first and then every scale group in m_aScaleGroupDefs
                // order, so combo index N maps to definition N-1. This assumes the scale settings
                // have not changed since the combo was filled.
                int ScaleGroupNo = ((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[ScaleGroupIndex - 1]).m_nId;
                // Membership comes from the scale definitions in m_Scales, not from scaleList. A
                // group therefore includes its scales whether or not they are enabled.
                foreach (SlpScaleDef scaleDef in m_Scales.m_aScaleDefs)
                {
                    if (scaleDef.m_nScaleGroupNo == ScaleGroupNo)
                        aScaleIds.Add(scaleDef.m_nId);
                }
            }
            return aScaleIds;
        }

		#endregion

		/// <summary>
		/// Both content radios use this handler, so it fires twice on each switch. The result
		/// depends only on radioDeptGroup.Checked, so both calls agree.
		/// </summary>
		private void radioDeptGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			combGroupFrom.Enabled = radioDeptGroup.Checked;
			combGroupTo.Enabled = radioDeptGroup.Checked;		
		}

		/// <summary>
		/// Builds the report data and the condition texts from the current selections. It sets
		/// aTotalRecords, m_aFieldNameList, m_sCondition and m_sConditionForLog. Any exception is
		/// shown as an error and swallowed, which leaves the fields from the previous run or, on
		/// the first run, null.
		/// </summary>
		private void GenerateReportXml()
		{
			// condition becomes the multi-line printed header, with tabs as line breaks.
			// m_sConditionForLog is a single comma-separated line written to the report log.
			string condition = "";
            m_sConditionForLog = "";
			// The log line starts with the checked content radio. A doubled ampersand in its text,
			// as in the designer's "Department && Group", becomes a single "&".
			try
			{
				// Contents condition for log
				//
				foreach (Control ctrl in groupContent.Controls)
					if (ctrl is RadioButton && ((RadioButton)ctrl).Checked)
                        m_sConditionForLog += System.Text.RegularExpressions.Regex.Replace(String.Format("{0}: {1}, ", groupContent.Text, ((RadioButton)ctrl).Text), "&&", "&");

				// A fresh instance matters because bUseGroup is set only in the
				// department-and-group branch below; a reused object would keep it from an earlier
				// run.
				_total  = new DeptGroupProd(m_SlpClient);
				
				// .Date drops the time part, so both ends are whole calendar days.
				_total.StartDate   = datePickerFrom.Value.Date;
				_total.EndDate     = datePickerTo.Value.Date;
				// The combo text is a description; GetMsgNoByDescText looks it up in aDeptRecords
				// to get the department number.
				_total.StartDeptNo = ReportUtil.GetMsgNoByDescText(aDeptRecords, combDeptFrom.Text);
				_total.EndDeptNo   = ReportUtil.GetMsgNoByDescText(aDeptRecords, combDeptTo.Text);

                condition += ResourceManage.GetString("Type:");
                if (radioProdandSales.Checked)
                {
                    condition += ResourceManage.GetString("Production and Sales Totals");
                }
                else if (radioProd.Checked)
                {
                    condition += ResourceManage.GetString("Production Totals only");
                }
                else
                {
                    condition += ResourceManage.GetString("Sales Totals only");
                }
                m_sConditionForLog += condition;
                // The tab separates lines of the printed header; InitPrintDocument turns each tab
                // into a newline.
                condition += "\t";

				// At this point condition holds two header lines. The first is the type text, and
				// the second is the date range followed by the scale name, separated by five
				// spaces.
				condition = condition
					+ ResourceManage.GetString("Date Range:") + datePickerFrom.Value.ToShortDateString() 
					+ " - " + datePickerTo.Value.ToShortDateString() + "     "
					+ ResourceManage.GetString("Scale:") + comboScale.Text;
                m_sConditionForLog += String.Format(", {0}{1} - {2}, {3} {4}", 
                                                    ResourceManage.GetString("Date Range:"),
                                                    datePickerFrom.Value.ToShortDateString(),
                                                    datePickerTo.Value.ToShortDateString(),
                                                    ResourceManage.GetString("Scale:"),
                                                    comboScale.Text);

				// In this mode the header pairs each department with its group, such as "Meat&Beef
				// - Meat&Pork", and the group numbers are passed to _total.
				if (radioDeptGroup.Checked)
				{
					condition = condition + "\t" 
						+ ResourceManage.GetString("Dept&Group:") 
						+ combDeptFrom.Text + "&" + combGroupFrom.Text 
						+ " - " + combDeptTo.Text + "&" + combGroupTo.Text;
					
					_total.bUseGroup     = true;
					_total.StartGroupNo  = ReportUtil.GetMsgNoByDescText(aGroupRecords, combGroupFrom.Text);
					_total.EndGroupNo    = ReportUtil.GetMsgNoByDescText(aGroupRecords, combGroupTo.Text);
                    m_sConditionForLog += String.Format(", {0}{1}&{2} - {3}&{4}",
                                                        ResourceManage.GetString("LogTitleDeptGroup:"),
                                                        combDeptFrom.Text,
                                                        combGroupFrom.Text,
                                                        combDeptTo.Text,
                                                        combGroupTo.Text);
                }
				else
				{
					condition = condition + "\t" 
						+ ResourceManage.GetString("Dept:") 
						+ combDeptFrom.Text + " - " + combDeptTo.Text;

                    m_sConditionForLog += String.Format(", {0}{1} - {2}", 
                                                        ResourceManage.GetString("LogTitleDept:"),
                                                        combDeptFrom.Text,
                                                        combDeptTo.Text);
				}

				// Set Scale and prod or sales type
				//
				_total.ScaleId = GetScaleId(comboScale.Text);
                _total.ScaleIdOfScaleGroup = GetScaleIdOfScaleGroup(comboScaleGroup.SelectedIndex);

                // 0 means production and sales, 1 means production only, 2 means sales only,
                // following the radio order.
                if (radioProdandSales.Checked)
                {
                    _total.nProdorSales = 0;
                }
                else if (radioProd.Checked)
                {
                    _total.nProdorSales = 1;
                }
                else
                {
                    _total.nProdorSales = 2;
                }

				// Get Records
				//
				aTotalRecords = _total.GetProdReportData();

				// Delete old report xml file
				//
			    string sXmlFileName = Application.StartupPath + "\\" + "DeptGroupReport.xml";
				// An old report file is deleted before a new report is built, even though this
				// method does not write a new file.
				if (File.Exists(sXmlFileName))
					File.Delete(sXmlFileName);

                // Get field names of report
                ArrayList aFieldNameList = _total.GetDisplayProdReportFieldNames();
                m_aFieldNameList = aFieldNameList;

                m_sCondition = condition;

                // The scale group appears only in the log line, not in the printed header.
                m_sConditionForLog += String.Format(", {0}: {1}", 
                                                    ResourceManage.GetString("Scale Group"),
                                                    comboScaleGroup.Text);
			}
	        catch(Exception exp)
			{
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_FAIL, exp.Message);
			}
		}

		/// <summary>
		/// The flow is: build the report, check for data and a printer, fill the grid, log, then
		/// open the preview.
		/// </summary>
		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
            GenerateReportXml();

            // These are null only when no earlier run got as far as the fetch.
            if (m_aFieldNameList == null || aTotalRecords == null)
                return;

            // These are static flags shared by every report that uses Table. They are set only for
            // the duration of this preview and are turned off again on each return path that this
            // code reaches.
            Table.isDrawLine = true;
            Table.isHasTotalRow = true;

			if (aTotalRecords.Count <= 0)
			{
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
				MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName); 
                Table.isDrawLine = false;
                Table.isHasTotalRow = false;
                return;
			}

            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }

            // The grid is filled before the preview because the DataGridViewPrinter draws from it.
            // The log records success only once data is known to exist.
            InitDataGridView(m_aFieldNameList, aTotalRecords);
            ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
            InitPreview();
            Table.isDrawLine = false;
            Table.isHasTotalRow = false;

		}

        /// <summary>
        /// Same checks as Preview, but the document goes straight to the printer without the Table
        /// flags. That is the printer chosen in Print Setup, or the default printer if setup was
        /// never used.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            GenerateReportXml();

            if (m_aFieldNameList == null || aTotalRecords == null)
                return;

            // Empty results are logged as unsuccessful before the message is shown.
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
            MyPrintDocument.Print();
        }

        private void buttonSetup_Click(object sender, EventArgs e)
        {
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
                // Margins from this dialog do not last, because InitPrintDocument overwrites
                // DefaultPageSettings.Margins on every print or preview.
                MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        /// <summary>
        /// Prints one page per call; DataGridViewPrinter returns true while rows remain, which asks
        /// the print system for another page.
        /// </summary>
        void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // HasMorePages starts false for each page, so the first call that returns false ends
            // the job.
            if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics))
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Copies the titles and rows into a string DataTable bound to the hidden grid, which is
        /// the source for printing. Cells beyond the title count would throw.
        /// </summary>
        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            // Every column is a string, so later alignment is decided by parsing the text.
            DataTable dt = new DataTable();
            for (int t1 = 0; t1 < m_aTitleList.Count; t1++)
            {
                DataColumn dc = new DataColumn(m_aTitleList[t1].ToString(), typeof(System.String));
                dt.Columns.Add(dc);
            }
            foreach (ArrayList alDrawData in m_aDataList)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < alDrawData.Count; i++)
                {
                    dr[i] = alDrawData[i].ToString();
                }
                dt.Rows.Add(dr);
            }
            dataGridView1.DataSource = dt;

            // Alignment for each column is chosen from the first row only: numeric text is
            // right-aligned and anything else is left-aligned. Rows[0] exists here because callers
            // only reach this method with at least one record.
            for (int t2 = 0; t2 < dataGridView1.Columns.Count; t2++)
            {
                try
                {
                    Convert.ToDouble(dataGridView1.Rows[0].Cells[t2].Value.ToString());
                    dataGridView1.Columns[t2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                catch
                {
                    dataGridView1.Columns[t2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        private void InitPreview()
        {
            InitPrintDocument();

            // A new preview dialog is built each time and shown modally.
            PrintPreviewDialog MyPrintPreviewDialog = new PrintPreviewDialog();
            MyPrintPreviewDialog.Document = MyPrintDocument;
            MyPrintPreviewDialog.WindowState = FormWindowState.Maximized;
            // Zoom 1 shows the page at 100 percent.
            MyPrintPreviewDialog.PrintPreviewControl.Zoom = 1;

            // These are the internal control names of PrintPreviewDialog. Hiding the print button
            // forces printing to go through the Print button, so it is logged. If the names are
            // absent, the button simply stays visible.
            ToolStrip MyPrintToolStrip = MyPrintPreviewDialog.Controls["toolStrip1"] as ToolStrip;
            if (MyPrintToolStrip != null)
            {
                MyPrintToolStrip.Items["printToolStripButton"].Visible = false;
            }

            MyPrintPreviewDialog.ShowDialog();
        }

        private void SetupThePrinting()
        {

            // These options limit the Print Setup dialog to printer choice and page ranges, with
            // no print-to-file, selection, help or network buttons.
            MyPrintDialog.AllowCurrentPage = true;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = true;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;
            // The title is read once at load and becomes the first header line of every printed
            // page set.
            m_sTitle = ResourceManage.GetString("Dept & Gorup Totals");
        }

        /// <summary>
        /// Created anew by InitPrintDocument before each print or preview, so each job gets its own
        /// printer object over the current grid.
        /// </summary>
        private DataGridViewPrinter MyDataGridViewPrinter;
        /// <summary>
        /// The printed condition text from the last GenerateReportXml run. It holds tabs until
        /// InitPrintDocument turns them into newlines.
        /// </summary>
        private string m_sCondition;
        private string m_sTitle;
        /// <summary>
        /// Rebuilt from empty on each GenerateReportXml run and passed to WriteTotalDataLog.
        /// </summary>
        private string m_sConditionForLog;

        private void InitPrintDocument()
        {
            // DocumentName is the name shown for the job in the print queue.
            MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch, so this gives half an inch on the left, right
            // and top and 0.7 inch at the bottom.
            MyPrintDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 70);
            // The condition is rebuilt on every GenerateReportXml run, so this replacement is
            // applied only once per run.
            m_sCondition = m_sCondition.Replace("\t", "\n");
            // The header is the title, a newline, and then the condition lines. For example,
            // "Type:X\tDate Range:Y\tDept:Z" prints as the title followed by three lines.
            MyDataGridViewPrinter = new DataGridViewPrinter(dataGridView1, MyPrintDocument, false, true, m_sTitle + "\n" + m_sCondition, SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
        }

        /// <summary>
        /// Writes a header row and then one line per record, separated by commas. Only the field
        /// titled "Description" is quoted, with CRLF replaced by a space, so commas in other fields
        /// will shift the columns. Any write error is dropped without a message and nothing is
        /// logged.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // Unlike preview and print, export writes straight from aTotalRecords and
            // m_aFieldNameList; it does not use the grid.
            GenerateReportXml();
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
            
            string strFileName = "";
            SaveFileDialog dialogSave = new SaveFileDialog();
            dialogSave.Filter = ResourceManage.GetString("TitleTextFilter");

            // Cancelling the save dialog returns without writing anything to the log.
            if (dialogSave.ShowDialog() == DialogResult.OK)
            {
                strFileName = dialogSave.FileName;
            }
            else
            {
                return;
            }

            FileStream fs = null;
            StreamWriter sw = null;

            string strTemp = "";
            string strTemp1 = "";
            int nDescriptionFieldIndex = -1;
            int i = 0;
            try
            {
                // FileMode.Create truncates any existing file of that name, and FileShare.None
                // keeps others from opening it while it is written.
                fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write, FileShare.None);
                // The file is written in the system ANSI code page, not UTF-8.
                sw = new StreamWriter(fs, System.Text.Encoding.Default);

                for (i = 0; i < m_aFieldNameList.Count; i++)
                {
                    // The match is on the exact trimmed title "Description". If no title matches,
                    // the index stays -1 and no field is quoted.
                    if (m_aFieldNameList[i].ToString().Trim() == "Description")
                    {
                        nDescriptionFieldIndex = i;
                    }
                    // For titles No, Description and Total, strTemp becomes
                    // "No,Description,Total," before the trailing comma is cut.
                    strTemp += (m_aFieldNameList[i].ToString() + ",");
                }
                // The last character is removed to drop the trailing comma. This assumes at least
                // one field name, since an empty title list would make Substring throw.
                sw.WriteLine(strTemp.Substring(0, strTemp.Length - 1));
                foreach (ArrayList row in aTotalRecords)
                {
                    strTemp1 = "";
                    for (i = 0; i < row.Count; i++)
                    {
                        if (i == nDescriptionFieldIndex)
                        {
                            // For example, the row 3, "Beef\r\nCuts", 12.50 is written as 3,"Beef
                            // Cuts",12.50.
                            strTemp1 += ("\"" + row[i].ToString().Replace("\r\n", " ") + "\",");
                        }
                        else
                        {
                            strTemp1 += (row[i].ToString() + ",");
                        }
                        
                    }
                    // A row with no cells leaves strTemp1 empty, so this Substring throws and the
                    // catch reports it.
                    sw.WriteLine(strTemp1.Substring(0, strTemp1.Length - 1));
                }
                // Success is logged only after every row has been written.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
            }
            catch (Exception ex)
            {
                // The error is shown and the method returns. The finally block still closes the
                // file, so a partly written file may remain.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
                return;
            }
            finally
            {
                // Closing the writer flushes its buffer into the stream. The stream is then closed
                // in its own right.
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Focus goes to whichever content radio is checked, so arrow keys move within that group.
        /// </summary>
        private void DeptGroupForm_Shown(object sender, EventArgs e)
        {
            // The content radios share one group box, so at most one of these tests passes.
            if (radioDeptOnly.Checked)
            {
                ActiveControl = radioDeptOnly;
            }
            if (radioDeptGroup.Checked)
            {
                ActiveControl = radioDeptGroup;
            }
        }
	}
}

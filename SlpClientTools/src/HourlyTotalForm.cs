/*
 * Runs one of several production and sales total reports and lets the user preview, print or
 * export it. The caller sets m_Type, m_SlpClient and m_GeneralSetup before the form loads. Load
 * lays the form out for that type and fills the scale, scale group and operator filters, and Shown
 * picks the default content option. Most report types go through GenerateReportXml:
 * CreateGenerator and CreateBuilder fill aTotalRecords, m_aFieldNameList and the condition
 * strings, and InitDataGridView copies the rows into a hidden grid that DataGridViewPrinter draws
 * on MyPrintDocument pages. The scale individual totals option for the Scale type goes through
 * GenerateScaleIndividualTotalsDataList instead, which merges tender and product records into a
 * list that an ActiveReports report renders or that is written to a text file. Both paths read the
 * printer choices stored in MyPrintDocument by Print Setup, and each outcome is logged through
 * ReportLogControl.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Report;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for HourlyTotalForm.
    /// </summary>
    public class HourlyTotalForm : FormEx
    {
        private System.ComponentModel.Container components = null;

        private ButtonEx buttonCancel;
        private ButtonEx buttonPreview;

        /// <summary>
        /// Scale status list from the client. FillScaleComb, GetScaleId and
        /// GenerateScaleIndividualTotalsDataList each fetch it again into this field, so it holds
        /// whatever the last of them read.
        /// </summary>
        private SlpArrayList scaleList;

        /// <summary>
        /// Selects the generator, the builder, the form layout and the print title. It is read
        /// first in Load, so the caller must set it before the form is shown.
        /// </summary>
        public RptProdType m_Type = RptProdType.Hourly;

        /// <summary>
        /// Client connection used for every data fetch, starting in Load. It must be assigned
        /// before the form is shown.
        /// </summary>
        public SlpClient m_SlpClient = null;
        /// <summary>
        /// 保持所有报表记录
        /// </summary>
        private ArrayList aTotalRecords;
        /// <summary>
        /// Replaced in the constructor after InitializeComponent and never added to Controls. It
        /// serves only for the printer check and the landscape page setting.
        /// </summary>
        private PreviewControl previewControl1;

        /// <summary>
        /// Hidden "WaitMessage" button used as a busy overlay. btnControl toggles its visibility
        /// around each data run.
        /// </summary>
        private Button button1;
        private GroupBoxEx groupType;
        private RadioButtonEx radioSales;
        private RadioButtonEx radioProd;
        private RadioButtonEx radioProdandSales;
        /// <summary>
        /// Generator from the most recent CreateGenerator call. Load and GenerateReportXml each
        /// overwrite it.
        /// </summary>
        private BaseGenerator _total = null;

        /// <summary>
        /// Scale and group setup read by FillScaleGroupComb. It stays null for the Scale type and
        /// when the setup fetch fails, and only GetScaleIdOfScaleGroup reads it, which it does only
        /// for a group index above zero.
        /// </summary>
        private SlpScaleSettings m_Scales;
        /// <summary>
        /// Display field names paired with aTotalRecords. It is null until the first successful
        /// generator run, and InitDataGridView and the export use it as the column list.
        /// </summary>
        private ArrayList m_aFieldNameList;
        private ButtonEx buttonSetup;
        private ButtonEx buttonPrint;
        private ButtonEx buttonExport;
        /// <summary>
        /// Print Setup dialog. Its options are set in SetupThePrinting at the end of Load.
        /// </summary>
        private System.Windows.Forms.PrintDialog MyPrintDialog = new PrintDialog();
        /// <summary>
        /// Holds the printer and page choices from Print Setup. Both print paths read these
        /// choices, and the grid path also prints through this document.
        /// </summary>
        private System.Drawing.Printing.PrintDocument MyPrintDocument;
        /// <summary>
        /// Display condition built by CreateBuilder with tab separators. InitPrintDocument turns
        /// the tabs into newlines in place and adds the result under the title.
        /// </summary>
        private string m_sCondition;  //条件
        /// <summary>
        /// Print title, chosen by SetupThePrinting from m_Type.
        /// </summary>
        private string m_sTitle;
        /// <summary>
        /// Rebuilt by each InitPrintDocument call, so its paging always starts again from the first
        /// grid row.
        /// </summary>
        private DataGridViewPrinter MyDataGridViewPrinter;

        private GroupBoxEx groupToal;
        /// <summary>
        /// Kept invisible and tiny. It exists only as the data source that DataGridViewPrinter lays
        /// out and draws.
        /// </summary>
        private DataGridView dataGridView1;
        private LabelTitleEx label9;
        private ComboBoxEx comboScaleGroup;
        private LabelTitleEx label3;
        private LabelTitleEx label4;
        private ComboBoxEx comboOperator;
        private LabelTitleEx labelOper;
        private LabelTitleEx labelScale;
        private ComboBoxEx comboScale;
        private LabelTitleEx label5;
        private DateTimePicker datePickerTo;
        private DateTimePicker datePickerFrom;
        private GroupBoxEx groupContent;
        private RadioButtonEx radioContent;
        private RadioButtonEx radioScaleIndividualTotals;
        /// <summary>
        /// 记录日志控制条件
        /// </summary>
        private string m_sConditionForLog;
        /// <summary>
        /// 保持通用参数
        /// </summary>
        public SlpGeneralSetup m_GeneralSetup; 

        /// <summary>
        /// Builds the controls, translates their texts through ResourceManage, tries to load the
        /// form icon and sets the date range to today.
        /// </summary>
        public HourlyTotalForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            //Change the controls' text
            //
            ResourceManage.ChangeControlText(this.Controls);

            //设定窗体图标
            System.Drawing.Icon ic = null;
            // A missing or unreadable icon file throws here. The catch leaves ic null, so the icon
            // from the resources stays in place.
            try
            {
                ic = new System.Drawing.Icon(Application.StartupPath + "\\SLP-V.ico");
            }
            catch
            {
                ic = null;
            }

            if (ic != null)
            {
                this.Icon = ic;
            }

            // From starts at 00:00:00 and To ends at 23:59:59, so the default range covers all of
            // today. Value keeps the time even though the pickers show only the date, and
            // GenerateReportXml passes the full values to the generator.
            datePickerFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
            DateTime endValue = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59);
            this.datePickerTo.Value = endValue;

            // The instance made here is the one used by PrinterExist and PageSettingSetup.
            this.previewControl1 = new PreviewControl();
        }

        /// <summary>
        /// 初始化打印效果
        /// </summary>
        private void SetupThePrinting()
        {
            // Print Setup may offer the current page and page ranges, but not selection,
            // print-to-file, help or network.
            MyPrintDialog.AllowCurrentPage = true;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = true;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            // Type-to-title mapping. BatchProd and any other type not listed fall to the batch
            // production title.
            if (this.m_Type == RptProdType.Hourly)
            {
                m_sTitle = ResourceManage.GetString("Hourly Total Report");
            }
            else if (this.m_Type == RptProdType.Operator)
            {
                m_sTitle = ResourceManage.GetString("Operator Prod. Total Report");
            }
            else if (this.m_Type == RptProdType.Scale)
            {
                m_sTitle = ResourceManage.GetString("Scale Prod. Total Report");
            }
            else
            {
                m_sTitle = ResourceManage.GetString("Batch Production Report");
            }

        }
        /// <summary>
        /// 初始化PrintDocument
        /// </summary>
        private void InitPrintDocument()
        {
            // Must run after CreateBuilder has set m_sCondition and after InitDataGridView has
            // filled the grid. m_sCondition is null before the first generator run, and Replace
            // would then throw.
            MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch, so 50, 50, 50, 70 gives half an inch on three
            // sides and 0.7 inch at the bottom. They are reset on every call and override whatever
            // Print Setup brought in.
            MyPrintDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 70);

            // Tabs separate condition parts in the builder text; they become newlines so each part
            // prints on its own title line.
            m_sCondition = m_sCondition.Replace("\t", "\n");

            // The title block is the report title, a newline, then the condition lines. The
            // printer keeps references to the grid and the document, so both must stay filled
            // until printing ends.
            MyDataGridViewPrinter = new DataGridViewPrinter(this.dataGridView1, MyPrintDocument,
                                                    false, true, m_sTitle + "\n" + m_sCondition,
                                  SlpUtils.GetReportFont( 12,System.Drawing.FontStyle.Bold , System.Drawing.GraphicsUnit.Point),
                                                Color.Black, true);

        }
        /// <summary>
        /// 初始化DataGridView数据
        /// </summary>
        /// <param name="m_aTitleList"></param>
        /// <param name="m_aDataList"></param>
        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            // Rebuilds the grid's data table from the generator output, with every column typed as
            // string.
            DataTable dt = new DataTable();
            // Each title becomes a column unless it is TimeHour, so the grid can have one column
            // fewer than the titles.
            for (int i = 0; i < m_aTitleList.Count; i++)
            {
                DataColumn column = new DataColumn(m_aTitleList[i].ToString(), typeof(string));
                // The TimeHour column is left out of the grid and Day is shown as Date. The
                // TimeHour value is likewise skipped when row values are written by position.
                if (column.ToString() != "TimeHour")
                {
                    if (column.ToString() == "Day")
                    {
                        // The "Date" column is created by name and added at the position "Day"
                        // held, so values written by position still line up.
                        dt.Columns.Add("Date");
                    }
                    else
                    {
                        dt.Columns.Add(column);
                    }
                }
            }

            // IndexOf returns -1 when there is no TimeHour title, and then no value is skipped.
            // For example, titles Day, TimeHour, Weight give columns Date and Weight, and a row of
            // values a, b, c is written as Date a and Weight c.
            int hourCol = m_aTitleList.IndexOf("TimeHour");
            foreach (ArrayList m_aDataRow in m_aDataList)
            {
                DataRow row = dt.NewRow();
                int col = 0;
                for (int i = 0; i < m_aDataRow.Count; i++)
                {
                    if (i == hourCol)
                    {
                        continue;
                    }
                    // Values are written by running position after the skip. A record with more
                    // values than the grid has columns would throw, and a null value would throw
                    // at ToString.
                    row[col++] = m_aDataRow[i].ToString();
                }
                dt.Rows.Add(row);
            }
            // Setting the data source replaces any table from an earlier run, so the grid holds
            // only the latest result.
            this.dataGridView1.DataSource = dt;
            // Alignment is decided from the first row only: numeric columns are right-aligned,
            // others left-aligned. An empty result would throw inside the try, and every column
            // would end up left-aligned.
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                try
                {
                    // Parsing uses the current culture. A value such as "12.5" counts as numeric
                    // only where "." is the decimal separator.
                    double iTemp = System.Convert.ToDouble(this.dataGridView1.Rows[0].Cells[i].Value.ToString());
                    this.dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                catch
                {
                    this.dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }
        /// <summary>
        /// 初始化预览效果
        /// </summary>
        private void InitPreview()
        {
            // Builds a new DataGridViewPrinter, then shows a maximized preview that draws pages
            // through MyDocument_PrintPage.
            InitPrintDocument();
            PrintPreviewDialog MyDialog = new PrintPreviewDialog();
            MyDialog.Document = MyPrintDocument;
            MyDialog.WindowState = FormWindowState.Maximized;
            // Zoom 1.0 shows the page at 100 percent.
            MyDialog.PrintPreviewControl.Zoom = 1.0;
            // Hides the print button of the stock preview dialog by its internal control names. If
            // a name is missing, the item lookup fails.
            ToolStrip toolStrip = MyDialog.Controls["toolStrip1"] as ToolStrip;
            if (toolStrip != null)
            {
                toolStrip.Items["printToolStripButton"].Visible = false;
            }
            // Modal. The preview renders its pages here by raising PrintPage until HasMorePages
            // stays false.
            MyDialog.ShowDialog();
        }
        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HourlyTotalForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.button1 = new System.Windows.Forms.Button();
            this.groupType = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioSales = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioProd = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioProdandSales = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScaleGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboOperator = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelOper = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.datePickerTo = new System.Windows.Forms.DateTimePicker();
            this.datePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.groupContent = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioScaleIndividualTotals = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioContent = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.groupType.SuspendLayout();
            this.groupToal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CancelButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(320, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 7;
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
            this.buttonPreview.TabIndex = 4;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(105, 119);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 51);
            this.button1.TabIndex = 47;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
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
            this.groupType.Size = new System.Drawing.Size(442, 93);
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
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.PrintSet;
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
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // groupToal
            // 
            this.groupToal.Controls.Add(this.button1);
            this.groupToal.Controls.Add(this.dataGridView1);
            this.groupToal.Controls.Add(this.label9);
            this.groupToal.Controls.Add(this.comboScaleGroup);
            this.groupToal.Controls.Add(this.label3);
            this.groupToal.Controls.Add(this.label4);
            this.groupToal.Controls.Add(this.comboOperator);
            this.groupToal.Controls.Add(this.labelOper);
            this.groupToal.Controls.Add(this.labelScale);
            this.groupToal.Controls.Add(this.comboScale);
            this.groupToal.Controls.Add(this.label5);
            this.groupToal.Controls.Add(this.datePickerTo);
            this.groupToal.Controls.Add(this.datePickerFrom);
            this.groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupToal.Location = new System.Drawing.Point(8, 138);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new System.Drawing.Size(442, 203);
            this.groupToal.TabIndex = 2;
            this.groupToal.TabStop = false;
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
            this.dataGridView1.Location = new System.Drawing.Point(281, 78);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(93, 31);
            this.dataGridView1.TabIndex = 80;
            this.dataGridView1.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(11, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 14);
            this.label9.TabIndex = 79;
            this.label9.Text = "Scale Group";
            // 
            // comboScaleGroup
            // 
            this.comboScaleGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScaleGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScaleGroup.Location = new System.Drawing.Point(122, 91);
            this.comboScaleGroup.Name = "comboScaleGroup";
            this.comboScaleGroup.Size = new System.Drawing.Size(134, 23);
            this.comboScaleGroup.TabIndex = 2;
            this.comboScaleGroup.Tag = "3";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(277, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 17);
            this.label3.TabIndex = 77;
            this.label3.Text = "To";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(124, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 17);
            this.label4.TabIndex = 76;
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
            this.comboOperator.TabIndex = 0;
            this.comboOperator.Tag = "3";
            // 
            // labelOper
            // 
            this.labelOper.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelOper.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOper.Location = new System.Drawing.Point(11, 24);
            this.labelOper.Name = "labelOper";
            this.labelOper.Size = new System.Drawing.Size(106, 18);
            this.labelOper.TabIndex = 74;
            this.labelOper.Text = "Operator";
            // 
            // labelScale
            // 
            this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScale.Location = new System.Drawing.Point(11, 60);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(107, 17);
            this.labelScale.TabIndex = 73;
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
            this.comboScale.TabIndex = 1;
            this.comboScale.Tag = "3";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(11, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 14);
            this.label5.TabIndex = 71;
            this.label5.Text = "Date";
            // 
            // datePickerTo
            // 
            this.datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerTo.Location = new System.Drawing.Point(276, 136);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.Size = new System.Drawing.Size(134, 21);
            this.datePickerTo.TabIndex = 4;
            this.datePickerTo.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerFrom.Location = new System.Drawing.Point(123, 136);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.Size = new System.Drawing.Size(134, 21);
            this.datePickerFrom.TabIndex = 3;
            this.datePickerFrom.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // groupContent
            // 
            this.groupContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupContent.Controls.Add(this.radioScaleIndividualTotals);
            this.groupContent.Controls.Add(this.radioContent);
            this.groupContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupContent.Location = new System.Drawing.Point(465, 39);
            this.groupContent.Name = "groupContent";
            this.groupContent.Size = new System.Drawing.Size(442, 93);
            this.groupContent.TabIndex = 1;
            this.groupContent.TabStop = false;
            this.groupContent.Text = "Content";
            this.groupContent.Visible = false;
            // 
            // radioScaleIndividualTotals
            // 
            this.radioScaleIndividualTotals.AutoSize = true;
            this.radioScaleIndividualTotals.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioScaleIndividualTotals.Location = new System.Drawing.Point(12, 42);
            this.radioScaleIndividualTotals.Name = "radioScaleIndividualTotals";
            this.radioScaleIndividualTotals.Size = new System.Drawing.Size(161, 18);
            this.radioScaleIndividualTotals.TabIndex = 2;
            this.radioScaleIndividualTotals.Text = "Scale Individual Totals";
            this.radioScaleIndividualTotals.UseVisualStyleBackColor = true;
            this.radioScaleIndividualTotals.CheckedChanged += new System.EventHandler(this.radioScaleIndividualTotals_CheckedChanged);
            // 
            // radioContent
            // 
            this.radioContent.AutoSize = true;
            this.radioContent.Checked = true;
            this.radioContent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioContent.Location = new System.Drawing.Point(12, 20);
            this.radioContent.Name = "radioContent";
            this.radioContent.Size = new System.Drawing.Size(76, 18);
            this.radioContent.TabIndex = 1;
            this.radioContent.TabStop = true;
            this.radioContent.Text = "Content";
            this.radioContent.UseVisualStyleBackColor = true;
            // 
            // HourlyTotalForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.groupToal);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.groupType);
            this.Controls.Add(this.groupContent);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonPreview);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HourlyTotalForm";
            this.ShowInTaskbar = false;
            this.Text = "Hourly Total";
            this.Load += new System.EventHandler(this.HourlyTotalForm_Load);
            this.Shown += new System.EventHandler(this.HourlyTotalForm_Shown);
            this.groupType.ResumeLayout(false);
            this.groupType.PerformLayout();
            this.groupToal.ResumeLayout(false);
            this.groupToal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupContent.ResumeLayout(false);
            this.groupContent.PerformLayout();
            this.ResumeLayout(false);

        }
       #endregion

        /// <summary>
        /// Preview has two paths. The individual-totals report previews through ActiveReports, and
        /// every other case runs the generator and previews the hidden grid through the print
        /// preview dialog.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            // The individual-totals path is taken only when the radio is both enabled and checked.
            // Its Enabled state comes from whether the client supports the report (see
            // InitGroupContent), so a checked but disabled radio falls through to the generator
            // path.
            if (this.radioScaleIndividualTotals.Enabled
                && this.radioScaleIndividualTotals.Checked)
            {
                // Builds the list fresh on each click. On failure it comes back empty or partial,
                // with the error already shown.
                List<ScaleIndividualTotalsData> scaleIndividualTotalsDataList = this.GenerateScaleIndividualTotalsDataList();

                if (scaleIndividualTotalsDataList.Count <= 0)
                {
                    // Logs the condition with a failure flag before telling the user there is
                    // nothing to show.
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                    MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                    return;
                }

                // This preview branch has no printer check, unlike the grid branch and the Print
                // button.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                // The report is built from the From date and the VAT label. Paper kind follows
                // whatever the Print Setup dialog last chose.
                using (RptScaleIndividualTotals report = new RptScaleIndividualTotals(this.datePickerFrom.Value, m_GeneralSetup.m_sVAT))
                {
                    report.DataSource = scaleIndividualTotalsDataList;
                    report.PageSettings.PaperKind = this.MyPrintDocument.PrinterSettings.DefaultPageSettings.PaperSize.Kind;
                    // Run must finish before report.Document is handed to the preview, because the
                    // preview shows the pages Run produced.
                    report.Run();

                    // The second argument is passed as 100.
                    using (PreviewActiveReport preview = new PreviewActiveReport(report.Document, 100))
                    {
                        preview.ShowDialog();
                    }
                }
                return;
            }

            // Fills aTotalRecords and m_aFieldNameList and sets the condition strings used by the
            // log and the print title.
            GenerateReportXml();
            // Both lists stay null only when no run has ever completed, and then the user gets no
            // message beyond the error GenerateReportXml may already have shown.
            if (this.m_aFieldNameList == null || this.aTotalRecords == null)
            {
                return;
            }
            // Table.isDrawLine and isHasTotalRow are static flags. They are switched on only for
            // this preview and switched back off afterwards. An exception from preview setup would
            // skip the reset.
            Table.isDrawLine = true;
            // Both flags are read by the Table type during grid printing, which is why they wrap
            // only the preview branch.
            Table.isHasTotalRow = true;
            if (aTotalRecords.Count <= 0)
            {
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
            }
            else
            {
                // The printer check comes after data generation, so an empty result reports "No
                // Report Data" even when no printer is installed.
                if (!this.previewControl1.PrinterExist())
                {
                    MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                    return;
                }
                // The grid must be filled before InitPreview, because the DataGridViewPrinter
                // draws from dataGridView1.
                this.InitDataGridView(m_aFieldNameList, aTotalRecords);
                // Logged as a success just before the preview opens, whether or not the user goes
                // on to print from it.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                this.InitPreview();
            }
            // Reached after the preview closes, after the empty-data message, but not after the
            // printer-missing return, which leaves both flags set.
            Table.isDrawLine = false;
            Table.isHasTotalRow = false;
        }

        /// <summary>
        /// Shows or hides the wait overlay. Calls must come in pairs, or the overlay is left in the
        /// wrong state.
        /// </summary>
        private void btnControl()
        {
            button1.Visible = !button1.Visible;
            // The report work runs on the UI thread, so the overlay is repainted at once rather
            // than waiting for the message loop.
            this.Refresh();
        }

        /// <summary>
        /// Prints without a preview. The individual-totals report goes through ActiveReports and
        /// every other case goes through MyPrintDocument and the grid printer.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (this.radioScaleIndividualTotals.Enabled
                && this.radioScaleIndividualTotals.Checked)
            {
                // Built on each click like the preview path. An empty list stops before the
                // printer check.
                List<ScaleIndividualTotalsData> scaleIndividualTotalsDataList = this.GenerateScaleIndividualTotalsDataList();
                if (scaleIndividualTotalsDataList.Count <= 0)
                {
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                    MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                    return;
                }

                // The printer is checked only after data exists, so an empty day reports no data
                // even without a printer.
                if (!this.previewControl1.PrinterExist())
                {
                    MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                    return;
                }

                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                using (RptScaleIndividualTotals report = new RptScaleIndividualTotals(this.datePickerFrom.Value, m_GeneralSetup.m_sVAT))
                {
                    report.DataSource = scaleIndividualTotalsDataList;
                    // Pages must be rendered before the printer settings below are applied and the
                    // document is printed.
                    report.Run();

                    // The ActiveReports printer is set from the Print Setup choices (copies,
                    // range, paper, margins, orientation and source), so this path prints with the
                    // same settings as the grid path.
                    var printerSetting = this.MyPrintDocument.PrinterSettings;
                    // These are the ActiveReports document's own settings. Each field is copied
                    // from the System.Drawing settings one at a time.
                    var outputPrinterSetting = report.Document.Printer.PrinterSettings;
                    outputPrinterSetting.Copies = printerSetting.Copies;
                    outputPrinterSetting.Collate = printerSetting.Collate;
                    outputPrinterSetting.Duplex = printerSetting.Duplex;
                    outputPrinterSetting.PrinterName = printerSetting.PrinterName;
                    outputPrinterSetting.PrintRange = printerSetting.PrintRange;
                    outputPrinterSetting.FromPage = printerSetting.FromPage;
                    outputPrinterSetting.ToPage = printerSetting.ToPage;

                    // The paper size name is the System.Drawing paper kind's enum name, and width
                    // and height are copied as they are in hundredths of an inch.
                    report.Document.Printer.DefaultPageSettings.PaperSize =
                        new GrapeCity.ActiveReports.Printing.PaperSize(this.MyPrintDocument.DefaultPageSettings.PaperSize.Kind.ToString(),
                        this.MyPrintDocument.DefaultPageSettings.PaperSize.Width,
                        this.MyPrintDocument.DefaultPageSettings.PaperSize.Height);
                    // These margins are the values MyPrintDocument holds now: the 50, 50, 50, 70
                    // set by any earlier InitPrintDocument, or the printer defaults after Print
                    // Setup.
                    report.Document.Printer.DefaultPageSettings.Margins =
                        new GrapeCity.ActiveReports.Printing.Margins(
                            this.MyPrintDocument.DefaultPageSettings.Margins.Left,
                            this.MyPrintDocument.DefaultPageSettings.Margins.Right,
                            this.MyPrintDocument.DefaultPageSettings.Margins.Top,
                            this.MyPrintDocument.DefaultPageSettings.Margins.Bottom);
                    // Orientation follows the Print Setup choice, not the generator's landscape
                    // setting.
                    report.Document.Printer.DefaultPageSettings.Landscape =
                        this.MyPrintDocument.DefaultPageSettings.Landscape;
                    // The paper source is carried over by raw kind number and name. This assumes
                    // the ActiveReports enum values match the System.Drawing raw kinds.
                    report.Document.Printer.DefaultPageSettings.PaperSource =
                        new GrapeCity.ActiveReports.Printing.PaperSource(
                            (GrapeCity.ActiveReports.Printing.PaperSourceKind)
                            this.MyPrintDocument.DefaultPageSettings.PaperSource.RawKind,
                            this.MyPrintDocument.DefaultPageSettings.PaperSource.SourceName);
                    
                    // Prints the rendered document with the three flags as given here.
                    GrapeCity.ActiveReports.PrintExtension.Print(
                        report.Document, false, true, true);
                }
            }
            else
            {
                // The grid branch matches the preview branch, except that it prints straight away
                // and leaves the static Table flags alone.
                GenerateReportXml();
                if (this.m_aFieldNameList == null || this.aTotalRecords == null)
                {
                    return;
                }
                if (aTotalRecords.Count <= 0)
                {
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                    MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                }
                else
                {
                    if (!this.previewControl1.PrinterExist())
                    {
                        MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                        return;
                    }
                    // The grid must be filled before InitPrintDocument, which builds the printer
                    // over it.
                    this.InitDataGridView(m_aFieldNameList, aTotalRecords);
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                    this.InitPrintDocument();
                    // Print raises PrintPage once per page until MyDataGridViewPrinter reports no
                    // rows remain.
                    MyPrintDocument.Print();
                }
            }
        }

        /// <summary>
        /// Runs the generator for m_Type and fills aTotalRecords and m_aFieldNameList. If
        /// CreateGenerator returns null, or an exception is logged, both keep their previous
        /// values. button1 is a "WaitMessage" overlay; btnControl toggles it, so every call must be
        /// paired with a second call in finally.
        /// </summary>
        private void GenerateReportXml()
        {
            // Shows the overlay. The finally block hides it again on every exit, including the
            // early return below.
            this.btnControl();
            try
            {
                // A new generator on every run, so filter values from earlier runs cannot carry
                // over.
                this._total = this.CreateGenerator(m_Type);
                if (this._total == null)
                {
                    // Reached for the Scale type with individual totals selected, or for an
                    // unknown type. The report lists keep their earlier contents.
                    return;
                }
                // Both dates include their time parts, so the default To value 23:59:59 covers the
                // whole final day.
                this._total.StartDate = datePickerFrom.Value;
                this._total.EndDate = datePickerTo.Value;
                // "All" has no match in the status list and gives -1. For the Scale type the combo
                // is disabled and unfilled, so its empty text also gives -1 unless a scale has an
                // empty name.
                this._total.ScaleId = GetScaleId(comboScale.Text);
                // Department and group start numbers are set to -1 on every run.
                this._total.StartDeptNo = -1;
                this._total.StartGroupNo = -1;
                // CreateBuilder sets m_sCondition and m_sConditionForLog as a side effect. Its
                // return value is not used, and it must run before any print or log step that
                // reads them.
                string xmlFile = Application.StartupPath + "\\" + this.m_Type.ToString() + "Report.xml";
                this.CreateBuilder(m_Type, xmlFile);
                // Selected index 0 is "All", which yields an empty ID list.
                this._total.ScaleIdOfScaleGroup = GetScaleIdOfScaleGroup(comboScaleGroup.SelectedIndex);
                if (this.m_Type == RptProdType.Hourly)
                {
                    // nProdorSales: 0 means production and sales, 1 means production only, 2 means
                    // sales only.
                    if (this.radioProdandSales.Checked)
                    {
                            ((HourlyTotal)this._total).nProdorSales = 0;
                    }
                    else if (this.radioProd.Checked)
                    {
                            ((HourlyTotal)this._total).nProdorSales = 1;
                    }
                    else
                    {
                            ((HourlyTotal)this._total).nProdorSales = 2;
                    }
                }
                // Each record is an ArrayList of values in the order of the field names read on
                // the next line.
                aTotalRecords = this._total.GetProdReportData();
                // Stored only after the records are read, so an exception between the two calls
                // leaves new records with old field names.
                ArrayList fieldNameList = this._total.GetDisplayProdReportFieldNames();
                m_aFieldNameList = fieldNameList;
            }
            catch (Exception ex)
            {
                // Any generator or builder exception is logged and shown as a generic error. The
                // caller then carries on with whatever the lists hold.
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.NOT_OCCUR);
            }
            finally
            {
                // Hides the overlay shown at the start of the method.
                this.btnControl();
            }
        }

        /// <summary>
        /// Sets up the form for m_Type: title, content options, filter combos, the preview page
        /// setting, the per-type layout, version flags and finally the print title.
        /// </summary>
        private void HourlyTotalForm_Load(object sender, EventArgs e)
        {
            // The window title is the localized text keyed by the enum name, such as "Hourly".
            this.Text = ResourceManage.GetString(m_Type.ToString());
            // Must run before Shown, which checks a content option according to the Enabled states
            // set here.
            this.InitGroupContent(m_Type);
            if (this.m_Type == RptProdType.Scale)
            {
                // Scale totals cover every scale, so the scale combo is disabled and never filled
                // for this type.
                this.comboScale.Enabled = false;
            }
            else
            {
                this.comboScale.Enabled = true;
                // Fills the combo with "All" and each listed scale, then selects "All".
                FillScaleComb();
            }
            if (this.m_Type == RptProdType.Operator)
            {
                comboOperator.Visible = true;
                labelOper.Visible = true;
                // Fills the operator list. CreateGenerator treats index 0 as "All", and the next
                // line assumes the list has at least one entry.
                ReportUtil.FillMsgComb(this.m_SlpClient, this.comboOperator, SlpDataTableId.OBT_MSG, 1, true);
                this.comboOperator.SelectedIndex = 0;
            }
            else
            {
                comboOperator.Visible = false;
                labelOper.Visible = false;
            }

            // The generator here is used only to read the landscape setting. GenerateReportXml
            // creates a new one on each run.
            this._total = this.CreateGenerator(m_Type);
            if (this._total == null)
            {
                this.previewControl1.m_bPageSetting = false;
            }
            else
            {
                // The landscape flag read from the generator drives PageSettingSetup on the next
                // line.
                this.previewControl1.m_bPageSetting = this._total.GetPageSettingLandscapeValue();
            }
            this.previewControl1.PageSettingSetup();
            if (m_Type == RptProdType.Hourly)
            {
                // Hourly starts on "Production and Sales Totals".
                radioProdandSales.Checked = true;
                this.FillScaleGroupComb();
            }
            else if (m_Type == RptProdType.Scale)
            {
                // Scale layout: the type box and the group filter are hidden, the remaining
                // controls move into a compact grid and the client area shrinks to 469 by 182.
                this.groupType.Visible = false;
                this.label9.Visible = false;
                this.comboScaleGroup.Visible = false;

                this.labelOper.Location = new System.Drawing.Point(8, 12);
                this.comboOperator.Location = new System.Drawing.Point(120, 6);

                this.labelScale.Location = new System.Drawing.Point(8, 59);
                this.comboScale.Location = new System.Drawing.Point(120, 55);

                this.label5.Location = new System.Drawing.Point(8, 110);
                this.label4.Location = new System.Drawing.Point(121, 90);
                this.label3.Location = new System.Drawing.Point(305, 90);

                this.datePickerFrom.Location= new System.Drawing.Point(120, 110);
                this.datePickerTo.Location = new System.Drawing.Point(304, 110);

                this.button1.Location = new System.Drawing.Point(88, 61);

                this.ClientSize = new System.Drawing.Size(469, 182);
            }
            else if (m_Type == RptProdType.Operator)
            {
                // Operator layout stacks operator, scale, scale group and dates, then shrinks the
                // client area to 469 by 200.
                groupType.Visible = false;

                this.labelOper.Location = new System.Drawing.Point(8, 59);
                this.comboOperator.Location = new System.Drawing.Point(120, 55);

                this.labelScale.Location = new System.Drawing.Point(8, 90);
                this.comboScale.Location = new System.Drawing.Point(120, 89);

                this.label9.Location = new System.Drawing.Point(8, 125);
                this.comboScaleGroup.Location = new System.Drawing.Point(120, 122);

                this.label5.Location = new System.Drawing.Point(8, 175);
                this.label4.Location = new System.Drawing.Point(121, 155);
                this.label3.Location = new System.Drawing.Point(305, 155);
                this.datePickerFrom.Location = new System.Drawing.Point(120, 175);
                this.datePickerTo.Location = new System.Drawing.Point(304, 175);

                this.button1.Location = new System.Drawing.Point(88, 61);

                this.ClientSize = new System.Drawing.Size(469, 200);

                // The Operator type uses the scale group filter, so the group combo is filled
                // here.
                this.FillScaleGroupComb();
            }
            else
            {
                // BatchProd and any other type keep the designer layout and the default type
                // choice.
                radioProdandSales.Checked = true;
                this.FillScaleGroupComb();
            }
            // The lite version disables group filtering, and the combo stays on "All".
            if (SlpApp.theApp.m_bIsLiteVersion)
            {
                // With the group combo disabled, GetScaleIdOfScaleGroup receives index 0 and
                // returns an empty list.
                this.comboScaleGroup.Enabled = false;
            }
            // In the silk version the hourly report is production-only. The type box is hidden and
            // the filter box moves into its place.
            if (SlpApp.theApp.m_bIsSilkVersion && (m_Type == RptProdType.Hourly))
            {
                // radioProd is checked before the box is hidden, so the generator gets production
                // only (nProdorSales 1) and CreateBuilder writes the matching condition text.
                this.radioProd.Checked = true;
                this.groupType.Visible = false;
                // groupToal takes the type box's place, and the hidden box leaves no gap.
                this.groupToal.Location = this.groupType.Location;
            }

            // Runs last so the title reflects the final m_Type.
            SetupThePrinting();
        }

        /// <summary>
        /// Shows the content box only for Scale and Operator, placed and sized where the type box
        /// sits. Other types keep it hidden.
        /// </summary>
        private void InitGroupContent(RptProdType typeProd)
        {
            this.groupContent.Visible = false;
            if ((typeProd == RptProdType.Scale) || (typeProd == RptProdType.Operator))
            {
                // Operator keeps this label, and Scale replaces it just below.
                string TotalsType = ResourceManage.GetString("Operator Totals");
                if (RptProdType.Scale == typeProd)
                {
                    TotalsType = ResourceManage.GetString("Scale Totals");

                    // Each content option is enabled only if the client supports that report. The
                    // Shown handler then checks whichever option is enabled.
                    this.radioContent.Enabled = this.m_SlpClient.IsReportSupported(SlpReportId.TWO_HOUR_TOTAL);
                    // With both options disabled, Shown checks the individual option. Because it
                    // is disabled, every action still takes the generator path.
                    this.radioScaleIndividualTotals.Enabled = this.m_SlpClient.IsReportSupported(SlpReportId.SCALE_INDIVIDUAL_TOTALS);
                }
                else
                {
                    // Operator has no individual report. The option is disabled and hidden so the
                    // action handlers never take that branch.
                    this.radioScaleIndividualTotals.Enabled = false;
                    this.radioScaleIndividualTotals.Visible = false;
                }
                this.radioContent.Text = TotalsType;
                // The content box copies the type box's tab index as well as its place, because
                // the type box is hidden for these types.
                this.groupContent.Location = this.groupType.Location;
                this.groupContent.Size = this.groupType.Size;
                this.groupContent.TabIndex = this.groupType.TabIndex;
                this.groupContent.Visible = true;
                
            }
        }

        /// <summary>
        /// Refills the scale combo from the live status list. Entries are display names, which
        /// GetScaleId later maps back to IDs.
        /// </summary>
        private void FillScaleComb()
        {
            // Fetches a fresh list on every call into the shared scaleList field.
            m_SlpClient.GetScaleStatusList(out scaleList);
            comboScale.Items.Clear();
            comboScale.Items.Add(ResourceManage.GetString("All"));
            foreach (object obj in scaleList)	
			{
                Teltavik.Slp.ScaleDb.SlpScaleSts scale = (Teltavik.Slp.ScaleDb.SlpScaleSts)obj;
              
                // WTI model, disabled and unassigned scales are left out of the list. Index 0
                // stays "All".
                if ((scale.m_nModel != SlpScaleModel.MODEL_WTI) && scale.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb( scale.m_nId ))
                {
                    comboScale.Items.Add(scale.m_sName);
                }
                
			}
            // "All" is added first, so the count is at least one and the selection lands on "All".
            if (comboScale.Items.Count > 0)
            {
                this.comboScale.SelectedIndex = 0;
            }
            
        }

        /// <summary>
        /// Loads the scale setup and lists "All" followed by each group name in setup order.
        /// GetScaleIdOfScaleGroup depends on this order.
        /// </summary>
        private void FillScaleGroupComb()
        {
            object setupObject;

            // Reads the scales setup object. The false argument is passed as given.
            SlpErrCode eSlpErrCode = m_SlpClient.GetSetupObject(SlpSetupType.SCALES, false, out setupObject);
            // On error the message is shown and the combo keeps its earlier items. If it was never
            // filled its index stays -1, which GetScaleIdOfScaleGroup treats as no group.
            if (SlpErrCode.NO_ERROR != eSlpErrCode)
            {
                ClientUtils.ShowErrorMessage(eSlpErrCode);
                return;
            }
            // Kept for GetScaleIdOfScaleGroup, which indexes this same group list.
            m_Scales = (SlpScaleSettings)setupObject;

            comboScaleGroup.Items.Clear();
            comboScaleGroup.Items.Add(ResourceManage.GetString("All"));
            foreach (object item in (ArrayList)m_Scales.m_aScaleGroupDefs)
            {
                comboScaleGroup.Items.Add(((SlpScaleGroupDef)item).m_sName);
            }
            // Starts on "All", so by default no group restricts the report.
            comboScaleGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// Looks a scale up by display name; "All" or an unknown name gives -1. The status list is
        /// fetched again on every call, and duplicate names resolve to the first match.
        /// </summary>
        private int GetScaleId(string sScaleName)
        {
            // A fresh fetch means a scale renamed since the combo was filled is no longer found
            // and gives -1.
            m_SlpClient.GetScaleStatusList(out scaleList);
            foreach (object obj in scaleList)
            {
                Teltavik.Slp.ScaleDb.SlpScaleSts scale = (Teltavik.Slp.ScaleDb.SlpScaleSts)obj;
                if (scale.m_sName == sScaleName)
                {
                    return scale.m_nId;
                }
            }
            return -1;
        }

        /// <summary>
        /// Turns the selected group combo index into the list of scale IDs handed to the generator.
        /// </summary>
        private ArrayList GetScaleIdOfScaleGroup(int ScaleGroupIndex)
        {
            ArrayList refScaleIds = new ArrayList();
            // Index 0 means "All" and -1 means the combo is empty; both skip the block and return
            // an empty list.
            if (ScaleGroupIndex > 0)
            {
                // When a group is chosen, the list starts with 0 ahead of the member scale IDs.
                // Index 0 means "All" and returns an empty list.
                refScaleIds.Add(0); 
                // The combo index minus one maps to m_aScaleGroupDefs, because FillScaleGroupComb
                // added "All" first and then the groups in list order.
                int refScaleGroupId = ((SlpScaleGroupDef)((ArrayList)m_Scales.m_aScaleGroupDefs)[ScaleGroupIndex - 1]).m_nId;
                // For example, groups A (ID 5) and B (ID 7) with index 2 select B. If scales 3 and
                // 9 belong to group 7, the result is 0, 3, 9.
                foreach (SlpScaleDef scale in (ArrayList)m_Scales.m_aScaleDefs)
                {
                    if (scale.m_nScaleGroupNo == refScaleGroupId)
                    {
                        refScaleIds.Add(scale.m_nId);
                    }
                }
            }
            // A group with no member scales returns only the leading 0.
            return refScaleIds;
        }
        /// <summary>
        /// 根据传入模式建立生成器
        /// </summary>
        /// <param name="type"></param>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        private ReportBuilder CreateBuilder(RptProdType type, String xmlFile)
        {
            // Builds two condition texts: a tab-separated one for the print title and builder, and
            // a comma-separated one for the log. It returns the builder for the type, or null for
            // an unknown type.
            string sAllConditionTemp = "";
            // Cleared first so a text from an earlier run cannot leak into this one.
            m_sConditionForLog = "";
            if (type == RptProdType.Hourly)
            {
                // Only Hourly has a type line, so only Hourly's log text begins without a leading
                // comma.
                sAllConditionTemp += ResourceManage.GetString("Type:");
                if (this.radioProdandSales.Checked)
                {
                    sAllConditionTemp += ResourceManage.GetString("Production and Sales Totals");
                }
                else if (this.radioProd.Checked)
                {
                    sAllConditionTemp += ResourceManage.GetString("Production Totals only");
                }
                else
                {
                    sAllConditionTemp += ResourceManage.GetString("Sales Totals only");
                }
                m_sConditionForLog += sAllConditionTemp;
                // The tab makes the type its own printed line once InitPrintDocument turns tabs
                // into newlines.
                sAllConditionTemp += "\t";
            }
            // For example, Hourly with production only and scale "All" gives "Type:Production
            // Totals only", a tab, "Date Range:" with both short dates, a tab, then "Scale:All",
            // each label shown through its resource key.
            sAllConditionTemp += ResourceManage.GetString("Date Range:") +
                                 datePickerFrom.Value.ToShortDateString() 
                                 + " - " + datePickerTo.Value.ToShortDateString();
            m_sConditionForLog += String.Format(", {0}{1} - {2}",
                                             ResourceManage.GetString("Date Range:"), 
                                             datePickerFrom.Value.ToShortDateString(), 
                                             datePickerTo.Value.ToShortDateString());
            if (type != RptProdType.Scale)
            {
                //从第二个comboScale中选择的内容
                sAllConditionTemp +="\t"+ ResourceManage.GetString("Scale:") + comboScale.Text;
                // Every type except Scale logs the scale text, which can be "All".
                m_sConditionForLog += String.Format(", {0} {1}",
                                             ResourceManage.GetString("Scale:"), 
                                             comboScale.Text);          
            }
            // Each branch stores the display text before returning, so m_sCondition is set even
            // for the default branch.
            switch (type)
            {
                case RptProdType.Hourly: 
                    m_sCondition = sAllConditionTemp;
                    // Only the log text carries the scale group. The printed title does not show
                    // it.
                    m_sConditionForLog += String.Format(", {0}: {1}", ResourceManage.GetString("Scale Group"), 
                                            comboScaleGroup.Text);
                    return new HourlyReportBuilder(xmlFile, sAllConditionTemp);
                case RptProdType.Scale: 
                    m_sCondition = sAllConditionTemp;       
                    return new ScaleProdReportBuilder(xmlFile, sAllConditionTemp);
                case RptProdType.Operator:
                    m_sCondition = sAllConditionTemp;    
                    // The operator text is appended after m_sCondition is stored, so it reaches
                    // the builder but not the printed title.
                    sAllConditionTemp += "      Operator:  " + comboOperator.Text;
                    // The operator and scale group go into the log text, separated by commas.
                    m_sConditionForLog += String.Format(", {0} {1}, {2}: {3}", 
                                            ResourceManage.GetString("Operator:"), 
                                            comboOperator.Text, 
                                            ResourceManage.GetString("Scale Group"), 
                                            comboScaleGroup.Text);
                    return new OperatorProdReportBuilder(xmlFile, sAllConditionTemp);
                case RptProdType.BatchProd:
                    m_sCondition = sAllConditionTemp;        
                    return new BatchProdReportBuilder(xmlFile, sAllConditionTemp);
                // An unknown type stores the condition but returns no builder.
                default:
                    m_sCondition = sAllConditionTemp; 
                    return null;		
            }
        }
        /// <summary>
        /// 创建报表数据生成器
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private BaseGenerator CreateGenerator(RptProdType type)
        {
            // Maps the report type to its data generator. Only the Scale branch depends on the
            // content option, and only Operator reads a filter here.
            switch (type)
            {
                case RptProdType.Hourly: 
                    // The production/sales choice is applied later by GenerateReportXml through
                    // the nProdorSales field.
                    return new HourlyTotal(m_SlpClient);               
                case RptProdType.Scale:
                    if (this.radioScaleIndividualTotals.Enabled
                        && this.radioScaleIndividualTotals.Checked)
                    {
                        // A null generator signals the individual-totals path; GenerateReportXml
                        // then returns without data.
                        return null;
                    }
                    // The content option's text becomes the log's report name, so the Scale label
                    // shown in InitGroupContent is what gets logged.
                    ReportLogControl.GetInstance().ReportName = this.radioContent.Text;
                    return new ScaleProdTotal(m_SlpClient);
                case RptProdType.Operator:
                    int OperatorNo;
                    // Index 0 is the "All" entry and maps to -1, meaning every operator.
                    if (comboOperator.SelectedIndex == 0)
                    {
                        // Index 0 is the "All" entry and maps to -1.
                        OperatorNo = -1;
                    }
                    else
                    {
                        // Looks the operator number up from the selected description text.
                        OperatorNo = ReportUtil.GetNoByDescText(this.m_SlpClient, SlpDataTableId.OBT_MSG, comboOperator.Text, 1, 0);
                    }
                    return new OperatorProdTotal(this.m_SlpClient, OperatorNo);
                case RptProdType.BatchProd:
                    return new BatchProd(this.m_SlpClient);             
                default:
                    return null;		
            }
        }

        /// <summary>
        /// Stores the user's printer choice in MyPrintDocument, where both print paths and the
        /// preview read it.
        /// </summary>
        private void buttonSetup_Click(object sender, EventArgs e)
        {
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
                // Page settings come from the chosen printer's defaults, which include its default
                // margins. The grid path then overrides those margins in InitPrintDocument.
                MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        /// <summary>
        /// Draws one page of the grid per call, continuing from where the previous page stopped.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The printer object returns true while rows remain, which asks for another page.
            if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics))
            {
                // HasMorePages stays false when the printer returns false, which ends the print
                // job.
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Exports as comma-separated text. The individual-totals report writes fixed columns with
        /// localized headers, and every other case writes the generator's field names and raw
        /// record values.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (this.radioScaleIndividualTotals.Enabled
                && this.radioScaleIndividualTotals.Checked)
            {
                // The export needs no printer, so only empty data stops it before the file dialog.
                List<ScaleIndividualTotalsData> scaleIndividualTotalsDataList = this.GenerateScaleIndividualTotalsDataList();
                if (scaleIndividualTotalsDataList.Count <= 0)
                {
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                    MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                    return;
                }

                string FileName = "";
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    // The suggested name is the localized report title with spaces removed, an
                    // underscore, the From date as yyyy-MM-dd and ".txt".
                    saveDialog.FileName = string.Format("{0}_{1}.txt",
                                                         ResourceManage.GetString("Scale Individual Totals").Replace(" ", ""), 
                                                         this.datePickerFrom.Value.ToString("yyyy-MM-dd"));
                    saveDialog.Filter = ResourceManage.GetString("TitleTextFilter");
                    // Cancelling the dialog returns without logging.
                    if (saveDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    FileName = saveDialog.FileName;
                }

                // FileMode.Create overwrites an existing file. FileShare.None keeps other writers
                // out while the file is open.
                using (FileStream fsNew = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Encoding.Default writes in the system's default code page, not UTF-8.
                    using (StreamWriter MyStreamWriter = new StreamWriter(fsNew, System.Text.Encoding.Default))
                    {
                        string strRow = string.Empty;
                        // Seventeen quoted header cells, one for each value the loop below writes
                        // per row.
                        strRow = string.Format("\"{0}\"", ResourceManage.GetString("Date"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Scale ID"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Scale Name"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Cash Tenders"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Credit Tenders"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Account Tenders"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Coupon Tenders"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Other Than Cash Tenders"));
                        // The VAT label from general setup appears in the Total Sales header and
                        // again in the next one.
                        strRow += string.Format(",\"{0} ({1} Inc.)\"", ResourceManage.GetString("Total Sales"), this.m_GeneralSetup.m_sVAT);
                        strRow += string.Format(",\"{0} {1}\"", ResourceManage.GetString("Total"), this.m_GeneralSetup.m_sVAT);
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Account Payment"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Service Charge"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Discounts"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Returns"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Customers"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Paid In"));
                        strRow += string.Format(",\"{0}\"", ResourceManage.GetString("Paid Out"));                        
                        MyStreamWriter.WriteLine(strRow);

                        foreach (ScaleIndividualTotalsData scaleIndividualTotalsData in scaleIndividualTotalsDataList)
                        {
                            strRow = string.Empty;
                            // Every row, including the total row, repeats the From date, because
                            // the report covers that single day.
                            strRow = string.Format("\"{0}\"", this.datePickerFrom.Value.ToShortDateString());
                            // The total row, with ID int.MaxValue, gets an empty Scale ID cell.
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.ScaleID != int.MaxValue ? scaleIndividualTotalsData.ScaleID.ToString() : string.Empty);
                            // The name is quoted; the numeric cells after it come from the
                            // FormatExp properties without quotes.
                            strRow += string.Format(",\"{0}\"", scaleIndividualTotalsData.ScaleNameFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.CashTendersFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.CreditTendersFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.AccountTendersFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.CouponTendersFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.OtherThanCashFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.TotalSalesFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.TotalGSTFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.AccountPaymentFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.ServiceChargeFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.DiscountsFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.ReturnsFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.CustomersFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.PaidInFormatExp);
                            strRow += string.Format(",{0}", scaleIndividualTotalsData.PaidOutFormatExp);
                            MyStreamWriter.WriteLine(strRow);
                        }                        
                    }                  
                }
                // Logged as a success only after both writers have been disposed and the file is
                // complete.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
            }
            else
            {
                // Generator path: fills the lists and condition strings just as Preview and Print
                // do.
                GenerateReportXml();
                // If generation failed before any run, both lists are still null, and the export
                // stops without a message.
                if (this.m_aFieldNameList == null || this.aTotalRecords == null)
                {
                    return;
                }
                if (aTotalRecords.Count <= 0)
                {
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                    MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                    return;
                }

                // This dialog suggests no file name, unlike the individual-totals branch.
                string FileName = "";
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    saveDialog.Filter = ResourceManage.GetString("TitleTextFilter");
                    if (saveDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    FileName = saveDialog.FileName;
                } 
            
                // Declared outside the try so the finally block can close whichever was opened.
                FileStream fsNew = null;
                StreamWriter MyStreamWriter = null;
                try
                {
                    fsNew = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);                
                    MyStreamWriter = new StreamWriter(fsNew, System.Text.Encoding.Default);
                    string strRow = "";
                    // Stays -1 when no field is "Description", and then no cell is quoted.
                    int descriptionColIndex = -1;

                    // The header uses the raw field names: "Day" is not renamed and "TimeHour" is
                    // kept, unlike the grid.
                    for (int i = 0; i < m_aFieldNameList.Count; i++)
                    {
                        if (m_aFieldNameList[i].ToString().Trim() == "Description")
                        {
                            descriptionColIndex = i;
                        }
                        strRow += m_aFieldNameList[i].ToString() + ",";
                    }
                    // The header is written without its trailing comma. strHeader keeps that comma
                    // and is used only for the Day check.
                    MyStreamWriter.WriteLine(strRow.Substring(0, strRow.Length - 1));
                    // Keeps the header with its trailing comma. Contains("Day") also matches any
                    // field name that merely includes "Day".
                    string strHeader = strRow;

                    // Counts written records so the last one, the totals row, can be recognised.
                    int lineCount = 0;
                    // Each IndexOf gives -1 when the field is absent, and the matching special
                    // case then never fires.
                    int dayCol = m_aFieldNameList.IndexOf("Day");
                    int hourCol = m_aFieldNameList.IndexOf("TimeHour");
                    foreach (ArrayList records in this.aTotalRecords)
                    {
                        strRow = "";
                        for (int i = 0; i < records.Count; i++)
                        {
                            // Description cells are quoted and their line breaks replaced by
                            // spaces, so each record stays on one line of the file.
                            if (i == descriptionColIndex)
                            {
                                strRow += "\"" + records[i].ToString().Replace("\r\n", " ") + "\","; 
                                continue;
                            }
                            else if (Utils.SlpUtils.IsAeonVietnam
                                    && strHeader.Contains("Day")
                                    && i == dayCol)
                            {
                                // With the SlpUtils flag set and a Day column present, a parsable
                                // Day value becomes two cells: the date as yyyy/MM/dd and an hour
                                // range. For example, a time of 14:05 gives "14:00~14:59". This
                                // adds a column the header does not have.
                                DateTime value;
                                if(DateTime.TryParse(records[i].ToString(), out value))
                                {
                                    string Day = value.ToString("yyyy/MM/dd");
                                    string Time = string.Format(value.ToString("HH") + ":00~" + value.ToString("HH") + ":59");
                                    strRow += Day + "," + Time + ",";
                                }
                                else
                                {
                                    // A Day value that does not parse is written unchanged as one
                                    // cell.
                                    strRow += records[i].ToString() + ",";
                                }
                                continue;
                            }

                            // In the last record, which holds the totals, a non-empty TimeHour
                            // cell gets an extra empty cell in front of it.
                            if (!string.IsNullOrWhiteSpace(records[i].ToString()) && lineCount + 1 == aTotalRecords.Count
                                && i == hourCol)
                            {
                                strRow += ",";
                            }
                            // All other values are written unquoted as they are, so a comma inside
                            // a value splits the cell.
                            strRow += records[i].ToString() + ",";
                        }
                        // Drops the trailing comma. An empty record would call Substring with
                        // length -1 and throw, and the catch below would report it.
                        MyStreamWriter.WriteLine(strRow.Substring(0, strRow.Length - 1)); 
                        lineCount++;      
                    }
                    // Logged only after every record is written. A failure part way leaves a
                    // partial file and no success entry.
                    ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
                }
                catch (Exception ex)
                {
                    SlpClient.m_EventLog.LogException(ex);
                    // The error message includes the exception text. The return still runs the
                    // finally block, which closes the file.
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
                    return;
                }
                finally
                {
                    if (MyStreamWriter != null)
                    {
                        // Closing the writer flushes it and closes the stream beneath it. The
                        // FileStream close after it then has nothing left to do.
                        MyStreamWriter.Close();
                    }
                    if (fsNew != null)
                    {
                        fsNew.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs after Load, when the layout and option states are final. It puts focus on a
        /// sensible control and, for the Scale type, chooses the content option.
        /// </summary>
        private void HourlyTotalForm_Shown(object sender, EventArgs e)
        {
            if (this.m_Type == RptProdType.Hourly)
            {
                if (this.radioProdandSales.Checked)
                {
                    // Only one radio in the type box can be checked, so at most one of these three
                    // assignments takes effect.
                    this.ActiveControl = radioProdandSales;
                }
                if (this.radioProd.Checked)
                {
                    this.ActiveControl = radioProd;
                }
                if (this.radioSales.Checked)
                {
                    this.ActiveControl = radioSales;
                }
            }
            else if (m_Type == RptProdType.Operator)
            {
                // The Operator view has only its one content option, so it is checked every time
                // the form is shown.
                this.radioContent.Checked = true;
                // Focus goes to the operator filter, the Operator report's main input.
                this.ActiveControl = comboOperator;
            }
            else if (m_Type == RptProdType.Scale)
            {
                // Content totals are preferred when supported; otherwise the individual option is
                // checked, which disables the To picker through its CheckedChanged handler.
                if (radioContent.Enabled)
                {
                    this.radioContent.Checked = true;
                }
                else
                {
                    this.radioScaleIndividualTotals.Checked = true;
                }
                // Scale puts focus on the From date, the one input both Scale reports use.
                this.ActiveControl = this.datePickerFrom;
            }
            else if (m_Type == RptProdType.BatchProd)
            {
                // BatchProd sets focus the same way as Hourly.
                if (this.radioProdandSales.Checked)
                {
                    this.ActiveControl = radioProdandSales;
                }
                if (this.radioProd.Checked)
                {
                    this.ActiveControl = radioProd;
                }
                if (this.radioSales.Checked)
                {
                    this.ActiveControl = radioSales;
                }
            }
            else
            {
                // For an unknown type, no option stays checked. GenerateReportXml would then
                // return early because it gets a null generator.
                this.ActiveControl = radioProdandSales;
                // Clearing the check after focusing leaves the type box with nothing selected.
                radioProdandSales.Checked = false;
            }
        }

        /// <summary>
        /// Fires on both check and uncheck, so moving back to the content option re-enables the To
        /// picker.
        /// </summary>
        private void radioScaleIndividualTotals_CheckedChanged(object sender, EventArgs e)
        {
            this.datePickerTo.Enabled = !this.radioScaleIndividualTotals.Checked;
        }

        /// <summary>
        /// Builds the one-day tender report: one row per scale sorted by scale ID, then a grand
        /// total row with ScaleID int.MaxValue. Only the From date is used; the To picker is
        /// disabled while this report is selected. On an exception the list built so far is
        /// returned, so callers see an empty or partial list rather than an error.
        /// </summary>
        private List<ScaleIndividualTotalsData> GenerateScaleIndividualTotalsDataList()
        {
            // Created before the try, so the method returns a list even when the fetch or merge
            // throws.
            List<ScaleIndividualTotalsData> scaleIndividualTotalsDataList = new List<ScaleIndividualTotalsData>();

            // Shows the wait overlay. The finally block hides it again.
            this.btnControl();
            try
            {
                // Sets the log's report name before any data is read, so later log calls use this
                // report's title.
                ReportLogControl.GetInstance().ReportName = this.radioScaleIndividualTotals.Text;
                // The log condition shows the From date twice, because this report covers a single
                // day.
                this.m_sConditionForLog = String.Format(", {0}{1} - {2}",
                                             ResourceManage.GetString("Date Range:"),
                                             this.datePickerFrom.Value.ToShortDateString(),
                                             this.datePickerFrom.Value.ToShortDateString());

                ArrayList scaleToTenderRecords;
                // The date window runs from 0:00:00 to 23:59:59 of the From date only.
                this.m_SlpClient.GetSelSTranRecords(SlpSTranTableId.TENDER,
                    null,
                    this.datePickerFrom.Value.ToString("yyyy-MM-dd 0:00:00"),
                    this.datePickerFrom.Value.ToString("yyyy-MM-dd 23:59:59"),
                    out scaleToTenderRecords);
                // Tender rows keep the scale ID in column 11. Sorting by it lets the loop below
                // start a new per-scale entry whenever the ID changes, so each scale gets exactly
                // one entry and the list stays in ascending ID order.
                ArrayComparerByNumeric compareTender = new ArrayComparerByNumeric(11); //Scale ID
                // After sorting, all rows for one scale sit together, which the per-scale loop
                // below depends on.
                scaleToTenderRecords.Sort(compareTender);

                ArrayList scaleToProductRecords;
                // Product totals for the same single day. They supply only the paid-in and
                // paid-out figures.
                this.m_SlpClient.GetSelectProdRecords(SlpProdTableId.FOUR_BY_SCALE,
                    null,
                    this.datePickerFrom.Value.ToString("yyyy-MM-dd 0:00:00"),
                    this.datePickerFrom.Value.ToString("yyyy-MM-dd 23:59:59"),
                    out scaleToProductRecords);
                // Product rows keep the scale ID in column 2. The sort lets the merge below keep
                // the tender list in ascending ID order.
                ArrayComparerByNumeric compareProd = new ArrayComparerByNumeric(2); //Scale ID
                scaleToProductRecords.Sort(compareProd); 

                //Aggregate scaleToTenderRecords
                int scaleID = -1;
                // Working values for the tender loop. The int totals are reset for each retail row
                // and are not running sums.
                string scaleName = string.Empty;
                ScaleIndividualTotalsData scaleIndividualTotalsData = null;
                int intCashTenders = 0;
                int intTotal_Change = 0;
                int intChange = 0;
                int intOther_Change = 0;
                foreach (ArrayList records in scaleToTenderRecords)    
                {
                    // scaleID starts at -1, so the first record always opens a new entry. This
                    // relies on the sort above; unsorted input would produce duplicate entries for
                    // the same scale.
                    if (System.Convert.ToInt32(records[11]) != scaleID)
                    {
                        // A new ID starts a new entry, which collects every following row until
                        // the ID changes again.
                        scaleID = System.Convert.ToInt32(records[11]);
                        // The scale name is fetched once per entry, not once per row.
                        scaleName = this.m_SlpClient.GetScaleName(scaleID);
                        scaleIndividualTotalsData = new ScaleIndividualTotalsData(scaleID, scaleName);
                        scaleIndividualTotalsData.CurrencyUnit = this.m_GeneralSetup.m_sCurrency;
                        // Decimal places for money are taken from the setup of PLU field 62.
                        scaleIndividualTotalsData.DecPtDigits = SlpClient.m_Setup.m_aPluFields.GetSlpField(62).m_nDecPtDigits;
                        // Appended in ascending ID order because the rows were sorted.
                        scaleIndividualTotalsDataList.Add(scaleIndividualTotalsData);
                    }

                    // Credit, coupon, other-than-cash, sales, tax and discount amounts are added
                    // for every tender row whatever its type. The remaining fields depend on the
                    // tender type in column 1.
                    scaleIndividualTotalsData.CreditTenders = scaleIndividualTotalsData.CreditTenders + System.Convert.ToInt32(records[56]);
                    // These sums run over every row of the scale, so return rows add into Total
                    // Sales as well as into Returns below.
                    scaleIndividualTotalsData.CouponTenders = scaleIndividualTotalsData.CouponTenders + System.Convert.ToInt32(records[54]);
                    scaleIndividualTotalsData.OtherThanCash = scaleIndividualTotalsData.OtherThanCash + System.Convert.ToInt32(records[58]);
                    scaleIndividualTotalsData.TotalSales = scaleIndividualTotalsData.TotalSales + System.Convert.ToInt32(records[14]);
                    scaleIndividualTotalsData.TotalGST = scaleIndividualTotalsData.TotalGST + System.Convert.ToInt32(records[46]);
                    scaleIndividualTotalsData.Discounts = scaleIndividualTotalsData.Discounts + System.Convert.ToInt32(records[31]);
                    // Retail rows feed cash, service charge, customers and returns. Account rows
                    // feed only account tenders, account payment and customers.
                    if (System.Convert.ToInt32(records[1]) == 1) //Tender Type = Retail
                    {
                        // Cash counted for a retail sale is capped at the sale total minus both
                        // change columns. For example, cash 1000, total 800, change 150 and other
                        // change 0 gives 800 - 150 - 0 = 650, which is less than 1000, so 650 is
                        // added.
                        intCashTenders = System.Convert.ToInt32(records[52]);
                        // Column 14 is the same value added to Total Sales above, used here as the
                        // cap's starting point.
                        intTotal_Change = System.Convert.ToInt32(records[14]);
                        intChange = System.Convert.ToInt32(records[189]);
                        intOther_Change = System.Convert.ToInt32(records[190]);
                        if ((intTotal_Change - intChange - intOther_Change) < intCashTenders)  
                        {
                            intCashTenders = (intTotal_Change - intChange - intOther_Change);
                        }
                        scaleIndividualTotalsData.CashTenders = scaleIndividualTotalsData.CashTenders + intCashTenders;
                        // Service charge is counted from retail rows only.
                        scaleIndividualTotalsData.ServiceCharge = scaleIndividualTotalsData.ServiceCharge + System.Convert.ToInt32(records[75]);                        
                        // Each retail tender row counts as one customer. Account payments and
                        // account buyer checks also add one customer below, but account checks
                        // (code 8) do not.
                        scaleIndividualTotalsData.Customers = scaleIndividualTotalsData.Customers + 1;
                        // A return adds its column 14 amount to Returns as well as to Total Sales
                        // above.
                        if (System.Convert.ToInt32(records[6]) == 4) //Tender Code = 4 (RETURN)
                        {
                            scaleIndividualTotalsData.Returns = scaleIndividualTotalsData.Returns + System.Convert.ToInt32(records[14]);
                        }
                    }
                    else if (System.Convert.ToInt32(records[1]) == 2) //Tender Type = Account
                    {
                        // Account codes other than 8, 9 and 10 add nothing beyond the sums above.
                        if (System.Convert.ToInt32(records[6]) == 8) //Tender Code = 8 (Account Check)
                        {
                            // Account tenders take column 189, the same column retail rows use as
                            // change.
                            scaleIndividualTotalsData.AccountTenders = scaleIndividualTotalsData.AccountTenders + System.Convert.ToInt32(records[189]);
                        }
                        else if (System.Convert.ToInt32(records[6]) == 9) //Tender Code = 9 (Account Payment)
                        {
                            // Account payments add column 189 to Account Payment and count one
                            // customer.
                            scaleIndividualTotalsData.AccountPayment = scaleIndividualTotalsData.AccountPayment + System.Convert.ToInt32(records[189]);
                            scaleIndividualTotalsData.Customers = scaleIndividualTotalsData.Customers + 1; 
                        }
                        else if (System.Convert.ToInt32(records[6]) == 10) //Tender Code = 10 (Account Buyer Check)                        
                        {
                            scaleIndividualTotalsData.Customers = scaleIndividualTotalsData.Customers + 1; 
                        }
                    }
                }

                //Aggregate scaleToProductRecords
                int jj = 0;
                foreach (ArrayList records in scaleToProductRecords)
                {
                    // The merge below finds the existing entry for this scale or inserts a new one
                    // in front of the first larger ID, so the list stays sorted. It can do this
                    // only because the tender loop left the list ascending.
                    scaleIndividualTotalsData = null;

                    // Product rows carry their scale ID in column 2, unlike the tender rows'
                    // column 11.
                    scaleID = System.Convert.ToInt32(records[2]);
                    // Fetched before the search, so the name is looked up even when an entry for
                    // the scale already exists.
                    scaleName = this.m_SlpClient.GetScaleName(scaleID);

                    jj = 0;
                    // Linear search through the ascending list. The first entry with a larger ID
                    // marks the insert point.
                    while (jj < scaleIndividualTotalsDataList.Count)
                    {
                        if (scaleIndividualTotalsDataList[jj].ScaleID == scaleID)
                        {
                            scaleIndividualTotalsData = scaleIndividualTotalsDataList[jj];
                            break;
                        }
                        else if (scaleIndividualTotalsDataList[jj].ScaleID > scaleID)
                        {
                            scaleIndividualTotalsData = new ScaleIndividualTotalsData(scaleID, scaleName);
                            scaleIndividualTotalsData.CurrencyUnit = this.m_GeneralSetup.m_sCurrency;
                            scaleIndividualTotalsData.DecPtDigits = SlpClient.m_Setup.m_aPluFields.GetSlpField(62).m_nDecPtDigits;
                            // Inserting at jj keeps the list ascending. For IDs 2 and 5 with
                            // product scale 4, the new entry goes at index 1, giving 2, 4, 5.
                            scaleIndividualTotalsDataList.Insert(jj, scaleIndividualTotalsData);
                            break;
                        } 
                        jj++;
                    }
                    // No entry was found or inserted, so the ID is larger than every existing one,
                    // or the list is empty, and it goes at the end.
                    if (scaleIndividualTotalsData == null)
                    {
                        scaleIndividualTotalsData = new ScaleIndividualTotalsData(scaleID, scaleName);
                        scaleIndividualTotalsData.CurrencyUnit = this.m_GeneralSetup.m_sCurrency;
                        scaleIndividualTotalsData.DecPtDigits = SlpClient.m_Setup.m_aPluFields.GetSlpField(62).m_nDecPtDigits;
                        scaleIndividualTotalsDataList.Add(scaleIndividualTotalsData);
                    }
                    
                    // PaidIn and PaidOut are assigned, not added. If a scale has more than one
                    // product row, the last row wins.
                    scaleIndividualTotalsData.PaidIn = Convert.ToInt32(records[7]);
                    // Paid-out comes from column 11 of the product row.
                    scaleIndividualTotalsData.PaidOut = Convert.ToInt32(records[11]);
                }

                //Add scale not found in Scaletotals or Scaleproducttotals
                this.m_SlpClient.GetScaleStatusList(out scaleList);
                // Only enabled CL3000, CL5000J and CL5000 model scales assigned to this database
                // get an empty row when they had no transactions. Other models show up only if
                // they have data.
                foreach (Teltavik.Slp.ScaleDb.SlpScaleSts scale in scaleList)
                {
                    // Only these three models are considered. Each one still has to be enabled and
                    // assigned to the database before an empty row is added.
                    if (scale.m_nModel == SlpScaleModel.MODEL_WH_CL3000
                        || scale.m_nModel == SlpScaleModel.MODEL_WH_CL5000J
                        || scale.m_nModel == SlpScaleModel.MODEL_WH_CL5000)
                    {
                        scaleIndividualTotalsData = null;
                        // A scale that already has an entry is left unchanged; only the ones
                        // missing from the list get a new empty entry.
                        if (scale.m_bIsEnabled && this.m_SlpClient.IsScaleAssignedToDb(scale.m_nId))
                        {
                            jj = 0;
                            while (jj < scaleIndividualTotalsDataList.Count)
                            {
                                if (scaleIndividualTotalsDataList[jj].ScaleID == scale.m_nId)
                                {
                                    scaleIndividualTotalsData = scaleIndividualTotalsDataList[jj];
                                    break;
                                }
                                else if (scaleIndividualTotalsDataList[jj].ScaleID > scale.m_nId)
                                {
                                    // Unlike the other insert paths, this entry does not get
                                    // CurrencyUnit or DecPtDigits set.
                                    scaleIndividualTotalsData = new ScaleIndividualTotalsData(scale.m_nId, scale.m_sName);
                                    // The insert keeps the list in ascending ID order, so the
                                    // total row added next still comes last.
                                    scaleIndividualTotalsDataList.Insert(jj, scaleIndividualTotalsData);
                                    break;
                                } 
                                jj++;
                            }
                            // A scale with a larger ID than every entry, or an empty list, appends
                            // here with currency and decimals set.
                            if (scaleIndividualTotalsData == null)
                            {
                                scaleIndividualTotalsData = new ScaleIndividualTotalsData(scale.m_nId, scale.m_sName);
                                scaleIndividualTotalsData.CurrencyUnit = this.m_GeneralSetup.m_sCurrency;
                                scaleIndividualTotalsData.DecPtDigits = SlpClient.m_Setup.m_aPluFields.GetSlpField(62).m_nDecPtDigits;
                                scaleIndividualTotalsDataList.Add(scaleIndividualTotalsData);
                            }

                        }
                    }
                }

                //Generate total line
                scaleIndividualTotalsData = new ScaleIndividualTotalsData(int.MaxValue, "");
                // The total row uses ID int.MaxValue, which sorts after any real ID and lets the
                // export leave its Scale ID cell empty.
                scaleIndividualTotalsData.CurrencyUnit = this.m_GeneralSetup.m_sCurrency;
                scaleIndividualTotalsData.DecPtDigits = SlpClient.m_Setup.m_aPluFields.GetSlpField(62).m_nDecPtDigits;
                // The total row is not yet in the list, so it is not counted into itself.
                foreach (ScaleIndividualTotalsData unitScaleIndividualTotalsData in scaleIndividualTotalsDataList)
                {
                    scaleIndividualTotalsData.CashTenders = scaleIndividualTotalsData.CashTenders + unitScaleIndividualTotalsData.CashTenders;
                    scaleIndividualTotalsData.CreditTenders = scaleIndividualTotalsData.CreditTenders + unitScaleIndividualTotalsData.CreditTenders;
                    scaleIndividualTotalsData.AccountTenders = scaleIndividualTotalsData.AccountTenders + unitScaleIndividualTotalsData.AccountTenders;
                    scaleIndividualTotalsData.CouponTenders = scaleIndividualTotalsData.CouponTenders + unitScaleIndividualTotalsData.CouponTenders;
                    scaleIndividualTotalsData.OtherThanCash = scaleIndividualTotalsData.OtherThanCash + unitScaleIndividualTotalsData.OtherThanCash;
                    scaleIndividualTotalsData.AccountPayment = scaleIndividualTotalsData.AccountPayment + unitScaleIndividualTotalsData.AccountPayment;
                    scaleIndividualTotalsData.ServiceCharge = scaleIndividualTotalsData.ServiceCharge + unitScaleIndividualTotalsData.ServiceCharge;
                    scaleIndividualTotalsData.Discounts = scaleIndividualTotalsData.Discounts + unitScaleIndividualTotalsData.Discounts;
                    scaleIndividualTotalsData.Returns = scaleIndividualTotalsData.Returns + unitScaleIndividualTotalsData.Returns;
                    scaleIndividualTotalsData.Customers = scaleIndividualTotalsData.Customers + unitScaleIndividualTotalsData.Customers;
                    scaleIndividualTotalsData.TotalSales = scaleIndividualTotalsData.TotalSales + unitScaleIndividualTotalsData.TotalSales;
                    scaleIndividualTotalsData.TotalGST = scaleIndividualTotalsData.TotalGST + unitScaleIndividualTotalsData.TotalGST;
                    // Paid-in and paid-out are summed across scales here, even though each scale's
                    // own figure was assigned from its last product row.
                    scaleIndividualTotalsData.PaidIn = scaleIndividualTotalsData.PaidIn + unitScaleIndividualTotalsData.PaidIn;
                    scaleIndividualTotalsData.PaidOut = scaleIndividualTotalsData.PaidOut + unitScaleIndividualTotalsData.PaidOut;
                }
                // Appended last, so the total row is always the final element when the method
                // completes without error.
                scaleIndividualTotalsDataList.Add(scaleIndividualTotalsData);                
            }
            catch (Exception exception)
            {
                // The error is logged and shown. The caller then gets the entries built so far and
                // no total row.
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.NOT_OCCUR);
            }
            finally
            {
                this.btnControl();
            }

            // The callers treat an empty list as "No Report Data".
            return scaleIndividualTotalsDataList;
        }
    }
}

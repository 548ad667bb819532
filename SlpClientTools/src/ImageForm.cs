/*
 * Lets the user choose a range of image record numbers and a scale model, then load the matching
 * records and their pictures through ImageList and preview, print or export them. Preview, Print
 * and Export each start with GenerateReportXml, which refreshes the record list, the image bytes,
 * the field names and the condition text held in fields. Preview and Print then copy those into
 * the hidden dataGridView1 with InitDataGridView. InitPrintDocument wraps that grid in a
 * DataGridViewPrinter, which the shared PrintDocument draws page by page. The Load handler applies
 * the saved landscape setting and prepares the print dialog and title, and Shown adjusts the radio
 * layout. m_SlpClient is handed to every data call, so its value when the form is shown decides
 * where records come from.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Accessory;
using System.Drawing.Printing;
using System.Collections.Generic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for ImageForm.
	/// </summary>
    public class ImageForm : FormEx
    {

        /// <summary>
        /// One entry per record, each an ArrayList of field values in the same order as
        /// m_aFieldNameList. It stays null until GenerateReportXml first succeeds.
        /// </summary>
        ArrayList aTotalRecords;
        /// <summary>
        /// Model code handed to ImageList.ScaleModel. It starts at 6, the code for SR2000, which
        /// matches the radio button the designer checks.
        /// </summary>
        int nScaleModel = 6;
        /// <summary>
        /// Used only by the Select buttons to choose a reference table. None means no radio button
        /// is checked.
        /// </summary>
        private enum ScaleModel
        {
            None = 0,
            SR2000,
            UNI7,
            NET4,
            UNI8,
            UNI10
        }
        /// <summary>
        /// Public, so the caller can set it. Load, the Select buttons and GenerateReportXml all
        /// pass it on.
        /// </summary>
        public SlpClient m_SlpClient = null;
        private LabelTitleEx label2;
        private LabelTitleEx label1;
        private ButtonEx buttonSelectTo;
        private ButtonEx buttonSelectFrom;
        private NumTextBoxCtrl numTextTo;
        private NumTextBoxCtrl numTextFrom;
        private LabelTitleEx label3;
        private System.ComponentModel.Container components = null;
        private ButtonEx buttonPreview;
        private GroupBoxEx groupBox1;
        private RadioButtonEx radioSr2000;
        private RadioButtonEx radioUni7;
        private PreviewControl previewControl1;
        /// <summary>
        /// Query object for the image records. Load creates one, and each GenerateReportXml call
        /// replaces it.
        /// </summary>
        private ImageList _total;
        /// <summary>
        /// Column titles in display order. Index 1 is treated as the picture column everywhere in
        /// this form.
        /// </summary>
        private ArrayList m_aFieldNameList;
        /// <summary>
        /// Hidden by the designer. It exists only as the data source that DataGridViewPrinter reads
        /// when previewing or printing.
        /// </summary>
        private DataGridView dataGridView1;
        private ButtonEx buttonSetup;
        private ButtonEx buttonExport;
        /// <summary>
        /// Shared by Preview, Print and Print Setup, so page settings changed by one carry over to
        /// the others.
        /// </summary>
        private PrintDocument MyPrintDocument;
        private ButtonEx buttonPrint;
        /// <summary>
        /// Created with the form and configured in SetupThePrinting. Its chosen settings are copied
        /// to MyPrintDocument only when the user confirms Print Setup.
        /// </summary>
        private PrintDialog MyPrintDialog = new PrintDialog();
        /// <summary>
        /// Range and count line printed under the title. It is rewritten by every successful
        /// GenerateReportXml.
        /// </summary>
        private string m_sCondition;
        /// <summary>
        /// Localized report heading. It is set during Load, before any button can call
        /// InitPrintDocument.
        /// </summary>
        private string m_sTitle;
        /// <summary>
        /// A new instance is created by each InitPrintDocument call.
        /// </summary>
        private DataGridViewPrinter MyDataGridViewPrinter;
        private GroupBoxEx groupBox2;
        private RadioButtonEx radioNet4;
        private RadioButtonEx radioUni8;
        private RadioButtonEx radioUni10;
        /// <summary>
        /// One entry per record, each an ArrayList whose first item is the picture bytes. It is
        /// kept in the same record order as aTotalRecords.
        /// </summary>
        private ArrayList m_aImageList = null;
        public ImageForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // Runs after InitializeComponent because the controls it walks exist only from then
            // on.
            ResourceManage.ChangeControlText(this.Controls);

            
            //
            //setup Icon
            //
            Icon theIcon = null;

            // A missing or unreadable icon file is ignored and the form keeps the icon set by the
            // designer.
            try
            {
                // The icon file is looked for in the folder the application started from.
                theIcon = new Icon(Application.StartupPath + @"\" + "SLP-V.ico");
            }
            catch
            {
                theIcon = null;
            }

            if (theIcon != null)
            {
                this.Icon = theIcon;
            }
            // This PreviewControl is never added to Controls. It is used only for its printer
            // check and page-setting calls.
            previewControl1 = new PreviewControl();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSelectTo = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelectFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextTo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextFrom = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioUni10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioUni8 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioNet4 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioSr2000 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioUni7 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(254, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 30;
            this.label2.Tag = "";
            this.label2.Text = "To";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(95, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 29;
            this.label1.Tag = "";
            this.label1.Text = "From";
            // 
            // buttonSelectTo
            // 
            this.buttonSelectTo.BackImage = null;
            this.buttonSelectTo.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(159));
            this.buttonSelectTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectTo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectTo.Image")));
            this.buttonSelectTo.Location = new System.Drawing.Point(326, 33);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectTo.TabIndex = 28;
            this.buttonSelectTo.Tag = "";
            this.buttonSelectTo.Text = "&Select...";
            this.buttonSelectTo.UseVisualStyleBackColor = false;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);
            // 
            // buttonSelectFrom
            // 
            this.buttonSelectFrom.BackImage = null;
            this.buttonSelectFrom.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(159));
            this.buttonSelectFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFrom.Image")));
            this.buttonSelectFrom.Location = new System.Drawing.Point(167, 33);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectFrom.TabIndex = 27;
            this.buttonSelectFrom.Tag = "";
            this.buttonSelectFrom.Text = "&Select...";
            this.buttonSelectFrom.UseVisualStyleBackColor = false;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);
            // 
            // numTextTo
            // 
            this.numTextTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTo.Location = new System.Drawing.Point(253, 33);
            this.numTextTo.Name = "numTextTo";
            this.numTextTo.NumValue = 99999999;
            this.numTextTo.Size = new System.Drawing.Size(66, 22);
            this.numTextTo.TabIndex = 26;
            this.numTextTo.Tag = "";
            // 
            // numTextFrom
            // 
            this.numTextFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextFrom.Location = new System.Drawing.Point(94, 33);
            this.numTextFrom.Name = "numTextFrom";
            this.numTextFrom.NumValue = 1;
            this.numTextFrom.Size = new System.Drawing.Size(66, 22);
            this.numTextFrom.TabIndex = 25;
            this.numTextFrom.Tag = "";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(10, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 16);
            this.label3.TabIndex = 34;
            this.label3.Text = "Image No.";
            // 
            // buttonPreview
            // 
            this.buttonPreview.BackImage = null;
            this.buttonPreview.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(128));
            this.buttonPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreview.Image")));
            this.buttonPreview.Location = new System.Drawing.Point(76, 5);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(62, 30);
            this.buttonPreview.TabIndex = 35;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.radioUni10);
            this.groupBox1.Controls.Add(this.radioUni8);
            this.groupBox1.Controls.Add(this.radioNet4);
            this.groupBox1.Controls.Add(this.radioSr2000);
            this.groupBox1.Controls.Add(this.radioUni7);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(8, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(678, 70);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            // 
            // radioUni10
            // 
            this.radioUni10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUni10.Location = new System.Drawing.Point(556, 28);
            this.radioUni10.Name = "radioUni10";
            this.radioUni10.Size = new System.Drawing.Size(76, 24);
            this.radioUni10.TabIndex = 71;
            this.radioUni10.Text = "UNI-10";
            // 
            // radioUni8
            // 
            this.radioUni8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUni8.Location = new System.Drawing.Point(468, 28);
            this.radioUni8.Name = "radioUni8";
            this.radioUni8.Size = new System.Drawing.Size(82, 24);
            this.radioUni8.TabIndex = 3;
            this.radioUni8.Text = "UNI-8";
            // 
            // radioNet4
            // 
            this.radioNet4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioNet4.Location = new System.Drawing.Point(267, 28);
            this.radioNet4.Name = "radioNet4";
            this.radioNet4.Size = new System.Drawing.Size(195, 24);
            this.radioNet4.TabIndex = 2;
            this.radioNet4.Text = "UNI-9/WM-AI, MICROScale";
            // 
            // radioSr2000
            // 
            this.radioSr2000.Checked = true;
            this.radioSr2000.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioSr2000.Location = new System.Drawing.Point(14, 28);
            this.radioSr2000.Name = "radioSr2000";
            this.radioSr2000.Size = new System.Drawing.Size(116, 24);
            this.radioSr2000.TabIndex = 0;
            this.radioSr2000.TabStop = true;
            this.radioSr2000.Text = "SR2000Scale";
            // 
            // radioUni7
            // 
            this.radioUni7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUni7.Location = new System.Drawing.Point(136, 28);
            this.radioUni7.Name = "radioUni7";
            this.radioUni7.Size = new System.Drawing.Size(62, 24);
            this.radioUni7.TabIndex = 0;
            this.radioUni7.Text = "UNI7";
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
            this.dataGridView1.Location = new System.Drawing.Point(415, 33);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(51, 31);
            this.dataGridView1.TabIndex = 69;
            this.dataGridView1.Visible = false;
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(135));
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 68;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(84));
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.Location = new System.Drawing.Point(144, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 66;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(130));
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(212, 5);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 67;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSelectTo);
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Controls.Add(this.numTextFrom);
            this.groupBox2.Controls.Add(this.numTextTo);
            this.groupBox2.Controls.Add(this.buttonSelectFrom);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(8, 115);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(481, 84);
            this.groupBox2.TabIndex = 70;
            this.groupBox2.TabStop = false;
            // 
            // ImageForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonPreview);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageForm";
            this.ShowInTaskbar = false;
            this.Text = "Image";
            this.Load += new System.EventHandler(this.ImageForm_Load);
            this.Shown += new System.EventHandler(this.ImageForm_Shown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Opens the record picker for the table that matches the checked model. The picker starts
        /// at the current From number, and the chosen number is written back into the field.
        /// </summary>
        private void buttonSelectFrom_Click(object sender, System.EventArgs e)
        {
            int nCurrentRecNo = numTextFrom.NumValue;
            // Keeps the default enum value when GetSelectScaleModel returns None, because no case
            // of the switch matches it.
            SlpDataTableId nTableId = new SlpDataTableId();
            switch (GetSelectScaleModel())
            {
                case ScaleModel.SR2000:
                    nTableId = SlpDataTableId.GOAL_WEIGH_REFERENCE_SR2000;
                    break;
                case ScaleModel.UNI7:
                    nTableId = SlpDataTableId.GOAL_WEIGH_REFERENCE_UNI7;
                    break;
                case ScaleModel.NET4:
                    nTableId = SlpDataTableId.GW_REFERENCE_NT;
                    break;
                case ScaleModel.UNI8:
                    nTableId = SlpDataTableId.GW_REFERENCE_UNI8;
                    break;
                case ScaleModel.UNI10:
                    nTableId = SlpDataTableId.GW_REFERENCE_UNI10;
                    break;
            }

            // On any error code the field keeps its previous number.
            SlpErrCode nErrCode = ClientUtils.SelectRecNoFromTable(m_SlpClient, nTableId, nCurrentRecNo, out nCurrentRecNo);
            if (nErrCode != SlpErrCode.ERR_NONE)
                return;
            numTextFrom.NumValue = nCurrentRecNo;
        }

        /// <summary>
        /// Same as buttonSelectFrom_Click, but for the To field.
        /// </summary>
        private void buttonSelectTo_Click(object sender, System.EventArgs e)
        {
            int nCurrentRecNo = numTextTo.NumValue;
            SlpDataTableId nTableId = new SlpDataTableId();
            switch (GetSelectScaleModel())
            {
                case ScaleModel.SR2000:
                    nTableId = SlpDataTableId.GOAL_WEIGH_REFERENCE_SR2000;
                    break;
                case ScaleModel.UNI7:
                    nTableId = SlpDataTableId.GOAL_WEIGH_REFERENCE_UNI7;
                    break;
                case ScaleModel.NET4:
                    nTableId = SlpDataTableId.GW_REFERENCE_NT;
                    break;
                case ScaleModel.UNI8:
                    nTableId = SlpDataTableId.GW_REFERENCE_UNI8;
                    break;
                case ScaleModel.UNI10:
                    nTableId = SlpDataTableId.GW_REFERENCE_UNI10;
                    break;
            }
            SlpErrCode nErrCode = ClientUtils.SelectRecNoFromTable(m_SlpClient, nTableId, nCurrentRecNo, out nCurrentRecNo);
            if (nErrCode != SlpErrCode.ERR_NONE)
                return;
            numTextTo.NumValue = nCurrentRecNo;
        }

        /// <summary>
        /// Rebuilds the data, checks for records and a printer, fills the hidden grid and then
        /// opens the preview. Each check that fails stops the sequence before any grid or print
        /// work is done.
        /// </summary>
        private void buttonPreview_Click(object sender, System.EventArgs e)
        {
            GenerateReportXml();

            // aTotalRecords is null if GenerateReportXml failed on its first call; as in Export,
            // nothing more is done then.
            if (m_aFieldNameList == null || aTotalRecords == null)
                return;
            if (aTotalRecords.Count <= 0)
            {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }

            // The printer is checked before the grid is built, so a machine without a printer
            // never loads pictures into the grid.
            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }

            // The grid must be filled before InitPreview, because the DataGridViewPrinter created
            // there reads dataGridView1.
            InitDataGridView(m_aFieldNameList, this.aTotalRecords);

            InitPreview();
        }

        /// <summary>
        /// Runs the same sequence as Preview but prints straight away, with no dialog. It uses
        /// whatever printer settings MyPrintDocument currently holds.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            GenerateReportXml();

            if (m_aFieldNameList == null || aTotalRecords == null)
                return;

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
            InitDataGridView(m_aFieldNameList, this.aTotalRecords);

            InitPrintDocument();
            // Print raises PrintPage once per page until MyPrintDocument_PrintPage stops setting
            // HasMorePages.
            MyPrintDocument.Print();
        }

        /// <summary>
        /// Rebuilds _total from the current From/To numbers and the checked model, then refreshes
        /// the records, images, field names and condition text. On an exception it logs and shows
        /// ERR_XML but leaves those fields as they were, so aTotalRecords may still be null on the
        /// first call.
        /// </summary>
        private void GenerateReportXml()
        {
            try
            {
                _total = new ImageList(m_SlpClient);
                // The range comes straight from the two number fields. Their designer defaults are
                // 1 and 99999999.
                _total.StartNo = numTextFrom.NumValue;
                _total.EndNo = numTextTo.NumValue;
                // These codes are handed to ImageList.ScaleModel. They differ from the ScaleModel
                // enum values used by the Select buttons, so the two mappings have to be kept in
                // step by hand.
                if (radioSr2000.Checked)
                {
                    // Checks run in the order the buttons appear. If no button is checked,
                    // nScaleModel keeps its previous value.
                    nScaleModel = 6;
                }
                else if (radioUni7.Checked)
                {
                    nScaleModel = 9;
                }
                else if (radioNet4.Checked)
                {
                    nScaleModel = 12;
                }
                else if (radioUni8.Checked)
                {
                    nScaleModel = 14;
                }
                else if (radioUni10.Checked)
                { 
                    nScaleModel = 15;
                }
                _total.ScaleModel = nScaleModel;
                // GetData and GetImageData are called on the same object so that both lists
                // describe the same records in the same order.
                aTotalRecords = _total.GetData();
                m_aImageList = _total.GetImageData();

                ArrayList arrayList = _total.GetDisplayFieldNames();

                // Example: From 1, To 20 with 7 records gives "Image:1 - 20       Count:7", with
                // localized labels.
                string strCondition = ResourceManage.GetString("Image:") + numTextFrom.NumValue.ToString() + " - " + numTextTo.NumValue.ToString()
                    + "       " + ResourceManage.GetString("Count:") + aTotalRecords.Count.ToString();
                // The field names and condition are set only after everything above has succeeded.
                // aTotalRecords and m_aImageList have already been replaced by then.
                m_aFieldNameList = arrayList;
                m_sCondition = strCondition;

            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_XML);
            }
        }

        /// <summary>
        /// Shows the shared print dialog. Cancelling it leaves MyPrintDocument unchanged.
        /// </summary>
        private void buttonSetup_Click(object sender, System.EventArgs e)
        {
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                // Copying DefaultPageSettings as well makes the paper and orientation chosen in
                // the dialog apply to later prints.
                MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
                MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        /// <summary>
        /// Sets up printing once, when the form loads, before any button can be used.
        /// </summary>
        private void ImageForm_Load(object sender, System.EventArgs e)
        {
            _total = new ImageList(m_SlpClient);
            // A separate ImageList is built here only to read the saved landscape setting;
            // GenerateReportXml replaces _total later.
            previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();
            // The landscape flag is set on previewControl1 before PageSettingSetup is called.
            previewControl1.PageSettingSetup();
            // Besides configuring MyPrintDialog, this sets m_sTitle, which InitPrintDocument
            // concatenates into the report heading.
            SetupThePrinting();
        }

        /// <summary>
        /// Each call draws as much of the grid as fits on the page that e.Graphics represents.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // DrawDataGridView returns true while rows remain, which asks the PrintDocument for
            // another page.
            if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics))
                e.HasMorePages = true;
        }

        /// <summary>
        /// Builds a DataTable with one column per title and one row per record, then binds it to
        /// the hidden grid. A record with more values than there are titles would index past the
        /// table's columns.
        /// </summary>
        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            DataTable theTable = new DataTable();

            for (int i = 0; i < m_aTitleList.Count; i++)
            {
                DataColumn theCol;
                // Column 1 is the picture column; every other column holds strings.
                // InitPrintDocument and the alignment loop below rely on the same index 1.
                if (i == 1)
                {
                    theCol = new DataColumn(m_aTitleList[i].ToString(), typeof(System.Drawing.Image));
                }
                else
                {
                    theCol = new DataColumn(m_aTitleList[i].ToString(), typeof(System.String));
                }
                theTable.Columns.Add(theCol);
            }
            // Counts rows so that each row can find its picture by position in m_aImageList.
            int iRec = 0;
            foreach (ArrayList a in m_aDataList)
            {
                DataRow row = theTable.NewRow();
                for (int j = 0; j < a.Count; j++)
                {
                    // A cell whose text starts with the "@~@" marker is replaced by the picture of
                    // the same record: row N takes the first entry of m_aImageList[N], so both
                    // lists must stay in the same record order. The text must be longer than 3
                    // characters, so a bare "@~@" stays text.
                    if (m_aImageList!=null && m_aImageList.Count > 0 && a[j].ToString().Length > 3 && a[j].ToString().Substring(0, 3) == "@~@")
                    {
                        // If the first entry is not a byte array, the cast gives null.
                        // MemoryStream then throws on null, and GetImageFromBytes turns that into
                        // a null cell.
                        byte[] bytes = ((ArrayList)m_aImageList[iRec])[0] as byte[];
                        row[j] = GetImageFromBytes(bytes);
                    }
                    else
                    {
                        // Column 1 is typed as Image, so a cell there that carries no marker gets
                        // null rather than its text, which the column could not hold.
                        if (j == 1)
                            row[j] = null;
                        else
                            row[j] = a[j].ToString();
                    }
                }
                iRec++;
                theTable.Rows.Add(row);
            }
            // Setting DataSource makes the grid generate its columns from the table. The alignment
            // loop below therefore runs afterwards.
            dataGridView1.DataSource = theTable;
            // The picture column is centred and every text column is left aligned.
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (i == 1)
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                else
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            }
        }

        /// <summary>
        /// Turns stored bytes into an Image, or returns null when they cannot be read.
        /// </summary>
        private System.Drawing.Image GetImageFromBytes(byte[] bytes)
        {
            // Image.FromStream needs its stream for the image's lifetime; the stream is closed
            // here right after loading.
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(bytes);
                return System.Drawing.Image.FromStream(ms);
            }
            catch
            {
                // Bytes that do not decode to an image give null, so that cell stays empty instead
                // of stopping the load.
                return null;
            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
        }
        /// <summary>
        /// Builds a fresh print document and shows it in a maximized, modal preview. The preview
        /// renders pages through the same PrintPage handler that printing uses.
        /// </summary>
        private void InitPreview()
        {
            InitPrintDocument();

            // A new dialog is created for each preview and is not disposed here.
            PrintPreviewDialog printPreviewDlg = new PrintPreviewDialog();

            printPreviewDlg.Document = MyPrintDocument;

            printPreviewDlg.WindowState = FormWindowState.Maximized;
            // Zoom 1.0 shows pages at full size instead of fitting the whole page.
            printPreviewDlg.PrintPreviewControl.Zoom = 1.0;
            // The preview's built-in toolbar and its print button are looked up by name. If they
            // are not found, the dialog is shown unchanged and keeps its print button.
            ToolStrip toolStrip = printPreviewDlg.Controls["toolStrip1"] as ToolStrip;

            if (toolStrip != null)
            {
                // With this button hidden, printing goes only through buttonPrint_Click.
                toolStrip.Items["printToolStripButton"].Visible = false;
            }

            printPreviewDlg.ShowDialog();
        }

        /// <summary>
        /// Limits the print dialog to page-range choices: no print-to-file, no selection, no help
        /// and no network button.
        /// </summary>
        private void SetupThePrinting()
        {
            MyPrintDialog.AllowCurrentPage = true;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            // AllowSomePages and AllowCurrentPage only enable those options in the dialog. This
            // form does not read the range the user picks.
            MyPrintDialog.AllowSomePages = true;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            m_sTitle = ResourceManage.GetString("Image List");
        }
        /// <summary>
        /// Prepares the shared document and a new DataGridViewPrinter over the hidden grid. It
        /// needs m_sTitle from Load and m_sCondition from GenerateReportXml.
        /// </summary>
        private void InitPrintDocument()
        {
            // Setting the margins here changes DefaultPageSettings on the shared PrintDocument, so
            // they also apply to later prints.
            MyPrintDocument.DocumentName = "Customers Report";

            // Margins are in hundredths of an inch: half an inch on three sides and 0.7 inch at
            // the bottom.
            MyPrintDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 70);

            // Tabs become line breaks so the condition prints on separate lines under the title.
            m_sCondition = m_sCondition.Replace("\t", "\n");

            // The heading is the title, a line break and then the condition, drawn in a 12-point
            // bold report font in black.
            MyDataGridViewPrinter = new DataGridViewPrinter(dataGridView1, MyPrintDocument,
                false, true, m_sTitle + "\n" + m_sCondition, 
                SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point),
                Color.Black, true);
            // Tells the printer to draw column 1 from m_aImageList; this must match the image
            // column built in InitDataGridView.
            MyDataGridViewPrinter.m_bIsImage = true;
            MyDataGridViewPrinter.m_aImageList = this.m_aImageList;
            MyDataGridViewPrinter.m_nImageCol = 1;
        }

        /// <summary>
        /// Writes the field names and records as comma-separated lines to a file the user chooses.
        /// Neither the grid nor the printer is used, so picture cells are written as their text.
        /// </summary>
        private void buttonExport_Click(object sender, System.EventArgs e)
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

            string strFileName = "";
            SaveFileDialog dlg = new SaveFileDialog();
            // The filter string comes from resources, so the offered file types depend on the
            // localized text.
            dlg.Filter = ResourceManage.GetString("TitleTextFilter");
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            strFileName = dlg.FileName;

            // write to file
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                // FileMode.Create overwrites an existing file. FileShare.None keeps other programs
                // out of it while it is being written.
                fileStream = new FileStream(strFileName, FileMode.Create, FileAccess.Write, FileShare.None);
                // Encoding.Default writes the text in the system's default encoding rather than
                // UTF-8.
                streamWriter = new StreamWriter(fileStream, Encoding.Default);
                string strTitle = "";
                string strRec = "";

                // Stays -1 when no title trims to "Description", and then no field is quoted.
                int nPos = -1;
                // write title
                for (int i = 0; i < m_aFieldNameList.Count; i++)
                {
                    // If more than one title trims to "Description", the last one wins, because
                    // nPos is overwritten on every match.
                    if (m_aFieldNameList[i].ToString().Trim() == "Description")
                        nPos = i;
                    strTitle += m_aFieldNameList[i].ToString() + ",";
                }
                // Drops the trailing comma. With no field names the title is empty, and
                // Substring(0, -1) throws, which the catch below reports.
                streamWriter.WriteLine(strTitle.Substring(0, strTitle.Length - 1));

                //write rec
                foreach (ArrayList a in aTotalRecords)
                {
                    strRec = "";
                    for (int i = 0; i < a.Count; i++)
                    {
                        // Only the "Description" column is quoted, with CRLF turned into a space
                        // so a record stays on one line. Other fields are written as they are, so
                        // a comma inside them adds a column.
                        if (i == nPos)
                            strRec += "\"" + a[i].ToString().Replace("\r\n", " ") + "\",";
                        else
                            strRec += a[i].ToString() + ",";
                    }
                    // Same trailing-comma trim as the title; a record with no fields throws here
                    // and ends the export early.
                    streamWriter.WriteLine(strRec.Substring(0, strRec.Length - 1));
                }

                streamWriter.Flush();
                // The success message is shown only after every line is written and flushed.
                System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("FileExport"), SlpApp.theApp.sSoftName);

            }
            catch (Exception ex)
            {
                // The return sits inside the catch, but the finally block still closes the writer
                // and the stream.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
                return;
            }
            finally 
            { 
                // The writer is closed before the stream so buffered text is flushed first.
                if(streamWriter!=null)
                    streamWriter.Close();
                if(fileStream!=null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Adapts the model choices to the application mode, then puts focus on the checked button.
        /// </summary>
        private void ImageForm_Shown(object sender, EventArgs e)
        {
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                // In this mode the SR2000 choice is hidden, each other choice moves one slot left
                // and UNI7 becomes the default. radioNet4 and radioUni7 are moved last because
                // radioUni8 and radioUni10 read their old Left values first.
                this.radioSr2000.Visible = false;
                // Example with the designer positions: UNI-10 moves to 468, UNI-8 to 267, UNI-9 to
                // 136 and UNI7 to 14. Hiding radioSr2000 does not change its Left, so it still
                // reads 14.
                this.radioUni10.Left = this.radioUni8.Left;
                this.radioUni8.Left = this.radioNet4.Left;
                this.radioNet4.Left = this.radioUni7.Left;
                this.radioUni7.Left = this.radioSr2000.Left;
                // Checking radioUni7 unchecks radioSr2000 if both share groupBox1 as radio buttons
                // normally do. That makes the Select buttons and GenerateReportXml use UNI7.
                this.radioUni7.Checked = true;
            }
            // Focus goes to the checked radio button. This happens in Shown rather than Load,
            // after the check above may have changed which one is checked.
            if (radioSr2000.Checked)
                this.ActiveControl = radioSr2000;
            else if (radioUni7.Checked)
                this.ActiveControl = radioUni7;
        }

        /// <summary>
        /// Maps the checked radio button to ScaleModel. The checks run in a fixed order, so the
        /// first checked button wins.
        /// </summary>
        private ScaleModel GetSelectScaleModel()
        {
            if (radioSr2000.Checked)
                return ScaleModel.SR2000;
            if (radioUni7.Checked)
                return ScaleModel.UNI7;
            if (radioNet4.Checked)
                return ScaleModel.NET4;
            if (radioUni8.Checked)
                return ScaleModel.UNI8;
            if (radioUni10.Checked)
                return ScaleModel.UNI10;
            // Returned when no radio button is checked; the Select buttons then pass a default
            // SlpDataTableId.
            return ScaleModel.None;
        }
    }
}

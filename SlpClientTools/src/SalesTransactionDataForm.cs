/*
 * Collects range filters for a sales transaction report and hands the matching rows to a print
 * preview dialog. The filters cover PLU number, receipt, operator, scale, network number, date and
 * time, and total price. On load the form fills the scale list and sets default ranges. It then
 * reads the total setup to switch off the filter rows for fields that are not printed, and
 * restores the saved page orientation. A preview builds a fresh SalesTransactionData query from
 * the enabled rows, checks for data and a printer, logs the outcome and copies the results into
 * the shared preview control. m_SlpClient must be assigned before the form loads, and _total is
 * first created in Load, which Setup relies on.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.ScaleDb;
using System.Web;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for SalesTransactionDataForm.
    /// </summary>
    public class SalesTransactionDataForm : FormEx
    {
        /// <summary>
        /// Hidden group whose checked radio button text is still appended to the report log.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox1;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButton1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
        private System.Windows.Forms.DateTimePicker datePickerTo;
        private System.Windows.Forms.DateTimePicker datePickerFrom;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboScale;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectTo;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectFrom;
        private NumTextBoxCtrl numTextTo;
        private NumTextBoxCtrl numTextFrom;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSetup;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonPreview;
        /// <summary>
        /// Required designer variable.
        /// </summary> 
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Public so the caller can supply the client. Load, the selection buttons and the queries
        /// all call through it, so it must be set before the form is shown.
        /// </summary>
        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
        private NumTextBoxCtrl numTextRecptFrom;
        private NumTextBoxCtrl numTextRecptTo;
        private NumTextBoxCtrl numTextOpertFrom;
        private NumTextBoxCtrl numTextOpertTo;
        /// <summary>
        /// Shared by FillScaleComb and GetMachineNo, and each of them reloads it from the client
        /// before use.
        /// </summary>
        private SlpArrayList scaleList;
        /// <summary>
        /// Distinct rows from the last query. It is replaced by a new empty list at the start of
        /// each query, so after a failed query it is empty rather than null.
        /// </summary>
        private ArrayList _aSelectResults;
        /// <summary>
        /// Raw list from SalesTransactionData.GetData. It stays null when the query throws or
        /// returns nothing.
        /// </summary>
        private ArrayList _aResults;
        /// <summary>
        /// Created in the constructor rather than by the designer, and reused by every preview and
        /// print setup. Its public fields are overwritten before each ShowDialog.
        /// </summary>
        private SpePreviewControl previewControl1;
        private System.Windows.Forms.DateTimePicker dateTimeStartTime;
        private System.Windows.Forms.DateTimePicker dateTimeEndTime;
        /// <summary>
        /// Hidden picker whose value serves only as the sample date that GetDataTimeMode formats to
        /// find the culture's date order.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private ButtonEx buttonSelOptNoFrom;
        private ButtonEx buttonSelOptNoTo;
        private LabelTitleEx labPLU;
        private LabelTitleEx labReptNo;
        private LabelTitleEx labOperNo;
        private LabelTitleEx labScaleNo;
        private LabelTitleEx labDep;
        private LabelTitleEx labDate;
        private LabelTitleEx labTM;
        private LabelTitleEx labToTPrice;
        private NumTextBoxCtrl numTextTotPriFrom;
        private NumTextBoxCtrl numTextTotPriTo;
        /// <summary>
        /// Replaced on every query, so print setup saves the orientation through whichever instance
        /// is current: the one from Load or the one from the last preview.
        /// </summary>
        private SalesTransactionData _total;
        /// <summary>
        /// Decimal digits of the PLU "UnitPrice" field, applied to both total price boxes and
        /// passed to the preview.
        /// </summary>
        private int iUnitPrice;
        /// <summary>
        /// Total setup field list sorted by IniControlView. It stays null if reading the setup
        /// fails, and is then passed to the preview as null.
        /// </summary>
        private SlpFieldList m_aFields;
        private NumericUpDown numNetWorkNoFrom;
        private NumericUpDown numNetWorkNoTo;
        /// <summary>
        /// Hidden button used as a wait message; btnControl shows it and hides it again around the
        /// query.
        /// </summary>
        private Button button1;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupToal;
        /// <summary>
        /// Set to true when at least one total setup field is disabled. It is never reset to false
        /// within this form.
        /// </summary>
        private bool bIsSet;
        /// <summary>
        /// Text describing the active filters, rebuilt by each query and written to the report log
        /// as either a success or a failure.
        /// </summary>
        private string m_sConditionForLog;

        public SalesTransactionDataForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Changes the text of the controls that already exist, so it has to run after
            // InitializeComponent has created them.
            ResourceManage.ChangeControlText(this.Controls);
            // One preview control for the life of the form. Load reads the page orientation into
            // it before any preview is opened.
            previewControl1 = new SpePreviewControl();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesTransactionDataForm));
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioButton1 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labPLU = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labOperNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labReptNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labScaleNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labDep = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labTM = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labDate = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.datePickerTo = new System.Windows.Forms.DateTimePicker();
            this.datePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonSelectTo = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelectFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.dateTimeStartTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimeEndTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.buttonSelOptNoFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelOptNoTo = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labToTPrice = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numNetWorkNoFrom = new System.Windows.Forms.NumericUpDown();
            this.numNetWorkNoTo = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.numTextTotPriTo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextTotPriFrom = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextOpertTo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextOpertFrom = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextRecptTo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextRecptFrom = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextTo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextFrom = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.groupToal = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNetWorkNoFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetWorkNoTo)).BeginInit();
            this.groupToal.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(11, 391);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 33);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Content";
            this.groupBox1.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButton1.Location = new System.Drawing.Point(176, 17);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(168, 24);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Virtual Receipt";
            // 
            // buttonPreview
            // 
            this.buttonPreview.BackImage = null;
            this.buttonPreview.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreview.Image")));
            this.buttonPreview.Location = new System.Drawing.Point(76, 5);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(62, 30);
            this.buttonPreview.TabIndex = 45;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // labPLU
            // 
            this.labPLU.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labPLU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labPLU.Location = new System.Drawing.Point(6, 27);
            this.labPLU.Name = "labPLU";
            this.labPLU.Size = new System.Drawing.Size(128, 24);
            this.labPLU.TabIndex = 7;
            this.labPLU.Text = "PLU No.";
            // 
            // labOperNo
            // 
            this.labOperNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labOperNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labOperNo.Location = new System.Drawing.Point(6, 91);
            this.labOperNo.Name = "labOperNo";
            this.labOperNo.Size = new System.Drawing.Size(128, 24);
            this.labOperNo.TabIndex = 6;
            this.labOperNo.Text = "Operator No.";
            // 
            // labReptNo
            // 
            this.labReptNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labReptNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labReptNo.Location = new System.Drawing.Point(6, 59);
            this.labReptNo.Name = "labReptNo";
            this.labReptNo.Size = new System.Drawing.Size(128, 24);
            this.labReptNo.TabIndex = 5;
            this.labReptNo.Text = "Receipt No.";
            // 
            // labScaleNo
            // 
            this.labScaleNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labScaleNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labScaleNo.Location = new System.Drawing.Point(6, 123);
            this.labScaleNo.Name = "labScaleNo";
            this.labScaleNo.Size = new System.Drawing.Size(128, 24);
            this.labScaleNo.TabIndex = 4;
            this.labScaleNo.Text = "Scale No.";
            // 
            // labDep
            // 
            this.labDep.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labDep.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labDep.Location = new System.Drawing.Point(6, 155);
            this.labDep.Name = "labDep";
            this.labDep.Size = new System.Drawing.Size(128, 24);
            this.labDep.TabIndex = 3;
            this.labDep.Text = "NetWork No.";
            // 
            // labTM
            // 
            this.labTM.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labTM.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labTM.Location = new System.Drawing.Point(6, 219);
            this.labTM.Name = "labTM";
            this.labTM.Size = new System.Drawing.Size(128, 24);
            this.labTM.TabIndex = 2;
            this.labTM.Text = "End Time";
            // 
            // labDate
            // 
            this.labDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labDate.Location = new System.Drawing.Point(6, 187);
            this.labDate.Name = "labDate";
            this.labDate.Size = new System.Drawing.Size(128, 24);
            this.labDate.TabIndex = 1;
            this.labDate.Text = "Date";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(326, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 16);
            this.label9.TabIndex = 15;
            this.label9.Tag = "1";
            this.label9.Text = "To";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(142, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 16);
            this.label10.TabIndex = 14;
            this.label10.Tag = "1";
            this.label10.Text = "From";
            // 
            // datePickerTo
            // 
            this.datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerTo.Location = new System.Drawing.Point(326, 187);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.Size = new System.Drawing.Size(146, 21);
            this.datePickerTo.TabIndex = 37;
            this.datePickerTo.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerFrom.Location = new System.Drawing.Point(142, 187);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.Size = new System.Drawing.Size(144, 21);
            this.datePickerFrom.TabIndex = 36;
            this.datePickerFrom.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // comboScale
            // 
            this.comboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScale.Location = new System.Drawing.Point(142, 123);
            this.comboScale.Name = "comboScale";
            this.comboScale.Size = new System.Drawing.Size(144, 23);
            this.comboScale.TabIndex = 34;
            this.comboScale.Tag = "3";
            // 
            // buttonSelectTo
            // 
            this.buttonSelectTo.BackImage = null;
            this.buttonSelectTo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.buttonSelectTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectTo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectTo.Image")));
            this.buttonSelectTo.Location = new System.Drawing.Point(408, 22);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectTo.TabIndex = 41;
            this.buttonSelectTo.Tag = "1";
            this.buttonSelectTo.Text = "Select...";
            this.buttonSelectTo.UseVisualStyleBackColor = false;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);
            // 
            // buttonSelectFrom
            // 
            this.buttonSelectFrom.BackImage = null;
            this.buttonSelectFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.buttonSelectFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFrom.Image")));
            this.buttonSelectFrom.Location = new System.Drawing.Point(224, 22);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectFrom.TabIndex = 40;
            this.buttonSelectFrom.Tag = "1";
            this.buttonSelectFrom.Text = "Select...";
            this.buttonSelectFrom.UseVisualStyleBackColor = false;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ShortSetup;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 44;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(368, 360);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(74, 25);
            this.buttonCancel.TabIndex = 47;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Visible = false;
            // 
            // dateTimeStartTime
            // 
            this.dateTimeStartTime.CustomFormat = "HH:mm";
            this.dateTimeStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dateTimeStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeStartTime.Location = new System.Drawing.Point(142, 219);
            this.dateTimeStartTime.Name = "dateTimeStartTime";
            this.dateTimeStartTime.ShowUpDown = true;
            this.dateTimeStartTime.Size = new System.Drawing.Size(72, 21);
            this.dateTimeStartTime.TabIndex = 49;
            // 
            // dateTimeEndTime
            // 
            this.dateTimeEndTime.CustomFormat = "HH:mm";
            this.dateTimeEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dateTimeEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEndTime.Location = new System.Drawing.Point(326, 219);
            this.dateTimeEndTime.Name = "dateTimeEndTime";
            this.dateTimeEndTime.ShowUpDown = true;
            this.dateTimeEndTime.Size = new System.Drawing.Size(72, 21);
            this.dateTimeEndTime.TabIndex = 50;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(384, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(146, 21);
            this.dateTimePicker1.TabIndex = 51;
            this.dateTimePicker1.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            this.dateTimePicker1.Visible = false;
            // 
            // buttonSelOptNoFrom
            // 
            this.buttonSelOptNoFrom.BackImage = null;
            this.buttonSelOptNoFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.buttonSelOptNoFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelOptNoFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelOptNoFrom.Image")));
            this.buttonSelOptNoFrom.Location = new System.Drawing.Point(224, 87);
            this.buttonSelOptNoFrom.Name = "buttonSelOptNoFrom";
            this.buttonSelOptNoFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonSelOptNoFrom.TabIndex = 52;
            this.buttonSelOptNoFrom.Tag = "1";
            this.buttonSelOptNoFrom.Text = "Select...";
            this.buttonSelOptNoFrom.UseVisualStyleBackColor = false;
            this.buttonSelOptNoFrom.Click += new System.EventHandler(this.buttonSelOptNoFrom_Click);
            // 
            // buttonSelOptNoTo
            // 
            this.buttonSelOptNoTo.BackImage = null;
            this.buttonSelOptNoTo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.buttonSelOptNoTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelOptNoTo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelOptNoTo.Image")));
            this.buttonSelOptNoTo.Location = new System.Drawing.Point(408, 87);
            this.buttonSelOptNoTo.Name = "buttonSelOptNoTo";
            this.buttonSelOptNoTo.Size = new System.Drawing.Size(62, 30);
            this.buttonSelOptNoTo.TabIndex = 53;
            this.buttonSelOptNoTo.Tag = "1";
            this.buttonSelOptNoTo.Text = "Select...";
            this.buttonSelOptNoTo.UseVisualStyleBackColor = false;
            this.buttonSelOptNoTo.Click += new System.EventHandler(this.buttonSelOptNoTo_Click);
            // 
            // labToTPrice
            // 
            this.labToTPrice.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labToTPrice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labToTPrice.Location = new System.Drawing.Point(6, 251);
            this.labToTPrice.Name = "labToTPrice";
            this.labToTPrice.Size = new System.Drawing.Size(128, 24);
            this.labToTPrice.TabIndex = 54;
            this.labToTPrice.Text = "Total Price";
            // 
            // numNetWorkNoFrom
            // 
            this.numNetWorkNoFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numNetWorkNoFrom.Location = new System.Drawing.Point(142, 155);
            this.numNetWorkNoFrom.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numNetWorkNoFrom.Name = "numNetWorkNoFrom";
            this.numNetWorkNoFrom.Size = new System.Drawing.Size(60, 21);
            this.numNetWorkNoFrom.TabIndex = 57;
            // 
            // numNetWorkNoTo
            // 
            this.numNetWorkNoTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numNetWorkNoTo.Location = new System.Drawing.Point(326, 155);
            this.numNetWorkNoTo.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numNetWorkNoTo.Name = "numNetWorkNoTo";
            this.numNetWorkNoTo.Size = new System.Drawing.Size(60, 21);
            this.numNetWorkNoTo.TabIndex = 57;
            this.numNetWorkNoTo.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(113, 306);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(293, 61);
            this.button1.TabIndex = 58;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
            // 
            // numTextTotPriTo
            // 
            this.numTextTotPriTo.DecPtDigits = 2;
            this.numTextTotPriTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTotPriTo.Location = new System.Drawing.Point(326, 251);
            this.numTextTotPriTo.MaximumValue = 99999999;
            this.numTextTotPriTo.MinimumValue = 1;
            this.numTextTotPriTo.Name = "numTextTotPriTo";
            this.numTextTotPriTo.NumValue = 99999999;
            this.numTextTotPriTo.Size = new System.Drawing.Size(144, 22);
            this.numTextTotPriTo.TabIndex = 56;
            this.numTextTotPriTo.Tag = "1";
            // 
            // numTextTotPriFrom
            // 
            this.numTextTotPriFrom.DecPtDigits = 2;
            this.numTextTotPriFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTotPriFrom.Location = new System.Drawing.Point(142, 251);
            this.numTextTotPriFrom.MaximumValue = 999999;
            this.numTextTotPriFrom.Name = "numTextTotPriFrom";
            this.numTextTotPriFrom.Size = new System.Drawing.Size(144, 22);
            this.numTextTotPriFrom.TabIndex = 55;
            this.numTextTotPriFrom.Tag = "1";
            // 
            // numTextOpertTo
            // 
            this.numTextOpertTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextOpertTo.Location = new System.Drawing.Point(326, 91);
            this.numTextOpertTo.MaximumValue = 9999;
            this.numTextOpertTo.MinimumValue = 1;
            this.numTextOpertTo.Name = "numTextOpertTo";
            this.numTextOpertTo.NumValue = 9999;
            this.numTextOpertTo.Size = new System.Drawing.Size(66, 22);
            this.numTextOpertTo.TabIndex = 33;
            this.numTextOpertTo.Tag = "1";
            // 
            // numTextOpertFrom
            // 
            this.numTextOpertFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextOpertFrom.Location = new System.Drawing.Point(142, 91);
            this.numTextOpertFrom.MaximumValue = 9999;
            this.numTextOpertFrom.MinimumValue = 1;
            this.numTextOpertFrom.Name = "numTextOpertFrom";
            this.numTextOpertFrom.NumValue = 1;
            this.numTextOpertFrom.Size = new System.Drawing.Size(66, 22);
            this.numTextOpertFrom.TabIndex = 32;
            this.numTextOpertFrom.Tag = "1";
            // 
            // numTextRecptTo
            // 
            this.numTextRecptTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextRecptTo.Location = new System.Drawing.Point(326, 59);
            this.numTextRecptTo.MaximumValue = 999999;
            this.numTextRecptTo.MinimumValue = 1;
            this.numTextRecptTo.Name = "numTextRecptTo";
            this.numTextRecptTo.NumValue = 999999;
            this.numTextRecptTo.Size = new System.Drawing.Size(144, 22);
            this.numTextRecptTo.TabIndex = 31;
            this.numTextRecptTo.Tag = "1";
            // 
            // numTextRecptFrom
            // 
            this.numTextRecptFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextRecptFrom.Location = new System.Drawing.Point(142, 59);
            this.numTextRecptFrom.MaximumValue = 999999;
            this.numTextRecptFrom.MinimumValue = 1;
            this.numTextRecptFrom.Name = "numTextRecptFrom";
            this.numTextRecptFrom.NumValue = 1;
            this.numTextRecptFrom.Size = new System.Drawing.Size(144, 22);
            this.numTextRecptFrom.TabIndex = 30;
            this.numTextRecptFrom.Tag = "1";
            // 
            // numTextTo
            // 
            this.numTextTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTo.Location = new System.Drawing.Point(326, 27);
            this.numTextTo.Name = "numTextTo";
            this.numTextTo.NumValue = 99999999;
            this.numTextTo.Size = new System.Drawing.Size(66, 22);
            this.numTextTo.TabIndex = 29;
            this.numTextTo.Tag = "1";
            // 
            // numTextFrom
            // 
            this.numTextFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextFrom.Location = new System.Drawing.Point(142, 27);
            this.numTextFrom.Name = "numTextFrom";
            this.numTextFrom.NumValue = 1;
            this.numTextFrom.Size = new System.Drawing.Size(66, 22);
            this.numTextFrom.TabIndex = 28;
            this.numTextFrom.Tag = "1";
            // 
            // groupToal
            // 
            this.groupToal.Controls.Add(this.labPLU);
            this.groupToal.Controls.Add(this.numNetWorkNoTo);
            this.groupToal.Controls.Add(this.labDate);
            this.groupToal.Controls.Add(this.labTM);
            this.groupToal.Controls.Add(this.numNetWorkNoFrom);
            this.groupToal.Controls.Add(this.labDep);
            this.groupToal.Controls.Add(this.numTextTotPriTo);
            this.groupToal.Controls.Add(this.labScaleNo);
            this.groupToal.Controls.Add(this.numTextTotPriFrom);
            this.groupToal.Controls.Add(this.labReptNo);
            this.groupToal.Controls.Add(this.labToTPrice);
            this.groupToal.Controls.Add(this.labOperNo);
            this.groupToal.Controls.Add(this.buttonSelOptNoTo);
            this.groupToal.Controls.Add(this.label10);
            this.groupToal.Controls.Add(this.buttonSelOptNoFrom);
            this.groupToal.Controls.Add(this.label9);
            this.groupToal.Controls.Add(this.datePickerFrom);
            this.groupToal.Controls.Add(this.dateTimeEndTime);
            this.groupToal.Controls.Add(this.datePickerTo);
            this.groupToal.Controls.Add(this.dateTimeStartTime);
            this.groupToal.Controls.Add(this.comboScale);
            this.groupToal.Controls.Add(this.numTextOpertTo);
            this.groupToal.Controls.Add(this.numTextFrom);
            this.groupToal.Controls.Add(this.numTextOpertFrom);
            this.groupToal.Controls.Add(this.numTextTo);
            this.groupToal.Controls.Add(this.numTextRecptTo);
            this.groupToal.Controls.Add(this.buttonSelectFrom);
            this.groupToal.Controls.Add(this.numTextRecptFrom);
            this.groupToal.Controls.Add(this.buttonSelectTo);
            this.groupToal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupToal.Location = new System.Drawing.Point(8, 39);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new System.Drawing.Size(499, 290);
            this.groupToal.TabIndex = 72;
            this.groupToal.TabStop = false;
            // 
            // SalesTransactionDataForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupToal);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SalesTransactionDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sales Transaction Data";
            this.Load += new System.EventHandler(this.SalesTransactionDataForm_Load);
            this.Shown += new System.EventHandler(this.SalesTransactionDataForm_Shown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numNetWorkNoFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetWorkNoTo)).EndInit();
            this.groupToal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void SalesTransactionDataForm_Shown(object sender, System.EventArgs e)
        {
            // Focus is set on Shown, because controls cannot take focus before the form is
            // visible.
            numTextFrom.Focus();    
        }

        private void SalesTransactionDataForm_Load(object sender, System.EventArgs e)
        {
            // Calls through m_SlpClient, so an unassigned client fails here first.
            this.FillScaleComb();
            // Both dates default to today. Together with the 00:00 and 23:59 time pickers, the
            // default range covers the whole current day.
            this.datePickerFrom.Value = System.DateTime.Now;
            this.datePickerTo.Value = System.DateTime.Now;

            // Only the hour and minute of these pickers are used later, through GetDateTime, so
            // the date part here has no effect on the query.
            dateTimeStartTime.Value = new DateTime(System.DateTime.Now.Year,
                                                               System.DateTime.Now.Month,
                                                               System.DateTime.Now.Day,
                                                               0,0,0);
            dateTimeEndTime.Value = new DateTime(System.DateTime.Now.Year,
                                                              System.DateTime.Now.Month,
                                                              System.DateTime.Now.Day,
                                                              23,59, 0);
            // Must run before any preview, because it sets the label states that GenerateReportXml
            // relies on.
            IniControlView();
            GetTotalPricePoint();
            // Set after the decimal digits, so the range starts at zero up to the configured
            // maximum.
            this.numTextTotPriFrom.NumValue = 0;
            // The designer sets MaximumValue to 99999999, so the upper bound starts as high as the
            // box allows.
            this.numTextTotPriTo.NumValue = this.numTextTotPriTo.MaximumValue;
            // Used here only to read and save the page orientation. Each preview replaces it with
            // a fresh instance.
            _total = new SalesTransactionData(m_SlpClient);
            // Reads the stored landscape flag and applies it to the preview's page settings before
            // the first preview or setup.
            this.previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();
            this.previewControl1.PageSettingSetup();
        }
        /// <summary>
        /// Copies the decimal digits of the "UnitPrice" PLU field to both total price boxes. If no
        /// such field exists, iUnitPrice keeps its earlier value, which starts at 0.
        /// </summary>
        private void GetTotalPricePoint()
        {
            // The field list comes from the static setup on SlpClient, not from the m_SlpClient
            // instance.
            ArrayList field = SlpClient.m_Setup.m_aPluFields.m_aFields;
            for (int i = 0; i < field.Count; i++)
            {
                SlpField fie = (SlpField)field[i];
                // The loop does not stop at a match, so if several fields are named "UnitPrice",
                // the last one sets the digits.
                if (fie.m_sDbName.Equals("UnitPrice"))
                {
                    iUnitPrice = fie.m_nDecPtDigits;
                }
            }
            // The log later formats NumValue with these digits through SlpConvert.Int2String, so
            // both boxes must share the same value.
            this.numTextTotPriFrom.DecPtDigits = iUnitPrice;
            this.numTextTotPriTo.DecPtDigits = iUnitPrice;
        }
        /// <summary>
        /// Reads the total setup fields, sorted with print settings taken into account. When any
        /// field is disabled, each field that is not printed has its filter controls disabled.
        /// GenerateReportXml later reads the labels' Enabled state as the switch for each
        /// condition.
        /// </summary>
        private void IniControlView()
        {
            object data;
            SlpErrCode err = m_SlpClient.GetSetupObject(SlpSetupType.TOTAL_SETUP, false, out data);
            // On failure m_aFields stays unset and every filter stays enabled.
            if (err != SlpErrCode.ERR_OK)
            {
                ClientUtils.ShowErrorMessage(err);
                return;
            }

            // The sorted order is kept and handed to the preview as m_aFields.
            m_aFields = (SlpFieldList)data;
            SlpFieldComparer comparer = new SlpFieldComparer();
            comparer.m_bConsiderPrintSetting = true;
            m_aFields.m_aFields.Sort(comparer);
            foreach (SlpField field in m_aFields.m_aFields)
            {
                // One disabled field is enough to turn on the per-field check below. bIsSet is
                // also passed to the preview.
                if (!field.m_bIsEnabled)
                {
                    bIsSet = true;
                    break;
                }
            }
            if (bIsSet)
            {
                foreach (SlpField field in m_aFields.m_aFields)
                {
                    // The ids below are matched to filter rows as their trailing comments state.
                    // Any id not listed leaves its controls unchanged.
                    if ((field.m_nId == 15) && (!field.m_bIsPrint))//PLU
                    {
                        // The PLU row is the only row besides the operator row that also has
                        // select buttons, and they are disabled with it so no value can be picked
                        // for an unused filter.
                        labPLU.Enabled = false;
                        numTextFrom.Enabled = false;
                        buttonSelectFrom.Enabled = false;
                        numTextTo.Enabled = false;
                        buttonSelectTo.Enabled = false;
                    }
                    else if ((field.m_nId == 12) && (!field.m_bIsPrint))//Receipt No.
                    {
                        labReptNo.Enabled = false;
                        numTextRecptFrom.Enabled = false;
                        numTextRecptTo.Enabled = false;
                    }
                    else if ((field.m_nId == 13) && (!field.m_bIsPrint))//Operator No.
                    {
                        labOperNo.Enabled = false;
                        numTextOpertFrom.Enabled = false;
                        buttonSelOptNoFrom.Enabled = false;
                        numTextOpertTo.Enabled = false;
                        buttonSelOptNoTo.Enabled = false;
                    }
                    else if ((field.m_nId == 11) && (!field.m_bIsPrint))//Scale No.
                    {
                        labScaleNo.Enabled = false;
                        this.comboScale.Enabled = false;
                    }
                    else if ((field.m_nId == 10) && (!field.m_bIsPrint))//Department
                    {
                        labDep.Enabled = false;
                        numNetWorkNoFrom.Enabled = false;
                        numNetWorkNoTo.Enabled = false;
                    }
                    else if ((field.m_nId == 8) && (!field.m_bIsPrint))//Time Stamp date
                    {
                        labDate.Enabled = false;
                        this.datePickerFrom.Enabled = false;
                        this.datePickerTo.Enabled = false;
                    }
                    else if ((field.m_nId == 9) && (!field.m_bIsPrint))//Time Stamp time
                    {
                        labTM.Enabled = false;
                        this.dateTimeStartTime.Enabled = false;
                        this.dateTimeEndTime.Enabled = false;
                    }
                    else if ((field.m_nId == 14) && (!field.m_bIsPrint))//Total Price
                    {
                        labToTPrice.Enabled = false;
                        numTextTotPriFrom.Enabled = false;
                        numTextTotPriTo.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// The wait message is shown around the query and hidden again before any dialog appears.
        /// </summary>
        private void buttonPreview_Click(object sender, System.EventArgs e)
        {
            // The first call makes the hidden wait button visible and the second hides it again.
            // GenerateReportXml catches its own exceptions, so the second call is always reached.
            btnControl();
            this.GenerateReportXml();
            btnControl();
            // The count is never null here, because GenerateReportXml always allocates a new list.
            // It is zero when the query threw, returned null or found no rows.
            if (this._aSelectResults.Count <= 0)
            {
                // An empty result is logged as unsuccessful before the message is shown.
                ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
           
            }
            // When no printer is present, nothing is logged and the preview does not open.
            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }

            // Success is logged only once data exists and a printer is present.
            ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
            // Passes the display order of year, month and day, plus the separator, so the preview
            // can lay out dates the way the current culture shows them.
            this.previewControl1._aDataTimeMode = GetDataTimeMode();
            this.previewControl1._aTotalResults = _aResults;
            this.previewControl1._aSelectResults = _aSelectResults;
            this.previewControl1.m_aFields = this.m_aFields;
            // Department names come from the same _total instance that ran this query.
            this.previewControl1.m_dataTableDeptName = _total.GetDeptDate();
            this.previewControl1.m_SlpClient = this.m_SlpClient;
            this.previewControl1.bIsSet = this.bIsSet;
            this.previewControl1.iUnitPrice = this.iUnitPrice;
            // The header shows dates only; the time bounds are not included.
            this.previewControl1.sFromToTimeString = this.datePickerFrom.Value.ToShortDateString()
                + " - " + this.datePickerTo.Value.ToShortDateString();
            // Modal, so control returns here only after the preview closes.
            this.previewControl1.ShowDialog();
        }
        /// <summary>
        /// Toggles the wait message. Refresh forces a repaint, because the query that follows runs
        /// on the UI thread and would otherwise block painting.
        /// </summary>
        private void btnControl()
        {
            // Each call flips visibility, so calls must come in pairs or the wait message stays on
            // screen.
            this.button1.Visible = !this.button1.Visible;
            this.Refresh();
        }
        /// <summary>
        /// Works out the order of year, month and day in the current culture's short date by
        /// formatting a sample date and finding where each part lands. Slots 0 to 2 of the result
        /// hold "Y", "M" and "D" in display order, and slot 3 holds the separator character.
        /// </summary>
        private string[] GetDataTimeMode()
        {
            // Only the calendar parts of the sample are compared. The time in the string matters
            // only because it follows the date.
            DateTime dtime = dateTimePicker1.Value;

            string yearValue = dtime.Year.ToString();
            string monthValue = dtime.Month.ToString();
            string dayValue = dtime.Day.ToString();

            // When the day is not greater than the month, the day digits could also match the
            // month digits. The date is moved forward so the day becomes month + 1. For example,
            // month 5 and day 3 gives AddDays(3), which makes day 6. The new day is at most 13, so
            // the date stays in the same month.
            if (Convert.ToInt32(dayValue) <= Convert.ToInt32(monthValue))
            {
                // The difference is at most 11, because the month is at most 12 and the day here
                // is at least 1.
                int iFlag = Convert.ToInt32(monthValue) - Convert.ToInt32(dayValue);
                dtime = dateTimePicker1.Value.AddDays(iFlag + 1);
                dayValue = dtime.Day.ToString();
            }
            // Read from the current culture each time, so a culture change between previews is
            // picked up.
            string shortDatePattern = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern.ToString();
            // IndexOf and LastIndexOf of "yy" tell whether the pattern has two or four year
            // letters and whether it starts with the year.
            int pos1 = shortDatePattern.IndexOf("yy");
            int pos2 = shortDatePattern.LastIndexOf("yy");
            string strDate = "";
            // pos1 is where "yy" first appears in the pattern, so zero means the year comes first.
            // When pos1 differs from pos2, the pattern holds at least four y's.
            if (pos1 != 0)
            {
                if (pos1 != pos2)
                {
                    // With a four-letter year, the default ToString already prints the full year
                    // using the culture's short date.
                    strDate = dtime.ToString();

                }
                else
                {
                    // Appending "yy" to a pattern ending in "yy" makes four letters. For example,
                    // "M/d/yy" becomes "M/d/yyyy HH:mm:ss", so the four-digit yearValue can be
                    // found.
                    strDate = dtime.ToString(shortDatePattern + "yy HH:mm:ss");
                }
            }
            else
            {
                if (pos1 != pos2)
                {
                    strDate = dtime.ToString();
                }
                else
                {
                    // Prefixing "yy" to a pattern starting with "yy" gives a four-letter year. For
                    // example, "yy/MM/dd" becomes "yyyy/MM/dd HH:mm:ss".
                    strDate = dtime.ToString("yy" + shortDatePattern + " HH:mm:ss");
                }
            }
            // yearValue has four digits, so this finds where the full year sits in the formatted
            // text.
            int pos3 = strDate.IndexOf(yearValue);
            // Searched in the whole string. It is used as it stands only when the year does not
            // come first.
            int pos4 = strDate.IndexOf(dayValue);
            string[] strTime = new string[4];
            // With the year first, the four-digit year fills positions 0 to 3 and the separator is
            // the character at index 4. For example, "2024/05/13 ..." gives "/".
            if (pos3 == 0)
            {
                strTime[0] = "Y";
                // Skips the four year digits and the separator, leaving the month, day and time.
                string HHmmss = strDate.Substring(5);

                strTime[3] = strDate.Substring(4, 1);
                // The search runs only in the text after the year and separator. A day found past
                // its start means the month comes first.
                pos4 = HHmmss.IndexOf(dayValue);

                if (pos4 > 0)
                {
                    strTime[1] = "M";
                    strTime[2] = "D";
                }
                else
                {
                    strTime[2] = "M";
                    strTime[1] = "D";

                }

            }
            else
            {
                // Any layout that does not start with the year is treated as ending with it.
                strTime[2] = "Y";
                // A day found after the start means the month leads. For example, "05/13/..."
                // gives index 3, so M, D, Y, while "13/05/..." gives index 0, so D, M, Y.
                if (pos4 > 0)
                {

                    strTime[0] = "M";
                    strTime[1] = "D";

                }
                else
                {
                    strTime[1] = "M";
                    strTime[0] = "D";
                }
                // Here the separator is taken as the character just before the year.
                strTime[3] = strDate.Substring(pos3 - 1, 1);
            }
            return strTime;
        }
        /// <summary>
        /// Builds a fresh query object from the enabled filter rows. At the same time it builds the
        /// text recorded in the report log, with one "name: from - to" part per condition,
        /// separated by ", ".
        /// </summary>
        private void GenerateReportXml()
        {
            // Clearing both results first means that an exception part way through leaves null raw
            // results and an empty selection, which the caller treats as no data.
            this._aResults = null;
            this._aSelectResults = new ArrayList();
            try
            {
                // A new query object each time, so filters from a previous preview do not carry
                // over into disabled rows.
                this._total = new SalesTransactionData(this.m_SlpClient);
                this.m_sConditionForLog = "";

                // A disabled label means the field is not printed, so its range is left out of
                // both the query and the log.
                if(this.labPLU.Enabled)
                {
                    // NumValue is read directly. No check is made here that the start is not
                    // greater than the end.
                    this._total.StartPluNo = this.numTextFrom.NumValue;
                    this._total.EndPluNo = this.numTextTo.NumValue;

                    if(!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    m_sConditionForLog += string.Format("{0}: {1} - {2}", ResourceManage.GetString("PLU No."), numTextFrom.NumValue.ToString(), numTextTo.NumValue.ToString());
                }

                if (this.labReptNo.Enabled)
                {
                    this._total.ReceiptNoStart = this.numTextRecptFrom.NumValue;
                    this._total.ReceiptNoEnd = this.numTextRecptTo.NumValue;

                    if (!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    m_sConditionForLog += string.Format("{0}: {1} - {2}", ResourceManage.GetString("Receipt No."), numTextRecptFrom.NumValue.ToString(), numTextRecptTo.NumValue.ToString());
                }

                if (this.labOperNo.Enabled)
                {
                    this._total.OperatorNoStart = this.numTextOpertFrom.NumValue;
                    this._total.OperatorNoEnd = this.numTextOpertTo.NumValue;

                    if (!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    m_sConditionForLog += string.Format("{0}: {1} - {2}", ResourceManage.GetString("OPERATOR_NO"), numTextOpertFrom.NumValue.ToString(), numTextOpertTo.NumValue.ToString());
                }

                // The combo text is resolved back to a machine number and master id at query time,
                // because the scale list is fetched again.
                if (this.labScaleNo.Enabled)
                {
                    int nMasterId = 0;
                    // For "All" or an unknown name GetMachineNo returns -1 and leaves nMasterId at
                    // 0, and both values are passed to the query as they are.
                    this._total.MachineNo = this.GetMachineNo(comboScale.Text, ref nMasterId);
                    this._total.nMasterId = nMasterId;

                    if (!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    m_sConditionForLog += string.Format("{0}: {1}", ResourceManage.GetString("Scale No."), comboScale.Text);
                }

                if (this.labDep.Enabled)
                {
                    // The up-down controls are limited to 0 to 99, so converting their decimal
                    // values to int cannot overflow.
                    this._total.StartDeptNo = Convert.ToInt32(this.numNetWorkNoFrom.Value);
                    this._total.EndDeptNo = Convert.ToInt32(this.numNetWorkNoTo.Value);

                    if (!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    m_sConditionForLog += string.Format("{0}: {1} - {2}", ResourceManage.GetString("NetWork No."), numNetWorkNoFrom.Value.ToString(), numNetWorkNoTo.Value.ToString());
                }

                if (this.labDate.Enabled)
                {
                    // Each bound combines a day picker with a time picker. By default the range
                    // runs from 00:00 on the start day to 23:59 on the end day.
                    this._total.StartDate = this.GetDateTime(datePickerFrom.Value.Date, dateTimeStartTime.Value);
                    this._total.EndDate = this.GetDateTime(datePickerTo.Value.Date, dateTimeEndTime.Value);

                    if (!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    // The log shows each bound as its short date and short time joined by "-",
                    // with " - " between the two bounds.
                    m_sConditionForLog += string.Format("{0}: {1}-{2} - {3}-{4}", ResourceManage.GetString("Date"), _total.StartDate.ToShortDateString(), _total.StartDate.ToShortTimeString(), _total.EndDate.ToShortDateString(), _total.EndDate.ToShortTimeString());
                }

                if (this.labToTPrice.Enabled)
                {
                    this._total.StartTotalPrice = this.numTextTotPriFrom.NumValue;
                    this._total.EndTotalPrice = this.numTextTotPriTo.NumValue;

                    if (!string.IsNullOrEmpty(m_sConditionForLog)) { m_sConditionForLog += ", "; }
                    // Both boxes carry the same iUnitPrice digits, so the From box's digits format
                    // both bounds the same way.
                    m_sConditionForLog += string.Format("{0}: {1} - {2}", ResourceManage.GetString("Total Price"), SlpConvert.Int2String(numTextTotPriFrom.NumValue, numTextTotPriFrom.DecPtDigits), SlpConvert.Int2String(numTextTotPriTo.NumValue, numTextTotPriFrom.DecPtDigits));
                }

                // DistinctData runs only when GetData returned a list.
                this._aResults = this._total.GetData();
                if (this._aResults != null)
                {
                    // The distinct list is what the caller checks for emptiness and passes to the
                    // preview as _aSelectResults, with the raw list passed as well.
                    this._aSelectResults = this._total.DistinctData(this._aResults);
                }

                // groupBox1 is hidden, but its radio button is checked by default, so its text is
                // still appended to the log.
                foreach (object c in this.groupBox1.Controls)
                {
                    if (c is RadioButton && ((RadioButton)c).Checked)
                    {
                        // Each checked radio button adds its own ", group: text" part to the log.
                        this.m_sConditionForLog += string.Format(", {0}: {1}", this.groupBox1.Text, ((RadioButton)c).Text);
                    }
                }
            }
            catch (Exception e)
            {
                // Logging
                SlpClient.m_EventLog.LogException(e);
                // After this error the caller still sees the empty selection list, so "No Report
                // Data!" follows the error message.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SYSTEM);
            }
        }
        /// <summary>
        /// If selection does not return ERR_OK, the box keeps its previous value.
        /// </summary>
        private void buttonSelectFrom_Click(object sender, System.EventArgs e)
        {
            // The current value is passed as the starting choice, and the chosen record number
            // comes back through the same variable.
            int nId = this.numTextFrom.NumValue;
            // When selection does not succeed, the method returns before NumValue is assigned, so
            // the box keeps its earlier number.
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PLU_TABLE, nId, out nId) != SlpErrCode.ERR_OK)
            {
                return;
            }
            this.numTextFrom.NumValue = nId;	
        }

        private void buttonSelectTo_Click(object sender, System.EventArgs e)
        {
            int nId = this.numTextTo.NumValue;
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PLU_TABLE, nId, out nId) != SlpErrCode.ERR_OK)
            {
                return;
            }
            this.numTextTo.NumValue = nId;	
        }

        private void buttonSetup_Click(object sender, System.EventArgs e)
        {
            // Checked before DoSetup, so the setup dialog is never opened without a printer, and
            // the orientation is not saved either.
            if (!previewControl1.PrinterExist())
            {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                return;
            }
            // Saves the chosen orientation so the next load restores it through
            // GetPageSettingLandscapeValue.
            previewControl1.DoSetup();            
            // Written through the current _total, which Load creates, so this handler depends on
            // Load having run.
            this._total.SetPageSettingLandscapeValue(previewControl1.m_bPageSetting);
        }

        private void textTime_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                string strtext = ((TextBox)sender).Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Entry 0 is always "All". CK models are skipped, and only printer models or scale types 1
        /// and 2 are listed. This list must stay in step with the name lookup in GetMachineNo.
        /// </summary>
        private void FillScaleComb()
        {
            // Fetches the scale list again each time the combo is filled, overwriting the shared
            // scaleList.
            m_SlpClient.GetScaleStatusList(out scaleList);
            comboScale.Items.Clear();
            comboScale.Items.Add(ResourceManage.GetString("All"));
            foreach (SlpScaleSts scale in scaleList)
            {
                if (scale.m_nModel == SlpScaleModel.SCALE_FX_CK)
                {
                    continue;
                }
                // Printer models are listed whatever their scale type is, while other models need
                // type 1 or 2.
                if (scale.m_nModel == SlpScaleModel.SCALE_FX_PRINTER)
                {
                    comboScale.Items.Add(scale.m_sName);
                }
                else if (scale.m_nScaleType == 1 || scale.m_nScaleType == 2)
                {
                    comboScale.Items.Add(scale.m_sName);
                }
            }
            // Defaults to "All", which makes GetMachineNo return -1.
            comboScale.SelectedIndex = 0;
        }
        /// <summary>
        /// Looks the scale up again by its display name. It returns -1 when nothing matches, as
        /// with the "All" entry. nMasterId is set only on a match.
        /// </summary>
        private int GetMachineNo(string sScaleName, ref int nMasterId)
        {
            // Fetched again so that the lookup uses the client's current list rather than the one
            // shown when the combo was filled.
            m_SlpClient.GetScaleStatusList(out scaleList);
            foreach (SlpScaleSts scale in scaleList)
            {
                // Matching is by display name alone, so if two scales share a name, the first one
                // in the list is used.
                if (scale.m_sName == sScaleName)
                {
                    // Printer models and type-1 scales report their own id. Any other scale
                    // reports its link id instead.
                    if (scale.m_nModel == SlpScaleModel.SCALE_FX_PRINTER)
                    {
                        nMasterId = scale.m_nId;
                    }
                    else if(scale.m_nScaleType == 1)
                    {
                        nMasterId = scale.m_nId;
                    }
                    else
                    {
                        nMasterId = scale.m_nScaleLinkId;
                    }
                    // The machine number is returned in every matching case, whichever id was
                    // chosen as the master id.
                    return scale.m_nMachineNo;
                }
            }
            return -1;
        }
        /// <summary>
        /// Joins the calendar date of the first value with the hour and minute of the second, and
        /// sets seconds to zero. For example, the 13th of May combined with 23:59 gives that date
        /// at 23:59:00.
        /// </summary>
        private DateTime GetDateTime(DateTime dtDate, DateTime dtTime)
        {
            // The date is rebuilt from its text. For example, "yyyyMMdd" gives eight digits, read
            // as year 0 to 4, month 4 to 6 and day 6 to 8.
            string strDate = dtDate.ToString("yyyyMMdd");
            // Only the first four characters, hour and minute, are read below. For 23:59 the text
            // starts with "2359", which gives hour 23 and minute 59.
            string strTime = dtTime.ToString("HHmmdd");
            return new DateTime(Convert.ToInt32(strDate.ToString().Substring(0,4))
                                , Convert.ToInt32(strDate.ToString().Substring(4, 2))
                                , Convert.ToInt32(strDate.ToString().Substring(6, 2))
                                , Convert.ToInt32(strTime.Substring(0, 2))
                                , Convert.ToInt32(strTime.Substring(2, 2))
                                , 0);
        }

        /// <summary>
        /// Works like the PLU selection, but against the operator table.
        /// </summary>
        private void buttonSelOptNoFrom_Click(object sender, System.EventArgs e)
        {
            // Same flow as the PLU buttons: the box keeps its value unless the operator table
            // selection returns ERR_OK.
            int nId = this.numTextOpertFrom.NumValue;
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.OPERATOR_TABLE, nId, out nId) != SlpErrCode.ERR_OK)
            {
                return;
            }
            this.numTextOpertFrom.NumValue = nId;	
        }

        private void buttonSelOptNoTo_Click(object sender, System.EventArgs e)
        {
            // Sets the upper operator bound. It is not compared with the lower bound here.
            int nId = this.numTextOpertTo.NumValue;
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.OPERATOR_TABLE, nId, out nId) != SlpErrCode.ERR_OK)
            {
                return;
            }
            this.numTextOpertTo.NumValue = nId;	
        }
    }
}

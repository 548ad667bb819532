/*
 * A Windows Forms dialog that reports void PLU totals for a chosen date range, scale, scale group
 * and sort order, and lets the user preview, print or export the result as comma-separated text.
 * On load it fills the three filter combos from the client's scale status list and scale setup,
 * then reads the landscape setting and sets up the print dialog. Preview, Print and Export each
 * start with GenerateReportXml, which builds a fresh PluVoidTotal from the current filters and
 * stores the records, column titles and condition text in fields. Preview and Print then load
 * those records into a hidden DataGridView, which DataGridViewPrinter draws page by page through
 * the PrintPage handler. Export writes the same records straight to a file. Each outcome is
 * written to the report event log with a flag for whether data was output.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for PluVoidTotalForm.
	/// </summary>
	public class PluVoidTotalForm : FormEx
	{	
		/// <summary>
		/// The caller must set this before the form loads, because the Load handler and all the
		/// fill methods use it without a null check.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Shared scratch list that FillScaleComb and GetScaleId both overwrite with a fresh status
		/// list.
		/// </summary>
		private SlpArrayList scaleList;
		/// <summary>
		/// Holds the rows from the last successful fetch, each an ArrayList of values by column
		/// position. It is null until a fetch succeeds.
		/// </summary>
		private ArrayList aTotalRecords;
		private ComboBoxEx comboSortBy;
		private LabelTitleEx label1;
		private System.Windows.Forms.Button button1;
		private LabelTitleEx label3;
		private LabelTitleEx label4;
		private LabelTitleEx labelScale;
		private ComboBoxEx comboScale;
		private ButtonEx buttonPreview;
		private LabelTitleEx label5;
		private System.Windows.Forms.DateTimePicker datePickerTo;
		private System.Windows.Forms.DateTimePicker datePickerFrom;
		private System.ComponentModel.Container components = null;
		private PreviewControl previewControl1;
		private LabelTitleEx label9;
		private ComboBoxEx comboScaleGroup;
		private PluVoidTotal _total;
		private SlpScaleSettings m_Scales;
		/// <summary>
		/// Column titles from the last successful fetch, in the same positions as the values in
		/// each record.
		/// </summary>
		private ArrayList m_aFieldNameList;
		private System.Windows.Forms.DataGridView dataGridView1;
		private ButtonEx buttonSetup;
		private ButtonEx buttonExport;
		/// <summary>
		/// Created with the form and configured once in SetupThePrinting. The printer picked here
		/// is copied to MyPrintDocument by buttonSetup_Click.
		/// </summary>
		private System.Windows.Forms.PrintDialog MyPrintDialog = new System.Windows.Forms.PrintDialog();
        private System.Drawing.Printing.PrintDocument MyPrintDocument;
		private ButtonEx buttonPrint;
		/// <summary>
		/// Filter text used under the title in the printed header. InitPrintDocument rewrites it in
		/// place.
		/// </summary>
		private string m_sCondition;
		private string m_sTitle;
		/// <summary>
		/// Replaced on every InitPrintDocument call. MyPrintDocument_PrintPage reads it, so a
		/// document must be initialised before printing.
		/// </summary>
		private DataGridViewPrinter MyDataGridViewPrinter;
		private GroupBoxEx groupBox1;
        /// <summary>
        /// Single-line form of the filters for the event log. Unlike m_sCondition, it includes the
        /// scale group.
        /// </summary>
        private string m_sConditionForLog;

        public PluVoidTotalForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because the controls it retexts must already exist.
			ResourceManage.ChangeControlText(this.Controls);//change the text of the control

			Icon icon = null;
			
			try
			{
				// The icon is optional. If loading fails, the icon set in the designer is kept.
				icon = new Icon(System.Windows.Forms.Application.StartupPath + "\\SLP-V.ico");

			}
			catch
			{
				icon = null;
			}

			if (icon!= null)
			{
				this.Icon=icon;
			}
			// Created here and not added to the form's controls. It is used only for its page
			// orientation setting and its printer check.
			previewControl1  = new PreviewControl();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is the only owned resource released here.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluVoidTotalForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.comboSortBy = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScale = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonPreview = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.datePickerTo = new System.Windows.Forms.DateTimePicker();
            this.datePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboScaleGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboSortBy
            // 
            this.comboSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSortBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboSortBy.Location = new System.Drawing.Point(122, 21);
            this.comboSortBy.Name = "comboSortBy";
            this.comboSortBy.Size = new System.Drawing.Size(134, 23);
            this.comboSortBy.TabIndex = 24;
            this.comboSortBy.Tag = "3";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 18);
            this.label1.TabIndex = 23;
            this.label1.Text = "Sort by";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(113, 312);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 52);
            this.button1.TabIndex = 74;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(275, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 14);
            this.label3.TabIndex = 72;
            this.label3.Text = "To";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(122, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 14);
            this.label4.TabIndex = 71;
            this.label4.Text = "From";
            // 
            // labelScale
            // 
            this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScale.Location = new System.Drawing.Point(11, 60);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(61, 18);
            this.labelScale.TabIndex = 69;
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
            this.comboScale.TabIndex = 68;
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
            this.buttonPreview.TabIndex = 65;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 14);
            this.label5.TabIndex = 64;
            this.label5.Text = "Date";
            // 
            // datePickerTo
            // 
            this.datePickerTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerTo.Location = new System.Drawing.Point(275, 138);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.Size = new System.Drawing.Size(134, 21);
            this.datePickerTo.TabIndex = 63;
            this.datePickerTo.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.datePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerFrom.Location = new System.Drawing.Point(122, 138);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.Size = new System.Drawing.Size(134, 21);
            this.datePickerFrom.TabIndex = 62;
            this.datePickerFrom.Value = new System.DateTime(2004, 5, 12, 0, 0, 0, 0);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(11, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 14);
            this.label9.TabIndex = 76;
            this.label9.Text = "Scale Group";
            // 
            // comboScaleGroup
            // 
            this.comboScaleGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScaleGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboScaleGroup.Location = new System.Drawing.Point(122, 90);
            this.comboScaleGroup.Name = "comboScaleGroup";
            this.comboScaleGroup.Size = new System.Drawing.Size(134, 23);
            this.comboScaleGroup.TabIndex = 75;
            this.comboScaleGroup.Tag = "3";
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
            this.dataGridView1.Location = new System.Drawing.Point(264, 82);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(139, 31);
            this.dataGridView1.TabIndex = 80;
            this.dataGridView1.Visible = false;
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Custom6;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 79;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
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
            this.buttonExport.TabIndex = 77;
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
            this.buttonPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Print;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(212, 5);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 78;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboSortBy);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.datePickerFrom);
            this.groupBox1.Controls.Add(this.datePickerTo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboScale);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.labelScale);
            this.groupBox1.Controls.Add(this.comboScaleGroup);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(8, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(442, 178);
            this.groupBox1.TabIndex = 81;
            this.groupBox1.TabStop = false;
            // 
            // PluVoidTotalForm
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonPreview);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PluVoidTotalForm";
            this.ShowInTaskbar = false;
            this.Text = "Void PLU";
            this.Load += new System.EventHandler(this.PluVoidTotalForm_Load);
            this.Shown += new System.EventHandler(this.PluVoidTotalForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void PluVoidTotalForm_Load(object sender, System.EventArgs e)
		{
			// The combos are filled before anything else so each has a selection before the user
			// can press a button.
			FillScaleComb();
            FillSortBy();
            FillScaleGroupComb();
			// This instance is only used for the page setting. GenerateReportXml replaces it on
			// every report run.
			_total = new PluVoidTotal(m_SlpClient);
            // The landscape setting comes from PluVoidTotal, so _total must be created before this
            // line.
            previewControl1.m_bPageSetting = _total.GetPageSettingLandscapeValue();
			previewControl1.PageSettingSetup();
            // Also sets m_sTitle, which InitPrintDocument puts at the top of every printed page.
            SetupThePrinting();
		}

        #region Scale Combo oper

        /// <summary>
        /// Index 0 is the localised "All", and it is selected. By default GetScaleId receives that
        /// text, which matches no scale name and yields -1.
        /// </summary>
        private void FillScaleComb()
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            comboScale.Items.Clear();
            comboScale.Items.Add(ResourceManage.GetString("All"));
            foreach (SlpScaleSts scale in scaleList)
            {
                // Only enabled LP1100_24Bit scales assigned to a database are offered. The combo
                // text is later matched by name against the full list.
                if (scale.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb(scale.m_nId)
                       && scale.m_nModel == SlpScaleModel.LP1100_24Bit) // show reporting scale only
                {
                    // Only the name is stored, so the id has to be looked up again by name at
                    // report time.
                    comboScale.Items.Add(scale.m_sName);
                }
            }
            comboScale.SelectedIndex = 0;
        }

        /// <summary>
        /// Looks a scale up by display name, so two scales with the same name resolve to the first
        /// one. "All" or any unmatched text gives -1.
        /// </summary>
        private int GetScaleId(string sScaleName)
        {
            // Refetches the status list instead of reusing the one the combo was filled from, so
            // the id reflects the list at report time.
            m_SlpClient.GetScaleStatusList(out scaleList);
            // Matches every scale in the list, including disabled or unassigned ones that the
            // combo never offered.
            foreach (SlpScaleSts scale in scaleList)
            {
                if (scale.m_sName == sScaleName)
                {
                    return scale.m_nId;
                }
            }
            return -1;
        }

        #endregion

        #region scaleGroup combo oper

        /// <summary>
        /// On an error this returns before the combo is cleared. On first load the combo is then
        /// left with no items and SelectedIndex -1, so GetScaleIdOfScaleGroup(-1) returns an empty
        /// list, the same as "All".
        /// </summary>
        private void FillScaleGroupComb()
        {
            object setupObj;
            SlpErrCode result = m_SlpClient.GetSetupObject(SlpSetupType.ScaleSetup, false, out setupObj);

            if (result != SlpErrCode.ERR_NO_ERROR)
            {
                ClientUtils.ShowErrorMessage(result);
                return;
            }

            // GetScaleIdOfScaleGroup reads this later, so it must stay in step with the combo
            // entries.
            this.m_Scales = (SlpScaleSettings)setupObj;

            comboScaleGroup.Items.Clear();
            comboScaleGroup.Items.Add(ResourceManage.GetString("All"));
            foreach (SlpScaleGroupDef scaleGroup in m_Scales.m_aScaleGroupDefs)
            {
                comboScaleGroup.Items.Add(scaleGroup.m_sName);
            }
            comboScaleGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// Example: combo index 2 selects the second group definition. If its m_nId is 7 and scales
        /// 3 and 5 have m_nScaleGroupNo 7, the result is [0, 3, 5].
        /// </summary>
        private ArrayList GetScaleIdOfScaleGroup(int ScaleGroupIndex)
        {
            ArrayList temp = new ArrayList();
            // For "All" (index 0) the list stays empty, which leaves the scale group unfiltered.
            if (ScaleGroupIndex > 0)
            {
                temp.Add(0);
                // Index 0 of the group combo is "All", so combo index N maps to group definition
                // N-1. A 0 is always added first whenever a real group is chosen, so the list is
                // never empty in that case.
                int scaleGroupNo = ((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[ScaleGroupIndex - 1]).m_nId;
                foreach (SlpScaleDef scaleDef in m_Scales.m_aScaleDefs)
                {
                    if (scaleDef.m_nScaleGroupNo == scaleGroupNo)
                    {
                        temp.Add(scaleDef.m_nId);
                    }
                }
            }
            return temp;
        }
        #endregion

        #region SortBy combo oper

        /// <summary>
        /// Items are appended without clearing, which relies on this being called only once, from
        /// the Load handler.
        /// </summary>
        private void FillSortBy()
        {
            comboSortBy.Items.Add(ResourceManage.GetString("PLU No"));
            comboSortBy.Items.Add(ResourceManage.GetString("Void Quantity"));
            comboSortBy.Items.Add(ResourceManage.GetString("Void Price"));
            comboSortBy.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps the sort combo position to the order field passed to PluVoidTotal: PLU No -&gt; 3,
        /// Void Quantity -&gt; 4, Void Price -&gt; 5. Any other index falls back to 3, so new combo
        /// entries need a matching case here in the same order as FillSortBy.
        /// </summary>
        private int GetOrderField()
        {
            // A negative or out-of-range index takes the default branch and sorts by PLU No.
            switch (comboSortBy.SelectedIndex)
            {
                case 0:
                    return 3;
                case 1:
                    return 4;
                case 2:
                    return 5;
                default:
                    return 3;
            }
        }
        #endregion


		private void buttonSetup_Click(object sender, System.EventArgs e)
		{
            // If the dialog is cancelled, the document keeps its previous printer and page
            // settings.
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen printer and its default page settings are kept on the document for
                // later Print and Preview runs.
                this.MyPrintDocument.PrinterSettings = this.MyPrintDialog.PrinterSettings;
                this.MyPrintDocument.DefaultPageSettings = this.MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
		}

		#region print and preview

		/// <summary>
		/// If GenerateReportXml failed and no earlier fetch succeeded, this returns silently. The
		/// error was already shown inside GenerateReportXml.
		/// </summary>
		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
			GenerateReportXml();
			if (aTotalRecords == null)
			{
				return;
			}
			// These are static flags, so they affect every Table user. They are switched on only
			// around preview and always reset at the end, including on the no-data path. The
			// printer-missing return exits before the reset.
			Teltavik.Slp.SlpClientTools.Table.isDrawLine = true;
            Teltavik.Slp.SlpClientTools.Table.isHasTotalRow = true;
			if(aTotalRecords.Count<= 0)
			{
                // For event log
                Teltavik.Slp.SlpClientTools.ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);

				System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("No Report Data!"),Teltavik.Slp.SlpApp.theApp.sSoftName);
			}
			else
			{
                // The preview needs an installed printer, so the check runs before building the
                // grid or logging.
                if (!previewControl1.PrinterExist())
                {
                    System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("PrinterMsg"), Teltavik.Slp.SlpApp.theApp.sSoftName);
                    return;
                }

                // The grid must be filled before InitPreview, because the printer object is built
                // over dataGridView1 and draws from its current rows.
                InitDataGridView(m_aFieldNameList, aTotalRecords);
                // For event log
                Teltavik.Slp.SlpClientTools.ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);

                InitPreview();
			}
			Teltavik.Slp.SlpClientTools.Table.isDrawLine = false;
            Teltavik.Slp.SlpClientTools.Table.isHasTotalRow = false;
		}

        /// <summary>
        /// Follows the same checks as preview but does not set the static Table flags, and it sends
        /// the job straight to the printer with no preview dialog.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			GenerateReportXml();
			if (aTotalRecords == null)
			{
				return;
			}
			if(aTotalRecords.Count<= 0)
			{
                // For event log
                Teltavik.Slp.SlpClientTools.ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);

                System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("No Report Data!"),Teltavik.Slp.SlpApp.theApp.sSoftName);
                return;
			}
            if (!previewControl1.PrinterExist())
            {
                System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("PrinterMsg"), Teltavik.Slp.SlpApp.theApp.sSoftName);
                return;
            }
            InitDataGridView(m_aFieldNameList, aTotalRecords);
            // For event log
            Teltavik.Slp.SlpClientTools.ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);

            InitPrintDocument();
            // Printing uses the printer chosen through Print Setup, if any, and
            // MyPrintDocument_PrintPage is called once per page.
            MyPrintDocument.Print();
		}
		
		/// <summary>
		/// Refresh repaints at once, so the wait button appears or disappears even while the UI
		/// thread is busy with the fetch.
		/// </summary>
		private void btnControl()
		{
			this.button1.Visible = !this.button1.Visible;
			this.Refresh();
		}

		/// <summary>
		/// Reads every filter control, fetches the report records, and stores the records, column
		/// titles, printed condition and log condition in fields for the button handlers.
		/// </summary>
		private void GenerateReportXml()
		{
			// btnControl toggles the hidden wait button, so it must be called exactly twice, once
			// before and once after the fetch. The catch block makes sure the second call still
			// runs after an error.
			this.btnControl();
			try
			{
				// A new PluVoidTotal is built for each run, so no filter state carries over
				// between runs.
				_total = new PluVoidTotal(m_SlpClient);
				// Only the date part is used, so the To day is passed as its midnight value. How
				// inclusive the range is depends on PluVoidTotal.
				_total.StartDate = datePickerFrom.Value.Date;
				_total.EndDate = datePickerTo.Value.Date; 
				// With "All" selected this is -1, which is passed on unchanged as the scale
				// filter.
				_total.ScaleId = GetScaleId(comboScale.Text);

				_total.orderField = GetOrderField();
                _total.ScaleIdOfScaleGroup = GetScaleIdOfScaleGroup(comboScaleGroup.SelectedIndex);

                // The returned list is kept as is. Callers test it for null and for Count <= 0
                // separately.
                aTotalRecords = _total.GetProdReportData();

                // Lines in the condition text are separated by "\n". InitPrintDocument also turns
                // any tabs into new lines.
                string sCondition = ResourceManage.GetString("Date Range:") + datePickerFrom.Value.ToShortDateString()
                    + " - " + datePickerTo.Value.ToShortDateString() + "\n"
                    + ResourceManage.GetString("Scale:") + comboScale.Text;

                // These titles set the grid columns and the export header, so their order must
                // match the value order in each record.
                ArrayList aTitleList = _total.GetDisplayProdReportFieldNames();

                this.m_aFieldNameList = aTitleList;
                this.m_sCondition = sCondition;

                // Get record for event log
                this.m_sConditionForLog =
                        string.Format("{0}{1} - {2}, {3} {4}, {5}: {6}",
                        ResourceManage.GetString("Date Range:"),
                        datePickerFrom.Value.ToShortDateString(),
                        datePickerTo.Value.ToShortDateString(),
                        ResourceManage.GetString("Scale:"),
                        comboScale.Text,
                        ResourceManage.GetString("Scale Group"),
                        comboScaleGroup.Text
                        );
			}
			catch (Exception ex)
			{
				// On failure the fields from the previous run stay as they were. aTotalRecords is
				// null if no run has ever succeeded.
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_GET_DDB_DATA, ex.Message);
			}
			this.btnControl();
		}

        /// <summary>
        /// When the method returns false, HasMorePages keeps its default false and the job ends
        /// after this page.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // DrawDataGridView returns true while rows remain, and that keeps the print job asking
            // for more pages.
            if (MyDataGridViewPrinter.DrawDataGridView(e.Graphics))
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Every column is typed as string, so the grid shows values exactly as their ToString()
        /// gives them. Example: titles ["PLU No", "Void Quantity"] and a record [101, 3] give one
        /// row "101", "3". Duplicate titles would make Columns.Add throw DuplicateNameException.
        /// </summary>
        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < m_aTitleList.Count; i++)
            {
                System.Data.DataColumn dc = new System.Data.DataColumn(m_aTitleList[i].ToString(), typeof(string));
              
                dt.Columns.Add(dc);
            }

            foreach (ArrayList aRow in m_aDataList)
            {
                System.Data.DataRow dr = dt.NewRow();
                for (int j = 0; j < aRow.Count; j++)
                {
                    // Each record fills columns by position, so a record longer than the field
                    // name list would index past the table's columns.
                    dr[j] = aRow[j].ToString();
                }

                dt.Rows.Add(dr);
            }
            // Binding makes the grid generate one column per DataTable column in the same order,
            // which the alignment loop below relies on.
            this.dataGridView1.DataSource = dt;
            //Reset alignment
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
            {
                // The first row decides each column's alignment. A column is right-aligned only if
                // its first value parses as a number; anything else, including a parse failure, is
                // left-aligned. This needs at least one row, and callers only reach here when
                // records exist.
                try
                {
                    // Parsing uses the current culture. Example: "12.5" right-aligns its column in
                    // a culture with a dot decimal separator, and "Apple" left-aligns.
                    Convert.ToDouble(this.dataGridView1.Rows[0].Cells[i].Value.ToString());
                    this.dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                catch
                {
                    this.dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// Builds a new print job over the filled grid and shows it maximised at 100% zoom in a
        /// modal preview dialog.
        /// </summary>
        private void InitPreview()
        {
            this.InitPrintDocument();
            PrintPreviewDialog print = new PrintPreviewDialog();
            print.Document = this.MyPrintDocument;
            print.WindowState = FormWindowState.Maximized;
            print.PrintPreviewControl.Zoom = 1.0;
            // The preview dialog's own print button is hidden by its internal name. If that name
            // is not found, the button simply stays visible.
            ToolStrip Ts = print.Controls["toolStrip1"] as ToolStrip;
            if (Ts != null)
            {
                Ts.Items["printToolStripButton"].Visible = false; 
            }           
            // Modal, so the static Table flags set by buttonPreview_Click stay on while the
            // preview renders its pages.
            print.ShowDialog(); 
        }

        private void SetupThePrinting()
        {
            // Page ranges are allowed, but printing to file and printing only a selection are
            // turned off.
            MyPrintDialog.AllowCurrentPage = true;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = true;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            m_sTitle = Teltavik.Slp.Resource.ResourceManage.GetString("Void PLU Report");
        }

        private void InitPrintDocument()
        {
            // These margins are set on every run, so they replace any margins that came from the
            // Print Setup dialog.
            MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch: 0.5 in on three sides and 0.7 in at the
            // bottom.
            MyPrintDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 70);

            // The result is written back to the field, so calling this again on the same text
            // changes nothing more.
            m_sCondition = m_sCondition.Replace("\t", "\n");
            // The header text is the title and the condition joined by line breaks, for example
            // the report title, then the date range line, then the scale line.
            MyDataGridViewPrinter = new DataGridViewPrinter(this.dataGridView1, this.MyPrintDocument, false, true, m_sTitle + "\n" + m_sCondition,
              Teltavik.Slp.Utils.SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true); 
        }

        /// <summary>
        /// Writes the header row and one line per record to a user-chosen file, separating fields
        /// with commas.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            GenerateReportXml();
            // Both lists stay null when the very first fetch failed, so the export stops silently.
            if (m_aFieldNameList == null || aTotalRecords == null)
            {
                return;
            }
            // Unlike preview and print, export does not check for a printer.
            if (aTotalRecords.Count <= 0)
            {
                // For event log
                Teltavik.Slp.SlpClientTools.ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);

                System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("No Report Data!"), Teltavik.Slp.SlpApp.theApp.sSoftName);
                return;
            }
            string sFullFilePathName = "";
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = Teltavik.Slp.Resource.ResourceManage.GetString("TitleTextFilter");
            if (saveFile.ShowDialog() != DialogResult.OK)
            {
                // A cancelled save dialog ends the export without writing an event log entry.
                return;
            }
            else
            {
                sFullFilePathName = saveFile.FileName;
            }
            System.IO.FileStream fileStream = null;
            System.IO.StreamWriter streamWriter = null;
            string header = "";
            string stringExport = "";
            int nDescriptionFieldIndex = -1;
            try
            {
                // FileMode.Create truncates an existing file of the same name. FileShare.None
                // keeps other processes from opening it while it is written.
                fileStream = new System.IO.FileStream(sFullFilePathName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                // Text is written in the system's default ANSI code page, not UTF-8.
                streamWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.Default);
                for (int i = 0; i < m_aFieldNameList.Count; i++)
                {
                    // Only a column whose trimmed title is exactly "Description" gets quoted and
                    // has its CRLF replaced with a space. Commas in any other field would split
                    // into extra CSV columns.
                    if (m_aFieldNameList[i].ToString().Trim() == "Description")
                    {
                        nDescriptionFieldIndex = i;
                    }
                    header = header + m_aFieldNameList[i].ToString() + ",";
                }
                // Removes the trailing comma. With an empty field name list the header is empty
                // and Substring(0, -1) throws, which the catch reports.
                streamWriter.WriteLine(header.Substring(0, header.Length - 1));
                // Example: the record [101, "Apple\r\nRed", 3] with Description at index 1 becomes
                // 101,"Apple Red",3.
                foreach (ArrayList arrayList in aTotalRecords)
                {
                    stringExport = "";
                    for (int i = 0; i < arrayList.Count; i++)
                    {
                        if (i == nDescriptionFieldIndex)
                        {
                            stringExport = stringExport + "\"" + arrayList[i].ToString().Replace("\r\n", " ") + "\",";
                        }
                        else
                            stringExport = stringExport + arrayList[i].ToString() + ",";
                    }
                    // Each line is built with a trailing comma that is cut off here. A record with
                    // no values would make Substring(0, -1) throw, and the catch would report it.
                    streamWriter.WriteLine(stringExport.Substring(0, stringExport.Length - 1));
                }
                // For event log
                Teltavik.Slp.SlpClientTools.ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);

                // Returning from inside the try still runs the finally block, so the file is
                // closed before the method exits.
                return;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Teltavik.Slp.SlpApp.theApp.sSoftName);
            }
            finally
            {
                // Closing the writer flushes its buffered text and closes the underlying stream.
                // The following stream Close then has no further effect.
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }
        #endregion

        private void PluVoidTotalForm_Shown(object sender, EventArgs e)
        {
            // Setting focus in Shown rather than Load puts it on the sort combo after the form is
            // visible.
            this.ActiveControl = this.comboSortBy;
        }	
	}
}

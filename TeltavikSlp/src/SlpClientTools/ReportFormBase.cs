using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the production report forms opened from ReportSelect share: the conditions the user
	/// sets (a date or a date range, a scale, a scale group and the rows a form adds), and the
	/// Print Setup, Preview, Export and Print buttons. On each of them the form runs its report
	/// (CreateReport: its generator over the production records, the rows handed to its
	/// builder, which writes the report file PreviewControl prints from), then previews, prints
	/// or exports the rows and writes the run to the report log, as DailyTotalForm and its
	/// siblings do. The caller sets m_SlpClient before showing the form.
	/// </summary>
	public abstract class ReportFormBase : FormEx
	{
		#region Definitions

		public SlpClient m_SlpClient;

		/// <summary>Column names of the last run (what the generator's GetDisplay...FieldNames gave)</summary>
		protected ArrayList m_aFieldNameList;
		/// <summary>Rows of the last run (ArrayLists of cells), the total row included</summary>
		protected ArrayList m_aTotalRecords = new ArrayList();
		/// <summary>Condition lines printed under the title</summary>
		protected string m_sCondition = string.Empty;
		/// <summary>Condition written to the report log</summary>
		protected string m_sConditionForLog = string.Empty;

		protected GroupBoxEx groupCondition;
		protected DateTimePicker datePickerFrom;
		protected DateTimePicker datePickerTo;
		protected ComboBoxEx comboScale;
		protected ComboBoxEx comboScaleGroup;
		protected ComboBoxEx comboSortBy;
		protected PreviewControl previewControl1;

		private ButtonEx buttonSetup;
		private ButtonEx buttonPreview;
		private ButtonEx buttonExport;
		private ButtonEx buttonPrint;
		private LabelEx labelWait;

		private string m_sTitleKey;
		private bool m_bDateRange;
		private bool m_bScaleGroup;
		private int m_nNextRowTop = 22;
		private SlpScaleSettings m_Scales;
		private ArrayList m_aSortFieldIds = new ArrayList();
		private int m_nDefaultOrderField;

		private const int ROW_HEIGHT = 34;
		private const int LABEL_LEFT = 11;
		private const int INPUT_LEFT = 122;
		private const int INPUT_WIDTH = 134;

		#endregion

		/// <param name="sTitleKey">String key of the report's title</param>
		/// <param name="bDateRange">True for a From and a To date, false for one date</param>
		protected ReportFormBase(string sTitleKey, bool bDateRange)
			: this(sTitleKey, bDateRange, true)
		{
		}

		/// <param name="sTitleKey">String key of the report's title</param>
		/// <param name="bDateRange">True for a From and a To date, false for one date</param>
		/// <param name="bScaleGroup">True for the Scale Group row</param>
		protected ReportFormBase(string sTitleKey, bool bDateRange, bool bScaleGroup)
		{
			m_sTitleKey = sTitleKey;
			m_bDateRange = bDateRange;
			m_bScaleGroup = bScaleGroup;
			InitializeComponent();
			previewControl1 = new PreviewControl();
		}

		#region Layout

		private void InitializeComponent()
		{
			this.SuspendLayout();
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString(m_sTitleKey));

			buttonSetup = NewButton("Print Setup", ButtonEx.ButtonTypes.Setup, 8);
			buttonSetup.Click += new EventHandler(buttonSetup_Click);
			buttonPreview = NewButton("Preview", ButtonEx.ButtonTypes.Preview, 76);
			buttonPreview.Click += new EventHandler(buttonPreview_Click);
			buttonExport = NewButton("Export", ButtonEx.ButtonTypes.Export, 144);
			buttonExport.Click += new EventHandler(buttonExport_Click);
			buttonPrint = NewButton("Print", ButtonEx.ButtonTypes.Print, 212);
			buttonPrint.Click += new EventHandler(buttonPrint_Click);

			labelWait = new LabelEx();
			labelWait.Name = "labelWait";
			labelWait.Text = ResourceManage.GetString("WaitMessage");
			labelWait.TextAlign = ContentAlignment.MiddleCenter;
			labelWait.BorderStyle = BorderStyle.FixedSingle;
			labelWait.Size = new Size(244, 52);
			labelWait.Visible = false;

			groupCondition = new GroupBoxEx();
			groupCondition.Name = "groupCondition";
			groupCondition.Font = new Font("Microsoft Sans Serif", 9F);
			groupCondition.Location = new Point(8, 39);
			groupCondition.Size = new Size(442, 40);

			datePickerFrom = NewDatePicker("datePickerFrom");
			datePickerTo = NewDatePicker("datePickerTo");
			if (m_bDateRange)
			{
				LabelTitleEx labelFrom = NewLabel("From");
				labelFrom.Location = new Point(INPUT_LEFT, m_nNextRowTop - 4);
				LabelTitleEx labelTo = NewLabel("To");
				labelTo.Location = new Point(275, m_nNextRowTop - 4);
				groupCondition.Controls.Add(labelFrom);
				groupCondition.Controls.Add(labelTo);
				m_nNextRowTop += 14;
				datePickerTo.Location = new Point(275, m_nNextRowTop);
				groupCondition.Controls.Add(datePickerTo);
			}
			AddConditionRow("Date", datePickerFrom);

			comboScale = NewCombo("comboScale");
			AddConditionRow("Scale", comboScale);
			comboScaleGroup = NewCombo("comboScaleGroup");
			if (m_bScaleGroup)
				AddConditionRow("Scale Group", comboScaleGroup);

			this.Controls.Add(buttonSetup);
			this.Controls.Add(buttonPreview);
			this.Controls.Add(buttonExport);
			this.Controls.Add(buttonPrint);
			this.Controls.Add(labelWait);
			this.Controls.Add(groupCondition);
			this.Load += new EventHandler(ReportFormBase_Load);
			this.ResumeLayout(false);
		}

		private ButtonEx NewButton(string sText, ButtonEx.ButtonTypes type, int nLeft)
		{
			ButtonEx button = new ButtonEx();
			button.ButtonType = type;
			button.Font = new Font("Microsoft Sans Serif", 9F);
			button.Location = new Point(nLeft, 5);
			button.Size = new Size(62, 30);
			button.Text = ResourceManage.GetString(sText);
			return button;
		}

		private static LabelTitleEx NewLabel(string sText)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.BackColor = Color.WhiteSmoke;
			label.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			label.Size = new Size(105, 17);
			label.Text = ResourceManage.GetString(sText);
			return label;
		}

		private static DateTimePicker NewDatePicker(string sName)
		{
			DateTimePicker picker = new DateTimePicker();
			picker.Name = sName;
			picker.Font = new Font("Microsoft Sans Serif", 9F);
			picker.Format = DateTimePickerFormat.Short;
			picker.Size = new Size(INPUT_WIDTH, 21);
			picker.Value = DateTime.Today;
			return picker;
		}

		/// <summary>
		/// A drop-down list for a condition row.
		/// </summary>
		protected static ComboBoxEx NewCombo(string sName)
		{
			ComboBoxEx combo = new ComboBoxEx();
			combo.Name = sName;
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Font = new Font("Microsoft Sans Serif", 9F);
			combo.Size = new Size(INPUT_WIDTH, 23);
			return combo;
		}

		/// <summary>
		/// Adds a condition row below the last: the label (a string key) and the control. The
		/// condition box and the form grow to hold it.
		/// </summary>
		protected void AddConditionRow(string sLabelKey, Control control)
		{
			LabelTitleEx label = NewLabel(sLabelKey);
			label.Location = new Point(LABEL_LEFT, m_nNextRowTop + 3);
			control.Location = new Point(INPUT_LEFT, m_nNextRowTop);
			groupCondition.Controls.Add(label);
			groupCondition.Controls.Add(control);
			m_nNextRowTop += ROW_HEIGHT;
			groupCondition.Height = m_nNextRowTop + 4;
			this.ClientSize = new Size(458, groupCondition.Bottom + 10);
			labelWait.Location = new Point((this.ClientSize.Width - labelWait.Width) / 2, (this.ClientSize.Height - labelWait.Height) / 2);
		}

		/// <summary>
		/// Adds the Sort By row: the printed fields of the report's field list, in print order,
		/// the field with id nDefaultId chosen first. OrderField gives the chosen field's id.
		/// </summary>
		protected void AddSortBy(ArrayList aFields, int nDefaultId)
		{
			comboSortBy = NewCombo("comboSortBy");
			ArrayList aPrinted = new ArrayList();
			foreach (SlpField field in aFields)
			{
				if (field.m_bIsPrint)
					aPrinted.Add(field);
			}
			aPrinted.Sort(new ProdReportFieldComparer());
			foreach (SlpField field in aPrinted)
			{
				comboSortBy.Items.Add(field.m_sName);
				m_aSortFieldIds.Add(field.m_nId);
				if (field.m_nId == nDefaultId)
					comboSortBy.SelectedIndex = comboSortBy.Items.Count - 1;
			}
			if (comboSortBy.SelectedIndex < 0 && comboSortBy.Items.Count > 0)
				comboSortBy.SelectedIndex = 0;
			m_nDefaultOrderField = nDefaultId;
			AddConditionRow("Sort By", comboSortBy);
		}

		#endregion

		#region Conditions

		private void ReportFormBase_Load(object sender, EventArgs e)
		{
			FillScaleComb();
			FillScaleGroupComb();
			previewControl1.m_bPageSetting = new BaseGenerator(m_SlpClient).GetPageSettingLandscapeValue();
			previewControl1.PageSettingSetup();
			this.ActiveControl = datePickerFrom;
		}

		/// <summary>
		/// "All", then the enabled scales assigned to the database.
		/// </summary>
		private void FillScaleComb()
		{
			SlpArrayList aScales;
			m_SlpClient.GetScaleStatusList(out aScales);
			comboScale.Items.Clear();
			comboScale.Items.Add(ResourceManage.GetString("All"));
			if (aScales != null)
			{
				foreach (SlpScaleSts scale in aScales)
				{
					if (scale.m_nModel != SlpScaleModel.TWNLITE && scale.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb(scale.m_nId))
						comboScale.Items.Add(scale.m_sName);
				}
			}
			comboScale.SelectedIndex = 0;
		}

		/// <summary>
		/// "All", then the scale groups of the scale settings.
		/// </summary>
		private void FillScaleGroupComb()
		{
			comboScaleGroup.Items.Clear();
			comboScaleGroup.Items.Add(ResourceManage.GetString("All"));
			comboScaleGroup.SelectedIndex = 0;
			object setupObj;
			SlpErrCode nErr = m_SlpClient.GetSetupObject(SlpSetupType.ScaleSetup, false, out setupObj);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}
			m_Scales = (SlpScaleSettings)setupObj;
			foreach (SlpScaleGroupDef scaleGroup in m_Scales.m_aScaleGroupDefs)
				comboScaleGroup.Items.Add(scaleGroup.m_sName);
		}

		/// <summary>
		/// Id of the chosen scale; -1 for "All".
		/// </summary>
		protected int ScaleId
		{
			get
			{
				SlpArrayList aScales;
				m_SlpClient.GetScaleStatusList(out aScales);
				if (comboScale.SelectedIndex > 0 && aScales != null)
				{
					foreach (SlpScaleSts scale in aScales)
					{
						if (scale.m_sName == comboScale.Text)
							return scale.m_nId;
					}
				}
				return -1;
			}
		}

		/// <summary>
		/// Scale ids of the chosen scale group after a leading 0; empty for "All".
		/// </summary>
		protected ArrayList ScaleIdOfScaleGroup
		{
			get
			{
				ArrayList aIds = new ArrayList();
				int nIndex = comboScaleGroup.SelectedIndex;
				if (nIndex > 0 && m_Scales != null && nIndex - 1 < m_Scales.m_aScaleGroupDefs.Count)
				{
					aIds.Add(0);
					int nGroupNo = ((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[nIndex - 1]).m_nId;
					foreach (SlpScaleDef scale in m_Scales.m_aScaleDefs)
					{
						if (scale.m_nScaleGroupNo == nGroupNo)
							aIds.Add(scale.m_nId);
					}
				}
				return aIds;
			}
		}

		/// <summary>
		/// Name of a scale from its id; the number itself when no scale has it.
		/// </summary>
		protected string GetScaleName(int nScaleId)
		{
			SlpArrayList aScales;
			m_SlpClient.GetScaleStatusList(out aScales);
			if (aScales != null)
			{
				foreach (SlpScaleSts scale in aScales)
				{
					if (scale.m_nId == nScaleId)
						return scale.m_sName;
				}
			}
			return nScaleId.ToString();
		}

		/// <summary>
		/// Record column the rows are sorted by: the id of the field chosen in Sort By.
		/// </summary>
		protected int OrderField
		{
			get
			{
				if (comboSortBy == null || comboSortBy.SelectedIndex < 0 || comboSortBy.SelectedIndex >= m_aSortFieldIds.Count)
					return m_nDefaultOrderField;
				return (int)m_aSortFieldIds[comboSortBy.SelectedIndex];
			}
		}

		/// <summary>
		/// Hands the dates, the scale and the scale group to a generator. Only the date parts
		/// count: the generators take whole days.
		/// </summary>
		protected void SetConditions(BaseGenerator generator)
		{
			generator.StartDate = datePickerFrom.Value.Date;
			generator.EndDate = (m_bDateRange ? datePickerTo.Value : datePickerFrom.Value).Date;
			generator.ScaleId = ScaleId;
			generator.ScaleIdOfScaleGroup = ScaleIdOfScaleGroup;
		}

		/// <summary>
		/// The condition lines: the dates and the scale, then the lines of ExtraConditions.
		/// </summary>
		protected virtual string GetCondition()
		{
			string sCondition = DateCondition + "\n" + ResourceManage.GetString("Scale:") + comboScale.Text;
			foreach (string sLine in ExtraConditions())
				sCondition += "\n" + sLine;
			return sCondition;
		}

		/// <summary>
		/// The condition as the report log writes it.
		/// </summary>
		protected virtual string GetConditionForLog()
		{
			string sLog = string.Format("{0}, {1} {2}, {3}: {4}", DateCondition,
				ResourceManage.GetString("Scale:"), comboScale.Text,
				ResourceManage.GetString("Scale Group"), comboScaleGroup.Text);
			foreach (string sLine in ExtraConditions())
				sLog += ", " + sLine;
			return sLog;
		}

		private string DateCondition
		{
			get
			{
				if (m_bDateRange)
					return ResourceManage.GetString("Date Range:") + datePickerFrom.Value.ToShortDateString() + " - " + datePickerTo.Value.ToShortDateString();
				return ResourceManage.GetString("Date :") + datePickerFrom.Value.ToShortDateString();
			}
		}

		/// <summary>
		/// Condition lines of the rows a form adds; none by default.
		/// </summary>
		protected virtual string[] ExtraConditions()
		{
			return new string[0];
		}

		#endregion

		#region Report

		/// <summary>
		/// Runs the report: fills m_aFieldNameList and m_aTotalRecords from the generator and
		/// returns the builder of the report file sXmlFile, or null when the form prints its rows
		/// without one.
		/// </summary>
		protected abstract ReportBuilder CreateReport(string sXmlFile);

		/// <summary>
		/// Whether the last row is a total row (drawn apart).
		/// </summary>
		protected virtual bool HasTotalRow
		{
			get { return true; }
		}

		/// <summary>
		/// The report file: beside the program, named after the form.
		/// </summary>
		private string ReportFile
		{
			get { return Path.Combine(Application.StartupPath, GetType().Name + "Report.xml"); }
		}

		/// <summary>
		/// Runs the report and gives PreviewControl its rows; false (after a message) on an
		/// error. The wait message shows while it runs.
		/// </summary>
		private bool GenerateReport()
		{
			labelWait.Visible = true;
			labelWait.BringToFront();
			this.Refresh();
			try
			{
				m_aFieldNameList = new ArrayList();
				m_aTotalRecords = new ArrayList();
				m_sCondition = GetCondition();
				m_sConditionForLog = GetConditionForLog();

				string sXmlFile = ReportFile;
				ReportBuilder builder = CreateReport(sXmlFile);
				if (m_aTotalRecords == null)
					m_aTotalRecords = new ArrayList();
				if (builder != null)
				{
					builder.Write(m_aFieldNameList, m_aTotalRecords);
					previewControl1.FieldNames = null;
					previewControl1.XmlData = sXmlFile;
				}
				else
				{
					previewControl1.XmlData = null;
					previewControl1.FieldNames = m_aFieldNameList;
					previewControl1.Records = m_aTotalRecords;
				}
				return true;
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_REPORT_EXCEPTION, ex.Message);
				return false;
			}
			finally
			{
				labelWait.Visible = false;
			}
		}

		/// <summary>
		/// Runs the report for Preview, Print or Export: false when there is nothing to output,
		/// after telling the user (no rows; no printer when bNeedPrinter).
		/// </summary>
		private bool PrepareOutput(bool bNeedPrinter)
		{
			if (!GenerateReport())
				return false;
			if (m_aTotalRecords.Count <= 0)
			{
				ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, false);
				MessageBox.Show(ResourceManage.GetString("No Report Data!"), theApp.sSoftName);
				return false;
			}
			if (bNeedPrinter && !previewControl1.PrinterExist())
			{
				MessageBox.Show(ResourceManage.GetString("PrinterMsg"), theApp.sSoftName);
				return false;
			}
			return true;
		}

		private void buttonPreview_Click(object sender, EventArgs e)
		{
			if (!PrepareOutput(true))
				return;
			ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
			Table.isDrawLine = true;
			Table.isHasTotalRow = HasTotalRow;
			try
			{
				using (FormEx preview = new FormEx())
				{
					preview.Text = this.Text;
					preview.ShowInTaskbar = false;
					preview.WindowState = FormWindowState.Maximized;
					previewControl1.Dock = DockStyle.Fill;
					preview.Controls.Add(previewControl1);
					preview.ShowDialog(this);
					preview.Controls.Remove(previewControl1);
				}
			}
			finally
			{
				Table.isDrawLine = false;
				Table.isHasTotalRow = false;
			}
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			if (!PrepareOutput(true))
				return;
			ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
			Table.isDrawLine = true;
			Table.isHasTotalRow = HasTotalRow;
			try
			{
				previewControl1.DoPrint();
			}
			catch (InvalidPrinterException)
			{
				MessageBox.Show(ResourceManage.GetString("PrinterMsg"), theApp.sSoftName);
			}
			finally
			{
				Table.isDrawLine = false;
				Table.isHasTotalRow = false;
			}
		}

		/// <summary>
		/// Page orientation: the choice is applied to the report and kept in the general setup
		/// for the next reports.
		/// </summary>
		private void buttonSetup_Click(object sender, EventArgs e)
		{
			if (!previewControl1.PrinterExist())
			{
				MessageBox.Show(ResourceManage.GetString("PrinterMsg"), theApp.sSoftName);
				return;
			}
			using (PageSetupDialog dialog = new PageSetupDialog())
			{
				PageSettings settings = new PageSettings();
				settings.Landscape = previewControl1.m_bPageSetting;
				dialog.PageSettings = settings;
				dialog.AllowMargins = false;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				previewControl1.m_bPageSetting = dialog.PageSettings.Landscape;
				previewControl1.PageSettingSetup();
				new BaseGenerator(m_SlpClient).SetPageSettingLandscapeValue(previewControl1.m_bPageSetting);
			}
		}

		private void buttonExport_Click(object sender, EventArgs e)
		{
			if (!PrepareOutput(false))
				return;
			using (SaveFileDialog saveFile = new SaveFileDialog())
			{
				saveFile.Filter = ResourceManage.GetString("TitleTextFilter");
				if (saveFile.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					using (StreamWriter sw = new StreamWriter(saveFile.FileName, false, Encoding.Default))
					{
						WriteExport(sw);
					}
					ReportLogControl.GetInstance().WriteTotalDataLog(m_sConditionForLog, true);
				}
				catch (IOException ex)
				{
					SlpClient.m_EventLog.LogException(ex);
					MessageBox.Show(ex.Message, theApp.sSoftName);
				}
				catch (UnauthorizedAccessException ex)
				{
					SlpClient.m_EventLog.LogException(ex);
					MessageBox.Show(ex.Message, theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Writes the column names and the rows, comma separated; the description column is
		/// quoted and its line breaks become spaces.
		/// </summary>
		protected virtual void WriteExport(TextWriter writer)
		{
			WriteCsv(writer, m_aFieldNameList, m_aTotalRecords);
		}

		/// <summary>
		/// Comma-separated lines: the names, then each row; cells of the column named
		/// "Description" are quoted with their line breaks made spaces.
		/// </summary>
		protected static void WriteCsv(TextWriter writer, ArrayList aNames, ArrayList aRows)
		{
			int nQuoted = -1;
			if (aNames != null && aNames.Count > 0)
			{
				string[] aHeads = new string[aNames.Count];
				for (int i = 0; i < aNames.Count; i++)
				{
					aHeads[i] = Convert.ToString(aNames[i]);
					if (aHeads[i].Trim() == ResourceManage.GetString("Description"))
						nQuoted = i;
				}
				writer.WriteLine(string.Join(",", aHeads));
			}
			foreach (ArrayList row in aRows)
			{
				string[] aCells = new string[row.Count];
				for (int i = 0; i < row.Count; i++)
				{
					aCells[i] = Convert.ToString(row[i]);
					if (i == nQuoted)
						aCells[i] = "\"" + aCells[i].Replace("\r\n", " ") + "\"";
				}
				writer.WriteLine(string.Join(",", aCells));
			}
		}

		#endregion
	}
}

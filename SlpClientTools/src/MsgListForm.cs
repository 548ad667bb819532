/*
 * Lets the user choose a message table and a record-number range, fetches those records through
 * MsgList, and outputs them in one of three ways: a print preview, a printed report or a
 * comma-separated text file. Before producing output, each output button calls GenerateReportXml,
 * which refreshes the shared fields aTotalRecords, m_aFieldNameList and m_sCondition. The print
 * paths then bind those fields into the hidden dataGridView1 and pass the grid to
 * DataGridViewPrinter, whose PrintPage callback draws pages until the rows run out. Load has to
 * run before any button is used, because it fills the table combo and its parallel aTableId list,
 * sets m_TableId, applies the landscape page setting and sets the report title. m_SlpClient is not
 * assigned in this class, so it has to be set before Load runs, which is where it is first used.
 */
namespace Teltavik.Slp.SlpClientTools {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using Teltavik.Slp.Resource;
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.UI.WinControls;
    using Teltavik.Slp.Utils;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class MsgListForm : FormEx {
        /// <summary>
        /// Table whose records are fetched and picked from. It is set in Load and again whenever
        /// the combo selection changes.
        /// </summary>
        private SlpDataTableId m_TableId;
        /// <summary>
        /// Rows from the last GenerateReportXml call, each an ArrayList of cell values in field
        /// order. It stays null until the first rebuild.
        /// </summary>
        private ArrayList aTotalRecords;
        /// <summary>
        /// MsgList instance that reads data through m_SlpClient. It is recreated on every rebuild
        /// and in Load.
        /// </summary>
        private MsgList _total;
        /// <summary>
        /// Table ids kept at the same indexes as comboMsgType.Items, so a combo index can be turned
        /// back into an id.
        /// </summary>
        private ArrayList aTableId;
        /// <summary>
        /// Column headers for the grid and the export file. It stays null until a rebuild succeeds,
        /// and buttonExport_Click checks for that.
        /// </summary>
        private ArrayList m_aFieldNameList;
        private IContainer components;
        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
        private LabelTitleEx label2;
        private LabelTitleEx label1;
        private ButtonEx buttonSelectTo;
        private ButtonEx buttonSelectFrom;
        private NumTextBoxCtrl numTextTo;
        private NumTextBoxCtrl numTextFrom;
        private LabelTitleEx label3;
        private ButtonEx buttonSetup;
        private ButtonEx buttonPrint;
        private ButtonEx buttonExport;
        private GroupBoxEx groupSort;
        private RadioButtonEx radioAlphabeSort;
        private RadioButtonEx radioRecordSort;
        private DataGridView dataGridView1;
        /// <summary>
        /// The document uses whatever printer settings buttonSetup_Click last stored; its PrintPage
        /// event draws through MyDataGridViewPrinter.
        /// </summary>
        private PrintDocument MyPrintDocument;
        private PreviewControl previewControl1;
        private PrintDialog MyPrintDialog = new PrintDialog();
        private string m_sCondition;
        /// <summary>
        /// Report title, set in SetupThePrinting from the resources and joined with m_sCondition as
        /// the printed heading.
        /// </summary>
        private string m_sTitle;
        /// <summary>
        /// Rebuilt by InitPrintDocument before every preview or print, so it always reads the grid
        /// as last bound.
        /// </summary>
        private DataGridViewPrinter MyDataGridViewPrinter;
        private GroupBoxEx groupToal;
        private LabelTitleEx label4;
        private ComboBoxEx comboMsgType;
        private ButtonEx buttonPreview;

        public MsgListForm() {
            this.aTableId = new ArrayList();
            this.InitializeComponent();
            // Has to follow InitializeComponent, because it walks the controls created there.
            ResourceManage.ChangeControlText(this.Controls);
            Icon icon = null;
            // A missing or unreadable icon file is ignored and the designer icon stays in place.
            try {
                icon = new Icon(Application.StartupPath + @"\SLP-V.ico");
            } catch {
                icon = null;
            }
            if (icon != null) {
                base.Icon = icon;
            }
            // The control is created in code and is not added to Controls here. It is used only
            // for its printer check and its page setting.
            this.previewControl1 = new PreviewControl();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. dataGridView1 is tiny and hidden; it serves only as the data source for
        /// printing. radioRecordSort starts checked, so rows keep their fetched order until
        /// alphabetical sort is chosen.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(MsgListForm));
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.label2 = new LabelTitleEx();
            this.label1 = new LabelTitleEx();
            this.buttonSelectTo = new ButtonEx();
            this.buttonSelectFrom = new ButtonEx();
            this.label3 = new LabelTitleEx();
            this.buttonPreview = new ButtonEx();
            this.label4 = new LabelTitleEx();
            this.comboMsgType = new ComboBoxEx();
            this.groupSort = new GroupBoxEx();
            this.radioAlphabeSort = new RadioButtonEx();
            this.radioRecordSort = new RadioButtonEx();
            this.buttonSetup = new ButtonEx();
            this.buttonPrint = new ButtonEx();
            this.buttonExport = new ButtonEx();
            this.dataGridView1 = new DataGridView();
            this.MyPrintDocument = new PrintDocument();
            this.numTextTo = new NumTextBoxCtrl();
            this.numTextFrom = new NumTextBoxCtrl();
            this.groupToal = new GroupBoxEx();
            this.groupSort.SuspendLayout();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            this.groupToal.SuspendLayout();
            base.SuspendLayout();
            this.label2.BackColor = Color.WhiteSmoke;
            this.label2.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.label2.Location = new Point(0x105, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 14);
            this.label2.TabIndex = 30;
            this.label2.Tag = "";
            this.label2.Text = "To";
            this.label1.BackColor = Color.WhiteSmoke;
            this.label1.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.label1.Location = new Point(0x68, 58);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 14);
            this.label1.TabIndex = 0x1d;
            this.label1.Tag = "";
            this.label1.Text = "From";
            this.buttonSelectTo.BackImage = null;
            this.buttonSelectTo.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelectTo.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonSelectTo.Image = (Image) manager.GetObject("buttonSelectTo.Image");
            this.buttonSelectTo.Location = new Point(0x14c, 0x4b);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new Size(0x3e, 30);
            this.buttonSelectTo.TabIndex = 28;
            this.buttonSelectTo.Tag = "";
            this.buttonSelectTo.Text = "&Select...";
            this.buttonSelectTo.UseVisualStyleBackColor = false;
            this.buttonSelectTo.Click += new EventHandler(this.buttonSelectTo_Click);
            this.buttonSelectFrom.BackImage = null;
            this.buttonSelectFrom.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelectFrom.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonSelectFrom.Image = (Image) manager.GetObject("buttonSelectFrom.Image");
            this.buttonSelectFrom.Location = new Point(0xaf, 0x4b);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new Size(0x3e, 30);
            this.buttonSelectFrom.TabIndex = 27;
            this.buttonSelectFrom.Tag = "";
            this.buttonSelectFrom.Text = "&Select...";
            this.buttonSelectFrom.UseVisualStyleBackColor = false;
            this.buttonSelectFrom.Click += new EventHandler(this.buttonSelectFrom_Click);
            this.label3.BackColor = Color.WhiteSmoke;
            this.label3.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.label3.Location = new Point(12, 0x4f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x54, 0x12);
            this.label3.TabIndex = 0x22;
            this.label3.Text = "Msg No.";
            this.buttonPreview.BackImage = null;
            this.buttonPreview.ButtonType = ButtonEx.ButtonTypes.Preview;
            this.buttonPreview.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonPreview.Image = (Image) manager.GetObject("buttonPreview.Image");
            this.buttonPreview.Location = new Point(0x4c, 5);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new Size(0x3e, 30);
            this.buttonPreview.TabIndex = 0x23;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new EventHandler(this.buttonPreview_Click);
            this.label4.BackColor = Color.WhiteSmoke;
            this.label4.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.label4.Location = new Point(12, 20);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x54, 0x12);
            this.label4.TabIndex = 0x26;
            this.label4.Text = "Msg Type";
            this.comboMsgType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboMsgType.Font = new Font("Microsoft Sans Serif", 9f);
            this.comboMsgType.Location = new Point(0x67, 20);
            this.comboMsgType.Name = "comboMsgType";
            this.comboMsgType.Size = new Size(0xdf, 0x17);
            this.comboMsgType.TabIndex = 0x27;
            this.comboMsgType.SelectedIndexChanged += new EventHandler(this.comboMsgType_SelectedIndexChanged);
            this.groupSort.BackColor = Color.WhiteSmoke;
            this.groupSort.Controls.Add(this.radioAlphabeSort);
            this.groupSort.Controls.Add(this.radioRecordSort);
            this.groupSort.Font = new Font("Microsoft Sans Serif", 9f);
            this.groupSort.Location = new Point(0x1ba, 0x27);
            this.groupSort.Name = "groupSort";
            this.groupSort.Size = new Size(0xf7, 0x3b);
            this.groupSort.TabIndex = 0x2d;
            this.groupSort.TabStop = false;
            this.radioAlphabeSort.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.radioAlphabeSort.Location = new Point(5, 0x22);
            this.radioAlphabeSort.Name = "radioAlphabeSort";
            this.radioAlphabeSort.Size = new Size(0xec, 20);
            this.radioAlphabeSort.TabIndex = 1;
            this.radioAlphabeSort.Text = "Sort Alphabetically";
            this.radioRecordSort.Checked = true;
            this.radioRecordSort.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.radioRecordSort.Location = new Point(5, 10);
            this.radioRecordSort.Name = "radioRecordSort";
            this.radioRecordSort.Size = new Size(0xec, 20);
            this.radioRecordSort.TabIndex = 0;
            this.radioRecordSort.TabStop = true;
            this.radioRecordSort.Text = "Sort by Record Number";
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = ButtonEx.ButtonTypes.Setup;
            this.buttonSetup.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonSetup.Image = (Image) manager.GetObject("buttonSetup.Image");
            this.buttonSetup.Location = new Point(8, 5);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new Size(0x3e, 30);
            this.buttonSetup.TabIndex = 0x43;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new EventHandler(this.buttonSetup_Click);
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = ButtonEx.ButtonTypes.Print;
            this.buttonPrint.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonPrint.Image = (Image) manager.GetObject("buttonPrint.Image");
            this.buttonPrint.Location = new Point(212, 5);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x3e, 30);
            this.buttonPrint.TabIndex = 0x42;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = ButtonEx.ButtonTypes.Export;
            this.buttonExport.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonExport.Image = (Image) manager.GetObject("buttonExport.Image");
            this.buttonExport.Location = new Point(0x90, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(0x3e, 30);
            this.buttonExport.TabIndex = 0x41;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("Microsoft Sans Serif", 9f);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = style;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Font = new Font("Microsoft Sans Serif", 9f);
            this.dataGridView1.Location = new Point(10, 0x58);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            defaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = defaultCellStyle;
            this.dataGridView1.RowTemplate.Height = 0x15;
            this.dataGridView1.Size = new Size(0x26, 14);
            this.dataGridView1.TabIndex = 0x44;
            this.dataGridView1.Visible = false;
            this.MyPrintDocument.PrintPage += new PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            this.numTextTo.Font = new Font("Microsoft Sans Serif", 9f);
            this.numTextTo.Location = new Point(260, 0x4d);
            this.numTextTo.Name = "numTextTo";
            this.numTextTo.NumValue = 0x5f5e0ff;
            this.numTextTo.Size = new Size(0x42, 0x16);
            this.numTextTo.TabIndex = 0x1a;
            this.numTextTo.Tag = "";
            this.numTextFrom.Font = new Font("Microsoft Sans Serif", 9f);
            this.numTextFrom.Location = new Point(0x67, 0x4d);
            this.numTextFrom.Name = "numTextFrom";
            this.numTextFrom.NumValue = 1;
            this.numTextFrom.Size = new Size(0x42, 0x16);
            this.numTextFrom.TabIndex = 0x19;
            this.numTextFrom.Tag = "";
            this.groupToal.BackColor = Color.WhiteSmoke;
            this.groupToal.Controls.Add(this.numTextFrom);
            this.groupToal.Controls.Add(this.numTextTo);
            this.groupToal.Controls.Add(this.buttonSelectFrom);
            this.groupToal.Controls.Add(this.buttonSelectTo);
            this.groupToal.Controls.Add(this.label1);
            this.groupToal.Controls.Add(this.label2);
            this.groupToal.Controls.Add(this.comboMsgType);
            this.groupToal.Controls.Add(this.label4);
            this.groupToal.Controls.Add(this.label3);
            this.groupToal.Font = new Font("Microsoft Sans Serif", 9f);
            this.groupToal.Location = new Point(8, 0x27);
            this.groupToal.Name = "groupToal";
            this.groupToal.Size = new Size(0x1ac, 0x7a);
            this.groupToal.TabIndex = 0x45;
            this.groupToal.TabStop = false;
            base.ClientSize = new Size(0x2ed, 0x29b);
            base.Controls.Add(this.groupToal);
            base.Controls.Add(this.dataGridView1);
            base.Controls.Add(this.buttonSetup);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.buttonExport);
            base.Controls.Add(this.groupSort);
            base.Controls.Add(this.buttonPreview);
            this.Font = new Font("Tahoma", 9f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MsgListForm";
            base.ShowInTaskbar = false;
            this.Text = "Msg List";
            base.Load += new EventHandler(this.MsgListForm_Load);
            base.Shown += new EventHandler(this.MsgListForm_Shown);
            this.groupSort.ResumeLayout(false);
            ((ISupportInitialize) this.dataGridView1).EndInit();
            this.groupToal.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void buttonSelectFrom_Click(object sender, EventArgs e) {
            int recNo = this.numTextFrom.NumValue;
            // The box value is changed only when the selection succeeds. Cancelling or an error
            // leaves the typed number as it was.
            if (ClientUtils.SelectRecNoFromTable(this.m_SlpClient, this.m_TableId, recNo, out recNo) == SlpErrCode.ER_SUCCESS) {
                this.numTextFrom.NumValue = recNo;
            }
        }

        /// <summary>
        /// Mirrors the From button for the upper bound, picking from the table currently held in
        /// m_TableId.
        /// </summary>
        private void buttonSelectTo_Click(object sender, EventArgs e) {
            int recNo = this.numTextTo.NumValue;
            if (ClientUtils.SelectRecNoFromTable(this.m_SlpClient, this.m_TableId, recNo, out recNo) == SlpErrCode.ER_SUCCESS) {
                this.numTextTo.NumValue = recNo;
            }
        }

        private void buttonPreview_Click(object sender, EventArgs e) {
            this.GenerateReportXml();
            // The grid lines flag stays on only for this preview path and is reset after the
            // dialog closes.
            Table.isDrawLine = true;
            // An empty result gets a message instead of an empty preview.
            if (this.aTotalRecords.Count <= 0) {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
            } else {
                if (!this.previewControl1.PrinterExist()) {
                    MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                    return;
                }
                // The grid must be bound before InitPreview, because InitPrintDocument builds the
                // printer from the grid's current contents.
                this.InitDataGridView(this.m_aFieldNameList, this.aTotalRecords);
                this.InitPreview();
            }
            Table.isDrawLine = false;
        }

        private void buttonPrint_Click(object sender, EventArgs e) {
            this.GenerateReportXml();
            if (this.aTotalRecords.Count <= 0) {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                return;
            }
            if (!this.previewControl1.PrinterExist()) {
                MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
            } else {
                this.InitDataGridView(this.m_aFieldNameList, this.aTotalRecords);
                this.InitPrintDocument();
                // Prints straight to the document's current printer, with no dialog, using any
                // settings chosen through Print Setup.
                this.MyPrintDocument.Print();
            }
        }

        /// <summary>
        /// Rebuilds the record list, field names and header text from the current range and sort
        /// choice. Every action calls this first so output always matches the controls. On an
        /// exception the record list is emptied and the other fields keep their previous values.
        /// </summary>
        private void GenerateReportXml() {
            try {
                // A fresh MsgList per call, so bounds from an earlier run cannot carry over.
                this._total = new MsgList(this.m_SlpClient);
                this._total.StartMsgNo = this.numTextFrom.NumValue;
                this._total.EndMsgNo = this.numTextTo.NumValue;
                // Both bounds are set just above, before the data is read for the selected table.
                this.aTotalRecords = this._total.GetData(this.m_TableId);
                if (this.radioAlphabeSort.Checked) {
                    // Passed by ref because EditDataSort replaces the list object instead of
                    // sorting it in place.
                    this.EditDataSort(ref this.aTotalRecords);
                }
                ArrayList fieldList = this._total.GetDisplayFieldNames();
                // This is the header line under the title, for example "Message:1 - 50
                // Count:12". The count is taken after filtering.
                string conditions = ResourceManage.GetString("Message:") + this.numTextFrom.NumValue.ToString() + " - " + this.numTextTo.NumValue.ToString() + "       " + ResourceManage.GetString("Count:") + this.aTotalRecords.Count.ToString();
                // Both fields are assigned only after every earlier step succeeded, so a failure
                // leaves the previous headers and header line in place.
                this.m_aFieldNameList = fieldList;
                this.m_sCondition = conditions;
            } catch (Exception exception) {
                this.aTotalRecords = new ArrayList();
                AppLogic.SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.ER_UNEXPECTED_ERROR);
            }
        }

        private void comboMsgType_SelectedIndexChanged(object sender, EventArgs e) {
            // aTableId is filled in step with the combo items, so the selected index maps straight
            // to a table id.
            int index = (int) this.aTableId[this.comboMsgType.SelectedIndex];
            // A SelectedIndex of -1 would make the indexer above throw, so this handler relies on
            // the combo always holding a selection.
            this.m_TableId = (SlpDataTableId) index;
        }

        private void MsgListForm_Load(object sender, EventArgs e) {
            // Only table ids 2 to 27 that the client supports are offered. Id 3 is left out when
            // SlpUtils.IsNzAust is true.
            for (int i = 2; i <= 27; i++) {
                if (this.m_SlpClient.IsDataViewSupported((SlpDataTableId) i) && (!SlpUtils.IsNzAust || (i != 3))) {
                    this.comboMsgType.Items.Add(SlpUtils.GetSlpDataTableName((SlpDataTableId) i));
                    this.aTableId.Add(i);
                }
            }
            // Without any supported table the combo stays empty and m_TableId keeps its default.
            if (this.aTableId.Count > 0) {
                this.m_TableId = (SlpDataTableId) this.aTableId[0];
                // Setting SelectedIndex raises comboMsgType_SelectedIndexChanged, which reads
                // aTableId, so the list has to be filled before this line.
                this.comboMsgType.SelectedIndex = 0;
            }
            this._total = new MsgList(this.m_SlpClient);
            // The landscape setting is read from the device data before the preview page setup is
            // applied.
            this.previewControl1.m_bPageSetting = this._total.GetPageSettingLandscapeValue();
            this.previewControl1.PageSettingSetup();
            // Sets m_sTitle, which InitPrintDocument later joins into the printed heading.
            this.SetupThePrinting();
        }

        private void buttonSetup_Click(object sender, EventArgs e) {
            // Only an OK result replaces the document's printer and page settings. Cancel keeps
            // the previous ones.
            if (this.MyPrintDialog.ShowDialog() == DialogResult.OK) {
                this.MyPrintDocument.PrinterSettings = this.MyPrintDialog.PrinterSettings;
                this.MyPrintDocument.DefaultPageSettings = this.MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        /// <summary>
        /// Sorts rows by the text in column 1 using a selection sort: each pass finds the smallest
        /// remaining row and moves it to the result, so this is quadratic in the row count. On
        /// return the caller's list is replaced and the original list has been emptied.
        /// </summary>
        private void EditDataSort(ref ArrayList alSort) {
            // Example with column 1 values "b", "A", "a". Pass one picks "A" (code 65 beats 98 and
            // 97), pass two picks "a" over "b", and the last pass takes "b", giving A, a, b.
            ArrayList list = new ArrayList();
            ArrayList list2 = new ArrayList();
            int count = alSort.Count;
            // count is read once at the start, and each pass moves exactly one row, so the loop
            // runs once per original row.
            int num2 = 0;
            while (num2 < count) {
                // Rows are compared as ArrayLists, so Remove below matches by reference and takes
                // out exactly the picked row.
                list2 = (ArrayList) alSort[0];
                for (int i = 1; i < alSort.Count; i++) {
                    ArrayList list3 = (ArrayList) alSort[i];
                    // Every row needs an entry at index 1, and it is compared through its ToString
                    // text.
                    string str = list2[1].ToString();
                    string str2 = list3[1].ToString();
                    // num4 is the shorter length. If either string is empty, the inner loop does
                    // not run and the current pick is kept, so an empty value is placed only by
                    // its position.
                    int num4 = str.Length;
                    if (str.Length > str2.Length) {
                        num4 = str2.Length;
                    }
                    int j = 0;
                    // Characters are compared by their numeric code, not by culture. Uppercase
                    // letters therefore sort before lowercase ones, for example "Zoo" comes before
                    // "apple".
                    while (j < num4) {
                        int num6 = Convert.ToInt32(str[j]);
                        int num7 = Convert.ToInt32(str2[j]);
                        if (num6 > num7) {
                            list2 = list3;
                            break;
                        }
                        if (num6 < num7) {
                            break;
                        }
                        // When one string is a prefix of the other, the shorter one comes first,
                        // so "AB" sorts before "ABC". Equal strings keep their original order
                        // because only a strictly greater value swaps the pick.
                        if (j == (num4 - 1)) {
                            if (str.Length > str2.Length) {
                                list2 = list3;
                            }
                            break;
                        }
                        j++;
                    }
                }
                list.Add(list2);
                // Removing the picked row shrinks alSort, so the next pass searches only the rows
                // that are still unsorted.
                alSort.Remove(list2);
                num2++;
            }
            alSort = list;
        }

        /// <summary>
        /// Called once per page by PrintDocument. HasMorePages defaults to false, so printing stops
        /// on the first call that returns false.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
            // DrawDataGridView returns true while rows remain, which makes the print engine
            // request another page.
            if (this.MyDataGridViewPrinter.DrawDataGridView(e.Graphics)) {
                e.HasMorePages = true;
            }
        }

        private void InitDataGridView(ArrayList m_aTitleList, ArrayList m_aDataList) {
            DataTable table = new DataTable();
            for (int i = 0; i < m_aTitleList.Count; i++) {
                // Every column is typed as string, and the names must be unique, since a DataTable
                // rejects a duplicate column name.
                DataColumn column = new DataColumn(m_aTitleList[i].ToString(), typeof(string));
                table.Columns.Add(column);
            }
            // Each row's values are written by position, so a row may not hold more entries than
            // there are field names, or the indexer throws.
            foreach (ArrayList list in m_aDataList) {
                DataRow row = table.NewRow();
                for (int j = 0; j < list.Count; j++) {
                    // A null entry in a row would throw here, because each value is turned into
                    // text.
                    row[j] = list[j].ToString();
                }
                table.Rows.Add(row);
            }
            // Binding replaces any earlier table, so repeated previews do not pile up rows.
            this.dataGridView1.DataSource = table;
            // Alignment is chosen from the first row only. If that cell parses as a number, the
            // whole column is right-aligned. A parse failure or a null value is caught and gives
            // left alignment.
            for (int k = 0; k < this.dataGridView1.Columns.Count; k++) {
                try {
                    Convert.ToDouble(this.dataGridView1.Rows[0].Cells[k].Value.ToString());
                    this.dataGridView1.Columns[k].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                } catch {
                    this.dataGridView1.Columns[k].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        private void InitPreview() {
            this.InitPrintDocument();
            PrintPreviewDialog dialog = new PrintPreviewDialog {
                Document = this.MyPrintDocument,
                WindowState = FormWindowState.Maximized
            };
            // 1.0 shows the preview at 100 percent.
            dialog.PrintPreviewControl.Zoom = 1.0;
            // The toolbar is looked up by its control name. If it is not found, the preview simply
            // keeps its print button.
            if ((dialog.Controls["toolStrip1"] as System.Windows.Forms.ToolStrip) != null) {
                (dialog.Controls["toolStrip1"] as System.Windows.Forms.ToolStrip).Items["printToolStripButton"].Visible = false;
            }
            // Modal, so the caller resumes only after the preview window closes.
            dialog.ShowDialog();
        }

        private void SetupThePrinting() {
            // These options shape the dialog opened by Print Setup. File output, selection
            // printing, help and network browsing are all turned off.
            this.MyPrintDialog.AllowCurrentPage = true;
            this.MyPrintDialog.AllowPrintToFile = false;
            this.MyPrintDialog.AllowSelection = false;
            this.MyPrintDialog.AllowSomePages = true;
            this.MyPrintDialog.PrintToFile = false;
            this.MyPrintDialog.ShowHelp = false;
            this.MyPrintDialog.ShowNetwork = false;
            this.m_sTitle = ResourceManage.GetString("Message List");
        }

        private void InitPrintDocument() {
            this.MyPrintDocument.DocumentName = "Customers Report";
            // Margins are in hundredths of an inch, so the page gets half an inch on the left,
            // right and top, and 0.7 inch at the bottom.
            this.MyPrintDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 70);
            // Tabs in the condition text become line breaks in the printed header. The text built
            // in GenerateReportXml uses spaces, so it stays on one line.
            this.m_sCondition = this.m_sCondition.Replace("\t", "\n");
            // The printer is rebuilt each time so it picks up the grid contents just bound by
            // InitDataGridView.
            this.MyDataGridViewPrinter = new DataGridViewPrinter(this.dataGridView1, this.MyPrintDocument, false, true, this.m_sTitle + "\n" + this.m_sCondition, SlpUtils.GetReportFont(12f, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
        }

        private void buttonExport_Click(object sender, EventArgs e) {
            this.GenerateReportXml();
            // If no rebuild has ever succeeded, the headers are still null and the click does
            // nothing, not even showing a message.
            if ((this.m_aFieldNameList != null) && (this.aTotalRecords != null)) {
                if (this.aTotalRecords.Count <= 0) {
                    MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
                } else {
                    string fileName = "";
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = ResourceManage.GetString("TitleTextFilter");
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        fileName = dialog.FileName;
                        FileStream stream = null;
                        StreamWriter writer = null;
                        string str2 = "";
                        string str3 = "";
                        int index = -1;
                        int num2 = 0;
                        try {
                            // FileMode.Create overwrites an existing file of the same name.
                            stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                            // Encoding.Default is the system ANSI code page, so the file's bytes
                            // depend on the machine that exports it.
                            writer = new StreamWriter(stream, Encoding.Default);
                            // Remembers the column whose trimmed header is exactly "Description".
                            // Only that column is quoted, because it may contain commas and line
                            // breaks.
                            for (num2 = 0; num2 < this.m_aFieldNameList.Count; num2++) {
                                if (this.m_aFieldNameList[num2].ToString().Trim() == "Description") {
                                    index = num2;
                                }
                                str2 = str2 + this.m_aFieldNameList[num2].ToString() + ",";
                            }
                            // The trailing comma added by the loop is cut off here. The same
                            // applies to each data line below.
                            writer.WriteLine(str2.Substring(0, str2.Length - 1));
                            foreach (ArrayList list in this.aTotalRecords) {
                                str3 = "";
                                for (num2 = 0; num2 < list.Count; num2++) {
                                    if (num2 == index) {
                                        // CRLF pairs inside the description become spaces so each
                                        // record stays on one line. Embedded quote characters are
                                        // left unchanged.
                                        str3 = str3 + "\"" + list[num2].ToString().Replace("\r\n", " ") + "\",";
                                    } else {
                                        str3 = str3 + list[num2].ToString() + ",";
                                    }
                                }
                                // Example: the row "5", "Alarm\r\nZone 2", "x" with Description at
                                // index 1 is written as 5,"Alarm Zone 2",x.
                                writer.WriteLine(str3.Substring(0, str3.Length - 1));
                            }
                            writer.Flush();
                            MessageBox.Show(ResourceManage.GetString("FileExport"), SlpApp.theApp.sSoftName);
                        } catch (Exception exception) {
                            AppLogic.SlpClient.m_EventLog.LogException(exception);
                            ClientUtils.ShowErrorMessage(SlpErrCode.ER_UNEXPECTED_ERROR);
                        } finally {
                            // The writer is closed before the stream so that its buffered text
                            // reaches the file first.
                            if (writer != null) {
                                writer.Close();
                            }
                            if (stream != null) {
                                stream.Close();
                            }
                        }
                    }
                }
            }
        }

        private void MsgListForm_Shown(object sender, EventArgs e) {
            // Focus is set after the form is shown, because focusing during Load has no visible
            // effect.
            this.comboMsgType.SelectAll();
            this.comboMsgType.Focus();
        }
    }
}

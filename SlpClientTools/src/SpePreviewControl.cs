/*
 * Shows a list of sales transaction rows that the caller supplies through public fields, renders
 * the selected row as a virtual receipt, and lets the user print it, print the list, export it or
 * delete it. When the form loads, InitailColumnsWidth works out column width percentages. IniData
 * then builds the list through InitializeList, SetItemData and GetItemData, and totals the price
 * column. PdPreviewPage fills vrCtrl for the row in _aSelectResult. Changing the selection updates
 * _aSelectResult and renders the receipt again. The caller must set m_SlpClient, _aSelectResults,
 * _aTotalResults, _aDataTimeMode, sFromToTimeString and, when bIsSet is true, m_aFields before the
 * form loads, because Load reads all of them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
using System.Drawing.Printing;
using System.Management;

using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using System.Linq;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// SpePreviewControl 的摘要说明。
    /// </summary>
    public class SpePreviewControl : Slp.UI.WinControls.FormEx
    {
        private System.ComponentModel.Container components;
        public  int imageCol;
        public  ArrayList imageData;
        public  ArrayList aSalePTSummary;
        /// <summary>
        /// Width of each list column as a percentage of the list width, in column order.
        /// InitailColumnsWidth fills it and CalcColumnWidth turns each entry into pixels.
        /// </summary>
        private ArrayList alColWidth;
        public  ArrayList nListColDataRows;

        public SlpClient m_SlpClient;
        /// <summary>
        /// Passed with the selected row to salesTransData.GetSelectData and DistinctNotDataNo to
        /// get that row's detail lines or the lines to delete.
        /// </summary>
        public  ArrayList _aTotalResults;
        /// <summary>
        /// Rows shown in the list, each an ArrayList read by position. Element [0] matches the key
        /// text in the first list column, [1] is tested against 1 in GetLineTypeData, and [70] and
        /// [71] are DateTimes used as the start and end times.
        /// </summary>
        public  ArrayList _aSelectResults;

        System.Xml.XmlDocument dataXml = new System.Xml.XmlDocument();

        public  DataTable m_dataTableDeptName;
        private SlpArrayList scaleList;
        /// <summary>
        /// Date layout for GetDateTimeDate. The entries before the last give the part order ("Y",
        /// "M", or anything else for day), and entry 3 is the separator added after each part.
        /// </summary>
        public string[] _aDataTimeMode;

        /// <summary>
        /// Number of list columns, counting the leading key column. It sets the size of the string
        /// array each list row is built from.
        /// </summary>
        int nCoumnCount;
        private SalesTransactionData salesTransData;
        /// <summary>
        /// The row whose receipt is shown. Selection changes and deletes replace it.
        /// </summary>
        private ArrayList _aSelectResult;
        /// <summary>
        /// Detail rows for _aSelectResult, fetched again for every preview and every printed page.
        /// </summary>
        private ArrayList _aResults;
        private ButtonEx buttonClose;
        private ButtonEx buttonExport;
        private ButtonEx buttonPrint;
        private ButtonEx buttonNext;
        private ButtonEx buttonPrev;
        public  bool m_bPageSetting = false;
        /// <summary>
        /// One-based number of the page PdPrintPage is drawing. It is static, so all instances
        /// share it, and DoPrint resets it to 1 before each job.
        /// </summary>
        public static int pagePrint = 1;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private ButtonEx btnDelete;

        int nWindowWidth, nWindowHeight;
        /// <summary>
        /// Set in Load. Splitter moves rebuild the list only after this is true.
        /// </summary>
        bool bIsFirst;
        public  SlpFieldList m_aFields;
        public  int iUnitPrice;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ListViewEx listItem;
        private VirtualReceiptCtrl vrCtrl;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// False selects the fixed eight-column layout. True builds the columns from m_aFields.
        /// </summary>
        public  bool bIsSet = false;
        public  string sFromToTimeString;
        private LabelTitleEx labelTotalAmount;
        private LabelTitleEx labelFromToTime;
        ArrayList aFieldNames;
        /// <summary>
        /// One ArrayList per list row, holding the texts of columns 1 onward, so positions line up
        /// with aFieldNames. The total and the printed list are built from it.
        /// </summary>
        ArrayList aTotalRecords;
        bool bTotalPricePrint;
        private ButtonEx buttonPrintList;
        /// <summary>
        /// Position of the price column inside aFieldNames and inside each aTotalRecords entry.
        /// </summary>
        int nTotalPriceNum;
        double dTotalPrice = 0.00;
        PreviewControl previewControl1;
        /// <summary>
        /// One three-element array per row: its key ([0]) and its [70] and [71] values. This is
        /// handed to TextExport.
        /// </summary>
        ArrayList aKeyArray;
        private System.Windows.Forms.PrintPreviewControl printPreviewControl;

        public SpePreviewControl()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // 画面のテキストをResourceから取得する
            ResourceManage.ChangeControlText(this.Controls);
            //

            previewControl1 = new PreviewControl();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpePreviewControl));
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listItem = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.labelTotalAmount = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelFromToTime = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.vrCtrl = new Teltavik.Slp.SlpClientTools.VirtualReceiptCtrl();
            this.btnDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrintList = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(994, 662);
            this.panel1.TabIndex = 21;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.labelTotalAmount);
            this.splitContainer1.Panel1.Controls.Add(this.labelFromToTime);
            this.splitContainer1.Panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.vrCtrl);
            this.splitContainer1.Panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.splitContainer1.Size = new System.Drawing.Size(994, 662);
            this.splitContainer1.SplitterDistance = 436;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.Controls.Add(this.listItem);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel2.Location = new System.Drawing.Point(3, 52);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(430, 600);
            this.panel2.TabIndex = 2;
            // 
            // listItem
            // 
            this.listItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listItem.FullRowSelect = true;
            this.listItem.HideSelection = false;
            this.listItem.Location = new System.Drawing.Point(0, 0);
            this.listItem.MultiSelect = false;
            this.listItem.Name = "listItem";
            this.listItem.Size = new System.Drawing.Size(430, 600);
            this.listItem.TabIndex = 2;
            this.listItem.UseCompatibleStateImageBehavior = false;
            this.listItem.View = System.Windows.Forms.View.Details;
            this.listItem.SelectedIndexChanged += new System.EventHandler(this.listItem_SelectedIndexChanged);
            this.listItem.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listItem_ColumnClick);
            // 
            // labelTotalAmount
            // 
            this.labelTotalAmount.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.labelTotalAmount.AutoSize = true;
            this.labelTotalAmount.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelTotalAmount.Location = new System.Drawing.Point(150, 25);
            this.labelTotalAmount.Name = "labelTotalAmount";
            this.labelTotalAmount.Size = new System.Drawing.Size(80, 27);
            this.labelTotalAmount.TabIndex = 1;
            this.labelTotalAmount.Tag = "exception";
            this.labelTotalAmount.Text = "label2";
            // 
            // labelFromToTime
            // 
            this.labelFromToTime.AutoSize = true;
            this.labelFromToTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFromToTime.Location = new System.Drawing.Point(0, 5);
            this.labelFromToTime.Name = "labelFromToTime";
            this.labelFromToTime.Size = new System.Drawing.Size(43, 14);
            this.labelFromToTime.TabIndex = 0;
            this.labelFromToTime.Text = "label1";
            this.labelFromToTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vrCtrl
            // 
            this.vrCtrl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.vrCtrl.BackColor = System.Drawing.Color.White;
            this.vrCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.vrCtrl.Location = new System.Drawing.Point(0, 52);
            this.vrCtrl.Name = "vrCtrl";
            this.vrCtrl.Size = new System.Drawing.Size(552, 600);
            this.vrCtrl.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.BackImage = null;
            this.btnDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_DELETE;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(348, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(62, 30);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_CLOSE;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(948, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 19;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_EXPORT;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.Location = new System.Drawing.Point(280, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "&Export...";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_PRINT_SEL;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(144, 5);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 17;
            this.buttonPrint.Text = "&Print Sel";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_NEXT;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.Location = new System.Drawing.Point(76, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(62, 30);
            this.buttonNext.TabIndex = 16;
            this.buttonNext.Text = "&Next >>";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_PREV;
            this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.Location = new System.Drawing.Point(8, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 15;
            this.buttonPrev.Text = "<< Pre&v";
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonPrintList
            // 
            this.buttonPrintList.BackImage = null;
            this.buttonPrintList.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_PRINT_LIST;
            this.buttonPrintList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrintList.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrintList.Image")));
            this.buttonPrintList.Location = new System.Drawing.Point(212, 5);
            this.buttonPrintList.Name = "buttonPrintList";
            this.buttonPrintList.Size = new System.Drawing.Size(62, 30);
            this.buttonPrintList.TabIndex = 17;
            this.buttonPrintList.Text = "Print &List";
            this.buttonPrintList.UseVisualStyleBackColor = false;
            this.buttonPrintList.Click += new System.EventHandler(this.buttonPrintList_Click);
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.printPreviewControl.AutoZoom = false;
            this.printPreviewControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.printPreviewControl.Location = new System.Drawing.Point(8, 41);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Size = new System.Drawing.Size(996, 660);
            this.printPreviewControl.TabIndex = 26;
            this.printPreviewControl.Visible = false;
            this.printPreviewControl.Zoom = 0.75;
            // 
            // SpePreviewControl
            // 
            this.ClientSize = new System.Drawing.Size(1016, 700);
            this.Controls.Add(this.printPreviewControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPrintList);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1022, 728);
            this.MinimumSize = new System.Drawing.Size(1022, 726);
            this.Name = "SpePreviewControl";
            this.Text = "Virtual Receipt";
            this.Load += new System.EventHandler(this.SepPreviewControl_Load);
            this.DoubleClick += new System.EventHandler(this.SpePreviewControl_DoubleClick);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void ChangeFormSize() 
        {
            return;
        }

        #endregion

        /// <summary>
        /// The order matters. Widths must exist before InitializeList reads alColWidth, and IniData
        /// must create salesTransData and pick _aSelectResult before PdPreviewPage uses them.
        /// </summary>
        private void SepPreviewControl_Load(object sender, System.EventArgs e)
        {
            this.bIsFirst = true;
            this.nWindowWidth = this.Width;
            this.nWindowHeight = this.Height;
            this.labelFromToTime.Text = this.sFromToTimeString;
            InitailColumnsWidth();
            IniData();
            PdPreviewPage();
        }

        /// <summary>
        /// Rebuilds the helper, list, totals and button states from _aSelectResults. It runs on
        /// load and again after a delete.
        /// </summary>
        private void IniData()
        {
            salesTransData = new SalesTransactionData(m_SlpClient);
            dTotalPrice = 0.00;
            aTotalRecords = new ArrayList();
            // The export keys are collected here, not in InitializeList, so a list rebuilt on a
            // splitter move or double-click keeps them.
            aKeyArray = new ArrayList();
            InitializeList();
            // The first list item is selected, so Prev starts disabled, and Next is disabled too
            // when there is only one item.
            if (_aSelectResults != null && _aSelectResults.Count > 0)
            {
                this.buttonPrev.Enabled = false;
                if (this.listItem.Items.Count == 1)
                {
                    this.buttonNext.Enabled = false;
                }
                // The receipt shown first is the first row whose [1] equals 1. If no row matches,
                // the method returns before enabling Print, Delete and Export, before filling
                // aKeyArray and before setting the total label.
                _aSelectResult = GetLineTypeData(_aSelectResults);
                if (_aSelectResult == null)
                {
                    return;
                }
                this.buttonPrev.Enabled = false;
                this.buttonPrint.Enabled = true;
                this.btnDelete.Enabled = true;
                this.buttonExport.Enabled = true;
                foreach (ArrayList aData in _aSelectResults)
                {
                    object[] objData = new object[3];
                    objData[0] = aData[0];
                    objData[1] = aData[70];
                    objData[2] = aData[71];
                    aKeyArray.Add(objData);
                }
            }
            else
            {
                this.buttonNext.Enabled = false;
                this.buttonPrev.Enabled = false;
                this.btnDelete.Enabled = false;
                this.buttonExport.Enabled = false;
                this.buttonNext.Enabled = false;
                this.buttonPrev.Enabled = false;
                this.buttonPrint.Enabled = false;
            }
            // Sums the price text of every list row. For example, rows showing 1.50 and 2.25 give
            // a label of "Total Amount: 3.75", with two decimals from "F2".
            if (bTotalPricePrint)
            {
                foreach (ArrayList aRecord in aTotalRecords)
                {
                    dTotalPrice += Convert.ToDouble(aRecord[nTotalPriceNum]);
                }
                this.labelTotalAmount.Text = ResourceManage.GetString("Total Amount") + ": " + dTotalPrice.ToString("F2");
            }
            else
            {   
                this.labelTotalAmount.Visible = false;
            }
        }

        /// <summary>
        /// Returns the first row whose element [1] converts to 1, or null when none does.
        /// </summary>
        private ArrayList GetLineTypeData(ArrayList _aSelectResuts)
        {
            foreach (ArrayList aData in _aSelectResuts)
            {
                if (Convert.ToInt32(aData[1]) == 1)
                {
                    return aData;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the columns and items and rebuilds both. aTotalRecords, aFieldNames and any sort
        /// markers on the headers start over each time.
        /// </summary>
        private void InitializeList()
        {

            listItem.Clear();
            aFieldNames = new ArrayList();
            aTotalRecords = new ArrayList();

            string sTotalAmount = "";
            if (this.bIsSet == false)
            {
                // Fixed layout. Column titles come from resources "SalesTransData0" to
                // "SalesTransData7", and column 7 is the one whose values are totalled. Column 0
                // is given width 0 because alColWidth[0] is 0 in this layout.
                for (int i = 0; i < nCoumnCount; i++)
                {
                    listItem.Columns.Add(ResourceManage.GetString("SalesTransData" + i.ToString()),
                        CalcColumnWidth(Convert.ToInt32(alColWidth[i])),
                        HorizontalAlignment.Left);
                    if (i == 7)
                    {
                        bTotalPricePrint = true;
                        sTotalAmount = ResourceManage.GetString("SalesTransData" + i.ToString());
                    }
                }
            }
            else
            {
                // The field with id 0 becomes the first column with width 0. It holds the row key
                // that GetSelectedValue and btnDelete_Click read from SubItems[0].
                foreach (SlpField slpFide in (ArrayList)m_aFields.m_aFields)
                {
                    if (slpFide.m_nId == 0)
                    {
                        this.listItem.Columns.Add(ResourceManage.GetString(slpFide.m_sName), 0, HorizontalAlignment.Left);
                        break;
                    }
                }
                // i advances only when a column is added, so it walks alColWidth in step with the
                // visible columns.
                int i = 0;
                foreach (SlpField slpFide in (ArrayList)m_aFields.m_aFields)
                {

                    if (slpFide.m_nId != 6)													//Font
                    {
                        if (slpFide.m_bIsPrint == true && slpFide.m_nId == 10)     //Net Weight
                        {
                            listItem.Columns.Add(ResourceManage.GetString("NetWork No."),
                                CalcColumnWidth(Convert.ToInt32(alColWidth[i])),
                                HorizontalAlignment.Right);
                            i++;
                        }
                        else if (slpFide.m_bIsPrint == true && slpFide.m_nId == 9) //Time
                        {
                            listItem.Columns.Add(ResourceManage.GetString(slpFide.m_sName),
                                CalcColumnWidth(Convert.ToInt32(alColWidth[i])),
                                HorizontalAlignment.Center);
                            i++;
                        }
                        else if (slpFide.m_bIsPrint == true && slpFide.m_nId == 12) //Department
                        {
                            listItem.Columns.Add(ResourceManage.GetString(slpFide.m_sName),
                                CalcColumnWidth(Convert.ToInt32(alColWidth[i])),
                                HorizontalAlignment.Right);
                            i++;
                        } 
                        else if (slpFide.m_bIsPrint == true && slpFide.m_nId == 14) //Price
                        {
                            listItem.Columns.Add(ResourceManage.GetString(slpFide.m_sName),
                                CalcColumnWidth(Convert.ToInt32(alColWidth[i])),
                                HorizontalAlignment.Right);
                            i++;
                            bTotalPricePrint = true;
                            sTotalAmount = ResourceManage.GetString(slpFide.m_sName);
                        }
                        else if (slpFide.m_bIsPrint == true && slpFide.m_nId != 15)					//Invisible
                        {
                            listItem.Columns.Add(ResourceManage.GetString(slpFide.m_sName),
                                CalcColumnWidth(Convert.ToInt32(alColWidth[i])),
                                HorizontalAlignment.Left);
                            i++;
                        }

                    }
                }
            }
            // Starts at 1 to skip the key column, matching the record layout that SetItemData
            // builds.
            for (int j = 1; j < listItem.Columns.Count; j++)
            {
                aFieldNames.Add(listItem.Columns[j].Text);
            }
            if (sTotalAmount != "")
            {
                // The price column is found by its title text. If two columns share that title,
                // the first one is used.
                nTotalPriceNum = aFieldNames.IndexOf(sTotalAmount);
            }
            listItem.Items.Clear();
            int iIdx = 0;
            // SetItemData adds the row at iIdx and returns true until the index passes the end.
            // With 3 rows, items 0 to 2 are added, the fourth call returns false, and iIdx ends at
            // 3.
            while (SetItemData(iIdx, true))
                iIdx++;

            // Selecting the first item raises SelectedIndexChanged, which renders that row's
            // receipt.
            if (iIdx > 0)
                listItem.Items[0].Selected = true;
        }

        /// <summary>
        /// Multiplies before dividing so integer division loses less. For example, 25 percent of a
        /// 430-pixel list is 25 * 430 / 100 = 107.
        /// </summary>
        private int CalcColumnWidth(int nColumnWidth)
        {
            return nColumnWidth * listItem.Size.Width / 100;
        }

        /// <summary>
        /// Counts the columns and decides where their widths come from: the saved setup when it
        /// still matches m_aFields, otherwise an equal split.
        /// </summary>
        private void InitailColumnsWidth()
        {
            nCoumnCount = 0;
            if (this.bIsSet == true)
            {
                foreach (SlpField slpField in (ArrayList)m_aFields.m_aFields)
                {
                    if (slpField.m_nId == 0)
                    {
                        nCoumnCount++;
                    }
                    else if (slpField.m_bIsPrint == true && slpField.m_nId != 15)
                    {
                        nCoumnCount++;
                    }
                }
            }
            else
            {
                nCoumnCount = 8;
            }

            alColWidth = new ArrayList();
            object setupObj;
            // IsNotChanged also sets listItem.Width to the saved width, so the saved percentages
            // are scaled against the width they were measured at.
            if (this.bIsSet == true && IsNotChanged(out setupObj))
            {
                foreach (SlpField slpField in (ArrayList)((SlpGeneralSetup)setupObj).m_aTransDatas)
                {
                    if (slpField.m_bIsPrint == true && slpField.m_nId != 15)
                    {
                        alColWidth.Add(slpField.m_nSize);
                    }
                }
            }
            else
            {
                // In the fixed layout a leading 0 is added for the hidden key column. The
                // remaining columns then share 100 percent equally. With 8 columns, 100 / 7 gives
                // 14 each, so the seven visible columns cover 98 percent.
                if (this.bIsSet == false)
                {
                    alColWidth.Add(0);
                }
                int nColWidth = 100 / (nCoumnCount - 1);
                for (int i = 0; i < nCoumnCount - 1; i++)
                {
                    alColWidth.Add(nColWidth);
                }
            }
        }

        /// <summary>
        /// Loads the general setup and returns true only if its saved field list has the same id
        /// and print flag as m_aFields at every position. If loading fails, it shows the error and
        /// returns false.
        /// </summary>
        private bool IsNotChanged(out object generalSetup)
        {

            double nMinWidth = Convert.ToDouble(this.listItem.Width / 80);

            SlpErrCode nRetValue = m_SlpClient.GetSetupObject(SlpSetupType.GENERAL, false, out generalSetup);
            if (nRetValue != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(nRetValue);
                return false;
            }
            SlpArrayList aTransData = ((SlpGeneralSetup)generalSetup).m_aTransDatas;
            this.listItem.Width = ((SlpGeneralSetup)generalSetup).m_TransData;

            // With no saved fields, the caller falls back to equal widths.
            if (((ArrayList)aTransData).Count < 1) return false;

            for (int i = 0; i < ((ArrayList)m_aFields.m_aFields).Count; i++)
            {
                SlpField slpNewField = (SlpField)((ArrayList)m_aFields.m_aFields)[i];
                SlpField slpOldField = (SlpField)((ArrayList)aTransData)[i];
                if (slpNewField.m_nId != slpOldField.m_nId || slpNewField.m_bIsPrint != slpOldField.m_bIsPrint)
                {
                    return false;
                }
            }
            return true;
        }

        

        /// <summary>
        /// Returns true after adding the row at nIdx to the list and to aTotalRecords. Returns
        /// false when nIdx is past the end or there are no rows.
        /// </summary>
        private bool SetItemData(int nIdx, bool bIsSelected)
        {
            string[] strLine = new string[nCoumnCount];

            int j;
            for (j = 0; j < nCoumnCount; j++)
            {
                strLine[j] = "";
            }


            for (int i = 0; i < this._aSelectResults.Count; i++)
            {
                if (GetItemData(nIdx, ref strLine))
                {
                    ListViewItem listItem1 = new ListViewItem(strLine);
                    this.listItem.Items.Add(listItem1);

                    //for saleslist.
                    ArrayList aField = new ArrayList();
                    // Copies the texts from column 1 onward, the same positions aFieldNames uses.
                    for (int k = 1; k < this.listItem.Columns.Count; k++)
                    {
                        aField.Add(strLine[k]);
                    }
                    this.aTotalRecords.Add(aField);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills aStrings in the order InitializeList added the columns. Returns false once nIdx is
        /// past the last row.
        /// </summary>
        private bool GetItemData(int nIdx, ref string[] aStrings)
        {
            if (nIdx < _aSelectResults.Count)
            {
                ArrayList aResult = (ArrayList)_aSelectResults[nIdx];

                if (this.bIsSet == false)
                {
                    aStrings[0] = aResult[0].ToString();
                    // The SLP_BUSINESS_DAY_SEL setting decides whether date and time come from
                    // elements [8] and [9] or both come from element [71].
                    if (SlpUtils.GetSetting(SlpSettingId.SLP_BUSINESS_DAY_SEL))
                    {
                        aStrings[1] = GetDateTimeDate((DateTime)aResult[8]);
                        aStrings[2] = GetDateTimeTime((DateTime)aResult[9]);
                    }
                    else
                    {
                        aStrings[1] = GetDateTimeDate((DateTime)aResult[71]);
                        aStrings[2] = GetDateTimeTime((DateTime)aResult[71]);
                    }
                    aStrings[3] = Convert.ToInt32(aResult[10]).ToString();
                    bool bIsSr = false;
                    aStrings[4] = GetScaleName(Convert.ToInt32(aResult[2]), Convert.ToInt32(aResult[11]), ref bIsSr);
                    aStrings[5] = aResult[12].ToString();
                    aStrings[6] = GetFontToText(aResult[5].ToString());

                    // The price column is formatted by GetDoubleData from element [14] and
                    // iUnitPrice.
                    aStrings[7] = salesTransData.GetDoubleData(Convert.ToInt32(aResult[14].ToString()), iUnitPrice);
                }
                else
                {
                    // The key goes first, then one value for each printed field in m_aFields
                    // order, so the values line up with the columns built from the same list.
                    int j = 0;
                    foreach (SlpField oSf in (ArrayList)m_aFields.m_aFields)
                        if (oSf.m_nId == 0)
                        {
                            aStrings[j] = aResult[0].ToString(); j++;
                        }
                    foreach (SlpField oSf in (ArrayList)m_aFields.m_aFields)
                    {
                        if (oSf.m_nId == 12 && oSf.m_bIsPrint == true)
                        {
                            aStrings[j] = aResult[12].ToString(); j++;
                        }
                        else if (oSf.m_nId == 13 && oSf.m_bIsPrint == true)
                        {
                            aStrings[j] = GetFontToText(aResult[5].ToString()); j++;
                        }
                        else if (oSf.m_nId == 11 && oSf.m_bIsPrint == true)
                        {
                            bool bIsSr = false;
                            aStrings[j] = GetScaleName(Convert.ToInt32(aResult[2]), Convert.ToInt32(aResult[11]), ref bIsSr); j++;
                        }
                        else if (oSf.m_nId == 10 && oSf.m_bIsPrint == true)
                        {
                            aStrings[j] = Convert.ToInt32(aResult[10]).ToString(); j++;
                        }
                        else if (oSf.m_nId == 8 && oSf.m_bIsPrint == true)
                        {
                            if (SlpUtils.GetSetting(SlpSettingId.SLP_BUSINESS_DAY_SEL))
                            {
                                aStrings[j] = GetDateTimeDate((DateTime)aResult[8]);
                            }
                            else
                            {
                                aStrings[j] = GetDateTimeDate((DateTime)aResult[71]);
                            }
                            j++;
                        }
                        else if (oSf.m_nId == 9 && oSf.m_bIsPrint == true)
                        {
                            if (SlpUtils.GetSetting(SlpSettingId.SLP_BUSINESS_DAY_SEL))
                            {
                                aStrings[j] = GetDateTimeTime((DateTime)aResult[9]);
                            }
                            else
                            {
                                aStrings[j] = GetDateTimeTime((DateTime)aResult[71]);
                            }
                            j++;
                        }
                        else if (oSf.m_nId == 14 && oSf.m_bIsPrint == true)
                        {
                            aStrings[j] = salesTransData.GetDoubleData(Convert.ToInt32(aResult[14].ToString()), iUnitPrice); j++;
                        }

                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the date text from _aDataTimeMode. Each part is taken from the yyyyMMdd text and
        /// followed by the separator in entry 3, and the last character is then removed. With order
        /// Y, M, D and separator "/", the result has the form yyyy/MM/dd, with no trailing slash.
        /// </summary>
        private string GetDateTimeDate(DateTime dtDate)
        {
            string sBusiDate = dtDate.ToString("yyyyMMdd");
            string sNewDateTime = null;
            for (int i = 0; i < _aDataTimeMode.Length - 1; i++)
            {
                if (_aDataTimeMode[i].Equals("Y"))
                {
                    sNewDateTime += sBusiDate.Substring(0, 4) + _aDataTimeMode[3];
                }
                else if (_aDataTimeMode[i].Equals("M"))
                {
                    sNewDateTime += sBusiDate.Substring(4, 2) + _aDataTimeMode[3];
                }
                else
                {
                    sNewDateTime += sBusiDate.Substring(6, 2) + _aDataTimeMode[3];
                }
            }
            // Drops the separator added after the final part. This assumes the separator is a
            // single character.
            sNewDateTime = sNewDateTime.Remove(sNewDateTime.Length - 1, 1);
            return sNewDateTime;

        }

        /// <summary>
        /// Keeps hours and minutes only. A time of 14:07:33 becomes "14:07".
        /// </summary>
        private string GetDateTimeTime(DateTime dtDate)
        {
            string sValue = dtDate.ToString("HHmmss");
            sValue = sValue.Substring(0, 2) + ":" + sValue.Substring(2, 2);
            return sValue;
        }

        /// <summary>
        /// Returns the text from column 4 of the department row whose column 0 equals nDeptId.
        /// Returns an empty string when the table is null or no row matches.
        /// </summary>
        private String GetDeptName(int nDeptId)
        {
            if (m_dataTableDeptName == null) return "";

            foreach (DataRow row in m_dataTableDeptName.Rows)
            {
                if (Convert.ToInt32(row[0]) == nDeptId)
                {
                    return SlpDescTextUtils.GetAsText(row[4].ToString());
                }
            }
            return "";

        }

        /// <summary>
        /// Returns an empty string whenever m_dataTableDeptName is null. Otherwise it converts the
        /// passed text with GetAsText.
        /// </summary>
        private String GetFontToText(string strOpertName)
        {
            if (m_dataTableDeptName == null) return "";
            return SlpDescTextUtils.GetAsText(strOpertName);
        }

        /// <summary>
        /// Fetches the scale status list from the client on every call, then matches the machine
        /// number and either the scale id or the link id. On a match it sets bIsSr for SR_SCALE
        /// models. If nothing matches, bIsSr is left unchanged and a resource message is returned
        /// instead of a name.
        /// </summary>
        private string GetScaleName(int nMachineNo, int scale_id, ref bool bIsSr)
        {
            m_SlpClient.GetScaleStatusList(out scaleList);
            if (scaleList == null) return "";

            foreach (SlpScaleSts slpObject in (ArrayList)scaleList)
            {
                if (slpObject.m_nMachineNo == nMachineNo)
                {
                    if (slpObject.m_nId == scale_id || slpObject.m_nScaleLinkId == scale_id)
                    {
                        if (slpObject.m_nModel == SlpScaleModel.SR_SCALE) bIsSr = true;
                        return slpObject.m_sName;
                    }
                }
            }
            return ResourceManage.GetString("Not Valid Scale Id");
        }

        //---------------------------------------------
        public void DoSetup()
        {
            this.pageSetupDialog1.AllowMargins = false;
            this.pageSetupDialog1.PageSettings.Landscape = m_bPageSetting;

            this.pageSetupDialog1.ShowDialog();
            m_bPageSetting = this.pageSetupDialog1.PageSettings.Landscape;

            this.pageSetupDialog1.PageSettings.Landscape = false;
            this.printDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
        }
        public void PageSettingSetup()
        {
            this.pageSetupDialog1.PageSettings.Landscape = false;
        }
        /// <summary>
        /// Updates _aSelectResult and the button states, then renders and refreshes the receipt for
        /// the new row.
        /// </summary>
        private void listItem_SelectedIndexChanged(object sender, System.EventArgs e)
        {


            GetSelectedValue();

            PdPreviewPage(); vrCtrl.RefreshList();
        }

        /// <summary>
        /// GetSelectedItem returns -1 when nothing is selected, and in that case no item is
        /// selected. Because MultiSelect is off, selecting the new item also clears the old one.
        /// </summary>
        private void buttonPrev_Click(object sender, System.EventArgs e)
        {
            int nIdx = GetSelectedItem();

            if (nIdx >= 1)
            {
                nIdx--;
                listItem.Items[nIdx].Selected = true;
            }

            if (nIdx == 0)
            {
                this.buttonPrev.Enabled = false;
            }
            if (nIdx != (listItem.Items.Count - 1))
            {
                this.buttonNext.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the buttons by list position, then looks up the row by the key in SubItems[0].
        /// With 5 items and the last one selected, Prev is enabled and Next disabled. If nothing is
        /// selected, _aSelectResult keeps its old value.
        /// </summary>
        private void GetSelectedValue()
        {
            int nIdx = 0;

            foreach (ListViewItem item in listItem.Items)//10 => row[0]
            {
                if (item.Selected)
                {

                    if (nIdx == 0)
                    {
                        this.buttonPrev.Enabled = false;
                        if (listItem.Items.Count > 1)
                        {
                            this.buttonNext.Enabled = true;
                        }
                        else
                        {
                            this.buttonNext.Enabled = false;
                        }
                    }
                    else
                    {
                        this.buttonPrev.Enabled = true;
                        if (nIdx == (listItem.Items.Count - 1))
                        {
                            this.buttonNext.Enabled = false;
                        }
                        else
                        {
                            this.buttonNext.Enabled = true;
                        }
                    }




                    _aSelectResult = GetSelectData(Convert.ToInt32(item.SubItems[0].Text));
                    return;
                }
                nIdx++;
            }
        }

        /// <summary>
        /// Returns the first row whose element [0] equals the key, or null when none does.
        /// </summary>
        private ArrayList GetSelectData(int nTransDataNo)
        {
            foreach (ArrayList aData in _aSelectResults)
            {
                if (Convert.ToInt32(aData[0]) == nTransDataNo)
                {
                    return aData;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns right after Remove, so the enumerator is never moved on after the list has
        /// changed.
        /// </summary>
        private void DeleteSelectData(int nTransDataNo)
        {
            foreach (ArrayList aData in _aSelectResults)
            {
                if (Convert.ToInt32(aData[0]) == nTransDataNo)
                {
                    _aSelectResults.Remove(aData);
                    return;
                }
            }
            return;
        }


        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            int nIdx = GetSelectedItem();


            if (nIdx < listItem.Items.Count - 1)
            {
                nIdx++;
                listItem.Items[nIdx].Selected = true;
            }

            if (nIdx == (listItem.Items.Count - 1))
            {
                this.buttonNext.Enabled = false;
            }
            if (nIdx > 0)
            {
                this.buttonPrev.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the position of the first selected item, or -1 when none is selected.
        /// </summary>
        public int GetSelectedItem()
        {
            int nIdx = 0;

            foreach (ListViewItem item in listItem.Items)
            {
                if (item.Selected == true)
                {
                    return nIdx;
                }
                nIdx++;
            }
            return -1;
        }

        /// <summary>
        /// When the row list is empty, it only repaints. Otherwise it fetches the selected row's
        /// detail lines and gives vrCtrl its header, body, summary and footer. The height that
        /// DoPaint(null) returns becomes the view height.
        /// </summary>
        private void PdPreviewPage()
        {
            bool bIsMaxOver = false;
            bool bIsMaxDown = false;

            // This check is false when _aSelectResults is null.
            if (_aSelectResults != null && _aSelectResults.Count < 1)
            {
                this.Refresh(); return;
            }

            _aResults = salesTransData.GetSelectData(_aSelectResult, _aTotalResults, ref bIsMaxOver, ref bIsMaxDown, true);
            SetTransDataSearchConditiong(_aSelectResult);

            this.vrCtrl.alHeader = salesTransData.GetReportHeader(_aSelectResult);
            int pageIndex = 0;
            // GetBodyData returns the body and reports through pageIndex the value stored as
            // nPlayCount.
            this.vrCtrl.alBody = salesTransData.GetBodyData(_aResults, ref pageIndex);
            this.vrCtrl.nTotalPlayCount = _aResults.Count;
            this.vrCtrl.nPlayCount = pageIndex;
            this.vrCtrl.alSummary = salesTransData.SetSumResult(_aSelectResult, bIsMaxOver, bIsMaxDown);
            this.vrCtrl.alFooter = salesTransData.GetReportFooter(_aSelectResult);
            this.vrCtrl.nViewHeight = this.vrCtrl.DoPaint(null);

            return;
        }

        /// <summary>
        /// Copies the selected row's department, start time (element [70]), end time (element [71])
        /// and scale name into salesTransData for the report text.
        /// </summary>
        private void SetTransDataSearchConditiong(ArrayList aResultFirst)
        {
            salesTransData.DeptName = Convert.ToInt32(aResultFirst[10]).ToString();

            salesTransData.EndDateDate = GetDateTimeDate((DateTime)aResultFirst[71]);
            salesTransData.EndDateTime = GetDateTimeTime((DateTime)aResultFirst[71]);
            salesTransData.StartDateDate = GetDateTimeDate((DateTime)aResultFirst[70]);
            salesTransData.StartDateTime = GetDateTimeTime((DateTime)aResultFirst[70]);

            bool bIsSR = false;
            salesTransData.ScaleName = GetScaleName(Convert.ToInt32(aResultFirst[2]), Convert.ToInt32(aResultFirst[11]), ref bIsSR);
            salesTransData.bIsSr = bIsSR;
            return;
        }

        /// <summary>
        /// Returns nCount spaces, or an empty string when nCount is zero or less.
        /// </summary>
        private string GetVoidValue(int nCount)
        {
            string sValue = "";

            for (int i = 0; i < nCount; i++)
            {
                sValue += " ";
            }
            return sValue;
        }

        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            DoPrint();
        }

        /// <summary>
        /// Creates a new PrintDocument each time, so handlers from earlier jobs are not attached
        /// again, and resets pagePrint before printing starts. If printing throws, the controller's
        /// end-of-print step is called directly.
        /// </summary>
        public void DoPrint()
        {
            try
            {
                pagePrint = 1;
                this.printDocument = new PrintDocument();
                this.printDocument.DefaultPageSettings = this.pageSetupDialog1.PageSettings;

                this.printDocument.PrintPage += new PrintPageEventHandler(this.PdPrintPage);
                this.printDocument.Print();
            }
            catch
            {
                this.printDocument.PrintController.OnEndPrint(printDocument, new PrintEventArgs());
            }

        }

        /// <summary>
        /// PrintDocument calls this once per page, and pagePrint chooses which slice of rows is
        /// drawn. Paper sizes are in hundredths of an inch and are converted to millimetres. A
        /// height of 1100 gives 1100 / 100 = 11 in integer division, then 11 * 25.4 = 279.4, which
        /// becomes 279, so the footer line is at 274.
        /// </summary>
        private void PdPrintPage(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            g.PageUnit = GraphicsUnit.Millimeter;
            int YOrigin, XOrigin;
            // In landscape the paper's width and height are swapped.
            if (this.printDocument.DefaultPageSettings.Landscape == false)
            {
                YOrigin = this.printDocument.DefaultPageSettings.PaperSize.Height;
                XOrigin = this.printDocument.DefaultPageSettings.PaperSize.Width;
            }
            else
            {
                YOrigin = this.printDocument.DefaultPageSettings.PaperSize.Width;
                XOrigin = this.printDocument.DefaultPageSettings.PaperSize.Height;
            }

            bool bIsMaxOver = false;
            bool bIsMaxDown = false;

            if (_aSelectResults != null && _aSelectResults.Count < 1)
            {
                ev.HasMorePages = false;
                this.Refresh(); return;

            }

            _aResults = salesTransData.GetSelectData(_aSelectResult, _aTotalResults, ref bIsMaxOver, ref bIsMaxDown, true);
            SetTransDataSearchConditiong(_aSelectResult);

            salesTransData.FOOTHEIGHT = Convert.ToInt32((YOrigin / 100 * 25.4)) - 5;
            int nSaleCount = salesTransData.GetSalePageCount(_aResults, bIsMaxOver, bIsMaxDown);
            int nStart = 0;
            int nEnd = 0;
            SpeTable crtTable = new SpeTable();
            // The report header is drawn on the first page only.
            if (pagePrint == 1)
            {
                crtTable.DrawHeaderCondition(g, salesTransData.GetReportHeader(_aSelectResult));
            }
            // Picks the row range from APAGEROWINDEX. With entries [0, 20, 40] and 50 rows, page 1
            // draws rows 0 to 19, page 2 rows 20 to 39, and page 3, the last, rows 40 to 49. With
            // a single entry, rows from 0 up to that entry's value are drawn.
            if ((salesTransData.APAGEROWINDEX.Count > 1) && (pagePrint < salesTransData.APAGEROWINDEX.Count))
            {
                nStart = Convert.ToInt32(salesTransData.APAGEROWINDEX[pagePrint - 1]);
                nEnd = Convert.ToInt32(salesTransData.APAGEROWINDEX[pagePrint]);
            }
            else if ((salesTransData.APAGEROWINDEX.Count == pagePrint) && (pagePrint > 1))
            {
                nStart = Convert.ToInt32(salesTransData.APAGEROWINDEX[pagePrint - 1]);
                nEnd = _aResults.Count;
            }
            else
            {
                nEnd = Convert.ToInt32(salesTransData.APAGEROWINDEX[0]);
            }
            ArrayList printBodyData = null;
            printBodyData = salesTransData.GetPrintBodyData(_aResults);
            for (int i = nStart; i < nEnd; i++)
            {
                crtTable.DrawDataBody(g, (ArrayList)printBodyData[i]);
            }
            // The summary and footer go on the page whose number equals the APAGEROWINDEX count.
            if (pagePrint == salesTransData.APAGEROWINDEX.Count)
            {
                printBodyData = salesTransData.SetSumResult(_aSelectResult, bIsMaxOver, bIsMaxDown);
                crtTable.DrawDataSummary(g, printBodyData);
                printBodyData = salesTransData.GetReportFooter(_aSelectResult);
                crtTable.DrawFooterCondition(g, printBodyData);

            }
            Font font = SlpUtils.GetReportFont(12F);
            SolidBrush sb = new SolidBrush(Color.Black);
            g.DrawString("Page: " + pagePrint.ToString() + "/Total: " + salesTransData.APAGEROWINDEX.Count.ToString(), font, sb, 10, Convert.ToInt32((YOrigin / 100 * 25.4)) - 5);
            g.DrawString("Printed: " + DateTime.Now.ToShortDateString(),
                                        font, sb, Convert.ToInt32((XOrigin / 100 * 25.4)) - 50, Convert.ToInt32((YOrigin / 100 * 25.4)) - 5);
            // Whether another page follows depends on GetSalePageCount, and pagePrint moves
            // forward for the next call.
            if (nSaleCount > 1 && pagePrint < nSaleCount)
            {
                pagePrint++;
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
            }
            this.Refresh();
        }

        /// <summary>
        /// Offers the saved export path as the default file name, then opens the export settings
        /// dialog. It forces m_bIsSingleKeyboard off and exports the rows in aKeyArray. Any error
        /// code is shown to the user.
        /// </summary>
        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.FileName = SlpApp.theApp.theSetup.m_Export.m_sFilePath;
            saveFileDialog1.Filter = ResourceManage.GetString("TitleTextFilter");

            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

            SetupTextExport textExport = new SetupTextExport();

            textExport.m_sFilePathName = saveFileDialog1.FileName;
            textExport.m_SlpClient = this.m_SlpClient;
            textExport.bIsSalesTranData = true;

            object setupObj;
            m_SlpClient.GetSetupObject(SlpSetupType.EXPORT, false, out setupObj);
            textExport.m_ExportSettings = (SlpSetupExport)setupObj;
            textExport.m_ExportSettings.m_bIsSingleKeyboard = false;

            if (textExport.ShowDialog() != DialogResult.OK || textExport.m_ExportSettings == null) return;

            TextExport slpExport = new TextExport(this.m_SlpClient, textExport.m_ExportSettings);
            slpExport.bIsSalesTranExport = true;
            slpExport.aKeyArray = aKeyArray;
            Cursor.Current = Cursors.WaitCursor;
            ExportProgressShow ProForm = new ExportProgressShow();
            SlpErrCode ret = slpExport.DoExport(ProForm);
            Cursor.Current = Cursors.Default;
            if (ret != SlpErrCode.ERR_NONE) ClientUtils.ShowErrorMessage(ret);

        }

        /// <summary>
        /// After the user confirms, deletes the selected row's transaction data through
        /// DistinctNotDataNo and DeleteSTran, then removes the row from _aSelectResults. Answering
        /// No returns without rebuilding. Otherwise IniData rebuilds the list, and it does so even
        /// when nothing was selected.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {

            foreach (ListViewItem item in listItem.Items)
            {
                if (item.Selected == true)
                {
                    if (MessageBox.Show(ResourceManage.GetString("This will delete the selected receipt data from the database. OK to proceed ?"), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        != DialogResult.Yes) return;


                    _aSelectResult = GetSelectData(Convert.ToInt32(item.SubItems[0].Text));
                    ArrayList aArrayList = salesTransData.DistinctNotDataNo(_aTotalResults, _aSelectResult);
                    SlpDbTable slpDbTable;
                    slpDbTable = m_SlpClient.GetSTranTable(SlpSTranTableId.ID_SETUPSTRAN);
                    m_SlpClient.LoadSTranDb(SlpSTranDbSetupMode.DBMODE_NORMAL, "", "");
                    slpDbTable.slpDbServer = m_SlpClient.m_DbServer;
                    slpDbTable.SessionId = m_SlpClient.m_nSessionId;
                    slpDbTable.DeleteSTran(aArrayList);

                    DeleteSelectData(Convert.ToInt32(item.SubItems[0].Text));
                    break;
                }
            }

            IniData();

        }

        /// <summary>
        /// Rebuilds the list, which resets sort markers and recomputes column widths from the
        /// current list width.
        /// </summary>
        private void SpePreviewControl_DoubleClick(object sender, System.EventArgs e)
        {

            InitializeList();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
        }



        /// <summary>
        /// Turns each visible column's pixel width into a percentage of the list width and stores
        /// it with the list width in the general setup. A 107-pixel column in a 430-pixel list
        /// becomes 107 / 4.3 = 24.88, saved as 25. j starts at 1 to skip the key column.
        /// </summary>
        private void SaveColumnsWidth()
        {
            double nMinWidth = Convert.ToDouble(this.listItem.Width);
            nMinWidth *= 0.01;

            object setupObj;
            SlpErrCode nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.GENERAL, true, out setupObj);
            if (nErrCode != SlpErrCode.ERR_NONE)
            {

                ClientUtils.ShowErrorMessage(nErrCode);
                return;
            }
            int j = 1;
            foreach (SlpField slpField in (ArrayList)m_aFields.m_aFields)
            {
                if (slpField.m_bIsPrint == true && slpField.m_nId != 15)
                {
                    slpField.m_nSize = Convert.ToInt32((this.listItem.Columns[j].Width / nMinWidth));
                    j++;
                }
            }
            ((SlpGeneralSetup)setupObj).m_aTransDatas = m_aFields.m_aFields;
            ((SlpGeneralSetup)setupObj).m_TransData = this.listItem.Width;
            m_SlpClient.PutSetupObject(SlpSetupType.GENERAL, setupObj);
            m_SlpClient.LockSetupObject(SlpSetupType.GENERAL, false);
        }

        /// <summary>
        /// Asks WMI for Win32_Printer instances and returns true when at least one exists.
        /// </summary>
        public bool PrinterExist()
        {
            ManagementClass mgr = new ManagementClass("Win32_Printer");
            if (mgr.GetInstances().Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Rebuilds the list so CalcColumnWidth uses the new list width. The bIsFirst check keeps a
        /// move raised before Load from building the list from unset fields.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (bIsFirst == true)
            {
                InitializeList();
            }
        }

        /// <summary>
        /// Writes the list XML, then switches on the static Table and Title flags for list
        /// printing. It prints only when there are records and a printer exists, then switches the
        /// flags off again.
        /// </summary>
        private void buttonPrintList_Click(object sender, EventArgs e)
        {
            GenerateReportXml();
            Table.isNowDraw = true;
            Table.isDrawLine = true;
            Title.bIsSalePrintList = true;
            this.previewControl1.DoSalesTranListPageSetup(true);
            if (aTotalRecords.Count <= 0)
            {
                MessageBox.Show(ResourceManage.GetString("No Report Data!"), SlpApp.theApp.sSoftName);
            }
            else
            {
                if (!previewControl1.PrinterExist())
                {
                    MessageBox.Show(ResourceManage.GetString("PrinterMsg"), SlpApp.theApp.sSoftName);
                    return;
                }
                this.previewControl1.DoPrint();
            }
            Table.isNowDraw = false;
            Table.isDrawLine = false;
            Title.bIsSalePrintList = false;
        }

        /// <summary>
        /// Replaces SalesList.xml in the startup folder. The heading is the date-range text,
        /// followed by "#" and the total when totals are shown. The file path, field names and
        /// records go to previewControl1 along with Format.xml as the layout. Any exception is
        /// logged and reported as a write-file error.
        /// </summary>
        private void GenerateReportXml()
        {
            try
            {
                string sSalesListPath = System.Windows.Forms.Application.StartupPath + "\\SalesList.xml";
                if (System.IO.File.Exists(sSalesListPath))
                {
                    System.IO.File.Delete(sSalesListPath);
                }
                string sFromToTime = ResourceManage.GetString("Date Range:") + sFromToTimeString;
                if (bTotalPricePrint)
                {
                    sFromToTime += "#";
                    sFromToTime += ResourceManage.GetString("Total Amount") +": "+ dTotalPrice.ToString();
                }
                SalesTransactionDataListBuilder salesTransactionDataList = new SalesTransactionDataListBuilder(sSalesListPath, sFromToTime);
                ArrayList aFieldNames1 = this.aFieldNames;
                salesTransactionDataList.Write(aFieldNames1, aTotalRecords);
                previewControl1.FieldNames = aFieldNames1;
                previewControl1.Records = aTotalRecords;
                previewControl1.XmlData = sSalesListPath;
                previewControl1.XmlFormat = System.Windows.Forms.Application.StartupPath + "\\Format.xml";
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_WRITEFILE);
                return;
            }
        }
        /// <summary>
        /// One sort direction flag shared by all columns, so each click flips it whichever column
        /// is clicked.
        /// </summary>
        bool sort = false;
        /// <summary>
        /// Index of the column currently shaded, or -1 before any click.
        /// </summary>
        int currentCol = -1;
        /// <summary>
        /// Flips the sort flag, marks the clicked header, and sorts with ListViewItemComparer for
        /// that column and flag. It then clears the shading and marker from the previously clicked
        /// column and shades the clicked one.
        /// </summary>
        private void listItem_ColumnClick(object sender, ColumnClickEventArgs e)//新增功能：点击一下Colume 需要根据该字段排序
        {
            // PadLeft(4) puts three spaces before each arrow. The clicked header first loses any
            // old marker, so a header reads "Price   ▲" after one click and "Price   ▼" after the
            // next.
            string sDesc = '▼'.ToString().PadLeft(4, ' ');
            string sAsc = '▲'.ToString().PadLeft(4, ' ');
            if (!sort)
            {
                sort = true;
                string sOld = this.listItem.Columns[e.Column].Text.TrimEnd('▼', '▲', ' ');
                this.listItem.Columns[e.Column].Text = sOld + sAsc;
            }
            else if (sort == true)
            {
                sort = false;
                string sOld = this.listItem.Columns[e.Column].Text.TrimEnd('▼', '▲', ' ');
                this.listItem.Columns[e.Column].Text = sOld + sDesc;
            }
            this.listItem.ListViewItemSorter = new ListViewItemComparer(e.Column, sort);
            this.listItem.Sort();
            int count = this.listItem.Items.Count;
            // On every item, resets the old column's back colour to white. Its marker is stripped
            // only when another column was clicked.
            if (currentCol != -1)
            {
                for (int i = 0; i < count; i++)
                {
                    this.listItem.Items[i].UseItemStyleForSubItems = false;
                    this.listItem.Items[i].SubItems[currentCol].BackColor = System.Drawing.Color.White;

                    if (e.Column != currentCol)
                    {
                        this.listItem.Columns[currentCol].Text = this.listItem.Columns[currentCol].Text.TrimEnd('▼', '▲', ' ');
                    }

                }


            }

            // UseItemStyleForSubItems must be false for each sub-item's BackColor to take effect.
            for (int i = 0; i < count; i++)
            {
                this.listItem.Items[i].UseItemStyleForSubItems = false;
                this.listItem.Items[i].SubItems[e.Column].BackColor = Color.WhiteSmoke;
                currentCol = e.Column;

            }
        }
    }
}

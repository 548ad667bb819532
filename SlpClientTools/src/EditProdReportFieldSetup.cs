/*
 * Dialog for choosing which fields each production and total report prints, and in what order,
 * with one tab per report. Load reads the public setup objects, builds working lists for the PLU,
 * hourly, operator, traceability and CSV groups, gives each tab a SetFieldSeqCtrl, and fills each
 * control with the enabled fields of its list. The Advanced button sends the current tab's list
 * through SelectFieldSetup and rebuilds its control. OK copies every control's ticks and order
 * back through UpdateFieldPrintSeq, and SetModifiedFlag sets one of four public flags per report
 * group. While the form is open, a timer renews the PluProdSetup lock through m_SlpClient.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Report;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Builds every field-order control at run time in Load rather than in InitializeComponent, so
	/// those controls stay null until Load has run.
	/// </summary>
	public class EditProdReportFieldSetup : FormEx
	{
		/// <summary>
		/// Used only to renew the setup lock and to hand on to SelectFieldSetup. When it is null,
		/// the timer does nothing.
		/// </summary>
		public SlpClient m_SlpClient;

		/// <summary>
		/// Set by SetModifiedFlag for every list that is not the sales transaction, CSV or IZ list.
		/// This includes the working copies of the PLU, hourly and operator lists.
		/// </summary>
		public bool m_bIsModified;

		/// <summary>
		/// Set only when the change was made to m_aFields, the sales transaction list shown on the
		/// Virtual Receipt tab.
		/// </summary>
		public bool m_bIsModifiedSalesTran;

		/// <summary>
		/// Set only when the change was made to m_aTmpProdTranCsvFields, the list shown on the CSV
		/// export tab.
		/// </summary>
		public bool m_bIsModifiedProdTran;

		/// <summary>
		/// Set only when the change was made to the IZ transaction list held by
		/// m_SlpSetupIzTranProdReport.
		/// </summary>
		public bool m_bIsModifiedIzProdTran;

		/// <summary>
		/// Load reads most tab lists from this object, so it must be set before the form loads. The
		/// batch, markdown, returned, deposit, VAT, void and Paid In/Out lists are edited directly
		/// on it.
		/// </summary>
		public SlpSetupProdReport m_SlpSetupProdReport;

		/// <summary>
		/// Its transaction list is read and written only when SlpUtils.IsIPEMZHK is set.
		/// </summary>
		public SlpSetupTransactionProd m_SlpSetupTranProdReport;

		/// <summary>
		/// Always read in Load and OK, and also in SetModifiedFlag, even on systems where the IZ
		/// tab is removed.
		/// </summary>
		public SlpSetupIzTransactionProd m_SlpSetupIzTranProdReport;

		/// <summary>
		/// Load never edits this object's lists directly. It calls
		/// GetTranProdCsvFieldsWithExtension and edits the list that call returns.
		/// </summary>
		public SlpSetupTransactionProdForCSV m_aProdTransactionDataFieldForCSV;

		/// <summary>
		/// Working list for the PLU tab. It holds the available base PLU fields followed by every
		/// extension field.
		/// </summary>
		private SlpFieldList m_aTmpPluProdFields;

		/// <summary>
		/// Working list for the hourly tab, holding only the fields that pass
		/// ClientUtils.IsAvailableHourlyProdField.
		/// </summary>
		private SlpFieldList m_aTmpHourlyProdFields;

		/// <summary>
		/// Working list for the operator tab, holding only the fields that pass
		/// ClientUtils.IsAvailableOperatorProdField.
		/// </summary>
		private SlpFieldList m_aTmpOpeProdFields;

		/// <summary>
		/// List returned by GetTranProdCsvFieldsWithExtension. SetModifiedFlag matches it by
		/// reference to set m_bIsModifiedProdTran.
		/// </summary>
		private SlpFieldList m_aTmpProdTranCsvFields;

		/// <summary>
		/// Traceability list returned by GetTraceabilityProdFieldsWithExtension, used by Load, the
		/// Advanced button and OK.
		/// </summary>
		private SlpFieldList m_aTraceProdFieldsWithExtension;

		/// <summary>
		/// Sales transaction list for the Virtual Receipt tab. RefreshSalesTransDataFieldLists
		/// renames its fields and changes their enabled state in place during Load.
		/// </summary>
		public SlpFieldList m_aFields;

		public SetFieldSeqCtrl setFieldSeqCtrlBatchProd;

		public SetFieldSeqCtrl setFieldSeqCtrlHourlyProd;

		public SetFieldSeqCtrl setFieldSeqCtrlOperatorProd;

		public SetFieldSeqCtrl setFieldSeqCtrlPluProd;

		public SetFieldSeqCtrl setFieldSeqCtrlTraceabilityProd;

		public SetFieldSeqCtrl setFieldSeqCtrlSalesTransData;

		/// <summary>
		/// Created only when IsIPEMZHK is set and left null otherwise. For that reason OK guards
		/// its write-back with the same flag.
		/// </summary>
		public SetFieldSeqCtrl setFieldSeqCtrlTransDataProd;

		public SetFieldSeqCtrl setFieldSeqCtrlMarkdownPluTotal;

		public SetFieldSeqCtrl setFieldSeqCtrlReturnedPluTotal;

		public SetFieldSeqCtrl setFieldSeqCtrlDepositReturnedTotal;

		public SetFieldSeqCtrl setFieldSeqCtrlVatTotal;

		public SetFieldSeqCtrl setFieldSeqCtrlOperatorVoidTotal;

		public SetFieldSeqCtrl setFieldSeqCtrlPluVoidTotal;

		public SetFieldSeqCtrl setFieldSeqCtrlPaidInOut;

		public SetFieldSeqCtrl setFieldSeqCtrlIzTransDataProd;

		public SetFieldSeqCtrl setFieldSeqCtrlProdTransactionData;

		private ButtonEx buttonAdvanced;

		private TabEx tabControl1;

		private TabPage tabPagePluProd;

		private LabelTitleEx label1;

		private LabelTitleEx label2;

		private LabelTitleEx label3;

		private ButtonEx buttonCancel;

		private ButtonEx buttonOK;

		private TabPage tabPageHourlyProd;

		private TabPage tabPageOperatorProd;

		private TabPage tabPageTraceabilityProd;

		private TabPage tabPageMarkdownPluTotal;

		private TabPage tabPageReturnedPluTotal;

		private TabPage tabPageDepositReturnedTotal;

		private TabPage tabPageVatTotal;

		private LabelTitleEx label9;

		private LabelTitleEx label10;

		private LabelTitleEx label11;

		private TabPage tabPageOperatorVoidTotal;

		private TabPage tabPagePluVoidTotal;

		private LabelTitleEx label13;

		private LabelTitleEx label14;

		/// <summary>
		/// Enabled in InitializeComponent with a 10000 ms interval, so renewal of the lock begins
		/// as soon as the message loop runs. The Closing handler turns it off.
		/// </summary>
		private Timer timer1;

		private TabPage tabPageVirtReceipt;

		private LabelTitleEx label6;

		private TabPage tabPageTransactionProd;

		private LabelTitleEx label7;

		private LabelTitleEx label8;

		private TabPage tabPagePaidInOut;

		private LabelTitleEx label12;

		private ButtonEx buttonSelectAll;

		private ButtonEx buttonClearAll;

		private System.ComponentModel.IContainer components;

		private TabPage tabPageIzTransactionProd;

		private TabPage tabPageBatchProd;

		private LabelTitleEx label4;

		private TabPage tabProdTransactionData;

		private LabelTitleEx labelTitleEx1;

		private LabelTitleEx label5;

		/// <summary>
		/// ResourceManage.ChangeControlText runs after InitializeComponent because it needs the
		/// controls to already exist. The tab titles are set again in Load.
		/// </summary>
		public EditProdReportFieldSetup()
		{
			this.InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
		}
		/// <summary>
		/// timer1 was created with this.components as its container, so disposing components also
		/// disposes the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Adds sixteen tab pages to tabControl1, each holding only a title label until Load adds
		/// its control. Select All and Clear All start hidden, and OK and Cancel close the dialog
		/// through their DialogResult values.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProdReportFieldSetup));
			this.buttonAdvanced = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPagePluProd = new System.Windows.Forms.TabPage();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageVatTotal = new System.Windows.Forms.TabPage();
			this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageDepositReturnedTotal = new System.Windows.Forms.TabPage();
			this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageVirtReceipt = new System.Windows.Forms.TabPage();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageHourlyProd = new System.Windows.Forms.TabPage();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageOperatorProd = new System.Windows.Forms.TabPage();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageBatchProd = new System.Windows.Forms.TabPage();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageTransactionProd = new System.Windows.Forms.TabPage();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageTraceabilityProd = new System.Windows.Forms.TabPage();
			this.tabPageMarkdownPluTotal = new System.Windows.Forms.TabPage();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageReturnedPluTotal = new System.Windows.Forms.TabPage();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPagePaidInOut = new System.Windows.Forms.TabPage();
			this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageOperatorVoidTotal = new System.Windows.Forms.TabPage();
			this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPagePluVoidTotal = new System.Windows.Forms.TabPage();
			this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageIzTransactionProd = new System.Windows.Forms.TabPage();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabProdTransactionData = new System.Windows.Forms.TabPage();
			this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.buttonSelectAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClearAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.tabControl1.SuspendLayout();
			this.tabPagePluProd.SuspendLayout();
			this.tabPageVatTotal.SuspendLayout();
			this.tabPageDepositReturnedTotal.SuspendLayout();
			this.tabPageVirtReceipt.SuspendLayout();
			this.tabPageHourlyProd.SuspendLayout();
			this.tabPageOperatorProd.SuspendLayout();
			this.tabPageBatchProd.SuspendLayout();
			this.tabPageTransactionProd.SuspendLayout();
			this.tabPageMarkdownPluTotal.SuspendLayout();
			this.tabPageReturnedPluTotal.SuspendLayout();
			this.tabPagePaidInOut.SuspendLayout();
			this.tabPageOperatorVoidTotal.SuspendLayout();
			this.tabPagePluVoidTotal.SuspendLayout();
			this.tabPageIzTransactionProd.SuspendLayout();
			this.tabProdTransactionData.SuspendLayout();
			base.SuspendLayout();
			this.buttonAdvanced.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonAdvanced.BackImage = null;
			this.buttonAdvanced.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Configuration;
			this.buttonAdvanced.Image = (System.Drawing.Image)resources.GetObject("buttonAdvanced.Image");
			this.buttonAdvanced.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAdvanced.Location = new System.Drawing.Point(621, 483);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new System.Drawing.Size(62, 30);
			this.buttonAdvanced.TabIndex = 4;
			this.buttonAdvanced.Text = "Advanced Settings...";
			this.buttonAdvanced.UseVisualStyleBackColor = false;
			this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
			this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tabControl1.Controls.Add(this.tabPagePluProd);
			this.tabControl1.Controls.Add(this.tabPageVatTotal);
			this.tabControl1.Controls.Add(this.tabPageDepositReturnedTotal);
			this.tabControl1.Controls.Add(this.tabPageVirtReceipt);
			this.tabControl1.Controls.Add(this.tabPageHourlyProd);
			this.tabControl1.Controls.Add(this.tabPageOperatorProd);
			this.tabControl1.Controls.Add(this.tabPageBatchProd);
			this.tabControl1.Controls.Add(this.tabPageTransactionProd);
			this.tabControl1.Controls.Add(this.tabPageTraceabilityProd);
			this.tabControl1.Controls.Add(this.tabPageMarkdownPluTotal);
			this.tabControl1.Controls.Add(this.tabPageReturnedPluTotal);
			this.tabControl1.Controls.Add(this.tabPagePaidInOut);
			this.tabControl1.Controls.Add(this.tabPageOperatorVoidTotal);
			this.tabControl1.Controls.Add(this.tabPagePluVoidTotal);
			this.tabControl1.Controls.Add(this.tabPageIzTransactionProd);
			this.tabControl1.Controls.Add(this.tabProdTransactionData);
			this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9f);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 17);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(672, 465);
			this.tabControl1.TabIndex = 5;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabPagePluProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPagePluProd.Controls.Add(this.label1);
			this.tabPagePluProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPagePluProd.Location = new System.Drawing.Point(4, 55);
			this.tabPagePluProd.Name = "tabPagePluProd";
			this.tabPagePluProd.Size = new System.Drawing.Size(664, 406);
			this.tabPagePluProd.TabIndex = 0;
			this.tabPagePluProd.Text = "Plu Prod";
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(6, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(655, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Specify the fields to display in the Plu Production report";
			this.tabPageVatTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageVatTotal.Controls.Add(this.label11);
			this.tabPageVatTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageVatTotal.Location = new System.Drawing.Point(4, 55);
			this.tabPageVatTotal.Name = "tabPageVatTotal";
			this.tabPageVatTotal.Size = new System.Drawing.Size(664, 406);
			this.tabPageVatTotal.TabIndex = 11;
			this.tabPageVatTotal.Text = "VAT Total";
			this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label11.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(6, 13);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(655, 17);
			this.label11.TabIndex = 0;
			this.label11.Text = "Specify the fields to display in the VAT Total Report";
			this.tabPageDepositReturnedTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageDepositReturnedTotal.Controls.Add(this.label10);
			this.tabPageDepositReturnedTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageDepositReturnedTotal.Location = new System.Drawing.Point(4, 55);
			this.tabPageDepositReturnedTotal.Name = "tabPageDepositReturnedTotal";
			this.tabPageDepositReturnedTotal.Size = new System.Drawing.Size(664, 406);
			this.tabPageDepositReturnedTotal.TabIndex = 10;
			this.tabPageDepositReturnedTotal.Text = "Deposit Returned Total";
			this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label10.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(6, 13);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(655, 17);
			this.label10.TabIndex = 0;
			this.label10.Text = "Specify the fields to display in the Deposit Returned Total Report";
			this.tabPageVirtReceipt.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageVirtReceipt.Controls.Add(this.label6);
			this.tabPageVirtReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageVirtReceipt.Location = new System.Drawing.Point(4, 21);
			this.tabPageVirtReceipt.Name = "tabPageVirtReceipt";
			this.tabPageVirtReceipt.Size = new System.Drawing.Size(664, 440);
			this.tabPageVirtReceipt.TabIndex = 5;
			this.tabPageVirtReceipt.Text = "Virtual Receipt";
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(6, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(655, 17);
			this.label6.TabIndex = 1;
			this.label6.Text = "Specify the fields to display in Virtual Receipt";
			this.tabPageHourlyProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageHourlyProd.Controls.Add(this.label2);
			this.tabPageHourlyProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageHourlyProd.Location = new System.Drawing.Point(4, 21);
			this.tabPageHourlyProd.Name = "tabPageHourlyProd";
			this.tabPageHourlyProd.Size = new System.Drawing.Size(664, 440);
			this.tabPageHourlyProd.TabIndex = 1;
			this.tabPageHourlyProd.Text = "Hourly Prod";
			this.tabPageHourlyProd.Visible = false;
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(6, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(655, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "Specify the fields to display in the Hourly Production Report";
			this.tabPageOperatorProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageOperatorProd.Controls.Add(this.label3);
			this.tabPageOperatorProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageOperatorProd.Location = new System.Drawing.Point(4, 21);
			this.tabPageOperatorProd.Name = "tabPageOperatorProd";
			this.tabPageOperatorProd.Size = new System.Drawing.Size(664, 440);
			this.tabPageOperatorProd.TabIndex = 2;
			this.tabPageOperatorProd.Text = "Operator Prod";
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(6, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(655, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Specify the fields to display in the Operator Total Report";
			this.tabPageBatchProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageBatchProd.Controls.Add(this.label4);
			this.tabPageBatchProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageBatchProd.Location = new System.Drawing.Point(4, 21);
			this.tabPageBatchProd.Name = "tabPageBatchProd";
			this.tabPageBatchProd.Size = new System.Drawing.Size(664, 440);
			this.tabPageBatchProd.TabIndex = 3;
			this.tabPageBatchProd.Text = "Batch Prod";
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(6, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(655, 17);
			this.label4.TabIndex = 0;
			this.label4.Text = "Specify the fields to display in the Batch Production Report";
			this.tabPageTransactionProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageTransactionProd.Controls.Add(this.label7);
			this.tabPageTransactionProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageTransactionProd.Location = new System.Drawing.Point(4, 38);
			this.tabPageTransactionProd.Name = "tabPageTransactionProd";
			this.tabPageTransactionProd.Size = new System.Drawing.Size(664, 423);
			this.tabPageTransactionProd.TabIndex = 6;
			this.tabPageTransactionProd.Text = "Transaction Prod";
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(6, 13);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(655, 18);
			this.label7.TabIndex = 1;
			this.label7.Text = "Specify the fields to display in the Production Transaction Data Report";
			this.tabPageTraceabilityProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageTraceabilityProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageTraceabilityProd.Location = new System.Drawing.Point(4, 38);
			this.tabPageTraceabilityProd.Name = "tabPageTraceabilityProd";
			this.tabPageTraceabilityProd.Size = new System.Drawing.Size(664, 423);
			this.tabPageTraceabilityProd.TabIndex = 4;
			this.tabPageTraceabilityProd.Text = "Traceability Prod";
			this.tabPageMarkdownPluTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageMarkdownPluTotal.Controls.Add(this.label8);
			this.tabPageMarkdownPluTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageMarkdownPluTotal.Location = new System.Drawing.Point(4, 38);
			this.tabPageMarkdownPluTotal.Name = "tabPageMarkdownPluTotal";
			this.tabPageMarkdownPluTotal.Size = new System.Drawing.Size(664, 423);
			this.tabPageMarkdownPluTotal.TabIndex = 8;
			this.tabPageMarkdownPluTotal.Text = "Markdown Plu Total";
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(6, 13);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(655, 17);
			this.label8.TabIndex = 0;
			this.label8.Text = "Specify the fields to display in the Markdown Plu Total Production Report";
			this.tabPageReturnedPluTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageReturnedPluTotal.Controls.Add(this.label9);
			this.tabPageReturnedPluTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageReturnedPluTotal.Location = new System.Drawing.Point(4, 38);
			this.tabPageReturnedPluTotal.Name = "tabPageReturnedPluTotal";
			this.tabPageReturnedPluTotal.Size = new System.Drawing.Size(664, 423);
			this.tabPageReturnedPluTotal.TabIndex = 9;
			this.tabPageReturnedPluTotal.Text = "Returned Plu Total";
			this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label9.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(6, 13);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(655, 17);
			this.label9.TabIndex = 0;
			this.label9.Text = "Specify the fields to display in the Returned Plu Total Report";
			this.tabPagePaidInOut.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPagePaidInOut.Controls.Add(this.label12);
			this.tabPagePaidInOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPagePaidInOut.Location = new System.Drawing.Point(4, 38);
			this.tabPagePaidInOut.Name = "tabPagePaidInOut";
			this.tabPagePaidInOut.Size = new System.Drawing.Size(664, 423);
			this.tabPagePaidInOut.TabIndex = 12;
			this.tabPagePaidInOut.Text = "tabPagePaidInOut";
			this.label12.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label12.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(6, 13);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(655, 17);
			this.label12.TabIndex = 1;
			this.label12.Text = "Specify the fields to display in the Paid In/Out Report";
			this.tabPageOperatorVoidTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageOperatorVoidTotal.Controls.Add(this.label13);
			this.tabPageOperatorVoidTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageOperatorVoidTotal.Location = new System.Drawing.Point(4, 55);
			this.tabPageOperatorVoidTotal.Name = "tabPageOperatorVoidTotal";
			this.tabPageOperatorVoidTotal.Size = new System.Drawing.Size(664, 406);
			this.tabPageOperatorVoidTotal.TabIndex = 13;
			this.tabPageOperatorVoidTotal.Text = "tabPageOperatorVoidTotal";
			this.label13.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label13.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label13.Location = new System.Drawing.Point(6, 13);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(655, 17);
			this.label13.TabIndex = 1;
			this.label13.Text = "Specify the fields to display in the Operator Void Report";
			this.tabPagePluVoidTotal.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPagePluVoidTotal.Controls.Add(this.label14);
			this.tabPagePluVoidTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPagePluVoidTotal.Location = new System.Drawing.Point(4, 55);
			this.tabPagePluVoidTotal.Name = "tabPagePluVoidTotal";
			this.tabPagePluVoidTotal.Size = new System.Drawing.Size(664, 406);
			this.tabPagePluVoidTotal.TabIndex = 14;
			this.tabPagePluVoidTotal.Text = "tabPagePluVoidTotal";
			this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label14.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label14.Location = new System.Drawing.Point(6, 13);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(655, 17);
			this.label14.TabIndex = 1;
			this.label14.Text = "Specify the fields to display in the PLU Void Report";
			this.tabPageIzTransactionProd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageIzTransactionProd.Controls.Add(this.label5);
			this.tabPageIzTransactionProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageIzTransactionProd.Location = new System.Drawing.Point(4, 55);
			this.tabPageIzTransactionProd.Name = "tabPageIzTransactionProd";
			this.tabPageIzTransactionProd.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIzTransactionProd.Size = new System.Drawing.Size(664, 406);
			this.tabPageIzTransactionProd.TabIndex = 15;
			this.tabPageIzTransactionProd.Text = "IZ-7000 Production Totals";
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(3, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(655, 17);
			this.label5.TabIndex = 1;
			this.label5.Text = "Specify the fields to display in the Item Transaction report";
			this.tabProdTransactionData.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabProdTransactionData.Controls.Add(this.labelTitleEx1);
			this.tabProdTransactionData.Location = new System.Drawing.Point(4, 55);
			this.tabProdTransactionData.Name = "tabProdTransactionData";
			this.tabProdTransactionData.Padding = new System.Windows.Forms.Padding(3);
			this.tabProdTransactionData.Size = new System.Drawing.Size(664, 406);
			this.tabProdTransactionData.TabIndex = 16;
			this.tabProdTransactionData.Text = "Production Transaction Data";
			this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTitleEx1.Location = new System.Drawing.Point(3, 12);
			this.labelTitleEx1.Name = "labelTitleEx1";
			this.labelTitleEx1.Size = new System.Drawing.Size(655, 17);
			this.labelTitleEx1.TabIndex = 2;
			this.labelTitleEx1.Text = "Specify the fields to export csv file";
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = (System.Drawing.Image)resources.GetObject("buttonCancel.Image");
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(87, 483);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Image = (System.Drawing.Image)resources.GetObject("buttonOK.Image");
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(19, 483);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.timer1.Enabled = true;
			this.timer1.Interval = 10000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.buttonSelectAll.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonSelectAll.BackImage = null;
			this.buttonSelectAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SelectAll;
			this.buttonSelectAll.Image = (System.Drawing.Image)resources.GetObject("buttonSelectAll.Image");
			this.buttonSelectAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelectAll.Location = new System.Drawing.Point(485, 483);
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Size = new System.Drawing.Size(62, 30);
			this.buttonSelectAll.TabIndex = 2;
			this.buttonSelectAll.Text = "Select All";
			this.buttonSelectAll.UseVisualStyleBackColor = false;
			this.buttonSelectAll.Visible = false;
			this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
			this.buttonClearAll.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonClearAll.BackImage = null;
			this.buttonClearAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ClearAll;
			this.buttonClearAll.Image = (System.Drawing.Image)resources.GetObject("buttonClearAll.Image");
			this.buttonClearAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClearAll.Location = new System.Drawing.Point(553, 483);
			this.buttonClearAll.Name = "buttonClearAll";
			this.buttonClearAll.Size = new System.Drawing.Size(62, 30);
			this.buttonClearAll.TabIndex = 3;
			this.buttonClearAll.Text = "Clear All";
			this.buttonClearAll.UseVisualStyleBackColor = false;
			this.buttonClearAll.Visible = false;
			this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
			base.CancelButton = this.buttonCancel;
			base.ClientSize = new System.Drawing.Size(696, 525);
			base.Controls.Add(this.buttonClearAll);
			base.Controls.Add(this.buttonAdvanced);
			base.Controls.Add(this.tabControl1);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.buttonSelectAll);
			this.Font = new System.Drawing.Font("Tahoma", 9f);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "EditProdReportFieldSetup";
			base.ShowInTaskbar = false;
			this.Text = "Edit Product Report Fields Setup";
			base.Load += new System.EventHandler(this.EditProdReportFieldSetup_Load);
			base.Closing += new System.ComponentModel.CancelEventHandler(this.EditProdReportFieldSetup_Closing);
			this.tabControl1.ResumeLayout(false);
			this.tabPagePluProd.ResumeLayout(false);
			this.tabPageVatTotal.ResumeLayout(false);
			this.tabPageDepositReturnedTotal.ResumeLayout(false);
			this.tabPageVirtReceipt.ResumeLayout(false);
			this.tabPageHourlyProd.ResumeLayout(false);
			this.tabPageOperatorProd.ResumeLayout(false);
			this.tabPageBatchProd.ResumeLayout(false);
			this.tabPageTransactionProd.ResumeLayout(false);
			this.tabPageMarkdownPluTotal.ResumeLayout(false);
			this.tabPageReturnedPluTotal.ResumeLayout(false);
			this.tabPagePaidInOut.ResumeLayout(false);
			this.tabPageOperatorVoidTotal.ResumeLayout(false);
			this.tabPagePluVoidTotal.ResumeLayout(false);
			this.tabPageIzTransactionProd.ResumeLayout(false);
			this.tabProdTransactionData.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		/// <summary>
		/// Builds the working lists and one field-order control per tab, fills them, localises the
		/// tab titles, and removes tabs that do not apply. Any exception is logged, which can leave
		/// later tabs without data or a control.
		/// </summary>
		private void EditProdReportFieldSetup_Load(object sender, System.EventArgs e)
		{
			// Every step in Load shares this single try block. If an early step throws, all the
			// controls and lists after it are never built, and a later Advanced or OK then fails
			// on the null values.
			try
			{
				// PLU, hourly and operator production tabs edit filtered copies made through
				// ClientUtils rather than the setup lists themselves. The copies are new lists, so
				// changes to them set m_bIsModified and not one of the group-specific flags.
				SlpArrayList slpArrayList = new SlpArrayList();
				// Only fields that ClientUtils.IsAvailablePluProdField accepts go into the PLU
				// working list. Rejected fields remain in the setup list but never appear on the
				// PLU tab.
				foreach (SlpField slpField in this.m_SlpSetupProdReport.m_aPluProdFields.m_aFields)
				{
					if (ClientUtils.IsAvailablePluProdField(slpField))
					{
						slpArrayList.Add(slpField);
					}
				}
				// Extension fields are appended with no filter, after the available base fields.
				foreach (SlpField slpField in this.m_SlpSetupProdReport.m_aPluProdExtensionFields.m_aFields)
				{
					slpArrayList.Add(slpField);
				}
				// The PLU tab, the Advanced button and OK all use this object. SetModifiedFlag
				// therefore sends its changes to m_bIsModified.
				this.m_aTmpPluProdFields = new SlpFieldList(slpArrayList);
				// The buffer is reused for the next list. This is only correct if SlpFieldList
				// copies its contents, because Clear would otherwise empty the list just built.
				slpArrayList.Clear();
				foreach (SlpField slpField in this.m_SlpSetupProdReport.m_aHourlyProdFields.m_aFields)
				{
					if (ClientUtils.IsAvailableHourlyProdField(slpField))
					{
						slpArrayList.Add(slpField);
					}
				}
				// The buffer was cleared just before this loop, so the hourly list holds only
				// hourly fields and no leftover PLU ones.
				this.m_aTmpHourlyProdFields = new SlpFieldList(slpArrayList);
				slpArrayList.Clear();
				foreach (SlpField slpField in this.m_SlpSetupProdReport.m_aOperatorProdFields.m_aFields)
				{
					if (ClientUtils.IsAvailableOperatorProdField(slpField))
					{
						slpArrayList.Add(slpField);
					}
				}
				// The buffer is not cleared after this line. It is not used again.
				this.m_aTmpOpeProdFields = new SlpFieldList(slpArrayList);
				// Traceability fields come with their extension fields already appended by the
				// setup object, so no filtering is done here.
				this.m_aTraceProdFieldsWithExtension = this.m_SlpSetupProdReport.GetTraceabilityProdFieldsWithExtension();
				// Each call creates a new control and stores it in the named field by ref. Each of
				// these calls must run before the RefreshFieldLists calls that fill the controls.
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlPluProd, ref this.tabPagePluProd);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlHourlyProd, ref this.tabPageHourlyProd);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlOperatorProd, ref this.tabPageOperatorProd);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlBatchProd, ref this.tabPageBatchProd);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlTraceabilityProd, ref this.tabPageTraceabilityProd);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlSalesTransData, ref this.tabPageVirtReceipt);
				// Creating the control and removing the tab follow the same flag that OK checks,
				// so the two stay consistent.
				if (Teltavik.Slp.Utils.SlpUtils.IsIPEMZHK)
				{
					this.InitialFieldCtrl(ref this.setFieldSeqCtrlTransDataProd, ref this.tabPageTransactionProd);
				}
				else
				{
					// The tab is removed but its control is never created. The Advanced branch for
					// this tab cannot be reached because the tab cannot be selected.
					this.tabControl1.TabPages.Remove(this.tabPageTransactionProd);
				}
				// The IZ control is created on every system, whether or not its tab survives the
				// model check below.
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlIzTransDataProd, ref this.tabPageIzTransactionProd);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlMarkdownPluTotal, ref this.tabPageMarkdownPluTotal);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlReturnedPluTotal, ref this.tabPageReturnedPluTotal);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlDepositReturnedTotal, ref this.tabPageDepositReturnedTotal);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlVatTotal, ref this.tabPageVatTotal);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlOperatorVoidTotal, ref this.tabPageOperatorVoidTotal);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlPluVoidTotal, ref this.tabPagePluVoidTotal);
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlPaidInOut, ref this.tabPagePaidInOut);
				// The CSV export tab gets its control here, but its list is fetched and shown only
				// further down.
				this.InitialFieldCtrl(ref this.setFieldSeqCtrlProdTransactionData, ref this.tabProdTransactionData);
				// Every group except Paid In/Out is sorted. The sort reorders the list object it
				// is given, so lists taken directly from m_SlpSetupProdReport are reordered in
				// memory however the dialog is later closed.
				this.RefreshFieldLists(this.m_aTmpPluProdFields, this.setFieldSeqCtrlPluProd, true);
				this.RefreshFieldLists(this.m_aTmpHourlyProdFields, this.setFieldSeqCtrlHourlyProd, true);
				this.RefreshFieldLists(this.m_aTmpOpeProdFields, this.setFieldSeqCtrlOperatorProd, true);
				// The batch list is passed directly, not copied, so ticks written back on OK land
				// on the setup object itself.
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aBatchProdFields, this.setFieldSeqCtrlBatchProd, true);
				this.RefreshFieldLists(this.m_aTraceProdFieldsWithExtension, this.setFieldSeqCtrlTraceabilityProd, true);
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aMarkdownPluTotalFields, this.setFieldSeqCtrlMarkdownPluTotal, true);
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aReturnedPluTotalFields, this.setFieldSeqCtrlReturnedPluTotal, true);
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aDepositReturnedTotalFields, this.setFieldSeqCtrlDepositReturnedTotal, true);
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aVatTotalFields, this.setFieldSeqCtrlVatTotal, true);
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aOperatorVoidTotalFields, this.setFieldSeqCtrlOperatorVoidTotal, true);
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aPluVoidTotalFields, this.setFieldSeqCtrlPluVoidTotal, true);
				// Paid In/Out is left unsorted, so its stored order is kept. DoEditFieldList makes
				// the same exception.
				this.RefreshFieldLists(this.m_SlpSetupProdReport.m_aPaidInOutFields, this.setFieldSeqCtrlPaidInOut, false);
				// Renames the sales fields and sets which are enabled before listing them, because
				// RefreshFieldLists shows only enabled fields.
				this.RefreshSalesTransDataFieldLists(ref this.m_aFields);
				// This has to follow RefreshSalesTransDataFieldLists, because the enabled state
				// set there decides which sales fields are listed.
				this.RefreshFieldLists(this.m_aFields, this.setFieldSeqCtrlSalesTransData, true);
				if (Teltavik.Slp.Utils.SlpUtils.IsIPEMZHK)
				{
					// Same guard as the control creation above. Without it this call would pass a
					// null control.
					this.RefreshFieldLists(this.m_SlpSetupTranProdReport.m_aTransactionProdFields, this.setFieldSeqCtrlTransDataProd, true);
				}
				this.RefreshFieldLists(this.m_SlpSetupIzTranProdReport.m_aIzTransactionProdFields, this.setFieldSeqCtrlIzTransDataProd, true);
				// The IZ tab gets its localised title here rather than with the block of titles
				// further down.
				this.tabPageIzTransactionProd.Text = Teltavik.Slp.Resource.ResourceManage.GetString("IzTransaction");
				// The IZ tab is filled even when it is about to be removed, so the OK handler can
				// still read its control.
				if (!Teltavik.Slp.SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.IZ_7000))
				{
					// Uses Controls.Remove where the other removals use TabPages.Remove. Both take
					// the page out of tabControl1.
					this.tabControl1.Controls.Remove(this.tabPageIzTransactionProd);
				}
				// The CSV list is taken from GetTranProdCsvFieldsWithExtension, so changes made to
				// it are recorded through m_bIsModifiedProdTran.
				this.m_aTmpProdTranCsvFields = this.m_aProdTransactionDataFieldForCSV.GetTranProdCsvFieldsWithExtension();
				// The CSV list is sorted and filled like the others, so only its enabled fields
				// appear and the Select All and Clear All buttons act on those.
				this.RefreshFieldLists(this.m_aTmpProdTranCsvFields, this.setFieldSeqCtrlProdTransactionData, true);
				// The CSV tab title is set before the others. tabControl1_SelectedIndexChanged
				// compares against this text to decide which buttons to show.
				this.tabProdTransactionData.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Production Transaction Data");
				this.tabPagePluProd.Text = Teltavik.Slp.Resource.ResourceManage.GetString("PLU Production");
				this.tabPageHourlyProd.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Hourly Production");
				this.tabPageOperatorProd.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Operator Production");
				this.tabPageBatchProd.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Batch Production");
				// tabControl1_SelectedIndexChanged also compares against this title to decide
				// whether the Advanced button is shown.
				this.tabPageVirtReceipt.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Virtual Receipt");
				// This title is set even when the tab has already been removed. Removing a tab
				// that is no longer in the collection has no effect.
				this.tabPageTransactionProd.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Producation Data Report");
				this.tabPageMarkdownPluTotal.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Markdown Plu Total");
				this.tabPageReturnedPluTotal.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Returned Plu Total");
				this.tabPageDepositReturnedTotal.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Deposit Returned Total");
				this.tabPageVatTotal.Text = Teltavik.Slp.Resource.ResourceManage.GetString("VAT Total");
				this.tabPageOperatorVoidTotal.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Operator Void Total");
				this.tabPagePluVoidTotal.Text = Teltavik.Slp.Resource.ResourceManage.GetString("PLU Void Total");
				// The Paid In/Out title is the third title the selection handler compares against.
				this.tabPagePaidInOut.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Paid In/Out");
				// The Silk version keeps only the PLU, hourly and traceability production tabs and
				// the CSV export tab. The controls behind the removed tabs still exist and are
				// still written back on OK.
				if (Teltavik.Slp.SlpApp.theApp.m_bIsSilkVersion)
				{
					// Each removal in this block only hides a tab. Its control and list stay
					// loaded and still go through UpdateFieldPrintSeq on OK.
					this.tabControl1.TabPages.Remove(this.tabPageVatTotal);
					this.tabControl1.TabPages.Remove(this.tabPageDepositReturnedTotal);
					this.tabControl1.TabPages.Remove(this.tabPageVirtReceipt);
					this.tabControl1.TabPages.Remove(this.tabPageBatchProd);
					this.tabControl1.TabPages.Remove(this.tabPageTransactionProd);
					this.tabControl1.TabPages.Remove(this.tabPageMarkdownPluTotal);
					this.tabControl1.TabPages.Remove(this.tabPageReturnedPluTotal);
					this.tabControl1.TabPages.Remove(this.tabPagePaidInOut);
					this.tabControl1.TabPages.Remove(this.tabPageOperatorVoidTotal);
					this.tabControl1.TabPages.Remove(this.tabPagePluVoidTotal);
					// The IZ tab may already have been removed by the model check. A second
					// removal leaves the collection unchanged.
					this.tabControl1.TabPages.Remove(this.tabPageIzTransactionProd);
					// The operator tab is removed for Silk even though it is not among the tabs
					// that the first part of this block leaves.
					this.tabControl1.TabPages.Remove(this.tabPageOperatorProd);
				}
			}
			catch (System.Exception ex)
			{
				// Nothing is shown to the user. The exception is only logged, and only when the
				// shared event log exists.
				if (SlpClient.m_EventLog != null)
				{
					SlpClient.m_EventLog.LogException(ex);
				}
			}
		}
		/// <summary>
		/// Parameters are passed by ref so the new control is stored in the form field. The control
		/// is sized from the tab control, leaving a margin for the title label above it.
		/// </summary>
		private void InitialFieldCtrl(ref SetFieldSeqCtrl fieldSeqCtrl, ref TabPage tabPage)
		{
			// The new control replaces whatever the field held before. Calling this twice for one
			// tab would leave the earlier control on the page without any field pointing to it.
			fieldSeqCtrl = new SetFieldSeqCtrl();
			fieldSeqCtrl.Location = new System.Drawing.Point(8, 40);
			// With tabControl1 at 672 by 465 this gives 656 by 379. The control then spans the
			// page below the label at y 40 and leaves room for the tab headers.
			fieldSeqCtrl.Size = new System.Drawing.Size(this.tabControl1.Size.Width - 16, this.tabControl1.Size.Height - 86);
			// Anchored Top and Left only, so the control keeps its size. The form has MaximizeBox
			// set to false.
			fieldSeqCtrl.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			tabPage.Controls.Add(fieldSeqCtrl);
		}
		/// <summary>
		/// Sorts the list in place when asked, using print settings as well, then shows only
		/// enabled fields. Each item carries the field's id, which UpdateFieldPrintSeq uses to map
		/// it back to its field.
		/// </summary>
		private void RefreshFieldLists(SlpFieldList aFieldList, SetFieldSeqCtrl fieldSeqCtrl, bool bolSort)
		{
			// bolSort is false only for Paid In/Out, both here in Load and in DoEditFieldList.
			if (bolSort)
			{
				SlpFieldComparer slpFieldComparer = new SlpFieldComparer();
				// With m_bConsiderPrintSetting set, the comparer's print-related ordering decides
				// where fields land, not just their stored sequence.
				slpFieldComparer.m_bConsiderPrintSetting = true;
				aFieldList.m_aFields.Sort(slpFieldComparer);
			}
			// A new list is built on each call, so the control loses any ticks that have not been
			// written back yet. For that reason DoEditFieldList saves them first.
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			foreach (SlpField slpField in aFieldList.m_aFields)
			{
				// Disabled fields stay in aFieldList but are never shown. UpdateFieldPrintSeq
				// therefore leaves their print flag and sequence number as they are.
				if (slpField.m_bIsEnabled)
				{
					SetFieldSeqCtrl.SetFieldSeqItem setFieldSeqItem = new SetFieldSeqCtrl.SetFieldSeqItem();
					setFieldSeqItem.m_sName = slpField.m_sName;
					// The item's ticked state is the field's print flag, not its enabled flag.
					setFieldSeqItem.m_bEnabled = slpField.m_bIsPrint;
					// The id is the only link back to the field. Without it, UpdateFieldPrintSeq
					// could not find which field a row belongs to.
					setFieldSeqItem.m_nFieldId = slpField.m_nId;
					arrayList.Add(setFieldSeqItem);
				}
			}
			// Assigning a new list replaces the whole content of the control.
			fieldSeqCtrl.FieldList = arrayList;
		}
		/// <summary>
		/// Gives the sales transaction fields display names by id. Id 6 and every id that is not
		/// named here are enabled only when either bridge setting is on, while named ids keep their
		/// stored enabled state.
		/// </summary>
		private void RefreshSalesTransDataFieldLists(ref SlpFieldList aFieldList)
		{
			// The list is changed in place. The names set here are the ones RefreshFieldLists
			// later shows on the Virtual Receipt tab.
			foreach (SlpField slpField in aFieldList.m_aFields)
			{
				// Ids 8 to 15 only receive a display name. Their m_bIsEnabled is left as it was
				// loaded.
				if (slpField.m_nId == 15)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("PLU No");
				}
				else if (slpField.m_nId == 12)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Receipt No");
				}
				else if (slpField.m_nId == 13)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Operator No");
				}
				else if (slpField.m_nId == 11)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Scale No");
				}
				else if (slpField.m_nId == 10)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("NetWork No.");
				}
				else if (slpField.m_nId == 8)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Date");
				}
				else if (slpField.m_nId == 9)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("End Time");
				}
				else if (slpField.m_nId == 14)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Total Price");
				}
				else if (slpField.m_nId == 6)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("DataType");
					// The two settings are OR'ed together. For example, ANA3BRIDGE off and
					// DIRECTBRIDGE on gives true, and only both off gives false.
					slpField.m_bIsEnabled = (Teltavik.Slp.Utils.SlpUtils.GetSetting(SlpSettingId.ANA3BRIDGE) || Teltavik.Slp.Utils.SlpUtils.GetSetting(SlpSettingId.DIRECTBRIDGE));
				}
				else
				{
					// Ids outside 6 and 8 to 15 keep their stored name and only have their enabled
					// flag set. When both bridge settings are off they disappear from the tab.
					slpField.m_bIsEnabled = (Teltavik.Slp.Utils.SlpUtils.GetSetting(SlpSettingId.ANA3BRIDGE) || Teltavik.Slp.Utils.SlpUtils.GetSetting(SlpSettingId.DIRECTBRIDGE));
				}
			}
		}
		/// <summary>
		/// Names CSV fields 3 to 29 and enables them; every other id is disabled. Nothing in this
		/// form calls this method.
		/// </summary>
		private void RefreshProdTransactionDataFieldLists(ref SlpFieldList aFieldList)
		{
			// Ids 3 to 29 each map to their own resource key and become enabled. Ids 21 and 6
			// share resource keys with the sales method, "Date" and "DataType", but here they are
			// different ids.
			foreach (SlpField slpField in aFieldList.m_aFields)
			{
				if (slpField.m_nId == 3)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("RecNo.");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 4)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Plu_No.");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 5)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("DataType");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 6)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("AddFlag");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 7)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("WrappingMode");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 8)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("TrayNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 9)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("SalesMode");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 10)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("UnitPrice");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 11)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("FixedPrice");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 12)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("MarkFlag");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 13)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("MarkAmount");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 14)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("PackQuant");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 15)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Weight");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 16)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Price");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 17)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("MarkPrice");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 18)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("SchemeNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 19)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("LotNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 20)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("GTIN");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 21)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Date");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 22)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Time");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 23)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("SeqNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 24)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("OperatorNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 25)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("MeatCutTestNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 26)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("MachineNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 27)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("LabelSerialNo");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 28)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("CostPrice");
					slpField.m_bIsEnabled = true;
				}
				else if (slpField.m_nId == 29)
				{
					slpField.m_sName = Teltavik.Slp.Resource.ResourceManage.GetString("Status");
					slpField.m_bIsEnabled = true;
				}
				else
				{
					// An id outside 3 to 29, such as 2 or 30, becomes disabled and keeps its
					// current name.
					slpField.m_bIsEnabled = false;
				}
			}
		}
		/// <summary>
		/// Copies the control's ticks and order back into the field list. Print sequence numbers
		/// are renumbered from 0 in display order, counting only items whose id is found in the
		/// list, so a list of fields 7, 3, 9 shown in that order gets 0, 1, 2. Any change to print
		/// state or sequence marks the list's group as modified.
		/// </summary>
		private void UpdateFieldPrintSeq(SlpFieldList aFieldList, SetFieldSeqCtrl fieldSeqCtrl)
		{
			// num is the next print sequence number. It goes up only when a row is matched to a
			// field.
			int num = 0;
			// Reads the current check states into FieldList first, so the loop sees what the user
			// last set.
			fieldSeqCtrl.UpdateFieldStatus();
			foreach (SetFieldSeqCtrl.SetFieldSeqItem setFieldSeqItem in fieldSeqCtrl.FieldList)
			{
				// The search restarts from the first field for every row, so the work grows with
				// rows times fields.
				int i = 0;
				int count = aFieldList.m_aFields.Count;
				bool flag = false;
				SlpField slpField = null;
				// Linear search by field id. If two fields share an id, only the first one is
				// updated.
				while (!flag && i < count)
				{
					// Every element of m_aFields is cast to SlpField, so any other element type
					// makes this throw.
					slpField = (SlpField)aFieldList.m_aFields[i];
					flag = (slpField.m_nId == setFieldSeqItem.m_nFieldId);
					i++;
				}
				// Items with no matching field are skipped and do not use up a sequence number.
				if (flag)
				{
					// SetModifiedFlag only sets a flag, so calling it twice for one field changes
					// nothing more.
					if (slpField.m_bIsPrint != setFieldSeqItem.m_bEnabled)
					{
						slpField.m_bIsPrint = setFieldSeqItem.m_bEnabled;
						this.SetModifiedFlag(aFieldList);
					}
					if (slpField.m_nPrintSeqNo != num)
					{
						slpField.m_nPrintSeqNo = num;
						this.SetModifiedFlag(aFieldList);
					}
					// Worked example: rows with ids 4, 99 and 5, where 99 is not in the list, give
					// field 4 sequence 0 and field 5 sequence 1.
					num++;
				}
			}
		}
		/// <summary>
		/// Opens the field selector for the list behind the selected tab. Virtual Receipt and the
		/// CSV tab have no branch, and the button is hidden on those tabs.
		/// </summary>
		private void buttonAdvanced_Click(object sender, System.EventArgs e)
		{
			// The selected tab picks the pair of list and control. PLU, hourly and operator pass
			// their working copies, so the selector's result replaces those copies and not the
			// setup lists.
			try
			{
                if (this.tabControl1.SelectedTab == this.tabPageBatchProd)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aBatchProdFields, setFieldSeqCtrlBatchProd);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageHourlyProd)
                {
                    DoEditFieldList(m_aTmpHourlyProdFields, setFieldSeqCtrlHourlyProd);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageOperatorProd)
                {
                    DoEditFieldList(m_aTmpOpeProdFields, setFieldSeqCtrlOperatorProd);
                }
                else if (this.tabControl1.SelectedTab == this.tabPagePluProd)
                {
                    DoEditFieldList(m_aTmpPluProdFields, setFieldSeqCtrlPluProd);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageTraceabilityProd)
                {
                    DoEditFieldList(m_aTraceProdFieldsWithExtension, setFieldSeqCtrlTraceabilityProd);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageTransactionProd)
                {
                    // This branch is reached only when IsIPEMZHK is set. Otherwise the tab is
                    // removed and setFieldSeqCtrlTransDataProd is null.
                    DoEditFieldList(m_SlpSetupTranProdReport.m_aTransactionProdFields, setFieldSeqCtrlTransDataProd);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageMarkdownPluTotal)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aMarkdownPluTotalFields, setFieldSeqCtrlMarkdownPluTotal);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageReturnedPluTotal)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aReturnedPluTotalFields, setFieldSeqCtrlReturnedPluTotal);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageDepositReturnedTotal)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aDepositReturnedTotalFields, setFieldSeqCtrlDepositReturnedTotal);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageVatTotal)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aVatTotalFields, setFieldSeqCtrlVatTotal);
                }
                else if (this.tabControl1.SelectedTab == this.tabPagePaidInOut)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aPaidInOutFields, setFieldSeqCtrlPaidInOut);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageOperatorVoidTotal)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aOperatorVoidTotalFields, setFieldSeqCtrlOperatorVoidTotal);
                }
                else if (this.tabControl1.SelectedTab == this.tabPagePluVoidTotal)
                {
                    DoEditFieldList(m_SlpSetupProdReport.m_aPluVoidTotalFields, setFieldSeqCtrlPluVoidTotal);
                }
                else if (this.tabControl1.SelectedTab == this.tabPageIzTransactionProd)
                {
                    // Uses the same list object that SetModifiedFlag compares against, so a change
                    // here sets m_bIsModifiedIzProdTran.
                    DoEditFieldList(m_SlpSetupIzTranProdReport.m_aIzTransactionProdFields, setFieldSeqCtrlIzTransDataProd);
                }
            }
			catch (System.Exception ex)
			{
				if (SlpClient.m_EventLog != null)
				{
					SlpClient.m_EventLog.LogException(ex);
				}
			}
		}
		/// <summary>
		/// Saves pending ticks and order first, because RefreshFieldLists rebuilds the control and
		/// would otherwise drop them. The list is replaced only when the selector reports a change,
		/// and the replacement is a new SlpArrayList built from the selector's fields.
		/// </summary>
		private void DoEditFieldList(SlpFieldList fieldList, SetFieldSeqCtrl fieldSeqCtrl)
		{
			try
			{
				// Pending ticks and order are saved first. The selector then starts from the
				// user's current state rather than the state at load time.
				this.UpdateFieldPrintSeq(fieldList, fieldSeqCtrl);
				// The selector is always opened with SlpSetupType.PluProdSetup, whichever tab is
				// active. The using block disposes it after ShowDialog returns.
				using (SelectFieldSetup selectFieldSetup = new SelectFieldSetup(SlpSetupType.PluProdSetup))
				{
					selectFieldSetup.m_SlpClient = this.m_SlpClient;
					selectFieldSetup.m_aFields = fieldList.m_aFields;
					selectFieldSetup.ShowDialog(this);
					// If the selector reports no change, the list and the control are left as they
					// were before the call.
					if (selectFieldSetup.m_bIsModified)
					{
						// Only the list's inner array is replaced below, and the SlpFieldList
						// object stays the same. The reference checks in SetModifiedFlag still
						// route the flag correctly.
						this.SetModifiedFlag(fieldList);
						fieldList.m_aFields = new SlpArrayList(selectFieldSetup.m_aFields);
						bool bolSort = false;
						// Compared by reference, so only the Paid In/Out list itself skips the
						// sort.
						if (fieldList != this.m_SlpSetupProdReport.m_aPaidInOutFields)
						{
							bolSort = true;
						}
						// Rebuilds the control from the new array, so fields added in the selector
						// appear and removed fields disappear.
						this.RefreshFieldLists(fieldList, fieldSeqCtrl, bolSort);
					}
				}
			}
			catch (System.Exception ex)
			{
				if (SlpClient.m_EventLog != null)
				{
					SlpClient.m_EventLog.LogException(ex);
				}
			}
		}
		/// <summary>
		/// Writes every tab's control state back to its field list before the dialog closes with
		/// OK. Exceptions are logged and not rethrown, so the dialog still closes with OK after a
		/// failure part way through.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// All write-backs happen here. Advanced only writes back the one tab it edits, so
				// without this step changes on other tabs would be lost when OK closes the dialog.
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aBatchProdFields, this.setFieldSeqCtrlBatchProd);
				this.UpdateFieldPrintSeq(this.m_aTmpHourlyProdFields, this.setFieldSeqCtrlHourlyProd);
				this.UpdateFieldPrintSeq(this.m_aTmpOpeProdFields, this.setFieldSeqCtrlOperatorProd);
				// The PLU, hourly, operator and traceability write-backs go into their working
				// lists. SetModifiedFlag records any change there in m_bIsModified.
				this.UpdateFieldPrintSeq(this.m_aTmpPluProdFields, this.setFieldSeqCtrlPluProd);
				this.UpdateFieldPrintSeq(this.m_aTraceProdFieldsWithExtension, this.setFieldSeqCtrlTraceabilityProd);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aMarkdownPluTotalFields, this.setFieldSeqCtrlMarkdownPluTotal);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aReturnedPluTotalFields, this.setFieldSeqCtrlReturnedPluTotal);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aDepositReturnedTotalFields, this.setFieldSeqCtrlDepositReturnedTotal);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aVatTotalFields, this.setFieldSeqCtrlVatTotal);
				// The minus PLU fields take their order from the PLU production control, so they
				// end up with the same print state and sequence as any PLU fields with matching
				// ids.
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aMinusPluFields, this.setFieldSeqCtrlPluProd);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aOperatorVoidTotalFields, this.setFieldSeqCtrlOperatorVoidTotal);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aPluVoidTotalFields, this.setFieldSeqCtrlPluVoidTotal);
				this.UpdateFieldPrintSeq(this.m_SlpSetupProdReport.m_aPaidInOutFields, this.setFieldSeqCtrlPaidInOut);
				// Changes here set m_bIsModifiedSalesTran, because m_aFields is the reference
				// SetModifiedFlag checks first.
				this.UpdateFieldPrintSeq(this.m_aFields, this.setFieldSeqCtrlSalesTransData);
				// The transaction tab's control is created only when IsIPEMZHK is set, so that
				// list is written back only in that case.
				if (Teltavik.Slp.Utils.SlpUtils.IsIPEMZHK)
				{
					this.UpdateFieldPrintSeq(this.m_SlpSetupTranProdReport.m_aTransactionProdFields, this.setFieldSeqCtrlTransDataProd);
				}
				// The IZ control is always created, even after its tab is removed, so this
				// write-back runs on every model.
				this.UpdateFieldPrintSeq(this.m_SlpSetupIzTranProdReport.m_aIzTransactionProdFields, this.setFieldSeqCtrlIzTransDataProd);
				// The CSV list is written last. A failure in any earlier call skips it and its
				// flag stays unset.
				this.UpdateFieldPrintSeq(this.m_aTmpProdTranCsvFields, this.setFieldSeqCtrlProdTransactionData);
			}
			catch (System.Exception ex)
			{
				if (SlpClient.m_EventLog != null)
				{
					SlpClient.m_EventLog.LogException(ex);
				}
			}
		}
		/// <summary>
		/// Renews the lock on the PLU production setup every 10 seconds while the dialog is open.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// No lock is renewed when no client was assigned.
			if (this.m_SlpClient != null)
			{
				// The lock is always renewed for PluProdSetup, whichever tab is active, because
				// the whole dialog edits that setup.
				this.m_SlpClient.LockSetupObject(SlpSetupType.PluProdSetup, true);
			}
		}
		/// <summary>
		/// Stops the lock refresh once the dialog starts to close.
		/// </summary>
		private void EditProdReportFieldSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The timer is turned off as soon as Closing fires, whether the dialog closes with OK
			// or Cancel.
			this.timer1.Enabled = false;
		}
		/// <summary>
		/// Tabs are identified by their localised titles. Two tabs with the same title would be
		/// treated as the same tab.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Virtual Receipt and the CSV tab are the only tabs with Select All and Clear All.
			// Every other tab shows Advanced instead.
			if (this.tabPageVirtReceipt.Text == ((TabEx)sender).SelectedTab.Text.ToString() || this.tabProdTransactionData.Text == ((TabEx)sender).SelectedTab.Text.ToString())
			{
				this.buttonAdvanced.Visible = false;
				// Shows the bulk buttons, whose handlers pick the control by comparing against the
				// CSV tab.
				this.buttonSelectAll.Visible = true;
				this.buttonClearAll.Visible = true;
			}
			else
			{
				// All other tabs use Advanced. Its handler has a branch for each of those tabs.
				this.buttonAdvanced.Visible = true;
				this.buttonSelectAll.Visible = false;
				this.buttonClearAll.Visible = false;
			}
			// Hides buttons on the Paid In/Out control each time that tab is selected.
			if (this.tabPagePaidInOut.Text == ((TabEx)sender).SelectedTab.Text.ToString())
			{
				// Runs on every selection of the tab. Setting the state again is harmless, because
				// the control only hides buttons.
				this.setFieldSeqCtrlPaidInOut.SetButtonHidden();
			}
		}
		/// <summary>
		/// Any tab other than the CSV tab applies to the sales transaction control. This is reached
		/// only while the button is visible on the Virtual Receipt or CSV tab.
		/// </summary>
		private void buttonSelectAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This compares page objects, not titles, so it works even when two tab titles
				// match.
				if (this.tabProdTransactionData == this.tabControl1.SelectedTab)
				{
					this.setFieldSeqCtrlProdTransactionData.UpdateAllFieldStatus(true);
				}
				else
				{
					// Virtual Receipt is the only other tab where this button is visible, so the
					// sales transaction control is the target.
					this.setFieldSeqCtrlSalesTransData.UpdateAllFieldStatus(true);
				}
			}
			catch (System.Exception ex)
			{
				if (SlpClient.m_EventLog != null)
				{
					SlpClient.m_EventLog.LogException(ex);
				}
			}
		}
		/// <summary>
		/// Works the same way as Select All but passes false, so every row on the target control is
		/// unticked until OK writes the state back.
		/// </summary>
		private void buttonClearAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The CSV tab is checked by object reference, as in Select All.
				if (this.tabProdTransactionData == this.tabControl1.SelectedTab)
				{
					this.setFieldSeqCtrlProdTransactionData.UpdateAllFieldStatus(false);
				}
				else
				{
					// Clears the Virtual Receipt control. The change reaches m_aFields only when
					// OK runs UpdateFieldPrintSeq.
					this.setFieldSeqCtrlSalesTransData.UpdateAllFieldStatus(false);
				}
			}
			catch (System.Exception ex)
			{
				if (SlpClient.m_EventLog != null)
				{
					SlpClient.m_EventLog.LogException(ex);
				}
			}
		}
		/// <summary>
		/// Routes a change to the flag for its report group: the sales transaction list, the CSV
		/// export list and the IZ transaction list each have their own flag, and every other list,
		/// including the working copies of the PLU, hourly and operator lists, sets the general
		/// m_bIsModified. The comparison is by reference, so a list replaced by a new instance no
		/// longer matches its flag.
		/// </summary>
		private void SetModifiedFlag(SlpFieldList afieldList)
		{
			// m_aFields is checked first, so the sales transaction flag wins even if the same
			// object were also another group's list.
			if (afieldList == this.m_aFields)
			{
				this.m_bIsModifiedSalesTran = true;
				return;
			}
			// Only the list returned by GetTranProdCsvFieldsWithExtension in Load matches here.
			if (afieldList == this.m_aTmpProdTranCsvFields)
			{
				this.m_bIsModifiedProdTran = true;
				return;
			}
			// The IZ setup is read here for any list not matched above, so a null
			// m_SlpSetupIzTranProdReport makes this line throw.
			if (afieldList == this.m_SlpSetupIzTranProdReport.m_aIzTransactionProdFields)
			{
				this.m_bIsModifiedIzProdTran = true;
				return;
			}
			// Every other list falls through to this line. That covers batch, totals, Paid In/Out,
			// minus PLU, traceability, the transaction list and the working copies.
			this.m_bIsModified = true;
		}
	}
}

/*
 * Shows a modal dialog of report links and opens the chosen report window for the shared client.
 * On load, RefreshReport hides every panel whose report the connected client does not support.
 * InitPanel then packs the visible panels into two columns, shrinks the dialog to fit and
 * re-centres the close button, and the shared report log control is initialised with the same
 * client. A click creates a fresh report form, records the report name in the shared log control
 * in most handlers, hands over m_SlpClient and shows the form modally. Some handlers serve several
 * links and choose a report type by comparing the sender. m_SlpClient must be set before the
 * dialog is shown, because the load step reads it at once.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>

	/// ReportSelect ¥Ï•‰•‚•±•πž« ¥¨¥È¥π….

	/// </summary>

	public class ReportSelect : Form
	{
		/// <summary>
		/// Must be assigned before the dialog loads. RefreshReport and the load step use it, and
		/// every report window it opens gets the same client.
		/// </summary>
		public SlpClient		m_SlpClient;

		/// <summary>
		/// Holds all 26 report panels. InitPanel walks its Controls in the order they were added,
		/// so that order becomes the on-screen and tab order of the links.
		/// </summary>
		private Panel			panelReport;
		/// <summary>
		/// Has DialogResult OK, so a click closes the modal dialog without any handler. InitPanel
		/// moves it after resizing.
		/// </summary>
		private ButtonEx		buttonOK;
		/// <summary>
		/// The numbered picture boxes only show each link's 32x32 icon, loaded from the form's
		/// resources. None of them takes focus or handles an event.
		/// </summary>
		private PictureBox		pictureBox1;
		/// <summary>
		/// Routed to the shared hourly handler, which maps this link to the batch production type.
		/// </summary>
		private LinkLabel		linkBatchTotal;
		private PictureBox		pictureBox2;
		private LinkLabel		linkPluProd;
		private Panel			panelPluProd;
		private Panel			panelBatchTotal;
		/// <summary>
		/// This is the one panel field that is public, so code outside the class can reach it.
		/// InitPanel runs only at load, so a visibility change after that leaves a gap in the
		/// layout.
		/// </summary>
		public	Panel			panelDeptGroupProd;
		private PictureBox		pictureBox3;
		private LinkLabel		linkDeptGroupProd;
		private PictureBox		pictureBox4;
		private Panel			panelDailyTotals;
		private Panel			panelWeeklyTotals;
		private PictureBox		pictureBox5;
		private Panel			panelHourlyTotals;
		private PictureBox		pictureBox6;
		private Panel			panelOperatorTotals;
		private PictureBox		pictureBox7;
		private Panel			panelBatchWeekly;
		private PictureBox		pictureBox8;
		/// <summary>
		/// Routed to the shared daily handler, which picks the weekly date type for it.
		/// </summary>
		private LinkLabel		linkWeeklyTotals;
		private LinkLabel		linkHourlyTotals;
		private LinkLabel		linkOperatorTotals;
		private LinkLabel		linkBatchWeekly;
		private Panel			panelBatchDaily;
		private PictureBox		pictureBox9;
		private LinkLabel		linkDailyTotals;
		private LinkLabel		linkBatchDaily;
		private Panel			panelScaleTotals;
		private PictureBox		pictureBox10;
        private Panel panelPluList;
        private PictureBox pictureBox11;
        private Panel panelMessageList;
        private PictureBox pictureBox12;
        private Panel panelImage;
        /// <summary>
        /// Routed to the shared hourly handler with the scale type.
        /// </summary>
        private LinkLabel linkScaleTotals;
        /// <summary>
        /// Shares one handler with the price zone and PLU profit links.
        /// </summary>
        private LinkLabel linkPluList;
        private LinkLabel linkMessageList;
        private Panel panelPriceZone;
        private PictureBox pictureBox14;
        private LinkLabel linkPriceZone;
        private LinkLabel linkImage;
        private Panel panelPluProfit;
        private LinkLabel linkPluProfit;
        private PictureBox pictureBox15;
        private LinkLabel linkTraceabilityProd;
        private Panel panelTraceabilityProd;
        private PictureBox pictureBox16;
        private PictureBox pictureBox13;
        private PictureBox pictureBox17;
        private LinkLabel linkSalesTransData;
        private Panel panelSalesTranData;
        private Panel panelMarkdownPluTotal;
        private PictureBox pictureBox18;
        private LinkLabel linkMarkdownPluTotal;
        private Panel panelReturnedPluTotal;
        private Panel panelDepositReturnedTotal;
        private Panel panelVatTotal;
        private PictureBox pictureBox19;
        private PictureBox pictureBox20;
        private PictureBox pictureBox21;
        private LinkLabel linkReturnedPluTotal;
        private LinkLabel linkDepositReturnedTotal;
        private LinkLabel linkVatTotal;
        private Panel panelPaidInOut;
        private LinkLabel linkPaidInOut;
        private PictureBox pictureBox22;
        private PictureBox pictureBox23;
        private Panel panelCouponPrice;
        private LinkLabel linkCouponPrice;
        private Panel panelOperatorVoid;
        private PictureBox pictureBox24;
        private LinkLabel linkOperatorVoid;
        private Panel panelPluVoid;
        private PictureBox pictureBox25;
        private LinkLabel linkPluVoid;
        private Panel panelDrawerOpen;
        private PictureBox pictureBox26;
        private LinkLabel linkDrawerOpen;

		// 

		// ˆÚ¦³•¢¥Ú•ª•é•¥•¿•´™¡•¹•È™‰¬‡•¡•¼•¿ž« •≥™©à

		// 

		private System.ComponentModel.Container components = null;



		/// <summary>
		/// m_SlpClient is not read here. It is first used by the Load handler, so it can be
		/// assigned anywhere between construction and ShowDialog.
		/// </summary>
		public ReportSelect()

		{

			InitializeComponent();



			// Runs after InitializeComponent so that the controls whose text it changes already
			// exist.
			ResourceManage.ChangeControlText(this.Controls);

		}



		// 

		// ˆ√¡Â™°•Û•ø°º™®…Æ•◊•È•◊•Õ•√©àÌ•€•√•»

		// 

		protected override void Dispose(bool disposing)

		{

			// Only the designer container is released on the managed-dispose path. The base class
			// handles the controls themselves.
			if (disposing)

			{

				if (components != null)

				{

					components.Dispose();

				}

			}

			base.Dispose(disposing);

		}

		

		// 

		// ˆÚ €°¶•–•“™®£•©•¢•Ú•»•È•–™´É¥ˆ⁄™º‚¢ž« ´¡™∞é•ÿ™÷•Û™®™§••Û™‰¡Â¶•ı•Û•»•π™°£™¢?! 

		// ž‚ â•⁄•∞°¢•Û•“•È™—•⁄•âªû¢€™π™º¶¶ßÌ§∫òØòÊ§≥•ı•¹¶À¶²¶™§ﬁ¶·¶Û™‰‡Ï•Ó™¢™Î™™™Ú™–ßÓ™√´π≤½§…™§™ﬁ•π™£™™

		// 

		private void InitializeComponent()

		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportSelect));
            this.panelReport = new System.Windows.Forms.Panel();
            this.panelSalesTranData = new System.Windows.Forms.Panel();
            this.linkSalesTransData = new System.Windows.Forms.LinkLabel();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.panelPluProd = new System.Windows.Forms.Panel();
            this.linkPluProd = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelDeptGroupProd = new System.Windows.Forms.Panel();
            this.linkDeptGroupProd = new System.Windows.Forms.LinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelDailyTotals = new System.Windows.Forms.Panel();
            this.linkDailyTotals = new System.Windows.Forms.LinkLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panelWeeklyTotals = new System.Windows.Forms.Panel();
            this.linkWeeklyTotals = new System.Windows.Forms.LinkLabel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.panelHourlyTotals = new System.Windows.Forms.Panel();
            this.linkHourlyTotals = new System.Windows.Forms.LinkLabel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.panelOperatorTotals = new System.Windows.Forms.Panel();
            this.linkOperatorTotals = new System.Windows.Forms.LinkLabel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.panelScaleTotals = new System.Windows.Forms.Panel();
            this.linkScaleTotals = new System.Windows.Forms.LinkLabel();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.panelTraceabilityProd = new System.Windows.Forms.Panel();
            this.linkTraceabilityProd = new System.Windows.Forms.LinkLabel();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.panelBatchTotal = new System.Windows.Forms.Panel();
            this.linkBatchTotal = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelBatchDaily = new System.Windows.Forms.Panel();
            this.linkBatchDaily = new System.Windows.Forms.LinkLabel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.panelBatchWeekly = new System.Windows.Forms.Panel();
            this.linkBatchWeekly = new System.Windows.Forms.LinkLabel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.panelMarkdownPluTotal = new System.Windows.Forms.Panel();
            this.linkMarkdownPluTotal = new System.Windows.Forms.LinkLabel();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.panelReturnedPluTotal = new System.Windows.Forms.Panel();
            this.linkReturnedPluTotal = new System.Windows.Forms.LinkLabel();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.panelDepositReturnedTotal = new System.Windows.Forms.Panel();
            this.linkDepositReturnedTotal = new System.Windows.Forms.LinkLabel();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.panelVatTotal = new System.Windows.Forms.Panel();
            this.linkVatTotal = new System.Windows.Forms.LinkLabel();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.panelPaidInOut = new System.Windows.Forms.Panel();
            this.linkPaidInOut = new System.Windows.Forms.LinkLabel();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.panelCouponPrice = new System.Windows.Forms.Panel();
            this.linkCouponPrice = new System.Windows.Forms.LinkLabel();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.panelOperatorVoid = new System.Windows.Forms.Panel();
            this.linkOperatorVoid = new System.Windows.Forms.LinkLabel();
            this.pictureBox24 = new System.Windows.Forms.PictureBox();
            this.panelPluVoid = new System.Windows.Forms.Panel();
            this.linkPluVoid = new System.Windows.Forms.LinkLabel();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.panelDrawerOpen = new System.Windows.Forms.Panel();
            this.linkDrawerOpen = new System.Windows.Forms.LinkLabel();
            this.pictureBox26 = new System.Windows.Forms.PictureBox();
            this.panelPluList = new System.Windows.Forms.Panel();
            this.linkPluList = new System.Windows.Forms.LinkLabel();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.panelMessageList = new System.Windows.Forms.Panel();
            this.linkMessageList = new System.Windows.Forms.LinkLabel();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.panelPriceZone = new System.Windows.Forms.Panel();
            this.linkPriceZone = new System.Windows.Forms.LinkLabel();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.panelPluProfit = new System.Windows.Forms.Panel();
            this.linkPluProfit = new System.Windows.Forms.LinkLabel();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.panelImage = new System.Windows.Forms.Panel();
            this.linkImage = new System.Windows.Forms.LinkLabel();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panelReport.SuspendLayout();
            this.panelSalesTranData.SuspendLayout();
            this.panelPluProd.SuspendLayout();
            this.panelDeptGroupProd.SuspendLayout();
            this.panelDailyTotals.SuspendLayout();
            this.panelWeeklyTotals.SuspendLayout();
            this.panelHourlyTotals.SuspendLayout();
            this.panelOperatorTotals.SuspendLayout();
            this.panelScaleTotals.SuspendLayout();
            this.panelTraceabilityProd.SuspendLayout();
            this.panelBatchTotal.SuspendLayout();
            this.panelBatchDaily.SuspendLayout();
            this.panelBatchWeekly.SuspendLayout();
            this.panelMarkdownPluTotal.SuspendLayout();
            this.panelReturnedPluTotal.SuspendLayout();
            this.panelDepositReturnedTotal.SuspendLayout();
            this.panelVatTotal.SuspendLayout();
            this.panelPaidInOut.SuspendLayout();
            this.panelCouponPrice.SuspendLayout();
            this.panelOperatorVoid.SuspendLayout();
            this.panelPluVoid.SuspendLayout();
            this.panelDrawerOpen.SuspendLayout();
            this.panelPluList.SuspendLayout();
            this.panelMessageList.SuspendLayout();
            this.panelPriceZone.SuspendLayout();
            this.panelPluProfit.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReport
            // 
            this.panelReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panelReport.AutoScroll = true;
            this.panelReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelReport.Controls.Add(this.panelSalesTranData);
            this.panelReport.Controls.Add(this.panelPluProd);
            this.panelReport.Controls.Add(this.panelDeptGroupProd);
            this.panelReport.Controls.Add(this.panelDailyTotals);
            this.panelReport.Controls.Add(this.panelWeeklyTotals);
            this.panelReport.Controls.Add(this.panelHourlyTotals);
            this.panelReport.Controls.Add(this.panelOperatorTotals);
            this.panelReport.Controls.Add(this.panelScaleTotals);
            this.panelReport.Controls.Add(this.panelTraceabilityProd);
            this.panelReport.Controls.Add(this.panelBatchTotal);
            this.panelReport.Controls.Add(this.panelBatchDaily);
            this.panelReport.Controls.Add(this.panelBatchWeekly);
            this.panelReport.Controls.Add(this.panelMarkdownPluTotal);
            this.panelReport.Controls.Add(this.panelReturnedPluTotal);
            this.panelReport.Controls.Add(this.panelDepositReturnedTotal);
            this.panelReport.Controls.Add(this.panelVatTotal);
            this.panelReport.Controls.Add(this.panelPaidInOut);
            this.panelReport.Controls.Add(this.panelCouponPrice);
            this.panelReport.Controls.Add(this.panelOperatorVoid);
            this.panelReport.Controls.Add(this.panelPluVoid);
            this.panelReport.Controls.Add(this.panelDrawerOpen);
            this.panelReport.Controls.Add(this.panelPluList);
            this.panelReport.Controls.Add(this.panelMessageList);
            this.panelReport.Controls.Add(this.panelPriceZone);
            this.panelReport.Controls.Add(this.panelPluProfit);
            this.panelReport.Controls.Add(this.panelImage);
            this.panelReport.Location = new System.Drawing.Point(7, 7);
            this.panelReport.Name = "panelReport";
            this.panelReport.Size = new System.Drawing.Size(548, 374);
            this.panelReport.TabIndex = 0;
            this.panelReport.TabStop = true;
            // 
            // panelSalesTranData
            // 
            this.panelSalesTranData.Controls.Add(this.linkSalesTransData);
            this.panelSalesTranData.Controls.Add(this.pictureBox17);
            this.panelSalesTranData.Location = new System.Drawing.Point(293, 156);
            this.panelSalesTranData.Name = "panelSalesTranData";
            this.panelSalesTranData.Size = new System.Drawing.Size(225, 32);
            this.panelSalesTranData.TabIndex = 33;
            // 
            // linkSalesTransData
            // 
            this.linkSalesTransData.Location = new System.Drawing.Point(33, 9);
            this.linkSalesTransData.Name = "linkSalesTransData";
            this.linkSalesTransData.Size = new System.Drawing.Size(184, 19);
            this.linkSalesTransData.TabIndex = 0;
            this.linkSalesTransData.TabStop = true;
            this.linkSalesTransData.Text = "Report24";
            this.linkSalesTransData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSalesTransData_LinkClicked);
            // 
            // pictureBox17
            // 
            this.pictureBox17.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox17.Image")));
            this.pictureBox17.Location = new System.Drawing.Point(0, 0);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(32, 32);
            this.pictureBox17.TabIndex = 16;
            this.pictureBox17.TabStop = false;
            // 
            // panelPluProd
            // 
            this.panelPluProd.Controls.Add(this.linkPluProd);
            this.panelPluProd.Controls.Add(this.pictureBox2);
            this.panelPluProd.Location = new System.Drawing.Point(25, 45);
            this.panelPluProd.Name = "panelPluProd";
            this.panelPluProd.Size = new System.Drawing.Size(225, 31);
            this.panelPluProd.TabIndex = 17;
            // 
            // linkPluProd
            // 
            this.linkPluProd.Location = new System.Drawing.Point(33, 9);
            this.linkPluProd.Name = "linkPluProd";
            this.linkPluProd.Size = new System.Drawing.Size(184, 19);
            this.linkPluProd.TabIndex = 0;
            this.linkPluProd.TabStop = true;
            this.linkPluProd.Text = "Report3";
            this.linkPluProd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPluProd_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 16;
            this.pictureBox2.TabStop = false;
            // 
            // panelDeptGroupProd
            // 
            this.panelDeptGroupProd.Controls.Add(this.linkDeptGroupProd);
            this.panelDeptGroupProd.Controls.Add(this.pictureBox3);
            this.panelDeptGroupProd.Location = new System.Drawing.Point(292, 7);
            this.panelDeptGroupProd.Name = "panelDeptGroupProd";
            this.panelDeptGroupProd.Size = new System.Drawing.Size(225, 32);
            this.panelDeptGroupProd.TabIndex = 18;
            // 
            // linkDeptGroupProd
            // 
            this.linkDeptGroupProd.Location = new System.Drawing.Point(33, 9);
            this.linkDeptGroupProd.Name = "linkDeptGroupProd";
            this.linkDeptGroupProd.Size = new System.Drawing.Size(184, 19);
            this.linkDeptGroupProd.TabIndex = 0;
            this.linkDeptGroupProd.TabStop = true;
            this.linkDeptGroupProd.Text = "Report4";
            this.linkDeptGroupProd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeptGroupProd_LinkClicked);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 16;
            this.pictureBox3.TabStop = false;
            // 
            // panelDailyTotals
            // 
            this.panelDailyTotals.Controls.Add(this.linkDailyTotals);
            this.panelDailyTotals.Controls.Add(this.pictureBox4);
            this.panelDailyTotals.Location = new System.Drawing.Point(292, 45);
            this.panelDailyTotals.Name = "panelDailyTotals";
            this.panelDailyTotals.Size = new System.Drawing.Size(225, 31);
            this.panelDailyTotals.TabIndex = 19;
            // 
            // linkDailyTotals
            // 
            this.linkDailyTotals.Location = new System.Drawing.Point(33, 9);
            this.linkDailyTotals.Name = "linkDailyTotals";
            this.linkDailyTotals.Size = new System.Drawing.Size(184, 19);
            this.linkDailyTotals.TabIndex = 0;
            this.linkDailyTotals.TabStop = true;
            this.linkDailyTotals.Text = "Report6";
            this.linkDailyTotals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportDaily_LinkClicked);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabIndex = 16;
            this.pictureBox4.TabStop = false;
            // 
            // panelWeeklyTotals
            // 
            this.panelWeeklyTotals.Controls.Add(this.linkWeeklyTotals);
            this.panelWeeklyTotals.Controls.Add(this.pictureBox5);
            this.panelWeeklyTotals.Location = new System.Drawing.Point(25, 82);
            this.panelWeeklyTotals.Name = "panelWeeklyTotals";
            this.panelWeeklyTotals.Size = new System.Drawing.Size(225, 31);
            this.panelWeeklyTotals.TabIndex = 20;
            // 
            // linkWeeklyTotals
            // 
            this.linkWeeklyTotals.Location = new System.Drawing.Point(33, 9);
            this.linkWeeklyTotals.Name = "linkWeeklyTotals";
            this.linkWeeklyTotals.Size = new System.Drawing.Size(184, 19);
            this.linkWeeklyTotals.TabIndex = 0;
            this.linkWeeklyTotals.TabStop = true;
            this.linkWeeklyTotals.Text = "Report7";
            this.linkWeeklyTotals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportDaily_LinkClicked);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 16;
            this.pictureBox5.TabStop = false;
            // 
            // panelHourlyTotals
            // 
            this.panelHourlyTotals.Controls.Add(this.linkHourlyTotals);
            this.panelHourlyTotals.Controls.Add(this.pictureBox6);
            this.panelHourlyTotals.Location = new System.Drawing.Point(292, 82);
            this.panelHourlyTotals.Name = "panelHourlyTotals";
            this.panelHourlyTotals.Size = new System.Drawing.Size(225, 31);
            this.panelHourlyTotals.TabIndex = 21;
            // 
            // linkHourlyTotals
            // 
            this.linkHourlyTotals.Location = new System.Drawing.Point(33, 9);
            this.linkHourlyTotals.Name = "linkHourlyTotals";
            this.linkHourlyTotals.Size = new System.Drawing.Size(184, 19);
            this.linkHourlyTotals.TabIndex = 0;
            this.linkHourlyTotals.TabStop = true;
            this.linkHourlyTotals.Text = "Report5";
            this.linkHourlyTotals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportHourly_LinkClicked);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(0, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabIndex = 16;
            this.pictureBox6.TabStop = false;
            // 
            // panelOperatorTotals
            // 
            this.panelOperatorTotals.Controls.Add(this.linkOperatorTotals);
            this.panelOperatorTotals.Controls.Add(this.pictureBox7);
            this.panelOperatorTotals.Location = new System.Drawing.Point(25, 119);
            this.panelOperatorTotals.Name = "panelOperatorTotals";
            this.panelOperatorTotals.Size = new System.Drawing.Size(225, 31);
            this.panelOperatorTotals.TabIndex = 22;
            // 
            // linkOperatorTotals
            // 
            this.linkOperatorTotals.Location = new System.Drawing.Point(33, 9);
            this.linkOperatorTotals.Name = "linkOperatorTotals";
            this.linkOperatorTotals.Size = new System.Drawing.Size(184, 19);
            this.linkOperatorTotals.TabIndex = 0;
            this.linkOperatorTotals.TabStop = true;
            this.linkOperatorTotals.Text = "Report8";
            this.linkOperatorTotals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportHourly_LinkClicked);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(0, 0);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.TabIndex = 16;
            this.pictureBox7.TabStop = false;
            // 
            // panelScaleTotals
            // 
            this.panelScaleTotals.Controls.Add(this.linkScaleTotals);
            this.panelScaleTotals.Controls.Add(this.pictureBox10);
            this.panelScaleTotals.Location = new System.Drawing.Point(25, 230);
            this.panelScaleTotals.Name = "panelScaleTotals";
            this.panelScaleTotals.Size = new System.Drawing.Size(225, 32);
            this.panelScaleTotals.TabIndex = 25;
            // 
            // linkScaleTotals
            // 
            this.linkScaleTotals.Location = new System.Drawing.Point(33, 9);
            this.linkScaleTotals.Name = "linkScaleTotals";
            this.linkScaleTotals.Size = new System.Drawing.Size(184, 19);
            this.linkScaleTotals.TabIndex = 0;
            this.linkScaleTotals.TabStop = true;
            this.linkScaleTotals.Text = "Report10";
            this.linkScaleTotals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportHourly_LinkClicked);
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(0, 0);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(32, 32);
            this.pictureBox10.TabIndex = 16;
            this.pictureBox10.TabStop = false;
            // 
            // panelTraceabilityProd
            // 
            this.panelTraceabilityProd.Controls.Add(this.linkTraceabilityProd);
            this.panelTraceabilityProd.Controls.Add(this.pictureBox16);
            this.panelTraceabilityProd.Location = new System.Drawing.Point(293, 305);
            this.panelTraceabilityProd.Name = "panelTraceabilityProd";
            this.panelTraceabilityProd.Size = new System.Drawing.Size(225, 31);
            this.panelTraceabilityProd.TabIndex = 32;
            // 
            // linkTraceabilityProd
            // 
            this.linkTraceabilityProd.Location = new System.Drawing.Point(33, 9);
            this.linkTraceabilityProd.Name = "linkTraceabilityProd";
            this.linkTraceabilityProd.Size = new System.Drawing.Size(184, 19);
            this.linkTraceabilityProd.TabIndex = 0;
            this.linkTraceabilityProd.TabStop = true;
            this.linkTraceabilityProd.Text = "Report23";
            this.linkTraceabilityProd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTraceabilityProd_LinkClicked);
            // 
            // pictureBox16
            // 
            this.pictureBox16.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox16.Image")));
            this.pictureBox16.Location = new System.Drawing.Point(0, 0);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(32, 32);
            this.pictureBox16.TabIndex = 34;
            this.pictureBox16.TabStop = false;
            // 
            // panelBatchTotal
            // 
            this.panelBatchTotal.Controls.Add(this.linkBatchTotal);
            this.panelBatchTotal.Controls.Add(this.pictureBox1);
            this.panelBatchTotal.Location = new System.Drawing.Point(25, 7);
            this.panelBatchTotal.Name = "panelBatchTotal";
            this.panelBatchTotal.Size = new System.Drawing.Size(225, 32);
            this.panelBatchTotal.TabIndex = 16;
            // 
            // linkBatchTotal
            // 
            this.linkBatchTotal.Location = new System.Drawing.Point(33, 9);
            this.linkBatchTotal.Name = "linkBatchTotal";
            this.linkBatchTotal.Size = new System.Drawing.Size(184, 19);
            this.linkBatchTotal.TabIndex = 0;
            this.linkBatchTotal.TabStop = true;
            this.linkBatchTotal.Text = "Report17";
            this.linkBatchTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportHourly_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // panelBatchDaily
            // 
            this.panelBatchDaily.Controls.Add(this.linkBatchDaily);
            this.panelBatchDaily.Controls.Add(this.pictureBox9);
            this.panelBatchDaily.Location = new System.Drawing.Point(25, 156);
            this.panelBatchDaily.Name = "panelBatchDaily";
            this.panelBatchDaily.Size = new System.Drawing.Size(225, 32);
            this.panelBatchDaily.TabIndex = 24;
            // 
            // linkBatchDaily
            // 
            this.linkBatchDaily.Location = new System.Drawing.Point(33, 9);
            this.linkBatchDaily.Name = "linkBatchDaily";
            this.linkBatchDaily.Size = new System.Drawing.Size(184, 19);
            this.linkBatchDaily.TabIndex = 0;
            this.linkBatchDaily.TabStop = true;
            this.linkBatchDaily.Text = "Report18";
            this.linkBatchDaily.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportDaily_LinkClicked);
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(0, 0);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(32, 32);
            this.pictureBox9.TabIndex = 16;
            this.pictureBox9.TabStop = false;
            // 
            // panelBatchWeekly
            // 
            this.panelBatchWeekly.Controls.Add(this.linkBatchWeekly);
            this.panelBatchWeekly.Controls.Add(this.pictureBox8);
            this.panelBatchWeekly.Location = new System.Drawing.Point(292, 119);
            this.panelBatchWeekly.Name = "panelBatchWeekly";
            this.panelBatchWeekly.Size = new System.Drawing.Size(225, 31);
            this.panelBatchWeekly.TabIndex = 23;
            // 
            // linkBatchWeekly
            // 
            this.linkBatchWeekly.Location = new System.Drawing.Point(33, 9);
            this.linkBatchWeekly.Name = "linkBatchWeekly";
            this.linkBatchWeekly.Size = new System.Drawing.Size(184, 19);
            this.linkBatchWeekly.TabIndex = 0;
            this.linkBatchWeekly.TabStop = true;
            this.linkBatchWeekly.Text = "Report19";
            this.linkBatchWeekly.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportDaily_LinkClicked);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(0, 0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 32);
            this.pictureBox8.TabIndex = 16;
            this.pictureBox8.TabStop = false;
            // 
            // panelMarkdownPluTotal
            // 
            this.panelMarkdownPluTotal.Controls.Add(this.linkMarkdownPluTotal);
            this.panelMarkdownPluTotal.Controls.Add(this.pictureBox18);
            this.panelMarkdownPluTotal.Location = new System.Drawing.Point(27, 305);
            this.panelMarkdownPluTotal.Name = "panelMarkdownPluTotal";
            this.panelMarkdownPluTotal.Size = new System.Drawing.Size(225, 31);
            this.panelMarkdownPluTotal.TabIndex = 17;
            // 
            // linkMarkdownPluTotal
            // 
            this.linkMarkdownPluTotal.Location = new System.Drawing.Point(33, 9);
            this.linkMarkdownPluTotal.Name = "linkMarkdownPluTotal";
            this.linkMarkdownPluTotal.Size = new System.Drawing.Size(184, 19);
            this.linkMarkdownPluTotal.TabIndex = 0;
            this.linkMarkdownPluTotal.TabStop = true;
            this.linkMarkdownPluTotal.Text = "Report26";
            this.linkMarkdownPluTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMarkdownPluTotal_LinkClicked);
            // 
            // pictureBox18
            // 
            this.pictureBox18.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox18.Image")));
            this.pictureBox18.Location = new System.Drawing.Point(0, 0);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new System.Drawing.Size(32, 32);
            this.pictureBox18.TabIndex = 16;
            this.pictureBox18.TabStop = false;
            // 
            // panelReturnedPluTotal
            // 
            this.panelReturnedPluTotal.Controls.Add(this.linkReturnedPluTotal);
            this.panelReturnedPluTotal.Controls.Add(this.pictureBox19);
            this.panelReturnedPluTotal.Location = new System.Drawing.Point(25, 342);
            this.panelReturnedPluTotal.Name = "panelReturnedPluTotal";
            this.panelReturnedPluTotal.Size = new System.Drawing.Size(225, 31);
            this.panelReturnedPluTotal.TabIndex = 34;
            // 
            // linkReturnedPluTotal
            // 
            this.linkReturnedPluTotal.Location = new System.Drawing.Point(33, 9);
            this.linkReturnedPluTotal.Name = "linkReturnedPluTotal";
            this.linkReturnedPluTotal.Size = new System.Drawing.Size(184, 19);
            this.linkReturnedPluTotal.TabIndex = 0;
            this.linkReturnedPluTotal.TabStop = true;
            this.linkReturnedPluTotal.Text = "Report27";
            this.linkReturnedPluTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReturnedPluTotal_LinkClicked);
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox19.Image")));
            this.pictureBox19.Location = new System.Drawing.Point(0, 0);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(32, 32);
            this.pictureBox19.TabIndex = 16;
            this.pictureBox19.TabStop = false;
            // 
            // panelDepositReturnedTotal
            // 
            this.panelDepositReturnedTotal.Controls.Add(this.linkDepositReturnedTotal);
            this.panelDepositReturnedTotal.Controls.Add(this.pictureBox20);
            this.panelDepositReturnedTotal.Location = new System.Drawing.Point(293, 342);
            this.panelDepositReturnedTotal.Name = "panelDepositReturnedTotal";
            this.panelDepositReturnedTotal.Size = new System.Drawing.Size(225, 31);
            this.panelDepositReturnedTotal.TabIndex = 35;
            // 
            // linkDepositReturnedTotal
            // 
            this.linkDepositReturnedTotal.Location = new System.Drawing.Point(33, 9);
            this.linkDepositReturnedTotal.Name = "linkDepositReturnedTotal";
            this.linkDepositReturnedTotal.Size = new System.Drawing.Size(184, 19);
            this.linkDepositReturnedTotal.TabIndex = 0;
            this.linkDepositReturnedTotal.TabStop = true;
            this.linkDepositReturnedTotal.Text = "Report28";
            this.linkDepositReturnedTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDepositReturnedTotal_LinkClicked);
            // 
            // pictureBox20
            // 
            this.pictureBox20.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox20.Image")));
            this.pictureBox20.Location = new System.Drawing.Point(0, 0);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new System.Drawing.Size(32, 32);
            this.pictureBox20.TabIndex = 16;
            this.pictureBox20.TabStop = false;
            // 
            // panelVatTotal
            // 
            this.panelVatTotal.Controls.Add(this.linkVatTotal);
            this.panelVatTotal.Controls.Add(this.pictureBox21);
            this.panelVatTotal.Location = new System.Drawing.Point(25, 379);
            this.panelVatTotal.Name = "panelVatTotal";
            this.panelVatTotal.Size = new System.Drawing.Size(225, 31);
            this.panelVatTotal.TabIndex = 36;
            // 
            // linkVatTotal
            // 
            this.linkVatTotal.Location = new System.Drawing.Point(33, 9);
            this.linkVatTotal.Name = "linkVatTotal";
            this.linkVatTotal.Size = new System.Drawing.Size(184, 19);
            this.linkVatTotal.TabIndex = 0;
            this.linkVatTotal.TabStop = true;
            this.linkVatTotal.Text = "Report29";
            this.linkVatTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkVatTotal_LinkClicked);
            // 
            // pictureBox21
            // 
            this.pictureBox21.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox21.Image")));
            this.pictureBox21.Location = new System.Drawing.Point(0, 0);
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.Size = new System.Drawing.Size(32, 32);
            this.pictureBox21.TabIndex = 16;
            this.pictureBox21.TabStop = false;
            // 
            // panelPaidInOut
            // 
            this.panelPaidInOut.Controls.Add(this.linkPaidInOut);
            this.panelPaidInOut.Controls.Add(this.pictureBox22);
            this.panelPaidInOut.Location = new System.Drawing.Point(293, 379);
            this.panelPaidInOut.Name = "panelPaidInOut";
            this.panelPaidInOut.Size = new System.Drawing.Size(225, 31);
            this.panelPaidInOut.TabIndex = 37;
            // 
            // linkPaidInOut
            // 
            this.linkPaidInOut.Location = new System.Drawing.Point(33, 9);
            this.linkPaidInOut.Name = "linkPaidInOut";
            this.linkPaidInOut.Size = new System.Drawing.Size(184, 19);
            this.linkPaidInOut.TabIndex = 0;
            this.linkPaidInOut.TabStop = true;
            this.linkPaidInOut.Text = "Report30";
            this.linkPaidInOut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPaidInOut_LinkClicked);
            // 
            // pictureBox22
            // 
            this.pictureBox22.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox22.Image")));
            this.pictureBox22.Location = new System.Drawing.Point(0, 0);
            this.pictureBox22.Name = "pictureBox22";
            this.pictureBox22.Size = new System.Drawing.Size(32, 32);
            this.pictureBox22.TabIndex = 16;
            this.pictureBox22.TabStop = false;
            // 
            // panelCouponPrice
            // 
            this.panelCouponPrice.Controls.Add(this.linkCouponPrice);
            this.panelCouponPrice.Controls.Add(this.pictureBox23);
            this.panelCouponPrice.Location = new System.Drawing.Point(25, 416);
            this.panelCouponPrice.Name = "panelCouponPrice";
            this.panelCouponPrice.Size = new System.Drawing.Size(225, 31);
            this.panelCouponPrice.TabIndex = 38;
            // 
            // linkCouponPrice
            // 
            this.linkCouponPrice.Location = new System.Drawing.Point(33, 9);
            this.linkCouponPrice.Name = "linkCouponPrice";
            this.linkCouponPrice.Size = new System.Drawing.Size(184, 19);
            this.linkCouponPrice.TabIndex = 0;
            this.linkCouponPrice.TabStop = true;
            this.linkCouponPrice.Text = "Report31";
            this.linkCouponPrice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCouponPrice_LinkClicked);
            // 
            // pictureBox23
            // 
            this.pictureBox23.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox23.Image")));
            this.pictureBox23.Location = new System.Drawing.Point(0, 0);
            this.pictureBox23.Name = "pictureBox23";
            this.pictureBox23.Size = new System.Drawing.Size(32, 32);
            this.pictureBox23.TabIndex = 34;
            this.pictureBox23.TabStop = false;
            // 
            // panelOperatorVoid
            // 
            this.panelOperatorVoid.Controls.Add(this.linkOperatorVoid);
            this.panelOperatorVoid.Controls.Add(this.pictureBox24);
            this.panelOperatorVoid.Location = new System.Drawing.Point(293, 416);
            this.panelOperatorVoid.Name = "panelOperatorVoid";
            this.panelOperatorVoid.Size = new System.Drawing.Size(225, 31);
            this.panelOperatorVoid.TabIndex = 39;
            // 
            // linkOperatorVoid
            // 
            this.linkOperatorVoid.Location = new System.Drawing.Point(33, 9);
            this.linkOperatorVoid.Name = "linkOperatorVoid";
            this.linkOperatorVoid.Size = new System.Drawing.Size(184, 19);
            this.linkOperatorVoid.TabIndex = 0;
            this.linkOperatorVoid.TabStop = true;
            this.linkOperatorVoid.Text = "Report33";
            this.linkOperatorVoid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOperatorVoid_LinkClicked);
            // 
            // pictureBox24
            // 
            this.pictureBox24.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox24.Image")));
            this.pictureBox24.Location = new System.Drawing.Point(0, 0);
            this.pictureBox24.Name = "pictureBox24";
            this.pictureBox24.Size = new System.Drawing.Size(32, 32);
            this.pictureBox24.TabIndex = 34;
            this.pictureBox24.TabStop = false;
            // 
            // panelPluVoid
            // 
            this.panelPluVoid.Controls.Add(this.linkPluVoid);
            this.panelPluVoid.Controls.Add(this.pictureBox25);
            this.panelPluVoid.Location = new System.Drawing.Point(25, 456);
            this.panelPluVoid.Name = "panelPluVoid";
            this.panelPluVoid.Size = new System.Drawing.Size(225, 31);
            this.panelPluVoid.TabIndex = 40;
            // 
            // linkPluVoid
            // 
            this.linkPluVoid.Location = new System.Drawing.Point(33, 9);
            this.linkPluVoid.Name = "linkPluVoid";
            this.linkPluVoid.Size = new System.Drawing.Size(184, 19);
            this.linkPluVoid.TabIndex = 0;
            this.linkPluVoid.TabStop = true;
            this.linkPluVoid.Text = "Report34";
            this.linkPluVoid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPluVoid_LinkClicked);
            // 
            // pictureBox25
            // 
            this.pictureBox25.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox25.Image")));
            this.pictureBox25.Location = new System.Drawing.Point(0, 0);
            this.pictureBox25.Name = "pictureBox25";
            this.pictureBox25.Size = new System.Drawing.Size(32, 32);
            this.pictureBox25.TabIndex = 34;
            this.pictureBox25.TabStop = false;
            // 
            // panelDrawerOpen
            // 
            this.panelDrawerOpen.Controls.Add(this.linkDrawerOpen);
            this.panelDrawerOpen.Controls.Add(this.pictureBox26);
            this.panelDrawerOpen.Location = new System.Drawing.Point(293, 456);
            this.panelDrawerOpen.Name = "panelDrawerOpen";
            this.panelDrawerOpen.Size = new System.Drawing.Size(225, 31);
            this.panelDrawerOpen.TabIndex = 41;
            // 
            // linkDrawerOpen
            // 
            this.linkDrawerOpen.Location = new System.Drawing.Point(33, 9);
            this.linkDrawerOpen.Name = "linkDrawerOpen";
            this.linkDrawerOpen.Size = new System.Drawing.Size(184, 19);
            this.linkDrawerOpen.TabIndex = 0;
            this.linkDrawerOpen.TabStop = true;
            this.linkDrawerOpen.Text = "Report35";
            this.linkDrawerOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDrawerOpen_LinkClicked);
            // 
            // pictureBox26
            // 
            this.pictureBox26.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox26.Image")));
            this.pictureBox26.Location = new System.Drawing.Point(0, 0);
            this.pictureBox26.Name = "pictureBox26";
            this.pictureBox26.Size = new System.Drawing.Size(32, 32);
            this.pictureBox26.TabIndex = 34;
            this.pictureBox26.TabStop = false;
            // 
            // panelPluList
            // 
            this.panelPluList.Controls.Add(this.linkPluList);
            this.panelPluList.Controls.Add(this.pictureBox11);
            this.panelPluList.Location = new System.Drawing.Point(292, 193);
            this.panelPluList.Name = "panelPluList";
            this.panelPluList.Size = new System.Drawing.Size(225, 32);
            this.panelPluList.TabIndex = 26;
            // 
            // linkPluList
            // 
            this.linkPluList.Location = new System.Drawing.Point(33, 9);
            this.linkPluList.Name = "linkPluList";
            this.linkPluList.Size = new System.Drawing.Size(184, 19);
            this.linkPluList.TabIndex = 0;
            this.linkPluList.TabStop = true;
            this.linkPluList.Text = "Report1";
            this.linkPluList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportPlu_LinkClicked);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
            this.pictureBox11.Location = new System.Drawing.Point(0, 0);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(32, 32);
            this.pictureBox11.TabIndex = 16;
            this.pictureBox11.TabStop = false;
            // 
            // panelMessageList
            // 
            this.panelMessageList.Controls.Add(this.linkMessageList);
            this.panelMessageList.Controls.Add(this.pictureBox12);
            this.panelMessageList.Location = new System.Drawing.Point(25, 267);
            this.panelMessageList.Name = "panelMessageList";
            this.panelMessageList.Size = new System.Drawing.Size(225, 32);
            this.panelMessageList.TabIndex = 0;
            // 
            // linkMessageList
            // 
            this.linkMessageList.Location = new System.Drawing.Point(33, 9);
            this.linkMessageList.Name = "linkMessageList";
            this.linkMessageList.Size = new System.Drawing.Size(184, 19);
            this.linkMessageList.TabIndex = 0;
            this.linkMessageList.TabStop = true;
            this.linkMessageList.Text = "Report2";
            this.linkMessageList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMessageList_LinkClicked);
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12.Image")));
            this.pictureBox12.Location = new System.Drawing.Point(0, 0);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(32, 32);
            this.pictureBox12.TabIndex = 16;
            this.pictureBox12.TabStop = false;
            // 
            // panelPriceZone
            // 
            this.panelPriceZone.Controls.Add(this.linkPriceZone);
            this.panelPriceZone.Controls.Add(this.pictureBox14);
            this.panelPriceZone.Location = new System.Drawing.Point(25, 193);
            this.panelPriceZone.Name = "panelPriceZone";
            this.panelPriceZone.Size = new System.Drawing.Size(225, 32);
            this.panelPriceZone.TabIndex = 29;
            // 
            // linkPriceZone
            // 
            this.linkPriceZone.Location = new System.Drawing.Point(33, 9);
            this.linkPriceZone.Name = "linkPriceZone";
            this.linkPriceZone.Size = new System.Drawing.Size(184, 19);
            this.linkPriceZone.TabIndex = 0;
            this.linkPriceZone.TabStop = true;
            this.linkPriceZone.Text = "Report20";
            this.linkPriceZone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportPlu_LinkClicked);
            // 
            // pictureBox14
            // 
            this.pictureBox14.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox14.Image")));
            this.pictureBox14.Location = new System.Drawing.Point(0, 0);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(32, 32);
            this.pictureBox14.TabIndex = 16;
            this.pictureBox14.TabStop = false;
            // 
            // panelPluProfit
            // 
            this.panelPluProfit.Controls.Add(this.linkPluProfit);
            this.panelPluProfit.Controls.Add(this.pictureBox15);
            this.panelPluProfit.Location = new System.Drawing.Point(292, 267);
            this.panelPluProfit.Name = "panelPluProfit";
            this.panelPluProfit.Size = new System.Drawing.Size(225, 32);
            this.panelPluProfit.TabIndex = 31;
            // 
            // linkPluProfit
            // 
            this.linkPluProfit.Location = new System.Drawing.Point(33, 9);
            this.linkPluProfit.Name = "linkPluProfit";
            this.linkPluProfit.Size = new System.Drawing.Size(184, 19);
            this.linkPluProfit.TabIndex = 0;
            this.linkPluProfit.TabStop = true;
            this.linkPluProfit.Text = "Report21";
            this.linkPluProfit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportPlu_LinkClicked);
            // 
            // pictureBox15
            // 
            this.pictureBox15.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox15.Image")));
            this.pictureBox15.Location = new System.Drawing.Point(0, 0);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(32, 32);
            this.pictureBox15.TabIndex = 16;
            this.pictureBox15.TabStop = false;
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.linkImage);
            this.panelImage.Controls.Add(this.pictureBox13);
            this.panelImage.Location = new System.Drawing.Point(292, 230);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(225, 32);
            this.panelImage.TabIndex = 1;
            // 
            // linkImage
            // 
            this.linkImage.Location = new System.Drawing.Point(33, 9);
            this.linkImage.Name = "linkImage";
            this.linkImage.Size = new System.Drawing.Size(184, 19);
            this.linkImage.TabIndex = 0;
            this.linkImage.TabStop = true;
            this.linkImage.Text = "Report22";
            this.linkImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImage_LinkClicked);
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox13.Image")));
            this.pictureBox13.Location = new System.Drawing.Point(0, 0);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(32, 32);
            this.pictureBox13.TabIndex = 16;
            this.pictureBox13.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(247, 394);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(70, 28);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&Close";
            // 
            // ReportSelect
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(559, 429);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + "\\SLP-V.ico");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report Center";
            this.Load += new System.EventHandler(this.ReportSelect_Load);
            this.panelReport.ResumeLayout(false);
            this.panelSalesTranData.ResumeLayout(false);
            this.panelPluProd.ResumeLayout(false);
            this.panelDeptGroupProd.ResumeLayout(false);
            this.panelDailyTotals.ResumeLayout(false);
            this.panelWeeklyTotals.ResumeLayout(false);
            this.panelHourlyTotals.ResumeLayout(false);
            this.panelOperatorTotals.ResumeLayout(false);
            this.panelScaleTotals.ResumeLayout(false);
            this.panelTraceabilityProd.ResumeLayout(false);
            this.panelBatchTotal.ResumeLayout(false);
            this.panelBatchDaily.ResumeLayout(false);
            this.panelBatchWeekly.ResumeLayout(false);
            this.panelMarkdownPluTotal.ResumeLayout(false);
            this.panelReturnedPluTotal.ResumeLayout(false);
            this.panelDepositReturnedTotal.ResumeLayout(false);
            this.panelVatTotal.ResumeLayout(false);
            this.panelPaidInOut.ResumeLayout(false);
            this.panelCouponPrice.ResumeLayout(false);
            this.panelOperatorVoid.ResumeLayout(false);
            this.panelPluVoid.ResumeLayout(false);
            this.panelDrawerOpen.ResumeLayout(false);
            this.panelPluList.ResumeLayout(false);
            this.panelMessageList.ResumeLayout(false);
            this.panelPriceZone.ResumeLayout(false);
            this.panelPluProfit.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.ResumeLayout(false);

		}



		/// <summary>
		/// Sets the visibility of every report panel from the connected client's supported report
		/// list.
		/// </summary>
		private void RefreshReport()
		{

			// Each link is shown only when the connected system supports its report. This is read
			// once at load.
			panelBatchTotal.Visible = m_SlpClient.IsReportSupported(SlpReportId.BatchTotalsReport);

            // Each line queries the client once. A false result hides the panel, and InitPanel
            // then gives it no grid slot and no tab index.
            panelPluProd.Visible = m_SlpClient.IsReportSupported(SlpReportId.PluProductionReport);

            panelBatchDaily.Visible = m_SlpClient.IsReportSupported(SlpReportId.BatchDailyTotalsReport);

            panelBatchWeekly.Visible = m_SlpClient.IsReportSupported(SlpReportId.BatchWeeklyTotalsReport);

            panelPluList.Visible = m_SlpClient.IsReportSupported(SlpReportId.PluRecordReport);

            panelMessageList.Visible = m_SlpClient.IsReportSupported(SlpReportId.MessageRecordReport);

            panelPriceZone.Visible = m_SlpClient.IsReportSupported(SlpReportId.PriceZoneRecordReport);

            panelPluProfit.Visible = m_SlpClient.IsReportSupported(SlpReportId.PluProfitReport);

            panelHourlyTotals.Visible = m_SlpClient.IsReportSupported(SlpReportId.HourlyTotalsReport);

            panelDailyTotals.Visible = m_SlpClient.IsReportSupported(SlpReportId.DailyTotalsReport);

            panelWeeklyTotals.Visible = m_SlpClient.IsReportSupported(SlpReportId.WeeklyTotalsReport);

            panelOperatorTotals.Visible = m_SlpClient.IsReportSupported(SlpReportId.OperatorTotalsReport);

            panelScaleTotals.Visible = m_SlpClient.IsReportSupported(SlpReportId.ScaleTotalsReport);

            // Because this panel is public, outside code may set its visibility again later, but
            // the layout has already been computed by then.
            panelDeptGroupProd.Visible = m_SlpClient.IsReportSupported(SlpReportId.DeptGroupProductionReport);

            panelImage.Visible = m_SlpClient.IsReportSupported(SlpReportId.ImageRecordReport);

            panelTraceabilityProd.Visible = m_SlpClient.IsReportSupported(SlpReportId.TraceabilityProdReport);

            panelSalesTranData.Visible = m_SlpClient.IsReportSupported(SlpReportId.SalesTransactionDataReport);

            panelMarkdownPluTotal.Visible = m_SlpClient.IsReportSupported(SlpReportId.MarkdownPluTotalReport);

            panelReturnedPluTotal.Visible = m_SlpClient.IsReportSupported(SlpReportId.ReturnedPluTotalReport);

            panelDepositReturnedTotal.Visible = m_SlpClient.IsReportSupported(SlpReportId.DepositReturnedTotalReport);

            panelVatTotal.Visible = m_SlpClient.IsReportSupported(SlpReportId.VatTotalReport);

            panelPaidInOut.Visible = m_SlpClient.IsReportSupported(SlpReportId.PaidInOutReport);

            panelCouponPrice.Visible = m_SlpClient.IsReportSupported(SlpReportId.CouponPriceReport);

            panelOperatorVoid.Visible = m_SlpClient.IsReportSupported(SlpReportId.OperatorVoidTotalReport);

            panelPluVoid.Visible = m_SlpClient.IsReportSupported(SlpReportId.PluVoidTotalReport);

            // All 26 panels in panelReport are assigned in this method. A panel added in the
            // designer without a line here stays visible whatever the client supports.
            panelDrawerOpen.Visible = m_SlpClient.IsReportSupported(SlpReportId.DrawerReport);
		}

		/// <summary>
		/// Order matters here: set visibility first, then the layout and size, then the position,
		/// then the report log.
		/// </summary>
		private void ReportSelect_Load(object sender, System.EventArgs e)
		{
			// Must run before InitPanel, which lays out only the panels that are visible.
			RefreshReport();
			// InitPanel changes ClientSize, so the Height test below measures the packed dialog
			// rather than its designer size.
			InitPanel();
			// A dialog taller than 400 is moved near the top of the screen instead of staying
			// centred.
			if (this.Height > 400)
			{
				// Top is in screen coordinates for this top-level form, so the dialog's top edge
				// sits 20 px below the top of the screen.
				this.Top = 20;
			}
            
            // ãLò^ä«óùÉNÉâÉXÇÃèâä˙âª
            ReportLogControl r_l_c = ReportLogControl.GetInstance();
            // The shared log control needs the client before Initialize is called.
            r_l_c.MySlpClient = this.m_SlpClient;
            // The log control is a single shared instance, so each load of this dialog
            // reinitialises it with this dialog's client.
            r_l_c.Initialize();
		}



		/// <summary>
		/// Opens the PLU production report. The logged name is the clicked link's text, which may
		/// already have been replaced by ChangeControlText in the constructor.
		/// </summary>
		private void linkPluProd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Constructing the form is inside the try too, so a failing constructor is also
			// reported as a generic error.
			try
			{
				PluProdForm form = new PluProdForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				// Assigned before ShowDialog so that the report form already has the client when
				// it loads.
				form.m_SlpClient = this.m_SlpClient;

				// Blocks until the report window closes. Only one report window can be open from
				// this dialog at a time.
				form.ShowDialog();
			}
			catch(Exception ex)
			{
				// A failure while creating or showing the report window is logged and shown as a
				// generic error. This dialog stays open.
				SlpClient.m_EventLog.LogException(ex);
				// Any exception type ends in this same message, so the user sees no detail; the
				// specifics go only to the event log.
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Unlike the handlers that read the link text, this one takes the logged report name from
		/// a resource string.
		/// </summary>
		private void linkDeptGroupProd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				DeptGroupForm form = new DeptGroupForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ResourceManage.GetString("DepartmentGroupTotalsReport");


				form.m_SlpClient = this.m_SlpClient;

				// Returns only after the department group report window is closed.
				form.ShowDialog();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Serves the daily, weekly, batch daily and batch weekly links. All four open the same
		/// date-based totals form and differ only in m_Type.
		/// </summary>
		private void linkReportDaily_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				DailyTotalForm form = new DailyTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

                // One handler serves four links and tells them apart by the sender's identity. If
                // the sender matches none of them, m_Type keeps the form's own default.
                if (sender == linkDailyTotals)
				{
					form.m_Type = RptDateType.Daily;
				}
				else if (sender == linkWeeklyTotals)
				{
					form.m_Type = RptDateType.Weekly;
				}
				else if (sender == linkBatchDaily)
				{
					form.m_Type = RptDateType.BatchDaily;
				}
				else if (sender == linkBatchWeekly)
				{
					form.m_Type = RptDateType.BatchWeekly;
				}

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Besides the client, this handler also fetches the general setup from the client and
		/// passes it to the form before showing it.
		/// </summary>
		private void linkReportHourly_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				HourlyTotalForm form = new HourlyTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

                // Shared by the hourly, scale, operator and batch total links. A new link wired
                // here needs its own branch, or m_Type stays at the form's default.
                if (sender == linkHourlyTotals)
				{
					form.m_Type = RptProdType.Hourly;
				}
				else if (sender == linkScaleTotals)
				{
					form.m_Type = RptProdType.Scale;
				}
				else if (sender == linkOperatorTotals)
				{
					form.m_Type = RptProdType.Operator;
				}
				else if (sender == linkBatchTotal)
				{
					form.m_Type = RptProdType.BatchProd;
				}

                form.m_SlpClient = this.m_SlpClient;
                // The setup comes back through an out parameter typed as object.
                object general;
                this.m_SlpClient.GetSetupObject(SlpSetupType.GENERAL, false, out general);
                // A returned object of another type makes this cast throw, which the catch below
                // reports like any other failure. A null result is passed on as null.
                form.m_GeneralSetup = (SlpGeneralSetup)general;

				form.ShowDialog();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// This handler does not set ReportName on the log control, and the links it serves are
		/// told apart only by m_Type.
		/// </summary>
		private void linkReportPlu_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				PluForm form = new PluForm();

                // Shared by the PLU list, price zone and PLU profit links. It picks the list type
                // from the sender.
                if (sender == linkPluList)
				{
					form.m_Type = RptPluType.PLU;
				}
				else if (sender == linkPriceZone)
				{
					form.m_Type = RptPluType.PriceZone;
				}
				else if (sender == linkPluProfit)
				{
					form.m_Type = RptPluType.Profit;
				}

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}



		/// <summary>
		/// Opens the message list report with just the client. No type is set and no report name is
		/// recorded.
		/// </summary>
		private void linkMessageList_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				MsgListForm form = new MsgListForm();

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the image report with just the client. No type is set and no report name is
		/// recorded.
		/// </summary>
		private void linkImage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				ImageForm form = new ImageForm();

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Arranges the visible report panels in two columns and sizes the dialog to fit them.
		/// </summary>
		private void InitPanel()
		{
			try
			{
				// Tracks the grid slot of the panel most recently placed. After the loop it holds
				// the last visible panel's row, which sets the dialog height.
				int rows = 0;
				int columns = 0;
				int count = 0;

				// Panels are 31 or 32 px tall, so a 50 px row step leaves a gap of about 18 px
				// between rows.
				int rowInterval = 50;
				// This starting value is not used for placement; the loop replaces it with the
				// panel width plus 40 before each use.
				int colInterval = 300;

				// Panels are placed in the order they were added to panelReport, not by their
				// designer Locations, which this loop overwrites. Changing the Controls.Add order
				// in InitializeComponent changes the order of the links.
				foreach (Control cl in this.panelReport.Controls)
				{
                    // Only child panels count. Other controls inside panelReport would not be
                    // positioned.
                    if (cl != null && cl is Panel && ((Panel)cl).Visible)
					{
						// count is 1-based, so the first visible panel is count 1 and lands in
						// column 1, row 1.
						count++;

						// Odd-numbered visible panels go in the left column and even-numbered ones
						// in the right. For example, the 5th visible panel gets column 1 and row
						// 3, at (30, 120).
						columns = (count % 2 == 0) ? 2 : 1;
						// This is count / 2 rounded up. Count 3 gives 3 / 2 + 1 = 2, and count 4
						// gives 4 / 2 = 2, so both share row 2.
						rows = (count % 2 == 0) ? count / 2 : count / 2 + 1;

						// All panels are 225 wide, so the step is 265 and the right column starts
						// at x = 295.
						colInterval = cl.Width + 40;
						// Worked case: the 4th visible panel has columns 2 and rows 2, giving (30
						// + 265, 20 + 50) = (295, 70).
						cl.Location = new Point(30 + (columns - 1) * colInterval, 20 + (rows - 1) * rowInterval);

						// Makes each visible panel reachable by Tab in the order it was laid out.
						cl.TabStop = true;
						// The tab order follows the layout, so hidden panels leave no gaps in it.
						cl.TabIndex = count;
					}
				}

				// After the loop, rows holds the row of the last visible panel, which is the
				// highest row. Five visible panels give 3 rows and a client height of 100 + 150 =
				// 250. With none visible, rows stays 0 and the height is 100. The width is kept as
				// designed.
				this.ClientSize = new Size(this.ClientSize.Width, 100 + rows * rowInterval);
				// Centres the close button and keeps it 15 px above the bottom of the resized
				// client area.
				buttonOK.Location = new Point((this.ClientSize.Width - buttonOK.Width) / 2,  this.ClientSize.Height - buttonOK.Height - 15);
			}
			catch (Exception ex1)
			{
				// Any exception during layout is caught here and not shown or logged. Panels
				// placed before it keep their new positions, and the dialog still opens.
				string s1 = ex1.Message;
			}
		}

		/// <summary>
		/// Opens the traceability production report, following the same create, log name, assign
		/// client and show-modal steps as the PLU production handler.
		/// </summary>
		private void linkTraceabilityProd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				TraceabilityProdForm form = new TraceabilityProdForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the sales transaction data report. Its panel is shown only when the client
		/// supports SalesTransactionDataReport.
		/// </summary>
		private void linkSalesTransData_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				SalesTransactionDataForm form = new SalesTransactionDataForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the markdown PLU total report. The logged name is the link text after any
		/// replacement made in the constructor.
		/// </summary>
		private void linkMarkdownPluTotal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				MarkdownPluTotalForm form = new MarkdownPluTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the returned PLU total report. Each click builds a new form instance, so nothing
		/// carries over between openings in this dialog.
		/// </summary>
		private void linkReturnedPluTotal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				ReturnedPluTotalForm form = new ReturnedPluTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the deposit returned total report for the shared client.
		/// </summary>
		private void linkDepositReturnedTotal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				DepositReturnedTotalForm form = new DepositReturnedTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the VAT total report. Its panel visibility comes from the VatTotalReport support
		/// check.
		/// </summary>
		private void linkVatTotal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				VatTotalForm form = new VatTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the paid in/out report. An exception here is logged and leaves this dialog open.
		/// </summary>
		private void linkPaidInOut_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				PaidInOutForm form = new PaidInOutForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the coupon price report for the shared client.
		/// </summary>
		private void linkCouponPrice_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				CouponPriceForm form = new CouponPriceForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the operator void total report. Its panel visibility comes from
		/// OperatorVoidTotalReport.
		/// </summary>
		private void linkOperatorVoid_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				OperatorVoidTotalForm form = new OperatorVoidTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the PLU void total report. Its panel visibility comes from PluVoidTotalReport.
		/// </summary>
		private void linkPluVoid_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				PluVoidTotalForm form = new PluVoidTotalForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}

		/// <summary>
		/// Opens the report behind the drawer-open link, whose panel visibility comes from the
		/// DrawerReport support check.
		/// </summary>
		private void linkDrawerOpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				DrawerReportForm form = new DrawerReportForm();

                // ãLò^ä«óùÉNÉâÉXÇ…É^ÉCÉgÉãÇì¸ÇÍÇÈÅB
                ReportLogControl.GetInstance().ReportName = ((LinkLabel)sender).Text;

				form.m_SlpClient = this.m_SlpClient;

				form.ShowDialog();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_OPERATION);
			}
		}
	}
}

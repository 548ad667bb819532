/*
 * A form for editing the price and sales mode of one PLU record and of up to four linked price
 * master records, moving through a list of item summaries. Load reads the field definitions.
 * RefreshFromDb then reads the main row and the four price master tables, and RefreshDisplay fills
 * five slots and keeps each shown value in the control's Tag. Prev, Next, Select and Save all call
 * SaveIfModified first, which compares the slots with those Tags, rewrites the changed rows and
 * informs the scales. The public fields are only read from Load onward, so they must hold the
 * client, the tables, the list and the start index before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	public class PriceChangeEmz : FormEx 
	{
		/// <summary>
		/// Client used for scale requests and for the PLU picker. Its PluSummary list is replaced
		/// from here after Select and set to null when the form closes.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Main PLU table. Its row feeds slot 0, and its MinRecNo and MaxRecNo bound the PLU number
		/// box.
		/// </summary>
		public SlpDbTable m_tablePlus;
		/// <summary>
		/// Price master tables. Table i always maps to screen slot i + 1, because slot 0 belongs to
		/// m_tablePlus.
		/// </summary>
		public SlpDbTable[] m_aTablePriceMaster = new SlpDbTable[4];
		/// <summary>
		/// Index into m_aPluSummary of the shown item. RefreshFromDb sets it only after a
		/// successful read, and RefreshDisplay does nothing while it is out of range.
		/// </summary>
		public int m_nCurrentIdx;
		/// <summary>
		/// List of SlpApp.PluSummary entries that Prev and Next step through. A successful refresh
		/// overwrites the entries' values with database values.
		/// </summary>
		public ArrayList m_aPluSummary = new ArrayList();
		public long m_nCurrentPluNo;

		/// <summary>
		/// Definitions of the PRICE and UNIT_TYPE fields, read in Load. When either is null, the
		/// code skips formatting and combo handling for it.
		/// </summary>
		private SlpField m_fieldPrice = null;
		private SlpField m_fieldSaleMode = null;
		/// <summary>
		/// Rows read per price master by RefreshFromDb. RefreshDisplay treats a null or empty table
		/// as an unlinked master.
		/// </summary>
		private DataTable[] m_aDataTablePriceMaster = new DataTable[4];
		/// <summary>
		/// The slot arrays are filled in the constructor. Index 0 is the main price and indexes 1
		/// to 4 are price masters 1 to 4.
		/// </summary>
		private NumTextBoxCtrl[] m_aNumTextPrice = new NumTextBoxCtrl[5];
		private ComboBoxEx[] m_aComboSalesMode = new ComboBoxEx[5];
		private LabelTitleEx[] m_aLabelOldPrice = new LabelTitleEx[5];
		/// <summary>
		/// Set once in Load. It decides whether sales mode combos are editable and whether
		/// UNIT_TYPE is compared and written.
		/// </summary>
		private bool m_bUseSalesMode = false;

		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private ButtonEx buttonNext;
		private NumTextBoxCtrl numTextPluNo;
		private ButtonEx buttonPrev;
		private LabelTitleEx labelDescription;
		private LabelTitleEx label6;
		private ButtonEx buttonSelect;
		private LabelTitleEx label2;
		private LabelTitleEx labelSaleMode;
		private LabelTitleEx label4;
		private NumTextBoxCtrl numTextPrice1;
		private LabelTitleEx label1;
		private NumTextBoxCtrl numTextPrice2;
		private LabelTitleEx label3;
		private NumTextBoxCtrl numTextPrice3;
		private LabelTitleEx label5;
		private NumTextBoxCtrl numTextPrice4;
		private NumTextBoxCtrl numTextPrice5;
		private LabelTitleEx label7;
		private ComboBoxEx comboSalesMode1;
		private ComboBoxEx comboSalesMode2;
		private ComboBoxEx comboSalesMode3;
		private ComboBoxEx comboSalesMode4;
		private ComboBoxEx comboSalesMode5;
		private LabelTitleEx label8;
		private LabelTitleEx labelOldPrice1;
		private LabelTitleEx labelOldPrice2;
		private LabelTitleEx labelOldPrice3;
		private LabelTitleEx labelOldPrice4;
		private LabelTitleEx labelOldPrice5;
		private System.ComponentModel.Container components = null;

		public PriceChangeEmz()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because the controls must exist before their texts
			// can be swapped for resource strings.
			ResourceManage.ChangeControlText(this.Controls);

			// These arrays let the loops in Load, RefreshDisplay and SaveIfModified address the
			// designer controls by slot number.
			m_aNumTextPrice[0] = numTextPrice1;
			m_aNumTextPrice[1] = numTextPrice2;
			m_aNumTextPrice[2] = numTextPrice3;
			m_aNumTextPrice[3] = numTextPrice4;
			m_aNumTextPrice[4] = numTextPrice5;
			m_aComboSalesMode[0] = comboSalesMode1;
			m_aComboSalesMode[1] = comboSalesMode2;
			m_aComboSalesMode[2] = comboSalesMode3;
			m_aComboSalesMode[3] = comboSalesMode4;
			m_aComboSalesMode[4] = comboSalesMode5;
			m_aLabelOldPrice[0] = labelOldPrice1;
			m_aLabelOldPrice[1] = labelOldPrice2;
			m_aLabelOldPrice[2] = labelOldPrice3;
			m_aLabelOldPrice[3] = labelOldPrice4;
			m_aLabelOldPrice[4] = labelOldPrice5;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. AcceptButton is buttonSelect, so Enter opens the picker rather than
		/// saving. buttonOK carries DialogResult.OK, and buttonCancel is the CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceChangeEmz));
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.buttonNext = new ButtonEx();
			this.buttonPrev = new ButtonEx();
			this.labelDescription = new LabelTitleEx();
			this.label6 = new LabelTitleEx();
			this.buttonSelect = new ButtonEx();
			this.label2 = new LabelTitleEx();
			this.labelSaleMode = new LabelTitleEx();
			this.label4 = new LabelTitleEx();
			this.comboSalesMode1 = new ComboBoxEx();
			this.label1 = new LabelTitleEx();
			this.comboSalesMode2 = new ComboBoxEx();
			this.comboSalesMode3 = new ComboBoxEx();
			this.label3 = new LabelTitleEx();
			this.comboSalesMode4 = new ComboBoxEx();
			this.label5 = new LabelTitleEx();
			this.label7 = new LabelTitleEx();
			this.comboSalesMode5 = new ComboBoxEx();
			this.label8 = new LabelTitleEx();
			this.labelOldPrice1 = new LabelTitleEx();
			this.labelOldPrice2 = new LabelTitleEx();
			this.labelOldPrice3 = new LabelTitleEx();
			this.labelOldPrice4 = new LabelTitleEx();
			this.labelOldPrice5 = new LabelTitleEx();
			this.numTextPrice1 = new NumTextBoxCtrl();
			this.numTextPluNo = new NumTextBoxCtrl();
			this.numTextPrice2 = new NumTextBoxCtrl();
			this.numTextPrice3 = new NumTextBoxCtrl();
			this.numTextPrice4 = new NumTextBoxCtrl();
			this.numTextPrice5 = new NumTextBoxCtrl();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(8, 5);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Close;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(370, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "&Close";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonNext
			// 
			this.buttonNext.BackImage = null;
			this.buttonNext.ButtonType = ButtonEx.ButtonTypes.Next;
			this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(144, 5);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(62, 30);
			this.buttonNext.TabIndex = 3;
			this.buttonNext.Text = "&Next";
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.BackImage = null;
			this.buttonPrev.ButtonType = ButtonEx.ButtonTypes.Prev;
			this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
			this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPrev.Location = new System.Drawing.Point(76, 5);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(62, 30);
			this.buttonPrev.TabIndex = 2;
			this.buttonPrev.Text = "&Prev.";
			this.buttonPrev.UseVisualStyleBackColor = false;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// labelDescription
			// 
			this.labelDescription.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDescription.Location = new System.Drawing.Point(163, 52);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(234, 17);
			this.labelDescription.TabIndex = 21;
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(8, 55);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(77, 19);
			this.label6.TabIndex = 22;
			this.label6.Text = "PLU No";
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = ButtonEx.ButtonTypes.Find;
			this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(212, 5);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 1;
			this.buttonSelect.Text = "&Select";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(8, 119);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 19);
			this.label2.TabIndex = 29;
			this.label2.Text = "Price Master #1";
			// 
			// labelSaleMode
			// 
			this.labelSaleMode.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSaleMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSaleMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSaleMode.Location = new System.Drawing.Point(147, 89);
			this.labelSaleMode.Name = "labelSaleMode";
			this.labelSaleMode.Size = new System.Drawing.Size(110, 18);
			this.labelSaleMode.TabIndex = 28;
			this.labelSaleMode.Text = "Sales Mode";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(260, 89);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(57, 18);
			this.label4.TabIndex = 27;
			this.label4.Text = "Price";
			// 
			// comboSalesMode1
			// 
			this.comboSalesMode1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboSalesMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSalesMode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboSalesMode1.ItemHeight = 15;
			this.comboSalesMode1.Location = new System.Drawing.Point(142, 117);
			this.comboSalesMode1.Name = "comboSalesMode1";
			this.comboSalesMode1.Size = new System.Drawing.Size(87, 21);
			this.comboSalesMode1.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 18);
			this.label1.TabIndex = 29;
			this.label1.Text = "Price Master #2";
			// 
			// comboSalesMode2
			// 
			this.comboSalesMode2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboSalesMode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSalesMode2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboSalesMode2.ItemHeight = 15;
			this.comboSalesMode2.Location = new System.Drawing.Point(142, 149);
			this.comboSalesMode2.Name = "comboSalesMode2";
			this.comboSalesMode2.Size = new System.Drawing.Size(87, 21);
			this.comboSalesMode2.TabIndex = 6;
			// 
			// comboSalesMode3
			// 
			this.comboSalesMode3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboSalesMode3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSalesMode3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboSalesMode3.ItemHeight = 15;
			this.comboSalesMode3.Location = new System.Drawing.Point(142, 181);
			this.comboSalesMode3.Name = "comboSalesMode3";
			this.comboSalesMode3.Size = new System.Drawing.Size(87, 21);
			this.comboSalesMode3.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(8, 183);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 19);
			this.label3.TabIndex = 29;
			this.label3.Text = "Price Master #3";
			// 
			// comboSalesMode4
			// 
			this.comboSalesMode4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboSalesMode4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSalesMode4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboSalesMode4.ItemHeight = 15;
			this.comboSalesMode4.Location = new System.Drawing.Point(142, 213);
			this.comboSalesMode4.Name = "comboSalesMode4";
			this.comboSalesMode4.Size = new System.Drawing.Size(87, 21);
			this.comboSalesMode4.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(8, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 19);
			this.label5.TabIndex = 29;
			this.label5.Text = "Price Master #4";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(8, 249);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 18);
			this.label7.TabIndex = 29;
			this.label7.Text = "Price Master #5";
			// 
			// comboSalesMode5
			// 
			this.comboSalesMode5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboSalesMode5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSalesMode5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboSalesMode5.ItemHeight = 15;
			this.comboSalesMode5.Location = new System.Drawing.Point(142, 246);
			this.comboSalesMode5.Name = "comboSalesMode5";
			this.comboSalesMode5.Size = new System.Drawing.Size(87, 21);
			this.comboSalesMode5.TabIndex = 12;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(340, 89);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(94, 17);
			this.label8.TabIndex = 27;
			this.label8.Text = "Old Price";
			// 
			// labelOldPrice1
			// 
			this.labelOldPrice1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelOldPrice1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelOldPrice1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelOldPrice1.Location = new System.Drawing.Point(321, 117);
			this.labelOldPrice1.Name = "labelOldPrice1";
			this.labelOldPrice1.Size = new System.Drawing.Size(74, 18);
			this.labelOldPrice1.TabIndex = 27;
			this.labelOldPrice1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelOldPrice2
			// 
			this.labelOldPrice2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelOldPrice2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelOldPrice2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelOldPrice2.Location = new System.Drawing.Point(321, 149);
			this.labelOldPrice2.Name = "labelOldPrice2";
			this.labelOldPrice2.Size = new System.Drawing.Size(74, 18);
			this.labelOldPrice2.TabIndex = 27;
			this.labelOldPrice2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelOldPrice3
			// 
			this.labelOldPrice3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelOldPrice3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelOldPrice3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelOldPrice3.Location = new System.Drawing.Point(321, 181);
			this.labelOldPrice3.Name = "labelOldPrice3";
			this.labelOldPrice3.Size = new System.Drawing.Size(74, 19);
			this.labelOldPrice3.TabIndex = 27;
			this.labelOldPrice3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelOldPrice4
			// 
			this.labelOldPrice4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelOldPrice4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelOldPrice4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelOldPrice4.Location = new System.Drawing.Point(321, 213);
			this.labelOldPrice4.Name = "labelOldPrice4";
			this.labelOldPrice4.Size = new System.Drawing.Size(74, 19);
			this.labelOldPrice4.TabIndex = 27;
			this.labelOldPrice4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelOldPrice5
			// 
			this.labelOldPrice5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelOldPrice5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelOldPrice5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelOldPrice5.Location = new System.Drawing.Point(321, 246);
			this.labelOldPrice5.Name = "labelOldPrice5";
			this.labelOldPrice5.Size = new System.Drawing.Size(74, 18);
			this.labelOldPrice5.TabIndex = 27;
			this.labelOldPrice5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numTextPrice1
			// 
			this.numTextPrice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPrice1.Location = new System.Drawing.Point(253, 117);
			this.numTextPrice1.Name = "numTextPrice1";
			this.numTextPrice1.Size = new System.Drawing.Size(56, 22);
			this.numTextPrice1.TabIndex = 5;
			// 
			// numTextPluNo
			// 
			this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPluNo.Location = new System.Drawing.Point(105, 52);
			this.numTextPluNo.Name = "numTextPluNo";
			this.numTextPluNo.Size = new System.Drawing.Size(52, 22);
			this.numTextPluNo.TabIndex = 0;
			// 
			// numTextPrice2
			// 
			this.numTextPrice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPrice2.Location = new System.Drawing.Point(253, 149);
			this.numTextPrice2.Name = "numTextPrice2";
			this.numTextPrice2.Size = new System.Drawing.Size(56, 22);
			this.numTextPrice2.TabIndex = 7;
			// 
			// numTextPrice3
			// 
			this.numTextPrice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPrice3.Location = new System.Drawing.Point(253, 181);
			this.numTextPrice3.Name = "numTextPrice3";
			this.numTextPrice3.Size = new System.Drawing.Size(56, 22);
			this.numTextPrice3.TabIndex = 9;
			// 
			// numTextPrice4
			// 
			this.numTextPrice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPrice4.Location = new System.Drawing.Point(253, 213);
			this.numTextPrice4.Name = "numTextPrice4";
			this.numTextPrice4.Size = new System.Drawing.Size(56, 22);
			this.numTextPrice4.TabIndex = 11;
			// 
			// numTextPrice5
			// 
			this.numTextPrice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPrice5.Location = new System.Drawing.Point(253, 246);
			this.numTextPrice5.Name = "numTextPrice5";
			this.numTextPrice5.Size = new System.Drawing.Size(56, 22);
			this.numTextPrice5.TabIndex = 13;
			// 
			// PriceChangeEmz
			// 
			this.AcceptButton = this.buttonSelect;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(440, 365);
			this.Controls.Add(this.numTextPrice1);
			this.Controls.Add(this.comboSalesMode1);
			this.Controls.Add(this.comboSalesMode2);
			this.Controls.Add(this.comboSalesMode3);
			this.Controls.Add(this.comboSalesMode4);
			this.Controls.Add(this.comboSalesMode5);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.numTextPluNo);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelSaleMode);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numTextPrice2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numTextPrice3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numTextPrice4);
			this.Controls.Add(this.numTextPrice5);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.labelOldPrice1);
			this.Controls.Add(this.labelOldPrice2);
			this.Controls.Add(this.labelOldPrice3);
			this.Controls.Add(this.labelOldPrice4);
			this.Controls.Add(this.labelOldPrice5);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PriceChangeEmz";
			this.ShowInTaskbar = false;
			this.Text = "Price Change";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PriceChangeEmz_FormClosing);
			this.Load += new System.EventHandler(this.PriceChangeEmz_Load);
			this.Shown += new System.EventHandler(this.PriceChangeEmz_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes the current item back only when a price or sales mode differs from the baseline
		/// kept in each control's Tag. Slot 0 is the main price and slots 1 to 4 are price masters
		/// 1 to 4.
		/// </summary>
		private void SaveIfModified()
		{
			int i;
			bool bModified = false;
			bool[] bModStatus = new bool[5];
			bool bSalesModeModified = false;
			// The item is taken from m_nCurrentIdx, so this must run before any navigation changes
			// that index.
			SlpApp.PluSummary summary = (SlpApp.PluSummary)m_aPluSummary[m_nCurrentIdx];
			long[] nNumValue = new long[5];

			for (i = 0; i < 5; i++) {
				bModStatus[i] = false;
				// A disabled slot is an unlinked price master. It gets -1 so it is never compared
				// and never written.
				if (m_aNumTextPrice[i].Enabled) {
					nNumValue[i] = m_aNumTextPrice[i].NumValue;
					// Tag holds a boxed int set by RefreshDisplay. For example, a Tag of 250 and a
					// box value of 275 flag the slot as modified.
					if (nNumValue[i] != (int)m_aNumTextPrice[i].Tag) {
						bModified = true;
						bModStatus[i] = true;
					}
				}
				else {
					nNumValue[i] = -1;
				}
			}

			// Entries for disabled combos stay 0 and are only written for slots that are rewritten
			// anyway.
			byte[] nSalesMode = new byte[5];
			if (m_bUseSalesMode) {
				for (i = 0; i < 5; i++) {
					if (m_aComboSalesMode[i].Enabled) {
						nSalesMode[i] = (byte)m_fieldSaleMode.GetComboBoxFieldValue(m_aComboSalesMode[i]);
						// Tag holds a byte here, matching the (byte) cast stored by RefreshDisplay
						// and by the save code below.
						if (nSalesMode[i] != (byte)m_aComboSalesMode[i].Tag) {
							bModified = true;
							bModStatus[i] = true;
							bSalesModeModified = true;
						}
					}
				}
			}

			// Nothing is written unless slot 0 is enabled, even if a linked price master changed.
			if (!bModified || nNumValue[0] < 0) {
				return;
			}

			SlpErrCode sec;
			DataTable aDataTable;
			// The row is read again, so the write goes to the current database row and not to a
			// cached copy.
			sec = m_tablePlus.Get(summary.m_nPluNo, out aDataTable);
			if (sec != SlpErrCode.ERR_OK) {
				return;
			}
			// The item was removed after it was shown. No row is written and the scales are not
			// told.
			if (aDataTable.Rows.Count == 0) {
				MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), SlpApp.theApp.sSoftName);
				return;
			}

			// The main record is rewritten whenever any slot changed, even when only a price
			// master was edited. The Tags take the written values, so the next comparison sees
			// them as unchanged.
			m_tablePlus.SetValue(aDataTable.Rows[0], (int)SlpPluField.PRICE, (decimal)nNumValue[0]);
			// The cached summary gets the new price too, so the list matches the database without
			// another read.
			summary.m_nPrice = nNumValue[0];
			m_aNumTextPrice[0].Tag = (int)nNumValue[0];
			if (m_bUseSalesMode) {
				m_tablePlus.SetValue(aDataTable.Rows[0], (int)SlpPluField.UNIT_TYPE, (int)nSalesMode[0]);
				summary.m_nSalesMode = nSalesMode[0];
				m_aComboSalesMode[0].Tag = nSalesMode[0];
			}
			m_tablePlus.Update(aDataTable);

			// Only the price masters flagged in bModStatus are touched. If a read fails or a row
			// is missing, the loop returns early. The main record and any earlier masters stay
			// written, and nothing is sent to the scales.
			for (i = 0; i < 4; i++) {
				// Master i corresponds to flag i + 1, which gives the same offset as the screen
				// slots.
				if (!bModStatus[i + 1]) {
					continue;
				}
				sec = m_aTablePriceMaster[i].Get(summary.m_nPluNo, out aDataTable);
				if (sec != SlpErrCode.ERR_OK) {
					return;
				}
				if (aDataTable.Rows.Count == 0) {
					MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), SlpApp.theApp.sSoftName);
					return;
				}
				m_aTablePriceMaster[i].SetValue(aDataTable.Rows[0], (int)SlpPluField.PRICE, (decimal)nNumValue[i + 1]);
				m_aNumTextPrice[i + 1].Tag = (int)nNumValue[i + 1];
				if (m_bUseSalesMode) {
					m_aTablePriceMaster[i].SetValue(aDataTable.Rows[0], (int)SlpPluField.UNIT_TYPE, (int)nSalesMode[i + 1]);
					m_aComboSalesMode[i + 1].Tag = nSalesMode[i + 1];
				}
				m_aTablePriceMaster[i].Update(aDataTable);
			}

			// A sales mode change sends a full PLU save to the scales. A price-only change uses
			// the lighter price change call.
			if (bSalesModeModified) {
				int nAccepted;
				ArrayList aScaleCmd = new ArrayList();
				aScaleCmd.Add(new SlpScaleCmd(SlpScaleOp.PLU_SAVE, m_tablePlus.m_nTableIdx, summary.m_nPluNo, summary.m_nPluNo));
				// Every changed slot is covered by this one request for the main PLU number. The
				// accepted count is not used here.
				m_SlpClient.RequestScaleOp(null, aScaleCmd, out nAccepted);
			}
			else {
				m_SlpClient.PriceChangeOnScale(summary.m_nPluNo);
			}
		}

		/// <summary>
		/// Returns false when the item's row is gone or cannot be read, which makes the navigation
		/// loops skip it.
		/// m_nCurrentIdx and m_nCurrentPluNo move to the item only once the main row and the price
		/// masters are read.
		/// </summary>
		private bool RefreshFromDb(int nIdx)
		{
			try {
				int i;
				SlpErrCode sec;
				// An nIdx outside the list makes the ArrayList throw. The catch below logs this,
				// shows an error and returns false.
				SlpApp.PluSummary summary = (SlpApp.PluSummary)m_aPluSummary[nIdx];
				DataTable aDataTable;
				sec = m_tablePlus.Get(summary.m_nPluNo, out aDataTable);
				if (sec != SlpErrCode.ERR_OK) {
					return false;
				}
				if (aDataTable.Rows.Count == 0) {
					return false;
				}
				// The summary is refreshed from the database, so the display and the later Tag
				// baselines reflect the stored values rather than the cached list.
				summary.Copy(aDataTable.Rows[0], m_tablePlus);

				for (i = 0; i < 4; i++) {
					// An empty result is still stored. RefreshDisplay then shows that master as
					// unlinked.
					sec = m_aTablePriceMaster[i].Get(summary.m_nPluNo, out m_aDataTablePriceMaster[i]);
					if (sec != SlpErrCode.ERR_OK) {
						return false;
					}
				}
				m_nCurrentIdx = nIdx;
				m_nCurrentPluNo = summary.m_nPluNo;
				return true;
			}
			catch (Exception exp) {
				// Any exception counts as a failed read, so the navigation loops move on to the
				// next index.
				SlpClient.m_EventLog.LogException(exp);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_CHECK_FILE_CONTENT);
				return false;
			}
		}

		/// <summary>
		/// Every shown value is also stored in its control's Tag. SaveIfModified compares against
		/// this to detect edits, so Tag must be set whenever NumValue is loaded.
		/// </summary>
		private void RefreshDisplay()
		{
			int i;
			if (m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count) {
				return;
			}
			SlpApp.PluSummary summary = (SlpApp.PluSummary)m_aPluSummary[m_nCurrentIdx];
			// Keeping the PLU number box in step lets Select start the picker at the shown item.
			numTextPluNo.NumValue = (int)summary.m_nPluNo;
			m_nCurrentPluNo = summary.m_nPluNo;

			// With more than four digits allowed, weight-priced items show one extra decimal
			// place. If the field has 2 decimal digits, a weight item is edited with 3.
			if (m_fieldPrice != null && SlpUtils.GetSetting(SlpSettingId.ALLOW_OVER_FOUR_DIGITS)) {
				if (summary.m_nSalesMode == (int)SlpUnit.UNIT_WEIGHT) {
					m_aNumTextPrice[0].DecPtDigits = m_fieldPrice.m_nDecPtDigits + 1;
				}
				else {
					m_aNumTextPrice[0].DecPtDigits = m_fieldPrice.m_nDecPtDigits;
				}
			}
			m_aNumTextPrice[0].NumValue = (int)summary.m_nPrice;
			m_aNumTextPrice[0].Tag = (int)summary.m_nPrice;
			if (m_fieldPrice != null) {
				// The old price label is set only here, so it keeps the stored value while the
				// user edits the box beside it.
				labelOldPrice1.Text = SlpUtils.GetFormattedPrice((int)summary.m_nPrice, (int)summary.m_nSalesMode);
			}

			if (m_fieldSaleMode != null) {
				m_fieldSaleMode.RefreshComboBoxFromField((int)summary.m_nSalesMode, m_aComboSalesMode[0]);
				// A sales mode value is kept as a byte so the byte comparison in SaveIfModified
				// matches.
				m_aComboSalesMode[0].Tag = (byte)summary.m_nSalesMode;
			}

			labelDescription.Text = summary.m_sDescLine1;

			// Each master is judged on its own, so any mix of linked and unlinked slots can
			// appear.
			for (i = 0; i < 4; i++) {
				int nLinkedFlag = 0;
				DataRow pRow = null;
				// A price master with no row, or with LINKED not above zero, counts as unlinked.
				// Its slot is disabled, cleared and left out of saving.
				if (m_aDataTablePriceMaster[i] != null && m_aDataTablePriceMaster[i].Rows.Count > 0) {
					pRow = m_aDataTablePriceMaster[i].Rows[0];
					nLinkedFlag = m_aTablePriceMaster[i].GetNumericValue(pRow, (int)SlpPluField.LINKED);
				}
				if (nLinkedFlag > 0) {
					int nSalesMode = m_aTablePriceMaster[i].GetNumericValue(pRow, (int)SlpPluField.UNIT_TYPE);
					int nPrice = m_aTablePriceMaster[i].GetNumericValue(pRow, (int)SlpPluField.PRICE);
					m_aNumTextPrice[i + 1].Enabled = true;
					// A linked slot's combo follows the global sales mode switch, so it stays
					// locked when sales mode is off.
					m_aComboSalesMode[i + 1].Enabled = m_bUseSalesMode;
					if (m_fieldPrice != null && SlpUtils.GetSetting(SlpSettingId.ALLOW_OVER_FOUR_DIGITS)) {
						if (nSalesMode == (int)SlpUnit.UNIT_WEIGHT) {
							m_aNumTextPrice[i + 1].DecPtDigits = m_fieldPrice.m_nDecPtDigits + 1;
						}
						else {
							m_aNumTextPrice[i + 1].DecPtDigits = m_fieldPrice.m_nDecPtDigits;
						}
					}
					m_aNumTextPrice[i + 1].NumValue = nPrice;
					m_aNumTextPrice[i + 1].Tag = nPrice;
					if (m_fieldPrice != null) {
						m_aLabelOldPrice[i + 1].Text = SlpUtils.GetFormattedPrice(nPrice, nSalesMode);
					}
					if (m_fieldSaleMode != null) {
						m_fieldSaleMode.RefreshComboBoxFromField(nSalesMode, m_aComboSalesMode[i + 1]);
						m_aComboSalesMode[i + 1].Tag = (byte)nSalesMode;
					}
				}
				else {
					m_aComboSalesMode[i + 1].Enabled = false;
					m_aNumTextPrice[i + 1].Enabled = false;
					// A disabled slot is cleared but its Tag is left as it was. SaveIfModified
					// never compares it, because it gives -1 to disabled slots.
					m_aNumTextPrice[i + 1].NumValue = 0;
					if (m_fieldSaleMode != null) {
						m_aComboSalesMode[i + 1].SelectedIndex = -1;
					}
					m_aLabelOldPrice[i + 1].Text = "";
				}
			}
			// Prev and Next are enabled only when a neighbouring index exists in the summary list.
			buttonNext.Enabled = (m_nCurrentIdx < m_aPluSummary.Count - 1);
			buttonPrev.Enabled = (m_nCurrentIdx > 0);
		}

		/// <summary>
		/// The field definitions must be read before RefreshDisplay runs, because formatting and
		/// digit counts depend on them.
		/// </summary>
		private void PriceChangeEmz_Load(object sender, System.EventArgs e)
		{
			m_fieldPrice = SlpApp.theApp.theSetup.m_aPluFields.GetSlpField((int)SlpPluField.PRICE);
			m_fieldSaleMode = SlpApp.theApp.theSetup.m_aPluFields.GetSlpField((int)SlpPluField.UNIT_TYPE);
			// The PLU number box is bounded by the main table's record range.
			numTextPluNo.MaximumValue = (int)m_tablePlus.MaxRecNo;
			numTextPluNo.MinimumValue = m_tablePlus.MinRecNo;

			if (m_fieldPrice != null) {
				for (int i = 0; i < 5; i++) {
					// All five price boxes share the PRICE field's range and decimal count.
					// RefreshDisplay can later add one decimal for weight items.
					m_aNumTextPrice[i].MaximumValue = (int)m_fieldPrice.m_nMaxValue;
					m_aNumTextPrice[i].MinimumValue = 0;
					m_aNumTextPrice[i].DecPtDigits = m_fieldPrice.m_nDecPtDigits;
				}
			}
			if (m_fieldSaleMode != null) {
				for (int i = 0; i < 5; i++) {
					// Each combo is filled with the field's choices, starting at value 0, before
					// any item is loaded.
					m_fieldSaleMode.InitComboBoxFromField(0, m_aComboSalesMode[i]);
				}
			}
			// Sales mode editing needs both the UNIT_TYPE field and the ENABLE_SALES_MODE setting.
			m_bUseSalesMode = (m_fieldSaleMode != null && SlpUtils.GetSetting(SlpSettingId.ENABLE_SALES_MODE));
			for (int i = 0; i < 5; i++) {
				m_aComboSalesMode[i].Enabled = m_bUseSalesMode;
			}

			// If the start item cannot be read, the slots stay as set above and the index stays
			// where the caller put it.
			if (RefreshFromDb(m_nCurrentIdx) == true) {
				RefreshDisplay();
			}

			buttonCancel.Visible = true;
			// Inside an MDI parent the form is not a modal dialog, so the Close button is hidden.
			if (MdiParent != null) {
				buttonCancel.Visible = false;
			}
		}

		/// <summary>
		/// Pending edits are saved before the selection dialog opens, because the current item is
		/// about to be replaced.
		/// </summary>
		private void buttonSelect_Click(object sender, EventArgs e)
		{
			SaveIfModified();

			// The number currently in the box becomes the picker's starting selection.
			long nFindPluNo = numTextPluNo.NumValue;
			SelectTablePlu dlg = new SelectTablePlu();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_nSelectedPlu = nFindPluNo;
			if (dlg.ShowDialog() != DialogResult.OK) {
				return;
			}
			// The picker reads the PLU list afresh and its index points into that list, so the
			// screen takes that list and finds its shown item in it again.
			m_aPluSummary = m_SlpClient.PluSummary;
			// This looks up the shown PLU's index in the new list. After a failed read, the
			// removal below is measured against that index.
			m_SlpClient.GetPluSummary(m_nCurrentPluNo, out m_nCurrentIdx);
			if (RefreshFromDb(dlg.m_nSelectedIndex)) {
				RefreshDisplay();
				// Focus moves to the main price so a new value can be typed over the selected text
				// straight away.
				m_aNumTextPrice[0].Focus();
				m_aNumTextPrice[0].Select();
				m_aNumTextPrice[0].SelectAll();
			}
			else {
				MessageBox.Show(ResourceManage.GetString("MsgPluDeletedByOther"), SlpApp.theApp.sSoftName);
				// The picked entry is removed unless it is the shown item, so the index never moves
				// onto another item.
				if (dlg.m_nSelectedIndex != m_nCurrentIdx) {
					m_aPluSummary.RemoveAt(dlg.m_nSelectedIndex);
				}
				// Removing an earlier entry shifts later ones down. With the current index at 5
				// and the picked index at 2, the current index becomes 4.
				if (dlg.m_nSelectedIndex < m_nCurrentIdx) {
					m_nCurrentIdx--;
				}
			}
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			SaveIfModified();
			// Stepping continues past items whose main rows have vanished. If none are left, the
			// index and the display stay on the current item.
			int nIdx = m_nCurrentIdx;
			while (nIdx > 0) {
				nIdx--;
				if (RefreshFromDb(nIdx)) {
					RefreshDisplay();
					return;
				}
			}
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			SaveIfModified();

			int nIdx = m_nCurrentIdx;
			// Mirrors Prev. With 10 items, the current index at 8 and index 9's row gone, the loop
			// tries 9, fails and stays on 8.
			while (nIdx < m_aPluSummary.Count - 1) {
				nIdx++;
				if (RefreshFromDb(nIdx)) {
					RefreshDisplay();
					return;
				}
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Saving runs before the dialog result is set, so closing never loses pending edits.
			SaveIfModified();
			// In an MDI parent, Save keeps the form open so editing can continue.
			if (MdiParent == null) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void PriceChangeEmz_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Guards against running the cleanup twice when closing is re-entered.
			if (m_bIsClosing) {
				return;
			}
			m_bIsClosing = true;
			// The client's summary list is released when the form closes.
			m_SlpClient.PluSummary = null;
		}

		private void PriceChangeEmz_Shown(object sender, EventArgs e)
		{
			// Focus starts in the PLU number box, so typing a number and pressing Enter opens the
			// picker through AcceptButton.
			numTextPluNo.Focus();
		}
	}
}

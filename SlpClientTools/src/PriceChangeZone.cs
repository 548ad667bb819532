/*
 * Edits one PLU item's default price and, optionally, its default sale mode, together with
 * per-zone overrides of both, and steps through a list of items the caller supplies. Load resolves
 * the price and sale mode fields and builds one row of controls per configured zone. RefreshFromDb
 * then reads the item and its zone rows into two override lists, and RefreshDisplay copies them
 * onto the controls. Before each move to another item, and on Save, SaveIfModified compares the
 * controls with those lists, writes the item and its zone rows back, and notifies the scale.
 * Change handlers keep zones that still match the default in step with it, but only while
 * m_bIsRefreshing is false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Callers must set m_SlpClient, m_aPluSummary, m_tablePlus, m_tablePriceZone and m_nCurrentIdx
	/// before the form loads, because the Load handler reads them. The form works as a modal dialog
	/// or as an MDI child, and the Load and Save handlers check MdiParent to choose between the
	/// two.
	/// </summary>
	public class PriceChangeZone : FormEx
	{
		private ButtonEx buttonNext;
		private ButtonEx buttonPrev;
		private LabelTitleEx labelDescription;
		private LabelTitleEx label6;
		private ButtonEx buttonSelect;
		private LabelTitleEx label2;
		private LabelTitleEx label4;
		private System.Windows.Forms.Panel panel1;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private System.Windows.Forms.Panel panelZoneFields;
		private NumTextBoxCtrl numTextDefPrice;
		private ComboBoxEx comboDefSaleMode;
		private LabelTitleEx labelDefault;
		private LabelTitleEx labelSaleMode;
		
		/// <summary>
		/// Client used for the database name, the PLU list, zone visibility and scale requests.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// PluSummary entries navigated by index. The picker replaces this list, and entries for
		/// items found deleted can be removed from it.
		/// </summary>
		public System.Collections.ArrayList m_aPluSummary = new ArrayList();
		public SlpDbTable m_tablePlus;
		/// <summary>
		/// Zone table, cast to PriceZoneTable when rows are written back.
		/// </summary>
		public SlpDbTable m_tablePriceZone;
		/// <summary>
		/// Index into m_aPluSummary of the shown item. RefreshDisplay does nothing when it is out
		/// of range.
		/// </summary>
		public int m_nCurrentIdx;
		/// <summary>
		/// PLU number of the shown item. New override entries are created with it, and zone rows
		/// are saved under it.
		/// </summary>
		public long m_nCurrentPluNo;
		/// <summary>
		/// Buffer that GetChildRows fills in RefreshFromDb and that is emptied there.
		/// SaveIfModified refills it with new rows, so a read must happen before any save.
		/// </summary>
		private DataTable m_dataTableZone;
		/// <summary>
		/// Definition of item field 62, which supplies the price range and decimal digits. If it is
		/// null, the price boxes keep their designer settings.
		/// </summary>
		private SlpField m_fieldPrice;
		/// <summary>
		/// Definition of item field 2. It is loaded only when the zone sale mode setting is on.
		/// </summary>
		private SlpField m_fieldSaleMode;
		/// <summary>
		/// Zone price overrides of the shown item. SetZonePrice removes an entry that equals the
		/// default, so a zone without an entry follows the default.
		/// </summary>
		System.Collections.ArrayList m_aZonePriceValues = new ArrayList();
		/// <summary>
		/// Zone sale mode overrides of the shown item, kept minimal by SetZoneMode in the same way
		/// as the prices.
		/// </summary>
		System.Collections.ArrayList m_aZoneSaleModeValues = new ArrayList();
		/// <summary>
		/// Zone sale mode combos and zone price boxes are created in the same loop, in the order of
		/// the configured zones, and each Tag holds its zone number. An index in one list therefore
		/// names the same zone in the other.
		/// </summary>
		private System.Collections.ArrayList m_aSaleModeFields = new ArrayList();
		private System.Collections.ArrayList m_aPriceFields = new ArrayList();
		/// <summary>
		/// Default sale mode as last shown or applied. The combo handler moves zones still equal to
		/// it to the new default.
		/// </summary>
		private byte m_nDefSaleMode;
		/// <summary>
		/// Default price as last shown or applied. The price handler moves zone boxes still equal
		/// to it to the new default.
		/// </summary>
		private int m_nDefPrice;
		/// <summary>
		/// Set while RefreshDisplay writes the controls, so the price and zone combo handlers
		/// ignore those writes.
		/// </summary>
		private bool m_bIsRefreshing;
		/// <summary>
		/// Zone numbers the client hides from this user, with zone 0 standing for the default
		/// price. The matching price boxes are disabled.
		/// </summary>
		private System.Collections.ArrayList m_aDisabledList = new ArrayList();
		private NumTextBoxCtrl numTextPluNo;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

		public PriceChangeZone()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Texts are replaced only after InitializeComponent, because the controls must exist
            // first.
            ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceChangeZone));
            this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextPluNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelDescription = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelDefault = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextDefPrice = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelSaleMode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboDefSaleMode = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelZoneFields = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonNext
            // 
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(116));
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNext.Location = new System.Drawing.Point(144, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(62, 30);
            this.buttonNext.TabIndex = 12;
            this.buttonNext.Text = "&Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // numTextPluNo
            // 
            this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPluNo.Location = new System.Drawing.Point(105, 52);
            this.numTextPluNo.Name = "numTextPluNo";
            this.numTextPluNo.Size = new System.Drawing.Size(51, 22);
            this.numTextPluNo.TabIndex = 13;
            this.numTextPluNo.Validated += new System.EventHandler(this.numTextPluNo_Validated);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(127));
            this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrev.Location = new System.Drawing.Point(76, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 11;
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
            this.labelDescription.Size = new System.Drawing.Size(234, 18);
            this.labelDescription.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(8, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 19);
            this.label6.TabIndex = 9;
            this.label6.Text = "PLU No";
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(159));
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(212, 5);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 10;
            this.buttonSelect.Text = "&Select";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // labelDefault
            // 
            this.labelDefault.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDefault.Location = new System.Drawing.Point(8, 5);
            this.labelDefault.Name = "labelDefault";
            this.labelDefault.Size = new System.Drawing.Size(71, 18);
            this.labelDefault.TabIndex = 14;
            this.labelDefault.Text = "Default";
            // 
            // numTextDefPrice
            // 
            this.numTextDefPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextDefPrice.Location = new System.Drawing.Point(272, 5);
            this.numTextDefPrice.Name = "numTextDefPrice";
            this.numTextDefPrice.Size = new System.Drawing.Size(57, 22);
            this.numTextDefPrice.TabIndex = 15;
            this.numTextDefPrice.ValueValidated += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueValidatedDelegate(this.numTextDefPrice_ValueValidated);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 19);
            this.label2.TabIndex = 14;
            this.label2.Text = "Price Zones";
            // 
            // labelSaleMode
            // 
            this.labelSaleMode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSaleMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSaleMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSaleMode.Location = new System.Drawing.Point(166, 87);
            this.labelSaleMode.Name = "labelSaleMode";
            this.labelSaleMode.Size = new System.Drawing.Size(103, 19);
            this.labelSaleMode.TabIndex = 14;
            this.labelSaleMode.Text = "Sales Mode";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(275, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 19);
            this.label4.TabIndex = 14;
            this.label4.Text = "Price";
            // 
            // comboDefSaleMode
            // 
            this.comboDefSaleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDefSaleMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboDefSaleMode.ItemHeight = 15;
            this.comboDefSaleMode.Location = new System.Drawing.Point(166, 5);
            this.comboDefSaleMode.Name = "comboDefSaleMode";
            this.comboDefSaleMode.Size = new System.Drawing.Size(86, 23);
            this.comboDefSaleMode.TabIndex = 16;
            this.comboDefSaleMode.SelectedIndexChanged += new System.EventHandler(this.comboDefSaleMode_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panelZoneFields);
            this.panel1.Controls.Add(this.numTextDefPrice);
            this.panel1.Controls.Add(this.labelDefault);
            this.panel1.Controls.Add(this.comboDefSaleMode);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 108);
            this.panel1.MaximumSize = new System.Drawing.Size(408, 304);
            this.panel1.MinimumSize = new System.Drawing.Size(408, 304);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(408, 304);
            this.panel1.TabIndex = 17;
            // 
            // panelZoneFields
            // 
            this.panelZoneFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelZoneFields.AutoScroll = true;
            this.panelZoneFields.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelZoneFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelZoneFields.Location = new System.Drawing.Point(0, 32);
            this.panelZoneFields.Name = "panelZoneFields";
            this.panelZoneFields.Size = new System.Drawing.Size(404, 269);
            this.panelZoneFields.TabIndex = 17;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(342, 3);
            this.panel2.TabIndex = 19;
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(8, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 18;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(35));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(354, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // PriceChangeZone
            // 
            this.AcceptButton = this.buttonSelect;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(425, 445);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.numTextPluNo);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelSaleMode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PriceChangeZone";
            this.ShowInTaskbar = false;
            this.Text = "Price Change";
            this.Load += new System.EventHandler(this.PriceChangeZone_Load);
            this.Shown += new System.EventHandler(this.PriceChangeZone_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PriceChangeZone_FormClosing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// True only when the setting is on and field 2 was found. Both checks are needed, because
        /// Load fetches the field only when the setting is on.
        /// </summary>
        bool UseSaleMode
        {
            get { return SlpUtils.GetSetting(SlpSettingId.UseDifSaleModeZone) && m_fieldSaleMode!=null; }
        }

        /// <summary>
        /// When true, a price whose sale mode is 0 shows one more decimal digit than the price
        /// field defines. For example, 2 digits become 3.
        /// </summary>
        bool UseDifDecPt
        {
            get { return m_fieldPrice!=null && SlpUtils.GetSetting(SlpSettingId.UseDifDecPtZone); }
        }
		
        /// <summary>
        /// Linear search of the override list. A zone without an entry follows nDefaultMode.
        /// </summary>
        int GetZoneSaleMode(int nPriceZone, byte nDefaultMode)
        {
            foreach (PriceZoneValue v in m_aZoneSaleModeValues)
            {
                if (v.nZone == nPriceZone && v.nFieldId == 2)
                {
                    return v.nValue;
                }
            }
            return nDefaultMode;
        }

        /// <summary>
        /// Returns the zone's stored override, or the default narrowed to int when there is none.
        /// Example: zone 3 with entry 200 gives 200 whatever the default, and zone 4 with no entry
        /// and default 150 gives 150.
        /// </summary>
        int GetZonePrice(int nPriceZone, long nDefaultPrice)
        {
            foreach (PriceZoneValue v in m_aZonePriceValues)
            {
                if (v.nZone == nPriceZone && v.nFieldId == 62)
                {
                    return v.nValue;
                }
            }
            return (int) nDefaultPrice;
        }

        /// <summary>
        /// Keeps the list minimal: a value equal to the default removes the entry, and any other
        /// value updates or adds one. The removal is followed at once by return, so the foreach
        /// never advances after the list changes.
        /// </summary>
        void SetZoneMode(int nPriceZone, int nValue, byte nDefaultMode)
        {
            foreach (PriceZoneValue v in m_aZoneSaleModeValues)
            {
                if (v.nZone == nPriceZone && v.nFieldId == 2)
                {
                    if (nValue == nDefaultMode)
                        m_aZoneSaleModeValues.Remove(v);
                    else
                        v.nValue = nValue;
                    return;
                }
            }
            if (nValue != nDefaultMode)
                m_aZoneSaleModeValues.Add(new PriceZoneValue(m_nCurrentPluNo, nPriceZone, 2, nValue));
        }

        /// <summary>
        /// Works like SetZoneMode, but for prices. Example with default 180: setting zone 3 to 180
        /// drops its entry, while setting zone 5 to 190 when it has no entry adds one.
        /// </summary>
        void SetZonePrice(int nPriceZone, int nValue, long nDefaultPrice)
        {
            foreach (PriceZoneValue v in m_aZonePriceValues)
            {
                if (v.nZone == nPriceZone && v.nFieldId == 62)
                {
                    if (nValue == nDefaultPrice)
                        m_aZonePriceValues.Remove(v);
                    else
                        v.nValue = nValue;
                    return;
                }
            }
            if (nValue != nDefaultPrice)
                m_aZonePriceValues.Add(new PriceZoneValue(m_nCurrentPluNo, nPriceZone, 62, nValue));
        }

        /// <summary>
        /// Compares the controls with the shown item and its overrides, and returns at once when
        /// nothing differs. Otherwise it writes the price and sale mode to the item row, replaces
        /// the item's zone rows, and sends either the whole entry or only a price change to the
        /// scale. Every navigation handler and Save call it before moving on, so it always acts on
        /// m_nCurrentIdx.
        /// </summary>
        void SaveIfModified()
        {
            bool bIsModified = false;
            bool bRefreshPLU = false;
            PluSummary pluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
            int nPrice;
            byte nSaleMode=0;

            // Zones are compared against the new default, not the stored one. Example: stored 150,
            // typed 180, zone 3 showing 200 with entry 200, zone 4 showing 180 with no entry. Both
            // zones match, so only the default counts as changed.
            nPrice = (int) numTextDefPrice.NumValue;
            if (nPrice != pluSummary.m_nPrice)
                bIsModified = true;

            if (UseSaleMode)
            {
                // A sale mode change also makes the scale receive the whole item rather than only
                // a price change.
                nSaleMode = (byte)SlpFieldList.GetComboBoxFieldValue(m_fieldSaleMode, this.comboDefSaleMode);
                if (nSaleMode != pluSummary.m_nSalesMode)
                {
                    bIsModified = true;
                    bRefreshPLU = true;
                }
            }

            // Tag holds the zone number set in InitZoneFields.
            foreach (NumTextBoxCtrl ctrl in m_aPriceFields)
            {
                if (ctrl.NumValue != GetZonePrice((int)ctrl.Tag, nPrice))
                {
                    SetZonePrice((int)ctrl.Tag, ctrl.NumValue, nPrice);
                    bIsModified = true;
                }
            }

            if (UseSaleMode)
            {
                // Zone sale modes are compared against the new default mode held in nSaleMode.
                foreach (ComboBox ctrl in m_aSaleModeFields)
                {
                    byte nZoneSaleMode = (byte)SlpFieldList.GetComboBoxFieldValue(m_fieldSaleMode, ctrl);
                    if (nZoneSaleMode != GetZoneSaleMode((int)ctrl.Tag, nSaleMode))
                    {
                        SetZoneMode((int)ctrl.Tag, nZoneSaleMode, nSaleMode);
                        bIsModified = true;
                    }
                }
            }

            if (!bIsModified)
                return;

            DataTable dataTablePlus;
            // A failed read returns without writing, and the cached summary keeps its old values.
            if (m_tablePlus.Get(pluSummary.m_nPluNo, out dataTablePlus) != SlpErrCode.ERR_OK)
                return;
            if (dataTablePlus.Rows.Count == 0)
            {
                MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), theApp.sSoftName);
                return;
            }

            // save plu item
            m_tablePlus.SetValue(dataTablePlus.Rows[0], 62, (decimal)nPrice);
            // The summary is updated so the next comparison uses the values just saved.
            pluSummary.m_nPrice = nPrice;
            if (UseSaleMode)
            {
                m_tablePlus.SetValue(dataTablePlus.Rows[0], 2, (int)nSaleMode);
                pluSummary.m_nSalesMode = nSaleMode;
            }
            m_tablePlus.Update(dataTablePlus);

            // save price zone items
            m_dataTableZone.Rows.Clear();
            // Rows are rebuilt from the override lists, skipping values equal to the new defaults.
            // UpdateChildRows then replaces the item's zone rows with them.
            foreach (PriceZoneValue v in m_aZonePriceValues)
            {
                if (v.nValue != nPrice)
                {
                    DataRow row=m_dataTableZone.NewRow();
                    ((PriceZoneTable) m_tablePriceZone).SetValuesToRow(v, ref row);
                    m_dataTableZone.Rows.Add(row);
                }
            }
            foreach (PriceZoneValue v in m_aZoneSaleModeValues)
            {
                // When UseSaleMode is false, nSaleMode is 0 and m_aZoneSaleModeValues is empty,
                // because RefreshFromDb adds sale mode rows only when UseSaleMode holds.
                if (v.nValue != nSaleMode)
                {
                    DataRow row=m_dataTableZone.NewRow();
                    ((PriceZoneTable) m_tablePriceZone).SetValuesToRow(v, ref row);
                    m_dataTableZone.Rows.Add(row);
                }
            }
            m_tablePriceZone.UpdateChildRows(m_nCurrentPluNo, m_dataTableZone);

            // send to scale
            if (bRefreshPLU)
            {
                int nErr;
                ArrayList aScaleCmd = new ArrayList();
                // The command covers one record range, from the PLU number to itself, in the item
                // table.
                aScaleCmd.Add(new SlpScaleCmd(SlpScaleOp.SOP_WRITE_ENTRY, m_tablePlus.m_nTableIdx, 
                            pluSummary.m_nPluNo, pluSummary.m_nPluNo));
                m_SlpClient.RequestScaleOp(null, aScaleCmd, out nErr);
            }
            else
                m_SlpClient.PriceChangeOnScale(pluSummary.m_nPluNo);
        }

        /// <summary>
        /// Loads item nIdx and its zone overrides into the working lists. Returns false when the
        /// item cannot be read or no longer exists, its zone rows cannot be read, or an exception
        /// occurs. Callers use false to skip the item or report it deleted.
        /// </summary>
        bool RefreshFromDb(int nIdx)
        {
            try
            {
                // get plu item from database
                PluSummary pluSummary = (PluSummary)m_aPluSummary[nIdx];
                DataTable dataTable;
                if (m_tablePlus.Get(pluSummary.m_nPluNo, out dataTable) != SlpErrCode.ERR_OK)
                    return false;
                if (dataTable.Rows.Count == 0)
                    return false;
                // Copy refreshes the cached summary in place from the database row, so later
                // comparisons see current values.
                pluSummary.Copy(dataTable.Rows[0], m_tablePlus);

                // get zone items from database
                if (m_tablePriceZone.GetChildRows(pluSummary.m_nPluNo, out m_dataTableZone) != SlpErrCode.ERR_OK)
                    return false;
                // The current index and PLU move only once the item and its zone rows are read, so
                // a missing or unreadable item leaves them on the last good one.
                m_nCurrentIdx = nIdx;
                m_nCurrentPluNo = pluSummary.m_nPluNo;
                m_aZonePriceValues.Clear();
                m_aZoneSaleModeValues.Clear();

                foreach (DataRow row in m_dataTableZone.Rows)
                {
                    int nFieldId = m_tablePriceZone.GetNumericValue(row, 2);
                    // Only price rows, and sale mode rows when sale modes are in use, are kept.
                    // Column 1 holds the zone, column 2 the field id and column 3 the value.
                    if (nFieldId == 62 || (UseSaleMode && nFieldId == 2))
                    {
                        PriceZoneValue val = new PriceZoneValue();
                        val.nPluNo = this.m_nCurrentPluNo;
                        val.nZone = m_tablePriceZone.GetNumericValue(row, 1);
                        val.nFieldId = m_tablePriceZone.GetNumericValue(row, 2);
                        val.nValue = m_tablePriceZone.GetNumericValue(row, 3);
                        if (nFieldId == 62)
                            m_aZonePriceValues.Add(val);
                        else if (nFieldId == 2)
                            m_aZoneSaleModeValues.Add(val);
                    }
                }

                // clear the DataTable to save memory
                m_dataTableZone.Rows.Clear();
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DATABASE_ERROR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the item at m_nCurrentIdx onto the controls and records the defaults the change
        /// handlers compare against. Values come from the summary and the override lists, so
        /// RefreshFromDb should have run for this index first.
        /// </summary>
        void RefreshDisplay()
        {
            if (m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count)
                return;

            try
            {
                m_bIsRefreshing = true;
                PluSummary pluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
                m_nCurrentPluNo = pluSummary.m_nPluNo;
                numTextPluNo.NumValue = (int) pluSummary.m_nPluNo;
                if (UseDifDecPt)
                {
                    if (pluSummary.m_nSalesMode == 0)
                        numTextDefPrice.DecPtDigits = m_fieldPrice.m_nDecPtDigits+1;
                    else
                        numTextDefPrice.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
                }
                numTextDefPrice.NumValue = (int) pluSummary.m_nPrice;

                if (UseSaleMode)
                {
                    SlpFieldList.RefreshComboBoxFromField(m_fieldSaleMode, 
                        (int) pluSummary.m_nSalesMode, comboDefSaleMode);
                }
                m_nDefSaleMode = (byte)pluSummary.m_nSalesMode;
                m_nDefPrice = (int) pluSummary.m_nPrice;

                labelDescription.Text = pluSummary.m_sDescLine1;
                // Next and Prev are enabled by list position only, so items that would later be
                // skipped for failing to load still count.
                buttonNext.Enabled = (m_nCurrentIdx < m_aPluSummary.Count-1);
                buttonPrev.Enabled = (m_nCurrentIdx > 0);

                if (UseSaleMode)
                {
                    // Zone combos are set after the default combo, so anything its change handler
                    // did to them during this refresh is overwritten here.
                    foreach (ComboBox ctrl in m_aSaleModeFields)
                    {
                        SlpFieldList.RefreshComboBoxFromField(m_fieldSaleMode, 
                            GetZoneSaleMode((int)ctrl.Tag, (byte)pluSummary.m_nSalesMode), ctrl);
                    }
                }

                foreach (NumTextBoxCtrl ctrl in m_aPriceFields)
                {
                    if (UseDifDecPt)
                    {
                        // Digits follow the zone's effective sale mode, and a zone without a mode
                        // entry uses the item's mode.
                        if (GetZoneSaleMode((int)ctrl.Tag, (byte)pluSummary.m_nSalesMode) == 0)
                            ctrl.DecPtDigits = m_fieldPrice.m_nDecPtDigits+1;
                        else
                            ctrl.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
                    }
                    ctrl.NumValue = (int) GetZonePrice((int)ctrl.Tag, pluSummary.m_nPrice);
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DATABASE_ERROR);
            }
            // Reset outside the try, so an exception cannot leave the handlers switched off.
            m_bIsRefreshing = false;
        }

		/// <summary>
		/// Lists the zone numbers to disable: zone 0 for the default price, plus each configured
		/// zone for which IsDisplayPriceZones returns false.
		/// </summary>
		ArrayList DisablePriceZonesForUser()
		{
			ArrayList disabledList = new ArrayList();
			ArrayList aZones = new ArrayList();
			SlpFieldValue v = new SlpFieldValue(0, ResourceManage.GetString("Default"));
			aZones.Add(v);
			foreach (SlpFieldValue val in SlpClient.m_Setup.m_GeneralSettings.m_aPriceZones)
			{
				aZones.Add(val);
			}
			foreach (SlpFieldValue val in aZones)
			{
				if (!m_SlpClient.IsDisplayPriceZones(val.m_nValue))
					disabledList.Add(val.m_nValue);
			}
			return disabledList;
		}

        /// <summary>
        /// Adds a label, an optional sale mode combo and a price box for each configured zone
        /// inside the scrolling panel, aligned with the default row. With the designer layout, the
        /// label width is 166 - 8 = 158 and the row step is 32 - 5 = 27, so zone rows sit at 0, 27,
        /// 54 and so on. Each call adds another set of controls, and it needs the fields and the
        /// disabled list set first.
        /// </summary>
        void InitZoneFields()
        {
            int nFieldHeight = this.numTextDefPrice.Height;
            int nLabelWidth = this.comboDefSaleMode.Location.X - this.labelDefault.Location.X;
            int nVInc = this.panelZoneFields.Location.Y - this.labelDefault.Location.Y;
            int nVPos = 0;

            if (UseSaleMode)
                SlpFieldList.InitComboBoxFromField(m_fieldSaleMode, 0, comboDefSaleMode);
            else
            {
                this.comboDefSaleMode.Visible = false;
                this.labelSaleMode.Visible = false;
            }

            if (m_fieldPrice != null)
            {
                numTextDefPrice.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
                numTextDefPrice.MaximumValue = (int) m_fieldPrice.m_nMaxValue;
                numTextDefPrice.MinimumValue = (int) m_fieldPrice.m_nMinValue;
            }

			// Zone 0 in the disabled list stands for the default price.
			if (m_aDisabledList.Contains((int)0))
			{
				numTextDefPrice.Enabled = false;
			}

            this.SuspendLayout();
            foreach (SlpFieldValue v in SlpClient.m_Setup.m_GeneralSettings.m_aPriceZones)
            {
                LabelTitleEx label = new LabelTitleEx();
                label.Size = new System.Drawing.Size(nLabelWidth, nFieldHeight);
                label.Location = new System.Drawing.Point(8, nVPos);
                label.Text = v.m_sName;
                this.panelZoneFields.Controls.Add(label);

                if (UseSaleMode)
                {
                    ComboBoxEx combo = new ComboBoxEx();
                    combo.Size = this.comboDefSaleMode.Size;
                    combo.Location = new System.Drawing.Point(this.comboDefSaleMode.Location.X, nVPos);
                    SlpFieldList.InitComboBoxFromField(this.m_fieldSaleMode, 0, combo);
                    combo.Tag = v.m_nValue;
                    // The digit handler is attached only when differing decimal digits apply, and
                    // it checks that setting again itself.
                    if (UseDifDecPt)
                        combo.SelectedIndexChanged += new EventHandler(comboZoneSaleMode_SelectedIndexChanged);
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    combo.SelectionLength = 0;
                    this.panelZoneFields.Controls.Add(combo);
                    m_aSaleModeFields.Add(combo);
                }

                NumTextBoxCtrl ntx = new NumTextBoxCtrl();
                ntx.Size = this.numTextDefPrice.Size;
                ntx.Location = new System.Drawing.Point(this.numTextDefPrice.Location.X, nVPos);
                if (m_fieldPrice != null)
                {
                    ntx.MaximumValue = (int) m_fieldPrice.m_nMaxValue;
                    ntx.MinimumValue = (int) m_fieldPrice.m_nMinValue;
                    ntx.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
                }
                ntx.Tag = v.m_nValue;
                this.panelZoneFields.Controls.Add(ntx);
                m_aPriceFields.Add(ntx);

				if (this.m_aDisabledList.Contains(v.m_nValue))
				{
					ntx.Enabled = false;
				}

                nVPos += nVInc;
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Order matters: the fields decide UseSaleMode and UseDifDecPt, which InitZoneFields
        /// reads, and the disabled list must be ready before the controls are built. If the first
        /// item fails to load, the controls stay empty.
        /// </summary>
        private void PriceChangeZone_Load(object sender, System.EventArgs e)
        {
            m_fieldPrice = SlpClient.m_Setup.m_aPluFields.GetSlpField(62);

            if (SlpUtils.GetSetting(SlpSettingId.UseDifSaleModeZone))
                m_fieldSaleMode = SlpClient.m_Setup.m_aPluFields.GetSlpField(2);

			numTextPluNo.MaximumValue = (int) m_tablePlus.MaxRecNo;
			numTextPluNo.MinimumValue = (int) m_tablePlus.MinRecNo;
            m_aDisabledList = DisablePriceZonesForUser();
            InitZoneFields();
            if (RefreshFromDb(m_nCurrentIdx))
                RefreshDisplay();

            Text += " - " + m_SlpClient.GetDBName;
            buttonCancel.Visible = true;
            // As an MDI child, the Close button is hidden and the outer panel is stretched to the
            // form height, less its top and a 20-pixel margin.
            if (this.MdiParent!=null)
            {
                buttonCancel.Visible = false;
                panel1.MaximumSize = new System.Drawing.Size(panel1.Width, this.Height - panel1.Top - 20);
                panel1.Height = panel1.MaximumSize.Height;
            }
        }

        /// <summary>
        /// Pending edits are saved before the picker opens, so a cancelled pick loses nothing.
        /// </summary>
        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            SaveIfModified();        
			long nPluNo = numTextPluNo.NumValue;
			SelectTablePlu dlg = new SelectTablePlu();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_nSelectedPlu = nPluNo;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
            // The picker reads the PLU list afresh and its index points into that list, so the
            // screen takes that list and finds its shown item in it again.
            m_aPluSummary = m_SlpClient.PluSummary;
            m_SlpClient.GetPluSummary(m_nCurrentPluNo, out m_nCurrentIdx);
            if (RefreshFromDb(dlg.m_nSelectedIndex))
            {
                RefreshDisplay();
                numTextDefPrice.Focus();
                numTextDefPrice.Select();
                numTextDefPrice.SelectAll();
            }
            else
            {
                MessageBox.Show(ResourceManage.GetString("MsgPluDeletedByOther"), theApp.sSoftName);
                // Removes the picked entry, keeping m_nCurrentIdx on the previously shown item. The
                // shown item itself stays listed, so the index never moves onto another.
                if (dlg.m_nSelectedIndex != m_nCurrentIdx)
                    m_aPluSummary.RemoveAt(dlg.m_nSelectedIndex);
                if (dlg.m_nSelectedIndex < m_nCurrentIdx)
                    m_nCurrentIdx--;
            }
        }

        private void buttonPrev_Click(object sender, System.EventArgs e)
        {
            SaveIfModified();
            // Items that RefreshFromDb rejects are skipped. If none is left in that direction, the
            // index and the display stay on the current item.
            int nIdx = m_nCurrentIdx;
            while (nIdx > 0)
            {
                nIdx--;
                if (RefreshFromDb(nIdx))
                {
                    RefreshDisplay();
                    return;
                }
            }
        }

        /// <summary>
        /// Mirrors Prev: it moves forward past items that fail to load, and stays on the current
        /// item if none after it loads.
        /// </summary>
        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            SaveIfModified();
            int nIdx = m_nCurrentIdx;
            while (nIdx < m_aPluSummary.Count-1)
            {
                nIdx++;
                if (RefreshFromDb(nIdx))
                {
                    RefreshDisplay();
                    return;
                }
            }
        }

        /// <summary>
        /// Saves the shown item. A standalone dialog then closes with OK, while an MDI child stays
        /// open for more edits.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            SaveIfModified();
            if (this.MdiParent == null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

		/// <summary>
		/// Jumps to a typed PLU number only if it is in the loaded list. An unknown number leaves
		/// the display unchanged. The shown item's edits are saved first, as the buttons do.
		/// </summary>
		private void numTextPluNo_Validated(object sender, System.EventArgs e)
		{
            try
            {
                long nPluNo = numTextPluNo.NumValue;
                if (nPluNo != m_nCurrentPluNo)
                {
                    int n = 0;
                    foreach (PluSummary sum in m_aPluSummary)
                    {
                        if (sum.m_nPluNo == nPluNo)
                        {
                            // The save runs only once a match is found. Typing an unknown number
                            // leaves pending edits on the controls until the next move or Save.
                            SaveIfModified();
                            if (RefreshFromDb(n))
                                RefreshDisplay();
                            return;
                        }
                        n++;
                    }
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DATABASE_ERROR);
            }
		}

        /// <summary>
        /// Zone combos still showing the previous default mode follow the new one, while zones set
        /// to another mode keep it. Example: the default changes from 1 to 0, zones at 1 become 0,
        /// and a zone at 2 stays 2.
        /// </summary>
        private void comboDefSaleMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                byte nSalesMode = (byte) SlpFieldList.GetComboBoxFieldValue(m_fieldSaleMode, comboDefSaleMode);
                foreach (ComboBox cbox in m_aSaleModeFields)
                {
                    if (SlpFieldList.GetComboBoxFieldValue(m_fieldSaleMode, cbox) == m_nDefSaleMode)
                    {
                        SlpFieldList.RefreshComboBoxFromField(m_fieldSaleMode, nSalesMode, cbox);
                    }
                }
                m_nDefSaleMode = nSalesMode;
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DATABASE_ERROR);
            }
        }

        /// <summary>
        /// Applies a new default price to every zone box still showing the old default, then
        /// records the new default. Example: with old default 150 and new default 180, boxes at 150
        /// become 180 and a box at 200 stays. Always returns true, so the typed value is accepted.
        /// </summary>
        private bool numTextDefPrice_ValueValidated(NumTextBoxCtrl sender, ref int nValue)
        {
            if (m_bIsRefreshing)
                return true;
            try
            {
                long nNewValue = numTextDefPrice.NumValue;
                foreach (NumTextBoxCtrl ctrl in m_aPriceFields)
                {
                    if (ctrl.NumValue == m_nDefPrice)
                        ctrl.NumValue = (int) nNewValue;
                }
                m_nDefPrice = (int) nNewValue;
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DATABASE_ERROR);
            }
            return true;
        }

        /// <summary>
        /// Updates the decimal digits of the price box at the same list position as the changed
        /// combo. The positions match because both lists are filled in the same loop.
        /// </summary>
        void comboZoneSaleMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIsRefreshing || !UseDifDecPt)
                return;
            try
            {
                int n = m_aSaleModeFields.IndexOf(sender);
                if (n >= 0 && n < m_aPriceFields.Count && m_fieldPrice != null)
                {
                    NumTextBoxCtrl ntx = (NumTextBoxCtrl) m_aPriceFields[n];
                    byte nSalesMode = (byte) SlpFieldList.GetComboBoxFieldValue(
                            m_fieldSaleMode, (ComboBoxEx) sender);
                    if (nSalesMode == 0)
                        ntx.DecPtDigits = m_fieldPrice.m_nDecPtDigits+1;
                    else
                        ntx.DecPtDigits = m_fieldPrice.m_nDecPtDigits;
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DATABASE_ERROR);
            }
        }

        /// <summary>
        /// Clears the client's PluSummary, the list this form takes back after each pick. The flag
        /// limits this to the first closing event.
        /// </summary>
        private void PriceChangeZone_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bIsClosing)
                return;
            m_bIsClosing = true;
            m_SlpClient.PluSummary = null;
        }

        /// <summary>
        /// Focus starts on the PLU number box so a number can be typed at once. Select is the
        /// AcceptButton, so Enter opens the picker.
        /// </summary>
        private void PriceChangeZone_Shown(object sender, EventArgs e)
        {
            numTextPluNo.Focus();
        }

    }
}

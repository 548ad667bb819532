/*
 * Collects the settings for a bulk price change: a signed percentage, whether it applies to all
 * PLUs or only highlighted ones, a price zone, and a rounding policy. The caller sets the public
 * fields before showing the dialog. Load then pushes them into the controls through InitPriceZone
 * and RefreshPricePolicy, and OK reads the controls back into the same fields. m_PricePolicy is
 * edited in place, and Load reads it without a null check, so it must be set before the dialog is
 * shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	public class EditBulkPriceChange : Teltavik.Slp.UI.WinControls.FormEx
	{
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioSelPlus;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioAllPlus;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox1;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox3;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonModifyPolicy;
        private NumTextBoxCtrl numTextPercent;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboUpDown;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioNone;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioAll;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioFixedOnly;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioWeighedOnly;
        private System.Windows.Forms.TextBox textPricePolicy;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboPriceZone;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPriceZone;

		private System.ComponentModel.Container components = null;
		public SlpClient m_SlpClient;
		/// <summary>
		/// Signed result: NumValue taken as is, negated when the second comboUpDown entry
		/// (decrease) is chosen.
		/// </summary>
		public int m_nPercent;
		public bool m_bAllPlus;
		public SlpPricePolicy m_PricePolicy;
		/// <summary>
		/// -1 selects the all-zones entry and 0 the default price; other values come from the
		/// setup's price zones. This is both the input that picks the initial selection and the
		/// output written on OK.
		/// </summary>
		public int m_nPriceZone = -1;
		/// <summary>
		/// Holds the zone value for each comboPriceZone item at the same index, so a selected index
		/// maps straight to a zone number.
		/// </summary>
		private ArrayList m_aZones = new ArrayList();

		public EditBulkPriceChange()
		{
			InitializeComponent();

			//Create the From with all the correct language strings
			ResourceManage.ChangeControlText(this.Controls);
			// Only the item text is translated, not the order; buttonOK_Click treats index 1 as a
			// decrease.
			for (int nCount = 0; nCount < this.comboUpDown.Items.Count ; nCount++)
				this.comboUpDown.Items[nCount] = ResourceManage.GetString(this.comboUpDown.Items[nCount].ToString());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditBulkPriceChange));
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.radioSelPlus = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioAllPlus = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.labelPriceZone = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboPriceZone = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUpDown = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTextPercent = new NumTextBoxCtrl();
            this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox3 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.radioNone = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonModifyPolicy = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.radioAll = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioFixedOnly = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioWeighedOnly = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.textPricePolicy = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(196, 430);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(264, 430);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(483, 30);
            this.label2.TabIndex = 2;
            this.label2.Text = "textChangePercent";
            // 
            // radioSelPlus
            // 
            this.radioSelPlus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioSelPlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioSelPlus.Location = new System.Drawing.Point(12, 26);
            this.radioSelPlus.Name = "radioSelPlus";
            this.radioSelPlus.Size = new System.Drawing.Size(165, 19);
            this.radioSelPlus.TabIndex = 0;
            this.radioSelPlus.Text = "Highlighted PLUs only";
            // 
            // radioAllPlus
            // 
            this.radioAllPlus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAllPlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioAllPlus.Location = new System.Drawing.Point(12, 50);
            this.radioAllPlus.Name = "radioAllPlus";
            this.radioAllPlus.Size = new System.Drawing.Size(306, 19);
            this.radioAllPlus.TabIndex = 1;
            this.radioAllPlus.Text = "All PLUs in batch price change";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.labelPriceZone);
            this.groupBox1.Controls.Add(this.comboPriceZone);
            this.groupBox1.Controls.Add(this.radioAllPlus);
            this.groupBox1.Controls.Add(this.radioSelPlus);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(8, 109);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(483, 87);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Apply the price change to:";
            // 
            // labelPriceZone
            // 
            this.labelPriceZone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPriceZone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPriceZone.Location = new System.Drawing.Point(324, 25);
            this.labelPriceZone.Name = "labelPriceZone";
            this.labelPriceZone.Size = new System.Drawing.Size(146, 19);
            this.labelPriceZone.TabIndex = 5;
            this.labelPriceZone.Text = "Price Zone";
            this.labelPriceZone.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboPriceZone
            // 
            this.comboPriceZone.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboPriceZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPriceZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboPriceZone.ItemHeight = 15;
            this.comboPriceZone.Location = new System.Drawing.Point(324, 49);
            this.comboPriceZone.Name = "comboPriceZone";
            this.comboPriceZone.Size = new System.Drawing.Size(120, 21);
            this.comboPriceZone.TabIndex = 2;
            // 
            // comboUpDown
            // 
            this.comboUpDown.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboUpDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUpDown.ItemHeight = 15;
            this.comboUpDown.Items.AddRange(new object[] {
            "Increase prices by",
            "Decrease prices by"});
            this.comboUpDown.Location = new System.Drawing.Point(12, 26);
            this.comboUpDown.Name = "comboUpDown";
            this.comboUpDown.Size = new System.Drawing.Size(125, 21);
            this.comboUpDown.TabIndex = 0;
            // 
            // numTextPercent
            // 
            this.numTextPercent.DecPtDigits = 2;
            this.numTextPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPercent.Location = new System.Drawing.Point(143, 26);
            this.numTextPercent.MaximumValue = 20000;
            this.numTextPercent.Name = "numTextPercent";
            this.numTextPercent.Size = new System.Drawing.Size(40, 22);
            this.numTextPercent.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.comboUpDown);
            this.groupBox2.Controls.Add(this.numTextPercent);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox2.Location = new System.Drawing.Point(8, 42);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(483, 57);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Price Change";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(189, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 18);
            this.label1.TabIndex = 7;
            this.label1.Text = "%";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.radioNone);
            this.groupBox3.Controls.Add(this.buttonModifyPolicy);
            this.groupBox3.Controls.Add(this.radioAll);
            this.groupBox3.Controls.Add(this.radioFixedOnly);
            this.groupBox3.Controls.Add(this.radioWeighedOnly);
            this.groupBox3.Controls.Add(this.textPricePolicy);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox3.Location = new System.Drawing.Point(8, 207);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(483, 201);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Price rounding policy";
            // 
            // radioNone
            // 
            this.radioNone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioNone.Location = new System.Drawing.Point(12, 23);
            this.radioNone.Name = "radioNone";
            this.radioNone.Size = new System.Drawing.Size(183, 20);
            this.radioNone.TabIndex = 0;
            this.radioNone.Text = "Do not round prices";
            // 
            // buttonModifyPolicy
            // 
            this.buttonModifyPolicy.BackImage = null;
            this.buttonModifyPolicy.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Modify;
            this.buttonModifyPolicy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonModifyPolicy.Image = ((System.Drawing.Image)(resources.GetObject("buttonModifyPolicy.Image")));
            this.buttonModifyPolicy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonModifyPolicy.Location = new System.Drawing.Point(408, 156);
            this.buttonModifyPolicy.Name = "buttonModifyPolicy";
            this.buttonModifyPolicy.Size = new System.Drawing.Size(62, 30);
            this.buttonModifyPolicy.TabIndex = 5;
            this.buttonModifyPolicy.Text = "&Modify";
            this.buttonModifyPolicy.UseVisualStyleBackColor = false;
            this.buttonModifyPolicy.Click += new System.EventHandler(this.buttonModifyPolicy_Click);
            // 
            // radioAll
            // 
            this.radioAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioAll.Location = new System.Drawing.Point(260, 23);
            this.radioAll.Name = "radioAll";
            this.radioAll.Size = new System.Drawing.Size(184, 20);
            this.radioAll.TabIndex = 1;
            this.radioAll.Text = "Round all prices";
            // 
            // radioFixedOnly
            // 
            this.radioFixedOnly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioFixedOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioFixedOnly.Location = new System.Drawing.Point(12, 48);
            this.radioFixedOnly.Name = "radioFixedOnly";
            this.radioFixedOnly.Size = new System.Drawing.Size(242, 18);
            this.radioFixedOnly.TabIndex = 2;
            this.radioFixedOnly.Text = "Round fixed prices only";
            // 
            // radioWeighedOnly
            // 
            this.radioWeighedOnly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioWeighedOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioWeighedOnly.Location = new System.Drawing.Point(260, 48);
            this.radioWeighedOnly.Name = "radioWeighedOnly";
            this.radioWeighedOnly.Size = new System.Drawing.Size(215, 18);
            this.radioWeighedOnly.TabIndex = 3;
            this.radioWeighedOnly.Text = "Round weighed prices only";
            // 
            // textPricePolicy
            // 
            this.textPricePolicy.BackColor = System.Drawing.Color.White;
            this.textPricePolicy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPricePolicy.Location = new System.Drawing.Point(12, 79);
            this.textPricePolicy.Multiline = true;
            this.textPricePolicy.Name = "textPricePolicy";
            this.textPricePolicy.ReadOnly = true;
            this.textPricePolicy.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textPricePolicy.Size = new System.Drawing.Size(458, 71);
            this.textPricePolicy.TabIndex = 4;
            // 
            // EditBulkPriceChange
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(503, 491);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditBulkPriceChange";
            this.ShowInTaskbar = false;
            this.Text = "Bulk Price Change";
            this.Load += new System.EventHandler(this.EditBulkPriceChange_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void RefreshPricePolicy()
		{
			// Shows one read-only text line per policy rule, in rule order.
			string [] aPolicyText = new string [m_PricePolicy.m_aPolicyRules.Count];
			for (int nCount = 0; nCount < m_PricePolicy.m_aPolicyRules.Count; nCount++)
			{
				SlpPricePolicyRule policyRule = (SlpPricePolicyRule) m_PricePolicy.m_aPolicyRules[nCount];
				aPolicyText[nCount] = policyRule.RuleText;
			}
			this.textPricePolicy.Lines = aPolicyText;

			// An unrecognised scope leaves the rounding radio buttons as they were.
			switch(m_PricePolicy.m_nRoundingScope)
			{
				case SlpPricePolicyScope.NONE:
					this.radioNone.Checked = true;
					break;
				case SlpPricePolicyScope.ALL:
					this.radioAll.Checked = true;
					break;
				case SlpPricePolicyScope.FIXED_ONLY:
					this.radioFixedOnly.Checked = true;
					break;
				case SlpPricePolicyScope.WEIGHED_ONLY:
					this.radioWeighedOnly.Checked = true;
					break;
				default:
					break;
			}				
		}

		private void GetPricePolicy()
		{
			// If no rounding radio is checked, the policy's existing scope is kept.
			if (this.radioNone.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.NONE;
			else if (this.radioAll.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.ALL;
			else if (this.radioFixedOnly.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.FIXED_ONLY;
			else if (this.radioWeighedOnly.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.WEIGHED_ONLY;
		}

		private void InitPriceZone()
		{
			if (SlpApp.theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled)
			{
				this.comboPriceZone.Items.Add(ResourceManage.GetString("TitleAllPriceZones"));
				this.m_aZones.Add(-1);

				this.comboPriceZone.Items.Add(ResourceManage.GetString("TitleDefaultPrice"));
				this.m_aZones.Add(0);

				// The first two items are fixed, so a zone of -1 maps to index 0 and 0 maps to
				// index 1. Any other zone is matched against the setup list in the loop below; if
				// nothing matches, no item is selected.
				if ((m_nPriceZone == -1) || (m_nPriceZone == 0))
					this.comboPriceZone.SelectedIndex = m_nPriceZone + 1;

				foreach (SlpFieldValue sfValue in SlpApp.theApp.theSetup.m_GeneralSettings.m_aPriceZones)
				{
					this.comboPriceZone.Items.Add(sfValue.m_sName);
					this.m_aZones.Add(sfValue.m_nValue);
					if (m_nPriceZone == sfValue.m_nValue)
						this.comboPriceZone.SelectedIndex = this.comboPriceZone.Items.Count - 1;
				}
			}
			else
			{
				// With zones disabled the combo stays empty, its SelectedIndex stays -1, and OK
				// leaves m_nPriceZone unchanged.
				this.labelPriceZone.Visible = false;
				this.comboPriceZone.Visible = false;
			}
		}

		private void EditBulkPriceChange_Load(object sender, System.EventArgs e)
		{
			if (m_bAllPlus) 
				this.radioAllPlus.Checked = true;
			else
				this.radioSelPlus.Checked = true;

			// The direction always starts at the first entry (increase) and is not restored from
			// m_nPercent.
			this.comboUpDown.SelectedIndex = 0;

			InitPriceZone();
			RefreshPricePolicy();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.m_nPercent = this.numTextPercent.NumValue;
			// For example, entering 5 with the decrease entry selected stores -5.
			if (this.comboUpDown.SelectedIndex == 1)
				m_nPercent = m_nPercent * -1;
			this.m_bAllPlus = this.radioAllPlus.Checked;

			// Without a selection (-1), for example when zones are disabled or unmatched, the
			// caller's zone is kept.
			int nSel = this.comboPriceZone.SelectedIndex;
			if (nSel >= 0 && nSel < m_aZones.Count)
				m_nPriceZone = (int) m_aZones[nSel];
	
			// Writes the chosen rounding scope into the shared m_PricePolicy object.
			GetPricePolicy();
		}

		private void buttonModifyPolicy_Click(object sender, System.EventArgs e)
		{
			EditPricePolicy dlgEditPricePolicy = new EditPricePolicy();
			dlgEditPricePolicy.m_SlpClient = this.m_SlpClient;
			if (this.m_PricePolicy == null)
				return;

			// Saves the current radio choice into the policy first, so the nested dialog starts
			// from what is on screen.
			GetPricePolicy();
			dlgEditPricePolicy.m_PricePolicy.Copy(this.m_PricePolicy);
			if (dlgEditPricePolicy.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			// Copies the edited rules and scope back only after OK; RefreshPricePolicy then
			// redraws the rule text and the radio buttons.
			this.m_PricePolicy.Copy(dlgEditPricePolicy.m_PricePolicy);
			RefreshPricePolicy();
		}
	}
}

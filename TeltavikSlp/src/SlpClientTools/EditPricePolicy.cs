/*
 * Shows a price policy for editing and writes the edits back into the same object. Load turns each
 * rule of m_PricePolicy into one line of the text box and checks the radio button for its rounding
 * scope. OK rebuilds the rules from the lines and sets the scope from the checked button. The
 * caller's values must be in m_PricePolicy before Load runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a price policy: its rules, one a line, and which prices the rounding applies to.
	/// m_PricePolicy starts as an empty policy, so a caller may copy its own policy into it
	/// before ShowDialog or leave it for a new one; after OK it holds the edited policy.
	/// </summary>
	public class EditPricePolicy : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The policy edited (a new empty policy until the caller gives one)</summary>
		public SlpPricePolicy m_PricePolicy = new SlpPricePolicy();

		private TextBox textRules;
		private RadioButtonEx radioNone;
		private RadioButtonEx radioAll;
		private RadioButtonEx radioFixedOnly;
		private RadioButtonEx radioWeighedOnly;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditPricePolicy()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelRules = new LabelTitleEx();
			GroupBoxEx groupRounding = new GroupBoxEx();
			this.textRules = new TextBox();
			this.radioNone = new RadioButtonEx();
			this.radioAll = new RadioButtonEx();
			this.radioFixedOnly = new RadioButtonEx();
			this.radioWeighedOnly = new RadioButtonEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelRules.Text = ResourceManage.GetString("Price Policy");
			labelRules.Location = new Point(12, 12);
			labelRules.Size = new Size(400, 20);
			this.textRules.Multiline = true;
			this.textRules.AcceptsReturn = true;
			this.textRules.ScrollBars = ScrollBars.Vertical;
			this.textRules.Location = new Point(12, 36);
			this.textRules.Size = new Size(400, 150);
			this.textRules.TabIndex = 0;

			groupRounding.Text = ResourceManage.GetString("Rounding");
			groupRounding.Location = new Point(12, 194);
			groupRounding.Size = new Size(400, 76);
			InitRadio(this.radioNone, "None", 10, 20, 1);
			InitRadio(this.radioAll, "All", 200, 20, 2);
			InitRadio(this.radioFixedOnly, "Fixed Only", 10, 46, 3);
			InitRadio(this.radioWeighedOnly, "Weighed Only", 200, 46, 4);
			groupRounding.Controls.Add(this.radioNone);
			groupRounding.Controls.Add(this.radioAll);
			groupRounding.Controls.Add(this.radioFixedOnly);
			groupRounding.Controls.Add(this.radioWeighedOnly);

			DialogLayout.InitOkCancel(this.buttonOK, this.buttonCancel, 280, 280, 5, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(424, 322);
			this.Controls.Add(labelRules);
			this.Controls.Add(this.textRules);
			this.Controls.Add(groupRounding);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.CancelButton = this.buttonCancel;
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Price Policy"));
			this.Load += new EventHandler(this.EditPricePolicy_Load);
			this.ResumeLayout(false);
		}

		private static void InitRadio(RadioButtonEx radio, string sText, int nX, int nY, int nTabIndex)
		{
			radio.Text = ResourceManage.GetString(sText);
			radio.Location = new Point(nX, nY);
			radio.Size = new Size(180, 22);
			radio.TabIndex = nTabIndex;
		}

		private void EditPricePolicy_Load(object sender, EventArgs e)
		{
			// A caller that set the field to null gets an empty policy, so Load and OK both have
			// an object to work on.
			if (m_PricePolicy == null)
			{
				m_PricePolicy = new SlpPricePolicy();
			}
			// Rules are cast to SlpPricePolicyRule and shown in order, one a line: three rules
			// give three lines.
			string[] aLines = new string[m_PricePolicy.m_aPolicyRules.Count];
			for (int i = 0; i < aLines.Length; i++)
			{
				aLines[i] = ((SlpPricePolicyRule)m_PricePolicy.m_aPolicyRules[i]).RuleText;
			}
			this.textRules.Lines = aLines;
			// Any other scope, NONE included, checks None.
			switch (m_PricePolicy.m_nRoundingScope)
			{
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
					this.radioNone.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Each line that holds text becomes one rule; blank lines are dropped.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Clearing first makes OK replace the rules rather than add to them; a line "  abc "
			// becomes the rule "abc".
			m_PricePolicy.m_aPolicyRules.Clear();
			foreach (string sLine in this.textRules.Lines)
			{
				if (sLine.Trim().Length > 0)
				{
					m_PricePolicy.m_aPolicyRules.Add(new SlpPricePolicyRule(sLine.Trim()));
				}
			}
			// Load always checks one button, so the final else is reached with None checked.
			if (this.radioAll.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.ALL;
			else if (this.radioFixedOnly.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.FIXED_ONLY;
			else if (this.radioWeighedOnly.Checked)
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.WEIGHED_ONLY;
			else
				m_PricePolicy.m_nRoundingScope = SlpPricePolicyScope.NONE;
			this.DialogResult = DialogResult.OK;
		}
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The default fonts of the scale font settings: the fonts new receipt descriptions and store
	/// names and addresses start with, whether PLU descriptions start bold, the line spacing, and
	/// the font of each PLU description line when the line defaults are used. The fonts offered
	/// are the enabled fonts of m_FontSettings itself. The caller sets m_FontSettings (a locked
	/// copy) before ShowDialog and puts it back after OK.
	/// </summary>
	public class EditDefaultFonts : FormEx
	{
		/// <summary>Number of PLU description lines that get a default font</summary>
		private const int PLU_LINES = 8;

		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The font settings edited (set by the caller before ShowDialog)</summary>
		public SlpFontSettings m_FontSettings;

		/// <summary>The enabled fonts, in the order of every font combo's items</summary>
		private readonly ArrayList m_aFonts = new ArrayList();

		private ComboBoxEx comboReceiptDesc;
		private ComboBoxEx comboStoreName;
		private ComboBoxEx comboStoreAddr;
		private CheckBoxEx checkPluBold;
		private NumTextBox numTextLineSpacing;
		private CheckBoxEx checkUseLineFonts;
		private ComboBoxEx[] m_aLineCombos = new ComboBoxEx[PLU_LINES];
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditDefaultFonts()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.comboReceiptDesc = new ComboBoxEx();
			this.comboStoreName = new ComboBoxEx();
			this.comboStoreAddr = new ComboBoxEx();
			this.checkPluBold = new CheckBoxEx();
			this.numTextLineSpacing = new NumTextBox();
			this.checkUseLineFonts = new CheckBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			AddRow("Receipt Description", this.comboReceiptDesc, 12, 15, 0);
			AddRow("Store Name", this.comboStoreName, 12, 45, 1);
			AddRow("Store Address", this.comboStoreAddr, 12, 75, 2);
			AddRow("Line Spacing", this.numTextLineSpacing, 12, 105, 3);
			this.numTextLineSpacing.m_nMinValue = 0;
			this.numTextLineSpacing.m_nMaxValue = 99;
			this.numTextLineSpacing.Width = 60;
			this.checkPluBold.Text = ResourceManage.GetString("PLU Description Bold");
			this.checkPluBold.Location = new Point(12, 135);
			this.checkPluBold.Size = new Size(300, 22);
			this.checkPluBold.TabIndex = 4;
			this.Controls.Add(this.checkPluBold);

			this.checkUseLineFonts.Text = ResourceManage.GetString("Use Default Font of Each PLU Line");
			this.checkUseLineFonts.Location = new Point(12, 165);
			this.checkUseLineFonts.Size = new Size(300, 22);
			this.checkUseLineFonts.TabIndex = 5;
			this.checkUseLineFonts.CheckedChanged += new EventHandler(this.checkUseLineFonts_CheckedChanged);
			this.Controls.Add(this.checkUseLineFonts);
			for (int i = 0; i < PLU_LINES; i++)
			{
				m_aLineCombos[i] = new ComboBoxEx();
				AddRow(string.Format(ResourceManage.GetString("Line {0}"), i + 1), m_aLineCombos[i], 32, 195 + 28 * i, 6 + i);
			}

			int nButtonY = 195 + 28 * PLU_LINES + 10;
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 260, nButtonY, 6 + PLU_LINES, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(404, nButtonY + 42);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Default Fonts"));
			this.Load += new EventHandler(this.EditDefaultFonts_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title at nX and its box (a font combo unless a text box) beside it.</summary>
		private void AddRow(string sTitle, Control control, int nX, int nY, int nTabIndex)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(nX, nY + 3);
			label.Size = new Size(170 - nX, 20);
			control.Location = new Point(180, nY);
			control.Size = new Size(200, 21);
			control.TabIndex = nTabIndex;
			ComboBox combo = control as ComboBox;
			if (combo != null)
			{
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
			}
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void EditDefaultFonts_Load(object sender, EventArgs e)
		{
			if (m_FontSettings == null)
			{
				m_FontSettings = new SlpFontSettings();
			}
			m_aFonts.Clear();
			foreach (SlpScaleFont font in m_FontSettings.m_aScaleFonts)
			{
				if (font.m_bIsEnabled)
				{
					m_aFonts.Add(font);
				}
			}
			FillCombo(this.comboReceiptDesc, m_FontSettings.m_nReceiptDescFont);
			FillCombo(this.comboStoreName, m_FontSettings.m_nDefStoreNameFont);
			FillCombo(this.comboStoreAddr, m_FontSettings.m_nDefStoreAddrFont);
			for (int i = 0; i < PLU_LINES; i++)
			{
				int nFontId = (i < m_FontSettings.m_aPluLineFonts.Count) ? Convert.ToInt32(m_FontSettings.m_aPluLineFonts[i]) : -1;
				FillCombo(m_aLineCombos[i], nFontId);
			}
			this.numTextLineSpacing.NumValue = m_FontSettings.m_nLineSpacing;
			this.checkPluBold.Checked = m_FontSettings.m_bPluDefaultBold;
			this.checkUseLineFonts.Checked = m_FontSettings.m_bUsePluDefLineFonts;
			RefreshLineCombos();
		}

		/// <summary>Lists the enabled fonts and selects the one of the id (the first when none has it).</summary>
		private void FillCombo(ComboBox combo, int nFontId)
		{
			combo.Items.Clear();
			int nSel = 0;
			for (int i = 0; i < m_aFonts.Count; i++)
			{
				SlpScaleFont font = (SlpScaleFont)m_aFonts[i];
				combo.Items.Add(font.m_nId.ToString() + ": " + font.m_sName);
				if (font.m_nId == nFontId)
				{
					nSel = i;
				}
			}
			if (combo.Items.Count > 0)
			{
				combo.SelectedIndex = nSel;
			}
		}

		/// <summary>Id of the font chosen in a combo; the old id when the combo has none.</summary>
		private int SelectedFontId(ComboBox combo, int nOldId)
		{
			if (combo.SelectedIndex < 0 || combo.SelectedIndex >= m_aFonts.Count)
			{
				return nOldId;
			}
			return ((SlpScaleFont)m_aFonts[combo.SelectedIndex]).m_nId;
		}

		private void RefreshLineCombos()
		{
			foreach (ComboBoxEx combo in m_aLineCombos)
			{
				combo.Enabled = this.checkUseLineFonts.Checked;
			}
		}

		private void checkUseLineFonts_CheckedChanged(object sender, EventArgs e)
		{
			RefreshLineCombos();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_FontSettings.m_nReceiptDescFont = SelectedFontId(this.comboReceiptDesc, m_FontSettings.m_nReceiptDescFont);
			m_FontSettings.m_nDefStoreNameFont = SelectedFontId(this.comboStoreName, m_FontSettings.m_nDefStoreNameFont);
			m_FontSettings.m_nDefStoreAddrFont = SelectedFontId(this.comboStoreAddr, m_FontSettings.m_nDefStoreAddrFont);
			m_FontSettings.m_nLineSpacing = this.numTextLineSpacing.LimitCheck(this.numTextLineSpacing.NumValue);
			m_FontSettings.m_bPluDefaultBold = this.checkPluBold.Checked;
			m_FontSettings.m_bUsePluDefLineFonts = this.checkUseLineFonts.Checked;
			// Line i of a PLU description takes entry i of the list.
			SlpArrayList aLineFonts = new SlpArrayList();
			for (int i = 0; i < PLU_LINES; i++)
			{
				int nOldId = (i < m_FontSettings.m_aPluLineFonts.Count) ? Convert.ToInt32(m_FontSettings.m_aPluLineFonts[i]) : 1;
				aLineFonts.Add(SelectedFontId(m_aLineCombos[i], nOldId));
			}
			m_FontSettings.m_aPluLineFonts = aLineFonts;
			this.DialogResult = DialogResult.OK;
		}
	}
}

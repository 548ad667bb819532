/*
 * Edits the scale fonts of m_FontSettings and the font attributes the scales allow. The list and
 * the edit buttons come from SetupListFormBase; the overrides here give it the font list (Items),
 * each font's number and row texts, the filling of the boxes, the delete rule, the input check and
 * the reading of the boxes into a font. The attribute list is filled on Load under m_bFilling.
 * After that, each tick is written straight into m_FontSettings and sets m_bIsModified, and Close
 * does not undo it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The scale fonts: lists the fonts of m_FontSettings and adds, changes and deletes them
	/// with the boxes beside the list, and sets which font attributes the scales allow. The
	/// caller sets m_FontSettings (a locked copy) before ShowDialog; every change is made in it
	/// at once and sets m_bIsModified, which tells the caller to put it back. Fonts added go to
	/// their place in number order.
	/// </summary>
	public class SelectFontSetup : SetupListFormBase
	{
		/// <summary>The font settings edited (set by the caller before ShowDialog)</summary>
		public SlpFontSettings m_FontSettings;

		private NumTextBox numTextId;
		private TextBox textName;
		private CheckBoxEx checkEnabled;
		private CheckBoxEx checkAsian;
		private NumTextBox numTextCharX;
		private NumTextBox numTextDispX;
		private NumTextBox numTextDispY;
		private NumTextBox numTextSpacing;
		private NumTextBox numTextWinSize;
		private NumTextBox numTextAc4000Code;
		private CheckedListBoxEx listAttributes;
		private ButtonEx buttonClose;
		/// <summary>Set while the boxes are filled, so that filling is not taken as an edit</summary>
		private bool m_bFilling = false;

		public SelectFontSetup()
			: base(true)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.numTextId = new NumTextBox();
			this.textName = new TextBox();
			this.checkEnabled = new CheckBoxEx();
			this.checkAsian = new CheckBoxEx();
			this.numTextCharX = new NumTextBox();
			this.numTextDispX = new NumTextBox();
			this.numTextDispY = new NumTextBox();
			this.numTextSpacing = new NumTextBox();
			this.numTextWinSize = new NumTextBox();
			this.numTextAc4000Code = new NumTextBox();
			this.listAttributes = new CheckedListBoxEx();
			this.buttonClose = new ButtonEx();
			this.SuspendLayout();

			InitList(12, 12, 330, 380, 0);
			this.listItems.Columns.Add(ResourceManage.GetString("No."), 45, HorizontalAlignment.Right);
			this.listItems.Columns.Add(ResourceManage.GetString("Name"), 150, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Enable"), 60, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Width"), 55, HorizontalAlignment.Right);

			SetRowLayout(360, 12, 150, 515, 1);
			AddRow("No.", this.numTextId, 0, 60);
			this.numTextId.m_nMinValue = 1;
			this.numTextId.m_nMaxValue = 99;
			AddRow("Name", this.textName, 1, 170);
			this.textName.MaxLength = 32;
			AddRow("Character Width", this.numTextCharX, 2, 60);
			this.numTextCharX.m_nMaxValue = 999;
			AddRow("Display Width", this.numTextDispX, 3, 60);
			this.numTextDispX.m_nMaxValue = 999;
			AddRow("Display Height", this.numTextDispY, 4, 60);
			this.numTextDispY.m_nMaxValue = 999;
			AddRow("Character Spacing", this.numTextSpacing, 5, 60);
			this.numTextSpacing.m_nMaxValue = 99;
			AddRow("Windows Font Size", this.numTextWinSize, 6, 60);
			this.numTextWinSize.m_nMaxValue = 999;
			AddRow("AC-4000 Font Code", this.numTextAc4000Code, 7, 60);
			this.numTextAc4000Code.m_nMaxValue = 255;
			this.checkEnabled.Text = ResourceManage.GetString("Enable");
			this.checkEnabled.Location = new Point(360, 252);
			this.checkEnabled.Size = new Size(140, 22);
			this.checkEnabled.TabIndex = 9;
			this.checkAsian.Text = ResourceManage.GetString("Asian Font");
			this.checkAsian.Location = new Point(510, 252);
			this.checkAsian.Size = new Size(140, 22);
			this.checkAsian.TabIndex = 10;
			this.Controls.Add(this.checkEnabled);
			this.Controls.Add(this.checkAsian);

			InitEditButtons(360, 284, 11);

			LabelTitleEx labelAttributes = new LabelTitleEx();
			labelAttributes.Text = ResourceManage.GetString("Font Attributes Allowed");
			labelAttributes.Location = new Point(360, 324);
			labelAttributes.Size = new Size(290, 20);
			this.listAttributes.CheckOnClick = true;
			this.listAttributes.MultiColumn = true;
			this.listAttributes.ColumnWidth = 95;
			this.listAttributes.Location = new Point(360, 346);
			this.listAttributes.Size = new Size(290, 46);
			this.listAttributes.TabIndex = 14;
			this.listAttributes.ItemCheck += new ItemCheckEventHandler(this.listAttributes_ItemCheck);
			this.Controls.Add(labelAttributes);
			this.Controls.Add(this.listAttributes);

			InitButton(this.buttonClose, "&Close", ButtonEx.ButtonTypes.Close, 588, 404, 15);
			this.buttonClose.DialogResult = DialogResult.Cancel;

			InitDialog(662, 446, this.buttonClose, "Scale Fonts");
			this.Load += new EventHandler(this.SelectFontSetup_Load);
			this.ResumeLayout(false);
		}

		private void SelectFontSetup_Load(object sender, EventArgs e)
		{
			if (m_FontSettings == null)
			{
				m_FontSettings = new SlpFontSettings();
			}
			// Guards listAttributes_ItemCheck, so any ItemCheck raised while the attributes are
			// added neither writes a setting back nor sets m_bIsModified.
			m_bFilling = true;
			// Row i is attribute i; listAttributes_ItemCheck relies on this when it passes the row
			// index e.Index to SetSetting.
			for (int i = 0; i < (int)SlpFontAttribute.FONTATTR_COUNT; i++)
			{
				this.listAttributes.Items.Add(m_FontSettings.m_aFontAttributes.GetTitle(i),
					m_FontSettings.m_aFontAttributes.GetSetting(i));
			}
			m_bFilling = false;
			RefreshList(0);
		}

		protected override IList Items
		{
			get { return m_FontSettings.m_aScaleFonts; }
		}

		protected override int NumberOf(object item)
		{
			return ((SlpScaleFont)item).m_nId;
		}

		protected override string[] RowTexts(object item)
		{
			SlpScaleFont font = (SlpScaleFont)item;
			// The four texts match the four columns added in InitializeComponent: number, name,
			// Yes/No for enabled, and character width.
			return new string[] { font.m_nId.ToString(), font.m_sName, SlpUtils.GetYesNoString(font.m_bIsEnabled), font.m_nCharX.ToString() };
		}

		/// <summary>Fills the boxes from the selected font (a new font's values when none).</summary>
		protected override void ShowEntry(object item)
		{
			SlpScaleFont font = (SlpScaleFont)item;
			// With no font selected, the boxes show a new font's defaults under the number
			// NextFreeNumber gives, ready for an add.
			if (font == null)
			{
				font = new SlpScaleFont();
				font.m_nId = NextFreeNumber();
			}
			this.numTextId.NumValue = font.m_nId;
			this.textName.Text = font.m_sName;
			this.checkEnabled.Checked = font.m_bIsEnabled;
			this.checkAsian.Checked = font.m_bIsAsian;
			this.numTextCharX.NumValue = font.m_nCharX;
			this.numTextDispX.NumValue = font.m_nCharDispX;
			this.numTextDispY.NumValue = font.m_nCharDispY;
			this.numTextSpacing.NumValue = font.m_nCharSpacing;
			this.numTextWinSize.NumValue = font.m_nWinFontSize;
			this.numTextAc4000Code.NumValue = font.m_nAc4000Code;
		}

		/// <summary>The last font can't be deleted.</summary>
		protected override bool CanDelete(object item)
		{
			// A null selection or a list of one font gives false; with two fonts, one may be
			// deleted, leaving one.
			return item != null && m_FontSettings.m_aScaleFonts.Count > 1;
		}

		/// <summary>
		/// Checks the boxes: a font needs a name and a number no other font has (other than the
		/// font being changed).
		/// </summary>
		protected override bool CheckInput(object fontChanged)
		{
			int nId = this.numTextId.NumValue;
			// The number gets this explicit check because ReadInput stores it without LimitCheck,
			// unlike the other number boxes; with the range 1 to 99, an entry of 0 or 100 is
			// refused here.
			if (nId < this.numTextId.m_nMinValue || nId > this.numTextId.m_nMaxValue)
			{
				return Refuse("MsgInvalidValue", this.numTextId);
			}
			return CheckNumberAndName(fontChanged, this.numTextId, this.textName);
		}

		protected override object ReadInput(object oldItem)
		{
			// A changed font is updated in place, so the object in m_aScaleFonts stays the same
			// one; only an add creates a new SlpScaleFont.
			SlpScaleFont font = (oldItem != null) ? (SlpScaleFont)oldItem : new SlpScaleFont();
			font.m_nId = this.numTextId.NumValue;
			font.m_sName = this.textName.Text.Trim();
			font.m_bIsEnabled = this.checkEnabled.Checked;
			font.m_bIsAsian = this.checkAsian.Checked;
			font.m_nCharX = this.numTextCharX.LimitCheck(this.numTextCharX.NumValue);
			font.m_nCharDispX = this.numTextDispX.LimitCheck(this.numTextDispX.NumValue);
			font.m_nCharDispY = this.numTextDispY.LimitCheck(this.numTextDispY.NumValue);
			font.m_nCharSpacing = this.numTextSpacing.LimitCheck(this.numTextSpacing.NumValue);
			font.m_nWinFontSize = this.numTextWinSize.LimitCheck(this.numTextWinSize.NumValue);
			font.m_nAc4000Code = this.numTextAc4000Code.LimitCheck(this.numTextAc4000Code.NumValue);
			return font;
		}

		private void listAttributes_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (m_bFilling)
			{
				return;
			}
			// ItemCheck fires before the box changes, so e.NewValue holds the state chosen rather
			// than the current one; it is written into m_FontSettings at once.
			m_FontSettings.m_aFontAttributes.SetSetting(e.Index, e.NewValue == CheckState.Checked);
			m_bIsModified = true;
		}
	}
}

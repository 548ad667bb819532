using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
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
	/// at once and sets m_bIsModified, which tells the caller to put it back.
	/// </summary>
	public class SelectFontSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The font settings edited (set by the caller before ShowDialog)</summary>
		public SlpFontSettings m_FontSettings;

		/// <summary>True when a font or an attribute was changed</summary>
		public bool m_bIsModified = false;

		private ListViewEx listFonts;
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
		private ButtonEx buttonAdd;
		private ButtonEx buttonUpdate;
		private ButtonEx buttonDelete;
		private ButtonEx buttonClose;
		/// <summary>Set while the boxes are filled, so that filling is not taken as an edit</summary>
		private bool m_bFilling = false;

		public SelectFontSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listFonts = new ListViewEx();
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
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonClose = new ButtonEx();
			this.SuspendLayout();

			this.listFonts.View = View.Details;
			this.listFonts.FullRowSelect = true;
			this.listFonts.HideSelection = false;
			this.listFonts.MultiSelect = false;
			this.listFonts.Location = new Point(12, 12);
			this.listFonts.Size = new Size(330, 380);
			this.listFonts.TabIndex = 0;
			this.listFonts.Columns.Add(ResourceManage.GetString("No."), 45, HorizontalAlignment.Right);
			this.listFonts.Columns.Add(ResourceManage.GetString("Name"), 150, HorizontalAlignment.Left);
			this.listFonts.Columns.Add(ResourceManage.GetString("Enable"), 60, HorizontalAlignment.Left);
			this.listFonts.Columns.Add(ResourceManage.GetString("Width"), 55, HorizontalAlignment.Right);
			this.listFonts.SelectedIndexChanged += new EventHandler(this.listFonts_SelectedIndexChanged);
			this.Controls.Add(this.listFonts);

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

			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, 360, 284, 11);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, 430, 284, 12);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, 500, 284, 13);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);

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

			this.ClientSize = new Size(662, 446);
			this.CancelButton = this.buttonClose;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Scale Fonts");
			this.Load += new EventHandler(this.SelectFontSetup_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow of the right side.</summary>
		private void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(360, 15 + 30 * nRow);
			label.Size = new Size(150, 20);
			control.Location = new Point(515, 12 + 30 * nRow);
			control.Size = new Size(nWidth, 21);
			control.TabIndex = 1 + nRow;
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void InitButton(ButtonEx button, string sText, ButtonEx.ButtonTypes nType, int nX, int nY, int nTabIndex)
		{
			button.ButtonType = nType;
			button.Text = ResourceManage.GetString(sText);
			button.Location = new Point(nX, nY);
			button.Size = new Size(62, 30);
			button.TabIndex = nTabIndex;
			this.Controls.Add(button);
		}

		private void SelectFontSetup_Load(object sender, EventArgs e)
		{
			if (m_FontSettings == null)
			{
				m_FontSettings = new SlpFontSettings();
			}
			m_bFilling = true;
			for (int i = 0; i < (int)SlpFontAttribute.FONTATTR_COUNT; i++)
			{
				this.listAttributes.Items.Add(m_FontSettings.m_aFontAttributes.GetTitle(i),
					m_FontSettings.m_aFontAttributes.GetSetting(i));
			}
			m_bFilling = false;
			RefreshList(0);
		}

		/// <summary>Lists the fonts and selects the one at the position (none when out of range).</summary>
		private void RefreshList(int nSelect)
		{
			this.listFonts.BeginUpdate();
			this.listFonts.Items.Clear();
			foreach (SlpScaleFont font in m_FontSettings.m_aScaleFonts)
			{
				ListViewItem item = new ListViewItem(new string[] { font.m_nId.ToString(), font.m_sName,
					SlpUtils.GetYesNoString(font.m_bIsEnabled), font.m_nCharX.ToString() });
				item.Tag = font;
				this.listFonts.Items.Add(item);
			}
			this.listFonts.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listFonts.Items.Count)
			{
				this.listFonts.Items[nSelect].Selected = true;
				this.listFonts.EnsureVisible(nSelect);
			}
			ShowSelected();
		}

		private SlpScaleFont SelectedFont
		{
			get
			{
				return (this.listFonts.SelectedItems.Count > 0) ? (SlpScaleFont)this.listFonts.SelectedItems[0].Tag : null;
			}
		}

		/// <summary>Fills the boxes from the selected font (a new font's values when none).</summary>
		private void ShowSelected()
		{
			SlpScaleFont font = SelectedFont;
			if (font == null)
			{
				font = new SlpScaleFont();
				font.m_nId = NextFreeId();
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
			this.buttonUpdate.Enabled = SelectedFont != null;
			this.buttonDelete.Enabled = SelectedFont != null && m_FontSettings.m_aScaleFonts.Count > 1;
		}

		private int NextFreeId()
		{
			int nId = 1;
			while (m_FontSettings.GetFont(nId) != null)
			{
				nId++;
			}
			return nId;
		}

		private void listFonts_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		/// <summary>
		/// Checks the boxes: a font needs a name and a number no other font has (other than the
		/// font being changed).
		/// </summary>
		private bool CheckInput(SlpScaleFont fontChanged)
		{
			int nId = this.numTextId.NumValue;
			if (nId < this.numTextId.m_nMinValue || nId > this.numTextId.m_nMaxValue)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextId.Focus();
				return false;
			}
			SlpScaleFont other = m_FontSettings.GetFont(nId);
			if (other != null && other != fontChanged)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgNumberAlreadyUsed"), this.Text);
				this.numTextId.Focus();
				return false;
			}
			if (this.textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textName.Focus();
				return false;
			}
			return true;
		}

		private void ReadInput(SlpScaleFont font)
		{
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
		}

		/// <summary>Adds a font made of the boxes; the list stays in number order.</summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!CheckInput(null))
			{
				return;
			}
			SlpScaleFont font = new SlpScaleFont();
			ReadInput(font);
			int nPos = 0;
			while (nPos < m_FontSettings.m_aScaleFonts.Count && ((SlpScaleFont)m_FontSettings.m_aScaleFonts[nPos]).m_nId < font.m_nId)
			{
				nPos++;
			}
			m_FontSettings.m_aScaleFonts.Insert(nPos, font);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		/// <summary>Writes the boxes into the selected font.</summary>
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			SlpScaleFont font = SelectedFont;
			if (font == null || !CheckInput(font))
			{
				return;
			}
			ReadInput(font);
			m_bIsModified = true;
			RefreshList(m_FontSettings.m_aScaleFonts.IndexOf(font));
		}

		/// <summary>Deletes the selected font; the last font can't be deleted.</summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpScaleFont font = SelectedFont;
			if (font == null || m_FontSettings.m_aScaleFonts.Count <= 1)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = m_FontSettings.m_aScaleFonts.IndexOf(font);
			m_FontSettings.m_aScaleFonts.Remove(font);
			m_bIsModified = true;
			RefreshList(Math.Min(nPos, m_FontSettings.m_aScaleFonts.Count - 1));
		}

		private void listAttributes_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (m_bFilling)
			{
				return;
			}
			m_FontSettings.m_aFontAttributes.SetSetting(e.Index, e.NewValue == CheckState.Checked);
			m_bIsModified = true;
		}
	}
}

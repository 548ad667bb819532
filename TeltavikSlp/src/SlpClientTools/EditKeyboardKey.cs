using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one key of a two-sheet keyboard: the key's row on the upper sheet (m_rowKeyUpper)
	/// and on the lower sheet (m_rowKeyLower). Each sheet has its key type, its data (the PLU
	/// number of a preset key) and its text; the key has a text and a background colour and may
	/// be joined with the key to its right and/or below it when the caller gives their sizes
	/// (m_fDoubleWidth, m_fDoubleHeight; 0 when there is none). The rows are copies: the caller
	/// takes them over after OK.
	/// The keyboards of the AC and BC scales (KeyboardKeyTable) and the UNI-3 presets
	/// (Uni3PresetKeyTable) are edited alike; the table decides the columns.
	/// </summary>
	public class EditKeyboardKey : FormEx
	{
		/// <summary>The client</summary>
		public SlpClient m_SlpClient = null;
		/// <summary>The key table the rows belong to</summary>
		public SlpDbTable m_tableKeyboardKeys = null;
		/// <summary>The preset key setup (key types)</summary>
		public SlpPresetKeySetup m_PresetKeySettings = null;
		/// <summary>The key's row on the upper sheet</summary>
		public DataRow m_rowKeyUpper = null;
		/// <summary>The key's row on the lower sheet</summary>
		public DataRow m_rowKeyLower = null;
		/// <summary>True when a key's type and data are edited, not only its look</summary>
		public bool m_bIsEdit = false;
		/// <summary>True when the key's place can hold a preset (PLU) key</summary>
		public bool m_bIsPresetKey = false;
		/// <summary>True when the keyboard's default key is edited</summary>
		public bool m_bIsDefaultKey = false;
		/// <summary>The keyboard's scale model (decides the key types)</summary>
		public SlpScaleModel m_nModel = SlpScaleModel.Ac4000;
		/// <summary>The keyboard's custom colours (as the colour dialog keeps them), or null</summary>
		public int[] m_aCustomColors = null;
		/// <summary>Width of the key in mm</summary>
		public float m_fWidth = 0;
		/// <summary>Height of the key in mm</summary>
		public float m_fHeight = 0;
		/// <summary>Width in mm when joined with the key to the right; 0: cannot be joined</summary>
		public float m_fDoubleWidth = 0;
		/// <summary>Height in mm when joined with the key below; 0: cannot be joined</summary>
		public float m_fDoubleHeight = 0;

		/// <summary>Pixels a mm in the preview</summary>
		private const float PREVIEW_SCALE = 4f;

		// The columns of the table edited
		private int m_nColType;
		private int m_nColData;
		private int m_nColText;
		private int m_nColTextColor;
		private int m_nColBackColor;
		private int m_nColLink;
		/// <summary>True when the type column holds the type's id, false its place in the list</summary>
		private bool m_bTypeIsId;
		/// <summary>The key types offered (SlpField)</summary>
		private ArrayList m_aKeyTypes = new ArrayList();

		private ComboBoxEx comboTypeUpper;
		private NumericUpDown numericDataUpper;
		private TextBox textUpper;
		private ComboBoxEx comboTypeLower;
		private NumericUpDown numericDataLower;
		private TextBox textLower;
		private CheckBoxEx checkDoubleWidth;
		private CheckBoxEx checkDoubleHeight;
		private Panel panelPreview;
		private Color m_TextColor;
		private Color m_BackColor;

		public EditKeyboardKey()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			GroupBoxEx groupUpper = new GroupBoxEx();
			GroupBoxEx groupLower = new GroupBoxEx();
			this.comboTypeUpper = new ComboBoxEx();
			this.numericDataUpper = new NumericUpDown();
			this.textUpper = new TextBox();
			this.comboTypeLower = new ComboBoxEx();
			this.numericDataLower = new NumericUpDown();
			this.textLower = new TextBox();
			this.checkDoubleWidth = new CheckBoxEx();
			this.checkDoubleHeight = new CheckBoxEx();
			this.panelPreview = new Panel();
			ButtonEx buttonTextColor = new ButtonEx();
			ButtonEx buttonBackColor = new ButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			LayoutSheet(groupUpper, "Upper Sheet", 12, this.comboTypeUpper, this.numericDataUpper, this.textUpper);
			LayoutSheet(groupLower, "Lower Sheet", 156, this.comboTypeLower, this.numericDataLower, this.textLower);

			this.checkDoubleWidth.Text = ResourceManage.GetString("Double Width");
			this.checkDoubleWidth.Location = new Point(12, 306);
			this.checkDoubleWidth.Size = new Size(130, 22);
			this.checkDoubleWidth.CheckedChanged += new EventHandler(this.Preview_Changed);
			this.checkDoubleHeight.Text = ResourceManage.GetString("Double Height");
			this.checkDoubleHeight.Location = new Point(150, 306);
			this.checkDoubleHeight.Size = new Size(130, 22);
			this.checkDoubleHeight.CheckedChanged += new EventHandler(this.Preview_Changed);

			buttonTextColor.ButtonType = ButtonEx.ButtonTypes.Edit;
			buttonTextColor.Text = ResourceManage.GetString("Text Color...");
			buttonTextColor.Location = new Point(300, 12);
			buttonTextColor.Size = new Size(110, 26);
			buttonTextColor.Click += new EventHandler(this.buttonTextColor_Click);
			buttonBackColor.ButtonType = ButtonEx.ButtonTypes.Edit;
			buttonBackColor.Text = ResourceManage.GetString("Key Color...");
			buttonBackColor.Location = new Point(300, 44);
			buttonBackColor.Size = new Size(110, 26);
			buttonBackColor.Click += new EventHandler(this.buttonBackColor_Click);

			this.panelPreview.Location = new Point(300, 80);
			this.panelPreview.Size = new Size(200, 200);
			this.panelPreview.Paint += new PaintEventHandler(this.panelPreview_Paint);

			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(300, 300), new Point(404, 300), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(groupUpper);
			this.Controls.Add(groupLower);
			this.Controls.Add(this.checkDoubleWidth);
			this.Controls.Add(this.checkDoubleHeight);
			this.Controls.Add(buttonTextColor);
			this.Controls.Add(buttonBackColor);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(516, 344);
			DialogLayout.SetDialogFrame(this, null);
			this.Load += new EventHandler(this.EditKeyboardKey_Load);
			this.ResumeLayout(false);
		}

		/// <summary>Lays out the controls of one sheet in its group box.</summary>
		private void LayoutSheet(GroupBoxEx group, string sTitle, int nTop, ComboBoxEx comboType, NumericUpDown numericData, TextBox textKey)
		{
			group.Text = ResourceManage.GetString(sTitle);
			group.Location = new Point(12, nTop);
			group.Size = new Size(276, 138);
			string[] aLabels = { "Key Type", "Data", "Text" };
			for (int i = 0; i < aLabels.Length; i++)
			{
				LabelTitleEx label = new LabelTitleEx();
				label.Text = ResourceManage.GetString(aLabels[i]);
				label.Location = new Point(8, 23 + 28 * i);
				label.Size = new Size(70, 20);
				group.Controls.Add(label);
			}
			comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboType.Location = new Point(82, 20);
			comboType.Size = new Size(184, 21);
			numericData.Location = new Point(82, 48);
			numericData.Size = new Size(100, 21);
			numericData.Maximum = 999999;
			textKey.Multiline = true;
			textKey.Location = new Point(82, 76);
			textKey.Size = new Size(184, 52);
			textKey.TextChanged += new EventHandler(this.Preview_Changed);
			group.Controls.Add(comboType);
			group.Controls.Add(numericData);
			group.Controls.Add(textKey);
		}

		private void EditKeyboardKey_Load(object sender, EventArgs e)
		{
			this.Text = ResourceManage.GetString(m_bIsDefaultKey ? "Default Key" : "Edit Key");
			if (m_tableKeyboardKeys is Uni3PresetKeyTable)
			{
				m_nColType = (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE;
				m_nColData = (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL;
				m_nColText = (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT;
				m_nColTextColor = (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR_TEXT;
				m_nColBackColor = (int)SlpPresetSetup.Uni3PresetKeyFieldId.BACKGROUND_COLOR;
				m_nColLink = (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK;
				m_bTypeIsId = true;
				if (m_PresetKeySettings != null)
				{
					foreach (SlpField field in m_PresetKeySettings.m_aKeyTypesUni7.m_aFields)
					{
						if (field.m_bIsUseForUni3)
						{
							m_aKeyTypes.Add(field);
						}
					}
				}
			}
			else
			{
				m_nColType = (int)KeyboardKeyTable.Field.Type;
				m_nColData = (int)KeyboardKeyTable.Field.Pluno;
				m_nColText = (int)KeyboardKeyTable.Field.TextInfo;
				m_nColTextColor = (int)KeyboardKeyTable.Field.TextColorUpper;
				m_nColBackColor = (int)KeyboardKeyTable.Field.BkgColorUpper;
				m_nColLink = (int)KeyboardKeyTable.Field.KeyDuplicate;
				m_bTypeIsId = false;
				if (m_PresetKeySettings != null)
				{
					SlpFieldList keyTypes;
					switch (m_nModel)
					{
						case SlpScaleModel.Ac3000:
							keyTypes = m_PresetKeySettings.m_aKeyTypesAc3000;
							break;
						case SlpScaleModel.Astra:
							keyTypes = m_PresetKeySettings.m_aKeyTypesAstra;
							break;
						case SlpScaleModel.Bc4000:
							keyTypes = m_PresetKeySettings.m_aKeyTypesBc4000;
							break;
						default:
							keyTypes = m_PresetKeySettings.m_aKeyTypesAc4000;
							break;
					}
					m_aKeyTypes.AddRange(keyTypes.m_aFields);
				}
			}

			LoadSheet(m_rowKeyUpper, this.comboTypeUpper, this.numericDataUpper, this.textUpper);
			LoadSheet(m_rowKeyLower, this.comboTypeLower, this.numericDataLower, this.textLower);
			m_TextColor = Color.FromArgb(m_tableKeyboardKeys.GetNumericValue(m_rowKeyUpper, m_nColTextColor));
			m_BackColor = Color.FromArgb(m_tableKeyboardKeys.GetNumericValue(m_rowKeyUpper, m_nColBackColor));

			KeyLinkOptions nLink = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(m_rowKeyUpper, m_nColLink);
			this.checkDoubleWidth.Enabled = !m_bIsDefaultKey && m_fDoubleWidth > 0;
			this.checkDoubleHeight.Enabled = !m_bIsDefaultKey && m_fDoubleHeight > 0;
			this.checkDoubleWidth.Checked = this.checkDoubleWidth.Enabled
				&& (nLink == KeyLinkOptions.Horizontal || nLink == KeyLinkOptions.HorizontalVertical);
			this.checkDoubleHeight.Checked = this.checkDoubleHeight.Enabled
				&& (nLink == KeyLinkOptions.Vertical || nLink == KeyLinkOptions.HorizontalVertical);
		}

		/// <summary>Shows one sheet's row; type and data can be changed only when editing a key.</summary>
		private void LoadSheet(DataRow row, ComboBoxEx comboType, NumericUpDown numericData, TextBox textKey)
		{
			int nType = m_tableKeyboardKeys.GetNumericValue(row, m_nColType);
			foreach (SlpField field in m_aKeyTypes)
			{
				int nItem = comboType.Items.Add(field.m_sName);
				if (TypeValue(nItem) == nType)
				{
					comboType.SelectedIndex = nItem;
				}
			}
			numericData.Value = Math.Max(numericData.Minimum, Math.Min(numericData.Maximum, m_tableKeyboardKeys.GetNumericValue(row, m_nColData)));
			textKey.Text = m_tableKeyboardKeys.GetStringValue(row, m_nColText);
			comboType.Enabled = m_bIsEdit && !m_bIsDefaultKey;
			numericData.Enabled = m_bIsEdit && !m_bIsDefaultKey && m_bIsPresetKey;
		}

		/// <summary>The value stored for the key type at a place of the list.</summary>
		private int TypeValue(int nItem)
		{
			return m_bTypeIsId ? ((SlpField)m_aKeyTypes[nItem]).m_nId : nItem;
		}

		private void SaveSheet(DataRow row, ComboBoxEx comboType, NumericUpDown numericData, TextBox textKey)
		{
			if (comboType.SelectedIndex >= 0)
			{
				m_tableKeyboardKeys.SetValue(row, m_nColType, TypeValue(comboType.SelectedIndex));
			}
			if (numericData.Enabled)
			{
				m_tableKeyboardKeys.SetValue(row, m_nColData, (int)numericData.Value);
			}
			m_tableKeyboardKeys.SetValue(row, m_nColText, textKey.Text);
			m_tableKeyboardKeys.SetValue(row, m_nColTextColor, m_TextColor.ToArgb());
			m_tableKeyboardKeys.SetValue(row, m_nColBackColor, m_BackColor.ToArgb());
		}

		/// <summary>Lets the user pick a colour, offering the keyboard's custom colours.</summary>
		private bool PickColor(ref Color color)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = color;
				dlg.FullOpen = true;
				if (m_aCustomColors != null)
				{
					dlg.CustomColors = m_aCustomColors;
				}
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				color = dlg.Color;
				if (m_aCustomColors != null)
				{
					Array.Copy(dlg.CustomColors, m_aCustomColors, Math.Min(m_aCustomColors.Length, dlg.CustomColors.Length));
				}
				return true;
			}
		}

		private void buttonTextColor_Click(object sender, EventArgs e)
		{
			if (PickColor(ref m_TextColor))
			{
				this.panelPreview.Invalidate();
			}
		}

		private void buttonBackColor_Click(object sender, EventArgs e)
		{
			if (PickColor(ref m_BackColor))
			{
				this.panelPreview.Invalidate();
			}
		}

		private void Preview_Changed(object sender, EventArgs e)
		{
			this.panelPreview.Invalidate();
		}

		/// <summary>Draws the key at its size (joined or not) with the upper sheet's text.</summary>
		private void panelPreview_Paint(object sender, PaintEventArgs e)
		{
			float fWidth = this.checkDoubleWidth.Checked ? m_fDoubleWidth : m_fWidth;
			float fHeight = this.checkDoubleHeight.Checked ? m_fDoubleHeight : m_fHeight;
			RectangleF rect = new RectangleF(0, 0,
				Math.Min(this.panelPreview.Width - 1, fWidth * PREVIEW_SCALE),
				Math.Min(this.panelPreview.Height - 1, fHeight * PREVIEW_SCALE));
			using (Brush back = new SolidBrush(m_BackColor))
			using (Brush text = new SolidBrush(m_TextColor))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.FillRectangle(back, rect);
				e.Graphics.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
				e.Graphics.DrawString(this.textUpper.Text, this.Font, text, rect, format);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			SaveSheet(m_rowKeyUpper, this.comboTypeUpper, this.numericDataUpper, this.textUpper);
			SaveSheet(m_rowKeyLower, this.comboTypeLower, this.numericDataLower, this.textLower);
			if (!m_bIsDefaultKey)
			{
				KeyLinkOptions nLink = KeyLinkOptions.NONE;
				if (this.checkDoubleWidth.Checked && this.checkDoubleHeight.Checked)
				{
					nLink = KeyLinkOptions.HorizontalVertical;
				}
				else if (this.checkDoubleWidth.Checked)
				{
					nLink = KeyLinkOptions.Horizontal;
				}
				else if (this.checkDoubleHeight.Checked)
				{
					nLink = KeyLinkOptions.Vertical;
				}
				m_tableKeyboardKeys.SetValue(m_rowKeyUpper, m_nColLink, (int)nLink);
			}
			DialogResult = DialogResult.OK;
		}
	}
}

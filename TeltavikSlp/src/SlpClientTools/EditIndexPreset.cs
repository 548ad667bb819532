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
	/// Edits an index preset or a category preset (as the key table is an IndexKeyTable or a
	/// CategoryKeyTable): the preset's name and its keys, one a slot of m_aKbdKeyRows. A key
	/// holds a number (the record it calls up) and a text. The caller stores the preset row and
	/// the key rows after OK; a slot emptied here (Delete) is null. The editor runs as a dialog
	/// or docked in the main window (IsFormClosed tells when it is done).
	/// </summary>
	public class EditIndexPreset : PresetEditorBase
	{
		/// <summary>Column of a key's number</summary>
		private const int COL_KEY_NUMBER = 2;
		/// <summary>Column of a key's text</summary>
		private const int COL_KEY_TEXT = 3;
		/// <summary>Column of the preset's name</summary>
		private const int COL_PRESET_NAME = 1;

		/// <summary>The preset table</summary>
		public SlpDbTable m_tableKeyboard = null;
		/// <summary>The preset key table</summary>
		public SlpDbTable m_tableKeyboardKeys = null;
		/// <summary>The preset edited (a copy; the caller stores it)</summary>
		public DataRow m_dataRowKeyboard = null;
		/// <summary>The presets</summary>
		public DataTable m_dataTableKeyboard = null;
		/// <summary>The preset's stored keys (new key rows are made from it)</summary>
		public DataTable m_dataTableKeys = null;
		/// <summary>The keys by slot (null: no key)</summary>
		public ArrayList m_aKbdKeyRows = new ArrayList();

		/// <summary>True while the key fields are filled from a row</summary>
		private bool m_bIsLoading = false;
		private NumericUpDown numericNumber;
		private TextBox textBoxKeyText;

		public EditIndexPreset()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.numericNumber = new NumericUpDown();
			this.textBoxKeyText = new TextBox();
			this.SuspendLayout();

			AddNameField();
			AddKeyList(44, new Size(334, 300), new string[] { "Key", "No", "Text" }, new int[] { 50, 80, 180 });
			this.listViewKeys.SelectedIndexChanged += new EventHandler(this.listViewKeys_SelectedIndexChanged);

			AddLabel("No", 357);
			this.numericNumber.Location = new Point(96, 354);
			this.numericNumber.Size = new Size(100, 21);
			this.numericNumber.Maximum = 999999;
			this.numericNumber.ValueChanged += new EventHandler(this.KeyField_Changed);
			this.Controls.Add(this.numericNumber);
			AddLabel("Text", 385);
			this.textBoxKeyText.Location = new Point(96, 382);
			this.textBoxKeyText.Size = new Size(250, 21);
			this.textBoxKeyText.TextChanged += new EventHandler(this.KeyField_Changed);
			this.Controls.Add(this.textBoxKeyText);

			AddButton(ButtonEx.ButtonTypes.Delete, "Delete", new Point(358, 44), new EventHandler(this.buttonDelete_Click));
			AddOKCancel(358, 340, new Size(450, 416));
			this.Load += new EventHandler(this.EditIndexPreset_Load);
			this.ResumeLayout(false);
		}

		private void EditIndexPreset_Load(object sender, EventArgs e)
		{
			this.Text = ResourceManage.GetString((m_tableKeyboardKeys is CategoryKeyTable) ? "Category Preset" : "Index Preset");
			this.textBoxName.Text = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, COL_PRESET_NAME);
			for (int i = 0; i < m_aKbdKeyRows.Count; i++)
			{
				ListViewItem item = new ListViewItem((i + 1).ToString());
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
				this.listViewKeys.Items.Add(item);
				RefreshItem(i);
			}
			bool bCanEdit = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableKeyboardKeys.m_nTableIdx);
			this.numericNumber.Enabled = bCanEdit;
			this.textBoxKeyText.Enabled = bCanEdit;
			if (this.listViewKeys.Items.Count > 0)
			{
				this.listViewKeys.Items[0].Selected = true;
			}
		}

		/// <summary>Shows a slot's key in the list.</summary>
		private void RefreshItem(int nSlot)
		{
			DataRow row = (DataRow)m_aKbdKeyRows[nSlot];
			ListViewItem item = this.listViewKeys.Items[nSlot];
			item.SubItems[1].Text = (row != null) ? m_tableKeyboardKeys.GetNumericValue(row, COL_KEY_NUMBER).ToString() : string.Empty;
			item.SubItems[2].Text = (row != null) ? m_tableKeyboardKeys.GetStringValue(row, COL_KEY_TEXT) : string.Empty;
		}

		private int SelectedSlot
		{
			get { return this.listViewKeys.SelectedIndices.Count > 0 ? this.listViewKeys.SelectedIndices[0] : -1; }
		}

		private void listViewKeys_SelectedIndexChanged(object sender, EventArgs e)
		{
			int nSlot = SelectedSlot;
			DataRow row = (nSlot >= 0) ? (DataRow)m_aKbdKeyRows[nSlot] : null;
			m_bIsLoading = true;
			this.numericNumber.Value = Math.Max(0, Math.Min(this.numericNumber.Maximum, m_tableKeyboardKeys.GetNumericValue(row, COL_KEY_NUMBER)));
			this.textBoxKeyText.Text = m_tableKeyboardKeys.GetStringValue(row, COL_KEY_TEXT);
			m_bIsLoading = false;
		}

		/// <summary>Puts the key fields into the selected slot's row, making the row if the slot has none.</summary>
		private void KeyField_Changed(object sender, EventArgs e)
		{
			int nSlot = SelectedSlot;
			if (m_bIsLoading || nSlot < 0)
			{
				return;
			}
			DataRow row = (DataRow)m_aKbdKeyRows[nSlot];
			if (row == null)
			{
				row = m_dataTableKeys.NewRow();
				m_tableKeyboardKeys.SetDefaults(row, m_tableKeyboard.GetRecordNo(m_dataRowKeyboard), nSlot);
				m_tableKeyboardKeys.SetValue(row, IndexKeyTable.COL_KEY_INDEX, nSlot);
				m_aKbdKeyRows[nSlot] = row;
			}
			m_tableKeyboardKeys.SetValue(row, COL_KEY_NUMBER, (int)this.numericNumber.Value);
			m_tableKeyboardKeys.SetValue(row, COL_KEY_TEXT, this.textBoxKeyText.Text);
			RefreshItem(nSlot);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			int nSlot = SelectedSlot;
			if (nSlot < 0 || m_aKbdKeyRows[nSlot] == null)
			{
				return;
			}
			m_aKbdKeyRows[nSlot] = null;
			RefreshItem(nSlot);
			listViewKeys_SelectedIndexChanged(sender, e);
		}

		/// <summary>Puts the name into the preset row; the caller stores the rows.</summary>
		protected override void SavePreset()
		{
			m_tableKeyboard.SetValue(m_dataRowKeyboard, COL_PRESET_NAME, this.textBoxName.Text.Trim());
		}
	}
}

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
	public class EditIndexPreset : FormEx
	{
		/// <summary>Column of a key's number</summary>
		private const int COL_KEY_NUMBER = 2;
		/// <summary>Column of a key's text</summary>
		private const int COL_KEY_TEXT = 3;
		/// <summary>Column of the preset's name</summary>
		private const int COL_PRESET_NAME = 1;

		/// <summary>The client</summary>
		public SlpClient m_SlpClient = null;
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
		/// <summary>True when the preset is new</summary>
		public bool m_bIsAddNew = false;
		/// <summary>True when the editor was left with Cancel</summary>
		public bool bIsCancel = false;

		private bool m_bIsFormClosed = false;
		/// <summary>True while the key fields are filled from a row</summary>
		private bool m_bIsLoading = false;
		private TextBox textBoxName;
		private ListViewEx listViewKeys;
		private NumericUpDown numericNumber;
		private TextBox textBoxKeyText;

		public EditIndexPreset()
		{
			InitializeComponent();
		}

		/// <summary>True once the editor has closed</summary>
		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelName = new LabelTitleEx();
			this.textBoxName = new TextBox();
			this.listViewKeys = new ListViewEx();
			LabelTitleEx labelNumber = new LabelTitleEx();
			this.numericNumber = new NumericUpDown();
			LabelTitleEx labelText = new LabelTitleEx();
			this.textBoxKeyText = new TextBox();
			ButtonEx buttonDelete = new ButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelName.Text = ResourceManage.GetString("Name");
			labelName.Location = new Point(12, 15);
			labelName.Size = new Size(80, 20);
			this.textBoxName.Location = new Point(96, 12);
			this.textBoxName.Size = new Size(250, 21);

			this.listViewKeys.Location = new Point(12, 44);
			this.listViewKeys.Size = new Size(334, 300);
			this.listViewKeys.View = View.Details;
			this.listViewKeys.FullRowSelect = true;
			this.listViewKeys.HideSelection = false;
			this.listViewKeys.MultiSelect = false;
			this.listViewKeys.Columns.Add(ResourceManage.GetString("Key"), 50);
			this.listViewKeys.Columns.Add(ResourceManage.GetString("No"), 80);
			this.listViewKeys.Columns.Add(ResourceManage.GetString("Text"), 180);
			this.listViewKeys.SelectedIndexChanged += new EventHandler(this.listViewKeys_SelectedIndexChanged);

			labelNumber.Text = ResourceManage.GetString("No");
			labelNumber.Location = new Point(12, 357);
			labelNumber.Size = new Size(80, 20);
			this.numericNumber.Location = new Point(96, 354);
			this.numericNumber.Size = new Size(100, 21);
			this.numericNumber.Maximum = 999999;
			this.numericNumber.ValueChanged += new EventHandler(this.KeyField_Changed);
			labelText.Text = ResourceManage.GetString("Text");
			labelText.Location = new Point(12, 385);
			labelText.Size = new Size(80, 20);
			this.textBoxKeyText.Location = new Point(96, 382);
			this.textBoxKeyText.Size = new Size(250, 21);
			this.textBoxKeyText.TextChanged += new EventHandler(this.KeyField_Changed);

			buttonDelete.ButtonType = ButtonEx.ButtonTypes.Delete;
			buttonDelete.Text = ResourceManage.GetString("Delete");
			buttonDelete.Location = new Point(358, 44);
			buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = new Point(358, 340);
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.Location = new Point(358, 376);
			buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

			this.Controls.Add(labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.listViewKeys);
			this.Controls.Add(labelNumber);
			this.Controls.Add(this.numericNumber);
			this.Controls.Add(labelText);
			this.Controls.Add(this.textBoxKeyText);
			this.Controls.Add(buttonDelete);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.ClientSize = new Size(450, 416);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.EditIndexPreset_Load);
			this.FormClosed += new FormClosedEventHandler(this.EditIndexPreset_FormClosed);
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

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_tableKeyboard.SetValue(m_dataRowKeyboard, COL_PRESET_NAME, this.textBoxName.Text.Trim());
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bIsCancel = true;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void EditIndexPreset_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}
	}
}

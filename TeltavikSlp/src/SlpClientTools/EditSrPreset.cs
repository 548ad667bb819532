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
	/// Edits an SR preset keyboard: its name and its keys, page by page (40 keys a page, 12 on a
	/// self-service keyboard). A key is edited through EditUni7HardPresetKey, on the hard
	/// keyboard's columns (PresetKeys) or, for a self-service keyboard, the self-service ones
	/// (PresetKeys2). OK stores the preset row and, when a key changed, all its key rows; the
	/// caller then sends the preset to the scales. The editor runs as a dialog or docked in the
	/// main window (IsFormClosed tells when it is done).
	/// </summary>
	public class EditSrPreset : PresetEditorBase
	{
		/// <summary>Column of the preset's name</summary>
		private const int COL_PRESET_NAME = 1;
		/// <summary>Columns of a key: its type, data, text and size code</summary>
		private const int COL_KEY_TYPE = 7;
		private const int COL_KEY_DATA = 8;
		private const int COL_KEY_TEXT = 9;
		private const int COL_KEY_SIZE = 6;
		/// <summary>Size in mm of a key as the key editor previews it</summary>
		private const float KEY_WIDTH = 23f;
		private const float KEY_HEIGHT = 22f;

		/// <summary>The preset table</summary>
		public SlpDbTable m_tableSrPresets = null;
		/// <summary>The preset key table</summary>
		public SlpDbTable m_tableSrPresetKeys = null;
		/// <summary>The presets (the preset row is added to it when new)</summary>
		public DataTable m_dataTableSrPresets = null;
		/// <summary>The preset's key rows</summary>
		public DataTable m_dataTableSrPresetKeys = null;
		/// <summary>The preset edited (a copy)</summary>
		public DataRow m_dataRowPresets = null;
		/// <summary>The stored preset row; null for a new preset</summary>
		public DataRow m_oldRow = null;
		/// <summary>The keys by slot (page * keys a page + key); null: no key</summary>
		public ArrayList m_aPresetKeyRows = new ArrayList();
		/// <summary>The caller's list of presets; a new preset goes in at m_nIdx</summary>
		public ArrayList m_aKbdRows = null;
		/// <summary>The preset key setup (key types, colours)</summary>
		public SlpPresetKeySetup m_PresetKeySettings = null;
		/// <summary>Record number of the preset</summary>
		public long m_nRecNo;
		/// <summary>Place of a new preset in m_aKbdRows</summary>
		public int m_nIdx;
		/// <summary>True for a self-service keyboard</summary>
		public bool m_bIsSelfService = false;

		/// <summary>True when a key changed</summary>
		private bool m_bIsModified = false;
		private ComboBoxEx comboPage;

		public EditSrPreset()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.comboPage = new ComboBoxEx();
			this.SuspendLayout();

			AddNameField();
			AddLabel("Page", 43);
			this.comboPage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboPage.Location = new Point(96, 40);
			this.comboPage.Size = new Size(120, 21);
			this.comboPage.SelectedIndexChanged += new EventHandler(this.comboPage_SelectedIndexChanged);
			this.Controls.Add(this.comboPage);

			AddKeyList(70, new Size(420, 330), new string[] { "Key", "Key Type", "Data", "Text" }, new int[] { 50, 80, 80, 190 });
			this.listViewKeys.DoubleClick += new EventHandler(this.buttonEdit_Click);
			AddButton(ButtonEx.ButtonTypes.Edit, "Edit", new Point(444, 70), new EventHandler(this.buttonEdit_Click));
			AddOKCancel(444, 334, new Size(540, 412));
			this.Text = ResourceManage.GetString("SR Preset");
			this.Load += new EventHandler(this.EditSrPreset_Load);
			this.ResumeLayout(false);
		}

		/// <summary>Keys a page of this keyboard</summary>
		private int KeysPerPage
		{
			get { return m_bIsSelfService ? SrPresetKeyTable.KEYS_PER_PAGE_SELF_SERVICE : SrPresetKeyTable.KEYS_PER_PAGE; }
		}

		private void EditSrPreset_Load(object sender, EventArgs e)
		{
			this.textBoxName.Text = m_tableSrPresets.GetStringValue(m_dataRowPresets, COL_PRESET_NAME);
			int nPages = Math.Max(1, (m_aPresetKeyRows.Count + KeysPerPage - 1) / KeysPerPage);
			for (int i = 0; i < nPages; i++)
			{
				this.comboPage.Items.Add(ResourceManage.GetString("Page") + " " + (i + 1).ToString());
			}
			this.comboPage.SelectedIndex = 0;
		}

		private void comboPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.listViewKeys.Items.Clear();
			int nFirst = this.comboPage.SelectedIndex * KeysPerPage;
			for (int nSlot = nFirst; nSlot < nFirst + KeysPerPage; nSlot++)
			{
				ListViewItem item = new ListViewItem((nSlot - nFirst + 1).ToString());
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
				item.Tag = nSlot;
				this.listViewKeys.Items.Add(item);
				RefreshItem(item);
			}
		}

		/// <summary>Shows a slot's key in its list item.</summary>
		private void RefreshItem(ListViewItem item)
		{
			int nSlot = (int)item.Tag;
			DataRow row = (nSlot < m_aPresetKeyRows.Count) ? (DataRow)m_aPresetKeyRows[nSlot] : null;
			item.SubItems[1].Text = (row != null) ? m_tableSrPresetKeys.GetNumericValue(row, COL_KEY_TYPE).ToString() : string.Empty;
			item.SubItems[2].Text = (row != null) ? m_tableSrPresetKeys.GetNumericValue(row, COL_KEY_DATA).ToString() : string.Empty;
			item.SubItems[3].Text = (row != null) ? m_tableSrPresetKeys.GetStringValue(row, COL_KEY_TEXT).Replace("\r", string.Empty).Replace('\n', ' ') : string.Empty;
		}

		/// <summary>Edits the selected key on a copy; OK puts the copy into the key's slot.</summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			if (this.listViewKeys.SelectedItems.Count == 0)
			{
				return;
			}
			ListViewItem item = this.listViewKeys.SelectedItems[0];
			int nSlot = (int)item.Tag;
			while (m_aPresetKeyRows.Count <= nSlot)
			{
				m_aPresetKeyRows.Add(null);
			}
			DataRow row = (DataRow)m_aPresetKeyRows[nSlot];
			DataRow rowEdit = m_dataTableSrPresetKeys.NewRow();
			if (row != null)
			{
				m_tableSrPresetKeys.CopyRowValues(rowEdit, row);
			}
			else
			{
				m_tableSrPresetKeys.SetDefaults(rowEdit, m_nRecNo, nSlot);
				m_tableSrPresetKeys.SetValue(rowEdit, SrPresetKeyTable.COL_KEY_INDEX, nSlot);
			}
			using (EditUni7HardPresetKey dlg = new EditUni7HardPresetKey())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tablePresetKeys = m_tableSrPresetKeys;
				dlg.m_PresetKeySettings = m_PresetKeySettings;
				dlg.m_nTableId = m_bIsSelfService ? SlpDataTableId.PresetKeys2 : SlpDataTableId.PresetKeys;
				dlg.m_rowKey = rowEdit;
				dlg.m_fWidth = KEY_WIDTH;
				dlg.m_fHeight = KEY_HEIGHT;
				dlg.m_nPresetKeySize = m_tableSrPresetKeys.GetNumericValue(rowEdit, COL_KEY_SIZE);
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
			}
			if (row != null)
			{
				m_tableSrPresetKeys.CopyRowValues(row, rowEdit);
			}
			else
			{
				m_aPresetKeyRows[nSlot] = rowEdit;
			}
			m_bIsModified = true;
			RefreshItem(item);
		}

		/// <summary>
		/// Stores the preset row (added to the presets and to m_aKbdRows when new) and, when a key
		/// changed, replaces the preset's stored key rows with the slots' rows.
		/// </summary>
		protected override void SavePreset()
		{
			if (!m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableSrPresets.m_nTableIdx))
			{
				return;
			}
			m_tableSrPresets.SetValue(m_dataRowPresets, COL_PRESET_NAME, this.textBoxName.Text.Trim());
			// A new preset's keys are stored even when none was edited.
			bool bStoreKeys = m_bIsModified || m_oldRow == null;
			StorePresetRow(m_tableSrPresets, m_dataTableSrPresets, m_dataRowPresets, ref m_oldRow, m_aKbdRows, m_nIdx, m_nRecNo);
			if (bStoreKeys)
			{
				StoreKeys(m_tableSrPresetKeys, m_dataTableSrPresetKeys, m_aPresetKeyRows, m_nRecNo);
			}
		}
	}
}

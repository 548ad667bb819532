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
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a UNI-7 preset: its name and its keys. The preset's key slots (m_aPresetKeyRows)
	/// hold the touch (LCD) keys, 84 a set, then the hard and function keys; a self-service
	/// preset (m_nLcdKeyboardType SELF) also has the keys of its self-service keyboard
	/// (m_aSelfPresetKeyRows). A touch key is edited through EditUni7PresetKey, a hard or
	/// self-service key through EditUni7HardPresetKey on the hard keyboard's or the
	/// self-service columns. OK stores the preset (and its self-service preset) and the keys
	/// that changed; the modified flags tell the caller what to send to the scales. The editor
	/// runs as a dialog or docked in the main window (IsFormClosed tells when it is done).
	/// </summary>
	public class EditUni7Preset : PresetEditorBase
	{
		/// <summary>Column of a preset's name (in the preset and the self-service preset tables)</summary>
		private const int COL_PRESET_NAME = 1;
		/// <summary>Column of a key's text on the hard keyboard and self-service columns</summary>
		private const int COL_HARD_KEY_TEXT = 9;
		/// <summary>Size in mm of a hard key as the key editor previews it</summary>
		private const float HARD_KEY_WIDTH = 23f;
		private const float HARD_KEY_HEIGHT = 22f;

		/// <summary>The preset table</summary>
		public SlpDbTable m_tableUni7Presets = null;
		/// <summary>The self-service preset table</summary>
		public SlpDbTable m_tableUni7SelfPresets = null;
		/// <summary>The preset key table</summary>
		public SlpDbTable m_tableUni7PresetKeys = null;
		/// <summary>The self-service key table</summary>
		public SlpDbTable m_tableUni7SelfPresetKeys = null;
		/// <summary>The presets</summary>
		public DataTable m_dataTableUni7Presets = null;
		/// <summary>The self-service presets</summary>
		public DataTable m_dataTableUni7SelfPresets = null;
		/// <summary>The preset's key rows</summary>
		public DataTable m_dataTableUni7PresetKeys = null;
		/// <summary>The preset's self-service key rows</summary>
		public DataTable m_dataTableUni7SelfPresetKeys = null;
		/// <summary>The preset edited (a copy)</summary>
		public DataRow m_dataRowPresets = null;
		/// <summary>The self-service preset edited (a copy)</summary>
		public DataRow m_dataRowSelfPresets = null;
		/// <summary>The stored preset row; null for a new preset</summary>
		public DataRow m_oldRow = null;
		/// <summary>The self-service preset row the caller started from</summary>
		public DataRow m_oldRowSelf = null;
		/// <summary>The key slots: touch keys, then hard and function keys (null: no key)</summary>
		public ArrayList m_aPresetKeyRows = new ArrayList();
		/// <summary>The self-service key slots (null: no key)</summary>
		public ArrayList m_aSelfPresetKeyRows = new ArrayList();
		/// <summary>The caller's list of presets; a new preset goes in at m_nIdx</summary>
		public ArrayList m_aKbdRows = null;
		/// <summary>The caller's list of self-service presets</summary>
		public ArrayList m_aSelfKbdRows = null;
		/// <summary>The preset key setup (key types, colours)</summary>
		public SlpPresetKeySetup m_PresetKeySettings = null;
		/// <summary>The preset table's id</summary>
		public SlpDataTableId m_nTableId;
		/// <summary>The preset's LCD keyboard (touch or self-service)</summary>
		public SrPresetKbdType m_nLcdKeyboardType = SrPresetKbdType.TOUCH;
		/// <summary>Record number of the preset</summary>
		public long m_nRecNo;
		/// <summary>Place of a new preset in m_aKbdRows</summary>
		public int m_nIdx;
		/// <summary>True when a touch key changed</summary>
		public bool m_bIsModified = false;
		/// <summary>True when a hard or function key changed</summary>
		public bool m_bIsModifiedHardKey = false;
		/// <summary>True when a self-service key changed</summary>
		public bool m_bIsModifySelfKeyboard = false;
		/// <summary>True when OK stored a changed preset row (its name)</summary>
		public bool bIsModifiedforSaveButton = false;

		/// <summary>The key sets shown: touch keys, hard keys, self-service keys</summary>
		private enum KeySet
		{
			Touch = 0,
			Hard = 1,
			SelfService = 2
		}

		private ComboBoxEx comboKeySet;

		public EditUni7Preset()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The font prefix put before a key description line sent to the scale, for a transmission
		/// font (XmitFontId): the prefix of the UNI-3 key font of the same size.
		/// </summary>
		public static string GetFontString(int nFontId)
		{
			switch ((XmitFontId)nFontId)
			{
				case XmitFontId.Small:
					return EditUni3Preset.GetFontString((int)KeyFont.Courier7);
				case XmitFontId.Sm_Medium:
					return EditUni3Preset.GetFontString((int)KeyFont.Courier9);
				case XmitFontId.Large:
					return EditUni3Preset.GetFontString((int)KeyFont.Courier14);
				default:
					return EditUni3Preset.GetFontString((int)KeyFont.Courier10);
			}
		}

		/// <summary>
		/// The font of a key's text on the hard keyboard and self-service columns: column 11 the
		/// size in tenths of a point (0: 14 pt), 12 the GDI character set, 13 the face name, 14 the
		/// style bits (0x1 bold, 0x10 strikeout, 0x100 italic, 0x1000 underline), as
		/// EditUni7HardPresetKey stores them; the size is multiplied by fScaling.
		/// </summary>
		public static Font GetTextFont(SlpDbTable tableKeys, DataRow row, float fScaling)
		{
			int nFontSize = tableKeys.GetNumericValue(row, 11);
			if (nFontSize == 0)
			{
				nFontSize = 140;
			}
			int nFontStyle = tableKeys.GetNumericValue(row, 14);
			FontStyle style = FontStyle.Regular;
			if ((nFontStyle & 0x0001) != 0)
			{
				style |= FontStyle.Bold;
			}
			if ((nFontStyle & 0x0010) != 0)
			{
				style |= FontStyle.Strikeout;
			}
			if ((nFontStyle & 0x0100) != 0)
			{
				style |= FontStyle.Italic;
			}
			if ((nFontStyle & 0x1000) != 0)
			{
				style |= FontStyle.Underline;
			}
			byte nCharSet = (byte)tableKeys.GetNumericValue(row, 12);
			string sFaceName = tableKeys.GetStringValue(row, 13);
			if (sFaceName.Length == 0)
			{
				sFaceName = FontFamily.GenericSansSerif.Name;
			}
			return new Font(sFaceName, fScaling * nFontSize / 10, style, GraphicsUnit.Point, nCharSet);
		}

		private void InitializeComponent()
		{
			this.comboKeySet = new ComboBoxEx();
			this.SuspendLayout();

			AddNameField();
			AddLabel("Keys", 43);
			this.comboKeySet.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboKeySet.Location = new Point(96, 40);
			this.comboKeySet.Size = new Size(180, 21);
			this.comboKeySet.SelectedIndexChanged += new EventHandler(this.comboKeySet_SelectedIndexChanged);
			this.Controls.Add(this.comboKeySet);

			AddKeyList(70, new Size(420, 330), new string[] { "Key", "Text" }, new int[] { 60, 330 });
			this.listViewKeys.DoubleClick += new EventHandler(this.buttonEdit_Click);
			AddButton(ButtonEx.ButtonTypes.Edit, "Edit", new Point(444, 70), new EventHandler(this.buttonEdit_Click));
			AddOKCancel(444, 334, new Size(540, 412));
			this.Text = ResourceManage.GetString("UNI-7 Preset");
			this.Load += new EventHandler(this.EditUni7Preset_Load);
			this.ResumeLayout(false);
		}

		private bool IsSelfService
		{
			get { return m_nLcdKeyboardType == SrPresetKbdType.SELF; }
		}

		private void EditUni7Preset_Load(object sender, EventArgs e)
		{
			this.textBoxName.Text = m_tableUni7Presets.GetStringValue(m_dataRowPresets, COL_PRESET_NAME);
			this.comboKeySet.Items.Add(ResourceManage.GetString("Touch Keys"));
			this.comboKeySet.Items.Add(ResourceManage.GetString("Hard Keys"));
			if (IsSelfService)
			{
				this.comboKeySet.Items.Add(ResourceManage.GetString("Self-Service Keys"));
			}
			this.comboKeySet.SelectedIndex = 0;
		}

		private KeySet SelectedKeySet
		{
			get { return (KeySet)this.comboKeySet.SelectedIndex; }
		}

		/// <summary>The slots of the key set shown and the first and last slot of it.</summary>
		private ArrayList GetSlots(out int nFirst, out int nEnd)
		{
			int nTouchKeys = Math.Min(m_aPresetKeyRows.Count, Uni7PresetKeyTable.TOUCH_KEYS_PER_PAGE);
			switch (SelectedKeySet)
			{
				case KeySet.Touch:
					nFirst = 0;
					nEnd = nTouchKeys;
					return m_aPresetKeyRows;
				case KeySet.Hard:
					nFirst = nTouchKeys;
					nEnd = m_aPresetKeyRows.Count;
					return m_aPresetKeyRows;
				default:
					nFirst = 0;
					nEnd = m_aSelfPresetKeyRows.Count;
					return m_aSelfPresetKeyRows;
			}
		}

		private void comboKeySet_SelectedIndexChanged(object sender, EventArgs e)
		{
			int nFirst, nEnd;
			GetSlots(out nFirst, out nEnd);
			this.listViewKeys.Items.Clear();
			for (int nSlot = nFirst; nSlot < nEnd; nSlot++)
			{
				ListViewItem item = new ListViewItem((nSlot - nFirst + 1).ToString());
				item.SubItems.Add(string.Empty);
				item.Tag = nSlot;
				this.listViewKeys.Items.Add(item);
				RefreshItem(item);
			}
		}

		/// <summary>Shows a slot's key text in its list item (a touch key's without its font codes).</summary>
		private void RefreshItem(ListViewItem item)
		{
			int nFirst, nEnd;
			ArrayList aSlots = GetSlots(out nFirst, out nEnd);
			DataRow row = (DataRow)aSlots[(int)item.Tag];
			string sText = string.Empty;
			if (row != null && SelectedKeySet == KeySet.Touch)
			{
				SlpDescTextUtils.GetUni7FontAsText(m_tableUni7PresetKeys.GetStringValue(row, (int)UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION), out sText);
			}
			else if (row != null)
			{
				sText = KeyTable.GetStringValue(row, COL_HARD_KEY_TEXT);
			}
			item.SubItems[1].Text = sText.Replace("\r", string.Empty).Replace('\n', ' ');
		}

		/// <summary>The key table of the key set shown</summary>
		private SlpDbTable KeyTable
		{
			get { return (SelectedKeySet == KeySet.SelfService) ? m_tableUni7SelfPresetKeys : m_tableUni7PresetKeys; }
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
			int nFirst, nEnd;
			ArrayList aSlots = GetSlots(out nFirst, out nEnd);
			SlpDbTable table = KeyTable;
			DataTable dataTable = (SelectedKeySet == KeySet.SelfService) ? m_dataTableUni7SelfPresetKeys : m_dataTableUni7PresetKeys;
			DataRow row = (DataRow)aSlots[nSlot];
			DataRow rowEdit = dataTable.NewRow();
			if (row != null)
			{
				table.CopyRowValues(rowEdit, row);
			}
			else
			{
				table.SetDefaults(rowEdit, m_nRecNo, nSlot);
				table.SetValue(rowEdit, Uni7PresetKeyTable.COL_KEY_INDEX, nSlot);
			}
			if (!EditKey(rowEdit))
			{
				return;
			}
			if (row != null)
			{
				table.CopyRowValues(row, rowEdit);
			}
			else
			{
				aSlots[nSlot] = rowEdit;
			}
			switch (SelectedKeySet)
			{
				case KeySet.Touch:
					m_bIsModified = true;
					break;
				case KeySet.Hard:
					m_bIsModifiedHardKey = true;
					break;
				default:
					m_bIsModifySelfKeyboard = true;
					break;
			}
			RefreshItem(item);
		}

		/// <summary>Opens the key editor of the key set shown on a key row.</summary>
		private bool EditKey(DataRow rowEdit)
		{
			if (SelectedKeySet == KeySet.Touch)
			{
				using (EditUni7PresetKey dlg = new EditUni7PresetKey())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_tablePresetKeys = m_tableUni7PresetKeys;
					dlg.m_PresetKeySettings = m_PresetKeySettings;
					dlg.m_rowKey = rowEdit;
					dlg.m_nTableId = IsSelfService ? SlpDataTableId.UNI7_SELF_PRESET : SlpDataTableId.UNI7_PRESET;
					dlg.m_bIsEdit = !m_bIsAddNew;
					return dlg.ShowDialog(this) == DialogResult.OK;
				}
			}
			using (EditUni7HardPresetKey dlg = new EditUni7HardPresetKey())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tablePresetKeys = KeyTable;
				dlg.m_PresetKeySettings = m_PresetKeySettings;
				dlg.m_rowKey = rowEdit;
				dlg.m_nTableId = (SelectedKeySet == KeySet.SelfService) ? SlpDataTableId.PresetKeys2 : SlpDataTableId.PresetKeys;
				dlg.m_bIsFunctionKey = (SelectedKeySet == KeySet.Hard);
				dlg.m_fWidth = HARD_KEY_WIDTH;
				dlg.m_fHeight = HARD_KEY_HEIGHT;
				return dlg.ShowDialog(this) == DialogResult.OK;
			}
		}

		/// <summary>
		/// Puts a preset row into a table of presets: over the row of the same number when there
		/// is one, else as a new row.
		/// </summary>
		/// <returns>True when the row was added</returns>
		private static bool MergePresetRow(SlpDbTable table, DataTable dataTable, DataRow row)
		{
			long nRecNo = table.GetRecordNo(row);
			foreach (DataRow rowOld in dataTable.Rows)
			{
				if (rowOld.RowState != DataRowState.Deleted && table.GetRecordNo(rowOld) == nRecNo)
				{
					table.CopyRowValues(rowOld, row);
					return false;
				}
			}
			dataTable.Rows.Add(row);
			return true;
		}

		/// <summary>
		/// Stores the preset row (added to the presets and to m_aKbdRows when new), the
		/// self-service preset of a self-service preset, and the keys of the key sets that changed.
		/// </summary>
		protected override void SavePreset()
		{
			if (!m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported(m_nTableId))
			{
				return;
			}
			string sName = this.textBoxName.Text.Trim();
			m_tableUni7Presets.SetValue(m_dataRowPresets, COL_PRESET_NAME, sName);
			m_tableUni7SelfPresets.SetValue(m_dataRowSelfPresets, COL_PRESET_NAME, sName);
			bIsModifiedforSaveButton = StorePresetRow(m_tableUni7Presets, m_dataTableUni7Presets, m_dataRowPresets, ref m_oldRow,
				m_aKbdRows, m_nIdx, m_nRecNo);

			if (m_bIsModified || m_bIsModifiedHardKey)
			{
				StoreKeys(m_tableUni7PresetKeys, m_dataTableUni7PresetKeys, m_aPresetKeyRows, m_nRecNo);
			}
			if (IsSelfService)
			{
				if (MergePresetRow(m_tableUni7SelfPresets, m_dataTableUni7SelfPresets, m_dataRowSelfPresets) && m_aSelfKbdRows != null)
				{
					m_aSelfKbdRows.Add(m_dataRowSelfPresets);
				}
				m_tableUni7SelfPresets.Update(m_dataTableUni7SelfPresets);
				if (m_bIsModifySelfKeyboard)
				{
					StoreKeys(m_tableUni7SelfPresetKeys, m_dataTableUni7SelfPresetKeys, m_aSelfPresetKeyRows, m_nRecNo);
				}
			}
		}
	}
}

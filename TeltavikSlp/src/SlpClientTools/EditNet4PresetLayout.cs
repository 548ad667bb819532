using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits the default key layout of one location of a Net4 preset (m_nSelectLocation): the
	/// layout keys of m_datatablePresetDefLayout at that location (column KeyLocation) and of the
	/// preset group chosen (column GroupNo) are listed and added, edited and deleted through
	/// EditNet4PresetLayoutKey. The editing is done on a copy; OK hands the edited table back in
	/// m_datatablePresetDefLayout and the caller stores it. New keys take the preset's default
	/// size, font and colours (m_nDefault...).
	/// </summary>
	public class EditNet4PresetLayout : FormEx
	{
		// Columns of a layout key
		private const int COL_GROUP = 3;
		private const int COL_POSITION = 5;
		private const int COL_BACK_COLOR = 6;
		private const int COL_TEXT_COLOR = 7;
		private const int COL_SUB_BACK_COLOR = 8;
		private const int COL_SUB_TEXT_COLOR = 9;
		private const int COL_WIDTH = 10;
		private const int COL_HEIGHT = 11;
		private const int COL_SHAPE = 12;
		private const int COL_KEY_TYPE = 13;
		private const int COL_KEY_TEXT = 16;
		private const int COL_TITLE_HEIGHT = 18;
		private const int COL_FONT = 20;
		private const int COL_LAYOUT_KEY_ID = 31;
		/// <summary>Name of the column of a layout key's location</summary>
		private const string KEY_LOCATION = "KeyLocation";
		/// <summary>Key type of a PLU key</summary>
		private const int PLU_KEY_TYPE = 1;

		/// <summary>The client</summary>
		public SlpClient m_SlpClient = null;
		/// <summary>The preset's keyboard type (as SelectNet4KeyboardType returns it)</summary>
		public int m_nKeyboardType;
		/// <summary>The location whose layout is edited</summary>
		public Net4PresetLocNo m_nSelectLocation = Net4PresetLocNo.Main;
		/// <summary>Record number of the preset</summary>
		public long m_nRecNo;
		/// <summary>The preset</summary>
		public DataRow m_rowPreset = null;
		/// <summary>The location's screen setting</summary>
		public DataRow m_rowConfig = null;
		/// <summary>The screen setting table</summary>
		public SlpDbTable m_tableConfig = null;
		/// <summary>The preset table</summary>
		public SlpDbTable m_tablePreset = null;
		/// <summary>The default key layout table</summary>
		public SlpDbTable m_tablePresetDefLayout = null;
		/// <summary>The default key layout assignment table</summary>
		public SlpDbTable m_tableDefLayoutAssign = null;
		/// <summary>The screen settings</summary>
		public DataTable m_datatableConfig = null;
		/// <summary>The presets</summary>
		public DataTable m_datatablePreset = null;
		/// <summary>The preset's default key layout; after OK the edited layout</summary>
		public DataTable m_datatablePresetDefLayout = null;
		/// <summary>The preset's default key layout assignments</summary>
		public DataTable m_datatableDefLayoutAssign = null;
		/// <summary>Default font of a key</summary>
		public int m_nDefaultFont;
		/// <summary>Default colours of a key (ARGB)</summary>
		public int m_nDefaultBackColor;
		public int m_nDefaultTextColor;
		public int m_nDefaultSubBackColor;
		public int m_nDefaultSubTextColor;
		/// <summary>Default size of a key (dots)</summary>
		public int m_nDefaultKeyWidth;
		public int m_nDefaultKeyHeiht;
		public int m_nDefaultTitleHeiht;
		/// <summary>
		/// True when the dialog stored layout assignments itself, so a Cancel still changed the
		/// preset; this editor stores nothing before OK and leaves it false.
		/// </summary>
		public bool m_bSavedAssignManually = false;

		/// <summary>The layout edited (a copy of m_datatablePresetDefLayout)</summary>
		private DataTable m_dataLayout;
		private ListViewEx listViewKeys;
		/// <summary>The preset group whose layout keys are listed</summary>
		private NumericUpDown numericGroup;

		public EditNet4PresetLayout()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listViewKeys = new ListViewEx();
			this.numericGroup = new NumericUpDown();
			LabelTitleEx labelGroup = new LabelTitleEx();
			ButtonEx buttonAdd = new ButtonEx();
			ButtonEx buttonEdit = new ButtonEx();
			ButtonEx buttonDelete = new ButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.listViewKeys.Location = new Point(12, 12);
			this.listViewKeys.Size = new Size(420, 360);
			this.listViewKeys.View = View.Details;
			this.listViewKeys.FullRowSelect = true;
			this.listViewKeys.HideSelection = false;
			this.listViewKeys.MultiSelect = false;
			this.listViewKeys.Columns.Add(ResourceManage.GetString("No"), 50);
			this.listViewKeys.Columns.Add(ResourceManage.GetString("Position"), 80);
			this.listViewKeys.Columns.Add(ResourceManage.GetString("Size"), 80);
			this.listViewKeys.Columns.Add(ResourceManage.GetString("Text"), 180);
			this.listViewKeys.DoubleClick += new EventHandler(this.buttonEdit_Click);

			buttonAdd.ButtonType = ButtonEx.ButtonTypes.Add;
			buttonAdd.Text = ResourceManage.GetString("Add");
			buttonAdd.Location = new Point(444, 12);
			buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			buttonEdit.ButtonType = ButtonEx.ButtonTypes.Edit;
			buttonEdit.Text = ResourceManage.GetString("Edit");
			buttonEdit.Location = new Point(444, 48);
			buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			buttonDelete.ButtonType = ButtonEx.ButtonTypes.Delete;
			buttonDelete.Text = ResourceManage.GetString("Delete");
			buttonDelete.Location = new Point(444, 84);
			buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			labelGroup.Text = ResourceManage.GetString("Group");
			labelGroup.Location = new Point(444, 130);
			labelGroup.Size = new Size(84, 20);
			this.numericGroup.Location = new Point(444, 152);
			this.numericGroup.Size = new Size(84, 21);
			this.numericGroup.Minimum = 1;
			this.numericGroup.Maximum = 99;
			this.numericGroup.ValueChanged += delegate { RefreshList(null); };
			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(444, 306), new Point(444, 342), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(this.listViewKeys);
			this.Controls.Add(buttonAdd);
			this.Controls.Add(buttonEdit);
			this.Controls.Add(buttonDelete);
			this.Controls.Add(labelGroup);
			this.Controls.Add(this.numericGroup);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(540, 384);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Default Key Layout"));
			this.Load += new EventHandler(this.EditNet4PresetLayout_Load);
			this.ResumeLayout(false);
		}

		private void EditNet4PresetLayout_Load(object sender, EventArgs e)
		{
			m_dataLayout = m_datatablePresetDefLayout.Copy();
			RefreshList(null);
		}

		/// <summary>Lists the layout keys of the location and selects one.</summary>
		private void RefreshList(DataRow rowSelected)
		{
			this.listViewKeys.Items.Clear();
			foreach (DataRow row in m_dataLayout.Select(KEY_LOCATION + " = " + ((int)m_nSelectLocation).ToString() + " and GroupNo = " + this.numericGroup.Value.ToString(), "LayoutKeyId"))
			{
				int nPos = m_tablePresetDefLayout.GetNumericValue(row, COL_POSITION);
				ListViewItem item = new ListViewItem(m_tablePresetDefLayout.GetNumericValue(row, PresetDefLayout_Table.LAYOUTKEYID).ToString());
				item.SubItems.Add((nPos / 1000).ToString() + ", " + (nPos % 1000).ToString());
				item.SubItems.Add(m_tablePresetDefLayout.GetNumericValue(row, COL_WIDTH).ToString() + " x " + m_tablePresetDefLayout.GetNumericValue(row, COL_HEIGHT).ToString());
				item.SubItems.Add(m_tablePresetDefLayout.GetStringValue(row, COL_KEY_TEXT).Replace("\r", string.Empty).Replace('\n', ' '));
				item.Tag = row;
				item.Selected = (row == rowSelected);
				this.listViewKeys.Items.Add(item);
			}
		}

		/// <summary>Opens the layout key editor on a row of the layout.</summary>
		private bool EditKey(DataRow row)
		{
			using (EditNet4PresetLayoutKey dlg = new EditNet4PresetLayoutKey())
			{
				dlg.m_slpClient = m_SlpClient;
				dlg.m_bIsUni9 = (m_nKeyboardType == 2);
				dlg.m_bIsUni8 = (m_nKeyboardType == 3);
				dlg.m_bIsUni10 = (m_nKeyboardType >= 4 && m_nKeyboardType <= 11);
				dlg.m_CurrentRow = row;
				dlg.m_datatablePresetDefLayout = m_dataLayout;
				dlg.m_tablePresetDefLayout = m_tablePresetDefLayout;
				dlg.m_nSelectLocation = m_nSelectLocation;
				dlg.m_nSelectGroup = (int)this.numericGroup.Value;
				return dlg.ShowDialog(this) == DialogResult.OK;
			}
		}

		/// <summary>A new layout key at the location, with the next number and the preset's defaults.</summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			int nKeyId = 0;
			foreach (DataRow rowOld in m_dataLayout.Rows)
			{
				if (rowOld.RowState != DataRowState.Deleted)
				{
					nKeyId = Math.Max(nKeyId, m_tablePresetDefLayout.GetNumericValue(rowOld, PresetDefLayout_Table.LAYOUTKEYID));
				}
			}
			nKeyId++;
			DataRow row = m_dataLayout.NewRow();
			m_tablePresetDefLayout.SetDefaults(row, m_nRecNo);
			m_tablePresetDefLayout.SetValue(row, PresetDefLayout_Table.LAYOUTKEYID, nKeyId);
			m_tablePresetDefLayout.SetValue(row, COL_LAYOUT_KEY_ID, nKeyId);
			m_tablePresetDefLayout.SetValue(row, m_dataLayout.Columns.IndexOf(KEY_LOCATION), (int)m_nSelectLocation);
			m_tablePresetDefLayout.SetValue(row, COL_GROUP, (int)this.numericGroup.Value);
			m_tablePresetDefLayout.SetValue(row, COL_KEY_TYPE, PLU_KEY_TYPE);
			m_tablePresetDefLayout.SetValue(row, COL_SHAPE, 1);
			m_tablePresetDefLayout.SetValue(row, COL_BACK_COLOR, m_nDefaultBackColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, COL_TEXT_COLOR, m_nDefaultTextColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, COL_SUB_BACK_COLOR, m_nDefaultSubBackColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, COL_SUB_TEXT_COLOR, m_nDefaultSubTextColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, COL_WIDTH, m_nDefaultKeyWidth);
			m_tablePresetDefLayout.SetValue(row, COL_HEIGHT, m_nDefaultKeyHeiht);
			m_tablePresetDefLayout.SetValue(row, COL_TITLE_HEIGHT, m_nDefaultTitleHeiht);
			m_tablePresetDefLayout.SetValue(row, COL_FONT, m_nDefaultFont);
			// The keyboard's defaults, as the editor keeps them in each key
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.BtnWidth, m_nDefaultKeyWidth);
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.BtnHeight, m_nDefaultKeyHeiht);
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.SubFont, m_nDefaultFont);
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.SubMainBColor, m_nDefaultBackColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.SubMainTColor, m_nDefaultTextColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.SubSubBColor, m_nDefaultSubBackColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.SubSubTColor, m_nDefaultSubTextColor.ToString("X"));
			m_tablePresetDefLayout.SetValue(row, (int)Net4PresetKeyIndex.ButtonHeightKey, m_nDefaultTitleHeiht);
			if (EditKey(row))
			{
				m_dataLayout.Rows.Add(row);
				RefreshList(row);
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			if (this.listViewKeys.SelectedItems.Count == 0)
			{
				return;
			}
			DataRow row = (DataRow)this.listViewKeys.SelectedItems[0].Tag;
			if (EditKey(row))
			{
				RefreshList(row);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.listViewKeys.SelectedItems.Count == 0)
			{
				return;
			}
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			((DataRow)this.listViewKeys.SelectedItems[0].Tag).Delete();
			RefreshList(null);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_datatablePresetDefLayout = m_dataLayout;
			DialogResult = DialogResult.OK;
		}
	}
}

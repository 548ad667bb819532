using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Lists one part of a label unit setup (the unit properties, the unit types or the print
	/// IDs, as chosen by the LabelSetupType) and adds, edits and deletes its entries through
	/// EditUnitPropertyDef, EditUnitTypeDef and PrintIdsEdit. It edits m_aLabelConfig in place and
	/// sets m_bIsModified when it changed it.
	/// A deleted unit property leaves an empty (null) place, because unit types refer to the
	/// properties by their positions.
	/// </summary>
	public class UnitsSetting : Form
	{
		/// <summary>The label unit setup edited (set by the caller before ShowDialog)</summary>
		public SlpSetupLabel m_aLabelConfig = null;

		/// <summary>True when an entry was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		private readonly LabelSetupType m_nSetupType;
		private ListView listViewItems;
		private Button buttonAdd;
		private Button buttonEdit;
		private Button buttonDelete;
		private Button buttonClose;

		//==========================================
		/// <summary>
		/// The dialog for one part of a label unit setup.
		/// </summary>
		/// <param name="sTitle">Caption (looked up in the string table)</param>
		/// <param name="nSetupType">The part listed</param>
		public UnitsSetting(string sTitle, LabelSetupType nSetupType)
		{
			m_nSetupType = nSetupType;
			InitializeComponent();
			this.Text = ResourceManage.GetString(sTitle);
		}

		private void InitializeComponent()
		{
			this.listViewItems = new ListView();
			this.buttonAdd = new Button();
			this.buttonEdit = new Button();
			this.buttonDelete = new Button();
			this.buttonClose = new Button();
			this.SuspendLayout();

			this.listViewItems.Location = new Point(12, 12);
			this.listViewItems.Size = new Size(460, 300);
			this.listViewItems.View = View.Details;
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.HideSelection = false;
			this.listViewItems.MultiSelect = false;
			this.listViewItems.TabIndex = 0;
			this.listViewItems.DoubleClick += new EventHandler(this.buttonEdit_Click);
			this.listViewItems.SelectedIndexChanged += new EventHandler(this.listViewItems_SelectedIndexChanged);

			this.buttonAdd.Location = new Point(484, 12);
			this.buttonAdd.Size = new Size(90, 26);
			this.buttonAdd.Text = ResourceManage.GetString("&Add...");
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);

			this.buttonEdit.Location = new Point(484, 44);
			this.buttonEdit.Size = new Size(90, 26);
			this.buttonEdit.Text = ResourceManage.GetString("&Edit...");
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);

			this.buttonDelete.Location = new Point(484, 76);
			this.buttonDelete.Size = new Size(90, 26);
			this.buttonDelete.Text = ResourceManage.GetString("&Delete");
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);

			this.buttonClose.Location = new Point(484, 286);
			this.buttonClose.Size = new Size(90, 26);
			this.buttonClose.Text = ResourceManage.GetString("&Close");
			this.buttonClose.TabIndex = 4;
			this.buttonClose.DialogResult = DialogResult.Cancel;

			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(586, 324);
			this.Controls.Add(this.listViewItems);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonClose);
			this.CancelButton = this.buttonClose;
			DialogLayout.SetDialogFrame(this, null);
			this.Load += new EventHandler(this.UnitsSetting_Load);
			this.ResumeLayout(false);
		}

		private void UnitsSetting_Load(object sender, EventArgs e)
		{
			switch (m_nSetupType)
			{
				case LabelSetupType.LST_PROPERTY:
					AddColumns("Name", "Property Type", "Size");
					break;
				case LabelSetupType.LST_TYPE:
					AddColumns("Name", "Unit Type", "Default Code");
					break;
				case LabelSetupType.LST_PRINTID:
					AddColumns("Name", "Short Name", "Print ID");
					break;
			}
			RefreshList(-1);
		}

		private void AddColumns(string sFirst, string sSecond, string sThird)
		{
			this.listViewItems.Columns.Add(ResourceManage.GetString(sFirst), 200, HorizontalAlignment.Left);
			this.listViewItems.Columns.Add(ResourceManage.GetString(sSecond), 150, HorizontalAlignment.Left);
			this.listViewItems.Columns.Add(ResourceManage.GetString(sThird), 90, HorizontalAlignment.Right);
		}

		/// <summary>The list of the setup this dialog edits, or null without setup.</summary>
		private SlpArrayList Entries
		{
			get
			{
				if (m_aLabelConfig == null)
				{
					return null;
				}
				switch (m_nSetupType)
				{
					case LabelSetupType.LST_PROPERTY:
						return m_aLabelConfig.m_aUnitProperties;
					case LabelSetupType.LST_TYPE:
						return m_aLabelConfig.m_aUnitTypes;
					case LabelSetupType.LST_PRINTID:
						return m_aLabelConfig.m_aPrintIDs;
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// Fills the list with the entries (empty places skipped); each row's Tag is the entry's
		/// position. Selects the row of the given position, if shown.
		/// </summary>
		private void RefreshList(int nSelectPos)
		{
			this.listViewItems.BeginUpdate();
			this.listViewItems.Items.Clear();
			SlpArrayList aEntries = Entries;
			if (aEntries != null)
			{
				for (int i = 0; i < aEntries.Count; i++)
				{
					string[] aTexts = GetTexts(aEntries[i]);
					if (aTexts == null)
					{
						continue;
					}
					ListViewItem item = new ListViewItem(aTexts);
					item.Tag = i;
					this.listViewItems.Items.Add(item);
					if (i == nSelectPos)
					{
						item.Selected = true;
						item.EnsureVisible();
					}
				}
			}
			this.listViewItems.EndUpdate();
			RefreshButtons();
		}

		private static string[] GetTexts(object entry)
		{
			SlpField property = entry as SlpField;
			if (property != null)
			{
				return new string[] { property.m_sName, EnumName(typeof(SlpLabelProp), property.m_nId), property.m_nSize.ToString() };
			}
			SlpUnitType unitType = entry as SlpUnitType;
			if (unitType != null)
			{
				return new string[] { unitType.m_sName, EnumName(typeof(SlpItemType), (int)unitType.m_nItemType), unitType.m_nDefaultCode.ToString() };
			}
			SlpPrintID printId = entry as SlpPrintID;
			if (printId != null)
			{
				return new string[] { printId.m_sName, printId.m_sShortName, printId.m_nPrintID.ToString() };
			}
			return null;
		}

		private static string EnumName(Type type, int nValue)
		{
			string sName = type.IsEnum ? Enum.GetName(type, nValue) : null;
			return sName ?? nValue.ToString();
		}

		private void RefreshButtons()
		{
			bool bHasSetup = Entries != null;
			this.buttonAdd.Enabled = bHasSetup;
			this.buttonEdit.Enabled = bHasSetup && this.listViewItems.SelectedItems.Count > 0;
			this.buttonDelete.Enabled = this.buttonEdit.Enabled;
		}

		private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshButtons();
		}

		/// <summary>Position of the selected entry, or -1.</summary>
		private int SelectedPos
		{
			get
			{
				if (this.listViewItems.SelectedItems.Count == 0)
				{
					return -1;
				}
				return (int)this.listViewItems.SelectedItems[0].Tag;
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			SlpArrayList aEntries = Entries;
			if (aEntries == null)
			{
				return;
			}
			object newEntry = EditEntry(CreateEntry(), EditType.Add);
			if (newEntry != null)
			{
				aEntries.Add(newEntry);
				m_bIsModified = true;
				RefreshList(aEntries.Count - 1);
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			SlpArrayList aEntries = Entries;
			int nPos = SelectedPos;
			if (aEntries == null || nPos < 0 || nPos >= aEntries.Count || aEntries[nPos] == null)
			{
				return;
			}
			// The edit dialogs work on a copy, so a cancelled edit leaves the entry as it was.
			object changed = EditEntry(SlpSetupArchive.DeepCopy(aEntries[nPos]), EditType.Edit);
			if (changed != null)
			{
				aEntries[nPos] = changed;
				m_bIsModified = true;
				RefreshList(nPos);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpArrayList aEntries = Entries;
			int nPos = SelectedPos;
			if (aEntries == null || nPos < 0 || nPos >= aEntries.Count)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			if (m_nSetupType == LabelSetupType.LST_PROPERTY)
			{
				aEntries[nPos] = null;
			}
			else
			{
				aEntries.RemoveAt(nPos);
			}
			m_bIsModified = true;
			RefreshList(-1);
		}

		private object CreateEntry()
		{
			switch (m_nSetupType)
			{
				case LabelSetupType.LST_PROPERTY:
					// Edited one character wide (the least EditUnitPropertyDef takes); flag 1, the
					// number the unit types use for it, is the position it is added at.
					SlpField property = new SlpField(0);
					property.SetFlag(1, Entries.Count);
					return property;
				case LabelSetupType.LST_TYPE:
					return new SlpUnitType();
				default:
					return new SlpPrintID();
			}
		}

		/// <summary>
		/// Shows the edit dialog of the entry; returns the edited entry, or null when cancelled.
		/// </summary>
		private object EditEntry(object entry, EditType nEditType)
		{
			switch (m_nSetupType)
			{
				case LabelSetupType.LST_PROPERTY:
					using (EditUnitPropertyDef dlg = new EditUnitPropertyDef())
					{
						dlg.m_UnitProperty = (SlpField)entry;
						dlg.m_aUnitProperties = m_aLabelConfig.m_aUnitProperties;
						dlg.m_nEditType = nEditType;
						dlg.m_aLabelConfig = m_aLabelConfig;
						dlg.ShowDialog(this);
						return dlg.m_bIsModified ? dlg.m_UnitProperty : null;
					}
				case LabelSetupType.LST_TYPE:
					using (EditUnitTypeDef dlg = new EditUnitTypeDef())
					{
						dlg.m_UnitType = (SlpUnitType)entry;
						dlg.m_aUnitType = m_aLabelConfig.m_aUnitTypes;
						dlg.m_aLabelConfig = m_aLabelConfig;
						dlg.ShowDialog(this);
						return dlg.m_bIsModified ? dlg.m_UnitType : null;
					}
				default:
					using (PrintIdsEdit dlg = new PrintIdsEdit())
					{
						dlg.m_PrintId = (SlpPrintID)entry;
						dlg.m_aLabelConfig = m_aLabelConfig;
						dlg.printType = (nEditType == EditType.Add) ? PrintType.PrintAdd : PrintType.PrintEdit;
						dlg.ShowDialog(this);
						return dlg.m_bIsModified ? dlg.m_PrintId : null;
					}
			}
		}
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Lists the value/name entries (SlpFieldValue) of one selection area of a Net4 scale
	/// configuration, chosen by m_nFieldType (key lock keys, PLU overwrite, data distribution,
	/// preset reports, data storage, total print setting), and adds, edits and deletes them
	/// through EditValue. The list is kept in value order and a value must be below the area's
	/// size. Changes go straight into m_aConfig; m_bIsModified tells the caller to store it.
	/// </summary>
	public class Net4ConfigSettingSelection : FormEx
	{
		/// <summary>The selection area listed</summary>
		public ConfigNet4FieldType m_nFieldType;
		/// <summary>The scale configuration edited</summary>
		public SlpSetupNet4ScaleConfig m_aConfig = null;
		/// <summary>True when an entry was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		/// <summary>The entries of the area listed (SlpFieldValue), in value order</summary>
		private ArrayList m_aFields = new ArrayList();
		/// <summary>The area's size: its values run below it</summary>
		private int m_nSize = 0;
		private ListBox listBoxItems;

		public Net4ConfigSettingSelection()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listBoxItems = new ListBox();
			this.SuspendLayout();

			DialogLayout.AddEntryList(this, this.listBoxItems, 394, new ButtonEx(), new EventHandler(this.buttonAdd_Click),
				new EventHandler(this.buttonEdit_Click), new EventHandler(this.buttonDel_Click));
			this.ClientSize = new Size(360, 424);
			DialogLayout.SetDialogFrame(this, null);
			this.Load += new EventHandler(this.Net4ConfigSettingSelection_Load);
			this.ResumeLayout(false);
		}

		/// <summary>Takes the entries and the size of the area m_nFieldType names.</summary>
		/// <returns>The area's title</returns>
		private string SelectFields()
		{
			switch (m_nFieldType)
			{
				case ConfigNet4FieldType.ConfigNet4_KeyLockDisplayKey:
					return TakeFields(m_aConfig.m_nKeyLockDisplaySize, m_aConfig.m_aKeyLockDisplayFields, "Key Lock:Display Key Settings");
				case ConfigNet4FieldType.ConfigNet4_KeyLockFunctionKey:
					return TakeFields(m_aConfig.m_nKeyLockFunctionSize, m_aConfig.m_aKeyLockFunctionFields, "Key Lock:Function Key Settings");
				case ConfigNet4FieldType.ConfigNet4_KeyLockStrokeKey:
					return TakeFields(m_aConfig.m_nKeyLockStrokeSize, m_aConfig.m_aKeyLockStrokeFields, "Key Lock:Stroke Key Settings");
				case ConfigNet4FieldType.ConfigNet4_PluOverwrite:
					return TakeFields(m_aConfig.m_nPluSize, m_aConfig.m_aPluFields, "PLU Overwrite Settings");
				case ConfigNet4FieldType.ConfigNet4_DataDistributionData:
					return TakeFields(m_aConfig.m_nDataDisDataSize, m_aConfig.m_aDataDistributionDataFields, "Data Distribution Data Settings");
				case ConfigNet4FieldType.ConfigNet4_PresetReportCumulative:
					return TakeFields(m_aConfig.m_nPresetReportCumuSize, m_aConfig.m_aPresetReportCumuFields, "Preset Report Cumulative Settings");
				case ConfigNet4FieldType.ConfigNet4_PresetReportDaily:
					return TakeFields(m_aConfig.m_nPresetReportDailySize, m_aConfig.m_aPresetReportDailyFields, "Preset Report Daily Settings");
				case ConfigNet4FieldType.ConfigNet4_PresetReportWeekly:
					return TakeFields(m_aConfig.m_nPresetReportWeeklySize, m_aConfig.m_aPresetReportWeeklyFields, "Preset Report Weekly Settings");
				case ConfigNet4FieldType.ConfigNet4_DataStorageTotalAdd:
					return TakeFields(m_aConfig.m_nDataStorageTotalSize, m_aConfig.m_aDataStorageTotalFields, "Data Storage Total Add Settings");
				case ConfigNet4FieldType.ConfigNet4_TotalPrintSetting:
					return TakeFields(m_aConfig.m_nTotalPrintSettingSize, m_aConfig.m_aDataTotalPrintSettingFields, "Total Print Settings");
				default:
					return string.Empty;
			}
		}

		/// <summary>Takes the entries and the size of an area.</summary>
		/// <returns>The area's title, sTitle</returns>
		private string TakeFields(int nSize, ArrayList aFields, string sTitle)
		{
			m_nSize = nSize;
			m_aFields = aFields;
			return sTitle;
		}

		private void Net4ConfigSettingSelection_Load(object sender, EventArgs e)
		{
			this.Text = ResourceManage.GetString(SelectFields());
			RefreshListBox(-1);
		}

		/// <summary>Lists the entries (value, then name) and selects one.</summary>
		private void RefreshListBox(int nSelected)
		{
			this.listBoxItems.Items.Clear();
			foreach (SlpFieldValue field in m_aFields)
			{
				this.listBoxItems.Items.Add(field.m_nValue.ToString() + " " + field.m_sName);
			}
			this.listBoxItems.SelectedIndex = (nSelected < this.listBoxItems.Items.Count) ? nSelected : -1;
		}

		/// <summary>
		/// Puts an entry into the area's list in value order, after any entry of the same value;
		/// refused with a message when the value is not below the area's size.
		/// </summary>
		/// <returns>The entry's place, or -1 when refused</returns>
		private int InsertField(SlpFieldValue field)
		{
			if (field.m_nValue < 0 || field.m_nValue >= m_nSize)
			{
				MessageBox.Show(ResourceManage.GetString("MsgValOutOfRange"), SlpApp.theApp.sSoftName);
				return -1;
			}
			int nPos = 0;
			while (nPos < m_aFields.Count && ((SlpFieldValue)m_aFields[nPos]).m_nValue <= field.m_nValue)
			{
				nPos++;
			}
			m_aFields.Insert(nPos, field);
			m_bIsModified = true;
			return nPos;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			EditValue editForm = new EditValue();
			editForm.m_field = new SlpFieldValue();
			editForm.ShowDialog();
			if (editForm.bIsOk)
			{
				int nPos = InsertField(editForm.m_field);
				if (nPos >= 0)
				{
					RefreshListBox(nPos);
				}
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			int nIdx = this.listBoxItems.SelectedIndex;
			if (nIdx < 0)
			{
				return;
			}
			SlpFieldValue field = (SlpFieldValue)m_aFields[nIdx];
			EditValue editForm = new EditValue();
			editForm.m_field = new SlpFieldValue();
			editForm.m_field.m_nValue = field.m_nValue;
			editForm.m_field.m_sName = field.m_sName;
			editForm.ShowDialog();
			if (editForm.bIsOk)
			{
				m_aFields.RemoveAt(nIdx);
				int nPos = InsertField(editForm.m_field);
				if (nPos < 0)
				{
					m_aFields.Insert(nIdx, field);
					nPos = nIdx;
				}
				RefreshListBox(nPos);
			}
		}

		private void buttonDel_Click(object sender, EventArgs e)
		{
			int nIdx = this.listBoxItems.SelectedIndex;
			if (nIdx < 0)
			{
				return;
			}
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			m_aFields.RemoveAt(nIdx);
			m_bIsModified = true;
			RefreshListBox(nIdx - 1);
		}
	}
}

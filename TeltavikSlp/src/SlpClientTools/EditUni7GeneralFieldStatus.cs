using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The general fields of a scale configuration (UNI-7, or a NET4-family model when
	/// m_bIsNet4Config): lists each field with whether it is in use and shown and the column of
	/// the configuration file it goes to (m_aFieldColumns, per field and field type), and edits a
	/// field on a copy that is copied back on OK. A NET4 field is edited in
	/// EditNet4GeneralFieldDef, which also keeps its column and can define new fields, so NET4
	/// fields can be added and deleted too; a UNI-7 field is edited in EditGeneralFieldDef.
	/// The caller gives the field list and the column list of its locked configuration and the
	/// field type they are of (m_ConfigFieldType, or m_Net4ConfigFieldType for NET4), and the
	/// caption's string key (m_sFormText); m_bIsModified tells it to put the configuration back.
	/// </summary>
	public class EditUni7GeneralFieldStatus : SelectionListFormBase
	{
		/// <summary>The fields edited (SlpField), the list of the caller's configuration</summary>
		public SlpArrayList m_aFields;
		/// <summary>The configuration file columns of the fields</summary>
		public SlpFieldColumnList m_aFieldColumns;
		/// <summary>The setup the configuration is stored under</summary>
		public SlpSetupType m_nSetupType;
		/// <summary>The UNI-7 field type of the fields</summary>
		public ConfigUni7FieldType m_ConfigFieldType = ConfigUni7FieldType.General;
		/// <summary>The NET4 field type of the fields (when m_bIsNet4Config)</summary>
		public ConfigNet4FieldType m_Net4ConfigFieldType = ConfigNet4FieldType.Setup;
		/// <summary>True for the fields of a NET4-family configuration</summary>
		public bool m_bIsNet4Config = false;
		/// <summary>String key of the caption</summary>
		public string m_sFormText = string.Empty;
		/// <summary>True when a field was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		public EditUni7GeneralFieldStatus()
			: base(4, 528, 420, SelectionListMode.AddEditDelete)
		{
			AddColumn(50, "Name");
			AddColumn(15, "Enable");
			AddColumn(15, "Display");
			AddColumn(17, "Column");
			selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
			selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			this.Load += new EventHandler(this.EditUni7GeneralFieldStatus_Load);
		}

		private void EditUni7GeneralFieldStatus_Load(object sender, EventArgs e)
		{
			if (m_aFields == null)
			{
				m_aFields = new SlpArrayList();
			}
			if (m_aFieldColumns == null)
			{
				m_aFieldColumns = new SlpFieldColumnList();
			}
			this.Text = ResourceManage.GetString(m_sFormText);
			selectionList.m_nSelectMode = m_bIsNet4Config ? SelectionListMode.AddEditDelete : SelectionListMode.Edit;
			ShowItems();
		}

		/// <summary>The field type the columns are kept under</summary>
		private int FieldType
		{
			get { return m_bIsNet4Config ? (int)m_Net4ConfigFieldType : (int)m_ConfigFieldType; }
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx >= m_aFields.Count)
			{
				return false;
			}
			SlpField field = (SlpField)m_aFields[nIdx];
			SlpFieldColumn column = m_aFieldColumns.GetSlpFieldColumn(field.m_nId, FieldType);
			aStrings[0] = field.m_sName;
			aStrings[1] = SlpUtils.GetYesNoString(field.m_bIsEnabled);
			aStrings[2] = SlpUtils.GetYesNoString(field.m_bIsDisplay);
			aStrings[3] = (column != null) ? column.m_nColumnNo.ToString() : string.Empty;
			listViewItemTag = field;
			return true;
		}

		/// <summary>
		/// Edits a copy of the field in the editor of the configuration's kind; returns the edited
		/// copy, or null when cancelled.
		/// </summary>
		private SlpField EditField(SlpField field)
		{
			if (m_bIsNet4Config)
			{
				using (EditNet4GeneralFieldDef dlg = new EditNet4GeneralFieldDef())
				{
					dlg.m_FieldDef = new SlpField(field);
					dlg.m_aFields = m_aFields;
					dlg.m_aFieldColumns = m_aFieldColumns;
					dlg.m_Net4ConfigFieldType = m_Net4ConfigFieldType;
					dlg.m_nSetupType = m_nSetupType;
					dlg.m_nNumFields = Math.Max(dlg.m_nNumFields, m_aFields.Count);
					return (dlg.ShowDialog(this) == DialogResult.OK) ? dlg.m_FieldDef : null;
				}
			}
			using (EditGeneralFieldDef dlg = new EditGeneralFieldDef())
			{
				dlg.m_FieldDef = new SlpField(field);
				return (dlg.ShowDialog(this) == DialogResult.OK) ? dlg.m_FieldDef : null;
			}
		}

		/// <summary>A new NET4 field (id -1 until its editor gives it one) at the end.</summary>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			if (!m_bIsNet4Config)
			{
				return false;
			}
			SlpField field = new SlpField(2);
			field.m_nId = -1;
			SlpField edited = EditField(field);
			if (edited == null)
			{
				return false;
			}
			m_aFields.Add(edited);
			nIdx = m_aFields.Count - 1;
			bIsNew = true;
			m_bIsModified = true;
			return true;
		}

		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aFields.Count)
			{
				return false;
			}
			SlpField field = (SlpField)m_aFields[nIdx];
			SlpField edited = EditField(field);
			if (edited == null)
			{
				return false;
			}
			field.Copy(edited);
			bIsNew = false;
			m_bIsModified = true;
			return true;
		}

		/// <summary>Deletes a NET4 field and its column.</summary>
		private bool DoDelete(int nIdx)
		{
			if (!m_bIsNet4Config || nIdx < 0 || nIdx >= m_aFields.Count)
			{
				return false;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}
			SlpField field = (SlpField)m_aFields[nIdx];
			m_aFields.RemoveAt(nIdx);
			m_aFieldColumns.DelSpecifySlpFieldColumn(field.m_nId, FieldType);
			m_bIsModified = true;
			return true;
		}
	}
}

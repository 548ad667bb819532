using System.Collections;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The keyboards: lists the keyboards in number order with their models, returns the one
	/// chosen (GetSelectedRecNo) and adds, edits and deletes them, a keyboard with its keys at a
	/// time through EditKeyboard (a new one gets its model from SelectKeyboardType). The keys are
	/// the keyboard's child rows in the keyboard key table. Given a model (m_nModel), only the
	/// keyboards whose keys fit it are listed, all but m_nExcludeKbdNo (EditKeyboard picks the
	/// keyboard to copy from this way). The caller sets m_SlpClient, m_table, m_dataTable (the
	/// table's rows), m_nInitValue (the keyboard selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableKbd : SelectTableBase
	{
		#region Member variables
		/// <summary>Model (SlpScaleModel) the listed keyboards must fit; -1: any</summary>
		public int m_nModel = (int)SlpScaleModel.INVALID;
		/// <summary>Number of a keyboard left out of the list; -1: none</summary>
		public int m_nExcludeKbdNo = -1;

		/// <summary>Model of the keyboard being added</summary>
		private int m_nNewModel;
		#endregion

		#region Initialization
		public SelectTableKbd()
			: base("SelectTableKbd", "Keyboards", SlpDataTableId.Keyboard)
		{
		}
		#endregion

		#region Record editor
		/// <summary>
		/// EditKeyboard on the keyboard (a new one of the model m_nNewModel, without keys) and its
		/// keys; null when the keys cannot be read.
		/// </summary>
		protected override Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			if (!ReadKeys(SlpDataTableId.KEYBOARD_EXTENSION_DATA, nRecNo))
			{
				return null;
			}
			if (row == null)
			{
				m_table.SetValue(newRow, (int)KeyboardTable.Field.Model, m_nNewModel);
				m_dataTableKeys.Rows.Clear();
			}

			EditKeyboard dlg = new EditKeyboard();
			FillKeyRows(dlg.m_aKbdKeyRows, m_tableKeys, m_dataTableKeys, (int)nRecNo, (SlpScaleModel)m_table.GetNumericValue(newRow, (int)KeyboardTable.Field.Model));
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableKeyboard = m_table;
			dlg.m_dataTableKeyboard = m_dataTable;
			dlg.m_dataRowKeyboard = newRow;
			dlg.m_tableKeyboardKeys = m_tableKeys;
			dlg.m_dataTableKeys = m_dataTableKeys;
			dlg.m_PresetKeySettings = SlpClient.m_Setup.m_PresetKeySettings;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			return dlg;
		}

		protected override bool IsEditorCancelled(Form dlg)
		{
			return ((EditKeyboard)dlg).bIsCancel;
		}

		/// <summary>
		/// The keys are replaced as a whole, each under its slot.
		/// </summary>
		protected override void StoreChildRows(Form dlg, long nRecNo)
		{
			StoreKeys(((EditKeyboard)dlg).m_aKbdKeyRows, nRecNo, (int)KeyboardKeyTable.Field.Index);
		}

		/// <summary>The keyboard's keys go with it.</summary>
		protected override void DeleteChildRows(long nRecNo)
		{
			m_SlpClient.GetTable(SlpDataTableId.KEYBOARD_EXTENSION_DATA).DeleteChildRows(nRecNo);
		}

		/// <summary>
		/// The editor's keys by slot: the keys of the model's default keyboard, then the keyboard's
		/// stored keys over them (copies), each at the slot it is stored under.
		/// </summary>
		private void FillKeyRows(ArrayList aKeyRows, SlpDbTable tableKeys, DataTable dataTableKeys, int nKbdNo, SlpScaleModel nModel)
		{
			aKeyRows.Clear();
			for (int i = 0; i < KeyboardKeyTable.MAX_TOTAL_KEYS + KeyboardKeyTable.MAX_ASTRA_DEFAULT_KEYS; i++)
			{
				aKeyRows.Add(null);
			}
			KeyboardKeyTable tableKbdKeys = tableKeys as KeyboardKeyTable;
			DefaultKbd defaultKbd = SlpClient.m_Setup.m_DefaultKeyboards == null ? null : SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(nModel);
			if (tableKbdKeys != null && defaultKbd != null)
			{
				tableKbdKeys.GetDefaultKeyDataRows(dataTableKeys, aKeyRows, defaultKbd, nKbdNo);
			}
			foreach (DataRow keyRow in dataTableKeys.Rows)
			{
				int nSlot = tableKeys.GetNumericValue(keyRow, (int)KeyboardKeyTable.Field.Index);
				if (nSlot >= 0 && nSlot < aKeyRows.Count)
				{
					DataRow rowKey = dataTableKeys.NewRow();
					tableKeys.CopyRowValues(rowKey, keyRow);
					aKeyRows[nSlot] = rowKey;
				}
			}
		}

		/// <summary>
		/// True when a keyboard is listed: it fits the model asked for and is not the one left out.
		/// </summary>
		protected override bool IsListed(DataRow row)
		{
			if (m_table.GetRecordNo(row) == m_nExcludeKbdNo)
			{
				return false;
			}
			if (m_nModel == (int)SlpScaleModel.INVALID || m_nModel == (int)SlpScaleModel.SLP_MODEL_ANY)
			{
				return true;
			}
			return KeyboardTable.IsCompatableKbdType((SlpScaleModel)m_table.GetNumericValue(row, (int)KeyboardTable.Field.Model), (SlpScaleModel)m_nModel);
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, (int)KeyboardTable.Field.Name);
			aStrings[2] = SlpUtils.GetScaleModelName((SlpScaleModel)m_table.GetNumericValue(row, (int)KeyboardTable.Field.Model));
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(55, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(25, ResourceManage.GetString("Model")));
		}

		/// <summary>
		/// Adds a keyboard under the lowest free number, of the model the user picks among those of
		/// the scales set up.
		/// </summary>
		protected override bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = GetUnusedRecNo(m_dataTable.Rows);
			if (!CheckTableNotFull(nRecNo))
			{
				return false;
			}

			using (SelectKeyboardType dlgType = new SelectKeyboardType())
			{
				SlpScaleSettings scales = SlpApp.theApp.theSetup.m_ScaleSettings;
				dlgType.m_bAC4000Exist = scales.SysTypeExist(SlpScaleModel.Ac4000);
				dlgType.m_bAC3000Exist = scales.SysTypeExist(SlpScaleModel.Ac3000);
				dlgType.m_bAstraExist = scales.SysTypeExist(SlpScaleModel.Astra);
				dlgType.m_bBC4000Exist = scales.SysTypeExist(SlpScaleModel.Bc4000);
				dlgType.m_nType = m_nModel >= 0 ? m_nModel : (int)SlpScaleModel.Ac4000;
				if (dlgType.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				m_nNewModel = dlgType.m_nType;
			}
			m_bIsAddNew = true;
			return EditRecord(null, nRecNo, ref nIdx, ref bIsNew);
		}
		#endregion
	}
}

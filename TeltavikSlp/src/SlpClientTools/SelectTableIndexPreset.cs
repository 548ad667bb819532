using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The index presets: lists the presets in number order, returns the one chosen
	/// (GetSelectedRecNo) and adds, edits and deletes them, a preset with its keys at a time
	/// through EditIndexPreset. The keys are the preset's child rows in the index key table. The
	/// caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the preset
	/// selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableIndexPreset : SelectTableBase
	{
		#region Member variables
		/// <summary>Column of a preset's name</summary>
		private const int COL_NAME = 1;
		#endregion

		#region Initialization
		public SelectTableIndexPreset()
			: base("SelectTableIndexPreset", "Index Presets", SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET)
		{
		}
		#endregion

		#region Record editor
		/// <summary>
		/// EditIndexPreset on the preset and copies of its keys (a new preset gets the default
		/// keys); null when the keys cannot be read.
		/// </summary>
		protected override Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			if (!ReadKeys(SlpDataTableId.SLP_TBL_ID_KEY_INDEX1, nRecNo))
			{
				return null;
			}

			EditIndexPreset dlg = new EditIndexPreset();
			// One slot a key; a stored key outside the slots is left out.
			for (int i = 0; i < IndexKeyTable.KEYS; i++)
			{
				dlg.m_aKbdKeyRows.Add(null);
			}
			if (row == null)
			{
				IndexKeyTable tableIndexKeys = m_tableKeys as IndexKeyTable;
				if (tableIndexKeys != null)
				{
					tableIndexKeys.GetDefaultKeyDataRows(m_dataTableKeys, dlg.m_aKbdKeyRows, (int)nRecNo);
				}
			}
			else
			{
				foreach (DataRow keyRow in m_dataTableKeys.Rows)
				{
					DataRow rowKey = m_dataTableKeys.NewRow();
					m_tableKeys.CopyRowValues(rowKey, keyRow);
					int nKeyIdx = m_tableKeys.GetNumericValue(rowKey, IndexKeyTable.COL_KEY_INDEX);
					if (nKeyIdx >= 0 && nKeyIdx < IndexKeyTable.KEYS)
					{
						dlg.m_aKbdKeyRows[nKeyIdx] = rowKey;
					}
				}
			}

			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableKeyboard = m_table;
			dlg.m_dataTableKeyboard = m_dataTable;
			dlg.m_dataRowKeyboard = newRow;
			dlg.m_tableKeyboardKeys = m_tableKeys;
			dlg.m_dataTableKeys = m_dataTableKeys;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			return dlg;
		}

		protected override bool IsEditorCancelled(Form dlg)
		{
			return ((EditIndexPreset)dlg).bIsCancel;
		}

		protected override void StoreChildRows(Form dlg, long nRecNo)
		{
			StoreKeys(((EditIndexPreset)dlg).m_aKbdKeyRows, nRecNo, -1);
		}

		/// <summary>The preset's keys go with it.</summary>
		protected override void DeleteChildRows(long nRecNo)
		{
			m_SlpClient.GetTable(SlpDataTableId.SLP_TBL_ID_KEY_INDEX1).DeleteChildRows(nRecNo);
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, COL_NAME);
		}
		#endregion
	}
}

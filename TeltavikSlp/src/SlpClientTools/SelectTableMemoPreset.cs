using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The memo presets: lists the memo preset keyboards in number order, returns the one chosen
	/// (GetSelectedRecNo) and adds, edits and deletes them, a keyboard at a time through
	/// EditMemoPresets. Made with true it lists the memo presets of the second kind (table 149).
	/// The caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the
	/// preset selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableMemoPreset : SelectTableBase
	{
		#region Member variables
		/// <summary>Column of a memo preset's name</summary>
		private const int COL_NAME = 1;
		#endregion

		#region Initialization
		public SelectTableMemoPreset()
			: this(false)
		{
		}

		/// <summary>
		/// A list of the memo presets of the second kind (bIsSecondKind) or of the first.
		/// </summary>
		public SelectTableMemoPreset(bool bIsSecondKind)
			: base("SelectTableMemoPreset", "Memo Presets", bIsSecondKind ? SlpDataTableId.SQL_TABLE_149 : SlpDataTableId.PRESET_MEMO)
		{
		}
		#endregion

		#region Record editor
		protected override Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			EditMemoPresets dlg = new EditMemoPresets();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableKeyboard = m_table;
			dlg.m_dataTableKeyboard = m_dataTable;
			dlg.m_dataRowKeyboard = newRow;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			return dlg;
		}

		protected override bool IsEditorCancelled(Form dlg)
		{
			return ((EditMemoPresets)dlg).bIsCancel;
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

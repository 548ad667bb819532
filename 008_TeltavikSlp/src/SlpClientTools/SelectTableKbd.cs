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
	/// The keyboards: lists the keyboards in number order with their models, returns the one
	/// chosen (GetSelectedRecNo) and adds, edits and deletes them, a keyboard with its keys at a
	/// time through EditKeyboard (a new one gets its model from SelectKeyboardType). The keys are
	/// the keyboard's child rows in the keyboard key table. Given a model (m_nModel), only the
	/// keyboards whose keys fit it are listed, all but m_nExcludeKbdNo (EditKeyboard picks the
	/// keyboard to copy from this way). The caller sets m_SlpClient, m_table, m_dataTable (the
	/// table's rows), m_nInitValue (the keyboard selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableKbd : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Number of the keyboard selected when the list opens</summary>
		public int m_nInitValue;
		/// <summary>Model (SlpScaleModel) the listed keyboards must fit; -1: any</summary>
		public int m_nModel = (int)SlpScaleModel.INVALID;
		/// <summary>Number of a keyboard left out of the list; -1: none</summary>
		public int m_nExcludeKbdNo = -1;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();

		private bool m_bIsAddNew;
		private SelectionListControl selectionList;

		/// <summary>Which buttons the list offers</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		#endregion

		#region Initialization
		public SelectTableKbd()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);

			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

		private void InitializeComponent()
		{
			this.selectionList = new SelectionListControl();
			this.SuspendLayout();
			//
			// selectionList
			//
			this.selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.selectionList.BackColor = Color.WhiteSmoke;
			this.selectionList.DataTableId = SlpDataTableId.Keyboard;
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// SelectTableKbd
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableKbd";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Keyboards";
			this.Load += new EventHandler(this.SelectTableKbd_Load);
			this.Shown += new EventHandler(this.SelectTableKbd_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the keyboard chosen; 0 when none is.
		/// </summary>
		public long GetSelectedRecNo()
		{
			if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
			{
				return 0;
			}
			return m_table.GetRecordNo((DataRow)m_aRows[selectionList.m_nSelectionIdx]);
		}

		/// <summary>
		/// Edits a copy of a keyboard (a new one of the model nModel when row is null) and its keys
		/// in EditKeyboard and stores them after OK: the keyboard under its number (after asking
		/// when that is another keyboard's), the keys as its child rows, then sends it to the scales.
		/// </summary>
		/// <returns>True when a keyboard was stored</returns>
		private bool ShowDialog(DataRow row, long nRecNo, int nModel, ref int nIdx, ref bool bIsNew)
		{
			SlpDbTable tableKeys = m_SlpClient.GetTable(SlpDataTableId.KEYBOARD_EXTENSION_DATA);
			DataTable dataTableKeys;
			if (tableKeys.GetChildRows(nRecNo, out dataTableKeys) != SlpErrCode.ERR_NONE || dataTableKeys == null)
			{
				return false;
			}

			long nOldRecNo = -1;
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
			{
				m_table.SetDefaults(newRow, nRecNo);
				m_table.SetValue(newRow, (int)KeyboardTable.Field.Model, nModel);
				dataTableKeys.Rows.Clear();
			}
			else
			{
				m_table.CopyRowValues(newRow, row);
				nOldRecNo = m_table.GetRecordNo(row);
			}

			EditKeyboard dlg = new EditKeyboard();
			FillKeyRows(dlg.m_aKbdKeyRows, tableKeys, dataTableKeys, (int)nRecNo, (SlpScaleModel)m_table.GetNumericValue(newRow, (int)KeyboardTable.Field.Model));
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableKeyboard = m_table;
			dlg.m_dataTableKeyboard = m_dataTable;
			dlg.m_dataRowKeyboard = newRow;
			dlg.m_tableKeyboardKeys = tableKeys;
			dlg.m_dataTableKeys = dataTableKeys;
			dlg.m_PresetKeySettings = SlpClient.m_Setup.m_PresetKeySettings;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;

			IParentForm parentForm = MdiParent as IParentForm;
			DialogResult result;
			if (parentForm != null)
			{
				// Inside the main window the editor is a child form, not modal: wait for it,
				// keeping the window alive.
				parentForm.ShowNextForm(dlg);
				while (!dlg.IsFormClosed)
				{
					System.Threading.Thread.Sleep(2);
					Application.DoEvents();
				}
				result = dlg.DialogResult;
			}
			else
			{
				result = dlg.ShowDialog();
			}
			if (result != DialogResult.OK)
			{
				return false;
			}
			if (!m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx))
			{
				return false;
			}

			// The keys are replaced as a whole, each under its slot.
			DataTable newKeys = dataTableKeys.Clone();
			long nNewRecNo = m_table.GetRecordNo(newRow);
			for (int nSlot = 0; nSlot < dlg.m_aKbdKeyRows.Count; nSlot++)
			{
				DataRow keyRow = (DataRow)dlg.m_aKbdKeyRows[nSlot];
				if (keyRow != null)
				{
					DataRow rowKey = newKeys.NewRow();
					tableKeys.CopyRowValues(rowKey, keyRow);
					tableKeys.SetValue(rowKey, (int)KeyboardKeyTable.Field.RemarksNo, nNewRecNo);
					tableKeys.SetValue(rowKey, (int)KeyboardKeyTable.Field.Index, nSlot);
					newKeys.Rows.Add(rowKey);
				}
			}
			if (!StoreRow(newRow, nOldRecNo, ref nIdx, ref bIsNew))
			{
				return false;
			}
			tableKeys.UpdateChildRows(nNewRecNo, newKeys);
			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nNewRecNo);
			if (parentForm != null && dlg.bIsCancel)
			{
				parentForm.ReturnForm();
			}
			return true;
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
		private bool IsListed(DataRow row)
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

		/// <summary>
		/// Puts an edited row into the table under its record number (the editor may have changed
		/// it): in number order when the number is new, over the record of that number otherwise.
		/// The caller stores the keys and sends the keyboard.
		/// </summary>
		private bool StoreRow(DataRow newRow, long nOldRecNo, ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = m_table.GetRecordNo(newRow);
			int nPos = m_aRows.Count;
			for (int i = 0; i < m_aRows.Count; i++)
			{
				DataRow row = (DataRow)m_aRows[i];
				long nRowNo = m_table.GetRecordNo(row);
				if (nRecNo == nRowNo)
				{
					// Taking another record's number overwrites it: only when the user agrees.
					if (nRecNo != nOldRecNo && MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"),
						SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
					{
						return false;
					}
					m_SlpClient.LogUpdate(m_table, nRecNo);
					m_table.CopyRowValues(row, newRow);
					bIsNew = false;
					nIdx = i;
					nPos = -1;
					break;
				}
				if (nRecNo < nRowNo)
				{
					nPos = i;
					break;
				}
			}
			if (nPos >= 0)
			{
				m_SlpClient.LogAddition(m_table, nRecNo);
				m_dataTable.Rows.Add(newRow);
				m_aRows.Insert(nPos, newRow);
				bIsNew = true;
				nIdx = nPos;
			}
			m_table.Update(m_dataTable);
			return true;
		}

		/// <summary>
		/// Row of a record in the list; -1 when it is not listed.
		/// </summary>
		private int GetCurrentIndex(long nRecNo)
		{
			for (int i = 0; i < m_aRows.Count; i++)
			{
				if (m_table.GetRecordNo((DataRow)m_aRows[i]) == nRecNo)
				{
					return i;
				}
			}
			return -1;
		}
		#endregion

		#region Selection list handlers
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, (int)KeyboardTable.Field.Name);
			aStrings[2] = SlpUtils.GetScaleModelName((SlpScaleModel)m_table.GetNumericValue(row, (int)KeyboardTable.Field.Model));
			return true;
		}

		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(55, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(25, ResourceManage.GetString("Model")));
		}

		/// <summary>
		/// Adds a keyboard under the lowest free number, of the model the user picks among those of
		/// the scales set up.
		/// </summary>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = Math.Max(1, m_table.MinRecNo);
			ArrayList aUsed = new ArrayList();
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					aUsed.Add(m_table.GetRecordNo(row));
				}
			}
			while (aUsed.Contains(nRecNo))
			{
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo)
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.SLPERR_TABLE_FULL), SlpApp.theApp.sSoftName);
				return false;
			}

			int nModel;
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
				nModel = dlgType.m_nType;
			}
			m_bIsAddNew = true;
			return ShowDialog(null, nRecNo, nModel, ref nIdx, ref bIsNew);
		}

		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			m_bIsAddNew = false;
			return ShowDialog(row, m_table.GetRecordNo(row), m_table.GetNumericValue(row, (int)KeyboardTable.Field.Model), ref nIdx, ref bIsNew);
		}

		private bool DoDelete(int nIdx)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			long nRecNo = m_table.GetRecordNo(row);
			m_dataTable.Rows.Remove(row);
			m_aRows.RemoveAt(nIdx);
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			m_table.Delete(nRecNo, nRecNo);
			// The keyboard's keys go with it.
			m_SlpClient.GetTable(SlpDataTableId.KEYBOARD_EXTENSION_DATA).DeleteChildRows(nRecNo);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			return true;
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Form events
		private void SelectTableKbd_Load(object sender, EventArgs e)
		{
			// Deleted rows stay in the DataTable until its changes are accepted; they are not listed.
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && IsListed(row))
				{
					m_aRows.Add(row);
				}
			}
			m_aRows.Sort(new DbRowComparer(m_table));

			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionList.m_SlpClient = m_SlpClient;
			GetColumnData();

			// Inside the main window the cancel button is a hidden Back; alone it is a Close button.
			bool bIsChild = (MdiParent as IParentForm) != null;
			selectionList.buttonCancel.Text = bIsChild ? "&Back" : "&Close";
			selectionList.buttonCancel.ButtonType = bIsChild ? ButtonEx.ButtonTypes.Back : ButtonEx.ButtonTypes.Close;
			selectionList.buttonCancel.Visible = !bIsChild;

			selectionList.m_nSelectionIdx = Math.Max(0, GetCurrentIndex(m_nInitValue));
			selectionList.RefreshItems();

			Text += " - " + m_SlpClient.GetDBName;
		}

		private void SelectTableKbd_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}

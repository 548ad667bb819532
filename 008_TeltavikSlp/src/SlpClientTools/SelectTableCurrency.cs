using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The currencies: lists the currency records in number order with their conversion rate,
	/// returns the one chosen (GetSelectedRecNo) and adds, edits and deletes them, a record at a
	/// time through ConvertPriceSetting. The Exchange Rate button edits the exchange rate record
	/// in ExchangeRate. The caller sets m_SlpClient, m_table, m_dataTable (the table's rows),
	/// m_nInitValue (the currency selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableCurrency : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Number of the currency selected when the list opens</summary>
		public int m_nInitValue;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();

		/// <summary>Columns of a currency record as ConvertPriceSetting keeps them</summary>
		private const int COL_RATE = 2;
		private const int COL_RATE_DECIMALS = 3;
		private const int COL_STRING_NAME = 6;
		private bool m_bIsAddNew;
		private SelectionListControl selectionList;
		private ButtonEx buttonExchangeRate;

		/// <summary>Which buttons the list offers</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		#endregion

		#region Initialization
		public SelectTableCurrency()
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
			this.buttonExchangeRate = new ButtonEx();
			this.SuspendLayout();
			//
			// selectionList
			//
			this.selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.selectionList.BackColor = Color.WhiteSmoke;
			this.selectionList.DataTableId = SlpDataTableId.PLU_CURRENCY_TABLE;
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// buttonExchangeRate
			//
			this.buttonExchangeRate.ButtonType = ButtonEx.ButtonTypes.Edit;
			this.buttonExchangeRate.Name = "buttonExchangeRate";
			this.buttonExchangeRate.Size = new Size(110, 30);
			this.buttonExchangeRate.TabIndex = 1;
			this.buttonExchangeRate.Text = "E&xchange Rate";
			this.buttonExchangeRate.Click += new EventHandler(this.buttonExchangeRate_Click);
			//
			// SelectTableCurrency
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.buttonExchangeRate);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableCurrency";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Currency";
			this.Load += new EventHandler(this.SelectTableCurrency_Load);
			this.Shown += new EventHandler(this.SelectTableCurrency_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the currency chosen; 0 when none is.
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
		/// Edits a copy of a record (a new one when row is null) in ConvertPriceSetting and stores it
		/// after OK: under its number, replacing a record of that number (after asking when it is
		/// another record), saved to the database and sent to the scales.
		/// </summary>
		/// <returns>True when a record was stored</returns>
		private bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			long nOldRecNo = -1;
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
			{
				m_table.SetDefaults(newRow, nRecNo);
			}
			else
			{
				m_table.CopyRowValues(newRow, row);
				nOldRecNo = m_table.GetRecordNo(row);
			}

			ConvertPriceSetting dlg = new ConvertPriceSetting();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableUnit = m_table;
			dlg.m_dataRow = newRow;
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
			if (!StoreRow(newRow, nOldRecNo, ref nIdx, ref bIsNew))
			{
				return false;
			}
			if (parentForm != null && dlg.bIsCancel)
			{
				parentForm.ReturnForm();
			}
			return true;
		}

		/// <summary>
		/// Puts an edited row into the table under its record number (the editor may have changed
		/// it): in number order when the number is new, over the record of that number otherwise.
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
			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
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
			aStrings[1] = m_table.GetStringValue(row, COL_STRING_NAME);
			// The rate with its decimals (rate 12345 with 2 decimals is 123.45).
			aStrings[2] = SlpConvert.Int2String(m_table.GetLongValue(row, COL_RATE), m_table.GetNumericValue(row, COL_RATE_DECIMALS));
			return true;
		}

		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(50, ResourceManage.GetString("String No.")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(30, ResourceManage.GetString("Conversion Rate")));
		}

		/// <summary>
		/// Adds a currency under the lowest free number.
		/// </summary>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = Math.Max(1, m_table.MinRecNo);
			foreach (DataRow row in m_aRows)
			{
				if (m_table.GetRecordNo(row) != nRecNo)
				{
					break;
				}
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo)
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.SLPERR_TABLE_FULL), SlpApp.theApp.sSoftName);
				return false;
			}
			m_bIsAddNew = true;
			return ShowDialog(null, nRecNo, ref nIdx, ref bIsNew);
		}

		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			m_bIsAddNew = false;
			return ShowDialog(row, m_table.GetRecordNo(row), ref nIdx, ref bIsNew);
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
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			return true;
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Edits the exchange rate, the record ExchangeRate keeps under number 1.
		/// </summary>
		private void buttonExchangeRate_Click(object sender, EventArgs e)
		{
			SlpDbTable table = m_SlpClient.GetTable(SlpDataTableId.EXCHANGE_RATE);
			DataTable dataTable;
			if (table.Get(1, out dataTable) != SlpErrCode.ERR_NONE)
			{
				return;
			}
			using (ExchangeRate dlg = new ExchangeRate())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_table = table;
				dlg.m_dataTable = dataTable;
				dlg.ShowDialog();
			}
		}
		#endregion

		#region Form events
		private void SelectTableCurrency_Load(object sender, EventArgs e)
		{
			// Deleted rows stay in the DataTable until its changes are accepted; they are not listed.
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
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

			buttonExchangeRate.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.EXCHANGE_RATE);
			buttonExchangeRate.BringToFront();

			selectionList.m_nSelectionIdx = Math.Max(0, GetCurrentIndex(m_nInitValue));
			selectionList.RefreshItems();

			Text += " - " + m_SlpClient.GetDBName;
		}

		private void SelectTableCurrency_Shown(object sender, EventArgs e)
		{
			// The exchange rate button follows the list's buttons; their layout is final once shown.
			int nRight = selectionList.buttonSelect.Left;
			foreach (ButtonEx button in new ButtonEx[] { selectionList.buttonSelect, selectionList.buttonAdd, selectionList.buttonEdit, selectionList.buttonDelete })
			{
				if (button.Visible)
				{
					nRight = Math.Max(nRight, button.Right + 6);
				}
			}
			buttonExchangeRate.Location = new Point(selectionList.Left + nRight, selectionList.Top + selectionList.buttonAdd.Top);
			selectionList.Focus();
		}
		#endregion
	}
}

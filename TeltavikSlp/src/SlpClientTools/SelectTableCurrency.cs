using System;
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
	public class SelectTableCurrency : SelectTableBase
	{
		#region Member variables
		/// <summary>Columns of a currency record as ConvertPriceSetting keeps them</summary>
		private const int COL_RATE = 2;
		private const int COL_RATE_DECIMALS = 3;
		private const int COL_STRING_NAME = 6;

		private ButtonEx buttonExchangeRate;
		#endregion

		#region Initialization
		public SelectTableCurrency()
			: base("SelectTableCurrency", "Currency", SlpDataTableId.PLU_CURRENCY_TABLE)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.buttonExchangeRate = new ButtonEx();
			this.SuspendLayout();
			//
			// buttonExchangeRate
			//
			this.buttonExchangeRate.ButtonType = ButtonEx.ButtonTypes.Edit;
			this.buttonExchangeRate.Name = "buttonExchangeRate";
			this.buttonExchangeRate.Size = new Size(110, 30);
			this.buttonExchangeRate.TabIndex = 1;
			this.buttonExchangeRate.Text = ResourceManage.GetString("E&xchange Rate");
			this.buttonExchangeRate.Click += new EventHandler(this.buttonExchangeRate_Click);
			//
			// SelectTableCurrency
			//
			this.Controls.Add(this.buttonExchangeRate);
			this.Load += new EventHandler(this.SelectTableCurrency_Load);
			this.Shown += new EventHandler(this.SelectTableCurrency_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Record editor
		protected override Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			ConvertPriceSetting dlg = new ConvertPriceSetting();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableUnit = m_table;
			dlg.m_dataRow = newRow;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			return dlg;
		}

		protected override bool IsEditorCancelled(Form dlg)
		{
			return ((ConvertPriceSetting)dlg).bIsCancel;
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, COL_STRING_NAME);
			// The rate with its decimals (rate 12345 with 2 decimals is 123.45).
			aStrings[2] = SlpConvert.Int2String(m_table.GetLongValue(row, COL_RATE), m_table.GetNumericValue(row, COL_RATE_DECIMALS));
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(50, ResourceManage.GetString("String No.")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(30, ResourceManage.GetString("Conversion Rate")));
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
			buttonExchangeRate.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.EXCHANGE_RATE);
			buttonExchangeRate.BringToFront();
		}

		/// <summary>
		/// The exchange rate button follows the list's buttons; their layout is final once shown.
		/// </summary>
		private void SelectTableCurrency_Shown(object sender, EventArgs e)
		{
			int nRight = selectionList.buttonSelect.Left;
			foreach (ButtonEx button in new ButtonEx[] { selectionList.buttonSelect, selectionList.buttonAdd, selectionList.buttonEdit, selectionList.buttonDelete })
			{
				if (button.Visible)
				{
					nRight = Math.Max(nRight, button.Right + 6);
				}
			}
			buttonExchangeRate.Location = new Point(selectionList.Left + nRight, selectionList.Top + selectionList.buttonAdd.Top);
		}
		#endregion
	}
}

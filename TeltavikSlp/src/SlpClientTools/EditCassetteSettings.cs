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

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one cassette of a cassette group: the printer it is in, its number there, and the
	/// label format and label specification it holds. The cassette table's columns are the group
	/// (0), the cassette (1), the printer (2), the label format (3) and the specification (4);
	/// group, cassette and printer make the key, so a group can't hold the same cassette of a
	/// printer twice. Printer 1 holds cassettes 1 to 7, printer 2 cassette 1 and on.
	/// The caller gives the row to fill (m_dataRow, a new row or a copy), the row it was copied
	/// from (m_oldDataRow, the same new row for a new cassette), the group's table and its rows.
	/// OK writes the boxes into m_dataRow, adds it to the table (new) or copies it into
	/// m_oldDataRow (edit), stores the cassette through m_tableCassettes, logs it and sets
	/// m_bIsModify.
	/// </summary>
	public class EditCassetteSettings : FormEx
	{
		/// <summary>Columns of the cassette table</summary>
		private const int COL_GROUP = 0;
		private const int COL_CASSETTE = 1;
		private const int COL_PRINTER = 2;
		private const int COL_LABEL_FORMAT = 3;
		private const int COL_LABEL_SPEC = 4;
		/// <summary>Highest cassette number</summary>
		private const int MAX_CASSETTE_NO = 7;

		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;
		/// <summary>The row edited: a new row, or a copy of m_oldDataRow</summary>
		public DataRow m_dataRow;
		/// <summary>The row of the table the cassette has (the new row itself for a new cassette)</summary>
		public DataRow m_oldDataRow;
		/// <summary>The cassette rows read from the table</summary>
		public DataTable m_datatableCassette;
		/// <summary>True for a new cassette</summary>
		public bool m_bIsAddNew;
		/// <summary>Row of the cassette in the caller's list</summary>
		public int m_nIdx;
		/// <summary>Cassette number of the cassette edited (0 for a new one)</summary>
		public int m_nCassetteNo;
		/// <summary>Printer number of the cassette edited (0 for a new one)</summary>
		public int m_nPrinterNo;
		/// <summary>The group's cassettes as the caller lists them (field values a row)</summary>
		public ArrayList m_aCassetteRows;
		/// <summary>The rows of m_datatableCassette in use; a new cassette's row is added</summary>
		public ArrayList m_aCassetteRecords;
		/// <summary>The cassette table</summary>
		public SlpDbTable m_tableCassettes;
		/// <summary>The group the cassette belongs to</summary>
		public long m_GroupNo;
		/// <summary>True when the cassette was stored</summary>
		public bool m_bIsModify = false;

		private ComboBoxEx comboPrinter;
		private NumTextBox numTextCassette;
		private TextBox textLabelFormat;
		private TextBox textLabelSpec;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditCassetteSettings()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.comboPrinter = new ComboBoxEx();
			this.numTextCassette = new NumTextBox();
			this.textLabelFormat = new TextBox();
			this.textLabelSpec = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddRow(this, "PrinterNo", 130, this.comboPrinter, 0, 80);
			this.comboPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboPrinter.Items.Add("1");
			this.comboPrinter.Items.Add("2");
			DialogLayout.AddRow(this, "CassetteNo", 130, this.numTextCassette, 1, 80);
			this.numTextCassette.m_nMinValue = 1;
			this.numTextCassette.m_nMaxValue = MAX_CASSETTE_NO;
			DialogLayout.AddRow(this, "Label FMT NO.", 130, this.textLabelFormat, 2, 80);
			this.textLabelFormat.MaxLength = 6;
			DialogLayout.AddRow(this, "LabelSpecNo", 130, this.textLabelSpec, 3, 80);
			this.textLabelSpec.MaxLength = 6;

			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 150, 136, 4, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(296, 178);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Cassette Settings"));
			this.Load += new EventHandler(this.EditCassetteSettings_Load);
			this.ResumeLayout(false);
		}

		private void EditCassetteSettings_Load(object sender, EventArgs e)
		{
			int nPrinterNo;
			int nCassetteNo;
			if (m_bIsAddNew)
			{
				nPrinterNo = (m_nPrinterNo == 2) ? 2 : 1;
				nCassetteNo = (m_nCassetteNo > 0) ? m_nCassetteNo : NextFreeCassette(nPrinterNo);
				this.textLabelFormat.Text = string.Empty;
				this.textLabelSpec.Text = string.Empty;
			}
			else
			{
				nPrinterNo = m_tableCassettes.GetNumericValue(m_dataRow, COL_PRINTER);
				nCassetteNo = m_tableCassettes.GetNumericValue(m_dataRow, COL_CASSETTE);
				this.textLabelFormat.Text = m_tableCassettes.GetStringValue(m_dataRow, COL_LABEL_FORMAT);
				this.textLabelSpec.Text = m_tableCassettes.GetStringValue(m_dataRow, COL_LABEL_SPEC);
			}
			this.comboPrinter.SelectedIndex = (nPrinterNo == 2) ? 1 : 0;
			this.numTextCassette.NumValue = nCassetteNo;
		}

		/// <summary>True when another cassette row of the group has the cassette of the printer.</summary>
		private bool IsUsed(int nPrinterNo, int nCassetteNo)
		{
			foreach (DataRow row in m_datatableCassette.Rows)
			{
				if (row.RowState == DataRowState.Deleted || (!m_bIsAddNew && object.ReferenceEquals(row, m_oldDataRow)))
				{
					continue;
				}
				if (Convert.ToInt64(row[COL_GROUP]) == m_GroupNo && Convert.ToInt32(row[COL_CASSETTE]) == nCassetteNo
					&& Convert.ToInt32(row[COL_PRINTER]) == nPrinterNo)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The lowest cassette of the printer the group doesn't use yet (1 when all are).</summary>
		private int NextFreeCassette(int nPrinterNo)
		{
			for (int nNo = 1; nNo <= MAX_CASSETTE_NO; nNo++)
			{
				if (!IsUsed(nPrinterNo, nNo))
				{
					return nNo;
				}
			}
			return 1;
		}

		/// <summary>
		/// Checks the cassette is free, writes the boxes into the row and stores it.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nPrinterNo = this.comboPrinter.SelectedIndex + 1;
			int nCassetteNo = this.numTextCassette.NumValue;
			if (nCassetteNo < 1 || nCassetteNo > MAX_CASSETTE_NO)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextCassette.Focus();
				return;
			}
			if (IsUsed(nPrinterNo, nCassetteNo))
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgNumberAlreadyUsed"), this.Text);
				this.numTextCassette.Focus();
				return;
			}

			m_tableCassettes.SetValue(m_dataRow, COL_GROUP, m_GroupNo);
			m_tableCassettes.SetValue(m_dataRow, COL_CASSETTE, nCassetteNo);
			m_tableCassettes.SetValue(m_dataRow, COL_PRINTER, nPrinterNo);
			m_tableCassettes.SetValue(m_dataRow, COL_LABEL_FORMAT, this.textLabelFormat.Text.Trim());
			m_tableCassettes.SetValue(m_dataRow, COL_LABEL_SPEC, this.textLabelSpec.Text.Trim());
			if (m_bIsAddNew)
			{
				m_datatableCassette.Rows.Add(m_dataRow);
				m_aCassetteRecords.Add(m_dataRow);
			}
			else
			{
				m_tableCassettes.CopyRowValues(m_oldDataRow, m_dataRow);
			}

			SlpErrCode nErr = m_tableCassettes.Update(m_datatableCassette, "CassetteNo", nCassetteNo, "PrinterNo", nPrinterNo);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				// A new cassette that could not be stored is taken out again.
				if (m_bIsAddNew)
				{
					m_aCassetteRecords.Remove(m_dataRow);
					m_datatableCassette.Rows.Remove(m_dataRow);
				}
				MessageBox.Show(this, m_SlpClient.GetErrorMessage(nErr), this.Text);
				return;
			}
			if (m_bIsAddNew)
			{
				m_SlpClient.LogAddition(m_tableCassettes, m_GroupNo);
			}
			else
			{
				m_SlpClient.LogUpdate(m_tableCassettes, m_GroupNo);
			}
			m_nCassetteNo = nCassetteNo;
			m_nPrinterNo = nPrinterNo;
			m_bIsModify = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The item import setup: how the item text file is laid out (m_SetupItemImport: delimiter,
	/// quotation marks, title line, or fixed positions) and where each item field is in it (kept
	/// with the item fields m_aItemFields, in slot SlpSetupItemImport.ITEM_IMPORT_SLOT of each
	/// field's import lists). The grid shows each enabled field with its column and its first and
	/// last character; a 0 leaves the field out. The caller sets both (locked copies) before
	/// ShowDialog and puts both back after OK.
	/// </summary>
	public class SetupItemImport : FormEx
	{
		/// <summary>Grid columns</summary>
		private const int COL_NAME = 0;
		private const int COL_SEQNO = 1;
		private const int COL_FROM = 2;
		private const int COL_TO = 3;

		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The item import settings edited (set by the caller before ShowDialog)</summary>
		public SlpSetupItemImport m_SetupItemImport;

		/// <summary>The item fields, with their positions in the file</summary>
		public SlpFieldList m_aItemFields;

		private TextBox textDelimiter;
		private CheckBoxEx checkQuotation;
		private CheckBoxEx checkTitle;
		private CheckBoxEx checkFixLocation;
		private DataGridView gridFields;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SetupItemImport()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelDelimiter = new LabelTitleEx();
			this.textDelimiter = new TextBox();
			this.checkQuotation = new CheckBoxEx();
			this.checkTitle = new CheckBoxEx();
			this.checkFixLocation = new CheckBoxEx();
			this.gridFields = new DataGridView();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelDelimiter.Text = ResourceManage.GetString("Delimiter");
			labelDelimiter.Location = new Point(12, 15);
			labelDelimiter.Size = new Size(100, 20);
			this.textDelimiter.Location = new Point(120, 12);
			this.textDelimiter.Size = new Size(40, 21);
			this.textDelimiter.MaxLength = 1;
			this.textDelimiter.TabIndex = 0;
			InitCheck(this.checkQuotation, "Fields in Quotation Marks", 180, 12, 1);
			InitCheck(this.checkTitle, "First Line is a Title", 12, 40, 2);
			InitCheck(this.checkFixLocation, "Fixed Positions", 180, 40, 3);
			this.checkFixLocation.CheckedChanged += new EventHandler(this.checkFixLocation_CheckedChanged);
			this.Controls.Add(labelDelimiter);
			this.Controls.Add(this.textDelimiter);

			this.gridFields.AllowUserToAddRows = false;
			this.gridFields.AllowUserToDeleteRows = false;
			this.gridFields.RowHeadersVisible = false;
			this.gridFields.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.gridFields.Location = new Point(12, 72);
			this.gridFields.Size = new Size(430, 300);
			this.gridFields.TabIndex = 4;
			this.gridFields.Columns.Add("Name", ResourceManage.GetString("Field"));
			this.gridFields.Columns.Add("SeqNo", ResourceManage.GetString("Column"));
			this.gridFields.Columns.Add("From", ResourceManage.GetString("From"));
			this.gridFields.Columns.Add("To", ResourceManage.GetString("To"));
			this.gridFields.Columns[COL_NAME].ReadOnly = true;
			this.gridFields.Columns[COL_NAME].Width = 190;
			this.gridFields.Columns[COL_SEQNO].Width = 70;
			this.gridFields.Columns[COL_FROM].Width = 70;
			this.gridFields.Columns[COL_TO].Width = 70;
			this.Controls.Add(this.gridFields);

			DialogLayout.InitOkCancel(this.buttonOK, this.buttonCancel, 310, 384, 5, new EventHandler(this.buttonOK_Click));
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			this.ClientSize = new Size(454, 426);
			this.CancelButton = this.buttonCancel;
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Item Import Setup"));
			this.Load += new EventHandler(this.SetupItemImport_Load);
			this.ResumeLayout(false);
		}

		private void InitCheck(CheckBoxEx check, string sText, int nX, int nY, int nTabIndex)
		{
			check.Text = ResourceManage.GetString(sText);
			check.Location = new Point(nX, nY);
			check.Size = new Size(170, 22);
			check.TabIndex = nTabIndex;
			this.Controls.Add(check);
		}

		private void SetupItemImport_Load(object sender, EventArgs e)
		{
			if (m_SetupItemImport == null)
			{
				m_SetupItemImport = new SlpSetupItemImport();
			}
			if (m_aItemFields == null)
			{
				m_aItemFields = new SlpFieldList();
			}
			this.textDelimiter.Text = m_SetupItemImport.m_sDataSplit;
			this.checkQuotation.Checked = m_SetupItemImport.m_bUseQuotation;
			this.checkTitle.Checked = m_SetupItemImport.m_bIncludeTitle;
			this.checkFixLocation.Checked = m_SetupItemImport.m_bFixLocation;
			const int nSlot = SlpSetupItemImport.ITEM_IMPORT_SLOT;
			foreach (SlpField field in m_aItemFields.m_aFields)
			{
				if (!field.m_bIsEnabled)
				{
					continue;
				}
				int nRow = this.gridFields.Rows.Add(field.m_sName, field.m_nImportSeqNoList[nSlot],
					field.m_nImportFromList[nSlot], field.m_nImportToList[nSlot]);
				this.gridFields.Rows[nRow].Tag = field;
			}
			RefreshColumns();
		}

		/// <summary>A delimited file places fields by column, a fixed one by character positions.</summary>
		private void RefreshColumns()
		{
			bool bFixed = this.checkFixLocation.Checked;
			this.textDelimiter.Enabled = !bFixed;
			this.checkQuotation.Enabled = !bFixed;
			this.gridFields.Columns[COL_SEQNO].ReadOnly = bFixed;
			this.gridFields.Columns[COL_FROM].ReadOnly = !bFixed;
			this.gridFields.Columns[COL_TO].ReadOnly = !bFixed;
		}

		private void checkFixLocation_CheckedChanged(object sender, EventArgs e)
		{
			RefreshColumns();
		}

		/// <summary>A cell's value as a whole number of 0 or more; -1 when it is none.</summary>
		private static int CellValue(DataGridViewRow row, int nCol)
		{
			int nValue;
			object value = row.Cells[nCol].Value;
			if (value == null || !int.TryParse(value.ToString().Trim(), out nValue) || nValue < 0)
			{
				return -1;
			}
			return nValue;
		}

		/// <summary>
		/// A delimited file needs its delimiter; every position must be a number of 0 or more,
		/// and a field's first character may not be after its last. Writes the layout and the
		/// positions.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.gridFields.EndEdit();
			bool bFixed = this.checkFixLocation.Checked;
			if (!bFixed && this.textDelimiter.Text.Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterDelimiter"), this.Text);
				this.textDelimiter.Focus();
				return;
			}
			foreach (DataGridViewRow row in this.gridFields.Rows)
			{
				int nSeqNo = CellValue(row, COL_SEQNO);
				int nFrom = CellValue(row, COL_FROM);
				int nTo = CellValue(row, COL_TO);
				if (nSeqNo < 0 || nFrom < 0 || nTo < 0 || (bFixed && nTo < nFrom))
				{
					MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue") + " (" + row.Cells[COL_NAME].Value + ")", this.Text);
					this.gridFields.CurrentCell = row.Cells[bFixed ? COL_FROM : COL_SEQNO];
					return;
				}
			}
			m_SetupItemImport.m_sDataSplit = this.textDelimiter.Text;
			m_SetupItemImport.m_bUseQuotation = this.checkQuotation.Checked;
			m_SetupItemImport.m_bIncludeTitle = this.checkTitle.Checked;
			m_SetupItemImport.m_bFixLocation = bFixed;
			const int nSlot = SlpSetupItemImport.ITEM_IMPORT_SLOT;
			foreach (DataGridViewRow row in this.gridFields.Rows)
			{
				SlpField field = (SlpField)row.Tag;
				field.m_nImportSeqNoList[nSlot] = CellValue(row, COL_SEQNO);
				field.m_nImportFromList[nSlot] = CellValue(row, COL_FROM);
				field.m_nImportToList[nSlot] = CellValue(row, COL_TO);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}

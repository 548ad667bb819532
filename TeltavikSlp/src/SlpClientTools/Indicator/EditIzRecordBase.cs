using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools.Indicator.Control;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// What the indicator record editors (EditIzMsg, EditIzOperator) share: a record edited at a
	/// time, its number and its text, saved to the table and sent to the indicators; New moves
	/// to a free number, Prev and Next through the table. The caller sets m_SlpClient, m_table,
	/// m_dataTable (the table's rows) and m_nCurrentNo (the record shown first; SetNewRecNo picks
	/// a free one for a new record) and reads m_nCurrentNo back, the record the editor ended on.
	/// </summary>
	public abstract class EditIzRecordBase : FormEx
	{
		public SlpClient m_SlpClient;
		public Teltavik.Slp.ScaleDb.SlpDbTable m_table;
		public DataTable m_dataTable;

		/// <summary>
		/// Number of the record shown; it can differ from the number field until a save.
		/// </summary>
		public long m_nCurrentNo;

		private const int FIELD_IZ_NO = 0;
		private const int FIELD_IZ_TEXT = 1;

		protected ButtonEx buttonSave;
		private ButtonEx buttonNew;
		private ButtonEx buttonPrev;
		private ButtonEx buttonNext;
		private ButtonEx buttonClose;
		private NumTextBoxCtrl numTextNo;
		/// <summary>The record's text; the editor sets its height and length</summary>
		protected IzDescTextBox descText;
		private bool m_bIsClosing = false;
		private bool m_bIsFormClosed = false;

		/// <param name="sName">Name of the form</param>
		/// <param name="sRecordName">Header over the number and the form's first title</param>
		/// <param name="sNoLabel">Label of the number</param>
		/// <param name="sTextLabel">Header over the text</param>
		protected EditIzRecordBase(string sName, string sRecordName, string sNoLabel, string sTextLabel)
		{
			InitializeComponent(sName, sRecordName, sNoLabel, sTextLabel);
			ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>True once the editor has closed</summary>
		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		private void InitializeComponent(string sName, string sRecordName, string sNoLabel, string sTextLabel)
		{
			this.buttonSave = new ButtonEx();
			this.buttonNew = new ButtonEx();
			this.buttonPrev = new ButtonEx();
			this.buttonNext = new ButtonEx();
			this.buttonClose = new ButtonEx();
			LabelEx labelHeaderNo = new LabelEx();
			LabelTitleEx labelNo = new LabelTitleEx();
			this.numTextNo = new NumTextBoxCtrl();
			LabelEx labelHeaderText = new LabelEx();
			this.descText = new IzDescTextBox();
			this.SuspendLayout();

			InitButton(this.buttonSave, "buttonSave", "&Save", ButtonEx.ButtonTypes.Save, 8);
			InitButton(this.buttonNew, "buttonNew", "&New", ButtonEx.ButtonTypes.New, 76);
			InitButton(this.buttonPrev, "buttonPrev", "&Prev.", ButtonEx.ButtonTypes.Prev, 144);
			InitButton(this.buttonNext, "buttonNext", "&Next", ButtonEx.ButtonTypes.Next, 212);
			InitButton(this.buttonClose, "buttonClose", "&Close", ButtonEx.ButtonTypes.Close, 679);
			this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);
			this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);

			labelHeaderNo.Location = new Point(8, 42);
			labelHeaderNo.Size = new Size(739, 20);
			labelHeaderNo.Text = sRecordName;
			labelNo.Location = new Point(8, 70);
			labelNo.Size = new Size(118, 20);
			labelNo.Text = sNoLabel;
			this.numTextNo.Location = new Point(132, 67);
			this.numTextNo.Size = new Size(60, 22);
			this.numTextNo.MinimumValue = 1;
			this.numTextNo.MaximumValue = 9999;
			this.numTextNo.TabIndex = 5;

			labelHeaderText.Location = new Point(8, 98);
			labelHeaderText.Size = new Size(739, 20);
			labelHeaderText.Text = sTextLabel;
			this.descText.Location = new Point(8, 122);
			this.descText.TabIndex = 6;

			this.ClientSize = new Size(755, 195);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(labelHeaderNo);
			this.Controls.Add(labelNo);
			this.Controls.Add(this.numTextNo);
			this.Controls.Add(labelHeaderText);
			this.Controls.Add(this.descText);
			this.Name = sName;
			DialogLayout.SetDialogFrame(this, sRecordName);
			this.Load += new EventHandler(this.EditIzRecord_Load);
			this.Shown += new EventHandler(this.EditIzRecord_Shown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditIzRecord_Closing);
			this.FormClosed += new FormClosedEventHandler(this.EditIzRecord_FormClosed);
			this.ResumeLayout(false);
		}

		private static void InitButton(ButtonEx button, string sName, string sText, ButtonEx.ButtonTypes type, int nX)
		{
			button.Name = sName;
			button.Text = sText;
			button.ButtonType = type;
			button.Location = new Point(nX, 5);
			button.Size = new Size(62, 30);
		}

		/// <summary>
		/// Moves to a free number for a new record: the first after the current one, else the
		/// first of the range.
		/// </summary>
		public SlpErrCode SetNewRecNo()
		{
			long nNewRecNo;
			SlpErrCode iRet = GetNewRecNo(out nNewRecNo);
			if (SlpErrCode.ERR_SUCCESS == iRet)
			{
				m_nCurrentNo = nNewRecNo;
			}
			return iRet;
		}

		private void EditIzRecord_Load(object sender, EventArgs e)
		{
			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx) + " - " + m_SlpClient.GetDBName;
			// Inside the main window the close button is a Back button.
			if (null != MdiParent)
			{
				buttonClose.Text = ResourceManage.GetString("&Back");
				buttonClose.ButtonType = ButtonEx.ButtonTypes.Back;
			}
			RefreshDisplay();
		}

		private void EditIzRecord_Shown(object sender, EventArgs e)
		{
			descText.SetFocus();
		}

		/// <summary>
		/// Shows the current record (a new one with defaults when it is not stored) and enables
		/// what the client may do with it.
		/// </summary>
		private void RefreshDisplay()
		{
			DataRow r = GetOriginalRow(m_nCurrentNo);
			numTextNo.NumValue = m_table.GetNumericValue(r, FIELD_IZ_NO);
			descText.Text = m_table.GetStringValue(r, FIELD_IZ_TEXT);

			ArrayList aRows = new ArrayList(m_dataTable.Rows);
			buttonPrev.Enabled = 0 < IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Prev, m_table, aRows, m_nCurrentNo);
			buttonNext.Enabled = 0 < IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Next, m_table, aRows, m_nCurrentNo);

			bool bSuptEdit = IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, m_nCurrentNo);
			bool bSuptAdd = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_table.m_nTableIdx);
			buttonSave.Enabled = bSuptEdit;
			buttonNew.Enabled = bSuptAdd;
			descText.Enabled = bSuptEdit;
			// A changed number can make a new record, so it also needs add permission.
			numTextNo.Enabled = bSuptEdit && bSuptAdd;
			descText.SetFocus();
		}

		/// <summary>
		/// The stored row of a record; a new row with the defaults when there is none.
		/// </summary>
		private DataRow GetOriginalRow(long nRecNo)
		{
			if (IzUtils.GetIndex(m_table, new ArrayList(m_dataTable.Rows), nRecNo) < 0)
			{
				DataRow r = m_dataTable.NewRow();
				m_table.SetDefaults(r, nRecNo);
				return r;
			}
			return IzUtils.GetOriginalRow(m_table, m_dataTable, nRecNo);
		}

		/// <summary>
		/// A row holding what the fields show (not in the table), the record's other values kept.
		/// </summary>
		private DataRow GetWorkRow()
		{
			DataRow row = m_dataTable.NewRow();
			m_table.CopyRowValues(row, GetOriginalRow(m_nCurrentNo));
			m_table.SetValue(row, FIELD_IZ_NO, numTextNo.NumValue);
			m_table.SetValue(row, FIELD_IZ_TEXT, descText.Text.Trim());
			return row;
		}

		/// <summary>
		/// Asks to save the record when it was changed, and saves it on Yes.
		/// </summary>
		/// <returns>False when the record could not be saved and the user should stay on it</returns>
		private bool SaveIfModified()
		{
			if (!IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, numTextNo.NumValue))
			{
				return true;
			}
			if (!IzUtils.IsModified(m_table, m_dataTable, GetWorkRow(), GetOriginalRow(m_nCurrentNo)))
			{
				return true;
			}
			if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName,
				MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return true;
			}
			return DoSave();
		}

		/// <summary>
		/// Saves the record under the number the field shows (replacing another record of that
		/// number when the user agrees), writes the table and sends the record to the indicators.
		/// </summary>
		/// <returns>True when the record was saved</returns>
		private bool DoSave()
		{
			long nNo = numTextNo.NumValue;
			if (!IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, nNo))
			{
				MessageBox.Show(ResourceManage.GetString("MsgNotAuthorized"), SlpApp.theApp.sSoftName);
				return false;
			}
			int nIdx = IzUtils.GetIndex(m_table, new ArrayList(m_dataTable.Rows), nNo);
			bool bNewRecord = nIdx < 0;
			if (m_nCurrentNo != nNo && !bNewRecord)
			{
				if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName,
					MessageBoxButtons.OKCancel) != DialogResult.OK)
				{
					return false;
				}
			}
			DataRow r = bNewRecord ? m_dataTable.NewRow() : IzUtils.GetOriginalRow(m_table, m_dataTable, nNo);
			m_table.CopyRowValues(r, GetWorkRow());
			if (bNewRecord)
			{
				m_dataTable.Rows.Add(r);
				m_SlpClient.LogAddition(m_table, nNo);
			}
			else
			{
				m_SlpClient.LogUpdate(m_table, nNo);
			}
			if (SlpErrCode.ERR_SUCCESS != m_table.Update(m_dataTable))
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.ERR_DB_ACCESS), SlpApp.theApp.sSoftName);
				return false;
			}
			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nNo);
			m_nCurrentNo = nNo;
			RefreshDisplay();
			return true;
		}

		/// <summary>
		/// A free number: the first after the current record, else the first of the range.
		/// </summary>
		private SlpErrCode GetNewRecNo(out long nNewRecNo)
		{
			nNewRecNo = -1;
			long nMinVal = numTextNo.MinimumValue;
			long nMaxVal = numTextNo.MaximumValue;
			ArrayList aRows = new ArrayList(m_dataTable.Rows);
			long nRet = IzUtils.FindUnusedRecordNo(m_table, aRows, Math.Max(nMinVal, m_nCurrentNo + 1), nMaxVal);
			if (nRet < 0)
			{
				nRet = IzUtils.FindUnusedRecordNo(m_table, aRows, nMinVal, nMaxVal);
				if (nRet < 0)
				{
					return SlpErrCode.ERR_INPUTDATA_OUTRANGE;
				}
			}
			nNewRecNo = nRet;
			return SlpErrCode.ERR_SUCCESS;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			DoSave();
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			if (!SaveIfModified())
			{
				return;
			}
			SlpErrCode iRet = SetNewRecNo();
			if (SlpErrCode.ERR_SUCCESS != iRet)
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(iRet), SlpApp.theApp.sSoftName);
				return;
			}
			RefreshDisplay();
		}

		private void buttonPrev_Click(object sender, EventArgs e)
		{
			DoPrevNext(IzUtils.PrevNextMode.Prev);
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			DoPrevNext(IzUtils.PrevNextMode.Next);
		}

		private void DoPrevNext(IzUtils.PrevNextMode ePrevNextMode)
		{
			if (!SaveIfModified())
			{
				return;
			}
			long nNewRecNo = IzUtils.GetPrevNextRecNo(ePrevNextMode, m_table, new ArrayList(m_dataTable.Rows), m_nCurrentNo);
			if (nNewRecNo < 0)
			{
				return;
			}
			m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void EditIzRecord_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The question is asked once a close.
			if (m_bIsClosing)
			{
				return;
			}
			m_bIsClosing = true;
			if (!SaveIfModified())
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private void EditIzRecord_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}
	}
}

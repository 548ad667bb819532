/*
 * Lets the user view, create and edit instruction records and step between their codes. Each
 * record is a header row keyed by a numeric code, plus detail rows whose column 2 holds the
 * description. The caller fills the public table fields and m_nCurrentNo before the form loads.
 * After every load, save, new or move, RefreshDisplay reloads the controls, button states and
 * focus from m_nCurrentNo. Save, New, Prev, Next and closing all go through SaveIfModified or
 * DoSave. These compare the controls with the in-memory DataTables, write the header and then the
 * details through the table objects, and log each addition, update or deletion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// A form for editing a record in SlpIzInstructionDetail table.
	/// </summary>
	public class EditIzInstruction : FormEx
	{
		/// <summary>
		/// Success must stay the first member (value 0), because DoSave reports success by casting
		/// 0 to this type.
		/// </summary>
		enum SaveResult
		{
			Success,
			NotSupported,
			DenyOverwrite,
			ErrorOverflowOfNumber,
			ErrorInput,
			ErrorDB,
			ErrorSendToScale,
		}

		System.ComponentModel.IContainer components;
		ButtonEx buttonSave;
		ButtonEx buttonNew;
		ButtonEx buttonPrev;
		ButtonEx buttonNext;
		ButtonEx buttonClose;
		LabelEx labelHeaderNo;
		LabelTitleEx labelInstructionCode;
		NumTextBoxCtrl numTextInstructionCode;
		LabelEx labelHeaderName;
		Control.IzDescTextBox descTextInstructionName;
		

		/// <summary>
		/// The public fields below must be set by the caller before the form loads. The Load
		/// handler and every refresh read them without null checks.
		/// </summary>
		public AppLogic.SlpClient m_SlpClient = null;
		public ScaleDb.SlpDbTable m_table = null;
		public System.Data.DataTable m_dataTable = null;
		public ScaleDb.SlpDbTable m_tableDetail = null;
		public System.Data.DataTable m_dataTableDetail = null;
		/// <summary>
		/// Instruction code currently shown. It is a header key in m_dataTable and the value of
		/// detail column 0.
		/// </summary>
		public long m_nCurrentNo = 0;
		/// <summary>
		/// Set by the FormClosed handler and read through IsFormClosed.
		/// </summary>
		bool m_bIsFormClosed = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditIzInstruction));
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNew = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.labelHeaderNo = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.labelInstructionCode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextInstructionCode = new NumTextBoxCtrl();
			this.labelHeaderName = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.descTextInstructionName = new Teltavik.Slp.SlpClientTools.Indicator.Control.IzDescTextBox();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(8, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.BackImage = null;
			this.buttonNew.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.New;
			this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
			this.buttonNew.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNew.Location = new System.Drawing.Point(76, 5);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(62, 30);
			this.buttonNew.TabIndex = 1;
			this.buttonNew.Text = "&New";
			this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonNew.UseVisualStyleBackColor = false;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.BackImage = null;
			this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Prev;
			this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
			this.buttonPrev.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPrev.Location = new System.Drawing.Point(144, 5);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(62, 30);
			this.buttonPrev.TabIndex = 2;
			this.buttonPrev.Text = "&Prev.";
			this.buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonPrev.UseVisualStyleBackColor = false;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.BackImage = null;
			this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Next;
			this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(212, 5);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(62, 30);
			this.buttonNext.TabIndex = 3;
			this.buttonNext.Text = "&Next";
			this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(684, 5);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "&Close";
			this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelHeaderNo
			// 
			this.labelHeaderNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelHeaderNo.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderNo.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DRAW_PATTERN_BASE_NONGRADATION_HILIGHT;
			this.labelHeaderNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelHeaderNo.ForeColor = System.Drawing.Color.White;
			this.labelHeaderNo.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelHeaderNo.ImageSize = new System.Drawing.Size(0, 0);
			this.labelHeaderNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelHeaderNo.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderNo.Location = new System.Drawing.Point(8, 39);
			this.labelHeaderNo.Name = "labelHeaderNo";
			this.labelHeaderNo.NormalMessage = null;
			this.labelHeaderNo.Size = new System.Drawing.Size(738, 20);
			this.labelHeaderNo.TabIndex = 10;
			this.labelHeaderNo.Text = "No.";
			this.labelHeaderNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelInstructionCode
			// 
			this.labelInstructionCode.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelInstructionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelInstructionCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelInstructionCode.Location = new System.Drawing.Point(9, 62);
			this.labelInstructionCode.Name = "labelInstructionCode";
			this.labelInstructionCode.Size = new System.Drawing.Size(127, 28);
			this.labelInstructionCode.TabIndex = 11;
			this.labelInstructionCode.Text = "Instruction Code";
			this.labelInstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numTextInstructionCode
			// 
			this.numTextInstructionCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextInstructionCode.Location = new System.Drawing.Point(188, 66);
			this.numTextInstructionCode.MaximumValue = ((int)(99));
			this.numTextInstructionCode.MinimumValue = ((int)(1));
			this.numTextInstructionCode.Name = "numTextInstructionCode";
			this.numTextInstructionCode.NumValue = ((int)(1));
			this.numTextInstructionCode.Size = new System.Drawing.Size(97, 22);
			this.numTextInstructionCode.TabIndex = 12;
			// 
			// labelHeaderName
			// 
			this.labelHeaderName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelHeaderName.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderName.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DRAW_PATTERN_BASE_NONGRADATION_HILIGHT;
			this.labelHeaderName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelHeaderName.ForeColor = System.Drawing.Color.White;
			this.labelHeaderName.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelHeaderName.ImageSize = new System.Drawing.Size(0, 0);
			this.labelHeaderName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelHeaderName.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderName.Location = new System.Drawing.Point(8, 99);
			this.labelHeaderName.Name = "labelHeaderName";
			this.labelHeaderName.NormalMessage = null;
			this.labelHeaderName.Size = new System.Drawing.Size(738, 20);
			this.labelHeaderName.TabIndex = 42;
			this.labelHeaderName.Text = "Description";
			this.labelHeaderName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// descTextInstructionName
			// 
			this.descTextInstructionName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.descTextInstructionName.Location = new System.Drawing.Point(8, 122);
			this.descTextInstructionName.MaxLength = 40;
			this.descTextInstructionName.Multiline = true;
			this.descTextInstructionName.Name = "descTextInstructionName";
			this.descTextInstructionName.Size = new System.Drawing.Size(739, 57);
			this.descTextInstructionName.TabIndex = 43;
			this.descTextInstructionName.Tag = "exception";
			this.descTextInstructionName.Text = "Instruction Test Data";
			// 
			// EditIzInstruction
			// 
			this.ClientSize = new System.Drawing.Size(749, 650);
			this.Controls.Add(this.labelHeaderName);
			this.Controls.Add(this.descTextInstructionName);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelHeaderNo);
			this.Controls.Add(this.labelInstructionCode);
			this.Controls.Add(this.numTextInstructionCode);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditIzInstruction";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Instruction";
			this.Load += new System.EventHandler(this.EditIzInstruction_Load);
			this.Shown += new System.EventHandler(this.EditIzInstruction_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditIzInstruction_FormClosed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditIzInstruction_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public bool IsFormClosed
		{
			get
			{
				return m_bIsFormClosed;
			}
		}

		public EditIzInstruction()
		{
			InitializeComponent();

			// Runs after InitializeComponent so that the controls it rewrites already exist.
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Moves the form to the next unused code, chosen as in GetNewRecNo. On failure
		/// m_nCurrentNo is left unchanged and the error code is returned.
		/// </summary>
		public SlpErrCode SetNewRecNo()
		{
			long nNewRecNo;
            
            SlpErrCode errCode = GetNewRecNo(out nNewRecNo);
            if (SlpErrCode.SLPERR_OK == errCode)
            {
                m_nCurrentNo = nNewRecNo;
            }
            return errCode;
        }
        
		private void EditIzInstruction_Load(object sender, EventArgs e)
		{

			// Form title.
			this.Text = Teltavik.Slp.Utils.SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			this.Text = this.Text + " - " + m_SlpClient.GetDBName;

			// When hosted as an MDI child, the close button is relabelled and restyled as a back
			// button; its action is still Close.
			if (null != base.MdiParent)
			{
				// "&Back"
				buttonClose.Text = Teltavik.Slp.Resource.ResourceManage.GetString("&Back");
				buttonClose.ButtonType = ButtonEx.ButtonTypes.GoBack;
			}

			// 初期設定.
			InitializeInputField();

			// 表示
			RefreshDisplay();
		}

		private void EditIzInstruction_Shown(object sender, System.EventArgs e)
		{
			// データ表示.
			RefreshFocus();
		}

		private void InitializeInputField()
		{

			// Overrides the designer's limit of 40 with the column's own maximum length, so typed
			// text cannot exceed what detail column 2 stores.
			descTextInstructionName.MaxLength = m_dataTableDetail.Columns[2].MaxLength;

		}

		/// <summary>
		/// The order matters: data is loaded first, then button and control enabling is
		/// recalculated for the new code, then focus is set.
		/// </summary>
		private void RefreshDisplay()
		{
			// データの表示.
			RefreshDisplayData();

			// ボタンの有効／無効切り替え.
			RefreshButton();

			// できること.
			RefreshSupported();

			// フォーカス表示位置.
			RefreshFocus();
		}

		private void RefreshDisplayData()
		{
			// インストラクションコード
			numTextInstructionCode.NumValue = (int)m_nCurrentNo;
			 // インストラクション名

			DataRow rowDetail = GetOriginalRowDetailFirst(m_nCurrentNo);
			// If the code has no detail row yet, this reads a default row built by
			// GetNewRowDetail. That row is not added to the table, so displaying a new code writes
			// nothing.
			descTextInstructionName.Text = m_tableDetail.GetStringValue(rowDetail, 2);

		}

        /// <summary>
        /// Returns the first stored detail row for the code or, when there is none, a fresh default
        /// row that is not attached to the table.
        /// </summary>
        private DataRow GetOriginalRowDetailFirst(long nRecNo)
		{
            DataRow rowDataTable = GetOriginalRowDetailFirstNoNew(nRecNo);
            if (null == rowDataTable)
            {
                rowDataTable = GetNewRowDetail(nRecNo);
            }
			return rowDataTable;
		}

        private DataRow GetOriginalRowDetailFirstNoNew(long nRecNo)
        {
            DataRow rowDataTable = null;
            DataRow[] foundRows = GetOriginalRowsDetail(nRecNo);
            if (0 != foundRows.Length)
            {
                rowDataTable = foundRows[0];
            }
            return rowDataTable;
        }

        /// <summary>
        /// Selects detail rows whose column 0 equals the code, sorted by column 0 and then column
        /// 1. For code 5 with rows (5,3) and (5,1), the result starts with (5,1).
        /// </summary>
        private DataRow[] GetOriginalRowsDetail(long nRecNo)
        {
            string sField0 = m_tableDetail.GetField(0).m_sName;
            string sField1 = m_tableDetail.GetField(1).m_sName;
            string sFilter = string.Format("({0} = {1})", sField0, nRecNo);
            string sSort = string.Format("{0}, {1}", sField0, sField1);
            DataRow[] foundRows = m_dataTableDetail.Select(sFilter, sSort);
            return foundRows;
        }

        private DataRow GetNewRowDetail(long nRecNo)
        {
            // NewRow only creates a detached row. Callers add it to m_dataTableDetail themselves
            // if it is to be saved.
            DataRow rowDefault = m_dataTableDetail.NewRow();
            m_tableDetail.SetDefaults(rowDefault, nRecNo, 1);
            m_tableDetail.SetValue(rowDefault, 5, 1);
            return rowDefault;
        }

		private void RefreshButton()
		{
			
			// A button is enabled only when GetPrevNextRecNo returns a positive code. DoPrevNext
			// treats only negative values as "no neighbour".
			buttonPrev.Enabled = 0 < IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Prev, m_table, new System.Collections.ArrayList(m_dataTable.Rows), m_nCurrentNo);
			buttonNext.Enabled = 0 < IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Next, m_table, new System.Collections.ArrayList(m_dataTable.Rows), m_nCurrentNo);
		}

		private void RefreshSupported()
		{
			bool bDataEditSupported = IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, m_nCurrentNo);
			bool bDataAddSupported = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_table.m_nTableIdx);
			bool bDataUpdateSupported = m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx);

			// Save and both input controls follow edit permission for the current code, while New
			// follows add permission for the table.
			buttonSave.Enabled = bDataEditSupported;
			buttonNew.Enabled = bDataAddSupported;

			List<System.Windows.Forms.Control> listCtrl = new List<System.Windows.Forms.Control>();
			listCtrl.Add(numTextInstructionCode);
			listCtrl.Add(descTextInstructionName);
			foreach (System.Windows.Forms.Control obj in listCtrl)
			{
				obj.Enabled = bDataEditSupported;
			}

			// 新規登録ができない場合は表示のみ bDataEditSupported
			numTextInstructionCode.Enabled = (bDataEditSupported && bDataAddSupported);

		}

		private void RefreshFocus()
		{
			descTextInstructionName.SetFocus();

		}

		/// <summary>
		/// Returns true when the caller may go on to navigate, create or close, and false to stay.
		/// Both the permission check and the change check use the code typed in the box, not
		/// m_nCurrentNo. If editing is not permitted, unsaved changes are dropped without asking,
		/// and answering No also drops them.
		/// </summary>
		private bool SaveIfModified()
		{

			bool bRetVal = true;
			
			long nNewRecNo = numTextInstructionCode.NumValue;

			// できないことには保存しない（保存する意味がない　できないことでは保存できない）
			if (false == IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, nNewRecNo))
			{
				return bRetVal;
			}

			// 変更されたかどうか		
			bool bModified = IzUtils.IsModified(m_table, m_dataTable, GetWorkRow());

            // Only the first detail row for the code is compared, because that row supplies the
            // displayed description.
            DataRow rowDataTable = GetOriginalRowDetailFirst(nNewRecNo);
			DataRow rowDataTableWork = GetWorkRowDetail(rowDataTable);
			bool bModifiedDetail = IzUtils.IsModified(m_tableDetail, m_dataTableDetail, rowDataTableWork, rowDataTable);
			if ((bModified || bModifiedDetail) && (DialogResult.Yes == MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("MsgSaveChanges"),
				SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo)))
			{
				SaveResult result = DoSave();
				// Any result other than Success blocks navigation or closing, so the edit is kept.
				if (SaveResult.Success != result)
				{
					bRetVal = false;
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Writes the header row and then the detail rows, then makes the saved code current and
		/// refreshes. If the typed code differs from m_nCurrentNo, the old code's details are first
		/// copied to the new code. The record under the old code is left in place, so the save
		/// duplicates it.
		/// </summary>
		private SaveResult DoSave()
		{

			long nNewRecNo = numTextInstructionCode.NumValue;

			if (false == IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, nNewRecNo))
			{
				MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("MsgNotAuthorized"), Teltavik.Slp.SlpApp.theApp.sSoftName);
				return SaveResult.NotSupported;
			}

			// Rows.Find needs m_dataTable to have a primary key on the code column.
			DataRow rowDataTable = m_dataTable.Rows.Find(nNewRecNo);
			bool bIsNewRow = (null == rowDataTable);
			bool bSrcDstNoDifferent = false;
			SlpErrCode errCode;

			if (m_nCurrentNo != nNewRecNo)
			{
				bSrcDstNoDifferent = true;
				// Replacing an existing record under a different code needs the user's
				// confirmation. Cancel returns before anything is written.
				if (false == bIsNewRow)
				{
					DialogResult result = MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("MsgAskOverwriteItem"),
						SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);
					if (DialogResult.OK != result)
					{
						return SaveResult.DenyOverwrite;
					}
				}
			}

			/* Save the data to the database. */
			if (bIsNewRow)
			{
				rowDataTable = m_dataTable.NewRow();
			}

			m_table.CopyRowValues(rowDataTable, GetWorkRow());
			if (bIsNewRow)
			{
				m_dataTable.Rows.Add(rowDataTable);
			}

			//logging
			if (bIsNewRow)
			{
				m_SlpClient.LogAddition(m_table, nNewRecNo);
			}
			else
			{
				m_SlpClient.LogUpdate(m_table, nNewRecNo);
			}

			// The header is written before any detail row. A later detail failure leaves the
			// header already stored.
			errCode = m_table.Update(m_dataTable);
			if (SlpErrCode.SLPERR_OK != errCode)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return SaveResult.ErrorDB;
			}

			if (bSrcDstNoDifferent)
			{
				CopyDetail(nNewRecNo, m_nCurrentNo);
			}

			// Every detail row of the code is rewritten with the same trimmed description from the
			// text box. The other columns keep their own values.
			DataRow[] foundRowsTable = GetOriginalRowsDetail(nNewRecNo);
            if (0 == foundRowsTable.Length)
            {
                foundRowsTable = new DataRow[1];    // 下記で GetOriginalRowDetailFirst と同じにする
            }
            for (int xx = 0; foundRowsTable.Length > xx; ++xx)
            {
                DataRow rowF = foundRowsTable[xx];
                // The placeholder array from the empty case holds one null entry, so exactly one
                // default detail row is created and added.
                bool bNewRow = (null == rowF);

                if (null == rowF)
                {
                    rowF = GetNewRowDetail(nNewRecNo);
                }

                m_tableDetail.CopyRowValues(rowF, GetWorkRowDetail(rowF));
                if (bNewRow)
                {
                    m_dataTableDetail.Rows.Add(rowF);
                }

                long nRecordNo;
                long nRetRecordNo = m_tableDetail.GetRecordNo(rowF, out nRecordNo);
                ArrayList listRecordNo = new ArrayList();
                listRecordNo.Add(nRetRecordNo);
                listRecordNo.Add(nRecordNo);
                if (bNewRow)
                {
                    m_SlpClient.LogAddition(m_tableDetail, listRecordNo);
                }
                else
                {
                    m_SlpClient.LogUpdate(m_tableDetail, listRecordNo);
                }
                // Each detail row is followed by an Update of the whole detail table. The first
                // failure stops the loop and returns ErrorDB, and rows already written stay
                // written.
                errCode = m_tableDetail.Update(m_dataTableDetail, "RecordNo");
                if (SlpErrCode.SLPERR_OK != errCode)
                {
                    ClientUtils.ShowErrorMessage(errCode);
                    return SaveResult.ErrorDB;
                }
            }

			// 最新の状態に表示してほしいのでリフレッシュを行う
			int nOffsetOfChoice = 0;
			m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
			// nOffsetOfChoice is 0, which maps to Success.
			return (SaveResult)nOffsetOfChoice;
		}

		// 指定したインストラクションの明細を複製する.
		//  nRecNoDst：コピー先のインストラクションコード
		//  nRecNoSrc：コピー元のインストラクションコード
		private bool CopyDetail(long nRecNoDst, long nRecNoSrc)
		{
            // Each detail step is gated by its own permission. Rows it may not touch are skipped
            // silently and do not cause failure.
            bool bDataUpdateSupported = m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableDetail.m_nTableIdx);
            bool bDataAddSupported = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_tableDetail.m_nTableIdx);
            bool bDataDeleteSupported = m_SlpClient.IsDataDeleteSupported((SlpDataTableId)m_tableDetail.m_nTableIdx);
            string sFilterDst = string.Format("InstractionCode = {0}", nRecNoDst);
            // The destination rows are captured before any copy. Rows added below are therefore
            // never considered for deletion later.
            DataRow[] foundRowsDstTable = m_dataTableDetail.Select(sFilterDst);
            
			string sFilterSrc = string.Format("InstractionCode = {0}", nRecNoSrc);
            DataRow[] foundRowsSrcTable = m_dataTableDetail.Select(sFilterSrc);

            for (int xx1 = 0; foundRowsSrcTable.Length > xx1; ++xx1)
			{
				DataRow rowSrc = foundRowsSrcTable[xx1];
				long nData = m_tableDetail.GetNumericValue(rowSrc, 1);

				// The detail primary key is (code, column 1). For example, source row (3,2) maps
				// to destination (7,2).
				DataRow rowDst = m_dataTableDetail.Rows.Find(new object[] { nRecNoDst, nData });
				if (null != rowDst)
				{
                    if (bDataUpdateSupported)
					{
						CopyRowValuesExclKey(rowDst, rowSrc);
					}
				}
                if (null == rowDst)
                {
					if (bDataAddSupported)
					{
						rowDst = m_dataTableDetail.NewRow();
						m_tableDetail.SetValue(rowDst, 0, (decimal)nRecNoDst);
						m_tableDetail.SetValue(rowDst, 1, (decimal)nData);
						CopyRowValuesExclKey(rowDst, rowSrc);
						m_dataTableDetail.Rows.Add(rowDst);
					}
				}
			}
            // Only rows whose RowState is Added or Modified are logged. Unchanged destination rows
            // produce no log entry.
            DataRow[] copiedRowsDstTable = m_dataTableDetail.Select(sFilterDst);
            for (int xx2 = 0; copiedRowsDstTable.Length > xx2; ++xx2)
            {
                DataRow rowDst = copiedRowsDstTable[xx2];
                List<long> listNo = new List<long>();
                listNo.Add(m_tableDetail.GetNumericValue(rowDst, 0));
                listNo.Add(m_tableDetail.GetNumericValue(rowDst, 1));
                switch(rowDst.RowState)
                {
                    case DataRowState.Added:
                        m_SlpClient.LogAddition(m_tableDetail, new ArrayList(listNo));
                        break;
                    case DataRowState.Modified:
                        m_SlpClient.LogUpdate(m_tableDetail, new ArrayList(listNo));
                        break;
                }
            }
            SlpErrCode errCode = m_tableDetail.Update(m_dataTableDetail, "RecordNo");
            if (SlpErrCode.SLPERR_OK != errCode)
            {
                // RejectChanges affects every pending change in m_dataTableDetail, not only the
                // copied rows.
                m_dataTableDetail.RejectChanges();
                ClientUtils.ShowErrorMessage(errCode);
                return false;
            }

			// Destination rows with no matching source row are deleted one at a time. If the
			// source has keys 1 and 2 and the destination had 2 and 3, then 1 is added, 2 is
			// updated and 3 is deleted. A failed delete shows an error, keeps the row and
			// continues with the next one.
			if (bDataDeleteSupported)
			{
				foreach (DataRow rowDst in foundRowsDstTable)
				{
					long nDstTableData = m_tableDetail.GetNumericValue(rowDst, 1);
					DataRow rowSrc = m_dataTableDetail.Rows.Find(new object[] { nRecNoSrc, nDstTableData });
					if (null == rowSrc)
					{
						List<long> listNos = new List<long>();
                        listNos.Add(nRecNoDst);
						listNos.Add(nDstTableData);
                        m_SlpClient.LogDeletion(m_tableDetail, new ArrayList(listNos));

                        errCode = m_tableDetail.Delete(nRecNoDst, nDstTableData, "RecordNo");
                        if (SlpErrCode.SLPERR_OK != errCode)
                        {
                            ClientUtils.ShowErrorMessage(errCode);
                        }
                        else
                        {
							m_dataTableDetail.Rows.Remove(rowDst);
                        }
                    }
				}
			}
			return true;
		}

		// キー項目を除いてコピーする.
		private void CopyRowValuesExclKey(DataRow rowDst, DataRow rowSrc)
		{
			// Columns 0 and 1 form the detail key, so they are left as set on the destination row.
			List<int> listFindeNo = new List<int>();
			listFindeNo.Add(0);
			listFindeNo.Add(1);
			m_tableDetail.CopyRowValuesExclSpecFields(rowDst, rowSrc, new ArrayList(listFindeNo));
		}

		/// <summary>
		/// Builds a detached header row holding only the code from the input box, for comparison
		/// and for copying into the stored row.
		/// </summary>
		private DataRow GetWorkRow()
		{
			DataRow rowWork = m_dataTable.NewRow();

			// インストラクションコード
			m_table.SetValue(rowWork, 0, numTextInstructionCode.NumValue);

			return rowWork;
		}

		/// <summary>
		/// Builds a detached copy of the given detail row with column 2 replaced by the
		/// description. Trim means added leading or trailing spaces alone do not count as a change.
		/// </summary>
		private DataRow GetWorkRowDetail(DataRow rowOriginal)
		{
			DataRow rowWork = m_dataTableDetail.NewRow();
            m_tableDetail.CopyRowValues(rowWork, rowOriginal);
            
        	// インストラクション名
			m_tableDetail.SetValue(rowWork, 2, descTextInstructionName.Text.Trim());
			return rowWork;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The result is not needed here. NotSupported and ErrorDB already show a message
			// inside DoSave, and DenyOverwrite follows the user's own choice.
			DoSave();
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			if (!SaveIfModified())
			{
				return;
			}

			long nNewRecNo;
			SlpErrCode errCode = GetNewRecNo(out nNewRecNo);
			if (SlpErrCode.SLPERR_OK != errCode)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}
			// Only m_nCurrentNo changes here. Nothing is stored until the user saves, and the
			// display shows a default detail row.
			m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
		}

		/// <summary>
		/// Searches from the code after the current one up to the box maximum, then restarts from
		/// the minimum. With range 1 to 99, current code 98 and 99 in use, the first search fails
		/// and the second returns the lowest free code. When no code is free, nNewRecNo stays -1.
		/// </summary>
		private SlpErrCode GetNewRecNo(out long nNewRecNo)
		{
			nNewRecNo = -1;
			long nMin = numTextInstructionCode.MinimumValue;
			long nMax = numTextInstructionCode.MaximumValue;
			ArrayList arrayList = new ArrayList(m_dataTable.Rows);

			long nSearchMin = nMin;
			if (nMin <= m_nCurrentNo)
			{
				nSearchMin = m_nCurrentNo + 1;
			}

			long nUnusedRecNo;
			nUnusedRecNo = IzUtils.FindUnusedRecordNo(m_table, arrayList, nSearchMin, nMax);
			if (0 > nUnusedRecNo)
			{
				nUnusedRecNo = IzUtils.FindUnusedRecordNo(m_table, arrayList, nMin, nMax);
				if (0 > nUnusedRecNo)
				{
					return SlpErrCode.SLPERR_NO_DATA;
				}
			}
			nNewRecNo = nUnusedRecNo;
			return SlpErrCode.SLPERR_OK;
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			DoPrevNext(IzUtils.PrevNextMode.Prev);
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			DoPrevNext(IzUtils.PrevNextMode.Next);
		}
		private void DoPrevNext(Teltavik.Slp.Utils.IzUtils.PrevNextMode ePrevNextMode)
		{
			if (!SaveIfModified())
			{
				return;
			}
			// Runs after the save prompt, so when the save stored under a new code, the move
			// starts from that code.
			long nNewRecNo = IzUtils.GetPrevNextRecNo(ePrevNextMode, m_table, new ArrayList(m_dataTable.Rows), m_nCurrentNo);
			if (0 > nNewRecNo)
			{
				return;
			}
			m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void EditIzInstruction_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This guard stops a Closing event raised while the prompt is being handled from
			// prompting again. It is cleared only when closing is cancelled, so a later close
			// attempt prompts again.
			if (m_bIsClosing)
				return;

			m_bIsClosing = true;
			if (!SaveIfModified())
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}

		}

		private void EditIzInstruction_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Set only after the close has gone through, because a cancelled Closing never raises
			// FormClosed.
			m_bIsFormClosed = true;
		}
	}
}

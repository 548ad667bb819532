/*
 * Edits tare records of a scale data table one at a time, each with a number, a weight, a weight
 * symbol and a description. The caller must assign m_SlpClient, m_table and m_dataTable before the
 * form loads, because Load and every refresh read them. m_nCurrentNo selects the shown record. Its
 * row comes from m_dataTable, or is a default row when no row exists, and is copied into the
 * controls. GetWorkRow rebuilds a row from the controls, and SaveIfModified compares it with the
 * stored row and offers to save before New, Prev, Next or closing. DoSave copies the values into
 * m_dataTable, writes the table through m_table, logs the change and sends the record to the
 * scale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// Summary description for EditIzTare.
	/// </summary>
	public class EditIzTare : FormEx
	{
		private System.ComponentModel.IContainer components;

		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonNew;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrev;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonNext;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderNo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTareNo;
		private NumTextBoxCtrl numTextTareNo;
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderName;
		private Teltavik.Slp.SlpClientTools.Indicator.Control.IzDescTextBox descTextTareName;
		private Teltavik.Slp.UI.WinControls.LabelEx labelHeaderSettings;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTareWeight;
		private IzDecimalTextBox decimalTextTareWeight;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTareWeightSymbol;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboTareWeightSymbol;

		public SlpClient m_SlpClient;
		public Teltavik.Slp.ScaleDb.SlpDbTable m_table;
		public DataTable m_dataTable;

		/// <summary>
		/// Column indexes passed to m_table's getters and setters. The same four are used both to
		/// fill the controls and to build the work row, so they must stay consistent with each
		/// other.
		/// </summary>
		private const int FIELD_IZ_TARE_TAREID = 0;
		private const int FIELD_IZ_TARE_TAREWEIGHT = 1;
		private const int FIELD_IZ_TARE_WEIGHTSYMBOL = 2;
		private const int FIELD_IZ_TARE_NAME = 3;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditIzTare));
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNew = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.labelHeaderNo = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.labelTareNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextTareNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.labelHeaderName = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.descTextTareName = new Teltavik.Slp.SlpClientTools.Indicator.Control.IzDescTextBox();
			this.labelHeaderSettings = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.labelTareWeight = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.decimalTextTareWeight = new Teltavik.Slp.SlpClientTools.Indicator.IzDecimalTextBox();
			this.labelTareWeightSymbol = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.comboTareWeightSymbol = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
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
			this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Previous;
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
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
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
			this.labelHeaderNo.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColorFill;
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
			// labelTareNo
			// 
			this.labelTareNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTareNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTareNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTareNo.Location = new System.Drawing.Point(9, 62);
			this.labelTareNo.Name = "labelTareNo";
			this.labelTareNo.Size = new System.Drawing.Size(118, 30);
			this.labelTareNo.TabIndex = 11;
			this.labelTareNo.Text = "Tare No.";
			this.labelTareNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numTextTareNo
			// 
			this.numTextTareNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextTareNo.Location = new System.Drawing.Point(132, 67);
			this.numTextTareNo.MaximumValue = ((int)(9999));
			this.numTextTareNo.MinimumValue = ((int)(1));
			this.numTextTareNo.Name = "numTextTareNo";
			this.numTextTareNo.NumValue = ((int)(1));
			this.numTextTareNo.Size = new System.Drawing.Size(48, 22);
			this.numTextTareNo.TabIndex = 12;
			// 
			// labelHeaderName
			// 
			this.labelHeaderName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelHeaderName.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderName.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColorFill;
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
			this.labelHeaderName.TabIndex = 40;
			this.labelHeaderName.Text = "Description";
			this.labelHeaderName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// descTextTareName
			// 
			this.descTextTareName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.descTextTareName.Location = new System.Drawing.Point(8, 122);
			this.descTextTareName.MaxLength = 40;
			this.descTextTareName.Multiline = true;
			this.descTextTareName.Name = "descTextTareName";
			this.descTextTareName.Size = new System.Drawing.Size(739, 57);
			this.descTextTareName.TabIndex = 41;
			this.descTextTareName.Tag = "exception";
			this.descTextTareName.Text = "Tare Test Data";
			// 
			// labelHeaderSettings
			// 
			this.labelHeaderSettings.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelHeaderSettings.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderSettings.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColorFill;
			this.labelHeaderSettings.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelHeaderSettings.ForeColor = System.Drawing.Color.White;
			this.labelHeaderSettings.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelHeaderSettings.ImageSize = new System.Drawing.Size(0, 0);
			this.labelHeaderSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelHeaderSettings.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelHeaderSettings.Location = new System.Drawing.Point(8, 182);
			this.labelHeaderSettings.Name = "labelHeaderSettings";
			this.labelHeaderSettings.NormalMessage = null;
			this.labelHeaderSettings.Size = new System.Drawing.Size(738, 20);
			this.labelHeaderSettings.TabIndex = 70;
			this.labelHeaderSettings.Text = "Settings";
			this.labelHeaderSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelTareWeight
			// 
			this.labelTareWeight.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTareWeight.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTareWeight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTareWeight.Location = new System.Drawing.Point(9, 208);
			this.labelTareWeight.Name = "labelTareWeight";
			this.labelTareWeight.Size = new System.Drawing.Size(118, 30);
			this.labelTareWeight.TabIndex = 71;
			this.labelTareWeight.Text = "Weight";
			this.labelTareWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// decimalTextTareWeight
			// 
			this.decimalTextTareWeight.FieldLength = 7;
			this.decimalTextTareWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.decimalTextTareWeight.Location = new System.Drawing.Point(132, 212);
			this.decimalTextTareWeight.Name = "decimalTextTareWeight";
			this.decimalTextTareWeight.Size = new System.Drawing.Size(106, 21);
			this.decimalTextTareWeight.TabIndex = 72;
			// 
			// labelTareWeightSymbol
			// 
			this.labelTareWeightSymbol.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTareWeightSymbol.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTareWeightSymbol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTareWeightSymbol.Location = new System.Drawing.Point(9, 240);
			this.labelTareWeightSymbol.Name = "labelTareWeightSymbol";
			this.labelTareWeightSymbol.Size = new System.Drawing.Size(118, 30);
			this.labelTareWeightSymbol.TabIndex = 73;
			this.labelTareWeightSymbol.Text = "Weight Symbol";
			this.labelTareWeightSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboTareWeightSymbol
			// 
			this.comboTareWeightSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTareWeightSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboTareWeightSymbol.FormattingEnabled = true;
			this.comboTareWeightSymbol.Items.AddRange(new object[] {
            "",
            "g",
            "kg"});
			this.comboTareWeightSymbol.Location = new System.Drawing.Point(132, 243);
			this.comboTareWeightSymbol.Name = "comboTareWeightSymbol";
			this.comboTareWeightSymbol.Size = new System.Drawing.Size(106, 23);
			this.comboTareWeightSymbol.TabIndex = 74;
			// 
			// EditIzTare
			// 
			this.ClientSize = new System.Drawing.Size(749, 650);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelHeaderNo);
			this.Controls.Add(this.labelTareNo);
			this.Controls.Add(this.numTextTareNo);
			this.Controls.Add(this.labelHeaderName);
			this.Controls.Add(this.descTextTareName);
			this.Controls.Add(this.labelHeaderSettings);
			this.Controls.Add(this.labelTareWeight);
			this.Controls.Add(this.decimalTextTareWeight);
			this.Controls.Add(this.labelTareWeightSymbol);
			this.Controls.Add(this.comboTareWeightSymbol);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditIzTare";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Tare";
			this.Load += new System.EventHandler(this.EditIzTare_Load);
			this.Shown += new System.EventHandler(this.EditIzTare_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditIzTare_FormClosed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditIzTare_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Number of the record on display. It drives the lookup of the original row, the Prev and
		/// Next state and the starting point for new numbers. DoSave compares it with the number
		/// box to tell a renumbering apart from an edit in place.
		/// </summary>
		public long m_nCurrentNo;

		/// <summary>
		/// IsFormClosed
		/// </summary>
		public bool IsFormClosed
		{
			get
			{
				return m_bIsFormClosed;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public EditIzTare()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Change [Control.Text] for multi language
			//
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>
		/// SetNewRecNo
		/// </summary>
		/// <returns>SlpErrCode</returns>
		public SlpErrCode SetNewRecNo()
		{
			// Makes the next free number current but does not refresh the display. Calling it
			// before the form loads lets Load show that number as a default row.
			long nNewRecNo;
			SlpErrCode iRet = GetNewRecNo(out nNewRecNo);
			if (SlpErrCode.ERR_SUCCESS == iRet)
			{
				m_nCurrentNo = nNewRecNo;
			}
			return iRet;
		}

		/// <summary>
		/// EditIzTare_Load
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void EditIzTare_Load(object sender, System.EventArgs e)
		{
			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			this.Text += " - " + m_SlpClient.GetDBName;

			// When hosted in an MDI parent, the close button is relabelled and retyped as a back
			// button.
			if (null != this.MdiParent)
			{
				buttonClose.Text = ResourceManage.GetString("&Back");
				buttonClose.ButtonType = ButtonEx.ButtonTypes.Back;
			}

			// The symbol list is filled before the data is shown, so setting the combo's text can
			// match one of its items.
			InitializeInputField();
			RefreshDisplay();
		}

		/// <summary>
		/// EditIzTare_Shown
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void EditIzTare_Shown(object sender, System.EventArgs e)
		{
			RefreshFocus();
		}

		/// <summary>
		/// 入力フィールドの値を初期化する(OnLoadで1回だけ)
		/// </summary>
		private void InitializeInputField()
		{
			// Replaces the designer's placeholder items with the list from IzUtils.
			comboTareWeightSymbol.Items.Clear();
			comboTareWeightSymbol.Items.AddRange(Teltavik.Slp.Utils.IzUtils.GetSymbolItems());
		}

		/// <summary>
		/// Refresh all data from database and refresh the display.
		/// </summary>
		private void RefreshDisplay()
		{
			// Data comes first, because the button and permission states depend on m_nCurrentNo
			// and on whether its row exists.
			RefreshDisplayData();
			RefreshButton();
			RefreshSupported();
			RefreshFocus();
		}

		/// <summary>
		/// 表示データの更新
		/// </summary>
		private void RefreshDisplayData()
		{
			DataRow r = GetOriginalRow(m_nCurrentNo);
			numTextTareNo.NumValue = m_table.GetNumericValue(r, FIELD_IZ_TARE_TAREID);
			string sTemp;
			sTemp = m_table.GetStringValue(r, FIELD_IZ_TARE_TAREWEIGHT);
			decimalTextTareWeight.Text = sTemp;
			sTemp = m_table.GetStringValue(r, FIELD_IZ_TARE_WEIGHTSYMBOL);
			comboTareWeightSymbol.Text = sTemp;
			sTemp = m_table.GetStringValue(r, FIELD_IZ_TARE_NAME);
			descTextTareName.Text = sTemp;
		}

		/// <summary>
		/// Ｉｚ用の特殊処理を加えたGetOriginalRow
		/// </summary>
		/// <param name="nRecNo">レコードNO.</param>
		/// <returns>DataRow</returns>
		private DataRow GetOriginalRow(long nRecNo)
		{
			// The lookup result is discarded when the index check below finds no stored row.
			DataRow r = Teltavik.Slp.Utils.IzUtils.GetOriginalRow(m_table, m_dataTable, nRecNo);

			// データが存在しない場合、デフォルトＤａｔａＲｏｗを作成して返す
			int iIndex = Teltavik.Slp.Utils.IzUtils.GetIndex(m_table, new ArrayList(m_dataTable.Rows), nRecNo);
			// A negative index means the number has no stored row. A detached default row is
			// returned instead, so the form shows a new record without adding anything to
			// m_dataTable. For example, an unused number 12 shows as a default row numbered 12
			// with symbol "g".
			if (0 > iIndex)
			{
				r = GetNewRow(nRecNo);
			}
			return r;
		}

		/// <summary>
		/// Ｉｚ用の特殊処理を加えたGetNewRow
		/// </summary>
		/// <param name="nRecNo">レコードNO.</param>
		/// <returns>DataRow</returns>
		private DataRow GetNewRow(long nRecNo)
		{
			DataRow r = m_dataTable.NewRow();
			// The symbol is set after SetDefaults, so "g" overrides whatever default that call
			// gives the column.
			m_table.SetDefaults(r, nRecNo);
			m_table.SetValue(r, FIELD_IZ_TARE_WEIGHTSYMBOL, "g");
			return r;
		}

		/// <summary>
		/// Prev & Next ボタンの使用可否を表示に反映する
		/// </summary>
		private void RefreshButton()
		{
			// Each button is enabled only when a positive neighbouring number exists. The row list
			// is copied into an ArrayList for each call.
			buttonPrev.Enabled = (0 < Teltavik.Slp.Utils.IzUtils.GetPrevNextRecNo(Teltavik.Slp.Utils.IzUtils.PrevNextMode.Prev, m_table, new ArrayList(m_dataTable.Rows), m_nCurrentNo));
			buttonNext.Enabled = (0 < Teltavik.Slp.Utils.IzUtils.GetPrevNextRecNo(Teltavik.Slp.Utils.IzUtils.PrevNextMode.Next, m_table, new ArrayList(m_dataTable.Rows), m_nCurrentNo));
		}

		/// <summary>
		/// RefreshSupported
		/// </summary>
		private void RefreshSupported()
		{
			// Edit permission depends on the current record, while add permission is per table.
			bool bSuptEdit = IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, m_nCurrentNo);
			bool bSuptAdd = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_table.m_nTableIdx);
			bool bSuptUpdate = m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx);

			// ボタンの制御
			buttonSave.Enabled = bSuptEdit;
			buttonNew.Enabled = bSuptAdd;

			// フィールドの制御
			List<System.Windows.Forms.Control> aoControl = new List<System.Windows.Forms.Control>();
			aoControl.Add(numTextTareNo);
			aoControl.Add(descTextTareName);
			aoControl.Add(decimalTextTareWeight);
			aoControl.Add(comboTareWeightSymbol);

			foreach (System.Windows.Forms.Control oControl in aoControl)
			{
				// All four input fields follow edit permission.
				oControl.Enabled = bSuptEdit;
			}
			// The number box also needs add permission, because saving under an unused number adds
			// a new record.
			numTextTareNo.Enabled = bSuptEdit && bSuptAdd;
		}

		/// <summary>
		/// フォーカス位置を調整する
		/// </summary>
		private void RefreshFocus()
		{
			descTextTareName.SetFocus();
		}

		/// <summary>
		/// If data is modified, ask operator if we should save data. If yes, save.
		/// </summary>
		/// <returns>Return false if the data could not be saved because of an input error, a declined overwrite or a database failure</returns>
		private bool SaveIfModified()
		{
			bool bRet = true;
			// Edit permission is checked against the number in the box, but the comparison below
			// uses the displayed record.
			long nCurrentNo = numTextTareNo.NumValue;

			// 編集許可でない場合
			if (!IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, nCurrentNo))
			{
				// Without edit permission there is nothing to save, so the caller may go on.
				return bRet;
			}

			// Compares what the controls hold now with the stored or default row of the displayed
			// number.
			DataRow r1 = GetWorkRow();
			DataRow r2 = GetOriginalRow(m_nCurrentNo);
			if (IzUtils.IsModified(m_table, m_dataTable, r1, r2))
			{
				DialogResult ret = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
					SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);
				// Answering No discards the edits and still returns true.
				if (DialogResult.Yes == ret)
				{
					SaveResult eRes = DoSave();
					// An input error, a declined overwrite or a database failure stops the caller.
					// Other results still let navigation or closing proceed.
					if (SaveResult.ErrorInput == eRes || SaveResult.DenyOverwrite == eRes || SaveResult.ErrorDB == eRes)
					{
						bRet = false;
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Outcome of DoSave. Only input errors, declined overwrites and database errors make
		/// SaveIfModified block the caller.
		/// </summary>
		private enum SaveResult
		{
			Success,
			NotSupported,
			DenyOverwrite,
			ErrorOverflowOfNumber,
			ErrorInput,
			ErrorDB,
			ErrorSendToScale
		}

		/// <summary>
		/// Save current data (modified or not).
		/// </summary>
		/// <returns>SaveResult</returns>
		private SaveResult DoSave()
		{
			SaveResult eRes;
			// The record is saved under the number typed in the box, which may differ from
			// m_nCurrentNo.
			long nCurrentNo = numTextTareNo.NumValue;

			// 編集許可でない場合
			if (!IzUtils.IsDataEditSupported(m_SlpClient, m_table, m_dataTable, nCurrentNo))
			{
				MessageBox.Show(ResourceManage.GetString("MsgNotAuthorized"), SlpApp.theApp.sSoftName);
				return SaveResult.NotSupported;
			}

			// Rows.Find searches by primary key, so m_dataTable needs one set. A null result means
			// the save creates a new record.
			DataRow r = m_dataTable.Rows.Find(nCurrentNo);
			bool bNewRecord = (null == r);

			// Renumbering onto an existing record asks before overwriting it. For example, while
			// record 3 is shown, typing 7 prompts if 7 exists and creates 7 silently if it does
			// not. Record 3 itself is left unchanged either way.
			if (m_nCurrentNo != nCurrentNo)
			{
				if (!bNewRecord)
				{
					DialogResult ret = MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);
					if (DialogResult.OK != ret)
					{
						return SaveResult.DenyOverwrite;
					}
				}
			}

			if (bNewRecord)
			{
				r = m_dataTable.NewRow();
			}

			// An existing row is updated in place. A new row gets its values before it is added to
			// the table.
			m_table.CopyRowValues(r, GetWorkRow());

			if (bNewRecord)
			{
				m_dataTable.Rows.Add(r);
			}

			if (bNewRecord)
			{
				m_SlpClient.LogAddition(m_table, nCurrentNo);
			}
			else
			{
				m_SlpClient.LogUpdate(m_table, nCurrentNo);
			}

			// On a database failure, the message is shown here and m_nCurrentNo keeps its old
			// value.
			SlpErrCode iRet = m_table.Update(m_dataTable);
			if (SlpErrCode.ERR_SUCCESS != iRet)
			{
				ClientUtils.ShowErrorMessage(iRet);
				return SaveResult.ErrorDB;
			}
			eRes = SaveResult.Success;
			// A failed send to the scale does not undo the database write. It only changes the
			// returned result, which SaveIfModified does not treat as blocking.
			SlpErrCode iRetWrite = m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nCurrentNo);
			if (SlpErrCode.ERR_SUCCESS != iRetWrite)
			{
				eRes = SaveResult.ErrorSendToScale;
			}

			// nCurrentNoを更新して表示をリフレッシュする
			m_nCurrentNo = nCurrentNo;
			RefreshDisplay();

			return eRes;
		}

		/// <summary>
		/// GetWorkRow
		/// </summary>
		/// <returns>DataRow</returns>
		private DataRow GetWorkRow()
		{
			// The detached row is never added itself. It serves as the comparison value and as the
			// source for CopyRowValues. Text values are trimmed, so spaces alone do not count as a
			// change.
			DataRow row = m_dataTable.NewRow();

			m_table.SetValue(row, FIELD_IZ_TARE_TAREID, numTextTareNo.NumValue);
			m_table.SetValue(row, FIELD_IZ_TARE_TAREWEIGHT, decimalTextTareWeight.Text.Trim());
			m_table.SetValue(row, FIELD_IZ_TARE_WEIGHTSYMBOL, comboTareWeightSymbol.Text.Trim());
			m_table.SetValue(row, FIELD_IZ_TARE_NAME, descTextTareName.Text.Trim());
			return row;
		}

		/// <summary>
		/// buttonSave_Click
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The result is ignored because DoSave already reports permission and database errors
			// itself.
			DoSave();
		}

		/// <summary>
		/// buttonNew_Click
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			// Declined overwrites and failed saves cancel the New action.
			if (!SaveIfModified())
			{
				return;
			}

			long nNewRecNo;
			SlpErrCode iRet = GetNewRecNo(out nNewRecNo);
			if (SlpErrCode.ERR_SUCCESS != iRet)
			{
				ClientUtils.ShowErrorMessage(iRet);
				return;
			}

			// The free number shows as a default row, and nothing is stored until it is saved.
			m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
		}

		/// <summary>
		/// GetNewRecNo
		/// </summary>
		/// <param name="nNewRecNo">(out)新規追加時のＮｏを返す</param>
		/// <returns></returns>
		private SlpErrCode GetNewRecNo(out long nNewRecNo)
		{
			// Stays -1 whenever an error code is returned.
			nNewRecNo = -1;

			// The search range is the number box's limits, 1 to 9999 as set in the designer.
			long nMinVal = numTextTareNo.MinimumValue;
			long nMaxVal = numTextTareNo.MaximumValue;
			ArrayList aDataRow = new ArrayList(m_dataTable.Rows);

			// 範囲内の空きレコードを取得する
			long nTestNo = nMinVal;
			// The search starts just after the current number, or at the minimum when the current
			// number is below it. For example, from record 4 it starts at 5.
			if (nMinVal <= m_nCurrentNo)
			{
				nTestNo = m_nCurrentNo + 1;
			}
			long nRet = IzUtils.FindUnusedRecordNo(m_table, aDataRow, nTestNo, nMaxVal);
			if (0 > nRet)
			{
				// If nothing free is found from the start point, the search wraps around and runs
				// again from the minimum.
				nRet = IzUtils.FindUnusedRecordNo(m_table, aDataRow, nMinVal, nMaxVal);
				if (0 > nRet)
				{
					// 範囲外のレコードの可能性がある
					return SlpErrCode.ERR_INPUTDATA_OUTRANGE;
				}
			}
			nNewRecNo = nRet;

			return SlpErrCode.ERR_SUCCESS;
		}

		/// <summary>
		/// buttonPrev_Click
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			DoPrevNext(Teltavik.Slp.Utils.IzUtils.PrevNextMode.Prev);
		}

		/// <summary>
		/// buttonNext_Click
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			DoPrevNext(Teltavik.Slp.Utils.IzUtils.PrevNextMode.Next);
		}

		/// <summary>
		/// DoPrevNext
		/// </summary>
		private void DoPrevNext(Teltavik.Slp.Utils.IzUtils.PrevNextMode ePrevNextMode)
		{
			// A save here can change m_nCurrentNo, so the neighbour is found from the number just
			// saved.
			if (!SaveIfModified())
			{
				return;
			}
			long nNewRecNo = Teltavik.Slp.Utils.IzUtils.GetPrevNextRecNo(ePrevNextMode, m_table, new ArrayList(m_dataTable.Rows), m_nCurrentNo);
			// A negative number means no neighbour exists in that direction, and the display stays
			// as it is.
			if (0 > nNewRecNo)
			{
				return;
			}
			m_nCurrentNo = nNewRecNo;
			RefreshDisplay();
		}

		/// <summary>
		/// buttonClose_Click
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Close raises the Closing handler, which offers to save first.
			Close();
		}

		private void EditIzTare_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag keeps the save prompt from running again while a close is already under
			// way.
			if (m_bIsClosing)
			{
				return;
			}

			m_bIsClosing = true;
			if (!SaveIfModified())
			{
				// Closing is cancelled when saving is declined or fails. The flag is cleared so
				// that a later close prompts again.
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private bool m_bIsFormClosed = false;
		/// <summary>
		/// Sets the flag read by IsFormClosed once the form has actually closed.
		/// </summary>
		private void EditIzTare_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}
	}
}

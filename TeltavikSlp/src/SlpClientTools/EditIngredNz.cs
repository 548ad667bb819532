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
	/// Edits the text a PLU has in a message table kept by PLU number (the ingredients, or the
	/// preparation or allergen text the dialog is made for): the message numbered as the PLU,
	/// its name and its text. Prev and Next move through the PLUs of m_aPluSummary; the PLU the
	/// editor ends on is left in m_nCurrentPluNo. A PLU without a message gets one only when
	/// m_bAllowNew. The caller sets m_SlpClient, m_tableMsg, m_aPluSummary (PluSummary),
	/// m_nCurrentPluNo and m_bAllowNew.
	/// </summary>
	public class EditIngredNz : FormEx
	{
		public SlpClient m_SlpClient;
		/// <summary>The message table the texts are kept in</summary>
		public SlpDbTable m_tableMsg;
		/// <summary>The PLUs (PluSummary) Prev and Next move through</summary>
		public ArrayList m_aPluSummary;
		/// <summary>The PLU shown (and, after closing, the one the editor ended on)</summary>
		public long m_nCurrentPluNo;
		/// <summary>True when a PLU without a message may be given one</summary>
		public bool m_bAllowNew;

		/// <summary>Columns of a message: its name and its text</summary>
		private const int COL_NAME = 3;
		private const int COL_TEXT = 4;

		/// <summary>The kind of text edited (its message table)</summary>
		private SlpDataTableId m_nTableId;
		private DataTable m_dataTable;
		private DataRow m_dataRow;
		private string m_sOldName = "";
		private string m_sOldText = "";

		private LabelTitleEx labelPluNo;
		private LabelTitleEx labelPluName;
		private TextBox textBoxName;
		private TextBox textBoxText;
		private ButtonEx buttonSave;
		private ButtonEx buttonPrev;
		private ButtonEx buttonNext;

		/// <summary>
		/// An editor of the ingredients.
		/// </summary>
		public EditIngredNz()
			: this(SlpDataTableId.INGREDIENTS)
		{
		}

		/// <summary>
		/// An editor of the texts of a message table (preparation, allergens, ...).
		/// </summary>
		public EditIngredNz(SlpDataTableId nTableId)
		{
			m_nTableId = nTableId;
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent()
		{
			this.buttonSave = new ButtonEx();
			this.buttonPrev = new ButtonEx();
			this.buttonNext = new ButtonEx();
			ButtonEx buttonClose = new ButtonEx();
			LabelTitleEx labelPlu = new LabelTitleEx();
			this.labelPluNo = new LabelTitleEx();
			this.labelPluName = new LabelTitleEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.textBoxName = new TextBox();
			this.textBoxText = new TextBox();
			this.SuspendLayout();

			DialogLayout.InitToolButton(this.buttonSave, ButtonEx.ButtonTypes.Save, "&Save", 8, 5, 2, new EventHandler(this.buttonSave_Click));
			DialogLayout.InitToolButton(this.buttonPrev, ButtonEx.ButtonTypes.Prev, "&Prev.", 76, 5, 3, new EventHandler(this.buttonPrev_Click));
			DialogLayout.InitToolButton(this.buttonNext, ButtonEx.ButtonTypes.Next, "&Next", 144, 5, 4, new EventHandler(this.buttonNext_Click));
			buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			DialogLayout.InitToolButton(buttonClose, ButtonEx.ButtonTypes.Close, "&Close", 530, 5, 5, null);
			buttonClose.DialogResult = DialogResult.Cancel;

			labelPlu.Location = new Point(8, 45);
			labelPlu.Size = new Size(90, 20);
			labelPlu.Text = "PLU No.";
			this.labelPluNo.Location = new Point(100, 45);
			this.labelPluNo.Size = new Size(80, 20);
			this.labelPluName.Location = new Point(185, 45);
			this.labelPluName.Size = new Size(400, 20);

			labelName.Location = new Point(8, 75);
			labelName.Size = new Size(90, 20);
			labelName.Text = "TitleName";
			this.textBoxName.Location = new Point(100, 72);
			this.textBoxName.Size = new Size(300, 21);
			this.textBoxName.MaxLength = 40;
			this.textBoxName.TabIndex = 0;

			this.textBoxText.AcceptsReturn = true;
			this.textBoxText.Location = new Point(8, 102);
			this.textBoxText.Multiline = true;
			this.textBoxText.ScrollBars = ScrollBars.Vertical;
			this.textBoxText.Size = new Size(584, 260);
			this.textBoxText.TabIndex = 1;

			this.CancelButton = buttonClose;
			this.ClientSize = new Size(600, 372);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(buttonClose);
			this.Controls.Add(labelPlu);
			this.Controls.Add(this.labelPluNo);
			this.Controls.Add(this.labelPluName);
			this.Controls.Add(labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.textBoxText);
			this.Name = "EditIngredNz";
			DialogLayout.SetDialogFrame(this, "Ingredients");
			this.Load += new EventHandler(this.EditIngredNz_Load);
			this.FormClosing += new FormClosingEventHandler(this.EditIngredNz_FormClosing);
			this.ResumeLayout(false);
		}

		private void EditIngredNz_Load(object sender, EventArgs e)
		{
			Text = SlpUtils.GetSlpDataTableName(m_nTableId) + " - " + m_SlpClient.GetDBName;
			SlpUtils.ModifyFonts(textBoxName);
			SlpUtils.ModifyFonts(textBoxText);
			ShowPlu();
		}

		/// <summary>
		/// Shows the PLU m_nCurrentPluNo and its message.
		/// </summary>
		private void ShowPlu()
		{
			labelPluNo.Text = m_nCurrentPluNo.ToString();
			PluSummary pluSummary = m_SlpClient.GetPluSummary(m_nCurrentPluNo);
			labelPluName.Text = pluSummary != null ? pluSummary.m_sDescLine1 : "";

			m_dataRow = null;
			if (m_tableMsg.Get(m_nCurrentPluNo, out m_dataTable) == SlpErrCode.ERR_NONE && m_dataTable != null
				&& m_dataTable.Rows.Count > 0)
			{
				m_dataRow = m_dataTable.Rows[0];
			}
			m_sOldName = m_dataRow != null ? m_tableMsg.GetStringValue(m_dataRow, COL_NAME) : "";
			m_sOldText = m_dataRow != null ? m_tableMsg.GetStringValue(m_dataRow, COL_TEXT) : "";
			textBoxName.Text = m_sOldName;
			textBoxText.Text = m_sOldText;

			// A PLU without a message is given one only when that is allowed.
			bool bCanEdit = m_dataTable != null && (m_dataRow != null || m_bAllowNew)
				&& (m_dataRow == null ? m_SlpClient.IsDataAddSupported((SlpDataTableId)m_tableMsg.m_nTableIdx)
					: m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableMsg.m_nTableIdx));
			textBoxName.Enabled = bCanEdit;
			textBoxText.Enabled = bCanEdit;
			buttonSave.Enabled = bCanEdit;
			int nIdx = GetPluIndex();
			buttonPrev.Enabled = nIdx > 0;
			buttonNext.Enabled = nIdx >= 0 && m_aPluSummary != null && nIdx < m_aPluSummary.Count - 1;
		}

		/// <summary>
		/// Position of the current PLU in m_aPluSummary; -1 when it is not there.
		/// </summary>
		private int GetPluIndex()
		{
			if (m_aPluSummary == null)
			{
				return -1;
			}
			for (int i = 0; i < m_aPluSummary.Count; i++)
			{
				PluSummary pluSummary = m_aPluSummary[i] as PluSummary;
				if (pluSummary != null && pluSummary.m_nPluNo == m_nCurrentPluNo)
				{
					return i;
				}
			}
			return -1;
		}

		private bool IsModified()
		{
			return textBoxName.Enabled && (textBoxName.Text != m_sOldName || textBoxText.Text != m_sOldText);
		}

		/// <summary>
		/// Stores the message of the current PLU (a new one when it has none), writes the table and
		/// sends the message to the scales.
		/// </summary>
		private void DoSave()
		{
			if (!buttonSave.Enabled)
			{
				return;
			}
			bool bIsNew = m_dataRow == null;
			if (bIsNew)
			{
				m_dataRow = m_dataTable.NewRow();
				m_tableMsg.SetDefaults(m_dataRow, m_nCurrentPluNo);
			}
			m_tableMsg.SetValue(m_dataRow, COL_NAME, textBoxName.Text);
			m_tableMsg.SetValue(m_dataRow, COL_TEXT, textBoxText.Text);
			if (bIsNew)
			{
				m_dataTable.Rows.Add(m_dataRow);
				m_SlpClient.LogAddition(m_tableMsg, m_nCurrentPluNo);
			}
			else
			{
				m_SlpClient.LogUpdate(m_tableMsg, m_nCurrentPluNo);
			}
			m_tableMsg.Update(m_dataTable);
			m_SlpClient.SendToScale((SlpDataTableId)m_tableMsg.m_nTableIdx, m_nCurrentPluNo);
			m_sOldName = textBoxName.Text;
			m_sOldText = textBoxText.Text;
		}

		/// <summary>
		/// Asks to save a changed message, and saves it on Yes.
		/// </summary>
		/// <returns>False when the user cancelled</returns>
		private bool SaveIfModified()
		{
			if (!IsModified())
			{
				return true;
			}
			DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName,
				MessageBoxButtons.YesNoCancel);
			if (result == DialogResult.Cancel)
			{
				return false;
			}
			if (result == DialogResult.Yes)
			{
				DoSave();
			}
			return true;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			DoSave();
		}

		private void buttonPrev_Click(object sender, EventArgs e)
		{
			MoveTo(GetPluIndex() - 1);
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			MoveTo(GetPluIndex() + 1);
		}

		/// <summary>
		/// Moves to the PLU at a position of m_aPluSummary.
		/// </summary>
		private void MoveTo(int nIdx)
		{
			if (m_aPluSummary == null || nIdx < 0 || nIdx >= m_aPluSummary.Count || !SaveIfModified())
			{
				return;
			}
			m_nCurrentPluNo = ((PluSummary)m_aPluSummary[nIdx]).m_nPluNo;
			ShowPlu();
		}

		private void EditIngredNz_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!SaveIfModified())
			{
				e.Cancel = true;
			}
		}
	}
}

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
	/// Edits a scheme: its number and its name, written into m_dataRow (a copy the caller stores
	/// after OK, with the scheme's text rows m_SchemeText, which follow the scheme's number).
	/// OK saves; Back (Close) asks to save a changed scheme and sets bIsCancel, so that the
	/// caller goes back a screen. The caller sets m_SlpClient, m_tableScheme, m_dataRow,
	/// m_tableSchemeText, m_SchemeText and m_bIsAddNew.
	/// </summary>
	public class EditScheme : FormEx
	{
		public SlpClient m_SlpClient;
		/// <summary>The scheme table</summary>
		public SlpDbTable m_tableScheme;
		/// <summary>The scheme edited (a copy; the caller stores it)</summary>
		public DataRow m_dataRow;
		/// <summary>The table of the schemes' texts</summary>
		public SlpDbTable m_tableSchemeText;
		/// <summary>The texts of the scheme (its child rows)</summary>
		public DataTable m_SchemeText;
		/// <summary>True when the scheme is new</summary>
		public bool m_bIsAddNew;
		/// <summary>True when the editor was left with Back</summary>
		public bool bIsCancel = false;

		/// <summary>Column of a scheme's name</summary>
		private const int COL_NAME = 1;

		private NumTextBoxCtrl numTextSchemeNo;
		private TextBox textBoxName;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private int m_nOldNo;
		private string m_sOldName = "";
		private bool m_bIsFormClosed = false;

		public EditScheme()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>True once the editor has closed</summary>
		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		private void InitializeComponent()
		{
			this.numTextSchemeNo = new NumTextBoxCtrl();
			this.textBoxName = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.InitToolButton(this.buttonOK, ButtonEx.ButtonTypes.OK, "&OK", 8, 5, 2, new EventHandler(this.buttonOK_Click));
			this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			DialogLayout.InitToolButton(this.buttonCancel, ButtonEx.ButtonTypes.Back, "&Back", 384, 5, 3, new EventHandler(this.buttonCancel_Click));

			this.ClientSize = new Size(454, 120);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			DialogLayout.AddTitledBox(this, "Scheme No.", 120, this.numTextSchemeNo, 52, new Size(80, 22), 0);
			this.numTextSchemeNo.MinimumValue = 1;
			DialogLayout.AddTitledBox(this, "TitleName", 120, this.textBoxName, 82, new Size(300, 21), 1);
			this.textBoxName.MaxLength = 40;
			this.Name = "EditScheme";
			DialogLayout.SetDialogFrame(this, "Scheme");
			this.Load += new EventHandler(this.EditScheme_Load);
			this.FormClosed += new FormClosedEventHandler(this.EditScheme_FormClosed);
			this.ResumeLayout(false);
		}

		private void EditScheme_Load(object sender, EventArgs e)
		{
			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_tableScheme.m_nTableIdx) + " - " + m_SlpClient.GetDBName;
			numTextSchemeNo.MaximumValue = (int)Math.Min(int.MaxValue, m_tableScheme.MaxRecNo);
			numTextSchemeNo.NumValue = (int)m_tableScheme.GetRecordNo(m_dataRow);
			textBoxName.Text = m_tableScheme.GetStringValue(m_dataRow, COL_NAME);
			m_nOldNo = numTextSchemeNo.NumValue;
			m_sOldName = textBoxName.Text;
			// An existing scheme the client may not update is only shown.
			buttonOK.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SCHEME);
			SlpUtils.ModifyFonts(textBoxName);
		}

		private bool IsModified()
		{
			return numTextSchemeNo.NumValue != m_nOldNo || textBoxName.Text != m_sOldName;
		}

		/// <summary>
		/// Writes the fields into the scheme; its texts take its number.
		/// </summary>
		private void SetValues()
		{
			long nNo = numTextSchemeNo.NumValue;
			m_tableScheme.SetValue(m_dataRow, 0, nNo);
			m_tableScheme.SetValue(m_dataRow, COL_NAME, textBoxName.Text);
			if (m_SchemeText != null && m_tableSchemeText != null)
			{
				foreach (DataRow row in m_SchemeText.Rows)
				{
					if (row.RowState != DataRowState.Deleted)
					{
						m_tableSchemeText.SetValue(row, 0, nNo);
					}
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			SetValues();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bIsCancel = true;
			DialogResult = DialogResult.Cancel;
			if (buttonOK.Enabled && IsModified()
				&& MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				SetValues();
				DialogResult = DialogResult.OK;
			}
			Close();
		}

		private void EditScheme_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}
	}
}

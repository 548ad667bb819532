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
	/// Assigns one of the memo presets to an MSCU scale. The caller gives the scale
	/// (m_ScaleDef), the presets listed (m_aKbdRows, rows of m_table: column 0 the number,
	/// column 1 the name) and the client; OK assigns the chosen preset through the server and
	/// sets m_bIsModified when the scale's assignment changed.
	/// </summary>
	public class AssignMscuKeyboard : FormEx
	{
		/// <summary>Machine number the memo preset is assigned under</summary>
		private const int MEMO_PRESET_MACHINE = 2;

		/// <summary>The scale</summary>
		public SlpScaleDef m_ScaleDef = null;
		/// <summary>The memo presets offered (rows of m_table)</summary>
		public ArrayList m_aKbdRows = null;
		/// <summary>The memo preset table</summary>
		public SlpDbTable m_table = null;
		/// <summary>The client</summary>
		public SlpClient m_SlpClient = null;
		/// <summary>True when the scale was given another preset</summary>
		public bool m_bIsModified = false;

		private LabelTitleEx labelScale;
		private ComboBoxEx comboPreset;

		public AssignMscuKeyboard()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelScale = new LabelTitleEx();
			this.comboPreset = new ComboBoxEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.labelScale.Location = new Point(12, 15);
			this.labelScale.Size = new Size(300, 20);
			this.comboPreset.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboPreset.Location = new Point(12, 42);
			this.comboPreset.Size = new Size(300, 21);

			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(80, 80), new Point(180, 80), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(this.labelScale);
			this.Controls.Add(this.comboPreset);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(324, 122);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Memo Presets"));
			this.Load += new EventHandler(this.AssignMscuKeyboard_Load);
			this.ResumeLayout(false);
		}

		private void AssignMscuKeyboard_Load(object sender, EventArgs e)
		{
			this.labelScale.Text = m_ScaleDef.m_sName;
			// Item 0 is "not assigned"; item i + 1 is m_aKbdRows[i].
			this.comboPreset.Items.Add(ResourceManage.GetString("TitleNoKbdAssigned"));
			this.comboPreset.SelectedIndex = 0;
			foreach (DataRow row in m_aKbdRows)
			{
				int nItem = this.comboPreset.Items.Add(m_table.GetStringValue(row, 1));
				if (m_ScaleDef.m_nMemoPresetId == m_table.GetNumericValue(row, 0))
				{
					this.comboPreset.SelectedIndex = nItem;
				}
			}
			this.comboPreset.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.KEYBOARD_LAYOUT);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nIdx = this.comboPreset.SelectedIndex;
			int nPresetId = (nIdx > 0) ? m_table.GetNumericValue((DataRow)m_aKbdRows[nIdx - 1], 0) : 0;
			if (nPresetId != m_ScaleDef.m_nMemoPresetId)
			{
				int nLockedId;
				SlpErrCode nResult = m_SlpClient.AssignKeyboardToScale(m_ScaleDef.m_nId, MEMO_PRESET_MACHINE, nPresetId, true, out nLockedId);
				if (nResult == SlpErrCode.ERR_SCALE_LOCKED)
				{
					MessageBox.Show(ResourceManage.GetString("MsgKbdScalesLocked"), SlpApp.theApp.sSoftName);
					return;
				}
				if (nResult != SlpErrCode.ERR_SUCCESS)
				{
					SlpClient.m_EventLog.LogError(nResult);
					MessageBox.Show(ResourceManage.GetString("MsgServerError") + m_SlpClient.GetErrorMessage(nResult), SlpApp.theApp.sSoftName);
					return;
				}
				m_ScaleDef.m_nMemoPresetId = nPresetId;
				m_bIsModified = true;
			}
			DialogResult = DialogResult.OK;
		}
	}
}

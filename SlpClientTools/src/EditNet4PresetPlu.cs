/*
 * Provides a dialog for editing one preset key, which ties a key ID in a group and page to a
 * product number and the key's text. Load fills the fields from the layout row for a new key, or
 * from the key row when editing. The user enters a product number or picks one in the selection
 * dialog, and the key text is then filled from that product's summary. Before SaveData writes the
 * fields into m_CurrentRow, Save (or a confirmed close) runs CheckBeforeSave. That check makes
 * sure the product exists once in the group and that the text fits the maximum number of lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class EditNet4PresetPlu : FormEx
	{
		#region declare
		/// <summary>
		/// Gives product summaries to numTextPluNo_ValueChanged and is handed on to the product
		/// selection dialog.
		/// </summary>
		public SlpClient m_SlpClient = null;

		public SlpDbTable m_tablePresetKey = null;
		public SlpDbTable m_tablePresetDefLayout = null;
		public SlpDbTable m_tablePlu = null;

		/// <summary>
		/// A new key row comes from this table's NewRow in SaveData, so it has this table's
		/// columns.
		/// </summary>
		public System.Data.DataTable m_datatablePresetKey = null;
		/// <summary>
		/// CheckBeforeSave searches these product rows with a CtrlFlag, Plu_No and PresetGroup
		/// filter.
		/// </summary>
		public System.Data.DataTable m_datatablePlu = null;

		/// <summary>
		/// After a new key is saved, this holds the newly built row, so in both modes the result
		/// can be read here.
		/// </summary>
		public System.Data.DataRow m_CurrentRow = null;		// Modify
		public System.Data.DataRow m_CurrentLayoutRow = null;	// New
		/// <summary>
		/// Set in Load. RefreshTextAreaSize and SaveData read it to choose between the layout row
		/// and the key row.
		/// </summary>
		private bool m_bIsNew;

		/// <summary>
		/// Image file number of the matched product. CheckBeforeSave fills it and SaveData writes
		/// it.
		/// </summary>
		private int m_nImageNo;		// Save

		public Net4PresetLocNo m_nLocation = Net4PresetLocNo.Main;
		/// <summary>
		/// Pixels per dot column of the key. RefreshTextAreaSize multiplies the dot width by it.
		/// </summary>
		public int m_nDotGridWidth = 3;
		/// <summary>
		/// Page number shown and stored for a new key. It is not used when an existing key is
		/// edited.
		/// </summary>
		public int m_nNewPageNo = 1;
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelButton;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelect;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelMaxLines;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
		private System.Windows.Forms.Panel panelKeyText;
		private System.Windows.Forms.TextBox textKeyText;
		private NumTextBoxCtrl numTextPluNo;
		private NumTextBoxCtrl numTextKeyID;
		private NumTextBoxCtrl numTextGroupNo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
		private NumTextBoxCtrl numTextPageNo;

		public EditNet4PresetPlu()
		{
			InitializeComponent();
			// Runs after InitializeComponent so that the controls whose text it changes already
			// exist.
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// A null m_CurrentRow means a new key, and the callers then have to set
		/// m_CurrentLayoutRow. Otherwise the existing key row is edited.
		/// </summary>
		private void EditNet4PresetPlu_Load(object sender, System.EventArgs e)
		{
			if (m_CurrentRow == null)
			{	// Create new.
				m_bIsNew = true;
				numTextGroupNo.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentLayoutRow, SlpPresetDefLayoutFields.iField_PresetGroup);
				numTextPageNo.NumValue = m_nNewPageNo;
				numTextKeyID.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentLayoutRow, SlpPresetDefLayoutFields.iField_KeyID);
				// No product is preselected for a new key.
				numTextPluNo.NumValue = 0;
				int nFontSize = m_tablePresetKey.GetNumericValue(m_CurrentLayoutRow, DefLayoutFields.iFieldDefault_TextSize);
				// The size is given in pixels, which matches the pixel-based width that
				// RefreshTextAreaSize gives the box.
				textKeyText.Font = SlpFont.GetFreeSans(nFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
				textKeyText.Text = string.Empty;
				labelMaxLines.Text = m_tablePresetDefLayout.GetNumericValue(m_CurrentLayoutRow, SlpPresetDefLayoutFields.iField_MaxLines).ToString();
			}
			else
			{	// Modify.
				m_bIsNew = false;
				numTextGroupNo.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, SlpPresetKeyFields.iField_PresetGroup);
				numTextPageNo.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, SlpPresetKeyFields.iField_PageNo);
				numTextKeyID.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, SlpPresetKeyFields.iField_KeyID);
				numTextPluNo.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, SlpPresetKeyFields.iField_PluNo);
				int nFontSize = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, DefLayoutFields.iFieldDefault_TextSize);
				textKeyText.Font = SlpFont.GetFreeSans(nFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
				textKeyText.Text = m_tablePresetKey.GetStringValue(m_CurrentRow, SlpPresetKeyFields.iField_Descriptor);
				labelMaxLines.Text = m_tablePresetDefLayout.GetNumericValue(m_CurrentLayoutRow, SlpPresetDefLayoutFields.iField_MaxLines).ToString();
			}

			// This has to run after m_bIsNew is set, because the width source depends on it.
			RefreshTextAreaSize();
			// Focus starts on the product number, because the designer disables the group, key ID
			// and page fields.
			numTextPluNo.Focus();
		}

		/// <summary>
		/// Sizes the text box so that one column of the key is m_nDotGridWidth pixels wide, plus 4
		/// spare columns. For example, a MaxDotWidth of 40 with a grid of 3 gives a client width of
		/// (40 + 4) * 3 = 132 px.
		/// </summary>
		private void RefreshTextAreaSize()
		{
			int iPixcelCnt=0;

			if (m_bIsNew)
				iPixcelCnt = m_tablePresetDefLayout.GetNumericValue(m_CurrentLayoutRow, SlpPresetDefLayoutFields.iField_MaxDotWidth);
			else
				iPixcelCnt = m_tablePresetKey.GetNumericValue(m_CurrentRow, SlpPresetKeyFields.iField_MaxDotWidth);

			using (Bitmap bitmap = new Bitmap(iPixcelCnt * m_nDotGridWidth, textKeyText.Height))
			{
				using(Graphics g = Graphics.FromImage(bitmap))
				{
					// Only the client area is set here. Width, used below, also includes the
					// TextBox border, so it is slightly larger.
					textKeyText.ClientSize = new Size((iPixcelCnt + 4) * m_nDotGridWidth, textKeyText.ClientSize.Height);
				}
			}

			// The form only grows when the text box fits inside the panel. It is made wide enough
			// for either the text box or the page number field, whichever reaches further right,
			// plus a 20 px margin. The buttons are then re-centred.
			if (textKeyText.Width < panelKeyText.Width)
			{
				// Example: a text box 140 px wide ends at 138 + 140 = 278, which is short of the
				// page field's edge at 333 + 40 = 373. The form is then 393 px wide and the
				// buttons sit at (393 - 132) / 2 = 130.
				if (panelKeyText.Location.X + textKeyText.Width > numTextPageNo.Location.X + numTextPageNo.Width)
					this.ClientSize = new Size(panelKeyText.Location.X + textKeyText.Width + 20, this.ClientSize.Height);
				else
					this.ClientSize = new Size(numTextPageNo.Location.X + numTextPageNo.Width + 20, this.ClientSize.Height);
				panelButton.Left = (this.ClientSize.Width - panelButton.Width) / 2;
			}
		}

		/// <summary>
		/// m_bIsClosing stops the save prompt from showing a second time while the form is already
		/// closing.
		/// </summary>
		private void EditNet4PresetPlu_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (m_bIsClosing) return;
			m_bIsClosing = true;

			// An OK result means buttonOK has already saved, so only other kinds of close with
			// pending changes ask the user.
			if ((DialogResult != DialogResult.OK) && (IsModified()))
			{
				if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					if (CheckBeforeSave() == false)
					{	// Set the Cancel property true to prevent the form from closing.
						e.Cancel = true;
						// The flag is cleared so that a later close attempt asks the user again.
						m_bIsClosing = false;
						return;
					}

					// Setting OK here tells the caller that data was saved even though the close
					// did not come from the Save button.
					SaveData();
					DialogResult = DialogResult.OK;
				}
			}
		}

		/// <summary>
		/// A new key always counts as modified.
		/// </summary>
		private bool IsModified()
		{
			if (m_CurrentRow == null)
				return true;

			if (numTextPluNo.NumValue != m_tablePresetKey.GetNumericValue(m_CurrentRow, SlpPresetKeyFields.iField_PluNo))
				return true;

			// The text goes through GetDesc, so the comparison uses the same line breaks that
			// would be stored.
			if (GetDesc(textKeyText, int.Parse(labelMaxLines.Text)) != m_tablePresetKey.GetStringValue(m_CurrentRow, SlpPresetKeyFields.iField_Descriptor))
				return true;

			return false;
		}

		/// <summary>
		/// Any product change replaces the key text. It takes the product's two description lines
		/// if the product is in this key's group, and clears the text otherwise.
		/// </summary>
		private void numTextPluNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			PluSummary summary = m_SlpClient.GetPluSummary((long)numTextPluNo.NumValue);
			// Example: a product in group 2 with lines "A" and "B" gives the text "A\r\nB" while
			// numTextGroupNo is 2. With group 3 shown, the box is emptied.
			if ((summary != null) && (summary.m_nPresetGroup == numTextGroupNo.NumValue))
				textKeyText.Text = summary.m_sDescLine1 + "\r\n" + summary.m_sDescLine2;
			else
				textKeyText.Text = "";
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			using(SelectTablePlu dlgSelectTablePlu = new SelectTablePlu())
			{
				dlgSelectTablePlu.m_SlpClient = m_SlpClient;
				dlgSelectTablePlu.m_nSelectedPlu = numTextPluNo.NumValue;
				dlgSelectTablePlu.m_nSelectPresetGroup = numTextGroupNo.NumValue;
				// On cancel, the product number and the key text stay as they were.
				if (dlgSelectTablePlu.ShowDialog() != DialogResult.OK)
					return;
				numTextPluNo.NumValue = (int)dlgSelectTablePlu.m_nSelectedPlu;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (CheckBeforeSave() == false)
				return;

			SaveData();
			// Setting DialogResult closes the modal form. FormClosing then sees OK and does not
			// ask again.
			DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Close still goes through FormClosing, which offers to save if anything changed.
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Exactly one active row (CtrlFlag = 0) with this product number and group must exist. No
		/// match or duplicate matches are both rejected. This also sets m_nImageNo, which SaveData
		/// reads, so this check must run before every save.
		/// </summary>
		private bool CheckBeforeSave()
		{
			// The numbers are written into the filter as integer literals. For example, product 15
			// in group 2 gives "CtrlFlag = 0 and Plu_No = 15 and PresetGroup = 2".
			System.Data.DataRow[] foundRows = m_datatablePlu.Select(string.Format("CtrlFlag = 0 and Plu_No = {0} and PresetGroup = {1}",
				numTextPluNo.NumValue.ToString(), numTextGroupNo.NumValue.ToString()));
			if (foundRows.Length == 1)
				m_nImageNo = m_tablePlu.GetNumericValue(foundRows[0], PluDataFields.iField_ImageFileNo);
			else
			{
				MessageBox.Show(ResourceManage.GetString("MsgNotAssignPlu"), theApp.sSoftName);
				numTextPluNo.Focus();
				return false;
			}

			// The line of the last character plus one gives the number of lines, counting
			// word-wrapped lines as well as typed breaks. Lines count from the first character's
			// (Mono's text box numbers them from 1).
			int nLines = textKeyText.GetLineFromCharIndex(textKeyText.TextLength) - textKeyText.GetLineFromCharIndex(0) + 1;
			// labelMaxLines holds the number that Load wrote from the layout row.
			int nMaxLines = int.Parse(labelMaxLines.Text);
			// Example: with a maximum of 2, text that wraps onto a third line is rejected even if
			// it has no typed break.
			if (nLines > nMaxLines)
			{
				MessageBox.Show(ResourceManage.GetString("TitleToMuchLines"), theApp.sSoftName);
				textKeyText.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// NewRow only builds a detached row holding the table's schema. The layout values are
		/// copied in first, and the page and name are set on top of them.
		/// </summary>
		private void SaveData()
		{
			if (m_bIsNew)
			{
				m_CurrentRow = m_datatablePresetKey.NewRow();
				SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, m_datatablePresetKey, m_CurrentRow, m_CurrentLayoutRow);
				m_tablePresetKey.SetValue(m_CurrentRow, SlpPresetKeyFields.iField_PageNo, numTextPageNo.NumValue);
				m_tablePresetKey.SetValue(m_CurrentRow, SlpPresetKeyFields.iField_Name, string.Format("Preset Key Page {0}", numTextPageNo.NumValue.ToString()));
			}

			// These fields are written for both new and modified keys.
			m_tablePresetKey.SetValue(m_CurrentRow, SlpPresetKeyFields.iField_PluNo, numTextPluNo.NumValue);
			// SaveData stores the same GetDesc output that IsModified compares against, so an
			// unchanged text does not count as modified after a save.
			m_tablePresetKey.SetValue(m_CurrentRow, SlpPresetKeyFields.iField_Descriptor, GetDesc(textKeyText, int.Parse(labelMaxLines.Text)));
			m_tablePresetKey.SetValue(m_CurrentRow, SlpPresetKeyFields.iField_ImageFileNo, m_nImageNo);
		}

		/// <summary>
		/// Rebuilds the text with an explicit "\r\n" wherever the TextBox wraps a line visually, so
		/// the stored descriptor keeps the lines exactly as shown. Typed breaks are copied once,
		/// and nLine tracks how many lines have been written so far.
		/// </summary>
		private string GetDesc(System.Windows.Forms.TextBox textKeyText, int nMaxLine)
		{
			int nLength = textKeyText.TextLength;
			string sDesc = string.Empty;
			// nLine is the 1-based count of lines written so far. It is compared with each
			// character's visual line in the text box.
			int nLine = 1;
			for (int i = 0; i < nLength; i++)
			{
				// Example: for "AB\r\nCD" (length 6), A and B are copied, the pair at index 2
				// becomes one break and nLine becomes 2, then C and D are copied. The result is
				// "AB\r\nCD".
				if ((i + 2 < nLength) && (textKeyText.Text.Substring(i, 2) == "\r\n"))
				{
					sDesc += "\r\n";
					// Skips the '\n' so that the pair is copied only once.
					i++;
					nLine++;
				}
				else
				{
					// A character that starts a new visual line, and is not just after a typed
					// break, gets a break inserted before it.
					if ((textKeyText.GetLineFromCharIndex(i) - textKeyText.GetLineFromCharIndex(0) + 1 != nLine) && (textKeyText.Text.Substring(i - 2, 2) != "\r\n"))
					{
						sDesc += "\r\n";
						nLine++;
					}	
					// Each character other than a typed break is copied one at a time, after any
					// break inserted for a wrap.
					sDesc += textKeyText.Text.Substring(i, 1);
				}
			}

			return sDesc;
		}

		/// <summary>
		/// Designer components are freed only on an explicit Dispose, not when called from a
		/// finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4PresetPlu));
			this.panelButton = new System.Windows.Forms.Panel();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.labelMaxLines = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panelKeyText = new System.Windows.Forms.Panel();
			this.textKeyText = new System.Windows.Forms.TextBox();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextPageNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.numTextPluNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.numTextKeyID = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.numTextGroupNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.panelButton.SuspendLayout();
			this.panelKeyText.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButton
			// 
			this.panelButton.Controls.Add(this.buttonOK);
			this.panelButton.Controls.Add(this.buttonCancel);
			this.panelButton.Location = new System.Drawing.Point(308, 225);
			this.panelButton.Name = "panelButton";
			this.panelButton.Size = new System.Drawing.Size(132, 32);
			this.panelButton.TabIndex = 118;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AutoSize | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Shape_Rectangle) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image_Original)));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(1, 1);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AutoSize | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Shape_Rectangle) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image_Original)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(69, 1);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(13, 122);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 32);
			this.label4.TabIndex = 117;
			this.label4.Text = "Key Text";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(13, 89);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 32);
			this.label3.TabIndex = 116;
			this.label3.Text = "PLU No";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(13, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 32);
			this.label2.TabIndex = 115;
			this.label2.Text = "Key ID";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(13, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 32);
			this.label1.TabIndex = 114;
			this.label1.Text = "Group No";
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AutoSize | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Shape_InReplacedImageShape) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image_Replaced)));
			this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(225, 85);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 113;
			this.buttonSelect.Tag = "0";
			this.buttonSelect.Text = "Select...";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// labelMaxLines
			// 
			this.labelMaxLines.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelMaxLines.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.labelMaxLines.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelMaxLines.Location = new System.Drawing.Point(104, 154);
			this.labelMaxLines.Name = "labelMaxLines";
			this.labelMaxLines.Size = new System.Drawing.Size(27, 23);
			this.labelMaxLines.TabIndex = 112;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(13, 154);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(86, 32);
			this.label5.TabIndex = 111;
			this.label5.Text = "Max. Lines";
			// 
			// panelKeyText
			// 
			this.panelKeyText.AutoScroll = true;
			this.panelKeyText.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelKeyText.Controls.Add(this.textKeyText);
			this.panelKeyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelKeyText.Location = new System.Drawing.Point(138, 122);
			this.panelKeyText.Name = "panelKeyText";
			this.panelKeyText.Size = new System.Drawing.Size(598, 92);
			this.panelKeyText.TabIndex = 110;
			// 
			// textKeyText
			// 
			this.textKeyText.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textKeyText.Location = new System.Drawing.Point(1, 3);
			this.textKeyText.Multiline = true;
			this.textKeyText.Name = "textKeyText";
			this.textKeyText.Size = new System.Drawing.Size(190, 86);
			this.textKeyText.TabIndex = 69;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(222, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(86, 32);
			this.label6.TabIndex = 120;
			this.label6.Text = "Page No";
			// 
			// numTextPageNo
			// 
			this.numTextPageNo.Enabled = false;
			this.numTextPageNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPageNo.Location = new System.Drawing.Point(333, 23);
			this.numTextPageNo.MaximumValue = 99;
			this.numTextPageNo.MinimumValue = 1;
			this.numTextPageNo.Name = "numTextPageNo";
			this.numTextPageNo.NumValue = 1;
			this.numTextPageNo.Size = new System.Drawing.Size(40, 22);
			this.numTextPageNo.TabIndex = 119;
			// 
			// numTextPluNo
			// 
			this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPluNo.Location = new System.Drawing.Point(138, 89);
			this.numTextPluNo.Name = "numTextPluNo";
			this.numTextPluNo.Size = new System.Drawing.Size(80, 21);
			this.numTextPluNo.TabIndex = 109;
			this.numTextPluNo.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
			// 
			// numTextKeyID
			// 
			this.numTextKeyID.Enabled = false;
			this.numTextKeyID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextKeyID.Location = new System.Drawing.Point(138, 55);
			this.numTextKeyID.MaximumValue = 99;
			this.numTextKeyID.MinimumValue = 1;
			this.numTextKeyID.Name = "numTextKeyID";
			this.numTextKeyID.NumValue = 1;
			this.numTextKeyID.Size = new System.Drawing.Size(40, 22);
			this.numTextKeyID.TabIndex = 108;
			// 
			// numTextGroupNo
			// 
			this.numTextGroupNo.Enabled = false;
			this.numTextGroupNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextGroupNo.Location = new System.Drawing.Point(138, 23);
			this.numTextGroupNo.MaximumValue = 99;
			this.numTextGroupNo.MinimumValue = 1;
			this.numTextGroupNo.Name = "numTextGroupNo";
			this.numTextGroupNo.NumValue = 1;
			this.numTextGroupNo.Size = new System.Drawing.Size(40, 22);
			this.numTextGroupNo.TabIndex = 107;
			// 
			// EditNet4PresetPlu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(749, 280);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.numTextPageNo);
			this.Controls.Add(this.panelButton);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.labelMaxLines);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.panelKeyText);
			this.Controls.Add(this.numTextPluNo);
			this.Controls.Add(this.numTextKeyID);
			this.Controls.Add(this.numTextGroupNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNet4PresetPlu";
			this.ShowInTaskbar = false;
			this.Text = "Edit Net4 Preset PLU";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditNet4PresetPlu_FormClosing);
			this.Load += new System.EventHandler(this.EditNet4PresetPlu_Load);
			this.panelButton.ResumeLayout(false);
			this.panelKeyText.ResumeLayout(false);
			this.panelKeyText.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}

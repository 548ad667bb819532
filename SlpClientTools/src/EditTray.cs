/*
 * Dialog that adds or edits one tray record: EditTray_Load fills a number box, a name box and a
 * FieldEditPanel from m_tableTray and m_dataRow, then snapshots their values. Save and closing
 * both go through SetValues, which prefixes the name, writes it into m_dataRow and calls
 * SaveChanges to insert or update the record by tray number. EditTray_FormClosing compares a fresh
 * snapshot with the stored one and asks whether to save before the form goes away. Callers must
 * set m_tableTray, m_dataRow and m_SlpClient before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools {
	/// <summary>
	/// Add New Tray
	/// </summary>
	public class EditTray : Teltavik.Slp.UI.WinControls.FormEx {
		#region Variables
		/// <summary>
		/// Flag for add new or modify
		/// </summary>
		public bool	m_bIsAddNew;
		/// <summary>
		/// Tray table
		/// </summary>
		public SlpDbTable	m_tableTray;
		/// <summary>
		/// Tray data row from table
		/// </summary>
		public DataRow		m_dataRow;
		/// <summary>
		/// Slp client
		/// </summary>
		public SlpClient	m_SlpClient;
		/// <summary>
		/// Indicates the form is closed.
		/// </summary>
		public bool IsFormClosed { get { return m_bIsFormClosed; } }
		/// <summary>
		/// Indicates that the Cancel button was clicked.
		/// </summary>
		public bool bIsCancel;

		/// <summary>
		/// Set after a successful save, so a later close still reports DialogResult.OK.
		/// </summary>
		private bool	m_bIsSave;
		private bool	m_bIsFormClosed = false;

		/// <summary>
		/// Snapshots built by SetArrayList: oldValues is taken at load and after each save, and
		/// newValues at close time; a difference means unsaved edits.
		/// </summary>
		private System.Collections.ArrayList oldValues = new System.Collections.ArrayList();
		private System.Collections.ArrayList newValues = new System.Collections.ArrayList();

		private Teltavik.Slp.UI.WinControls.LabelTitleEx		label2;
		private Teltavik.Slp.UI.WinControls.ButtonEx			buttonSave;
		private Teltavik.Slp.UI.WinControls.ButtonEx			buttonClose;
		private System.Windows.Forms.ImageList				imageList1;
		private System.ComponentModel.IContainer			components;
		private FieldEditPanel								fieldEditPanel1;
		private NumTextBoxCtrl								numTextTrayNo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx		label1;
		private System.Windows.Forms.TextBox				textName;
		private Teltavik.Slp.UI.WinControls.LabelEx			labelTraySettings;
		private Teltavik.Slp.UI.WinControls.LabelEx			labelTrayNo;
		private System.Windows.Forms.Panel					panelTray;
		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public EditTray() {
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
		}
		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Releases designer components such as imageList1 only on explicit disposal, before
			// the base form cleans up.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTray));
            this.fieldEditPanel1 = new Teltavik.Slp.SlpClientTools.FieldEditPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelTraySettings = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.panelTray = new System.Windows.Forms.Panel();
            this.textName = new System.Windows.Forms.TextBox();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextTrayNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelTrayNo = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.panelTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldEditPanel1
            // 
            this.fieldEditPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldEditPanel1.AutoScroll = true;
            this.fieldEditPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fieldEditPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fieldEditPanel1.IsModified = false;
            this.fieldEditPanel1.Location = new System.Drawing.Point(2, 117);
            this.fieldEditPanel1.Name = "fieldEditPanel1";
            this.fieldEditPanel1.Size = new System.Drawing.Size(735, 185);
            this.fieldEditPanel1.TabIndex = 23;
            this.fieldEditPanel1.TabStop = false;
            this.fieldEditPanel1.Tag = "exception";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // labelTraySettings
            // 
            this.labelTraySettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTraySettings.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelTraySettings.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelTraySettings.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DrawSeparaborLeft | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DrawBackColos) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DrawSeparator)));
            this.labelTraySettings.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTraySettings.ForeColor = System.Drawing.SystemColors.Window;
            this.labelTraySettings.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelTraySettings.ImageSize = new System.Drawing.Size(0, 0);
            this.labelTraySettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTraySettings.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelTraySettings.Location = new System.Drawing.Point(2, 91);
            this.labelTraySettings.Name = "labelTraySettings";
            this.labelTraySettings.NormalMessage = null;
            this.labelTraySettings.Size = new System.Drawing.Size(735, 20);
            this.labelTraySettings.TabIndex = 27;
            this.labelTraySettings.Text = "Settings...";
            this.labelTraySettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTray
            // 
            this.panelTray.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTray.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelTray.Controls.Add(this.textName);
            this.panelTray.Controls.Add(this.label1);
            this.panelTray.Controls.Add(this.label2);
            this.panelTray.Controls.Add(this.numTextTrayNo);
            this.panelTray.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelTray.Location = new System.Drawing.Point(2, 62);
            this.panelTray.Name = "panelTray";
            this.panelTray.Size = new System.Drawing.Size(735, 28);
            this.panelTray.TabIndex = 30;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(298, 5);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(199, 21);
            this.textName.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(232, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(18, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "No.";
            // 
            // numTextTrayNo
            // 
            this.numTextTrayNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTrayNo.Location = new System.Drawing.Point(73, 6);
            this.numTextTrayNo.Name = "numTextTrayNo";
            this.numTextTrayNo.Size = new System.Drawing.Size(74, 22);
            this.numTextTrayNo.TabIndex = 2;
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.LightGray;
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Rounded | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ForeColored) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackColored)));
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(2, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 24;
            this.buttonSave.Text = "OK";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.LightGray;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ForeColored | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackColored)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(685, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 25;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelTrayNo
            // 
            this.labelTrayNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTrayNo.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelTrayNo.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelTrayNo.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DrawSeparaborLeft | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DrawBackColos) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.DrawSeparator)));
            this.labelTrayNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTrayNo.ForeColor = System.Drawing.Color.White;
            this.labelTrayNo.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelTrayNo.ImageSize = new System.Drawing.Size(0, 0);
            this.labelTrayNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTrayNo.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelTrayNo.Location = new System.Drawing.Point(2, 41);
            this.labelTrayNo.Name = "labelTrayNo";
            this.labelTrayNo.NormalMessage = null;
            this.labelTrayNo.Size = new System.Drawing.Size(735, 20);
            this.labelTrayNo.TabIndex = 29;
            this.labelTrayNo.Text = "Name";
            this.labelTrayNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditTray
            // 
            this.ClientSize = new System.Drawing.Size(739, 653);
            this.Controls.Add(this.labelTraySettings);
            this.Controls.Add(this.panelTray);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelTrayNo);
            this.Controls.Add(this.fieldEditPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 692);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 692);
            this.Name = "EditTray";
            this.ShowInTaskbar = false;
            this.Text = "Edit Tray Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditTray_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditTray_FormClosed);
            this.Load += new System.EventHandler(this.EditTray_Load);
            this.panelTray.ResumeLayout(false);
            this.panelTray.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

		#region Event Handler
		/// <summary>
		/// Excludes the field from the edit controls.
		/// </summary>
		private void ExcludeFields(int nFieldId) {
			// Removes only the first field whose id matches; a missing id leaves the list
			// unchanged.
			for (int i = 0; i < fieldEditPanel1.m_FieldList.m_aFields.Count; i++) {
				if (((SlpField)fieldEditPanel1.m_FieldList.m_aFields[i]).m_nId == nFieldId) {
					fieldEditPanel1.m_FieldList.m_aFields.RemoveAt(i);
					break;
				}
			}
		}
		/// <summary>
		/// Load
		/// </summary>
		private void EditTray_Load(object sender, System.EventArgs e) {
			// Set Up Permissions
			try {
				if( !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBLID_SYSTEM) ) {
					buttonSave.Enabled = false;
				}
				// Add/Remove Local fields for UI
				fieldEditPanel1.m_FieldList = new SlpFieldList(SlpClient.m_Setup.m_aTrayFields.m_aFields);
				SlpFieldComparer sortByIndex = new SlpFieldComparer();
				fieldEditPanel1.m_FieldList.m_aFields.Sort(sortByIndex);

				fieldEditPanel1.NumColumns = 3;
				fieldEditPanel1.m_DbTable = m_tableTray;
				fieldEditPanel1.m_rowData = m_dataRow;
				fieldEditPanel1.m_SlpClient = m_SlpClient;

				// Record number and name have their own controls above the panel, so they are
				// dropped from the list before InitFields builds the edit controls.
				ExcludeFields((int)SlpFieldId.PLU_FIELD_RECID);
				ExcludeFields((int)SlpFieldId.COM_FIELD_NAME);

				fieldEditPanel1.panelArea.Anchor = (AnchorStyles.Top|AnchorStyles.Left);
				fieldEditPanel1.InitFields();

				// Set label text
				numTextTrayNo.MinimumValue = m_tableTray.MinRecNo;
				numTextTrayNo.MaximumValue = (int)m_tableTray.MaxRecNo;
				numTextTrayNo.NumValue = m_tableTray.GetNumericValue(m_dataRow, (int)SlpFieldId.PLU_FIELD_RECID);
				textName.Text = m_tableTray.GetStringValue(m_dataRow, (int)SlpFieldId.COM_FIELD_NAME);
				// Strips the eight-character prefix that SetValues adds, so the box shows only the
				// plain name.
				if (textName.Text.Length >= 8 && textName.Text.Substring(0, 4) == "\\x0d")
				{
					textName.Text = textName.Text.Substring(8, textName.Text.Length - 8);
				}

				textName.Focus();

				// Add-new mode always allows saving; edit mode depends on update support.
				buttonSave.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBLID_SYSTEM);
				this.Text = this.Text + " - " + m_SlpClient.GetDBName;
				// Taken after every control is filled, so an untouched form compares equal when
				// closing.
				SetArrayList(oldValues);

				// MDI children get a Back button instead of Cancel and have no menu.
				if ((IParentForm)this.MdiParent != null) {
					this.Menu = null;
					buttonClose.Text = "&Back";
					buttonClose.ButtonType = ButtonEx.ButtonTypes.ForeColored | ButtonEx.ButtonTypes.BackColored;
				}
			}
			catch(Exception ex) {
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN, ex.Message);
			}
		}
		/// <summary>
		/// OK Button
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e) {	// Save...
			// On failure, DialogResult.None keeps the dialog open despite the OK button.
			if (!SetValues()) {
				this.DialogResult = DialogResult.None;
				return;
			}
			m_bIsSave = true;
			// Re-snapshotting makes the saved state the new baseline, so closing does not prompt
			// again.
			SetArrayList(oldValues);
			// An MDI child is not modal, so setting DialogResult does not close it and Close is
			// called explicitly.
			if ((IParentForm)this.MdiParent != null) {
				this.Close();
			}
		}
		/// <summary>
		/// Update. Returns false when the record could not be saved.
		/// </summary>
		private bool SaveChanges() {
			try {
				// Panel edits go into the row before it is copied into the table.
				fieldEditPanel1.UpdateFieldValues();

				// Save changes
				DataTable dataTable;
				DataRow rowFind = null;

				// Get Tray table data
				if(m_tableTray.Get((long)numTextTrayNo.NumValue, out dataTable) != SlpErrCode.ERR_NONE) {
					ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
					return false;
				}
				if (dataTable.Rows.Count > 0)
					rowFind = dataTable.Rows[0];

				// Log to SLP_EVENTLOG_TBL
				if (rowFind == null)
					m_SlpClient.LogAddition(m_tableTray, numTextTrayNo.NumValue);
				else
					m_SlpClient.LogUpdate(m_tableTray, numTextTrayNo.NumValue);

				// Log to Event Log
				m_tableTray.LogDetails(SlpClient.m_EventLog, rowFind, m_dataRow);

				// Update
				if(rowFind == null) {
					// New record: a fresh row gets m_dataRow's values and is appended. Existing
					// record: its values are overwritten in place.
					rowFind = dataTable.NewRow();
					m_tableTray.CopyRowValues(rowFind, m_dataRow);
					dataTable.Rows.Add(rowFind);
				}
				else {
					m_tableTray.CopyRowValues(rowFind, m_dataRow);
				}

				// Refresh Plu fields before update to update slip No.
				fieldEditPanel1.RefreshFieldValues();

				m_tableTray.Update(dataTable);

				return true;
			}
			catch(Exception ex) {
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
				return false;
			}
		}
		/// <summary>
		/// Set values. Returns false when the long name is refused or the save fails.
		/// </summary>
		private bool SetValues() {
			String sName = textName.Text;
			if(sName.Length > 20) {
				if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), "", MessageBoxButtons.YesNo) == DialogResult.No) {
					// buttonSave carries DialogResult.OK, which would close the dialog. Resetting
					// it to None keeps the form open and skips writing and saving the record.
					this.DialogResult = DialogResult.None;
					return false;
				}
			}

			// The verbatim literal makes each prefix eight literal characters, matching what the
			// load step removes. The scale model picks which prefix is used.
			if(SlpUtils.IsWm4000(SlpScaleModel.SCALE_MODEL_WM4000) )
				sName = @"\x0d\x0d" + sName;
			else
				sName = @"\x0d\x0f" + sName;

			// Values go into m_dataRow only while DialogResult is not None; SaveChanges runs
			// either way.
			if(this.DialogResult != DialogResult.None) {
				m_tableTray.SetValue(m_dataRow, (int)SlpFieldId.PLU_FIELD_RECID, numTextTrayNo.NumValue);
				m_tableTray.SetValue(m_dataRow, (int)SlpFieldId.COM_FIELD_NAME, sName);
			}
			return SaveChanges();
		}
		/// <summary>
		/// Set ArrayList
		/// </summary>
		private void SetArrayList(ArrayList arr) {
			// Order: tray number, displayed name, then every column of the panel's row. isModified
			// compares by position, so both snapshots must use this order.
			arr.Clear();
			arr.Add(numTextTrayNo.NumValue);
			arr.Add(textName.Text);
			for (int i = 0; i < fieldEditPanel1.m_rowData.ItemArray.Length; i++) {
				arr.Add(fieldEditPanel1.m_rowData[i]);
			}
		}
		/// <summary>
		/// Return true if data is modified, otherwise return false
		/// </summary>
		private bool isModified() {
			fieldEditPanel1.UpdateFieldValues();
			SetArrayList(newValues);

			if (newValues == null || oldValues == null) {
				return false;
			}
			// Compares element by element with Equals; the first mismatch means the data was
			// modified.
			for (int i = 0; i < newValues.Count; i++) {
				if (!newValues[i].Equals(oldValues[i])) {
				    return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Check Data Modification before closing
		/// </summary>
		private void EditTray_FormClosing(object sender, FormClosingEventArgs e) {
			// m_bIsClosing stops this handler from running again during the same close. Each path
			// that cancels the close resets it, so the next attempt prompts again.
			if (m_bIsClosing == true)
				return;
		
			m_bIsClosing = true;
			if(!this.isModified()) {
				// For example, the user saves, then presses Cancel: buttonClose sets Cancel, but
				// nothing has changed since the save, so this turns the result back into OK.
				if(m_bIsSave) {
					this.DialogResult = DialogResult.OK;
				}
				return;
			}
			if (this.isModified()) {
				DialogResult res = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
				if (res == DialogResult.Yes) {
					// Answering No to the long-name question cancels the close. SetValues then
					// asks again before writing.
					if(textName.Text.Length > 20) {
						if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), "", MessageBoxButtons.YesNo) == DialogResult.No) {
							e.Cancel = true;
							m_bIsClosing = false;
							return ;
						}
					}
					if (!SetValues()) {
						e.Cancel = true;
						m_bIsClosing = false;
						return;
					}
					this.DialogResult = DialogResult.OK;
				}
				else if (res == DialogResult.Cancel) {
					// Cancel keeps the form open. No closes without saving and leaves DialogResult
					// as it was.
					e.Cancel = true;
					m_bIsClosing = false;
				}
			}
		}
		private void EditTray_FormClosed(object sender, FormClosedEventArgs e) {
			// Exposed through IsFormClosed so the caller can tell the form has gone.
			m_bIsFormClosed = true;
		}
		/// <summary>
		/// Cancel
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e) {
			// Closing still passes through EditTray_FormClosing, which may prompt to save unsaved
			// edits.
			this.bIsCancel = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion
	}
}

/*
 * Lets the user add, edit and delete memo preset records and assign one preset to each scale of
 * model MSCU12G. The preset rows of m_dataTable are kept in m_aKbdRows, filtered by country and
 * sorted. The eligible scales are kept in m_aScales, and each has one combo box at the same index
 * in m_aScaleKbdCtrls. The selection list on the first tab calls GetItemData, DoAdd, DoEdit and
 * DoDelete; edits go through an EditMemoPresets form working on a copied row, which is then saved,
 * sent to the scale and shown in the combo boxes. m_SlpClient, m_table and m_dataTable must be set
 * before the form loads.
 */
using System;
using System.Collections;
using System.Threading;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Management;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools {

	public class AssignMemoPresets : FormEx {
		private TabEx tabControl1;
		private ButtonEx buttonOK;
		public SlpClient m_SlpClient;
		public SlpPresetKeySetup m_PresetKeySettings;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>
		/// Rows shown in the list and, after the no-assignment entry, in every scale combo box.
		/// List indexes and combo item indexes both map onto this order, so it must be rebuilt
		/// before either is read.
		/// </summary>
		private System.Collections.ArrayList m_aKbdRows = new System.Collections.ArrayList();
		/// <summary>
		/// One combo box per scale, added in the same order as m_aScales so that index i of both
		/// lists refers to the same scale.
		/// </summary>
		private System.Collections.ArrayList m_aScaleKbdCtrls = new System.Collections.ArrayList();
		/// <summary>
		/// Scales from the setup that are assigned to the database and are model MSCU12G; rebuilt
		/// by RefreshScaleSetup.
		/// </summary>
		public System.Collections.ArrayList m_aScales = new System.Collections.ArrayList();
		/// <summary>
		/// Set by DoAdd and DoEdit before the editor opens. It is passed to the editor and, when
		/// data update is not supported, decides whether a confirmed edit is still saved.
		/// </summary>
		private bool m_bIsAddNew;
		private System.Windows.Forms.TabPage tabPageKeyboards;
		private System.Windows.Forms.TabPage tabPageScales;
		private SelectionListControl selectionListKeyboards;
		private System.Windows.Forms.Panel panelScaleList;
		private LabelTitleEx labelScale;
		private LabelTitleEx labelKeyboard;

		/// <summary>
		/// Required designer variable.
		/// </summary>

		private System.ComponentModel.Container components = null;
		

		public AssignMemoPresets() {
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			// Replaces control texts with resource strings before the list columns below are
			// added.
			ResourceManage.ChangeControlText(Controls);
			
			// Columns for the preset name and for the in-use status that GetItemData fills.
			selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(50, ResourceManage.GetString("TitleName")));
			selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(24, ResourceManage.GetString("TitleStatus")));

			// The selection list gets its rows and performs add, edit and delete through these
			// callbacks, so its indexes are indexes into m_aKbdRows.
			selectionListKeyboards.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
			selectionListKeyboards.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
			selectionListKeyboards.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
			selectionListKeyboards.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignMemoPresets));
			this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPageKeyboards = new System.Windows.Forms.TabPage();
			this.selectionListKeyboards = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.tabPageScales = new System.Windows.Forms.TabPage();
			this.panelScaleList = new System.Windows.Forms.Panel();
			this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelKeyboard = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.tabControl1.SuspendLayout();
			this.tabPageKeyboards.SuspendLayout();
			this.tabPageScales.SuspendLayout();
			this.panelScaleList.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageKeyboards);
			this.tabControl1.Controls.Add(this.tabPageScales);
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 16);
			this.tabControl1.Location = new System.Drawing.Point(8, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(732, 685);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageKeyboards
			// 
			this.tabPageKeyboards.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.tabPageKeyboards.Controls.Add(this.selectionListKeyboards);
			this.tabPageKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageKeyboards.Location = new System.Drawing.Point(4, 20);
			this.tabPageKeyboards.Name = "tabPageKeyboards";
			this.tabPageKeyboards.Size = new System.Drawing.Size(724, 661);
			this.tabPageKeyboards.TabIndex = 0;
			this.tabPageKeyboards.Text = "Memo Presets";
			// 
			// selectionListKeyboards
			// 
			this.selectionListKeyboards.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.selectionListKeyboards.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.PRESET_MEMO;
			this.selectionListKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionListKeyboards.Location = new System.Drawing.Point(4, 6);
			this.selectionListKeyboards.Name = "selectionListKeyboards";
			this.selectionListKeyboards.Size = new System.Drawing.Size(720, 646);
			this.selectionListKeyboards.TabIndex = 0;
			// 
			// tabPageScales
			// 
			this.tabPageScales.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.tabPageScales.Controls.Add(this.panelScaleList);
			this.tabPageScales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageScales.Location = new System.Drawing.Point(4, 21);
			this.tabPageScales.Name = "tabPageScales";
			this.tabPageScales.Size = new System.Drawing.Size(192, 75);
			this.tabPageScales.TabIndex = 1;
			this.tabPageScales.Text = "Assign to Scales";
			// 
			// panelScaleList
			// 
			this.panelScaleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelScaleList.AutoScroll = true;
			this.panelScaleList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.panelScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelScaleList.Controls.Add(this.labelScale);
			this.panelScaleList.Controls.Add(this.labelKeyboard);
			this.panelScaleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelScaleList.Location = new System.Drawing.Point(13, 15);
			this.panelScaleList.Name = "panelScaleList";
			this.panelScaleList.Size = new System.Drawing.Size(165, 48);
			this.panelScaleList.TabIndex = 0;
			// 
			// labelScale
			// 
			this.labelScale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelScale.Location = new System.Drawing.Point(8, 5);
			this.labelScale.Name = "labelScale";
			this.labelScale.Size = new System.Drawing.Size(270, 22);
			this.labelScale.TabIndex = 0;
			this.labelScale.Text = "Scale";
			// 
			// labelKeyboard
			// 
			this.labelKeyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.labelKeyboard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelKeyboard.Location = new System.Drawing.Point(280, 5);
			this.labelKeyboard.Name = "labelKeyboard";
			this.labelKeyboard.Size = new System.Drawing.Size(175, 22);
			this.labelKeyboard.TabIndex = 0;
			this.labelKeyboard.Text = "Keyboard";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(673, 667);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(61, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "&Close";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Visible = false;
			// 
			// AssignMemoPresets
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(749, 692);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssignMemoPresets";
			this.ShowInTaskbar = false;
			this.Text = "Memo Presets";
			this.Load += new System.EventHandler(this.AssignKeyboards_Load);
			this.Shown += new System.EventHandler(this.AssignMemoPresets_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssignMemoPresets_FormClosing);
			this.tabControl1.ResumeLayout(false);
			this.tabPageKeyboards.ResumeLayout(false);
			this.tabPageScales.ResumeLayout(false);
			this.panelScaleList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Collects every non-deleted row regardless of country. DoAdd uses this full set so that a
		/// new record number never collides with a row of another country.
		/// </summary>
		private void InitKbdRows() {
			m_aKbdRows.Clear();
			foreach(DataRow row in m_dataTable.Rows) {
				if(row.RowState != DataRowState.Deleted) {
					m_aKbdRows.Add(row);
				}
			}
			m_aKbdRows.Sort(new DbRowComparer(m_table));
		}

		/// <summary>
		/// Like InitKbdRows, but keeps rows by column 3: with the Nam country version only Nam
		/// rows, otherwise every row that is not Nam. The initial value of nCountry is always
		/// overwritten before use.
		/// </summary>
		private void InitKbdRowsByCountry() {
			int nCountry = 32;

			m_aKbdRows.Clear();
			foreach(DataRow row in m_dataTable.Rows) {
				nCountry = (int)m_table.GetNumericValue(row, 3);
				if(row.RowState != DataRowState.Deleted) {
					if(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.Nam) {
						if(nCountry == (int)SlpCountryVersion.Nam) {
							m_aKbdRows.Add(row);
						}
					}
					else {
						if(nCountry != (int)SlpCountryVersion.Nam) {
							m_aKbdRows.Add(row);
						}
					}
				}
			}
			m_aKbdRows.Sort(new DbRowComparer(m_table));

		}

		/// <summary>
		/// Fills a combo with the no-assignment entry at index 0, then one name per row of
		/// m_aKbdRows, so item j is row j-1. It selects the row whose column 0 equals the scale's
		/// memo preset id: id 7 held by m_aKbdRows[2] gives SelectedIndex 3, and with no match
		/// index 0 stays selected. The handler is detached during the fill so that setting
		/// SelectedIndex sends no assignment to the scale.
		/// </summary>
		private void RefreshComboBox(ComboBoxEx comboBox, SlpScaleDef scale) {
			comboBox.SelectedIndexChanged -= new System.EventHandler(this.comboScaleKbd_SelectedIndexChanged);

			comboBox.Items.Clear();
			comboBox.Items.Add(ResourceManage.GetString("TitleNoKbdAssigned"));
			comboBox.SelectedIndex = 0;
			for(int i = 0, j = 1; i < m_aKbdRows.Count; i++) {
				DataRow row = (DataRow)m_aKbdRows[i];
				comboBox.Items.Add(m_table.GetStringValue(row, 1));
				if(scale.m_nMemoPresetId == m_table.GetNumericValue(row, 0)) {
					comboBox.SelectedIndex = j;
				}
				j++;
			}
			comboBox.SelectedIndexChanged += new System.EventHandler(this.comboScaleKbd_SelectedIndexChanged);
		}

		private void InitScalePage() {
			LabelTitleEx label;
			ComboBoxEx comboBox;

			// Each scale line is the title label height plus 5 pixels; with the designer's
			// 22-pixel label, lines start at y 32 and step by 27.
			int nScaleLineHeight = labelScale.Size.Height + 5;
			int y = labelScale.Location.Y + nScaleLineHeight;
			for(int i = 0; i < m_aScales.Count; i++) {
				SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
				label = new LabelTitleEx();
				label.Location = new System.Drawing.Point(labelScale.Location.X, y);
				label.Size = labelScale.Size;
				label.Text = scale.m_sName;
				panelScaleList.Controls.Add(label);

				comboBox = new ComboBoxEx();
				comboBox.Location = new System.Drawing.Point(labelKeyboard.Location.X, y);
				// Combo width is 1.5 times the keyboard title width, rounded down: 175 gives 262.
				comboBox.Size = new System.Drawing.Size(Int32.Parse(Math.Floor((decimal)labelKeyboard.Size.Width * 1.5M).ToString()), labelKeyboard.Size.Height);
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox.SelectedIndexChanged += new System.EventHandler(this.comboScaleKbd_SelectedIndexChanged);
				// When the client cannot update this data, the combo is disabled, so no assignment
				// can be started from it.
				comboBox.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.KEYBOARD_LAYOUT);

				SlpUtils.ModifyFonts(comboBox);

				// RefreshComboBox removes and re-adds the handler attached above, so filling the
				// combo fires no assignment.
				RefreshComboBox(comboBox, scale);
				panelScaleList.Controls.Add(comboBox);

				// Stored at the same index as the scale in m_aScales; the event handlers find the
				// scale through this position.
				m_aScaleKbdCtrls.Add(comboBox);

				y += nScaleLineHeight;

			}
		}

		/// <summary>
		/// Re-fills every combo from the current m_aKbdRows and scale presets, so the selections
		/// match stored state after rows change or an assignment fails.
		/// </summary>
		private void RefreshScalePage() {
			for(int i = 0; i < m_aScales.Count; i++) {
				if(i < m_aScaleKbdCtrls.Count && m_aScaleKbdCtrls[i] is ComboBoxEx) {
					ComboBoxEx comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
					SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
					RefreshComboBox(comboBox, scale);
				}
			}
		}

		// method to be called from external to display the form in a modal state.

		public bool ShowDialog(DataRow row, long nRecNo, int nIdx) {
			// Modal variant of ShowForm. The editor works on newRow, a fresh row of m_dataTable
			// filled with defaults for nRecNo or copied from row, so cancelling leaves the stored
			// row untouched.
			EditMemoPresets dlgKeyboardDetails = new EditMemoPresets();
			DataRow newRow = m_dataTable.NewRow();

			// logic here to set or copy default settings into the data rows.

			if(row == null) {
				m_table.SetDefaults(newRow, nRecNo);
			} else {
				m_table.CopyRowValues(newRow, row);
			}

			dlgKeyboardDetails.m_SlpClient = m_SlpClient;
			dlgKeyboardDetails.m_dataRowKeyboard = newRow;
			dlgKeyboardDetails.m_tableKeyboard = m_table;
			dlgKeyboardDetails.m_dataTableKeyboard = m_dataTable;
			dlgKeyboardDetails.m_bIsAddNew = this.m_bIsAddNew;
			// end of logic

			if(dlgKeyboardDetails.ShowDialog() != DialogResult.OK) {
				return false;
			}

			// When the client cannot update this data, a confirmed edit of an existing row is
			// dropped and still reported as success; additions continue to be saved.
			if(!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.KEYBOARD_LAYOUT) && !m_bIsAddNew) {
				return true;
			}


			// Update necessary data table and internal collections

			if(row == null) {
				// A new row is logged, added to the table and placed at nIdx in m_aKbdRows, or
				// appended when nIdx is past the end. An edit copies the editor's values back into
				// the existing row, so references to that row stay valid.
				m_SlpClient.LogAddition(m_table, nRecNo);
				m_dataTable.Rows.Add(newRow);
				if(nIdx < m_aKbdRows.Count) {
					m_aKbdRows.Insert(nIdx, newRow);
				} else {
					m_aKbdRows.Add(newRow);
				}
			} else {
				m_SlpClient.LogUpdate(m_table, nRecNo);
				m_table.CopyRowValues(row, newRow);
			}
			// Saves the table, sends record nRecNo to the scale, and re-fills the combos so an
			// added or renamed preset appears.
			m_table.Update(m_dataTable);

			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			RefreshScalePage();

			return true;

		}

		private void EditMemoPresets_FormClosed(object sender, EventArgs e)
		{

			EditMemoPresets dlgKeyboardDetails = (EditMemoPresets)sender;

		}

		/// <summary>
		/// Follows the same flow as ShowDialog, but shows the editor as an MDI child through the
		/// parent's ShowNextForm. It blocks until the editor reports IsFormClosed, and fails with
		/// an error message when the form has no MDI parent.
		/// </summary>
		public bool ShowForm(DataRow row, long nRecNo, int nIdx)
		{
		
			EditMemoPresets dlgKeyboardDetails = new EditMemoPresets();
			DataRow newRow = m_dataTable.NewRow();

			// logic here to set or copy default settings into the data rows.

			if(row == null) {
				m_table.SetDefaults(newRow, nRecNo);
			} else {
				m_table.CopyRowValues(newRow, row);
			}

			dlgKeyboardDetails.m_SlpClient = m_SlpClient;
			dlgKeyboardDetails.m_dataRowKeyboard = newRow;
			dlgKeyboardDetails.m_tableKeyboard = m_table;
			dlgKeyboardDetails.m_dataTableKeyboard = m_dataTable;
			dlgKeyboardDetails.m_bIsAddNew = this.m_bIsAddNew;

			dlgKeyboardDetails.bIsCancel = false;

			// end of logic


			dlgKeyboardDetails.MdiParent = this.MdiParent;
			dlgKeyboardDetails.FormClosed += new FormClosedEventHandler(EditMemoPresets_FormClosed);
		
		
			IParentForm oParentForm = (IParentForm)this.MdiParent;			
			
			if(oParentForm == null) {
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_LOGIN_PARENT_NULL);
				return false;
			}
			oParentForm.ShowNextForm(dlgKeyboardDetails);


			// Sleeps 2 ms per pass and runs Application.DoEvents, so other UI events, including
			// further list callbacks, can run while this call waits.
			while(dlgKeyboardDetails.IsFormClosed == false)
			{
				Thread.Sleep(2);
				System.Windows.Forms.Application.DoEvents();
			} 

		
		
			if(dlgKeyboardDetails.DialogResult != DialogResult.OK)	return(false);


			if(!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.KEYBOARD_LAYOUT) && !m_bIsAddNew) {
				return true;
			}


			// Update necessary data table and internal collections

			if(row == null) {
				m_SlpClient.LogAddition(m_table, nRecNo);
				m_dataTable.Rows.Add(newRow);
				if(nIdx < m_aKbdRows.Count) {
					m_aKbdRows.Insert(nIdx, newRow);
				} else {
					m_aKbdRows.Add(newRow);
				}
			} else {
				m_SlpClient.LogUpdate(m_table, nRecNo);
				m_table.CopyRowValues(row, newRow);
			}
			m_table.Update(m_dataTable);

			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			RefreshScalePage();
		
			// Reached only after a confirmed save; if the editor set bIsCancel, the parent form is
			// asked to return via ReturnForm.
			if(dlgKeyboardDetails.bIsCancel)	oParentForm.ReturnForm();

		
			return true;
		}

		/// <summary>
		/// Reloads the scale setup and keeps only scales assigned to the database with model
		/// MSCU12G. m_aScales is cleared first, so it holds only the freshly read definitions.
		/// </summary>
		private void RefreshScaleSetup() {
			object objSetup;
			m_SlpClient.GetSetupObject(SlpSetupType.SCALE, false, out objSetup);

			m_aScales.Clear();
			foreach(SlpScaleDef scaleDef in ((SlpScaleSettings)objSetup).m_aScaleDefs) {
				if(m_SlpClient.IsScaleAssignedToDb(scaleDef.m_nId) && scaleDef.m_nModel == SlpScaleModel.MSCU12G) {
					m_aScales.Add(scaleDef);
				}
			}

		}

		/// <summary>
		/// Asks the server to assign preset nKeyboardId to the scale for machine nMachineId; 0 is
		/// what the no-assignment entry and DoDelete pass. A locked scale or any other error shows
		/// a message and returns false without changing local state. On success, the scale's preset
		/// id is set, the scale list is reloaded and the list's status column is refreshed.
		/// </summary>
		private bool AssignKeyboardToScale(SlpScaleDef scaleDef, int nKeyboardId, int nMachineId) {

			int nLockedId;

			SlpErrCode nResult = m_SlpClient.AssignKeyboardToScale(scaleDef.m_nId, nMachineId, nKeyboardId, true, out nLockedId);

			if(nResult == SlpErrCode.ERR_SCALE_LOCKED) {
				MessageBox.Show(ResourceManage.GetString("MsgKbdScalesLocked"), SlpApp.theApp.sSoftName);
				return false;
			}

			if(nResult != SlpErrCode.ERR_SUCCESS) {
				SlpClient.m_EventLog.LogError(nResult);
				MessageBox.Show(ResourceManage.GetString("MsgServerError") + m_SlpClient.GetErrorMessage(nResult), SlpApp.theApp.sSoftName);
				return false;
			}

			scaleDef.m_nMemoPresetId = nKeyboardId;
			RefreshScaleSetup();
			selectionListKeyboards.RefreshItems();
			return true;
		}


		/// <summary>
		/// Rebuilds m_aKbdRows by country on every call. aStrings[0] gets the preset name;
		/// aStrings[1] reads in use when any scale in m_aScales holds this preset id, otherwise not
		/// assigned.
		/// </summary>
		public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag) {

			// Initialize Keyboard rows by country			
			InitKbdRowsByCountry();
			if (nIdx >= m_aKbdRows.Count) return(false);

			DataRow row = (DataRow)m_aKbdRows[nIdx];

			aStrings[0] = m_table.GetStringValue(row, 1);
			int nPresetId = m_table.GetNumericValue(row, 0);
			aStrings[1] = ResourceManage.GetString("TitleKbdNotAssigned");
			foreach (SlpScaleDef scaleDef in m_aScales) {
				if(scaleDef.m_nMemoPresetId == nPresetId) {
					aStrings[1] = ResourceManage.GetString("TitleInUse");
					break;
				}
			}

			return(true);
		}

		/// <summary>
		/// Finds the lowest free record number by walking all rows from 1 until a number is
		/// missing: records 1, 2, 4 give 3, and 1, 2, 3 give 4. This relies on the DbRowComparer
		/// order being ascending by record number. The country-filtered rows are then reloaded and
		/// the new row goes at their end.
		/// </summary>
		public bool DoAdd(ref int nIdx, ref bool bIsNew) {
			// get the next available record in here for the add
			InitKbdRows();
			long nNewRec = 1;
			nIdx = 0;

			foreach(DataRow row in m_aKbdRows) {		// find a hole for the record in the actual datatable

				if(m_table.GetRecordNo(row) != nNewRec)	break;

				nNewRec++;			

			}
		
			InitKbdRowsByCountry();
			nIdx = m_aKbdRows.Count;
			// A number past the table's maximum record number means no record can be added.
			if(nNewRec > m_table.MaxRecNo) {
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_EXCEED_MAX);
				return(false);
			}

			bIsNew      = true;
			m_bIsAddNew = true;

			// m_bIsAddNew must be set before ShowForm, which passes it to the editor and checks it
			// when deciding whether to save.
			return(ShowForm(null, nNewRec, nIdx));
		}

		public bool DoEdit(ref int nIdx, ref bool bIsNew) {
			// Rejects negative indexes and indexes beyond the current m_aKbdRows.
			if(nIdx < 0 || nIdx >= m_aKbdRows.Count) return(false);

			DataRow row = ((DataRow)m_aKbdRows[nIdx]);
			long nRecno = m_table.GetRecordNo(row);

			bIsNew      = false;
			m_bIsAddNew = false;
			
			return(ShowForm(row, nRecno, nIdx));
		}

		/// <summary>
		/// After confirmation, every scale using the preset is first reassigned to 0; if any
		/// reassignment fails, the delete stops with the row still present. Otherwise the row is
		/// removed from the table and from m_aKbdRows, and the record is logged and deleted.
		/// </summary>
		public bool DoDelete(int nIdx) {
			if(nIdx >= m_aKbdRows.Count) return(false);

			if(MessageBox.Show(ResourceManage.GetString("MsgAskDelKeyboard"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)	return(false);

			DataRow row = ((DataRow)m_aKbdRows[nIdx]);
			int nPresetId = m_table.GetNumericValue(row, 0);

			// If this keyboard used for any of the scale(s), scale keyboard should be changed.
			bool bIsChanged = false;
			for(int i = 0; i < m_aScales.Count; i++) {
				SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
				if(scale.m_nMemoPresetId == nPresetId) {
					if(AssignKeyboardToScale(scale, 0, 0)) {
						bIsChanged = true;
					} else {
						return false;
					}
				}
			}
			if(bIsChanged) RefreshScalePage();

			long lRecNo = m_table.GetRecordNo(row);
			m_dataTable.Rows.Remove(row);
			m_aKbdRows.RemoveAt(nIdx);

			// The single record is logged and deleted as a range whose start and end are both
			// lRecNo.
			m_SlpClient.LogDeletion(m_table, lRecNo, lRecNo);
			m_table.Delete(lRecNo, lRecNo);

			RefreshScalePage();
			return true;
		}

		/// <summary>
		/// Scales and filtered rows are loaded before InitScalePage builds one combo per scale from
		/// them.
		/// </summary>
		private void AssignKeyboards_Load(object sender, System.EventArgs e) {

			RefreshScaleSetup();

			InitKbdRowsByCountry();
			InitScalePage();

			selectionListKeyboards.RefreshItems();
			// Replaces the PRESET_MEMO id set in the designer with the table's own index.
			selectionListKeyboards.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionListKeyboards.m_SlpClient = m_SlpClient;
			selectionListKeyboards.RefeshBtEnable();

			//Display Database that client connect with.
			this.Text = this.Text + " - " + m_SlpClient.GetDBName;

		}

		/// <summary>
		/// Finds the combo's position in m_aScaleKbdCtrls to get its scale, then maps the selected
		/// item to a preset id: item 0 gives 0, and item k gives column 0 of m_aKbdRows[k-1]. An
		/// item with no matching row leaves -1, and nothing is sent. A failed assignment re-fills
		/// the combos so the stored selection is shown again.
		/// </summary>
		private void comboScaleKbd_SelectedIndexChanged(object sender, System.EventArgs e) {
			int i;
			ComboBoxEx comboBox = null;
			SlpScaleDef scaleDef = null;

			for(i = 0; i < m_aScaleKbdCtrls.Count; i++) {
				if(m_aScaleKbdCtrls[i] == sender) {
					if(i < m_aScales.Count) {
						comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
						scaleDef = (SlpScaleDef)m_aScales[i];
						break;
					}
				}
			}
			if(comboBox == null) return;

			int nSelectedIndex = comboBox.SelectedIndex;
			int nScaleKbdIndex = -1;
			if(nSelectedIndex == 0) {
				nScaleKbdIndex = 0;
			} else {
				int nItemIndex = 1;
				for(i = 0; i < m_aKbdRows.Count; i++) {
					DataRow row = (DataRow)m_aKbdRows[i];
					if(nItemIndex == nSelectedIndex) {
						nScaleKbdIndex = m_table.GetNumericValue(row, 0);
						break;
					}
					nItemIndex++;
				}
			}
			if(nScaleKbdIndex >= 0 && !AssignKeyboardToScale(scaleDef, nScaleKbdIndex, 2)) RefreshScalePage();
		}

        /// <summary>
        /// Finds the scale whose control is sender and ignores senders not in m_aScaleKbdCtrls. It
        /// opens AssignMscuKeyboard on that scale with the shared m_aKbdRows and table, and
        /// re-fills the combos only if the dialog reports a change.
        /// </summary>
        private void buttonScaleKbd_Clicked(object sender, EventArgs e) {
            int i;
            SlpScaleDef scaleDef = null;

            // get scale setup
            for (i = 0; i < m_aScaleKbdCtrls.Count; i++) {
                if (m_aScaleKbdCtrls[i] == sender) {
                    if (i < m_aScales.Count) {
                        scaleDef = (SlpScaleDef)m_aScales[i];
                        break;
                    }
                }
            }

            if (scaleDef == null)
                return;

            AssignMscuKeyboard dlgAssignMscuKeyboard = new AssignMscuKeyboard();
            dlgAssignMscuKeyboard.m_ScaleDef = scaleDef;
            dlgAssignMscuKeyboard.m_aKbdRows = m_aKbdRows;
            dlgAssignMscuKeyboard.m_table = m_table;
            dlgAssignMscuKeyboard.m_SlpClient = m_SlpClient;
            dlgAssignMscuKeyboard.ShowDialog();
            if (dlgAssignMscuKeyboard.m_bIsModified)
                RefreshScalePage();
        }

		/// <summary>
		/// m_bIsClosing makes this clean-up, which clears the client's PluSummary, run only once
		/// even if FormClosing is raised again.
		/// </summary>
		private void AssignMemoPresets_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_bIsClosing == true)
				return;	// No action more.
			m_bIsClosing = true;

			m_SlpClient.PluSummary = null;
		}

		/// <summary>
		/// Gives the preset list keyboard focus once the form is first displayed.
		/// </summary>
		private void AssignMemoPresets_Shown(object sender, EventArgs e)
		{
			//Set Focus
			selectionListKeyboards.Focus();
		}
	}
}

/*
 * Shows the memo preset rows of m_dataTable in a selection list for adding, editing and deleting,
 * and on a second tab offers one combo box per scale to assign a preset to that scale. The caller
 * sets m_SlpClient, m_table and m_dataTable before the form loads. Load reads the filtered scales,
 * builds the sorted row cache m_aKbdRows, then builds the scale rows. Add and edit open
 * EditWMAIMemoPresets as an MDI child and wait for it to close before saving, logging and sending
 * the record to the scales. The combo at a given index in m_aScaleKbdCtrls belongs to the scale at
 * the same index in m_aScales.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Selection list of memo presets and their assignment to scales.
	/// </summary>
	public class AssignWMAIMemoPresets : FormEx
	{
		private System.ComponentModel.IContainer components;

		#region Private Members

		private SelectionListControl selectionListKeyboards;
		/// <summary>
		/// Non-deleted rows of m_dataTable, sorted by DbRowComparer and rebuilt by InitKbdRows; a
		/// selection list index is an index here, and combo item k maps to entry k-1.
		/// </summary>
		private System.Collections.ArrayList	m_aKbdRows			= new ArrayList();
		/// <summary>
		/// One combo per scale, filled by InitScalePage in the same order as m_aScales.
		/// </summary>
		private System.Collections.ArrayList	m_aScaleKbdCtrls	= new ArrayList();

		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelScale;
		private System.Windows.Forms.TabPage tabPageKeyboards;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelKeyboard;
		private System.Windows.Forms.Panel		panelScaleList;
		private System.Windows.Forms.TabPage	tabPageScales;
		private Teltavik.Slp.UI.WinControls.TabEx tabControl1;

		#endregion

		#region Public Members

		public SlpClient				m_SlpClient;

		public SlpPresetKeySetup		m_PresetKeySettings;
		public SlpDbTable				m_table;
		public System.Data.DataTable	m_dataTable;

		public ArrayList				m_aScales	= new ArrayList();
		/// <summary>
		/// Set by DoAdd and DoEdit, then read by ShowForm, which passes it to the dialog and uses
		/// it to decide whether to save.
		/// </summary>
		private bool					m_bIsAddNew = false;

		#endregion

		#region Constructor, dispose

		public AssignWMAIMemoPresets()
		{
			this.InitializeComponent();
			
			// Change control texts to current culture
			ResourceManage.ChangeControlText(Controls);

			// Add columns
			selectionListKeyboards.m_aColumns.Add( new SelectionListCtrlColumn (50, ResourceManage.GetString("TitleName")));
			selectionListKeyboards.m_aColumns.Add( new SelectionListCtrlColumn (24, ResourceManage.GetString("TitleStatus")));

			// Set delegates
			selectionListKeyboards.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
			selectionListKeyboards.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
			selectionListKeyboards.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
			selectionListKeyboards.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);
		}

		#endregion

		#region Delegates for selection list

		/// <summary>
		/// Rebuilds the row cache on every call and returns false once nIdx is past its end. Column
		/// 0 is the name from field 1. Column 1 reads in use when any listed scale has this row's
		/// field 0 as its memo preset id, and not assigned otherwise.
		/// </summary>
		public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			// Init row array
			this.InitKbdRows();
			if ( nIdx >= m_aKbdRows.Count)
			{
				return (false);
			}
			DataRow rowKbd = (DataRow)m_aKbdRows[nIdx];
			aStrings[0] = m_table.GetStringValue(rowKbd, 1);
			// Check in use
			int	nPresetId = m_table.GetNumericValue(rowKbd, 0);
			aStrings[1] = ResourceManage.GetString("TitleKbdNotAssigned");
			foreach (SlpScaleDef scale in m_aScales)
			{
				if ( scale.m_nMemoPresetId == nPresetId)
				{
					aStrings[1] = ResourceManage.GetString("TitleInUse");
					break;
				}
			}
			return (true);
		}
		
		/// <summary>
		/// The scan stops at the first row whose record number differs from the running counter, so
		/// records 1,2,4 give 3 and records 1,2,3 give 4. The new row's index is always the end of
		/// the list.
		/// </summary>
		public bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			// Init row array
			this.InitKbdRows();
			// Find next row number
			long nRowNo = 1;
			nIdx = 0;
			foreach ( DataRow row in m_aKbdRows)
			{
				if ( m_table.GetRecordNo(row) != nRowNo)
				{
					break;
				}
				nRowNo++;
			}
			// Find place for the new row
			this.InitKbdRows();
			nIdx = m_aKbdRows.Count;
			// A free number above the table's MaxRecNo means no record can be added.
			if ( nRowNo > m_table.MaxRecNo)
			{
				ClientUtils.ShowErrorMessage (SlpErrCode.ERR_DB_NOMORE_RECORDS);
				return (false);
			}
			bIsNew = true;
			m_bIsAddNew = true;
			return (this.ShowForm(null, nRowNo, nIdx));
		}
		
		/// <summary>
		/// Edits use the row's own record number; out-of-range indexes are rejected.
		/// </summary>
		public bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if ( nIdx < 0 || nIdx >= m_aKbdRows.Count)
			{
				return (false);
			}
			DataRow row = (DataRow)m_aKbdRows[nIdx];
			long nRecordNo = m_table.GetRecordNo(row);
			bIsNew = false;
			m_bIsAddNew = false;
			return (this.ShowForm(row, nRecordNo, nIdx));
		}

		/// <summary>
		/// After confirmation, first clears the preset from every scale that uses it. If any
		/// unassignment fails, it returns at once and the row stays. Only then is the row removed
		/// from the table and the cache, logged, and deleted by record number.
		/// </summary>
		public bool DoDelete(int nIdx)
		{
			if ( nIdx >= m_aKbdRows.Count)
			{
				return (false);
			}
			if ( MessageBox.Show (ResourceManage.GetString ("MsgAskDelKeyboard"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return (false);
			}
			DataRow row = (DataRow)m_aKbdRows[nIdx];
			int nPresetId = m_table.GetNumericValue(row, 0);
			bool bUnassigned = false;
			for ( int i = 0; i < m_aScales.Count; i++)
			{
				SlpScaleDef scaleDef = (SlpScaleDef)m_aScales[i];
				if ( scaleDef.m_nMemoPresetId == nPresetId)
				{
					m_SlpClient.DeleteOnScale (SlpDataTableId.TBL_MEMOPRESETKEYS, nPresetId);
					if ( ! this.AssignKeyboardToScale (scaleDef, 0, 0))
					{
						return (false);
					}
					bUnassigned = true;
				}
			}
			if ( bUnassigned)
			{
				this.RefreshScalePage();
			}
			long nRecordNo = m_table.GetRecordNo(row);
			m_dataTable.Rows.Remove(row);
			m_aKbdRows.RemoveAt(nIdx);
			m_SlpClient.LogDeletion (m_table, nRecordNo, nRecordNo);
			m_table.Delete (nRecordNo, nRecordNo);
			this.RefreshScalePage();
			return (true);
		}

		#endregion

		#region Show Form

		/// <summary>
		/// The dialog edits a fresh row from NewRow, filled with defaults or copied from the
		/// original, so a cancelled dialog leaves the stored row unchanged.
		/// </summary>
		public bool ShowForm (DataRow row, long nRecNo, int nIdx)
		{
			// Create a new dialog
			EditWMAIMemoPresets dlg = new EditWMAIMemoPresets();
			DataRow dataRow = m_dataTable.NewRow();
			if ( row == null)
			{
				m_table.SetDefaults(dataRow, nRecNo);
			}
			else
			{
				m_table.CopyRowValues (dataRow, row);
			}
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_dataRowKeyboard = dataRow;
			dlg.m_tableKeyboard = m_table;
			dlg.m_dataTableKeyboard = m_dataTable;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			dlg.MdiParent = this.MdiParent;
			IParentForm parent = (IParentForm)this.MdiParent;
			if ( parent == null )
			{
				ClientUtils.ShowErrorMessage (SlpErrCode.ERR_UNEXPECTED_FATAL);
				return (false);
			}
			parent.ShowNextForm(dlg);
			// The dialog is an MDI child rather than modal, so this loop polls IsFormClosed and
			// pumps messages every 2 ms until the dialog closes.
			while ( ! dlg.IsFormClosed)
			{
				System.Threading.Thread.Sleep(2);
				Application.DoEvents();
			}
			if ( dlg.DialogResult != DialogResult.OK)
			{
				return (false);
			}
			// When updates to this table are not supported, an accepted edit returns true without
			// writing anything, while an add still goes through.
			if ( ! m_SlpClient.IsDataUpdateSupported (SlpDataTableId.TBL_MEMOPRESETKEYS) && ! m_bIsAddNew )
			{
				return (true);
			}
			// A new row is added to the table and placed at nIdx in the cache; an edited row gets
			// the dialog's values copied back.
			if ( row == null)
			{
				// Row was added
				m_SlpClient.LogAddition (m_table, nRecNo);
				m_dataTable.Rows.Add (dataRow);

				// Add the row to the arraylist
				if (nIdx < m_aKbdRows.Count)
				{
					m_aKbdRows.Insert(nIdx, dataRow);
				}
				else
				{
					m_aKbdRows.Add(dataRow);
				}
			}
			else
			{
				// Row was edited
				m_SlpClient.LogUpdate (m_table, nRecNo);
				m_table.CopyRowValues (row, dataRow);
			}
			// Update database
			m_table.Update(m_dataTable);
			// Send to scales
			m_SlpClient.DeleteOnScale ((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			// The record is deleted on the scales before it is sent again, so the scales get the
			// new values in place of the old ones.
			m_SlpClient.SendToScale ((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			this.RefreshScalePage();
			
			// Set by the dialog; stepping back to the parent's previous form lets the user go
			// straight on to the next entry.
			if( dlg.bIsCancel)
			{
				// keep going back to the previous form to create fluency of assignig new memo content
				parent.ReturnForm(); 
			}
			return (true);
		}
		#endregion

		#region Events

		/// <summary>
		/// The order matters: scales and rows must be loaded before InitScalePage builds the combos
		/// from both.
		/// </summary>
		private void AssignWMAIMemoPresets_Load(object sender, EventArgs e)
		{
			// Read scales
			this.RefreshScaleSetup();
			// Read keyboards
			this.InitKbdRows();
			// Init scale page
			this.InitScalePage();

			// Init list
			selectionListKeyboards.RefreshItems();
			selectionListKeyboards.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionListKeyboards.m_SlpClient = m_SlpClient;
			
			selectionListKeyboards.RefeshBtEnable ();

			Text += " - " + m_SlpClient.GetDBName;
		}
		
		/// <summary>
		/// Places each scale below the header in steps of header height plus 5; with height 22 at Y
		/// 5, rows sit at Y 32, 59 and so on. Labels take the Scale column's X, and combos take the
		/// Keyboard column's X and width. Combos are disabled when this table cannot be updated.
		/// </summary>
		private void InitScalePage()
		{
			int nHeight = this.labelScale.Size.Height + 5;
			int nY = this.labelScale.Size.Height + 5 + this.labelScale.Location.Y;
			for ( int i = 0; i < m_aScales.Count; i++)
			{
				SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
				LabelTitleEx label = new LabelTitleEx();
				label.Location = new Point(this.labelScale.Location.X, nY);
				label.Size = this.labelScale.Size;
				label.Text = scale.m_sName;
				this.panelScaleList.Controls.Add(label);
				//
				ComboBoxEx comboKbd = new ComboBoxEx();
				comboKbd.Location = new Point(this.labelKeyboard.Location.X, nY);
				comboKbd.Size = this.labelKeyboard.Size;
				comboKbd.DropDownStyle = ComboBoxStyle.DropDownList;
				comboKbd.SelectedIndexChanged += new EventHandler(this.comboScaleKbd_SelectedIndexChanged);
				comboKbd.Enabled = m_SlpClient.IsDataUpdateSupported (SlpDataTableId.TBL_MEMOPRESETKEYS);
				SlpUtils.ModifyFonts (comboKbd);
				this.RefreshComboBox (comboKbd, scale);
				this.panelScaleList.Controls.Add(comboKbd);
				m_aScaleKbdCtrls.Add( comboKbd);
				//
				nY = nY + nHeight;
			}
		}

		private void RefreshComboBox (ComboBoxEx comboBox, SlpScaleDef scale)
		{
			// The handler is detached while rebuilding so that setting SelectedIndex does not
			// start an assignment.
			comboBox.SelectedIndexChanged -= new EventHandler(this.comboScaleKbd_SelectedIndexChanged);
			comboBox.Items.Clear();
			comboBox.Items.Add (ResourceManage.GetString ("TitleNoKbdAssigned"));
			comboBox.SelectedIndex = 0;
			int nIdx;
			int nIdx2 = 1;
			for ( nIdx = 0; nIdx < m_aKbdRows.Count; nIdx++)
			{
				DataRow row = (DataRow)m_aKbdRows[nIdx];
				comboBox.Items.Add (m_table.GetStringValue (row, 1));
				// Item 0 means no preset. If the scale's id matches no row, item 0 stays selected;
				// if it matches several, the last one wins.
				if ( scale.m_nMemoPresetId == m_table.GetNumericValue (row, 0))
				{
					comboBox.SelectedIndex = nIdx2;
				}
				nIdx2++;
			}
			comboBox.SelectedIndexChanged += new EventHandler(this.comboScaleKbd_SelectedIndexChanged);
		}

		/// <summary>
		/// Finds the scale by the sender's index in m_aScaleKbdCtrls. Item 0 maps to id 0, which
		/// unassigns, and item k maps to field 0 of row k-1. The id stays -1 for any other index,
		/// such as -1, and then nothing happens. A failed assignment refreshes the combos back to
		/// the stored assignments.
		/// </summary>
		private void comboScaleKbd_SelectedIndexChanged (object sender, EventArgs e)
		{
			int nIdx;
			ComboBoxEx comboBox = null;
			SlpScaleDef scale = null;
			for ( nIdx = 0; nIdx < m_aScaleKbdCtrls.Count; nIdx++)
			{
				if ( m_aScaleKbdCtrls[nIdx] == sender && nIdx < m_aScales.Count)
				{
					comboBox = (ComboBoxEx)m_aScaleKbdCtrls[nIdx];
					scale = (SlpScaleDef)m_aScales[nIdx];
					break;
				}
			}
			if ( comboBox == null)
			{
				return;
			}
			int nItem = comboBox.SelectedIndex;
			int nPresetId = -1;
			if ( nItem == 0)
			{
				nPresetId = 0;
			}
			else
			{
				int nIdx2 = 1;
				for ( nIdx = 0; nIdx < m_aKbdRows.Count; nIdx++)
				{
					DataRow row = (DataRow)m_aKbdRows[nIdx];
					if ( nIdx2 == nItem)
					{
						nPresetId = m_table.GetNumericValue (row, 0);
						break;
					}
					nIdx2++;
				}
			}
			if ( nPresetId >= 0 && ! this.AssignKeyboardToScale (scale, nPresetId, 2))
			{
				this.RefreshScalePage();
			}
		}

		/// <summary>
		/// For a nonzero id, deletes that preset on the scales before assigning it. On success,
		/// stores the id on the scale object, then reloads m_aScales from setup and refreshes the
		/// list status column. On a locked scale or any other error code, it shows a message and
		/// returns false.
		/// </summary>
		private bool AssignKeyboardToScale(SlpScaleDef scaleDef, int nKeyboardId, int nMachineId)
		{
			if ( nKeyboardId != 0)
			{
				m_SlpClient.DeleteOnScale ((SlpDataTableId)m_table.m_nTableIdx, nKeyboardId);
			}
			int nResult;
			SlpErrCode eAssignResult = m_SlpClient.AssignKeyboardToScale (scaleDef.m_nId, nMachineId, nKeyboardId, true, out nResult);
			if (eAssignResult == SlpErrCode.ERR_MEMOPRESETTED_SCALE_LOCKED )
			{
				MessageBox.Show (ResourceManage.GetString ("MsgKbdScalesLocked"), SlpApp.theApp.sSoftName);
				return (false);
			}
			else if ( eAssignResult != SlpErrCode.ERR_SUCCESS )
			{
				SlpClient.m_EventLog.LogError (eAssignResult);
				MessageBox.Show (ResourceManage.GetString ("MsgServerError") + m_SlpClient.GetErrorMessage (eAssignResult), SlpApp.theApp.sSoftName);
				return (false);
			}
			scaleDef.m_nMemoPresetId = nKeyboardId;
			this.RefreshScaleSetup();
			selectionListKeyboards.RefreshItems();
			return (true);
		}

		/// <summary>
		/// The bounds check covers m_aScales being reloaded with a different count than the combos
		/// built at load.
		/// </summary>
		private void RefreshScalePage()
		{
			int nIdx;
			for ( nIdx = 0; nIdx < m_aScales.Count; nIdx++)
			{
				if ( nIdx < m_aScaleKbdCtrls.Count && m_aScaleKbdCtrls[nIdx] is ComboBoxEx )
				{
					ComboBoxEx comboBox = (ComboBoxEx)m_aScaleKbdCtrls[nIdx];
					SlpScaleDef scale = (SlpScaleDef)m_aScales[nIdx];
					this.RefreshComboBox (comboBox, scale);
				}
			}
		}
		
		/// <summary>
		/// Keeps only scales that are assigned to the current database and whose model is
		/// SCALE_DAIICHI_MS or SCALE_UNIFIED, in setup order.
		/// </summary>
		private void RefreshScaleSetup()
		{
			object setup;
			m_SlpClient.GetSetupObject(SlpSetupType.SETUP_SCALES, false, out setup);
			SlpScaleSettings settings = (SlpScaleSettings)setup;
			m_aScales.Clear();
			foreach ( SlpScaleDef scale in settings.m_aScaleDefs)
			{
				if ( ! m_SlpClient.IsScaleAssignedToDb (scale.m_nId) )
				{
					continue;
				}
				if ( scale.m_nModel!=SlpScaleModel.SCALE_DAIICHI_MS && scale.m_nModel!=SlpScaleModel.SCALE_UNIFIED)
				{
					continue;
				}
				m_aScales.Add(scale);
			}
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Rows in the Deleted state are skipped so that pending deletions never appear in the list
		/// or in the combos.
		/// </summary>
		private void InitKbdRows()
		{
			m_aKbdRows.Clear();
			foreach ( DataRow row in m_dataTable.Rows)
			{
				if ( row.RowState != DataRowState.Deleted)
				{
					m_aKbdRows.Add(row);
				}
			}
			m_aKbdRows.Sort (new DbRowComparer (m_table));
		}
		
		#endregion

		#region Overrides
		
		/// <summary>
		/// The flag makes the closing work run only once, even if FormClosing is raised again.
		/// </summary>
		private void AssignWMAIMemoPresets_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ( m_bIsClosing)
			{
				return;
			}
			m_bIsClosing = true;
			m_SlpClient.PluSummary = null;
		}
		
		private void AssignWMAIMemoPresets_Shown(object sender, EventArgs e)
		{
			selectionListKeyboards.Focus();
		}
		
		/// <summary>
		/// Disposes the designer container along with the form.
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

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignWMAIMemoPresets));
			this.selectionListKeyboards = new SelectionListControl ();
			this.labelScale = new LabelTitleEx ();
			this.tabPageKeyboards = new System.Windows.Forms.TabPage ();
			this.labelKeyboard = new LabelTitleEx ();
			this.panelScaleList = new System.Windows.Forms.Panel ();
			this.tabPageScales = new System.Windows.Forms.TabPage ();
			this.tabControl1 = new TabEx ();
			this.tabPageKeyboards.SuspendLayout ();
			this.panelScaleList.SuspendLayout ();
			this.tabPageScales.SuspendLayout ();
			this.tabControl1.SuspendLayout ();
			this.SuspendLayout ();
			//
			// selectionListKeyboards
			//
			this.selectionListKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionListKeyboards.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.TBL_WMAIMEMOPRESETS;
			this.selectionListKeyboards.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.selectionListKeyboards.Location = new System.Drawing.Point (4, 6);
			this.selectionListKeyboards.Size = new System.Drawing.Size (720, 646);
			this.selectionListKeyboards.Name = "selectionListKeyboards";
			this.selectionListKeyboards.TabIndex = 0;
			//
			// labelScale
			//
			this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelScale.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelScale.Text = "Scale";
			this.labelScale.Location = new System.Drawing.Point (8, 5);
			this.labelScale.Size = new System.Drawing.Size (270, 22);
			this.labelScale.Name = "labelScale";
			this.labelScale.TabIndex = 0;
			//
			// tabPageKeyboards
			//
			this.tabPageKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageKeyboards.Controls.Add (this.selectionListKeyboards);
			this.tabPageKeyboards.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.tabPageKeyboards.Location = new System.Drawing.Point (4, 20);
			this.tabPageKeyboards.Name = "tabPageKeyboards";
			this.tabPageKeyboards.Size = new System.Drawing.Size (724, 661);
			this.tabPageKeyboards.TabIndex = 0;
			this.tabPageKeyboards.Text = "Memo Presets";
			//
			// labelKeyboard
			//
			this.labelKeyboard.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelKeyboard.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelKeyboard.Text = "Keyboard";
			this.labelKeyboard.Location = new System.Drawing.Point (280, 5);
			this.labelKeyboard.Size = new System.Drawing.Size (175, 22);
			this.labelKeyboard.Name = "labelKeyboard";
			this.labelKeyboard.TabIndex = 0;
			//
			// panelScaleList
			//
			this.panelScaleList.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panelScaleList.AutoScroll = true;
			this.panelScaleList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelScaleList.Controls.Add (this.labelScale);
			this.panelScaleList.Controls.Add (this.labelKeyboard);
			this.panelScaleList.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.panelScaleList.Location = new System.Drawing.Point (12, 12);
			this.panelScaleList.Size = new System.Drawing.Size (168, 52);
			this.panelScaleList.Name = "panelScaleList";
			this.panelScaleList.TabIndex = 0;
			//
			// tabPageScales
			//
			this.tabPageScales.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageScales.Controls.Add (this.panelScaleList);
			this.tabPageScales.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.tabPageScales.Location = new System.Drawing.Point (4, 21);
			this.tabPageScales.Name = "tabPageScales";
			this.tabPageScales.Size = new System.Drawing.Size (192, 75);
			this.tabPageScales.TabIndex = 1;
			this.tabPageScales.Text = "Assign to Scales";
			//
			// tabControl1
			//
			this.tabControl1.Controls.Add (this.tabPageKeyboards);
			this.tabControl1.Controls.Add (this.tabPageScales);
			this.tabControl1.Font = new System.Drawing.Font ("Tahoma", 9F);
			this.tabControl1.ItemSize = new System.Drawing.Size (0, 16);
			this.tabControl1.Location = new System.Drawing.Point (8, 5);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size (732, 685);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.TabIndex = 2;
			//
			// AssignWMAIMemoPresets
			//
			this.ClientSize = new System.Drawing.Size (749, 692);
			this.Controls.Add (this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.Name = "AssignWMAIMemoPresets";
			this.Text = "AssignWMAIMemoPresets";
			this.Load += new System.EventHandler (this.AssignWMAIMemoPresets_Load);
			this.Shown += new System.EventHandler (this.AssignWMAIMemoPresets_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.AssignWMAIMemoPresets_FormClosing);
			this.tabPageKeyboards.ResumeLayout (false);
			this.panelScaleList.ResumeLayout (false);
			this.tabPageScales.ResumeLayout (false);
			this.tabControl1.ResumeLayout (false);
			this.ResumeLayout (false);
		}
		#endregion
	}
}

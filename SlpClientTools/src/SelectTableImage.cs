/*
 * A dialog that lists the image records of one SlpDbTable as thumbnails and lets the user add,
 * edit, delete or bulk-load images, or, in select mode, only pick one. The caller sets
 * m_SlpClient, m_table, m_dataTable and m_bSelectMode before the form loads. Load copies the
 * non-deleted rows into m_aRows sorted by record number, and ShowImage rebuilds the list view from
 * m_aRows; handlers use list view item indexes directly as m_aRows indexes. Each change updates
 * m_dataTable and the database through m_table, is logged through m_SlpClient, and is sent to (or
 * deleted from) enabled scales whose model matches the table: SLP_DA for NORMAL_IMAGE, SLP_UF for
 * SR_IMAGE. The Left/Right key handlers use the per-row item count from RefreshImgList to move
 * focus across row ends.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using KeySize = Teltavik.Slp.SlpApp.KeySize;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectTableImage.
	/// </summary>
	public class SelectTableImage : FormEx
	{
		/// <summary>
		/// Client used to log changes, check whether updates are supported, read scale status and
		/// send or delete records on scales; it must be set before the form loads.
		/// </summary>
		public SlpClient m_SlpClient;

		/// <summary>
		/// Table wrapper that supplies record numbers, defaults, row copies, field access, Update
		/// and Delete; its m_nTableIdx selects the NORMAL_IMAGE or SR_IMAGE rules used throughout
		/// the form.
		/// </summary>
		public SlpDbTable m_table;
		/// <summary>
		/// Rows read at load time; new rows are created from and added to this table, and it is
		/// what m_table.Update writes back.
		/// </summary>
		public DataTable m_dataTable;
		public int m_nInitValue;
		public long m_nSelectRecNo = 1;

		/// <summary>
		/// When true, the edit buttons are hidden, the Select button takes their place and a
		/// double-click selects instead of editing.
		/// </summary>
		public bool m_bSelectMode;

		/// <summary>
		/// Set to true before an add and false before an edit, then passed to EditImage; ShowDialog
		/// also uses it to let adds go through when updates are not supported. The click handlers
		/// pass it by ref, so after ShowDialog it holds whether a row was inserted.
		/// </summary>
		private bool m_bIsAddNew;

		/// <summary>
		/// Number of items on one visual row of the list view; -1 means not yet computed, and
		/// RefreshImgList sets it to at least 1.
		/// </summary>
		private int m_nColumnItem = -1;
		/// <summary>
		/// Focused index captured on KeyDown of Left or Right and compared on KeyUp, to tell
		/// whether the list view itself moved the focus.
		/// </summary>
		private int nChangeBeforeListViewIdx;

		/// <summary>
		/// Non-deleted rows kept in ascending record number order; the free-number searches and the
		/// insert position logic depend on that order.
		/// </summary>
		private System.Collections.ArrayList m_aRows = new System.Collections.ArrayList();

		private ListViewEx listViewImage;
		private System.Windows.Forms.ImageList imageList;
		private ButtonEx buttonAdd;
		private ButtonEx buttonEdit;
		private ButtonEx buttonDelete;
		private System.Windows.Forms.Panel panelSelection;
		private ButtonEx buttonSelect;

		private System.ComponentModel.IContainer components;
		private ButtonEx buttonBulkLoad;

		/// <summary>
		/// Constructor
		/// </summary>
		public SelectTableImage()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it walks the controls that method creates.
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				if (components != null) {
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableImage));
			this.listViewImage = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panelSelection = new System.Windows.Forms.Panel();
			this.buttonBulkLoad = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panelSelection.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewImage
			// 
			this.listViewImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listViewImage.HideSelection = false;
			this.listViewImage.LargeImageList = this.imageList;
			this.listViewImage.Location = new System.Drawing.Point(8, 40);
			this.listViewImage.Name = "listViewImage";
			this.listViewImage.ShowItemToolTips = true;
			this.listViewImage.Size = new System.Drawing.Size(728, 616);
			this.listViewImage.TabIndex = 5;
			this.listViewImage.UseCompatibleStateImageBehavior = false;
			this.listViewImage.DoubleClick += new System.EventHandler(this.listViewImage_DoubleClick);
			this.listViewImage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewImage_KeyDown);
			this.listViewImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listViewImage_KeyUp);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(64, 48);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackImage = null;
			this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
			this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAdd.Location = new System.Drawing.Point(8, 5);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(62, 30);
			this.buttonAdd.TabIndex = 0;
			this.buttonAdd.Text = "Apply";
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackImage = null;
			this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Details;
			this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
			this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonEdit.Location = new System.Drawing.Point(76, 5);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(62, 30);
			this.buttonEdit.TabIndex = 1;
			this.buttonEdit.Text = "Apply";
			this.buttonEdit.UseVisualStyleBackColor = false;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackImage = null;
			this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Del;
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDelete.Location = new System.Drawing.Point(144, 5);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(62, 30);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "Apply";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// panelSelection
			// 
			this.panelSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelSelection.Controls.Add(this.buttonBulkLoad);
			this.panelSelection.Controls.Add(this.buttonSelect);
			this.panelSelection.Controls.Add(this.listViewImage);
			this.panelSelection.Controls.Add(this.buttonAdd);
			this.panelSelection.Controls.Add(this.buttonEdit);
			this.panelSelection.Controls.Add(this.buttonDelete);
			this.panelSelection.Location = new System.Drawing.Point(0, 0);
			this.panelSelection.Name = "panelSelection";
			this.panelSelection.Size = new System.Drawing.Size(748, 673);
			this.panelSelection.TabIndex = 0;
			// 
			// buttonBulkLoad
			// 
			this.buttonBulkLoad.BackImage = null;
			this.buttonBulkLoad.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.GoFolder | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.GoTo) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Attach) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok)));
			this.buttonBulkLoad.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBulkLoad.Image = ((System.Drawing.Image)(resources.GetObject("buttonBulkLoad.Image")));
			this.buttonBulkLoad.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonBulkLoad.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBulkLoad.Location = new System.Drawing.Point(212, 5);
			this.buttonBulkLoad.Name = "buttonBulkLoad";
			this.buttonBulkLoad.Size = new System.Drawing.Size(62, 30);
			this.buttonBulkLoad.TabIndex = 3;
			this.buttonBulkLoad.Text = "Bulk Load";
			this.buttonBulkLoad.UseVisualStyleBackColor = false;
			this.buttonBulkLoad.Click += new System.EventHandler(this.buttonBulkLoad_Click);
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Search) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Attach)));
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(280, 5);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 4;
			this.buttonSelect.Text = "Apply";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// SelectTableImage
			// 
			this.ClientSize = new System.Drawing.Size(739, 656);
			this.Controls.Add(this.panelSelection);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(755, 695);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(755, 695);
			this.Name = "SelectTableImage";
			this.ShowInTaskbar = false;
			this.Text = "Images";
			this.Load += new System.EventHandler(this.SelectTableImage_Load);
			this.Shown += new System.EventHandler(this.SelectTableImage_Shown);
			this.panelSelection.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Returns the record number of the first selected item's row, or 0 when the list is empty
		/// or nothing is selected.
		/// </summary>
		public long GetSelectedRecNo()
		{
			if (listViewImage.Items.Count == 0 || listViewImage.SelectedItems == null || listViewImage.SelectedItems.Count == 0) {
				return 0;
			}

			DataRow row = (DataRow) m_aRows[listViewImage.SelectedItems[0].Index];
			return m_table.GetRecordNo(row);
		}

		/// <summary>
		/// Handler attached to each EditImage dialog; it only casts the sender.
		/// </summary>
		private void EditImage_FormClosed(object sender, EventArgs e) {
			EditImage form = (EditImage)sender;
		}

		/// <summary>
		/// Show data editing dialog box
		/// </summary>
		/// <param name="nRecNo">Record number to edit</param>
		/// <param name="bIsNew">true=Additional mode</param>
		/// <returns>true=OK, false=Cancel</returns>
		public bool ShowDialog(DataRow row, long nRecNo, string sFileName, KeySize keySize, ref int nIdx, ref bool bIsNew)
		{
			// Stays -1 for a new record; for an edit it holds the record number before editing, so
			// a change to another existing number can be detected below.
			long nOrgRecNo = -1;

			EditImage edit = new EditImage();

			edit.m_sFileName = sFileName;
			edit.m_KeySize = keySize;
			// The editor works on a detached copy made with NewRow, so Cancel leaves m_dataTable
			// and the listed row unchanged.
			DataRow newRow = m_dataTable.NewRow();
			if (row == null) {
				m_table.SetDefaults(newRow, nRecNo);
			}
			else {
				m_table.CopyRowValues(newRow, row);
				nOrgRecNo = m_table.GetRecordNo(row);
			}
			edit.m_dataRow = newRow;
			edit.m_tableImage = m_table;
			edit.m_SlpClient = m_SlpClient;
			edit.m_bIsAddNew = m_bIsAddNew;
			edit.bIsCancel = false;

			// The editor shares this form's MDI parent; a null parent casts to null and the editor
			// is then shown modally.
			edit.MdiParent = this.MdiParent;
			edit.FormClosed += new FormClosedEventHandler(this.EditImage_FormClosed);
			IParentForm parent = (IParentForm)this.MdiParent;
			if (parent == null) {
				if (edit.ShowDialog() != DialogResult.OK) {
					return false;
				}
			}
			else {
				parent.ShowNextForm(edit);
				// Polls every 2 ms while pumping messages, so this method blocks until the MDI
				// child editor closes while the rest of the UI stays responsive.
				while (edit.IsFormClosed == false) {
					System.Threading.Thread.Sleep(2);
					Application.DoEvents();
				}
				if (edit.DialogResult != DialogResult.OK) {
					return false;
				}
			}

			// When the client reports no update support for this table, only adds continue; an
			// edit that closed with OK returns false here and nothing is saved.
			if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE) {
				if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NORMAL_IMAGE) && m_bIsAddNew != true) {
					return false;
				}
			}
			else if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
				if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SR_IMAGE) && m_bIsAddNew != true) {
					return false;
				}
			}

			DataRow rowNow;
			bool bIsFind = false;
			// The record number is read from the edited copy, because the user may have changed it
			// in the editor.
			long nFileRecNo = m_table.GetRecordNo(newRow);
			int i;
			// Scans the sorted rows for the edited number: the first larger number gives the
			// insert position, an equal number means overwrite. Example: rows 1, 2, 5 and number 3
			// insert at index 2, so nIdx is 2.
			for (i=0; i<m_aRows.Count && !bIsFind; i++) {
				rowNow = (DataRow)m_aRows[i];
				if (nFileRecNo < m_table.GetRecordNo(rowNow)) {
					m_SlpClient.LogAddition(m_table, nFileRecNo);
					m_dataTable.Rows.Add(newRow);
					m_aRows.Insert(i, newRow);
					bIsFind = true;
					bIsNew = true;
					nIdx = i;
				}
				else if (nFileRecNo == m_table.GetRecordNo(rowNow)) {
					// The confirmation appears only when the number collides with a different
					// record; editing a record without changing its number overwrites without
					// asking. Cancel returns false before anything is written.
					if (nFileRecNo != nOrgRecNo) {
						if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK) {
							return false;
						}
					}
					m_SlpClient.LogUpdate(m_table, nFileRecNo);
					// The existing row receives the edited values; newRow itself is not added to
					// the table in this case.
					m_table.CopyRowValues(rowNow, newRow);
					bIsFind = true;
					bIsNew = false;
					nIdx = i;
				}
			}
			// The number is larger than every listed one, or the list is empty, so the row is
			// appended at the end.
			if (bIsFind == false) {
				m_SlpClient.LogAddition(m_table, nFileRecNo);
				m_dataTable.Rows.Add(newRow);
				m_aRows.Add(newRow);
				bIsNew = true;
				nIdx = m_aRows.Count - 1;
			}

			// Writes the whole data table back to the database before sending to scales.
			m_table.Update(m_dataTable);


			// Collects enabled scales whose model matches this table; for any other table id the
			// list stays empty and nothing is sent.
			SlpArrayList list = null;
			m_SlpClient.GetScaleStatusList(out list);
			ArrayList sendScales = new ArrayList();
			foreach (SlpScaleSts sc in list) {
				if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE) {
					if (sc.m_bIsEnabled && sc.m_nModel == SlpScaleModel.SLP_DA) {
						sendScales.Add(sc.m_nId);
					}
				}
				else if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
					if (sc.m_bIsEnabled && sc.m_nModel == SlpScaleModel.SLP_UF) {
						sendScales.Add(sc.m_nId);
					}
				}
			}
			if (sendScales.Count > 0) {
				int nRetVal = 0;
				// Sends just the one record, as the range from nFileRecNo to nFileRecNo.
				m_SlpClient.SendToScale(sendScales, (SlpDataTableId)m_table.m_nTableIdx, nFileRecNo, nFileRecNo, out nRetVal);
			}
			return true;
		}

		/// <summary>
		/// This is a search for the index of the memory that you are editing.
		/// </summary>
		/// <param name="nRecNo">Record number to edit</param>
		/// <returns>Index(When there is no data, output 0) </returns>
		public int GetCurrentIndex(long nRecNo)
		{
			// Linear search; returns 0 when the record is not found, which is also the index of
			// the first row.
			for (int i=0; i<m_aRows.Count; i++) {
				DataRow row = (DataRow)m_aRows[i];
				if (nRecNo == m_table.GetRecordNo(row)) {
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Add row
		/// </summary>
		/// <returns>true=data changed, false=no data change</returns>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			// Finds the lowest free record number by counting up while the sorted rows match 1, 2,
			// 3 and so on. Example: rows 1, 2, 4 give 3; rows 1, 2, 3 give 4.
			long nRecNo = 1;
			foreach (DataRow row in m_aRows) {
				if (m_table.GetRecordNo(row) != nRecNo) {
					break;
				}
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo) {
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_TABLE_FULL);
				return false;
			}

			OpenFileDialog od = new OpenFileDialog();
			if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE)
				od.Filter = ResourceManage.GetString("TitleSrImageFilter");
			else
				od.Filter = ResourceManage.GetString("TitleUni7ImageFilter");
			if (od.ShowDialog() != DialogResult.OK) {
				return false;
			}

			// Placeholder only; CheckImage always assigns the key size through its out parameter.
			KeySize kSize = KeySize.KEY_SMALL;
			if (CheckImage(od.FileName, out kSize, true) == false) {
				return false;
			}

			m_bIsAddNew = true;
			bool bRet = ShowDialog(null, nRecNo, od.FileName, kSize, ref nIdx, ref bIsNew);
			return bRet;
		}

		/// <summary>
		/// Data editing
		/// </summary>
		/// <returns>true=data changed, false=no data change</returns>
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			// Rejects an index outside m_aRows before it is used to read a row.
			if (nIdx < 0 || nIdx >= m_aRows.Count) {
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			long nRecNo = m_table.GetRecordNo(row);
			m_bIsAddNew = false;
			// No file name and a default key size are passed because an edit starts from the row's
			// stored image.
			bool bRet = ShowDialog(row, nRecNo, "", KeySize.KEY_SMALL, ref nIdx, ref bIsNew);
			return bRet;
		}

		private bool DoDelete(int nIdx) 
		{
			// Only the upper bound is checked here; the callers check that nIdx is not negative.
			if (nIdx < m_aRows.Count) {
				DataRow row = (DataRow)m_aRows[nIdx];
				long nRecNo = m_table.GetRecordNo(row);

				// The row is removed from the DataTable and from m_aRows, and then deleted from
				// the database by record number.
				m_dataTable.Rows.Remove(row);
				m_aRows.RemoveAt(nIdx);

				m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
				m_table.Delete(nRecNo, nRecNo);

				SlpArrayList list = null;
				m_SlpClient.GetScaleStatusList(out list);
				ArrayList sendScales = new ArrayList();
				foreach (SlpScaleSts sc in list) {
					if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE) {
						if (sc.m_bIsEnabled && sc.m_nModel == SlpScaleModel.SLP_DA) {
							sendScales.Add(sc.m_nId);
						}
					}
					else if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
						if (sc.m_bIsEnabled && sc.m_nModel == SlpScaleModel.SLP_UF) {
							sendScales.Add(sc.m_nId);
						}
					}
				}
				if (sendScales.Count > 0) {
					int nRetVal = 0;
					// Deletes the same single-record range from each matching enabled scale.
					m_SlpClient.DeleteOnScale(sendScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nRetVal);
				}
				return true;
			}
			return false;
		}

		private void DoSelect() 
		{
			this.DialogResult = DialogResult.OK;
		}

		private void SelectTableImage_Load(object sender, System.EventArgs e)
		{
			// Deleted rows are skipped because their field values cannot be read.
			foreach (DataRow tmpRow in m_dataTable.Rows) {
				if (tmpRow.RowState != DataRowState.Deleted) {
					m_aRows.Add(tmpRow);
				}
			}

			// Sorting here sets up the ascending record order that all later inserts keep.
			DbRowComparer comparer = new DbRowComparer(m_table);
			m_aRows.Sort(comparer);
			string sTableName = SlpUtils.GetSlpDataTableName((Teltavik.Slp.Setup.SlpDataTableId)m_table.m_nTableIdx);
			this.Text = ResourceManage.GetString(sTableName);

			// Thumbnail size depends on the table; the column count set here is replaced when
			// ShowImage calls RefreshImgList.
			if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
				imageList.ImageSize = new System.Drawing.Size(96, 48);
			}
			else {
				imageList.ImageSize = new System.Drawing.Size(64, 48);

				m_nColumnItem = 5;
			}
			// LargeImageList is the same imageList, so for SR_IMAGE the size ends up as 48x48,
			// replacing the 96x48 set above.
			if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE)
				this.listViewImage.LargeImageList.ImageSize = new System.Drawing.Size(48, 48);
			ShowImage();
			if (listViewImage.Items.Count > 0) {
				listViewImage.Items[0].Selected = true;
			}

			this.Text = this.Text + " - " + m_SlpClient.GetDBName;

			// Select mode moves the Select button into the Add button's place and hides every edit
			// action.
			if (m_bSelectMode) {
				buttonSelect.Left = buttonAdd.Left;
				buttonAdd.Visible = false;
				buttonEdit.Visible = false;
				buttonDelete.Visible = false;
				buttonBulkLoad.Visible = false;
			}
			else {
				buttonSelect.Visible = false;
			}
		}

		/// <summary>
		/// Clears and rebuilds both the image list and the items from m_aRows. Field 0 goes to the
		/// tag, field 1 to the text, field 3 is the key size and field 4 holds the image bytes.
		/// </summary>
		private void ShowImage() {
			imageList.Images.Clear();
			listViewImage.Items.Clear();
			int i=0;
			foreach (DataRow row in m_aRows) {
				byte[] binary = m_table.GetBinValue(row, 4);
				// Rows whose bytes do not decode to an image get no item, and i counts only added
				// images, so each ImageIndex matches its position in imageList.
				using (Image image = SlpUtils.GetImageFromBytes(binary)) {
					if (image != null) {
						using (Bitmap bitmap = SlpUtils.ChangeImageSizeAspectRatio(image,
						                                                           imageList.ImageSize.Width, imageList.ImageSize.Height)) {
							imageList.Images.Add(bitmap);
						}
						// list view
						ListViewItem drawItem = new ListViewItem();
						drawItem.Text = m_table.GetStringValue(row, 1);
						drawItem.Tag = m_table.GetNumericValue(row, 0);

						KeySize keySz = (KeySize)m_table.GetNumericValue(row, 3);
						string skeySz = "";
						switch (keySz) {
							case KeySize.KEY_SMALL:
								skeySz = ResourceManage.GetString("KeySmall");
								break;
							case KeySize.KEY_MEDIUM:
								skeySz = ResourceManage.GetString("KeyMedium");
								break;
							case KeySize.KEY_LARGE:
								skeySz = ResourceManage.GetString("KeyLarge");
								break;
							default:
								skeySz = ResourceManage.GetString("None");
								break;
						}
						// The size in KB uses integer division, so a 25000-byte image shows as
						// 24KB.
						string sToolTip = drawItem.Text 
							+ "\r\nSize : " 
							+ skeySz 
							+ " : " 
                            + image.Width.ToString() + "(W) x "
                            + image.Height.ToString() + "(H) dots" 
							+ " - " + (binary.Length/1024).ToString() + "KB";
						drawItem.ToolTipText = sToolTip;
						drawItem.ImageIndex = i;
						i++;
						listViewImage.Items.Add(drawItem);
					}
				}
			}
			// The per-row count is recomputed after the items have been positioned.
			RefreshImgList();
			this.Activate();
			listViewImage.Focus();
		}

		/// <summary>
		/// Checks that a file fits the current table and returns its key size. With bShowMsgFlag
		/// true, problems are shown in dialogs; with false (bulk load), they are written to the
		/// event log.
		/// </summary>
		private bool CheckImage(string sFile, out KeySize keySize, bool bShowMsgFlag) {
			Image img = null;
			keySize = KeySize.KEY_SMALL;
			string sExt = "";
			try {
				// The extension is the text after the last dot; with no dot, n is -1 and the whole
				// name is taken.
				int n = sFile.LastIndexOf(".");
				sExt = sFile.Substring(n + 1, sFile.Length - n - 1);
				img = Image.FromFile(sFile);
				
				// SR images always get KEY_NOTHING. Other tables take the key size from the exact
				// pixel dimensions, and any other size is rejected.
				if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
					keySize = KeySize.KEY_NOTHING;
				}
				else {
					if (img.Width == 66 && img.Height == 49) {
						keySize = KeySize.KEY_SMALL;
					} else if (img.Width == 135 && img.Height == 49) {
						keySize = KeySize.KEY_MEDIUM;
					} else if (img.Width == 135 && img.Height == 101) {
						keySize = KeySize.KEY_LARGE;
					} else {
						if (bShowMsgFlag == true) {
							ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR2020, ResourceManage.GetString("TitleImageSize"));
						}
						else {
							SlpApp.theApp.m_EventLog.LogMessage(
								string.Format("{0} [{1}]", ResourceManage.GetString("TitleImageSize"), sFile));
						}
						return false;
					}
				}


				// NORMAL_IMAGE needs a 1, 4 or 8 bpp indexed image whose file is under 25600
				// bytes.
				if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE) {
					if (img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed
					    && img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format4bppIndexed
					    && img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed) {
						if (bShowMsgFlag == true) {
							MessageBox.Show(this, 
							                ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 24KB."), 
							                SlpApp.theApp.sSoftName, 
							                MessageBoxButtons.OK, 
							                MessageBoxIcon.Warning);
						}
						else {
							SlpApp.theApp.m_EventLog.LogMessage(
								string.Format("{0} [{1}]", 
								              ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 24KB."), 
							                  sFile));
						}
						return false;
					}
					if (SlpUtils.GetByteFromFile(sFile).Length >= 25600) {
						if (bShowMsgFlag == true) {
							MessageBox.Show(this, 
							                ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 24KB."), 
							                SlpApp.theApp.sSoftName, 
							                MessageBoxButtons.OK, 
							                MessageBoxIcon.Warning);
						}
						else {
							SlpApp.theApp.m_EventLog.LogMessage(
								string.Format("{0} [{1}]", 
								              ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 24KB."), 
								              sFile));
						}
						return false;
					}
				}

				else if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
					// SR_IMAGE accepts indexed images, or any file with a JPG extension, when the
					// file is under 512 * 1024 bytes.
					if (img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed
						&& img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed
					    && img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format4bppIndexed
					    && sExt.Trim().ToUpper() != "JPG") {
						if (bShowMsgFlag == true) {
							MessageBox.Show(this, 
							                ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 511KB."), 
							                SlpApp.theApp.sSoftName, 
							                MessageBoxButtons.OK, 
							                MessageBoxIcon.Warning);
						}
						else {
							SlpApp.theApp.m_EventLog.LogMessage(
								string.Format("{0} [{1}]",
								              ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 511KB."), 
								              sFile));
						}
						return false;
					}
					if (SlpUtils.GetByteFromFile(sFile).Length >= 512 * 1024) {
						if (bShowMsgFlag == true) {
							MessageBox.Show(this, 
							                ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 511KB."), 
							                SlpApp.theApp.sSoftName, 
							                MessageBoxButtons.OK, 
							                MessageBoxIcon.Warning);
						}
						else {
							SlpApp.theApp.m_EventLog.LogMessage(
								string.Format("{0} [{1}]",
								              ResourceManage.GetString("The image cannot be saved.\nImages must be monochrome or 16colors or 256colors bitmaps (BMP files) no larger than 511KB."), 
								              sFile));
						}
						return false;
					}
				}
				else {
					// Any other table is rejected without a message.
					return false;
				}
			}
			catch {
				// Any exception, such as a missing file or a file that is not an image, shows the
				// invalid-image message even when bShowMsgFlag is false.
				ClientUtils.ShowErrorMessage(default(SlpErrCode), ResourceManage.GetString("TitleInvalidImage"));
				return false;
			}
			finally {
				// Disposing the image releases the file lock that Image.FromFile holds.
				if (img != null) {
					img.Dispose();
				}
			}
			return true;
		}
		private void SelectTableImage_Shown(object sender, EventArgs e)
		{
			listViewImage.Focus();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Same lowest-free-number search as DoAdd; it relies on m_aRows being sorted.
			long nRecNo = 1;
			foreach (DataRow row in m_aRows) {
				if (m_table.GetRecordNo(row) != nRecNo) {
					break;
				}
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo) {
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_TABLE_FULL);
				return;
			}

			OpenFileDialog od = new OpenFileDialog();
			if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE)
				od.Filter = ResourceManage.GetString("TitleSrImageFilter");
			else
				od.Filter = ResourceManage.GetString("TitleUni7ImageFilter");
			
			if (od.ShowDialog() != DialogResult.OK) {
				return;
			}

			KeySize kSize = KeySize.KEY_SMALL;
			if (CheckImage(od.FileName, out kSize, true) == false) {
				return;
			}

			m_bIsAddNew = true;
			int nIdx = 0;
			nIdx = 0;
			// nIdx becomes the position of the saved row, and m_bIsAddNew becomes whether a row
			// was inserted. On Cancel nIdx stays 0, so the first item gets focus.
			ShowDialog(null, nRecNo, od.FileName, kSize, ref nIdx, ref m_bIsAddNew);
			ShowImage();
			if (listViewImage.Items.Count > 0) {
				// The focus index is clamped to the last item when it is beyond the rebuilt list.
				if (listViewImage.Items.Count > nIdx) {
					listViewImage.FocusedItem = listViewImage.Items[nIdx];
				}
				else {
					listViewImage.FocusedItem = listViewImage.Items[listViewImage.Items.Count - 1];
				}
				listViewImage.FocusedItem.EnsureVisible();
				listViewImage.Focus();
			}
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			int nIdx = 0;
			if (listViewImage.SelectedItems == null || listViewImage.SelectedItems.Count == 0) {
				return;
			}
			// Only the first selected item is edited.
			nIdx = listViewImage.SelectedItems[0].Index;
			if (nIdx < 0 || nIdx >= m_aRows.Count) {
				return;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			long nRecNo = m_table.GetRecordNo(row);
			m_bIsAddNew = false;
			// Passing m_bIsAddNew by ref lets ShowDialog overwrite it with whether the edit
			// inserted a new row.
			ShowDialog(row, nRecNo, "", KeySize.KEY_SMALL, ref nIdx, ref m_bIsAddNew);
			ShowImage();
			if (listViewImage.Items.Count > 0) {
				if (listViewImage.Items.Count > nIdx) {
					listViewImage.FocusedItem = listViewImage.Items[nIdx];
				}
				else {
					listViewImage.FocusedItem = listViewImage.Items[listViewImage.Items.Count - 1];
				}
                if (listViewImage.FocusedItem != null)
                {
                    listViewImage.FocusedItem.EnsureVisible();
                }
				listViewImage.Focus();
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			int nIdx = 0;
			if (listViewImage.SelectedItems == null || listViewImage.SelectedItems.Count == 0) {
				return;
			}

			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK) {
				return;
			}

			Cursor oldCursor = Cursor.Current;
			try {
				Cursor.Current = Cursors.WaitCursor;
				bool bFlag = false;
				// The items are not rebuilt until after the loop while m_aRows shrinks, so a
				// stored index can point past its row. The tag is checked against field 0 and the
				// row is searched for when they differ. Example: selecting items 1 and 2 and
				// deleting index 1 moves item 2's row to index 1, where the search finds it.
				for (int j=0; j<listViewImage.SelectedItems.Count; j++) {
					nIdx = listViewImage.SelectedItems[j].Index;
					int recNo = (int)listViewImage.SelectedItems[j].Tag;
					DataRow row = null;
					if (nIdx < m_aRows.Count) {
						row = (DataRow)m_aRows[nIdx];
					}
					if (row == null || recNo != (int)row[0]) {
						for (int i=0; i<m_aRows.Count; i++) {
							row = (DataRow)m_aRows[i];
							if (recNo == (int)row[0]) {
								nIdx = i;
								break;
							}
						}
					}
					if (nIdx >= 0 && nIdx < m_aRows.Count && DoDelete(nIdx)) 
					{
						bFlag = true;
					}
				}
				// The cursor is restored before the list is rebuilt and before any message.
				Cursor.Current = oldCursor;

				if (bFlag) {
					ShowImage();
				}

				// Focus goes to the last deleted position, or to the last item when that position
				// is now beyond the list.
				if (listViewImage.Items.Count > 0) {
					if (listViewImage.Items.Count > nIdx) {
						listViewImage.FocusedItem = listViewImage.Items[nIdx];
					}
					else {
						listViewImage.FocusedItem = listViewImage.Items[listViewImage.Items.Count - 1];
					}
					listViewImage.FocusedItem.EnsureVisible();
					listViewImage.Focus();
				}
			}
			catch (Exception exc) {
				Cursor.Current = oldCursor;
				SlpClient.m_EventLog.LogException(exc);
				ClientUtils.ShowErrorMessage(Teltavik.Slp.Setup.SlpErrCode.SLPERR_EXCEPTION, exc.Message);
			}
		}

		private void listViewImage_DoubleClick(object sender, System.EventArgs e)
		{
			// In select mode a double-click confirms the choice instead of opening the editor.
			if (m_bSelectMode) {
				buttonSelect_Click(sender, e);
				return;
			}
			buttonEdit_Click(sender, e);
		}

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modally shown form; the caller can then read the
			// choice with GetSelectedRecNo.
			this.DialogResult = DialogResult.OK;
		}

		private void buttonBulkLoad_Click(object sender, System.EventArgs e)
		{
			string folderPath = string.Empty;
			// Only the top level of the chosen folder is scanned.
			using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
				fbd.ShowNewFolderButton = false;
				if (fbd.ShowDialog() != DialogResult.OK) {
					return;
				}
				folderPath = fbd.SelectedPath;
			}
			Cursor oldCursor = Cursor.Current;
			try {
				Cursor.Current = Cursors.WaitCursor;
				System.Collections.Generic.List<string> pathNames = new System.Collections.Generic.List<string>();
				string[] filter = null;
				if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE) {
					// The filter resource uses the file dialog format of description|pattern
					// pairs, so odd-indexed entries hold ';'-separated patterns. Example:
					// "Bitmap|*.bmp|JPEG|*.jpg;*.jpeg" yields *.bmp, *.jpg and *.jpeg.
					filter = ResourceManage.GetString("TitleSrImageFilter").Split(new Char[] { '|' });
				}
				else {
					filter = ResourceManage.GetString("TitleUni7ImageFilter").Split(new Char[] { '|' });
				}
				for (int i = 1; i < filter.Length; i += 2) {
					string[] extFilter = filter[i].Split(new Char[] { ';' });
					foreach (string fltr in extFilter) {
						foreach (string fileName in System.IO.Directory.GetFiles(folderPath, fltr, System.IO.SearchOption.TopDirectoryOnly)) {
							// Only file names are kept, and they are joined back to the folder
							// when saved; a file that matches two patterns is listed twice.
							pathNames.Add(System.IO.Path.GetFileName(fileName));
						}
					}
				}
				// Each saved file takes the next free record number, so this sort order sets the
				// numbering.
				pathNames.Sort(new Teltavik.Slp.Utils.FileNameComparer());

				if (pathNames.Count == 0) {
					Cursor.Current = oldCursor;
					MessageBox.Show(ResourceManage.GetString("FailureImageBulkLoad"), SlpApp.theApp.sSoftName);
					return;
				}

				int successCount = 0;
				using (ProgressDialog pdlg = new ProgressDialog()) {
					pdlg.Title = buttonBulkLoad.Text;
					pdlg.Minimum = 0;
					pdlg.Maximum = pathNames.Count;
					pdlg.Value = 0;
					pdlg.Show(this.MdiParent);
					try {
						foreach (string fileName in pathNames) {
							// The progress value advances before the cancel check, so the step for
							// a canceled file is also counted.
							pdlg.Value += 1;
							if (pdlg.Canceled) {
								break;
							}
							// Files that fail validation or saving only reduce the success count;
							// the loop continues.
							if (SaveValue(System.IO.Path.Combine(folderPath, fileName))) {
								successCount++;
							}
						}
					}
					catch (Exception) {
						// Rethrowing after the finally block closes the dialog lets the outer
						// handler log and report the error.
						throw;
					}
					finally {
						pdlg.Close();
						Cursor.Current = oldCursor;
					}
				}
				// Failures are counted as total minus successes, so on cancel the unprocessed
				// files count as failures; with 10 files, 4 saved and then cancel, it reports 4
				// and 6.
				MessageBox.Show(this, string.Format(ResourceManage.GetString("ResultImageBulkLoad"), successCount.ToString(), (pathNames.Count - successCount).ToString()), SlpApp.theApp.sSoftName);
				ShowImage();
			}
			catch (Exception exc) {
				Cursor.Current = oldCursor;
                SlpClient.m_EventLog.LogException(exc);
				ClientUtils.ShowErrorMessage(Teltavik.Slp.Setup.SlpErrCode.SLPERR_EXCEPTION, exc.Message);
			}
		}

		/// <summary>
		/// Save current values to database
		/// </summary>
		private bool SaveValue(string sFilePath)
		{
			// Validates one file quietly, assigns the lowest free record number, builds the row,
			// inserts it in sorted position, saves and sends it. Any exception is logged and gives
			// false.
			bool bRet = false;

			try {
				KeySize kSize = KeySize.KEY_SMALL;
				if (CheckImage(sFilePath, out kSize, false) == false) {
					return false;
				}
				long nRecNo = 1;
				foreach (DataRow row in m_aRows) {
					if (m_table.GetRecordNo(row) != nRecNo) {
						break;
					}
					nRecNo++;
				}
				if (nRecNo > m_table.MaxRecNo) {
					// This dialog appears for each remaining file once the table is full during a
					// bulk load.
					ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_TABLE_FULL);
					return false;
				}

				System.Data.DataRow row2 = m_dataTable.NewRow();
				m_table.SetDefaults(row2, nRecNo);
				m_table.SetValue(row2, 0, (decimal)nRecNo);
				string sExt = System.IO.Path.GetExtension(sFilePath).Substring(1);
				int n = 0;
				// Field 2 is 0 for BMP, 2 for JPG, and 0 for any other extension.
				if (sExt.Trim().ToUpper() == "BMP") {
					n = 0;
				}
				else if (sExt.Trim().ToUpper() == "JPG") {
					n = 2;
				}
				m_table.SetValue(row2, 2, n);
				// The name joins number and file name; record 3 from "a.bmp" gets "3:a.bmp".
				m_table.SetValue(row2, 1, string.Format("{0}:{1}", nRecNo.ToString(), System.IO.Path.GetFileName(sFilePath)));
				m_table.SetValue(row2, 3, (int)kSize);
				byte[] imgBuff = Teltavik.Slp.Utils.SlpUtils.GetByteFromFile(sFilePath);
				m_table.SetValue(row2, 4, imgBuff);
				m_SlpClient.LogAddition(m_table, nRecNo);

				// data table insert row
				System.Collections.Generic.List<int> indexList = new System.Collections.Generic.List<int>();
				// Insert position is the count of existing record numbers not greater than nRecNo.
				// Example: numbers 1, 2, 4 and nRecNo 3 give 2.
				foreach (System.Data.DataRow tmpRow in m_dataTable.Rows) {
					indexList.Add((int)tmpRow[0]);
				}
				indexList.Sort();
				
				int indexCnt = 0;
				foreach (int idx in indexList) {
					if (nRecNo < idx) {
						break;
					}
					indexCnt = indexCnt + 1;
				}
				m_dataTable.Rows.InsertAt(row2, indexCnt);

				// The same index is used for m_aRows, which keeps both collections in record
				// order.
				m_aRows.Insert(indexCnt, row2);
				m_table.Update(m_dataTable);

				SlpArrayList list = null;
				m_SlpClient.GetScaleStatusList(out list);
				System.Collections.ArrayList sendScales = new System.Collections.ArrayList();
				foreach (SlpScaleSts sc in list) {
					if (m_table.m_nTableIdx == (int)SlpDataTableId.NORMAL_IMAGE) {
						if (sc.m_bIsEnabled && sc.m_nModel == SlpScaleModel.SLP_DA) {
							sendScales.Add(sc.m_nId);
						}
					}
					else if (m_table.m_nTableIdx == (int)SlpDataTableId.SR_IMAGE) {
						if (sc.m_bIsEnabled && sc.m_nModel == SlpScaleModel.SLP_UF) {
							sendScales.Add(sc.m_nId);
						}
					}
				}
				if (sendScales.Count > 0) {
					int nRetVal = 0;
					m_SlpClient.SendToScale(sendScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nRetVal);
				}
				bRet = true;
			}
			catch (Exception exc) {
				// Errors are only logged, so a bulk load moves on to the next file.
				SlpClient.m_EventLog.LogException(exc);
			}
			return bRet;
		}

		private void RefreshImgList()
		{
			// Finds how many items share the first row by scanning until an item's Y position
			// increases. Example: 12 items, 5 per row, give 5; items all on one row give the item
			// count; an empty list gives 1, so the modulo in KeyUp never divides by zero.
			m_nColumnItem = -1;
			if (listViewImage.Items.Count == 0) {
				this.m_nColumnItem = 1;
			}
			else {
				for (int i=0; i<listViewImage.Items.Count ||  m_nColumnItem == -1; i++) {
					if (i+1 == listViewImage.Items.Count) {
						m_nColumnItem = i + 1;
					}
					else if (listViewImage.Items[i].Position.Y < listViewImage.Items[i+1].Position.Y) {
						m_nColumnItem = i + 1;
						break;
					}
				}
			}
		}

		private void listViewImage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				// The index is captured before the list view handles the key; KeyUp compares
				// against it.
				case(System.Windows.Forms.Keys.Right):
					if(this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
					{
						nChangeBeforeListViewIdx = this.listViewImage.FocusedItem.Index;
					}
					break;
				case(System.Windows.Forms.Keys.Left):
					if(this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
					{
						nChangeBeforeListViewIdx = this.listViewImage.FocusedItem.Index;
					}
					break;
				// Ctrl+A selects every item; Ctrl+D and Delete route to the delete button and its
				// confirmation.
				case(System.Windows.Forms.Keys.A):
					if(e.Control)
					{
						foreach(System.Windows.Forms.ListViewItem lvi in this.listViewImage.Items) 
						{
							lvi.Selected=true;
						}
					}
					break;
				case(System.Windows.Forms.Keys.D):
					if(e.Control)
					{
						this.buttonDelete.PerformClick();
					}
					break;
				case(System.Windows.Forms.Keys.Delete):
					this.buttonDelete.PerformClick();
					break;
			}

		}

		private void listViewImage_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys is an enum, so the boxed value supports CompareTo.
			IComparable keyItem = e.KeyCode as IComparable;

			if(keyItem != null && keyItem.CompareTo(Keys.Left) == 0)
			{
				if(this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
				{
					int nFocusItemIdx = this.listViewImage.FocusedItem.Index;
					// When Left left the focus unchanged on the first item of a row (not item 0),
					// focus moves to the last item of the previous row. Example: 5 per row and
					// index 5 give (6 % 5) == 1, so the focus moves to index 4.
					if(nChangeBeforeListViewIdx == nFocusItemIdx
						&& nFocusItemIdx > 0
						&& ((nFocusItemIdx +1) % m_nColumnItem) == 1)
					{
						if(e.Shift)
						{
							// With Shift, a selected previous item means the selection is
							// shrinking, so the current item is deselected; otherwise the previous
							// item is added.
							if(this.listViewImage.SelectedIndices.Contains(nFocusItemIdx-1))
							{
								this.listViewImage.SelectedIndices.Remove(nFocusItemIdx);
							}
							else
							{
								this.listViewImage.SelectedIndices.Add(nFocusItemIdx-1);
							}
						}
						else
						{
							this.listViewImage.SelectedIndices.Clear();
							this.listViewImage.SelectedIndices.Add(nFocusItemIdx -1);
						}
						this.listViewImage.FocusedItem = this.listViewImage.Items[nFocusItemIdx-1];
						this.listViewImage.FocusedItem.EnsureVisible();
					}
				}
			}
			else if(keyItem != null && keyItem.CompareTo(Keys.Right) == 0)
			{
				if(this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
				{
					int nFocusItemIdx = this.listViewImage.FocusedItem.Index;
					// When Right left the focus unchanged on the last item of a row and another
					// item follows, focus moves to the next row. Example: 5 per row and index 4
					// give (5 % 5) == 0, so the focus moves to index 5.
					if(nChangeBeforeListViewIdx == nFocusItemIdx && 
						this.listViewImage.Items.Count > nFocusItemIdx +1
						&& ((nFocusItemIdx +1) % m_nColumnItem) == 0)
					{
						if(e.Shift)
						{
							if(!(this.listViewImage.SelectedIndices.Contains(nFocusItemIdx+1)))
							{
								this.listViewImage.SelectedIndices.Add(nFocusItemIdx+1);
							}
						}
						else
						{
							this.listViewImage.SelectedIndices.Clear();
							this.listViewImage.SelectedIndices.Add(nFocusItemIdx +1);
						}
						this.listViewImage.FocusedItem = this.listViewImage.Items[nFocusItemIdx+1];
						this.listViewImage.FocusedItem.EnsureVisible();
					}					
				}
			}
		}
	}
}

/*
 * Provides a dialog that edits one allergen settings row and the list of allergen item
 * descriptions. The settings row holds six highlight attributes in columns 1 to 6, plus one flag
 * per master data table. On Load, the form makes sure that row exists, copies the item rows into a
 * sorted list, and lays out the permitted attribute checkboxes. RefreshDisplay then fills the
 * checkboxes and the master data list. The description list is drawn by a SelectionListControl
 * through the GetItemData, DoAdd, DoEdit and DoDelete delegates, which keep the DataTable and the
 * sorted list in step and push changes to the table. SaveChanges writes the controls back to the
 * settings row, and Closing asks to save when SaveIfModified finds a difference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class SetupAllergenSetting : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// The client and the four table fields are read in Load without being assigned here, so
		/// the caller must set them before the form loads.
		/// </summary>
		public SlpClient m_SlpClient;
		public SlpDbTable m_tableAllergen;
		public SlpDbTable m_tableAllergenItems;
		public DataTable m_dataTableAllergen;
		public DataTable m_dataTableAllergenItems;
		/// <summary>
		/// Item rows sorted by DbRowComparer; list control indexes, DoAdd's gap search and
		/// FindRow's insertion point all rely on this order.
		/// </summary>
		ArrayList m_RowsAllergenItems = new ArrayList();
		/// <summary>
		/// The single settings row, always row 0 of m_dataTableAllergen after Load.
		/// </summary>
		DataRow m_RowAllergen = null;
		/// <summary>
		/// Six checkbox slots in two rows of three, filled in order by EnableAttributeCheckBoxs, so
		/// visible attributes pack into the earliest free slots.
		/// </summary>
		List<Point> m_HilightTypePosList = new List<Point>(){
			new Point(12,66),
			new Point(12,91),
			new Point(174,66),
			new Point(174,91),
			new Point(337,66),
			new Point(337,91),
			};

#region WindowsFormDesigner
		private System.ComponentModel.IContainer components = null;
		private CheckedListBoxEx checkMasterData;
		private LabelEx labelHighlightType;
		private LabelEx labelMasterData;
		private LabelEx labelDescription;
		private SelectionListControl selectDescription;
		private ButtonEx buttonSave;
		private CheckBoxEx checkBoxCapital;
		private CheckBoxEx checkBoxBold;
		private CheckBoxEx checkBoxItalic;
		private CheckBoxEx checkBoxUnderline;
		private CheckBoxEx checkBoxReverse;
		private CheckBoxEx checkBoxBox;
		private const int m_nCheckedListMargin = 5;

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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupAllergenSetting));
			this.checkMasterData = new CheckedListBoxEx();
			this.labelHighlightType = new LabelEx();
			this.labelMasterData = new LabelEx();
			this.labelDescription = new LabelEx();
			this.buttonSave = new ButtonEx();
			this.selectDescription = new SelectionListControl();
			this.checkBoxCapital = new CheckBoxEx();
			this.checkBoxBold = new CheckBoxEx();
			this.checkBoxItalic = new CheckBoxEx();
			this.checkBoxUnderline = new CheckBoxEx();
			this.checkBoxReverse = new CheckBoxEx();
			this.checkBoxBox = new CheckBoxEx();
			this.SuspendLayout();
			// 
			// checkMasterData
			// 
			this.checkMasterData.CheckOnClick = true;
			this.checkMasterData.ColumnWidth = 358;
			this.checkMasterData.FormattingEnabled = true;
			this.checkMasterData.Location = new System.Drawing.Point(11, 145);
			this.checkMasterData.MultiColumn = true;
			this.checkMasterData.Name = "checkMasterData";
			this.checkMasterData.Size = new System.Drawing.Size(725, 174);
			this.checkMasterData.TabIndex = 9;
			// 
			// labelHighlightType
			// 
			this.labelHighlightType.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelHighlightType.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelHighlightType.DrawPattern = LabelBase.DrawPatterns.Gradient;
			this.labelHighlightType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelHighlightType.ForeColor = System.Drawing.Color.White;
			this.labelHighlightType.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelHighlightType.ImageSize = new System.Drawing.Size(0, 0);
			this.labelHighlightType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelHighlightType.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelHighlightType.Location = new System.Drawing.Point(6, 42);
			this.labelHighlightType.Name = "labelHighlightType";
			this.labelHighlightType.NormalMessage = null;
			this.labelHighlightType.Size = new System.Drawing.Size(738, 20);
			this.labelHighlightType.TabIndex = 1;
			this.labelHighlightType.Text = "Highlight Type";
			this.labelHighlightType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelMasterData
			// 
			this.labelMasterData.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelMasterData.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelMasterData.DrawPattern = LabelBase.DrawPatterns.Gradient;
			this.labelMasterData.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelMasterData.ForeColor = System.Drawing.Color.White;
			this.labelMasterData.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelMasterData.ImageSize = new System.Drawing.Size(0, 0);
			this.labelMasterData.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelMasterData.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelMasterData.Location = new System.Drawing.Point(6, 118);
			this.labelMasterData.Name = "labelMasterData";
			this.labelMasterData.NormalMessage = null;
			this.labelMasterData.Size = new System.Drawing.Size(738, 20);
			this.labelMasterData.TabIndex = 8;
			this.labelMasterData.Text = "Master Data";
			this.labelMasterData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDescription
			// 
			this.labelDescription.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDescription.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelDescription.DrawPattern = LabelBase.DrawPatterns.Gradient;
			this.labelDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelDescription.ForeColor = System.Drawing.Color.White;
			this.labelDescription.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelDescription.ImageSize = new System.Drawing.Size(0, 0);
			this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDescription.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelDescription.Location = new System.Drawing.Point(6, 334);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.NormalMessage = null;
			this.labelDescription.Size = new System.Drawing.Size(738, 20);
			this.labelDescription.TabIndex = 10;
			this.labelDescription.Text = "Description";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = ButtonEx.ButtonTypes.Save;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(9, 7);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// selectDescription
			// 
			this.selectDescription.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectDescription.DataTableId = SlpDataTableId.AllergenItems;
			this.selectDescription.Font = new System.Drawing.Font("Tahoma", 9F);
			this.selectDescription.IsShowRecordCount = false;
			this.selectDescription.Location = new System.Drawing.Point(2, 357);
			this.selectDescription.Name = "selectDescription";
			this.selectDescription.Size = new System.Drawing.Size(740, 316);
			this.selectDescription.TabIndex = 11;
			// 
			// checkBoxCapital
			// 
			this.checkBoxCapital.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxCapital.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxCapital.Location = new System.Drawing.Point(337, 91);
			this.checkBoxCapital.Name = "checkBoxCapital";
			this.checkBoxCapital.Size = new System.Drawing.Size(160, 19);
			this.checkBoxCapital.TabIndex = 7;
			this.checkBoxCapital.Text = "Capital Character";
			this.checkBoxCapital.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxBold
			// 
			this.checkBoxBold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxBold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxBold.Location = new System.Drawing.Point(12, 66);
			this.checkBoxBold.Name = "checkBoxBold";
			this.checkBoxBold.Size = new System.Drawing.Size(160, 19);
			this.checkBoxBold.TabIndex = 2;
			this.checkBoxBold.Text = "Bold";
			this.checkBoxBold.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxItalic
			// 
			this.checkBoxItalic.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxItalic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxItalic.Location = new System.Drawing.Point(12, 91);
			this.checkBoxItalic.Name = "checkBoxItalic";
			this.checkBoxItalic.Size = new System.Drawing.Size(160, 20);
			this.checkBoxItalic.TabIndex = 3;
			this.checkBoxItalic.Text = "Italic";
			this.checkBoxItalic.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnderline
			// 
			this.checkBoxUnderline.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxUnderline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxUnderline.Location = new System.Drawing.Point(174, 66);
			this.checkBoxUnderline.Name = "checkBoxUnderline";
			this.checkBoxUnderline.Size = new System.Drawing.Size(160, 19);
			this.checkBoxUnderline.TabIndex = 4;
			this.checkBoxUnderline.Text = "Underline";
			this.checkBoxUnderline.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxReverse
			// 
			this.checkBoxReverse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxReverse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxReverse.Location = new System.Drawing.Point(174, 91);
			this.checkBoxReverse.Name = "checkBoxReverse";
			this.checkBoxReverse.Size = new System.Drawing.Size(160, 19);
			this.checkBoxReverse.TabIndex = 5;
			this.checkBoxReverse.Text = "Reverse";
			this.checkBoxReverse.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxBox
			// 
			this.checkBoxBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxBox.Location = new System.Drawing.Point(337, 66);
			this.checkBoxBox.Name = "checkBoxBox";
			this.checkBoxBox.Size = new System.Drawing.Size(160, 19);
			this.checkBoxBox.TabIndex = 6;
			this.checkBoxBox.Text = "Box";
			this.checkBoxBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// SetupAllergenSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 676);
			this.Controls.Add(this.checkBoxCapital);
			this.Controls.Add(this.checkBoxBold);
			this.Controls.Add(this.checkBoxItalic);
			this.Controls.Add(this.checkBoxUnderline);
			this.Controls.Add(this.checkBoxReverse);
			this.Controls.Add(this.checkBoxBox);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.selectDescription);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.labelMasterData);
			this.Controls.Add(this.labelHighlightType);
			this.Controls.Add(this.checkMasterData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupAllergenSetting";
			this.ShowInTaskbar = false;
			this.Text = "SetupAllergenSetting";
			this.Load += new System.EventHandler(this.SetupAllergenSetting_Load);
			this.Shown += new System.EventHandler(this.SetupAllergenSetting_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		public SetupAllergenSetting() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
			checkBoxBold.Checked = false;
			checkBoxItalic.Checked = false;
			checkBoxUnderline.Checked = false;
			checkBoxReverse.Checked = false;
			checkBoxBox.Checked = false;
			checkBoxCapital.Checked = false;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SetupAllergenSetting_Closing);
			// Splits the checked list into two columns: with the designer width of 725 this gives
			// 362 - 5 = 357.
			checkMasterData.ColumnWidth = (checkMasterData.Width / 2) - m_nCheckedListMargin;
			selectDescription.buttonCancel.Visible = false;
			selectDescription.IsShowRecordCount = true;
			selectDescription.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("No.")));
			selectDescription.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("Description")));
			// The list control draws and edits the description rows only through these callbacks;
			// it never touches the DataTable itself.
			selectDescription.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
			selectDescription.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
			selectDescription.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
			selectDescription.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);
		}

		private void SetupAllergenSetting_Load(object sender, System.EventArgs e) {

			// An empty allergen table gets one default row, so every later read of Rows[0] has a
			// row to work on.
			if (m_dataTableAllergen.Rows.Count <= 0)
			{
				DataRow rowAllergen = m_dataTableAllergen.NewRow();
				((AllergenTable)m_tableAllergen).SetDefaults(rowAllergen);
				m_dataTableAllergen.Rows.Add(rowAllergen);
			}
			m_RowAllergen = m_dataTableAllergen.Rows[0];
			foreach (DataRow row in m_dataTableAllergenItems.Rows) {
				m_RowsAllergenItems.Add(row);
			}
			// Sorting must finish before the list control first asks GetItemData for rows.
			DbRowComparer dbRowComparer = new DbRowComparer(m_tableAllergenItems);
			m_RowsAllergenItems.Sort(dbRowComparer);
			// Layout runs before RefreshDisplay because RefreshDisplay unchecks any checkbox this
			// step has hidden.
			EnableAttributeCheckBoxs();
			RefreshDisplay();
		}

		private void SetupAllergenSetting_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Guards against re-entering the prompt while a close is already in progress.
			if (m_bIsClosing)
				return;
			m_bIsClosing = true;
			if (SaveIfModified())
			{
				// Answering Yes cancels this close, clears the guard and saves, so the form stays
				// open. Answering No lets the close go ahead without saving.
				if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					e.Cancel = true;
					m_bIsClosing = false;
					SaveChanges();
				}
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e) {
			SaveChanges();
		}

		/// <summary>
		/// Display name of master list item i, with Food read as Additive for NZ/Australia, so
		/// it can be matched against the table names.
		/// </summary>
		private string GetMasterItemName(int i)
		{
			// On NZ/Australia scales the Additive flag is listed under the Food table's name, so
			// this maps that label back to the Additive name before it is compared.
			string strName = checkMasterData.Items[i].ToString();
			if (SlpUtils.IsNzAust)
			{
				if (strName == ResourceManage.GetString("DataTable" + (int)SlpDataTableId.Food))
				{
					strName = ResourceManage.GetString("DataTable" + (int)SlpDataTableId.Additive);
				}
			}
			return strName;
		}

		/// <summary>
		/// Only reports whether a change exists and never saves; a true result is what triggers the
		/// save prompt on closing.
		/// </summary>
		private bool SaveIfModified()
		{
			bool bIsModified = false;

			for(int i = 0; i < checkMasterData.Items.Count; i++)
			{
				CheckState itemCheckState = checkMasterData.GetItemCheckState(i);
				string strName = GetMasterItemName(i);
				// A list item matches a table by comparing its display text with the table's
				// resource name; items with no matching name are never counted as modified.
				foreach (SlpDataTableId dataTableId in AllergenStatusConvert.m_UseMasterData.Keys)
				{
					string str = ResourceManage.GetString("DataTable" + (int)dataTableId);
					CheckState selectState = CheckSelectedMasterTable(dataTableId);
					if(str == strName && selectState != itemCheckState)
					{
						bIsModified = true;
						break;
					}
				}

				if (bIsModified)
					break;
			}

			if (!bIsModified)
			{
				// Each attribute column holds an integer, and only 1 (CheckState.Checked) counts
				// as set; for example, a stored 0 with Bold ticked marks the form modified.
				if (checkBoxBold.Checked != (int.Parse(m_RowAllergen[1].ToString()) == (int)CheckState.Checked))
					bIsModified = true;
				else if (checkBoxItalic.Checked != (int.Parse(m_RowAllergen[2].ToString()) == (int)CheckState.Checked))
					bIsModified = true;
				else if (checkBoxUnderline.Checked != (int.Parse(m_RowAllergen[3].ToString()) == (int)CheckState.Checked))
					bIsModified = true;
				else if (checkBoxReverse.Checked != (int.Parse(m_RowAllergen[4].ToString()) == (int)CheckState.Checked))
					bIsModified = true;
				else if (checkBoxBox.Checked != (int.Parse(m_RowAllergen[5].ToString()) == (int)CheckState.Checked))
					bIsModified = true;
				else if (checkBoxCapital.Checked != (int.Parse(m_RowAllergen[6].ToString()) == (int)CheckState.Checked))
					bIsModified = true;
			}
			return bIsModified;
		}

		private void RefreshDisplay() {
			checkBoxBold.Checked = int.Parse(m_RowAllergen[1].ToString()) == (int)CheckState.Checked;
			checkBoxItalic.Checked = int.Parse(m_RowAllergen[2].ToString()) == (int)CheckState.Checked;
			checkBoxUnderline.Checked = int.Parse(m_RowAllergen[3].ToString()) == (int)CheckState.Checked;
			checkBoxReverse.Checked = int.Parse(m_RowAllergen[4].ToString()) == (int)CheckState.Checked;
			checkBoxBox.Checked = int.Parse(m_RowAllergen[5].ToString()) == (int)CheckState.Checked;
			checkBoxCapital.Checked = int.Parse(m_RowAllergen[6].ToString()) == (int)CheckState.Checked;
			
			// Hidden attributes are forced off, so SaveChanges stores 0 for any attribute the
			// scale cannot use.
			if (!checkBoxBold.Visible)
				checkBoxBold.Checked = false;
			if (!checkBoxItalic.Visible)
				checkBoxItalic.Checked = false;
			if (!checkBoxUnderline.Visible)
				checkBoxUnderline.Checked = false;
			if (!checkBoxReverse.Visible)
				checkBoxReverse.Checked = false;
			if (!checkBoxBox.Visible)
				checkBoxBox.Checked = false;
			if (!checkBoxCapital.Visible)
				checkBoxCapital.Checked = false;

			// Counts the items added so far, because SetItemCheckState needs the index of the item
			// just appended.
			int nPosition = 0;
			bool bIsAdd3 = false;
			bool bIsAdd9 = false;
            foreach (SlpDataTableId dataTableId in AllergenStatusConvert.m_UseMasterData.Keys)
			{
				bool bIspermited = m_SlpClient.IsDataViewSupported(dataTableId);
				// On NZ/Australia a permitted Additive or NutritionInfo table is held back here
				// and appended after the loop. Elsewhere NutritionInfo is never listed.
				if (SlpUtils.IsNzAust)
				{
					if (dataTableId == SlpDataTableId.Additive)
					{
						if (bIspermited)			//When the scale has authority to use Additives ,never display it
						{
							bIsAdd3 = true;
							bIspermited = false;
						}
					}
					else if (dataTableId == SlpDataTableId.NutritionInfo)
					{
						if (bIspermited) // When the scale has authority to use Nutrition Information
						{
							bIsAdd9 = true;
							bIspermited = false;
						}
					}
				}
				else
				{
					if (dataTableId == SlpDataTableId.NutritionInfo)
						bIspermited = false;
				}
				if (bIspermited)
				{
					// Items are appended without clearing the list first, which works because
					// RefreshDisplay is only called from Load.
					checkMasterData.Items.Add(ResourceManage.GetString("DataTable" + (int)dataTableId));
					CheckState cs = CheckSelectedMasterTable(dataTableId);
					checkMasterData.SetItemCheckState(nPosition, cs);
					nPosition++;
				}
			}

			if (bIsAdd3)
			{
				// The deferred Additive entry is shown under the Food name but keeps Additive's
				// stored flag. Food permission is also turned on in the general settings.
				checkMasterData.Items.Add(ResourceManage.GetString("DataTable" + (int)SlpDataTableId.Food));
				CheckState cs = CheckSelectedMasterTable(SlpDataTableId.Additive);
				checkMasterData.SetItemCheckState(nPosition, cs);
				nPosition++;
				theApp.theSetup.m_GeneralSettings.m_aDataPermissions.SetSetting((int)SlpDataTableId.Food, true);
			}
			if (bIsAdd9)
			{
				checkMasterData.Items.Add(ResourceManage.GetString("DataTable" + (int)SlpDataTableId.NutritionInfo));
				CheckState cs = CheckSelectedMasterTable(SlpDataTableId.NutritionInfo);
				checkMasterData.SetItemCheckState(nPosition, cs);
				nPosition++;
			}

			selectDescription.RefreshList();
		}

		private CheckState CheckSelectedMasterTable(SlpDataTableId tableId)
		{
			CheckState cs = CheckState.Unchecked;
			ALLERGENSTATUS_FIELDS fieldsId = AllergenStatusConvert.m_UseMasterData[tableId];
			// Only the stored value 1 gives Checked; 0 or any other value gives Unchecked.
			byte selectedTableValue = Convert.ToByte(m_RowAllergen[(int)fieldsId]);
			if (selectedTableValue == 1)
			{
				cs = CheckState.Checked;
			}
			return cs;

		}

		/// <summary>
		/// Returning false for an index past the end is how the list control learns there are no
		/// more rows. Column 0 shows the record number and column 1 the description.
		/// </summary>
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag) {
			bool bValidRes = false;
			if (nIdx < m_RowsAllergenItems.Count) {
				DataRow row = (DataRow)m_RowsAllergenItems[nIdx];
				int nResourceNo = m_tableAllergenItems.GetNumericValue(row, 0);
				aStrings[0] = nResourceNo.ToString();
				string strText = m_tableAllergenItems.GetStringValue(row, 1);
				aStrings[1] = strText;
				bValidRes = true;
			}
			return bValidRes;
		}

		private bool DoAdd(ref int nIdx, ref bool bIsNew){
			// Finds the first gap in the record numbers. For sorted records 1, 2 and 4, the loop
			// stops with nNewRecNo = 3 and nIdx = 2, which is also where that row belongs.
			long nNewRecNo = 1;
			nIdx = 0;
			foreach (DataRow oldrow in m_RowsAllergenItems) {
				if (m_tableAllergenItems.GetRecordNo(oldrow) != nNewRecNo)
					break;
				nNewRecNo++;
				nIdx++;
			}

			bool bChangeOccured = false;
			DataRow row = null;
			// When no gap is found below MaxRecNo, the scale memory is full, so no dialog is shown
			// and row stays null.
			if (nNewRecNo <= m_tableAllergenItems.MaxRecNo) {
				bChangeOccured = ShowDialog(ref row, nNewRecNo, ref nIdx, ref bIsNew);
			} else {
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SCALEMEM_FULL);
			}
			// ShowDialog may change nIdx and bIsNew if the user types a different record number.
			// An index at or past the end appends, an existing record is overwritten, and a new
			// number is inserted in sorted position.
			if (row != null) {
				if (nIdx >= m_RowsAllergenItems.Count) {
					m_dataTableAllergenItems.Rows.Add(row);
					m_RowsAllergenItems.Add(row);
				} else if (!bIsNew) {
					m_tableAllergenItems.CopyRowValues(m_dataTableAllergenItems.Rows[nIdx], row);
					m_tableAllergenItems.CopyRowValues((DataRow)m_RowsAllergenItems[nIdx], row);
				} else {
					m_dataTableAllergenItems.Rows.InsertAt(row, nIdx);
					m_RowsAllergenItems.Insert(nIdx, row);
				}
				bChangeOccured = true;
			}
			// Runs even when the dialog was cancelled or no row changed.
			m_tableAllergenItems.Update(m_dataTableAllergenItems);
			selectDescription.RefreshItems();
			return bChangeOccured;
		}

		private bool DoEdit(ref int nIdx, ref bool bIsNew){
			bool bChangeOccured = false;
			if (nIdx >= 0 && nIdx < m_RowsAllergenItems.Count) {
				DataRow row = (DataRow)m_RowsAllergenItems[nIdx];
				long nRecNo = m_tableAllergenItems.GetRecordNo(row);

				// Changing the record number in the dialog can edit a different existing row or
				// create a new row. In the second case the original row stays and the new row is
				// inserted at its sorted position.
				bChangeOccured = ShowDialog(ref row, nRecNo, ref nIdx, ref bIsNew);
				if (bIsNew) {
					if (nIdx >= m_RowsAllergenItems.Count) {
						m_dataTableAllergenItems.Rows.Add(row);
						m_RowsAllergenItems.Add(row);
					} else {
						m_dataTableAllergenItems.Rows.InsertAt(row, nIdx);
						m_RowsAllergenItems.Insert(nIdx, row);
					}
				}

			}
			m_tableAllergenItems.Update(m_dataTableAllergenItems);
			selectDescription.RefreshItems();
			return bChangeOccured;
		}

		/// <summary>
		/// After confirmation, the row is removed from both collections and the single-record range
		/// nRecNo..nRecNo is logged and deleted.
		/// </summary>
		private bool DoDelete(int nIdx){
			bool bChangeOccured = false;
			if (nIdx < m_RowsAllergenItems.Count) {
				if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), theApp.sSoftName, MessageBoxButtons.OKCancel) == DialogResult.OK) {
					DataRow row = (DataRow)m_RowsAllergenItems[nIdx];
					long nRecNo = m_tableAllergenItems.GetRecordNo(row);
					m_dataTableAllergenItems.Rows.Remove(row);
					m_RowsAllergenItems.RemoveAt(nIdx);
					m_SlpClient.LogDeletion(m_tableAllergenItems, nRecNo, nRecNo);
					m_tableAllergenItems.Delete(nRecNo, nRecNo);
					bChangeOccured = true;
				}
			}
			return bChangeOccured;
		}

		private bool ShowDialog(ref DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew) {
			bool bDialogAccepted = false;
			EditAllergenItem dlg = new EditAllergenItem();
			string strText = string.Empty;
			if (row != null)
			{
				strText = m_tableAllergenItems.GetStringValue(row, 1);
			}

			// The dialog exchanges its values through static members, so they are set before
			// showing it and read back afterwards.
			EditAllergenItem.Description = strText;
			EditAllergenItem.RecNo = (int)nRecNo;
			// A description shorter than two characters is treated like Cancel, and row is left
			// unchanged.
			if (dlg.ShowDialog() == DialogResult.OK && EditAllergenItem.Description.Length > 1)
			{
				// FindRow decides whether the entered number refers to the row being edited,
				// another existing row, or an unused number. For an unused number it also gives
				// the insertion index.
				int nFoundIdx = FindRow(EditAllergenItem.RecNo, ref row);
				if (row != null)
				{
					bIsNew = false;
					if (nFoundIdx != -1)
						nIdx = nFoundIdx;
				}
				else
				{
					bIsNew = true;
					row = m_dataTableAllergenItems.NewRow();
					m_tableAllergenItems.SetDefaults(row, EditAllergenItem.RecNo);
					nIdx = nFoundIdx;
				}

				m_tableAllergenItems.SetValue(row, 1, EditAllergenItem.Description);
				bDialogAccepted = true;
			}
			return bDialogAccepted;
		}

		private void SaveChanges()
		{
			// Each list item's check state is written to the flag field of the table whose
			// resource name matches the item's mapped name.
			for (int i = 0; i < checkMasterData.Items.Count; i++)
			{
				CheckState itemCheckState = checkMasterData.GetItemCheckState(i);
				string strName = GetMasterItemName(i);
				foreach (SlpDataTableId dataTableId in AllergenStatusConvert.m_UseMasterData.Keys)
				{
					if (ResourceManage.GetString("DataTable" + (int)dataTableId) == strName)
					{
						m_tableAllergen.SetValue(m_RowAllergen, (int)AllergenStatusConvert.m_UseMasterData[dataTableId], itemCheckState == CheckState.Checked ? 1 : 0);
					}
				}
			}
			m_tableAllergen.SetValue(m_RowAllergen, 1, checkBoxBold.Checked ? 1 : 0);
			m_tableAllergen.SetValue(m_RowAllergen, 2, checkBoxItalic.Checked ? 1 : 0);
			m_tableAllergen.SetValue(m_RowAllergen, 3, checkBoxUnderline.Checked ? 1 : 0);
			m_tableAllergen.SetValue(m_RowAllergen, 4, checkBoxReverse.Checked ? 1 : 0);
			m_tableAllergen.SetValue(m_RowAllergen, 5, checkBoxBox.Checked ? 1 : 0);
			m_tableAllergen.SetValue(m_RowAllergen, 6, checkBoxCapital.Checked ? 1 : 0);
			// Nothing reaches the table store until this Update; all the earlier SetValue calls
			// only change the in-memory row.
			m_tableAllergen.Update(m_dataTableAllergen);
		}

		/// <summary>
		/// Returns -1 when editrow already has nRecNo, so the caller keeps its index. Otherwise it
		/// scans the sorted list: for records 1, 2 and 5 and nRecNo 3 it returns 2 with editrow
		/// null. A match returns its index with editrow set to that row, and a number past the end
		/// returns Count.
		/// </summary>
		private int FindRow(int nRecNo, ref DataRow editrow)
		{
			int nRes = -1;
			if (editrow != null)
			{
				nRes = m_tableAllergenItems.GetNumericValue(editrow, 0);
				if (nRes == nRecNo)
				{
					return -1;
				}
			}

			for (int i = 0; i < m_RowsAllergenItems.Count; i++)
			{
				nRes = m_tableAllergenItems.GetNumericValue(((DataRow)m_RowsAllergenItems[i]), 0);
				if (nRes == nRecNo)
				{
					editrow = (DataRow)m_RowsAllergenItems[i];
					return i;
				}
				else if (nRes > nRecNo)
				{
					editrow = null;
					return i;
				}
			}
			editrow = null;
			return m_RowsAllergenItems.Count;
		}

		public void EnableAttributeCheckBoxs()
		{
			// Without setup data, the designer positions stay in place and every checkbox stays
			// visible.
			if (theApp.theSetup != null)
			{
				SlpScaleModel scalemodel = theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel;
				int nPosition = 0;

				switch (scalemodel)
				{
					// Models 3970 and 9970 always show Bold and never show Italic, whatever the
					// font permissions say. Other models follow IsFontAttributePermitted.
					case SlpScaleModel.MODEL_3970:
                    case SlpScaleModel.MODEL_9970: 
						checkBoxBold.Location = m_HilightTypePosList[nPosition];
						nPosition++;
						break;
					default:
						if (theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.BOLD))
						{
							checkBoxBold.Location = m_HilightTypePosList[nPosition];
							nPosition++;
						}
						else
							checkBoxBold.Visible = false;
						break;
				}

				switch (scalemodel)
				{
					case SlpScaleModel.MODEL_3970:
                    case SlpScaleModel.MODEL_9970: 
						checkBoxItalic.Visible = false;
						break;
					default:
						if (theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.ITALIC))
						{
							checkBoxItalic.Location = m_HilightTypePosList[nPosition];
							nPosition++;
						}
						else
							checkBoxItalic.Visible = false;
						break;
				}
				// Slots are taken in order. For example, with Italic and Reverse refused,
				// Underline moves to (12,91), Box to (174,66) and Capital to (174,91).
				if (theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.UNDERLINE))
				{
				    checkBoxUnderline.Location = m_HilightTypePosList[nPosition];
					nPosition++;
				}
				else
					checkBoxUnderline.Visible = false;
				if (theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.REVERSE))
				{
					checkBoxReverse.Location = m_HilightTypePosList[nPosition];
					nPosition++;
				}
				else
					checkBoxReverse.Visible = false;
				if (theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.BOX))
				{
					checkBoxBox.Location = m_HilightTypePosList[nPosition];
					nPosition++;
				}
				else
					checkBoxBox.Visible = false;

				if (theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.CAPITAL))
				{
					checkBoxCapital.Location = m_HilightTypePosList[nPosition];
					nPosition++;
				}
				else
					checkBoxCapital.Visible = false;
			}
		}

		private void SetupAllergenSetting_Shown(object sender, EventArgs e)
		{
			buttonSave.Focus();		//For SelectionListControl Initialize
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			checkMasterData.Focus();	//For ButtonEx Initialize
		}
	}
}

/*
 * Lays out a list of fields as title-and-editor pairs in a grid of colored blocks inside
 * panelArea. It loads each editor from a DataRow, or from the OnGetValue event, and writes edited
 * values back. InitFields builds the blocks through AddTitle and AddField. AddField appends each
 * registered editor to three parallel lists: fields, controls and loaded values. RefreshField,
 * UpdateFieldValues and the lookup methods address editors by their shared index in those lists.
 * The host sets m_FieldList, and optionally m_DbTable and m_rowData, before InitFields, and can
 * use the events to override reading, writing, validation, browsing and which value-list entries
 * are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Teltavik.Slp.Accessory;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.Behavior;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// FieldEditPanel layouts fields in a panel
	/// </summary>
	public class FieldEditPanel : UserControl
	{
		/// <summary>
		/// Pixel gap used throughout the layout: between blocks, between title and editor, around
		/// the edge of panelArea, and between a number box and its browse button.
		/// </summary>
		private const int nMargin = 2;

		public SlpClient			m_SlpClient;
		public SlpFieldList			m_FieldList;
		public SlpDbTable			m_DbTable;
		public DataRow				m_rowData;
		/// <summary>
		/// Set by UpdateFieldValues when a control differs from its loaded value, and by browse or
		/// right-click changes. Only RefreshFieldValues clears it.
		/// </summary>
		public bool					m_bIsModified;
		/// <summary>
		/// When true, the title-number combo under flag 1 or 2 is cleared and refilled on every
		/// refresh, not only when it is still empty.
		/// </summary>
		public bool					m_bIsEditField = false;
		/// <summary>
		/// When true, 51 is added to title numbers when the flag-2 combo is built, and again when
		/// the selection is written back in UpdateFieldValues.
		/// </summary>
		public bool					m_bIsAstraScale = false;
		/// <summary>
		/// Compared with OpenForm.MainWindow. Only in that form are the read-only code-and-name
		/// text boxes built and the deposit and fixed-price coupling handled.
		/// </summary>
		public int					m_nOpenForm;
		/// <summary>
		/// Picks how RefreshComboValue builds the combo for field id 9. A value of 1 merges
		/// m_aFieldTitle with the field's values of 51 and up, 2 uses m_aFieldTitle1, and any other
		/// value uses the field's own list.
		/// </summary>
		public byte					m_nFlg = 0;
		/// <summary>
		/// Records whether the last flag-2 refresh found m_aFieldTitle1 empty, so UpdateFieldValues
		/// reads the selection back from the same list the combo was filled from.
		/// </summary>
		private bool				m_bEmptyAcAstra = false;
		private bool				m_bIsUserDefCtrlBackColor = false;
		/// <summary>
		/// When equal to otherform.labelformat, numeric fields without a value list get a combo
		/// filled from a table instead of a NumTextBox.
		/// </summary>
		public int					isCassetteForm = 0;
		/// <summary>
		/// Titles listed first in the flag-1 combo. Entry i is shown with value i+1.
		/// </summary>
		public SlpArrayList			m_aFieldTitle = new SlpArrayList();
		/// <summary>
		/// Copy of the rebuilt title field from the last flag-1 or flag-2 refresh. Under flag 1,
		/// RefreshField swaps it into the active field list, so UpdateFieldValues indexes the list
		/// the combo actually shows.
		/// </summary>
		SlpField					m_fieldTemp = new SlpField();

		/// <summary>
		/// Read-only overlay text boxes, keyed by the index their number box gets in
		/// m_aActiveCtrlList. RefreshField finds each one with the same index it uses for the
		/// number box.
		/// </summary>
		Dictionary<int, TextBox>    m_dicTextCtrl = new Dictionary<int, TextBox>();
		/// <summary>
		/// Last selected index of the expiry-date-flag combo.
		/// </summary>
		public int                  m_nExpFlag = 0;
		/// <summary>
		/// When false, InitFields skips both image-number fields.
		/// </summary>
		public bool                 m_bDisplayImageNo = true;

		#region "Variable - Cassette form use"
		/// <summary>
		/// Maps combo index to label-format number. Index 0 holds 0 for the "None" entry.
		/// </summary>
		int[] m_labelFormatVal = null;
		/// <summary>
		/// Maps combo index to preset page number. Index 0 holds 0 for the "None" entry.
		/// </summary>
		ArrayList a_PresetKeys = null;
		/// <summary>
		/// Label-format records as returned by the client, sorted by their numeric first column.
		/// </summary>
		ArrayList a_labelformat = null;
		#endregion


		#region Designer

		public System.Windows.Forms.Panel panelArea;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the empty panel is created here. Field controls are built later, by InitFields.
		/// </summary>
		public FieldEditPanel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panelArea is anchored on all four sides, and AutoScroll lets the control scroll when
		/// InitFields makes panelArea larger than the control.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelArea = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelArea
			// 
			this.panelArea.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.panelArea.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelArea.Location = new System.Drawing.Point(0, 0);
			this.panelArea.Name = "panelArea";
			this.panelArea.Size = new System.Drawing.Size(788, 240);
			this.panelArea.TabIndex = 0;
			// 
			// FieldEditPanel
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelArea);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Name = "FieldEditPanel";
			this.Size = new System.Drawing.Size(788, 240);
			this.Load += new EventHandler(this.FieldEditPanel_Load);
			this.ResumeLayout(false);

		}

		#endregion

		#region Properties

		public int DisplayFieldCount
		{
			get 
			{
				// Returns 0 in design mode or when there is no field list. The count covers
				// enabled and displayed fields; it does not apply the image-number filter used in
				// InitFields.
				if (SlpUtils.IsInDesignMode() || m_FieldList == null)
					return 0;

				int nCount = 0;
				foreach (SlpField slpField in m_FieldList.m_aFields)
				{
					if (slpField.m_bIsEnabled && slpField.m_bIsDisplay)
						nCount++;
				}
				return nCount;
			}
		}
		
		public bool IsModified
		{
			get {return m_bIsModified;}
			set {m_bIsModified = value;}
		}

		/// <summary>
		/// InitFields does no layout when this is zero or less.
		/// </summary>
		private int m_nNumColumns = 2;

		[
		Category("Appearance"),
		DefaultValue(2),
		Description("Number of columns of fields to display")
		]
		public int NumColumns
		{
			get {return m_nNumColumns;}
			set {m_nNumColumns = value;}
		}

		/// <summary>
		/// Used for every block and title, but only when IsUserDefCtrlBackColor is true.
		/// </summary>
		KnownColor m_ColorType = KnownColor.Control;

		[
		Category("Appearance"),
		DefaultValue(KnownColor.Control),
		Description("Number of columns of fields to display")
		]
		public KnownColor ControlBackColor
		{
			get {return m_ColorType;}
			set {m_ColorType = value;}
		}

		[
		Category("Appearance"),
		DefaultValue(false),
		Description("Number of columns of fields to display")
		]
		public bool IsUserDefCtrlBackColor
		{
			get {return m_bIsUserDefCtrlBackColor;}
			set {m_bIsUserDefCtrlBackColor = value;}
		}
		#endregion
		#region public method
		public Control GetFieldControl(int nFieldId)
		{
			// Walks the field list in step with the control list and returns the control of the
			// first matching field. Returns null when the id is absent or the control list is
			// shorter.
			int counter = 0;
			foreach (object field in m_aActiveFieldList)
			{
				if (((SlpField) field).m_nId == nFieldId && counter < m_aActiveCtrlList.Count)
					return (Control) m_aActiveCtrlList[counter];
				
				counter++;
			}
			return null;
		}
		/// <summary>
		///  Return panel value of field (must be numeric).
		///  For combobox, return the value from value list, not the item index.
		///  Use this to retrieve numeric fields, especially from value list.
		/// </summary>
		/// <param name="nFieldId"></param>
		/// <returns></returns>
		public int GetNumFieldValue(int nFieldId)
		{

			// Returns -1 when the id is absent. On a match whose control is neither a NumTextBox
			// nor a ComboBoxEx, such as a string TextBox, the loop continues, so such a field also
			// yields -1.
			int counter = 0;
			foreach (SlpField field in m_aActiveFieldList)
			{
				if (field.m_nId == nFieldId && counter < m_aActiveCtrlList.Count)
				{
					Control cntl = (Control) m_aActiveCtrlList[counter];
					if (cntl is NumTextBox)
						return ((NumTextBox)cntl).NumValue;
					else if (cntl is ComboBoxEx)
						return SlpFieldList.GetComboBoxFieldValue(field, (ComboBoxEx) cntl);
				}
				counter++;
			}

			return -1;
		}

		public void SetDecPtDigits(int nFieldId, int nDecPtDigits)
		{
			// The integer is read before the digit count changes and assigned back afterwards, so
			// the box keeps the same stored number under the new setting. Missing fields and
			// non-numeric controls are ignored.
			Control ctrl = GetFieldControl(nFieldId);
			if (ctrl != null)
			{
				if (ctrl is NumTextBox)
				{
					NumTextBox numField= (NumTextBox)ctrl;
					int nValue = numField.NumValue;
					numField.m_nDecPtDigits = nDecPtDigits;
					numField.NumValue = nValue;
				}
			}
		}

		int GetFieldIndex(SlpField field)
		{
			// Compares by reference, so only the object AddField registered (or the copy
			// RefreshField swapped in) is found, not an equal copy. Returns -1 when absent.
			for (int x = 0; x < this.m_aActiveFieldList.Count; x++)
				if (field == (SlpField)this.m_aActiveFieldList[x])
					return x;
			return -1;
		}
		
		#endregion
		#region private method
		private void RefreshStringValue(TextBox textField, SlpField field)
		{
			// OnGetValue gets the first say, and a non-null result must be a string. On a null
			// result the text comes from the row, or is empty when there is no table or row.
			Object testValue = null;
			if (OnGetValue != null)
			{
				testValue = OnGetValue(field);
				if (testValue != null)
					textField.Text = (string) testValue;
			}

			if (testValue == null)
			{
				if (m_DbTable == null || m_rowData == null)
					textField.Text = "";
				else
					textField.Text = m_DbTable.GetStringValue(m_rowData, field.m_nId);
			}
		
			textField.MaxLength = field.m_nEditWidth;
		}

		private int RefreshNumericValue(NumTextBox numTextField, SlpField field)
		{

			// Same order as for strings, but a non-null OnGetValue result must be a boxed int.
			// Returns the box's m_nValue after the assignment; callers record it as the loaded
			// value.
			Object testValue = null;
			if (OnGetValue != null)
			{
				testValue = OnGetValue(field);
				if (testValue != null)
					numTextField.NumValue = (int) testValue;
			}

			if (testValue == null)
			{
				if (m_DbTable == null || m_rowData == null)
					numTextField.NumValue = 0;
				else
					numTextField.NumValue = m_DbTable.GetNumericValue(m_rowData, field.m_nId);
			}
			return numTextField.m_nValue;
		}

		private int RefreshComboValue(ComboBoxEx comboBoxField, SlpField field)
		{
			// The combo is filled only while it has no items, so later refreshes just reselect.
			// The return value is the loaded number, not the combo index.
			bool bUpdateList = comboBoxField.Items.Count == 0;
			int nValue;


			Object testValue = null;
			if (OnGetValue != null)
			{
				testValue = OnGetValue(field);
				if (testValue != null)
					nValue = (int) testValue;
			}

			if (testValue == null)
			{
				if (m_DbTable == null || m_rowData == null)
					nValue = 0;
				else
					nValue = m_DbTable.GetNumericValue(m_rowData, field.m_nId);
			}
			else
			{
				nValue = (int) testValue;
			}

			// Builds a new field whose values are the m_aFieldTitle entries numbered from 1,
			// followed by the original values of 51 and up. For example, titles A and B with
			// original values 3, 51 and 60 give the list A=1, B=2, 51, 60, and a loaded value of
			// 51 selects combo index 2.
			if (m_nFlg == 1 && field.m_nId == 9)
			{
				if (m_bIsEditField == true)
				{
					bUpdateList = true;
					comboBoxField.Items.Clear();
				}
				//create a new field
				SlpField newField = new SlpField(field);
				// One scratch object is reused for every entry. Each entry added is a new
				// SlpFieldValue built from it.
				SlpFieldValue newValue = new SlpFieldValue();
				newField.m_aValues.Clear();
				if (m_aFieldTitle.Count != 0)
				{
					for (int i = 0; i < m_aFieldTitle.Count; i++)
					{
						newValue.m_nValue = i+1;
						newValue.m_sName = ((ArrayList)m_aFieldTitle)[i].ToString();
						((ArrayList)newField.m_aValues).Add(new SlpFieldValue(newValue));
					}
				}

				for(int index = 0; index < field.m_aValues.Count; index++)
				{
					if (((SlpFieldValue)((ArrayList)field.m_aValues)[index]).m_nValue >= 51)
					{
						newValue.m_nValue = ((SlpFieldValue)((ArrayList)field.m_aValues)[index]).m_nValue;
						newValue.m_sName = ((SlpFieldValue)((ArrayList)field.m_aValues)[index]).m_sName;
						((ArrayList)newField.m_aValues).Add(new SlpFieldValue(newValue));
					}
				}
				// The rebuilt field replaces the parameter only inside this method; the caller's
				// field keeps its own list. m_fieldTemp keeps the rebuilt copy for RefreshField.
				field = new SlpField(newField);
				m_fieldTemp = new SlpField(newField);
				for (int x = 0; x < field.m_aValues.Count; x++)
				{
					SlpFieldValue fieldValue = (SlpFieldValue) ((ArrayList)field.m_aValues)[x];
					if (bUpdateList)
						comboBoxField.Items.Add(fieldValue.m_sName);

					if (fieldValue.m_nValue == nValue)
						comboBoxField.SelectedIndex = x;
				}
			}
			else if (m_nFlg == 2 && field.m_nId == 9)
			{
				if (m_bIsEditField == true)
				{
					bUpdateList = true;
					comboBoxField.Items.Clear();
				}

				if (m_aFieldTitle1.Count == 0)
				{
					m_bEmptyAcAstra = true;
					for (int x = 0; x < field.m_aValues.Count; x++)
					{
						SlpFieldValue fieldValue = (SlpFieldValue) ((ArrayList)field.m_aValues)[x];
						if (bUpdateList)
							comboBoxField.Items.Add(fieldValue.m_sName);

						if (fieldValue.m_nValue == nValue)
							comboBoxField.SelectedIndex = x;
					}
				}
				else
				{
					m_bEmptyAcAstra = false;
					SlpField newField = new SlpField(field);
					SlpFieldTitle newValue = new SlpFieldTitle();
					newField.m_aValues.Clear();
					
					for (int i = 0; i < m_aFieldTitle1.Count; i++)
					{
						if (m_bIsAstraScale)
						{
							// For example, title number 3 becomes 54 here, so a loaded value of 54
							// selects it. UpdateFieldValues adds the same 51 when writing back.
							newValue.m_nTitleNo = ((SlpFieldTitle)m_aFieldTitle1[i]).m_nTitleNo + 51;
						}
						else
						{
							newValue.m_nTitleNo = ((SlpFieldTitle)m_aFieldTitle1[i]).m_nTitleNo;
						}
						newValue.m_strTitleText = ((SlpFieldTitle)m_aFieldTitle1[i]).m_strTitleText;
						newValue.m_nModel = ((SlpFieldTitle)m_aFieldTitle1[i]).m_nModel;
						((ArrayList)newField.m_aValues).Add(new SlpFieldTitle(newValue));
					}
					
					field = new SlpField(newField, 5);
					m_fieldTemp = new SlpField(newField, 5);

					for (int x = 0; x < field.m_aValues.Count; x++)
					{
						SlpFieldTitle fieldValue = (SlpFieldTitle)((ArrayList)field.m_aValues)[x];
						if (bUpdateList)
							comboBoxField.Items.Add(fieldValue.m_strTitleText);

						if (fieldValue.m_nTitleNo == nValue)
							comboBoxField.SelectedIndex = x;
					}
				}
			}
			else
			{
				// Without OnCheckValueUsed, the combo index equals the value-list index. With it,
				// only used values are listed, so the two indexes can differ and the selection is
				// found by other means.
				for (int x = 0; x < field.m_aValues.Count; x++)
				{
					SlpFieldValue fieldValue = (SlpFieldValue) ((ArrayList)field.m_aValues)[x];
					if (OnCheckValueUsed == null)
					{
						if (bUpdateList)
							comboBoxField.Items.Add(fieldValue.m_sName);
						if (fieldValue.m_nValue == nValue)
							comboBoxField.SelectedIndex = x;
					}
					else
					{
						if (OnCheckValueUsed == null || OnCheckValueUsed(field, fieldValue)) 
						{
							if (bUpdateList)
							{
								comboBoxField.Items.Add(fieldValue.m_sName);
								// While filling, the matching entry is the one just added, so its
								// index is the last item.
								if (fieldValue.m_nValue == nValue)
									comboBoxField.SelectedIndex = comboBoxField.Items.Count - 1;
							}
							else
							{
								if (fieldValue.m_nValue == nValue)
								{
									// On later refreshes the item is found by name. IndexOf
									// returns the first item with that name. When the name occurs
									// more than once, x, the position in the full value list, is
									// used if it is within the item count; for items "1/2 m", "1/2
									// m" with the match at x=1, the second item is selected.
									int nIndex = comboBoxField.Items.IndexOf(fieldValue.m_sName);
									if (comboBoxField.SelectedIndex != nIndex)
									{
										int nSameCount = 0;
										for (int i = 0; i < comboBoxField.Items.Count; i++)
										{
											if (fieldValue.m_sName == comboBoxField.Items[i].ToString())
											{
												nSameCount++;
											}
										}
										//fixed bug that cannot get comboBoxField.Items.Count in some cases
										//duplicate text in comboBoxField.Items at addtime: "*1/2 m*" and "*1/2 m"
										if (nSameCount > 1)
										{
											if (x <= comboBoxField.Items.Count)
												comboBoxField.SelectedIndex = x;
											else
												comboBoxField.SelectedIndex = nIndex;
										}
										else
											comboBoxField.SelectedIndex = nIndex;
									}
									else
										comboBoxField.SelectedIndex = nIndex;
								}
							}
						}
					}
				}
			}
			
			return nValue;
		}


		/// <summary>
		/// Places a label at the title rectangle, in coordinates relative to the block panel,
		/// showing the field name in the global font.
		/// </summary>
		private void AddTitle(SlpField field, Rectangle rectTitle, Panel panel, Color bkgColor)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Location = rectTitle.Location;
			label.Size = rectTitle.Size;
			label.Text = field.m_sName;
			label.BackColor = bkgColor;
			label.Font = Teltavik.Slp.UI.Behavior.Font.FontStyle(Teltavik.Slp.UI.Behavior.Font.FontType.Global);
			panel.Controls.Add(label);
		}

		private void AddField(SlpField field, Rectangle rectField, Panel panel)
		{
			// Command fields get no editor and no list entry, so they take no index in the
			// parallel lists.
			if (field.m_nType == dbType.Command)
			{
				return;
			}
			else if (field.m_nType == dbType.String || field.m_nType == dbType.MultiLangString)
			{
				TextBox textField = new TextBox();
				textField.Location = rectField.Location;
				textField.Size = new Size(rectField.Width, 22);
				textField.Tag = field;
				RefreshStringValue(textField, field);
				panel.Controls.Add(textField);
				m_aActiveCtrlList.Add(textField);
				m_aActiveFieldList.Add(field);
				m_aValuesList.Add(textField.Text);
			}
			else
			{
				// Numeric fields without a value list, other than the title number, get a
				// NumTextBox; in the label-format form they get a combo fed from a table instead.
				if (!field.HasValueList && field.m_nId != (int)DbFldNumbers.TitleNo)
				{
					if (isCassetteForm == (int)otherform.labelformat)
					{

						//ComboBoxField
						ComboBoxEx comboBoxField = new ComboBoxEx();
						comboBoxField.Location = rectField.Location;
						comboBoxField.Size = new Size(rectField.Width, 23);
						comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
						panel.Controls.Add(comboBoxField);
						
						int nCounter = 1;

						// Records are sorted by numeric first column. The combo shows "None" and
						// then each record's second column, and m_labelFormatVal holds the record
						// number at the same index. Records (5,"X") and (2,"Y") give items None,
						// Y, X with values 0, 2, 5.
						if (field.m_nId == (int)DbFldNumbers.LabelFormat)
						{
							a_labelformat = new System.Collections.ArrayList();
							System.Collections.IComparer IC = new ArrayComparerByNumeric(0);
							if (m_SlpClient.GetAllRecords(SlpDataTableId.LabelFormat, null, out a_labelformat) == SlpErrCode.ERR_OK)
							{
								a_labelformat.Sort(IC);

								m_labelFormatVal = new int[a_labelformat.Count + 1];
								m_labelFormatVal[0] = 0;
								comboBoxField.Items.Add("None");
								foreach (System.Collections.ArrayList lblformat in a_labelformat)
								{
									comboBoxField.Items.Add(lblformat[1].ToString());
									m_labelFormatVal[nCounter] = Convert.ToInt32(lblformat[0].ToString());
									nCounter++;
								}

								// The loaded number is appended to field.m_aValues;
								// comboBoxField_Validating reads m_aValues[0] as the previous
								// value. The control is registered only when the table read
								// succeeded.
								int nVal = RefreshComboValue(comboBoxField, field);
								field.m_aValues.Add(nVal);
								comboBoxField.Tag = field;
								comboBoxField.Validating += new CancelEventHandler(comboBoxField_Validating);
								m_aActiveCtrlList.Add(comboBoxField);
								m_aActiveFieldList.Add(field);
								m_aValuesList.Add(nVal);

								// When editing an existing record, the item with the loaded number
								// is selected. The last match wins, and -1 clears the selection
								// when none matches.
								if (this.isAdd == false)
								{
									int nIndex = -1;
									for (int i = 0; i < m_labelFormatVal.Length; i++)
									{
										if (m_labelFormatVal[i] == nVal)
										{
											nIndex = i;
										}
									}
									comboBoxField.SelectedIndex = nIndex;
								}
							}
						}
						// Item "0" comes first, then the first column of each date-time-format
						// row, so row i is item i+1. Validation parses the item text, so that text
						// is the value. With no matching row the "0" item is selected.
						if (field.m_nId == (int)DbFldNumbers.Timer1)
						{
							DataTable dtDateFormat;
							if (m_SlpClient.GetTable(SlpDataTableId.DateTimeFormat).Get(out dtDateFormat) == SlpErrCode.ERR_OK)
							{
								int m_nIndex = 0;
								int nVal = RefreshComboValue(comboBoxField, field);
								field.m_aValues.Add(nVal);
								comboBoxField.Tag = field;
								comboBoxField.Items.Add("0");
								for (int i = 0; i < dtDateFormat.Rows.Count; i++)
								{
									comboBoxField.Items.Add(dtDateFormat.Rows[i].ItemArray[0].ToString());
									if (Convert.ToInt32(dtDateFormat.Rows[i].ItemArray[0].ToString()) == nVal)
									{
										if (this.isAdd == false)
										{
											m_nIndex = i + 1;
										}
									}

								}
								comboBoxField.Validating += new CancelEventHandler(comboBoxField_Validating);
								m_aActiveCtrlList.Add(comboBoxField);
								m_aActiveFieldList.Add(field);
								m_aValuesList.Add(nVal);

								if (this.isAdd == false)
								{
									comboBoxField.SelectedIndex = m_nIndex;
								}
							}
						}
						if (field.m_nId == (int)DbFldNumbers.PresetPage)
						{
							DataTable dtPresetPage;
							if (m_SlpClient.GetTable(SlpDataTableId.TextBlock).Get(out dtPresetPage) == SlpErrCode.ERR_OK)
							{
								a_PresetKeys = new ArrayList();
								a_PresetKeys.Add(0);
								comboBoxField.Items.Add("None");
								ArrayList a_TempKeysList = new ArrayList();
								for (int i = 0; i < dtPresetPage.Rows.Count; i++)
								{
									a_TempKeysList.Add(Convert.ToInt32(dtPresetPage.Rows[i].ItemArray[2].ToString()));
								}
								// The page numbers are sorted as numbers. A new page
								// number is added only when it is greater than the highest so far,
								// so the sort order decides which numbers get listed.
								a_TempKeysList.Sort();
								// Starting at 0 means page numbers of 0 or below are never listed,
								// and repeats are dropped after sorting. Pages 3, 1, 3, 2 give
								// items None, #1, #2, #3 and keys 0, 1, 2, 3.
								int nHighestVal = 0;
								for (int i = 0; i < a_TempKeysList.Count; i++)
								{
									if (nHighestVal < Convert.ToInt32(a_TempKeysList[i]))
									{
										nHighestVal = Convert.ToInt32(a_TempKeysList[i]);
										comboBoxField.Items.Add("Preset Page #" + nHighestVal.ToString());
										a_PresetKeys.Add(nHighestVal);
									}
								}

								int nVal = RefreshComboValue(comboBoxField, field);
								field.m_aValues.Add(nVal);
								comboBoxField.Tag = field;
								comboBoxField.Validating += new CancelEventHandler(comboBoxField_Validating);
								m_aActiveCtrlList.Add(comboBoxField);
								m_aActiveFieldList.Add(field);
								m_aValuesList.Add(nVal);
								if (this.isAdd == false)
								{
									int nIndex = -1;
									for (int i = 0; i < a_PresetKeys.Count; i++)
									{
										if (Convert.ToInt32(a_PresetKeys[i]) == nVal)
										{
											nIndex = i;
										}
									}
									comboBoxField.SelectedIndex = nIndex;
								}
							}
						}
					}
					else
					{
						NumTextBox numTextField = new NumTextBox();
						// The value-changed and right-click handlers are wired only if the host
						// has subscribed before InitFields; later subscriptions do not reach
						// controls that already exist.
						if (OnNumericValueChanged != null)
							numTextField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate(numTextField_ValueChanged);
						numTextField.Tag = field;

						if (OnFieldRightClick != null)
							numTextField.MouseDown += new MouseEventHandler(field_MouseDown);

						numTextField.Location = rectField.Location;

						// A positive m_nSelectId means the value is picked from a table. The
						// number box keeps the original left edge and takes half the width plus
						// 14. For x=200 and width 180: the width becomes 90, the rectangle moves
						// to x=292, the box spans 200 to 304, and the button sits at 306.
						if (field.m_nSelectId > 0)
						{
							rectField.Width = rectField.Width / 2;
							rectField.Offset(rectField.Width + nMargin, 0);
							numTextField.Size = new Size(rectField.Width + 14, 22);

                            //Add for SetTextFromCode
                            if (this.m_nOpenForm == (int)OpenForm.MainWindow)
                            {
                                // For display-char-string fields, and for AutoX and AutoY when the
                                // flag is -1, a read-only TextBox with the same bounds is added
                                // before the number box, so it lies above it in z-order. It is
                                // keyed by the index the number box is about to get, and
                                // RefreshField fills it with "code : name".
                                if ((field.m_nIsDisplayCharString == SlpField.DisplayCharStringFlag.TRUE) || 
                                    ((int)field.m_nIsDisplayCharString == -1 && (field.m_nId == (int)DbFldNumbers.AutoX || field.m_nId == (int)DbFldNumbers.AutoY))) 
                                {                           
                                    TextBox txBox = new System.Windows.Forms.TextBox();
                                    txBox.Tag = field;
                                    txBox.Location = new Point(numTextField.Location.X, numTextField.Location.Y); 
                                    txBox.Size = new System.Drawing.Size(numTextField.Size.Width, numTextField.Size.Height);
                                    txBox.BringToFront();
                                    txBox.ReadOnly = true;
                                    txBox.Text = "";
                                    panel.Controls.Add(txBox);
                                    m_dicTextCtrl.Add(this.m_aActiveCtrlList.Count, txBox);
                                }
                            }

							ButtonEx btnBrowse = new ButtonEx();
							Point pointPos= new Point(rectField.Location.X + 14, rectField.Location.Y);
							btnBrowse.Location = pointPos;
							btnBrowse.ButtonType = ButtonEx.ButtonTypes.BrowseBlockText;
							btnBrowse.Size = ButtonEx.GetSize(btnBrowse);
							btnBrowse.BackColor = System.Drawing.SystemColors.Control;
							btnBrowse.Text = ResourceManage.GetString("TitleBrowse");
							btnBrowse.Click += new EventHandler(this.buttonBrowse_Click);
							panel.Controls.Add(btnBrowse);
							btnBrowse.Tag = field;
						}
						else
						{
							numTextField.Size = rectField.Size;
						}

						// Digits and limits are set before the first value is loaded into the box.
						numTextField.m_nDecPtDigits = field.m_nDecPtDigits;
						
						//fixed bug - set maximun and minimun values for field
						numTextField.m_nMaxValue = (int)field.m_nMaxValue;
						numTextField.m_nMinValue = (int)field.m_nMinValue;

						int nVal = RefreshNumericValue(numTextField, field);

						panel.Controls.Add(numTextField);
						m_aActiveCtrlList.Add(numTextField);
						m_aActiveFieldList.Add(field);
						m_aValuesList.Add(nVal);
					}
				}
				else
				{
					// The title number gets a NumTextBox only when it has no value list and
					// m_aFieldTitle1 is empty. Unlike the branch above, the box takes exactly the
					// left half, the button starts at the right half, and there is no overlay text
					// box.
					if (!field.HasValueList && m_aFieldTitle1.Count == 0 && field.m_nId == (int)DbFldNumbers.TitleNo)
					{
						NumTextBox numTextField = new NumTextBox();
						if (OnNumericValueChanged != null)
							numTextField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate(numTextField_ValueChanged);
						numTextField.Tag = field;

						if (OnFieldRightClick != null)
							numTextField.MouseDown += new MouseEventHandler(field_MouseDown);

						numTextField.Location = rectField.Location;

						if (field.m_nSelectId > 0)
						{
							rectField.Width = rectField.Width / 2;
							rectField.Offset(rectField.Width + nMargin, 0);
							numTextField.Size = new Size(rectField.Width, 22);

							ButtonEx btnBrowse = new ButtonEx();
							btnBrowse.Location = rectField.Location;
							btnBrowse.ButtonType = ButtonEx.ButtonTypes.BrowseBlockText;
							btnBrowse.Size = ButtonEx.GetSize(btnBrowse);
							btnBrowse.BackColor = System.Drawing.SystemColors.Control;
							btnBrowse.Text = ResourceManage.GetString("TitleBrowse");
							btnBrowse.Click += new EventHandler(this.buttonBrowse_Click);
							panel.Controls.Add(btnBrowse);
							btnBrowse.Tag = field;
						}
						else
						{
							numTextField.Size = rectField.Size;
						}

						numTextField.m_nDecPtDigits = field.m_nDecPtDigits;

						//fixed bug - set maximun and minimun values for field
						numTextField.m_nMaxValue = (int)field.m_nMaxValue;
						numTextField.m_nMinValue = (int)field.m_nMinValue;

						int nVal = RefreshNumericValue(numTextField, field);

						panel.Controls.Add(numTextField);
						m_aActiveCtrlList.Add(numTextField);
						m_aActiveFieldList.Add(field);
						m_aValuesList.Add(nVal);
					}
					else
					{
						ComboBoxEx comboBoxField = new ComboBoxEx();
						comboBoxField.Location = rectField.Location;
						comboBoxField.Size = new Size(rectField.Width, 23);
						comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
						// The combo is filled and selected before its handlers are attached, so
						// the initial selection does not run combobox_SelectedIndexChanged.
						int nValue = RefreshComboValue(comboBoxField, field);
						
						if (OnFieldRightClick != null)
							comboBoxField.MouseDown += new MouseEventHandler(field_MouseDown);

						comboBoxField.Validating += new CancelEventHandler(comboBoxField_Validating);
						comboBoxField.SelectedIndexChanged += new EventHandler(this.combobox_SelectedIndexChanged);
						comboBoxField.Tag = field;
						panel.Controls.Add(comboBoxField);
						m_aActiveCtrlList.Add(comboBoxField);
						m_aActiveFieldList.Add(field);
						m_aValuesList.Add(nValue);
					}
				}
			}
		}

		public void InitFields()
		{
			// Needs m_FieldList set, at least one column, and panelArea already sized. Panels
			// narrower than 100 pixels are treated as empty and get no layout.
			if (SlpUtils.IsInDesignMode() || m_FieldList == null || m_nNumColumns <= 0)
				return;

			Size sizePanelArea = panelArea.Size;
			if (sizePanelArea.Width < 100) // empty panel
				return;
			if (m_nOpenForm == (int)OpenForm.MainWindow)
				m_dicTextCtrl.Clear();
			
			
			// Example for width 788, 2 columns and 9 fields: nMaxRows is (9+1)/2 = 5 and nColWidth
			// is (788-4)/4 = 196. The title sits at x=2 with width 192, the editor at x=196, and
			// each block at x=4 with width 390, 30 high.
			int nRowHeight = 30;
			int nDspFldCount = DisplayFieldCount;
			int nRows = 0;
			int nMaxRows = (nDspFldCount + m_nNumColumns - 1) / m_nNumColumns;
			int nColWidth = (sizePanelArea.Width - 2 * nMargin) / (2 * m_nNumColumns);
			Rectangle rectColTitle = new Rectangle(nMargin, nMargin, nColWidth - 2 * nMargin, nRowHeight);
			Rectangle rectColField = new Rectangle(rectColTitle.Right + nMargin, nMargin, nColWidth - 2 * nMargin, nRowHeight);
			Rectangle rectBlock = new Rectangle(nMargin + nMargin, nMargin, nColWidth*2 - nMargin, nRowHeight);
			Color [] aBkgColors = {Color.Beige, Color.WhiteSmoke};

			Color blockBkgColor = Color.FromKnownColor(m_ColorType);
			
			int nBkgColorIndex = 0;
			
			panelArea.SuspendLayout();

			foreach (SlpField field in m_FieldList.m_aFields) 
			{
                if (m_bDisplayImageNo || (field.m_nId != (int)DbFldNumbers.ImageNo && field.m_nId != (int)DbFldNumbers.ImageNo2))
                {
					if (field.m_bIsEnabled && field.m_bIsDisplay)
                    {
                        bool bIsNewRow = false;
                        bool bSkip = false;
                        // A true result from OnAddField skips the block. Its out value is read as
                        // bIsNewRow, and when true together with a skip, the layout stays on the
                        // same row.
                        if (OnAddField != null) 
						{
							bSkip = OnAddField(field, rectColTitle, rectColField, out bIsNewRow);
						}
						if(bSkip == false)
						{
							Panel panelBlock = new Panel();
							panelBlock.Location = rectBlock.Location;
							panelBlock.Size = rectBlock.Size;
							if(this.m_bIsUserDefCtrlBackColor)
							{
								panelBlock.BackColor = blockBkgColor;
								AddTitle(field, rectColTitle, panelBlock, blockBkgColor);
							}
							else
							{
								// The block takes the current color and the index advances before
								// AddTitle, so each title gets the other color of the pair: a
								// Beige block has a WhiteSmoke title, and the next block the
								// reverse.
								panelBlock.BackColor = aBkgColors[nBkgColorIndex];
								nBkgColorIndex = (nBkgColorIndex + 1) % aBkgColors.Length;
								AddTitle(field, rectColTitle, panelBlock, aBkgColors[nBkgColorIndex]);
							}
							AddField(field, rectColField, panelBlock);
							bIsNewRow = false;
							panelArea.Controls.Add(panelBlock);
						}
						
						// After nMaxRows rows, the next block starts at the top of the next column
						// pair and the color sequence restarts.
						if (!bIsNewRow)
						{
							nRows++;
							if (nRows == nMaxRows)
							{
								rectBlock.Location = new Point(rectBlock.Left + nColWidth*2, nMargin);
								nRows = 0;
								nBkgColorIndex = 0;
							}
							else
								rectBlock.Offset(0, nRowHeight + nMargin);
						}
					}
				}
			}
			// Pads the last column with empty blocks. With 9 fields in 5 rows, the second column
			// holds 4 fields and gets one empty block.
			while (nRows < nMaxRows) 
			{
				Panel panelBlock = new Panel();
				panelBlock.Location = rectBlock.Location;
				panelBlock.Size = rectBlock.Size;
				if(this.m_bIsUserDefCtrlBackColor)
				{
					panelBlock.BackColor = blockBkgColor;
				}
				else
				{
					panelBlock.BackColor = aBkgColors[nBkgColorIndex];
				}
				panelArea.Controls.Add(panelBlock);
				
				nBkgColorIndex = (nBkgColorIndex + 1) % aBkgColors.Length;
				rectBlock.Offset(0, nRowHeight + nMargin);
				nRows++;
			}
			panelArea.ResumeLayout();
			// Fits panelArea to the grid, letting the control scroll. In the example above: 784+4
			// = 788 wide and 5*32+2 = 162 high.
			panelArea.Size = new Size((nColWidth*2) * m_nNumColumns + 2 * nMargin, (nMaxRows * (nRowHeight+nMargin) + nMargin));
		}

		public void RefreshFieldValues()
		{
			// Reloads every editor, which also resets the baselines in m_aValuesList, so clearing
			// m_bIsModified afterwards is consistent with them.
			for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
			{
				SlpField field = (SlpField)m_aActiveFieldList[counter];
				RefreshField(field, counter);
			}
			m_bIsModified = false;
	
		}

		public void RefreshFieldValue(int nFieldId)
		{
			for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
			{
				SlpField field = (SlpField) m_aActiveFieldList[counter];
				if (field.m_nId == nFieldId)
				{
					RefreshField(field, counter);
					return;
				}
			}
		}

		public void RefreshFieldValue2(int nFieldId, int nValue)
		{
			for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
			{
				SlpField field = (SlpField) m_aActiveFieldList[counter];
				if (field.m_nId == nFieldId)
				{
					// The value is written to the row first, so the refresh reads it back, unless
					// OnGetValue returns a non-null value for this field. Requires m_DbTable to be
					// set.
					m_DbTable.SetValue(m_rowData, field.m_nId, nValue);
					RefreshField(field, counter);
					return;
				}
			}
		}

		void RefreshField(SlpField field, int nIdx)
		{
			// Repeats AddField's type and id tests, so nIdx must be the index AddField gave this
			// field, and each cast matches the control that was created.
			if (field.m_nType == dbType.Command)
				return;

			if (field.m_nType == dbType.String || field.m_nType == dbType.MultiLangString) 
			{
				TextBox textField = (TextBox) m_aActiveCtrlList[nIdx];
				RefreshStringValue(textField, field);
				m_aValuesList[nIdx] = textField.Text;
			} 
			else 
			{
				if (!field.HasValueList && field.m_nId != (int)DbFldNumbers.TitleNo) 
				{
					// Label-format-form fields hold combos here, so they are left unchanged.
					if (!(m_aActiveCtrlList[nIdx] is NumTextBox))
						return;
					NumTextBox numTextField = (NumTextBox) m_aActiveCtrlList[nIdx];
					int nValue = RefreshNumericValue(numTextField, field);
					m_aValuesList[nIdx] = nValue;

                    //Add for SetTextFromCode
                    if (this.m_nOpenForm == (int)OpenForm.MainWindow)
                    {
                        // The overlay shows "value : name". The name comes from the select table
                        // by comparing each record's code column to the value as strings, with
                        // columns chosen by GetNameIndex and control codes removed. Value 12 with
                        // a record coded "12" named Apple shows "12 : Apple"; an empty table shows
                        // "12 : ".
                        if (field.m_nSelectId > 0 && ((field.m_nIsDisplayCharString == SlpField.DisplayCharStringFlag.TRUE) ||
                           ((int)field.m_nIsDisplayCharString == -1 && (field.m_nId == (int)DbFldNumbers.AutoX || field.m_nId == (int)DbFldNumbers.AutoY))))
                        {
                            TextBox txBox = m_dicTextCtrl[nIdx];
                            ArrayList recordList = new ArrayList();
                            m_SlpClient.GetAllRecords((SlpDataTableId)field.m_nSelectId, null, out recordList);
                            if (recordList == null || recordList.Count == 0)
                            {
                                txBox.Text = nValue.ToString() + " : ";
                            }
                            else
                            {
                                int nCodeIndx=0, nNameIndx=0;
                                this.GetNameIndex((SlpDataTableId)field.m_nSelectId, ref nCodeIndx, ref nNameIndx);

                                string sName = "";
                                foreach (ArrayList arrRec in recordList)
                                {
                                    if (arrRec[nCodeIndx].ToString() == nValue.ToString())
                                    {
                                        sName = arrRec[nNameIndx].ToString();
                                        break;
                                    }
                                }
                                ClearControlCode(ref sName);
                                txBox.Text =nValue.ToString() + " : " + sName;
                            }
                            m_dicTextCtrl[nIdx] = txBox;
                        }
                    }
				}
				else
				{
					if (!field.HasValueList && m_aFieldTitle1.Count == 0 && field.m_nId == (int)DbFldNumbers.TitleNo)
					{
						NumTextBox numTextField = (NumTextBox) m_aActiveCtrlList[nIdx];
						int nValue = RefreshNumericValue(numTextField, field);
						m_aValuesList[nIdx] = nValue;
					}
					else
					{
						ComboBoxEx comboBoxField = (ComboBoxEx) m_aActiveCtrlList[nIdx];
						int nValue = RefreshComboValue(comboBoxField, field);
					
						// Under flag 1 the rebuilt field from RefreshComboValue replaces the
						// registered one, so UpdateFieldValues maps the combo index through the
						// list the combo was filled from.
						if (m_nFlg == 1 && field.m_nId == (int)DbFldNumbers.TitleNo && m_aFieldTitle.Count != 0)
						{
							m_aActiveCtrlList[nIdx] = comboBoxField;

							m_aActiveFieldList[nIdx] = m_fieldTemp;
						}
						m_aValuesList[nIdx] = nValue;
					}
				}
			}
		}
		
		private void GetNameIndex(SlpDataTableId nTableId, ref int nCodeIndx, ref int nNameIndx)
        {
            // Sets the code and name column positions per table. Tables matched by neither branch
            // leave the caller's values unchanged, which RefreshField starts at 0 and 0.
            if (nTableId == SlpDataTableId.DatetimeBlock) //Date - Time
            {
                nCodeIndx = 0;
                nNameIndx = 94;
            }
            else if ((int)nTableId < 30) //IUP Table
            {
                nCodeIndx = 0;
                nNameIndx = 4;
            }
        }
        
        private string ConvertDeptGroupName(string sName)
        {
            // Returns the text between a leading literal backslash-x-0-d sequence and the next
            // one, with control codes removed. "\x0dFruit\x0dxx" gives "Fruit". Blank input, or
            // input without the leading sequence, gives "".
            string sTmpString = "";
            if (sName.Trim() == "")
            {
                return "";
            }
            else if (sName.Substring(0, 4) == "\\x0d")
            {
                sTmpString = sName.Substring(4, sName.Length - 4);
                if (sTmpString.IndexOf("\\x0d") > 0)
                {
                    sTmpString = sTmpString.Substring(0, sTmpString.IndexOf("\\x0d"));
                }
                else if (sTmpString.IndexOf("\\x0d") == 0)
                {
                    sTmpString = "";
                }
            }
            else
            {
                return "";
            }
            if (sTmpString != "")
            {
                ClearControlCode(ref sTmpString);
            }
            return sTmpString;
        }
        
        private void ClearControlCode(ref string sName)
        {
            // Removes every four-character run starting with a literal backslash and x, in either
            // case, recursing until none remain. "A\x0dB\x1b" becomes "AB\x1b" and then "AB".
            string sTmpResult = sName;
            string sCntrlCode = "\\x";
            int nCtrlIndx = sTmpResult.ToUpper().IndexOf(sCntrlCode.ToUpper());
            if (nCtrlIndx == 0)
            {
                sTmpResult = sTmpResult.Substring(4, sTmpResult.Length-4);
            }
            else if (nCtrlIndx > 0)
            {
                sTmpResult = sTmpResult.Substring(0, nCtrlIndx) + sTmpResult.Substring(nCtrlIndx+4, sTmpResult.Length-nCtrlIndx-4);
            }
            else
            {
                sName = sTmpResult;
                return;
            }
            
            if (sTmpResult.ToUpper().IndexOf(sCntrlCode.ToUpper()) >= 0)
            {
                ClearControlCode(ref sTmpResult);
            }
            sName = sTmpResult;
        }
		#endregion
		#region public method
		public void DisableFields(ArrayList aFieldsToDisable)
		{
			// ArrayList.Contains compares with Equals, so the list must hold boxed ints equal to
			// the field ids.
			for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
			{
				SlpField field = (SlpField) m_aActiveFieldList[counter];
				if (aFieldsToDisable.Contains(field.m_nId))
					((Control) m_aActiveCtrlList[counter]).Enabled = false;
			}
		}

		public void ReadOnlyField(ArrayList aFieldsToReadOnly)
		{
			for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
			{
				SlpField field = (SlpField) m_aActiveFieldList[counter];
				if (aFieldsToReadOnly.Contains(field.m_nId))
				{
					object control = m_aActiveCtrlList[counter];
					// A combo is made read-only by switching it to the Simple style; the key
					// handlers then swallow every key except Tab and Enter.
					if (control is NumTextBox)
						((NumTextBox)m_aActiveCtrlList[counter]).ReadOnly = true;
					else if (control is TextBox)
						((TextBox)m_aActiveCtrlList[counter]).ReadOnly = true;
					else if (control is ComboBoxEx) //fixed bug -set comboBox to never open
					{
						((ComboBoxEx)m_aActiveCtrlList[counter]).DropDownStyle = ComboBoxStyle.Simple;
						((ComboBoxEx)m_aActiveCtrlList[counter]).BackColor = System.Drawing.Color.WhiteSmoke;
						((ComboBoxEx)m_aActiveCtrlList[counter]).KeyDown += new KeyEventHandler(comboBoxField_KeyDown);
						((ComboBoxEx)m_aActiveCtrlList[counter]).KeyPress += new KeyPressEventHandler(comboBoxField_KeyPress);
					}
				}
			}
		}

		public void UpdateFieldValues()
		{
			// For each editor, the current value is compared with its loaded baseline to set
			// m_bIsModified, which stays true once set. The value is then offered to
			// OnSetStringValue or OnSetNumericValue. If no handler takes it, it is written to the
			// row when both table and row are set.
			for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
			{
				SlpField field = (SlpField) m_aActiveFieldList[counter];
				if (field.m_nType == dbType.Command)
					continue;

				bool bHandled = false;
				
				if (field.m_nType == dbType.String || field.m_nType == dbType.MultiLangString) 
				{
					TextBox textField = (TextBox) m_aActiveCtrlList[counter];
					if (!m_bIsModified)
						m_bIsModified = !(((string) m_aValuesList[counter]) == textField.Text);

					bHandled = false;
					if (OnSetStringValue != null)
						bHandled = OnSetStringValue(field, textField.Text);

					if (!bHandled && m_DbTable != null && m_rowData != null)
					{
						m_DbTable.SetValue(m_rowData, field.m_nId, textField.Text);
					}
				} 
				else 
				{
					if (!field.HasValueList && field.m_nId != (int)DbFldNumbers.TitleNo) 
					{
						// Label-format-form combos are skipped here and are not written back.
						if (!(m_aActiveCtrlList[counter] is NumTextBox))
							continue;
						int nValue = ((NumTextBox) m_aActiveCtrlList[counter]).NumValue;
						if (!m_bIsModified)
							m_bIsModified = !(((int) m_aValuesList[counter]) == nValue);

						bHandled = false;
						if (OnSetNumericValue != null)
							bHandled = OnSetNumericValue(field, nValue);

						if (!bHandled && m_DbTable != null && m_rowData != null)
							m_DbTable.SetValue(m_rowData, field.m_nId, nValue);
					}
					else
					{
						if (!field.HasValueList && m_aFieldTitle1.Count == 0 && field.m_nId == (int)DbFldNumbers.TitleNo)
						{
							int nValue = ((NumTextBox) m_aActiveCtrlList[counter]).NumValue;
							if (!m_bIsModified)
								m_bIsModified = !(((int) m_aValuesList[counter]) == nValue);

							bHandled = false;
							if (OnSetNumericValue != null)
								bHandled = OnSetNumericValue(field, nValue);

							if (!bHandled && m_DbTable != null && m_rowData != null)
								m_DbTable.SetValue(m_rowData, field.m_nId, nValue);
						}
						else
						{
							ComboBoxEx comboBoxField = (ComboBoxEx) m_aActiveCtrlList[counter];
							SlpFieldValue fieldValue = null;
						
							// Without OnCheckValueUsed, the combo index is the value-list index.
							// With it, the index points into the used-value list, rebuilt here
							// with the same filter as the fill; under flag 2 with titles, it
							// points into the list built from m_aFieldTitle1.
							if (OnCheckValueUsed == null)
							{
								if (comboBoxField.SelectedIndex >= 0 && comboBoxField.SelectedIndex < field.m_aValues.Count)
									fieldValue = (SlpFieldValue) field.m_aValues[comboBoxField.SelectedIndex];
								
							}
							else
							{
								SlpArrayList usedList = new SlpArrayList();
								if (m_nFlg == 2 && field.m_nId == (int)DbFldNumbers.TitleNo)
								{
									if (m_bEmptyAcAstra == true)
									{
										usedList = GetUsedValueList(field);
									}
									else
									{
										usedList = GetUsedValueListEx(field);
									}
								}
								else
								{
									usedList = GetUsedValueList(field);
								}
								if (comboBoxField.SelectedIndex >= 0 && comboBoxField.SelectedIndex < usedList.Count)
								{
									fieldValue = (SlpFieldValue) usedList[comboBoxField.SelectedIndex];
									// Adds 51 to the chosen title number, matching the offset
									// applied when the combo was built, except under flag 2 with
									// no titles. The object changed is the new one built by the
									// helper, not the field's own value.
									if (m_bIsAstraScale && field.m_nId == (int)DbFldNumbers.TitleNo && !(m_nFlg == 2 && m_bEmptyAcAstra))
									{
										fieldValue.m_nValue = fieldValue.m_nValue + 51;
									}
								}
							}
						
							// The manhour group writes a default SlpFieldValue's number when
							// nothing is selected; every other combo with no selection is skipped.
							if (field.m_nId == (int)DbFldNumbers.ManHourGroup && fieldValue == null)
								fieldValue = new SlpFieldValue();
						
							if (fieldValue != null)
							{
								if (!m_bIsModified)
									m_bIsModified = !(((int) m_aValuesList[counter]) == fieldValue.m_nValue);
							
								bHandled = false;
							
								if (OnSetNumericValue != null)
									bHandled = OnSetNumericValue(field, fieldValue.m_nValue);

								if (!bHandled && m_DbTable != null && m_rowData != null)
									m_DbTable.SetValue(m_rowData, field.m_nId, fieldValue.m_nValue);
							}
						}
					}
				}
			}
		}
		#endregion
		#region private method
		/// <summary>
		/// Parallel lists kept index-aligned by AddField. m_aValuesList holds a string for text
		/// fields and an int for others; it is the baseline for modification checks.
		/// </summary>
		private ArrayList m_aActiveFieldList = new ArrayList();
		private ArrayList m_aActiveCtrlList = new ArrayList();
		private ArrayList m_aValuesList = new ArrayList();

		/// <summary>
		/// True while adding a record. When false, the label-format-form combos preselect the
		/// loaded value.
		/// </summary>
		public bool isAdd = true;

		private void FieldEditPanel_Load(object sender, EventArgs e)
		{
			if (SlpUtils.IsInDesignMode())
				return;

			// Uses the Tahoma font from SlpFont when the country version is China, keeping the
			// current size and style.
			if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.China)
				this.Font = SlpFont.GetTahomaXp(this.Font.Size, this.Font.Style);
		}

		private bool numTextField_ValueChanged(object sender, ref int nValue)
		{
			if (OnNumericValueChanged == null)
				return true;
			
			if (((NumTextBox) sender).Tag is SlpField == false)
				return true;

			SlpField field = (SlpField) ((NumTextBox) sender).Tag;
			// Calls each subscriber in turn. Each can change nValue by reference, and the next one
			// sees the changed value. The first false stops the chain, and that result goes back
			// to the NumTextBox.
			foreach (OnNumericValueChangedDelegate handler in OnNumericValueChanged.GetInvocationList())
				if (!handler(this, field, ref nValue))
					return false;
			return true;
		}

		public void SetNumTextFocus(SlpField field)
		{
			if (field != null)
			{
				// Searches one level of block panels for a NumTextBox tagged with this exact field
				// object, and focuses each match.
				for (int i = 0; i < this.panelArea.Controls.Count; i++)
				{
					if (this.panelArea.Controls[i] is Panel)
					{
						foreach (Control ctrlSub in ((Panel)this.panelArea.Controls[i]).Controls)
						{
							if (ctrlSub is NumTextBox
								&& ctrlSub.Tag != null
								&& ctrlSub.Tag is SlpField
								&& (SlpField)ctrlSub.Tag == field)
							{
								ctrlSub.Focus();
							}
						}
					}
				}
				
			}
			
			
		}

		private void comboBoxField_Validating(object sender, CancelEventArgs e)
		{
			// Runs only when OnNumericValueChanged has a subscriber. The selection is mapped to a
			// number, and a false result from the host sets e.Cancel, so focus stays in the combo.
			if (OnNumericValueChanged == null)
				return;
			
			if (((ComboBoxEx) sender).Tag is SlpField == false)
				return;
			
			SlpField field = (SlpField) ((ComboBoxEx) sender).Tag;
			int nValue;
			int nIndex = ((ComboBoxEx) sender).SelectedIndex;
			SlpFieldValue fieldValue;

			if (isCassetteForm == (int)otherform.labelformat)
			{
				if (field.m_nId == (int)DbFldNumbers.LabelFormat)
				{
					try
					{
						// An index of -1 or past the end throws and is caught, giving 0, the value
						// of "None". The host is asked only when the value differs from
						// m_aValues[0].
						nValue = Convert.ToInt32(m_labelFormatVal[nIndex].ToString());
					}
					catch
					{
						nValue = 0;
					}
					int nPrevValue = Convert.ToInt32(((ArrayList)field.m_aValues)[0].ToString());
					if (nValue != nPrevValue)
					{
						e.Cancel = !OnNumericValueChanged(this, field, ref nValue);
					}
					return;
				}
				if (field.m_nId == (int)DbFldNumbers.Timer1)
				{
					try
					{
						nValue = Convert.ToInt32(((ComboBoxEx)sender).Text.Trim());
					}
					catch
					{
						nValue = 0;
					}
					int nPrevValue = Convert.ToInt32(((ArrayList)field.m_aValues)[0].ToString());
					if (nValue != nPrevValue)
					{
						e.Cancel = !OnNumericValueChanged(this, field, ref nValue);
					}
					return;
				}
				if (field.m_nId == (int)DbFldNumbers.PresetPage)
				{
					try
					{
						nValue = Convert.ToInt32(a_PresetKeys[nIndex].ToString());
					}
					catch
					{
						nValue = 0;
					}
					int nPrevValue = Convert.ToInt32(((ArrayList)field.m_aValues)[0].ToString());
					if (nValue != nPrevValue)
					{
						e.Cancel = !OnNumericValueChanged(this, field, ref nValue);
					}
					return;
				}
			}
			// Both label-format fields compare against m_aValues[0], treating a missing or
			// non-numeric entry as 0.
			if (field.m_sDbName == "LabelFormatNo1")
			{
				int nPrevVal = 0;
				nValue = SlpFieldList.GetComboBoxFieldValue(field, (ComboBoxEx) sender);
				try
				{
					nPrevVal = Convert.ToInt32(((ArrayList)field.m_aValues)[0].ToString());
				}
				catch
				{
					nPrevVal = 0;
				}
				if (nPrevVal != nValue)
				{
					e.Cancel = !OnNumericValueChanged(this, field, ref nValue);
				}
				return;
			}
			if (field.m_sDbName == "LabelFormatNo2")
			{
				int nPrevVal = 0;
				nValue = SlpFieldList.GetComboBoxFieldValue(field, (ComboBoxEx) sender);
				try
				{
					nPrevVal = Convert.ToInt32(((ArrayList)field.m_aValues)[0].ToString());
				}
				catch
				{
					nPrevVal = 0;
				}
				if (nPrevVal != nValue)
				{
					e.Cancel = !OnNumericValueChanged(this, field, ref nValue);
				}
				return;
			}

			if (nIndex >= 0 && field.m_nId == (int)DbFldNumbers.TitleNo && m_aFieldTitle.Count > 0)
			{
				// Combo indexes below the title count map to title numbers 1..n. Indexes from
				// there on map into the field's values of 51 and up, offset by the title count.
				if (nIndex >= m_aFieldTitle.Count)
				{
					// For example, with 3 titles, index 4 maps to the second value of 51 or more,
					// and index 1 maps to title number 2.
					if (OnCheckValueUsed == null)
						fieldValue = (SlpFieldValue) GetTitleComboValues(field.m_aValues)[nIndex-m_aFieldTitle.Count];
					else
					{
						SlpArrayList m_nUsedValueList = GetTitleComboValues(GetUsedValueList(field));
						if (nIndex < m_nUsedValueList.Count + m_aFieldTitle.Count)
						{
							fieldValue = (SlpFieldValue) m_nUsedValueList[nIndex-m_aFieldTitle.Count];
						}
						else
						{
							return;
						}
					}
					nValue = fieldValue.m_nValue;
				}
				else
				{
					nValue = nIndex + 1;
				}
			}
			else
			{
			if (nIndex >= 0 && nIndex < field.m_aValues.Count)
			{
				if (OnCheckValueUsed == null)
					fieldValue = (SlpFieldValue) field.m_aValues[nIndex];
				else
				{
					SlpArrayList m_nUsedValueList = GetUsedValueList(field);
					if (nIndex < m_nUsedValueList.Count)
					{
						fieldValue = (SlpFieldValue) m_nUsedValueList[nIndex];
					}
					else
					{
						return;
					}
				}
				nValue = fieldValue.m_nValue;
			}
			else
			{
				return;
			}
			}

			// If the host changed the value, the combo is reselected to show the new value.
			int nOriValue = nValue;
			e.Cancel = !OnNumericValueChanged(this, field, ref nValue);
			if (nOriValue != nValue)
			{
				SlpFieldList.RefreshComboBoxFromField(field, nValue, (ComboBoxEx) sender);
			}
		}

		private void combobox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the main window couples these fields. Choosing deposit value 1 while the fixed
			// price value is not 1 asks the user. Yes passes 1 to the fixed-price field and
			// reselects it; No sets the deposit back to 0.
			if (m_nOpenForm == (int)OpenForm.MainWindow)
			{
				if (OnNumericValueChanged == null)
					return;
			
				if (((ComboBoxEx) sender).Tag is SlpField == false)
					return;
			
				SlpField field = (SlpField) ((ComboBoxEx) sender).Tag;

				if (field.m_nId == (int)DbFldNumbers.DepositFlag)
				{
					int nValue;
					int nIndex = ((ComboBoxEx) sender).SelectedIndex;
					
					// Indexes the raw value list, so the combo index is taken to equal the
					// value-list index here.
					nValue = ((SlpFieldValue) ((ArrayList)field.m_aValues)[nIndex]).m_nValue;
					
					if (nValue == 1) //Enable
					{
						int nFixedPrice = -1;
						foreach (SlpField scalefield in this.m_aActiveFieldList)
						{
							if (scalefield.m_nId == (int)DbFldNumbers.FixedPrice)
							{	
								nFixedPrice = GetNumFieldValue(scalefield.m_nId);
								break;
							}
						}
                        
						if (nFixedPrice == 1) //fixed price
						{
							return;
						}
						else
						{
							if (MessageBox.Show("The Deposit Flag has been selected \"Enable\". Do you want to update the Sales Mode to Fixed Price ?", theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								for (int counter = 0; counter < m_aActiveFieldList.Count; counter++)
								{
									SlpField scalefield = (SlpField) m_aActiveFieldList[counter];
									if (scalefield.m_nId == (int)DbFldNumbers.FixedPrice)
									{
										OnNumericValueChanged(this, scalefield, ref nValue);
										SlpFieldList.RefreshComboBoxFromField(scalefield, nValue, (ComboBoxEx) m_aActiveCtrlList[counter]);
									}
								}
							}
							else
							{
								nValue = 0;
								OnNumericValueChanged(this, field, ref nValue);
								SlpFieldList.RefreshComboBoxFromField(field, nValue, (ComboBoxEx) sender);
							}
						}
					}
				}

				if (field.m_nId == (int)DbFldNumbers.FixedPrice)
				{
					int nValue;
					int nIndex = ((ComboBoxEx)sender).SelectedIndex;

					nValue = ((SlpFieldValue)((ArrayList)field.m_aValues)[nIndex]).m_nValue;

					// Choosing anything but 1 while the deposit flag is 1 shows the message, then
					// sets fixed price back to 1 and reselects it.
					if (nValue == 1) //fixed price
					{
						return;
					}
					else
					{
						int nDepositFlag = 0;
						foreach (SlpField scalefield in this.m_aActiveFieldList)
						{
							if (scalefield.m_nId == (int)DbFldNumbers.DepositFlag)
							{
								nDepositFlag = GetNumFieldValue(scalefield.m_nId);
								break;
							}
						}

						if (nDepositFlag == 1) //deposit enable
						{
							MessageBox.Show("The Deposit Flag has been selected \"Enable\". Do you want to update the Scale mode to Fixed Price ?", theApp.sSoftName, MessageBoxButtons.YesNo);
							nValue = 1;
							OnNumericValueChanged(this, field, ref nValue);
							SlpFieldList.RefreshComboBoxFromField(field, nValue, (ComboBoxEx)sender);
						}
					}
				}

				if (field.m_nId == (int)DbFldNumbers.ExpiryDateFlag)
				{
					m_nExpFlag = ((ComboBoxEx) sender).SelectedIndex;
				}
			}
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			// OnBrowse is tried first. Otherwise a record is chosen from the select table through
			// ClientUtils. Message tables need a valid selection list mode, and without one a
			// warning is shown and nothing changes.
			if (((ButtonEx) sender).Tag is SlpField == false)
				return;
			
			SlpField field = (SlpField) ((ButtonEx) sender).Tag;
			if (field == null || field.m_nSelectId <= 0)
				return;
			
			int nFieldIdx = GetFieldIndex(field);
			if (m_aActiveCtrlList[nFieldIdx] is NumTextBox == false)
				return;

			NumTextBox numTextField = (NumTextBox) m_aActiveCtrlList[nFieldIdx];

			int nOldValue = numTextField.NumValue;
			
			bool bHandled = false;
			int nValue = nOldValue;
			if (OnBrowse != null)
				bHandled = OnBrowse(field, nOldValue, out nValue);
			
			if (!bHandled && m_SlpClient != null)
			{
				if (SlpApp.MsgTextTable.IsMsgTable((SlpDataTableId)field.m_nSelectId))
				{
					int nSelectionListMode = ClientUtils.GetSelectionListMode((SlpDataTableId) field.m_nSelectId); 
					if (nSelectionListMode < 0 || nSelectionListMode >= (int) SelectionListMode.SelectionListMode_End)
					{
						MessageBox.Show(ResourceManage.GetString("Log1020"), theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					ClientUtils.SelectRecNoFromTable(m_SlpClient,(SlpDataTableId) field.m_nSelectId, nOldValue, (SelectionListMode) nSelectionListMode, out nValue);
				}
				else
                {
					ClientUtils.SelectRecNoFromTable(m_SlpClient, (SlpDataTableId)field.m_nSelectId, nOldValue, SelectionListMode.Select, out nValue);
                }
					
			}

			// A changed value marks the panel modified, goes into the box, and is passed to the
			// host. The host's result is not used here.
			if (nValue != nOldValue)
			{
				m_bIsModified = true;
				numTextField.NumValue = nValue;
				if (OnNumericValueChanged != null)
					OnNumericValueChanged(this, field, ref nValue);
			}

            // Reloads the field so the overlay text box shows the new code and name.
            if (this.m_nOpenForm == (int)OpenForm.MainWindow)
            {
                if ((field.m_nIsDisplayCharString == SlpField.DisplayCharStringFlag.TRUE) ||
                    ((int)field.m_nIsDisplayCharString == -1 &&
                  (field.m_nId == (int)DbFldNumbers.AutoY || field.m_nId == (int)DbFldNumbers.AutoX)))
                {
                    RefreshFieldValue(field.m_nId);
                }
            }
		}

		private void field_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the right button counts. The host may change the value by reference, and a
			// changed value marks the panel modified.
			if (e.Button != MouseButtons.Right)
				return;

			SlpField field = null;
			if (sender is NumTextBox)
			{
				if (((NumTextBox) sender).Tag is SlpField == false)
					return;

				field = (SlpField) ((NumTextBox) sender).Tag;
			}
			else if (sender is ComboBoxEx)
			{
				if (((ComboBoxEx) sender).Tag is SlpField == false)
					return;

				field = (SlpField) ((ComboBoxEx) sender).Tag;
			}

			if (field == null)
			{
				return;
			}
			int nFieldIdx = GetFieldIndex(field);
			if (m_aActiveCtrlList[nFieldIdx] is NumTextBox)
			{
				NumTextBox numTextField = (NumTextBox) m_aActiveCtrlList[nFieldIdx];
				int nOldValue = numTextField.NumValue;
			
				int nValue = nOldValue;
				if (OnFieldRightClick != null)
					OnFieldRightClick(field, ref nValue);
			
				if (nValue != nOldValue)
				{
					m_bIsModified = true;
					numTextField.NumValue = nValue;
				}
			}
			else if (m_aActiveCtrlList[nFieldIdx] is ComboBoxEx)
			{
				ComboBoxEx comboBoxField = (ComboBoxEx) m_aActiveCtrlList[nFieldIdx];
				// The old value is read from the values the combo shows. With nothing selected
				// it is the value the field was loaded with.
				SlpArrayList aShownValues = GetUsedValueList(field);
				int nOldValue = (comboBoxField.SelectedIndex >= 0 && comboBoxField.SelectedIndex < aShownValues.Count) ?
					((SlpFieldValue) aShownValues[comboBoxField.SelectedIndex]).m_nValue :
					(int) m_aValuesList[nFieldIdx];
			
				int nValue = nOldValue;
				if (OnFieldRightClick != null)
					OnFieldRightClick(field, ref nValue);
			
				if (nValue != nOldValue)
				{
					m_bIsModified = true;
					// Selects the last shown entry with the new value. A value not in the list
					// leaves the selection unchanged.
					for (int i = 0; i < aShownValues.Count; i++) 
					{
						if (((SlpFieldValue) aShownValues[i]).m_nValue == nValue)
							comboBoxField.SelectedIndex = i;
					}
				}
			}
		}
		
		private SlpArrayList GetUsedValueList(SlpField field)
		{
			// Without a filter, returns a new list over every value. With one, returns new objects
			// for the used values only; an exception from the filter is swallowed and the values
			// collected so far are returned.
			if (OnCheckValueUsed == null)
			{
				return new SlpArrayList(field.m_aValues);
			}
			else
			{
				SlpArrayList usedValueList = new SlpArrayList();
				SlpFieldValue usedValue;
				try
				{
					foreach (SlpFieldValue fieldValue in field.m_aValues)
					{
						if (OnCheckValueUsed(field, fieldValue))
						{
							usedValue = new SlpFieldValue(fieldValue);
							usedValueList.Add(usedValue);
						}
					}
				}
				catch
				{
				}

				return usedValueList;
			}
		}

		private SlpArrayList GetUsedValueListEx(SlpField field)
		{
			// Turns each m_aFieldTitle1 entry into an SlpFieldValue with the raw title number,
			// without the 51 offset; UpdateFieldValues adds the offset.
			SlpFieldTitle usedValue;
			SlpFieldValue usedTempValue = new SlpFieldValue();
			SlpArrayList usedValueList = new SlpArrayList();

			try
			{
				foreach (object fieldTitle in m_aFieldTitle1)
				{
					usedValue = new SlpFieldTitle((SlpFieldTitle)fieldTitle);
					usedTempValue.m_nValue = usedValue.m_nTitleNo;
					usedTempValue.m_sName = usedValue.m_strTitleText;
					usedValueList.Add(new SlpFieldValue(usedTempValue));
				}

			}
			catch
			{
			}

			return usedValueList;
		}

		private SlpArrayList GetTitleComboValues(ArrayList aValues)
		{
			// Keeps values of 51 and up in their original order, matching the part of the flag-1
			// combo after the titles.
			SlpArrayList aListed = new SlpArrayList();
			foreach (SlpFieldValue listedValue in aValues)
			{
				if (listedValue.m_nValue >= 51)
					aListed.Add(listedValue);
			}
			return aListed;
		}

		private void comboBoxField_KeyDown(object sender, KeyEventArgs e)
		{
			// Swallows keys on read-only combos so the text cannot change; Tab and Enter pass
			// through so focus can still move.
			if (((ComboBoxEx)sender).DropDownStyle == ComboBoxStyle.Simple && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter)
				e.Handled = true;
		}

		private void comboBoxField_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (((ComboBoxEx)sender).DropDownStyle == ComboBoxStyle.Simple && e.KeyChar != '\t' && e.KeyChar != '\r')
				e.Handled = true;
		}

		/// <summary>
		/// SlpFieldTitle entries for the flag-2 combo. While it is empty, a title number without a
		/// value list gets a NumTextBox.
		/// </summary>
		public System.Collections.ArrayList m_aFieldTitle1 = new System.Collections.ArrayList();
		
		#endregion

		#region Event delegates

		/// <summary>
		/// Returning true skips the field's block. The out value is read by InitFields as a
		/// same-row flag.
		/// </summary>
		public delegate bool OnAddFieldDelegate(SlpField field, Rectangle rectTitle, Rectangle rectField, out bool bSkip);
		/// <summary>
		/// Return null to fall back to the row. Otherwise return a string for text fields and a
		/// boxed int for the rest.
		/// </summary>
		public delegate object OnGetValueDelegate(SlpField field);
		/// <summary>
		/// Return false to reject the value. Handlers may change it through the reference.
		/// </summary>
		public delegate bool OnNumericValueChangedDelegate(FieldEditPanel panel, SlpField field, ref int nValue);
		/// <summary>
		/// Returning true means the host stored the value, and the panel does not write it to the
		/// row.
		/// </summary>
		public delegate bool OnSetNumericValueDelegate(SlpField field, int nValue);
		public delegate bool OnSetStringValueDelegate(SlpField field, string sValue);
		public delegate void OnFieldRightClickDelegate(SlpField field, ref int nValue);
		/// <summary>
		/// Return true when handled, with nValue holding the chosen value.
		/// </summary>
		public delegate bool OnBrowseDelegate(SlpField field, int nOldValue, out int nValue);
		/// <summary>
		/// Return true to list the value in combos. The same filter is applied again when a
		/// selection is read back.
		/// </summary>
		public delegate bool OnCheckValueUsedDelegate(SlpField field, SlpFieldValue fieldValue);
		
		public event OnAddFieldDelegate OnAddField;
		public event OnGetValueDelegate OnGetValue;
		public event OnSetNumericValueDelegate OnSetNumericValue;
		public event OnSetStringValueDelegate OnSetStringValue;
		public event OnNumericValueChangedDelegate OnNumericValueChanged;
		public event OnFieldRightClickDelegate OnFieldRightClick;
		public event OnBrowseDelegate OnBrowse;
		public event OnCheckValueUsedDelegate OnCheckValueUsed;
		#endregion
	}
}

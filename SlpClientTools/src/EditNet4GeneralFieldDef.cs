/*
 * Edits one SlpField definition in a WinForms dialog: the Load handler copies m_FieldDef and the
 * context fields into the controls, and buttonOK_Click writes the controls back into m_FieldDef.
 * The allowed-value list is shown by a SelectionListControl, which calls GetItemData, DoAdd,
 * DoEdit and DoDelete. Those four methods change m_FieldDef.m_aValues directly and then call
 * RefreshFieldEnable, because an empty or non-empty list decides which limit inputs can be used.
 * The caller must set m_FieldDef, m_aFields, m_aFieldColumns, m_Net4ConfigFieldType and
 * m_bIsMachineField before the form loads, because Load reads them all. At load the matching
 * SlpFieldColumn is copied into m_FieldColumnBak, and Cancel uses that copy to put the column
 * back.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Value-list edits and "Set As Default" change m_FieldDef as they happen, and
	/// buttonCancel_Click does not undo them. Only the remaining properties wait for OK.
	/// </summary>
	public class EditNet4GeneralFieldDef : Teltavik.Slp.UI.WinControls.FormEx
	{
	#region Constructor
		public EditNet4GeneralFieldDef()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the controls it walks must already be in
			// Controls.
			ResourceManage.ChangeControlText(this.Controls);

			// Column 0 is the value and column 1 is the title, which matches the aStrings indices
			// that GetItemData fills.
			selectionListCtrl1.m_aColumns.Add(new SelectionListCtrlColumn(30,ResourceManage.GetString("Value")));
			selectionListCtrl1.m_aColumns.Add(new SelectionListCtrlColumn(68,ResourceManage.GetString("Title")));
			// All four callbacks read m_FieldDef, so it must be assigned before the list control
			// uses any of them.
			selectionListCtrl1.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionListCtrl1.DoAdd       = new SelectionListControl.DoAddDelegate(DoAdd);
			selectionListCtrl1.DoEdit      = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionListCtrl1.DoDelete    = new SelectionListControl.DoDeleteDelegate(DoDelete);

            // The masking option is shown only when the application runs as the Silk version.
            checkBoxMasking.Visible = SlpApp.theApp.m_bIsSilkVersion;
		}
		#endregion Constructor
	#region Method
		/// <summary>
		/// When a value list exists, the allowed values come from the list, so min, max, default,
		/// edit width and decimal digits are locked and only "Set As Default" works.
		/// </summary>
		public void RefreshFieldEnable()
		{
			// The designer never assigns m_FieldDef, so this returns before it is dereferenced.
			if (SlpUtils.IsInDesignMode()) { return; }

			// Display can be changed only while Enable is ticked.
			checkBoxDisplay.Enabled   = checkBoxEnable.Checked;
			numTextMin.Enabled        = !m_FieldDef.HasValueList;
			numTextMax.Enabled        = !m_FieldDef.HasValueList;
			numTextDefault.Enabled    = !m_FieldDef.HasValueList;
			numericUpDownEditWidth.Enabled = !m_FieldDef.HasValueList;
			numericUpDownDecPtDigits.Enabled = !m_FieldDef.HasValueList;
			buttonSetAsDefault.Enabled = m_FieldDef.HasValueList;
		}

		/// <summary>
		/// Fills one list row for the value list control; returning false tells it there is no row
		/// at nIdx. The default value gets a trailing "*", so with default 5 the row for 5 shows
		/// "5*".
		/// </summary>
		public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			// Rows are numbered like m_aValues, so the first index past the end ends the listing.
			if (nIdx >= m_FieldDef.m_aValues.Count) return false;
			SlpFieldValue FieldValue = (SlpFieldValue)m_FieldDef.m_aValues[nIdx];

			aStrings[0] = FieldValue.m_nValue.ToString();
			aStrings[1] = FieldValue.m_sName;

			// Only the value that equals the current default gets marked. When no value matches,
			// no row is starred.
			if (FieldValue.m_nValue == m_FieldDef.m_nDefaultValue)
			{
				aStrings[0] += "*";
			}

			return true;
		}

		/// <summary>
		/// Adds a value from the sub-dialog while keeping m_aValues sorted by ascending m_nValue.
		/// An existing entry with the same value only takes the new title, and bIsNew comes back
		/// false. nIdx returns the row that now holds the value.
		/// </summary>
		public bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			SlpFieldValue FieldValueToAdd = null;

			// The sub-dialog is disposed when the block ends, after its results have been read
			// into FieldValueToAdd.
			using (EditFieldValue EditSettings = new EditFieldValue())
			{
				EditSettings.m_nValue        = 0;
				EditSettings.m_sTitle        = "";
				EditSettings.m_nSetupType = m_nSetupType;

				// On Cancel, false comes back before the list is touched, so nIdx and bIsNew keep
				// their incoming values.
				if (EditSettings.ShowDialog() != DialogResult.OK)
				{
					return false;
				}

				FieldValueToAdd = new SlpFieldValue(EditSettings.m_nValue, EditSettings.m_sTitle);
			}

			// The count is read once. An Insert grows the list, but the loop stops right after it,
			// so the old count is never used past that point.
			int NumValues  = m_FieldDef.m_aValues.Count;
			bool bInserted = false;

			int n;
			// The !bInserted test stops the loop right after a hit, so n is one past the hit
			// there. For values 1, 5, 9, adding 7 inserts at index 2 and sets nIdx to 2 inside the
			// branch.
			for (n = 0; !bInserted && n < NumValues; n++)
			{
				SlpFieldValue FieldValue = (SlpFieldValue)m_FieldDef.m_aValues[n];

				if (FieldValueToAdd.m_nValue < FieldValue.m_nValue)
				{
					m_FieldDef.m_aValues.Insert(n, FieldValueToAdd);
					bInserted = true;
					nIdx = n;
					bIsNew = true;
				}
				else if (FieldValueToAdd.m_nValue == FieldValue.m_nValue)
				{
					// The existing object stays in the list and FieldValueToAdd is dropped, so the
					// row index and its position in the order don't change.
					FieldValue.m_sName = FieldValueToAdd.m_sName;
					bInserted = true;
					nIdx = n;
					bIsNew = false;
				}
			}

			// No larger or equal value was found, so n equals NumValues and the new value goes
			// last. Adding 12 to 1, 5, 9 gives nIdx 3.
			if (!bInserted)
			{
				m_FieldDef.m_aValues.Add(FieldValueToAdd);
				nIdx = n;
				bIsNew = true;
			}

			// The list may have changed from empty to non-empty, which switches which limit
			// controls are enabled.
			RefreshFieldEnable();

			return true;
		}

		/// <summary>
		/// Takes the sub-dialog result and puts it in sorted order, using the same rules as DoAdd.
		/// An equal value renames the row in place.
		/// </summary>
		public bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			// An nIdx past the end returns false before any dialog is shown.
			if (nIdx >= m_FieldDef.m_aValues.Count) return false;
			SlpFieldValue FieldValueToEdit = (SlpFieldValue)m_FieldDef.m_aValues[nIdx];

			using (EditFieldValue EditSettings = new EditFieldValue())
			{
				EditSettings.m_nValue = FieldValueToEdit.m_nValue;
				EditSettings.m_sTitle = FieldValueToEdit.m_sName;
				EditSettings.m_nSetupType = m_nSetupType;

				if (EditSettings.ShowDialog() != DialogResult.OK)
				{
					return false;
				}

				// A changed value is removed first so that the loop below can re-insert it at its
				// new sorted place. With 1, 5, 9, editing 5 to 10 removes it, and 10 is then
				// appended at index 2. An unchanged value stays in the list, and the loop only
				// renames it.
				if (EditSettings.m_nValue != FieldValueToEdit.m_nValue) m_FieldDef.m_aValues.RemoveAt(nIdx);
				FieldValueToEdit = new SlpFieldValue(EditSettings.m_nValue, EditSettings.m_sTitle);
			}

			// The count is taken after the possible removal. If 5 in 1, 5, 9 is edited to 9, the
			// list is 1, 9 here, and the equal branch only gives 9 the new title, so nIdx becomes
			// 1 and one row fewer remains.
			int NumValues  = m_FieldDef.m_aValues.Count;
			bool bInserted = false;

			int n;
			for (n = 0; !bInserted && n < NumValues; n++)
			{
				SlpFieldValue Value = (SlpFieldValue)m_FieldDef.m_aValues[n];

				if (FieldValueToEdit.m_nValue < Value.m_nValue)
				{
					m_FieldDef.m_aValues.Insert(n, FieldValueToEdit);
					bInserted = true;
					nIdx = n;
					bIsNew = true;
				}
				else if (FieldValueToEdit.m_nValue == Value.m_nValue)
				{
					Value.m_sName = FieldValueToEdit.m_sName;
					bInserted = true;
					nIdx = n;
					bIsNew = false;
				}
			}

			if (!bInserted)
			{
				m_FieldDef.m_aValues.Add(FieldValueToEdit);
				nIdx = n;
				bIsNew = true;
			}

			RefreshFieldEnable();
			
			return true;
		}

		/// <summary>
		/// Removes a value only after the user confirms. A list that becomes empty enables the min,
		/// max and default inputs again.
		/// </summary>
		public bool DoDelete(int nIdx)
		{
			if (nIdx >= m_FieldDef.m_aValues.Count)
			{
				return false;
			}

			// Only OK confirms. Cancel or closing the box leaves the list as it was and returns
			// false.
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}

			// Removal is by position, so nIdx must be the row shown by the list control, which
			// GetItemData keeps in the same order as m_aValues.
			m_FieldDef.m_aValues.RemoveAt(nIdx);

			RefreshFieldEnable();
			
			return true;
		}
		#endregion Method
	#region Event handler
		private void EditNet4GeneralFieldDef_Load(object sender, EventArgs e)
		{
			// Same designer guard as RefreshFieldEnable. Without it the m_FieldDef reads below
			// would fail.
			if (SlpUtils.IsInDesignMode()) { return; }

			// Any failure is logged and the dialog still opens, with the controls after the
			// failing step left at their designer values.
			try
			{
				// This button sits on the same spot as buttonSetAsDefault, which is why it is
				// hidden.
				btEditFuncKeyFlags.Visible = false;
				textBoxName.Text      = m_FieldDef.m_sName;
				checkBoxIsBcd.Checked = m_FieldDef.m_bIsBcd;
				checkBoxDisplay.Checked = m_FieldDef.m_bIsDisplay;
				numTextDataSize.NumValue = m_FieldDef.m_nSize;
				numTextMin.NumValue = (int)m_FieldDef.m_nMinValue;
				numTextMax.NumValue = (int)m_FieldDef.m_nMaxValue;
				numTextDefault.NumValue = (int)m_FieldDef.m_nDefaultValue;
				// Assigning a Value outside Minimum..Maximum throws, so the stored digits are
				// clamped to the designer range of 0 to 6. A stored 9 shows as 6, and -1 shows as
				// 0.
				numericUpDownDecPtDigits.Value = Math.Max(numericUpDownDecPtDigits.Minimum, Math.Min(numericUpDownDecPtDigits.Maximum, (decimal)m_FieldDef.m_nDecPtDigits));

				checkBoxIsEdit.Checked          = m_FieldDef.m_bIsEdit;
				numTextBoxId.NumValue           = m_FieldDef.m_nConfigFieldId;
                checkBoxMasking.Checked         = m_FieldDef.m_bIsMasking;

				// NumericUpDown throws if Value is above Maximum. The maximum is therefore raised
				// to the stored sequence number before it is assigned.
				if (m_FieldDef.m_nSeqNo > m_nNumFields)
				{
					numericUpDownSeqNo.Maximum = m_FieldDef.m_nSeqNo;
				}
				else
				{
					numericUpDownSeqNo.Maximum = m_nNumFields;
				}

				numericUpDownSeqNo.Value     = m_FieldDef.m_nSeqNo;

				// Text and hex fields show the edit width, and every other type shows decimal
				// digits. Each pair sits at the same position, so only one pair is ever visible.
				labelEditWidth.Visible     = (m_FieldDef.m_nType == dbType.DbText || m_FieldDef.m_nType == dbType.DbHex);
				numericUpDownEditWidth.Visible = labelEditWidth.Visible;
				labelDecPt.Visible         = !labelEditWidth.Visible;
				numericUpDownDecPtDigits.Visible = labelDecPt.Visible;

				// The combo holds dbType names for 0 to 8 in numeric order. OK casts SelectedIndex
				// straight back to dbType, so the list index must equal the enum value.
				int nTypena = 0;

				comboBoxDataType.Items.Clear();

				for (int ii = 0; ii < 9; ii++)
				{
					comboBoxDataType.Items.Add(Enum.GetName(typeof(dbType), ii));

					// The match is by name. If no name matches, nTypena stays 0 and the first type
					// is selected.
					if (Enum.GetName(typeof(dbType), ii) == m_FieldDef.m_nType.ToString())
					{
						nTypena = ii;
					}
				}

				// Clear left the index at -1, so this assignment raises SelectedIndexChanged and
				// DataTypeChanged runs here as well.
				comboBoxDataType.SelectedIndex = nTypena;

				// The edit width limit is set before Value below so a text field's width can't
				// exceed its data size. Other types keep the designer maximum of 12.
				if (comboBoxDataType.Text.ToLower() == dbType.DbText.ToString().ToLower())
				{
					// With a data size of 8, the maximum becomes 8, and a stored width of 10 is
					// clamped to 8 below.
					numericUpDownEditWidth.Maximum = numTextDataSize.NumValue;
				}

				numericUpDownEditWidth.Value = Math.Max(numericUpDownEditWidth.Minimum, Math.Min(numericUpDownEditWidth.Maximum, (decimal)m_FieldDef.m_nEditWidth));

				comboBoxPage.Items.Clear();
				// Setup and machine fields may use every page except UI_SRB. Other fields may only
				// use UI_TITLE or UI_SRB. Flag 0 holds the page number, and if it matches no
				// listed name the first entry stays selected.
				if (m_Net4ConfigFieldType == ConfigNet4FieldType.Setup || m_bIsMachineField)
				{
					for (int ii = (int)ConfigNet4UiPage.UI_TITLE; ii <= (int)ConfigNet4UiPage.UI_EUROMONETARYCODE; ii++)
					{
						if (ii != (int)ConfigNet4UiPage.UI_SRB)
						{
							comboBoxPage.Items.Add(Enum.GetName(typeof(ConfigNet4UiPage), ii));
						}
					}
					// Index 0 is the fallback when flag 0 names none of the listed pages.
					comboBoxPage.SelectedIndex = 0;
					for (int ii = 0; ii < comboBoxPage.Items.Count; ii++)
					{
						if ((string)comboBoxPage.Items[ii] == Enum.GetName(typeof(ConfigNet4UiPage), m_FieldDef.GetFlag(0)))
						{
							comboBoxPage.SelectedIndex = ii;
							break;
						}
					}
				}
				else
				{
					for (int ii = (int)ConfigNet4UiPage.UI_TITLE; ii <= (int)ConfigNet4UiPage.UI_EUROMONETARYCODE; ii++)
					{
						if (ii == (int)ConfigNet4UiPage.UI_TITLE || ii == (int)ConfigNet4UiPage.UI_SRB)
						{
							comboBoxPage.Items.Add(Enum.GetName(typeof(ConfigNet4UiPage), ii));
						}
					}
					comboBoxPage.SelectedIndex = 0;
					for (int ii = 0; ii < comboBoxPage.Items.Count; ii++)
					{
						if ((string)comboBoxPage.Items[ii] == Enum.GetName(typeof(ConfigNet4UiPage), m_FieldDef.GetFlag(0)))
						{
							comboBoxPage.SelectedIndex = ii;
							break;
						}
					}
				}

				// Setting SelectedIndex below raises comboBoxMeaning_SelectedIndexChanged.
				// textBoxName was already filled above, so only a blank title takes the meaning
				// name.
				comboBoxMeaning.Items.Clear();
				if (m_bIsMachineField == false)
				{
					if (m_Net4ConfigFieldType == ConfigNet4FieldType.Setup)//System setting file
					{
						// An ID of -1 marks a field that has no meaning yet. Existing fields list
						// every meaning, so SelectedIndex can equal m_nId. This relies on the enum
						// starting at 0 and running without gaps up to the last listed meaning.
						// IDs at or above F_CUSTOM_DATA select the custom entry, which is added
						// last.
						if (m_FieldDef.m_nId != -1)
						{
							for (int ii = (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_NAME1; ii <= (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_DESTINATION; ii++)
							{
								comboBoxMeaning.Items.Add(Enum.GetName(typeof(GENERAL_SYSTEM_CONFIG_FIELDS), ii));
							}

							comboBoxMeaning.Items.Add(GENERAL_SYSTEM_CONFIG_FIELDS.F_CUSTOM_DATA.ToString());

							if (m_FieldDef.m_nId >= (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_CUSTOM_DATA)
							{
								comboBoxMeaning.SelectedIndex = comboBoxMeaning.Items.Count - 1;
							}
							else
							{
								comboBoxMeaning.SelectedIndex = m_FieldDef.m_nId;
							}
						}
						else
						{
							// A new field is offered only the meanings no other field in m_aFields
							// already uses, plus the custom entry.
							for (int ii = (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_NAME1; ii <= (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_DESTINATION; ii++)
							{
								if (!ExistField(ii))
								{
									comboBoxMeaning.Items.Add(Enum.GetName(typeof(GENERAL_SYSTEM_CONFIG_FIELDS), ii));
								}
							}
							
							comboBoxMeaning.Items.Add(GENERAL_SYSTEM_CONFIG_FIELDS.F_CUSTOM_DATA.ToString());

							// A new field starts on the first free meaning. When every meaning is
							// taken, that is the custom entry.
							comboBoxMeaning.SelectedIndex = 0;
						}
					}
					else//Test mode file
					{
						// Test-mode files follow the same rules as the setup branch, but use
						// GENERAL_ADJUST_CONFIG_FIELDS.
						if (m_FieldDef.m_nId != -1)
						{
							for (int ii = (int)GENERAL_ADJUST_CONFIG_FIELDS.F_ADJUST_LOAD_VALUE_1; ii <= (int)GENERAL_ADJUST_CONFIG_FIELDS.F_ZERO_ADJUST_DATA; ii++)
							{
								comboBoxMeaning.Items.Add(Enum.GetName(typeof(GENERAL_ADJUST_CONFIG_FIELDS), ii));
							}

							comboBoxMeaning.Items.Add(GENERAL_ADJUST_CONFIG_FIELDS.F_CUSTOM_DATA.ToString());

							if (m_FieldDef.m_nId >= (int)GENERAL_ADJUST_CONFIG_FIELDS.F_CUSTOM_DATA)
							{
								comboBoxMeaning.SelectedIndex = comboBoxMeaning.Items.Count - 1;
							}
							else
							{
								comboBoxMeaning.SelectedIndex = m_FieldDef.m_nId;
							}
						}
						else
						{
							for (int ii = (int)GENERAL_ADJUST_CONFIG_FIELDS.F_ADJUST_LOAD_VALUE_1; ii <= (int)GENERAL_ADJUST_CONFIG_FIELDS.F_ZERO_ADJUST_DATA; ii++)
							{
								if (!ExistField(ii))
								{
									comboBoxMeaning.Items.Add(Enum.GetName(typeof(GENERAL_ADJUST_CONFIG_FIELDS), ii));
								}
							}
							
							comboBoxMeaning.Items.Add(GENERAL_ADJUST_CONFIG_FIELDS.F_CUSTOM_DATA.ToString());

							comboBoxMeaning.SelectedIndex = 0;
						}
					}
				}
				else//For machine file
				{
					for (int ii = (int)DATADIST_MACHINE_NET4_CONFIG_FIELDS.DATADIST_MACHINE_SERIALNO; ii <= (int)DATADIST_MACHINE_NET4_CONFIG_FIELDS.DATADIST_MACHINE_NETPASS; ii++)
					{
						comboBoxMeaning.Items.Add(Enum.GetName(typeof(DATADIST_MACHINE_NET4_CONFIG_FIELDS), ii));
					}
					// Machine meanings are indexed directly by m_nId, so the enum must start at 0.
					comboBoxMeaning.SelectedIndex = (int)m_FieldDef.m_nId;
				}

				// The column entry is copied here so that Cancel can undo changes made to it while
				// the dialog is open.
				if (m_Net4ConfigFieldType == ConfigNet4FieldType.Setup)//System setting file
				{
					// The copy constructor makes a separate object, so later edits to the live
					// column do not reach the copy. When no column is found, m_FieldColumnBak
					// keeps its current value.
					if (m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId, (int)ConfigNet4FieldType.Setup) != null)
					{
						m_FieldColumnBak = new SlpFieldColumn(m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId,(int)ConfigNet4FieldType.Setup));
					}
				}
				else//Test mode file
				{
					if (m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId, (int)ConfigNet4FieldType.Adjust) != null)
					{
						m_FieldColumnBak = new SlpFieldColumn(m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId, (int)ConfigNet4FieldType.Adjust));
					}
				}
			}
			catch (Exception ex)
			{
				// The exception goes to the application event log, and nothing is shown to the
				// user.
				SlpApp.theApp.m_EventLog.LogException(ex);
			}
		}

		/// <summary>
		/// Reports whether any field in m_aFields already uses nId. Every element is cast to
		/// SlpField, so the list must hold only that type.
		/// </summary>
		private bool ExistField(int nId)
		{
			// A null field list counts as containing no fields.
			if (m_aFields == null) return false;

			foreach (Object objField in m_aFields)
			{
				SlpField field = (SlpField)objField;
				if (field.m_nId == nId) return true;
			}

			return false;
		}

		/// <summary>
		/// Copies every control back into m_FieldDef. Size and type are assigned before
		/// ResetEditWidth so that it sees the new values.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// buttonOK carries DialogResult.OK, so the dialog closes after this handler unless the
			// catch below resets the result.
			try
			{
				m_FieldDef.m_sName      = textBoxName.Text;
				// GetFieldId is called while m_FieldDef.m_nId still holds the loaded ID, which it
				// needs in order to keep an existing custom ID.
				m_FieldDef.m_nId        = GetFieldId(m_FieldDef);
				m_FieldDef.m_bIsDisplay = checkBoxDisplay.Checked;
				m_FieldDef.m_bIsBcd     = checkBoxIsBcd.Checked;
				m_FieldDef.m_bIsMasking     = checkBoxMasking.Checked;
				// NumValue is stored as it is, without checking it against the value list or the
				// data size.
				m_FieldDef.m_nMinValue      = numTextMin.NumValue;
				m_FieldDef.m_nMaxValue      = numTextMax.NumValue;
				m_FieldDef.m_nDefaultValue  = numTextDefault.NumValue;
				m_FieldDef.m_nEditWidth     = (int)numericUpDownEditWidth.Value;
				m_FieldDef.m_nDecPtDigits = (int)numericUpDownDecPtDigits.Value;

				// GetUiPage returns -1 when the page text matches no page name.
				m_FieldDef.SetFlag(0, GetUiPage(comboBoxPage.Text));
				
				m_FieldDef.m_nSize          = numTextDataSize.NumValue;
				m_FieldDef.m_nType          = (dbType)(comboBoxDataType.SelectedIndex);
				m_FieldDef.m_bIsEdit        = checkBoxIsEdit.Checked;
				m_FieldDef.m_nSeqNo         = (int)numericUpDownSeqNo.Value;
				m_FieldDef.m_nConfigFieldId = numTextBoxId.NumValue;

				m_FieldDef.ResetEditWidth();
			}
			catch (Exception ex)
			{
				// Setting None keeps the dialog open after a failure, so the user can correct the
				// input or cancel.
				this.DialogResult = DialogResult.None;
				SlpApp.theApp.m_EventLog.LogException(ex);
			}
		}

		/// <summary>
		/// A chosen named meaning returns its enum value. Otherwise a field that is already custom
		/// keeps its ID. A field that is not yet custom gets one more than the highest ID in
		/// m_aFields, and never less than F_CUSTOM_DATA + 1. With existing custom IDs F_CUSTOM_DATA
		/// + 1 and F_CUSTOM_DATA + 4, the result is F_CUSTOM_DATA + 5.
		/// </summary>
		private int GetFieldId(SlpField field)
		{
			// The value lists on each side must be the same ones the Load handler used for
			// comboBoxMeaning, because the match is made on the displayed name.
			int nReturn = -1;

			// A machine field whose meaning text matches no machine name falls through to the
			// setup or test-mode rules below.
			if (m_bIsMachineField)
			{
				for (int ii = (int)DATADIST_MACHINE_NET4_CONFIG_FIELDS.DATADIST_MACHINE_SERIALNO; ii <= (int)DATADIST_MACHINE_NET4_CONFIG_FIELDS.DATADIST_MACHINE_NETPASS; ii++)
				{
					if (Enum.GetName(typeof(DATADIST_MACHINE_NET4_CONFIG_FIELDS), ii) == comboBoxMeaning.Text)
					{
						return ii;
					}
				}
			}

			if (m_Net4ConfigFieldType == ConfigNet4FieldType.Setup)
			{
				// Set id by user.
				for (int ii = (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_NAME1; ii <= (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_DESTINATION; ii++)
				{
					if (Enum.GetName(typeof(GENERAL_SYSTEM_CONFIG_FIELDS), ii) == comboBoxMeaning.Text)
					{
						return ii;
					}
				}

				if (field.m_nId >= (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_CUSTOM_DATA)
				{
					nReturn = field.m_nId;
				}
				else
				{
					nReturn = (int)GENERAL_SYSTEM_CONFIG_FIELDS.F_CUSTOM_DATA + 1;
					if (m_aFields != null)
					foreach (SlpField fieldInList in m_aFields)
					{
						// Only IDs at or above the running candidate move it up. Named IDs below
						// F_CUSTOM_DATA + 1 never change it, so with no custom fields the result
						// is F_CUSTOM_DATA + 1.
						if (fieldInList.m_nId >= nReturn)
							nReturn = fieldInList.m_nId + 1;
					}
				}
			}
			else
			{
				for (int ii = (int)GENERAL_ADJUST_CONFIG_FIELDS.F_ADJUST_LOAD_VALUE_1; ii <= (int)GENERAL_ADJUST_CONFIG_FIELDS.F_ZERO_ADJUST_DATA; ii++)
				{
					if (Enum.GetName(typeof(GENERAL_ADJUST_CONFIG_FIELDS), ii) == comboBoxMeaning.Text)
					{
						return ii;
					}
				}

				if (field.m_nId >= (int)GENERAL_ADJUST_CONFIG_FIELDS.F_CUSTOM_DATA)
				{
					nReturn = field.m_nId;
				}
				else
				{
					nReturn = (int)GENERAL_ADJUST_CONFIG_FIELDS.F_CUSTOM_DATA + 1;
					if (m_aFields != null)
					foreach (SlpField fieldInList in m_aFields)
					{
						if (fieldInList.m_nId >= nReturn)
							nReturn = fieldInList.m_nId + 1;
					}
				}
			}

			return nReturn;
		}

		/// <summary>
		/// Returns the ConfigNet4UiPage value whose name equals the text, or -1.
		/// </summary>
		private int GetUiPage(string sUiPageName)
		{
			int nReturn = -1;

			// The search covers the full range, UI_SRB included, so names from either page list in
			// the Load handler map back to their values.
			for (int ii = (int)ConfigNet4UiPage.UI_TITLE; ii <= (int)ConfigNet4UiPage.UI_EUROMONETARYCODE; ii++)
			{
				if (Enum.GetName(typeof(ConfigNet4UiPage), ii) == sUiPageName)
				{
					nReturn = ii;
					break;
				}
			}

			return nReturn ;
		}

		/// <summary>
		/// Keeps the Display check box's enabled state in step with Enable whenever Enable changes.
		/// </summary>
		private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
		{
			RefreshFieldEnable();
		}

		/// <summary>
		/// Both the default input and m_FieldDef are updated so that OK saves the same value.
		/// RefreshItems moves the "*" to the new row.
		/// </summary>
		private void buttonSetAsDefault_Click(object sender, EventArgs e)
		{
			int nIdx = selectionListCtrl1.GetSelectedItem();
			// GetSelectedItem gives a negative index when nothing is selected, and this guard also
			// covers that case.
			if (nIdx < 0 || nIdx >= m_FieldDef.m_aValues.Count) return;
			SlpFieldValue FieldValue = (SlpFieldValue)m_FieldDef.m_aValues[nIdx];
			
			// Setting both the input and m_FieldDef keeps them equal, because OK later copies
			// numTextDefault back over m_nDefaultValue.
			numTextDefault.NumValue = FieldValue.m_nValue;
			m_FieldDef.m_nDefaultValue = FieldValue.m_nValue;

			selectionListCtrl1.RefreshItems();
		}

		/// <summary>
		/// The title is filled from the meaning only while it is blank, so a typed title is kept.
		/// </summary>
		private void comboBoxMeaning_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Trim makes a title made only of spaces count as blank.
			if (textBoxName.Text.Trim() == "")
			{
				textBoxName.Text = comboBoxMeaning.Text;
			}
		}

		/// <summary>
		/// Runs on every type change, but only text types tighten the edit width limit. Switching
		/// away from text leaves the previous maximum in place.
		/// </summary>
		private void DataTypeChanged(object sender, EventArgs e)
		{
			// The type is recognised by comparing the combo text with the enum name, ignoring
			// case.
			if (comboBoxDataType.Text.ToLower() == dbType.DbText.ToString().ToLower())
			{
				numericUpDownEditWidth.Maximum = numTextDataSize.NumValue;
			}
		}

		/// <summary>
		/// Puts back the column state copied at load. If no copy existed, the column was created
		/// during this dialog and is removed. Machine fields have no column to restore.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// A machine field skips all column handling, even if the Load handler copied a column
			// into m_FieldColumnBak.
			if (m_bIsMachineField)
			{
				return;
			}

			if (m_Net4ConfigFieldType == ConfigNet4FieldType.Setup)//System setting file
			{
				// m_FieldDef.m_nId still holds its loaded value here unless OK has already run, so
				// this lookup finds the same entry the Load handler copied.
				if (m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId,(int)ConfigNet4FieldType.Setup) != null)
				{
					if (m_FieldColumnBak != null)
					{
						m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId,(int)ConfigNet4FieldType.Setup).CopyObj(m_FieldColumnBak);
					}
					else
					{
						// No copy means no column existed at load, so one found now was added
						// while the dialog was open and is removed.
						m_aFieldColumns.DelSpecifySlpFieldColumn(m_FieldDef.m_nId, (int)ConfigNet4FieldType.Setup);
					}
				}
			}
			else//Test mode file
			{
				if (m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId,(int)ConfigNet4FieldType.Adjust) != null)
				{
					if (m_FieldColumnBak != null)
					{
						m_aFieldColumns.GetSlpFieldColumn(m_FieldDef.m_nId,(int)ConfigNet4FieldType.Adjust).CopyObj(m_FieldColumnBak);
					}
					else
					{
						m_aFieldColumns.DelSpecifySlpFieldColumn(m_FieldDef.m_nId, (int)ConfigNet4FieldType.Adjust);
					}
				}
			}
		}
		#endregion Event handler
	#region Declare
		/// <summary>
		/// Default upper bound for the sequence number; the stored value raises it when larger.
		/// </summary>
		public int m_nNumFields = 99;
		/// <summary>
		/// The field being edited. The Load handler and the list callbacks dereference it, so it
		/// must be set before ShowDialog.
		/// </summary>
		public SlpField m_FieldDef;
		/// <summary>
		/// Passed to each value sub-dialog.
		/// </summary>
		public SlpSetupType m_nSetupType;
		/// <summary>
		/// Chooses between the setup and test-mode meaning lists. It also chooses the column type
		/// used for the backup and for Cancel.
		/// </summary>
		public ConfigNet4FieldType m_Net4ConfigFieldType = ConfigNet4FieldType.Setup;
		/// <summary>
		/// When true, the Load handler lists machine meanings and every page except UI_SRB, and
		/// Cancel leaves the columns alone.
		/// </summary>
		public bool m_bIsMachineField;

		/// <summary>
		/// The other fields of the same file. They are used to hide meanings already taken and to
		/// pick the next free custom ID.
		/// </summary>
		public ArrayList m_aFields;
		/// <summary>
		/// Read by the Load handler without a null check, so leaving it null sends an exception to
		/// the log there.
		/// </summary>
		public SlpFieldColumnList m_aFieldColumns;
		/// <summary>
		/// Null when no column existed at load.
		/// </summary>
		public SlpFieldColumn m_FieldColumnBak;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSetAsDefault;
        private System.Windows.Forms.NumericUpDown numericUpDownSeqNo;
        private Teltavik.Slp.UI.WinControls.ButtonEx btEditFuncKeyFlags;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
        private SelectionListControl selectionListCtrl1;
        private System.Windows.Forms.CheckBox checkBoxIsEdit;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxMeaning;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxPage;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPage;
        private NumTextBoxCtrl numTextMax;
        private NumTextBoxCtrl numTextMin;
        private System.Windows.Forms.NumericUpDown numericUpDownEditWidth;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDecPt;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelEditWidth;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxDataType;
        private NumTextBoxCtrl numTextDataSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private NumTextBoxCtrl numTextDefault;
        private System.Windows.Forms.CheckBox checkBoxIsBcd;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
        private System.Windows.Forms.CheckBox checkBoxDisplay;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDownDecPtDigits;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
        private NumTextBoxCtrl numTextBoxId;
        private System.Windows.Forms.CheckBox checkBoxMasking;
	#endregion Declare
	#region Follow codes are auto-generated
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null) { components.Dispose(); }
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout. buttonSetAsDefault and btEditFuncKeyFlags share one position, and so
		/// do the edit-width and decimal-digit controls; the Load handler shows one of each pair.
		/// OK and Cancel carry DialogResult values and are the form's Accept and Cancel buttons, so
		/// Enter and Esc close the dialog after the Click handlers run.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4GeneralFieldDef));
			this.buttonSetAsDefault = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.numericUpDownSeqNo = new System.Windows.Forms.NumericUpDown();
			this.btEditFuncKeyFlags = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.selectionListCtrl1 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.checkBoxIsEdit = new System.Windows.Forms.CheckBox();
			this.comboBoxMeaning = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.comboBoxPage = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.labelPage = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextMax = new NumTextBoxCtrl();
			this.numTextMin = new NumTextBoxCtrl();
			this.numericUpDownEditWidth = new System.Windows.Forms.NumericUpDown();
			this.labelDecPt = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelEditWidth = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxDataType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.numTextDataSize = new NumTextBoxCtrl();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.numTextDefault = new NumTextBoxCtrl();
			this.checkBoxIsBcd = new System.Windows.Forms.CheckBox();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.checkBoxDisplay = new System.Windows.Forms.CheckBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.numericUpDownDecPtDigits = new System.Windows.Forms.NumericUpDown();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextBoxId = new NumTextBoxCtrl();
			this.checkBoxMasking = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeqNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEditWidth)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecPtDigits)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonSetAsDefault
			// 
			this.buttonSetAsDefault.BackImage = null;
			this.buttonSetAsDefault.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NewDefault;
			this.buttonSetAsDefault.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetAsDefault.Image")));
			this.buttonSetAsDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSetAsDefault.Location = new System.Drawing.Point(219, 27);
			this.buttonSetAsDefault.Name = "buttonSetAsDefault";
			this.buttonSetAsDefault.Size = new System.Drawing.Size(62, 30);
			this.buttonSetAsDefault.TabIndex = 1;
			this.buttonSetAsDefault.Text = "Set &As Default";
			this.buttonSetAsDefault.UseVisualStyleBackColor = false;
			this.buttonSetAsDefault.Click += new System.EventHandler(this.buttonSetAsDefault_Click);
			// 
			// numericUpDownSeqNo
			// 
			this.numericUpDownSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numericUpDownSeqNo.Location = new System.Drawing.Point(131, 345);
			this.numericUpDownSeqNo.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
			this.numericUpDownSeqNo.Name = "numericUpDownSeqNo";
			this.numericUpDownSeqNo.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownSeqNo.TabIndex = 16;
			this.numericUpDownSeqNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// btEditFuncKeyFlags
			// 
			this.btEditFuncKeyFlags.BackImage = null;
			this.btEditFuncKeyFlags.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
			this.btEditFuncKeyFlags.Image = ((System.Drawing.Image)(resources.GetObject("btEditFuncKeyFlags.Image")));
			this.btEditFuncKeyFlags.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btEditFuncKeyFlags.Location = new System.Drawing.Point(219, 27);
			this.btEditFuncKeyFlags.Name = "btEditFuncKeyFlags";
			this.btEditFuncKeyFlags.Size = new System.Drawing.Size(62, 30);
			this.btEditFuncKeyFlags.TabIndex = 31;
			this.btEditFuncKeyFlags.Text = "Edit Display Field";
			this.btEditFuncKeyFlags.UseVisualStyleBackColor = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(20, 345);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(105, 26);
			this.label8.TabIndex = 15;
			this.label8.Text = "Sequence No. on Screen";
			// 
			// selectionListCtrl1
			// 
			this.selectionListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionListCtrl1.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SLP_SETUP_FIELD_VALUE_LIST;
			this.selectionListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionListCtrl1.IsShowRecordCount = false;
			this.selectionListCtrl1.Location = new System.Drawing.Point(5, 22);
			this.selectionListCtrl1.Name = "selectionListCtrl1";
			this.selectionListCtrl1.Size = new System.Drawing.Size(285, 241);
			this.selectionListCtrl1.TabIndex = 0;
			// 
			// checkBoxIsEdit
			// 
			this.checkBoxIsEdit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxIsEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxIsEdit.Location = new System.Drawing.Point(295, 73);
			this.checkBoxIsEdit.Name = "checkBoxIsEdit";
			this.checkBoxIsEdit.Size = new System.Drawing.Size(199, 33);
			this.checkBoxIsEdit.TabIndex = 22;
			this.checkBoxIsEdit.Text = "Allow Edit in Edit Screen?";
			// 
			// comboBoxMeaning
			// 
			this.comboBoxMeaning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMeaning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxMeaning.ItemHeight = 15;
			this.comboBoxMeaning.Location = new System.Drawing.Point(131, 47);
			this.comboBoxMeaning.Name = "comboBoxMeaning";
			this.comboBoxMeaning.Size = new System.Drawing.Size(123, 23);
			this.comboBoxMeaning.TabIndex = 3;
			this.comboBoxMeaning.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeaning_SelectedIndexChanged);
			// 
			// comboBoxPage
			// 
			this.comboBoxPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxPage.ItemHeight = 15;
			this.comboBoxPage.Location = new System.Drawing.Point(131, 380);
			this.comboBoxPage.Name = "comboBoxPage";
			this.comboBoxPage.Size = new System.Drawing.Size(123, 23);
			this.comboBoxPage.TabIndex = 18;
			// 
			// labelPage
			// 
			this.labelPage.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPage.Location = new System.Drawing.Point(20, 380);
			this.labelPage.Name = "labelPage";
			this.labelPage.Size = new System.Drawing.Size(111, 40);
			this.labelPage.TabIndex = 17;
			this.labelPage.Text = "Display on page?";
			// 
			// numTextMax
			// 
			this.numTextMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMax.Location = new System.Drawing.Point(131, 235);
			this.numTextMax.Name = "numTextMax";
			this.numTextMax.Size = new System.Drawing.Size(56, 22);
			this.numTextMax.TabIndex = 10;
			// 
			// numTextMin
			// 
			this.numTextMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMin.Location = new System.Drawing.Point(131, 204);
			this.numTextMin.Name = "numTextMin";
			this.numTextMin.Size = new System.Drawing.Size(56, 22);
			this.numTextMin.TabIndex = 8;
			// 
			// numericUpDownEditWidth
			// 
			this.numericUpDownEditWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numericUpDownEditWidth.Location = new System.Drawing.Point(131, 301);
			this.numericUpDownEditWidth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numericUpDownEditWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownEditWidth.Name = "numericUpDownEditWidth";
			this.numericUpDownEditWidth.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownEditWidth.TabIndex = 14;
			this.numericUpDownEditWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelDecPt
			// 
			this.labelDecPt.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDecPt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDecPt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDecPt.Location = new System.Drawing.Point(20, 300);
			this.labelDecPt.Name = "labelDecPt";
			this.labelDecPt.Size = new System.Drawing.Size(105, 45);
			this.labelDecPt.TabIndex = 13;
			this.labelDecPt.Text = "Digits After Decimal Point";
			// 
			// labelEditWidth
			// 
			this.labelEditWidth.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelEditWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelEditWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelEditWidth.Location = new System.Drawing.Point(20, 305);
			this.labelEditWidth.Name = "labelEditWidth";
			this.labelEditWidth.Size = new System.Drawing.Size(85, 19);
			this.labelEditWidth.TabIndex = 48;
			this.labelEditWidth.Text = "Edit Width";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(20, 266);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(105, 19);
			this.label7.TabIndex = 11;
			this.label7.Text = "Default";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.comboBoxDataType);
			this.groupBox1.Controls.Add(this.numTextDataSize);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox1.Location = new System.Drawing.Point(14, 107);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 83);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Field Data";
			// 
			// comboBoxDataType
			// 
			this.comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDataType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxDataType.ItemHeight = 15;
			this.comboBoxDataType.Location = new System.Drawing.Point(117, 53);
			this.comboBoxDataType.Name = "comboBoxDataType";
			this.comboBoxDataType.Size = new System.Drawing.Size(107, 23);
			this.comboBoxDataType.TabIndex = 3;
			this.comboBoxDataType.SelectedIndexChanged += new System.EventHandler(this.DataTypeChanged);
			// 
			// numTextDataSize
			// 
			this.numTextDataSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDataSize.Location = new System.Drawing.Point(117, 20);
			this.numTextDataSize.Name = "numTextDataSize";
			this.numTextDataSize.Size = new System.Drawing.Size(56, 22);
			this.numTextDataSize.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(11, 51);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 30);
			this.label4.TabIndex = 2;
			this.label4.Text = "Data Type";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(11, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 30);
			this.label3.TabIndex = 0;
			this.label3.Text = "Data Size";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(20, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(105, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Meaning";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(20, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Display Title";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Exit;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(505, 49);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 42;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(505, 13);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 41;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// numTextDefault
			// 
			this.numTextDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDefault.Location = new System.Drawing.Point(131, 266);
			this.numTextDefault.Name = "numTextDefault";
			this.numTextDefault.Size = new System.Drawing.Size(56, 22);
			this.numTextDefault.TabIndex = 12;
			// 
			// checkBoxIsBcd
			// 
			this.checkBoxIsBcd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxIsBcd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxIsBcd.Location = new System.Drawing.Point(295, 7);
			this.checkBoxIsBcd.Name = "checkBoxIsBcd";
			this.checkBoxIsBcd.Size = new System.Drawing.Size(199, 33);
			this.checkBoxIsBcd.TabIndex = 19;
			this.checkBoxIsBcd.Text = "Is Bcd?";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxEnable.Location = new System.Drawing.Point(295, 13);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(108, 19);
			this.checkBoxEnable.TabIndex = 20;
			this.checkBoxEnable.Text = "Enable?";
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(20, 235);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(105, 18);
			this.label6.TabIndex = 9;
			this.label6.Text = "Maximum";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(20, 204);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(105, 18);
			this.label5.TabIndex = 7;
			this.label5.Text = "Minimum";
			// 
			// checkBoxDisplay
			// 
			this.checkBoxDisplay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxDisplay.Location = new System.Drawing.Point(295, 40);
			this.checkBoxDisplay.Name = "checkBoxDisplay";
			this.checkBoxDisplay.Size = new System.Drawing.Size(199, 33);
			this.checkBoxDisplay.TabIndex = 21;
			this.checkBoxDisplay.Text = "Display in Edit Screen?";
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxName.Location = new System.Drawing.Point(131, 12);
			this.textBoxName.MaxLength = 65;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(123, 21);
			this.textBoxName.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox2.Controls.Add(this.btEditFuncKeyFlags);
			this.groupBox2.Controls.Add(this.buttonSetAsDefault);
			this.groupBox2.Controls.Add(this.selectionListCtrl1);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox2.Location = new System.Drawing.Point(270, 148);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(297, 265);
			this.groupBox2.TabIndex = 24;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Values (Leave blank if any value can be set)";
			// 
			// numericUpDownDecPtDigits
			// 
			this.numericUpDownDecPtDigits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numericUpDownDecPtDigits.Location = new System.Drawing.Point(131, 301);
			this.numericUpDownDecPtDigits.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownDecPtDigits.Name = "numericUpDownDecPtDigits";
			this.numericUpDownDecPtDigits.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownDecPtDigits.TabIndex = 36;
			this.numericUpDownDecPtDigits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(20, 83);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 21);
			this.label9.TabIndex = 4;
			this.label9.Text = "ID";
			// 
			// numTextBoxId
			// 
			this.numTextBoxId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextBoxId.Location = new System.Drawing.Point(131, 83);
			this.numTextBoxId.MaximumValue = 99999;
			this.numTextBoxId.Name = "numTextBoxId";
			this.numTextBoxId.Size = new System.Drawing.Size(80, 22);
			this.numTextBoxId.TabIndex = 5;
			// 
			// checkBoxMasking
			// 
			this.checkBoxMasking.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxMasking.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxMasking.Location = new System.Drawing.Point(295, 106);
			this.checkBoxMasking.Name = "checkBoxMasking";
			this.checkBoxMasking.Size = new System.Drawing.Size(199, 33);
			this.checkBoxMasking.TabIndex = 23;
			this.checkBoxMasking.Text = "Enable masking?";
			// 
			// EditNet4GeneralFieldDef
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(588, 425);
			this.Controls.Add(this.checkBoxMasking);
			this.Controls.Add(this.numericUpDownSeqNo);
			this.Controls.Add(this.numTextBoxId);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.checkBoxIsEdit);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboBoxMeaning);
			this.Controls.Add(this.comboBoxPage);
			this.Controls.Add(this.labelPage);
			this.Controls.Add(this.numTextMax);
			this.Controls.Add(this.numTextMin);
			this.Controls.Add(this.numericUpDownEditWidth);
			this.Controls.Add(this.labelDecPt);
			this.Controls.Add(this.labelEditWidth);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.numTextDefault);
			this.Controls.Add(this.checkBoxIsBcd);
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.checkBoxDisplay);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.numericUpDownDecPtDigits);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNet4GeneralFieldDef";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Edit Net4 General Field Definition";
			this.Load += new System.EventHandler(this.EditNet4GeneralFieldDef_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeqNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEditWidth)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecPtDigits)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Follow codes are auto-generated
	}
}

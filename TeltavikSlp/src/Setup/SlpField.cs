using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The definition of one field of a record (a PLU field, a tray field, a scale setting, a
	/// report column, a preset key type, ...): its id (for table fields, the column index), its
	/// names, type, size, range and default, how screens show and edit it, the list of values
	/// it can take, and flags whose meaning depends on the kind of field.
	/// </summary>
	[Serializable]
	public class SlpField
	{
		#region Nested types

		/// <summary>
		/// Whether a field with a value list shows the name of its value (a character string)
		/// rather than the number.
		/// </summary>
		public enum DisplayCharStringFlag
		{
			/// <summary>Not set: the screen decides by the field</summary>
			None = -1,
			/// <summary>Shows the number</summary>
			Off = 0,
			/// <summary>Shows the name</summary>
			On = 1,
			/// <summary>Shows the name (same as On)</summary>
			TRUE = 1,
		}

		/// <summary>
		/// Indexes of the flags (m_aFlags) that have a fixed meaning for every kind of field;
		/// flag 0 belongs to the kind of field (a key type's meaning, a setting's page).
		/// </summary>
		public enum FieldGroupNo
		{
			/// <summary>The table (FieldClassify) a field is kept in</summary>
			TableType = 1,
		}

		/// <summary>
		/// The table a field is kept in (flag FieldGroupNo.TableType): the tables of a scale's
		/// configuration, and those of the PLU besides the PLU table itself.
		/// </summary>
		public enum FieldClassify
		{
			/// <summary>General settings (the default)</summary>
			General = 0,
			/// <summary>Parameters</summary>
			Param,
			/// <summary>Key lock functions</summary>
			KeyLockFunc,
			/// <summary>Key lock display</summary>
			KeyLockDisplay,
			/// <summary>Key lock key strokes</summary>
			KeyLockStroke,
			/// <summary>PLU overwrite settings</summary>
			PluOverwrite,
			/// <summary>Preset daily reports</summary>
			PresetReportDaily,
			/// <summary>Preset weekly reports</summary>
			PresetReportWeekly,
			/// <summary>Preset cumulative reports</summary>
			PresetReportCumu,
			/// <summary>Data distribution: data</summary>
			DataDisData,
			/// <summary>Data distribution: machines</summary>
			DataDisMachine,
			/// <summary>A PLU field kept in the price masters</summary>
			PriceMaster,
			/// <summary>A PLU field kept in the WPL price masters</summary>
			WPLPriceMaster,
			/// <summary>A PLU field kept in the WPL price masters of a group (also WPLPriceMaster)</summary>
			WPLGroupPriceMaster,
			/// <summary>A PLU field kept in the WPL delivery patterns</summary>
			WPLDelivery,
			/// <summary>A general PLU field of the WPL-5000</summary>
			WPL5000General,
		}

		/// <summary>
		/// Ids of fields the screens ask for by name.
		/// </summary>
		public enum Id
		{
			/// <summary>The key number (PLU number) of a record</summary>
			ID_INFO_KEY_NO = 0,
			/// <summary>The first description line</summary>
			ID_TEXT_DESC_LINE_1 = 94,
		}

		#endregion

		#region Data

		/// <summary>Slots of the import settings: one a PLU import layout (SlpSetupPluImport.m_nNo - 1)</summary>
		public const int MAX_IMPORT_LAYOUTS = 20;

		/// <summary>Field id; for the field of a table, its column index</summary>
		public int m_nId;

		/// <summary>Name shown to the user</summary>
		public string m_sName = "";

		/// <summary>Name of the field's column in the database</summary>
		public string m_sDbName = "";

		/// <summary>Data type</summary>
		public dbType m_nType;

		/// <summary>Size: characters of a text, bytes of a number</summary>
		public int m_nSize;

		/// <summary>Digits after the decimal point of a number</summary>
		public int m_nDecPtDigits;

		/// <summary>Lowest value</summary>
		public long m_nMinValue;

		/// <summary>Highest value</summary>
		public long m_nMaxValue;

		/// <summary>Value of a new record</summary>
		public long m_nDefaultValue;

		/// <summary>Width of the edit box, in characters</summary>
		public int m_nEditWidth;

		/// <summary>Position of the field on the screen</summary>
		public int m_nSeqNo;

		/// <summary>Position of the field in a printout</summary>
		public int m_nPrintSeqNo;

		/// <summary>Table (SlpDataTableId) the value is chosen from; 0 or less for none</summary>
		public int m_nSelectId;

		/// <summary>Id of the field in the scale's configuration</summary>
		public int m_nConfigFieldId;

		/// <summary>Shape of the key on a NET-4 keyboard (index of the shape list)</summary>
		public int m_nNet4KeyShape;

		/// <summary>Whether the name of the value is shown rather than the number</summary>
		public DisplayCharStringFlag m_nIsDisplayCharString = DisplayCharStringFlag.None;

		/// <summary>The field is used</summary>
		public bool m_bIsEnabled = true;

		/// <summary>The field is shown</summary>
		public bool m_bIsDisplay = true;

		/// <summary>The field can be edited</summary>
		public bool m_bIsEdit = true;

		/// <summary>The field is printed</summary>
		public bool m_bIsPrint;

		/// <summary>The value is masked on the screen</summary>
		public bool m_bIsMasking;

		/// <summary>The value is kept as BCD</summary>
		public bool m_bIsBcd;

		/// <summary>A key of this type is drawn as a button</summary>
		public bool m_bIsButtonStyle;

		/// <summary>A key of this type is used on UNI-3 scales</summary>
		public bool m_bIsUseForUni3;

		/// <summary>The values the field can take (SlpFieldValue, or a kind of it)</summary>
		public ArrayList m_aValues = new ArrayList();

		/// <summary>The flags (int); see FieldGroupNo</summary>
		public ArrayList m_aFlags = new ArrayList();

		/// <summary>Position of the field in each PLU import layout</summary>
		public int[] m_nImportSeqNoList = new int[MAX_IMPORT_LAYOUTS];

		/// <summary>First character of the field in each PLU import layout</summary>
		public int[] m_nImportFromList = new int[MAX_IMPORT_LAYOUTS];

		/// <summary>Last character of the field in each PLU import layout</summary>
		public int[] m_nImportToList = new int[MAX_IMPORT_LAYOUTS];

		#endregion

		#region Construction

		/// <summary>
		/// Makes an empty field.
		/// </summary>
		public SlpField()
		{
		}

		/// <summary>
		/// Makes an empty field with a number of flags, all 0 (a preset key type has one, its
		/// meaning; a scale setting two, its page and its table), edited one character wide (the
		/// least the field editors it is made for, EditPresetKeyType, EditCassetteFieldDef and
		/// EditUnitPropertyDef, take).
		/// </summary>
		/// <param name="nNumFlags">Number of flags</param>
		public SlpField(int nNumFlags)
		{
			m_nEditWidth = 1;
			for (int i = 0; i < nNumFlags; i++)
			{
				m_aFlags.Add(0);
			}
		}

		/// <summary>
		/// Copies a field (its lists too).
		/// </summary>
		/// <param name="other">The field copied</param>
		public SlpField(SlpField other)
		{
			Copy(other);
		}

		/// <summary>
		/// Copies a field whose values are of one kind: 1 images (SlpImageIdValue), 2 font types
		/// (SlpFontTypeValue), 3 font sizes (SlpFontValue), 4 orientations (SlpOrientValue),
		/// 5 titles (SlpFieldTitle); any other number plain values.
		/// </summary>
		/// <param name="other">The field copied</param>
		/// <param name="nValueKind">Kind of the values</param>
		public SlpField(SlpField other, int nValueKind)
		{
			Copy(other);
			m_aValues = new ArrayList();
			foreach (object value in other.m_aValues)
			{
				m_aValues.Add(CopyValue(value, nValueKind));
			}
		}

		/// <summary>
		/// Takes every value of another field (its lists copied).
		/// </summary>
		/// <param name="other">The field copied</param>
		public void Copy(SlpField other)
		{
			if (other == null || object.ReferenceEquals(other, this))
			{
				return;
			}
			m_nId = other.m_nId;
			m_sName = other.m_sName;
			m_sDbName = other.m_sDbName;
			m_nType = other.m_nType;
			m_nSize = other.m_nSize;
			m_nDecPtDigits = other.m_nDecPtDigits;
			m_nMinValue = other.m_nMinValue;
			m_nMaxValue = other.m_nMaxValue;
			m_nDefaultValue = other.m_nDefaultValue;
			m_nEditWidth = other.m_nEditWidth;
			m_nSeqNo = other.m_nSeqNo;
			m_nPrintSeqNo = other.m_nPrintSeqNo;
			m_nSelectId = other.m_nSelectId;
			m_nConfigFieldId = other.m_nConfigFieldId;
			m_nNet4KeyShape = other.m_nNet4KeyShape;
			m_nIsDisplayCharString = other.m_nIsDisplayCharString;
			m_bIsEnabled = other.m_bIsEnabled;
			m_bIsDisplay = other.m_bIsDisplay;
			m_bIsEdit = other.m_bIsEdit;
			m_bIsPrint = other.m_bIsPrint;
			m_bIsMasking = other.m_bIsMasking;
			m_bIsBcd = other.m_bIsBcd;
			m_bIsButtonStyle = other.m_bIsButtonStyle;
			m_bIsUseForUni3 = other.m_bIsUseForUni3;
			m_aValues = new ArrayList();
			foreach (object value in other.m_aValues)
			{
				m_aValues.Add(CopyValue(value, 0));
			}
			m_aFlags = new ArrayList(other.m_aFlags);
			m_nImportSeqNoList = (int[])other.m_nImportSeqNoList.Clone();
			m_nImportFromList = (int[])other.m_nImportFromList.Clone();
			m_nImportToList = (int[])other.m_nImportToList.Clone();
		}

		/// <summary>
		/// A copy of a value list entry: of the given kind (see SlpField(SlpField, int)), or of its
		/// own kind for 0.
		/// </summary>
		private static object CopyValue(object value, int nValueKind)
		{
			SlpFieldValue fieldValue = value as SlpFieldValue;
			if (fieldValue == null)
			{
				return value;
			}
			switch (nValueKind)
			{
				case 1:
					return CopyAs<SlpImageIdValue>(fieldValue);
				case 2:
					return CopyAs<SlpFontTypeValue>(fieldValue);
				case 3:
					return CopyAs<SlpFontValue>(fieldValue);
				case 4:
					SlpOrientValue orientValue = CopyAs<SlpOrientValue>(fieldValue);
					if (fieldValue is SlpOrientValue)
					{
						orientValue.m_nOrientation = ((SlpOrientValue)fieldValue).m_nOrientation;
					}
					return orientValue;
				case 5:
					SlpFieldTitle title = fieldValue as SlpFieldTitle;
					if (title == null)
					{
						title = new SlpFieldTitle();
						title.m_nTitleNo = fieldValue.m_nValue;
						title.m_strTitleText = fieldValue.m_sName;
					}
					return new SlpFieldTitle(title);
				default:
					if (fieldValue is SlpFieldTitle)
					{
						return new SlpFieldTitle((SlpFieldTitle)fieldValue);
					}
					if (fieldValue is SlpOrientValue)
					{
						return new SlpOrientValue((SlpOrientValue)fieldValue);
					}
					if (fieldValue is SlpImageIdValue)
					{
						return new SlpImageIdValue((SlpImageIdValue)fieldValue);
					}
					if (fieldValue is SlpFontTypeValue)
					{
						return new SlpFontTypeValue((SlpFontTypeValue)fieldValue);
					}
					if (fieldValue is SlpFontValue)
					{
						return new SlpFontValue((SlpFontValue)fieldValue);
					}
					return new SlpFieldValue(fieldValue);
			}
		}

		/// <summary>A value list entry made as kind T, with the value and name of another.</summary>
		private static T CopyAs<T>(SlpFieldValue value) where T : SlpFieldValue, new()
		{
			T copy = new T();
			copy.m_nValue = value.m_nValue;
			copy.m_sName = value.m_sName;
			return copy;
		}

		#endregion

		#region Properties and flags

		/// <summary>True when the field has a list of values to choose from</summary>
		public bool HasValueList
		{
			get { return m_aValues != null && m_aValues.Count > 0; }
		}

		/// <summary>True when the field holds a number</summary>
		public bool IsNumeric
		{
			get
			{
				switch (m_nType)
				{
					case dbType.BIT:
					case dbType.BYTE:
					case dbType.INT:
					case dbType.UINT32:
					case dbType.NUMERIC:
					case dbType.DB_INTEGER:
					case dbType.DB_SIGN_INT:
					case dbType.DB_FLOAT:
					case dbType.USER_NUM:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// A flag; 0 when the field has no such flag.
		/// </summary>
		/// <param name="nIdx">Flag index</param>
		/// <returns>The flag</returns>
		public int GetFlag(int nIdx)
		{
			if (m_aFlags == null || nIdx < 0 || nIdx >= m_aFlags.Count)
			{
				return 0;
			}
			return Convert.ToInt32(m_aFlags[nIdx], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Sets a flag, adding flags 0 up to it when the field has fewer.
		/// </summary>
		/// <param name="nIdx">Flag index</param>
		/// <param name="nValue">The flag</param>
		public void SetFlag(int nIdx, int nValue)
		{
			if (nIdx < 0)
			{
				return;
			}
			if (m_aFlags == null)
			{
				m_aFlags = new ArrayList();
			}
			while (m_aFlags.Count <= nIdx)
			{
				m_aFlags.Add(0);
			}
			m_aFlags[nIdx] = nValue;
		}

		/// <summary>True when the PLU field is kept in the price masters as well</summary>
		public bool IsInPriceMaster()
		{
			return TableType == FieldClassify.PriceMaster;
		}

		/// <summary>True when the PLU field is kept in the WPL price masters</summary>
		public bool IsWPLPriceMasterFields()
		{
			return TableType == FieldClassify.WPLPriceMaster || TableType == FieldClassify.WPLGroupPriceMaster;
		}

		/// <summary>True when the PLU field is kept in the WPL price masters of a group</summary>
		public bool IsWPLGroupPriceMasterFields()
		{
			return TableType == FieldClassify.WPLGroupPriceMaster;
		}

		/// <summary>True when the PLU field is kept in the WPL delivery patterns</summary>
		public bool IsWPLDeliveryFields()
		{
			return TableType == FieldClassify.WPLDelivery;
		}

		/// <summary>True when the PLU field is a general field of the WPL-5000</summary>
		public bool IsWPL5000GeneralFields()
		{
			return TableType == FieldClassify.WPL5000General;
		}

		/// <summary>The table the field is kept in (flag FieldGroupNo.TableType)</summary>
		private FieldClassify TableType
		{
			get { return (FieldClassify)GetFlag((int)FieldGroupNo.TableType); }
		}

		/// <summary>
		/// Sets the width of the edit box from the type, size and values: the longest value name
		/// for a field with a value list, the digits of the highest value (and the decimal point)
		/// for a number, the size for a text.
		/// </summary>
		public void ResetEditWidth()
		{
			int nWidth = 0;
			if (HasValueList)
			{
				foreach (object value in m_aValues)
				{
					SlpFieldValue fieldValue = value as SlpFieldValue;
					if (fieldValue != null && fieldValue.m_sName != null)
					{
						nWidth = Math.Max(nWidth, fieldValue.m_sName.Length);
					}
				}
			}
			else if (IsNumeric)
			{
				long nMax = Math.Max(Math.Abs(m_nMaxValue), Math.Abs(m_nMinValue));
				nWidth = nMax.ToString(CultureInfo.InvariantCulture).Length;
				if (m_nMinValue < 0)
				{
					nWidth++;
				}
				if (m_nDecPtDigits > 0)
				{
					nWidth = Math.Max(nWidth, m_nDecPtDigits + 1) + 1;
				}
			}
			else
			{
				nWidth = m_nSize;
			}
			m_nEditWidth = Math.Max(nWidth, 1);
		}

		#endregion

		#region Values as text

		/// <summary>
		/// A value as the field shows it: the number with the field's decimal point.
		/// </summary>
		/// <param name="nValue">The value</param>
		/// <returns>The text</returns>
		public string FormatValue(int nValue)
		{
			return FormatNumber(nValue);
		}

		/// <summary>
		/// A value as text: its name when the value list has it, otherwise the number with the
		/// field's decimal point.
		/// </summary>
		/// <param name="nValue">The value</param>
		/// <returns>The text</returns>
		public string GetValueString(long nValue)
		{
			SlpFieldValue fieldValue = FindValue(nValue);
			if (fieldValue != null)
			{
				return fieldValue.m_sName;
			}
			return FormatNumber(nValue);
		}

		/// <summary>The number with m_nDecPtDigits digits after the decimal point.</summary>
		private string FormatNumber(long nValue)
		{
			if (m_nDecPtDigits <= 0)
			{
				return nValue.ToString(CultureInfo.CurrentCulture);
			}
			decimal dValue = nValue;
			for (int i = 0; i < m_nDecPtDigits; i++)
			{
				dValue /= 10;
			}
			return dValue.ToString("F" + m_nDecPtDigits.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
		}

		/// <summary>The value list entry of a value; null when there is none.</summary>
		private SlpFieldValue FindValue(long nValue)
		{
			if (m_aValues == null)
			{
				return null;
			}
			foreach (object value in m_aValues)
			{
				SlpFieldValue fieldValue = value as SlpFieldValue;
				if (fieldValue != null && fieldValue.m_nValue == nValue)
				{
					return fieldValue;
				}
			}
			return null;
		}

		#endregion

		#region Combo boxes

		/// <summary>
		/// Fills a combo box with the names of the field's values and selects a value.
		/// </summary>
		/// <param name="nValue">The value selected</param>
		/// <param name="comboBox">The combo box</param>
		public void InitComboBoxFromField(int nValue, ComboBox comboBox)
		{
			if (comboBox == null)
			{
				return;
			}
			comboBox.BeginUpdate();
			comboBox.Items.Clear();
			foreach (object value in m_aValues)
			{
				SlpFieldValue fieldValue = value as SlpFieldValue;
				comboBox.Items.Add(fieldValue != null ? fieldValue.m_sName : Convert.ToString(value));
			}
			comboBox.EndUpdate();
			RefreshComboBoxFromField(nValue, comboBox);
		}

		/// <summary>
		/// Selects a value in a combo box filled by InitComboBoxFromField; with no such value
		/// nothing is selected.
		/// </summary>
		/// <param name="nValue">The value</param>
		/// <param name="comboBox">The combo box</param>
		public void RefreshComboBoxFromField(int nValue, ComboBox comboBox)
		{
			if (comboBox == null)
			{
				return;
			}
			int nIndex = -1;
			for (int i = 0; i < m_aValues.Count && i < comboBox.Items.Count; i++)
			{
				SlpFieldValue fieldValue = m_aValues[i] as SlpFieldValue;
				if (fieldValue != null && fieldValue.m_nValue == nValue)
				{
					nIndex = i;
					break;
				}
			}
			comboBox.SelectedIndex = nIndex;
		}

		/// <summary>
		/// The value selected in a combo box filled by InitComboBoxFromField.
		/// </summary>
		/// <param name="comboBox">The combo box</param>
		/// <returns>The value; the field's default when nothing is selected</returns>
		public int GetComboBoxFieldValue(ComboBox comboBox)
		{
			int nIndex = (comboBox != null) ? comboBox.SelectedIndex : -1;
			if (nIndex < 0 || nIndex >= m_aValues.Count)
			{
				return (int)m_nDefaultValue;
			}
			SlpFieldValue fieldValue = m_aValues[nIndex] as SlpFieldValue;
			return (fieldValue != null) ? fieldValue.m_nValue : (int)m_nDefaultValue;
		}

		#endregion
	}
}

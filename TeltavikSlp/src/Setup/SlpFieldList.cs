using System;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The field definitions (SlpField) of one kind of record: the PLU fields, the tray fields,
	/// the fields of a report, the settings of a scale, ...
	/// </summary>
	[Serializable]
	public class SlpFieldList
	{
		/// <summary>The fields (SlpField)</summary>
		public SlpArrayList m_aFields = new SlpArrayList();

		/// <summary>
		/// Makes an empty list.
		/// </summary>
		public SlpFieldList()
		{
		}

		/// <summary>
		/// Makes a list of the given fields (the fields themselves are shared).
		/// </summary>
		/// <param name="aFields">The fields (SlpField)</param>
		public SlpFieldList(SlpArrayList aFields)
		{
			if (aFields != null)
			{
				m_aFields = new SlpArrayList(aFields);
			}
		}

		/// <summary>
		/// The field of an id.
		/// </summary>
		/// <param name="nId">Field id</param>
		/// <returns>The field, or null when the list has none of that id</returns>
		public SlpField GetSlpField(int nId)
		{
			if (m_aFields == null)
			{
				return null;
			}
			foreach (object item in m_aFields)
			{
				SlpField field = item as SlpField;
				if (field != null && field.m_nId == nId)
				{
					return field;
				}
			}
			return null;
		}

		/// <summary>
		/// Writes the list to an archive, or replaces it by the list read from one.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}

		/// <summary>
		/// Fills a combo box with the names of a field's values and selects a value.
		/// </summary>
		/// <param name="field">The field</param>
		/// <param name="nValue">The value selected</param>
		/// <param name="comboBox">The combo box</param>
		public static void InitComboBoxFromField(SlpField field, int nValue, ComboBox comboBox)
		{
			if (field != null)
			{
				field.InitComboBoxFromField(nValue, comboBox);
			}
		}

		/// <summary>
		/// Selects a value in a combo box filled by InitComboBoxFromField.
		/// </summary>
		/// <param name="field">The field</param>
		/// <param name="nValue">The value</param>
		/// <param name="comboBox">The combo box</param>
		public static void RefreshComboBoxFromField(SlpField field, int nValue, ComboBox comboBox)
		{
			if (field != null)
			{
				field.RefreshComboBoxFromField(nValue, comboBox);
			}
		}

		/// <summary>
		/// The value selected in a combo box filled by InitComboBoxFromField.
		/// </summary>
		/// <param name="field">The field</param>
		/// <param name="comboBox">The combo box</param>
		/// <returns>The value; 0 for no field</returns>
		public static int GetComboBoxFieldValue(SlpField field, ComboBox comboBox)
		{
			return (field != null) ? field.GetComboBoxFieldValue(comboBox) : 0;
		}
	}
}

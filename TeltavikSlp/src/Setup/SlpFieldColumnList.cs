using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The columns the fields take in the scale configuration files (SlpFieldColumn), at most one
	/// a field and kind of file.
	/// </summary>
	[Serializable]
	public class SlpFieldColumnList
	{
		/// <summary>The column entries (SlpFieldColumn)</summary>
		public SlpArrayList m_aFieldColumns = new SlpArrayList();

		/// <summary>
		/// The column entry of a field in one kind of file.
		/// </summary>
		/// <param name="nFieldId">Field id</param>
		/// <param name="nFieldType">Kind of file (ConfigNet4FieldType)</param>
		/// <returns>The entry, or null when the field has none</returns>
		public SlpFieldColumn GetSlpFieldColumn(int nFieldId, int nFieldType)
		{
			foreach (SlpFieldColumn column in m_aFieldColumns)
			{
				if (column.m_nFieldId == nFieldId && column.m_nFieldType == nFieldType)
				{
					return column;
				}
			}
			return null;
		}

		/// <summary>
		/// Removes the column entry of a field in one kind of file.
		/// </summary>
		/// <param name="nFieldId">Field id</param>
		/// <param name="nFieldType">Kind of file (ConfigNet4FieldType)</param>
		public void DelSpecifySlpFieldColumn(int nFieldId, int nFieldType)
		{
			SlpFieldColumn column = GetSlpFieldColumn(nFieldId, nFieldType);
			if (column != null)
			{
				m_aFieldColumns.Remove(column);
			}
		}
	}
}

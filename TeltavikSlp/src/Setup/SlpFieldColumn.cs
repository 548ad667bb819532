using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The column a field takes in one kind of scale configuration file (the system settings
	/// file or the test mode file, ConfigNet4FieldType).
	/// </summary>
	[Serializable]
	public class SlpFieldColumn
	{
		/// <summary>Field id</summary>
		public int m_nFieldId;

		/// <summary>Kind of file (ConfigNet4FieldType)</summary>
		public int m_nFieldType;

		/// <summary>Column of the field in the file</summary>
		public int m_nColumnNo;

		/// <summary>
		/// Copies a column entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public SlpFieldColumn(SlpFieldColumn other)
		{
			CopyObj(other);
		}

		/// <summary>
		/// Takes the values of another column entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public void CopyObj(SlpFieldColumn other)
		{
			m_nFieldId = other.m_nFieldId;
			m_nFieldType = other.m_nFieldType;
			m_nColumnNo = other.m_nColumnNo;
		}
	}
}

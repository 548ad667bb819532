using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A range of record numbers of one kind (a user profile's PLU or item ranges): the filter
	/// type says what the numbers are (PLU, department, ...).
	/// </summary>
	[Serializable]
	public class SlpRecordRange
	{
		/// <summary>What the numbers are</summary>
		public int m_nFilterType;

		/// <summary>First record number</summary>
		public long m_nStartRecNo;

		/// <summary>Last record number</summary>
		public long m_nEndRecNo;

		/// <summary>
		/// Makes a range.
		/// </summary>
		/// <param name="nFilterType">What the numbers are</param>
		/// <param name="nStartRecNo">First record number</param>
		/// <param name="nEndRecNo">Last record number</param>
		public SlpRecordRange(int nFilterType, long nStartRecNo, long nEndRecNo)
		{
			m_nFilterType = nFilterType;
			m_nStartRecNo = nStartRecNo;
			m_nEndRecNo = nEndRecNo;
		}
	}
}

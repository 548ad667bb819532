using System;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// One column of a data table (SlpDbTable.m_aFields): its name and its index in the table's
	/// DataTable, with the length a text column may hold.
	/// </summary>
	public class SlpDbField
	{
		/// <summary>Column name, as the DataTable and its filter expressions know it</summary>
		public string m_sName;

		/// <summary>Index of the column in the table's DataTable</summary>
		public int m_nColumnIdx;

		/// <summary>Most characters a text column holds; 0 when the column isn't text or has no limit</summary>
		public int m_nSize;

		/// <summary>
		/// Makes a field.
		/// </summary>
		/// <param name="sName">Column name</param>
		/// <param name="nColumnIdx">Column index</param>
		/// <param name="nSize">Most characters of a text column (0 = no limit)</param>
		public SlpDbField(string sName, int nColumnIdx, int nSize)
		{
			m_sName = sName;
			m_nColumnIdx = nColumnIdx;
			m_nSize = nSize;
		}
	}
}

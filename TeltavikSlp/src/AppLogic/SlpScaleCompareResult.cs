using System;
using System.Collections;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The result of comparing one scale's data with the database: the records missing on the
	/// scale, those missing in the database, those that differ, and the detail lines.
	/// </summary>
	[Serializable]
	public class SlpScaleCompareResult
	{
		/// <summary>Scale id</summary>
		public int m_nId;

		/// <summary>Record numbers that are in the database but not on the scale (long)</summary>
		public ArrayList m_CompareNotOnScaleRecList = new ArrayList();

		/// <summary>Record numbers that are on the scale but not in the database (long)</summary>
		public ArrayList m_CompareNotInDbRecList = new ArrayList();

		/// <summary>Record numbers whose data differ (long)</summary>
		public ArrayList m_CompareNGRecList = new ArrayList();

		/// <summary>Detail lines of the differences (string)</summary>
		public ArrayList m_CompareDetails = new ArrayList();

		/// <summary>True when the scale's data differ from the database in any way</summary>
		public bool IsDifferent
		{
			get
			{
				return m_CompareNotOnScaleRecList.Count > 0 || m_CompareNotInDbRecList.Count > 0
					|| m_CompareNGRecList.Count > 0;
			}
		}
	}
}

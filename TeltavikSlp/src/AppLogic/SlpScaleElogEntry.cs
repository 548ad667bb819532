using System;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// One kind of error in a scale's error log: its id, when it last happened, how often, and the
	/// table it happened on.
	/// </summary>
	[Serializable]
	public class SlpScaleElogEntry
	{
		/// <summary>Error id</summary>
		public int m_nErrorId;

		/// <summary>When the error last happened</summary>
		public DateTime m_dtLastEvent;

		/// <summary>How often it happened</summary>
		public int m_nCount;

		/// <summary>Table it happened on: a data or production table id, or 200 + a SlpNonDbScaleOp</summary>
		public int m_nTableId;

		/// <summary>True when m_nTableId is a production table id</summary>
		public bool m_bIsProdTable;

		/// <summary>Extra detail (e.g. the column), 0 when none</summary>
		public int m_nErrorItemId;

		/// <summary>Message text the scale gave</summary>
		public string m_sErrorMsg = string.Empty;
	}
}

using System;
using System.Collections;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders the fields of a production report by their print order (SlpField.m_nPrintSeqNo),
	/// then by field id.
	/// </summary>
	public class ProdReportFieldComparer : IComparer
	{
		/// <summary>
		/// Compares two report fields.
		/// </summary>
		public int Compare(object x, object y)
		{
			SlpField fieldX = x as SlpField;
			SlpField fieldY = y as SlpField;
			if (fieldX == null || fieldY == null)
			{
				return (fieldX != null).CompareTo(fieldY != null);
			}
			int nResult = fieldX.m_nPrintSeqNo.CompareTo(fieldY.m_nPrintSeqNo);
			return (nResult != 0) ? nResult : fieldX.m_nId.CompareTo(fieldY.m_nId);
		}
	}
}

using System;
using System.Collections;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Orders fields for a screen or a printout: by their sequence number (SlpField.m_nSeqNo),
	/// then by field id. With m_bConsiderDispSetting the displayed fields come before the
	/// hidden ones; with m_bConsiderPrintSetting the printed fields come first, in their print
	/// order (m_nPrintSeqNo).
	/// </summary>
	public class SlpFieldComparer : IComparer
	{
		/// <summary>Displayed fields first</summary>
		public bool m_bConsiderDispSetting = false;

		/// <summary>Printed fields first, in print order</summary>
		public bool m_bConsiderPrintSetting = false;

		/// <summary>
		/// Compares two fields.
		/// </summary>
		public int Compare(object x, object y)
		{
			SlpField fieldX = x as SlpField;
			SlpField fieldY = y as SlpField;
			if (fieldX == null || fieldY == null)
			{
				return (fieldX != null).CompareTo(fieldY != null);
			}
			int nResult;
			if (m_bConsiderPrintSetting)
			{
				// true before false
				nResult = fieldY.m_bIsPrint.CompareTo(fieldX.m_bIsPrint);
				if (nResult != 0)
				{
					return nResult;
				}
				if (fieldX.m_bIsPrint)
				{
					nResult = fieldX.m_nPrintSeqNo.CompareTo(fieldY.m_nPrintSeqNo);
					if (nResult != 0)
					{
						return nResult;
					}
				}
			}
			if (m_bConsiderDispSetting)
			{
				nResult = fieldY.m_bIsDisplay.CompareTo(fieldX.m_bIsDisplay);
				if (nResult != 0)
				{
					return nResult;
				}
			}
			nResult = fieldX.m_nSeqNo.CompareTo(fieldY.m_nSeqNo);
			return (nResult != 0) ? nResult : fieldX.m_nId.CompareTo(fieldY.m_nId);
		}
	}
}

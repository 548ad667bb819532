using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// A column of a SelectionListControl: its heading and its width in percent of the list's
	/// width.
	/// </summary>
	public class SelectionListCtrlColumn
	{
		/// <summary>Width in percent of the list's width.</summary>
		public int m_nWidth;

		/// <summary>Heading.</summary>
		public string m_sTitle;

		public SelectionListCtrlColumn(int nWidth, string sTitle)
		{
			m_nWidth = nWidth;
			m_sTitle = sTitle ?? string.Empty;
		}
	}
}

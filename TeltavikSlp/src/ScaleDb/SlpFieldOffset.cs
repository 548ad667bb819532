using System;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// For a field whose value is one element of an array value (a column holding several
	/// settings at once, such as the baud rates), the offset taken off the field's sequence
	/// number to find its element.
	/// </summary>
	public class SlpFieldOffset
	{
		/// <summary>Field id</summary>
		public int m_nId;

		/// <summary>The offset</summary>
		public int m_nOffset;
	}
}

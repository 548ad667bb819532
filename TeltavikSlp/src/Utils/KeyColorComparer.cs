using System;
using System.Collections;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders preset key colours by their colour number.
	/// </summary>
	public class KeyColorComparer : IComparer
	{
		/// <summary>
		/// Compares two key colours.
		/// </summary>
		public int Compare(object x, object y)
		{
			SlpPresetKeyColor colorX = x as SlpPresetKeyColor;
			SlpPresetKeyColor colorY = y as SlpPresetKeyColor;
			if (colorX == null || colorY == null)
			{
				return (colorX != null).CompareTo(colorY != null);
			}
			return colorX.m_nColorNo.CompareTo(colorY.m_nColorNo);
		}
	}
}

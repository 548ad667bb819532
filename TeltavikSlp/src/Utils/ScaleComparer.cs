using System;
using System.Collections;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders scale definitions by their scale id.
	/// </summary>
	public class ScaleComparer : IComparer
	{
		/// <summary>
		/// Compares two scales.
		/// </summary>
		public int Compare(object x, object y)
		{
			SlpScaleDef scaleX = x as SlpScaleDef;
			SlpScaleDef scaleY = y as SlpScaleDef;
			if (scaleX == null || scaleY == null)
			{
				return (scaleX != null).CompareTo(scaleY != null);
			}
			return scaleX.m_nId.CompareTo(scaleY.m_nId);
		}
	}
}

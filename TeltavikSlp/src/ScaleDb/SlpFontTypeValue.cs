using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// A font type a label unit property can take (SlpLabelProp.FontType): the font code as value, and its name.
	/// </summary>
	[Serializable]
	public class SlpFontTypeValue : SlpFieldValue
	{
		/// <summary>
		/// Makes an empty entry.
		/// </summary>
		public SlpFontTypeValue()
		{
		}

		/// <summary>
		/// Copies an entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public SlpFontTypeValue(SlpFontTypeValue other)
			: base(other)
		{
		}
	}
}

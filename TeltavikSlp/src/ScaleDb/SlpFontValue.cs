using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// A font size a label unit property can take (SlpLabelProp.FontSize): the size as value, and its name.
	/// </summary>
	[Serializable]
	public class SlpFontValue : SlpFieldValue
	{
		/// <summary>
		/// Makes an empty entry.
		/// </summary>
		public SlpFontValue()
		{
		}

		/// <summary>
		/// Copies an entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public SlpFontValue(SlpFontValue other)
			: base(other)
		{
		}
	}
}

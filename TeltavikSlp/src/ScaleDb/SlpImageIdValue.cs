using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// An image a label unit property can take (SlpLabelProp.ImageID): the image number as value, and its name.
	/// </summary>
	[Serializable]
	public class SlpImageIdValue : SlpFieldValue
	{
		/// <summary>
		/// Makes an empty entry.
		/// </summary>
		public SlpImageIdValue()
		{
		}

		/// <summary>
		/// Copies an entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public SlpImageIdValue(SlpImageIdValue other)
			: base(other)
		{
		}
	}
}

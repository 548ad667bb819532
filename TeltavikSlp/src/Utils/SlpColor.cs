using System.Drawing;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Colours the client screens share.
	/// </summary>
	public static class SlpColor
	{
		/// <summary>Background colour of the field panels and tab pages</summary>
		public static readonly Color DefaultBackColor = SystemColors.Control;
	}
}

using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Which other form a field edit panel serves (FieldEditPanel.isCassetteForm). A panel marked
	/// labelformat shows its label format, timer and preset page fields as drop-down lists of the
	/// stored records instead of number boxes; the default 0 keeps the number boxes.
	/// </summary>
	public enum otherform : int
	{
		labelformat = 1,
	}
}

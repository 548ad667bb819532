using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one font size a label unit property can take (SlpLabelProp.FontSize): the size and
	/// the name shown for it. The caller sets m_FontValue before ShowDialog; OK writes the boxes
	/// into it and sets m_bIsModify, Cancel leaves it as it was.
	/// </summary>
	public class EditUnitPropFontSize : EditUnitPropFormBase
	{
		/// <summary>The font size edited (set by the caller before ShowDialog)</summary>
		public SlpFontValue m_FontValue;

		public EditUnitPropFontSize()
			: base("Font Size", "Font Size", 1, 999, 0)
		{
		}

		protected override SlpFieldValue GetEntry()
		{
			return m_FontValue ?? (m_FontValue = new SlpFontValue());
		}
	}
}

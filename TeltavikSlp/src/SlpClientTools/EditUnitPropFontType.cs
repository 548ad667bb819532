using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one font type a label unit property can take (SlpLabelProp.FontType): the font code
	/// and the name shown for it. The caller sets m_FiedTypeValue before ShowDialog; OK writes the boxes
	/// into it and sets m_bIsModify, Cancel leaves it as it was.
	/// </summary>
	public class EditUnitPropFontType : EditUnitPropFormBase
	{
		/// <summary>The font type edited (set by the caller before ShowDialog)</summary>
		public SlpFontTypeValue m_FiedTypeValue;

		public EditUnitPropFontType()
			: base("Font Type", "Font Code", 0, 255, 0)
		{
		}

		protected override SlpFieldValue GetEntry()
		{
			return m_FiedTypeValue ?? (m_FiedTypeValue = new SlpFontTypeValue());
		}
	}
}

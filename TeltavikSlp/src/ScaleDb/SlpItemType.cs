using System;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// What a label unit type prints (SlpUnitType.m_nItemType). The names are also the keys of
	/// their display texts in the string table; the values run from 0 to 10 without gaps, as the
	/// unit type screen lists them by index.
	/// </summary>
	public enum SlpItemType
	{
		/// <summary>Fixed text</summary>
		Text = 0,
		/// <summary>A number</summary>
		Numeric = 1,
		/// <summary>A price</summary>
		Price = 2,
		/// <summary>A weight</summary>
		Weight = 3,
		/// <summary>A date</summary>
		Date = 4,
		/// <summary>A time</summary>
		Time = 5,
		/// <summary>A bar code</summary>
		Barcode = 6,
		/// <summary>An image</summary>
		Image = 7,
		/// <summary>A line</summary>
		Line = 8,
		/// <summary>A box</summary>
		Box = 9,
		/// <summary>A logo</summary>
		Logo = 10,
	}
}

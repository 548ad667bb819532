using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Column layouts of option tables the editors address by name.
	/// </summary>
	public static class Option
	{
		/// <summary>
		/// Columns of a Uni10 image record: number, name, file extension and the picture (or a
		/// video's thumbnail). Column 2 is not read by the image editor.
		/// </summary>
		public enum UNI10_IMAGE_ITEM : int
		{
			IMAGE_NO = 0,
			NAME = 1,
			DATA_EXT = 3,
			THUMBNAIL_DATA = 4,
		}
	}
}

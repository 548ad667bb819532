namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// PLU search settings by index, as the keyboard editor names them.
	/// </summary>
	public static class PluSrcSettings
	{
		/// <summary>
		/// Settings that show a PLU list column (2: PLU number, 4: department).
		/// </summary>
		public static class SrcSetting
		{
			public const int SHOW_PLU = 2;
			public const int SHOW_DEPARTMENT = 4;
		}
	}
}

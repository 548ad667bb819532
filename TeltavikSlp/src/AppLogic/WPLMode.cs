namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Modes of the WPL PLU editor (the editor keeps its mode as an int).
	/// </summary>
	public static class WPLMode
	{
		public const int NEW_PLU = 0;
		public const int UPDATE_PLU = 1;
		public const int CONFIRM_PLU = 2;
		public const int PLUMASTER = 3;
		public const int WPL5000 = 4;
		public const int PRICEMASTER = 5;
	}
}

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Uni-3 self-service preset table.
	/// </summary>
	public static class SlpUni3SelfPresetsFields
	{
		public const int iPresetNo = 0;
		public const int iName = 1;
	}
}

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset key table as EditNet4Preset reads them.
	/// </summary>
	public enum PresetkeyTableItemConstants
	{
		KeyId = 1
	}
}

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Preset key types by field id.
	/// </summary>
	public enum SlpPresetKeyType
	{
		PLU = 1
	}
}

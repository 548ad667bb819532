namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Numbers of the fixed keys the Uni-7 LCD keyboard adds to its preset keys.
	/// </summary>
	public enum SrLcdPresetKeyNo
	{
		DefHardKeys = 10,
		DefFuncKeys = 8
	}
}

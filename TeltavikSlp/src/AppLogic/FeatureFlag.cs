namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Features of the licence library's licence file.
	/// </summary>
	public enum FeatureFlag
	{
		DUMMY = 0,
		SlpClientTools = 1
	}
}

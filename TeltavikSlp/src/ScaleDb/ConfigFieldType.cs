namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Kinds of a scale configuration comms field.
	/// </summary>
	public enum ConfigFieldType
	{
		General = 0,
		Normal = General,
		Filler = 1,
		RomSwitch = 2,
		Cassette = 3,
		PluFile = 4
	}
}

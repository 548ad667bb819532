namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Meanings of a scale configuration field (cassette comms). 0..NUMBER_OF_FIELDS-1 are all named,
	/// since EditCassetteFieldDef reads every name in that range; LABEL_NEW_FIELDS comes after them and
	/// the fields the user adds take the ids above it. VAT1 is shown as "VAT %".
	/// </summary>
	public enum CONFIG_FIELDS
	{
		Baudrate = 0,
		MacAddress = 1,
		HardCurrentYear = 2,
		HardCurrentTime = 3,
		SettingYear = 4,
		SettingTime = 5,
		VAT1 = 6,
		NUMBER_OF_FIELDS = 7,
		LABEL_NEW_FIELDS = 8
	}
}

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Meanings of a scale configuration field (cassette comms). 0..NUMBER_OF_FIELDS-1 are all named,
	/// since EditCassetteFieldDef reads every name in that range; 0 is no meaning, as the comms data
	/// (CassetteCommsDataSetup) takes a field of id 0 for a filler. LABEL_NEW_FIELDS comes after them
	/// and the fields the user adds take the ids above it. VAT1 is shown as "VAT %".
	/// </summary>
	public enum CONFIG_FIELDS
	{
		Filler = 0,
		Baudrate = 1,
		MacAddress = 2,
		HardCurrentYear = 3,
		HardCurrentTime = 4,
		SettingYear = 5,
		SettingTime = 6,
		VAT1 = 7,
		NUMBER_OF_FIELDS = 8,
		LABEL_NEW_FIELDS = 9
	}
}

/*
 * Numbers the kinds of a configuration field from 0 to 15. Each CONFIG_..._FIELD name is an alias
 * set equal to the member just above it, so both names compare equal and give the same int.
 */
namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Kinds of a Net4 scale configuration field; Setup is the system setting file. Names of one kind
	/// share its value.
	/// </summary>
	public enum ConfigNet4FieldType
	{
		/// <summary>
		/// General, Filler and General2 have no alias names; the aliases begin at Setup.
		/// </summary>
		General = 0,
		Filler = 1,
		General2 = 2,
		Setup = 3,
		/// <summary>
		/// An alias shares its member's value, so Enum.ToString or GetName on 3 may return either
		/// Setup or CONFIG_SYSTEM_FIELD; compare values, not names.
		/// </summary>
		CONFIG_SYSTEM_FIELD = Setup,
		Adjust = 4,
		CONFIG_ADJUST_FIELD = Adjust,
		ConfigNet4_KeyLockDisplayKey = 5,
		CONFIG_KEY_LOCK_DISPLAY_KEY_FIELD = ConfigNet4_KeyLockDisplayKey,
		ConfigNet4_KeyLockFunctionKey = 6,
		CONFIG_KEY_LOCK_FUNCTION_KEY_FIELD = ConfigNet4_KeyLockFunctionKey,
		ConfigNet4_KeyLockStrokeKey = 7,
		CONFIG_KEY_LOCK_STROKE_KEY_FIELD = ConfigNet4_KeyLockStrokeKey,
		ConfigNet4_PluOverwrite = 8,
		CONFIG_PLU_OVER_WRITE_FIELD = ConfigNet4_PluOverwrite,
		ConfigNet4_DataDistributionData = 9,
		CONFIG_DATA_DISTRIBUTION_DATA_AREA_FIELD = ConfigNet4_DataDistributionData,
		/// <summary>
		/// ConfigNet4_DataDistributionMachine (10) is the only kind from Setup on without an alias.
		/// </summary>
		ConfigNet4_DataDistributionMachine = 10,
		ConfigNet4_PresetReportCumulative = 11,
		CONFIG_PRESET_REPORT_CUMULATIVE_AREA_FIELD = ConfigNet4_PresetReportCumulative,
		ConfigNet4_PresetReportDaily = 12,
		CONFIG_PRESET_REPORT_DAILY_AREA_FIELD = ConfigNet4_PresetReportDaily,
		ConfigNet4_PresetReportWeekly = 13,
		CONFIG_PRESET_REPORT_WEEKLY_AREA_FIELD = ConfigNet4_PresetReportWeekly,
		ConfigNet4_DataStorageTotalAdd = 14,
		CONFIG_DATA_STORAGE_TOTAL_ADD_AREA_FIELD = ConfigNet4_DataStorageTotalAdd,
		ConfigNet4_TotalPrintSetting = 15,
		CONFIG_DATA_TOTAL_PRINT_SETTING_AREA_FIELD = ConfigNet4_TotalPrintSetting
	}
}

/*
 * Numbers the kinds of a configuration field from 0 to 10, and gives most kinds two alias names, a
 * d_UNI7_FIELD_ one and an e...Field one, each equal to the member above it. The same-named kinds
 * carry other numbers than in ConfigNet4FieldType (key lock display is 2 here and 5 there), so a
 * value cast from one enum to the other names a different kind.
 */
namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Kinds of a Uni-7 scale configuration field. Names of one kind share its value.
	/// </summary>
	public enum ConfigUni7FieldType
	{
		General = 0,
		d_UNI7_FIELD_GENERAL = General,
		/// <summary>
		/// Filler, and ConfigUni7_DataDistributionMachine (7) further down, have no alias; General
		/// has only the d_ one.
		/// </summary>
		Filler = 1,
		ConfigUni7_KeyLockDisplayKey = 2,
		d_UNI7_FIELD_KEY_LOCK_KEY_DISPLAY = ConfigUni7_KeyLockDisplayKey,
		/// <summary>
		/// With three names on one value, Enum.ToString or GetName may return any of them, so
		/// compare the number and not the text.
		/// </summary>
		eKeyLockDisplayField = ConfigUni7_KeyLockDisplayKey,
		ConfigUni7_KeyLockFunctionKey = 3,
		d_UNI7_FIELD_KEY_LOCK_FUNCTION_KEY = ConfigUni7_KeyLockFunctionKey,
		eKeyLockFunctionField = ConfigUni7_KeyLockFunctionKey,
		ConfigUni7_KeyLockStrokeKey = 4,
		d_UNI7_FIELD_KEY_LOCK_STROKE_KEY = ConfigUni7_KeyLockStrokeKey,
		eKeyLockStrokeField = ConfigUni7_KeyLockStrokeKey,
		ConfigUni7_PluOverwrite = 5,
		d_UNI7_FIELD_PLU = ConfigUni7_PluOverwrite,
		ePluOverwriteField = ConfigUni7_PluOverwrite,
		ConfigUni7_DataDistributionData = 6,
		d_UNI7_FIELD_DATA_DIS_DATA = ConfigUni7_DataDistributionData,
		eDataDistributionDataField = ConfigUni7_DataDistributionData,
		ConfigUni7_DataDistributionMachine = 7,
		ConfigUni7_PresetReportCumulative = 8,
		d_UNI7_FIELD_PRESET_REPORT_CUM = ConfigUni7_PresetReportCumulative,
		ePresetReportCumulativeField = ConfigUni7_PresetReportCumulative,
		ConfigUni7_PresetReportDaily = 9,
		d_UNI7_FIELD_PRESET_REPORT_DAILY = ConfigUni7_PresetReportDaily,
		ePresetReportDailyField = ConfigUni7_PresetReportDaily,
		ConfigUni7_PresetReportWeekly = 10,
		d_UNI7_FIELD_PRESET_REPORT_WEEKLY = ConfigUni7_PresetReportWeekly,
		ePresetReportWeeklyField = ConfigUni7_PresetReportWeekly
	}
}

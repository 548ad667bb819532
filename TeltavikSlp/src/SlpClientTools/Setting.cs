using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Names of general settings the client screens read through the general setup's setting
	/// list (m_GeneralSettings.m_aSettings.GetSetting, which takes the setting's number).
	/// </summary>
	public static class Setting
	{
		/// <summary>
		/// Setting numbers. usePriceZoneGroup is setting 58, the one the PLU import reads together
		/// with IsPriceZoneGroupEnabled.
		/// </summary>
		public static class enumType
		{
			public const int usePriceZoneGroup = 58;
		}
	}
}

using System;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The configuration data of one NET4 scale model (UNI-8, UNI-9, UNI-10, WM-AI, WM-MICRO): for
	/// each area (key lock keys, PLU overwrite, data distribution, preset reports, data storage
	/// totals, total print settings) its config id, its size in bytes and the values chosen in it,
	/// the general fields (system and adjust) and their columns, and the communication data.
	/// </summary>
	[Serializable]
	public class SlpSetupNet4ScaleConfig
	{
		/// <summary>
		/// A machine group of the data distribution machine area: its name and the fields of
		/// machine number, send flag and machine address.
		/// </summary>
		[Serializable]
		public class m_aDataDisMachineChild
		{
			/// <summary>Number of the group</summary>
			public int m_nId;
			/// <summary>Name of the group</summary>
			public string _sName = string.Empty;
			/// <summary>Machine number field</summary>
			public SlpField MachineNo;
			/// <summary>Send flag field</summary>
			public SlpField SendFlag;
			/// <summary>Machine address field</summary>
			public SlpField MachineAddr;

			//==========================================
			/// <summary>
			/// A machine group.
			/// </summary>
			/// <param name="nId">Number of the group</param>
			public m_aDataDisMachineChild(int nId)
			{
				m_nId = nId;
			}
		}

		/// <summary>The scale model</summary>
		public SlpScaleModel m_nModel;

		/// <summary>Key lock display keys: config id</summary>
		public int m_nKeyLockDisplayID;
		/// <summary>Key lock display keys: size</summary>
		public int m_nKeyLockDisplaySize;
		/// <summary>Key lock display keys: values (SlpFieldValue)</summary>
		public SlpArrayList m_aKeyLockDisplayFields = new SlpArrayList();
		/// <summary>Key lock function keys: config id</summary>
		public int m_nKeyLockFunctionID;
		/// <summary>Key lock function keys: size</summary>
		public int m_nKeyLockFunctionSize;
		/// <summary>Key lock function keys: values (SlpFieldValue)</summary>
		public SlpArrayList m_aKeyLockFunctionFields = new SlpArrayList();
		/// <summary>Key lock stroke keys: config id</summary>
		public int m_nKeyLockStrokeID;
		/// <summary>Key lock stroke keys: size</summary>
		public int m_nKeyLockStrokeSize;
		/// <summary>Key lock stroke keys: values (SlpFieldValue)</summary>
		public SlpArrayList m_aKeyLockStrokeFields = new SlpArrayList();
		/// <summary>PLU overwrite: config id</summary>
		public int m_nPluID;
		/// <summary>PLU overwrite: size</summary>
		public int m_nPluSize;
		/// <summary>PLU overwrite: values (SlpFieldValue)</summary>
		public SlpArrayList m_aPluFields = new SlpArrayList();
		/// <summary>Data distribution data: config id</summary>
		public int m_nDataDisDataID;
		/// <summary>Data distribution data: size</summary>
		public int m_nDataDisDataSize;
		/// <summary>Data distribution data: values (SlpFieldValue)</summary>
		public SlpArrayList m_aDataDistributionDataFields = new SlpArrayList();
		/// <summary>Data distribution machines: config id</summary>
		public int m_nDataDisMachineID;
		/// <summary>Data distribution machines: size</summary>
		public int m_nDataDisMachineSize;
		/// <summary>Data distribution machines: the machine groups (m_aDataDisMachineChild)</summary>
		public SlpArrayList m_aDataDistributionMachineFields = new SlpArrayList();
		/// <summary>Cumulative preset report: config id</summary>
		public int m_nPresetReportCumuID;
		/// <summary>Cumulative preset report: size</summary>
		public int m_nPresetReportCumuSize;
		/// <summary>Cumulative preset report: values (SlpFieldValue)</summary>
		public SlpArrayList m_aPresetReportCumuFields = new SlpArrayList();
		/// <summary>Daily preset report: config id</summary>
		public int m_nPresetReportDailyID;
		/// <summary>Daily preset report: size</summary>
		public int m_nPresetReportDailySize;
		/// <summary>Daily preset report: values (SlpFieldValue)</summary>
		public SlpArrayList m_aPresetReportDailyFields = new SlpArrayList();
		/// <summary>Weekly preset report: config id</summary>
		public int m_nPresetReportWeeklyID;
		/// <summary>Weekly preset report: size</summary>
		public int m_nPresetReportWeeklySize;
		/// <summary>Weekly preset report: values (SlpFieldValue)</summary>
		public SlpArrayList m_aPresetReportWeeklyFields = new SlpArrayList();
		/// <summary>Data storage total add: config id</summary>
		public int m_nDataStorageTotalID;
		/// <summary>Data storage total add: size</summary>
		public int m_nDataStorageTotalSize;
		/// <summary>Data storage total add: values (SlpFieldValue)</summary>
		public SlpArrayList m_aDataStorageTotalFields = new SlpArrayList();
		/// <summary>Total print settings: config id</summary>
		public int m_nTotalPrintSettingID;
		/// <summary>Total print settings: size</summary>
		public int m_nTotalPrintSettingSize;
		/// <summary>Total print settings: values (SlpFieldValue)</summary>
		public SlpArrayList m_aDataTotalPrintSettingFields = new SlpArrayList();

		/// <summary>General fields of the system settings</summary>
		public SlpFieldList m_aGeneralFieldsSystem = new SlpFieldList(new SlpArrayList());
		/// <summary>General fields of the adjust settings</summary>
		public SlpFieldList m_aGeneralFieldsAdjust = new SlpFieldList(new SlpArrayList());
		/// <summary>The columns of the general fields</summary>
		public SlpFieldColumnList m_aFieldColumns = new SlpFieldColumnList();
		/// <summary>Communication data of the system settings (ScaleConfigNet4CommsField)</summary>
		public SlpArrayList m_aConfigCommsFieldsSystem = new SlpArrayList();
		/// <summary>Communication data of the adjust settings (ScaleConfigNet4CommsField)</summary>
		public SlpArrayList m_aConfigCommsFieldsAdjust = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Writes the configuration to the archive, or replaces it by the one read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

using System;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The configuration data of one UNI-7 family scale model (UNI-5, UNI-7, WM-NANO, or UNI-7 used
	/// as UNI-3): for each area (key lock keys, PLU overwrite, data distribution, preset reports)
	/// its size in bytes and the values chosen in it, the general fields and their columns, and
	/// the communication data.
	/// </summary>
	[Serializable]
	public class SlpSetupUni7ScaleConfig
	{
		/// <summary>
		/// A machine group of the data distribution machine area: its name and the fields of
		/// machine number, send flag, a user defined (filler) field and machine address.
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
			/// <summary>User defined field</summary>
			public SlpField UserDefine;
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
		/// <summary>True for the configuration of UNI-7 scales used as UNI-3</summary>
		public bool m_bIsUserForUni3 = false;

		/// <summary>Key lock display keys: size</summary>
		public int m_nKeyLockDisplaySize;
		/// <summary>Key lock display keys: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aKeyLockDisplayFields = new SlpArrayList();
		/// <summary>Key lock function keys: size</summary>
		public int m_nKeyLockFunctionSize;
		/// <summary>Key lock function keys: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aKeyLockFunctionFields = new SlpArrayList();
		/// <summary>Key lock stroke keys: size</summary>
		public int m_nKeyLockStrokeSize;
		/// <summary>Key lock stroke keys: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aKeyLockStrokeFields = new SlpArrayList();
		/// <summary>PLU overwrite: size</summary>
		public int m_nPluSize;
		/// <summary>PLU overwrite: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aPluFields = new SlpArrayList();
		/// <summary>Data distribution data: size</summary>
		public int m_nDataDisDataSize;
		/// <summary>Data distribution data: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aDataDistributionDataFields = new SlpArrayList();
		/// <summary>Data distribution machines: size</summary>
		public int m_nDataDisMachineSize;
		/// <summary>Data distribution machines: the machine groups (m_aDataDisMachineChild)</summary>
		public SlpArrayList m_aDataDistributionMachineFields = new SlpArrayList();
		/// <summary>Cumulative preset report: size</summary>
		public int m_nPresetReportCumuSize;
		/// <summary>Cumulative preset report: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aPresetReportCumuFields = new SlpArrayList();
		/// <summary>Daily preset report: size</summary>
		public int m_nPresetReportDailySize;
		/// <summary>Daily preset report: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aPresetReportDailyFields = new SlpArrayList();
		/// <summary>Weekly preset report: size</summary>
		public int m_nPresetReportWeeklySize;
		/// <summary>Weekly preset report: values (SlpFieldValue), in order of value</summary>
		public SlpArrayList m_aPresetReportWeeklyFields = new SlpArrayList();

		/// <summary>The general fields</summary>
		public SlpFieldList m_aGeneralFields = new SlpFieldList(new SlpArrayList());
		/// <summary>The columns of the general fields</summary>
		public SlpFieldColumnList m_aFieldColumns = new SlpFieldColumnList();
		/// <summary>The communication data (ScaleConfigUni7CommsField)</summary>
		public SlpArrayList m_aConfigCommsFields = new SlpArrayList();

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

using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The configuration data of a scale with ROM switches, cassette and PLU file areas: the
	/// general and cassette fields, the communication data of the configuration and of the
	/// cassette, and the sizes of the areas.
	/// </summary>
	[Serializable]
	public class SlpSetupScaleConfig
	{
		/// <summary>The general fields</summary>
		public SlpFieldList m_aGeneralFields = new SlpFieldList(new SlpArrayList());
		/// <summary>The cassette fields</summary>
		public SlpFieldList m_aCassetteFields = new SlpFieldList(new SlpArrayList());
		/// <summary>The configuration's communication data (ScaleConfigCommsField)</summary>
		public SlpArrayList m_aConfigCommsFields = new SlpArrayList();
		/// <summary>The cassette's communication data (ScaleConfigCommsField)</summary>
		public SlpArrayList m_aCassetteCommsFields = new SlpArrayList();
		/// <summary>Size of the ROM switch area, in bytes</summary>
		public int m_nRomSwitchSize;
		/// <summary>Size of the PLU file area, in bytes</summary>
		public int m_nPluFileSize;
	}
}

using System;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The configuration data of the scales with ROM switches (SlpSetupType scale configuration).
	/// </summary>
	[Serializable]
	public class SlpSetupScaleConfigList
	{
		/// <summary>The configurations (SlpSetupScaleConfig)</summary>
		public SlpArrayList m_aScaleConfigSetups = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Writes the configurations to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

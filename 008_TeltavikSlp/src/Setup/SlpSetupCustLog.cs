using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The customer log settings (SlpSetupType customer log), edited by their own screen.
	/// </summary>
	[Serializable]
	public class SlpSetupCustLog
	{
		//==========================================
		/// <summary>
		/// Writes the settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

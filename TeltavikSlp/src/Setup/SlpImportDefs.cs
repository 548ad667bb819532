using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The import definitions (SlpSetupType import definitions), edited by their own screen.
	/// </summary>
	[Serializable]
	public class SlpImportDefs
	{
		//==========================================
		/// <summary>
		/// Writes the definitions to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

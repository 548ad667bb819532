using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The PLU text import layouts (SlpSetupType PluImportSetup).
	/// </summary>
	[Serializable]
	public class SlpSetupPluImportList
	{
		/// <summary>The layouts (SlpSetupPluImport)</summary>
		public SlpArrayList m_aPluImports = new SlpArrayList();
	}
}

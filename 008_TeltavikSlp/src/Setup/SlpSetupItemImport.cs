using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The item import settings (SlpSetupType ItemImportSetup), edited by their own screen.
	/// </summary>
	[Serializable]
	public class SlpSetupItemImport
	{
	}
}

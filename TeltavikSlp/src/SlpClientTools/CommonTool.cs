using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Home of helpers shared by the preset dialogs. The Net4 preset dialog names it through a
	/// using alias; no member of it is called by the client screens.
	/// </summary>
	public static class CommonTool
	{
	}
}

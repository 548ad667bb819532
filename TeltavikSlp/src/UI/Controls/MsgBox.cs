using System;

namespace Teltavik.Slp.UI.Controls
{
	/// <summary>
	/// The product's message box of the UI controls. The first commit only names it in a using
	/// alias (EditNet4PresetDialog) and calls none of its members, so it has none yet.
	/// </summary>
	public static class MsgBox
	{
	}
}

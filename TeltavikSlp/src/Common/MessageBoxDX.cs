using System;

namespace Teltavik.Slp.Common
{
	/// <summary>
	/// The product's common message box. The first commit only names it in a using alias
	/// (EditPlu.RefreshDisplay.cs) and calls none of its members, so it has none yet.
	/// </summary>
	public static class MessageBoxDX
	{
	}
}

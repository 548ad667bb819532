using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Activation state held in a promotion PLU record (column 7).
	/// </summary>
	public enum PromoPLUControl : int
	{
		PluActivated = 1,
	}
}

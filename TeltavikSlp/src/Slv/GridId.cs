using System;

namespace Teltavik.Slp.Slv
{
	/// <summary>
	/// Numbers of the key grids of a Net4 preset layout, as held in a key panel's
	/// m_nParentPanel. The main grid is number 1, the same as Net4PresetLocNo.Main.
	/// </summary>
	public static class GridId
	{
		public const int GRID_MAIN = 1;
	}
}

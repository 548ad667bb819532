using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's tab control, holding the pages of the larger setup screens. It adds no
	/// behaviour of its own.
	/// </summary>
	public class TabEx : TabControl
	{
	}
}

using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's list view, used for the record and scale lists of the screens. The screens
	/// refill and re-sort these lists often, so it draws double-buffered to keep them from
	/// flickering; otherwise it is a plain ListView.
	/// </summary>
	public class ListViewEx : ListView
	{
		//==========================================
		/// <summary>
		/// Creates a list view that draws double-buffered.
		/// </summary>
		public ListViewEx()
		{
			DoubleBuffered = true;
		}
	}
}

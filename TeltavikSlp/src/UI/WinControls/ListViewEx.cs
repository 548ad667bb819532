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

		//==========================================
		/// <summary>
		/// Makes the handles of the list's image lists with the list's own, as the system list
		/// view does when it takes them. From then on an image added to a list is copied into it
		/// at once, so the screens may dispose of the bitmap they added (a list without a handle
		/// would keep the bitmap itself and draw it only later).
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			foreach (ImageList imageList in new ImageList[] { LargeImageList, SmallImageList, StateImageList })
			{
				if (imageList != null && !imageList.HandleCreated)
				{
					IntPtr hImageList = imageList.Handle;
				}
			}
		}
	}
}

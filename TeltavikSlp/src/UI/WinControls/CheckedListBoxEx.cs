using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's checked list box (e.g. the lists of scales or fields to tick). It adds no
	/// behaviour of its own.
	/// </summary>
	public class CheckedListBoxEx : CheckedListBox
	{
	}
}

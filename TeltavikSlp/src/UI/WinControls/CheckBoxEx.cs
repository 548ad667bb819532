using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's check box. The screens use it as a plain check box (text, check state and
	/// CheckedChanged, some with the button appearance); it adds no behaviour of its own.
	/// </summary>
	public class CheckBoxEx : CheckBox
	{
	}
}

using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's radio button. The screens use it as a plain radio button; it adds no behaviour
	/// of its own.
	/// </summary>
	public class RadioButtonEx : RadioButton
	{
	}
}

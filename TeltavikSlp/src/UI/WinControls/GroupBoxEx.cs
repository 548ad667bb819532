using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's group box, the frame around a group of fields on the setup screens. It adds no
	/// behaviour of its own.
	/// </summary>
	public class GroupBoxEx : GroupBox
	{
	}
}

using System;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The base of the product's forms and dialogs. The screens derive from it and set up
	/// everything they need through the standard Form members (controls, icon, border, MDI parent,
	/// accept and cancel buttons).
	/// </summary>
	public class FormEx : Form
	{
		/// <summary>
		/// Set by a form's closing handler so that its prompt runs only once per close.
		/// </summary>
		protected bool m_bIsClosing;
		/// <summary>
		/// Set by a double click so that the click that follows it is not taken as a second action.
		/// </summary>
		protected bool m_bIsDoubleClick;
	}
}

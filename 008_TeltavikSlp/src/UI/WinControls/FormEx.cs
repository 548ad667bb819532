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
		/// <summary>The form's tool tip (made on first use)</summary>
		private ToolTip m_ToolTip;

		/// <summary>
		/// The form's tool tip, which shows the tips of its controls; made on first use and
		/// disposed with the form.
		/// </summary>
		public ToolTip ToolTip
		{
			get
			{
				if (m_ToolTip == null)
				{
					m_ToolTip = new ToolTip();
				}
				return m_ToolTip;
			}
		}

		/// <summary>
		/// Disposes the tool tip with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && m_ToolTip != null)
			{
				m_ToolTip.Dispose();
				m_ToolTip = null;
			}
			base.Dispose(disposing);
		}
	}
}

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
		/// <summary>Set while the Click handlers of a ButtonEx with a DialogResult run (RunClick)</summary>
		private bool m_bIsInButtonClick;
		/// <summary>The result the form takes once those handlers have run</summary>
		private DialogResult m_eButtonResult;

		/// <summary>
		/// The form's result. While the Click handlers of a ButtonEx with a DialogResult run
		/// (RunClick), it reads the button's result and keeps what they set; the form takes it
		/// after them, so None keeps the form open.
		/// </summary>
		public new DialogResult DialogResult
		{
			get { return m_bIsInButtonClick ? m_eButtonResult : base.DialogResult; }
			set
			{
				if (m_bIsInButtonClick)
				{
					m_eButtonResult = value;
				}
				else
				{
					base.DialogResult = value;
				}
			}
		}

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
		/// Runs a button's Click handlers, then gives the form the result they leave (the
		/// button's, unless they set another): Mono's Form closes a modal form as soon as its
		/// result is set, which would close it before the handlers (a save) have run.
		/// </summary>
		/// <param name="eResult">The button's DialogResult</param>
		/// <param name="click">Raises the button's Click handlers</param>
		internal void RunClick(DialogResult eResult, MethodInvoker click)
		{
			m_eButtonResult = eResult;
			m_bIsInButtonClick = true;
			try
			{
				click();
			}
			finally
			{
				m_bIsInButtonClick = false;
			}
			if (m_eButtonResult != DialogResult.None)
			{
				base.DialogResult = m_eButtonResult;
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

using System;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Base of the preset and keyboard editors that can run either as a modal dialog or docked
	/// inside a host form. Docked, an editor cannot end with a dialog result, so it raises
	/// MDIModeClose with the result instead and the host closes it.
	/// </summary>
	public class PresetExtendForm : FormEx
	{
		/// <summary>
		/// Handler of MDIModeClose.
		/// </summary>
		public delegate void MDIModeCloseEventHandler(object sender, MDIModeCloseEventArgs e);

		/// <summary>
		/// Raised when a docked editor is done; e.DResult holds its result.
		/// </summary>
		public event MDIModeCloseEventHandler MDIModeClose;

		public PresetExtendForm()
		{
		}

		/// <summary>
		/// Raises MDIModeClose. Without a handler the result is kept as this form's DialogResult.
		/// </summary>
		protected virtual void OnMDIModeClose(MDIModeCloseEventArgs e)
		{
			MDIModeCloseEventHandler handler = MDIModeClose;
			if (handler != null)
			{
				handler(this, e);
			}
			else if (e != null)
			{
				DialogResult = e.DResult;
			}
		}
	}
}

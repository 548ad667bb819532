using System;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Carries the result of a preset editor that was docked inside its host form (MDI mode)
	/// and closes through PresetExtendForm.MDIModeClose instead of ending a modal dialog.
	/// </summary>
	public class MDIModeCloseEventArgs : EventArgs
	{
		/// <summary>
		/// The dialog result the editor would have returned as a modal dialog.
		/// </summary>
		public DialogResult DResult = DialogResult.None;
	}
}

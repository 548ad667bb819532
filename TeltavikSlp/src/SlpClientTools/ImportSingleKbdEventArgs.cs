using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Sent by the keyboard editor after a single keyboard was imported from a file, so the form
	/// that opened it can copy the imported keyboard into its own list.
	/// </summary>
	public class ImportSingleKbdEventArgs : EventArgs
	{
		private bool m_bIsImport;

		/// <summary>
		/// The number of the keyboard the import wrote to.
		/// </summary>
		public int KeyboardNo;

		/// <param name="bIsImport">true when the keyboard came from an import rather than an edit.</param>
		public ImportSingleKbdEventArgs(bool bIsImport)
		{
			m_bIsImport = bIsImport;
			KeyboardNo = 0;
		}

		/// <summary>
		/// true when the keyboard came from an import rather than an edit.
		/// </summary>
		public bool IsImport
		{
			get { return m_bIsImport; }
		}
	}
}

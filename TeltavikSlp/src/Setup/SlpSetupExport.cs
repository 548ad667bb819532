using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The text export settings (SlpSetupType text export): the file, its format, the data
	/// exported, and for keyboards which keyboard.
	/// </summary>
	[Serializable]
	public class SlpSetupExport
	{
		/// <summary>The file written</summary>
		public string m_sFilePath = string.Empty;
		/// <summary>Format of the file</summary>
		public TextFormat m_TextFormat;
		/// <summary>The data exported (a table id)</summary>
		public int m_nExportData;
		/// <summary>True to export one keyboard only</summary>
		public bool m_bIsSingleKeyboard;
		/// <summary>The keyboard exported (one keyboard)</summary>
		public int m_nKeyboardNo;

		//==========================================
		/// <summary>
		/// Writes the settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

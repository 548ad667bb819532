using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The text import settings (SlpSetupType text import): the file, its format, the data
	/// imported, what an imported record does, and for keyboards which keyboard.
	/// </summary>
	[Serializable]
	public class SlpSetupImport
	{
		/// <summary>The file imported</summary>
		public string m_sFilePath = string.Empty;
		/// <summary>Format of the file</summary>
		public TextFormat m_TextFormat;
		/// <summary>What an imported record does (add, update, ...)</summary>
		public DataOpType m_TextImportOpType;
		/// <summary>The data imported (a table id)</summary>
		public int m_nImportData;
		/// <summary>True to import one keyboard only</summary>
		public bool m_bIsSingleKeyboard;
		/// <summary>The keyboard imported (one keyboard)</summary>
		public int m_nKeyboardNo;
		/// <summary>The kind of keyboard imported</summary>
		public int m_nKeyboardType;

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

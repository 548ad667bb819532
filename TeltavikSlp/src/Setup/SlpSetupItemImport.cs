using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The item import settings (SlpSetupType ItemImportSetup), edited by SetupItemImport: how
	/// the item text file is laid out. The place of each item field in the file is kept with the
	/// item fields (SlpSetupType ItemFields), in slot ITEM_IMPORT_SLOT of each field's import
	/// lists: its column (m_nImportSeqNoList) in a delimited file, or its first and last
	/// character (m_nImportFromList, m_nImportToList) in a file of fixed positions; 0 leaves the
	/// field out.
	/// </summary>
	[Serializable]
	public class SlpSetupItemImport
	{
		/// <summary>The slot of the field import lists that holds the item import positions</summary>
		public const int ITEM_IMPORT_SLOT = 0;

		/// <summary>The character between the fields of a delimited file</summary>
		public string m_sDataSplit = ",";
		/// <summary>True when the fields of a delimited file are in quotation marks</summary>
		public bool m_bUseQuotation = false;
		/// <summary>True when the file's first line is a title line, not an item</summary>
		public bool m_bIncludeTitle = false;
		/// <summary>True when the fields are at fixed character positions instead of delimited</summary>
		public bool m_bFixLocation = false;
	}
}

using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A PLU text import layout: its number and name, how the file is split, and where in a
	/// record the command, the price zone, the zone flag, the price master and the 19 further
	/// description lines are found (sequence number, or from/to positions for fixed layouts).
	/// The other PLU fields keep their positions in the PLU fields' import lists.
	/// </summary>
	[Serializable]
	public class SlpSetupPluImport
	{
		/// <summary>The further description lines a layout places (lines 2 to 20)</summary>
		public const int DESC_LINES = 19;

		/// <summary>Layout number (1 based; it selects the PLU fields' import list entry)</summary>
		public int m_nNo = 1;
		/// <summary>Layout name</summary>
		public string m_sName = string.Empty;
		/// <summary>Separator of the data in a record</summary>
		public string m_sDataSplit = ",";
		/// <summary>Separator of the PLUs (records)</summary>
		public string m_sPluSplit = string.Empty;
		/// <summary>True when texts are in quotation marks</summary>
		public bool m_bUseQuotation = false;
		/// <summary>True when the first record holds column titles</summary>
		public bool m_bIncludeTitle = false;
		/// <summary>True when numbers include the decimal point</summary>
		public bool m_bIncludeDecimal = false;
		/// <summary>True when only the selected description fields are updated</summary>
		public bool m_bDescUpdateFields = false;
		/// <summary>
		/// True when the fields are found by sequence number in separated data (the layout
		/// editor's "Unfixed Location"), false when by position (its "Fixed Location")
		/// </summary>
		public bool m_bFixLocation = false;
		/// <summary>Values of the sales mode, as converted (comma separated)</summary>
		public string m_sSalesModeValue = string.Empty;
		/// <summary>Values of the open price flag, as converted (comma separated)</summary>
		public string m_sOpenPriceValue = string.Empty;
		/// <summary>Sales mode value that deletes the PLU</summary>
		public string m_sSaleModeDelFlag = string.Empty;

		/// <summary>Command: sequence number</summary>
		public int m_nCmdSeqNo;
		/// <summary>Command: first position</summary>
		public int m_nCmdImportFrom;
		/// <summary>Command: last position</summary>
		public int m_nCmdImportTo;
		/// <summary>Price zone: sequence number</summary>
		public int m_nZoneSeqNo;
		/// <summary>Price zone: first position</summary>
		public int m_nZoneImportFrom;
		/// <summary>Price zone: last position</summary>
		public int m_nZoneImportTo;
		/// <summary>Price zone flag: sequence number</summary>
		public int m_nZoneFlagSeqNo;
		/// <summary>Price zone flag: first position</summary>
		public int m_nZoneFlagImportFrom;
		/// <summary>Price zone flag: last position</summary>
		public int m_nZoneFlagImportTo;
		/// <summary>Price master: sequence number</summary>
		public int m_nPriceMasterSeqNo;
		/// <summary>Price master: first position</summary>
		public int m_nPriceMasterImportFrom;
		/// <summary>Price master: last position</summary>
		public int m_nPriceMasterImportTo;
		/// <summary>Description lines 2 to 20: sequence numbers</summary>
		public int[] m_anDescSeqNo = new int[DESC_LINES];
		/// <summary>Description lines 2 to 20: first positions</summary>
		public int[] m_anDescFrom = new int[DESC_LINES];
		/// <summary>Description lines 2 to 20: last positions</summary>
		public int[] m_anDescTo = new int[DESC_LINES];

		//==========================================
		/// <summary>
		/// Writes the layout to the archive, or replaces it by the layout read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

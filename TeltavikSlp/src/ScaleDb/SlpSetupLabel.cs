using System;
using System.IO;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The label unit setup of one scale model: the label limits and defaults, and the unit
	/// properties, unit types and print IDs its labels are made of.
	/// </summary>
	[Serializable]
	public class SlpSetupLabel
	{
		/// <summary>The title limit a new setup starts with (IniMaxTitleNo)</summary>
		public const int DEFAULT_MAX_TITLE_NO = 99;

		/// <summary>The size, in bytes, of a property value in binary form</summary>
		public const int DEFAULT_PROP_SIZE = 1;

		/// <summary>The scale model</summary>
		public SlpScaleModel m_nModel;
		/// <summary>Size of a unit packet, in bytes</summary>
		public int m_nUnitPacketSize = 256;
		/// <summary>Units on one label</summary>
		public int m_nUnitPerLabel = 1;
		/// <summary>Lowest label number</summary>
		public int m_nMinLabelNo = 1;
		/// <summary>Highest label number</summary>
		public int m_nMaxLabelNo = 99;
		/// <summary>Largest label width</summary>
		public int m_nMaxLabelWidth = 800;
		/// <summary>Largest label height</summary>
		public int m_nMaxLabelHeight = 1600;
		/// <summary>Default font of titles</summary>
		public int m_nDefaultTitleFont = 1;
		/// <summary>Highest title number</summary>
		public int m_nMaxTitleNo;
		/// <summary>Default label height</summary>
		public int m_nDefLabelHeight = 400;
		/// <summary>Default label width</summary>
		public int m_nDefLabelWidth = 400;
		/// <summary>Largest logo memory area, in bytes</summary>
		public int m_nMaxLogoMemory = 65536;
		/// <summary>True for a 12 dot/mm printer</summary>
		public bool m_bIs12DotPrinter = false;
		/// <summary>True to print the unit's name on the label</summary>
		public bool m_bAddNameUnitToLabel = false;
		/// <summary>The unit properties (SlpField, id a SlpLabelProp)</summary>
		public SlpArrayList m_aUnitProperties = new SlpArrayList();
		/// <summary>The unit types (SlpUnitType)</summary>
		public SlpArrayList m_aUnitTypes = new SlpArrayList();
		/// <summary>The print IDs (SlpPrintID)</summary>
		public SlpArrayList m_aPrintIDs = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Sets the title limit of a new setup.
		/// </summary>
		public void IniMaxTitleNo()
		{
			m_nMaxTitleNo = DEFAULT_MAX_TITLE_NO;
		}

		//==========================================
		/// <summary>
		/// Returns a unit property by its position in m_aUnitProperties.
		/// </summary>
		/// <param name="nIndex">The position</param>
		/// <returns>The property, or null when there is none at that position</returns>
		public SlpField GetProperty(int nIndex)
		{
			if (nIndex < 0 || nIndex >= m_aUnitProperties.Count)
			{
				return null;
			}
			return m_aUnitProperties[nIndex] as SlpField;
		}

		//==========================================
		/// <summary>
		/// Returns the size, in bytes, of a value of a property type in binary form (a BCD value
		/// takes twice as much).
		/// </summary>
		/// <param name="nProp">The property type</param>
		/// <returns>The size</returns>
		public int GetDefaultPropSize(SlpLabelProp nProp)
		{
			return DEFAULT_PROP_SIZE;
		}

		//==========================================
		/// <summary>
		/// Takes the unit properties, unit types and print IDs of a setup file written by Save
		/// Config to File (an SlpSetupLabel in an SlpArchive), adding them to this setup's.
		/// </summary>
		/// <param name="sFileName">The file</param>
		public void LoadLegacySetup(string sFileName)
		{
			SlpSetupLabel legacy = new SlpSetupLabel();
			using (FileStream stream = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					SlpArchive ar = new SlpArchive(reader);
					legacy.SlpSerialize(ar);
					ar.Close();
				}
			}
			m_aUnitProperties.AddRange(legacy.m_aUnitProperties);
			m_aUnitTypes.AddRange(legacy.m_aUnitTypes);
			m_aPrintIDs.AddRange(legacy.m_aPrintIDs);
		}

		//==========================================
		/// <summary>
		/// Writes the setup to the archive, or replaces it by the setup read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

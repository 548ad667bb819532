using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A campaign flag (kind of campaign): its number, name, the flag codes UNI-7 and NET4
	/// scales know it by, and the decimal digits of its discount.
	/// </summary>
	[Serializable]
	public class SlpCampaignFlag
	{
		/// <summary>Flag number</summary>
		public int m_nId;
		/// <summary>Flag name</summary>
		public string m_sName = string.Empty;
		/// <summary>True when the flag is in use</summary>
		public bool m_bIsEnabled = true;
		/// <summary>The flag's code on UNI-7 scales</summary>
		public int m_nUni7Flag;
		/// <summary>The flag's code on NET4 scales</summary>
		public int m_nNET4Flag;
		/// <summary>Decimal digits of the discount</summary>
		public int m_nDecPtDigits;

		//==========================================
		/// <summary>
		/// A new flag.
		/// </summary>
		public SlpCampaignFlag()
		{
		}

		//==========================================
		/// <summary>
		/// A copy of a flag.
		/// </summary>
		/// <param name="src">The flag to copy</param>
		public SlpCampaignFlag(SlpCampaignFlag src)
		{
			Copy(src);
		}

		//==========================================
		/// <summary>
		/// Makes this flag a copy of another (nothing changes for null).
		/// </summary>
		/// <param name="src">The flag to copy</param>
		public void Copy(SlpCampaignFlag src)
		{
			SlpSetupArchive.CopyFrom(this, src);
		}
	}
}

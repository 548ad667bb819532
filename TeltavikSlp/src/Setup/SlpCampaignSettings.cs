using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The campaign flags (SlpSetupType campaign settings). Flags are numbered in the order they
	/// are added and only the last can be deleted, so a flag's number stays its position + 1.
	/// A fresh installation has none.
	/// </summary>
	[Serializable]
	public class SlpCampaignSettings
	{
		/// <summary>The flags (SlpCampaignFlag)</summary>
		public SlpArrayList m_aCampaignFlags = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Adds a flag at the end of the list; a flag without number (0) gets the number after the
		/// last flag's.
		/// </summary>
		/// <param name="flag">The flag</param>
		public void AddFlag(SlpCampaignFlag flag)
		{
			if (flag.m_nId == 0)
			{
				int nLast = 0;
				if (m_aCampaignFlags.Count > 0)
				{
					nLast = ((SlpCampaignFlag)m_aCampaignFlags[m_aCampaignFlags.Count - 1]).m_nId;
				}
				flag.m_nId = nLast + 1;
			}
			m_aCampaignFlags.Add(flag);
		}

		//==========================================
		/// <summary>
		/// Writes the flags to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The user profiles of the installation (SlpSetupType Users). A fresh installation has one
	/// profile, "Administrator", with one log-on "Administrator" without password, permitted
	/// everything.
	/// Hidden profiles are taken out of the list while the user settings are edited and put
	/// back afterwards.
	/// </summary>
	[Serializable]
	public class SlpUsers
	{
		/// <summary>Name of the profile and log-on of a fresh installation</summary>
		public const string ADMINISTRATOR = "Administrator";

		/// <summary>The profiles (SlpUser)</summary>
		public SlpArrayList m_aUserDefs = new SlpArrayList();

		/// <summary>The hidden profiles taken out by RemoveHiddenUsers, with their positions</summary>
		private SlpArrayList m_aHiddenUsers = new SlpArrayList();
		private SlpArrayList m_aHiddenIndexes = new SlpArrayList();

		//==========================================
		/// <summary>
		/// The profiles of a fresh installation.
		/// </summary>
		public SlpUsers()
		{
			SlpUser admin = new SlpUser();
			admin.m_sName = ADMINISTRATOR;
			admin.m_aUsers.Add(new SlpUserName(ADMINISTRATOR, string.Empty));
			m_aUserDefs.Add(admin);
		}

		//==========================================
		/// <summary>
		/// Takes the hidden profiles out of m_aUserDefs (remembering where they were), so the
		/// list holds only the profiles shown. Calling it again takes out nothing more.
		/// </summary>
		public void RemoveHiddenUsers()
		{
			for (int i = 0; i < m_aUserDefs.Count; i++)
			{
				SlpUser user = (SlpUser)m_aUserDefs[i];
				if (user.m_bIsHidden)
				{
					m_aHiddenUsers.Add(user);
					m_aHiddenIndexes.Add(i + m_aHiddenIndexes.Count);
					m_aUserDefs.RemoveAt(i);
					i--;
				}
			}
		}

		//==========================================
		/// <summary>
		/// Puts the profiles taken out by RemoveHiddenUsers back where they were (at the end when
		/// the list has become shorter).
		/// </summary>
		public void AddHiddenUsers()
		{
			for (int i = 0; i < m_aHiddenUsers.Count; i++)
			{
				int nIndex = (int)m_aHiddenIndexes[i];
				if (nIndex > m_aUserDefs.Count)
				{
					nIndex = m_aUserDefs.Count;
				}
				m_aUserDefs.Insert(nIndex, m_aHiddenUsers[i]);
			}
			m_aHiddenUsers.Clear();
			m_aHiddenIndexes.Clear();
		}

		//==========================================
		/// <summary>
		/// Writes the profiles to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

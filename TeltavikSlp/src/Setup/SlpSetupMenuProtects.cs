using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The protected scale menus (SlpSetupType menu protect), kept in order of their numbers by
	/// the screen that edits them. A fresh installation has none.
	/// </summary>
	[Serializable]
	public class SlpSetupMenuProtects
	{
		/// <summary>The menus (SlpSetupMenuProtect)</summary>
		public SlpArrayList m_aMenuProtects = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Adds a menu at the end of the list.
		/// </summary>
		/// <param name="menuProtect">The menu</param>
		public void AddFlag(SlpSetupMenuProtect menuProtect)
		{
			m_aMenuProtects.Add(menuProtect);
		}

		//==========================================
		/// <summary>
		/// Returns a menu.
		/// </summary>
		/// <param name="nId">The menu number</param>
		/// <returns>The menu, or null when none has that number</returns>
		public SlpSetupMenuProtect GetMenuProtect(int nId)
		{
			foreach (SlpSetupMenuProtect menuProtect in m_aMenuProtects)
			{
				if (menuProtect.m_nId == nId)
				{
					return menuProtect;
				}
			}
			return null;
		}

		//==========================================
		/// <summary>
		/// Writes the menus to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

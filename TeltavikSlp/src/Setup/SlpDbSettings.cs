using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The database settings (SlpSetupType DbSettings): how the databases are organised and the
	/// databases defined. A fresh installation has one database, number 0, used in single mode.
	/// </summary>
	[Serializable]
	public class SlpDbSettings
	{
		/// <summary>How the databases are organised (a fresh installation: one database)</summary>
		public SlpDbMode m_nMode = SlpDbMode.SLP_DbMode_Single;
		/// <summary>The databases (SlpDbDef)</summary>
		public SlpArrayList m_aDbDefs = new SlpArrayList();

		//==========================================
		/// <summary>
		/// The settings of a fresh installation: one database, number 0.
		/// </summary>
		public SlpDbSettings()
		{
			SlpDbDef def = new SlpDbDef();
			def.m_nId = 0;
			def.m_sName = "SLP";
			def.m_sDbName = "Slp";
			m_aDbDefs.Add(def);
		}

		//==========================================
		/// <summary>
		/// The number of databases defined.
		/// </summary>
		public int Count
		{
			get { return m_aDbDefs.Count; }
		}

		//==========================================
		/// <summary>
		/// Returns the database used when the installation keeps a single database file: the
		/// first one defined.
		/// </summary>
		/// <returns>The definition, or null when none is defined</returns>
		public SlpDbDef GetSingleFileDbDef()
		{
			if (m_aDbDefs.Count == 0)
			{
				return null;
			}
			return (SlpDbDef)m_aDbDefs[0];
		}

		//==========================================
		/// <summary>
		/// Writes the database settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

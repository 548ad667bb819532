using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The definition of one database of the installation: its number, name, file name, engine
	/// and the scales assigned to it.
	/// </summary>
	[Serializable]
	public class SlpDbDef
	{
		/// <summary>Database number (department)</summary>
		public int m_nId;
		/// <summary>Name shown</summary>
		public string m_sName = string.Empty;
		/// <summary>Database (file) name</summary>
		public string m_sDbName = string.Empty;
		/// <summary>Database engine (its number; the string table names it "SlpDbEngine" + number)</summary>
		public int m_nDbEngine;
		/// <summary>Label format number new items of this database take by default</summary>
		public int m_nLabelFormatNo;
		/// <summary>The numbers of the scales assigned to the database (int); null when never set</summary>
		public SlpArrayList m_aScales = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Makes this definition a copy of another (nothing changes for null).
		/// </summary>
		/// <param name="src">The definition to copy</param>
		public void Copy(SlpDbDef src)
		{
			SlpSetupArchive.CopyFrom(this, src);
		}
	}
}

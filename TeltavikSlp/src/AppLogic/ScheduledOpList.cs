using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The operations the server carries out on a schedule (e.g. price changes at a set time),
	/// the scheduled-operations setup object.
	/// </summary>
	[Serializable]
	public class ScheduledOpList
	{
		/// <summary>The scheduled operations</summary>
		private ArrayList m_aOps = new ArrayList();

		/// <summary>
		/// Stores the list into an archive, or loads it from one.
		/// </summary>
		/// <param name="ar">The archive</param>
		public void SlpSerialize(SlpArchive ar)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			if (ar.IsStoring)
			{
				ar.m_Writer.Flush();
				formatter.Serialize(ar.m_Writer.BaseStream, m_aOps);
			}
			else
			{
				m_aOps = (ArrayList)formatter.Deserialize(ar.m_Reader.BaseStream);
			}
		}
	}
}

using System;
using System.Collections;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// One command of a scale request (SlpClient.RequestScaleOp): the operation, the table, and
	/// the records it concerns, given as a range of record numbers or as a range of record keys;
	/// a key command can delete the record. m_Tag carries a value the operation needs besides.
	/// </summary>
	[Serializable]
	public class SlpScaleCmd
	{
		/// <summary>The operation</summary>
		public SlpScaleOp m_nOp;
		/// <summary>The table (an SlpDataTableId value)</summary>
		public int m_nTableId;
		/// <summary>First record number</summary>
		public long m_nStartRecNo;
		/// <summary>Last record number</summary>
		public long m_nEndRecNo;
		/// <summary>First record key (key commands), else null</summary>
		public string m_sStartKey;
		/// <summary>Last record key (key commands), else null</summary>
		public string m_sEndKey;
		/// <summary>First record key by its parts (tables with a key of several columns), else null</summary>
		public ArrayList m_aStartKeys;
		/// <summary>Last record key by its parts (tables with a key of several columns), else null</summary>
		public ArrayList m_aEndKeys;
		/// <summary>True when the record is to be deleted</summary>
		public bool m_bDelete;
		/// <summary>A further value of the command (a graphic's second key, a "do not delete" mark, ...)</summary>
		public object m_Tag;

		//==========================================
		/// <summary>
		/// A command that concerns no records (for example clearing a scale's errors).
		/// </summary>
		/// <param name="nOp">The operation</param>
		/// <param name="nTableId">The table (or the part of the scale) it concerns</param>
		public SlpScaleCmd(SlpScaleOp nOp, int nTableId)
		{
			m_nOp = nOp;
			m_nTableId = nTableId;
		}

		//==========================================
		/// <summary>
		/// A command on a range of record numbers.
		/// </summary>
		/// <param name="nOp">The operation</param>
		/// <param name="nTableId">The table</param>
		/// <param name="nStartRecNo">First record number</param>
		/// <param name="nEndRecNo">Last record number</param>
		public SlpScaleCmd(SlpScaleOp nOp, int nTableId, long nStartRecNo, long nEndRecNo)
		{
			m_nOp = nOp;
			m_nTableId = nTableId;
			m_nStartRecNo = nStartRecNo;
			m_nEndRecNo = nEndRecNo;
		}

		//==========================================
		/// <summary>
		/// A command on a range of record keys.
		/// </summary>
		/// <param name="nOp">The operation</param>
		/// <param name="nTableId">The table</param>
		/// <param name="sStartKey">First record key</param>
		/// <param name="sEndKey">Last record key</param>
		public SlpScaleCmd(SlpScaleOp nOp, int nTableId, string sStartKey, string sEndKey)
		{
			m_nOp = nOp;
			m_nTableId = nTableId;
			m_sStartKey = sStartKey;
			m_sEndKey = sEndKey;
		}

		//==========================================
		/// <summary>
		/// A command on a range of record keys of several columns (one entry a key column).
		/// </summary>
		/// <param name="nOp">The operation</param>
		/// <param name="nTableId">The table</param>
		/// <param name="aStartKeys">First record key, by its columns</param>
		/// <param name="aEndKeys">Last record key, by its columns</param>
		public SlpScaleCmd(SlpScaleOp nOp, int nTableId, ArrayList aStartKeys, ArrayList aEndKeys)
		{
			m_nOp = nOp;
			m_nTableId = nTableId;
			m_aStartKeys = aStartKeys;
			m_aEndKeys = aEndKeys;
		}

		//==========================================
		/// <summary>
		/// A command on one record key.
		/// </summary>
		/// <param name="nOp">The operation</param>
		/// <param name="nTableId">The table</param>
		/// <param name="sKey">The record key</param>
		/// <param name="bDelete">True to delete the record</param>
		public SlpScaleCmd(SlpScaleOp nOp, int nTableId, string sKey, bool bDelete)
		{
			m_nOp = nOp;
			m_nTableId = nTableId;
			m_sStartKey = sKey;
			m_sEndKey = sKey;
			m_bDelete = bDelete;
		}
	}
}

using System;
using System.Collections;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The scales of the installation (SlpSetupType ScaleSettings): their definitions and the
	/// scale groups. A fresh installation has none.
	/// </summary>
	[Serializable]
	public class SlpScaleSettings
	{
		/// <summary>The scale definitions (SlpScaleDef and its kinds)</summary>
		public SlpArrayList m_aScaleDefs = new SlpArrayList();
		/// <summary>The scale groups (SlpScaleGroupDef)</summary>
		public SlpArrayList m_aScaleGroupDefs = new SlpArrayList();

		//==========================================
		/// <summary>
		/// True when at least one scale of the given model is defined.
		/// </summary>
		/// <param name="nModel">The scale model</param>
		/// <returns>True when one exists</returns>
		public bool SysTypeExist(SlpScaleModel nModel)
		{
			foreach (SlpScaleDef scaleDef in m_aScaleDefs)
			{
				if (scaleDef.m_nModel == nModel)
				{
					return true;
				}
			}
			return false;
		}

		//==========================================
		/// <summary>
		/// Returns the definition of a scale.
		/// </summary>
		/// <param name="nScaleId">The scale number</param>
		/// <returns>The definition, or null when no scale has that number</returns>
		public SlpScaleDef GetScaleDef(int nScaleId)
		{
			foreach (SlpScaleDef scaleDef in m_aScaleDefs)
			{
				if (scaleDef.m_nId == nScaleId)
				{
					return scaleDef;
				}
			}
			return null;
		}

		//==========================================
		/// <summary>
		/// True when a transfer of a table can be requested for the given scales: a send
		/// (SERVERTOSCALE) or a receive (SCALETOSERVER) needs at least one of the scales to be
		/// defined; a receive in addition is made from one scale only. Other operations are not
		/// table transfers and are not supported here.
		/// </summary>
		/// <param name="nOp">The operation</param>
		/// <param name="nTableId">The table</param>
		/// <param name="aScaleIds">The scale numbers (int)</param>
		/// <returns>True when supported</returns>
		public bool IsScaleOpSupported(SlpScaleOp nOp, SlpDataTableId nTableId, ArrayList aScaleIds)
		{
			if (aScaleIds == null)
			{
				return false;
			}
			int nDefined = 0;
			foreach (object id in aScaleIds)
			{
				if (GetScaleDef(Convert.ToInt32(id)) != null)
				{
					nDefined++;
				}
			}
			if (nOp == SlpScaleOp.SERVERTOSCALE)
			{
				return nDefined > 0;
			}
			if (nOp == SlpScaleOp.SCALETOSERVER)
			{
				return nDefined == 1 && aScaleIds.Count == 1;
			}
			return false;
		}

		//==========================================
		/// <summary>
		/// Writes the scale settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

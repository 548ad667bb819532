using System;
using System.Collections;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The error log of one scale: the communication errors and the errors the scale reported.
	/// </summary>
	[Serializable]
	public class SlpScaleElog
	{
		/// <summary>Scale id</summary>
		public int m_nId;

		/// <summary>Communication errors (SlpScaleElogEntry)</summary>
		public ArrayList m_aCommsErrors = new ArrayList();

		/// <summary>Errors reported by the scale (SlpScaleElogEntry)</summary>
		public ArrayList m_aScaleErrors = new ArrayList();
	}
}

using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// What the receive-data screen asks for: the scale to receive from and the kind of data
	/// (an SlpDataTableId as int).
	/// </summary>
	public class SlpSetupReceiveData
	{
		/// <summary>Id of the scale to receive from</summary>
		public int m_nScaleId;
		/// <summary>The data to receive (SlpDataTableId)</summary>
		public int m_nDataType;
	}
}

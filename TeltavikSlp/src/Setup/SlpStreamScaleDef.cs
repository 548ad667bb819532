using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A scale reached over a network stream (file transfer) rather than by the scale link: its
	/// host name or address.
	/// </summary>
	[Serializable]
	public class SlpStreamScaleDef : SlpScaleDef
	{
		/// <summary>Host name or address of the scale</summary>
		public string m_sHostName = string.Empty;
	}
}

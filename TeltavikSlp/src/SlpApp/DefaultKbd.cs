using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// A default keyboard layout: the keys new keyboards of a model (and, for UNI-3, of a kind)
	/// start with. Each entry of m_aKbdKeys is one key slot: the key row's values in column order
	/// (an SlpArrayList), or null for an empty slot.
	/// </summary>
	[Serializable]
	public class DefaultKbd
	{
		/// <summary>Scale model the layout is for</summary>
		public SlpScaleModel m_nModel;
		/// <summary>Kind of UNI-3 keyboard (hanging or bench)</summary>
		public SlpUni3Type m_nType;
		/// <summary>The keys by slot</summary>
		public SlpArrayList m_aKbdKeys = new SlpArrayList();
	}
}

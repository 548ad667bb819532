using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The definition of one scale of the installation: its number, name, model, group and the
	/// keyboards and presets assigned to it.
	/// </summary>
	[Serializable]
	public class SlpScaleDef
	{
		/// <summary>Scale number</summary>
		public int m_nId;
		/// <summary>Scale name</summary>
		public string m_sName = string.Empty;
		/// <summary>Scale model</summary>
		public SlpScaleModel m_nModel;
		/// <summary>Number of the scale group the scale belongs to (0 for none)</summary>
		public int m_nScaleGroupNo;
		/// <summary>True for a UNI-7 scale used as UNI-3</summary>
		public bool m_bUNI_3;
		/// <summary>True for a self-service scale</summary>
		public bool m_bSelfService;
		/// <summary>Number of the keyboard (preset layout) assigned to the scale</summary>
		public int m_nKeyboardId;
		/// <summary>Kind of keyboard the scale has (0 bench, 1 hanging)</summary>
		public int nKeyboardType;
		/// <summary>Number of the memo preset assigned to the scale</summary>
		public int m_nMemoPresetId;
		/// <summary>Number of the index preset assigned to the scale</summary>
		public int m_nIndexPresetId;
		/// <summary>Number of the category preset assigned to the scale</summary>
		public int m_nCategoryPresetId;
	}
}

using System;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// One element of the communication data of a UNI-7 scale configuration: what it is (an area of the
	/// configuration, a filler, or a field), the field's id where it is a field, and its size in
	/// bytes. The elements are sent in list order.
	/// </summary>
	[Serializable]
	public class ScaleConfigUni7CommsField
	{
		/// <summary>Id of the field (0 where the element is not a field)</summary>
		public int m_nFieldId;
		/// <summary>What the element is</summary>
		public ConfigUni7FieldType m_nFieldType;
		/// <summary>Size of the element, in bytes</summary>
		public int m_nSize;
	}
}

using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The label sizes (SlpSetupType LabelSizeSettings): the sizes defined, the label used per
	/// plan code where a PLU's label is not defined, and the default line spacing of
	/// descriptions. A fresh installation has one size, number 0, 55.5 mm wide.
	/// </summary>
	[Serializable]
	public class SlpLabelSizeSettings
	{
		/// <summary>The label sizes (SlpLabelSize)</summary>
		public SlpArrayList m_aLabelSizes = new SlpArrayList();
		/// <summary>The label used per plan code (LabelSizeSetting)</summary>
		public SlpArrayList m_aDefaultLabelSizes = new SlpArrayList();
		/// <summary>Default line spacing of descriptions, in dots</summary>
		public int m_nDefaultLineSpacing = 0;

		//==========================================
		/// <summary>
		/// The label sizes of a fresh installation.
		/// </summary>
		public SlpLabelSizeSettings()
		{
			SlpLabelSize size = new SlpLabelSize();
			size.m_nLabelNo = 0;
			size.m_sName = "Default";
			size.m_nDescWidth = 555;
			m_aLabelSizes.Add(size);
		}

		//==========================================
		/// <summary>
		/// True when a label size of that number is defined.
		/// </summary>
		/// <param name="nLabelNo">The label number</param>
		/// <returns>True when defined</returns>
		public bool LabelNoExists(int nLabelNo)
		{
			return FindLabelSize(nLabelNo) != null;
		}

		//==========================================
		/// <summary>
		/// Returns a label size; where none has that number, the first size defined (null only
		/// when no size is defined).
		/// </summary>
		/// <param name="nLabelNo">The label number</param>
		/// <returns>The label size</returns>
		public SlpLabelSize GetLabelSize(int nLabelNo)
		{
			SlpLabelSize size = FindLabelSize(nLabelNo);
			if (size == null && m_aLabelSizes.Count > 0)
			{
				size = (SlpLabelSize)m_aLabelSizes[0];
			}
			return size;
		}

		//==========================================
		/// <summary>
		/// Returns the label a PLU is printed on when its own label is not defined: the label set
		/// for its plan code, else the first label size defined.
		/// </summary>
		/// <param name="nPluNo">The PLU number</param>
		/// <param name="nPlanCode">The PLU's plan code</param>
		/// <returns>The label setting (never null)</returns>
		public LabelSizeSetting GetDefaultLabelSize(long nPluNo, int nPlanCode)
		{
			foreach (LabelSizeSetting setting in m_aDefaultLabelSizes)
			{
				if (setting.m_nPlanCode == nPlanCode && LabelNoExists(setting.m_nLabelNo))
				{
					return setting;
				}
			}
			LabelSizeSetting result = new LabelSizeSetting();
			result.m_nPlanCode = nPlanCode;
			SlpLabelSize first = GetLabelSize(0);
			result.m_nLabelNo = (first != null) ? first.m_nLabelNo : 0;
			return result;
		}

		private SlpLabelSize FindLabelSize(int nLabelNo)
		{
			foreach (SlpLabelSize size in m_aLabelSizes)
			{
				if (size.m_nLabelNo == nLabelNo)
				{
					return size;
				}
			}
			return null;
		}

		//==========================================
		/// <summary>
		/// Writes the label sizes to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

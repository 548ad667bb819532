using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The preset key types of each scale family and the key colours of the families that have
	/// coloured keys (SlpSetupType preset key settings). A fresh installation has empty lists.
	/// </summary>
	[Serializable]
	public class SlpPresetKeySetup
	{
		/// <summary>Key types of AC-3000 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesAc3000 = NewFieldList();
		/// <summary>Key types of AC-4000 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesAc4000 = NewFieldList();
		/// <summary>Key types of Astra scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesAstra = NewFieldList();
		/// <summary>Key types of BC-4000 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesBc4000 = NewFieldList();
		/// <summary>Key types of SR-2000 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesSr2000 = NewFieldList();
		/// <summary>Key types of UNI-7 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni7 = NewFieldList();
		/// <summary>Key types of UNI-8 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni8 = NewFieldList();
		/// <summary>Key types of UNI-9 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni9 = NewFieldList();
		/// <summary>Key types of UNI-10 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni10 = NewFieldList();
		/// <summary>Key types of WM-AI scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesWMAI = NewFieldList();
		/// <summary>Key types of WM-MICRO scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesWmMicro = NewFieldList();

		/// <summary>Key colours of SR scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aSrPresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of UNI-7 scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aUni7PresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of UNI-8 scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aUni8PresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of UNI-9 scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aUni9PresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of UNI-10 scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aUni10PresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of WM-AI scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aWMAIPresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of WM-MICRO scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aWmMicroPresetKeyColors = new SlpArrayList();

		private static SlpFieldList NewFieldList()
		{
			return new SlpFieldList(new SlpArrayList());
		}

		//==========================================
		/// <summary>
		/// Writes the key types and colours to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

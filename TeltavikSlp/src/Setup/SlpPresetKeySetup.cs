using System;
using System.Drawing;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The preset key types of each scale family and the key colours of the families that have
	/// coloured keys (SlpSetupType preset key settings). A fresh installation has empty lists but
	/// for those the preset editors take keys from without asking: the SR, UNI-3 and UNI-7 key
	/// editors take the first UNI-7 key type (the function keys' None; the second is PLU) and
	/// colour, and a new NET key takes the second UNI-9 key type. So a fresh installation has
	/// the UNI-7 and UNI-9 key types None and PLU, and the UNI-7 colours the keys start with,
	/// black text (KeyTextColor) on grey (KeyBackgroundColor).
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
		public SlpFieldList m_aKeyTypesUni7 = NewFieldList(NewKeyType(0, "None", KeyTypeMeaning.None, 0),
			NewKeyType(1, "PLU", KeyTypeMeaning.Plu, 999999));
		/// <summary>Key types of UNI-8 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni8 = NewFieldList();
		/// <summary>Key types of UNI-9 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni9 = NewFieldList(NewKeyType(0, "None", KeyTypeMeaning.None, 0),
			NewKeyType(1, "PLU", KeyTypeMeaning.ePluNo, 999999));
		/// <summary>Key types of UNI-10 scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesUni10 = NewFieldList();
		/// <summary>Key types of WM-AI scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesWMAI = NewFieldList();
		/// <summary>Key types of WM-MICRO scales (SlpField)</summary>
		public SlpFieldList m_aKeyTypesWmMicro = NewFieldList();

		/// <summary>Key colours of SR scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aSrPresetKeyColors = new SlpArrayList();
		/// <summary>Key colours of UNI-7 scales (SlpPresetKeyColor)</summary>
		public SlpArrayList m_aUni7PresetKeyColors = NewList(NewColor((int)KeyTextColor.Black, "Black", Color.Black),
			NewColor((int)KeyBackgroundColor.Gray47, "Gray", Color.Gray));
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

		private static SlpFieldList NewFieldList(params SlpField[] aKeyTypes)
		{
			return new SlpFieldList(NewList(aKeyTypes));
		}

		private static SlpArrayList NewList(params object[] aItems)
		{
			SlpArrayList aList = new SlpArrayList();
			aList.AddRange(aItems);
			return aList;
		}

		/// <summary>A key type: its id, name, meaning (flag 0) and the highest data of a key (0: no data).</summary>
		private static SlpField NewKeyType(int nId, string sName, KeyTypeMeaning nMeaning, int nMaxValue)
		{
			SlpField field = new SlpField(1);
			field.m_nId = nId;
			field.m_sName = sName;
			field.m_bIsDisplay = nMaxValue > 0;
			field.m_bIsUseForUni3 = true;
			field.m_nMaxValue = nMaxValue;
			field.m_nEditWidth = nMaxValue.ToString().Length;
			field.SetFlag(0, (int)nMeaning);
			return field;
		}

		private static SlpPresetKeyColor NewColor(int nColorNo, string sName, Color color)
		{
			SlpPresetKeyColor keyColor = new SlpPresetKeyColor();
			keyColor.m_nColorNo = nColorNo;
			keyColor.m_sColorName = sName;
			keyColor.m_nColor = color.ToArgb();
			return keyColor;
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

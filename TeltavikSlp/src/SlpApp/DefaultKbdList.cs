using System;
using System.Collections;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The default keyboard layouts (a setup object): at most one a model, and for UNI-3 one a
	/// kind of keyboard.
	/// </summary>
	[Serializable]
	public class DefaultKbdList
	{
		/// <summary>The layouts (DefaultKbd)</summary>
		private ArrayList m_aKeyboards = new ArrayList();

		/// <summary>
		/// The default layout of a model; null when there is none.
		/// </summary>
		public DefaultKbd GetDefaultKbd(SlpScaleModel nModel)
		{
			foreach (DefaultKbd kbd in m_aKeyboards)
			{
				if (SameModel(kbd.m_nModel, nModel))
				{
					return kbd;
				}
			}
			return null;
		}

		/// <summary>
		/// The default layout of a model and kind of keyboard; null when there is none.
		/// </summary>
		public DefaultKbd GetDefaultKbd(SlpScaleModel nModel, SlpUni3Type nType)
		{
			foreach (DefaultKbd kbd in m_aKeyboards)
			{
				if (SameModel(kbd.m_nModel, nModel) && SameType(kbd.m_nType, nType))
				{
					return kbd;
				}
			}
			return null;
		}

		/// <summary>
		/// Keeps a layout as the default of its model, replacing the one before.
		/// </summary>
		public void SetDefaultKbd(DefaultKbd kbd)
		{
			if (kbd == null)
			{
				return;
			}
			Replace(GetDefaultKbd(kbd.m_nModel), kbd);
		}

		/// <summary>
		/// Keeps a layout as the default of its model and of a kind of keyboard, replacing the one
		/// before.
		/// </summary>
		public void SetDefaultKbd(DefaultKbd kbd, SlpUni3Type nType)
		{
			if (kbd == null)
			{
				return;
			}
			kbd.m_nType = nType;
			Replace(GetDefaultKbd(kbd.m_nModel, nType), kbd);
		}

		/// <summary>
		/// Writes the layouts to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}

		private void Replace(DefaultKbd kbdOld, DefaultKbd kbdNew)
		{
			int nIdx = (kbdOld == null) ? -1 : m_aKeyboards.IndexOf(kbdOld);
			if (nIdx >= 0)
			{
				m_aKeyboards[nIdx] = kbdNew;
			}
			else
			{
				m_aKeyboards.Add(kbdNew);
			}
		}

		/// <summary>
		/// True for the same model. The UNI-3 is also named by its terminal model (UT-V4500).
		/// </summary>
		private static bool SameModel(SlpScaleModel nA, SlpScaleModel nB)
		{
			return Uni3Model(nA) == Uni3Model(nB);
		}

		private static SlpScaleModel Uni3Model(SlpScaleModel nModel)
		{
			return (nModel == SlpScaleModel.UT_V4500) ? SlpScaleModel.UNI3 : nModel;
		}

		/// <summary>
		/// True for the same kind of keyboard. The UNI-3 kinds have two names each: the plain
		/// UNI-3 is the hanging keyboard, the self-service UNI-3 the bench keyboard.
		/// </summary>
		private static bool SameType(SlpUni3Type nA, SlpUni3Type nB)
		{
			return Uni3Type(nA) == Uni3Type(nB);
		}

		private static SlpUni3Type Uni3Type(SlpUni3Type nType)
		{
			if (nType == SlpUni3Type.UNI3)
			{
				return SlpUni3Type.HANGING;
			}
			if (nType == SlpUni3Type.UNI3_SELF)
			{
				return SlpUni3Type.BENCH;
			}
			return nType;
		}
	}
}

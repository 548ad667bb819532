using System;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The label unit setups, one per scale model (SlpSetupType label format). A model without
	/// setup gets one from the screen that edits it.
	/// </summary>
	[Serializable]
	public class SlpSetupLabelList
	{
		/// <summary>The setups (SlpSetupLabel)</summary>
		public SlpArrayList m_aLabelSetups = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Returns the setup of a scale model.
		/// </summary>
		/// <param name="nModel">The scale model</param>
		/// <returns>The setup, or null when the model has none</returns>
		public SlpSetupLabel GetSetupForScale(SlpScaleModel nModel)
		{
			foreach (SlpSetupLabel setup in m_aLabelSetups)
			{
				if (setup.m_nModel == nModel)
				{
					return setup;
				}
			}
			return null;
		}

		//==========================================
		/// <summary>
		/// Writes the setups to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

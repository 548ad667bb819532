using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The configuration data of the NET4 scale models, one entry per model. A model without
	/// entry gets one from the screen that edits it.
	/// </summary>
	[Serializable]
	public class SlpSetupNet4ScaleConfigList
	{
		/// <summary>The configurations (SlpSetupNet4ScaleConfig)</summary>
		public SlpArrayList m_aScaleConfigSetups = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Returns the configuration of a scale model.
		/// </summary>
		/// <param name="nModel">The scale model</param>
		/// <returns>The configuration, or null when the model has none</returns>
		public SlpSetupNet4ScaleConfig GetSetupForScale(SlpScaleModel nModel)
		{
			foreach (SlpSetupNet4ScaleConfig config in m_aScaleConfigSetups)
			{
				if (config.m_nModel == nModel)
				{
					return config;
				}
			}
			return null;
		}
	}
}

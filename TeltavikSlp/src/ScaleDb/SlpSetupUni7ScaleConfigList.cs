using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The configuration data of the UNI-7 family scale models, one entry per model. A model
	/// without entry gets one from the screen that edits it.
	/// The Add...Field methods put a value into an area of a configuration so that the area
	/// stays in order of value.
	/// </summary>
	[Serializable]
	public class SlpSetupUni7ScaleConfigList
	{
		/// <summary>The configurations (SlpSetupUni7ScaleConfig)</summary>
		public SlpArrayList m_aScaleConfigSetups = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Returns the configuration of a scale model.
		/// </summary>
		/// <param name="nModel">The scale model</param>
		/// <returns>The configuration, or null when the model has none</returns>
		public SlpSetupUni7ScaleConfig GetSetupForScale(SlpScaleModel nModel)
		{
			foreach (SlpSetupUni7ScaleConfig config in m_aScaleConfigSetups)
			{
				if (config.m_nModel == nModel)
				{
					return config;
				}
			}
			return null;
		}

		/// <summary>Adds a key lock display key value; returns its position</summary>
		public int AddKeyLockDisplayField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aKeyLockDisplayFields, value);
		}

		/// <summary>Adds a key lock function key value; returns its position</summary>
		public int AddKeyLockFunctionField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aKeyLockFunctionFields, value);
		}

		/// <summary>Adds a key lock stroke key value; returns its position</summary>
		public int AddKeyLockStrokeField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aKeyLockStrokeFields, value);
		}

		/// <summary>Adds a PLU overwrite value; returns its position</summary>
		public int AddPluOverwriteField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aPluFields, value);
		}

		/// <summary>Adds a data distribution data value; returns its position</summary>
		public int AddDataDistributionDataField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aDataDistributionDataFields, value);
		}

		/// <summary>Adds a cumulative preset report value; returns its position</summary>
		public int AddPresetReportCumuField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aPresetReportCumuFields, value);
		}

		/// <summary>Adds a daily preset report value; returns its position</summary>
		public int AddPresetReportDailyField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aPresetReportDailyFields, value);
		}

		/// <summary>Adds a weekly preset report value; returns its position</summary>
		public int AddPresetReportWeeklyField(SlpSetupUni7ScaleConfig config, SlpFieldValue value)
		{
			return InsertByValue(config.m_aPresetReportWeeklyFields, value);
		}

		//==========================================
		/// <summary>
		/// Puts a value in front of the first value that is equal or greater (at the end when
		/// there is none), the way the screen re-places an edited value, and returns its position.
		/// Example: into 1, 4, 9 a 5 goes at position 2; a 12 is appended at position 3.
		/// </summary>
		private static int InsertByValue(SlpArrayList aValues, SlpFieldValue value)
		{
			int nPos = 0;
			foreach (SlpFieldValue item in aValues)
			{
				if (item.m_nValue >= value.m_nValue)
				{
					aValues.Insert(nPos, value);
					return nPos;
				}
				nPos++;
			}
			aValues.Add(value);
			return aValues.Count - 1;
		}
	}
}

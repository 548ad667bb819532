// Part of the stand-in for Windows Media Player (see AxWindowsMediaPlayer.cs): the playing
// options the editors set.
using System;
using System.Collections.Generic;

using WMPLib;

namespace AxWMPLib
{
	/// <summary>
	/// Playing options of an AxWindowsMediaPlayer.
	/// </summary>
	internal class MediaPlayerSettings : IWMPSettings
	{
		private Dictionary<string, bool> m_modes = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Opening a media starts it; on, as the player's default.</summary>
		internal bool autoStart = true;

		public void setMode(string bstrMode, bool varfMode)
		{
			if (bstrMode != null)
				m_modes[bstrMode] = varfMode;
		}
	}
}

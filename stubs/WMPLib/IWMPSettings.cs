// Stand-in for Windows Media Player's IWMPSettings (see AxWindowsMediaPlayer.cs). Only the
// members the client calls.
using System;

namespace WMPLib
{
	/// <summary>
	/// Playing options of the media player.
	/// </summary>
	public interface IWMPSettings
	{
		/// <summary>Sets a mode ("loop", "shuffle", ...) on or off.</summary>
		void setMode(string bstrMode, bool varfMode);
	}
}

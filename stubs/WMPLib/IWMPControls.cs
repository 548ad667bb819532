// Stand-in for Windows Media Player's IWMPControls (see AxWindowsMediaPlayer.cs). Only the
// members the client calls.
using System;

namespace WMPLib
{
	/// <summary>
	/// Play and stop of the media player.
	/// </summary>
	public interface IWMPControls
	{
		void play();
		void stop();
	}
}

// Stand-in for Windows Media Player's play states (WMPLib.WMPPlayState, see
// AxWindowsMediaPlayer.cs), with the player's numbers.
using System;

namespace WMPLib
{
	/// <summary>
	/// Play states of the media player.
	/// </summary>
	public enum WMPPlayState
	{
		wmppsUndefined = 0,
		wmppsStopped = 1,
		wmppsPaused = 2,
		wmppsPlaying = 3,
		wmppsReady = 10,
	}
}

// Part of the stand-in for Windows Media Player (see AxWindowsMediaPlayer.cs): play and stop
// change the control's play state.
using System;

using WMPLib;

namespace AxWMPLib
{
	/// <summary>
	/// Play and stop of an AxWindowsMediaPlayer.
	/// </summary>
	internal class MediaPlayerControls : IWMPControls
	{
		private AxWindowsMediaPlayer m_player;

		internal MediaPlayerControls(AxWindowsMediaPlayer player)
		{
			m_player = player;
		}

		/// <summary>Plays the open media; nothing without one.</summary>
		public void play()
		{
			if (!string.IsNullOrEmpty(m_player.URL))
				m_player.SetPlayState(WMPPlayState.wmppsPlaying);
		}

		public void stop()
		{
			m_player.SetPlayState(WMPPlayState.wmppsStopped);
		}
	}
}

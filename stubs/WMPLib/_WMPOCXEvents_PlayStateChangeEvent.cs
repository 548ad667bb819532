// Stand-in for the play-state event data of Windows Media Player's ActiveX control (see
// AxWindowsMediaPlayer.cs).
using System;

namespace AxWMPLib
{
	/// <summary>
	/// Data of AxWindowsMediaPlayer.PlayStateChange.
	/// </summary>
	public class _WMPOCXEvents_PlayStateChangeEvent
	{
		/// <summary>The new play state (a WMPLib.WMPPlayState value).</summary>
		public int newState;

		public _WMPOCXEvents_PlayStateChangeEvent(int newState)
		{
			this.newState = newState;
		}
	}
}

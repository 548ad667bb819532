// Stand-in for Windows Media Player's IWMPMedia (see AxWindowsMediaPlayer.cs). Only the
// members the client calls.
using System;

namespace WMPLib
{
	/// <summary>
	/// The media open in the player.
	/// </summary>
	public interface IWMPMedia
	{
		/// <summary>Length in seconds; 0 when unknown.</summary>
		double duration { get; }
	}
}

// Stand-in for Windows Media Player's ActiveX control (AxWMPLib.AxWindowsMediaPlayer), which
// can't be had here. The image editors use it to preview an image file's video and to read the
// video's length for its bit rate. This control shows the video's file name, length and play
// state instead of its pictures; the length of an MP4 file is read from its movie header
// ('mvhd' box), other files have length 0. play and stop change the state and raise
// PlayStateChange as the player does. Only the members the client calls.
using System;
using System.Drawing;
using System.Windows.Forms;

using WMPLib;

namespace AxWMPLib
{
	/// <summary>
	/// Handler of AxWindowsMediaPlayer.PlayStateChange.
	/// </summary>
	public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

	/// <summary>
	/// The media player control; see the file's head.
	/// </summary>
	public class AxWindowsMediaPlayer : Control
	{
		private string m_sURL = string.Empty;
		private string m_sUiMode = "full";
		private WMPPlayState m_nPlayState = WMPPlayState.wmppsUndefined;
		private MediaPlayerMedia m_media = new MediaPlayerMedia(string.Empty);
		private MediaPlayerSettings m_settings = new MediaPlayerSettings();
		private MediaPlayerControls m_controls;

		/// <summary>The play state changed; e.newState is the new WMPPlayState.</summary>
		public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

		public AxWindowsMediaPlayer()
		{
			m_controls = new MediaPlayerControls(this);
			BackColor = Color.Black;
			ForeColor = Color.White;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// The media file; setting it opens the file (its length is read) and, as the player
		/// does with its default settings, starts playing. Empty closes the media.
		/// </summary>
		public string URL
		{
			get { return m_sURL; }
			set
			{
				m_sURL = value ?? string.Empty;
				m_media = new MediaPlayerMedia(m_sURL);
				if (m_sURL.Length == 0)
				{
					SetPlayState(WMPPlayState.wmppsStopped);
				}
				else
				{
					SetPlayState(WMPPlayState.wmppsReady);
					if (m_settings.autoStart)
						SetPlayState(WMPPlayState.wmppsPlaying);
				}
				Invalidate();
			}
		}

		/// <summary>Which controls the player shows: "full", "mini" or "none".</summary>
		public string uiMode
		{
			get { return m_sUiMode; }
			set { m_sUiMode = value ?? "full"; Invalidate(); }
		}

		/// <summary>Play and stop.</summary>
		public IWMPControls Ctlcontrols
		{
			get { return m_controls; }
		}

		/// <summary>Playing options (loop, auto start).</summary>
		public IWMPSettings settings
		{
			get { return m_settings; }
		}

		/// <summary>The open media.</summary>
		public IWMPMedia currentMedia
		{
			get { return m_media; }
		}

		/// <summary>The play state.</summary>
		public WMPPlayState playState
		{
			get { return m_nPlayState; }
		}

		internal void SetPlayState(WMPPlayState nState)
		{
			if (m_nPlayState == nState)
				return;
			m_nPlayState = nState;
			Invalidate();
			if (PlayStateChange != null)
				PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)nState));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_sURL.Length == 0)
				return;
			string sText = System.IO.Path.GetFileName(m_sURL);
			if (m_media.duration > 0)
				sText += Environment.NewLine + m_media.durationString;
			if (m_sUiMode != "none")
				sText += Environment.NewLine + m_nPlayState.ToString().Replace("wmpps", string.Empty);
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(ForeColor))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(sText, Font, brush, ClientRectangle, format);
			}
		}
	}
}

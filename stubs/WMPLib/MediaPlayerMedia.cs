// Part of the stand-in for Windows Media Player (see AxWindowsMediaPlayer.cs): a media file
// and its length, read from an MP4 file's movie header ('moov' box, 'mvhd' box: time scale
// and duration).
using System;
using System.IO;

using WMPLib;

namespace AxWMPLib
{
	/// <summary>
	/// A media file open in an AxWindowsMediaPlayer.
	/// </summary>
	internal class MediaPlayerMedia : IWMPMedia
	{
		private double m_dDuration;

		internal MediaPlayerMedia(string sPath)
		{
			m_dDuration = 0;
			if (string.IsNullOrEmpty(sPath) || !File.Exists(sPath))
				return;
			try
			{
				using (FileStream stream = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.Read))
				using (BinaryReader reader = new BinaryReader(stream))
				{
					m_dDuration = ReadMp4Duration(reader, 0, stream.Length);
				}
			}
			catch (IOException)
			{
				m_dDuration = 0;
			}
		}

		public double duration
		{
			get { return m_dDuration; }
		}

		/// <summary>The length as m:ss.</summary>
		internal string durationString
		{
			get
			{
				TimeSpan span = TimeSpan.FromSeconds(Math.Round(m_dDuration));
				return ((int)span.TotalMinutes).ToString() + ":" + span.Seconds.ToString("00");
			}
		}

		/// <summary>
		/// Walks the boxes from nStart to nEnd; in 'moov' it looks for 'mvhd' and returns its
		/// duration divided by its time scale. 0 when there is none.
		/// </summary>
		private static double ReadMp4Duration(BinaryReader reader, long nStart, long nEnd)
		{
			long nPos = nStart;
			while (nPos + 8 <= nEnd)
			{
				reader.BaseStream.Position = nPos;
				long nSize = ReadUInt32(reader);
				string sType = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(4));
				long nHeader = 8;
				if (nSize == 1)
				{
					nSize = (long)ReadUInt64(reader);
					nHeader = 16;
				}
				else if (nSize == 0)
				{
					nSize = nEnd - nPos;
				}
				if (nSize < nHeader || nPos + nSize > nEnd)
					return 0;

				if (sType == "moov")
					return ReadMp4Duration(reader, nPos + nHeader, nPos + nSize);
				if (sType == "mvhd")
				{
					int nVersion = reader.ReadByte();
					reader.ReadBytes(3);
					ulong nTimeScale;
					ulong nDuration;
					if (nVersion == 1)
					{
						reader.ReadBytes(16);
						nTimeScale = ReadUInt32(reader);
						nDuration = ReadUInt64(reader);
					}
					else
					{
						reader.ReadBytes(8);
						nTimeScale = ReadUInt32(reader);
						nDuration = ReadUInt32(reader);
					}
					return nTimeScale == 0 ? 0 : (double)nDuration / nTimeScale;
				}
				nPos += nSize;
			}
			return 0;
		}

		private static uint ReadUInt32(BinaryReader reader)
		{
			byte[] ab = reader.ReadBytes(4);
			if (ab.Length < 4)
				throw new EndOfStreamException();
			return (uint)(ab[0] << 24 | ab[1] << 16 | ab[2] << 8 | ab[3]);
		}

		private static ulong ReadUInt64(BinaryReader reader)
		{
			return ((ulong)ReadUInt32(reader) << 32) | ReadUInt32(reader);
		}
	}
}

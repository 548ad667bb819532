using System;
using System.IO;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// A binary archive that setup objects serialize into (SlpSerialize): it wraps a writer when
	/// storing, a reader when loading.
	/// </summary>
	public class SlpArchive
	{
		/// <summary>The writer when storing, otherwise null</summary>
		public readonly BinaryWriter m_Writer;

		/// <summary>The reader when loading, otherwise null</summary>
		public readonly BinaryReader m_Reader;

		/// <summary>
		/// An archive that stores into a writer.
		/// </summary>
		public SlpArchive(BinaryWriter writer)
		{
			m_Writer = writer;
		}

		/// <summary>
		/// An archive that loads from a reader.
		/// </summary>
		public SlpArchive(BinaryReader reader)
		{
			m_Reader = reader;
		}

		/// <summary>True when the archive stores, false when it loads</summary>
		public bool IsStoring
		{
			get { return m_Writer != null; }
		}

		/// <summary>
		/// Closes the writer or reader and its stream.
		/// </summary>
		public void Close()
		{
			if (m_Writer != null)
			{
				m_Writer.Flush();
				m_Writer.Close();
			}
			if (m_Reader != null)
			{
				m_Reader.Close();
			}
		}
	}
}

using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// A label format as the scales keep it (column 25 of the label format table): its name, the
	/// label unit setup it is read with and its header.
	/// The scale form begins with the header: width and height, two 16-bit little-endian words,
	/// in tenths of a millimetre.
	/// </summary>
	[Serializable]
	public class SlpLabelFormat
	{
		/// <summary>The bytes of the header in scale form</summary>
		public const int HEADER_SIZE = 4;

		/// <summary>
		/// The header of a label format.
		/// </summary>
		[Serializable]
		public class LabelHeader
		{
			/// <summary>Label width, in tenths of a millimetre</summary>
			public int m_nWidth;
			/// <summary>Label height, in tenths of a millimetre</summary>
			public int m_nHeight;
		}

		/// <summary>Name of the label format</summary>
		public string m_sLabelName = string.Empty;
		/// <summary>The label unit setup of the scale model the format is read with</summary>
		public SlpSetupLabel m_LabelSetup;
		/// <summary>The header</summary>
		public LabelHeader m_Header = new LabelHeader();

		//==========================================
		/// <summary>
		/// Reads the format from its scale form.
		/// </summary>
		/// <param name="aData">The data</param>
		/// <param name="nLength">Bytes of the data to read</param>
		/// <param name="nModel">The scale model the data comes from</param>
		/// <returns>ERR_NONE, or ERR_CONFIG_LABEL_FORMAT_FAILED when the data is too short</returns>
		public SlpErrCode ConvertFromScale(byte[] aData, int nLength, SlpScaleModel nModel)
		{
			if (aData == null || nLength < HEADER_SIZE || aData.Length < nLength)
			{
				return SlpErrCode.ERR_CONFIG_LABEL_FORMAT_FAILED;
			}
			m_Header.m_nWidth = aData[0] | (aData[1] << 8);
			m_Header.m_nHeight = aData[2] | (aData[3] << 8);
			return SlpErrCode.ERR_NONE;
		}
	}
}

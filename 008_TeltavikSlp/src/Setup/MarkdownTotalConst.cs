namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Constants of the markdown PLU report.
	/// </summary>
	public static class MarkdownTotalConst
	{
		/// <summary>
		/// Columns of a markdown PLU log record.
		/// </summary>
		public enum MarkdownPluFieldId
		{
			FID_SCALE_NO = 0,
			FID_DATETIME = 1,
			FID_PLU = 2
		}
	}
}

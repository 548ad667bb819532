namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Constants of the markdown PLU report.
	/// </summary>
	public static class MarkdownTotalConst
	{
		/// <summary>
		/// Columns of a markdown PLU log record: after the record number, as in the other
		/// production records.
		/// </summary>
		public enum MarkdownPluFieldId
		{
			FID_SCALE_NO = 2,
			FID_DATETIME = 1,
			FID_PLU = 3
		}
	}
}

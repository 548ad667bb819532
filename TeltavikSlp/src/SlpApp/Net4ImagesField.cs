namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 image table: number, comment, title, image bytes.
	/// </summary>
	public enum Net4ImagesField
	{
		nKey = 0,
		sComment = 1,
		sTitle = 2,
		bsImage = 3
	}
}

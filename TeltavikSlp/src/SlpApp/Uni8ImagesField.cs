namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Uni-8 image table: number, comment, title, image bytes.
	/// </summary>
	public enum Uni8ImagesField
	{
		nKey = 0,
		sComment = 1,
		sTitle = 2,
		bsImage = 3
	}
}

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Uni-10 image table: number, comment, image bytes.
	/// </summary>
	public enum Uni10ImagesField
	{
		nKey = 0,
		sComment = 1,
		bsImage = 2
	}
}

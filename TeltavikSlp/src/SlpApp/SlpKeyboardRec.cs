namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the keyboard table as the WM-AI memo preset editor reads it.
	/// </summary>
	public enum SlpKeyboardRec
	{
		KeyboardNo = 0,
		Name = 1,
		DirectPrUSA = 2
	}
}

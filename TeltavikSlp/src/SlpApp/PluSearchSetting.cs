namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// PLU search settings by index (AssignPlusDragDrop reads 2 for the PLU number and 4 for the
	/// department).
	/// </summary>
	public enum PluSearchSetting
	{
		PLU_NO = 2,
		POS_CODE = 3,
		CATEG = 5,
		GROUP = 6
	}
}

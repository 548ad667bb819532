namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Field ids FieldEditPanel treats specially.
	/// </summary>
	public enum DbFldNumbers
	{
		TitleNo = 0,
		LabelFormat = 1,
		Timer1 = 2,
		PresetPage = 3,
		AutoX = 4,
		AutoY = 5,
		ImageNo = 6,
		ImageNo2 = 7,
		ManHourGroup = 8,
		DepositFlag = 9,
		FixedPrice = 10,
		ExpiryDateFlag = 11
	}
}

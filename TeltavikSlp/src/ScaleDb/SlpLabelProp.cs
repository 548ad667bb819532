namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Properties of a label unit: EditUnitPropertyDef lists the names of 0 to 73 (the list's index
	/// is the value), and a unit type needs the position X and Y (EditUnitTypeDef). The properties
	/// with no name of their own are named by their number.
	/// </summary>
	public enum SlpLabelProp
	{
		ImageID = 0,
		FontType = 1,
		FontSize = 2,
		Orientation = 3,
		Property4, Property5, Property6, Property7, Property8, Property9, Property10, Property11,
		Property12, Property13, Property14, Property15, Property16, Property17, Property18, Property19,
		Property20, Property21, Property22, Property23, Property24, Property25, Property26,
		X = 27,
		Y = 28,
		Property29, Property30, Property31, Property32, Property33, Property34, Property35, Property36,
		Property37, Property38, Property39, Property40, Property41, Property42, Property43, Property44,
		Property45, Property46, Property47, Property48, Property49, Property50, Property51, Property52,
		Property53, Property54, Property55, Property56, Property57, Property58, Property59, Property60,
		Property61, Property62, Property63, Property64, Property65, Property66, Property67, Property68,
		Property69, Property70, Property71, Property72, Property73
	}
}

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset configuration table (an area's row): the most keys given PLUs by
	/// hand (as AssignPlusDragDrop keeps its keys count), the key text type (1: the layout key
	/// numbers, the column the editor, EditPlu and the PLU list read for it) and the automated flag.
	/// </summary>
	public static class Config_Table
	{
		public const int KEY_MAX = 12;
		public const int KEYDESC_TYPE = 11;
		public const int ISAUTOLAYOUT = 1;	// as ConstAutoLayout: EditNet4Preset reads column 3 as an area's left
	}
}

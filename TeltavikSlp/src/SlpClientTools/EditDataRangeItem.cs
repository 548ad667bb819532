namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits an item range of a user profile: EditDataRange for the records of the item table
	/// (154) unless the caller sets another m_nFilterType.
	/// </summary>
	public class EditDataRangeItem : EditDataRange
	{
		public EditDataRangeItem()
			: base(154, "Item", "Item Range")
		{
		}
	}
}

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Data permissions by index (a data permission is indexed by its table id).
	/// </summary>
	public enum PermissionDataEdit
	{
		ALLOW_VIEW_PLU_PROMOTION_STATUS = (int)SlpDataTableId.PROMO_PLUS	// the promotion table
	}
}

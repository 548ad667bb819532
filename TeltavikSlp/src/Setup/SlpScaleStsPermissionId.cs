namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Scale status permissions by index; 0..MAX_SCALE_STS_PERMISSION_NO-1 are the list items.
	/// </summary>
	public enum SlpScaleStsPermissionId
	{
		IDS_SCALE_STS_PERMISSION_0 = 0,
		MAX_SCALE_STS_PERMISSION_NO = 16
	}
}

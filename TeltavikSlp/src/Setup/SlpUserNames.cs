namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Operation permissions of a user by index (an operation permission is indexed by its SlpOperationId).
	/// </summary>
	public enum SlpUserNames
	{
		SettingsSetup = (int)SlpOperationId.ModifySetup	// changing the setup
	}
}

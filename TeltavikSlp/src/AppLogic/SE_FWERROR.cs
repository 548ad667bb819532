namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Results of the licence library's expiry check: -1 the licence has expired, -3 the trial has
	/// expired; a positive result is the trial days left.
	/// </summary>
	public enum SE_FWERROR
	{
		SE_ERR_PAST_LIC_EXP_DATE = -1,
		SE_ERR_PAST_LIC_TRIAL_EXP_DATE = -3
	}
}

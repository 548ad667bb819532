namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// What caused a comms run, for the e-mail it sends.
	/// </summary>
	public enum SlpEmailTrigger
	{
		ProductionComms = 0,
		ScaleComms = 1,
		ScaleGeneralBatch = 2,
		PriceChangeBatch = 3
	}
}

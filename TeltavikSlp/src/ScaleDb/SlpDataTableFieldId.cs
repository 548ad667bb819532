namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the campaign table and of the campaign PLU table.
	/// eTableCampaignPlu_CampaignNo is column 0 of the campaign PLU table.
	/// </summary>
	public enum SlpDataTableFieldId
	{
		eTableCampaign_CampaignNo = 0,
		eTableCampaign_Name = 1,
		eTableCampaign_Start = 2,
		eTableCampaign_End = 3,
		eTableCampaignPlu_CampaignNo = 0
	}
}

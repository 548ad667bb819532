namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Operations of a scale command (SlpScaleCmd).
	/// </summary>
	public enum SlpScaleOp
	{
		SERVERTOSCALE = 1,
		SCALETOSERVER = 2,
		ScaleOpPartialUpdate = 3,
		ScaleOpKeyData = 4,
		PLU_SAVE = 5,
		OP_PLU_ADD = 6,
		OP_PLU_MODIFY = 7,
		SOP_WRITE_ENTRY = 8,
		SEND_PRODUCTION = 9,
		SCALE_DELP = 10,
		GoDownLoadMode = 11,
		ClearErr = 12,
		ClearPrintHead = 13
	}
}

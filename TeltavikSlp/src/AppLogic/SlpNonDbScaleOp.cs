using System;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Scale operations that carry no database table; a scale's error log names them by
	/// 200 + the value.
	/// </summary>
	public enum SlpNonDbScaleOp
	{
		/// <summary>Setting the scale's clock</summary>
		SetClock = 0,
		/// <summary>Sending the setup</summary>
		SendSetup = 1,
		/// <summary>Receiving production data</summary>
		ReceiveProduction = 2,
		/// <summary>Clearing production data</summary>
		ClearProduction = 3,
		/// <summary>Sending files by FTP</summary>
		FileTransfer = 4,
		/// <summary>Reading the scale's status</summary>
		ReadStatus = 5,
	}
}

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of the campaign table (SLPCPN_) and of the campaign PLU table (SLPPLUCPN_; column 0 is
	/// the campaign number). EditCampaign reads the day columns as SLPCPN_SUN1 + 0..6.
	/// </summary>
	public static class SlpDef
	{
		public const int SLPCPN_NUMBER = 0;
		public const int SLPCPN_NAME = 1;
		public const int SLPCPN_SDATE = 2;
		public const int SLPCPN_EDATE = 3;
		public const int SLPCPN_DTYPE = 4;
		public const int SLPCPN_DVALUE = 5;
		public const int SLPCPN_DailyPattern = 6;
		public const int SLPCPN_SUN1 = 7;
		public const int SLPCPN_MON1 = 8;
		public const int SLPCPN_TUE1Plus1 = 9;
		public const int SLPCPN_WED1Plus2 = 10;
		public const int SLPCPN_THU1Plus3 = 11;
		public const int SLPCPN_FRI1Plus4 = 12;
		public const int SLPCPN_SAT1Plus5 = 13;
		public const int SLPCPN_DOFW1Plus6 = 14;
		public const int SLPPLUCPN_PLUNO = 1;
		public const int SLPPLUCPN_PNUMBER = 2;
		public const int SLPPLUCPN_SPRICE = 3;
		public const int SLPPLUCPN_GPRICE = 4;
	}
}

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// User names the log-on dialog never offers.
	/// </summary>
	public static class SlpHiddenUser
	{
		/// <summary>
		/// The hidden names, compared case-sensitively. The client itself hides no user; the list is
		/// where such names go.
		/// </summary>
		public static readonly string[] m_aNames = new string[0];
	}
}

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks how many pages the self-service keyboard of a new UNI-3 preset has: one or two. The
	/// caller sets SeflKeyboardPages to the stored page count before showing it and reads
	/// SeflKeyboardPages and Is2PageSelfKeyboard after OK.
	/// </summary>
	public class SelUni3SelfKeyboardType : SelKeyboardTypeBase
	{
		/// <summary>Page count of a two-page self-service keyboard</summary>
		private const int TWO_PAGES = 2;

		private int m_nPages = TWO_PAGES;

		public SelUni3SelfKeyboardType()
			: base("One Page", "Two Pages", "Self-Service Keyboard")
		{
		}

		/// <summary>The page count of the self-service keyboard (1 or 2)</summary>
		public int SeflKeyboardPages
		{
			get { return m_nPages; }
			set { m_nPages = value; }
		}

		/// <summary>True when the self-service keyboard has two pages</summary>
		public bool Is2PageSelfKeyboard
		{
			get { return m_nPages == TWO_PAGES; }
		}

		protected override bool SecondChosen
		{
			get { return Is2PageSelfKeyboard; }
			set { m_nPages = value ? TWO_PAGES : 1; }
		}
	}
}

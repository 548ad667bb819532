namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks which keyboard a new preset is made for: the normal (touch) keyboard or the
	/// self-service one. The caller reads m_bIsSelfServe after OK. Used for new UNI-7 presets and
	/// new SR presets, which both come in these two kinds.
	/// </summary>
	public class SelUni7KeyboardType : SelKeyboardTypeBase
	{
		/// <summary>True when the self-service keyboard was chosen</summary>
		public bool m_bIsSelfServe = false;

		public SelUni7KeyboardType()
			: base("Normal Keyboard", "Self-Service Keyboard", "Select Keyboard Type")
		{
		}

		protected override bool SecondChosen
		{
			get { return m_bIsSelfServe; }
			set { m_bIsSelfServe = value; }
		}
	}
}

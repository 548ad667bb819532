using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks whether a new UNI-3 preset is for the hanging or the bench keyboard. The caller reads
	/// nKeyboardType after OK.
	/// </summary>
	public class BenSelUni3KeyboardType : SelKeyboardTypeBase
	{
		/// <summary>The keyboard chosen (KT_HANGING or KT_BENCH)</summary>
		public Uni3PresetKbdType nKeyboardType = Uni3PresetKbdType.KT_HANGING;

		public BenSelUni3KeyboardType()
			: base("Hanging Keyboard", "Bench Keyboard", "Select Keyboard Type")
		{
		}

		protected override bool SecondChosen
		{
			get { return nKeyboardType == Uni3PresetKbdType.KT_BENCH; }
			set { nKeyboardType = value ? Uni3PresetKbdType.KT_BENCH : Uni3PresetKbdType.KT_HANGING; }
		}
	}
}

using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits an allergen item: its number and its description. The caller hands the item over in
	/// the static RecNo and Description before ShowDialog and reads them back after OK.
	/// </summary>
	public class EditAllergenItem : EditNumberNameFormBase
	{
		/// <summary>Number of the item edited</summary>
		public static int RecNo = 0;
		/// <summary>Description of the item edited</summary>
		public static string Description = "";

		public EditAllergenItem()
			: base("Allergen Item", "No.", "Description", 100)
		{
		}

		protected override void ShowValues()
		{
			ShowValues(1, 9999, Math.Max(1, Math.Min(9999, RecNo)), Description ?? "");
		}

		protected override bool TakeValues()
		{
			RecNo = numTextValue.NumValue;
			Description = textBoxTitle.Text.Trim();
			return true;
		}
	}
}

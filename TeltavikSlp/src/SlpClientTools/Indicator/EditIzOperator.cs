using System.Drawing;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// Edits the operators of the indicators a record at a time: the number and the name
	/// (EditIzRecordBase does the editing).
	/// </summary>
	public class EditIzOperator : EditIzRecordBase
	{
		public EditIzOperator()
			: base("EditIzOperator", "Operator", "Operator No.", "Name")
		{
			descText.Size = new Size(739, 57);
			descText.MaxLength = 40;
		}
	}
}

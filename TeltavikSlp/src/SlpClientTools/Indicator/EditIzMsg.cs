using System.Drawing;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// Edits the messages of an indicator message table a record at a time: the number and the
	/// text (EditIzRecordBase does the editing).
	/// </summary>
	public class EditIzMsg : EditIzRecordBase
	{
		public EditIzMsg()
			: base("EditIzMsg", "Message", "Message No.", "Text")
		{
			descText.Size = new Size(739, 120);
			descText.Multiline = true;
			descText.MaxLength = 1000;
			ClientSize = new Size(755, 260);
		}
	}
}

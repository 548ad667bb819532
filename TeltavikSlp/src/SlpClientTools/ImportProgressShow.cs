namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The small window shown while a text import runs: a message and a running progress bar.
	/// The screen that starts the import makes it and hands it to the import code, which shows it
	/// while it works.
	/// </summary>
	public class ImportProgressShow : TextProgressShow
	{
		public ImportProgressShow()
			: base("Importing...", "Import")
		{
		}
	}
}

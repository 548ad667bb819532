namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The small window shown while a text export runs: a message and a running progress bar.
	/// The screen that starts the export makes it and hands it to the export code, which shows it
	/// while it works.
	/// </summary>
	public class ExportProgressShow : TextProgressShow
	{
		public ExportProgressShow()
			: base("Exporting...", "Export")
		{
		}
	}
}

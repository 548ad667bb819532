namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Formats of the description texts of records handed to the database server.
	/// </summary>
	public enum DescTextFormat
	{
		TeltavikXML = 0
	}
}

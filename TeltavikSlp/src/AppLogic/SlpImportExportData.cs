namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Kinds of data a text import or export handles.
	/// </summary>
	public enum SlpImportExportData
	{
		SLP_ImportExportData_PLU = 0,
		SLP_ImportExportData_Msg = 1,
		SLP_ImportExportData_Ingr = 2,
		SLP_ImportExportData_Nutr = 3
	}
}

namespace Teltavik.Slp.SlpClientTools
{
	public class FieldTypeColumn
	{
		// Logical Structure for Field Type Column Class
		public int nId;
		public string sTypeName;
		public FieldTypeColumn()
		{
		}

		/// <summary>
		/// Overwrites both fields in place; each call replaces the previous pair entirely.
		/// </summary>
		public void AddItem(int Id, string TypeName)
		{
			nId = Id;
			sTypeName = TypeName;
		}
	}
}

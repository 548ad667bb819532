using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The fields of the production transaction CSV file: its own fields and the extension
	/// (price master) fields.
	/// </summary>
	[Serializable]
	public class SlpSetupTransactionProdForCSV
	{
		/// <summary>Production transaction CSV fields</summary>
		public SlpFieldList m_aTranProdCsvFields = SlpSetupProdReport.NewFieldList();
		/// <summary>Production transaction CSV extension fields (price master)</summary>
		public SlpFieldList m_aTranProdCsvExtensionFields = SlpSetupProdReport.NewFieldList();

		//==========================================
		/// <summary>
		/// Returns the CSV fields followed by the extension fields, as a new list (the fields
		/// themselves are shared).
		/// </summary>
		/// <returns>The fields</returns>
		public SlpFieldList GetTranProdCsvFieldsWithExtension()
		{
			return SlpSetupProdReport.Join(m_aTranProdCsvFields, m_aTranProdCsvExtensionFields);
		}
	}
}

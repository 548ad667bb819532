using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The fields of the production transaction report (SlpSetupType transaction production).
	/// </summary>
	[Serializable]
	public class SlpSetupTransactionProd
	{
		/// <summary>Production transaction fields</summary>
		public SlpFieldList m_aTransactionProdFields = SlpSetupProdReport.NewFieldList();

		//==========================================
		/// <summary>
		/// Writes the fields to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}

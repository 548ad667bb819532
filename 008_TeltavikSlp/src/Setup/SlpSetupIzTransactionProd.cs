using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The fields of the IZ indicators' production transaction report.
	/// </summary>
	[Serializable]
	public class SlpSetupIzTransactionProd
	{
		/// <summary>IZ production transaction fields</summary>
		public SlpFieldList m_aIzTransactionProdFields = SlpSetupProdReport.NewFieldList();
	}
}

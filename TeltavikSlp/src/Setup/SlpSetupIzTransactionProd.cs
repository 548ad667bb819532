using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The fields of the IZ indicators' production transaction report.
	/// </summary>
	[Serializable]
	public class SlpSetupIzTransactionProd
	{
		/// <summary>IZ production transaction fields (a new site's: the shipped defaults)</summary>
		public SlpFieldList m_aIzTransactionProdFields = SlpDefaultFields.Create(SlpSetupType.SetupIzTranProdReportFields);
	}
}

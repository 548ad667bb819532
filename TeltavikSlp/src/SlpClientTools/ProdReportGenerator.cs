using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Column positions in a production record as the client returns it for the production
	/// reports (one ArrayList per record, indexed by report field id). The report generators
	/// derive from this class through BaseGenerator, so they read these ids unqualified.
	/// </summary>
	public class ProdReportGenerator
	{
		/// <summary>Date and time the record was produced.</summary>
		public const int m_nId_PluDateTime = 1;
		/// <summary>Id of the scale that produced the record.</summary>
		public const int m_nId_ScaleId = 2;
		/// <summary>PLU number.</summary>
		public const int m_nId_PluId = 3;
		/// <summary>Produced weight.</summary>
		public const int m_nId_PluWeight = 4;
		/// <summary>Produced quantity.</summary>
		public const int m_nId_PluQty = 5;
		/// <summary>Produced amount.</summary>
		public const int m_nId_PluAmount = 6;
		/// <summary>Sold weight.</summary>
		public const int m_nId_PluSaleWeight = 16;
		/// <summary>Sold quantity.</summary>
		public const int m_nId_PluSaleQty = 17;
		/// <summary>Sold amount.</summary>
		public const int m_nId_PluSaleAmount = 18;
	}
}

using System;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The value of one field of one PLU in one price zone: a row of the price zone table
	/// (PLU number, zone, field id, value) while a screen edits it.
	/// </summary>
	public class PriceZoneValue
	{
		/// <summary>PLU number</summary>
		public long nPluNo;

		/// <summary>Price zone</summary>
		public int nZone;

		/// <summary>Field (PLU column) id</summary>
		public int nFieldId;

		/// <summary>The value in the zone</summary>
		public int nValue;

		/// <summary>
		/// Makes an empty value.
		/// </summary>
		public PriceZoneValue()
		{
		}

		/// <summary>
		/// Makes a value.
		/// </summary>
		/// <param name="nPluNo">PLU number</param>
		/// <param name="nZone">Price zone</param>
		/// <param name="nFieldId">Field id</param>
		/// <param name="nValue">The value</param>
		public PriceZoneValue(long nPluNo, int nZone, int nFieldId, int nValue)
		{
			this.nPluNo = nPluNo;
			this.nZone = nZone;
			this.nFieldId = nFieldId;
			this.nValue = nValue;
		}

		/// <summary>
		/// Copies a value.
		/// </summary>
		/// <param name="other">The value copied</param>
		public PriceZoneValue(PriceZoneValue other)
			: this(other.nPluNo, other.nZone, other.nFieldId, other.nValue)
		{
		}
	}
}

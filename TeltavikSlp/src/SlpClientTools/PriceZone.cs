using System;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// PLU price zone report: the PLU list with a zone column after the PLU number. Each PLU's
	/// own row shows its default values; under it comes one row for each price zone that holds
	/// values of its own for the PLU, with an empty first cell, the zone's name and the zone's
	/// values in the zoned columns (the other cells empty).
	/// </summary>
	public class PriceZone : PluGenerator
	{
		private const string COL_NAME_ZONE = "Plu Price Zone";
		private const string ZONE_DEFAULT = "Default";

		// Columns of a PLU zone record.
		private const int COL_ZONE_PLUNO = 0;
		private const int COL_ZONE_NO = 1;
		private const int COL_ZONE_FIELD = 2;
		private const int COL_ZONE_VALUE = 3;

		public PriceZone(SlpClient slp_client) : base(slp_client)
		{
		}

		/// <summary>
		/// The PLU list's names with the zone column after the PLU number.
		/// </summary>
		public override ArrayList GetDisplayFieldNames()
		{
			ArrayList names = base.GetDisplayFieldNames();
			names.Insert(1, ResourceManage.GetString(COL_NAME_ZONE));
			return names;
		}

		/// <summary>
		/// The PLU list's rows, each followed by its zones' rows.
		/// </summary>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList plu_rows = base.GetDisplayRecords(array_list);
			int[] anFieldIds = GetColumnFieldIds();
			Hashtable htZoneValues = GetZoneValues();

			ArrayList rows = new ArrayList();
			foreach (ArrayList plu_row in plu_rows)
			{
				plu_row.Insert(1, ResourceManage.GetString(ZONE_DEFAULT));
				rows.Add(plu_row);

				int nPluNo = Convert.ToInt32(plu_row[0]);
				foreach (SlpFieldValue zone in theApp.theSetup.m_GeneralSettings.m_aPriceZones)
				{
					Hashtable htValues = (Hashtable)htZoneValues[ZoneKey(nPluNo, zone.m_nValue)];
					if (htValues == null)
						continue;

					ArrayList zone_row = new ArrayList();
					for (int nCell = 0; nCell < plu_row.Count; nCell++)
						zone_row.Add("");
					zone_row[1] = zone.m_sName;
					// Cell 0 (PLU number), 1 (zone) and 2 (description) are not fields.
					for (int nCol = 0; nCol < anFieldIds.Length; nCol++)
					{
						object oValue = htValues[anFieldIds[nCol]];
						if (oValue != null && nCol + 3 < zone_row.Count)
							zone_row[nCol + 3] = oValue;
					}
					rows.Add(zone_row);
				}
			}
			return rows;
		}

		/// <summary>
		/// The field id of each field column of a PLU row, in the order the PLU list writes them
		/// (the image field fills two columns).
		/// </summary>
		private int[] GetColumnFieldIds()
		{
			ArrayList ids = new ArrayList();
			bool bImageDone = false;
			foreach (SlpField field in m_aFields)
			{
				if (field == null)
					continue;
				if (field.m_nId == 97)
				{
					if (bImageDone)
						continue;
					ids.Add(-1);
					ids.Add(-1);
					bImageDone = true;
					continue;
				}
				ids.Add(field.m_nId);
			}
			return (int[])ids.ToArray(typeof(int));
		}

		/// <summary>
		/// The zone values of the PLUs: by PLU and zone, a table of value by field id. Only
		/// fields that have zone values are kept.
		/// </summary>
		private Hashtable GetZoneValues()
		{
			Hashtable htZoneValues = new Hashtable();
			ArrayList records;
			SlpErrCode err = slpClient.GetAllRecords(SlpDataTableId.MAIN_PLU_ZONE_TABLE, null, out records);
			if (err != SlpErrCode.ERR_OK || records == null)
				return htZoneValues;

			foreach (ArrayList record in records)
			{
				int nFieldId = Convert.ToInt32(record[COL_ZONE_FIELD]);
				if (!theApp.theSetup.IsZoneField(nFieldId))
					continue;
				string sKey = ZoneKey(Convert.ToInt32(record[COL_ZONE_PLUNO]), Convert.ToInt32(record[COL_ZONE_NO]));
				Hashtable htValues = (Hashtable)htZoneValues[sKey];
				if (htValues == null)
				{
					htValues = new Hashtable();
					htZoneValues[sKey] = htValues;
				}
				htValues[nFieldId] = record[COL_ZONE_VALUE];
			}
			return htZoneValues;
		}

		private static string ZoneKey(int nPluNo, int nZone)
		{
			return nPluNo.ToString() + "/" + nZone.ToString();
		}
	}
}

using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The label format table: one row a label format; column 2 the country the format is made
	/// for (0: every country).
	/// </summary>
	public class LabelFormatTable : SlpDbTable
	{
		/// <summary>Country code of a format made for every country</summary>
		public const int ALL_COUNTRIES = 0;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public LabelFormatTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// True when a label format is made for the site's country (or for every country).
		/// </summary>
		/// <param name="nFormatCountry">The format's country (SlpCountryVersion, 0 for all)</param>
		/// <param name="nModel">The scale model the formats are listed for</param>
		public bool IsMatchCurrentCountry(int nFormatCountry, SlpScaleModel nModel)
		{
			if (nFormatCountry == ALL_COUNTRIES)
			{
				return true;
			}
			SlpSetup setup = theApp.theSetup;
			if (setup == null || setup.m_GeneralSettings == null)
			{
				return true;
			}
			return nFormatCountry == (int)setup.m_GeneralSettings.m_nCountryVersion;
		}
	}
}

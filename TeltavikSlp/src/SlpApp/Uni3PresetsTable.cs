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
	/// The UNI-3 preset table: one row a UNI-3 preset layout (id, name, keyboard type).
	/// The keys' kinds are the UNI-7 key types of the preset key setup.
	/// </summary>
	public class Uni3PresetsTable : SlpDbTable
	{
		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public Uni3PresetsTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// The definition (field) of a UNI-7/UNI-3 key type in the preset key setup; null when the
		/// type is not defined.
		/// </summary>
		public static SlpField GetKeyTypeDefUni7(int nKeyType)
		{
			SlpPresetKeySetup setup = PresetKeySetup;
			return (setup == null || setup.m_aKeyTypesUni7 == null) ? null : setup.m_aKeyTypesUni7.GetSlpField(nKeyType);
		}

		/// <summary>
		/// True when the slot of the sheet's upper keys can hold a preset (PLU) key: every slot
		/// of the upper keys can.
		/// </summary>
		/// <param name="nKbdType">The layout's keyboard type</param>
		/// <param name="nKeyIndex">Slot of the upper keys</param>
		public static bool IsPresetKey(Uni3PresetKbdType nKbdType, int nKeyIndex)
		{
			return nKeyIndex >= 0 && nKeyIndex < Uni3PresetKeyTable.KEYS_PER_PAGE;
		}

		/// <summary>The preset key setup in use, or null.</summary>
		internal static SlpPresetKeySetup PresetKeySetup
		{
			get
			{
				SlpSetup setup = theApp.theSetup;
				return (setup == null) ? null : setup.m_PresetKeySettings;
			}
		}
	}
}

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
	/// The keyboard table: one row a keyboard (number, name, model, custom key colours).
	/// The keys' kinds are the key types of the preset key setup for the keyboard's model.
	/// </summary>
	public class KeyboardTable : SlpDbTable
	{
		/// <summary>The columns of the keyboard table</summary>
		public enum Field
		{
			/// <summary>Keyboard number (the record number)</summary>
			Index = 0,
			/// <summary>Keyboard name</summary>
			Name = 1,
			/// <summary>Scale model the keyboard is for (SlpScaleModel)</summary>
			Model = 2,
			/// <summary>First of the custom key colours (one column a colour)</summary>
			CustomColor = 3,
		}

		/// <summary>Keys of a keyboard sheet (its upper keys)</summary>
		public const int KEYS = 120;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public KeyboardTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>The definition of an AC-3000 key type; null when not defined.</summary>
		public static SlpField GetKeyTypeDefAc3000(int nKeyType)
		{
			SlpPresetKeySetup setup = Uni3PresetsTable.PresetKeySetup;
			return (setup == null || setup.m_aKeyTypesAc3000 == null) ? null : setup.m_aKeyTypesAc3000.GetSlpField(nKeyType);
		}

		/// <summary>The definition of an AC-4000 key type; null when not defined.</summary>
		public static SlpField GetKeyTypeDefAc4000(int nKeyType)
		{
			SlpPresetKeySetup setup = Uni3PresetsTable.PresetKeySetup;
			return (setup == null || setup.m_aKeyTypesAc4000 == null) ? null : setup.m_aKeyTypesAc4000.GetSlpField(nKeyType);
		}

		/// <summary>The definition of an Astra XT key type; null when not defined.</summary>
		public static SlpField GetKeyTypeDefAstraXt(int nKeyType)
		{
			SlpPresetKeySetup setup = Uni3PresetsTable.PresetKeySetup;
			return (setup == null || setup.m_aKeyTypesAstra == null) ? null : setup.m_aKeyTypesAstra.GetSlpField(nKeyType);
		}

		/// <summary>The definition of a BC-4000 key type; null when not defined.</summary>
		public static SlpField GetKeyTypeDefBc4000(int nKeyType)
		{
			SlpPresetKeySetup setup = Uni3PresetsTable.PresetKeySetup;
			return (setup == null || setup.m_aKeyTypesBc4000 == null) ? null : setup.m_aKeyTypesBc4000.GetSlpField(nKeyType);
		}

		/// <summary>
		/// True when a slot of the sheet's upper keys can hold a preset key: every upper slot can.
		/// </summary>
		/// <param name="nModel">The keyboard's model</param>
		/// <param name="nKeyIndex">Slot of the upper keys</param>
		public static bool IsPresetKey(SlpScaleModel nModel, int nKeyIndex)
		{
			return nKeyIndex >= 0 && nKeyIndex < KEYS;
		}

		/// <summary>
		/// True when the keys of a keyboard for one model can be copied to a keyboard for
		/// another: the same model, or both BC keyboards (plain, 8 oz, colour).
		/// </summary>
		public static bool IsCompatableKbdType(SlpScaleModel nSrcModel, SlpScaleModel nDestModel)
		{
			return nSrcModel == nDestModel || (IsBcKeyboard(nSrcModel) && IsBcKeyboard(nDestModel));
		}

		private static bool IsBcKeyboard(SlpScaleModel nModel)
		{
			return nModel == SlpScaleModel.BC_KEYBOARD || nModel == SlpScaleModel.BC_KEYBOARD_8OZ
				|| nModel == SlpScaleModel.BC_KEYBOARD_COLOR || nModel == SlpScaleModel.BC_KEYBOARD_8_OZ_COLOR
				|| nModel == SlpScaleModel.GBC_KEYBOARD_COLOR;
		}
	}
}

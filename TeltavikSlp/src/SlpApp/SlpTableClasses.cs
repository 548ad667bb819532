using System;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Which table class a table id opens as. The screens cast the tables they are given
	/// (SlpClient.GetTable) to these classes, so a table is made of its class from the start.
	/// </summary>
	public static class SlpTableClasses
	{
		/// <summary>
		/// Opens a table as its class: the item, message, nutrition, price change, key and other
		/// helper tables as their own classes, any other table as a plain SlpDbTable.
		/// </summary>
		/// <param name="server">The database server</param>
		/// <param name="id">The table id</param>
		/// <returns>The table</returns>
		public static SlpDbTable Create(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
		{
			if (id == SlpDataTableId.PLUS || id == SlpDataTableId.PLU || id == SlpDataTableId.SLP_TID_PLU)
			{
				return new PluTable(server, id);
			}
			if (id == SlpDataTableId.AllergenStatus)
			{
				// The allergen status record (one row), apart from the allergen messages.
				return new AllergenTable(server, id);
			}
			if (MsgTextTable.IsMsgTable(id))
			{
				return new MsgTextTable(server, id);
			}
			if (id == SlpDataTableId.NUTRITION || id == SlpDataTableId.NUTR)
			{
				return new NutritionTable(server, id);
			}
			if (id == SlpDataTableId.NUTRITION_USA || id == SlpDataTableId.NUTR_USA)
			{
				return new NutritionUSATable(server, id);
			}
			if (id == SlpDataTableId.CUSTOM_TEXT)
			{
				return new CustomTextTable(server, id);
			}
			if (id == SlpDataTableId.PRICE_CHANGES)
			{
				return new PriceChangeTable(server, id);
			}
			if (id == SlpDataTableId.PRICE_ZONE)
			{
				return new PriceZoneTable(server, id);
			}
			if (id == SlpDataTableId.LABELFORM)
			{
				return new LabelFormatTable(server, id);
			}
			if (id == SlpDataTableId.Stores)
			{
				return new StoreTable(server, id);
			}
			if (id == SlpDataTableId.ReceiptDescriptions)
			{
				return new ReceiptDescriptionsTable(server, id);
			}
			if (id == SlpDataTableId.DT_KEYBOARD)
			{
				return new KeyboardTable(server, id);
			}
			if (id == SlpDataTableId.KEYBOARD_EXTENSION_DATA)
			{
				// The keys of the keyboards, by keyboard number and slot.
				return new KeyboardKeyTable(server, id);
			}
			if (id == SlpDataTableId.Customers)
			{
				return new CustomerTable(server, id);
			}
			if (id == SlpDataTableId.TRANSACTIONS)
			{
				// The entries of the customer accounts.
				return new CustomerItemsTable(server, id);
			}
			if (id == SlpDataTableId.SISC_TABLE_SRPRESETS)
			{
				return new SrPresetsTable(server, id);
			}
			if (id == SlpDataTableId.PresetKeys)
			{
				return new SrPresetKeyTable(server, id);
			}
			if (id == SlpDataTableId.DT_EXT_UNI3_PRESET_LIST)
			{
				return new Uni3PresetsTable(server, id);
			}
			if (id == SlpDataTableId.UNI3_PRESET_KEY_TABLE)
			{
				return new Uni3PresetKeyTable(server, id);
			}
			if (id == SlpDataTableId.Uni3SelfPresets)
			{
				return new Uni3SelfPresetsTable(server, id);
			}
			if (id == SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE)
			{
				return new Uni3SelfServicePresetKeyTable(server, id);
			}
			if (id == SlpDataTableId.UNI7_PRESET_KEY_TABLE)
			{
				return new Uni7PresetKeyTable(server, id);
			}
			if (id == SlpDataTableId.TBL_UNI7_SELF_PRESETS)
			{
				return new Uni7SelfServicePresetKeyTable(server, id);
			}
			if (id == SlpDataTableId.SLP_TBL_ID_KEY_INDEX1)
			{
				return new IndexKeyTable(server, id);
			}
			if (id == SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1)
			{
				return new CategoryKeyTable(server, id);
			}
			return new SlpDbTable(server, id);
		}
	}
}

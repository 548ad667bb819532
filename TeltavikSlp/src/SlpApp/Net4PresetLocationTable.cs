using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The key areas of a NET scale's preset screen (NET4_PRESET_KEY_LOCATION numbers): which
	/// area a panel of the layout editors shows, and how far the editor draws an area from the
	/// position the scale stores for it.
	/// </summary>
	public class Net4PresetLocationTable
	{
		/// <summary>Area numbers</summary>
		public const int LOCATION_MAIN = 1;
		/// <summary>Right-hand area</summary>
		public const int LOCATION_RIGHT = 2;
		/// <summary>Lower area</summary>
		public const int LOCATION_LOWER = 3;
		/// <summary>Function keys</summary>
		public const int LOCATION_FUNCTION = 4;
		/// <summary>Subtotal keys</summary>
		public const int LOCATION_SUBTOTAL = 5;
		/// <summary>Operator keys</summary>
		public const int LOCATION_OPERATOR = 6;
		/// <summary>Self-service: main screen</summary>
		public const int LOCATION_SELF_SERVICE = 7;
		/// <summary>Self-service: item screen</summary>
		public const int LOCATION_SELF_SERVICE_PLU = 8;
		/// <summary>Self-service: search screen</summary>
		public const int LOCATION_SELF_SERVICE_SEARCH = 10;

		/// <summary>
		/// The area a layout editor panel shows, told from the panel's name (panelMain,
		/// panelRight, ...); 0 for a panel that shows none.
		/// </summary>
		public int changeIndexNet4PresetLocationPanel(string sPanelName)
		{
			switch (sPanelName)
			{
				case "panelMain": return LOCATION_MAIN;
				case "panelRight": return LOCATION_RIGHT;
				case "panelLower": return LOCATION_LOWER;
				case "panelFunction": return LOCATION_FUNCTION;
				case "panelSubTotal": return LOCATION_SUBTOTAL;
				case "panelOperator": return LOCATION_OPERATOR;
				case "panelSelfService": return LOCATION_SELF_SERVICE;
				case "panelSelfServicePlu": return LOCATION_SELF_SERVICE_PLU;
				case "panelSelfServiceSearch": return LOCATION_SELF_SERVICE_SEARCH;
				default: return 0;
			}
		}

		/// <summary>
		/// How far the editor draws an area from its stored position. The self-service screens
		/// of the touch keyboards (types 2 to 11) are stored below the normal screen (its height
		/// further down); the editor shows them in its own place, so their offset is that height.
		/// The other areas are drawn where they are stored.
		/// </summary>
		/// <param name="nKeyboardType">The layout's keyboard type</param>
		/// <param name="nLocation">The area</param>
		/// <param name="nOffsetX">Horizontal offset in dots</param>
		/// <param name="nOffsetY">Vertical offset in dots</param>
		public void changePanelLocation(int nKeyboardType, int nLocation, out int nOffsetX, out int nOffsetY)
		{
			nOffsetX = 0;
			nOffsetY = 0;
			bool bTouchKeyboard = nKeyboardType >= 2 && nKeyboardType <= 11;
			if (bTouchKeyboard && (nLocation == LOCATION_SELF_SERVICE || nLocation == LOCATION_SELF_SERVICE_PLU
				|| nLocation == LOCATION_SELF_SERVICE_SEARCH))
			{
				nOffsetY = SCREEN_HEIGHT;
			}
		}

		/// <summary>Height in dots of a NET scale's preset screen</summary>
		private const int SCREEN_HEIGHT = 600;
	}
}

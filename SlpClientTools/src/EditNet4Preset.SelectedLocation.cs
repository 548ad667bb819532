/*
 * Keeps one location number shared by every EditNet4Preset form, starting at Main.
 */
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools {
	public partial class EditNet4Preset : FormEx {
		/// <summary>
		/// Static, so a change made through one instance is seen by all.
		/// </summary>
		public static Net4PresetLocNo m_nSelectLocation = Net4PresetLocNo.Main;
	}
}

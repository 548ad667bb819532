using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.SlpDbServer;



namespace Teltavik.Slp.SlpAdvanceTools {
	#region 變數資料類型宣告
	// 欄位資料型態
	enum TYPE_FIELD { UNITTYPE , PRINTID , TYPE_FIELD_END };
	#endregion
}

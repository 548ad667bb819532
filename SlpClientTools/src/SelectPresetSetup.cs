/*
 * Edits the preset key types and key colours of eleven scale models in one modal form, one tab per
 * model, all held in the SlpPresetKeySetup stored in m_PresetKeySettings. The constructor binds
 * each tab's SelectionListControl to small per-model callbacks. Each callback passes that model's
 * m_aFields list to the shared DoGetItemData, DoAdd, DoEdit or DoDelete, which change the list in
 * place. Load and Save buttons move one model's key types, and for most models also its colour
 * block, between the settings and a .sit file through SlpArchive. Every change sets m_bIsModified,
 * and timer1 renews the setup lock through m_SlpClient until the form starts closing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Each tab's buttons and list act directly on the matching members of m_PresetKeySettings. The
	/// form therefore keeps no second copy of the data, and pressing OK has nothing to copy back.
	/// </summary>
	public class SelectPresetSetup : FormEx
	{
		/// <summary>
		/// Every tab reads and changes the objects inside this settings object in place. A caller
		/// that passes its own settings must assign them before the form loads, because
		/// SelectPresetSetup_Load fills every list from whatever object is here at that moment.
		/// </summary>
		public SlpPresetKeySetup m_PresetKeySettings = new SlpPresetKeySetup();
		/// <summary>
		/// Becomes true on any accepted add, edit, delete, colour change or file load, and nothing
		/// in this form sets it back to false. Saving to a file leaves it unchanged, so after the
		/// dialog closes a caller can read it to decide whether the settings need storing.
		/// </summary>
		public bool m_bIsModified = false;
		/// <summary>
		/// timer1_Tick uses this client to renew the setup lock. When m_bIsLiteVersion is set,
		/// SelectPresetSetup_Load also uses it to fetch the general setup, so in that build it must
		/// be assigned before the form is shown.
		/// </summary>
		public SlpClient m_SlpClient = null;

		/// <summary>
		/// Holds the eleven model tab pages. SelectPresetSetup_Load may remove pages from it, but
		/// the page fields and their list controls stay alive and filled after removal.
		/// </summary>
		private TabEx tabControl1;
		private TabPage tabPageAc3000;
		private TabPage tabPageAstraXt;
		private TabPage tabPageAc4000;
		private TabPage tabPageSr2000;
		private TabPage tabPageBc4000;
		private TabPage tabPageUni7;
		/// <summary>
		/// There is one SelectionListControl per model. The constructor binds each one to the field
		/// list of the model on the same tab, so a list never shows another model's data.
		/// </summary>
		private SelectionListControl selListCtrlAc3000;
		private SelectionListControl selListCtrlAstraXt;
		private SelectionListControl selListCtrlAc4000;
		private SelectionListControl selListCtrlSr2000;
		private SelectionListControl selListCtrlBc4000;
		private SelectionListControl selListCtrlUni7;
		/// <summary>
		/// OK and Cancel only set DialogResult through their properties in InitializeComponent.
		/// Edits are already in m_PresetKeySettings when either button is pressed, nothing here
		/// undoes them on Cancel, and m_bIsModified is the form's only record that something
		/// changed.
		/// </summary>
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		/// <summary>
		/// The timer is created enabled with a 20000 ms interval. Lock renewal therefore runs from
		/// the moment the form exists until SelectPresetSetup_Closing switches it off.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// This is the colour button of the Sr2000 tab. Its handler, buttonColor_Click, edits the
		/// SR colour set.
		/// </summary>
		private ButtonEx buttonColor;
		private ButtonEx buttonUni7KeyColor;
		/// <summary>
		/// The Uni7 Export and Import buttons are labelled &amp;Save and &amp;Load. Export writes a
		/// file and Import reads one, and both carry the key types and the Uni7 colours together.
		/// </summary>
		private ButtonEx buttonUni7Export;
		private ButtonEx buttonUni7Import;
		/// <summary>
		/// The Bc4000, AstraXt, Ac4000 and Ac3000 tabs carry only Load and Save buttons and no
		/// colour button, and their files hold key types only.
		/// </summary>
		private ButtonEx buttonBc4000Export;
		private ButtonEx buttonAstraXTExport;
		private ButtonEx buttonAc4000Export;
		private ButtonEx buttonAc3000Export;
		private ButtonEx buttonSR2000Export;
		private ButtonEx buttonSR2000Import;
		private ButtonEx buttonAC4000Import;
		private ButtonEx buttonAstraXTImport;
		private ButtonEx buttonBC4000Import;
		private ButtonEx buttonAC3000Import;
		/// <summary>
		/// The WMAI, Uni9, Uni8, Uni10 and WmMicro tabs share one layout: Load, Save and Color
		/// buttons above a list.
		/// </summary>
		private TabPage tabPageWMAI;
		private ButtonEx buttonWMAILoad;
		/// <summary>
		/// Its Click event goes to buttonEx2_Click, which is the WMAI Save handler despite its
		/// name.
		/// </summary>
		private ButtonEx buttonWMAISave;
		private ButtonEx buttonWMAIColor;
		private SelectionListControl selListCtrlWMAI;
		private TabPage tabPageUni9;
		private ButtonEx buttonUni9Load;
		private ButtonEx buttonUni9Save;
		private ButtonEx buttonUni9Color;
		private SelectionListControl selListCtrlUni9;
		private TabPage tabPageUni8;
		private ButtonEx buttonUni8Load;
		private ButtonEx buttonUni8Save;
		private ButtonEx buttonUni8Color;
		private SelectionListControl selListCtrlUni8;
		private TabPage tabPageUni10;
		private ButtonEx buttonUni10Load;
		private ButtonEx buttonUni10Save;
		private ButtonEx buttonUni10Color;
		private SelectionListControl selListCtrlUni10;
		private TabPage tabPageWMMICRO;
		private ButtonEx buttonWmMicroLoad;
		private ButtonEx buttonWmMicroSave;
		private ButtonEx buttonWmMicroColor;
		private SelectionListControl selListCtrlWmMicro;
		/// <summary>
		/// This container owns timer1. Dispose disposes the container, which disposes the timer
		/// with it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run before anything else here, because it creates the lists
		/// configured below. Every list then receives the same four columns, with widths 22, 15, 15
		/// and 45, and the same five kinds of callback, each tied to one model.
		/// </summary>
		public SelectPresetSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Control texts are localised after InitializeComponent, because the controls must
			// already exist.
			ResourceManage.ChangeControlText(this.Controls);

			// Key Type
			this.selListCtrlAc3000.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			// The columns must stay in the order in which DoGetItemData fills aStrings: index 0
			// under SLP ID, 1 under Scale ID, 2 under Enabled? and 3 under Title. Adding or moving
			// a column here needs the matching change there.
			this.selListCtrlAc3000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlAc3000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlAc3000.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			// These callbacks tie the generic list control to this model's field list. Each
			// model's tab is wired the same way below.
			this.selListCtrlAc3000.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataAc3000);
			// The add, edit and delete callbacks return true only when the field list really
			// changed. They return false when the user cancels or the request is refused.
			this.selListCtrlAc3000.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddAc3000);
			this.selListCtrlAc3000.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditAc3000);
			this.selListCtrlAc3000.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteAc3000);
			// The selection callback enables Delete only when the last row is selected, which
			// keeps the button in step with the rule DoDelete enforces.
			this.selListCtrlAc3000.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeAc3000);

			// The AstraXt list is bound to m_aKeyTypesAstra, whose name differs from the tab name.
			this.selListCtrlAstraXt.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlAstraXt.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlAstraXt.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlAstraXt.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlAstraXt.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataAstraXt);
			this.selListCtrlAstraXt.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddAstraXt);
			this.selListCtrlAstraXt.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditAstraXt);
			this.selListCtrlAstraXt.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteAstraXt);
			this.selListCtrlAstraXt.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeAstraXt);

			// The Ac4000 list is bound to m_aKeyTypesAc4000. Like the two lists above, its add and
			// edit callbacks pass 0 for isShow.
			this.selListCtrlAc4000.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlAc4000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlAc4000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlAc4000.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlAc4000.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataAc4000);
			this.selListCtrlAc4000.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddAc4000);
			this.selListCtrlAc4000.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditAc4000);
			this.selListCtrlAc4000.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteAc4000);
			this.selListCtrlAc4000.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeAc4000);

			// The Sr2000 list is bound to m_aKeyTypesSr2000. Its colours are edited separately
			// through buttonColor and are stored with the key types in its files.
			this.selListCtrlSr2000.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlSr2000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlSr2000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlSr2000.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlSr2000.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataSr2000);
			this.selListCtrlSr2000.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddSr2000);
			this.selListCtrlSr2000.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditSr2000);
			this.selListCtrlSr2000.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteSr2000);
			this.selListCtrlSr2000.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeSr2000);

			// The Bc4000 list is bound to m_aKeyTypesBc4000. It is the last of the five lists
			// whose key-type editor opens with VisibleType off.
			this.selListCtrlBc4000.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlBc4000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlBc4000.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlBc4000.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlBc4000.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataBc4000);
			this.selListCtrlBc4000.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddBc4000);
			this.selListCtrlBc4000.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditBc4000);
			this.selListCtrlBc4000.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteBc4000);
			this.selListCtrlBc4000.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeBc4000);


			// Uni7 is the first list whose add and edit wrappers pass 1, so its key-type editor
			// opens with VisibleType on. The same holds for every list bound after it.
			this.selListCtrlUni7.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlUni7.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlUni7.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlUni7.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlUni7.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataUni7);
			this.selListCtrlUni7.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddUni7);
			this.selListCtrlUni7.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditUni7);
			this.selListCtrlUni7.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteUni7);
			this.selListCtrlUni7.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeUni7);


			// The WMAI list is bound to m_aKeyTypesWMAI. Uni7 and WMAI are the only tabs kept when
			// m_bIsSilkVersion is set.
			this.selListCtrlWMAI.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlWMAI.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlWMAI.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlWMAI.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlWMAI.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataWMAI);
			this.selListCtrlWMAI.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddWMAI);
			this.selListCtrlWMAI.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditWMAI);
			this.selListCtrlWMAI.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteWMAI);
			this.selListCtrlWMAI.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeWMAI);

			// The Uni9 list is bound to m_aKeyTypesUni9, and its colours live in
			// m_aUni9PresetKeyColors.
			this.selListCtrlUni9.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlUni9.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlUni9.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlUni9.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlUni9.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataUni9);
			this.selListCtrlUni9.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddUni9);
			this.selListCtrlUni9.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditUni9);
			this.selListCtrlUni9.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteUni9);
			this.selListCtrlUni9.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeUni9);


			// The Uni8 list is bound to m_aKeyTypesUni8, and its colours live in
			// m_aUni8PresetKeyColors.
			this.selListCtrlUni8.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlUni8.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlUni8.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlUni8.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlUni8.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataUni8);
			this.selListCtrlUni8.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddUni8);
			this.selListCtrlUni8.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditUni8);
			this.selListCtrlUni8.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteUni8);
			this.selListCtrlUni8.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeUni8);


			// The Uni10 list is bound to m_aKeyTypesUni10, and its colours live in
			// m_aUni10PresetKeyColors.
			this.selListCtrlUni10.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlUni10.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlUni10.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlUni10.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlUni10.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataUni10);
			this.selListCtrlUni10.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddUni10);
			this.selListCtrlUni10.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditUni10);
			this.selListCtrlUni10.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteUni10);
			this.selListCtrlUni10.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeUni10);

			// The WmMicro list is bound last, but its tab page is added to tabControl1 first. With
			// all tabs present, that makes it the tab selected at index 0 when the form opens.
			this.selListCtrlWmMicro.m_aColumns.Add(new SelectionListCtrlColumn(22, ResourceManage.GetString("SLP ID")));
			this.selListCtrlWmMicro.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Scale ID")));
			this.selListCtrlWmMicro.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("Enabled?")));
			this.selListCtrlWmMicro.m_aColumns.Add(new SelectionListCtrlColumn(45, ResourceManage.GetString("Title")));
			this.selListCtrlWmMicro.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemDataWmMicro);
			this.selListCtrlWmMicro.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAddWmMicro);
			this.selListCtrlWmMicro.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEditWmMicro);
			this.selListCtrlWmMicro.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDeleteWmMicro);
			this.selListCtrlWmMicro.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChangeWmMicro);
		}  //SelectPresetSetup
        

		/// <summary>
		/// Puts an edited field into the list so the list stays sorted by m_nId in ascending order.
		/// If a field with the same id is already there, it is overwritten in place. Otherwise the
		/// new field goes in before the first entry with a larger id. For example, with ids {1, 3,
		/// 7} and an edited id of 5, the field is inserted at index 2, giving {1, 3, 5, 7}, and
		/// nIdx is set to 2. Every path sets m_bIsModified and returns true.
		/// </summary>
		private bool UpdateField(ref int nIdx, ref bool bIsNew, SlpArrayList aFields, SlpField editedField)
		{
			// The loop stops at the first entry whose id is equal or larger. One pass over a
			// sorted list therefore finds either the match or the insertion point.
			for (int i = 0; i < aFields.Count; ++i)
			{
				// The cast expects every entry of aFields to be an SlpField.
				SlpField aField = (SlpField)aFields[i];
				// When the ids match, the existing entry is updated by Copy instead of being
				// replaced. Any other code that holds a reference to that entry therefore sees the
				// new values.
				if (editedField.m_nId == aField.m_nId)
				{
					aField.Copy(editedField);
					// bIsNew set to false tells the caller that row nIdx was updated rather than
					// added.
					bIsNew = false;
					m_bIsModified = true;
					nIdx = i;
					return true;
				}

				// The list is already sorted, so the first larger id marks the insertion point. An
				// equal id never reaches this check because the branch above catches it.
				if (editedField.m_nId < aField.m_nId)
				{
					// Insert moves the entry at i and every later entry up by one position. With
					// ids {1, 3, 7} and an insert at 2, the 7 moves from index 2 to index 3.
					aFields.Insert(i, editedField);
					bIsNew = true;
					m_bIsModified = true;
					nIdx = i;
					return true;
				}
			}

			// This is reached when the list is empty or when every existing id is smaller, so the
			// field is appended at the end.
			aFields.Add(editedField);
			bIsNew = true;
			m_bIsModified = true;
			// For an empty list this gives index 0. With ids {1, 3} and an edited id of 9, the
			// field lands at index 2.
			nIdx = aFields.Count - 1;
			return true;
		}  //UpdateField

		/// <summary>
		/// Disposing components also disposes timer1, so no Tick arrives after the form is
		/// disposed. base.Dispose then disposes the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds every control, sets its layout, and connects the Click, Closing and Load
		/// handlers. The order of Controls.Add on tabControl1 sets the tab order, with WmMicro
		/// first and Ac3000 last. The Color, Save and Load buttons sit at the same offsets on every
		/// tab that has them.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPresetSetup));
            this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
            this.tabPageUni10 = new System.Windows.Forms.TabPage();
            this.buttonUni10Load = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni10Save = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni10Color = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlUni10 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageUni9 = new System.Windows.Forms.TabPage();
            this.buttonUni9Load = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni9Save = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni9Color = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlUni9 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageUni8 = new System.Windows.Forms.TabPage();
            this.buttonUni8Load = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni8Save = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni8Color = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlUni8 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageUni7 = new System.Windows.Forms.TabPage();
            this.buttonUni7Import = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni7Export = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUni7KeyColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlUni7 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageWMAI = new System.Windows.Forms.TabPage();
            this.buttonWMAILoad = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonWMAISave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonWMAIColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlWMAI = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageBc4000 = new System.Windows.Forms.TabPage();
            this.buttonBC4000Import = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonBc4000Export = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlBc4000 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageSr2000 = new System.Windows.Forms.TabPage();
            this.buttonSR2000Import = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSR2000Export = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlSr2000 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageAc4000 = new System.Windows.Forms.TabPage();
            this.buttonAC4000Import = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAc4000Export = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlAc4000 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageAstraXt = new System.Windows.Forms.TabPage();
            this.buttonAstraXTImport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAstraXTExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlAstraXt = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabPageAc3000 = new System.Windows.Forms.TabPage();
            this.buttonAC3000Import = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAc3000Export = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlAc3000 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabPageWMMICRO = new System.Windows.Forms.TabPage();
            this.buttonWmMicroLoad = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonWmMicroSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonWmMicroColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selListCtrlWmMicro = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.tabControl1.SuspendLayout();
            this.tabPageUni10.SuspendLayout();
            this.tabPageUni9.SuspendLayout();
            this.tabPageUni8.SuspendLayout();
            this.tabPageUni7.SuspendLayout();
            this.tabPageWMAI.SuspendLayout();
            this.tabPageBc4000.SuspendLayout();
            this.tabPageSr2000.SuspendLayout();
            this.tabPageAc4000.SuspendLayout();
            this.tabPageAstraXt.SuspendLayout();
            this.tabPageAc3000.SuspendLayout();
            this.tabPageWMMICRO.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageWMMICRO);
            this.tabControl1.Controls.Add(this.tabPageUni10);
            this.tabControl1.Controls.Add(this.tabPageUni9);
            this.tabControl1.Controls.Add(this.tabPageUni8);
            this.tabControl1.Controls.Add(this.tabPageUni7);
            this.tabControl1.Controls.Add(this.tabPageWMAI);
            this.tabControl1.Controls.Add(this.tabPageBc4000);
            this.tabControl1.Controls.Add(this.tabPageSr2000);
            this.tabControl1.Controls.Add(this.tabPageAc4000);
            this.tabControl1.Controls.Add(this.tabPageAstraXt);
            this.tabControl1.Controls.Add(this.tabPageAc3000);
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 17);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(649, 423);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageUni10
            // 
            this.tabPageUni10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageUni10.Controls.Add(this.buttonUni10Load);
            this.tabPageUni10.Controls.Add(this.buttonUni10Save);
            this.tabPageUni10.Controls.Add(this.buttonUni10Color);
            this.tabPageUni10.Controls.Add(this.selListCtrlUni10);
            this.tabPageUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageUni10.Location = new System.Drawing.Point(4, 21);
            this.tabPageUni10.Name = "tabPageUni10";
            this.tabPageUni10.Size = new System.Drawing.Size(641, 398);
            this.tabPageUni10.TabIndex = 6;
            this.tabPageUni10.Text = "UNI-10";
            this.tabPageUni10.UseVisualStyleBackColor = true;
            // 
            // buttonUni10Load
            // 
            this.buttonUni10Load.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.buttonUni10Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni10Load.BackImage = null;
            this.buttonUni10Load.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonUni10Load.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni10Load.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni10Load.Image")));
            this.buttonUni10Load.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUni10Load.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni10Load.Location = new System.Drawing.Point(349, 5);
            this.buttonUni10Load.Name = "buttonUni10Load";
            this.buttonUni10Load.Size = new System.Drawing.Size(62, 30);
            this.buttonUni10Load.TabIndex = 11;
            this.buttonUni10Load.Text = "&Load";
            this.buttonUni10Load.UseVisualStyleBackColor = false;
            this.buttonUni10Load.Click += new System.EventHandler(this.buttonUni10Load_Click);
            // 
            // buttonUni10Save
            // 
            this.buttonUni10Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni10Save.BackImage = null;
            this.buttonUni10Save.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonUni10Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni10Save.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni10Save.Image")));
            this.buttonUni10Save.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUni10Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni10Save.Location = new System.Drawing.Point(281, 5);
            this.buttonUni10Save.Name = "buttonUni10Save";
            this.buttonUni10Save.Size = new System.Drawing.Size(62, 30);
            this.buttonUni10Save.TabIndex = 10;
            this.buttonUni10Save.Text = "&Save";
            this.buttonUni10Save.UseVisualStyleBackColor = false;
            this.buttonUni10Save.Click += new System.EventHandler(this.buttonUni10Save_Click);
            // 
            // buttonUni10Color
            // 
            this.buttonUni10Color.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni10Color.BackImage = null;
            this.buttonUni10Color.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonUni10Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni10Color.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni10Color.Image")));
            this.buttonUni10Color.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUni10Color.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni10Color.Location = new System.Drawing.Point(213, 5);
            this.buttonUni10Color.Name = "buttonUni10Color";
            this.buttonUni10Color.Size = new System.Drawing.Size(62, 30);
            this.buttonUni10Color.TabIndex = 9;
            this.buttonUni10Color.Text = "&Color...";
            this.buttonUni10Color.UseVisualStyleBackColor = false;
            this.buttonUni10Color.Click += new System.EventHandler(this.buttonUni10Color_Click);
            // 
            // selListCtrlUni10
            // 
            this.selListCtrlUni10.AllowChangeRecord = false;
            this.selListCtrlUni10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlUni10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlUni10.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlUni10.IsShowRecordCount = false;
            this.selListCtrlUni10.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlUni10.Name = "selListCtrlUni10";
            this.selListCtrlUni10.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlUni10.TabIndex = 6;
            // 
            // tabPageUni9
            // 
            this.tabPageUni9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageUni9.Controls.Add(this.buttonUni9Load);
            this.tabPageUni9.Controls.Add(this.buttonUni9Save);
            this.tabPageUni9.Controls.Add(this.buttonUni9Color);
            this.tabPageUni9.Controls.Add(this.selListCtrlUni9);
            this.tabPageUni9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageUni9.Location = new System.Drawing.Point(4, 21);
            this.tabPageUni9.Name = "tabPageUni9";
            this.tabPageUni9.Size = new System.Drawing.Size(641, 398);
            this.tabPageUni9.TabIndex = 6;
            this.tabPageUni9.Text = "UNI-9";
            this.tabPageUni9.UseVisualStyleBackColor = true;
            // 
            // buttonUni9Load
            // 
            this.buttonUni9Load.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.buttonUni9Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni9Load.BackImage = null;
            this.buttonUni9Load.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonUni9Load.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni9Load.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni9Load.Image")));
            this.buttonUni9Load.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni9Load.Location = new System.Drawing.Point(349, 5);
            this.buttonUni9Load.Name = "buttonUni9Load";
            this.buttonUni9Load.Size = new System.Drawing.Size(62, 30);
            this.buttonUni9Load.TabIndex = 11;
            this.buttonUni9Load.Text = "&Load";
            this.buttonUni9Load.UseVisualStyleBackColor = false;
            this.buttonUni9Load.Click += new System.EventHandler(this.buttonUni9Load_Click);
            // 
            // buttonUni9Save
            // 
            this.buttonUni9Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni9Save.BackImage = null;
            this.buttonUni9Save.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonUni9Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni9Save.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni9Save.Image")));
            this.buttonUni9Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni9Save.Location = new System.Drawing.Point(281, 5);
            this.buttonUni9Save.Name = "buttonUni9Save";
            this.buttonUni9Save.Size = new System.Drawing.Size(62, 30);
            this.buttonUni9Save.TabIndex = 10;
            this.buttonUni9Save.Text = "&Save";
            this.buttonUni9Save.UseVisualStyleBackColor = false;
            this.buttonUni9Save.Click += new System.EventHandler(this.buttonUni9Save_Click);
            // 
            // buttonUni9Color
            // 
            this.buttonUni9Color.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni9Color.BackImage = null;
            this.buttonUni9Color.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonUni9Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni9Color.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni9Color.Image")));
            this.buttonUni9Color.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni9Color.Location = new System.Drawing.Point(213, 5);
            this.buttonUni9Color.Name = "buttonUni9Color";
            this.buttonUni9Color.Size = new System.Drawing.Size(62, 30);
            this.buttonUni9Color.TabIndex = 9;
            this.buttonUni9Color.Text = "&Color...";
            this.buttonUni9Color.UseVisualStyleBackColor = false;
            this.buttonUni9Color.Click += new System.EventHandler(this.buttonUni9Color_Click);
            // 
            // selListCtrlUni9
            // 
            this.selListCtrlUni9.AllowChangeRecord = false;
            this.selListCtrlUni9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlUni9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlUni9.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlUni9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlUni9.IsShowRecordCount = false;
            this.selListCtrlUni9.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlUni9.Name = "selListCtrlUni9";
            this.selListCtrlUni9.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlUni9.TabIndex = 6;
            // 
            // tabPageUni8
            // 
            this.tabPageUni8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageUni8.Controls.Add(this.buttonUni8Load);
            this.tabPageUni8.Controls.Add(this.buttonUni8Save);
            this.tabPageUni8.Controls.Add(this.buttonUni8Color);
            this.tabPageUni8.Controls.Add(this.selListCtrlUni8);
            this.tabPageUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageUni8.Location = new System.Drawing.Point(4, 21);
            this.tabPageUni8.Name = "tabPageUni8";
            this.tabPageUni8.Size = new System.Drawing.Size(641, 398);
            this.tabPageUni8.TabIndex = 6;
            this.tabPageUni8.Text = "UNI-8";
            this.tabPageUni8.UseVisualStyleBackColor = true;
            // 
            // buttonUni8Load
            // 
            this.buttonUni8Load.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.buttonUni8Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni8Load.BackImage = null;
            this.buttonUni8Load.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonUni8Load.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni8Load.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni8Load.Image")));
            this.buttonUni8Load.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUni8Load.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni8Load.Location = new System.Drawing.Point(349, 5);
            this.buttonUni8Load.Name = "buttonUni8Load";
            this.buttonUni8Load.Size = new System.Drawing.Size(62, 30);
            this.buttonUni8Load.TabIndex = 11;
            this.buttonUni8Load.Text = "&Load";
            this.buttonUni8Load.UseVisualStyleBackColor = false;
            this.buttonUni8Load.Click += new System.EventHandler(this.buttonUni8Load_Click);
            // 
            // buttonUni8Save
            // 
            this.buttonUni8Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni8Save.BackImage = null;
            this.buttonUni8Save.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonUni8Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni8Save.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni8Save.Image")));
            this.buttonUni8Save.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUni8Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni8Save.Location = new System.Drawing.Point(281, 5);
            this.buttonUni8Save.Name = "buttonUni8Save";
            this.buttonUni8Save.Size = new System.Drawing.Size(62, 30);
            this.buttonUni8Save.TabIndex = 10;
            this.buttonUni8Save.Text = "&Save";
            this.buttonUni8Save.UseVisualStyleBackColor = false;
            this.buttonUni8Save.Click += new System.EventHandler(this.buttonUni8Save_Click);
            // 
            // buttonUni8Color
            // 
            this.buttonUni8Color.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni8Color.BackImage = null;
            this.buttonUni8Color.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonUni8Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni8Color.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni8Color.Image")));
            this.buttonUni8Color.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUni8Color.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni8Color.Location = new System.Drawing.Point(213, 5);
            this.buttonUni8Color.Name = "buttonUni8Color";
            this.buttonUni8Color.Size = new System.Drawing.Size(62, 30);
            this.buttonUni8Color.TabIndex = 9;
            this.buttonUni8Color.Text = "&Color...";
            this.buttonUni8Color.UseVisualStyleBackColor = false;
            this.buttonUni8Color.Click += new System.EventHandler(this.buttonUni8Color_Click);
            // 
            // selListCtrlUni8
            // 
            this.selListCtrlUni8.AllowChangeRecord = false;
            this.selListCtrlUni8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlUni8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlUni8.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlUni8.IsShowRecordCount = false;
            this.selListCtrlUni8.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlUni8.Name = "selListCtrlUni8";
            this.selListCtrlUni8.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlUni8.TabIndex = 6;
            // 
            // tabPageUni7
            // 
            this.tabPageUni7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageUni7.Controls.Add(this.buttonUni7Import);
            this.tabPageUni7.Controls.Add(this.buttonUni7Export);
            this.tabPageUni7.Controls.Add(this.buttonUni7KeyColor);
            this.tabPageUni7.Controls.Add(this.selListCtrlUni7);
            this.tabPageUni7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageUni7.Location = new System.Drawing.Point(4, 21);
            this.tabPageUni7.Name = "tabPageUni7";
            this.tabPageUni7.Size = new System.Drawing.Size(641, 398);
            this.tabPageUni7.TabIndex = 3;
            this.tabPageUni7.Text = "Uni-7";
            this.tabPageUni7.UseVisualStyleBackColor = true;
            // 
            // buttonUni7Import
            // 
            this.buttonUni7Import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni7Import.BackImage = null;
            this.buttonUni7Import.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonUni7Import.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni7Import.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni7Import.Image")));
            this.buttonUni7Import.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni7Import.Location = new System.Drawing.Point(349, 5);
            this.buttonUni7Import.Name = "buttonUni7Import";
            this.buttonUni7Import.Size = new System.Drawing.Size(62, 30);
            this.buttonUni7Import.TabIndex = 4;
            this.buttonUni7Import.Text = "&Load";
            this.buttonUni7Import.UseVisualStyleBackColor = false;
            this.buttonUni7Import.Click += new System.EventHandler(this.buttonUni7Import_Click);
            // 
            // buttonUni7Export
            // 
            this.buttonUni7Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni7Export.BackImage = null;
            this.buttonUni7Export.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonUni7Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni7Export.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni7Export.Image")));
            this.buttonUni7Export.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni7Export.Location = new System.Drawing.Point(281, 5);
            this.buttonUni7Export.Name = "buttonUni7Export";
            this.buttonUni7Export.Size = new System.Drawing.Size(62, 30);
            this.buttonUni7Export.TabIndex = 3;
            this.buttonUni7Export.Text = "&Save";
            this.buttonUni7Export.UseVisualStyleBackColor = false;
            this.buttonUni7Export.Click += new System.EventHandler(this.buttonUni7Export_Click);
            // 
            // buttonUni7KeyColor
            // 
            this.buttonUni7KeyColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUni7KeyColor.BackImage = null;
            this.buttonUni7KeyColor.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonUni7KeyColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUni7KeyColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonUni7KeyColor.Image")));
            this.buttonUni7KeyColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUni7KeyColor.Location = new System.Drawing.Point(213, 5);
            this.buttonUni7KeyColor.Name = "buttonUni7KeyColor";
            this.buttonUni7KeyColor.Size = new System.Drawing.Size(62, 30);
            this.buttonUni7KeyColor.TabIndex = 2;
            this.buttonUni7KeyColor.Text = "&Color...";
            this.buttonUni7KeyColor.UseVisualStyleBackColor = false;
            this.buttonUni7KeyColor.Click += new System.EventHandler(this.buttonUni7KeyColor_Click);
            // 
            // selListCtrlUni7
            // 
            this.selListCtrlUni7.AllowChangeRecord = false;
            this.selListCtrlUni7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlUni7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlUni7.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlUni7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlUni7.IsShowRecordCount = false;
            this.selListCtrlUni7.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlUni7.Name = "selListCtrlUni7";
            this.selListCtrlUni7.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlUni7.TabIndex = 0;
            // 
            // tabPageWMAI
            // 
            this.tabPageWMAI.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageWMAI.Controls.Add(this.buttonWMAILoad);
            this.tabPageWMAI.Controls.Add(this.buttonWMAISave);
            this.tabPageWMAI.Controls.Add(this.buttonWMAIColor);
            this.tabPageWMAI.Controls.Add(this.selListCtrlWMAI);
            this.tabPageWMAI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageWMAI.Location = new System.Drawing.Point(4, 21);
            this.tabPageWMAI.Name = "tabPageWMAI";
            this.tabPageWMAI.Size = new System.Drawing.Size(641, 398);
            this.tabPageWMAI.TabIndex = 5;
            this.tabPageWMAI.Text = "WM-AI";
            this.tabPageWMAI.UseVisualStyleBackColor = true;
            // 
            // buttonWMAILoad
            // 
            this.buttonWMAILoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWMAILoad.BackImage = null;
            this.buttonWMAILoad.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonWMAILoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonWMAILoad.Image = ((System.Drawing.Image)(resources.GetObject("buttonWMAILoad.Image")));
            this.buttonWMAILoad.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWMAILoad.Location = new System.Drawing.Point(349, 5);
            this.buttonWMAILoad.Name = "buttonWMAILoad";
            this.buttonWMAILoad.Size = new System.Drawing.Size(62, 30);
            this.buttonWMAILoad.TabIndex = 8;
            this.buttonWMAILoad.Text = "&Load";
            this.buttonWMAILoad.UseVisualStyleBackColor = false;
            this.buttonWMAILoad.Click += new System.EventHandler(this.buttonWMAILoad_Click);
            // 
            // buttonWMAISave
            // 
            this.buttonWMAISave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWMAISave.BackImage = null;
            this.buttonWMAISave.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonWMAISave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonWMAISave.Image = ((System.Drawing.Image)(resources.GetObject("buttonWMAISave.Image")));
            this.buttonWMAISave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWMAISave.Location = new System.Drawing.Point(281, 5);
            this.buttonWMAISave.Name = "buttonWMAISave";
            this.buttonWMAISave.Size = new System.Drawing.Size(62, 30);
            this.buttonWMAISave.TabIndex = 7;
            this.buttonWMAISave.Text = "&Save";
            this.buttonWMAISave.UseVisualStyleBackColor = false;
            this.buttonWMAISave.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonWMAIColor
            // 
            this.buttonWMAIColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWMAIColor.BackImage = null;
            this.buttonWMAIColor.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonWMAIColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonWMAIColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonWMAIColor.Image")));
            this.buttonWMAIColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWMAIColor.Location = new System.Drawing.Point(213, 5);
            this.buttonWMAIColor.Name = "buttonWMAIColor";
            this.buttonWMAIColor.Size = new System.Drawing.Size(62, 30);
            this.buttonWMAIColor.TabIndex = 6;
            this.buttonWMAIColor.Text = "&Color...";
            this.buttonWMAIColor.UseVisualStyleBackColor = false;
            this.buttonWMAIColor.Click += new System.EventHandler(this.buttonWMAIColor_Click);
            // 
            // selListCtrlWMAI
            // 
            this.selListCtrlWMAI.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.selListCtrlWMAI.AllowChangeRecord = false;
            this.selListCtrlWMAI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlWMAI.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlWMAI.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlWMAI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlWMAI.IsShowRecordCount = false;
            this.selListCtrlWMAI.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlWMAI.Name = "selListCtrlWMAI";
            this.selListCtrlWMAI.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlWMAI.TabIndex = 5;
            // 
            // tabPageBc4000
            // 
            this.tabPageBc4000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageBc4000.Controls.Add(this.buttonBC4000Import);
            this.tabPageBc4000.Controls.Add(this.buttonBc4000Export);
            this.tabPageBc4000.Controls.Add(this.selListCtrlBc4000);
            this.tabPageBc4000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageBc4000.Location = new System.Drawing.Point(4, 21);
            this.tabPageBc4000.Name = "tabPageBc4000";
            this.tabPageBc4000.Size = new System.Drawing.Size(641, 398);
            this.tabPageBc4000.TabIndex = 4;
            this.tabPageBc4000.Text = "BC-4000";
            this.tabPageBc4000.UseVisualStyleBackColor = true;
            // 
            // buttonBC4000Import
            // 
            this.buttonBC4000Import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBC4000Import.BackImage = null;
            this.buttonBC4000Import.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonBC4000Import.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonBC4000Import.Image = ((System.Drawing.Image)(resources.GetObject("buttonBC4000Import.Image")));
            this.buttonBC4000Import.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonBC4000Import.Location = new System.Drawing.Point(349, 5);
            this.buttonBC4000Import.Name = "buttonBC4000Import";
            this.buttonBC4000Import.Size = new System.Drawing.Size(62, 30);
            this.buttonBC4000Import.TabIndex = 5;
            this.buttonBC4000Import.Text = "&Load";
            this.buttonBC4000Import.UseVisualStyleBackColor = false;
            this.buttonBC4000Import.Click += new System.EventHandler(this.buttonBC4000Import_Click);
            // 
            // buttonBc4000Export
            // 
            this.buttonBc4000Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBc4000Export.BackImage = null;
            this.buttonBc4000Export.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonBc4000Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonBc4000Export.Image = ((System.Drawing.Image)(resources.GetObject("buttonBc4000Export.Image")));
            this.buttonBc4000Export.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonBc4000Export.Location = new System.Drawing.Point(281, 5);
            this.buttonBc4000Export.Name = "buttonBc4000Export";
            this.buttonBc4000Export.Size = new System.Drawing.Size(62, 30);
            this.buttonBc4000Export.TabIndex = 4;
            this.buttonBc4000Export.Text = "&Save";
            this.buttonBc4000Export.UseVisualStyleBackColor = false;
            this.buttonBc4000Export.Click += new System.EventHandler(this.buttonBc4000Export_Click);
            // 
            // selListCtrlBc4000
            // 
            this.selListCtrlBc4000.AllowChangeRecord = false;
            this.selListCtrlBc4000.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlBc4000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlBc4000.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlBc4000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlBc4000.IsShowRecordCount = false;
            this.selListCtrlBc4000.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlBc4000.Name = "selListCtrlBc4000";
            this.selListCtrlBc4000.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlBc4000.TabIndex = 0;
            // 
            // tabPageSr2000
            // 
            this.tabPageSr2000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageSr2000.Controls.Add(this.buttonSR2000Import);
            this.tabPageSr2000.Controls.Add(this.buttonSR2000Export);
            this.tabPageSr2000.Controls.Add(this.buttonColor);
            this.tabPageSr2000.Controls.Add(this.selListCtrlSr2000);
            this.tabPageSr2000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageSr2000.Location = new System.Drawing.Point(4, 21);
            this.tabPageSr2000.Name = "tabPageSr2000";
            this.tabPageSr2000.Size = new System.Drawing.Size(641, 398);
            this.tabPageSr2000.TabIndex = 3;
            this.tabPageSr2000.Text = "SR-2000Alpha";
            this.tabPageSr2000.UseVisualStyleBackColor = true;
            // 
            // buttonSR2000Import
            // 
            this.buttonSR2000Import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSR2000Import.BackImage = null;
            this.buttonSR2000Import.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonSR2000Import.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSR2000Import.Image = ((System.Drawing.Image)(resources.GetObject("buttonSR2000Import.Image")));
            this.buttonSR2000Import.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSR2000Import.Location = new System.Drawing.Point(349, 5);
            this.buttonSR2000Import.Name = "buttonSR2000Import";
            this.buttonSR2000Import.Size = new System.Drawing.Size(62, 30);
            this.buttonSR2000Import.TabIndex = 6;
            this.buttonSR2000Import.Text = "&Load";
            this.buttonSR2000Import.UseVisualStyleBackColor = false;
            this.buttonSR2000Import.Click += new System.EventHandler(this.buttonSR2000Import_Click);
            // 
            // buttonSR2000Export
            // 
            this.buttonSR2000Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSR2000Export.BackImage = null;
            this.buttonSR2000Export.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonSR2000Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSR2000Export.Image = ((System.Drawing.Image)(resources.GetObject("buttonSR2000Export.Image")));
            this.buttonSR2000Export.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSR2000Export.Location = new System.Drawing.Point(281, 5);
            this.buttonSR2000Export.Name = "buttonSR2000Export";
            this.buttonSR2000Export.Size = new System.Drawing.Size(62, 30);
            this.buttonSR2000Export.TabIndex = 5;
            this.buttonSR2000Export.Text = "&Save";
            this.buttonSR2000Export.UseVisualStyleBackColor = false;
            this.buttonSR2000Export.Click += new System.EventHandler(this.buttonSR2000Export_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonColor.BackImage = null;
            this.buttonColor.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor.Image")));
            this.buttonColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor.Location = new System.Drawing.Point(213, 5);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(62, 30);
            this.buttonColor.TabIndex = 2;
            this.buttonColor.Text = "&Color...";
            this.buttonColor.UseVisualStyleBackColor = false;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // selListCtrlSr2000
            // 
            this.selListCtrlSr2000.AllowChangeRecord = false;
            this.selListCtrlSr2000.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlSr2000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlSr2000.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlSr2000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlSr2000.IsShowRecordCount = false;
            this.selListCtrlSr2000.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlSr2000.Name = "selListCtrlSr2000";
            this.selListCtrlSr2000.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlSr2000.TabIndex = 0;
            // 
            // tabPageAc4000
            // 
            this.tabPageAc4000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageAc4000.Controls.Add(this.buttonAC4000Import);
            this.tabPageAc4000.Controls.Add(this.buttonAc4000Export);
            this.tabPageAc4000.Controls.Add(this.selListCtrlAc4000);
            this.tabPageAc4000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageAc4000.Location = new System.Drawing.Point(4, 21);
            this.tabPageAc4000.Name = "tabPageAc4000";
            this.tabPageAc4000.Size = new System.Drawing.Size(641, 398);
            this.tabPageAc4000.TabIndex = 2;
            this.tabPageAc4000.Text = "AC-4000";
            this.tabPageAc4000.UseVisualStyleBackColor = true;
            // 
            // buttonAC4000Import
            // 
            this.buttonAC4000Import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAC4000Import.BackImage = null;
            this.buttonAC4000Import.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonAC4000Import.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAC4000Import.Image = ((System.Drawing.Image)(resources.GetObject("buttonAC4000Import.Image")));
            this.buttonAC4000Import.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAC4000Import.Location = new System.Drawing.Point(349, 5);
            this.buttonAC4000Import.Name = "buttonAC4000Import";
            this.buttonAC4000Import.Size = new System.Drawing.Size(62, 30);
            this.buttonAC4000Import.TabIndex = 6;
            this.buttonAC4000Import.Text = "&Load";
            this.buttonAC4000Import.UseVisualStyleBackColor = false;
            this.buttonAC4000Import.Click += new System.EventHandler(this.buttonAC4000Import_Click);
            // 
            // buttonAc4000Export
            // 
            this.buttonAc4000Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAc4000Export.BackImage = null;
            this.buttonAc4000Export.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonAc4000Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAc4000Export.Image = ((System.Drawing.Image)(resources.GetObject("buttonAc4000Export.Image")));
            this.buttonAc4000Export.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAc4000Export.Location = new System.Drawing.Point(281, 5);
            this.buttonAc4000Export.Name = "buttonAc4000Export";
            this.buttonAc4000Export.Size = new System.Drawing.Size(62, 30);
            this.buttonAc4000Export.TabIndex = 5;
            this.buttonAc4000Export.Text = "&Save";
            this.buttonAc4000Export.UseVisualStyleBackColor = false;
            this.buttonAc4000Export.Click += new System.EventHandler(this.buttonAc4000Export_Click);
            // 
            // selListCtrlAc4000
            // 
            this.selListCtrlAc4000.AllowChangeRecord = false;
            this.selListCtrlAc4000.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlAc4000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlAc4000.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlAc4000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlAc4000.IsShowRecordCount = false;
            this.selListCtrlAc4000.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlAc4000.Name = "selListCtrlAc4000";
            this.selListCtrlAc4000.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlAc4000.TabIndex = 0;
            // 
            // tabPageAstraXt
            // 
            this.tabPageAstraXt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageAstraXt.Controls.Add(this.buttonAstraXTImport);
            this.tabPageAstraXt.Controls.Add(this.buttonAstraXTExport);
            this.tabPageAstraXt.Controls.Add(this.selListCtrlAstraXt);
            this.tabPageAstraXt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageAstraXt.Location = new System.Drawing.Point(4, 21);
            this.tabPageAstraXt.Name = "tabPageAstraXt";
            this.tabPageAstraXt.Size = new System.Drawing.Size(641, 398);
            this.tabPageAstraXt.TabIndex = 1;
            this.tabPageAstraXt.Text = "AstraXT";
            this.tabPageAstraXt.UseVisualStyleBackColor = true;
            // 
            // buttonAstraXTImport
            // 
            this.buttonAstraXTImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAstraXTImport.BackImage = null;
            this.buttonAstraXTImport.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonAstraXTImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAstraXTImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonAstraXTImport.Image")));
            this.buttonAstraXTImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAstraXTImport.Location = new System.Drawing.Point(349, 5);
            this.buttonAstraXTImport.Name = "buttonAstraXTImport";
            this.buttonAstraXTImport.Size = new System.Drawing.Size(62, 30);
            this.buttonAstraXTImport.TabIndex = 6;
            this.buttonAstraXTImport.Text = "&Load";
            this.buttonAstraXTImport.UseVisualStyleBackColor = false;
            this.buttonAstraXTImport.Click += new System.EventHandler(this.buttonAstraXTImport_Click);
            // 
            // buttonAstraXTExport
            // 
            this.buttonAstraXTExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAstraXTExport.BackImage = null;
            this.buttonAstraXTExport.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonAstraXTExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAstraXTExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonAstraXTExport.Image")));
            this.buttonAstraXTExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAstraXTExport.Location = new System.Drawing.Point(281, 5);
            this.buttonAstraXTExport.Name = "buttonAstraXTExport";
            this.buttonAstraXTExport.Size = new System.Drawing.Size(62, 30);
            this.buttonAstraXTExport.TabIndex = 5;
            this.buttonAstraXTExport.Text = "&Save";
            this.buttonAstraXTExport.UseVisualStyleBackColor = false;
            this.buttonAstraXTExport.Click += new System.EventHandler(this.buttonAstraXTExport_Click);
            // 
            // selListCtrlAstraXt
            // 
            this.selListCtrlAstraXt.AllowChangeRecord = false;
            this.selListCtrlAstraXt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlAstraXt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlAstraXt.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlAstraXt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlAstraXt.IsShowRecordCount = false;
            this.selListCtrlAstraXt.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlAstraXt.Name = "selListCtrlAstraXt";
            this.selListCtrlAstraXt.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlAstraXt.TabIndex = 0;
            // 
            // tabPageAc3000
            // 
            this.tabPageAc3000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageAc3000.Controls.Add(this.buttonAC3000Import);
            this.tabPageAc3000.Controls.Add(this.buttonAc3000Export);
            this.tabPageAc3000.Controls.Add(this.selListCtrlAc3000);
            this.tabPageAc3000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageAc3000.Location = new System.Drawing.Point(4, 21);
            this.tabPageAc3000.Name = "tabPageAc3000";
            this.tabPageAc3000.Size = new System.Drawing.Size(641, 398);
            this.tabPageAc3000.TabIndex = 0;
            this.tabPageAc3000.Text = "AC-3000";
            this.tabPageAc3000.UseVisualStyleBackColor = true;
            // 
            // buttonAC3000Import
            // 
            this.buttonAC3000Import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAC3000Import.BackImage = null;
            this.buttonAC3000Import.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonAC3000Import.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAC3000Import.Image = ((System.Drawing.Image)(resources.GetObject("buttonAC3000Import.Image")));
            this.buttonAC3000Import.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAC3000Import.Location = new System.Drawing.Point(349, 5);
            this.buttonAC3000Import.Name = "buttonAC3000Import";
            this.buttonAC3000Import.Size = new System.Drawing.Size(62, 30);
            this.buttonAC3000Import.TabIndex = 6;
            this.buttonAC3000Import.Text = "&Load";
            this.buttonAC3000Import.UseVisualStyleBackColor = false;
            this.buttonAC3000Import.Click += new System.EventHandler(this.buttonAC3000Import_Click);
            // 
            // buttonAc3000Export
            // 
            this.buttonAc3000Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAc3000Export.BackImage = null;
            this.buttonAc3000Export.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonAc3000Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAc3000Export.Image = ((System.Drawing.Image)(resources.GetObject("buttonAc3000Export.Image")));
            this.buttonAc3000Export.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAc3000Export.Location = new System.Drawing.Point(281, 5);
            this.buttonAc3000Export.Name = "buttonAc3000Export";
            this.buttonAc3000Export.Size = new System.Drawing.Size(62, 30);
            this.buttonAc3000Export.TabIndex = 5;
            this.buttonAc3000Export.Text = "&Save";
            this.buttonAc3000Export.UseVisualStyleBackColor = false;
            this.buttonAc3000Export.Click += new System.EventHandler(this.buttonAc3000Export_Click);
            // 
            // selListCtrlAc3000
            // 
            this.selListCtrlAc3000.AllowChangeRecord = false;
            this.selListCtrlAc3000.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlAc3000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlAc3000.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlAc3000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlAc3000.IsShowRecordCount = false;
            this.selListCtrlAc3000.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlAc3000.Name = "selListCtrlAc3000";
            this.selListCtrlAc3000.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlAc3000.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(119));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(257, 425);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(35));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(325, 425);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 20000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabPageWMMICRO
            // 
            this.tabPageWMMICRO.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageWMMICRO.Controls.Add(this.buttonWmMicroLoad);
            this.tabPageWMMICRO.Controls.Add(this.buttonWmMicroSave);
            this.tabPageWMMICRO.Controls.Add(this.buttonWmMicroColor);
            this.tabPageWMMICRO.Controls.Add(this.selListCtrlWmMicro);
            this.tabPageWMMICRO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageWMMICRO.Location = new System.Drawing.Point(4, 21);
            this.tabPageWMMICRO.Name = "tabPageWMMICRO";
            this.tabPageWMMICRO.Size = new System.Drawing.Size(641, 398);
            this.tabPageWMMICRO.TabIndex = 7;
            this.tabPageWMMICRO.Text = "WM-MICRO";
            // 
            // buttonWmMicroLoad
            // 
            this.buttonWmMicroLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.buttonWmMicroLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWmMicroLoad.BackImage = null;
            this.buttonWmMicroLoad.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(101));
            this.buttonWmMicroLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonWmMicroLoad.Image = ((System.Drawing.Image)(resources.GetObject("buttonWmMicroLoad.Image")));
            this.buttonWmMicroLoad.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonWmMicroLoad.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWmMicroLoad.Location = new System.Drawing.Point(349, 5);
            this.buttonWmMicroLoad.Name = "buttonWmMicroLoad";
            this.buttonWmMicroLoad.Size = new System.Drawing.Size(62, 30);
            this.buttonWmMicroLoad.TabIndex = 15;
            this.buttonWmMicroLoad.Text = "&Load";
            this.buttonWmMicroLoad.UseVisualStyleBackColor = false;
            this.buttonWmMicroLoad.Click += new System.EventHandler(this.buttonWmMicroLoad_Click);
            // 
            // buttonWmMicroSave
            // 
            this.buttonWmMicroSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWmMicroSave.BackImage = null;
            this.buttonWmMicroSave.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonWmMicroSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonWmMicroSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonWmMicroSave.Image")));
            this.buttonWmMicroSave.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonWmMicroSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWmMicroSave.Location = new System.Drawing.Point(281, 5);
            this.buttonWmMicroSave.Name = "buttonWmMicroSave";
            this.buttonWmMicroSave.Size = new System.Drawing.Size(62, 30);
            this.buttonWmMicroSave.TabIndex = 14;
            this.buttonWmMicroSave.Text = "&Save";
            this.buttonWmMicroSave.UseVisualStyleBackColor = false;
            this.buttonWmMicroSave.Click += new System.EventHandler(this.buttonWmMicroSave_Click);
            // 
            // buttonWmMicroColor
            // 
            this.buttonWmMicroColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWmMicroColor.BackImage = null;
            this.buttonWmMicroColor.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(36));
            this.buttonWmMicroColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonWmMicroColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonWmMicroColor.Image")));
            this.buttonWmMicroColor.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonWmMicroColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWmMicroColor.Location = new System.Drawing.Point(213, 5);
            this.buttonWmMicroColor.Name = "buttonWmMicroColor";
            this.buttonWmMicroColor.Size = new System.Drawing.Size(62, 30);
            this.buttonWmMicroColor.TabIndex = 13;
            this.buttonWmMicroColor.Text = "&Color...";
            this.buttonWmMicroColor.UseVisualStyleBackColor = false;
            this.buttonWmMicroColor.Click += new System.EventHandler(this.buttonWmMicroColor_Click);
            // 
            // selListCtrlWmMicro
            // 
            this.selListCtrlWmMicro.AllowChangeRecord = false;
            this.selListCtrlWmMicro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selListCtrlWmMicro.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selListCtrlWmMicro.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpTableId_PresetKeySetup;
            this.selListCtrlWmMicro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selListCtrlWmMicro.IsShowRecordCount = false;
            this.selListCtrlWmMicro.Location = new System.Drawing.Point(0, 0);
            this.selListCtrlWmMicro.Name = "selListCtrlWmMicro";
            this.selListCtrlWmMicro.Size = new System.Drawing.Size(637, 391);
            this.selListCtrlWmMicro.TabIndex = 12;
            // 
            // SelectPresetSetup
            // 
            this.ClientSize = new System.Drawing.Size(647, 462);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPresetSetup";
            this.ShowInTaskbar = false;
            this.Text = "Preset Key Settings";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectPresetSetup_Closing);
            this.Load += new System.EventHandler(this.SelectPresetSetup_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUni10.ResumeLayout(false);
            this.tabPageUni9.ResumeLayout(false);
            this.tabPageUni8.ResumeLayout(false);
            this.tabPageUni7.ResumeLayout(false);
            this.tabPageWMAI.ResumeLayout(false);
            this.tabPageBc4000.ResumeLayout(false);
            this.tabPageSr2000.ResumeLayout(false);
            this.tabPageAc4000.ResumeLayout(false);
            this.tabPageAstraXt.ResumeLayout(false);
            this.tabPageAc3000.ResumeLayout(false);
            this.tabPageWMMICRO.ResumeLayout(false);
            this.ResumeLayout(false);

		}


		#region Methods concerning the object list
		/// <summary>
		/// Fills the four list columns for row nIdx. Returning false once nIdx reaches Count tells
		/// the list control there are no more rows.
		/// </summary>
		public bool DoGetItemData(int nIdx, ref string[] aStrings, SlpArrayList aFields)
		{
			// The list control asks for rows by index starting at 0. Any nIdx at or past Count
			// ends the fill.
			if (nIdx < aFields.Count)
			{
				SlpField aField = (SlpField)aFields[nIdx];

				// The first column shows the row position, not the stored id. The id goes in the
				// second column.
				aStrings[0] = nIdx.ToString();
				// This column shows the field's own m_nId. DoAdd appends without sorting, so after
				// an add the ids can appear out of order down the list.
				aStrings[1] = aField.m_nId.ToString();
				// bool.ToString yields True or False, which appears unchanged in the Enabled?
				// column.
				aStrings[2] = aField.m_bIsEnabled.ToString();
				aStrings[3] = aField.m_sName;
				return true;
			}

			// With three fields, nIdx 3 reaches this line and returns false, leaving aStrings
			// untouched.
			return false;
		}  //DoGetItemData
        
		/// <summary>
		/// Each GetItemData wrapper only chooses which model's field list to pass. listViewItemTag
		/// is left as received, and DoGetItemData fills aStrings.
		/// </summary>
		public bool GetItemDataAc3000(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesAc3000.m_aFields);
		}  //GetItemData

		/// <summary>
		/// The AstraXt wrapper reads m_aKeyTypesAstra.
		/// </summary>
		public bool GetItemDataAstraXt(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesAstra.m_aFields);
		}  //GetItemData

		public bool GetItemDataAc4000(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesAc4000.m_aFields);
		}  //GetItemData

		public bool GetItemDataSr2000(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesSr2000.m_aFields);
		}  //GetItemData

		public bool GetItemDataBc4000(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesBc4000.m_aFields);
		}  //GetItemData

		public bool GetItemDataUni7(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesUni7.m_aFields);
		}  //GetItemData

		public bool GetItemDataWMAI(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesWMAI.m_aFields);
		}  //GetItemData
			
		public bool GetItemDataUni9(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesUni9.m_aFields);
		}  //GetItemData

		public bool GetItemDataUni8(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesUni8.m_aFields);
		}  //GetItemData

		public bool GetItemDataUni10(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesUni10.m_aFields);
		}  //GetItemData

		public bool GetItemDataWmMicro(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return this.DoGetItemData(nIdx, ref aStrings, this.m_PresetKeySettings.m_aKeyTypesWmMicro.m_aFields);
		}  //GetItemData
        
		/// <summary>
		/// Opens the key-type editor on a new field created with SlpField(1). The field is appended
		/// to the end without re-sorting and becomes the new last entry, which makes it the one
		/// that can be deleted. If the user cancels, nothing changes and false is returned.
		/// </summary>
		public bool DoAdd(ref int nIdx, ref bool bIsNew, SlpArrayList aFields, int isShow)
		{
			// A new editor is created on each call, so no values carry over from an earlier add or
			// edit.
			EditPresetKeyType aEditPresetKeyType = new EditPresetKeyType();
			// The new field comes from the SlpField(int) constructor and starts with whatever
			// values that constructor sets.
			aEditPresetKeyType.m_FieldDef = new SlpField(1);
			// A positive isShow turns on VisibleType in the editor. The AC-3000, AstraXT, AC-4000,
			// SR-2000 and BC-4000 tabs pass 0, and the other tabs pass 1.
			if (isShow > 0)
			{
				aEditPresetKeyType.VisibleType = true;
			}
			else
			{
				aEditPresetKeyType.VisibleType = false;
			}
			// Cancelling the editor leaves the list and the modified flag unchanged.
			if (aEditPresetKeyType.ShowDialog() != DialogResult.OK) return false;
				
			// The object the editor holds in m_FieldDef after OK is stored as it is, at the end of
			// the list.
			aFields.Add(aEditPresetKeyType.m_FieldDef);
			bIsNew = true;
			// With four entries before the add, nIdx becomes 4. That is the new last row, the only
			// row DoDelete accepts.
			nIdx = aFields.Count - 1;
			// The flag is set only after OK, once the list has grown.
			m_bIsModified = true;
			return true;
		}  //DoAdd

		/// <summary>
		/// Each add wrapper binds one model's field list and returns DoAdd's result. nIdx and
		/// bIsNew reach the list control exactly as DoAdd set them.
		/// </summary>
		public bool DoAddAc3000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesAc3000.m_aFields, 0);
		}  //DoAdd

		public bool DoAddAstraXt(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesAstra.m_aFields, 0);
		}  //DoAdd

		public bool DoAddAc4000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesAc4000.m_aFields, 0);
		}  //DoAdd

		public bool DoAddSr2000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesSr2000.m_aFields, 0);
		}  //DoAdd

		public bool DoAddBc4000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesBc4000.m_aFields, 0);
		}  //DoAdd

		public bool DoAddUni7(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni7.m_aFields,1);
		}  //DoAdd

		public bool DoAddWMAI(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesWMAI.m_aFields,1);
		}  //DoAdd

		public bool DoAddUni9(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni9.m_aFields,1);
		}//DoAdd

		public bool DoAddUni8(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni8.m_aFields,1);
		}//DoAdd

		public bool DoAddUni10(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni10.m_aFields,1);
		}//DoAdd

		public bool DoAddWmMicro(ref int nIdx, ref bool bIsNew)
		{
			return this.DoAdd(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesWmMicro.m_aFields, 1);
		}//DoAdd


		/// <summary>
		/// Edits the entry at nIdx. An index past the end returns false without opening the editor.
		/// </summary>
		public bool DoEdit(ref int nIdx, ref bool bIsNew, SlpArrayList aFields,int isShow)
		{
			// With three entries, any nIdx of 3 or more returns false at once, and no editor is
			// created.
			if (nIdx >= aFields.Count) return false;

			EditPresetKeyType aEditPresetKeyType = new EditPresetKeyType();
			// aField is the stored object. It keeps its old values unless the user confirms.
			SlpField aField = (SlpField)aFields[nIdx];

			// The isShow rule is the same as in DoAdd: only a positive value switches VisibleType
			// on.
			if (isShow > 0)
			{
				aEditPresetKeyType.VisibleType = true;
			}
			else
			{
				aEditPresetKeyType.VisibleType = false;
			}

			// The editor works on a copy, so cancelling leaves the stored field unchanged. Values
			// are copied back only on OK.
			aEditPresetKeyType.m_FieldDef = new SlpField(aField);
			if (aEditPresetKeyType.ShowDialog() != DialogResult.OK) return false;

			// Copying into the existing object keeps its position and identity in the list.
			aField.Copy(aEditPresetKeyType.m_FieldDef);
			// nIdx is left as passed, because the edited entry stays at the same index.
			bIsNew = false;
			// The flag is set only on OK, so opening and cancelling the editor does not mark the
			// settings as changed.
			m_bIsModified = true;
			return true;
		}  //DoEdit

		/// <summary>
		/// The edit wrappers mirror the add wrappers and pass the same isShow value for each model.
		/// </summary>
		public bool DoEditAc3000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesAc3000.m_aFields, 0);
		}  //DoEdit

		public bool DoEditAstraXt(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesAstra.m_aFields, 0);
		}  //DoEdit

		public bool DoEditAc4000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesAc4000.m_aFields, 0);
		}  //DoEdit

		public bool DoEditSr2000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesSr2000.m_aFields, 0);
		}  //DoEdit

		public bool DoEditBc4000(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesBc4000.m_aFields, 0);
		}  //DoEdit

		public bool DoEditUni7(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni7.m_aFields, 1);
		}  //DoEdit

		public bool DoEditWMAI(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesWMAI.m_aFields, 1);
		}  //DoEdit

		public bool DoEditUni9(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni9.m_aFields, 1);
		}//DoEdit

		public bool DoEditUni8(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni8.m_aFields, 1);
		}//DoEdit

		public bool DoEditUni10(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesUni10.m_aFields, 1);
		}//DoEdit

		public bool DoEditWmMicro(ref int nIdx, ref bool bIsNew)
		{
			return this.DoEdit(ref nIdx, ref bIsNew, this.m_PresetKeySettings.m_aKeyTypesWmMicro.m_aFields, 1);
		}//DoEdit

		/// <summary>
		/// Only the last entry can be removed. Deleting from the middle would shift the later
		/// entries, and the first list column shows each entry's position. Any other index is
		/// refused before the confirmation prompt appears.
		/// </summary>
		public bool DoDelete(int nIdx, SlpArrayList aFields)
		{
			// With four entries, only nIdx 3 passes. Any other index returns false without a
			// prompt.
			if (nIdx != aFields.Count - 1) return false;
			// The entry is removed only after the user confirms with OK.
			if (MessageBox.Show(this, ResourceManage.GetString("MsgConfirmPresetDel"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK) return false;
            
			// After removal, the entry that came before becomes the last one, so it is the next
			// one that can be deleted.
			aFields.RemoveAt(nIdx);
			// The flag is set only after a confirmed removal.
			m_bIsModified = true;
			return true;
		}  //DoDelete

		/// <summary>
		/// The delete wrappers take no isShow, because deleting opens no editor.
		/// </summary>
		public bool DoDeleteAc3000(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesAc3000.m_aFields);
		}  //DoDelete

		public bool DoDeleteAstraXt(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesAstra.m_aFields);
		}  //DoDelete

		public bool DoDeleteAc4000(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesAc4000.m_aFields);
		}  //DoDelete

		public bool DoDeleteSr2000(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesSr2000.m_aFields);
		}  //DoDelete

		public bool DoDeleteBc4000(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesBc4000.m_aFields);
		}  //DoDelete

		public bool DoDeleteUni7(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesUni7.m_aFields);
		}  //DoDelete

		public bool DoDeleteWMAI(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesWMAI.m_aFields);
		}  //DoDelete

		public bool DoDeleteUni9(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesUni9.m_aFields);
		}//DoDelete

		public bool DoDeleteUni8(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesUni8.m_aFields);
		}//DoDelete

		public bool DoDeleteUni10(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesUni10.m_aFields);
		}//DoDelete

		public bool DoDeleteWmMicro(int nIdx)
		{
			return this.DoDelete(nIdx, this.m_PresetKeySettings.m_aKeyTypesWmMicro.m_aFields);
		}//DoDelete


		/// <summary>
		/// The list control calls this when its selection changes. With five entries, only index 4
		/// enables Delete.
		/// </summary>
		public void DoSelChangeAc3000(int nIdx)
		{
			// The Delete button is enabled only on the last row, matching the rule in DoDelete.
			// With an empty list, Count-1 is -1, so the button is enabled only if the control
			// reports -1 as the selection.
			selListCtrlAc3000.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesAc3000.m_aFields.Count-1;
       	}  //DoSelChange

		public void DoSelChangeAstraXt(int nIdx)
		{
			// The same last-row test is applied to the AstraXt field list, m_aKeyTypesAstra.
			selListCtrlAstraXt.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesAstra.m_aFields.Count-1;
		}  //DoSelChange

		public void DoSelChangeAc4000(int nIdx)
		{
			selListCtrlAc4000.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesAc4000.m_aFields.Count-1;
		}  //DoSelChange

		public void DoSelChangeSr2000(int nIdx)
		{
			selListCtrlSr2000.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesSr2000.m_aFields.Count-1;
		}  //DoSelChange

		public void DoSelChangeBc4000(int nIdx)
		{
			selListCtrlBc4000.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesBc4000.m_aFields.Count-1;
		}  //DoSelChange

		public void DoSelChangeUni7(int nIdx)
		{
			selListCtrlUni7.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesUni7.m_aFields.Count-1;
		}  //DoSelChange

		public void DoSelChangeWMAI(int nIdx)
		{
			selListCtrlWMAI.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesWMAI.m_aFields.Count-1;
		}  //DoSelChange

		public void DoSelChangeUni9(int nIdx)
		{
			selListCtrlUni9.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesUni9.m_aFields.Count-1;
		}// DoSelChange

		public void DoSelChangeUni8(int nIdx)
		{
			selListCtrlUni8.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesUni8.m_aFields.Count-1;
		}// DoSelChange

		public void DoSelChangeUni10(int nIdx)
		{
			selListCtrlUni10.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesUni10.m_aFields.Count-1;
		}// DoSelChange

		public void DoSelChangeWmMicro(int nIdx)
		{
			selListCtrlWmMicro.buttonDelete.Enabled = nIdx == this.m_PresetKeySettings.m_aKeyTypesWmMicro.m_aFields.Count - 1;
		}// DoSelChange
        #endregion  //Methods concerning the object list
		/// <summary>
		/// Windows Forms timers raise Tick on the UI thread through the message loop. This handler
		/// therefore never runs at the same time as another handler of this form, such as a file
		/// load changing the same settings.
		/// </summary>
		private  void timer1_Tick(object sender, EventArgs e)
		{
			// This runs every 20000 ms while the timer is enabled, so the lock on the preset key
			// setup is renewed about every 20 seconds while the dialog stays open. Nothing is
			// renewed when no client has been assigned.
			if (m_SlpClient != null) m_SlpClient.LockSetupObject(SlpSetupType.SlpSetupType_PresetKeySetup, true);
		}


		/// <summary>
		/// The Closing handler never sets e.Cancel, so the close always goes ahead once it starts.
		/// </summary>
		private void SelectPresetSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.m_bIsClosing){
				return;
			}
			// The flag is set before the timer is switched off, so a second Closing event stops at
			// the guard above.
			this.m_bIsClosing = true;
			// Stopping the timer here means no lock renewal is sent once the dialog has begun
			// closing. The guard above makes repeated Closing events do nothing.
			timer1.Enabled = false;
		}

		/// <summary>
		/// Runs when the form is first shown. It fills all eleven lists and then removes tabs by
		/// build type, so m_PresetKeySettings, and in the lite build m_SlpClient, must be set
		/// before the form is shown.
		/// </summary>
		private void SelectPresetSetup_Load(object sender, System.EventArgs e)
		{
			// The lists are filled before any tabs are removed, so tabs hidden later are still
			// populated.
			this.selListCtrlAc3000.RefreshItems();
			this.selListCtrlAstraXt.RefreshItems();
			this.selListCtrlAc4000.RefreshItems();
			this.selListCtrlSr2000.RefreshItems();
			this.selListCtrlBc4000.RefreshItems();
			this.selListCtrlUni7.RefreshItems();
			this.selListCtrlWMAI.RefreshItems();
			this.selListCtrlUni9.RefreshItems();
			this.selListCtrlUni8.RefreshItems();
			this.selListCtrlUni10.RefreshItems();
			this.selListCtrlWmMicro.RefreshItems();
				
			// The lite build keeps only the tab of the default scale model held in the general
			// setup. If reading that setup fails, an error is shown, all tabs stay, and the Silk
			// check below is skipped.
			if (SlpApp.theApp.m_bIsLiteVersion)
			{
				object objData;
				// Only m_nDefaultScaleModel of the general setup is used below. The result code
				// decides whether any tab is removed at all.
				SlpErrCode r = this.m_SlpClient.GetSetupObject(SlpSetupType.SlpSetupType_General, false, out objData);
				if (r != SlpErrCode.SlpErrCode_Ok)
				{
					ClientUtils.ShowErrorMessage(r);
					return;
				}
				// Each tab is removed unless its model is the default one, so at most one tab
				// remains in this branch.
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel4)
					this.tabControl1.TabPages.Remove(tabPageAc3000);
				// For example, with m_nDefaultScaleModel equal to SlpModel6, every test except the
				// Sr2000 one is true. Ten pages are removed and only the Sr2000 tab remains.
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel0)
					this.tabControl1.TabPages.Remove(tabPageAc4000);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel2)
					this.tabControl1.TabPages.Remove(tabPageAstraXt);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel7)
					this.tabControl1.TabPages.Remove(tabPageBc4000);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel6)
					this.tabControl1.TabPages.Remove(tabPageSr2000);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel9)
					this.tabControl1.TabPages.Remove(tabPageUni7);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel11)
					this.tabControl1.TabPages.Remove(tabPageWMAI);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel12)
					this.tabControl1.TabPages.Remove(tabPageUni9);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel14)
					this.tabControl1.TabPages.Remove(tabPageUni8);
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel15)
					this.tabControl1.TabPages.Remove(tabPageUni10);
				// If the default model matches none of the eleven values tested here, every page
				// is removed and the tab control is left empty.
				if (((SlpGeneralSetup)objData).m_nDefaultScaleModel != SlpScaleModel.SlpModel16)
					this.tabControl1.TabPages.Remove(tabPageWMMICRO);
			}

			// The Silk build removes every tab except Uni-7 and WM-AI.
			if (SlpApp.theApp.m_bIsSilkVersion)
			{
				// Removing a page that the lite branch already took out does nothing, because
				// removing a control that is not in the collection leaves the collection as it is.
				this.tabControl1.TabPages.Remove(tabPageAc3000);
				this.tabControl1.TabPages.Remove(tabPageAc4000);
				this.tabControl1.TabPages.Remove(tabPageAstraXt);
				this.tabControl1.TabPages.Remove(tabPageBc4000);
				this.tabControl1.TabPages.Remove(tabPageSr2000);
				this.tabControl1.TabPages.Remove(tabPageUni9);
				this.tabControl1.TabPages.Remove(tabPageUni8);
				this.tabControl1.TabPages.Remove(tabPageUni10);
				// When both flags are set, a tab survives only if it passes both filters. The lite
				// default tab stays only when it is the Uni7 or WMAI tab.
				this.tabControl1.TabPages.Remove(tabPageWMMICRO);
			}
		}

		/// <summary>
		/// This opens the colour editor with only the SR colours set, and the Uni-7 colours set to
		/// null. The editor changes the shared colour object directly, so OK only marks the
		/// settings as modified.
		/// </summary>
		private void buttonColor_Click(object sender, System.EventArgs e)
		{
			// A new editor is created on each click, so each click opens on the current SR
			// colours.
			EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
			formKeyColor.m_aSrPresetKeyColors = this.m_PresetKeySettings.m_aSrPresetKeyColors;
			// Only the SR and Uni7 slots are assigned here. The WMAI, UNI9, UNI8, UNI10 and
			// WMMICRO slots keep whatever values the new editor starts with.
			formKeyColor.m_aUni7PresetKeyColors = null;
			if (formKeyColor.ShowDialog() == DialogResult.OK)
			{
				// If the editor is cancelled, m_bIsModified keeps its previous value.
				this.m_bIsModified = true;
			}
		}

		/// <summary>
		/// Only the Uni-7 colours are passed in and the SR colours are null. As with the SR button,
		/// the editor changes the shared colour object directly.
		/// </summary>
		private void buttonUni7KeyColor_Click(object sender, System.EventArgs e)
		{
            EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
            formKeyColor.m_aSrPresetKeyColors = null;
            // The Uni7 colours come from m_aUni7PresetKeyColors, the same object that
            // buttonUni7Export_Click writes after the key types.
            formKeyColor.m_aUni7PresetKeyColors = this.m_PresetKeySettings.m_aUni7PresetKeyColors;
            if (formKeyColor.ShowDialog() == DialogResult.OK)
            {
                // The flag is set only on OK. Cancelling leaves it as it was.
                this.m_bIsModified = true;
            }
		}

		/// <summary>
		/// Loading replaces the AC-3000 key types with the contents of the chosen file. Choosing
		/// Cancel or an empty file name does nothing.
		/// </summary>
		private void buttonAC3000Import_Click(object sender, System.EventArgs e)
		{
			// A new dialog is created on each click. RestoreDirectory makes it put the process's
			// current directory back once the dialog closes.
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			// The .sit filter is listed first and is the default choice, and All files lets any
			// file be picked.
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			// A name made only of spaces counts as empty, because it is trimmed before the test.
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					// Only the key-type object is checked for null, since nothing else is read for
					// this model.
					if (this.m_PresetKeySettings.m_aKeyTypesAc3000 != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						// FileMode.Open throws when the file does not exist, and the catch below
						// reports that as a failed load.
						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// The loaded data goes straight into the settings object held by the
						// dialog. It reaches the shared setup only when the caller acts on
						// m_bIsModified.
						this.m_PresetKeySettings.m_aKeyTypesAc3000.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// This is reached only when the read did not throw. A file that fails to
						// load leaves m_bIsModified as it was.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						// Clearing m_bIsInitialized makes RefreshItems rebuild the list from the
						// newly loaded fields instead of keeping the old rows.
						this.selListCtrlAc3000.m_bIsInitialized = false;
						this.selListCtrlAc3000.RefreshItems();
					}
					else
					{
						// This line is reached only when the key-type object is null, and no file
						// is opened.
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					// Any failure is reported together with the exception text. Fields read before
					// the failure may already have been replaced.
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Loading replaces the BC-4000 key types from the chosen file.
		/// </summary>
		private void buttonBC4000Import_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesBc4000 != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// The steps are the same as in the Ac3000 Load, applied to
						// m_aKeyTypesBc4000 and then the Bc4000 list.
						this.m_PresetKeySettings.m_aKeyTypesBc4000.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlBc4000.m_bIsInitialized = false;
						this.selListCtrlBc4000.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Loading SR-2000 reads the key types and then the SR colours from a single file.
		/// </summary>
		private void buttonSR2000Import_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesSr2000 != null || this.m_PresetKeySettings.m_aSrPresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the colours, in the order
						// buttonSR2000Export_Click wrote them.
						this.m_PresetKeySettings.m_aKeyTypesSr2000.SlpSerialize(archive);
						// The colour block is read straight after the key types from the same
						// stream. A file written by a Save that stores key types only, such as the
						// Ac3000 one, has no colour block for this read.
						this.m_PresetKeySettings.m_aSrPresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// One flag covers both the key types and the SR colours that were just
						// replaced.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlSr2000.m_bIsInitialized = false;
						this.selListCtrlSr2000.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Loading replaces the AstraXT key types from the chosen file.
		/// </summary>
		private void buttonAstraXTImport_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesAstra != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// The read fills m_aKeyTypesAstra, the object the AstraXt list is bound
						// to, so the refresh below shows the loaded rows.
						this.m_PresetKeySettings.m_aKeyTypesAstra.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlAstraXt.m_bIsInitialized = false;
						this.selListCtrlAstraXt.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Loading replaces the AC-4000 key types from the chosen file.
		/// </summary>
		private void buttonAC4000Import_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesAc4000 != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// Only the Ac4000 key types change here, and only the Ac4000 list is
						// rebuilt afterwards.
						this.m_PresetKeySettings.m_aKeyTypesAc4000.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlAc4000.m_bIsInitialized = false;
						this.selListCtrlAc4000.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Saving writes only the AC-3000 key types. This model has no colour block, so its file
		/// holds less than the files of models that have colours.
		/// </summary>
		private void buttonAc3000Export_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			// Cancel or a blank name skips the save entirely, and no existing file is touched.
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					// OpenOrCreate does not truncate an existing file. Deleting the file first stops
					// bytes from a longer earlier file from being left behind after the new data.
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					// This test runs after any old file with the chosen name has already been
					// deleted.
					if (this.m_PresetKeySettings.m_aKeyTypesAc3000 != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						// SlpSerialize is called on a writer-backed archive here to save, and on a
						// reader-backed archive on Load. A file must therefore be loaded by the
						// Load handler of the same model.
						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// Save never sets m_bIsModified, because writing a file does not change
						// the settings.
						this.m_PresetKeySettings.m_aKeyTypesAc3000.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// The success message appears only after Close, once the archive has
						// finished.
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Saving writes only the AstraXT key types.
		/// </summary>
		private void buttonAstraXTExport_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesAstra != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// Only m_aKeyTypesAstra is written, which is what
						// buttonAstraXTImport_Click reads back.
						this.m_PresetKeySettings.m_aKeyTypesAstra.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Saving writes only the AC-4000 key types.
		/// </summary>
		private void buttonAc4000Export_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesAc4000 != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// Only the Ac4000 key types are written, which is the counterpart of
						// buttonAC4000Import_Click.
						this.m_PresetKeySettings.m_aKeyTypesAc4000.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						DialogResult r = MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						DialogResult r = MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Saving writes only the BC-4000 key types.
		/// </summary>
		private void buttonBc4000Export_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesBc4000 != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// Only the Bc4000 key types are written, which is the counterpart of
						// buttonBC4000Import_Click.
						this.m_PresetKeySettings.m_aKeyTypesBc4000.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Saving SR-2000 writes the key types and then the SR colours into a single file.
		/// </summary>
		private void buttonSR2000Export_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesSr2000 != null || this.m_PresetKeySettings.m_aSrPresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written before the colours. The matching Load handler
						// reads them in the same order, so the order must not change on either
						// side.
						this.m_PresetKeySettings.m_aKeyTypesSr2000.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aSrPresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// As with the other Save handlers, m_bIsModified is left unchanged here.
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Saving Uni-7 writes the key types and then the Uni-7 colours.
		/// </summary>
		private void buttonUni7Export_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesUni7 != null || this.m_PresetKeySettings.m_aUni7PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written first, then the Uni-7 colours.
						// buttonUni7Import_Click reads them back in exactly this order.
						this.m_PresetKeySettings.m_aKeyTypesUni7.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni7PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// The Uni7 file holds two blocks, so it can only be read back by a Load
						// that expects the same two blocks in the same order.
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Loading Uni-7 replaces both the key types and the Uni-7 colours.
		/// </summary>
		private void buttonUni7Import_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesUni7 != null || this.m_PresetKeySettings.m_aUni7PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the Uni-7 colours, in the order
						// buttonUni7Export_Click wrote them.
						this.m_PresetKeySettings.m_aKeyTypesUni7.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni7PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// Both the Uni7 key types and the Uni7 colours have changed by this point,
						// and one flag covers both.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlUni7.m_bIsInitialized = false;
						this.selListCtrlUni7.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// This is the Save handler for the WM-AI tab. It writes the key types and then the WM-AI
		/// colours.
		/// </summary>
		private void buttonEx2_Click(object sender, System.EventArgs e)
		{
			// The flow is the same as in the other Save handlers, applied to m_aKeyTypesWMAI and
			// m_aWMAIPresetKeyColors.
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesWMAI != null || this.m_PresetKeySettings.m_aWMAIPresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written first, then the WM-AI colours.
						// buttonWMAILoad_Click reads them back in this order.
						this.m_PresetKeySettings.m_aKeyTypesWMAI.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aWMAIPresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Every colour slot except WM-AI is set to null, so the editor sees only the WM-AI
		/// colours. OK marks the settings as modified.
		/// </summary>
		private void buttonWMAIColor_Click(object sender, System.EventArgs e)
		{
			EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
			// Unlike buttonColor_Click and buttonUni7KeyColor_Click, this handler assigns all
			// seven colour slots, so no slot keeps the editor's starting value.
			formKeyColor.m_aSrPresetKeyColors = null;
			formKeyColor.m_aUni7PresetKeyColors = null;
			formKeyColor.m_aUNI9PresetKeyColors = null;
			formKeyColor.m_aUNI8PresetKeyColors = null;
			formKeyColor.m_aUNI10PresetKeyColors = null;
			formKeyColor.m_aWMAIPresetKeyColors = this.m_PresetKeySettings.m_aWMAIPresetKeyColors;
			formKeyColor.m_aWMMICROPresetKeyColors = null;
			// Only OK marks the settings as modified.
			if (formKeyColor.ShowDialog() == DialogResult.OK)
			{
				this.m_bIsModified = true;
			}
		}

		/// <summary>
		/// Loading WM-AI replaces both the key types and the WM-AI colours.
		/// </summary>
		private void buttonWMAILoad_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesWMAI != null || this.m_PresetKeySettings.m_aWMAIPresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the WM-AI colours, in the order
						// buttonEx2_Click wrote them.
						this.m_PresetKeySettings.m_aKeyTypesWMAI.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aWMAIPresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// Set only after both blocks were read without an exception.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlWMAI.m_bIsInitialized = false;
						this.selListCtrlWMAI.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Only the UNI-9 colours are passed in and every other slot is null.
		/// </summary>
		private void buttonUni9Color_Click(object sender, System.EventArgs e)
		{
			EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
			formKeyColor.m_aSrPresetKeyColors = null;
			formKeyColor.m_aUni7PresetKeyColors = null;
			formKeyColor.m_aWMAIPresetKeyColors = null;
			// The settings member m_aUni9PresetKeyColors goes into the editor slot spelled
			// m_aUNI9PresetKeyColors.
			formKeyColor.m_aUNI9PresetKeyColors = this.m_PresetKeySettings.m_aUni9PresetKeyColors;
			formKeyColor.m_aUNI8PresetKeyColors = null;
			formKeyColor.m_aUNI10PresetKeyColors = null;
			formKeyColor.m_aWMMICROPresetKeyColors = null;
			if (formKeyColor.ShowDialog() == DialogResult.OK)
			{
				this.m_bIsModified = true;
			}
		}

		/// <summary>
		/// Writes the Uni9 key types and then the Uni9 colours to one file. Cancel or a blank name
		/// writes nothing, and m_bIsModified is never touched.
		/// </summary>
		private void buttonUni9Save_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesUni9 != null || this.m_PresetKeySettings.m_aUni9PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written first, then the UNI-9 colours.
						// buttonUni9Load_Click reads them in this order.
						this.m_PresetKeySettings.m_aKeyTypesUni9.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni9PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Reads a file written by buttonUni9Save_Click back into the Uni9 key types and colours,
		/// then rebuilds only the Uni9 list.
		/// </summary>
		private void buttonUni9Load_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesUni9 != null || this.m_PresetKeySettings.m_aUni9PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the UNI-9 colours, in the order used
						// by the Save handler.
						this.m_PresetKeySettings.m_aKeyTypesUni9.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni9PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// Set only after both Uni9 blocks were read without an exception.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlUni9.m_bIsInitialized = false;
						this.selListCtrlUni9.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Only the UNI-8 colours are passed in and every other slot is null.
		/// </summary>
		private void buttonUni8Color_Click(object sender, System.EventArgs e)
		{
			EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
			formKeyColor.m_aSrPresetKeyColors = null;
			formKeyColor.m_aUni7PresetKeyColors = null;
			formKeyColor.m_aWMAIPresetKeyColors = null;
			formKeyColor.m_aUNI9PresetKeyColors = null;
			// The settings member m_aUni8PresetKeyColors goes into the editor slot spelled
			// m_aUNI8PresetKeyColors.
			formKeyColor.m_aUNI8PresetKeyColors = this.m_PresetKeySettings.m_aUni8PresetKeyColors;
			formKeyColor.m_aUNI10PresetKeyColors = null;
			formKeyColor.m_aWMMICROPresetKeyColors = null;
			if (formKeyColor.ShowDialog() == DialogResult.OK)
			{
				this.m_bIsModified = true;
			}
		}

		/// <summary>
		/// Writes the Uni8 key types and then the Uni8 colours to one file. An existing file of the
		/// same name is deleted first.
		/// </summary>
		private void buttonUni8Save_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesUni8 != null || this.m_PresetKeySettings.m_aUni8PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written first, then the UNI-8 colours.
						// buttonUni8Load_Click reads them in this order.
						this.m_PresetKeySettings.m_aKeyTypesUni8.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni8PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Reads a file written by buttonUni8Save_Click into the Uni8 key types and colours, then
		/// rebuilds only the Uni8 list.
		/// </summary>
		private void buttonUni8Load_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesUni8 != null || this.m_PresetKeySettings.m_aUni8PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the UNI-8 colours, in the order used
						// by the Save handler.
						this.m_PresetKeySettings.m_aKeyTypesUni8.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni8PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// Set only after both Uni8 blocks were read without an exception.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlUni8.m_bIsInitialized = false;
						this.selListCtrlUni8.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Only the UNI-10 colours are passed in and every other slot is null.
		/// </summary>
		private void buttonUni10Color_Click(object sender, System.EventArgs e)
		{
			EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
			formKeyColor.m_aSrPresetKeyColors = null;
			formKeyColor.m_aUni7PresetKeyColors = null;
			formKeyColor.m_aWMAIPresetKeyColors = null;
			formKeyColor.m_aUNI9PresetKeyColors = null;
			formKeyColor.m_aUNI8PresetKeyColors = null;
			// The settings member m_aUni10PresetKeyColors goes into the editor slot spelled
			// m_aUNI10PresetKeyColors.
			formKeyColor.m_aUNI10PresetKeyColors = this.m_PresetKeySettings.m_aUni10PresetKeyColors;
			formKeyColor.m_aWMMICROPresetKeyColors = null;
			if (formKeyColor.ShowDialog() == DialogResult.OK)
			{
				this.m_bIsModified = true;
			}
		}

		/// <summary>
		/// Writes the Uni10 key types and then the Uni10 colours to one file. An existing file of
		/// the same name is deleted first.
		/// </summary>
		private void buttonUni10Save_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesUni10 != null || this.m_PresetKeySettings.m_aUni10PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written first, then the UNI-10 colours.
						// buttonUni10Load_Click reads them in this order.
						this.m_PresetKeySettings.m_aKeyTypesUni10.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni10PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Reads a file written by buttonUni10Save_Click into the Uni10 key types and colours, then
		/// rebuilds only the Uni10 list.
		/// </summary>
		private void buttonUni10Load_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesUni10 != null || this.m_PresetKeySettings.m_aUni10PresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the UNI-10 colours, in the order used
						// by the Save handler.
						this.m_PresetKeySettings.m_aKeyTypesUni10.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aUni10PresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// Set only after both Uni10 blocks were read without an exception.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlUni10.m_bIsInitialized = false;
						this.selListCtrlUni10.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Only the WM-MICRO colours are passed in and every other slot is null.
		/// </summary>
		private void buttonWmMicroColor_Click(object sender, EventArgs e)
		{
			EditPresetKeyColor formKeyColor = new EditPresetKeyColor();
			formKeyColor.m_aSrPresetKeyColors = null;
			formKeyColor.m_aUni7PresetKeyColors = null;
			formKeyColor.m_aWMAIPresetKeyColors = null;
			formKeyColor.m_aUNI9PresetKeyColors = null;
			formKeyColor.m_aUNI8PresetKeyColors = null;
			formKeyColor.m_aUNI10PresetKeyColors = null;
			// The settings member m_aWmMicroPresetKeyColors goes into the editor slot spelled
			// m_aWMMICROPresetKeyColors.
			formKeyColor.m_aWMMICROPresetKeyColors = this.m_PresetKeySettings.m_aWmMicroPresetKeyColors;
			if (formKeyColor.ShowDialog() == DialogResult.OK)
			{
				this.m_bIsModified = true;
			}
		}

		/// <summary>
		/// Writes the WmMicro key types and then the WmMicro colours to one file. An existing file
		/// of the same name is deleted first.
		/// </summary>
		private void buttonWmMicroSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (File.Exists(dialog.FileName))
					{
						File.Delete(dialog.FileName);
					}
					if (this.m_PresetKeySettings.m_aKeyTypesWmMicro != null || this.m_PresetKeySettings.m_aWmMicroPresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryWriter(new FileStream(dialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write)));
						// The key types are written first, then the WM-MICRO colours.
						// buttonWmMicroLoad_Click reads them in this order.
						this.m_PresetKeySettings.m_aKeyTypesWmMicro.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aWmMicroPresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}

		/// <summary>
		/// Reads a file written by buttonWmMicroSave_Click into the WmMicro key types and colours,
		/// then rebuilds only the WmMicro list.
		/// </summary>
		private void buttonWmMicroLoad_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.RestoreDirectory = true;
			dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
			if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName.Trim() != "")
			{
				try
				{
					if (this.m_PresetKeySettings.m_aKeyTypesWmMicro != null || this.m_PresetKeySettings.m_aWmMicroPresetKeyColors != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						SlpArchive archive = new SlpArchive(new BinaryReader(new FileStream(dialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)));
						// This reads the key types and then the WM-MICRO colours, in the order
						// used by the Save handler.
						this.m_PresetKeySettings.m_aKeyTypesWmMicro.SlpSerialize(archive);
						this.m_PresetKeySettings.m_aWmMicroPresetKeyColors.SlpSerialize(archive);
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						archive.Close();
						// Set only after both WmMicro blocks were read without an exception.
						this.m_bIsModified = true;
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						this.selListCtrlWmMicro.m_bIsInitialized = false;
						this.selListCtrlWmMicro.RefreshItems();
					}
					else
					{
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
				}
			}
		}
}
}

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools.Indicator;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The client program's main window: an MDI parent whose menu reaches the program's screens.
	/// Screens made to live inside it (the PLU list, the preset assignment lists, the range
	/// delete, the database utilities, the indicator lists and editors) are shown as child forms,
	/// one after another: a child that opens the next one through ShowNextForm is hidden until
	/// that one closes (ReturnForm), and choosing another menu entry closes them all first. The
	/// other screens are dialogs shown over it. The status bar shows the user, the database and
	/// the scales' alarm state.
	/// </summary>
	public class SlpMainForm : FormEx, IParentForm
	{
		/// <summary>The client, set before the window is shown</summary>
		public SlpClient m_SlpClient;

		/// <summary>The child forms shown, the current one last</summary>
		private readonly ArrayList m_aChildForms = new ArrayList();
		/// <summary>True while the window closes its child forms to change the screen</summary>
		private bool m_bMenuChanging = false;

		private MainMenu mainMenu;
		private StatusBar statusBar;
		private StatusBarPanel panelUser;
		private StatusBarPanel panelDb;
		private StatusBarPanel panelAlarm;

		public SlpMainForm()
		{
			InitializeComponent();
		}

		#region Layout
		private void InitializeComponent()
		{
			this.mainMenu = new MainMenu();
			this.statusBar = new StatusBar();
			this.panelUser = new StatusBarPanel();
			this.panelDb = new StatusBarPanel();
			this.panelAlarm = new StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.panelUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelAlarm)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Name = "statusBar";
			this.statusBar.ShowPanels = true;
			this.statusBar.Panels.AddRange(new StatusBarPanel[] { this.panelUser, this.panelDb, this.panelAlarm });
			this.statusBar.Dock = DockStyle.Bottom;
			this.panelUser.AutoSize = StatusBarPanelAutoSize.Contents;
			this.panelDb.AutoSize = StatusBarPanelAutoSize.Spring;
			this.panelAlarm.AutoSize = StatusBarPanelAutoSize.Contents;
			// 
			// SlpMainForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(1024, 740);
			this.Controls.Add(this.statusBar);
			this.Font = new Font("Microsoft Sans Serif", 9F);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.Name = "SlpMainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SLP";
			this.Load += new EventHandler(this.SlpMainForm_Load);
			this.FormClosing += new FormClosingEventHandler(this.SlpMainForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.panelUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelAlarm)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>A menu with its entries.</summary>
		private static MenuItemEx SubMenu(string sText, params MenuItem[] aItems)
		{
			MenuItemEx menu = new MenuItemEx();
			menu.Text = ResourceManage.GetString(sText);
			foreach (MenuItem item in aItems)
			{
				if (item != null)
				{
					menu.MenuItems.Add(item);
				}
			}
			return menu;
		}

		/// <summary>A menu entry; its text is looked up as it is given.</summary>
		private static MenuItemEx Item(string sText, EventHandler onClick)
		{
			return ItemNamed(ResourceManage.GetString(sText), onClick);
		}

		/// <summary>A menu entry with a text already looked up.</summary>
		private static MenuItemEx ItemNamed(string sText, EventHandler onClick)
		{
			MenuItemEx item = new MenuItemEx();
			item.Text = sText;
			item.Click += delegate(object sender, EventArgs e)
			{
				RunMenuEntry(onClick, sender, e);
			};
			return item;
		}

		/// <summary>
		/// Runs a menu entry's handler; a failure is logged and told instead of ending the program.
		/// </summary>
		private static void RunMenuEntry(EventHandler onClick, object sender, EventArgs e)
		{
			try
			{
				onClick(sender, e);
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECT, ex.Message);
			}
		}

		/// <summary>An entry running an import job (which tells its errors) with a progress display.</summary>
		private static MenuItemEx ImportItem(string sText, Func<ImportProgressShow, SlpErrCode> import)
		{
			return Item(sText, delegate
			{
				using (ImportProgressShow progress = new ImportProgressShow())
				{
					import(progress);
				}
			});
		}

		/// <summary>A separator line.</summary>
		private static MenuItemEx Separator()
		{
			MenuItemEx item = new MenuItemEx();
			item.Text = "-";
			return item;
		}

		/// <summary>
		/// An entry of a data table, named after the table; it is enabled when the edition has
		/// the table and the user may view it.
		/// </summary>
		private MenuItemEx TableItem(SlpDataTableId nTableId, EventHandler onClick)
		{
			return TableItem(SlpUtils.GetSlpDataTableName(nTableId), nTableId, onClick);
		}

		/// <summary>An entry of a data table with a text of its own (looked up as given).</summary>
		private MenuItemEx TableItem(string sText, SlpDataTableId nTableId, EventHandler onClick)
		{
			MenuItemEx item = Item(sText, onClick);
			item.Operation = nTableId;
			item.Enabled = ClientUtils.IsAvailableDataTable(nTableId) && ClientUtils.GetSelectionListMode(nTableId) != -1;
			return item;
		}

		/// <summary>The table id an entry stands for.</summary>
		private static SlpDataTableId TableOf(object sender)
		{
			return (SlpDataTableId)((MenuItemEx)sender).Operation;
		}

		/// <summary>
		/// Builds the menus: File, Data, Presets, Scales, Reports and Indicator.
		/// </summary>
		private void BuildMenu()
		{
			this.mainMenu.MenuItems.Clear();

			// The message tables, each listed through SelectRecNoFromTable.
			MenuItemEx menuMessages = SubMenu("&Messages");
			for (int nId = (int)SlpDataTableId.SQL_TABLE_002; nId <= (int)SlpDataTableId.SQL_TABLE_027; nId++)
			{
				SlpDataTableId nTableId = (SlpDataTableId)nId;
				if (Enum.IsDefined(typeof(SlpDataTableId), nTableId) && MsgTextTable.IsMsgTable(nTableId)
					&& ResourceManage.GetString("DataTable" + nId.ToString()) != "DataTable" + nId.ToString())
				{
					menuMessages.MenuItems.Add(TableItem(nTableId, new EventHandler(menuTable_Click)));
				}
			}

			// The record lists the table switch of SelectRecNoFromTable opens.
			MenuItemEx menuTables = SubMenu("&Tables");
			foreach (SlpDataTableId nTableId in new SlpDataTableId[] {
				SlpDataTableId.SQL_TABLE_101, SlpDataTableId.SQL_TABLE_106, SlpDataTableId.SQL_TABLE_107,
				SlpDataTableId.SQL_TABLE_108, SlpDataTableId.SQL_TABLE_104, SlpDataTableId.SQL_TABLE_109,
				SlpDataTableId.SQL_TABLE_103, SlpDataTableId.SQL_TABLE_102, SlpDataTableId.SQL_TABLE_149,
				SlpDataTableId.SQL_TABLE_111, SlpDataTableId.SQL_TABLE_124, SlpDataTableId.SQL_TABLE_129,
				SlpDataTableId.SQL_TABLE_132, SlpDataTableId.SQL_TABLE_136, SlpDataTableId.SQL_TABLE_134,
				SlpDataTableId.SQL_TABLE_131, SlpDataTableId.SQL_TABLE_130, SlpDataTableId.SQL_TABLE_127,
				SlpDataTableId.SQL_TABLE_126, SlpDataTableId.SQL_TABLE_143, SlpDataTableId.SQL_TABLE_147,
				SlpDataTableId.SQL_TABLE_170 })
			{
				menuTables.MenuItems.Add(TableItem(nTableId, new EventHandler(menuTable_Click)));
			}
			menuTables.MenuItems.Add(TableItem(SlpDataTableId.SQL_TABLE_135, new EventHandler(menuTraceability_Click)));

			// The image lists.
			MenuItemEx menuImages = SubMenu("&Images",
				TableItem(SlpDataTableId.SQL_TABLE_114, new EventHandler(menuImage_Click)),
				TableItem(SlpDataTableId.SQL_TABLE_123, new EventHandler(menuImage_Click)),
				TableItem(SlpDataTableId.SQL_TABLE_148, new EventHandler(menuImageNet4_Click)),
				TableItem(SlpDataTableId.SQL_TABLE_174, new EventHandler(menuImageUni8_Click)),
				TableItem(SlpDataTableId.SQL_TABLE_175, new EventHandler(menuImageUni10_Click)));

			MenuItemEx menuPlu = TableItem("&PLU", SlpDataTableId.PLUS, new EventHandler(menuPlu_Click));

			// The host import of each format the client has.
			MenuItemEx menuHostImport = SubMenu("&Host Import",
				ImportItem("FS Auckland", p => ClientUtils.DoHostImportFsAuck(m_SlpClient, out _, p)),
				ImportItem("FS SI", p => ClientUtils.DoHostImportFsSi(m_SlpClient)),
				ImportItem("GalveNex", p => ClientUtils.DoHostImportGalveNex(m_SlpClient, out _, p)),
				ImportItem("Jalvavia", p => ClientUtils.DoHostImportJalvavia(m_SlpClient, out _, p)),
				ImportItem("Carrefour Asia Gold", p => ClientUtils.DoHostImportGold(m_SlpClient, out _, p)),
				ImportItem("Carrefour Asia Gold Ingredients", p => ClientUtils.DoHostImportIngred(m_SlpClient, p)),
				ImportItem("Argentina JMBD", p => ClientUtils.DoHostImportArJmbd(m_SlpClient, out _, p)),
				ImportItem("Argentina CRRF", p => ClientUtils.DoHostImportArCrrf(m_SlpClient, out _, p)),
				ImportItem("Finland Scale DTA", p => ClientUtils.DoHostImportFinScaleDta(m_SlpClient, out _, p)),
				ImportItem("Latvia Scale DTA", p => ClientUtils.DoHostImportFinScaleDtaLatvia(m_SlpClient, out _, p)),
				ImportItem("Alta Rel", p => ClientUtils.DoHostImportAltaRel(m_SlpClient, out _, p)),
				ImportItem("Surefire", p => ClientUtils.DoHostImportSurefire(m_SlpClient, out _, p)),
				ImportItem("WorldSmart", p => ClientUtils.DoHostImportWorldSmart(m_SlpClient, out _, p)),
				ImportItem("Taiwan Torvelix", p => ClientUtils.DoHostImportTwTorvelix(m_SlpClient, out _, p)),
				ImportItem("AEON Vietnam", p => ClientUtils.DoHostImportAeonVietnam(m_SlpClient, out _, p)));

			this.mainMenu.MenuItems.Add(SubMenu("&File",
				Item("&Select Database", new EventHandler(menuSelectDb_Click)),
				Item("Setup &Utility", new EventHandler(menuSetupUtility_Click)),
				Item("&Database Utilities", new EventHandler(menuDbUtilities_Click)),
				Item("&Currency Conversion", new EventHandler(menuCurrencyConvert_Click)),
				Separator(),
				Item("E&xit", new EventHandler(menuExit_Click))));

			this.mainMenu.MenuItems.Add(SubMenu("&Data",
				menuPlu,
				menuMessages,
				menuTables,
				menuImages,
				Separator(),
				Item("&Allergen Settings", new EventHandler(menuAllergen_Click)),
				TableItem("&Rank Master", SlpDataTableId.RankMaster, new EventHandler(menuRankMaster_Click)),
				TableItem("Receipt &Descriptions", SlpDataTableId.ReceiptDescriptions, new EventHandler(menuReceiptDescriptions_Click)),
				TableItem("&Label Specifications", SlpDataTableId.SLP_TBLID_LABELSPEC, new EventHandler(menuLabelSpec_Click)),
				Item("&Promotion Message", new EventHandler(menuPromoMsg_Click)),
				Separator(),
				ImportItem("Text &Import", p => ClientUtils.DoTextImport(m_SlpClient, p)),
				Item("Text E&xport", new EventHandler(menuTextExport_Click)),
				menuHostImport));

			this.mainMenu.MenuItems.Add(SubMenu("&Presets",
				Item("&Index Presets", new EventHandler(menuIndexPresets_Click)),
				Item("&Category Presets", new EventHandler(menuCategoryPresets_Click)),
				Item("&Memo Presets", new EventHandler(menuMemoPresets_Click)),
				Item("&SR Presets", new EventHandler(menuSrPresets_Click)),
				Item("UNI-&3 Presets", new EventHandler(menuUni3Presets_Click)),
				Item("UNI-&7 Presets", new EventHandler(menuUni7Presets_Click)),
				Item("&WM-AI Memo Presets", new EventHandler(menuWmaiMemoPresets_Click)),
				Item("&NET Preset Keyboard", new EventHandler(menuNet4Preset_Click))));

			this.mainMenu.MenuItems.Add(SubMenu("&Scales",
				Item("&Send and Receive", new EventHandler(menuSendReceive_Click)),
				Item("Receive Setup &Data", new EventHandler(menuReceiveSetupData_Click)),
				Item("&FTP Send to SR-2000", new EventHandler(menuFtpSr2000_Click)),
				Item("FTP Send to &UNI-7", new EventHandler(menuFtpUni7_Click)),
				Item("&Compare Scales", new EventHandler(menuCompare_Click)),
				Item("&Error Log", new EventHandler(menuErrorLog_Click)),
				Item("Delete &Range", new EventHandler(menuDeleteRange_Click)),
				Item("&Adjust Production Data", new EventHandler(menuAdjustProdData_Click)),
				Separator(),
				Item("WM-&Micro Trays", new EventHandler(menuWmMicroTrays_Click)),
				Item("WM-&Nano Tray", new EventHandler(menuWmNanoTray_Click)),
				Item("WM-A&I Tray", new EventHandler(menuWmaiTray_Click)),
				Item("WM &Tray", new EventHandler(menuWmTray_Click))));

			MenuItemEx menuReports = Item("&Report Centre", new EventHandler(menuReports_Click));
			menuReports.Enabled = ClientUtils.IsAvailableOperation(SlpOperationId.REPORTS);
			this.mainMenu.MenuItems.Add(SubMenu("&Reports", menuReports));

			// The indicator's reference tables, each listed by SelectTableIzMsg.
			MenuItemEx menuIzTables = SubMenu("&Reference Tables");
			foreach (SlpIzTableId nIzId in Enum.GetValues(typeof(SlpIzTableId)))
			{
				menuIzTables.MenuItems.Add(TableItem(IzDataTableId(nIzId), new EventHandler(menuIzTable_Click)));
			}
			this.mainMenu.MenuItems.Add(SubMenu("&Indicator",
				Item("&Items", new EventHandler(menuIzItems_Click)),
				TableItem("&Operators", SlpDataTableId.IzOperators, new EventHandler(menuIzOperators_Click)),
				menuIzTables,
				Item("Re&ports", new EventHandler(menuIzReports_Click)),
				TableItem("&Tares", SlpDataTableId.TARE, new EventHandler(menuIzTare_Click)),
				Item("I&nstructions", new EventHandler(menuIzInstruction_Click)),
				TableItem("Instruction &Data", SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, new EventHandler(menuIzInstructionData_Click))));
		}
		#endregion

		#region Window
		private void SlpMainForm_Load(object sender, EventArgs e)
		{
			if (ClientUtils.m_AppIcon != null)
			{
				this.Icon = ClientUtils.m_AppIcon;
			}
			BuildMenu();
			RefreshStatus();
			CheckAlarmStatus();
		}

		/// <summary>Shows the program, user and database in the caption and status bar.</summary>
		private void RefreshStatus()
		{
			this.Text = theApp.sSoftName + " - " + m_SlpClient.m_sUserName;
			this.panelUser.Text = ResourceManage.GetString("User") + ": " + m_SlpClient.m_sUserName;
			this.panelDb.Text = ResourceManage.GetString("Database") + ": " + m_SlpClient.GetDBName;
		}

		/// <summary>
		/// Leaving the program closes the child forms first; one that holds on stops the close.
		/// </summary>
		private void SlpMainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!CloseChildForms())
			{
				e.Cancel = true;
			}
		}

		private void menuExit_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region IParentForm
		/// <summary>The child form shown now, null when none.</summary>
		private Form CurrentForm
		{
			get { return (m_aChildForms.Count > 0) ? (Form)m_aChildForms[m_aChildForms.Count - 1] : null; }
		}

		/// <summary>The child form below the current one, the one ReturnForm goes back to.</summary>
		public Form PreviousForm
		{
			get { return (m_aChildForms.Count > 1) ? (Form)m_aChildForms[m_aChildForms.Count - 2] : null; }
		}

		/// <summary>
		/// Shows a form as the next child form, filling the window; the current one is hidden
		/// until the new one closes.
		/// </summary>
		public void ShowNextForm(Form form)
		{
			if (form == null || m_aChildForms.Contains(form))
			{
				return;
			}
			Form current = CurrentForm;
			form.MdiParent = this;
			form.FormClosed += new FormClosedEventHandler(this.ChildForm_FormClosed);
			m_aChildForms.Add(form);
			form.WindowState = FormWindowState.Maximized;
			form.Show();
			if (current != null)
			{
				current.Hide();
			}
			form.Activate();
		}

		/// <summary>Closes the current child form; the previous one is shown again.</summary>
		public void ReturnForm()
		{
			Form current = CurrentForm;
			if (current != null)
			{
				current.Close();
			}
		}

		/// <summary>
		/// A child form closed: it leaves the list and, when it was the current one, the form
		/// before it comes back (not while the menu closes them all).
		/// </summary>
		private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			int nIdx = m_aChildForms.IndexOf(sender);
			if (nIdx < 0)
			{
				return;
			}
			bool bWasCurrent = (nIdx == m_aChildForms.Count - 1);
			m_aChildForms.RemoveAt(nIdx);
			Form current = CurrentForm;
			if (bWasCurrent && current != null && !m_bMenuChanging && !current.IsDisposed)
			{
				current.Show();
				current.Activate();
			}
		}

		/// <summary>
		/// Closes every child form, the current one first, so another screen can be shown.
		/// </summary>
		/// <returns>False when a form would not close (it keeps changes the user did not leave)</returns>
		private bool CloseChildForms()
		{
			m_bMenuChanging = true;
			try
			{
				while (m_aChildForms.Count > 0)
				{
					Form form = CurrentForm;
					form.Close();
					if (m_aChildForms.Contains(form))
					{
						// Still open and shown: it kept its changes and stays.
						if (!form.IsDisposed && form.Visible)
						{
							return false;
						}
						// A form that was never shown raises no closing events.
						m_aChildForms.Remove(form);
						form.Dispose();
					}
				}
			}
			finally
			{
				m_bMenuChanging = false;
			}
			return true;
		}

		/// <summary>True while the window closes its child forms to change the screen.</summary>
		public bool IsMenuChnaging()
		{
			return m_bMenuChanging;
		}

		/// <summary>
		/// Reads the scales' states again and shows in the status bar how many report an alarm.
		/// </summary>
		public void CheckAlarmStatus()
		{
			SlpArrayList aStatus;
			if (m_SlpClient == null || m_SlpClient.GetScaleStatusList(out aStatus) != SlpErrCode.ERR_NONE)
			{
				this.panelAlarm.Text = string.Empty;
				return;
			}
			int nAlarms = 0;
			foreach (SlpScaleSts sts in aStatus)
			{
				if (sts.m_bIsEnabled && sts.m_bHasAlarm)
				{
					nAlarms++;
				}
			}
			this.panelAlarm.Text = (nAlarms == 0)
				? ResourceManage.GetString("No scale alarms")
				: string.Format(ResourceManage.GetString("Scale alarms: {0}"), nAlarms);
		}

		/// <summary>
		/// Lets the user choose a record of an indicator reference table (SelectTableIzMsg).
		/// </summary>
		/// <returns>True when a record was chosen; nValue is its number, otherwise nInitValue</returns>
		public bool ShowRefDialog(SlpClient slpClient, SlpIzTableId nTableId, int nInitValue, out int nValue)
		{
			nValue = nInitValue;
			using (SelectTableIzMsg dlg = new SelectTableIzMsg())
			{
				dlg.m_SlpClient = slpClient;
				dlg.m_table = slpClient.GetTable(IzDataTableId(nTableId));
				DataTable dataTable;
				SlpErrCode nErr = dlg.m_table.Get(out dataTable);
				if (nErr != SlpErrCode.ERR_NONE)
				{
					ClientUtils.ShowErrorMessage(nErr);
					return false;
				}
				dlg.m_dataTable = dataTable;
				dlg.m_nInitValue = nInitValue;
				dlg.m_nSelectMode = SelectionListMode.Select;
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				nValue = (int)dlg.GetSelectedRecNo();
			}
			return true;
		}

		/// <summary>The data table of an indicator reference table (they share their names).</summary>
		private static SlpDataTableId IzDataTableId(SlpIzTableId nTableId)
		{
			return (SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), nTableId.ToString());
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Shows a screen as the only child form, closing the ones shown before; nothing when
		/// there is no screen (its table could not be read).
		/// </summary>
		private void OpenScreen(Form form)
		{
			if (form == null)
			{
				return;
			}
			if (!CloseChildForms())
			{
				form.Dispose();
				return;
			}
			ShowNextForm(form);
		}

		/// <summary>A table with its stored rows; null (the error told) when they can't be read.</summary>
		private SlpDbTable GetTableData(SlpDataTableId nTableId, out DataTable dataTable)
		{
			SlpDbTable table = m_SlpClient.GetTable(nTableId);
			SlpErrCode nErr = table.Get(out dataTable);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return null;
			}
			return table;
		}

		/// <summary>
		/// A new form (made by create) on a table and its stored rows, given its fields by setUp;
		/// null (the error told) when the rows can't be read.
		/// </summary>
		private T NewTableForm<T>(SlpDataTableId nTableId, Func<T> create, Action<T, SlpDbTable, DataTable> setUp)
			where T : Form
		{
			DataTable dataTable;
			SlpDbTable table = GetTableData(nTableId, out dataTable);
			if (table == null)
			{
				return null;
			}
			T form = create();
			setUp(form, table, dataTable);
			return form;
		}

		/// <summary>Shows a dialog over the window, given its fields by setUp, and disposes of it.</summary>
		private DialogResult ShowDialogOf<T>(T dlg, Action<T> setUp) where T : Form
		{
			using (dlg)
			{
				setUp(dlg);
				return dlg.ShowDialog(this);
			}
		}

		/// <summary>The preset key settings (read only).</summary>
		private SlpPresetKeySetup GetPresetKeySettings()
		{
			object obj;
			if (m_SlpClient.GetSetupObject(SlpSetupType.PresetKeySetup, false, out obj) != SlpErrCode.ERR_NONE)
			{
				return null;
			}
			return obj as SlpPresetKeySetup;
		}

		/// <summary>
		/// Chooses one scale of a model (the choice is asked when there are several); -1 when
		/// the database has none or the choice was cancelled.
		/// </summary>
		private int ChooseScale(SlpScaleModel nModel)
		{
			ArrayList aScales = ClientUtils.SelectScales(m_SlpClient, nModel, false);
			if (aScales == null || aScales.Count == 0)
			{
				ShowIfNoScaleOf(nModel);
				return -1;
			}
			return Convert.ToInt32(aScales[0]);
		}

		/// <summary>
		/// Tells that no scale of a model is assigned to the database when there is none enabled
		/// (as ClientUtils.SelectScales counts them); its null also stands for a cancelled choice,
		/// which ends quietly.
		/// </summary>
		private void ShowIfNoScaleOf(SlpScaleModel nModel)
		{
			SlpArrayList aStatus;
			if (m_SlpClient.GetScaleStatusList(out aStatus) == SlpErrCode.ERR_NONE)
			{
				foreach (SlpScaleSts sts in aStatus)
				{
					if (sts.m_nModel == nModel && sts.m_bIsEnabled)
					{
						return;
					}
				}
			}
			MessageBox.Show(ResourceManage.GetString("No scale of this model is assigned to the database."),
				theApp.sSoftName);
		}

		/// <summary>
		/// Chooses the scales of the database (all models) to work with; an empty list when there
		/// are none, null when the choice was cancelled.
		/// </summary>
		private ArrayList ChooseScales()
		{
			SlpArrayList aStatus;
			if (m_SlpClient.GetScaleStatusList(out aStatus) != SlpErrCode.ERR_NONE || aStatus == null || aStatus.Count == 0)
			{
				return new ArrayList();
			}
			using (SelectScales dlg = new SelectScales(m_SlpClient))
			{
				// The list the dialog made on construction shows connected scales only; these
				// filters take effect when it loads. A single scale is chosen without asking.
				dlg.m_bShowOnlyConnnected = false;
				dlg.m_bMultiSelect = true;
				if (dlg.IsSelectNeeded() && dlg.ShowDialog(this) != DialogResult.OK)
				{
					return null;
				}
				return dlg.m_SelectScales;
			}
		}

		/// <summary>Shows an error unless it is a cancel.</summary>
		private static void ShowResult(SlpErrCode nErr)
		{
			if (nErr != SlpErrCode.ERR_NONE && nErr != SlpErrCode.ERR_Cancelled)
			{
				ClientUtils.ShowErrorMessage(nErr);
			}
		}
		#endregion

		#region File
		private void menuSelectDb_Click(object sender, EventArgs e)
		{
			if (!CloseChildForms())
			{
				return;
			}
			SlpErrCode nErr = ClientUtils.SelectDb(m_SlpClient);
			if (nErr != SlpErrCode.ERR_DbMode)
			{
				ShowResult(nErr);
			}
			RefreshStatus();
		}

		/// <summary>The setup utility, for users whose profile may change the setup.</summary>
		private void menuSetupUtility_Click(object sender, EventArgs e)
		{
			SlpUser user = m_SlpClient.m_UserSettings;
			if (user != null && user.m_aOperationPermissions != null
				&& !user.m_aOperationPermissions.GetSetting((int)SlpUserNames.SettingsSetup))
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROFILE_NOT_PERMIT);
				return;
			}
			if (!CloseChildForms())
			{
				return;
			}
			string sTitle = m_SlpClient.m_sTitle;
			using (SetupUtility frm = new SetupUtility(false))
			{
				frm.m_SlpClient = m_SlpClient;
				frm.m_SlpClient.m_sTitle = ResourceManage.GetString("SetupUtility");
				frm.ShowDialog(this);
			}
			m_SlpClient.m_sTitle = sTitle;
			BuildMenu();
			RefreshStatus();
		}

		private void menuDbUtilities_Click(object sender, EventArgs e)
		{
			DbUtilities form = new DbUtilities();
			form.m_SlpClient = m_SlpClient;
			form.opentype = 0;
			OpenScreen(form);
		}

		private void menuCurrencyConvert_Click(object sender, EventArgs e)
		{
			ShowDialogOf(new CurrencyConvertPriceSetting(), dlg => dlg.m_SlpClient = m_SlpClient);
		}
		#endregion

		#region Data
		/// <summary>The PLU list with the tables its editors use.</summary>
		private void menuPlu_Click(object sender, EventArgs e)
		{
			PluListForm form = new PluListForm();
			form.m_SlpClient = m_SlpClient;
			form.m_tablePlus = m_SlpClient.GetTable(SlpDataTableId.PLUS);
			form.m_tablePresetConfig = m_SlpClient.GetTable(SlpDataTableId.AUTO_PRESET_KEY_DATA);
			form.m_tablePresetKey = m_SlpClient.GetTable(SlpDataTableId.dn_scpreset_key);
			form.m_tablePresetDefLayout = m_SlpClient.GetTable(SlpDataTableId.KEY_FILE_DATA);
			form.m_tableDefLayoutAssign = m_SlpClient.GetTable(SlpDataTableId.KEY_GROUP_KEY_DATA);
			OpenScreen(form);
		}

		/// <summary>
		/// The list mode of a table opened from the menu to keep its records: nothing is chosen
		/// for a caller, so there is no Select; the user's rights (GetSelectionListMode: full
		/// rights, no delete, no update) give add, edit and delete, add and edit, or edit (the
		/// editor, which refuses to save without the right to update). The mince traceability
		/// list adds nothing: it keeps its own edit and delete (edit without the right to delete).
		/// </summary>
		private static SelectionListMode MaintenanceMode(SlpDataTableId nTableId)
		{
			bool bAdds = nTableId != SlpDataTableId.SQL_TABLE_136;
			switch ((SelectionListMode)ClientUtils.GetSelectionListMode(nTableId))
			{
				case SelectionListMode.Select:
					return bAdds ? SelectionListMode.AddEditDelete : SelectionListMode.EditDelete;
				case SelectionListMode.ChangeResult:
					return bAdds ? SelectionListMode.AddEdit : SelectionListMode.Edit;
				default:
					return SelectionListMode.Edit;
			}
		}

		/// <summary>A table's list and editor, as the table switch of SelectRecNoFromTable opens it.</summary>
		private void menuTable_Click(object sender, EventArgs e)
		{
			SlpDataTableId nTableId = TableOf(sender);
			if (nTableId == SlpDataTableId.SQL_TABLE_109 || nTableId == SlpDataTableId.SQL_TABLE_124
				|| nTableId == SlpDataTableId.SQL_TABLE_130)
			{
				OpenChildList(nTableId);
				return;
			}
			int nValue;
			ShowResult(ClientUtils.SelectRecNoFromTable(m_SlpClient, nTableId, 0,
				MaintenanceMode(nTableId), out nValue));
		}

		/// <summary>
		/// The tray types, units and schemes: their lists show the editor inside the main window
		/// (they refuse to add or edit a record without it), so they are opened as child screens
		/// with the fields the table switch of SelectRecNoFromTable sets.
		/// </summary>
		private void OpenChildList(SlpDataTableId nTableId)
		{
			if (nTableId == SlpDataTableId.SQL_TABLE_109)
			{
				OpenScreen(NewTableForm(nTableId, () => new SelectTableTray(), (form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_nInitValue = 0;
					form.m_table = table;
					form.m_nSelectMode = MaintenanceMode(nTableId);
					form.m_dataTable = dataTable;
				}));
			}
			else if (nTableId == SlpDataTableId.SQL_TABLE_124)
			{
				OpenScreen(NewTableForm(nTableId, () => new SelectTableUnit(), (form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_nInitValue = 0;
					form.m_table = table;
					form.m_nSelectMode = MaintenanceMode(nTableId);
					form.m_dataTable = dataTable;
				}));
			}
			else
			{
				OpenScreen(NewTableForm(nTableId, () => new SelectScheme(), (form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_nInitValue = 0;
					form.m_table = table;
					form.m_tableSchemeText = m_SlpClient.GetTable(SlpDataTableId.SCHEME_TEXT);
					form.m_nSelectMode = MaintenanceMode(nTableId);
					form.m_dataTable = dataTable;
				}));
			}
		}

		private void menuTraceability_Click(object sender, EventArgs e)
		{
			SlpDataTableId nTableId = TableOf(sender);
			string sValue;
			ShowResult(ClientUtils.SelectRecNoFromTable(m_SlpClient, nTableId, string.Empty,
				MaintenanceMode(nTableId), SlpScaleModel.SCALE_MODEL_ALL, out sValue));
		}

		private void menuImage_Click(object sender, EventArgs e)
		{
			ClientUtils.DoImage(TableOf(sender));
		}

		private void menuImageNet4_Click(object sender, EventArgs e)
		{
			ClientUtils.DoImageNet4(TableOf(sender));
		}

		private void menuImageUni8_Click(object sender, EventArgs e)
		{
			ClientUtils.DoImageUni8(TableOf(sender));
		}

		private void menuImageUni10_Click(object sender, EventArgs e)
		{
			ClientUtils.DoImageUni10(TableOf(sender));
		}

		private void menuAllergen_Click(object sender, EventArgs e)
		{
			DataTable dataAllergen, dataItems;
			SlpDbTable tableAllergen = GetTableData(SlpDataTableId.AllergenStatus, out dataAllergen);
			SlpDbTable tableItems = GetTableData(SlpDataTableId.AllergenItems, out dataItems);
			if (tableAllergen == null || tableItems == null)
			{
				return;
			}
			ShowDialogOf(new SetupAllergenSetting(), dlg =>
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tableAllergen = tableAllergen;
				dlg.m_dataTableAllergen = dataAllergen;
				dlg.m_tableAllergenItems = tableItems;
				dlg.m_dataTableAllergenItems = dataItems;
			});
		}

		private void menuRankMaster_Click(object sender, EventArgs e)
		{
			OpenScreen(NewTableForm(SlpDataTableId.RankMaster, () => new SelectTableRankMaster(),
				(form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_table = table;
					form.m_dataTable = dataTable;
					form.m_nSelectMode = MaintenanceMode(SlpDataTableId.RankMaster);
				}));
		}

		private void menuReceiptDescriptions_Click(object sender, EventArgs e)
		{
			using (EditReceiptDescriptions dlg = NewTableForm(SlpDataTableId.ReceiptDescriptions,
				() => new EditReceiptDescriptions(), (form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_table = table;
					form.m_dataTable = dataTable;
				}))
			{
				if (dlg != null)
				{
					dlg.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// The label specification: the first one stored, or a new one; the record is added and
		/// written back when the dialog is left with OK.
		/// </summary>
		private void menuLabelSpec_Click(object sender, EventArgs e)
		{
			DataTable dataTable;
			SlpDbTable table = GetTableData(SlpDataTableId.SLP_TBLID_LABELSPEC, out dataTable);
			if (table == null)
			{
				return;
			}
			ArrayList aRows = new ArrayList(dataTable.Select());
			aRows.Sort(new DbRowComparer(table));
			bool bIsAddNew = (aRows.Count == 0);
			DataRow row;
			long nGroupNo;
			if (bIsAddNew)
			{
				nGroupNo = m_SlpClient.GetUnusedRecordNo(SlpDataTableId.SLP_TBLID_LABELSPEC);
				row = dataTable.NewRow();
				table.SetDefaults(row, nGroupNo);
			}
			else
			{
				row = (DataRow)aRows[0];
				nGroupNo = table.GetRecordNo(row);
			}
			using (EditLabelSpecifications dlg = new EditLabelSpecifications())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tableLabelSpec = table;
				dlg.m_dataRow = row;
				dlg.m_bIsAddNew = bIsAddNew;
				dlg.m_GroupNo = nGroupNo;
				dlg.m_RecNo = bIsAddNew ? 1 : table.GetNumericValue(row, 1);
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
			}
			if (bIsAddNew)
			{
				dataTable.Rows.Add(row);
			}
			ShowResult(table.Update(dataTable));
			if (bIsAddNew)
			{
				m_SlpClient.LogAddition(table, nGroupNo);
			}
			else
			{
				m_SlpClient.LogUpdate(table, nGroupNo);
			}
		}

		/// <summary>The site's promotion message (kept in the general setup), stored again on OK.</summary>
		private void menuPromoMsg_Click(object sender, EventArgs e)
		{
			object obj;
			SlpErrCode nErr = m_SlpClient.GetSetupObject(SlpSetupType.GeneralSetup, true, out obj);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ShowResult(nErr);
				return;
			}
			SlpPromoMsg promo = ((SlpGeneralSetup)obj).m_PromoMsg;
			EditPromoMsg dlgPromo = new EditPromoMsg();
			if (ShowDialogOf(dlgPromo, dlg =>
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_PromoMsgDef = promo;
				dlg.m_dtStartTime = promo.m_dtStartTime;
			}) == DialogResult.OK)
			{
				promo.m_dtStartTime = dlgPromo.m_dtStartTime;
				ShowResult(m_SlpClient.PutSetupObject(SlpSetupType.GeneralSetup, obj));
			}
			m_SlpClient.LockSetupObject(SlpSetupType.GeneralSetup, false);
		}

		/// <summary>Exports the table chosen in SetupTextExport to a text file.</summary>
		private void menuTextExport_Click(object sender, EventArgs e)
		{
			string sFile;
			using (SaveFileDialog dlgFile = new SaveFileDialog())
			{
				dlgFile.Filter = ResourceManage.GetString("TitleTextFilter");
				dlgFile.FileName = theApp.theSetup.m_Export.m_sFilePath;
				if (dlgFile.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				sFile = dlgFile.FileName;
			}
			SetupTextExport dlgSetup = new SetupTextExport();
			if (ShowDialogOf(dlgSetup, dlg =>
			{
				object obj;
				m_SlpClient.GetSetupObject(SlpSetupType.Export, false, out obj);
				dlg.m_ExportSettings = (SlpSetupExport)obj;
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_sFilePathName = sFile;
			}) != DialogResult.OK)
			{
				return;
			}
			using (ExportProgressShow progress = new ExportProgressShow())
			{
				ShowResult(new TextExport(m_SlpClient, dlgSetup.m_ExportSettings).DoExport(progress));
			}
		}
		#endregion

		#region Presets
		/// <summary>The index or category preset list (which one, its key table tells).</summary>
		private void OpenIndexPresets(SlpDataTableId nPresetsId, SlpDataTableId nKeysId)
		{
			OpenScreen(NewTableForm(nPresetsId, () => new AssignIndexPresets(), (form, table, dataTable) =>
			{
				form.m_SlpClient = m_SlpClient;
				form.m_table = table;
				form.m_dataTable = dataTable;
				form.m_tableKeyboardKeys = m_SlpClient.GetTable(nKeysId);
			}));
		}

		private void menuIndexPresets_Click(object sender, EventArgs e)
		{
			OpenIndexPresets(SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET, SlpDataTableId.SLP_TBL_ID_KEY_INDEX1);
		}

		private void menuCategoryPresets_Click(object sender, EventArgs e)
		{
			OpenIndexPresets(SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY_PRESET, SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1);
		}

		private void menuMemoPresets_Click(object sender, EventArgs e)
		{
			OpenScreen(NewTableForm(SlpDataTableId.PRESET_MEMO, () => new AssignMemoPresets(),
				(form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_PresetKeySettings = GetPresetKeySettings();
					form.m_table = table;
					form.m_dataTable = dataTable;
				}));
		}

		private void menuSrPresets_Click(object sender, EventArgs e)
		{
			OpenScreen(NewTableForm(SlpDataTableId.SISC_TABLE_SRPRESETS, () => new AssignSrPresets(),
				(form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_PresetKeySettings = GetPresetKeySettings();
					form.m_table = table;
					form.m_dataTable = dataTable;
					form.m_tableKeyboardKeys = m_SlpClient.GetTable(SlpDataTableId.PresetKeys);
				}));
		}

		private void menuUni3Presets_Click(object sender, EventArgs e)
		{
			DataTable dataTable, dataTableSelf;
			SlpDbTable table = GetTableData(SlpDataTableId.DT_EXT_UNI3_PRESET_LIST, out dataTable);
			SlpDbTable tableSelf = GetTableData(SlpDataTableId.Uni3SelfPresets, out dataTableSelf);
			if (table == null || tableSelf == null)
			{
				return;
			}
			AssignUni3Presets form = new AssignUni3Presets();
			form.m_SlpClient = m_SlpClient;
			form.m_PresetKeySettings = GetPresetKeySettings();
			form.m_table = table;
			form.m_dataTable = dataTable;
			form.m_tableSelf = tableSelf;
			form.m_dataTableSelf = dataTableSelf;
			form.m_tableKeyboardKeys = m_SlpClient.GetTable(SlpDataTableId.UNI3_PRESET_KEY_TABLE);
			form.m_tableUni3SelfKeys = m_SlpClient.GetTable(SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE);
			OpenScreen(form);
		}

		private void menuUni7Presets_Click(object sender, EventArgs e)
		{
			DataTable dataTable, dataTableSelf;
			SlpDbTable table = GetTableData(SlpDataTableId.TBL_UNI7_PRESETS, out dataTable);
			SlpDbTable tableSelf = GetTableData(SlpDataTableId.TBL_UNI7_SELF_PRESETS, out dataTableSelf);
			if (table == null || tableSelf == null)
			{
				return;
			}
			AssignUni7Presets form = new AssignUni7Presets();
			form.m_SlpClient = m_SlpClient;
			form.m_PresetKeySettings = GetPresetKeySettings();
			form.m_table = table;
			form.m_dataTable = dataTable;
			form.m_tableSelf = tableSelf;
			form.m_dataTableSelf = dataTableSelf;
			form.m_tableKeyboardKeys = m_SlpClient.GetTable(SlpDataTableId.UNI7_PRESET_KEY_TABLE);
			form.m_tableUni7SelfKeys = m_SlpClient.GetTable(SlpDataTableId.TBL_UNI7_SELF_PRESETS);
			OpenScreen(form);
		}

		private void menuWmaiMemoPresets_Click(object sender, EventArgs e)
		{
			OpenScreen(NewTableForm(SlpDataTableId.TBL_WMAIMEMOPRESETS, () => new AssignWMAIMemoPresets(),
				(form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_PresetKeySettings = GetPresetKeySettings();
					form.m_table = table;
					form.m_dataTable = dataTable;
				}));
		}

		/// <summary>
		/// The NET preset keyboards of the type chosen (SelectNet4KeyboardType) are listed
		/// (SelectNet4TableKbd): Add makes a new keyboard record and the configuration record of
		/// each key area with their defaults, Edit takes the stored keyboard chosen with its areas
		/// and keys, and the preset editor opens on them; when it is left with its changes saved
		/// (OK), the keyboard, its areas and its keys are stored.
		/// </summary>
		private void menuNet4Preset_Click(object sender, EventArgs e)
		{
			int nKeyboardType;
			using (SelectNet4KeyboardType dlgType = new SelectNet4KeyboardType())
			{
				if (dlgType.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				nKeyboardType = dlgType.m_nKeyboardType;
			}

			DataTable dataPreset, dataPresetKey, dataConfig, dataDefLayout, dataPlu, dataDefLayoutAssign;
			SlpDbTable tablePreset = GetTableData(SlpDataTableId.NetTk4KbdTable, out dataPreset);
			SlpDbTable tablePresetKey = m_SlpClient.GetTable(SlpDataTableId.dn_scpreset_key);
			SlpDbTable tableConfig = m_SlpClient.GetTable(SlpDataTableId.AUTO_PRESET_KEY_DATA);
			SlpDbTable tableDefLayout = GetTableData(SlpDataTableId.KEY_FILE_DATA, out dataDefLayout);
			SlpDbTable tablePlu = GetTableData(SlpDataTableId.PLUS, out dataPlu);
			SlpDbTable tableDefLayoutAssign = GetTableData(SlpDataTableId.KEY_GROUP_KEY_DATA, out dataDefLayoutAssign);
			if (tablePreset == null || tableDefLayout == null || tablePlu == null || tableDefLayoutAssign == null)
			{
				return;
			}

			bool bAddNew;
			long nRecNo;
			using (SelectNet4TableKbd dlgKbd = new SelectNet4TableKbd())
			{
				dlgKbd.m_SlpClient = m_SlpClient;
				dlgKbd.m_table = tablePreset;
				dlgKbd.m_dataTable = dataPreset;
				dlgKbd.m_nModel = nKeyboardType;
				dlgKbd.m_nSelectMode = SelectionListMode.AddEdit;
				SelectionListControl list = (SelectionListControl)dlgKbd.Controls[0];
				list.DoAdd = delegate(ref int nIdx, ref bool bIsNew) { dlgKbd.DialogResult = DialogResult.Yes; return false; };
				list.DoEdit = delegate(ref int nIdx, ref bool bIsNew) { dlgKbd.DialogResult = DialogResult.OK; return false; };
				DialogResult result = dlgKbd.ShowDialog(this);
				if (result == DialogResult.Cancel)
				{
					return;
				}
				bAddNew = (result == DialogResult.Yes);
				nRecNo = bAddNew ? m_SlpClient.GetUnusedRecordNo(SlpDataTableId.NetTk4KbdTable) : dlgKbd.GetSelectedRecNo();
			}
			DataRow rowPreset = dataPreset.NewRow();
			tablePreset.SetDefaults(rowPreset, nRecNo);
			tablePreset.SetValue(rowPreset, 2, nKeyboardType);
			foreach (DataRow row in dataPreset.Rows)
			{
				if (tablePreset.GetRecordNo(row) == nRecNo)
				{
					rowPreset = row;
				}
			}
			tablePresetKey.GetChildRows(nRecNo, out dataPresetKey);
			tableConfig.GetChildRows(nRecNo, out dataConfig);

			using (EditNet4Preset dlg = new EditNet4Preset())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_nKeyboardType = nKeyboardType;
				dlg.m_bAddNew = bAddNew;
				dlg.m_nRecNo = nRecNo;
				dlg.m_tablePreset = tablePreset;
				dlg.m_datatablePreset = dataPreset;
				dlg.m_rowPreset = rowPreset;
				dlg.m_tablePresetKey = tablePresetKey;
				dlg.m_datatablePresetKey = dataPresetKey;
				dlg.m_tableConfig = tableConfig;
				dlg.m_datatableConfig = dataConfig;
				dlg.m_tablePresetDefLayout = tableDefLayout;
				dlg.m_datatablePresetDefLayout = dataDefLayout;
				dlg.m_tablePlu = tablePlu;
				dlg.m_datatablePlu = dataPlu;
				dlg.m_tableDefLayoutAssign = tableDefLayoutAssign;
				dlg.m_datatableDefLayoutAssign = dataDefLayoutAssign;
				dlg.m_rowConfigMain = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Main);
				dlg.m_rowConfigRight = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Right);
				dlg.m_rowConfigLower = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Lower);
				dlg.m_rowConfigFunction = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Function);
				dlg.m_rowConfigSubTotal = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Subtotal);
				dlg.m_rowConfigOperator = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Operator);
				dlg.m_rowConfigSelfService = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.Selfservice);
				dlg.m_rowConfigSelfServicePlu = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.SelfservicePlu);
				dlg.m_rowConfigSelfServiceSearch = NewConfigRow(tableConfig, dataConfig, nRecNo, nKeyboardType, Net4PresetLocNo.SelfserviceSearch);
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				if (bAddNew)
				{
					m_SlpClient.LogAddition(tablePreset, nRecNo);
					dataPreset.Rows.Add(rowPreset);
				}
				else
				{
					m_SlpClient.LogUpdate(tablePreset, nRecNo);
				}
				tablePreset.Update(dataPreset);
				foreach (DataRow rowConfig in new DataRow[] { dlg.m_rowConfigMain, dlg.m_rowConfigRight, dlg.m_rowConfigLower,
					dlg.m_rowConfigFunction, dlg.m_rowConfigSubTotal, dlg.m_rowConfigOperator, dlg.m_rowConfigSelfService,
					dlg.m_rowConfigSelfServicePlu, dlg.m_rowConfigSelfServiceSearch })
				{
					if (rowConfig.RowState == DataRowState.Detached)
					{
						dataConfig.Rows.Add(rowConfig);
					}
				}
				tableConfig.Update(dataConfig);
				tablePresetKey.UpdateChildRows(nRecNo, dlg.m_datatablePresetKey);
			}
		}

		/// <summary>
		/// Where the preset editor lays out each key area (EditNet4Preset's area panels: left, top,
		/// width and height in dots).
		/// </summary>
		private static readonly Rectangle[] s_aNewKeyAreas = { Rectangle.Empty, new Rectangle(3, 3, 120, 112),
			new Rectangle(129, 3, 118, 112), new Rectangle(253, 3, 114, 112), new Rectangle(373, 3, 116, 112),
			new Rectangle(4, 121, 119, 117), new Rectangle(129, 121, 118, 117), new Rectangle(253, 121, 114, 117),
			new Rectangle(373, 121, 116, 117), Rectangle.Empty, new Rectangle(4, 244, 119, 117) };

		/// <summary>
		/// The configuration record of a key area of a keyboard: the stored one (dataConfig holds
		/// the keyboard's stored areas), or for a new keyboard a new one, the area active where the
		/// preset editor lays it out (stored where the editor reads it for the keyboard type; the
		/// panel is 2 dots larger than the area), on the editor's grid of 3 dots.
		/// </summary>
		private static DataRow NewConfigRow(SlpDbTable tableConfig, DataTable dataConfig, long nKeyboardNo, int nKeyboardType, Net4PresetLocNo nArea)
		{
			foreach (DataRow rowStored in dataConfig.Rows)
			{
				if (tableConfig.GetNumericValue(rowStored, 2) == (int)nArea)
				{
					return rowStored;
				}
			}
			DataRow row = dataConfig.NewRow();
			tableConfig.SetDefaults(row, nKeyboardNo, (long)nArea);
			int nOffsetX, nOffsetY;
			new Net4PresetLocationTable().changePanelLocation(nKeyboardType, (int)nArea, out nOffsetX, out nOffsetY);
			Rectangle area = s_aNewKeyAreas[(int)nArea];
			int[] aValues = { area.Left + nOffsetX, area.Top + nOffsetY, area.Width - 2, area.Height - 2, 3, 3, 1 };
			for (int i = 0; i < aValues.Length; i++)
			{
				tableConfig.SetValue(row, 3 + i, aValues[i]);
			}
			return row;
		}
		#endregion

		#region Scales
		/// <summary>Sends tables to the scales chosen, or receives them from one scale.</summary>
		private void menuSendReceive_Click(object sender, EventArgs e)
		{
			ArrayList aScales = ChooseScales();
			if (aScales == null)
			{
				return;
			}
			using (frm_SendReceive dlg = new frm_SendReceive())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_aScaleList = aScales;
				dlg.m_nScaleIdx = (aScales.Count == 1) ? Convert.ToInt32(aScales[0]) : 0;
				// The named tables the user may send and receive, in table number order.
				ArrayList aIds = new ArrayList();
				foreach (SlpDataTableId nId in Enum.GetValues(typeof(SlpDataTableId)))
				{
					string sKey = "DataTable" + ((int)nId).ToString();
					if (!aIds.Contains(nId) && ResourceManage.GetString(sKey) != sKey
						&& ClientUtils.IsAvailableDataTable(nId) && m_SlpClient.IsDataSendReceiveSupported(nId))
					{
						aIds.Add(nId);
					}
				}
				aIds.Sort();
				foreach (SlpDataTableId nId in aIds)
				{
					dlg.m_AvailableTableList.Add(nId);
					dlg.m_sNameList.Add(SlpUtils.GetSlpDataTableName(nId));
				}
				dlg.ShowDialog(this);
			}
		}

		/// <summary>Receives the setup data of the scale chosen in SetupReceiveData.</summary>
		private void menuReceiveSetupData_Click(object sender, EventArgs e)
		{
			SlpSetupReceiveData receiveData;
			using (SetupReceiveData dlg = new SetupReceiveData())
			{
				dlg.m_SlpClient = m_SlpClient;
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				receiveData = dlg.m_SlpSetupReceiveData;
			}
			if (receiveData == null || receiveData.m_nScaleId <= 0)
			{
				return;
			}
			ArrayList aScales = new ArrayList();
			aScales.Add(receiveData.m_nScaleId);
			ArrayList aCmds = new ArrayList();
			aCmds.Add(new SlpScaleCmd(SlpScaleOp.SCALETOSERVER, receiveData.m_nDataType, 0L, 0L));
			int nReqId;
			SlpErrCode nErr = m_SlpClient.RequestScaleOp(aScales, aCmds, out nReqId);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}
			using (ScaleCommsProgress progress = new ScaleCommsProgress())
			{
				progress.m_nRequestId = nReqId;
				progress.m_SlpClient = m_SlpClient;
				progress.IsVisbleProgress = false;
				progress.ShowDialog(this);
			}
		}

		/// <summary>Sends every file of a folder to the scales of a model over FTP.</summary>
		private void FtpSend(SlpScaleModel nModel, bool bIsSr2000, bool bIsUni7)
		{
			ArrayList aScales = ClientUtils.SelectScales(m_SlpClient, nModel, false);
			if (aScales == null || aScales.Count == 0)
			{
				ShowIfNoScaleOf(nModel);
				return;
			}
			string sFolder;
			using (FolderBrowserDialog dlgFolder = new FolderBrowserDialog())
			{
				dlgFolder.SelectedPath = theApp.m_sWorkDirectory;
				if (dlgFolder.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				sFolder = dlgFolder.SelectedPath;
			}
			using (FtpCommsProgress dlg = new FtpCommsProgress())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_aScales = aScales;
				dlg.m_sFolder = sFolder;
				dlg.m_bIsSr2000 = bIsSr2000;
				dlg.m_bIsUni7 = bIsUni7;
				dlg.ShowDialog(this);
				// the window tells of a failed send itself; a program error it only logs
				if (dlg.m_nResult == (SlpErrCode)SlpErrorCode.SCS_ERR_PROGRAM)
				{
					ShowResult(dlg.m_nResult);
				}
			}
		}

		private void menuFtpSr2000_Click(object sender, EventArgs e)
		{
			FtpSend(SlpScaleModel.SLP_MODEL_SR2000, true, false);
		}

		private void menuFtpUni7_Click(object sender, EventArgs e)
		{
			FtpSend(SlpScaleModel.UNI_7, false, true);
		}

		/// <summary>
		/// The comparison of the PLUs the scales chosen hold with the database (the client's
		/// compare), shown with what differs.
		/// </summary>
		private void menuCompare_Click(object sender, EventArgs e)
		{
			ArrayList aScales = ChooseScales();
			if (aScales == null)
			{
				return;
			}
			ArrayList aResults;
			SlpErrCode nErr = m_SlpClient.CompareScales(aScales, SlpDataTableId.PLUS, out aResults);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}
			ShowDialogOf(new ScaleCompareSummary(), dlg =>
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_aScaleList = aScales;
				dlg.m_nTableId = SlpDataTableId.PLUS;
				dlg.m_CompareResults = aResults;
			});
		}

		/// <summary>
		/// The scales' error logs: the scales' states, and the log of each scale.
		/// </summary>
		private void menuErrorLog_Click(object sender, EventArgs e)
		{
			SlpArrayList aStatus;
			SlpArrayList aElogs = null;
			SlpErrCode nErr = m_SlpClient.GetScaleStatusList(out aStatus);
			if (nErr == SlpErrCode.ERR_NONE)
			{
				nErr = m_SlpClient.GetScaleElog(out aElogs);
			}
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}
			ShowDialogOf(new ScaleErrorLog(), dlg =>
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_scaleStsList = aStatus;
				dlg.m_aScaleElog = aElogs;
			});
			CheckAlarmStatus();
		}

		private void menuDeleteRange_Click(object sender, EventArgs e)
		{
			DeleteRange form = new DeleteRange();
			form.m_SlpClient = m_SlpClient;
			OpenScreen(form);
		}

		private void menuAdjustProdData_Click(object sender, EventArgs e)
		{
			ShowDialogOf(new AdjustProdData(), dlg => dlg.m_SlpClient = m_SlpClient);
		}

		/// <summary>
		/// The trays of a scale of a model in their list (SelectWMMICROTrays), which adds, changes
		/// and deletes them and sends those saved to a WM-Nano scale.
		/// </summary>
		private void OpenTrayList(SlpScaleModel nModel)
		{
			int nScaleId = ChooseScale(nModel);
			if (nScaleId < 0)
			{
				return;
			}
			ShowDialogOf(new SelectWMMICROTrays(), dlg =>
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_nScaleId = nScaleId;
				dlg.m_sShowStr = m_SlpClient.GetScaleName(nScaleId);
			});
		}

		private void menuWmMicroTrays_Click(object sender, EventArgs e)
		{
			OpenTrayList(SlpScaleModel.SLP_SM_WMMICRO);
		}

		private void menuWmNanoTray_Click(object sender, EventArgs e)
		{
			OpenTrayList(SlpScaleModel.WM_NANO_BATCH);
		}

		/// <summary>
		/// Adds a tray of a scale of a model through its editor (EditWMAITray, EditWMTray): a new
		/// record with its defaults, the scale's trays to check the number against, and the record
		/// added, written back and sent to the scale when the editor is left with OK (as the tray
		/// list sends). makeEditor makes the editor from the scale, the table, the new row, the
		/// scale's trays and the new tray's number.
		/// </summary>
		private void AddTray(SlpScaleModel nModel, SlpDataTableId nTableId, Func<int, SlpDbTable, DataRow, ArrayList, int, Form> makeEditor)
		{
			int nScaleId = ChooseScale(nModel);
			if (nScaleId < 0)
			{
				return;
			}
			DataTable dataTable;
			SlpDbTable table = GetTableData(nTableId, out dataTable);
			if (table == null)
			{
				return;
			}
			ArrayList aRows = new ArrayList();
			foreach (DataRow rowTray in dataTable.Rows)
			{
				if (Convert.ToInt32(rowTray[1]) == nScaleId)
				{
					aRows.Add(rowTray);
				}
			}
			long nTrayNo = 1;
			foreach (DataRow rowTray in aRows)
			{
				nTrayNo = Math.Max(nTrayNo, table.GetRecordNo(rowTray) + 1);
			}
			DataRow row = dataTable.NewRow();
			table.SetDefaults(row, nTrayNo);
			if (ShowDialogOf(makeEditor(nScaleId, table, row, aRows, (int)nTrayNo), dlg => { }) != DialogResult.OK)
			{
				return;
			}
			dataTable.Rows.Add(row);
			ShowResult(table.Update(dataTable, "ScaleId"));
			nTrayNo = table.GetRecordNo(row);
			m_SlpClient.LogAddition(table, nTrayNo);
			ArrayList aScales = new ArrayList();
			aScales.Add(nScaleId);
			int nRequestId;
			m_SlpClient.SendToScale(aScales, nTableId, nTrayNo, nTrayNo, nScaleId, out nRequestId);
		}

		private void menuWmaiTray_Click(object sender, EventArgs e)
		{
			AddTray(SlpScaleModel.WMAI, SlpDataTableId.WM_AI_TRAY_TABLEID, (nScaleId, table, row, aRows, nTrayNo) =>
			{
				EditWMAITray dlg = new EditWMAITray();
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tableTray = table;
				dlg.m_dataRow = row;
				dlg.m_bIsAddNew = true;
				dlg.m_allList = aRows;
				dlg.m_nScaleId = nScaleId;
				dlg.m_nCurrentTrayNo = nTrayNo;
				dlg.m_sScaleMsg = m_SlpClient.GetScaleName(nScaleId);
				return dlg;
			});
		}

		/// <summary>A tray of a WM scale, through its editor (EditWMTray).</summary>
		private void menuWmTray_Click(object sender, EventArgs e)
		{
			AddTray(SlpScaleModel.WM_NA, SlpDataTableId.ST6K_CONFIG_WMN_TRAY_TABLE, (nScaleId, table, row, aRows, nTrayNo) =>
			{
				EditWMTray dlg = new EditWMTray();
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tableTray = table;
				dlg.m_dataRow = row;
				dlg.m_bIsAddNew = true;
				dlg.m_allList = aRows;
				dlg.m_nScaleId = nScaleId;
				dlg.m_nCurrentTrayNo = nTrayNo;
				dlg.m_sScaleMsg = m_SlpClient.GetScaleName(nScaleId);
				return dlg;
			});
		}
		#endregion

		#region Reports
		private void menuReports_Click(object sender, EventArgs e)
		{
			ShowDialogOf(new ReportSelect(), dlg => dlg.m_SlpClient = m_SlpClient);
		}

		/// <summary>The indicator reports (IzReportForm), from the Indicator menu.</summary>
		private void menuIzReports_Click(object sender, EventArgs e)
		{
			ShowDialogOf(new IzReportForm(), dlg => dlg.m_SlpClient = m_SlpClient);
		}
		#endregion

		#region Indicator
		/// <summary>The indicator's items (SelectTableIzItem).</summary>
		private void menuIzItems_Click(object sender, EventArgs e)
		{
			ShowDialogOf(new SelectTableIzItem(), dlg => dlg.m_SlpClient = m_SlpClient);
		}

		private void menuIzOperators_Click(object sender, EventArgs e)
		{
			OpenScreen(NewTableForm(SlpDataTableId.IzOperators, () => new SelectTableIzOperators(),
				(form, table, dataTable) =>
				{
					form.m_SlpClient = m_SlpClient;
					form.m_table = table;
					form.m_dataTable = dataTable;
					form.m_nSelectMode = SelectionListMode.AddEditDelete;
				}));
		}

		private void menuIzTable_Click(object sender, EventArgs e)
		{
			OpenScreen(NewTableForm(TableOf(sender), () => new SelectTableIzMsg(), (form, table, dataTable) =>
			{
				form.m_SlpClient = m_SlpClient;
				form.m_table = table;
				form.m_dataTable = dataTable;
				form.m_nSelectMode = SelectionListMode.AddEditDelete;
			}));
		}

		/// <summary>The first record of a table, -1 when it has none.</summary>
		private static long FirstRecNo(SlpDbTable table, DataTable dataTable)
		{
			long nFirst = -1;
			foreach (DataRow row in dataTable.Rows)
			{
				long nRecNo = table.GetRecordNo(row);
				if (nFirst < 0 || nRecNo < nFirst)
				{
					nFirst = nRecNo;
				}
			}
			return nFirst;
		}

		/// <summary>
		/// Shows an indicator editor on its record, the first of its table or, when the table has
		/// none, a new one: newRecord (SetNewRecNo on an empty table) failing, the error is told
		/// instead. Nothing when there is no editor (its table could not be read).
		/// </summary>
		private void OpenEditor(Form form, Func<SlpErrCode> newRecord)
		{
			if (form == null)
			{
				return;
			}
			SlpErrCode nErr = newRecord();
			if (nErr != SlpErrCode.ERR_NONE)
			{
				form.Dispose();
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}
			OpenScreen(form);
		}

		/// <summary>The indicator tares: the editor on the first tare, or on a new one.</summary>
		private void menuIzTare_Click(object sender, EventArgs e)
		{
			EditIzTare form = NewTableForm(SlpDataTableId.TARE, () => new EditIzTare(), (editor, table, dataTable) =>
			{
				editor.m_SlpClient = m_SlpClient;
				editor.m_table = table;
				editor.m_dataTable = dataTable;
				editor.m_nCurrentNo = FirstRecNo(table, dataTable);
			});
			OpenEditor(form, () => form.m_nCurrentNo < 0 ? form.SetNewRecNo() : SlpErrCode.ERR_NONE);
		}

		/// <summary>
		/// The indicator instructions: the editor on the first instruction, or on a new one. The
		/// instructions are kept by code in their table, their lines in the instruction data table.
		/// </summary>
		private void menuIzInstruction_Click(object sender, EventArgs e)
		{
			DataTable dataTable, dataTableDetail;
			SlpDbTable table = GetTableData(SlpDataTableId.SLPDBTABLE_INSTRUCTIONMASTER, out dataTable);
			SlpDbTable tableDetail = GetTableData(SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, out dataTableDetail);
			if (table == null || tableDetail == null)
			{
				return;
			}
			EditIzInstruction form = new EditIzInstruction();
			form.m_SlpClient = m_SlpClient;
			form.m_table = table;
			form.m_dataTable = dataTable;
			form.m_tableDetail = tableDetail;
			form.m_dataTableDetail = dataTableDetail;
			form.m_nCurrentNo = FirstRecNo(table, dataTable);
			OpenEditor(form, () => form.m_nCurrentNo < 0 ? form.SetNewRecNo() : SlpErrCode.ERR_NONE);
		}

		/// <summary>
		/// The indicator instruction data: the editor on the first line of the first instruction
		/// (of those stored, else of those with lines), or on a new line of it; none when the site
		/// has no instruction.
		/// </summary>
		private void menuIzInstructionData_Click(object sender, EventArgs e)
		{
			DataTable dataTableInstruction;
			SlpDbTable tableInstruction = GetTableData(SlpDataTableId.SLPDBTABLE_INSTRUCTIONMASTER, out dataTableInstruction);
			EditIzInstructionData form = (tableInstruction == null) ? null : NewTableForm(SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER,
				() => new EditIzInstructionData(), (editor, table, dataTable) =>
				{
					editor.m_SlpClient = m_SlpClient;
					editor.m_table = table;
					editor.m_dataTable = dataTable;
					editor.m_tableInstruction = tableInstruction;
					editor.m_dataTableInstruction = dataTableInstruction;
					long nCode = FirstRecNo(tableInstruction, dataTableInstruction);
					editor.m_nCurrentRecNoInstruction = (nCode < 0) ? FirstRecNo(table, dataTable) : nCode;
					editor.m_nCurrentNo = -1;
					foreach (long nLine in IzUtils.GetNumericListSpecField(table, IzUtils.GetFilteredDataByCallNo(dataTable,
						editor.m_nCurrentRecNoInstruction, SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, m_SlpClient), 1))
					{
						editor.m_nCurrentNo = (editor.m_nCurrentNo < 0) ? nLine : Math.Min(editor.m_nCurrentNo, nLine);
					}
				});
			OpenEditor(form, () => form.m_nCurrentRecNoInstruction < 0 ? SlpErrCode.SLPERR_NO_DATA
				: form.m_nCurrentNo < 0 ? form.SetNewRecNo() : SlpErrCode.ERR_NONE);
		}
		#endregion
	}
}

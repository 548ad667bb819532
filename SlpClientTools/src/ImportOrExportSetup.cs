/*
 * Lets the user save chosen setup sections of m_SlpClient into one binary file and restore chosen
 * sections from such a file. For each ticked box on the save tab, saving writes a marker string
 * through a BinaryWriter, then the object's SlpSerialize output through an SlpArchive over that
 * same writer. Choosing a file on the load tab scans it for the markers in the order they are
 * written and keeps each section's data offset in its checkbox Tag, enabling only the boxes whose
 * marker was found. Loading seeks to those offsets, deserializes into a copy of each setup object,
 * stores it with PutSetupObject and unlocks it. The field m_sSetupFile is shared by every handler,
 * and RefreshButton refreshes it from the visible tab's file box.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Common;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The form holds no setup data of its own. Each section is read from or written to m_SlpClient
	/// at the moment Save or Load is pressed. Between Browse and Load the only state kept is the
	/// file path and the data offsets stored in the load checkboxes' Tags.
	/// </summary>
	public class ImportOrExportSetup : FormEx
	{
		/// <summary>
		/// RefreshButton enables this button only while the save tab is shown and a save file name
		/// is present.
		/// </summary>
		private ButtonEx btSave2File;

		/// <summary>
		/// RefreshButton enables this button only while the load tab is shown and a load file name
		/// is present.
		/// </summary>
		private ButtonEx btLoadFromFile;

		private ButtonEx btClose;

		/// <summary>
		/// This field is public and is not assigned anywhere in this class, so it must be set
		/// before Browse, Save or Load runs. Its m_bIsRemoteServer flag decides which sections each
		/// tab offers, and every section is fetched, stored and unlocked through it.
		/// </summary>
		public SlpClient m_SlpClient;

		/// <summary>
		/// Only the Load handler reads this field. SaveToFile opens the save tab, and any other
		/// value opens the load tab.
		/// </summary>
		public SelectSetupDataOps m_SelectSetupDataOps;

		private LabelTitleEx label1;

		/// <summary>
		/// The designer disables this box, so its text comes only from the save dialog, or it is
		/// cleared after a failed Browse. RefreshButton copies the trimmed text into m_sSetupFile
		/// whenever the save tab is shown.
		/// </summary>
		private TextBox txtFileNameSave;

		private ButtonEx btBrowse;

		private TabEx tabControl1;

		private TabPage tabPageSaveToFile;

		private TabPage tabPageLoadFromFile;

		/// <summary>
		/// Each save-tab box stands for one section. btSave2File_Click reads it to decide whether
		/// that section's marker and data are written.
		/// </summary>
		private CheckBoxEx chkboScaleConfigSave;

		private CheckBoxEx chkboLabelFormatSave;

		private CheckBoxEx chkboTextExportSave;

		private CheckBoxEx chkboTextImportSave;

		private CheckBoxEx chkboCustLogSave;

		private CheckBoxEx chkboEmailSave;

		private CheckBoxEx chkboPricePoliciesSave;

		private CheckBoxEx chkboPluTextImportSave;

		private CheckBoxEx chkboScaleErrorCodesSave;

		private CheckBoxEx chkboCommsErrorCodesSave;

		private CheckBoxEx chkboExportDefsSave;

		private CheckBoxEx chkboImportDefsSave;

		private CheckBoxEx chkboScheduledOpsSave;

		private CheckBoxEx chkboDefaultKeyboardsSave;

		private CheckBoxEx chkboPresetKeySettingsSave;

		private CheckBoxEx chkboLabelSizeSettingsSave;

		private CheckBoxEx chkboScaleFontSettingsSave;

		private CheckBoxEx chkboUserSettingsSave;

		private CheckBoxEx chkbodbSettingsSave;

		private CheckBoxEx chkboProductionFieldsSave;

		private CheckBoxEx chkboTrayFieldsSave;

		private CheckBoxEx chkboStoreFieldsSave;

		private CheckBoxEx chkboPluFieldsSave;

		private CheckBoxEx chkboScaleSettingsSave;

		private CheckBoxEx chkboGeneralSettingsSave;

		/// <summary>
		/// The load-tab boxes mirror the save ones. After a scan, each Tag holds the boxed long
		/// offset where that section's data starts, or -1 when the marker was not found.
		/// </summary>
		private CheckBoxEx chkboGeneralSettingsLoad;

		private CheckBoxEx chkboPluFieldsLoad;

		private CheckBoxEx chkboTrayFieldsLoad;

		private CheckBoxEx chkboProductionFieldsLoad;

		private CheckBoxEx chkbodbSettingsLoad;

		private CheckBoxEx chkboUserSettingsLoad;

		private CheckBoxEx chkboScaleFontSettingsLoad;

		private CheckBoxEx chkboLabelSizeSettingsLoad;

		private CheckBoxEx chkboPresetKeySettingsLoad;

		private CheckBoxEx chkboDefaultKeyboardsLoad;

		private CheckBoxEx chkboScheduledOpsLoad;

		private CheckBoxEx chkboImportDefsLoad;

		private CheckBoxEx chkboExportDefsLoad;

		private CheckBoxEx chkboCommsErrorCodesLoad;

		private CheckBoxEx chkboScaleErrorCodesLoad;

		private CheckBoxEx chkboPluTextImportLoad;

		private CheckBoxEx chkboPricePoliciesLoad;

		private CheckBoxEx chkboEmailLoad;

		private CheckBoxEx chkboCustLogLoad;

		private CheckBoxEx chkboTextImportLoad;

		private CheckBoxEx chkboTextExportLoad;

		private CheckBoxEx chkboLabelFormatLoad;

		private CheckBoxEx chkboScaleConfigLoad;

		private CheckBoxEx chkboScaleSettingsLoad;

		private CheckBoxEx chkboStoreFieldsLoad;

		/// <summary>
		/// This box is disabled like the save box. RefreshButton shows only one of the two at a
		/// time and moves this one onto the save box's position.
		/// </summary>
		private TextBox txtFileNameLoad;

		private CheckBoxEx chkboCampaignFlgSave;

		private CheckBoxEx chkboMenuProtSave;

		private CheckBoxEx chkboProdReportFieldSave;

		private CheckBoxEx chkboCampaignFlgLoad;

		private CheckBoxEx chkboMenuProtectLoad;

		private CheckBoxEx chkboProdReportFieldLoad;

		/// <summary>
		/// This box is created and given a Tag but is added to no Controls collection. Neither page
		/// shows it, and IsSelected and RefreshPage never visit it. It only carries the data offset
		/// of the transaction-production section.
		/// </summary>
		private CheckBoxEx chkboProdTranReportFieldLoad;

		/// <summary>
		/// Holds the path the active tab works on. Empty means no file is chosen, and then both the
		/// Save and Load handlers return at once. RefreshButton overwrites it from the visible
		/// tab's box, and btBrowse_Click sets it after a dialog.
		/// </summary>
		private string m_sSetupFile = "";

		/// <summary>
		/// Collects the names of ticked sections whose marker was not found during one load. It is
		/// cleared at the start of each load and turned into text by GetErrorInfo.
		/// </summary>
		private ArrayList m_aErrorTypes = new ArrayList();

		/// <summary>
		/// Holds the text GetErrorInfo built after the most recent load. An empty value means every
		/// ticked section had its marker.
		/// </summary>
		private string m_sErrorInfo = "";

		/// <summary>
		/// This designer container is disposed with the form only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor only builds the controls. The tab choice, the disabled pages and the
		/// button states are set later, in the Load handler.
		/// </summary>
		public ImportOrExportSetup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The container is released only on a managed dispose. The base Form then disposes the
		/// child controls, including both tab pages and their checkboxes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two tab pages with matching checkbox grids. The first two columns sit at x 13 and
		/// 180, with rows about 20 pixels apart from y 15, and a third column at x 347 holds
		/// MenuProtect and ProdReportField. Layout is suspended while the controls are added and
		/// resumed at the end. The Click, SelectedIndexChanged and Load handlers are all attached
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOrExportSetup));
			this.btClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.btLoadFromFile = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.btSave2File = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.txtFileNameSave = new System.Windows.Forms.TextBox();
			this.btBrowse = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPageSaveToFile = new System.Windows.Forms.TabPage();
			this.chkboProdReportFieldSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboMenuProtSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboCampaignFlgSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleConfigSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboLabelFormatSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboTextExportSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboTextImportSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboCustLogSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboEmailSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPricePoliciesSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPluTextImportSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleErrorCodesSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboCommsErrorCodesSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboExportDefsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboImportDefsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScheduledOpsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboDefaultKeyboardsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPresetKeySettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboLabelSizeSettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleFontSettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboUserSettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkbodbSettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboProductionFieldsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboTrayFieldsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboStoreFieldsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPluFieldsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleSettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboGeneralSettingsSave = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.tabPageLoadFromFile = new System.Windows.Forms.TabPage();
			this.chkboProdReportFieldLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboMenuProtectLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboCampaignFlgLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleConfigLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboLabelFormatLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboTextExportLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboTextImportLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboCustLogLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboEmailLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPricePoliciesLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPluTextImportLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleErrorCodesLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboCommsErrorCodesLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboExportDefsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboImportDefsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScheduledOpsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboDefaultKeyboardsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPresetKeySettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboLabelSizeSettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleFontSettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboUserSettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkbodbSettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboProductionFieldsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboTrayFieldsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboStoreFieldsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboPluFieldsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboScaleSettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboGeneralSettingsLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.chkboProdTranReportFieldLoad = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.txtFileNameLoad = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tabPageSaveToFile.SuspendLayout();
			this.tabPageLoadFromFile.SuspendLayout();
			base.SuspendLayout();
			this.btClose.BackImage = null;
			this.btClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.btClose.Image = (System.Drawing.Image)resources.GetObject("btClose.Image");
			this.btClose.Location = new System.Drawing.Point(438, 377);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(62, 30);
			this.btClose.TabIndex = 27;
			this.btClose.Text = "&Close";
			this.btClose.UseVisualStyleBackColor = false;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			this.btLoadFromFile.BackImage = null;
			this.btLoadFromFile.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BelowLoginIcon;
			this.btLoadFromFile.Image = (System.Drawing.Image)resources.GetObject("btLoadFromFile.Image");
			this.btLoadFromFile.Location = new System.Drawing.Point(79, 377);
			this.btLoadFromFile.Name = "btLoadFromFile";
			this.btLoadFromFile.Size = new System.Drawing.Size(62, 30);
			this.btLoadFromFile.TabIndex = 26;
			this.btLoadFromFile.Text = "&Load from file";
			this.btLoadFromFile.UseVisualStyleBackColor = false;
			this.btLoadFromFile.Click += new System.EventHandler(this.btLoadFromFile_Click);
			this.btSave2File.BackImage = null;
			this.btSave2File.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BelowReasonIcon;
			this.btSave2File.Image = (System.Drawing.Image)resources.GetObject("btSave2File.Image");
			this.btSave2File.Location = new System.Drawing.Point(11, 377);
			this.btSave2File.Name = "btSave2File";
			this.btSave2File.Size = new System.Drawing.Size(62, 30);
			this.btSave2File.TabIndex = 28;
			this.btSave2File.Text = "&Save to File";
			this.btSave2File.UseVisualStyleBackColor = false;
			this.btSave2File.Click += new System.EventHandler(this.btSave2File_Click);
			this.label1.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(16, 332);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 20);
			this.label1.TabIndex = 29;
			this.label1.Text = "File";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtFileNameSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFileNameSave.Enabled = false;
			this.txtFileNameSave.Location = new System.Drawing.Point(80, 332);
			this.txtFileNameSave.Name = "txtFileNameSave";
			this.txtFileNameSave.Size = new System.Drawing.Size(220, 22);
			this.txtFileNameSave.TabIndex = 33;
			this.btBrowse.BackImage = null;
			this.btBrowse.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OpenFile;
			this.btBrowse.Image = (System.Drawing.Image)resources.GetObject("btBrowse.Image");
			this.btBrowse.Location = new System.Drawing.Point(328, 332);
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Size = new System.Drawing.Size(62, 30);
			this.btBrowse.TabIndex = 31;
			this.btBrowse.Text = "Browse...";
			this.btBrowse.UseVisualStyleBackColor = false;
			this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
			this.tabControl1.Controls.Add(this.tabPageSaveToFile);
			this.tabControl1.Controls.Add(this.tabPageLoadFromFile);
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 16);
			this.tabControl1.Location = new System.Drawing.Point(7, 6);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(493, 310);
			this.tabControl1.TabIndex = 32;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabPageSaveToFile.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageSaveToFile.Controls.Add(this.chkboProdReportFieldSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboMenuProtSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboCampaignFlgSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboScaleConfigSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboLabelFormatSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboTextExportSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboTextImportSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboCustLogSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboEmailSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboPricePoliciesSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboPluTextImportSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboScaleErrorCodesSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboCommsErrorCodesSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboExportDefsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboImportDefsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboScheduledOpsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboDefaultKeyboardsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboPresetKeySettingsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboLabelSizeSettingsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboScaleFontSettingsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboUserSettingsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkbodbSettingsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboProductionFieldsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboTrayFieldsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboStoreFieldsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboPluFieldsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboScaleSettingsSave);
			this.tabPageSaveToFile.Controls.Add(this.chkboGeneralSettingsSave);
			this.tabPageSaveToFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageSaveToFile.Location = new System.Drawing.Point(4, 20);
			this.tabPageSaveToFile.Name = "tabPageSaveToFile";
			this.tabPageSaveToFile.Size = new System.Drawing.Size(485, 286);
			this.tabPageSaveToFile.TabIndex = 0;
			this.tabPageSaveToFile.Text = "Save to file";
			this.chkboProdReportFieldSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboProdReportFieldSave.Location = new System.Drawing.Point(347, 34);
			this.chkboProdReportFieldSave.Name = "chkboProdReportFieldSave";
			this.chkboProdReportFieldSave.Size = new System.Drawing.Size(135, 20);
			this.chkboProdReportFieldSave.TabIndex = 52;
			this.chkboProdReportFieldSave.Text = "ProdReportField";
			this.chkboMenuProtSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboMenuProtSave.Location = new System.Drawing.Point(347, 15);
			this.chkboMenuProtSave.Name = "chkboMenuProtSave";
			this.chkboMenuProtSave.Size = new System.Drawing.Size(135, 20);
			this.chkboMenuProtSave.TabIndex = 51;
			this.chkboMenuProtSave.Text = "MenuProtect";
			this.chkboCampaignFlgSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboCampaignFlgSave.Location = new System.Drawing.Point(180, 260);
			this.chkboCampaignFlgSave.Name = "chkboCampaignFlgSave";
			this.chkboCampaignFlgSave.Size = new System.Drawing.Size(161, 22);
			this.chkboCampaignFlgSave.TabIndex = 50;
			this.chkboCampaignFlgSave.Text = "CampaignFlg";
			this.chkboScaleConfigSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleConfigSave.Location = new System.Drawing.Point(180, 240);
			this.chkboScaleConfigSave.Name = "chkboScaleConfigSave";
			this.chkboScaleConfigSave.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleConfigSave.TabIndex = 49;
			this.chkboScaleConfigSave.Text = "ScaleConfig";
			this.chkboLabelFormatSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboLabelFormatSave.Location = new System.Drawing.Point(180, 220);
			this.chkboLabelFormatSave.Name = "chkboLabelFormatSave";
			this.chkboLabelFormatSave.Size = new System.Drawing.Size(161, 20);
			this.chkboLabelFormatSave.TabIndex = 48;
			this.chkboLabelFormatSave.Text = "LabelFormat";
			this.chkboTextExportSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboTextExportSave.Location = new System.Drawing.Point(180, 198);
			this.chkboTextExportSave.Name = "chkboTextExportSave";
			this.chkboTextExportSave.Size = new System.Drawing.Size(161, 22);
			this.chkboTextExportSave.TabIndex = 47;
			this.chkboTextExportSave.Text = "TextExport";
			this.chkboTextImportSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboTextImportSave.Location = new System.Drawing.Point(180, 178);
			this.chkboTextImportSave.Name = "chkboTextImportSave";
			this.chkboTextImportSave.Size = new System.Drawing.Size(161, 20);
			this.chkboTextImportSave.TabIndex = 46;
			this.chkboTextImportSave.Text = "TextImport";
			this.chkboCustLogSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboCustLogSave.Location = new System.Drawing.Point(180, 159);
			this.chkboCustLogSave.Name = "chkboCustLogSave";
			this.chkboCustLogSave.Size = new System.Drawing.Size(161, 19);
			this.chkboCustLogSave.TabIndex = 45;
			this.chkboCustLogSave.Text = "CustLog";
			this.chkboEmailSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboEmailSave.Location = new System.Drawing.Point(180, 138);
			this.chkboEmailSave.Name = "chkboEmailSave";
			this.chkboEmailSave.Size = new System.Drawing.Size(161, 21);
			this.chkboEmailSave.TabIndex = 44;
			this.chkboEmailSave.Text = "Email";
			this.chkboPricePoliciesSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPricePoliciesSave.Location = new System.Drawing.Point(180, 116);
			this.chkboPricePoliciesSave.Name = "chkboPricePoliciesSave";
			this.chkboPricePoliciesSave.Size = new System.Drawing.Size(161, 22);
			this.chkboPricePoliciesSave.TabIndex = 43;
			this.chkboPricePoliciesSave.Text = "PricePolicies";
			this.chkboPluTextImportSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPluTextImportSave.Location = new System.Drawing.Point(180, 96);
			this.chkboPluTextImportSave.Name = "chkboPluTextImportSave";
			this.chkboPluTextImportSave.Size = new System.Drawing.Size(161, 20);
			this.chkboPluTextImportSave.TabIndex = 42;
			this.chkboPluTextImportSave.Text = "PluTextImport";
			this.chkboScaleErrorCodesSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleErrorCodesSave.Location = new System.Drawing.Point(180, 76);
			this.chkboScaleErrorCodesSave.Name = "chkboScaleErrorCodesSave";
			this.chkboScaleErrorCodesSave.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleErrorCodesSave.TabIndex = 41;
			this.chkboScaleErrorCodesSave.Text = "ScaleErrorCodes";
			this.chkboCommsErrorCodesSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboCommsErrorCodesSave.Location = new System.Drawing.Point(180, 54);
			this.chkboCommsErrorCodesSave.Name = "chkboCommsErrorCodesSave";
			this.chkboCommsErrorCodesSave.Size = new System.Drawing.Size(161, 22);
			this.chkboCommsErrorCodesSave.TabIndex = 40;
			this.chkboCommsErrorCodesSave.Text = "CommsErrorCodes";
			this.chkboExportDefsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboExportDefsSave.Location = new System.Drawing.Point(180, 34);
			this.chkboExportDefsSave.Name = "chkboExportDefsSave";
			this.chkboExportDefsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboExportDefsSave.TabIndex = 39;
			this.chkboExportDefsSave.Text = "ExportDefs";
			this.chkboImportDefsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboImportDefsSave.Location = new System.Drawing.Point(180, 15);
			this.chkboImportDefsSave.Name = "chkboImportDefsSave";
			this.chkboImportDefsSave.Size = new System.Drawing.Size(161, 19);
			this.chkboImportDefsSave.TabIndex = 38;
			this.chkboImportDefsSave.Text = "ImportDefs";
			this.chkboScheduledOpsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScheduledOpsSave.Location = new System.Drawing.Point(13, 260);
			this.chkboScheduledOpsSave.Name = "chkboScheduledOpsSave";
			this.chkboScheduledOpsSave.Size = new System.Drawing.Size(161, 22);
			this.chkboScheduledOpsSave.TabIndex = 37;
			this.chkboScheduledOpsSave.Text = "ScheduledOps";
			this.chkboDefaultKeyboardsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboDefaultKeyboardsSave.Location = new System.Drawing.Point(13, 240);
			this.chkboDefaultKeyboardsSave.Name = "chkboDefaultKeyboardsSave";
			this.chkboDefaultKeyboardsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboDefaultKeyboardsSave.TabIndex = 36;
			this.chkboDefaultKeyboardsSave.Text = "DefaultKeyboards";
			this.chkboPresetKeySettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPresetKeySettingsSave.Location = new System.Drawing.Point(13, 220);
			this.chkboPresetKeySettingsSave.Name = "chkboPresetKeySettingsSave";
			this.chkboPresetKeySettingsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboPresetKeySettingsSave.TabIndex = 35;
			this.chkboPresetKeySettingsSave.Text = "PresetKeySettings";
			this.chkboLabelSizeSettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboLabelSizeSettingsSave.Location = new System.Drawing.Point(13, 198);
			this.chkboLabelSizeSettingsSave.Name = "chkboLabelSizeSettingsSave";
			this.chkboLabelSizeSettingsSave.Size = new System.Drawing.Size(161, 22);
			this.chkboLabelSizeSettingsSave.TabIndex = 34;
			this.chkboLabelSizeSettingsSave.Text = "LabelSizeSettings";
			this.chkboScaleFontSettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleFontSettingsSave.Location = new System.Drawing.Point(13, 178);
			this.chkboScaleFontSettingsSave.Name = "chkboScaleFontSettingsSave";
			this.chkboScaleFontSettingsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleFontSettingsSave.TabIndex = 33;
			this.chkboScaleFontSettingsSave.Text = "ScaleFontSettings";
			this.chkboUserSettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboUserSettingsSave.Location = new System.Drawing.Point(13, 159);
			this.chkboUserSettingsSave.Name = "chkboUserSettingsSave";
			this.chkboUserSettingsSave.Size = new System.Drawing.Size(161, 19);
			this.chkboUserSettingsSave.TabIndex = 32;
			this.chkboUserSettingsSave.Text = "UserSettings";
			this.chkbodbSettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkbodbSettingsSave.Location = new System.Drawing.Point(13, 138);
			this.chkbodbSettingsSave.Name = "chkbodbSettingsSave";
			this.chkbodbSettingsSave.Size = new System.Drawing.Size(161, 21);
			this.chkbodbSettingsSave.TabIndex = 31;
			this.chkbodbSettingsSave.Text = "dbSettings";
			this.chkboProductionFieldsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboProductionFieldsSave.Location = new System.Drawing.Point(13, 116);
			this.chkboProductionFieldsSave.Name = "chkboProductionFieldsSave";
			this.chkboProductionFieldsSave.Size = new System.Drawing.Size(161, 22);
			this.chkboProductionFieldsSave.TabIndex = 30;
			this.chkboProductionFieldsSave.Text = "ProductionFields";
			this.chkboTrayFieldsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboTrayFieldsSave.Location = new System.Drawing.Point(13, 96);
			this.chkboTrayFieldsSave.Name = "chkboTrayFieldsSave";
			this.chkboTrayFieldsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboTrayFieldsSave.TabIndex = 29;
			this.chkboTrayFieldsSave.Text = "TrayFields";
			this.chkboStoreFieldsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboStoreFieldsSave.Location = new System.Drawing.Point(13, 76);
			this.chkboStoreFieldsSave.Name = "chkboStoreFieldsSave";
			this.chkboStoreFieldsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboStoreFieldsSave.TabIndex = 28;
			this.chkboStoreFieldsSave.Text = "StoreFields";
			this.chkboPluFieldsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPluFieldsSave.Location = new System.Drawing.Point(13, 54);
			this.chkboPluFieldsSave.Name = "chkboPluFieldsSave";
			this.chkboPluFieldsSave.Size = new System.Drawing.Size(161, 22);
			this.chkboPluFieldsSave.TabIndex = 27;
			this.chkboPluFieldsSave.Text = "PluFields";
			this.chkboScaleSettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleSettingsSave.Location = new System.Drawing.Point(13, 34);
			this.chkboScaleSettingsSave.Name = "chkboScaleSettingsSave";
			this.chkboScaleSettingsSave.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleSettingsSave.TabIndex = 26;
			this.chkboScaleSettingsSave.Text = "ScaleSettings";
			this.chkboGeneralSettingsSave.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboGeneralSettingsSave.Location = new System.Drawing.Point(13, 15);
			this.chkboGeneralSettingsSave.Name = "chkboGeneralSettingsSave";
			this.chkboGeneralSettingsSave.Size = new System.Drawing.Size(161, 19);
			this.chkboGeneralSettingsSave.TabIndex = 25;
			this.chkboGeneralSettingsSave.Text = "GeneralSettings";
			this.tabPageLoadFromFile.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageLoadFromFile.Controls.Add(this.chkboProdReportFieldLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboMenuProtectLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboCampaignFlgLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboScaleConfigLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboLabelFormatLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboTextExportLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboTextImportLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboCustLogLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboEmailLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboPricePoliciesLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboPluTextImportLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboScaleErrorCodesLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboCommsErrorCodesLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboExportDefsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboImportDefsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboScheduledOpsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboDefaultKeyboardsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboPresetKeySettingsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboLabelSizeSettingsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboScaleFontSettingsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboUserSettingsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkbodbSettingsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboProductionFieldsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboTrayFieldsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboStoreFieldsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboPluFieldsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboScaleSettingsLoad);
			this.tabPageLoadFromFile.Controls.Add(this.chkboGeneralSettingsLoad);
			this.tabPageLoadFromFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.tabPageLoadFromFile.Location = new System.Drawing.Point(4, 20);
			this.tabPageLoadFromFile.Name = "tabPageLoadFromFile";
			this.tabPageLoadFromFile.Size = new System.Drawing.Size(485, 286);
			this.tabPageLoadFromFile.TabIndex = 1;
			this.tabPageLoadFromFile.Text = "Load from file";
			this.chkboProdReportFieldLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboProdReportFieldLoad.Location = new System.Drawing.Point(347, 34);
			this.chkboProdReportFieldLoad.Name = "chkboProdReportFieldLoad";
			this.chkboProdReportFieldLoad.Size = new System.Drawing.Size(135, 20);
			this.chkboProdReportFieldLoad.TabIndex = 77;
			this.chkboProdReportFieldLoad.Text = "ProdReportField";
			this.chkboMenuProtectLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboMenuProtectLoad.Location = new System.Drawing.Point(347, 15);
			this.chkboMenuProtectLoad.Name = "chkboMenuProtectLoad";
			this.chkboMenuProtectLoad.Size = new System.Drawing.Size(135, 20);
			this.chkboMenuProtectLoad.TabIndex = 76;
			this.chkboMenuProtectLoad.Text = "MenuProtect";
			this.chkboCampaignFlgLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboCampaignFlgLoad.Location = new System.Drawing.Point(180, 260);
			this.chkboCampaignFlgLoad.Name = "chkboCampaignFlgLoad";
			this.chkboCampaignFlgLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboCampaignFlgLoad.TabIndex = 75;
			this.chkboCampaignFlgLoad.Text = "CampaignFlg";
			this.chkboScaleConfigLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleConfigLoad.Location = new System.Drawing.Point(180, 240);
			this.chkboScaleConfigLoad.Name = "chkboScaleConfigLoad";
			this.chkboScaleConfigLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleConfigLoad.TabIndex = 74;
			this.chkboScaleConfigLoad.Text = "ScaleConfig";
			this.chkboLabelFormatLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboLabelFormatLoad.Location = new System.Drawing.Point(180, 220);
			this.chkboLabelFormatLoad.Name = "chkboLabelFormatLoad";
			this.chkboLabelFormatLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboLabelFormatLoad.TabIndex = 73;
			this.chkboLabelFormatLoad.Text = "LabelFormat";
			this.chkboTextExportLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboTextExportLoad.Location = new System.Drawing.Point(180, 198);
			this.chkboTextExportLoad.Name = "chkboTextExportLoad";
			this.chkboTextExportLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboTextExportLoad.TabIndex = 72;
			this.chkboTextExportLoad.Text = "TextExport";
			this.chkboTextImportLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboTextImportLoad.Location = new System.Drawing.Point(180, 178);
			this.chkboTextImportLoad.Name = "chkboTextImportLoad";
			this.chkboTextImportLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboTextImportLoad.TabIndex = 71;
			this.chkboTextImportLoad.Text = "TextImport";
			this.chkboCustLogLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboCustLogLoad.Location = new System.Drawing.Point(180, 159);
			this.chkboCustLogLoad.Name = "chkboCustLogLoad";
			this.chkboCustLogLoad.Size = new System.Drawing.Size(161, 19);
			this.chkboCustLogLoad.TabIndex = 70;
			this.chkboCustLogLoad.Text = "CustLog";
			this.chkboEmailLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboEmailLoad.Location = new System.Drawing.Point(180, 138);
			this.chkboEmailLoad.Name = "chkboEmailLoad";
			this.chkboEmailLoad.Size = new System.Drawing.Size(161, 21);
			this.chkboEmailLoad.TabIndex = 69;
			this.chkboEmailLoad.Text = "Email";
			this.chkboPricePoliciesLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPricePoliciesLoad.Location = new System.Drawing.Point(180, 116);
			this.chkboPricePoliciesLoad.Name = "chkboPricePoliciesLoad";
			this.chkboPricePoliciesLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboPricePoliciesLoad.TabIndex = 68;
			this.chkboPricePoliciesLoad.Text = "PricePolicies";
			this.chkboPluTextImportLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPluTextImportLoad.Location = new System.Drawing.Point(180, 96);
			this.chkboPluTextImportLoad.Name = "chkboPluTextImportLoad";
			this.chkboPluTextImportLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboPluTextImportLoad.TabIndex = 67;
			this.chkboPluTextImportLoad.Text = "PluTextImport";
			this.chkboScaleErrorCodesLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleErrorCodesLoad.Location = new System.Drawing.Point(180, 76);
			this.chkboScaleErrorCodesLoad.Name = "chkboScaleErrorCodesLoad";
			this.chkboScaleErrorCodesLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleErrorCodesLoad.TabIndex = 66;
			this.chkboScaleErrorCodesLoad.Text = "ScaleErrorCodes";
			this.chkboCommsErrorCodesLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboCommsErrorCodesLoad.Location = new System.Drawing.Point(180, 54);
			this.chkboCommsErrorCodesLoad.Name = "chkboCommsErrorCodesLoad";
			this.chkboCommsErrorCodesLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboCommsErrorCodesLoad.TabIndex = 65;
			this.chkboCommsErrorCodesLoad.Text = "CommsErrorCodes";
			this.chkboExportDefsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboExportDefsLoad.Location = new System.Drawing.Point(180, 34);
			this.chkboExportDefsLoad.Name = "chkboExportDefsLoad";
			this.chkboExportDefsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboExportDefsLoad.TabIndex = 64;
			this.chkboExportDefsLoad.Text = "ExportDefs";
			this.chkboImportDefsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboImportDefsLoad.Location = new System.Drawing.Point(180, 15);
			this.chkboImportDefsLoad.Name = "chkboImportDefsLoad";
			this.chkboImportDefsLoad.Size = new System.Drawing.Size(161, 19);
			this.chkboImportDefsLoad.TabIndex = 63;
			this.chkboImportDefsLoad.Text = "ImportDefs";
			this.chkboScheduledOpsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScheduledOpsLoad.Location = new System.Drawing.Point(13, 260);
			this.chkboScheduledOpsLoad.Name = "chkboScheduledOpsLoad";
			this.chkboScheduledOpsLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboScheduledOpsLoad.TabIndex = 62;
			this.chkboScheduledOpsLoad.Text = "ScheduledOps";
			this.chkboDefaultKeyboardsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboDefaultKeyboardsLoad.Location = new System.Drawing.Point(13, 240);
			this.chkboDefaultKeyboardsLoad.Name = "chkboDefaultKeyboardsLoad";
			this.chkboDefaultKeyboardsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboDefaultKeyboardsLoad.TabIndex = 61;
			this.chkboDefaultKeyboardsLoad.Text = "DefaultKeyboards";
			this.chkboPresetKeySettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPresetKeySettingsLoad.Location = new System.Drawing.Point(13, 220);
			this.chkboPresetKeySettingsLoad.Name = "chkboPresetKeySettingsLoad";
			this.chkboPresetKeySettingsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboPresetKeySettingsLoad.TabIndex = 60;
			this.chkboPresetKeySettingsLoad.Text = "PresetKeySettings";
			this.chkboLabelSizeSettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboLabelSizeSettingsLoad.Location = new System.Drawing.Point(13, 198);
			this.chkboLabelSizeSettingsLoad.Name = "chkboLabelSizeSettingsLoad";
			this.chkboLabelSizeSettingsLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboLabelSizeSettingsLoad.TabIndex = 59;
			this.chkboLabelSizeSettingsLoad.Text = "LabelSizeSettings";
			this.chkboScaleFontSettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleFontSettingsLoad.Location = new System.Drawing.Point(13, 178);
			this.chkboScaleFontSettingsLoad.Name = "chkboScaleFontSettingsLoad";
			this.chkboScaleFontSettingsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleFontSettingsLoad.TabIndex = 58;
			this.chkboScaleFontSettingsLoad.Text = "ScaleFontSettings";
			this.chkboUserSettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboUserSettingsLoad.Location = new System.Drawing.Point(13, 159);
			this.chkboUserSettingsLoad.Name = "chkboUserSettingsLoad";
			this.chkboUserSettingsLoad.Size = new System.Drawing.Size(161, 19);
			this.chkboUserSettingsLoad.TabIndex = 57;
			this.chkboUserSettingsLoad.Text = "UserSettings";
			this.chkbodbSettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkbodbSettingsLoad.Location = new System.Drawing.Point(13, 138);
			this.chkbodbSettingsLoad.Name = "chkbodbSettingsLoad";
			this.chkbodbSettingsLoad.Size = new System.Drawing.Size(161, 21);
			this.chkbodbSettingsLoad.TabIndex = 56;
			this.chkbodbSettingsLoad.Text = "dbSettings";
			this.chkboProductionFieldsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboProductionFieldsLoad.Location = new System.Drawing.Point(13, 116);
			this.chkboProductionFieldsLoad.Name = "chkboProductionFieldsLoad";
			this.chkboProductionFieldsLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboProductionFieldsLoad.TabIndex = 55;
			this.chkboProductionFieldsLoad.Text = "ProductionFields";
			this.chkboTrayFieldsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboTrayFieldsLoad.Location = new System.Drawing.Point(13, 96);
			this.chkboTrayFieldsLoad.Name = "chkboTrayFieldsLoad";
			this.chkboTrayFieldsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboTrayFieldsLoad.TabIndex = 54;
			this.chkboTrayFieldsLoad.Text = "TrayFields";
			this.chkboStoreFieldsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboStoreFieldsLoad.Location = new System.Drawing.Point(13, 76);
			this.chkboStoreFieldsLoad.Name = "chkboStoreFieldsLoad";
			this.chkboStoreFieldsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboStoreFieldsLoad.TabIndex = 53;
			this.chkboStoreFieldsLoad.Text = "StoreFields";
			this.chkboPluFieldsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboPluFieldsLoad.Location = new System.Drawing.Point(13, 54);
			this.chkboPluFieldsLoad.Name = "chkboPluFieldsLoad";
			this.chkboPluFieldsLoad.Size = new System.Drawing.Size(161, 22);
			this.chkboPluFieldsLoad.TabIndex = 52;
			this.chkboPluFieldsLoad.Text = "PluFields";
			this.chkboScaleSettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboScaleSettingsLoad.Location = new System.Drawing.Point(13, 34);
			this.chkboScaleSettingsLoad.Name = "chkboScaleSettingsLoad";
			this.chkboScaleSettingsLoad.Size = new System.Drawing.Size(161, 20);
			this.chkboScaleSettingsLoad.TabIndex = 51;
			this.chkboScaleSettingsLoad.Text = "ScaleSettings";
			this.chkboGeneralSettingsLoad.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.chkboGeneralSettingsLoad.Location = new System.Drawing.Point(13, 15);
			this.chkboGeneralSettingsLoad.Name = "chkboGeneralSettingsLoad";
			this.chkboGeneralSettingsLoad.Size = new System.Drawing.Size(161, 19);
			this.chkboGeneralSettingsLoad.TabIndex = 50;
			this.chkboGeneralSettingsLoad.Text = "GeneralSettings";
			this.chkboProdTranReportFieldLoad.Location = new System.Drawing.Point(0, 0);
			this.chkboProdTranReportFieldLoad.Name = "chkboProdTranReportFieldLoad";
			this.chkboProdTranReportFieldLoad.Size = new System.Drawing.Size(104, 24);
			this.chkboProdTranReportFieldLoad.TabIndex = 0;
			this.txtFileNameLoad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFileNameLoad.Enabled = false;
			this.txtFileNameLoad.Location = new System.Drawing.Point(136, 340);
			this.txtFileNameLoad.Name = "txtFileNameLoad";
			this.txtFileNameLoad.Size = new System.Drawing.Size(220, 22);
			this.txtFileNameLoad.TabIndex = 34;
			base.ClientSize = new System.Drawing.Size(512, 419);
			base.Controls.Add(this.txtFileNameLoad);
			base.Controls.Add(this.txtFileNameSave);
			base.Controls.Add(this.tabControl1);
			base.Controls.Add(this.btBrowse);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.btSave2File);
			base.Controls.Add(this.btClose);
			base.Controls.Add(this.btLoadFromFile);
			this.Font = new System.Drawing.Font("Tahoma", 9f);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ImportOrExportSetup";
			base.ShowInTaskbar = false;
			this.Text = "Import/Export Setup Data";
			base.Load += new System.EventHandler(this.ImportOrExportSetup_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageSaveToFile.ResumeLayout(false);
			this.tabPageLoadFromFile.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Writes every ticked section to the chosen setup file. Each section is a marker string
		/// followed by the object's own serialized data. Nothing happens if no file is chosen or no
		/// box on the current tab is ticked.
		/// </summary>
		private void btSave2File_Click(object sender, EventArgs e)
		{
			// An empty path means Browse has not supplied a save file, so no file is created or
			// emptied.
			if (m_sSetupFile == "")
			{
				return;
			}
			// The ticks are read from the tab that is visible. RefreshButton enables this button
			// only on the save tab, so this is the save page in practice.
			TabPage tabPage = tabControl1.SelectedTab;
			// When nothing is ticked the file is never opened, so an existing file keeps its
			// contents and no message is shown.
			if (IsSelected(tabPage))
			{
				// Create empties an existing file, so every save starts from offset 0 with none
				// of the previous contents left behind.
				FileStream saveFileStream = new FileStream(m_sSetupFile, FileMode.Create, FileAccess.Write);
				BinaryWriter binSave = new BinaryWriter(saveFileStream);
				// The archive shares binSave with the marker writes. The marker strings and the
				// SlpSerialize output therefore land in one stream, in call order.
				SlpArchive ariSave = new SlpArchive(binSave);
				// The wait cursor stays until the handler's last line sets it back to Default.
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					// Sections are written in a fixed order, and RefreshPageLoad must search for
					// their markers in the same order, because each search starts after the
					// previous hit. Inserting or moving a block here needs the same change in both
					// branches there.
					if (chkboGeneralSettingsSave.Checked)
					{
						// The marker is written before the object is fetched. If GetSetupObject
						// fails, the marker stays in the file with no data after it.
						binSave.Write("GeneralSettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.General, doCopy: true, out var obj) == SlpErrCode.SLPERR_OK)
						{
							// Serialization is appended at the end of the stream, directly after
							// the marker just written.
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpGeneralSetup)obj).SlpSerialize(ariSave);
							// The object was obtained through GetSetupObject, so it is released
							// with LockSetupObject(false) once it has been written.
							m_SlpClient.LockSetupObject(SlpSetupType.General, doLock: false);
						}
					}
					// Same pattern as General: marker, copy fetched, data appended, unlock. A
					// non-OK fetch leaves only the marker.
					if (chkboScaleSettingsSave.Checked)
					{
						binSave.Write("ScaleSettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, doCopy: true, out var obj2) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpScaleSettings)obj2).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ScaleSettings, doLock: false);
						}
					}
					// PluFields, StoreFields, TrayFields and ProductionFields all use the type
					// SlpFieldList. In the file, only the marker and the setup type used to fetch
					// them tell them apart.
					if (chkboPluFieldsSave.Checked)
					{
						binSave.Write("PluFieldsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.PluFields, doCopy: true, out var obj3) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpFieldList)obj3).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.PluFields, doLock: false);
						}
					}
					if (chkboStoreFieldsSave.Checked)
					{
						binSave.Write("StoreFieldsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.StoreFields, doCopy: true, out var obj4) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpFieldList)obj4).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.StoreFields, doLock: false);
						}
					}
					if (chkboTrayFieldsSave.Checked)
					{
						binSave.Write("TrayFieldsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.TrayFields, doCopy: true, out var obj5) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpFieldList)obj5).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.TrayFields, doLock: false);
						}
					}
					if (chkboProductionFieldsSave.Checked)
					{
						binSave.Write("ProductionFieldsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ProductionFields, doCopy: true, out var obj6) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpFieldList)obj6).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ProductionFields, doLock: false);
						}
					}
					// The marker starts with a lower-case "db". ReadString comparison in the scan
					// is exact, so RefreshPageLoad must use the same spelling.
					if (chkbodbSettingsSave.Checked)
					{
						binSave.Write("dbSettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.DbSettings, doCopy: true, out var obj7) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpDbSettings)obj7).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.DbSettings, doLock: false);
						}
					}
					// The UserSettings box saves the UserList setup object, which is an SlpUsers.
					if (chkboUserSettingsSave.Checked)
					{
						binSave.Write("UserSettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.UserList, doCopy: true, out var obj8) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpUsers)obj8).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.UserList, doLock: false);
						}
					}
					// The ScaleFontSettings box maps to the FontSettings setup type.
					if (chkboScaleFontSettingsSave.Checked)
					{
						binSave.Write("ScaleFontSettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.FontSettings, doCopy: true, out var obj9) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpFontSettings)obj9).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.FontSettings, doLock: false);
						}
					}
					if (chkboLabelSizeSettingsSave.Checked)
					{
						binSave.Write("LabelSizeSettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.LabelSizeSettings, doCopy: true, out var obj10) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpLabelSizeSettings)obj10).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.LabelSizeSettings, doLock: false);
						}
					}
					// The PresetKeySettings box maps to the PresetKeySetup setup type.
					if (chkboPresetKeySettingsSave.Checked)
					{
						binSave.Write("PresetKeySettingsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.PresetKeySetup, doCopy: true, out var obj11) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpPresetKeySetup)obj11).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.PresetKeySetup, doLock: false);
						}
					}
					// The DefaultKeyboards box saves the DefaultKbdLayout object, which is a
					// DefaultKbdList.
					if (chkboDefaultKeyboardsSave.Checked)
					{
						binSave.Write("DefaultKeyboardsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.DefaultKbdLayout, doCopy: true, out var obj12) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((DefaultKbdList)obj12).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.DefaultKbdLayout, doLock: false);
						}
					}
					if (chkboScheduledOpsSave.Checked)
					{
						binSave.Write("ScheduledOpsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ScheduledOps, doCopy: true, out var obj13) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((ScheduledOpList)obj13).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ScheduledOps, doLock: false);
						}
					}
					// The ImportDefs and ExportDefs boxes map to the ImportDefinitions and
					// ExportDefinitions setup types.
					if (chkboImportDefsSave.Checked)
					{
						binSave.Write("ImportDefsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ImportDefinitions, doCopy: true, out var obj14) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpImportDefs)obj14).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ImportDefinitions, doLock: false);
						}
					}
					if (chkboExportDefsSave.Checked)
					{
						binSave.Write("ExportDefsSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ExportDefinitions, doCopy: true, out var obj15) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpExportDefs)obj15).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ExportDefinitions, doLock: false);
						}
					}
					// CommsErrorCodes, ScaleErrorCodes and PricePolicies are all serialized as
					// SlpArrayList.
					if (chkboCommsErrorCodesSave.Checked)
					{
						binSave.Write("CommsErrorCodesSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.CommsErrorCodes, doCopy: true, out var obj16) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpArrayList)obj16).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.CommsErrorCodes, doLock: false);
						}
					}
					if (chkboScaleErrorCodesSave.Checked)
					{
						binSave.Write("ScaleErrorCodesSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleErrorCodes, doCopy: true, out var obj17) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpArrayList)obj17).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ScaleErrorCodes, doLock: false);
						}
					}
					// PluTextImport saves PluTextDefinitions as SlpSetupPluImport. This is a
					// separate section from TextImport further down.
					if (chkboPluTextImportSave.Checked)
					{
						binSave.Write("PluTextImportSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.PluTextDefinitions, doCopy: true, out var obj18) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupPluImport)obj18).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.PluTextDefinitions, doLock: false);
						}
					}
					if (chkboPricePoliciesSave.Checked)
					{
						binSave.Write("PricePoliciesSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.PricePolicies, doCopy: true, out var obj19) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpArrayList)obj19).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.PricePolicies, doLock: false);
						}
					}
					// The marker and the box use the name Email, while the setup type is Emails.
					if (chkboEmailSave.Checked)
					{
						binSave.Write("EmailSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.Emails, doCopy: true, out var obj20) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupEmails)obj20).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.Emails, doLock: false);
						}
					}
					if (chkboCustLogSave.Checked)
					{
						binSave.Write("CustLogSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.CustLog, doCopy: true, out var obj21) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupCustLog)obj21).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.CustLog, doLock: false);
						}
					}
					// TextImport and TextExport are saved as SlpSetupImport and SlpSetupExport
					// respectively.
					if (chkboTextImportSave.Checked)
					{
						binSave.Write("TextImportSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.TextImport, doCopy: true, out var obj22) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupImport)obj22).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.TextImport, doLock: false);
						}
					}
					if (chkboTextExportSave.Checked)
					{
						binSave.Write("TextExportSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.TextExport, doCopy: true, out var obj23) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupExport)obj23).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.TextExport, doLock: false);
						}
					}
					// The LabelFormat box saves the LabelFmt object as an SlpSetupLabelList.
					if (chkboLabelFormatSave.Checked)
					{
						binSave.Write("LabelFormatSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.LabelFmt, doCopy: true, out var obj24) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupLabelList)obj24).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.LabelFmt, doLock: false);
						}
					}
					// ScaleConfig is saved as a list object, SlpSetupScaleConfigList.
					if (chkboScaleConfigSave.Checked)
					{
						binSave.Write("ScaleConfigSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleConfig, doCopy: true, out var obj25) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupScaleConfigList)obj25).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ScaleConfig, doLock: false);
						}
					}
					// The CampaignFlg box saves the CampaignSettings object.
					if (chkboCampaignFlgSave.Checked)
					{
						binSave.Write("CampaignFlgSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.CampaignSettings, doCopy: true, out var obj26) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpCampaignSettings)obj26).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.CampaignSettings, doLock: false);
						}
					}
					// The field is named MenuProt, but the marker is "MenuProtectSlpFlag".
					// RefreshPageLoad searches for that exact marker.
					if (chkboMenuProtSave.Checked)
					{
						binSave.Write("MenuProtectSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.MenuProtects, doCopy: true, out var obj27) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupMenuProtects)obj27).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.MenuProtects, doLock: false);
						}
					}
					// This one box writes two sections, ProdReportField first and then the
					// transaction-production settings, in that order.
					if (chkboProdReportFieldSave.Checked)
					{
						binSave.Write("ProdReportFieldSlpFlag");
						if (m_SlpClient.GetSetupObject(SlpSetupType.ProdReportFieldSettings, doCopy: true, out var obj28) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupProdReport)obj28).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.ProdReportFieldSettings, doLock: false);
						}
						// ProdReportField also saves the transaction-production report settings
						// under their own marker. The load side restores both from the one
						// checkbox.
						binSave.Write("ProdTranReportFieldSlpFlag");
						// The second marker is written whenever the box is ticked, whether or not
						// the first fetch succeeded.
						if (m_SlpClient.GetSetupObject(SlpSetupType.TransProdReportFieldSetup, doCopy: true, out var obj29) == SlpErrCode.SLPERR_OK)
						{
							binSave.BaseStream.Seek(0L, SeekOrigin.End);
							((SlpSetupTransactionProd)obj29).SlpSerialize(ariSave);
							m_SlpClient.LockSetupObject(SlpSetupType.TransProdReportFieldSetup, doLock: false);
						}
					}
					// The archive is closed before the success message appears, so its data is
					// written to the file first.
					ariSave.Close();
					// The success message appears even if some GetSetupObject calls returned an
					// error, because a non-OK result only skips that section's data and does not
					// throw.
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
				}
				catch
				{
					// On any failure the archive is still closed and a generic message is shown.
					// The file keeps whatever sections were written before the failure.
					ariSave.Close();
					MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
				}
				finally
				{
					// The writer and stream are closed even on failure, so the file is not left
					// locked.
					binSave.Close();
					saveFileStream.Close();
					saveFileStream.Dispose();
				}
			}
			// This line is reached whenever the handler did not return early, including the case
			// where no box was ticked.
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Searches the file for a marker written with BinaryWriter.Write(string), which puts a
		/// length prefix before the characters. It returns the stream position just after the
		/// marker, which is where that section's serialized data begins. It returns -1 if the
		/// marker is not found.
		/// </summary>
		private long GetSpecStringPositionInBinaryFile(string sSpecifyString, BinaryReader binReader, ref long nlCurrentPos)
		{
			// The result stays -1 unless a ReadString at some offset returns exactly the wanted
			// marker.
			long result = -1L;
			// num is the candidate offset tried as the start of a length prefix.
			long num = 0L;
			// A start at or beyond the end of the file is reset to offset 0. Any other start
			// resumes from the previous match, so markers are searched in the same order Save
			// wrote them.
			if (nlCurrentPos >= binReader.BaseStream.Length)
			{
				// This happens when the previous marker ended exactly at the end of the file, for
				// example when a section's fetch failed during save and nothing followed its
				// marker. The next search then scans from offset 0.
				num = 0L;
			}
			else
			{
				num = nlCurrentPos;
			}
			// The scan moves one byte at a time. Each offset is treated as a possible length
			// prefix, because section data has no fixed size and section boundaries cannot be
			// computed.
			binReader.BaseStream.Position = num;
			// The cost grows with distance. A marker whose prefix lies 5000 bytes past the start
			// offset needs up to 5000 attempted reads.
			while (binReader.BaseStream.Position < binReader.BaseStream.Length)
			{
				// Most offsets are not the start of a string. ReadString can then throw, for
				// example on an invalid length or by reading past the end. Such failures are
				// swallowed and the scan moves to the next byte.
				try
				{
					// ReadString reads a 7-bit-encoded length and then that many bytes. For
					// example, "PluFieldsSlpFlag" (16 characters) was written as one length byte
					// of 16 followed by 16 bytes, so a prefix at offset 100 yields a result of
					// 117.
					if (binReader.ReadString() == sSpecifyString)
					{
						result = binReader.BaseStream.Position;
						// The loop exits at the first match, so a later occurrence of the same
						// marker is never seen.
						break;
					}
				}
				catch
				{
				}
				// The position is set back to the candidate offset plus one. A failed or
				// non-matching ReadString has moved the stream by an unknown number of bytes.
				num++;
				// Each retry sets Position itself, so it does not depend on how far the failed
				// read moved the stream.
				binReader.BaseStream.Position = num;
			}
			// nlCurrentPos advances only on a hit. A missing marker leaves it in place, so the
			// next search starts from the last found section rather than from the end of the file.
			// For example, if General is found ending at 40 and ScaleSettings is absent, the
			// PluFields search still starts at 40.
			if (result != -1)
			{
				nlCurrentPos = result;
			}
			// The caller stores this value in a checkbox Tag, where -1 keeps the box disabled.
			return result;
		}

		/// <summary>
		/// Loads each ticked section from the offset recorded in its checkbox Tag. Each object is
		/// fetched, deserialized over, written back with PutSetupObject, then unlocked. Sections
		/// whose marker was not found are collected and reported by name.
		/// </summary>
		private void btLoadFromFile_Click(object sender, EventArgs e)
		{
			// The error list is cleared first so names from an earlier load are not shown again.
			m_aErrorTypes.Clear();
			// An empty path means no load file has been chosen, or a failed scan cleared it.
			if (!(m_sSetupFile == ""))
			{
				TabPage tabPage = tabControl1.SelectedTab;
				// With nothing ticked, the file is not opened and no message appears.
				if (IsSelected(tabPage))
				{
					// The file is reopened here. The offsets in the Tags came from the scan at
					// Browse time, so they are right only if the file has not changed since then.
					FileStream loadFileStream = new FileStream(m_sSetupFile, FileMode.Open, FileAccess.Read);
					BinaryReader binLoad = new BinaryReader(loadFileStream);
					SlpArchive ariLoad = new SlpArchive(binLoad);
					// nlPos is reused for every section. It holds only the Tag most recently read
					// and carries nothing from one section to the next.
					long nlPos = 0L;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						if (chkboGeneralSettingsLoad.Checked)
						{
							// Tag always holds a boxed long here. A box can be ticked only when it
							// is enabled, and SetCheckBoxStatus sets Tag whenever it sets Enabled.
							nlPos = (long)chkboGeneralSettingsLoad.Tag;
							if (nlPos != -1)
							{
								// The reader is placed right after the marker, where the section
								// data begins.
								binLoad.BaseStream.Position = nlPos;
								// doCopy true returns a copy of the setup object. The file data is
								// deserialized into this copy before PutSetupObject stores it.
								if (m_SlpClient.GetSetupObject(SlpSetupType.General, doCopy: true, out var pObject) == SlpErrCode.SLPERR_OK)
								{
									((SlpGeneralSetup)pObject).SlpSerialize(ariLoad);
									// PutSetupObject receives the copy that SlpSerialize has just
									// filled from the file. Once this call returns, the section
									// counts as loaded.
									m_SlpClient.PutSetupObject(SlpSetupType.General, pObject);
									// The unlock follows the put, matching the release done after
									// each fetch when saving.
									m_SlpClient.LockSetupObject(SlpSetupType.General, doLock: false);
								}
							}
							else
							{
								// A ticked section whose marker was not found is named in the
								// error list instead of failing the whole load.
								m_aErrorTypes.Add("GeneralSettings");
							}
						}
						// Each section is handled on its own. A non-OK GetSetupObject skips the
						// section without adding it to m_aErrorTypes, so the final message can
						// still report success.
						if (chkboScaleSettingsLoad.Checked)
						{
							nlPos = (long)chkboScaleSettingsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, doCopy: true, out var pObject2) == SlpErrCode.SLPERR_OK)
								{
									((SlpScaleSettings)pObject2).SlpSerialize(ariLoad);
									// ApplySetupToScales runs only after the new scale settings
									// are stored and unlocked, so it sees the loaded values.
									m_SlpClient.PutSetupObject(SlpSetupType.ScaleSettings, pObject2);
									m_SlpClient.LockSetupObject(SlpSetupType.ScaleSettings, doLock: false);
									// Scale settings are also pushed to the scales straight away,
									// which no other section does.
									m_SlpClient.ApplySetupToScales();
								}
							}
							else
							{
								m_aErrorTypes.Add("ScaleSettings");
							}
						}
						// The four field-list sections below use the same SlpFieldList cast as on
						// the save side.
						if (chkboPluFieldsLoad.Checked)
						{
							nlPos = (long)chkboPluFieldsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.PluFields, doCopy: true, out var pObject3) == SlpErrCode.SLPERR_OK)
								{
									((SlpFieldList)pObject3).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.PluFields, pObject3);
									m_SlpClient.LockSetupObject(SlpSetupType.PluFields, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("PluFields");
							}
						}
						if (chkboStoreFieldsLoad.Checked)
						{
							nlPos = (long)chkboStoreFieldsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.StoreFields, doCopy: true, out var pObject4) == SlpErrCode.SLPERR_OK)
								{
									((SlpFieldList)pObject4).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.StoreFields, pObject4);
									m_SlpClient.LockSetupObject(SlpSetupType.StoreFields, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("StoreFields");
							}
						}
						if (chkboTrayFieldsLoad.Checked)
						{
							nlPos = (long)chkboTrayFieldsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.TrayFields, doCopy: true, out var pObject5) == SlpErrCode.SLPERR_OK)
								{
									((SlpFieldList)pObject5).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.TrayFields, pObject5);
									m_SlpClient.LockSetupObject(SlpSetupType.TrayFields, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("TrayFields");
							}
						}
						if (chkboProductionFieldsLoad.Checked)
						{
							nlPos = (long)chkboProductionFieldsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ProductionFields, doCopy: true, out var pObject6) == SlpErrCode.SLPERR_OK)
								{
									((SlpFieldList)pObject6).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ProductionFields, pObject6);
									m_SlpClient.LockSetupObject(SlpSetupType.ProductionFields, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ProductionFields");
							}
						}
						// The dbSettings box restores the DbSettings object. Its error name keeps
						// the lower-case "db" of the box text.
						if (chkbodbSettingsLoad.Checked)
						{
							nlPos = (long)chkbodbSettingsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.DbSettings, doCopy: true, out var pObject7) == SlpErrCode.SLPERR_OK)
								{
									((SlpDbSettings)pObject7).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.DbSettings, pObject7);
									m_SlpClient.LockSetupObject(SlpSetupType.DbSettings, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("dbSettings");
							}
						}
						// The UserSettings box restores the UserList object as SlpUsers.
						if (chkboUserSettingsLoad.Checked)
						{
							nlPos = (long)chkboUserSettingsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.UserList, doCopy: true, out var pObject8) == SlpErrCode.SLPERR_OK)
								{
									((SlpUsers)pObject8).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.UserList, pObject8);
									m_SlpClient.LockSetupObject(SlpSetupType.UserList, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("UserSettings");
							}
						}
						if (chkboScaleFontSettingsLoad.Checked)
						{
							nlPos = (long)chkboScaleFontSettingsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.FontSettings, doCopy: true, out var pObject9) == SlpErrCode.SLPERR_OK)
								{
									((SlpFontSettings)pObject9).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.FontSettings, pObject9);
									m_SlpClient.LockSetupObject(SlpSetupType.FontSettings, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ScaleFontSettings");
							}
						}
						if (chkboLabelSizeSettingsLoad.Checked)
						{
							nlPos = (long)chkboLabelSizeSettingsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.LabelSizeSettings, doCopy: true, out var pObject10) == SlpErrCode.SLPERR_OK)
								{
									((SlpLabelSizeSettings)pObject10).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.LabelSizeSettings, pObject10);
									m_SlpClient.LockSetupObject(SlpSetupType.LabelSizeSettings, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("LabelSizeSettings");
							}
						}
						if (chkboPresetKeySettingsLoad.Checked)
						{
							nlPos = (long)chkboPresetKeySettingsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.PresetKeySetup, doCopy: true, out var pObject11) == SlpErrCode.SLPERR_OK)
								{
									((SlpPresetKeySetup)pObject11).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.PresetKeySetup, pObject11);
									m_SlpClient.LockSetupObject(SlpSetupType.PresetKeySetup, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("PresetKeySettings");
							}
						}
						if (chkboDefaultKeyboardsLoad.Checked)
						{
							nlPos = (long)chkboDefaultKeyboardsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.DefaultKbdLayout, doCopy: true, out var pObject12) == SlpErrCode.SLPERR_OK)
								{
									((DefaultKbdList)pObject12).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.DefaultKbdLayout, pObject12);
									m_SlpClient.LockSetupObject(SlpSetupType.DefaultKbdLayout, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("DefaultKeyboards");
							}
						}
						if (chkboScheduledOpsLoad.Checked)
						{
							nlPos = (long)chkboScheduledOpsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ScheduledOps, doCopy: true, out var pObject13) == SlpErrCode.SLPERR_OK)
								{
									((ScheduledOpList)pObject13).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ScheduledOps, pObject13);
									m_SlpClient.LockSetupObject(SlpSetupType.ScheduledOps, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ScheduledOps");
							}
						}
						if (chkboImportDefsLoad.Checked)
						{
							nlPos = (long)chkboImportDefsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ImportDefinitions, doCopy: true, out var pObject14) == SlpErrCode.SLPERR_OK)
								{
									((SlpImportDefs)pObject14).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ImportDefinitions, pObject14);
									m_SlpClient.LockSetupObject(SlpSetupType.ImportDefinitions, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ImportDefs");
							}
						}
						if (chkboExportDefsLoad.Checked)
						{
							nlPos = (long)chkboExportDefsLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ExportDefinitions, doCopy: true, out var pObject15) == SlpErrCode.SLPERR_OK)
								{
									((SlpExportDefs)pObject15).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ExportDefinitions, pObject15);
									m_SlpClient.LockSetupObject(SlpSetupType.ExportDefinitions, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ExportDefs");
							}
						}
						// CommsErrorCodes, ScaleErrorCodes and PricePolicies are all deserialized
						// as SlpArrayList, matching the save side.
						if (chkboCommsErrorCodesLoad.Checked)
						{
							nlPos = (long)chkboCommsErrorCodesLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.CommsErrorCodes, doCopy: true, out var pObject16) == SlpErrCode.SLPERR_OK)
								{
									((SlpArrayList)pObject16).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.CommsErrorCodes, pObject16);
									m_SlpClient.LockSetupObject(SlpSetupType.CommsErrorCodes, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("CommsErrorCodes");
							}
						}
						if (chkboScaleErrorCodesLoad.Checked)
						{
							nlPos = (long)chkboScaleErrorCodesLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleErrorCodes, doCopy: true, out var pObject17) == SlpErrCode.SLPERR_OK)
								{
									((SlpArrayList)pObject17).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ScaleErrorCodes, pObject17);
									m_SlpClient.LockSetupObject(SlpSetupType.ScaleErrorCodes, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ScaleErrorCodes");
							}
						}
						if (chkboPluTextImportLoad.Checked)
						{
							nlPos = (long)chkboPluTextImportLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.PluTextDefinitions, doCopy: true, out var pObject18) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupPluImport)pObject18).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.PluTextDefinitions, pObject18);
									m_SlpClient.LockSetupObject(SlpSetupType.PluTextDefinitions, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("PluTextImport");
							}
						}
						if (chkboPricePoliciesLoad.Checked)
						{
							nlPos = (long)chkboPricePoliciesLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.PricePolicies, doCopy: true, out var pObject19) == SlpErrCode.SLPERR_OK)
								{
									((SlpArrayList)pObject19).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.PricePolicies, pObject19);
									m_SlpClient.LockSetupObject(SlpSetupType.PricePolicies, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("PricePolicies");
							}
						}
						// This section is reported as "Email", matching the box text rather than
						// the setup type name Emails.
						if (chkboEmailLoad.Checked)
						{
							nlPos = (long)chkboEmailLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.Emails, doCopy: true, out var pObject20) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupEmails)pObject20).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.Emails, pObject20);
									m_SlpClient.LockSetupObject(SlpSetupType.Emails, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("Email");
							}
						}
						if (chkboCustLogLoad.Checked)
						{
							nlPos = (long)chkboCustLogLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.CustLog, doCopy: true, out var pObject21) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupCustLog)pObject21).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.CustLog, pObject21);
									m_SlpClient.LockSetupObject(SlpSetupType.CustLog, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("CustLog");
							}
						}
						if (chkboTextImportLoad.Checked)
						{
							nlPos = (long)chkboTextImportLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.TextImport, doCopy: true, out var pObject22) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupImport)pObject22).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.TextImport, pObject22);
									m_SlpClient.LockSetupObject(SlpSetupType.TextImport, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("TextImport");
							}
						}
						if (chkboTextExportLoad.Checked)
						{
							nlPos = (long)chkboTextExportLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.TextExport, doCopy: true, out var pObject23) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupExport)pObject23).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.TextExport, pObject23);
									m_SlpClient.LockSetupObject(SlpSetupType.TextExport, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("TextExport");
							}
						}
						if (chkboLabelFormatLoad.Checked)
						{
							nlPos = (long)chkboLabelFormatLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.LabelFmt, doCopy: true, out var pObject24) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupLabelList)pObject24).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.LabelFmt, pObject24);
									m_SlpClient.LockSetupObject(SlpSetupType.LabelFmt, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("LabelFormat");
							}
						}
						if (chkboScaleConfigLoad.Checked)
						{
							nlPos = (long)chkboScaleConfigLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ScaleConfig, doCopy: true, out var pObject25) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupScaleConfigList)pObject25).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ScaleConfig, pObject25);
									m_SlpClient.LockSetupObject(SlpSetupType.ScaleConfig, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ScaleConfig");
							}
						}
						if (chkboCampaignFlgLoad.Checked)
						{
							nlPos = (long)chkboCampaignFlgLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.CampaignSettings, doCopy: true, out var pObject26) == SlpErrCode.SLPERR_OK)
								{
									((SlpCampaignSettings)pObject26).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.CampaignSettings, pObject26);
									m_SlpClient.LockSetupObject(SlpSetupType.CampaignSettings, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("CampaignFlg");
							}
						}
						// The load box is named MenuProtect, while the save box is named MenuProt.
						// Both refer to the MenuProtects setup type.
						if (chkboMenuProtectLoad.Checked)
						{
							nlPos = (long)chkboMenuProtectLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.MenuProtects, doCopy: true, out var pObject27) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupMenuProtects)pObject27).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.MenuProtects, pObject27);
									m_SlpClient.LockSetupObject(SlpSetupType.MenuProtects, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("MenuProtect");
							}
						}
						if (chkboProdReportFieldLoad.Checked)
						{
							// The cast unboxes the Tag that SetCheckBoxStatus set. A Tag that is
							// not a boxed long would throw InvalidCastException, which the catch
							// below turns into the generic failure message.
							nlPos = (long)chkboProdReportFieldLoad.Tag;
							if (nlPos != -1)
							{
								// Only the ProdReportField data is read from this offset. The
								// transaction-production data is then read from its own offset,
								// set just below.
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.ProdReportFieldSettings, doCopy: true, out var pObject28) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupProdReport)pObject28).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.ProdReportFieldSettings, pObject28);
									m_SlpClient.LockSetupObject(SlpSetupType.ProdReportFieldSettings, doLock: false);
								}
							}
							else
							{
								m_aErrorTypes.Add("ProdReportField");
							}
							// This Tag is set only in the remote-server branch of RefreshPageLoad.
							// ProdReportField can be enabled only on that branch.
							nlPos = (long)chkboProdTranReportFieldLoad.Tag;
							if (nlPos != -1)
							{
								binLoad.BaseStream.Position = nlPos;
								if (m_SlpClient.GetSetupObject(SlpSetupType.TransProdReportFieldSetup, doCopy: true, out var pObject29) == SlpErrCode.SLPERR_OK)
								{
									((SlpSetupTransactionProd)pObject29).SlpSerialize(ariLoad);
									m_SlpClient.PutSetupObject(SlpSetupType.TransProdReportFieldSetup, pObject29);
									m_SlpClient.LockSetupObject(SlpSetupType.TransProdReportFieldSetup, doLock: false);
								}
							}
							else
							{
								// A missing transaction-production marker is reported under the
								// same name as ProdReportField, so that name can appear twice in
								// the list.
								m_aErrorTypes.Add("ProdReportField");
							}
						}
						// The archive is closed before any message appears. The finally block then
						// closes the reader and the stream.
						ariLoad.Close();
						// An empty result means every ticked section was found. The success
						// message is shown only in that case.
						m_sErrorInfo = GetErrorInfo();
						if (m_sErrorInfo == "")
						{
							MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
						}
						else
						{
							// The list names only the sections whose marker was missing. Sections
							// skipped because GetSetupObject failed are not listed.
							MessageBox.Show(m_sErrorInfo, SlpApp.theApp.sSoftName);
						}
					}
					catch
					{
						// Any exception during loading shows one generic failure. Sections already
						// put before the failure stay applied.
						ariLoad.Close();
						MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
					}
					finally
					{
						// The reader and stream are closed on every path, so the file is not held
						// between loads.
						binLoad.Close();
						loadFileStream.Close();
						loadFileStream.Dispose();
					}
				}
			}
			// The cursor is reset here, including when the handler returned nothing because no
			// file was chosen or nothing was ticked.
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Builds the text listing missing sections. For example, two missing sections give the
		/// title, a blank line, then "PluFields\r\nEmail\r\n". With no missing sections it returns
		/// an empty string.
		/// </summary>
		private string GetErrorInfo()
		{
			// Starting from an empty string lets the caller test success with an equality check
			// against "".
			string result = "";
			if (m_aErrorTypes.Count > 0)
			{
				// The separator puts a line holding a single space between the translated title
				// and the names.
				result = ResourceManage.GetString("Error List") + "\r\n \r\n";
				foreach (string s in m_aErrorTypes)
				{
					// Each name ends in CRLF, so the text always ends with a line break. A name
					// added twice, as ProdReportField can be, appears twice.
					result = result + s + "\r\n";
				}
			}
			return result;
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			// Closing needs no file cleanup, because each handler opens and closes its own stream.
			Close();
		}

		/// <summary>
		/// Opens on the tab the caller asked for. Both pages start disabled until a file is chosen
		/// with Browse.
		/// </summary>
		private void ImportOrExportSetup_Load(object sender, EventArgs e)
		{
			// Only SaveToFile selects the save tab. Any other value, including the default, opens
			// the load tab.
			if (m_SelectSetupDataOps == SelectSetupDataOps.SaveToFile)
			{
				tabControl1.SelectedTab = tabPageSaveToFile;
			}
			else
			{
				tabControl1.SelectedTab = tabPageLoadFromFile;
			}
			// These settings repeat the designer's box settings, then fix the border and center
			// the dialog on its parent.
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.StartPosition = FormStartPosition.CenterParent;
			// Disabling every checkbox prevents a selection before a file exists to save to or
			// read markers from.
			RefreshPage(tabPageSaveToFile, bIsEnable: false);
			RefreshPage(tabPageLoadFromFile, bIsEnable: false);
			// Both file boxes start empty, so RefreshButton leaves both action buttons disabled
			// and shows the box for the selected tab.
			RefreshButton();
		}

		/// <summary>
		/// Sets Enabled on every control of the page to bIsEnable. Enabling box by box is done in
		/// RefreshPageSave and SetCheckBoxStatus, because which boxes may be enabled depends on the
		/// server type and on the file.
		/// </summary>
		private void RefreshPage(TabPage tabPage, bool bIsEnable)
		{
			foreach (Control ctl in tabPage.Controls)
			{
				if (!bIsEnable)
				{
					ctl.Enabled = bIsEnable;
				}
				else
				{
					ctl.Enabled = bIsEnable;
				}
			}
		}

		/// <summary>
		/// Every control on the pages is a CheckBoxEx. The cast depends on the pages holding
		/// nothing else.
		/// </summary>
		private bool IsSelected(TabPage tabPage)
		{
			// Checked is read regardless of Enabled, so a tick on a disabled box still counts.
			foreach (Control ctl in tabPage.Controls)
			{
				if (((CheckBoxEx)ctl).Checked)
				{
					// Returns at the first ticked box. An empty page, or one with no ticks,
					// returns false.
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Browse chooses the file for whichever tab is active. For Load it reads which sections
		/// the file contains. For Save it prepares the target file.
		/// </summary>
		private void btBrowse_Click(object sender, EventArgs e)
		{
			// The tab is recognized by the Name given to it in InitializeComponent.
			if (tabControl1.SelectedTab.Name == "tabPageLoadFromFile")
			{
				try
				{
					using (OpenFileDialog openSetupFileDialog = new OpenFileDialog())
					{
						// RestoreDirectory puts the process's current directory back after the
						// dialog closes, so later relative paths are not affected.
						openSetupFileDialog.RestoreDirectory = true;
						// The file dialogs open in the work directory: the desktop folder they
						// default to need not exist (Mono's dialog then fails).
						openSetupFileDialog.InitialDirectory = SlpApp.theApp.m_sWorkDirectory;
						openSetupFileDialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
						// Cancelling returns before RefreshButton runs, so the earlier file name,
						// page state and m_sSetupFile all stay as they were.
						if (openSetupFileDialog.ShowDialog() != DialogResult.OK)
						{
							return;
						}
						// The load page is disabled before rescanning so that, if reading fails,
						// no box stays enabled from the previously chosen file.
						RefreshPage(tabPageLoadFromFile, bIsEnable: false);
						txtFileNameLoad.Text = openSetupFileDialog.FileName;
					}
					// m_sSetupFile is set before the scan, because RefreshPageLoad opens the file
					// through this field.
					m_sSetupFile = txtFileNameLoad.Text;
					// If the scan throws, for example because the file cannot be opened, the catch
					// below handles it.
					RefreshPageLoad();
				}
				catch (Exception ex)
				{
					// Clearing the name makes RefreshButton, at the end of this handler, disable
					// Load.
					txtFileNameLoad.Text = "";
					m_sSetupFile = txtFileNameLoad.Text;
					MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				try
				{
					using (SaveFileDialog saveSetupFileDialog = new SaveFileDialog())
					{
						saveSetupFileDialog.RestoreDirectory = true;
						saveSetupFileDialog.InitialDirectory = SlpApp.theApp.m_sWorkDirectory;
						saveSetupFileDialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
						if (saveSetupFileDialog.ShowDialog() != DialogResult.OK)
						{
							return;
						}
						// The save page is disabled before the file is touched, so a failed delete
						// leaves no box enabled. The catch repeats this.
						RefreshPage(tabPageSaveToFile, bIsEnable: false);
						txtFileNameSave.Text = saveSetupFileDialog.FileName;
					}
					m_sSetupFile = txtFileNameSave.Text;
					// On OK the dialog normally returns a name. An empty one skips RefreshPageSave
					// and returns before RefreshButton, leaving the page disabled.
					if (m_sSetupFile == "")
					{
						return;
					}
					// An existing file is deleted when it is chosen. The save handler also
					// empties the file each time it writes.
					if (File.Exists(m_sSetupFile))
					{
						File.Delete(m_sSetupFile);
					}
					// Only after a name is chosen and any old file is gone are the boxes allowed
					// by the server type enabled.
					RefreshPageSave();
				}
				catch (Exception ex2)
				{
					MessageBox.Show(ex2.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// After a failure both the file name and the save page are reset, so Save
					// stays unavailable.
					txtFileNameSave.Text = "";
					m_sSetupFile = txtFileNameSave.Text;
					RefreshPage(tabPageSaveToFile, bIsEnable: false);
				}
			}
			// RefreshButton reads the file name back from the visible text box. It enables Save or
			// Load only when a name is present.
			RefreshButton();
		}

		/// <summary>
		/// Enables the save checkboxes allowed by the server type. A local server allows only
		/// General, ScaleSettings, dbSettings, UserSettings, LabelSizeSettings, ScaleErrorCodes,
		/// LabelFormat and ScaleConfig. This set must match the local branch of RefreshPageLoad.
		/// </summary>
		private void RefreshPageSave()
		{
			// The server type is read on each Browse, not cached, so the boxes offered follow the
			// client's current flag.
			if (m_SlpClient.m_bIsRemoteServer)
			{
				chkboGeneralSettingsSave.Enabled = true;
				chkboScaleSettingsSave.Enabled = true;
				chkboPluFieldsSave.Enabled = true;
				chkboStoreFieldsSave.Enabled = true;
				chkboTrayFieldsSave.Enabled = true;
				chkboProductionFieldsSave.Enabled = true;
				chkbodbSettingsSave.Enabled = true;
				chkboUserSettingsSave.Enabled = true;
				chkboScaleFontSettingsSave.Enabled = true;
				chkboLabelSizeSettingsSave.Enabled = true;
				chkboPresetKeySettingsSave.Enabled = true;
				chkboDefaultKeyboardsSave.Enabled = true;
				chkboScheduledOpsSave.Enabled = true;
				chkboImportDefsSave.Enabled = true;
				chkboExportDefsSave.Enabled = true;
				chkboCommsErrorCodesSave.Enabled = true;
				chkboScaleErrorCodesSave.Enabled = true;
				chkboPluTextImportSave.Enabled = true;
				chkboPricePoliciesSave.Enabled = true;
				chkboEmailSave.Enabled = true;
				chkboCustLogSave.Enabled = true;
				chkboTextImportSave.Enabled = true;
				chkboTextExportSave.Enabled = true;
				chkboLabelFormatSave.Enabled = true;
				chkboScaleConfigSave.Enabled = true;
				chkboCampaignFlgSave.Enabled = true;
				chkboMenuProtSave.Enabled = true;
				// Enabling ProdReportField also allows the transaction-production section to be
				// saved, because the save handler ties both sections to this box.
				chkboProdReportFieldSave.Enabled = true;
			}
			else
			{
				// On a local server only eight boxes are enabled. Disabling the others does not
				// clear their ticks, and IsSelected still counts such ticks.
				chkboGeneralSettingsSave.Enabled = true;
				chkboScaleSettingsSave.Enabled = true;
				chkboPluFieldsSave.Enabled = false;
				chkboStoreFieldsSave.Enabled = false;
				chkboTrayFieldsSave.Enabled = false;
				chkboProductionFieldsSave.Enabled = false;
				chkbodbSettingsSave.Enabled = true;
				chkboUserSettingsSave.Enabled = true;
				chkboScaleFontSettingsSave.Enabled = false;
				chkboLabelSizeSettingsSave.Enabled = true;
				chkboPresetKeySettingsSave.Enabled = false;
				chkboDefaultKeyboardsSave.Enabled = false;
				chkboScheduledOpsSave.Enabled = false;
				chkboImportDefsSave.Enabled = false;
				chkboExportDefsSave.Enabled = false;
				chkboCommsErrorCodesSave.Enabled = false;
				chkboScaleErrorCodesSave.Enabled = true;
				chkboPluTextImportSave.Enabled = false;
				chkboPricePoliciesSave.Enabled = false;
				chkboEmailSave.Enabled = false;
				chkboCustLogSave.Enabled = false;
				chkboTextImportSave.Enabled = false;
				chkboTextExportSave.Enabled = false;
				chkboLabelFormatSave.Enabled = true;
				chkboScaleConfigSave.Enabled = true;
				chkboCampaignFlgSave.Enabled = false;
				chkboMenuProtSave.Enabled = false;
				chkboProdReportFieldSave.Enabled = false;
			}
		}

		/// <summary>
		/// Stores the data offset found for a section in the checkbox's Tag, which the load handler
		/// reads back. The box is enabled only when the marker was found (position not -1). It is
		/// always left unticked so each newly chosen file starts with no selection.
		/// </summary>
		private void SetCheckBoxStatus(CheckBoxEx checkbox, long nlPosition)
		{
			// A box whose marker is missing cannot be ticked by the user, which is what lets the
			// load handler unbox Tag without a null check.
			checkbox.Enabled = (nlPosition != -1);
			checkbox.Checked = false;
			// Tag receives a boxed long, and btLoadFromFile_Click unboxes it with a (long) cast.
			// Unboxing requires exactly this type.
			checkbox.Tag = nlPosition;
		}

		/// <summary>
		/// Opens the chosen file and finds the data offset of each section, in the same order the
		/// save handler writes the markers. The search order must match the write order, because
		/// each search continues from the previous hit.
		/// </summary>
		private void RefreshPageLoad()
		{
			// A blank path skips the scan, and the load boxes keep the disabled state the caller
			// set.
			if (!(m_sSetupFile.Trim() == ""))
			{
				// If the file cannot be opened, the exception escapes here, before the try, and is
				// caught in btBrowse_Click.
				FileStream loadFileStream = new FileStream(m_sSetupFile, FileMode.Open, FileAccess.Read);
				BinaryReader binLoad = new BinaryReader(loadFileStream);
				// The scan reads through binLoad directly. The archive is created so that it is
				// closed with the others in the finally block.
				SlpArchive ariLoad = new SlpArchive(binLoad);
				long nlSpecStrPos = 0L;
				// nlCurrentPos passes by ref through every search, so each marker is looked for
				// after the previous hit. For example, if General's data starts at 25 and runs for
				// 300 bytes, the ScaleSettings search starts at 25 and steps through those 300
				// bytes before reaching its marker.
				long nlCurrentPos = 0L;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					// A remote server offers every section. A local server offers only the eight
					// sections enabled in RefreshPageSave, so only those markers are searched and
					// only those boxes can be enabled.
					if (m_SlpClient.m_bIsRemoteServer)
					{
						// Each call below both finds a marker and moves nlCurrentPos, so the calls
						// must stay in the order the save handler writes the markers.
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("GeneralSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboGeneralSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("PluFieldsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboPluFieldsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("StoreFieldsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboStoreFieldsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("TrayFieldsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboTrayFieldsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ProductionFieldsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboProductionFieldsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("dbSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkbodbSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("UserSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboUserSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleFontSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleFontSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("LabelSizeSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboLabelSizeSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("PresetKeySettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboPresetKeySettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("DefaultKeyboardsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboDefaultKeyboardsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScheduledOpsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScheduledOpsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ImportDefsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboImportDefsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ExportDefsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboExportDefsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("CommsErrorCodesSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboCommsErrorCodesLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleErrorCodesSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleErrorCodesLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("PluTextImportSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboPluTextImportLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("PricePoliciesSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboPricePoliciesLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("EmailSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboEmailLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("CustLogSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboCustLogLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("TextImportSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboTextImportLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("TextExportSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboTextExportLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("LabelFormatSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboLabelFormatLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleConfigSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleConfigLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("CampaignFlgSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboCampaignFlgLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("MenuProtectSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboMenuProtectLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ProdReportFieldSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboProdReportFieldLoad, nlSpecStrPos);
						// The transaction-production marker has no checkbox of its own. It is
						// saved and loaded together with ProdReportField, so only its offset is
						// kept in the hidden box's Tag.
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ProdTranReportFieldSlpFlag", binLoad, ref nlCurrentPos);
						// Setting only Tag, and not going through SetCheckBoxStatus, leaves this
						// box's Enabled and Checked untouched.
						chkboProdTranReportFieldLoad.Tag = nlSpecStrPos;
					}
					else
					{
						// On a local server only the eight allowed markers are searched. The
						// remaining load boxes stay as RefreshPage left them, disabled.
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("GeneralSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboGeneralSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("dbSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkbodbSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("UserSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboUserSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("LabelSizeSettingsSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboLabelSizeSettingsLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleErrorCodesSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleErrorCodesLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("LabelFormatSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboLabelFormatLoad, nlSpecStrPos);
						nlSpecStrPos = GetSpecStringPositionInBinaryFile("ScaleConfigSlpFlag", binLoad, ref nlCurrentPos);
						SetCheckBoxStatus(chkboScaleConfigLoad, nlSpecStrPos);
					}
				}
				catch (Exception)
				{
					// Exceptions propagate to btBrowse_Click. That handler shows the message and
					// clears the chosen file name.
					throw;
				}
				finally
				{
					// The cursor is reset and the file is closed whether or not the scan
					// succeeded, so the file is not kept open between browsing and loading.
					Cursor.Current = Cursors.Default;
					// The archive, the reader and the stream are each closed, so the file can be
					// reopened by the load handler later.
					ariLoad.Close();
					binLoad.Close();
					loadFileStream.Close();
					loadFileStream.Dispose();
				}
			}
		}

		/// <summary>
		/// Shows the file box and button for the current tab. It resets m_sSetupFile from that
		/// tab's box, so switching tabs never keeps the other tab's file.
		/// </summary>
		private void RefreshButton()
		{
			// The tab is recognized by its Name, as in btBrowse_Click.
			if (tabControl1.SelectedTab.Name == "tabPageSaveToFile")
			{
				txtFileNameSave.Visible = true;
				txtFileNameLoad.Visible = false;
				// The other tab's button is always disabled, so only the visible tab's action can
				// run.
				btLoadFromFile.Enabled = false;
				// Trim means a name made only of spaces is treated as no file.
				m_sSetupFile = txtFileNameSave.Text.Trim();
				if (m_sSetupFile.Trim() != "")
				{
					btSave2File.Enabled = true;
				}
				else
				{
					btSave2File.Enabled = false;
				}
				// Returns so that the load-tab settings below are applied only when the load tab
				// is visible.
				return;
			}
			txtFileNameSave.Visible = false;
			txtFileNameLoad.Visible = true;
			// Save is disabled first, so the save handler cannot act on the load file name.
			btSave2File.Enabled = false;
			// The load file box is moved onto the save box's position, so both tabs show the name
			// in the same place.
			txtFileNameLoad.Location = txtFileNameSave.Location;
			// This overwrites any save file name held in m_sSetupFile. The save name stays in its
			// own box and returns when the save tab is shown again.
			m_sSetupFile = txtFileNameLoad.Text.Trim();
			if (m_sSetupFile.Trim() != "")
			{
				btLoadFromFile.Enabled = true;
			}
			else
			{
				btLoadFromFile.Enabled = false;
			}
		}

		/// <summary>
		/// Switching tabs must re-sync the file name and buttons, because the Save and Load buttons
		/// act on m_sSetupFile.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching tabs neither rescans the file nor changes any checkbox. Only the visible
			// file box, m_sSetupFile and the two action buttons are updated.
			RefreshButton();
		}
	}
}

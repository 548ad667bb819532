/*
 * Shows the setup blocks this client may edit, as icons in a list view and as entries under the
 * Configuration menu, and opens the matching editor when an entry is double-clicked or chosen.
 * RefreshAllMenuLink rebuilds the list and sets menu visibility on load, and again when a
 * general-settings edit changes LAN-key support. RefreshMenuLinkIndicator adds or drops the two
 * Iz7000 item entries after scale edits. Editors reach the server through the shared m_SlpClient,
 * which the caller must assign before the form loads, because Form1_Load uses it at once. Editor
 * errors go to HandleException, and whole-setup and selected-setup file transfer sit under the
 * same menu.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.Menus;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Main window of the setup tool. Each settings block is edited through a Do...Setup method
	/// that fetches it with a lock, shows its dialog, writes it back only when the dialog reports a
	/// change or OK, and then releases every lock it took.
	/// </summary>
	public class SetupUtility : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Large-icon list of available setup blocks. Each item's Tag holds the SetupUtilMenu value
		/// that MainListView_DoubleClick switches on, and its ImageIndex picks from imageLarge.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.ListViewEx MainListView;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// File, Configuration and Help menus. The constructor passes their items to
		/// ResourceManage.ChangeMenuText to replace the designer texts.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuItem1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem2;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem3;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuProdData;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuItem6;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuSaveSetup;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuLoadSetup;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem13;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuHelpIndex;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuAbout;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem14;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuServerConnection;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuGeneralSettings;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuConfigureDatabase;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuConfigureUsers;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuConfigureScales;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPluFields;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuStoreFields;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuTrayFields;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPresetKeys;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuScaleFonts;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuErrorCodes;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPluTextImport;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuPricePolicy;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuEmail;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuCustomLog;
        /// <summary>
        /// Small icons for the menu items. The designer names entries 0 to 32 in both this list and
        /// imageLarge, so the same index is valid in either list.
        /// </summary>
        private System.Windows.Forms.ImageList image;
		private System.Windows.Forms.ImageList imageLarge;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuScaleConfig;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuLabelFormat;
		/// <summary>
		/// Separator in front of the selected save and load entries. Form1_Load hides it along with
		/// them when LAN-key support is missing.
		/// </summary>
		private Teltavik.Slp.UI.Menus.MenuItemEx menuItem5;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuSaveSelectedSetup;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuLoadSelectedSetup;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuItem4;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuCampaignFlag;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuProtect;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuProdReportFiels;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuItemTextImport;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuItemFields;
		/// <summary>
		/// Connection to the setup server, used by each editor and handed to each dialog. It starts
		/// as null, so it must be assigned before Load fires.
		/// </summary>
		public SlpClient m_SlpClient = null;
		/// <summary>
		/// When true, closing the form shows the ConfirmRefreshSetup message after the form size
		/// has been saved.
		/// </summary>
		public bool m_bShowRefreshMsg;
		/// <summary>
		/// Created once and reused so RefreshMenuLinkIndicator can find, add or remove these exact
		/// instances by reference; a fresh item each time would never match IndexOf or Remove.
		/// </summary>
		ListViewItem listItemImp = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ItemImportSetup));
		/// <summary>
		/// Same reuse rule as listItemImp. Its Tag and ImageIndex are filled in whenever
		/// RefreshMenuLinkIndicator adds it to the list.
		/// </summary>
		ListViewItem listItemFeilds =  new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ItemFields));

		/// <summary>
		/// The flag only controls the closing message. The list and menu setup waits for
		/// Form1_Load, once m_SlpClient has been set.
		/// </summary>
		public SetupUtility(bool bShowRefreshMsg)
		{
			// Must come first, because the translation calls below walk the menus and controls it
			// creates.
			InitializeComponent();

            // update popup menu text
            ResourceManage.ChangeMenuText(mainMenu1.MenuItems);
            ResourceManage.ChangeControlText(this.Controls);
            // Runs after the menu translation so that the translation does not overwrite the lite
            // About text.
            if (SlpApp.theApp.m_bIsLiteVersion)
            {
                ((MenuItem)menuAbout).Text = "About ScaleLink Pro 5 Lite Setup Utility";
            }
			m_bShowRefreshMsg = bShowRefreshMsg;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupUtility));
            this.MainListView = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.imageLarge = new System.Windows.Forms.ImageList(this.components);
            this.image = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem2 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem3 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuServerConnection = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuGeneralSettings = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuConfigureDatabase = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuConfigureUsers = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuConfigureScales = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuProdData = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPresetKeys = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuScaleFonts = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuErrorCodes = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPluTextImport = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItemTextImport = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPricePolicy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEmail = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCustomLog = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCampaignFlag = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuScaleConfig = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuLabelFormat = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem4 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPluFields = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItemFields = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuProdReportFiels = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuStoreFields = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuTrayFields = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuProtect = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem6 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuSaveSetup = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuLoadSetup = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem5 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuSaveSelectedSetup = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuLoadSelectedSetup = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem13 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuHelpIndex = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem14 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuAbout = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.SuspendLayout();
            // 
            // MainListView
            // 
            this.MainListView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.MainListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainListView.Font = new System.Drawing.Font("Tahoma", 9F);
            this.MainListView.HideSelection = false;
            this.MainListView.LargeImageList = this.imageLarge;
            this.MainListView.Location = new System.Drawing.Point(0, 0);
            this.MainListView.MultiSelect = false;
            this.MainListView.Name = "MainListView";
            this.MainListView.Size = new System.Drawing.Size(628, 339);
            this.MainListView.TabIndex = 0;
            this.MainListView.UseCompatibleStateImageBehavior = false;
            this.MainListView.DoubleClick += new System.EventHandler(this.MainListView_DoubleClick);
            // 
            // imageLarge
            // 
            this.imageLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageLarge.ImageStream")));
            this.imageLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageLarge.Images.SetKeyName(0, "");
            this.imageLarge.Images.SetKeyName(1, "");
            this.imageLarge.Images.SetKeyName(2, "");
            this.imageLarge.Images.SetKeyName(3, "");
            this.imageLarge.Images.SetKeyName(4, "");
            this.imageLarge.Images.SetKeyName(5, "");
            this.imageLarge.Images.SetKeyName(6, "");
            this.imageLarge.Images.SetKeyName(7, "");
            this.imageLarge.Images.SetKeyName(8, "");
            this.imageLarge.Images.SetKeyName(9, "");
            this.imageLarge.Images.SetKeyName(10, "");
            this.imageLarge.Images.SetKeyName(11, "");
            this.imageLarge.Images.SetKeyName(12, "");
            this.imageLarge.Images.SetKeyName(13, "");
            this.imageLarge.Images.SetKeyName(14, "");
            this.imageLarge.Images.SetKeyName(15, "");
            this.imageLarge.Images.SetKeyName(16, "");
            this.imageLarge.Images.SetKeyName(17, "");
            this.imageLarge.Images.SetKeyName(18, "");
            this.imageLarge.Images.SetKeyName(19, "");
            this.imageLarge.Images.SetKeyName(20, "");
            this.imageLarge.Images.SetKeyName(21, "");
            this.imageLarge.Images.SetKeyName(22, "");
            this.imageLarge.Images.SetKeyName(23, "");
            this.imageLarge.Images.SetKeyName(24, "");
            this.imageLarge.Images.SetKeyName(25, "");
            this.imageLarge.Images.SetKeyName(26, "");
            this.imageLarge.Images.SetKeyName(27, "");
            this.imageLarge.Images.SetKeyName(28, "");
            this.imageLarge.Images.SetKeyName(29, "");
            this.imageLarge.Images.SetKeyName(30, "");
            this.imageLarge.Images.SetKeyName(31, "IZ-12.png");
            this.imageLarge.Images.SetKeyName(32, "IZ-13.png");
            // 
            // image
            // 
            this.image.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image.ImageStream")));
            this.image.TransparentColor = System.Drawing.Color.Transparent;
            this.image.Images.SetKeyName(0, "");
            this.image.Images.SetKeyName(1, "");
            this.image.Images.SetKeyName(2, "");
            this.image.Images.SetKeyName(3, "");
            this.image.Images.SetKeyName(4, "");
            this.image.Images.SetKeyName(5, "");
            this.image.Images.SetKeyName(6, "");
            this.image.Images.SetKeyName(7, "");
            this.image.Images.SetKeyName(8, "");
            this.image.Images.SetKeyName(9, "");
            this.image.Images.SetKeyName(10, "");
            this.image.Images.SetKeyName(11, "");
            this.image.Images.SetKeyName(12, "");
            this.image.Images.SetKeyName(13, "");
            this.image.Images.SetKeyName(14, "");
            this.image.Images.SetKeyName(15, "");
            this.image.Images.SetKeyName(16, "");
            this.image.Images.SetKeyName(17, "");
            this.image.Images.SetKeyName(18, "");
            this.image.Images.SetKeyName(19, "");
            this.image.Images.SetKeyName(20, "");
            this.image.Images.SetKeyName(21, "");
            this.image.Images.SetKeyName(22, "");
            this.image.Images.SetKeyName(23, "");
            this.image.Images.SetKeyName(24, "");
            this.image.Images.SetKeyName(25, "");
            this.image.Images.SetKeyName(26, "");
            this.image.Images.SetKeyName(27, "");
            this.image.Images.SetKeyName(28, "");
            this.image.Images.SetKeyName(29, "");
            this.image.Images.SetKeyName(30, "");
            this.image.Images.SetKeyName(31, "IZ-12.png");
            this.image.Images.SetKeyName(32, "IZ-13.png");
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem3,
            this.menuItem13});
            // 
            // menuItem1
            // 
            this.menuItem1.ClickHandler = null;
            this.menuItem1.Icon = null;
            this.menuItem1.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem1.ImageIndex = -1;
            this.menuItem1.ImageList = null;
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2});
            this.menuItem1.Operation = null;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.ShortcutText = "";
            this.menuItem1.Text = "File";
            // 
            // menuItem2
            // 
            this.menuItem2.ClickHandler = null;
            this.menuItem2.Icon = null;
            this.menuItem2.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem2.ImageIndex = 1;
            this.menuItem2.ImageList = this.image;
            this.menuItem2.Index = 0;
            this.menuItem2.Operation = null;
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.ShortcutText = "";
            this.menuItem2.Text = "Exit";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.ClickHandler = null;
            this.menuItem3.Icon = null;
            this.menuItem3.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem3.ImageIndex = -1;
            this.menuItem3.ImageList = null;
            this.menuItem3.Index = 1;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuServerConnection,
            this.menuGeneralSettings,
            this.menuConfigureDatabase,
            this.menuConfigureUsers,
            this.menuConfigureScales,
            this.menuProdData,
            this.menuPresetKeys,
            this.menuScaleFonts,
            this.menuErrorCodes,
            this.menuPluTextImport,
            this.menuItemTextImport,
            this.menuPricePolicy,
            this.menuEmail,
            this.menuCustomLog,
            this.menuCampaignFlag,
            this.menuScaleConfig,
            this.menuLabelFormat,
            this.menuItem4,
            this.menuPluFields,
            this.menuItemFields,
            this.menuProdReportFiels,
            this.menuStoreFields,
            this.menuTrayFields,
            this.menuProtect,
            this.menuItem6,
            this.menuSaveSetup,
            this.menuLoadSetup,
            this.menuItem5,
            this.menuSaveSelectedSetup,
            this.menuLoadSelectedSetup});
            this.menuItem3.Operation = null;
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.ShortcutText = "";
            this.menuItem3.Text = "Configuration";
            // 
            // menuServerConnection
            // 
            this.menuServerConnection.ClickHandler = null;
            this.menuServerConnection.Icon = null;
            this.menuServerConnection.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuServerConnection.ImageIndex = 2;
            this.menuServerConnection.ImageList = this.image;
            this.menuServerConnection.Index = 0;
            this.menuServerConnection.Operation = null;
            this.menuServerConnection.OwnerDraw = true;
            this.menuServerConnection.ShortcutText = "";
            this.menuServerConnection.Text = "Server Connection";
            this.menuServerConnection.Click += new System.EventHandler(this.menuServerConnection_Click);
            // 
            // menuGeneralSettings
            // 
            this.menuGeneralSettings.ClickHandler = null;
            this.menuGeneralSettings.Icon = null;
            this.menuGeneralSettings.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuGeneralSettings.ImageIndex = 3;
            this.menuGeneralSettings.ImageList = this.image;
            this.menuGeneralSettings.Index = 1;
            this.menuGeneralSettings.Operation = null;
            this.menuGeneralSettings.OwnerDraw = true;
            this.menuGeneralSettings.ShortcutText = "";
            this.menuGeneralSettings.Text = "General Settings";
            this.menuGeneralSettings.Click += new System.EventHandler(this.menuGeneralSettings_Click);
            // 
            // menuConfigureDatabase
            // 
            this.menuConfigureDatabase.ClickHandler = null;
            this.menuConfigureDatabase.Icon = null;
            this.menuConfigureDatabase.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuConfigureDatabase.ImageIndex = 4;
            this.menuConfigureDatabase.ImageList = this.image;
            this.menuConfigureDatabase.Index = 2;
            this.menuConfigureDatabase.Operation = null;
            this.menuConfigureDatabase.OwnerDraw = true;
            this.menuConfigureDatabase.ShortcutText = "";
            this.menuConfigureDatabase.Text = "Database";
            this.menuConfigureDatabase.Click += new System.EventHandler(this.menuConfigureDatabase_Click);
            // 
            // menuConfigureUsers
            // 
            this.menuConfigureUsers.ClickHandler = null;
            this.menuConfigureUsers.Icon = null;
            this.menuConfigureUsers.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuConfigureUsers.ImageIndex = 5;
            this.menuConfigureUsers.ImageList = this.image;
            this.menuConfigureUsers.Index = 3;
            this.menuConfigureUsers.Operation = null;
            this.menuConfigureUsers.OwnerDraw = true;
            this.menuConfigureUsers.ShortcutText = "";
            this.menuConfigureUsers.Text = "Users";
            this.menuConfigureUsers.Click += new System.EventHandler(this.menuConfigureUsers_Click);
            // 
            // menuConfigureScales
            // 
            this.menuConfigureScales.ClickHandler = null;
            this.menuConfigureScales.Icon = null;
            this.menuConfigureScales.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuConfigureScales.ImageIndex = 6;
            this.menuConfigureScales.ImageList = this.image;
            this.menuConfigureScales.Index = 4;
            this.menuConfigureScales.Operation = null;
            this.menuConfigureScales.OwnerDraw = true;
            this.menuConfigureScales.ShortcutText = "";
            this.menuConfigureScales.Text = "Scales";
            this.menuConfigureScales.Click += new System.EventHandler(this.menuConfigureScales_Click);
            // 
            // menuProdData
            // 
            this.menuProdData.ClickHandler = null;
            this.menuProdData.Icon = null;
            this.menuProdData.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuProdData.ImageIndex = 7;
            this.menuProdData.ImageList = this.image;
            this.menuProdData.Index = 5;
            this.menuProdData.Operation = null;
            this.menuProdData.OwnerDraw = true;
            this.menuProdData.ShortcutText = "";
            this.menuProdData.Text = "Production Data";
            this.menuProdData.Click += new System.EventHandler(this.menuProdData_Click);
            // 
            // menuPresetKeys
            // 
            this.menuPresetKeys.ClickHandler = null;
            this.menuPresetKeys.Icon = null;
            this.menuPresetKeys.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPresetKeys.ImageIndex = 8;
            this.menuPresetKeys.ImageList = this.image;
            this.menuPresetKeys.Index = 6;
            this.menuPresetKeys.Operation = null;
            this.menuPresetKeys.OwnerDraw = true;
            this.menuPresetKeys.ShortcutText = "";
            this.menuPresetKeys.Text = "Preset Keys";
            this.menuPresetKeys.Click += new System.EventHandler(this.menuPresetKeys_Click);
            // 
            // menuScaleFonts
            // 
            this.menuScaleFonts.ClickHandler = null;
            this.menuScaleFonts.Icon = null;
            this.menuScaleFonts.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuScaleFonts.ImageIndex = 9;
            this.menuScaleFonts.ImageList = this.image;
            this.menuScaleFonts.Index = 7;
            this.menuScaleFonts.Operation = null;
            this.menuScaleFonts.OwnerDraw = true;
            this.menuScaleFonts.ShortcutText = "";
            this.menuScaleFonts.Text = "Scale Fonts";
            this.menuScaleFonts.Click += new System.EventHandler(this.menuScaleFonts_Click);
            // 
            // menuErrorCodes
            // 
            this.menuErrorCodes.ClickHandler = null;
            this.menuErrorCodes.Icon = null;
            this.menuErrorCodes.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuErrorCodes.ImageIndex = 10;
            this.menuErrorCodes.ImageList = this.image;
            this.menuErrorCodes.Index = 8;
            this.menuErrorCodes.Operation = null;
            this.menuErrorCodes.OwnerDraw = true;
            this.menuErrorCodes.ShortcutText = "";
            this.menuErrorCodes.Text = "Scale Error Codes";
            this.menuErrorCodes.Click += new System.EventHandler(this.menuErrorCodes_Click);
            // 
            // menuPluTextImport
            // 
            this.menuPluTextImport.ClickHandler = null;
            this.menuPluTextImport.Icon = null;
            this.menuPluTextImport.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPluTextImport.ImageIndex = 11;
            this.menuPluTextImport.ImageList = this.image;
            this.menuPluTextImport.Index = 9;
            this.menuPluTextImport.Operation = null;
            this.menuPluTextImport.OwnerDraw = true;
            this.menuPluTextImport.ShortcutText = "";
            this.menuPluTextImport.Text = "PLU Text Import Setup";
            this.menuPluTextImport.Click += new System.EventHandler(this.menuPluTextImport_Click);
            // 
            // menuItemTextImport
            // 
            this.menuItemTextImport.ClickHandler = null;
            this.menuItemTextImport.Icon = null;
            this.menuItemTextImport.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItemTextImport.ImageIndex = 31;
            this.menuItemTextImport.ImageList = this.image;
            this.menuItemTextImport.Index = 10;
            this.menuItemTextImport.Operation = null;
            this.menuItemTextImport.OwnerDraw = true;
            this.menuItemTextImport.ShortcutText = "";
            this.menuItemTextImport.Text = "Item Text Import Setup";
            this.menuItemTextImport.Click += new System.EventHandler(this.menuItemTextImport_Click);
            // 
            // menuPricePolicy
            // 
            this.menuPricePolicy.ClickHandler = null;
            this.menuPricePolicy.Icon = null;
            this.menuPricePolicy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPricePolicy.ImageIndex = 12;
            this.menuPricePolicy.ImageList = this.image;
            this.menuPricePolicy.Index = 11;
            this.menuPricePolicy.Operation = null;
            this.menuPricePolicy.OwnerDraw = true;
            this.menuPricePolicy.ShortcutText = "";
            this.menuPricePolicy.Text = "Price Policy (for bulk price change)";
            this.menuPricePolicy.Click += new System.EventHandler(this.menuPricePolicy_Click);
            // 
            // menuEmail
            // 
            this.menuEmail.ClickHandler = null;
            this.menuEmail.Icon = null;
            this.menuEmail.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEmail.ImageIndex = 13;
            this.menuEmail.ImageList = this.image;
            this.menuEmail.Index = 12;
            this.menuEmail.Operation = null;
            this.menuEmail.OwnerDraw = true;
            this.menuEmail.ShortcutText = "";
            this.menuEmail.Text = "Email";
            this.menuEmail.Click += new System.EventHandler(this.menuEmail_Click);
            // 
            // menuCustomLog
            // 
            this.menuCustomLog.ClickHandler = null;
            this.menuCustomLog.Icon = null;
            this.menuCustomLog.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCustomLog.ImageIndex = 14;
            this.menuCustomLog.ImageList = this.image;
            this.menuCustomLog.Index = 13;
            this.menuCustomLog.Operation = null;
            this.menuCustomLog.OwnerDraw = true;
            this.menuCustomLog.ShortcutText = "";
            this.menuCustomLog.Text = "Custom Log";
            this.menuCustomLog.Click += new System.EventHandler(this.menuCustomLog_Click);
            // 
            // menuCampaignFlag
            // 
            this.menuCampaignFlag.ClickHandler = null;
            this.menuCampaignFlag.Icon = null;
            this.menuCampaignFlag.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCampaignFlag.ImageIndex = 27;
            this.menuCampaignFlag.ImageList = this.image;
            this.menuCampaignFlag.Index = 14;
            this.menuCampaignFlag.Operation = null;
            this.menuCampaignFlag.OwnerDraw = true;
            this.menuCampaignFlag.ShortcutText = "";
            this.menuCampaignFlag.Text = "Campaign Flag";
            this.menuCampaignFlag.Click += new System.EventHandler(this.menuCampaignFlag_Click);
            // 
            // menuScaleConfig
            // 
            this.menuScaleConfig.ClickHandler = null;
            this.menuScaleConfig.Icon = null;
            this.menuScaleConfig.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuScaleConfig.ImageIndex = 24;
            this.menuScaleConfig.ImageList = this.image;
            this.menuScaleConfig.Index = 15;
            this.menuScaleConfig.Operation = "";
            this.menuScaleConfig.OwnerDraw = true;
            this.menuScaleConfig.ShortcutText = "";
            this.menuScaleConfig.Text = "Scale Configuration";
            this.menuScaleConfig.Click += new System.EventHandler(this.menuScaleConfig_Click);
            // 
            // menuLabelFormat
            // 
            this.menuLabelFormat.ClickHandler = null;
            this.menuLabelFormat.Icon = null;
            this.menuLabelFormat.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuLabelFormat.ImageIndex = 25;
            this.menuLabelFormat.ImageList = this.image;
            this.menuLabelFormat.Index = 16;
            this.menuLabelFormat.Operation = null;
            this.menuLabelFormat.OwnerDraw = true;
            this.menuLabelFormat.ShortcutText = "";
            this.menuLabelFormat.Text = "Label Format";
            this.menuLabelFormat.Click += new System.EventHandler(this.menuLabelFormat_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.ClickHandler = null;
            this.menuItem4.Icon = null;
            this.menuItem4.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem4.ImageIndex = -1;
            this.menuItem4.ImageList = null;
            this.menuItem4.Index = 17;
            this.menuItem4.Operation = null;
            this.menuItem4.ShortcutText = "";
            this.menuItem4.Text = "-";
            // 
            // menuPluFields
            // 
            this.menuPluFields.ClickHandler = null;
            this.menuPluFields.Icon = null;
            this.menuPluFields.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPluFields.ImageIndex = 15;
            this.menuPluFields.ImageList = this.image;
            this.menuPluFields.Index = 18;
            this.menuPluFields.Operation = null;
            this.menuPluFields.OwnerDraw = true;
            this.menuPluFields.ShortcutText = "";
            this.menuPluFields.Text = "PLU Fields";
            this.menuPluFields.Click += new System.EventHandler(this.menuPluFields_Click);
            // 
            // menuItemFields
            // 
            this.menuItemFields.ClickHandler = null;
            this.menuItemFields.Icon = null;
            this.menuItemFields.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItemFields.ImageIndex = 32;
            this.menuItemFields.ImageList = this.image;
            this.menuItemFields.Index = 19;
            this.menuItemFields.Operation = null;
            this.menuItemFields.OwnerDraw = true;
            this.menuItemFields.ShortcutText = "";
            this.menuItemFields.Text = "Item Fields";
            this.menuItemFields.Click += new System.EventHandler(this.menuItemFields_Click);
            // 
            // menuProdReportFiels
            // 
            this.menuProdReportFiels.ClickHandler = null;
            this.menuProdReportFiels.Icon = null;
            this.menuProdReportFiels.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuProdReportFiels.ImageIndex = 29;
            this.menuProdReportFiels.ImageList = this.image;
            this.menuProdReportFiels.Index = 20;
            this.menuProdReportFiels.Operation = null;
            this.menuProdReportFiels.OwnerDraw = true;
            this.menuProdReportFiels.ShortcutText = "";
            this.menuProdReportFiels.Text = "Product Report Fields";
            this.menuProdReportFiels.Click += new System.EventHandler(this.menuProdReportFiels_Click);
            // 
            // menuStoreFields
            // 
            this.menuStoreFields.ClickHandler = null;
            this.menuStoreFields.Icon = null;
            this.menuStoreFields.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuStoreFields.ImageIndex = 16;
            this.menuStoreFields.ImageList = this.image;
            this.menuStoreFields.Index = 21;
            this.menuStoreFields.Operation = null;
            this.menuStoreFields.OwnerDraw = true;
            this.menuStoreFields.ShortcutText = "";
            this.menuStoreFields.Text = "Store Fields";
            this.menuStoreFields.Click += new System.EventHandler(this.menuStoreFields_Click);
            // 
            // menuTrayFields
            // 
            this.menuTrayFields.ClickHandler = null;
            this.menuTrayFields.Icon = null;
            this.menuTrayFields.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuTrayFields.ImageIndex = 17;
            this.menuTrayFields.ImageList = this.image;
            this.menuTrayFields.Index = 22;
            this.menuTrayFields.Operation = null;
            this.menuTrayFields.OwnerDraw = true;
            this.menuTrayFields.ShortcutText = "";
            this.menuTrayFields.Text = "Tray Fields";
            this.menuTrayFields.Click += new System.EventHandler(this.menuTrayFields_Click);
            // 
            // menuProtect
            // 
            this.menuProtect.ClickHandler = null;
            this.menuProtect.Icon = null;
            this.menuProtect.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuProtect.ImageIndex = 28;
            this.menuProtect.ImageList = this.image;
            this.menuProtect.Index = 23;
            this.menuProtect.Operation = null;
            this.menuProtect.OwnerDraw = true;
            this.menuProtect.ShortcutText = "";
            this.menuProtect.Text = "&Menu Protect";
            this.menuProtect.Click += new System.EventHandler(this.menuProtect_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.ClickHandler = null;
            this.menuItem6.Icon = null;
            this.menuItem6.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem6.ImageIndex = -1;
            this.menuItem6.ImageList = null;
            this.menuItem6.Index = 24;
            this.menuItem6.Operation = null;
            this.menuItem6.OwnerDraw = true;
            this.menuItem6.ShortcutText = "";
            this.menuItem6.Text = "-";
            // 
            // menuSaveSetup
            // 
            this.menuSaveSetup.ClickHandler = null;
            this.menuSaveSetup.Icon = null;
            this.menuSaveSetup.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuSaveSetup.ImageIndex = 18;
            this.menuSaveSetup.ImageList = this.image;
            this.menuSaveSetup.Index = 25;
            this.menuSaveSetup.Operation = null;
            this.menuSaveSetup.OwnerDraw = true;
            this.menuSaveSetup.ShortcutText = "";
            this.menuSaveSetup.Text = "Save Setup";
            this.menuSaveSetup.Click += new System.EventHandler(this.menuSaveSetup_Click);
            // 
            // menuLoadSetup
            // 
            this.menuLoadSetup.ClickHandler = null;
            this.menuLoadSetup.Icon = null;
            this.menuLoadSetup.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuLoadSetup.ImageIndex = 19;
            this.menuLoadSetup.ImageList = this.image;
            this.menuLoadSetup.Index = 26;
            this.menuLoadSetup.Operation = null;
            this.menuLoadSetup.OwnerDraw = true;
            this.menuLoadSetup.ShortcutText = "";
            this.menuLoadSetup.Text = "Load Setup";
            this.menuLoadSetup.Click += new System.EventHandler(this.menuLoadSetup_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.ClickHandler = null;
            this.menuItem5.Icon = null;
            this.menuItem5.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem5.ImageIndex = -1;
            this.menuItem5.ImageList = null;
            this.menuItem5.Index = 27;
            this.menuItem5.Operation = null;
            this.menuItem5.OwnerDraw = true;
            this.menuItem5.ShortcutText = "";
            this.menuItem5.Text = "-";
            // 
            // menuSaveSelectedSetup
            // 
            this.menuSaveSelectedSetup.ClickHandler = null;
            this.menuSaveSelectedSetup.Icon = null;
            this.menuSaveSelectedSetup.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuSaveSelectedSetup.ImageIndex = 26;
            this.menuSaveSelectedSetup.ImageList = this.image;
            this.menuSaveSelectedSetup.Index = 28;
            this.menuSaveSelectedSetup.Operation = null;
            this.menuSaveSelectedSetup.OwnerDraw = true;
            this.menuSaveSelectedSetup.ShortcutText = "";
            this.menuSaveSelectedSetup.Text = "Save Selected Setup Data To File";
            this.menuSaveSelectedSetup.Click += new System.EventHandler(this.menuSaveSelectedSetup_Click);
            // 
            // menuLoadSelectedSetup
            // 
            this.menuLoadSelectedSetup.ClickHandler = null;
            this.menuLoadSelectedSetup.Icon = null;
            this.menuLoadSelectedSetup.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuLoadSelectedSetup.ImageIndex = 19;
            this.menuLoadSelectedSetup.ImageList = this.image;
            this.menuLoadSelectedSetup.Index = 29;
            this.menuLoadSelectedSetup.Operation = null;
            this.menuLoadSelectedSetup.OwnerDraw = true;
            this.menuLoadSelectedSetup.ShortcutText = "";
            this.menuLoadSelectedSetup.Text = "Load Selected Setup Data From File";
            this.menuLoadSelectedSetup.Click += new System.EventHandler(this.menuLoadSelectedSetup_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.ClickHandler = null;
            this.menuItem13.Icon = null;
            this.menuItem13.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem13.ImageIndex = -1;
            this.menuItem13.ImageList = null;
            this.menuItem13.Index = 2;
            this.menuItem13.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpIndex,
            this.menuItem14,
            this.menuAbout});
            this.menuItem13.Operation = null;
            this.menuItem13.OwnerDraw = true;
            this.menuItem13.ShortcutText = "";
            this.menuItem13.Text = "Help";
            // 
            // menuHelpIndex
            // 
            this.menuHelpIndex.ClickHandler = null;
            this.menuHelpIndex.Icon = null;
            this.menuHelpIndex.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuHelpIndex.ImageIndex = 20;
            this.menuHelpIndex.ImageList = this.image;
            this.menuHelpIndex.Index = 0;
            this.menuHelpIndex.Operation = null;
            this.menuHelpIndex.OwnerDraw = true;
            this.menuHelpIndex.ShortcutText = "";
            this.menuHelpIndex.Text = "Index";
            this.menuHelpIndex.Click += new System.EventHandler(this.menuHelpIndex_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.ClickHandler = null;
            this.menuItem14.Icon = null;
            this.menuItem14.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem14.ImageIndex = -1;
            this.menuItem14.ImageList = null;
            this.menuItem14.Index = 1;
            this.menuItem14.Operation = null;
            this.menuItem14.OwnerDraw = true;
            this.menuItem14.ShortcutText = "";
            this.menuItem14.Text = "-";
            // 
            // menuAbout
            // 
            this.menuAbout.ClickHandler = null;
            this.menuAbout.Icon = null;
            this.menuAbout.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuAbout.ImageIndex = 21;
            this.menuAbout.ImageList = this.image;
            this.menuAbout.Index = 2;
            this.menuAbout.Operation = null;
            this.menuAbout.OwnerDraw = true;
            this.menuAbout.ShortcutText = "";
            this.menuAbout.Text = "About SLP-V Setup Utility";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // SetupUtility
            // 
            this.ClientSize = new System.Drawing.Size(622, 354);
            this.Controls.Add(this.MainListView);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "SetupUtility";
            this.Text = "SLP-V Setup Utility";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A lost server connection is fatal and shuts the client down; any other error is logged
		/// and shown, and the form stays open.
		/// </summary>
		public void HandleException(Exception theExcep)
		{
			// The exception is logged before any message box appears, so the record exists even
			// when the shutdown path follows.
			SlpClient.m_EventLog.LogException(theExcep);
			if (theExcep is SlpServerLostException)
			{
				MessageBox.Show( ResourceManage.GetString("MsgServerConnectionLost"), SlpApp.theApp.sSoftName);
				ClientUtils.Shutdown();
			}
			else
			{
				// Shown under the generic ERR_SLP code with the exception's own message text.
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SLP, theExcep.Message);
			}
		}

		#region Setup process methods
		/// <summary>
		/// Unlike the other Do methods, this one fetches, locks and writes nothing. The dialog
		/// receives only m_SlpClient, and any server work it does goes through that client.
		/// </summary>
		private void DoScaleConfigSetup()
		{
			try
			{
                using (SelectScaleConfigSetup dlg = new SelectScaleConfigSetup())
                {
                    dlg.m_SlpClient = m_SlpClient;
					// Shown without an owner, while most editors here pass this.
					dlg.ShowDialog();
				}
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}


		/// <summary>
		/// Same shape as DoScaleConfigSetup: no lock or put here, only the client handed to the
		/// dialog.
		/// </summary>
		private void DoLabelFormatSetup()
		{
			try
			{
                using (SelectLabelFormatSetup dlg = new SelectLabelFormatSetup())
                {
                    dlg.m_SlpClient = m_SlpClient;
					dlg.ShowDialog();
				}
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}


		/// <summary>
		/// Edits the PLU import settings together with the PLU field list. Both blocks stay locked
		/// from their fetch until after the dialog is disposed.
		/// </summary>
		private void DoPluImportSetup()
		{
			SlpSetupPluImportList aPluImportSettingList;
			SlpFieldList		aPLUFields;
			SlpErrCode			nErrCode;
			Object objTemp;

			try
			{

				// The true argument locks the block for this user; every successful fetch must be
				// matched by a LockSetupObject(..., false) below. An exception in between skips
				// the unlock.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.PluImportSetup, true, out objTemp);
				// A failed first fetch returns without any unlock call, since no block was
				// obtained.
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aPluImportSettingList = (SlpSetupPluImportList)objTemp;

				

				// Second lock. A failure here releases only PluImportSetup, the one block already
				// held.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.PluFields, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.PluImportSetup, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aPLUFields = (SlpFieldList)objTemp;
				using (SelectPluImportSetup dlg = new SelectPluImportSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_PluImportSettingList = aPluImportSettingList;
					dlg.m_aPluFields = aPLUFields;

					dlg.ShowDialog(this);
					// This dialog reports edits through m_bIsModified, not through its
					// DialogResult, so saving is decided by that flag.
					Cursor.Current = Cursors.WaitCursor;
					// When the flag is set, both blocks are written together, even if only one of
					// them was edited.
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.PluImportSetup, dlg.m_PluImportSettingList);
						m_SlpClient.PutSetupObject(SlpSetupType.PluFields, dlg.m_aPluFields);
					}
				}
				// Reached after a save and after a plain close alike, so both locks are released
				// either way.
				m_SlpClient.LockSetupObject(SlpSetupType.PluImportSetup, false);
				m_SlpClient.LockSetupObject(SlpSetupType.PluFields, false);

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch(Exception theExcep)
            {
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Item-side counterpart of DoPluImportSetup, reached from the entries
		/// RefreshMenuLinkIndicator shows for Iz7000 setups. Here saving depends on DialogResult.OK
		/// rather than on a modified flag.
		/// </summary>
		private void DoItemImportSetup()
		{
			SlpErrCode			nErrCode;
			Object objTemp;

			try
			{

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ItemImportSetup, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpSetupItemImport aItemImportSetup = (SlpSetupItemImport)objTemp;



				// On failure only ItemImportSetup, the block already locked, is released.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ItemFields, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.ItemImportSetup, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpFieldList aItemFields = (SlpFieldList)objTemp;
				using (SetupItemImport dlg = new SetupItemImport())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_SetupItemImport = aItemImportSetup;
					dlg.m_aItemFields = aItemFields;

					// Cancel leaves both blocks unwritten but still falls through to the unlocks
					// below.
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_SlpClient.PutSetupObject(SlpSetupType.ItemImportSetup, dlg.m_SetupItemImport);
						m_SlpClient.PutSetupObject(SlpSetupType.ItemFields, dlg.m_aItemFields);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.ItemImportSetup, false);
				m_SlpClient.LockSetupObject(SlpSetupType.ItemFields, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Locks the users block alone. Saving follows the dialog's m_bIsModified flag rather than
		/// its result.
		/// </summary>
		private void DoUserSetup()
		{
			SlpErrCode nErrCode;
			SlpUsers aUsers;
			Object objTemp;

			try
			{

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.Users, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
                    return;
                }
                aUsers = (SlpUsers)objTemp;

                using (SelectUserSetup dlg = new SelectUserSetup())
                {
                    dlg.m_SlpClient = m_SlpClient;
					dlg.m_Users = aUsers;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.Users, dlg.m_Users);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.Users, false);

				Cursor.Current = Cursors.Default;
            }
            catch(Exception theExcep)
            {
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Locks database settings and then users, because the database dialog edits both. On OK it
		/// also prepares default ini files, may clear waiting data and may offer a service restart.
		/// </summary>
		private void DoDbSetup()
		{
			SlpDbDef    aOrgDbDef;
			SlpErrCode nErrCode;
			SlpDbSettings aDbSettings;
			SlpUsers aUsers;
			Object objTemp;
			// Set only when the dialog reports a single-database change after OK. It is read once
			// both locks have been released.
			bool bRequiredRestartAll = false;

			try
			{

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.DbSettings, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
                aDbSettings = (SlpDbSettings)objTemp;

                nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.Users, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.DbSettings, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aUsers = (SlpUsers)objTemp;

				using (EditDbSettings dlg = new EditDbSettings())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_DbSettings = aDbSettings;
					dlg.m_UserSettings = aUsers;

					aOrgDbDef = new SlpDbDef();
					// Copies the single-file database definition before the dialog can edit it, so
					// the name can be compared afterwards.
					aOrgDbDef.Copy(aDbSettings.GetSingleFileDbDef());

					// All writing, file creation and data clearing sit inside this OK branch.
					// Cancel only releases the two locks.
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						SlpDbDef newDbDef;
						// m_nMode is read from the edited settings, so the mode chosen in the
						// dialog decides which branch runs.
						if (dlg.m_DbSettings.m_nMode == SlpDbMode.Multi)
						{
							// In multi mode each database gets an empty scale list if it had none,
							// plus a default ini file for its own id; in single mode one file is
							// made under id 0.
							foreach(SlpDbDef aMDbDef in dlg.m_DbSettings.m_aDbDefs)
							{

								if (aMDbDef.m_aScales == null)
								{
									aMDbDef.m_aScales = new SlpArrayList();
								}
								// One default ini per database id. With definitions for ids 1 and
								// 2, CreateDefaultIni runs on SlpPricerESL(1) and then on
								// SlpPricerESL(2).
								SlpPricerESL aPricerESL = new SlpPricerESL(aMDbDef.m_nId);

								aPricerESL.CreateDefaultIni();

							}
						}
						else
						{
							SlpPricerESL aPricerESL = new SlpPricerESL(0);

							aPricerESL.CreateDefaultIni();

						}
						

						Cursor.Current = Cursors.WaitCursor;
                        // The new database settings are written before the name comparison and
                        // before the users block is written.
                        m_SlpClient.PutSetupObject(SlpSetupType.DbSettings, dlg.m_DbSettings);

						// Taken from the edited settings. The comparison below needs both this and
						// the snapshot to be non-null, and it uses string inequality, so "Shop"
						// against "shop" counts as a change while "Shop" twice does not.
						newDbDef = dlg.m_DbSettings.GetSingleFileDbDef();
						// Waiting data is cleared only when the single-file database name changed,
						// since pending data belongs to the old database.
						if (newDbDef != null && aOrgDbDef != null && newDbDef.m_sDbName != aOrgDbDef.m_sDbName)
						{
							m_SlpClient.ClearWaitingData(null);
						}

						// Users are saved alongside database settings because the database dialog
						// also edits the user settings.
						m_SlpClient.PutSetupObject(SlpSetupType.Users, dlg.m_UserSettings);
                        Cursor.Current = Cursors.Default;

	                    // Read only on the OK path, after both blocks have been written.
	                    if (dlg.m_bIsSingleDbChange)
	                    {
		                    bRequiredRestartAll = true;
	                    }
					}
				}
				// Both locks are released before a restart is offered, since a successful restart
				// closes this form.
				m_SlpClient.LockSetupObject(SlpSetupType.DbSettings, false);
				m_SlpClient.LockSetupObject(SlpSetupType.Users, false);

				if (bRequiredRestartAll)
				{
					// Restart is only offered when the dialog flagged a single-database change;
					// the form closes only when the restart reports success.
					if (m_SlpClient.RestartService(true, this))
					{
						this.Close();
					}
				}

			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Edits the scale list, plus database settings in multi-database mode. After a saved
		/// change it pushes the setup to the scales, and it calls RestartDalleZo only when Iz7000
		/// connection data differ.
		/// </summary>
		private void DoScaleSetup()
		{
			ArrayList								aIz7000ScaleBefore;

			try
			{
				SlpErrCode nErrCode;
				SlpScaleSettings aScales;
				Object objTemp;

				// The scale block is locked first. The optional database lock comes after the
				// snapshot below.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aScales = (SlpScaleSettings)objTemp;
				using (SelectScaleSetup dlg = new SelectScaleSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_Scales = aScales;

					// Snapshot of the Iz7000 connection fields taken before the dialog runs, so a
					// restart of the indicator socket driver happens only when one of them really
					// changes.
					aIz7000ScaleBefore = GetIzScaleDataArrayList(dlg.m_Scales.m_aScaleDefs);

					// Null means no database settings were fetched; the later put and unlock both
					// key off this, so the database block is only unlocked when this method locked
					// it.
					dlg.m_DbSettings = null;
					// Database settings are fetched, and locked, only in multi-database mode, so
					// the dialog can alter the per-database scale assignments too.
					if (SlpClient.m_Setup.m_dbSettings.m_nMode == SlpDbMode.Multi)
					{
						Object objTemp1;
						// A failed database fetch is not reported. The dialog then runs with
						// m_DbSettings null, and only scale settings can be written.
						if (m_SlpClient.GetSetupObject(SlpSetupType.DbSettings, true, out objTemp1) == SlpErrCode.ERR_NO_ERROR )
						{
							dlg.m_DbSettings = (SlpDbSettings)objTemp1;
						}

					}

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					// Cancel or no edits skip the puts, the ApplySetupToScales call and the driver
					// check.
					if (dlg.m_bIsModified)
					{
						// Scale settings are written before database settings, and
						// ApplySetupToScales runs only after both puts.
						m_SlpClient.PutSetupObject(SlpSetupType.ScaleSettings, dlg.m_Scales);
						if (dlg.m_DbSettings != null)
						{
							m_SlpClient.PutSetupObject(SlpSetupType.DbSettings, dlg.m_DbSettings);
						}
						m_SlpClient.ApplySetupToScales();

						// Built from the same edited list as the earlier snapshot, after the puts.
						ArrayList aIz7000ScaleAfter = GetIzScaleDataArrayList(dlg.m_Scales.m_aScaleDefs);

						bool bModified = false;
						// A different number of Iz7000 scales counts as a change on its own; the
						// element-wise compare below assumes both lists have the same length.
						if (aIz7000ScaleAfter.Count != aIz7000ScaleBefore.Count)
						{
							// Example: one Iz7000 scale before and two after give counts 1 and 2,
							// so the field compare is skipped.
							bModified = true;
						}
						else 
						{
							// Compares by position, so reordering the same scales also counts as a
							// change. Each inner list holds id, host name, specification, machine
							// number, user name and password, in that order.
							for (int i = 0; i < aIz7000ScaleAfter.Count; i++)
							{
								
								ArrayList aIz7000Before = (ArrayList)aIz7000ScaleBefore[i];
								ArrayList aIz7000After = (ArrayList)aIz7000ScaleAfter[i];
								// Each inner list holds the six values added by
								// GetIzScaleDataArrayList, so index j is valid in both lists.
								for (int j = 0; j < aIz7000After.Count; j++)
								{
									// Equals on the boxed values compares by value for strings and
									// numbers; a null in the before list would throw here and land
									// in the catch.
									if (! aIz7000Before[j].Equals(aIz7000After[j]))
									{
										bModified = true;
										break;
									}
								}
								if (bModified)
								{
									break;
								}
							}
						}
						if (bModified)
						{
							SlpUtils.RestartDalleZo();
						}

					}
					// Unlocks the database block inside the using block, before the scale block
					// below, and only when this method obtained it.
					if (dlg.m_DbSettings != null)
					{
						m_SlpClient.LockSetupObject(SlpSetupType.DbSettings, false);
					}
				}
				// Also reached when the dialog closed without changes.
				m_SlpClient.LockSetupObject(SlpSetupType.ScaleSettings, false);

				Cursor.Current = Cursors.Default;

			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
			finally
			{
				// Runs even after an error, because the scale list decides whether the Iz7000-only
				// entries are shown.
				RefreshMenuLinkIndicator();
			}
		}

		/// <summary>
		/// Returns one list per Iz7000 scale, in the order the scale definitions appear; other
		/// models are skipped. With no Iz7000 scales the result is empty.
		/// </summary>
		private ArrayList GetIzScaleDataArrayList(SlpArrayList aScaleDefs)
		{
			// Example: definitions for an Iz7000 with id 3, a scale of another model, and an
			// Iz7000 with id 5 give two inner lists, for id 3 and then id 5.
			ArrayList aVal = new ArrayList();

			// Every element is read as SlpScaleDef. The model check comes before the narrower cast
			// below.
			foreach(SlpScaleDef aScaleDef in aScaleDefs)
			{

				if (aScaleDef.m_nModel == SlpScaleModel.Iz7000)
				{
					SlpIz7000ScaleDef aIz7000 = (SlpIz7000ScaleDef)aScaleDef;
					ArrayList aIzVal = new ArrayList();
					aIzVal.Add(aIz7000.m_nId);
					aIzVal.Add(aIz7000.m_sHostName);
					aIzVal.Add(aIz7000.m_ScaleSpecification);
					aIzVal.Add(aIz7000.m_nMachineNo);
					aIzVal.Add(aIz7000.m_sUserName);
					aIzVal.Add(aIz7000.m_sPassword);

					aVal.Add(aIzVal);
				}
			}
			return aVal;
		}

		/// <summary>
		/// Production data lives in the GeneralSetup block, the same block DoGeneralSetup locks. It
		/// is written only on OK.
		/// </summary>
		private void DoProdDataSetup()
		{
			SlpErrCode nErrCode;
			SlpGeneralSetup aGeneralSetup;
			Object objTemp;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.GeneralSetup, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aGeneralSetup = (SlpGeneralSetup)objTemp;
				using (ProdDataSetup dlg = new ProdDataSetup())
				{
					dlg.m_SlpClient = m_SlpClient;

					dlg.m_GeneralSetup = aGeneralSetup;

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_SlpClient.PutSetupObject(SlpSetupType.GeneralSetup, dlg.m_GeneralSetup);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.GeneralSetup, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Shared editor for any single field-list block. The list view and menus use it for PLU,
		/// store and item fields.
		/// </summary>
		private void DoFieldSetup(SlpSetupType nSetupType)
		{
			SlpFieldList aFieldList;
			SlpErrCode nErrCode;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aFieldList = (SlpFieldList)objTemp;
				using (EditFieldStatus dlg = new EditFieldStatus())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_aFields = aFieldList.m_aFields;
					dlg.m_nSetupType = nSetupType;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						// Puts the object as fetched rather than a dialog field: the dialog was
						// given its m_aFields list and edits that list in place, so objTemp
						// already holds the edits.
						m_SlpClient.PutSetupObject(nSetupType, objTemp);
					}
				}
				// Unlocks the type passed in, matching the single lock taken above.
				m_SlpClient.LockSetupObject(nSetupType, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Edits the four Wm field lists (4000, Nano, Ai, Micro) in one dialog. The list view
		/// reaches it through its Wm4000Fields entry.
		/// </summary>
		private void DoTrayFieldSetup()
		{
			SlpFieldList aWm4000Fields;
			SlpFieldList aWmNanoFields;
			SlpFieldList aWmAiFields;
			SlpFieldList aWmMicroFields;
			SlpErrCode nErrCode;

			try
			{
				// All four blocks are fetched with a lock before the dialog opens; if a later
				// fetch fails the earlier locks are released before the method returns.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.Wm4000Fields, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aWm4000Fields = (SlpFieldList)objTemp;


				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.WmNanoFields, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.Wm4000Fields, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aWmNanoFields = (SlpFieldList)objTemp;

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.WmAiFields, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.Wm4000Fields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.WmNanoFields, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aWmAiFields = (SlpFieldList)objTemp;

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.WmMicroFields, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.Wm4000Fields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.WmNanoFields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.WmAiFields, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aWmMicroFields = (SlpFieldList)objTemp;

				using (EditTrayFieldStatus dlg = new EditTrayFieldStatus())
				{
					dlg.m_SlpClient = m_SlpClient;
					// As in DoFieldSetup, each dialog field is the inner list of a fetched
					// wrapper, so the wrappers put below already carry the edits.
					dlg.m_aWm4000Fields = aWm4000Fields.m_aFields;
					dlg.m_aWmNanoFields = aWmNanoFields.m_aFields;
					dlg.m_aWmAiFields = aWmAiFields.m_aFields;
					dlg.m_aWmMicroFields = aWmMicroFields.m_aFields;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModifiedWm4000)
					{
						// Each tray model's block is written only if its own flag is set, but all
						// four were locked above and all four are unlocked below.
						m_SlpClient.PutSetupObject(SlpSetupType.Wm4000Fields, aWm4000Fields);
					}
					if (dlg.m_bIsModifiedWmNano)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.WmNanoFields, aWmNanoFields);
					}
					if (dlg.m_bIsModifiedWmAi)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.WmAiFields, aWmAiFields);
					}
					if (dlg.m_bIsModifiedWmMicro)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.WmMicroFields, aWmMicroFields);
					}
				}
				// Released in the order they were taken, whatever was saved.
				m_SlpClient.LockSetupObject(SlpSetupType.Wm4000Fields, false);
				m_SlpClient.LockSetupObject(SlpSetupType.WmNanoFields, false);
				m_SlpClient.LockSetupObject(SlpSetupType.WmAiFields, false);
				m_SlpClient.LockSetupObject(SlpSetupType.WmMicroFields, false);

				Cursor.Current = Cursors.Default;

			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Preset key block: one lock, saved when the dialog's modified flag is set.
		/// </summary>
		private void DoPresetSetup()
		{
			SlpPresetKeySetup aPresetKeySettings;
			SlpErrCode nErrCode;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.PresetKeySetup, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aPresetKeySettings = (SlpPresetKeySetup)objTemp;
				using (SelectPresetSetup dlg = new SelectPresetSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_PresetKeySettings = aPresetKeySettings;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.PresetKeySetup, dlg.m_PresetKeySettings);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.PresetKeySetup, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}


		/// <summary>
		/// Edits scale error codes and communication error codes together. Both are locked for the
		/// dialog, with the scale block taken first.
		/// </summary>
		private void DoErrorCodeSetup()
		{
			SlpErrCode nErrCode;

			try
			{

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ScaleError, true, out object objScaleErrCode);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.CommErrorCodes, true, out object objCommErrCode);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.ScaleError, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}

				using (SelectErrorCodes dlg = new SelectErrorCodes())
				{
                    dlg.m_SlpClient = m_SlpClient;
					// Both blocks are cast to SlpArrayList before the dialog receives them, and
					// the same list objects are later put back.
					dlg.m_ScaleErrorCodes = (SlpArrayList)objScaleErrCode;
					dlg.m_CommsErrorCodes = (SlpArrayList)objCommErrCode;

					// Cancel discards any edits: the flag is cleared so nothing is written, and
					// both locks are still released below.
					if (dlg.ShowDialog(this) != DialogResult.OK)
					{
						dlg.m_bIsModified = false;
					}

					Cursor.Current = Cursors.WaitCursor;

					if (dlg.m_bIsModified)
					{
						// Written as a pair, scale codes first.
						m_SlpClient.PutSetupObject(SlpSetupType.ScaleError, dlg.m_ScaleErrorCodes);
						m_SlpClient.PutSetupObject(SlpSetupType.CommErrorCodes, dlg.m_CommsErrorCodes);
					}
				}

				m_SlpClient.LockSetupObject(SlpSetupType.ScaleError, false);

				m_SlpClient.LockSetupObject(SlpSetupType.CommErrorCodes, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Edits the FontHighRes block with the font-selection dialog. Saving follows that dialog's
		/// modified flag.
		/// </summary>
		private void DoScaleFontSetup()
		{
			SlpFontSettings aScaleFonts;
			SlpErrCode nErrCode;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.FontHighRes, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aScaleFonts = (SlpFontSettings)objTemp;
				using (SelectFontSetup dlg = new SelectFontSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_FontSettings = aScaleFonts;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.FontHighRes, dlg.m_FontSettings);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.FontHighRes, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Edits the same FontHighRes block with the default-font dialog, reached only from the
		/// list view. Here saving follows OK.
		/// </summary>
		private void DoDefaultFontSetup()
		{
			SlpFontSettings aScaleFonts;
			SlpErrCode nErrCode;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.FontHighRes, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aScaleFonts = (SlpFontSettings)objTemp;
				using (EditDefaultFonts dlg = new EditDefaultFonts())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_FontSettings = aScaleFonts;

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_SlpClient.PutSetupObject(SlpSetupType.FontHighRes, dlg.m_FontSettings);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.FontHighRes, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Edits general settings, then applies side effects: the log path, a first-time marker
		/// file, an optional driver restart, a directory check for remote servers, and a list and
		/// menu rebuild if LAN-key support changed.
		/// </summary>
		private void DoGeneralSetup()
		{
			SlpErrCode nErrCode;
			SlpGeneralSetup aGeneralSetup;
			Object objTemp;

			try
			{

				// The general block is locked until just after the dialog closes, which is earlier
				// than in most editors here.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.GeneralSetup, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aGeneralSetup = (SlpGeneralSetup)objTemp;

                const SlpOperationId opIdLan = SlpOperationId.LanKey;
                // Records LAN-key support before editing so the list view and menus are rebuilt
                // only when this setting flips.
                bool bOpLanOld = m_SlpClient.IsOperationSupported(opIdLan);

				using (EditGeneralSetup dlg = new EditGeneralSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_GeneralSetup = aGeneralSetup;

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
                        Cursor.Current = Cursors.WaitCursor;
						// The block is written before the log path is recomputed from the dialog's
						// m_sLogDir. For example, a log named slp.log with a new directory D:\logs
						// becomes D:\logs\slp.log.
						m_SlpClient.PutSetupObject(SlpSetupType.GeneralSetup, dlg.m_GeneralSetup);
						// Keeps the running log's file name but moves it into the log directory
						// just chosen.
						SlpApp.theApp.m_EventLog.m_sLogFileName = Path.Combine(dlg.m_GeneralSetup.m_sLogDir, Path.GetFileName(SlpApp.theApp.m_EventLog.m_sLogFileName));
                        Cursor.Current = Cursors.Default;
					}
					else
					{
						// Cancelling must not trigger the driver restart the dialog may have asked
						// for.
						dlg.m_IsRequiredRestartDalleZo = false;
					}
					// Unlocked before the file and driver work below, so that work does not hold
					// the general settings lock.
					m_SlpClient.LockSetupObject(SlpSetupType.GeneralSetup, false);
					// The marker is handled after both OK and cancel, because only the dialog's
					// flag decides. For example, a work directory of C:\Slp gives
					// C:\Slp\PricerEslFirstTime.slp.
					string sFirstFileName = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "PricerEslFirstTime.slp");
					// The marker file is created empty or deleted to match the dialog choice; only
					// its presence matters.
					if (dlg.m_bCreateFirstTimeFile)
					{
						// FileMode.Create truncates any existing file, so each run leaves an empty
						// file.
						FileStream objLog = new FileStream(sFirstFileName, FileMode.Create, FileAccess.Write, FileShare.None);
						objLog.Close();
					}
					else
					{
						SlpUtils.DeleteFile(sFirstFileName);
					}

					// After OK this follows the dialog's request. After cancel the flag was
					// already cleared above.
					if (dlg.m_IsRequiredRestartDalleZo)
					{
						SlpUtils.RestartDalleZo();
					}

				}

				// Runs on every exit of the dialog, OK or cancel, whenever the server is not
				// local.
				if (!m_SlpClient.IsLocalHost)
				{
					SlpUtils.LogAndBackupDirAuthentication();
				}

				// Compares the support recorded before the edit with the support queried now. Only
				// a change rebuilds the list and menus.
				if (bOpLanOld != m_SlpClient.IsOperationSupported(opIdLan))
				{
					RefreshAllMenuLink();
				}

			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Label-size block, reached only from the list view because it has no menu item. It is
		/// written on OK.
		/// </summary>
		private void DoLabelSizeSetup()
		{
			SlpErrCode nErrCode;
			SlpLabelSizeSettings aLabelSizeSettings;
			Object objTemp;

			try
			{

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.LabelSizeSettings, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aLabelSizeSettings = (SlpLabelSizeSettings)objTemp;

				using (SelectLabelSizeSetup dlg = new SelectLabelSizeSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_LabelSizeSettings = aLabelSizeSettings;

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_SlpClient.PutSetupObject(SlpSetupType.LabelSizeSettings, dlg.m_LabelSizeSettings);
					}
				}

				m_SlpClient.LockSetupObject(SlpSetupType.LabelSizeSettings, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Edits the bulk price policy, which is stored as a list block.
		/// </summary>
		private void DoPricePolicySetup()
		{
			SlpErrCode nErrCode;
			Object objTemp;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.PricePolicy, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpArrayList aPricePolicySetup = (SlpArrayList)objTemp;

				using (EditPricePolicy dlg = new EditPricePolicy())
				{
					dlg.m_SlpClient = m_SlpClient;

					// The policy block is a list holding at most one policy. An empty list leaves
					// the dialog with its own default, and OK replaces the contents with exactly
					// one entry.
					if (aPricePolicySetup.Count > 0)
						dlg.m_PricePolicy = (SlpPricePolicy)aPricePolicySetup[0];

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						// Clear and Add change the fetched list itself, which is then put back
						// under the same type.
						aPricePolicySetup.Clear();
						aPricePolicySetup.Add(dlg.m_PricePolicy);

						m_SlpClient.PutSetupObject(SlpSetupType.PricePolicy, aPricePolicySetup);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.PricePolicy, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Email block. The dialog is shown without an owner, and saving follows its modified flag.
		/// </summary>
		private void DoEmailSetup()
		{
			SlpErrCode nErrCode;
			SlpSetupEmails aEmails;
			Object objTemp;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.Email, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aEmails = (SlpSetupEmails)objTemp;
				using (SelectEmailSetup dlg = new SelectEmailSetup())
				{
					dlg.m_SlpClient = m_SlpClient;

					dlg.m_Emails= aEmails;

					dlg.ShowDialog();
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.Email, dlg.m_Emails);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.Email, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Custom log block, handled the same way as DoEmailSetup.
		/// </summary>
		private void DoCustomLogSetup()
		{
			SlpErrCode nErrCode;
			SlpSetupCustLog aSetupCustLog;
			Object objTemp;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.CustLog, true, out objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				aSetupCustLog = (SlpSetupCustLog)objTemp;
				using (EditCustomLog dlg = new EditCustomLog())
				{
					dlg.m_SlpClient = m_SlpClient;

					dlg.m_CustLog = aSetupCustLog;

					dlg.ShowDialog();
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.CustLog, dlg.m_CustLog);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.CustLog, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Campaign flag block, saved when the dialog's modified flag is set.
		/// </summary>
		private void DoCampaignFlagSetup()
		{
			SlpErrCode nErrCode;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.CampaignFlag, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpCampaignSettings aSlpCampaignSettings = (SlpCampaignSettings)objTemp;

				using (SelectCampaignSetup dlg = new SelectCampaignSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_CampaignSettings = aSlpCampaignSettings;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;

					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.CampaignFlag, dlg.m_CampaignSettings);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.CampaignFlag, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}
		#endregion

		/// <summary>
		/// Checks modify permission, fills the list and menus, hides entries by build and by
		/// LAN-key support, then sets the title.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Without modify permission the form closes, but the rest of this handler still runs.
			if (!m_SlpClient.IsOperationSupported(SlpOperationId.ModifySetup))
			{
				MessageBox.Show(ResourceManage.GetString("MsgNoModifyPermission"), SlpApp.theApp.sSoftName);
				this.Close();
			}
			RefreshAllMenuLink();
			// Lite and Silk builds hide server connection and selected save/load; otherwise those
			// two are hidden only without LAN-key support.
			if (SlpApp.theApp.m_bIsLiteVersion || SlpApp.theApp.m_bIsSilkVersion)
			{
				menuServerConnection.Visible = false;
				menuSaveSelectedSetup.Visible = false;
				menuLoadSelectedSetup.Visible = false;
			}
			else if (! m_SlpClient.IsOperationSupported(SlpOperationId.LanKey))
			{
				menuSaveSelectedSetup.Visible = false;
				menuLoadSelectedSetup.Visible = false;
				menuItem5.Visible = false;
			}

			// The title is three parts joined by spaces: the build title text, the translated
			// m_sTitle and the site name. Only the first part differs for lite builds.
			if (SlpApp.theApp.m_bIsLiteVersion)
			{
				this.Text = ResourceManage.GetString("SLP5 title Lite") + " " + ResourceManage.GetString(m_SlpClient.m_sTitle) + " " + 
					m_SlpClient.GetSiteName();
			}
			else
			{
				this.Text = ResourceManage.GetString("SLP5 title") + " " + ResourceManage.GetString(m_SlpClient.m_sTitle) + " " + 
					m_SlpClient.GetSiteName();

			}

		}

		/// <summary>
		/// Rebuilds the list view from scratch and sets each menu item's visibility to match; Tag
		/// holds the SetupUtilMenu value the double-click handler switches on. Default fonts and
		/// label sizes have list entries only and no menu item.
		/// </summary>
		private void RefreshAllMenuLink() 
		{
			ListViewItem aListItem;

			// Clearing first means repeated calls do not duplicate entries. The order of the
			// blocks below sets the order of the list.
			MainListView.Items.Clear();

			// Each ImageIndex matches the position the related menu item uses in the icon list, so
			// list and menu show the same icon.
			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.General))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.GeneralSetup));
				aListItem.Tag = SetupUtilMenu.General;
				aListItem.ImageIndex = 3;
				MainListView.Items.Add(aListItem);
				menuGeneralSettings.Visible = true;
			}
			else
			{
				menuGeneralSettings.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Database))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.DbSettings));
				aListItem.Tag = SetupUtilMenu.Database;
				aListItem.ImageIndex = 4;
				MainListView.Items.Add(aListItem);
                menuConfigureDatabase.Visible = true;
			}
			else
			{
				menuConfigureDatabase.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Users))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.Users));
				aListItem.Tag = SetupUtilMenu.Users;
				aListItem.ImageIndex = 5;
				MainListView.Items.Add(aListItem);
                menuConfigureUsers.Visible = true;
			}
			else
			{
				menuConfigureUsers.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Scales))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ScaleSettings));
				aListItem.Tag = SetupUtilMenu.Scales;
				aListItem.ImageIndex = 6;
				MainListView.Items.Add(aListItem);
                menuConfigureScales.Visible = true;
			}
			else
			{
				menuConfigureScales.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Prod))
			{
				// Uses a resource title because the production data editor works on the
				// GeneralSetup block rather than a block of its own.
				aListItem = new ListViewItem(ResourceManage.GetString("TitleProdData"));
				aListItem.Tag = SetupUtilMenu.Prod;
				aListItem.ImageIndex = 7;
				MainListView.Items.Add(aListItem);
				menuProdData.Visible = true;
			}
			else
			{
				menuProdData.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.PluFields))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.PluFields));
				aListItem.Tag = SetupUtilMenu.PluFields;
				aListItem.ImageIndex = 15;
				MainListView.Items.Add(aListItem);
				menuPluFields.Visible = true;
			}
			else
			{
				menuPluFields.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.StoreFields))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.StoreFields));
				aListItem.Tag = SetupUtilMenu.StoreFields;
				aListItem.ImageIndex = 16;
				MainListView.Items.Add(aListItem);
				menuStoreFields.Visible = true;
			}
			else
			{
				menuStoreFields.Visible = false;
			}

			// One list entry stands for all four tray models, and its menu item is the combined
			// Tray Fields entry.
			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Wm4000Fields))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.Wm4000Fields));
				aListItem.Tag = SetupUtilMenu.Wm4000Fields;
				aListItem.ImageIndex = 17;
				MainListView.Items.Add(aListItem);
				menuTrayFields.Visible = true;
			}
			else
			{
				menuTrayFields.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.PresetKeys))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.PresetKeySetup));
				aListItem.Tag = SetupUtilMenu.PresetKeys;
				aListItem.ImageIndex = 8;
				MainListView.Items.Add(aListItem);
				menuPresetKeys.Visible = true;
			}
			else
			{
				menuPresetKeys.Visible = false;
			}
            
			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Fonts))
			{			
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.FontHighRes));
				aListItem.Tag = SetupUtilMenu.Fonts;
				aListItem.ImageIndex = 9;
				MainListView.Items.Add(aListItem);
                menuScaleFonts.Visible = true;
			}
			else
			{
				menuScaleFonts.Visible = false;
			}

			// No else branch here, because there is no menu item to hide.
			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.DefaultFonts))
			{
				aListItem = new ListViewItem(ResourceManage.GetString("TitleDefaultFonts"));
				aListItem.Tag = SetupUtilMenu.DefaultFonts;
				aListItem.ImageIndex = 22;
				MainListView.Items.Add(aListItem);
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.LabelSizes))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.LabelSizeSettings));
				aListItem.Tag = SetupUtilMenu.LabelSizes;
				aListItem.ImageIndex = 23;
				MainListView.Items.Add(aListItem);
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.ErrorCodes))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ScaleError));
				aListItem.Tag = SetupUtilMenu.ErrorCodes;
				aListItem.ImageIndex = 10;
				MainListView.Items.Add(aListItem);
				menuErrorCodes.Visible = true;
			}
			else
			{
				menuErrorCodes.Visible = false;
			}
    
			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.PricePolicy))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.PricePolicy));
				aListItem.Tag = SetupUtilMenu.PricePolicy;
				aListItem.ImageIndex = 12;
				MainListView.Items.Add(aListItem);
				menuPricePolicy.Visible = true;
			}
			else
			{
				menuPricePolicy.Visible = false;
			}


			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.Email))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.Email));
				aListItem.Tag = SetupUtilMenu.Email;
				aListItem.ImageIndex = 13;
				MainListView.Items.Add(aListItem);
				menuEmail.Visible = true;
			}
			else
			{
				menuEmail.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.CustomLog))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.CustLog));
				aListItem.Tag = SetupUtilMenu.CustomLog;
				aListItem.ImageIndex = 14;
				MainListView.Items.Add(aListItem);
				menuCustomLog.Visible = true;
			}
			else
			{
				menuCustomLog.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.PluImportSetup))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.PluImportSetup));
				aListItem.Tag = SetupUtilMenu.PluImportSetup;
				aListItem.ImageIndex = 11;
				MainListView.Items.Add(aListItem);
				menuPluTextImport.Visible = true;
			}
			else
			{
				menuPluTextImport.Visible = false;
			}


			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.ScaleConfig))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ScaleConfig));
				aListItem.Tag = SetupUtilMenu.ScaleConfig;
				aListItem.ImageIndex = 24;
				MainListView.Items.Add(aListItem);
				menuScaleConfig.Visible = true;
			}
			else
			{
				menuScaleConfig.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.LabelFormat))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.LabelFormat));
				aListItem.Tag = SetupUtilMenu.LabelFormat;
				aListItem.ImageIndex = 25;
				MainListView.Items.Add(aListItem);
				menuLabelFormat.Visible = true;
			}
			else
			{
				menuLabelFormat.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.CampaignFlag))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.CampaignFlag));
				aListItem.Tag = SetupUtilMenu.CampaignFlag;
				aListItem.ImageIndex = 27;
				MainListView.Items.Add(aListItem);
				menuCampaignFlag.Visible = true;
			}
			else
			{
				menuCampaignFlag.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.MenuProtect))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ScaleMenuProtect));
				aListItem.Tag = SetupUtilMenu.MenuProtect;
				aListItem.ImageIndex = 28;
				MainListView.Items.Add(aListItem);
				menuProtect.Visible = true;
			}
			else
			{
				menuProtect.Visible = false;
			}

			if (ClientUtils.IsAvailableSetupUtilMenu(SetupUtilMenu.ProdRepFields))
			{
				aListItem = new ListViewItem(SlpUtils.GetSlpSetupTypeName(SlpSetupType.ProdReportFields));
				aListItem.Tag = SetupUtilMenu.ProdRepFields;
				aListItem.ImageIndex = 29;
				MainListView.Items.Add(aListItem);
				menuProdReportFiels.Visible = true;
			}
			else
			{
				menuProdReportFiels.Visible = false;
			}

			// Always last, because the Clear above also removed the shared Iz7000 items.
			RefreshMenuLinkIndicator();
		}

		/// <summary>
		/// Adds or removes the Iz7000-only item entries and menu items to match the current system
		/// setup. It can be called repeatedly without duplicating entries.
		/// </summary>
		private void RefreshMenuLinkIndicator()
		{
			// The Iz7000-only entries appear only when such a scale is set up; the IndexOf checks
			// stop them being added twice, and Remove is harmless when they are absent.
			if (SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.Iz7000))
			{
				if (MainListView.Items.IndexOf(listItemImp) == -1)
				{
					// Tag and icon are set on each add, because a Clear in RefreshAllMenuLink may
					// have removed the item earlier.
					listItemImp.Tag = SetupUtilMenu.ItemImportSetup;
					listItemImp.ImageIndex = 31;
					MainListView.Items.Add(listItemImp);
				}
				if (MainListView.Items.IndexOf(listItemFeilds) == -1)
				{
					listItemFeilds.Tag = SetupUtilMenu.ItemFields;
					listItemFeilds.ImageIndex = 32;
					MainListView.Items.Add(listItemFeilds);
				}
				menuItemTextImport.Visible = true;
				menuItemFields.Visible = true;
			}
			else
			{
				MainListView.Items.Remove(listItemImp);
				MainListView.Items.Remove(listItemFeilds);
				menuItemTextImport.Visible = false;
				menuItemFields.Visible = false;
			}
		}

		/// <summary>
		/// Opens the editor for the chosen entry. The Iz7000 entries and the default-font and
		/// label-size entries, which have no menu item, are reached this way too.
		/// </summary>
		private void MainListView_DoubleClick(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one item is selected and SelectedItems[0] is that
			// item.
			if(MainListView.SelectedIndices.Count > 0)
			{
				// Tag holds a SetupUtilMenu value, converted to int to match the cases; an unknown
				// tag does nothing.
				switch(Convert.ToInt32(MainListView.SelectedItems[0].Tag))
				{
					case (int)SetupUtilMenu.General :
						DoGeneralSetup();
						break;
					case (int)SetupUtilMenu.Database :
						DoDbSetup();
						break;
					case (int)SetupUtilMenu.Users :
						DoUserSetup();
						break;
					case (int)SetupUtilMenu.Scales :
						DoScaleSetup();
						break;
					case (int)SetupUtilMenu.Prod :
						DoProdDataSetup();
						break;
					case (int)SetupUtilMenu.PluFields :
						DoFieldSetup(SlpSetupType.PluFields);
						break;
					case (int)SetupUtilMenu.StoreFields :
						DoFieldSetup(SlpSetupType.StoreFields);
						break;
					case (int)SetupUtilMenu.Wm4000Fields :
						DoTrayFieldSetup();
						break;
					case (int)SetupUtilMenu.PresetKeys :
						DoPresetSetup();
						break;
					case (int)SetupUtilMenu.Fonts :
						DoScaleFontSetup();
						break;
					case (int)SetupUtilMenu.DefaultFonts :
						DoDefaultFontSetup();
						break;
					case (int)SetupUtilMenu.LabelSizes :
						DoLabelSizeSetup();
						break;
					case (int)SetupUtilMenu.ErrorCodes :
						DoErrorCodeSetup();
						break;
					case (int)SetupUtilMenu.PricePolicy :
						DoPricePolicySetup();
						break;
					case (int)SetupUtilMenu.Email :
						DoEmailSetup();
						break;
					case (int)SetupUtilMenu.CustomLog :
						DoCustomLogSetup();
						break;
					case (int)SetupUtilMenu.PluImportSetup :
						DoPluImportSetup();
						break;
					case (int)SetupUtilMenu.ScaleConfig :
						DoScaleConfigSetup();
						break;
					case (int)SetupUtilMenu.LabelFormat :
						DoLabelFormatSetup();
						break;
					case (int)SetupUtilMenu.CampaignFlag :
						DoCampaignFlagSetup();
						break;
					case (int)SetupUtilMenu.MenuProtect :
						DoScaleProtectSetup();
						break;
					case (int)SetupUtilMenu.ProdRepFields :
						DoProdReportFieldSetup();
						break;
					case (int)SetupUtilMenu.ItemImportSetup :
						DoItemImportSetup();
						break;
					// Item fields use the generic field editor, the same as PLU and store fields.
					case (int)SetupUtilMenu.ItemFields :
						DoFieldSetup(SlpSetupType.ItemFields);
						break;
					default :
						break;
				}
			}
		}

		/// <summary>
		/// Saving the size and showing the message run on each close attempt. This handler does not
		/// cancel the closing.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// An error while saving the form size does not block closing; it is logged and
				// shown, and a second try/catch covers a failure while logging.
				m_SlpClient.SaveFormSizeForUser(this);
				if (m_bShowRefreshMsg)
				{
					MessageBox.Show(ResourceManage.GetString("ConfirmRefreshSetup"), SlpApp.theApp.sSoftName,
						MessageBoxButtons.OK);
				}
			}
			catch(Exception theExcep)
			{
				try
				{
					SlpClient.m_EventLog.LogException(theExcep);
					ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UPDATE_CLIENT_SETUP_UTILITY);
				}
				catch
				{
					// If logging itself fails, the same error message is still shown.
					ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UPDATE_CLIENT_SETUP_UTILITY);
				}
			}
		}

		/// <summary>
		/// Exit goes through Close, so Form1_Closing runs as it does for any other close.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuConfigureDatabase_Click(object sender, System.EventArgs e)
		{
			DoDbSetup();
		}

		private void menuConfigureUsers_Click(object sender, System.EventArgs e)
		{
			DoUserSetup();
		}

		private void menuConfigureScales_Click(object sender, System.EventArgs e)
		{
			DoScaleSetup();
		}

		private void menuProdData_Click(object sender, System.EventArgs e)
		{
			DoProdDataSetup();
		}

		/// <summary>
		/// Asks for confirmation before the file dialog opens. Cancelling either one returns
		/// without calling LoadSetupFromFile.
		/// </summary>
		private void menuLoadSetup_Click(object sender, System.EventArgs e)
		{
			// display warning msg
			if (MessageBox.Show(ResourceManage.GetString("MsgLoadNewSetup"), 
				SlpApp.theApp.sSoftName,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}

			using(OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = ResourceManage.GetString("TitleSetupFilter");

				if(dlg.ShowDialog() != DialogResult.OK)
					return;

				// Only failures are reported. A successful load shows no message.
				SlpErrCode nErrCode = m_SlpClient.LoadSetupFromFile(dlg.FileName);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
				}
			}
		}

		/// <summary>
		/// Asks for a file name, forces the .set extension and saves the whole setup to that file.
		/// </summary>
		private void menuSaveSetup_Click(object sender, System.EventArgs e)
		{
			string FileName = String.Empty;

			using(SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = ResourceManage.GetString("TitleSetupFilter");
				if(dlg.ShowDialog() != DialogResult.OK)
					return;

				// Copied out before the dialog is disposed at the end of the using block.
				FileName = dlg.FileName;
			}
			// Adds ".set" unless the name already ends with it; names shorter than five characters
			// always get it, so "a.set" stays as is while "x" becomes "x.set". The check is case
			// sensitive, so "A.SET" gets a second ".set".
			if (FileName.Length < 5) 
			{
				FileName += ".set";
			}
			else if (FileName.Substring(FileName.Length - 4) != ".set") 
			{
				FileName += ".set";
			}
			// As with loading, only a failure is shown.
			SlpErrCode nErrCode = m_SlpClient.SaveSetupToFile(FileName);
			if (nErrCode != SlpErrCode.ERR_NO_ERROR)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
			}

		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			using(AboutSetupUtil dlg = new AboutSetupUtil())
			{
				dlg.m_nOpenForm = 0;
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// The help file is chosen by build: lite first, then silk, otherwise the standard one.
		/// Each is looked up in the application's startup folder.
		/// </summary>
		private void menuHelpIndex_Click(object sender, System.EventArgs e)
		{
			if (SlpApp.theApp.m_bIsLiteVersion)
			{
				Help.ShowHelp(this, Application.StartupPath + @"\ScaleLinkPro5LiteHelp.chm", HelpNavigator.Topic, "IndexLite.htm");
			}
			else if (SlpApp.theApp.m_bIsSilkVersion)
			{
				Help.ShowHelp(this, Application.StartupPath + @"\800SeriesSoftwareHelp.chm", HelpNavigator.Topic, "Index.htm");
			}
			else
			{
				Help.ShowHelp(this, Application.StartupPath + @"\ScaleLinkPro5Help.chm", HelpNavigator.Topic, "Index.htm");
			}
		}

		/// <summary>
		/// Server connection editing is delegated to ClientUtils and takes no setup lock here.
		/// </summary>
		private void menuServerConnection_Click(object sender, System.EventArgs e)
		{
			ClientUtils.EditSettings(m_SlpClient);
		}

		private void menuGeneralSettings_Click(object sender, System.EventArgs e)
		{
			DoGeneralSetup();
		}

		private void menuPluFields_Click(object sender, System.EventArgs e)
		{
			DoFieldSetup(SlpSetupType.PluFields);
		}

		private void menuStoreFields_Click(object sender, System.EventArgs e)
		{
			DoFieldSetup(SlpSetupType.StoreFields);
		}

		private void menuTrayFields_Click(object sender, System.EventArgs e)
		{
			DoTrayFieldSetup();
		}

		private void menuPresetKeys_Click(object sender, System.EventArgs e)
		{
			DoPresetSetup();
		}

		private void menuScaleFonts_Click(object sender, System.EventArgs e)
		{
			DoScaleFontSetup();
		}

		private void menuErrorCodes_Click(object sender, System.EventArgs e)
		{
			DoErrorCodeSetup();
		}
		private void menuPricePolicy_Click(object sender, System.EventArgs e)
		{
			DoPricePolicySetup();
		}

		private void menuPluTextImport_Click(object sender, System.EventArgs e)
		{
			DoPluImportSetup();
		}
		private void menuItemTextImport_Click(object sender, System.EventArgs e)
		{
			DoItemImportSetup();
		}

		private void menuItemFields_Click(object sender, System.EventArgs e)
		{
			DoFieldSetup(SlpSetupType.ItemFields);
		}


		private void menuEmail_Click(object sender, System.EventArgs e)
		{
			DoEmailSetup();
		}

		private void menuCustomLog_Click(object sender, System.EventArgs e)
		{
			DoCustomLogSetup();
		}

		private void menuScaleConfig_Click(object sender, System.EventArgs e)
		{
			DoScaleConfigSetup();
		}

		private void menuLabelFormat_Click(object sender, System.EventArgs e)
		{
			DoLabelFormatSetup();
		}

		private void menuSaveSelectedSetup_Click(object sender, System.EventArgs e)
		{
			DoSaveSelectedSetup() ;
		}

		private void menuLoadSelectedSetup_Click(object sender, System.EventArgs e)
		{
			DoLoadSelectedSetup();
		}

		/// <summary>
		/// Selected-setup save and load share one dialog class, which is told the direction through
		/// m_SelectSetupDataOps before ShowDialog.
		/// </summary>
		private void DoSaveSelectedSetup()
		{
			using (ImportOrExportSetup dlg = new ImportOrExportSetup())
			{
				dlg.m_SlpClient = m_SlpClient;

				dlg.m_SelectSetupDataOps = SelectSetupDataOps.SaveToFile;

				dlg.ShowDialog();
			}
		}
		private void DoLoadSelectedSetup()
		{
			using (ImportOrExportSetup dlg = new ImportOrExportSetup())
			{
				dlg.m_SlpClient = m_SlpClient;

				dlg.m_SelectSetupDataOps = SelectSetupDataOps.LoadFromFile;

				dlg.ShowDialog();
			}
		}

		private void menuCampaignFlag_Click(object sender, System.EventArgs e)
		{
			DoCampaignFlagSetup();
		}

		private void menuProtect_Click(object sender, System.EventArgs e)
		{
			DoScaleProtectSetup();

		}

		/// <summary>
		/// Scale menu protection block: one lock, saved when the modified flag is set.
		/// </summary>
		private void DoScaleProtectSetup()
		{
			SlpErrCode nErrCode;

			try
			{
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ScaleMenuProtect, true, out object objTemp);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpSetupMenuProtects aScaleMenuProtects = (SlpSetupMenuProtects)objTemp;

				using (ScaleMenuProtectSetup dlg = new ScaleMenuProtectSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_MenuProtects = aScaleMenuProtects;

					dlg.ShowDialog(this);
					Cursor.Current = Cursors.WaitCursor;
					if (dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.ScaleMenuProtect, dlg.m_MenuProtects);
					}
				}
				m_SlpClient.LockSetupObject(SlpSetupType.ScaleMenuProtect, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}



		/// <summary>
		/// Edits product report settings spread over five blocks. The first four are locked before
		/// the dialog is created, and the fifth, the CSV field block, after it.
		/// </summary>
		private void DoProdReportFieldSetup()
		{
			try
			{
				SlpErrCode nErrCode;
				// Four blocks are fetched with locks; if one fails, the blocks already locked are
				// released before the method returns.
				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ProdReportFields, true, out object objProdReportsObj);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.SalesTranFields, true, out object objSalesTranFields);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.ProdReportFields, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.SetupTranProdReportFields, true, out object objTranProdObj);
				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.ProdReportFields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.SalesTranFields, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}

				nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.SetupIzTranProdReportFields, true, out object objIzTranProdObj);

				if (nErrCode != SlpErrCode.ERR_NO_ERROR)
				{
					m_SlpClient.LockSetupObject(SlpSetupType.ProdReportFields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.SalesTranFields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.SetupTranProdReportFields, false);
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}

				using (EditProdReportFieldSetup dlg = new EditProdReportFieldSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_SlpSetupProdReport = (SlpSetupProdReport)objProdReportsObj;
					dlg.m_aFields = (SlpFieldList)objSalesTranFields;
					dlg.m_SlpSetupTranProdReport = (SlpSetupTransactionProd)objTranProdObj;
					dlg.m_SlpSetupIzTranProdReport = (SlpSetupIzTransactionProd)objIzTranProdObj;

					// This fifth lock is released inside the using block, after its optional put.
					nErrCode = m_SlpClient.GetSetupObject(SlpSetupType.SetupTransTranProdCsvFields, true, out object objTransTranProdCsvObj);

					dlg.m_aProdTransactionDataFieldForCSV = (SlpSetupTransactionProdForCSV)objTransTranProdCsvObj;

					dlg.ShowDialog();
					Cursor.Current = Cursors.WaitCursor;

					// When IsIPEMZHK is set, only the transaction product report block is saved;
					// the report and sales transaction blocks are saved only otherwise.
					if (SlpUtils.IsIPEMZHK && dlg.m_bIsModified)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.SetupTranProdReportFields, dlg.m_SlpSetupTranProdReport);
					}
					else
					{
						
						if (dlg.m_bIsModified)
						{
							m_SlpClient.PutSetupObject(SlpSetupType.ProdReportFields, dlg.m_SlpSetupProdReport);
						}
								
						// Sales transaction fields have their own flag, so they can be saved
						// without the report block.
						if (dlg.m_bIsModifiedSalesTran)
						{
							m_SlpClient.PutSetupObject(SlpSetupType.SalesTranFields, dlg.m_aFields);
						}
					}
					// These unlocks run inside the using block, while the Iz and CSV blocks are
					// still written after them.
					m_SlpClient.LockSetupObject(SlpSetupType.ProdReportFields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.SalesTranFields, false);
					m_SlpClient.LockSetupObject(SlpSetupType.SetupTranProdReportFields, false);

					// The Iz and CSV blocks are saved by their own flags, whichever branch above
					// ran.
					if (dlg.m_bIsModifiedIzProdTran)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.SetupIzTranProdReportFields, dlg.m_SlpSetupIzTranProdReport);
					}

					if (dlg.m_bIsModifiedProdTran)
					{
						m_SlpClient.PutSetupObject(SlpSetupType.SetupTransTranProdCsvFields, dlg.m_aProdTransactionDataFieldForCSV);
					}
					m_SlpClient.LockSetupObject(SlpSetupType.SetupTransTranProdCsvFields, false);

				}
				// The Iz block is unlocked after the dialog is disposed, unlike the other blocks
				// this method locks.
				m_SlpClient.LockSetupObject(SlpSetupType.SetupIzTranProdReportFields, false);

				Cursor.Current = Cursors.Default;
			}
			catch(Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		private void menuProdReportFiels_Click(object sender, System.EventArgs e)
		{
			DoProdReportFieldSetup();
		}
	}
}

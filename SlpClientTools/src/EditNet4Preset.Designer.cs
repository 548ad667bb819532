using System;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
  public partial class EditNet4Preset : FormEx
  {
    /// <summary>
    /// Designer-generated layout; the Suspend/Resume pairs keep child layout from running until all
    /// properties are set.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4Preset));
      this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonDeleteAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonDefKey = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonLocation = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonImport = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonBack = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonMain = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonRight = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonLower = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonFunction = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonSubTotal = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonOperator = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonSelfService = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.panelArea = new System.Windows.Forms.Panel();
      this.panelSelfServiceSearch = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.MenuPaste = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menu_Paste = new System.Windows.Forms.ToolStripMenuItem();
      this.transPnlSelfServiceSearch = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelMain = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlMain = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelSelfServicePlu = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlSelfServicePlu = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelSelfService = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlSelfService = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelOperator = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlOperator = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelSubTotal = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlSubTotal = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelFunction = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlFunction = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelLower = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlLower = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.panelRight = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
      this.transPnlRight = new Teltavik.Slp.SlpClientTools.TransparentPanel();
      this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.listViewGroup = new Teltavik.Slp.UI.WinControls.ListViewEx();
      this.buttonGroupDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonGroupAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonGroupCopy = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.listBoxPage = new System.Windows.Forms.ListBox();
      this.buttonPageDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonPageAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonPageCopy = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonKeyList = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.MenuCopyCut = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menu_Copy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.menu_Cut = new System.Windows.Forms.ToolStripMenuItem();
      this.buttonSelfServicePlu = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.checkBoxDisGrid = new System.Windows.Forms.CheckBox();
      this.buttonCopyFromKeyboard = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonDefKeyLayout = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.buttonAssignPlus = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.checkBoxAutoLayout = new System.Windows.Forms.CheckBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.buttonSelfServiceSearch = new Teltavik.Slp.UI.WinControls.ButtonEx();
      this.panelArea.SuspendLayout();
      this.panelSelfServiceSearch.SuspendLayout();
      this.MenuPaste.SuspendLayout();
      this.panelMain.SuspendLayout();
      this.panelSelfServicePlu.SuspendLayout();
      this.panelSelfService.SuspendLayout();
      this.panelOperator.SuspendLayout();
      this.panelSubTotal.SuspendLayout();
      this.panelFunction.SuspendLayout();
      this.panelLower.SuspendLayout();
      this.panelRight.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.MenuCopyCut.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonSave
      // 
      this.buttonSave.BackImage = null;
      this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
      this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
      this.buttonSave.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonSave.Location = new System.Drawing.Point(16, 5);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(62, 30);
      this.buttonSave.TabIndex = 0;
      this.buttonSave.Text = "Save";
      this.buttonSave.UseVisualStyleBackColor = false;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // buttonEdit
      // 
      this.buttonEdit.BackImage = null;
      this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ContentEdit;
      this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
      this.buttonEdit.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonEdit.Location = new System.Drawing.Point(84, 5);
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Size = new System.Drawing.Size(62, 30);
      this.buttonEdit.TabIndex = 1;
      this.buttonEdit.Text = "Edit";
      this.buttonEdit.UseVisualStyleBackColor = false;
      this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
      // 
      // buttonDelete
      // 
      this.buttonDelete.BackImage = null;
      this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
      this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
      this.buttonDelete.Location = new System.Drawing.Point(152, 5);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(62, 30);
      this.buttonDelete.TabIndex = 2;
      this.buttonDelete.Text = "Delete";
      this.buttonDelete.UseVisualStyleBackColor = false;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // buttonDeleteAll
      // 
      this.buttonDeleteAll.BackImage = null;
      this.buttonDeleteAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DeleteAll;
      this.buttonDeleteAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteAll.Image")));
      this.buttonDeleteAll.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonDeleteAll.Location = new System.Drawing.Point(220, 5);
      this.buttonDeleteAll.Name = "buttonDeleteAll";
      this.buttonDeleteAll.Size = new System.Drawing.Size(62, 30);
      this.buttonDeleteAll.TabIndex = 3;
      this.buttonDeleteAll.Text = "Delete All";
      this.buttonDeleteAll.UseVisualStyleBackColor = false;
      this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
      // 
      // buttonDefKey
      // 
      this.buttonDefKey.BackImage = null;
      this.buttonDefKey.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DefaultKey;
      this.buttonDefKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonDefKey.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefKey.Image")));
      this.buttonDefKey.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonDefKey.Location = new System.Drawing.Point(288, 5);
      this.buttonDefKey.Name = "buttonDefKey";
      this.buttonDefKey.Size = new System.Drawing.Size(62, 30);
      this.buttonDefKey.TabIndex = 4;
      this.buttonDefKey.Text = "Default Key";
      this.buttonDefKey.UseVisualStyleBackColor = false;
      this.buttonDefKey.Click += new System.EventHandler(this.buttonDefKey_Click);
      // 
      // buttonLocation
      // 
      this.buttonLocation.BackImage = null;
      this.buttonLocation.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Location;
      this.buttonLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonLocation.Image = ((System.Drawing.Image)(resources.GetObject("buttonLocation.Image")));
      this.buttonLocation.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonLocation.Location = new System.Drawing.Point(356, 5);
      this.buttonLocation.Name = "buttonLocation";
      this.buttonLocation.Size = new System.Drawing.Size(62, 30);
      this.buttonLocation.TabIndex = 5;
      this.buttonLocation.Text = "Location";
      this.buttonLocation.UseVisualStyleBackColor = false;
      this.buttonLocation.Click += new System.EventHandler(this.buttonLocation_Click);
      // 
      // buttonExport
      // 
      this.buttonExport.BackImage = null;
      this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ExportPreset;
      this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
      this.buttonExport.Location = new System.Drawing.Point(560, 5);
      this.buttonExport.Name = "buttonExport";
      this.buttonExport.Size = new System.Drawing.Size(62, 30);
      this.buttonExport.TabIndex = 8;
      this.buttonExport.Text = "Export Preset";
      this.buttonExport.UseVisualStyleBackColor = false;
      this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
      // 
      // buttonImport
      // 
      this.buttonImport.BackImage = null;
      this.buttonImport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImportPreset;
      this.buttonImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
      this.buttonImport.Location = new System.Drawing.Point(628, 5);
      this.buttonImport.Name = "buttonImport";
      this.buttonImport.Size = new System.Drawing.Size(62, 30);
      this.buttonImport.TabIndex = 9;
      this.buttonImport.Text = "Import Preset";
      this.buttonImport.UseVisualStyleBackColor = false;
      this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
      // 
      // buttonBack
      // 
      this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonBack.BackImage = null;
      this.buttonBack.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back;
      this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
      this.buttonBack.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonBack.Location = new System.Drawing.Point(899, 5);
      this.buttonBack.Name = "buttonBack";
      this.buttonBack.Size = new System.Drawing.Size(62, 30);
      this.buttonBack.TabIndex = 10;
      this.buttonBack.Text = "Back";
      this.buttonBack.UseVisualStyleBackColor = false;
      this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
      // 
      // buttonMain
      // 
      this.buttonMain.BackImage = null;
      this.buttonMain.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Main;
      this.buttonMain.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonMain.ForeColor = System.Drawing.Color.Blue;
      this.buttonMain.Image = ((System.Drawing.Image)(resources.GetObject("buttonMain.Image")));
      this.buttonMain.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonMain.Location = new System.Drawing.Point(19, 34);
      this.buttonMain.Name = "buttonMain";
      this.buttonMain.Size = new System.Drawing.Size(62, 30);
      this.buttonMain.TabIndex = 11;
      this.buttonMain.Text = "Main";
      this.buttonMain.UseVisualStyleBackColor = false;
      this.buttonMain.Click += new System.EventHandler(this.buttonMain_Click);
      // 
      // buttonRight
      // 
      this.buttonRight.BackImage = null;
      this.buttonRight.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Right;
      this.buttonRight.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonRight.ForeColor = System.Drawing.Color.Blue;
      this.buttonRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonRight.Image")));
      this.buttonRight.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonRight.Location = new System.Drawing.Point(19, 70);
      this.buttonRight.Name = "buttonRight";
      this.buttonRight.Size = new System.Drawing.Size(62, 30);
      this.buttonRight.TabIndex = 12;
      this.buttonRight.Text = "Right1";
      this.buttonRight.UseVisualStyleBackColor = false;
      this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
      // 
      // buttonLower
      // 
      this.buttonLower.BackImage = null;
      this.buttonLower.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Lower;
      this.buttonLower.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonLower.ForeColor = System.Drawing.Color.Blue;
      this.buttonLower.Image = ((System.Drawing.Image)(resources.GetObject("buttonLower.Image")));
      this.buttonLower.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonLower.Location = new System.Drawing.Point(19, 106);
      this.buttonLower.Name = "buttonLower";
      this.buttonLower.Size = new System.Drawing.Size(62, 30);
      this.buttonLower.TabIndex = 13;
      this.buttonLower.Text = "Lower";
      this.buttonLower.UseVisualStyleBackColor = false;
      this.buttonLower.Click += new System.EventHandler(this.buttonLower_Click);
      // 
      // buttonFunction
      // 
      this.buttonFunction.BackImage = null;
      this.buttonFunction.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Function;
      this.buttonFunction.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonFunction.ForeColor = System.Drawing.Color.Blue;
      this.buttonFunction.Image = ((System.Drawing.Image)(resources.GetObject("buttonFunction.Image")));
      this.buttonFunction.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonFunction.Location = new System.Drawing.Point(19, 142);
      this.buttonFunction.Name = "buttonFunction";
      this.buttonFunction.Size = new System.Drawing.Size(62, 30);
      this.buttonFunction.TabIndex = 14;
      this.buttonFunction.Text = "Function";
      this.buttonFunction.UseVisualStyleBackColor = false;
      this.buttonFunction.Click += new System.EventHandler(this.buttonFunction_Click);
      // 
      // buttonSubTotal
      // 
      this.buttonSubTotal.BackImage = null;
      this.buttonSubTotal.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SubTotal;
      this.buttonSubTotal.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonSubTotal.ForeColor = System.Drawing.Color.Blue;
      this.buttonSubTotal.Image = ((System.Drawing.Image)(resources.GetObject("buttonSubTotal.Image")));
      this.buttonSubTotal.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonSubTotal.Location = new System.Drawing.Point(19, 178);
      this.buttonSubTotal.Name = "buttonSubTotal";
      this.buttonSubTotal.Size = new System.Drawing.Size(62, 30);
      this.buttonSubTotal.TabIndex = 15;
      this.buttonSubTotal.Text = "SubTotal";
      this.buttonSubTotal.UseVisualStyleBackColor = false;
      this.buttonSubTotal.Click += new System.EventHandler(this.buttonSubTotal_Click);
      // 
      // buttonOperator
      // 
      this.buttonOperator.BackImage = null;
      this.buttonOperator.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Operator;
      this.buttonOperator.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonOperator.ForeColor = System.Drawing.Color.Blue;
      this.buttonOperator.Image = ((System.Drawing.Image)(resources.GetObject("buttonOperator.Image")));
      this.buttonOperator.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonOperator.Location = new System.Drawing.Point(19, 214);
      this.buttonOperator.Name = "buttonOperator";
      this.buttonOperator.Size = new System.Drawing.Size(62, 30);
      this.buttonOperator.TabIndex = 16;
      this.buttonOperator.Text = "Operator1";
      this.buttonOperator.UseVisualStyleBackColor = false;
      this.buttonOperator.Click += new System.EventHandler(this.buttonOperator_Click);
      // 
      // buttonSelfService
      // 
      this.buttonSelfService.BackImage = null;
      this.buttonSelfService.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SelfService;
      this.buttonSelfService.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonSelfService.ForeColor = System.Drawing.Color.Blue;
      this.buttonSelfService.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelfService.Image")));
      this.buttonSelfService.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonSelfService.Location = new System.Drawing.Point(19, 250);
      this.buttonSelfService.Name = "buttonSelfService";
      this.buttonSelfService.Size = new System.Drawing.Size(62, 30);
      this.buttonSelfService.TabIndex = 17;
      this.buttonSelfService.Text = "SelfService(Main)";
      this.buttonSelfService.UseVisualStyleBackColor = false;
      this.buttonSelfService.Click += new System.EventHandler(this.buttonSelfService_Click);
      // 
      // panelArea
      // 
      this.panelArea.AutoScroll = true;
      this.panelArea.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelArea.Controls.Add(this.panelSelfServiceSearch);
      this.panelArea.Controls.Add(this.panelMain);
      this.panelArea.Controls.Add(this.panelSelfServicePlu);
      this.panelArea.Controls.Add(this.panelSelfService);
      this.panelArea.Controls.Add(this.panelOperator);
      this.panelArea.Controls.Add(this.panelSubTotal);
      this.panelArea.Controls.Add(this.panelFunction);
      this.panelArea.Controls.Add(this.panelLower);
      this.panelArea.Controls.Add(this.panelRight);
      this.panelArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelArea.Location = new System.Drawing.Point(160, 40);
      this.panelArea.Name = "panelArea";
      this.panelArea.Size = new System.Drawing.Size(800, 502);
      this.panelArea.TabIndex = 19;
      this.panelArea.Paint += new System.Windows.Forms.PaintEventHandler(this.panelArea_Paint);
      this.panelArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelSelfServiceSearch
      // 
      this.panelSelfServiceSearch.BackColor = System.Drawing.SystemColors.Control;
      this.panelSelfServiceSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelSelfServiceSearch.CanMove = false;
      this.panelSelfServiceSearch.ContextMenuStrip = this.MenuPaste;
      this.panelSelfServiceSearch.Controls.Add(this.transPnlSelfServiceSearch);
      this.panelSelfServiceSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelSelfServiceSearch.IsFocused = false;
      this.panelSelfServiceSearch.Location = new System.Drawing.Point(4, 244);
      this.panelSelfServiceSearch.Name = "panelSelfServiceSearch";
      this.panelSelfServiceSearch.Size = new System.Drawing.Size(119, 117);
      this.panelSelfServiceSearch.TabIndex = 17;
      this.panelSelfServiceSearch.Tag = "exception";
      this.panelSelfServiceSearch.Click += new System.EventHandler(this.panelSelfServiceSearch_Click);
      this.panelSelfServiceSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSelfServiceSearch_Paint);
      this.panelSelfServiceSearch.DoubleClick += new System.EventHandler(this.panelSelfServiceSearch_DoubleClick);
      this.panelSelfServiceSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelSelfServiceSearch_MouseDown);
      this.panelSelfServiceSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelSelfServiceSearch_MouseMove);
      this.panelSelfServiceSearch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelSelfServiceSearch_MouseUp);
      // 
      // MenuPaste
      // 
      this.MenuPaste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Paste});
      this.MenuPaste.Name = "MenuPaste";
      this.MenuPaste.Size = new System.Drawing.Size(143, 26);
      this.MenuPaste.Text = "Paste";
      this.MenuPaste.Opening += new System.ComponentModel.CancelEventHandler(this.MenuPaste_Opening);
      // 
      // menu_Paste
      // 
      this.menu_Paste.Image = ((System.Drawing.Image)(resources.GetObject("menu_Paste.Image")));
      this.menu_Paste.Name = "menu_Paste";
      this.menu_Paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
      this.menu_Paste.Size = new System.Drawing.Size(142, 22);
      this.menu_Paste.Text = "Paste";
      this.menu_Paste.Click += new System.EventHandler(this.menu_Paste_Click);
      // 
      // transPnlSelfServiceSearch
      // 
      this.transPnlSelfServiceSearch.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlSelfServiceSearch.BorderColor = System.Drawing.Color.Empty;
      this.transPnlSelfServiceSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlSelfServiceSearch.Location = new System.Drawing.Point(32, 29);
      this.transPnlSelfServiceSearch.Name = "transPnlSelfServiceSearch";
      this.transPnlSelfServiceSearch.Size = new System.Drawing.Size(51, 56);
      this.transPnlSelfServiceSearch.TabIndex = 16;
      this.transPnlSelfServiceSearch.Text = "transparentPanel6";
      this.transPnlSelfServiceSearch.Visible = false;
      this.transPnlSelfServiceSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelMain
      // 
      this.panelMain.BackColor = System.Drawing.SystemColors.Control;
      this.panelMain.CanMove = false;
      this.panelMain.ContextMenuStrip = this.MenuPaste;
      this.panelMain.Controls.Add(this.transPnlMain);
      this.panelMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelMain.IsFocused = false;
      this.panelMain.Location = new System.Drawing.Point(3, 3);
      this.panelMain.Name = "panelMain";
      this.panelMain.Size = new System.Drawing.Size(120, 112);
      this.panelMain.TabIndex = 0;
      this.panelMain.Tag = "exception";
      this.panelMain.Click += new System.EventHandler(this.panelMain_Click);
      this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
      this.panelMain.DoubleClick += new System.EventHandler(this.panelMain_DoubleClick);
      this.panelMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseDown);
      this.panelMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseMove);
      this.panelMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
      // 
      // transPnlMain
      // 
      this.transPnlMain.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlMain.BorderColor = System.Drawing.Color.Empty;
      this.transPnlMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlMain.Location = new System.Drawing.Point(35, 24);
      this.transPnlMain.Name = "transPnlMain";
      this.transPnlMain.Size = new System.Drawing.Size(51, 64);
      this.transPnlMain.TabIndex = 9;
      this.transPnlMain.Text = "transPnlMain";
      this.transPnlMain.Visible = false;
      this.transPnlMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelSelfServicePlu
      // 
      this.panelSelfServicePlu.BackColor = System.Drawing.SystemColors.Control;
      this.panelSelfServicePlu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelSelfServicePlu.CanMove = false;
      this.panelSelfServicePlu.ContextMenuStrip = this.MenuPaste;
      this.panelSelfServicePlu.Controls.Add(this.transPnlSelfServicePlu);
      this.panelSelfServicePlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelSelfServicePlu.IsFocused = false;
      this.panelSelfServicePlu.Location = new System.Drawing.Point(373, 121);
      this.panelSelfServicePlu.Name = "panelSelfServicePlu";
      this.panelSelfServicePlu.Size = new System.Drawing.Size(116, 117);
      this.panelSelfServicePlu.TabIndex = 7;
      this.panelSelfServicePlu.Tag = "exception";
      this.panelSelfServicePlu.Click += new System.EventHandler(this.panelSelfServicePlu_Click);
      this.panelSelfServicePlu.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSelfServicePlu_Paint);
      this.panelSelfServicePlu.DoubleClick += new System.EventHandler(this.panelSelfServicePlu_DoubleClick);
      this.panelSelfServicePlu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelSelfServicePlu_MouseDown);
      this.panelSelfServicePlu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelSelfServicePlu_MouseMove);
      this.panelSelfServicePlu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelSelfServicePlu_MouseUp);
      // 
      // transPnlSelfServicePlu
      // 
      this.transPnlSelfServicePlu.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlSelfServicePlu.BorderColor = System.Drawing.Color.Empty;
      this.transPnlSelfServicePlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlSelfServicePlu.Location = new System.Drawing.Point(32, 29);
      this.transPnlSelfServicePlu.Name = "transPnlSelfServicePlu";
      this.transPnlSelfServicePlu.Size = new System.Drawing.Size(51, 56);
      this.transPnlSelfServicePlu.TabIndex = 16;
      this.transPnlSelfServicePlu.Text = "transparentPanel6";
      this.transPnlSelfServicePlu.Visible = false;
      this.transPnlSelfServicePlu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelSelfService
      // 
      this.panelSelfService.BackColor = System.Drawing.SystemColors.Control;
      this.panelSelfService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelSelfService.CanMove = false;
      this.panelSelfService.ContextMenuStrip = this.MenuPaste;
      this.panelSelfService.Controls.Add(this.transPnlSelfService);
      this.panelSelfService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelSelfService.IsFocused = false;
      this.panelSelfService.Location = new System.Drawing.Point(253, 121);
      this.panelSelfService.Name = "panelSelfService";
      this.panelSelfService.Size = new System.Drawing.Size(114, 117);
      this.panelSelfService.TabIndex = 6;
      this.panelSelfService.Tag = "exception";
      this.panelSelfService.Click += new System.EventHandler(this.panelSelfService_Click);
      this.panelSelfService.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSelfService_Paint);
      this.panelSelfService.DoubleClick += new System.EventHandler(this.panelSelfService_DoubleClick);
      this.panelSelfService.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelSelfService_MouseDown);
      this.panelSelfService.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelSelfService_MouseMove);
      this.panelSelfService.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelSelfService_MouseUp);
      // 
      // transPnlSelfService
      // 
      this.transPnlSelfService.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlSelfService.BorderColor = System.Drawing.Color.Empty;
      this.transPnlSelfService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlSelfService.Location = new System.Drawing.Point(31, 29);
      this.transPnlSelfService.Name = "transPnlSelfService";
      this.transPnlSelfService.Size = new System.Drawing.Size(51, 56);
      this.transPnlSelfService.TabIndex = 15;
      this.transPnlSelfService.Text = "transparentPanel5";
      this.transPnlSelfService.Visible = false;
      this.transPnlSelfService.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelOperator
      // 
      this.panelOperator.BackColor = System.Drawing.SystemColors.Control;
      this.panelOperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelOperator.CanMove = false;
      this.panelOperator.ContextMenuStrip = this.MenuPaste;
      this.panelOperator.Controls.Add(this.transPnlOperator);
      this.panelOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelOperator.IsFocused = false;
      this.panelOperator.Location = new System.Drawing.Point(129, 121);
      this.panelOperator.Name = "panelOperator";
      this.panelOperator.Size = new System.Drawing.Size(118, 117);
      this.panelOperator.TabIndex = 5;
      this.panelOperator.Tag = "exception";
      this.panelOperator.Click += new System.EventHandler(this.panelOperator_Click);
      this.panelOperator.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOperator_Paint);
      this.panelOperator.DoubleClick += new System.EventHandler(this.panelOperator_DoubleClick);
      this.panelOperator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelOperator_MouseDown);
      this.panelOperator.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelOperator_MouseMove);
      this.panelOperator.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelOperator_MouseUp);
      // 
      // transPnlOperator
      // 
      this.transPnlOperator.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlOperator.BorderColor = System.Drawing.Color.Empty;
      this.transPnlOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlOperator.Location = new System.Drawing.Point(33, 29);
      this.transPnlOperator.Name = "transPnlOperator";
      this.transPnlOperator.Size = new System.Drawing.Size(51, 56);
      this.transPnlOperator.TabIndex = 14;
      this.transPnlOperator.Text = "transparentPanel4";
      this.transPnlOperator.Visible = false;
      this.transPnlOperator.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelSubTotal
      // 
      this.panelSubTotal.BackColor = System.Drawing.SystemColors.Control;
      this.panelSubTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelSubTotal.CanMove = false;
      this.panelSubTotal.ContextMenuStrip = this.MenuPaste;
      this.panelSubTotal.Controls.Add(this.transPnlSubTotal);
      this.panelSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelSubTotal.IsFocused = false;
      this.panelSubTotal.Location = new System.Drawing.Point(4, 121);
      this.panelSubTotal.Name = "panelSubTotal";
      this.panelSubTotal.Size = new System.Drawing.Size(119, 117);
      this.panelSubTotal.TabIndex = 4;
      this.panelSubTotal.Tag = "exception";
      this.panelSubTotal.Click += new System.EventHandler(this.panelSubTotal_Click);
      this.panelSubTotal.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSubTotal_Paint);
      this.panelSubTotal.DoubleClick += new System.EventHandler(this.panelSubTotal_DoubleClick);
      this.panelSubTotal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelSubTotal_MouseDown);
      this.panelSubTotal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelSubTotal_MouseMove);
      this.panelSubTotal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelSubTotal_MouseUp);
      // 
      // transPnlSubTotal
      // 
      this.transPnlSubTotal.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlSubTotal.BorderColor = System.Drawing.Color.Empty;
      this.transPnlSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlSubTotal.Location = new System.Drawing.Point(33, 29);
      this.transPnlSubTotal.Name = "transPnlSubTotal";
      this.transPnlSubTotal.Size = new System.Drawing.Size(51, 56);
      this.transPnlSubTotal.TabIndex = 13;
      this.transPnlSubTotal.Text = "transparentPanel3";
      this.transPnlSubTotal.Visible = false;
      this.transPnlSubTotal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelFunction
      // 
      this.panelFunction.BackColor = System.Drawing.SystemColors.Control;
      this.panelFunction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelFunction.CanMove = false;
      this.panelFunction.ContextMenuStrip = this.MenuPaste;
      this.panelFunction.Controls.Add(this.transPnlFunction);
      this.panelFunction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelFunction.IsFocused = false;
      this.panelFunction.Location = new System.Drawing.Point(373, 3);
      this.panelFunction.Name = "panelFunction";
      this.panelFunction.Size = new System.Drawing.Size(116, 112);
      this.panelFunction.TabIndex = 3;
      this.panelFunction.Tag = "exception";
      this.panelFunction.Click += new System.EventHandler(this.panelFunction_Click);
      this.panelFunction.Paint += new System.Windows.Forms.PaintEventHandler(this.panelFunction_Paint);
      this.panelFunction.DoubleClick += new System.EventHandler(this.panelFunction_DoubleClick);
      this.panelFunction.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelFunction_MouseDown);
      this.panelFunction.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelFunction_MouseMove);
      this.panelFunction.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelFunction_MouseUp);
      // 
      // transPnlFunction
      // 
      this.transPnlFunction.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlFunction.BorderColor = System.Drawing.Color.Empty;
      this.transPnlFunction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlFunction.Location = new System.Drawing.Point(32, 23);
      this.transPnlFunction.Name = "transPnlFunction";
      this.transPnlFunction.Size = new System.Drawing.Size(51, 56);
      this.transPnlFunction.TabIndex = 12;
      this.transPnlFunction.Text = "transparentPanel2";
      this.transPnlFunction.Visible = false;
      this.transPnlFunction.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelLower
      // 
      this.panelLower.BackColor = System.Drawing.SystemColors.Control;
      this.panelLower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelLower.CanMove = false;
      this.panelLower.ContextMenuStrip = this.MenuPaste;
      this.panelLower.Controls.Add(this.transPnlLower);
      this.panelLower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelLower.IsFocused = false;
      this.panelLower.Location = new System.Drawing.Point(253, 3);
      this.panelLower.Name = "panelLower";
      this.panelLower.Size = new System.Drawing.Size(114, 112);
      this.panelLower.TabIndex = 2;
      this.panelLower.Tag = "exception";
      this.panelLower.Click += new System.EventHandler(this.panelLower_Click);
      this.panelLower.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLower_Paint);
      this.panelLower.DoubleClick += new System.EventHandler(this.panelLower_DoubleClick);
      this.panelLower.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelLower_MouseDown);
      this.panelLower.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelLower_MouseMove);
      this.panelLower.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelLower_MouseUp);
      // 
      // transPnlLower
      // 
      this.transPnlLower.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlLower.BorderColor = System.Drawing.Color.Empty;
      this.transPnlLower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlLower.Location = new System.Drawing.Point(31, 27);
      this.transPnlLower.Name = "transPnlLower";
      this.transPnlLower.Size = new System.Drawing.Size(51, 56);
      this.transPnlLower.TabIndex = 11;
      this.transPnlLower.Text = "transparentPanel1";
      this.transPnlLower.Visible = false;
      this.transPnlLower.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // panelRight
      // 
      this.panelRight.BackColor = System.Drawing.SystemColors.Control;
      this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelRight.CanMove = false;
      this.panelRight.ContextMenuStrip = this.MenuPaste;
      this.panelRight.Controls.Add(this.transPnlRight);
      this.panelRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.panelRight.IsFocused = false;
      this.panelRight.Location = new System.Drawing.Point(129, 3);
      this.panelRight.Name = "panelRight";
      this.panelRight.Size = new System.Drawing.Size(118, 112);
      this.panelRight.TabIndex = 1;
      this.panelRight.Tag = "exception";
      this.panelRight.Click += new System.EventHandler(this.panelRight_Click);
      this.panelRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRight_Paint);
      this.panelRight.DoubleClick += new System.EventHandler(this.panelRight_DoubleClick);
      this.panelRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRight_MouseDown);
      this.panelRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelRight_MouseMove);
      this.panelRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelRight_MouseUp);
      // 
      // transPnlRight
      // 
      this.transPnlRight.BackColor = System.Drawing.SystemColors.Control;
      this.transPnlRight.BorderColor = System.Drawing.Color.Empty;
      this.transPnlRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.transPnlRight.Location = new System.Drawing.Point(30, 23);
      this.transPnlRight.Name = "transPnlRight";
      this.transPnlRight.Size = new System.Drawing.Size(57, 64);
      this.transPnlRight.TabIndex = 10;
      this.transPnlRight.Text = "transparentPanel1";
      this.transPnlRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transPnlMain_MouseMove);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.label1.Location = new System.Drawing.Point(77, 571);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(40, 14);
      this.label1.TabIndex = 20;
      this.label1.Text = "Name";
      // 
      // textBoxName
      // 
      this.textBoxName.Location = new System.Drawing.Point(132, 568);
      this.textBoxName.MaxLength = 50;
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new System.Drawing.Size(300, 22);
      this.textBoxName.TabIndex = 21;
      this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.groupBox1.Controls.Add(this.listViewGroup);
      this.groupBox1.Controls.Add(this.buttonGroupDelete);
      this.groupBox1.Controls.Add(this.buttonGroupAdd);
      this.groupBox1.Controls.Add(this.buttonGroupCopy);
      this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.groupBox1.Location = new System.Drawing.Point(511, 541);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(221, 180);
      this.groupBox1.TabIndex = 23;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Group";
      // 
      // listViewGroup
      // 
      this.listViewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listViewGroup.Font = new System.Drawing.Font("Tahoma", 9F);
      this.listViewGroup.FullRowSelect = true;
      this.listViewGroup.HideSelection = false;
      this.listViewGroup.Location = new System.Drawing.Point(11, 53);
      this.listViewGroup.MultiSelect = false;
      this.listViewGroup.Name = "listViewGroup";
      this.listViewGroup.Size = new System.Drawing.Size(200, 124);
      this.listViewGroup.TabIndex = 3;
      this.listViewGroup.UseCompatibleStateImageBehavior = false;
      this.listViewGroup.View = System.Windows.Forms.View.Details;
      this.listViewGroup.SelectedIndexChanged += new System.EventHandler(this.listViewGroup_SelectedIndexChanged);
      this.listViewGroup.DoubleClick += new System.EventHandler(this.listViewGroup_DoubleClick);
      // 
      // buttonGroupDelete
      // 
      this.buttonGroupDelete.BackImage = null;
      this.buttonGroupDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
      this.buttonGroupDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonGroupDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonGroupDelete.Image")));
      this.buttonGroupDelete.Location = new System.Drawing.Point(149, 17);
      this.buttonGroupDelete.Name = "buttonGroupDelete";
      this.buttonGroupDelete.Size = new System.Drawing.Size(62, 30);
      this.buttonGroupDelete.TabIndex = 2;
      this.buttonGroupDelete.Text = "Delete";
      this.buttonGroupDelete.UseVisualStyleBackColor = false;
      this.buttonGroupDelete.Click += new System.EventHandler(this.buttonGroupDelete_Click);
      // 
      // buttonGroupAdd
      // 
      this.buttonGroupAdd.BackImage = null;
      this.buttonGroupAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
      this.buttonGroupAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonGroupAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonGroupAdd.Image")));
      this.buttonGroupAdd.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonGroupAdd.Location = new System.Drawing.Point(80, 17);
      this.buttonGroupAdd.Name = "buttonGroupAdd";
      this.buttonGroupAdd.Size = new System.Drawing.Size(62, 30);
      this.buttonGroupAdd.TabIndex = 1;
      this.buttonGroupAdd.Text = "Add";
      this.buttonGroupAdd.UseVisualStyleBackColor = false;
      this.buttonGroupAdd.Click += new System.EventHandler(this.buttonGroupAdd_Click);
      // 
      // buttonGroupCopy
      // 
      this.buttonGroupCopy.BackImage = null;
      this.buttonGroupCopy.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Copy;
      this.buttonGroupCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonGroupCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonGroupCopy.Image")));
      this.buttonGroupCopy.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonGroupCopy.Location = new System.Drawing.Point(11, 17);
      this.buttonGroupCopy.Name = "buttonGroupCopy";
      this.buttonGroupCopy.Size = new System.Drawing.Size(62, 30);
      this.buttonGroupCopy.TabIndex = 0;
      this.buttonGroupCopy.Text = "Copy";
      this.buttonGroupCopy.UseVisualStyleBackColor = false;
      this.buttonGroupCopy.Click += new System.EventHandler(this.buttonGroupCopy_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
      this.groupBox2.Controls.Add(this.listBoxPage);
      this.groupBox2.Controls.Add(this.buttonPageDelete);
      this.groupBox2.Controls.Add(this.buttonPageAdd);
      this.groupBox2.Controls.Add(this.buttonPageCopy);
      this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.groupBox2.Location = new System.Drawing.Point(743, 541);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(217, 180);
      this.groupBox2.TabIndex = 24;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Page";
      // 
      // listBoxPage
      // 
      this.listBoxPage.BackColor = System.Drawing.SystemColors.Window;
      this.listBoxPage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.listBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.listBoxPage.FormattingEnabled = true;
      this.listBoxPage.ItemHeight = 20;
      this.listBoxPage.Location = new System.Drawing.Point(10, 53);
      this.listBoxPage.Name = "listBoxPage";
      this.listBoxPage.Size = new System.Drawing.Size(196, 124);
      this.listBoxPage.TabIndex = 3;
      this.listBoxPage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxPage_DrawItem);
      this.listBoxPage.SelectedIndexChanged += new System.EventHandler(this.listBoxPage_SelectedIndexChanged);
      this.listBoxPage.DoubleClick += new System.EventHandler(this.listBoxPage_DoubleClick);
      // 
      // buttonPageDelete
      // 
      this.buttonPageDelete.BackImage = null;
      this.buttonPageDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
      this.buttonPageDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonPageDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonPageDelete.Image")));
      this.buttonPageDelete.Location = new System.Drawing.Point(144, 17);
      this.buttonPageDelete.Name = "buttonPageDelete";
      this.buttonPageDelete.Size = new System.Drawing.Size(62, 30);
      this.buttonPageDelete.TabIndex = 2;
      this.buttonPageDelete.Text = "Delete";
      this.buttonPageDelete.UseVisualStyleBackColor = false;
      this.buttonPageDelete.Click += new System.EventHandler(this.buttonPageDelete_Click);
      // 
      // buttonPageAdd
      // 
      this.buttonPageAdd.BackImage = null;
      this.buttonPageAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
      this.buttonPageAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonPageAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonPageAdd.Image")));
      this.buttonPageAdd.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonPageAdd.Location = new System.Drawing.Point(77, 17);
      this.buttonPageAdd.Name = "buttonPageAdd";
      this.buttonPageAdd.Size = new System.Drawing.Size(62, 30);
      this.buttonPageAdd.TabIndex = 1;
      this.buttonPageAdd.Text = "Add";
      this.buttonPageAdd.UseVisualStyleBackColor = false;
      this.buttonPageAdd.Click += new System.EventHandler(this.buttonPageAdd_Click);
      // 
      // buttonPageCopy
      // 
      this.buttonPageCopy.BackImage = null;
      this.buttonPageCopy.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Copy;
      this.buttonPageCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonPageCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonPageCopy.Image")));
      this.buttonPageCopy.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonPageCopy.Location = new System.Drawing.Point(10, 17);
      this.buttonPageCopy.Name = "buttonPageCopy";
      this.buttonPageCopy.Size = new System.Drawing.Size(62, 30);
      this.buttonPageCopy.TabIndex = 0;
      this.buttonPageCopy.Text = "Copy";
      this.buttonPageCopy.UseVisualStyleBackColor = false;
      this.buttonPageCopy.Click += new System.EventHandler(this.buttonPageCopy_Click);
      // 
      // buttonKeyList
      // 
      this.buttonKeyList.BackImage = null;
      this.buttonKeyList.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Palette;
      this.buttonKeyList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonKeyList.Image = ((System.Drawing.Image)(resources.GetObject("buttonKeyList.Image")));
      this.buttonKeyList.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonKeyList.Location = new System.Drawing.Point(424, 5);
      this.buttonKeyList.Name = "buttonKeyList";
      this.buttonKeyList.Size = new System.Drawing.Size(62, 30);
      this.buttonKeyList.TabIndex = 6;
      this.buttonKeyList.Text = "PresetKey List";
      this.buttonKeyList.UseVisualStyleBackColor = false;
      this.buttonKeyList.Click += new System.EventHandler(this.buttonKeyList_Click);
      // 
      // MenuCopyCut
      // 
      this.MenuCopyCut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Copy,
            this.toolStripMenuItem1,
            this.menu_Cut});
      this.MenuCopyCut.Name = "MenuCopyCut";
      this.MenuCopyCut.Size = new System.Drawing.Size(142, 54);
      this.MenuCopyCut.Text = "Copy";
      this.MenuCopyCut.Opening += new System.ComponentModel.CancelEventHandler(this.MenuCopyCut_Opening);
      // 
      // menu_Copy
      // 
      this.menu_Copy.Image = ((System.Drawing.Image)(resources.GetObject("menu_Copy.Image")));
      this.menu_Copy.Name = "menu_Copy";
      this.menu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.menu_Copy.Size = new System.Drawing.Size(141, 22);
      this.menu_Copy.Text = "Copy";
      this.menu_Copy.Click += new System.EventHandler(this.menu_Copy_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(138, 6);
      // 
      // menu_Cut
      // 
      this.menu_Cut.Image = ((System.Drawing.Image)(resources.GetObject("menu_Cut.Image")));
      this.menu_Cut.Name = "menu_Cut";
      this.menu_Cut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
      this.menu_Cut.Size = new System.Drawing.Size(141, 22);
      this.menu_Cut.Text = "Cut";
      this.menu_Cut.Click += new System.EventHandler(this.menu_Cut_Click);
      // 
      // buttonSelfServicePlu
      // 
      this.buttonSelfServicePlu.BackImage = null;
      this.buttonSelfServicePlu.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SelfServicePlu;
      this.buttonSelfServicePlu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonSelfServicePlu.ForeColor = System.Drawing.Color.Blue;
      this.buttonSelfServicePlu.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelfServicePlu.Image")));
      this.buttonSelfServicePlu.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonSelfServicePlu.Location = new System.Drawing.Point(19, 286);
      this.buttonSelfServicePlu.Name = "buttonSelfServicePlu";
      this.buttonSelfServicePlu.Size = new System.Drawing.Size(62, 30);
      this.buttonSelfServicePlu.TabIndex = 18;
      this.buttonSelfServicePlu.Text = "SelfService(PLU)";
      this.buttonSelfServicePlu.UseVisualStyleBackColor = false;
      this.buttonSelfServicePlu.Click += new System.EventHandler(this.buttonSelfServicePlu_Click);
      // 
      // checkBoxDisGrid
      // 
      this.checkBoxDisGrid.AutoSize = true;
      this.checkBoxDisGrid.Checked = true;
      this.checkBoxDisGrid.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxDisGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.checkBoxDisGrid.Location = new System.Drawing.Point(80, 607);
      this.checkBoxDisGrid.Name = "checkBoxDisGrid";
      this.checkBoxDisGrid.Size = new System.Drawing.Size(97, 18);
      this.checkBoxDisGrid.TabIndex = 22;
      this.checkBoxDisGrid.Text = "Display Grid";
      this.checkBoxDisGrid.UseVisualStyleBackColor = true;
      this.checkBoxDisGrid.CheckedChanged += new System.EventHandler(this.checkBoxDisGrid_CheckedChanged);
      // 
      // buttonCopyFromKeyboard
      // 
      this.buttonCopyFromKeyboard.BackColor = System.Drawing.SystemColors.Control;
      this.buttonCopyFromKeyboard.BackImage = null;
      this.buttonCopyFromKeyboard.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CopyFromPreset;
      this.buttonCopyFromKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonCopyFromKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyFromKeyboard.Image")));
      this.buttonCopyFromKeyboard.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonCopyFromKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonCopyFromKeyboard.Location = new System.Drawing.Point(492, 5);
      this.buttonCopyFromKeyboard.Name = "buttonCopyFromKeyboard";
      this.buttonCopyFromKeyboard.Size = new System.Drawing.Size(62, 30);
      this.buttonCopyFromKeyboard.TabIndex = 7;
      this.buttonCopyFromKeyboard.Text = "Copy From Preset...";
      this.buttonCopyFromKeyboard.UseVisualStyleBackColor = false;
      this.buttonCopyFromKeyboard.Click += new System.EventHandler(this.buttonCopyFromKeyboard_Click);
      // 
      // buttonDefKeyLayout
      // 
      this.buttonDefKeyLayout.BackColor = System.Drawing.SystemColors.Control;
      this.buttonDefKeyLayout.BackImage = null;
      this.buttonDefKeyLayout.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DefKeyLayout;
      this.buttonDefKeyLayout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonDefKeyLayout.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefKeyLayout.Image")));
      this.buttonDefKeyLayout.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonDefKeyLayout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonDefKeyLayout.Location = new System.Drawing.Point(696, 5);
      this.buttonDefKeyLayout.Name = "buttonDefKeyLayout";
      this.buttonDefKeyLayout.Size = new System.Drawing.Size(62, 30);
      this.buttonDefKeyLayout.TabIndex = 25;
      this.buttonDefKeyLayout.Text = "DefaultKeyLayout";
      this.buttonDefKeyLayout.UseVisualStyleBackColor = false;
      this.buttonDefKeyLayout.Click += new System.EventHandler(this.buttonDefKeyLayout_Click);
      // 
      // buttonAssignPlus
      // 
      this.buttonAssignPlus.BackColor = System.Drawing.SystemColors.Control;
      this.buttonAssignPlus.BackImage = null;
      this.buttonAssignPlus.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AssignPlus;
      this.buttonAssignPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.buttonAssignPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonAssignPlus.Image")));
      this.buttonAssignPlus.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonAssignPlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonAssignPlus.Location = new System.Drawing.Point(764, 5);
      this.buttonAssignPlus.Name = "buttonAssignPlus";
      this.buttonAssignPlus.Size = new System.Drawing.Size(62, 30);
      this.buttonAssignPlus.TabIndex = 26;
      this.buttonAssignPlus.Text = "AssignPlus";
      this.buttonAssignPlus.UseVisualStyleBackColor = false;
      this.buttonAssignPlus.Click += new System.EventHandler(this.buttonAssignPlus_Click);
      // 
      // checkBoxAutoLayout
      // 
      this.checkBoxAutoLayout.AutoSize = true;
      this.checkBoxAutoLayout.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.checkBoxAutoLayout.Location = new System.Drawing.Point(80, 642);
      this.checkBoxAutoLayout.Name = "checkBoxAutoLayout";
      this.checkBoxAutoLayout.Size = new System.Drawing.Size(326, 18);
      this.checkBoxAutoLayout.TabIndex = 27;
      this.checkBoxAutoLayout.Text = "Enable for automated key layout configuration ?";
      this.checkBoxAutoLayout.UseVisualStyleBackColor = true;
      this.checkBoxAutoLayout.CheckedChanged += new System.EventHandler(this.checkBoxAutoLayout_CheckedChanged);
      // 
      // groupBox3
      // 
      this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
      this.groupBox3.Controls.Add(this.buttonSelfServiceSearch);
      this.groupBox3.Controls.Add(this.buttonMain);
      this.groupBox3.Controls.Add(this.buttonRight);
      this.groupBox3.Controls.Add(this.buttonLower);
      this.groupBox3.Controls.Add(this.buttonFunction);
      this.groupBox3.Controls.Add(this.buttonSubTotal);
      this.groupBox3.Controls.Add(this.buttonOperator);
      this.groupBox3.Controls.Add(this.buttonSelfService);
      this.groupBox3.Controls.Add(this.buttonSelfServicePlu);
      this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.groupBox3.Location = new System.Drawing.Point(17, 40);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(100, 386);
      this.groupBox3.TabIndex = 28;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Location";
      // 
      // buttonSelfServiceSearch
      // 
      this.buttonSelfServiceSearch.BackImage = null;
      this.buttonSelfServiceSearch.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SelfServiceSearch;
      this.buttonSelfServiceSearch.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonSelfServiceSearch.ForeColor = System.Drawing.Color.Blue;
      this.buttonSelfServiceSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelfServiceSearch.Image")));
      this.buttonSelfServiceSearch.ImageSize = new System.Drawing.Size(62, 30);
      this.buttonSelfServiceSearch.Location = new System.Drawing.Point(19, 322);
      this.buttonSelfServiceSearch.Name = "buttonSelfServiceSearch";
      this.buttonSelfServiceSearch.Size = new System.Drawing.Size(62, 30);
      this.buttonSelfServiceSearch.TabIndex = 19;
      this.buttonSelfServiceSearch.Text = "SelfService(SEARCH)";
      this.buttonSelfServiceSearch.UseVisualStyleBackColor = false;
      this.buttonSelfServiceSearch.Click += new System.EventHandler(this.buttonSelfServiceSearch_Click);
      // 
      // EditNet4Preset
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1004, 721);
      this.Controls.Add(this.panelArea);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.checkBoxAutoLayout);
      this.Controls.Add(this.buttonAssignPlus);
      this.Controls.Add(this.buttonDefKeyLayout);
      this.Controls.Add(this.buttonCopyFromKeyboard);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.buttonKeyList);
      this.Controls.Add(this.checkBoxDisGrid);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.buttonDeleteAll);
      this.Controls.Add(this.textBoxName);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonSave);
      this.Controls.Add(this.buttonEdit);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonImport);
      this.Controls.Add(this.buttonExport);
      this.Controls.Add(this.buttonBack);
      this.Controls.Add(this.buttonLocation);
      this.Controls.Add(this.buttonDefKey);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(1020, 760);
      this.Name = "EditNet4Preset";
      this.ShowInTaskbar = false;
      this.Text = "Edit Net4 Preset";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditNet4Preset_FormClosing);
      this.Load += new System.EventHandler(this.EditNet4Preset_Load);
      this.Shown += new System.EventHandler(this.EditNet4Preset_Shown);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditNet4Preset_KeyDown);
      this.panelArea.ResumeLayout(false);
      this.panelSelfServiceSearch.ResumeLayout(false);
      this.MenuPaste.ResumeLayout(false);
      this.panelMain.ResumeLayout(false);
      this.panelSelfServicePlu.ResumeLayout(false);
      this.panelSelfService.ResumeLayout(false);
      this.panelOperator.ResumeLayout(false);
      this.panelSubTotal.ResumeLayout(false);
      this.panelFunction.ResumeLayout(false);
      this.panelLower.ResumeLayout(false);
      this.panelRight.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.MenuCopyCut.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

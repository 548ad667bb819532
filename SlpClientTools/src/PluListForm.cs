/*
 * Drives a PLU browsing window. On load it reads setup flags to decide which search fields, filter
 * combos and action buttons appear, and binds the client's PLU summary list to the list control.
 * It then keeps the search fields and the list selection in step in both directions.
 * m_bDisableRefresh and m_sCurrentPosText stop field events and selection events from feeding back
 * into each other. The action handlers open edit, price, nutrition, ingredient, preparation and
 * allergen dialogs, or delete or toggle a PLU in the database and on the scales. Each handler
 * finishes by setting SlpClient.PluSummary to null and reading it back, and DoAutomatedPresetKey
 * rewrites and resends keyboard preset keys when a PLU is deleted or toggled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Search, maintenance and distribution window for the PLU table. It rebuilds the shared PLU
	/// summary list after every change so that the list control never shows stale rows.
	/// </summary>
	public class PluListForm : FormEx, IPluListForm
    {
        /// <summary>
        /// Column positions in PresetGroupTable. They are cast to int and used as row indexers, so
        /// their order must match the order in which the columns are added.
        /// </summary>
        private enum PresetGroupTablerow
        {
            ID,
            DATA
        }

        /// <summary>
        /// Supplies tables, the PLU summary cache, support checks and the scale send and delete
        /// calls. Load reads it at once, so the owner has to assign it before the form is shown.
        /// </summary>
        public SlpClient            m_SlpClient;
        /// <summary>
        /// The form's reference to the client's summary list. It is replaced after every cache
        /// reset, and DoDelete removes the deleted entry from it directly before touching the
        /// database.
        /// </summary>
        private ArrayList           m_aPluSummary;
        /// <summary>
        /// Department codes in the same order as comboDepartment's entries, but without the leading
        /// "all" entry. Combo index n therefore maps to element n-1.
        /// </summary>
        private ArrayList           m_aDeptCodes        = new ArrayList();
        /// <summary>
        /// Group codes laid out the same way as m_aDeptCodes: combo index n maps to element n-1.
        /// Unlike departments, groups are not filtered by the user's profile.
        /// </summary>
        private ArrayList           m_aGroupCodes		= new ArrayList();
        /// <summary>
        /// Set to true only while a search field moves the list selection. If the list reports a
        /// selection change during that assignment, RefreshSearchValues returns at once and does
        /// not rewrite the field being typed in.
        /// </summary>
        private bool                m_bDisableRefresh;
        /// <summary>
        /// The last POS code text that was either accepted from the user or written by the form.
        /// textBoxPosCode_TextChanged ignores text equal to it and writes it back when the user
        /// types text that does not parse.
        /// </summary>
        private string				m_sCurrentPosText	= "";

        /// <summary>
        /// These five tables are handed unchanged to every EditPlu dialog. DoAutomatedPresetKey
        /// reads and writes them, so the owner must set them before New, Edit or Delete is used.
        /// </summary>
        public SlpDbTable m_tablePlus;
        public SlpDbTable m_tablePresetConfig;
        public SlpDbTable m_tablePresetKey;
        public SlpDbTable m_tablePresetDefLayout;
        public SlpDbTable m_tableDefLayoutAssign;

        private ComboBoxEx comboDepartment;
        private LabelTitleEx labelDept;
        private NumTextBoxCtrl numTextPluNo;
        private LabelTitleEx labelPosCode;
        private PluListCtrl pluListCtrl1;
        private LabelTitleEx labelPlu;
        private ComboBoxEx comboGroup;
        private LabelTitleEx labelGroup;
        private LabelTitleEx labelDescription;
        private TextBox textBoxDesc;
        private LabelEx label1;
        private Panel panelPluNo;
        private Panel panelDept;
        private Panel panelDesc;
        private LabelEx labelPluList;
        private ButtonEx buttonAdd;
        private ButtonEx buttonEdit;
        private ButtonEx buttonDelete;
        private ButtonEx buttonPriceChange;
        private ButtonEx buttonActive;
        private ButtonEx buttonNutr;
        private ButtonEx buttonIngred;
        private ButtonEx buttonClose;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private TextBox textBoxPosCode;
        private ButtonEx buttonPreparation;
        private ButtonEx buttonAllergen;
        private ButtonEx buttonAllDistribution;
        private ButtonEx buttonPartDistribution;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Set by InitSearchFields only when the preset key group field is both enabled and
        /// displayed. InitDeptGroupLists builds PresetGroupTable only when this is true, so
        /// InitSearchFields has to run first.
        /// </summary>
        private bool presetGroupFlag;
        private LabelTitleEx labelPresetGroup;
        private ComboBoxEx comboPresetGroup;
        private ButtonEx buttonUnlockLock;
        /// <summary>
        /// Holds ID and name pairs behind comboPresetGroup. Row 0 is the "all" entry with ID 0. The
        /// table stays unset when presetGroupFlag is false.
        /// </summary>
        private DataTable PresetGroupTable;
        /// <summary>
        /// The nutrition table id chosen in Load. DoDelete and DoActivePlu use it for nutrition
        /// data on every path except the EU and Poland one.
        /// </summary>
        private SlpDataTableId Nutr;
        /// <summary>
        /// Read once in Load. When it is true, deleting or disabling a PLU sends empty description
        /// and extra-message bitmaps to the scales, and re-enabling resends them.
        /// </summary>
        private bool m_bCreateBitmap;

        /// <summary>
        /// Only builds and localizes the controls. Every data read waits for Load, because
        /// m_SlpClient is assigned after construction.
        /// </summary>
        public PluListForm()
		{
			InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
        }

        /// <summary>
        /// Lets outside callers reach the list control, for example to read or change the
        /// selection.
        /// </summary>
        public PluListCtrl PLUList
        {
            get
            {
                return this.pluListCtrl1;
            }
        }

        /// <summary>
        /// The designer container owns timer1, so disposing it also stops and releases the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout notes: timer1 starts enabled with a 60000 ms interval, and Load turns it off when
        /// viewing promotion status is not allowed. KeyPreview is on, so PluListForm_KeyDown sees
        /// every key first. button1 is the hidden wait message that btnControl shows and hides.
        /// buttonUnlockLock sits at the same spot as buttonActive, and buttonPartDistribution at
        /// the same spot as buttonClose. All three start hidden, so the setup code decides which
        /// button of each pair appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluListForm));
            this.comboDepartment = new ComboBoxEx();
            this.labelDept = new LabelTitleEx();
            this.labelPlu = new LabelTitleEx();
            this.labelPosCode = new LabelTitleEx();
            this.labelDescription = new LabelTitleEx();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.comboGroup = new ComboBoxEx();
            this.labelGroup = new LabelTitleEx();
            this.label1 = new LabelEx();
            this.panelPluNo = new System.Windows.Forms.Panel();
            this.labelPresetGroup = new LabelTitleEx();
            this.comboPresetGroup = new ComboBoxEx();
            this.textBoxPosCode = new TextBox();
            this.numTextPluNo = new NumTextBoxCtrl();
            this.panelDept = new System.Windows.Forms.Panel();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.labelPluList = new LabelEx();
            this.buttonNutr = new ButtonEx();
            this.buttonIngred = new ButtonEx();
            this.buttonPriceChange = new ButtonEx();
            this.buttonActive = new ButtonEx();
            this.buttonDelete = new ButtonEx();
            this.buttonClose = new ButtonEx();
            this.buttonEdit = new ButtonEx();
            this.buttonAdd = new ButtonEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pluListCtrl1 = new PluListCtrl();
            this.buttonPreparation = new ButtonEx();
            this.buttonAllergen = new ButtonEx();
            this.buttonAllDistribution = new ButtonEx();
            this.buttonPartDistribution = new ButtonEx();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonUnlockLock = new ButtonEx();
            this.panelPluNo.SuspendLayout();
            this.panelDept.SuspendLayout();
            this.panelDesc.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboDepartment
            // 
            this.comboDepartment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboDepartment.ItemHeight = 15;
            this.comboDepartment.Location = new System.Drawing.Point(115, 2);
            this.comboDepartment.Name = "comboDepartment";
            this.comboDepartment.Size = new System.Drawing.Size(114, 21);
            this.comboDepartment.TabIndex = 1;
            this.comboDepartment.SelectedIndexChanged += new System.EventHandler(this.comboDepartment_SelectedIndexChanged);
            // 
            // labelDept
            // 
            this.labelDept.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDept.Location = new System.Drawing.Point(0, 6);
            this.labelDept.Name = "labelDept";
            this.labelDept.Size = new System.Drawing.Size(109, 19);
            this.labelDept.TabIndex = 0;
            this.labelDept.Text = "Department";
            // 
            // labelPlu
            // 
            this.labelPlu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPlu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPlu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPlu.Location = new System.Drawing.Point(0, 6);
            this.labelPlu.Name = "labelPlu";
            this.labelPlu.Size = new System.Drawing.Size(109, 18);
            this.labelPlu.TabIndex = 0;
            this.labelPlu.Text = "PLU No";
            // 
            // labelPosCode
            // 
            this.labelPosCode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPosCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPosCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPosCode.Location = new System.Drawing.Point(237, 6);
            this.labelPosCode.Name = "labelPosCode";
            this.labelPosCode.Size = new System.Drawing.Size(109, 18);
            this.labelPosCode.TabIndex = 2;
            this.labelPosCode.Text = "POS Code";
            // 
            // labelDescription
            // 
            this.labelDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDescription.Location = new System.Drawing.Point(0, 6);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(109, 19);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Description";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(115, 2);
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.Size = new System.Drawing.Size(351, 21);
            this.textBoxDesc.TabIndex = 1;
            this.textBoxDesc.Tag = "PLU";
            this.textBoxDesc.TextChanged += new System.EventHandler(this.textBoxDesc_TextChanged);
            // 
            // comboGroup
            // 
            this.comboGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboGroup.ItemHeight = 15;
            this.comboGroup.Location = new System.Drawing.Point(352, 2);
            this.comboGroup.Name = "comboGroup";
            this.comboGroup.Size = new System.Drawing.Size(114, 21);
            this.comboGroup.TabIndex = 3;
            this.comboGroup.SelectedIndexChanged += new System.EventHandler(this.comboGroup_SelectedIndexChanged);
            // 
            // labelGroup
            // 
            this.labelGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelGroup.Location = new System.Drawing.Point(237, 6);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(109, 19);
            this.labelGroup.TabIndex = 2;
            this.labelGroup.Text = "Group";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.RoyalBlue;
            this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.LineBottom;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label1.ImageSize = new System.Drawing.Size(0, 0);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(8, 39);
            this.label1.Name = "label1";
            this.label1.NormalMessage = null;
            this.label1.Size = new System.Drawing.Size(740, 20);
            this.label1.TabIndex = 16;
            this.label1.Text = "Search";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPluNo
            // 
            this.panelPluNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPluNo.Controls.Add(this.labelPresetGroup);
            this.panelPluNo.Controls.Add(this.comboPresetGroup);
            this.panelPluNo.Controls.Add(this.textBoxPosCode);
            this.panelPluNo.Controls.Add(this.numTextPluNo);
            this.panelPluNo.Controls.Add(this.labelPosCode);
            this.panelPluNo.Controls.Add(this.labelPlu);
            this.panelPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelPluNo.Location = new System.Drawing.Point(7, 59);
            this.panelPluNo.Name = "panelPluNo";
            this.panelPluNo.Size = new System.Drawing.Size(740, 26);
            this.panelPluNo.TabIndex = 0;
            // 
            // labelPresetGroup
            // 
            this.labelPresetGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPresetGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPresetGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPresetGroup.Location = new System.Drawing.Point(483, 6);
            this.labelPresetGroup.Name = "labelPresetGroup";
            this.labelPresetGroup.Size = new System.Drawing.Size(109, 19);
            this.labelPresetGroup.TabIndex = 4;
            this.labelPresetGroup.Text = "Preset Group";
            // 
            // comboPresetGroup
            // 
            this.comboPresetGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboPresetGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPresetGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboPresetGroup.ItemHeight = 15;
            this.comboPresetGroup.Location = new System.Drawing.Point(598, 2);
            this.comboPresetGroup.Name = "comboPresetGroup";
            this.comboPresetGroup.Size = new System.Drawing.Size(142, 21);
            this.comboPresetGroup.TabIndex = 5;
            this.comboPresetGroup.SelectedIndexChanged += new System.EventHandler(this.comboPresetGroup_SelectedIndexChanged);
            // 
            // textBoxPosCode
            // 
            this.textBoxPosCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBoxPosCode.Location = new System.Drawing.Point(352, 3);
            this.textBoxPosCode.MaxLength = 8;
            this.textBoxPosCode.Name = "textBoxPosCode";
            this.textBoxPosCode.Size = new System.Drawing.Size(114, 21);
            this.textBoxPosCode.TabIndex = 3;
            this.textBoxPosCode.TextChanged += new System.EventHandler(this.textBoxPosCode_TextChanged);
            // 
            // numTextPluNo
            // 
            this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPluNo.Location = new System.Drawing.Point(115, 3);
            this.numTextPluNo.Name = "numTextPluNo";
            this.numTextPluNo.Size = new System.Drawing.Size(62, 22);
            this.numTextPluNo.TabIndex = 1;
            this.numTextPluNo.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
            // 
            // panelDept
            // 
            this.panelDept.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDept.Controls.Add(this.labelDept);
            this.panelDept.Controls.Add(this.comboDepartment);
            this.panelDept.Controls.Add(this.labelGroup);
            this.panelDept.Controls.Add(this.comboGroup);
            this.panelDept.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDept.Location = new System.Drawing.Point(7, 87);
            this.panelDept.Name = "panelDept";
            this.panelDept.Size = new System.Drawing.Size(740, 26);
            this.panelDept.TabIndex = 1;
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDesc.Controls.Add(this.labelDescription);
            this.panelDesc.Controls.Add(this.textBoxDesc);
            this.panelDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDesc.Location = new System.Drawing.Point(7, 114);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(740, 25);
            this.panelDesc.TabIndex = 2;
            // 
            // labelPluList
            // 
            this.labelPluList.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelPluList.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelPluList.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.LineBottom;
            this.labelPluList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelPluList.ForeColor = System.Drawing.Color.White;
            this.labelPluList.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelPluList.ImageSize = new System.Drawing.Size(0, 0);
            this.labelPluList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPluList.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelPluList.Location = new System.Drawing.Point(8, 141);
            this.labelPluList.Name = "labelPluList";
            this.labelPluList.NormalMessage = null;
            this.labelPluList.Size = new System.Drawing.Size(740, 20);
            this.labelPluList.TabIndex = 20;
            this.labelPluList.Text = "Plu List";
            this.labelPluList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonNutr
            // 
            this.buttonNutr.BackColor = System.Drawing.Color.LightGray;
            this.buttonNutr.BackImage = null;
            this.buttonNutr.ButtonType = ButtonEx.ButtonTypes.Nutrition;
            this.buttonNutr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNutr.Image = ((System.Drawing.Image)(resources.GetObject("buttonNutr.Image")));
            this.buttonNutr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNutr.Location = new System.Drawing.Point(348, 5);
            this.buttonNutr.Name = "buttonNutr";
            this.buttonNutr.Size = new System.Drawing.Size(62, 30);
            this.buttonNutr.TabIndex = 9;
            this.buttonNutr.Text = "&Nutr.";
            this.buttonNutr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonNutr.UseVisualStyleBackColor = false;
            this.buttonNutr.Click += new System.EventHandler(this.buttonNutr_Click);
            // 
            // buttonIngred
            // 
            this.buttonIngred.BackColor = System.Drawing.Color.LightGray;
            this.buttonIngred.BackImage = null;
            this.buttonIngred.ButtonType = ButtonEx.ButtonTypes.Ingredients;
            this.buttonIngred.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonIngred.Image = ((System.Drawing.Image)(resources.GetObject("buttonIngred.Image")));
            this.buttonIngred.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonIngred.Location = new System.Drawing.Point(416, 5);
            this.buttonIngred.Name = "buttonIngred";
            this.buttonIngred.Size = new System.Drawing.Size(62, 30);
            this.buttonIngred.TabIndex = 10;
            this.buttonIngred.Text = "&Ingred.";
            this.buttonIngred.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonIngred.UseVisualStyleBackColor = false;
            this.buttonIngred.Click += new System.EventHandler(this.buttonIngred_Click);
            // 
            // buttonPriceChange
            // 
            this.buttonPriceChange.BackColor = System.Drawing.Color.LightGray;
            this.buttonPriceChange.BackImage = null;
            this.buttonPriceChange.ButtonType = ButtonEx.ButtonTypes.PriceChange;
            this.buttonPriceChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPriceChange.Image = ((System.Drawing.Image)(resources.GetObject("buttonPriceChange.Image")));
            this.buttonPriceChange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPriceChange.Location = new System.Drawing.Point(212, 5);
            this.buttonPriceChange.Name = "buttonPriceChange";
            this.buttonPriceChange.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonPriceChange.Size = new System.Drawing.Size(62, 30);
            this.buttonPriceChange.TabIndex = 7;
            this.buttonPriceChange.Text = "&Price Change";
            this.buttonPriceChange.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPriceChange.UseVisualStyleBackColor = false;
            this.buttonPriceChange.Click += new System.EventHandler(this.buttonPriceChange_Click);
            // 
            // buttonActive
            // 
            this.buttonActive.BackColor = System.Drawing.Color.LightGray;
            this.buttonActive.BackImage = null;
            this.buttonActive.ButtonType = ButtonEx.ButtonTypes.Active;
            this.buttonActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonActive.Image = ((System.Drawing.Image)(resources.GetObject("buttonActive.Image")));
            this.buttonActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonActive.Location = new System.Drawing.Point(280, 5);
            this.buttonActive.Name = "buttonActive";
            this.buttonActive.Size = new System.Drawing.Size(62, 30);
            this.buttonActive.TabIndex = 8;
            this.buttonActive.Text = "&Switch";
            this.buttonActive.UseVisualStyleBackColor = false;
            this.buttonActive.Click += new System.EventHandler(this.buttonActive_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.Color.LightGray;
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(144, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.LightGray;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(688, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 14;
            this.buttonClose.Text = "&Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackColor = System.Drawing.Color.LightGray;
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(76, 5);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 5;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackColor = System.Drawing.Color.LightGray;
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = ButtonEx.ButtonTypes.New;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdd.Location = new System.Drawing.Point(8, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(62, 30);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Tag = "New";
            this.buttonAdd.Text = "&New";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pluListCtrl1
            // 
            this.pluListCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.pluListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pluListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pluListCtrl1.ListPluSummary = null;
            this.pluListCtrl1.Location = new System.Drawing.Point(8, 161);
            this.pluListCtrl1.Name = "pluListCtrl1";
            this.pluListCtrl1.SearchDeptCode = -1;
            this.pluListCtrl1.SearchGroupCode = -1;
            this.pluListCtrl1.SearchPresetGroup = -1;
            this.pluListCtrl1.SearchString = "";
            this.pluListCtrl1.SelectedIdx = 0;
            this.pluListCtrl1.SelectedPluNo = ((long)(0));
            this.pluListCtrl1.SelectedPosCode = ((long)(0));
            this.pluListCtrl1.Size = new System.Drawing.Size(741, 500);
            this.pluListCtrl1.TabIndex = 3;
            this.pluListCtrl1.OnSelectedPluChanged += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnSelectedPluChangedDelegate(this.pluListCtrl1_OnSelectedPluChanged);
            this.pluListCtrl1.OnTriggerPlu += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnTriggerPluDelegate(this.pluListCtrl1_OnTriggerPlu);
            this.pluListCtrl1.GetPromotionStatus += new Teltavik.Slp.SlpClientTools.PluListCtrl.GetPromotionStatusDelegate(this.pluListCtrl1_GetPromotionStatus);
            // 
            // buttonPreparation
            // 
            this.buttonPreparation.BackColor = System.Drawing.Color.LightGray;
            this.buttonPreparation.BackImage = null;
            this.buttonPreparation.ButtonType = ButtonEx.ButtonTypes.Preparation;
            this.buttonPreparation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPreparation.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreparation.Image")));
            this.buttonPreparation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPreparation.Location = new System.Drawing.Point(484, 5);
            this.buttonPreparation.Name = "buttonPreparation";
            this.buttonPreparation.Size = new System.Drawing.Size(62, 30);
            this.buttonPreparation.TabIndex = 11;
            this.buttonPreparation.Text = "&Preparation.";
            this.buttonPreparation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPreparation.UseVisualStyleBackColor = false;
            this.buttonPreparation.Click += new System.EventHandler(this.buttonPreparation_Click);
            // 
            // buttonAllergen
            // 
            this.buttonAllergen.BackColor = System.Drawing.Color.LightGray;
            this.buttonAllergen.BackImage = null;
            this.buttonAllergen.ButtonType = ButtonEx.ButtonTypes.Allergen;
            this.buttonAllergen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAllergen.Image = ((System.Drawing.Image)(resources.GetObject("buttonAllergen.Image")));
            this.buttonAllergen.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonAllergen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAllergen.Location = new System.Drawing.Point(552, 5);
            this.buttonAllergen.Name = "buttonAllergen";
            this.buttonAllergen.Size = new System.Drawing.Size(62, 30);
            this.buttonAllergen.TabIndex = 12;
            this.buttonAllergen.Text = "&Allergen.";
            this.buttonAllergen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAllergen.UseVisualStyleBackColor = false;
            this.buttonAllergen.Click += new System.EventHandler(this.buttonAllergen_Click);
            // 
            // buttonAllDistribution
            // 
            this.buttonAllDistribution.BackColor = System.Drawing.Color.LightGray;
            this.buttonAllDistribution.BackImage = null;
            this.buttonAllDistribution.ButtonType = ButtonEx.ButtonTypes.AllDistribution;
            this.buttonAllDistribution.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonAllDistribution.Image = ((System.Drawing.Image)(resources.GetObject("buttonAllDistribution.Image")));
            this.buttonAllDistribution.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonAllDistribution.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAllDistribution.Location = new System.Drawing.Point(620, 5);
            this.buttonAllDistribution.Name = "buttonAllDistribution";
            this.buttonAllDistribution.Size = new System.Drawing.Size(62, 30);
            this.buttonAllDistribution.TabIndex = 13;
            this.buttonAllDistribution.Text = "StoreAllDistribution";
            this.buttonAllDistribution.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAllDistribution.UseVisualStyleBackColor = false;
            this.buttonAllDistribution.Visible = false;
            this.buttonAllDistribution.Click += new System.EventHandler(this.buttonAllDistribution_Click);
            // 
            // buttonPartDistribution
            // 
            this.buttonPartDistribution.BackColor = System.Drawing.Color.LightGray;
            this.buttonPartDistribution.BackImage = null;
            this.buttonPartDistribution.ButtonType = ButtonEx.ButtonTypes.PartDistribution;
            this.buttonPartDistribution.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPartDistribution.Image = ((System.Drawing.Image)(resources.GetObject("buttonPartDistribution.Image")));
            this.buttonPartDistribution.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonPartDistribution.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPartDistribution.Location = new System.Drawing.Point(688, 5);
            this.buttonPartDistribution.Name = "buttonPartDistribution";
            this.buttonPartDistribution.Size = new System.Drawing.Size(62, 30);
            this.buttonPartDistribution.TabIndex = 14;
            this.buttonPartDistribution.Text = "StorePartialDistribution";
            this.buttonPartDistribution.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPartDistribution.UseVisualStyleBackColor = false;
            this.buttonPartDistribution.Visible = false;
            this.buttonPartDistribution.Click += new System.EventHandler(this.buttonPartDistribution_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(252, 311);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 51);
            this.button1.TabIndex = 83;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
            // 
            // buttonUnlockLock
            // 
            this.buttonUnlockLock.BackColor = System.Drawing.Color.LightGray;
            this.buttonUnlockLock.BackImage = null;
            this.buttonUnlockLock.ButtonType = ButtonEx.ButtonTypes.UnlockLock;
            this.buttonUnlockLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonUnlockLock.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnlockLock.Image")));
            this.buttonUnlockLock.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonUnlockLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUnlockLock.Location = new System.Drawing.Point(280, 5);
            this.buttonUnlockLock.Name = "buttonUnlockLock";
            this.buttonUnlockLock.Size = new System.Drawing.Size(62, 30);
            this.buttonUnlockLock.TabIndex = 84;
            this.buttonUnlockLock.Text = "&UnlockLock";
            this.buttonUnlockLock.UseVisualStyleBackColor = false;
            this.buttonUnlockLock.Visible = false;
            this.buttonUnlockLock.Click += new System.EventHandler(this.buttonUnlockLock_Click);
            // 
            // PluListForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(739, 656);
            this.Controls.Add(this.buttonUnlockLock);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonPartDistribution);
            this.Controls.Add(this.buttonAllDistribution);
            this.Controls.Add(this.buttonAllergen);
            this.Controls.Add(this.buttonPreparation);
            this.Controls.Add(this.buttonActive);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonIngred);
            this.Controls.Add(this.buttonNutr);
            this.Controls.Add(this.labelPluList);
            this.Controls.Add(this.buttonPriceChange);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pluListCtrl1);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.panelDept);
            this.Controls.Add(this.panelDesc);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.panelPluNo);
            this.Controls.Add(this.buttonAdd);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "PluListForm";
            this.ShowInTaskbar = false;
            this.Text = "Add/Modify/Delete PLUs";
            this.Activated += new System.EventHandler(this.PluListForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PluListForm_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PluListForm_FormClosing);
            this.Load += new System.EventHandler(this.PluListForm_Load);
            this.Shown += new System.EventHandler(this.PluListForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PluListForm_KeyDown);
            this.panelPluNo.ResumeLayout(false);
            this.panelPluNo.PerformLayout();
            this.panelDept.ResumeLayout(false);
            this.panelDesc.ResumeLayout(false);
            this.panelDesc.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Copies the selected PLU's number, POS code and first description line into the search
        /// fields. It is called from Load and on each selection change. Fields that have focus are
        /// skipped so the user's typing stays intact. When there is no selection, the fields keep
        /// whatever they held.
        /// </summary>
        private void RefreshSearchValues()
        { 
            if (m_bDisableRefresh)
            {
                return;
            }

            try
            {
                // This is null when the list is empty or nothing is selected, and then none of the
                // fields change.
                PluSummary Selected = pluListCtrl1.SelectedPluSummary;
                if (Selected != null)
                {
                    // Update PLU No field
                    if (!numTextPluNo.Focused)
                    {
                        // The handler is detached while the field is set, so the programmatic
                        // change does not move the selection back.
                        numTextPluNo.ValueChanged -= new NumTextBoxCtrl.ValueChangedDelegate(numTextPluNo_ValueChanged);
                        // NumValue is an int, so the long PLU number is narrowed here.
                        numTextPluNo.NumValue = (int)Selected.m_nPluNo;
                        numTextPluNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(numTextPluNo_ValueChanged);
                    }
                    // Update PosCode field
                    if (!textBoxPosCode.Focused)
                    {
                        // A blank POS code is shown as "0", and the cached summary is updated to
                        // match.
                        if (Selected.m_sPosCode.Trim() == "") Selected.m_sPosCode = "0";
                        // m_sCurrentPosText is set before Text. The TextChanged event raised by
                        // the next line then finds equal text and returns without searching.
                        m_sCurrentPosText  = Selected.m_sPosCode;
                        textBoxPosCode.Text = Selected.m_sPosCode;
                    }

                    // In description-search mode the user's search text is left alone.
                    if (!pluListCtrl1.IsDescSearchMode)
                    {
                        // Update Desc field
                        textBoxDesc.TextChanged -= new System.EventHandler(this.textBoxDesc_TextChanged);
                        // textBoxDesc_TextChanged is detached for this assignment. Otherwise it
                        // would reset the summary cache and turn this description into the list's
                        // SearchString.
                        textBoxDesc.Text = Selected.m_sDescLine1;
                        textBoxDesc.TextChanged += new System.EventHandler(this.textBoxDesc_TextChanged);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported as a database error but not rethrown, so a
                // failure here leaves the fields partly updated.
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
        }

		/// <summary>
		/// Fills the department, group and preset group combos and the code lists that run parallel
		/// to them. Each combo starts with a localized "all" entry. If a table read fails, an error
		/// is shown and the method stops, which leaves the later combos empty.
		/// </summary>
		private void InitDeptGroupLists()
		{
            try
            {
                SlpDbTable Table = m_SlpClient.GetTable(SlpDataTableId.DEPARTMENTS);
                DataTable Data;

                // When this read fails, the method returns before the "all" entry is added, so the
                // department combo stays empty and so do the group and preset combos.
                SlpErrCode ErrCode = Table.Get(out Data);
                if (ErrCode != SlpErrCode.ERR_NONE)
                {
                    ClientUtils.ShowErrorMessage(ErrCode);
                    return;
                }
                comboDepartment.Items.Add(ResourceManage.GetString("TitleAllDepartments")); // All Departments

                foreach (DataRow Row in Data.Rows)
                {
                    // Departments the user's profile does not allow are left out of both the combo
                    // box and the code list, which keeps the two aligned.
                    int nDeptCode = Table.GetNumericValue(Row, 0);
                    if (m_SlpClient.m_UserSettings.IsPermittedDeptByProfile(nDeptCode))
                    {
                        m_aDeptCodes.Add(nDeptCode);
                        string shText = Table.GetStringValue(Row, 4);
                        char[] charText = shText.ToCharArray();
                        int nPos = 0;
                        // Only the first line of the multi-line description is shown in the combo
                        // box.
                        shText = SlpDescTextUtils.GetNextLineText(charText, ref nPos);

                        comboDepartment.Items.Add(shText);
                    }
                }

                // Changing the index from -1 to 0 raises SelectedIndexChanged.
                // comboDepartment_SelectedIndexChanged then runs with index 0, sets SearchDeptCode
                // to -1 and resets the summary cache.
                comboDepartment.SelectedIndex = 0;

                Table = m_SlpClient.GetTable(SlpDataTableId.GROUPS);
                ErrCode = Table.Get(out Data);
                if (ErrCode != SlpErrCode.ERR_NONE)
                {
                    ClientUtils.ShowErrorMessage(ErrCode);
                    return;
                }
                comboGroup.Items.Add(ResourceManage.GetString("TitleAllGroups")); // All Groups

                foreach (DataRow Row in Data.Rows)
                {
                    // Every group row is taken, with no profile check. Column 0 is the code and
                    // column 4 the text, as for departments.
                    m_aGroupCodes.Add(Table.GetNumericValue(Row, 0));
                    string shText = Table.GetStringValue(Row, 4);
                    char[] charText = shText.ToCharArray();
                    int nPos = 0;
                    shText = SlpDescTextUtils.GetNextLineText(charText, ref nPos);
                    comboGroup.Items.Add(shText);
                    
                }
                // As with departments, this raises comboGroup_SelectedIndexChanged, which clears
                // the group filter to -1.
                comboGroup.SelectedIndex = 0;


                // Cleared before filling. When presetGroupFlag is false the combo stays empty and
                // hidden, and its handler never gets a valid index.
                comboPresetGroup.Items.Clear();

                if (presetGroupFlag == true)
                {
                    PresetGroupTable = new DataTable();
                    PresetGroupTable.Columns.Add("ID", typeof(int));
                    PresetGroupTable.Columns.Add("DATA", typeof(String));

                    DataRow addrow;
                    addrow = PresetGroupTable.NewRow();
                    // The "all" entry is stored with ID 0 so that row 0 lines up with combo index
                    // 0.
                    addrow[(int)PresetGroupTablerow.ID] = 0;
                    addrow[(int)PresetGroupTablerow.DATA] = ResourceManage.GetString("TitleAllGroups"); // All Preset Groups
                    comboPresetGroup.Items.Add(addrow[(int)PresetGroupTablerow.DATA]);
                    PresetGroupTable.Rows.Add(addrow);


                    // Every field value gets a row, but only non-zero values are shown in the
                    // combo box, so combo positions and row positions do not line up. That is why
                    // the ID is looked up by name.
                    foreach (SlpFieldValue fieldValue in SlpClient.m_Setup.m_aPluFields.GetSlpField((int)PluField.PRESET_KEY_GROUP).m_aValues)
                    {
                        addrow = PresetGroupTable.NewRow();
                        if (fieldValue.m_nValue != 0)
                        {
                            addrow[(int)PresetGroupTablerow.ID] = fieldValue.m_nValue;
                            addrow[(int)PresetGroupTablerow.DATA] = fieldValue.m_sName.ToString();
                            comboPresetGroup.Items.Add(addrow[(int)PresetGroupTablerow.DATA]);
                        }
                        // A row is added even for a zero value, with its ID and DATA columns left
                        // empty. Such rows never match a combo text in GetPresetGroupID.
                        PresetGroupTable.Rows.Add(addrow);

                    }
                    // This raises comboPresetGroup_SelectedIndexChanged with index 0, which sets
                    // SearchPresetGroup to -1.
                    comboPresetGroup.SelectedIndex = 0;
                }

            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
        }

        /// <summary>
        /// Reads the PLU search settings and field definitions, then hides, moves and resizes the
        /// search controls to match. It also sets presetGroupFlag, which InitDeptGroupLists reads
        /// afterwards. When whole panels are hidden, the panels below them and the list move up
        /// into the freed space.
        /// </summary>
        private void InitSearchFields()
        {
            try
            {
                // Each flag says whether searching by that key is offered at all. A false value
                // hides the matching label and field further down.
                bool bPluNoSearch = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting((int)PluSearchSetting.PLU_NO);
                bool bPosCodeSearch = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting((int)PluSearchSetting.POS_CODE);

                presetGroupFlag = false;

                SlpField fieldPresetGroup = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)PluField.PRESET_KEY_GROUP);
                // The preset group filter appears only when the field is both enabled and set to
                // display. A missing field definition counts as off.
                if (fieldPresetGroup != null && fieldPresetGroup.m_bIsEnabled == true && fieldPresetGroup.m_bIsDisplay == true)
                {
                    presetGroupFlag = true;
                }

                // The POS Code textbox length follows the field's edit width.
                SlpField field = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)PluField.POSCODE);
                
                // A missing POS code field turns off POS code search, so the width below is never
                // read from null.
                if (field == null)
                {
                    bPosCodeSearch = false;
                }
                
                if (bPosCodeSearch)
                {
                    // When POS code search is off, the designer's MaxLength of 8 stays, but the
                    // box is hidden anyway.
                    textBoxPosCode.MaxLength = field.m_nEditWidth;
                }

                // The preset group controls move into the first free slot on the row, depending on
                // which of PLU number and POS code search are turned off.
                if (presetGroupFlag)
                {
                    if (!bPluNoSearch)
                    {
                        if (!bPosCodeSearch)
                        {
                            labelPresetGroup.Location = labelPlu.Location;
                            comboPresetGroup.Location = numTextPluNo.Location;
                        }
                        else
                        {
                            // The preset group takes the POS code slot here. That slot's position
                            // is read now, before the POS code controls move into the PLU slot
                            // further down, so the two do not overlap.
                            labelPresetGroup.Location = labelPosCode.Location;
                            comboPresetGroup.Location = textBoxPosCode.Location;
                        }
                    }
                    else
                    {
                        // With both PLU and POS code search on, the preset group keeps its
                        // designer position at the right end of the row.
                        if (!bPosCodeSearch)
                        {
                            labelPresetGroup.Location = labelPosCode.Location;
                            comboPresetGroup.Location = textBoxPosCode.Location;
                        }
                    }
                }
                else
                {
                    labelPresetGroup.Visible = false;
                    comboPresetGroup.Visible = false;
                }

                // The whole first row is hidden only when all three of its searches are off.
                // Otherwise only the unused controls are hidden.
                if (!bPluNoSearch && !bPosCodeSearch && !presetGroupFlag)
                {
                    panelPluNo.Visible = false;
                }
                else if (!bPluNoSearch)
                {
                    labelPlu.Visible = false;
                    numTextPluNo.Visible = false;
                    if (bPosCodeSearch)
                    {
                        // POS code search moves left into the PLU number slot, so the row has no
                        // gap at its start.
                        labelPosCode.Location = labelPlu.Location;
                        textBoxPosCode.Location = numTextPluNo.Location;
                    }
                    else {
                        labelPosCode.Visible = false;
                        textBoxPosCode.Visible = false;
                    }
                }
                else if (!bPosCodeSearch)
                {
                    labelPosCode.Visible = false;
                    textBoxPosCode.Visible = false;
                }

                bool bCategSearch = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting((int)PluSearchSetting.CATEG);
                bool bGroupSearch = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting((int)PluSearchSetting.GROUP);

                // Department and group filters share panelDept, which is hidden only when both are
                // turned off.
                if (!bCategSearch && !bGroupSearch)
                {
                    panelDept.Visible = false;
                }
                else
                {
                    if (!panelPluNo.Visible)
                    {
                        // When the first row is hidden, panelDept moves up into its slot at the
                        // top.
                        panelDept.Location = panelPluNo.Location;
                    }

                    if (!bCategSearch)
                    {
                        labelDept.Visible = false;
                        comboDepartment.Visible = false;
                        if (bGroupSearch)
                        {
                            // When only group search is on, the group controls move into the
                            // department slot on the left.
                            labelGroup.Location = labelDept.Location;
                            comboGroup.Location = comboDepartment.Location;
                        }
                    }
                    if (!bGroupSearch)
                    {
                        labelGroup.Visible = false;
                        comboGroup.Visible = false;
                    }
                }

                // When panels are hidden, the description panel and the list move up by the freed
                // height, and the list grows by the same amount. Size limits are set first so the
                // new size is not clamped.
                int nShiftDistance = 0;
                // Example: with both top panels hidden, the shift is 114 - 59 = 55 pixels, so the
                // list moves up 55 and grows from 500 to 555 high. With only panelDept hidden, the
                // shift is 114 - 87 = 27.
                if (!panelPluNo.Visible && !panelDept.Visible)
                {
                    nShiftDistance = panelDesc.Location.Y - panelPluNo.Location.Y;
                    panelDesc.Location = panelPluNo.Location;
                }
                else if (!panelDept.Visible)
                {
                    nShiftDistance = panelDesc.Location.Y - panelDept.Location.Y;
                    panelDesc.Location = panelDept.Location;
                }
                if (nShiftDistance > 0)
                {
                    labelPluList.Location = new Point(labelPluList.Location.X, labelPluList.Location.Y - nShiftDistance);
                    pluListCtrl1.Location = new Point(pluListCtrl1.Location.X, pluListCtrl1.Location.Y - nShiftDistance);
                    pluListCtrl1.MaximumSize = new Size(pluListCtrl1.Size.Width, pluListCtrl1.Size.Height + nShiftDistance);
                    pluListCtrl1.MinimumSize = new Size(pluListCtrl1.Size.Width, pluListCtrl1.Size.Height + nShiftDistance);
                    pluListCtrl1.Size = new Size(pluListCtrl1.Size.Width, pluListCtrl1.Size.Height + nShiftDistance);
                }

                // Mouse wheel use in the search fields scrolls the list.
                this.textBoxPosCode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pluListCtrl1.OnMouseWheel);
                this.textBoxDesc.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pluListCtrl1.OnMouseWheel);
                this.numTextPluNo.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pluListCtrl1.OnMouseWheel);

            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
        }

		/// <summary>
		/// Enables or shows each action button according to what the client and setup support. The
		/// visibility of the Nutrition, Ingredients, Preparation and Allergen buttons also decides
		/// which related tables DoDelete and DoActivePlu clear or resend. Any change here therefore
		/// changes those operations as well.
		/// </summary>
		private void InitButtons()
		{
            try
            {
                // Add and Delete follow the client's data permissions for the PLU table. Load and
                // selection changes can disable Delete again for host PLUs.
                buttonAdd.Enabled = m_SlpClient.IsDataAddSupported(SlpDataTableId.PLUS);
                buttonDelete.Enabled = m_SlpClient.IsDataDeleteSupported(SlpDataTableId.PLUS);
                buttonPriceChange.Enabled = m_SlpClient.IsOperationSupported(SlpOperationId.PLU_PRICE_CHANGE);
                // The active/disabled toggle is hidden, not just disabled, when the PLU_DISABLED
                // operation is not supported.
                buttonActive.Visible = m_SlpClient.IsOperationSupported(SlpOperationId.PLU_DISABLED);

                // Without nutrition data, both the Nutrition and Ingredients buttons are hidden,
                // even though ingredients use a separate table.
                if (!SlpClient.m_Setup.IsDataSupported(SlpDataTableId.NUTRITION))
                {
                    this.buttonNutr.Visible = false;
                    this.buttonIngred.Visible = false;
                }
                else
                {
                    buttonNutr.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.NUTRITION);
                    // Ingredients use the INGREDIENTS table when IsNzAust is set and the RSA_MSG
                    // table for South Africa. In every other country the button is hidden.
                    if (SlpUtils.IsNzAust)
                    {
                        buttonIngred.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.INGREDIENTS);
                    }
                    else if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SOUTH_AFRICA)
                    {
                        buttonIngred.Enabled = m_SlpClient.IsDataViewSupported(SlpDataTableId.RSA_MSG);
                    }
                    else
                    {
                        this.buttonIngred.Visible = false;
                    }
                }

                // Preparation and allergen editing is offered only when IsAusAlreza is set and an
                // M80X scale type exists, and then only for tables the setup supports.
                if (SlpUtils.IsAusAlreza && theApp.theSetup.SysTypeExist(SlpScaleModel.M80X))
                {
                    this.buttonPreparation.Visible = SlpClient.m_Setup.IsDataSupported(SlpDataTableId.PREPARATION);
                    this.buttonAllergen.Visible = SlpClient.m_Setup.IsDataSupported(SlpDataTableId.ALLERGEN);
                }
                else
                {
                    this.buttonPreparation.Visible = false;
                    this.buttonAllergen.Visible = false;
                }

                // Both distribution buttons depend only on IsCPSWHO.
                buttonAllDistribution.Visible = SlpUtils.IsCPSWHO;
                buttonPartDistribution.Visible = SlpUtils.IsCPSWHO;



            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
        }

		/// <summary>
		/// Prepares the form once it is loaded. It sets fonts and the title, binds the summary
		/// list, picks the nutrition table, then runs the setup steps in a fixed order. After that
		/// it sets the Delete button, the promotion timer, the Close button and the window size
		/// limits. Any exception is logged and shown as a database error, which leaves the form
		/// only partly set up.
		/// </summary>
		private void PluListForm_Load(object sender, System.EventArgs e)
		{
            try
            {
                if (SlpUtils.IsCPSWHO == true) {
                    // The unlock/lock button appears only when IsCPSWHO is set. It starts hidden
                    // in the designer.
                    buttonUnlockLock.Visible = true;
                }

                SlpUtils.ModifyFonts(textBoxDesc);
                SlpUtils.ModifyFonts(comboDepartment);
                SlpUtils.ModifyFonts(comboGroup);
                SlpUtils.ModifyFonts(comboPresetGroup);
                // The database name is appended to the title, so several open lists can be told
                // apart.
                this.Text += " - " + m_SlpClient.GetDBName;
                Cursor.Current = Cursors.WaitCursor;
                // The first read of PluSummary can take time, so it runs under the wait cursor.
                m_aPluSummary = m_SlpClient.PluSummary;
                // Each list item shows two text lines. This is set before the search columns are
                // built and the data is bound.
                pluListCtrl1.LinesPerItem = 2;
                pluListCtrl1.InitSearchColumns();
                pluListCtrl1.ListPluSummary = m_aPluSummary;
                Cursor.Current = Cursors.Default;

                // The Argentine check below keeps a NUTRITION_USA result from this check.
                if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA_CAN
                    && SlpUtils.GetSetting(SlpSettingId.SETTING_NEW_NUTRITION_FORMAT)) {
                    // Example: a USA_CAN setup with the new nutrition format uses NUTRITION_USA.
                    // The same setup without it uses NUTRITION.
                    Nutr = SlpDataTableId.NUTRITION_USA;
                }
                else
                {
                    Nutr = SlpDataTableId.NUTRITION;
                }

                if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.ARGENTINA
                    && SlpUtils.GetSetting(SlpSettingId.SETTING_NEW_NUTRITION_FORMAT_ARG))
                {
                    Nutr = SlpDataTableId.NUTRITION_USA;
                }

                // Order matters here. Search fields set presetGroupFlag before the lists use it,
                // and the lists must be filled before the selection is shown.
                InitSearchFields();
                InitButtons();
                InitDeptGroupLists();
                RefreshSearchValues();
                PluSummary Selected = pluListCtrl1.SelectedPluSummary;
                // Host PLUs cannot be deleted from here. This runs only when deletion is
                // supported, so InitButtons' disabled state is not overridden.
                if (Selected != null && (m_SlpClient.IsDataDeleteSupported(SlpDataTableId.PLUS)))
                {
                    this.buttonDelete.Enabled = !SlpUtils.IsHostPlu(Selected.m_nControlFlag);
                }

                PermissionSetting Settings = SlpClient.m_Setup.m_GeneralSettings.m_aDataPermissions;
                // The timer only refreshes promotion status, so it runs only under the same
                // permission that pluListCtrl1_GetPromotionStatus checks.
                if (Settings.GetSetting((int)PermissionDataEdit.ALLOW_VIEW_PLU_PROMOTION_STATUS) == false)
                {
                    timer1.Enabled = false;
                }
                else
                {
                    timer1.Enabled = true;
                }

                buttonClose.Visible = true;
                IParentForm parentForm;
                // A non-null MDI parent must implement IParentForm, because a direct cast of any
                // other form throws and the catch below would log it.
                parentForm = (IParentForm)MdiParent;
                if (parentForm != null)
                {
                    // Inside an MDI parent the parent closes the form, so the form's own Close
                    // button is hidden.
                    buttonClose.Visible = false;
                }
                // Outside an MDI parent the size limits allow for the normal title bar and
                // borders.
                if (parentForm == null)
                {
                    // Normal (Windows OS) Window Size, Titlebar, Borders
                    ClientSize = new Size(754, 656);
                    // The window stays 770 wide but can be between 665 and 695 high.
                    MaximumSize = new Size(770, 695);
                    MinimumSize = new Size(770, 665);
                }

                // Recreate Desc Bitmap 
                m_bCreateBitmap = DescBitmapUtil.IsCreateBitmap();

            }
            catch (Exception exp)
            {
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
		}

		/// <summary>
		/// Picks a starting PLU number, sets up an EditPlu dialog with every table it needs, and
		/// asks it for an unused number before showing it. Example: with PLU 100 selected and 150
		/// typed, if 150 is free, the dialog opens on 150 directly. If 150 is taken,
		/// FindUnusedPluNo searches from 100. If 100 is typed, or 0, the search also starts from
		/// 100.
		/// </summary>
		private void DoAdd()
		{
            try
            {
                long nFoundPlu;
                int nFoundPluIdx;
                // True only when the typed number is free. The dialog then gets that number as is,
                // and FindUnusedPluNo is skipped.
                bool bNumTextZero = false;
                // Where to start checking whether PLU exists
                // The current PLU number if Set, otherwise selected PLU number
                nFoundPlu = numTextPluNo.NumValue;
                // A typed PLU number is used only when it is in range and differs from the
                // selection. If that number is free, it is offered as the new PLU directly.
                if (nFoundPlu > 0 && nFoundPlu <= theApp.theSetup.m_GeneralSettings.m_nMaxPluNo
                    && nFoundPlu != pluListCtrl1.SelectedPluNo)
                {
                    if (m_SlpClient.GetPluSummary(nFoundPlu, out nFoundPluIdx) == null)
                    {
                        bNumTextZero = true;
                    }
                    else
                    {	// PLU exists - revert back to the selected PLU number
                        // The typed number is already taken, so the search for a free number
                        // starts from the selected PLU instead.
                        nFoundPlu = pluListCtrl1.SelectedPluNo;
                        if (m_SlpClient.GetPluSummary(nFoundPlu, out nFoundPluIdx) == null)
                        {
                            // Zero with index -1 tells FindUnusedPluNo that there is no valid
                            // starting point.
                            nFoundPlu = 0;
                            nFoundPluIdx = -1;
                        }
                    }
                }
                else
                {	// Zero or num text has been modified
                    // This branch covers zero, an out-of-range number, and a number equal to the
                    // selection. All of them start from the selected PLU.
                    nFoundPlu = pluListCtrl1.SelectedPluNo;
                    if (m_SlpClient.GetPluSummary(nFoundPlu, out nFoundPluIdx) == null)
                    {
                        nFoundPlu = 0;
                        nFoundPluIdx = -1;
                    }
                }

                // m_bSinglePriceMaster is cleared when price master is enabled. The four extra
                // price tables below are attached only in that case.
                EditPlu dlg = new EditPlu();
                if (SlpUtils.EnabledPriceMaster())
                {
                    dlg.m_bSinglePriceMaster = false;
                }

                // These are the same table objects DoAutomatedPresetKey works on, so the dialog's
                // preset key changes and this form's use the same tables.
                dlg.m_tablePlus = m_tablePlus;
                dlg.m_tablePresetConfig = m_tablePresetConfig;
                dlg.m_tablePresetKey = m_tablePresetKey;
                dlg.m_tablePresetDefLayout = m_tablePresetDefLayout;
                dlg.m_tableDefLayoutAssign = m_tableDefLayoutAssign;

                if (!dlg.m_bSinglePriceMaster)
                {
                    dlg.m_tablePrice2 = m_SlpClient.GetTable(SlpDataTableId.PRICE2);
                    dlg.m_tablePrice3 = m_SlpClient.GetTable(SlpDataTableId.PRICE3);
                    dlg.m_tablePrice4 = m_SlpClient.GetTable(SlpDataTableId.PRICE4);
                    dlg.m_tablePrice5 = m_SlpClient.GetTable(SlpDataTableId.PRICE5);
                }

                int nWplMode = 0;
                bool bIsWatchScale = false;
                nWplMode = theApp.theSetup.m_GeneralSettings.m_nWPLMode;
                bIsWatchScale = theApp.theSetup.SysTypeExist(SlpScaleModel.WATCHSCALE_GP);
                // & on bool values evaluates both sides but gives the same result as &&. Mode 0
                // uses delivery patterns plus four price tables. Mode 2 uses fourteen price tables
                // and no delivery tables.
                if (nWplMode == 0 & bIsWatchScale)
                {
                    // Pattern tables 2, 4 and 6 fill the dialog's delivery slots 2, 3 and 4.
                    dlg.m_tableWPLDelivery2 = m_SlpClient.GetTable(SlpDataTableId.WPL_DEL_PATTERN2);
                    dlg.m_tableWPLDelivery3 = m_SlpClient.GetTable(SlpDataTableId.WPL_DEL_PATTERN4);
                    dlg.m_tableWPLDelivery4 = m_SlpClient.GetTable(SlpDataTableId.WPL_DEL_PATTERN6);

                    dlg.m_tableWPLPrice2 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE2);
                    dlg.m_tableWPLPrice3 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE3);
                    dlg.m_tableWPLPrice4 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE4);
                    dlg.m_tableWPLPrice5 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE5);
                }
                if (nWplMode == 2 & bIsWatchScale)
				{
                    // Mode 2 attaches price tables 2 to 15, which are fourteen tables, and leaves
                    // the delivery slots unset.
                    dlg.m_tableWPLPrice2 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE2);
                    dlg.m_tableWPLPrice3 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE3);
                    dlg.m_tableWPLPrice4 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE4);
                    dlg.m_tableWPLPrice5 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE5);
                    dlg.m_tableWPLPrice6 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE6);
                    dlg.m_tableWPLPrice7 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE7);
                    dlg.m_tableWPLPrice8 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE8);
                    dlg.m_tableWPLPrice9 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE9);
                    dlg.m_tableWPLPrice10 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE10);
                    dlg.m_tableWPLPrice11 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE11);
                    dlg.m_tableWPLPrice12 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE12);
                    dlg.m_tableWPLPrice13 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE13);
                    dlg.m_tableWPLPrice14 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE14);
                    dlg.m_tableWPLPrice15 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE15);
                }


                // The dialog shares this form's summary list, which is refreshed only after it
                // closes.
                dlg.m_aPluSummary = m_aPluSummary;
                dlg.m_SlpClient = m_SlpClient;
                dlg.m_bIsNewPlu = true;

                // Check if Nextplu is the same as the selected PLU
                // If it is then get another PLU
                if (bNumTextZero)
                    dlg.m_nCurrentPluNo = nFoundPlu;
                else
                    dlg.m_nCurrentPluNo = dlg.FindUnusedPluNo(nFoundPlu, ref nFoundPluIdx);

                // No free PLU number is left, or none could be found, so no dialog is opened.
                if (dlg.m_nCurrentPluNo <= 0)
                {
                    return;
                }

                SlpClient.m_EventLog.LogMessage(String.Format("[PluListForm] Clicked New button."));
                IParentForm parentForm;
                parentForm = (IParentForm)MdiParent;
                // Without an MDI parent the dialog is modal, so the list can be refreshed as soon
                // as it returns.
                if (parentForm == null)
                {
                    dlg.ShowDialog();
                    // The cached summary is set to null so that the next read rebuilds it with the
                    // PLU just added. The same reset and reload pattern is used after every edit
                    // in this form.
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    pluListCtrl1.m_aPluSummary = m_aPluSummary;
                    pluListCtrl1.RefreshList();
                    // The new PLU is selected only if it now appears in the reloaded summary,
                    // which happens only if the dialog saved it.
                    PluSummary addPlu = m_SlpClient.GetPluSummary(dlg.m_nCurrentPluNo, out nFoundPluIdx);
                    if (addPlu != null)
                    {
                        pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                    }
                    pluListCtrl1.Focus();
                }
                else
                {
                    // Inside an MDI parent the dialog is shown modelessly by the parent, so the
                    // list is not refreshed here.
                    parentForm.ShowNextForm(dlg);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
		}

        /// <summary>
        /// Opens EditPlu on the selected PLU with the same tables as DoAdd, plus the price zone
        /// table and the promotion state. With an empty list it does nothing. After a modal edit it
        /// reloads the summary and reselects the PLU the dialog ended on.
        /// </summary>
        private void DoEdit() 
		{
            try
            {
                // This checks the list control's own copy of the summary. An empty list means
                // there is nothing to edit.
                if (pluListCtrl1.m_aPluSummary.Count == 0) 
                    return;

                int nIdx;
                EditPlu dlg = new EditPlu();
                if (SlpUtils.EnabledPriceMaster())
                {
                    dlg.m_bSinglePriceMaster = false;
                }

                // The dialog starts on the selected PLU number. If it is zero, the dialog gets
                // zero.
                dlg.m_nCurrentPluNo = pluListCtrl1.SelectedPluNo;

                dlg.m_tablePlus = m_tablePlus;
                dlg.m_tablePresetConfig = m_tablePresetConfig;
                dlg.m_tablePresetKey = m_tablePresetKey;
                dlg.m_tablePresetDefLayout = m_tablePresetDefLayout;
                dlg.m_tableDefLayoutAssign = m_tableDefLayoutAssign;

                if (!dlg.m_bSinglePriceMaster)
                {
                    dlg.m_tablePrice2 = m_SlpClient.GetTable(SlpDataTableId.PRICE2);
                    dlg.m_tablePrice3 = m_SlpClient.GetTable(SlpDataTableId.PRICE3);
                    dlg.m_tablePrice4 = m_SlpClient.GetTable(SlpDataTableId.PRICE4);
                    dlg.m_tablePrice5 = m_SlpClient.GetTable(SlpDataTableId.PRICE5);
                }

                int nWplMode = 0;
                bool bIsWatchScale = false;
                nWplMode = theApp.theSetup.m_GeneralSettings.m_nWPLMode;
                bIsWatchScale = theApp.theSetup.SysTypeExist(SlpScaleModel.WATCHSCALE_GP);
                if (nWplMode == 0 & bIsWatchScale)
				{
                    dlg.m_tableWPLDelivery2 = m_SlpClient.GetTable(SlpDataTableId.WPL_DEL_PATTERN2);
                    dlg.m_tableWPLDelivery3 = m_SlpClient.GetTable(SlpDataTableId.WPL_DEL_PATTERN4);
                    dlg.m_tableWPLDelivery4 = m_SlpClient.GetTable(SlpDataTableId.WPL_DEL_PATTERN6);

                    dlg.m_tableWPLPrice2 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE2);
                    dlg.m_tableWPLPrice3 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE3);
                    dlg.m_tableWPLPrice4 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE4);
                    dlg.m_tableWPLPrice5 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE5);
                }
                if (nWplMode == 2 & bIsWatchScale)
				{
                    dlg.m_tableWPLPrice2 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE2);
                    dlg.m_tableWPLPrice3 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE3);
                    dlg.m_tableWPLPrice4 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE4);
                    dlg.m_tableWPLPrice5 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE5);
                    dlg.m_tableWPLPrice6 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE6);
                    dlg.m_tableWPLPrice7 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE7);
                    dlg.m_tableWPLPrice8 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE8);
                    dlg.m_tableWPLPrice9 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE9);
                    dlg.m_tableWPLPrice10 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE10);
                    dlg.m_tableWPLPrice11 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE11);
                    dlg.m_tableWPLPrice12 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE12);
                    dlg.m_tableWPLPrice13 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE13);
                    dlg.m_tableWPLPrice14 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE14);
                    dlg.m_tableWPLPrice15 = m_SlpClient.GetTable(SlpDataTableId.WPL_PRICE15);
                }
                // The summary is reloaded before the dialog opens so that the dialog steps through
                // current data.
                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                dlg.m_aPluSummary = m_aPluSummary;
                dlg.m_SlpClient = m_SlpClient;

                if (SlpClient.m_Setup.m_GeneralSettings.IsPriceZonesEnabled)
                {
                    // The price zone table is attached only when price zones are enabled.
                    // Otherwise the dialog's field stays unset.
                    dlg.m_tablePriceZone = m_SlpClient.GetTable(SlpDataTableId.PRICE_ZONE);
                }
                // This compares against the localized "Active" text, so it only works while
                // GetPromotionStatus returns that same resource string.
                if (pluListCtrl1_GetPromotionStatus(pluListCtrl1.SelectedPluNo) == ResourceManage.GetString("TitleActive"))
                {
                    // The dialog is told that the PLU has an activated promotion. The same check
                    // sets the list's status text.
                    dlg.IsPromotionActive = true;
                }


                IParentForm parentForm;
                parentForm = (IParentForm)MdiParent;
                if (parentForm != null)
                {
                    parentForm.ShowNextForm(dlg);
                }
                else
                {
                    dlg.ShowDialog();
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    pluListCtrl1.m_aPluSummary = m_aPluSummary;
                    pluListCtrl1.RefreshList();
                    // The dialog can move to another PLU while open, so the list selects the
                    // dialog's last PLU, not the one that was opened.
                    PluSummary addPlu = m_SlpClient.GetPluSummary(dlg.m_nCurrentPluNo, out nIdx);
                    if (addPlu != null)
                    {
                        pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                    }
                    pluListCtrl1.Focus();
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
		}

		/// <summary>
		/// Deletes the selected PLU after the user confirms. The entry is first removed from the
		/// local list and logged, with the wait message on. The PLU row is then removed either
		/// through the server export or locally with preset keys, bitmaps and the scale delete.
		/// Related tables follow, chosen by setup flags and by which buttons are visible. The
		/// summary reloads at the end, and the wait message is hidden in the finally block.
		/// </summary>
		private void DoDelete()
		{
            try
            {
                int nPluIdx;
                long nPluNo = pluListCtrl1.SelectedPluNo;
                // PLU number 0 means nothing is selected, so the method returns before asking.
                if (nPluNo == 0)
                    return;

                SlpClient.m_EventLog.LogMessage(String.Format("[PluListForm] Clicked PLU delete button. (PLU No. = {0})", nPluNo));
                // Only an explicit No cancels, and the cancellation is logged with the PLU number.
                if (MessageBox.Show(ResourceManage.GetString("MsgConfirmPluDelete"), theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    SlpClient.m_EventLog.LogMessage(String.Format("[PluListForm] PLU deletion was canceled. (PLU No. = {0})", nPluNo));
                    return;
                }

                // The index returned here is used to remove the entry from the local summary list
                // before the database delete.
                PluSummary Selected = m_SlpClient.GetPluSummary(nPluNo, out nPluIdx);

                m_aPluSummary.RemoveAt(nPluIdx);

                SlpDbTable Table = m_SlpClient.GetTable(SlpDataTableId.PLUS);
                // The deletion is logged for the single-PLU range, from and to the same number,
                // before the row is removed.
                m_SlpClient.LogDeletion(Table, Selected.m_nPluNo, Selected.m_nPluNo);

                btnControl(true);
                // In the store-server build the PLU is first exported to the server as a deletion.
                // Local rows are deleted only if that export does not report a database error.
                if (SlpUtils.IsCPSWHO)
                {
                    SlpDbTable PluTable = m_SlpClient.GetTable(SlpDataTableId.NET4_PLUS);
                    if (m_SlpClient.ExportPlusToServer(Table, PluTable, Selected.m_nPluNo, true) == SlpErrCode.ERR_DB_ACCESS)
                    {
                        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                        return;
                    }
                    else 
                    {
                        // After a successful export the local PLU row is deleted. The matching
                        // NET4_PLUS row, its image and its log entry are handled only if that row
                        // exists.
                        Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                        DataTable pluTbl = null;
                        if (PluTable.Get(Selected.m_nPluNo, out pluTbl) == SlpErrCode.ERR_NONE)
                        {
                            if (pluTbl.Rows.Count > 0)
                            {
                                PluTable.GetStringValue(pluTbl.Rows[0], 3);
                                ClientUtils.DeleteNet4Image(Selected.m_nPluNo);
                                m_SlpClient.LogDeletion(PluTable,Selected.m_nPluNo, Selected.m_nPluNo);
                                PluTable.Delete(Selected.m_nPluNo);
                            }
                        }
                    }
                }
                else {
                    // Automatic preset keys must be removed before the PLU row is deleted, because
                    // DoAutomatedPresetKey reads that row.
                    if (CheckDoAutomatedPresetKey(Selected)) {
                        DoAutomatedPresetKey(nPluNo, true);
                    }

                    Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                    // Empty bitmaps are sent so that the scale's description and extra-message
                    // images for this PLU are blanked too.
                    if (m_bCreateBitmap) {
                        String Key = DescBitmapUtil.GetPluKey(Selected.m_nPluNo);
                        m_SlpClient.SendEmptyBitmapToScale(Key);
                        Key = DescBitmapUtil.GetExtraMsgKey(Selected.m_nPluNo);
                        m_SlpClient.SendEmptyBitmapToScale(Key);
                    }
                    // The table's own index, cast back to a table id, tells the scales which table
                    // the deletion is for.
                    m_SlpClient.DeleteOnScale((SlpDataTableId)Table.m_nTableIdx, Selected.m_nPluNo);
                }
                // The alternate PLU number rows are deleted when IsArPelsanix is set and that
                // deletion is supported. This happens for both the local and the server path.
                if (SlpUtils.IsArPelsanix && m_SlpClient.IsDataDeleteSupported(SlpDataTableId.ALT_PLU_NOS))
                {
                    SlpDbTable TableAlt = m_SlpClient.GetTable(SlpDataTableId.ALT_PLU_NOS);
                    m_SlpClient.LogDeletion(TableAlt, Selected.m_nPluNo, Selected.m_nPluNo);
                    TableAlt.Delete(Selected.m_nPluNo, Selected.m_nPluNo);

                    m_SlpClient.DeleteOnScale((SlpDataTableId)TableAlt.m_nTableIdx, Selected.m_nPluNo);
                }

                if (theApp.theSetup.SysTypeExist(SlpScaleModel.MEIDAI) && theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(SlpSetupData.SettingsFields.SETTING_PLU_PRICE_MASTER_CTRL) == false)
                {
                    // This relies on PRICE2 to PRICE5 being consecutive values in SlpDataTableId.
                    for (int Index = (int)SlpDataTableId.PRICE2; Index <= (int)SlpDataTableId.PRICE5; Index++)
                    {
                        // Example: the loop visits PRICE2, PRICE3, PRICE4 and PRICE5, so the PLU
                        // is removed from four price tables. These rows are deleted only in the
                        // database, not on the scales.
                        Table = m_SlpClient.GetTable((SlpDataTableId)Index);

                        Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                    }
                }

                // The visible nutrition and ingredient buttons mark which related tables exist for
                // this setup. The linked rows are removed from the same tables.
                if (buttonNutr.Visible)
                {
                    // EU and Poland setups keep nutrition in CUSTOM_TEXT, plus the vitamin and
                    // mineral table when that is enabled. Other setups use the table chosen in
                    // Load.
                    if (SlpUtils.IsEUComms() || theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.POLAND)
                    {
                        Table = m_SlpClient.GetTable(SlpDataTableId.CUSTOM_TEXT);
                        Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                        m_SlpClient.DeleteOnScale(SlpDataTableId.CUSTOM_TEXT, Selected.m_nPluNo);

                        if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals)
                        {
                            SlpDbTable TableVitsMins = m_SlpClient.GetTable(theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink);
                            TableVitsMins.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                            m_SlpClient.DeleteOnScale(theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink, Selected.m_nPluNo);
                        }
                    }
                    else {
                        Table = m_SlpClient.GetTable(Nutr);
                        Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                        m_SlpClient.DeleteOnScale(Nutr, Selected.m_nPluNo);
                    }
                }
                if (buttonIngred.Visible)
                {
                    if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SOUTH_AFRICA)
                    {
                        // South Africa keeps ingredient text in RSA_MSG. Every other setup with a
                        // visible Ingredients button uses INGREDIENTS.
                        Table = m_SlpClient.GetTable(SlpDataTableId.RSA_MSG);
                        Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                        m_SlpClient.DeleteOnScale(SlpDataTableId.RSA_MSG, Selected.m_nPluNo);
                    }
                    else
                    {
                        Table = m_SlpClient.GetTable(SlpDataTableId.INGREDIENTS);
                        Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                        m_SlpClient.DeleteOnScale(SlpDataTableId.INGREDIENTS, Selected.m_nPluNo);
                    }
                }
                // Promotion rows are removed only from the database. No scale delete is sent for
                // them.
                if (m_SlpClient.IsDataDeleteSupported(SlpDataTableId.PROMO_PLUS))
                {
                    Table = m_SlpClient.GetTable(SlpDataTableId.PROMO_PLUS);
                    Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                }
                if (buttonPreparation.Visible)
                {
                    Table = m_SlpClient.GetTable(SlpDataTableId.PREPARATION);
                    Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                    m_SlpClient.DeleteOnScale(SlpDataTableId.PREPARATION,Selected.m_nPluNo);
                }
                if (buttonAllergen.Visible)
                {
                    Table = m_SlpClient.GetTable(SlpDataTableId.ALLERGEN);
                    Table.Delete(Selected.m_nPluNo, Selected.m_nPluNo);
                    m_SlpClient.DeleteOnScale(SlpDataTableId.ALLERGEN,Selected.m_nPluNo);
                }
                
                // The reload runs after every table is cleared, so the list matches the database.
                // The deleted PLU no longer appears, and the selection falls to whatever the list
                // picks.
                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
            finally {
                // The wait message is hidden on every exit path, including the early return after
                // a failed server export.
                btnControl(false);
            }
		}

		/// <summary>
		/// Opens one of three price dialogs on the selected PLU and then reselects the PLU that
		/// dialog ended on. MEIDAI setups without price master control get the four-table dialog.
		/// Price zone setups whose zone fields include AGE_RESTRICTION get the zone dialog. All
		/// others get the single-price dialog.
		/// </summary>
		private void DoPriceChanges()
		{
			long nPluNo = pluListCtrl1.SelectedPluNo;
			int nDummy;
			// nDummy receives the PLU's position in the summary, and every dialog starts at that
			// index.
			if (m_SlpClient.GetPluSummary(nPluNo, out nDummy) == null)
				return;

            m_SlpClient.PluSummary = null;
            m_aPluSummary = m_SlpClient.PluSummary;

            try
            {
                if (theApp.theSetup.SysTypeExist(SlpScaleModel.MEIDAI) && theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(SlpSetupData.SettingsFields.SETTING_PLU_PRICE_MASTER_CTRL) == false)
                {
                    PriceChangeEmz dlg = new PriceChangeEmz();
                    dlg.m_aPluSummary = m_SlpClient.PluSummary;
                    dlg.m_nCurrentIdx = nDummy;
                    dlg.m_tablePlus = m_SlpClient.GetTable(SlpDataTableId.PLUS);
                    for (int Index = 0; Index < 4; Index++)
                    {
                        // Enum arithmetic: Index 0 to 3 gives PRICE2 to PRICE5, which fill the
                        // dialog's four price master slots.
                        dlg.m_aTablePriceMaster[Index] = m_SlpClient.GetTable(SlpDataTableId.PRICE2 + Index);
                    }
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.ShowDialog();
                    nPluNo = dlg.m_nCurrentPluNo;
                }
                else if (theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled && theApp.theSetup.m_GeneralSettings.m_aPriceZoneFields.Contains
                    ((int)PluFieldId.AGE_RESTRICTION))
                {
                    // The zone dialog works on the PLU table together with the price zone table.
                    PriceChangeZone dlg = new PriceChangeZone();
                    dlg.m_aPluSummary = m_SlpClient.PluSummary;
                    dlg.m_nCurrentIdx = nDummy;
                    dlg.m_tablePlus = m_SlpClient.GetTable(SlpDataTableId.PLUS);
                    dlg.m_tablePriceZone = m_SlpClient.GetTable(SlpDataTableId.PRICE_ZONE);
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.ShowDialog();
                    nPluNo = dlg.m_nCurrentPluNo;
                }
                else
                {
                    // m_bSetFocusePrice asks the single-price dialog to place focus on the price
                    // input.
                    PriceChangeSingle dlg = new PriceChangeSingle();
                    dlg.m_aPluSummary = m_SlpClient.PluSummary;
                    dlg.m_nCurrentIdx = nDummy;
                    dlg.m_tablePlus = m_SlpClient.GetTable(SlpDataTableId.PLUS);
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bSetFocusePrice = true;
                    dlg.ShowDialog();
                    nPluNo = dlg.m_nCurrentPluNo;
                }

                // Update PLU list after prices modified
                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                // The dialog may have stepped to another PLU, so the list follows the dialog's
                // last PLU number.
                pluListCtrl1.SelectedPluNo = nPluNo;
                pluListCtrl1.Focus();
                pluListCtrl1.Invalidate();
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
        }

        /// <summary>
        /// Every nutrition, ingredient, preparation and allergen editor below follows this flow.
        /// The try block only reloads the summary and fills the dialog. If that fails, the error is
        /// shown and the dialog is never opened. The dialog is always shown modally, even inside an
        /// MDI parent. Afterwards the summary is reloaded and the dialog's last PLU is selected.
        /// The using block disposes the dialog when the method ends.
        /// </summary>
        private void DoNutritionUsa()
		{
            using (EditNutritionUsa dlg = new EditNutritionUsa())
            {
                try
                {
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    long nPluNo = pluListCtrl1.SelectedPluNo;

                    dlg.m_nCurrentPluNo = nPluNo;
                    // A table object of another type makes this cast throw, and the catch then
                    // reports a database error.
                    dlg.m_tableNutr = (NutritionTable)m_SlpClient.GetTable(SlpDataTableId.NUTRITION);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                    // The flags tell the dialog it may create a new record and that the PLU row
                    // already exists.
                    dlg.m_bPluSaved = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }

                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }

        /// <summary>
        /// This editor uses the NUTRITION_USA table instead of NUTRITION. buttonNutr_Click picks it
        /// when the new USA or Argentine format setting is on.
        /// </summary>
        private void DoNutritionUsaNew()
		{
            using (EditNutritionUsaNew dlg = new EditNutritionUsaNew())
            {
                try
                {
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    long nPluNo = pluListCtrl1.SelectedPluNo;

                    dlg.m_nCurrentPluNo = nPluNo;
                    dlg.m_tableNutr = (NutritionUSATable)m_SlpClient.GetTable(SlpDataTableId.NUTRITION_USA);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                    dlg.m_bPluSaved = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }

                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }

		private void DoNutritionHK()
		{
            using (EditNutritionHK dlg = new EditNutritionHK())
            {
                try
                {
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    long nPluNo = pluListCtrl1.SelectedPluNo;

                    dlg.m_nCurrentPluNo = nPluNo;
                    dlg.m_tableNutr = (NutritionTable)m_SlpClient.GetTable(SlpDataTableId.NUTRITION);
                    // The Hong Kong editor also gets the PLU table, next to the nutrition table.
                    dlg.m_tablePlu = (PluTable)m_SlpClient.GetTable(SlpDataTableId.PLUS);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }
                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }

		/// <summary>
		/// This is the default nutrition editor, used when no other country branch in
		/// buttonNutr_Click matches. It gets the PLU table as well.
		/// </summary>
		private void DoNutritionNz()
		{
            using (EditNutritionNZ dlg = new EditNutritionNZ())
            {
                try
                {
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    long nPluNo = pluListCtrl1.SelectedPluNo;

                    dlg.m_nCurrentPluNo = nPluNo;
                    dlg.m_tableNutr = (NutritionTable)m_SlpClient.GetTable(SlpDataTableId.NUTRITION);
                    dlg.m_tablePlu = (PluTable)m_SlpClient.GetTable(SlpDataTableId.PLUS);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }
                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();


            }
         }

        private void DoNutritionEU()
		{
            using (EditNutritionEU dlg = new EditNutritionEU())
            {
                try
                {
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    long nPluNo = pluListCtrl1.SelectedPluNo;

                    dlg.m_nCurrentPluNo = nPluNo;
                    // EU nutrition uses CUSTOM_TEXT. The vitamin and mineral table is whichever
                    // table the setup's link names, cast to MsgTextTable.
                    dlg.m_tableCustomText = (CustomTextTable)m_SlpClient.GetTable(SlpDataTableId.CUSTOM_TEXT);
                    dlg.m_tableMsg = (MsgTextTable)m_SlpClient.GetTable(theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }
                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }

        /// <summary>
        /// One dialog class serves ingredients, preparation and allergens. Here it gets RSA_MSG for
        /// South Africa and INGREDIENTS otherwise.
        /// </summary>
        private void DoIngred()
		{
            using (EditIngredNz dlg = new EditIngredNz())
            {
                try
                {
                    long nPluNo = pluListCtrl1.SelectedPluNo;
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;

                    dlg.m_nCurrentPluNo = nPluNo;
                    if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SOUTH_AFRICA)
                    {
                        dlg.m_tableMsg = m_SlpClient.GetTable(SlpDataTableId.RSA_MSG);
                    }
                    else
                    {
                        dlg.m_tableMsg = m_SlpClient.GetTable(SlpDataTableId.INGREDIENTS);
                    }
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }
                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }

        /// <summary>
        /// Toggles the selected PLU between active and disabled. It changes both the cached summary
        /// and the database row, updates automatic preset keys, then removes the PLU and its
        /// related data from the scales or sends them again. The related tables are chosen by the
        /// same button visibility as in DoDelete. The list is repainted, not rebuilt, so the
        /// selection stays in place.
        /// </summary>
        private void DoActivePlu()
        {
            try
            {
                PluSummary Selected = pluListCtrl1.SelectedPluSummary;
                if (Selected == null)
                    return;

                // The wait message stays up until the finally block hides it, including when the
                // PLU is not found.
                btnControl(true);

                bool bstatus = false;
                PluTable Table1 = (PluTable)m_SlpClient.GetTable(SlpDataTableId.PLUS);
                DataTable DT;
                // The PLU row is reloaded from the database so that the flag change is written to
                // the current row, not to the cached summary.
                Table1.Get(Selected.m_nPluNo, out DT);
                // A missing row is reported as PLU not found, and nothing changes.
                if (DT != null && DT.Rows.Count > 0)
                {
                    // The disabled flag is toggled. An active PLU becomes disabled (bstatus true)
                    // and is removed from the scales. A disabled one becomes active again and is
                    // resent.
                    if (PluTable.IsActive(Selected.m_nControlFlag))
                    {
                        bstatus = true;
                 
                    }
                    else
                    {
                        bstatus = false;
                    }
                    // The cached summary and the database row are both changed, so the list shows
                    // the new state before it is reloaded.
                    Selected.m_nControlFlag = PluTable.ChangeControlFlag(Selected.m_nControlFlag, PluCtrlFlagIdx.PLUDISABLED, bstatus);
                    // The database row is changed through the table helper and then written with
                    // Update. The summary entry was changed on the line before.
                    Table1.ChangeControlFlag(DT.Rows[0], PluCtrlFlagIdx.PLUDISABLED, bstatus);
                    Table1.Update(DT);

                    String sActive;
                    if (bstatus)
                        sActive = ResourceManage.GetString("TitleInactive");
                    else
                        sActive = ResourceManage.GetString("TitleActive");

                    // The log line holds the new state text, the PLU number and the first
                    // description line.
                    string log = String.Format(ResourceManage.GetString("LogChangePluActive"), sActive, Selected.m_nPluNo, Selected.m_sDescLine1);
                    SlpClient.m_EventLog.LogMessage(log);



                    // Preset keys are updated with bDeleteFlag false. DoAutomatedPresetKey still
                    // removes the key itself when the PLU has opted out.
                    if (!SlpUtils.IsCPSWHO && CheckDoAutomatedPresetKey(Selected)) {
                        DoAutomatedPresetKey(Selected.m_nPluNo, false);
                    }


                    // A newly disabled PLU is removed from the scales. Its bitmaps are replaced
                    // with empty ones first when bitmap creation is on.
                    if (bstatus)
                    {
                        if (m_bCreateBitmap) {
                            // Desc Bitmap 
                            String Key = DescBitmapUtil.GetPluKey(Selected.m_nPluNo);
                            m_SlpClient.SendEmptyBitmapToScale(Key);
                            // Extra Msg Bitmap Key
                            Key = DescBitmapUtil.GetExtraMsgKey(Selected.m_nPluNo);
                            m_SlpClient.SendEmptyBitmapToScale(Key);
                        }

                        // Only scale data is removed here. The database rows stay, so re-enabling
                        // can send them again.
                        m_SlpClient.DeleteOnScale(SlpDataTableId.PLUS, Selected.m_nPluNo);
                        if (buttonNutr.Visible)
                        {
                            if (SlpUtils.IsEUComms() || theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.POLAND)
                            {
                                m_SlpClient.DeleteOnScale(SlpDataTableId.CUSTOM_TEXT, Selected.m_nPluNo);
                                if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals)
                                {
                                    m_SlpClient.DeleteOnScale(theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink, Selected.m_nPluNo);
                                }
                            }
                            else
                            {
                                m_SlpClient.DeleteOnScale(Nutr, Selected.m_nPluNo);
                            }
                        }
                        if (buttonIngred.Visible)
                        {
                            if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SOUTH_AFRICA)
                            {
                                m_SlpClient.DeleteOnScale(SlpDataTableId.RSA_MSG, Selected.m_nPluNo);
                            }
                            else
                            {
                                m_SlpClient.DeleteOnScale(SlpDataTableId.INGREDIENTS, Selected.m_nPluNo);
                            }
                        }
                    }
                    else
                    {
                        // A newly active PLU has its bitmaps sent by key through BITMAP_MSG, and
                        // then the PLU and its related tables are sent.
                        if (m_bCreateBitmap) {
                            // Desc Bitmap
                            String Key = DescBitmapUtil.GetPluKey(Selected.m_nPluNo);
                            m_SlpClient.SendToScale(SlpDataTableId.BITMAP_MSG, Key);
                            // Extra Msg Bitmap Key
                            Key = DescBitmapUtil.GetExtraMsgKey(Selected.m_nPluNo);
                            m_SlpClient.SendToScale(SlpDataTableId.BITMAP_MSG, Key);
                        }
                        
                        m_SlpClient.SendToScale(SlpDataTableId.PLUS, Selected.m_nPluNo);
                        if (buttonNutr.Visible)
                        {
                            if (SlpUtils.IsEUComms() || theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.POLAND)
                            {
                                m_SlpClient.SendToScale(SlpDataTableId.CUSTOM_TEXT, Selected.m_nPluNo);
                                if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals)
                                {
                                    m_SlpClient.SendToScale(theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink, Selected.m_nPluNo);
                                }
                            }
                            else
                            {
                                m_SlpClient.SendToScale(Nutr, Selected.m_nPluNo);

                            }
                        }
                        if (buttonIngred.Visible)
                        {
                            if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SOUTH_AFRICA)
                            {
                               m_SlpClient.SendToScale(SlpDataTableId.RSA_MSG, Selected.m_nPluNo);
                            }
                            else
                            {
                                m_SlpClient.SendToScale(SlpDataTableId.INGREDIENTS, Selected.m_nPluNo);
                            }
                        }


                    }
                    // The list gets the reloaded summary but is only invalidated. RefreshList is
                    // not called, so the current selection is kept.
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                    
                    pluListCtrl1.Invalidate();
                }
                else
                {
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PLU_NOT_FOUND);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
            finally {
                btnControl(false);
            }
        }

        /// <summary>
        /// KeyPreview is on, so every key pressed anywhere in the form also reaches the list
        /// control, which handles navigation keys itself.
        /// </summary>
        private void PluListForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            pluListCtrl1.DoKeyDown(e);
        }

        /// <summary>
        /// Runs when the list selection changes. It refreshes the search fields and applies the
        /// host-PLU rule to the Delete button.
        /// </summary>
        private void pluListCtrl1_OnSelectedPluChanged()
        {
            RefreshSearchValues();
            PluSummary Selected = pluListCtrl1.SelectedPluSummary;
            if (Selected != null && (m_SlpClient.IsDataDeleteSupported(SlpDataTableId.PLUS)))
            {
                // Host PLUs keep Delete disabled. Any other PLU enables it again, but only when
                // deletion is supported at all.
                this.buttonDelete.Enabled = !SlpUtils.IsHostPlu(Selected.m_nControlFlag);
            }
        }

        /// <summary>
        /// Triggering a PLU in the list opens the same editor as the Edit button.
        /// </summary>
        private void pluListCtrl1_OnTriggerPlu()
        {
            DoEdit();
        }

        /// <summary>
        /// Example: combo index 3 selects m_aDeptCodes[2]. Index 0, the "all" entry, leaves the
        /// filter at -1.
        /// </summary>
        private void comboDepartment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int nCateg = -1;
            int nList = comboDepartment.SelectedIndex;
            // Index 0 is the "all" entry, so list position n maps to code n-1. -1 means no filter.
            if (nList > 0 && nList <= m_aDeptCodes.Count)
            {
                nCateg = (int)m_aDeptCodes[nList - 1];
            }

            // The summary is reloaded before the filter is set, so the filter works on current
            // data.
            m_SlpClient.PluSummary = null;
            m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.SearchDeptCode = nCateg;
            // Focus goes back to the first search field, so typing can continue after a filter
            // change.
            SetFirstFocus();
        }

        private void comboGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int nGroup = -1;
            int nList = comboGroup.SelectedIndex;
            // The same index rule as the department filter: index 0 means all groups, and index n
            // maps to m_aGroupCodes[n-1].
            if (nList > 0 && nList <= m_aGroupCodes.Count)
            {
                nGroup = (int)m_aGroupCodes[nList - 1];
            }

            m_SlpClient.PluSummary = null;
            m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.SearchGroupCode = nGroup;
            SetFirstFocus();
        }

        /// <summary>
        /// Refresh is suppressed while the selection moves, so the field being typed in is not
        /// rewritten under the user.
        /// </summary>
        private void numTextPluNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            m_bDisableRefresh = true;
            // The list moves its selection to the typed number. RefreshSearchValues is held off
            // meanwhile, so the field does not change while the user types.
            pluListCtrl1.SelectedPluNo = nValue;
            m_bDisableRefresh = false;
        }

        private void textBoxPosCode_TextChanged(object sender, System.EventArgs e)
        {
            // Empty text, and text this form wrote itself, are ignored so that programmatic
            // updates do not start another search.
            if (textBoxPosCode.Text == "" || textBoxPosCode.Text == m_sCurrentPosText) return;
            bool bNumeric = true;       // Is numeric value
			long nPosCode = 0;
			try
			{
				// Convert.ToInt64 throws on text such as "12a" and on values beyond the long
				// range, and both count as not numeric. Leading zeros are fine, so "0042" gives
				// 42.
				nPosCode = Convert.ToInt64(textBoxPosCode.Text);
			}
			catch
			{
				bNumeric = false;
			}
			if (bNumeric)
			{
                // The accepted text is recorded first. The later selection refresh then treats it
                // as the form's own text.
                m_sCurrentPosText = textBoxPosCode.Text;
                m_bDisableRefresh = true;
                // Selecting by POS code goes through the list control. The refresh guard is on, so
                // the POS box is not rewritten during the move.
                pluListCtrl1.SelectedPosCode = nPosCode;
                m_bDisableRefresh = false;
			}
			else
			{	// Set back to previous value
				// Text that is not numeric is rejected by restoring the last accepted value. This
				// raises TextChanged again, which the check above stops.
				textBoxPosCode.Text = m_sCurrentPosText;
			}
		}

		/// <summary>
		/// Every keystroke reloads the summary and sets the list's search text, so the description
		/// search follows the box live.
		/// </summary>
		private void textBoxDesc_TextChanged(object sender, System.EventArgs e)
		{
            m_SlpClient.PluSummary = null;
            m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.SearchString = textBoxDesc.Text;
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			DoAdd();
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
            DoEdit();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DoDelete();
		}

		private void buttonPriceChange_Click(object sender, System.EventArgs e)
		{
			DoPriceChanges();
		}

        private void buttonActive_Click(object sender, EventArgs e)
        {
            DoActivePlu();
        }

        /// <summary>
        /// Sends the Nutrition button to a country-specific editor. Country checks run in a fixed
        /// order: USA/Canada or Argentina, then Hong Kong/China, then Europe or Poland, then the NZ
        /// editor for everything else. An empty PLU list shows a message instead.
        /// </summary>
        private void buttonNutr_Click(object sender, System.EventArgs e)
		{
            // Every editor needs a PLU to open on, so an empty summary stops here with a message.
            if (m_aPluSummary.Count <= 0)
            {
                MessageBox.Show(ResourceManage.GetString("TitleNoPluData"), theApp.sSoftName);
                return;
            }

            if (SlpUtils.IsUsaCanada || SlpUtils.IsArgentina)
            {
                // For the USA/Canada and Argentina group, the new editor is used only when that
                // country's own format setting is on. Otherwise DoNutritionUsa runs.
                if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA_CAN
                    && SlpUtils.GetSetting(SlpSettingId.SETTING_NEW_NUTRITION_FORMAT))
                {
                    DoNutritionUsaNew();
                    return;
                }
                else if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.ARGENTINA
                    && SlpUtils.GetSetting(SlpSettingId.SETTING_NEW_NUTRITION_FORMAT_ARG))
                {
                    DoNutritionUsaNew();
                    return;
                }
                DoNutritionUsa();
                return;
            }
            else if (SlpUtils.IsHKChina)
            {
                DoNutritionHK();
                return;
            }
            else if((SlpUtils.IsEuropeCountry(theApp.theSetup.m_GeneralSettings.m_nCountryVersion)) 
                ||(theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.POLAND))
            {
                DoNutritionEU();
                return;
            }
			DoNutritionNz();
        }

        private void buttonIngred_Click(object sender, System.EventArgs e)
		{
            DoIngred();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void PluListForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The form size is saved for the current user before the timer is stopped.
            m_SlpClient.SaveFormSizeForUser(this);
            // The timer is stopped here so that no tick reloads data after the form starts
            // closing.
            timer1.Stop();	// Stop timer, note before Closed event
        }

        /// <summary>
        /// Supplies the list control with each PLU's status text. It returns the localized "Active"
        /// text when the PLU's first promotion row has the activated value. In every other case,
        /// including no permission, no promotion table and no rows, it returns an empty string.
        /// DoEdit compares against this same text.
        /// </summary>
        private string pluListCtrl1_GetPromotionStatus(long nPluNo)
        {
            // if permissions are set not to display promotion status, return empty string
            if (SlpClient.m_Setup.m_GeneralSettings.m_aDataPermissions.GetSetting((int)PermissionDataEdit.ALLOW_VIEW_PLU_PROMOTION_STATUS) == false)
            {
                return "";
            }

            // A null table means promotions are not available, and that is treated as having no
            // status.
            SlpDbTable Promo = m_SlpClient.GetTable(SlpDataTableId.PROMO_PLUS);
            if (Promo == null)
            {
                return "";
            }

            DataTable PromoTable = null;
            // An error from the child-row read and an empty result are both treated as no
            // promotion.
            if (Promo.GetChildRows(nPluNo, out PromoTable) == SlpErrCode.ERR_NONE && PromoTable != null && PromoTable.Rows.Count > 0)
            {
                DataRow PromoRow = PromoTable.Rows[0];
                // Only the first promotion row is checked. Column 7 holds the activation state.
                if (Promo.GetNumericValue(PromoRow, 7) == (int)PromoPLUControl.PluActivated)
                {
                    return ResourceManage.GetString("TitleActive");
                }
            }

            return "";
        }

        /// <summary>
        /// Every 60 seconds the list is reloaded so that promotion status stays current. It runs
        /// only when viewing promotion status is allowed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // PluSummary is set to null twice in a row. The second assignment has no added effect
            // as far as the shown code goes.
            m_SlpClient.PluSummary = null;
            m_SlpClient.PluSummary = null;
            // The summary is rebuilt for every tick, so a promotion that changed on the server
            // appears within a minute.
            m_aPluSummary = m_SlpClient.PluSummary;
            // Here the list gets the summary through its ListPluSummary property instead of the
            // m_aPluSummary field, and it is only repainted.
            pluListCtrl1.ListPluSummary = m_aPluSummary;
            pluListCtrl1.Invalidate();
        }

        private void PluListForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // FormClosing can be raised more than once. The flag makes the cleanup run only once.
            if (m_bIsClosing) return;
            m_bIsClosing = true;
            // The shared cache is cleared on close, so the next form or dialog that reads it gets
            // a fresh load.
            m_SlpClient.PluSummary = null;
            IParentForm parentForm;
            parentForm = (IParentForm)MdiParent;
            if (parentForm != null)
            {
                // When the form sits inside an MDI parent, the parent is asked to check its alarm
                // state as this form closes.
                parentForm.CheckAlarmStatus();
            }
        }

        private void PluListForm_Shown(object sender, EventArgs e)
        {
            // The first focus goes to the PLU number field when it is shown, otherwise to the
            // description box.
            if (numTextPluNo.Visible)
            {
                numTextPluNo.Focus();
            }
            else
            {
                textBoxDesc.Focus();
            }
        }

        private void buttonPreparation_Click(object sender, EventArgs e)
        {
            DoPreparation();
        }

        private void buttonAllergen_Click(object sender, EventArgs e)
        {
            DoAllergen();
        }

        /// <summary>
        /// Uses the shared message editor with PREPARATION as its table id. The flow is the same as
        /// DoIngred.
        /// </summary>
        private void DoPreparation()
        {
            using (EditIngredNz dlg = new EditIngredNz(SlpDataTableId.PREPARATION))
            {
                try
                {
                    long nPluNo = pluListCtrl1.SelectedPluNo;
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;

                    dlg.m_nCurrentPluNo = nPluNo;
                    dlg.m_tableMsg = m_SlpClient.GetTable(SlpDataTableId.PREPARATION);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }

                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }
        /// <summary>
        /// Uses the shared message editor with ALLERGEN as its table id. The flow is the same as
        /// DoPreparation.
        /// </summary>
        private void DoAllergen()
        {
            using (EditIngredNz dlg = new EditIngredNz(SlpDataTableId.ALLERGEN))
            {
                try
                {
                    long nPluNo = pluListCtrl1.SelectedPluNo;
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;

                    dlg.m_nCurrentPluNo = nPluNo;
                    dlg.m_tableMsg = m_SlpClient.GetTable(SlpDataTableId.ALLERGEN);
                    dlg.m_aPluSummary = m_aPluSummary;
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_bAllowNew = true;
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                    return;
                }
                dlg.ShowDialog();

                m_SlpClient.PluSummary = null;
                m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                pluListCtrl1.RefreshList();
                pluListCtrl1.SelectedPluNo = dlg.m_nCurrentPluNo;
                pluListCtrl1.Focus();
            }
        }

        /// <summary>
        /// Starts a send of all PLUs to the store server, using the PLU table and the NET4_PLUS
        /// table. On success it waits for the result in GetResult. GetResult rethrows its errors,
        /// so they end up in this catch, which logs them and shows a database error. The wait
        /// message stays up for the whole wait and is hidden in the finally block.
        /// </summary>
        private void buttonAllDistribution_Click(object sender, EventArgs e)
        {
            SlpErrCode ErrCode = SlpErrCode.ERR_NONE;
            btnControl(true);
            try
            {
                bool bflag = false;
                SlpDbTable plutable = m_SlpClient.GetTable(SlpDataTableId.NET4_PLUS);
                ErrCode = m_SlpClient.AllDistribution(m_tablePlus, plutable, out bflag);
                if (ErrCode != SlpErrCode.ERR_NONE) {
                    // A failing start shows its own error code and returns. The finally block
                    // still hides the wait message.
                    ClientUtils.ShowErrorMessage(ErrCode);
                    return; 
                }

                // The flag shows that the store server is already processing a send, so no result
                // is polled.
                if (bflag)
                {
                    MessageBox.Show(ResourceManage.GetString("MsgSendToStoreProcessing"), theApp.sSoftName);
                    return;
                }

                GetResult();
            }
            catch (Exception exp)
            {
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
            finally {
                btnControl(false);
            }
        }

        /// <summary>
        /// Starts a partial send to the store server. It takes no tables, unlike the full send.
        /// Errors, the flag case and the result wait work as in buttonAllDistribution_Click.
        /// </summary>
        private void buttonPartDistribution_Click(object sender, EventArgs e)
        {
            SlpErrCode ErrCode = SlpErrCode.ERR_NONE;
            btnControl(true);
            try
            {
                bool bflag = false;
                ErrCode = m_SlpClient.PartDistribution(out bflag);
                if (ErrCode != SlpErrCode.ERR_NONE)
                {
                    ClientUtils.ShowErrorMessage(ErrCode);
                    return;
                }
                if (bflag)
                {
                    // When bflag comes back set, a message is shown and no result is polled.
                    MessageBox.Show(ResourceManage.GetString("MsgNoNon-DeliveryData"), theApp.sSoftName);
                    return;
                }
                GetResult();
            }
            catch (Exception exp)
            {
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
            }
            finally {
                btnControl(false);
            }
        }

        /// <summary>
        /// Keeps the automatically assigned preset keys in step with one PLU on every keyboard set
        /// to automatic layout. When bDeleteFlag is true, or when the PLU has opted out, its
        /// automatic keys are removed instead. It returns ERR_DB_ACCESS when the base tables cannot
        /// be read, and ERR_NONE when no keyboard uses automatic layout.
        /// </summary>
        public SlpErrCode DoAutomatedPresetKey(long nPluNo,bool bDeleteFlag) {
            // Holds the result of the last UpdateChildRows call and is returned at the end. A
            // failure on one keyboard can be replaced by success on a later one.
            SlpErrCode ErrCode = SlpErrCode.ERR_NONE;

            DataTable pluTable = null;
            DataTable presetConfigTable = null;
            DataTable presetKeyTable = null;
            DataTable presetDefLayoutTable = null;
            DataTable defLayoutAssignTable = null;

            // The full PLU table is read here only to prove the table can be read. pluTable is
            // replaced by the single-PLU query further down.
            m_tablePlus.Get(out pluTable);
            if (pluTable == null) {
                return SlpErrCode.ERR_DB_ACCESS;
            }

            m_tablePresetConfig.Get(out presetConfigTable);
            if (presetConfigTable == null)
            {
                return SlpErrCode.ERR_DB_ACCESS;
            }

            // checks
            DataRow[] presetConfigRows = presetConfigTable.Select(String.Format("IsAutoLayout = 1"), "KeyboardNo, KeyAreaType");
            // Only configuration rows with automatic layout count, sorted by keyboard and key
            // area. Without any, nothing is read or sent.
            if (presetConfigRows.Length == 0)
            {
                return ErrCode;
            }

            m_tablePlus.Get(nPluNo, out pluTable);
            List<KeyValuePair<int, int>> updatedKeyboard = new List<KeyValuePair<int, int>>();
            // Reads the first row of the single-PLU query. The PLU row must still exist at this
            // point, which is why DoDelete calls this method before it deletes the row.
            int nNoAutoPresetKey = m_tablePlus.GetNumericValue(pluTable.Rows[0],(int)PluFieldId.NO_AUTO_PRESET_KEY);
            // The PLU's preset group decides where new keys go and which keys elsewhere count as
            // stale.
            int nPresetKeyGroup =  m_tablePlus.GetNumericValue(pluTable.Rows[0], (int)PluFieldId.PRESET_KEY_GROUP);
            try
            {
                foreach (DataRow presetConfigRow in presetConfigRows)
                {
                    // get key board configrow
                    int nKeyboardNo = m_tablePresetConfig.GetNumericValue(presetConfigRow, (int)PresetConfigField.KEYBOARD_NO);
                    int nKeyAreaType = m_tablePresetConfig.GetNumericValue(presetConfigRow, (int)PresetConfigField.KEY_AREA_TYPE);
                    // USE_SHIFT2 equal to 1 means the second shift is in use. It is handed to
                    // DeleteAutoPresetKey and chooses how description numbers are built below.
                    bool bLooseSuffix = m_tablePresetConfig.GetNumericValue(presetConfigRow, (int)PresetConfigField.USE_SHIFT2) == 1;

                    // defined key assign check
                    bool bUpdatePresetKey = false;
                    // The layout assignment table is read again for each configuration row.
                    m_tableDefLayoutAssign.Get(out defLayoutAssignTable);
                    // Keyboard areas that have a defined layout assignment are skipped altogether.
                    // Only areas without one get automatic keys.
                    if (defLayoutAssignTable == null || defLayoutAssignTable.Select(
                        String.Format("KeyboardNo = {0} and KeyLocation = {1}", nKeyboardNo.ToString(), nKeyAreaType.ToString())).Length == 0)
                    {
                        // get preset key and key layout
                        m_tablePresetKey.Get(nKeyboardNo, out presetKeyTable);
                        // The key rows and default layout for the whole keyboard are loaded. All
                        // changes below go into these in-memory tables first.
                        m_tablePresetDefLayout.Get(nKeyboardNo, out presetDefLayoutTable);

                        // Rows whose KeyType is 1, whose KeyData is this PLU number and whose
                        // LayoutKeyId is above 0 count as this PLU's automatic keys. The next
                        // select takes those in the current group, the one after it those in other
                        // groups.
                        KeyValuePair<int, int> keyboardInfo = new KeyValuePair<int,int>(nKeyboardNo, nKeyAreaType);
                        
                        // exists same preset key row
                        DataRow[] autoPresetKeyRows = presetKeyTable.Select(String.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1 and KeyData = {2} and LayoutKeyId > 0",
                                            nKeyAreaType.ToString(), nPresetKeyGroup.ToString(), nPluNo.ToString()));

                        // Finds keys for this PLU that sit in other preset groups. They are
                        // removed below so that each PLU keeps its automatic key only in its
                        // current group.
                        DataRow[] unAutoPresetKeyRows = presetKeyTable.Select(String.Format("KeyLocation = {0} and GroupNo <> {1} and KeyType = 1 and KeyData = {2} and LayoutKeyId > 0",
                                            nKeyAreaType.ToString(), nPresetKeyGroup.ToString(), nPluNo.ToString()));
				        // Each group number is collected once, so DeleteAutoPresetKey runs only
				        // once per group even when a group holds several matching keys.
				        List<int> checkedGroupNos = new List<int>();

                        // Example: three stale keys in groups 2, 2 and 5 give the list 2 and 5, so
                        // DeleteAutoPresetKey runs twice.
                        for ( int i = 0; i < unAutoPresetKeyRows.Length; i++) {
                            int tmpGroupNo = m_tablePresetKey.GetNumericValue(unAutoPresetKeyRows[i], (int)PresetKeyField.GROUP_NO);
					        if ( !checkedGroupNos.Contains(tmpGroupNo)) {
                                checkedGroupNos.Add(tmpGroupNo);
						    }
                        }
                        foreach (int groupNo in checkedGroupNos) {
                            Teltavik.Slp.Utils.SlpAutomatedPreset.DeleteAutoPresetKey(m_tablePresetKey, presetKeyTable, nKeyboardNo, nKeyAreaType, groupNo, nPluNo, bLooseSuffix);
                        }		

                        int nLayoutNo = 0;


                        // Layout rows come sorted by LayoutKeyId, so the last row has the highest
                        // key id.
                        DataRow[] selPresetDefLayoutRows = presetDefLayoutTable.Select(String.Format("KeyLocation = {0} and GroupNo = {1}", nKeyAreaType.ToString(), nPresetKeyGroup.ToString()), "LayoutKeyId");

                        if (selPresetDefLayoutRows.Length != 0)
                        {
                            // The layout number is taken from the row with the highest
                            // LayoutKeyId, because the select sorts by that column. It stays 0
                            // when the group has no layout rows, which makes the page offset below
                            // 0.
                            nLayoutNo = m_tablePresetDefLayout.GetNumericValue(selPresetDefLayoutRows[selPresetDefLayoutRows.Length - 1], (int)PresetDefLayoutField.LAYOUT_NO);
                        }

                        // Keys are created or updated only when the PLU is not being deleted and
                        // has not opted out of automatic keys. In every other case an existing
                        // automatic key is removed.
                        if (bDeleteFlag == false && nNoAutoPresetKey == (int)DefinedData.FALSE)
                        {
                            // The description and price come from the single PLU row. Both are
                            // written into every key that is created or updated.
                            string desc = m_tablePlus.GetStringValue(pluTable.Rows[0], (int)PluFieldId.DESC_LINE1);
                            int nPrice = m_tablePlus.GetNumericValue(pluTable.Rows[0], (int)PluFieldId.PRICE);
                            // change preset key
                            if (autoPresetKeyRows.Length != 0)
                            {
                                foreach (DataRow autoPresetKeyRow in autoPresetKeyRows)
                                {
                                    // Each existing key is matched to its layout row by
                                    // LayoutKeyId. A key whose layout row no longer exists keeps
                                    // its old description and price.
                                    int nLayoutKeyId = m_tablePresetKey.GetNumericValue(autoPresetKeyRow, (int)PresetKeyField.LAYOUT_KEY_ID);
                                    selPresetDefLayoutRows = presetDefLayoutTable.Select(String.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = {2}", 
                                                nKeyAreaType.ToString(), nPresetKeyGroup.ToString(), nLayoutKeyId.ToString()));
                                    if (selPresetDefLayoutRows.Length != 0)
                                    {
                                        if (m_tablePresetConfig.GetNumericValue(presetConfigRow, (int)PresetConfigField.USE_SHIFT2) == 1)
                                        {
                                            // With the second shift in use, the description number
                                            // counts across pages. Example: layout key 4 on page 3
                                            // with layout number 10 gives 4 + 10*(3-1) = 24.
                                            nLayoutKeyId += nLayoutNo * (m_tablePresetKey.GetNumericValue(autoPresetKeyRow, (int)PresetKeyField.PAGE_NO) - 1);
                                            m_tablePresetKey.SetValue(autoPresetKeyRow, (int)PresetKeyField.DESC_NO, nLayoutKeyId.ToString());
                                        }
                                        else
                                        {
                                            // Without the second shift, GetDesc builds the key
                                            // text from the configuration, the layout row and the
                                            // PLU description.
                                            string sNewDesc = SlpAutomatedPreset.GetDesc(m_tablePresetConfig, m_tablePresetDefLayout, selPresetDefLayoutRows[0], presetConfigRow, desc);
                                            m_tablePresetKey.SetValue(autoPresetKeyRow, (int)PresetKeyField.DESC_NO, sNewDesc);            
                                        }
                                        // The price is refreshed even when only the description
                                        // text changed.
                                        m_tablePresetKey.SetValue(autoPresetKeyRow, (int)PresetKeyField.PRICE, nPrice);
                                        bUpdatePresetKey = true;
                                    }
                                }
                            }
                            else
                            {
                                //copy new key row 
                                DataRow[] presetKeyRows = presetKeyTable.Select(String.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1 and LayoutKeyId > 0",
                                            nKeyAreaType.ToString(), nPresetKeyGroup.ToString()), "PageNo, LayoutKeyId");

                                // These layout rows are the page slots a new key can take. The
                                // order by LayoutKeyId makes the slot index below point to the
                                // same position each time.
                                selPresetDefLayoutRows = presetDefLayoutTable.Select(String.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1 and LayoutKeyId > 0",
                                                nKeyAreaType.ToString(), nPresetKeyGroup.ToString()), "LayoutKeyId");

                                // If the group has no layout slots, no key can be placed in this
                                // area, so the area is skipped.
                                if (selPresetDefLayoutRows.Length == 0) {
								    continue;
								}
                                // With no existing keys, the new key goes to page 1, slot 0, and
                                // the highest page stays 1. No non-page keys are copied then,
                                // because 1 is not greater than 1.
                                int nLayoutMaxPageNo = 1;
				                int nNewPageNo = 1;
				                int nTemp = 0;
				                if (presetKeyRows.Length != 0) 
				                {
				                    // Key rows are sorted by PageNo and then LayoutKeyId, so the
				                    // last row carries the highest page in use.
				                    nLayoutMaxPageNo = m_tablePresetKey.GetNumericValue(presetKeyRows[presetKeyRows.Length -1] , (int)PresetKeyField.PAGE_NO);
                                    // Picks the page and slot for a new automatic key. Full pages
                                    // come first, then one slot per existing key. Example: with 7
                                    // existing keys and 3 layout slots, the new key goes on page
                                    // 7/3+1 = 3, in slot 7%3 = 1.
                                    nNewPageNo = presetKeyRows.Length / selPresetDefLayoutRows.Length + 1;
                                    // The remainder picks which layout row supplies the key's
                                    // position on the new page. It is always less than the number
                                    // of layout rows, so the index stays in range.
                                    nTemp = presetKeyRows.Length % selPresetDefLayoutRows.Length;
                                }
                                // The new row starts as a copy of the chosen layout slot.
                                // Location, page, page text and PLU number are then overwritten
                                // for this key.
                                DataRow newDataRow = presetKeyTable.NewRow();
                                SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, presetKeyTable, newDataRow, selPresetDefLayoutRows[nTemp]);
                                m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.KEY_LOCATION, nKeyAreaType);
                                m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.PAGE_NO, nNewPageNo);
                                // The page text is built from a fixed English pattern plus the
                                // page number. It does not go through the resource strings.
                                m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.PAGE_TEXT, String.Format("Preset Key Page {0}", nNewPageNo.ToString()));
                                m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.KEY_DATA, nPluNo);
                                if (m_tablePresetConfig.GetNumericValue(presetConfigRow, (int)PresetConfigField.USE_SHIFT2) == 1)
							    {
                                    int nLayoutKeyId = m_tablePresetDefLayout.GetNumericValue(selPresetDefLayoutRows[nTemp], (int)PresetDefLayoutField.LAYOUT_KEY_ID);
                                    // Uses the same page offset as for existing keys. The new page
                                    // number stands in for the page read from the row.
                                    nLayoutKeyId += nLayoutNo * (nNewPageNo - 1);
                                    // Example: slot layout key 2 on new page 3 with layout number
                                    // 10 gives description number 2 + 10*(3-1) = 22.
                                    m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.DESC_NO, nLayoutKeyId.ToString());
                                }
                                else
                                {
                                    string sNewDesc = SlpAutomatedPreset.GetDesc(m_tablePresetConfig, m_tablePresetDefLayout, selPresetDefLayoutRows[nTemp], presetConfigRow, desc);
                                    m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.DESC_NO, sNewDesc);   
                                }
                                m_tablePresetKey.SetValue(newDataRow, (int)PresetKeyField.PRICE, nPrice);
                                // The row is only added in memory here. It reaches the database
                                // through UpdateChildRows after this key area is done.
                                presetKeyTable.Rows.Add(newDataRow);

                                // The first key on a brand new page also needs that page's
                                // non-page layout keys copied in. Those are the rows with
                                // LayoutKeyId 0. Without them the new page would lack its fixed
                                // keys.
                                if (nNewPageNo > nLayoutMaxPageNo)
							    {
                                    // Copy NonPage Data
                                    selPresetDefLayoutRows = presetDefLayoutTable.Select(String.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = 0", nKeyAreaType.ToString(), nPresetKeyGroup.ToString()), "KeyId");
                                    // Example: 6 existing keys with 3 slots fill pages 1 and 2.
                                    // The new key opens page 3, so this area's layout rows with
                                    // LayoutKeyId 0 are copied onto page 3, sorted by KeyId.
                                    foreach(DataRow layoutRow in selPresetDefLayoutRows) {
                                        DataRow nonpageDataRow = presetKeyTable.NewRow();
                                        SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, presetKeyTable, nonpageDataRow, layoutRow);
                                        m_tablePresetKey.SetValue(nonpageDataRow, (int)PresetKeyField.PAGE_NO, nNewPageNo);
						                m_tablePresetKey.SetValue(nonpageDataRow, (int)PresetKeyField.PAGE_TEXT, String.Format("Preset Key Page {0}", nNewPageNo.ToString()));
						                presetKeyTable.Rows.Add(nonpageDataRow);
						            }
						        }
                                bUpdatePresetKey = true;
                            }
                        }
                        else if (autoPresetKeyRows.Length != 0)
				        {
                            // A deleted PLU, or one that has opted out, loses its key in its
                            // current group. Keys in other groups were already removed above.
                            SlpAutomatedPreset.DeleteAutoPresetKey(m_tablePresetKey, presetKeyTable, nKeyboardNo, nKeyAreaType, nPresetKeyGroup, nPluNo, bLooseSuffix);
                            bUpdatePresetKey = true;
                        }
                        if (bUpdatePresetKey)
                        {
                            // The whole keyboard's key table is written back. Only keyboards that
                            // saved without error are queued for sending to scales.
                            ErrCode = m_tablePresetKey.UpdateChildRows(nKeyboardNo, presetKeyTable);
                            // A keyboard and area pair can show up under several config rows. It
                            // is queued only once so that the scales are sent the data only once.
                            if (ErrCode == SlpErrCode.ERR_NONE && !updatedKeyboard.Contains(keyboardInfo))
                            {
                                // The keyboard and key area pair is remembered here. Sending to
                                // scales happens only after every configuration row has been
                                // processed.
                                updatedKeyboard.Add(keyboardInfo);
                            }
                        }
                    }
                }

                object obj;
                // Scale definitions are needed to find every scale of a keyboard-capable model
                // that shares this keyboard. One keyboard layout can be used by several scales.
                m_SlpClient.GetSetupObject(SlpSetupType.SCALE_DEFS, false, out obj);
                //add the loop to support send the same keyboard preset key to more than one wp400
                foreach (KeyValuePair<int, int> keyboardInfo in updatedKeyboard)
                {
                    // The pair is split back into keyboard number and key area for the scale
                    // calls.
                    int nKeyboadId = keyboardInfo.Key;
                    int nKeyAreaType = keyboardInfo.Value;
                    int nScaleResult;
                    ArrayList arrayScaleId = new ArrayList();
                    // obj is treated as scale settings. Each scale that is assigned to this
                    // database, has a keyboard-capable model and uses this keyboard id is
                    // collected.
                    foreach (SlpScaleDef def in ((SlpScaleSettings)obj).m_aScaleDefs)
                    {
                        if (m_SlpClient.IsScaleAssignedToDb(def.m_nId))
                        {
                            if (def.m_nModel == SlpScaleModel.WP_S || def.m_nModel == SlpScaleModel.WP_S_II || def.m_nModel == SlpScaleModel.WP_M || def.m_nModel == SlpScaleModel.WP_L || def.m_nModel == SlpScaleModel.NORMAL_KEYBOARD)
                            {
                                if (def.m_nKeyboardId == nKeyboadId)
                                {
                                    arrayScaleId.Add(def.m_nId);
                                }
                            }
                        }
                    }
                    // With no matching scale, the saved keys stay only in the database.
                    if (arrayScaleId.Count > 0) {
                        // The old preset keys are removed from the scales before the new set is
                        // sent. Otherwise keys that were deleted would stay on the scale.
                        m_SlpClient.DeleteOnScale(arrayScaleId, SlpDataTableId.PRESET_KEYS, nKeyboadId, nKeyboadId, nKeyAreaType, out nScaleResult);
                        m_SlpClient.SendToScale(arrayScaleId, SlpDataTableId.PRESET_KEYS, nKeyboadId, nKeyboadId, nKeyAreaType, out nScaleResult);
                    }
                }
            }
            catch (Exception)
            {
                // Errors are passed on unchanged. DoDelete and DoActivePlu catch them, log them
                // and report a database error.
                throw;
            }
            return ErrCode;
        }

        /// <summary>
        /// Refresh repaints at once so that the wait message shows before the blocking work starts
        /// on the UI thread.
        /// </summary>
        private void btnControl(bool bVisible) {
            // Each caller shows the message before its work and hides it in a finally block, so a
            // failure does not leave it on screen.
            button1.Visible = bVisible;
            this.Refresh();
        }
        /// <summary>
        /// Automatic preset keys apply only when auto-assign is switched on, the build is not the
        /// store-server variant, and the PLU belongs to a preset group greater than 0.
        /// </summary>
        private bool CheckDoAutomatedPresetKey(PluSummary pluSummary)
        {
            bool bFlag = false;
            // With auto-assign off, or IsCPSWHO set, or preset group 0, callers skip
            // DoAutomatedPresetKey.
            if (!SlpUtils.IsCPSWHO && theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(SlpSetupData.SettingsFields.SETTING_PRESET_KEY_AUTO_ASSIGN) && pluSummary.m_nPresetGroup > 0)
            {
                bFlag = true;
            }
            return bFlag;
        }

        private void comboPresetGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

            int nPresetGroup = -1;
            int nList = comboPresetGroup.SelectedIndex;

            // Index 0 is the "all" entry. The group ID is looked up by display text, so two groups
            // with the same name would resolve to the first one.
            if (nList > 0 && nList <= PresetGroupTable.Rows.Count)
            {
                // The group id comes from the displayed text. The "all" entry at index 0 keeps -1,
                // which switches the filter off.
                nPresetGroup = GetPresetGroupID(comboPresetGroup.Text);
            }

            m_SlpClient.PluSummary = null;
            m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
            pluListCtrl1.SearchPresetGroup = nPresetGroup;
            SetFirstFocus();
        }

        /// <summary>
        /// Toggles the selected PLU's lock flag, writes it to the database, exports the PLU to the
        /// server, and repaints the list. The new state comes from the current lock flag: 0 gives
        /// bstatus true and the TitleUnLock log text, and any other value gives false and
        /// TitleLock. When bstatus is false and the PLU is active, its control flag is changed to
        /// disabled as well. Errors are logged and shown as a database error.
        /// </summary>
        private void buttonUnlockLock_Click(object sender, EventArgs e)
        {
            try
            {
                PluSummary Selected = pluListCtrl1.SelectedPluSummary;
                if (Selected == null)
                    return;

                bool bstatus = false;
                PluTable Table1 = (PluTable)m_SlpClient.GetTable(SlpDataTableId.PLUS);
                DataTable DT;
                // The PLU row is reloaded, so the flags are written to the current database row. A
                // missing row is reported as PLU not found.
                Table1.Get(Selected.m_nPluNo, out DT);
                if (DT != null && DT.Rows.Count > 0)
                {
                    if (Selected.m_nLockFlag == 0)
                    {
                        bstatus = true;
                    }
                    else
                    {
                        bstatus = false;
                    }
                    // The lock state is stored through the same flag-bit helper as the control
                    // flag, using the PLUDISABLED bit position.
                    Selected.m_nLockFlag = PluTable.ChangeControlFlag(Selected.m_nLockFlag, PluCtrlFlagIdx.PLUDISABLED, bstatus);
                    Table1.ChangeLockFlag(DT.Rows[0], PluCtrlFlagIdx.PLUDISABLED, bstatus);
                    // Locking an active PLU also disables it, so a locked PLU is never left
                    // active.
                    if (bstatus == false && PluTable.IsActive(Selected.m_nControlFlag))
                    {
                        Selected.m_nControlFlag = PluTable.ChangeControlFlag(Selected.m_nControlFlag, PluCtrlFlagIdx.PLUDISABLED, true);
                        Table1.ChangeControlFlag(DT.Rows[0], PluCtrlFlagIdx.PLUDISABLED, true);
                    }
                    // The lock change and any control flag change go to the database in this one
                    // Update call.
                    Table1.Update(DT);

                    String sLock;
                    if (bstatus)
                        sLock = ResourceManage.GetString("TitleUnLock");
                    else
                        sLock = ResourceManage.GetString("TitleLock");

                    // The same log format as the active toggle is used, with the lock text in
                    // place of the state text.
                    string log = string.Format( ResourceManage.GetString("LogChangePluActive"), sLock, Selected.m_nPluNo, Selected.m_sDescLine1);
                    SlpClient.m_EventLog.LogMessage(log);

                    // When the export reports a database error, the method returns after the
                    // message and before the summary reset below. The database row was already
                    // updated at that point.
                    SlpDbTable Table = (SlpDbTable)m_SlpClient.GetTable(SlpDataTableId.PLUS);
                    // The export flag follows the new state: true when unlocking, false when
                    // locking.
                    if (bstatus == true)
                    {
                        SlpDbTable PluTable = m_SlpClient.GetTable(SlpDataTableId.NET4_PLUS);
                        if (m_SlpClient.ExportPlusToServer(Table, PluTable, Selected.m_nPluNo,true) == SlpErrCode.ERR_DB_ACCESS)
                        {
                            ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                            return;
                        }
                    }
                    else
                    {
                        SlpDbTable PluTable = m_SlpClient.GetTable(SlpDataTableId.NET4_PLUS);
                        if (m_SlpClient.ExportPlusToServer(Table, PluTable, Selected.m_nPluNo,false) == SlpErrCode.ERR_DB_ACCESS)
                        {
                            ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
                            return;
                        }
                    }

                    // As in DoActivePlu, the list is repainted without RefreshList, so the
                    // selection is kept.
                    m_SlpClient.PluSummary = null;
                    m_aPluSummary = m_SlpClient.PluSummary;
                    pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
                    pluListCtrl1.Invalidate();
                }
                else
                {
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PLU_NOT_FOUND);
                   
                }
            }
            catch (Exception exp)
            {
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_ACCESS);
               
            }
        }

        /// <summary>
        /// Returns the ID of the first row whose name equals the text, or 0 when none does.
        /// Example: a name stored in row 2 with ID 7 returns 7.
        /// </summary>
        private int GetPresetGroupID(string shData)
        {
            int ID = 0;

            // The loop can run one step past the last row when no name matches. The caller only
            // passes texts that were added from this table.
            for (int i = 0; i <= PresetGroupTable.Rows.Count; i++)
            {
                if (shData == PresetGroupTable.Rows[i].ItemArray[(int)PresetGroupTablerow.DATA].ToString())
                {
                    // The ID column is read through its text form and parsed back to an int.
                    ID = int.Parse(PresetGroupTable.Rows[i].ItemArray[(int)PresetGroupTablerow.ID].ToString());
                    break;
                }
            }

            return ID;
        }

        /// <summary>
        /// Waits for the store server's result after a distribution request. It clears the old
        /// result marker, then polls until it reads a result or the time runs out, and shows the
        /// outcome in a message box. Errors clear the marker again and are rethrown to the button
        /// handler.
        /// </summary>
        private void GetResult()
        {
            DateTime start = DateTime.Now;
            bool bStatus;
            String StrErrorMsg = string.Empty;
            try
            {
                // An old marker is cleared first, so the loop does not read the result of an
                // earlier run.
                ClientUtils.DeleteResultOfSendStore();

                // Polls every 500 ms for the server's result, for up to 120 s. This blocks the UI
                // thread for that whole time.
                while (true)
                {
                    if ((DateTime.Now - start).TotalMilliseconds >= 120000)
                    {

                        // The messages are looked up with their full English sentences as resource
                        // keys.
                        StrErrorMsg = ResourceManage.GetString("Process Time out. Refer to Server Log for detail.");

                        SlpClient.m_EventLog.LogMessage(StrErrorMsg);
                        MessageBox.Show(StrErrorMsg);
                        break;
                    }
                    // A true return means a result exists, and bStatus tells success from failure.
                    // Both outcomes end the loop.
                    if (ClientUtils.GetResultOfSendStore(out bStatus))
                    {
                        if (bStatus == true)
                        {
                            StrErrorMsg = ResourceManage.GetString("Process Completed.");
                            SlpClient.m_EventLog.LogMessage(StrErrorMsg);
                            MessageBox.Show(StrErrorMsg);
                            break;
                        }
                        else
                        {
                            StrErrorMsg = ResourceManage.GetString("Process Imcompleted. Refer to Server Log for detail.");
                            SlpClient.m_EventLog.LogMessage(StrErrorMsg);
                            MessageBox.Show(StrErrorMsg);
                            break;
                        }
                    }
                    // With a 500 ms pause, the 120 s limit allows about 240 checks before the
                    // timeout message.
                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                // The result marker is cleared on failure so that a later poll does not read a
                // stale result.
                ClientUtils.DeleteResultOfSendStore();
                MessageBox.Show(ResourceManage.GetString("Process Imcompleted. Refer to Server Log for detail."));
                throw;
            }
        }

        /// <summary>
        /// Focus is reset each time the form becomes active, so returning to this window puts the
        /// cursor back in the first search field.
        /// </summary>
        private void PluListForm_Activated(object sender, System.EventArgs e)
        {
            SetFirstFocus();
        }
        /// <summary>
        /// Focus goes to the first search field that can take it: the PLU number field, otherwise
        /// the description field.
        /// </summary>
        private void SetFirstFocus()
        {
            // A field that is visible but disabled is skipped, and the description box is tried
            // next.
            if (numTextPluNo.Visible && numTextPluNo.Enabled)
            {
                numTextPluNo.Focus();
                return;
            }
            if (textBoxDesc.Visible && textBoxDesc.Enabled)
            {
                textBoxDesc.Focus();
            }
        }
    }
}

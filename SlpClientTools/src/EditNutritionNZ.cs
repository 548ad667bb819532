/*
 * Edits the nutrition record of one product at a time, taken from a list of PLU summaries the
 * caller supplies, with values per serve and per 100g and an mg or g unit for each. On load it
 * finds the starting product in the sorted list. RefreshDataRow then loads the stored record, or
 * defaults, into the reusable m_dataRow, and RefreshDisplay copies that row into the controls.
 * RefreshEnable and RefreshSaveBtEnable then set the buttons. GetEnteredValues copies the controls
 * back into m_dataRow and sets m_bIsModified on any difference. SaveChanges logs the change,
 * writes the row to the nutrition table, calls SendToScale and updates the product's nutrition
 * flag, and Prev, Next and Close all go through the SaveIfModified prompt first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// m_SlpClient, both tables, m_aPluSummary and m_nCurrentPluNo must be set before the form is
	/// shown, because Load and the refresh methods use them without null checks.
	/// </summary>
	public class EditNutritionNZ : FormEx
	{
		/// <summary>
		/// Client used for the support checks that gate Save, for change logging, for SetTableValue
		/// and for SendToScale.
		/// </summary>
		public SlpClient   m_SlpClient = null;
		/// <summary>
		/// Only gates Prev and Next in RefreshEnable; when false, neither button is enabled, so the
		/// dialog stays on its starting product.
		/// </summary>
		public bool        m_bAllowNew = true;

		/// <summary>
		/// Every read goes through Get by PLU number, and only the first returned row is used.
		/// </summary>
		public NutritionTable m_tableNutr = null;
		/// <summary>
		/// Read only for the row that holds the current product's nutrition flag.
		/// </summary>
		public PluTable       m_tablePlu = null;

		/// <summary>
		/// Kept in step with m_nCurrentIdx by Load, DoPrev and DoNext before any data is read.
		/// </summary>
		public long m_nCurrentPluNo = 0;
		/// <summary>
		/// Index into m_aPluSummary; Load resets it to 0 when the requested PLU is not found.
		/// </summary>
		public int m_nCurrentIdx = 0;
		/// <summary>
		/// Created once as a detached row with the nutrition table's schema and reused for every
		/// product; navigation only overwrites its values.
		/// </summary>
		public DataRow m_dataRow = null;
		/// <summary>
		/// Must be sorted in PluSummaryComparer order for the BinarySearch in Load; an empty list
		/// closes the dialog.
		/// </summary>
		public ArrayList m_aPluSummary = null;

		/// <summary>
		/// Product the dialog opened on; SaveChanges checks against it before updating
		/// m_nOrigPluNutrFlag.
		/// </summary>
		long   m_nOrigPluNo = 0;
		/// <summary>
		/// Null when the product has no PLU row, which skips both showing and saving the flag.
		/// </summary>
		DataRow m_pluDataRow = null;
		/// <summary>
		/// Setup field that describes the flag's choices; null turns off all flag handling in
		/// display and save.
		/// </summary>
		SlpField m_fieldNutrFlag = null;

		/// <summary>
		/// Stays -1 until a save of the starting product stores the combo's flag value here.
		/// </summary>
		public int  m_nOrigPluNutrFlag = -1;

		/// <summary>
		/// Only the RefreshDataRow call that creates m_dataRow can set this true; every later call
		/// clears it.
		/// </summary>
		bool m_bIsNewNutr = false; // either new nutrition data or nutrition flag from plu file
		/// <summary>
		/// Set by GetEnteredValues or a confirmed copy, and cleared by a completed SaveChanges or a
		/// reload; SaveIfModified uses it both to prompt and to detect a failed save.
		/// </summary>
		bool m_bIsModified = false;
		/// <summary>
		/// Chooses between add support and update support in RefreshSaveBtEnable.
		/// </summary>
		bool m_bIsNewData = false; // new nutrition data

		private LabelEx label1;
		private LabelEx label2;
		private Panel panel1;
		private LabelTitleEx label3;
		private LabelTitleEx labelPluNo;
		private Panel panel2;
		private LabelTitleEx label4;
		private ButtonEx buttonCopyFrom;
		private Panel panel3;
		private Panel panel4;
		private LabelTitleEx label6;
		private LabelTitleEx label7;
		private LabelTitleEx label8;
		private TextBox textServeEnergy;
		private Panel panel5;
		private Panel panel6;
		private Panel panel7;
		private LabelTitleEx label12;
		private TextBox textServeProtein;
		private TextBox text100gEnergy;
		private LabelTitleEx label14;
		private LabelTitleEx label15;
		private ComboBoxEx comboServeProtein;
		private ComboBoxEx combo100gProtein;
		private Panel panel8;
		private TextBox textServeFatTot;
		private LabelTitleEx label17;
		private TextBox text100gFatTot;
		private Panel panel9;
		private LabelTitleEx label18;
		private TextBox textServeFatSat;
		private ComboBoxEx comboServeFatSat;
		private TextBox text100gFatSat;
		private ComboBoxEx combo100gFatSat;
		private Panel panel10;
		private LabelTitleEx label19;
		private Panel panel11;
		private LabelTitleEx label22;
		private Panel panel12;
		private LabelTitleEx label25;
		private Panel panel13;
		private ComboBoxEx comboServeFatTot;
		private ComboBoxEx combo100gFatTot;
		private TextBox textServeSugar;
		private ComboBoxEx comboServeSugar;
		private TextBox text100gSugar;
		private ComboBoxEx combo100gSugar;
		private TextBox textServeCarbo;
		private TextBox text100gCarbo;
		private TextBox textServeNa;
		private TextBox text100gNa;
		private TextBox textServeExtra1;
		private ComboBoxEx comboServeExtra1;
		private TextBox text100gExtra1;
		private ComboBoxEx combo100gExtra1;
		private ComboBoxEx comboServeCarbo;
		private ComboBoxEx comboServeNa;
		private ComboBoxEx combo100gCarbo;
		private ComboBoxEx combo100gNa;
		/// <summary>
		/// Free-text name for the extra nutrient row, stored in DESC_EXTRA_3 and limited to 14
		/// characters.
		/// </summary>
		private TextBox textExtra1;
		private ButtonEx buttonSave;
		private ButtonEx buttonPrev;
		private ButtonEx buttonNext;
		private ButtonEx buttonClose;
		private LabelTitleEx labelProdDesc;
		private TextBox text100gProtein;
		private LabelTitleEx labelNutrFlag;
		/// <summary>
		/// Filled from m_fieldNutrFlag at load; its value is written to the PLU row only when it
		/// differs from the stored flag.
		/// </summary>
		private ComboBoxEx comboNutrFlag;
		private LabelTitleEx label10;
		private TextBox textServeSize;
		private LabelTitleEx label11;
		private TextBox textServePerPack;
		private LabelTitleEx label9;

		/// <summary>
		/// Holds the components created by InitializeComponent so that Dispose can release them.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public EditNutritionNZ()
		{
			// Builds the controls first, because the next call walks this.Controls and needs them
			// to exist.
			InitializeComponent();

			ResourceManage.ChangeControlText(this.Controls);
		}

		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not on the finalizer
			// path.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Each unit combo lists "mg" then "g", so unit index 0 means mg and 1 means g. Energy has
		/// no unit combo, only fixed kJ labels. Value boxes take at most 5 characters, serving size
		/// 4 and servings per container 3. Load and the five button handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNutritionNZ));
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboNutrFlag = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.labelNutrFlag = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelPluNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonCopyFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelProdDesc = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label15 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textServeEnergy = new System.Windows.Forms.TextBox();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.text100gEnergy = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textServeProtein = new System.Windows.Forms.TextBox();
			this.comboServeProtein = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.text100gProtein = new System.Windows.Forms.TextBox();
			this.combo100gProtein = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textServeSize = new System.Windows.Forms.TextBox();
			this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panel6 = new System.Windows.Forms.Panel();
			this.textServePerPack = new System.Windows.Forms.TextBox();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panel7 = new System.Windows.Forms.Panel();
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panel8 = new System.Windows.Forms.Panel();
			this.textServeFatTot = new System.Windows.Forms.TextBox();
			this.label17 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.text100gFatTot = new System.Windows.Forms.TextBox();
			this.comboServeFatTot = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.combo100gFatTot = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.panel9 = new System.Windows.Forms.Panel();
			this.label18 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textServeFatSat = new System.Windows.Forms.TextBox();
			this.comboServeFatSat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.text100gFatSat = new System.Windows.Forms.TextBox();
			this.combo100gFatSat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.panel10 = new System.Windows.Forms.Panel();
			this.label19 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textServeSugar = new System.Windows.Forms.TextBox();
			this.comboServeSugar = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.text100gSugar = new System.Windows.Forms.TextBox();
			this.combo100gSugar = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.panel11 = new System.Windows.Forms.Panel();
			this.textServeCarbo = new System.Windows.Forms.TextBox();
			this.label22 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.text100gCarbo = new System.Windows.Forms.TextBox();
			this.comboServeCarbo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.combo100gCarbo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.panel12 = new System.Windows.Forms.Panel();
			this.textServeNa = new System.Windows.Forms.TextBox();
			this.label25 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.text100gNa = new System.Windows.Forms.TextBox();
			this.comboServeNa = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.combo100gNa = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.panel13 = new System.Windows.Forms.Panel();
			this.textExtra1 = new System.Windows.Forms.TextBox();
			this.textServeExtra1 = new System.Windows.Forms.TextBox();
			this.comboServeExtra1 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.text100gExtra1 = new System.Windows.Forms.TextBox();
			this.combo100gExtra1 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel11.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel13.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.RoyalBlue;
			this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.AroundBlur;
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label1.ImageSize = new System.Drawing.Size(0, 0);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label1.Location = new System.Drawing.Point(8, 39);
			this.label1.Name = "label1";
			this.label1.NormalMessage = null;
			this.label1.Size = new System.Drawing.Size(538, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Product";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.RoyalBlue;
			this.label2.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label2.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.AroundBlur;
			this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label2.ImageSize = new System.Drawing.Size(0, 0);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label2.Location = new System.Drawing.Point(8, 129);
			this.label2.Name = "label2";
			this.label2.NormalMessage = null;
			this.label2.Size = new System.Drawing.Size(538, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Nutrition Facts";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.comboNutrFlag);
			this.panel1.Controls.Add(this.labelNutrFlag);
			this.panel1.Controls.Add(this.labelPluNo);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel1.Location = new System.Drawing.Point(7, 62);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(546, 32);
			this.panel1.TabIndex = 11;
			// 
			// comboNutrFlag
			// 
			this.comboNutrFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboNutrFlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboNutrFlag.ItemHeight = 15;
			this.comboNutrFlag.Location = new System.Drawing.Point(274, 6);
			this.comboNutrFlag.Name = "comboNutrFlag";
			this.comboNutrFlag.Size = new System.Drawing.Size(105, 23);
			this.comboNutrFlag.TabIndex = 0;
			// 
			// labelNutrFlag
			// 
			this.labelNutrFlag.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelNutrFlag.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelNutrFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelNutrFlag.Location = new System.Drawing.Point(165, 8);
			this.labelNutrFlag.Name = "labelNutrFlag";
			this.labelNutrFlag.Size = new System.Drawing.Size(102, 19);
			this.labelNutrFlag.TabIndex = 2;
			this.labelNutrFlag.Text = "Nutrition Flag";
			// 
			// labelPluNo
			// 
			this.labelPluNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPluNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPluNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPluNo.Location = new System.Drawing.Point(83, 7);
			this.labelPluNo.Name = "labelPluNo";
			this.labelPluNo.Size = new System.Drawing.Size(72, 19);
			this.labelPluNo.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(0, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 19);
			this.label3.TabIndex = 0;
			this.label3.Text = "PLU No.";
			// 
			// buttonCopyFrom
			// 
			this.buttonCopyFrom.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCopyFrom.BackImage = null;
			this.buttonCopyFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Modify;
			this.buttonCopyFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCopyFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyFrom.Image")));
			this.buttonCopyFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCopyFrom.Location = new System.Drawing.Point(212, 5);
			this.buttonCopyFrom.Name = "buttonCopyFrom";
			this.buttonCopyFrom.Size = new System.Drawing.Size(62, 30);
			this.buttonCopyFrom.TabIndex = 1;
			this.buttonCopyFrom.Text = "Copy &From...";
			this.buttonCopyFrom.UseVisualStyleBackColor = false;
			this.buttonCopyFrom.Click += new System.EventHandler(this.buttonCopyFrom_Click);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.Controls.Add(this.labelProdDesc);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel2.Location = new System.Drawing.Point(7, 96);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(546, 31);
			this.panel2.TabIndex = 3;
			// 
			// labelProdDesc
			// 
			this.labelProdDesc.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelProdDesc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelProdDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelProdDesc.Location = new System.Drawing.Point(83, 6);
			this.labelProdDesc.Name = "labelProdDesc";
			this.labelProdDesc.Size = new System.Drawing.Size(450, 19);
			this.labelProdDesc.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(0, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 19);
			this.label4.TabIndex = 0;
			this.label4.Text = "Description";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel3.Controls.Add(this.label15);
			this.panel3.Controls.Add(this.label14);
			this.panel3.Controls.Add(this.textServeEnergy);
			this.panel3.Controls.Add(this.label8);
			this.panel3.Controls.Add(this.text100gEnergy);
			this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel3.Location = new System.Drawing.Point(8, 212);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(543, 26);
			this.panel3.TabIndex = 2;
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label15.Location = new System.Drawing.Point(391, 3);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(34, 18);
			this.label15.TabIndex = 10;
			this.label15.Text = "kJ";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label14.Location = new System.Drawing.Point(198, 3);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(35, 18);
			this.label14.TabIndex = 9;
			this.label14.Text = "kJ";
			// 
			// textServeEnergy
			// 
			this.textServeEnergy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeEnergy.Location = new System.Drawing.Point(123, 2);
			this.textServeEnergy.MaxLength = 5;
			this.textServeEnergy.Name = "textServeEnergy";
			this.textServeEnergy.Size = new System.Drawing.Size(72, 21);
			this.textServeEnergy.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(0, 3);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(91, 18);
			this.label8.TabIndex = 7;
			this.label8.Text = "Energy";
			// 
			// text100gEnergy
			// 
			this.text100gEnergy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gEnergy.Location = new System.Drawing.Point(308, 2);
			this.text100gEnergy.MaxLength = 5;
			this.text100gEnergy.Name = "text100gEnergy";
			this.text100gEnergy.Size = new System.Drawing.Size(71, 21);
			this.text100gEnergy.TabIndex = 1;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel4.Controls.Add(this.label12);
			this.panel4.Controls.Add(this.textServeProtein);
			this.panel4.Controls.Add(this.comboServeProtein);
			this.panel4.Controls.Add(this.text100gProtein);
			this.panel4.Controls.Add(this.combo100gProtein);
			this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel4.Location = new System.Drawing.Point(8, 241);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(543, 26);
			this.panel4.TabIndex = 3;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(0, 3);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(91, 18);
			this.label12.TabIndex = 8;
			this.label12.Text = "Protein";
			// 
			// textServeProtein
			// 
			this.textServeProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeProtein.Location = new System.Drawing.Point(123, 2);
			this.textServeProtein.MaxLength = 5;
			this.textServeProtein.Name = "textServeProtein";
			this.textServeProtein.Size = new System.Drawing.Size(72, 21);
			this.textServeProtein.TabIndex = 0;
			// 
			// comboServeProtein
			// 
			this.comboServeProtein.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeProtein.ItemHeight = 15;
			this.comboServeProtein.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeProtein.Location = new System.Drawing.Point(203, 2);
			this.comboServeProtein.Name = "comboServeProtein";
			this.comboServeProtein.Size = new System.Drawing.Size(52, 23);
			this.comboServeProtein.TabIndex = 1;
			// 
			// text100gProtein
			// 
			this.text100gProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gProtein.Location = new System.Drawing.Point(308, 2);
			this.text100gProtein.MaxLength = 5;
			this.text100gProtein.Name = "text100gProtein";
			this.text100gProtein.Size = new System.Drawing.Size(71, 21);
			this.text100gProtein.TabIndex = 2;
			// 
			// combo100gProtein
			// 
			this.combo100gProtein.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gProtein.ItemHeight = 15;
			this.combo100gProtein.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gProtein.Location = new System.Drawing.Point(388, 2);
			this.combo100gProtein.Name = "combo100gProtein";
			this.combo100gProtein.Size = new System.Drawing.Size(51, 23);
			this.combo100gProtein.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(128, 193);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 18);
			this.label6.TabIndex = 5;
			this.label6.Text = "Quantity/Serve";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(316, 194);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(118, 18);
			this.label7.TabIndex = 6;
			this.label7.Text = "Quantity/100g";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel5.Controls.Add(this.label10);
			this.panel5.Controls.Add(this.textServeSize);
			this.panel5.Controls.Add(this.label11);
			this.panel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel5.Location = new System.Drawing.Point(7, 149);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(273, 32);
			this.panel5.TabIndex = 0;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(0, 7);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(101, 19);
			this.label10.TabIndex = 10;
			this.label10.Text = "Serving Size";
			// 
			// textServeSize
			// 
			this.textServeSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeSize.Location = new System.Drawing.Point(124, 6);
			this.textServeSize.MaxLength = 4;
			this.textServeSize.Name = "textServeSize";
			this.textServeSize.Size = new System.Drawing.Size(40, 21);
			this.textServeSize.TabIndex = 8;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(169, 7);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(65, 19);
			this.label11.TabIndex = 9;
			this.label11.Text = "grams";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel6.Controls.Add(this.textServePerPack);
			this.panel6.Controls.Add(this.label9);
			this.panel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel6.Location = new System.Drawing.Point(280, 149);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(273, 32);
			this.panel6.TabIndex = 1;
			// 
			// textServePerPack
			// 
			this.textServePerPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServePerPack.Location = new System.Drawing.Point(192, 6);
			this.textServePerPack.MaxLength = 3;
			this.textServePerPack.Name = "textServePerPack";
			this.textServePerPack.Size = new System.Drawing.Size(40, 21);
			this.textServePerPack.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(34, 7);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(146, 19);
			this.label9.TabIndex = 9;
			this.label9.Text = "Servings/Container";
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel7.Controls.Add(this.buttonSave);
			this.panel7.Controls.Add(this.buttonPrev);
			this.panel7.Controls.Add(this.buttonCopyFrom);
			this.panel7.Controls.Add(this.buttonNext);
			this.panel7.Controls.Add(this.buttonClose);
			this.panel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(554, 39);
			this.panel7.TabIndex = 10;
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Icon_Save1;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(8, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.BackImage = null;
			this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Icon_Prev;
			this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
			this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPrev.Location = new System.Drawing.Point(76, 5);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(62, 30);
			this.buttonPrev.TabIndex = 1;
			this.buttonPrev.Text = "&Prev.";
			this.buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonPrev.UseVisualStyleBackColor = false;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.BackImage = null;
			this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Icon_Next;
			this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(144, 5);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(62, 30);
			this.buttonNext.TabIndex = 2;
			this.buttonNext.Text = "&Next";
			this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Icon_Close;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(484, 5);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "&Close";
			this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel8.Controls.Add(this.textServeFatTot);
			this.panel8.Controls.Add(this.label17);
			this.panel8.Controls.Add(this.text100gFatTot);
			this.panel8.Controls.Add(this.comboServeFatTot);
			this.panel8.Controls.Add(this.combo100gFatTot);
			this.panel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel8.Location = new System.Drawing.Point(8, 270);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(543, 26);
			this.panel8.TabIndex = 4;
			// 
			// textServeFatTot
			// 
			this.textServeFatTot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeFatTot.Location = new System.Drawing.Point(123, 2);
			this.textServeFatTot.MaxLength = 5;
			this.textServeFatTot.Name = "textServeFatTot";
			this.textServeFatTot.Size = new System.Drawing.Size(72, 21);
			this.textServeFatTot.TabIndex = 0;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label17.Location = new System.Drawing.Point(0, 3);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(117, 18);
			this.label17.TabIndex = 7;
			this.label17.Text = "Fat, Total";
			// 
			// text100gFatTot
			// 
			this.text100gFatTot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gFatTot.Location = new System.Drawing.Point(308, 2);
			this.text100gFatTot.MaxLength = 5;
			this.text100gFatTot.Name = "text100gFatTot";
			this.text100gFatTot.Size = new System.Drawing.Size(71, 21);
			this.text100gFatTot.TabIndex = 2;
			// 
			// comboServeFatTot
			// 
			this.comboServeFatTot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeFatTot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeFatTot.ItemHeight = 15;
			this.comboServeFatTot.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeFatTot.Location = new System.Drawing.Point(203, 2);
			this.comboServeFatTot.Name = "comboServeFatTot";
			this.comboServeFatTot.Size = new System.Drawing.Size(52, 23);
			this.comboServeFatTot.TabIndex = 1;
			// 
			// combo100gFatTot
			// 
			this.combo100gFatTot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gFatTot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gFatTot.ItemHeight = 15;
			this.combo100gFatTot.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gFatTot.Location = new System.Drawing.Point(388, 2);
			this.combo100gFatTot.Name = "combo100gFatTot";
			this.combo100gFatTot.Size = new System.Drawing.Size(51, 23);
			this.combo100gFatTot.TabIndex = 3;
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel9.Controls.Add(this.label18);
			this.panel9.Controls.Add(this.textServeFatSat);
			this.panel9.Controls.Add(this.comboServeFatSat);
			this.panel9.Controls.Add(this.text100gFatSat);
			this.panel9.Controls.Add(this.combo100gFatSat);
			this.panel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel9.Location = new System.Drawing.Point(8, 300);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(543, 26);
			this.panel9.TabIndex = 5;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label18.Location = new System.Drawing.Point(0, 3);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(117, 18);
			this.label18.TabIndex = 8;
			this.label18.Text = "Fat, Saturated";
			// 
			// textServeFatSat
			// 
			this.textServeFatSat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeFatSat.Location = new System.Drawing.Point(123, 2);
			this.textServeFatSat.MaxLength = 5;
			this.textServeFatSat.Name = "textServeFatSat";
			this.textServeFatSat.Size = new System.Drawing.Size(72, 21);
			this.textServeFatSat.TabIndex = 0;
			// 
			// comboServeFatSat
			// 
			this.comboServeFatSat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeFatSat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeFatSat.ItemHeight = 15;
			this.comboServeFatSat.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeFatSat.Location = new System.Drawing.Point(203, 2);
			this.comboServeFatSat.Name = "comboServeFatSat";
			this.comboServeFatSat.Size = new System.Drawing.Size(52, 23);
			this.comboServeFatSat.TabIndex = 1;
			// 
			// text100gFatSat
			// 
			this.text100gFatSat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gFatSat.Location = new System.Drawing.Point(308, 2);
			this.text100gFatSat.MaxLength = 5;
			this.text100gFatSat.Name = "text100gFatSat";
			this.text100gFatSat.Size = new System.Drawing.Size(71, 21);
			this.text100gFatSat.TabIndex = 2;
			// 
			// combo100gFatSat
			// 
			this.combo100gFatSat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gFatSat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gFatSat.ItemHeight = 15;
			this.combo100gFatSat.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gFatSat.Location = new System.Drawing.Point(388, 2);
			this.combo100gFatSat.Name = "combo100gFatSat";
			this.combo100gFatSat.Size = new System.Drawing.Size(51, 23);
			this.combo100gFatSat.TabIndex = 3;
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel10.Controls.Add(this.label19);
			this.panel10.Controls.Add(this.textServeSugar);
			this.panel10.Controls.Add(this.comboServeSugar);
			this.panel10.Controls.Add(this.text100gSugar);
			this.panel10.Controls.Add(this.combo100gSugar);
			this.panel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel10.Location = new System.Drawing.Point(8, 365);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(543, 26);
			this.panel10.TabIndex = 7;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(0, 3);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(117, 18);
			this.label19.TabIndex = 8;
			this.label19.Text = "Sugars";
			// 
			// textServeSugar
			// 
			this.textServeSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeSugar.Location = new System.Drawing.Point(123, 2);
			this.textServeSugar.MaxLength = 5;
			this.textServeSugar.Name = "textServeSugar";
			this.textServeSugar.Size = new System.Drawing.Size(72, 21);
			this.textServeSugar.TabIndex = 0;
			// 
			// comboServeSugar
			// 
			this.comboServeSugar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeSugar.ItemHeight = 15;
			this.comboServeSugar.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeSugar.Location = new System.Drawing.Point(203, 2);
			this.comboServeSugar.Name = "comboServeSugar";
			this.comboServeSugar.Size = new System.Drawing.Size(52, 23);
			this.comboServeSugar.TabIndex = 1;
			// 
			// text100gSugar
			// 
			this.text100gSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gSugar.Location = new System.Drawing.Point(308, 2);
			this.text100gSugar.MaxLength = 5;
			this.text100gSugar.Name = "text100gSugar";
			this.text100gSugar.Size = new System.Drawing.Size(71, 21);
			this.text100gSugar.TabIndex = 2;
			// 
			// combo100gSugar
			// 
			this.combo100gSugar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gSugar.ItemHeight = 15;
			this.combo100gSugar.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gSugar.Location = new System.Drawing.Point(388, 2);
			this.combo100gSugar.Name = "combo100gSugar";
			this.combo100gSugar.Size = new System.Drawing.Size(51, 23);
			this.combo100gSugar.TabIndex = 3;
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel11.Controls.Add(this.textServeCarbo);
			this.panel11.Controls.Add(this.label22);
			this.panel11.Controls.Add(this.text100gCarbo);
			this.panel11.Controls.Add(this.comboServeCarbo);
			this.panel11.Controls.Add(this.combo100gCarbo);
			this.panel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel11.Location = new System.Drawing.Point(8, 330);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(543, 34);
			this.panel11.TabIndex = 6;
			// 
			// textServeCarbo
			// 
			this.textServeCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeCarbo.Location = new System.Drawing.Point(123, 3);
			this.textServeCarbo.MaxLength = 5;
			this.textServeCarbo.Name = "textServeCarbo";
			this.textServeCarbo.Size = new System.Drawing.Size(72, 21);
			this.textServeCarbo.TabIndex = 0;
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label22.Location = new System.Drawing.Point(0, 2);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(109, 31);
			this.label22.TabIndex = 7;
			this.label22.Text = "Carbohydrates, Total";
			// 
			// text100gCarbo
			// 
			this.text100gCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gCarbo.Location = new System.Drawing.Point(308, 3);
			this.text100gCarbo.MaxLength = 5;
			this.text100gCarbo.Name = "text100gCarbo";
			this.text100gCarbo.Size = new System.Drawing.Size(71, 21);
			this.text100gCarbo.TabIndex = 2;
			// 
			// comboServeCarbo
			// 
			this.comboServeCarbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeCarbo.ItemHeight = 15;
			this.comboServeCarbo.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeCarbo.Location = new System.Drawing.Point(203, 3);
			this.comboServeCarbo.Name = "comboServeCarbo";
			this.comboServeCarbo.Size = new System.Drawing.Size(52, 23);
			this.comboServeCarbo.TabIndex = 1;
			// 
			// combo100gCarbo
			// 
			this.combo100gCarbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gCarbo.ItemHeight = 15;
			this.combo100gCarbo.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gCarbo.Location = new System.Drawing.Point(388, 3);
			this.combo100gCarbo.Name = "combo100gCarbo";
			this.combo100gCarbo.Size = new System.Drawing.Size(51, 23);
			this.combo100gCarbo.TabIndex = 3;
			// 
			// panel12
			// 
			this.panel12.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel12.Controls.Add(this.textServeNa);
			this.panel12.Controls.Add(this.label25);
			this.panel12.Controls.Add(this.text100gNa);
			this.panel12.Controls.Add(this.comboServeNa);
			this.panel12.Controls.Add(this.combo100gNa);
			this.panel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel12.Location = new System.Drawing.Point(8, 395);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(543, 26);
			this.panel12.TabIndex = 8;
			// 
			// textServeNa
			// 
			this.textServeNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeNa.Location = new System.Drawing.Point(123, 2);
			this.textServeNa.MaxLength = 5;
			this.textServeNa.Name = "textServeNa";
			this.textServeNa.Size = new System.Drawing.Size(72, 21);
			this.textServeNa.TabIndex = 0;
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label25.Location = new System.Drawing.Point(0, 3);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(117, 18);
			this.label25.TabIndex = 7;
			this.label25.Text = "Sodium";
			// 
			// text100gNa
			// 
			this.text100gNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gNa.Location = new System.Drawing.Point(308, 2);
			this.text100gNa.MaxLength = 5;
			this.text100gNa.Name = "text100gNa";
			this.text100gNa.Size = new System.Drawing.Size(71, 21);
			this.text100gNa.TabIndex = 2;
			// 
			// comboServeNa
			// 
			this.comboServeNa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeNa.ItemHeight = 15;
			this.comboServeNa.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeNa.Location = new System.Drawing.Point(203, 2);
			this.comboServeNa.Name = "comboServeNa";
			this.comboServeNa.Size = new System.Drawing.Size(52, 23);
			this.comboServeNa.TabIndex = 1;
			// 
			// combo100gNa
			// 
			this.combo100gNa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gNa.ItemHeight = 15;
			this.combo100gNa.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gNa.Location = new System.Drawing.Point(388, 2);
			this.combo100gNa.Name = "combo100gNa";
			this.combo100gNa.Size = new System.Drawing.Size(51, 23);
			this.combo100gNa.TabIndex = 3;
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel13.Controls.Add(this.textExtra1);
			this.panel13.Controls.Add(this.textServeExtra1);
			this.panel13.Controls.Add(this.comboServeExtra1);
			this.panel13.Controls.Add(this.text100gExtra1);
			this.panel13.Controls.Add(this.combo100gExtra1);
			this.panel13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel13.Location = new System.Drawing.Point(8, 424);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(543, 26);
			this.panel13.TabIndex = 9;
			// 
			// textExtra1
			// 
			this.textExtra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textExtra1.Location = new System.Drawing.Point(0, 2);
			this.textExtra1.MaxLength = 14;
			this.textExtra1.Name = "textExtra1";
			this.textExtra1.Size = new System.Drawing.Size(71, 21);
			this.textExtra1.TabIndex = 12;
			// 
			// textServeExtra1
			// 
			this.textServeExtra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeExtra1.Location = new System.Drawing.Point(123, 2);
			this.textServeExtra1.MaxLength = 5;
			this.textServeExtra1.Name = "textServeExtra1";
			this.textServeExtra1.Size = new System.Drawing.Size(72, 21);
			this.textServeExtra1.TabIndex = 0;
			// 
			// comboServeExtra1
			// 
			this.comboServeExtra1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboServeExtra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboServeExtra1.ItemHeight = 15;
			this.comboServeExtra1.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboServeExtra1.Location = new System.Drawing.Point(203, 2);
			this.comboServeExtra1.Name = "comboServeExtra1";
			this.comboServeExtra1.Size = new System.Drawing.Size(52, 23);
			this.comboServeExtra1.TabIndex = 1;
			// 
			// text100gExtra1
			// 
			this.text100gExtra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.text100gExtra1.Location = new System.Drawing.Point(308, 2);
			this.text100gExtra1.MaxLength = 5;
			this.text100gExtra1.Name = "text100gExtra1";
			this.text100gExtra1.Size = new System.Drawing.Size(71, 21);
			this.text100gExtra1.TabIndex = 2;
			// 
			// combo100gExtra1
			// 
			this.combo100gExtra1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo100gExtra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.combo100gExtra1.ItemHeight = 15;
			this.combo100gExtra1.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.combo100gExtra1.Location = new System.Drawing.Point(388, 2);
			this.combo100gExtra1.Name = "combo100gExtra1";
			this.combo100gExtra1.Size = new System.Drawing.Size(51, 23);
			this.combo100gExtra1.TabIndex = 3;
			// 
			// EditNutritionNZ
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(554, 456);
			this.Controls.Add(this.panel13);
			this.Controls.Add(this.panel12);
			this.Controls.Add(this.panel11);
			this.Controls.Add(this.panel10);
			this.Controls.Add(this.panel9);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel4);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNutritionNZ";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Edit Nutrition";
			this.Load += new System.EventHandler(this.EditNutritionNZ_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel9.ResumeLayout(false);
			this.panel9.PerformLayout();
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			this.panel13.ResumeLayout(false);
			this.panel13.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Save is enabled only for non-host PLUs, and only when nutrition updates are supported;
		/// otherwise its state is left untouched. Prev and Next also require m_bAllowNew.
		/// </summary>
		void RefreshEnable()
		{
			// Every caller runs RefreshSaveBtEnable after this method, and that call decides the
			// Save state again.
			if( m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NUTRITION)) {
				// Bounds guard so that an out-of-range index does not fail on the cast below.
				if( m_nCurrentIdx >= 0 && m_nCurrentIdx < m_aPluSummary.Count ) {
					PluSummary pluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
					// A product that SlpUtils.IsHostPlu reports as a host PLU gets a disabled
					// Save.
					buttonSave.Enabled = !SlpUtils.IsHostPlu(pluSummary.m_nControlFlag);
				}
			}

			// Example with 3 entries: at index 2 the test is 2 < 2, which is false, so Next is off
			// on the last product; at index 0 Prev is off.
			buttonNext.Enabled = m_bAllowNew && m_nCurrentIdx < m_aPluSummary.Count - 1;
			buttonPrev.Enabled = m_bAllowNew && m_nCurrentIdx > 0;
		}

		/// <summary>
		/// Reads the controls first so that m_bIsModified reflects unsaved edits. Returns false
		/// when the user picks Cancel or when a chosen save does not succeed. On No, the edits stay
		/// in m_dataRow but are not written, and the next RefreshDataRow overwrites them.
		/// </summary>
		bool SaveIfModified()
		{
			GetEnteredValues();

			// A disabled Save button means this product cannot be written, so the user is not
			// asked.
			if(m_bIsModified && buttonSave.Enabled) {
				// Yes saves, No falls through to return true, and Cancel stops the caller's
				// action.
				DialogResult dResult = MessageBox.Show( ResourceManage.GetString("MsgSaveChanges"), 
					SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel );
				if(dResult == DialogResult.Yes) {
					SaveChanges();
					// SaveChanges returns early without clearing m_bIsModified when its lookup
					// fails, so a flag that is still set means nothing was written.
					if(m_bIsModified)
						return false;
				}
				else if(dResult == DialogResult.Cancel) {
					return false;
				}
			}

			// Reached when nothing changed, when Save is disabled, when the user chose No, or when
			// the save went through.
			return true;
		}
		
		/// <summary>
		/// Writes m_dataRow to the nutrition table, sends it to the scales, then pushes the
		/// product's nutrition flag if the combo changed it.
		/// </summary>
		void SaveChanges()
		{
			DataTable	dataTable;
			DataRow		dataRow = null;
			bool		bPluFlagChanged = false;

			// Fetches the stored record again because m_dataRow belongs to no table; its values
			// are copied into this fetched table before Update.
			SlpErrCode nErrCode = m_tableNutr.Get(m_nCurrentPluNo, out dataTable);
			if(nErrCode != SlpErrCode.ERR_OK) {
				// m_bIsModified stays set on this path, and SaveIfModified reads that as a failed
				// save.
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}

			// An empty result means the product has no record yet, so the add branch below runs.
			if(dataTable.Rows.Count > 0) {
				dataRow = dataTable.Rows[0];
			}

			// log addition/update
			if(dataRow == null)
				m_SlpClient.LogAddition(m_tableNutr, m_nCurrentPluNo);
			else
				m_SlpClient.LogUpdate(m_tableNutr, m_nCurrentPluNo);

			// Runs before the stored row is overwritten, so the log compares the old values with
			// the edited ones. The old row is null when the record is new.
			m_tableNutr.LogDetails(SlpClient.m_EventLog, dataRow, m_dataRow);

			if(dataRow == null) {
				// The new row takes the fetched table's schema and joins it through Rows.Add, so
				// the Update call below receives it with the table.
				dataRow = dataTable.NewRow();
				m_tableNutr.CopyRowValues(dataRow, m_dataRow);
				dataTable.Rows.Add(dataRow);
				// A newly added nutrition record also needs the PLU record resent to the scales,
				// even when the flag itself is unchanged.
				bPluFlagChanged = true;
			}
			else {
				// For an existing record, the edited values are copied over the stored row in
				// place.
				m_tableNutr.CopyRowValues(dataRow, m_dataRow);
			}

			// Writes the table, then SendToScale pushes this product's nutrition record;
			// m_bIsModified is cleared only after both calls.
			m_tableNutr.Update(dataTable);
			m_SlpClient.SendToScale(SlpDataTableId.NUTRITION, m_nCurrentPluNo);
			m_bIsModified = false; 
			
			// update plu flag
			if(m_fieldNutrFlag != null && m_pluDataRow != null) {
				// Reads the user's choice in the combo as the field's numeric value.
				int	nNutrFlag = SlpFieldList.GetComboBoxFieldValue(m_fieldNutrFlag, comboNutrFlag);
				// Example: a stored flag of 0 with the combo showing 1, as RefreshDisplay shows
				// for a product first loaded without a record, runs this branch and stores 1.
				if(nNutrFlag != m_tablePlu.GetNumericValue(m_pluDataRow, (int)PluItems.NUTRITION_INFO)) {
					// Updates the cached PLU row too, so a second save without moving compares
					// against the new value and does not resend.
					m_tablePlu.SetValue(m_pluDataRow, (int)PluItems.NUTRITION_INFO, nNutrFlag);
					// Writes the flag to the PLU table through the client, then pushes the PLU
					// record.
					m_SlpClient.SetTableValue(SlpDataTableId.PLU, m_nCurrentPluNo, (int)PluItems.NUTRITION_INFO, nNutrFlag);
					m_SlpClient.SendToScale(SlpDataTableId.PLU, m_nCurrentPluNo);
					// The flag branch above already sent the PLU record, so this stops the final
					// step from sending it a second time.
					bPluFlagChanged = false;
				}

				// Keeps m_nOrigPluNutrFlag in step with the saved value, but only for the product
				// the dialog was opened on.
				if(m_nCurrentPluNo == m_nOrigPluNo) {
					m_nOrigPluNutrFlag = nNutrFlag;
				}
			}
			
			// Still true only when a record was added and the flag branch did not run.
			if(bPluFlagChanged)
				m_SlpClient.SendToScale(SlpDataTableId.PLU, m_nCurrentPluNo);
		}

		/// <summary>
		/// Copies every control into m_dataRow and sets m_bIsModified when a value differs. It
		/// never clears the flag, so one change anywhere keeps it set until a save or reload.
		/// </summary>
		void GetEnteredValues()
		{
			// Values are compared as text, so if the stored value reads back as "4", typing "04"
			// counts as a change even though the number is the same.
			string	enteredStr = textServePerPack.Text;
			if( enteredStr != m_tableNutr.GetStringValue(m_dataRow, (int)NutritionItems.SERVES_PER_PACK) ) {
				m_tableNutr.SetValue(m_dataRow, (int)NutritionItems.SERVES_PER_PACK, enteredStr);
				m_bIsModified = true;
			}
			
			enteredStr = textServeSize.Text;
			if( enteredStr != m_tableNutr.GetStringValue(m_dataRow, (int)NutritionItems.SERVE_SIZE) ) {
				m_tableNutr.SetValue(m_dataRow, (int)NutritionItems.SERVE_SIZE, enteredStr);
				m_bIsModified = true;
			}

			// Energy takes a value per serve and per 100g but no unit index, matching the fixed kJ
			// labels.
			m_tableNutr.SetPerServeValue( m_dataRow, NutritionItems.CALORIES, textServeEnergy.Text, ref m_bIsModified );
			m_tableNutr.SetPer100Value  ( m_dataRow, NutritionItems.CALORIES, text100gEnergy.Text, ref m_bIsModified );

			m_tableNutr.SetPerServeValue   ( m_dataRow, NutritionItems.PROTEIN, textServeProtein.Text, ref m_bIsModified );
			// The combo's SelectedIndex is stored as the unit: 0 for mg and 1 for g, following the
			// item order.
			m_tableNutr.SetPerServeUnitIdx( m_dataRow, NutritionItems.PROTEIN, comboServeProtein.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value     ( m_dataRow, NutritionItems.PROTEIN, text100gProtein.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx   ( m_dataRow, NutritionItems.PROTEIN, combo100gProtein.SelectedIndex, ref m_bIsModified );
			
			m_tableNutr.SetPerServeValue   ( m_dataRow, NutritionItems.FAT_TOTAL, textServeFatTot.Text, ref m_bIsModified );
			m_tableNutr.SetPerServeUnitIdx   ( m_dataRow, NutritionItems.FAT_TOTAL, comboServeFatTot.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value     ( m_dataRow, NutritionItems.FAT_TOTAL, text100gFatTot.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx     ( m_dataRow, NutritionItems.FAT_TOTAL, combo100gFatTot.SelectedIndex, ref m_bIsModified );

			m_tableNutr.SetPerServeValue   ( m_dataRow, NutritionItems.FAT_SAT, textServeFatSat.Text, ref m_bIsModified );
			m_tableNutr.SetPerServeUnitIdx   ( m_dataRow, NutritionItems.FAT_SAT, comboServeFatSat.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value     ( m_dataRow, NutritionItems.FAT_SAT, text100gFatSat.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx     ( m_dataRow, NutritionItems.FAT_SAT, combo100gFatSat.SelectedIndex, ref m_bIsModified );

			m_tableNutr.SetPerServeValue   ( m_dataRow, NutritionItems.SUGARS, textServeSugar.Text, ref m_bIsModified );
			m_tableNutr.SetPerServeUnitIdx   ( m_dataRow, NutritionItems.SUGARS, comboServeSugar.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value     ( m_dataRow, NutritionItems.SUGARS, text100gSugar.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx     ( m_dataRow, NutritionItems.SUGARS, combo100gSugar.SelectedIndex, ref m_bIsModified );

			m_tableNutr.SetPerServeValue   ( m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL, textServeCarbo.Text, ref m_bIsModified );
			m_tableNutr.SetPerServeUnitIdx( m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL, comboServeCarbo.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value     ( m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL, text100gCarbo.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx     ( m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL, combo100gCarbo.SelectedIndex, ref m_bIsModified );

			m_tableNutr.SetPerServeValue   ( m_dataRow, NutritionItems.SODIUM, textServeNa.Text, ref m_bIsModified );
			m_tableNutr.SetPerServeUnitIdx( m_dataRow, NutritionItems.SODIUM, comboServeNa.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value     ( m_dataRow, NutritionItems.SODIUM, text100gNa.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx   ( m_dataRow, NutritionItems.SODIUM, combo100gNa.SelectedIndex, ref m_bIsModified );

			// The extra row's name is kept as plain text in DESC_EXTRA_3, while its amounts go
			// under EXTRA_3 below.
			enteredStr = textExtra1.Text;
			if( enteredStr != m_tableNutr.GetStringValue(m_dataRow, (int)NutritionItems.DESC_EXTRA_3) ) {
				m_tableNutr.SetValue(m_dataRow, (int)NutritionItems.DESC_EXTRA_3, enteredStr);
				m_bIsModified = true;
			}

			m_tableNutr.SetPerServeValue(  m_dataRow, NutritionItems.EXTRA_3, textServeExtra1.Text, ref m_bIsModified );
			m_tableNutr.SetPerServeUnitIdx(  m_dataRow, NutritionItems.EXTRA_3, comboServeExtra1.SelectedIndex, ref m_bIsModified );
			m_tableNutr.SetPer100Value  (  m_dataRow, NutritionItems.EXTRA_3, text100gExtra1.Text, ref m_bIsModified );
			m_tableNutr.SetPer100UnitIdx(  m_dataRow, NutritionItems.EXTRA_3, combo100gExtra1.SelectedIndex, ref m_bIsModified );
	}	

		/// <summary>
		/// Loads the nutrition record for m_nCurrentPluNo into m_dataRow. If there is no record, it
		/// fills m_dataRow with defaults for this PLU instead. On a lookup error it returns early,
		/// and the previous row and flags stay as they were.
		/// </summary>
		void RefreshDataRow()
		{
			DataTable	dataTable;
			// Reads the stored record, if any, for the current PLU number.
			SlpErrCode nErrCode = m_tableNutr.Get(m_nCurrentPluNo, out dataTable);
			if(nErrCode != SlpErrCode.ERR_OK) {
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}

			// create empty data row here.
			if(m_dataRow == null) {
				// Created only on the first successful call; later products reuse this row, so its
				// schema comes from the first fetched table.
				m_dataRow = dataTable.NewRow();
				// True only when that first product has no stored record.
				m_bIsNewNutr = dataTable.Rows.Count == 0;
			}
			else {
				// Every later load clears it, even for a product with no record.
				m_bIsNewNutr = false;
			}

			if(dataTable.Rows.Count > 0) {
				// Overwrites every value in the reused row with the stored record.
				m_tableNutr.CopyRowValues(m_dataRow, dataTable.Rows[0]);
				m_bIsNewData = false;
			}
			else {
				// Fills defaults keyed to this PLU, so that a later save can add a new record for
				// it.
				m_tableNutr.SetDefaults(m_dataRow, m_nCurrentPluNo);
				// m_bIsNewData decides whether Save needs add or update support (see
				// RefreshSaveBtEnable).
				m_bIsNewData = true;
			}
			// Clearing here drops edits the user chose not to save, because m_dataRow now holds
			// the stored or default values.
			m_bIsModified = false;

			// find out plu's nutrition flag, if any.
			nErrCode = m_tablePlu.Get(m_nCurrentPluNo, out dataTable);
			// A product with no PLU row leaves m_pluDataRow null, which hides the flag from both
			// display and save.
			if(nErrCode == SlpErrCode.ERR_OK && dataTable.Rows.Count > 0) {
				// Only the first PLU row is kept.
				m_pluDataRow = dataTable.Rows[0];
			}
			else {
				m_pluDataRow = null;
			}
		}

		/// <summary>
		/// Copies m_dataRow and the PLU flag into the controls. It must run after RefreshDataRow
		/// and expects m_nCurrentIdx to be inside the list. Setting the boxes marks nothing as
		/// modified, because GetEnteredValues finds changes later by comparing text.
		/// </summary>
		void RefreshDisplay()
		{
			PluSummary pluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];

			labelPluNo.Text   = m_nCurrentPluNo.ToString();
			labelProdDesc.Text = pluSummary.m_sDescLine1;

			// With no flag field or no PLU row the combo is not updated here, and SaveChanges
			// skips the flag under the same test.
			if(m_fieldNutrFlag != null && m_pluDataRow != null) {
				int	nNutrFlag;
				// When m_bIsNewNutr is set, the flag combo shows 1 rather than the stored PLU
				// value.
				if(m_bIsNewNutr) {
					nNutrFlag = 1;
				}
				else {
					nNutrFlag = m_tablePlu.GetNumericValue(m_pluDataRow, (int)PluItems.NUTRITION_INFO);
				}
				// Selects the combo choice that matches nNutrFlag.
				SlpFieldList.RefreshComboBoxFromField(m_fieldNutrFlag, nNutrFlag, comboNutrFlag);
			}

			textServePerPack.Text = m_tableNutr.GetStringValue(m_dataRow, (int)NutritionItems.SERVES_PER_PACK);
			textServeSize.Text    = m_tableNutr.GetStringValue(m_dataRow, (int)NutritionItems.SERVE_SIZE);

			textServeEnergy.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CALORIES );
			text100gEnergy.Text    = m_tableNutr.GetPer100Value( m_dataRow, NutritionItems.CALORIES );

			textServeProtein.Text   = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.PROTEIN );
			// The unit index selects "mg" at 0 or "g" at 1.
			comboServeProtein.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.PROTEIN );
			text100gProtein.Text      = m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.PROTEIN );
			combo100gProtein.SelectedIndex     = m_tableNutr.GetPer100UnitIdx(m_dataRow, NutritionItems.PROTEIN );

			textServeFatTot.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.FAT_TOTAL );
			comboServeFatTot.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.FAT_TOTAL );
			text100gFatTot.Text   = m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.FAT_TOTAL );
			combo100gFatTot.SelectedIndex  = m_tableNutr.GetPer100UnitIdx(m_dataRow, NutritionItems.FAT_TOTAL );

			textServeFatSat.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.FAT_SAT );
			comboServeFatSat.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.FAT_SAT );
			text100gFatSat.Text   = m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.FAT_SAT );
			combo100gFatSat.SelectedIndex  = m_tableNutr.GetPer100UnitIdx(m_dataRow, NutritionItems.FAT_SAT );

			textServeSugar.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.SUGARS );
			comboServeSugar.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.SUGARS );
			text100gSugar.Text   = m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.SUGARS );
			combo100gSugar.SelectedIndex  = m_tableNutr.GetPer100UnitIdx(m_dataRow, NutritionItems.SUGARS );

			textServeCarbo.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL );
			comboServeCarbo.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL );
			text100gCarbo.Text   = m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL );
			combo100gCarbo.SelectedIndex  = m_tableNutr.GetPer100UnitIdx(m_dataRow, NutritionItems.CARBOHYDRATE_TOTAL );

			textServeNa.Text = m_tableNutr.GetPerServeValue( m_dataRow, NutritionItems.SODIUM );
			comboServeNa.SelectedIndex = m_tableNutr.GetPerServeUnitIdx( m_dataRow, NutritionItems.SODIUM );
			text100gNa.Text   = m_tableNutr.GetPer100Value( m_dataRow, NutritionItems.SODIUM );
			combo100gNa.SelectedIndex  = m_tableNutr.GetPer100UnitIdx( m_dataRow, NutritionItems.SODIUM );

			// Extra row name and amounts, read from DESC_EXTRA_3 and EXTRA_3.
			textExtra1.Text = m_tableNutr.GetStringValue(m_dataRow, (int)NutritionItems.DESC_EXTRA_3);
			textServeExtra1.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.EXTRA_3);
			comboServeExtra1.SelectedIndex = m_tableNutr.GetPerServeUnitIdx( m_dataRow, NutritionItems.EXTRA_3 );
			text100gExtra1.Text   = m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.EXTRA_3 );
			combo100gExtra1.SelectedIndex = m_tableNutr.GetPer100UnitIdx( m_dataRow, NutritionItems.EXTRA_3 );
		}

		/// <summary>
		/// Nothing moves if the user cancels the save prompt. If the user picks No, the edits are
		/// dropped on the move.
		/// </summary>
		void DoPrev()
		{
			if(SaveIfModified() == false)
				return;

			// At the first entry, any save still happens but the index stays where it is.
			if(m_nCurrentIdx > 0) {
				m_nCurrentIdx--;
				PluSummary pluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
				// The PLU number is updated before any data is read for the new index.
				m_nCurrentPluNo = pluSummary.m_nPluNo;

				// Order matters: RefreshDataRow sets m_dataRow and m_bIsNewData, RefreshDisplay
				// reads the row, and RefreshSaveBtEnable reads m_bIsNewData and overrides the Save
				// state that RefreshEnable set.
				RefreshDataRow();
				RefreshDisplay();
				RefreshEnable();
				RefreshSaveBtEnable();
			}
		}

		/// <summary>
		/// Works like DoPrev but moves one entry forward after the save prompt.
		/// </summary>
		void DoNext()
		{
			if(SaveIfModified() == false)
				return;

			// At the last entry, any save still happens but the index stays where it is.
			if(m_nCurrentIdx < m_aPluSummary.Count - 1) {
				m_nCurrentIdx++;
				PluSummary pluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
				m_nCurrentPluNo = pluSummary.m_nPluNo;

				// Same order as in DoPrev, for the same reasons.
				RefreshDataRow();
				RefreshDisplay();
				RefreshEnable();
				RefreshSaveBtEnable();
			}
		}

		/// <summary>
		/// Cancel at the save prompt keeps the dialog open.
		/// </summary>
		void DoClose()
		{
			if(SaveIfModified() == false)
				return;

			// Reached after a Yes with a completed save, after a No, or when nothing needs saving.
			Close();
		}

		/// <summary>
		/// Expects m_aPluSummary and m_nCurrentPluNo to be set before the dialog is shown. An empty
		/// list closes the dialog at once.
		/// </summary>
		void EditNutritionNZ_Load(object sender, System.EventArgs e)
		{
			// An empty list closes the dialog before any index, field or table is used.
			if(m_aPluSummary.Count == 0) {
				Close();
				return;
			}

			// Looks up the flag field in setup by its PLU item number.
			m_fieldNutrFlag = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)PluItems.NUTRITION_INFO);
			if(m_fieldNutrFlag != null) {
				// Fills the combo with the field's choices, starting at value 0, before
				// RefreshDisplay selects the product's real flag.
				SlpFieldList.InitComboBoxFromField(m_fieldNutrFlag, 0, comboNutrFlag);
			}

			// Records the starting product so that saving it later can refresh m_nOrigPluNutrFlag.
			m_nOrigPluNo = m_nCurrentPluNo;

			PluSummaryComparer pluSummaryCompare = new PluSummaryComparer();
			// BinarySearch needs m_aPluSummary sorted in the order PluSummaryComparer uses. If the
			// PLU is not found, the result is negative and the dialog falls back to the first
			// entry.
			m_nCurrentIdx = m_aPluSummary.BinarySearch(m_nCurrentPluNo, pluSummaryCompare);
			// When the PLU is not found, BinarySearch returns the complement of the insertion
			// point, such as -1 or -3, so any negative value falls back to the first entry.
			if(m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count) {
				m_nCurrentIdx = 0;
				// The PLU number is replaced too, so the dialog edits the first entry instead of
				// the requested one.
				m_nCurrentPluNo = ((PluSummary)m_aPluSummary[0]).m_nPluNo;
			}

			// Button state here depends only on the index and the list, not on the loaded row.
			RefreshEnable();

			// Loads the row first, then the display that reads it.
			RefreshDataRow();
			RefreshDisplay();

			// Called after RefreshEnable; it sets Save from add/update support and still refuses a
			// host PLU.
			RefreshSaveBtEnable();
			// Appends the database name to the window title.
			this.Text += " - " + m_SlpClient.GetDBName;
		}

		/// <summary>
		/// A new record needs add support and an existing one needs update support.
		/// </summary>
		void RefreshSaveBtEnable()
		{
			// m_bIsNewData comes from the last RefreshDataRow call that got past its lookup.
			if( m_bIsNewData == true ) {
				if( m_SlpClient.IsDataAddSupported( SlpDataTableId.NUTRITION ) == true ) {
					buttonSave.Enabled = true;
				}else {
					buttonSave.Enabled = false;
				}
			}else {
				if( m_SlpClient.IsDataUpdateSupported( SlpDataTableId.NUTRITION ) == true ) {
					buttonSave.Enabled = true;
				}else {
					buttonSave.Enabled = false;
				}
			}
			// A host PLU cannot be saved from here when updates are supported.
			if( m_SlpClient.IsDataUpdateSupported( SlpDataTableId.NUTRITION ) &&
				SlpUtils.IsHostPlu(((PluSummary)m_aPluSummary[m_nCurrentIdx]).m_nControlFlag) ) {
				buttonSave.Enabled = false;
			}
		}

		/// <summary>
		/// Copies another product's nutrition values into the current product's unsaved row.
		/// Nothing is written until Save.
		/// </summary>
		private void buttonCopyFrom_Click(object sender, System.EventArgs e)
		{
			int	nPluNoCopyFrom;
			
			// Opens a picker over the PLU table, starting at the current product; a cancel or
			// error returns without a message.
			SlpErrCode nErrCode = ClientUtils.SelectRecNoFromTable( m_SlpClient, SlpDataTableId.PLU, (int)m_nCurrentPluNo, out nPluNoCopyFrom );
			if(nErrCode != SlpErrCode.ERR_OK)
				return;
			// Choosing the current product itself does nothing.
			if(nPluNoCopyFrom == m_nCurrentPluNo)
				return;

			DataTable	dataTableCopyFrom;

			// Reads the source product's nutrition record.
			nErrCode = m_tableNutr.Get(nPluNoCopyFrom, out dataTableCopyFrom);
			if(nErrCode != SlpErrCode.ERR_OK) {
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}

			// Asks before overwriting, and only the first source row is used.
			if(dataTableCopyFrom.Rows.Count > 0) {

				DialogResult dResult = MessageBox.Show( ResourceManage.GetString("MsgAskOverwritePlu"),
					SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel );

				if(dResult == DialogResult.OK) {
					// Rewrites the PLU key on the fetched source row so that CopyRowValues carries
					// the current product's number into m_dataRow, not the source's. The source
					// table is not updated here.
					m_tableNutr.SetValue(dataTableCopyFrom.Rows[0], (int)NutritionItems.PLU, (decimal)m_nCurrentPluNo);
					m_tableNutr.CopyRowValues( m_dataRow, dataTableCopyFrom.Rows[0] );
					// The flag combo is not changed by the copy.
					RefreshDisplay();
					// Set after RefreshDisplay because the copied values must count as an unsaved
					// change even if they match the previous ones.
					m_bIsModified = true;
				}
			}else {
				// The source product has no nutrition record, so m_dataRow is left unchanged.
				MessageBox.Show( ResourceManage.GetString("MsgNoNutritionInDb"), SlpApp.theApp.sSoftName );
			}
		}

		/// <summary>
		/// Saves straight away without the confirm prompt and without checking m_bIsModified, so an
		/// unchanged record is still logged and resent to the scales.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Copies the controls into m_dataRow first, so SaveChanges writes what is on screen.
			GetEnteredValues();
			// m_bIsNewData and the Save button are not recomputed here; they change on the next
			// navigation.
			SaveChanges();
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			// Same path as any move: the prompt, then reload and refresh.
			DoPrev();
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			DoNext();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Goes through DoClose, so the save prompt runs before the form closes.
			DoClose();
		}

	} // public class EditNutritionNZ : FormEx
} // namespace Teltavik.Slp.SlpClientTools

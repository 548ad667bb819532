/*
 * Shows a dialog for viewing and editing the nutrition record of one PLU at a time, stepping
 * through a caller-supplied list of PLU summaries. On Load, a binary search picks the starting
 * entry, and the country setting decides whether each content item uses its numeric box or its
 * free-text box. Load then calls RefreshDataRow to fill m_dataRow from the database or from
 * defaults, RefreshDisplay to copy that row into the controls, and RefreshSaveBtEnable to apply
 * the add or update permission. Edits flow back through GetEnteredValues into m_dataRow and set
 * m_bIsModified. SaveChanges reads the database row again, copies m_dataRow onto it, updates the
 * table and sends the data to the scale. Prev, Next and Close all go through SaveIfModified, which
 * prompts before the record changes. Copy From overwrites m_dataRow with another PLU's values.
 */
namespace Teltavik.Slp.SlpClientTools
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Teltavik.Slp.SlpApp;
	using Teltavik.Slp.AppLogic;
	using Teltavik.Slp.UI;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.Setup;
	using Teltavik.Slp.ScaleDb;
	using System.Data;
	using Teltavik.Slp.Resource;

	/// <summary>
	/// This form can be used to view or edit nutrition for USA.
	/// </summary>
	public class EditNutritionUsa : FormEx
	{
		#region public
		#region Constructor
		/// <summary>
		/// The caller must set the public fields (m_SlpClient, m_tableNutr, m_aPluSummary,
		/// m_nCurrentPluNo) after construction and before the form loads, because Load reads all of
		/// them.
		/// </summary>
		public EditNutritionUsa()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must come after InitializeComponent, because Controls is empty until the
			// designer code has added the controls.
			ResourceManage.ChangeControlText(Controls);
		}
		#endregion

		/// <summary>
		/// Used for event logging calls, sending to the scale, the add and update permission
		/// checks, the PLU selection dialog and the database name in the title, so it must not be
		/// null when Load runs.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Every read and write of nutrition data goes through this table object: Get by PLU
		/// number, CopyRowValues, SetValue, the per-serve and per-100 getters and setters, and
		/// Update.
		/// </summary>
		public NutritionTable m_tableNutr;
		/// <summary>
		/// Parameter
		/// </summary>
		public long m_nCurrentPluNo;
		/// <summary>
		/// Parameter
		/// </summary>
		public int m_nCurrentIdx;
		/// <summary>
		/// Parameter
		/// </summary>
		public DataRow m_dataRow;
		/// <summary>
		/// Parameter(ArrayList of PluSummary)
		/// </summary>
		public ArrayList m_aPluSummary;
		/// <summary>
		/// Return value
		/// </summary>
		public bool m_bPluSaved = false;

		/// <summary>
		/// Default is true
		/// </summary>
		public bool m_bAllowNew = true;

		/// <summary>
		/// Only valid for internal records
		/// </summary>
		public bool m_bIsOtherModified = false;
		#endregion

		#region protected
		/// <summary>
		/// Disposes the designer component container only on an explicit dispose; the base class
		/// handles the controls themselves.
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
		#endregion

		#region private
		// Whether this nutrition data has added newly
		// This field is used only for NEW nutrition 
		private bool m_bIsNewData;
		/// <summary>
		/// Set by GetEnteredValues (directly and through ref arguments) and by Copy From. It is
		/// cleared by RefreshDataRow, by a SaveChanges that runs to the end, and by SaveIfModified
		/// after a No answer. SaveIfModified reads it after SaveChanges to tell whether the save
		/// went through.
		/// </summary>
		private bool m_bIsModified = false;
		// The country is USA or not
		private bool m_bIsUsa = true;
		private ButtonEx buttonSave;
		private ButtonEx buttonPrev;
		private ButtonEx buttonNext;
		private ButtonEx buttonClose;
		private LabelEx label1;
		private ButtonEx buttonCopyFrom;
		private LabelTitleEx labelPluNo;
		private LabelTitleEx label3;
		private LabelTitleEx labelProdDesc;
		private LabelTitleEx label4;
		private LabelEx label2;
		private LabelTitleEx label8;
		private LabelTitleEx label12;
		/// <summary>
		/// Free-text version of the fat content. It sits at the same location as numTextContFat,
		/// and Load makes exactly one of the two visible from m_bIsUsa.
		/// </summary>
		private System.Windows.Forms.TextBox textContFat;
		/// <summary>
		/// The unit combos are disabled in the designer and hold "mg" at index 0 and "g" at index
		/// 1, so the index shown comes only from the stored record.
		/// </summary>
		private ComboBoxEx comboUnitFat;
		private LabelTitleEx label7;
		private LabelTitleEx label13;
		private LabelTitleEx label14;
		private LabelTitleEx label15;
		private LabelTitleEx label16;
		private LabelTitleEx label18;
		private LabelTitleEx label19;
		private LabelTitleEx label20;
		private LabelTitleEx label21;
		private System.Windows.Forms.TextBox textContCarbo;
		private ComboBoxEx comboUnitCarbo;
		private System.Windows.Forms.TextBox textContSatFat;
		private ComboBoxEx comboUnitSatFat;
		private LabelTitleEx label5;
		private System.Windows.Forms.TextBox textContFiber;
		private ComboBoxEx comboUnitFiber;
		private LabelTitleEx label6;
		private System.Windows.Forms.TextBox textContSugar;
		private ComboBoxEx comboUnitSugar;
		private LabelTitleEx label22;
		private System.Windows.Forms.TextBox textContProtein;
		private ComboBoxEx comboUnitProtein;
		private LabelTitleEx label23;
		private System.Windows.Forms.TextBox textContCholest;
		private ComboBoxEx comboUnitCholest;
		private System.Windows.Forms.TextBox textContNa;
		private ComboBoxEx comboUnitNa;
		private LabelTitleEx label24;
		private LabelTitleEx label25;
		private LabelTitleEx label26;
		private LabelTitleEx label27;
		private LabelTitleEx label28;
		/// <summary>
		/// Bound to numeric field 5 of the nutrition row; calories from fat uses field 6.
		/// </summary>
		private NumTextBoxCtrl numTextCalories;
		private NumTextBoxCtrl numTextCaloriesFromFat;
		/// <summary>
		/// Text-mode servings per container, paired with numTextServePerPack at the same location;
		/// both map to field 2.
		/// </summary>
		private System.Windows.Forms.TextBox textServePerPack;
		private System.Windows.Forms.TextBox textServeSize;
		private NumTextBoxCtrl textPerFat;
		private NumTextBoxCtrl textPerSatFat;
		private NumTextBoxCtrl textPerCholest;
		private NumTextBoxCtrl textPerNa;
		private NumTextBoxCtrl textPerCarbo;
		private NumTextBoxCtrl textPerFiber;
		private NumTextBoxCtrl textPerProtein;
		private NumTextBoxCtrl textPerVitA;
		private NumTextBoxCtrl textPerVitC;
		private NumTextBoxCtrl textPerCa;
		private NumTextBoxCtrl textPerIron;
		private System.Windows.Forms.TextBox textContTransFat;
		private ComboBoxEx comboUnitTransFat;
		private LabelTitleEx label11;
		private NumTextBoxCtrl textPerSugar;
		/// <summary>
		/// Second serving size, stored in field 7. It is hidden in the designer and is shown, read
		/// and written only when the country version is Taiwan.
		/// </summary>
		private System.Windows.Forms.TextBox textServeSize2;
		private LabelTitleEx labelServeSize;
		private LabelTitleEx labelServePerPack;
		private LabelTitleEx labelServeSize2;
		private LabelTitleEx labelServeSize1;
		/// <summary>
		/// Numeric servings per container. Its 9999 maximum allows more digits than the text box,
		/// whose MaxLength is 4 characters.
		/// </summary>
		private NumTextBoxCtrl numTextServePerPack;
		private NumTextBoxCtrl numTextContFat;
		private NumTextBoxCtrl numTextContSatFat;
		private NumTextBoxCtrl numTextContTransFat;
		private NumTextBoxCtrl numTextContCholest;
		private NumTextBoxCtrl numTextContNa;
		private NumTextBoxCtrl numTextContCarbo;
		private NumTextBoxCtrl numTextContFiber;
		private NumTextBoxCtrl numTextContProtein;
		private NumTextBoxCtrl numTextContSugar;
		private LabelTitleEx labelTitleEx1;
		private NumTextBoxCtrl numTextContSugarAlcohol;
		private System.Windows.Forms.TextBox textContSugarAlcohol;
		private ComboBoxEx comboUnitSugarAlcohol;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNutritionUsa));
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.buttonCopyFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.labelPluNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelProdDesc = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.labelServeSize = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textServeSize = new System.Windows.Forms.TextBox();
			this.textServePerPack = new System.Windows.Forms.TextBox();
			this.labelServePerPack = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerSatFat = new NumTextBoxCtrl();
			this.textContSatFat = new System.Windows.Forms.TextBox();
			this.comboUnitSatFat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerFat = new NumTextBoxCtrl();
			this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContFat = new System.Windows.Forms.TextBox();
			this.comboUnitFat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextCalories = new NumTextBoxCtrl();
			this.label15 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextCaloriesFromFat = new NumTextBoxCtrl();
			this.label16 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label18 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label19 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label20 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerCarbo = new NumTextBoxCtrl();
			this.label21 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCarbo = new System.Windows.Forms.TextBox();
			this.comboUnitCarbo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.textPerFiber = new NumTextBoxCtrl();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContFiber = new System.Windows.Forms.TextBox();
			this.comboUnitFiber = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContSugar = new System.Windows.Forms.TextBox();
			this.comboUnitSugar = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.textPerProtein = new NumTextBoxCtrl();
			this.label22 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContProtein = new System.Windows.Forms.TextBox();
			this.comboUnitProtein = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.textPerCholest = new NumTextBoxCtrl();
			this.label23 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCholest = new System.Windows.Forms.TextBox();
			this.comboUnitCholest = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.textPerNa = new NumTextBoxCtrl();
			this.textContNa = new System.Windows.Forms.TextBox();
			this.comboUnitNa = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label24 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerVitA = new NumTextBoxCtrl();
			this.label25 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerVitC = new NumTextBoxCtrl();
			this.label26 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerCa = new NumTextBoxCtrl();
			this.label27 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerIron = new NumTextBoxCtrl();
			this.label28 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTransFat = new System.Windows.Forms.TextBox();
			this.comboUnitTransFat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerSugar = new NumTextBoxCtrl();
			this.textServeSize2 = new System.Windows.Forms.TextBox();
			this.labelServeSize2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelServeSize1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextServePerPack = new NumTextBoxCtrl();
			this.numTextContFat = new NumTextBoxCtrl();
			this.numTextContSatFat = new NumTextBoxCtrl();
			this.numTextContTransFat = new NumTextBoxCtrl();
			this.numTextContCholest = new NumTextBoxCtrl();
			this.numTextContNa = new NumTextBoxCtrl();
			this.numTextContCarbo = new NumTextBoxCtrl();
			this.numTextContFiber = new NumTextBoxCtrl();
			this.numTextContProtein = new NumTextBoxCtrl();
			this.numTextContSugar = new NumTextBoxCtrl();
			this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextContSugarAlcohol = new NumTextBoxCtrl();
			this.textContSugarAlcohol = new System.Windows.Forms.TextBox();
			this.comboUnitSugarAlcohol = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(8, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 38;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.BackImage = null;
			this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Prev;
			this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
			this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPrev.Location = new System.Drawing.Point(76, 5);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(62, 30);
			this.buttonPrev.TabIndex = 39;
			this.buttonPrev.Text = "&Prev.";
			this.buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonPrev.UseVisualStyleBackColor = false;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.BackImage = null;
			this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Next;
			this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(144, 5);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(62, 30);
			this.buttonNext.TabIndex = 40;
			this.buttonNext.Text = "&Next";
			this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(537, 5);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 42;
			this.buttonClose.Text = "&Close";
			this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.RoyalBlue;
			this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.All;
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label1.ImageSize = new System.Drawing.Size(0, 0);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label1.Location = new System.Drawing.Point(8, 39);
			this.label1.Name = "label1";
			this.label1.NormalMessage = null;
			this.label1.Size = new System.Drawing.Size(591, 20);
			this.label1.TabIndex = 12;
			this.label1.Text = "Product";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCopyFrom
			// 
			this.buttonCopyFrom.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCopyFrom.BackImage = null;
			this.buttonCopyFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CopyFrom;
			this.buttonCopyFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCopyFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyFrom.Image")));
			this.buttonCopyFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCopyFrom.Location = new System.Drawing.Point(212, 5);
			this.buttonCopyFrom.Name = "buttonCopyFrom";
			this.buttonCopyFrom.Size = new System.Drawing.Size(62, 30);
			this.buttonCopyFrom.TabIndex = 41;
			this.buttonCopyFrom.Text = "Copy &From...";
			this.buttonCopyFrom.UseVisualStyleBackColor = false;
			this.buttonCopyFrom.Click += new System.EventHandler(this.buttonCopyFrom_Click);
			// 
			// labelPluNo
			// 
			this.labelPluNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPluNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPluNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPluNo.Location = new System.Drawing.Point(111, 68);
			this.labelPluNo.Name = "labelPluNo";
			this.labelPluNo.Size = new System.Drawing.Size(72, 20);
			this.labelPluNo.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(7, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(93, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "PLU No.";
			// 
			// labelProdDesc
			// 
			this.labelProdDesc.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelProdDesc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelProdDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelProdDesc.Location = new System.Drawing.Point(111, 96);
			this.labelProdDesc.Name = "labelProdDesc";
			this.labelProdDesc.Size = new System.Drawing.Size(455, 19);
			this.labelProdDesc.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(7, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(98, 19);
			this.label4.TabIndex = 0;
			this.label4.Text = "Description";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.RoyalBlue;
			this.label2.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label2.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.All;
			this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label2.ImageSize = new System.Drawing.Size(0, 0);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label2.Location = new System.Drawing.Point(8, 119);
			this.label2.Name = "label2";
			this.label2.NormalMessage = null;
			this.label2.Size = new System.Drawing.Size(591, 20);
			this.label2.TabIndex = 15;
			this.label2.Text = "Nutrition Facts";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelServeSize
			// 
			this.labelServeSize.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServeSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServeSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServeSize.Location = new System.Drawing.Point(7, 150);
			this.labelServeSize.Name = "labelServeSize";
			this.labelServeSize.Size = new System.Drawing.Size(129, 18);
			this.labelServeSize.TabIndex = 9;
			this.labelServeSize.Text = "Serving Size";
			// 
			// textServeSize
			// 
			this.textServeSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeSize.Location = new System.Drawing.Point(145, 144);
			this.textServeSize.MaxLength = 10;
			this.textServeSize.Name = "textServeSize";
			this.textServeSize.Size = new System.Drawing.Size(265, 21);
			this.textServeSize.TabIndex = 0;
			// 
			// textServePerPack
			// 
			this.textServePerPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServePerPack.Location = new System.Drawing.Point(145, 192);
			this.textServePerPack.MaxLength = 4;
			this.textServePerPack.Name = "textServePerPack";
			this.textServePerPack.Size = new System.Drawing.Size(75, 21);
			this.textServePerPack.TabIndex = 2;
			// 
			// labelServePerPack
			// 
			this.labelServePerPack.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServePerPack.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServePerPack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServePerPack.Location = new System.Drawing.Point(7, 194);
			this.labelServePerPack.Name = "labelServePerPack";
			this.labelServePerPack.Size = new System.Drawing.Size(132, 40);
			this.labelServePerPack.TabIndex = 9;
			this.labelServePerPack.Text = "Servings/Container";
			// 
			// textPerSatFat
			// 
			this.textPerSatFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerSatFat.Location = new System.Drawing.Point(273, 261);
			this.textPerSatFat.MaximumValue = 999;
			this.textPerSatFat.Name = "textPerSatFat";
			this.textPerSatFat.Size = new System.Drawing.Size(27, 22);
			this.textPerSatFat.TabIndex = 11;
			// 
			// textContSatFat
			// 
			this.textContSatFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSatFat.Location = new System.Drawing.Point(144, 261);
			this.textContSatFat.MaxLength = 4;
			this.textContSatFat.Name = "textContSatFat";
			this.textContSatFat.Size = new System.Drawing.Size(68, 21);
			this.textContSatFat.TabIndex = 9;
			// 
			// comboUnitSatFat
			// 
			this.comboUnitSatFat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitSatFat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitSatFat.Enabled = false;
			this.comboUnitSatFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitSatFat.ItemHeight = 15;
			this.comboUnitSatFat.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitSatFat.Location = new System.Drawing.Point(219, 261);
			this.comboUnitSatFat.Name = "comboUnitSatFat";
			this.comboUnitSatFat.Size = new System.Drawing.Size(51, 21);
			this.comboUnitSatFat.TabIndex = 10;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(7, 261);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(132, 19);
			this.label8.TabIndex = 7;
			this.label8.Text = "Saturated Fat";
			// 
			// textPerFat
			// 
			this.textPerFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFat.Location = new System.Drawing.Point(273, 234);
			this.textPerFat.MaximumValue = 999;
			this.textPerFat.Name = "textPerFat";
			this.textPerFat.Size = new System.Drawing.Size(27, 22);
			this.textPerFat.TabIndex = 8;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(7, 233);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(132, 18);
			this.label12.TabIndex = 8;
			this.label12.Text = "Fat, Total";
			// 
			// textContFat
			// 
			this.textContFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFat.Location = new System.Drawing.Point(144, 234);
			this.textContFat.MaxLength = 4;
			this.textContFat.Name = "textContFat";
			this.textContFat.Size = new System.Drawing.Size(68, 21);
			this.textContFat.TabIndex = 6;
			// 
			// comboUnitFat
			// 
			this.comboUnitFat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitFat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitFat.Enabled = false;
			this.comboUnitFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitFat.ItemHeight = 15;
			this.comboUnitFat.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitFat.Location = new System.Drawing.Point(219, 234);
			this.comboUnitFat.Name = "comboUnitFat";
			this.comboUnitFat.Size = new System.Drawing.Size(51, 21);
			this.comboUnitFat.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(144, 216);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(71, 18);
			this.label7.TabIndex = 20;
			this.label7.Text = "Content";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label13.Location = new System.Drawing.Point(219, 216);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(66, 18);
			this.label13.TabIndex = 21;
			this.label13.Text = "Units";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label14.Location = new System.Drawing.Point(285, 216);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(20, 18);
			this.label14.TabIndex = 22;
			this.label14.Text = "%";
			// 
			// numTextCalories
			// 
			this.numTextCalories.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextCalories.Location = new System.Drawing.Point(517, 149);
			this.numTextCalories.MaximumValue = 9999;
			this.numTextCalories.Name = "numTextCalories";
			this.numTextCalories.Size = new System.Drawing.Size(75, 22);
			this.numTextCalories.TabIndex = 4;
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label15.Location = new System.Drawing.Point(424, 149);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(90, 18);
			this.label15.TabIndex = 7;
			this.label15.Text = "Calories";
			// 
			// numTextCaloriesFromFat
			// 
			this.numTextCaloriesFromFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextCaloriesFromFat.Location = new System.Drawing.Point(517, 173);
			this.numTextCaloriesFromFat.MaximumValue = 9999;
			this.numTextCaloriesFromFat.Name = "numTextCaloriesFromFat";
			this.numTextCaloriesFromFat.Size = new System.Drawing.Size(75, 22);
			this.numTextCaloriesFromFat.TabIndex = 5;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label16.Location = new System.Drawing.Point(424, 173);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(92, 29);
			this.label16.TabIndex = 7;
			this.label16.Text = "Calories from Fat";
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label18.Location = new System.Drawing.Point(571, 216);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(20, 18);
			this.label18.TabIndex = 27;
			this.label18.Text = "%";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(507, 216);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(66, 18);
			this.label19.TabIndex = 26;
			this.label19.Text = "Units";
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label20.Location = new System.Drawing.Point(431, 216);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(71, 18);
			this.label20.TabIndex = 25;
			this.label20.Text = "Content";
			// 
			// textPerCarbo
			// 
			this.textPerCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCarbo.Location = new System.Drawing.Point(564, 234);
			this.textPerCarbo.MaximumValue = 999;
			this.textPerCarbo.Name = "textPerCarbo";
			this.textPerCarbo.Size = new System.Drawing.Size(27, 22);
			this.textPerCarbo.TabIndex = 22;
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label21.Location = new System.Drawing.Point(320, 233);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(105, 18);
			this.label21.TabIndex = 8;
			this.label21.Text = "Carbohydrate";
			// 
			// textContCarbo
			// 
			this.textContCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCarbo.Location = new System.Drawing.Point(430, 234);
			this.textContCarbo.MaxLength = 4;
			this.textContCarbo.Name = "textContCarbo";
			this.textContCarbo.Size = new System.Drawing.Size(68, 21);
			this.textContCarbo.TabIndex = 20;
			// 
			// comboUnitCarbo
			// 
			this.comboUnitCarbo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitCarbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitCarbo.Enabled = false;
			this.comboUnitCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitCarbo.ItemHeight = 15;
			this.comboUnitCarbo.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitCarbo.Location = new System.Drawing.Point(503, 234);
			this.comboUnitCarbo.Name = "comboUnitCarbo";
			this.comboUnitCarbo.Size = new System.Drawing.Size(52, 21);
			this.comboUnitCarbo.TabIndex = 21;
			// 
			// textPerFiber
			// 
			this.textPerFiber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFiber.Location = new System.Drawing.Point(564, 260);
			this.textPerFiber.MaximumValue = 999;
			this.textPerFiber.Name = "textPerFiber";
			this.textPerFiber.Size = new System.Drawing.Size(27, 22);
			this.textPerFiber.TabIndex = 25;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(320, 261);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(105, 19);
			this.label5.TabIndex = 8;
			this.label5.Text = "Dietary Fiber";
			// 
			// textContFiber
			// 
			this.textContFiber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFiber.Location = new System.Drawing.Point(430, 260);
			this.textContFiber.MaxLength = 4;
			this.textContFiber.Name = "textContFiber";
			this.textContFiber.Size = new System.Drawing.Size(68, 21);
			this.textContFiber.TabIndex = 23;
			// 
			// comboUnitFiber
			// 
			this.comboUnitFiber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitFiber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitFiber.Enabled = false;
			this.comboUnitFiber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitFiber.ItemHeight = 15;
			this.comboUnitFiber.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitFiber.Location = new System.Drawing.Point(503, 260);
			this.comboUnitFiber.Name = "comboUnitFiber";
			this.comboUnitFiber.Size = new System.Drawing.Size(52, 21);
			this.comboUnitFiber.TabIndex = 24;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(320, 315);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(105, 18);
			this.label6.TabIndex = 8;
			this.label6.Text = "Sugars";
			// 
			// textContSugar
			// 
			this.textContSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSugar.Location = new System.Drawing.Point(430, 315);
			this.textContSugar.MaxLength = 4;
			this.textContSugar.Name = "textContSugar";
			this.textContSugar.Size = new System.Drawing.Size(68, 21);
			this.textContSugar.TabIndex = 29;
			// 
			// comboUnitSugar
			// 
			this.comboUnitSugar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitSugar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitSugar.Enabled = false;
			this.comboUnitSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitSugar.ItemHeight = 15;
			this.comboUnitSugar.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitSugar.Location = new System.Drawing.Point(503, 315);
			this.comboUnitSugar.Name = "comboUnitSugar";
			this.comboUnitSugar.Size = new System.Drawing.Size(52, 21);
			this.comboUnitSugar.TabIndex = 30;
			// 
			// textPerProtein
			// 
			this.textPerProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerProtein.Location = new System.Drawing.Point(564, 288);
			this.textPerProtein.MaximumValue = 999;
			this.textPerProtein.Name = "textPerProtein";
			this.textPerProtein.Size = new System.Drawing.Size(27, 22);
			this.textPerProtein.TabIndex = 28;
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label22.Location = new System.Drawing.Point(320, 288);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(105, 19);
			this.label22.TabIndex = 8;
			this.label22.Text = "Protein";
			// 
			// textContProtein
			// 
			this.textContProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContProtein.Location = new System.Drawing.Point(430, 288);
			this.textContProtein.MaxLength = 4;
			this.textContProtein.Name = "textContProtein";
			this.textContProtein.Size = new System.Drawing.Size(68, 21);
			this.textContProtein.TabIndex = 26;
			// 
			// comboUnitProtein
			// 
			this.comboUnitProtein.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitProtein.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitProtein.Enabled = false;
			this.comboUnitProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitProtein.ItemHeight = 15;
			this.comboUnitProtein.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitProtein.Location = new System.Drawing.Point(503, 288);
			this.comboUnitProtein.Name = "comboUnitProtein";
			this.comboUnitProtein.Size = new System.Drawing.Size(52, 21);
			this.comboUnitProtein.TabIndex = 27;
			// 
			// textPerCholest
			// 
			this.textPerCholest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCholest.Location = new System.Drawing.Point(273, 315);
			this.textPerCholest.MaximumValue = 999;
			this.textPerCholest.Name = "textPerCholest";
			this.textPerCholest.Size = new System.Drawing.Size(27, 22);
			this.textPerCholest.TabIndex = 16;
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label23.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label23.Location = new System.Drawing.Point(7, 315);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(132, 18);
			this.label23.TabIndex = 8;
			this.label23.Text = "Cholesterol";
			// 
			// textContCholest
			// 
			this.textContCholest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCholest.Location = new System.Drawing.Point(144, 315);
			this.textContCholest.MaxLength = 4;
			this.textContCholest.Name = "textContCholest";
			this.textContCholest.Size = new System.Drawing.Size(68, 21);
			this.textContCholest.TabIndex = 14;
			// 
			// comboUnitCholest
			// 
			this.comboUnitCholest.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitCholest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitCholest.Enabled = false;
			this.comboUnitCholest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitCholest.ItemHeight = 15;
			this.comboUnitCholest.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitCholest.Location = new System.Drawing.Point(219, 315);
			this.comboUnitCholest.Name = "comboUnitCholest";
			this.comboUnitCholest.Size = new System.Drawing.Size(51, 21);
			this.comboUnitCholest.TabIndex = 15;
			// 
			// textPerNa
			// 
			this.textPerNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerNa.Location = new System.Drawing.Point(273, 342);
			this.textPerNa.MaximumValue = 999;
			this.textPerNa.Name = "textPerNa";
			this.textPerNa.Size = new System.Drawing.Size(27, 22);
			this.textPerNa.TabIndex = 19;
			// 
			// textContNa
			// 
			this.textContNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContNa.Location = new System.Drawing.Point(144, 342);
			this.textContNa.MaxLength = 4;
			this.textContNa.Name = "textContNa";
			this.textContNa.Size = new System.Drawing.Size(68, 21);
			this.textContNa.TabIndex = 17;
			// 
			// comboUnitNa
			// 
			this.comboUnitNa.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitNa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitNa.Enabled = false;
			this.comboUnitNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitNa.ItemHeight = 15;
			this.comboUnitNa.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitNa.Location = new System.Drawing.Point(219, 342);
			this.comboUnitNa.Name = "comboUnitNa";
			this.comboUnitNa.Size = new System.Drawing.Size(51, 21);
			this.comboUnitNa.TabIndex = 18;
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label24.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label24.Location = new System.Drawing.Point(7, 342);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(129, 18);
			this.label24.TabIndex = 7;
			this.label24.Text = "Sodium";
			// 
			// textPerVitA
			// 
			this.textPerVitA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerVitA.Location = new System.Drawing.Point(104, 375);
			this.textPerVitA.MaximumValue = 999;
			this.textPerVitA.Name = "textPerVitA";
			this.textPerVitA.Size = new System.Drawing.Size(40, 22);
			this.textPerVitA.TabIndex = 34;
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label25.Location = new System.Drawing.Point(7, 377);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(92, 19);
			this.label25.TabIndex = 7;
			this.label25.Text = "Vitamin A %";
			// 
			// textPerVitC
			// 
			this.textPerVitC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerVitC.Location = new System.Drawing.Point(260, 375);
			this.textPerVitC.MaximumValue = 999;
			this.textPerVitC.Name = "textPerVitC";
			this.textPerVitC.Size = new System.Drawing.Size(40, 22);
			this.textPerVitC.TabIndex = 35;
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label26.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label26.Location = new System.Drawing.Point(165, 377);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(92, 19);
			this.label26.TabIndex = 7;
			this.label26.Text = "Vitamin C %";
			// 
			// textPerCa
			// 
			this.textPerCa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCa.Location = new System.Drawing.Point(394, 375);
			this.textPerCa.MaximumValue = 999;
			this.textPerCa.Name = "textPerCa";
			this.textPerCa.Size = new System.Drawing.Size(40, 22);
			this.textPerCa.TabIndex = 36;
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label27.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label27.Location = new System.Drawing.Point(314, 377);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(74, 19);
			this.label27.TabIndex = 7;
			this.label27.Text = "Calcium %";
			// 
			// textPerIron
			// 
			this.textPerIron.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerIron.Location = new System.Drawing.Point(536, 375);
			this.textPerIron.MaximumValue = 999;
			this.textPerIron.Name = "textPerIron";
			this.textPerIron.Size = new System.Drawing.Size(40, 22);
			this.textPerIron.TabIndex = 37;
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label28.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label28.Location = new System.Drawing.Point(454, 377);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(80, 19);
			this.label28.TabIndex = 7;
			this.label28.Text = "Iron %";
			// 
			// textContTransFat
			// 
			this.textContTransFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTransFat.Location = new System.Drawing.Point(144, 288);
			this.textContTransFat.MaxLength = 4;
			this.textContTransFat.Name = "textContTransFat";
			this.textContTransFat.Size = new System.Drawing.Size(68, 21);
			this.textContTransFat.TabIndex = 12;
			// 
			// comboUnitTransFat
			// 
			this.comboUnitTransFat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitTransFat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitTransFat.Enabled = false;
			this.comboUnitTransFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitTransFat.ItemHeight = 15;
			this.comboUnitTransFat.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitTransFat.Location = new System.Drawing.Point(219, 288);
			this.comboUnitTransFat.Name = "comboUnitTransFat";
			this.comboUnitTransFat.Size = new System.Drawing.Size(51, 21);
			this.comboUnitTransFat.TabIndex = 13;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(7, 288);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(132, 19);
			this.label11.TabIndex = 7;
			this.label11.Text = "Trans Fat";
			// 
			// textPerSugar
			// 
			this.textPerSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerSugar.Location = new System.Drawing.Point(564, 315);
			this.textPerSugar.MaximumValue = 999;
			this.textPerSugar.Name = "textPerSugar";
			this.textPerSugar.Size = new System.Drawing.Size(27, 22);
			this.textPerSugar.TabIndex = 31;
			// 
			// textServeSize2
			// 
			this.textServeSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeSize2.Location = new System.Drawing.Point(145, 168);
			this.textServeSize2.MaxLength = 35;
			this.textServeSize2.Name = "textServeSize2";
			this.textServeSize2.Size = new System.Drawing.Size(264, 21);
			this.textServeSize2.TabIndex = 1;
			this.textServeSize2.Visible = false;
			// 
			// labelServeSize2
			// 
			this.labelServeSize2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServeSize2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServeSize2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServeSize2.Location = new System.Drawing.Point(7, 172);
			this.labelServeSize2.Name = "labelServeSize2";
			this.labelServeSize2.Size = new System.Drawing.Size(129, 18);
			this.labelServeSize2.TabIndex = 9;
			this.labelServeSize2.Text = "Serving Size #2";
			// 
			// labelServeSize1
			// 
			this.labelServeSize1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServeSize1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServeSize1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServeSize1.Location = new System.Drawing.Point(7, 146);
			this.labelServeSize1.Name = "labelServeSize1";
			this.labelServeSize1.Size = new System.Drawing.Size(129, 18);
			this.labelServeSize1.TabIndex = 40;
			this.labelServeSize1.Text = "Serving Size";
			// 
			// numTextServePerPack
			// 
			this.numTextServePerPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextServePerPack.Location = new System.Drawing.Point(145, 192);
			this.numTextServePerPack.MaximumValue = 9999;
			this.numTextServePerPack.Name = "numTextServePerPack";
			this.numTextServePerPack.Size = new System.Drawing.Size(75, 22);
			this.numTextServePerPack.TabIndex = 3;
			// 
			// numTextContFat
			// 
			this.numTextContFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContFat.Location = new System.Drawing.Point(144, 234);
			this.numTextContFat.MaximumValue = 9999;
			this.numTextContFat.Name = "numTextContFat";
			this.numTextContFat.Size = new System.Drawing.Size(68, 22);
			this.numTextContFat.TabIndex = 6;
			// 
			// numTextContSatFat
			// 
			this.numTextContSatFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContSatFat.Location = new System.Drawing.Point(144, 261);
			this.numTextContSatFat.MaximumValue = 9999;
			this.numTextContSatFat.Name = "numTextContSatFat";
			this.numTextContSatFat.Size = new System.Drawing.Size(68, 22);
			this.numTextContSatFat.TabIndex = 9;
			// 
			// numTextContTransFat
			// 
			this.numTextContTransFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContTransFat.Location = new System.Drawing.Point(144, 288);
			this.numTextContTransFat.MaximumValue = 9999;
			this.numTextContTransFat.Name = "numTextContTransFat";
			this.numTextContTransFat.Size = new System.Drawing.Size(68, 22);
			this.numTextContTransFat.TabIndex = 12;
			// 
			// numTextContCholest
			// 
			this.numTextContCholest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContCholest.Location = new System.Drawing.Point(144, 315);
			this.numTextContCholest.MaximumValue = 9999;
			this.numTextContCholest.Name = "numTextContCholest";
			this.numTextContCholest.Size = new System.Drawing.Size(68, 22);
			this.numTextContCholest.TabIndex = 14;
			// 
			// numTextContNa
			// 
			this.numTextContNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContNa.Location = new System.Drawing.Point(144, 342);
			this.numTextContNa.MaximumValue = 9999;
			this.numTextContNa.Name = "numTextContNa";
			this.numTextContNa.Size = new System.Drawing.Size(68, 22);
			this.numTextContNa.TabIndex = 17;
			// 
			// numTextContCarbo
			// 
			this.numTextContCarbo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContCarbo.Location = new System.Drawing.Point(430, 234);
			this.numTextContCarbo.MaximumValue = 9999;
			this.numTextContCarbo.Name = "numTextContCarbo";
			this.numTextContCarbo.Size = new System.Drawing.Size(68, 22);
			this.numTextContCarbo.TabIndex = 20;
			// 
			// numTextContFiber
			// 
			this.numTextContFiber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContFiber.Location = new System.Drawing.Point(430, 260);
			this.numTextContFiber.MaximumValue = 9999;
			this.numTextContFiber.Name = "numTextContFiber";
			this.numTextContFiber.Size = new System.Drawing.Size(68, 22);
			this.numTextContFiber.TabIndex = 23;
			// 
			// numTextContProtein
			// 
			this.numTextContProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContProtein.Location = new System.Drawing.Point(430, 288);
			this.numTextContProtein.MaximumValue = 9999;
			this.numTextContProtein.Name = "numTextContProtein";
			this.numTextContProtein.Size = new System.Drawing.Size(68, 22);
			this.numTextContProtein.TabIndex = 26;
			// 
			// numTextContSugar
			// 
			this.numTextContSugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContSugar.Location = new System.Drawing.Point(430, 315);
			this.numTextContSugar.MaximumValue = 9999;
			this.numTextContSugar.Name = "numTextContSugar";
			this.numTextContSugar.Size = new System.Drawing.Size(68, 22);
			this.numTextContSugar.TabIndex = 29;
			// 
			// labelTitleEx1
			// 
			this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTitleEx1.Location = new System.Drawing.Point(320, 342);
			this.labelTitleEx1.Name = "labelTitleEx1";
			this.labelTitleEx1.Size = new System.Drawing.Size(105, 18);
			this.labelTitleEx1.TabIndex = 41;
			this.labelTitleEx1.Text = "Sugar Alcohol";
			// 
			// numTextContSugarAlcohol
			// 
			this.numTextContSugarAlcohol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextContSugarAlcohol.Location = new System.Drawing.Point(430, 342);
			this.numTextContSugarAlcohol.MaximumValue = 999999;
			this.numTextContSugarAlcohol.Name = "numTextContSugarAlcohol";
			this.numTextContSugarAlcohol.Size = new System.Drawing.Size(68, 22);
			this.numTextContSugarAlcohol.TabIndex = 32;
			// 
			// textContSugarAlcohol
			// 
			this.textContSugarAlcohol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSugarAlcohol.Location = new System.Drawing.Point(430, 342);
			this.textContSugarAlcohol.MaxLength = 6;
			this.textContSugarAlcohol.Name = "textContSugarAlcohol";
			this.textContSugarAlcohol.Size = new System.Drawing.Size(68, 21);
			this.textContSugarAlcohol.TabIndex = 32;
			// 
			// comboUnitSugarAlcohol
			// 
			this.comboUnitSugarAlcohol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboUnitSugarAlcohol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboUnitSugarAlcohol.Enabled = false;
			this.comboUnitSugarAlcohol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboUnitSugarAlcohol.ItemHeight = 15;
			this.comboUnitSugarAlcohol.Items.AddRange(new object[] {
            "mg",
            "g"});
			this.comboUnitSugarAlcohol.Location = new System.Drawing.Point(503, 342);
			this.comboUnitSugarAlcohol.Name = "comboUnitSugarAlcohol";
			this.comboUnitSugarAlcohol.Size = new System.Drawing.Size(52, 21);
			this.comboUnitSugarAlcohol.TabIndex = 33;
			// 
			// EditNutritionUsa
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(607, 431);
			this.Controls.Add(this.comboUnitSugarAlcohol);
			this.Controls.Add(this.textContSugarAlcohol);
			this.Controls.Add(this.numTextContSugarAlcohol);
			this.Controls.Add(this.labelTitleEx1);
			this.Controls.Add(this.numTextContSugar);
			this.Controls.Add(this.numTextContProtein);
			this.Controls.Add(this.numTextContFiber);
			this.Controls.Add(this.numTextContCarbo);
			this.Controls.Add(this.numTextContNa);
			this.Controls.Add(this.numTextContCholest);
			this.Controls.Add(this.numTextContTransFat);
			this.Controls.Add(this.numTextContSatFat);
			this.Controls.Add(this.numTextContFat);
			this.Controls.Add(this.numTextServePerPack);
			this.Controls.Add(this.labelServeSize1);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCopyFrom);
			this.Controls.Add(this.labelPluNo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelProdDesc);
			this.Controls.Add(this.labelServeSize);
			this.Controls.Add(this.textServeSize);
			this.Controls.Add(this.textServePerPack);
			this.Controls.Add(this.textContFat);
			this.Controls.Add(this.comboUnitFat);
			this.Controls.Add(this.textContSatFat);
			this.Controls.Add(this.comboUnitSatFat);
			this.Controls.Add(this.textContTransFat);
			this.Controls.Add(this.comboUnitTransFat);
			this.Controls.Add(this.textContCholest);
			this.Controls.Add(this.comboUnitCholest);
			this.Controls.Add(this.textContNa);
			this.Controls.Add(this.comboUnitNa);
			this.Controls.Add(this.textContCarbo);
			this.Controls.Add(this.comboUnitCarbo);
			this.Controls.Add(this.textContFiber);
			this.Controls.Add(this.comboUnitFiber);
			this.Controls.Add(this.textContProtein);
			this.Controls.Add(this.comboUnitProtein);
			this.Controls.Add(this.textContSugar);
			this.Controls.Add(this.comboUnitSugar);
			this.Controls.Add(this.textServeSize2);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.numTextCalories);
			this.Controls.Add(this.labelServePerPack);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.numTextCaloriesFromFat);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.textPerFat);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textPerSatFat);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.textPerCholest);
			this.Controls.Add(this.label24);
			this.Controls.Add(this.textPerNa);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.textPerCarbo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textPerFiber);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.textPerProtein);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textPerSugar);
			this.Controls.Add(this.label25);
			this.Controls.Add(this.textPerVitA);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.textPerVitC);
			this.Controls.Add(this.textPerCa);
			this.Controls.Add(this.label27);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.textPerIron);
			this.Controls.Add(this.labelServeSize2);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(790, 489);
			this.MinimizeBox = false;
			this.Name = "EditNutritionUsa";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Edit Nutrition";
			this.Load += new System.EventHandler(this.EditNutritionUsa_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Methods
		/// <summary>
		/// Refresh the button enable status
		/// </summary>
		private void RefreshEnable()
		{
			// Next is enabled only when a later entry exists; with Count 3 and index 2 it is
			// disabled.
			buttonNext.Enabled = m_nCurrentIdx < (m_aPluSummary.Count - 1);
			// Prev is disabled on the first entry, index 0.
			buttonPrev.Enabled = m_nCurrentIdx > 0;
		}

		/// <summary>
		/// Returns false when the user picks Cancel or when a chosen save does not succeed, so the
		/// caller must stay on the current record. On an exception or a No answer it returns true
		/// and the caller goes on.
		/// </summary>
		private bool SaveIfModified()
		{
			try
			{
				// The controls are read into m_dataRow first, because m_bIsModified is set only
				// here and during Copy From.
				GetEnteredValues();
				// No prompt appears when Save is disabled, so changes the client cannot store are
				// dropped without a prompt.
				if(m_bIsModified && buttonSave.Enabled)
				{
					// A three-way prompt: Cancel keeps the user on the record, Yes saves, and No
					// discards the edits.
					DialogResult res = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), theApp.sSoftName, MessageBoxButtons.YesNoCancel);
					if(res == DialogResult.Cancel)
						return false;
					if(res == DialogResult.Yes)
					{
						// SaveChanges reports no result, so the code checks the flag instead.
						// SaveChanges clears m_bIsModified only when it reaches its last step, so
						// a flag that is still true means the save failed and its error has
						// already been shown.
						SaveChanges();
						if(m_bIsModified)
							return false;
					}
					// Reached after No or after a successful Yes. The edits stay in m_dataRow, but
					// the record no longer counts as modified, and the next RefreshDataRow
					// overwrites them.
					m_bIsModified = false;
				}
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}			
			return true;
		}

		/// <summary>
		/// Save changes to database and PC.
		/// </summary>
		private void SaveChanges()
		{
			// Although the m_dataRow is set the necessary changed values, the current record in db may be reservedly removed
			// Therefore we must get the current record from db, and modify the fields here.
			// Ater that, the whole DataRow is saved.
			DataTable ds;
			// The database record is read again at save time, because the record loaded when the
			// dialog opened may have been removed since. The values are copied onto a fresh row,
			// and Update receives the whole table.
			DataRow dataRow = null;
			// This local flag depends on the fresh database read, not on m_bIsNewData. A record
			// that another client added or removed since loading is therefore handled as it now
			// stands in the database.
			bool bIsNewData = false;
			try
			{
				// get it from db
				SlpErrCode err = m_tableNutr.Get(m_nCurrentPluNo, out ds);
				// Returning here leaves m_bIsModified true, so SaveIfModified treats the save as
				// failed and stays on the record.
				if(err != SlpErrCode.ERR_OK)
				{
					ClientUtils.ShowErrorMessage(err);
					return;
				}
				// 1. Get the record
				if(ds.Rows.Count > 0)
				{
					// Only the first row is used; Get is expected to return at most one record for
					// each PLU number.
					dataRow = ds.Rows[0]; // Get existing data
				}

				// 2. Log the event
				if(dataRow == null)
				{
					// No row exists in the database for this PLU, so the save is logged as an
					// addition rather than an update.
					m_SlpClient.LogAddition(m_tableNutr, m_nCurrentPluNo);
				}
				else
				{
					m_SlpClient.LogUpdate(m_tableNutr, m_nCurrentPluNo);
				}
				// dataRow is null here for a new record, so the log compares the entered values
				// against no old row.
				m_tableNutr.LogDetails(SlpClient.m_EventLog, dataRow, m_dataRow);
				
				// 3. Replace with new records
				if(dataRow == null)
				{
					// NewRow gives a detached row with the schema of the table just read, which
					// CopyRowValues can fill field by field.
					dataRow = ds.NewRow();
					// The arguments are destination first, then source, as in RefreshDataRow; the
					// edited values in m_dataRow are copied into the fresh row.
					m_tableNutr.CopyRowValues(dataRow, m_dataRow);
					// A new row must be added to the table before Update, or the insert is never
					// written.
					ds.Rows.Add(dataRow);
					bIsNewData = true;
				}
				else
				{
					// The fetched row is overwritten in place, so Update sees it as a changed row
					// rather than a new one.
					m_tableNutr.CopyRowValues(dataRow, m_dataRow);
				}
				// An exception from Update goes to the catch block before the scale send, and
				// m_bIsModified stays true.
				m_tableNutr.Update(ds);
				// Nutrition is always sent to the scale after the database update. The PLU record
				// is also sent when the nutrition record is new.
				m_SlpClient.SendToScale(SlpDataTableId.ID_NUTRITION, m_nCurrentPluNo);
				if(bIsNewData)
				{
					// A new nutrition record also sends the PLU record for the same number to the
					// scale.
					m_SlpClient.SendToScale(SlpDataTableId.ID_PLU, m_nCurrentPluNo);
				}
				// Cleared only after the update and the scale sends have all returned without
				// throwing.
				m_bIsModified = false;
			}
			catch(Exception ex)
			{
				// Any failure in the steps above leaves m_bIsModified set, which SaveIfModified
				// relies on.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}

		/// <summary>
		/// Get the entered values and modify the local data in 'm_dataRow'
		/// </summary>
		private void GetEnteredValues()
		{
			try
			{
				// sV and nV are reused as scratch values for each item in turn.
				string sV = "";
				int nV;
		
				// Item: serving per pack
				if(numTextServePerPack.Visible)
				{
					// NumValue is the integer in the numeric box, for example 12 when the user
					// typed 12.
					nV = numTextServePerPack.NumValue;
					// Servings per container is stored as text in field 2; the dots are removed
					// before parsing, so "2.5" is compared as 25.
					sV = m_tableNutr.GetStringValue(m_dataRow, 2);
					sV = sV.Replace(".", "");
					int nOldValue;
					// If the stored text is not an integer, the numeric value is written anyway
					// and the record counts as changed.
					if(int.TryParse(sV, out nOldValue))
					{
						// For example, a stored "12" parses to 12, and an unchanged box of 12
						// writes nothing. A stored "1.5" is shown as 15, so it also counts as
						// unchanged unless the user edits it; an edit to 16 then stores the
						// integer 16, and the dot is lost.
						if(nV != nOldValue)
						{
							// An integer is written into the field that holds text, through the
							// table's SetValue.
							m_tableNutr.SetValue(m_dataRow, 2, nV);
							m_bIsModified = true;
						}
					}
					else
					{
						m_tableNutr.SetValue(m_dataRow, 2, nV);
						m_bIsModified = true;
					}
				}
				else
				{
					// Text mode keeps the user's text exactly, including any dot, for example
					// "2.5".
					sV = textServePerPack.Text;
					// In text mode the raw text is compared against field 2, so any change in the
					// text, including spaces, marks the record as modified.
					if(sV != m_tableNutr.GetStringValue(m_dataRow, 2))
					{
						m_tableNutr.SetValue(m_dataRow, 2, sV);
						m_bIsModified = true;
					}
				}

				// Item: serve size
				sV = textServeSize.Text;
				// Serving size (field 1) is always a plain text comparison, whatever the country
				// mode.
				if(sV != m_tableNutr.GetStringValue(m_dataRow, 1))
				{
					m_tableNutr.SetValue(m_dataRow, 1, sV);
					m_bIsModified = true;
				}

				// Item: serve size 2, Only for Taiwan
				if(theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.TAIWAN)
				{
					// The Taiwan check here matches the one in Load that makes textServeSize2
					// visible; in other countries field 7 is left untouched.
					sV = textServeSize2.Text;
					if(sV != m_tableNutr.GetStringValue(m_dataRow, 7))
					{
						m_tableNutr.SetValue(m_dataRow, 7, sV);
						m_bIsModified = true;
					}
				}

				// Item: calories 
				nV = numTextCalories.NumValue;
				// Calories in field 5 are compared as numbers, so only a different value marks the
				// record.
				if(nV != m_tableNutr.GetNumericValue(m_dataRow, 5))
				{
					m_tableNutr.SetValue(m_dataRow, 5, nV);
					m_bIsModified = true;
				}

				// Item: calories from fat
				nV = numTextCaloriesFromFat.NumValue;
				// Calories from fat in field 6 follow the same rule as calories.
				if(nV != m_tableNutr.GetNumericValue(m_dataRow, 6))
				{
					m_tableNutr.SetValue(m_dataRow, 6, nV);
					m_bIsModified = true;
				}

				// Item: total fat
				if(numTextContFat.Visible)
				{
					// These calls set m_bIsModified through ref when the value differs, so it
					// stays true once any item is changed.
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Fat, numTextContFat.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Fat, textContFat.Text, ref m_bIsModified);
				}
				// The combo is disabled, so this normally writes back the same index that
				// RefreshDisplay selected.
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Fat, comboUnitFat.SelectedIndex, ref m_bIsModified);				
				// The per-100 value is passed as the text of the box's integer; a box holding 15
				// passes "15".
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Fat, textPerFat.NumValue.ToString(), ref m_bIsModified);
				
				// Item: saturated fat 
				if(numTextContSatFat.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_SatFat, numTextContSatFat.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_SatFat, textContSatFat.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_SatFat, comboUnitSatFat.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_SatFat, textPerSatFat.NumValue.ToString(), ref m_bIsModified);

				// Item: trans fat 
				if(numTextContTransFat.Visible)
				{
					// In numeric mode the integer is turned into text before storing; a box
					// holding 3 stores "3".
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_TransFat, numTextContTransFat.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					// Trans fat writes no unit index and no per 100 value here; RefreshDisplay
					// always shows the unit as index 1.
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_TransFat, textContTransFat.Text, ref m_bIsModified);
				}
				
				// Item: cholest
				if(numTextContCholest.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Cholest, numTextContCholest.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Cholest, textContCholest.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Cholest, comboUnitCholest.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Cholest, textPerCholest.NumValue.ToString(), ref m_bIsModified);
				
				// Item: Na
				if(numTextContNa.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Na, numTextContNa.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Na, textContNa.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Na, comboUnitNa.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Na, textPerNa.NumValue.ToString(), ref m_bIsModified);
					
				// Item: carbo
				if(numTextContCarbo.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Carbo, numTextContCarbo.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Carbo, textContCarbo.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Carbo, comboUnitCarbo.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Carbo, textPerCarbo.NumValue.ToString(), ref m_bIsModified);
					
				// Item: dietary fiber
				if(numTextContFiber.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Fiber, numTextContFiber.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Fiber, textContFiber.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Fiber, comboUnitFiber.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Fiber, textPerFiber.NumValue.ToString(), ref m_bIsModified);
				
				// Item: protein
				if(numTextContProtein.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Protein, numTextContProtein.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Protein, textContProtein.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Protein, comboUnitProtein.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Protein, textPerProtein.NumValue.ToString(), ref m_bIsModified);
					
				// Item: sugar
				if(numTextContSugar.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Sugar, numTextContSugar.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_Sugar, textContSugar.Text, ref m_bIsModified);
				}
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Sugar, comboUnitSugar.SelectedIndex, ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Sugar, textPerSugar.NumValue.ToString(), ref m_bIsModified);
				
				// Item: sugar alcohol
				if(numTextContSugarAlcohol.Visible)
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_SugarAlcohol, numTextContSugarAlcohol.NumValue.ToString(), ref m_bIsModified);
				}
				else
				{
					m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.ID_SugarAlcohol, textContSugarAlcohol.Text, ref m_bIsModified);
				}
				// Sugar alcohol has no per 100 box, so only the serving value and the unit are
				// written.
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.ID_SugarAlcohol, comboUnitSugarAlcohol.SelectedIndex, ref m_bIsModified);

				// "Per" displays of Vitamin A, C, Calcium, Iron
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_VitaminA, textPerVitA.NumValue.ToString(), ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_VitaminC, textPerVitC.NumValue.ToString(), ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Calcium, textPerCa.NumValue.ToString(), ref m_bIsModified);
				m_tableNutr.SetPer100Value(m_dataRow, NutritionItems.ID_Iron, textPerIron.NumValue.ToString(), ref m_bIsModified);
			}
			catch(Exception ex)
			{
				// Items processed before an exception stay written into m_dataRow and keep
				// m_bIsModified as set, while later items are skipped.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}


		/// <summary>
		/// Get values from db and refresh the displayed text boxes
		/// </summary>
		private void RefreshDataRow()
		{
			DataTable ds;
			// Get returns a table that holds the nutrition row for m_nCurrentPluNo, or no rows if
			// none exists.
			SlpErrCode err = m_tableNutr.Get(m_nCurrentPluNo, out ds);
			if(err != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(err);
				// On a failed read, m_dataRow, m_bIsNewData and m_bIsModified keep their values
				// from before the call.
				return;
			}
			// The row is created only once, from the table schema, and reused for every PLU;
			// copying or setting defaults overwrites its values.
			if(m_dataRow == null)
			{
				// The table returned for the first PLU loaded supplies the schema of the reused
				// row.
				m_dataRow = ds.NewRow();
			}
			if(ds.Rows.Count > 0)
			{
				// Only the first returned row is copied, matching SaveChanges.
				m_tableNutr.CopyRowValues(m_dataRow, ds.Rows[0]);
				m_bIsNewData = false;
			}
			else
			{
				// With no record in the database, default values for this PLU fill the row and
				// m_bIsNewData is set, so Save follows the add permission.
				m_tableNutr.SetDefaults(m_dataRow, m_nCurrentPluNo);
				m_bIsNewData = true;
			}
			// Cleared so that a freshly loaded or defaulted record does not trigger a save prompt.
			m_bIsModified = false;
		}

		/// <summary>
		/// Refresh the displayed texts
		/// </summary>
		private void RefreshDisplay()
		{
			// m_nCurrentIdx must be a valid index into m_aPluSummary; callers keep it in range
			// before they call this.
			PluSummary summary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
			// The PLU number comes from m_nCurrentPluNo and the description from the summary at
			// m_nCurrentIdx; callers update both together, so the two labels match.
			labelPluNo.Text = m_nCurrentPluNo.ToString();
			labelProdDesc.Text = summary.m_sDescLine1;

			// For different countries, different display mode is needed
			//  ex. in some cases serve per package is an integer, in other cases serve per pck is a text
			if(numTextServePerPack.Visible)
			{
				int nServePerPck;
				// Field 2 holds servings per container as text in both modes.
				string sServePerPack = m_tableNutr.GetStringValue(m_dataRow, 2);
				// Dots are removed before parsing, so a stored "1.5" shows as 15; text that will
				// not parse shows as 0.
				string sOld = sServePerPack.Replace(".", "");
				if(int.TryParse(sOld, out nServePerPck))
				{
					// For example, a stored "12" shows as 12.
					numTextServePerPack.NumValue = nServePerPck;
				}
				else
				{
					numTextServePerPack.NumValue = 0;
				}				
			}
			else
			{
				// Text mode shows the stored text as it is, dots included.
				textServePerPack.Text = m_tableNutr.GetStringValue(m_dataRow, 2);
			}

			textServeSize.Text = m_tableNutr.GetStringValue(m_dataRow, 1);

			// Taiwan only item
			if(theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.TAIWAN)
			{
				textServeSize2.Text = m_tableNutr.GetStringValue(m_dataRow, 7);
			}

			// GetNumericValue results go straight into the numeric boxes for fields 5 and 6.
			numTextCalories.NumValue = m_tableNutr.GetNumericValue(m_dataRow, 5);
			numTextCaloriesFromFat.NumValue = m_tableNutr.GetNumericValue(m_dataRow, 6);
			
			if(numTextContFat.Visible)
			{
				// GetNumericNutrItem turns the stored text into an integer, with 0 for unreadable
				// text.
				numTextContFat.NumValue = GetNumericNutrItem(NutritionItems.ID_Fat);
			}
			else
			{
				textContFat.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Fat);
			}
			// The stored unit index picks a combo entry, so 0 shows "mg" and 1 shows "g".
			comboUnitFat.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Fat);
			// Convert.ToInt32 throws on text that is not numeric, and the exception reaches the
			// caller's catch block.
			textPerFat.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Fat));

			if(numTextContSatFat.Visible)
			{
				numTextContSatFat.NumValue = GetNumericNutrItem(NutritionItems.ID_SatFat);
			}
			else
			{
				textContSatFat.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_SatFat);
			}
			comboUnitSatFat.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_SatFat);
			textPerSatFat.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_SatFat));

			// Trans Fat is mg or g
			if(numTextContTransFat.Visible)
			{
				numTextContTransFat.NumValue = GetNumericNutrItem(NutritionItems.ID_TransFat);
			}
			else
			{
				textContTransFat.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_TransFat);
			}
			// The unit of trans fat is always shown as g
			comboUnitTransFat.SelectedIndex = 1;
			
			if(numTextContCholest.Visible)
			{
				numTextContCholest.NumValue = GetNumericNutrItem(NutritionItems.ID_Cholest);
			}
			else
			{
				textContCholest.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Cholest);
			}
			comboUnitCholest.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Cholest);
			textPerCholest.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Cholest));
			
			if(numTextContNa.Visible)
			{
				numTextContNa.NumValue = GetNumericNutrItem(NutritionItems.ID_Na);
			}
			else
			{
				textContNa.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Na);
			}
			comboUnitNa.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Na);
			textPerNa.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Na));

			if(numTextContCarbo.Visible)
			{
				numTextContCarbo.NumValue = GetNumericNutrItem(NutritionItems.ID_Carbo);
			}
			else
			{
				textContCarbo.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Carbo);
			}
			comboUnitCarbo.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Carbo);
			textPerCarbo.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Carbo));

			if(numTextContFiber.Visible)
			{
				numTextContFiber.NumValue = GetNumericNutrItem(NutritionItems.ID_Fiber);
			}
			else
			{
				textContFiber.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Fiber);
			}
			comboUnitFiber.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Fiber);
			textPerFiber.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Fiber));

			if(numTextContProtein.Visible)
			{
				numTextContProtein.NumValue = GetNumericNutrItem(NutritionItems.ID_Protein);
			}
			else
			{
				textContProtein.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Protein);
			}
			comboUnitProtein.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Protein);
			textPerProtein.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Protein));
			
			if(numTextContSugar.Visible)
			{
				numTextContSugar.NumValue = GetNumericNutrItem(NutritionItems.ID_Sugar);
			}
			else
			{
				textContSugar.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_Sugar);
			}
			comboUnitSugar.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_Sugar);
			textPerSugar.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Sugar));

			if(numTextContSugarAlcohol.Visible)
			{
				numTextContSugarAlcohol.NumValue = GetNumericNutrItem(NutritionItems.ID_SugarAlcohol);
			}
			else
			{
				textContSugarAlcohol.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.ID_SugarAlcohol);
			}
			// Sugar alcohol sets only its content and unit, because it has no per-100 box.
			comboUnitSugarAlcohol.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.ID_SugarAlcohol);

			// "Per" displays of Vitamin A, C, Calcium, Iron
			textPerVitA.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_VitaminA));
			textPerVitC.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_VitaminC));
			textPerCa.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Calcium));
			textPerIron.NumValue = Convert.ToInt32(m_tableNutr.GetPer100Value(m_dataRow, NutritionItems.ID_Iron));
		}

		// This function gets a value from NutritionTable, and converts the string the a numeric value
		// If the string format is invalid or the conversion failed, the returned value becomes 0
		/// <summary>
		/// This function converts a string to a numeric value
		/// </summary>
		/// <param name="nutrItem">Nutrition item index</param>
		/// <returns>If conversion is successful, conversion result is returned. Otherwise, 0</returns>
		private int GetNumericNutrItem(NutritionItems nutrItem)
		{
			// The initial 0 is what the caller sees when the stored text does not parse.
			int nValue = 0;
			// TryParse sets nValue to 0 when it fails, so an empty or non-numeric value gives 0.
			// Dots are removed first, so "0.5" gives 5.
			int.TryParse(m_tableNutr.GetPerServeValue(m_dataRow, nutrItem).Replace(".",""), out nValue);
			return nValue;
		}

		/// <summary>
		/// Go to previous record
		/// </summary>
		private void DoPrev()
		{
			// The save prompt runs before the index moves; if the user cancels, the current record
			// and index stay as they are.
			if(!SaveIfModified())
			{
				return;
			}

			try
			{
				// On the first entry nothing moves, and the save prompt has already run.
				if(m_nCurrentIdx > 0)
				{
					m_nCurrentIdx--;
					PluSummary p = (PluSummary)m_aPluSummary[m_nCurrentIdx];
					// The PLU number must be taken from the new entry before RefreshDataRow, which
					// reads by m_nCurrentPluNo.
					m_nCurrentPluNo = p.m_nPluNo;
					// The order matters: the data row is loaded, then shown, then both button
					// states are recomputed from the new index and m_bIsNewData.
					RefreshDataRow();
					RefreshDisplay();
					RefreshEnable();
					RefreshSaveBtEnable();
				}
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}

		/// <summary>
		/// Go to next record
		/// </summary>
		private void DoNext()
		{
			if(!SaveIfModified())
			{
				return;
			}

			try
			{
				// On the last entry nothing moves; with Count 5, index 4 stays at 4.
				if(m_nCurrentIdx < m_aPluSummary.Count - 1)
				{
					m_nCurrentIdx++;
					PluSummary p = (PluSummary)m_aPluSummary[m_nCurrentIdx];
					m_nCurrentPluNo = p.m_nPluNo;
					RefreshDataRow();
					RefreshDisplay();
					RefreshEnable();
					RefreshSaveBtEnable();
				}
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}

		/// <summary>
		/// This function closes the screen
		/// </summary>
		private void DoClose()
		{
			try
			{
				// A Cancel or a failed save keeps the dialog open with the edits still on screen.
				if(!SaveIfModified())
				{
					return;
				}

				// Close is reached only after the prompt has been answered with No or with a
				// successful Yes.
				Close();
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}

		/// <summary>
		/// This function initializes screen.
		/// Additonaly deciding objects' status is done here
		/// </summary>
		private void EditNutritionUsa_Load(object sender, System.EventArgs e)
		{
			try
			{
				// m_bIsUsa is true only for the USA country version. Every other version, Taiwan
				// included, uses the free-text content boxes.
				m_bIsUsa = theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA;

				// An empty list has no record to show and every later index into m_aPluSummary
				// would throw, so the dialog closes at once.
				if(m_aPluSummary.Count == 0)
				{
					// Close is called from within Load and Load returns, so the controls are never
					// filled.
					Close();
					return;
				}
				// The comparer must compare a PluSummary entry with the boxed long PLU number
				// passed to BinarySearch.
				PluSummaryComparer sc = new PluSummaryComparer();
				// BinarySearch needs m_aPluSummary sorted by PLU number in the order
				// PluSummaryComparer uses; if it is not, the search can miss and the dialog falls
				// back to the first entry.
				m_nCurrentIdx = m_aPluSummary.BinarySearch(m_nCurrentPluNo, sc);
				// A miss gives a negative complement index, so any negative result means
				// m_nCurrentPluNo is not in the list and the first entry is shown.
				if(m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count)
				{
					m_nCurrentIdx = 0;
					// The fallback changes m_nCurrentPluNo as well, so the label and the database
					// read refer to the first entry.
					m_nCurrentPluNo = ((PluSummary)m_aPluSummary[0]).m_nPluNo;
				}

				// When opening PLU Index from Plu Maintenance, the normal UI mode is as follows.
				buttonPrev.Enabled = m_bAllowNew;		// This is for security.
				// Load does not call RefreshEnable, so at first both buttons follow m_bAllowNew;
				// the index limits apply only after the first Prev or Next.
				buttonNext.Enabled = m_bAllowNew;		// This is for security.

				// Each content item has a numeric box and a free-text box at the same spot; only
				// one of a pair is visible. GetEnteredValues and RefreshDisplay read whichever is
				// visible, so these flags must be set before the first RefreshDisplay.
				numTextServePerPack.Visible = m_bIsUsa;
				// Each pair is toggled together, so exactly one box of the pair is visible and the
				// other is ignored when reading and displaying.
				textServePerPack.Visible = !m_bIsUsa;

				numTextContFat.Visible = m_bIsUsa;
				textContFat.Visible = !m_bIsUsa;

				numTextContSatFat.Visible = m_bIsUsa;
				textContSatFat.Visible = !m_bIsUsa;
				
				numTextContTransFat.Visible = m_bIsUsa;
				textContTransFat.Visible = !m_bIsUsa;
				
				numTextContCholest.Visible = m_bIsUsa;
				textContCholest.Visible = !m_bIsUsa;
				
				numTextContNa.Visible = m_bIsUsa;
				textContNa.Visible = !m_bIsUsa;
				
				numTextContCarbo.Visible = m_bIsUsa;
				textContCarbo.Visible = !m_bIsUsa;
				
				numTextContFiber.Visible = m_bIsUsa;
				textContFiber.Visible = !m_bIsUsa;
				
				numTextContProtein.Visible = m_bIsUsa;
				textContProtein.Visible = !m_bIsUsa;
				
				numTextContSugar.Visible = m_bIsUsa;
				textContSugar.Visible = !m_bIsUsa;

				numTextContSugarAlcohol.Visible = m_bIsUsa;
				textContSugarAlcohol.Visible = !m_bIsUsa;

				if(theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.TAIWAN)
				{
					// The first serving size box takes the length of the second one, which is 35
					// in the designer, in place of its own 10.
					textServeSize.MaxLength = textServeSize2.MaxLength;
					// The second serving size row and its label are shown only for Taiwan, and the
					// single-row label is hidden.
					textServeSize2.Visible = true;
					labelServeSize.Visible = false;
					labelServeSize1.Visible = true;
					labelServeSize2.Visible = true;		
					// Fat contents are input by mg or g
					textContFat.MaxLength = 4;
					// The sugar alcohol text box is not set here and keeps its designer length of
					// 6.
					textContSatFat.MaxLength = 4;
					textContCholest.MaxLength = 4;
					textContTransFat.MaxLength = 4;
					textContNa.MaxLength = 4;
					textContCarbo.MaxLength = 4;
					textContFiber.MaxLength = 4;
					textContProtein.MaxLength = 4;
					textContSugar.MaxLength = 4;
				}
				else
				{
					// Outside Taiwan the second serving size row stays hidden, so servings per
					// container moves up to 30 pixels below the first serving size box, and the
					// calorie fields move left under the carbohydrate column.
					numTextServePerPack.Location = new Point(numTextServePerPack.Location.X, textServeSize.Location.Y + 30);
					// The label follows the box's new Y, which is 144 + 30 = 174 instead of the
					// designer's 192.
					labelServePerPack.Location = new Point(labelServePerPack.Location.X, numTextServePerPack.Location.Y);
					// The serving size box becomes 75 + 40 = 115 pixels wide, down from 265.
					textServeSize.Size = new Size(numTextServePerPack.Size.Width + 40, textServeSize.Size.Height);
					// The calorie labels take label21's X of 320, and their boxes take
					// textContCarbo's X of 430.
					label15.Location = new Point(label21.Location.X, label15.Location.Y);
					label16.Location = new Point(label21.Location.X, label16.Location.Y);
					numTextCalories.Location = new Point(textContCarbo.Location.X, numTextCalories.Location.Y);
					numTextCaloriesFromFat.Location = new Point(textContCarbo.Location.X, numTextCaloriesFromFat.Location.Y);
					labelServeSize.Visible = true;
					labelServeSize1.Visible = false;
					labelServeSize2.Visible = false;
				}

				// The order matters: RefreshDataRow fills m_dataRow and sets m_bIsNewData,
				// RefreshDisplay reads m_dataRow, and RefreshSaveBtEnable reads m_bIsNewData.
				RefreshDataRow();
				// RefreshDisplay runs after the visibility flags are set and after m_dataRow has
				// been loaded.
				RefreshDisplay();
				// The Save state depends on m_bIsNewData, which RefreshDataRow just set.
				RefreshSaveBtEnable();
				// The title is built once per load, so the database name is added to the designer
				// title a single time.
				Text += " - " + m_SlpClient.GetDBName;
			}
			catch(Exception ex)
			{
				// An exception here can leave the form partly filled but still open.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}

		/// <summary>
		/// Set the enable status of Save button
		/// </summary>
		private void RefreshSaveBtEnable()
		{
			// New records need the client's add permission and existing records need its update
			// permission; RefreshDataRow must have set m_bIsNewData first.
			if(m_bIsNewData)		// If new
			{
				// A missing record can be saved only when the client supports adding nutrition
				// data.
				if(m_SlpClient.IsDataAddSupported(SlpDataTableId.ID_NUTRITION))
				{
					buttonSave.Enabled = true;
				}
				else
				{
					buttonSave.Enabled = false;
				}
			}
			else
			{
				// An existing record can be saved only when the client supports updating nutrition
				// data.
				if(m_SlpClient.IsDataUpdateSupported(SlpDataTableId.ID_NUTRITION))
				{
					buttonSave.Enabled = true;
				}
				else
				{
					buttonSave.Enabled = false;
				}
			}

		}
		#endregion

		#region Event Handling
		/// <summary>
		/// GetEnteredValues runs first so that the on-screen values reach m_dataRow before
		/// SaveChanges copies it.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Save asks no question and saves even when nothing changed; SaveChanges writes and
			// sends the row every time.
			GetEnteredValues();
			// m_bIsNewData is not changed by a save, so the Save button keeps its add-permission
			// state until the record is loaded again.
			SaveChanges();
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			// Navigation and closing go through the Do methods, so each one prompts before
			// leaving.
			DoPrev();
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			DoNext();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			DoClose();
		}

		/// <summary>
		/// This function asks a PLU dialog to select a PLU
		/// to copy from.
		/// </summary>
		private void buttonCopyFrom_Click(object sender, System.EventArgs e)
		{
			// Receives the PLU number chosen in the selection dialog.
			int nStandardPluFrom;
			try
			{
				// The selection dialog opens on the current PLU; any result other than ERR_OK,
				// such as the user cancelling, stops the copy.
				if(ClientUtils.SelectRecNoFromTable(m_SlpClient,
					SlpDataTableId.ID_PLU, (int)m_nCurrentPluNo, out nStandardPluFrom) != SlpErrCode.ERR_OK)
				{
					return;
				}
				// Picking the current PLU as the source does nothing.
				if(nStandardPluFrom == m_nCurrentPluNo)
				{
					return;
				}

				// Get nutrition data of "nStandardPluFrom"
				DataTable tbl;
				// The source PLU's nutrition is read directly from the database, not from the list
				// of summaries.
				SlpErrCode err = m_tableNutr.Get(nStandardPluFrom, out tbl);
				if(err != SlpErrCode.ERR_OK)
				{
					ClientUtils.ShowErrorMessage(err);
					return;
				}
				// A source PLU with no nutrition record shows a message and leaves m_dataRow
				// untouched.
				if(tbl.Rows.Count > 0)
				{
					// The user must confirm with OK before the current values are overwritten.
					if(MessageBox.Show(ResourceManage.GetString("MsgAskOverwritePlu"),
						theApp.sSoftName, MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						// The copied row's field 0 is set to the current PLU number before
						// copying, so the copy does not carry the source PLU number into
						// m_dataRow.
						m_tableNutr.SetValue(tbl.Rows[0], 0, (decimal)m_nCurrentPluNo);
						// The source values replace everything in m_dataRow; tbl itself is not
						// passed to Update here.
						m_tableNutr.CopyRowValues(m_dataRow, tbl.Rows[0]);
						// The controls are refreshed from the copied row, so the user sees the
						// copied values before saving.
						RefreshDisplay();
						// After a copy the record counts as modified, so moving away or closing
						// asks whether to save.
						m_bIsModified = true;
					}
				}
				else
				{
					// Nothing is copied and m_bIsModified keeps its previous value.
					MessageBox.Show(ResourceManage.GetString("MsgNoNutritionInDb"), theApp.sSoftName);
				}

			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAM_ERROR, ex.Message);
			}
		}
		#endregion

	}

}

/*
 * A Windows Forms dialog that edits the per-serve nutrition values of products one at a time,
 * stepping through a summary list the caller supplies. Load finds the starting product. After
 * that, each move runs the save prompt, reloads the single working row through RefreshDataRow,
 * copies it into the boxes with RefreshDisplay and recomputes the button states. Edits go back
 * from the boxes into that same row through GetEnteredValues. SaveChanges then writes the row to
 * the nutrition table, sends it to the scale and keeps the PLU's nutrition link equal to the
 * record's id. The names of four extra rows live in the general setup and are written on Save and
 * Close. The shared flag m_bIsModified decides whether leaving a product asks to save.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// None of the public fields is set inside the form. The caller must assign m_SlpClient,
	/// m_tableNutr, m_tablePlu, m_aPluSummary and the starting m_nCurrentPluNo before the form
	/// loads, because Load reads all of them at once.
	/// </summary>
	public class EditNutritionHK : FormEx
	{
		public SlpClient m_SlpClient;
		public NutritionTable m_tableNutr;
		/// <summary>
		/// Holds the PLU being edited. The caller sets the starting value, and Load's fallback,
		/// DoNext and DoPrev replace it with the number from the current summary entry.
		/// </summary>
		public long m_nCurrentPluNo;
		/// <summary>
		/// Index into m_aPluSummary of the entry whose PLU is m_nCurrentPluNo. Load, DoNext and
		/// DoPrev change the two together so they stay in step.
		/// </summary>
		public int m_nCurrentIdx;
		/// <summary>
		/// The working row for the product on screen. It is created once from the first table read,
		/// and after that values are copied into it. RefreshDisplay reads it, and GetEnteredValues
		/// and the copy button write it.
		/// </summary>
		public DataRow m_dataRow;
		/// <summary>
		/// Holds PluSummary entries. Load searches it with PluSummaryComparer, so the caller must
		/// pass it sorted in that comparer's order.
		/// </summary>
		public ArrayList m_aPluSummary;
		/// <summary>
		/// Public so the caller can set it before showing the form. Only RefreshEnable reads it.
		/// </summary>
		public bool m_bAllowNew = true;
		/// <summary>
		/// Set by RefreshDataRow. It is true when no stored nutrition record exists for the current
		/// PLU, and RefreshSaveBtEnable uses it to choose between add and update support.
		/// </summary>
		private bool m_bIsNewData;
		/// <summary>
		/// Set through the ref arguments of the table's setters and cleared after a load and after
		/// a completed save. SaveIfModified reads it to decide whether to prompt.
		/// </summary>
		private bool m_bIsModified;
		/// <summary>
		/// The stored PLU row of the current product, or null. SaveChanges uses it to keep the
		/// PLU's nutrition id equal to the saved record's id.
		/// </summary>
		private DataRow m_pluDataRow;
		public PluTable m_tablePlu;
        private Panel panel7;
        private ButtonEx buttonSave;
        private ButtonEx buttonPrev;
        private ButtonEx buttonNext;
        private LabelEx label1;
        private Panel panel1;
        private ButtonEx buttonCopyFrom;
        private LabelTitleEx labelPluNo;
        private LabelTitleEx label3;
        private Panel panel2;
        private LabelTitleEx labelProdDesc;
        private LabelTitleEx label4;
        private LabelEx label2;
        private LabelTitleEx label13;
        private LabelTitleEx label7;
        private ButtonEx buttonClose;
        private LabelTitleEx label5;
        private LabelTitleEx label6;
        private LabelTitleEx label8;
        private LabelTitleEx label9;
        private LabelTitleEx label10;
        private LabelTitleEx label11;
        private LabelTitleEx label12;
        private LabelTitleEx label14;
        private LabelTitleEx label15;
        private LabelTitleEx label16;
        private LabelTitleEx label17;
        private LabelTitleEx label18;
        private LabelTitleEx label19;
        private ComboBoxEx comboUnitProtein;
        private ComboBoxEx comboUnitFatTotal;
        private ComboBoxEx comboUnitEnergy;
        private ComboBoxEx comboUnitSatFat;
        private ComboBoxEx comboUnitTransFat;
        private ComboBoxEx comboUnitChole;
        private ComboBoxEx comboUnitCarb;
        private ComboBoxEx comboUnitSugare;
        private ComboBoxEx comboUnitDieFib;
        private ComboBoxEx comboUnitSodium;
        private ComboBoxEx comboUnitCalcium;
        /// <summary>
        /// Each content box has MaxLength 7 and shares textBox_KeyPress, which limits what may be
        /// typed.
        /// </summary>
        private TextBox NumConEnergy;
        private TextBox NumConProtein;
        private TextBox numContFatTotal;
        private TextBox numContSatFat;
        private TextBox numContTransFat;
        private TextBox numConCholes;
        private TextBox numConCarb;
        private TextBox numConSugare;
        private TextBox numConDieFib;
        private TextBox numConSodium;
        private TextBox numConCalcium;
        /// <summary>
        /// The four boxes numNIP1 to numNIP4 hold per-product values. The txbNIP boxes beside them
        /// hold the row names that are shared through the general setup.
        /// </summary>
        private TextBox numNIP1;
        private TextBox numNIP2;
        private TextBox numNIP3;
        private TextBox numNIP4;
        private TextBox txbNIP1;
        private TextBox txbNIP2;
        private TextBox txbNIP3;
        private TextBox txbNIP4;
        /// <summary>
        /// Created by the designer and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public EditNutritionHK()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// ChangeControlText receives the form's control collection, so it has to run after
			// InitializeComponent has created and added the controls.
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit dispose. The base class is
			// called in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNutritionHK));
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonCopyFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPluNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelProdDesc = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboUnitEnergy = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitProtein = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitFatTotal = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitSatFat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitTransFat = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitChole = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitCarb = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitSugare = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label15 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label16 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboUnitDieFib = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitSodium = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.comboUnitCalcium = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label17 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label18 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label19 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.NumConEnergy = new System.Windows.Forms.TextBox();
            this.NumConProtein = new System.Windows.Forms.TextBox();
            this.numContFatTotal = new System.Windows.Forms.TextBox();
            this.numContSatFat = new System.Windows.Forms.TextBox();
            this.numContTransFat = new System.Windows.Forms.TextBox();
            this.numConCholes = new System.Windows.Forms.TextBox();
            this.numConCarb = new System.Windows.Forms.TextBox();
            this.numConSugare = new System.Windows.Forms.TextBox();
            this.numConDieFib = new System.Windows.Forms.TextBox();
            this.numConSodium = new System.Windows.Forms.TextBox();
            this.numConCalcium = new System.Windows.Forms.TextBox();
            this.numNIP1 = new System.Windows.Forms.TextBox();
            this.numNIP2 = new System.Windows.Forms.TextBox();
            this.numNIP3 = new System.Windows.Forms.TextBox();
            this.numNIP4 = new System.Windows.Forms.TextBox();
            this.txbNIP1 = new System.Windows.Forms.TextBox();
            this.txbNIP2 = new System.Windows.Forms.TextBox();
            this.txbNIP3 = new System.Windows.Forms.TextBox();
            this.txbNIP4 = new System.Windows.Forms.TextBox();
            this.panel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel7.Controls.Add(this.buttonCopyFrom);
            this.panel7.Controls.Add(this.buttonClose);
            this.panel7.Controls.Add(this.buttonSave);
            this.panel7.Controls.Add(this.buttonPrev);
            this.panel7.Controls.Add(this.buttonNext);
            this.panel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(554, 36);
            this.panel7.TabIndex = 11;
            // 
            // buttonCopyFrom
            // 
            this.buttonCopyFrom.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCopyFrom.BackImage = null;
            this.buttonCopyFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CopyPlu;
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
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(484, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 39;
            this.buttonClose.Text = "&Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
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
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "&Save";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Left;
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
            this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Right;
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
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.RoyalBlue;
            this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.CurveNorm;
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
            this.label1.TabIndex = 12;
            this.label1.Text = "Product";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.labelPluNo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(7, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(546, 34);
            this.panel1.TabIndex = 13;
            // 
            // labelPluNo
            // 
            this.labelPluNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPluNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPluNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPluNo.Location = new System.Drawing.Point(96, 7);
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
            this.label3.Size = new System.Drawing.Size(66, 19);
            this.label3.TabIndex = 0;
            this.label3.Text = "PLU No.";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.labelProdDesc);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel2.Location = new System.Drawing.Point(7, 95);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(546, 31);
            this.panel2.TabIndex = 14;
            // 
            // labelProdDesc
            // 
            this.labelProdDesc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelProdDesc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelProdDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProdDesc.Location = new System.Drawing.Point(95, 6);
            this.labelProdDesc.Name = "labelProdDesc";
            this.labelProdDesc.Size = new System.Drawing.Size(425, 19);
            this.labelProdDesc.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(0, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "Description";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.RoyalBlue;
            this.label2.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label2.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.CurveNorm;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label2.ImageSize = new System.Drawing.Size(0, 0);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(8, 128);
            this.label2.Name = "label2";
            this.label2.NormalMessage = null;
            this.label2.Size = new System.Drawing.Size(538, 20);
            this.label2.TabIndex = 15;
            this.label2.Text = "Nutrition Facts";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(213, 162);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 18);
            this.label13.TabIndex = 23;
            this.label13.Text = "Units";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(133, 162);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 18);
            this.label7.TabIndex = 22;
            this.label7.Text = "Content";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboUnitEnergy
            // 
            this.comboUnitEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitEnergy.Enabled = false;
            this.comboUnitEnergy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitEnergy.ItemHeight = 15;
            this.comboUnitEnergy.Items.AddRange(new object[] {
            "Kcal"});
            this.comboUnitEnergy.Location = new System.Drawing.Point(206, 190);
            this.comboUnitEnergy.Name = "comboUnitEnergy";
            this.comboUnitEnergy.Size = new System.Drawing.Size(51, 24);
            this.comboUnitEnergy.TabIndex = 25;
            // 
            // comboUnitProtein
            // 
            this.comboUnitProtein.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitProtein.Enabled = false;
            this.comboUnitProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitProtein.ItemHeight = 15;
            this.comboUnitProtein.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitProtein.Location = new System.Drawing.Point(206, 218);
            this.comboUnitProtein.Name = "comboUnitProtein";
            this.comboUnitProtein.Size = new System.Drawing.Size(51, 24);
            this.comboUnitProtein.TabIndex = 27;
            // 
            // comboUnitFatTotal
            // 
            this.comboUnitFatTotal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitFatTotal.Enabled = false;
            this.comboUnitFatTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitFatTotal.ItemHeight = 15;
            this.comboUnitFatTotal.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitFatTotal.Location = new System.Drawing.Point(206, 249);
            this.comboUnitFatTotal.Name = "comboUnitFatTotal";
            this.comboUnitFatTotal.Size = new System.Drawing.Size(51, 24);
            this.comboUnitFatTotal.TabIndex = 29;
            // 
            // comboUnitSatFat
            // 
            this.comboUnitSatFat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitSatFat.Enabled = false;
            this.comboUnitSatFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitSatFat.ItemHeight = 15;
            this.comboUnitSatFat.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitSatFat.Location = new System.Drawing.Point(206, 278);
            this.comboUnitSatFat.Name = "comboUnitSatFat";
            this.comboUnitSatFat.Size = new System.Drawing.Size(51, 24);
            this.comboUnitSatFat.TabIndex = 31;
            // 
            // comboUnitTransFat
            // 
            this.comboUnitTransFat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitTransFat.Enabled = false;
            this.comboUnitTransFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitTransFat.ItemHeight = 15;
            this.comboUnitTransFat.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitTransFat.Location = new System.Drawing.Point(206, 307);
            this.comboUnitTransFat.Name = "comboUnitTransFat";
            this.comboUnitTransFat.Size = new System.Drawing.Size(51, 24);
            this.comboUnitTransFat.TabIndex = 33;
            // 
            // comboUnitChole
            // 
            this.comboUnitChole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitChole.Enabled = false;
            this.comboUnitChole.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitChole.ItemHeight = 15;
            this.comboUnitChole.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitChole.Location = new System.Drawing.Point(206, 335);
            this.comboUnitChole.Name = "comboUnitChole";
            this.comboUnitChole.Size = new System.Drawing.Size(51, 24);
            this.comboUnitChole.TabIndex = 35;
            // 
            // comboUnitCarb
            // 
            this.comboUnitCarb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitCarb.Enabled = false;
            this.comboUnitCarb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitCarb.ItemHeight = 15;
            this.comboUnitCarb.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitCarb.Location = new System.Drawing.Point(206, 364);
            this.comboUnitCarb.Name = "comboUnitCarb";
            this.comboUnitCarb.Size = new System.Drawing.Size(51, 24);
            this.comboUnitCarb.TabIndex = 37;
            // 
            // comboUnitSugare
            // 
            this.comboUnitSugare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitSugare.Enabled = false;
            this.comboUnitSugare.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitSugare.ItemHeight = 15;
            this.comboUnitSugare.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitSugare.Location = new System.Drawing.Point(206, 394);
            this.comboUnitSugare.Name = "comboUnitSugare";
            this.comboUnitSugare.Size = new System.Drawing.Size(51, 24);
            this.comboUnitSugare.TabIndex = 39;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(7, 190);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 18);
            this.label5.TabIndex = 41;
            this.label5.Text = "Energy";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(7, 218);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 18);
            this.label6.TabIndex = 42;
            this.label6.Text = "Protein";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(7, 249);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 18);
            this.label8.TabIndex = 43;
            this.label8.Text = "Fat, Total";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(7, 278);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.TabIndex = 44;
            this.label9.Text = "Saturated Fat";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(7, 307);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 20);
            this.label10.TabIndex = 45;
            this.label10.Text = "Trans Fat";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(7, 335);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 22);
            this.label11.TabIndex = 46;
            this.label11.Text = "Cholesterol";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(7, 364);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 20);
            this.label12.TabIndex = 47;
            this.label12.Text = "Carbohydrate";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(7, 394);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(94, 22);
            this.label14.TabIndex = 48;
            this.label14.Text = "Sugars";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(389, 162);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 18);
            this.label15.TabIndex = 49;
            this.label15.Text = "Content";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.Location = new System.Drawing.Point(469, 162);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 18);
            this.label16.TabIndex = 50;
            this.label16.Text = "Units";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboUnitDieFib
            // 
            this.comboUnitDieFib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitDieFib.Enabled = false;
            this.comboUnitDieFib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitDieFib.ItemHeight = 15;
            this.comboUnitDieFib.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitDieFib.Location = new System.Drawing.Point(462, 190);
            this.comboUnitDieFib.Name = "comboUnitDieFib";
            this.comboUnitDieFib.Size = new System.Drawing.Size(51, 24);
            this.comboUnitDieFib.TabIndex = 52;
            // 
            // comboUnitSodium
            // 
            this.comboUnitSodium.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitSodium.Enabled = false;
            this.comboUnitSodium.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitSodium.ItemHeight = 15;
            this.comboUnitSodium.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitSodium.Location = new System.Drawing.Point(462, 218);
            this.comboUnitSodium.Name = "comboUnitSodium";
            this.comboUnitSodium.Size = new System.Drawing.Size(51, 24);
            this.comboUnitSodium.TabIndex = 54;
            // 
            // comboUnitCalcium
            // 
            this.comboUnitCalcium.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboUnitCalcium.Enabled = false;
            this.comboUnitCalcium.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboUnitCalcium.ItemHeight = 15;
            this.comboUnitCalcium.Items.AddRange(new object[] {
            "mg",
            "g"});
            this.comboUnitCalcium.Location = new System.Drawing.Point(462, 249);
            this.comboUnitCalcium.Name = "comboUnitCalcium";
            this.comboUnitCalcium.Size = new System.Drawing.Size(51, 24);
            this.comboUnitCalcium.TabIndex = 56;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(280, 190);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 20);
            this.label17.TabIndex = 61;
            this.label17.Text = "Dietary Fiber";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(280, 218);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(103, 20);
            this.label18.TabIndex = 62;
            this.label18.Text = "Sodium";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(280, 249);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(103, 20);
            this.label19.TabIndex = 63;
            this.label19.Text = "Calcium";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumConEnergy
            // 
            this.NumConEnergy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.NumConEnergy.Location = new System.Drawing.Point(126, 190);
            this.NumConEnergy.MaxLength = 7;
            this.NumConEnergy.Name = "NumConEnergy";
            this.NumConEnergy.Size = new System.Drawing.Size(72, 21);
            this.NumConEnergy.TabIndex = 24;
            this.NumConEnergy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // NumConProtein
            // 
            this.NumConProtein.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.NumConProtein.Location = new System.Drawing.Point(126, 218);
            this.NumConProtein.MaxLength = 7;
            this.NumConProtein.Name = "NumConProtein";
            this.NumConProtein.Size = new System.Drawing.Size(72, 21);
            this.NumConProtein.TabIndex = 26;
            this.NumConProtein.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numContFatTotal
            // 
            this.numContFatTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numContFatTotal.Location = new System.Drawing.Point(126, 249);
            this.numContFatTotal.MaxLength = 7;
            this.numContFatTotal.Name = "numContFatTotal";
            this.numContFatTotal.Size = new System.Drawing.Size(72, 21);
            this.numContFatTotal.TabIndex = 28;
            this.numContFatTotal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numContSatFat
            // 
            this.numContSatFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numContSatFat.Location = new System.Drawing.Point(126, 278);
            this.numContSatFat.MaxLength = 7;
            this.numContSatFat.Name = "numContSatFat";
            this.numContSatFat.Size = new System.Drawing.Size(72, 21);
            this.numContSatFat.TabIndex = 30;
            this.numContSatFat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numContTransFat
            // 
            this.numContTransFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numContTransFat.Location = new System.Drawing.Point(126, 306);
            this.numContTransFat.MaxLength = 7;
            this.numContTransFat.Name = "numContTransFat";
            this.numContTransFat.Size = new System.Drawing.Size(72, 21);
            this.numContTransFat.TabIndex = 32;
            this.numContTransFat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numConCholes
            // 
            this.numConCholes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numConCholes.Location = new System.Drawing.Point(126, 335);
            this.numConCholes.MaxLength = 7;
            this.numConCholes.Name = "numConCholes";
            this.numConCholes.Size = new System.Drawing.Size(72, 21);
            this.numConCholes.TabIndex = 34;
            this.numConCholes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numConCarb
            // 
            this.numConCarb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numConCarb.Location = new System.Drawing.Point(126, 364);
            this.numConCarb.MaxLength = 7;
            this.numConCarb.Name = "numConCarb";
            this.numConCarb.Size = new System.Drawing.Size(72, 21);
            this.numConCarb.TabIndex = 36;
            this.numConCarb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numConSugare
            // 
            this.numConSugare.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numConSugare.Location = new System.Drawing.Point(126, 394);
            this.numConSugare.MaxLength = 7;
            this.numConSugare.Name = "numConSugare";
            this.numConSugare.Size = new System.Drawing.Size(72, 21);
            this.numConSugare.TabIndex = 38;
            this.numConSugare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numConDieFib
            // 
            this.numConDieFib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numConDieFib.Location = new System.Drawing.Point(382, 190);
            this.numConDieFib.MaxLength = 7;
            this.numConDieFib.Name = "numConDieFib";
            this.numConDieFib.Size = new System.Drawing.Size(72, 21);
            this.numConDieFib.TabIndex = 51;
            this.numConDieFib.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numConSodium
            // 
            this.numConSodium.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numConSodium.Location = new System.Drawing.Point(382, 218);
            this.numConSodium.MaxLength = 7;
            this.numConSodium.Name = "numConSodium";
            this.numConSodium.Size = new System.Drawing.Size(72, 21);
            this.numConSodium.TabIndex = 53;
            this.numConSodium.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numConCalcium
            // 
            this.numConCalcium.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numConCalcium.Location = new System.Drawing.Point(382, 249);
            this.numConCalcium.MaxLength = 7;
            this.numConCalcium.Name = "numConCalcium";
            this.numConCalcium.Size = new System.Drawing.Size(72, 21);
            this.numConCalcium.TabIndex = 55;
            this.numConCalcium.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numNIP1
            // 
            this.numNIP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numNIP1.Location = new System.Drawing.Point(382, 278);
            this.numNIP1.MaxLength = 7;
            this.numNIP1.Name = "numNIP1";
            this.numNIP1.Size = new System.Drawing.Size(72, 21);
            this.numNIP1.TabIndex = 57;
            this.numNIP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numNIP2
            // 
            this.numNIP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numNIP2.Location = new System.Drawing.Point(382, 306);
            this.numNIP2.MaxLength = 7;
            this.numNIP2.Name = "numNIP2";
            this.numNIP2.Size = new System.Drawing.Size(72, 21);
            this.numNIP2.TabIndex = 58;
            this.numNIP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numNIP3
            // 
            this.numNIP3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numNIP3.Location = new System.Drawing.Point(382, 334);
            this.numNIP3.MaxLength = 7;
            this.numNIP3.Name = "numNIP3";
            this.numNIP3.Size = new System.Drawing.Size(72, 21);
            this.numNIP3.TabIndex = 59;
            this.numNIP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numNIP4
            // 
            this.numNIP4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numNIP4.Location = new System.Drawing.Point(382, 359);
            this.numNIP4.MaxLength = 7;
            this.numNIP4.Name = "numNIP4";
            this.numNIP4.Size = new System.Drawing.Size(72, 21);
            this.numNIP4.TabIndex = 60;
            this.numNIP4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // txbNIP1
            // 
            this.txbNIP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txbNIP1.Location = new System.Drawing.Point(280, 278);
            this.txbNIP1.MaxLength = 15;
            this.txbNIP1.Name = "txbNIP1";
            this.txbNIP1.Size = new System.Drawing.Size(80, 21);
            this.txbNIP1.TabIndex = 68;
            this.txbNIP1.Text = "NIP 1";
            // 
            // txbNIP2
            // 
            this.txbNIP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txbNIP2.Location = new System.Drawing.Point(280, 306);
            this.txbNIP2.MaxLength = 15;
            this.txbNIP2.Name = "txbNIP2";
            this.txbNIP2.Size = new System.Drawing.Size(80, 21);
            this.txbNIP2.TabIndex = 69;
            this.txbNIP2.Text = "NIP 2";
            // 
            // txbNIP3
            // 
            this.txbNIP3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txbNIP3.Location = new System.Drawing.Point(280, 334);
            this.txbNIP3.MaxLength = 15;
            this.txbNIP3.Name = "txbNIP3";
            this.txbNIP3.Size = new System.Drawing.Size(80, 21);
            this.txbNIP3.TabIndex = 70;
            this.txbNIP3.Text = "NIP 3";
            // 
            // txbNIP4
            // 
            this.txbNIP4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txbNIP4.Location = new System.Drawing.Point(280, 360);
            this.txbNIP4.MaxLength = 15;
            this.txbNIP4.Name = "txbNIP4";
            this.txbNIP4.Size = new System.Drawing.Size(80, 21);
            this.txbNIP4.TabIndex = 71;
            this.txbNIP4.Text = "NIP 4";
            // 
            // EditNutritionHK
            // 
            this.ClientSize = new System.Drawing.Size(553, 458);
            this.Controls.Add(this.txbNIP4);
            this.Controls.Add(this.txbNIP3);
            this.Controls.Add(this.txbNIP2);
            this.Controls.Add(this.txbNIP1);
            this.Controls.Add(this.numNIP4);
            this.Controls.Add(this.numNIP3);
            this.Controls.Add(this.numNIP2);
            this.Controls.Add(this.numNIP1);
            this.Controls.Add(this.numConCalcium);
            this.Controls.Add(this.numConSodium);
            this.Controls.Add(this.numConDieFib);
            this.Controls.Add(this.numConSugare);
            this.Controls.Add(this.numConCarb);
            this.Controls.Add(this.numConCholes);
            this.Controls.Add(this.numContTransFat);
            this.Controls.Add(this.numContSatFat);
            this.Controls.Add(this.numContFatTotal);
            this.Controls.Add(this.NumConProtein);
            this.Controls.Add(this.NumConEnergy);
            this.Controls.Add(this.comboUnitCalcium);
            this.Controls.Add(this.comboUnitSodium);
            this.Controls.Add(this.comboUnitDieFib);
            this.Controls.Add(this.comboUnitSugare);
            this.Controls.Add(this.comboUnitCarb);
            this.Controls.Add(this.comboUnitChole);
            this.Controls.Add(this.comboUnitEnergy);
            this.Controls.Add(this.comboUnitProtein);
            this.Controls.Add(this.comboUnitFatTotal);
            this.Controls.Add(this.comboUnitSatFat);
            this.Controls.Add(this.comboUnitTransFat);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel7);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNutritionHK";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Nutrition HongKong";
            this.Load += new System.EventHandler(this.EditNutritionHK_Load);
            this.panel7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void EditNutritionHK_Load(object sender, System.EventArgs e)
		{
			// With no products there is nothing to show, so the dialog closes at once.
			if (m_aPluSummary.Count == 0)
			{
				Close();
				return;
			}

			PluSummaryComparer bsComparer = new PluSummaryComparer();
			// BinarySearch only works if the summary list is sorted in the order
			// PluSummaryComparer uses. A PLU that is not found gives a negative index, which falls
			// back to the first entry.
			m_nCurrentIdx = m_aPluSummary.BinarySearch(m_nCurrentPluNo, bsComparer);
			if (m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count)
			{
				m_nCurrentIdx = 0;
				// The fallback changes the PLU number as well as the index, so the label and the
				// data agree. For example, with PLUs 10, 20 and 30 and a request for 25, the
				// search returns a negative index, so the index becomes 0 and the PLU becomes 10.
				m_nCurrentPluNo = ((PluSummary)m_aPluSummary[0]).m_nPluNo;
			}

			// RefreshDataRow has to run before RefreshDisplay, because the display reads
			// m_dataRow.
			RefreshEnable();
			RefreshDataRow();
			RefreshDisplay();
			// This must follow RefreshDataRow because it reads m_bIsNewData, which is set there.
			// It also overrides whatever Save state RefreshEnable chose just before.
			RefreshSaveBtEnable();	
			// The NIP names are read once, here. Moving between products does not reload them
			// because they are not per product.
			GetGeneralSetupValue();

			// The database name is appended so the title shows which database is being edited.
			Text += " - " + m_SlpClient.GetDBName;
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			DoNext();
		}

		private void DoNext()
		{
			// The prompt comes first. A Cancel, or a save that does not finish, leaves the index
			// and the screen unchanged.
			if (!SaveIfModified())
				return;
			// At the last product the click still runs the save prompt but does not move.
			if (m_nCurrentIdx < m_aPluSummary.Count-1)
			{
				m_nCurrentIdx++;
				PluSummary summary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
				m_nCurrentPluNo = summary.m_nPluNo;
				RefreshDataRow();
				RefreshDisplay();
				// RefreshEnable runs before RefreshSaveBtEnable, so the latter has the final say
				// on the Save button.
				RefreshEnable();
				RefreshSaveBtEnable();	
			}
		}

		/// <summary>
		/// Gives the final state of the Save button. For example, a new record on a client that
		/// supports both add and update is first enabled by the add branch, and is then disabled if
		/// its summary control flag marks a host PLU.
		/// </summary>
		private void RefreshSaveBtEnable()
		{
			if (m_bIsNewData)
			{
				// A new record needs add support on the client and an existing one needs update
				// support. The button state follows whichever applies.
				if (m_SlpClient.IsDataAddSupported(SlpDataTableId.NutritionTable))
					buttonSave.Enabled = true;
				else
					buttonSave.Enabled = false;
			}
			else
			{
				if (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NutritionTable))
					buttonSave.Enabled = true;
				else
					buttonSave.Enabled = false;
			}
			// A host PLU cannot be saved from here when updates are supported.
			if (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NutritionTable) &&
				SlpUtils.IsHostPlu(((PluSummary)m_aPluSummary[m_nCurrentIdx]).m_nControlFlag))
				buttonSave.Enabled = false;
		}

		private void RefreshEnable()
		{
			//
			// check if it's HOST PLU
			//
			if (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NutritionTable))
			{
				// The bounds check guards the summary lookup. When updates are not supported, the
				// Save state set earlier is left as it was.
				if (m_nCurrentIdx >= 0 && m_nCurrentIdx < m_aPluSummary.Count)
				{
					PluSummary summary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
					// A host PLU cannot be saved from here when updates are supported.
					buttonSave.Enabled = !SlpUtils.IsHostPlu(summary.m_nControlFlag);
				}
			}
			
			// When m_bAllowNew is false, both navigation buttons stay disabled, whatever the
			// position in the list.
			buttonNext.Enabled = (m_bAllowNew && (m_nCurrentIdx < m_aPluSummary.Count - 1));
			// A worked example: with 3 entries and index 2, Next is disabled and Prev is enabled.
			// With 1 entry, both are disabled.
			buttonPrev.Enabled = (m_bAllowNew && m_nCurrentIdx > 0);
		}

		private void RefreshDataRow()
		{
			DataTable tableValues;
			// On a read error the previous row contents stay as they were, and the caller goes on
			// to display them.
			SlpErrCode errCode = m_tableNutr.Get(m_nCurrentPluNo, out tableValues);
			// On this early return, m_bIsNewData and m_pluDataRow also keep their values from the
			// previous product.
			if (errCode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}

			// One row object is created from the first result table and reused for every product.
			// Values are copied into it rather than replacing it.
			if (m_dataRow == null)
				m_dataRow = tableValues.NewRow();
			if (tableValues.Rows.Count > 0)
			{			
				// Only the first stored row is used, and its values are copied into the working
				// row, so references to m_dataRow held elsewhere stay valid.
				m_tableNutr.CopyRowValues(m_dataRow, tableValues.Rows[0]);
				m_bIsNewData = false;
			}
			else
			{
				// No stored nutrition exists for this PLU, so defaults keyed to it are used. The
				// record is then treated as new, and the later save adds it instead of updating.
				m_tableNutr.SetDefaults(m_dataRow, m_nCurrentPluNo);
				m_bIsNewData = true;
			}
			// The unit index of these items is forced to 1, which is "g" in the combos' mg/g
			// lists. Any stored unit for them is overridden on every load.
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_0,
				1, ref m_bIsModified);
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_1,
				1, ref m_bIsModified);
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_4,
				1, ref m_bIsModified);
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5,
				1, ref m_bIsModified);
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_6,
				1, ref m_bIsModified);
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_7,
				1, ref m_bIsModified);
			m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_13,
				1, ref m_bIsModified);
			// The unit changes forced above must not count as user edits. The flag is cleared so
			// moving to another product does not prompt to save.
			m_bIsModified = false;

			//
			// additional plu-specific features
			//
			errCode = m_tablePlu.Get(m_nCurrentPluNo, out tableValues);
			// If the PLU record is missing or the read fails, the PLU row is left null. The
			// nutrition id link is then not updated on save.
			if (errCode == SlpErrCode.ERR_OK && tableValues.Rows.Count > 0)
				m_pluDataRow = tableValues.Rows[0];
			else
				m_pluDataRow = null;
		}

		/// <summary>
		/// Returns true when the caller may leave the current product, and false when it must stay
		/// on it.
		/// </summary>
		private bool SaveIfModified()
		{
			// The text boxes are read into the row first, so edits not yet stored still set the
			// modified flag.
			GetEnteredValues();
			// When Save is disabled, for a host PLU or when the client lacks support, edits are
			// dropped without any prompt.
			if (m_bIsModified && buttonSave.Enabled)
			{
				// Yes saves and goes on, No drops the edits and goes on, and Cancel or a save that
				// does not succeed returns false so the caller stays on the current product.
				DialogResult answer = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
				if (answer == DialogResult.Yes)
				{
					SaveChanges();
					// SaveChanges clears the flag only at its end. A flag that is still true means
					// SaveChanges returned early, for example because the stored record could not
					// be read.
					if (m_bIsModified)
						return false;
				}
				else if (answer == DialogResult.Cancel)
					return false;
			}
			return true;
		}

		private void GetGeneralSetupValue()
		{
			// Get NIP number
			object setup;
			// The second argument is false here, unlike SetGeneralsetupValue, which passes true
			// and then unlocks after writing.
			SlpErrCode errCode = m_SlpClient.GetSetupObject(SlpSetupType.GENERAL, false, out setup);
			if (errCode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}
			// An empty stored name keeps the text the box already has, which at first is the
			// designer's "NIP n".
			if (((SlpGeneralSetup)setup).m_sNip1.Length > 0)
			{
				txbNIP1.Text = ((SlpGeneralSetup)setup).m_sNip1;
			}
			
			if (((SlpGeneralSetup)setup).m_sNip2.Length > 0)
			{
				txbNIP2.Text = ((SlpGeneralSetup)setup).m_sNip2;
			}

			if (((SlpGeneralSetup)setup).m_sNip3.Length > 0)
			{
				txbNIP3.Text = ((SlpGeneralSetup)setup).m_sNip3;
			}

			if (((SlpGeneralSetup)setup).m_sNip4.Length > 0)
			{
				txbNIP4.Text = ((SlpGeneralSetup)setup).m_sNip4;
			}
		}

		private void SetGeneralsetupValue()
		{
			// Store NIP names
			object setup;
			// The setup is fetched with the lock flag set to true, and released after the write
			// below. On a failed fetch the method returns before any write or unlock.
			SlpErrCode errCode = m_SlpClient.GetSetupObject(SlpSetupType.GENERAL, true, out setup);
			if (errCode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}
			((SlpGeneralSetup)setup).m_sNip1 = txbNIP1.Text;
			((SlpGeneralSetup)setup).m_sNip2 = txbNIP2.Text;
			((SlpGeneralSetup)setup).m_sNip3 = txbNIP3.Text;
			((SlpGeneralSetup)setup).m_sNip4 = txbNIP4.Text;

			// The names are stored exactly as typed. An empty box stores an empty name, which
			// GetGeneralSetupValue later treats as unset, showing the box's existing text instead.
			m_SlpClient.PutSetupObject(SlpSetupType.GENERAL, setup);
			m_SlpClient.LockSetupObject(SlpSetupType.GENERAL, false);
		}

		private void GetEnteredValues()
		{
			try
			{
				// Each item's value and unit go into the row. Any item that differs from the row
				// sets m_bIsModified through the ref argument.
				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_12, NumConEnergy.Text.ToString(), ref m_bIsModified);
				// The unit combos are disabled, so each SelectedIndex read here is the one that
				// RefreshDisplay set from the row.
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_12, comboUnitEnergy.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_6, NumConProtein.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_6, comboUnitProtein.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_0, numContFatTotal.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_0, comboUnitFatTotal.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_1, numContSatFat.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_1, comboUnitSatFat.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_13, numContTransFat.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_13, comboUnitTransFat.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_2, numConCholes.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_2, comboUnitChole.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_4, numConCarb.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_4, comboUnitCarb.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_7, numConSugare.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_7, comboUnitSugare.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5, numConDieFib.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5, comboUnitDieFib.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5, numConDieFib.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5, comboUnitDieFib.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_3, numConSodium.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_3, comboUnitSodium.SelectedIndex, ref m_bIsModified);

				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_10, numConCalcium.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_10, comboUnitCalcium.SelectedIndex, ref m_bIsModified);

				// The four extra rows store only a value. Their names live in the general setup
				// and are shared by all products.
				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_15, numNIP1.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_16, numNIP2.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_17, numNIP3.Text.ToString(), ref m_bIsModified);
				m_tableNutr.SetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_18, numNIP4.Text.ToString(), ref m_bIsModified);
			}
			catch (Exception x)
			{
				// A failure is logged and shown, but it is not raised. Values set before the
				// failing item stay in the row.
				SlpClient.m_EventLog.LogException(x);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_EXCEPT, x.Message);
			}
		}

		private void textConEnergy_Load(object sender, System.EventArgs e)
		{
		}

		private void RefreshDisplay()
		{
			try
			{
				// The index is set by Load or by navigation and always lies within the list here.
				// The description comes from the summary, not from the database.
				PluSummary summary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
				// The label shows m_nCurrentPluNo rather than the summary's number. Navigation
				// sets both from the same entry, so they agree.
				labelPluNo.Text = m_nCurrentPluNo.ToString();
				labelProdDesc.Text = summary.m_sDescLine1;

				// The values come back as strings formatted by the nutrition table, and each unit
				// index selects the matching entry in the combo's fixed list.
				NumConEnergy.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_12);
				comboUnitEnergy.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_12);

				NumConProtein.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_6);
				comboUnitProtein.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_6);

				numContFatTotal.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_0);
				comboUnitFatTotal.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_0);

				numContSatFat.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_1);
				comboUnitSatFat.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_1);

				numContTransFat.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_13);
				comboUnitTransFat.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_13);

				numConCholes.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_2);
				comboUnitChole.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_2);

				numConCarb.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_4);
				comboUnitCarb.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_4);

				numConSugare.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_7);
				comboUnitSugare.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_7);

				numConDieFib.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5);
				comboUnitDieFib.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_5);

				numConSodium.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_3);
				comboUnitSodium.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_3);
				
				numConCalcium.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_10);
				comboUnitCalcium.SelectedIndex = m_tableNutr.GetPerServeUnitIdx(m_dataRow, NutritionItems.CONTENT_PER_SERVE_10);

				//
				// New extended Line
				//
				numNIP1.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_15);
				numNIP2.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_16);
				numNIP3.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_17);
				numNIP4.Text = m_tableNutr.GetPerServeValue(m_dataRow, NutritionItems.CONTENT_PER_SERVE_18);
			}
			catch (Exception x)
			{
				// A failure part way through leaves the boxes after the failing item showing the
				// previous product's values.
				SlpClient.m_EventLog.LogException(x);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_EXCEPT, x.Message);
			}
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			DoPrev();
		}

		private void DoPrev()
		{
			// This mirrors DoNext. A Cancel, or a save that does not finish, keeps the current
			// product on screen.
			if (!SaveIfModified())
				return;
			// At the first product the click still runs the save prompt but does not move.
			if (m_nCurrentIdx > 0)
			{
				// The index and the PLU number move together. The row, the display and the button
				// states are then rebuilt in the same order as in DoNext.
				m_nCurrentIdx--;
				PluSummary summary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
				m_nCurrentPluNo = summary.m_nPluNo;
				RefreshDataRow();
				RefreshDisplay();
				RefreshEnable();	
				RefreshSaveBtEnable();	
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The boxes are read into the row first, so SaveChanges writes what is on screen even
			// if the user never left a box.
			GetEnteredValues();
			// The NIP names are stored before the product record. Both steps run on each Save
			// click.
			SetGeneralsetupValue();
			// This runs without a prompt and without checking m_bIsModified, so every click
			// updates the table and sends to the scale.
			SaveChanges();
		}

		/// <summary>
		/// The stored record is read again here, rather than relying on m_bIsNewData. Whether this
		/// is an add or an update is therefore decided by the database at save time.
		/// </summary>
		private void SaveChanges()
		{
			//
			// Read the current record from the database.
			//
			DataTable tableList;
			DataRow dbRow = null;

			bool bHasChanges = false;

			// A read failure returns before anything is logged, written or sent, and leaves
			// m_bIsModified set.
			SlpErrCode errCode = m_tableNutr.Get(m_nCurrentPluNo, out tableList);
			if (errCode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}
			if (tableList.Rows.Count > 0)
				dbRow = tableList.Rows[0];
			if (dbRow == null)
				m_SlpClient.LogAddition(m_tableNutr, m_nCurrentPluNo);
			else
				m_SlpClient.LogUpdate(m_tableNutr, m_nCurrentPluNo);
			// The log compares the row as stored with the edited row. It runs before the copy
			// below, while dbRow still holds the old values, or null for an addition.
			m_tableNutr.LogDetails(SlpClient.m_EventLog, dbRow, m_dataRow);

			if (dbRow == null)
			{
				dbRow = tableList.NewRow();
				m_tableNutr.CopyRowValues(dbRow, m_dataRow);
				tableList.Rows.Add(dbRow);
				// A new nutrition record needs the PLU record sent as well. This flag asks for
				// that at the end.
				bHasChanges = true;		// Set NutrId to PLU file
			}
			else
			{
				m_tableNutr.CopyRowValues(dbRow, m_dataRow);
			}

			// tableList now holds either the updated stored row or the newly added one, and Update
			// writes whichever it is.
			m_tableNutr.Update(tableList);

			// Send to the scale
			m_SlpClient.SendToScale(SlpDataTableId.NutritionTable, m_nCurrentPluNo);

			// The flag is cleared only after the database update and the send, so a later
			// navigation does not prompt again.
			m_bIsModified = false;

			//
			// Additional features for PLU file
			//
			if (dbRow != null && m_pluDataRow != null)
			{
				// Column 0 of the nutrition row holds its id, and PLU column 78 holds the
				// nutrition id the PLU points to. They are kept equal here.
				int nNutrId = Convert.ToInt32(dbRow[0].ToString());
				int nCurrNutrId = m_tablePlu.GetNumericValue(m_pluDataRow, 78);
				// For example, if the saved record's id is 42 and the PLU points to 0, the PLU row
				// and the client's table both get 42, and the PLU is sent once. If both are
				// already 42, nothing changes here.
				if (nNutrId != nCurrNutrId)
				{
					m_tablePlu.SetValue(m_pluDataRow, 78, nNutrId);
					// SetValue changes only the local PLU row, while SetTableValue writes the same
					// value through the client.
					m_SlpClient.SetTableValue(SlpDataTableId.PluTable, m_nCurrentPluNo, 78, nNutrId);
					m_SlpClient.SendToScale(SlpDataTableId.PluTable, m_nCurrentPluNo);
					// The PLU has just been sent with its new link, so the flag is cleared to
					// avoid sending it twice.
					bHasChanges = false;		// send done in PLU
				}
			}

			//
			// Send PLU info too
			if (bHasChanges)
				m_SlpClient.SendToScale(SlpDataTableId.PluTable, m_nCurrentPluNo);
		}

		private void buttonCopyFrom_Click(object sender, System.EventArgs e)
		{
			int nPluNo;
			// Any result other than ERR_OK leaves the screen and the flags unchanged.
			if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PluTable, (int)m_nCurrentPluNo, out nPluNo) != SlpErrCode.ERR_OK)
				return;
			// Picking the same PLU would copy a record onto itself, so nothing is done.
			if (nPluNo == m_nCurrentPluNo)
				return;

			DataTable tableNutr;
			SlpErrCode errCode = m_tableNutr.Get(nPluNo, out tableNutr);
			if (errCode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}
			// With no stored nutrition for the chosen PLU, nothing is copied and only a message is
			// shown.
			if (tableNutr.Rows.Count > 0)
			{
				// Copying replaces every value on screen, so the user must confirm first.
				DialogResult answer = MessageBox.Show(ResourceManage.GetString("MsgAskOverwritePlu"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);
				if (answer == DialogResult.OK)
				{
					// The source row's key column is set to the current PLU before copying. This
					// keeps m_dataRow tied to the product being edited and not to the one copied
					// from.
					m_tableNutr.SetValue(tableNutr.Rows[0], 0, (decimal)m_nCurrentPluNo);
					// tableNutr is never passed to Update in this method, so the changed key stays
					// local and the source PLU's stored record is not rewritten.
					m_tableNutr.CopyRowValues(m_dataRow, tableNutr.Rows[0]);
					RefreshDisplay();
					// Copied values count as an edit, so leaving this product prompts to save
					// them.
					m_bIsModified = true;
				}
			}
			else
			{
				MessageBox.Show(ResourceManage.GetString("MsgNoNutritionInDb"), SlpApp.theApp.sSoftName);
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			DoClose();
		}

		private void DoClose()
		{
			if (!SaveIfModified())
				return;

			// The NIP names belong to the general setup, not to a product. They are written on
			// close whatever answer was given to the save prompt.
			SetGeneralsetupValue();

			// The form closes only after SaveIfModified returns true. A Cancel, or a save that
			// does not finish, keeps the dialog open.
			Close();
		}

		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Keys other than the locale decimal separator must be a digit, a control key or ','.
			// Both the separator from SlpConvert and ',' count as a decimal point, so either may
			// be typed.
			if (e.KeyChar != SlpConvert.GetDecPtChar()) 
			{
				// For example, if SlpConvert returns '.', then 'a' is blocked, while ',', digits
				// and backspace go through to the checks below.
				if ((e.KeyChar != GetDecPtChar()) && (!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)))
				{
					e.Handled = true;
					return;
				}
			}

			// Only one decimal point per box is allowed. If the text already holds either
			// separator character, a second one of either kind is rejected.
			if ((SlpConvert.GetDecPtChar() == e.KeyChar) || (GetDecPtChar() == e.KeyChar))
			{
				// An empty box always accepts the first separator. For example, ',' typed into ""
				// gives ",", but ',' typed into "1.5" or "1,5" is rejected.
				if (((TextBox)sender).Text.Length > 0)
				{
					if (((TextBox)sender).Text.IndexOf(SlpConvert.GetDecPtChar().ToString()) >= 0)
					{
						e.Handled = true;
					}

					if (((TextBox)sender).Text.IndexOf(GetDecPtChar().ToString()) >= 0)
					{
						e.Handled = true;
					}
				}
			}
			else
			{
				// Key code 8 is backspace. With MaxLength 7, a box holding six digits and no
				// separator takes no seventh digit, only a point. For example "123456" can become
				// "123456." but not "1234567".
				if ((((TextBox)sender).Text.Length == 6) && (e.KeyChar != 8))
				{
					// Both '.' and ',' are searched for literally here. For example, "12,345" has
					// a comma, so a sixth digit is allowed and gives "12,3456".
					int commapos = ((TextBox)sender).Text.IndexOf(",");
					int ptpos = ((TextBox)sender).Text.IndexOf(".");
					if ((commapos < 0) && (ptpos < 0))
					{
						e.Handled = true;
					}
				}
			}

		}

		/// <summary>
		/// A fixed comma, whatever the locale. Together with the SlpConvert separator, this lets
		/// two characters act as the decimal point.
		/// </summary>
		private char GetDecPtChar()
		{
			return ',';
		}
	}
}

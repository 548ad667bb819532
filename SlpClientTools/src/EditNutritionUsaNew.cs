/*
 * Edits the nutrition record of one product at a time and steps through a list of product
 * summaries with Prev and Next. RefreshDataRow loads the stored row, or defaults, into the working
 * row m_dataRow, and RefreshDisplay copies that row into the text boxes. GetEnteredValues copies
 * the boxes back by fixed column numbers and sets m_bIsModified, and SaveChanges writes m_dataRow
 * to the database and sends it to the scales. Every move away from a product (Prev, Next, Close)
 * first goes through SaveIfModified, which can cancel the move. The caller must set m_SlpClient,
 * m_tableNutr, m_aPluSummary and m_nCurrentPluNo before the form loads, because the Load handler
 * reads all four.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditNutritionUsaNew.
	/// </summary>
	public class EditNutritionUsaNew : FormEx
	{
		/// <summary>
		/// The client object supplies event logging, the add and update permission checks, sending
		/// records to the scales, and the database name shown in the title bar.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// All database reads and writes and all column access by number go through this table
		/// object. The column numbers used in this class only make sense for its row layout.
		/// </summary>
		public NutritionUSATable m_tableNutr;
		/// <summary>
		/// This is the PLU number of the product being edited. The caller sets it to choose the
		/// starting product. Load replaces it with the first product's number when it is not found
		/// in m_aPluSummary.
		/// </summary>
		public long m_nCurrentPluNo;
		/// <summary>
		/// This is the position of the current product in m_aPluSummary. Load, DoPrev and DoNext
		/// keep it in step with m_nCurrentPluNo, and RefreshDisplay uses it to find the
		/// description.
		/// </summary>
		public int m_nCurrentIdx;
		/// <summary>
		/// This is the working copy of the nutrition row. RefreshDataRow creates it once from the
		/// table schema and then only overwrites its values for each product.
		/// </summary>
		public DataRow m_dataRow;
		/// <summary>
		/// This list holds PluSummary entries sorted as PluSummaryComparer expects, so that Load
		/// can binary-search it. If the list is empty, the dialog closes as soon as it loads.
		/// </summary>
		public ArrayList m_aPluSummary;
		/// <summary>
		/// This flag is read only at load, where it sets the enabled state of both Prev and Next.
		/// </summary>
		public bool m_bAllowNew = true;

		public bool m_bPluSaved = false;
		public bool m_bIsOtherModified = false;
		
		/// <summary>
		/// m_bIsNewData is true when the current product has no stored nutrition row. m_bIsModified
		/// becomes true when GetEnteredValues finds a changed box or Copy From succeeds. It is
		/// cleared by RefreshDataRow, by a successful SaveChanges, or by answering No in the save
		/// prompt.
		/// </summary>
		private bool m_bIsNewData, m_bIsModified;

		/// <summary>
		/// InitializeComponent wires the Save, Prev, Next, Close and Copy From buttons to the click
		/// handlers at the end of the class.
		/// </summary>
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
		/// <summary>
		/// The three serving boxes sit above the tabs and map to columns 1 to 3.
		/// </summary>
		private TextBox textServePerPack;
		private TextBox textServeSize;
		private TextBox textServeSize2;
		private LabelTitleEx labelServeSize;
		private LabelTitleEx labelServePerPack;
		private LabelTitleEx labelServeSize2;
		private LabelTitleEx labelServeSize1;
		/// <summary>
		/// The tab control holds three pages: Form #1, Form #2 and Free. All boxes are filled and
		/// read regardless of which page is showing.
		/// </summary>
		private TabEx tabEx1;
		private TabPage tabPageForm1;
		private TabPage tabPageForm2;
		private TabPage tabPageFree;
		/// <summary>
		/// On each form, every nutrient has a content box with MaxLength 8. Most nutrients also
		/// have a percent box with MaxLength 5. Calories, trans fat and protein have only a content
		/// box.
		/// </summary>
		private TextBox textTitle1;
		private LabelTitleEx labelTitle1;
		private LabelTitleEx labelPer1;
		private LabelTitleEx labelContent1;
		private TextBox textContCalories1;
		private LabelTitleEx labelCalories1;
		private TextBox textContTotalFat1;
		private LabelTitleEx labelTotalFat1;
		private TextBox textContPotassium1;
		private LabelTitleEx labelPotassium1;
		private TextBox textContIron1;
		private LabelTitleEx labelIron1;
		private TextBox textContCalcium1;
		private LabelTitleEx labelCalcium1;
		private TextBox textContVitaminD1;
		private LabelTitleEx labelVitaminD1;
		private TextBox textContProtein1;
		private LabelTitleEx labelProtein1;
		private TextBox textContAddedSugar1;
		private LabelTitleEx labelAddedSugar1;
		private TextBox textContTotalSugar1;
		private LabelTitleEx labelTotalSugar1;
		private TextBox textContDietary1;
		private LabelTitleEx labelDietary1;
		private TextBox textContCarbo1;
		private LabelTitleEx labelCarbo1;
		private TextBox textContSodium1;
		private LabelTitleEx labelSodium1;
		private TextBox textContCholesterol1;
		private LabelTitleEx labelCholesterol1;
		private TextBox textContTrans1;
		private LabelTitleEx labelTrans1;
		private TextBox textContSaturated1;
		private LabelTitleEx labelSaturated1;
		private TextBox textContFree5;
		private TextBox textContFree4;
		private TextBox textContFree3;
		private TextBox textContFree2;
		private TextBox textContFree1;
		private LabelTitleEx labelPer3;
		private LabelTitleEx labelContent3;
		private TextBox textContPotassium2;
		private LabelTitleEx labelPotassium2;
		private TextBox textContIron2;
		private LabelTitleEx labelIron2;
		private TextBox textContCalcium2;
		private LabelTitleEx labelCalcium2;
		private TextBox textContVitaminD2;
		private LabelTitleEx labelVitaminD2;
		private TextBox textContProtein2;
		private LabelTitleEx labelProtein2;
		private TextBox textContAddedSugar2;
		private LabelTitleEx labelAddedSugar2;
		private TextBox textContTotalSugar2;
		private LabelTitleEx labelTotalSugar2;
		private TextBox textContDietary2;
		private LabelTitleEx labelDietary2;
		private TextBox textContCarbo2;
		private LabelTitleEx labelCarbo2;
		private TextBox textContSodium2;
		private LabelTitleEx labelSodium2;
		private TextBox textContCholesterol2;
		private LabelTitleEx labelCholesterol2;
		private TextBox textContTrans2;
		private LabelTitleEx labelTrans2;
		private TextBox textContSaturated2;
		private LabelTitleEx labelSaturated2;
		private TextBox textContTotalFat2;
		private LabelTitleEx labelTotalFat2;
		private TextBox textContCalories2;
		private LabelTitleEx labelCalories2;
		private LabelTitleEx labelPer2;
		private LabelTitleEx labelContent2;
		private TextBox textTitle2;
		private LabelTitleEx labelTitle2;
		private TextBox textPerPotassium1;
		private TextBox textPerIron1;
		private TextBox textPerCalcium1;
		private TextBox textPerVitaminD1;
		private TextBox textPerAddedSugar1;
		private TextBox textPerDietary1;
		private TextBox textPerCarbo1;
		private TextBox textPerSodium1;
		private TextBox textPerCholesterol1;
		private TextBox textPerSaturated1;
		private TextBox textPerTotalFat1;
		private TextBox textPerPotassium2;
		private TextBox textPerIron2;
		private TextBox textPerCalcium2;
		private TextBox textPerVitaminD2;
		private TextBox textPerAddedSugar2;
		private TextBox textPerDietary2;
		private TextBox textPerCarbo2;
		private TextBox textPerSodium2;
		private TextBox textPerCholesterol2;
		private TextBox textPerSaturated2;
		private TextBox textPerTotalFat2;
		private TextBox textPerFree5;
		private TextBox textPerFree4;
		private TextBox textPerFree3;
		private TextBox textPerFree2;
		private TextBox textPerFree1;
		/// <summary>
		/// The five free-row captions start with their designer text. SetDefaultValues replaces
		/// them from the setup list.
		/// </summary>
		private LabelTitleEx labelFree5Title;
		private LabelTitleEx labelFree4Title;
		private LabelTitleEx labelFree3Title;
		private LabelTitleEx labelFree2Title;
		private LabelTitleEx labelFree1Title;
		/// <summary>
		/// The designer hides both total-sugar percent boxes. Load makes them visible only for the
		/// Canadian country version.
		/// </summary>
		private TextBox textPerTotalSugar1;
		private TextBox textPerTotalSugar2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The constructor only builds the controls. No data is read until the Load event, so the
		/// public fields can still be assigned between construction and showing the form.
		/// </summary>
		public EditNutritionUsaNew()
		{
			InitializeComponent();

			// This runs after InitializeComponent, because the controls must already exist before
			// their texts can be replaced from resources.
			ResourceManage.ChangeControlText(Controls);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's component container is disposed only on an explicit Dispose, not from
			// a finalizer. The base call then releases the form itself.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNutritionUsaNew));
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
			this.textServeSize2 = new System.Windows.Forms.TextBox();
			this.labelServeSize2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelServeSize1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabEx1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPageForm1 = new System.Windows.Forms.TabPage();
			this.textPerTotalSugar1 = new System.Windows.Forms.TextBox();
			this.textPerPotassium1 = new System.Windows.Forms.TextBox();
			this.textPerIron1 = new System.Windows.Forms.TextBox();
			this.textPerCalcium1 = new System.Windows.Forms.TextBox();
			this.textPerVitaminD1 = new System.Windows.Forms.TextBox();
			this.textPerAddedSugar1 = new System.Windows.Forms.TextBox();
			this.textPerDietary1 = new System.Windows.Forms.TextBox();
			this.textPerCarbo1 = new System.Windows.Forms.TextBox();
			this.textPerSodium1 = new System.Windows.Forms.TextBox();
			this.textPerCholesterol1 = new System.Windows.Forms.TextBox();
			this.textPerSaturated1 = new System.Windows.Forms.TextBox();
			this.textPerTotalFat1 = new System.Windows.Forms.TextBox();
			this.textContPotassium1 = new System.Windows.Forms.TextBox();
			this.labelPotassium1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContIron1 = new System.Windows.Forms.TextBox();
			this.labelIron1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCalcium1 = new System.Windows.Forms.TextBox();
			this.labelCalcium1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContVitaminD1 = new System.Windows.Forms.TextBox();
			this.labelVitaminD1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContProtein1 = new System.Windows.Forms.TextBox();
			this.labelProtein1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContAddedSugar1 = new System.Windows.Forms.TextBox();
			this.labelAddedSugar1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTotalSugar1 = new System.Windows.Forms.TextBox();
			this.labelTotalSugar1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContDietary1 = new System.Windows.Forms.TextBox();
			this.labelDietary1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCarbo1 = new System.Windows.Forms.TextBox();
			this.labelCarbo1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContSodium1 = new System.Windows.Forms.TextBox();
			this.labelSodium1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCholesterol1 = new System.Windows.Forms.TextBox();
			this.labelCholesterol1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTrans1 = new System.Windows.Forms.TextBox();
			this.labelTrans1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContSaturated1 = new System.Windows.Forms.TextBox();
			this.labelSaturated1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTotalFat1 = new System.Windows.Forms.TextBox();
			this.labelTotalFat1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCalories1 = new System.Windows.Forms.TextBox();
			this.labelCalories1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelPer1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelContent1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textTitle1 = new System.Windows.Forms.TextBox();
			this.labelTitle1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageForm2 = new System.Windows.Forms.TabPage();
			this.textPerPotassium2 = new System.Windows.Forms.TextBox();
			this.textPerIron2 = new System.Windows.Forms.TextBox();
			this.textPerCalcium2 = new System.Windows.Forms.TextBox();
			this.textPerVitaminD2 = new System.Windows.Forms.TextBox();
			this.textPerAddedSugar2 = new System.Windows.Forms.TextBox();
			this.textPerDietary2 = new System.Windows.Forms.TextBox();
			this.textPerCarbo2 = new System.Windows.Forms.TextBox();
			this.textPerSodium2 = new System.Windows.Forms.TextBox();
			this.textPerCholesterol2 = new System.Windows.Forms.TextBox();
			this.textPerSaturated2 = new System.Windows.Forms.TextBox();
			this.textPerTotalFat2 = new System.Windows.Forms.TextBox();
			this.textContPotassium2 = new System.Windows.Forms.TextBox();
			this.labelPotassium2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContIron2 = new System.Windows.Forms.TextBox();
			this.labelIron2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCalcium2 = new System.Windows.Forms.TextBox();
			this.labelCalcium2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContVitaminD2 = new System.Windows.Forms.TextBox();
			this.labelVitaminD2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContProtein2 = new System.Windows.Forms.TextBox();
			this.labelProtein2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContAddedSugar2 = new System.Windows.Forms.TextBox();
			this.labelAddedSugar2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTotalSugar2 = new System.Windows.Forms.TextBox();
			this.labelTotalSugar2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContDietary2 = new System.Windows.Forms.TextBox();
			this.labelDietary2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCarbo2 = new System.Windows.Forms.TextBox();
			this.labelCarbo2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContSodium2 = new System.Windows.Forms.TextBox();
			this.labelSodium2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCholesterol2 = new System.Windows.Forms.TextBox();
			this.labelCholesterol2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTrans2 = new System.Windows.Forms.TextBox();
			this.labelTrans2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContSaturated2 = new System.Windows.Forms.TextBox();
			this.labelSaturated2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContTotalFat2 = new System.Windows.Forms.TextBox();
			this.labelTotalFat2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textContCalories2 = new System.Windows.Forms.TextBox();
			this.labelCalories2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelPer2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelContent2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textTitle2 = new System.Windows.Forms.TextBox();
			this.labelTitle2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageFree = new System.Windows.Forms.TabPage();
			this.labelFree5Title = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelFree4Title = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelFree3Title = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelFree2Title = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelFree1Title = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerFree5 = new System.Windows.Forms.TextBox();
			this.textPerFree4 = new System.Windows.Forms.TextBox();
			this.textPerFree3 = new System.Windows.Forms.TextBox();
			this.textPerFree2 = new System.Windows.Forms.TextBox();
			this.textPerFree1 = new System.Windows.Forms.TextBox();
			this.textContFree5 = new System.Windows.Forms.TextBox();
			this.textContFree4 = new System.Windows.Forms.TextBox();
			this.textContFree3 = new System.Windows.Forms.TextBox();
			this.textContFree2 = new System.Windows.Forms.TextBox();
			this.textContFree1 = new System.Windows.Forms.TextBox();
			this.labelPer3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelContent3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textPerTotalSugar2 = new System.Windows.Forms.TextBox();
			this.tabEx1.SuspendLayout();
			this.tabPageForm1.SuspendLayout();
			this.tabPageForm2.SuspendLayout();
			this.tabPageFree.SuspendLayout();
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
			this.buttonSave.TabIndex = 36;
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
			this.buttonPrev.TabIndex = 37;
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
			this.buttonNext.TabIndex = 38;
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
			this.buttonClose.Location = new System.Drawing.Point(539, 5);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 39;
			this.buttonClose.Text = "&Close";
			this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.RoyalBlue;
			this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Pattern5;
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
			this.buttonCopyFrom.TabIndex = 40;
			this.buttonCopyFrom.Text = "Copy &From...";
			this.buttonCopyFrom.UseVisualStyleBackColor = false;
			this.buttonCopyFrom.Click += new System.EventHandler(this.buttonCopyFrom_Click);
			// 
			// labelPluNo
			// 
			this.labelPluNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPluNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPluNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPluNo.Location = new System.Drawing.Point(111, 65);
			this.labelPluNo.Name = "labelPluNo";
			this.labelPluNo.Size = new System.Drawing.Size(72, 20);
			this.labelPluNo.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(7, 65);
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
			this.labelProdDesc.Location = new System.Drawing.Point(111, 89);
			this.labelProdDesc.Name = "labelProdDesc";
			this.labelProdDesc.Size = new System.Drawing.Size(455, 19);
			this.labelProdDesc.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(7, 89);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(98, 19);
			this.label4.TabIndex = 0;
			this.label4.Text = "Description";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.RoyalBlue;
			this.label2.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label2.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Pattern5;
			this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label2.ImageSize = new System.Drawing.Size(0, 0);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label2.Location = new System.Drawing.Point(8, 113);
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
			this.labelServeSize.Location = new System.Drawing.Point(7, 144);
			this.labelServeSize.Name = "labelServeSize";
			this.labelServeSize.Size = new System.Drawing.Size(129, 18);
			this.labelServeSize.TabIndex = 9;
			this.labelServeSize.Text = "Serving Size";
			// 
			// textServeSize
			// 
			this.textServeSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeSize.Location = new System.Drawing.Point(175, 138);
			this.textServeSize.MaxLength = 40;
			this.textServeSize.Name = "textServeSize";
			this.textServeSize.Size = new System.Drawing.Size(312, 21);
			this.textServeSize.TabIndex = 0;
			// 
			// textServePerPack
			// 
			this.textServePerPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServePerPack.Location = new System.Drawing.Point(175, 186);
			this.textServePerPack.MaxLength = 10;
			this.textServePerPack.Name = "textServePerPack";
			this.textServePerPack.Size = new System.Drawing.Size(82, 21);
			this.textServePerPack.TabIndex = 2;
			// 
			// labelServePerPack
			// 
			this.labelServePerPack.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServePerPack.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServePerPack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServePerPack.Location = new System.Drawing.Point(7, 188);
			this.labelServePerPack.Name = "labelServePerPack";
			this.labelServePerPack.Size = new System.Drawing.Size(162, 18);
			this.labelServePerPack.TabIndex = 9;
			this.labelServePerPack.Text = "Servings/Container";
			// 
			// textServeSize2
			// 
			this.textServeSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textServeSize2.Location = new System.Drawing.Point(175, 162);
			this.textServeSize2.MaxLength = 40;
			this.textServeSize2.Name = "textServeSize2";
			this.textServeSize2.Size = new System.Drawing.Size(312, 21);
			this.textServeSize2.TabIndex = 1;
			// 
			// labelServeSize2
			// 
			this.labelServeSize2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServeSize2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServeSize2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServeSize2.Location = new System.Drawing.Point(7, 164);
			this.labelServeSize2.Name = "labelServeSize2";
			this.labelServeSize2.Size = new System.Drawing.Size(162, 18);
			this.labelServeSize2.TabIndex = 9;
			this.labelServeSize2.Text = "Serving Size #2";
			// 
			// labelServeSize1
			// 
			this.labelServeSize1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelServeSize1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelServeSize1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelServeSize1.Location = new System.Drawing.Point(7, 142);
			this.labelServeSize1.Name = "labelServeSize1";
			this.labelServeSize1.Size = new System.Drawing.Size(162, 18);
			this.labelServeSize1.TabIndex = 40;
			this.labelServeSize1.Text = "Serving Size";
			// 
			// tabEx1
			// 
			this.tabEx1.Controls.Add(this.tabPageForm1);
			this.tabEx1.Controls.Add(this.tabPageForm2);
			this.tabEx1.Controls.Add(this.tabPageFree);
			this.tabEx1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tabEx1.ItemSize = new System.Drawing.Size(0, 17);
			this.tabEx1.Location = new System.Drawing.Point(12, 212);
			this.tabEx1.Name = "tabEx1";
			this.tabEx1.SelectedIndex = 0;
			this.tabEx1.Size = new System.Drawing.Size(587, 440);
			this.tabEx1.TabIndex = 4;
			// 
			// tabPageForm1
			// 
			this.tabPageForm1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageForm1.Controls.Add(this.textPerTotalSugar1);
			this.tabPageForm1.Controls.Add(this.textPerPotassium1);
			this.tabPageForm1.Controls.Add(this.textPerIron1);
			this.tabPageForm1.Controls.Add(this.textPerCalcium1);
			this.tabPageForm1.Controls.Add(this.textPerVitaminD1);
			this.tabPageForm1.Controls.Add(this.textPerAddedSugar1);
			this.tabPageForm1.Controls.Add(this.textPerDietary1);
			this.tabPageForm1.Controls.Add(this.textPerCarbo1);
			this.tabPageForm1.Controls.Add(this.textPerSodium1);
			this.tabPageForm1.Controls.Add(this.textPerCholesterol1);
			this.tabPageForm1.Controls.Add(this.textPerSaturated1);
			this.tabPageForm1.Controls.Add(this.textPerTotalFat1);
			this.tabPageForm1.Controls.Add(this.textContPotassium1);
			this.tabPageForm1.Controls.Add(this.labelPotassium1);
			this.tabPageForm1.Controls.Add(this.textContIron1);
			this.tabPageForm1.Controls.Add(this.labelIron1);
			this.tabPageForm1.Controls.Add(this.textContCalcium1);
			this.tabPageForm1.Controls.Add(this.labelCalcium1);
			this.tabPageForm1.Controls.Add(this.textContVitaminD1);
			this.tabPageForm1.Controls.Add(this.labelVitaminD1);
			this.tabPageForm1.Controls.Add(this.textContProtein1);
			this.tabPageForm1.Controls.Add(this.labelProtein1);
			this.tabPageForm1.Controls.Add(this.textContAddedSugar1);
			this.tabPageForm1.Controls.Add(this.labelAddedSugar1);
			this.tabPageForm1.Controls.Add(this.textContTotalSugar1);
			this.tabPageForm1.Controls.Add(this.labelTotalSugar1);
			this.tabPageForm1.Controls.Add(this.textContDietary1);
			this.tabPageForm1.Controls.Add(this.labelDietary1);
			this.tabPageForm1.Controls.Add(this.textContCarbo1);
			this.tabPageForm1.Controls.Add(this.labelCarbo1);
			this.tabPageForm1.Controls.Add(this.textContSodium1);
			this.tabPageForm1.Controls.Add(this.labelSodium1);
			this.tabPageForm1.Controls.Add(this.textContCholesterol1);
			this.tabPageForm1.Controls.Add(this.labelCholesterol1);
			this.tabPageForm1.Controls.Add(this.textContTrans1);
			this.tabPageForm1.Controls.Add(this.labelTrans1);
			this.tabPageForm1.Controls.Add(this.textContSaturated1);
			this.tabPageForm1.Controls.Add(this.labelSaturated1);
			this.tabPageForm1.Controls.Add(this.textContTotalFat1);
			this.tabPageForm1.Controls.Add(this.labelTotalFat1);
			this.tabPageForm1.Controls.Add(this.textContCalories1);
			this.tabPageForm1.Controls.Add(this.labelCalories1);
			this.tabPageForm1.Controls.Add(this.labelPer1);
			this.tabPageForm1.Controls.Add(this.labelContent1);
			this.tabPageForm1.Controls.Add(this.textTitle1);
			this.tabPageForm1.Controls.Add(this.labelTitle1);
			this.tabPageForm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageForm1.Location = new System.Drawing.Point(4, 21);
			this.tabPageForm1.Name = "tabPageForm1";
			this.tabPageForm1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageForm1.Size = new System.Drawing.Size(579, 415);
			this.tabPageForm1.TabIndex = 0;
			this.tabPageForm1.Text = "Form #1";
			// 
			// textPerTotalSugar1
			// 
			this.textPerTotalSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerTotalSugar1.Location = new System.Drawing.Point(240, 243);
			this.textPerTotalSugar1.MaxLength = 5;
			this.textPerTotalSugar1.Name = "textPerTotalSugar1";
			this.textPerTotalSugar1.Size = new System.Drawing.Size(46, 21);
			this.textPerTotalSugar1.TabIndex = 17;
			this.textPerTotalSugar1.Visible = false;
			// 
			// textPerPotassium1
			// 
			this.textPerPotassium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerPotassium1.Location = new System.Drawing.Point(240, 390);
			this.textPerPotassium1.MaxLength = 5;
			this.textPerPotassium1.Name = "textPerPotassium1";
			this.textPerPotassium1.Size = new System.Drawing.Size(46, 21);
			this.textPerPotassium1.TabIndex = 29;
			// 
			// textPerIron1
			// 
			this.textPerIron1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerIron1.Location = new System.Drawing.Point(240, 365);
			this.textPerIron1.MaxLength = 5;
			this.textPerIron1.Name = "textPerIron1";
			this.textPerIron1.Size = new System.Drawing.Size(46, 21);
			this.textPerIron1.TabIndex = 27;
			// 
			// textPerCalcium1
			// 
			this.textPerCalcium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCalcium1.Location = new System.Drawing.Point(240, 341);
			this.textPerCalcium1.MaxLength = 5;
			this.textPerCalcium1.Name = "textPerCalcium1";
			this.textPerCalcium1.Size = new System.Drawing.Size(46, 21);
			this.textPerCalcium1.TabIndex = 25;
			// 
			// textPerVitaminD1
			// 
			this.textPerVitaminD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerVitaminD1.Location = new System.Drawing.Point(240, 316);
			this.textPerVitaminD1.MaxLength = 5;
			this.textPerVitaminD1.Name = "textPerVitaminD1";
			this.textPerVitaminD1.Size = new System.Drawing.Size(46, 21);
			this.textPerVitaminD1.TabIndex = 23;
			// 
			// textPerAddedSugar1
			// 
			this.textPerAddedSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerAddedSugar1.Location = new System.Drawing.Point(240, 267);
			this.textPerAddedSugar1.MaxLength = 5;
			this.textPerAddedSugar1.Name = "textPerAddedSugar1";
			this.textPerAddedSugar1.Size = new System.Drawing.Size(46, 21);
			this.textPerAddedSugar1.TabIndex = 19;
			// 
			// textPerDietary1
			// 
			this.textPerDietary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerDietary1.Location = new System.Drawing.Point(240, 219);
			this.textPerDietary1.MaxLength = 5;
			this.textPerDietary1.Name = "textPerDietary1";
			this.textPerDietary1.Size = new System.Drawing.Size(46, 21);
			this.textPerDietary1.TabIndex = 15;
			// 
			// textPerCarbo1
			// 
			this.textPerCarbo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCarbo1.Location = new System.Drawing.Point(240, 195);
			this.textPerCarbo1.MaxLength = 5;
			this.textPerCarbo1.Name = "textPerCarbo1";
			this.textPerCarbo1.Size = new System.Drawing.Size(46, 21);
			this.textPerCarbo1.TabIndex = 13;
			// 
			// textPerSodium1
			// 
			this.textPerSodium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerSodium1.Location = new System.Drawing.Point(240, 171);
			this.textPerSodium1.MaxLength = 5;
			this.textPerSodium1.Name = "textPerSodium1";
			this.textPerSodium1.Size = new System.Drawing.Size(46, 21);
			this.textPerSodium1.TabIndex = 11;
			// 
			// textPerCholesterol1
			// 
			this.textPerCholesterol1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCholesterol1.Location = new System.Drawing.Point(240, 147);
			this.textPerCholesterol1.MaxLength = 5;
			this.textPerCholesterol1.Name = "textPerCholesterol1";
			this.textPerCholesterol1.Size = new System.Drawing.Size(46, 21);
			this.textPerCholesterol1.TabIndex = 9;
			// 
			// textPerSaturated1
			// 
			this.textPerSaturated1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerSaturated1.Location = new System.Drawing.Point(240, 99);
			this.textPerSaturated1.MaxLength = 5;
			this.textPerSaturated1.Name = "textPerSaturated1";
			this.textPerSaturated1.Size = new System.Drawing.Size(46, 21);
			this.textPerSaturated1.TabIndex = 5;
			// 
			// textPerTotalFat1
			// 
			this.textPerTotalFat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerTotalFat1.Location = new System.Drawing.Point(240, 75);
			this.textPerTotalFat1.MaxLength = 5;
			this.textPerTotalFat1.Name = "textPerTotalFat1";
			this.textPerTotalFat1.Size = new System.Drawing.Size(46, 21);
			this.textPerTotalFat1.TabIndex = 3;
			// 
			// textContPotassium1
			// 
			this.textContPotassium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContPotassium1.Location = new System.Drawing.Point(158, 390);
			this.textContPotassium1.MaxLength = 8;
			this.textContPotassium1.Name = "textContPotassium1";
			this.textContPotassium1.Size = new System.Drawing.Size(75, 21);
			this.textContPotassium1.TabIndex = 28;
			// 
			// labelPotassium1
			// 
			this.labelPotassium1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPotassium1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPotassium1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPotassium1.Location = new System.Drawing.Point(18, 392);
			this.labelPotassium1.Name = "labelPotassium1";
			this.labelPotassium1.Size = new System.Drawing.Size(134, 18);
			this.labelPotassium1.TabIndex = 89;
			this.labelPotassium1.Text = "Potassium";
			// 
			// textContIron1
			// 
			this.textContIron1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContIron1.Location = new System.Drawing.Point(158, 365);
			this.textContIron1.MaxLength = 8;
			this.textContIron1.Name = "textContIron1";
			this.textContIron1.Size = new System.Drawing.Size(75, 21);
			this.textContIron1.TabIndex = 26;
			// 
			// labelIron1
			// 
			this.labelIron1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelIron1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelIron1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelIron1.Location = new System.Drawing.Point(18, 367);
			this.labelIron1.Name = "labelIron1";
			this.labelIron1.Size = new System.Drawing.Size(134, 18);
			this.labelIron1.TabIndex = 86;
			this.labelIron1.Text = "Iron";
			// 
			// textContCalcium1
			// 
			this.textContCalcium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCalcium1.Location = new System.Drawing.Point(158, 341);
			this.textContCalcium1.MaxLength = 8;
			this.textContCalcium1.Name = "textContCalcium1";
			this.textContCalcium1.Size = new System.Drawing.Size(75, 21);
			this.textContCalcium1.TabIndex = 24;
			// 
			// labelCalcium1
			// 
			this.labelCalcium1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCalcium1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCalcium1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCalcium1.Location = new System.Drawing.Point(18, 343);
			this.labelCalcium1.Name = "labelCalcium1";
			this.labelCalcium1.Size = new System.Drawing.Size(134, 18);
			this.labelCalcium1.TabIndex = 83;
			this.labelCalcium1.Text = "Calcium";
			// 
			// textContVitaminD1
			// 
			this.textContVitaminD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContVitaminD1.Location = new System.Drawing.Point(158, 316);
			this.textContVitaminD1.MaxLength = 8;
			this.textContVitaminD1.Name = "textContVitaminD1";
			this.textContVitaminD1.Size = new System.Drawing.Size(75, 21);
			this.textContVitaminD1.TabIndex = 22;
			// 
			// labelVitaminD1
			// 
			this.labelVitaminD1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelVitaminD1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelVitaminD1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelVitaminD1.Location = new System.Drawing.Point(18, 318);
			this.labelVitaminD1.Name = "labelVitaminD1";
			this.labelVitaminD1.Size = new System.Drawing.Size(134, 18);
			this.labelVitaminD1.TabIndex = 80;
			this.labelVitaminD1.Text = "Vitamin D";
			// 
			// textContProtein1
			// 
			this.textContProtein1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContProtein1.Location = new System.Drawing.Point(158, 291);
			this.textContProtein1.MaxLength = 8;
			this.textContProtein1.Name = "textContProtein1";
			this.textContProtein1.Size = new System.Drawing.Size(75, 21);
			this.textContProtein1.TabIndex = 20;
			// 
			// labelProtein1
			// 
			this.labelProtein1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelProtein1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelProtein1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelProtein1.Location = new System.Drawing.Point(18, 293);
			this.labelProtein1.Name = "labelProtein1";
			this.labelProtein1.Size = new System.Drawing.Size(134, 18);
			this.labelProtein1.TabIndex = 77;
			this.labelProtein1.Text = "Protein";
			// 
			// textContAddedSugar1
			// 
			this.textContAddedSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContAddedSugar1.Location = new System.Drawing.Point(158, 267);
			this.textContAddedSugar1.MaxLength = 8;
			this.textContAddedSugar1.Name = "textContAddedSugar1";
			this.textContAddedSugar1.Size = new System.Drawing.Size(75, 21);
			this.textContAddedSugar1.TabIndex = 18;
			// 
			// labelAddedSugar1
			// 
			this.labelAddedSugar1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelAddedSugar1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelAddedSugar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAddedSugar1.Location = new System.Drawing.Point(18, 269);
			this.labelAddedSugar1.Name = "labelAddedSugar1";
			this.labelAddedSugar1.Size = new System.Drawing.Size(134, 18);
			this.labelAddedSugar1.TabIndex = 74;
			this.labelAddedSugar1.Text = "Added Sugar";
			// 
			// textContTotalSugar1
			// 
			this.textContTotalSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTotalSugar1.Location = new System.Drawing.Point(158, 243);
			this.textContTotalSugar1.MaxLength = 8;
			this.textContTotalSugar1.Name = "textContTotalSugar1";
			this.textContTotalSugar1.Size = new System.Drawing.Size(75, 21);
			this.textContTotalSugar1.TabIndex = 16;
			// 
			// labelTotalSugar1
			// 
			this.labelTotalSugar1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTotalSugar1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTotalSugar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTotalSugar1.Location = new System.Drawing.Point(18, 245);
			this.labelTotalSugar1.Name = "labelTotalSugar1";
			this.labelTotalSugar1.Size = new System.Drawing.Size(134, 18);
			this.labelTotalSugar1.TabIndex = 71;
			this.labelTotalSugar1.Text = "Total Sugar";
			// 
			// textContDietary1
			// 
			this.textContDietary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContDietary1.Location = new System.Drawing.Point(158, 219);
			this.textContDietary1.MaxLength = 8;
			this.textContDietary1.Name = "textContDietary1";
			this.textContDietary1.Size = new System.Drawing.Size(75, 21);
			this.textContDietary1.TabIndex = 14;
			// 
			// labelDietary1
			// 
			this.labelDietary1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDietary1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDietary1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDietary1.Location = new System.Drawing.Point(18, 221);
			this.labelDietary1.Name = "labelDietary1";
			this.labelDietary1.Size = new System.Drawing.Size(134, 18);
			this.labelDietary1.TabIndex = 68;
			this.labelDietary1.Text = "Dietary Fiber";
			// 
			// textContCarbo1
			// 
			this.textContCarbo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCarbo1.Location = new System.Drawing.Point(158, 195);
			this.textContCarbo1.MaxLength = 8;
			this.textContCarbo1.Name = "textContCarbo1";
			this.textContCarbo1.Size = new System.Drawing.Size(75, 21);
			this.textContCarbo1.TabIndex = 12;
			// 
			// labelCarbo1
			// 
			this.labelCarbo1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCarbo1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCarbo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCarbo1.Location = new System.Drawing.Point(18, 197);
			this.labelCarbo1.Name = "labelCarbo1";
			this.labelCarbo1.Size = new System.Drawing.Size(134, 18);
			this.labelCarbo1.TabIndex = 65;
			this.labelCarbo1.Text = "Total Carbohydrate";
			// 
			// textContSodium1
			// 
			this.textContSodium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSodium1.Location = new System.Drawing.Point(158, 171);
			this.textContSodium1.MaxLength = 8;
			this.textContSodium1.Name = "textContSodium1";
			this.textContSodium1.Size = new System.Drawing.Size(75, 21);
			this.textContSodium1.TabIndex = 10;
			// 
			// labelSodium1
			// 
			this.labelSodium1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSodium1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSodium1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSodium1.Location = new System.Drawing.Point(18, 173);
			this.labelSodium1.Name = "labelSodium1";
			this.labelSodium1.Size = new System.Drawing.Size(104, 18);
			this.labelSodium1.TabIndex = 62;
			this.labelSodium1.Text = "Sodium";
			// 
			// textContCholesterol1
			// 
			this.textContCholesterol1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCholesterol1.Location = new System.Drawing.Point(158, 147);
			this.textContCholesterol1.MaxLength = 8;
			this.textContCholesterol1.Name = "textContCholesterol1";
			this.textContCholesterol1.Size = new System.Drawing.Size(75, 21);
			this.textContCholesterol1.TabIndex = 8;
			// 
			// labelCholesterol1
			// 
			this.labelCholesterol1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCholesterol1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCholesterol1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCholesterol1.Location = new System.Drawing.Point(18, 149);
			this.labelCholesterol1.Name = "labelCholesterol1";
			this.labelCholesterol1.Size = new System.Drawing.Size(104, 18);
			this.labelCholesterol1.TabIndex = 59;
			this.labelCholesterol1.Text = "Cholesterol";
			// 
			// textContTrans1
			// 
			this.textContTrans1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTrans1.Location = new System.Drawing.Point(158, 123);
			this.textContTrans1.MaxLength = 8;
			this.textContTrans1.Name = "textContTrans1";
			this.textContTrans1.Size = new System.Drawing.Size(75, 21);
			this.textContTrans1.TabIndex = 6;
			// 
			// labelTrans1
			// 
			this.labelTrans1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTrans1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTrans1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTrans1.Location = new System.Drawing.Point(18, 125);
			this.labelTrans1.Name = "labelTrans1";
			this.labelTrans1.Size = new System.Drawing.Size(104, 18);
			this.labelTrans1.TabIndex = 56;
			this.labelTrans1.Text = "Trans Fat";
			// 
			// textContSaturated1
			// 
			this.textContSaturated1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSaturated1.Location = new System.Drawing.Point(158, 99);
			this.textContSaturated1.MaxLength = 8;
			this.textContSaturated1.Name = "textContSaturated1";
			this.textContSaturated1.Size = new System.Drawing.Size(75, 21);
			this.textContSaturated1.TabIndex = 4;
			// 
			// labelSaturated1
			// 
			this.labelSaturated1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSaturated1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSaturated1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSaturated1.Location = new System.Drawing.Point(18, 101);
			this.labelSaturated1.Name = "labelSaturated1";
			this.labelSaturated1.Size = new System.Drawing.Size(104, 18);
			this.labelSaturated1.TabIndex = 53;
			this.labelSaturated1.Text = "Saturated Fat";
			// 
			// textContTotalFat1
			// 
			this.textContTotalFat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTotalFat1.Location = new System.Drawing.Point(158, 75);
			this.textContTotalFat1.MaxLength = 8;
			this.textContTotalFat1.Name = "textContTotalFat1";
			this.textContTotalFat1.Size = new System.Drawing.Size(75, 21);
			this.textContTotalFat1.TabIndex = 2;
			// 
			// labelTotalFat1
			// 
			this.labelTotalFat1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTotalFat1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTotalFat1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTotalFat1.Location = new System.Drawing.Point(18, 77);
			this.labelTotalFat1.Name = "labelTotalFat1";
			this.labelTotalFat1.Size = new System.Drawing.Size(104, 18);
			this.labelTotalFat1.TabIndex = 50;
			this.labelTotalFat1.Text = "Total Fat";
			// 
			// textContCalories1
			// 
			this.textContCalories1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCalories1.Location = new System.Drawing.Point(158, 51);
			this.textContCalories1.MaxLength = 8;
			this.textContCalories1.Name = "textContCalories1";
			this.textContCalories1.Size = new System.Drawing.Size(75, 21);
			this.textContCalories1.TabIndex = 1;
			// 
			// labelCalories1
			// 
			this.labelCalories1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCalories1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCalories1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCalories1.Location = new System.Drawing.Point(18, 53);
			this.labelCalories1.Name = "labelCalories1";
			this.labelCalories1.Size = new System.Drawing.Size(104, 18);
			this.labelCalories1.TabIndex = 45;
			this.labelCalories1.Text = "Calories";
			// 
			// labelPer1
			// 
			this.labelPer1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPer1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPer1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPer1.Location = new System.Drawing.Point(257, 30);
			this.labelPer1.Name = "labelPer1";
			this.labelPer1.Size = new System.Drawing.Size(20, 18);
			this.labelPer1.TabIndex = 44;
			this.labelPer1.Text = "%";
			// 
			// labelContent1
			// 
			this.labelContent1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelContent1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelContent1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelContent1.Location = new System.Drawing.Point(156, 30);
			this.labelContent1.Name = "labelContent1";
			this.labelContent1.Size = new System.Drawing.Size(71, 18);
			this.labelContent1.TabIndex = 43;
			this.labelContent1.Text = "Content";
			// 
			// textTitle1
			// 
			this.textTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textTitle1.Location = new System.Drawing.Point(158, 6);
			this.textTitle1.MaxLength = 40;
			this.textTitle1.Name = "textTitle1";
			this.textTitle1.Size = new System.Drawing.Size(312, 21);
			this.textTitle1.TabIndex = 0;
			// 
			// labelTitle1
			// 
			this.labelTitle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTitle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitle1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTitle1.Location = new System.Drawing.Point(18, 8);
			this.labelTitle1.Name = "labelTitle1";
			this.labelTitle1.Size = new System.Drawing.Size(36, 18);
			this.labelTitle1.TabIndex = 41;
			this.labelTitle1.Text = "Title";
			// 
			// tabPageForm2
			// 
			this.tabPageForm2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageForm2.Controls.Add(this.textPerTotalSugar2);
			this.tabPageForm2.Controls.Add(this.textPerPotassium2);
			this.tabPageForm2.Controls.Add(this.textPerIron2);
			this.tabPageForm2.Controls.Add(this.textPerCalcium2);
			this.tabPageForm2.Controls.Add(this.textPerVitaminD2);
			this.tabPageForm2.Controls.Add(this.textPerAddedSugar2);
			this.tabPageForm2.Controls.Add(this.textPerDietary2);
			this.tabPageForm2.Controls.Add(this.textPerCarbo2);
			this.tabPageForm2.Controls.Add(this.textPerSodium2);
			this.tabPageForm2.Controls.Add(this.textPerCholesterol2);
			this.tabPageForm2.Controls.Add(this.textPerSaturated2);
			this.tabPageForm2.Controls.Add(this.textPerTotalFat2);
			this.tabPageForm2.Controls.Add(this.textContPotassium2);
			this.tabPageForm2.Controls.Add(this.labelPotassium2);
			this.tabPageForm2.Controls.Add(this.textContIron2);
			this.tabPageForm2.Controls.Add(this.labelIron2);
			this.tabPageForm2.Controls.Add(this.textContCalcium2);
			this.tabPageForm2.Controls.Add(this.labelCalcium2);
			this.tabPageForm2.Controls.Add(this.textContVitaminD2);
			this.tabPageForm2.Controls.Add(this.labelVitaminD2);
			this.tabPageForm2.Controls.Add(this.textContProtein2);
			this.tabPageForm2.Controls.Add(this.labelProtein2);
			this.tabPageForm2.Controls.Add(this.textContAddedSugar2);
			this.tabPageForm2.Controls.Add(this.labelAddedSugar2);
			this.tabPageForm2.Controls.Add(this.textContTotalSugar2);
			this.tabPageForm2.Controls.Add(this.labelTotalSugar2);
			this.tabPageForm2.Controls.Add(this.textContDietary2);
			this.tabPageForm2.Controls.Add(this.labelDietary2);
			this.tabPageForm2.Controls.Add(this.textContCarbo2);
			this.tabPageForm2.Controls.Add(this.labelCarbo2);
			this.tabPageForm2.Controls.Add(this.textContSodium2);
			this.tabPageForm2.Controls.Add(this.labelSodium2);
			this.tabPageForm2.Controls.Add(this.textContCholesterol2);
			this.tabPageForm2.Controls.Add(this.labelCholesterol2);
			this.tabPageForm2.Controls.Add(this.textContTrans2);
			this.tabPageForm2.Controls.Add(this.labelTrans2);
			this.tabPageForm2.Controls.Add(this.textContSaturated2);
			this.tabPageForm2.Controls.Add(this.labelSaturated2);
			this.tabPageForm2.Controls.Add(this.textContTotalFat2);
			this.tabPageForm2.Controls.Add(this.labelTotalFat2);
			this.tabPageForm2.Controls.Add(this.textContCalories2);
			this.tabPageForm2.Controls.Add(this.labelCalories2);
			this.tabPageForm2.Controls.Add(this.labelPer2);
			this.tabPageForm2.Controls.Add(this.labelContent2);
			this.tabPageForm2.Controls.Add(this.textTitle2);
			this.tabPageForm2.Controls.Add(this.labelTitle2);
			this.tabPageForm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageForm2.Location = new System.Drawing.Point(4, 21);
			this.tabPageForm2.Name = "tabPageForm2";
			this.tabPageForm2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageForm2.Size = new System.Drawing.Size(579, 415);
			this.tabPageForm2.TabIndex = 1;
			this.tabPageForm2.Text = "Form #2";
			// 
			// textPerPotassium2
			// 
			this.textPerPotassium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerPotassium2.Location = new System.Drawing.Point(240, 390);
			this.textPerPotassium2.MaxLength = 5;
			this.textPerPotassium2.Name = "textPerPotassium2";
			this.textPerPotassium2.Size = new System.Drawing.Size(46, 21);
			this.textPerPotassium2.TabIndex = 28;
			// 
			// textPerIron2
			// 
			this.textPerIron2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerIron2.Location = new System.Drawing.Point(240, 365);
			this.textPerIron2.MaxLength = 5;
			this.textPerIron2.Name = "textPerIron2";
			this.textPerIron2.Size = new System.Drawing.Size(46, 21);
			this.textPerIron2.TabIndex = 26;
			// 
			// textPerCalcium2
			// 
			this.textPerCalcium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCalcium2.Location = new System.Drawing.Point(240, 341);
			this.textPerCalcium2.MaxLength = 5;
			this.textPerCalcium2.Name = "textPerCalcium2";
			this.textPerCalcium2.Size = new System.Drawing.Size(46, 21);
			this.textPerCalcium2.TabIndex = 24;
			// 
			// textPerVitaminD2
			// 
			this.textPerVitaminD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerVitaminD2.Location = new System.Drawing.Point(240, 316);
			this.textPerVitaminD2.MaxLength = 5;
			this.textPerVitaminD2.Name = "textPerVitaminD2";
			this.textPerVitaminD2.Size = new System.Drawing.Size(46, 21);
			this.textPerVitaminD2.TabIndex = 22;
			// 
			// textPerAddedSugar2
			// 
			this.textPerAddedSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerAddedSugar2.Location = new System.Drawing.Point(240, 267);
			this.textPerAddedSugar2.MaxLength = 5;
			this.textPerAddedSugar2.Name = "textPerAddedSugar2";
			this.textPerAddedSugar2.Size = new System.Drawing.Size(46, 21);
			this.textPerAddedSugar2.TabIndex = 18;
			// 
			// textPerDietary2
			// 
			this.textPerDietary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerDietary2.Location = new System.Drawing.Point(240, 219);
			this.textPerDietary2.MaxLength = 5;
			this.textPerDietary2.Name = "textPerDietary2";
			this.textPerDietary2.Size = new System.Drawing.Size(46, 21);
			this.textPerDietary2.TabIndex = 14;
			// 
			// textPerCarbo2
			// 
			this.textPerCarbo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCarbo2.Location = new System.Drawing.Point(240, 195);
			this.textPerCarbo2.MaxLength = 5;
			this.textPerCarbo2.Name = "textPerCarbo2";
			this.textPerCarbo2.Size = new System.Drawing.Size(46, 21);
			this.textPerCarbo2.TabIndex = 12;
			// 
			// textPerSodium2
			// 
			this.textPerSodium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerSodium2.Location = new System.Drawing.Point(240, 171);
			this.textPerSodium2.MaxLength = 5;
			this.textPerSodium2.Name = "textPerSodium2";
			this.textPerSodium2.Size = new System.Drawing.Size(46, 21);
			this.textPerSodium2.TabIndex = 10;
			// 
			// textPerCholesterol2
			// 
			this.textPerCholesterol2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerCholesterol2.Location = new System.Drawing.Point(240, 147);
			this.textPerCholesterol2.MaxLength = 5;
			this.textPerCholesterol2.Name = "textPerCholesterol2";
			this.textPerCholesterol2.Size = new System.Drawing.Size(46, 21);
			this.textPerCholesterol2.TabIndex = 8;
			// 
			// textPerSaturated2
			// 
			this.textPerSaturated2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerSaturated2.Location = new System.Drawing.Point(240, 99);
			this.textPerSaturated2.MaxLength = 5;
			this.textPerSaturated2.Name = "textPerSaturated2";
			this.textPerSaturated2.Size = new System.Drawing.Size(46, 21);
			this.textPerSaturated2.TabIndex = 5;
			// 
			// textPerTotalFat2
			// 
			this.textPerTotalFat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerTotalFat2.Location = new System.Drawing.Point(240, 75);
			this.textPerTotalFat2.MaxLength = 5;
			this.textPerTotalFat2.Name = "textPerTotalFat2";
			this.textPerTotalFat2.Size = new System.Drawing.Size(46, 21);
			this.textPerTotalFat2.TabIndex = 3;
			// 
			// textContPotassium2
			// 
			this.textContPotassium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContPotassium2.Location = new System.Drawing.Point(158, 390);
			this.textContPotassium2.MaxLength = 8;
			this.textContPotassium2.Name = "textContPotassium2";
			this.textContPotassium2.Size = new System.Drawing.Size(75, 21);
			this.textContPotassium2.TabIndex = 27;
			// 
			// labelPotassium2
			// 
			this.labelPotassium2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPotassium2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPotassium2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPotassium2.Location = new System.Drawing.Point(18, 392);
			this.labelPotassium2.Name = "labelPotassium2";
			this.labelPotassium2.Size = new System.Drawing.Size(134, 18);
			this.labelPotassium2.TabIndex = 152;
			this.labelPotassium2.Text = "Potassium";
			// 
			// textContIron2
			// 
			this.textContIron2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContIron2.Location = new System.Drawing.Point(158, 365);
			this.textContIron2.MaxLength = 8;
			this.textContIron2.Name = "textContIron2";
			this.textContIron2.Size = new System.Drawing.Size(75, 21);
			this.textContIron2.TabIndex = 25;
			// 
			// labelIron2
			// 
			this.labelIron2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelIron2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelIron2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelIron2.Location = new System.Drawing.Point(18, 367);
			this.labelIron2.Name = "labelIron2";
			this.labelIron2.Size = new System.Drawing.Size(134, 18);
			this.labelIron2.TabIndex = 151;
			this.labelIron2.Text = "Iron";
			// 
			// textContCalcium2
			// 
			this.textContCalcium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCalcium2.Location = new System.Drawing.Point(158, 341);
			this.textContCalcium2.MaxLength = 8;
			this.textContCalcium2.Name = "textContCalcium2";
			this.textContCalcium2.Size = new System.Drawing.Size(75, 21);
			this.textContCalcium2.TabIndex = 23;
			// 
			// labelCalcium2
			// 
			this.labelCalcium2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCalcium2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCalcium2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCalcium2.Location = new System.Drawing.Point(18, 343);
			this.labelCalcium2.Name = "labelCalcium2";
			this.labelCalcium2.Size = new System.Drawing.Size(134, 18);
			this.labelCalcium2.TabIndex = 150;
			this.labelCalcium2.Text = "Calcium";
			// 
			// textContVitaminD2
			// 
			this.textContVitaminD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContVitaminD2.Location = new System.Drawing.Point(158, 316);
			this.textContVitaminD2.MaxLength = 8;
			this.textContVitaminD2.Name = "textContVitaminD2";
			this.textContVitaminD2.Size = new System.Drawing.Size(75, 21);
			this.textContVitaminD2.TabIndex = 21;
			// 
			// labelVitaminD2
			// 
			this.labelVitaminD2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelVitaminD2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelVitaminD2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelVitaminD2.Location = new System.Drawing.Point(18, 318);
			this.labelVitaminD2.Name = "labelVitaminD2";
			this.labelVitaminD2.Size = new System.Drawing.Size(134, 18);
			this.labelVitaminD2.TabIndex = 149;
			this.labelVitaminD2.Text = "Vitamin D";
			// 
			// textContProtein2
			// 
			this.textContProtein2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContProtein2.Location = new System.Drawing.Point(158, 291);
			this.textContProtein2.MaxLength = 8;
			this.textContProtein2.Name = "textContProtein2";
			this.textContProtein2.Size = new System.Drawing.Size(75, 21);
			this.textContProtein2.TabIndex = 19;
			// 
			// labelProtein2
			// 
			this.labelProtein2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelProtein2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelProtein2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelProtein2.Location = new System.Drawing.Point(18, 293);
			this.labelProtein2.Name = "labelProtein2";
			this.labelProtein2.Size = new System.Drawing.Size(134, 18);
			this.labelProtein2.TabIndex = 148;
			this.labelProtein2.Text = "Protein";
			// 
			// textContAddedSugar2
			// 
			this.textContAddedSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContAddedSugar2.Location = new System.Drawing.Point(158, 267);
			this.textContAddedSugar2.MaxLength = 8;
			this.textContAddedSugar2.Name = "textContAddedSugar2";
			this.textContAddedSugar2.Size = new System.Drawing.Size(75, 21);
			this.textContAddedSugar2.TabIndex = 17;
			// 
			// labelAddedSugar2
			// 
			this.labelAddedSugar2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelAddedSugar2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelAddedSugar2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAddedSugar2.Location = new System.Drawing.Point(18, 269);
			this.labelAddedSugar2.Name = "labelAddedSugar2";
			this.labelAddedSugar2.Size = new System.Drawing.Size(134, 18);
			this.labelAddedSugar2.TabIndex = 147;
			this.labelAddedSugar2.Text = "Added Sugar";
			// 
			// textContTotalSugar2
			// 
			this.textContTotalSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTotalSugar2.Location = new System.Drawing.Point(158, 243);
			this.textContTotalSugar2.MaxLength = 8;
			this.textContTotalSugar2.Name = "textContTotalSugar2";
			this.textContTotalSugar2.Size = new System.Drawing.Size(75, 21);
			this.textContTotalSugar2.TabIndex = 15;
			// 
			// labelTotalSugar2
			// 
			this.labelTotalSugar2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTotalSugar2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTotalSugar2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTotalSugar2.Location = new System.Drawing.Point(18, 245);
			this.labelTotalSugar2.Name = "labelTotalSugar2";
			this.labelTotalSugar2.Size = new System.Drawing.Size(134, 18);
			this.labelTotalSugar2.TabIndex = 146;
			this.labelTotalSugar2.Text = "Total Sugar";
			// 
			// textContDietary2
			// 
			this.textContDietary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContDietary2.Location = new System.Drawing.Point(158, 219);
			this.textContDietary2.MaxLength = 8;
			this.textContDietary2.Name = "textContDietary2";
			this.textContDietary2.Size = new System.Drawing.Size(75, 21);
			this.textContDietary2.TabIndex = 13;
			// 
			// labelDietary2
			// 
			this.labelDietary2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDietary2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDietary2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDietary2.Location = new System.Drawing.Point(18, 221);
			this.labelDietary2.Name = "labelDietary2";
			this.labelDietary2.Size = new System.Drawing.Size(134, 18);
			this.labelDietary2.TabIndex = 145;
			this.labelDietary2.Text = "Dietary Fiber";
			// 
			// textContCarbo2
			// 
			this.textContCarbo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCarbo2.Location = new System.Drawing.Point(158, 195);
			this.textContCarbo2.MaxLength = 8;
			this.textContCarbo2.Name = "textContCarbo2";
			this.textContCarbo2.Size = new System.Drawing.Size(75, 21);
			this.textContCarbo2.TabIndex = 11;
			// 
			// labelCarbo2
			// 
			this.labelCarbo2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCarbo2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCarbo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCarbo2.Location = new System.Drawing.Point(18, 197);
			this.labelCarbo2.Name = "labelCarbo2";
			this.labelCarbo2.Size = new System.Drawing.Size(134, 18);
			this.labelCarbo2.TabIndex = 144;
			this.labelCarbo2.Text = "Total Carbohydrate";
			// 
			// textContSodium2
			// 
			this.textContSodium2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSodium2.Location = new System.Drawing.Point(158, 171);
			this.textContSodium2.MaxLength = 8;
			this.textContSodium2.Name = "textContSodium2";
			this.textContSodium2.Size = new System.Drawing.Size(75, 21);
			this.textContSodium2.TabIndex = 9;
			// 
			// labelSodium2
			// 
			this.labelSodium2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSodium2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSodium2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSodium2.Location = new System.Drawing.Point(18, 173);
			this.labelSodium2.Name = "labelSodium2";
			this.labelSodium2.Size = new System.Drawing.Size(104, 18);
			this.labelSodium2.TabIndex = 143;
			this.labelSodium2.Text = "Sodium";
			// 
			// textContCholesterol2
			// 
			this.textContCholesterol2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCholesterol2.Location = new System.Drawing.Point(158, 147);
			this.textContCholesterol2.MaxLength = 8;
			this.textContCholesterol2.Name = "textContCholesterol2";
			this.textContCholesterol2.Size = new System.Drawing.Size(75, 21);
			this.textContCholesterol2.TabIndex = 7;
			// 
			// labelCholesterol2
			// 
			this.labelCholesterol2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCholesterol2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCholesterol2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCholesterol2.Location = new System.Drawing.Point(18, 149);
			this.labelCholesterol2.Name = "labelCholesterol2";
			this.labelCholesterol2.Size = new System.Drawing.Size(104, 18);
			this.labelCholesterol2.TabIndex = 142;
			this.labelCholesterol2.Text = "Cholesterol";
			// 
			// textContTrans2
			// 
			this.textContTrans2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTrans2.Location = new System.Drawing.Point(158, 123);
			this.textContTrans2.MaxLength = 8;
			this.textContTrans2.Name = "textContTrans2";
			this.textContTrans2.Size = new System.Drawing.Size(75, 21);
			this.textContTrans2.TabIndex = 6;
			// 
			// labelTrans2
			// 
			this.labelTrans2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTrans2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTrans2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTrans2.Location = new System.Drawing.Point(18, 125);
			this.labelTrans2.Name = "labelTrans2";
			this.labelTrans2.Size = new System.Drawing.Size(104, 18);
			this.labelTrans2.TabIndex = 141;
			this.labelTrans2.Text = "Trans Fat";
			// 
			// textContSaturated2
			// 
			this.textContSaturated2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContSaturated2.Location = new System.Drawing.Point(158, 99);
			this.textContSaturated2.MaxLength = 8;
			this.textContSaturated2.Name = "textContSaturated2";
			this.textContSaturated2.Size = new System.Drawing.Size(75, 21);
			this.textContSaturated2.TabIndex = 4;
			// 
			// labelSaturated2
			// 
			this.labelSaturated2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSaturated2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSaturated2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSaturated2.Location = new System.Drawing.Point(18, 101);
			this.labelSaturated2.Name = "labelSaturated2";
			this.labelSaturated2.Size = new System.Drawing.Size(104, 18);
			this.labelSaturated2.TabIndex = 140;
			this.labelSaturated2.Text = "Saturated Fat";
			// 
			// textContTotalFat2
			// 
			this.textContTotalFat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContTotalFat2.Location = new System.Drawing.Point(158, 75);
			this.textContTotalFat2.MaxLength = 8;
			this.textContTotalFat2.Name = "textContTotalFat2";
			this.textContTotalFat2.Size = new System.Drawing.Size(75, 21);
			this.textContTotalFat2.TabIndex = 2;
			// 
			// labelTotalFat2
			// 
			this.labelTotalFat2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTotalFat2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTotalFat2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTotalFat2.Location = new System.Drawing.Point(18, 77);
			this.labelTotalFat2.Name = "labelTotalFat2";
			this.labelTotalFat2.Size = new System.Drawing.Size(104, 18);
			this.labelTotalFat2.TabIndex = 139;
			this.labelTotalFat2.Text = "Total Fat";
			// 
			// textContCalories2
			// 
			this.textContCalories2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContCalories2.Location = new System.Drawing.Point(158, 51);
			this.textContCalories2.MaxLength = 8;
			this.textContCalories2.Name = "textContCalories2";
			this.textContCalories2.Size = new System.Drawing.Size(75, 21);
			this.textContCalories2.TabIndex = 1;
			// 
			// labelCalories2
			// 
			this.labelCalories2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCalories2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCalories2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCalories2.Location = new System.Drawing.Point(18, 53);
			this.labelCalories2.Name = "labelCalories2";
			this.labelCalories2.Size = new System.Drawing.Size(104, 18);
			this.labelCalories2.TabIndex = 138;
			this.labelCalories2.Text = "Calories";
			// 
			// labelPer2
			// 
			this.labelPer2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPer2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPer2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPer2.Location = new System.Drawing.Point(257, 30);
			this.labelPer2.Name = "labelPer2";
			this.labelPer2.Size = new System.Drawing.Size(20, 18);
			this.labelPer2.TabIndex = 137;
			this.labelPer2.Text = "%";
			// 
			// labelContent2
			// 
			this.labelContent2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelContent2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelContent2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelContent2.Location = new System.Drawing.Point(156, 30);
			this.labelContent2.Name = "labelContent2";
			this.labelContent2.Size = new System.Drawing.Size(71, 18);
			this.labelContent2.TabIndex = 136;
			this.labelContent2.Text = "Content";
			// 
			// textTitle2
			// 
			this.textTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textTitle2.Location = new System.Drawing.Point(158, 6);
			this.textTitle2.MaxLength = 40;
			this.textTitle2.Name = "textTitle2";
			this.textTitle2.Size = new System.Drawing.Size(312, 21);
			this.textTitle2.TabIndex = 0;
			// 
			// labelTitle2
			// 
			this.labelTitle2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTitle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitle2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTitle2.Location = new System.Drawing.Point(18, 8);
			this.labelTitle2.Name = "labelTitle2";
			this.labelTitle2.Size = new System.Drawing.Size(36, 18);
			this.labelTitle2.TabIndex = 135;
			this.labelTitle2.Text = "Title";
			// 
			// tabPageFree
			// 
			this.tabPageFree.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageFree.Controls.Add(this.labelFree5Title);
			this.tabPageFree.Controls.Add(this.labelFree4Title);
			this.tabPageFree.Controls.Add(this.labelFree3Title);
			this.tabPageFree.Controls.Add(this.labelFree2Title);
			this.tabPageFree.Controls.Add(this.labelFree1Title);
			this.tabPageFree.Controls.Add(this.textPerFree5);
			this.tabPageFree.Controls.Add(this.textPerFree4);
			this.tabPageFree.Controls.Add(this.textPerFree3);
			this.tabPageFree.Controls.Add(this.textPerFree2);
			this.tabPageFree.Controls.Add(this.textPerFree1);
			this.tabPageFree.Controls.Add(this.textContFree5);
			this.tabPageFree.Controls.Add(this.textContFree4);
			this.tabPageFree.Controls.Add(this.textContFree3);
			this.tabPageFree.Controls.Add(this.textContFree2);
			this.tabPageFree.Controls.Add(this.textContFree1);
			this.tabPageFree.Controls.Add(this.labelPer3);
			this.tabPageFree.Controls.Add(this.labelContent3);
			this.tabPageFree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageFree.Location = new System.Drawing.Point(4, 21);
			this.tabPageFree.Name = "tabPageFree";
			this.tabPageFree.Size = new System.Drawing.Size(579, 415);
			this.tabPageFree.TabIndex = 2;
			this.tabPageFree.Text = "Free";
			// 
			// labelFree5Title
			// 
			this.labelFree5Title.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelFree5Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFree5Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelFree5Title.Location = new System.Drawing.Point(18, 148);
			this.labelFree5Title.Name = "labelFree5Title";
			this.labelFree5Title.Size = new System.Drawing.Size(172, 18);
			this.labelFree5Title.TabIndex = 80;
			this.labelFree5Title.Text = "Free5";
			// 
			// labelFree4Title
			// 
			this.labelFree4Title.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelFree4Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFree4Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelFree4Title.Location = new System.Drawing.Point(18, 124);
			this.labelFree4Title.Name = "labelFree4Title";
			this.labelFree4Title.Size = new System.Drawing.Size(172, 18);
			this.labelFree4Title.TabIndex = 79;
			this.labelFree4Title.Text = "Free4";
			// 
			// labelFree3Title
			// 
			this.labelFree3Title.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelFree3Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFree3Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelFree3Title.Location = new System.Drawing.Point(18, 100);
			this.labelFree3Title.Name = "labelFree3Title";
			this.labelFree3Title.Size = new System.Drawing.Size(172, 18);
			this.labelFree3Title.TabIndex = 78;
			this.labelFree3Title.Text = "Free3";
			// 
			// labelFree2Title
			// 
			this.labelFree2Title.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelFree2Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFree2Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelFree2Title.Location = new System.Drawing.Point(18, 76);
			this.labelFree2Title.Name = "labelFree2Title";
			this.labelFree2Title.Size = new System.Drawing.Size(172, 18);
			this.labelFree2Title.TabIndex = 77;
			this.labelFree2Title.Text = "Free2";
			// 
			// labelFree1Title
			// 
			this.labelFree1Title.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelFree1Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFree1Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelFree1Title.Location = new System.Drawing.Point(18, 52);
			this.labelFree1Title.Name = "labelFree1Title";
			this.labelFree1Title.Size = new System.Drawing.Size(172, 18);
			this.labelFree1Title.TabIndex = 76;
			this.labelFree1Title.Text = "Free1";
			// 
			// textPerFree5
			// 
			this.textPerFree5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFree5.Location = new System.Drawing.Point(276, 147);
			this.textPerFree5.MaxLength = 5;
			this.textPerFree5.Name = "textPerFree5";
			this.textPerFree5.Size = new System.Drawing.Size(46, 21);
			this.textPerFree5.TabIndex = 10;
			// 
			// textPerFree4
			// 
			this.textPerFree4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFree4.Location = new System.Drawing.Point(276, 123);
			this.textPerFree4.MaxLength = 5;
			this.textPerFree4.Name = "textPerFree4";
			this.textPerFree4.Size = new System.Drawing.Size(46, 21);
			this.textPerFree4.TabIndex = 8;
			// 
			// textPerFree3
			// 
			this.textPerFree3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFree3.Location = new System.Drawing.Point(276, 99);
			this.textPerFree3.MaxLength = 5;
			this.textPerFree3.Name = "textPerFree3";
			this.textPerFree3.Size = new System.Drawing.Size(46, 21);
			this.textPerFree3.TabIndex = 6;
			// 
			// textPerFree2
			// 
			this.textPerFree2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFree2.Location = new System.Drawing.Point(276, 75);
			this.textPerFree2.MaxLength = 5;
			this.textPerFree2.Name = "textPerFree2";
			this.textPerFree2.Size = new System.Drawing.Size(46, 21);
			this.textPerFree2.TabIndex = 4;
			// 
			// textPerFree1
			// 
			this.textPerFree1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerFree1.Location = new System.Drawing.Point(276, 51);
			this.textPerFree1.MaxLength = 5;
			this.textPerFree1.Name = "textPerFree1";
			this.textPerFree1.Size = new System.Drawing.Size(46, 21);
			this.textPerFree1.TabIndex = 2;
			// 
			// textContFree5
			// 
			this.textContFree5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFree5.Location = new System.Drawing.Point(194, 147);
			this.textContFree5.MaxLength = 8;
			this.textContFree5.Name = "textContFree5";
			this.textContFree5.Size = new System.Drawing.Size(75, 21);
			this.textContFree5.TabIndex = 9;
			// 
			// textContFree4
			// 
			this.textContFree4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFree4.Location = new System.Drawing.Point(194, 123);
			this.textContFree4.MaxLength = 8;
			this.textContFree4.Name = "textContFree4";
			this.textContFree4.Size = new System.Drawing.Size(75, 21);
			this.textContFree4.TabIndex = 7;
			// 
			// textContFree3
			// 
			this.textContFree3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFree3.Location = new System.Drawing.Point(194, 99);
			this.textContFree3.MaxLength = 8;
			this.textContFree3.Name = "textContFree3";
			this.textContFree3.Size = new System.Drawing.Size(75, 21);
			this.textContFree3.TabIndex = 5;
			// 
			// textContFree2
			// 
			this.textContFree2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFree2.Location = new System.Drawing.Point(194, 75);
			this.textContFree2.MaxLength = 8;
			this.textContFree2.Name = "textContFree2";
			this.textContFree2.Size = new System.Drawing.Size(75, 21);
			this.textContFree2.TabIndex = 3;
			// 
			// textContFree1
			// 
			this.textContFree1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textContFree1.Location = new System.Drawing.Point(194, 51);
			this.textContFree1.MaxLength = 8;
			this.textContFree1.Name = "textContFree1";
			this.textContFree1.Size = new System.Drawing.Size(75, 21);
			this.textContFree1.TabIndex = 1;
			// 
			// labelPer3
			// 
			this.labelPer3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPer3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPer3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPer3.Location = new System.Drawing.Point(293, 30);
			this.labelPer3.Name = "labelPer3";
			this.labelPer3.Size = new System.Drawing.Size(20, 18);
			this.labelPer3.TabIndex = 75;
			this.labelPer3.Text = "%";
			// 
			// labelContent3
			// 
			this.labelContent3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelContent3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelContent3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelContent3.Location = new System.Drawing.Point(192, 30);
			this.labelContent3.Name = "labelContent3";
			this.labelContent3.Size = new System.Drawing.Size(71, 18);
			this.labelContent3.TabIndex = 74;
			this.labelContent3.Text = "Content";
			// 
			// textPerTotalSugar2
			// 
			this.textPerTotalSugar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textPerTotalSugar2.Location = new System.Drawing.Point(240, 243);
			this.textPerTotalSugar2.MaxLength = 5;
			this.textPerTotalSugar2.Name = "textPerTotalSugar2";
			this.textPerTotalSugar2.Size = new System.Drawing.Size(46, 21);
			this.textPerTotalSugar2.TabIndex = 16;
			this.textPerTotalSugar2.Visible = false;
			// 
			// EditNutritionUsaNew
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(609, 653);
			this.Controls.Add(this.tabEx1);
			this.Controls.Add(this.labelServeSize1);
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
			this.Controls.Add(this.textServeSize2);
			this.Controls.Add(this.labelServePerPack);
			this.Controls.Add(this.labelServeSize2);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(790, 695);
			this.MinimizeBox = false;
			this.Name = "EditNutritionUsaNew";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Edit NutritionUSA";
			this.Load += new System.EventHandler(this.EditNutritionUsa_Load);
			this.tabEx1.ResumeLayout(false);
			this.tabPageForm1.ResumeLayout(false);
			this.tabPageForm1.PerformLayout();
			this.tabPageForm2.ResumeLayout(false);
			this.tabPageForm2.PerformLayout();
			this.tabPageFree.ResumeLayout(false);
			this.tabPageFree.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// DoPrev and DoNext call this after each step, but Load does not. With three products and
		/// index 2, Next turns off and Prev stays on. With one product, both turn off.
		/// </summary>
		private void RefreshEnable()
		{
			// Next is enabled only when there is a product after the current index, and Prev only
			// when the index is above 0.
			buttonNext.Enabled = (m_nCurrentIdx < m_aPluSummary.Count - 1);
			buttonPrev.Enabled = (m_nCurrentIdx > 0);
		}

		/// <summary>
		/// This returns false when the user picks Cancel or when a chosen save does not succeed, and
		/// the caller must then stay on the current product. Yes saves the changes, and No discards them by clearing the modified
		/// flag. After an exception it still returns true, so navigation goes on.
		/// </summary>
		private bool SaveIfModified()
		{
			try
			{
				// The boxes are copied into m_dataRow first, so that m_bIsModified includes edits
				// the user has not saved yet.
				GetEnteredValues();
				// When saving is not allowed for this record, nothing is asked and the edits are
				// dropped when the dialog moves on.
				if (m_bIsModified && buttonSave.Enabled)
				{
					DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
					if (result == DialogResult.Cancel)
						return false;
					else if (result == DialogResult.Yes)
					{
						SaveChanges();
						// SaveChanges catches its own exceptions and reports failure only by
						// leaving this flag set. Checking the flag here is therefore the only way
						// to tell that the save failed.
						if (m_bIsModified)
							return false;
					}
					// This line runs for No and for a successful Yes. After No, the discarded
					// edits remain only in m_dataRow until the next RefreshDataRow overwrites
					// them, or until the form closes.
					m_bIsModified = false;
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
			return true;
		}

		/// <summary>
		/// This writes m_dataRow into the database row for m_nCurrentPluNo, inserting a row if none
		/// exists. It then sends the nutrition record to the scales.
		/// </summary>
		private void SaveChanges()	
		{
			try
			{
				DataTable tableCurr;

				DataRow rowOld = null;
				// The stored row is read again here, rather than taken from an earlier load, so
				// that the logs compare against what the database holds now.
				SlpErrCode nErr = m_tableNutr.Get(m_nCurrentPluNo, out tableCurr);
				// On a read error nothing is logged or written, and m_bIsModified stays set, so
				// SaveIfModified keeps the user on the product.
				if (nErr != SlpErrCode.ERR_OK)
				{
					ClientUtils.ShowErrorMessage (nErr);
					return;
				}
                // Only the first returned row is considered, whatever the row count.
                if (tableCurr.Rows.Count > 0)
                    rowOld = tableCurr.Rows[0];

				// add event log
				if (rowOld == null)
					m_SlpClient.LogAddition(m_tableNutr, m_nCurrentPluNo);
				else
					m_SlpClient.LogUpdate(m_tableNutr, m_nCurrentPluNo);
				// The details are logged before the values are copied over rowOld, so that the old
				// values can still be compared with the new ones.
				m_tableNutr.LogDetails(SlpClient.m_EventLog, rowOld, m_dataRow);

				
				// This is set only on the insert branch below, and it decides whether the PLU
				// record is sent as well.
				bool bIsNewNoOfPlu = false;

				// When no stored row exists, a new row is built from the same table schema and
				// filled from m_dataRow before it is added.
				if (rowOld == null)
				{
					// NewRow gives a detached row with tableCurr's schema. The row joins the table
					// only at Rows.Add, so Update treats it as an added row.
					rowOld = tableCurr.NewRow();
					m_tableNutr.CopyRowValues(rowOld, m_dataRow);
					tableCurr.Rows.Add(rowOld);
					bIsNewNoOfPlu = true;
				}
				else
				{
					// The fetched row is overwritten in place, so Update writes it back as a
					// change to the existing record rather than adding a second one.
					m_tableNutr.CopyRowValues(rowOld, m_dataRow);
				}

				m_tableNutr.Update(tableCurr);
				
				// The scales get the nutrition record after the database update has finished. If
				// the update throws, nothing is sent.
				m_SlpClient.SendToScale(SlpDataTableId.NUTRITIONUSATABLE, m_nCurrentPluNo);
				// The PLU record itself is also sent, but only when a nutrition row was created
				// for the first time.
				if (bIsNewNoOfPlu)
				{
					m_SlpClient.SendToScale(SlpDataTableId.PLUTABLE, m_nCurrentPluNo);
				}
				// The flag is cleared only on success. After a failure the edits still count as
				// unsaved.
				m_bIsModified = false;
			}
			catch (Exception ex)
			{
				// The error is shown but not rethrown. SaveIfModified and buttonSave_Click learn
				// of the failure only because m_bIsModified is still true.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}

		/// <summary>
		/// Copies each text box into m_dataRow by a fixed column number and only ever sets
		/// m_bIsModified, never clears it, so a change found earlier still counts. Column 0 is
		/// never written here; the key comes from RefreshDataRow or from Copy From. If an exception
		/// interrupts the copy, the columns already processed keep their new values and the rest
		/// keep their old ones.
		/// </summary>
		private void GetEnteredValues()
		{
			try
			{
				string szGet;

				// Column 1 holds servings per container, columns 2 and 3 the two serving sizes,
				// and column 4 the form 1 title.
				szGet = textServePerPack.Text;
				// Each box is compared as text with its column, and only differing columns are
				// written and flag the row as modified. For example, a serving count shown as "2"
				// and left unchanged is not written back.
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 1))
				{
					m_tableNutr.SetValue(m_dataRow, 1, szGet);
					m_bIsModified = true;
				}
				szGet = textServeSize.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 2))
				{
					m_tableNutr.SetValue(m_dataRow, 2, szGet);
					m_bIsModified = true;
				}
				szGet = textServeSize2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 3))
				{
					m_tableNutr.SetValue(m_dataRow, 3, szGet);
					m_bIsModified = true;
				}
				szGet = textTitle1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 4))
				{
					m_tableNutr.SetValue(m_dataRow, 4, szGet);
					m_bIsModified = true;
				}
				// From column 5, form 1 runs in this fixed order: calories, total fat and percent,
				// saturated fat and percent, trans fat, cholesterol and percent, sodium and
				// percent, carbohydrate and percent, fibre and percent, total sugar, added sugar
				// and percent, protein, then vitamin D, calcium, iron and potassium each with a
				// percent. The run ends at column 30.
				szGet = textContCalories1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 5))
				{
					m_tableNutr.SetValue(m_dataRow, 5, szGet);
					m_bIsModified = true;
				}
				szGet = textContTotalFat1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 6))
				{
					m_tableNutr.SetValue(m_dataRow, 6, szGet);
					m_bIsModified = true;
				}
				szGet = textPerTotalFat1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 7))
				{
					m_tableNutr.SetValue(m_dataRow, 7, szGet);
					m_bIsModified = true;
				}
				szGet = textContSaturated1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 8))
				{
					m_tableNutr.SetValue(m_dataRow, 8, szGet);
					m_bIsModified = true;
				}
				szGet = textPerSaturated1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 9))
				{
					m_tableNutr.SetValue(m_dataRow, 9, szGet);
					m_bIsModified = true;
				}
				szGet = textContTrans1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 10))
				{
					m_tableNutr.SetValue(m_dataRow, 10, szGet);
					m_bIsModified = true;
				}
				szGet = textContCholesterol1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 11))
				{
					m_tableNutr.SetValue(m_dataRow, 11, szGet);
					m_bIsModified = true;
				}
				szGet = textPerCholesterol1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 12))
				{
					m_tableNutr.SetValue(m_dataRow, 12, szGet);
					m_bIsModified = true;
				}
				szGet = textContSodium1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 13))
				{
					m_tableNutr.SetValue(m_dataRow, 13, szGet);
					m_bIsModified = true;
				}
				szGet = textPerSodium1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 14))
				{
					m_tableNutr.SetValue(m_dataRow, 14, szGet);
					m_bIsModified = true;
				}
				szGet = textContCarbo1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 15))
				{
					m_tableNutr.SetValue(m_dataRow, 15, szGet);
					m_bIsModified = true;
				}
				szGet = textPerCarbo1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 16))
				{
					m_tableNutr.SetValue(m_dataRow, 16, szGet);
					m_bIsModified = true;
				}
				szGet = textContDietary1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 17))
				{
					m_tableNutr.SetValue(m_dataRow, 17, szGet);
					m_bIsModified = true;
				}
				szGet = textPerDietary1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 18))
				{
					m_tableNutr.SetValue(m_dataRow, 18, szGet);
					m_bIsModified = true;
				}
				szGet = textContTotalSugar1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 19))
				{
					m_tableNutr.SetValue(m_dataRow, 19, szGet);
					m_bIsModified = true;
				}
				szGet = textPerTotalSugar1.Text;
				// The total-sugar percent box is hidden unless the country version is Canada. It
				// is still read and written, so it keeps whatever value the row or the defaults
				// gave it.
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 68))
				{
					m_tableNutr.SetValue(m_dataRow, 68, szGet);
					m_bIsModified = true;
				}
				// After the detour to column 68, the regular run continues, with added-sugar
				// content in column 20.
				szGet = textContAddedSugar1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 20))
				{
					m_tableNutr.SetValue(m_dataRow, 20, szGet);
					m_bIsModified = true;
				}
				szGet = textPerAddedSugar1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 21))
				{
					m_tableNutr.SetValue(m_dataRow, 21, szGet);
					m_bIsModified = true;
				}
				szGet = textContProtein1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 22))
				{
					m_tableNutr.SetValue(m_dataRow, 22, szGet);
					m_bIsModified = true;
				}
				szGet = textContVitaminD1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 23))
				{
					m_tableNutr.SetValue(m_dataRow, 23, szGet);
					m_bIsModified = true;
				}
				szGet = textPerVitaminD1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 24))
				{
					m_tableNutr.SetValue(m_dataRow, 24, szGet);
					m_bIsModified = true;
				}
				szGet = textContCalcium1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 25))
				{
					m_tableNutr.SetValue(m_dataRow, 25, szGet);
					m_bIsModified = true;
				}
				szGet = textPerCalcium1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 26))
				{
					m_tableNutr.SetValue(m_dataRow, 26, szGet);
					m_bIsModified = true;
				}
				szGet = textContIron1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 27))
				{
					m_tableNutr.SetValue(m_dataRow, 27, szGet);
					m_bIsModified = true;
				}
				szGet = textPerIron1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 28))
				{
					m_tableNutr.SetValue(m_dataRow, 28, szGet);
					m_bIsModified = true;
				}
				szGet = textContPotassium1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 29))
				{
					m_tableNutr.SetValue(m_dataRow, 29, szGet);
					m_bIsModified = true;
				}
				szGet = textPerPotassium1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 30))
				{
					m_tableNutr.SetValue(m_dataRow, 30, szGet);
					m_bIsModified = true;
				}
				
				szGet = textTitle2.Text;
				// Columns 31 to 57 hold form 2 in the same field order as form 1 (4 to 30). The
				// exception is total-sugar percent, which is stored in column 69.
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 31))
				{
					m_tableNutr.SetValue(m_dataRow, 31, szGet);
					m_bIsModified = true;
				}
				// Each form 2 column equals its form 1 column plus 27. For example, calories moves
				// from 5 to 32, and potassium percent moves from 30 to 57.
				szGet = textContCalories2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 32))
				{
					m_tableNutr.SetValue(m_dataRow, 32, szGet);
					m_bIsModified = true;
				}
				szGet = textContTotalFat2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 33))
				{
					m_tableNutr.SetValue(m_dataRow, 33, szGet);
					m_bIsModified = true;
				}
				szGet = textPerTotalFat2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 34))
				{
					m_tableNutr.SetValue(m_dataRow, 34, szGet);
					m_bIsModified = true;
				}
				szGet = textContSaturated2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 35))
				{
					m_tableNutr.SetValue(m_dataRow, 35, szGet);
					m_bIsModified = true;
				}
				szGet = textPerSaturated2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 36))
				{
					m_tableNutr.SetValue(m_dataRow, 36, szGet);
					m_bIsModified = true;
				}
				szGet = textContTrans2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 37))
				{
					m_tableNutr.SetValue(m_dataRow, 37, szGet);
					m_bIsModified = true;
				}
				szGet = textContCholesterol2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 38))
				{
					m_tableNutr.SetValue(m_dataRow, 38, szGet);
					m_bIsModified = true;
				}
				szGet = textPerCholesterol2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 39))
				{
					m_tableNutr.SetValue(m_dataRow, 39, szGet);
					m_bIsModified = true;
				}
				szGet = textContSodium2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 40))
				{
					m_tableNutr.SetValue(m_dataRow, 40, szGet);
					m_bIsModified = true;
				}
				szGet = textPerSodium2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 41))
				{
					m_tableNutr.SetValue(m_dataRow, 41, szGet);
					m_bIsModified = true;
				}
				szGet = textContCarbo2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 42))
				{
					m_tableNutr.SetValue(m_dataRow, 42, szGet);
					m_bIsModified = true;
				}
				szGet = textPerCarbo2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 43))
				{
					m_tableNutr.SetValue(m_dataRow, 43, szGet);
					m_bIsModified = true;
				}
				szGet = textContDietary2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 44))
				{
					m_tableNutr.SetValue(m_dataRow, 44, szGet);
					m_bIsModified = true;
				}
				szGet = textPerDietary2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 45))
				{
					m_tableNutr.SetValue(m_dataRow, 45, szGet);
					m_bIsModified = true;
				}
				szGet = textContTotalSugar2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 46))
				{
					m_tableNutr.SetValue(m_dataRow, 46, szGet);
					m_bIsModified = true;
				}
				// As in form 1, total-sugar percent is handled right after total-sugar content. It
				// is stored in column 69, one past form 1's column 68.
				szGet = textPerTotalSugar2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 69))
				{
					m_tableNutr.SetValue(m_dataRow, 69, szGet);
					m_bIsModified = true;
				}
				szGet = textContAddedSugar2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 47))
				{
					m_tableNutr.SetValue(m_dataRow, 47, szGet);
					m_bIsModified = true;
				}
				szGet = textPerAddedSugar2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 48))
				{
					m_tableNutr.SetValue(m_dataRow, 48, szGet);
					m_bIsModified = true;
				}
				szGet = textContProtein2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 49))
				{
					m_tableNutr.SetValue(m_dataRow, 49, szGet);
					m_bIsModified = true;
				}
				szGet = textContVitaminD2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 50))
				{
					m_tableNutr.SetValue(m_dataRow, 50, szGet);
					m_bIsModified = true;
				}
				szGet = textPerVitaminD2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 51))
				{
					m_tableNutr.SetValue(m_dataRow, 51, szGet);
					m_bIsModified = true;
				}
				szGet = textContCalcium2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 52))
				{
					m_tableNutr.SetValue(m_dataRow, 52, szGet);
					m_bIsModified = true;
				}
				szGet = textPerCalcium2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 53))
				{
					m_tableNutr.SetValue(m_dataRow, 53, szGet);
					m_bIsModified = true;
				}
				szGet = textContIron2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 54))
				{
					m_tableNutr.SetValue(m_dataRow, 54, szGet);
					m_bIsModified = true;
				}
				szGet = textPerIron2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 55))
				{
					m_tableNutr.SetValue(m_dataRow, 55, szGet);
					m_bIsModified = true;
				}
				szGet = textContPotassium2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 56))
				{
					m_tableNutr.SetValue(m_dataRow, 56, szGet);
					m_bIsModified = true;
				}
				szGet = textPerPotassium2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 57))
				{
					m_tableNutr.SetValue(m_dataRow, 57, szGet);
					m_bIsModified = true;
				}

				szGet = textContFree1.Text;
				// Columns 58 to 67 hold the five free rows as content/percent pairs. For example,
				// free row 3 uses columns 62 and 63.
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 58))
				{
					m_tableNutr.SetValue(m_dataRow, 58, szGet);
					m_bIsModified = true;
				}
				szGet = textPerFree1.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 59))
				{
					m_tableNutr.SetValue(m_dataRow, 59, szGet);
					m_bIsModified = true;
				}
				szGet = textContFree2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 60))
				{
					m_tableNutr.SetValue(m_dataRow, 60, szGet);
					m_bIsModified = true;
				}
				szGet = textPerFree2.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 61))
				{
					m_tableNutr.SetValue(m_dataRow, 61, szGet);
					m_bIsModified = true;
				}
				szGet = textContFree3.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 62))
				{
					m_tableNutr.SetValue(m_dataRow, 62, szGet);
					m_bIsModified = true;
				}
				szGet = textPerFree3.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 63))
				{
					m_tableNutr.SetValue(m_dataRow, 63, szGet);
					m_bIsModified = true;
				}
				szGet = textContFree4.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 64))
				{
					m_tableNutr.SetValue(m_dataRow, 64, szGet);
					m_bIsModified = true;
				}
				szGet = textPerFree4.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 65))
				{
					m_tableNutr.SetValue(m_dataRow, 65, szGet);
					m_bIsModified = true;
				}
				szGet = textContFree5.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 66))
				{
					m_tableNutr.SetValue(m_dataRow, 66, szGet);
					m_bIsModified = true;
				}
				// Column 67 ends the regular run. Together with columns 68 and 69 above, each of
				// columns 1 to 69 is written from exactly one box.
				szGet = textPerFree5.Text;
				if (szGet != m_tableNutr.GetStringValue(m_dataRow, 67))
				{
					m_tableNutr.SetValue(m_dataRow, 67, szGet);
					m_bIsModified = true;
				}
			}
			catch (Exception ex)
			{
				// The error is reported but not passed on, so the caller continues with whatever
				// columns were copied before the failure.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}

		/// <summary>
		/// This loads the stored row for m_nCurrentPluNo into m_dataRow, or fills it with defaults
		/// when there is none. It sets m_bIsNewData, which decides both what is displayed and which
		/// permission enables Save.
		/// </summary>
		private void RefreshDataRow()
		{
			DataTable tableCurrent;

			SlpErrCode nErr = m_tableNutr.Get(m_nCurrentPluNo, out tableCurrent);
			// On a read error the method returns before touching m_dataRow or either flag, so they
			// still describe whatever product was loaded last.
			if (nErr != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}
			// One detached row is created once and reused for every product. Values are copied
			// into it, so it never becomes the stored row itself.
			if (m_dataRow == null)
				m_dataRow = tableCurrent.NewRow();
			// Only Rows[0] is used when the lookup returns rows.
			if (tableCurrent.Rows.Count > 0)
			{
				m_tableNutr.CopyRowValues(m_dataRow, tableCurrent.Rows[0]);
				m_bIsNewData = false;
			}
			else
			{
				// With no stored row, the defaults are written into m_dataRow. Presumably the
				// current PLU number becomes the key here, so that a later save targets this
				// product.
				m_tableNutr.SetDefaults(m_dataRow, m_nCurrentPluNo);
				m_bIsNewData = true;
			}
			// A freshly loaded row counts as unmodified, even though defaults were just applied.
			m_bIsModified = false;
		}

		/// <summary>
		/// Fills every box from m_dataRow, or from setup defaults when the product has no stored
		/// row and bSetCopyData is false. The PLU label comes from m_nCurrentPluNo, and the
		/// description comes from the summary at m_nCurrentIdx, so callers must update both fields
		/// together before calling this.
		/// </summary>
		private void RefreshDisplay(bool bSetCopyData)
		{
			// m_nCurrentIdx must already be a valid index into m_aPluSummary. Load and the
			// Prev/Next handlers keep it between 0 and Count - 1.
			PluSummary pluSumm = (PluSummary) m_aPluSummary[m_nCurrentIdx];

			labelPluNo.Text = m_nCurrentPluNo.ToString();
			labelProdDesc.Text = pluSumm.m_sDescLine1;
			
			// A product with no saved nutrition row shows the setup defaults, not the values in
			// m_dataRow. Copy From passes true so that copied values are shown even when the
			// current product has no row yet.
			if (m_bIsNewData && !bSetCopyData)
			{
				// The boxes now hold the setup defaults rather than the values SetDefaults wrote
				// into m_dataRow. The next GetEnteredValues therefore marks the row modified
				// wherever the two differ.
				SetDefaultValues();
				return;
			}

			// The column numbers here must match GetEnteredValues exactly. Otherwise a value shown
			// in one box is saved back into another column.
			textServePerPack.Text = m_tableNutr.GetStringValue(m_dataRow, 1);
			textServeSize.Text = m_tableNutr.GetStringValue(m_dataRow, 2);
			textServeSize2.Text = m_tableNutr.GetStringValue(m_dataRow, 3);
			textTitle1.Text = m_tableNutr.GetStringValue(m_dataRow, 4);
			textContCalories1.Text = m_tableNutr.GetStringValue(m_dataRow, 5);
			textContTotalFat1.Text = m_tableNutr.GetStringValue(m_dataRow, 6);
			textPerTotalFat1.Text = m_tableNutr.GetStringValue(m_dataRow, 7);
			textContSaturated1.Text = m_tableNutr.GetStringValue(m_dataRow, 8);
			textPerSaturated1.Text = m_tableNutr.GetStringValue(m_dataRow, 9);
			textContTrans1.Text = m_tableNutr.GetStringValue(m_dataRow, 10);
			textContCholesterol1.Text = m_tableNutr.GetStringValue(m_dataRow, 11);
			textPerCholesterol1.Text = m_tableNutr.GetStringValue(m_dataRow, 12);
			textContSodium1.Text = m_tableNutr.GetStringValue(m_dataRow, 13);
			textPerSodium1.Text = m_tableNutr.GetStringValue(m_dataRow, 14);
			textContCarbo1.Text = m_tableNutr.GetStringValue(m_dataRow, 15);
			textPerCarbo1.Text = m_tableNutr.GetStringValue(m_dataRow, 16);
			textContDietary1.Text = m_tableNutr.GetStringValue(m_dataRow, 17);
			textPerDietary1.Text = m_tableNutr.GetStringValue(m_dataRow, 18);
			textContTotalSugar1.Text = m_tableNutr.GetStringValue(m_dataRow, 19);
			// Column 68 is the total-sugar percent for form 1. It sits outside the 1..67 run, so
			// it does not follow the neighbouring column numbers.
			textPerTotalSugar1.Text = m_tableNutr.GetStringValue(m_dataRow, 68);
			textContAddedSugar1.Text = m_tableNutr.GetStringValue(m_dataRow, 20);
			textPerAddedSugar1.Text = m_tableNutr.GetStringValue(m_dataRow, 21);
			textContProtein1.Text = m_tableNutr.GetStringValue(m_dataRow, 22);
			textContVitaminD1.Text = m_tableNutr.GetStringValue(m_dataRow, 23);
			textPerVitaminD1.Text = m_tableNutr.GetStringValue(m_dataRow, 24);
			textContCalcium1.Text = m_tableNutr.GetStringValue(m_dataRow, 25);
			textPerCalcium1.Text = m_tableNutr.GetStringValue(m_dataRow, 26);
			textContIron1.Text = m_tableNutr.GetStringValue(m_dataRow, 27);
			textPerIron1.Text = m_tableNutr.GetStringValue(m_dataRow, 28);
			textContPotassium1.Text = m_tableNutr.GetStringValue(m_dataRow, 29);
			textPerPotassium1.Text = m_tableNutr.GetStringValue(m_dataRow, 30);
			
			// Form 2's boxes are filled even while their tab is hidden, so switching tabs never
			// needs a reload.
			textTitle2.Text = m_tableNutr.GetStringValue(m_dataRow, 31);
			textContCalories2.Text = m_tableNutr.GetStringValue(m_dataRow, 32);
			textContTotalFat2.Text = m_tableNutr.GetStringValue(m_dataRow, 33);
			textPerTotalFat2.Text = m_tableNutr.GetStringValue(m_dataRow, 34);
			textContSaturated2.Text = m_tableNutr.GetStringValue(m_dataRow, 35);
			textPerSaturated2.Text = m_tableNutr.GetStringValue(m_dataRow, 36);
			textContTrans2.Text = m_tableNutr.GetStringValue(m_dataRow, 37);
			textContCholesterol2.Text = m_tableNutr.GetStringValue(m_dataRow, 38);
			textPerCholesterol2.Text = m_tableNutr.GetStringValue(m_dataRow, 39);
			textContSodium2.Text = m_tableNutr.GetStringValue(m_dataRow, 40);
			textPerSodium2.Text = m_tableNutr.GetStringValue(m_dataRow, 41);
			textContCarbo2.Text = m_tableNutr.GetStringValue(m_dataRow, 42);
			textPerCarbo2.Text = m_tableNutr.GetStringValue(m_dataRow, 43);
			textContDietary2.Text = m_tableNutr.GetStringValue(m_dataRow, 44);
			textPerDietary2.Text = m_tableNutr.GetStringValue(m_dataRow, 45);
			textContTotalSugar2.Text = m_tableNutr.GetStringValue(m_dataRow, 46);
			// Column 69 is the total-sugar percent for form 2. Like column 68, it sits outside the
			// regular column order.
			textPerTotalSugar2.Text = m_tableNutr.GetStringValue(m_dataRow, 69);
			textContAddedSugar2.Text = m_tableNutr.GetStringValue(m_dataRow, 47);
			textPerAddedSugar2.Text = m_tableNutr.GetStringValue(m_dataRow, 48);
			textContProtein2.Text = m_tableNutr.GetStringValue(m_dataRow, 49);
			textContVitaminD2.Text = m_tableNutr.GetStringValue(m_dataRow, 50);
			textPerVitaminD2.Text = m_tableNutr.GetStringValue(m_dataRow, 51);
			textContCalcium2.Text = m_tableNutr.GetStringValue(m_dataRow, 52);
			textPerCalcium2.Text = m_tableNutr.GetStringValue(m_dataRow, 53);
			textContIron2.Text = m_tableNutr.GetStringValue(m_dataRow, 54);
			textPerIron2.Text = m_tableNutr.GetStringValue(m_dataRow, 55);
			textContPotassium2.Text = m_tableNutr.GetStringValue(m_dataRow, 56);
			textPerPotassium2.Text = m_tableNutr.GetStringValue(m_dataRow, 57);

			// Only the free rows' values are filled here. Their captions are set in
			// SetDefaultValues, so for a stored row or after Copy From they keep whatever text
			// they last had.
			textContFree1.Text = m_tableNutr.GetStringValue(m_dataRow, 58);
			textPerFree1.Text = m_tableNutr.GetStringValue(m_dataRow, 59);
			textContFree2.Text = m_tableNutr.GetStringValue(m_dataRow, 60);
			textPerFree2.Text = m_tableNutr.GetStringValue(m_dataRow, 61);
			textContFree3.Text = m_tableNutr.GetStringValue(m_dataRow, 62);
			textPerFree3.Text = m_tableNutr.GetStringValue(m_dataRow, 63);
			textContFree4.Text = m_tableNutr.GetStringValue(m_dataRow, 64);
			textPerFree4.Text = m_tableNutr.GetStringValue(m_dataRow, 65);
			textContFree5.Text = m_tableNutr.GetStringValue(m_dataRow, 66);
			textPerFree5.Text = m_tableNutr.GetStringValue(m_dataRow, 67);

		}	

		/// <summary>
		/// This fills every box from the setup defaults for a product that has no nutrition row
		/// yet. The free-row captions are also set here and nowhere else.
		/// </summary>
		private void SetDefaultValues()
		{
			//default parameters
			textServeSize.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_SERVESIZE);
			textServeSize2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_SERVESIZE2);
			textServePerPack.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_SERVEPERPACK);
			
			textTitle1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_TITLE1);
			textContCalories1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCALORIES1);
			textContTotalFat1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTTOTALFAT1);
			textPerTotalFat1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERTOTALFAT1);
			textContSaturated1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTSATURATED1);
			textPerSaturated1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERSATURATED1);
			textContTrans1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTTRANS1);
			textContCholesterol1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCHOLESTEROL1);
			textPerCholesterol1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERCHOLESTEROL1);
			textContSodium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTSODIUM1);
			textPerSodium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERSODIUM1);
			textContCarbo1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCARBO1);
			textPerCarbo1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERCARBO1);
			textContDietary1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTDIETARY1);
			textPerDietary1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERDIETARY1);
			textContTotalSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTTOTALSUGAR1);
			// The total-sugar percent defaults are written even when their boxes are hidden.
			// GetEnteredValues then stores them in columns 68 and 69 on the next save.
			textPerTotalSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERTOTALSUGAR1);
			textContAddedSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTADDEDSUGAR1);
			textPerAddedSugar1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERADDEDSUGAR1);
			textContProtein1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTPROTEIN1);
			textContVitaminD1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTVITAMIND1);
			textPerVitaminD1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERVITAMIND1);
			textContCalcium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCALCIUM1);
			textPerCalcium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERCALCIUM1);
			textContIron1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTIRON1);
			textPerIron1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERIRON1);
			textContPotassium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTPOTASSIUM1);
			textPerPotassium1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERPOTASSIUM1);
			
			textTitle2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_TITLE2);
			textContCalories2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCALORIES2);
			textContTotalFat2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTTOTALFAT2);
			textPerTotalFat2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERTOTALFAT2);
			textContSaturated2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTSATURATED2);
			textPerSaturated2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERSATURATED2);
			textContTrans2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTTRANS2);
			textContCholesterol2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCHOLESTEROL2);
			textPerCholesterol2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERCHOLESTEROL2);
			textContSodium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTSODIUM2);
			textPerSodium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERSODIUM2);
			textContCarbo2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCARBO2);
			textPerCarbo2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERCARBO2);
			textContDietary2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTDIETARY2);
			textPerDietary2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERDIETARY2);
			textContTotalSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTTOTALSUGAR2);
			textPerTotalSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERTOTALSUGAR2);
			textContAddedSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTADDEDSUGAR2);
			textPerAddedSugar2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERADDEDSUGAR2);
			textContProtein2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTPROTEIN2);
			textContVitaminD2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTVITAMIND2);
			textPerVitaminD2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERVITAMIND2);
			textContCalcium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTCALCIUM2);
			textPerCalcium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERCALCIUM2);
			textContIron2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTIRON2);
			textPerIron2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERIRON2);
			textContPotassium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTPOTASSIUM2);
			textPerPotassium2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERPOTASSIUM2);

			textContFree1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTFREE1);
			textPerFree1.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERFREE1);
			textContFree2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTFREE2);
			textPerFree2.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERFREE2);
			textContFree3.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTFREE3);
			textPerFree3.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERFREE3);
			textContFree4.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTFREE4);
			textPerFree4.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERFREE4);
			textContFree5.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_CONTFREE5);
			textPerFree5.Text = GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS.FIELD_PERFREE5);

			
			// The captions come from a second setup list indexed by SlpNutrUSATitle, separate from
			// the list of field values.
			labelFree1Title.Text = GetDefaultNutrUSATitleText(SlpNutrUSATitle.NUTRUSATITLE_FREELABEL1);
			labelFree2Title.Text = GetDefaultNutrUSATitleText(SlpNutrUSATitle.NUTRUSATITLE_FREELABEL2);
			labelFree3Title.Text = GetDefaultNutrUSATitleText(SlpNutrUSATitle.NUTRUSATITLE_FREELABEL3);
			labelFree4Title.Text = GetDefaultNutrUSATitleText(SlpNutrUSATitle.NUTRUSATITLE_FREELABEL4);
			labelFree5Title.Text = GetDefaultNutrUSATitleText(SlpNutrUSATitle.NUTRUSATITLE_FREELABEL5);
		}	
		
		/// <summary>
		/// The enum value is used as an index into the setup list. If the list is shorter than the
		/// enum, the box shows an empty string rather than throwing.
		/// </summary>
		private string GetDefaultNutrUSAText(NUTRITIONUSA_FIELDS fieldId)
		{
			// For example, with a setup list of 10 entries, field ids 0 to 9 return that entry's
			// ToString text, and id 10 or higher returns an empty string.
			if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aDefNutritionUSAList.Count > (int) fieldId)
				return SlpApp.theApp.theSetup.m_GeneralSettings.m_aDefNutritionUSAList[(int) fieldId].ToString();

			return string.Empty;
		}

		/// <summary>
		/// This works like GetDefaultNutrUSAText for the free-row captions. An index past the end
		/// of the list gives an empty string.
		/// </summary>
		private string GetDefaultNutrUSATitleText(SlpNutrUSATitle titleId)
		{
			// The same bounds rule applies: the id must be below the list count.
			if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aDefNutritionUSAFreeTitleList.Count > (int) titleId)
				return SlpApp.theApp.theSetup.m_GeneralSettings.m_aDefNutritionUSAFreeTitleList[(int) titleId].ToString();

			return string.Empty;
		}

		/// <summary>
		/// Steps back one product. If SaveIfModified allows the move but the index is already 0,
		/// nothing else changes.
		/// </summary>
		private void DoPrev()
		{
			// Moving away first offers to save the current product. If the user cancels, the
			// dialog stays where it is.
			if (!SaveIfModified())	
				return;

			try
			{
				// The bound is checked here because at load Prev follows m_bAllowNew only, so it
				// can be enabled at index 0.
				if (m_nCurrentIdx > 0)
				{
					m_nCurrentIdx--;
					PluSummary pluSumm = (PluSummary) m_aPluSummary[m_nCurrentIdx];
					// m_nCurrentPluNo must be updated before RefreshDataRow, which uses it for the
					// database lookup.
					m_nCurrentPluNo = pluSumm.m_nPluNo;
					
					// These steps must run in this order. RefreshDataRow sets m_bIsNewData, which
					// both RefreshDisplay and RefreshSaveBtEnable read.
					RefreshDataRow();
					RefreshDisplay(false);
					RefreshEnable();
					RefreshSaveBtEnable();
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}

		/// <summary>
		/// Steps forward one product, mirroring DoPrev, with the same save prompt first and the
		/// same order of refresh calls.
		/// </summary>
		private void DoNext()
		{
			// As with DoPrev, unsaved edits are settled before the index moves. Cancel keeps the
			// current product.
			if (!SaveIfModified())	
				return;

			try
			{
				// With five products, index 3 steps to 4. At index 4 this check fails and the
				// dialog stays put, even though the save prompt has already been settled.
				if (m_nCurrentIdx < m_aPluSummary.Count - 1)
				{
					m_nCurrentIdx++;
					PluSummary pluSumm = (PluSummary) m_aPluSummary[m_nCurrentIdx];
					m_nCurrentPluNo = pluSumm.m_nPluNo;
					
					RefreshDataRow();
					RefreshDisplay(false);
					RefreshEnable();
					RefreshSaveBtEnable();
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}

		private void DoClose()
		{
			try
			{
				// Close is skipped when the user cancels the save prompt.
				if (!SaveIfModified())	
					return;

				// Close is reached only after the save prompt has accepted, saved or discarded the
				// current edits.
				Close();
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}

		/// <summary>
		/// Runs when the form is first shown, so the public fields must already be assigned by
		/// then. It picks the starting product, loads it, and sets the title for the country
		/// version.
		/// </summary>
		private void EditNutritionUsa_Load(object sender, System.EventArgs e)
		{
			try
			{
				// With no products there is nothing to edit, so the dialog closes at once.
				if (m_aPluSummary.Count == 0)
				{
					Close();
					return;
				}

				// set the current index on the plu no. selected
				PluSummaryComparer pluSummComp = new PluSummaryComparer();
				// BinarySearch needs m_aPluSummary sorted by PLU number in the order
				// PluSummaryComparer uses. A number that is not found gives a negative index, and
				// the dialog then falls back to the first product.
				m_nCurrentIdx = m_aPluSummary.BinarySearch(m_nCurrentPluNo, pluSummComp);
				// For PLU numbers 10, 20 and 30 and a requested 25, BinarySearch returns the
				// complement of 2, which is negative. The first product, 10, is then shown, and
				// m_nCurrentPluNo is updated to match.
				if (m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count)
				{
					m_nCurrentIdx = 0;
					m_nCurrentPluNo = ((PluSummary)m_aPluSummary[0]).m_nPluNo;
				}

				// At load, Prev and Next follow only m_bAllowNew; RefreshEnable is not called
				// here. Bounds are checked only when a step is taken.
				buttonPrev.Enabled = m_bAllowNew;
				buttonNext.Enabled = m_bAllowNew;

				// The calls run in the same order as in DoPrev: first the data row, then the
				// display, then the Save button.
				RefreshDataRow();
				RefreshDisplay(false);
				RefreshSaveBtEnable();

				// Country Setting
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.COUNTRYVERSION_USA)
					this.Text = ResourceManage.GetString("EditNutritionUsaNew");
				else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.COUNTRYVERSION_CANADA)
				{
					this.Text = ResourceManage.GetString("EditNutritionCanadaNew");
					// Only the Canadian version shows the total-sugar percent boxes. For every
					// other country they stay hidden, as the designer set them.
					textPerTotalSugar1.Visible = true;
					textPerTotalSugar2.Visible = true;
				}

				// The database name is appended for every country version. For countries other
				// than the USA and Canada, the title keeps its existing text before the suffix.
				this.Text = this.Text + " - " + m_SlpClient.GetDBName;
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}

		/// <summary>
		/// A product with no stored row needs add permission on the nutrition table, and an
		/// existing one needs update permission.
		/// </summary>
		private void RefreshSaveBtEnable()
		{
			// m_bIsNewData must already be current, so this runs after RefreshDataRow.
			if (m_bIsNewData)
			{
				if (m_SlpClient.IsDataAddSupported(SlpDataTableId.NUTRITIONUSATABLE))
					buttonSave.Enabled = true;
				else
					buttonSave.Enabled = false;
			}
			else
			{
				if (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NUTRITIONUSATABLE))
					buttonSave.Enabled = true;
				else
					buttonSave.Enabled = false;
			}
		}


		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Save reads the boxes and writes them even when nothing has changed, so the record is
			// sent to the scales again.
			GetEnteredValues();
			// No permission check happens here; Save relies on RefreshSaveBtEnable disabling the
			// button. If the save fails, m_bIsModified stays set, so the save prompt appears again
			// when the user leaves the product.
			SaveChanges();
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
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
		/// Copies another product's stored nutrition row into m_dataRow for the current product
		/// after the user confirms. The boxes are refreshed from the copy, and writing to the
		/// database is left to a later save.
		/// </summary>
		private void buttonCopyFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
				int nSelectedPluNo;
                // The current PLU number is passed as the preselected entry in the picker.
                // Choosing the same product, or leaving the picker, does nothing.
                SlpErrCode nErr = ClientUtils.SelectRecNoFromTable (m_SlpClient, SlpDataTableId.PLUTABLE, (int) m_nCurrentPluNo, out nSelectedPluNo);
                if (nErr != SlpErrCode.ERR_OK)
                    return;
                if (nSelectedPluNo == m_nCurrentPluNo)
                    return;

				DataTable tableCurrent;
				// The picker works with an int, so the selected number is widened back to long for
				// the table lookup.
				nErr = m_tableNutr.Get((long) nSelectedPluNo, out tableCurrent);
				if (nErr != SlpErrCode.ERR_OK)
				{
					ClientUtils.ShowErrorMessage(nErr);
					return;
				}
				// Only a product that has a stored nutrition row can be used as the source; setup
				// defaults are never copied.
				if (tableCurrent.Rows.Count > 0)
				{
					// OK overwrites the working row. Cancel leaves m_dataRow and the boxes
					// untouched.
					DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgAskOverwritePlu"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);
					if (result == DialogResult.OK)
					{
						// The copied row's key is set to the current PLU before it is copied. This
						// keeps m_dataRow tied to the product being edited rather than to the
						// source product.
						m_tableNutr.SetValue(tableCurrent.Rows[0], 0, (decimal) m_nCurrentPluNo);
						// Only the in-memory row changes here. Nothing reaches the database until
						// the user saves or accepts the save prompt.
						m_tableNutr.CopyRowValues(m_dataRow, tableCurrent.Rows[0]);
						// m_bIsNewData is left unchanged. The Save button therefore still follows
						// add permission for a product without a row, and SaveChanges chooses
						// between insert and update by reading the table again.
						RefreshDisplay(true);
						// The row is marked modified after the display refresh, so the copied
						// values are offered for saving when the user leaves this product.
						m_bIsModified = true;
					}
				}
				else
				{
					// The chosen product has no nutrition row, so nothing is copied and the
					// current product stays as it was.
					MessageBox.Show(ResourceManage.GetString("MsgNoNutritionUSAInDb"), SlpApp.theApp.sSoftName);
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TOOLS_ACCESS_DB, ex.Message);
			}
		}
	}
}

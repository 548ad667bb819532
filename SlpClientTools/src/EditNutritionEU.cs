/*
 * Provides a dialog that edits nutrition label text for one product at a time, stepping through a
 * list of PLU summaries with Prev and Next. On load it finds the starting product. RefreshDataRow
 * then reads the custom text row into a reusable working DataRow, along with the message text row
 * when vitamins and minerals are enabled. RefreshDisplay spreads the working row over three header
 * lines, a title header, 17 title rows and a three-column grid of values. Before each save, move
 * or close, GetEnteredValues squeezes gaps out of the grid and copies changed boxes back into the
 * working rows, setting m_bIsModified; SaveChanges then writes the rows through the table objects
 * and sends the tables to the scale. The working rows, m_bIsNewData and m_bIsModified are shared
 * state that each step reads and resets, so the refresh calls must run in the order Load and
 * navigation use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Microsoft.VisualBasic;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditNutrition.
	/// </summary>
	///
	public class EditNutritionEU : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Slp Client object.
		/// </summary>
		public SlpClient				m_SlpClient;

		/// <summary>
		/// CustomText table object.
		/// </summary>
		public CustomTextTable			m_tableCustomText;

		/// <summary>
		/// MsgText table object.
		/// </summary>
		public MsgTextTable				m_tableMsg;

		/// <summary>
		/// current PLU number.
		/// </summary>
		public long						m_nCurrentPluNo;

		/// <summary>
		/// current index in array.
		/// </summary>
		public int						m_nCurrentIdx;

		/// <summary>
		/// current data.
		/// </summary>
		public DataRow					m_dataRow;

		/// <summary>
		/// MsgText data.
		/// </summary>
		public DataRow					m_dataRowMsg;

		/// <summary>
		/// array of PluNo/Desc.
		/// </summary>
		public ArrayList				m_aPluSummary;

		/// <summary>
		/// local copy of boolean signifying new data.
		/// </summary>
		private bool					m_bIsNewData;

		/// <summary>
		/// local copy of boolean signifying modified date
		/// that has not been saved.
		/// </summary>
		private bool					m_bIsModified;
		/// <summary>
		/// Title column id List for Row.
		/// </summary>
		private List < CUSTOMTEXT_FIELDS > m_RowsTitleIdList = new List < CUSTOMTEXT_FIELDS >(){
			CUSTOMTEXT_FIELDS.DETAIL_ROW1,
			CUSTOMTEXT_FIELDS.DETAIL_ROW2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW3,
			CUSTOMTEXT_FIELDS.DETAIL_ROW4,
			CUSTOMTEXT_FIELDS.DETAIL_ROW5,
			CUSTOMTEXT_FIELDS.DETAIL_ROW11,
			CUSTOMTEXT_FIELDS.DETAIL_ROW12,
			CUSTOMTEXT_FIELDS.DETAIL_ROW13,
			CUSTOMTEXT_FIELDS.DETAIL_ROW14,
			CUSTOMTEXT_FIELDS.DETAIL_ROW15,
			CUSTOMTEXT_FIELDS.DETAIL_ROW16,
			CUSTOMTEXT_FIELDS.DETAIL_ROW24,
			CUSTOMTEXT_FIELDS.DETAIL_ROW25,
			CUSTOMTEXT_FIELDS.DETAIL_ROW26,
			CUSTOMTEXT_FIELDS.DETAIL_ROW27,
			CUSTOMTEXT_FIELDS.DETAIL_ROW28,
			CUSTOMTEXT_FIELDS.DETAIL_ROW29,
		};
		/// <summary>
		/// Content column id List for Row.
		/// </summary>
		private List < CUSTOMTEXT_FIELDS > m_RowsContentIdList = new List < CUSTOMTEXT_FIELDS >(){
			CUSTOMTEXT_FIELDS.DETAIL_ROW1_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW2_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW3_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW4_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW5_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW11_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW12_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW13_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW14_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW15_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW16_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW24_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW25_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW26_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW27_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW28_2,
			CUSTOMTEXT_FIELDS.DETAIL_ROW29_2,
		};

        /// <summary>
        /// Allow Create New Data
        /// </summary>
        public bool m_bAllowNew = true;

		/// <summary>
		/// Action buttons. The Enabled state of buttonSave also serves as the permission check that
		/// SaveIfModified uses before it offers to save.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrev;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonNext;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
		private Teltavik.Slp.UI.WinControls.LabelEx label1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCopyFrom;
		/// <summary>
		/// labelPluNo shows m_nCurrentPluNo and labelProdDesc shows the summary's first description
		/// line; RefreshDisplay rewrites both for each product.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPluNo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelProdDesc;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		/// <summary>
		/// textNutr1 to textNutr3 hold the three header lines, which are stored exactly as typed
		/// with no padding; the designer limits each to 40 characters.
		/// </summary>
		private System.Windows.Forms.TextBox textNutr1;
		private System.Windows.Forms.TextBox textNutr2;
		private Teltavik.Slp.UI.WinControls.LabelEx label2;
		private System.Windows.Forms.TextBox textNutr3;
		/// <summary>
		/// textTitleHdr and the three textContentHdr boxes sit on the form itself, not in panel1,
		/// so SqueezeInputItem looks them up through this.Controls.
		/// </summary>
		private System.Windows.Forms.TextBox textTitleHdr;
		/// <summary>
		/// Each value box is limited to 9 characters, the width of one column in the 27-character
		/// stored field.
		/// </summary>
		private System.Windows.Forms.TextBox textContentHdr1;
		private System.Windows.Forms.TextBox textContentHdr2;
		private System.Windows.Forms.TextBox textContentHdr3;
		/// <summary>
		/// panel1 scrolls over the 17 rows. Name lookups such as panel1.Controls["textTitle3"] work
		/// only because every row box is a direct child of this panel.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Grid boxes are named textContent{column}_{row}, with column 1 to 3 and row 1 to 17, and
		/// titles are named textTitle{row}. The loops build these names as strings, so renaming a
		/// box breaks them at run time, not at compile time.
		/// </summary>
		private System.Windows.Forms.TextBox textContent3_1;
		private System.Windows.Forms.TextBox textTitle1;
		private System.Windows.Forms.TextBox textContent2_1;
		private System.Windows.Forms.TextBox textContent1_1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx3;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx4;
		private System.Windows.Forms.TextBox textTitle2;
		private System.Windows.Forms.TextBox textContent3_11;
		private System.Windows.Forms.TextBox textContent2_11;
		private System.Windows.Forms.TextBox textContent1_11;
		private System.Windows.Forms.TextBox textTitle11;
		private System.Windows.Forms.TextBox textContent3_10;
		private System.Windows.Forms.TextBox textContent2_10;
		private System.Windows.Forms.TextBox textContent1_10;
		private System.Windows.Forms.TextBox textTitle10;
		private System.Windows.Forms.TextBox textContent3_9;
		private System.Windows.Forms.TextBox textContent2_9;
		private System.Windows.Forms.TextBox textContent1_9;
		private System.Windows.Forms.TextBox textTitle9;
		private System.Windows.Forms.TextBox textContent3_8;
		private System.Windows.Forms.TextBox textContent2_8;
		private System.Windows.Forms.TextBox textContent1_8;
		private System.Windows.Forms.TextBox textTitle8;
		private System.Windows.Forms.TextBox textContent3_7;
		private System.Windows.Forms.TextBox textContent2_7;
		private System.Windows.Forms.TextBox textContent1_7;
		private System.Windows.Forms.TextBox textTitle7;
		private System.Windows.Forms.TextBox textContent3_6;
		private System.Windows.Forms.TextBox textContent2_6;
		private System.Windows.Forms.TextBox textContent1_6;
		private System.Windows.Forms.TextBox textTitle6;
		private System.Windows.Forms.TextBox textContent3_5;
		private System.Windows.Forms.TextBox textContent2_5;
		private System.Windows.Forms.TextBox textContent1_5;
		private System.Windows.Forms.TextBox textTitle5;
		private System.Windows.Forms.TextBox textContent3_4;
		private System.Windows.Forms.TextBox textContent2_4;
		private System.Windows.Forms.TextBox textContent1_4;
		private System.Windows.Forms.TextBox textTitle4;
		private System.Windows.Forms.TextBox textContent3_3;
		private System.Windows.Forms.TextBox textContent2_3;
		private System.Windows.Forms.TextBox textContent1_3;
		private System.Windows.Forms.TextBox textTitle3;
		private System.Windows.Forms.TextBox textContent3_2;
		private System.Windows.Forms.TextBox textContent2_2;
		private System.Windows.Forms.TextBox textContent1_2;
		private System.Windows.Forms.TextBox textContent3_12;
		private System.Windows.Forms.TextBox textContent2_12;
		private System.Windows.Forms.TextBox textContent1_12;
		private System.Windows.Forms.TextBox textTitle12;
		private System.Windows.Forms.TextBox textContent3_13;
		private System.Windows.Forms.TextBox textContent2_13;
		private System.Windows.Forms.TextBox textContent1_13;
		private System.Windows.Forms.TextBox textTitle13;
		private System.Windows.Forms.TextBox textContent3_14;
		private System.Windows.Forms.TextBox textContent2_14;
		private System.Windows.Forms.TextBox textContent1_14;
		private System.Windows.Forms.TextBox textTitle14;
		private System.Windows.Forms.TextBox textContent3_17;
		private System.Windows.Forms.TextBox textContent2_17;
		private System.Windows.Forms.TextBox textContent1_17;
		private System.Windows.Forms.TextBox textTitle17;
		private System.Windows.Forms.TextBox textContent3_16;
		private System.Windows.Forms.TextBox textContent2_16;
		private System.Windows.Forms.TextBox textContent1_16;
		private System.Windows.Forms.TextBox textTitle16;
		private System.Windows.Forms.TextBox textContent3_15;
		private System.Windows.Forms.TextBox textContent2_15;
		private System.Windows.Forms.TextBox textContent1_15;
		private System.Windows.Forms.TextBox textTitle15;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx5;
        /// <summary>
        /// descTextBox1 edits the vitamin and mineral text held in the message table; Load ties
        /// descTextCtrlBar1 to it through Initialize.
        /// </summary>
        private DescTextBox descTextBox1;
        private DescTextCtrlBar descTextCtrlBar1;
		/// <summary>
		/// Load cuts the form off at this label's top edge when the vitamin and mineral section is
		/// disabled.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.LabelEx labelTitleVitamins;
        /// <summary>
        /// buttonClearAll only empties the boxes; nothing reaches the database until a save.
        /// </summary>
        private ButtonEx buttonClearAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The constructor sets none of the public fields. Load reads m_aPluSummary,
		/// m_tableCustomText, m_tableMsg, m_SlpClient and m_nCurrentPluNo, so the caller must
		/// assign them before the form is shown.
		/// </summary>
		public EditNutritionEU()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run after InitializeComponent so that the controls it relabels already
			// exist.
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, when disposing is true; the
			// base class dispose runs in both cases.
			if( disposing )
			{
				if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNutritionEU));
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
            this.textNutr1 = new System.Windows.Forms.TextBox();
            this.textNutr2 = new System.Windows.Forms.TextBox();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.textNutr3 = new System.Windows.Forms.TextBox();
            this.textTitleHdr = new System.Windows.Forms.TextBox();
            this.textContentHdr1 = new System.Windows.Forms.TextBox();
            this.textContentHdr2 = new System.Windows.Forms.TextBox();
            this.textContentHdr3 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitleEx5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textContent3_17 = new System.Windows.Forms.TextBox();
            this.textContent2_17 = new System.Windows.Forms.TextBox();
            this.textContent1_17 = new System.Windows.Forms.TextBox();
            this.textTitle17 = new System.Windows.Forms.TextBox();
            this.textContent3_16 = new System.Windows.Forms.TextBox();
            this.textContent2_16 = new System.Windows.Forms.TextBox();
            this.textContent1_16 = new System.Windows.Forms.TextBox();
            this.textTitle16 = new System.Windows.Forms.TextBox();
            this.textContent3_15 = new System.Windows.Forms.TextBox();
            this.textContent2_15 = new System.Windows.Forms.TextBox();
            this.textContent1_15 = new System.Windows.Forms.TextBox();
            this.textTitle15 = new System.Windows.Forms.TextBox();
            this.textContent3_14 = new System.Windows.Forms.TextBox();
            this.textContent2_14 = new System.Windows.Forms.TextBox();
            this.textContent1_14 = new System.Windows.Forms.TextBox();
            this.textTitle14 = new System.Windows.Forms.TextBox();
            this.textContent3_13 = new System.Windows.Forms.TextBox();
            this.textContent2_13 = new System.Windows.Forms.TextBox();
            this.textContent1_13 = new System.Windows.Forms.TextBox();
            this.textTitle13 = new System.Windows.Forms.TextBox();
            this.textContent3_12 = new System.Windows.Forms.TextBox();
            this.textContent2_12 = new System.Windows.Forms.TextBox();
            this.textContent1_12 = new System.Windows.Forms.TextBox();
            this.textTitle12 = new System.Windows.Forms.TextBox();
            this.textContent3_11 = new System.Windows.Forms.TextBox();
            this.textContent2_11 = new System.Windows.Forms.TextBox();
            this.textContent1_11 = new System.Windows.Forms.TextBox();
            this.textTitle11 = new System.Windows.Forms.TextBox();
            this.textContent3_10 = new System.Windows.Forms.TextBox();
            this.textContent2_10 = new System.Windows.Forms.TextBox();
            this.textContent1_10 = new System.Windows.Forms.TextBox();
            this.textTitle10 = new System.Windows.Forms.TextBox();
            this.textContent3_9 = new System.Windows.Forms.TextBox();
            this.textContent2_9 = new System.Windows.Forms.TextBox();
            this.textContent1_9 = new System.Windows.Forms.TextBox();
            this.textTitle9 = new System.Windows.Forms.TextBox();
            this.textContent3_8 = new System.Windows.Forms.TextBox();
            this.textContent2_8 = new System.Windows.Forms.TextBox();
            this.textContent1_8 = new System.Windows.Forms.TextBox();
            this.textTitle8 = new System.Windows.Forms.TextBox();
            this.textContent3_7 = new System.Windows.Forms.TextBox();
            this.textContent2_7 = new System.Windows.Forms.TextBox();
            this.textContent1_7 = new System.Windows.Forms.TextBox();
            this.textTitle7 = new System.Windows.Forms.TextBox();
            this.textContent3_6 = new System.Windows.Forms.TextBox();
            this.textContent2_6 = new System.Windows.Forms.TextBox();
            this.textContent1_6 = new System.Windows.Forms.TextBox();
            this.textTitle6 = new System.Windows.Forms.TextBox();
            this.textContent3_5 = new System.Windows.Forms.TextBox();
            this.textContent2_5 = new System.Windows.Forms.TextBox();
            this.textContent1_5 = new System.Windows.Forms.TextBox();
            this.textTitle5 = new System.Windows.Forms.TextBox();
            this.textContent3_4 = new System.Windows.Forms.TextBox();
            this.textContent2_4 = new System.Windows.Forms.TextBox();
            this.textContent1_4 = new System.Windows.Forms.TextBox();
            this.textTitle4 = new System.Windows.Forms.TextBox();
            this.textContent3_3 = new System.Windows.Forms.TextBox();
            this.textContent2_3 = new System.Windows.Forms.TextBox();
            this.textContent1_3 = new System.Windows.Forms.TextBox();
            this.textTitle3 = new System.Windows.Forms.TextBox();
            this.textContent3_2 = new System.Windows.Forms.TextBox();
            this.textContent2_2 = new System.Windows.Forms.TextBox();
            this.textContent1_2 = new System.Windows.Forms.TextBox();
            this.textTitle2 = new System.Windows.Forms.TextBox();
            this.textContent3_1 = new System.Windows.Forms.TextBox();
            this.textTitle1 = new System.Windows.Forms.TextBox();
            this.textContent2_1 = new System.Windows.Forms.TextBox();
            this.textContent1_1 = new System.Windows.Forms.TextBox();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.descTextBox1 = new Teltavik.Slp.SlpClientTools.DescTextBox();
            this.descTextCtrlBar1 = new Teltavik.Slp.SlpClientTools.DescTextCtrlBar();
            this.labelTitleVitamins = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.buttonClearAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BT_SAVE;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(8, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "&Save";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BT_GOBACK;
            this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrev.Location = new System.Drawing.Point(76, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 10;
            this.buttonPrev.Text = "&Prev.";
            this.buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BT_GOFORWARD;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNext.Location = new System.Drawing.Point(144, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(62, 30);
            this.buttonNext.TabIndex = 11;
            this.buttonNext.Text = "&Next";
            this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BT_CANCEL;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(645, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "&Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.RoyalBlue;
            this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Flat;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label1.ImageSize = new System.Drawing.Size(0, 0);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(8, 39);
            this.label1.Name = "label1";
            this.label1.NormalMessage = null;
            this.label1.Size = new System.Drawing.Size(699, 20);
            this.label1.TabIndex = 12;
            this.label1.Text = "Product";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCopyFrom
            // 
            this.buttonCopyFrom.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCopyFrom.BackImage = null;
            this.buttonCopyFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BT_COPY;
            this.buttonCopyFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCopyFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyFrom.Image")));
            this.buttonCopyFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyFrom.Location = new System.Drawing.Point(212, 5);
            this.buttonCopyFrom.Name = "buttonCopyFrom";
            this.buttonCopyFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonCopyFrom.TabIndex = 12;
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
            this.labelProdDesc.Size = new System.Drawing.Size(596, 19);
            this.labelProdDesc.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(7, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 19);
            this.label4.TabIndex = 2;
            this.label4.Text = "Description";
            // 
            // textNutr1
            // 
            this.textNutr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutr1.Location = new System.Drawing.Point(11, 144);
            this.textNutr1.MaxLength = 40;
            this.textNutr1.Name = "textNutr1";
            this.textNutr1.Size = new System.Drawing.Size(692, 21);
            this.textNutr1.TabIndex = 0;
            // 
            // textNutr2
            // 
            this.textNutr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutr2.Location = new System.Drawing.Point(11, 171);
            this.textNutr2.MaxLength = 40;
            this.textNutr2.Name = "textNutr2";
            this.textNutr2.Size = new System.Drawing.Size(692, 21);
            this.textNutr2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.RoyalBlue;
            this.label2.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label2.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Flat;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label2.ImageSize = new System.Drawing.Size(0, 0);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(8, 119);
            this.label2.Name = "label2";
            this.label2.NormalMessage = null;
            this.label2.Size = new System.Drawing.Size(699, 20);
            this.label2.TabIndex = 15;
            this.label2.Text = "Nutrition Facts";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textNutr3
            // 
            this.textNutr3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutr3.Location = new System.Drawing.Point(11, 198);
            this.textNutr3.MaxLength = 40;
            this.textNutr3.Name = "textNutr3";
            this.textNutr3.Size = new System.Drawing.Size(692, 21);
            this.textNutr3.TabIndex = 2;
            // 
            // textTitleHdr
            // 
            this.textTitleHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitleHdr.Location = new System.Drawing.Point(73, 229);
            this.textTitleHdr.MaxLength = 20;
            this.textTitleHdr.Name = "textTitleHdr";
            this.textTitleHdr.Size = new System.Drawing.Size(150, 21);
            this.textTitleHdr.TabIndex = 3;
            // 
            // textContentHdr1
            // 
            this.textContentHdr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContentHdr1.Location = new System.Drawing.Point(302, 229);
            this.textContentHdr1.MaxLength = 9;
            this.textContentHdr1.Name = "textContentHdr1";
            this.textContentHdr1.Size = new System.Drawing.Size(73, 21);
            this.textContentHdr1.TabIndex = 4;
            // 
            // textContentHdr2
            // 
            this.textContentHdr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContentHdr2.Location = new System.Drawing.Point(454, 229);
            this.textContentHdr2.MaxLength = 9;
            this.textContentHdr2.Name = "textContentHdr2";
            this.textContentHdr2.Size = new System.Drawing.Size(73, 21);
            this.textContentHdr2.TabIndex = 5;
            // 
            // textContentHdr3
            // 
            this.textContentHdr3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContentHdr3.Location = new System.Drawing.Point(606, 229);
            this.textContentHdr3.MaxLength = 9;
            this.textContentHdr3.Name = "textContentHdr3";
            this.textContentHdr3.Size = new System.Drawing.Size(73, 21);
            this.textContentHdr3.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelTitleEx5);
            this.panel1.Controls.Add(this.textContent3_17);
            this.panel1.Controls.Add(this.textContent2_17);
            this.panel1.Controls.Add(this.textContent1_17);
            this.panel1.Controls.Add(this.textTitle17);
            this.panel1.Controls.Add(this.textContent3_16);
            this.panel1.Controls.Add(this.textContent2_16);
            this.panel1.Controls.Add(this.textContent1_16);
            this.panel1.Controls.Add(this.textTitle16);
            this.panel1.Controls.Add(this.textContent3_15);
            this.panel1.Controls.Add(this.textContent2_15);
            this.panel1.Controls.Add(this.textContent1_15);
            this.panel1.Controls.Add(this.textTitle15);
            this.panel1.Controls.Add(this.textContent3_14);
            this.panel1.Controls.Add(this.textContent2_14);
            this.panel1.Controls.Add(this.textContent1_14);
            this.panel1.Controls.Add(this.textTitle14);
            this.panel1.Controls.Add(this.textContent3_13);
            this.panel1.Controls.Add(this.textContent2_13);
            this.panel1.Controls.Add(this.textContent1_13);
            this.panel1.Controls.Add(this.textTitle13);
            this.panel1.Controls.Add(this.textContent3_12);
            this.panel1.Controls.Add(this.textContent2_12);
            this.panel1.Controls.Add(this.textContent1_12);
            this.panel1.Controls.Add(this.textTitle12);
            this.panel1.Controls.Add(this.textContent3_11);
            this.panel1.Controls.Add(this.textContent2_11);
            this.panel1.Controls.Add(this.textContent1_11);
            this.panel1.Controls.Add(this.textTitle11);
            this.panel1.Controls.Add(this.textContent3_10);
            this.panel1.Controls.Add(this.textContent2_10);
            this.panel1.Controls.Add(this.textContent1_10);
            this.panel1.Controls.Add(this.textTitle10);
            this.panel1.Controls.Add(this.textContent3_9);
            this.panel1.Controls.Add(this.textContent2_9);
            this.panel1.Controls.Add(this.textContent1_9);
            this.panel1.Controls.Add(this.textTitle9);
            this.panel1.Controls.Add(this.textContent3_8);
            this.panel1.Controls.Add(this.textContent2_8);
            this.panel1.Controls.Add(this.textContent1_8);
            this.panel1.Controls.Add(this.textTitle8);
            this.panel1.Controls.Add(this.textContent3_7);
            this.panel1.Controls.Add(this.textContent2_7);
            this.panel1.Controls.Add(this.textContent1_7);
            this.panel1.Controls.Add(this.textTitle7);
            this.panel1.Controls.Add(this.textContent3_6);
            this.panel1.Controls.Add(this.textContent2_6);
            this.panel1.Controls.Add(this.textContent1_6);
            this.panel1.Controls.Add(this.textTitle6);
            this.panel1.Controls.Add(this.textContent3_5);
            this.panel1.Controls.Add(this.textContent2_5);
            this.panel1.Controls.Add(this.textContent1_5);
            this.panel1.Controls.Add(this.textTitle5);
            this.panel1.Controls.Add(this.textContent3_4);
            this.panel1.Controls.Add(this.textContent2_4);
            this.panel1.Controls.Add(this.textContent1_4);
            this.panel1.Controls.Add(this.textTitle4);
            this.panel1.Controls.Add(this.textContent3_3);
            this.panel1.Controls.Add(this.textContent2_3);
            this.panel1.Controls.Add(this.textContent1_3);
            this.panel1.Controls.Add(this.textTitle3);
            this.panel1.Controls.Add(this.textContent3_2);
            this.panel1.Controls.Add(this.textContent2_2);
            this.panel1.Controls.Add(this.textContent1_2);
            this.panel1.Controls.Add(this.textTitle2);
            this.panel1.Controls.Add(this.textContent3_1);
            this.panel1.Controls.Add(this.textTitle1);
            this.panel1.Controls.Add(this.textContent2_1);
            this.panel1.Controls.Add(this.textContent1_1);
            this.panel1.Location = new System.Drawing.Point(65, 261);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 146);
            this.panel1.TabIndex = 7;
            // 
            // labelTitleEx5
            // 
            this.labelTitleEx5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx5.Location = new System.Drawing.Point(10, 462);
            this.labelTitleEx5.Name = "labelTitleEx5";
            this.labelTitleEx5.Size = new System.Drawing.Size(62, 8);
            this.labelTitleEx5.TabIndex = 51;
            // 
            // textContent3_17
            // 
            this.textContent3_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_17.Location = new System.Drawing.Point(540, 441);
            this.textContent3_17.MaxLength = 9;
            this.textContent3_17.Name = "textContent3_17";
            this.textContent3_17.Size = new System.Drawing.Size(73, 21);
            this.textContent3_17.TabIndex = 114;
            // 
            // textContent2_17
            // 
            this.textContent2_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_17.Location = new System.Drawing.Point(388, 441);
            this.textContent2_17.MaxLength = 9;
            this.textContent2_17.Name = "textContent2_17";
            this.textContent2_17.Size = new System.Drawing.Size(73, 21);
            this.textContent2_17.TabIndex = 113;
            // 
            // textContent1_17
            // 
            this.textContent1_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_17.Location = new System.Drawing.Point(236, 441);
            this.textContent1_17.MaxLength = 9;
            this.textContent1_17.Name = "textContent1_17";
            this.textContent1_17.Size = new System.Drawing.Size(73, 21);
            this.textContent1_17.TabIndex = 112;
            // 
            // textTitle17
            // 
            this.textTitle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle17.Location = new System.Drawing.Point(7, 441);
            this.textTitle17.MaxLength = 20;
            this.textTitle17.Name = "textTitle17";
            this.textTitle17.Size = new System.Drawing.Size(150, 21);
            this.textTitle17.TabIndex = 111;
            // 
            // textContent3_16
            // 
            this.textContent3_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_16.Location = new System.Drawing.Point(540, 414);
            this.textContent3_16.MaxLength = 9;
            this.textContent3_16.Name = "textContent3_16";
            this.textContent3_16.Size = new System.Drawing.Size(73, 21);
            this.textContent3_16.TabIndex = 110;
            // 
            // textContent2_16
            // 
            this.textContent2_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_16.Location = new System.Drawing.Point(388, 414);
            this.textContent2_16.MaxLength = 9;
            this.textContent2_16.Name = "textContent2_16";
            this.textContent2_16.Size = new System.Drawing.Size(73, 21);
            this.textContent2_16.TabIndex = 109;
            // 
            // textContent1_16
            // 
            this.textContent1_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_16.Location = new System.Drawing.Point(236, 414);
            this.textContent1_16.MaxLength = 9;
            this.textContent1_16.Name = "textContent1_16";
            this.textContent1_16.Size = new System.Drawing.Size(73, 21);
            this.textContent1_16.TabIndex = 108;
            // 
            // textTitle16
            // 
            this.textTitle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle16.Location = new System.Drawing.Point(7, 414);
            this.textTitle16.MaxLength = 20;
            this.textTitle16.Name = "textTitle16";
            this.textTitle16.Size = new System.Drawing.Size(150, 21);
            this.textTitle16.TabIndex = 107;
            // 
            // textContent3_15
            // 
            this.textContent3_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_15.Location = new System.Drawing.Point(540, 387);
            this.textContent3_15.MaxLength = 9;
            this.textContent3_15.Name = "textContent3_15";
            this.textContent3_15.Size = new System.Drawing.Size(73, 21);
            this.textContent3_15.TabIndex = 106;
            // 
            // textContent2_15
            // 
            this.textContent2_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_15.Location = new System.Drawing.Point(388, 387);
            this.textContent2_15.MaxLength = 9;
            this.textContent2_15.Name = "textContent2_15";
            this.textContent2_15.Size = new System.Drawing.Size(73, 21);
            this.textContent2_15.TabIndex = 105;
            // 
            // textContent1_15
            // 
            this.textContent1_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_15.Location = new System.Drawing.Point(236, 387);
            this.textContent1_15.MaxLength = 9;
            this.textContent1_15.Name = "textContent1_15";
            this.textContent1_15.Size = new System.Drawing.Size(73, 21);
            this.textContent1_15.TabIndex = 104;
            // 
            // textTitle15
            // 
            this.textTitle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle15.Location = new System.Drawing.Point(7, 387);
            this.textTitle15.MaxLength = 20;
            this.textTitle15.Name = "textTitle15";
            this.textTitle15.Size = new System.Drawing.Size(150, 21);
            this.textTitle15.TabIndex = 103;
            // 
            // textContent3_14
            // 
            this.textContent3_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_14.Location = new System.Drawing.Point(540, 360);
            this.textContent3_14.MaxLength = 9;
            this.textContent3_14.Name = "textContent3_14";
            this.textContent3_14.Size = new System.Drawing.Size(73, 21);
            this.textContent3_14.TabIndex = 102;
            // 
            // textContent2_14
            // 
            this.textContent2_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_14.Location = new System.Drawing.Point(388, 360);
            this.textContent2_14.MaxLength = 9;
            this.textContent2_14.Name = "textContent2_14";
            this.textContent2_14.Size = new System.Drawing.Size(73, 21);
            this.textContent2_14.TabIndex = 101;
            // 
            // textContent1_14
            // 
            this.textContent1_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_14.Location = new System.Drawing.Point(236, 360);
            this.textContent1_14.MaxLength = 9;
            this.textContent1_14.Name = "textContent1_14";
            this.textContent1_14.Size = new System.Drawing.Size(73, 21);
            this.textContent1_14.TabIndex = 100;
            // 
            // textTitle14
            // 
            this.textTitle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle14.Location = new System.Drawing.Point(7, 360);
            this.textTitle14.MaxLength = 20;
            this.textTitle14.Name = "textTitle14";
            this.textTitle14.Size = new System.Drawing.Size(150, 21);
            this.textTitle14.TabIndex = 99;
            // 
            // textContent3_13
            // 
            this.textContent3_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_13.Location = new System.Drawing.Point(540, 333);
            this.textContent3_13.MaxLength = 9;
            this.textContent3_13.Name = "textContent3_13";
            this.textContent3_13.Size = new System.Drawing.Size(73, 21);
            this.textContent3_13.TabIndex = 98;
            // 
            // textContent2_13
            // 
            this.textContent2_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_13.Location = new System.Drawing.Point(388, 333);
            this.textContent2_13.MaxLength = 9;
            this.textContent2_13.Name = "textContent2_13";
            this.textContent2_13.Size = new System.Drawing.Size(73, 21);
            this.textContent2_13.TabIndex = 97;
            // 
            // textContent1_13
            // 
            this.textContent1_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_13.Location = new System.Drawing.Point(236, 333);
            this.textContent1_13.MaxLength = 9;
            this.textContent1_13.Name = "textContent1_13";
            this.textContent1_13.Size = new System.Drawing.Size(73, 21);
            this.textContent1_13.TabIndex = 96;
            // 
            // textTitle13
            // 
            this.textTitle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle13.Location = new System.Drawing.Point(7, 333);
            this.textTitle13.MaxLength = 20;
            this.textTitle13.Name = "textTitle13";
            this.textTitle13.Size = new System.Drawing.Size(150, 21);
            this.textTitle13.TabIndex = 95;
            // 
            // textContent3_12
            // 
            this.textContent3_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_12.Location = new System.Drawing.Point(540, 306);
            this.textContent3_12.MaxLength = 9;
            this.textContent3_12.Name = "textContent3_12";
            this.textContent3_12.Size = new System.Drawing.Size(73, 21);
            this.textContent3_12.TabIndex = 94;
            // 
            // textContent2_12
            // 
            this.textContent2_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_12.Location = new System.Drawing.Point(388, 306);
            this.textContent2_12.MaxLength = 9;
            this.textContent2_12.Name = "textContent2_12";
            this.textContent2_12.Size = new System.Drawing.Size(73, 21);
            this.textContent2_12.TabIndex = 93;
            // 
            // textContent1_12
            // 
            this.textContent1_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_12.Location = new System.Drawing.Point(236, 306);
            this.textContent1_12.MaxLength = 9;
            this.textContent1_12.Name = "textContent1_12";
            this.textContent1_12.Size = new System.Drawing.Size(73, 21);
            this.textContent1_12.TabIndex = 92;
            // 
            // textTitle12
            // 
            this.textTitle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle12.Location = new System.Drawing.Point(7, 306);
            this.textTitle12.MaxLength = 20;
            this.textTitle12.Name = "textTitle12";
            this.textTitle12.Size = new System.Drawing.Size(150, 21);
            this.textTitle12.TabIndex = 91;
            // 
            // textContent3_11
            // 
            this.textContent3_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_11.Location = new System.Drawing.Point(540, 279);
            this.textContent3_11.MaxLength = 9;
            this.textContent3_11.Name = "textContent3_11";
            this.textContent3_11.Size = new System.Drawing.Size(73, 21);
            this.textContent3_11.TabIndex = 90;
            // 
            // textContent2_11
            // 
            this.textContent2_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_11.Location = new System.Drawing.Point(388, 279);
            this.textContent2_11.MaxLength = 9;
            this.textContent2_11.Name = "textContent2_11";
            this.textContent2_11.Size = new System.Drawing.Size(73, 21);
            this.textContent2_11.TabIndex = 89;
            // 
            // textContent1_11
            // 
            this.textContent1_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_11.Location = new System.Drawing.Point(236, 279);
            this.textContent1_11.MaxLength = 9;
            this.textContent1_11.Name = "textContent1_11";
            this.textContent1_11.Size = new System.Drawing.Size(73, 21);
            this.textContent1_11.TabIndex = 88;
            // 
            // textTitle11
            // 
            this.textTitle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle11.Location = new System.Drawing.Point(7, 279);
            this.textTitle11.MaxLength = 20;
            this.textTitle11.Name = "textTitle11";
            this.textTitle11.Size = new System.Drawing.Size(150, 21);
            this.textTitle11.TabIndex = 87;
            // 
            // textContent3_10
            // 
            this.textContent3_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_10.Location = new System.Drawing.Point(540, 252);
            this.textContent3_10.MaxLength = 9;
            this.textContent3_10.Name = "textContent3_10";
            this.textContent3_10.Size = new System.Drawing.Size(73, 21);
            this.textContent3_10.TabIndex = 86;
            // 
            // textContent2_10
            // 
            this.textContent2_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_10.Location = new System.Drawing.Point(388, 252);
            this.textContent2_10.MaxLength = 9;
            this.textContent2_10.Name = "textContent2_10";
            this.textContent2_10.Size = new System.Drawing.Size(73, 21);
            this.textContent2_10.TabIndex = 85;
            // 
            // textContent1_10
            // 
            this.textContent1_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_10.Location = new System.Drawing.Point(236, 252);
            this.textContent1_10.MaxLength = 9;
            this.textContent1_10.Name = "textContent1_10";
            this.textContent1_10.Size = new System.Drawing.Size(73, 21);
            this.textContent1_10.TabIndex = 84;
            // 
            // textTitle10
            // 
            this.textTitle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle10.Location = new System.Drawing.Point(7, 252);
            this.textTitle10.MaxLength = 20;
            this.textTitle10.Name = "textTitle10";
            this.textTitle10.Size = new System.Drawing.Size(150, 21);
            this.textTitle10.TabIndex = 83;
            // 
            // textContent3_9
            // 
            this.textContent3_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_9.Location = new System.Drawing.Point(540, 225);
            this.textContent3_9.MaxLength = 9;
            this.textContent3_9.Name = "textContent3_9";
            this.textContent3_9.Size = new System.Drawing.Size(73, 21);
            this.textContent3_9.TabIndex = 82;
            // 
            // textContent2_9
            // 
            this.textContent2_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_9.Location = new System.Drawing.Point(388, 225);
            this.textContent2_9.MaxLength = 9;
            this.textContent2_9.Name = "textContent2_9";
            this.textContent2_9.Size = new System.Drawing.Size(73, 21);
            this.textContent2_9.TabIndex = 81;
            // 
            // textContent1_9
            // 
            this.textContent1_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_9.Location = new System.Drawing.Point(236, 225);
            this.textContent1_9.MaxLength = 9;
            this.textContent1_9.Name = "textContent1_9";
            this.textContent1_9.Size = new System.Drawing.Size(73, 21);
            this.textContent1_9.TabIndex = 80;
            // 
            // textTitle9
            // 
            this.textTitle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle9.Location = new System.Drawing.Point(7, 225);
            this.textTitle9.MaxLength = 20;
            this.textTitle9.Name = "textTitle9";
            this.textTitle9.Size = new System.Drawing.Size(150, 21);
            this.textTitle9.TabIndex = 79;
            // 
            // textContent3_8
            // 
            this.textContent3_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_8.Location = new System.Drawing.Point(540, 198);
            this.textContent3_8.MaxLength = 9;
            this.textContent3_8.Name = "textContent3_8";
            this.textContent3_8.Size = new System.Drawing.Size(73, 21);
            this.textContent3_8.TabIndex = 78;
            // 
            // textContent2_8
            // 
            this.textContent2_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_8.Location = new System.Drawing.Point(388, 198);
            this.textContent2_8.MaxLength = 9;
            this.textContent2_8.Name = "textContent2_8";
            this.textContent2_8.Size = new System.Drawing.Size(73, 21);
            this.textContent2_8.TabIndex = 77;
            // 
            // textContent1_8
            // 
            this.textContent1_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_8.Location = new System.Drawing.Point(236, 198);
            this.textContent1_8.MaxLength = 9;
            this.textContent1_8.Name = "textContent1_8";
            this.textContent1_8.Size = new System.Drawing.Size(73, 21);
            this.textContent1_8.TabIndex = 76;
            // 
            // textTitle8
            // 
            this.textTitle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle8.Location = new System.Drawing.Point(7, 198);
            this.textTitle8.MaxLength = 20;
            this.textTitle8.Name = "textTitle8";
            this.textTitle8.Size = new System.Drawing.Size(150, 21);
            this.textTitle8.TabIndex = 75;
            // 
            // textContent3_7
            // 
            this.textContent3_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_7.Location = new System.Drawing.Point(540, 171);
            this.textContent3_7.MaxLength = 9;
            this.textContent3_7.Name = "textContent3_7";
            this.textContent3_7.Size = new System.Drawing.Size(73, 21);
            this.textContent3_7.TabIndex = 74;
            // 
            // textContent2_7
            // 
            this.textContent2_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_7.Location = new System.Drawing.Point(388, 171);
            this.textContent2_7.MaxLength = 9;
            this.textContent2_7.Name = "textContent2_7";
            this.textContent2_7.Size = new System.Drawing.Size(73, 21);
            this.textContent2_7.TabIndex = 73;
            // 
            // textContent1_7
            // 
            this.textContent1_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_7.Location = new System.Drawing.Point(236, 171);
            this.textContent1_7.MaxLength = 9;
            this.textContent1_7.Name = "textContent1_7";
            this.textContent1_7.Size = new System.Drawing.Size(73, 21);
            this.textContent1_7.TabIndex = 72;
            // 
            // textTitle7
            // 
            this.textTitle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle7.Location = new System.Drawing.Point(7, 171);
            this.textTitle7.MaxLength = 20;
            this.textTitle7.Name = "textTitle7";
            this.textTitle7.Size = new System.Drawing.Size(150, 21);
            this.textTitle7.TabIndex = 71;
            // 
            // textContent3_6
            // 
            this.textContent3_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_6.Location = new System.Drawing.Point(540, 144);
            this.textContent3_6.MaxLength = 9;
            this.textContent3_6.Name = "textContent3_6";
            this.textContent3_6.Size = new System.Drawing.Size(73, 21);
            this.textContent3_6.TabIndex = 70;
            // 
            // textContent2_6
            // 
            this.textContent2_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_6.Location = new System.Drawing.Point(388, 144);
            this.textContent2_6.MaxLength = 9;
            this.textContent2_6.Name = "textContent2_6";
            this.textContent2_6.Size = new System.Drawing.Size(73, 21);
            this.textContent2_6.TabIndex = 69;
            // 
            // textContent1_6
            // 
            this.textContent1_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_6.Location = new System.Drawing.Point(236, 144);
            this.textContent1_6.MaxLength = 9;
            this.textContent1_6.Name = "textContent1_6";
            this.textContent1_6.Size = new System.Drawing.Size(73, 21);
            this.textContent1_6.TabIndex = 68;
            // 
            // textTitle6
            // 
            this.textTitle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle6.Location = new System.Drawing.Point(7, 144);
            this.textTitle6.MaxLength = 20;
            this.textTitle6.Name = "textTitle6";
            this.textTitle6.Size = new System.Drawing.Size(150, 21);
            this.textTitle6.TabIndex = 67;
            // 
            // textContent3_5
            // 
            this.textContent3_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_5.Location = new System.Drawing.Point(540, 117);
            this.textContent3_5.MaxLength = 9;
            this.textContent3_5.Name = "textContent3_5";
            this.textContent3_5.Size = new System.Drawing.Size(73, 21);
            this.textContent3_5.TabIndex = 66;
            // 
            // textContent2_5
            // 
            this.textContent2_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_5.Location = new System.Drawing.Point(388, 117);
            this.textContent2_5.MaxLength = 9;
            this.textContent2_5.Name = "textContent2_5";
            this.textContent2_5.Size = new System.Drawing.Size(73, 21);
            this.textContent2_5.TabIndex = 65;
            // 
            // textContent1_5
            // 
            this.textContent1_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_5.Location = new System.Drawing.Point(236, 117);
            this.textContent1_5.MaxLength = 9;
            this.textContent1_5.Name = "textContent1_5";
            this.textContent1_5.Size = new System.Drawing.Size(73, 21);
            this.textContent1_5.TabIndex = 64;
            // 
            // textTitle5
            // 
            this.textTitle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle5.Location = new System.Drawing.Point(7, 117);
            this.textTitle5.MaxLength = 20;
            this.textTitle5.Name = "textTitle5";
            this.textTitle5.Size = new System.Drawing.Size(150, 21);
            this.textTitle5.TabIndex = 63;
            // 
            // textContent3_4
            // 
            this.textContent3_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_4.Location = new System.Drawing.Point(540, 90);
            this.textContent3_4.MaxLength = 9;
            this.textContent3_4.Name = "textContent3_4";
            this.textContent3_4.Size = new System.Drawing.Size(73, 21);
            this.textContent3_4.TabIndex = 62;
            // 
            // textContent2_4
            // 
            this.textContent2_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_4.Location = new System.Drawing.Point(388, 90);
            this.textContent2_4.MaxLength = 9;
            this.textContent2_4.Name = "textContent2_4";
            this.textContent2_4.Size = new System.Drawing.Size(73, 21);
            this.textContent2_4.TabIndex = 61;
            // 
            // textContent1_4
            // 
            this.textContent1_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_4.Location = new System.Drawing.Point(236, 90);
            this.textContent1_4.MaxLength = 9;
            this.textContent1_4.Name = "textContent1_4";
            this.textContent1_4.Size = new System.Drawing.Size(73, 21);
            this.textContent1_4.TabIndex = 60;
            // 
            // textTitle4
            // 
            this.textTitle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle4.Location = new System.Drawing.Point(7, 90);
            this.textTitle4.MaxLength = 20;
            this.textTitle4.Name = "textTitle4";
            this.textTitle4.Size = new System.Drawing.Size(150, 21);
            this.textTitle4.TabIndex = 59;
            // 
            // textContent3_3
            // 
            this.textContent3_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_3.Location = new System.Drawing.Point(540, 63);
            this.textContent3_3.MaxLength = 9;
            this.textContent3_3.Name = "textContent3_3";
            this.textContent3_3.Size = new System.Drawing.Size(73, 21);
            this.textContent3_3.TabIndex = 58;
            // 
            // textContent2_3
            // 
            this.textContent2_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_3.Location = new System.Drawing.Point(388, 63);
            this.textContent2_3.MaxLength = 9;
            this.textContent2_3.Name = "textContent2_3";
            this.textContent2_3.Size = new System.Drawing.Size(73, 21);
            this.textContent2_3.TabIndex = 57;
            // 
            // textContent1_3
            // 
            this.textContent1_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_3.Location = new System.Drawing.Point(236, 63);
            this.textContent1_3.MaxLength = 9;
            this.textContent1_3.Name = "textContent1_3";
            this.textContent1_3.Size = new System.Drawing.Size(73, 21);
            this.textContent1_3.TabIndex = 56;
            // 
            // textTitle3
            // 
            this.textTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle3.Location = new System.Drawing.Point(7, 63);
            this.textTitle3.MaxLength = 20;
            this.textTitle3.Name = "textTitle3";
            this.textTitle3.Size = new System.Drawing.Size(150, 21);
            this.textTitle3.TabIndex = 55;
            // 
            // textContent3_2
            // 
            this.textContent3_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_2.Location = new System.Drawing.Point(540, 36);
            this.textContent3_2.MaxLength = 9;
            this.textContent3_2.Name = "textContent3_2";
            this.textContent3_2.Size = new System.Drawing.Size(73, 21);
            this.textContent3_2.TabIndex = 54;
            // 
            // textContent2_2
            // 
            this.textContent2_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_2.Location = new System.Drawing.Point(388, 36);
            this.textContent2_2.MaxLength = 9;
            this.textContent2_2.Name = "textContent2_2";
            this.textContent2_2.Size = new System.Drawing.Size(73, 21);
            this.textContent2_2.TabIndex = 53;
            // 
            // textContent1_2
            // 
            this.textContent1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_2.Location = new System.Drawing.Point(236, 36);
            this.textContent1_2.MaxLength = 9;
            this.textContent1_2.Name = "textContent1_2";
            this.textContent1_2.Size = new System.Drawing.Size(73, 21);
            this.textContent1_2.TabIndex = 52;
            // 
            // textTitle2
            // 
            this.textTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle2.Location = new System.Drawing.Point(7, 36);
            this.textTitle2.MaxLength = 20;
            this.textTitle2.Name = "textTitle2";
            this.textTitle2.Size = new System.Drawing.Size(150, 21);
            this.textTitle2.TabIndex = 51;
            // 
            // textContent3_1
            // 
            this.textContent3_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_1.Location = new System.Drawing.Point(540, 9);
            this.textContent3_1.MaxLength = 9;
            this.textContent3_1.Name = "textContent3_1";
            this.textContent3_1.Size = new System.Drawing.Size(73, 21);
            this.textContent3_1.TabIndex = 50;
            // 
            // textTitle1
            // 
            this.textTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle1.Location = new System.Drawing.Point(7, 9);
            this.textTitle1.MaxLength = 20;
            this.textTitle1.Name = "textTitle1";
            this.textTitle1.Size = new System.Drawing.Size(150, 21);
            this.textTitle1.TabIndex = 47;
            // 
            // textContent2_1
            // 
            this.textContent2_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_1.Location = new System.Drawing.Point(388, 9);
            this.textContent2_1.MaxLength = 9;
            this.textContent2_1.Name = "textContent2_1";
            this.textContent2_1.Size = new System.Drawing.Size(73, 21);
            this.textContent2_1.TabIndex = 49;
            // 
            // textContent1_1
            // 
            this.textContent1_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_1.Location = new System.Drawing.Point(236, 9);
            this.textContent1_1.MaxLength = 9;
            this.textContent1_1.Name = "textContent1_1";
            this.textContent1_1.Size = new System.Drawing.Size(73, 21);
            this.textContent1_1.TabIndex = 48;
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx1.Location = new System.Drawing.Point(8, 228);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(62, 26);
            this.labelTitleEx1.TabIndex = 7;
            this.labelTitleEx1.Text = "Title";
            // 
            // labelTitleEx2
            // 
            this.labelTitleEx2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx2.Location = new System.Drawing.Point(224, 228);
            this.labelTitleEx2.Name = "labelTitleEx2";
            this.labelTitleEx2.Size = new System.Drawing.Size(75, 29);
            this.labelTitleEx2.TabIndex = 9;
            this.labelTitleEx2.Text = "Content Title1";
            // 
            // labelTitleEx3
            // 
            this.labelTitleEx3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx3.Location = new System.Drawing.Point(376, 228);
            this.labelTitleEx3.Name = "labelTitleEx3";
            this.labelTitleEx3.Size = new System.Drawing.Size(75, 29);
            this.labelTitleEx3.TabIndex = 11;
            this.labelTitleEx3.Text = "Content Title2";
            // 
            // labelTitleEx4
            // 
            this.labelTitleEx4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx4.Location = new System.Drawing.Point(529, 228);
            this.labelTitleEx4.Name = "labelTitleEx4";
            this.labelTitleEx4.Size = new System.Drawing.Size(75, 29);
            this.labelTitleEx4.TabIndex = 13;
            this.labelTitleEx4.Text = "Content Title3";
            // 
            // descTextBox1
            // 
            this.descTextBox1.DescText = "";
            this.descTextBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextBox1.LabelNo = 0;
            this.descTextBox1.Location = new System.Drawing.Point(10, 470);
            this.descTextBox1.Name = "descTextBox1";
            this.descTextBox1.Size = new System.Drawing.Size(697, 89);
            this.descTextBox1.TabIndex = 8;
            // 
            // descTextCtrlBar1
            // 
            this.descTextCtrlBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextCtrlBar1.HideLabelSelect = false;
            this.descTextCtrlBar1.Location = new System.Drawing.Point(8, 445);
            this.descTextCtrlBar1.Name = "descTextCtrlBar1";
            this.descTextCtrlBar1.Size = new System.Drawing.Size(550, 24);
            this.descTextCtrlBar1.TabIndex = 24;
            // 
            // labelTitleVitamins
            // 
            this.labelTitleVitamins.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelTitleVitamins.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelTitleVitamins.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Flat;
            this.labelTitleVitamins.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitleVitamins.ForeColor = System.Drawing.Color.White;
            this.labelTitleVitamins.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelTitleVitamins.ImageSize = new System.Drawing.Size(0, 0);
            this.labelTitleVitamins.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleVitamins.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelTitleVitamins.Location = new System.Drawing.Point(8, 422);
            this.labelTitleVitamins.Name = "labelTitleVitamins";
            this.labelTitleVitamins.NormalMessage = null;
            this.labelTitleVitamins.Size = new System.Drawing.Size(699, 20);
            this.labelTitleVitamins.TabIndex = 25;
            this.labelTitleVitamins.Text = "Vitamins and minerals";
            this.labelTitleVitamins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClearAll.BackImage = null;
            this.buttonClearAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BT_CLEARALL;
            this.buttonClearAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClearAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearAll.Image")));
            this.buttonClearAll.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonClearAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClearAll.Location = new System.Drawing.Point(280, 5);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(62, 30);
            this.buttonClearAll.TabIndex = 26;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = false;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // EditNutritionEU
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(715, 575);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.labelTitleVitamins);
            this.Controls.Add(this.descTextCtrlBar1);
            this.Controls.Add(this.descTextBox1);
            this.Controls.Add(this.labelTitleEx4);
            this.Controls.Add(this.labelTitleEx3);
            this.Controls.Add(this.labelTitleEx2);
            this.Controls.Add(this.labelTitleEx1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textContentHdr3);
            this.Controls.Add(this.textContentHdr2);
            this.Controls.Add(this.textContentHdr1);
            this.Controls.Add(this.textTitleHdr);
            this.Controls.Add(this.textNutr3);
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
            this.Controls.Add(this.textNutr1);
            this.Controls.Add(this.textNutr2);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(790, 900);
            this.MinimizeBox = false;
            this.Name = "EditNutritionEU";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Edit Nutrition";
            this.Load += new System.EventHandler(this.EditNutritionEU_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region event handlers.
		private void EditNutritionEU_Load(object sender, System.EventArgs e)
		{
			// Any exception during loading is logged and shown as a form load error, and the form
			// stays open in whatever state it had reached.
			try
			{
				// With no products there is nothing to show, and RefreshDisplay would index an
				// empty list, so the form closes straight away.
				if( m_aPluSummary.Count == 0 )
				{
					this.Close();
					return;
				}

				// m_nCurrentIdx initial position.
				PluSummaryComparer theComparer = new PluSummaryComparer();
				// BinarySearch gives a correct result only if m_aPluSummary is sorted in the order
				// PluSummaryComparer uses. When the PLU is not found the result is negative, and
				// the dialog starts at the first entry.
				m_nCurrentIdx = m_aPluSummary.BinarySearch(m_nCurrentPluNo, theComparer);
				if( m_nCurrentIdx < 0 || m_nCurrentIdx >= m_aPluSummary.Count )
				{
					m_nCurrentIdx = 0;
					// The starting PLU number is replaced with the first entry's, so the label,
					// the database reads and the list position all refer to the same product.
					m_nCurrentPluNo = ((PluSummary)m_aPluSummary[0]).m_nPluNo;
				}

				// This is a first setting only. RefreshEnable below narrows both buttons to the
				// current position in the list.
				buttonPrev.Enabled = m_bAllowNew;
				buttonNext.Enabled = m_bAllowNew;

				// DescTextBox Initialize "Common Settings"
				ArrayList myDefaultLineFonts = SlpDescTextUtils.GetDefaultLineFonts((SlpDataTableId)m_tableMsg.m_nTableIdx);
				// RefreshDisplay later sets DescText and LabelNo from the message row when the
				// section is enabled.
				descTextBox1.Initialize(descTextCtrlBar1,
					SlpClient.m_Setup.m_ScaleFontSettings, myDefaultLineFonts,
					"", 0);

				//Enable Vitamin and Minerals setting
				if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == false)
				{
					// With the section disabled, RefreshDataRow, GetEnteredValues, SaveChanges and
					// DoClearAll all skip the message table and these controls, so this class
					// never reads them.
					descTextBox1.Enabled = false;
					descTextCtrlBar1.Enabled = false;
					// When vitamins and minerals are disabled, the form is cut off at the top of
					// that section. The difference between Height and ClientSize.Height keeps the
					// border and caption, so the visible client area ends exactly at the label.
					this.Height = labelTitleVitamins.Top +
						(this.Height - this.ClientSize.Height);
				}

				// RefreshDataRow must run before RefreshDisplay, because it loads m_dataRow and
				// sets m_bIsNewData. RefreshSaveBtEnable depends on that flag too.
				RefreshEnable();
				RefreshDataRow();
				RefreshDisplay(false);
				RefreshSaveBtEnable();

				// Load runs once per form, so the database name is added to the caption only once.
				this.Text += " - " + m_SlpClient.GetDBName;
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}
		#endregion

		#region event tools.
		/// <summary>
		/// Loads the current PLU's stored rows into the working rows m_dataRow and m_dataRowMsg,
		/// and sets m_bIsNewData by whether a custom text row exists. Only the first returned row
		/// is used. On a read error it returns early, and the rows and flags keep the previous
		/// product's values.
		/// </summary>
		private void RefreshDataRow()
		{
			// Initialize CustomText data row.
			DataTable myTable;
			SlpErrCode sErrCode = m_tableCustomText.Get( m_nCurrentPluNo, out myTable );
			if( sErrCode != SlpErrCode.ERR_OK )
			{
				ClientUtils.ShowErrorMessage( sErrCode );
				return;
			}

			// One DataRow is created from the first schema and then reused for every product. Its
			// values are overwritten on each navigation, not replaced.
			if( m_dataRow == null )
			{
				// NewRow gives a detached row with the table's columns. It is never added to that
				// table, so it serves only as an editing buffer.
				m_dataRow = myTable.NewRow();
			}

			if( myTable.Rows.Count > 0 )
			{
				m_tableCustomText.CopyRowValues( m_dataRow, myTable.Rows[0] );
				// A saved row exists, so RefreshDisplay shows the row values and
				// RefreshSaveBtEnable checks update support instead of add support.
				m_bIsNewData = false;
			}
			else
			{
				// When no row exists for this PLU, defaults are placed in the working row and the
				// product is flagged as new. RefreshDisplay then shows the configured default
				// texts instead of the row values.
				m_tableCustomText.SetDefaults( m_dataRow, m_nCurrentPluNo  );
				m_bIsNewData = true;
			}

			// Initialize AddAai Data.
			if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == true)
			{
				sErrCode = m_tableMsg.Get( m_nCurrentPluNo, out myTable );
				if( sErrCode != SlpErrCode.ERR_OK )
				{
					ClientUtils.ShowErrorMessage( sErrCode );
					// If this returns early, m_bIsModified keeps its previous value.
					return;
				}

				if( m_dataRowMsg == null )
				{
					// This is the same single reusable buffer as m_dataRow, built from the message
					// table's schema.
					m_dataRowMsg = myTable.NewRow();
				}

				if( myTable.Rows.Count > 0 )
				{
					m_tableMsg.CopyRowValues( m_dataRowMsg, myTable.Rows[0] );
				}
				else
				{
					// Whether a message row exists does not affect m_bIsNewData, which follows the
					// custom text row only.
					m_tableMsg.SetDefaults( m_dataRowMsg, m_nCurrentPluNo );
				}
			}

			// Values just loaded from the database count as unmodified. Edits are detected later
			// by GetEnteredValues comparing the boxes against this row.
			m_bIsModified = false;
		}

		/// <summary>
		/// Fills every box from the configured default text list instead of the working row. It is
		/// used for products with no saved custom text row and leaves the vitamin and mineral text
		/// box as it is.
		/// </summary>
		private void SetDefaultValues()
		{	//Load default values
			string line;
			textNutr1.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.HEADER_LINE1);
			textNutr2.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.HEADER_LINE2);
			textNutr3.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.HEADER_LINE3);
			textTitleHdr.Text = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_HEADER_TEXT);
			// Title box numbers do not match field numbers. Boxes 6 to 11 take DETAIL_ROW11 to 16
			// and boxes 12 to 17 take DETAIL_ROW24 to 29, the same pairing as in
			// m_RowsTitleIdList.
			textTitle1.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW1); //value1
			textTitle2.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW2); //value2
			textTitle3.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW3); //value3
			textTitle4.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW4); //value4
			textTitle5.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW5); //value5
			textTitle6.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW11); //value6
			textTitle7.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW12); //value7
			textTitle8.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW13); //value8
			textTitle9.Text   = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW14); //value9
			textTitle10.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW15); //value10
			textTitle11.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW16); //value11
			textTitle12.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW24); //value12
			textTitle13.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW25); //value13
			textTitle14.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW26); //value14
			textTitle15.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW27); //value15
			textTitle16.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW28); //value16
			textTitle17.Text  = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW29); //value17
			//content for header
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROWHEADER1_2);
			// Each content field holds three right-aligned 9-character columns in 27 characters.
			// Left padding keeps a shorter stored value aligned to the right-hand column. For
			// example, "3g" becomes 25 spaces plus "3g", so the first two boxes come out empty and
			// the third shows "3g".
			line = line.PadLeft(27, ' ');
			textContentHdr1.Text = line.Substring(0, 9).Trim();
			textContentHdr2.Text = line.Substring(9, 9).Trim();
			textContentHdr3.Text = line.Substring(18, 9).Trim();
			//content for row 1
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW1_2);
			// The remaining blocks repeat the header split for each row in the order of
			// m_RowsContentIdList, so the defaults land in the same boxes RefreshDisplay would use
			// for stored values.
			line = line.PadLeft(27, ' ');
			textContent1_1.Text = line.Substring(0, 9).Trim();
			textContent2_1.Text = line.Substring(9, 9).Trim();
			textContent3_1.Text = line.Substring(18, 9).Trim();
			//content for row2
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW2_2);
			line = line.PadLeft(27, ' ');
			textContent1_2.Text = line.Substring(0, 9).Trim();
			textContent2_2.Text = line.Substring(9, 9).Trim();
			textContent3_2.Text = line.Substring(18, 9).Trim();
			//content for row3
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW3_2);
			line = line.PadLeft(27, ' ');
			textContent1_3.Text = line.Substring(0, 9).Trim();
			textContent2_3.Text = line.Substring(9, 9).Trim();
			textContent3_3.Text = line.Substring(18, 9).Trim();
			//content for row4
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW4_2);
			line = line.PadLeft(27, ' ');
			textContent1_4.Text = line.Substring(0, 9).Trim();
			textContent2_4.Text = line.Substring(9, 9).Trim();
			textContent3_4.Text = line.Substring(18, 9).Trim();
			//content for row5
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW5_2);
			line = line.PadLeft(27, ' ');
			textContent1_5.Text = line.Substring(0, 9).Trim();
			textContent2_5.Text = line.Substring(9, 9).Trim();
			textContent3_5.Text = line.Substring(18, 9).Trim();
			//content for row6
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW11_2);
			line = line.PadLeft(27, ' ');
			textContent1_6.Text = line.Substring(0, 9).Trim();
			textContent2_6.Text = line.Substring(9, 9).Trim();
			textContent3_6.Text = line.Substring(18, 9).Trim();
			//content for row7
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW12_2);
			line = line.PadLeft(27, ' ');
			textContent1_7.Text = line.Substring(0, 9).Trim();
			textContent2_7.Text = line.Substring(9, 9).Trim();
			textContent3_7.Text = line.Substring(18, 9).Trim();
			//content for row8
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW13_2);
			line = line.PadLeft(27, ' ');
			textContent1_8.Text = line.Substring(0, 9).Trim();
			textContent2_8.Text = line.Substring(9, 9).Trim();
			textContent3_8.Text = line.Substring(18, 9).Trim();
			//content for row9
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW14_2);
			line = line.PadLeft(27, ' ');
			textContent1_9.Text = line.Substring(0, 9).Trim();
			textContent2_9.Text = line.Substring(9, 9).Trim();
			textContent3_9.Text = line.Substring(18, 9).Trim();
			//content for row10
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW15_2);
			line = line.PadLeft(27, ' ');
			textContent1_10.Text = line.Substring(0, 9).Trim();
			textContent2_10.Text = line.Substring(9, 9).Trim();
			textContent3_10.Text = line.Substring(18, 9).Trim();
			//content for row11
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW16_2);
			line = line.PadLeft(27, ' ');
			textContent1_11.Text = line.Substring(0, 9).Trim();
			textContent2_11.Text = line.Substring(9, 9).Trim();
			textContent3_11.Text = line.Substring(18, 9).Trim();
			//content for row12
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW24_2);
			line = line.PadLeft(27, ' ');
			textContent1_12.Text = line.Substring(0, 9).Trim();
			textContent2_12.Text = line.Substring(9, 9).Trim();
			textContent3_12.Text = line.Substring(18, 9).Trim();
			//content for row13
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW25_2);
			line = line.PadLeft(27, ' ');
			textContent1_13.Text = line.Substring(0, 9).Trim();
			textContent2_13.Text = line.Substring(9, 9).Trim();
			textContent3_13.Text = line.Substring(18, 9).Trim();
			//content for row14
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW26_2);
			line = line.PadLeft(27, ' ');
			textContent1_14.Text = line.Substring(0, 9).Trim();
			textContent2_14.Text = line.Substring(9, 9).Trim();
			textContent3_14.Text = line.Substring(18, 9).Trim();
			//content for row15
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW27_2);
			line = line.PadLeft(27, ' ');
			textContent1_15.Text = line.Substring(0, 9).Trim();
			textContent2_15.Text = line.Substring(9, 9).Trim();
			textContent3_15.Text = line.Substring(18, 9).Trim();
			//content for row16
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW28_2);
			line = line.PadLeft(27, ' ');
			textContent1_16.Text = line.Substring(0, 9).Trim();
			textContent2_16.Text = line.Substring(9, 9).Trim();
			textContent3_16.Text = line.Substring(18, 9).Trim();
			//content for row17
			line = GetDefaultNutrText(CUSTOMTEXT_FIELDS.DETAIL_ROW29_2);
			line = line.PadLeft(27, ' ');
			textContent1_17.Text = line.Substring(0, 9).Trim();
			textContent2_17.Text = line.Substring(9, 9).Trim();
			textContent3_17.Text = line.Substring(18, 9).Trim();
		}

		/// <summary>
		/// Looks up a default by using the numeric value of the field enum as a list index. With a
		/// list of n entries, only fields whose value is below n are found.
		/// </summary>
		private string GetDefaultNutrText(CUSTOMTEXT_FIELDS fieldId)
		{
			// The default list is indexed by the numeric value of the field enum. A field beyond
			// the end of the list gives an empty string instead of throwing.
			if (theApp.theSetup.m_GeneralSettings.m_aDefCustomTextList.Count > (int)fieldId)
			{
				return theApp.theSetup.m_GeneralSettings.m_aDefCustomTextList[((int)fieldId)].ToString();
			}

			return string.Empty;
		}

		/// <summary>
		/// Shows the current product in the boxes, taken either from the configured defaults or
		/// from the working row, and then shows the vitamin and mineral text. It requires
		/// m_nCurrentIdx to lie inside m_aPluSummary and the working rows to be loaded already by
		/// RefreshDataRow.
		/// </summary>
		private void RefreshDisplay( bool bSetCopyData )
		{
			string line;
			PluSummary thePluSummary;

			thePluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];

			// The PLU number comes from m_nCurrentPluNo, while the description comes from the
			// summary at m_nCurrentIdx; Load, DoPrev and DoNext set both together so they stay in
			// step.
			labelPluNo.Text   = m_nCurrentPluNo.ToString();
			labelProdDesc.Text = thePluSummary.m_sDescLine1;

			// bSetCopyData forces display from m_dataRow even when the product has no saved row
			// yet, so copied values are not replaced by defaults.
			if( m_bIsNewData && !bSetCopyData)
			{
				//Set Default.
				SetDefaultValues();
			}
			else
			{
				// Each read passes the field enum's value as the column index into the working
				// row.
				textNutr1.Text = m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE1);
				textNutr2.Text = m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE2);
				textNutr3.Text = m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE3);
				textTitleHdr.Text = m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.DETAIL_HEADER_TEXT);
				//Row of Title
				for (int idx = 0; idx < m_RowsTitleIdList.Count; idx++)
				{
					// The title and content lists pair each position with a control by name: entry
					// idx feeds textTitle(idx+1) and textContent1..3_(idx+1). The 17 entries in
					// each list must match the 17 rows of boxes in panel1, or the lookup returns
					// null and the assignment throws.
					panel1.Controls["textTitle" + (idx + 1).ToString()].Text =
						m_tableCustomText.GetStringValue(m_dataRow, (int)m_RowsTitleIdList[idx]);
				}
				//Row of ContentHeader.
				line = m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.DETAIL_ROWHEADER1_2);
				// This splits the header line into three 9-character columns the same way as the
				// rows below. Characters past position 27 of a longer value are never shown.
				line = line.PadLeft(27, ' ');
				textContentHdr1.Text = line.Substring(0, 9).Trim();
				textContentHdr2.Text = line.Substring(9, 9).Trim();
				textContentHdr3.Text = line.Substring(18, 9).Trim();
				for (int idx = 0; idx < m_RowsContentIdList.Count; idx++)
				{
					// Example: a stored value of "     1.5g       3g" (18 characters) is padded to
					// 27, so box 1 is empty, box 2 shows "1.5g" and box 3 shows "3g".
					line = m_tableCustomText.GetStringValue(m_dataRow, (int)m_RowsContentIdList[idx]);
					line = line.PadLeft(27, ' ');
					panel1.Controls["textContent1_" + (idx + 1).ToString()].Text = line.Substring(0, 9).Trim();
					panel1.Controls["textContent2_" + (idx + 1).ToString()].Text = line.Substring(9, 9).Trim();
					panel1.Controls["textContent3_" + (idx + 1).ToString()].Text = line.Substring(18, 9).Trim();
				}
			}
			//RefreshDisplay for AddAi Data
			if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == true)
			{
				int nNoOfLabels;

				// The label count from the message row is passed to the description box together
				// with its text.
				nNoOfLabels = m_tableMsg.GetNumericValue( m_dataRowMsg, (int)MSGTEXT_FIELDS.NO_OF_LABELS );
				descTextBox1.LabelNo = nNoOfLabels;
				descTextBox1.DescText = m_tableMsg.GetStringValue( m_dataRowMsg, (int)MSGTEXT_FIELDS.DESC_TEXT );
			}
		}

		/// <summary>
		/// Sets the navigation buttons for the current position. Example: with 3 products at index
		/// 2, Next is disabled and Prev is enabled.
		/// </summary>
		private void RefreshEnable()
		{
			// Navigation is disabled entirely when m_bAllowNew is false. Otherwise each button is
			// enabled only if a neighbour exists in the list.
			buttonNext.Enabled = m_bAllowNew && (m_nCurrentIdx < (m_aPluSummary.Count - 1));
			buttonPrev.Enabled = m_bAllowNew && (m_nCurrentIdx > 0);
		}

		/// <summary>
		/// Runs before navigation and closing, and returns true when the caller may go ahead. It
		/// reads the boxes and, if anything changed, asks whether to save. It returns false on
		/// Cancel or when the save does not complete. An exception is logged and shown, and true is
		/// returned.
		/// </summary>
		private bool SaveIfModified()
		{
			try
			{
				// Box contents are taken into the working rows first, so m_bIsModified reflects
				// the latest edits before the prompt is shown.
				GetEnteredValues();
				// When saving is not allowed, no prompt is shown and the edits are discarded on
				// navigation or close.
				if( m_bIsModified && buttonSave.Enabled )
				{
					DialogResult dlgResult = MessageBox.Show(
						ResourceManage.GetString("MsgSaveChanges"),
						theApp.sSoftName, MessageBoxButtons.YesNoCancel );
					// Cancel, or a Yes whose save does not succeed, stops the pending navigation or
					// close. No lets it go ahead and discards the edits.
					if( dlgResult == DialogResult.Cancel )
					{
						return false;
					}

					if( dlgResult == DialogResult.Yes )
					{
						SaveChanges();
						// SaveChanges clears m_bIsModified only when it reaches its end, so a flag
						// that is still set means the save did not complete.
						if( m_bIsModified )
						{
							return false;
						}
					}

					// On No, the flag is cleared so the same edits are not asked about again. The
					// working rows keep those edits until RefreshDataRow reloads them.
					m_bIsModified = false;
				}
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}

			return true;
		}

		/// <summary>
		/// Writes the working rows for the current PLU, first the custom text row and then, when
		/// vitamins and minerals are enabled, the message row. It then sends the tables to the
		/// scale. Any error shows a message and leaves m_bIsModified set.
		/// </summary>
		private void SaveChanges()
		{
			DataTable myTable;
			DataRow theDataRow = null;
			bool bIsNewData = false;

			try
			{
				// The current stored row is read again from the database just before writing.
				SlpErrCode sErrCode = m_tableCustomText.Get( m_nCurrentPluNo, out myTable );
				if( sErrCode != SlpErrCode.ERR_OK )
				{
					ClientUtils.ShowErrorMessage( sErrCode );
					return;
				}

				// Whether to add or update is decided from the database as it is now, not from
				// m_bIsNewData, so a row created meanwhile is updated and not added twice.
				if( myTable.Rows.Count > 0 )
				{
					theDataRow = myTable.Rows[0];
				}

				if( theDataRow == null )
				{
					// The addition or update is logged for each table; the matching write follows
					// after LogDetails.
					m_SlpClient.LogAddition( m_tableCustomText, m_nCurrentPluNo );
				}
				else
				{
					m_SlpClient.LogUpdate( m_tableCustomText, m_nCurrentPluNo );
				}

				// This logs before the copy so the old row and the new values can still be
				// compared. On an addition theDataRow is null here.
				m_tableCustomText.LogDetails(SlpClient.m_EventLog, theDataRow, m_dataRow);

				if( theDataRow == null )
				{
					theDataRow = myTable.NewRow();
					m_tableCustomText.CopyRowValues( theDataRow, m_dataRow);
					myTable.Rows.Add(theDataRow);
					// Records that a row was added, which later causes the PLU record to be sent
					// to the scale.
					bIsNewData = true;
				}
				else
				{
					m_tableCustomText.CopyRowValues( theDataRow, m_dataRow);
				}
				// The custom text is committed here, before the message table is touched, so a
				// later failure does not undo this write.
				m_tableCustomText.Update( myTable );

				// AddAai
				if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == true)
				{
					// theDataRow is reused for the message table, so it is cleared before that
					// lookup.
					theDataRow = null;
					sErrCode = m_tableMsg.Get( m_nCurrentPluNo, out myTable );
					if( sErrCode != SlpErrCode.ERR_OK )
					{
						ClientUtils.ShowErrorMessage( sErrCode );
						// Returning here leaves the custom text row already written, with nothing
						// sent to the scale and m_bIsModified still set.
						return;
					}
					if( myTable.Rows.Count > 0 )
					{
						theDataRow = myTable.Rows[0];
					}

					string sDescText;
					// The description is passed through DecorateDescriptionForAllergen before it
					// is stored. An error here is reported, but the save goes on with the text
					// that was returned.
					sErrCode = m_SlpClient.DecorateDescriptionForAllergen( (SlpDataTableId)m_tableMsg.m_nTableIdx,
 						descTextBox1.DescText, out sDescText );
					if( sErrCode != SlpErrCode.ERR_OK )
					{
						ClientUtils.ShowErrorMessage( sErrCode );
					}

					// The decorated text also goes back into the control, so the user sees what
					// was stored.
					descTextBox1.DescText = sDescText;
					m_tableMsg.SetValue( m_dataRowMsg, (int)MSGTEXT_FIELDS.DESC_TEXT,
						descTextBox1.DescText );

					if( theDataRow == null )
					{
						m_SlpClient.LogAddition( m_tableMsg, m_nCurrentPluNo );
					}
					else
					{
						m_SlpClient.LogUpdate( m_tableMsg, m_nCurrentPluNo );
					}

					m_tableMsg.LogDetails( SlpClient.m_EventLog, theDataRow, m_dataRowMsg );

					if( theDataRow == null )
					{
						theDataRow = myTable.NewRow();
						m_tableMsg.CopyRowValues( theDataRow, m_dataRowMsg );
						myTable.Rows.Add( theDataRow );
						bIsNewData = true;
					}
					else
					{
						m_tableMsg.CopyRowValues( theDataRow, m_dataRowMsg );
					}
					// This commits the message row in the same way as the custom text row above.
					m_tableMsg.Update( myTable );
				}

				// Send to scale
				m_SlpClient.SendToScale( SlpDataTableId.CUSTOMTEXT_DATA_TABLE, m_nCurrentPluNo );
				if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == true)
				{
					m_SlpClient.SendToScale((SlpDataTableId)m_tableMsg.m_nTableIdx, m_nCurrentPluNo);
				}
				// bIsNewData is set when either the custom text row or the message row was added.
				// In that case the PLU record is sent to the scale as well.
				if( bIsNewData )
				{
					m_SlpClient.SendToScale( SlpDataTableId.PLU_DATA_TABLE, m_nCurrentPluNo );
				}

				// The flag is cleared only when the save got this far. An early return or an
				// exception leaves it set, so the user is asked again.
				m_bIsModified = false;
			}
			catch( Exception theException )
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}

		/// <summary>
		/// Copies box contents into the working rows wherever they differ from the stored value,
		/// and sets m_bIsModified on any change; it never clears the flag. Header lines and titles
		/// are stored as typed, while each grid row is stored as a fixed 27-character field. An
		/// exception stops the pass, and any fields already copied stay in the rows.
		/// </summary>
		private void GetEnteredValues()
		{
			try
			{
				// Squeezing runs before the comparisons, so rows or columns that moved are
				// detected as changes and saved.
				SqueezeInputItem();

				string inputStr;
				inputStr = textNutr1.Text;
				if( inputStr != m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE1))
				{
					m_tableCustomText.SetValue( m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE1, inputStr);
					m_bIsModified = true;
				}
				inputStr = textNutr2.Text;
				if( inputStr != m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE2))
				{
					m_tableCustomText.SetValue( m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE2, inputStr);
					m_bIsModified = true;
				}
				inputStr = textNutr3.Text;
				if( inputStr != m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE3))
				{
					m_tableCustomText.SetValue( m_dataRow, (int)CUSTOMTEXT_FIELDS.HEADER_LINE3, inputStr);
					m_bIsModified = true;
				}
				inputStr = textTitleHdr.Text;
				if( inputStr != m_tableCustomText.GetStringValue(m_dataRow, (int)CUSTOMTEXT_FIELDS.DETAIL_HEADER_TEXT))
				{
					m_tableCustomText.SetValue( m_dataRow, (int)CUSTOMTEXT_FIELDS.DETAIL_HEADER_TEXT, inputStr);
					m_bIsModified = true;
				}
				//Row of Title.
				for (int idx = 0; idx < m_RowsTitleIdList.Count; idx++)
				{
					// Boxes pair with fields through m_RowsTitleIdList, in the same way as in
					// RefreshDisplay.
					inputStr = panel1.Controls["textTitle" + (idx + 1).ToString()].Text;
					if( inputStr != m_tableCustomText.GetStringValue(m_dataRow, (int)m_RowsTitleIdList[idx]))
					{
						m_tableCustomText.SetValue( m_dataRow, (int)m_RowsTitleIdList[idx], inputStr);
						m_bIsModified = true;
					}
				}
				//Row of ContentHeader
				string tempStr;
				// This rebuilds the 27-character field as three right-aligned 9-character columns.
				// Strings.Right keeps the last 9 characters of each box. For example, "1.5g", "3g"
				// and "" become "     1.5g" + "       3g" + nine spaces.
				inputStr = Strings.Right(textContentHdr1.Text.PadLeft(9, ' '), 9) + 
					Strings.Right(textContentHdr2.Text.PadLeft(9, ' '), 9) +
					Strings.Right(textContentHdr3.Text.PadLeft(9, ' '), 9);
				// The stored value is padded on the right to 27 characters so it can be compared
				// with the rebuilt string. A stored value that is shorter but otherwise equal
				// still counts as a change and is rewritten in full 27-character form.
				tempStr = m_tableCustomText.GetStringValue(
					m_dataRow, (int)CUSTOMTEXT_FIELDS.DETAIL_ROWHEADER1_2).PadRight(27, ' ');
				if( inputStr != tempStr)
				{
					m_tableCustomText.SetValue( m_dataRow,
						(int)CUSTOMTEXT_FIELDS.DETAIL_ROWHEADER1_2, inputStr);
					m_bIsModified = true;
				}

				//Row of Content
				for (int idx = 0; idx < m_RowsContentIdList.Count; idx++)
				{
					// Example: the boxes "", "1.5g" and "3g" give nine spaces + "     1.5g" + "
					// 3g", which is 27 characters.
					inputStr = Strings.Right(
						(panel1.Controls["textContent1_" + (idx + 1).ToString()].Text).PadLeft(9, ' '), 9) + 
						Strings.Right(
						(panel1.Controls["textContent2_" + (idx + 1).ToString()].Text).PadLeft(9, ' '), 9) +
						Strings.Right(
						(panel1.Controls["textContent3_" + (idx + 1).ToString()].Text).PadLeft(9, ' '), 9);
					// The stored row value is padded on the right before the comparison, in the
					// same way as the header line.
					tempStr = m_tableCustomText.GetStringValue(m_dataRow, (int)m_RowsContentIdList[idx]).PadRight(27, ' ');
					if( inputStr != tempStr )
					{
						m_tableCustomText.SetValue( m_dataRow, (int)m_RowsContentIdList[idx], inputStr);
						m_bIsModified = true;
					}
				}

				// AddAi
				if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == true)
				{
					// Only the description text is compared here; the label count stays as it was
					// loaded into m_dataRowMsg.
					inputStr = descTextBox1.DescText;
					if( inputStr != m_tableMsg.GetStringValue(m_dataRowMsg, (int)MSGTEXT_FIELDS.DESC_TEXT))
					{
						m_tableMsg.SetValue( m_dataRowMsg, (int)MSGTEXT_FIELDS.DESC_TEXT, inputStr);
						m_bIsModified = true;
					}
				}
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}

		/// <summary>
		/// This removes gaps before the values are read. A value column counts as blank only when
		/// its header box and all 17 of its cells are empty. Filled columns after the first blank
		/// one move left, and rows whose title and three cells are all empty are closed up. For
		/// example, if column 1 is blank and columns 2 and 3 are filled, 2 moves into 1 and 3 moves
		/// into 2.
		/// </summary>
		private void SqueezeInputItem()
		{
			//Squeeze nutrition header
			int idxSrc = 1;
			// setline holds the number of the first blank column, or -1 while no blank column has
			// been seen.
			int setline = -1;
			for (; idxSrc < 4; idxSrc++)
			{
				// A column can count as blank only when its header box is empty; the inner loop
				// then checks its 17 cells.
				bool bDstBlank = string.IsNullOrEmpty(this.Controls["textContentHdr" + idxSrc.ToString()].Text);
				if(bDstBlank)
				{
					for (int idxA = 1; idxA < 18; idxA++)
					{
						if(!string.IsNullOrEmpty(panel1.Controls["textContent" + idxSrc.ToString() + "_" + idxA.ToString()].Text))
						{
							bDstBlank = false;
							break;
						}
					}
				}

				// setline is -1 until the first blank column is found, so a filled column moves
				// only when an earlier blank slot exists. After each move the next free slot is
				// the one just after it.
				if( !bDstBlank && setline > 0 && setline < idxSrc )
				{
					//Move Up
					this.Controls["textContentHdr" + setline.ToString()].Text =
						this.Controls["textContentHdr" + idxSrc.ToString()].Text;
					// Clearing the source makes each value sit in exactly one column after the
					// move.
					this.Controls["textContentHdr" + idxSrc.ToString()].Text = string.Empty;
					for (int idxA = 1; idxA < 18; idxA++)
					{
						panel1.Controls["textContent" + setline.ToString() + "_" + idxA.ToString()].Text =
							panel1.Controls["textContent" + idxSrc.ToString() + "_" + idxA.ToString()].Text;
						panel1.Controls["textContent" + idxSrc.ToString() + "_" + idxA.ToString()].Text = string.Empty;
					}
					setline++;
				}

				if( bDstBlank && setline < 0 )
				{
					// Only the first blank column is recorded. Later blank columns are passed over
					// because setline already points at the next free slot. Example: for columns
					// filled, blank, filled, column 2 is recorded and column 3 moves into it.
					setline = idxSrc;
				}
			}

			//Squeeze nutrition contents
			idxSrc = 1;
			setline = -1;
			// Rows 1 to 17 match the 17 entries in m_RowsTitleIdList and m_RowsContentIdList.
			for (; idxSrc < 18; idxSrc++)
			{
				// A row counts as blank only when its title and all three of its cells are empty.
				bool bDstBlank = true;
				if(!string.IsNullOrEmpty(panel1.Controls["textTitle" + idxSrc.ToString()].Text))
					bDstBlank = false;
				if(!string.IsNullOrEmpty(panel1.Controls["textContent1_" + idxSrc.ToString()].Text))
					bDstBlank = false;
				if(!string.IsNullOrEmpty(panel1.Controls["textContent2_" + idxSrc.ToString()].Text))
					bDstBlank = false;
				if(!string.IsNullOrEmpty(panel1.Controls["textContent3_" + idxSrc.ToString()].Text))
					bDstBlank = false;

				if( !bDstBlank && setline > 0 && setline < idxSrc )
				{
					//Move Up
					panel1.Controls["textTitle" + setline.ToString()].Text =
						panel1.Controls["textTitle" + idxSrc.ToString()].Text;
					panel1.Controls["textContent1_" + setline.ToString()].Text =
						panel1.Controls["textContent1_" + idxSrc.ToString()].Text;
					panel1.Controls["textContent2_" + setline.ToString()].Text =
						panel1.Controls["textContent2_" + idxSrc.ToString()].Text;
					panel1.Controls["textContent3_" + setline.ToString()].Text =
						panel1.Controls["textContent3_" + idxSrc.ToString()].Text;
					// The source row is emptied, so after the pass all filled rows sit together at
					// the top. Example: with rows 1 and 3 filled and row 2 blank, row 3 moves into
					// row 2 and row 3 becomes empty.
					panel1.Controls["textTitle" + idxSrc.ToString()].Text = string.Empty;
					panel1.Controls["textContent1_" + idxSrc.ToString()].Text = string.Empty;
					panel1.Controls["textContent2_" + idxSrc.ToString()].Text = string.Empty;
					panel1.Controls["textContent3_" + idxSrc.ToString()].Text = string.Empty;
					setline++;
				}

				if( bDstBlank && setline < 0 )
				{
					setline = idxSrc;
				}
			}
		}

		/// <summary>
		/// Moves to the previous product after the save prompt. If the prompt is cancelled or the
		/// save does not complete, the form stays on the current product.
		/// </summary>
		private void DoPrev()
		{
			if( !SaveIfModified() )
			{
				return;
			}

			try
			{
				if( m_nCurrentIdx > 0 )
				{
					// The index and the PLU number change together before the reload, because
					// RefreshDataRow and RefreshDisplay read both.
					m_nCurrentIdx--;
					PluSummary thePluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
					m_nCurrentPluNo = thePluSummary.m_nPluNo;
					// RefreshDataRow runs first so that m_bIsNewData is current for RefreshDisplay
					// and RefreshSaveBtEnable.
					RefreshDataRow();
					RefreshDisplay(false);
					RefreshEnable();
					RefreshSaveBtEnable();
				}
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}

		/// <summary>
		/// Works like DoPrev, moving one entry forward and checking the upper bound instead.
		/// </summary>
		private void DoNext()
		{
			if( !SaveIfModified() )
			{
				return;
			}

			try
			{
				// The bound is checked here as well, whatever the state of the button.
				if( m_nCurrentIdx < (m_aPluSummary.Count - 1 ) )
				{
					m_nCurrentIdx++;
					PluSummary thePluSummary = (PluSummary)m_aPluSummary[m_nCurrentIdx];
					m_nCurrentPluNo = thePluSummary.m_nPluNo;
					RefreshDataRow();
					RefreshDisplay(false);
					RefreshEnable();
					RefreshSaveBtEnable();
				}
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}

		/// <summary>
		/// Closes the form once the save prompt lets it go ahead.
		/// </summary>
		private void DoClose()
		{
			try
			{
				// The form closes only after the save prompt has not been cancelled.
				if( !SaveIfModified() )
				{
					return;
				}

				this.Close();
				return;
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}

		/// <summary>
		/// Enables Save by permission: add support when the product has no saved row, update
		/// support otherwise. SaveIfModified prompts only when Save is enabled, so this also
		/// decides whether edits are offered for saving at all.
		/// </summary>
		private void RefreshSaveBtEnable()
		{
			if( m_bIsNewData )
			{
				// Both add and update support are checked against NUTRITION_DATA_TABLE, even
				// though the rows are written through the custom text and message tables.
				if( m_SlpClient.IsDataAddSupported(SlpDataTableId.NUTRITION_DATA_TABLE) )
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
				if( m_SlpClient.IsDataUpdateSupported(SlpDataTableId.NUTRITION_DATA_TABLE) )
				{
					buttonSave.Enabled = true;
				}
				else
				{
					buttonSave.Enabled = false;
				}
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The boxes are read first, so the save uses what is on screen. Saving runs even when
			// nothing was modified.
			GetEnteredValues();
			SaveChanges();
			// The description box is redrawn so it shows the text as SaveChanges decorated and
			// stored it.
			descTextBox1.Refresh();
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
		/// After confirmation, copies another product's custom text into the working row of the
		/// current product. Nothing is saved until the user saves.
		/// </summary>
		private void buttonCopyFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
                int nCopyPluNo;
                // Any result other than ERR_OK from the selection ends the copy with no changes.
                if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PLU_DATA_TABLE,
                    (int)m_nCurrentPluNo, out nCopyPluNo) != SlpErrCode.ERR_OK)
                { return; }
                // Copying a product onto itself would change nothing, so it is skipped.
                if (nCopyPluNo == m_nCurrentPluNo)
				{
					return;
				}
				DataTable myTable;
				// The source product's row is read into its own table, and only its first row is
				// used.
				SlpErrCode sErrCode = m_tableCustomText.Get( nCopyPluNo, out myTable );
				if( sErrCode != SlpErrCode.ERR_OK )
				{
					ClientUtils.ShowErrorMessage( sErrCode );
					return;
				}

				if( myTable.Rows.Count > 0 )
				{
					if( MessageBox.Show(
						ResourceManage.GetString("MsgAskOverwritePlu"),
						theApp.sSoftName, MessageBoxButtons.OKCancel ) == DialogResult.OK )
					{
						// The source row's key is overwritten with the current PLU before copying,
						// so the working row stays tied to the product being edited. Only the
						// custom text is copied; the vitamin and mineral text is left unchanged.
						m_tableCustomText.SetValue( myTable.Rows[0], (int)CUSTOMTEXT_FIELDS.KEY_PLUNO, (decimal)m_nCurrentPluNo );
						// The fetched source table serves only as a copy source. No Update is
						// called on it, so the source product's stored data stays as it was.
						m_tableCustomText.CopyRowValues(m_dataRow, myTable.Rows[0]);
						// m_bIsNewData is left as it was, so saving still chooses add or update
						// from the database.
						RefreshDisplay(true);
						// The boxes now match m_dataRow, so GetEnteredValues alone would find no
						// difference. Setting the flag here is what makes the save prompt appear
						// on navigation or close.
						m_bIsModified = true;
					}
				}
				else
				{
					// The source product has no saved custom text row, so there is nothing to
					// copy.
					MessageBox.Show(
						ResourceManage.GetString("MsgNoNutritionInDb"),
						theApp.sSoftName );
				}
			}
			catch(Exception theException)
			{
				SlpClient.m_EventLog.LogException(theException);
				ClientUtils.ShowErrorMessage( SlpErrCode.FORM_LOAD_ERROR,
					theException.Message );
			}
		}

		private void buttonClearAll_Click(object sender, System.EventArgs e)
		{
			// The boxes are cleared only when the user confirms with OK.
			if (MessageBox.Show(
				ResourceManage.GetString("Clear all data?"),
				theApp.sSoftName,
				System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				this.DoClearAll();
			}
		}

		/// <summary>
		/// Only the controls are cleared here. The working rows change when GetEnteredValues next
		/// compares the boxes, which then marks the data as modified.
		/// </summary>
		private void DoClearAll()
		{
			//Clear all data.
			textNutr1.Text = "";
			textNutr2.Text = "";
			textNutr3.Text = "";
			textTitleHdr.Text = "";
			//Row of Title.
			for (int idx = 0; idx < m_RowsTitleIdList.Count; idx++)
			{
				// The title box of each of the 17 rows is found by name and emptied.
				panel1.Controls["textTitle" + (idx + 1).ToString()].Text = "";
			}
			//Row of ContentHeader.
			textContentHdr1.Text = "";
			textContentHdr2.Text = "";
			textContentHdr3.Text = "";
			//Row of Content
			for (int idx = 0; idx < m_RowsContentIdList.Count; idx++)
			{
				// Each of the 17 rows has all three of its value boxes emptied.
				panel1.Controls["textContent1_" + (idx + 1).ToString()].Text = "";
				panel1.Controls["textContent2_" + (idx + 1).ToString()].Text = "";
				panel1.Controls["textContent3_" + (idx + 1).ToString()].Text = "";
			}
			// AddAi
			if (theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals == true)
			{
				// The description is cleared only when the section is enabled; otherwise the box
				// keeps its text.
				this.descTextBox1.DescText = "";
				this.descTextBox1.Refresh();
			}
		}
		#endregion
	}
}

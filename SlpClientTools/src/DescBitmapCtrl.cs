/*
 * A WinForms user control for editing a description text, with a live preview rendered by
 * DescBitmap.createBitmap. Initialize must run first. It reads the line spacing and the printer
 * dot mode, finds the table's default font, and fills the label-size combo. ChangeData, the font
 * selector and the label combo set the width and font size held in fields, and every preview is
 * drawn from those fields. Each text edit, font change or width change redraws the preview through
 * setLabelImage. DescText rebuilds the stored form by prefixing every line with the selected
 * font's scale-font string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class DescBitmapCtrl : UserControl
	{
		/// <summary>
		/// Holds the value last given to the DescText setter; the getter ignores it and rebuilds
		/// the text from the text box.
		/// </summary>
		private string m_DescText;
		private SlpDataTableId m_nTableId;
		/// <summary>
		/// Font size passed to the renderer; it falls back to 20 when no font is available.
		/// </summary>
		private int m_nFontSize;
		/// <summary>
		/// Preview width, normally a label's desc width divided by 10 and rounded up.
		/// </summary>
		private int m_nLabelWidth;
		private int m_nLineSpacing;
		/// <summary>
		/// Id of the first font enabled for the table, set in Initialize; it keeps its earlier
		/// value, 0 at first, when no font matches.
		/// </summary>
		private int m_nDefFontId;
		private int m_nLabelNo;
		private bool m_bIs12DotPrinter;

		private IContainer components;
		private TextBox txtDesc;
		private Button btn1Bit;
		private SelectScaleFontCtrl selectScaleFontCtrl1;
		private LabelTitleEx label1;
		private Panel pnlPic;
		private PictureBox pbLabel;
		private ComboBoxEx comboBoxLabel;
		private LabelTitleEx labelLabel;
		private Button btn32Bit;

		public string DescText
		{
			get
			{
				// In design mode this returns an empty string without reading the font selector.
				if (SlpUtils.IsInDesignMode())
					return "";
				else
					return UnBuildDescText();
			}
			set
			{
				m_DescText = value;
				if (m_DescText != null)
				{
					txtDesc.Text = SlpDescTextUtils.GetAsText(m_DescText);
					// Clearing Modified means a value set in code is not counted as a user edit.
					txtDesc.Modified = false;
				}
				else
				{
					txtDesc.Text = "";
				}
			}
		}

		public int FontId
		{
			get
			{
				return selectScaleFontCtrl1.SelectedFontId;
           }
		}

		public int LabelNo
		{
			get
			{
				return m_nLabelNo;
			}
			set
			{
				// Reset first, so a value missing from the setup list is not kept; that case
				// selects combo item 0 instead.
				m_nLabelNo = 0;
				if (comboBoxLabel.Items.Count > 0)
				{
					bool tmp_bEn = comboBoxLabel.Enabled;
					comboBoxLabel.Enabled = false;
					for (int i = 0; i < SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes.Count; i++)
					{
						if (((SlpLabelSize)SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes[i]).m_nLabelNo == value)
						{
							// The combo index is offset by one because item 0 is the Default
							// entry, so setup entry 2 is combo index 3. Setting SelectedIndex
							// raises comboBoxLabel_SelectedIndexChanged, which also redraws the
							// preview.
							comboBoxLabel.SelectedIndex = i + 1;
							comboBoxLabel.Enabled = tmp_bEn;
							m_nLabelNo = value;
							return;
						}
					}
					comboBoxLabel.SelectedIndex = 0;
					comboBoxLabel.Enabled = tmp_bEn;
				}
			}
		}

		public bool HideLabelSelect
		{
			get
			{
				return !comboBoxLabel.Visible;
			}
			set
			{
				comboBoxLabel.Visible = !value;
				labelLabel.Visible = !value;
			}
		}

		public DescBitmapCtrl()
		{
			InitializeComponent();
		}

		private void DescBitmapCtrl_Load(object sender, EventArgs e)
		{
			if (SlpUtils.IsInDesignMode())
				return;

			ResourceManage.ChangeControlText(this.Controls);
		}

		public void Initialize(SlpDataTableId nTableId)
		{
			m_nLineSpacing = SlpApp.theApp.theSetup.m_LabelSizeSettings.m_nDefaultLineSpacing;
			SlpScaleModel scaleModel = SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel;
			SlpSetupLabel setupLabel = SlpApp.theApp.theSetup.m_LabelFormatSetup.GetSetupForScale(scaleModel);
			m_bIs12DotPrinter = setupLabel.m_bIs12DotPrinter;
			m_nTableId = nTableId;
			// The first font that is enabled both globally and for this table becomes the default.
			foreach (SlpScaleFont font in SlpApp.theApp.theSetup.m_ScaleFontSettings.m_aScaleFonts)
			{
				if (font.m_bIsEnabled && font.IsEnabledForTable(m_nTableId))
				{
					m_nDefFontId = font.m_nId;
					break;
				}
			}
			selectScaleFontCtrl1.InitComboBox(m_nDefFontId);
			ResourceManage.ChangeControlText(this.Controls);

			// With zero or one label sizes the selector is hidden and the combo stays empty, so
			// the LabelNo setter does no search.
			if (SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes.Count <= 1)
			{
				labelLabel.Visible = false;
				comboBoxLabel.Visible = false;
				return;
			}

			comboBoxLabel.Enabled = false;
			// Item 0 is Default and the label sizes follow in setup order, which matches the +1 in
			// LabelNo and the -1 in comboBoxLabel_SelectedIndexChanged.
			comboBoxLabel.Items.Add(ResourceManage.GetString("TitleDefault"));
			foreach (SlpLabelSize labelSize in SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes)
			{
				comboBoxLabel.Items.Add(labelSize.m_sName);
			}
			comboBoxLabel.Enabled = true;
		}

		public void ChangeData(string sDescText, int nFontId)
		{
			SlpLabelSize labelSize = SlpApp.theApp.theSetup.m_LabelSizeSettings.GetLabelSize(m_nLabelNo);
			// A desc width of 385 gives ceiling(38.5) = 39.
			int nLabelWidth = (int)Math.Ceiling((double)labelSize.m_nDescWidth / 10);

			ChangeData(sDescText, nLabelWidth, nFontId);
		}

		public void ChangeData(string sDescText, int nLabelWidth, int nFontId)
		{
			SlpScaleFont font = null;
			// An id of 0, an unknown font, or a font disabled for this table falls back to the
			// default font.
			if (nFontId != 0)
				font = SlpApp.theApp.theSetup.m_ScaleFontSettings.GetFont(nFontId);

			if (font != null && font.IsEnabledForTable(m_nTableId))
			{
				m_nFontSize = font.m_nWinFontSize;
				selectScaleFontCtrl1.SelectedFontId = nFontId;
			}
			else
			{
				selectScaleFontCtrl1.SelectedFontId = m_nDefFontId;
				font = selectScaleFontCtrl1.SelectedFont;
				if (font != null)
					m_nFontSize = font.m_nWinFontSize;
				else
					m_nFontSize = 20;
			}

			m_nLabelWidth = nLabelWidth;
			// m_nLabelWidth is set before Text so that a redraw triggered by TextChanged already
			// uses the new width. The explicit call below covers the case where the text is
			// unchanged and no event fires.
			txtDesc.Text = SlpDescTextUtils.GetAsText(sDescText);

			setLabelImage();
		}

		public void ChangeLabelWidth(int nLabelWidth)
		{
			m_nLabelWidth = nLabelWidth;
			setLabelImage();
		}

		private void setLabelImage()
		{
			// The preview always renders without true colour.
			Bitmap bmp = DescBitmap.createBitmap(txtDesc.Text, m_nLabelWidth, m_nFontSize, m_nLineSpacing, m_bIs12DotPrinter, false);
			if (bmp != null)
			{
				// A 20 px margin is kept inside the panel. A wider bitmap is scaled down to fit,
				// keeping its aspect: a panel of 533 and a bitmap of 1026×100 give a factor of
				// 0.5, so the box is 513×50.
				if (pnlPic.Width - 20 < bmp.Width)
				{
					pbLabel.Left = 0;
					float tmp_pcnt = (float)(pnlPic.Width - 20) / (float)bmp.Width;
					pbLabel.Width = pnlPic.Width - 20;
					pbLabel.Height = (int)Math.Ceiling((double)(bmp.Height * tmp_pcnt));
				}
				else
				{
					// A narrower bitmap is centred and shown at its natural size.
					pbLabel.Left = (pnlPic.Width - 20 - bmp.Width) / 2;
					pbLabel.Width = bmp.Width;
					pbLabel.Height = bmp.Height;
				}
				// The previous bitmap is disposed before being replaced, so only the current one
				// stays alive.
				if (pbLabel.Image != null)
					pbLabel.Image.Dispose();
				pbLabel.Image = bmp;
			}
		}
	 
        private string UnBuildDescText()
        {
            string sDescText = "";

            string sScaleFont = SlpDescTextUtils.GetScaleFontString(selectScaleFontCtrl1.SelectedFontId);

            // Lines are joined with no separator, each preceded by the same font string, so lines
            // "A" and "B" become font+"A"+font+"B".
            for (int i = 0; i < txtDesc.Lines.Length; i++)
                sDescText += sScaleFont + txtDesc.Lines[i];

            return sDescText;
        }

        [Category("Behavior"), Description("Fired when adding fonts to list. Return false to exclude font")]
        public event IsFontSupportedDelegate IsFontSupported;
        public delegate bool IsFontSupportedDelegate(SlpScaleFont scaleFont);

		public bool CheckIsFontSupported(SlpScaleFont scaleFont)
		{
			// With no subscriber every font counts as supported; InitializeComponent wires this
			// method to the font selector's filter.
			return IsFontSupported == null || IsFontSupported(scaleFont);
		}
		 
		private void selectScaleFontCtrl1_SelectedFontChanged()
		{
			try
			{
				int nFontSize = 20;
				SlpScaleFont font = selectScaleFontCtrl1.SelectedFont;
				if (font != null)
					nFontSize = font.m_nWinFontSize;

				txtDesc.Font = DescBitmapUtil.GetFont(nFontSize);

				// The size is stored only after the text box font is set, so an exception leaves
				// the earlier size in place.
				m_nFontSize = nFontSize;

				setLabelImage();
			}
			catch
			{
			};
		}

		private void comboBoxLabel_SelectedIndexChanged(object sender, EventArgs e)
		{
			SlpLabelSize ls;
			int iSel = comboBoxLabel.SelectedIndex;
			// Index 0 (Default), -1 (no selection) or an out-of-range index uses GetLabelSize(0);
			// any other index drops the offset of the Default entry.
			if (iSel <= 0 || iSel > SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes.Count)
			{
				ls = SlpApp.theApp.theSetup.m_LabelSizeSettings.GetLabelSize(0);
			}
			else
			{
				iSel--;
				ls = (SlpLabelSize)SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes[iSel];
			}

			int nLabelWidth = (int)Math.Ceiling((double)ls.m_nDescWidth / 10);
			m_nLabelNo = ls.m_nLabelNo;
			ChangeLabelWidth(nLabelWidth);
		}

		private void txtDesc_TextChanged(object sender, EventArgs e)
		{
			setLabelImage();
		}

		public void SetFocusToField()
		{
			txtDesc.Focus();
			txtDesc.SelectionStart = 0;
			txtDesc.SelectionLength = 0;
		}

        private void DescBitmapCtrl_Resize(object sender, EventArgs e)
        {
            if (SlpUtils.IsInDesignMode())
                return;

            // The text box takes 60% of the height, and the preview panel fills the space below it
            // with a 10 px gap and a 20 px bottom margin. The next setLabelImage call resizes the
            // picture box to fit the bitmap.
            txtDesc.Width = this.Width - 32;
            txtDesc.Height = (int)Math.Ceiling((double)this.Height * 0.6);
            pnlPic.Location = new Point(txtDesc.Location.X, txtDesc.Location.Y + txtDesc.Height + 10);
            pnlPic.Width = txtDesc.Width;
            pnlPic.Height = this.Height - pnlPic.Location.Y - 20;
            pbLabel.Width = pnlPic.Width;
            pbLabel.Height = pnlPic.Height;
        }

		private void btn1Bit_Click(object sender, EventArgs e)
		{
			outputBitmap(false);
		}

		private void btn32Bit_Click(object sender, EventArgs e)
		{
			outputBitmap(true);
		}

		/// <summary>
		/// The file is chosen before rendering, so cancelling renders nothing. true saves a 32-bit
		/// image; the bitmap is disposed after saving, and nothing is written if the renderer
		/// returns null.
		/// </summary>
		private void outputBitmap(bool bTrueColor)
		{
			string sFilename;
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = "bmp|*.bmp";
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
					return ;
				sFilename = saveFileDialog.FileName;
			}
			using(Bitmap bmp = DescBitmap.createBitmap(txtDesc.Text, m_nLabelWidth, m_nFontSize, m_nLineSpacing, m_bIs12DotPrinter, bTrueColor))
			{
				if (bmp != null)
				{
					bmp.Save(sFilename, ImageFormat.Bmp);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both export buttons start hidden; the event hookups here connect text edits, font
		/// changes, label selection, Load and Resize to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtDesc = new TextBox();
			this.btn1Bit = new Button();
			this.pnlPic = new Panel();
			this.pbLabel = new PictureBox();
			this.label1 = new LabelTitleEx();
			this.selectScaleFontCtrl1 = new SelectScaleFontCtrl();
			this.comboBoxLabel = new ComboBoxEx();
			this.labelLabel = new LabelTitleEx();
			this.btn32Bit = new Button();
			this.pnlPic.SuspendLayout();
			((ISupportInitialize)(this.pbLabel)).BeginInit();
			this.SuspendLayout();
			// 
			// txtDesc
			// 
			this.txtDesc.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.txtDesc.Location = new Point(4, 37);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.ScrollBars = ScrollBars.Both;
			this.txtDesc.Size = new Size(533, 224);
			this.txtDesc.TabIndex = 0;
			this.txtDesc.WordWrap = false;
			this.txtDesc.TextChanged += new EventHandler(this.txtDesc_TextChanged);
			// 
			// btn1Bit
			// 
			this.btn1Bit.Location = new Point(459, 4);
			this.btn1Bit.Name = "btn1Bit";
			this.btn1Bit.Size = new Size(33, 23);
			this.btn1Bit.TabIndex = 1;
			this.btn1Bit.Text = "1bit";
			this.btn1Bit.UseVisualStyleBackColor = true;
			this.btn1Bit.Visible = false;
			this.btn1Bit.Click += new EventHandler(this.btn1Bit_Click);
			// 
			// pnlPic
			// 
			this.pnlPic.AutoScroll = true;
			this.pnlPic.Controls.Add(this.pbLabel);
			this.pnlPic.Location = new Point(4, 267);
			this.pnlPic.Name = "pnlPic";
			this.pnlPic.Size = new Size(533, 190);
			this.pnlPic.TabIndex = 12;
			// 
			// pbLabel
			// 
			this.pbLabel.Location = new Point(0, 1);
			this.pbLabel.Name = "pbLabel";
			this.pbLabel.Size = new Size(256, 62);
			this.pbLabel.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbLabel.TabIndex = 0;
			this.pbLabel.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label1.ImeMode = ImeMode.NoControl;
			this.label1.Location = new Point(3, 10);
			this.label1.Name = "label1";
			this.label1.Size = new Size(46, 16);
			this.label1.TabIndex = 11;
			this.label1.Text = "Font";
			// 
			// selectScaleFontCtrl1
			// 
			this.selectScaleFontCtrl1.Location = new Point(51, 6);
			this.selectScaleFontCtrl1.Name = "selectScaleFontCtrl1";
			this.selectScaleFontCtrl1.SelectedFont = null;
			this.selectScaleFontCtrl1.Size = new Size(174, 24);
			this.selectScaleFontCtrl1.TabIndex = 2;
			this.selectScaleFontCtrl1.IsFontSupported += new SelectScaleFontCtrl.IsFontSupportedDelegate(this.CheckIsFontSupported);
			this.selectScaleFontCtrl1.SelectedFontChanged += new SelectScaleFontCtrl.SelectedFontChangedEvent(this.selectScaleFontCtrl1_SelectedFontChanged);
			// 
			// comboBoxLabel
			// 
			this.comboBoxLabel.DrawMode = DrawMode.OwnerDrawVariable;
			this.comboBoxLabel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLabel.ItemHeight = 14;
			this.comboBoxLabel.Location = new Point(285, 7);
			this.comboBoxLabel.Name = "comboBoxLabel";
			this.comboBoxLabel.Size = new Size(168, 20);
			this.comboBoxLabel.TabIndex = 15;
			this.comboBoxLabel.SelectedIndexChanged += new EventHandler(this.comboBoxLabel_SelectedIndexChanged);
			// 
			// labelLabel
			// 
			this.labelLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelLabel.ImeMode = ImeMode.NoControl;
			this.labelLabel.Location = new Point(243, 10);
			this.labelLabel.Name = "labelLabel";
			this.labelLabel.Size = new Size(42, 16);
			this.labelLabel.TabIndex = 14;
			this.labelLabel.Text = "Label";
			// 
			// btn32Bit
			// 
			this.btn32Bit.Location = new Point(498, 4);
			this.btn32Bit.Name = "btn32Bit";
			this.btn32Bit.Size = new Size(39, 26);
			this.btn32Bit.TabIndex = 16;
			this.btn32Bit.Text = "32bit";
			this.btn32Bit.UseVisualStyleBackColor = true;
			this.btn32Bit.Visible = false;
			this.btn32Bit.Click += new EventHandler(this.btn32Bit_Click);
			// 
			// DescBitmapCtrl
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.btn32Bit);
			this.Controls.Add(this.comboBoxLabel);
			this.Controls.Add(this.labelLabel);
			this.Controls.Add(this.pnlPic);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.selectScaleFontCtrl1);
			this.Controls.Add(this.btn1Bit);
			this.Controls.Add(this.txtDesc);
			this.Name = "DescBitmapCtrl";
			this.Size = new Size(552, 480);
			this.Load += new EventHandler(this.DescBitmapCtrl_Load);
			this.Resize += new EventHandler(this.DescBitmapCtrl_Resize);
			this.pnlPic.ResumeLayout(false);
			((ISupportInitialize)(this.pbLabel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Provides a toolbar for choosing a scale font, text attributes, a colour and a label size, and
 * applies each choice to the SlpDescText held in m_DescText. User actions call the matching
 * m_DescText method: font changes, attribute and Color clicks, and label combo selections. Button
 * clicks then also raise UpdateDescText. SelectedFontId and the attribute setters only update the
 * controls. LabelNo has no effect until Load has filled the label combo, and Load also starts
 * forwarding SelectedIdChanged. EnableAttributeButtons decides which buttons are usable from the
 * global setup in SlpApp.theApp.theSetup and a font code passed in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Positions in InitializeComponent assume the 658 by 24 bar, with the controls placed left to
	/// right in one row.
	/// </summary>
	public class DescTextCtrlBar : UserControl
	{
		private SelectScaleFontCtrl selectScaleFontCtrl1;
		private CheckBoxEx buttonBold;
		private CheckBoxEx buttonItalic;
		private CheckBoxEx buttonUnderline;
		private CheckBoxEx buttonReverse;
		private CheckBoxEx buttonBox;
		private LabelTitleEx label1;
		private ButtonEx buttonShadow;
		private ButtonEx buttonOutline;
		/// <summary>
		/// Set by the owner; while it is null, every handler in this bar returns without editing
		/// anything or raising UpdateDescText.
		/// </summary>
		public SlpDescText m_DescText;
		private ButtonEx buttonColor;
		private LabelTitleEx labelLabel;
		private ComboBoxEx comboBoxLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Consulted through CheckIsFontSupported, which the inner font selector calls when it
		/// builds its font list.
		/// </summary>
		[Description("Fired when adding fonts to list. Return false to exclude font"), Category("Behavior")]
		  public  event IsFontSupportedDelegate IsFontSupported;
		/// <summary>
		/// Raised from selectScaleFontCtrl1_SelectedIdChanged, and only once Load has hooked that
		/// handler.
		/// </summary>
		[Description("The selected font index has changed"), Category("Behaviour")]
		public   event SelectedIdChangedEvent SelectedIdChanged;
		public delegate bool IsFontSupportedDelegate(SlpScaleFont scaleFont);
		public delegate void SelectedIdChangedEvent(object sender, System.EventArgs e);
		
		public DescTextCtrlBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Routes the inner selector's font filter through this bar, so subscribers to
			// IsFontSupported here decide which fonts it lists.
			selectScaleFontCtrl1.IsFontSupported += new SelectScaleFontCtrl.IsFontSupportedDelegate(CheckIsFontSupported);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescTextCtrlBar));
			this.comboBoxLabel = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.labelLabel = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonBold = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.buttonItalic = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.buttonUnderline = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.buttonReverse = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.selectScaleFontCtrl1 = new Teltavik.Slp.SlpClientTools.SelectScaleFontCtrl();
			this.buttonBox = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.buttonShadow = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonOutline = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.SuspendLayout();
			// 
			// comboBoxLabel
			// 
			this.comboBoxLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLabel.ItemHeight = 14;
			this.comboBoxLabel.Location = new System.Drawing.Point(382, 1);
			this.comboBoxLabel.Name = "comboBoxLabel";
			this.comboBoxLabel.Size = new System.Drawing.Size(168, 22);
			this.comboBoxLabel.TabIndex = 13;
			this.comboBoxLabel.SelectedIndexChanged += new System.EventHandler(this.comboBoxLabel_SelectedIndexChanged);
			// 
			// labelLabel
			// 
			this.labelLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.labelLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelLabel.Location = new System.Drawing.Point(340, 6);
			this.labelLabel.Name = "labelLabel";
			this.labelLabel.Size = new System.Drawing.Size(42, 16);
			this.labelLabel.TabIndex = 12;
			this.labelLabel.Text = "Label";
			// 
			// buttonColor
			// 
			this.buttonColor.BackImage = null;
			this.buttonColor.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Themes;
			this.buttonColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonColor.Location = new System.Drawing.Point(599, 0);
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new System.Drawing.Size(59, 23);
			this.buttonColor.TabIndex = 11;
			this.buttonColor.Text = "Color...";
			this.buttonColor.UseVisualStyleBackColor = false;
			this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(2, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Font";
			// 
			// buttonBold
			// 
			this.buttonBold.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonBold.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.buttonBold.Image = ((System.Drawing.Image)(resources.GetObject("buttonBold.Image")));
			this.buttonBold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBold.Location = new System.Drawing.Point(224, 0);
			this.buttonBold.Name = "buttonBold";
			this.buttonBold.Size = new System.Drawing.Size(24, 23);
			this.buttonBold.TabIndex = 1;
			this.buttonBold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBold.Click += new System.EventHandler(this.buttonBold_Click);
			// 
			// buttonItalic
			// 
			this.buttonItalic.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonItalic.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Italic);
			this.buttonItalic.Image = ((System.Drawing.Image)(resources.GetObject("buttonItalic.Image")));
			this.buttonItalic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonItalic.Location = new System.Drawing.Point(247, 0);
			this.buttonItalic.Name = "buttonItalic";
			this.buttonItalic.Size = new System.Drawing.Size(24, 23);
			this.buttonItalic.TabIndex = 2;
			this.buttonItalic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonItalic.Click += new System.EventHandler(this.buttonItalic_Click);
			// 
			// buttonUnderline
			// 
			this.buttonUnderline.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonUnderline.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnderline.Image")));
			this.buttonUnderline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonUnderline.Location = new System.Drawing.Point(270, 0);
			this.buttonUnderline.Name = "buttonUnderline";
			this.buttonUnderline.Size = new System.Drawing.Size(24, 23);
			this.buttonUnderline.TabIndex = 3;
			this.buttonUnderline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUnderline.Click += new System.EventHandler(this.buttonUnderline_Click);
			// 
			// buttonReverse
			// 
			this.buttonReverse.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonReverse.BackColor = System.Drawing.SystemColors.Control;
			this.buttonReverse.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonReverse.Image = ((System.Drawing.Image)(resources.GetObject("buttonReverse.Image")));
			this.buttonReverse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonReverse.Location = new System.Drawing.Point(293, 0);
			this.buttonReverse.Name = "buttonReverse";
			this.buttonReverse.Size = new System.Drawing.Size(24, 23);
			this.buttonReverse.TabIndex = 4;
			this.buttonReverse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonReverse.UseVisualStyleBackColor = false;
			this.buttonReverse.Click += new System.EventHandler(this.buttonReverse_Click);
			// 
			// selectScaleFontCtrl1
			// 
			this.selectScaleFontCtrl1.Location = new System.Drawing.Point(48, 1);
			this.selectScaleFontCtrl1.Name = "selectScaleFontCtrl1";
			this.selectScaleFontCtrl1.SelectedFont = null;
			this.selectScaleFontCtrl1.Size = new System.Drawing.Size(174, 24);
			this.selectScaleFontCtrl1.TabIndex = 0;
			this.selectScaleFontCtrl1.SelectedFontChanged += new Teltavik.Slp.SlpClientTools.SelectScaleFontCtrl.SelectedFontChangedEvent(this.selectScaleFontCtrl1_SelectedFontChanged);
			// 
			// buttonBox
			// 
			this.buttonBox.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBox.Location = new System.Drawing.Point(316, 0);
			this.buttonBox.Name = "buttonBox";
			this.buttonBox.Size = new System.Drawing.Size(24, 23);
			this.buttonBox.TabIndex = 5;
			this.buttonBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBox.Click += new System.EventHandler(this.buttonBox_Click);
			// 
			// buttonShadow
			// 
			this.buttonShadow.BackImage = null;
			this.buttonShadow.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Themes;
			this.buttonShadow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonShadow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonShadow.Location = new System.Drawing.Point(551, 0);
			this.buttonShadow.Name = "buttonShadow";
			this.buttonShadow.Size = new System.Drawing.Size(24, 23);
			this.buttonShadow.TabIndex = 6;
			this.buttonShadow.Text = "S";
			this.buttonShadow.UseVisualStyleBackColor = false;
			this.buttonShadow.Click += new System.EventHandler(this.buttonShadow_Click);
			// 
			// buttonOutline
			// 
			this.buttonOutline.BackImage = null;
			this.buttonOutline.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Themes;
			this.buttonOutline.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Strikeout);
			this.buttonOutline.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOutline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOutline.Location = new System.Drawing.Point(575, 0);
			this.buttonOutline.Name = "buttonOutline";
			this.buttonOutline.Size = new System.Drawing.Size(24, 23);
			this.buttonOutline.TabIndex = 7;
			this.buttonOutline.Text = "O";
			this.buttonOutline.UseVisualStyleBackColor = false;
			this.buttonOutline.Click += new System.EventHandler(this.buttonOutline_Click);
			// 
			// DescTextCtrlBar
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.comboBoxLabel);
			this.Controls.Add(this.labelLabel);
			this.Controls.Add(this.buttonColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonBold);
			this.Controls.Add(this.buttonItalic);
			this.Controls.Add(this.buttonUnderline);
			this.Controls.Add(this.buttonReverse);
			this.Controls.Add(this.selectScaleFontCtrl1);
			this.Controls.Add(this.buttonBox);
			this.Controls.Add(this.buttonShadow);
			this.Controls.Add(this.buttonOutline);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Name = "DescTextCtrlBar";
			this.Size = new System.Drawing.Size(658, 24);
			this.Load += new System.EventHandler(this.DescTextCtrlBar_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Gets/sets the scale font id of the initial font selection
		/// </summary>
		[System.ComponentModel.Description("The scale font ID of the initial font selection"), Category("Appearance"), DefaultValue(0)]
		public  int SelectedFontId
		{
			get
			{
				// Returns 0 in the designer to match DefaultValue(0).
				if (SlpUtils.IsInDesignMode())
					return 0;

				return selectScaleFontCtrl1.SelectedFontId;
			}

			set
			{
				if (!SlpUtils.IsInDesignMode())
				{
					// Unhook the change handler so a value set from code is not passed back to
					// m_DescText as a user font change.
					selectScaleFontCtrl1.SelectedFontChanged -= new SelectScaleFontCtrl.SelectedFontChangedEvent(selectScaleFontCtrl1_SelectedFontChanged);
					selectScaleFontCtrl1.SelectedFontId = value;
					selectScaleFontCtrl1.SelectedFontChanged += new SelectScaleFontCtrl.SelectedFontChangedEvent(selectScaleFontCtrl1_SelectedFontChanged);
				}
			}
		}

		public  int LabelNo
		{
			set
			{
				// The combo is empty when fewer than two label sizes exist, or before Load has
				// filled it; the value is then ignored.
				if (comboBoxLabel.Items.Count > 0)
				{
					// The prior Enabled state is saved here and restored on both exits below.
					bool bEnabled = comboBoxLabel.Enabled;   
					comboBoxLabel.Enabled = false;

					// Combo index 0 is the "Default" entry added in Load, so label size n sits at
					// combo index n + 1. This relies on Load adding the sizes in the same order as
					// m_aLabelSizes.
					for (int nLabelIndex =0; nLabelIndex < SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes.Count; nLabelIndex++)
					{
						SlpLabelSize oLabelSize = (SlpLabelSize)SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes[nLabelIndex];
						if (oLabelSize.m_nLabelNo == value)
						{
							// Example: with label numbers 5 and 7 in m_aLabelSizes, value 7
							// matches index 1 and selects combo index 2.
							comboBoxLabel.SelectedIndex = nLabelIndex + 1;
							comboBoxLabel.Enabled = bEnabled;   
							return;
						}

					}
					// A label number not found in m_aLabelSizes falls back to the "Default" entry.
					comboBoxLabel.SelectedIndex = 0;
					comboBoxLabel.Enabled = bEnabled;   
				}
			}
		}

		public  bool HideLabelSelect
		{
			set 
			{
				// The label and combo are always hidden or shown together.
				comboBoxLabel.Visible = !value;
				labelLabel.Visible = !value;

				// When the selector is hidden, Shadow moves into the combo's place, and Outline
				// and Color follow directly after it.
				if (comboBoxLabel.Visible)
				{
					// With the designer layout the combo spans 382 to 550, giving Shadow 551,
					// Outline 575 and Color 599, which matches InitializeComponent.
					buttonShadow.Left = comboBoxLabel.Right + 1;
					buttonOutline.Left = buttonShadow.Right;
					buttonColor.Left = buttonOutline.Right;
				}
				else
				{
					// Hidden case, from the same layout: Shadow 382, Outline 406, Color 430, each
					// button being 24 wide.
					buttonShadow.Left = comboBoxLabel.Left;
					buttonOutline.Left = buttonShadow.Right;
					buttonColor.Left = buttonOutline.Right;
				}
			}

			get
			{
				return !comboBoxLabel.Visible;

			}
		}

		/// <summary>
		/// Only the Click handlers call m_DescText, so these setters change the button state
		/// without editing the text.
		/// </summary>
		public  bool Bold
		{
			set
			{
				if (SlpUtils.IsInDesignMode())
					return;

				buttonBold.Checked = value;
			}
		}

		public  bool Italic
		{
			set
			{
				if (SlpUtils.IsInDesignMode())
					return;

				buttonItalic.Checked = value;
			}
		}

		public  bool Underline
		{
			set
			{
				if (SlpUtils.IsInDesignMode())
					return;

				buttonUnderline.Checked = value;
			}
		}

		public  bool Reverse
		{
			set
			{
				if (SlpUtils.IsInDesignMode())
					return;

				buttonReverse.Checked = value;
			}
		}

		public  bool Box
		{
			set
			{
				if (SlpUtils.IsInDesignMode())
					return;

				buttonBox.Checked = value;
			}
		}

		/// <summary>
		/// Called to enable or disable attribute buttons (those that are conditionally displayed)
		/// </summary>
		public  void EnableAttributeButtons(int nAc4000FontCode)
		{
			// nAc4000FontCode is used only in the Australia rule at the end. m_DescText must
			// already be assigned, because every attribute rule below reads its
			// m_bDisableAllFontTypes.
			if (SlpUtils.IsInDesignMode())
				return;

			// Without a setup object the buttons keep whatever state they had.
			if (SlpApp.theApp.theSetup != null)
			{
				buttonBold.Enabled = !m_DescText.m_bDisableAllFontTypes && SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Bold);
				buttonItalic.Enabled = !m_DescText.m_bDisableAllFontTypes && SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Italic);
				buttonUnderline.Enabled = !m_DescText.m_bDisableAllFontTypes && SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Underline);
				buttonReverse.Enabled = !m_DescText.m_bDisableAllFontTypes && SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Reverse);
				// Box is shown or hidden rather than enabled or disabled, unlike the buttons
				// above.
				buttonBox.Visible = !m_DescText.m_bDisableAllFontTypes && SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Box);

				// Shadow and Outline ignore m_bDisableAllFontTypes.
				buttonShadow.Visible = SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Shadow);
				buttonOutline.Visible = SlpApp.theApp.theSetup.m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.Outline);
		
				// Colour availability comes from an application setting, not from the permitted
				// font attributes.
				buttonColor.Visible = SlpUtils.GetSetting(SlpSettingId.bShowColorButton);

				// Applied after the general rules so that, for these models, Bold is enabled even
				// when all font types are disabled or Bold is not permitted.
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel == SlpScaleModel.CL5000J_Veg || SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel == SlpScaleModel.BC_5000J)
				{
					buttonItalic.Enabled = false;
					buttonBold.Enabled = true;
				}

				// For Australia, font code 1 never allows Italic, whatever was decided above.
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.Australia
					&& nAc4000FontCode == 1)
				{
					buttonItalic.Enabled = false;
				}
			}
		}
		
		/// <summary>
		/// Passes the newly selected id to m_DescText. Unlike the button handlers, this does not
		/// raise UpdateDescText, and any exception from the edit is ignored.
		/// </summary>
		private void selectScaleFontCtrl1_SelectedFontChanged()
		{
			if (m_DescText != null)
			{
				int nScaleFontId = selectScaleFontCtrl1.SelectedFontId;
				try
				{
					m_DescText.OnSelectedFontChanged(nScaleFontId);
				}
				catch {}
			}
		}

		private void selectScaleFontCtrl1_SelectedIdChanged(object sender, System.EventArgs e)
		{
			// The sender passed on is the inner font selector, not this bar.
			if (m_DescText != null && SelectedIdChanged != null)
				SelectedIdChanged(sender, e);
		}
		
		/// <summary>
		/// UpdateDescText is raised only if the edit returned normally; an exception skips it and
		/// is swallowed.
		/// </summary>
		private void buttonBold_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnBold();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		/// <summary>
		/// Same pattern as buttonBold_Click, applying italic.
		/// </summary>
		private void buttonItalic_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnItalic();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		/// <summary>
		/// Same pattern as buttonBold_Click, applying underline.
		/// </summary>
		private void buttonUnderline_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnUnderline();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		/// <summary>
		/// Same pattern as buttonBold_Click, applying reverse.
		/// </summary>
		private void buttonReverse_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnReverse();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		/// <summary>
		/// Same pattern as buttonBold_Click, applying box.
		/// </summary>
		private void buttonBox_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnBox();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		/// <summary>
		/// Shadow, Outline and Color are plain buttons with no public setter here, so the bar shows
		/// no on or off state for them.
		/// </summary>
		private void buttonShadow_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnShadow();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		private void buttonOutline_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnOutline();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		/// <summary>
		/// The bar does not track any colour value; OnColor alone produces the change, and
		/// UpdateDescText follows it.
		/// </summary>
		private void buttonColor_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_DescText != null)
				{
					m_DescText.OnColor();
					OnUpdateDescText(e);
				}
			}
			catch {}
		}

		private void DescTextCtrlBar_Load(object sender, System.EventArgs e)
		{
			if (SlpUtils.IsInDesignMode())
				return;

			// Replaces the control texts through the resource manager, so captions set in
			// InitializeComponent may change at run time.
			Resource.ResourceManage.ChangeControlText(this.Controls);

			// With one label size or none there is nothing to choose, so the selector stays hidden
			// and its list stays empty.
			if (SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes.Count <= 1)
			{
				labelLabel.Visible = false;
				comboBoxLabel.Visible = false;
			}
			else
			{
				comboBoxLabel.Enabled = false;
				// The localised "Default" entry goes first, which is the basis of the off-by-one
				// index mapping in LabelNo and comboBoxLabel_SelectedIndexChanged.
				comboBoxLabel.Items.Add(Resource.ResourceManage.GetString("TitleDefault"));
				foreach (SlpLabelSize oLabelSize in SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes)
				{
					comboBoxLabel.Items.Add(oLabelSize.m_sName);
				}
				comboBoxLabel.Enabled = true;
			}

			// Hooked here rather than in the constructor, so ids selected before Load are not
			// forwarded.
			selectScaleFontCtrl1.SelectedIdChanged += new SelectScaleFontCtrl.SelectedIdChangeEvent(selectScaleFontCtrl1_SelectedIdChanged);
		}
		
		/// <summary>
		/// Delegate invocation returns only the last subscriber's result, so with several handlers
		/// the final one decides.
		/// </summary>
		public bool CheckIsFontSupported(SlpScaleFont scaleFont)
		{
			// With no subscribers, every font is accepted.
			return IsFontSupported == null || IsFontSupported(scaleFont);
		}
		/// <summary>
		/// Raised only by OnUpdateDescText, which the attribute and Color click handlers call after
		/// a successful edit.
		/// </summary>
		[Description("Fired when scale description text has changed"), Category("Behaviour")]
		public  event UpdateDescTextEventHandler UpdateDescText;
		public delegate void UpdateDescTextEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// A label change reaches m_DescText but does not raise UpdateDescText. Setting LabelNo
		/// also arrives here when it changes the selected index.
		/// </summary>
		private void comboBoxLabel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_DescText != null)
			{
				try
				{
					int iSelectedIndex = comboBoxLabel.SelectedIndex;

					// Index 0 is the "Default" entry and -1 means nothing is selected; both report
					// label number 0.
					if (iSelectedIndex <= 0)
					{
						m_DescText.OnLabelChanged(0);
						return;
					}

					// Remove the offset of the "Default" entry so the index matches m_aLabelSizes.
					--iSelectedIndex;

					// An index beyond m_aLabelSizes sends no label change at all.
					if (iSelectedIndex < SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes.Count)
					{
						// Example: combo index 2 becomes 1 after the decrement, so the label
						// number of m_aLabelSizes[1] is sent.
						SlpLabelSize oLabelSize = (SlpLabelSize)SlpApp.theApp.theSetup.m_LabelSizeSettings.m_aLabelSizes[iSelectedIndex];
						m_DescText.OnLabelChanged(oLabelSize.m_nLabelNo);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// The handler stays attached here, and the font selector is then locked against user
		/// changes.
		/// </summary>
		public void GetSelectedRow(int selectIndex)
		{
			// Because the handler is attached, this assignment can reach
			// m_DescText.OnSelectedFontChanged, unlike the SelectedFontId setter.
			selectScaleFontCtrl1.SelectedFontId = selectIndex;
			selectScaleFontCtrl1.Enabled = false;
		}

		/// <summary>
		/// Uses this bar as the sender and passes on the EventArgs of the click that caused the
		/// edit.
		/// </summary>
		protected void OnUpdateDescText(EventArgs e)
		{
			if (UpdateDescText != null)
			{
				UpdateDescText(this, e);
			}
		}
	}
}

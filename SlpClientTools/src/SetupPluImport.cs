/*
 * Edits one PLU import setup held in m_SetupPluImport, which SetupPluImport_Load dereferences, so
 * it and m_aPluFields must be set before the form loads. Load copies the setup into the controls.
 * It then builds m_aFieldList from the enabled PLU fields plus extra rows with negative ids, and
 * GeneratePluFields turns each entry into a row of position, From and To boxes. On OK,
 * buttonOK_Click writes the controls back, and WriteFieldsList checks each row and writes it into
 * its SlpField and the setup. When that check fails, SetupPluImport_Closing cancels the close. The
 * Convert group shows five scale/value pairs for the entry picked in comboConvert, and each
 * entry's pairs are kept as one comma-joined string in m_sConvertValuesList. A timer renews setup
 * locks every 20 seconds while the dialog is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SetupPluImport.
	/// </summary>
	public class SetupPluImport : FormEx
	{
		/// <summary>
		/// Tags put on the generated number boxes so the handlers can tell the position, From and
		/// To boxes apart without holding references to them.
		/// </summary>
		private const string FIX = "Fix";
		private const string UNFIX = "UnFix";
		private const string UNFIX_FROM = "UnFixFrom";
		private const string UNFIX_TO = "UnFixTo";

		/// <summary>
		/// Read only by timer1_Tick, which does nothing while this is null.
		/// </summary>
		public Teltavik.Slp.AppLogic.SlpClient m_SlpClient = null;

		/// <summary>
		/// The setup being edited. Load reads it and OK writes into this same object, so the caller
		/// sees the changes through its own reference.
		/// </summary>
		public Teltavik.Slp.Setup.SlpSetupPluImport m_SetupPluImport = null;
		/// <summary>
		/// Supplies the regular fields, and only those with m_bIsEnabled get a row.
		/// </summary>
		public Teltavik.Slp.Setup.SlpFieldList m_aPluFields = null;
		/// <summary>
		/// Rows in display order: enabled PLU fields, with the description rows right after id 94,
		/// then CMD, then zone, zone flag and price master when the settings allow.
		/// </summary>
		private ArrayList m_aFieldList = new ArrayList();
		/// <summary>
		/// Zero-based slot into each SlpField's per-setup lists, so setup number 3 uses slot 2.
		/// </summary>
		private int m_nFieldIndex;
		private ButtonEx buttonCancel;
		private ButtonEx buttonOK;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TextBox textPluSplit;
		private System.Windows.Forms.Panel panelFieldList;
		private LabelTitleEx label1;
		private GroupBoxEx groupBox1;
		private System.Windows.Forms.TextBox textOtherSplit;
		private RadioButtonEx radioFixed;
		private RadioButtonEx radioUnFixed;
		private CheckBoxEx checkColumnTitles;
		private RadioButtonEx radioComma;
		private RadioButtonEx radioTab;
		private RadioButtonEx radioOther;
		private CheckBoxEx checkUseQuotation;
		private CheckBoxEx checkIncludeDecimal;
		private LabelTitleEx label2;
		private LabelTitleEx label3;
		private LabelTitleEx label4;
		private LabelTitleEx label5;
		private CheckBoxEx checkDescUpdateSelect;
		private GroupBoxEx groupBoxConvert;
		private LabelTitleEx label7;
		private LabelTitleEx label6;
		private System.Windows.Forms.TextBox textBoxValue1;
		private System.Windows.Forms.TextBox textBoxScale1;
		private System.Windows.Forms.TextBox textBoxValue5;
		private System.Windows.Forms.TextBox textBoxValue4;
		private System.Windows.Forms.TextBox textBoxValue3;
		private System.Windows.Forms.TextBox textBoxValue2;
		private System.Windows.Forms.TextBox textBoxScale5;
		private System.Windows.Forms.TextBox textBoxScale4;
		private System.Windows.Forms.TextBox textBoxScale3;
		private System.Windows.Forms.TextBox textBoxScale2;
		private System.Windows.Forms.TextBox textBoxDelValue;
		private LabelTitleEx label8;

        /// <summary>
        /// Cleared by buttonOK_Click when WriteFieldsList fails, and read and reset by
        /// SetupPluImport_Closing.
        /// </summary>
        private bool m_bIsOkToClose = true;
		private ComboBoxEx comboConvert;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The values double as comboConvert indexes and as m_sConvertValuesList indexes, but the
		/// change handler and buttonOK_Click only handle these two members.
		/// </summary>
		private enum ConvertFiledName : int
		{
			SalesMode = 0,
			OpenPriceFlag,
		}

		/// <summary>
		/// Pending convert string for each convert entry, as comma-separated pairs made of a
		/// one-character scale followed by its value, for example "1AB,2C".
		/// </summary>
		private List<string> m_sConvertValuesList = new List<string>();
		/// <summary>
		/// Combo index shown before the latest change. While it is -1, the change handler stores
		/// nothing and reads sales mode values from the setup instead of from the list.
		/// </summary>
		private int m_nChangeBeforeIndex = -1;
		private System.Windows.Forms.TextBox textName;
		private LabelTitleEx lblNo;
		private LabelTitleEx lblName;
		/// <summary>
		/// Working copy of the sales mode delete value, written back to the setup only on OK.
		/// </summary>
		private string m_sSaleModeDelFlag = string.Empty;

		public SetupPluImport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This call comes after InitializeComponent, so every control it is given already
			// exists.
			ResourceManage.ChangeControlText(this.Controls);

            // 変換対象フィールド種別
            #region コンボボックスへ登録

            this.comboConvert.Items.Clear();

            this.m_sConvertValuesList.Clear();

            // The combo items and m_sConvertValuesList are filled in enum order, so a combo index,
            // a list index and a ConvertFiledName value all mean the same entry.
            foreach (string sConvFieldName in Enum.GetNames(typeof(ConvertFiledName)))
            {
                // Each enum name also serves as the resource key for its combo caption.
                this.comboConvert.Items.Add(ResourceManage.GetString(sConvFieldName));

                // Empty placeholders, and SetupPluImport_Load fills slots 0 and 1 from the setup.
                this.m_sConvertValuesList.Add("");
            }

            #endregion
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// timer1 was created inside components, so disposing the container also disposes
				// the timer.
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds one row per entry in m_aFieldList, in list order, each row 30 pixels below the
		/// last (row 3 sits at y = 5 + 3*30 = 95). The row panel's Tag holds the SlpField, and
		/// WriteFieldsList reads it back from there.
		/// </summary>
		private void GeneratePluFields()
		{
			//create the fields
			int i = 0;
			// Called only from SetupPluImport_Load, after m_aFieldList is complete.
			foreach (SlpField slpField in m_aFieldList)
			{
				//byte segment
				//panel
				Panel p = new Panel();
				p.Location = new Point(0, 5+i*30);
				// The designer makes panelFieldList 284 wide, so each row is 284 - 24 = 260 pixels
				// wide.
				p.Size = new Size(panelFieldList.Width- 24, 30);
				p.Tag = slpField;
				this.panelFieldList.Controls.Add(p);

				//fields
				LabelTitleEx txt = new LabelTitleEx();
				// The label gets no Tag, so WriteFieldsList and radioFixed_CheckedChanged skip it.
				txt.Text = slpField.m_sName;
				txt.TextAlign = ContentAlignment.MiddleLeft;
				txt.Size = new Size(120, 28);
				txt.Location = new Point(0, 0);
				
				NumTextBox textFixed = new NumTextBox();
                // Each field keeps one slot per import setup, so m_nFieldIndex must be set before
                // this runs. SetupPluImport_Load sets it before any field is added.
                textFixed.Text = ((int)slpField.m_nImportSeqNoList[m_nFieldIndex]).ToString();
				textFixed.Size = new Size(40, 20);
				// With a 120-wide label, the boxes start at x = 120 for position, 120+40+5 = 165
				// for From and 120+40+40+10 = 210 for To.
				textFixed.Location = new Point(txt.Width, 0);
				// The FIX, UNFIX_FROM and UNFIX_TO tags are how WriteFieldsList and
				// radioFixed_CheckedChanged find each box again, so keep the constants and these
				// tags in step.
				textFixed.Tag = FIX;

				NumTextBox textUnFixedFrom = new NumTextBox();
				textUnFixedFrom.Text = ((int)slpField.m_nImportFromList[m_nFieldIndex]).ToString();
				textUnFixedFrom.Size = new Size(40, 20);
				textUnFixedFrom.Location = new Point(txt.Width + textFixed.Width + 5, 0);
				textUnFixedFrom.Tag = UNFIX_FROM;

				NumTextBox textUnFixedTo = new NumTextBox();
				textUnFixedTo.Text = ((int)slpField.m_nImportToList[m_nFieldIndex]).ToString();
				textUnFixedTo.Size = new Size(40, 20);
				textUnFixedTo.Location = new Point(txt.Width + textFixed.Width + textUnFixedFrom.Width + 10, 0);
				textUnFixedTo.Tag = UNFIX_TO;

				p.Controls.Add(txt);
				p.Controls.Add(textFixed);
				p.Controls.Add(textUnFixedFrom);
				p.Controls.Add(textUnFixedTo);

				i++;
			}
		}

		/// <summary>
		/// Copies every row back into its SlpField and into the setup. It returns false at the
		/// first row whose To is below its From, or whose From or To is negative. From equal to To
		/// is accepted. Rows before the failing one have already been written when it returns.
		/// </summary>
		private bool WriteFieldsList()
		{
			// Holds the last From box seen and serves as the focus target for the range error.
			Control CtlErr = null;
			//write the values
			bool bIsZoneEnabled = false;
			bool bIsZoneFlagEnabled = false;
			bool bIsPriceEnabled = false;

			// Panels come back in the order GeneratePluFields added them, so rows are checked from
			// top to bottom.
			foreach (Panel p in panelFieldList.Controls)
			{
				SlpField slpField = (SlpField) p.Tag;

				foreach (Control ctl in p.Controls)
				{
					if (ctl.Tag != null)
					{
						int nValue;
						// Any tagged box that is not a whole number, including an empty one, stops
						// the write at that box and gives it the focus.
						if (!int.TryParse(ctl.Text, out nValue))
						{
							MessageBox.Show(ResourceManage.GetString("The From or To value specified for one or more fields in invalid"), SlpApp.theApp.sSoftName);
							ctl.Focus();
							return false;
						}
						// Tags are compared exactly here, unlike the three-character prefix test
						// in radioFixed_CheckedChanged.
						if (ctl.Tag.ToString().Equals(FIX))
						{
                            slpField.m_nImportSeqNoList[m_nFieldIndex] = nValue;
						}
						else if (ctl.Tag.ToString().Equals(UNFIX_FROM))
						{
                            slpField.m_nImportFromList[m_nFieldIndex] = nValue;
                            // Only the last From box seen is kept, so the focus goes to the From
                            // box of the row that failed the check.
                            CtlErr = ctl;
						}
						else if (ctl.Tag.ToString().Equals(UNFIX_TO))
						{
                            slpField.m_nImportToList[m_nFieldIndex] = nValue;
						}
					}
				}

				//check if the values are between them
                if (((int)slpField.m_nImportToList[m_nFieldIndex] < (int)slpField.m_nImportFromList[m_nFieldIndex]) || 
                    ((int)slpField.m_nImportToList[m_nFieldIndex] < 0) || ((int)slpField.m_nImportFromList[m_nFieldIndex] < 0))
				{
					// For example, From 5 with To 3 fails, From -1 fails, and From 0 with To 0
					// passes.
					MessageBox.Show(ResourceManage.GetString("The From or To value specified for one or more fields in invalid"), SlpApp.theApp.sSoftName);
					if (CtlErr != null) 
					{
						CtlErr.Focus();
					}
					return false;
				}

				//keep it up
				if (slpField.m_nId == -1)	// CMD Field
				{
                    // Negative ids mark the rows made by the Add*Field methods, and each kind is
                    // copied to its own setup fields. Regular PLU fields keep their values only in
                    // the SlpField lists.
                    m_SetupPluImport.m_nCmdSeqNo = (int)slpField.m_nImportSeqNoList[m_nFieldIndex];
                    m_SetupPluImport.m_nCmdImportFrom = (int)slpField.m_nImportFromList[m_nFieldIndex];
                    m_SetupPluImport.m_nCmdImportTo = (int)slpField.m_nImportToList[m_nFieldIndex];
				}
				// These are separate ifs, not else-if, but the ids are distinct, so at most one of
				// them matches a row.
				if (slpField.m_nId == -2)  // Zone No.
				{
					bIsZoneEnabled = true;

                    m_SetupPluImport.m_nZoneSeqNo = (int)slpField.m_nImportSeqNoList[m_nFieldIndex];
                    m_SetupPluImport.m_nZoneImportFrom = (int)slpField.m_nImportFromList[m_nFieldIndex];
                    m_SetupPluImport.m_nZoneImportTo = (int)slpField.m_nImportToList[m_nFieldIndex];
				}
				if (slpField.m_nId == -3)	// Zone Flag
				{
					bIsZoneFlagEnabled = true;

                    m_SetupPluImport.m_nZoneFlagSeqNo = (int)slpField.m_nImportSeqNoList[m_nFieldIndex];
                    m_SetupPluImport.m_nZoneFlagImportFrom = (int)slpField.m_nImportFromList[m_nFieldIndex];
                    m_SetupPluImport.m_nZoneFlagImportTo = (int)slpField.m_nImportToList[m_nFieldIndex];
				}
				if (slpField.m_nId == -4)	// Price Master
				{
					bIsPriceEnabled = true;

                    m_SetupPluImport.m_nPriceMasterSeqNo = (int)slpField.m_nImportSeqNoList[m_nFieldIndex];
                    m_SetupPluImport.m_nPriceMasterImportFrom = (int)slpField.m_nImportFromList[m_nFieldIndex];
                    m_SetupPluImport.m_nPriceMasterImportTo = (int)slpField.m_nImportToList[m_nFieldIndex];
				}
				if (slpField.m_nId < -4)	// Desc
				{
                    // The description ids run from -5 downward, so -1 * (id + 5) turns them back
                    // into array indexes 0 to 18. For example, id -7 gives index 2.
                    m_SetupPluImport.m_anDescSeqNo[-1 * (slpField.m_nId + 5)] = (int)slpField.m_nImportSeqNoList[m_nFieldIndex];
                    m_SetupPluImport.m_anDescFrom[-1 * (slpField.m_nId + 5)] = (int)slpField.m_nImportFromList[m_nFieldIndex];
                    m_SetupPluImport.m_anDescTo[-1 * (slpField.m_nId + 5)] = (int)slpField.m_nImportToList[m_nFieldIndex];
				}
			}

			//write the rest
			if (!bIsZoneEnabled)
			{
				// A kind without a row, such as zones turned off in the general settings, is reset
				// to 0 in the setup rather than keeping its earlier position.
				m_SetupPluImport.m_nZoneSeqNo = 0;
				m_SetupPluImport.m_nZoneImportFrom = 0;
				m_SetupPluImport.m_nZoneImportTo = 0;
			}
			if (!bIsZoneFlagEnabled)
			{
				m_SetupPluImport.m_nZoneFlagSeqNo = 0;
				m_SetupPluImport.m_nZoneFlagImportFrom = 0;
				m_SetupPluImport.m_nZoneFlagImportTo = 0;
			}
			if (!bIsPriceEnabled)
			{
				m_SetupPluImport.m_nPriceMasterSeqNo = 0;
				m_SetupPluImport.m_nPriceMasterImportFrom = 0;
				m_SetupPluImport.m_nPriceMasterImportTo = 0;
			}
			// Reached only when every row passed, so every row's values have been written.
			return true;
		}
		
		private void AddCmdField()
		{
			// Builds the CMD row from the values saved in the setup. The other Add*Field methods
			// follow the same pattern and differ in id, name source and setup fields.
			SlpField slpField = new SlpField();
			//ID -1 = CMD
			slpField.m_nId = -1;
			slpField.m_sName = SlpApp.theApp.theSetup.m_GeneralSettings.m_sImportCmdTag;
            // Writes into this setup's slot, so m_nFieldIndex must be set before the call.
            slpField.m_nImportSeqNoList[m_nFieldIndex] = m_SetupPluImport.m_nCmdSeqNo;
            slpField.m_nImportFromList[m_nFieldIndex] = m_SetupPluImport.m_nCmdImportFrom;
            slpField.m_nImportToList[m_nFieldIndex] = m_SetupPluImport.m_nCmdImportTo;
			m_aFieldList.Add(slpField);
		}

		private void AddZoneField()
		{
			SlpField slpField = new SlpField();
			//ID -2 = Zone
			slpField.m_nId = -2;
			slpField.m_sName = SlpApp.theApp.theSetup.m_GeneralSettings.m_sImportZoneTag;
			slpField.m_nImportSeqNoList[m_nFieldIndex] = m_SetupPluImport.m_nZoneSeqNo;
            slpField.m_nImportFromList[m_nFieldIndex] = m_SetupPluImport.m_nZoneImportFrom;
            slpField.m_nImportToList[m_nFieldIndex] = m_SetupPluImport.m_nZoneImportTo;
			m_aFieldList.Add(slpField);
		}

		private void AddZoneFlagField()
		{
			SlpField slpField = new SlpField();
			//ID -3 = Zone Flag
			slpField.m_nId = -3;
			slpField.m_sName = SlpApp.theApp.theSetup.m_GeneralSettings.m_sImportZoneFlagTag;
            slpField.m_nImportSeqNoList[m_nFieldIndex] = m_SetupPluImport.m_nZoneFlagSeqNo;
            slpField.m_nImportFromList[m_nFieldIndex] = m_SetupPluImport.m_nZoneFlagImportFrom;
            slpField.m_nImportToList[m_nFieldIndex] = m_SetupPluImport.m_nZoneFlagImportTo;
			m_aFieldList.Add(slpField);
		}

		private void AddPriceMasterField()
		{
			SlpField slpField = new SlpField();
			//ID -4 = Price Master
			slpField.m_nId = -4;
			// Unlike the other extra rows, this name is a fixed string and is not read from the
			// general settings.
			slpField.m_sName = "PriceMaster";
            slpField.m_nImportSeqNoList[m_nFieldIndex] = m_SetupPluImport.m_nPriceMasterSeqNo;
            slpField.m_nImportFromList[m_nFieldIndex] = m_SetupPluImport.m_nPriceMasterImportFrom;
            slpField.m_nImportToList[m_nFieldIndex] = m_SetupPluImport.m_nPriceMasterImportTo;
			m_aFieldList.Add(slpField);
		}

		private void AddDescField(SlpField descField)
		{
			//the desc fields
			for (int i = 0; i < 19; i++)
			{
				SlpField slpField = new SlpField();
				// i = 0 gives id -5 and the name suffix 2 and reads slot 0 of the desc arrays,
				// while i = 18 gives id -23 and suffix 20. WriteFieldsList maps these ids back
				// with -1 * (id + 5).
				slpField.m_nId = -5-i;
				slpField.m_sName = descField.m_sName+Convert.ToString(i+2);
                slpField.m_nImportSeqNoList[m_nFieldIndex] = m_SetupPluImport.m_anDescSeqNo[i];
                slpField.m_nImportFromList[m_nFieldIndex] = m_SetupPluImport.m_anDescFrom[i];
                slpField.m_nImportToList[m_nFieldIndex] = m_SetupPluImport.m_anDescTo[i];
				m_aFieldList.Add(slpField);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupPluImport));
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.textPluSplit = new System.Windows.Forms.TextBox();
			this.checkColumnTitles = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.radioFixed = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioUnFixed = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.panelFieldList = new System.Windows.Forms.Panel();
			this.checkUseQuotation = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.checkIncludeDecimal = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.textOtherSplit = new System.Windows.Forms.TextBox();
			this.radioOther = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioTab = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioComma = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.checkDescUpdateSelect = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.groupBoxConvert = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.comboConvert = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.textBoxDelValue = new System.Windows.Forms.TextBox();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBoxValue5 = new System.Windows.Forms.TextBox();
			this.textBoxValue4 = new System.Windows.Forms.TextBox();
			this.textBoxValue3 = new System.Windows.Forms.TextBox();
			this.textBoxValue2 = new System.Windows.Forms.TextBox();
			this.textBoxValue1 = new System.Windows.Forms.TextBox();
			this.textBoxScale5 = new System.Windows.Forms.TextBox();
			this.textBoxScale4 = new System.Windows.Forms.TextBox();
			this.textBoxScale3 = new System.Windows.Forms.TextBox();
			this.textBoxScale2 = new System.Windows.Forms.TextBox();
			this.textBoxScale1 = new System.Windows.Forms.TextBox();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textName = new System.Windows.Forms.TextBox();
			this.lblNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.lblName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.groupBox1.SuspendLayout();
			this.groupBoxConvert.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BACK_RESET;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(244, 550);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SAVE;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(176, 550);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 20000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// textPluSplit
			// 
			this.textPluSplit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textPluSplit.Location = new System.Drawing.Point(106, 165);
			this.textPluSplit.Name = "textPluSplit";
			this.textPluSplit.Size = new System.Drawing.Size(74, 21);
			this.textPluSplit.TabIndex = 8;
			// 
			// checkColumnTitles
			// 
			this.checkColumnTitles.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkColumnTitles.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkColumnTitles.Location = new System.Drawing.Point(13, 42);
			this.checkColumnTitles.Name = "checkColumnTitles";
			this.checkColumnTitles.Size = new System.Drawing.Size(212, 30);
			this.checkColumnTitles.TabIndex = 3;
			this.checkColumnTitles.Text = "Read input file column titles?";
			// 
			// radioFixed
			// 
			this.radioFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioFixed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioFixed.Location = new System.Drawing.Point(234, 50);
			this.radioFixed.Name = "radioFixed";
			this.radioFixed.Size = new System.Drawing.Size(141, 21);
			this.radioFixed.TabIndex = 11;
			this.radioFixed.Text = "Unfixed Location";
			this.radioFixed.CheckedChanged += new System.EventHandler(this.radioFixed_CheckedChanged);
			// 
			// radioUnFixed
			// 
			this.radioUnFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioUnFixed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioUnFixed.Location = new System.Drawing.Point(368, 50);
			this.radioUnFixed.Name = "radioUnFixed";
			this.radioUnFixed.Size = new System.Drawing.Size(133, 21);
			this.radioUnFixed.TabIndex = 12;
			this.radioUnFixed.Text = "Fixed Location";
			// 
			// panelFieldList
			// 
			this.panelFieldList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelFieldList.AutoScroll = true;
			this.panelFieldList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelFieldList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelFieldList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelFieldList.Location = new System.Drawing.Point(213, 89);
			this.panelFieldList.Name = "panelFieldList";
			this.panelFieldList.Size = new System.Drawing.Size(284, 449);
			this.panelFieldList.TabIndex = 13;
			this.panelFieldList.Tag = "";
			// 
			// checkUseQuotation
			// 
			this.checkUseQuotation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkUseQuotation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkUseQuotation.Location = new System.Drawing.Point(13, 74);
			this.checkUseQuotation.Name = "checkUseQuotation";
			this.checkUseQuotation.Size = new System.Drawing.Size(180, 20);
			this.checkUseQuotation.TabIndex = 4;
			this.checkUseQuotation.Text = "Data use \" \"?";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(10, 165);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(99, 17);
			this.label1.TabIndex = 7;
			this.label1.Text = "Plu Split";
			// 
			// checkIncludeDecimal
			// 
			this.checkIncludeDecimal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkIncludeDecimal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkIncludeDecimal.Location = new System.Drawing.Point(13, 100);
			this.checkIncludeDecimal.Name = "checkIncludeDecimal";
			this.checkIncludeDecimal.Size = new System.Drawing.Size(180, 22);
			this.checkIncludeDecimal.TabIndex = 5;
			this.checkIncludeDecimal.Text = "Price include decimal?";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.textOtherSplit);
			this.groupBox1.Controls.Add(this.radioOther);
			this.groupBox1.Controls.Add(this.radioTab);
			this.groupBox1.Controls.Add(this.radioComma);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(13, 196);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(191, 100);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Data Split";
			// 
			// textOtherSplit
			// 
			this.textOtherSplit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textOtherSplit.Location = new System.Drawing.Point(82, 67);
			this.textOtherSplit.Name = "textOtherSplit";
			this.textOtherSplit.Size = new System.Drawing.Size(60, 21);
			this.textOtherSplit.TabIndex = 3;
			// 
			// radioOther
			// 
			this.radioOther.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioOther.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioOther.Location = new System.Drawing.Point(16, 68);
			this.radioOther.Name = "radioOther";
			this.radioOther.Size = new System.Drawing.Size(64, 22);
			this.radioOther.TabIndex = 2;
			this.radioOther.Text = "Other";
			this.radioOther.CheckedChanged += new System.EventHandler(this.radioOther_CheckedChanged);
			// 
			// radioTab
			// 
			this.radioTab.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioTab.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioTab.Location = new System.Drawing.Point(16, 42);
			this.radioTab.Name = "radioTab";
			this.radioTab.Size = new System.Drawing.Size(124, 21);
			this.radioTab.TabIndex = 1;
			this.radioTab.Text = "Tab";
			// 
			// radioComma
			// 
			this.radioComma.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioComma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioComma.Location = new System.Drawing.Point(16, 16);
			this.radioComma.Name = "radioComma";
			this.radioComma.Size = new System.Drawing.Size(124, 20);
			this.radioComma.TabIndex = 0;
			this.radioComma.Text = "Comma";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(312, 544);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 45);
			this.label2.TabIndex = 24;
			this.label2.Text = "Note: Field positions are counted starting from 1 (not zero)";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(315, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 14);
			this.label3.TabIndex = 25;
			this.label3.Text = "Position";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(378, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(51, 14);
			this.label4.TabIndex = 26;
			this.label4.Text = "From";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(428, 74);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 14);
			this.label5.TabIndex = 27;
			this.label5.Text = "To";
			// 
			// checkDescUpdateSelect
			// 
			this.checkDescUpdateSelect.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkDescUpdateSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkDescUpdateSelect.Location = new System.Drawing.Point(13, 121);
			this.checkDescUpdateSelect.Name = "checkDescUpdateSelect";
			this.checkDescUpdateSelect.Size = new System.Drawing.Size(191, 35);
			this.checkDescUpdateSelect.TabIndex = 6;
			this.checkDescUpdateSelect.Text = "Do not updated undefined \"Description\" fields ?";
			// 
			// groupBoxConvert
			// 
			this.groupBoxConvert.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBoxConvert.Controls.Add(this.comboConvert);
			this.groupBoxConvert.Controls.Add(this.textBoxDelValue);
			this.groupBoxConvert.Controls.Add(this.label8);
			this.groupBoxConvert.Controls.Add(this.textBoxValue5);
			this.groupBoxConvert.Controls.Add(this.textBoxValue4);
			this.groupBoxConvert.Controls.Add(this.textBoxValue3);
			this.groupBoxConvert.Controls.Add(this.textBoxValue2);
			this.groupBoxConvert.Controls.Add(this.textBoxValue1);
			this.groupBoxConvert.Controls.Add(this.textBoxScale5);
			this.groupBoxConvert.Controls.Add(this.textBoxScale4);
			this.groupBoxConvert.Controls.Add(this.textBoxScale3);
			this.groupBoxConvert.Controls.Add(this.textBoxScale2);
			this.groupBoxConvert.Controls.Add(this.textBoxScale1);
			this.groupBoxConvert.Controls.Add(this.label7);
			this.groupBoxConvert.Controls.Add(this.label6);
			this.groupBoxConvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxConvert.Location = new System.Drawing.Point(13, 302);
			this.groupBoxConvert.Name = "groupBoxConvert";
			this.groupBoxConvert.Size = new System.Drawing.Size(191, 237);
			this.groupBoxConvert.TabIndex = 10;
			this.groupBoxConvert.TabStop = false;
			this.groupBoxConvert.Text = "Convert";
			// 
			// comboConvert
			// 
			this.comboConvert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboConvert.Location = new System.Drawing.Point(16, 25);
			this.comboConvert.Name = "comboConvert";
			this.comboConvert.Size = new System.Drawing.Size(164, 23);
			this.comboConvert.TabIndex = 0;
			this.comboConvert.SelectedIndexChanged += new System.EventHandler(this.comboConvert_SelectedIndexChanged);
			// 
			// textBoxDelValue
			// 
			this.textBoxDelValue.Location = new System.Drawing.Point(120, 204);
			this.textBoxDelValue.MaxLength = 3;
			this.textBoxDelValue.Name = "textBoxDelValue";
			this.textBoxDelValue.Size = new System.Drawing.Size(58, 21);
			this.textBoxDelValue.TabIndex = 11;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(15, 204);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(43, 15);
			this.label8.TabIndex = 10;
			this.label8.Text = "Delete";
			// 
			// textBoxValue5
			// 
			this.textBoxValue5.Location = new System.Drawing.Point(120, 177);
			this.textBoxValue5.MaxLength = 3;
			this.textBoxValue5.Name = "textBoxValue5";
			this.textBoxValue5.Size = new System.Drawing.Size(58, 21);
			this.textBoxValue5.TabIndex = 9;
			// 
			// textBoxValue4
			// 
			this.textBoxValue4.Location = new System.Drawing.Point(120, 151);
			this.textBoxValue4.MaxLength = 3;
			this.textBoxValue4.Name = "textBoxValue4";
			this.textBoxValue4.Size = new System.Drawing.Size(58, 21);
			this.textBoxValue4.TabIndex = 7;
			// 
			// textBoxValue3
			// 
			this.textBoxValue3.Location = new System.Drawing.Point(120, 125);
			this.textBoxValue3.MaxLength = 3;
			this.textBoxValue3.Name = "textBoxValue3";
			this.textBoxValue3.Size = new System.Drawing.Size(58, 21);
			this.textBoxValue3.TabIndex = 5;
			// 
			// textBoxValue2
			// 
			this.textBoxValue2.Location = new System.Drawing.Point(120, 99);
			this.textBoxValue2.MaxLength = 3;
			this.textBoxValue2.Name = "textBoxValue2";
			this.textBoxValue2.Size = new System.Drawing.Size(58, 21);
			this.textBoxValue2.TabIndex = 3;
			// 
			// textBoxValue1
			// 
			this.textBoxValue1.Location = new System.Drawing.Point(120, 73);
			this.textBoxValue1.MaxLength = 3;
			this.textBoxValue1.Name = "textBoxValue1";
			this.textBoxValue1.Size = new System.Drawing.Size(58, 21);
			this.textBoxValue1.TabIndex = 1;
			// 
			// textBoxScale5
			// 
			this.textBoxScale5.Location = new System.Drawing.Point(18, 177);
			this.textBoxScale5.MaxLength = 1;
			this.textBoxScale5.Name = "textBoxScale5";
			this.textBoxScale5.Size = new System.Drawing.Size(34, 21);
			this.textBoxScale5.TabIndex = 8;
			this.textBoxScale5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// textBoxScale4
			// 
			this.textBoxScale4.Location = new System.Drawing.Point(18, 151);
			this.textBoxScale4.MaxLength = 1;
			this.textBoxScale4.Name = "textBoxScale4";
			this.textBoxScale4.Size = new System.Drawing.Size(34, 21);
			this.textBoxScale4.TabIndex = 6;
			this.textBoxScale4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// textBoxScale3
			// 
			this.textBoxScale3.Location = new System.Drawing.Point(18, 125);
			this.textBoxScale3.MaxLength = 1;
			this.textBoxScale3.Name = "textBoxScale3";
			this.textBoxScale3.Size = new System.Drawing.Size(34, 21);
			this.textBoxScale3.TabIndex = 4;
			this.textBoxScale3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// textBoxScale2
			// 
			this.textBoxScale2.Location = new System.Drawing.Point(18, 99);
			this.textBoxScale2.MaxLength = 1;
			this.textBoxScale2.Name = "textBoxScale2";
			this.textBoxScale2.Size = new System.Drawing.Size(34, 21);
			this.textBoxScale2.TabIndex = 2;
			this.textBoxScale2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// textBoxScale1
			// 
			this.textBoxScale1.Location = new System.Drawing.Point(18, 73);
			this.textBoxScale1.MaxLength = 1;
			this.textBoxScale1.Name = "textBoxScale1";
			this.textBoxScale1.Size = new System.Drawing.Size(34, 21);
			this.textBoxScale1.TabIndex = 0;
			this.textBoxScale1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(121, 57);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 14);
			this.label7.TabIndex = 3;
			this.label7.Text = "Value";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(18, 57);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 14);
			this.label6.TabIndex = 2;
			this.label6.Text = "Scale";
			// 
			// textName
			// 
			this.textName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textName.Location = new System.Drawing.Point(213, 10);
			this.textName.MaxLength = 255;
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(280, 22);
			this.textName.TabIndex = 2;
			// 
			// lblNo
			// 
			this.lblNo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNo.Location = new System.Drawing.Point(10, 13);
			this.lblNo.Name = "lblNo";
			this.lblNo.Size = new System.Drawing.Size(83, 14);
			this.lblNo.TabIndex = 0;
			this.lblNo.Text = "No. 1";
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(124, 13);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(83, 14);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SetupPluImport
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(505, 594);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblNo);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.groupBoxConvert);
			this.Controls.Add(this.panelFieldList);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textPluSplit);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkDescUpdateSelect);
			this.Controls.Add(this.checkIncludeDecimal);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkUseQuotation);
			this.Controls.Add(this.radioUnFixed);
			this.Controls.Add(this.radioFixed);
			this.Controls.Add(this.checkColumnTitles);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupPluImport";
			this.ShowInTaskbar = false;
			this.Text = "Plu Import Setup";
			this.Load += new System.EventHandler(this.SetupPluImport_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SetupPluImport_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBoxConvert.ResumeLayout(false);
			this.groupBoxConvert.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void SetupPluImport_Load(object sender, System.EventArgs e)
		{
            //出荷方法、オープン価格適用フラグの値退避
            this.m_sConvertValuesList[0] = this.m_SetupPluImport.m_sSalesModeValue;
            // Slots 0 and 1 follow the ConvertFiledName order. These copies, not the setup, are
            // what the user edits, and OK writes them back.
            this.m_sConvertValuesList[1] = this.m_SetupPluImport.m_sOpenPriceValue;
            // The delete value is held apart from the convert list, so KeepConvertValues can keep
            // it when the box is left empty.
            this.m_sSaleModeDelFlag = this.m_SetupPluImport.m_sSaleModeDelFlag;

			// The setup number counts from 1, while the per-setup slot lists count from 0. This
			// must come before any Add*Field call or GeneratePluFields, because they all index by
			// it.
			this.m_nFieldIndex = this.m_SetupPluImport.m_nNo - 1;

			// The setup number is appended directly to the resource text for "No.".
			this.lblNo.Text = ResourceManage.GetString("No.") + this.m_SetupPluImport.m_nNo;
			this.textName.Text = this.m_SetupPluImport.m_sName;

			this.textPluSplit.Text = this.m_SetupPluImport.m_sPluSplit;
			this.checkUseQuotation.Checked = this.m_SetupPluImport.m_bUseQuotation;
			this.checkColumnTitles.Checked = this.m_SetupPluImport.m_bIncludeTitle;
			this.checkIncludeDecimal.Checked = this.m_SetupPluImport.m_bIncludeDecimal;
			this.checkDescUpdateSelect.Checked = this.m_SetupPluImport.m_bDescUpdateFields;

            // 変換情報
            this.comboConvert.SelectedIndex = 0;

			// Any separator other than comma or tab, including an empty string, selects Other and
			// shows the separator in its text box.
			if (this.m_SetupPluImport.m_sDataSplit == ",")
			{
				this.radioComma.Checked = true;
			}
			else if (this.m_SetupPluImport.m_sDataSplit == "\t")
			{
				this.radioTab.Checked = true;
			}
			else
			{
				this.radioOther.Checked = true;
				this.textOtherSplit.Text = this.m_SetupPluImport.m_sDataSplit;
			}
			// Assigning Checked may raise radioFixed_CheckedChanged now, while the panel holds no
			// rows yet.
			this.radioFixed.Checked = this.m_SetupPluImport.m_bFixLocation;
			this.radioUnFixed.Checked = !this.m_SetupPluImport.m_bFixLocation;

			//Assemble the field list
			//Add the plu fields
			foreach (SlpField slpField in this.m_aPluFields.m_aFields)
			{
				// Disabled fields get no row, so their slot values are neither shown nor changed
				// by this dialog.
				if (slpField.m_bIsEnabled)
				{
					this.m_aFieldList.Add(slpField);
					// Field id 94 is followed by its extra description rows, so they appear
					// directly under it in the list.
					if (slpField.m_nId == 94)
					{
						AddDescField(slpField);
					}
				}
			}

			//add the cmd & zone
			AddCmdField();

			//zone no.
			if (SlpApp.theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled)
			{
				// The zone flag row needs zones enabled as well as both of the further checks
				// below.
				AddZoneField();

				//zone flag
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(58) && SlpApp.theApp.theSetup.m_GeneralSettings.IsPriceZoneGroupEnabled)
				{
					AddZoneFlagField();
				}
			}

			//add the price master
            if (!SlpUtils.GetSetting(SlpSettingId.PARAM_INTEG_MASTER))
			{
				// The price master row is added only when that setting is off.
				AddPriceMasterField();
			}

			//generate the fields
			this.GeneratePluFields();

			// These handlers are called by hand so the enabled states match the loaded values. The
			// field rows must exist first, because radioFixed_CheckedChanged walks the generated
			// panels.
			this.radioFixed_CheckedChanged(null, null);

			// Neither handler reads sender or e, so null is passed for both.
			this.radioOther_CheckedChanged(null, null);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
            //item name
			this.m_SetupPluImport.m_sName = this.textName.Text.Trim();
			// These fields are written before WriteFieldsList runs, so when it fails they stay
			// changed in the setup while the dialog remains open.
			this.m_SetupPluImport.m_bIncludeTitle = this.checkColumnTitles.Checked;
			this.m_SetupPluImport.m_bUseQuotation = this.checkUseQuotation.Checked;
			this.m_SetupPluImport.m_bIncludeDecimal = this.checkIncludeDecimal.Checked;
			this.m_SetupPluImport.m_bDescUpdateFields = this.checkDescUpdateSelect.Checked;
			this.m_SetupPluImport.m_sPluSplit = this.textPluSplit.Text;

            //変換情報
            this.KeepConvertValues(this.comboConvert.SelectedIndex);
            
            // KeepConvertValues, called just above, first stores the pairs on screen under the
            // current combo entry. Without it, edits made since the last combo change would be
            // lost.
            this.m_SetupPluImport.m_sSalesModeValue = this.m_sConvertValuesList[(int)ConvertFiledName.SalesMode];
            this.m_SetupPluImport.m_sOpenPriceValue = this.m_sConvertValuesList[(int)ConvertFiledName.OpenPriceFlag];
            // The delete value goes back unchanged if the sales mode entry was never shown or its
            // box was left empty.
            this.m_SetupPluImport.m_sSaleModeDelFlag = this.m_sSaleModeDelFlag;

			// If none of the three radios is checked, m_sDataSplit keeps its old value.
			if (this.radioComma.Checked)
			{
				this.m_SetupPluImport.m_sDataSplit = ",";
			}
			else if (this.radioTab.Checked)
			{
				this.m_SetupPluImport.m_sDataSplit = "\t";
			}
			else if (this.radioOther.Checked)
			{
				this.m_SetupPluImport.m_sDataSplit = this.textOtherSplit.Text;
			}
			this.m_SetupPluImport.m_bFixLocation = this.radioFixed.Checked;
			// buttonOK has DialogResult OK, so the form closes after this handler. A failed check
			// clears m_bIsOkToClose, and SetupPluImport_Closing then cancels that close.
			if (!WriteFieldsList())
			{
                // The setup fields already written above are not rolled back.
                m_bIsOkToClose = false;
			}
		}

		/// <summary>
		/// Runs every 20 seconds while the dialog is open and renews the locks on the plu import
		/// list and the plu list.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Without a client, no lock is renewed.
			if (m_SlpClient != null)
			{
				m_SlpClient.LockSetupObject(SlpSetupType.SETUP_PLU_IMPORT_LIST, true);
				m_SlpClient.LockSetupObject(SlpSetupType.SETUP_PLU_LIST, true);
			}
		}

		private void SetupPluImport_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A second Closing while one is in progress returns at once. The flag goes back to
			// false only when a close is cancelled.
			if (m_bIsClosing)
			{
				return;
			}

			m_bIsClosing = true;
			// The timer stops here even when the close is cancelled below.
			timer1.Enabled = false;
			if (!m_bIsOkToClose)
			{
				// Cancelling leaves the dialog open, with the focus where WriteFieldsList put it.
				e.Cancel = true;
				m_bIsClosing = false;
			}

			// This is reset on every close attempt, so one failed check blocks only the close that
			// follows it.
			m_bIsOkToClose = true;
		}

		private void radioFixed_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (Panel p in this.panelFieldList.Controls)
			{
				foreach (Control ctl in p.Controls)
				{
					if (ctl.Tag != null)
					{
						// Only the three-letter prefix is compared. "Fix" matches and "UnF" does
						// not, so only the position box follows radioFixed. All tags are at least
						// three characters long.
						if (ctl.Tag.ToString().Substring(0, 3).Equals(FIX))
						{
							// Only the position boxes change, and the From and To boxes stay
							// enabled either way.
							ctl.Enabled = radioFixed.Checked;
						}
					}
				}
			}
		}

		private void radioOther_CheckedChanged(object sender, System.EventArgs e)
		{
			// Radio buttons in one group also raise CheckedChanged when they become unchecked, so
			// moving off Other disables the box.
			this.textOtherSplit.Enabled = this.radioOther.Checked;
		}

		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// This handler is attached only to the five scale boxes. With their MaxLength of 1,
			// each scale box holds at most one digit.
			if ((e.KeyChar < '0') || (e.KeyChar > '9'))
			{
				// 数値以外が使用された場合は、KeyPress イベントをキャンセル(無効)にします。
                // ただし、Backspace の時は無視する
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }

            // 常に呼び出す事。
			base.OnKeyPress(e);
		}

        /// <summary> 変換種別ごとの情報を表示
        /// <br>Note       : 変換種別ごとの情報を表示</br>
        /// </summary>
        private void comboConvert_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string[] sConvs = null;
            int nIdx = 0;

            //変更前の種別の値を格納
            if (this.m_nChangeBeforeIndex != (-1))
            {
                // Saves the boxes under the entry shown before the change, before they are
                // cleared, so switching back shows them again.
                KeepConvertValues(this.m_nChangeBeforeIndex);
            }

            // 値クリア
            foreach (Control ctrl in this.groupBoxConvert.Controls)
            {
                // Clears every text box in the group, including the delete box.
                if (ctrl is TextBox)
                {
                    ctrl.Text = string.Empty;
                }
            }

            switch (this.comboConvert.SelectedIndex)
            {
                case (int)ConvertFiledName.SalesMode:
                    // The first selection comes from SetupPluImport_Load setting index 0, so it
                    // reads from the setup. Later visits read the list, so unsaved edits survive
                    // switching.
                    if (this.m_nChangeBeforeIndex == (-1))
                    {
                        if (!string.IsNullOrEmpty(this.m_SetupPluImport.m_sSalesModeValue))
                        {
                            sConvs = this.m_SetupPluImport.m_sSalesModeValue.Split(',');
                        }
                        this.textBoxDelValue.Text = this.m_SetupPluImport.m_sSaleModeDelFlag;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.m_sConvertValuesList[0]))
                        {
                            sConvs = this.m_sConvertValuesList[0].Split(',');
                        }
                        this.textBoxDelValue.Text = this.m_sSaleModeDelFlag;
                    }
                    // The delete box is enabled again whenever the sales mode entry is shown.
                    this.textBoxDelValue.Enabled = true;
                    break;

                case (int)ConvertFiledName.OpenPriceFlag:
                    // The list slot was filled in Load before the combo index was set, so it is
                    // current on the first visit too.
                    if (!string.IsNullOrEmpty(this.m_sConvertValuesList[1]))
                    {
                        sConvs = this.m_sConvertValuesList[1].Split(',');
                    }
                    // Only the sales mode has a delete value, so the box is disabled for the open
                    // price flag.
                    this.textBoxDelValue.Enabled = false;
                    break;
            }

            if (sConvs != null)
            {
                for (int j = 0; j < sConvs.Length; j++)
                {
                    // nIdx counts from 1 to match the box name suffixes, so the second pair fills
                    // textBoxScale2 and textBoxValue2. Only five boxes of each kind exist, so a
                    // sixth pair matches none and is not shown.
                    nIdx += 1;
                    foreach (Control ctrl in this.groupBoxConvert.Controls)
                    {
                        if (ctrl is TextBox)
                        {
                            // The n-th stored pair goes into the n-th scale and value boxes. The
                            // first character is the scale and the rest is the value, so "1AB"
                            // shows scale 1 and value AB. A pair shorter than one character would
                            // make Substring throw.
                            if (ctrl.Name == "textBoxScale" + nIdx.ToString())
                            {
                                ctrl.Text = sConvs[j].Substring(0, 1);
                            }

                            if (ctrl.Name == "textBoxValue" + nIdx.ToString())
                            {
                                ctrl.Text = sConvs[j].Substring(1);
                            }
                        }
                    }
                }
            }

            // Recorded last, so the next change saves the boxes under the entry that is shown now.
            this.m_nChangeBeforeIndex = this.comboConvert.SelectedIndex;
        }

        /// <summary> 入力された変換情報を退避
        /// <br>Note       : 入力された変換情報を退避</br>
        /// </summary>
        /// <param name="nConvFieldType">変換フィールド種別</param>
        private void KeepConvertValues(int nConvFieldType)
        {
            // Joins each filled pair as scale then value and skips rows where either box is blank.
            // With row 1 = "1"/"A", row 2 empty and row 3 = "3"/"BC", the result is "1A,3BC", and
            // reloading it puts 3BC into row 2.
            string sConvs = string.Empty;

            if (this.textBoxScale1.Text.Trim() != "" && this.textBoxValue1.Text.Trim() != "")
            {
                sConvs = this.textBoxScale1.Text.Trim() + this.textBoxValue1.Text.Trim();
            }

            if (this.textBoxScale2.Text.Trim() != "" && this.textBoxValue2.Text.Trim() != "")
            {
                // A comma goes only between entries, so there is none at the start when row 1 was
                // skipped.
                if (sConvs != "") { sConvs += ","; }
                sConvs += this.textBoxScale2.Text.Trim() + this.textBoxValue2.Text.Trim();
            }

            if (this.textBoxScale3.Text.Trim() != "" && this.textBoxValue3.Text.Trim() != "")
            {
                if (sConvs != "") { sConvs += ","; }
                sConvs += this.textBoxScale3.Text.Trim() + this.textBoxValue3.Text.Trim();
            }

            if (this.textBoxScale4.Text.Trim() != "" && this.textBoxValue4.Text.Trim() != "")
            {
                if (sConvs != "") { sConvs += ","; }
                sConvs += this.textBoxScale4.Text.Trim() + this.textBoxValue4.Text.Trim();
            }

            if (this.textBoxScale5.Text.Trim() != "" && this.textBoxValue5.Text.Trim() != "")
            {
                if (sConvs != "") { sConvs += ","; }
                sConvs += this.textBoxScale5.Text.Trim() + this.textBoxValue5.Text.Trim();
            }

            //値変換ごとの文字列退避
            this.m_sConvertValuesList[nConvFieldType] = sConvs;

            //出荷方法の削除判断フラグの退避
            if (nConvFieldType == (int)ConvertFiledName.SalesMode)
            {
                // An empty delete box leaves the earlier value in place. Clearing the box
                // therefore does not clear the stored delete value.
                if (this.textBoxDelValue.Text.Trim() != "")
                {
                    // Only the sales mode entry has a delete value, so an open price save never
                    // touches it.
                    this.m_sSaleModeDelFlag = this.textBoxDelValue.Text.Trim();
                }
            }
        }
	}
}

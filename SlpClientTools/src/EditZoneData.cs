namespace Teltavik.Slp.SlpClientTools
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.Setup;
	using Teltavik.Slp.SlpApp;
	using Teltavik.Slp.ScaleDb;
	using Teltavik.Slp.Resource;

	/// <summary>
	/// Edit zone data screen.
	/// </summary>
	public class EditZoneData : Teltavik.Slp.UI.WinControls.FormEx
	{
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Represents the screen location.		
		/// </summary>
		public Point m_ptLocation = Point.Empty;
		/// <summary>
		/// Represents the collection of child windows controls.
		/// </summary>
		private ArrayList m_aControls = new ArrayList();
		/// <summary>
		/// Represents the collection of child windows control groups.
		/// </summary>
		private ArrayList m_aGroupControls = new ArrayList();
		/// <summary>
		/// Represents the dictionary of zone group values.
		/// </summary>
		private Dictionary<int, long> m_dicZoneGroupValues = new Dictionary<int, long>();
		/// <summary>
		/// Represents the dictionary of zone values change list.
		/// </summary>
		private Dictionary<int, bool> m_dicZoneValueChangeList = new Dictionary<int, bool>();
		/// <summary>
		/// Represents the dictionary of zone group values change list.
		/// </summary>
		private Dictionary<int, bool> m_dicZoneGroupValueChangeList = new Dictionary<int, bool>();
		/// <summary>
		/// Represents the table.
		/// </summary>
		public SlpDbTable m_tablePlus = null;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDefault;
		/// <summary>
		/// Represents the collection of zone values.
		/// </summary>
		public ArrayList m_aZoneValues = null;
		/// <summary>
		/// Represents the field.
		/// </summary>
		public SlpField m_Field = null;
		/// <summary>
		/// Represents the data row.
		/// </summary>
		public DataRow m_dataRow = null; 
		/// <summary>
		/// Represents the field default value.
		/// </summary>
		public int m_nDefault;
		private Panel pnlZone;
		private Panel pnlZoneGroup;
		/// <summary>
		/// Shows whether the data has been modified. 		
		/// </summary>
		public bool m_bIsModified = false;
		/// <summary>
		/// Represents the array of disabled zones.
		/// </summary>
		public ArrayList m_aDisabledList = null;
		private LabelTitleEx labelAll;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditZoneData"/> class.
		/// </summary>
		public EditZoneData()
		{
			InitializeComponent();

			ResourceManage.ChangeControlText(this.Controls);
			if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(Setting.enumType.usePriceZoneGroup))
			{
				labelDefault.Text = ResourceManage.GetString("All");
			}
			else
			{
				pnlZoneGroup.Visible = false;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditZoneData));
			this.labelDefault = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.pnlZone = new System.Windows.Forms.Panel();
			this.pnlZoneGroup = new System.Windows.Forms.Panel();
			this.labelAll = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.pnlZone.SuspendLayout();
			this.pnlZoneGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDefault
			// 
			this.labelDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDefault.Location = new System.Drawing.Point(0, 6);
			this.labelDefault.Name = "labelDefault";
			this.labelDefault.Size = new System.Drawing.Size(106, 15);
			this.labelDefault.TabIndex = 2;
			this.labelDefault.Text = "Default";
			// 
			// pnlZone
			// 
			this.pnlZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
			this.pnlZone.AutoScroll = true;
			this.pnlZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlZone.Controls.Add(this.labelDefault);
			this.pnlZone.Location = new System.Drawing.Point(0, 0);
			this.pnlZone.Name = "pnlZone";
			this.pnlZone.Size = new System.Drawing.Size(111, 48);
			this.pnlZone.TabIndex = 0;
			// 
			// pnlZoneGroup
			// 
			this.pnlZoneGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
			this.pnlZoneGroup.AutoScroll = true;
			this.pnlZoneGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlZoneGroup.Controls.Add(this.labelAll);
			this.pnlZoneGroup.Location = new System.Drawing.Point(112, 0);
			this.pnlZoneGroup.Name = "pnlZoneGroup";
			this.pnlZoneGroup.Size = new System.Drawing.Size(91, 48);
			this.pnlZoneGroup.TabIndex = 1;
			// 
			// labelAll
			// 
			this.labelAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelAll.Location = new System.Drawing.Point(0, 6);
			this.labelAll.Name = "labelAll";
			this.labelAll.Size = new System.Drawing.Size(106, 15);
			this.labelAll.TabIndex = 3;
			this.labelAll.Text = "All";
			// 
			// EditZoneData
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(203, 29);
			this.Controls.Add(this.pnlZoneGroup);
			this.Controls.Add(this.pnlZone);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditZoneData";
			this.ShowInTaskbar = false;
			this.Text = "Price Zone Values";
			this.Load += new System.EventHandler(this.EditZoneData_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditZoneData_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditZoneData_KeyDown);
			this.pnlZone.ResumeLayout(false);
			this.pnlZoneGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Adds the display field for a zone.		
		/// </summary>
		/// <param name="priceZone">The <see cref="SlpFieldValue"/> price zone.</param>
		/// <param name="nX">The X coordinate.</param>
		/// <param name="nY">The Y coordinate.</param>
		/// <param name="nWidth">The control width.</param>
		/// <param name="nHeight">The control height.</param>
		/// <returns>The added control.</returns>
		private Control AddDisplayField(SlpFieldValue priceZone, int nX, int nY, int nWidth, int nHeight)
		{
			// Zone value 0 is reserved for the default entry. Dictionary.Add throws on a duplicate
			// key, so every configured zone needs a distinct value other than 0.
			m_dicZoneValueChangeList.Add(priceZone.m_nValue, false);
			if (m_Field.HasValueList)
			{
				ComboBoxEx comboBoxField = new ComboBoxEx();
				comboBoxField.Location = new Point(nX, nY);
				comboBoxField.Size = new Size(nWidth, nHeight);
				comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
				
				comboBoxField.KeyDown += new KeyEventHandler(this.EditZoneData_KeyDown);
				comboBoxField.Validating += new CancelEventHandler(this.comboBoxField_Validating);

				comboBoxField.Tag = priceZone;

				int nValue = m_tablePlus.GetNumericZoneValue(m_dataRow, m_aZoneValues, m_Field.m_nId, priceZone.m_nValue);
				
				SlpFieldList.InitComboBoxFromField(m_Field, nValue, comboBoxField);
				return comboBoxField;
			}
			else
			{
				NumTextBox numtextboxField = new NumTextBox();
				numtextboxField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate(this.numTextField_ValueChanged);
				
				numtextboxField.Tag = priceZone;

				numtextboxField.Location = new Point(nX, nY);
				numtextboxField.Size = new Size(nWidth, nHeight);
				numtextboxField.m_nDecPtDigits = m_Field.m_nDecPtDigits;
				numtextboxField.m_nMaxValue = (int)m_Field.m_nMaxValue;
				numtextboxField.m_nMinValue = (int)m_Field.m_nMinValue;
				numtextboxField.NumValue = m_tablePlus.GetNumericZoneValue(m_dataRow, m_aZoneValues, m_Field.m_nId, priceZone.m_nValue);

				return numtextboxField;
			}
		}

		/// <summary>
		/// Adds the group display field.
		/// </summary>
		/// <param name="zoneGroup">The <see cref="SlpZoneGroup"/> zone group</param>
		/// <param name="nX">The X coordinate.</param>
		/// <param name="nY">The Y coordinate.</param>
		/// <param name="nWidth">The control width.</param>
		/// <param name="nHeight">The control height.</param>
		/// <returns>The added group control.</returns>
		private Control AddGroupDisplayField(SlpZoneGroup zoneGroup, int nX, int nY, int nWidth, int nHeight)
		{
			// Group id 0 is reserved for the "all" group. Every group starts at 0 and unchanged,
			// because group values are never read from the record.
			m_dicZoneGroupValues.Add(zoneGroup.m_nZoneGroupID, 0);
			m_dicZoneGroupValueChangeList.Add(zoneGroup.m_nZoneGroupID, false);
			if (m_Field.HasValueList)
			{
				ComboBoxEx comboBoxField = new ComboBoxEx();
				comboBoxField.Location = new Point(nX, nY);
				comboBoxField.Size = new Size(nWidth, nHeight);
				comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;

				comboBoxField.KeyDown += new KeyEventHandler(this.EditZoneData_KeyDown);
				comboBoxField.Validating += new CancelEventHandler(this.comboBoxField_Validating);	
				comboBoxField.Tag = zoneGroup;
				
				// Group controls always open at 0. Only their effect on member zones is stored.
				SlpFieldList.InitComboBoxFromField(m_Field, 0, comboBoxField);				
				return comboBoxField;
			}
			else
			{
				NumTextBox numtextboxField = new NumTextBox();
				numtextboxField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate(this.numTextField_ValueChanged);
				
				numtextboxField.Tag = zoneGroup;
				
				numtextboxField.Location = new Point(nX, nY);
				numtextboxField.Size = new Size(nWidth, nHeight);
				numtextboxField.m_nDecPtDigits = m_Field.m_nDecPtDigits;
				numtextboxField.m_nMaxValue = (int)m_Field.m_nMaxValue;
				numtextboxField.m_nMinValue = (int)m_Field.m_nMinValue;
				numtextboxField.NumValue = 0;
				
				return numtextboxField;
			}
		}

		/// <summary>
		/// Updates the default value.
		/// </summary>
		/// <param name="nValue">The numeric value.</param>
		private void UpdateDefaultValue(int nValue)
		{	
			// Update all controls to reflect the new default.
			foreach (Control ctrl in m_aControls)
			{
				SlpFieldValue priceZone = (SlpFieldValue)ctrl.Tag;

				bool bChanged = false;
				if (pnlZoneGroup.Visible)
				{
					if (m_dicZoneValueChangeList[priceZone.m_nValue])
					{
						bChanged = true;
					}
					else
					{
						foreach (Control grpCtrl in m_aGroupControls)
						{
							SlpZoneGroup zoneGroup = (SlpZoneGroup)grpCtrl.Tag;
							if (zoneGroup.m_aPriceZones.Contains(priceZone.m_nValue))
							{
								// A change to the "all" group counts as a hand change for any zone
								// in any group. This keeps the new default from overwriting values
								// the groups pushed in.
								if (m_dicZoneGroupValueChangeList[0] || m_dicZoneGroupValueChangeList[zoneGroup.m_nZoneGroupID])
								{
									bChanged = true;
									break;
								}
							}
						}
					}
				}
				else
				{
					// Without groups, a zone counts as changed when it has its own entry in
					// m_aZoneValues. In that case it keeps that entry instead of following the
					// default.
					for (int i=0; !bChanged && (i<m_aZoneValues.Count); i++)
					{
						bChanged = ((PriceZoneValue)m_aZoneValues[i]).nZone == priceZone.m_nValue;
					}
				}

				if (!bChanged)
				{
					if (ctrl is NumTextBox)
					{
						((NumTextBox)ctrl).NumValue = nValue;
					}
					else
					{
						SlpFieldList.RefreshComboBoxFromField(m_Field, nValue, (ComboBoxEx)ctrl);
					}

					if (pnlZoneGroup.Visible)
					{
						// With groups, an untouched zone's own entry is dropped so that it falls
						// back to the default. Only the first matching entry is removed.
						for (int i = 0; i < m_aZoneValues.Count; i++)
						{
							if (((PriceZoneValue)m_aZoneValues[i]).nZone == priceZone.m_nValue)
							{
								m_aZoneValues.RemoveAt(i);
								break;
							}
						}
					}
				}
			}
			
			m_nDefault = nValue;
			// Zone 0 in SetZoneValue holds the default. m_nDefault is set first, so later
			// comparisons in UpdateEnteredValue see the new value.
			m_tablePlus.SetZoneValue(m_dataRow, m_aZoneValues, m_Field.m_nId, 0, nValue);
		}

		/// <summary>
		/// Updates the entered value.
		/// </summary>
		/// <param name="ctrl">The <see cref="Control"/> display data control.</param>
		private void UpdateEnteredValue(Control ctrl)
		{
			if (ctrl.Tag is SlpZoneGroup)
			{
				SlpZoneGroup zoneGroup = (SlpZoneGroup)ctrl.Tag;

				int nValue = 0;
				if (ctrl is NumTextBox)
				{
					nValue = ((NumTextBox)ctrl).NumValue;
				}
				else
				{
					nValue = SlpFieldList.GetComboBoxFieldValue(m_Field, (ComboBoxEx)ctrl);
				}
				
				// Changing "all" cascades only into groups whose value still equals the old "all"
				// value and that were not set by hand. For example, with "all" at 5 and group A at
				// 5 untouched, setting "all" to 7 moves A and its zones to 7, while a group at 9
				// stays.
				if ((zoneGroup.m_nZoneGroupID == 0) && (nValue != (int)m_dicZoneGroupValues[0]))
				{
					foreach (Control grpCtrl in m_aGroupControls)
					{
						SlpZoneGroup aGroup = (SlpZoneGroup)grpCtrl.Tag;
						// This comparison uses the old "all" value, so m_dicZoneGroupValues[0] may
						// only be updated after this loop.
						if ((aGroup.m_nZoneGroupID != 0) &&
							((int)m_dicZoneGroupValues[0] == (int)m_dicZoneGroupValues[aGroup.m_nZoneGroupID]) && !m_dicZoneGroupValueChangeList[aGroup.m_nZoneGroupID])
						{
							if (grpCtrl is NumTextBox)
							{
								((NumTextBox)grpCtrl).NumValue = nValue;
							}
							else
							{
								SlpFieldList.RefreshComboBoxFromField(m_Field, nValue, (ComboBoxEx)grpCtrl);
							}

							foreach (Control ctl in m_aControls)
							{
								// Disabled zones never take a value from a group.
								if (ctl.Enabled)
								{
									SlpFieldValue priceZone = (SlpFieldValue)ctl.Tag;
									bool bAdd = false;
									for (int i = 0; !bAdd && (i < aGroup.m_aPriceZones.Count); i++)
									{
										bAdd = (int)aGroup.m_aPriceZones[i] == priceZone.m_nValue;
									}

									// Zones edited directly keep their own value against any group
									// change.
									if (bAdd && !m_dicZoneValueChangeList[priceZone.m_nValue])
									{
										if (ctl is NumTextBox)
										{
											((NumTextBox)ctl).NumValue = nValue;
										}
										else
										{
											SlpFieldList.RefreshComboBoxFromField(m_Field, nValue, (ComboBoxEx)ctl);
										}
										m_tablePlus.SetZoneValue(m_dataRow, m_aZoneValues, m_Field.m_nId, priceZone.m_nValue, nValue);
										m_bIsModified = true;
									}
								}
							}

							m_dicZoneGroupValues[aGroup.m_nZoneGroupID] = nValue;
						}
					}

					m_dicZoneGroupValues[0] = nValue;
					m_dicZoneGroupValueChangeList[0] = true;
				}
				else if (nValue != (int)m_dicZoneGroupValues[zoneGroup.m_nZoneGroupID])
				{
					foreach (Control ctl in m_aControls)
					{
						if (ctl.Enabled)
						{
							SlpFieldValue priceZone = (SlpFieldValue)ctl.Tag;
							bool bAdd = false;
							for (int i = 0; !bAdd && (i < zoneGroup.m_aPriceZones.Count); i++)
							{
								bAdd = (int)zoneGroup.m_aPriceZones[i] == priceZone.m_nValue;
							}
		
							if (bAdd && !m_dicZoneValueChangeList[priceZone.m_nValue])
							{
								if (ctl is NumTextBox)
								{
									((NumTextBox)ctl).NumValue = nValue;
								}
								else
								{
									SlpFieldList.RefreshComboBoxFromField(m_Field, nValue, (ComboBoxEx)ctl);
								}
								m_tablePlus.SetZoneValue(m_dataRow, m_aZoneValues, m_Field.m_nId, priceZone.m_nValue, nValue);
								m_bIsModified = true;
							}
						}
					}

					m_dicZoneGroupValues[zoneGroup.m_nZoneGroupID] = nValue;
					m_dicZoneGroupValueChangeList[zoneGroup.m_nZoneGroupID] = true;
				}
			}
			else if (ctrl.Tag is SlpFieldValue)
			{
				SlpFieldValue priceZone = (SlpFieldValue)ctrl.Tag;

				int nValue = 0;
				if (ctrl is NumTextBox)
				{
					nValue = ((NumTextBox)ctrl).NumValue;
				}
				else
				{
					nValue = SlpFieldList.GetComboBoxFieldValue(m_Field, (ComboBoxEx)ctrl);
				}

				// Entry 0 is the default. Changing it goes through UpdateDefaultValue and is never
				// flagged as a hand change.
				if ((priceZone.m_nValue == 0) && (nValue != (int)m_nDefault))
				{
					UpdateDefaultValue(nValue);
					m_bIsModified = true;
				}
				else if (nValue != m_tablePlus.GetNumericZoneValue(
					m_dataRow, 
					m_aZoneValues, 
					m_Field.m_nId, 
					priceZone.m_nValue))
				{
					m_tablePlus.SetZoneValue(m_dataRow, 
						m_aZoneValues,
						m_Field.m_nId, 
						priceZone.m_nValue, 
						nValue);
					m_bIsModified = true;

					// Once flagged, later group and default changes skip this zone for the life of
					// the window.
					m_dicZoneValueChangeList[priceZone.m_nValue] = true;
				}
			}
		}

		/// <summary>
		/// Handler for the EditZoneData_Load event. 
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void EditZoneData_Load(object sender, System.EventArgs e)
		{
			this.Text += " [" + m_Field.m_sName + "]";
			System.Drawing.Size size = labelDefault.Size;
			int nY, nX, nTextWidth, nWidth, nExtraSpace, nY1, nX1, nTextWidth1;
			
			nX = labelDefault.Location.X; // nLeft
			nY = labelDefault.Location.Y;; // nTop
			nTextWidth = nX + size.Width;
			// Field width is four fifths of the space right of the label. For example, a window
			// width of 300 with a 106 wide label gives (300-106)*4/5 = 155. Combo boxes get double
			// that, 310.
			nWidth = (base.Width - size.Width) * 4 / 5;
			
			nX1 = labelDefault.Location.X; // nLeft
			nY1 = labelDefault.Location.Y; // nTop
			nTextWidth1 = nX1 + size.Width;

			if (m_Field.HasValueList)
			{
				nExtraSpace = nWidth;
			}
			else
			{
				nExtraSpace = 0;
			}
			nWidth = nWidth + nExtraSpace;

			this.SuspendLayout();

			// Create Default Value display for the zone tab.
			SlpFieldValue priceZone = new SlpFieldValue(0, "default");
			Control ctrl = AddDisplayField(priceZone, nTextWidth, nY, nWidth, size.Height);
			pnlZone.Controls.Add(ctrl);
			m_aControls.Add(ctrl);
			// m_aDisabledList must be set before the form loads. Contains is called on it without
			// a null check.
			if (m_aDisabledList.Contains(0))
			{
				ctrl.Enabled = false;
			}
			nY += size.Height + 10;			

			// Build the controls user interface for the zone tab.
			foreach (SlpFieldValue zone in SlpApp.theApp.theSetup.m_GeneralSettings.m_aPriceZones)
			{
				LabelTitleEx labelName = new LabelTitleEx();
				labelName.Text = zone.m_sName;
				labelName.Size = new Size(size.Width, size.Height);
				labelName.Location = new Point(nX, nY);
				pnlZone.Controls.Add(labelName);
	
				ctrl = AddDisplayField(zone, nTextWidth, nY, nWidth, size.Height);
				pnlZone.Controls.Add(ctrl);
				m_aControls.Add(ctrl);

				if (m_aDisabledList.Contains(zone.m_nValue))
				{
					ctrl.Enabled = false;
				}
				nY += size.Height + 10;
			}

			if (pnlZoneGroup.Visible)
			{
				// Create Default Value display for the zone group tab.
				SlpZoneGroup zoneGroup = new SlpZoneGroup(0, "all", new SlpArrayList());
				// The group column starts at the same top as the zone column and is laid out with
				// its own nY1.
				ctrl = AddGroupDisplayField(zoneGroup, nTextWidth1, nY1, nWidth, size.Height);
				pnlZoneGroup.Controls.Add(ctrl);
				m_aGroupControls.Add(ctrl);
				nY1 += size.Height + 10;

				// Build the controls user interface for the zone group tab.
				foreach (SlpZoneGroup zonegroup in SlpApp.theApp.theSetup.m_GeneralSettings.m_aPriceZoneGroups)
				{
					LabelTitleEx labelName = new LabelTitleEx();
					labelName.Text = zonegroup.m_sZoneGroupName;
					labelName.Size = size;
					labelName.Location = new Point(nX1, nY1);
					pnlZoneGroup.Controls.Add(labelName);
	
					ctrl = AddGroupDisplayField(zonegroup, nTextWidth1, nY1, nWidth, size.Height);
					pnlZoneGroup.Controls.Add(ctrl);
					m_aGroupControls.Add(ctrl);
					nY1 += size.Height + 10;
				}
			}

			this.ResumeLayout(false);

			// The window height follows whichever column is taller.
			if (nY < nY1)
			{
				nY = nY1;
			}
			// Height is capped at 690. Beyond that the panels scroll, and the extra width leaves
			// room for the scroll bar.
			if (nY < 690)
			{
				if (pnlZoneGroup.Visible)
				{
					// Both panels get equal width side by side, with a 10 pixel gap between them.
					this.ClientSize = new Size((labelDefault.Right + nWidth + 20) * 2, nY);
					pnlZone.Size = new Size(labelDefault.Right + nWidth + 5, nY);
					pnlZoneGroup.Location = new Point(pnlZone.Right + 10, pnlZone.Location.Y);
					pnlZoneGroup.Size = new Size(labelDefault.Right + nWidth + 5, nY);
				}
				else
				{
					this.ClientSize = new Size(labelDefault.Right + nWidth + 10, nY);
					pnlZone.Size = this.ClientSize;
				}
			}
			else if (pnlZoneGroup.Visible)
			{
				this.ClientSize = new Size((labelDefault.Right + nWidth + 40) * 2 + 10, 690);
				pnlZone.Size = new Size(labelDefault.Right + nWidth + 40, 690);
				pnlZoneGroup.Location = new Point(pnlZone.Right + 10, pnlZone.Location.Y);
				pnlZoneGroup.Size = new Size(labelDefault.Right + nWidth + 40, 690);
			}
			else
			{
				this.ClientSize = new Size(labelDefault.Right + nWidth + 40, 690);
				pnlZone.Size = this.ClientSize;
			}

			// Ensure the window fits on the screen.
			if (!m_ptLocation.IsEmpty)
			{
				// Only the primary screen is checked. The window is first shifted left or up to
				// fit, then clamped to 0. If the window is larger than the screen, the top left
				// corner stays visible.
				Rectangle rc = Screen.PrimaryScreen.Bounds;
				if ((m_ptLocation.X + base.Size.Width) > rc.Right)
				{
					m_ptLocation.X -= (m_ptLocation.X + base.Size.Width) - rc.Right;
				}

				if ((m_ptLocation.Y + base.Size.Height) > rc.Bottom)
				{
					m_ptLocation.Y -= (m_ptLocation.Y + base.Size.Height) - rc.Bottom;
				}

				if (m_ptLocation.X < 0)
				{
					m_ptLocation.X = 0;
				}
				if (m_ptLocation.Y < 0)
				{
					m_ptLocation.Y = 0;
				}
				base.Location = m_ptLocation;
			}
		}

		/// <summary>
		/// Handler for the controls ValueChanged event.
		/// </summary>
		/// <param name="sender">The event sender.</param>		
		/// <param name="nValue">The event value to be modified.</param>
		/// <returns> - true if no further processing should be performed
		/// - false if processing should continue at the base control.</returns>
		private bool numTextField_ValueChanged(object sender, ref int nValue)
		{
			// Every numeric change applies at once, so the record is kept in step while typing.
			UpdateEnteredValue((Control)sender);

			// true tells NumTextBox the value was handled and stops its own processing.
			return true;
		}

		/// <summary>
		/// Handler for the comboBoxField Validating event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void comboBoxField_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Combo boxes commit on Validating, that is when focus leaves them, not on each
			// selection.
			UpdateEnteredValue((Control)sender);
		}

		/// <summary>
		/// Handler for the EditZoneData_KeyDown event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void EditZoneData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
				case Keys.Escape:  
					// Return and Escape both close the window, and edits are kept either way,
					// because values are written as they change.
					this.Close();
					break;
			}
		}
	
		/// <summary>
		/// Handler for the EditZoneData_Closing event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void EditZoneData_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_bIsClosing)
			{
				return;
			}
			// Guards against running the commit twice if closing is triggered again while this
			// handler runs.
			m_bIsClosing = true;

			// Store the value of the control that still has the focus.
			foreach (Control ctrl in m_aControls)
			{
				// The focused control may not have raised its change or Validating event yet, so
				// its value is committed here explicitly.
				if (ctrl.Focused)
				{
					UpdateEnteredValue(ctrl);
				}
			}

			foreach (Control ctrl in m_aGroupControls)
			{
				if (ctrl.Focused)
				{
					UpdateEnteredValue(ctrl);
				}
			}

			// The result is always OK. Callers use m_bIsModified to tell whether anything changed.
			this.DialogResult = DialogResult.OK;
		}
	}
}

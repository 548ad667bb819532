/*
 * Shows one row per scale in a details list, filled from m_SlpClient.GetScaleStatusList each time
 * RefreshScaleStatusList is called. On the first refresh, GetColWidths builds a table of column
 * weights, where a zero weight hides a column, and InitScaleStatusList adds only the visible
 * columns. When sorting is enabled, it also installs a ListScaleItemComparer whose per-column
 * modes are listed by display position. Without sorting, each refresh updates the rows of known
 * scales in place, matched by id, and appends rows for new ones; with sorting, it clears the rows
 * and m_scaleStsList, rebuilds them and reselects the previous row. EnableSort and the Show flags
 * must be set before the first refresh, because the columns are built only once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// This control shows a list view containing information on the scales. The user can chose
	/// to show detail and request things like product switching.
	/// </summary>
	public class ScaleStatusControl : UserControl
	{
		/// <summary>
		/// Details-view list whose SmallImageList is imageListScaleSts; the refresh code picks row
		/// icons by index into that image list.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.ListViewEx listScales;
		private System.Windows.Forms.ImageList imageListScaleSts;
        private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Called without a null check in RefreshScaleStatusList, so it must be assigned before the
		/// first refresh outside design mode.
		/// </summary>
		public SlpClient		m_SlpClient;
		/// <summary>
		/// Status objects for the rows. In non-sort mode, entry n is taken to describe list row n,
		/// and its m_nId decides whether a fetched scale updates a row or adds one.
		/// </summary>
		public SlpArrayList		m_scaleStsList = new SlpArrayList();

		/// <summary>
		/// Enum values give each column's position before hiding; ScaleStatusColumns_End is the
		/// column count (7) and sizes the width and mode tables.
		/// </summary>
		public enum ScaleStatusColumns
		{
			Name = 0,
			IpAddress,
			Enabled,
			Connected,
			DataWaiting,
			LastSendDateTime,
			LastRecvDateTime,
			ScaleStatusColumns_End
		};

		/// <summary>
		/// Relative width weights indexed by ScaleStatusColumns; a zero weight means the column is
		/// not shown.
		/// </summary>
		private int[]	m_nColWidths;
		
		/// <summary>
		/// The Show flags are read only by GetColWidths, so they decide which columns exist only
		/// when the columns are first built.
		/// </summary>
		private bool	m_bShowAddress = true;	
		private bool	m_bShowEnabled = true;
		private bool	m_bShowConnected = true;
		private bool    m_bShowDataWaiting = true;

		/// <summary>
		/// Selects rebuild-and-sort mode instead of update-in-place mode, and whether a sorter and
		/// click handler are installed.
		/// </summary>
		private bool	m_bSort;
		private ListScaleItemComparer	listScaleItemSorter;

		public ScaleStatusControl()
		{
			this.InitializeComponent();
			
			// Overrides the designer's MultiSelect = false, so the control starts with
			// multi-select on.
			listScales.MultiSelect = true;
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

		#region ScaleStatusControl - properties
		/// <summary>
		/// Read by InitScaleStatusList only while the list has no columns, so changing it after the
		/// first refresh has no effect.
		/// </summary>
		[Category("Behavior"), Description("Indicates whether sorting is enabled."), DefaultValue(false)]
		public bool EnableSort
		{
			get { return m_bSort; }
			set { m_bSort = value; }
		}

		[Category("Behavior"), Description("Allows multiple items to be selected"), DefaultValue(true)]
		public bool MultiSelect
		{	
			get { return listScales.MultiSelect; }
			set { listScales.MultiSelect = value; }
		}

		[Category("Appearance"), Description("Gets or sets flag indicating whether to show the scale address in the list"), DefaultValue(true)]
		public bool ShowAddress
		{
			get { return m_bShowAddress; }
			set { m_bShowAddress = value; }
		}

		[Category("Appearance"), Description("Gets or sets flag indicating whether to show the scale enabled status in the list"), DefaultValue(true)]
		public bool ShowEnabled
		{
			get { return m_bShowEnabled; }
			set { m_bShowEnabled = value; }
		}

		[Category("Appearance"), Description("Gets or sets flag indicating whether to show the scale connected status in the list"), DefaultValue(true)]
		public bool ShowConnected
		{
			get { return m_bShowConnected; }
			set { m_bShowConnected = value; }
		}

		[Category("Appearance"), Description("Gets or sets flag indicating whether to show the scale data waiting status in the list"), DefaultValue(true)]
		public bool ShowDataWaiting
		{
			get { return m_bShowDataWaiting; }
			set { m_bShowDataWaiting = value; }
		}

		/// <summary>
		/// Live collection of the inner list's selected indices, not a copy.
		/// </summary>
		public ListView.SelectedIndexCollection SelectedIndices
		{
			get { return listScales.SelectedIndices; }
		}

		/// <summary>
		/// Live item collection of the inner list.
		/// </summary>
		public ListView.ListViewItemCollection LstItems
		{
			get { return listScales.Items; }
		}

		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleStatusControl));
            this.imageListScaleSts = new System.Windows.Forms.ImageList(this.components);
            this.listScales = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.SuspendLayout();
            // 
            // imageListScaleSts
            // 
            this.imageListScaleSts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListScaleSts.ImageStream")));
            this.imageListScaleSts.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListScaleSts.Images.SetKeyName(0, "");
            this.imageListScaleSts.Images.SetKeyName(1, "");
            this.imageListScaleSts.Images.SetKeyName(2, "");
            this.imageListScaleSts.Images.SetKeyName(3, "");
            this.imageListScaleSts.Images.SetKeyName(4, "");
            this.imageListScaleSts.Images.SetKeyName(5, "");
            this.imageListScaleSts.Images.SetKeyName(6, "");
            this.imageListScaleSts.Images.SetKeyName(7, "");
            this.imageListScaleSts.Images.SetKeyName(8, "");
            this.imageListScaleSts.Images.SetKeyName(9, "");
            this.imageListScaleSts.Images.SetKeyName(10, "IZ-10.png");
            this.imageListScaleSts.Images.SetKeyName(11, "IZ-11.png");
            this.imageListScaleSts.Images.SetKeyName(12, "IZ-11 Disable.png");
            // 
            // listScales
            // 
            resources.ApplyResources(this.listScales, "listScales");
            this.listScales.FullRowSelect = true;
            this.listScales.HideSelection = false;
            this.listScales.MultiSelect = false;
            this.listScales.Name = "listScales";
            this.listScales.SmallImageList = this.imageListScaleSts;
            this.listScales.UseCompatibleStateImageBehavior = false;
            this.listScales.View = System.Windows.Forms.View.Details;
            // 
            // ScaleStatusControl
            // 
            this.Controls.Add(this.listScales);
            this.Name = "ScaleStatusControl";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.ScaleStatusControl_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the weights from scratch on each call, so they follow the current flags and
		/// settings. With every column shown, the weights add up to 130.
		/// </summary>
		private void GetColWidths()
		{
			// The array length equals the enum count, so each weight sits at its column's enum
			// value.
			m_nColWidths = new int[(int)ScaleStatusColumns.ScaleStatusColumns_End]	
				{
					26,		// ScaleStatusColumns.Name
					20,		// ScaleStatusColumns.IpAddress
					12,		// ScaleStatusColumns.Enabled
					12,		// ScaleStatusColumns.Connected
					12,		// ScaleStatusColumns.DataWaiting
					24,		// ScaleStatusColumns.LastSendDateTime
					24		// ScaleStatusColumns.LastRecvDateTime
				};

			if (!m_bShowAddress)
			{
				m_nColWidths[(int)ScaleStatusColumns.IpAddress] = 0;
			}

			if (!m_bShowEnabled)
			{
				m_nColWidths[(int)ScaleStatusColumns.Enabled] = 0;
			}

			if (!m_bShowConnected)
			{
				m_nColWidths[(int)ScaleStatusColumns.Connected] = 0;
			}

			if (!m_bShowDataWaiting)
			{
				m_nColWidths[(int)ScaleStatusColumns.DataWaiting] = 0;
			}

			// The two date/time columns are controlled by the application's general settings, not
			// by this control's properties.
			if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_bEnableLastSendDateTime)
			{
				m_nColWidths[(int)ScaleStatusColumns.LastSendDateTime] = 0;
			}

			if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_bEnableLastRecvDateTime)
			{
				m_nColWidths[(int)ScaleStatusColumns.LastRecvDateTime] = 0;
			}
		}

		/// <summary>
		/// Called only when the list has no columns yet; it adds the visible columns and, if
		/// sorting is on, the sorter.
		/// </summary>
		private void InitScaleStatusList()
		{
			GetColWidths();

			if( m_bSort )
			{
				if (listScales != null)
				{
					// Removing the handler before adding it keeps it attached only once, even if
					// this runs again.
					listScales.ColumnClick -= new System.Windows.Forms.ColumnClickEventHandler(this.listScales_ColumnClick);

					listScales.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listScales_ColumnClick);
				}

				listScaleItemSorter = new ListScaleItemComparer();
				// Modes are indexed by enum value. Only the address column gets IP ordering; the
				// date/time columns are compared as text in the "G" format.
				ListScaleItemComparer.ComparerMode[] enumModes = new ListScaleItemComparer.ComparerMode[]{
																						ListScaleItemComparer.ComparerMode.String,		// ScaleStatusColumns.Name
																						ListScaleItemComparer.ComparerMode.IpAdress,	// ScaleStatusColumns.IpAddress
																						ListScaleItemComparer.ComparerMode.String,		// ScaleStatusColumns.Enabled
																						ListScaleItemComparer.ComparerMode.String,		// ScaleStatusColumns.Connected
																						ListScaleItemComparer.ComparerMode.String,      // ScaleStatusColumns.DataWaiting
																						ListScaleItemComparer.ComparerMode.String,       // ScaleStatusColumns.LastSendDateTime
																						ListScaleItemComparer.ComparerMode.String       // ScaleStatusColumns.LastRecvDateTime
																					  };

				// The sorter is given column indexes by display position, so the modes of hidden
				// columns are skipped and later modes move left.
				ListScaleItemComparer.ComparerMode[] displayModes = new ListScaleItemComparer.ComparerMode[enumModes.Length];
				// Example: with the address hidden, display column 1 is Enabled, so displayModes
				// becomes String, String, String, ... and the unused last slot keeps the default
				// value String.
				int nMode = 0;
				for (int n = 0; n < enumModes.Length; n++)
				{
					if (m_nColWidths[n] > 0)
					{
						displayModes[nMode++] = enumModes[n];
					}
				}
				listScaleItemSorter.ColumnModes = displayModes;

				listScales.ListViewItemSorter = listScaleItemSorter;
			}

			// Get total width of all columns
			int	nTotWidth = 6;

			// The base of 6 makes the weights add to slightly more than the visible columns, so
			// the columns fill a little less than the full width. Example: with all columns shown,
			// the total is 136, and at a list width of 680, Name gets 680*26/136 = 130.
			for(int n=0; n<(int)ScaleStatusColumns.ScaleStatusColumns_End; n++)
			{
				nTotWidth += m_nColWidths[n];
			}

			// Set only for shown columns, right before it is used.
			string sTitle="";

			// Add appropriate columns
			for(int n=0; n<(int)ScaleStatusColumns.ScaleStatusColumns_End; n++)
			{
				if( m_nColWidths[n] > 0 )
				{
					switch(n)
					{
						case (int)ScaleStatusColumns.Name:			sTitle = ResourceManage.GetString("TitleName");			break;
						case (int)ScaleStatusColumns.IpAddress:		sTitle = ResourceManage.GetString("TitleAddress");		break;
						case (int)ScaleStatusColumns.Enabled:		sTitle = ResourceManage.GetString("TitleEnabled?");		break;
						case (int)ScaleStatusColumns.Connected:		sTitle = ResourceManage.GetString("TitleConnected?");	break;
						case (int)ScaleStatusColumns.DataWaiting:	sTitle = ResourceManage.GetString("DataWaiting?"); break;
						case (int)ScaleStatusColumns.LastSendDateTime: sTitle = ResourceManage.GetString("Last Send Date & Time");break;
						case (int)ScaleStatusColumns.LastRecvDateTime: sTitle = ResourceManage.GetString("Last Receive Date & Time"); break;
					}

					// Integer division, so every column width is rounded down.
					int	nColW = listScales.Width*m_nColWidths[n]/nTotWidth;

					listScales.Columns.Add( sTitle, nColW, HorizontalAlignment.Left );
				}
			}
		}

		/// <summary>
		/// Returns the fetched list. It returns null in design mode, when no scales come back, or
		/// when the call reports an error.
		/// </summary>
		public SlpArrayList RefreshScaleStatusList()
		{
			if(SlpUtils.IsInDesignMode())
			{
				return null;
			}

			// Columns are built lazily here on the first real refresh, not in the constructor.
			if(listScales.Columns.Count == 0)
			{
				InitScaleStatusList();
			}
  
			// Get the scale information
			SlpArrayList	scaleStsList;

			SlpErrCode sErr = m_SlpClient.GetScaleStatusList(out scaleStsList);

			// This early return leaves existing rows untouched; in non-sort mode rows are never
			// removed, only updated or appended.
			if(scaleStsList == null || scaleStsList.Count == 0)
			{
				return null;
			}

			// Checked after the empty test, so a failed call that still returns scales is also
			// rejected here.
			if(sErr != SlpErrCode.ERR_NONE)
			{
				return null;
			}

			// One array of seven slots is reused for each new row; only the first nCol slots are
			// written per row.
			string [] lvItemStrings = new string[7];
			int n;
			bool bFound;
			ListViewItem	lvItem;

			int	nCol = 0;
			// Paired with EndUpdate below. All early returns happen before this line, so the pair
			// always matches.
			listScales.BeginUpdate();

			string sSelectedNameOld = string.Empty;
			string sSelectedIpAddress = string.Empty;
			// Before clearing the rows, the first selected row's name and (if shown) address are
			// saved so the row can be reselected after the rebuild.
			if (m_bSort)
			{
				try
				{
					if( listScales.SelectedIndices.Count > 0 )
					{
						// Name is never hidden, so it is always display column 0; when the address
						// is shown, it is column 1, which equals its enum index.
						sSelectedNameOld = listScales.Items[listScales.SelectedIndices[0]].SubItems[(int)ScaleStatusColumns.Name].Text;
						if (m_nColWidths[(int)ScaleStatusColumns.IpAddress] > 0)
						{
							sSelectedIpAddress = listScales.Items[listScales.SelectedIndices[0]].SubItems[(int)ScaleStatusColumns.IpAddress].Text;
						}
					}
				}
				catch
				{
					// Any failure reading the old selection falls back to no remembered selection.
					sSelectedNameOld = string.Empty;
					sSelectedIpAddress = string.Empty;
				}
				
				// Clearing both collections sends every fetched scale through the new-row path
				// below.
				listScales.Items.Clear();
                m_scaleStsList.Clear();
			}

			foreach(SlpScaleSts scaleSts in scaleStsList)
			{
				bFound = false;
				if (!m_bSort)
				{
					// Linear search by id; the !bFound test stops the loop after the first match.
					for(n=0; !bFound && n<m_scaleStsList.Count; n++)
					{
						if( ((SlpScaleSts)m_scaleStsList[n]).m_nId == scaleSts.m_nId )
						{
							m_scaleStsList[n] = scaleSts;

							// Relies on row n matching entry n of m_scaleStsList.
							lvItem = listScales.Items[n];

							nCol = 0;
							// c walks the enum positions while nCol tracks the display position.
							// Name and address are not refreshed on this path.
							for(int c=0; c<m_nColWidths.Length; c++)
							{
								if( m_nColWidths[c] > 0 )
								{
									switch(c)
									{
										case (int)ScaleStatusColumns.Enabled:			lvItem.SubItems[nCol].Text = SlpUtils.GetYesNoString(scaleSts.m_bIsEnabled); break;
 
										// Shows yes only when the scale is both enabled and
										// connected; the text is replaced by the operation text
										// when the scale is also in operation.
										case (int)ScaleStatusColumns.Connected:			lvItem.SubItems[nCol].Text = SlpUtils.GetYesNoString(scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected);
                                                                                       if (scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected && scaleSts.m_bIsInOperation)
                                                                                       {
                                                                                           lvItem.SubItems[nCol].Text = ResourceManage.GetString("IzScaleStsOpeartion");
                                                                                       }
                                                                                       break;

                                        case (int)ScaleStatusColumns.DataWaiting:	    lvItem.SubItems[nCol].Text = SlpUtils.GetYesNoString(scaleSts.m_bIsDataWaiting); break;
                                        
                                        case (int)ScaleStatusColumns.LastSendDateTime:  
                                            // DateTime.MinValue means no time recorded, shown as
                                            // an empty cell; "G" formats with the current culture.
                                            if (scaleSts.m_LastSendDateTime > DateTime.MinValue)
                                            {
                                                lvItem.SubItems[nCol].Text = scaleSts.m_LastSendDateTime.ToString("G");
                                            }
                                            else
                                            {
                                                lvItem.SubItems[nCol].Text = string.Empty;
                                            } 
                                            break;
                                        
                                        case (int)ScaleStatusColumns.LastRecvDateTime:
                                            if (scaleSts.m_LastRecvDateTime > DateTime.MinValue)
                                            {
                                                lvItem.SubItems[nCol].Text = scaleSts.m_LastRecvDateTime.ToString("G");
                                            }
                                            else
                                            {
                                                lvItem.SubItems[nCol].Text = string.Empty;
                                            } 
                                            break;
									}

									nCol++;
								}
							}

                            // Base icon: 0 means alarm, 1 enabled and connected, 2 enabled only, 3
                            // disabled. The alarm icon takes priority.
                            if (scaleSts.m_bHasAlarm)
                            {
                                lvItem.ImageIndex = 0;
                            }
                            else if( scaleSts.m_bIsConnected && scaleSts.m_bIsEnabled )
                            {
                                    lvItem.ImageIndex = 1;
                            }
                            else if (scaleSts.m_bIsEnabled)
                            {
                                lvItem.ImageIndex = 2;
                            }
                            else
                            {
                                lvItem.ImageIndex = 3;
                            }

                            // Alarm rows keep icon 0; other rows shift by model. Example: an
                            // enabled, unconnected pole scale gets 2 + 3 = 5, and a disabled
                            // wrapper gets 3 + 6 = 9.
                            if (lvItem.ImageIndex > 0)
                            {
                                if (IsPoleScale(scaleSts.m_nModel))
                                {
                                    lvItem.ImageIndex += 3;
                                }
                                else if (IsWrapper(scaleSts.m_nModel))
                                {
                                    lvItem.ImageIndex += 6;
                                }
                            }

                            // This model replaces any earlier choice, including the alarm icon,
                            // with 10, 11 or 12.
                            if (scaleSts.m_nModel == SlpScaleModel.ScaleModel_IZ11forMELRAVIO)
                            {
                                if (scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected)
                                {
                                    lvItem.ImageIndex = 10;
                                }
                                else if(scaleSts.m_bIsEnabled)
                                {
                                    lvItem.ImageIndex = 11;
                                }
                                else
                                {
                                    lvItem.ImageIndex = 12;
                                }
                            }

                            bFound = true;
						}
					}
				}

				// Used for scales not found in non-sort mode, and for every scale in sort mode.
				if(!bFound)	// New Scale - add to list
				{
					nCol = 0;
					for(int c=0; c<m_nColWidths.Length; c++)
					{
						if( m_nColWidths[c] > 0 )
						{
							switch(c)
							{
								case (int)ScaleStatusColumns.Name:				lvItemStrings[nCol] = scaleSts.m_sName; break;
								case (int)ScaleStatusColumns.IpAddress:			lvItemStrings[nCol] = scaleSts.m_sAddress; break;
								case (int)ScaleStatusColumns.Enabled:			lvItemStrings[nCol] = SlpUtils.GetYesNoString(scaleSts.m_bIsEnabled); break;
								case (int)ScaleStatusColumns.Connected:			lvItemStrings[nCol] = SlpUtils.GetYesNoString(scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected);
                                                                               if (scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected && scaleSts.m_bIsInOperation)
                                                                               {
                                                                                   lvItemStrings[nCol] = ResourceManage.GetString("IzScaleStsOpeartion");
                                                                               }
                                                                               break;

								case (int)ScaleStatusColumns.DataWaiting:		lvItemStrings[nCol] = SlpUtils.GetYesNoString(scaleSts.m_bIsDataWaiting); break;
                                
                                case (int)ScaleStatusColumns.LastSendDateTime:
                                    if (scaleSts.m_LastSendDateTime > DateTime.MinValue)
                                    {
                                        lvItemStrings[nCol] = scaleSts.m_LastSendDateTime.ToString("G"); 
                                    }
                                    else
                                    {
                                        lvItemStrings[nCol] = string.Empty; 
                                    } 
                                    break;
                                
                                case (int)ScaleStatusColumns.LastRecvDateTime:
                                    if (scaleSts.m_LastRecvDateTime > DateTime.MinValue)
                                    {
                                        lvItemStrings[nCol] = scaleSts.m_LastRecvDateTime.ToString("G"); 
                                    }
                                    else
                                    {
                                        lvItemStrings[nCol] = string.Empty; 
                                    } 
                                    break;
							}

							nCol++;
						}
					}

					lvItem = new ListViewItem( lvItemStrings );

                    if (scaleSts.m_bHasAlarm)
                    {
                        lvItem.ImageIndex = 0;
                    }
                    else if( scaleSts.m_bIsConnected && scaleSts.m_bIsEnabled )
					{
						lvItem.ImageIndex = 1;
					}
					else if (scaleSts.m_bIsEnabled)
					{
						lvItem.ImageIndex = 2;
					}
					else
					{
						lvItem.ImageIndex = 3;
					}

                    if (lvItem.ImageIndex > 0)
                    {
                        if (IsPoleScale(scaleSts.m_nModel))
                        {
                            lvItem.ImageIndex += 3;
                        }
                        else if (IsWrapper(scaleSts.m_nModel))
                        {
                            lvItem.ImageIndex += 6;
                        }
                    }

                    if (scaleSts.m_nModel == SlpScaleModel.ScaleModel_IZ11forMELRAVIO)
                    {
                        if (scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected)
                        {
                            lvItem.ImageIndex = 10;
                        }
                        else if (scaleSts.m_bIsEnabled)
                        {
                            lvItem.ImageIndex = 11;
                        }
                        else
                        {
                            lvItem.ImageIndex = 12;
                        }
                    }

                    // In sort mode, a row is selected if its name matches the remembered name and,
                    // when the address column is shown, its address matches as well.
                    if (m_bSort)
                    {
                        // Reselects the row that was selected before the rebuild, matched by name
                        // and, when its column is shown, address.
                        if (scaleSts.m_sName == sSelectedNameOld && (m_nColWidths[(int)ScaleStatusColumns.IpAddress] == 0 || scaleSts.m_sAddress == sSelectedIpAddress))
                        {
                            lvItem.Selected = true;
                        }

                        // If nothing was selected before the rebuild, the first row added is
                        // selected.
                        if (sSelectedNameOld == string.Empty && sSelectedIpAddress == string.Empty && listScales.Items.Count == 0)
                        {
                            lvItem.Selected = true;
                        }
                    }
                    else
                    {
                        // In non-sort mode, only the very first row ever added is selected
                        // automatically.
                        if (listScales.Items.Count == 0)
                        {
                            lvItem.Selected = true;
                        }
                    }

					// The row and its status object are appended together, keeping the two
					// collections the same length.
					listScales.Items.Add( lvItem );
                    m_scaleStsList.Add(scaleSts);
				}
			}
     
			if (listScales.Items.Count > 0 && listScales.SelectedIndices.Count > 0)
			{
				// This causes selected items to be visible whenever the list is refreshed
				listScales.EnsureVisible(listScales.SelectedIndices[0]);
			} 

			listScales.EndUpdate();

			// Returns the freshly fetched list, not m_scaleStsList.
			return scaleStsList;
		}

        /// <summary>
        /// Pole-scale models take icons offset by 3, that is, indices 4 to 6.
        /// </summary>
        private bool IsPoleScale(SlpScaleModel m_SysType)
        {
            return m_SysType == SlpScaleModel.ScaleModel_IZ30 ||  m_SysType == SlpScaleModel.ScaleModel_IZ20 || m_SysType == SlpScaleModel.ScaleModel_IZ50;
        }

        /// <summary>
        /// Only this model takes icons offset by 6, that is, indices 7 to 9.
        /// </summary>
        private bool IsWrapper(SlpScaleModel m_SysType)
        {
            return m_SysType == SlpScaleModel.ScaleModel_IZ11;
        }

        /// <summary>
        /// Recomputes the column widths with the same weights and formula as InitScaleStatusList;
        /// nothing happens until the columns exist.
        /// </summary>
        private void ScaleStatusControl_Resize(object sender, System.EventArgs e)
		{
			if(SlpUtils.IsInDesignMode())
			{
				return;
			}

			if(listScales.Columns.Count == 0)
				return;

			GetColWidths();

			// Get total width of all columns
			int	nTotWidth = 6;

			for(int n=0; n<(int)ScaleStatusColumns.ScaleStatusColumns_End; n++)
			{
				nTotWidth += m_nColWidths[n];
			}

			int	nCol = 0;

			for(int n=0; n<(int)ScaleStatusColumns.ScaleStatusColumns_End; n++)
			{
				if( m_nColWidths[n] > 0 )
				{
					// nCol counts only visible columns, so it indexes the list's columns by
					// display position.
					listScales.Columns[nCol].Width = listScales.Width*m_nColWidths[n]/nTotWidth;
					nCol++;
				}
			}
		}

		/// <summary>
		/// Hooked only when sorting is enabled. Clicking the same column again flips the order in
		/// the comparer; the list is then re-sorted.
		/// </summary>
		private void listScales_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			listScaleItemSorter.Column = e.Column;
			listScales.Sort();
		}

        /// <summary>
        /// Re-sorts the rows with whatever sorter is currently set on the list.
        /// </summary>
        public void listScales_Sort()
		{
			listScales.Sort();
		}

        /// <summary>
        /// Clears the current selection, selects row nIndex and scrolls to it; nothing happens if
        /// nIndex is past the end of the list.
        /// </summary>
        public void SetSelectedIndex(int nIndex)
        {
            if (listScales.Items.Count > nIndex)
            {
                listScales.SelectedIndices.Clear();
                listScales.Items[nIndex].Selected = true;
                listScales.EnsureVisible(listScales.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Builds a new list of the ListViewItem rows themselves, not SlpScaleSts objects.
        /// </summary>
        public SlpArrayList GetScaleSts()
        {
            SlpArrayList scaleStsList = new SlpArrayList();
            for (int i = 0; i < listScales.Items.Count; i++)
            {
                scaleStsList.Add(listScales.Items[i]);
            }
            return scaleStsList;
        }
	}
}

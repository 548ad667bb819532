/*
 * Manages the Uni-7 preset records of one database and their assignment to Uni-7 scales. The first
 * tab is a SelectionListControl that gets its rows and actions through GetItemData, DoAdd, DoEdit
 * and DoDelete. The second tab holds a label and a combo box for each scale. The public table and
 * client fields must be set before the form loads, because the Load handler reads them to build
 * m_aScales, the sorted preset rows and the per-scale combos. m_aScales and m_aScaleKbdCtrls are
 * kept index-parallel. A combo change goes through AssignIndexToScale to the server. Adding or
 * editing opens EditUni7Preset with key-slot lists built from the key tables, and on OK the
 * changed tables are sent to the scales.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for AssignUni7Presets.
	/// </summary>
	public class AssignUni7Presets : FormEx
	{
		/// <summary>
		/// SlpClient object.
		/// </summary>
		///
		public SlpClient m_SlpClient;

		/// <summary>
		/// Preset Key Settings.
		/// </summary>
		///
		public SlpPresetKeySetup m_PresetKeySettings = null;

		// table definitions
		//
		public SlpDbTable m_table;
		/// <summary>
		/// Self-service preset table; each of its records shares its record number with a record in
		/// m_table, so add, load and delete handle both by the same nRecNo.
		/// </summary>
		public SlpDbTable m_tableSelf;
		/// <summary>
		/// Rows of m_table that InitKbdRows reads into m_aKbdRows; DoDelete removes rows from it
		/// directly.
		/// </summary>
		public DataTable m_dataTable;
		/// <summary>
		/// Rows of m_tableSelf; InitKbdRows reads them into m_aSelfKbdRows, which is passed to the
		/// editor.
		/// </summary>
		public DataTable m_dataTableSelf;
		public SlpDbTable m_tableKeyboardKeys;			// Keys
		public SlpDbTable m_tableUni7SelfKeys;			// SelfServiceKeys
		/// <summary>
		/// Set by DoAdd (true) or DoEdit (false) just before ShowForm, which hands it to the editor
		/// so it knows whether the record is new.
		/// </summary>
		private bool m_bIsAddNew;
		private const int LCD_PRESETKEYS_DEFAULT_PAGES = 2;
		private const int HARD_PRESETKEYS_DEFAULT_PAGES = 1;
		private const int SELF_PRESETKEYS_DEFAULT_PAGES = 3;

		/// <summary>
		/// Non-deleted rows of m_dataTable in DbRowComparer order. List index i is list item i, and
		/// combo item i + 1, so rebuild it before using either index.
		/// </summary>
		private ArrayList m_aKbdRows = new ArrayList();
        private ArrayList m_aSelfKbdRows = new ArrayList();
        /// <summary>
        /// One combo box per entry of m_aScales, at the same index, created once by InitScalePage
        /// and later only refilled.
        /// </summary>
        private ArrayList m_aScaleKbdCtrls = new ArrayList();
		/// <summary>
		/// Uni-7 scales shown on the scales tab, filled by RefreshScaleSetup and reordered when the
		/// scale header is clicked.
		/// </summary>
		public ArrayList m_aScales = new ArrayList();
		private TabEx tabControl1;
		private ButtonEx buttonOK;
		private TabPage tabPageKeyboards;
		private TabPage tabPageScales;
		private SelectionListControl selectionListKeyboards;
		private Panel panelScaleList;
		private LabelTitleEx labelScale;
		private LabelTitleEx labelKeyboard;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Current sort direction passed to ScaleNameComparer; each header click flips it.
		/// </summary>
		private bool bSortFlg;
		/// <summary>
		/// Becomes true on the first header click so that RefreshScaleSetup reapplies the chosen
		/// order after each reload.
		/// </summary>
		private bool m_bIsScaleSorted;

		/// <summary>
		/// Sets up the two list columns and routes the list's fetch, add, edit and delete requests
		/// to this form's methods; the database fields are still unset at this point.
		/// </summary>
		public AssignUni7Presets()
		{
			InitializeComponent();

			// Replaces the designer texts with localized strings before the columns are added.
			ResourceManage.ChangeControlText(Controls);

            // Column titles come from resources; the numbers are the widths given to
            // SelectionListCtrlColumn.
            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(50, ResourceManage.GetString("TitleName")));
            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(24, ResourceManage.GetString("TitleStatus")));

		    // The list calls these delegates rather than touching the tables itself, so every row
		    // it shows and every change it makes goes through GetItemData and the Do* methods
		    // below.
		    selectionListKeyboards.GetItemData = new SelectionListControl.GetItemDataDelegate( GetItemData );
            selectionListKeyboards.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
		    selectionListKeyboards.DoEdit = new SelectionListControl.DoEditDelegate( DoEdit );
		    selectionListKeyboards.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
		}

		/// <summary>
		/// Designer-built layout. labelScale and labelKeyboard are the first two children of
		/// panelScaleList, and labelScale_Click relies on that when it walks the panel's children.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignUni7Presets));
			this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPageKeyboards = new System.Windows.Forms.TabPage();
			this.selectionListKeyboards = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.tabPageScales = new System.Windows.Forms.TabPage();
			this.panelScaleList = new System.Windows.Forms.Panel();
			this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelKeyboard = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.tabControl1.SuspendLayout();
			this.tabPageKeyboards.SuspendLayout();
			this.tabPageScales.SuspendLayout();
			this.panelScaleList.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageKeyboards);
			this.tabControl1.Controls.Add(this.tabPageScales);
			this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 17);
			this.tabControl1.Location = new System.Drawing.Point(8, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(732, 685);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageKeyboards
			// 
			this.tabPageKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageKeyboards.Controls.Add(this.selectionListKeyboards);
			this.tabPageKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageKeyboards.Location = new System.Drawing.Point(4, 21);
			this.tabPageKeyboards.Name = "tabPageKeyboards";
			this.tabPageKeyboards.Size = new System.Drawing.Size(724, 660);
			this.tabPageKeyboards.TabIndex = 0;
			this.tabPageKeyboards.Text = "Presets";
			// 
			// selectionListKeyboards
			// 
			this.selectionListKeyboards.AllowChangeRecord = false;
			this.selectionListKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionListKeyboards.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.TBL_BARCODE_NOT_ASSIGNED;
			this.selectionListKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionListKeyboards.IsShowRecordCount = false;
			this.selectionListKeyboards.Location = new System.Drawing.Point(4, 6);
			this.selectionListKeyboards.Name = "selectionListKeyboards";
			this.selectionListKeyboards.Size = new System.Drawing.Size(720, 646);
			this.selectionListKeyboards.TabIndex = 0;
			// 
			// tabPageScales
			// 
			this.tabPageScales.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageScales.Controls.Add(this.panelScaleList);
			this.tabPageScales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageScales.Location = new System.Drawing.Point(4, 21);
			this.tabPageScales.Name = "tabPageScales";
			this.tabPageScales.Size = new System.Drawing.Size(724, 660);
			this.tabPageScales.TabIndex = 1;
			this.tabPageScales.Text = "Assign to Scales";
			// 
			// panelScaleList
			// 
			this.panelScaleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelScaleList.AutoScroll = true;
			this.panelScaleList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelScaleList.Controls.Add(this.labelScale);
			this.panelScaleList.Controls.Add(this.labelKeyboard);
			this.panelScaleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelScaleList.Location = new System.Drawing.Point(12, 12);
			this.panelScaleList.Name = "panelScaleList";
			this.panelScaleList.Size = new System.Drawing.Size(700, 637);
			this.panelScaleList.TabIndex = 0;
			// 
			// labelScale
			// 
			this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelScale.Location = new System.Drawing.Point(8, 5);
			this.labelScale.Name = "labelScale";
			this.labelScale.Size = new System.Drawing.Size(270, 22);
			this.labelScale.TabIndex = 0;
			this.labelScale.Text = "Scale";
			this.labelScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelScale.Click += new System.EventHandler(this.labelScale_Click);
			this.labelScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelScale_MouseDown);
			this.labelScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelScale_MouseUp);
			// 
			// labelKeyboard
			// 
			this.labelKeyboard.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelKeyboard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelKeyboard.Location = new System.Drawing.Point(280, 7);
			this.labelKeyboard.Name = "labelKeyboard";
			this.labelKeyboard.Size = new System.Drawing.Size(175, 22);
			this.labelKeyboard.TabIndex = 0;
			this.labelKeyboard.Text = "Presets";
			this.labelKeyboard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(671, 667);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "&Close";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Visible = false;
			// 
			// AssignUni7Presets
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(749, 692);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssignUni7Presets";
			this.ShowInTaskbar = false;
			this.Text = "Uni-7 Presets";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssignUni7Presets_FormClosing);
			this.Load += new System.EventHandler(this.AssignUni7Presets_Load);
			this.Shown += new System.EventHandler(this.AssignUni7Presets_Shown);
			this.tabControl1.ResumeLayout(false);
			this.tabPageKeyboards.ResumeLayout(false);
			this.tabPageScales.ResumeLayout(false);
			this.panelScaleList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region Dispose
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
		#endregion //Dispose

		#region Scales management
		/// <summary>
		/// Returns true when any scale in m_aScales has the given model. Because RefreshScaleSetup
		/// keeps only UNI_7 scales, this answers for the filtered list only.
		/// </summary>
		private bool SysTypeExist(SlpScaleModel nModel)
		{
			foreach (SlpScaleDef scaleDef in m_aScales)
			{
				if (scaleDef.m_nModel == nModel)
				{
					return true;
				}
			}

			return false;
		}
        #endregion // Scales management

        #region Presets edition
        /// <summary>
        /// Rebuilds both row lists from the current DataTables. GetItemData calls it on every item
        /// request, so list indexes always match the latest table contents.
        /// </summary>
        private void InitKbdRows()
        {
            m_aKbdRows.Clear();
            m_aSelfKbdRows.Clear();
            foreach (DataRow row in m_dataTable.Rows)
            {
                // Deleted rows are skipped because ADO.NET throws when a deleted row's values are
                // read, and the comparer and callers read them.
                if (row.RowState != DataRowState.Deleted)
                {
                    m_aKbdRows.Add(row);
                }
            }

            foreach (DataRow row in m_dataTableSelf.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    m_aSelfKbdRows.Add(row);
                }
            }

            // sorted in record number order
            m_aKbdRows.Sort(new DbRowComparer(m_table));
            m_aSelfKbdRows.Sort(new DbRowComparer(m_tableSelf));
        }

        /// <summary>
        /// Fills one scale's combo. Item 0 is the "no keyboard" entry, and item j is m_aKbdRows[j -
        /// 1]. The item whose column 0 equals the scale's m_nKeyboardId is selected; for example,
        /// if the scale's id matches the third sorted row, SelectedIndex becomes 3.
        /// </summary>
        private void RefreshComboBox(ComboBoxEx comboBox, SlpScaleDef scale)
        {
            // The handler is detached while items and the selection change, so refilling does not
            // look like a user choice and send an assignment to the server.
            comboBox.SelectedIndexChanged -= new System.EventHandler(comboScaleKbd_SelectedIndexChanged);
            comboBox.Items.Clear();
            comboBox.Items.Add(ResourceManage.GetString("TitleNoKbdAssigned"));
            // Starts on "no keyboard", so a scale whose id matches no row shows item 0.
            comboBox.SelectedIndex = 0;
            int i;
            int j = 1;
            for (i = 0; i < m_aKbdRows.Count; i++)
            {
                DataRow row = (DataRow) m_aKbdRows[i];
                comboBox.Items.Add(m_table.GetStringValue(row, 1));
                // If several rows had the same id, the last match would stay selected, since the
                // loop does not stop.
                if (scale.m_nKeyboardId == m_table.GetNumericValue(row, 0))
                {
                    comboBox.SelectedIndex = j;
                }
                j++;
            }

            // Reattached only after the selection is final.
            comboBox.SelectedIndexChanged += new System.EventHandler(comboScaleKbd_SelectedIndexChanged);
        }

        /// <summary>
        /// Builds the scale rows once. Each row holds a name label under labelScale and a combo
        /// under labelKeyboard, stacked by label height + 5. With the designer's 22-pixel label at
        /// y = 5, rows sit at 32, 59, 86 and so on. Labels and combos are added in pairs after the
        /// two header labels, an order labelScale_Click depends on.
        /// </summary>
        private void InitScalePage()
        {
            int nLabelHeigh = labelScale.Size.Height + 5;
            int y = labelScale.Location.Y + nLabelHeigh;
            for (int i = 0; i < m_aScales.Count; i++)
            {
                SlpScaleDef scaleDef = (SlpScaleDef)m_aScales[i];

                LabelTitleEx Label1 = new LabelTitleEx();
                Label1.Location = new Point(labelScale.Location.X, y);
                Label1.Size = labelScale.Size;
                Label1.Text = scaleDef.m_sName;
                panelScaleList.Controls.Add(Label1);

                ComboBoxEx comboKeyboard = new ComboBoxEx();
                comboKeyboard.Location = new Point(labelKeyboard.Location.X, y);
                // Combo width is 1.5 times the header width, floored; 175 gives 262.5, which
                // floors to 262.
                comboKeyboard.Size = new Size(int.Parse(Math.Floor(labelKeyboard.Size.Width * (decimal)1.5).ToString()), labelKeyboard.Size.Height);
                comboKeyboard.DropDownStyle = ComboBoxStyle.DropDownList;
                comboKeyboard.SelectedIndexChanged += new EventHandler(this.comboScaleKbd_SelectedIndexChanged);
                // The combo is disabled when the client reports that the preset table cannot be
                // updated, so no assignment can start from it.
                comboKeyboard.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.TBL_UNI7_PRESETS);

                // Filling before the control is added gives the combo its initial selection
                // without firing an assignment.
                RefreshComboBox(comboKeyboard, scaleDef);
                panelScaleList.Controls.Add(comboKeyboard);
                // Added at the same index as its scale in m_aScales;
                // comboScaleKbd_SelectedIndexChanged and RefreshScalePage find the scale by this
                // index.
                m_aScaleKbdCtrls.Add(comboKeyboard);
                y += nLabelHeigh;
            }
        }
        /// <summary>
        /// Refills every combo from the current m_aScales and m_aKbdRows after presets or
        /// assignments change. No controls are added or removed.
        /// </summary>
        private void RefreshScalePage()
        {


            for (int i = 0; i < m_aScales.Count; i++)
            {
                // Guards against m_aScales growing after a reload beyond the combos built at load;
                // extra scales get no combo.
                if (i < m_aScaleKbdCtrls.Count && m_aScaleKbdCtrls[i] is ComboBoxEx)
                {
                    ComboBoxEx comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
                    SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
                    RefreshComboBox(comboBox, scale);
                }
            }
        }
        #endregion // Presets edition

        #region EditPresets
        /// <summary>
        /// Modal editor for one preset. When row is null it builds a new preset with default keys
        /// under nRecNo; otherwise it loads row and its key records. If OK is returned, it sends
        /// the changed tables to the scales. It returns false only when key rows cannot be read or
        /// type selection is cancelled; exceptions are logged and return true.
        /// </summary>
        public bool ShowDialog(
            DataRow row,
            long nRecNo,
            int nIdx
            )
        {
            EditUni7Preset frmEditUni7Preset = new EditUni7Preset();

            // Every return inside the try, including the early false ones, still passes through
            // the finally block that closes and disposes the editor.
            try
            {
                // get the key records for a preset
                DataTable dataTableKeyboard;
                // Column 3 of each key row is used below as the slot index in the editor's list.
                if (m_tableKeyboardKeys.GetChildRows(nRecNo, out dataTableKeyboard) != SlpErrCode.ERR_NONE
                    || dataTableKeyboard == null)
                {
                    return (false);
                }

                DataTable dataTableUni7Self;
                if (m_tableUni7SelfKeys.GetChildRows(nRecNo, out dataTableUni7Self) != SlpErrCode.ERR_NONE
                    || dataTableUni7Self == null)
                {
                    return (false);
                }


                DataRow newRow;
                int j;
                SrPresetKbdType nLcdKeyboardType = SrPresetKbdType.TOUCH;
                // Detached working rows for the editor; DataTable.NewRow does not add them to the
                // table.
                DataRow dataRowPresets = m_dataTable.NewRow();
                DataRow dataRowSelfPresets = m_dataTableSelf.NewRow();

                // if the preset doesn't exist, then create it from scratch
                // using the defaults
                if (row == null)
                {
                    // Outside the Silk version the user chooses touch or self-service; in the Silk
                    // version the type stays TOUCH and no dialog is shown.
                    if (!theApp.m_bIsSilkVersion)
                    {
                        using (var frmSelUni7KeyboardType = new SelUni7KeyboardType())
                        {
                            if (frmSelUni7KeyboardType.ShowDialog() != DialogResult.OK)
                                return (false);

                            if (frmSelUni7KeyboardType.m_bIsSelfServe == true)
                            {
                                nLcdKeyboardType = SrPresetKbdType.SELF;
                            }
                            else
                            {
                                nLcdKeyboardType = SrPresetKbdType.TOUCH;
                            }
                        }
                    }

                    // A new preset gets 84 + 40 = 124 empty key slots, filled next by
                    // GetDefaultKeyDataRows.
                    for (j = 0; j < 84; j++) //2x84
                    {
                        frmEditUni7Preset.m_aPresetKeyRows.Add(null);
                    }
                    for (j = 0; j < 40; j++) //1x40
                    {
                        frmEditUni7Preset.m_aPresetKeyRows.Add(null);
                    }
                    // Self-service slots are created only for SELF; otherwise m_aSelfPresetKeyRows
                    // stays empty.
                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        for (j = 0; j < 108; j++) //3x108
                        {
                            frmEditUni7Preset.m_aSelfPresetKeyRows.Add(null);
                        }
                    }

                    m_table.SetDefaults(dataRowPresets, nRecNo);
                    // Column 2 of the preset row holds the keyboard type that is read back when
                    // the preset is loaded later.
                    m_table.SetValue(dataRowPresets, 2, (int)nLcdKeyboardType);

                    m_tableSelf.SetDefaults(dataRowSelfPresets, nRecNo);
                    // The self preset row gets column 2 set to 2 whatever type was chosen.
                    m_tableSelf.SetValue(dataRowSelfPresets, 2, 2);

                    // Keys come from the configured default Uni-7 keyboard when one exists,
                    // otherwise from the numeric overload.
                    DefaultKbd defalutKeyboard = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(SlpScaleModel.UNI_7);
                    if (defalutKeyboard != null)
                    {
                        ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, defalutKeyboard, (int)nRecNo, 1);
                    }else
						((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, (int)nRecNo, 0, 0, 1);

					// Both flags are set so that OK always sends a new preset to the scales even
					// if the user changes nothing.
					frmEditUni7Preset.m_bIsModifiedHardKey = true;
                    ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, (int)nRecNo, 0, 1, 0, (int)nLcdKeyboardType);
                    // This second fill passes the keyboard type, so the defaults it adds depend on
                    // TOUCH or SELF.
                    frmEditUni7Preset.m_bIsModified = true;

                    // Self-service default keys are generated, and marked for sending, only for
                    // SELF presets.
                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        ((Uni7SelfServicePresetKeyTable)m_tableUni7SelfKeys).GetDefaultKeyDataRows(dataTableUni7Self, frmEditUni7Preset.m_aSelfPresetKeyRows, (int)nRecNo, 0, 2, 2);
                        frmEditUni7Preset.m_bIsModifySelfKeyboard = true;
                    }
                    else
                    {
                        frmEditUni7Preset.m_bIsModifySelfKeyboard = false;
                    }
                }
                // if the preset exists, then load it
                else
                {
                    // An existing preset starts unmodified; only the editor or the default-key
                    // fallback below sets these flags.
                    frmEditUni7Preset.m_bIsModified = false;
                    frmEditUni7Preset.m_bIsModifiedHardKey = false;
                    frmEditUni7Preset.m_bIsModifySelfKeyboard = false;
                    // The editor works on dataRowPresets, a copy of row, while row itself is
                    // handed over as m_oldRow.
                    m_table.CopyRowValues(dataRowPresets, row);

                    // Get the KeyboardNo of the preset.
                    int nKeyboardNo = m_table.GetNumericValue(row, 0);
                    // The type saved in column 2 decides whether the self-service record and keys
                    // are loaded.
                    nLcdKeyboardType = (SrPresetKbdType)m_table.GetNumericValue(row, 2);
                    DataTable dataTableSelf = null;
                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        // Select must match at least one self row for this KeyboardNo; with no
                        // match, the [0] index throws and the catch block logs the exception and
                        // returns true.
                        m_tableSelf.Get(out dataTableSelf);
                        DataRow selfRow =
                            dataTableSelf.Select("KeyboardNo = " + nKeyboardNo.ToString())[0];
                        m_tableSelf.CopyRowValues(dataRowSelfPresets, selfRow);
                    }

                    int keyType;

                    // if there isn't one key defined, then by default, PageTitleKeys = 84
                    // otherwise, check the first row
                    // it should handle all keys with the same value
                    keyType = dataTableKeyboard.Rows.Count > 0 ? (int)dataTableKeyboard.Rows[0][3] : (int)SrPresetKeyType.PageTitle;
                    int nKeyCount;

                    // For example, if the key table has 10 rows and the first row's type is
                    // PageTitle, the list gets 10 + DefHardKeys + DefFuncKeys slots; otherwise it
                    // gets exactly 10.
                    if (keyType == (int)SrPresetKeyType.PageTitle)
                    {
                        nKeyCount = dataTableKeyboard.Rows.Count + (int)SrLcdPresetKeyNo.DefHardKeys + (int)SrLcdPresetKeyNo.DefFuncKeys;
                    }
                    else
                    {
                        nKeyCount = dataTableKeyboard.Rows.Count;
                    }

                    // The slots are created empty so that each key row below can be written at its
                    // own index, whatever order the table returns.
                    for (j = 0; j < nKeyCount; j++)
                    {
                        frmEditUni7Preset.m_aPresetKeyRows.Add(null);
                    }
                    // Self slots match the self key row count even for non-SELF presets; they are
                    // filled only for SELF.
                    for (j = 0; j < dataTableUni7Self.Rows.Count; j++)
                    {
                        frmEditUni7Preset.m_aSelfPresetKeyRows.Add(null);
                    }

                    // Each key is copied into a new detached row and placed by its column 3 value;
                    // rows whose index is negative or beyond nKeyCount are dropped.
                    foreach (DataRow pluRow in dataTableKeyboard.Rows)
                    {
                        newRow = dataTableKeyboard.NewRow();
                        m_tableKeyboardKeys.CopyRowValues(newRow, pluRow);
                        j = m_tableKeyboardKeys.GetNumericValue(newRow, 3);
                        if (0 <= j && j < nKeyCount)
                        {
                            frmEditUni7Preset.m_aPresetKeyRows[j] = newRow;
                        }
                    }

                    // if there isn't one key defined, then by default, 
                    // add the default keyboard
                    if (frmEditUni7Preset.m_aPresetKeyRows[0] == null)
                    {
                        // Slot 0 still empty means no stored key landed at index 0, so the default
                        // keyboard is loaded and the hard-key flag makes OK send it.
                        DefaultKbd defalutKeyboard = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(SlpScaleModel.UNI_7);
                        if (defalutKeyboard != null)
                        {
                            ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, defalutKeyboard, (int)nRecNo, 1);
                        }else
					        ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, (int)nRecNo, 0, 0, 1);

					    frmEditUni7Preset.m_bIsModifiedHardKey = true;
                    }

                    // The bound here is the self key row count, so a self key whose index is not
                    // less than that count is left out.
                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        foreach (DataRow selfRows in dataTableUni7Self.Rows)
                        {
                            newRow = dataTableUni7Self.NewRow();
                            m_tableUni7SelfKeys.CopyRowValues(newRow, selfRows);
                            j = m_tableUni7SelfKeys.GetNumericValue(newRow, 3);
                            if (0 <= j && j < dataTableUni7Self.Rows.Count)
                            {
                                frmEditUni7Preset.m_aSelfPresetKeyRows[j] = newRow;
                            }
                        }
                    }
                }

                frmEditUni7Preset.m_SlpClient = m_SlpClient;
                frmEditUni7Preset.m_dataRowPresets = dataRowPresets;
                frmEditUni7Preset.m_dataRowSelfPresets = dataRowSelfPresets;

                frmEditUni7Preset.m_tableUni7Presets = m_table;
                frmEditUni7Preset.m_tableUni7SelfPresets = m_tableSelf;
                frmEditUni7Preset.m_tableUni7PresetKeys = m_tableKeyboardKeys;
                frmEditUni7Preset.m_tableUni7SelfPresetKeys = m_tableUni7SelfKeys;
                frmEditUni7Preset.m_dataTableUni7Presets = m_dataTable;
                frmEditUni7Preset.m_dataTableUni7SelfPresets = m_dataTableSelf;
                frmEditUni7Preset.m_dataTableUni7PresetKeys = dataTableKeyboard;
                frmEditUni7Preset.m_dataTableUni7SelfPresetKeys = dataTableUni7Self;

                frmEditUni7Preset.m_aKbdRows = m_aKbdRows;
                frmEditUni7Preset.m_aSelfKbdRows = m_aSelfKbdRows;
                frmEditUni7Preset.m_PresetKeySettings = this.m_PresetKeySettings;
                frmEditUni7Preset.m_oldRow = row;
                frmEditUni7Preset.m_oldRowSelf = dataRowSelfPresets;
                frmEditUni7Preset.m_nRecNo = nRecNo;
                frmEditUni7Preset.m_nIdx = nIdx;
                frmEditUni7Preset.m_bIsAddNew = m_bIsAddNew;
                frmEditUni7Preset.m_nTableId = SlpDataTableId.TBL_UNI7_PRESETS;
                frmEditUni7Preset.m_nLcdKeyboardType = nLcdKeyboardType;

                // The tables are sent only after OK, and only those whose flags show a change; the
                // scale page is refreshed either way because the editor may have changed preset
                // names.
                if (frmEditUni7Preset.ShowDialog() == DialogResult.OK)
                {
                    if (frmEditUni7Preset.m_bIsModified || frmEditUni7Preset.m_bIsModifiedHardKey)
                    {
                        m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx,
                                                nRecNo);
                    }

                    if (frmEditUni7Preset.m_bIsModifySelfKeyboard)
                    {
                        m_SlpClient.SendToScale(SlpDataTableId.TBL_UNI7_SELF_PRESETS,
                                                nRecNo);
                    }
                    RefreshScalePage();
                }
                else
                {
                    RefreshScalePage();
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                // The exception is logged and the caller still gets true, the same result as a
                // normal finish.
                return true;
            }
            finally
            {
                // Runs on every exit path, so each call gets a fresh editor and releases it.
                frmEditUni7Preset.Close();
                frmEditUni7Preset.Dispose();
            }
            return true;
        }
        #endregion // EditPresets
        #region EventHandlers
        /// <summary>
        /// Attached by ShowForm to each editor it opens; ShowForm detects the close itself by
        /// polling IsFormClosed.
        /// </summary>
        private void EditUni7Preset_FormClosed(object sender, EventArgs e)
        {
            var frm = (EditUni7Preset)sender;

        }

        /// <summary>
        /// Same preparation as ShowDialog, but the editor opens as an MDI child through the
        /// parent's ShowNextForm, and this method pumps messages until it closes. Returns true
        /// after an OK edit, false after a cancel, and true after a logged exception.
        /// </summary>
        public bool ShowForm(
            DataRow row,
            long nRecNo,
            int nIdx
            )
        {
            // Unlike ShowDialog, there is no finally here, so this method neither closes nor
            // disposes the editor.
            EditUni7Preset frmEditUni7Preset = new EditUni7Preset();

            try
            {
                // get the key records for a preset
                DataTable dataTableKeyboard;
                // Same key-row reads, default building and loading as ShowDialog; the two must be
                // changed together to keep add and edit in step.
                if (m_tableKeyboardKeys.GetChildRows(nRecNo, out dataTableKeyboard) != SlpErrCode.ERR_NONE
                    || dataTableKeyboard == null)
                {
                    return (false);
                }

                DataTable dataTableUni7Self;
                if (m_tableUni7SelfKeys.GetChildRows(nRecNo, out dataTableUni7Self) != SlpErrCode.ERR_NONE
                    || dataTableUni7Self == null)
                {
                    return (false);
                }


                DataRow newRow;
                int j;
                SrPresetKbdType nLcdKeyboardType = SrPresetKbdType.TOUCH;
                DataRow dataRowPresets = m_dataTable.NewRow();
                DataRow dataRowSelfPresets = m_dataTableSelf.NewRow();

                // if the preset doesn't exist, then create it from scratch
                // using the defaults
                if (row == null)
                {
                    if (!theApp.m_bIsSilkVersion)
                    {
                        using(var frmSelUni7KeyboardType = new SelUni7KeyboardType())
                        {
                            if (frmSelUni7KeyboardType.ShowDialog() != DialogResult.OK)
                                return (false);

                            if (frmSelUni7KeyboardType.m_bIsSelfServe == true)
                            {
                                nLcdKeyboardType = SrPresetKbdType.SELF;
                            }
                            else
                            {
                                nLcdKeyboardType = SrPresetKbdType.TOUCH;
                            }
                        }
                    }

                    for (j = 0; j < 84; j++) //2x84
                    {
                        frmEditUni7Preset.m_aPresetKeyRows.Add(null);
                    }
                    for (j = 0; j < 40; j++) //1x40
                    {
                        frmEditUni7Preset.m_aPresetKeyRows.Add(null);
                    }
                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        for (j = 0; j < 108; j++) //3x108
                        {
                            frmEditUni7Preset.m_aSelfPresetKeyRows.Add(null);
                        }
                    }

                    m_table.SetDefaults(dataRowPresets, nRecNo);
                    m_table.SetValue(dataRowPresets, 2, (int)nLcdKeyboardType);

                    m_tableSelf.SetDefaults(dataRowSelfPresets, nRecNo);
                    m_tableSelf.SetValue(dataRowSelfPresets, 2, 2);

                    DefaultKbd defalutKeyboard = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(SlpScaleModel.UNI_7);
                    if (defalutKeyboard != null)
                    {
                        ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, defalutKeyboard, (int)nRecNo, 1);
                    }else
						((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, (int)nRecNo, 0, 0, 1);

					frmEditUni7Preset.m_bIsModifiedHardKey = true;
                    ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, (int)nRecNo, 0, 1, 0, (int)nLcdKeyboardType);
					frmEditUni7Preset.m_bIsModified = true;

                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        ((Uni7SelfServicePresetKeyTable)m_tableUni7SelfKeys).GetDefaultKeyDataRows(dataTableUni7Self, frmEditUni7Preset.m_aSelfPresetKeyRows, (int)nRecNo, 0, 2, 2);
                        frmEditUni7Preset.m_bIsModifySelfKeyboard = true;
                    }
                    else
                    {
                        frmEditUni7Preset.m_bIsModifySelfKeyboard = false;
                    }
                }
                // if the preset exists, then load it
                else
                {
                    frmEditUni7Preset.m_bIsModified = false;
                    frmEditUni7Preset.m_bIsModifiedHardKey = false;
                    frmEditUni7Preset.m_bIsModifySelfKeyboard = false;
                    m_table.CopyRowValues(dataRowPresets, row);

                    // Get the KeyboardNo of the preset.
                    int nKeyboardNo = m_table.GetNumericValue(row, 0);
                    nLcdKeyboardType = (SrPresetKbdType)m_table.GetNumericValue(row, 2);
                    DataTable dataTableSelf = null;
                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        m_tableSelf.Get(out dataTableSelf);
                        DataRow selfRow =
                            dataTableSelf.Select("KeyboardNo = " + nKeyboardNo.ToString())[0];
                        m_tableSelf.CopyRowValues(dataRowSelfPresets, selfRow);
                    }

                    int keyType;

                    // if there isn't one key defined, then by default, PageTitleKeys = 84
                    // otherwise, check the first row
                    // it should handle all keys with the same value
                    keyType = dataTableKeyboard.Rows.Count > 0 ? (int)dataTableKeyboard.Rows[0][3] : (int)SrPresetKeyType.PageTitle;
                    int nKeyCount;

                    if (keyType == (int)SrPresetKeyType.PageTitle)
                    {
                        nKeyCount = dataTableKeyboard.Rows.Count + (int)SrLcdPresetKeyNo.DefHardKeys + (int)SrLcdPresetKeyNo.DefFuncKeys;
                    }
                    else
                    {
                        nKeyCount = dataTableKeyboard.Rows.Count;
                    }

                    for (j = 0; j < nKeyCount; j++)
                    {
                        frmEditUni7Preset.m_aPresetKeyRows.Add(null);
                    }
                    for (j = 0; j < dataTableUni7Self.Rows.Count; j++)
                    {
                        frmEditUni7Preset.m_aSelfPresetKeyRows.Add(null);
                    }

                    foreach (DataRow pluRow in dataTableKeyboard.Rows)
                    {
                        newRow = dataTableKeyboard.NewRow();
                        m_tableKeyboardKeys.CopyRowValues(newRow, pluRow);
                        j = m_tableKeyboardKeys.GetNumericValue(newRow, 3);
                        if (0 <= j && j < nKeyCount)
                        {
                            frmEditUni7Preset.m_aPresetKeyRows[j] = newRow;
                        }
                    }

                    // if there isn't one key defined, then by default, 
                    // add the default keyboard
                    if (frmEditUni7Preset.m_aPresetKeyRows[0] == null)
                    {
                        DefaultKbd defalutKeyboard = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(SlpScaleModel.UNI_7);
                        if (defalutKeyboard != null)
                        {
                            ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, defalutKeyboard, (int)nRecNo, 1);
                        }else
					        ((Uni7PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(dataTableKeyboard, frmEditUni7Preset.m_aPresetKeyRows, (int)nRecNo, 0, 0, 1);

					    frmEditUni7Preset.m_bIsModifiedHardKey = true;
                    }

                    if (nLcdKeyboardType == SrPresetKbdType.SELF)
                    {
                        foreach (DataRow selfRows in dataTableUni7Self.Rows)
                        {
                            newRow = dataTableUni7Self.NewRow();
                            m_tableUni7SelfKeys.CopyRowValues(newRow, selfRows);
                            j = m_tableUni7SelfKeys.GetNumericValue(newRow, 3);
                            if (0 <= j && j < dataTableUni7Self.Rows.Count)
                            {
                                frmEditUni7Preset.m_aSelfPresetKeyRows[j] = newRow;
                            }
                        }
                    }
                }

                frmEditUni7Preset.m_SlpClient = m_SlpClient;
                frmEditUni7Preset.m_dataRowPresets = dataRowPresets;
                frmEditUni7Preset.m_dataRowSelfPresets = dataRowSelfPresets;

                frmEditUni7Preset.m_tableUni7Presets = m_table;
                frmEditUni7Preset.m_tableUni7SelfPresets = m_tableSelf;
                frmEditUni7Preset.m_tableUni7PresetKeys = m_tableKeyboardKeys;
                frmEditUni7Preset.m_tableUni7SelfPresetKeys = m_tableUni7SelfKeys;
                frmEditUni7Preset.m_dataTableUni7Presets = m_dataTable;
                frmEditUni7Preset.m_dataTableUni7SelfPresets = m_dataTableSelf;
                frmEditUni7Preset.m_dataTableUni7PresetKeys = dataTableKeyboard;
                frmEditUni7Preset.m_dataTableUni7SelfPresetKeys = dataTableUni7Self;

                frmEditUni7Preset.m_aKbdRows = m_aKbdRows;
                frmEditUni7Preset.m_aSelfKbdRows = m_aSelfKbdRows;
                frmEditUni7Preset.m_PresetKeySettings = this.m_PresetKeySettings;
                frmEditUni7Preset.m_oldRow = row;
                frmEditUni7Preset.m_oldRowSelf = dataRowSelfPresets;
                frmEditUni7Preset.m_nRecNo = nRecNo;
                frmEditUni7Preset.m_nIdx = nIdx;
                frmEditUni7Preset.m_bIsAddNew = m_bIsAddNew;
                frmEditUni7Preset.m_nTableId = SlpDataTableId.TBL_UNI7_PRESETS;
                frmEditUni7Preset.m_nLcdKeyboardType = nLcdKeyboardType;
                // Cleared before showing; the editor sets it when the parent form must be returned
                // to after OK.
                frmEditUni7Preset.bIsCancel = false;

                // The editor joins this form's MDI parent so the parent's ShowNextForm can host
                // it.
                frmEditUni7Preset.MdiParent = this.MdiParent;
                frmEditUni7Preset.FormClosed += EditUni7Preset_FormClosed;
                // A null MdiParent casts to null and ends in an error message and false. A parent
                // that does not implement IParentForm throws instead, and the catch block returns
                // true.
                var parentForm = (IParentForm)this.MdiParent;
                if (parentForm == null)
                {
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_FAILED);
                    return false;
                }

                // ShowNextForm returns without waiting for the editor to close, hence the loop
                // below.
                parentForm.ShowNextForm(frmEditUni7Preset);

                // Keeps the UI responsive while blocking this call until the editor reports it
                // closed; each pass sleeps 2 ms and then handles pending window messages.
                while (!frmEditUni7Preset.IsFormClosed)
                {
                    System.Threading.Thread.Sleep(2);
                    Application.DoEvents();
                }

                // DialogResult keeps the value the editor set before closing.
                if (frmEditUni7Preset.DialogResult == DialogResult.OK)
                {
                    // bIsModifiedforSaveButton also counts as a change here, though ShowDialog
                    // does not check it.
                    if (frmEditUni7Preset.m_bIsModified || frmEditUni7Preset.m_bIsModifiedHardKey
                      || frmEditUni7Preset.bIsModifiedforSaveButton == true)
                    {
                        // Deleted in order to add correctly modfied preset on the scale.
                        if (SlpUtils.GetSetting(SlpSettingId.AUTOMATIC_DOWNLOAD_RECORDS))
                        {
                            // With automatic download on, the old preset is removed from the
                            // scales before the new version is sent.
                            m_SlpClient.DeleteOnScale(SlpDataTableId.TBL_UNI7_PRESETS,
                                                      nRecNo);
                        }
                        m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx,
                                                nRecNo);
                    }

                    if (frmEditUni7Preset.m_bIsModifySelfKeyboard)
                    {
                        // Deleted in order to add correctly self keyboard.
                        if (SlpUtils.GetSetting(SlpSettingId.AUTOMATIC_DOWNLOAD_RECORDS))
                        {
                            // The same delete-then-send order is used for the self-service record.
                            m_SlpClient.DeleteOnScale(SlpDataTableId.TBL_UNI7_SELF_PRESETS,
                                                      nRecNo);
                        }
                        m_SlpClient.SendToScale(SlpDataTableId.TBL_UNI7_SELF_PRESETS,
                                                nRecNo);
                    }
                    RefreshScalePage();
                    // ReturnForm is called between two scale page refreshes when the editor asks
                    // for it.
                    if (frmEditUni7Preset.bIsCancel)
                        parentForm.ReturnForm();
                    RefreshScalePage();
                    return true;
                }
                RefreshScalePage();
				// Any result other than OK returns false after the refresh.
				return false;

            }
            catch (Exception ex)
            {
                // The exception is logged, and control falls through to return true.
                SlpClient.m_EventLog.LogException(ex);
            }

            return true;

        }

        /// <summary>
        /// Reloads m_aScales from the client's scale setup, keeping scales that are assigned to
        /// this database, are UNI_7 and have m_bUNI_3 false. Scale objects are replaced, so earlier
        /// references to SlpScaleDef objects no longer belong to the list.
        /// </summary>
        private void RefreshScaleSetup()
        {
            object typelessSetup;
            // The false argument and the untyped out value come from GetSetupObject; the value is
            // cast to SlpScaleSettings below.
            m_SlpClient.GetSetupObject(SlpSetupType.SCALE,
                                       false,
                                       out typelessSetup);
            m_aScales.Clear();

            foreach (SlpScaleDef scaleDef in
                ((SlpScaleSettings)typelessSetup).m_aScaleDefs)
            {
                if (m_SlpClient.IsScaleAssignedToDb(scaleDef.m_nId) &&
                    scaleDef.m_nModel == SlpScaleModel.UNI_7 &&
                    scaleDef.m_bUNI_3 == false)
                {
                    m_aScales.Add(scaleDef);
                }
            }

            // A reload keeps the order the user chose by clicking the scale header.
            if (m_bIsScaleSorted)
            {
                m_aScales.Sort(new ScaleNameComparer(bSortFlg));
            }
        }

        /// <summary>
        /// Sends one scale-to-preset assignment to the server; nIndexId 0 clears the assignment. On
        /// success it updates the local id, reloads the scales and refreshes the list so the status
        /// column changes. It returns false after showing a message on any error.
        /// </summary>
        private bool AssignIndexToScale(SlpScaleDef scaleDef,
                                        int nIndexId,
                                        long nRecNo)
        {
            int nCount;
            // nCount is received but not read here.
            SlpErrCode nStatus = m_SlpClient.AssignUni7PresetToScale(scaleDef.m_nId,
                                                                     nIndexId,
                                                                     nRecNo,
                                                                     out nCount);
            switch (nStatus)
            {
                // The lock-full status gets its own message and leaves the local state unchanged.
                case SlpErrCode.ERR_LOCK_FULL:
                    MessageBox.Show(ResourceManage.GetString("MsgKbdScalesLocked"), theApp.sSoftName);
                    return (false);

                case SlpErrCode.ERR_NONE:
                    // Set before the reload; RefreshScaleSetup then replaces m_aScales from the
                    // server's setup.
                    scaleDef.m_nKeyboardId = nIndexId;
                    // The list must be refreshed after the reload, because GetItemData reads
                    // m_aScales to decide between in use and not assigned.
                    RefreshScaleSetup();
                    selectionListKeyboards.RefreshItems();
                    break;

                // Any other status is logged and shown with the client's message for it.
                default:
                    SlpClient.m_EventLog.LogError(nStatus);
                    MessageBox.Show(ResourceManage.GetString("MsgServerError") + m_SlpClient.GetErrorMessage(nStatus), theApp.sSoftName);
                    return (false);
            }

            return (true);
        }

        /// <summary>
        /// Fills list item nIdx with the preset name from column 1 and a status. The status is in
        /// use when any scale in m_aScales has this preset's column 0 id, otherwise not assigned.
        /// It returns false at or past the end, which ends the list's fetch.
        /// </summary>
        public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            // Rebuilt on every call so the index matches the table after adds and deletes made
            // elsewhere.
            InitKbdRows();
            if (nIdx >= m_aKbdRows.Count)
            {
                return false;
            }

            DataRow row = (DataRow)m_aKbdRows[nIdx];
            aStrings[0] = m_table.GetStringValue(row, 1);
            int nIndexId = m_table.GetNumericValue(row, 0);
            aStrings[1] = ResourceManage.GetString("TitleKbdNotAssigned");

            foreach (SlpScaleDef scaleDef in m_aScales)
            {
                if (scaleDef.m_nKeyboardId == nIndexId)
                {
                    aStrings[1] = ResourceManage.GetString("TitleInUse");
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the lowest free record number by walking the sorted rows until a number is
        /// skipped. For example, records 1, 2 and 4 give nNextRecNo 3 and nIdx 2; records 1, 2 and
        /// 3 give 4 and 3. It stops with a table-full message if that number passes MaxRecNo.
        /// </summary>
        public bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            long nNextRecNo = 1;

            nIdx = 0;
            // This walk depends on m_aKbdRows being sorted by record number and free of
            // duplicates.
            foreach (DataRow row in m_aKbdRows)
            {
                if (m_table.GetRecordNo(row) != nNextRecNo)
                {
                    break;
                }
                nNextRecNo++;
                nIdx++;
            }

            if (nNextRecNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TABLE_FULL);
                return false;
            }

            bIsNew = true;
            m_bIsAddNew = true;
            // The new preset is opened through ShowForm with a null row, so defaults are
            // generated.
            return ShowForm(null, nNextRecNo, nIdx);
        }

        /// <summary>
        /// Opens the preset at list index nIdx for editing under its own record number; indexes
        /// outside m_aKbdRows return false.
        /// </summary>
        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx < 0 || nIdx >= m_aKbdRows.Count)
            {
                return false;
            }

            DataRow row = (DataRow)m_aKbdRows[nIdx];
            long nRecNo = m_table.GetRecordNo(row);
            bIsNew = false;
            m_bIsAddNew = false;
            return ShowForm(row, nRecNo, nIdx);
        }

        /// <summary>
        /// Deletes a preset after confirmation. It first unassigns it from every scale that uses
        /// it; if any unassign fails, it returns false and the record stays, while scales
        /// unassigned so far stay unassigned. It then removes the preset, its self-service record
        /// and both key sets, and clears it from the scales when automatic download is on.
        /// </summary>
        public bool DoDelete(int nIdx)
        {
            // Only the upper bound is checked here.
            if (nIdx >= m_aKbdRows.Count)
            {
                return false;
            }


            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelKeyboard"), theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }

            DataRow row = (DataRow)m_aKbdRows[nIdx];
            int nIndexId = m_table.GetNumericValue(row, 0);

            int j;
            SlpScaleDef scaleDef;
            ArrayList aScaleIds = new ArrayList();
            // Becomes true once any scale has been unassigned, so the combos are refreshed.
            bool bIsModifyPreset = false;

            for (j = 0; j < m_aScales.Count; j++)
            {
                scaleDef = (SlpScaleDef)m_aScales[j];
                if (scaleDef.m_nKeyboardId == nIndexId)
                {
                    // Sends 0 (no preset) for this scale; the preset id is passed as the record
                    // number argument.
                    if (AssignIndexToScale(scaleDef, 0, nIndexId))
                    {
                        bIsModifyPreset = true;
                    }
                    else
                    {
                        return false;
                    }

                    // Collected ids name the scales from which the preset is deleted later.
                    aScaleIds.Add(scaleDef.m_nId);
                }
            }

            if (bIsModifyPreset)
            {
                RefreshScalePage();
            }

            // The record number is read before the row leaves the DataTable and the list.
            long nRecNo = m_table.GetRecordNo(row);
            m_dataTable.Rows.Remove(row);
            m_aKbdRows.RemoveAt(nIdx);

            // Logged as a one-record range, nRecNo to nRecNo, as in the Delete calls below.
            m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
            m_table.Delete(nRecNo, nRecNo);
            m_tableSelf.Delete(nRecNo, nRecNo);

            // Delete preset key table for weighing
            m_tableKeyboardKeys.DeleteChildRows(nRecNo);
            // Both key tables are cleared by the same record number so that no keys are left
            // behind for a reused number.
            m_tableUni7SelfKeys.DeleteChildRows(nRecNo);

            // Only scales that had this preset assigned are told to delete it, and only when
            // automatic download is on.
            if (SlpUtils.GetSetting(SlpSettingId.AUTOMATIC_DOWNLOAD_RECORDS) &&
                aScaleIds.Count > 0)
            {
                int nNumFailed;
                m_SlpClient.DeleteOnScale(aScaleIds,
                                          SlpDataTableId.TBL_UNI7_PRESETS,
                                          nIndexId,
                                          nIndexId,
                                          out nNumFailed);
            }

            RefreshScalePage();
            return true;
        }

        /// <summary>
        /// The order matters: scales and preset rows must exist before InitScalePage builds the
        /// per-scale combos, and RefreshItems reads both through GetItemData.
        /// </summary>
        private void AssignUni7Presets_Load(object sender, System.EventArgs e)
        {
            RefreshScaleSetup();
            InitKbdRows();
            InitScalePage();
            selectionListKeyboards.RefreshItems();
            selectionListKeyboards.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionListKeyboards.m_SlpClient = m_SlpClient;
            selectionListKeyboards.RefeshBtEnable();
            // The database name is appended to the designer title.
            Text = Text + " - " + m_SlpClient.GetDBName;
        }

        /// <summary>
        /// Finds the scale of the changed combo by its index in m_aScaleKbdCtrls and maps the new
        /// selection to a preset id. Item 0 gives 0 (none) and item k gives m_aKbdRows[k - 1]'s
        /// column 0. The id is then sent through AssignIndexToScale.
        /// </summary>
        private void comboScaleKbd_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int i;
            ComboBoxEx comboBoxKbd = null;
            SlpScaleDef scaleDef = null;
            // Reference comparison with sender; a combo with no matching scale index is ignored.
            for (i = 0; i < m_aScaleKbdCtrls.Count; i++)
            {
                if (m_aScaleKbdCtrls[i] == sender && i < m_aScales.Count)
                {
                    comboBoxKbd = (ComboBoxEx)m_aScaleKbdCtrls[i];
                    scaleDef = (SlpScaleDef)m_aScales[i];
                    break;
                }
            }
            if (comboBoxKbd == null)
            {
                return;
            }

            int itemIndex = comboBoxKbd.SelectedIndex;

            int nIndexId = -1;

            // For example, choosing item 2 takes the id of the second sorted row; a selection of
            // -1 matches no row and leaves nIndexId at -1.
            if (itemIndex == 0)
            {
                nIndexId = 0; //No keyboard table
            }
            else
            {
                int j = 1;
                for (i = 0; i < m_aKbdRows.Count; i++)
                {
                    DataRow row = (DataRow)m_aKbdRows[i];
                    if (j == itemIndex)
                    {
                        nIndexId = m_table.GetNumericValue(row, 0);
                        break;
                    }
                    j++;
                }
            }

            // Nothing is sent for -1. On failure the combos are refilled, so the one just changed
            // returns to the stored assignment.
            if (nIndexId >= 0)
            {
                if (!AssignIndexToScale(scaleDef, nIndexId, nIndexId))
                {
                    RefreshScalePage();
                    return;
                }
            }
        }

        /// <summary>
        /// m_bIsClosing makes this cleanup run once even if FormClosing fires again.
        /// </summary>
        private void AssignUni7Presets_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bIsClosing)
            {
                return;
            }
            m_bIsClosing = true;
            // Clears the client's PluSummary when the form closes.
            m_SlpClient.PluSummary = null;
        }

        /// <summary>
        /// Puts keyboard focus on the preset list when the form first appears.
        /// </summary>
        private void AssignUni7Presets_Shown(object sender, EventArgs e)
        {
            selectionListKeyboards.Focus();
        }

        /// <summary>
        /// Toggles the sort of scales by name and moves each scale's name label to its new row. The
        /// combos keep their positions and are refilled, so combo i now shows the scale at
        /// m_aScales[i].
        /// </summary>
        private void labelScale_Click(object sender, EventArgs e)
        {
           
            int nLabelHeigh = labelScale.Size.Height + 5;
            int y = labelScale.Location.Y + nLabelHeigh;

            // The first click sorts with the flag turned true, and later clicks alternate.
            bSortFlg = !bSortFlg;
            m_bIsScaleSorted = true;

            IComparer myComparer = new ScaleNameComparer(bSortFlg);
            
            // m_aScales is sorted in place, so its index order now defines the row order.
            m_aScales.Sort(myComparer);

           
            for (int i = 0; i < m_aScales.Count; i++)
            { 
                // Starts at child 2 and steps by 2 to visit only the name labels, skipping the two
                // header labels and every combo that InitScalePage added after a label.
                for (int j = 2; j < panelScaleList.Controls.Count; j += 2)
                {

                    string strScaleName = ((SlpScaleDef)m_aScales[i]).m_sName;
                    string strLabelName = panelScaleList.Controls[j].Text;
         
                    if (strLabelName == strScaleName)
                    {
                        // A label goes to the next row each time its text equals the scale name
                        // taken in sorted order, so rows fill from the top in the new order.
                        panelScaleList.Controls[j].Location = new System.Drawing.Point(panelScaleList.Controls[j].Location.X, y);
                        y += nLabelHeigh;
                    }
                }
            }
            // Refills the fixed combos in sorted scale order so that each sits beside its label.
            RefreshScalePage();

        }

        /// <summary>
        /// Shades the header while pressed to show it can be clicked to sort.
        /// </summary>
        private void labelScale_MouseDown(object sender, MouseEventArgs e)
        {
            labelScale.BackColor = SystemColors.GradientInactiveCaption;
        }

        /// <summary>
        /// Restores the header's designer background when the button is released.
        /// </summary>
        private void labelScale_MouseUp(object sender, MouseEventArgs e)
        {
            labelScale.BackColor = Color.WhiteSmoke;
        }
        #endregion EventHandlers
    }
}

/*
 * Shows the Uni-3 preset keyboards of the open database in a list and lets the user add, edit and
 * delete them, and assign one to each Uni-3 scale. On load, the scale settings are filtered to
 * UT_V4500 scales that are marked UNI_3 and assigned to this database. Sorted snapshots of the
 * live preset rows are taken, and one label and combo pair is built per scale on the Bench or
 * Hanging panel. ShowForm copies a preset, its self-service row and its key rows into temporary
 * rows, runs EditUni3Preset, then sends changed tables to the scales. Combo changes are turned
 * back into keyboard ids and assigned through the server.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using System.Threading;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// UNI-3 Freestyle Presetsを使用する秤一覧
	/// </summary>
	public class AssignUni3Presets : Teltavik.Slp.SlpClientTools.PresetExtendForm
	{
		/// <summary>
		/// Filled on load from m_aScales by keyboard type. Only the header-click handlers sort
		/// these lists and use them to reposition rows.
		/// </summary>
		private ArrayList aScalesBench = new ArrayList();
		private ArrayList aScalesHanging = new ArrayList();
		/// <summary>
		/// Sort direction shared by both panels, so a header click on one panel also flips the
		/// direction the other panel will use next.
		/// </summary>
		private bool bSortFlg;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Must be set, along with the tables and data tables below, before the form loads, because
		/// the Load handler reads all of them at once.
		/// </summary>
		public	SlpClient m_SlpClient;	// SLPオブジェクト	
		public SlpPresetKeySetup m_PresetKeySettings;
		
		/// <summary>
		/// Preset records, as read here: column 0 is the keyboard id, 1 the name, and 2 the
		/// keyboard type, where 1 means bench.
		/// </summary>
		public	SlpDbTable m_table;	// テーブルオブジェクト
        public SlpDbTable m_tableSelf; 
		public	System.Data.DataTable m_dataTable; // 各端末のDataTableオブジェクト（シリアル通信用）
        public System.Data.DataTable m_dataTableSelf;
        public	SlpDbTable m_tableKeyboardKeys;	// キーテーブルオブジェクト
        public SlpDbTable m_tableUni3SelfKeys;
		
		/// <summary>
		/// Set by DoAdd or DoEdit just before ShowForm and passed on to the editor.
		/// </summary>
		private bool	m_bIsAddNew;

		private const int LCD_PRESETKEYS_DEFAULT_PAGES = 2;
		private const int HARD_PRESETKEYS_DEFAULT_PAGES = 1;
        private const int SELF_PRESETKEYS_DEFAULT_PAGES = 3;
		
		
		private TabEx tabControl1;
		private System.Windows.Forms.TabPage tabPageKeyboards;
		private SelectionListControl selectionListKeyboards;
		private System.Windows.Forms.TabPage tabPageScales;
		private System.Windows.Forms.TabPage tabPageBench;
		private System.Windows.Forms.TabPage tabPageHanging;
		private System.Windows.Forms.Panel panelBenchScaleList;
		private System.Windows.Forms.Panel panelHangingScaleList;
		private LabelTitleEx labelScale;
		private LabelTitleEx labelKeyboard;
		private TabEx tabControl2;
		/// <summary>
		/// Holds only non-deleted rows, sorted. An index into this list is the item index the
		/// selection list hands to GetItemData, DoEdit and DoDelete.
		/// </summary>
		private ArrayList m_aKbdRows			= new ArrayList();	// Array of keyboard temporary DataRows
        private ArrayList m_aSelfKbdRows = new ArrayList();
		/// <summary>
		/// Parallel to m_aScales: the combo at index i belongs to the scale at index i, because
		/// InitScalePage adds them in that order.
		/// </summary>
		private ArrayList m_aScaleKbdCtrls		= new ArrayList();	// ArrayList of scale keyboard combo controls
		public ArrayList m_aScales				= new ArrayList();	// Array of scale definitions
        public ArrayList m_aKbdKeyRows = new ArrayList();
        private LabelTitleEx label1;
        private LabelTitleEx label2;
	/// <summary>
	/// Returns true when any filtered scale has the given model. RefreshScaleSetup keeps only
	/// UT_V4500 scales, so only that model can match while m_aScales comes from there.
	/// </summary>
	private bool SysTypeExist(SlpScaleModel nModel)
        {
            foreach (SlpScaleDef scale in m_aScales)
            {
                if (scale.m_nModel == nModel)
                    return true;
            }
            return false;
        }		
        /// <summary>
		/// Constructor
		/// </summary>
		public AssignUni3Presets()
		{
			InitializeComponent();

			ResourceManage.ChangeControlText(this.Controls);

			// Three list columns (name, type, status) with widths 40, 20 and 20. GetItemData fills
			// them in this order.
			this.selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(40, ResourceManage.GetString("TitleName") ) );
			this.selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("TitleType") ) );
			this.selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("TitleStatus") ) );

			// Routes the selection list's item requests and add, edit and delete buttons to this
			// form's methods.
			this.selectionListKeyboards.GetItemData = new SelectionListControl.GetItemDataDelegate( this.GetItemData );
			this.selectionListKeyboards.DoAdd = new SelectionListControl.DoAddDelegate( this.DoAdd );
			this.selectionListKeyboards.DoEdit= new SelectionListControl.DoEditDelegate( this.DoEdit );
			this.selectionListKeyboards.DoDelete = new SelectionListControl.DoDeleteDelegate( this.DoDelete );
		}

		// Override dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// The two "Scale" header labels and the two "Presets" labels are each panel's first two
		/// controls. InitScalePage uses their positions and sizes as the template for each scale
		/// row, and the click handlers rely on that position in the panel's controls.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignUni3Presets));
            this.tabControl1 = new TabEx();
            this.tabPageKeyboards = new System.Windows.Forms.TabPage();
            this.selectionListKeyboards = new SelectionListControl();
            this.tabPageScales = new System.Windows.Forms.TabPage();
            this.tabControl2 = new TabEx();
            this.tabPageBench = new System.Windows.Forms.TabPage();
            this.panelBenchScaleList = new System.Windows.Forms.Panel();
            this.labelScale = new LabelTitleEx();
            this.labelKeyboard = new LabelTitleEx();
            this.tabPageHanging = new System.Windows.Forms.TabPage();
            this.panelHangingScaleList = new System.Windows.Forms.Panel();
            this.label1 = new LabelTitleEx();
            this.label2 = new LabelTitleEx();
            this.tabControl1.SuspendLayout();
            this.tabPageKeyboards.SuspendLayout();
            this.tabPageScales.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPageBench.SuspendLayout();
            this.panelBenchScaleList.SuspendLayout();
            this.tabPageHanging.SuspendLayout();
            this.panelHangingScaleList.SuspendLayout();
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
            this.tabControl1.TabIndex = 1;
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
            this.selectionListKeyboards.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.DT_EXT_INDEXED_PARAMS_SCALE_ASSIGMENTS;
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
            this.tabPageScales.Controls.Add(this.tabControl2);
            this.tabPageScales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageScales.Location = new System.Drawing.Point(4, 21);
            this.tabPageScales.Name = "tabPageScales";
            this.tabPageScales.Size = new System.Drawing.Size(724, 660);
            this.tabPageScales.TabIndex = 1;
            this.tabPageScales.Text = "Assign to Scales";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPageBench);
            this.tabControl2.Controls.Add(this.tabPageHanging);
            this.tabControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabControl2.ItemSize = new System.Drawing.Size(0, 16);
            this.tabControl2.Location = new System.Drawing.Point(5, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(715, 647);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPageBench
            // 
            this.tabPageBench.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageBench.Controls.Add(this.panelBenchScaleList);
            this.tabPageBench.Location = new System.Drawing.Point(4, 20);
            this.tabPageBench.Name = "tabPageBench";
            this.tabPageBench.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBench.Size = new System.Drawing.Size(707, 623);
            this.tabPageBench.TabIndex = 0;
            this.tabPageBench.Text = "Bench";
            // 
            // panelBenchScaleList
            // 
            this.panelBenchScaleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBenchScaleList.AutoScroll = true;
            this.panelBenchScaleList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBenchScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBenchScaleList.Controls.Add(this.labelScale);
            this.panelBenchScaleList.Controls.Add(this.labelKeyboard);
            this.panelBenchScaleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelBenchScaleList.Location = new System.Drawing.Point(3, 6);
            this.panelBenchScaleList.Name = "panelBenchScaleList";
            this.panelBenchScaleList.Size = new System.Drawing.Size(698, 611);
            this.panelBenchScaleList.TabIndex = 1;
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
            // tabPageHanging
            // 
            this.tabPageHanging.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageHanging.Controls.Add(this.panelHangingScaleList);
            this.tabPageHanging.Location = new System.Drawing.Point(4, 20);
            this.tabPageHanging.Name = "tabPageHanging";
            this.tabPageHanging.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHanging.Size = new System.Drawing.Size(707, 623);
            this.tabPageHanging.TabIndex = 1;
            this.tabPageHanging.Text = "Hanging";
            // 
            // panelHangingScaleList
            // 
            this.panelHangingScaleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHangingScaleList.AutoScroll = true;
            this.panelHangingScaleList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelHangingScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelHangingScaleList.Controls.Add(this.label1);
            this.panelHangingScaleList.Controls.Add(this.label2);
            this.panelHangingScaleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelHangingScaleList.Location = new System.Drawing.Point(3, 6);
            this.panelHangingScaleList.Name = "panelHangingScaleList";
            this.panelHangingScaleList.Size = new System.Drawing.Size(698, 611);
            this.panelHangingScaleList.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scale";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(280, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(175, 22);
            this.label2.TabIndex = 0;
            this.label2.Text = "Presets";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AssignUni3Presets
            // 
            this.ClientSize = new System.Drawing.Size(749, 692);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignUni3Presets";
            this.ShowInTaskbar = false;
            this.Text = "Uni-3 Presets";
            this.Load += new System.EventHandler(this.AssignUni3Presets_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageKeyboards.ResumeLayout(false);
            this.tabPageScales.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPageBench.ResumeLayout(false);
            this.panelBenchScaleList.ResumeLayout(false);
            this.tabPageHanging.ResumeLayout(false);
            this.panelHangingScaleList.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
		
		/// <summary>
		/// load form by initialize its all setting and scale(including bench and hanging)
		/// </summary>
		private void AssignUni3Presets_Load(object sender, System.EventArgs e)
		{
		
			// 秤定義リストを更新
			RefreshScaleSetup();
			
			// Order matters: InitScalePage iterates m_aScales, filled just above, and
			// RefreshComboBox reads m_aKbdRows, filled here.
			InitKbdRows();
			InitScalePage();

			// Each item is filled through GetItemData, which rebuilds m_aKbdRows on every call.
			selectionListKeyboards.RefreshItems();
			selectionListKeyboards.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionListKeyboards.m_SlpClient = m_SlpClient;
			selectionListKeyboards.RefeshBtEnable();

			// タイトルにデータベース名を表示
			this.Text = this.Text + " - " + m_SlpClient.GetDBName;

			// Type 1 goes to the bench list and every other type to the hanging list, the same
			// split InitScalePage uses for the panels.
			for ( int i = 0; i < m_aScales.Count; i++ )
			{
				SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
				if ( scale.nKeyboardType == 1 )
				{
					aScalesBench.Add( scale );

				}
				else
					aScalesHanging.Add( scale );
			}
		}
		
		/// <summary>
		/// Update scale setups for Uni-3 keyboards
		/// </summary>
		private void RefreshScaleSetup()
		{
			object	setup;
			m_SlpClient.GetSetupObject( SlpSetupType.ST_SCALE_SETTINGS, false, out setup );
			SlpScaleSettings scaleSetup = (SlpScaleSettings)setup;

			// Rebuilt on every call. AssignIndexToScale calls this again after each assignment, so
			// keyboard ids match the setup the client returns.
			m_aScales.Clear();

			foreach ( SlpScaleDef scaleDef in scaleSetup.m_aScaleDefs )
			{
				// A scale is kept only if all three conditions hold: it is assigned to this
				// database, its model is UT_V4500, and it is flagged UNI_3.
				if ( m_SlpClient.IsScaleAssignedToDb( scaleDef.m_nId ) 
					// Only add scales which are UNI-3
                    && scaleDef.m_nModel == SlpScaleModel.UT_V4500
					&& scaleDef.m_bUNI_3 )
				{
					m_aScales.Add( scaleDef );
				}
			}
		}
		
		/// <summary>
		/// Initialize rows of keyboard
		/// </summary>
		private void InitKbdRows()
		{
			// Both snapshots are rebuilt from scratch. Deleted rows are skipped, because reading
			// values from a deleted DataRow throws.
			this.m_aKbdRows.Clear();
            this.m_aSelfKbdRows.Clear();
	
			foreach ( DataRow row in this.m_dataTable.Rows )
			{
				if ( row.RowState != DataRowState.Deleted )
				{
					this.m_aKbdRows.Add( row );
				}
			}
            foreach (DataRow row in this.m_dataTableSelf.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    this.m_aSelfKbdRows.Add(row);
                }
            }

			// DoAdd walks this order looking for the first gap in record numbers. It finds the
			// lowest free number only if the order is ascending by record number.
			this.m_aKbdRows.Sort(new DbRowComparer(this.m_table));
            this.m_aSelfKbdRows.Sort(new DbRowComparer(this.m_tableSelf));
		}
		
		/// <summary>
		/// Refresh controls of scale page
		/// </summary>
		private void RefreshScalePage()
		{
			for ( int i = 0; i < m_aScales.Count; i++ )
			{
				// Guarded by count and type, so a scale without a matching combo is skipped
				// instead of throwing.
				if ( i < m_aScaleKbdCtrls.Count && m_aScaleKbdCtrls[i] is ComboBoxEx )
				{
					ComboBoxEx comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
					SlpScaleDef scaleDef = (SlpScaleDef)m_aScales[i];
					RefreshComboBox( comboBox, scaleDef );
				}
			}
		}
		void  EditUni3Preset_FormClosed(Object sender, EventArgs e)
		{
			 EditUni3Preset cw = (EditUni3Preset)sender;
		}
		
		/// <summary>
		/// Initialize controls of scale page
		/// </summary>
		private void InitScalePage()
		{
			LabelTitleEx tmpLabel;
			ComboBoxEx tmpCombo;

			// Row pitch is the header height plus 5. With the designer height of 22 the pitch is
			// 27, so the first row sits at 5 + 27 = 32. Each panel keeps its own running top.
			int nHeight = labelScale.Size.Height + 5;

			int nTop = labelScale.Location.Y + nHeight;
			int nTopBoth = labelScale.Location.Y + nHeight;
			
			for ( int i = 0; i < m_aScales.Count; i++ )
			{
				SlpScaleDef scale = (SlpScaleDef)m_aScales[i];
				// Type 1 scales go on the bench panel. Any other type goes on the hanging panel.
				if ( scale.nKeyboardType == 1 )
				{
					tmpLabel = new LabelTitleEx();
					tmpLabel.Location = new System.Drawing.Point( labelScale.Location.X, nTop  );
					tmpLabel.Size = new System.Drawing.Size( labelScale.Size.Width, labelScale.Size.Height+6 );
					tmpLabel.Text = scale.m_sName;

					panelBenchScaleList.Controls.Add( tmpLabel );
					
					tmpCombo = new ComboBoxEx();
					tmpCombo.Location = new System.Drawing.Point( labelKeyboard.Location.X, nTop );
					tmpCombo.Size = labelKeyboard.Size;
					tmpCombo.DropDownStyle = ComboBoxStyle.DropDownList;
					tmpCombo.SelectedIndexChanged += new System.EventHandler(comboScaleKbd_SelectedIndexChanged);
					// Combos are editable only when the client reports that the preset list table
					// can be updated.
					tmpCombo.Enabled = 
						m_SlpClient.IsDataUpdateSupported( SlpDataTableId.DT_EXT_UNI3_PRESET_LIST );
					tmpCombo.Tag = scale.m_nId;

					RefreshComboBox( tmpCombo, scale );
					panelBenchScaleList.Controls.Add( tmpCombo );
					// One combo per scale is added, in m_aScales order, whichever panel it goes
					// on. This keeps the index mapping that comboScaleKbd_SelectedIndexChanged
					// relies on.
					m_aScaleKbdCtrls.Add( tmpCombo );

					nTop += nHeight;
				}
				else
				{
					tmpLabel = new LabelTitleEx();
					tmpLabel.Location = new System.Drawing.Point( labelScale.Location.X, nTopBoth );
					tmpLabel.Size = new System.Drawing.Size( labelScale.Size.Width, labelScale.Size.Height+6 );
					tmpLabel.Text = scale.m_sName;

					panelHangingScaleList.Controls.Add( tmpLabel );

					tmpCombo = new ComboBoxEx();
					tmpCombo.Location = new System.Drawing.Point( labelKeyboard.Location.X, nTopBoth );
					tmpCombo.Size = labelKeyboard.Size;
					tmpCombo.DropDownStyle = ComboBoxStyle.DropDownList;
					tmpCombo.SelectedIndexChanged += new System.EventHandler(comboScaleKbd_SelectedIndexChanged);
					tmpCombo.Enabled = 
						this.m_SlpClient.IsDataUpdateSupported( SlpDataTableId.DT_EXT_UNI3_PRESET_LIST );
					tmpCombo.Tag = scale.m_nId;

					panelHangingScaleList.Controls.Add( tmpCombo );

					RefreshComboBox( tmpCombo, scale );
					m_aScaleKbdCtrls.Add( tmpCombo );

					nTopBoth += nHeight;
				}

			}

		}

		/// <summary>
		/// Refresh combo which is assigned for keyboard
		/// </summary>
		private void RefreshComboBox( ComboBoxEx comboBox, SlpScaleDef scale )
		{
			// The handler is detached while the items are rebuilt, so Clear and the SelectedIndex
			// settings below do not send an assignment to the server. It is reattached at the end.
			comboBox.SelectedIndexChanged -= new System.EventHandler(comboScaleKbd_SelectedIndexChanged);
			comboBox.Items.Clear();
			// Item 0 means no preset assigned. It stays selected when the scale's keyboard id
			// matches no listed row.
			comboBox.Items.Add( ResourceManage.GetString( "TitleNoKbdAssigned" ) );
			comboBox.SelectedIndex = 0;
			int i;
			int nIdx = 1;
			// Only presets of the scale's keyboard type are listed. For example, rows of types 1,
			// 0, 1 with ids 3, 4, 7 and a bench scale holding id 7 give the items none, name3,
			// name7, with index 2 selected.
			for ( i = 0; i < m_aKbdRows.Count; i++ )
			{
				DataRow row = (DataRow)m_aKbdRows[i];
				int nKbdType = this.m_table.GetNumericValue( row, 2 );
				
				if ( scale.nKeyboardType == nKbdType )
				{				
					comboBox.Items.Add( m_table.GetStringValue( row, 1 ) );
					
					if ( scale.m_nKeyboardId == m_table.GetNumericValue( row, 0 ) )
					{
						comboBox.SelectedIndex = nIdx;
					}

					nIdx++;
				}
			}
			comboBox.SelectedIndexChanged += new System.EventHandler(comboScaleKbd_SelectedIndexChanged);
		}

		/// <summary>
		/// Row null means a new preset with record number nRecNo. It returns false when a key table
		/// cannot be read, the type choice or the editor is cancelled, or there is no IParentForm
		/// parent. If an exception is caught, it is logged and the method still returns true.
		/// </summary>
		public bool ShowForm( DataRow row, long nRecNo, int nIdx ) 
		{			
			EditUni3Preset fixedForm = new EditUni3Preset();
			try
			{
				// 全キー情報テーブルを取得
				DataTable keysTable;
				// Both the main key rows and the self-service key rows of this record must load,
				// or nothing is edited.
				if ( m_tableKeyboardKeys.GetChildRows( nRecNo, out keysTable ) != SlpErrCode.ERR_OK || keysTable == null )
				{
					return false;
				}

                DataTable SelfKeysTable;
                if (m_tableUni3SelfKeys.GetChildRows(nRecNo, out SelfKeysTable) != SlpErrCode.ERR_OK || SelfKeysTable == null)
                {
                    return false;
                }
				DataRow drKey;
				int			  i;
				Uni3PresetKbdType nKbdType = Uni3PresetKbdType.KT_HANGING;

				// Detached work rows. The editor changes these copies, and the original row is
				// passed separately as m_oldRow.
				DataRow drPresets						= m_dataTable.NewRow();	// Uni-3 presetsテーブルを追加
                DataRow drPresetsSelf = m_dataTableSelf.NewRow();
				if ( row == null )
				{
					// Uni-3 presetsテーブルを初期化
					BenSelUni3KeyboardType fr = new BenSelUni3KeyboardType(); 
					// For a new preset the user first picks bench or hanging, and that choice
					// decides the slot counts and defaults below.
					if( fr.ShowDialog( ) != DialogResult.OK )
					{
						return false;
					}

					nKbdType = fr.nKeyboardType;
				
					// A new preset gets 241 empty main key slots. Only a bench preset also gets
					// 108 self-service slots.
					for ( i = 0; i < 241; i++ )
					{
						fixedForm.m_aPresetKeyRows.Add( null );
					}
                    if (nKbdType == Uni3PresetKbdType.KT_BENCH)
                    {
                        for (i = 0; i < 108; i++)
                        {
                            fixedForm.m_aSelfPresetKeyRows.Add(null);
                        }
                    }

					m_table.SetDefaults( drPresets, nRecNo );
					m_table.SetValue( drPresets, 2, (int)nKbdType );
				
					if ( nKbdType == Uni3PresetKbdType.KT_BENCH )
					{
						// The default name is the localized label followed by the record number,
						// for example record 5 gives the label plus "5".
						m_table.SetValue( drPresets, 1, 
							ResourceManage.GetString( "UNI-3 Presets(Bench)" ) + nRecNo.ToString() );
					}
					else
					{
						m_table.SetValue( drPresets, 1, 
							ResourceManage.GetString( "UNI-3 Presets(Hanging)" ) + nRecNo.ToString() );
					}
				
                    m_tableSelf.SetDefaults(drPresetsSelf, nRecNo);
                    // The self-service row's column 2 is set to 2.
                    m_tableSelf.SetValue(drPresetsSelf, 2, 2);

					// Uni-3 presetsテーブルをデフォルトで初期化後、キーテーブルをデフォルトで初期化
					DefaultKbd defaultKbd;
                    // Bench presets take the UNI3_SELF default keyboard and hanging ones the UNI3
                    // default. If no definition exists, software defaults fill the key rows.
                    if (nKbdType == Uni3PresetKbdType.KT_BENCH)
                    {
                        defaultKbd = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(SlpScaleModel.UT_V4500, SlpUni3Type.UNI3_SELF);
                    }
                    else 
                    {
                        defaultKbd = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd(SlpScaleModel.UT_V4500, SlpUni3Type.UNI3);
                    
                    }
                   
					if ( defaultKbd != null )
					{
						((Uni3PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows( keysTable, fixedForm.m_aPresetKeyRows, defaultKbd,(int)nRecNo);
					}
					else
					{
						// 定義ファイルがない場合は、ソフトウェアデフォルト値で初期化
						((Uni3PresetKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows( keysTable, fixedForm.m_aPresetKeyRows, 
							nRecNo, 0, 1, 0,  (int)nKbdType );								
					}

					// 全キーリストの編集フラグを初期化
					fixedForm.m_bIsModified = true;

                    // A new preset is flagged modified so it is sent to the scales after OK. The
                    // self-service keys are filled and flagged only for bench.
                    if (nKbdType == Uni3PresetKbdType.KT_BENCH)
                    {

                        ((Uni3SelfServicePresetKeyTable)m_tableUni3SelfKeys).GetDefaultKeyDataRows(SelfKeysTable, fixedForm.m_aSelfPresetKeyRows,
                             nRecNo, 0, 2, 1);

                        fixedForm.m_bIsModifySelfKeyboard = true;
                    }
                    else
                    {
                        fixedForm.m_bIsModifySelfKeyboard = false ;
                    }
				}
				else
				{
					// 編集する場合
					fixedForm.m_bIsModified = false;
                    // When editing, both flags start false, so nothing is sent unless the editor
                    // sets them, or a missing self-service row is created below.
                    fixedForm.m_bIsModifySelfKeyboard = false;
					
					// Uni3 presetテーブルと全キーテーブルを編集用の一時レコードにコピー
					m_table.CopyRowValues( drPresets, row );
					int nKbdId = m_table.GetNumericValue( row, 0 );
					nKbdType = (Uni3PresetKbdType)m_table.GetNumericValue( row, 2 );
                    DataTable dtemp = null;
                    // For bench presets, the self-service row is looked up by KeyboardNo equal to
                    // this preset's id. If none exists, one is built from defaults as for a new
                    // preset and flagged for sending.
                    if (nKbdType == Uni3PresetKbdType.KT_BENCH )
                    {
                        m_tableSelf.Get(out dtemp);
                        DataRow[] foundRows;
                        foundRows = dtemp.Select("KeyboardNo = " + nKbdId.ToString());

                        if (foundRows.Length != 0)
                        {
                            DataRow drSlef = (DataRow)foundRows[0];
                            m_tableSelf.CopyRowValues(drPresetsSelf, drSlef);
                        }
                        else 
                        {
                            for (i = 0; i < 108; i++)
                            {
                                fixedForm.m_aSelfPresetKeyRows.Add(null);
                            }

                            m_tableSelf.SetDefaults(drPresetsSelf, nRecNo);
                            m_tableSelf.SetValue(drPresetsSelf, 2, 2);


                            ((Uni3SelfServicePresetKeyTable)m_tableUni3SelfKeys).GetDefaultKeyDataRows(SelfKeysTable, fixedForm.m_aSelfPresetKeyRows,
                             nRecNo, 0, 2, 1); 
                            
                            fixedForm.m_bIsModifySelfKeyboard = true;
                        }
                    }

					int	nLanes;
					int nLane;
						
					nLanes = (int)keysTable.Rows[0][3];
					nLane = 0;

					// The slot count covers every key row and at least the 241 slots of a new preset,
					// as blank keys may not be stored; each copied key goes to the slot named by its
					// lane, and a lane outside 0..count-1 is dropped.
					nLanes = Math.Max( keysTable.Rows.Count, 241 );
					for ( i = 0; i < nLanes; i++ )
					{
						fixedForm.m_aPresetKeyRows.Add( null );
					}

                    // The self-service slot count is the number of stored self-service key rows.
                    // Rows whose lane falls outside that range are dropped below.
                    for (i = 0; i < SelfKeysTable.Rows.Count; i++)
                    {
                        fixedForm.m_aSelfPresetKeyRows.Add(null);
                    }
					// 一時レコードにコピー
					foreach ( DataRow oldRow in keysTable.Rows )
					{
						// NewRow gives a detached row, so the copied key rows leave keysTable's
						// stored rows unchanged while the editor works.
						drKey = keysTable.NewRow();

						m_tableKeyboardKeys.CopyRowValues( drKey, oldRow );

						nLane = m_tableKeyboardKeys.GetNumericValue( drKey, 3 );

						if ( 0 <= nLane && nLane < nLanes )
						{
							fixedForm.m_aPresetKeyRows[nLane] = drKey;
						}
					}

                    if (nKbdType == Uni3PresetKbdType.KT_BENCH)
                    {
                        foreach (DataRow oldRow in SelfKeysTable.Rows)
                        {
                            drKey = SelfKeysTable.NewRow();

                            m_tableUni3SelfKeys.CopyRowValues(drKey, oldRow);

                            nLane = m_tableUni3SelfKeys.GetNumericValue(drKey, 3);

                            if (0 <= nLane && nLane < SelfKeysTable.Rows.Count)
                            {
                                fixedForm.m_aSelfPresetKeyRows[nLane] = drKey;
                            }
                        }
                    }
				}
		
				// The editor gets the tables, the data tables, the work rows and the sorted
				// snapshots it needs to save the preset.
				fixedForm.m_SlpClient					= m_SlpClient;
				fixedForm.m_dataRowPresets              = drPresets;
                fixedForm.m_dataRowSelfPresets = drPresetsSelf;
				fixedForm.m_tableUni3Presets			= m_table;
                fixedForm.m_tableUni3SelfPresets = m_tableSelf;
				fixedForm.m_tableUni3PresetKeys         = m_tableKeyboardKeys;
                fixedForm.m_tableUni3SelfPresetKeys = m_tableUni3SelfKeys;                
				fixedForm.m_dataTableUni3Presets		= m_dataTable;
                fixedForm.m_dataTableUni3SelfPresets    = m_dataTableSelf;
				fixedForm.m_dataTableUni3PresetKeys		= keysTable;
                fixedForm.m_dataTableUni3SelfPresetKeys = SelfKeysTable;
				fixedForm.m_aKbdRows					= m_aKbdRows;
                fixedForm.m_aSelfKbdRows                = m_aSelfKbdRows;
				fixedForm.m_PresetKeySettings			= m_PresetKeySettings;

				fixedForm.m_oldRow						= row;
                fixedForm.m_oldRowSelf                  = drPresetsSelf;
				fixedForm.m_nRecNo						= nRecNo;
				fixedForm.m_nIdx						= nIdx;
				fixedForm.m_bIsAddNew					= this.m_bIsAddNew;
				fixedForm.m_nTableId					= SlpDataTableId.DT_EXT_UNI3_PRESET_LIST;
				fixedForm.m_nLcdKeyboardType			= nKbdType;

				IParentForm parent = null;

				// General setting 50 chooses the path. When it is set, the editor runs inside a
				// modal EditKeyboard_Extend. Otherwise it runs as an MDI child of this form's
				// parent.
				if ( theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting( 50 ) )
				{
					EditKeyboard_Extend formEx = new EditKeyboard_Extend();
					formEx.m_EditKeyboard = fixedForm;
					formEx.m_SlpClient = m_SlpClient;

					// On cancel both forms are disposed. In this path the editor's own
					// DialogResult is not checked.
					if( formEx.ShowDialog( ) != DialogResult.OK )
					{
						fixedForm.Dispose();
						formEx.Dispose();
						return false;
					}

					formEx.Dispose();
				}
				else
				{
					fixedForm.bIsCancel = false;
					fixedForm.MdiParent = this.MdiParent;
					fixedForm.FormClosed += new FormClosedEventHandler(EditUni3Preset_FormClosed); 
					// A missing MDI parent casts to null and is reported as a failure before
					// anything is shown.
					parent = (IParentForm)this.MdiParent;
					if( parent == null )
					{
						ClientUtils.ShowErrorMessage( SlpErrCode.ERR_FAIL );
						return false;
					}
					parent.ShowNextForm( fixedForm );


					// Polls every 2 ms while pumping messages, so this call does not return until
					// the non-modal editor reports that it has closed.
					while (!fixedForm.IsFormClosed)
					{
						Thread.Sleep(2);
						Application.DoEvents();
					}
				}

				

				if( fixedForm.DialogResult != DialogResult.OK )
				{
					return false;
				}

				// Each table the editor flagged as changed is sent to the scales under this record
				// number.
				if( fixedForm.m_bIsModified )
				{
					m_SlpClient.SendToScale( (SlpDataTableId)m_table.m_nTableIdx,nRecNo );
				}
                if (fixedForm.m_bIsModifySelfKeyboard)
                {   
                    m_SlpClient.SendToScale( SlpDataTableId.DT_EXT_UNI3_PRESET_SELF_KEY, nRecNo );
                }
				// Combos are rebuilt because the preset's name or type may have changed.
				RefreshScalePage();

				// bIsCancel was cleared before the editor was shown. If the editor set it, control
				// is handed back to the parent form.
				if( fixedForm.bIsCancel && parent != null )
				{
					parent.ReturnForm();
				}
				
				return true;
			}
			catch(Exception ex)
			{
                SlpClient.m_EventLog.LogException(ex);
			}

			return true;
		}
		
		/// <summary>
		/// Both callers pass the keyboard id as nRecNo, and DoDelete passes 0 as the index to
		/// unassign. Locked scales and other server errors show a message and return false.
		/// </summary>
		private bool AssignIndexToScale( SlpScaleDef scaleDef, int nIndexId, long nRecNo )
		{
			int nWarningStatus;
			SlpErrCode nErr;

			nErr = m_SlpClient.AssignUni3PresetToScale( scaleDef.m_nId, nIndexId, nRecNo, true, out nWarningStatus );
			if ( nErr == SlpErrCode.ERR_SCALES_ARE_LOCKED )
			{
				MessageBox.Show( ResourceManage.GetString("MsgKbdScalesLocked"), theApp.sSoftName );
				return false;
			}
			else if ( nErr != SlpErrCode.ERR_OK )
			{
				SlpClient.m_EventLog.LogError( nErr );
				MessageBox.Show( ResourceManage.GetString("MsgServerError") 
					+ m_SlpClient.GetErrorMessage( nErr ), theApp.sSoftName );
				return false;
			}

			// On success the local definition is updated first. m_aScales is then rebuilt from the
			// setup, and the list is redrawn so the status column follows the change.
			scaleDef.m_nKeyboardId = nIndexId;

			RefreshScaleSetup();
			selectionListKeyboards.RefreshItems();
			return true;
		}

        public bool GetItemData(int nIdx,ref string[] aStrings,ref object listViewItemTag)
		{
			InitKbdRows();

			// Returning false marks an index past the last live preset.
			if ( nIdx >= m_aKbdRows.Count )
			{
				return false;
			}

			DataRow row = (DataRow)m_aKbdRows[nIdx];
			
			aStrings[0] = m_table.GetStringValue( row, 1 );	
			
			// Type 1 shows as Bench and any other type as Hanging, the same split used for the
			// scale panels.
			if ( m_table.GetNumericValue( row, 2 ) == 1 )
			{
				aStrings[1] = ResourceManage.GetString( "Bench" );	
			}
			else
			{
				aStrings[1] = ResourceManage.GetString( "Hanging" );	
			}
			
			int nKbdId = m_table.GetNumericValue( row, 0 );
			aStrings[2] = ResourceManage.GetString( "TitleKbdNotAssigned" );	

			// The status is "in use" when any filtered scale holds this preset's id.
			foreach ( SlpScaleDef scaleDef in m_aScales )
			{
				if ( scaleDef.m_nKeyboardId == nKbdId )
				{
					aStrings[2] = ResourceManage.GetString( "TitleInUse" );	
					break;
				}
			}

			return true;
		}
		
		
		/// <summary>
		/// Takes the first record number missing from the sorted rows. For example, records 1, 2, 4
		/// give nRecNo 3 and nIdx 2, and records 1, 2, 3 give 4 and 3. If the result exceeds
		/// MaxRecNo, the database is reported full.
		/// </summary>
		public bool DoAdd( ref int nIdx,ref bool bIsNew )
		{
			long nRecNo = 1;
			nIdx = 0;
				
			foreach ( DataRow row in this.m_aKbdRows )
			{
				if ( this.m_table.GetRecordNo( row ) != nRecNo )
				{
					break;
				}
				nRecNo++;
				nIdx++;
			}
		
			if ( nRecNo > m_table.MaxRecNo )
			{
				ClientUtils.ShowErrorMessage( SlpErrCode.ERR_DATABASE_FULL );
				return false;
			}
		
			bIsNew = true;
			m_bIsAddNew = true;
			return ShowForm( null, nRecNo, nIdx );
		}
		
		public bool DoEdit( ref int nIdx,ref bool bIsNew )
		{
			// Negative and past-end indexes are both rejected before a row is read.
			if ( nIdx < 0 || nIdx >= this.m_aKbdRows.Count )
			{
				return false;
			}

			DataRow row = (DataRow)m_aKbdRows[nIdx];
			long nRecNo = m_table.GetRecordNo( row );
	
			bIsNew = false;
			m_bIsAddNew = false;
			return ShowForm( row, nRecNo, nIdx );
		}

		/// <summary>
		/// After confirmation, every scale using the preset is unassigned first. If any
		/// unassignment fails, the method stops before deleting, though scales already unassigned
		/// stay so.
		/// </summary>
		public bool DoDelete( int nIdx )
		{
			if ( nIdx >= this.m_aKbdRows.Count )
			{
				return false;
			}

			if ( MessageBox.Show( ResourceManage.GetString("MsgAskDelKeyboard"), 
				theApp.sSoftName, MessageBoxButtons.OKCancel ) != DialogResult.OK )
			{
				return false;
			}

			DataRow row = (DataRow)m_aKbdRows[nIdx];
			int nKbdId = m_table.GetNumericValue( row, 0 );

            int i;
			SlpScaleDef scaleDef;
			bool bIsDirty = false;
			for ( i = 0; i < m_aScales.Count; i++ )
			{
				scaleDef = (SlpScaleDef)m_aScales[i];
				if ( scaleDef.m_nKeyboardId == nKbdId )
				{
					if ( AssignIndexToScale( scaleDef, 0, nKbdId ) )
					{
						bIsDirty = true;
					}
					else
					{
						return false;
					}
				}
			}

			if ( bIsDirty)
			{
				// This refresh runs while the deleted row is still in m_aKbdRows. The refresh at
				// the end removes its combo entries.
				RefreshScalePage();
			}
			
			long nRecNo = m_table.GetRecordNo( row );
			// The row is removed from the DataTable outright rather than marked deleted, and it is
			// removed from the snapshot at the same index.
			m_dataTable.Rows.Remove( row );
			m_aKbdRows.RemoveAt( nIdx );
	
			m_SlpClient.LogDeletion( m_table, nRecNo, nRecNo );

			// The preset record, its self-service record and the key rows of both key tables are
			// all deleted under the same record number.
			m_table.Delete( nRecNo, nRecNo );
            m_tableSelf.Delete(nRecNo, nRecNo);
			m_tableKeyboardKeys.DeleteChildRows( nRecNo );
            m_tableUni3SelfKeys.DeleteChildRows(nRecNo);

			RefreshScalePage(); 

			return true;
		}
		
		/// <summary>
		/// Finds the scale by matching the sender against the combo list, then turns the selected
		/// position back into a keyboard id. This reverses the counting in RefreshComboBox.
		/// </summary>
		private void comboScaleKbd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			ComboBoxEx comboBox = null;
			SlpScaleDef scaleDef = null;
			
			for ( i = 0; i < m_aScaleKbdCtrls.Count; i++ )
			{
				if ( m_aScaleKbdCtrls[i] == sender && i < m_aScales.Count )
				{
					comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
					scaleDef = (SlpScaleDef)m_aScales[i];
					break;
				}
			}

			if ( comboBox == null )
			{
				return;
			}

			int nIdx = comboBox.SelectedIndex;
			int nKbdId = -1;

			// Index 0 unassigns, using id 0.
			if ( nIdx == 0 )
			{
				// None assigned
				nKbdId = 0;
			}
			else
			{
				int nKbdType = scaleDef.nKeyboardType;
			
				// Counts only rows of the scale's keyboard type, starting at 1. In the earlier
				// example, index 2 on a bench scale reaches id 7.
				int nKbdTypeIdx = 1;
				for ( i = 0; i < m_aKbdRows.Count; i++ )
				{
					DataRow row = (DataRow)m_aKbdRows[i];
					int nCurKbdType = m_table.GetNumericValue( row, 2 );
				
					if ( nKbdType == nCurKbdType )
					{				
						if ( nKbdTypeIdx == nIdx )
						{
							nKbdId = m_table.GetNumericValue( row, 0 );
							break;
						}
						nKbdTypeIdx++;
					}
				}
			}

			// If nothing matches, for example when SelectedIndex is -1, the id stays -1 and
			// nothing is sent.
			if ( nKbdId >= 0 )
			{
				// When the assignment fails, the combos are rebuilt so they show the unchanged
				// assignment again.
				if ( !AssignIndexToScale( scaleDef, nKbdId, nKbdId ) )
				{
					RefreshScalePage();
				}
			}
		}

        private void AssignUni3Presets_FormClosing(object sender, FormClosingEventArgs e)
        {
           m_SlpClient.PluSummary = null;
        }

        private void AssignUni3Presets_Shown(object sender, EventArgs e)
        {
          this.selectionListKeyboards.Focus();
        }

        /// <summary>
        /// Flips the shared sort direction and sorts the bench scales by name. It then moves each
        /// label and combo pair, found from control index 2 onward in steps of 2, whose label text
        /// equals the scale name, to the next row top.
        /// </summary>
        private void labelScale_Click(object sender, EventArgs e)
        {
            int nTopBoth = labelScale.Size.Height + 5;
            int nTop = labelScale.Location.Y + nTopBoth;
            bSortFlg = !bSortFlg;
            System.Collections.IComparer cpComparer = new ScaleNameComparer(bSortFlg);
            aScalesBench.Sort(cpComparer);

            for (int i = 0; i < aScalesBench.Count; i++)
            {
                for (int j = 2; j < panelBenchScaleList.Controls.Count; j += 2)
                {
                    SlpScaleDef scale = (SlpScaleDef)aScalesBench[i];
                    String sName = scale.m_sName;
                    String sText = panelBenchScaleList.Controls[j].Text;

                    if ((scale.nKeyboardType == 1) && (sText == sName))
                    {
                        panelBenchScaleList.Controls[j].Location = new Point(panelBenchScaleList.Controls[j].Location.X, nTop);
                        panelBenchScaleList.Controls[j + 1].Location = new Point(panelBenchScaleList.Controls[j + 1].Location.X, nTop);
                        nTop = nTop + nTopBoth;
                    }
                }
            }
        }

        /// <summary>
        /// Same reordering on the hanging panel. Only scales of type 0 are moved, although
        /// aScalesHanging takes every type other than 1. The row pitch is taken from the bench
        /// header label, which has the same size.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            int nTopBoth = labelScale.Size.Height + 5;
            int nTop = labelScale.Location.Y + nTopBoth;
            bSortFlg = !bSortFlg;
            System.Collections.IComparer cpComparer = new ScaleNameComparer(bSortFlg);
            aScalesHanging.Sort(cpComparer);

            for (int i = 0; i < aScalesHanging.Count; i++)
            {
                for (int j = 2; j < panelHangingScaleList.Controls.Count; j += 2)
                {
                    SlpScaleDef scale = (SlpScaleDef)aScalesHanging[i];
                    String sName = scale.m_sName;
                    String sText = panelHangingScaleList.Controls[j].Text;

                    if ((scale.nKeyboardType == 0) && (sText == sName))
                    {
                        panelHangingScaleList.Controls[j].Location = new Point(panelHangingScaleList.Controls[j].Location.X, nTop);
                        panelHangingScaleList.Controls[j + 1].Location = new Point(panelHangingScaleList.Controls[j + 1].Location.X, nTop);
                        nTop = nTop + nTopBoth;
                    }
                }
            }
        }

        private void labelScale_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed-state highlight, which the mouse-up handler below restores.
            labelScale.BackColor = SystemColors.GradientInactiveCaption;
        }

        private void labelScale_MouseUp(object sender, MouseEventArgs e)
        {
            labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            label1.BackColor = SystemColors.GradientInactiveCaption;
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            label1.BackColor = System.Drawing.Color.WhiteSmoke;
        }
    }
    
}

/*
 * Presents a modal dialog for choosing one or more PLUs from the client's PLU summary list. On
 * load it copies the caller's fields into the embedded list control and fills the department and
 * group filter combos from database tables. The PLU number, POS code, description, department and
 * group inputs push a selection or a filter into the list. When the list's selection changes,
 * RefreshSearchValues writes the chosen item back into the inputs, and m_bDisableRefresh blocks
 * that echo while the form itself is changing the list. On OK, the chosen PLU, its index in the
 * summary list and the selected PLU numbers are stored in public fields, and closing is refused
 * when a count limit would be exceeded.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// SelectTablePlu の概要の説明です。
	/// </summary>
	public class SelectTablePlu : Teltavik.Slp.UI.WinControls.FormEx
	{
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox1;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboGroup;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelGroup;
		private NumTextBoxCtrl numTextPluNo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPosCode;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxDesc;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboDepartment;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDept;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPlu;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelect;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		/// <summary>
		/// The caller must set this before the form loads, because Load and every filter handler
		/// read tables and the PLU summary through it.
		/// </summary>
		public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
		/// <summary>
		/// Set only by buttonSelect_Click from a BinarySearch, so it is negative when the PLU is
		/// absent from the summary list and stays -1 if OK is never clicked.
		/// </summary>
		public int m_nSelectedIndex = -1;
		/// <summary>
		/// Used both ways: Load reads it to preselect a PLU, and OK overwrites it with the list's
		/// selection.
		/// </summary>
		public long m_nSelectedPlu;
		public ArrayList m_aSelectedPluNos;
		public bool m_bIsMultiSelect;

		private ArrayList m_aPluSummary;
		/// <summary>
		/// Entry i here belongs to combo item i+1, because item 0 is the "all" entry; m_aGroupCodes
		/// follows the same layout.
		/// </summary>
		private ArrayList m_aDeptCodes = new ArrayList();
		private ArrayList m_aGroupCodes = new ArrayList();
		private bool m_bDisableRefresh;
		public bool m_bCtrlSaleMode;

		public int m_nCtrlSaleMode = -1;

		/// <summary>
		/// Count already chosen elsewhere, added to the new selection when checking
		/// m_nMaxSelectCount; a limit of zero or less turns the check off.
		/// </summary>
		public int m_nSelectedCount;
		public int m_nMaxSelectCount = -1;
		public string m_sCountErrorMsg ="";
		
		/// <summary>
		/// Last POS code text shown or accepted, which lets textBoxPosCode_TextChanged ignore its
		/// own writes and restore the box after bad input.
		/// </summary>
		private string m_sCurrentPosText = "";
        public int m_nSelectPresetGroup = -1;
        private PluListCtrl pluListCtrl1;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.TextBox textBoxPosCode;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
        private System.ComponentModel.Container components = null;
		public SelectTablePlu()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTablePlu));
			this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.textBoxPosCode = new System.Windows.Forms.TextBox();
			this.textName = new System.Windows.Forms.TextBox();
			this.comboGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.labelGroup = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextPluNo = new NumTextBoxCtrl();
			this.labelPosCode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.comboBoxDesc = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.comboDepartment = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelDept = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelPlu = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.pluListCtrl1 = new PluListCtrl();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.textBoxPosCode);
			this.groupBox1.Controls.Add(this.textName);
			this.groupBox1.Controls.Add(this.comboGroup);
			this.groupBox1.Controls.Add(this.labelGroup);
			this.groupBox1.Controls.Add(this.numTextPluNo);
			this.groupBox1.Controls.Add(this.labelPosCode);
			this.groupBox1.Controls.Add(this.comboBoxDesc);
			this.groupBox1.Controls.Add(this.comboDepartment);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.labelDept);
			this.groupBox1.Controls.Add(this.labelPlu);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox1.Location = new System.Drawing.Point(8, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(464, 109);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "PLU Search";
			// 
			// textBoxPosCode
			// 
			this.textBoxPosCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxPosCode.Location = new System.Drawing.Point(339, 26);
			this.textBoxPosCode.MaxLength = 8;
			this.textBoxPosCode.Name = "textBoxPosCode";
			this.textBoxPosCode.Size = new System.Drawing.Size(107, 21);
			this.textBoxPosCode.TabIndex = 17;
			this.textBoxPosCode.TextChanged += new System.EventHandler(this.textBoxPosCode_TextChanged);
			// 
			// textName
			// 
			this.textName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textName.Location = new System.Drawing.Point(110, 77);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(336, 21);
			this.textName.TabIndex = 30;
			this.textName.TextChanged += new System.EventHandler(this.comboBoxDesc_TextChanged);
			// 
			// comboGroup
			// 
			this.comboGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboGroup.ItemHeight = 15;
			this.comboGroup.Location = new System.Drawing.Point(339, 51);
			this.comboGroup.Name = "comboGroup";
			this.comboGroup.Size = new System.Drawing.Size(107, 21);
			this.comboGroup.TabIndex = 19;
			this.comboGroup.SelectedIndexChanged += new System.EventHandler(this.comboGroup_SelectedIndexChanged);
			// 
			// labelGroup
			// 
			this.labelGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelGroup.Location = new System.Drawing.Point(234, 55);
			this.labelGroup.Name = "labelGroup";
			this.labelGroup.Size = new System.Drawing.Size(99, 16);
			this.labelGroup.TabIndex = 25;
			this.labelGroup.Text = "Group";
			// 
			// numTextPluNo
			// 
			this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPluNo.Location = new System.Drawing.Point(110, 26);
			this.numTextPluNo.Name = "numTextPluNo";
			this.numTextPluNo.Size = new System.Drawing.Size(108, 22);
			this.numTextPluNo.TabIndex = 16;
			this.numTextPluNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
			// 
			// labelPosCode
			// 
			this.labelPosCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPosCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPosCode.Location = new System.Drawing.Point(234, 30);
			this.labelPosCode.Name = "labelPosCode";
			this.labelPosCode.Size = new System.Drawing.Size(99, 18);
			this.labelPosCode.TabIndex = 22;
			this.labelPosCode.Text = "POS Code";
			// 
			// comboBoxDesc
			// 
			this.comboBoxDesc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBoxDesc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxDesc.ItemHeight = 15;
			this.comboBoxDesc.Location = new System.Drawing.Point(110, 77);
			this.comboBoxDesc.Name = "comboBoxDesc";
			this.comboBoxDesc.Size = new System.Drawing.Size(336, 21);
			this.comboBoxDesc.TabIndex = 20;
			this.comboBoxDesc.Visible = false;
			this.comboBoxDesc.SelectedIndexChanged += new System.EventHandler(this.comboBoxDesc_SelectedIndexChanged);
			this.comboBoxDesc.TextChanged += new System.EventHandler(this.comboBoxDesc_TextChanged);
			// 
			// comboDepartment
			// 
			this.comboDepartment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboDepartment.ItemHeight = 15;
			this.comboDepartment.Location = new System.Drawing.Point(110, 51);
			this.comboDepartment.Name = "comboDepartment";
			this.comboDepartment.Size = new System.Drawing.Size(108, 21);
			this.comboDepartment.TabIndex = 18;
			this.comboDepartment.SelectedIndexChanged += new System.EventHandler(this.comboDepartment_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(10, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 18);
			this.label2.TabIndex = 23;
			this.label2.Text = "Description";
			// 
			// labelDept
			// 
			this.labelDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDept.Location = new System.Drawing.Point(10, 55);
			this.labelDept.Name = "labelDept";
			this.labelDept.Size = new System.Drawing.Size(97, 16);
			this.labelDept.TabIndex = 24;
			this.labelDept.Text = "Department";
			// 
			// labelPlu
			// 
			this.labelPlu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPlu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPlu.Location = new System.Drawing.Point(10, 30);
			this.labelPlu.Name = "labelPlu";
			this.labelPlu.Size = new System.Drawing.Size(95, 18);
			this.labelPlu.TabIndex = 21;
			this.labelPlu.Text = "PLU No";
			// 
			// buttonSelect
			// 
			this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Primary | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Rounded) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HasImage)));
			this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(164, 459);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 26;
			this.buttonSelect.Text = "&OK";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Rounded) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HasImage)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(232, 459);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 27;
			this.buttonCancel.Text = "&Close";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// pluListCtrl1
			// 
			this.pluListCtrl1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pluListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pluListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pluListCtrl1.ListPluSummary = null;
            this.pluListCtrl1.Location = new System.Drawing.Point(8, 121);
			this.pluListCtrl1.Name = "pluListCtrl1";
			this.pluListCtrl1.SearchDeptCode = -1;
			this.pluListCtrl1.SearchGroupCode = -1;
			this.pluListCtrl1.SearchPresetGroup = -1;
			this.pluListCtrl1.SearchString = "";
			this.pluListCtrl1.SelectedIdx = 0;
			this.pluListCtrl1.SelectedPluNo = 0;
			this.pluListCtrl1.SelectedPosCode = 0;
			this.pluListCtrl1.Size = new System.Drawing.Size(465, 333);
			this.pluListCtrl1.TabIndex = 1;
			this.pluListCtrl1.OnSelectedPluChanged += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnSelectedPluChangedDelegate(this.pluListCtrl1_OnSelectedPluChanged);
			this.pluListCtrl1.OnTriggerPlu += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnTriggerPluDelegate(this.pluListCtrl1_OnTriggerPlu);
			this.pluListCtrl1.GetPromotionStatus += new Teltavik.Slp.SlpClientTools.PluListCtrl.GetPromotionStatusDelegate(this.pluListCtrl1_GetPromotionStatus);
			// 
			// SelectTablePlu
            //
            this.AcceptButton = this.buttonSelect;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(485, 494);
			this.Controls.Add(this.pluListCtrl1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSelect);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTablePlu";
			this.ShowInTaskbar = false;
			this.Text = "Select Table Plu";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectTablePlu_Closing);
			this.Load += new System.EventHandler(this.SelectTablePlu_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectTablePlu_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void SelectTablePlu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( m_bIsClosing )
			{
				return;
			}
            m_bIsClosing = true;
			// Example: with a limit of 10, 7 already counted and 4 chosen now, 4+7=11 exceeds 10,
			// so the message is shown and the close is cancelled. The flag is cleared so the next
			// close attempt is checked again.
			if( m_nMaxSelectCount > 0 && DialogResult == DialogResult.OK && m_aSelectedPluNos.Count+m_nSelectedCount > m_nMaxSelectCount )
			{
				MessageBox.Show(m_sCountErrorMsg);
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private void RefreshSearchValues()
		{
			if( m_bDisableRefresh )
			{
				return;
			}
			Teltavik.Slp.SlpApp.PluSummary summary = pluListCtrl1.SelectedPluSummary;
			// The focused box is skipped so that text the user is typing is not replaced mid-edit.
			if( !numTextPluNo.Focused )
			{
				numTextPluNo.NumValue = (int)summary.m_nPluNo;
			}
			if( !textBoxPosCode.Focused )
			{
				m_sCurrentPosText = summary.m_sPosCode;
				textBoxPosCode.Text = summary.m_sPosCode;
			}
			// The handler is detached while the text is written, so showing the selected item's
			// description does not start a new text search.
			if( !pluListCtrl1.IsDescSearchMode )
			{
				comboBoxDesc.TextChanged -= new System.EventHandler(comboBoxDesc_TextChanged);
				comboBoxDesc.Text = summary.m_sDescLine1;
				comboBoxDesc.TextChanged += new System.EventHandler(comboBoxDesc_TextChanged);
			}
		}
		
		/// <summary>
		/// Departments are limited to those the user's profile permits, but every group is listed.
		/// Column 0 is the key, and only the first line of column 4's text is shown. Setting
		/// SelectedIndex to 0 fires the change handlers, which set each filter to -1.
		/// </summary>
		private void InitDeptGroupLists()
		{
			Teltavik.Slp.ScaleDb.SlpDbTable table = m_SlpClient.GetTable(Setup.SlpDataTableId.DB_DEPT_TABLE);
			System.Data.DataTable dt;
			table.Get(out dt);
			comboDepartment.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("TitleAllDepartments"));
			foreach( System.Data.DataRow row in dt.Rows )
			{
				int nPrimaryKey = table.GetNumericValue(row, 0);
				if( m_SlpClient.m_UserSettings.IsPermittedDeptByProfile(nPrimaryKey) )
				{
					m_aDeptCodes.Add(nPrimaryKey);
					string strValue = table.GetStringValue(row, 4);
					char[] text = strValue.ToCharArray();
					int nIndex = 0;
					strValue = Teltavik.Slp.Utils.SlpDescTextUtils.GetNextLineText(text, ref nIndex);
					comboDepartment.Items.Add(strValue);
				}
			}
			comboDepartment.SelectedIndex = 0;
			table = m_SlpClient.GetTable(Setup.SlpDataTableId.DB_GROUP_TABLE);
			table.Get(out dt);
			comboGroup.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("TitleAllGroups"));
			foreach( System.Data.DataRow row in dt.Rows )
			{
				m_aGroupCodes.Add(table.GetNumericValue(row, 0));
				string strValue = table.GetStringValue(row, 4);
				char[] text = strValue.ToCharArray();
				int nIndex = 0;
				strValue = Teltavik.Slp.Utils.SlpDescTextUtils.GetNextLineText(text, ref nIndex);
				comboGroup.Items.Add(strValue);
			}
			comboGroup.SelectedIndex = 0;
		}
		private void SelectTablePlu_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_aPluSummary = m_SlpClient.PluSummary;
			// The POS code box takes its maximum length from the configured field when that field
			// exists; otherwise the designer value of 8 remains.
			Setup.SlpField field = (Setup.SlpField)AppLogic.SlpClient.m_Setup.m_aPluFields.GetSlpField((int)Setup.SlpFieldType.FT_POS_CODE);
			if( field != null )
			{
				textBoxPosCode.MaxLength = field.m_nEditWidth;
			}
			pluListCtrl1.m_bCtrlSaleMode = m_bCtrlSaleMode;
			pluListCtrl1.m_nCtrlSaleMode = m_nCtrlSaleMode;
			pluListCtrl1.LinesPerItem = 2;
			pluListCtrl1.InitSearchColumns();
			pluListCtrl1.ListPluSummary = m_aPluSummary;
			pluListCtrl1.m_bIsMultiSelect = m_bIsMultiSelect;
			if ( m_nSelectPresetGroup != -1 ) {
                pluListCtrl1.SearchPresetGroup = m_nSelectPresetGroup;
            }
			Cursor.Current = Cursors.Default;
			// The combos are filled before the initial PLU is selected, so their change handlers
			// have already reset the filters.
			InitDeptGroupLists();
			pluListCtrl1.SelectedPluNo = m_nSelectedPlu;
			// Turning the mouse wheel over any search box scrolls the list.
			textBoxPosCode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pluListCtrl1.OnMouseWheel);
			textName.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pluListCtrl1.OnMouseWheel);
			numTextPluNo.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pluListCtrl1.OnMouseWheel);
		}

		private void SelectTablePlu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
			// KeyPreview is on, so every key press reaches the list whichever control has focus.
			pluListCtrl1.DoKeyDown(e);
		}

		private void pluListCtrl1_OnSelectedPluChanged()
		{
			RefreshSearchValues();
		}

		private void pluListCtrl1_OnTriggerPlu()
		{
			// PerformClick runs buttonSelect_Click, and because the button's DialogResult is OK,
			// the form then closes through the Closing check.
			buttonSelect.PerformClick();
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			m_nSelectedPlu = pluListCtrl1.SelectedPluNo;
			Teltavik.Slp.SlpApp.PluSummaryComparer comparer = new Teltavik.Slp.SlpApp.PluSummaryComparer();
			// BinarySearch requires m_aPluSummary to be sorted in the comparer's order.
			m_nSelectedIndex = m_aPluSummary.BinarySearch(m_nSelectedPlu, comparer);
			m_aSelectedPluNos = pluListCtrl1.SelectedPluNos;
		}

		private void comboBoxDesc_TextChanged(object sender, System.EventArgs e)
		{
			// Both textName and comboBoxDesc share this handler, so the text is taken from the
			// sender. The client's PluSummary is set to null and read back, and that result is
			// given to the form and the list before the search changes; the filter handlers below
			// follow the same sequence.
			Control wndControl = (Control)sender;
			m_SlpClient.PluSummary = null;
			m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.SearchString = wndControl.Text;
		}

		private void comboBoxDesc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_SlpClient.PluSummary = null;
			m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.SearchString = comboBoxDesc.Text;
		}

		private void numTextPluNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			// With the flag set, the list's selection callback does not write back into the number
			// box the user is editing.
			m_bDisableRefresh = true;
			pluListCtrl1.SelectedPluNo = nValue;
			m_bDisableRefresh = false;
		}

		private void comboDepartment_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nDept = -1;
			int nSelectedIndex = comboDepartment.SelectedIndex;
			// Index 0 ("all") maps to -1; for example, index 3 maps to m_aDeptCodes[2].
			if( nSelectedIndex > 0 && nSelectedIndex <= m_aDeptCodes.Count )
			{
				nDept = (int)m_aDeptCodes[nSelectedIndex-1];
			}
			m_SlpClient.PluSummary = null;
			m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.SearchDeptCode = nDept;
		}

		private void comboGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nGroup = -1;
			int nSelectedIndex = comboGroup.SelectedIndex;
			if( nSelectedIndex > 0 && nSelectedIndex <= m_aGroupCodes.Count )
			{
				nGroup = (int)m_aGroupCodes[nSelectedIndex-1];
			}
			m_SlpClient.PluSummary = null;
			m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.m_aPluSummary = m_SlpClient.PluSummary;
			pluListCtrl1.SearchGroupCode = nGroup;
		}

		private string pluListCtrl1_GetPromotionStatus(long nPluNo)
		{
			// Returns the localized active title only when the promotion permission is on, the
			// table exists and the PLU's first child row has the active state in column 7. Any
			// other case gives an empty string, and only the first row is checked.
			if( !AppLogic.SlpClient.m_Setup.m_GeneralSettings.m_aDataPermissions.GetSetting( (int)Teltavik.Slp.Setup.SlpDataPermIndex.DP_PROMOTION ))
			{
				return "";
			}
			Teltavik.Slp.ScaleDb.SlpDbTable promoTable = m_SlpClient.GetTable(Teltavik.Slp.Setup.SlpDataTableId.DB_PROMOTION_TABLE);
			if( promoTable == null )
			{
				return "";
			}
			System.Data.DataTable dt = null;
			if( promoTable.GetChildRows(nPluNo, out dt) == Teltavik.Slp.Setup.SlpErrCode.SLP_OK && dt != null && dt.Rows.Count > 0 )
			{
				System.Data.DataRow row = dt.Rows[0];
				int nState = promoTable.GetNumericValue(row, 7);
				if( nState == (int )Teltavik.Slp.Setup.PromotionData.TableState.TS_ACTIVE )
				{
					return Teltavik.Slp.Resource.ResourceManage.GetString("TitleActive");
				}
			}
			return "";
		}

		private void textBoxPosCode_TextChanged(object sender, System.EventArgs e)
		{
			// Empty text is ignored, and so is text equal to the last accepted value, which covers
			// the handler's own restore below.
			if(textBoxPosCode.Text == "" || textBoxPosCode.Text == m_sCurrentPosText )
			{
				return;
			}
			bool bOk = true;
			long nValue = 0;
			try
			{
				nValue = System.Convert.ToInt64(textBoxPosCode.Text);
			}
			catch
			{
				bOk = false;
			}

			if(bOk)
			{
				m_sCurrentPosText = textBoxPosCode.Text;
				m_bDisableRefresh = true;
				pluListCtrl1.SelectedPosCode = nValue;
				m_bDisableRefresh = false;
			}
			else
			{
				// Text that is not a number, such as "12a", makes Convert.ToInt64 throw, so the
				// last accepted text is put back. That write re-enters this handler, which then
				// returns at once.
				textBoxPosCode.Text = m_sCurrentPosText;
				return;
			}
		}
	}
}

/*
 * A modal dialog for picking an item from the client's item summary list by number, code or name.
 * The caller sets m_SlpClient (and optionally m_nSelectedItem and the count limits) before showing
 * it, because Load binds the list to m_SlpClient.IzItemSummary and preselects that item. Typing in
 * the search boxes moves the list selection, and list selection changes write back into the boxes.
 * m_bDisableRefresh stops that write-back while a box is driving the list. On OK the choice is
 * copied into the public fields, then Closing may reject it against the count limit.
 */
namespace Teltavik.Slp.SlpClientTools.Indicator
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.SlpDbServer;
	using Teltavik.Slp.SlpApp;
	using Teltavik.Slp.AppLogic;
	using Teltavik.Slp.Resource;

	public class SelectTableIzItem : FormEx
	{
		#region Variables
		public SlpClient m_SlpClient;					// Slp client
		public long m_nSelectedItem;					// Selected slp item no
		public string m_sSelectedItemCode = "";        // Selected pst item
        /// <summary>
        /// Set on OK from BinarySearch, so it is negative when the chosen number is not found.
        /// </summary>
        public int m_nSelectedIndex = -1;
		public ArrayList m_aSelectedItemNos;			//CSIZ-575
		public bool m_bIsMultiSelect;					//CSIZ-575
		private ArrayList m_aDeptCodes = new ArrayList();
		private ArrayList m_aGroupCodes = new ArrayList();
		private ArrayList m_aIzItemSummary;				// IzItemSummary		
		private bool m_bDisableRefresh;					//CSIZ-1952
		private string m_sCurrentItemCode = "";
        public bool m_bCtrlSaleMode;
        public int m_nCtrlSaleMode = -1;
        public int m_nSelectedCount;
        /// <summary>
        /// A value of zero or less turns the count check in Closing off.
        /// </summary>
        public int m_nMaxSelectCount = -1;
        public string m_sCountErrorMsg = "";
		#endregion

		private GroupBoxEx groupItemSearch;
		private NumTextBoxCtrl numTextItemNo;
		private LabelTitleEx labelItemcode;
		private LabelTitleEx labelItemName;
		private LabelTitleEx labelItemNo;
		private ButtonEx buttonSelect;
		private ButtonEx buttonCancel;
		private IzItemListCtrl listDetail;
		private System.Windows.Forms.TextBox textItemName;
		private System.Windows.Forms.TextBox textlItemcode;
		private System.ComponentModel.Container components;

		public SelectTableIzItem()
		{
			InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

			return;
		}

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


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableIzItem));
            this.groupItemSearch = new GroupBoxEx();
            this.textlItemcode = new System.Windows.Forms.TextBox();
            this.textItemName = new System.Windows.Forms.TextBox();
            this.numTextItemNo = new NumTextBoxCtrl();
            this.labelItemcode = new LabelTitleEx();
            this.labelItemName = new LabelTitleEx();
            this.labelItemNo = new LabelTitleEx();
            this.buttonSelect = new ButtonEx();
            this.buttonCancel = new ButtonEx();
            this.listDetail = new IzItemListCtrl();
            this.groupItemSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupItemSearch
            // 
            this.groupItemSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupItemSearch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupItemSearch.Controls.Add(this.textlItemcode);
            this.groupItemSearch.Controls.Add(this.textItemName);
            this.groupItemSearch.Controls.Add(this.numTextItemNo);
            this.groupItemSearch.Controls.Add(this.labelItemcode);
            this.groupItemSearch.Controls.Add(this.labelItemName);
            this.groupItemSearch.Controls.Add(this.labelItemNo);
            this.groupItemSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupItemSearch.Location = new System.Drawing.Point(8, 5);
            this.groupItemSearch.Name = "groupItemSearch";
            this.groupItemSearch.Size = new System.Drawing.Size(728, 88);
            this.groupItemSearch.TabIndex = 0;
            this.groupItemSearch.TabStop = false;
            this.groupItemSearch.Text = "Item Search";
            // 
            // textlItemcode
            // 
            this.textlItemcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textlItemcode.Location = new System.Drawing.Point(337, 26);
            this.textlItemcode.MaxLength = 50;  //CSIZ-1663
            this.textlItemcode.Name = "textlItemcode";
            this.textlItemcode.Size = new System.Drawing.Size(360, 21);
            this.textlItemcode.TabIndex = 3;
            this.textlItemcode.TextChanged += new System.EventHandler(this.textlItemcode_TextChanged);
            // 
            // textItemName
            // 
            this.textItemName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textItemName.Location = new System.Drawing.Point(110, 53);
            this.textItemName.Name = "textItemName";
            this.textItemName.Size = new System.Drawing.Size(587, 21);
            this.textItemName.TabIndex = 5;
            this.textItemName.TextChanged += new System.EventHandler(this.textItemName_TextChanged);
            // 
            // numTextItemNo
            // 
            this.numTextItemNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextItemNo.Location = new System.Drawing.Point(110, 26);
            this.numTextItemNo.MaximumValue = 99999999;
            this.numTextItemNo.Name = "numTextItemNo";
            this.numTextItemNo.Size = new System.Drawing.Size(88, 21);
            this.numTextItemNo.TabIndex = 1;
            this.numTextItemNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextItemNo_ValueChanged);
            // 
            // labelItemcode
            // 
            this.labelItemcode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemcode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelItemcode.Location = new System.Drawing.Point(244, 29);
            this.labelItemcode.Name = "labelItemcode";
            this.labelItemcode.Size = new System.Drawing.Size(96, 18);
            this.labelItemcode.TabIndex = 2;
            this.labelItemcode.Text = "Item Code";
            // 
            // labelItemName
            // 
            this.labelItemName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelItemName.Location = new System.Drawing.Point(10, 56);
            this.labelItemName.Name = "labelItemName";
            this.labelItemName.Size = new System.Drawing.Size(97, 18);
            this.labelItemName.TabIndex = 4;
            this.labelItemName.Text = "Name";
            // 
            // labelItemNo
            // 
            this.labelItemNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelItemNo.Location = new System.Drawing.Point(10, 30);
            this.labelItemNo.Name = "labelItemNo";
            this.labelItemNo.Size = new System.Drawing.Size(95, 18);
            this.labelItemNo.TabIndex = 0;
            this.labelItemNo.Text = "Item No";
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = ButtonEx.ButtonTypes.OK;
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(606, 460);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 2;
            this.buttonSelect.Text = "&OK";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Close;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(674, 460);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // listDetail
            // 
            this.listDetail.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listDetail.ListIzItemSummary = null;
            this.listDetail.Location = new System.Drawing.Point(8, 99);
            this.listDetail.Name = "listDetail";
            this.listDetail.SearchString = "";
            this.listDetail.SelectedIdx = 0;
            this.listDetail.SelectedItemCode = "";
            this.listDetail.SelectedItemNo = ((long)(0));
            this.listDetail.Size = new System.Drawing.Size(728, 355);
            this.listDetail.TabIndex = 1;
            this.listDetail.OnSelectedItemChanged += new IzItemListCtrl.OnSelectedItemChangedDelegate(this.pluListCtrl1_OnSelectedItemChanged);
            this.listDetail.OnTriggerItem += new IzItemListCtrl.OnTriggerItemDelegate(this.pluListCtrl1_OnTriggerItem);
            // 
            // SelectTableIzItem
            // 
            this.AcceptButton = this.buttonSelect;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(749, 494);
            this.Controls.Add(this.listDetail);
            this.Controls.Add(this.groupItemSearch);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSelect);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableIzItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Table Item";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectTableItem_Closing);
            this.Load += new System.EventHandler(this.SelectTableItem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectTableItem_KeyDown);
            this.groupItemSearch.ResumeLayout(false);
            this.groupItemSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        private void SelectTableItem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The guard flag blocks re-entry while a close is already in progress, and is cleared
            // again when the close is cancelled.
            if (m_bIsClosing)
            {
                return;
            }
            m_bIsClosing = true;

            // The check runs only for OK with a positive limit. For example, a limit of 10 with 7
            // already counted and 4 newly selected gives 11 > 10, so the close is cancelled.
            if (m_nMaxSelectCount > 0 && DialogResult == DialogResult.OK
                && (m_aSelectedItemNos.Count + m_nSelectedCount) > m_nMaxSelectCount)
            {
                MessageBox.Show( m_sCountErrorMsg );
                e.Cancel = true;
                m_bIsClosing = false;
            }
        }

		private void RefreshSearchValues()
		{
			if ( m_bDisableRefresh )
			{
				return;
			}
			
			IzItemSummary SelIzItemSummary = listDetail.SelectedIzItemSummary;

			// A focused box is skipped so that text the user is typing is not overwritten by the
			// selection it produced.
			if ( !this.numTextItemNo.Focused )
			{
                this.numTextItemNo.NumValue = (int)SelIzItemSummary.m_nItemNo;
			}

			if ( !this.textlItemcode.Focused )
			{
                m_sCurrentItemCode = SelIzItemSummary.m_sItemCode;
				this.textlItemcode.Text = SelIzItemSummary.m_sItemCode;
			}

			if ( !this.listDetail.IsDescSearchMode )
			{
				// The handler is detached while the name is set, so the programmatic text does not
				// become the list's search string.
				this.textItemName.TextChanged -= new System.EventHandler(this.textItemName_TextChanged);
				this.textItemName.Text = SelIzItemSummary.m_sItemName;
				this.textItemName.TextChanged += new System.EventHandler(this.textItemName_TextChanged);
			}
		}


		private void SelectTableItem_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			this.m_aIzItemSummary = m_SlpClient.IzItemSummary;
			this.listDetail.LinesPerItem = 1;
			this.listDetail.InitSearchColumns();
			this.listDetail.ListIzItemSummary = this.m_aIzItemSummary;
			Cursor.Current = Cursors.Default;

			// This is set after the list is assigned, so it has items to select from.
			this.listDetail.SelectedItemNo = m_nSelectedItem;

			//Mouse wheel handling
			textlItemcode.MouseWheel += new MouseEventHandler( this.listDetail.OnMouseWheel );
			textItemName.MouseWheel += new MouseEventHandler( this.listDetail.OnMouseWheel );
			numTextItemNo.MouseWheel += new MouseEventHandler( this.listDetail.OnMouseWheel );
		}


		/// <summary>
		/// KeyPreview is on, so the form sees every key first and forwards it to the list for
		/// navigation.
		/// </summary>
		private void SelectTableItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.listDetail.DoKeyDown(e);
		}


		private void pluListCtrl1_OnSelectedItemChanged()
		{
			this.RefreshSearchValues();
		}


		private void pluListCtrl1_OnTriggerItem()
		{
			// Activating an item acts like pressing OK, which also sets DialogResult.OK and runs
			// the selection copy.
			this.buttonSelect.PerformClick();
		}


		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
            m_nSelectedItem = this.listDetail.SelectedItemNo;
			this.m_sSelectedItemCode = this.listDetail.SelectedItemCode;
			IzItemSummaryComparer IzItemSummaryCmp = new IzItemSummaryComparer();
			// ArrayList.BinarySearch assumes the list is ordered the way IzItemSummaryComparer
			// compares. It returns a negative number when there is no match.
			m_nSelectedIndex = m_aIzItemSummary.BinarySearch(m_nSelectedItem, IzItemSummaryCmp);
			m_aSelectedItemNos = listDetail.SelectedItemNos;	//CSIZ-575
		}
			

		private void numTextItemNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			// The flag keeps the resulting selection-change callback from rewriting the search
			// boxes mid-edit.
			m_bDisableRefresh = true;
			this.listDetail.SelectedItemNo = nValue;
			m_bDisableRefresh = false;
		}


		private void textlItemcode_TextChanged(object sender, System.EventArgs e)
		{
			// An empty box, or text that equals the code just written by RefreshSearchValues, is
			// ignored. This prevents a feedback loop.
			if ( (this.textlItemcode.Text == "")	|| 
				 (this.textlItemcode.Text == m_sCurrentItemCode) )
			{
				return;
			}
			m_sCurrentItemCode = this.Text;

			m_bDisableRefresh = true;
			this.listDetail.SelectedItemCode = this.textlItemcode.Text;
			m_bDisableRefresh = false;
		}


		private void textItemName_TextChanged(object sender, System.EventArgs e)
		{
			// The name box filters the list by search string rather than selecting by exact match.
			this.listDetail.SearchString = this.textItemName.Text;
		}
	}
}
